/*
 * Converts reports and event streams to and from XML text. Each export comes in two forms: a
 * GetXML method that builds the text in a string, and an ExportToXML method that writes the same
 * text to a StreamWriter, optionally framed by the XML header and end node from cStreamWriter.
 * Event exports accept either a flat list of time elements or a DALI stream plus a system stream,
 * which are merged in time order. Event imports go through the private ImportFromXML, which walks
 * the file node by node. Report import instead searches the reader directly for the REPORT_META
 * and REPORT_RAW elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitConstants.DALI;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        /// <summary>
        /// All methods are static and share no state. The public methods signal failure by
        /// returning false, and the exporters also turn exceptions thrown by Write into a false
        /// return.
        /// </summary>
        public static class cExportImportHandler
        {
            /// <summary>
            /// Both inputs are validated before export_xml_content is touched, so on a false return
            /// the caller's string keeps its old value. The report file is checked without its
            /// signature. The result is the meta block followed by two report file blocks, from
            /// GetXMLContent with false and then with true. No XML header is added, and
            /// Report_ExportToXML writes the same three parts in the same order.
            /// </summary>
            public static bool Report_GetXML(cReportFileMeta report_meta, cReportFile report_file, ref string export_xml_content)
            {
                if (report_meta == null) { return false; }
                if (!report_meta.IsValid()) { return false; }

                if (report_file == null) { return false; }
                if (!report_file.IsValid(check_for_signature: false)) { return false; }

                export_xml_content = "";

                export_xml_content += report_meta.GetXMLContent("");
                export_xml_content += report_file.GetXMLContent("", false);
                export_xml_content += report_file.GetXMLContent("", true);

                return true;
            }

            /// <summary>
            /// With write_full_xml set, the report content is framed by the start, encoding and
            /// info nodes before it and the end node after it. With write_full_xml false, only
            /// additional_xml_content and the report blocks are written, so the output can be
            /// embedded in a larger file. additional_xml_content always goes after the header and
            /// before the report. Any exception inside the try block returns false, possibly after
            /// part of the output has already been written.
            /// </summary>
            public static bool Report_ExportToXML(cReportFileMeta report_meta, cReportFile report_file, StreamWriter export_filestream, string additional_xml_content = null, bool write_full_xml = true)
            {
                if (export_filestream == null) { return false; }
                if (export_filestream.BaseStream.CanWrite == false) { return false; }

                if (report_meta == null) { return false; }
                if (!report_meta.IsValid()) { return false; }

                if (report_file == null) { return false; }
                if (!report_file.IsValid(check_for_signature: false)) { return false; }

                try
                {
                    if (write_full_xml)
                    {
                        string xml_title = "";
                        export_filestream.Write(cStreamWriter.XMLStartNodeContent(ref xml_title));
                        export_filestream.Write(cStreamWriter.XMLEncodingNodeContent(export_filestream.Encoding, cGlobalApplication.UsedEncoder));
                        export_filestream.Write(cStreamWriter.XMLInfoNodeContent());
                    }

                    if (additional_xml_content != null) { export_filestream.Write(additional_xml_content); }
                    // The three parts are concatenated so they go out in one Write call, in the
                    // same order Report_GetXML uses.
                    export_filestream.Write(report_meta.GetXMLContent("") + report_file.GetXMLContent("", false) + report_file.GetXMLContent("", true));

                    if (write_full_xml) { export_filestream.Write(cStreamWriter.XMLEndNodeContent()); }
                }
                catch { return false; }

                return true;
            }

            /// <summary>
            /// Both elements must be found before either ref argument is touched, and a null
            /// argument is then replaced with a new object. The meta is updated first because its
            /// m_report_format_type tells report_file how to read the raw element. If the meta
            /// update succeeds and the file update fails, the method returns false but report_meta
            /// already holds the imported values.
            /// </summary>
            public static bool Report_ImportFromXML(ref cReportFileMeta report_meta, ref cReportFile report_file, StreamReader import_filestream)
            {
                if (import_filestream == null) { return false; }

                int line_count = 0;

                cTimeElement element_report_meta = new cTimeElement();
                cTimeElement element_report_raw = new cTimeElement();
                bool meta_found = cStreamReader.SearchElementFromStreamReader(import_filestream, "REPORT_META", false, ref element_report_meta, ref line_count, report_meta_returns_success_only: true, report_view_returns_success_only: true);
                // This search uses the same reader and line counter as the REPORT_META search just
                // above.
                bool meta_raw = cStreamReader.SearchElementFromStreamReader(import_filestream, "REPORT_RAW", false, ref element_report_raw, ref line_count, report_meta_returns_success_only: true, report_view_returns_success_only: true);

                if (meta_found & meta_raw)
                {
                    if (report_meta == null) { report_meta = new cReportFileMeta(); }
                    if (report_file == null) { report_file = new cReportFile(); }

                    if (report_meta.UpdateFromTimeElement(element_report_meta))
                    {
                        if (report_file.UpdateFromTimeElement(element_report_raw, report_meta.m_report_format_type)) { return true; }
                    }
                }

                return false;
            }


            /// <summary>
            /// Builds event XML from a flat list in list order, without sorting. System event tags
            /// are rendered with 10 and DALI event tags with 1, the same IDs
            /// StreamEvents_ImportFromXML gives the system and DALI streams it creates. Elements
            /// with any other tag type are skipped without failing. When an element has no tag,
            /// export_xml_content keeps the text for the elements before it.
            /// </summary>
            public static bool StreamEvents_GetXML(List<cTimeElement> time_elements, ref string export_xml_content)
            {
                if (time_elements == null) { return false; }

                export_xml_content = "";

                for (int x = 0; x < time_elements.Count; x++)
                {
                    cTimeElement element = time_elements[x];

                    // An element without a tag cannot be written, so the export returns false.
                    if (element.GetTag() == null) { return false; }
                    if (element.GetTag().GetType() == typeof(eSystemEventTag)) { export_xml_content += element.ToString(10, "", "   ") + "\r\n"; }
                    else if (element.GetTag().GetType() == typeof(eDALIEventTag)) { export_xml_content += element.ToString(1, "", "   ") + "\r\n"; }
                }

                return true;
            }

            /// <summary>
            /// Writes the same text as the list overload of StreamEvents_GetXML, one Write call per
            /// element. The header and additional content are written first, so a later false
            /// return, from a tagless element or a failed Write, leaves a partial file without the
            /// end node.
            /// </summary>
            public static bool StreamEvents_ExportToXML(List<cTimeElement> time_elements, StreamWriter export_filestream, string additional_xml_content = null, bool write_full_xml = true)
            {
                if (export_filestream == null) { return false; }
                if (export_filestream.BaseStream.CanWrite == false) { return false; }

                if (time_elements == null) { return false; }

                try
                {
                    if (write_full_xml)
                    {
                        string xml_title = "";
                        export_filestream.Write(cStreamWriter.XMLStartNodeContent(ref xml_title));
                        export_filestream.Write(cStreamWriter.XMLEncodingNodeContent(export_filestream.Encoding, cGlobalApplication.UsedEncoder));
                        export_filestream.Write(cStreamWriter.XMLInfoNodeContent());
                    }
                    if (additional_xml_content != null) { export_filestream.Write(additional_xml_content); }
                }
                catch { return false; }

                for (int x = 0; x < time_elements.Count; x++)
                {
                    cTimeElement element = time_elements[x];

                    if (element.GetTag() == null) { return false; }
                    if (element.GetTag().GetType() == typeof(eSystemEventTag))
                    {
                        try { export_filestream.Write(element.ToString(10, "", "   ") + "\r\n"); }
                        catch { return false; }
                    }
                    else if (element.GetTag().GetType() == typeof(eDALIEventTag))
                    {
                        try { export_filestream.Write(element.ToString(1, "", "   ") + "\r\n"); }
                        catch { return false; }
                    }
                }

                try { if (write_full_xml) { export_filestream.Write(cStreamWriter.XMLEndNodeContent()); } }
                catch { return false; }

                return true;
            }

            /// <summary>
            /// ImportFromXML clears or creates time_elements, then fills it in file order with
            /// every non-report node that converts to a time element.
            /// </summary>
            public static bool StreamEvents_ImportFromXML(ref List<cTimeElement> time_elements, StreamReader import_filestream)
            {
                if (import_filestream == null) { return false; }

                return ImportFromXML(import_filestream, ref time_elements, import_report_tags: false);
            }


            /// <summary>
            /// Merges the two streams into one time-ordered text, like a two-way merge of sorted
            /// lists. Either stream may be null, but not both: a null stream gets an end index of
            /// -1, so its fetch loop never runs and the null is never dereferenced. Each pass
            /// fetches the next valid element from each side, skipping indices for which
            /// GetElementByZeroIndex returns false, and emits the earlier of the two. On equal
            /// times the DALI event goes first. Example: DALI times 3 and 7 with system time 5 give
            /// DALI 3, system 5, DALI 7.
            /// </summary>
            public static bool StreamEvents_GetXML(CommunicationHandler.TimeStream.cTimeStream dali_event_stream, CommunicationHandler.TimeStream.cTimeStream system_event_stream, ref string export_xml_content)
            {
                if (dali_event_stream == null & system_event_stream == null) { return false; }

                export_xml_content = "";

                bool dali_event_valid = false;
                cTimeElement dali_event = new cTimeElement();
                int dali_event_index = 0;
                int dali_event_index_end = -1;
                if (dali_event_stream != null) { dali_event_index_end = dali_event_stream.GetLength() - 1; }

                bool system_event_valid = false;
                cTimeElement system_event = new cTimeElement();
                int system_event_index = 0;
                int system_event_index_end = -1;
                if (system_event_stream != null) { system_event_index_end = system_event_stream.GetLength() - 1; }

                bool completed = false;

                while (!completed)
                {
                    // A fetched element that has not yet been emitted keeps its index in range, so
                    // it is always written before this exit test becomes true.
                    if (dali_event_index > dali_event_index_end & system_event_index > system_event_index_end) { completed = true; continue; }

                    // A valid element is held across passes until it is emitted. Only then is its
                    // flag cleared, and the next index is fetched on the following pass.
                    while (!dali_event_valid & dali_event_index <= dali_event_index_end)
                    {
                        dali_event = new cTimeElement();
                        dali_event_valid = dali_event_stream.GetElementByZeroIndex(dali_event_index, ref dali_event);
                        if (!dali_event_valid) { dali_event_index += 1; }
                    }

                    while (!system_event_valid & system_event_index <= system_event_index_end)
                    {
                        system_event = new cTimeElement();
                        system_event_valid = system_event_stream.GetElementByZeroIndex(system_event_index, ref system_event);
                        if (!system_event_valid) { system_event_index += 1; }
                    }

                    if (dali_event_valid & system_event_valid)
                    {
                        if (dali_event.GetTime() <= system_event.GetTime()) { export_xml_content += dali_event.ToString(dali_event_stream.GetStreamID(), "", "   ") + "\r\n"; dali_event_valid = false; dali_event_index += 1; }
                        else { export_xml_content += system_event.ToString(system_event_stream.GetStreamID(), "", "   ") + "\r\n"; system_event_valid = false; system_event_index += 1; }
                    }
                    else if (dali_event_valid & !system_event_valid) { export_xml_content += dali_event.ToString(dali_event_stream.GetStreamID(), "", "   ") + "\r\n"; dali_event_valid = false; dali_event_index += 1; }
                    else if (!dali_event_valid & system_event_valid) { export_xml_content += system_event.ToString(system_event_stream.GetStreamID(), "", "   ") + "\r\n"; system_event_valid = false; system_event_index += 1; }
                }

                return true;
            }

            /// <summary>
            /// Produces the same merged text as the two-stream StreamEvents_GetXML, with the same
            /// null rules, tie order and skipping of unreadable indices, but writes each element as
            /// soon as it is chosen. A failed Write returns false at once, leaving the header and
            /// earlier events in the file without the end node.
            /// </summary>
            public static bool StreamEvents_ExportToXML(CommunicationHandler.TimeStream.cTimeStream dali_event_stream, CommunicationHandler.TimeStream.cTimeStream system_event_stream, StreamWriter export_filestream, string additional_xml_content = null, bool write_full_xml = true)
            {
                if (export_filestream == null) { return false; }
                if (export_filestream.BaseStream.CanWrite == false) { return false; }

                if (dali_event_stream == null & system_event_stream == null) { return false; }

                try
                {
                    if (write_full_xml)
                    {
                        string xml_title = "";
                        export_filestream.Write(cStreamWriter.XMLStartNodeContent(ref xml_title));
                        export_filestream.Write(cStreamWriter.XMLEncodingNodeContent(export_filestream.Encoding, cGlobalApplication.UsedEncoder));
                        export_filestream.Write(cStreamWriter.XMLInfoNodeContent());
                    }
                    if (additional_xml_content != null) { export_filestream.Write(additional_xml_content); }
                }
                catch { return false; }

                bool dali_event_valid = false;
                cTimeElement dali_event = new cTimeElement();
                int dali_event_index = 0;
                int dali_event_index_end = -1;
                if (dali_event_stream != null) { dali_event_index_end = dali_event_stream.GetLength() - 1; }

                bool system_event_valid = false;
                cTimeElement system_event = new cTimeElement();
                int system_event_index = 0;
                int system_event_index_end = -1;
                if (system_event_stream != null) { system_event_index_end = system_event_stream.GetLength() - 1; }

                bool completed = false;

                while (!completed)
                {
                    // The exit rule is the same as in the string version: a pending element keeps
                    // its index in range until it has been written.
                    if (dali_event_index > dali_event_index_end & system_event_index > system_event_index_end) { completed = true; continue; }

                    while (!dali_event_valid & dali_event_index <= dali_event_index_end)
                    {
                        dali_event = new cTimeElement();
                        dali_event_valid = dali_event_stream.GetElementByZeroIndex(dali_event_index, ref dali_event);
                        if (!dali_event_valid) { dali_event_index += 1; }
                    }

                    while (!system_event_valid & system_event_index <= system_event_index_end)
                    {
                        system_event = new cTimeElement();
                        system_event_valid = system_event_stream.GetElementByZeroIndex(system_event_index, ref system_event);
                        if (!system_event_valid) { system_event_index += 1; }
                    }

                    if (dali_event_valid & system_event_valid)
                    {
                        if (dali_event.GetTime() <= system_event.GetTime())
                        { try { export_filestream.Write(dali_event.ToString(dali_event_stream.GetStreamID(), "", "   ") + "\r\n"); } catch { return false; } dali_event_valid = false; dali_event_index += 1; }
                        else
                        { try { export_filestream.Write(system_event.ToString(system_event_stream.GetStreamID(), "", "   ") + "\r\n"); } catch { return false; } system_event_valid = false; system_event_index += 1; }
                    }
                    else if (dali_event_valid & !system_event_valid)
                    { try { export_filestream.Write(dali_event.ToString(dali_event_stream.GetStreamID(), "", "   ") + "\r\n"); } catch { return false; } dali_event_valid = false; dali_event_index += 1; }
                    else if (!dali_event_valid & system_event_valid)
                    { try { export_filestream.Write(system_event.ToString(system_event_stream.GetStreamID(), "", "   ") + "\r\n"); } catch { return false; } system_event_valid = false; system_event_index += 1; }
                }

                try { if (write_full_xml) { export_filestream.Write(cStreamWriter.XMLEndNodeContent()); } }
                catch { return false; }

                return true;
            }

            /// <summary>
            /// All events are parsed first, and the ref streams are touched only if parsing
            /// succeeds, so on false both streams are left as they were. On success each stream is
            /// cleared, or, if null, created with ID 1 for DALI and 10 for system and the size
            /// cStreamDefines gives for that ID. Elements are then added to the streams by tag type
            /// in file order, and tagless elements or other tag types are dropped.
            /// </summary>
            public static bool StreamEvents_ImportFromXML(ref CommunicationHandler.TimeStream.cTimeStream dali_event_stream, ref CommunicationHandler.TimeStream.cTimeStream system_event_stream, StreamReader import_filestream)
            {
                if (import_filestream == null) { return false; }

                List<cTimeElement> time_elements = new List<cTimeElement>();
                if (ImportFromXML(import_filestream, ref time_elements, import_report_tags: false))
                {
                    if (dali_event_stream == null) { dali_event_stream = new CommunicationHandler.TimeStream.cTimeStream(1, CommunicationHandler.StreamDefines.cStreamDefines.GetStreamSize(1), null); }
                    else { dali_event_stream.Clear(); }
                    if (system_event_stream == null) { system_event_stream = new CommunicationHandler.TimeStream.cTimeStream(10, CommunicationHandler.StreamDefines.cStreamDefines.GetStreamSize(10), null); }
                    else { system_event_stream.Clear(); }

                    for (int x = 0; x < time_elements.Count; x++)
                    {
                        if (time_elements[x].GetTag() != null)
                        {
                            if (time_elements[x].GetTag().GetType() == typeof(eDALIEventTag)) { dali_event_stream.AddElement(time_elements[x], false, null); }
                            else if (time_elements[x].GetTag().GetType() == typeof(eSystemEventTag)) { system_event_stream.AddElement(time_elements[x], false, null); }
                        }
                    }

                    return true;
                }

                return false;
            }


            /// <summary>
            /// Reads every node after the first &lt;XML match into time_elements. The list is
            /// cleared at the start, so on a false return, which happens only when &lt;XML is not
            /// found, it is empty. Header nodes are always skipped, and report nodes are skipped
            /// unless import_report_tags is set; both StreamEvents_ImportFromXML overloads pass
            /// false. A node that FromNode cannot convert is dropped without failing the import.
            /// Reaching the end of the file and finding no further node both count as success.
            /// </summary>
            private static bool ImportFromXML(StreamReader sr, ref List<cTimeElement> time_elements, bool import_report_tags = false)
            {
                if (sr == null) { return false; }
                if (time_elements == null) { time_elements = new List<cTimeElement>(); }
                time_elements.Clear();

                bool success = false;
                ulong file_size = Convert.ToUInt64(sr.BaseStream.Length);

                ulong file_position = 0;
                if (cStreamReader.SearchFor(sr, 1024, 0, "<XML", search_from_end: false, ref file_position))
                {
                    file_position += 1;

                    ulong node_end = 0;
                    cTagNode node = null;
                    bool completed = false;

                    {
                        ulong search_start = 0;
                        if (search_start > file_position) { file_position = search_start; }

                        ulong search_end = file_size - 1;
                        if (search_end >= file_size) { search_end = file_size - 1; }

                        // If the match sits at the last byte, there is nothing left to read and
                        // the import succeeds with an empty list.
                        if (file_position > search_end) { completed = true; success = true; }
                    }

                    while (!completed)
                    {
                        if (cStreamReader.SearchForNextNode(sr, file_position, ref node_end, ref node))
                        {
                            if (!(node.m_tag_name == "XML" | node.m_tag_name == "ENCODING" | node.m_tag_name == "INFO" | node.m_tag_name == "INDEX"))
                            {
                                bool report_tag = (node.m_tag_name == "REPORT_META" | node.m_tag_name == "REPORT" | node.m_tag_name == "REPORT_RAW");
                                if (!report_tag | import_report_tags)
                                {
                                    int line_count = 0;
                                    cTimeElement time_element = new cTimeElement();
                                    // Report nodes are converted with both success-only flags set;
                                    // all other nodes are converted with them cleared.
                                    if (cTimeElement.FromNode(node, ref time_element, ref line_count, report_meta_returns_success_only: report_tag, report_view_returns_success_only: report_tag)) { time_elements.Add(time_element); }
                                }
                            }

                            {
                                // The read position resumes one past the end of the node just
                                // read, whether or not that node was kept. This forward step is
                                // what lets the loop reach the end of the file and stop.
                                file_position = node_end + 1;
                                ulong search_end = file_size - 1;
                                if (search_end >= file_size) { search_end = file_size - 1; }

                                if (file_position > search_end) { completed = true; success = true; }
                            }
                        }
                        else { completed = true; success = true; }
                    }
                }

                if (success) { return true; }

                return false;
            }
        }
    }
}
