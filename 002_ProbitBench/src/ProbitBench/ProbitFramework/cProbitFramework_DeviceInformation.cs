/*
 * Keeps a static record of the connected device's identity, version dates and capability bitmasks,
 * and derives setup durations for device-data writes. UpdateInformationValues fills one group of
 * fields per information type from a validated cInformationData, reading its values by fixed
 * position. ResetInformationValues returns those fields to zero or INVALID_FEATURE.
 * GetSetupDuration does not use those fields: it decides from the device variant, as reported by
 * IsProbitLab and IsProbitLab2, and from the first value of a read-write device-data item. It
 * returns 0 whenever no specific duration applies.
 */
using ProbitAPI;
using eHardwareDeviceType = ProbitAPI.Global.Defines.eHardwareDeviceType;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using static ProbitConstants.Probit.Defines.cDeviceDataEnums;
using static ProbitConstants.Probit.Defines.cInformationDataEnums;
using static SupportLibrary.Enum.cEnum;

namespace ProbitBench.ProbitFramework
{
    static partial class cProbitFramework
    {
        /// <summary>
        /// Helper class for device information.
        /// </summary>
        public static partial class cProbitDeviceInformation
        {
            /// <summary>
            /// Neither ResetInformationValues nor UpdateInformationValues takes this lock itself,
            /// so holding it around changes to these fields is up to their callers.
            /// </summary>
            internal static object m_device_information_change_lock = new object();

            /// <summary>
            /// Contains information about the device connection relevant to PROBIT.
            /// </summary>
            public static cProbitConnectionInfo m_current_probit_connection = null;    //information about the current device connection that is relevant to PROBIT

            public static string PROBIT_PIN = "";

            /// <summary>
            /// These fields keep their zero or INVALID_FEATURE start values until
            /// UpdateInformationValues has processed the matching information type.
            /// </summary>
            public static eHardwareDeviceType m_read_hw_type = eHardwareDeviceType.INVALID_FEATURE;
            public static byte m_fw_version = 0;
            public static ushort m_year = 0;
            public static byte m_month = 0;
            public static byte m_day = 0;
            public static ushort m_hw_id = 0;
            public static ushort m_hw_status = 0;
            public static ushort m_max_frame_length = 0;
            public static byte m_num_ballasts = 0;
            public static ulong m_supported_device_types = 0;
            public static ulong m_supported_function_blocks = 0;
            public static ulong m_supported_gear_features = 0;
            public static bool m_development_status = false;
            public static ushort m_development_year = 0;
            public static byte m_development_month = 0;
            public static byte m_development_day = 0;
            public static byte m_development_id = 0;
            /// <summary>
            /// Sized at seven bytes to match the seven development_info entries (positions 5 to 11)
            /// read from DE_INFO_GET_INFORMATION_DATA.
            /// </summary>
            public static byte[] m_development_info = new byte[7];

            /// <summary>
            /// Replaces m_development_info with a fresh array instead of zeroing the old one, so
            /// any code still holding the previous array reference keeps the old bytes.
            /// </summary>
            internal static void ResetInformationValues()
            {
                m_read_hw_type = eHardwareDeviceType.INVALID_FEATURE;
                m_fw_version = 0;
                m_year = 0;
                m_month = 0;
                m_day = 0;
                m_hw_id = 0;
                m_max_frame_length = 0;
                m_num_ballasts = 0;
                m_supported_device_types = 0;
                m_supported_function_blocks = 0;
                m_supported_gear_features = 0;
                m_development_status = false;
                m_development_year = 0;
                m_development_month = 0;
                m_development_day = 0;
                m_development_id = 0;
                m_development_info = new byte[7];
            }

            /// <summary>
            /// Returns true only when the data passes IsValid and its type is one of the three
            /// handled information types. Any other type leaves every field untouched and returns
            /// false. Each case writes only its own group of fields, so all three types must be
            /// processed before every field is filled.
            /// </summary>
            internal static bool UpdateInformationValues(cInformationData information_data)
            {
                bool ret = false;

                if (cInformationDataEnums.IsValid(information_data))
                {
                    switch (information_data.m_info_type)
                    {
                        case eInformationType.DE_INFO_GET_HW_VERSION:
                            {
                                // Positions 0 to 7 are all read and cast before any field is
                                // assigned, so if a cast or an index throws, this group's fields
                                // stay unchanged rather than half-updated.
                                cUChar hw_type = (cUChar)information_data.m_info_values[0];
                                cUChar fw_version = (cUChar)information_data.m_info_values[1];
                                cUShort year = (cUShort)information_data.m_info_values[2];
                                cUChar month = (cUChar)information_data.m_info_values[3];
                                cUChar day = (cUChar)information_data.m_info_values[4];
                                cUShort hw_id = (cUShort)information_data.m_info_values[5];
                                cUShort hw_status = (cUShort)information_data.m_info_values[6];
                                cUShort max_frame_length = (cUShort)information_data.m_info_values[7];

                                // The raw byte is turned into eHardwareDeviceType through GetEnum
                                // with INVALID_FEATURE as the fallback, which is the same value
                                // ResetInformationValues uses.
                                m_read_hw_type = GetEnum(hw_type.m_value, eHardwareDeviceType.INVALID_FEATURE);
                                m_fw_version = fw_version.m_value;
                                m_year = year.m_value;
                                m_month = month.m_value;
                                m_day = day.m_value;
                                m_hw_id = hw_id.m_value;
                                m_hw_status = hw_status.m_value;
                                m_max_frame_length = max_frame_length.m_value;

                                ret = true;
                            }
                            break;
                        case eInformationType.DE_INFO_GET_HW_CAPABILITIES:
                            {
                                // Position 0 holds the ballast count and positions 1 to 3 hold the
                                // three 64-bit masks; as above, all casts come before the
                                // assignments.
                                cUChar num_ballasts = (cUChar)information_data.m_info_values[0];
                                cULongLong supported_device_types = (cULongLong)information_data.m_info_values[1];
                                cULongLong supported_function_blocks = (cULongLong)information_data.m_info_values[2];
                                cULongLong supported_gear_features = (cULongLong)information_data.m_info_values[3];

                                m_num_ballasts = num_ballasts.m_value;
                                m_supported_device_types = supported_device_types.m_value;
                                m_supported_function_blocks = supported_function_blocks.m_value;
                                m_supported_gear_features = supported_gear_features.m_value;

                                ret = true;
                            }
                            break;
                        case eInformationType.DE_INFO_GET_INFORMATION_DATA:
                            {
                                // Twelve positional values: status, year, month, day and id at 0
                                // to 4, then the seven development_info bytes at 5 to 11, copied
                                // one by one into the existing array.
                                cBool development_status = (cBool)information_data.m_info_values[0];
                                cUShort development_year = (cUShort)information_data.m_info_values[1];
                                cUChar development_month = (cUChar)information_data.m_info_values[2];
                                cUChar development_day = (cUChar)information_data.m_info_values[3];
                                cUChar development_id = (cUChar)information_data.m_info_values[4];
                                cUChar development_info_0 = (cUChar)information_data.m_info_values[5];
                                cUChar development_info_1 = (cUChar)information_data.m_info_values[6];
                                cUChar development_info_2 = (cUChar)information_data.m_info_values[7];
                                cUChar development_info_3 = (cUChar)information_data.m_info_values[8];
                                cUChar development_info_4 = (cUChar)information_data.m_info_values[9];
                                cUChar development_info_5 = (cUChar)information_data.m_info_values[10];
                                cUChar development_info_6 = (cUChar)information_data.m_info_values[11];

                                m_development_status = development_status.m_value;
                                m_development_year = development_year.m_value;
                                m_development_month = development_month.m_value;
                                m_development_day = development_day.m_value;
                                m_development_id = development_id.m_value;
                                m_development_info[0] = development_info_0.m_value;
                                m_development_info[1] = development_info_1.m_value;
                                m_development_info[2] = development_info_2.m_value;
                                m_development_info[3] = development_info_3.m_value;
                                m_development_info[4] = development_info_4.m_value;
                                m_development_info[5] = development_info_5.m_value;
                                m_development_info[6] = development_info_6.m_value;

                                ret = true;
                            }
                            break;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Returns 0 for a null item, a null data type, any category other than read-write, an
            /// ID without a case here, or a variant with no entry for that ID. The ID goes through
            /// GetEnum with DD_INVALID_FEATURE as the fallback, and that value has no case, so it
            /// also yields 0.
            /// </summary>
            internal static uint GetSetupDuration(cDeviceData device_data)
            {
                if (device_data is not null &&
                    device_data.m_data_type is not null && device_data.m_data_type.m_category == eDeviceDataCategory.DD_CATEGORY_READ_WRITE)
                {
                    switch (GetEnum(device_data.m_data_type.m_id, eDeviceDataID_ReadWrite.DD_INVALID_FEATURE))
                    {
                        case eDeviceDataID_ReadWrite.DD_REFERENCE_SELECTION:
                            //PROBIT Lab: 15 for reference in channel enabled, 9 for disabled
                            //PROBIT Lab 2: 15 for reference in channel enabled, 8 for disabled

                            if (IsProbitLab())
                            {
                                // The flag starts false and its read sits in an empty catch. A
                                // missing, empty or differently typed m_values therefore selects
                                // the shorter disabled-channel duration of 9 instead of throwing.
                                bool reference_in_channel_is_enabled = false;
                                try
                                {
                                    reference_in_channel_is_enabled = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch
                                {
                                }

                                if (reference_in_channel_is_enabled)
                                {
                                    return 15;
                                }
                                else
                                {
                                    return 9;   //the PROBIT Lab setup duration of 9 is an approximation based on the specification
                                }
                            }
                            else if (IsProbitLab2())
                            {
                                // Same fallback as above: any failure reading m_values[0] selects
                                // the disabled value of 8.
                                bool reference_in_channel_is_enabled = false;
                                try
                                {
                                    reference_in_channel_is_enabled = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch
                                {
                                }

                                if (reference_in_channel_is_enabled)
                                {
                                    return 15;
                                }
                                else
                                {
                                    return 8;   //the PROBIT Lab 2 setup duration of 8 is an approximation based on the specification
                                }

                            }

                            // Variants other than PROBIT Lab and PROBIT Lab 2 break out here and
                            // get 0.
                            break;
                        case eDeviceDataID_ReadWrite.DD_TRANSMITTER_HIGH_LEVEL:
                            //6 for both reference in channel enabled/disabled

                            if (IsProbitLab2())
                            {
                                // Only PROBIT Lab 2 has a duration for this ID; PROBIT Lab reaches
                                // break and gets 0.
                                return 6;
                            }

                            break;
                        case eDeviceDataID_ReadWrite.DD_BPS_SET_VOLTAGE:
                            //9 for BPS off/on
                            if (IsProbitLab())
                            {
                                // PROBIT Lab uses 9 whatever the on/off value is, so m_values is
                                // not read on this path.
                                return 9;
                            }
                            else if (IsProbitLab2())
                            {
                                bool bps_is_on = false;
                                try
                                {
                                    bps_is_on = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch
                                {
                                }

                                // PROBIT Lab 2 uses 9 when the bus power is on, and 6 when it is
                                // off or the value cannot be read.
                                if (bps_is_on)
                                {
                                    return 9;
                                }
                                else
                                {
                                    return 6;
                                }
                            }

                            break;
                        case eDeviceDataID_ReadWrite.DD_SUPPLY_TERMINAL_DUT_ON:
                            //8 for DUT off/on
                            if (IsProbitLab())
                            {
                                return 8;
                            }
                            else if (IsProbitLab2())
                            {
                                bool dut_is_on = false;
                                try
                                {
                                    dut_is_on = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch
                                {
                                }

                                // For PROBIT Lab 2, DUT on gives 16, while off or a missing or
                                // unreadable m_values gives 1.
                                if (dut_is_on)
                                {
                                    return 16;
                                }
                                else
                                {
                                    return 1;
                                }
                            }

                            break;
                        case eDeviceDataID_ReadWrite.DD_SUPPLY_TERMINAL_DALI_ON:
                            //8 for DALI off/on
                            if (IsProbitLab())
                            {
                                // Both variants use a fixed value here, 8 for PROBIT Lab and 6 for
                                // PROBIT Lab 2, and neither reads m_values.
                                return 8;
                            }
                            else if (IsProbitLab2())
                            {
                                return 6;
                            }

                            break;
                        case eDeviceDataID_ReadWrite.DD_DALI_TERMINAL_DUT_CONNECTED:
                            //1 for both DALI on DUT connected false/true
                            if (IsProbitLab2())
                            {
                                // Only PROBIT Lab 2 returns a duration, 1, whatever the connected
                                // value is.
                                return 1;
                            }

                            break;
                    }
                }

                // Every path that does not return a specific duration ends here.
                return 0;
            }
        }
    }
}
