namespace ProbitConstants.Probit.GearsDefines
{
    public static partial class cGearDataEnums
    {
        public static bool IsValid(cGearData gear_data)
        {
            return (gear_data != null) && gear_data.valid && (gear_data.m_data_type != null) && (gear_data.m_values != null);
        }

        /// <summary>
        /// Parts of the gear data. Names of older versions of the bench share the number of the
        /// part they mean.
        /// </summary>
        public enum ePartSelection
        {
            PART_101_102__GENERAL = 0,
            GENERAL = 0,
            PART_STATUS = 0,
            PART_101_102__TIMINGS = 1,
            PART_101_102__CONTROL_GEARS = 2,
            CONTROL_GEAR = 2,
            cePART_SELECTION__CONTROL_GEAR = 2,
            eDataType_GearSpecific = 2,
            PART_ERRORS = 2,
            PART_102_DEVICE_TYPES__GENERAL = 3,
            // Device type 0 (IEC 62386-201)
            PART_0102_DEVICE_TYPE_1 = 4,
            DEVICE_TYPE_0 = 4,
            cePART_SELECTION__DEVICE_TYPE_201 = 4,
            PART_FC5 = 4,
            // Device type 1 (IEC 62386-202)
            PART_0102_DEVICE_TYPE_2 = 5,
            DEVICE_TYPE_1 = 5,
            _202 = 5,
            eDataType_DeviceType202 = 5,
            PART_DALI = 5,
            // Device type 6 (IEC 62386-207)
            Part0 = 6,
            DEVICE_TYPE_6 = 6,
            PART_FTI = 6,
            // Device type 8 (IEC 62386-209)
            DT8 = 7,
            DEVICE_TYPE_8 = 7,
            PART_KNX = 7,
            MEMBANKS_GENERAL = 8,
            MEMBANKS = 8,
            PART_DT6_TUNNEL = 8,
            MEMBANKS_MEMORY_DATA = 9,
            MEMBANKS_MEMORY_DATA_BANK_0 = 9,
            PART_DT8_COLOUR = 9,
            INPUT = 17,
            OUTPUT = 18,
            BACKUP_INPUT = 19,
            BIDIRECTIONAL = 20,
            BIDIRECTIONAL_MIN_MAX = 21,
        }

        public enum eGearDataCategory
        {
            ROM = 0,
            STATUS = 1,
            RUNTIME = 2,
            TEMPORARY = 3,
            PERMANENT = 4,
            INTERNAL = 5,
            INPUT = 6,
            INDEXING = 7,
        }
    }
}

namespace ProbitConstants.Probit.GearsDefines
{
    public static class cEnums
    {
        /// <summary>
        /// Version of the simulator files; added to the tag of their gear data elements, so files
        /// of another version load no gear data.
        /// </summary>
        public const ushort SIMULATOR_SAVE_VERSION = 1;
    }
}
