namespace ProbitConstants.DALI
{
    /// <summary>
    /// Edition-1 DALI constants (IEC 62386-102). Used as a class (using static) so that its nested
    /// types serve the plain type names.
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// Command number: 0-255 the opcode of a command frame (selector bit 1); a special command
        /// with address byte b (160-253) is 0x100 + (b >> 1) - 80 for odd b and 303 + (b >> 1) - 80
        /// for even b; 0xFFFF direct arc power (selector bit 0); 0x3xx are bench entries without a
        /// frame of their own.
        /// </summary>
        public enum eDaliCommand
        {
            Off = 0,
            Dim_Up = 1,
            Dim_Down = 2,
            Step_Up = 3,
            Step_Down = 4,
            Recall_Max_Level = 5,
            Recall_Min_Level = 6,
            Step_Down_and_Off = 7,
            On_and_Step_Up = 8,
            Enable_DAPC_Sequence = 9,
            GO_TO_SCENE_0 = 16, GO_TO_SCENE_1, GO_TO_SCENE_2, GO_TO_SCENE_3,
            GO_TO_SCENE_4, GO_TO_SCENE_5, GO_TO_SCENE_6, GO_TO_SCENE_7,
            GO_TO_SCENE_8, GO_TO_SCENE_9, GO_TO_SCENE_10, GO_TO_SCENE_11,
            GO_TO_SCENE_12, GO_TO_SCENE_13, GO_TO_SCENE_14, GO_TO_SCENE_15,
            RESET = 32,
            ACTUAL_LEVEL_IN_DTR = 33,
            STORE_DTR_AS_MAX_LEVEL = 42,
            STORE_DTR_AS_MIN_LEVEL = 43,
            STORE_DTR_AS_SYSTEM_FAILURE_LEVEL = 44,
            STORE_DTR_AS_POWER_ON_LEVEL = 45,
            STORE_DTR_AS_FADE_TIME = 46,
            STORE_DTR_AS_FADE_RATE = 47,
            STORE_DTR_AS_SCENE_0 = 64, STORE_DTR_AS_SCENE_1, STORE_DTR_AS_SCENE_2, STORE_DTR_AS_SCENE_3,
            STORE_DTR_AS_SCENE_4, STORE_DTR_AS_SCENE_5, STORE_DTR_AS_SCENE_6, STORE_DTR_AS_SCENE_7,
            STORE_DTR_AS_SCENE_8, STORE_DTR_AS_SCENE_9, STORE_DTR_AS_SCENE_10, STORE_DTR_AS_SCENE_11,
            STORE_DTR_AS_SCENE_12, STORE_DTR_AS_SCENE_13, STORE_DTR_AS_SCENE_14, STORE_DTR_AS_SCENE_15,
            REMOVE_FROM_SCENE_0 = 80, REMOVE_FROM_SCENE_1, REMOVE_FROM_SCENE_2, REMOVE_FROM_SCENE_3,
            REMOVE_FROM_SCENE_4, REMOVE_FROM_SCENE_5, REMOVE_FROM_SCENE_6, REMOVE_FROM_SCENE_7,
            REMOVE_FROM_SCENE_8, REMOVE_FROM_SCENE_9, REMOVE_FROM_SCENE_10, REMOVE_FROM_SCENE_11,
            REMOVE_FROM_SCENE_12, REMOVE_FROM_SCENE_13, REMOVE_FROM_SCENE_14, REMOVE_FROM_SCENE_15,
            ADD_TO_GROUP_0 = 96, ADD_TO_GROUP_1, ADD_TO_GROUP_2, ADD_TO_GROUP_3,
            ADD_TO_GROUP_4, ADD_TO_GROUP_5, ADD_TO_GROUP_6, ADD_TO_GROUP_7,
            ADD_TO_GROUP_8, ADD_TO_GROUP_9, ADD_TO_GROUP_10, ADD_TO_GROUP_11,
            ADD_TO_GROUP_12, ADD_TO_GROUP_13, ADD_TO_GROUP_14, ADD_TO_GROUP_15,
            REMOVE_FROM_GROUP_0 = 112, REMOVE_FROM_GROUP_1, REMOVE_FROM_GROUP_2, REMOVE_FROM_GROUP_3,
            REMOVE_FROM_GROUP_4, REMOVE_FROM_GROUP_5, REMOVE_FROM_GROUP_6, REMOVE_FROM_GROUP_7,
            REMOVE_FROM_GROUP_8, REMOVE_FROM_GROUP_9, REMOVE_FROM_GROUP_10, REMOVE_FROM_GROUP_11,
            REMOVE_FROM_GROUP_12, REMOVE_FROM_GROUP_13, REMOVE_FROM_GROUP_14, REMOVE_FROM_GROUP_15,
            STORE_DTR_AS_SHORT_ADDRESS = 128,
            EnableWriteMemory = 129,
            cEnableWriteMemory = EnableWriteMemory,
            QUERY_STATUS = 144,
            QUERY_CONTROL_GEAR = 145,
            QUERY_LAMP_FAILURE = 146,
            QUERY_LAMP_POWER_ON = 147,
            QUERY_LIMIT_ERROR = 148,
            QUERY_RESET_STATE = 149,
            QUERY_MISSING_SHORT_ADDRESS = 150,
            QueryMissingShortAddress = QUERY_MISSING_SHORT_ADDRESS,
            QUERY_VERSION_NUMBER = 151,
            QueryVersionNumber = QUERY_VERSION_NUMBER,
            QUERY_CONTENT_DTR0 = 152,
            QUERY_CONTENT_DTR = QUERY_CONTENT_DTR0,
            QUERY_DEVICE_TYPE = 153,
            QueryDeviceType = QUERY_DEVICE_TYPE,
            QUERY_PHYSICAL_MINIMUM_LEVEL = 154,
            QueryPhysicalMinimumLevel = QUERY_PHYSICAL_MINIMUM_LEVEL,
            QUERY_POWER_FAILURE = 155,
            QUERY_CONTENT_DTR1 = 156,
            QueryContentDtr1 = QUERY_CONTENT_DTR1,
            QUERY_CONTENT_DTR2 = 157,
            QUERY_ACTUAL_LEVEL = 160,
            QUERY_MAX_LEVEL = 161,
            QueryMaxLevel = QUERY_MAX_LEVEL,
            QUERY_MIN_LEVEL = 162,
            QueryMinLevel = QUERY_MIN_LEVEL,
            QUERY_POWER_ON_LEVEL = 163,
            QueryPowerOnLevel = QUERY_POWER_ON_LEVEL,
            QUERY_SYSTEM_FAILURE_LEVEL = 164,
            QuerySystemFailureLevel = QUERY_SYSTEM_FAILURE_LEVEL,
            QUERY_FADE_TIME_FADE_RATE = 165,
            QUERY_FADE_RATE = QUERY_FADE_TIME_FADE_RATE,
            QueryFadeTimeFadeRate = QUERY_FADE_TIME_FADE_RATE,
            QUERY_SCENE_LEVEL0 = 176, QUERY_SCENE_LEVEL1, QUERY_SCENE_LEVEL2, QUERY_SCENE_LEVEL3,
            QUERY_SCENE_LEVEL4, QUERY_SCENE_LEVEL5, QUERY_SCENE_LEVEL6, QUERY_SCENE_LEVEL7,
            QUERY_SCENE_LEVEL8, QUERY_SCENE_LEVEL9, QUERY_SCENE_LEVEL10, QUERY_SCENE_LEVEL11,
            QUERY_SCENE_LEVEL12, QUERY_SCENE_LEVEL13, QUERY_SCENE_LEVEL14, QUERY_SCENE_LEVEL15,
            QUERY_SCENE000_LEVEL = QUERY_SCENE_LEVEL0, QUERY_SCENE001_LEVEL = QUERY_SCENE_LEVEL1,
            QUERY_SCENE002_LEVEL = QUERY_SCENE_LEVEL2, QUERY_SCENE003_LEVEL = QUERY_SCENE_LEVEL3,
            QUERY_SCENE004_LEVEL = QUERY_SCENE_LEVEL4, QUERY_SCENE005_LEVEL = QUERY_SCENE_LEVEL5,
            QUERY_SCENE006_LEVEL = QUERY_SCENE_LEVEL6, QUERY_SCENE007_LEVEL = QUERY_SCENE_LEVEL7,
            QUERY_SCENE008_LEVEL = QUERY_SCENE_LEVEL8, QUERY_SCENE009_LEVEL = QUERY_SCENE_LEVEL9,
            QUERY_SCENE010_LEVEL = QUERY_SCENE_LEVEL10, QUERY_SCENE011_LEVEL = QUERY_SCENE_LEVEL11,
            QUERY_SCENE012_LEVEL = QUERY_SCENE_LEVEL12, QUERY_SCENE013_LEVEL = QUERY_SCENE_LEVEL13,
            QUERY_SCENE014_LEVEL = QUERY_SCENE_LEVEL14, QUERY_SCENE015_LEVEL = QUERY_SCENE_LEVEL15,
            QueryScene0 = QUERY_SCENE_LEVEL0, QueryScene1 = QUERY_SCENE_LEVEL1, QueryScene2 = QUERY_SCENE_LEVEL2,
            QueryScene3 = QUERY_SCENE_LEVEL3, QueryScene4 = QUERY_SCENE_LEVEL4, QueryScene5 = QUERY_SCENE_LEVEL5,
            QueryScene6 = QUERY_SCENE_LEVEL6, QueryScene7 = QUERY_SCENE_LEVEL7, QueryScene8 = QUERY_SCENE_LEVEL8,
            QueryScene9 = QUERY_SCENE_LEVEL9, QueryScene10 = QUERY_SCENE_LEVEL10, QueryScene11 = QUERY_SCENE_LEVEL11,
            QueryScene12 = QUERY_SCENE_LEVEL12, QueryScene13 = QUERY_SCENE_LEVEL13, QueryScene14 = QUERY_SCENE_LEVEL14,
            QueryScene15 = QUERY_SCENE_LEVEL15,
            QUERY_GROUPS_0_7 = 192,
            QUERY_GROUPS_8_15 = 193,
            QUERY_RANDOM_ADDRESS_H = 194,
            QueryRandomAddressH = QUERY_RANDOM_ADDRESS_H,
            QUERY_RANDOM_ADDRESS_M = 195,
            QueryRandomAddressM = QUERY_RANDOM_ADDRESS_M,
            QUERY_RANDOM_ADDRESS_L = 196,
            QueryRandomAddressL = QUERY_RANDOM_ADDRESS_L,
            READ_MEMORY_LOCATION = 197,
            ReadMemoryLocation = READ_MEMORY_LOCATION,
            // application extended commands of device type 8 (IEC 62386-209)
            COLOUR_TEMP_TC_COOLER = 232,
            COLOUR_TEMP_TC_WARMER = 233,
            CMD_QUERY_COLOUR_STATUS = 248,
            QUERY_EXTENDED_VERSION_NUMBER = 255,
            QueryExtendedVersionNumber = QUERY_EXTENDED_VERSION_NUMBER,
            // special commands: numbered from their address byte (see above), the second byte is the data
            DALI_TERMINATE_CMD = 0x100,
            DTR0 = 0x101,
            DTR = DTR0,
            CMD_DTR = DTR0,
            CMD_DTR0 = DTR0,
            SETDTR = DTR0,
            SET_DTR_0 = DTR0,
            SetDataTransferRegister0 = DTR0,
            cDTR0 = DTR0,
            DTR_as_number = DTR0,
            DALI_INITIALISE_CMD = 0x102,
            DALI_RANDOMISE_CMD = 0x103,
            DALI_COMPARE_CMD = 0x104,
            DALI_WITHDRAW_CMD = 0x105,
            DALI_SEARCHADDRH_CMD = 0x108,
            DALI_SEARCHADDRM_CMD = 0x109,
            DALI_SEARCHADDRL_CMD = 0x10A,
            DALI_PROGRAM_SHORT_ADDRESS_CMD = 0x10B,
            DALI_VERIFY_SHORT_ADDRESS_CMD = 0x10C,
            DALI_QUERY_SHORT_ADDRESS_CMD = 0x10D,
            DALI_PHYSICAL_SELECTION_CMD = 0x10E,
            ENABLE_DEVICE_TYPE = 0x110,
            ENABLE_DEVICE_TYPE_X = ENABLE_DEVICE_TYPE,
            ENABLEDEVICETYPE = ENABLE_DEVICE_TYPE,
            EnableDeviceType = ENABLE_DEVICE_TYPE,
            SELECT_DEVICE_TYPE = ENABLE_DEVICE_TYPE,
            SET_DEVICE_TYPE = ENABLE_DEVICE_TYPE,
            DTR1 = 0x111,
            CMD_DTR1 = DTR1,
            SETDTR1 = DTR1,
            cDTR1 = DTR1,
            DTR2 = 0x112,
            CMD_DTR2 = DTR2,
            SETDTR2 = DTR2,
            WriteMemoryLocation = 0x113,
            cWriteMemoryLocation = WriteMemoryLocation,
            // direct arc power control: the second byte is the level
            DAPC_Arc_Power = 0xFFFF,
            // bench entries (mediator value fields), no frame of their own
            DTR3 = 0x300,
            DTR4,
            DTR5,
            NA_DTR,
            STORE_DTR_AS_SCENE_0_EXT,
            COLOUR_TEMP_TC_COOLEST,
            COLOUR_TEMP_TC_WARMEST,
            COLOUR_TIME,
            CONTROL_GEAR_TYPE,
            ON_IN_FADE_TIME,
            EXTERNAL_REFERENCE_MEASUREMENT_ENABLE__DISABLE,
            READ_MEMORY,
            READ_RESOURCE_DATA,
            RESET_RESOURCE,
            RESET_RESOURCE_MEMORY,
            START_RESOURCE,
            ADDR_DALIBRD,
            DIRECT_ARC_LEVEL,
        }

        public enum eAddressType
        {
            SHORT_ADDRESS,
            GROUP,
            BROADCAST,
            NONE,
            INVALID_NOT_FOUND,
            Short_Address = SHORT_ADDRESS,
            ShortAddress = SHORT_ADDRESS,
            SHORT_0_63 = SHORT_ADDRESS,
            SHORT6BIT = SHORT_ADDRESS,
            GROUP_0_15 = GROUP,
            GROUP_ADDRESS = GROUP,
            Group = GROUP,
            Group_Address = GROUP,
            Broadcast = BROADCAST,
        }

        /// <summary>Device types (IEC 62386-2xx numbers).</summary>
        public enum eDaliDeviceType : byte
        {
            FLUORESCENT_LAMPS = 0,
            EMERGENCY_LIGHTING = 1,
            LED_MODULES = 6,
            COLOUR_CONTROL = 8,
        }

        /// <summary>IEC 62386-201 (device type 0) application extended commands, numbered from opcode 224.</summary>
        public enum eDaliCommand_201
        {
            UNKNOWN = 0xFF,
            QUERY_EXTENDED_VERSION_NUMBER = 31,
        }

        /// <summary>IEC 62386-202 (device type 1) application extended commands, numbered from opcode 224.</summary>
        public enum eDaliCommand_202
        {
            UNKNOWN = 0xFF,
            QUERY_BATTERY_CHARGE = 17,
            QUERY_DURATION_TEST_RESULT = 19,
            QUERY_LAMP_EMERGENCY_TIME = 20,
            QUERY_LAMP_TOTAL_OPERATION_TIME = 21,
            QUERY_EMERGENCY_LEVEL = 22,
            QUERY_EMERGENCY_MIN_LEVEL = 23,
            QUERY_EMERGENCY_MAX_LEVEL = 24,
            QUERY_RATED_DURATION = 25,
            // QUERY EMERGENCY MODE (250) is read as the first status byte, QUERY EMERGENCY STATUS (253) as the second
            QUERY_EMERGENCY_STATUS = 26,
            QUERY_EMERGENCY_FEATURES = 27,
            QUERY_EMERGENCY_FAILURE_STATUS = 28,
            QUERY_EMERGENCY_STATUS_2 = 29,
            QUERY_EXTENDED_VERSION_NUMBER = 31,
        }

        /// <summary>IEC 62386-207 (device type 6) application extended commands, numbered from opcode 224.</summary>
        public enum eDaliCommand_207
        {
            QUERY_GEAR_TYPE = 13,
            QUERY_DIMMING_CURVE = 14,
            QUERY_POSSIBLE_OPERATING_MODES = 15,
            QUERY_FEATURES_FAILURES = 16,
            QUERY_FAILURE_STATUS = 17,
            QUERY_SHORT_CIRCUIT = 18,
            QUERY_OPEN_CIRCUIT = 19,
            QUERY_LOAD_DECREASE = 20,
            QUERY_LOAD_INCREASE = 21,
            QUERY_CURRENT_PROTECTOR_ACTIVE = 22,
            QUERY_THERMAL_SHUTDOWN = 23,
            QUERY_THERMAL_OVERLOAD = 24,
            QUERY_REFERENCE_MEASUREMENT_ENABLED = 25,
            QUERY_REFERENCE_MEASUREMENT_FAILED = 26,
            QUERY_CURRENT_PROTECTOR_ENABLED = 27,
            QUERY_OPERATING_MODE = 28,
            QUERY_FAST_FADE_TIME = 29,
            QUERY_MIN_FAST_FADE_TIME = 30,
            QUERY_EXTENDED_VERSION_NUMBER = 31,
        }

        /// <summary>IEC 62386-209 (device type 8) application extended commands, numbered from opcode 224.</summary>
        public enum eDaliCommand_209
        {
            SET_TEMPORARY_X_COORDINATE = 0,
            SET_TEMPORARY_Y_COORDINATE = 1,
            ACTIVATE = 2,
            SET_TEMPORARY_COLOUR_TEMPERATURE = 7,
            COLOUR_TEMPERATURE_STEP_COOLER = 8,
            COLOUR_TEMPERATURE_STEP_WARMER = 9,
            QUERY_COLOUR_STATUS = 24,
            QUERY_COLOUR_VALUE = 26,
            QUERY_EXTENDED_VERSION_NUMBER = 31,
        }

        public enum eDRSResult
        {
            INIT, INIT_ERROR, INTERNAL, UNKNOWN_ERROR_OCCURED, UNKNOWN_NO_RESULT, EXECUTION_FAILED, ERROR_NO_FRAME, BLOCKED,
            CORRECT, INVALID, CONFIRMED, MISSING, MULTI_TRANSMITTER, MULTI_MASTER,
            NO_RESPONSE, NORESPONSE_RECEIVED, PROPER_RESPONSE, DISTURBED_RESPONSE, MISSING_STARTBIT, MISSING_STOPBIT,
            FF_SUCCESSFUL, FC_SUCCESSFUL, RESULT_OK, RESULT_TWICE_DATA, RESULT_OUTSIDE_TOLERANCES, RESULT_OUTSIDE_TOLERANCES_FF,
            RESULT_OUTSIDE_TOLERANCES_FFORFC, TRANSMITTER_ED1_OK, TRANSMITTER_ED1_OK_FF, TRANSMITTER_ED2_OK, TRANSMITTER_ED2_OK_FFORFC,
        }

        public enum eDaliResult
        {
            NO_RESULT, eOK, ANSWER, NO_ANSWER, TIMEOUT, dali_timeout_error, NO_RESPONSE, FRAMING_ERROR, COLLISION,
            BACKWARD, BACKWARD_IMPULSE_ERROR, FRAME_8, EXECUTER_BUSY, POWER_SUPPLY_ERROR, UNKNOWN_RESULT,
            FRAMING_ERROR_AFTER_FRAMING_ERROR, NO_FRAMING_ERROR, NO_FRAMING_ERROR_AFTER_FRAMING_ERROR,
            NO_FRAMING_ERROR_BUT_RESPONSE_AND_WRONG_TIMING, NO_FRAMING_ERROR_BUT_RESPONSE_AND_WRONG_TIMING_AFTER_FRAMING_ERROR,
            NO_RESPONSE_AFTER_FRAMING_ERROR,
        }

        public enum eSnifferResult { FRAME, MANCHESTER_ERROR, MULTI_MASTER_ERROR, OVERFLOW }

        public enum ePulseLevel { pl_low, pl_high, pl_nan }
    }
}
