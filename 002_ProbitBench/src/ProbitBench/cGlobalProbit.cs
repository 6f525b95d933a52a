/*
 * Searches a captured time stream forward or backward from a reference index for the nearest DALI
 * frame element, and supplies bench-wide transmission settings and mode flags. The core
 * GetNextFrame and GetPreviousFrame overloads step one index at a time, classify each element
 * either by its frame tag or through cDALIFrameInfo depending on cBackwardCompatibility, and
 * return the index of the first match. The shorter overloads wrap the core ones to also read the
 * frame value or to drop outputs. GetDeviceTypeOfFrame chains these backward searches through
 * GetPreviouseForwardFrame to find which device type an application extended command refers to.
 * The static mode flags are shared by the whole process, and EDITION2_MODE picks which set of
 * default signal parameters is handed out.
 */
using ProbitBench.CommunicationHandler.DRS;
using ProbitBench.CommunicationHandler.TimeStream;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using System;
using static ProbitBench.ProbitFramework.cProbitFramework;

namespace ProbitBench
{
    internal static class cGlobalProbit
    {
        /// <summary>
        /// Mutable process-wide switch; GetDefaultLabTransmissionParameters reads it on every call
        /// to choose between its two default parameter sets.
        /// </summary>
        public static Boolean EDITION2_MODE                 = true;
        public static Boolean MULTI_MASTER_TRANSMITTER_MODE = false;
        public static Boolean DUT_POWER_DC_MODE = false;

        /// <summary>
        /// Scans forward and returns the index of the first frame element after ref_index, or -1.
        /// Lookups that fail and elements that are not frames are skipped rather than ending the
        /// search. The ref outputs are written only when a match is returned, so on -1 they keep
        /// whatever the caller passed in. A framing error reports -1 bits.
        /// </summary>
        public static int GetNextFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_next_steps, Boolean ignore_framing_error, ref cTimeElement next_element, ref int number_of_bits_of_next_element)
        {
            if (stream != null)
            {
                // Starting at 1 excludes the reference element itself, and the strict bound means
                // only max_next_steps - 1 candidates are tried: with max_next_steps = 10 and
                // ref_index = 100, indices 101 to 109 are checked, and with max_next_steps of 1 or
                // less nothing is checked and -1 is returned.
                for (int next_step = 1; next_step < max_next_steps; next_step++)
                {
                    var new_index = ref_index + next_step;
                    cTimeElement element = new cTimeElement();
                    var success = false;
                    // The same offset is read either as a time index or as a zero-based position,
                    // so callers must pass ref_index in the matching numbering.
                    if (index_as_time_index)
                    {
                        success = stream.GetElementByTimeIndex(new_index, ref element);
                    }
                    else
                    {
                        success = stream.GetElementByZeroIndex(new_index, ref element);
                    }
                    if (success)
                    {
                        // In the compatibility path the frame kind is decided from the element tag
                        // alone; any other tag falls through and the loop moves on to the next
                        // index.
                        if (cBackwardCompatibility.IsBackwardCompatibility())
                        {
                            eDALIFrameTag element_tag = (eDALIFrameTag)element.GetTag();
                            if (element_tag == eDALIFrameTag.T_DALI_FRAME_16_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_24_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_32_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_8_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_A_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_FRAMING_ERROR)
                            {
                                // -1 is the marker for a framing error; 0 to 32 means a usable
                                // frame.
                                sbyte number_of_bits_of_element = -1;
                                if (element_tag == eDALIFrameTag.T_DALI_FRAME_8_BIT)
                                {
                                    number_of_bits_of_element = 8;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_16_BIT)
                                {
                                    number_of_bits_of_element = 16;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_24_BIT)
                                {
                                    number_of_bits_of_element = 24;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_32_BIT)
                                {
                                    number_of_bits_of_element = 32;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_FRAMING_ERROR)
                                {
                                    number_of_bits_of_element = -1;
                                }
                                else
                                {
                                    // The variable-length tag has no fixed size, so the count is
                                    // read from the element data. The cast to sbyte means a stored
                                    // value above 127 becomes negative and is treated like a
                                    // framing error by the range checks below.
                                    byte number_of_bits = 0;
                                    element.GetData<byte>("Number of bits", ref number_of_bits);
                                    number_of_bits_of_element = (sbyte)number_of_bits;
                                }
                                // When framing errors are ignored, an element with -1 bits is
                                // passed over and the scan continues to the next index; otherwise
                                // the first frame or framing error is returned, whichever comes
                                // first.
                                if (ignore_framing_error)
                                {
                                    if (number_of_bits_of_element >= 0 && number_of_bits_of_element <= 32)
                                    {
                                        next_element = element;
                                        number_of_bits_of_next_element = number_of_bits_of_element;
                                        return new_index;
                                    }
                                }
                                else
                                {
                                    next_element = element;
                                    number_of_bits_of_next_element = number_of_bits_of_element;
                                    return new_index;
                                }
                            }
                        }
                        else
                        {
                            // Outside the compatibility path, the element counts only if
                            // cDALIFrameInfo accepts it as a frame or framing error and can also
                            // supply its bit count; if either call says no, the element is
                            // skipped.
                            if (cDALIFrameInfo.IsAnyFrameOrFE(element))
                            {
                                sbyte number_of_bits_of_element = -1;
                                if (cDALIFrameInfo.GetFrameNumberOfBits(element, ref number_of_bits_of_element))
                                {
                                    if (ignore_framing_error)
                                    {
                                        if (number_of_bits_of_element >= 0 && number_of_bits_of_element <= 32)
                                        {
                                            next_element = element;
                                            number_of_bits_of_next_element = number_of_bits_of_element;
                                            return new_index;
                                        }

                                    }
                                    else
                                    {
                                        next_element = element;
                                        number_of_bits_of_next_element = number_of_bits_of_element;
                                        return new_index;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Wraps the element search and also returns the frame value. All outputs are reset first,
        /// so a caller sees -1 bits, data 0 and false on a miss.
        /// </summary>
        public static int GetNextFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_next_steps, Boolean ignore_framing_error, ref int number_of_bits, ref Boolean frame_is_a_valid_frame, ref uint next_frame_data)
        {
            number_of_bits = -1;
            next_frame_data = 0;
            frame_is_a_valid_frame = false;
            cTimeElement next_element = new cTimeElement();
            int next_ref_index = -1;
            next_ref_index = GetNextFrame(stream, ref_index, index_as_time_index, max_next_steps, ignore_framing_error, ref next_element, ref number_of_bits);
            // A framing error still yields a non-negative index but -1 bits, so the frame value is
            // not read and the data stays 0 with the valid flag false.
            if (next_ref_index >= 0 && number_of_bits >= 0)
            {
                if (cBackwardCompatibility.IsBackwardCompatibility())
                {
                    // The compatibility path takes the value from the element's "Frame" data
                    // entry, the other path asks cDALIFrameInfo for it.
                    next_element.GetData<uint>("Frame", ref next_frame_data);
                }
                else
                {
                    cDALIFrameInfo.GetFrameValue(next_element, ref next_frame_data);
                }
                // Given the check above this is true for every found frame whose bit count is
                // between 0 and 32 inclusive.
                frame_is_a_valid_frame = number_of_bits >= 0 && number_of_bits <= 32;
            }
            return next_ref_index;
        }

        /// <summary>
        /// Same search, for callers that do not need the valid flag.
        /// </summary>
        public static int GetNextFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_next_steps, Boolean ignore_framing_error, ref int number_of_bits, ref uint next_frame_data)
        {
            Boolean frame_is_a_valid_frame = false;
            return GetNextFrame(stream, ref_index, index_as_time_index, max_next_steps, ignore_framing_error, ref number_of_bits, ref frame_is_a_valid_frame, ref next_frame_data);
        }

        /// <summary>
        /// Same search, for callers that do not need the bit count.
        /// </summary>
        public static int GetNextFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_next_steps, Boolean ignore_framing_error, ref Boolean frame_is_a_valid_frame, ref uint next_frame_data)
        {
            int number_of_bits_of_next_element = -1;
            return GetNextFrame(stream, ref_index, index_as_time_index, max_next_steps, ignore_framing_error, ref number_of_bits_of_next_element, ref frame_is_a_valid_frame, ref next_frame_data);
        }

        /// <summary>
        /// Mirror of the forward search: checks indices ref_index - 1 down to ref_index -
        /// (max_previous_steps - 1) and returns the nearest matching frame before the reference, or
        /// -1. Skipping rules, framing-error handling and the write-only-on-success outputs are the
        /// same as in the forward search.
        /// </summary>
        public static int GetPreviousFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_previous_steps, Boolean ignore_framing_error, ref cTimeElement prev_element, ref int number_of_bits_of_prev_element)
        {
            if (stream != null)
            {
                for (int prev_step = 1; prev_step < max_previous_steps; prev_step++)
                {
                    var new_index = ref_index - prev_step;
                    cTimeElement element = new cTimeElement();
                    var success = false;
                    if (index_as_time_index)
                    {
                        success = stream.GetElementByTimeIndex(new_index, ref element);
                    }
                    else
                    {
                        success = stream.GetElementByZeroIndex(new_index, ref element);
                    }
                    if (success)
                    {
                        if (cBackwardCompatibility.IsBackwardCompatibility())
                        {
                            eDALIFrameTag element_tag = (eDALIFrameTag)element.GetTag();
                            if (element_tag == eDALIFrameTag.T_DALI_FRAME_16_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_24_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_32_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_8_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_A_BIT ||
                                element_tag == eDALIFrameTag.T_DALI_FRAME_FRAMING_ERROR)
                            {
                                sbyte number_of_bits_of_element = -1;
                                if (element_tag == eDALIFrameTag.T_DALI_FRAME_8_BIT)
                                {
                                    number_of_bits_of_element = 8;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_16_BIT)
                                {
                                    number_of_bits_of_element = 16;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_24_BIT)
                                {
                                    number_of_bits_of_element = 24;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_32_BIT)
                                {
                                    number_of_bits_of_element = 32;
                                }
                                else if (element_tag == eDALIFrameTag.T_DALI_FRAME_FRAMING_ERROR)
                                {
                                    number_of_bits_of_element = -1;
                                }
                                else
                                {
                                    byte number_of_bits = 0;
                                    element.GetData<byte>("Number of bits", ref number_of_bits);
                                    number_of_bits_of_element = (sbyte)number_of_bits;
                                }
                                if (ignore_framing_error)
                                {
                                    if (number_of_bits_of_element >= 0 && number_of_bits_of_element <= 32)
                                    {
                                        prev_element = element;
                                        number_of_bits_of_prev_element = number_of_bits_of_element;
                                        return new_index;
                                    }
                                }
                                else
                                {
                                    prev_element = element;
                                    number_of_bits_of_prev_element = number_of_bits_of_element;
                                    return new_index;
                                }
                            }
                        }
                        else
                        {
                            if (cDALIFrameInfo.IsAnyFrameOrFE(element))
                            {
                                sbyte number_of_bits_of_element = -1;
                                if (cDALIFrameInfo.GetFrameNumberOfBits(element, ref number_of_bits_of_element))
                                {
                                    if (ignore_framing_error)
                                    {
                                        if (number_of_bits_of_element >= 0 && number_of_bits_of_element <= 32)
                                        {
                                            prev_element = element;
                                            number_of_bits_of_prev_element = number_of_bits_of_element;
                                            return new_index;
                                        }

                                    }
                                    else
                                    {
                                        prev_element = element;
                                        number_of_bits_of_prev_element = number_of_bits_of_element;
                                        return new_index;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Backward counterpart of the value-returning wrapper; outputs are reset to -1 bits, data
        /// 0 and false before searching, so a miss or a framing error leaves them at those values.
        /// </summary>
        public static int GetPreviousFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_previous_steps, Boolean ignore_framing_error, ref int number_of_bits, ref Boolean frame_is_a_valid_frame, ref uint prev_frame_data)
        {
            number_of_bits = -1;
            prev_frame_data = 0;
            frame_is_a_valid_frame = false;
            cTimeElement element = new cTimeElement();
            int prev_ref_index = -1;
            prev_ref_index = GetPreviousFrame(stream, ref_index, index_as_time_index, max_previous_steps, ignore_framing_error, ref element, ref number_of_bits);
            if (prev_ref_index >= 0 && number_of_bits >= 0)
            {
                if (cBackwardCompatibility.IsBackwardCompatibility())
                {
                    element.GetData<uint>("Frame", ref prev_frame_data);
                }
                else
                {
                    cDALIFrameInfo.GetFrameValue(element, ref prev_frame_data);
                }
                frame_is_a_valid_frame = number_of_bits >= 0 && number_of_bits <= 32;
            }
            return prev_ref_index;
        }

        /// <summary>
        /// Same backward search, for callers that do not need the valid flag.
        /// </summary>
        public static int GetPreviousFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_previous_steps, Boolean ignore_framing_error, ref int number_of_bits, ref uint prev_frame_data)
        {
            Boolean frame_is_a_valid_frame = false;
            return GetPreviousFrame(stream, ref_index, index_as_time_index, max_previous_steps, ignore_framing_error, ref number_of_bits, ref frame_is_a_valid_frame, ref prev_frame_data);
        }

        /// <summary>
        /// Same backward search, for callers that do not need the bit count.
        /// </summary>
        public static int GetPreviousFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_previous_steps, Boolean ignore_framing_error, ref Boolean frame_is_a_valid_frame, ref uint prev_frame_data)
        {
            int number_of_bits_of_prev_element = -1;
            return GetPreviousFrame(stream, ref_index, index_as_time_index, max_previous_steps, ignore_framing_error, ref number_of_bits_of_prev_element, ref frame_is_a_valid_frame, ref prev_frame_data);
        }

        /// <summary>
        /// Returns the device type selected before an application extended command, or null. Any
        /// other frame, no earlier forward frame, or an earlier forward frame that selects no
        /// device type all give null.
        /// </summary>
        public static int? GetDeviceTypeOfFrame(cTimeStream stream, uint ref_frame_data, int ref_index, Boolean index_as_time_index)
        {
            if (cDALIConstants.IsApplicationExtendedCommand(ref_frame_data))
            {
                Boolean found = false;
                uint prev_ff_frame_data = 0;
                // Looks back up to 9 elements per step, skipping framing errors, for the nearest
                // 16-bit frame before the command.
                int prev_ref_index = GetPreviouseForwardFrame(stream, ref_index, index_as_time_index, 10, true, ref found, ref prev_ff_frame_data);
                if (found)
                {
                    int? device_type = null;
                    if (cDALIConstants.IsEnableDeviceType(prev_ff_frame_data, ref device_type))
                    {
                        return device_type;
                    }
                    // This allows to select a device type within a sequence 
                    if ((prev_ff_frame_data & 0xFFFF) == (ref_frame_data & 0xFFFF))
                    {
                        found = false;
                        prev_ff_frame_data = 0;
                        prev_ref_index = GetPreviouseForwardFrame(stream, prev_ref_index, index_as_time_index, 10, true, ref found, ref prev_ff_frame_data);
                        if (found)
                        {
                            if (cDALIConstants.IsEnableDeviceType(prev_ff_frame_data, ref device_type))
                            {
                                return device_type;
                            }
                            return null;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Walks backward with repeated GetPreviousFrame calls until it hits a 16-bit frame, which
        /// sets ff_found. Each call continues from the last index found, 8-bit frames are stepped
        /// over, and any other frame of 0 to 32 bits stops the walk. The returned index and
        /// prev_ff_frame_data belong to the last frame examined, which need not be a 16-bit frame,
        /// so callers must check ff_found first.
        /// </summary>
        private static int GetPreviouseForwardFrame(cTimeStream stream, int ref_index, Boolean index_as_time_index, int max_previous_steps, Boolean ignore_framing_error, ref Boolean ff_found, ref uint prev_ff_frame_data)
        {
            // No forward frame found yet
            ff_found = false;
            // Stop if repeater frame is found as previous frame
            Boolean repeater_frame_found = false;
            // Do not search too long
            int max_searches = 5;

            int number_of_bits_of_prev_element = -1;
            int prev_ref_index = -1;
            while (!ff_found && !repeater_frame_found && max_searches > 0)
            {
                prev_ref_index = GetPreviousFrame(stream, ref_index, index_as_time_index, max_previous_steps, ignore_framing_error, ref number_of_bits_of_prev_element, ref prev_ff_frame_data);
                // Every call counts against the limit, including calls that find nothing. After a
                // miss ref_index stays unchanged, so the same window is searched again until the
                // five attempts are used up.
                max_searches--;
                if (prev_ref_index >= 0)
                {
                    ref_index = prev_ref_index;
                }
                if (number_of_bits_of_prev_element == 16)
                {
                    ff_found = true;
                    break;
                }
                else if (number_of_bits_of_prev_element != 8)
                {
                    if (number_of_bits_of_prev_element >= 0 && number_of_bits_of_prev_element <= 32)
                    {
                        repeater_frame_found = true;
                        break;
                    }
                }
            }

            return prev_ref_index;
        }

        /// <summary>
        /// Reads the current timing values from cDRS and the current level, voltage and current
        /// settings from cProbitDeviceData. The timing values go through plain locals because a ref
        /// ushort? or ref byte? argument cannot be passed where ref ushort or ref byte is expected.
        /// </summary>
        public static void GetLabTransmissionParameters(ref ushort? te_high, ref ushort? te_low, ref byte? rise_time, ref byte? fall_time, ref double? low_level, ref double? bps_voltage_level, ref double? bps_current_limit)
        {
            ushort te_high_value  = 0;
            ushort te_low_value   = 0;
            byte rise_time_value  = 0;
            byte fall_time_value  = 0;
            cDRS.GetTransmittingParameters(ref te_high_value, ref te_low_value, ref rise_time_value, ref fall_time_value);
            te_high = te_high_value;
            te_low = te_low_value;
            rise_time = rise_time_value;
            fall_time = fall_time_value;
            low_level = cProbitDeviceData.transmitter_low_level;
            bps_voltage_level = cProbitDeviceData.bps_voltage_level;
            bps_current_limit = cProbitDeviceData.bps_current_limit;
        }

        /// <summary>
        /// Writes fixed defaults into all seven outputs. The two sets differ only in
        /// bps_current_limit (250.0 against 230.0) and in rise and fall time (3 against 50); the
        /// other values are the same in both.
        /// </summary>
        public static void GetDefaultLabTransmissionParameters(ref ushort? te_high, ref ushort? te_low, ref byte? rise_time, ref byte? fall_time, ref double? low_level, ref double? bps_voltage_level, ref double? bps_current_limit)
        {
            if (EDITION2_MODE)
            {
                low_level           = 0.0;
                bps_voltage_level   = 16.0;
                bps_current_limit   = 250.0;
                rise_time           = 3;
                fall_time           = 3;
                te_high             = 417;
                te_low              = 417;
            }
            else
            {
                low_level           = 0.0;
                bps_voltage_level   = 16.0;
                bps_current_limit   = 230.0;
                rise_time           = 50;
                fall_time           = 50;
                te_high             = 417;
                te_low              = 417;
            }
        }

        /// <summary>
        /// True only when the connected device is one of the two lab variants, a DUT is connected
        /// at the terminal, and bus power supply stage 1 is selected; any other combination gives
        /// false.
        /// </summary>
        public static bool IsBusSupplyActive()
        {
            if ((cProbitDeviceInformation.IsProbitLab() || cProbitDeviceInformation.IsProbitLab2()) &&
                 cProbitDeviceData.dali_terminal_dut_connected &&
                 cProbitDeviceData.bps_stage_selected == 1)
            {
                return true;
            }
            return false;
        }

    }
}
