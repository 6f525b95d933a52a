using System;

namespace SupportLibrary.Strings
{
    public static class cStrings
    {
        public static void Replace(ref string text, string old_value, string new_value)
        {
            text = text.Replace(old_value, new_value);
        }

        /// <summary>Replaces the character with the hexadecimal code point code ("2026") by new_value.</summary>
        public static void ReplaceUnicode(ref string text, string code, string new_value)
        {
            Replace(ref text, ((char)Convert.ToInt32(code, 16)).ToString(), new_value);
        }

        public static void ReplaceUnicodes(ref string text, string new_value, string[] codes)
        {
            foreach (string code in codes)
                ReplaceUnicode(ref text, code, new_value);
        }
    }
}
