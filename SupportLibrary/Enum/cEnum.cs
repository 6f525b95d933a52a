using System;

namespace SupportLibrary.Enum
{
    public static class cEnum
    {
        public static T GetEnum<T>(int value)
        {
            return (T)System.Enum.ToObject(typeof(T), value);
        }

        public static T GetEnum<T>(string name)
        {
            return (T)System.Enum.Parse(typeof(T), name);
        }

        /// <summary>The enum item of the value, or default_value when the enum has no such item.</summary>
        public static T GetEnum<T>(int value, T default_value)
        {
            if (System.Enum.IsDefined(typeof(T), System.Enum.ToObject(typeof(T), value)))
                return GetEnum<T>(value);
            return default_value;
        }

        public static T GetEnum<T>(string name, bool ignore_case)
        {
            return (T)System.Enum.Parse(typeof(T), name, ignore_case);
        }

        public static T GetEnum<T>(string name, T default_value)
        {
            return GetEnum<T>(name, false, default_value);
        }

        /// <summary>The enum item of the name, or default_value when the enum has no such item.</summary>
        public static T GetEnum<T>(string name, bool ignore_case, T default_value)
        {
            try
            {
                object item = System.Enum.Parse(typeof(T), name, ignore_case);
                if (System.Enum.IsDefined(typeof(T), item))
                    return (T)item;
            }
            catch
            {
            }
            return default_value;
        }

        /// <summary>The item of an enum type known only at run time.</summary>
        public static object GetEnum(Type type, string name, bool ignore_case)
        {
            return System.Enum.Parse(type, name, ignore_case);
        }

        public static int GetValue(object item)
        {
            return Convert.ToInt32(item);
        }

        public static bool IsFromEnum<T>(string name)
        {
            return name != null && System.Enum.IsDefined(typeof(T), name);
        }

        public static bool IsFromEnum<T>(int value)
        {
            return System.Enum.IsDefined(typeof(T), System.Enum.ToObject(typeof(T), value));
        }

        /// <summary>True when the value is an item of T; the item is then written to item.</summary>
        public static bool IsFromEnum<T>(int value, ref T item)
        {
            if (!IsFromEnum<T>(value))
                return false;
            item = GetEnum<T>(value);
            return true;
        }

        public static int GetCountOfEnum<T>()
        {
            return System.Enum.GetValues(typeof(T)).Length;
        }
    }
}
