using System.Collections.Generic;

namespace ProbitConstants.Probit.GearsDefines
{
    /// <summary>
    /// The gear variables by part and segment. Index 0 of each eVariables is the whole segment
    /// (MEMORY), variable k is value k - 1 of it (the order the simulator model lays the segment
    /// out in), 255 no variable; synonyms share their number.
    /// </summary>
    public static partial class cGearDataEnums
    {
        public static class c101_102__CONTROL_GEAR
        {
            public enum eSegments
            {
                Level = 2,
                NVM = 4,
                RAM = 3,
                ROM = 0,
                Status = 1,
            }

            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__CONTROL_GEARS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 5;

                public enum eVariables
                {
                    ALL = 0,
                    DAPC_SEQUENCE_ACTIVE = 6,
                    FADE_IN_PROGRESS = 4,
                    GEAR_ERROR = 1,
                    INITIALIZATION_ACTIVE = 7,
                    LAMP_FAILURE = 2,
                    LIMIT_ERROR = 3,
                    PHYSICAL_SELECTED = 8,
                    POWER_FAILURE = 5,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class LAMP_FAILURE : aGearDataValue
                {
                    public LAMP_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.LAMP_FAILURE, new List<object>() { value }) { }
                }

                public class LIMIT_ERROR : aGearDataValue
                {
                    public LIMIT_ERROR(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.LIMIT_ERROR, new List<object>() { value }) { }
                }

                public class PHYSICAL_SELECTED : aGearDataValue
                {
                    public PHYSICAL_SELECTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.PHYSICAL_SELECTED, new List<object>() { value }) { }
                }

                public class POWER_FAILURE : aGearDataValue
                {
                    public POWER_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.POWER_FAILURE, new List<object>() { value }) { }
                }
            }

            public static class cLevel
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__CONTROL_GEARS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.RUNTIME;
                private const int SEGMENT = 2;

                public enum eVariables
                {
                    All = 0,
                    Arc_Power_Level = 2,
                    Most_Recent_Arc_Power_Level = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.All, values) { }
                }

                public class ARC_POWER_LEVEL : aGearDataValue
                {
                    public ARC_POWER_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.Arc_Power_Level, new List<object>() { value }) { }
                }

                public class MOST_RECENT_ARC_POWER_LEVEL : aGearDataValue
                {
                    public MOST_RECENT_ARC_POWER_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.Most_Recent_Arc_Power_Level, new List<object>() { value }) { }
                }
            }

            public static class cNVM
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__CONTROL_GEARS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 4;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    FADE_RATE = 5,
                    Fade_Rate = 5,
                    FADE_TIME = 6,
                    Fade_Time = 6,
                    GROUP_0_7 = 11,
                    Group_0_7 = 11,
                    GROUP_8_15 = 12,
                    Group_8_15 = 12,
                    MAXIMUM_LEVEL = 4,
                    Maximum_Level = 4,
                    MINIMUM_LEVEL = 3,
                    Minimum_Level = 3,
                    POWER_ON_LEVEL = 1,
                    Power_On_Level = 1,
                    RANDOM_ADDRESS_H = 10,
                    Random_Address_H = 10,
                    RANDOM_ADDRESS_L = 8,
                    Random_Address_L = 8,
                    RANDOM_ADDRESS_M = 9,
                    Random_Address_M = 9,
                    SCENE_LEVEL_0 = 13,
                    Scene_Level_0 = 13,
                    SCENE_LEVEL_1 = 14,
                    Scene_Level_1 = 14,
                    SCENE_LEVEL_10 = 23,
                    Scene_Level_10 = 23,
                    SCENE_LEVEL_11 = 24,
                    Scene_Level_11 = 24,
                    SCENE_LEVEL_12 = 25,
                    Scene_Level_12 = 25,
                    SCENE_LEVEL_13 = 26,
                    Scene_Level_13 = 26,
                    SCENE_LEVEL_14 = 27,
                    Scene_Level_14 = 27,
                    SCENE_LEVEL_15 = 28,
                    Scene_Level_15 = 28,
                    SCENE_LEVEL_2 = 15,
                    Scene_Level_2 = 15,
                    SCENE_LEVEL_3 = 16,
                    Scene_Level_3 = 16,
                    SCENE_LEVEL_4 = 17,
                    Scene_Level_4 = 17,
                    SCENE_LEVEL_5 = 18,
                    Scene_Level_5 = 18,
                    SCENE_LEVEL_6 = 19,
                    Scene_Level_6 = 19,
                    SCENE_LEVEL_7 = 20,
                    Scene_Level_7 = 20,
                    SCENE_LEVEL_8 = 21,
                    Scene_Level_8 = 21,
                    SCENE_LEVEL_9 = 22,
                    Scene_Level_9 = 22,
                    SHORT_ADDRESS = 7,
                    Short_Address = 7,
                    SYSTEM_FAILURE_LEVEL = 2,
                    System_Failure_Level = 2,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class FADE_RATE : aGearDataValue
                {
                    public FADE_RATE(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FADE_RATE, new List<object>() { value }) { }
                }

                public class FADE_TIME : aGearDataValue
                {
                    public FADE_TIME(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FADE_TIME, new List<object>() { value }) { }
                }

                public class GROUP_0_7 : aGearDataValue
                {
                    public GROUP_0_7(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GROUP_0_7, new List<object>() { value }) { }
                }

                public class GROUP_8_15 : aGearDataValue
                {
                    public GROUP_8_15(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GROUP_8_15, new List<object>() { value }) { }
                }

                public class MAXIMUM_LEVEL : aGearDataValue
                {
                    public MAXIMUM_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.MAXIMUM_LEVEL, new List<object>() { value }) { }
                }

                public class MINIMUM_LEVEL : aGearDataValue
                {
                    public MINIMUM_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.MINIMUM_LEVEL, new List<object>() { value }) { }
                }

                public class POWER_ON_LEVEL : aGearDataValue
                {
                    public POWER_ON_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.POWER_ON_LEVEL, new List<object>() { value }) { }
                }

                public class RANDOM_ADDRESS_H : aGearDataValue
                {
                    public RANDOM_ADDRESS_H(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.RANDOM_ADDRESS_H, new List<object>() { value }) { }
                }

                public class RANDOM_ADDRESS_L : aGearDataValue
                {
                    public RANDOM_ADDRESS_L(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.RANDOM_ADDRESS_L, new List<object>() { value }) { }
                }

                public class RANDOM_ADDRESS_M : aGearDataValue
                {
                    public RANDOM_ADDRESS_M(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.RANDOM_ADDRESS_M, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_0 : aGearDataValue
                {
                    public SCENE_LEVEL_0(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_0, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_1 : aGearDataValue
                {
                    public SCENE_LEVEL_1(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_1, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_10 : aGearDataValue
                {
                    public SCENE_LEVEL_10(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_10, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_11 : aGearDataValue
                {
                    public SCENE_LEVEL_11(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_11, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_12 : aGearDataValue
                {
                    public SCENE_LEVEL_12(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_12, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_13 : aGearDataValue
                {
                    public SCENE_LEVEL_13(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_13, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_14 : aGearDataValue
                {
                    public SCENE_LEVEL_14(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_14, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_15 : aGearDataValue
                {
                    public SCENE_LEVEL_15(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_15, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_2 : aGearDataValue
                {
                    public SCENE_LEVEL_2(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_2, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_3 : aGearDataValue
                {
                    public SCENE_LEVEL_3(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_3, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_4 : aGearDataValue
                {
                    public SCENE_LEVEL_4(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_4, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_5 : aGearDataValue
                {
                    public SCENE_LEVEL_5(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_5, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_6 : aGearDataValue
                {
                    public SCENE_LEVEL_6(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_6, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_7 : aGearDataValue
                {
                    public SCENE_LEVEL_7(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_7, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_8 : aGearDataValue
                {
                    public SCENE_LEVEL_8(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_8, new List<object>() { value }) { }
                }

                public class SCENE_LEVEL_9 : aGearDataValue
                {
                    public SCENE_LEVEL_9(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SCENE_LEVEL_9, new List<object>() { value }) { }
                }

                public class SHORT_ADDRESS : aGearDataValue
                {
                    public SHORT_ADDRESS(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SHORT_ADDRESS, new List<object>() { value }) { }
                }

                public class SYSTEM_FAILURE_LEVEL : aGearDataValue
                {
                    public SYSTEM_FAILURE_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SYSTEM_FAILURE_LEVEL, new List<object>() { value }) { }
                }
            }

            public static class cRAM
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__CONTROL_GEARS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.TEMPORARY;
                private const int SEGMENT = 3;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    DTR = 4,
                    DTR_0 = 4,
                    DTR1 = 5,
                    DTR_1 = 5,
                    DTR2 = 6,
                    DTR_2 = 6,
                    SEARCH_ADDRESS_H = 3,
                    Search_Address_H = 3,
                    SEARCH_ADDRESS_L = 1,
                    Search_Address_L = 1,
                    SEARCH_ADDRESS_M = 2,
                    Search_Address_M = 2,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class DTR : aGearDataValue
                {
                    public DTR(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DTR, new List<object>() { value }) { }
                }

                public class DTR1 : aGearDataValue
                {
                    public DTR1(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DTR1, new List<object>() { value }) { }
                }

                public class DTR2 : aGearDataValue
                {
                    public DTR2(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DTR2, new List<object>() { value }) { }
                }
            }

            public static class cROM
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__CONTROL_GEARS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.ROM;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    DEVICE_TYPE = 2,
                    Device_Type = 2,
                    PHYSICAL_MINIMUM_LEVEL = 3,
                    Physical_Minimum_Level = 3,
                    VERSION_NUMBER = 1,
                    Version_Number = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class DEVICE_TYPE : aGearDataValue
                {
                    public DEVICE_TYPE(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE, new List<object>() { value }) { }
                }

                public class PHYSICAL_MINIMUM_LEVEL : aGearDataValue
                {
                    public PHYSICAL_MINIMUM_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.PHYSICAL_MINIMUM_LEVEL, new List<object>() { value }) { }
                }

                public class VERSION_NUMBER : aGearDataValue
                {
                    public VERSION_NUMBER(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.VERSION_NUMBER, new List<object>() { value }) { }
                }
            }

            public static class cStatus
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__CONTROL_GEARS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.STATUS;
                private const int SEGMENT = 1;

                public enum eVariables
                {
                    All = 0,
                    DAPC_Sequence_Active = 6,
                    Fade_In_Progress = 4,
                    Gear_Error = 1,
                    Initialization_Active = 7,
                    Lamp_Failure = 2,
                    Limit_Error = 3,
                    Physical_Selected = 8,
                    Power_Failure = 5,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.All, values) { }
                }

                public class GEAR_ERROR : aGearDataValue
                {
                    public GEAR_ERROR(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.Gear_Error, new List<object>() { value }) { }
                }

                public class LAMP_FAILURE : aGearDataValue
                {
                    public LAMP_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.Lamp_Failure, new List<object>() { value }) { }
                }
            }
        }

        public static class c101_102__GENERAL
        {
            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__GENERAL;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 5;

                public enum eVariables
                {
                    ALL = 0,
                    DALI_BUS_CONNECTED = 2,
                    GEAR_APPLICATION_ENABLED = 3,
                    GEAR_MAINS_CONNECTED = 4,
                    GEAR_POWERED = 5,
                    GEAR_STACK_ENABLED = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class DALI_BUS_CONNECTED : aGearDataValue
                {
                    public DALI_BUS_CONNECTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DALI_BUS_CONNECTED, new List<object>() { value }) { }
                }

                public class GEAR_APPLICATION_ENABLED : aGearDataValue
                {
                    public GEAR_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class GEAR_MAINS_CONNECTED : aGearDataValue
                {
                    public GEAR_MAINS_CONNECTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_MAINS_CONNECTED, new List<object>() { value }) { }
                }

                public class GEAR_POWERED : aGearDataValue
                {
                    public GEAR_POWERED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_POWERED, new List<object>() { value }) { }
                }

                public class GEAR_STACK_ENABLED : aGearDataValue
                {
                    public GEAR_STACK_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_STACK_ENABLED, new List<object>() { value }) { }
                }
            }

            public static class cInternal101
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__GENERAL;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                // segment 0 of the part, as the simulator model writes and reads it
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    ALL = 0,
                    ActualDALIOperatingMode = 30,
                    ApplicationExtPageNumberA = 45,
                    AverageEnergyA = 32,
                    AverageEnergySupportA = 19,
                    BDone1 = 31,
                    BDone2 = 39,
                    ControlDeviceBusSelectionSupportA = 22,
                    CurrentProtectorTripInfoA = 41,
                    CurrentProtectorTripsA = 40,
                    DALIBusConnectedA = 37,
                    // the whole configuration record is the whole segment
                    DeviceConfigurationA = 0,
                    DeviceType10ModusA = 10,
                    DeviceType11ModusA = 11,
                    DeviceType12ModusA = 12,
                    DeviceType2ModusA = 2,
                    DeviceType3ModusA = 3,
                    DeviceType4ModusA = 4,
                    DeviceType5ModusA = 5,
                    DeviceType6ModusA = 6,
                    DeviceType7ModusA = 7,
                    DeviceType8ModusA = 8,
                    DeviceType9ModusA = 9,
                    ExtFadeTimeA = 15,
                    FadeDurationA = 23,
                    FadeDurationMultiplierA = 24,
                    FadeRateA = 14,
                    FadeTimeA = 13,
                    GearMainsConnectedA = 38,
                    GearModusA = 1,
                    LampStarts = 33,
                    MainSwitchEventCounter1A = 42,
                    MainSwitchEventCounter2A = 43,
                    ManufacturerReservedA = 44,
                    MaxGearAnswerDelayA = 36,
                    MinGearAnswerDelayA = 35,
                    OctPersAdrBit00A = 17,
                    OctadResendTimeA = 18,
                    OctadSRAttempts = 28,
                    QueryStautsDeviceFormatA = 16,
                    RemainingOctadTries = 29,
                    Reserved1A = 20,
                    Reserved2A = 21,
                    Reserved3A = 25,
                    Reserved4A = 26,
                    Reserved5A = 27,
                    Reserved6A = 34,
                    DALI_BUS_CONNECTED = 37,
                    DEVICE_TYPE_MODUS_201 = 2,
                    DEVICE_TYPE_MODUS_202 = 3,
                    DEVICE_TYPE_MODUS_209 = 10,
                    GEAR_MAINS_CONNECTED = 38,
                    GEAR_MODUS = 1,
                    Invalid = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class DALI_BUS_CONNECTED : aGearDataValue
                {
                    public DALI_BUS_CONNECTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DALI_BUS_CONNECTED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_MODUS_201 : aGearDataValue
                {
                    public DEVICE_TYPE_MODUS_201(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_MODUS_201, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_MODUS_202 : aGearDataValue
                {
                    public DEVICE_TYPE_MODUS_202(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_MODUS_202, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_MODUS_209 : aGearDataValue
                {
                    public DEVICE_TYPE_MODUS_209(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_MODUS_209, new List<object>() { value }) { }
                }

                public class GEAR_MAINS_CONNECTED : aGearDataValue
                {
                    public GEAR_MAINS_CONNECTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_MAINS_CONNECTED, new List<object>() { value }) { }
                }

                public class GEAR_MODUS : aGearDataValue
                {
                    public GEAR_MODUS(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_MODUS, new List<object>() { value }) { }
                }
            }

            public static class cStatus101
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__GENERAL;
                private const eGearDataCategory CATEGORY = eGearDataCategory.STATUS;
                private const int SEGMENT = 1;

                public enum eVariables
                {
                    ALL = 0,
                    GearPowered = 1,
                    // the whole segment holds gear powered only
                    GearPoweredA = 0,
                    Invalid = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class GEAR_POWERED : aGearDataValue
                {
                    public GEAR_POWERED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GearPowered, new List<object>() { value }) { }
                }
            }
        }

        public static class c101_102__TIMINGS
        {
            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.PART_101_102__TIMINGS;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 5;

                public enum eVariables
                {
                    ALL = 0,
                    GEAR_BIT_TIMING_0 = 1,
                    GEAR_BIT_TIMING_1 = 2,
                    GEAR_BIT_TIMING_10 = 11,
                    GEAR_BIT_TIMING_11 = 12,
                    GEAR_BIT_TIMING_12 = 13,
                    GEAR_BIT_TIMING_13 = 14,
                    GEAR_BIT_TIMING_14 = 15,
                    GEAR_BIT_TIMING_15 = 16,
                    GEAR_BIT_TIMING_16 = 17,
                    GEAR_BIT_TIMING_17 = 18,
                    GEAR_BIT_TIMING_18 = 19,
                    GEAR_BIT_TIMING_19 = 20,
                    GEAR_BIT_TIMING_2 = 3,
                    GEAR_BIT_TIMING_20 = 21,
                    GEAR_BIT_TIMING_21 = 22,
                    GEAR_BIT_TIMING_3 = 4,
                    GEAR_BIT_TIMING_4 = 5,
                    GEAR_BIT_TIMING_5 = 6,
                    GEAR_BIT_TIMING_6 = 7,
                    GEAR_BIT_TIMING_7 = 8,
                    GEAR_BIT_TIMING_8 = 9,
                    GEAR_BIT_TIMING_9 = 10,
                    MAX_GEAR_ANSWER_DELAY = 24,
                    MIN_GEAR_ANSWER_DELAY = 23,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class GEAR_BIT_TIMING_0 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_0(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_0, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_1 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_1(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_1, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_10 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_10(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_10, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_11 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_11(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_11, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_12 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_12(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_12, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_13 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_13(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_13, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_14 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_14(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_14, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_15 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_15(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_15, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_16 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_16(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_16, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_17 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_17(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_17, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_18 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_18(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_18, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_19 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_19(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_19, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_2 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_2(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_2, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_20 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_20(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_20, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_21 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_21(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_21, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_3 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_3(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_3, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_4 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_4(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_4, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_5 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_5(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_5, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_6 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_6(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_6, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_7 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_7(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_7, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_8 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_8(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_8, new List<object>() { value }) { }
                }

                public class GEAR_BIT_TIMING_9 : aGearDataValue
                {
                    public GEAR_BIT_TIMING_9(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.GEAR_BIT_TIMING_9, new List<object>() { value }) { }
                }

                public class MAX_GEAR_ANSWER_DELAY : aGearDataValue
                {
                    public MAX_GEAR_ANSWER_DELAY(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.MAX_GEAR_ANSWER_DELAY, new List<object>() { value }) { }
                }

                public class MIN_GEAR_ANSWER_DELAY : aGearDataValue
                {
                    public MIN_GEAR_ANSWER_DELAY(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.MIN_GEAR_ANSWER_DELAY, new List<object>() { value }) { }
                }
            }
        }

        public static class c102_MEMBANKS__GENERAL
        {
            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_GENERAL;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    ALLVARS = 0,
                    BANK0_SHARED_SEGMENT_START = 4,
                    BANK1_SHARED_SEGMENT_START = 5,
                    BANKX_SHARED_SEGMENT_START = 6,
                    CALCULATE_CHECKSUM_BANK0 = 1,
                    CALCULATE_CHECKSUM_BANK1 = 2,
                    CALCULATE_CHECKSUM_BANKX = 3,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }
        }

        public static class c102_MEMBANKS__MEMORY_DATA
        {
            public static class cBank0
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cBank1
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 1;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cBankX
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 2;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock0
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 3;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock1
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 4;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock2
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 5;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock3
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 6;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock4
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 7;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock5
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 8;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock6
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 9;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }

            public static class cSharedMemoryBlock7
            {
                private const ePartSelection PART = ePartSelection.MEMBANKS_MEMORY_DATA;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 10;

                public enum eVariables
                {
                    ALLVARS = 0,
                    INVALID_NOT_FOUND = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALLVARS, values) { }
                }
            }
        }

        public static class cDeviceTypes__201
        {
            public enum eSegments
            {
                ROM = 0,
            }

            public static class cROM
            {
                private const ePartSelection PART = ePartSelection.PART_0102_DEVICE_TYPE_1;
                private const eGearDataCategory CATEGORY = eGearDataCategory.ROM;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    EXTENDED_VERSION_NUMBER = 1,
                    Extended_Version_Number = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class EXTENDED_VERSION_NUMBER : aGearDataValue
                {
                    public EXTENDED_VERSION_NUMBER(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EXTENDED_VERSION_NUMBER, new List<object>() { value }) { }
                }
            }
        }

        public static class cDeviceTypes__202
        {
            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.PART_0102_DEVICE_TYPE_2;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 3;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    BATTERY_CHARGE_ENABLED = 1,
                    Battery_Charge_Enabled = 1,
                    BATTERY_DISCHARGE_ENABLED = 3,
                    Battery_Discharge_Enabled = 3,
                    BATTERY_FULL_CHARGE_TIME = 2,
                    Battery_Full_Charge_Time = 2,
                    BATTERY_FULL_DISCHARGE_TIME = 4,
                    Battery_Full_Discharge_Time = 4,
                    FUNCTION_TEST_DURATION = 5,
                    Function_Test_Duration = 5,
                    START_DURATION_TEST = 7,
                    Start_Duration_Test = 7,
                    START_FUNCTION_TEST = 6,
                    Start_Function_Test = 6,
                    UNDEFINED = 255,
                    Undefined = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class BATTERY_CHARGE_ENABLED : aGearDataValue
                {
                    public BATTERY_CHARGE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_CHARGE_ENABLED, new List<object>() { value }) { }
                }

                public class BATTERY_DISCHARGE_ENABLED : aGearDataValue
                {
                    public BATTERY_DISCHARGE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_DISCHARGE_ENABLED, new List<object>() { value }) { }
                }

                public class BATTERY_FULL_CHARGE_TIME : aGearDataValue
                {
                    public BATTERY_FULL_CHARGE_TIME(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_FULL_CHARGE_TIME, new List<object>() { value }) { }
                }

                public class BATTERY_FULL_DISCHARGE_TIME : aGearDataValue
                {
                    public BATTERY_FULL_DISCHARGE_TIME(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_FULL_DISCHARGE_TIME, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_DURATION : aGearDataValue
                {
                    public FUNCTION_TEST_DURATION(ushort value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_DURATION, new List<object>() { value }) { }
                }

                public class START_DURATION_TEST : aGearDataValue
                {
                    public START_DURATION_TEST(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.START_DURATION_TEST, new List<object>() { value }) { }
                }

                public class START_FUNCTION_TEST : aGearDataValue
                {
                    public START_FUNCTION_TEST(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.START_FUNCTION_TEST, new List<object>() { value }) { }
                }
            }

            public static class cNVM
            {
                private const ePartSelection PART = ePartSelection.PART_0102_DEVICE_TYPE_2;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 2;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    DURATION_TEST_DELAY_TIME = 4,
                    Duration_Test_Delay_Time = 4,
                    DURATION_TEST_INTERVAL = 6,
                    Duration_Test_Interval = 6,
                    EMERGENCY_LEVEL = 1,
                    Emergency_Level = 1,
                    FUNCTION_TEST_DELAY_TIME = 3,
                    Function_Test_Delay_Time = 3,
                    FUNCTION_TEST_INTERVAL = 5,
                    Function_Test_Interval = 5,
                    LAMP_EMERGENCY_TIME = 8,
                    Lamp_Emergency_Time = 8,
                    LAMP_TOTAL_OPERATION_TIME = 9,
                    Lamp_Total_Operation_Time = 9,
                    PROLONG_TIME = 2,
                    Prolong_time = 2,
                    TEST_EXECUTION_TIMEOUT = 7,
                    Test_Execution_Timeout = 7,
                    UNDEFINED = 255,
                    Undefined = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class DURATION_TEST_INTERVAL : aGearDataValue
                {
                    public DURATION_TEST_INTERVAL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_INTERVAL, new List<object>() { value }) { }
                }

                public class EMERGENCY_LEVEL : aGearDataValue
                {
                    public EMERGENCY_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EMERGENCY_LEVEL, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_INTERVAL : aGearDataValue
                {
                    public FUNCTION_TEST_INTERVAL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_INTERVAL, new List<object>() { value }) { }
                }

                public class PROLONG_TIME : aGearDataValue
                {
                    public PROLONG_TIME(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.PROLONG_TIME, new List<object>() { value }) { }
                }
            }

            public static class cRAM
            {
                private const ePartSelection PART = ePartSelection.PART_0102_DEVICE_TYPE_2;
                private const eGearDataCategory CATEGORY = eGearDataCategory.TEMPORARY;
                private const int SEGMENT = 1;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    BATTERY_CHARGE = 2,
                    BATTERY_DURATION_FAILURE = 5,
                    Battery_Duration_Failure = 5,
                    BATTERY_FAILURE = 6,
                    Battery_Failure = 6,
                    BATTERY_FULLY_CHARGED = 23,
                    Battery_Fully_Charged = 23,
                    Battery_Charge_Timer = 2,
                    CIRCUIT_FAILURE = 4,
                    Circuit_Failure = 4,
                    DURATION_TEST_DELAY_EXCEEDED = 9,
                    Duration_Test_Delay_Exceeded = 9,
                    DURATION_TEST_DONE_AND_RESULT_VALID = 22,
                    Duration_Test_Done_and_Result_Valid = 22,
                    DURATION_TEST_FAILED = 11,
                    Duration_Test_Failed = 11,
                    DURATION_TEST_IN_PROGRESS = 17,
                    Duration_Test_In_progress = 17,
                    DURATION_TEST_REQUEST_PENDING = 25,
                    Duration_Test_Request_Pending = 25,
                    DURATION_TEST_RESULT = 3,
                    Duration_test_Result = 3,
                    EMERGENCY_LAMP_FAILURE = 7,
                    Emergency_Lamp_Failure = 7,
                    EMERGENCY_MODE_ACTIVE = 14,
                    Emergency_Mode_Active = 14,
                    EXTENDED_EMERGENCY_MODE_ACTIVE = 15,
                    Extended_Emergency_Mode_Active = 15,
                    FUNCTION_TEST_DELAY_EXCEEDED = 8,
                    Function_Test_Delay_Exceeded = 8,
                    FUNCTION_TEST_DONE_AND_RESULT_VALID = 21,
                    Function_Test_done_and_Result_valid = 21,
                    FUNCTION_TEST_FAILED = 10,
                    Function_Test_Failed = 10,
                    FUNCTION_TEST_IN_PROGRESS = 16,
                    Function_Test_In_progress = 16,
                    FUNCTION_TEST_REQUEST_PENDING = 24,
                    Function_Test_Request_Pending = 24,
                    Function_Test_Delay_Timer = 1,
                    HARDWIRED_INHIBIT_ACTIVE = 18,
                    Hardwired_Inhibit_Active = 18,
                    HARDWIRED_SWITCH_IS_ON = 19,
                    Hardwired_Switch_Is_On = 19,
                    IDENTIFICATION_ACTIVE = 26,
                    Identification_Active = 26,
                    INHIBIT_MODE_ACTIVE = 20,
                    Inhibit_Mode_Active = 20,
                    NORMAL_MODE_ACTIVE = 13,
                    Normal_Mode_Active = 13,
                    PHYSICAL_SELECTED = 27,
                    Physical_Selected = 27,
                    REST_MODE_ACTIVE = 12,
                    Rest_Mode_Active = 12,
                    TEST_DELAY_TIME = 1,
                    UNDEFINED = 255,
                    Undefined = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class BATTERY_CHARGE : aGearDataValue
                {
                    public BATTERY_CHARGE(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_CHARGE, new List<object>() { value }) { }
                }

                public class BATTERY_DURATION_FAILURE : aGearDataValue
                {
                    public BATTERY_DURATION_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_DURATION_FAILURE, new List<object>() { value }) { }
                }

                public class BATTERY_FAILURE : aGearDataValue
                {
                    public BATTERY_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_FAILURE, new List<object>() { value }) { }
                }

                public class BATTERY_FULLY_CHARGED : aGearDataValue
                {
                    public BATTERY_FULLY_CHARGED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.BATTERY_FULLY_CHARGED, new List<object>() { value }) { }
                }

                public class CIRCUIT_FAILURE : aGearDataValue
                {
                    public CIRCUIT_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.CIRCUIT_FAILURE, new List<object>() { value }) { }
                }

                public class DURATION_TEST_DELAY_EXCEEDED : aGearDataValue
                {
                    public DURATION_TEST_DELAY_EXCEEDED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_DELAY_EXCEEDED, new List<object>() { value }) { }
                }

                public class DURATION_TEST_DONE_AND_RESULT_VALID : aGearDataValue
                {
                    public DURATION_TEST_DONE_AND_RESULT_VALID(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_DONE_AND_RESULT_VALID, new List<object>() { value }) { }
                }

                public class DURATION_TEST_FAILED : aGearDataValue
                {
                    public DURATION_TEST_FAILED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_FAILED, new List<object>() { value }) { }
                }

                public class DURATION_TEST_IN_PROGRESS : aGearDataValue
                {
                    public DURATION_TEST_IN_PROGRESS(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_IN_PROGRESS, new List<object>() { value }) { }
                }

                public class DURATION_TEST_REQUEST_PENDING : aGearDataValue
                {
                    public DURATION_TEST_REQUEST_PENDING(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_REQUEST_PENDING, new List<object>() { value }) { }
                }

                public class DURATION_TEST_RESULT : aGearDataValue
                {
                    public DURATION_TEST_RESULT(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DURATION_TEST_RESULT, new List<object>() { value }) { }
                }

                public class EMERGENCY_LAMP_FAILURE : aGearDataValue
                {
                    public EMERGENCY_LAMP_FAILURE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EMERGENCY_LAMP_FAILURE, new List<object>() { value }) { }
                }

                public class EMERGENCY_MODE_ACTIVE : aGearDataValue
                {
                    public EMERGENCY_MODE_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EMERGENCY_MODE_ACTIVE, new List<object>() { value }) { }
                }

                public class EXTENDED_EMERGENCY_MODE_ACTIVE : aGearDataValue
                {
                    public EXTENDED_EMERGENCY_MODE_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EXTENDED_EMERGENCY_MODE_ACTIVE, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_DELAY_EXCEEDED : aGearDataValue
                {
                    public FUNCTION_TEST_DELAY_EXCEEDED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_DELAY_EXCEEDED, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_DONE_AND_RESULT_VALID : aGearDataValue
                {
                    public FUNCTION_TEST_DONE_AND_RESULT_VALID(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_DONE_AND_RESULT_VALID, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_FAILED : aGearDataValue
                {
                    public FUNCTION_TEST_FAILED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_FAILED, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_IN_PROGRESS : aGearDataValue
                {
                    public FUNCTION_TEST_IN_PROGRESS(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_IN_PROGRESS, new List<object>() { value }) { }
                }

                public class FUNCTION_TEST_REQUEST_PENDING : aGearDataValue
                {
                    public FUNCTION_TEST_REQUEST_PENDING(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FUNCTION_TEST_REQUEST_PENDING, new List<object>() { value }) { }
                }

                public class HARDWIRED_INHIBIT_ACTIVE : aGearDataValue
                {
                    public HARDWIRED_INHIBIT_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.HARDWIRED_INHIBIT_ACTIVE, new List<object>() { value }) { }
                }

                public class HARDWIRED_SWITCH_IS_ON : aGearDataValue
                {
                    public HARDWIRED_SWITCH_IS_ON(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.HARDWIRED_SWITCH_IS_ON, new List<object>() { value }) { }
                }

                public class IDENTIFICATION_ACTIVE : aGearDataValue
                {
                    public IDENTIFICATION_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.IDENTIFICATION_ACTIVE, new List<object>() { value }) { }
                }

                public class INHIBIT_MODE_ACTIVE : aGearDataValue
                {
                    public INHIBIT_MODE_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.INHIBIT_MODE_ACTIVE, new List<object>() { value }) { }
                }

                public class NORMAL_MODE_ACTIVE : aGearDataValue
                {
                    public NORMAL_MODE_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.NORMAL_MODE_ACTIVE, new List<object>() { value }) { }
                }

                public class PHYSICAL_SELECTED : aGearDataValue
                {
                    public PHYSICAL_SELECTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.PHYSICAL_SELECTED, new List<object>() { value }) { }
                }

                public class REST_MODE_ACTIVE : aGearDataValue
                {
                    public REST_MODE_ACTIVE(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.REST_MODE_ACTIVE, new List<object>() { value }) { }
                }
            }

            public static class cROM
            {
                private const ePartSelection PART = ePartSelection.PART_0102_DEVICE_TYPE_2;
                private const eGearDataCategory CATEGORY = eGearDataCategory.ROM;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    ALL = 0,
                    All = 0,
                    ADJUSTABLE_EMERGENCY_LEVEL_FEATURE_SUPPORTED = 9,
                    AUTOMATIC_TEST_CAPABILITY_SUPPORTED = 8,
                    EMERGENCY_MAX_LEVEL = 3,
                    EMERGENCY_MIN_LEVEL = 2,
                    EXTENDED_VERSION_NUMBER = 1,
                    Gear_Information_Byte_0 = 1,
                    Gear_Information_Byte_1 = 2,
                    Gear_Information_Byte_10 = 11,
                    Gear_Information_Byte_11 = 12,
                    Gear_Information_Byte_2 = 3,
                    Gear_Information_Byte_3 = 4,
                    Gear_Information_Byte_4 = 5,
                    Gear_Information_Byte_5 = 6,
                    Gear_Information_Byte_6 = 7,
                    Gear_Information_Byte_7 = 8,
                    Gear_Information_Byte_8 = 9,
                    Gear_Information_Byte_9 = 10,
                    HARDWIRED_INHIBIT_FEATURE_SUPPORTED = 10,
                    INTEGRAL_EMERGENCY_CONTROL_GEAR_SUPPORTED = 5,
                    MAINTAINED_CONTROL_GEAR_SUPPORTED = 6,
                    PHYSICAL_SELECTION_FEATURE_SUPPORTED = 11,
                    RATED_DURATION = 4,
                    RELIGHT_IN_REST_MODE_SUPPORTED = 12,
                    SWITCHED_MAINTAINED_CONTROL_GEAR_SUPPORTED = 7,
                    EMERGENCY_MAXIMUM_LEVEL = 3,
                    EMERGENCY_MINIMUM_LEVEL = 2,
                    ADJUSTABLED_EMERGENCY_LEVEL = 9,
                    AUTO_TEST_CAPABILITY = 8,
                    HARDWIRED_INHIBIT_SUPPORTED = 10,
                    INTEGRAL_EMERGENCY_CG = 5,
                    MAINTAINED_CG = 6,
                    PHYSICAL_SELECTION_SUPPORTED = 11,
                    SWITCHED_MAINTAINED_CG = 7,
                    UNDEFINED = 255,
                    Undefined = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class ADJUSTABLED_EMERGENCY_LEVEL : aGearDataValue
                {
                    public ADJUSTABLED_EMERGENCY_LEVEL(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ADJUSTABLED_EMERGENCY_LEVEL, new List<object>() { value }) { }
                }

                public class AUTO_TEST_CAPABILITY : aGearDataValue
                {
                    public AUTO_TEST_CAPABILITY(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.AUTO_TEST_CAPABILITY, new List<object>() { value }) { }
                }

                public class EMERGENCY_MAXIMUM_LEVEL : aGearDataValue
                {
                    public EMERGENCY_MAXIMUM_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EMERGENCY_MAXIMUM_LEVEL, new List<object>() { value }) { }
                }

                public class EMERGENCY_MINIMUM_LEVEL : aGearDataValue
                {
                    public EMERGENCY_MINIMUM_LEVEL(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EMERGENCY_MINIMUM_LEVEL, new List<object>() { value }) { }
                }

                public class EXTENDED_VERSION_NUMBER : aGearDataValue
                {
                    public EXTENDED_VERSION_NUMBER(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EXTENDED_VERSION_NUMBER, new List<object>() { value }) { }
                }

                public class HARDWIRED_INHIBIT_SUPPORTED : aGearDataValue
                {
                    public HARDWIRED_INHIBIT_SUPPORTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.HARDWIRED_INHIBIT_SUPPORTED, new List<object>() { value }) { }
                }

                public class INTEGRAL_EMERGENCY_CG : aGearDataValue
                {
                    public INTEGRAL_EMERGENCY_CG(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.INTEGRAL_EMERGENCY_CG, new List<object>() { value }) { }
                }

                public class MAINTAINED_CG : aGearDataValue
                {
                    public MAINTAINED_CG(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.MAINTAINED_CG, new List<object>() { value }) { }
                }

                public class PHYSICAL_SELECTION_SUPPORTED : aGearDataValue
                {
                    public PHYSICAL_SELECTION_SUPPORTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.PHYSICAL_SELECTION_SUPPORTED, new List<object>() { value }) { }
                }

                public class RATED_DURATION : aGearDataValue
                {
                    public RATED_DURATION(byte value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.RATED_DURATION, new List<object>() { value }) { }
                }

                public class RELIGHT_IN_REST_MODE_SUPPORTED : aGearDataValue
                {
                    public RELIGHT_IN_REST_MODE_SUPPORTED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.RELIGHT_IN_REST_MODE_SUPPORTED, new List<object>() { value }) { }
                }

                public class SWITCHED_MAINTAINED_CG : aGearDataValue
                {
                    public SWITCHED_MAINTAINED_CG(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.SWITCHED_MAINTAINED_CG, new List<object>() { value }) { }
                }
            }
        }

        public static class cDeviceTypes__207
        {
            public enum eMemoryBank
            {
                MB0 = 0,
                MB1_RAM = 1,
                MB2_NVM = 2,
            }

            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.Part0;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 3;

                public enum eVariables
                {
                    EN__Reference_Measurement__NC__0 = 0,
                    Reference_Measurement_Enabled__1 = 1,
                    Reference_Measurement_Duration__2 = 2,
                    Reference_Measurement_Should_Fail__3 = 3,
                    Invalid = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EN__Reference_Measurement__NC__0, values) { }
                }
            }

            public static class cNVM
            {
                private const ePartSelection PART = ePartSelection.Part0;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 2;

                public enum eVariables
                {
                    EN__Additional_Gear_Configuration__NC__0 = 0,
                    Fast_Fade_Time__1 = 1,
                    Dimming_Curve__2 = 2,
                    Current_Protector_Enabled__3 = 3,
                    Reference_Measurement_Failed__4 = 4,
                    Non_Logarithmic_Dimming_Curve_Is_Active__5 = 5,
                    Invalid = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EN__Additional_Gear_Configuration__NC__0, values) { }
                }
            }

            public static class cRAM
            {
                private const ePartSelection PART = ePartSelection.Part0;
                private const eGearDataCategory CATEGORY = eGearDataCategory.TEMPORARY;
                private const int SEGMENT = 1;

                public enum eVariables
                {
                    EN__Status_Information__NC__0 = 0,
                    Short_Circuit__1 = 1,
                    Open_Circuit__2 = 2,
                    Load_Decrease__3 = 3,
                    Load_Increase__4 = 4,
                    Current_Protector_is_active__5 = 5,
                    Thermal_shut_down__6 = 6,
                    Thermal_overload__7 = 7,
                    PWM_mode_is_active__8 = 8,
                    AM_mode_is_active__9 = 9,
                    Output_is_current_controlled__10 = 10,
                    High_Current_Pulse_Mode_is_active__11 = 11,
                    Operating_mode_Unused_bit_5__12 = 12,
                    Operating_mode_Unused_bit_6__13 = 13,
                    Operating_mode_Unused_bit_7__14 = 14,
                    Invalid = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EN__Status_Information__NC__0, values) { }
                }
            }

            public static class cROM
            {
                private const ePartSelection PART = ePartSelection.Part0;
                private const eGearDataCategory CATEGORY = eGearDataCategory.ROM;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    EN__Version_Number__NC__0 = 0,
                    Extended_Version_Number__1 = 1,
                    Physical_minimum_level__2 = 2,
                    Minimum_fast_fade_time__3 = 3,
                    LED_power_supply_is_integrated_into_the_gear__4 = 4,
                    LED_module_is_integrated_into_the_gear__5 = 5,
                    AC_supply_is_possible__6 = 6,
                    DC_supply_is_possible__7 = 7,
                    Gear_type_Unused_bit_4__8 = 8,
                    Gear_type_Unused_bit_5__9 = 9,
                    Gear_type_Unused_bit_6__10 = 10,
                    Gear_type_Unused_bit_7__11 = 11,
                    PWM_is_possible_but_DALI_730__12 = 12,
                    AM_is_possible_but_DALI_730__13 = 13,
                    Output_current_control_is_possible__14 = 14,
                    High_current_pulse_mode_is_possible__15 = 15,
                    Unused_bit_4__16 = 16,
                    Unused_bit_5__17 = 17,
                    Unused_bit_6__18 = 18,
                    Unused_bit_7__19 = 19,
                    Short_Circuit_Detection_supported__20 = 20,
                    Open_Circuit_Detection_supported__21 = 21,
                    Load_Decrease_Detection_supported__22 = 22,
                    Load_Increase_Detection_supported__23 = 23,
                    Current_Protector_supported__24 = 24,
                    Thermal_shut_down_supported__25 = 25,
                    Thermal_overload_supported__26 = 26,
                    Physical_Selection_implemented__27 = 27,
                    Invalid = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.EN__Version_Number__NC__0, values) { }
                }
            }
        }

        public static class cDeviceTypes__209
        {
            public static class cColour
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.RUNTIME;
                private const int SEGMENT = 2;

                public enum eVariables
                {
                    FromVariableZeroToVariableOne = 0,
                    ActualColour = 2,
                    MostRecentColour = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableOne, values) { }
                }
            }

            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 10;

                public enum eVariables
                {
                    FromVariableZeroToVariableTwo = 0,
                    CalibrationDuration = 2,
                    CalibrationEnabled = 1,
                    CalibrationShouldFail = 3,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableTwo, values) { }
                }
            }

            public static class cNVM
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 4;

                public enum eVariables
                {
                    FromVariableZeroToVariableOne = 0,
                    PowerOnColour = 1,
                    SystemFailureColour = 2,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableOne, values) { }
                }
            }

            public static class cNVMLimits
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 9;

                public enum eVariables
                {
                    XCoordinateOfPrimaryOneToVariableTwentyEight = 0,
                    AssignedColourFive = 27,
                    AssignedColourFour = 26,
                    AssignedColourOne = 23,
                    AssignedColourSix = 28,
                    AssignedColourThree = 25,
                    AssignedColourTwo = 24,
                    Coolest = 21,
                    PhysicalCoolest = 19,
                    PhysicalWarmest = 20,
                    TyOfPrimaryFive = 17,
                    TyOfPrimaryFour = 16,
                    TyOfPrimaryOne = 13,
                    TyOfPrimarySix = 18,
                    TyOfPrimaryThree = 15,
                    TyOfPrimaryTwo = 14,
                    Warmest = 22,
                    XCoordinateOfPrimaryFive = 5,
                    XCoordinateOfPrimaryFour = 4,
                    XCoordinateOfPrimaryOne = 1,
                    XCoordinateOfPrimarySix = 6,
                    XCoordinateOfPrimaryThree = 3,
                    XCoordinateOfPrimaryTwo = 2,
                    YCoordinateOfPrimaryFive = 11,
                    YCoordinateOfPrimaryFour = 10,
                    YCoordinateOfPrimaryOne = 7,
                    YCoordinateOfPrimarySix = 12,
                    YCoordinateOfPrimaryThree = 9,
                    YCoordinateOfPrimaryTwo = 8,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.XCoordinateOfPrimaryOneToVariableTwentyEight, values) { }
                }
            }

            public static class cNVMScenes0_3
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 5;

                public enum eVariables
                {
                    FromVariableZeroToVariableThree = 0,
                    SceneColourNumberOne = 2,
                    SceneColourNumberThree = 4,
                    SceneColourNumberTwo = 3,
                    SceneColourNumberZero = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableThree, values) { }
                }
            }

            public static class cNVMScenes12_15
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 8;

                public enum eVariables
                {
                    FromVariableZeroToVariableThree = 0,
                    SceneColourNumberOne = 2,
                    SceneColourNumberThree = 4,
                    SceneColourNumberTwo = 3,
                    SceneColourNumberZero = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableThree, values) { }
                }
            }

            public static class cNVMScenes4_7
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 6;

                public enum eVariables
                {
                    FromVariableZeroToVariableThree = 0,
                    SceneColourNumberOne = 2,
                    SceneColourNumberThree = 4,
                    SceneColourNumberTwo = 3,
                    SceneColourNumberZero = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableThree, values) { }
                }
            }

            public static class cNVMScenes8_11
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.PERMANENT;
                private const int SEGMENT = 7;

                public enum eVariables
                {
                    FromVariableZeroToVariableThree = 0,
                    SceneColourNumberOne = 2,
                    SceneColourNumberThree = 4,
                    SceneColourNumberTwo = 3,
                    SceneColourNumberZero = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableThree, values) { }
                }
            }

            public static class cRAM
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.TEMPORARY;
                private const int SEGMENT = 3;

                public enum eVariables
                {
                    FromVariableZeroToVariableOne = 0,
                    ReportColour = 2,
                    TemporaryColour = 1,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableZeroToVariableOne, values) { }
                }
            }

            public static class cROM
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.ROM;
                private const int SEGMENT = 0;

                public enum eVariables
                {
                    FromVariableOneToVariableTwelve = 0,
                    AutoCalibrationRecoverySupported = 8,
                    AutoCalibrationSupported = 7,
                    ExtendedVersionNumber = 1,
                    GearFeaturesYesNoReservedBitFive = 6,
                    GearFeaturesYesNoReservedBitFour = 5,
                    GearFeaturesYesNoReservedBitOne = 2,
                    GearFeaturesYesNoReservedBitThree = 4,
                    GearFeaturesYesNoReservedBitTwo = 3,
                    NumberOfPrimaries = 11,
                    NumberOfRgbwafChannels = 12,
                    TcCapable = 10,
                    XYCapable = 9,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableOneToVariableTwelve, values) { }
                }
            }

            public static class cStatus
            {
                private const ePartSelection PART = ePartSelection.DEVICE_TYPE_8;
                private const eGearDataCategory CATEGORY = eGearDataCategory.STATUS;
                private const int SEGMENT = 1;

                public enum eVariables
                {
                    FromVariableOneToVariableNine = 0,
                    AutoCalibrationRunning = 4,
                    AutoCalibrationSuccessful = 5,
                    AutomaticActivation = 1,
                    PrimaryNActive = 8,
                    RgbwafActive = 9,
                    TcActive = 7,
                    TcOutOfRange = 3,
                    XYActive = 6,
                    XYOutOfRange = 2,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.FromVariableOneToVariableNine, values) { }
                }
            }
        }

        public static class cDeviceTypes__GENERAL
        {
            public static class cInternal
            {
                private const ePartSelection PART = ePartSelection.PART_102_DEVICE_TYPES__GENERAL;
                private const eGearDataCategory CATEGORY = eGearDataCategory.INTERNAL;
                private const int SEGMENT = 5;

                public enum eVariables
                {
                    ALL = 0,
                    DEVICE_TYPE_201_APPLICATION_ENABLED = 12,
                    DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED = 23,
                    DEVICE_TYPE_201_ENABLED = 1,
                    DEVICE_TYPE_202_APPLICATION_ENABLED = 13,
                    DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED = 24,
                    DEVICE_TYPE_202_ENABLED = 2,
                    DEVICE_TYPE_203_APPLICATION_ENABLED = 14,
                    DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED = 25,
                    DEVICE_TYPE_203_ENABLED = 3,
                    DEVICE_TYPE_204_APPLICATION_ENABLED = 15,
                    DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED = 26,
                    DEVICE_TYPE_204_ENABLED = 4,
                    DEVICE_TYPE_205_APPLICATION_ENABLED = 16,
                    DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED = 27,
                    DEVICE_TYPE_205_ENABLED = 5,
                    DEVICE_TYPE_206_APPLICATION_ENABLED = 17,
                    DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED = 28,
                    DEVICE_TYPE_206_ENABLED = 6,
                    DEVICE_TYPE_207_APPLICATION_ENABLED = 18,
                    DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED = 29,
                    DEVICE_TYPE_207_ENABLED = 7,
                    DEVICE_TYPE_208_APPLICATION_ENABLED = 19,
                    DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED = 30,
                    DEVICE_TYPE_208_ENABLED = 8,
                    DEVICE_TYPE_209_APPLICATION_ENABLED = 20,
                    DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED = 31,
                    DEVICE_TYPE_209_ENABLED = 9,
                    DEVICE_TYPE_210_APPLICATION_ENABLED = 21,
                    DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED = 32,
                    DEVICE_TYPE_210_ENABLED = 10,
                    DEVICE_TYPE_211_APPLICATION_ENABLED = 22,
                    DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED = 33,
                    DEVICE_TYPE_211_ENABLED = 11,
                    UNDEFINED = 255,
                }

                public class MEMORY : aGearDataValue
                {
                    public MEMORY(List<object> values) : base(PART, CATEGORY, SEGMENT, (int)eVariables.ALL, values) { }
                }

                public class DEVICE_TYPE_201_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_201_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_201_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_201_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_201_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_201_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_201_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_202_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_202_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_202_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_202_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_202_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_202_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_202_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_203_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_203_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_203_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_203_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_203_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_203_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_203_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_204_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_204_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_204_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_204_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_204_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_204_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_204_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_205_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_205_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_205_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_205_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_205_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_205_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_205_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_206_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_206_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_206_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_206_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_206_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_206_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_206_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_207_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_207_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_207_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_207_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_207_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_207_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_207_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_208_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_208_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_208_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_208_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_208_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_208_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_208_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_209_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_209_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_209_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_209_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_209_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_209_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_209_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_210_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_210_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_210_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_210_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_210_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_210_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_210_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_211_APPLICATION_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_211_APPLICATION_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_211_APPLICATION_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_211_DUMMY_RESPONSE_ENABLED, new List<object>() { value }) { }
                }

                public class DEVICE_TYPE_211_ENABLED : aGearDataValue
                {
                    public DEVICE_TYPE_211_ENABLED(bool value) : base(PART, CATEGORY, SEGMENT, (int)eVariables.DEVICE_TYPE_211_ENABLED, new List<object>() { value }) { }
                }
            }
        }
    }
}
