/*
 * Decodes report data read from a memory block into DALI device state, signal-quality and
 * table-of-contents objects, and locates the newest valid table of contents in a report file
 * table. Each Unpack or UpdateFromMemoryBlock method reads fixed offsets from a cMemoryBlock
 * according to a format number and fills public fields. Init resets fields to "not read" markers,
 * and Unpack calls it first unless told not to. AddXMLContent methods then turn the decoded fields
 * into labelled name/value pairs. cReportFileTable splits a block-addressed space into a TOC
 * section, a metadata section and a file content section, and its validity depends on finding at
 * least one TOC whose checksum and header check out.
 */
using System;
using System.Collections.Generic;
using TimeElement = ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        #region Report File

        public partial class cReportFile
        {
            #region Device

            public partial class cDALIDevice
            {
                /// <summary>
                /// Each member's value is a bit position in the 64-bit m_part_capabilities mask
                /// tested by IsCapable, not a sequential index, which is why the numbering has
                /// gaps; for example PART102 = 5 tests mask 0x20.
                /// </summary>
                public enum ePartCapabilities
                {
                    GENERAL_IS_CERTIFIED = 0,
                    PART101ED1 = 2,
                    PART102ED1 = 3,
                    PART101 = 4,
                    PART102 = 5,
                    PART103 = 6,
                    PART201 = 10,
                    PART202 = 11,
                    PART207 = 16,
                    PART209 = 18,
                    PART251 = 21,
                    PART301 = 40,
                    PART302 = 41,
                    PART303 = 42,
                    PART304 = 43,
                    PART351 = 51,
                }

                /// <summary>
                /// Each device gets its own state, memory bank and signal quality objects when it
                /// is constructed, so they are never null unless a caller replaces them.
                /// </summary>
                public cDALIStates m_states = new cDALIStates();
                public cDALIMemBank0 m_membank0 = new cDALIMemBank0();
                public cDALIMemBank1 m_membank1 = new cDALIMemBank1();
                public cDALIDeviceSignalQuality m_signal_quality = new cDALIDeviceSignalQuality();

                /// <summary>
                /// True only for a valid device that is not flagged as a 103 device and has at
                /// least one of the two edition-1 part bits set. A device with both edition-1 and
                /// edition-2 bits still reports true here, so IsEd1 and IsEd2 can both be true at
                /// once.
                /// </summary>
                public bool IsEd1()
                {
                    if (!m_valid) return false;

                    if (m_is_103_device) return false;

                    if (
                        IsCapable(ePartCapabilities.PART101ED1)
                        || IsCapable(ePartCapabilities.PART102ED1)
                    ) return true;

                    return false;
                }

                /// <summary>
                /// Unlike IsEd1, this does not look at m_is_103_device; any valid device with the
                /// 101, 102 or 103 bit set counts as edition 2.
                /// </summary>
                public bool IsEd2()
                {
                    if (!m_valid) return false;

                    if (
                        IsCapable(ePartCapabilities.PART101)
                        || IsCapable(ePartCapabilities.PART102)
                        || IsCapable(ePartCapabilities.PART103)
                    ) return true;

                    return false;
                }

                /// <summary>
                /// An invalid device is not "unknown"; it returns false from all three edition
                /// queries. A valid device with no edition bit set (mask bits 2 to 6 all clear) is
                /// the only case that returns true.
                /// </summary>
                public bool IsUnknownEd()
                {
                    if (!m_valid) return false;

                    return !(IsEd1() || IsEd2());
                }

                public bool IsCapable(ePartCapabilities part)
                {
                    if (!m_valid) return false;

                    // Shifts 1 by the enum value and masks; PART351 = 51 tests bit 51, i.e.
                    // 0x0008000000000000.
                    return (m_part_capabilities & (1UL << (int)part)) != 0UL;
                }

                public bool HasShortAddress()
                {
                    // An invalid device never reports a short address, even if m_short_address
                    // holds a value that would pass the check.
                    if (!m_valid) return false;

                    return IS_EXISTING_SHORT_ADDRESS(m_short_address);
                }
            }

            #endregion

            #region DALI States

            /// <summary>
            /// Holds the decoded status of one device in two views, one for 102 (control gear)
            /// fields and one for 103 (control device) fields. In formats 2 and above both views
            /// are read from the same bytes, and AddXMLContent later picks the view by device type.
            /// </summary>
            public class cDALIStates
            {
                /// <summary>
                /// Format 0 consumes 5 bytes: one level byte followed by four tri-state flags.
                /// </summary>
                public const int SIZE__FORMAT_0 = 5;
                /// <summary>
                /// Format 1 uses the same layout as format 0 but occupies 8 bytes, 3 of them
                /// skipped.
                /// </summary>
                public const int SIZE__FORMAT_1 = 5 + 3;
                /// <summary>
                /// Formats 2 and above always report 64 bytes consumed, regardless of how many
                /// bytes the decoder actually reads.
                /// </summary>
                public const int SIZE = 64;

                /// <summary>
                /// Bit positions within the 16-bit status word for the 102 view.
                /// </summary>
                public const UInt32 CONTROL_GEAR_FAILURE_POS = 0;
                public const UInt32 LAMP_FAILURE_POS = 1;
                public const UInt32 BATTERY_FAILURE_POS = 2;

                /// <summary>
                /// Bit positions within the same 16-bit status word for the 103 view; positions 0
                /// to 2 overlap the 102 positions above.
                /// </summary>
                public const UInt32 APPLICATION_CONTROLLER_PRESENT_POS = 0;
                public const UInt32 APPLICATION_CONTROLLER_ALWAYS_ACTIVE_POS = 1;
                public const UInt32 APPLICATION_CONTROLLER_ACTIVE_POS = 2;
                public const UInt32 APPLICATION_CONTROLLER_ERROR_POS = 3;
                public const UInt32 INPUT_DEVICE_ERROR_POS = 4;
                /// <summary>
                /// Upper bound on instances; sizes both instance arrays and limits the 32-bit
                /// bitfield reads in Unpack to bits 0 to 31.
                /// </summary>
                public const UInt32 MAX_NUMBER_OF_INSTANCES = 32;



                /// <summary>
                /// Nullable flags use null for "not known"; the Int16 fields below use -1 for the
                /// same purpose after Init.
                /// </summary>
                public bool? m_102_control_gear_failure;
                public bool? m_102_lamp_failure;
                public bool? m_102_battery_failure;
                public Int16 m_102_physical_minimum_level;
                public Int16 m_102_operating_mode;
                public Int16 m_102_maximum_level;
                public Int16 m_102_minimum_level;

                public bool? m_103_input_device_error;
                public bool? m_103_application_controller_present;
                public bool? m_103_application_controller_always_active;
                public bool? m_103_application_controller_active;
                public bool? m_103_application_controller_error;
                public Int16 m_103_number_of_instances;
                public bool?[] m_103_instance_active = new bool?[MAX_NUMBER_OF_INSTANCES];
                public bool?[] m_103_instance_error = new bool?[MAX_NUMBER_OF_INSTANCES];
                public Int16 m_103_operating_mode;

                /// <summary>
                /// Puts every field it touches back to its "not read" marker: null for tri-state
                /// flags and -1 for levels, counts and modes. Unpack calls this first by default so
                /// that fields a format does not carry keep these markers instead of values from an
                /// earlier unpack.
                /// </summary>
                public void Init()
                {
                    m_102_control_gear_failure = null;
                    m_102_lamp_failure = null;
                    m_102_battery_failure = null;
                    m_102_physical_minimum_level = -1;
                    m_102_operating_mode = -1;
                    m_102_maximum_level = -1;
                    m_102_minimum_level = -1;

                    m_103_application_controller_present = null;
                    m_103_application_controller_always_active = null;
                    m_103_application_controller_active = null;
                    m_103_application_controller_error = null;
                    m_103_number_of_instances = -1;
                    // The loop is bounded by both the array length and MAX_NUMBER_OF_INSTANCES, so
                    // it stays in range even if the array is replaced with one of a different
                    // size.
                    for (UInt32 I = 0; I < m_103_instance_active.Length && I < MAX_NUMBER_OF_INSTANCES; I++)
                        m_103_instance_active[I] = null;
                    for (UInt32 I = 0; I < m_103_instance_error.Length && I < MAX_NUMBER_OF_INSTANCES; I++)
                        m_103_instance_error[I] = null;
                    m_103_operating_mode = -1;
                }

                /// <summary>
                /// Reads the states starting at in_block_address_offset and returns the byte count
                /// the caller should advance by. Format 0 or 1 uses the short byte layout. Formats
                /// 2 to 4 use a 16-bit status word plus instance bitfields. Format 5 and any higher
                /// value take the last branch, which adds operating mode and level fields. Pass
                /// init_before = false only when the caller wants fields the chosen format does not
                /// set to keep their previous values.
                /// </summary>
                public UInt32 Unpack(UInt16 unpack_format, UInt32 in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before)
                        Init();

                    var relative_address = in_block_address_offset;

                    // Short layout: byte 0 is the physical minimum level and bytes 1 to 4 are read
                    // as tri-state flags. The fourth flag fills the 103 input-device-error field
                    // even though the rest of this layout is 102 data.
                    if (unpack_format < 2)
                    {
                        m_102_physical_minimum_level = block.GetUInt8(relative_address);
                        m_102_control_gear_failure = block.GetTriBool(0 + 0x01 + relative_address);
                        m_102_lamp_failure = block.GetTriBool(1 + 0x01 + relative_address);
                        m_102_battery_failure = block.GetTriBool(2 + 0x01 + relative_address);
                        m_103_input_device_error = block.GetTriBool(3 + 0x01 + relative_address);
                        // relative_address is advanced only locally; the caller gets the size from
                        // the return value, 5 for format 0 and 8 for format 1.
                        relative_address += cDALIStates.SIZE__FORMAT_0;
                        if (unpack_format == 1)
                            relative_address += cDALIStates.SIZE__FORMAT_1 - cDALIStates.SIZE__FORMAT_0;

                        if (unpack_format == 0)
                        {
                            return SIZE__FORMAT_0;
                        }
                        else
                        {
                            return SIZE__FORMAT_1;
                        }
                    }
                    else if (2 <= unpack_format && unpack_format <= 4)
                    {
                        // Layout for formats 2 to 4, relative to the offset: a status word at +0
                        // that takes 4 bytes of space, an Int16 at +4, the instance-active
                        // bitfield at +6 and the instance-error bitfield at +14.
                        var pos = relative_address;

                        m_102_control_gear_failure = block.GetTriBoolFromBitfield16(pos, 0 + 0);
                        m_102_lamp_failure = block.GetTriBoolFromBitfield16(pos, 0 + 1);
                        m_102_battery_failure = block.GetTriBoolFromBitfield16(pos, 0 + 2);
                        // Skips 4 bytes even though only a 16-bit word is read, so the next value
                        // sits at +4.
                        pos += 4 * sizeof(byte);

                        // Physical minimum level is carried only by formats 0 to 4; format 5 and
                        // above leave it at the Init value.
                        m_102_physical_minimum_level = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);

                        // Rewinds to the start so that the 103 view is decoded from the same
                        // status word and the same Int16. The Int16 at +4 becomes the physical
                        // minimum level for the 102 view and the number of instances for the 103
                        // view.
                        pos = relative_address;

                        m_103_application_controller_present = block.GetTriBoolFromBitfield16(pos, 0 + 0);
                        m_103_application_controller_always_active = block.GetTriBoolFromBitfield16(pos, 0 + 1);
                        m_103_application_controller_active = block.GetTriBoolFromBitfield16(pos, 0 + 2);
                        m_103_application_controller_error = block.GetTriBoolFromBitfield16(pos, 0 + 3);
                        m_103_input_device_error = block.GetTriBoolFromBitfield16(pos, 0 + 4);
                        pos += 4 * sizeof(byte);

                        m_103_number_of_instances = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);

                        for (UInt32 I = 0; I < m_103_instance_active.Length && I < MAX_NUMBER_OF_INSTANCES; ++I)
                            m_103_instance_active[I] = block.GetTriBoolFromBitfield32(pos, I);
                        // Advances 8 bytes (4 × 2) past the active bitfield, so the error bitfield
                        // starts at offset +14.
                        pos += 4 * sizeof(UInt16);

                        for (UInt32 I = 0; I < m_103_instance_error.Length && I < MAX_NUMBER_OF_INSTANCES; I++)
                            m_103_instance_error[I] = block.GetTriBoolFromBitfield32(pos, I);
                        pos += 4 * sizeof(UInt16);

                        return SIZE;
                    }
                    else
                    {
                        // Format 5 and above, relative to the offset: status word at +0, then
                        // three Int16 values at +4, +6 and +8 for the 102 view. For the 103 view
                        // the offsets are instance count at +4, active bits at +6, error bits at
                        // +14 and operating mode at +22.
                        var pos = relative_address;

                        m_102_control_gear_failure = block.GetTriBoolFromBitfield16(pos, 0 + 0);
                        m_102_lamp_failure = block.GetTriBoolFromBitfield16(pos, 0 + 1);
                        m_102_battery_failure = block.GetTriBoolFromBitfield16(pos, 0 + 2);
                        pos += 4 * sizeof(byte);

                        m_102_operating_mode = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);
                        m_102_maximum_level = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);
                        m_102_minimum_level = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);

                        // Rewind again: in the 103 view the Int16 at +4 is the instance count
                        // rather than the 102 operating mode.
                        pos = relative_address;

                        m_103_application_controller_present = block.GetTriBoolFromBitfield16(pos, 0 + 0);
                        m_103_application_controller_always_active = block.GetTriBoolFromBitfield16(pos, 0 + 1);
                        m_103_application_controller_active = block.GetTriBoolFromBitfield16(pos, 0 + 2);
                        m_103_application_controller_error = block.GetTriBoolFromBitfield16(pos, 0 + 3);
                        m_103_input_device_error = block.GetTriBoolFromBitfield16(pos, 0 + 4);
                        pos += 4 * sizeof(byte);

                        m_103_number_of_instances = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);

                        for (UInt32 I = 0; I < m_103_instance_active.Length && I < MAX_NUMBER_OF_INSTANCES; ++I)
                            m_103_instance_active[I] = block.GetTriBoolFromBitfield32(pos, I);
                        pos += 4 * sizeof(UInt16);

                        for (UInt32 I = 0; I < m_103_instance_error.Length && I < MAX_NUMBER_OF_INSTANCES; ++I)
                            m_103_instance_error[I] = block.GetTriBoolFromBitfield32(pos, I);
                        pos += 4 * sizeof(UInt16);

                        // Read after both bitfields, at offset +22 (6 + 8 + 8), so the 103
                        // operating mode overlaps none of the 102 fields at +4 to +9.
                        m_103_operating_mode = block.GetInt16(pos);
                        pos += 2 * sizeof(byte);

                        return SIZE;
                    }
                }

                /// <summary>
                /// Appends one labelled entry per field of the view chosen by is_103_device, each
                /// name prefixed with data_base_string. The 103 view adds nine entries and the 102
                /// view adds seven. A null list is left alone and nothing is added. Values still at
                /// the Init markers (null or -1) are added as they are, so unread fields show up as
                /// those markers.
                /// </summary>
                public void AddXMLContent(bool is_103_device, String data_base_string, ref List<TimeElement.sData> xml_list)
                {
                    if (xml_list == null) return;

                    if (is_103_device)
                    {
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 input device error", m_103_input_device_error));
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 application controller present", m_103_application_controller_present));
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 application controller always active", m_103_application_controller_always_active));
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 application controller active", m_103_application_controller_active));
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 application controller error", m_103_application_controller_error));

                        xml_list.Add(new TimeElement.sData(data_base_string + "103 number of instances", m_103_number_of_instances));
                        // The whole nullable array is passed as one value rather than one entry
                        // per instance.
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 instance active", m_103_instance_active));
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 instance error", m_103_instance_error));
                        xml_list.Add(new TimeElement.sData(data_base_string + "103 operating mode", m_103_operating_mode));
                    }
                    else
                    {
                        xml_list.Add(new TimeElement.sData(data_base_string + "102 control gear failure", m_102_control_gear_failure));
                        xml_list.Add(new TimeElement.sData(data_base_string + "102 lamp failure", m_102_lamp_failure));
                        xml_list.Add(new TimeElement.sData(data_base_string + "102 battery failure", m_102_battery_failure));

                        xml_list.Add(new TimeElement.sData(data_base_string + "102 physical minimum level", m_102_physical_minimum_level));
                        xml_list.Add(new TimeElement.sData(data_base_string + "102 operating mode", m_102_operating_mode));
                        xml_list.Add(new TimeElement.sData(data_base_string + "102 maximum level", m_102_maximum_level));
                        xml_list.Add(new TimeElement.sData(data_base_string + "102 minimum level", m_102_minimum_level));
                    }
                }
            }

            #endregion

            #region Device Signal Quality

            /// <summary>
            /// Holds per-device answer quality as three statistics objects plus four byte counters.
            /// Unpack fills a different subset depending on the format.
            /// </summary>
            public class cDALIDeviceSignalQuality
            {
                /// <summary>
                /// Sizes the caller should advance by: 24 bytes of statistics in formats 0 and 1,
                /// plus 2 counter bytes in formats 2 to 4, plus 4 counter bytes in format 5.
                /// </summary>
                public const int SIZE__FORMAT_0 = 24;
                public const int SIZE__FORMAT_1 = 24;
                public const int SIZE__FORMAT_2 = 24 + 2;
                public const int SIZE__FORMAT_3 = 24 + 2;
                public const int SIZE__FORMAT_4 = 24 + 2;
                public const int SIZE__FORMAT_5 = 24 + 2 + 2;
                /// <summary>
                /// Equals SIZE__FORMAT_5, the largest layout.
                /// </summary>
                public const int SIZE = 28;



                public cStatNumberUInt8 m_signal_quality_all_answers_min = new cStatNumberUInt8();
                public cStatNumberUInt8 m_signal_quality_all_answers_max = new cStatNumberUInt8();
                public cStatNumberUInt8 m_signal_quality_all_answers_avg = new cStatNumberUInt8();
                public byte m_count_answers__ed2_transmitter_only_not_ok;
                public byte m_count_answers__ed2_receiver_not_ok;
                public byte m_count_errors;
                public byte m_count_timeouts;

                /// <summary>
                /// Counters reset to 0, not -1, so a counter the format does not carry reads as
                /// zero rather than as "unknown".
                /// </summary>
                public void Init()
                {
                    m_signal_quality_all_answers_min.Init();
                    m_signal_quality_all_answers_max.Init();
                    m_signal_quality_all_answers_avg.Init();
                    m_count_answers__ed2_transmitter_only_not_ok = 0;
                    m_count_answers__ed2_receiver_not_ok = 0;
                    m_count_errors = 0;
                    m_count_timeouts = 0;
                }

                /// <summary>
                /// Each statistics object unpacks itself at the running address and returns how
                /// many bytes it consumed, which moves the address on for the next one. init_before
                /// is passed down, so the nested objects are re-initialised together with this one.
                /// The method's own return value is a fixed size per format rather than the sum of
                /// what was read.
                /// </summary>
                public UInt32 Unpack(UInt16 unpack_format, UInt32 in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before)
                        Init();

                    var relative_address = in_block_address_offset;

                    // Formats 0 and 1 carry only the three statistics; all four counters stay at 0
                    // after Init.
                    if (unpack_format < 2)
                    {
                        relative_address += m_signal_quality_all_answers_min.Unpack(unpack_format, relative_address, block, init_before);
                        relative_address += m_signal_quality_all_answers_max.Unpack(unpack_format, relative_address, block, init_before);
                        relative_address += m_signal_quality_all_answers_avg.Unpack(unpack_format, relative_address, block, init_before);

                        return SIZE__FORMAT_0;
                    }
                    else if (2 <= unpack_format && unpack_format <= 4)
                    {
                        relative_address += m_signal_quality_all_answers_min.Unpack(unpack_format, relative_address, block, init_before);
                        relative_address += m_signal_quality_all_answers_max.Unpack(unpack_format, relative_address, block, init_before);
                        relative_address += m_signal_quality_all_answers_avg.Unpack(unpack_format, relative_address, block, init_before);
                        // Post-increment reads the byte and then advances, so errors and timeouts
                        // are the two bytes right after the statistics.
                        m_count_errors = block.GetUInt8(relative_address++);
                        m_count_timeouts = block.GetUInt8(relative_address++);

                        // Both branches return 26, the same value as SIZE__FORMAT_3 and
                        // SIZE__FORMAT_4, so each of formats 2 to 4 advances the caller by 26
                        // bytes.
                        if (unpack_format == 2)
                            return SIZE__FORMAT_2;
                        else
                            return SIZE__FORMAT_2;
                    }
                    else
                    {
                        // Format 5 and above read four counter bytes in the order
                        // transmitter-only-not-ok, receiver-not-ok, errors, timeouts, and advance
                        // the caller by 28.
                        relative_address += m_signal_quality_all_answers_min.Unpack(unpack_format, relative_address, block, init_before);
                        relative_address += m_signal_quality_all_answers_max.Unpack(unpack_format, relative_address, block, init_before);
                        relative_address += m_signal_quality_all_answers_avg.Unpack(unpack_format, relative_address, block, init_before);
                        m_count_answers__ed2_transmitter_only_not_ok = block.GetUInt8(relative_address++);
                        m_count_answers__ed2_receiver_not_ok = block.GetUInt8(relative_address++);
                        m_count_errors = block.GetUInt8(relative_address++);
                        m_count_timeouts = block.GetUInt8(relative_address++);

                        return SIZE__FORMAT_5;
                    }
                }

                /// <summary>
                /// Each statistics object adds its own entries under an extended prefix such as
                /// "all answers min - ", and four counter entries follow. All four counters are
                /// added even in formats that do not carry them, where they read 0.
                /// </summary>
                public void AddXMLContent(String data_base_string, ref List<TimeElement.sData> xml_list)
                {
                    if (xml_list == null) return;

                    m_signal_quality_all_answers_min.AddXMLContent(data_base_string + "all answers min - ", ref xml_list);
                    m_signal_quality_all_answers_max.AddXMLContent(data_base_string + "all answers max - ", ref xml_list);
                    m_signal_quality_all_answers_avg.AddXMLContent(data_base_string + "all answers avg - ", ref xml_list);

                    xml_list.Add(new TimeElement.sData(data_base_string + "count answers with ed2 transmitter only not ok", m_count_answers__ed2_transmitter_only_not_ok));
                    xml_list.Add(new TimeElement.sData(data_base_string + "count answers with ed2 receiver not ok", m_count_answers__ed2_receiver_not_ok));
                    xml_list.Add(new TimeElement.sData(data_base_string + "count errors", m_count_errors));
                    xml_list.Add(new TimeElement.sData(data_base_string + "count timeouts", m_count_timeouts));
                }
            }

            #endregion

            #region Enum


            /// <summary>
            /// Overall progress of a report; values fit in one byte, with the abort and completion
            /// states at the top of the range.
            /// </summary>
            public enum eReportLevel
            {
                REPORT_LEVEL__NOT_STARTED = 0x00,
                REPORT_LEVEL__STARTED = 0x01,
                REPORT_LEVEL__NUM_DEVICES_COMPLETED = 0x02,
                REPORT_LEVEL__USER_ABORTED = 0xFD,
                REPORT_LEVEL__ABORTED = 0xFE,
                REPORT_LEVEL__COMPLETED = 0xFF
            }

            /// <summary>
            /// Abort codes in the current numbering. Groups start at 0x00 (electrical and
            /// connection), 0x20 (bus), 0x40 (device counting and readout) and 0x80 (user aborts).
            /// </summary>
            public enum eReportAbortReason
            {
                ABORT_REASON__UNKNOWN = 0x00,
                ABORT_REASON__OVERVOLTAGE = 0x01,
                ABORT_REASON__WRONG_POLARITY = 0x02,
                ABORT_REASON__SHORTAGE = 0x03,
                ABORT_REASON__OVERLOAD = 0x04,
                ABORT_REASON__WIRE_LENGTH = 0x05,
                ABORT_REASON__CONNECTION_LOST = 0x06,
                ABORT_REASON__NO_DALI_BUS = 0x07,
                ABORT_REASON__INTERNAL_BPS_FAILED = 0x08,
                ABORT_REASON__BUS_TRAFFIC = 0x20,
                ABORT_REASON__BUS_COLLISION = 0x21,
                ABORT_REASON__BUS_BUSY_BEFORE_ACCESS = 0x22,
                ABORT_REASON__BUS_BUSY_WHILE_ACCESS = 0x23,
                ABORT_REASON__NO_FREE_102_SA_FOR_COUNTING_OR_QUERYING = 0x40,
                ABORT_REASON__NO_FREE_103_SA_FOR_COUNTING_OR_QUERYING = 0x41,
                ABORT_REASON__TOO_MANY_DEVICES_FOR_READOUT = 0x42,
                ABORT_REASON__TOO_MANY_DEVICES_FOR_COUNTING = 0x43,
                ABORT_REASON__BAD_DEVICE_ANSWERING = 0x44,
                ABORT_REASON__DALI_SESSION_ABORT = 0x45,
                ABORT_REASON__USER_ABORT_ON_STOP_REQUEST = 0x80,
                ABORT_REASON__USER_ABORT_ON_EXTERNAL_BPS_DETECTED = 0x81,
                ABORT_REASON__USER_ABORT_ON_MANUFACTURER_SPECIFIC_MODE_DETECTED = 0x82,
                ABORT_REASON__OTHER = 0xFF
            }

            /// <summary>
            /// Older abort code numbering with different values, so the same byte decodes
            /// differently between the two enums. For example 0x05 is CONNECTION_LOST here but
            /// WIRE_LENGTH in eReportAbortReason, and 0x21 is BUS_BUSY here but BUS_COLLISION
            /// there.
            /// </summary>
            private enum eReportAbortReason_FORMAT_LESS_5
            {
                ABORT_REASON__UNKNOWN = 0x00,
                ABORT_REASON__OVERVOLTAGE = 0x01,
                ABORT_REASON__WRONG_POLARITY = 0x02,
                ABORT_REASON__SHORTAGE = 0x03,
                ABORT_REASON__OVERLOAD = 0x04,
                ABORT_REASON__CONNECTION_LOST = 0x05,
                ABORT_REASON__BUS_TRAFFIC = 0x20,
                ABORT_REASON__BUS_BUSY = 0x21,
                ABORT_REASON__BUS_COLLISION = 0x22,
                ABORT_REASON__NO_FREE_102_SA_FOR_COUNTING_OR_QUERYING = 0x40,
                ABORT_REASON__NO_FREE_103_SA_FOR_COUNTING_OR_QUERYING = 0x41,
                ABORT_REASON__TOO_MANY_DEVICES_FOR_READOUT = 0x42,
                ABORT_REASON__OTHER = 0xFF
            }

            /// <summary>
            /// Error classes in the current numbering, which reserves 0x07, 0x0A and 0x0B.
            /// </summary>
            public enum eReportError_Class
            {
                MULTIPLE_DEVICE_CONFLICT_ERROR_CLASS = 0x00,
                MISSING_ANSWERS_CLASS = 0x01,
                SIGNAL_WARNING_CLASS = 0x02,
                SIGNAL_ERROR_CLASS = 0x03,
                DEVICE_ERROR_CLASS = 0x04,
                LAMP_ERROR_CLASS = 0x05,
                BATTERY_ERROR_CLASS = 0x06,
                RESERVED_ERROR_CLASS_7 = 0x07,
                BUTTON_ERROR_CLASS = 0x08,
                SENSOR_ERROR_CLASS = 0x09,
                RESERVED_ERROR_CLASS_10 = 0x0A,
                RESERVED_ERROR_CLASS_11 = 0x0B
            }

            /// <summary>
            /// Error classes for formats 0 and 1; the values do not line up with eReportError_Class
            /// (for example 0x00 is DEVICE_ERROR_CLASS here but
            /// MULTIPLE_DEVICE_CONFLICT_ERROR_CLASS there).
            /// </summary>
            public enum eReportError_Class_Format_0_1
            {
                DEVICE_ERROR_CLASS = 0x00,
                LAMP_ERROR_CLASS = 0x01,
                BATTERY_ERROR_CLASS = 0x02,
                INPUT_ERROR_CLASS = 0x03,
                BUTTON_ERROR_CLASS = 0x04,
                SENSOR_ERROR_CLASS = 0x05,
                SIGNAL_WARNING_CLASS = 0x06,
                SIGNAL_ERROR_CLASS = 0x07
            }

            /// <summary>
            /// Device classes in the current numbering: 0x02 to 0x07 cover control gear kinds, 0x08
            /// to 0x0B control device kinds, and 0x0F is the catch-all.
            /// </summary>
            public enum eReportDevice_Class
            {
                MULTIPLE_DEVICE_CONFLICT_CLASS = 0x00,
                CERTIFIED_CLASS = 0x01,
                UNSPECIFIC_CONTROL_GEAR_CLASS = 0x02,
                NORMAL_LAMP_CLASS = 0x03,
                EMERGENCY_CLASS = 0x04,
                COLOR_CLASS = 0x05,
                RESERVED_CLASS_6 = 0x06,
                RESERVED_CLASS_7 = 0x07,
                UNSPECIFIC_CONTROL_DEVICE_CLASS = 0x08,
                APPLICATION_CONTROLLER_ONLY_CLASS = 0x09,
                BUTTON_CLASS = 0x0A,
                SENSOR_CLASS = 0x0B,
                RESERVED_CLASS_12 = 0x0C,
                RESERVED_CLASS_13 = 0x0D,
                RESERVED_CLASS_14 = 0x0E,
                UNSPECIFIC_OTHER_CLASS = 0x0F
            }

            /// <summary>
            /// Device classes for formats 0 and 1, where the catch-all is 0xFF rather than 0x0F and
            /// button and sensor sit at 0x06 and 0x07.
            /// </summary>
            public enum eReportDevice_Class_Format_0_1
            {
                CERTIFIED_CLASS = 0x00,
                CONTROL_GEAR_CLASS = 0x01,
                CONTROL_DEVICE_CLASS = 0x02,
                NORMAL_LAMP_CLASS = 0x03,
                EMERGENCY_CLASS = 0x04,
                COLOR_CLASS = 0x05,
                BUTTON_CLASS = 0x06,
                SENSOR_CLASS = 0x07,
                UNSPECIFIC_CLASS = 0xFF
            }

            #endregion
        }

        #endregion

        #region Table of Content

        /// <summary>
        /// One 512-byte table-of-contents record: a 20-byte header (20 + 8 + 484 = 512), 8 bytes of
        /// counters, then reserved bytes. A record counts as valid only when its version pattern,
        /// timestamp, checksum and used-file count all pass IsValid.
        /// </summary>
        public class cReportFileTOC
        {
            public const UInt32 VERSION_PATTERN = 0x45564C01;
            public const int SIZE = 512;
            public const int HEADER_SIZE = 20;
            /// <summary>
            /// Covers exactly the two UInt32 counters m_next_free_file_index and
            /// m_number_of_used_files.
            /// </summary>
            public const int DATA_SIZE = 8;
            public const int RESERVED_DATA_SIZE = 484;

            public UInt32 m_toc_version;
            public Int32 m_toc_id;
            public byte m_toc_checksum;
            public UInt32 m_next_free_file_index;
            public UInt32 m_number_of_used_files;
            public cTimestamp m_toc_write_timestamp = new cTimestamp();
            /// <summary>
            /// Three reserved header bytes sit directly after the checksum byte and are included in
            /// the checksum.
            /// </summary>
            public byte[] m_reserved_toc_header = new byte[3];
            public byte[] m_reserved_toc_data = new byte[RESERVED_DATA_SIZE];

            /// <summary>
            /// A new record starts with version 0 and id -1, so it fails IsValid until real data is
            /// loaded.
            /// </summary>
            internal cReportFileTOC()
            {
                Init(-1);
            }

            internal void Init(int toc_id)
            {
                m_toc_version = 0;
                m_toc_id = toc_id;
                m_toc_write_timestamp.Init();
                m_toc_checksum = 0;
                m_reserved_toc_header[0] = 0;
                m_reserved_toc_header[1] = 0;
                m_reserved_toc_header[2] = 0;
                m_next_free_file_index = 0;
                m_number_of_used_files = 0;
                for (UInt32 I = 0; I < RESERVED_DATA_SIZE; I++)
                    m_reserved_toc_data[I] = 0;
            }

            /// <summary>
            /// An 8-bit sum, wrapping on overflow, of every byte of every field except
            /// m_toc_checksum itself. Byte order does not matter because only the sum is kept.
            /// Example: m_toc_id = -1 adds 0xFF four times, 0x3FC, which wraps to 0xFC.
            /// </summary>
            internal byte CalculateChecksum()
            {
                byte checksum = 0;

                checksum += (byte)(m_toc_version & 0x000000FF);
                checksum += (byte)((m_toc_version & 0x0000FF00) >> 8);
                checksum += (byte)((m_toc_version & 0x00FF0000) >> 16);
                checksum += (byte)((m_toc_version & 0xFF000000) >> 24);

                // m_toc_id is signed; masking each byte before the shift keeps a negative id
                // contributing its raw bytes, as in the -1 example.
                checksum += (byte)(m_toc_id & 0x000000FF);
                checksum += (byte)((m_toc_id & 0x0000FF00) >> 8);
                checksum += (byte)((m_toc_id & 0x00FF0000) >> 16);
                checksum += (byte)((m_toc_id & 0xFF000000) >> 24);

                // All eight bytes of the 64-bit timestamp are summed, independent of how many
                // bytes the timestamp occupies when unpacked.
                checksum += (byte)(m_toc_write_timestamp.m_timestamp & 0x00000000000000FF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0x000000000000FF00) >> 8);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0x0000000000FF0000) >> 16);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0x00000000FF000000) >> 24);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0x000000FF00000000) >> 32);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0x0000FF0000000000) >> 40);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0x00FF000000000000) >> 48);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp & 0xFF00000000000000) >> 56);

                checksum += m_reserved_toc_header[0];
                checksum += m_reserved_toc_header[1];
                checksum += m_reserved_toc_header[2];

                checksum += (byte)(m_next_free_file_index & 0x000000FF);
                checksum += (byte)((m_next_free_file_index & 0x0000FF00) >> 8);
                checksum += (byte)((m_next_free_file_index & 0x00FF0000) >> 16);
                checksum += (byte)((m_next_free_file_index & 0xFF000000) >> 24);

                checksum += (byte)(m_number_of_used_files & 0x000000FF);
                checksum += (byte)((m_number_of_used_files & 0x0000FF00) >> 8);
                checksum += (byte)((m_number_of_used_files & 0x00FF0000) >> 16);
                checksum += (byte)((m_number_of_used_files & 0xFF000000) >> 24);

                for (UInt32 I = 0; I < m_reserved_toc_data.Length; I++)
                    checksum += m_reserved_toc_data[I];

                return checksum;
            }

            /// <summary>
            /// Valid only when the version equals VERSION_PATTERN, the timestamp is non-zero, the
            /// stored checksum matches a fresh CalculateChecksum, and the used-file count does not
            /// exceed max_number. A record that is all zeros fails on the version check.
            /// </summary>
            public bool IsValid(UInt32 max_number)
            {
                if (m_toc_version != VERSION_PATTERN
                    || m_toc_write_timestamp.m_timestamp == 0
                    || m_toc_checksum != CalculateChecksum()
                    || m_number_of_used_files > max_number
                ) return false;

                return true;
            }

            /// <summary>
            /// Reads the record at in_block_address_offset in this order: version at +0, id at +4,
            /// the timestamp from +8 (advancing by whatever size its Unpack returns), then checksum
            /// and three reserved bytes, then the two UInt32 counters, then the 484 reserved bytes.
            /// The order must match CalculateChecksum's inputs for IsValid to pass.
            /// </summary>
            internal void UpdateFromMemoryBlock(UInt32 in_block_address_offset, cMemoryBlock sd_card_block)
            {
                var relative_block_address = in_block_address_offset;

                m_toc_version = sd_card_block.GetUInt32(0 * (UInt32)sizeof(UInt32) + relative_block_address);
                m_toc_id = sd_card_block.GetInt32(1 * (UInt32)sizeof(Int32) + relative_block_address);
                relative_block_address += 2 * (UInt32)sizeof(UInt32);
                // The timestamp's own Unpack reports its size, so every later offset depends on
                // that return value.
                relative_block_address += m_toc_write_timestamp.Unpack(false, relative_block_address, sd_card_block);
                m_toc_checksum = sd_card_block.GetUInt8(0 * (UInt32)sizeof(byte) + relative_block_address);
                m_reserved_toc_header[0] = sd_card_block.GetUInt8(1 * (UInt32)sizeof(byte) + relative_block_address);
                m_reserved_toc_header[1] = sd_card_block.GetUInt8(2 * (UInt32)sizeof(byte) + relative_block_address);
                m_reserved_toc_header[2] = sd_card_block.GetUInt8(3 * (UInt32)sizeof(byte) + relative_block_address);
                relative_block_address += 4 * (UInt32)sizeof(byte);
                m_next_free_file_index = sd_card_block.GetUInt32(0 * (UInt32)sizeof(UInt32) + relative_block_address);
                m_number_of_used_files = sd_card_block.GetUInt32(1 * (UInt32)sizeof(UInt32) + relative_block_address);
                relative_block_address += 2 * (UInt32)sizeof(UInt32);
                for (UInt32 I = 0; I < m_reserved_toc_data.Length; I++)
                    m_reserved_toc_data[I] = sd_card_block.GetUInt8(I + relative_block_address);
                relative_block_address += (UInt32)m_reserved_toc_data.Length;
            }

            /// <summary>
            /// Returns 28 zero bytes (header plus counters). The reserved 484 bytes are not part of
            /// this list, and a record decoded from these zeros has version 0 and so fails IsValid.
            /// </summary>
            internal static List<byte> GetInitialData()
            {
                var byte_list = new List<byte>();

                for (int I = 0; I < HEADER_SIZE + DATA_SIZE; ++I) byte_list.Add(0);

                return byte_list;
            }

            /// <summary>
            /// Looks only at the two counters; version, id and timestamp are ignored, so a record
            /// can be valid and still count as initial when both counters are zero.
            /// </summary>
            internal bool IsInitialData()
            {
                var result = true;

                if (m_next_free_file_index != 0) result = false;
                if (m_number_of_used_files != 0) result = false;

                return result;
            }
        }

        #endregion

        #region Table

        #region TOC / Meta Data / Report File Table

        public partial class cReportFileTable
        {
            /// <summary>
            /// The table's total span is the three section sizes added together: 2048 + 4192256 +
            /// 8585740288.
            /// </summary>
            public const UInt64 BASE_ADDRESS = 0;
            public const UInt64 TABLE_SIZE = 2048 + 4192256 + 8585740288;
            /// <summary>
            /// 0xFFE0 is 65504 report slots. The metadata space 2096128 is 65504 × 32-byte entries
            /// and the content space 4292870144 is 65504 × 65536-byte files; each section size is
            /// twice its space.
            /// </summary>
            public const Int32 MAX_NUM_REPORT_FILES = 0xFFE0;
            public const Int32 MAX_NUM_REPORT_FILES_RESERVED = 0xFFE0;

            public bool m_valid;
            /// <summary>
            /// When set, validity no longer depends on a TOC; see SetValid and IsValid.
            /// </summary>
            public bool m_loaded_from_file;

            public const Int32 TABLE_INFO__NUM_TOC = 4;
            /// <summary>
            /// 2048 bytes hold the four 512-byte TOC records, which use the whole section.
            /// </summary>
            public const UInt64 TABLE_INFO_SPACE = 2048;
            public const UInt64 TABLE_INFO_SPACE_RESERVED = 0;
            public const UInt64 TABLE_INFO_SECTION_SIZE = 2048;
            /// <summary>
            /// Several TOC copies are kept; GetLatestTOC chooses among them by checksum validity
            /// and timestamp.
            /// </summary>
            public cReportFileTOC[] m_table_info = new cReportFileTOC[TABLE_INFO__NUM_TOC];

            public const UInt64 TABLE_META_SPACE = 2096128;
            public const UInt64 TABLE_META_SPACE_RESERVED = 2096128;
            public const UInt64 TABLE_META_SECTION_SIZE = 4192256;
            public cReportFileMeta[] m_meta = new cReportFileMeta[MAX_NUM_REPORT_FILES];

            public const UInt64 TABLE_CONTENT__FILE_SIZE = 65536;
            public const UInt64 TABLE_CONTENT__FILES_SPACE = 4292870144;
            public const UInt64 TABLE_CONTENT__FILES_SPACE_RESERVED = 4292870144;
            public const UInt64 TABLE_CONTENT__FILES_SPACE_SECTION_SIZE = 8585740288;
            public cProbitFramework.cReportFile m_loaded_report = new cProbitFramework.cReportFile();


            /// <summary>
            /// Runs Init so that every array slot holds an object from the start; GetLatestTOC
            /// calls IsValid on each TOC slot without a null check.
            /// </summary>
            internal cReportFileTable()
            {
                Init(loaded_from_file: false);
            }

            /// <summary>
            /// Existing TOC, metadata and report objects are reset in place, and only null slots
            /// get new objects. After this the table is invalid, and each TOC has id -1 and version
            /// 0.
            /// </summary>
            internal void Init(bool loaded_from_file = false)
            {
                m_valid = false;
                m_loaded_from_file = loaded_from_file;
                for (int I = 0; I < m_table_info.Length; ++I)
                {
                    if (m_table_info[I] == null)
                        m_table_info[I] = new cProbitFramework.cReportFileTOC();
                    else
                        m_table_info[I].Init(-1);
                }
                for (int I = 0; I < m_meta.Length; ++I)
                {
                    if (m_meta[I] == null)
                        m_meta[I] = new cProbitFramework.cReportFileMeta();
                    else
                        m_meta[I].Init();
                }
                if (m_loaded_report == null)
                    m_loaded_report = new cProbitFramework.cReportFile();
                else
                    m_loaded_report.Init();
            }

            /// <summary>
            /// Setting valid succeeds outright for a file-loaded table. Otherwise the flag becomes
            /// true only if at least one TOC passes its checks, so asking for valid can still leave
            /// the table invalid.
            /// </summary>
            public void SetValid(bool set_to_valid)
            {
                if (set_to_valid)
                {
                    if (m_loaded_from_file)
                    {
                        m_valid = true;
                        return;
                    }

                    m_valid = (null != GetLatestTOC());
                }
                else
                {
                    m_valid = false;
                }
            }

            /// <summary>
            /// Rechecks the TOCs on every call rather than trusting m_valid alone, so TOC data
            /// changed after SetValid can make this return false.
            /// </summary>
            public bool IsValid()
            {
                if (!m_valid) return false;

                if (m_loaded_from_file) return true;

                if (null == GetLatestTOC()) return false;

                return true;
            }

            #region Table

            /// <summary>
            /// relative_block_address is a 512-byte block index, and sd_card_block holds that
            /// block's contents at offset 0. Blocks 0 to 3 each fill one TOC, and blocks from 4 on
            /// fill 16 metadata entries of 32 bytes each. Blocks in the content section are
            /// ignored. Example: block 6 gives meta_index 2 and fills entries 32 to 47 from block
            /// offsets 0, 32, …, 480.
            /// </summary>
            internal void UpdateFromMemoryBlock(UInt32 relative_block_address, cMemoryBlock sd_card_block)
            {
                var address = relative_block_address * 512u;

                if (address < TABLE_INFO_SECTION_SIZE)
                {
                    var index = relative_block_address;
                    // address < 2048 already implies an index below 4, so this only restates the
                    // TOC count as a bound.
                    if (index < TABLE_INFO__NUM_TOC)
                    {
                        m_table_info[index].UpdateFromMemoryBlock(0, sd_card_block);
                    }
                }
                else if (address < (TABLE_INFO_SECTION_SIZE + TABLE_META_SECTION_SIZE))
                {
                    var meta_index = relative_block_address - (UInt32)(TABLE_INFO_SECTION_SIZE / 512);
                    var elements_per_block = 512 / 32;
                    var index = (int)meta_index * elements_per_block;
                    // The bound stops at the last full group of 16 inside the 65504 entries, i.e.
                    // meta_index up to 4093 (block 4097). Later blocks in the metadata section
                    // fall in its reserved half and are skipped.
                    if ((index + elements_per_block) <= m_meta.Length)
                    {
                        for (int I = 0; I < elements_per_block; ++I)
                        {
                            if (m_meta[index + I] == null) m_meta[index + I] = new cReportFileMeta();
                            m_meta[index + I].UpdateFromMemoryBlock((UInt32)(I * 32), sd_card_block);
                        }
                    }
                }
            }

            #endregion

            #region TOC

            /// <summary>
            /// Returns the TOC with the greatest write timestamp among those passing
            /// IsValid(max_number), or null if none passes. Because the comparison is strictly
            /// greater, a tie keeps the lower-indexed copy.
            /// </summary>
            private cReportFileTOC GetLatestTOC(UInt32 max_number = MAX_NUM_REPORT_FILES)
            {
                cProbitFramework.cReportFileTOC retval = null;

                for (int I = 0; I < m_table_info.Length; ++I)
                {
                    if (m_table_info[I].IsValid(max_number))
                    {
                        if (retval == null)
                            retval = m_table_info[I];
                        else
                        {
                            if (m_table_info[I].m_toc_write_timestamp.m_timestamp > retval.m_toc_write_timestamp.m_timestamp)
                                retval = m_table_info[I];
                        }
                    }
                }

                return retval;
            }

            /// <summary>
            /// Reports zero both when no TOC is valid and when the newest valid TOC records no used
            /// files.
            /// </summary>
            public UInt32 GetNumberOfAvailableReports()
            {
                var toc = GetLatestTOC();

                if (toc != null)
                    return toc.m_number_of_used_files;
                else
                    return 0;
            }

            #endregion
        }

        #endregion

        #endregion
    }
}
