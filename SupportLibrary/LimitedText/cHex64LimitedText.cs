using System;
using System.Globalization;

namespace SupportLibrary.LimitedText
{
    /// <summary>
    /// A hexadecimal number of min_nibbles..max_nibbles digits; an empty text gets nibbles
    /// digits, otherwise the number of digits typed is kept.
    /// </summary>
    public class cHex64LimitedText : aLimitedText<ulong>
    {
        private int m_nibbles;
        private int m_min_nibbles;
        private int m_max_nibbles;

        public cHex64LimitedText(System.Windows.Forms.Control control, ulong value, ulong? min, ulong? max, int nibbles, int min_nibbles, int max_nibbles)
            : base(control, min, max)
        {
            m_nibbles = nibbles;
            m_min_nibbles = min_nibbles;
            m_max_nibbles = max_nibbles;
            Value = value;
        }

        /// <summary>The number of hexadecimal digits in the text, within min_nibbles..max_nibbles.</summary>
        public int NumberOfNibbles
        {
            get { return Math.Max(m_min_nibbles, Math.Min(m_max_nibbles, m_control.Text.Trim().Length)); }
        }

        protected override bool TryParse(string text, out ulong value)
        {
            value = 0;
            if (text.Length < m_min_nibbles || text.Length > m_max_nibbles)
                return false;
            return ulong.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }

        protected override string Format(ulong value)
        {
            int digits = (m_control.Text.Trim().Length > 0) ? NumberOfNibbles : m_nibbles;
            return value.ToString("X" + digits.ToString());
        }
    }
}
