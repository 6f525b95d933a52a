using System;
using System.Globalization;

namespace SupportLibrary.LimitedText
{
    /// <summary>A decimal number, or hexadecimal with "0x".</summary>
    public class cUInt32LimitedText : aLimitedText<uint>
    {
        public cUInt32LimitedText(System.Windows.Forms.Control control, uint value, uint min, uint max)
            : base(control, min, max)
        {
            Value = value;
        }

        protected override bool TryParse(string text, out uint value)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
            return uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        protected override string Format(uint value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
