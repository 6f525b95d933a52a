using System;

namespace InterfacesGears
{
    /// <summary>
    /// monitoring results of an analyzed DALI frame
    /// </summary>
    public class cDALISnifferMonitorData
    {
        /// <summary>
        /// Signed so that a negative count can mark a start condition or an invalid frame, as the
        /// field comment says.
        /// </summary>
        public sbyte m_frame_number_of_bits; //number of bits in frame, negative value contains start condition, DALI2.0, invalid frame
        public UInt64 m_first_edge_timestamp; //raw hardware time when first edge occurs
        public UInt64 m_last_edge_timestamp; //raw hardware time when last edge occurs
        public UInt32 m_frame; //received data frame


        public cDALISnifferMonitorData(sbyte frame_number_of_bits,
                                       UInt64 first_edge,
                                       UInt64 last_edge,
                                       UInt32 frame)
        {
            m_frame_number_of_bits = frame_number_of_bits;
            m_first_edge_timestamp = first_edge;
            m_last_edge_timestamp = last_edge;
            m_frame = frame;
        }

        /// <summary>
        /// deep copy for monitoring data
        /// </summary>
        public cDALISnifferMonitorData GetCopy()
        {
            // All fields are value types, so copying them into a new instance gives a fully
            // independent copy.
            return new cDALISnifferMonitorData(this.m_frame_number_of_bits, this.m_first_edge_timestamp, this.m_last_edge_timestamp, this.m_frame);
        }
    }
}
