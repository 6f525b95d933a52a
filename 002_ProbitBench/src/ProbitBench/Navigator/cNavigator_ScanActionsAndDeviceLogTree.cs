/*
 * Implements the navigator's actions on a connected device: exporting every listed scan to XML
 * files, importing a scan from a file, deleting all scans and device logs, setting the device
 * time, refreshing the product database, taking a screenshot, and running the device log viewer.
 * The export walks the scan overview tree and filters entries by result and device count. It then
 * downloads each report, optionally replays its sniffer events into a time stream, writes one file
 * per scan, and shows a summary. Export progress lives in m_current_save_file_index and
 * m_num_all_save_files, which ExportAllScansToFiles_GetStatusForLoading reads for the loading
 * display. Enabling the device log viewer starts a 2200 ms one-shot timer whose tick requests the
 * system events and cuts them into power-down to power-up segments. Those segments feed the
 * overview tree, whose node tags GetSelectedDeviceLogIndex reads back.
 */
using SupportLibrary.MessageBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProbitBench.ProbitFramework;
using System.Diagnostics;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.StreamDefines;
using SupportLibrary.File;
using System.IO;

namespace ProbitBench.Navigator
{
    internal partial class cNavigator : UserControl
    {
        /// <summary>
        /// Exports each scan in the overview tree to its own XML file in a folder the user picks,
        /// after confirmation and filter questions. It requests every report in turn and tallies
        /// successes, failures and skips. At the end a message box shows those counts, the duration
        /// and the transfer settings, plus one group of request codes per attempted scan.
        /// </summary>
        private void ExportAllScansToFiles()
        {
            // Returns without prompting when the current report file table says it was loaded from
            // a file, so the export only works on the table read from the device.
            if (cProbitFramework.m_current_report_file_table.IsLoadedReportFromFile()) return;
            if (cMessageBox.Show("Are you sure to save all scans from your ProbitSite? This process may take a while.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Both answers are asked once and applied to every scan in the filter loop further
                // down, where a scan whose result is not 1 or whose device count is 0 is moved to
                // the skipped list.
                bool skip_invalid_scans = cMessageBox.Show("Skip scans when incomplete or aborted?", "Save all scans", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                bool skip_empty_scans = cMessageBox.Show("Skip scans with no devices found?", "Save all scans", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                bool skip_sniffer_data = false;
                // Only with the command-line debugging switch are the transfer settings reset here
                // (mode 1, 40 ms read delay, 8 blocks per burst) and then open to override. If the
                // input dialog is cancelled or left empty, these reset values stay in force.
                if (cCommandLine.m_navigator_allow_save_all_scans_debugging_input)
                {
                    cProbitFramework.PROBIT_TRANSFER_MODE = 1;
                    cProbitFramework.m_download_transfer__read_delay_in_ms = 40;
                    cProbitFramework.m_multi_block_wise_transfer__num_blocks_to_read_in_a_burst = 8;
                    string input = null;
                    if (cMessageBox.ShowInput("Set transfer mode", "Save all scans", ref input) == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(input))
                        {
                            // Input is "mode,value": "2,60" sets mode 2 with a 60 ms read delay,
                            // and "1,16" sets mode 1 with 16 blocks per burst. For any other mode
                            // the second value is parsed but not stored.
                            string[] split_content = input.Split(',');
                            if (split_content != null)
                            {
                                if (split_content.Length == 2)
                                {
                                    try
                                    {
                                        cProbitFramework.PROBIT_TRANSFER_MODE = Convert.ToInt32(split_content[0]);
                                        int delay_or_num_blocks = Convert.ToInt32(split_content[1]);
                                        if (cProbitFramework.PROBIT_TRANSFER_MODE == 2)
                                        {
                                            // The value is masked to its low byte, so "2,300"
                                            // stores a delay of 44, because 300 & 0xFF = 44.
                                            cProbitFramework.m_download_transfer__read_delay_in_ms = (byte)(delay_or_num_blocks & 0xFF);
                                        }
                                        else if (cProbitFramework.PROBIT_TRANSFER_MODE == 1)
                                        {
                                            cProbitFramework.m_multi_block_wise_transfer__num_blocks_to_read_in_a_burst = (uint)(delay_or_num_blocks & 0xFF);
                                        }
                                    }
                                    catch
                                    {
                                        cProbitFramework.PROBIT_TRANSFER_MODE = 0;
                                    }
                                }
                                else
                                {
                                    // Any other field count lands here. A plain "2" sets only the
                                    // mode, while "1,2,3" fails Convert.ToInt32 and gives mode 0.
                                    try
                                    {
                                        cProbitFramework.PROBIT_TRANSFER_MODE = Convert.ToInt32(input);
                                    }
                                    catch
                                    {
                                        cProbitFramework.PROBIT_TRANSFER_MODE = 0;
                                    }
                                }
                            }
                        }
                    }
                    // Outside the debugging branch, skip_sniffer_data stays false, so sniffer data
                    // is included for every valid scan.
                    skip_sniffer_data = cMessageBox.Show("Skip sniffer data?", "Save all scans", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                // The dialog opens at m_folder_path. The chosen folder is kept only in this local
                // variable and is not written back to m_folder_path here.
                string last_folder_location = m_folder_path;
                FolderBrowserDialog fbd_dialog = new FolderBrowserDialog();
                fbd_dialog.SelectedPath = last_folder_location;
                if (fbd_dialog.ShowDialog() == DialogResult.OK)
                {
                    last_folder_location = fbd_dialog.SelectedPath;
                    bool total_save_sucsessful = true;
                    // This counter rises when the report's XML header cannot be built or comes
                    // back empty. Those scans also count in failed_to_save_counter.
                    int failed_to_save_checksum_error_counter = 0;
                    int successful_save_counter = 0;
                    int failed_to_save_counter = 0;
                    int skipped_to_save_counter = 0;
                    // These four lists get one entry per attempted scan, all in the same
                    // iteration, so index i refers to the same scan in each when the summary is
                    // built.
                    List<int> list_pbs_request_values = new List<int>();
                    List<int> list_display_request_values = new List<int>();
                    List<int> list_stream_request_values = new List<int>();
                    List<bool> list_file_request_values = new List<bool>();
                    // Refreshes the overview tree before its nodes are walked below.
                    UpdateScanOverviewTree();
                    // With the total at 0, the status callback shows no "Saving scan(s)" count
                    // during the preparation phase.
                    m_current_save_file_index = 0;
                    m_num_all_save_files = 0;
                    cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
                    // Registers ExportAllScansToFiles_GetStatusForLoading as the status source for
                    // this loading display. The returned index is needed later to mark the preload
                    // and the whole run complete.
                    int loading_index = cLoadingHandler.StartLoading("Preparing exporting scan(s)", "Exporting scan(s)", "Exporting scan(s) complete", ExportAllScansToFiles_GetStatusForLoading);
                    List<uint> list_report_file_indices = new List<uint>();
                    List<uint> list_invalid_report_file_indices = new List<uint>();
                    // Only top-level nodes count, and only if their Tag is exactly a boxed uint. A
                    // node with any other tag type is neither exported nor counted as skipped.
                    foreach (TreeNode overview_tree_node in ScanOverviewTree.Nodes)
                    {
                        uint? report_file_index = null;
                        if ((overview_tree_node.Tag != null) && (overview_tree_node.Tag.GetType() == typeof(uint)))
                        {
                            report_file_index = (uint)overview_tree_node.Tag;
                        }
                        if (report_file_index != null)
                        {
                            bool report_available = false;
                            // A missing meta entry leaves report_available false, so that scan is
                            // counted as skipped rather than failed.
                            cProbitFramework.cReportFileMeta report_meta = cProbitFramework.m_current_report_file_table.GetReportFileMeta(report_file_index.Value);
                            if (report_meta != null)
                            {
                                report_available = true;
                                if ((report_meta.m_report_result != 1) && skip_invalid_scans) report_available = false;
                                if ((report_meta.m_report_found_devices == 0) && skip_empty_scans) report_available = false;
                            }
                            if (report_available)
                            {
                                list_report_file_indices.Add(report_file_index.Value);
                            }
                            else
                            {
                                list_invalid_report_file_indices.Add(report_file_index.Value);
                            }
                        }
                    }
                    // The skipped count covers scans removed by the filters plus those without
                    // meta. The total for the progress display is taken only from the scans
                    // actually kept.
                    skipped_to_save_counter = list_invalid_report_file_indices.Count;
                    m_current_save_file_index = 0;
                    m_num_all_save_files = list_report_file_indices.Count;
                    // Marks the end of the preparation phase for this loading display before the
                    // timed export loop begins.
                    cLoadingHandler.SetPreloadComplete(loading_index);
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    for (int i = 0; i < list_report_file_indices.Count; i++)
                    {
                        uint report_file_index = list_report_file_indices[i];
                        // Shows the current scan's meta in the overview property view and clears
                        // the content view before its report is requested.
                        m_scan_overview.UpdateProperty(cProbitFramework.m_current_report_file_table.GetReportFileMeta(report_file_index), false);
                        m_scan_content.UpdateProperty(null, false);
                        int pbs_request_value = -1;
                        int display_request_value = -1;
                        // Invalid scans are refused unless the command line allows loading them.
                        // pbs_request_value and display_request_value start at -1, which the
                        // summary prints as "x" if the request leaves them untouched. The bool
                        // result feeds the "failed to load" count.
                        bool file_request_value = cProbitFramework.Probit_RequestReport(report_file_index, !cCommandLine.m_navigator_allow_loading_invalid_scans, ref pbs_request_value, ref display_request_value, cProbitFramework.PROBIT_TRANSFER_MODE, cProbitFramework.PROBIT_DOWNLOAD_TIMEOUT, cProbitFramework.PROBIT_DOWNLOAD_MAX_RETRIES, cProbitFramework.PROBIT_SHOW_DURATION_NEEDED, cProbitFramework.PROBIT_LOADING_COMPLETE_MSG_DURATION);
                        list_pbs_request_values.Add(pbs_request_value);
                        list_display_request_values.Add(display_request_value);
                        list_file_request_values.Add(file_request_value);
                        // The loaded report is shown whatever the request returned. IsValid then
                        // decides whether sniffer data is fetched.
                        m_scan_content.UpdateProperty(cProbitFramework.m_current_report_file_table.GetLoadedReport(), false);
                        // The stream code is -1 when no replay was tried (skipped or invalid
                        // content), 0 when the events were loaded and replayed, and 1 when
                        // LoadSnifferData failed.
                        int stream_request_value = -1;
                        cTimeStream created_sniffer_stream = null;
                        if (!skip_sniffer_data && m_scan_content.IsValid(false))
                        {
                            cProbitFramework.cTimestamp block_storage_timestamp = null;
                            // The header's scan time is passed only when the header flags it as
                            // valid, otherwise null.
                            if (m_scan_content.m_report.m_header.m_scan_date_time_valid)
                            {
                                block_storage_timestamp = m_scan_content.m_report.m_header.m_scan_date_time;
                            }
                            cProbitFramework.cDALIEvents_Stream dali_events_stream = new cProbitFramework.cDALIEvents_Stream();
                            // The event range comes from element 2 of the header's start and end
                            // stream references.
                            if (LoadSnifferData(dali_events_stream, m_scan_content.m_report.m_header.m_scan_start_stream_ref[2], m_scan_content.m_report.m_header.m_scan_end_stream_ref[2], block_storage_timestamp, true))
                            {
                                stream_request_value = 0;
                                created_sniffer_stream = new cTimeStream(1, cStreamDefines.GetStreamSize(1), null);
                                int overall_elements = dali_events_stream.m_events.Count;
                                // Events are replayed from the highest index down to 0, each
                                // framed with its own index. The second-to-last argument is true
                                // only on the first call, for the highest index.
                                for (int j = overall_elements - 1; j >= 0; j--)
                                {
                                    cGlobalApplication.m_com_handler.ProbitUpdateReceiveEvent_ProbitSite
                                        (
                                        dali_events_stream.m_events[j].CreateProbitFrame(j),
                                        dali_events_stream.m_events[j].GetAdditionalData(),
                                        dali_events_stream.m_events[j].m_event_timestamp.GetDateTime(false),
                                        created_sniffer_stream,
                                        j == (overall_elements - 1),
                                        false
                                        );
                                }
                            }
                            else
                            {
                                stream_request_value = 1;
                            }
                        }
                        list_stream_request_values.Add(stream_request_value);
                        bool file_save_successful = false;
                        string file_path = "";
                        // The file name is the meta's string with '|' and ':' replaced by '-', so
                        // "Scan 3 | 12:30" becomes "Scan 3 - 12-30" with ".xml" added. If no valid
                        // name is found, nothing is written and the scan counts only as failed.
                        if (cFile.GetValidFilename(ref file_path, last_folder_location, m_scan_overview.m_report_meta.ToString().Replace("|", "-").Replace(":", "-"), ".xml"))
                        {
                            string xml_header = null;
                            // The header XML is always built from the meta and report. It serves
                            // only the sniffer-stream export, but a false return or an empty
                            // string aborts the save for this scan either way.
                            if (cProbitFramework.cExportImportHandler.Report_GetXML(m_scan_overview.m_report_meta, m_scan_content.m_report, ref xml_header))
                            {
                                if (!string.IsNullOrEmpty(xml_header))
                                {
                                    // Any exception while opening the writer is swallowed. A null
                                    // writer leaves file_save_successful false, so the scan counts
                                    // as failed.
                                    StreamWriter file_stream = null;
                                    try
                                    {
                                        // The command-line switch chooses between File.CreateText
                                        // (UTF-8) and a StreamWriter using the application's
                                        // encoder. With append set to false, the second form
                                        // overwrites an existing file.
                                        if (cCommandLine.m_xml_old_file_creation)
                                        {
                                            file_stream = File.CreateText(file_path);
                                        }
                                        else
                                        {
                                            file_stream = new StreamWriter(file_path, false, cGlobalApplication.UsedEncoder);
                                        }
                                    }
                                    catch
                                    {
                                        file_stream = null;
                                    }
                                    if (file_stream != null)
                                    {
                                        // Without a replayed stream the report itself is exported.
                                        // With one, the stream's events are exported and the
                                        // prebuilt header is passed along, so a scan with sniffer
                                        // data is saved through the stream export.
                                        if (created_sniffer_stream == null)
                                        {
                                            file_save_successful = cProbitFramework.cExportImportHandler.Report_ExportToXML(m_scan_overview.m_report_meta, m_scan_content.m_report, file_stream);
                                        }
                                        else
                                        {
                                            file_save_successful = cProbitFramework.cExportImportHandler.StreamEvents_ExportToXML(created_sniffer_stream, (cTimeStream)null, file_stream, xml_header);
                                        }
                                        file_stream.Flush();
                                        file_stream.Close();
                                        file_stream.Dispose();
                                        file_stream = null;
                                    }
                                }
                                else
                                {
                                    failed_to_save_checksum_error_counter += 1;
                                }
                            }
                            else
                            {
                                failed_to_save_checksum_error_counter += 1;
                            }
                        }
                        // The index advances after every attempted scan, so the status text goes
                        // from "0/N" up to "N/N".
                        m_current_save_file_index += 1;
                        if (file_save_successful)
                        {
                            successful_save_counter += 1;
                        }
                        else
                        {
                            failed_to_save_counter += 1;
                        }
                        // One failed scan turns the overall result into a failure. If every scan
                        // was skipped, the loop never runs and the summary reports success.
                        total_save_sucsessful &= file_save_successful;
                    }
                    sw.Stop();
                    cLoadingHandler.SetLoadingComplete(loading_index, 250);
                    cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
                    // Both property views are cleared with the second argument true. The
                    // single-scan export button is disabled, matching the emptied content view.
                    m_scan_overview.UpdateProperty(null, true);
                    m_scan_content.UpdateProperty(null, true);
                    ExportScanToFileBtn.Enabled = false;
                    m_dali_events_loaded_from_scan_once = false;
                    string request_info_text = "";
                    request_info_text += "\r\n" + successful_save_counter.ToString() + " scan(s) successful";
                    request_info_text += "\r\n" + failed_to_save_counter.ToString() + " scan(s) failed";
                    request_info_text += "\r\n" + skipped_to_save_counter.ToString() + " scan(s) skipped";
                    int failed_to_load_size = 0;
                    foreach (bool buffer in list_file_request_values)
                    {
                        if (!buffer) failed_to_load_size += 1;
                    }
                    // The checksum count comes first and the number of report requests that
                    // returned false goes in brackets, for example "2 (1) failed to load from
                    // PBS".
                    request_info_text += "\r\n" + failed_to_save_checksum_error_counter.ToString() + " (" + failed_to_load_size.ToString() + ") " + "failed to load from PBS";
                    request_info_text += "\r\n\r\n";
                    // The elapsed time uses TimeSpan formatting, such as "00:01:23.4567890". Mode
                    // 2 appends the read delay and mode 1 the burst size after a comma.
                    request_info_text += "Duration: " + sw.Elapsed.ToString() + " in transfer mode = " + cProbitFramework.PROBIT_TRANSFER_MODE.ToString();
                    if (cProbitFramework.PROBIT_TRANSFER_MODE == 2) request_info_text += "," + cProbitFramework.m_download_transfer__read_delay_in_ms.ToString();
                    if (cProbitFramework.PROBIT_TRANSFER_MODE == 1) request_info_text += "," + cProbitFramework.m_multi_block_wise_transfer__num_blocks_to_read_in_a_burst.ToString();
                    request_info_text += "\r\n\r\n";
                    // Writes four codes per scan, with scans separated by " | ": the report
                    // request (0 succeeded, 1 failed), then the pbs, display and stream values,
                    // each printed as "x" when -1. Two scans might read "0 3 x 0 | 1 x x x ". The
                    // bound on all four counts holds because each list gets one entry per
                    // iteration.
                    for (int i = 0; (i < list_file_request_values.Count) && (i < list_pbs_request_values.Count) && (i < list_display_request_values.Count) && (i < list_stream_request_values.Count); i++)
                    {
                        if (i > 0) request_info_text += " | ";
                        if (list_file_request_values[i]) request_info_text += "0"; else request_info_text += "1";
                        request_info_text += " ";
                        if (list_pbs_request_values[i] == -1) request_info_text += "x"; else request_info_text += list_pbs_request_values[i].ToString();
                        request_info_text += " ";
                        if (list_display_request_values[i] == -1) request_info_text += "x"; else request_info_text += list_display_request_values[i].ToString();
                        request_info_text += " ";
                        if (list_stream_request_values[i] == -1) request_info_text += "x"; else request_info_text += list_stream_request_values[i].ToString();
                        request_info_text += " ";
                    }
                    if (!total_save_sucsessful)
                    {
                        cMessageBox.ShowAsBox("Saving scan(s) failed.\r\n" + request_info_text, "Scan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        cMessageBox.ShowAsBox("Saving scan(s) successful.\r\n" + request_info_text, "Scan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // The folder dialog is disposed whether or not a folder was chosen.
                fbd_dialog.Dispose();
            }
        }
        /// <summary>
        /// Status callback for the export loading display. It always returns null and never changes
        /// is_complete. The message is replaced only once a total is known, for example "Saving
        /// scan(s): 3/10"; before that it is set to null.
        /// </summary>
        private double? ExportAllScansToFiles_GetStatusForLoading(ref bool is_complete, ref string overwrite_loading_message)
        {
            overwrite_loading_message = null;
            if (m_num_all_save_files > 0)
            {
                overwrite_loading_message = "Saving scan(s): " + m_current_save_file_index.ToString() + "/" + m_num_all_save_files.ToString();
            }
            return null;
        }
        private void ImportScanFromFileBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd_dialog = new OpenFileDialog();
            ofd_dialog.Title = "Import scan";
            ofd_dialog.DefaultExt = "xml";
            // The filter label names XML files, but the pattern is "*.*", so the dialog lists
            // every file.
            ofd_dialog.Filter = "XML-Datei (*.xml)|*.*";
            ofd_dialog.Multiselect = false;
            if (ofd_dialog.ShowDialog() == DialogResult.OK)
            {
                int loading_index = cLoadingHandler.StartLoading("Importing scan", "Importing scan", "Importing scan complete");
                cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
                // The loading flag is cleared before and after the file table request, so only
                // this method's own loading display is shown.
                bool load_result = cProbitFramework.Probit_RequestReportFileTable(ofd_dialog.FileName);
                cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
                // After the tree is rebuilt, checking its first node selects the imported scan. An
                // empty tree instead refreshes the content grid directly.
                BuildScanOverviewTree(false);
                if (ScanOverviewTree.Nodes.Count > 0)
                {
                    ScanOverviewTree.SetChecked(ScanOverviewTree.Nodes[0], PelvoLia.TriStateTreeView.cTriStateTreeView.eCheckState.Checked);
                }
                else
                {
                    UpdateScanContentGrid();
                }
                // Loading is marked complete before the result is checked, so the display ends on
                // both the success and failure paths.
                cLoadingHandler.SetLoadingComplete(loading_index, 250);
                if (!load_result)
                {
                    // Listeners are told to clear the sniffer with a null path on failure, or to
                    // load from the imported file on success. Each call happens only if a
                    // notification delegate is set.
                    if (cGlobalApplication.m_import_file_notification != null) cGlobalApplication.m_import_file_notification(cNavigator.CLEAR_SNIFFER, null);
                    cMessageBox.Show("Failed to import scan from file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (cGlobalApplication.m_import_file_notification != null) cGlobalApplication.m_import_file_notification(cNavigator.LOAD_SNIFFER_FROM_PBSITE, ofd_dialog.FileName);
            }
        }
        /// <summary>
        /// Deletes every scan and device log on the device after confirmation. Nothing happens
        /// unless the scan viewer is fully enabled.
        /// </summary>
        private void DeleteAllScansAndDeviceLogsBtn_Click(object sender, EventArgs e)
        {
            if (!m_scan_viewer_fully_enabled) return;
            if (cMessageBox.Show("Are you sure to delete all scans and device logs from your ProbitSite?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = true;
                // The non-short-circuit '&' makes the stream table delete run even when the report
                // table delete fails. The result is true only if both succeed.
                bool delete_result = cProbitFramework.Probit_RequestReportFileTableDelete() & cProbitFramework.Probit_RequestStreamTableDelete();
                cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
                if (!delete_result)
                {
                    cMessageBox.Show("Failed to delete all scans and device logs from your ProbitSite!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The overview tree is refreshed after a failed delete too, so it shows whatever
                // remains on the device.
                UpdateScanOverviewTree();
            }
        }
        private void UpdateDeviceTimeBtn_Click(object sender, EventArgs e)
        {
            if (!m_scan_viewer_fully_enabled) return;
            if (cMessageBox.Show("Are you sure to update the device time of your ProbitSite?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                bool internet_not_available = false;
                // internet_not_available is checked only when the update fails, to choose between
                // the two error messages.
                bool update_time_result = cProbitFramework.Probit_UpdateSystemDateTime(ref internet_not_available);
                if (update_time_result)
                {
                    cMessageBox.Show("Device time successfully updated.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (internet_not_available)
                {
                    cMessageBox.Show("Failed to update device time!\r\n\r\nInternet connection not available or blocked.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    cMessageBox.Show("Failed to update device time!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void UpdateDatabaseBtn_Click(object sender, EventArgs e)
        {
            // Reinitialises the product database, downloading it only when the command-line switch
            // allows internet loading.
            cDIIADatabase.Init(true, cCommandLine.m_navigator_load_database_from_internet);
            // Download messages appear only in internet mode. The load check below runs in every
            // mode, so a failed download can be followed by a failed-load message.
            if (cCommandLine.m_navigator_load_database_from_internet)
            {
                if (cDIIADatabase.InitResult_DBDownloadSuccessfully)
                {
                    if (cDIIADatabase.InitResult_DBIsNew)
                    {
                        cMessageBox.Show("Product database successfully updated.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        cMessageBox.Show("Product database is already up to date!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    cMessageBox.Show("Failed to download product database!\r\n\r\nInternet connection not available or blocked.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (!cDIIADatabase.InitResult_LoadedSuccessfully)
            {
                cMessageBox.Show("Failed to load product database!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void GetScreenshot()
        {
            // The loading flag is saved and restored at the end, so a caller's setting survives
            // this request on every path that returns normally.
            bool old_fl = cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING;
            cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = true;
            if (cProbitFramework.Probit_RequestScreenshot(320, 480, false, false) && cProbitFramework.m_screenshot.IsValid())
            {
                Bitmap screenshot_bitmap = cProbitFramework.m_screenshot.GetBitmap();
                if (screenshot_bitmap != null)
                {
                    // The form grows or shrinks to fit the picture box at (3,3), leaving a black
                    // margin. Because the box sits in the form's Controls, disposing the form
                    // disposes it too.
                    using (Form frm = new Form())
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.Size = screenshot_bitmap.Size;
                        frm.AutoSize = true;
                        frm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        frm.BackColor = Color.Black;
                        PictureBox pbx = new PictureBox();
                        pbx.Image = screenshot_bitmap;
                        frm.Controls.Add(pbx);
                        pbx.Location = new Point(3, 3);
                        pbx.Size = screenshot_bitmap.Size;
                        // The modal window must be closed before the file is saved. The name
                        // follows "yyyyMMdd_HHmmss" in the Screenshots subfolder of the documents
                        // path.
                        frm.ShowDialog();
                        try
                        {
                            string filepath = cGlobalApplication.m_application_document_path + "\\Screenshots\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bmp";
                            screenshot_bitmap.Save(filepath, System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                        catch
                        {
                            cMessageBox.Show("Unable to save image", "Error");
                        }
                    }
                }
            }
            cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = old_fl;
        }
        /// <summary>
        /// Tick handler for the one-shot delay timer. Stopping and nulling the timer before the
        /// update makes each started timer run UpdateDeviceLogOverviewTree only once, and a tick
        /// arriving after the field was cleared does nothing.
        /// </summary>
        private void DeviceLogOverviewDelayedUpdateTimerTick(System.Object sender, EventArgs e)
        {
            if (m_device_log_overview_update_delay_timer != null)
            {
                m_device_log_overview_update_delay_timer.Stop();
                m_device_log_overview_update_delay_timer = null;
                UpdateDeviceLogOverviewTree();
            }
        }
        /// <summary>
        /// Acts only when the enabled state changes or on the first call. Enabling schedules a
        /// delayed overview update; disabling clears the tree and the content grid.
        /// </summary>
        private void UpdateDeviceLogViewer(bool full_enable, bool trigger_update_request_when_enabled = true)
        {
            bool state_changed = (m_device_log_viewer_fully_enabled != full_enable);
            m_device_log_viewer_fully_enabled = full_enable;
            if (state_changed || m_device_log_viewer_first_time)
            {
                // Column setup runs only on the first call and only when the command line asks for
                // system events. The first loop reconfigures existing columns and passes null for
                // settings missing from the constant arrays.
                if (m_device_log_viewer_first_time && cCommandLine.m_navigator_show_device_log_system_events)
                {
                    DeviceLogContentGrid.AutoSnap = false;
                    for (int i = 0; i < DeviceLogContentGrid.GetColumnsNumber() && i < m_settings.m_column_width.Length; i++)
                    {
                        string column_header = null;
                        if (i < DEVICE_LOG_VIEWER__DEFAULT_COLUMN_HEADER.Length)
                        {
                            column_header = DEVICE_LOG_VIEWER__DEFAULT_COLUMN_HEADER[i];
                        }
                        int? column_header_with = null;
                        if (i < DEVICE_LOG_VIEWER__MINIMUM_COLUMN_WIDTH.Length)
                        {
                            column_header_with = DEVICE_LOG_VIEWER__MINIMUM_COLUMN_WIDTH[i];
                        }
                        bool? column_highlightable = null;
                        if (i < DEVICE_LOG_VIEWER__HIGHLIGHTABLE_COLUMN_HEADER.Length)
                        {
                            column_highlightable = DEVICE_LOG_VIEWER__HIGHLIGHTABLE_COLUMN_HEADER[i];
                        }
                        DeviceLogContentGrid.SetColumn(i,
                            column_header, column_header_with, column_highlightable);
                    }
                    // The second loop adds columns for settings beyond the existing ones, using
                    // defaults ("", 100, false) when a constant array is too short. A grid with 5
                    // columns and 7 width settings gets columns 0 to 4 reconfigured and 5 and 6
                    // added.
                    for (int i = DeviceLogContentGrid.GetColumnsNumber(); i < m_settings.m_column_width.Length; i++)
                    {
                        string column_header = "";
                        if (i < DEVICE_LOG_VIEWER__DEFAULT_COLUMN_HEADER.Length)
                        {
                            column_header = DEVICE_LOG_VIEWER__DEFAULT_COLUMN_HEADER[i];
                        }
                        int column_header_width = 100;
                        if (i < DEVICE_LOG_VIEWER__MINIMUM_COLUMN_WIDTH.Length)
                        {
                            column_header_width = DEVICE_LOG_VIEWER__MINIMUM_COLUMN_WIDTH[i];
                        }
                        bool highlightable = false;
                        if (i < DEVICE_LOG_VIEWER__HIGHLIGHTABLE_COLUMN_HEADER.Length)
                        {
                            highlightable = DEVICE_LOG_VIEWER__HIGHLIGHTABLE_COLUMN_HEADER[i];
                        }
                        DeviceLogContentGrid.AddColumn(column_header, column_header_width, highlightable);
                    }
                }
                // The first-call flag is cleared even if column setup was skipped, so later calls
                // never run that setup.
                m_device_log_viewer_first_time = false;
                DeviceLogViewerTab.Text = cProbitFramework.cProbitDeviceInformation.GetHardwareTypeString(ProbitAPI.Global.Defines.eHardwareDeviceType.ProbitHalfSizeLogger) + " - Device log viewer";
                RefreshDeviceLogOverviewBtn.Enabled = m_device_log_viewer_fully_enabled;
                ExportDeviceLogToFileBtn.Enabled = false;
                m_dali_events_loaded_from_device_log_once = false;
                ShowDeviceLogsOptionsBox.Enabled = m_device_log_viewer_fully_enabled;
                // Both device log lists are emptied on every state change, so the tree and grid
                // cannot show logs from before it.
                m_device_log_info_list__all_device_logs.Clear();
                m_device_log_info_list.Clear();
                if (m_device_log_viewer_fully_enabled)
                {
                    if (trigger_update_request_when_enabled)
                    {
                        // Any pending timer is stopped and replaced, so repeated enables within
                        // 2200 ms lead to a single update.
                        if (m_device_log_overview_update_delay_timer != null)
                        {
                            m_device_log_overview_update_delay_timer.Stop();
                            m_device_log_overview_update_delay_timer = null;
                        }
                        m_device_log_overview_update_delay_timer = new System.Windows.Forms.Timer();
                        m_device_log_overview_update_delay_timer.Tick += DeviceLogOverviewDelayedUpdateTimerTick;
                        m_device_log_overview_update_delay_timer.Interval = 2200;
                        m_device_log_overview_update_delay_timer.Start();
                    }
                }
                else
                {
                    // With clear_only true, the tree is only emptied and the filtered list is left
                    // as cleared above.
                    BuildDeviceLogOverviewTree(true, ShowNonEmptyOnlyDeviceLogsCheck.Checked);
                    UpdateDeviceLogContentGrid();
                }
            }
        }
        /// <summary>
        /// Rebuilds the device log overview from the device's stream table and system events. It
        /// cuts the events into segments, each running from a power-down event to the next power-up
        /// event inclusive. Take events [UP, DOWN, A, UP, DOWN, B]: indices 1 to 3 form one segment
        /// and the search resumes at 4. The DOWN at 4 has no later UP, so the loop ends and DOWN, B
        /// are dropped. Events before the first power-down never appear.
        /// </summary>
        private void UpdateDeviceLogOverviewTree()
        {
            int loading_index = cLoadingHandler.StartLoading("Retrieving device log overview", "Loading device log overview", "Loading device log overview complete");
            cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
            m_device_log_info_list__all_device_logs.Clear();
            m_selected_device_log_info = null;
            // The system events are requested only if the stream table is valid afterwards.
            // Otherwise the list stays empty and the tree gets its placeholder node.
            cProbitFramework.Probit_RequestStreamTable();
            if (cProbitFramework.m_current_stream_table.IsValid())
            {
                cProbitFramework.cSystemEvents_Stream all_system_events_list = new cProbitFramework.cSystemEvents_Stream();
                if (cProbitFramework.Probit_RequestAllSystemEvents(all_system_events_list, null))
                {
                    bool found_invalid_event = false;
                    int search_index = 0;
                    // The loop stops at the first point where no power-down is found, or where a
                    // power-down has no later power-up.
                    while (!found_invalid_event)
                    {
                        cDeviceLogInfo overview_line = new cDeviceLogInfo();
                        int power_down_index_buffer = -1;
                        for (int i = search_index; i < all_system_events_list.m_events.Count; i++)
                        {
                            if (all_system_events_list.m_events[i].m_event == cProbitFramework.cSystemEvents_Stream.eSystemEvent.POWER_DOWN_EVENT)
                            {
                                power_down_index_buffer = i;
                                break;
                            }
                        }
                        int power_up_index_buffer = -1;
                        if (power_down_index_buffer >= 0)
                        {
                            for (int i = power_down_index_buffer; i < all_system_events_list.m_events.Count; i++)
                            {
                                overview_line.m_stream_system_events.Add(all_system_events_list.m_events[i]);
                                if (all_system_events_list.m_events[i].m_event == cProbitFramework.cSystemEvents_Stream.eSystemEvent.POWER_UP_EVENT)
                                {
                                    power_up_index_buffer = i;
                                    break;
                                }
                            }
                        }
                        // A segment is kept only when it is complete. The next search starts just
                        // past its power-up event, so segments never overlap.
                        if ((power_down_index_buffer >= 0) && (power_up_index_buffer >= 0))
                        {
                            overview_line.UpdateDateTimeRefToSystemEvents();
                            m_device_log_info_list__all_device_logs.Add(overview_line);
                            search_index = power_up_index_buffer + 1;
                        }
                        else
                        {
                            found_invalid_event = true;
                        }
                    }
                }
            }
            cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
            cLoadingHandler.SetPreloadComplete(loading_index);
            // The tree and grid are built even when the requests failed, which leaves the
            // placeholder node in the tree.
            BuildDeviceLogOverviewTree(false, ShowNonEmptyOnlyDeviceLogsCheck.Checked);
            UpdateDeviceLogContentGrid();
            cLoadingHandler.SetLoadingComplete(loading_index, 500);
        }
        /// <summary>
        /// Fills m_device_log_info_list from all device logs, optionally keeping only those with
        /// DALI elements, and adds one unchecked node per entry. Each node's tag is the entry's
        /// index in the filtered list, not in the full list. With logs [A with 0 elements, B with
        /// 3] and the filter on, B gets tag 0.
        /// </summary>
        private void BuildDeviceLogOverviewTree(bool clear_only, bool show_non_empty_device_logs_only)
        {
            DeviceLogOverviewTree.Nodes.Clear();
            // With clear_only set, only the nodes are removed and the filtered list keeps its
            // previous contents.
            if (clear_only) return;
            m_device_log_info_list.Clear();
            for (int i = 0; i < m_device_log_info_list__all_device_logs.Count; i++)
            {
                if (show_non_empty_device_logs_only)
                {
                    if (m_device_log_info_list__all_device_logs[i].NumberOfDALIElements > 0)
                    {
                        m_device_log_info_list.Add(m_device_log_info_list__all_device_logs[i]);
                    }
                }
                else
                {
                    m_device_log_info_list.Add(m_device_log_info_list__all_device_logs[i]);
                }
            }
            for (int i = 0; i < m_device_log_info_list.Count; i++)
            {
                cDeviceLogInfo device_log_info = m_device_log_info_list[i];
                if (device_log_info != null)
                {
                    PelvoLia.TriStateTreeView.cTriStateTreeView.cTreeNode new_node = new 
                        PelvoLia.TriStateTreeView.cTriStateTreeView.cTreeNode(
                        device_log_info.ToString(), 
                        PelvoLia.TriStateTreeView.cTriStateTreeView.eCheckState.Unchecked, 
                        null,
                        (uint)i);
                    DeviceLogOverviewTree.Nodes.Add(new_node);
                }
            }
            // The placeholder node gets a null tag, so GetSelectedDeviceLogIndex never returns it
            // even when it is checked.
            if (DeviceLogOverviewTree.Nodes.Count == 0)
            {
                PelvoLia.TriStateTreeView.cTriStateTreeView.cTreeNode new_node = new
                    PelvoLia.TriStateTreeView.cTriStateTreeView.cTreeNode(
                    "no device logs available",
                    PelvoLia.TriStateTreeView.cTriStateTreeView.eCheckState.Unchecked,
                    null,
                    null);
                DeviceLogOverviewTree.Nodes.Add(new_node);
            }
            DeviceLogOverviewTree.RefreshNodes();
        }
        /// <summary>
        /// Returns the tag of the first checked top-level node in tree order, which is an index
        /// into m_device_log_info_list. Returns null when nothing is checked or the checked node
        /// has no uint tag.
        /// </summary>
        private uint? GetSelectedDeviceLogIndex()
        {
            foreach (TreeNode overview_tree_node in DeviceLogOverviewTree.Nodes)
            {
                if (DeviceLogOverviewTree.GetChecked(overview_tree_node) == PelvoLia.TriStateTreeView.cTriStateTreeView.eCheckState.Checked)
                {
                    if ((overview_tree_node.Tag != null) && (overview_tree_node.Tag.GetType() == typeof(uint)))
                    {
                        return (uint)overview_tree_node.Tag;
                    }
                }
            }
            return null;
        }
    }
}
