/*
 * Decodes DALI world status records from a cMemoryBlock into plain fields and exports them as
 * labelled name/value entries. For each type, Init resets the fields. Unpack then reads from a
 * given offset in the layout chosen by the format number, delegating to nested statistic and scope
 * objects in order and moving a running offset forward by each size they return. It returns the
 * fixed record size for that format so the caller can step to the next record. AddXMLContent
 * appends every field to a list, prefixing each label, while cScopeData classifies a capture as DC
 * or AC and cDALIMemBank0 keeps the format it unpacked so IsValid knows whether to test its
 * validity bits.
 */
namespace ProbitBench.ProbitFramework
{
    using System.Collections.Generic;

    internal static partial class cProbitFramework
    {
        public partial class cReportFile
        {
            /// <summary>
            /// DALI World Status
            /// based on struct unit8 DALI_world_status (DALI_world_status.c of Eval_App SW)
            /// called by Eval_App.exe: DALI_World_Status_Monitor.h/.c <-> DALI_World_Monitor(), query_ballast_status()
            /// </summary>
            public partial class cDALIWorld
            {
                /// <summary>
                /// Clamps the device count held in m_num_devices to at most 128: 200 found devices
                /// report 128 accessible, 40 report 40. GetNumberOfFoundDevices below returns the
                /// unclamped count.
                /// </summary>
                public uint GetNumberOfAccessibleDevices()
                {
                    if (this.m_num_devices < 128)
                    {
                         return this.m_num_devices;
                    }
                    return 128;
                }

                public uint GetNumberOfFoundDevices()
                {
                    return this.m_num_devices;
                }
            }

            /// <summary>
            /// DALI World Signal Quality
            /// based on struct DALI_Worldsignal_Quality_S (DALI_World_Status.h @ Eval_App SW)
            /// called by Eval_App.exe: DALI_World_Status_Monitor.h/.c <-> DALI_World_Monitor(), query_signal_quality(), DALI_World_Vectorscope()
            /// </summary>
            public class cDALIWorldSignalQuality
            {
                /// <summary>
                /// Formats 0 through 3 share a fixed 72-byte record. Unpack returns these constants
                /// rather than the bytes it actually advanced, so the caller moves to the next
                /// record by this fixed amount whatever the nested readers consumed.
                /// </summary>
                public const int SIZE__FORMAT_0 =  72; // common first part (matching format 0&1), 8/16/32 Bit
                public const int SIZE__FORMAT_1 =  72; // common first part (matching format 0&1), 8/16/32 Bit
                public const int SIZE__FORMAT_2 =  72; // common first part (matching format 0&1), 8/16/32 Bit
                public const int SIZE__FORMAT_3 =  72; // common first part (matching format 0&1), 8/16/32 Bit
                /// <summary>
                /// With cScopeData.SIZE at 1024, format 4 is 72 + 1024 = 1096 bytes and format 5 is
                /// 72 + 24 + 1024 = 1120 bytes. The full layout used for every other format above 5
                /// is 72 + 24 + 2 * 1024 = 2144 bytes, one scope slot per scope.
                /// </summary>
                public const int SIZE__FORMAT_4 = 72 + cScopeData.SIZE; // 8/16/32 Bit
                public const int SIZE__FORMAT_5 = 72 + 24 + cScopeData.SIZE; // 8/16/32 Bit
                public const int SIZE           = 72 + 24 + 2 * cScopeData.SIZE; // 8/16/32 Bit

                /// <summary>
                /// Bit masks for the 16-bit physical-error word decoded from format 5 on. Formats 3
                /// and 4 test literal masks with their own bit meanings instead.
                /// </summary>
                public const ushort PHYSICAL_ERROR__OVERVOLTAGE_FLAG           = 0x0001;
                public const ushort PHYSICAL_ERROR__WRONG_POLARITY_FLAG        = 0x0002;
                public const ushort PHYSICAL_ERROR__SHORTAGE_FLAG              = 0x0004;
                public const ushort PHYSICAL_ERROR__OVERLOAD_FLAG              = 0x0008;
                public const ushort PHYSICAL_ERROR__WIRE_LENGTH_FLAG           = 0x0010;
                public const ushort PHYSICAL_ERROR__CONNECTION_LOST_FLAG       = 0x0020;
                public const ushort PHYSICAL_ERROR__NO_DALI_BUS_FLAG           = 0x0040;
                public const ushort PHYSICAL_ERROR__INTERNAL_BPS_FAILED_FLAG   = 0x0080;

                /// <summary>
                /// Bit masks for the 16-bit signal-error word decoded from format 5 on. In formats
                /// 3 and 4 bit 0x0002 is read as bus busy before access rather than as bus traffic
                /// while session.
                /// </summary>
                public const ushort SIGNAL_ERROR__BUS_TRAFFIC_FLAG             = 0x0001;
                public const ushort SIGNAL_ERROR__BUS_TRAFFIC_WHILE_SESSION_FLAG = 0x0002;
                public const ushort SIGNAL_ERROR__BUS_COLLISION_FLAG           = 0x0004;
                public const ushort SIGNAL_ERROR__BUS_BUSY_BEFORE_ACCESS_FLAG  = 0x0008;
                public const ushort SIGNAL_ERROR__BUS_BUSY_WHILE_ACCESS_FLAG   = 0x0010;

                // Source from PA_structures.h @ Eval_App.
                public cStatNumberInt32 m_idle_voltage                    = new cStatNumberInt32();
                public cStatNumberInt32 m_low_voltage                     = new cStatNumberInt32();
                public cStatNumberInt32 m_bus_current_usage               = new cStatNumberInt32();
                /// <summary>
                /// Init sets all six bit timing values to 255. Formats 0 to 4 overwrite the min and
                /// max pairs only when the matching statistic counted samples, so 255 remains when
                /// none were counted. The avg pair is filled only by format 5 and the full layout.
                /// </summary>
                public byte m_bit_timing_quality_of_all_min_min;
                public byte m_bit_timing_quality_of_all_min_max;
                public byte m_bit_timing_quality_of_all_avg_min;
                public byte m_bit_timing_quality_of_all_avg_max;
                public byte m_bit_timing_quality_of_all_max_min;
                public byte m_bit_timing_quality_of_all_max_max;
                /// <summary>
                /// These counters are read only by format 5 and the full layout, so earlier formats
                /// leave them at 0 when init_before is true.
                /// </summary>
                public uint m_count_answers_of_all                        = 0;
                public uint m_count_answers_of_all__ed2_transmitter_only_not_ok = 0;
                public uint m_count_answers_of_all__ed2_receiver_not_ok   = 0;
                public uint m_count_errors_of_all                         = 0;
                public uint m_count_timeouts_of_all                       = 0;
                /// <summary>
                /// Formats 0 to 2 derive this code from a bool and an int32, while later formats
                /// read it directly as a byte.
                /// </summary>
                private byte m_internal_bps_setup_used                    = 0; // 0..off, 1..on with Address Setup, 2..on with Address Fix
                /// <summary>
                /// Each format fills a different subset of flags. Formats 0 to 2 set overvoltage,
                /// wrong polarity and overload. Formats 3 and 4 add shortage, connection lost and
                /// three signal flags. Format 5 adds wire length and the remaining two signal
                /// flags, and only the full layout sets no DALI bus. Flags a format does not decode
                /// stay false after Init.
                /// </summary>
                public bool m_physical_error_occured__overvoltage         = false;
                public bool m_physical_error_occured__wrong_polarity      = false;
                public bool m_physical_error_occured__shortage            = false;
                public bool m_physical_error_occured__overload            = false;
                public bool m_physical_error_occured__wire_length         = false;
                public bool m_physical_error_occured__connection_lost     = false;
                public bool m_physical_error_occured__no_dali_bus         = false;
                public bool m_signal_error_occured__bus_traffic           = false;
                public bool m_signal_error_occured__bus_traffic_while_session = false;
                public bool m_signal_error_occured__bus_collision         = false;
                public bool m_signal_error_occured__bus_busy_before_access = false;
                public bool m_signal_error_occured__bus_busy_while_access = false;
                /// <summary>
                /// Scope 1 is filled by format 4, format 5 and the full layout, scope 2 only by the
                /// full layout.
                /// </summary>
                public cScopeData m_scope_1_data                          = new cScopeData();
                public cScopeData m_scope_2_data                          = new cScopeData();

                /// <summary>
                /// Resets every field, including the nested statistics and both scope blocks. This
                /// matters because each format writes only a subset of fields, and anything not
                /// written keeps whatever value it had before.
                /// </summary>
                public void Init()
                {
                    this.m_idle_voltage.Init();
                    this.m_low_voltage.Init();
                    this.m_bus_current_usage.Init();
                    this.m_bit_timing_quality_of_all_min_min           = byte.MaxValue;
                    this.m_bit_timing_quality_of_all_min_max           = byte.MaxValue;
                    this.m_bit_timing_quality_of_all_avg_min           = byte.MaxValue;
                    this.m_bit_timing_quality_of_all_avg_max           = byte.MaxValue;
                    this.m_bit_timing_quality_of_all_max_min           = byte.MaxValue;
                    this.m_bit_timing_quality_of_all_max_max           = byte.MaxValue;
                    this.m_count_answers_of_all = 0;
                    this.m_count_answers_of_all__ed2_transmitter_only_not_ok = 0;
                    this.m_count_answers_of_all__ed2_receiver_not_ok   = 0;
                    this.m_count_errors_of_all                         = 0;
                    this.m_count_timeouts_of_all                       = 0;
                    this.m_internal_bps_setup_used                     = 0;
                    this.m_physical_error_occured__overvoltage         = false;
                    this.m_physical_error_occured__wrong_polarity      = false;
                    this.m_physical_error_occured__shortage            = false;
                    this.m_physical_error_occured__overload            = false;
                    this.m_physical_error_occured__wire_length         = false;
                    this.m_physical_error_occured__connection_lost     = false;
                    this.m_physical_error_occured__no_dali_bus         = false;
                    this.m_signal_error_occured__bus_traffic           = false;
                    this.m_signal_error_occured__bus_traffic_while_session = false;
                    this.m_signal_error_occured__bus_collision         = false;
                    this.m_signal_error_occured__bus_busy_before_access = false;
                    this.m_signal_error_occured__bus_busy_while_access = false;
                    this.m_scope_1_data.Init();
                    this.m_scope_2_data.Init();
                }

                /// <summary>
                /// Decodes one record starting at in_block_address_offset, choosing the layout from
                /// unpack_format: 0 to 2, 3, 4, 5, or the full layout for any other value. base_act
                /// walks forward as each nested part returns its size. The result is the fixed size
                /// constant for the format, not base_act minus the start offset, so callers advance
                /// by the record size.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    // When init_before is false, fields this format does not write keep their
                    // earlier values, and the flag is passed on so nested Unpack calls skip their
                    // reset too.
                    if (init_before) { this.Init(); }
                    // base_act is the running read position and starts at the record's offset
                    // within block.
                    uint base_act = in_block_address_offset;

                    // The idle voltage, low voltage and bus current statistics come first in every
                    // format, and the sizes their Unpack returns place all later reads.
                    base_act += this.m_idle_voltage.Unpack(unpack_format, base_act, block, init_before);
                    base_act += this.m_low_voltage.Unpack(unpack_format, base_act, block, init_before);
                    base_act += this.m_bus_current_usage.Unpack(unpack_format, base_act, block, init_before);

                    // Formats 0, 1 and 2 share this layout: two byte statistics for bit timing,
                    // then four one-byte bools and an int32 at fixed offsets from base_act.
                    if (unpack_format <= 2)
                    {
                        // min_min, min_max, max_min, max_max
                        cStatNumberUInt8 dali_ed2_bits_min = new cStatNumberUInt8();
                        // These are temporary statistics. Only their min and max are copied into
                        // the fields, and only when their counter is positive.
                        cStatNumberUInt8 dali_ed2_bits_max = new cStatNumberUInt8();
                        base_act += dali_ed2_bits_min.Unpack(unpack_format, base_act, block, init_before);
                        base_act += dali_ed2_bits_max.Unpack(unpack_format, base_act, block, init_before);
                        if (dali_ed2_bits_min.m_number_counter > 0)
                        {
                            this.m_bit_timing_quality_of_all_min_min = dali_ed2_bits_min.m_number_min;
                            this.m_bit_timing_quality_of_all_min_max = dali_ed2_bits_min.m_number_max;
                        }
                        if (dali_ed2_bits_max.m_number_counter > 0)
                        {
                            this.m_bit_timing_quality_of_all_max_min = dali_ed2_bits_max.m_number_min;
                            this.m_bit_timing_quality_of_all_max_max = dali_ed2_bits_max.m_number_max;
                        }

                        // flags (see DALI_World_Status_Monitor.c / Eval_App SW)
                        this.m_physical_error_occured__overvoltage         = block.GetBool(base_act);
                        // The four bools sit at base_act + 0 to + 3, which is why the int32 is
                        // read at + 4.
                        this.m_physical_error_occured__wrong_polarity      = block.GetBool(1 + base_act);
                        this.m_physical_error_occured__overload            = block.GetBool(2 + base_act);
                        bool internal_bps_used                             = block.GetBool(3 + base_act);
                        int internal_bps_setup                             = block.GetInt32(4 + base_act);
                        // The bool and the int32 together give the setup code. Not used gives 0,
                        // used with setup 0 gives 1, and used with any other value gives 2; for
                        // example, used with setup 5 stores 2.
                        this.m_internal_bps_setup_used                     = (!internal_bps_used) ? (byte)0 : ((internal_bps_setup == 0) ? (byte)1 : (byte)2);

                        // Returns 72 even though base_act was never moved past the flag bytes. The
                        // caller relies on this constant to find the next record.
                        return SIZE__FORMAT_0;
                    }

                    // Format 3 reads the same two bit timing statistics, then a setup byte at
                    // base_act followed by two 16-bit flag words at + 1 and + 3.
                    if (unpack_format == 3)
                    {
                        // min_min, min_max, max_min, max_max
                        cStatNumberUInt8 dali_ed2_bits_min = new cStatNumberUInt8();
                        cStatNumberUInt8 dali_ed2_bits_max = new cStatNumberUInt8();
                        base_act += dali_ed2_bits_min.Unpack(unpack_format, base_act, block, init_before);
                        base_act += dali_ed2_bits_max.Unpack(unpack_format, base_act, block, init_before);
                        if (dali_ed2_bits_min.m_number_counter > 0)
                        {
                            this.m_bit_timing_quality_of_all_min_min = dali_ed2_bits_min.m_number_min;
                            this.m_bit_timing_quality_of_all_min_max = dali_ed2_bits_min.m_number_max;
                        }
                        if (dali_ed2_bits_max.m_number_counter > 0)
                        {
                            this.m_bit_timing_quality_of_all_max_min = dali_ed2_bits_max.m_number_min;
                            this.m_bit_timing_quality_of_all_max_max = dali_ed2_bits_max.m_number_max;
                        }

                        // Unlike formats 0 to 2, the setup code is stored as a raw byte here.
                        this.m_internal_bps_setup_used = block.GetUInt8(base_act);

                        // flags (see DALI_World_Status_Monitor.c / Eval_App SW)
                        ushort flags_physical                               = block.GetUInt16(sizeof(byte) + base_act);
                        this.m_physical_error_occured__overvoltage          = (flags_physical & 0x0001) != 0;
                        this.m_physical_error_occured__wrong_polarity       = (flags_physical & 0x0002) != 0;
                        this.m_physical_error_occured__shortage             = (flags_physical & 0x0004) != 0;
                        this.m_physical_error_occured__overload             = (flags_physical & 0x0008) != 0;
                        // In this format bit 0x0010 is connection lost, whereas from format 5 on
                        // that bit means wire length and connection lost is 0x0020.
                        this.m_physical_error_occured__connection_lost      = (flags_physical & 0x0010) != 0;
                        ushort flags_signal                                 = block.GetUInt16(sizeof(byte) + sizeof(ushort) + base_act);
                        this.m_signal_error_occured__bus_traffic            = (flags_signal & 0x0001) != 0;
                        // In this format bit 0x0002 means bus busy before access, and busy before
                        // access is 0x0008 from format 5 on.
                        this.m_signal_error_occured__bus_busy_before_access = (flags_signal & 0x0002) != 0;
                        this.m_signal_error_occured__bus_collision          = (flags_signal & 0x0004) != 0;

                        return SIZE__FORMAT_3;
                    }

                    // Format 4 repeats format 3's reads exactly, then skips ahead and appends one
                    // scope block.
                    if (unpack_format == 4)
                    {
                        // min_min, min_max, max_min, max_max
                        cStatNumberUInt8 dali_ed2_bits_min = new cStatNumberUInt8();
                        cStatNumberUInt8 dali_ed2_bits_max = new cStatNumberUInt8();
                        base_act += dali_ed2_bits_min.Unpack(unpack_format, base_act, block, init_before);
                        base_act += dali_ed2_bits_max.Unpack(unpack_format, base_act, block, init_before);
                        if (dali_ed2_bits_min.m_number_counter > 0)
                        {
                            this.m_bit_timing_quality_of_all_min_min = dali_ed2_bits_min.m_number_min;
                            this.m_bit_timing_quality_of_all_min_max = dali_ed2_bits_min.m_number_max;
                        }
                        if (dali_ed2_bits_max.m_number_counter > 0)
                        {
                            this.m_bit_timing_quality_of_all_max_min = dali_ed2_bits_max.m_number_min;
                            this.m_bit_timing_quality_of_all_max_max = dali_ed2_bits_max.m_number_max;
                        }

                        this.m_internal_bps_setup_used = block.GetUInt8(base_act);

                        // flags (see DALI_World_Status_Monitor.c / Eval_App SW)
                        ushort flags_physical                               = block.GetUInt16(sizeof(byte) + base_act);
                        this.m_physical_error_occured__overvoltage          = (flags_physical & 0x0001) != 0;
                        this.m_physical_error_occured__wrong_polarity       = (flags_physical & 0x0002) != 0;
                        this.m_physical_error_occured__shortage             = (flags_physical & 0x0004) != 0;
                        this.m_physical_error_occured__overload             = (flags_physical & 0x0008) != 0;
                        this.m_physical_error_occured__connection_lost      = (flags_physical & 0x0010) != 0;
                        ushort flags_signal                                 = block.GetUInt16(sizeof(byte) + sizeof(ushort) + base_act);
                        this.m_signal_error_occured__bus_traffic            = (flags_signal & 0x0001) != 0;
                        this.m_signal_error_occured__bus_busy_before_access = (flags_signal & 0x0002) != 0;
                        this.m_signal_error_occured__bus_collision          = (flags_signal & 0x0004) != 0;
                        // new in _f4:
                        base_act += 8;

                        // Scope 1 decodes its format 4 layout here, and its returned 1024 moves
                        // base_act past the scope slot.
                        base_act += this.m_scope_1_data.Unpack(unpack_format, base_act, block, init_before);

                        // 72 + 1024 = 1096 bytes; scope 2 is left as Init set it.
                        return SIZE__FORMAT_4;
                    }

                    // From format 5 on, the bit timing values are six raw bytes rather than two
                    // statistics, so the avg pair is filled as well.
                    if (unpack_format == 5)
                    {
                        // min_min, min_max, max_min, max_max
                        this.m_bit_timing_quality_of_all_min_min = block.GetUInt8(base_act + sizeof(byte) * 0);
                        this.m_bit_timing_quality_of_all_min_max = block.GetUInt8(base_act + sizeof(byte) * 1);
                        this.m_bit_timing_quality_of_all_avg_min = block.GetUInt8(base_act + sizeof(byte) * 2);
                        this.m_bit_timing_quality_of_all_avg_max = block.GetUInt8(base_act + sizeof(byte) * 3);
                        this.m_bit_timing_quality_of_all_max_min = block.GetUInt8(base_act + sizeof(byte) * 4);
                        this.m_bit_timing_quality_of_all_max_max = block.GetUInt8(base_act + sizeof(byte) * 5);
                        // Unlike formats 0 to 4, this layout moves base_act after each group, so
                        // each following read is relative to the moved offset.
                        base_act += sizeof(byte) * 6;

                        // message and error counter
                        this.m_count_answers_of_all = block.GetUInt32(base_act + sizeof(uint) * 0);
                        // The five counters follow at 4-byte steps in fixed order: all answers,
                        // answers with transmitter not ok, answers with receiver not ok, errors,
                        // timeouts.
                        this.m_count_answers_of_all__ed2_transmitter_only_not_ok = block.GetUInt32(base_act + sizeof(uint) * 1);
                        this.m_count_answers_of_all__ed2_receiver_not_ok = block.GetUInt32(base_act + sizeof(uint) * 2);
                        this.m_count_errors_of_all = block.GetUInt32(base_act + sizeof(uint) * 3);
                        this.m_count_timeouts_of_all = block.GetUInt32(base_act + sizeof(uint) * 4);
                        // Five 32-bit counters take 20 bytes.
                        base_act += sizeof(uint) * 5;

                        // bps (address setup/fix)
                        this.m_internal_bps_setup_used = block.GetUInt8(base_act);
                        base_act += sizeof(byte);

                        // flags (see DALI_World_Status_Monitor.c / Eval_App SW)
                        ushort flags_physical                               = block.GetUInt16(base_act);
                        // Only six physical bits are tested here. NO_DALI_BUS, 0x0040, is decoded
                        // only by the full layout.
                        this.m_physical_error_occured__overvoltage          = (flags_physical & PHYSICAL_ERROR__OVERVOLTAGE_FLAG)         != 0;
                        this.m_physical_error_occured__wrong_polarity       = (flags_physical & PHYSICAL_ERROR__WRONG_POLARITY_FLAG)      != 0;
                        this.m_physical_error_occured__shortage             = (flags_physical & PHYSICAL_ERROR__SHORTAGE_FLAG)            != 0;
                        this.m_physical_error_occured__overload             = (flags_physical & PHYSICAL_ERROR__OVERLOAD_FLAG)            != 0;
                        this.m_physical_error_occured__wire_length          = (flags_physical & PHYSICAL_ERROR__WIRE_LENGTH_FLAG)         != 0;
                        this.m_physical_error_occured__connection_lost      = (flags_physical & PHYSICAL_ERROR__CONNECTION_LOST_FLAG)     != 0;
                        base_act += sizeof(ushort);
                        ushort flags_signal                                 = block.GetUInt16(base_act);
                        this.m_signal_error_occured__bus_traffic            = (flags_signal & SIGNAL_ERROR__BUS_TRAFFIC_FLAG)             != 0;
                        // With the named masks, bit 0x0002 is now bus traffic while session.
                        this.m_signal_error_occured__bus_traffic_while_session = (flags_signal & SIGNAL_ERROR__BUS_TRAFFIC_WHILE_SESSION_FLAG) != 0;
                        this.m_signal_error_occured__bus_collision          = (flags_signal & SIGNAL_ERROR__BUS_COLLISION_FLAG)           != 0;
                        this.m_signal_error_occured__bus_busy_before_access = (flags_signal & SIGNAL_ERROR__BUS_BUSY_BEFORE_ACCESS_FLAG)  != 0;
                        this.m_signal_error_occured__bus_busy_while_access  = (flags_signal & SIGNAL_ERROR__BUS_BUSY_WHILE_ACCESS_FLAG)   != 0;
                        base_act += sizeof(ushort);

                        // new in _f5:
                        base_act += 17;

                        // The bit timing bytes, counters, setup byte and flag words take 6 + 20 +
                        // 1 + 2 + 2 = 31 bytes. With the 17 skipped bytes, scope 1 starts 48 bytes
                        // after the three statistics.
                        base_act += this.m_scope_1_data.Unpack(unpack_format, base_act, block, init_before);
                        // 72 + 24 + 1024 = 1120 bytes; scope 2 is not read in this format.
                        return SIZE__FORMAT_5;
                    }

                    // min_min, min_max, max_min, max_max
                    this.m_bit_timing_quality_of_all_min_min = block.GetUInt8(base_act + sizeof(byte) * 0);
                    // Every format other than 0 to 5 reaches this full layout. It matches format 5
                    // through the skipped bytes but also decodes NO_DALI_BUS and carries a second
                    // scope block.
                    this.m_bit_timing_quality_of_all_min_max = block.GetUInt8(base_act + sizeof(byte) * 1);
                    this.m_bit_timing_quality_of_all_avg_min = block.GetUInt8(base_act + sizeof(byte) * 2);
                    this.m_bit_timing_quality_of_all_avg_max = block.GetUInt8(base_act + sizeof(byte) * 3);
                    this.m_bit_timing_quality_of_all_max_min = block.GetUInt8(base_act + sizeof(byte) * 4);
                    this.m_bit_timing_quality_of_all_max_max = block.GetUInt8(base_act + sizeof(byte) * 5);
                    base_act += sizeof(byte) * 6;

                    // message and error counter
                    this.m_count_answers_of_all = block.GetUInt32(base_act + sizeof(uint) * 0);
                    this.m_count_answers_of_all__ed2_transmitter_only_not_ok = block.GetUInt32(base_act + sizeof(uint) * 1);
                    this.m_count_answers_of_all__ed2_receiver_not_ok = block.GetUInt32(base_act + sizeof(uint) * 2);
                    this.m_count_errors_of_all = block.GetUInt32(base_act + sizeof(uint) * 3);
                    this.m_count_timeouts_of_all = block.GetUInt32(base_act + sizeof(uint) * 4);
                    base_act += sizeof(uint) * 5;

                    // bps (address setup/fix)
                    this.m_internal_bps_setup_used = block.GetUInt8(base_act);
                    base_act += sizeof(byte);

                    // flags (see DALI_World_Status_Monitor.c / Eval_App SW)
                    ushort flags_physical_all = block.GetUInt16(base_act);
                    this.m_physical_error_occured__overvoltage = (flags_physical_all & PHYSICAL_ERROR__OVERVOLTAGE_FLAG)         != 0;
                    this.m_physical_error_occured__wrong_polarity = (flags_physical_all & PHYSICAL_ERROR__WRONG_POLARITY_FLAG)      != 0;
                    this.m_physical_error_occured__shortage = (flags_physical_all & PHYSICAL_ERROR__SHORTAGE_FLAG)            != 0;
                    this.m_physical_error_occured__overload = (flags_physical_all & PHYSICAL_ERROR__OVERLOAD_FLAG)            != 0;
                    this.m_physical_error_occured__wire_length = (flags_physical_all & PHYSICAL_ERROR__WIRE_LENGTH_FLAG)         != 0;
                    this.m_physical_error_occured__connection_lost = (flags_physical_all & PHYSICAL_ERROR__CONNECTION_LOST_FLAG)     != 0;
                    // Only this layout tests the NO_DALI_BUS bit.
                    this.m_physical_error_occured__no_dali_bus = (flags_physical_all & PHYSICAL_ERROR__NO_DALI_BUS_FLAG)         != 0;
                    base_act += sizeof(ushort);
                    ushort flags_signal_all = block.GetUInt16(base_act);
                    this.m_signal_error_occured__bus_traffic = (flags_signal_all & SIGNAL_ERROR__BUS_TRAFFIC_FLAG)             != 0;
                    this.m_signal_error_occured__bus_traffic_while_session = (flags_signal_all & SIGNAL_ERROR__BUS_TRAFFIC_WHILE_SESSION_FLAG) != 0;
                    this.m_signal_error_occured__bus_collision = (flags_signal_all & SIGNAL_ERROR__BUS_COLLISION_FLAG)           != 0;
                    this.m_signal_error_occured__bus_busy_before_access = (flags_signal_all & SIGNAL_ERROR__BUS_BUSY_BEFORE_ACCESS_FLAG)  != 0;
                    this.m_signal_error_occured__bus_busy_while_access = (flags_signal_all & SIGNAL_ERROR__BUS_BUSY_WHILE_ACCESS_FLAG)   != 0;
                    base_act += sizeof(ushort);

                    // new in f>4:
                    base_act += 17;

                    // Both scope blocks use the full cScopeData layout, read back to back, so
                    // scope 2 starts right after scope 1's 1024-byte slot.
                    base_act += this.m_scope_1_data.Unpack(unpack_format, base_act, block, init_before);
                    base_act += this.m_scope_2_data.Unpack(unpack_format, base_act, block, init_before);

                    // 72 + 24 + 2 * 1024 = 2144 bytes.
                    return SIZE;
                }

                /// <summary>
                /// Appends one labelled entry per field to xml_list, each label prefixed with
                /// data_base_string. Nested statistics and scope blocks add their own entries under
                /// extended prefixes such as data_base_string + "idle voltage - ". Every field is
                /// exported whatever format filled it, so fields a format does not carry appear
                /// with their Init values.
                /// </summary>
                public void AddXMLContent(string data_base_string, ref List<ProbitConstants.TimeElement.sData> xml_list)
                {
                    // A null list adds nothing and returns.
                    if (xml_list == null) { return; }
                    this.m_idle_voltage.AddXMLContent(data_base_string + "idle voltage - ", ref xml_list);
                    this.m_low_voltage.AddXMLContent(data_base_string + "low voltage - ", ref xml_list);
                    this.m_bus_current_usage.AddXMLContent(data_base_string + "bus current usage - ", ref xml_list);
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bit timing quality of all min min", this.m_bit_timing_quality_of_all_min_min));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bit timing quality of all min max", this.m_bit_timing_quality_of_all_min_max));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bit timing quality of all avg min", this.m_bit_timing_quality_of_all_avg_min));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bit timing quality of all avg max", this.m_bit_timing_quality_of_all_avg_max));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bit timing quality of all max min", this.m_bit_timing_quality_of_all_max_min));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bit timing quality of all max max", this.m_bit_timing_quality_of_all_max_max));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "count answers of all", this.m_count_answers_of_all));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "count answers with ed2 transmitter not ok of all", this.m_count_answers_of_all__ed2_transmitter_only_not_ok));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "count answers with ed2 receiver not ok of all", this.m_count_answers_of_all__ed2_receiver_not_ok));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "count errors of all", this.m_count_errors_of_all));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "count timeouts of all", this.m_count_timeouts_of_all));
                    // The setup mode is exported as its byte code 0, 1 or 2.
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "internal bps setup used", this.m_internal_bps_setup_used));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "overvoltage occured", this.m_physical_error_occured__overvoltage));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "wrong polarity occured", this.m_physical_error_occured__wrong_polarity));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "shortage occured", this.m_physical_error_occured__shortage));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "overload occured", this.m_physical_error_occured__overload));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "wire length too long occured", this.m_physical_error_occured__wire_length));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "connection loss occured", this.m_physical_error_occured__connection_lost));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "no DALI bus detected", this.m_physical_error_occured__no_dali_bus));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bus traffic occured", this.m_signal_error_occured__bus_traffic));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bus traffic while session occured", this.m_signal_error_occured__bus_traffic_while_session));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bus collision occured", this.m_signal_error_occured__bus_collision));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bus busy before access occured", this.m_signal_error_occured__bus_busy_before_access));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bus busy while access occured", this.m_signal_error_occured__bus_busy_while_access));
                    // Both scope blocks are exported even for formats that did not fill them.
                    this.m_scope_1_data.AddXMLContent(data_base_string + "scope 1 data - ", ref xml_list);
                    this.m_scope_2_data.AddXMLContent(data_base_string + "scope 2 data - ", ref xml_list);
                }

                #region Scope Data

                /// <summary>
                /// Holds one scope capture: a signed statistic, two unexpected-event counters, an
                /// element count and a 996-byte sample buffer. Formats 0 to 2 carry no scope data,
                /// while format 4, format 5 and the full layout each give it a 1024-byte slot.
                /// </summary>
                public class cScopeData
                {
                    public const int SIZE__FORMAT_0 = 0;  // 8/32 Bit
                    public const int SIZE__FORMAT_1 = 0;  // 8/32 Bit
                    public const int SIZE__FORMAT_2 = 0;  // 8/32 Bit
                    public const int SIZE__FORMAT_3 = 0;  // 8/32 Bit
                    public const int SIZE__FORMAT_4 = 1024;      // 8/32 Bit
                    public const int SIZE__FORMAT_5 = 1024;      // 8/32 Bit
                    public const int SIZE           = 1024;      // 8/32 Bit
                    /// <summary>
                    /// Percent bounds used by IsDC. A mean at or below 10 percent, or at or above
                    /// 90 percent, of the maximum counts as DC.
                    /// </summary>
                    private const int DC_THRESHOLD_LOW_MAX = 10;
                    private const int DC_THRESHOLD_HIGH_MIN = 90;

                    /// <summary>
                    /// Supplies the maximum and average that IsDC compares.
                    /// </summary>
                    public cStatNumberInt32 m_statistic     = new cStatNumberInt32();

                    /// <summary>
                    /// The two unexpected-event counters are filled only by the full layout, so
                    /// formats 4 and 5 leave them at 0 when init_before is true.
                    /// </summary>
                    public uint m_num_unexpected_frames;
                    public uint m_num_unexpected_framing_errors;
                    /// <summary>
                    /// Read by every format that has scope data, but not exported by AddXMLContent.
                    /// </summary>
                    public uint m_num_elements;
                    /// <summary>
                    /// The copy loops stop at this length, so no format copies more than 996 sample
                    /// bytes.
                    /// </summary>
                    public byte[] m_data_buffer             = new byte[996];

                    /// <summary>
                    /// Clears the statistic, the three counters and every buffer byte, so a later
                    /// call with init_before false starts from these values.
                    /// </summary>
                    public void Init()
                    {
                        this.m_statistic.Init();
                        this.m_num_unexpected_frames      = 0;
                        this.m_num_unexpected_framing_errors = 0;
                        this.m_num_elements                   = 0;
                        for (int i = 0; i < this.m_data_buffer.Length; i++)
                        {
                            this.m_data_buffer[i] = 0;
                        }
                    }

                    /// <summary>
                    /// Reads one scope block at in_block_address_offset and returns the slot size
                    /// for the format (0 or 1024) rather than the bytes actually read, letting the
                    /// enclosing record step over the whole slot. The outer Unpack calls this only
                    /// for format 4 and above.
                    /// </summary>
                    public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                    {
                        if (init_before) { this.Init(); }
                        uint base_act = in_block_address_offset;

                        // empty: f0~f2
                        if (unpack_format <= 2) { return 0; }

                        // Formats 4 and 5 share one layout: statistic, element count, then sample
                        // bytes, without the unexpected-event counters.
                        if (unpack_format == 4)
                        {
                            // The statistic comes first, and its returned size positions the
                            // element count.
                            base_act += this.m_statistic.Unpack(unpack_format, base_act, block, init_before);
                            this.m_num_elements = block.GetUInt32(base_act); base_act += sizeof(uint);
                            // The bound of 1004 exceeds the buffer, so the buffer length of 996
                            // ends the loop; base_act moves one byte per copied sample.
                            for (int i = 0; i < 1004 && i < this.m_data_buffer.Length; i++)
                            {
                                this.m_data_buffer[i] = block.GetUInt8(base_act); base_act += sizeof(byte);
                            }
                            // Returns 1024 whatever the statistic's size, so any bytes between the
                            // last sample and the end of the slot are stepped over.
                            return SIZE__FORMAT_4;
                        }

                        // Same reads as format 4; both return constants are 1024.
                        if (unpack_format == 5)
                        {
                            base_act += this.m_statistic.Unpack(unpack_format, base_act, block, init_before);
                            this.m_num_elements = block.GetUInt32(base_act); base_act += sizeof(uint);
                            for (int i = 0; i < 1004 && i < this.m_data_buffer.Length; i++)
                            {
                                this.m_data_buffer[i] = block.GetUInt8(base_act); base_act += sizeof(byte);
                            }
                            return SIZE__FORMAT_5;
                        }

                        // Full layout: statistic, then three 32-bit values in the order unexpected
                        // frames, unexpected framing errors, element count, then 996 sample bytes.
                        base_act += this.m_statistic.Unpack(unpack_format, base_act, block, init_before);
                        this.m_num_unexpected_frames = block.GetUInt32(base_act); base_act += sizeof(uint);
                        this.m_num_unexpected_framing_errors = block.GetUInt32(base_act); base_act += sizeof(uint);
                        this.m_num_elements = block.GetUInt32(base_act); base_act += sizeof(uint);
                        for (int i = 0; i < 996 && i < this.m_data_buffer.Length; i++)
                        {
                            this.m_data_buffer[i] = block.GetUInt8(base_act); base_act += sizeof(byte);
                        }
                        return SIZE;
                    }

                    /// <summary>
                    /// Exports only the statistic and the two unexpected-event counters; the
                    /// element count and sample buffer are not added.
                    /// </summary>
                    public void AddXMLContent(string data_base_string, ref List<ProbitConstants.TimeElement.sData> xml_list)
                    {
                        if (xml_list == null) { return; }
                        this.m_statistic.AddXMLContent(data_base_string + "statistic - ", ref xml_list);
                        xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "num unexpected frames", this.m_num_unexpected_frames));
                        xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "num unexpected framing errors", this.m_num_unexpected_framing_errors));
                    }

                    /// <summary>
                    /// eDE 4.2 source:
                    /// static void update_scope_modes(touch_key *tk)
                    /// {
                    ///     int32 max = 0;
                    /// 
                    ///     max = (DALI_World_Vectorscope->m_statistic.m_max[SIGNED] > DALI_World_Vectorscope->m_statistic.m_max[ABS]) ? 
                    ///           DALI_World_Vectorscope->m_statistic.m_max[SIGNED] : DALI_World_Vectorscope->m_statistic.m_max[ABS];
                    /// 
                    ///     if ((max > 0) && ((100 * DALI_World_Vectorscope->m_statistic.m_mean[ABS]) / max < DC_THRESHOLD_LOW_MAX))
                    ///     {
                    ///         pm252.scope_mode = PD_DC;
                    ///     }
                    ///     else
                    ///     {
                    ///         if ((max > 0) && ((100 * DALI_World_Vectorscope->m_statistic.m_mean[ABS]) / max > DC_THRESHOLD_HIGH_MIN))
                    ///         {
                    ///             pm252.scope_mode = PD_DC;
                    ///         }
                    ///         else
                    ///         {
                    ///             pm252.scope_mode = PD_AC;
                    ///         }
                    ///     }
                    /// }
                    /// </summary>
                    public bool IsAC()
                    {
                        // AC is exactly not DC, so a capture whose maximum is 0 reports false
                        // here.
                        return !this.IsDC();
                    }

                    /// <summary>
                    /// eDE 4.2 source:
                    /// static void update_scope_modes(touch_key *tk)
                    /// {
                    ///     int32 max = 0;
                    /// 
                    ///     max = (DALI_World_Vectorscope->m_statistic.m_max[SIGNED] > DALI_World_Vectorscope->m_statistic.m_max[ABS]) ? 
                    ///           DALI_World_Vectorscope->m_statistic.m_max[SIGNED] : DALI_World_Vectorscope->m_statistic.m_max[ABS];
                    /// 
                    ///     if ((max > 0) && ((100 * DALI_World_Vectorscope->m_statistic.m_mean[ABS]) / max < DC_THRESHOLD_LOW_MAX))
                    ///     {
                    ///         pm252.scope_mode = PD_DC;
                    ///     }
                    ///     else
                    ///     {
                    ///         if ((max > 0) && ((100 * DALI_World_Vectorscope->m_statistic.m_mean[ABS]) / max > DC_THRESHOLD_HIGH_MIN))
                    ///         {
                    ///             pm252.scope_mode = PD_DC;
                    ///         }
                    ///         else
                    ///         {
                    ///             pm252.scope_mode = PD_AC;
                    ///         }
                    ///     }
                    /// }
                    /// </summary>
                    public bool IsDC()
                    {
                        // A maximum of 0 is treated as DC, which also keeps the division below
                        // from running with a zero divisor.
                        int max = this.m_statistic.GetMax();
                        if (max == 0)
                        {
                            return true;
                        }
                        else
                        {
                            // abs_calc is the average as an integer percentage of max, truncated.
                            // With max 200, average 15 gives 1500 / 200 = 7, at or below 10, so
                            // DC. Average 100 gives 50, so AC, and average 190 gives 95, at or
                            // above 90, so DC.
                            int average = this.m_statistic.GetAverage();
                            int abs_calc = (100 * average) / max;
                            // Both bounds are inclusive, so exactly 10 or exactly 90 percent
                            // reports DC.
                            if ((abs_calc <= DC_THRESHOLD_LOW_MAX) || (abs_calc >= DC_THRESHOLD_HIGH_MIN))
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }

                #endregion
            }

            /// <summary>
            /// DALI memory bank 0
            /// based on struct DALI_Bank_0_S (DALI_World_Status.h @ Eval_App SW)
            /// called by Eval_App.exe: DALI_World_Status_Monitor.h/.c <-> DALI_World_Monitor(), query_DeviceInformation(), query_UnitInformation(), DALI_World_Vectorscope() [_f1 & _f2]
            /// </summary>
            public partial class cDALIMemBank0
            {
                /// <summary>
                /// Format 0 is 1 + 8 + 2 + 8 + 2 + 6 = 27 bytes. Format 1 adds a 16-bit location
                /// and a location byte for 30. The layout for any later format is also 30 bytes
                /// because it reads the GTIN as 6 bytes and adds a 16-bit validity word.
                /// </summary>
                public const int SIZE__FORMAT_0 = 27; // 8/8/16/64 Bit
                public const int SIZE__FORMAT_1 = 30; // 8/16/8/8/16/64 Bit
                public const int SIZE           = 30;

                // 0x03030000 - 0x03030B16
                // 0xFFFF0000 - 0xFFFFFFFF
                public const uint LAML_POS = 0x00;      // 3+8=11
                /// <summary>
                /// Like LAML_POS, each position is used by IsValid as a bit index into
                /// m_read_out_is_valid: GTIN_POS 0x02 tests mask 0x0004 and INDEX_OF_UNIT_POS 0x0B
                /// tests mask 0x0800.
                /// </summary>
                public const uint LAMB_POS = 0x01;      // 2+6=08
                public const uint GTIN_POS = 0x02;      // 0xFFFE34=16705588; 2+6=8
                public const uint FW_VERSION_POS = 0x03;// 2+6=08
                public const uint ID_NUMBER_POS  = 0x04;// 0x00000528=1320; 0x FF FF F8 00 = 8; 2+6=08
                public const uint HW_VERSION_POS = 0x05;// 0x0001 = 1; 2+6=08
                public const uint PART101_VERSION_POS = 0x06;// 1; 1+5= 8
                public const uint PART102_VERSION_POS = 0x07;// 1; 1+5= 8
                public const uint PART103_VERSION_POS = 0x08;// 1; 1+5= 8
                public const uint PART103_NUM_UNITS_POS = 0x09;// 1; 3+5= 8
                public const uint PART102_NUM_UNITS_POS = 0x0A;// 1; 6+2= 8
                public const uint INDEX_OF_UNIT_POS  = 0x0B; // 1; 6+2= 8

                /// <summary>
                /// Records which layout produced the fields, so IsValid knows whether the validity
                /// word was read.
                /// </summary>
                public ushort m_used_unpack_format = 0;
                /// <summary>
                /// Bit mask indexed by the *_POS constants. Only the layout for formats above 1
                /// reads it, so formats 0 and 1 leave it 0 when init_before is true.
                /// </summary>
                public ushort m_read_out_is_valid = 0;
                /// <summary>
                /// Init sets this to -1, and format 0 never reads it, so it stays -1 after a format
                /// 0 unpack with init_before true.
                /// </summary>
                public short m_last_updated_mem_location;
                public byte m_last_accessible_mem_location = 0;
                public byte m_last_accessible_mem_bank = 0;
                public ulong m_gtin = 0;
                public ushort m_fw_version = 0;
                public ulong m_id_number = 0;
                public ushort m_hw_version = 0;
                public byte m_101_version_number = 0;
                public byte m_102_version_number = 0;
                public byte m_103_version_number = 0;
                public byte m_103_num_logical_units = 0;
                public byte m_102_num_logical_units = 0;
                public byte m_index_of_logical_unit = 0;

                public void Init()
                {
                    this.m_used_unpack_format = 0;
                    this.m_last_updated_mem_location = -1;
                    this.m_read_out_is_valid = 0;
                    this.m_last_accessible_mem_location = 0;
                    this.m_last_accessible_mem_bank = 0;
                    this.m_gtin = 0;
                    this.m_fw_version = 0;
                    this.m_id_number = 0;
                    this.m_hw_version = 0;
                    this.m_101_version_number = 0;
                    this.m_102_version_number = 0;
                    this.m_103_version_number = 0;
                    this.m_102_num_logical_units = 0;
                    this.m_103_num_logical_units = 0;
                    this.m_index_of_logical_unit = 0;
                }

                /// <summary>
                /// Reads the memory bank 0 fields one after another from in_block_address_offset,
                /// each read moving base_act by its width, and returns the format's fixed size.
                /// Formats 0 and 1 read the GTIN as a 64-bit value, while any later format reads it
                /// as 48 bits.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before) { this.Init(); }
                    // Assigned after Init, which resets it to 0; reversing the order would lose
                    // the format that IsValid depends on.
                    this.m_used_unpack_format = unpack_format;
                    uint base_act = in_block_address_offset;

                    if (unpack_format == 0)
                    {
                        // Format 0 starts with the bank byte and has neither location fields nor a
                        // validity word.
                        this.m_last_accessible_mem_bank = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_gtin = block.GetUInt64(base_act); base_act += sizeof(ulong);
                        this.m_fw_version = block.GetUInt16(base_act); base_act += sizeof(ushort);
                        this.m_id_number = block.GetUInt64(base_act); base_act += sizeof(ulong);
                        this.m_hw_version = block.GetUInt16(base_act); base_act += sizeof(ushort);
                        this.m_101_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_102_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_103_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_102_num_logical_units = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_103_num_logical_units = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_index_of_logical_unit = block.GetUInt8(base_act); base_act += sizeof(byte);

                        return SIZE__FORMAT_0;
                    }

                    if (unpack_format == 1)
                    {
                        // Format 1 puts the last updated and last accessible locations ahead of
                        // format 0's fields.
                        this.m_last_updated_mem_location = block.GetInt16(base_act); base_act += sizeof(short);
                        this.m_last_accessible_mem_location = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_last_accessible_mem_bank = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_gtin = block.GetUInt64(base_act); base_act += sizeof(ulong);
                        this.m_fw_version = block.GetUInt16(base_act); base_act += sizeof(ushort);
                        this.m_id_number = block.GetUInt64(base_act); base_act += sizeof(ulong);
                        this.m_hw_version = block.GetUInt16(base_act); base_act += sizeof(ushort);
                        this.m_101_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_102_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_103_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_102_num_logical_units = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_103_num_logical_units = block.GetUInt8(base_act); base_act += sizeof(byte);
                        this.m_index_of_logical_unit = block.GetUInt8(base_act); base_act += sizeof(byte);

                        return SIZE__FORMAT_1;
                    }

                    // Any format above 1 uses this layout, which adds the validity word right
                    // after the last updated location.
                    this.m_last_updated_mem_location = block.GetInt16(base_act); base_act += sizeof(short);
                    this.m_read_out_is_valid = block.GetUInt16(base_act); base_act += sizeof(ushort);
                    this.m_last_accessible_mem_location = block.GetUInt8(base_act); base_act += sizeof(byte);
                    this.m_last_accessible_mem_bank = block.GetUInt8(base_act); base_act += sizeof(byte);
                    // The GTIN takes 6 bytes here, read by GetUInt48 into the 64-bit field, so
                    // base_act moves by 6.
                    this.m_gtin = block.GetUInt48(base_act); base_act += 6;
                    this.m_fw_version = block.GetUInt16(base_act); base_act += sizeof(ushort);
                    this.m_id_number = block.GetUInt64(base_act); base_act += sizeof(ulong);
                    this.m_hw_version = block.GetUInt16(base_act); base_act += sizeof(ushort);
                    this.m_101_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                    this.m_102_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                    this.m_103_version_number = block.GetUInt8(base_act); base_act += sizeof(byte);
                    // In this layout the part 103 unit count precedes the part 102 count, the
                    // reverse of formats 0 and 1.
                    this.m_103_num_logical_units = block.GetUInt8(base_act); base_act += sizeof(byte);
                    this.m_102_num_logical_units = block.GetUInt8(base_act); base_act += sizeof(byte);
                    this.m_index_of_logical_unit = block.GetUInt8(base_act); base_act += sizeof(byte);

                    return SIZE;
                }

                /// <summary>
                /// For formats 0 and 1 the result depends only on IsAvailable. For any later
                /// format, bit 1 &lt;&lt; pos of m_read_out_is_valid must also be set; for example,
                /// FW_VERSION_POS (3) requires mask 0x0008. Before any Unpack, m_used_unpack_format
                /// is 0 and the first branch applies.
                /// </summary>
                public bool IsValid(uint pos, bool is_ed1)
                {
                    if (this.m_used_unpack_format == 0) { return this.IsAvailable(pos, is_ed1); }
                    else if (this.m_used_unpack_format == 1) { return this.IsAvailable(pos, is_ed1); }
                    else { return this.IsAvailable(pos, is_ed1)
                                  && ((this.m_read_out_is_valid & (1 << (int)pos)) != 0); }
                }
            }
        }
    }
}
