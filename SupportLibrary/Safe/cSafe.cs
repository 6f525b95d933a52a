using System;

namespace SupportLibrary.Safe
{
    public static class cSafe
    {
        /// <summary>
        /// Casts obj to T. Returns false and leaves result unchanged when obj is no T; a null obj
        /// is accepted (result null) only if allow_null.
        /// </summary>
        public static bool CastTo<T>(object obj, ref T result, bool allow_null = false)
        {
            if (obj == null)
            {
                if (!allow_null || default(T) != null)
                    return false;
                result = default(T);
                return true;
            }
            if (!(obj is T))
                return false;
            result = (T)obj;
            return true;
        }

        /// <summary>Converts input to T; returns false and leaves result unchanged when it cannot.</summary>
        public static bool ConvertTo<T>(object input, ref T result)
        {
            try
            {
                if (input == null)
                    return false;
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum)
                {
                    if (input is string)
                        result = (T)System.Enum.Parse(type, (string)input);
                    else
                        result = (T)System.Enum.ToObject(type, input);
                }
                else
                    result = (T)Convert.ChangeType(input, type);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Merges new_value into value: with only_equal the value is kept where both are equal and
        /// becomes null (unknown) where they differ; otherwise new_value replaces it.
        /// </summary>
        public static void ReplaceWith<T>(ref T? value, T? new_value, bool only_equal) where T : struct
        {
            if (!only_equal)
                value = new_value;
            else if (!Equals(value, new_value))
                value = null;
        }
    }
}
