using ProbitConstants.Probit.Defines;
using System;
using System.Collections.Generic;

namespace ProbitConstants.Probit.GearsDefines
{
    /// <summary>
    /// Address of gear data: part, category, segment of the part and variable index.
    /// </summary>
    public class cGearDataType : aProbitDataType
    {
        public cGearDataEnums.ePartSelection m_part;
        public cGearDataEnums.eGearDataCategory m_category;
        public byte m_segment;
        public byte m_variable_index;

        internal cGearDataType() { }

        public cGearDataType(cGearDataEnums.ePartSelection part, int segment, int variable_index)
            : this(part, (cGearDataEnums.eGearDataCategory)segment, segment, variable_index)
        {
        }

        public cGearDataType(cGearDataEnums.ePartSelection part, cGearDataEnums.eGearDataCategory category, int variable_index)
            : this(part, category, (int)category, variable_index)
        {
        }

        public cGearDataType(cGearDataEnums.ePartSelection part, cGearDataEnums.eGearDataCategory category, int segment, int variable_index)
        {
            m_part = part;
            m_category = category;
            m_segment = (byte)segment;
            m_variable_index = (byte)variable_index;
        }

        public bool IsEqual(cGearDataType data_type)
        {
            return (data_type != null) && (m_part == data_type.m_part) && (m_category == data_type.m_category)
                && (m_segment == data_type.m_segment) && (m_variable_index == data_type.m_variable_index);
        }

        public override void ToBytes(List<byte> list)
        {
            list.Add((byte)m_part);
            list.Add((byte)m_category);
            list.Add(m_segment);
            list.Add(m_variable_index);
        }

        protected override int MinLength { get { return 4; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            if (list.Count - index < 4)
            {
                return false;
            }
            m_part = (cGearDataEnums.ePartSelection)list[index];
            m_category = (cGearDataEnums.eGearDataCategory)list[index + 1];
            m_segment = list[index + 2];
            m_variable_index = list[index + 3];
            index += 4;
            return true;
        }

        public override string ToString()
        {
            return m_part + "." + m_category + "[" + m_segment + "]." + m_variable_index;
        }
    }

    /// <summary>
    /// A gear variable (or a whole segment, MEMORY) with plain values: bool, byte, ushort, uint
    /// or ulong. The nested classes of cGearDataEnums derive from it.
    /// </summary>
    public abstract class aGearDataValue
    {
        public cGearDataType m_data_type;
        public List<object> m_values;

        protected aGearDataValue(cGearDataEnums.ePartSelection part, cGearDataEnums.eGearDataCategory category, int segment, int variable_index, List<object> values)
        {
            m_data_type = new cGearDataType(part, category, segment, variable_index);
            m_values = values;
        }
    }

    /// <summary>
    /// Gear data as the device carries it: the data type, then the values.
    /// </summary>
    public class cGearData : aProbitDataType
    {
        public cGearDataType m_data_type;
        public List<aProbitDataType> m_values;

        private cGearData() { }

        public cGearData(cGearDataType data_type, List<aProbitDataType> values)
        {
            m_data_type = data_type;
            m_values = values;
        }

        /// <summary>
        /// A value that is not known (null) stays null in its place, so the known values of a
        /// segment keep theirs; null when no value of the variable is known, so the record is skipped.
        /// </summary>
        public static cGearData CreateFromVariable(aGearDataValue variable)
        {
            List<aProbitDataType> values = new List<aProbitDataType>();
            foreach (object value in variable.m_values)
            {
                values.Add(value == null ? null : FromValue(value));
            }
            if (values.TrueForAll(value => value == null))
            {
                return null;
            }
            cGearDataType data_type = variable.m_data_type;
            return new cGearData(new cGearDataType(data_type.m_part, data_type.m_category, data_type.m_segment, data_type.m_variable_index), values);
        }

        public static List<cGearData> CreateFromVariables(params aGearDataValue[] variables)
        {
            List<cGearData> list = new List<cGearData>();
            foreach (aGearDataValue variable in variables)
            {
                list.Add(CreateFromVariable(variable));
            }
            return list;
        }

        private static ulong GetNumber(aProbitDataType value)
        {
            if (value is cBool) return ((cBool)value).m_value ? 1UL : 0UL;
            if (value is cUChar) return ((cUChar)value).m_value;
            if (value is cUShort) return ((cUShort)value).m_value;
            if (value is cULong) return ((cULong)value).m_value;
            if (value is cULong48) return ((cULong48)value).m_value;
            return ((cULongLong)value).m_value;
        }

        /// <summary>
        /// 0: equal, 1: this is greater, -1: this is smaller (values compared in order),
        /// -2: data types or value types do not match, -3: one of both is not valid.
        /// </summary>
        public int Compare(cGearData gear_data)
        {
            if (!cGearDataEnums.IsValid(this) || !cGearDataEnums.IsValid(gear_data))
            {
                return -3;
            }
            if (!m_data_type.IsEqual(gear_data.m_data_type) || m_values.Count != gear_data.m_values.Count)
            {
                return -2;
            }
            for (int i = 0; i < m_values.Count; i++)
            {
                if ((m_values[i] == null ? null : m_values[i].GetType()) != (gear_data.m_values[i] == null ? null : gear_data.m_values[i].GetType()))
                {
                    return -2;
                }
            }
            for (int i = 0; i < m_values.Count; i++)
            {
                // values not known in both are equal
                int compare = m_values[i] == null ? 0 : GetNumber(m_values[i]).CompareTo(GetNumber(gear_data.m_values[i]));
                if (compare != 0)
                {
                    return Math.Sign(compare);
                }
            }
            return 0;
        }

        public override string ToString()
        {
            if (m_values == null)
            {
                return "";
            }
            return string.Join(", ", m_values);
        }

        public override void ToBytes(List<byte> list)
        {
            m_data_type.ToBytes(list);
            AddValues(list, m_values);
        }

        protected override int MinLength { get { return 5; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            m_data_type = new cGearDataType();
            return ParseValue(m_data_type, list, ref index) && GetValues(list, ref index, out m_values);
        }
    }

    /// <summary>
    /// Selects simulated gears by number (0..63), one bit each.
    /// </summary>
    public class cGearsAddressMask : aProbitDataType
    {
        public const int MAX_GEARS = 64;

        public ulong m_mask;

        private cGearsAddressMask() { }

        public cGearsAddressMask(bool all) { m_mask = all ? ulong.MaxValue : 0; }

        public cGearsAddressMask(int gear) : this(new int[] { gear }) { }

        public cGearsAddressMask(byte gear) : this(new int[] { gear }) { }

        public cGearsAddressMask(int[] gears)
        {
            foreach (int gear in gears)
            {
                if (gear >= 0 && gear < MAX_GEARS)
                {
                    m_mask |= 1UL << gear;
                }
            }
        }

        public List<int> GetAddressList()
        {
            return GetAddressList(MAX_GEARS);
        }

        public List<int> GetAddressList(int num_gears)
        {
            List<int> list = new List<int>();
            for (int gear = 0; gear < Math.Min(num_gears, MAX_GEARS); gear++)
            {
                if ((m_mask & (1UL << gear)) != 0)
                {
                    list.Add(gear);
                }
            }
            return list;
        }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_mask, 8); }

        protected override int MinLength { get { return 8; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            return GetNumber(list, ref index, 8, out m_mask);
        }
    }

    /// <summary>
    /// Answer to GET_DEVICE_INFORMATION: the kind of information and its values, whose positions
    /// are fixed per kind.
    /// </summary>
    public class cInformationData : aProbitDataType
    {
        public cInformationDataEnums.eInformationType m_info_type;
        public aProbitDataType[] m_info_values;

        private cInformationData() { }

        public cInformationData(cInformationDataEnums.eInformationType info_type, params aProbitDataType[] info_values)
        {
            m_info_type = info_type;
            m_info_values = info_values;
        }

        public override void ToBytes(List<byte> list)
        {
            list.Add((byte)m_info_type);
            AddValues(list, m_info_values);
        }

        protected override int MinLength { get { return 2; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            List<aProbitDataType> values;
            if (list.Count - index < 1)
            {
                return false;
            }
            m_info_type = (cInformationDataEnums.eInformationType)list[index++];
            bool ret_val = GetValues(list, ref index, out values);
            m_info_values = values.ToArray();
            return ret_val;
        }
    }
}
