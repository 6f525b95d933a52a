using ProbitConstants.Probit.GearsDefines;
using System.Collections.Generic;

namespace ProbitConstants.Probit.DSSDefines
{
    /// <summary>
    /// Variables of the DALI stack of a simulated gear (DSS). A variable id is
    /// (category &lt;&lt; 12) | (segment &lt;&lt; 8) | variable index of the gear data of its
    /// device type.
    /// </summary>
    public static class cDSSDefines
    {
        /// <summary>
        /// Device types of the stack variables: the DALI device type number, all devices for the
        /// IEC 62386-102 variables.
        /// </summary>
        public static class DALI_DEVICE_TYPE
        {
            public const byte PROBIT_ALL_DEVICES = 0xFF;
            public const byte DALI_GEAR = 0;
            public const byte RECEIVER = 1;
            public const byte SWICH_ACTUATOR = 8;
        }

        public enum eDssStackVariable_102 : ushort { }

        public enum eDssStackVariable_201 : ushort { }

        public enum eDssStackVariable_202 : ushort { }

        public enum eDssStackVariable_209 : ushort { }

        private class cDssStackVariable : aGearDataValue
        {
            public cDssStackVariable(cGearDataEnums.ePartSelection part, ushort variable_id, List<object> values)
                : base(part, (cGearDataEnums.eGearDataCategory)(variable_id >> 12), (variable_id >> 8) & 0x0F, variable_id & 0xFF, values)
            {
            }
        }

        private static bool GetPart(byte dali_device_type, out cGearDataEnums.ePartSelection part)
        {
            switch (dali_device_type)
            {
                case DALI_DEVICE_TYPE.PROBIT_ALL_DEVICES:
                    part = cGearDataEnums.ePartSelection.PART_101_102__CONTROL_GEARS;
                    return true;
                case DALI_DEVICE_TYPE.DALI_GEAR:
                    part = cGearDataEnums.ePartSelection.PART_0102_DEVICE_TYPE_1;
                    return true;
                case DALI_DEVICE_TYPE.RECEIVER:
                    part = cGearDataEnums.ePartSelection.PART_0102_DEVICE_TYPE_2;
                    return true;
                case DALI_DEVICE_TYPE.SWICH_ACTUATOR:
                    part = cGearDataEnums.ePartSelection.DEVICE_TYPE_8;
                    return true;
            }
            part = cGearDataEnums.ePartSelection.PART_101_102__GENERAL;
            return false;
        }

        /// <summary>
        /// The gear data value of a stack variable; without a value (a read) it carries no values,
        /// a parameter (e.g. an index) follows the value. Null for an unknown device type.
        /// </summary>
        public static aGearDataValue ConvertToGearDataValue(byte dali_device_type, ushort variable_id, object variable_value, object variable_parameters)
        {
            cGearDataEnums.ePartSelection part;
            if (!GetPart(dali_device_type, out part))
            {
                return null;
            }
            List<object> values = new List<object>();
            if (variable_value != null)
            {
                values.Add(variable_value);
                if (variable_parameters != null)
                {
                    values.Add(variable_parameters);
                }
            }
            return new cDssStackVariable(part, variable_id, values);
        }

        public static string GetDALIDeviceTypeString(byte dali_device_type)
        {
            switch (dali_device_type)
            {
                case DALI_DEVICE_TYPE.PROBIT_ALL_DEVICES:
                    return "102";
                case DALI_DEVICE_TYPE.DALI_GEAR:
                    return "DT0 (201)";
                case DALI_DEVICE_TYPE.RECEIVER:
                    return "DT1 (202)";
                case DALI_DEVICE_TYPE.SWICH_ACTUATOR:
                    return "DT8 (209)";
            }
            return "DT" + dali_device_type.ToString();
        }

        public static class cStackVariables
        {
            public static string GetVariableString(byte dali_device_type, int variable_id)
            {
                return (cGearDataEnums.eGearDataCategory)(variable_id >> 12) + "[" + ((variable_id >> 8) & 0x0F) + "]." + (variable_id & 0xFF);
            }
        }
    }
}
