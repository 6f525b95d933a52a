/*
 * Decodes a report file's binary header and DALI world section from a cMemoryBlock into public
 * fields, and turns them into sData entries or XML text. Each Unpack takes a format number and a
 * start offset, reads fields at offsets that depend on that format, and returns a byte count that
 * the caller adds to its own running offset. Nested parts (timestamps, abort details, signal
 * quality, devices, 251 extensions, stream references, metrics) are unpacked the same way, in
 * sequence. Init resets everything, and for the header it also creates the stream-reference
 * objects, so it must run before they are touched. cDALIWorld.GetMinimumSize derives the smallest
 * section length from the same per-format size constants that Unpack returns.
 */
using System.Collections.Generic;

using ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        public partial class cReportFile
        {
            #region Fine class cDALIReportAbortDetails
            public partial class cDALIReportAbortDetails
            {
                /// <summary>
                /// Reads the abort detail fields at in_block_address_offset for the given report
                /// format. It returns the byte count that the header's Unpack adds to its running
                /// address. Formats below 5 read nothing and return 0. Format 5 reads a 16-byte
                /// record. Format 6 and up read the same record with one extra 16-bit counter.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    // Passing false keeps earlier values in any field this format does not read.
                    // One example is the critical-content counter, which only format 6 and up
                    // contain.
                    if (init_before) Init();

                    // Running read position inside the block. It only advances forward, group by
                    // group.
                    uint unpack_addr = in_block_address_offset;
        
                    // Formats 0 to 4 carry no abort record here. Returning 0 leaves the caller's
                    // offset unchanged and leaves the fields as Init or earlier code set them.
                    if (unpack_format < 5) { return 0; }
                    else if (unpack_format == 5) {
                        // Format 5 layout starts with a one-byte reason, then a group of a state
                        // byte and two boolean bytes at +1 and +2, which together advance the
                        // position by 3.
                        m_abort_reason = block.GetUInt8(unpack_addr); unpack_addr++;
                        m_state__on_abort = block.GetUInt8(unpack_addr);
                        m_inner_state_change_performed__on_abort = block.GetBool(unpack_addr + 1);
                        m_search_for_103__on_abort = block.GetBool(unpack_addr + 2);
                        unpack_addr += 3;
                        // Five one-byte flags follow the state group, at +0 to +4.
                        m_no_free_102_sa_for_counting_or_query = block.GetBool(unpack_addr);
                        m_no_free_103_sa_for_counting_or_query = block.GetBool(unpack_addr + 1);
                        m_too_many_devices_for_readout = block.GetBool(unpack_addr + 2);
                        m_too_many_devices_for_counting = block.GetBool(unpack_addr + 3);
                        m_bad_device_answering = block.GetBool(unpack_addr + 4);
                        unpack_addr += 5;
                        // The session abort flag and its reason byte form a 2-byte group.
                        m_dali_session_abort_occured = block.GetBool(unpack_addr);
                        m_dali_session_abort_reason = block.GetUInt8(unpack_addr + 1);
                        unpack_addr += 2;
                        // The receive group is a flag byte followed by two 16-bit counters at +1
                        // and +3, which makes it 5 bytes. The record totals 1 + 3 + 5 + 2 + 5 = 16
                        // bytes.
                        m_rx_unexpected_frames_or_framing_errors_occured = block.GetBool(unpack_addr);
                        m_rx_delta_unexpected_frames_cnt = block.GetUInt16(unpack_addr + 1);
                        m_rx_delta_unexpected_framing_errors_cnt = block.GetUInt16(unpack_addr + 3);
                        unpack_addr += 5;
                                    
                        // 0x100 / 16 = 16, equal to the bytes read above.
                        return (cDALIReportHeader.SIZE__FORMAT_5 / 16);
                    }
                    else {
                        // Format 6 and up repeats the format 5 layout up to the receive group.
                        m_abort_reason = block.GetUInt8(unpack_addr); unpack_addr++;
                        m_state__on_abort = block.GetUInt8(unpack_addr);
                        m_inner_state_change_performed__on_abort = block.GetBool(unpack_addr + 1);
                        m_search_for_103__on_abort = block.GetBool(unpack_addr + 2);
                        unpack_addr += 3;
                        m_no_free_102_sa_for_counting_or_query = block.GetBool(unpack_addr);
                        m_no_free_103_sa_for_counting_or_query = block.GetBool(unpack_addr + 1);
                        m_too_many_devices_for_readout = block.GetBool(unpack_addr + 2);
                        m_too_many_devices_for_counting = block.GetBool(unpack_addr + 3);
                        m_bad_device_answering = block.GetBool(unpack_addr + 4);
                        unpack_addr += 5;
                        m_dali_session_abort_occured = block.GetBool(unpack_addr);
                        m_dali_session_abort_reason = block.GetUInt8(unpack_addr + 1);
                        unpack_addr += 2;
                        m_rx_unexpected_frames_or_framing_errors_occured = block.GetBool(unpack_addr);
                        m_rx_delta_unexpected_frames_cnt = block.GetUInt16(unpack_addr + 1);
                        // The extra critical-content counter sits at +3. This moves the framing
                        // error counter from +3 to +5 and grows the receive group from 5 to 7
                        // bytes.
                        m_rx_delta_unexpected_frames_with_critical_content_cnt = block.GetUInt16(unpack_addr + 3);
                        m_rx_delta_unexpected_framing_errors_cnt = block.GetUInt16(unpack_addr + 5);
                        unpack_addr += 7;

                        return (cDALIReportHeader.SIZE / 8);
                    }
                }

                /// <summary>
                /// Appends one sData entry per abort field to xml_list, each label prefixed with
                /// data_base_string. A null list adds nothing. Every field is added whatever format
                /// filled it, so fields absent from that format show whatever value they held.
                /// </summary>
                public void AddXMLContent(string data_base_string, ref List<sData> xml_list)
                {
                    if (xml_list == null) { return; }

                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "abort reason",
                        m_abort_reason, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "state on abort",
                        m_state__on_abort, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "inner state on abort",
                        m_inner_state_change_performed__on_abort, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "search for 103 on abort",
                        m_search_for_103__on_abort, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "no free 102 SA",
                        m_no_free_102_sa_for_counting_or_query, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "no free 103 SA",
                        m_no_free_103_sa_for_counting_or_query, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "too many devices for readout",
                        m_too_many_devices_for_readout, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "too many devices for counting",
                        m_too_many_devices_for_counting, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "bad device answering",
                        m_bad_device_answering, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "session abort occured",
                        m_dali_session_abort_occured, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "session abort reason",
                        m_dali_session_abort_reason, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "rx unexpected occured",
                        m_rx_unexpected_frames_or_framing_errors_occured, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "rx unexpected frames count",
                        m_rx_delta_unexpected_frames_cnt, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "rx unexpected frames with critical content count",
                        m_rx_delta_unexpected_frames_with_critical_content_cnt, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "rx unexpected framing errors count",
                        m_rx_delta_unexpected_framing_errors_cnt, null));
                }
            }

            #endregion

            #region Fine class cDALIReportHeader
            /// <summary>
            /// Holds one report header: hardware, firmware and build identity, database version and
            /// timestamp, report level, abort details and scan date. From format 5 on it also holds
            /// three stream references and a system metric for both scan start and scan end.
            /// </summary>
            public class cDALIReportHeader
            {
                #region Constants
                
                /// <summary>
                /// Per-format header sizes in bytes. Formats 1 to 4 keep the identity fields inside
                /// the first 0x40 bytes and place the report-level group after that boundary.
                /// Format 5 and up are read sequentially and always count as 0x100 bytes.
                /// </summary>
                public const int SIZE__FORMAT_0 = 0x0000;
                public const int SIZE__FORMAT_1 = 0x0040;
                public const int SIZE__FORMAT_2 = 0x0040;
                public const int SIZE__FORMAT_3 = 0x0040;
                public const int SIZE__FORMAT_4 = 0x0040;
                public const int SIZE__FORMAT_5 = 0x0100;
                public const int SIZE = 0x0100;

                public const int RESERVED_SIZE = 94;

                /// <summary>
                /// Init's value for m_format_type. Unpack replaces it with 0 for format 0, or with
                /// the value read from the block for every other format.
                /// </summary>
                public const ushort INVALID_FORMAT = ushort.MaxValue;
                /// <summary>
                /// Formats recognized here. The array is public and mutable, so IsKnownFormat and
                /// GetFallbackFormat follow any change made to it at run time.
                /// </summary>
                public static ushort[] KNOWN_FORMAT_TYPES = 
                {
                    0, 1, 2, 3, 4, 5, 6
                };
                /// <summary>
                /// Linear scan over KNOWN_FORMAT_TYPES. With the list 0 to 6, format 7 or
                /// INVALID_FORMAT returns false.
                /// </summary>
                public static bool IsKnownFormat(ushort format)
                {
                    foreach (ushort f in KNOWN_FORMAT_TYPES)
                    {
                        if (f == format) return true;
                    }
                    return false;
                }
                /// <summary>
                /// Returns the last listed entry, which is 6 with the current list, or 0 if the
                /// list is empty. This is the highest format only while the list stays in ascending
                /// order.
                /// </summary>
                public static ushort GetFallbackFormat()
                {
                    return (KNOWN_FORMAT_TYPES.Length > 0) ?
                            KNOWN_FORMAT_TYPES[KNOWN_FORMAT_TYPES.Length - 1] :
                            (ushort)0;
                }

                #endregion

                #region Variables

                /// <summary>
                /// For formats 1 and up this is the value stored in the block, so it can differ
                /// from the unpack_format that chose the layout.
                /// </summary>
                public ushort m_format_type;

                public byte m_hw_type;
                public byte m_hw_version;
                public ushort m_hw_year;
                public byte m_hw_month;
                public byte m_hw_day;
                public uint m_hw_id;

                public byte m_fw_version;
                public byte m_dev_status;
                public ulong m_dev_build_id;

                /// <summary>
                /// Nested objects are created with the header, so Init and Unpack can call them
                /// directly.
                /// </summary>
                public cTimestamp m_build_utc_timestamp = new cTimestamp();

                public uint m_database_version;
                public cTimestamp m_database_timestamp = new cTimestamp();

                public byte m_report_level;
                public cDALIReportAbortDetails m_abort_details = new cDALIReportAbortDetails();

                public bool m_scan_date_time_valid;
                public cTimestamp m_scan_date_time = new cTimestamp();

                /// <summary>
                /// Three slots each. The elements start null and only Init creates them, so Init
                /// must run before an Unpack with init_before false, or before AddXMLContent.
                /// </summary>
                public cStreamReference[] m_scan_start_stream_ref = new cStreamReference[3];
                public cStreamReference[] m_scan_end_stream_ref = new cStreamReference[3];

                public cSystemMetric m_scan_start_metric = new cSystemMetric();
                public cSystemMetric m_scan_end_metric = new cSystemMetric();

                #endregion

                #region Public Methods

                /// <summary>
                /// Returns every scalar to zero or false and the format to INVALID_FORMAT, and
                /// resets each nested object through its own Init.
                /// </summary>
                public void Init()
                {
                    m_format_type = cDALIReportHeader.INVALID_FORMAT;

                    m_hw_type = 0;
                    m_hw_version = 0;
                    m_hw_year = 0;
                    m_hw_month = 0;
                    m_hw_day = 0;
                    m_hw_id = 0;

                    m_fw_version = 0;
                    m_dev_status = 0;
                    m_dev_build_id = 0;
            
                    m_build_utc_timestamp.Init();

                    m_database_version = 0;
                    m_database_timestamp.Init();

                    m_report_level = 0;
                    m_abort_details.Init();
                    m_scan_date_time_valid = false;
                    m_scan_date_time.Init();

                    // The first call creates the missing stream references. Later calls only reset
                    // the existing objects.
                    for (int i=0; i <3; i++)
                    {
                        if (m_scan_start_stream_ref[i] == null) { m_scan_start_stream_ref[i] = new cStreamReference(); }
                        m_scan_start_stream_ref[i].Init();

                        if (m_scan_end_stream_ref[i] == null) { m_scan_end_stream_ref[i] = new cStreamReference(); }
                        m_scan_end_stream_ref[i].Init();
                    }

                    m_scan_start_metric.Init();
                    m_scan_end_metric.Init();
                }
                /// <summary>
                /// Decodes a header starting at in_block_address_offset, with unpack_format
                /// choosing the layout. Returns the bytes to skip to reach the next section: 14 for
                /// format 0, 0x40 + 14 = 78 for formats 1 to 4, and 0x100 for format 5 and up. The
                /// stored format field is read but does not affect which branch runs.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before) Init();

                    uint unpack_addr = in_block_address_offset;

                    // Format 0 holds only the report-level group: the level at +2, the scan date
                    // valid flag at +3 and the scan date time from +4. Bytes +0 and +1 are not
                    // read, and the returned 14 is this group's fixed length.
                    if (unpack_format == 0) {
                        m_format_type = unpack_format;

                        m_report_level = block.GetUInt8(2 + in_block_address_offset);
                        m_scan_date_time_valid = block.GetBool(3 + in_block_address_offset);
                        // The scan date time always runs its own init, independent of init_before.
                        m_scan_date_time.Unpack(true, 4 + in_block_address_offset, block, true);

                        return 14;
                    }
                    else if (unpack_format == 1) {
                        // Format 1 reads the identity fields sequentially: a 2-byte format, a
                        // 10-byte hardware group (type, version, 16-bit year, month, day, 32-bit
                        // id), then a 10-byte firmware group (version, status, 64-bit build id).
                        m_format_type = block.GetUInt16(unpack_addr);
                        unpack_addr += 2;

                        m_hw_type = block.GetUInt8(unpack_addr);
                        m_hw_version = block.GetUInt8(unpack_addr + 1);
                        m_hw_year = block.GetUInt16(unpack_addr + 2);
                        m_hw_month = block.GetUInt8(unpack_addr + 4);
                        m_hw_day = block.GetUInt8(unpack_addr + 5);
                        m_hw_id = block.GetUInt32(unpack_addr + 6);
                        unpack_addr += 10;

                        m_fw_version = block.GetUInt8(unpack_addr);
                        m_dev_status = block.GetUInt8(unpack_addr + 1);
                        m_dev_build_id = block.GetUInt64(unpack_addr + 2);
                        unpack_addr += 10;

                        // Timestamp lengths come from cTimestamp.Unpack, so the database version's
                        // position depends on how many bytes the build timestamp used.
                        unpack_addr += m_build_utc_timestamp.Unpack(false, unpack_addr, block, init_before);

                        m_database_version = block.GetUInt32(unpack_addr);
                        unpack_addr += 4;
                        unpack_addr += m_database_timestamp.Unpack(false, unpack_addr, block, init_before);

                        // The report-level group is addressed from the header start plus 0x40, not
                        // from unpack_addr, so its position does not depend on the timestamp
                        // lengths. Example: offset 0x200 puts the report level at 0x242 and the
                        // scan date time at 0x244.
                        m_report_level = block.GetUInt8(2 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                        m_scan_date_time_valid = block.GetBool(3 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                        m_scan_date_time.Unpack(true, 4 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1, block, true);

                        return (cDALIReportHeader.SIZE__FORMAT_1 + 14);
                    }
                    else if (unpack_format >= 2 && 
                            unpack_format <= 4) {
                        // Formats 2 to 4 share format 1's identity layout. Only the report-level
                        // group after the 0x40 boundary differs between them.
                        m_format_type = block.GetUInt16(unpack_addr);
                        unpack_addr += 2;

                        m_hw_type = block.GetUInt8(unpack_addr);
                        m_hw_version = block.GetUInt8(unpack_addr + 1);
                        m_hw_year = block.GetUInt16(unpack_addr + 2);
                        m_hw_month = block.GetUInt8(unpack_addr + 4);
                        m_hw_day = block.GetUInt8(unpack_addr + 5);
                        m_hw_id = block.GetUInt32(unpack_addr + 6);
                        unpack_addr += 10;

                        m_fw_version = block.GetUInt8(unpack_addr);
                        m_dev_status = block.GetUInt8(unpack_addr + 1);
                        m_dev_build_id = block.GetUInt64(unpack_addr + 2);
                        unpack_addr += 10;

                        unpack_addr += m_build_utc_timestamp.Unpack(false, unpack_addr, block, init_before);

                        m_database_version = block.GetUInt32(unpack_addr);
                        unpack_addr += 4;
                        unpack_addr += m_database_timestamp.Unpack(false, unpack_addr, block, init_before);

                        if (unpack_format == 2)
                        {
                            // Format 2 places the group exactly as format 1 does.
                            m_report_level = block.GetUInt8(2 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_scan_date_time_valid = block.GetBool(3 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_scan_date_time.Unpack(true, 4 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1, block, true);

                        }
                        else if (unpack_format == 3)
                        {
                            // Formats 3 and 4 move the report level to +1 and use +2 for the abort
                            // reason byte. Only m_abort_reason of the abort details is filled; the
                            // other abort fields keep their Init or earlier values.
                            m_report_level = block.GetUInt8(1 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_abort_details.m_abort_reason = block.GetUInt8(2 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_scan_date_time_valid = block.GetBool(3 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_scan_date_time.Unpack(true, 4 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1, block, true);
                        }
                        else
                        {
                            m_report_level = block.GetUInt8(1 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_abort_details.m_abort_reason = block.GetUInt8(2 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_scan_date_time_valid = block.GetBool(3 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1);
                            m_scan_date_time.Unpack(true, 4 + in_block_address_offset + cDALIReportHeader.SIZE__FORMAT_1, block, true);
                        }

                        if (unpack_format == 2)
                        {
                            return (cDALIReportHeader.SIZE__FORMAT_1 + 14);
                        } else
                        {
                            return (cDALIReportHeader.SIZE__FORMAT_1 + 14);
                        }
                    }
                    else {
                        // format 5 or greater
                        m_format_type = block.GetUInt16(unpack_addr);
                        // Skips the 2-byte format field just read.
                        unpack_addr += 2;

                        m_hw_type = block.GetUInt8(unpack_addr);
                        m_hw_version = block.GetUInt8(unpack_addr + 1);
                        m_hw_year = block.GetUInt16(unpack_addr + 2);
                        m_hw_month = block.GetUInt8(unpack_addr + 4);
                        m_hw_day = block.GetUInt8(unpack_addr + 5);
                        m_hw_id = block.GetUInt32(unpack_addr + 6);
                        unpack_addr += 10;

                        m_fw_version = block.GetUInt8(unpack_addr);
                        m_dev_status = block.GetUInt8(unpack_addr + 1);
                        m_dev_build_id = block.GetUInt64(unpack_addr + 2);
                        unpack_addr += 10;

                        unpack_addr += m_build_utc_timestamp.Unpack(false, unpack_addr, block, init_before);

                        m_database_version = block.GetUInt32(unpack_addr);
                        unpack_addr += 4;
                        unpack_addr += m_database_timestamp.Unpack(false, unpack_addr, block, init_before);

                        // From format 5 on, the report level byte follows the database timestamp
                        // directly. A longer timestamp therefore shifts every later field.
                        m_report_level = block.GetUInt8(unpack_addr); unpack_addr++;
                        // The abort details pick their own length from unpack_format: 16 bytes for
                        // format 5, and 0x100 / 8 for later formats.
                        unpack_addr += m_abort_details.Unpack(unpack_format, unpack_addr, block, init_before);

                        // A one-byte valid flag precedes the scan date time, whose length comes
                        // from its own Unpack.
                        m_scan_date_time_valid = block.GetBool(unpack_addr); unpack_addr++;
                        unpack_addr += m_scan_date_time.Unpack(true, unpack_addr, block, true);

                        // Three start references are read, then three end references. Each
                        // advances the position by its own Unpack result and relies on the objects
                        // Init created.
                        for (int i=0; i <3; i++)
                        {
                            unpack_addr += m_scan_start_stream_ref[i].Unpack(unpack_addr, block, true);
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            unpack_addr += m_scan_end_stream_ref[i].Unpack(unpack_addr, block, true);
                        }

                        // The start and end metrics close the sequential part of the header.
                        unpack_addr += m_scan_start_metric.Unpack(unpack_addr, block, true);
                        unpack_addr += m_scan_end_metric.Unpack(unpack_addr, block, true);

                        // Returns the fixed 0x100 rather than the bytes walked. The next section
                        // therefore starts 256 bytes after the header start for format 5 and up.
                        return (cDALIReportHeader.SIZE);
                    }
                }
                
                /// <summary>
                /// Appends the header fields to xml_list in a fixed order. Nested objects add their
                /// own entries under an extended label prefix. A null list returns without changes,
                /// and the stream references must already exist, which Init ensures.
                /// </summary>
                public void AddXMLContent(string data_base_string, ref List<sData> xml_list)
                {
                    if (xml_list == null) { return; }

                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "format type", m_format_type, null));

                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "hw type", m_hw_type, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "hw version", m_hw_version, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "hw year", m_hw_year, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "hw month", m_hw_month, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "hw day", m_hw_day, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "hw id", m_hw_id, null));

                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "fw version", m_fw_version, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "dev status", m_dev_status, null));
                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "dev build id", m_dev_build_id, null));

                    // The nested timestamp adds its own entries, labelled with this prefix plus
                    // its own field names.
                    m_build_utc_timestamp.AddXMLContent(data_base_string + "build utc timestamp - ", ref xml_list);

                    xml_list.Add(new ProbitConstants.TimeElement.sData(data_base_string + "database version", m_database_version, null));
                    m_database_timestamp.AddXMLContent(data_base_string + "database timestamp - ", ref xml_list);

                    xml_list.Add(new ProbitConstants.TimeElement.sData("report level", m_report_level, null));

                    // Abort details add all their fields, including those the unpacked format did
                    // not contain.
                    m_abort_details.AddXMLContent(data_base_string + "abort details - ", ref xml_list);

                    xml_list.Add(new ProbitConstants.TimeElement.sData("scan date time valid", m_scan_date_time_valid, null));
                    m_scan_date_time.AddXMLContent("scan date time - ", ref xml_list);

                    // Start and end references are interleaved per index: start[0], end[0],
                    // start[1], and so on.
                    for (int i=0; i <3; i++)
                    {
                        m_scan_start_stream_ref[i].AddXMLContent("scan start stream ref [" + i.ToString() + "] - ", ref xml_list);
                        m_scan_end_stream_ref[i].AddXMLContent("scan end stream ref [" + i.ToString() + "] - ", ref xml_list);
                    }

                    // The metrics come last in the list.
                    m_scan_start_metric.AddXMLContent("scan start metric - ", ref xml_list);
                    m_scan_end_metric.AddXMLContent("scan end metric - ", ref xml_list);
                }

                #endregion
            }
            #endregion

            #region Fine class cDALIWorld
            public partial class cDALIWorld
            {
                #region Constants
                
                /// <summary>
                /// Full section sizes per format with all 128 device slots present. Unpack returns
                /// these constants, and GetMinimumSize subtracts the unused slots from them. Format
                /// 5 adds 0x118 bytes over format 4, and format 6 and up add 0x800 more.
                /// </summary>
                public const int SIZE__FORMAT_0 = 0x2650;
                public const int SIZE__FORMAT_1 = 0x6980;
                public const int SIZE__FORMAT_2 = 0x8680;
                public const int SIZE__FORMAT_3 = 0x8680;
                public const int SIZE__FORMAT_4 = 0x8A80;
                public const int SIZE__FORMAT_5 = 0x8B98;
                public const int SIZE = 0x9398;

                /// <summary>
                /// The device and extension arrays always hold this many entries. Every Unpack
                /// walks all of them, whatever the stored counts say.
                /// </summary>
                public const int MAX_NUM_DEVICES = 128;

                /// <summary>
                /// Bit positions inside the 16-bit flags word used from format 5 on: bits 0 and 1
                /// for 102 devices, bits 8 and 9 for 103 devices. Example: flags 0x0101 sets both
                /// "on query version number" fields and leaves both manufacturer-mode fields false.
                /// </summary>
                public const int GLOBAL_FLAG__ANY_102_DEVICES_ON_QUERY_VERSION_NUMBER = 0;
                public const int GLOBAL_FLAG__ANY_102_DEVICES_IN_MANUFACTURER_SPECIFIC_MODE = 1;
                public const int GLOBAL_FLAG__ANY_103_DEVICES_ON_QUERY_VERSION_NUMBER = 8;
                public const int GLOBAL_FLAG__ANY_103_DEVICES_IN_MANUFACTURER_SPECIFIC_MODE = 9;

                /// <summary>
                /// Returns the smallest section length for a format and device counts. It starts
                /// from the full size and subtracts each unused device slot and each unused
                /// extension slot, both at their per-format byte sizes.
                /// </summary>
                public static int GetMinimumSize (ushort format, 
                                                uint num_devices,
                                                uint num_devices_with_251_extension)
                {
                    // Clamping keeps both counts within 0 to 128, so the int casts and slot
                    // subtractions never exceed the full section.
                    if (num_devices > MAX_NUM_DEVICES) { num_devices = MAX_NUM_DEVICES; }
                    if (num_devices_with_251_extension > MAX_NUM_DEVICES) { num_devices_with_251_extension = MAX_NUM_DEVICES; }
                    // Any extension forces all device slots to count, because Unpack reads the
                    // extension array only after all 128 device slots. Example: format 5 with 3
                    // extensions gives 35736 - 0 - 125 * 108 = 22236.
                    if (num_devices_with_251_extension > 0) { num_devices = MAX_NUM_DEVICES; }

                    if (format == 0)
                    {
                        // Format 0 has no extension array, and each absent device saves 76 bytes.
                        // Example: 10 devices gives 9808 - 118 * 76 = 840.
                        return (cDALIWorld.SIZE__FORMAT_0 - ((MAX_NUM_DEVICES - (int)num_devices) * 76));
                    }
                    else if (format == 1)
                    {
                        // In format 1 a device slot is 106 bytes and an extension slot 104. With
                        // no extensions, all 128 extension slots are subtracted.
                        return (cDALIWorld.SIZE__FORMAT_1 - ((MAX_NUM_DEVICES - (int)num_devices) * 106) -
                                ((MAX_NUM_DEVICES - (int)num_devices_with_251_extension) * 104));
                    }
                    else if (format == 2)
                    {
                        // Formats 2 to 4 use 160 bytes per device and 108 per extension, differing
                        // only in the base size.
                        return (cDALIWorld.SIZE__FORMAT_2 - ((MAX_NUM_DEVICES - (int)num_devices) * 160) -
                                ((MAX_NUM_DEVICES - (int)num_devices_with_251_extension) * 108));
                    }
                    else if (format == 3)
                    {
                        return (cDALIWorld.SIZE__FORMAT_3 - ((MAX_NUM_DEVICES - (int)num_devices) * 160) -
                                ((MAX_NUM_DEVICES - (int)num_devices_with_251_extension) * 108));
                    }
                    else if (format == 4)
                    {
                        return (cDALIWorld.SIZE__FORMAT_4 - ((MAX_NUM_DEVICES - (int)num_devices) * 160) -
                                ((MAX_NUM_DEVICES - (int)num_devices_with_251_extension) * 108));
                    }
                    else if (format == 5)
                    {
                        // Format 5 grows each device slot to 162 bytes. Example: 20 devices and no
                        // extensions gives 35736 - 108 * 162 - 128 * 108 = 4416.
                        return (cDALIWorld.SIZE__FORMAT_5 - ((MAX_NUM_DEVICES - (int)num_devices) * 162) -
                                ((MAX_NUM_DEVICES - (int)num_devices_with_251_extension) * 108));
                    }
                    // Any format above 5 uses SIZE with format 5's per-slot sizes.
                    return (cDALIWorld.SIZE - ((MAX_NUM_DEVICES - (int)num_devices) * 162) -
                            ((MAX_NUM_DEVICES - (int)num_devices_with_251_extension) * 108));
                }

                #endregion

                #region Variables

                /// <summary>
                /// Init sets this to true. Every Unpack replaces it with the section's first byte.
                /// </summary>
                public bool m_valid;
                /// <summary>
                /// From format 5 on these four come from bits of one flags word. Formats 0 to 4
                /// read only the two "on query version number" values, as booleans at +2 and +3,
                /// and leave the manufacturer-mode fields as they were.
                /// </summary>
                public bool m_any_102_devices_on_query_version_number;
                public bool m_any_102_devices_in_manufacturer_specific_mode;
                public bool m_any_103_devices_on_query_version_number;
                public bool m_any_103_devices_in_manufacturer_specific_mode;

                public cDALIWorldSignalQuality m_signal_quality = new cDALIWorldSignalQuality();

                /// <summary>
                /// Count taken from the block. GetXMLContent caps it at MAX_NUM_DEVICES when
                /// listing devices, but Unpack reads all slots regardless.
                /// </summary>
                public uint m_num_devices;
                public cDALIDevice[] m_devices = new cDALIDevice[cDALIWorld.MAX_NUM_DEVICES];

                public uint m_num_devices_with_251_extension;
                public cDALIMemBank1_251Extension[] m_251_extension = new cDALIMemBank1_251Extension[cDALIWorld.MAX_NUM_DEVICES];

                /// <summary>
                /// Raw bytes kept as read. m_reserved1 has room for 44, but formats 1 and 6 and up
                /// fill only 40 of them.
                /// </summary>
                public byte[] m_reserved0 = new byte[4];
                public byte[] m_reserved1 = new byte[44];

                /// <summary>
                /// Only format 6 and up fill these. Each table has one 32-bit entry per device
                /// slot.
                /// </summary>
                private ushort m_num_multiple_random_addresses;
                private uint[] m_multiple_random_addresses = new uint[MAX_NUM_DEVICES];
                private ushort m_num_bad_random_addresses;
                private uint[] m_bad_random_addresses = new uint[MAX_NUM_DEVICES];

                #endregion

                #region Constructors

                /// <summary>
                /// Creates all 128 device and extension objects once. Init and Unpack reuse them
                /// and never reallocate, so their loops index the arrays without null checks.
                /// </summary>
                public cDALIWorld()
                {
                    for (uint addr = 0; addr < cDALIWorld.MAX_NUM_DEVICES; addr++)
                    {
                        m_devices[addr] = new cDALIDevice();
                        m_251_extension[addr] = new cDALIMemBank1_251Extension();
                    }

                    Init();
                }
                #endregion

                #region Public Methods
                /// <summary>
                /// Resets to an empty world: m_valid true, flags and counts zero, reserved bytes
                /// and random-address tables cleared, and every device and extension slot reset.
                /// </summary>
                public void Init()
                {
                    m_valid = true;
                    m_any_102_devices_on_query_version_number = false;
                    m_any_103_devices_on_query_version_number = false;
                    m_any_102_devices_in_manufacturer_specific_mode = false;
                    m_any_103_devices_in_manufacturer_specific_mode = false;

                    for (uint i = 0; i < m_reserved0.Length; i++) { m_reserved0[i] = 0; }

                    m_signal_quality.Init();

                    m_num_devices = 0;

                    m_num_devices_with_251_extension = 0;

                    for (uint i = 0; i < m_reserved1.Length; i++) { m_reserved1[i] = 0; }

                    m_num_multiple_random_addresses = 0;
                    m_num_bad_random_addresses = 0;

                    for (uint addr = 0; addr < cDALIWorld.MAX_NUM_DEVICES; addr++)
                    {
                        m_devices[addr].Init(254, 0x80FFFFFF);

                        m_251_extension[addr].Init();

                        m_multiple_random_addresses[addr] = 0;
                        m_bad_random_addresses[addr] = 0;
                    }
                }
                /// <summary>
                /// Decodes the world section for unpack_format starting at in_block_address_offset
                /// and returns that format's fixed size constant, which the caller uses to step to
                /// the next section. Nested parts advance unpack_addr by their own Unpack results.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before) Init();

                    uint unpack_addr = in_block_address_offset;

                    // Format 0 layout: a valid byte at +0 and the 102 and 103 query flags at +2
                    // and +3, with byte +1 not read. There are no reserved bytes and no extension
                    // array.
                    if (unpack_format == 0) {
                        m_valid = block.GetBool(unpack_addr);
                        m_any_102_devices_on_query_version_number = block.GetBool(unpack_addr + 2);
                        m_any_103_devices_on_query_version_number = block.GetBool(unpack_addr + 3);
                        unpack_addr += 4;

                        unpack_addr += m_signal_quality.Unpack(unpack_format, unpack_addr, block, init_before);

                        // Format 0 stores the device count as a 32-bit value.
                        m_num_devices = block.GetUInt32(unpack_addr);
                        unpack_addr += 4;

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            // Each device picks its own layout from unpack_format, so its slot
                            // length can vary by format.
                            unpack_addr += m_devices[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        // 0x2650 is returned regardless of how far unpack_addr moved.
                        return ((uint)cDALIWorld.SIZE__FORMAT_0);
                    }
                    else if (unpack_format == 1) {
                        m_valid = block.GetBool(unpack_addr);
                        m_any_102_devices_on_query_version_number = block.GetBool(unpack_addr + 2);
                        m_any_103_devices_on_query_version_number = block.GetBool(unpack_addr + 3);
                        unpack_addr += 4;

                        // Four reserved bytes follow the flag area from format 1 on.
                        for (uint i = 0; i < m_reserved0.Length; i++)
                        {
                            m_reserved0[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                        }

                        unpack_addr += m_signal_quality.Unpack(unpack_format, unpack_addr, block, init_before);

                        // Format 1 stores both counts as 32-bit values (8 bytes) followed by 40
                        // reserved bytes. Formats 2 to 5 use 16-bit counts (4 bytes) with 44
                        // reserved bytes, so the region is 48 bytes in both layouts.
                        m_num_devices = block.GetUInt32(unpack_addr);
                        m_num_devices_with_251_extension = block.GetUInt32(unpack_addr + 4);
                        unpack_addr += 2 * 4;

                        // The length guard stores and advances only for bytes that fit
                        // m_reserved1. With its 44 entries, every iteration of this loop does
                        // both.
                        for (uint i = 0; i < 40; i++)
                        {
                            if (i < m_reserved1.Length)
                            {
                                m_reserved1[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                            }
                        }

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_devices[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        // Extensions follow all 128 device slots, which is why GetMinimumSize
                        // counts every device slot once any extension exists.
                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_251_extension[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        return ((uint)cDALIWorld.SIZE__FORMAT_1);
                    }
                    else if (unpack_format >= 2 &&
                            unpack_format <= 4) {
                        // Formats 2 to 4 share one layout and differ only in the size they return.
                        m_valid = block.GetBool(unpack_addr);
                        m_any_102_devices_on_query_version_number = block.GetBool(unpack_addr + 2);
                        m_any_103_devices_on_query_version_number = block.GetBool(unpack_addr + 3);
                        unpack_addr += 4;

                        for (uint i = 0; i < m_reserved0.Length; i++)
                        {
                            m_reserved0[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                        }

                        unpack_addr += m_signal_quality.Unpack(unpack_format, unpack_addr, block, init_before);

                        m_num_devices = block.GetUInt16(unpack_addr);
                        m_num_devices_with_251_extension = block.GetUInt16(unpack_addr + 2);
                        unpack_addr += 2 * 2;

                        // 44 reserved bytes after the two 16-bit counts complete the 48-byte
                        // region.
                        for (uint i = 0; i < 44; i++)
                        {
                            if (i < m_reserved1.Length)
                            {
                                m_reserved1[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                            }
                        }

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_devices[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_251_extension[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        // Formats 2 and 3 share the same size, 0x8680.
                        if (unpack_format == 2) { return (uint)(cDALIWorld.SIZE__FORMAT_2); }
                        else if (unpack_format == 3) { return (uint)(cDALIWorld.SIZE__FORMAT_3); }
                        else return ((uint)cDALIWorld.SIZE__FORMAT_4);
                    }
                    else if (unpack_format == 5) {
                        // Format 5 keeps the valid byte at +0 and reads the 16-bit flags word at
                        // +2 instead of two separate booleans.
                        m_valid = block.GetBool(unpack_addr);
                        ushort flags = block.GetUInt16(unpack_addr + 2);
                        // Each field tests one bit, chosen by its GLOBAL_FLAG constant, in the
                        // flags word.
                        m_any_102_devices_on_query_version_number = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_102_DEVICES_ON_QUERY_VERSION_NUMBER)) != 0;
                        m_any_102_devices_in_manufacturer_specific_mode = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_102_DEVICES_IN_MANUFACTURER_SPECIFIC_MODE)) != 0;
                        m_any_103_devices_on_query_version_number = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_103_DEVICES_ON_QUERY_VERSION_NUMBER)) != 0;
                        m_any_103_devices_in_manufacturer_specific_mode = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_103_DEVICES_IN_MANUFACTURER_SPECIFIC_MODE)) != 0;
                        unpack_addr += 4;

                        for (uint i = 0; i < m_reserved0.Length; i++)
                        {
                            m_reserved0[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                        }

                        // The rest of format 5 matches formats 2 to 4.
                        unpack_addr += m_signal_quality.Unpack(unpack_format, unpack_addr, block, init_before);

                        m_num_devices = block.GetUInt16(unpack_addr);
                        m_num_devices_with_251_extension = block.GetUInt16(unpack_addr + 2);
                        unpack_addr += 2 * 2;

                        for (uint i = 0; i < 44; i++)
                        {
                            if (i < m_reserved1.Length)
                            {
                                m_reserved1[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                            }
                        }

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_devices[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_251_extension[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        return ((uint)cDALIWorld.SIZE__FORMAT_5);
                    }
                    else
                    {
                        // Format 6 and up extends format 5 with the two random-address tables.
                        m_valid = block.GetBool(unpack_addr);
                        ushort flags = block.GetUInt16(unpack_addr + 2);
                        m_any_102_devices_on_query_version_number = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_102_DEVICES_ON_QUERY_VERSION_NUMBER)) != 0;
                        m_any_102_devices_in_manufacturer_specific_mode = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_102_DEVICES_IN_MANUFACTURER_SPECIFIC_MODE)) != 0;
                        m_any_103_devices_on_query_version_number = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_103_DEVICES_ON_QUERY_VERSION_NUMBER)) != 0;
                        m_any_103_devices_in_manufacturer_specific_mode = (flags & (1 << cDALIWorld.GLOBAL_FLAG__ANY_103_DEVICES_IN_MANUFACTURER_SPECIFIC_MODE)) != 0;
                        unpack_addr += 4;

                        for (uint i = 0; i < m_reserved0.Length; i++)
                        {
                            m_reserved0[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                        }

                        unpack_addr += m_signal_quality.Unpack(unpack_format, unpack_addr, block, init_before);

                        m_num_devices = block.GetUInt16(unpack_addr);
                        m_num_devices_with_251_extension = block.GetUInt16(unpack_addr + 2);
                        unpack_addr += 2 * 2;

                        // Only 40 reserved bytes are read here. The two 16-bit random-address
                        // counts that follow take the remaining 4 bytes of the 48-byte region.
                        for (uint i = 0; i < 40; i++)
                        {
                            if (i < m_reserved1.Length)
                            {
                                m_reserved1[i] = block.GetUInt8(unpack_addr); unpack_addr++;
                            }
                        }

                        // Both counts are read as 16-bit values at +0 and +2.
                        m_num_multiple_random_addresses = block.GetUInt16(unpack_addr);
                        m_num_bad_random_addresses = block.GetUInt16(unpack_addr + 2);
                        unpack_addr += 2 * 2;

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_devices[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            unpack_addr += m_251_extension[i].Unpack(unpack_format, unpack_addr, block, init_before);
                        }

                        // Two tables of 128 32-bit addresses follow the extensions. All entries
                        // are read, not just as many as the stored counts.
                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            m_multiple_random_addresses[i] = block.GetUInt32(unpack_addr);
                            unpack_addr += 4;
                        }
                        for (uint i = 0; i < MAX_NUM_DEVICES; i++)
                        {
                            m_bad_random_addresses[i] = block.GetUInt32(unpack_addr);
                            unpack_addr += 4;
                        }

                        // 0x9398 covers the format 5 size plus 0x800 more.
                        return ((uint)cDALIWorld.SIZE);
                    }
                }

                /// <summary>
                /// Builds a DALI_WORLD XML element. Scalar fields and signal quality are rendered
                /// through cDataXMLConverter.GetXML with one extra indent level, then each valid
                /// device and each listed extension appends its own XML.
                /// </summary>
                public string GetXMLContent(string pre_spacing)
                {
                    string tab_spacing = "    ";
                    // The opening tag is followed by an empty line, mirrored by the closing tag.
                    string text = pre_spacing + "<DALI_WORLD>\r\n\r\n";

                    List<ProbitConstants.TimeElement.sData> list = new List<ProbitConstants.TimeElement.sData>();
                    list.Add(new ProbitConstants.TimeElement.sData("valid", m_valid, null));
                    list.Add(new ProbitConstants.TimeElement.sData("any 102 devices on query version number", m_any_102_devices_on_query_version_number, null));
                    list.Add(new ProbitConstants.TimeElement.sData("any 102 devices in manufacturer specific mode", m_any_102_devices_in_manufacturer_specific_mode, null));
                    list.Add(new ProbitConstants.TimeElement.sData("any 103 devices on query version number", m_any_103_devices_on_query_version_number, null));
                    list.Add(new ProbitConstants.TimeElement.sData("any 103 devices in manufacturer specific mode", m_any_103_devices_in_manufacturer_specific_mode, null));

                    // Signal quality adds its entries to the same list under this prefix.
                    m_signal_quality.AddXMLContent("signal quality - ", ref list);

                    list.Add(new ProbitConstants.TimeElement.sData("num devices", m_num_devices, null));
                    list.Add(new ProbitConstants.TimeElement.sData("num devices with 251 extension", m_num_devices_with_251_extension, null));

                    list.Add(new ProbitConstants.TimeElement.sData("reserved0", m_reserved0, null));
                    list.Add(new ProbitConstants.TimeElement.sData("reserved1", m_reserved1, null));

                    // Each collected entry becomes one XML fragment, indented by pre_spacing plus
                    // four spaces.
                    foreach (sData data in list)
                        text += cDataXMLConverter.GetXML(data, pre_spacing + tab_spacing);

                    text += pre_spacing + "\r\n";

                    // Lists only the first m_num_devices slots, capped at 128 when the stored
                    // count is larger, and skips slots not marked valid. Each device receives its
                    // slot index. Example: a count of 200 still stops after slot 127.
                    for (int i = 0; ((i < m_num_devices) && (i < cDALIWorld.MAX_NUM_DEVICES)); i++)
                    {
                        if ((m_devices[i] != null) && (m_devices[i].m_valid))
                        {
                            text += m_devices[i].GetXMLContent(pre_spacing + tab_spacing, i);
                        }
                    }

                    // Extensions use their own count and the same cap. Here only a null check
                    // filters slots, with no validity flag.
                    for (int i = 0; ((i < m_num_devices_with_251_extension) && (i < cDALIWorld.MAX_NUM_DEVICES)); i++)
                    {
                        if (m_251_extension[i] != null)
                        {
                            text += m_251_extension[i].GetXMLContent(pre_spacing + tab_spacing, i);
                        }
                    }

                    list.Add(new ProbitConstants.TimeElement.sData("num multiple random addresses", m_num_multiple_random_addresses, null));
                    list.Add(new ProbitConstants.TimeElement.sData("multiple_random_addresses", m_multiple_random_addresses, null));
                    list.Add(new ProbitConstants.TimeElement.sData("num bad random addresses", m_num_bad_random_addresses, null));
                    list.Add(new ProbitConstants.TimeElement.sData("bad random addresses", m_bad_random_addresses, null));

                    // The closing tag uses the caller's indentation, without the extra four
                    // spaces.
                    text += pre_spacing + "</DALI_WORLD>\r\n\r\n";

                    return text;

                }
                #endregion
            }
            #endregion
        }
    }
}
