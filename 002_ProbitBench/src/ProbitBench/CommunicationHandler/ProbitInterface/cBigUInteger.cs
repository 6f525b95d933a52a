using System.Collections.Generic;

namespace ProbitBench.CommunicationHandler.ProbitInterface
{
    /// <summary>
    /// Unsigned integer of any length, kept as its digits (one byte each, in the order they were
    /// added). The device challenge builds its signed data with it.
    /// </summary>
    internal class cBigUInteger
    {
        private List<byte> m_digits = new List<byte>();

        /// <summary>
        /// The value is stored in number_of_digits bytes, least significant first.
        /// </summary>
        public cBigUInteger(int value, int number_of_digits)
        {
            for (int i = 0; i < number_of_digits; i++)
            {
                m_digits.Add(i < 4 ? (byte)((uint)value >> (8 * i)) : (byte)0);
            }
        }

        /// <summary>
        /// The block's bytes are appended as further digits.
        /// </summary>
        public void DeserializeBlockWise(byte[] block)
        {
            m_digits.AddRange(block);
        }

        public byte[] Serialize()
        {
            return m_digits.ToArray();
        }

        public void BitNEGATE()
        {
            for (int i = 0; i < m_digits.Count; i++)
            {
                m_digits[i] = (byte)~m_digits[i];
            }
        }

        /// <summary>
        /// The last digit becomes the first.
        /// </summary>
        public void OneDigitRRoundShift()
        {
            if (m_digits.Count > 1)
            {
                byte last = m_digits[m_digits.Count - 1];
                m_digits.RemoveAt(m_digits.Count - 1);
                m_digits.Insert(0, last);
            }
        }

        /// <summary>
        /// The first digit becomes the last.
        /// </summary>
        public void OneDigitLRoundShift()
        {
            if (m_digits.Count > 1)
            {
                byte first = m_digits[0];
                m_digits.RemoveAt(0);
                m_digits.Add(first);
            }
        }
    }
}
