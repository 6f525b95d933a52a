using ProbitConstants.Probit.Defines;
using System;
using System.Collections.Generic;

namespace ProbitConstants.Probit.GearsDefines
{
    /// <summary>
    /// Base of every parameter a Probit frame carries. Multi-byte numbers are little-endian, the
    /// same as the frame header. The checksum of a parameter is the byte sum of its bytes.
    /// </summary>
    public abstract class aProbitDataType
    {
        public bool valid = true;

        // Type codes of the values inside compound types (cGearData, cDeviceData, cInformationData)
        private static readonly List<Type> m_value_types = new List<Type>()
        {
            typeof(cUChar), typeof(cBool), typeof(cUShort), typeof(cULong), typeof(cULong48), typeof(cULongLong),
            typeof(cVoltage), typeof(cCurrent), typeof(cTVoltage), typeof(cTemperature), typeof(cColourInfo), typeof(cExtendedColourInfo)
        };

        public abstract void ToBytes(List<byte> list);

        protected abstract bool Parse(List<byte> list, ref int index);

        protected abstract int MinLength { get; }

        public int GetLength()
        {
            List<byte> list = new List<byte>();
            ToBytes(list);
            return list.Count;
        }

        public byte GetChecksum()
        {
            List<byte> list = new List<byte>();
            ToBytes(list);
            byte checksum = 0;
            foreach (byte @byte in list)
            {
                checksum += @byte;
            }
            return checksum;
        }

        // TYPES

        private static Type GetListType(Type type)
        {
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        public static bool CompareType(aProbitDataType data, Type check_type, out bool is_multi_data, out Type multi_type)
        {
            multi_type = GetListType(check_type);
            is_multi_data = multi_type != null;
            if (data == null)
            {
                return false;
            }
            return data.GetType() == (is_multi_data ? multi_type : check_type);
        }

        private static aProbitDataType Create(Type type)
        {
            return (aProbitDataType)Activator.CreateInstance(type, true);
        }

        public static int GetMinLength(List<Type> types)
        {
            int length = 0;
            foreach (Type type in types)
            {
                // A list may be empty
                if (GetListType(type) == null)
                {
                    length += Create(type).MinLength;
                }
            }
            return length;
        }

        // PARSING

        protected static bool ParseValue(aProbitDataType value, List<byte> list, ref int index)
        {
            return value.Parse(list, ref index);
        }

        /// <summary>
        /// Parses one value of type (or, for a List type, values until the data ends) from the
        /// front of list. Returns null when the bytes do not hold a whole value.
        /// </summary>
        public static object FromBytes(List<byte> list, bool remove_data, Type type, out bool is_multi_data)
        {
            Type multi_type = GetListType(type);
            is_multi_data = multi_type != null;
            int index = 0;
            object ret_val = null;
            if (list != null)
            {
                if (is_multi_data)
                {
                    List<aProbitDataType> values = new List<aProbitDataType>();
                    while (index < list.Count)
                    {
                        aProbitDataType value = Create(multi_type);
                        if (!value.Parse(list, ref index))
                        {
                            return null;
                        }
                        values.Add(value);
                    }
                    ret_val = values;
                }
                else
                {
                    aProbitDataType value = Create(type);
                    if (!value.Parse(list, ref index))
                    {
                        return null;
                    }
                    ret_val = value;
                }
                if (remove_data)
                {
                    list.RemoveRange(0, index);
                }
            }
            return ret_val;
        }

        // HELPERS FOR THE DERIVED TYPES

        protected static void AddNumber(List<byte> list, ulong value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                list.Add((byte)((value >> (8 * i)) & 0xFF));
            }
        }

        protected static bool GetNumber(List<byte> list, ref int index, int size, out ulong value)
        {
            value = 0;
            if (list.Count - index < size)
            {
                return false;
            }
            for (int i = 0; i < size; i++)
            {
                value |= (ulong)list[index + i] << (8 * i);
            }
            index += size;
            return true;
        }

        /// <summary>
        /// Values of compound types: a count byte, then each value as type code and bytes; a value
        /// not known (null) as type code 0 alone.
        /// </summary>
        protected static void AddValues(List<byte> list, IList<aProbitDataType> values)
        {
            int count = values == null ? 0 : values.Count;
            list.Add((byte)count);
            for (int i = 0; i < count; i++)
            {
                if (values[i] == null)
                {
                    list.Add(0);
                    continue;
                }
                list.Add((byte)(m_value_types.IndexOf(values[i].GetType()) + 1));
                values[i].ToBytes(list);
            }
        }

        protected static bool GetValues(List<byte> list, ref int index, out List<aProbitDataType> values)
        {
            values = new List<aProbitDataType>();
            ulong count;
            if (!GetNumber(list, ref index, 1, out count))
            {
                return false;
            }
            for (ulong i = 0; i < count; i++)
            {
                ulong code;
                if (!GetNumber(list, ref index, 1, out code) || (int)code > m_value_types.Count)
                {
                    return false;
                }
                if (code == 0)
                {
                    values.Add(null);
                    continue;
                }
                aProbitDataType value = Create(m_value_types[(int)code - 1]);
                if (!value.Parse(list, ref index))
                {
                    return false;
                }
                values.Add(value);
            }
            return true;
        }

        /// <summary>
        /// Wraps a plain value (bool, byte, ushort, uint, ulong, double) into its Probit type.
        /// </summary>
        public static aProbitDataType FromValue(object value)
        {
            if (value is aProbitDataType) return (aProbitDataType)value;
            if (value is bool) return new cBool((bool)value);
            if (value is byte) return new cUChar((byte)value);
            if (value is ushort) return new cUShort((ushort)value);
            if (value is uint) return new cULong((uint)value);
            if (value is ulong) return new cULongLong((ulong)value);
            if (value is double || value is float) return new cVoltage(Convert.ToDouble(value));
            if (value is Enum) return new cUChar(Convert.ToByte(value));
            if (value is int) return new cULong((uint)(int)value);
            throw new ArgumentException("No Probit data type for " + (value == null ? "null" : value.GetType().ToString()));
        }
    }
}
