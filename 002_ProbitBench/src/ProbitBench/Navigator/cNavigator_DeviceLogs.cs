/*
 * Shows the device log selected in the overview tree and exports it to XML. A check change in the
 * tree clears the export state and then rebuilds the content grid. The grid holds the log's system
 * events, and the log's DALI sniffer data is loaded from the device and handed on through the
 * import notification callback. The tree handlers make sure that only one root branch stays
 * checked at a time. Export rebuilds a DALI event stream and a system event stream, sets each
 * system event's time from its matching DALI event, and writes both streams to an XML file in a
 * folder the user picks. The selected log, the loaded DALI events and the flag recording a
 * successful load are shared state: the grid update sets them and the export reuses them so it
 * does not load the data again.
 */
using System;
using System.IO;
using System.Windows.Forms;

using SupportLibrary.File;

using PelvoLia.StringTable;
using SupportLibrary.MessageBox;
using ProbitConstants.Tag.Defines;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.ProbitFramework;
using ProbitBench.CommunicationHandler.StreamDefines;
using PelvoLia.TriStateTreeView;
using static ProbitBench.ProbitFramework.cProbitFramework;

namespace ProbitBench.Navigator
{
  internal partial class cNavigator : UserControl
  {
    //--------------------------------------------------------------------
    #region Device Log

    //--------------------------------------------------------------------
    private void UpdateDeviceLogContentGrid()
    {
      // The grid is cleared, export is disabled and the load flag is reset first, so a missing or
      // invalid selection leaves an empty grid and no export. The export button is enabled again
      // only at the end, once a valid log is shown.
      DeviceLogContentGrid.ClearLines();
      ExportDeviceLogToFileBtn.Enabled = false;
      m_dali_events_loaded_from_device_log_once = false;

      // A null index means nothing is selected, so the method ends with the cleared state from
      // above.
      uint? index = GetSelectedDeviceLogIndex();
      if (index != null)
      {
        m_selected_device_log_info = m_device_log_info_list[(int)index];
        if (m_selected_device_log_info != null && m_selected_device_log_info.IsValid(false))
        {
          //-------------------------------------
          // send notification that the sniffer is to be cleared now
          if (cGlobalApplication.m_import_file_notification != null)
            cGlobalApplication.m_import_file_notification(CLEAR_SNIFFER, null);
          //-------------------------------------
          // check if system events are available to print out
          if (m_selected_device_log_info.m_stream_system_events != null)
          {
            // The loop runs backwards and inserts each line at position 0, so the grid keeps the
            // list order. For events A, B, C it inserts C, then B above C, then A on top, giving
            // A, B, C.
            for (int i = m_selected_device_log_info.m_stream_system_events.Count - 1; i >= 0; i--)
            {
              cStringLine line = CreateDeviceLogEventLine(m_selected_device_log_info.m_stream_system_events[i]);
              if (line != null)
                DeviceLogContentGrid.AddLine(0, ref line, false);
            }
            DeviceLogContentGrid.TrimList();
          }
          //-------------------------------------
          // try to retrieve sniffer data
          if (m_selected_device_log_info.dali_start_ref.IsValid() && m_selected_device_log_info.dali_end_ref.IsValid())
          {
            //-----------------------------------
            bool load_sniffer_data = true;
            // The user is asked only when the log has more than 5000 DALI elements. With 5000 or
            // fewer, loading starts without a prompt.
            if (m_selected_device_log_info.NumberOfDALIElements > 5000)
              load_sniffer_data = cMessageBox.Show("Try to retrieve and load sniffer data from device now?\r\nThis may take a while for this device log." , "Device log" , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            //-----------------------------------
            if (load_sniffer_data)
            {
              // This id ties together the SetPreloadComplete and SetLoadingComplete calls below.
              int loading_id = cLoadingHandler.StartLoading(
                "Retrieving sniffer data",
                "Loading sniffer data",
                "Loading sniffer data complete"
                );
              //---------------------------------
              cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
              // The result is stored in the shared flag. The export handler checks this flag to
              // skip a second load, and the code below uses it to choose between passing the
              // events on and clearing the sniffer.
              m_dali_events_loaded_from_device_log_once = this.LoadSnifferData(
                m_dali_events_loaded_from_device_log,
                m_selected_device_log_info.dali_start_ref,
                m_selected_device_log_info.dali_end_ref,
                m_selected_device_log_info.date_time_ref,
                true
                );
              cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
              cLoadingHandler.SetPreloadComplete(loading_id);
              //---------------------------------
              if (m_dali_events_loaded_from_device_log_once && cGlobalApplication.m_import_file_notification != null)
                cGlobalApplication.m_import_file_notification(LOAD_SNIFFER_FROM_PBSITE, m_dali_events_loaded_from_device_log);
              //---------------------------------
              cLoadingHandler.SetLoadingComplete(loading_id, 250);
              //---------------------------------
              if (!m_dali_events_loaded_from_device_log_once)
              {
                // send notification that the sniffer got cleared
                if (cGlobalApplication.m_import_file_notification != null)
                  cGlobalApplication.m_import_file_notification(CLEAR_SNIFFER, null);
                //---------------------------------
                cMessageBox.Show("Loading sniffer data failed.", "Device log", MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
          }
          //-------------------------------------
          ExportDeviceLogToFileBtn.Enabled = true;
        }
      }
    }

    //--------------------------------------------------------------------
    private cStringLine CreateDeviceLogEventLine(cSystemEvents_Stream.cSystemEventElement sys_element)
    {
      // A null element gives a null line, which the caller skips.
      if (sys_element == null) return null;
      // This builds three columns in this order: timestamp, event name, and the metric taken from
      // the event data.
      return (cStringLine.CreateMultipleStringLine(3, sys_element.m_event_timestamp.ToString(false, true, true), sys_element.m_event.ToString(), sys_element.m_system_metric_from_event_data.ToString(true)));
    }

    //--------------------------------------------------------------------
    private void DeviceLogOverviewTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
    {
      // The exact type comparison means a sender of a type derived from cTriStateTreeView is not
      // handled.
      if (sender != null && sender.GetType() == typeof(cTriStateTreeView))
      {
        cTriStateTreeView tree = (cTriStateTreeView)sender;
        //-----------------------------------
        // if the the state switches from unchecked to something checked then make sure that no other node is selected
        if (cTriStateTreeView.DecodeState(e.Action) != cTriStateTreeView.eCheckState.Unchecked && e.Node != null)
        {
          // This walks up from the node about to be checked until it reaches the node with no
          // parent, which is its root in the tree.
          TreeNode top_most_parent_node = null;
          TreeNode parent = e.Node;
          while (top_most_parent_node == null)
          {
            if (parent.Parent == null)
              top_most_parent_node = parent;
            else
              parent = parent.Parent;
          }
          if (top_most_parent_node != null)
          {
            // tree.Nodes holds only the roots. Each root except the found one is set to Unchecked,
            // so checked nodes remain only in the branch being changed.
            foreach (TreeNode node in tree.Nodes)
            {
              if (node != top_most_parent_node && node != null)
                tree.SetChecked(node, cTriStateTreeView.eCheckState.Unchecked, true);
            }
          }
        }
        //-----------------------------------
        ExportDeviceLogToFileBtn.Enabled = false;
        // This runs on every check change, whichever way it goes. AfterCheck then calls
        // UpdateDeviceLogContentGrid, which enables export again only for a valid selection.
        m_dali_events_loaded_from_device_log_once = false;
      }
    }

    //--------------------------------------------------------------------
    private void DeviceLogOverviewTree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      // The grid is rebuilt from whatever log is selected after the check change.
      UpdateDeviceLogContentGrid();
    }

    //--------------------------------------------------------------------
    private void DeviceLogOverviewTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      if (sender != null && sender.GetType() == typeof(cTriStateTreeView))
      {
        cTriStateTreeView tree = (cTriStateTreeView)sender;
        // A node that is already fully Checked is left as it is. Otherwise the same root exclusion
        // as in BeforeCheck is applied before the node is checked.
        if (e != null && tree.GetChecked(e.Node) != cTriStateTreeView.eCheckState.Checked)
        {
          // find first node
          TreeNode top_most_parent_node = null;
          TreeNode parent = e.Node;
          while (top_most_parent_node == null)
          {
            if (parent.Parent == null)
              top_most_parent_node = parent;
            else
              parent = parent.Parent;
          }
          if (top_most_parent_node != null)
          {
            foreach (TreeNode node in tree.Nodes)
            {
              if (node != top_most_parent_node && node != null)
                tree.SetChecked(node, cTriStateTreeView.eCheckState.Unchecked, true);
            }
          }
          // Checking the node last means it is the only branch left checked under the rules above.
          tree.SetChecked(e.Node, cTriStateTreeView.eCheckState.Checked);
        }
      }
    }

    //--------------------------------------------------------------------
    private void RefreshDeviceLogOverviewBtn_Click(object sender, EventArgs e)
    {
      // Both buttons do nothing until the viewer is fully enabled.
      if (!m_device_log_viewer_fully_enabled)
        return;
      UpdateDeviceLogOverviewTree();
    }

    //--------------------------------------------------------------------
    private void ExportDeviceLogToFileBtn_Click(object sender, EventArgs e)
    {
      if (!m_device_log_viewer_fully_enabled)
        return;
      //--------------------------------
      if (m_selected_device_log_info != null)
      {
        // An invalid log leads to the error message in the else branch. A null selection falls
        // through to the message at the end of the method.
        if (m_selected_device_log_info.IsValid(false))
        {
          cTimeStream dali_events_stream = null;
          // The stored folder is the starting folder shown in the folder dialog.
          string folder_path = this.m_folder_path;
          //--------------------------------
          // DALI events export to XML
          if (m_selected_device_log_info.dali_start_ref.IsValid() && m_selected_device_log_info.dali_end_ref.IsValid())
          {
            int loading_id = cLoadingHandler.StartLoading(
              "Exporting device log",
              "Exporting device log",
              "Exporting device log complete"
              );
            // preload sniffer if needed (data was not needed directly here, it gets loaded when expanding the device log list)
            if (!m_dali_events_loaded_from_device_log_once)
            {
              cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
              m_dali_events_loaded_from_device_log_once = this.LoadSnifferData(
                m_dali_events_loaded_from_device_log,
                m_selected_device_log_info.dali_start_ref,
                m_selected_device_log_info.dali_end_ref,
                m_selected_device_log_info.date_time_ref,
                true
                );
              cProbitFramework.PROBIT_REQUESTS_SHOW_LOADING = false;
            }
            // check if something got loaded (here m_dali_events_loaded_from_device_log_once is needed, at a restart the packages would have been there but it would not be usable for the following code)
            cLoadingHandler.SetPreloadComplete(loading_id);
            if (m_dali_events_loaded_from_device_log_once)
            {
              // This stream exists only when the DALI events were loaded. Otherwise it stays null
              // and is passed to the XML export as null.
              dali_events_stream = new cTimeStream(
                cStreamDefines.cVersionStreamContent.DaliEventStreamV2,
                cStreamDefines.GetStreamSize(cStreamDefines.cVersionStreamContent.DaliEventStreamV2),
                null
                );
              int max = m_dali_events_loaded_from_device_log.m_events.Count;
              // Events are replayed from last to first. The receive states are cleared only before
              // the first call (i == max - 1), and no protocol is written for any event.
              for (int i = max - 1; i >= 0; i--)
              {
                cGlobalApplication.m_com_handler.ProbitUpdateReceiveEvent_ProbitSite(
                  m_dali_events_loaded_from_device_log.m_events[i].CreateProbitFrame(i),
                  m_dali_events_loaded_from_device_log.m_events[i].GetAdditionalData(),
                  m_dali_events_loaded_from_device_log.m_events[i].m_event_timestamp.GetDateTime(false),
                  dali_events_stream,
                  (i == max - 1),
                  false
                  );
              }
              // After the replay, the sniffer gets the same loaded events, as in the grid update.
              if (cGlobalApplication.m_import_file_notification != null)
                cGlobalApplication.m_import_file_notification(LOAD_SNIFFER_FROM_PBSITE, m_dali_events_loaded_from_device_log);
            }
            cLoadingHandler.SetLoadingComplete(loading_id, 0);
          }
          //--------------------------------
          // System events export to XML
          cTimeStream system_events_stream = new cTimeStream(
            cStreamDefines.cVersionStreamContent.SystemEventStreamV1,
            cStreamDefines.GetStreamSize(cStreamDefines.cVersionStreamContent.SystemEventStreamV1),
            null
            );
          // This time carries forward: a system event with no matching DALI event reuses the time
          // of the last match, and it starts at 0.
          ulong current_DALI_event_time = 0;
          // The DALI index starts at the last event and only goes down, so both lists are scanned
          // from end to start in a single pass. A matched index is not decremented, so two system
          // events that point to the same DALI event both match it. When nothing was loaded the
          // index starts at 0, tmp_dali_event stays null and the first search drops the index to
          // -1, so no later search matches anything.
          int i_DALI_events = (m_dali_events_loaded_from_device_log_once) ? (m_dali_events_loaded_from_device_log.m_events.Count - 1) : (0);
          for (int i_system = m_selected_device_log_info.m_stream_system_events.Count - 1; i_system >= 0; i_system--)
          {
            cSystemEvents_Stream.cSystemEventElement sys_event = m_selected_device_log_info.m_stream_system_events[i_system];
            if (sys_event != null)
            {
              // for timing (if possible to sync)
              cDALIEvents_Stream.cDALIEventElement dali_event = null;
              // Only system events with a valid, non-empty DALI reference try to find their DALI
              // event.
              if (sys_event.m_dali_events_stream_reference.IsValid() && sys_event.m_dali_events_stream_reference.GetReferenceSize() > 0)
              {
                while (dali_event == null && i_DALI_events >= 0)
                {
                  cDALIEvents_Stream.cDALIEventElement tmp_dali_event = null;
                  if (m_dali_events_loaded_from_device_log_once)
                    tmp_dali_event = m_dali_events_loaded_from_device_log.m_events[i_DALI_events];
                  if (tmp_dali_event != null)
                  {
                    // When the references do not match, the index moves to the earlier DALI event
                    // and the search goes on.
                    if (tmp_dali_event.m_own_reference.Equals(sys_event.m_dali_events_stream_reference))
                      dali_event = tmp_dali_event;
                    else
                      i_DALI_events--;
                  }
                  else
                  {
                    i_DALI_events--;
                  }
                }
              }
              // make time more accurat with the time given by a present dali event
              if (dali_event != null)
                current_DALI_event_time = dali_event.m_dali_event_time;
              // The same time is used as the element key and is passed to GetData for the event's
              // payload.
              system_events_stream.AddElement(current_DALI_event_time, (Enum)eSystemEventTag.E_PROBIT_DATA_FILE_SYSTEM_EVENT, eCreator.eProgram, sys_event.GetData(current_DALI_event_time), false);
            }
            
          }
          //--------------------------------
          string path = folder_path;

          // let the user choose the folder path
          FolderBrowserDialog folderDlg = new FolderBrowserDialog();
          // Cancelling the dialog skips writing and shows no error.
          folderDlg.SelectedPath = path;
          if (folderDlg.ShowDialog() == DialogResult.OK)
          {
            path = folderDlg.SelectedPath;
            bool success = false;
            string filename = "";
            // The file name comes from the log's ToString with '|' and ':' replaced by '-', plus
            // ".xml". If no valid name is found, success stays false and the error box is shown.
            if (cFile.GetValidFilename(
              ref filename,
              path,
              m_selected_device_log_info.ToString().Replace("|", "-").Replace(":", "-"),
              ".xml",
              throw_error: false
              ))
            {
              StreamWriter sw = null;
              // create new file
              try
              {
                // A command-line switch chooses between File.CreateText, which writes UTF-8, and a
                // StreamWriter using the application's encoder. Any exception while creating the
                // file leaves sw null, which is reported as a failure.
                if (cCommandLine.m_xml_old_file_creation)
                  sw = File.CreateText(filename);
                else
                  sw = new StreamWriter(filename, append: false, cGlobalApplication.UsedEncoder);
              }
              catch { sw = null; }
              // file create ok, export now
              if (sw != null)
              {
                // The export result alone decides success. The writer is flushed and closed
                // whatever that result is.
                success = cExportImportHandler.StreamEvents_ExportToXML(
                     dali_events_stream,
                     system_events_stream,
                     sw
                    );
                sw.Flush();
                sw.Close();
                sw.Dispose();
                sw = null;
              }
            }
            // report if failed
            if (!success)
              cMessageBox.Show("Exporting device log failed.", "Device log", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          folderDlg.Dispose();
          // Returning here means the message at the end of the method is shown only for a null
          // selection.
          return;
        }
        else
        {
          cMessageBox.Show("No or invalid device log selected.", "Device log", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
      }
      // This is reached only when no device log is selected.
      cMessageBox.Show("No or invalid device log selected.", "Device log", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    //--------------------------------------------------------------------
    private void ShowAllDeviceLogsCheck_ValueChanged(object sender, EventArgs e)
    {
      // This box always ends up checked and the other one unchecked. The sync flag is set to the
      // other box's previous state, so if unchecking that box raises its ValueChanged, that
      // handler only resets the flag instead of rebuilding.
      if (!m_check_sync__device_logs)
      {
        ShowAllDeviceLogsCheck.Checked = true;
        this.m_check_sync__device_logs = ShowNonEmptyOnlyDeviceLogsCheck.Checked;
        ShowNonEmptyOnlyDeviceLogsCheck.Checked = false;
        // The second argument is false here because the other box was just unchecked.
        this.BuildDeviceLogOverviewTree(false, ShowNonEmptyOnlyDeviceLogsCheck.Checked);
        UpdateDeviceLogContentGrid();
      }
      else
        m_check_sync__device_logs = false;
    }

    //--------------------------------------------------------------------
    private void ShowNonEmptyOnlyDeviceLogsCheck_ValueChanged(object sender, EventArgs e)
    {
      if (!m_check_sync__device_logs)
      {
        this.ShowNonEmptyOnlyDeviceLogsCheck.Checked = true;
        this.m_check_sync__device_logs = ShowAllDeviceLogsCheck.Checked;
        ShowAllDeviceLogsCheck.Checked = false;
        // The second argument is true here because this box was just checked.
        this.BuildDeviceLogOverviewTree(false, ShowNonEmptyOnlyDeviceLogsCheck.Checked);
        UpdateDeviceLogContentGrid();
      }
      else
        m_check_sync__device_logs = false;
    }
    #endregion

    //--------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on an explicit dispose, not during finalization.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
