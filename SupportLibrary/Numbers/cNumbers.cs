using System;

namespace SupportLibrary.Numbers
{
    public static class cNumbers
    {
        /// <summary>Rounds to the nearest whole number, halves away from zero.</summary>
        public static int Round(double value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static double Round(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        public static double Min(double value1, double value2)
        {
            return Math.Min(value1, value2);
        }

        public static double Max(double value1, double value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>The point halfway between the two values, moved by offset.</summary>
        public static double Mid(double value1, double value2, double offset)
        {
            return (value1 + value2) / 2.0 + offset;
        }

        // Clip takes the upper limit before the lower limit.
        public static void Clip(ref int value, int max, int min)
        {
            value = Clip(value, max, min);
        }

        public static void Clip(ref long value, long max, long min)
        {
            value = Clip(value, max, min);
        }

        public static void Clip(ref uint value, uint max, uint min)
        {
            value = Clip(value, max, min);
        }

        public static void Clip(ref ushort value, ushort max, ushort min)
        {
            value = Clip(value, max, min);
        }

        public static void Clip(ref byte value, byte max, byte min)
        {
            value = Clip(value, max, min);
        }

        public static void Clip(ref double value, double max, double min)
        {
            value = Clip(value, max, min);
        }

        /// <summary>A null value stays null.</summary>
        public static void Clip(ref int? value, int max, int min)
        {
            if (value.HasValue)
                value = Clip(value.Value, max, min);
        }

        /// <summary>Clips, then rounds to the given number of digits.</summary>
        public static void Clip(ref double value, double max, double min, int digits)
        {
            value = Round(Clip(value, max, min), digits);
        }

        public static void Clip(ref double? value, double max, double min, int digits)
        {
            if (value.HasValue)
                value = Round(Clip(value.Value, max, min), digits);
        }

        public static T Clip<T>(this T value, T max, T min) where T : IComparable<T>
        {
            if (value.CompareTo(max) > 0)
                return max;
            if (value.CompareTo(min) < 0)
                return min;
            return value;
        }

        /// <summary>
        /// Compares data with a value. A byte array is compared with the little endian bytes of
        /// a number value (most significant byte first if reverse_array).
        /// </summary>
        public static bool CompareObject(object data, object value, bool reverse_array)
        {
            if (data == null || value == null)
                return data == value;
            byte[] array = data as byte[];
            if (array != null && !(value is byte[]))
            {
                byte[] bytes;
                if (value is byte)
                    bytes = new byte[] { (byte)value };
                else if (value is bool)
                    bytes = new byte[] { (byte)((bool)value ? 1 : 0) };
                else
                    bytes = (byte[])typeof(BitConverter).GetMethod("GetBytes", new Type[] { value.GetType() }).Invoke(null, new object[] { value });
                if (reverse_array)
                    Array.Reverse(bytes);
                value = bytes;
            }
            if (array != null && value is byte[])
            {
                byte[] other = (byte[])value;
                if (array.Length != other.Length)
                    return false;
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] != other[i])
                        return false;
                }
                return true;
            }
            return data.Equals(value);
        }
    }
}
