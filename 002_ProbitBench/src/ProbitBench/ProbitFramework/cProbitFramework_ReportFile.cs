/*
 * Maps raw class numbers stored in a report to the eReportDevice_Class and eReportError_Class
 * enums, depending on the report format. Formats 0 and 1 use fixed tables of eight entries,
 * matching the _Format_0_1 counts, while format 2 and later take the number directly as an enum
 * value. Any number with no match gives null. The size constants give one record size per format
 * alongside the current SIZE.
 */
using ProbitConstants.TimeElement;
using SupportLibrary.Enum;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        public partial class cReportFile
        {
            public const int NUM_DEVICE_CLASSES_Format_0_1 = 8;
            public const int NUM_ERROR_CLASSES_Format_0_1 = 8;

            public const int NUM_DEVICE_CLASSES = 16;
            public const int NUM_ERROR_CLASSES = 12;

            public const int SIZE__FORMAT_0 = 12994;
            public const int SIZE__FORMAT_1 = 30290;
            public const int SIZE__FORMAT_2 = 38210;
            public const int SIZE__FORMAT_3 = 38210;
            public const int SIZE__FORMAT_4 = 39234;
            public const int SIZE__FORMAT_5 = 39832;

            public const int SIZE = 41880;
            public const int RESERVED_SIZE = 141;

            public const int MAX_NUM_DEVICES = 128;

            public bool m_valid;
            public uint m_num_report_devices;
            public bool m_too_many_102_devices;
            public bool m_too_many_103_devices;
            public bool m_number_of_found_devices_is_reliable;


            /// <summary>
            /// For format 0 or 1, the numbers 1 and 2 and anything outside 0 to 7 have no class and
            /// give null. For format 2 and later, the number is returned as the eReportDevice_Class
            /// member of that value, if the enum defines one. Example: format 1 with 4 gives
            /// EMERGENCY_CLASS, while format 2 with 4 gives whichever member has the value 4.
            /// </summary>
            private static eReportDevice_Class? GetDeviceClassMapping(ushort format, int _class_value)
            {
                if (format < 2)
                {
                    if (_class_value == 0) { return eReportDevice_Class.CERTIFIED_CLASS; }
                    else if (_class_value == 1) { return null; }
                    else if (_class_value == 2) { return null; }
                    else if (_class_value == 3) { return eReportDevice_Class.NORMAL_LAMP_CLASS; }
                    else if (_class_value == 4) { return eReportDevice_Class.EMERGENCY_CLASS; }
                    else if (_class_value == 5) { return eReportDevice_Class.COLOR_CLASS; }
                    else if (_class_value == 6) { return eReportDevice_Class.BUTTON_CLASS; }
                    else if (_class_value == 7) { return eReportDevice_Class.SENSOR_CLASS; }

                    return null;
                }
                else if (SupportLibrary.Enum.cEnum.IsFromEnum<eReportDevice_Class>(_class_value)) { return cEnum.GetEnum<eReportDevice_Class>(_class_value); }

                return null;
            }

            /// <summary>
            /// Unlike the device table, every number from 0 to 7 maps to a class in formats 0 and
            /// 1. Numbers above 7 in those formats, and values the enum does not define in later
            /// formats, give null.
            /// </summary>
            private static eReportError_Class? GetErrorClassMapping(ushort format, int _class_value)
            {
                if (format < 2)
                {
                    if (_class_value == 0) { return eReportError_Class.DEVICE_ERROR_CLASS; }
                    else if (_class_value == 1) { return eReportError_Class.LAMP_ERROR_CLASS; }
                    else if (_class_value == 2) { return eReportError_Class.BATTERY_ERROR_CLASS; }
                    // The input error class has no name of its own from format 2 on; it keeps its
                    // place between battery and button there.
                    else if (_class_value == 3) { return eReportError_Class.RESERVED_ERROR_CLASS_7; }
                    else if (_class_value == 4) { return eReportError_Class.BUTTON_ERROR_CLASS; }
                    else if (_class_value == 5) { return eReportError_Class.SENSOR_ERROR_CLASS; }
                    else if (_class_value == 6) { return eReportError_Class.SIGNAL_WARNING_CLASS; }
                    else if (_class_value == 7) { return eReportError_Class.SIGNAL_ERROR_CLASS; }

                    return null;
                }
                else if (SupportLibrary.Enum.cEnum.IsFromEnum<eReportError_Class>(_class_value)) { return cEnum.GetEnum<eReportError_Class>(_class_value); }

                return null;
            }
        }
    }
}
