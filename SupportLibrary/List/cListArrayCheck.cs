namespace SupportLibrary.List
{
    public static class cListArrayCheck
    {
        public static bool ContainsAtLeastOneElement<T>(T[] array)
        {
            return array != null && array.Length > 0;
        }
    }
}
