/*
 * Reads and re-exports the records an SD-card logger stores in three streams: system events, bit
 * timings and DALI events. System event elements convert between labelled data lists and their
 * fields, and rebuild a system metric from their raw event bytes. DALI event elements are unpacked
 * from fixed offsets inside a memory block, then exposed as a probit frame or as extra labelled
 * data. cDALIEvents_Stream walks the packed elements of one block, checks that the block belongs
 * to the DALI stream and to the same stream initialisation as earlier blocks, and appends the
 * elements to a growing list in the order the caller asks for. cStreamTOC parses, checksums and
 * upgrades a 512-byte table-of-contents record, and cStreamTable fixes the sizes of the table and
 * its stream sections.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Time;
using ProbitConstants;
using ProbitConstants.TimeElement;
using SupportLibrary.List;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitAPI.Communication;
using SupportLibrary.Enum;
using ProbitConstants.FileHandling.ioCSV.Defines;

using SupportLibrary.File;





namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        public partial class cSystemEvents_Stream
        {
            /// <summary>
            /// Members are written out by name through ToString in GetData and looked up by name in
            /// UpdateFromTimeElement, so renaming one changes the stored text and older text would
            /// no longer match that member.
            /// </summary>
            public enum eSystemEvent
            {
                UNKNOWN_EVENT = 0x00,
                TIME_INDEX = 0x01,
                POWER_UP_EVENT = 0x02,
                POWER_DOWN_EVENT = 0x03,
                OVERVOLTAGE_APPLIED_EVENT = 0x10,
                OVERVOLTAGE_REMOVED_EVENT = 0x11,

                APPLICATION__SCAN_START = 32,
                APPLICATION__SCAN_END = 33,
                APPLICATION__BLINK_START = 64,
                APPLICATION__BLINK_END = 65,
            };

            public partial class cSystemEventElement
            {
                /// <summary>
                /// Rebuilds a system metric from the raw event bytes. An element whose event is
                /// UNKNOWN_EVENT gets null instead, so GetData and other users must allow for a
                /// missing metric.
                /// </summary>
                public cSystemMetric CreateSystemMetricFromEventData()
                {
                    if (m_event == eSystemEvent.UNKNOWN_EVENT) return null;

                    // The event bytes are wrapped in a 512-byte memory block, and the metric is
                    // unpacked from offset 0 of that block.
                    cMemoryBlock memory_block = new cMemoryBlock(512, m_event_data);

                    cSystemMetric system_metric = new cSystemMetric();
                    system_metric.Unpack(0x00, memory_block, true);
                    return system_metric;
                }

                /// <summary>
                /// Flattens the element into labelled values: an AppID and a SubID of zero, a clock
                /// string formatted from the element's own timestamp, the caller's timestamp, the
                /// event name, the timestamp fields, the raw bytes, the metric when one exists, and
                /// the stream reference.
                /// </summary>
                public List<sData> GetData(ulong data_event_timestamp)
                {
                    List<sData> element_data_list = cList<sData>.CreateList(
                        new sData("AppID", (byte)0, null),
                        new sData("SubID", 0, null),
                        new sData("Clock", cTime.GetClockTimeString(m_event_timestamp.GetDateTime(false), cGlobalProperties.STORE_CLOCK_TIME_FORMAT), null)
                    );

                    // Event time comes from the parameter, while the Clock value above comes from
                    // m_event_timestamp, so the two can differ.
                    element_data_list.Add(new sData("Event time", data_event_timestamp, null));
                    element_data_list.Add(new sData("Event source", m_event.ToString(), null));

                    // The labels and prefixes used here are the ones UpdateFromTimeElement looks
                    // up: Event source, Event timestamp - , Event data and dali events stream ref
                    // - . Change both methods together.
                    m_event_timestamp.AddXMLContent("Event timestamp - ", ref element_data_list);
                    element_data_list.Add(new sData("Event data", m_event_data, null));

                    if (m_system_metric_from_event_data != null)
                    {
                        m_system_metric_from_event_data.AddXMLContent("system metric - ", ref element_data_list);
                    }

                    m_dali_events_stream_reference.AddXMLContent("dali events stream ref - ", ref element_data_list);
                    return element_data_list;
                }

                /// <summary>
                /// Restores the element from a time element and reports whether every part was
                /// found and the event name was known. The results are combined with &amp;= rather
                /// than returned early, so every step runs even after an earlier one fails. On
                /// false, a partly filled element is left behind.
                /// </summary>
                public bool UpdateFromTimeElement(cTimeElement element)
                {
                    bool result = true;
                    string buffer_event_source = null;

                    result &= element.GetData("Event source", ref buffer_event_source);
                    m_event = cEnum.GetEnum<eSystemEvent>(
                        buffer_event_source,
                        true,
                        eSystemEvent.UNKNOWN_EVENT
                    );

                    // A missing or unrecognised name that yields UNKNOWN_EVENT makes the whole
                    // result false.
                    result &= m_event != eSystemEvent.UNKNOWN_EVENT;

                    result &= m_event_timestamp.UpdateFromTimeElement(element, "Event timestamp - ");

                    result &= element.GetData("Event data", ref m_event_data);

                    // This must follow the reads of m_event and m_event_data above, because the
                    // metric is derived from both. With UNKNOWN_EVENT it becomes null.
                    m_system_metric_from_event_data = CreateSystemMetricFromEventData();

                    result &= m_dali_events_stream_reference.UpdateFromTimeElement(element, "dali events stream ref - ");
                    return result;
                }
            }
        }

        /// <summary>
        /// Holds the DALI events read from SD-card blocks of stream 2, together with the oldest and
        /// youngest event times seen so far. One instance gathers events over many
        /// UpdateFromMemoryBlock calls until Init clears it.
        /// </summary>
        public class cDALIEvents_Stream
        {
            /// <summary>
            /// Must equal cStreamTable.STREAM_ID__DALI_EVENTS. Block validation compares against it
            /// as a byte.
            /// </summary>
            public const int STREAM_ID = 2;
            /// <summary>
            /// This is the step between packed elements inside a block. A block's used data size
            /// has to be a whole multiple of it.
            /// </summary>
            const int STREAM_ELEMENT_SIZE = cDALIEventElement.SIZE;

            /// <summary>
            /// Values are the one-byte event codes found at the start of each packed element. The
            /// same code is written back as the first field of a probit frame.
            /// </summary>
            public enum eDALIEvent
            {
                DALI_EVENT__SYNC = 0x00,
                DALI_EVENT__FRAME = 0x01,
                DALI_EVENT__BIT_TIME_VIOLATION_START = 0x02,
                DALI_EVENT__BIT_TIME_VIOLATION_END = 0x03,
                DALI_EVENT__BUS_POWER_DOWN = 0x04,
                DALI_EVENT__BUS_SHORTAGE = 0x05,
            };


            /// <summary>
            /// One DALI event as packed in an SD-card block. Unpack fills it from a fixed byte
            /// layout. CreateProbitFrame and GetAdditionalData then split its fields between a
            /// frame and extra labelled data.
            /// </summary>
            public class cDALIEventElement
            {
                public const int EVENT_DATA_SIZE = 26;
                /// <summary>
                /// Packed length of one element: one event byte at offset 0, the timestamp from
                /// offset 1, and fields up to the voltage states byte at offset 0x25. Unpack
                /// reports this length for every event type.
                /// </summary>
                public const int SIZE = 41;

                /// <summary>
                /// Records which block, offset and length the element was read from.
                /// cDALIEvents_Stream sets it after unpacking.
                /// </summary>
                public cStreamReference m_own_reference = new cStreamReference();

                public eDALIEvent m_event;

                public cTimestamp m_event_timestamp = new cTimestamp();

                // ULONG_48 dali_event_time;		// currentTime in ns  - Master-/Slave-Sync or Verbuchung Burstanfang oder -Ende
                public ulong m_dali_event_time;

                // ULONG_48 dali_time_reference;	// prev/lastLineChange in ns -
                //                      // m_dali_time_reference_1 will be used when event is sync or bus burst start
                //                      // m_dali_time_reference_2 will be used when event is frame, error, power down or bus end
                public ulong m_dali_time_reference_1;
                public ulong m_dali_time_reference_2;

                // ULONG frame					// last DALI Response/Forward Frame critical for DALI / DT
                public uint m_dali_frame;

                // UCHAR frame_size				// Framegröße im Datenpaket
                public byte m_dali_frame_size;

                // UCHAR frame_meta				// Zusatzinfos Bit0 isAnswerTooEarly, Bit1 isAnswerTooLate
                public byte m_dali_frame_meta;

                // UINT  min_quality			// minimum Quality der Daten
                public byte m_dali_frame_min_quality;

                // UINT  avg_quality			// average Quality der Daten
                public byte m_dali_frame_avg_quality;

                // UINT  max_quality			// maximum Quality der Daten
                public byte m_dali_frame_max_quality;


                // UCHAR   dali_states_bps_ov_pol  //
                // Bit 0,1  DALIStates::OV					  // OV occured since last call, not reseted in MetricCall after complete transmission.
                // Bit 2,3  DALIStates::ReversePolarity		  // Reverse Polarity occured since last call
                // Bit 4,5  DALIStates::BusPowerSupplyEnabled ;  //  current state of  bus power supply, this state is not used for statstics
                // Bit 6,7  DALIStates::BusPowerSupplyCurrentSelect  // current state of  bus power supply, this state is not used for statstics
                ushort m_last_read_dali_bus_voltage;

                /// <summary>
                /// These are decoded from the two-bit fields of the voltage states byte. They are
                /// private and only leave the element through GetAdditionalData.
                /// </summary>
                bool m_dali_states__ov;
                bool m_dali_states__reverse_polarity;
                bool m_dali_states__bps_enabled;
                byte m_dali_states__bps_current_select;

                public cDALIEventElement()
                {
                    Init();
                }

                /// <summary>
                /// Resets every field, copying the timestamp from event_timestamp when one is
                /// given. Qualities start at 0xff and the bus voltage at 0. Unpack keeps these
                /// defaults for any field it does not read.
                /// </summary>
                public void Init(
                    eDALIEvent _event = eDALIEvent.DALI_EVENT__SYNC,
                    cTimestamp event_timestamp = null)
                {
                    m_own_reference.Init();

                    m_event = _event;
                    m_event_timestamp.Init(event_timestamp);

                    m_dali_event_time = 0;

                    m_dali_time_reference_1 = 0;
                    m_dali_time_reference_2 = 0;


                    m_dali_frame = 0; 
                    m_dali_frame_size = 0;
                    m_dali_frame_meta = 0;
                    m_dali_frame_min_quality = 0xff;
                    m_dali_frame_avg_quality = 0xff;
                    m_dali_frame_max_quality = 0xff;
                    m_last_read_dali_bus_voltage = 0;
                    m_dali_states__ov = false;
                    m_dali_states__reverse_polarity = false;
                    m_dali_states__bps_enabled = false;
                    m_dali_states__bps_current_select = 0;

                }

                /// <summary>
                /// Reads one packed element starting at in_block_address_offset and returns its
                /// length. Frame events carry 32-bit time distances plus frame details; every other
                /// event carries three absolute 64-bit times instead. Both layouts share the
                /// voltage and state bytes at the end. When init_before is false, two kinds of
                /// field keep whatever they held before: fields the chosen layout skips, and states
                /// whose two-bit value is not handled.
                /// </summary>
                public uint Unpack(
                    uint in_block_address_offset,
                    cMemoryBlock block,
                    bool init_before = true)
                {
                    if (init_before)
                    {
                        Init();
                    }

                    // The event byte is mapped to eDALIEvent, with DALI_EVENT__SYNC given as the
                    // default. The result decides which layout is read below.
                    m_event = cEnum.GetEnum<eDALIEvent>(
                        block.GetUInt8(0x00 + in_block_address_offset),
                        eDALIEvent.DALI_EVENT__SYNC
                    );

                    // The timestamp sits right after the event byte. The 0x01 added to every later
                    // offset accounts for that byte.
                    m_event_timestamp.Unpack(false, 0x00 + 0x01 + in_block_address_offset, block, init_before);

                    if(m_event == eDALIEvent.DALI_EVENT__FRAME)
                    {
                        m_dali_event_time = block.GetUInt64(0x08 + 0x01 + in_block_address_offset);
                        // Frame events store each reference as a 32-bit distance back from the
                        // event time. For example, an event time of 1,000,000 with a stored
                        // distance of 250 gives a reference of 999,750.
                        m_dali_time_reference_1 = m_dali_event_time - block.GetUInt32(0x10 + 0x01 + in_block_address_offset);
                        m_dali_time_reference_2 = m_dali_event_time - block.GetUInt32(0x14 + 0x01 + in_block_address_offset);

                        m_dali_frame = block.GetUInt32(0x18 + 0x01 + in_block_address_offset);
                        m_dali_frame_size = block.GetUInt8(0x1c + 0x01 + in_block_address_offset);
                        m_dali_frame_meta = block.GetUInt8(0x1d + 0x01 + in_block_address_offset);
                        m_dali_frame_min_quality = block.GetUInt8(0x1e + 0x01 + in_block_address_offset);
                        m_dali_frame_avg_quality = block.GetUInt8(0x1f + 0x01 + in_block_address_offset);
                        m_dali_frame_max_quality = block.GetUInt8(0x20 + 0x01 + in_block_address_offset);

                        // The voltage is read as signed 16 bits and a negative reading is ignored.
                        // The field then stays 0 after Init, or keeps its previous value when
                        // init_before is false.
                        short last_read_dali_bus_voltage = block.GetInt16(0x22 + 0x01 + in_block_address_offset);

                        if (last_read_dali_bus_voltage >= 0)
                        {
                            m_last_read_dali_bus_voltage = (ushort)last_read_dali_bus_voltage;
                        }

                        // The byte holds four two-bit fields. For example, 0x45 splits into 01,
                        // 01, 00, 01 from the low bits up, giving over-voltage true, reverse
                        // polarity true, bus power supply disabled and current select 1. A value
                        // of 2 or 3 changes none of the three flags. Current select accepts 0 to
                        // 2, so 3 leaves its old value.
                        byte voltage_states = block.GetUInt8(0x24 + 0x01 + in_block_address_offset);

                        // Bit 0,1  DALIStates::OV					  // OV occured since last call, not reseted in MetricCall after complete transmission.
                        // Bit 2,3  DALIStates::ReversePolarity		  // Reverse Polarity occured since last call
                        if (((voltage_states & (0x3 << 0)) >> 0) == 0x00)
                        {
                            m_dali_states__ov = false;
                        }
                        else if (((voltage_states & (0x3 << 0)) >> 0) == 0x01)
                        {
                            m_dali_states__ov = true;
                        }

                        if (((voltage_states & (0x3 << 2)) >> 2) == 0x00)
                        {
                            m_dali_states__reverse_polarity = false;
                        }
                        else if (((voltage_states & (0x3 << 2)) >> 2) == 0x01)
                        {
                            m_dali_states__reverse_polarity = true;
                        }

                        // Bit 4,5  DALIStates::BusPowerSupplyEnabled ;  //  current state of  bus power supply, this state is not used for statstics
                        // Bit 6,7  DALIStates::BusPowerSupplyCurrentSelect  // current state of  bus power supply, this state is not used for statstics
                        if (((voltage_states & (0x3 << 4)) >> 4) == 0x00)
                        {
                            m_dali_states__bps_enabled = false;
                        }
                        else if (((voltage_states & (0x3 << 4)) >> 4) == 0x01)
                        {
                            m_dali_states__bps_enabled = true;
                        }

                        if (((voltage_states & (0x3 << 6)) >> 6) == 0x00)
                        {
                            m_dali_states__bps_current_select = 0;
                        }
                        else if (((voltage_states & (0x3 << 6)) >> 6) == 0x01)
                        {
                            m_dali_states__bps_current_select = 1;
                        }
                        else if (((voltage_states & (0x3 << 6)) >> 6) == 0x02)
                        {
                            m_dali_states__bps_current_select = 2;
                        }
                    }
                    else
                    {
                        // Non-frame layout: the event time and both references are full 64-bit
                        // values at 0x09, 0x11 and 0x19. These overlap the bytes a frame event
                        // uses for frame data, so frame, size, meta and qualities are not read
                        // here and keep their prior values.
                        m_dali_event_time = block.GetUInt64(0x08 + 0x01 + in_block_address_offset);
                        m_dali_time_reference_1 = block.GetUInt64(0x10 + 0x01 + in_block_address_offset);
                        m_dali_time_reference_2 = block.GetUInt64(0x18 + 0x01 + in_block_address_offset);

                        short last_read_dali_bus_voltage = block.GetInt16(0x22 + 0x01 + in_block_address_offset);

                        if (last_read_dali_bus_voltage >= 0)
                        {
                            m_last_read_dali_bus_voltage = (ushort)last_read_dali_bus_voltage;
                        }

                        byte voltage_states = block.GetUInt8(0x24 + 0x01 + in_block_address_offset);

                        // Bit 0,1  DALIStates::OV					  // OV occured since last call, not reseted in MetricCall after complete transmission.
                        // Bit 2,3  DALIStates::ReversePolarity		  // Reverse Polarity occured since last call
                        if (((voltage_states & (0x3 << 0)) >> 0) == 0x00)
                        {
                            m_dali_states__ov = false;
                        }
                        else if (((voltage_states & (0x3 << 0)) >> 0) == 0x01)
                        {
                            m_dali_states__ov = true;
                        }

                        if (((voltage_states & (0x3 << 2)) >> 2) == 0x00)
                        {
                            m_dali_states__reverse_polarity = false;
                        }
                        else if (((voltage_states & (0x3 << 2)) >> 2) == 0x01)
                        {
                            m_dali_states__reverse_polarity = true;
                        }

                        // Bit 4,5  DALIStates::BusPowerSupplyEnabled ;  //  current state of  bus power supply, this state is not used for statstics
                        // Bit 6,7  DALIStates::BusPowerSupplyCurrentSelect  // current state of  bus power supply, this state is not used for statstics
                        if (((voltage_states & (0x3 << 4)) >> 4) == 0x00)
                        {
                            m_dali_states__bps_enabled = false;
                        }
                        else if (((voltage_states & (0x3 << 4)) >> 4) == 0x01)
                        {
                            m_dali_states__bps_enabled = true;
                        }

                        if (((voltage_states & (0x3 << 6)) >> 6) == 0x00)
                        {
                            m_dali_states__bps_current_select = 0;
                        }
                        else if (((voltage_states & (0x3 << 6)) >> 6) == 0x01)
                        {
                            m_dali_states__bps_current_select = 1;
                        }
                        else if (((voltage_states & (0x3 << 6)) >> 6) == 0x02)
                        {
                            m_dali_states__bps_current_select = 2;
                        }
                    }
                    // The same length is returned for both layouts, so a caller can step through a
                    // block by it.
                    return SIZE;
                }

                /// <summary>
                /// Builds an SD-stream probit frame addressed to any app, sub ID and device. It
                /// carries the event code, the three times as 48-bit values, the frame size, the
                /// frame, and four flags from frame meta bits 0 to 3. Qualities, bus voltage and
                /// states are left out; they appear only in GetAdditionalData.
                /// </summary>
                public cProbitFrame CreateProbitFrame(int packet_index) 
                {
                    // Each of the four flags is true when its meta bit is clear. This is the
                    // opposite sense to meta bits 4 to 7, which GetAdditionalData reports as true
                    // when set.
                    List<aProbitDataType> flash_contents = cList<aProbitDataType>.CreateList(
                            new cUChar(((byte)m_event)), 

                            new cULong48(m_dali_event_time),
                            new cULong48(m_dali_time_reference_1),
                            new cULong48(m_dali_time_reference_2),

                            new cUChar(m_dali_frame_size), 
                            new cULong(m_dali_frame),

                            new cBool(((m_dali_frame_meta & (0x01 << 0x00)) == 0x00)),
                            new cBool(((m_dali_frame_meta & (0x01 << 0x01)) == 0x00)),
                            new cBool(((m_dali_frame_meta & (0x01 << 0x02)) == 0x00)),
                            new cBool(((m_dali_frame_meta & (0x01 << 0x03)) == 0x00))
                        );

                    cProbitFrame frame = new cProbitFrame(
                            (ushort)eEvenType.SD_STREAM,
                            (ushort)eAppID.ANY_APP,
                            (ushort)eSubID.ANY_SUB_ID,
                            (byte)eProbitDeviceAddress.DEVICE_ANY,
                            (byte)eProbitDeviceAddress.DEVICE_ANY,
                            flash_contents);

                    // Only the low byte of packet_index is kept, so an index of 300 is passed as
                    // 44.
                    frame.SetFrameValid((byte)((packet_index & 0xFF)));

                    return frame;
                }

                /// <summary>
                /// Returns the fields CreateProbitFrame leaves out. Frame events add meta bits 4 to
                /// 7, each true when set, and the three quality bytes. Every event adds the
                /// timestamp, the bus voltage, the decoded state flags and the element's own stream
                /// reference.
                /// </summary>
                public List<sData> GetAdditionalData()
                {
                    List<sData> element_data_list = new List<sData>();

                    // Usual Debug Data for information only
                    if (m_event == eDALIEvent.DALI_EVENT__FRAME)
                    {
                        element_data_list.Add(new sData("Frame Meta answer too early", ((m_dali_frame_meta & (0x01 << 0x04)) != 0x00), null));
                        element_data_list.Add(new sData("Frame Meta answer too late", ((m_dali_frame_meta & (0x01 << 0x05)) != 0x00), null));
                        element_data_list.Add(new sData("Frame Meta reserved bit 6", ((m_dali_frame_meta & (0x01 << 0x06)) != 0x00), null));
                        element_data_list.Add(new sData("Frame Meta own frame", ((m_dali_frame_meta & (0x01 << 0x07)) != 0x00), null));

                        element_data_list.Add(new sData("Frame Min Quality", m_dali_frame_min_quality, null));
                        element_data_list.Add(new sData("Frame Avg Quality", m_dali_frame_avg_quality, null));
                        element_data_list.Add(new sData("Frame Max Quality", m_dali_frame_max_quality, null));
                    }

                    m_event_timestamp.AddXMLContent("Event timestamp - ", ref element_data_list);

                    element_data_list.Add(new sData("dali metric - last read bus voltage", m_last_read_dali_bus_voltage, null));
                    element_data_list.Add(new sData("dali metric - ov detected", m_dali_states__ov, null));
                    element_data_list.Add(new sData("dali metric - wrong polarity detected", m_dali_states__reverse_polarity, null));
                    element_data_list.Add(new sData("dali metric - bps enabled", m_dali_states__bps_enabled, null));
                    element_data_list.Add(new sData("dali metric - bps current select", m_dali_states__bps_current_select, null));
                    m_own_reference.AddXMLContent("dali events stream ref - ", ref element_data_list);

                    return element_data_list;
                }
            }

            /// <summary>
            /// Only Init sets this; UpdateFromMemoryBlock never changes it.
            /// </summary>
            public bool m_valid = false;
            /// <summary>
            /// Header of the most recent block passed to UpdateFromMemoryBlock. It is overwritten
            /// on every call, even when that call returns false.
            /// </summary>
            public cStreamBlock m_last_read_stream_block = new cStreamBlock();
            /// <summary>
            /// Init timestamp of the first valid block, and null until that block arrives. Every
            /// later block must carry the same value, which keeps blocks from different stream
            /// initialisations out of one list.
            /// </summary>
            public cTimestamp m_last_stream_init_timestamp = null;

            /// <summary>
            /// Elements gathered across calls. Position 0 holds the youngest when loading
            /// youngest-first, and the oldest otherwise.
            /// </summary>
            public List<cDALIEventElement> m_events = new List<cDALIEventElement>();

            /// <summary>
            /// Both are refreshed after each appended element from the two ends of m_events. They
            /// are only right if every call since Init used the same youngest_first_order.
            /// </summary>
            public DateTime? m_events_youngest;
            public DateTime? m_events_oldest;

            /// <summary>
            /// Copied from Init's time_zone_ref and applied to each unpacked element's timestamp.
            /// </summary>
            public sbyte? m_time_zone_offset_in_quarter_of_an_hour = null;
            public bool? m_apply_daylight_saving_time = null;

            public cDALIEvents_Stream()
            {
                Init();
            }

            /// <summary>
            /// Empties the stream for a new read, reusing the existing list object when there is
            /// one.
            /// </summary>
            internal void Init(bool intial_valid = false, cTimestamp time_zone_ref = null)
            {
                m_valid = intial_valid;
                m_last_read_stream_block.Init(3);

                m_last_stream_init_timestamp = null;
                if(m_events == null)
                {
                    m_events = new List<cDALIEventElement>();
                }
                else
                {
                    m_events.Clear();
                }

                m_events_youngest = null;
                m_events_oldest = null;

                m_time_zone_offset_in_quarter_of_an_hour = null;
                m_apply_daylight_saving_time = null;
                // The time zone is taken only when the reference actually carries it. Otherwise
                // both values stay null and elements receive null time zone info.
                if (time_zone_ref != null && time_zone_ref.ContainsTimeZoneInfo())
                {
                    m_time_zone_offset_in_quarter_of_an_hour = time_zone_ref.m_time_zone_offset_in_quarter_of_an_hour;
                    m_apply_daylight_saving_time = time_zone_ref.m_apply_daylight_saving_time;
                }
            }

            /// <summary>
            /// Adds the DALI elements of one SD-card block to m_events and returns true. It returns
            /// false when the block is not a valid stream-2 block, has a different block ID than
            /// expected, belongs to another stream initialisation, has a used size that is not a
            /// whole number of elements, or when the offset window is out of range. Offsets passed
            /// in are absolute positions in the block, and elements begin 20 bytes in. A window
            /// that contains no element still returns true but adds nothing.
            /// </summary>
            internal bool UpdateFromMemoryBlock(
                cMemoryBlock sd_card_block,
                uint? expected_block_id,
                uint? start_in_block_address_offset,
                uint? end_in_block_address_offset,
                bool youngest_first_order,
                bool skip_start_element_when_exist,
                DateTime? stop_on_date_time = null)
            {
                // The header is re-read from scratch on each call, so a call that fails still
                // replaces the stored header.
                m_last_read_stream_block.Init(3);
                m_last_read_stream_block.UpdateFromMemoryBlock(sd_card_block);

                // Blocks of another stream are rejected before any other check.
                if (m_last_read_stream_block.IsValid((byte)STREAM_ID, true))
                {
                    // With no expected ID, any block ID is accepted.
                    if (expected_block_id.HasValue && expected_block_id != m_last_read_stream_block.m_block_id) return false;

                    // The first valid block fixes the init timestamp. This happens before the size
                    // and window checks, so even a block rejected below pins the value.
                    if (m_last_stream_init_timestamp == null)
                    {
                        m_last_stream_init_timestamp = new cTimestamp();
                    }
                    else if (m_last_stream_init_timestamp.m_timestamp != m_last_read_stream_block.m_stream_init_timestamp.m_timestamp)
                    {
                        return false;
                    }
                    m_last_stream_init_timestamp.Init(m_last_read_stream_block.m_stream_init_timestamp);

                    // With 41-byte elements, a used size of 123 (three elements) passes while 100
                    // fails.
                    if (m_last_read_stream_block.m_used_data_size % STREAM_ELEMENT_SIZE != 0) return false;

                    List<cDALIEventElement> filtered_sd_card_stream_data = new List<cDALIEventElement>();

                    int block_element_address_start_offset = 0;
                    // Converts an absolute offset to an element-area offset. A start of 61 becomes
                    // 41, the second element, and skipping the start element moves it to 82. Start
                    // offsets are not checked to fall on an element boundary.
                    if (start_in_block_address_offset.HasValue) block_element_address_start_offset = (int)start_in_block_address_offset.Value - 20;
                    if (skip_start_element_when_exist)
                    {
                        block_element_address_start_offset += STREAM_ELEMENT_SIZE;
                    }

                    // 451 is the start of the twelfth element (11 × 41), the last one that ends by
                    // offset 492, the limit checked below.
                    int block_element_address_end_offset = 451;
                    if (end_in_block_address_offset.HasValue) block_element_address_end_offset = (int)end_in_block_address_offset.Value - 20;
                    // fix up end row
                    if (m_last_read_stream_block.m_used_data_size >= STREAM_ELEMENT_SIZE && m_last_read_stream_block.m_used_data_size - STREAM_ELEMENT_SIZE < block_element_address_end_offset)
                    {
                        // Pulls the end back to the last element actually written. With 123 used
                        // bytes it becomes 82, so the loop reads offsets 0, 41 and 82, which are
                        // block offsets 20, 61 and 102. A used size below one element skips this
                        // step and leaves an end that fails the size check below, so an empty
                        // block returns false.
                        block_element_address_end_offset = (int)(m_last_read_stream_block.m_used_data_size - STREAM_ELEMENT_SIZE);
                    }

                    // A start before offset 20 of the block is rejected.
                    if (block_element_address_start_offset < 0) return false;
                    // The end must name an element start that lies inside both the used data and
                    // the twelve-element area.
                    if (block_element_address_end_offset < 0 || block_element_address_end_offset >= 492 || block_element_address_end_offset >= m_last_read_stream_block.m_used_data_size) return false;

                    for (int block_element_address_offset = block_element_address_start_offset;
                        block_element_address_offset <= block_element_address_end_offset;
                        block_element_address_offset += STREAM_ELEMENT_SIZE)
                    {
                        cDALIEventElement dali_event_element = new cDALIEventElement();
                        // Each element is unpacked into a new object at its absolute block offset.
                        // It then receives the stream's time zone and a reference to the block ID,
                        // offset and element length.
                        dali_event_element.Unpack((uint)(block_element_address_offset + 20), sd_card_block);

                        dali_event_element.m_event_timestamp.SetTimeZoneInfo(m_time_zone_offset_in_quarter_of_an_hour, m_apply_daylight_saving_time);
                        dali_event_element.m_own_reference.Init(m_last_read_stream_block.m_block_id, (ushort)(20 + block_element_address_offset), (uint)cDALIEventElement.SIZE);

                        filtered_sd_card_stream_data.Add(dali_event_element);
                    }


                    if (filtered_sd_card_stream_data.Count > 0)
                    {
                        // Youngest-first appends the block's elements from last to first, so
                        // m_events[0] stays the youngest and the end of the list the oldest. The
                        // other order appends them first to last. Either loop stops right after
                        // adding the element that reaches stop_on_date_time, so that element is
                        // kept. With no stop time, every element is added.
                        if (youngest_first_order)
                        {
                            for (int row = filtered_sd_card_stream_data.Count - 1; row >= 0; row--)
                            {
                                m_events.Add(filtered_sd_card_stream_data[row]);
                                m_events_youngest = m_events[0].m_event_timestamp.GetDateTime();
                                m_events_oldest = m_events[m_events.Count - 1].m_event_timestamp.GetDateTime();

                                if (IsOldestDateTimeReached(stop_on_date_time)) break;
                            }
                        }
                        else
                        {
                            for (int row = 0; row < filtered_sd_card_stream_data.Count; row++)
                            {
                                m_events.Add(filtered_sd_card_stream_data[row]);
                                m_events_youngest = m_events[m_events.Count - 1].m_event_timestamp.GetDateTime();
                                m_events_oldest = m_events[0].m_event_timestamp.GetDateTime();

                                if (IsYoungestDateTimeReached(stop_on_date_time)) break;
                            }
                        }
                    }
                    // True even when the window held no elements or loading stopped early on the
                    // date limit.
                    return true;
                }
                return false;
            }

            public bool IsValid()
            {
                return m_valid;
            }

            /// <summary>
            /// False when either time is unknown. Otherwise true once the oldest loaded event is at
            /// or before the given time.
            /// </summary>
            public bool IsOldestDateTimeReached(DateTime? oldest_date_time)
            {
                if (!m_events_oldest.HasValue) return false;
                if (!oldest_date_time.HasValue) return false;
                return m_events_oldest.Value <= oldest_date_time.Value;
            }

            /// <summary>
            /// Mirror of IsOldestDateTimeReached: true once the youngest loaded event is at or
            /// after the given time.
            /// </summary>
            public bool IsYoungestDateTimeReached(DateTime? youngest_date_time)
            {
                if (!m_events_youngest.HasValue) return false;
                if (!youngest_date_time.HasValue) return false;
                return m_events_youngest.Value >= youngest_date_time.Value;
            }


        }

        // SD card Stream/Logger
        public class cStreamTOC
        {
            /// <summary>
            /// Current version mark of a stored TOC. Records carrying VERSION_PATTERN_01 are
            /// upgraded to it while they are read.
            /// </summary>
            public const uint VERSION_PATTERN = 0x45564C02;
            public const uint VERSION_PATTERN_01 = 0x45564C01;
            /// <summary>
            /// A TOC takes 512 bytes in three parts. The 20-byte header holds the version, the ID,
            /// an 8-byte write timestamp, the checksum and three reserved bytes. The 60 bytes of
            /// per-stream data hold, for each of three streams, an address, a block ID, a used
            /// block count and an 8-byte init timestamp (3 × 20). The remaining 432 bytes are
            /// reserved.
            /// </summary>
            public const int SIZE = 512;
            public const int HEADER_SIZE = 20;
            public const int DATA_SIZE = 60;
            public const int RESERVED_DATA_SIZE = SIZE - HEADER_SIZE - DATA_SIZE;

            public uint m_toc_version;
            public int m_toc_id;
            public cTimestamp m_toc_write_timestamp = new cTimestamp();
            public byte m_toc_checksum;
            public byte[] m_reserved_toc_header = new byte[3];

            /// <summary>
            /// Per-stream values, indexed by stream ID. An address and block ID of -1 together with
            /// 0 used blocks mark a stream that has never been written.
            /// </summary>
            public int[] m_last_written_block_addr_relative = new int[cStreamTable.NUM_STREAMS];
            public int[] m_last_written_block_id = new int[cStreamTable.NUM_STREAMS];
            public uint[] m_number_of_used_blocks = new uint[cStreamTable.NUM_STREAMS];
            public cTimestamp[] m_init_timestamp = new cTimestamp[cStreamTable.NUM_STREAMS];

            public byte[] m_reserved_toc_data = new byte[RESERVED_DATA_SIZE];

            internal cStreamTOC()
            {
                // A new TOC starts with ID -1 and every stream marked as unwritten.
                Init(-1);
            }

            /// <summary>
            /// Zeroes the record, marks every stream unwritten and sets every stream's init
            /// timestamp from stream_init_timestamp. The version is left at 0, so an initialised
            /// TOC is not valid until a version, a write timestamp and a checksum are set.
            /// </summary>
            internal void Init(int toc_id, cTimestamp stream_init_timestamp = null)
            {
                m_toc_version = 0x00;
                m_toc_id = toc_id;
                m_toc_write_timestamp.Init();
                m_toc_checksum = 0x00;
                m_reserved_toc_header[0] = 0x00;
                m_reserved_toc_header[1] = 0x00;
                m_reserved_toc_header[2] = 0x00;

                for (uint stream = 0x00; stream < cStreamTable.NUM_STREAMS; stream++)
                {
                    m_last_written_block_addr_relative[stream] = -1;
                    m_last_written_block_id[stream] = -1;
                    m_number_of_used_blocks[stream] = 0x00;

                    if (m_init_timestamp[stream] == null)
                    {
                        m_init_timestamp[stream] = new cTimestamp();
                    }
                    m_init_timestamp[stream].Init(stream_init_timestamp);
                }
                for (uint data_pos = 0x00; data_pos < RESERVED_DATA_SIZE; data_pos++)
                {
                    m_reserved_toc_data[data_pos] = 0x00;
                }
            }

            /// <summary>
            /// Adds every byte of the record except the checksum itself into one byte, so only the
            /// low eight bits of the total remain. Multi-byte values contribute each of their
            /// bytes, low byte first.
            /// </summary>
            internal byte CalculateChecksum()
            {
                byte checksum = 0x00;

                checksum += (byte)((m_toc_version >> (8 * 0x00)) & 0xFF);
                checksum += (byte)((m_toc_version >> (8 * 0x01)) & 0xFF);
                checksum += (byte)((m_toc_version >> (8 * 0x02)) & 0xFF);
                checksum += (byte)((m_toc_version >> (8 * 0x03)) & 0xFF);

                // Negative values contribute all their bytes: an ID of -1 adds 4 × 0xFF = 1020,
                // which is 252 once kept to a byte.
                checksum += (byte)((m_toc_id >> (8 * 0x00)) & 0xFF);
                checksum += (byte)((m_toc_id >> (8 * 0x01)) & 0xFF);
                checksum += (byte)((m_toc_id >> (8 * 0x02)) & 0xFF);
                checksum += (byte)((m_toc_id >> (8 * 0x03)) & 0xFF);

                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x00)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x01)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x02)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x03)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x04)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x05)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x06)) & 0xFF);
                checksum += (byte)((m_toc_write_timestamp.m_timestamp >> (8 * 0x07)) & 0xFF);

                checksum += m_reserved_toc_header[0x00];
                checksum += m_reserved_toc_header[0x01];
                checksum += m_reserved_toc_header[0x02];

                // Covers three streams, the same count as cStreamTable.NUM_STREAMS.
                for (uint stream = 0x00; stream < 0x03; stream++)
                {
                    checksum += (byte)((m_last_written_block_addr_relative[stream] >> (8 * 0x00)) & 0xFF);
                    checksum += (byte)((m_last_written_block_addr_relative[stream] >> (8 * 0x01)) & 0xFF);
                    checksum += (byte)((m_last_written_block_addr_relative[stream] >> (8 * 0x02)) & 0xFF);
                    checksum += (byte)((m_last_written_block_addr_relative[stream] >> (8 * 0x03)) & 0xFF);

                    checksum += (byte)((m_last_written_block_id[stream] >> (8 * 0x00)) & 0xFF);
                    checksum += (byte)((m_last_written_block_id[stream] >> (8 * 0x01)) & 0xFF);
                    checksum += (byte)((m_last_written_block_id[stream] >> (8 * 0x02)) & 0xFF);
                    checksum += (byte)((m_last_written_block_id[stream] >> (8 * 0x03)) & 0xFF);

                    checksum += (byte)((m_number_of_used_blocks[stream] >> (8 * 0x00)) & 0xFF);
                    checksum += (byte)((m_number_of_used_blocks[stream] >> (8 * 0x01)) & 0xFF);
                    checksum += (byte)((m_number_of_used_blocks[stream] >> (8 * 0x02)) & 0xFF);
                    checksum += (byte)((m_number_of_used_blocks[stream] >> (8 * 0x03)) & 0xFF);

                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x00)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x01)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x02)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x03)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x04)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x05)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x06)) & 0xFF);
                    checksum += (byte)((m_init_timestamp[stream].m_timestamp >> (8 * 0x07)) & 0xFF);
                }

                for (uint data_pos = 0x00; data_pos < m_reserved_toc_data.Length; data_pos++)
                {
                    checksum += m_reserved_toc_data[data_pos];
                }

                return checksum;
            }

            /// <summary>
            /// Version-01 records use the same sum as the current version.
            /// </summary>
            internal byte CalculateChecksum_01()
            {
                return CalculateChecksum();
            }

            /// <summary>
            /// Upgrades a version-01 record that has a non-zero write timestamp and a matching
            /// checksum, and returns true only in that case. The version and init timestamps are
            /// part of the sum, so the checksum has to be recalculated after they change; otherwise
            /// IsValid would reject the upgraded record.
            /// </summary>
            internal bool ConvertToLatestVersion()
            {
                if (m_toc_version == VERSION_PATTERN_01)
                {
                    if (m_toc_write_timestamp.m_timestamp > 0)
                    {
                        if (m_toc_checksum == CalculateChecksum_01())
                        {
                            m_toc_version = VERSION_PATTERN;

                            // eingebracht für den Fall, dass das running-Flag für den TOC gesetzt wird, aber kein m_init_timestamp[]
                            for (int stream = 0; stream < cStreamTable.NUM_STREAMS; stream++)
                            {
                                m_init_timestamp[stream].Init(m_toc_write_timestamp);
                            }
                            m_toc_checksum = CalculateChecksum();
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// A TOC is valid only with the current version, a non-zero write timestamp and a
            /// matching checksum. A version-01 record that failed to upgrade stays invalid.
            /// </summary>
            public bool IsValid()
            {
                if (m_toc_version == VERSION_PATTERN)
                {
                    if (m_toc_write_timestamp.m_timestamp > 0)
                    {
                        if (m_toc_checksum == CalculateChecksum())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Reads the record field by field from in_block_address_offset, moving a cursor
            /// forward by each field's size and by the length each timestamp's Unpack reports. It
            /// then tries the version-01 upgrade and leaves validity to IsValid.
            /// </summary>
            internal void UpdateFromMemoryBlock(
                uint in_block_address_offset,
                cMemoryBlock sd_card_block)
            {
                uint i = 0x00 + in_block_address_offset;

                m_toc_version = sd_card_block.GetUInt32(i);
                m_toc_id = sd_card_block.GetInt32(0x04 + i);

                i += 0x08;
                i += m_toc_write_timestamp.Unpack(false, i, sd_card_block);

                m_toc_checksum = sd_card_block.GetUInt8(i);
                m_reserved_toc_header[0] = sd_card_block.GetUInt8(0x01 + i);
                m_reserved_toc_header[1] = sd_card_block.GetUInt8(0x02 + i);
                m_reserved_toc_header[2] = sd_card_block.GetUInt8(0x03 + i);

                i += 0x04;

                for (uint stream = 0; stream < cStreamTable.NUM_STREAMS; stream++)
                {
                    m_last_written_block_addr_relative[stream] = sd_card_block.GetInt32(i);
                    i += 4;
                }

                for (uint stream = 0; stream < cStreamTable.NUM_STREAMS; stream++)
                {
                    m_last_written_block_id[stream] = sd_card_block.GetInt32(i);
                    i += 4;
                }

                for (uint stream = 0; stream < cStreamTable.NUM_STREAMS; stream++)
                {
                    m_number_of_used_blocks[stream] = sd_card_block.GetUInt32(i);
                    i += 4;
                }

                for (uint stream = 0; stream < cStreamTable.NUM_STREAMS; stream++)
                {
                    i += m_init_timestamp[stream].Unpack(false, i, sd_card_block);
                }

                for (uint data_pos = 0; data_pos < m_reserved_toc_data.Length; data_pos++)
                {
                    m_reserved_toc_data[data_pos] = sd_card_block.GetUInt8(data_pos + i);
                }
                i += (uint)m_reserved_toc_data.Length;

                // Runs after all fields are read, because the upgrade's checksum covers all of
                // them.
                ConvertToLatestVersion();
            }


            /// <summary>
            /// Builds the first 80 bytes of a blank TOC. Bytes 20 to 43 are 0xFF, which read back
            /// as -1 in the three block addresses and three block IDs (2 × 3 × 4 bytes); every
            /// other byte is 0. Read back, such data satisfies IsInitialData but not IsValid,
            /// because its version is 0.
            /// </summary>
            internal static List<byte> GetInitialData()
            {
                List<byte> block_stream = new List<byte>();
                for (int pos = 0; pos < HEADER_SIZE + DATA_SIZE; pos++)
                {
                    if (pos >= HEADER_SIZE
                        && pos < HEADER_SIZE + 3 * 8)
                    {
                        block_stream.Add(0xff);
                    }
                    else
                    {
                        block_stream.Add(0x00);
                    }
                }
                return block_stream;
            }

            /// <summary>
            /// True only when every stream has address -1, block ID -1 and no used blocks. Version,
            /// timestamps and checksum are not checked.
            /// </summary>
            internal bool IsInitialData()
            {
                bool result = true;
                for (uint stream = 0; stream < cStreamTable.NUM_STREAMS; stream++)
                {
                    if (m_last_written_block_addr_relative[stream] != -1) result = false;
                    if (m_last_written_block_id[stream] != -1) result = false;
                    if (m_number_of_used_blocks[stream] != 0) result = false;
                }
                return result;
            }

        }

        // SD card Stream/Logger
        public partial class cStreamTable
        {
            public const ulong BASE_ADDRESS = 0x0200000000;
            /// <summary>
            /// The whole table is the TOC area plus the system events, bit timings and DALI events
            /// sections.
            /// </summary>
            public const ulong TABLE_SIZE = TABLE_INFO_SECTION_SIZE + TABLE_CONTENT__SYSTEM_EVENTS_SECTION_SIZE + TABLE_CONTENT__BIT_TIMINGS_SECTION_SIZE + TABLE_CONTENT__DALI_EVENTS_SECTION_SIZE;

            /// <summary>
            /// Stream IDs index the per-stream arrays of cStreamTOC. The DALI ID matches
            /// cDALIEvents_Stream.STREAM_ID.
            /// </summary>
            public const int NUM_STREAMS = 3;
            public const int STREAM_ID__SYSTEM_EVENTS = 0;
            public const int STREAM_ID__BIT_TIMINGS = 1;
            public const int STREAM_ID__DALI_EVENTS = 2;

            public bool m_valid;

            public const int TABLE_INFO__NUM_TOC = 4;
            /// <summary>
            /// 4 × 512 = 2048 bytes for the TOC records, with no extra reserved space.
            /// </summary>
            public const ulong TABLE_INFO_SPACE = TABLE_INFO__NUM_TOC * cStreamTOC.SIZE;
            public const ulong TABLE_INFO_SPACE_RESERVED = 0 * cStreamTOC.SIZE;
            public const ulong TABLE_INFO_SECTION_SIZE = TABLE_INFO_SPACE + TABLE_INFO_SPACE_RESERVED;

            public const int TABLE_CONTENT__MAX_NUM_SYSTEM_EVENT_BLOCKS = 2097152;  // 1gb reserved for max 27500 speigelungen
            public const int TABLE_CONTENT__MAX_NUM_BIT_TIMINGS_BLOCKS = 33554432;  // 16gb reserved
            public const int TABLE_CONTENT__MAX_NUM_DALI_EVENT_BLOCKS = 8388608;    // 4gb reserved for max 100000 speigelungen -> 16gb reserved
            public const int TABLE_CONTENT__MAX_NUM_SYSTEM_EVENT_BLOCKS_RESERVED = 2097152;  // 1gb
            public const int TABLE_CONTENT__MAX_NUM_BIT_TIMINGS_BLOCKS_RESERVED = 33554432;  // 16gb
            public const int TABLE_CONTENT__MAX_NUM_DALI_EVENT_BLOCKS_RESERVED = 8388608;    // 4gb reserved for max 100000 speigelungen -> 16gb reserved

            /// <summary>
            /// Each section is the block length times the maximum block count plus an equal
            /// reserved count. For example, the system events section spans 2,097,152 + 2,097,152 =
            /// 4,194,304 blocks.
            /// </summary>
            public const ulong TABLE_CONTENT__SYSTEM_EVENTS_SECTION_SIZE = (ulong)cMemoryBlock.MEMORY_BLOCK_LENGTH * (TABLE_CONTENT__MAX_NUM_SYSTEM_EVENT_BLOCKS + TABLE_CONTENT__MAX_NUM_SYSTEM_EVENT_BLOCKS_RESERVED);
            public const ulong TABLE_CONTENT__BIT_TIMINGS_SECTION_SIZE = (ulong)cMemoryBlock.MEMORY_BLOCK_LENGTH * (TABLE_CONTENT__MAX_NUM_BIT_TIMINGS_BLOCKS + TABLE_CONTENT__MAX_NUM_BIT_TIMINGS_BLOCKS_RESERVED);
            public const ulong TABLE_CONTENT__DALI_EVENTS_SECTION_SIZE = (ulong)cMemoryBlock.MEMORY_BLOCK_LENGTH * (TABLE_CONTENT__MAX_NUM_DALI_EVENT_BLOCKS + TABLE_CONTENT__MAX_NUM_DALI_EVENT_BLOCKS_RESERVED);

            /// <summary>
            /// Holds the four TOC records of the info area.
            /// </summary>
            public cStreamTOC[] m_table_info = new cStreamTOC[TABLE_INFO__NUM_TOC];

            internal cStreamTable()
            {
                Init();
            }
        }
    }
}
