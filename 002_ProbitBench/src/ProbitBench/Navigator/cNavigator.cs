/*
 * Handles part of the Navigator control: the sort arrows on the PC content grid headers, keyboard
 * shortcuts, font scaling on skin changes, which grids show for each tab, and the scan viewer tab,
 * which lists scans, loads one selected scan with its sniffer data and exports it to XML. Enabling
 * the scan viewer starts a 2000 ms one-shot timer. Its tick runs UpdateScanOverviewTree, which
 * fetches the report file and stream tables and then rebuilds the tree. Checking a tree node first
 * goes through BeforeCheck, which unchecks the other top-level nodes, and then AfterCheck, which
 * reloads the content grid through UpdateScanContentGrid. The field
 * m_dali_events_loaded_from_scan_once records that m_dali_events_loaded_from_scan already holds
 * the sniffer data of the current selection, so export can reuse it; selection changes and resets
 * clear it.
 */
using System;
using System.Windows.Forms;
using PelvoLia.TriStateTreeView;
using SupportLibrary.MessageBox;
using ProbitBench.ProbitFramework;
using System.Collections.Generic;
using System.IO;
using SupportLibrary.PropertyGrid;
using SupportLibrary;
using SupportLibrary.File;
using static ProbitBench.ProbitFramework.cProbitFramework;


namespace ProbitBench.Navigator
{
    /// <summary>
    /// Class for managing and visualizing the Navigator.
    /// </summary>
    internal partial class cNavigator : UserControl
    {
        /// <summary>
        /// Updates the column headers.
        /// </summary>
        private void UpdateColumnHeader()
        {
            // Each sort mode marks one column header with an arrow: ▲ for ascending and ▼ for
            // descending. The other two headers get their default text back. For example,
            // SIZE_DESC gives column 1 the text of YOUR_PC__DEFAULT_COLUMN_HEADER[1] followed by "
            // ▼". All three columns are set in every branch, so the arrow from an earlier sort
            // mode is removed.
            if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.NAME_ASC)
            {
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0] + " ▲"));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1]));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2]));
            }
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.NAME_DESC)
            {
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0] + " ▼"));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1]));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2]));
            }
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.SIZE_ASC)
            {
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0]));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1] + " ▲"));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2]));
            }
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.SIZE_DESC)
            {
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0]));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1] + " ▼"));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2]));
            }
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.RESULT_ASC)
            {
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0]));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1]));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2] + " ▲"));
            }
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.RESULT_DESC)
            {
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0]));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1]));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2] + " ▼"));
            }
            else
            {
                // Any sort mode not listed above shows all three default headers without an arrow.
                YourPCContentGrid.SetColumn(0, (YOUR_PC__DEFAULT_COLUMN_HEADER[0]));
                YourPCContentGrid.SetColumn(1, (YOUR_PC__DEFAULT_COLUMN_HEADER[1]));
                YourPCContentGrid.SetColumn(2, (YOUR_PC__DEFAULT_COLUMN_HEADER[2]));
            }
        }

        /// <summary>
        /// Called when a path has been selected in the directory tree.
        /// </summary>
        /// <param name="path">path</param>
        /// <param name="changed">changed</param>
        private void DirectoryTreeView_DirectorySelect(string path, bool changed)
        {
            // The changed flag is not forwarded; every directory selection opens the folder with
            // the same two fixed arguments.
            OpenFolder(path, false, true);
        }

        /// <summary>
        /// Called when the 'verify content' button has been clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void VerifyContentBtn_Click(object sender, EventArgs e)
        {
            // Refreshes the folder content first, so that m_file_list matches the folder on disk
            // before the paths are collected.
            RefreshFolderContentBtn_Click(null, null);

            // If there is no file list, nothing is shown: no loading indicator and no dialog.
            if (m_file_list != null)
            {
                int load_handle = cLoadingHandler.StartLoading("Loading", "Loading", "Loading complete");

                List<string> files = new List<string>();
                foreach (cNavigatorFile file in m_file_list)
                {
                    files.Add(file.m_file_path);
                }
                cVerifyDialog verify_dialog = new cVerifyDialog(files, m_folder_path);

                // The loading indicator is marked complete before the modal dialog opens, so it
                // does not stay active while the dialog blocks this method.
                cLoadingHandler.SetLoadingComplete(load_handle, 2000);

                // ShowDialog blocks until the user closes the dialog. Close and Dispose then
                // release it.
                verify_dialog.ShowDialog();
                verify_dialog.Close();
                verify_dialog.Dispose();
            }
        }

        /// <summary>
        /// Called when a key has been released.
        /// </summary>
        private void cNavigator_KeyUp(object sender, KeyEventArgs e)
        {
            // Debounce: for 250 ms after a shortcut has run, every key release is ignored. For
            // example, with F5 handled at t=0, a key release at t=100 ms returns here, and one at
            // t=300 ms clears the timestamp and is processed.
            if (last_hotkey_event_time != null)
            {
                if ((DateTime.Now - (DateTime)last_hotkey_event_time).Duration() < TimeSpan.FromMilliseconds(250))
                {
                    return;
                }
                else
                {
                    last_hotkey_event_time = null;
                }
            }

            // F5 is checked on its own, outside the if/else chain below. It refreshes whichever
            // view belongs to the selected tab, and the PC folder view is the fallback for any
            // other tab.
            if ((e.KeyCode == Keys.F5))
            {
                if (DeviceTabControl.SelectedTab == ScanViewerTab)
                {
                    RefreshScanOverviewBtn_Click(null, null);
                }
                else if (DeviceTabControl.SelectedTab == DeviceLogViewerTab)
                {
                    RefreshDeviceLogOverviewBtn_Click(null, null);
                }
                else
                {
                    RefreshFolderContentBtn_Click(null, null);
                }

                last_hotkey_event_time = DateTime.Now;
            }

            // Modifiers are compared for equality, so Ctrl+Shift+C does not count as Ctrl+C. The
            // timestamp is set only when a shortcut actually ran.
            if ((e.KeyCode == Keys.C) && (e.Modifiers == Keys.Control))
            {
                if (DeviceTabControl.SelectedTab == ScanViewerTab)
                {
                    string content_as_string = m_scan_content.GetContentAsString();
                    // When the scan content is empty, the clipboard is cleared instead of left
                    // alone, so older clipboard text cannot be pasted as if it were the scan.
                    if (string.IsNullOrEmpty(content_as_string))
                    {
                        Clipboard.Clear();
                    }
                    else
                    {
                        Clipboard.SetText(content_as_string);
                    }

                    last_hotkey_event_time = DateTime.Now;
                }
            }
            else if ((e.KeyCode == Keys.S) && (e.Modifiers == (Keys.Control | Keys.Alt)))
            {
                if (DeviceTabControl.SelectedTab == ScanViewerTab)
                {
                    ExportAllScansToFiles();

                    last_hotkey_event_time = DateTime.Now;
                }
            }
            else if ((e.KeyCode == Keys.P) && (e.Modifiers == (Keys.Control | Keys.Alt)))
            {
                // The Ctrl+Alt+P and Ctrl+Alt+Q shortcuts only work when the no-connection
                // command-line mode is set.
                if (cCommandLine.m_probitbench_no_connection_mode)
                {
                    GetScreenshot();

                    last_hotkey_event_time = DateTime.Now;
                }
            }
            else if ((e.KeyCode == Keys.Q) && (e.Modifiers == (Keys.Control | Keys.Alt)))
            {
                if (cCommandLine.m_probitbench_no_connection_mode)
                {
                    Probit_ToggleConnectionMode();

                    last_hotkey_event_time = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Initializes the drawing of the Navigator.
        /// </summary>
        protected void InitDrawing()
        {
            // The scale factor defaults to 1.0 and is replaced by the command-line scaling when
            // one is given. For example, 1.5 makes each font below 1.5 times the size of the
            // current skin's text font.
            float scale = 1.0f;
            if (cCommandLine.m_navigator_scaling != null)
            {
                scale = (float)cCommandLine.m_navigator_scaling;
            }

            // Every tree and grid below gets its font from the same skin text font and scale, so
            // they all stay the same size after a skin change.
            YourPCDirectoryTreeView.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            YourPCDetailsGrid.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);

            ScanOverviewTree.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            ScanDetailsGrid.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            ScanContentGrid.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);

            DeviceLogOverviewTree.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            DeviceLogDetailsGrid.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
        }

        /// <summary>
        /// Called when the skin of the Navigator has changed.
        /// </summary>
        private void Control_SkinChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
            {   //no need to handle further, the control has been disposed already
                return;
            }

            // Rebuilds the fonts from the skin that is now current. Invalidate then requests a
            // repaint with them.
            InitDrawing();

            Invalidate();
        }

        /// <summary>
        /// Called when a tab has been selected.
        /// </summary>
        private void DeviceTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For each tab, exactly one details/content grid pair is visible and the other two
            // pairs are hidden. Any tab other than the scan viewer and the device log viewer shows
            // the PC grids.
            if (DeviceTabControl.SelectedTab == ScanViewerTab)
            {
                YourPCDetailsGrid.Visible = false;
                YourPCContentGrid.Visible = false;

                ScanDetailsGrid.Visible = true;
                ScanContentGrid.Visible = true;

                DeviceLogDetailsGrid.Visible = false;
                DeviceLogContentGrid.Visible = false;
            }
            else if (DeviceTabControl.SelectedTab == DeviceLogViewerTab)
            {
                YourPCDetailsGrid.Visible = false;
                YourPCContentGrid.Visible = false;

                ScanDetailsGrid.Visible = false;
                ScanContentGrid.Visible = false;

                DeviceLogDetailsGrid.Visible = true;
                DeviceLogContentGrid.Visible = true;
            }
            else
            {
                YourPCDetailsGrid.Visible = true;
                YourPCContentGrid.Visible = true;

                ScanDetailsGrid.Visible = false;
                ScanContentGrid.Visible = false;

                DeviceLogDetailsGrid.Visible = false;
                DeviceLogContentGrid.Visible = false;
            }
        }

        /// <summary>
        /// Triggers the loading of sniffer data.
        /// </summary>
        /// <param name="load_to_stream">the stream to load the data to, pass null to load to an internal stream</param>
        /// <param name="start_ref">start reference</param>
        /// <param name="end_ref">end reference</param>
        /// <param name="date_time_ref">reference date time, will be checked against last</param>
        /// <param name="reload_stream_toc_when_invalid">true to evaluate the stream table on the PB site again, in case the current table is invalid</param>
        private bool LoadSnifferData(cDALIEvents_Stream load_to_stream, cStreamReference start_ref, cStreamReference end_ref, cTimestamp date_time_ref, bool reload_stream_toc_when_invalid = true)
        {
            // Returns true only if all of these hold: the target stream and both references are
            // non-null, both references are valid, the stream table is valid (after at most one
            // reload), and the DALI event request succeeds. date_time_ref may be null; callers
            // pass null when the scan date is not valid.
            bool loaded = false;

            if ((load_to_stream != null) && (start_ref != null) && (end_ref != null) && (start_ref.IsValid()) && (end_ref.IsValid()))
            {
                // The stream table is requested again only when it is invalid and the caller
                // allows a reload. The second IsValid check below also covers the case where that
                // reload did not make the table valid.
                if (((!m_current_stream_table.IsValid()) && (reload_stream_toc_when_invalid)))
                {
                    Probit_RequestStreamTable();
                }

                if (m_current_stream_table.IsValid())
                {
                    if (Probit_RequestDALIEvents(load_to_stream, start_ref, end_ref, date_time_ref, true, false, false, 250))
                    {
                        loaded = true;
                    }
                }
            }

            return loaded;
        }

        /// <summary>
        /// Invoked when the delayed update has been triggered.
        /// </summary>
        private void ScanOverviewDelayedUpdateTimerTick(object sender, EventArgs e)
        {
            // Stops the timer and clears the field before updating, so each timer started in
            // UpdateScanViewer causes at most one UpdateScanOverviewTree call.
            if (m_scan_overview_update_delay_timer != null)
            {
                m_scan_overview_update_delay_timer.Stop();
                m_scan_overview_update_delay_timer = null;

                UpdateScanOverviewTree();
            }
        }

        /// <summary>
        /// Updates the scan viewer.
        /// </summary>
        /// <param name="full_enable">true to fully enable the tab, false to disable it</param>
        /// <param name="trigger_update_request_when_enabled">true to trigger an update of the scan viewer if the full_enable flag is set true, false to skip the automatic update after the tab has been enabled</param>
        private void UpdateScanViewer(bool full_enable, bool trigger_update_request_when_enabled = true)
        {
            // Works only when the enable state changes or on the very first call. For example, two
            // calls in a row with full_enable true reconfigure the tab only once.
            bool full_enable_changed = (m_scan_viewer_fully_enabled != full_enable);
            m_scan_viewer_fully_enabled = full_enable;

            if ((full_enable_changed) || (m_scan_viewer_first_time))
            {
                m_scan_viewer_first_time = false;

                ScanViewerTab.Text = (cProbitDeviceInformation.GetHardwareTypeString(ProbitAPI.Global.Defines.eHardwareDeviceType.PROBIT) + " - Scan viewer");

                RefreshScanOverviewBtn.Enabled = m_scan_viewer_fully_enabled;
                // The export button starts disabled and is enabled only after a scan from the
                // device has loaded in UpdateScanContentGrid. Import stays available even when the
                // viewer is not fully enabled.
                ExportScanToFileBtn.Enabled = false; //initial state
                m_dali_events_loaded_from_scan_once = false; //to reevaluate exporting states
                ImportScanFromFileBtn.Enabled = true;

                DeleteAllScansAndDeviceLogsBtn.Enabled = m_scan_viewer_fully_enabled;

                UpdateDeviceTimeBtn.Enabled = m_scan_viewer_fully_enabled;


                if (m_scan_viewer_fully_enabled)
                {
                    if (trigger_update_request_when_enabled)
                    {
                        // Any pending delayed update is stopped and replaced, so repeated enabling
                        // restarts the 2000 ms wait instead of queuing several overview reloads.
                        if (m_scan_overview_update_delay_timer != null)
                        {
                            m_scan_overview_update_delay_timer.Stop();
                            m_scan_overview_update_delay_timer = null;
                        }

                        m_scan_overview_update_delay_timer = new Timer();
                        m_scan_overview_update_delay_timer.Tick += ScanOverviewDelayedUpdateTimerTick;
                        m_scan_overview_update_delay_timer.Interval = 2000;
                        m_scan_overview_update_delay_timer.Start();
                    }
                }
                else
                {
                    // When the viewer is disabled, the tree is emptied without the placeholder
                    // node, so no scan index can be selected. The content grid update then only
                    // resets the grids.
                    BuildScanOverviewTree(true);
                    UpdateScanContentGrid();
                }
            }
        }

        /// <summary>
        /// Updates the scan overview tree.
        /// </summary>
        private void UpdateScanOverviewTree()
        {
            // The order matters: both tables are fetched before BuildScanOverviewTree reads
            // m_current_report_file_table. The loading handle goes through StartLoading,
            // SetPreloadComplete and SetLoadingComplete around the requests and the rebuild.
            int preload_handle = cLoadingHandler.StartLoading("Retrieving scan overview", "Loading scan overview", "Loading scan overview complete");

            // PROBIT_REQUESTS_SHOW_LOADING is a shared flag that the requests read. It is kept
            // false here while this method drives its own loading handle.
            PROBIT_REQUESTS_SHOW_LOADING = false;
            Probit_RequestReportFileTable(null);
            Probit_RequestStreamTable();
            PROBIT_REQUESTS_SHOW_LOADING = false;

            cLoadingHandler.SetPreloadComplete(preload_handle);

            BuildScanOverviewTree(false);
            UpdateScanContentGrid();

            cLoadingHandler.SetLoadingComplete(preload_handle, 500);
        }

        /// <summary>
        /// Builds the scan overview tree.
        /// </summary>
        /// <param name="clear_only">true to clear the tree and do nothing else, false to rebuild the tree</param>
        private void BuildScanOverviewTree(bool clear_only)
        {
            // The tree is always cleared first, so a rebuild never keeps nodes from an earlier
            // table.
            ScanOverviewTree.Nodes.Clear();

            if (clear_only)
            {
                return;
            }

            if (m_current_report_file_table.IsValid())
            {
                // A report loaded from a file gives exactly one node, with index 0, and only if
                // that loaded report is valid.
                if (m_current_report_file_table.IsLoadedReportFromFile())
                {
                    if (m_current_report_file_table.GetLoadedReport().IsValid(false))
                    {
                        uint index = 0;
                        cReportFileMeta meta_info = m_current_report_file_table.GetReportFileMeta(index);

                        if (meta_info != null)
                        {
                            cTriStateTreeView.cTreeNode tree_node = new cTriStateTreeView.cTreeNode(meta_info.ToString(), cTriStateTreeView.eCheckState.Unchecked, null, index);

                            ScanOverviewTree.Nodes.Add(tree_node);
                        }
                    }
                }
                else
                {
                    // Reports on the device give one node per available report. The scan index is
                    // stored in the node tag as a uint. A report with no meta information is
                    // skipped, so the indices in the tree can have gaps.
                    uint num_of_meta_infos = m_current_report_file_table.GetNumberOfAvailableReports();
                    for (uint scan_index = 0; scan_index < num_of_meta_infos; scan_index++)
                    {
                        cReportFileMeta meta_info = m_current_report_file_table.GetReportFileMeta(scan_index);

                        if (meta_info != null)
                        {
                            cTriStateTreeView.cTreeNode tree_node = new cTriStateTreeView.cTreeNode(meta_info.ToString(), cTriStateTreeView.eCheckState.Unchecked, null, scan_index);

                            ScanOverviewTree.Nodes.Add(tree_node);
                        }
                    }
                }
            }

            // The placeholder node has a null tag, so checking it never yields a scan index in
            // GetSelectedScanIndex.
            if (ScanOverviewTree.Nodes.Count == 0)
            {
                cTriStateTreeView.cTreeNode tree_node = new cTriStateTreeView.cTreeNode("no scans available", cTriStateTreeView.eCheckState.Unchecked, null, null);

                ScanOverviewTree.Nodes.Add(tree_node);
            }

            ScanOverviewTree.RefreshNodes();
        }

        /// <summary>
        /// Gets the selected scan index.
        /// </summary>
        /// <returns>the index</returns>
        private uint? GetSelectedScanIndex()
        {
            // Only top-level nodes are checked. The first checked node whose tag is a boxed uint
            // gives the result, and null means nothing usable is selected.
            foreach (TreeNode node in ScanOverviewTree.Nodes)
            {
                if (ScanOverviewTree.GetChecked(node) == cTriStateTreeView.eCheckState.Checked)
                {
                    if ((node.Tag != null) && (node.Tag.GetType() == typeof(uint)))
                    {
                        return (uint)node.Tag;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Updates the scan content grid.
        /// </summary>
        private void UpdateScanContentGrid()
        {
            // Both grids, the export button and the cached sniffer flag are reset first, so the
            // grid stays empty when nothing is selected or loading fails.
            m_scan_overview.UpdateProperty(null, true);
            m_scan_content.UpdateProperty(null, true);
            ExportScanToFileBtn.Enabled = false; //initial state
            m_dali_events_loaded_from_scan_once = false;

            uint? selected_index = GetSelectedScanIndex();
            if (selected_index != null)
            {
                m_scan_overview.UpdateProperty(m_current_report_file_table.GetReportFileMeta((uint)selected_index), true);
                m_scan_content.UpdateProperty(null, true);

                // Listeners are told to clear the sniffer view before the new report is requested,
                // so sniffer data from the previous scan does not stay shown.
                if (cGlobalApplication.m_import_file_notification != null) { cGlobalApplication.m_import_file_notification(CLEAR_SNIFFER, null); }
                PROBIT_REQUESTS_SHOW_LOADING = true;
                // The second argument comes from the allow-loading-invalid-scans command-line
                // setting, inverted.
                bool loaded = Probit_RequestReport((uint)selected_index, !cCommandLine.m_navigator_allow_loading_invalid_scans);
                PROBIT_REQUESTS_SHOW_LOADING = false;
                if (loaded)
                {
                    m_scan_content.UpdateProperty(m_current_report_file_table.GetLoadedReport(), true);
                    // Only scans read from the device can be exported; a report loaded from a file
                    // keeps the button disabled.
                    ExportScanToFileBtn.Enabled = (!m_current_report_file_table.IsLoadedReportFromFile());

                    if (!m_current_report_file_table.IsLoadedReportFromFile()) //only applies for scans on the PB site
                    {
                        //auto show raw sniffer data, if available
                        if ((m_scan_content.IsValid(false)) &&
                            (m_scan_content.m_report.m_header.m_scan_start_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)].IsValid()) &&
                            (m_scan_content.m_report.m_header.m_scan_end_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)].IsValid()))
                        {
                            // Sniffer data is loaded automatically only when the scan header has
                            // valid start and end stream references for the INTERNAL node.
                            int preload_handle = cLoadingHandler.StartLoading("Retrieving sniffer data", "Loading sniffer data", "Loading sniffer data complete");

                            cTimestamp date_time_ref = null;
                            // The scan date is passed as the reference time only when the header
                            // marks it valid; otherwise LoadSnifferData gets null.
                            if (m_scan_content.m_report.m_header.m_scan_date_time_valid)
                            {
                                date_time_ref = m_scan_content.m_report.m_header.m_scan_date_time;
                            }

                            PROBIT_REQUESTS_SHOW_LOADING = false;
                            // The result is stored in m_dali_events_loaded_from_scan_once, so a
                            // later export of the same selection reuses these events instead of
                            // requesting them again.
                            m_dali_events_loaded_from_scan_once = LoadSnifferData(m_dali_events_loaded_from_scan,
                                                                                  m_scan_content.m_report.m_header.m_scan_start_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)],
                                                                                  m_scan_content.m_report.m_header.m_scan_end_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)],
                                                                                  date_time_ref);
                            PROBIT_REQUESTS_SHOW_LOADING = false;

                            cLoadingHandler.SetPreloadComplete(preload_handle);

                            // Listeners receive the loaded stream only on success. On failure they
                            // are told to clear, and an error message is shown after the loading
                            // indicator completes.
                            if ((m_dali_events_loaded_from_scan_once) && (cGlobalApplication.m_import_file_notification != null)) 
                            { 
                                cGlobalApplication.m_import_file_notification(LOAD_SNIFFER_FROM_PBSITE, m_dali_events_loaded_from_scan);
                            }

                            cLoadingHandler.SetLoadingComplete(preload_handle, 250);

                            if (!m_dali_events_loaded_from_scan_once)
                            {
                                if (cGlobalApplication.m_import_file_notification != null) { cGlobalApplication.m_import_file_notification(CLEAR_SNIFFER, null); }
                                cMessageBox.Show("Loading sniffer data failed.", "Scan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    cMessageBox.Show("Loading scan failed.", "Scan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The grid is expanded and the splitter adjusted on every path, including when nothing
            // is selected or loading failed.
            cPropertyGrid.Expand(ScanContentGrid, "Scanned devices");
            cPropertyGrid.MoveSplitterToLongestDisplayName(ScanContentGrid, 200);
        }

        /// <summary>
        /// Called when before a check has been changed for a node.
        /// </summary>
        private void ScanOverviewTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Single selection among the scans: when a node is about to leave the unchecked state,
            // every other top-level node is unchecked. A node inside a subtree counts as belonging
            // to its top-level ancestor.
            if ((sender != null) && (sender.GetType() == typeof(cTriStateTreeView)))
            {
                cTriStateTreeView tree_view = (cTriStateTreeView)sender;

                if (cTriStateTreeView.DecodeState(e.Action) != cTriStateTreeView.eCheckState.Unchecked)
                {
                    if (e.Node != null)
                    {
                        TreeNode root_node = null;
                        TreeNode curr_node = e.Node;

                        // Walks up the Parent chain until it reaches the top-level node, whose
                        // Parent is null. A top-level node is its own root.
                        while (root_node == null)
                        {
                            if (curr_node.Parent == null)
                            {
                                root_node = curr_node;
                            }
                            else
                            {
                                curr_node = curr_node.Parent;
                            }
                        }

                        if (root_node != null)
                        {
                            foreach (TreeNode node in tree_view.Nodes)
                            {
                                if ((node != root_node) && (node != null))
                                {
                                    tree_view.SetChecked(node, cTriStateTreeView.eCheckState.Unchecked, true);
                                }
                            }
                        }
                    }
                }

                // Any pending check change invalidates the export state. AfterCheck then reloads
                // the grid through UpdateScanContentGrid, which sets the state again.
                ExportScanToFileBtn.Enabled = false; //reset state
                m_dali_events_loaded_from_scan_once = false;
            }
        }

        /// <summary>
        /// Called when after a check has been changed for a node.
        /// </summary>
        private void ScanOverviewTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            UpdateScanContentGrid();
        }

        /// <summary>
        /// Called when a node in the tree has been double clicked.
        /// </summary>
        private void ScanOverviewTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if ((sender != null) && (sender.GetType() == typeof(cTriStateTreeView)))
            {
                cTriStateTreeView tree_view = (cTriStateTreeView)sender;

                // Double-clicking an unchecked node checks it and unchecks the other top-level
                // nodes, just as BeforeCheck does. A node that is already checked is left alone,
                // so a double-click never unchecks it or reloads the scan.
                if ((e != null) && (tree_view.GetChecked(e.Node) != cTriStateTreeView.eCheckState.Checked)) //already checked nodes cannot be double clicked
                {
                    TreeNode root_node = null;
                    TreeNode curr_node = e.Node;

                    while (root_node == null)
                    {
                        if (curr_node.Parent == null)
                        {
                            root_node = curr_node;
                        }
                        else
                        {
                            curr_node = curr_node.Parent;
                        }
                    }

                    if (root_node != null)
                    {
                        foreach (TreeNode node in tree_view.Nodes)
                        {
                            if ((node != root_node) && (node != null))
                            {
                                tree_view.SetChecked(node, cTriStateTreeView.eCheckState.Unchecked, true);
                            }
                        }
                    }

                    // Checks the clicked node itself, not its root. The check-change events then
                    // reload the content grid.
                    tree_view.SetChecked(e.Node, cTriStateTreeView.eCheckState.Checked);
                }
            }
        }

        /// <summary>
        /// Called when the 'refresh scan overview' button has been clicked.
        /// </summary>
        private void RefreshScanOverviewBtn_Click(object sender, EventArgs e)
        {
            // Also reached from the F5 shortcut with null arguments. It has no effect until the
            // scan viewer is fully enabled.
            if (!m_scan_viewer_fully_enabled)
            {
                return;
            }
            else
            {
                UpdateScanOverviewTree();
            }
        }

        /// <summary>
        /// Called when the 'export scan to file' button has been clicked.
        /// </summary>
        private void ExportScanToFileBtn_Click(object sender, EventArgs e)
        {
            if (!m_scan_viewer_fully_enabled)
            {
                return;
            }

            // Scans loaded from a file are never exported again, so this returns silently without
            // a message.
            if (m_current_report_file_table.IsLoadedReportFromFile())
            {
                return;
            }

            // Both the selected scan's meta information and its loaded report must be valid;
            // otherwise the user gets an error message.
            if ((m_scan_overview.IsValid()) && (m_scan_content.IsValid(false)))
            {
                CommunicationHandler.TimeStream.cTimeStream sniffer_time_stream = null;

                //load the sniffer data of the scan first, if available
                if ((m_scan_content.m_report.m_header.m_scan_start_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)].IsValid()) &&
                    (m_scan_content.m_report.m_header.m_scan_end_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)].IsValid()))
                {
                    int preload_handle = cLoadingHandler.StartLoading("Exporting scan", "Exporting scan", "Exporting scan complete");

                    // Reuses the events from UpdateScanContentGrid when they were loaded for the
                    // current selection, and requests them only otherwise.
                    if (!m_dali_events_loaded_from_scan_once)
                    {
                        cTimestamp date_time_ref = null;
                        if (m_scan_content.m_report.m_header.m_scan_date_time_valid)
                        {
                            date_time_ref = m_scan_content.m_report.m_header.m_scan_date_time;
                        }

                        PROBIT_REQUESTS_SHOW_LOADING = false;
                        m_dali_events_loaded_from_scan_once = LoadSnifferData(m_dali_events_loaded_from_scan,
                                                                              m_scan_content.m_report.m_header.m_scan_start_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)],
                                                                              m_scan_content.m_report.m_header.m_scan_end_stream_ref[(int)(cStreamInformation.eNodes.INTERNAL)],
                                                                              date_time_ref);
                        PROBIT_REQUESTS_SHOW_LOADING = false;
                    }

                    cLoadingHandler.SetPreloadComplete(preload_handle);

                    if (m_dali_events_loaded_from_scan_once)
                    {
                        // The events are replayed into a new time stream so they can be written
                        // out with the report.
                        sniffer_time_stream = new CommunicationHandler.TimeStream.cTimeStream(1, CommunicationHandler.StreamDefines.cStreamDefines.GetStreamSize(1), null);

                        int num_of_events = m_dali_events_loaded_from_scan.m_events.Count;

                        // Replays from the last event to the first. The fifth argument is true
                        // only on the first call: with 3 events the indices run 2, 1, 0, and only
                        // index 2 passes true.
                        for (int event_index = (num_of_events - 1); event_index >= 0; event_index--)
                        {
                            cGlobalApplication.m_com_handler.ProbitUpdateReceiveEvent_ProbitSite(m_dali_events_loaded_from_scan.m_events[event_index].CreateProbitFrame(event_index),
                                                                                                 m_dali_events_loaded_from_scan.m_events[event_index].GetAdditionalData(),
                                                                                                 m_dali_events_loaded_from_scan.m_events[event_index].m_event_timestamp.GetDateTime(false),
                                                                                                 sniffer_time_stream,
                                                                                                 (event_index == (num_of_events - 1)),
                                                                                                 false);
                        }

                        // After the replay, listeners get the same event stream, just as after the
                        // automatic load in UpdateScanContentGrid.
                        if (cGlobalApplication.m_import_file_notification != null) { cGlobalApplication.m_import_file_notification(LOAD_SNIFFER_FROM_PBSITE, m_dali_events_loaded_from_scan); }
                    }

                    cLoadingHandler.SetLoadingComplete(preload_handle, 0);
                }

                // The folder dialog opens at the Navigator's current folder. Cancelling it skips
                // the export without showing a message.
                string initial_directory = m_folder_path;

                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.SelectedPath = initial_directory;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    initial_directory = dialog.SelectedPath;

                    bool successful = false;

                    string filename = "";
                    // The file name comes from the scan meta text, with '|' and ':' (both not
                    // allowed in Windows file names) replaced by '-'. For example "A|B:C" becomes
                    // "A-B-C", followed by ".xml".
                    if (cFile.GetValidFilename(ref filename, initial_directory, m_scan_overview.m_report_meta.ToString().Replace("|", "-").Replace(":", "-"), ".xml", false))
                    {
                        string report_xml = null;
                        // The report XML is built first. Without it, nothing is written and the
                        // failure message is shown.
                        if ((cProbitFramework.cExportImportHandler.Report_GetXML(m_scan_overview.m_report_meta, m_scan_content.m_report, ref report_xml)) && (!string.IsNullOrEmpty(report_xml)))
                        {
                            StreamWriter writer = null;
                            try
                            {
                                // File.CreateText writes UTF-8. Otherwise, the application's
                                // configured encoder is used, and false means an existing file is
                                // overwritten rather than appended to.
                                if (cCommandLine.m_xml_old_file_creation)
                                {
                                    writer = File.CreateText(filename);
                                }
                                else
                                {
                                    writer = new StreamWriter(filename, false, cGlobalApplication.UsedEncoder);
                                }
                            }
                            catch (Exception)
                            {
                                writer = null;
                            }

                            if (writer != null)
                            {
                                // Without sniffer data only the report is exported. With sniffer
                                // data, the stream events are exported and the report XML is
                                // passed in with them.
                                if (sniffer_time_stream == null)
                                {
                                    successful = cProbitFramework.cExportImportHandler.Report_ExportToXML(m_scan_overview.m_report_meta, m_scan_content.m_report, writer, null);
                                }
                                else
                                {
                                    successful = cProbitFramework.cExportImportHandler.StreamEvents_ExportToXML(sniffer_time_stream, null, writer, report_xml);
                                }

                                // The writer is flushed and closed here on every path where it was
                                // created, so the file is complete before the success check.
                                writer.Flush();
                                writer.Close();
                                writer.Dispose();
                                writer = null;
                            }
                        }
                    }

                    if (!successful)
                    {
                        cMessageBox.Show("Exporting scan failed.", "Scan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dialog.Dispose();
            }
            else
            {
                cMessageBox.Show("No or invalid scan selected.", "Scan", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
