using System;
using System.Collections.Generic;
using System.Text;

namespace SupportLibrary.ArrayConvert
{
    public static class cArrayConvert
    {
        /// <summary>
        /// Each byte formatted with format ("X2", "x2", ...) and prefix, joined by separator;
        /// length -1 takes the whole array.
        /// </summary>
        public static string ToString(byte[] data, string separator, string format, string prefix = null, string suffix = null, int length = -1)
        {
            if (length < 0)
                length = data.Length;
            return ToString(data, 0, length, separator, format, prefix, suffix);
        }

        public static string ToString(byte[] data, int start, int length, string separator, string format)
        {
            return ToString(data, start, length, separator, format, null, null);
        }

        private static string ToString(byte[] data, int start, int length, string separator, string format, string prefix, string suffix)
        {
            StringBuilder text = new StringBuilder();
            for (int i = start; i < start + length; i++)
            {
                if (i > start && separator != null)
                    text.Append(separator);
                text.Append(prefix).Append(data[i].ToString(format)).Append(suffix);
            }
            return text.ToString();
        }

        /// <summary>
        /// Parses the numbers in text, split at separator: hexadecimal if hex, otherwise decimal
        /// or "0x" hexadecimal. With reverse the byte order is turned round (text written most
        /// significant byte first gives an array least significant byte first). Returns null
        /// when a number does not parse.
        /// </summary>
        public static byte[] ToArray(string text, string separator, bool hex, bool reverse)
        {
            try
            {
                List<byte> data = new List<byte>();
                foreach (string item in text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string number = item.Trim();
                    if (number.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                        data.Add(Convert.ToByte(number.Substring(2), 16));
                    else
                        data.Add(Convert.ToByte(number, hex ? 16 : 10));
                }
                if (reverse)
                    data.Reverse();
                return data.ToArray();
            }
            catch
            {
            }
            return null;
        }

        /// <summary>The bytes as Latin-1 text; with stop_at_zero the text ends at the first 0 byte.</summary>
        public static string ToText(byte[] data, bool stop_at_zero = false)
        {
            int length = data.Length;
            if (stop_at_zero && Array.IndexOf(data, (byte)0) >= 0)
                length = Array.IndexOf(data, (byte)0);
            return Encoding.GetEncoding(28591).GetString(data, 0, length);
        }
    }
}
