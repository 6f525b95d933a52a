using ProbitConstants.TimeElement;

namespace InterfacesEd2
{
    /// <summary>
    /// One captured bus event; only frame entries fill the edge, idle and data fields, the others
    /// keep them at zero.
    /// </summary>
    public class cBusRecordEntry
    {
        /// <summary>Types for bus record entries.</summary>
        public enum eBusRecordEntryType
        {
            UNKNOWN,

            FRAME_OR_VIOLATION,
            FRAME = FRAME_OR_VIOLATION,
            RECEIVED_FRAME_OR_VIOLATION = FRAME_OR_VIOLATION,
            IDLE_AFTER_ERROR,
            BUS_POWER_DOWN,
            BUS_SHORTAGE,
        }

        /// <summary>The record entry type</summary>
        public eBusRecordEntryType m_entry_type;

        /// <summary>The record entry value index</summary>
        public int m_entry_index;

        /// <summary>The record entry time index</summary>
        public int m_entry_timeindex;

        /// <summary>The record entry time element</summary>
        public cTimeElement m_entry_element;

        /// <summary>The idle time timestamp before frame's low edge (only applies to a frame, else 0)</summary>
        public ulong m_idle_time_before_begin = 0;

        /// <summary>The first low edge timestamp (only applies to a frame, else 0)</summary>
        public ulong m_first_edge_timestamp = 0;

        /// <summary>The last low edge timestamp (only applies to a frame, else 0)</summary>
        public ulong m_last_edge_timestamp = 0;

        /// <summary>The event time timestamp</summary>
        public ulong m_event_time_timestamp = 0;

        /// <summary>The frame data (only applies to a frame, else 0)</summary>
        public uint m_frame_data = 0;

        /// <summary>The number of frame bits (only applies to a frame, else 0)</summary>
        public sbyte m_frame_number_of_bits = 0;

        /// <summary>
        /// Private so entries are made through the typed factory methods, which set the matching
        /// fields for each kind.
        /// </summary>
        private cBusRecordEntry(eBusRecordEntryType entry_type, int entry_index, int entry_timeindex, cTimeElement entry_element)
        {
            m_entry_type = entry_type;
            m_entry_index = entry_index;
            m_entry_timeindex = entry_timeindex;
            m_entry_element = entry_element;
        }

        /// <summary>
        /// The bit count is signed, so values such as negative counts can be stored as the capture
        /// reports them.
        /// </summary>
        public static cBusRecordEntry CreateEntry_FrameOrViolation(sbyte num_bits, uint frame_data, ulong idle_time, ulong first_edge, ulong last_edge, ulong event_time, int entry_index, int entry_timeindex, cTimeElement entry_element)
        {
            return new cBusRecordEntry(eBusRecordEntryType.FRAME_OR_VIOLATION, entry_index, entry_timeindex, entry_element)
            {
                m_frame_number_of_bits = num_bits,
                m_frame_data = frame_data,
                m_idle_time_before_begin = idle_time,
                m_first_edge_timestamp = first_edge,
                m_last_edge_timestamp = last_edge,
                m_event_time_timestamp = event_time,
            };
        }

        public static cBusRecordEntry CreateEntry_IdleAfterError(ulong event_time, int entry_index, int entry_timeindex, cTimeElement entry_element)
        {
            return new cBusRecordEntry(eBusRecordEntryType.IDLE_AFTER_ERROR, entry_index, entry_timeindex, entry_element)
            {
                m_event_time_timestamp = event_time,
            };
        }

        public static cBusRecordEntry CreateEntry_BusPowerDown(ulong event_time, int entry_index, int entry_timeindex, cTimeElement entry_element)
        {
            return new cBusRecordEntry(eBusRecordEntryType.BUS_POWER_DOWN, entry_index, entry_timeindex, entry_element)
            {
                m_event_time_timestamp = event_time,
            };
        }

        public static cBusRecordEntry CreateEntry_BusShortage(ulong event_time, int entry_index, int entry_timeindex, cTimeElement entry_element)
        {
            return new cBusRecordEntry(eBusRecordEntryType.BUS_SHORTAGE, entry_index, entry_timeindex, entry_element)
            {
                m_event_time_timestamp = event_time,
            };
        }


        /// <summary>
        /// The time element is shared by reference, not duplicated, so the copy and the source
        /// point to the same element.
        /// </summary>
        public cBusRecordEntry GetCopy()
        {
            return new cBusRecordEntry(m_entry_type, m_entry_index, m_entry_timeindex, m_entry_element)
            {
                m_idle_time_before_begin = m_idle_time_before_begin,
                m_first_edge_timestamp = m_first_edge_timestamp,
                m_last_edge_timestamp = m_last_edge_timestamp,
                m_event_time_timestamp = m_event_time_timestamp,
                m_frame_data = m_frame_data,
                m_frame_number_of_bits = m_frame_number_of_bits
            };
        }
    }
}
