using ProbitConstants.Probit.GearsDefines;

namespace ProbitConstants.Probit.Defines
{
    /// <summary>
    /// Names of the device data (settings and readings of the Probit device). The numbers are
    /// this library's own; device and host share them through this assembly.
    /// </summary>
    public static class cDeviceDataEnums
    {
        public static bool IsValid(cDeviceData device_data)
        {
            return (device_data != null) && device_data.valid && (device_data.m_data_type != null) && (device_data.m_values != null);
        }

        public enum eDeviceDataCategory
        {
            BASIC_STAGE = 0,
            CALIBRATION = 1,
            DATETIME = 2,
            DC_NORMAL = 3,
            DEVICE = 4,
            DEVID_GENERAL = 5,
            MASTER_LOOP = 6,
            MISC = 7,
            READ_ONLY = 8,
            READ_WRITE = 9,
            TIMESTAMP = 10,
            WRITE_ONLY = 11,
            Calibration = CALIBRATION,
            RO = READ_ONLY,
            ReadOnly = READ_ONLY,
            RW = READ_WRITE,
            ReadWrite = READ_WRITE,
            DD_CATEGORY_READ_WRITE = READ_WRITE,
        }

        public enum eDeviceDataDevice
        {
            GET_TIMEOUT = 0,
            HW_STATE_REGISTER = 1,
            PROBE_STATE_REGISTER = 2,
            PROTOTYPE = 3,
            SERIAL = 4,
            TRIMMER_STATE_REGISTER = 5,
        }

        public enum eDeviceDataID_ReadWrite
        {
            ACTUAL_TRANSMITTER_VOLTAGE = 0,
            ACTUAL_TRANSMITTER_VOLTAGE_LEVEL = 1,
            BASIC_FALL_TIME = 2,
            BASIC_RISE_TIME = 3,
            BPS = 4,
            BPS_CURRENT_LIMIT = 5,
            BPS_LIMIT = 6,
            BPS_STAGE = 7,
            BPS_STAGE_SELECTED = 8,
            BPS_VOLTAGE_LEVEL = 9,
            CLAMPING_MODE_ENABLE = 10,
            CLAMPING_TRANSMITTER_VOLTAGE = 11,
            CLAMPING_TRANSMITTER_VOLTAGE_LEVEL = 12,
            CURRENT_LIMIT = 13,
            CURRENT_MEASURE_TERMINAL_FORCE_BRIDGE = 14,
            CURRENT_SINK_ACTIVE = 15,
            CURRENT_VALUE_INDEX = 16,
            DALI_TERMINAL_DUT_CONNECTED = 17,
            DALI_TERMINAL_POLARITY_INVERTED = 18,
            DALI_TERMINAL_TO_DUT = 19,
            DC_SUPPLIED = 20,
            DD_BPS_SET_VOLTAGE = 21,
            DD_DALI_TERMINAL_DUT_CONNECTED = 22,
            DD_INVALID_FEATURE = 23,
            DD_REFERENCE_SELECTION = 24,
            DD_SUPPLY_TERMINAL_DALI_ON = 25,
            DD_SUPPLY_TERMINAL_DUT_ON = 26,
            DD_TRANSMITTER_HIGH_LEVEL = 27,
            DIGITAL_OUT = 28,
            DIGITAL_SWITCH = 29,
            DIGITAL_SWITCH_ON = 30,
            EXTERNAL_TRIGGER = 31,
            EXTERNAL_TRIGGER_PORT = 32,
            FALL_TIME = 33,
            HIGH_LEVEL_VOLTAGE = 34,
            INVALID = 35,
            LOW_LEVEL_VOLTAGE = 36,
            MAINS_STAGE = 37,
            MAINS_STAGE_SELECTED = 38,
            RECEIVER_THRESHOLD = 39,
            RECEIVER_THRESHOLD_LEVEL = 40,
            REFERENCE_SINK = 41,
            REFERENCE_SINK_STAGE_SELECTED = 42,
            RISE_TIME = 43,
            RUNNING_LED_ACTIVE = 44,
            SCOPE_CURRENT_VALUE = 45,
            SNUBBER = 46,
            SNUBBER_SELECTED = 47,
            STAGE_SELCTED = 48,
            SUPPLY_ON_DALI = 49,
            SUPPLY_ON_DALI_ON = 50,
            SUPPLY_ON_DUT = 51,
            SUPPLY_ON_DUT_ON = 52,
            SUPPLY_POWER_STATE_DALI = 53,
            SUPPLY_POWER_STATE_DUT = 54,
            TEST_RUNNING = 55,
            TEST_RUNNING_LED = 56,
            THRESHOLD_VOLTAGE = 57,
            TRANSMITTER_HIGH_LEVEL = 58,
            TRANSMITTER_LOW_LEVEL = 59,
            TRANSMITTER_STAGE = 60,
            TRANSMITTER_STAGE_SELECTED = 61,
        }

        public enum eDeviceDataID_ReadOnly
        {
            ANALOG_IN = 0,
            CURRENT_MAINS_IN = 1,
            CURRENT_MEASURE_TERMINAL_USED = 2,
            CURRENT_RECEIVER_LEVEL = 3,
            CURRENT_TEMPERATURE = 4,
            CURRENT_VALUE_INDEX = 5,
            DIGITAL_IN = 6,
            DIGITAL_INPUT = 7,
            IACM_INPUT = 8,
            INVALID = 9,
            LIGHT_SENSOR = 10,
            MEASURE_TERMINAL_USED = 11,
            SCOPE = 12,
            SCOPE_CURRENT_VALUE = 13,
            SCOPE_DATA = 14,
            SCOPE_SAMPLE = 15,
            TEMPERATURE = 16,
        }

        public enum eDeviceDataID_Calibration
        {
            ANALOG_IN = 0,
            ANALOG_IN_REFERENCE = 1,
            CURRENT_LIMIT_100mA = 2,
            CURRENT_LIMIT_1A = 3,
            CURRENT_VALUE_INDEX = 4,
            DALI_INPUT = 5,
            DIGITAL_VALUE = 6,
            HIGH_LEVEL_VOLTAGE = 7,
            INVALID = 8,
            LOW_LEVEL_VOLTAGE = 9,
            MAX = 10,
            OUTPUT_LEVEL_VOLTAGE = 11,
            SCOPE = 12,
            SCOPE_REFERENCE = 13,
            SUPPLY = 14,
            TEMPERATURE = 15,
            THRESHOLD_VOLTAGE = 16,
            TIMEBASE = 17,
            TIMEPLAN_SPEED_FACTOR = 18,
        }

        public enum eDeviceDataID_WriteOnly
        {
            EXTERNAL_TRIGGER_ENABLED = 0,
            INVALID = 1,
            OUTPUT_LEVEL_VOLTAGE = 2,
        }

        public enum eBPSStageSelect
        {
            ADVANCED_BPS = 0,
            BPSStage_1 = 1,
            BPSStage_3 = 2,
            IPS = 3,
            NO_BPS = 4,
            SHORT_CIRCUIT_CURRENT_LIMITATION = 5,
            STAGE_SEL_0V = 6,
            STAGE_SEL_18V_50MA = 7,
        }

        public enum eDNI
        {
            DUT_BPS_ILIM = 0,
            DUT_BPS_SNUBBER_SELECT = 1,
            DUT_BPS_STAGE_SELECT = 2,
            DUT_BPS_VHIGH = 3,
            DUT_EXTERNAL_TRIGGER_PORT_SETTINGS = 4,
            DUT_TRANSMITTER_HIGH_LEVEL = 5,
            DUT_TRANSMITTER_LOW_LEVEL = 6,
        }

        public enum eDevice
        {
            DALI_SWITCH = 0,
            DIGITAL_OUT = 1,
            DIGITAL_SWITCH = 2,
            MAINS_SWITCH = 3,
        }

        public enum eExternalTriggerCouplingMode
        {
            DIGITAL_SWITCH = 0,
            DIRECT = 1,
            DUT_POWER_CONNECT = 2,
            DontTriggerInDUTMode = 3,
            EXTERNAL_TRIGGER_COUPLING_MODE_1 = 4,
            NONE = 5,
            NO_COUPLING = 6,
            OutputAllTriggerConditions = 7,
            OutputLocalTrigger = 8,
            OutputTriggerCondition = 9,
            SUPPLY_ADVANCED_MEASUREMENT = 10,
        }

        public enum eMainsStageSelect
        {
            BPS_12V = 0,
            OFF = 1,
            RELAY_AC = 2,
            RELAY_DC = 3,
            SSR_AC = 4,
            SSR_DC = 5,
            STAGE_1000V = 6,
            STAGE_1250V = 7,
            STAGE_AC_200V = 8,
            STAGE_AC_400V = 9,
        }

        public enum eSnubberSelect
        {
            ADVANCED = 0,
            ADVANCED_SNUBBER = 1,
            NORMAL = 2,
            NO_ADVANCED_SNUBBER = 3,
            OFF = 4,
            ON = 5,
            STAGE_15MA = 6,
            STAGE_50MA = 7,
        }

        public enum eTransmitterStageSelect
        {
            CASCADE = 0,
            High_13V_82ohm = 1,
            I = 2,
            Low_6p5V_6ohm = 3,
            MAX_TRANSMITTER_STAGE = 4,
            SLAVE_ONLY = 5,
        }

        public static class eDeviceDataName
        {
            public enum BASIC_STAGE
            {
                CURRENT_LIMIT = 0,
                CURRENT_SINK_SELECT = 1,
                FALL_TIME_SELECT = 2,
                HIGH_LEVEL = 3,
                LOW_LEVEL = 4,
                POLARITY_SELECT = 5,
                RISE_TIME_SELECT = 6,
                SNUBBER_SELECT = 7,
                STAGE_SELECT = 8,
                SUPPLY_DALI_SELECT = 9,
                SUPPLY_DUT_SELECT = 10,
                TEST_RUNNING = 11,
                THRESHOLD_LEVEL = 12,
            }

            public enum MASTER_LOOP
            {
                ACTUAL_LEVEL = 0,
                EXTERNAL_TRIGGER = 1,
            }
        }

        public enum eLabBench2DeviceDataTimeStamp
        {
            ENABLE = 0,
        }

        public enum eSnifferDeviceDataTimeStamp
        {
            ENABLE = 0,
        }

        public enum eDiagnosticDeviceDataTimeStamp
        {
            ENABLE = 0,
        }
    }

    /// <summary>
    /// Kinds of device information and the value positions in their answers.
    /// </summary>
    public static class cInformationDataEnums
    {
        public static bool IsValid(cInformationData information_data)
        {
            return (information_data != null) && information_data.valid && (information_data.m_info_values != null);
        }

        /// <summary>
        /// Kinds of device information. The three generations of the bench ask for them under
        /// their own names, in the same order; names of one kind share its number, and the answer
        /// carries the number asked for.
        /// </summary>
        public enum eInformationType
        {
            DEVICETYPE = 0,
            HARDWARE = 0,
            SYSTEM_DATA = 0,
            DE_INFO_GET_HW_VERSION = 0,
            HWVERSION = 1,
            SOFTWARE = 1,
            CAPABILITIES_DATA = 1,
            DE_INFO_GET_HW_CAPABILITIES = 1,
            PROBIT_DEVICE_INFORMATIONS = 1,
            ePeriodicUpdateValues = 1,
            FWVERSION = 2,
            COMMUNICATION_CHANNEL = 2,
            RUNTIME_DATA = 2,
            SELFTEST_RESULT = 3,
            FUNCTION_BLOCKS = 3,
            STATUS_DATA = 3,
            VERBOSE = 4,
            DEVELOPMENT = 4,
            DE_INFO_GET_INFORMATION_DATA = 4,
            INFO_FORCED_FC5_CODE = 5,
        }

        public enum PROBIT_DEVICE_INFORMATIONS
        {
            DEVICE_INFO_NUM_GEAR = 0,
            DEVICE_INFO_NUM_DEVICE_TYPES = 1,
            DEVICE_INFO_NUM_FUNCTION_BLOCKS = 2,
            DEVICE_INFO_NUM_GEAR_FEATURES = 3,
        }
    }

    public enum eLabBench2TimeStreamIndexList
    {
        PROBIT_CLOCK = 0,
        PROBIT_QUICKSTATUS_STREAM = 1,
        PROBIT_DUT_UPDATE_STREAM = 2,
        PROBIT_PROBE_UPDATE_STREAM = 3,
        PROBIT_BPS_STREAM = 4,
        PROBIT_MAINS_STREAM = 5,
        PROBIT_PWM_STREAM = 6,
    }

    public enum eSnifferTimeStreamIndexList
    {
        PROBIT_QUICKSTATUS_STREAM = 0,
        PROBIT_USB_STREAM = 1,
    }

    public enum eDiagnosticTimeStreamIndexList
    {
        PROBIT_QUICKSTATUS_STREAM = 0,
        PROBIT_USB_STREAM = 1,
    }

    public enum eTimeStreamIndexList
    {
        // the bench's triggered-event stream (cStreamDefines.TRIGGERED_EVENT)
        PROBIT_QUICKSTATUS_STREAM = 4,
    }

    public class cFrameReceivedEnums
    {
        public enum eFrameType
        {
            NORMAL = 0,
            ERROR = 1,
            TIMEOUT = 2,
            RECEIVE_BEGIN_DETECTION = 3,
            DUPLICATE_BEGIN_DETECTION = 4,
            ED2_SEND_BEGIN_DETECTION = 5,
            ED2_SEND_END_DETECTION = 6,
            ED2_SEND_SEQUENCE = 7,
            ED2_REPEAT = 8,
            UNKNOWN = 255,
        }
    }

    public class cMacroModeEnums
    {
        public enum eMacroMode
        {
            NO_MACRO_MODE = 0,
            Inactive = 1,
            Active = 2,
            ProbitLab = 3,
        }
    }

    public class cColourEnums
    {
        public enum eColourType
        {
            COLOUR_TYPE_XY = 0,
            COLOUR_TYPE_TC = 1,
            COLOUR_TYPE_PRIMARY = 2,
            COLOUR_TYPE_RGBWAF = 3,
            COLOUR_TYPE_MASK = 255,
        }
    }
}

