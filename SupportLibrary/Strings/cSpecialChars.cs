namespace SupportLibrary.Strings
{
    public static class cSpecialChars
    {
        public const char micro = '\u00b5';
        public const string NewLine = "\r\n";
    }
}
