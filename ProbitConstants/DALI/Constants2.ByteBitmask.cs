using System;

namespace ProbitConstants.DALI.Constants2
{
    /// <summary>
    /// A byte pattern such as "XXX0XXXXb": eight characters, most significant bit first, '0' and '1'
    /// must match, 'X' is any; a trailing 'b' is optional.
    /// </summary>
    public class cByteBitmask
    {
        private string m_pattern;
        private byte m_mask;
        private byte m_value;

        public cByteBitmask(string pattern)
        {
            m_pattern = pattern.TrimEnd('b', 'B');
            if (m_pattern.Length != 8)
            {
                throw new ArgumentException("A byte bit mask has 8 bits: " + pattern);
            }
            for (int i = 0; i < 8; i++)
            {
                char c = char.ToUpperInvariant(m_pattern[i]);
                byte bit = (byte)(0x80 >> i);
                if (c == '1')
                {
                    m_mask |= bit;
                    m_value |= bit;
                }
                else if (c == '0')
                {
                    m_mask |= bit;
                }
                else if (c != 'X')
                {
                    throw new ArgumentException("A byte bit mask takes 0, 1 and X: " + pattern);
                }
            }
        }

        /// <summary>
        /// No answer (null) matches no pattern.
        /// </summary>
        public bool IsEqual(int? value)
        {
            return (value.HasValue && (value.Value & m_mask) == m_value);
        }

        public override string ToString()
        {
            return (m_pattern + "b");
        }
    }
}
