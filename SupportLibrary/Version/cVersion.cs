using System;

namespace SupportLibrary.Version
{
    /// <summary>Version texts of dot separated numbers ("8.0.10"); a missing part counts as 0.</summary>
    public static class cVersion
    {
        public static int GetVersionValue(string version, int index)
        {
            string[] parts = version.Trim().Split('.');
            if (index >= parts.Length)
                return 0;
            return Convert.ToInt32(parts[index].Trim());
        }

        /// <summary>-1, 0 or 1 as version1 is lower than, equal to or higher than version2.</summary>
        private static int Compare(string version1, string version2)
        {
            int length = Math.Max(version1.Split('.').Length, version2.Split('.').Length);
            for (int i = 0; i < length; i++)
            {
                int difference = GetVersionValue(version1, i) - GetVersionValue(version2, i);
                if (difference != 0)
                    return Math.Sign(difference);
            }
            return 0;
        }

        public static bool IsGreater(string version1, string version2)
        {
            return Compare(version1, version2) > 0;
        }

        public static bool IsEqual(string version1, string version2)
        {
            return Compare(version1, version2) == 0;
        }
    }
}
