/*
 * Writes a timestamp into the key-value list used for XML and reads it back, with every key
 * prefixed by data_base_string. The time zone and daylight saving entries are optional. They are
 * written only when set and restored only when present, and the read's success depends only on the
 * timestamp key.
 */
using System.Collections.Generic;
using ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        public partial class cTimestamp
        {
            public void AddXMLContent(string data_base_string, ref List<sData> xml_list)
            {
                if (xml_list == null) { return; }

                xml_list.Add(new sData(data_base_string + "timestamp", m_timestamp));
                if (m_time_zone_offset_in_quarter_of_an_hour.HasValue) { xml_list.Add(new sData(data_base_string + "time zone", m_time_zone_offset_in_quarter_of_an_hour.Value)); }
                if (m_apply_daylight_saving_time.HasValue) { xml_list.Add(new sData(data_base_string + "daylight saving time", m_apply_daylight_saving_time.Value)); }
            }

            public bool UpdateFromTimeElement(cTimeElement element, string data_base_string)
            {
                bool success = true;
                // Init runs before reading, so an optional key that is absent leaves the value
                // Init sets rather than an earlier one.
                Init();

                bool unpack_success = success & element.GetData<ulong>(data_base_string + "timestamp", ref m_timestamp);

                sbyte time_zone = 0;
                if (element.GetData<sbyte>(data_base_string + "time zone", ref time_zone)) { m_time_zone_offset_in_quarter_of_an_hour = time_zone; }

                bool daylight_saving_time = false;
                if (element.GetData<bool>(data_base_string + "daylight saving time", ref daylight_saving_time)) { m_apply_daylight_saving_time = daylight_saving_time; }

                return unpack_success;
            }
        }
    }
}
