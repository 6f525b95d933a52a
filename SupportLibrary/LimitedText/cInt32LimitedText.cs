using System;
using System.Globalization;

namespace SupportLibrary.LimitedText
{
    /// <summary>A decimal number, or hexadecimal with "0x".</summary>
    public class cInt32LimitedText : aLimitedText<int>
    {
        public cInt32LimitedText(System.Windows.Forms.Control control, int value, int? min, int? max)
            : base(control, min, max)
        {
            Value = value;
        }

        protected override bool TryParse(string text, out int value)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        protected override string Format(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
