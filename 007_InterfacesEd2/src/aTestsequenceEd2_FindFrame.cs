/*
 * Searches the current bus recording for frames that pass a DALI bit-timing check and match given
 * commands or raw frame values, and finds reference timestamps in that recording. Both FindFrame
 * overloads fetch a recording, reset the caller's list and walk its FRAME_OR_VIOLATION entries in
 * order. They pick a timing check from the timing type, edition and multi-master flag, and collect
 * copies of matching entries, or of non-matching ones with invert_logic. On interfaces other than
 * DALI_BOX, the virtual FindFrameCheckBitTimings_OtherDALIInterfaces supplies the timing verdict.
 * GetTimestampOfReference turns a factory-built cReferencePoint into a timestamp, using
 * GetNextEdge for edge and duration modes and the entries for frame mode.
 */
namespace InterfacesEd2
{
    using System;
    using System.Collections.Generic;

    using GeneralInterfaces;



    public abstract partial class aTestsequenceEd2 : aTestsequence
    {
        /// <summary>
        /// Member names start with an underscore because C# identifiers cannot begin with a digit.
        /// UNKNOWN is 0 and therefore the default value.
        /// </summary>
        protected enum ePartType
        {
            UNKNOWN,
            _101,
            _102,
            _103,
            _104,
            _105,
            _153,
            _34x
        }

        /// <summary>
        /// Describes one point in the recording to measure from, in one of six modes. Instances
        /// come only from the static factories because the constructor is private. Each factory
        /// zeroes the fields its mode does not read, so GetTimestampOfReference never sees leftover
        /// values.
        /// </summary>
        public class cReferencePoint
        {
            public enum eReferenceMode
            {
                RISING_EDGE,
                FALLING_EDGE,
                ANY_EDGE,
                BEGIN_OF_HIGH_DURATION,
                BEGIN_OF_LOW_DURATION,
                BEGIN_OF_FRAME
            };



            /// <summary>
            /// The field initializer sets ANY_EDGE, but the private constructor runs after it and
            /// overwrites the mode with the one the factory passes.
            /// </summary>
            public eReferenceMode m_reference_mode = eReferenceMode.ANY_EDGE;
            /// <summary>
            /// Zero-based count of matching occurrences to skip: GetTimestampOfReference stops when
            /// its counter exceeds this value. So 0 selects the first matching edge, level or
            /// frame, and 2 selects the third.
            /// </summary>
            public uint m_index;
            /// <summary>
            /// Minimum length of a high or low level in the duration modes. A level qualifies when
            /// it lasts at least this long, so 0 lets every level of the right polarity count.
            /// </summary>
            public ulong m_duration_in_us;
            /// <summary>
            /// m_frame_size and m_frame are used only in BEGIN_OF_FRAME mode. An entry's
            /// m_frame_number_of_bits and m_frame_data must equal them exactly.
            /// </summary>
            public uint m_frame_size;
            public uint m_frame;
            /// <summary>
            /// Selects the timing check applied to each entry in BEGIN_OF_FRAME mode. Null, like
            /// any value without its own branch, falls back to the check chosen by the configured
            /// edition and the multi-master flag.
            /// </summary>
            public eTimingType? m_timing_type;



            private cReferencePoint(eReferenceMode mode)
            {
                this.m_reference_mode = mode;
            }

            /// <summary>
            /// The edge factories differ only in mode. RISING_EDGE counts edges reported as rising,
            /// FALLING_EDGE counts those reported as falling, and ANY_EDGE counts every edge, each
            /// with the same zero-based index.
            /// </summary>
            public static cReferencePoint CreateRisingEdgeReferencePoint(uint index_of_edge)
            {
                return new cReferencePoint(eReferenceMode.RISING_EDGE)
                {
                    m_index = index_of_edge,
                    m_duration_in_us = 0,
                    m_frame_size = 0,
                    m_frame = 0,
                    m_timing_type = null
                };
            }

            public static cReferencePoint CreateFallingEdgeReferencePoint(uint index_of_edge)
            {
                return new cReferencePoint(eReferenceMode.FALLING_EDGE)
                {
                    m_index = index_of_edge,
                    m_duration_in_us = 0,
                    m_frame_size = 0,
                    m_frame = 0,
                    m_timing_type = null
                };
            }

            public static cReferencePoint CreateAnyEdgeReferencePoint(uint index_of_edge)
            {
                return new cReferencePoint(eReferenceMode.ANY_EDGE)
                {
                    m_index = index_of_edge,
                    m_duration_in_us = 0,
                    m_frame_size = 0,
                    m_frame = 0,
                    m_timing_type = null
                };
            }

            /// <summary>
            /// Both duration factories take a zero-based index among levels that last at least
            /// duration_in_us. The timestamp returned later is the edge that begins the qualifying
            /// level, not the edge that ends it.
            /// </summary>
            public static cReferencePoint CreateHighDurationReferencePoint(uint index_of_duration, ulong duration_in_us)
            {
                return new cReferencePoint(eReferenceMode.BEGIN_OF_HIGH_DURATION)
                {
                    m_index = index_of_duration,
                    m_duration_in_us = duration_in_us,
                    m_frame_size = 0,
                    m_frame = 0,
                    m_timing_type = null
                };
            }

            public static cReferencePoint CreateLowDurationReferencePoint(uint index_of_duration, ulong duration_in_us)
            {
                return new cReferencePoint(eReferenceMode.BEGIN_OF_LOW_DURATION)
                {
                    m_index = index_of_duration,
                    m_duration_in_us = duration_in_us,
                    m_frame_size = 0,
                    m_frame = 0,
                    m_timing_type = null
                };
            }

            /// <summary>
            /// This is the only factory that sets frame_size, frame and timing_type. For example,
            /// index 1 with size 16 and a given frame value selects the second 16-bit entry that
            /// carries exactly that data and also passes the timing check.
            /// </summary>
            public static cReferencePoint CreateFrameReferencePoint(uint index_of_frame, uint frame_size, uint frame, eTimingType? timing_type)
            {
                return new cReferencePoint(eReferenceMode.BEGIN_OF_FRAME)
                {
                    m_index = index_of_frame,
                    m_duration_in_us = 0,
                    m_frame_size = frame_size,
                    m_frame = frame,
                    m_timing_type = timing_type
                };
            }
        }

        /// <summary>
        /// Off and NO_MEASUREMENT are aliases of NONE, so all three equal 0, the default of an
        /// unset field of this type.
        /// </summary>
        public enum eTimeMeasurementMode
        {
            NONE,
            FFSC_TO_FFSC,
            FFFE_TO_FFSC,
            DELTA_AND_FFFE_TO_FFSC,
            FFFE_TO_FFFE,
            DELTA_AND_FFFE_TO_FFFE,
            FFSC_TO_BFFE,
            FFSC_TO_BFSC,
            FFFE_TO_BFFE,
            BFSC_TO_BFFE,
            BFSC_TO_BFSC,
            Off = NONE, NO_MEASUREMENT = NONE
        }

        protected List<eHardwareType> not_compatible_hardware_types = new List<eHardwareType>();
        protected bool? power_on_at_start = true,
                        dali_connected_at_start = true,
                        dali_disconnected_at_start = false,
                        bps_enable_at_start = true;

        protected bool preamble_required = true;
        protected bool logical_units_required = true;
        protected bool test_iterates_over_logical_units = true;
        protected bool broadcast_testing_when_logical_units_not_required = true;

        public cDaliResultTestsequences2 dali_result = new cDaliResultTestsequences2();

        private string SPLITTER = "  |  ";

        /// <summary>
        /// Returns how many recorded frames passed the timing check and decoded to one of the given
        /// commands, and leaves copies of those entries in list_of_found_entries in recorded order.
        /// With invert_logic the selection flips to entries that did not match. A null commands
        /// array yields 0. An empty array matches nothing, so with invert_logic it collects every
        /// entry examined.
        /// </summary>
        private int FindFrame(eTimingType? timing_type, bool ignore_bf_frames, ref List<cBusRecordEntry> list_of_found_entries, bool invert_logic, params ProbitConstants.DALI.Constants2.cCommandElementBase[] commands)
        {
            // A recording is fetched on every call, limited by GetBusRecordingTimeLimitInUs. If
            // none is available, the method returns 0 with an empty list.
            cBusRecord recording = this.GetCurrentBusRecord(this.GetBusRecordingTimeLimitInUs());

            // A null list is replaced by a new one through the ref parameter. An existing list is
            // cleared and refilled, so any earlier results in it are lost even when nothing is
            // found.
            if (list_of_found_entries == null)
            {
                list_of_found_entries = new List<cBusRecordEntry>();
            }
            else
            {
                list_of_found_entries.Clear();
            }
            if (recording != null)
            {
                if (commands != null)
                {
                    for (int i = 0; i < recording.m_entries.Count; i++)
                    {
                        cBusRecordEntry be = recording.m_entries[i];
                        if (be != null)
                        {
                            // Only frame-or-violation entries are examined; entries of any other
                            // type are skipped and never collected, even with invert_logic.
                            if (be.m_entry_type == cBusRecordEntry.eBusRecordEntryType.FRAME_OR_VIOLATION)
                            {
                                // With ignore_bf_frames, 8-bit entries are skipped before matching
                                // and before inversion, so they never appear in the result in
                                // either mode.
                                if (ignore_bf_frames == false || be.m_frame_number_of_bits != 8)
                                {
                                    bool found = false;
                                    bool frame_check_bit_timing_ok = false;
                                    // The timing check is chosen per entry. On a DALI_BOX
                                    // interface it depends on timing_type; otherwise the
                                    // overridable hook decides.
                                    if (DALIInterfaceType == ProbitConstants.DALI.Constants2.eDALIInterfaceType.DALI_BOX)
                                    {
                                        // MULTI_MASTER_TRANSMITTER always uses
                                        // GetFrameMultiTransmitterEd2OK, whatever m_used_edition
                                        // holds.
                                        if (timing_type == eTimingType.MULTI_MASTER_TRANSMITTER)
                                        {
                                            ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                        else if (timing_type == eTimingType.NORMAL_TRANSMITTER)
                                        {
                                            // NORMAL_TRANSMITTER and STRONGEST_RECEIVER pick the
                                            // Ed2 checker only when m_used_edition is exactly 2.
                                            // Any other edition value uses the Ed1 checker.
                                            if (cBasicTestsequenceParameters.m_used_edition == 2) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                        else if (timing_type == eTimingType.STRONGEST_RECEIVER)
                                        {
                                            if (cBasicTestsequenceParameters.m_used_edition == 2) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameReceiverEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameReceiverEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                        else if (timing_type == eTimingType.WEAKEST_RECEIVER)
                                        {
                                            // WEAKEST_RECEIVER skips the check entirely, so every
                                            // examined entry passes timing.
                                            frame_check_bit_timing_ok = true;
                                        }
                                        else // timing_type null -> check used edition to use correct timing limits
                                        {
                                            // Reached for null and for any timing type without its
                                            // own branch. Edition 2 picks the multi-transmitter or
                                            // transmitter check from m_multi_master_transmitter;
                                            // every other edition uses the Ed1 transmitter check.
                                            if (cBasicTestsequenceParameters.m_used_edition == 2)
                                            {
                                                if (cBasicTestsequenceParameters.m_multi_master_transmitter == true) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                                else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            }
                                            else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                    }
                                    else
                                    {
                                        // The hook takes no entry, so it is called once per
                                        // examined entry yet cannot judge an individual frame.
                                        frame_check_bit_timing_ok = FindFrameCheckBitTimings_OtherDALIInterfaces();
                                    }
                                    if (frame_check_bit_timing_ok == true)
                                    {
                                        // Frames that fail the timing check keep found false and
                                        // can only be collected through invert_logic. The same
                                        // holds for passing frames whose bit count is not 16, 24
                                        // or 32.
                                        if (be.m_frame_number_of_bits == 16 || be.m_frame_number_of_bits == 24 || be.m_frame_number_of_bits == 32)
                                        {
                                            bool command_found = false;
                                            ProbitConstants.DALI.Constants2.cCommandElement2 cmd2 = null;
                                            ProbitConstants.DALI.Constants2.cCommandElement3 cmd3 = null;
                                            ProbitConstants.DALI.Constants2.cCommandElement4 cmd4 = null;
                                            ProbitConstants.DALI.Constants2.cCommandElement5 cmd5 = null;
                                            ProbitConstants.DALI.Constants2.cCommandElement6 cmd6 = null;
                                            ProbitConstants.DALI.Constants2.cCommandElement7 cmd7 = null;

                                            // Each bit count has its own decoders: 16 bits use
                                            // cDALIHelper2, 32 bits use cDALIHelper7, and 24 bits
                                            // are tried against cDALIHelper3, 4, 5 and 6 in that
                                            // order.
                                            if (command_found == false && be.m_frame_number_of_bits == 16)
                                            {
                                                command_found = ProbitConstants.DALI.Helper2.cDALIHelper2.GetCommandFromFrame(be.m_frame_data, null, out cmd2);
                                            }
                                            // The command_found guard stops the 24-bit chain at
                                            // the first helper that reports success. A frame that
                                            // cDALIHelper3 accepts is therefore never offered to
                                            // cDALIHelper4 through 6, so the order of these blocks
                                            // decides the decoding.
                                            if (command_found == false && be.m_frame_number_of_bits == 24)
                                            {
                                                command_found = ProbitConstants.DALI.Helper2.cDALIHelper3.GetCommandFromFrame(be.m_frame_data, out cmd3);
                                            }
                                            if (command_found == false && be.m_frame_number_of_bits == 24)
                                            {
                                                command_found = ProbitConstants.DALI.Helper2.cDALIHelper4.GetCommandFromFrame(be.m_frame_data, out cmd4);
                                            }
                                            if (command_found == false && be.m_frame_number_of_bits == 24)
                                            {
                                                command_found = ProbitConstants.DALI.Helper2.cDALIHelper5.GetCommandFromFrame(be.m_frame_data, out cmd5);
                                            }
                                            if (command_found == false && be.m_frame_number_of_bits == 24)
                                            {
                                                command_found = ProbitConstants.DALI.Helper2.cDALIHelper6.GetCommandFromFrame(be.m_frame_data, out cmd6);
                                            }
                                            if (command_found == false && be.m_frame_number_of_bits == 32)
                                            {
                                                command_found = ProbitConstants.DALI.Helper2.cDALIHelper7.GetCommandFromFrame(be.m_frame_data, out cmd7);
                                            }

                                            // An undecodable frame leaves found false; commands
                                            // are compared only after a successful decode.
                                            if (command_found == true)
                                            {
                                                // The first search command that matches ends the
                                                // loop. Null entries in the commands array are
                                                // skipped.
                                                foreach (ProbitConstants.DALI.Constants2.cCommandElementBase cmd in commands)
                                                {
                                                    if (cmd != null)
                                                    {
                                                        // A search command is compared only with the decoded
                                                        // element of its own version, and only when that
                                                        // element is non-null. So a version-3 command never
                                                        // matches a frame decoded as version 4, even if the
                                                        // command codes are equal.
                                                        if (cmd.IsCommandTypeVersion(2) && cmd2 != null)
                                                        {
                                                            // The cast relies on IsCommandTypeVersion(2) being
                                                            // true only for cCommandElement2 instances; any
                                                            // other type would throw InvalidCastException here.
                                                            // The same holds for versions 3 to 7 below.
                                                            ProbitConstants.DALI.Constants2.cCommandElement2 cmp_cmd2 = (ProbitConstants.DALI.Constants2.cCommandElement2)cmd;
                                                            if (cmp_cmd2.m_command == cmd2.m_command)
                                                            {
                                                                // A null m_additional_data in the search command
                                                                // acts as a wildcard, so the command code alone
                                                                // decides. Otherwise both additional data values
                                                                // must also be equal. The same rule applies to every
                                                                // version below.
                                                                if (cmp_cmd2.m_additional_data != null && cmp_cmd2.m_additional_data != cmd2.m_additional_data)
                                                                {
                                                                    //Do nothing - no match
                                                                }
                                                                else
                                                                {
                                                                    found = true;
                                                                }
                                                            }
                                                        }
                                                        else if (cmd.IsCommandTypeVersion(3) && cmd3 != null)
                                                        {
                                                            ProbitConstants.DALI.Constants2.cCommandElement3 cmp_cmd3 = (ProbitConstants.DALI.Constants2.cCommandElement3)cmd;
                                                            if (cmp_cmd3.m_command == cmd3.m_command)
                                                            {
                                                                if (cmp_cmd3.m_additional_data != null && cmp_cmd3.m_additional_data != cmd3.m_additional_data)
                                                                {
                                                                    //Do nothing - no match
                                                                }
                                                                else
                                                                {
                                                                    found = true;
                                                                }
                                                            }
                                                        }
                                                        else if (cmd.IsCommandTypeVersion(4) && cmd4 != null)
                                                        {
                                                            ProbitConstants.DALI.Constants2.cCommandElement4 cmp_cmd4 = (ProbitConstants.DALI.Constants2.cCommandElement4)cmd;
                                                            if (cmp_cmd4.m_command == cmd4.m_command)
                                                            {
                                                                if (cmp_cmd4.m_additional_data != null && cmp_cmd4.m_additional_data != cmd4.m_additional_data)
                                                                {
                                                                    //Do nothing - no match
                                                                }
                                                                else
                                                                {
                                                                    found = true;
                                                                }
                                                            }
                                                        }
                                                        else if (cmd.IsCommandTypeVersion(5) && cmd5 != null)
                                                        {
                                                            ProbitConstants.DALI.Constants2.cCommandElement5 cmp_cmd5 = (ProbitConstants.DALI.Constants2.cCommandElement5)cmd;
                                                            if (cmp_cmd5.m_command == cmd5.m_command)
                                                            {
                                                                if (cmp_cmd5.m_additional_data != null && cmp_cmd5.m_additional_data != cmd5.m_additional_data)
                                                                {
                                                                    //Do nothing - no match
                                                                }
                                                                else
                                                                {
                                                                    found = true;
                                                                }
                                                            }
                                                        }
                                                        else if (cmd.IsCommandTypeVersion(6) && cmd6 != null)
                                                        {
                                                            ProbitConstants.DALI.Constants2.cCommandElement6 cmp_cmd6 = (ProbitConstants.DALI.Constants2.cCommandElement6)cmd;
                                                            if (cmp_cmd6.m_command == cmd6.m_command)
                                                            {
                                                                if (cmp_cmd6.m_additional_data != null && cmp_cmd6.m_additional_data != cmd6.m_additional_data)
                                                                {
                                                                    //Do nothing - no match
                                                                }
                                                                else
                                                                {
                                                                    found = true;
                                                                }
                                                            }
                                                        }
                                                        else if (cmd.IsCommandTypeVersion(7) && cmd7 != null)
                                                        {
                                                            ProbitConstants.DALI.Constants2.cCommandElement7 cmp_cmd7 = (ProbitConstants.DALI.Constants2.cCommandElement7)cmd;
                                                            if (cmp_cmd7.m_command == cmd7.m_command)
                                                            {
                                                                if (cmp_cmd7.m_additional_data != null && cmp_cmd7.m_additional_data != cmd7.m_additional_data)
                                                                {
                                                                    //Do nothing - no match
                                                                }
                                                                else
                                                                {
                                                                    found = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (found == true)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Inversion happens after matching and covers every examined
                                    // entry, including those that failed the timing check or could
                                    // not be decoded.
                                    if (invert_logic == true)
                                    {
                                        found = !found;
                                    }
                                    if (found == true)
                                    {
                                        // The result holds what GetCopy returns, not the recorded
                                        // entry object itself.
                                        list_of_found_entries.Add(be.GetCopy());
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The count equals the number of entries added in this call, because the list was
            // emptied at the start.
            return list_of_found_entries.Count;
        }

        /// <summary>
        /// Runs the same scan as the command overload but compares raw frame data. An entry matches
        /// when it passes the timing check, its bit count equals frames_number_of_bits and its
        /// m_frame_data equals one of frames. For example, 16 bits with frames {A, B} collects
        /// every timing-valid 16-bit entry carrying A or B, but not a 24-bit entry carrying A. A
        /// null frames array returns 0.
        /// </summary>
        private int FindFrame(eTimingType? timing_type, bool ignore_bf_frames, ref List<cBusRecordEntry> list_of_found_entries, bool invert_logic, sbyte frames_number_of_bits, params UInt32[] frames)
        {
            cBusRecord recording = this.GetCurrentBusRecord(this.GetBusRecordingTimeLimitInUs());
            if (list_of_found_entries == null)
            {
                list_of_found_entries = new List<cBusRecordEntry>();
            }
            else
            {
                list_of_found_entries.Clear();
            }
            if (recording != null)
            {
                if (frames != null)
                {
                    for (int i = 0; i < recording.m_entries.Count; i++)
                    {
                        cBusRecordEntry be = recording.m_entries[i];
                        if (be != null)
                        {
                            if (be.m_entry_type == cBusRecordEntry.eBusRecordEntryType.FRAME_OR_VIOLATION)
                            {
                                if (ignore_bf_frames == false || be.m_frame_number_of_bits != 8)
                                {
                                    bool found = false;
                                    bool frame_check_bit_timing_ok = false;
                                    // The timing selection repeats the command overload case by
                                    // case. Both overloads and frame mode in
                                    // GetTimestampOfReference must change together to keep the
                                    // searches consistent.
                                    if (DALIInterfaceType == ProbitConstants.DALI.Constants2.eDALIInterfaceType.DALI_BOX)
                                    {
                                        if (timing_type == eTimingType.MULTI_MASTER_TRANSMITTER)
                                        {
                                            ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                        else if (timing_type == eTimingType.NORMAL_TRANSMITTER)
                                        {
                                            if (cBasicTestsequenceParameters.m_used_edition == 2) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                        else if (timing_type == eTimingType.STRONGEST_RECEIVER)
                                        {
                                            if (cBasicTestsequenceParameters.m_used_edition == 2) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameReceiverEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameReceiverEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                        else if (timing_type == eTimingType.WEAKEST_RECEIVER)
                                        {
                                            frame_check_bit_timing_ok = true;
                                        }
                                        else // timing_type null -> check used edition to use correct timing limits
                                        {
                                            if (cBasicTestsequenceParameters.m_used_edition == 2)
                                            {
                                                if (cBasicTestsequenceParameters.m_multi_master_transmitter == true) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                                else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            }
                                            else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                        }
                                    }
                                    else
                                    {
                                        frame_check_bit_timing_ok = FindFrameCheckBitTimings_OtherDALIInterfaces();
                                    }
                                    if (frame_check_bit_timing_ok == true && be.m_frame_number_of_bits == frames_number_of_bits)
                                    {
                                        // Each element of frames is compared with the whole
                                        // m_frame_data. found ends true only if the loop broke on
                                        // a match, and it stays false for an empty array.
                                        foreach (UInt32 frame in frames)
                                        {
                                            found = (frame == be.m_frame_data);
                                            if (found == true)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    // As in the command overload, inversion collects examined
                                    // entries that failed the timing check, had another bit count
                                    // or matched none of frames.
                                    if (invert_logic == true)
                                    {
                                        found = !found;
                                    }
                                    if (found == true)
                                    {
                                        list_of_found_entries.Add(be.GetCopy());
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return list_of_found_entries.Count;
        }

        /// <summary>
        /// Both FindFrame overloads call this for every examined entry when the interface is not a
        /// DALI_BOX; a subclass that supports such an interface overrides it with its own verdict.
        /// The base calls UnexpectedHalt and then returns false, so with it no entry passes the
        /// timing check. GetTimestampOfReference never calls it.
        /// </summary>
        protected virtual bool FindFrameCheckBitTimings_OtherDALIInterfaces()
        {
            this.UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
            return false;
        }

        /// <summary>
        /// Resolves reference to a time in recording and writes timestamp only on success. On any
        /// failure it returns false and timestamp keeps its incoming value. Edge and duration modes
        /// query mySequenceControl2.GetNextEdge rather than the recorded entries, while frame mode
        /// reads only the entries.
        /// </summary>
        private bool GetTimestampOfReference(cBusRecord recording, cReferencePoint reference, ref ulong timestamp)
        {
            if (recording != null && reference != null)
            {
                // Requires both record timestamps and at least one entry, even for the edge and
                // duration modes, which do not read the entries.
                if (recording.record_start_timestamp != null && recording.record_stop_timestamp != null && recording.m_entries.Count > 0)
                {
                    switch (reference.m_reference_mode)
                    {
                        case cReferencePoint.eReferenceMode.RISING_EDGE:
                        case cReferencePoint.eReferenceMode.FALLING_EDGE:
                        case cReferencePoint.eReferenceMode.ANY_EDGE:
                            {
                                // Searching starts at the recording's start timestamp. Each
                                // GetNextEdge call yields the next edge time and, through
                                // search_edge, its direction, with true counted as rising.
                                ulong search_from_timestamp = recording.record_start_timestamp.Value;
                                bool search_edge = false;
                                ulong next_edge_timestamp = 0;
                                bool found = false;
                                int index = 0;
                                while (found == false)
                                {
                                    if (this.mySequenceControl2.GetNextEdge(search_from_timestamp, ref next_edge_timestamp, ref search_edge))
                                    {
                                        if (reference.m_reference_mode == cReferencePoint.eReferenceMode.RISING_EDGE && search_edge == true)
                                        {
                                            ++index;
                                        }
                                        if (reference.m_reference_mode == cReferencePoint.eReferenceMode.FALLING_EDGE && search_edge == false)
                                        {
                                            ++index;
                                        }
                                        if (reference.m_reference_mode == cReferencePoint.eReferenceMode.ANY_EDGE)
                                        {
                                            ++index;
                                        }
                                        // index counts the matches seen so far, so the loop ends
                                        // at the (m_index + 1)-th match. Example: RISING_EDGE with
                                        // m_index 1 and edges rising, falling, rising gives index
                                        // 1, 1, 2, so the second rising edge is returned.
                                        if (index > reference.m_index)
                                        {
                                            search_from_timestamp = next_edge_timestamp;
                                            found = true;
                                        }
                                        else
                                        {
                                            search_from_timestamp = next_edge_timestamp;
                                            // An edge past record_stop_timestamp ends the search
                                            // with false. A failed GetNextEdge also returns false,
                                            // so a missing edge never yields a timestamp.
                                            if (search_from_timestamp > recording.record_stop_timestamp) return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                if (found == true)
                                {
                                    // A match found beyond record_stop_timestamp is rejected by
                                    // falling through to the final return false.
                                    if (search_from_timestamp <= recording.record_stop_timestamp)
                                    {
                                        timestamp = search_from_timestamp;
                                        return true;
                                    }
                                }
                            }
                            break;
                        case cReferencePoint.eReferenceMode.BEGIN_OF_HIGH_DURATION:
                        case cReferencePoint.eReferenceMode.BEGIN_OF_LOW_DURATION:
                            {
                                // The duration modes first move to the first edge. The level
                                // before that edge is never measured, because its start is not
                                // known.
                                bool search_edge_high_duration = false;
                                ulong search_from_timestamp = recording.record_start_timestamp.Value;

                                ulong next_edge_timestamp = 0;
                                bool search_edge = false;
                                if (this.mySequenceControl2.GetNextEdge(search_from_timestamp, ref next_edge_timestamp, ref search_edge))
                                {
                                    search_from_timestamp = next_edge_timestamp;
                                }
                                else
                                {
                                    return false;
                                }

                                bool found = false;
                                int index = 0;
                                while (found == false)
                                {
                                    if (this.mySequenceControl2.GetNextEdge(search_from_timestamp, ref next_edge_timestamp, ref search_edge))
                                    {
                                        // duration is the length of the level between the current
                                        // edge and the next one. The level is high when the
                                        // closing edge is falling, which is why search_edge is
                                        // negated.
                                        ulong duration = next_edge_timestamp - search_from_timestamp;
                                        search_edge_high_duration = !search_edge;
                                        // Example for BEGIN_OF_LOW_DURATION with m_index 0 and
                                        // m_duration_in_us 500: edges at 1000, 1300 rising, 1500
                                        // falling and 2200 rising give a low level of 300 (too
                                        // short), a high level of 200 (wrong polarity) and a low
                                        // level of 700. So 1500 is returned.
                                        if (duration >= reference.m_duration_in_us)
                                        {
                                            if (reference.m_reference_mode == cReferencePoint.eReferenceMode.BEGIN_OF_HIGH_DURATION && search_edge_high_duration == true)
                                            {
                                                ++index;
                                            }
                                            if (reference.m_reference_mode == cReferencePoint.eReferenceMode.BEGIN_OF_LOW_DURATION && search_edge_high_duration == false)
                                            {
                                                ++index;
                                            }
                                        }
                                        if (index > reference.m_index)
                                        {
                                            // On a match search_from_timestamp is not advanced, so
                                            // it still holds the edge that began the qualifying
                                            // level.
                                            found = true;
                                        }
                                        else
                                        {
                                            search_from_timestamp = next_edge_timestamp;
                                            if (search_from_timestamp > recording.record_stop_timestamp) return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                if (found == true)
                                {
                                    if (search_from_timestamp <= recording.record_stop_timestamp)
                                    {
                                        timestamp = search_from_timestamp;
                                        return true;
                                    }
                                }
                            }
                            break;
                        case cReferencePoint.eReferenceMode.BEGIN_OF_FRAME:
                            {
                                // Frame mode ignores the interface type and the hook. It always
                                // applies the cDALIFrameInfo check chosen from
                                // reference.m_timing_type, by the same rules as FindFrame.
                                ulong Timestamp = 0;
                                bool found = false;
                                int index = 0;
                                // The loop condition stops at the first qualifying entry. Null
                                // entries and entries of other types are passed over.
                                for (int i = 0; i < recording.m_entries.Count && found == false; i++)
                                {
                                    cBusRecordEntry be = recording.m_entries[i];
                                    if (be != null)
                                    {
                                        if (be.m_entry_type == cBusRecordEntry.eBusRecordEntryType.FRAME_OR_VIOLATION)
                                        {
                                            eTimingType? timing_type = reference.m_timing_type;
                                            bool frame_check_bit_timing_ok = false;
                                            if (timing_type == eTimingType.MULTI_MASTER_TRANSMITTER)
                                            {
                                                ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            }
                                            else if (timing_type == eTimingType.NORMAL_TRANSMITTER)
                                            {
                                                if (cBasicTestsequenceParameters.m_used_edition == 2) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                                else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            }
                                            else if (timing_type == eTimingType.STRONGEST_RECEIVER)
                                            {
                                                if (cBasicTestsequenceParameters.m_used_edition == 2) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameReceiverEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                                else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameReceiverEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            }
                                            else if (timing_type == eTimingType.WEAKEST_RECEIVER)
                                            {
                                                frame_check_bit_timing_ok = true;
                                            }
                                            else // timing_type null -> check used edition to use correct timing limits
                                            {
                                                if (cBasicTestsequenceParameters.m_used_edition == 2)
                                                {
                                                    if (cBasicTestsequenceParameters.m_multi_master_transmitter == true) ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                                    else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd2OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                                }
                                                else ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameTransmitterEd1OK(be.m_entry_element, out frame_check_bit_timing_ok);
                                            }
                                            if (frame_check_bit_timing_ok == true)
                                            {
                                                // Both size and data must be equal. An entry that
                                                // fails timing, or differs in either field, is
                                                // passed over without changing index.
                                                if (be.m_frame_number_of_bits == reference.m_frame_size && be.m_frame_data == reference.m_frame)
                                                {
                                                    ++index;
                                                }
                                            }
                                            if (index > reference.m_index)
                                            {
                                                // The result is the entry's first edge timestamp.
                                                // Unlike the edge modes, this mode does not compare
                                                // it with record_stop_timestamp.
                                                Timestamp = be.m_first_edge_timestamp;
                                                found = true;
                                            }
                                        }
                                    }
                                }

                                if (found == true)
                                {
                                    timestamp = Timestamp;
                                    return true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Reached when a precondition is not met, for an unknown mode, when a frame search
            // runs out of entries, or when a match lies after the recording's stop time.
            return false;
        }
    }
}
