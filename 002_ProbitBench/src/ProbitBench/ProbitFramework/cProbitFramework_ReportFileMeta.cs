/*
 * Holds the metadata header of a stored report: where its data lies in memory, its format, flags,
 * timestamp, scan result and found-device count. It is filled either from a raw memory block or
 * from a time element parsed from XML, and it is written out as XML under REPORT_META, with
 * GetXMLContent and UpdateFromTimeElement using the same key names. Validity means only that
 * cReportFile.cDALIReportHeader recognises the format type. The found-device field packs a
 * reliability flag into bit 15 and the count into the lower 15 bits.
 */
using System.Collections.Generic;
using ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        public class cReportFileMeta
        {
            public const bool ALLOW_FALLBACK_FORMAT = false;

            public const int SIZE = 32;

            public ulong m_memory_start_address;
            public uint m_memory_used_size;
            public ushort m_report_format_type;
            public ushort m_report_flags;
            public cTimestamp m_report_timestamp = new cTimestamp();
            public byte m_report_result;
            public byte m_report_detailed_result;
            public ushort m_report_found_devices;
            public byte[] m_reserved = new byte[2];


            internal cReportFileMeta() { Init(); }
            /// <summary>
            /// The format type starts at 0xffff rather than 0, so a freshly created object does not
            /// claim format 0, a format for which cReportFile defines a size.
            /// </summary>
            internal void Init()
            {
                m_memory_start_address = 0;
                m_memory_used_size = 0;
                m_report_format_type = 0xffff;
                m_report_flags = 0;
                m_report_timestamp.Init();
                m_report_result = 0;
                m_report_detailed_result = 0;
                m_report_found_devices = 0;
                for (uint x = 0; x < m_reserved.Length; x++) { m_reserved[x] = 0; }
            }

            public bool IsValid() { return cReportFile.cDALIReportHeader.IsKnownFormat(m_report_format_type); }

            /// <summary>
            /// Fields are read in a fixed order from in_block_address_offset: start address at +0
            /// (8 bytes), used size at +8 (4), format type at +12 (2), flags at +14 (2), and the
            /// timestamp at +16. The timestamp's length comes from its Unpack return value, and
            /// result, detailed result, found devices (2 bytes) and the reserved bytes follow it.
            /// Example: with an offset of 64, the format type is read at 76.
            /// </summary>
            internal void UpdateFromMemoryBlock(uint in_block_address_offset, cMemoryBlock sd_card_block)
            {
                uint block_address_offset = in_block_address_offset;

                m_memory_start_address = sd_card_block.GetUInt64(0 + block_address_offset);
                m_memory_used_size = sd_card_block.GetUInt32(8 + block_address_offset);

                block_address_offset += (8 + 4);

                m_report_format_type = sd_card_block.GetUInt16(0 + block_address_offset);
                block_address_offset += 2;

                cReportFile.cDALIReportHeader.IsKnownFormat(m_report_format_type);

                m_report_flags = sd_card_block.GetUInt16(0 + block_address_offset);
                block_address_offset += 2;

                // Advancing by the length Unpack reports keeps every later offset right, whatever
                // size the timestamp takes.
                block_address_offset += m_report_timestamp.Unpack(true, block_address_offset, sd_card_block);

                m_report_result = sd_card_block.GetUInt8(0 + block_address_offset);
                m_report_detailed_result = sd_card_block.GetUInt8(1 + block_address_offset);
                m_report_found_devices = sd_card_block.GetUInt16(2 + block_address_offset);

                block_address_offset += (1 + 1 + 2);

                for (uint x = 0; x < m_reserved.Length; x++) { m_reserved[x] = sd_card_block.GetUInt8(x + block_address_offset); }

                block_address_offset += (uint)m_reserved.Length;
            }

            public override string ToString() { return ToString(false); }
            /// <summary>
            /// For a known format, joins the time, found devices, detailed result and result with "
            /// | ", leaving out result parts that are empty in short form. Example: a completed
            /// scan with no errors and 5 reliable devices prints the time and then " | 5 devices".
            /// A scan aborted with errors adds " | with errors | scan aborted".
            /// </summary>
            public string ToString(bool uct_time)
            {
                string return_message = "";

                if (cReportFile.cDALIReportHeader.IsKnownFormat(m_report_format_type))
                {
                    return_message += GetReportTimeString(uct_time);
                    return_message += " | " + GetReportFoundDevicesString();
                    string detailed_result = GetReportDetailedResultString(false);
                    if (detailed_result != "") { return_message += " | " + detailed_result; }
                    string result = GetReportResultString(false);
                    if (result != "") { return_message += " | " + result; }
                }
                else { return_message = "unknown report format type"; }

                return return_message;
            }

            public string GetReportTimeString(bool utc_time) { return m_report_timestamp.ToString(utc_time, false, false); }
            /// <summary>
            /// With print_full false, only value 1, the completed scan, turns into an empty string,
            /// so ToString shows a result only when it is unusual.
            /// </summary>
            public string GetReportResultString(bool print_full = true)
            {
                if (m_report_result == 0) { return "scan invalid"; }
                else if (m_report_result == 1) { return print_full ? "scan completed" : ""; }
                else if (m_report_result == 2) { return "scan aborted"; }
                else if (m_report_result == 3) { return "scan aborted by user"; }

                return "unknown report state";
            }
            /// <summary>
            /// Value 0 is the only one dropped when print_full is false.
            /// </summary>
            public string GetReportDetailedResultString(bool print_full = true)
            {
                if (m_report_detailed_result == 0) { return print_full ? "no errors" : ""; }
                else if (m_report_detailed_result == 1) { return "with warnings only"; }
                else if (m_report_detailed_result == 2) { return "with errors"; }

                return "unknown report details";
            }
            /// <summary>
            /// Bit 15 set marks the count as not reliable, and the lower 15 bits hold the number.
            /// Example: 0x8002 gives "2 devices (not reliable)" in full form and "2 (not reliable)"
            /// in short form, while 0x0001 gives "1 device" and "1".
            /// </summary>
            public string GetReportFoundDevicesString(bool print_full = true)
            {
                bool reliable = (m_report_found_devices & 0x8000) == 0;
                ushort number = (ushort)(m_report_found_devices & 0x7fff);

                if (print_full)
                {
                    if (reliable)
                    {
                        if (number == 0) { return "no devices"; }
                        else if (number == 1) { return "1 device"; }
                        else { return number.ToString() + " devices"; }
                    }
                    else
                    {
                        if (number == 0) { return "no devices (not reliable)"; }
                        else if (number == 1) { return "1 device (not reliable)"; }
                        else { return number.ToString() + " devices (not reliable)"; }
                    }
                }
                else
                {
                    if (reliable) { return number.ToString(); }
                    else { return number.ToString() + " (not reliable)"; }
                }
            }

            /// <summary>
            /// The count and its reliability are written as two separate keys, with the count
            /// masked to 15 bits, and UpdateFromTimeElement packs them back into one field. The key
            /// names here must stay identical to the ones read there. Each entry is indented by
            /// pre_spacing plus four spaces inside REPORT_META tags, with a blank line after each
            /// tag.
            /// </summary>
            public string GetXMLContent(string pre_spacing)
            {
                string xml_content = "";

                string sub_spacing = "    ";

                List<sData> report_meta_data_xml = new List<sData>();
                report_meta_data_xml.Add(new sData("memory start", m_memory_start_address));
                report_meta_data_xml.Add(new sData("memory size", m_memory_used_size));
                report_meta_data_xml.Add(new sData("report format type", m_report_format_type));
                report_meta_data_xml.Add(new sData("report flags", m_report_flags));
                m_report_timestamp.AddXMLContent("report time - ", ref report_meta_data_xml);
                report_meta_data_xml.Add(new sData("report result", m_report_result));
                report_meta_data_xml.Add(new sData("report detailed result", m_report_detailed_result));
                report_meta_data_xml.Add(new sData("report found devices", (ushort)(m_report_found_devices & 0x7fff)));
                report_meta_data_xml.Add(new sData("report found number of devices is reliable", (m_report_found_devices & 0x8000) == 0));
                report_meta_data_xml.Add(new sData("reserved", m_reserved));

                xml_content = pre_spacing + "<REPORT_META>\r\n\r\n";
                foreach (var meta in report_meta_data_xml) { xml_content += cDataXMLConverter.GetXML(meta, pre_spacing + sub_spacing); }
                xml_content += pre_spacing + "\r\n";
                xml_content += pre_spacing + "</REPORT_META>\r\n\r\n";

                return xml_content;
            }

            /// <summary>
            /// The non-short-circuit &amp; makes every GetData call run even after one fails, so
            /// each key that is present is still copied into its field, and fields can change even
            /// when false is returned. The method returns true only when all keys, including
            /// reliability and reserved, were read and the format type is known.
            /// </summary>
            internal bool UpdateFromTimeElement(cTimeElement element)
            {
                bool success = true;
                bool unpack_success = success 
                                    & element.GetData<ulong>("memory start", ref m_memory_start_address) 
                                    & element.GetData<uint>("memory size", ref m_memory_used_size) 
                                    & element.GetData<ushort>("report format type", ref m_report_format_type) 
                                    & element.GetData<ushort>("report flags", ref m_report_flags) 
                                    & m_report_timestamp.UpdateFromTimeElement(element, "report time - ")
                                    & element.GetData<byte>("report result", ref m_report_result) 
                                    & element.GetData<byte>("report detailed result", ref m_report_detailed_result) 
                                    & element.GetData<ushort>("report found devices", ref m_report_found_devices);
                // The default of true matters only when the key is missing, and in that case the
                // result is already false.
                bool found_number_of_devices_is_reliable = true;
                bool unpack_success_2 = unpack_success 
                                      & element.GetData<bool>("report found number of devices is reliable", ref found_number_of_devices_is_reliable);
                // This restores the packed form: a count of 5 marked not reliable becomes 0x8005.
                // Because the count key was written masked, bit 15 is set only here.
                if (!found_number_of_devices_is_reliable) { m_report_found_devices |= 0x8000; }
                bool unpack_success_3 = unpack_success_2
                                      & element.GetData<byte[]>("reserved", ref m_reserved);

                if (unpack_success_3 && IsValid()) { return true; }
                return false;
            }
        }
    }
}
