/*
 * Reads byte windows from the stream underneath a StreamReader and searches them for tag text, so
 * that nodes can be found and parsed in time-stream log files. ReadFor works out a byte window
 * counted from the start or the end of the stream, seeks the base stream there and decodes the
 * bytes with the application encoder. SearchFor reads one such window and turns a text match back
 * into a stream position. SearchForNextNode grows a forward window from a given position until
 * cTagNode can parse a node. SearchElementFromStreamReader combines both: it finds "<tag" near the
 * start or end, then parses that node and converts it into a time element.
 */
using ProbitConstants.Tag;
using System;
using System.IO;

namespace ProbitBench.CommunicationHandler.TimeStreamHandler
{
    internal static class cStreamReader
    {
        /// <summary>
        /// Reads forward from offset and throws away the window start that ReadFor reports.
        /// </summary>
        internal static bool ForwardReadFor(StreamReader sr, ulong max_read_length, ulong offset, ref string read_text, ref bool eof)
        {
            ulong start_read_pos = 0;
            return ReadFor(sr, max_read_length, offset, false, ref read_text, ref start_read_pos, ref eof);
        }

        /// <summary>
        /// Window rule: a forward read takes max_read_length bytes starting at offset, and a read
        /// from the end takes the max_read_length bytes that end offset bytes before the last byte.
        /// Returns true only when the decoded text is non-empty. When max_read_length is zero, or
        /// offset is at or past the stream length, nothing is read and read_text, start_read_pos
        /// and eof keep their values.
        /// </summary>
        internal static bool ReadFor(StreamReader sr, ulong max_read_length, ulong offset, bool read_from_end, ref string read_text, ref ulong start_read_pos, ref bool eof)
        {
            if (sr != null)
            {
                if (max_read_length > 0)
                {
                    ulong len = Convert.ToUInt64(sr.BaseStream.Length);
                    if (offset < len)
                    {
                        start_read_pos = 0;
                        ulong end_read_pos = 0;
                        if (read_from_end)
                        {
                            // Example: length 100, offset 0 and max 32 give end 99 and start 68,
                            // so 32 bytes are read; with max 200 the start is clamped to 0 and all
                            // 100 bytes are read.
                            end_read_pos = len - offset - 1;
                            if (end_read_pos < max_read_length)
                            {
                                start_read_pos = 0;
                            }
                            else
                            {
                                start_read_pos = end_read_pos - max_read_length + 1;
                            }
                        }
                        else
                        {
                            start_read_pos = offset;
                            // Example: length 100, offset 90 and max 32 give end 121, which is
                            // clamped to 99, so only 10 bytes are read and eof becomes true.
                            end_read_pos = start_read_pos + max_read_length - 1;
                            if (end_read_pos >= len)
                            {
                                end_read_pos = len - 1;
                            }
                        }
                        int toRead = 0;
                        if (end_read_pos >= start_read_pos)
                        {
                            toRead = Convert.ToInt32(end_read_pos - start_read_pos + 1);
                        }
                        if (toRead > 0)
                        {
                            read_text = "";
                            // Seeks the base stream directly, past the StreamReader's own buffer
                            // and decoder, so the window is addressed in bytes.
                            sr.BaseStream.Seek(Convert.ToInt64(start_read_pos), SeekOrigin.Begin);
                            try
                            {
                                byte[] read_buffer = new byte[toRead];
                                int readFromStream = sr.BaseStream.Read(read_buffer, 0, toRead);
                                if (readFromStream > 0)
                                {
                                    // eof is set when the stream returned fewer bytes than
                                    // requested or when the window ends on the last byte of the
                                    // stream.
                                    eof = (readFromStream < toRead) || (end_read_pos == len - 1);
                                    // Decodes with the global application encoder, not with the
                                    // encoding the reader was opened with.
                                    read_text = cGlobalApplication.UsedEncoder.GetString(read_buffer, 0, readFromStream);
                                }
                                else
                                {
                                    eof = true;
                                }
                            }
                            catch
                            {
                                // Any read or decode failure gives empty text with eof set, so the
                                // method returns false.
                                read_text = "";
                                eof = true;
                            }
                            if (!String.IsNullOrEmpty(read_text))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Searches a single window read by ReadFor, so a match that lies beyond that window is not
        /// found. Searching from the end takes the last occurrence in the window, otherwise the
        /// first. Empty search text, or search text longer than the window text, gives false.
        /// </summary>
        internal static bool SearchFor(StreamReader sr, ulong max_search_length, ulong offset, string search_for_text, bool search_from_end, ref ulong found_position)
        {
            if (!String.IsNullOrEmpty(search_for_text))
            {
                ulong start_read_pos = 0;
                bool eof = false;
                string read_text = "";
                if (ReadFor(sr, max_search_length, offset, search_from_end, ref read_text, ref start_read_pos, ref eof))
                {
                    if (!String.IsNullOrEmpty(read_text))
                    {
                        if (search_for_text.Length <= read_text.Length)
                        {
                            if (search_from_end)
                            {
                                int idx = read_text.LastIndexOf(search_for_text);
                                if (idx >= 0)
                                {
                                    // The match position is the window's byte start plus the
                                    // character index of the match; for example, a window starting
                                    // at 68 with a match at index 5 gives 73.
                                    found_position = start_read_pos + Convert.ToUInt64(idx);
                                    return true;
                                }
                            }
                            else
                            {
                                int idx = read_text.IndexOf(search_for_text);
                                if (idx >= 0)
                                {
                                    found_position = start_read_pos + Convert.ToUInt64(idx);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Shared mutable limits: the cap on the window multiplier and the base window size in
        /// bytes. The command line can override the base size, and the new value then holds for
        /// every later call.
        /// </summary>
        internal static ulong CURRENT_MAX_SEARCH_COUNTER = 65536;
        internal static ulong CURRENT_MIN_SEARCH_WINDOW_SIZE = 32;
        /// <summary>
        /// Reads forward from read_begin_pos and appends each new window to the text gathered so
        /// far, until cTagNode.CreateTagNode can build a node from it. The window grows sixteenfold
        /// on each try: with the default of 32, reads of 32, 512, 8192, 131072 and 2097152 bytes
        /// are tried, and then the counter passes 65536 and the search stops. Reaching the end of
        /// the stream stops it sooner.
        /// </summary>
        internal static bool SearchForNextNode(StreamReader sr, ulong read_begin_pos, ref ulong node_end_pos, ref cTagNode result_node)
        {
            if (cCommandLine.m_xml_node_min_search_size.HasValue)
            {
                if (cCommandLine.m_xml_node_min_search_size.Value != CURRENT_MIN_SEARCH_WINDOW_SIZE)
                {
                    CURRENT_MIN_SEARCH_WINDOW_SIZE = cCommandLine.m_xml_node_min_search_size.Value;
                }
            }

            string total_text = "";
            bool eof = false;
            ulong search_counter = 1;
            bool finished = false;
            result_node = null;
            while ((result_node == null) && !finished)
            {
                string read_text = "";
                // Each read starts where the gathered text ends, so the windows join up without
                // overlapping.
                if (ForwardReadFor(sr, CURRENT_MIN_SEARCH_WINDOW_SIZE * search_counter, read_begin_pos + Convert.ToUInt64(total_text.Length), ref read_text, ref eof))
                {
                    total_text += read_text;
                    int pos_befor_cut = total_text.Length;
                    result_node = cTagNode.CreateTagNode(ref total_text);
                    if (result_node != null)
                    {
                        // CreateTagNode shortens total_text by the part it consumed; that removed
                        // length, added to read_begin_pos, is reported as the node's end position.
                        node_end_pos = read_begin_pos + Convert.ToUInt64(pos_befor_cut - total_text.Length);
                        return true;
                    }
                }
                search_counter *= 16;
                if (eof)
                {
                    finished = true;
                }
                if (search_counter > CURRENT_MAX_SEARCH_COUNTER)
                {
                    finished = true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for "&lt;search_tag" in windows of 8 KiB, 1 MiB, 16 MiB and 64 MiB, anchored at
        /// the start or the end of the stream, and stops at the first hit. It then parses the node
        /// found there and converts it with cTimeElement.FromNode. Returns false for a null reader,
        /// an empty tag, no match within 64 MiB, or a failed parse or conversion.
        /// </summary>
        internal static bool SearchElementFromStreamReader(StreamReader sr, string search_tag, bool search_from_end, ref ProbitConstants.TimeElement.cTimeElement found_element, ref int found_stream_id, bool report_meta_returns_success_only = false, bool report_view_returns_success_only = false)
        {
            if( (sr != null) && (!String.IsNullOrEmpty(search_tag)) )
            {
                ulong next_search_pos = 0;
                bool domain_found = SearchFor(sr, 8192, 0, "<" + search_tag, search_from_end, ref next_search_pos);
                if (!domain_found)
                {
                    domain_found = SearchFor(sr, 1048576, 0, "<" + search_tag, search_from_end, ref next_search_pos);
                }
                if (!domain_found)
                {
                    domain_found = SearchFor(sr, 16777216, 0, "<" + search_tag, search_from_end, ref next_search_pos);
                }
                if (!domain_found)
                {
                    domain_found = SearchFor(sr, 67108864, 0, "<" + search_tag, search_from_end, ref next_search_pos);
                }
                if (domain_found)
                {
                    ulong node_end_pos = 0;
                    cTagNode new_node = null;
                    if (SearchForNextNode(sr, next_search_pos, ref node_end_pos, ref new_node))
                    {
                        // The prefix search also matches longer tag names, for example "<REPORT"
                        // inside "<REPORT_META", so the parsed name must equal search_tag,
                        // ignoring case.
                        if (new_node.m_tag_name.Equals(search_tag, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (ProbitConstants.TimeElement.cTimeElement.FromNode(new_node, ref found_element, ref found_stream_id, report_meta_returns_success_only, report_view_returns_success_only))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
