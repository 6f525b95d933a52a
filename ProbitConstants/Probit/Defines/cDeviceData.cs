using ProbitConstants.Probit.GearsDefines;
using System;
using System.Collections.Generic;

namespace ProbitConstants.Probit.Defines
{
    /// <summary>
    /// Address of device data: category, id and a parameter (e.g. the number of a switch).
    /// </summary>
    public class cDeviceDataType : aProbitDataType
    {
        public cDeviceDataEnums.eDeviceDataCategory m_category;
        public ushort m_id;
        public ushort m_parameters;

        internal cDeviceDataType() { }

        public cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory category, int id, int parameters = 0)
        {
            m_category = category;
            m_id = (ushort)id;
            m_parameters = (ushort)parameters;
        }

        public override void ToBytes(List<byte> list)
        {
            AddNumber(list, (byte)m_category, 1);
            AddNumber(list, m_id, 2);
            AddNumber(list, m_parameters, 2);
        }

        protected override int MinLength { get { return 5; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong category, id, parameters;
            bool ret_val = GetNumber(list, ref index, 1, out category) & GetNumber(list, ref index, 2, out id) & GetNumber(list, ref index, 2, out parameters);
            m_category = (cDeviceDataEnums.eDeviceDataCategory)category;
            m_id = (ushort)id;
            m_parameters = (ushort)parameters;
            return ret_val;
        }

        public override string ToString()
        {
            return m_category + "." + m_id + "[" + m_parameters + "]";
        }
    }

    /// <summary>
    /// Device data as the device carries it: the data type, then the values.
    /// </summary>
    public class cDeviceData : aProbitDataType
    {
        public cDeviceDataType m_data_type;
        public List<aProbitDataType> m_values;

        private cDeviceData() { }

        public cDeviceData(cDeviceDataType data_type, List<aProbitDataType> values)
        {
            m_data_type = data_type;
            m_values = values;
        }

        /// <summary>
        /// Plain values (bool, byte, ushort, uint, ulong, double) become their Probit types; a
        /// missing parameter is 0.
        /// </summary>
        public static cDeviceData CreateFromList(cDeviceDataEnums.eDeviceDataCategory category, ushort id, ushort? parameters, List<object> values)
        {
            List<aProbitDataType> data_values = new List<aProbitDataType>();
            foreach (object value in values)
            {
                data_values.Add(FromValue(value));
            }
            return new cDeviceData(new cDeviceDataType(category, id, parameters ?? 0), data_values);
        }

        public static cDeviceData CreateFromList(cDeviceDataEnums.eDeviceDataCategory category, Enum id, ushort? parameters, List<object> values)
        {
            return CreateFromList(category, Convert.ToUInt16(id), parameters, values);
        }

        public override void ToBytes(List<byte> list)
        {
            m_data_type.ToBytes(list);
            AddValues(list, m_values);
        }

        protected override int MinLength { get { return 6; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            m_data_type = new cDeviceDataType();
            return ParseValue(m_data_type, list, ref index) && GetValues(list, ref index, out m_values);
        }

        public override string ToString()
        {
            return m_data_type + " = " + (m_values == null ? "" : string.Join(", ", m_values));
        }
    }
}
