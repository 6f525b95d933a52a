/*
 * Implements the file-browsing side of the navigator control, plus its construction, settings
 * round-trip and online-state switching. The constructor builds the controls, reads settings, and
 * prepares the PC file grid, scan viewer and device log viewer, then forces an offline state.
 * OpenFolder reads the *.xml files of a folder into m_file_list, sorts them by
 * m_settings.m_sort_by and rebuilds the grid through UpdateFileList. Grid lines hold only an index
 * into m_file_list; GridGetContent turns that index into text and a cell style when a line is
 * drawn. m_settings is the shared store: LoadSetting copies it into the controls, StoreSetting
 * copies the controls back, and the sort and folder choices are written into it as the user works.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelvoLia.StringTable;
using ProbitBench.ProbitFramework;
using ProbitBench.SequenceWrapper;
using ProbitBench.CommunicationHandler;

namespace ProbitBench.Navigator
{
   internal partial class cNavigator : UserControl
   {
      #region CONSTANTS

      /// <summary>
      /// Message and caption shown by OpenFolder when the requested folder cannot be listed and the
      /// caller asked for a failure message.
      /// </summary>
      private const       string INVALID_DIRECTORY                        = "Unable to open folder or invalid folder name / path.";
      private const       string INVALID_DIRECTORY_CAPTION                = "Navigator error";

      private const       string ADD_LINE_FAIL                            = "Unable to add a new line. Maybe your system is running out of memory.";
      private const       string ADD_LINE_FAIL_CAPTION                    = "Navigator error";

      private const       string OPTION_DIALOG_CAPTION                    = "Navigator options";

      /// <summary>
      /// Applied as the control's MinimumSize in the constructor, so the user cannot shrink the
      /// navigator below 480 x 320.
      /// </summary>
      public const        int    MINIMUM_WIDTH                            = 480;
      public const        int    MINIMUM_HEIGHT                           = 320;
      public const        int    SPLIT_WIDTH                              = 420;
      #endregion

      /// <summary>
      /// Number of strings per file line; GridGetContent serves column 0 (name), 1 (size) and 2
      /// (result), and returns an empty string for any other column.
      /// </summary>
      public const        int    NUM_COLUMNS                              = 3;

      
      public       const  string ASC_STRING                               = "▲";
      public       const  string DESC_STRING                              = "▼";

      //values specific for device log
      public const        string LOAD_SNIFFER_FROM_PBSITE                  = "loaded sniffer from ProbitSite";
      public const        string CLEAR_SNIFFER                             = "clear sniffer";

      

      #region VAR

      //communication
      private ProbitBench.CommunicationHandler.cCommunicationHandler m_com_handler    = null;
      /// <summary>
      /// Assigned only in Init, and only when a communication handler is supplied; a later Init
      /// with a null handler keeps the previous id.
      /// </summary>
      private byte                             m_app_id = 0;

      //benches common
      private bool                             m_usability = false;
      /// <summary>
      /// Last state applied by SetOnline, used to skip repeated online states unless an update is
      /// forced.
      /// </summary>
      private eSystemState                     m_online = eSystemState.OFFLINE;

      /// <summary>
      /// Kept so that OnDispose can unregister exactly the delegate instance that the constructor
      /// registered.
      /// </summary>
      private EventHandler                     m_control_skin_changed_handler = null;

      //settings
      private cNavigatorSettings               m_settings = null;
      /// <summary>
      /// When null, LoadSettingFile applies only the defaults and StoreSettingFile writes no file.
      /// </summary>
      private string                           m_settings_file_name_path = null;

      //your pc stream file view
      private string                           m_folder_path = "";

      //navigator file list and sorting param
      private List<cNavigator.cNavigatorFile>  m_file_list = new List<cNavigator.cNavigatorFile>();

      //content grid
      private cStringLine.dGetContent          m_get_content = null;

      //basic properties grid selective sync
      private bool                             m_check_sync = false;

      //management params
      private cNavigatorFileStatus             m_file_status = null;

      //scan viewer
      private cScanOverview                    m_scan_overview = null;
      /// <summary>
      /// Wrapper around ScanContentGrid, created in the constructor next to m_scan_overview.
      /// </summary>
      private cScanContent                     m_scan_content = null;

      //dali events list of essential load from sniffer stream including cached dali_devices
      private cProbitFramework.cDALIEvents_Stream m_dali_events_loaded_from_scan = new cProbitFramework.cDALIEvents_Stream();
      private bool                             m_dali_events_loaded_from_scan_once = false;

      //devie log viewer
      private List<cNavigator.cDeviceLogInfo>  m_device_log_info_list__all_device_logs = new List<cDeviceLogInfo>(); //unfiltered list
      private List<cNavigator.cDeviceLogInfo>  m_device_log_info_list                  = new List<cDeviceLogInfo>(); //filtered list

      private cDeviceLogInfo                   m_selected_device_log_info = null;
      private cProbitFramework.cDALIEvents_Stream m_dali_events_loaded_from_device_log = new cProbitFramework.cDALIEvents_Stream();
      private bool                             m_dali_events_loaded_from_device_log_once = false;

      //use to syncronize between ShowAllCheck & ShowFailedOnlyCheckBox
      private bool                             m_check_sync__device_logs = false;

      //reuse same cell for drawing grid speed up processing
      private cCell                            error_cell             = new cCell(System.Drawing.ContentAlignment.TopLeft, SystemColors.Control, Color.MistyRose, Color.Black, SystemColors.Control, Color.FromArgb(140, 66, 66), Color.White, SystemColors.Control, Color.FromArgb(140, 66, 66), Color.White, FontStyle.Regular);
      /// <summary>
      /// GridGetContent uses this for every column except the size column when a file's result is
      /// neither ok nor failed.
      /// </summary>
      private cCell                            normal_cell;
      /// <summary>
      /// Green style chosen by GridGetContent for the name and result columns when GetResult
      /// reports an ok result.
      /// </summary>
      private cCell                            ok_cell                = new cCell(System.Drawing.ContentAlignment.TopLeft, SystemColors.Control, Color.Honeydew, Color.Black, SystemColors.Control, Color.SeaGreen, Color.White, SystemColors.Control, Color.SeaGreen, Color.White, FontStyle.Regular);

      /// <summary>
      /// The *_file_size cells are right-aligned variants of the three styles; GridGetContent uses
      /// them only for column 1, so sizes line up on the right.
      /// </summary>
      private cCell                            error_cell_file_size   = new cCell(System.Drawing.ContentAlignment.TopRight, SystemColors.Control, Color.MistyRose, Color.Black, SystemColors.Control, Color.FromArgb(140, 66, 66), Color.White, SystemColors.Control, Color.FromArgb(140, 66, 66), Color.White, FontStyle.Regular);
      /// <summary>
      /// Right-aligned style for the size column of files whose result is neither ok nor failed.
      /// </summary>
      private cCell                            normal_cell_file_size  = new cCell(ContentAlignment.TopRight);
      /// <summary>
      /// Right-aligned green style for the size column of files with an ok result.
      /// </summary>
      private cCell                            ok_cell_file_size      = new cCell(System.Drawing.ContentAlignment.TopRight, SystemColors.Control, Color.Honeydew, Color.Black, SystemColors.Control, Color.SeaGreen, Color.White, SystemColors.Control, Color.SeaGreen, Color.White, FontStyle.Regular);
      
      //enter + shift + tab together makes a key event to be fired twice
      //this var is to make sure the event is only processed once
      private DateTime?                        last_hotkey_event_time = null;

      //Full loading of the scan viewer
      private bool                             m_scan_viewer_fully_enabled = false;
      private bool                             m_scan_viewer_first_time = true;
      /// <summary>
      /// Delay timer kept alongside the scan viewer flags; nothing in this part creates or starts
      /// it.
      /// </summary>
      private System.Windows.Forms.Timer       m_scan_overview_update_delay_timer = null; //to workaround timing issue with device log - during auto-update when in probitsite

      //Full loading of the device log viewer
      private bool                             m_device_log_viewer_fully_enabled = false;
      private bool                             m_device_log_viewer_first_time = true;
      private System.Windows.Forms.Timer       m_device_log_overview_update_delay_timer = null;

      //AsyncUpdate - Currently Updating...
      private int                              m_current_save_file_index;
      /// <summary>
      /// Together with m_current_save_file_index, tracks how far an asynchronous update through the
      /// save files has progressed.
      /// </summary>
      private int                              m_num_all_save_files;

      //use to transform response's strings form com to Navigator string
      private string[]                         split_strings = new string[] { "\r\n" };

      #endregion
      #region CONTROLS

      private System.ComponentModel.IContainer                                    components;
      /// <summary>
      /// Its SplitterDistance is restored from and stored to m_settings.m_split_width.
      /// </summary>
      private System.Windows.Forms.SplitContainer                                 LeftRightSplitContainer;
      private System.Windows.Forms.SplitContainer                                 Left_TopBottomSplitContainer;
      /// <summary>
      /// SetOnline switches this to its second tab (index 1) when the system is online and the
      /// device is a ProbitSite.
      /// </summary>
      private System.Windows.Forms.TabControl                                     DeviceTabControl;
      private System.Windows.Forms.TabPage                                        YourPCTab;
      /// <summary>
      /// Its CurrentDirectory is set from the stored folder path each time Init runs.
      /// </summary>
      private SkinDesign.PelvoLia.DirectoryTreeView.cDirectoryTreeView      YourPCDirectoryTreeView;
      private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid                YourPCDetailsGrid;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        RefreshFolderContentBtn;
      /// <summary>
      /// OpenFolder enables this button only while a folder path is set.
      /// </summary>
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        VerifyContentBtn;
      private SkinDesign.PelvoLia.GroupBox.cGroupBox                        ShowFilesOptionsBox;
      /// <summary>
      /// Works as a mutually exclusive pair with ShowAllCheck; the two ValueChanged handlers keep
      /// exactly one of them checked, with m_check_sync guarding the re-entry.
      /// </summary>
      private SkinDesign.PelvoLia.CheckBox.cCheckBox                        ShowFailedOnlyCheck;
      private SkinDesign.PelvoLia.CheckBox.cCheckBox                        ShowAllCheck;
      /// <summary>
      /// Each of its lines carries an index into m_file_list rather than text; the text comes from
      /// GridGetContent when the line is drawn.
      /// </summary>
      private cStringTable                                                        YourPCContentGrid;
      private System.Windows.Forms.TabPage                                        ScanViewerTab;
      private PelvoLia.TriStateTreeView.cTriStateTreeView                   ScanOverviewTree;
      private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid                ScanContentGrid;
      private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid                ScanDetailsGrid;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        RefreshScanOverviewBtn;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        ExportScanToFileBtn;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        DeleteAllScansAndDeviceLogsBtn;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        UpdateDeviceTimeBtn;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        ImportScanFromFileBtn;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        UpdateDatabaseBtn;
      private System.Windows.Forms.TabPage                                        DeviceLogViewerTab;
      private PelvoLia.TriStateTreeView.cTriStateTreeView                   DeviceLogOverviewTree;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        RefreshDeviceLogOverviewBtn;
      private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton        ExportDeviceLogToFileBtn;
      private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid                DeviceLogDetailsGrid;
      private SkinDesign.PelvoLia.GroupBox.cGroupBox                        ShowDeviceLogsOptionsBox;
      private SkinDesign.PelvoLia.CheckBox.cCheckBox                        ShowAllDeviceLogsCheck;
      private SkinDesign.PelvoLia.CheckBox.cCheckBox                        ShowNonEmptyOnlyDeviceLogsCheck;
      private cStringTable                                                        DeviceLogContentGrid;

      #endregion
      #region INIT

      /// <summary>
      /// The order of steps matters: controls must exist before settings are pushed into them, and
      /// m_get_content must be assigned before ShowAllCheck is checked, because that check fires
      /// the handler that builds the grid lines.
      /// </summary>
      public cNavigator()
      {
         InitializeComponent();
         InitDrawing();

         //caution : we are not localizing strings here - fixed strings across languages - it's dangerous
         //          things have been agreed to be in english all the time. 
         //tools like Navigator, or NavigatorDebugger and the likes shouldn't be localizable
         SupportLibrary.Threading.cThread.SetCurrentThreadToInvarianteCulture();

         // Double buffering together with the control styles below reduces flicker when the
         // control is resized or repainted.
         DoubleBuffered = true;
         SetStyle(ControlStyles.AllPaintingInWmPaint, true); //to fix some painting glitch
         SetStyle(ControlStyles.ResizeRedraw, true);
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

         // Uses the public minimum constants so that a persisted size smaller than these cannot
         // take effect.
         MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

         // A window handle is forced here so that calls further down that need one have it; any
         // exception from CreateHandle is swallowed.
         if (IsHandleCreated == false)
         {
            try
            {
               CreateHandle();
            }
            catch
            {
               //workaround to improve stability when using .NET function which has IntPtr.Zero as parameter
            }
         }

         #region YOUR PC

         //create setting data structure
         m_settings = new cNavigatorSettings();

         //load and parse configuration file (if available)
         LoadSettingFile(); 

         //setup basic properties
         YourPCDirectoryTreeView.LoadRootNodes();
         // m_file_status writes the folder summary into YourPCDetailsGrid; OpenFolder refreshes it
         // after each load.
         m_file_status = new cNavigatorFileStatus(YourPCDetailsGrid);

         //setup basic content grid
         if (cCommandLine.m_navigator_scaling != null)
            YourPCContentGrid.Scale = (float)cCommandLine.m_navigator_scaling;

         // The command-line scale factor, when one is given, is applied before the grid is
         // initialised.
         YourPCContentGrid.InitGrid(NUM_NAVIGATOR_GUI_ROWS);

         //initial data
         m_get_content = new cStringLine.dGetContent(GridGetContent);

         //default show all cause to call grid changing event
         ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowAllCheck).Checked = true;

         #endregion
         #region SCAN VIEWER

         // The database is initialised before the scan viewer objects are created on the next
         // lines.
         cDIIADatabase.Init(false, false, cGlobalApplication.TORVETRA_LOCAL_CONFIG_PATH);

         // The overview and content objects wrap their property grids and are created once for the
         // control's lifetime.
         m_scan_overview   = new cScanOverview(ScanDetailsGrid);
         m_scan_content    = new cScanContent(ScanContentGrid);

         #endregion

         #region DEVICE LOG VIEWER

         if (cCommandLine.m_navigator_scaling != null)
            DeviceLogContentGrid.Scale = (float)cCommandLine.m_navigator_scaling;

         // Set up in the same way as YourPCContentGrid: the optional scale first, then InitGrid.
         DeviceLogContentGrid.InitGrid(NUM_NAVIGATOR_GUI_ROWS);

         //default show all cause to call grid changing event
         ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowNonEmptyOnlyDeviceLogsCheck).Checked = true;

         #endregion
         #region YOUR PC & DEVICE LOG VIEWER

         // OFFLINE always passes the check in SetOnline, so both viewers are updated with their
         // first argument false, and m_online starts as OFFLINE.
         SetOnline(eSystemState.OFFLINE, true);


         #endregion
         //for your changes made by skin designer
         m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);
         // Registered with the skin designer so that Control_SkinChanged runs when the skin
         // changes; OnDispose removes the same instance.
         SkinDesign.cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);

         // Unregistration is tied to Disposed, so the skin callback list does not keep calling a
         // disposed control.
         Disposed += new EventHandler(OnDispose);
      }

      /// <summary>
      /// Clears the field after removing the callback, so a second Disposed event does not try to
      /// remove it again.
      /// </summary>
      private void OnDispose(Object sender, EventArgs e)
      {
         if (m_control_skin_changed_handler != null)
            SkinDesign.cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);
         m_control_skin_changed_handler = null;
      }

      /// <summary>
      /// Can be called more than once: the handler and settings path are replaced, settings are
      /// reloaded from the new path, and the directory tree jumps to the stored folder.
      /// </summary>
      public void Init(cCommunicationHandler com_handler, byte app_id, string setting_file_name_path)
      {
         Uninit();

         //parameter checking is done on api level
         if (com_handler != null)
         {
            m_app_id = app_id;
            m_com_handler = com_handler;
         }
         else
         {
            m_com_handler = null;
         }

         m_settings_file_name_path = setting_file_name_path;

         //reload setting (especially file path) when init
         LoadSettingFile();
         // Runs after LoadSettingFile so the tree shows the folder read from the new settings
         // file, not the one from the constructor.
         YourPCDirectoryTreeView.CurrentDirectory = m_settings.m_folder_path;
      }

      public void Uninit()
      {
      }

      /// <summary>
      /// Defaults are loaded first, and the file at m_settings_file_name_path, if set, is read on
      /// top; LoadSetting then pushes the merged values into the controls.
      /// </summary>
      public void LoadSettingFile()
      {
         m_settings.LoadDefaultSetting();

         {
            if (m_settings_file_name_path != null)
               m_settings.LoadSetting(m_settings_file_name_path);
         }

         LoadSetting();
      }

      /// <summary>
      /// Mirrors LoadSettingFile in reverse order: the current control state is first copied into
      /// m_settings, so the file receives the live layout.
      /// </summary>
      public void StoreSettingFile()
      {
         StoreSetting();

         {
            if (m_settings_file_name_path != null)
               m_settings.StoreSetting(m_settings_file_name_path);
         }
      }

      #endregion
      #region API

      /// <summary>
      /// Only stores the flag for IsUsable; nothing else in this part reads it.
      /// </summary>
      public void SetUsability(bool usable)
      {
         m_usability = usable;
      }

      public bool IsUsable()
      {
         return m_usability;
      }

      //Method call from GlobalControl whenever there is a community state change
      //It might be due to com connect/disconnect or connect to a specific project for the first time or when a different project is selected.
      public void SetOnline(eSystemState state, bool force_update)
      {
         // The update runs when forced, when the state changed, or for any OFFLINE call. For
         // example, two ONLINE_ACTIVE calls without force run the update once, while two OFFLINE
         // calls run it both times.
         if (force_update ||
             m_online != state ||
             state == eSystemState.OFFLINE)
         {
            //turn on/off indiviaul update depend on the state
            if ((state == eSystemState.ONLINE_ACTIVE ||
                 state == eSystemState.ONLINE_INACTIVE) &&
                 cProbitFramework.cProbitDeviceInformation.IsProbitSite())
            {
               // Both viewers get the full update only when online (active or inactive) on a
               // ProbitSite; every other case passes false.
               UpdateScanViewer(true, true);
               UpdateDeviceLogViewer(true, true);
               DeviceTabControl.SelectedIndex = 1;
            }
            else
            {
               UpdateScanViewer(false, true);
               UpdateDeviceLogViewer(false, true);
            }


            // Recorded after the viewers are updated, so the next call compares against the state
            // just applied.
            m_online = state;
         }

      }
      #endregion
      #region SETTING

      /// <summary>
      /// Copies the window size, splitter position and auto-snap into the controls, then reconciles
      /// the grid columns with the stored widths: existing columns are updated, and extra stored
      /// widths become new columns.
      /// </summary>
      private void LoadSetting()
      {
         //copy values for browising
         Width = m_settings.m_width;
         Height = m_settings.m_height;
         // Distance is in pixels from the left edge of the split container.
         LeftRightSplitContainer.SplitterDistance = m_settings.m_split_width;
         YourPCContentGrid.AutoSnap = m_settings.m_auto_snap_enable;

         //copy auto-save data
         for (int i = 0; i < YourPCContentGrid.GetColumnsNumber() && i < m_settings.m_column_width.Length; ++i)
         {
            string column_name = null;
            if (i < YOUR_PC__DEFAULT_COLUMN_HEADER.Length)
               column_name = YOUR_PC__DEFAULT_COLUMN_HEADER[i];

            int? column_width = null;
            if (i < m_settings.m_column_width.Length)
               column_width = m_settings.m_column_width[i];

            bool? column_highlightable = null;
            if (i < YOUR_PC__HIGHLIGHTABLE_COLUMN_HEADER.Length)
               column_highlightable = YOUR_PC__HIGHLIGHTABLE_COLUMN_HEADER[i];

            // Header text comes from YOUR_PC__DEFAULT_COLUMN_HEADER and highlighting from
            // YOUR_PC__HIGHLIGHTABLE_COLUMN_HEADER when those arrays reach index i; otherwise null
            // is passed for that part.
            YourPCContentGrid.SetColumn(i, column_name, column_width, column_highlightable);
         }

         //add the rest
         for (int i = (int)YourPCContentGrid.GetColumnsNumber(); i < m_settings.m_column_width.Length; ++i)
         {
            string column_name = "";
            if (i < YOUR_PC__DEFAULT_COLUMN_HEADER.Length)
               column_name = YOUR_PC__DEFAULT_COLUMN_HEADER[i];

            int column_width = 100;
            if (i < m_settings.m_column_width.Length)
               column_width = m_settings.m_column_width[i];

            bool column_highlightable = false;
            if (i < YOUR_PC__HIGHLIGHTABLE_COLUMN_HEADER.Length)
               column_highlightable = YOUR_PC__HIGHLIGHTABLE_COLUMN_HEADER[i];

            // Example: with 3 grid columns and 4 stored widths, the first loop updates columns 0
            // to 2 and this loop appends column 3, whose header is empty if the default header
            // array has no fourth entry.
            YourPCContentGrid.AddColumn(column_name, column_width, column_highlightable);
         }

         // Refreshes header text, including the sort direction, after all columns exist.
         UpdateColumnHeader();
      }

      /// <summary>
      /// Copies control state back into m_settings. Column widths are written only for indexes that
      /// exist both in the grid and in m_column_width; the array is never grown.
      /// </summary>
      private void StoreSetting()
      {
         m_settings.m_width = Width;
         m_settings.m_height = Height;
         m_settings.m_split_width = LeftRightSplitContainer.SplitterDistance;
         m_settings.m_auto_snap_enable = YourPCContentGrid.AutoSnap;

         //copy auto save section
         for (int i = 0; i < YourPCContentGrid.GetColumnsNumber() && i < m_settings.m_column_width.Length; ++i)
         {
            string column_name = "";
            int column_width = 0;
            // If GetColumn returns false, the stored width for that index keeps its previous
            // value.
            if (YourPCContentGrid.GetColumn(i, ref column_name, ref column_width))
               m_settings.m_column_width[i] = column_width;
         }
      }

      #endregion



      #region YOUR PC

      /// <summary>
      /// Creates a line with NUM_COLUMNS cells that stores only line_id; GridGetContent later
      /// resolves that id against m_file_list.
      /// </summary>
      private cStringLine CreateFileResultLine(int line_id)
      {
         return cStringLine.CreateMultipleStringLine(NUM_COLUMNS, m_get_content, line_id);
      }

      /// <summary>
      /// Rebuilds the grid from m_file_list. Line ids stay as the file's index in the full list
      /// even when filtering, so GridGetContent still finds the right file. Example: results
      /// passed, failed, aborted give lines with ids 1 and 2 when failed_only is true.
      /// </summary>
      private void UpdateFileList(bool failed_only)
      {
         YourPCContentGrid.ClearLines();

         if (m_file_list != null)
         {
            for (int i = 0; i < m_file_list.Count; ++i)
            {
               if (failed_only)
               {
                  bool failed = false;
                  // These results count as failed for the filter; any result not listed, including
                  // passing ones, is hidden when failed_only is true.
                  switch (m_file_list[i].m_file_result)
                  {
                     case eTestResult.FAILED:
                     case eTestResult.ABORTED:
                     case eTestResult.UNKNOWN_ABORT:
                     case eTestResult.SKIPPED_FAILED:
                     case eTestResult.REPLACED_FAILED:
                     case eTestResult.INSUFFICIENT_SPECIFIED_FAILED:
                     case eTestResult.INCOMPATIBLE_HARDWARE:
                        failed = true;
                        break;
                  }

                  if (failed)
                  {
                     cStringLine line = CreateFileResultLine(i);
                     YourPCContentGrid.AddLine(0, ref line, false);
                  }
               }
               else
               {
                  cStringLine line = CreateFileResultLine(i);
                  YourPCContentGrid.AddLine(0, ref line, false);
               }
            }

            // Called once after all lines have been added.
            YourPCContentGrid.TrimList();
         }
      }

      /// <summary>
      /// Lists the folder's *.xml files into m_file_list, sorts them and refreshes the grid and
      /// summary. On failure, the old list and path are kept unless clear_on_failure is set; in
      /// either case a message box appears only if show_failure_message is set.
      /// </summary>
      private void OpenFolder(String path, Boolean show_failure_message, Boolean clear_on_failure)
      {
         List<string> path_list = new List<string>();

         //validate
         if (GetFilesFromFolder(path, ref path_list))
         {
            //assign
            m_folder_path = path;
            // The folder is written into settings only on success, so a failed or cleared folder
            // does not overwrite the stored path.
            m_settings.m_folder_path = m_folder_path;
            //refresh file list and update result
            m_file_list.Clear();
            for (int i = 0; i < path_list.Count; ++i)
            {
               cNavigatorFile file = new cNavigatorFile(path_list[i]);
               if (file != null)
               {
                  m_file_list.Add(file);
               }
            }

            //sort stuff
            if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.NAME_ASC)
               m_file_list.Sort(NavigatorFileSortByNameAsc);
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.NAME_DESC)
               m_file_list.Sort(NavigatorFileSortByNameDesc);
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.SIZE_ASC)
               m_file_list.Sort(NavigatorFileSortBySizeAsc);
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.SIZE_DESC)
               m_file_list.Sort(NavigatorFileSortBySizeDesc);
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.RESULT_ASC)
               m_file_list.Sort(NavigatorFileSortByResultAsc);
            else if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.RESULT_DESC)
               m_file_list.Sort(NavigatorFileSortByResultDesc);

            // The filter follows the current state of ShowFailedOnlyCheck, so reloading keeps the
            // user's view.
            UpdateFileList(((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked);
            m_file_status.UpdateProperty(m_folder_path, m_file_list, true);
         }
         else
         {
            // After clearing, m_settings.m_folder_path still holds the previous folder, because
            // only the success branch writes it.
            if (clear_on_failure)
            {
               //assign
               m_folder_path = "";
               //refresh file list and update result
               m_file_list.Clear();
               UpdateFileList(((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked);
               m_file_status.UpdateProperty(m_folder_path, m_file_list, true);
            }

            if (show_failure_message)
               SupportLibrary.MessageBox.cMessageBox.Show(INVALID_DIRECTORY,
                               INVALID_DIRECTORY_CAPTION,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);

         }

         ((Control)VerifyContentBtn).Enabled = (m_folder_path != "");
      }

      /// <summary>
      /// Returns true and fills file_list with the full paths of *.xml files directly in path,
      /// without subfolders. Returns false when the directory does not exist or GetFiles throws; in
      /// the second case the list has already been cleared.
      /// </summary>
      private bool GetFilesFromFolder(string path, ref List<string> file_list)
      {
         if (System.IO.Directory.Exists(path))
         {
            if (file_list == null)
               file_list = new List<string>();

            file_list.Clear();

            try
            {
               string[] files = System.IO.Directory.GetFiles(path, "*.xml");

               foreach (string file in files)
               {
                  file_list.Add(file);
               }

               return true;
            }catch
            {

            }
         }

         return false;
      }


      /// <summary>
      /// Comparer for List.Sort: null entries sort first, and names are compared case-sensitively
      /// with the thread's current culture.
      /// </summary>
      private int NavigatorFileSortByNameAsc(cNavigatorFile a, cNavigatorFile b)
      {
         if (a == null && b == null)
         {
            return 0;
         }
         else if (a == null)
         {
            return -1;
         }
         else if (b == null)
         {
            return 1;
         }

         return String.Compare(a.m_file_name, b.m_file_name, false, System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Swapping the arguments reverses the order, which also moves null entries to the end.
      /// </summary>
      private int NavigatorFileSortByNameDesc(cNavigatorFile a, cNavigatorFile b)
      {
         return NavigatorFileSortByNameAsc(b, a);
      }

      /// <summary>
      /// Null files sort first, then files with an unknown (null) size, then sizes in ascending
      /// numeric order; equal sizes compare as 0.
      /// </summary>
      private int NavigatorFileSortBySizeAsc(cNavigatorFile a, cNavigatorFile b)
      {
         if (a == null && b == null)
         {
            return 0;
         }
         else if (a == null)
         {
            return -1;
         }
         else if (b == null)
         {
            return 1;
         }

         if (a.m_file_size == null &&
             b.m_file_size == null)
         {
            return 0;
         }
         else if (a.m_file_size == null)
         {
            return -1;
         }
         else if (b.m_file_size == null)
         {
            return 1;
         }

         if (a.m_file_size < b.m_file_size)
         {
            return -1;
         }
         else if (a.m_file_size > b.m_file_size)
         {
            return 1;
         }
         return 0;
      }

      private int NavigatorFileSortBySizeDesc(cNavigatorFile a, cNavigatorFile b)
      {
         return NavigatorFileSortBySizeAsc(b, a);
      }

      /// <summary>
      /// Compares the result strings alphabetically, not by how severe the results are.
      /// </summary>
      private int NavigatorFileSortByResultAsc(cNavigatorFile a, cNavigatorFile b)
      {
         if (a == null && b == null)
         {
            return 0;
         }
         else if (a == null)
         {
            return -1;
         }
         else if (b == null)
         {
            return 1;
         }

         return String.Compare(a.GetResult(), b.GetResult(), false, System.Globalization.CultureInfo.CurrentCulture);
      }

      private int NavigatorFileSortByResultDesc(cNavigatorFile a, cNavigatorFile b)
      {
         return NavigatorFileSortByResultAsc(b, a);
      }

      /// <summary>
      /// Callback behind m_get_content, called by the grid for each cell. Ids outside m_file_list
      /// return an empty string and leave cell unchanged. Otherwise, the cell style follows the
      /// result (ok, failed or unknown), with the right-aligned variant for column 1.
      /// </summary>
      private string GridGetContent(int column, int row, int line_id, ref cCell cell)
      {
         if (line_id < 0)
            return "";

         if (line_id >= m_file_list.Count)
            return "";

         string face      = m_file_list[line_id].m_file_name;

         string size      = "unknown";
         if (m_file_list[line_id].m_file_size != null)
            size = (m_file_list[line_id].m_file_size / 1024).ToString() + " KB";

         bool? file_result_ok = null;
         // GetResult sets file_result_ok to true or false when the result is clearly ok or failed,
         // and leaves it null otherwise; that value chooses the cell style below.
         string result    = m_file_list[line_id].GetResult(ref file_result_ok);

         if (file_result_ok == true)
         {
            if(column == 1)
               cell = ok_cell_file_size;
            else
               cell = ok_cell;
         }
         else if (file_result_ok == false)
         {
            if (column == 1)
               cell = error_cell_file_size;
            else
               cell = error_cell;
         }
         else
         {
            if (column == 1)
               cell = normal_cell_file_size;
            else
               cell = normal_cell;
         }

         switch(column)
         {
            case 0:
               return face;

            case 1:
               return size;

            case 2:
               return result;

            default:
               return "";
         }
      }

      /// <summary>
      /// Clicking either box leaves it checked and unchecks the other. m_check_sync is set only
      /// when the other box was checked, so the ValueChanged raised by unchecking it just clears
      /// the flag instead of acting again. Example: with failed-only on, clicking Show all sets the
      /// flag, unchecks failed-only (which clears the flag) and reloads the full list.
      /// </summary>
      private void ShowAllCheck_ValueChanged(object sender, EventArgs e)
      {
         if (!m_check_sync)
         {
            //force value to true - bypassing double-check protection
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowAllCheck).Checked = true;

            //perform grid action
            m_check_sync = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked = false;
            UpdateFileList(((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked);
         }
         else
         {
            m_check_sync = false;
         }
      }

      /// <summary>
      /// Mirror of ShowAllCheck_ValueChanged. Here the grid is reloaded with failed_only true,
      /// because this box has just been forced on.
      /// </summary>
      private void ShowFailedOnlyCheck_ValueChanged(object sender, EventArgs e)
      {
         if (!m_check_sync)
         {
            //force value to true - bypassing double-check protection
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked = true;

            //perform grid action
            m_check_sync = ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowAllCheck).Checked;
            ((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowAllCheck).Checked = false;
            UpdateFileList(((SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton)ShowFailedOnlyCheck).Checked);
         }
         else
         {
            m_check_sync = false;
         }
      }

      /// <summary>
      /// Re-reads the current folder from disk without a message box; if the folder no longer
      /// exists, the list and path are cleared.
      /// </summary>
      private void RefreshFolderContentBtn_Click(object sender, EventArgs e)
      {
         OpenFolder(m_folder_path, false, true);
      }


      /// <summary>
      /// Takes the file behind the double-clicked line by its line id and passes its path to the
      /// global import notification, if one is registered; ids outside m_file_list are ignored.
      /// </summary>
      private void YourPCContentGrid_LineDoubleClick(object sender, int grid_table_row, int grid_table_column, cStringLine line, List<int> line_path)
      {
         if(line != null)
         {
            int line_id = line.m_line_id;
            if (line_id < 0)
               return;

            if (line_id >= m_file_list.Count)
               return;

            if (cGlobalApplication.m_import_file_notification != null)
               cGlobalApplication.m_import_file_notification(m_file_list[line_id].m_file_path, null); //param 2 : cImportFileReplaceOption is not applicable in this tool
         }
      }

      /// <summary>
      /// Toggles the sort for the clicked column between ascending and descending. Coming from
      /// another column's sort always starts ascending; for example, SIZE_DESC followed by a click
      /// on column 0 gives NAME_ASC. The folder is then re-read from disk and sorted again.
      /// </summary>
      private void YourPCContentGrid_ColumnLineClick(object sender, int grid_table_column)
      {
         if (grid_table_column == 0)
         {
            //switch sort type - text already swapped
            if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.NAME_ASC)
               m_settings.m_sort_by = cNavigatorSettings.eSortBy.NAME_DESC;
            else
               m_settings.m_sort_by = cNavigatorSettings.eSortBy.NAME_ASC;
            
            UpdateColumnHeader();
            RefreshFolderContentBtn_Click(null, null);
         }
         else if (grid_table_column == 1)
         {
            //switch sort type - text already swapped
            if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.SIZE_ASC)
               m_settings.m_sort_by = cNavigatorSettings.eSortBy.SIZE_DESC;
            else
               m_settings.m_sort_by = cNavigatorSettings.eSortBy.SIZE_ASC;

            UpdateColumnHeader();
            RefreshFolderContentBtn_Click(null, null);
         }
         else if (grid_table_column == 2)
         {
            //switch sort type - text already swapped
            if (m_settings.m_sort_by == cNavigatorSettings.eSortBy.RESULT_ASC)
               m_settings.m_sort_by = cNavigatorSettings.eSortBy.RESULT_DESC;
            else
               m_settings.m_sort_by = cNavigatorSettings.eSortBy.RESULT_ASC;

            UpdateColumnHeader();
            RefreshFolderContentBtn_Click(null, null);
         }
      }

#endregion
   }
}
