using System.Collections.Generic;

namespace InterfacesEd2
{
    /// <summary>
    /// A capture of bus activity; the start and stop stamps stay null until set.
    /// </summary>
    public class cBusRecord
    {
        /// <summary>The record start timestamp</summary>
        public ulong? record_start_timestamp = null;

        /// <summary>The record stop timestamp</summary>
        public ulong? record_stop_timestamp = null;

        /// <summary>The record entries</summary>
        public List<cBusRecordEntry> m_entries = new List<cBusRecordEntry>();
    }
}
