using System;

namespace SupportLibrary.LimitedText
{
    /// <summary>A number in the current culture, shown with the given number of decimal places.</summary>
    public class cDoubleLimitedText : aLimitedText<double>
    {
        private int m_digits;

        public cDoubleLimitedText(System.Windows.Forms.Control control, double value, double min, double max, int digits)
            : base(control, min, max)
        {
            m_digits = digits;
            Value = value;
        }

        protected override bool TryParse(string text, out double value)
        {
            return double.TryParse(text, out value);
        }

        protected override string Format(double value)
        {
            return Math.Round(value, m_digits, MidpointRounding.AwayFromZero).ToString("F" + m_digits.ToString());
        }
    }
}
