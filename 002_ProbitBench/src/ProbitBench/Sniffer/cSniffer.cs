/*
 * Shows captured DALI frames and bus events from a time stream in a virtual grid, records the
 * stream to a file, and lets the user copy rows or send a selected row's time to an
 * application-wide listener. Init registers the control with a communication handler, and received
 * elements then reach SnifferDaliCallback through a decoupled callback. That method filters
 * elements by tag and adds a row that holds only the element's time stream index. Whenever the
 * grid needs a row's text, GridGetContent fetches that element again, decodes its name, address,
 * data and evaluation, checks idle and bit timings against Edition 1 or Edition 2 limits, and
 * picks the row's cell style. LoadData rebuilds the rows from the stream with the same filters,
 * and m_first_line_id tracks the first row id so that rows older than the stream's first element
 * can be trimmed. Size, column widths, the two time display toggles and the log location come from
 * cSnifferSetting and are written back by StoreSettingFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.TimeStream;
using SupportLibrary.AsyncCall;
using SupportLibrary.File;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using SupportLibrary.Threading;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using ProbitBench.ProbitFramework;
using PelvoLia.StringTable2;
using SkinDesign;
using SkinDesign.PelvoLia.MediaCheckButton;
using SkinDesign.PelvoLia.Button;
using SupportLibrary.MessageBox;

namespace ProbitBench.Sniffer
{
    internal class cSniffer : UserControl
    {
        /// <summary>
        /// Last state applied by SetOnline. It lets repeated online calls with the same state skip
        /// the button reset, while OFFLINE is reapplied every time.
        /// </summary>
        private eSystemState m_online = eSystemState.OFFLINE;

        /// <summary>
        /// Message shown by StartRecording when no usable log file name results or when the file
        /// stream cannot be opened.
        /// </summary>
        private const string INVALID_FILE = "Unable to create file or invalid file name / path.";
        private const string INVALID_FILE_CAPTION = "Sniffer error";
        private const string ADD_LINE_FAIL = "Unable to add a new line. Maybe your system is running out of memory.";
        private const string ADD_LINE_FAIL_CAPTION = "Sniffer error";
        /// <summary>
        /// Shown by CopyBtn_Click when the grid has no selected row; in that case the clipboard is
        /// not touched.
        /// </summary>
        private const string NOTHING_TO_COPY = "Nothing is selected.";
        private const string NOTHING_TO_COPY_CAPTION = "Sniffer";

        private const string LOG_SPACER = "\t";

        /// <summary>
        /// Window title set on the shared options form each time ShowOptions opens it.
        /// </summary>
        private const string OPTION_DIALOG_CAPTION = "Sniffer options";

        /// <summary>
        /// Button captions that SetOnline reapplies on every state change it processes.
        /// </summary>
        private const string OPTION_TEXT = "Options";
        private const string RECORD_TEXT = "Record";
        private const string STOP_TEXT = "Stop";
        private const string COPY_TEXT = "Copy";
        private const string CLEAR_TEXT = "Clear";

        /// <summary>
        /// Header texts by column index. The six entries line up with the six cells GridGetContent
        /// returns: time, delta, name, address, data, evaluation. UpdateColumnHeader chooses
        /// between this array and ALTERNATIVE_COLUMN_HEADER for columns 0 and 1 only.
        /// </summary>
        private static readonly string[] DEFAULT_COLUMN_HEADER =
            new string[] { "Time", "Idle time", "Frame / Bus Event", "Address", "Command / Data", "Evaluation" };
        /// <summary>
        /// Alternate captions for columns 0 and 1. 'Timestamp' is used while m_show_time_internal
        /// is set, and 'Idle time (full)' while m_show_delta_time_limited is cleared. The other
        /// entries are not read by this class.
        /// </summary>
        private static readonly string[] ALTERNATIVE_COLUMN_HEADER =
            new string[] { "Timestamp", "Idle time (full)", "Frame / Bus Event", "Address", "Command / Data", "Evaluation" };

        /// <summary>
        /// Per-column flag passed as the last argument of SetColumn and AddColumn. Only the two
        /// time columns get true, and these are the same columns whose header clicks
        /// GridView_LineClick handles.
        /// </summary>
        private static readonly bool[] HIGHLIGHTABLE_COLUMN_HEADER =
            new bool[] { true, true, false, false, false, false };

        public static readonly int[] MINIMUM_COLUMN_WIDTH =
            new int[] { 110, 100, 170, 100, 480, 320 };

        /// <summary>
        /// Applied as MinimumSize in the constructor after InitializeComponent, so 480 by 320
        /// replaces the designer's 320 by 240.
        /// </summary>
        public const int MINIMUM_WIDTH = 480;
        public const int MINIMUM_HEIGHT = 320;

        /// <summary>
        /// Number of dash cells in the fallback row of GridGetContent; it matches the six header
        /// entries.
        /// </summary>
        public const int NUM_COLUMNS = 6;

        //--------------------------------------------------------------------

        private cOptions m_option_form = new cOptions();

        /// <summary>
        /// Set by Init when a handler is given and cleared by Uninit. While it is null the control
        /// is detached: recording cannot open or close a file stream, and no time stream is held.
        /// </summary>
        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// Application id registered with the handler. The same id removes the registration in
        /// Uninit and opens and closes the record file stream.
        /// </summary>
        private byte m_app_id;
        /// <summary>
        /// Stored by SetUsability and returned by IsUsable. Nothing in this class reads it to
        /// enable or disable controls.
        /// </summary>
        private bool m_usability;
        /// <summary>
        /// Kept so that the exact delegate registered with cSkinDesign can be removed again in
        /// OnDispose.
        /// </summary>
        private EventHandler m_control_skin_changed_handler;

        /// <summary>
        /// Holds every persisted option: control size, column widths, auto snap, the two time
        /// display toggles, the time format, the delta limit and the log location.
        /// </summary>
        private cSnifferSetting m_settings;
        /// <summary>
        /// Null until Init supplies a path. While it is null, settings are only reset to defaults
        /// and nothing is written to disk.
        /// </summary>
        private string m_settings_file_name_path;

        /// <summary>
        /// Time stream taken from the handler in Init. It is null when the control is detached or
        /// registration failed, and then LoadData, SelectLine and the live callback do nothing and
        /// GridGetContent returns dash rows.
        /// </summary>
        private cTimeStream m_framestream;
        /// <summary>
        /// Row id (time stream index) of the first row added since the last clear, or -1 when no
        /// row has been added. SnifferDaliCallback compares it with the stream's first index to
        /// trim old rows.
        /// </summary>
        private int m_first_line_id = -1;

        /// <summary>
        /// One content delegate shared by every row. The grid calls it to fetch a row's cells when
        /// needed, so rows themselves store only their id.
        /// </summary>
        private cStringTable2.cRow.dGetContent m_get_content;

        /// <summary>
        /// Wraps SnifferDaliCallback. Its Callback member, not SnifferDaliCallback itself, is what
        /// gets registered with the handler, and Start and StopAndClearDecoupling switch delivery
        /// on and off.
        /// </summary>
        private cDecoupledCallback m_dali_callback;

        /// <summary>
        /// True from a successful StartRecording until the next StopRecording. A second
        /// StartRecording while it is set returns false without asking for a file.
        /// </summary>
        private bool m_is_recording;

        //--------------------------------------------------------------------
        // DRAWING DEFINITION
        //--------------------------------------------------------------------

        private cStringTable2.cGridCellStyle normal_cell_even_row;
        /// <summary>
        /// Even-row style pair, chosen by GridGetContent for even row positions. Odd rows use the
        /// AliceBlue pair below, which gives the striped look.
        /// </summary>
        private cStringTable2.cGridCellStyle normal_selected_cell_even_row;
        /// <summary>
        /// Error pair (MistyRose, and dark red when selected), used for bit time violations and
        /// failed receiver or Edition 1 checks. Within GridGetContent a later assignment replaces
        /// an earlier one.
        /// </summary>
        private cStringTable2.cGridCellStyle error_cell =
            new cStringTable2.cGridCellStyle(Color.FromKnownColor(KnownColor.Control), Color.MistyRose, Color.Black, null);
        private cStringTable2.cGridCellStyle error_selected_cell =
            new cStringTable2.cGridCellStyle(Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.White, null);
        /// <summary>
        /// Warning pair (LemonChiffon, and Gold when selected), used for unknown frames and for
        /// Edition 2 rows where only transmitter checks failed.
        /// </summary>
        private cStringTable2.cGridCellStyle warning_cell =
            new cStringTable2.cGridCellStyle(Color.FromKnownColor(KnownColor.Control), Color.LemonChiffon, Color.Black, null);
        private cStringTable2.cGridCellStyle warning_selected_cell =
            new cStringTable2.cGridCellStyle(Color.FromKnownColor(KnownColor.Control), Color.Gold, Color.Black, null);
        /// <summary>
        /// Default odd-row pair. Each pair's second style is the one the grid uses while the row is
        /// selected.
        /// </summary>
        private cStringTable2.cGridCellStyle normal_cell_odd_row =
            new cStringTable2.cGridCellStyle(Color.FromKnownColor(KnownColor.Control), Color.AliceBlue, Color.Black, null);
        private cStringTable2.cGridCellStyle normal_selected_cell_odd_row =
            new cStringTable2.cGridCellStyle(Color.FromKnownColor(KnownColor.Control), Color.FromKnownColor(KnownColor.ActiveCaption), Color.White, null);

        //--------------------------------------------------------------------
        // CONTROLS
        //--------------------------------------------------------------------

        private System.ComponentModel.IContainer components = null;
        private cMediaCheckButton RecordBtn;
        private cMediaCheckButton ClearBtn;
        /// <summary>
        /// Virtual grid whose rows carry time stream indexes as ids; the text of each row is pulled
        /// through m_get_content.
        /// </summary>
        private cStringTable2 GridView;
        private cMediaCheckButton StopBtn;
        private cButton OptionsBtn;
        private SaveFileDialog SaveFileDlg;
        private cMediaCheckButton CopyBtn;

        /// <summary>
        /// Builds the controls, applies default settings, prepares the grid and leaves the control
        /// in the OFFLINE layout. Connecting to a handler is left to Init.
        /// </summary>
        public cSniffer()
        {
            this.InitializeComponent();
            this.InitDrawing();

            cThread.SetCurrentThreadToInvarianteCulture();

            // Double buffering together with the paint styles below makes the control paint
            // through an off-screen buffer and repaint completely when it is resized.
            this.DoubleBuffered = true;

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Set after InitializeComponent, so it overrides the designer minimum of 320 by 240.
            this.MinimumSize = new Size(cSniffer.MINIMUM_WIDTH, cSniffer.MINIMUM_HEIGHT);

            // Created here, before Init, so that Uninit, which Init calls first, can always call
            // StopAndClearDecoupling on it. Delivery stays off until Init or SetOnline calls
            // Start.
            this.m_dali_callback = new cDecoupledCallback(this.SnifferDaliCallback, this);

            this.m_settings = new cSnifferSetting();
            // No settings path is known yet, so this applies defaults only; Init reloads settings
            // with the real file.
            this.LoadSettingFile();

            //--------------------------------------------------------------------
            // DRAWING CMD
            //--------------------------------------------------------------------

            if (!this.IsHandleCreated)
            {
                try
                {
                    // Forces the window handle to exist now. Any exception is swallowed and
                    // construction continues.
                    this.CreateHandle();
                }
                catch
                {
                    // Nothing to do...
                }
            }

            //----------------------------------------------------------------

            if (cCommandLine.m_sniffer_scaling != null)
            {
                // An optional command-line scale factor changes the grid font scale; without it
                // the designer value of 1 stays.
                this.GridView.FontScale = (float)cCommandLine.m_sniffer_scaling;
            }

            // Row capacity is NUM_SNIFFER_GUI_ELEMENTS multiplied by the factor GetMemoryScale
            // returns for these arguments. GetNumberOfLines later reports this capacity as
            // max_lines.
            this.GridView.InitGrid(cGlobalProperties.NUM_SNIFFER_GUI_ELEMENTS * cGlobalProperties.GetMemoryScale(1, 64, 1d));

            // Must be assigned before any row is created, because LoadDataElement and
            // SnifferDaliCallback pass this field into every new row.
            this.m_get_content = this.GridGetContent;

            // A forced OFFLINE applies the offline button layout and stops the decoupled callback.
            this.SetOnline(eSystemState.OFFLINE, true);

            this.m_control_skin_changed_handler = this.Control_SkinChanged;
            // Skin changes repaint the control through Control_SkinChanged. The stored delegate
            // lets OnDispose unregister the same instance.
            cSkinDesign.AddSkinChangeCallback(this.m_control_skin_changed_handler);

            // Cleanup is attached to the Disposed event, so unregistering runs whenever the
            // control is disposed.
            this.Disposed += this.OnDispose;
        }

        /// <summary>
        /// Unregisters the skin callback and drops the delegate. If this runs a second time, the
        /// handler is already null and no removal is attempted.
        /// </summary>
        private void OnDispose(object sender, EventArgs e)
        {
            if (this.m_control_skin_changed_handler != null)
            {
                cSkinDesign.RemoveSkinChangeCallback(this.m_control_skin_changed_handler);
            }
            this.m_control_skin_changed_handler = null;
        }

        /// <summary>
        /// The method has to be called by the framework itself.
        /// </summary>
        /// 
        public void Init(cCommunicationHandler com_handler, byte app_id, string setting_file_name_path)
        {
            // Uninit first removes any earlier registration, ends a running recording and stops
            // the decoupled callback. This lets Init be called again with another handler or id.
            this.Uninit(false);

            if (com_handler != null)
            {
                this.m_com_handler = com_handler;
                this.m_app_id = app_id;

                // Delivery is started before AddApplication, so it is already on by the time the
                // handler can call m_dali_callback.Callback.
                this.m_dali_callback.Start();

                // Registers a single callback for PROBIT_DALI_FRAME_RECEIVE in ALL mode. The
                // control takes a time stream from the handler's timestream handler only when this
                // registration succeeds.
                if (this.m_com_handler.AddApplication(
                    app_id, new cApplicationInfo.sAppCallback[] {
                        new cApplicationInfo.sAppCallback(
                            cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE,
                            eCallbackMode.ALL, this.m_dali_callback.Callback)
                    }))
                {
                    // The stream number passed to GetStream is fixed. The row ids and time indexes
                    // used throughout this class refer to this stream.
                    this.m_framestream = this.m_com_handler.m_timestream_handler.GetStream(1);
                }
                else
                {
                    // After a failed registration the handler stays stored, so Uninit still calls
                    // RemoveApplication. Without a stream, however, no rows are added and LoadData
                    // loads nothing.
                    this.m_framestream = null;
                }
            }
            else
            {
                // A null handler detaches the control completely; settings are still reloaded
                // below.
                this.m_com_handler = null;
                this.m_framestream = null;
            }

            // The path is stored before reloading, so the next call resets to defaults and then
            // reads this file. Values from an earlier file do not carry over.
            this.m_settings_file_name_path = setting_file_name_path;
            this.LoadSettingFile();
        }

        /// <summary>
        /// The method should always be called before terminating everything. It can be even called, if the application wasn't initialized ... just to be sure.
        /// </summary>
        /// 
        public void Uninit(bool clear)
        {
            // Stop sniffing to file, if currently active.
            this.StopRecording();

            // Recording was stopped above because StopRecording needs m_com_handler to close the
            // file stream; if the handler were cleared first, the close would be skipped. Removing
            // the application ends frame delivery for this id.
            if (this.m_com_handler != null)
            {
                this.m_com_handler.RemoveApplication(this.m_app_id);
                this.m_com_handler = null;
                this.m_framestream = null;
            }

            // Rows are cleared only on request, so a caller can detach and keep the last captured
            // lines on screen.
            if (clear)
            {
                this.Clear();
            }

            // Stopping the decoupled callback comes last. It also runs when Init calls Uninit
            // before any handler was set.
            this.m_dali_callback.StopAndClearDecoupling();
        }

        /// <summary>
        /// Defaults are applied first, then the file is read on top of them if a path is set.
        /// LoadSetting then pushes size, auto snap, column widths and headers into the control.
        /// </summary>
        public void LoadSettingFile()
        {
            this.m_settings.LoadDefaultSetting();

            if (this.m_settings_file_name_path != null)
            {
                this.m_settings.LoadSetting(this.m_settings_file_name_path);
            }

            this.LoadSetting();
        }

        /// <summary>
        /// StoreSetting first copies the current size, auto snap and column widths into m_settings,
        /// so the file gets what the user sees. Without a path nothing is written.
        /// </summary>
        public void StoreSettingFile()
        {
            this.StoreSetting();

            if (this.m_settings_file_name_path != null)
            {
                this.m_settings.StoreSetting(this.m_settings_file_name_path);
            }
        }

        //------------------------------------------

        /// <summary>
        /// Set GUI usability.
        /// Do not change GUI state depending on the communication state.
        /// </summary>
        /// 
        public void SetUsability(bool usable)
        {
            // Only stores the flag; no button or grid state changes here.
            this.m_usability = usable;
        }

        /// <summary>
        /// Get, whether GUI usability is available for the frame.
        /// </summary>
        /// 
        public bool IsUsable()
        {
            return this.m_usability;
        }

        /// <summary>
        /// Set, whether GUI should be offline, online with connected hardware or online without hardware.
        /// </summary>
        /// 
        public void SetOnline(eSystemState state, bool force_update)
        {
            // Runs when forced, when the state differs from m_online, or whenever the state is
            // OFFLINE. Example: calling with ONLINE_ACTIVE twice without force changes nothing the
            // second time, and a running recording continues.
            if (force_update || this.m_online != state || state == eSystemState.OFFLINE)
            {
                // Both online states take this branch. Recording is stopped, so a state change
                // ends any file capture, and the decoupled callback is started at the end so that
                // frames flow into the grid.
                if (state == eSystemState.ONLINE_ACTIVE | state == eSystemState.ONLINE_INACTIVE)
                {
                    this.StopRecording();

                    // Operation
                    this.OptionsBtn.Text = OPTION_TEXT;
                    this.OptionsBtn.Enabled = true;
                    this.RecordBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_OFF;
                    this.RecordBtn.Text = RECORD_TEXT;
                    // Record is offered only when the device information reports a live sniffer.
                    this.RecordBtn.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitWithLiveSniffer();
                    this.StopBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_STILL;
                    this.StopBtn.Text = STOP_TEXT;
                    this.StopBtn.Enabled = false;
                    this.CopyBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_CP;
                    this.CopyBtn.Text = COPY_TEXT;
                    // Copy starts disabled; GridView_SelectionChanged enables it once a row is
                    // selected.
                    this.CopyBtn.Enabled = false;
                    this.ClearBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_ERASE;
                    this.ClearBtn.Text = CLEAR_TEXT;
                    this.ClearBtn.Enabled = true;
                    //-------------------------
                    this.m_dali_callback.Start();
                }
                else
                {
                    // Every other state, OFFLINE included, stops the decoupled callback first, so
                    // no row is added while the buttons switch to the offline layout.
                    this.m_dali_callback.StopAndClearDecoupling();

                    this.StopRecording();

                    // Operation
                    this.OptionsBtn.Text = OPTION_TEXT;
                    this.OptionsBtn.Enabled = true;
                    this.RecordBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_OFF;
                    this.RecordBtn.Text = RECORD_TEXT;
                    // Overrides the value StopRecording just set from the device information,
                    // which keeps Record off while offline.
                    this.RecordBtn.Enabled = false;
                    this.StopBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_STILL;
                    this.StopBtn.Text = STOP_TEXT;
                    this.StopBtn.Enabled = false;
                    this.CopyBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_CP;
                    this.CopyBtn.Text = COPY_TEXT;
                    this.CopyBtn.Enabled = false;
                    this.ClearBtn.MediaState = cMediaCheckButton.eMediaState.eMEDIA_ERASE;
                    this.ClearBtn.Text = CLEAR_TEXT;
                    this.ClearBtn.Enabled = true;
                }

                // Stored only when the block ran, so m_online reflects the last layout that was
                // actually applied.
                this.m_online = state;
            }
        }

        /// <summary>
        /// Load complete data.
        /// </summary>
        /// 
        public void LoadData()
        {
            // Clear also resets m_first_line_id. The loop below sets it again from the first
            // element that passes the tag filter in LoadDataElement.
            this.Clear();

            if (this.m_framestream != null)
            {
                // The loop uses zero-based stream positions. LoadDataElement translates each one
                // into the row id stored in the grid.
                int length = this.m_framestream.GetLength();

                // Offset on first valid line 
                this.m_first_line_id = -1;

                for (int i = 0; i < length; i++)
                {
                    this.LoadDataElement(i);
                }

                // Unselect all lines
                this.GridView.SelectRow(-1);
            }
        }

        /// <summary>
        /// Load data within the given time range.
        /// </summary>
        /// 
        public void LoadData(long start_time, long duration)
        {
            this.Clear();

            if (this.m_framestream != null)
            {
                int length = this.m_framestream.GetLength();

                // Both ends of the range are converted to zero-based indexes. Convert.ToUInt64
                // throws OverflowException for a negative start_time or a negative sum.
                int start_index = this.m_framestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));
                int end_index = this.m_framestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time + duration));

                // Indexes are clamped into the range 0 to length-1, and the loop includes
                // end_index. Example: with length 500, a start index of -3 and an end index of 620
                // become 0 and 499, so all 500 elements load.
                if (start_index < 0)
                {
                    start_index = 0;
                }
                if (start_index >= length)
                {
                    start_index = length - 1;
                }

                if (end_index < 0)
                {
                    end_index = 0;
                }
                if (end_index >= length)
                {
                    end_index = length - 1;
                }

                // Offset on first valid line 
                this.m_first_line_id = -1;

                for (int i = start_index; i <= end_index; i++)
                {
                    this.LoadDataElement(i);
                }

                // Unselect all lines
                this.GridView.SelectRow(-1);
            }
        }

        /// <summary>
        /// Clear all received frames.
        /// </summary>
        /// 
        public void Clear()
        {
            // Removes every row. Resetting m_first_line_id lets the next accepted element become
            // the new first row, and SnifferDaliCallback's trim check depends on that.
            this.GridView.ClearRows();

            // Offset on first valid line 
            this.m_first_line_id = -1;
        }

        /// <summary>
        /// Scrolls the grid to the row for a given stream time, optionally one row further on. It
        /// can also report the chosen row's time through RaiseSelectNotification.
        /// </summary>
        public void SelectLine(ulong time, bool increment, bool raise_bitscope_select_notification)
        {
            if (this.m_framestream != null)
            {
                // Note: Offset list
                int num_offset_lines = 0;
                // GetTimeIndexOfTime returns a time index and the number of offset lines placed
                // before the real elements. An index inside that offset is raised to the first
                // real index. Example: with 3 offset lines, a result of 1 becomes index 3.
                int select_index = this.m_framestream.GetTimeIndexOfTime(time, ref num_offset_lines);
                if (select_index < num_offset_lines)
                {
                    select_index = num_offset_lines;
                }

                cTimeElement time_element = new cTimeElement();
                if (this.m_framestream.GetElementByTimeIndex(select_index, ref time_element))
                {
                    bool line_is_scrolled = false;
                    int grid_table_row_id = -1;

                    // When increment is set and the found element lies at or before the requested
                    // time, the next index is used, so repeated calls step forward one row each.
                    // Example: time 5000 maps to index 12, whose element time is 4800, so row 13
                    // is scrolled to. If index 13 has no element, nothing scrolls.
                    if ((time_element.GetTime() <= time) && increment)
                    {
                        // Select the next line
                        select_index++;
                        if (this.m_framestream.GetElementByTimeIndex(select_index, ref time_element))
                        {
                            // Row ids equal time indexes, so the index is passed unchanged. The
                            // grid returns true on success and puts the row it scrolled to into
                            // grid_table_row_id.
                            line_is_scrolled = this.GridView.ScrollToRowByRowID(select_index,
                                cStringTable2.eScrollAlignment.CENTER, true, false, out grid_table_row_id);
                        }
                    }
                    else
                    {
                        line_is_scrolled = this.GridView.ScrollToRowByRowID(select_index,
                            cStringTable2.eScrollAlignment.CENTER, true, false, out grid_table_row_id);
                    }

                    // The element is fetched again from the scrolled row id, so the notification
                    // matches the row that is actually centred.
                    if ((raise_bitscope_select_notification) && (line_is_scrolled))
                    {
                        if (this.m_framestream.GetElementByTimeIndex(grid_table_row_id, ref time_element))
                        {
                            this.RaiseSelectNotification(ref time_element);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current row count, and through max_lines the capacity set by InitGrid in the
        /// constructor.
        /// </summary>
        public int GetNumberOfLines(out int max_lines)
        {
            max_lines = this.GridView.GetCapacityOfRows();
            return this.GridView.GetNumberOfRows();
        }

        /// <summary>
        /// Edits only the three log options through the shared cOptions form; all other settings
        /// stay as they are.
        /// </summary>
        private void ShowOptions()
        {
            this.m_option_form.Text = OPTION_DIALOG_CAPTION;

            this.m_option_form.m_ask_user_for_save_log = this.m_settings.m_ask_user_for_save_log;
            this.m_option_form.m_log_path = this.m_settings.m_log_path;
            this.m_option_form.m_log_filename = this.m_settings.m_log_filename;

            // Show the form ...
            if (this.m_option_form.ShowDialog() == DialogResult.OK)
            {
                // Values are copied back only on OK. Then the whole setting file is written, which
                // also saves the current size and column widths. Cancel discards the edits.
                this.m_settings.m_ask_user_for_save_log = this.m_option_form.m_ask_user_for_save_log;
                this.m_settings.m_log_path = this.m_option_form.m_log_path;
                this.m_settings.m_log_filename = this.m_option_form.m_log_filename;

                this.StoreSettingFile();
            }
        }

        //------------------------------------------

        /// <summary>
        /// Load the application setting for this form.
        /// </summary>
        /// 
        private void LoadSetting()
        {
            // Size is applied first from the loaded settings; the MinimumSize set in the
            // constructor still limits it.
            this.Width = this.m_settings.m_width;
            this.Height = this.m_settings.m_height;

            this.GridView.AutoSnap = this.m_settings.m_auto_snap_enable;

            // The first loop updates columns that already exist, up to the smaller of the grid's
            // column count and the number of stored widths. Each column gets its default header,
            // its stored width and its flag.
            for (int column_id = 0;
                column_id < this.GridView.GetNumberOfColumns() &&
                column_id < this.m_settings.m_column_width.Length;
                column_id++)
            {
                string column_header = null;
                if (column_id < cSniffer.DEFAULT_COLUMN_HEADER.Length)
                {
                    column_header = cSniffer.DEFAULT_COLUMN_HEADER[column_id];
                }

                int? column_width = null;
                if (column_id < this.m_settings.m_column_width.Length)
                {
                    column_width = this.m_settings.m_column_width[column_id];
                }

                bool? sortable = null;
                if (column_id < cSniffer.HIGHLIGHTABLE_COLUMN_HEADER.Length)
                {
                    sortable = cSniffer.HIGHLIGHTABLE_COLUMN_HEADER[column_id];
                }

                this.GridView.SetColumn(column_id, column_header, column_width, sortable);
            }

            // The second loop adds the columns the grid lacks, from its current count up to the
            // number of stored widths. Example: an empty grid with six stored widths gets all six
            // columns here. A seventh stored width would add a column with an empty header and the
            // flag false.
            for (int column_id = this.GridView.GetNumberOfColumns();
                column_id < this.m_settings.m_column_width.Length; column_id++)
            {
                string column_header = "";
                if (column_id < cSniffer.DEFAULT_COLUMN_HEADER.Length)
                {
                    column_header = cSniffer.DEFAULT_COLUMN_HEADER[column_id];
                }

                int column_width = 100;
                if (column_id < this.m_settings.m_column_width.Length)
                {
                    column_width = this.m_settings.m_column_width[column_id];
                }

                bool sortable = false;
                if (column_id < cSniffer.HIGHLIGHTABLE_COLUMN_HEADER.Length)
                {
                    sortable = cSniffer.HIGHLIGHTABLE_COLUMN_HEADER[column_id];
                }

                this.GridView.AddColumn(column_header, column_width, sortable);
            }

            // Runs last, so the captions of columns 0 and 1 follow the two display toggles rather
            // than the defaults set above.
            this.UpdateColumnHeader();
        }

        /// <summary>
        /// Store the application setting for this form.
        /// </summary>
        /// 
        private void StoreSetting()
        {
            // Mirrors LoadSetting. Size, auto snap, and the width of each column present in both
            // the grid and m_column_width are copied into m_settings.
            this.m_settings.m_width = this.Width;
            this.m_settings.m_height = this.Height;

            this.m_settings.m_auto_snap_enable = this.GridView.AutoSnap;

            for (int column_id = 0;
                column_id < this.GridView.GetNumberOfColumns() &&
                column_id < this.m_settings.m_column_width.Length &&
                column_id < this.m_settings.m_column_width.Length;
                column_id++)
            {
                string backup = null;

                int grid_column_width = 0;

                // GetColumn also returns the header into backup, which is ignored. A width is
                // copied only when the grid reports the column; otherwise the stored value stays.
                if (this.GridView.GetColumn(column_id, ref backup, ref grid_column_width))
                {
                    this.m_settings.m_column_width[column_id] = grid_column_width;
                }
            }
        }

        //------------------------------------------

        /// <summary>
        /// Load a single element of the stream into the GUI.
        /// </summary>
        /// 
        private void LoadDataElement(int index)
        {
            // New element ...
            cTimeElement element = new cTimeElement();

            // A 'grid table index', 'index ID', is returned. It is the index of the element within the grid table of the GUI.
            int grid_table_index_id = 0;

            // Get stream element by absolute index (without offset lines).
            if (this.m_framestream.GetElementByZeroIndex(index, ref grid_table_index_id, ref element))
            {
                //--------------------------------------------------------------------
                // ADD ELEMENT TO GUI
                //--------------------------------------------------------------------

                //-------------------------------
                // Backward compatibility frames
                if (cBackwardCompatibility.IsBackwardCompatibility())
                {
                    // Old-format streams filter with a deny list: every tag gets a row except the
                    // STOP, START, LOW and IDLE_AFTER_SYNC events.
                    eDALIFrameTag tag = (eDALIFrameTag)element.GetTag();

                    if (tag != eDALIFrameTag.DALI_PROBIT_EVENT_STOP &&
                        tag != eDALIFrameTag.DALI_PROBIT_EVENT_START &&
                        tag != eDALIFrameTag.DALI_PROBIT_EVENT_LOW &&
                        tag != eDALIFrameTag.DALI_PROBIT_IDLE_AFTER_SYNC)
                    {
                        // Offset on first valid line 
                        if (this.m_first_line_id == -1)
                        {
                            // Only the first accepted element sets the id; -1 is the marker left
                            // by Clear or LoadData.
                            this.m_first_line_id = grid_table_index_id;
                        }

                        // Add row with the time stream index as row id
                        this.GridView.AddRow(new cStringTable2.cRow(
                                null,
                                null, null,
                                this.m_get_content,
                                grid_table_index_id));
                    }
                }

                //----------------------------------
                // Initial time stream file version.
                else
                {
                    // The newer format uses an allow list. This list must match the one in
                    // SnifferDaliCallback, or live rows and reloaded rows will differ. Frames are
                    // known by their bit count, whatever tag the frame detection gave them.
                    eDALIEventTag tag = (eDALIEventTag)element.GetTag();

                    // Tags outside this list are skipped silently, so they never get a row or a
                    // row id in the grid.
                    if (cDALIFrameInfo.IsAnyFrameOrFE(element) ||
                        tag == eDALIEventTag.DALI_PROBIT_SYNC ||
                        tag == eDALIEventTag.DALI_PROBIT_IDLE_AFTER_SYNC ||
                        tag == eDALIEventTag.DALI_PROBIT_BIT_TIME_VIOLATION ||
                        tag == eDALIEventTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN ||
                        tag == eDALIEventTag.DALI_PROBIT_EVENT_SYSTEM_FAILURE ||
                        tag == eDALIEventTag.DALI_PROBIT_ED1_IDLE ||
                        tag == eDALIEventTag.DALI_PROBIT_ED1_ANY_FRAME_RECEIVED ||
                        tag == eDALIEventTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED_TIMEOUT ||
                        tag == eDALIEventTag.DALI_PROBIT_ED2_IDLE ||
                        tag == eDALIEventTag.DALI_PROBIT_ED2_ANY_FRAME_RECEIVED ||
                        tag == eDALIEventTag.DALI_PROBIT_ED2_BACKWARD_FRAME_RECEIVED_TIMEOUT)
                    {
                        // Offset on first valid line 
                        if (this.m_first_line_id == -1)
                        {
                            this.m_first_line_id = grid_table_index_id;
                        }

                        // Add row with the time stream index as row id
                        this.GridView.AddRow(new cStringTable2.cRow(
                                null,
                                null, null,
                                this.m_get_content,
                                grid_table_index_id));
                    }
                }
            }
        }

        /// <summary>
        /// Add element to the GUI.
        /// </summary>
        /// 
        private void SnifferDaliCallback(object[] o)
        {
            // Elements that arrive while no stream is attached are ignored.
            if (this.m_framestream != null)
            {
                // A null payload is dropped. Otherwise o[0] names the layout, and only
                // TIME_ELEMENT payloads are handled: o[1] is the element, o[2] its stream index
                // and o[3] the row id to store.
                if (o == null)
                {
                    return;
                }

                cCommunicationHandler.eCallbackParameterType parameter_type =
                    cCommunicationHandler.eCallbackParameterType.UNKOWN;

                // Comparing the exact runtime type avoids an invalid cast when o[0] holds some
                // other object. In that case parameter_type stays UNKOWN and the payload is
                // ignored.
                if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                {
                    parameter_type = (cCommunicationHandler.eCallbackParameterType)o[0];
                }

                if (parameter_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                {
                    cTimeElement element = (cTimeElement)o[1];

                    int element_index = (int)o[2];
                    int grid_table_index_id = (int)o[3];

                    // !!! CHECK if ADDED !!!
                    if (element_index >= 0)
                    {
                        // The filter below repeats the newer-format allow list of LoadDataElement.
                        // It is applied whatever the stream format, because this method does not
                        // check cBackwardCompatibility.
                        eDALIEventTag tag = (eDALIEventTag)element.GetTag();

                        if (cDALIFrameInfo.IsAnyFrameOrFE(element) ||
                            tag == eDALIEventTag.DALI_PROBIT_SYNC ||
                            tag == eDALIEventTag.DALI_PROBIT_IDLE_AFTER_SYNC ||
                            tag == eDALIEventTag.DALI_PROBIT_BIT_TIME_VIOLATION ||
                            tag == eDALIEventTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN ||
                            tag == eDALIEventTag.DALI_PROBIT_EVENT_SYSTEM_FAILURE ||
                            tag == eDALIEventTag.DALI_PROBIT_ED1_IDLE ||
                            tag == eDALIEventTag.DALI_PROBIT_ED1_ANY_FRAME_RECEIVED ||
                            tag == eDALIEventTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED_TIMEOUT ||
                            tag == eDALIEventTag.DALI_PROBIT_ED2_IDLE ||
                            tag == eDALIEventTag.DALI_PROBIT_ED2_ANY_FRAME_RECEIVED ||
                            tag == eDALIEventTag.DALI_PROBIT_ED2_BACKWARD_FRAME_RECEIVED_TIMEOUT)
                        {
                            // Offset on first valid line 
                            if (this.m_first_line_id == -1)
                            {
                                this.m_first_line_id = grid_table_index_id;
                            }

                            // Clear old lines
                            int first_time_stream_index_of_loaded_elements = this.m_framestream.GetFirstElementTimeIndex();
                            // When the stream's first stored index has moved past the first row,
                            // rows up to that index are removed, and the grid writes the new first
                            // row id back into m_first_line_id. Example: the first row is 40 and
                            // the stream now starts at 100, so rows with ids up to 100 are
                            // removed.
                            if (first_time_stream_index_of_loaded_elements > this.m_first_line_id)
                            {
                                this.GridView.ClearRowsUpToRowID(first_time_stream_index_of_loaded_elements, out this.m_first_line_id);
                            }

                            // Add new line (row) as well.
                            // Add row with the time stream index as row id    
                            this.GridView.AddRow(new cStringTable2.cRow(
                                    null,
                                    null, null,
                                    this.m_get_content,
                                    grid_table_index_id));

                            // update update notification callback
                            if (cGlobalApplication.m_sniffer_update_notification != null)
                            {
                                // After the row is added, the same payload array is forwarded to
                                // an application-wide listener, if one is set.
                                cGlobalApplication.m_sniffer_update_notification(o);
                            }
                        }
                    }
                }
            }
        }

        //-------------------------

        /// <summary>
        /// Returns the content of rows of a GridView.
        /// The method is bound to the GridView and called when a row is loaded.
        /// </summary>
        private List<string> GridGetContent(int row_index, int line_id,
            ref cStringTable2.cGridCellStyle overwrite_cell_style,
            ref cStringTable2.cGridCellStyle overwrite_selected_cell_style)
        {
            // Styles alternate by row position rather than row id, so the striping stays regular
            // after rows are trimmed. The branches below may replace these styles with warning or
            // error styles.
            if (row_index % 2 == 0)
            {
                overwrite_cell_style = this.normal_cell_even_row;
                overwrite_selected_cell_style = this.normal_selected_cell_even_row;
            }
            else
            {
                overwrite_cell_style = this.normal_cell_odd_row;
                overwrite_selected_cell_style = this.normal_selected_cell_odd_row;
            }

            List<string> result = new List<string>();
            // Every cell is recomputed from the stream element on each call; nothing is cached per
            // row.
            if (this.m_framestream != null)
            {
                cTimeElement element = new cTimeElement();
                if (this.m_framestream.GetElementByTimeIndex(line_id, ref element))
                {
                    // DEFAULT
                    bool receiver_ed1_ok = true;
                    // All check flags start true, so a check that is never made counts as passed
                    // and adds neither an asterisk nor an error style.
                    bool transmitter_ed1_ok = true;
                    bool receiver_ed1_idle_ok = true;
                    bool transmitter_ed1_idle_ok = true;
                    bool receiver_ed2_ok = true;
                    bool transmitter_ed2_ok = true;
                    bool multi_transmitter_ed2_ok = true;
                    bool receiver_ed2_idle_ok = true;
                    bool transmitter_ed2_idle_ok = true;
                    bool multi_transmitter_ed2_idle_ok = true;

                    // Only the newer-format branches set this flag. At the end it appends
                    // OWN_FRAME to the name.
                    bool own_frame = false;

                    // DEFAULT CELLS
                    string address = "-";
                    // Cells that no branch fills keep these values: a dash for address, data and
                    // name, and an empty evaluation.
                    string data = "-";
                    string frame_name = "-";
                    string frame_analysis = "";

                    // DATA
                    uint frame_value = 0;
                    // Gap before the element. It feeds both the timing checks and the delta cell.
                    ulong delta_time = 0;

                    // TIME
                    ulong idle_time = 0;
                    // Cleared for idle entries and events, where no gap applies. While it is false
                    // the delta cell shows a dash and every gap check that tests it is skipped.
                    bool idle_time_ok = true;

                    //-------------------------------
                    // Backward compatibility frames
                    if (cBackwardCompatibility.IsBackwardCompatibility())
                    {
                        eDALIFrameTag tag = (eDALIFrameTag)element.GetTag();

                        // Old-format forward frame. Fields are read by name from the element, and
                        // the bit timing flags stored with the element are used as they are.
                        if (tag == eDALIFrameTag.DALI_PROBIT_ED1_FORWARD_FRAME_RECEIVED)
                        {
                            element.GetData<ulong>("First edge", out idle_time);
                            element.GetData<uint>("Frame", out frame_value);
                            element.GetData<ulong>("Delta", out delta_time);
                            element.GetData<string>("Name", out frame_name);
                            element.GetData<bool>("Receiver Ed1 bit timings ok", out receiver_ed1_ok);
                            element.GetData<bool>("Transmitter Ed1 bit timings ok", out transmitter_ed1_ok);
                            element.GetData<bool>("Receiver Ed2 bit timings ok", out receiver_ed2_ok);
                            element.GetData<bool>("Transmitter Ed2 bit timings ok", out transmitter_ed2_ok);
                            element.GetData<bool>("Multi Master Transmitter Ed2 bit timings ok", out multi_transmitter_ed2_ok);

                            // The device type is looked up in the stream around this row and
                            // passed to PrintForwardFrame together with the frame value.
                            int? device_type_index = cGlobalProbit.GetDeviceTypeOfFrame(this.m_framestream, frame_value, line_id, true);

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                ProbitConstants.DALI.Helper2.cDALIHelper2.PrintForwardFrame(frame_value, device_type_index, out address, out data);

                                // Edition 2 gap check: below 13500 fails the single and
                                // multi-master transmitter idle checks, and below 2400 also fails
                                // the receiver check. idle_time_ok is still true in these
                                // old-format frame branches, so only the duration decides.
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 13500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                            }
                            else
                            {
                                ProbitConstants.DALI.Constants.cDALIConstants.PrintForwardFrame(frame_value, device_type_index, out address, out data);

                                bool previous_frame_type_is_bb = false;
                                uint previous_frame_value = 0;
                                // Edition 1 limits depend on the preceding frame, so
                                // GetPreviousFrame fetches its kind and value first. A gap below
                                // Ed1Min fails both Edition 1 idle flags.
                                cGlobalProbit.GetPreviousFrame(this.m_framestream, line_id, true, 10, false, ref previous_frame_type_is_bb, ref previous_frame_value);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time,
                                    ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Min_MinForwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok)
                                {
                                    transmitter_ed1_idle_ok = false;
                                    receiver_ed1_idle_ok = false;
                                }
                            }
                        }
                        else if (tag == eDALIFrameTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED)
                        {
                            // Old-format backward frame. It reads the same named fields as the
                            // forward case, and the preceding frame then decides decoding and
                            // limits.
                            element.GetData<ulong>("First edge", out idle_time);
                            element.GetData<uint>("Frame", out frame_value);
                            element.GetData<ulong>("Delta", out delta_time);
                            element.GetData<string>("Name", out frame_name);
                            element.GetData<bool>("Receiver Ed1 bit timings ok", out receiver_ed1_ok);
                            element.GetData<bool>("Transmitter Ed1 bit timings ok", out transmitter_ed1_ok);
                            element.GetData<bool>("Receiver Ed2 bit timings ok", out receiver_ed2_ok);
                            element.GetData<bool>("Transmitter Ed2 bit timings ok", out transmitter_ed2_ok);
                            element.GetData<bool>("Multi Master Transmitter Ed2 bit timings ok", out multi_transmitter_ed2_ok);

                            // Get previous event
                            bool previous_frame_type_is_bb = false;
                            uint previous_frame_value = 0;
                            int previous_frame_index_before_change = 0;
                            // This overload also returns previous_frame_index_before_change, whose
                            // value of 24, 32 or 16 selects the decoder and evaluation below. A
                            // negative previous_frame_index skips all those cases.
                            int previous_frame_index = cGlobalProbit.GetPreviousFrame(this.m_framestream, line_id, true, 10, false, ref previous_frame_index_before_change, ref previous_frame_type_is_bb, ref previous_frame_value);

                            bool previous_frame_is_8_bit_unknown_frame = false;

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                // A gap longer than the backward-frame maximum (10500 in Edition
                                // 2, Ed1Max otherwise) turns the row into an unknown frame with
                                // warning style. Such a row is not decoded as an answer and gets
                                // no idle flag.
                                previous_frame_is_8_bit_unknown_frame = ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time, 10500) && idle_time_ok;
                            }
                            else
                            {
                                previous_frame_is_8_bit_unknown_frame = ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time,
                                        ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok;
                            }

                            if (previous_frame_is_8_bit_unknown_frame)
                            {
                                const byte byte_8 = (byte)8;
                                // Example: name X becomes '8 bit unknown frame (X)', while address
                                // and data keep their dashes.
                                frame_name = byte_8.ToString() + " bit unknown frame (" + frame_name + ")";

                                overwrite_cell_style = this.warning_cell;
                                overwrite_selected_cell_style = this.warning_selected_cell;
                            }

                            //---------------
                            else if (cGlobalProbit.EDITION2_MODE)
                            {
                                //-----------
                                // Device or instance

                                if (previous_frame_index >= 0 && previous_frame_index_before_change == 24)
                                {
                                    // With 24, the preceding frame's value is tested against the
                                    // device, instance, feature and event kinds in that order, and
                                    // the first match prints the answer. If none matches, the
                                    // dashes stay.
                                    if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper3.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper4.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper5.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper6.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                }
                                else if (previous_frame_index >= 0 && previous_frame_index_before_change == 32)
                                {
                                    // With 32 a single printer covers every case. Any other value,
                                    // or no preceding frame, falls to the generic Edition 2
                                    // printer.
                                    ProbitConstants.DALI.Helper2.cDALIHelper7.PrintBackwardFrame(frame_value, out address, out data);
                                }
                                // Unknown
                                else
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper2.PrintBackwardFrame(frame_value, out address, out data);
                                }

                                // Edition 2 accepts a transmitter gap from 5500 to 10500 and a
                                // receiver gap from 2400 to 12400, with the edges decided by
                                // CheckDurationLess and CheckDurationMore. A gap outside these
                                // ranges fails the matching idle flags.
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time, 10500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                else if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 5500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time, 12400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                                else if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }

                                //-------
                                // Device or instance
                                if (previous_frame_index >= 0 && previous_frame_index_before_change == 24)
                                {
                                    // The evaluation text is chosen with the same order of tests
                                    // used above for address and data.
                                    if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper3.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper4.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper5.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper6.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                }
                                else if (previous_frame_index >= 0 && previous_frame_index_before_change == 32)
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper7.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                }
                                // Print evaluation only for 16 bit backward frames.
                                else if (previous_frame_index >= 0 && previous_frame_index_before_change == 16)
                                {
                                    // With 16, the device type is looked up at the preceding
                                    // frame's index, because the answer is evaluated against that
                                    // frame.
                                    int? device_type_index_of_frame = cGlobalProbit.GetDeviceTypeOfFrame(this.m_framestream, previous_frame_value, previous_frame_index, true);

                                    ProbitConstants.DALI.Helper2.cDALIHelper2.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, device_type_index_of_frame, out frame_analysis);
                                }
                            }
                            else
                            {
                                // Edition 1 prints the answer without checking the kind of the
                                // preceding frame. Its gap must lie between the Ed1Min and Ed1Max
                                // values computed for that frame.
                                ProbitConstants.DALI.Constants.cDALIConstants.PrintBackwardFrame(frame_value, out address, out data);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time,
                                    ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok)
                                {
                                    transmitter_ed1_idle_ok = false;
                                    receiver_ed1_idle_ok = false;
                                }
                                else if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time,
                                    ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Min_MinBackwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok)
                                {
                                    transmitter_ed1_idle_ok = false;
                                    receiver_ed1_idle_ok = false;
                                }

                                // Edition 1 adds an evaluation only when
                                // previous_frame_index_before_change is 16.
                                if (previous_frame_index >= 0 && previous_frame_index_before_change == 16)
                                {
                                    int? device_type_index_of_frame = cGlobalProbit.GetDeviceTypeOfFrame(this.m_framestream, previous_frame_value, previous_frame_index, true);

                                    ProbitConstants.DALI.Constants.cDALIConstants.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, device_type_index_of_frame, out frame_analysis);
                                }
                            }
                        }
                        else if (tag == eDALIFrameTag.DALI_PROBIT_ED2_FORWARD_FRAME_RECEIVED)
                        {
                            // Frames with this tag are decoded only in Edition 2 mode. Otherwise
                            // only the name changes, and address and data stay as dashes.
                            element.GetData<ulong>("First edge", out idle_time);
                            element.GetData<uint>("Frame", out frame_value);
                            element.GetData<ulong>("Delta", out delta_time);
                            element.GetData<string>("Name", out frame_name);
                            element.GetData<bool>("Receiver Ed1 bit timings ok", out receiver_ed1_ok);
                            element.GetData<bool>("Transmitter Ed1 bit timings ok", out transmitter_ed1_ok);
                            element.GetData<bool>("Receiver Ed2 bit timings ok", out receiver_ed2_ok);
                            element.GetData<bool>("Transmitter Ed2 bit timings ok", out transmitter_ed2_ok);
                            element.GetData<bool>("Multi Master Transmitter Ed2 bit timings ok", out multi_transmitter_ed2_ok);

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                //-----------
                                // Device or instance
                                if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper3.PrintForwardFrame(frame_value, out address, out data);
                                }
                                else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper4.PrintForwardFrame(frame_value, out address, out data);
                                }
                                else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper5.PrintForwardFrame(frame_value, out address, out data);
                                }
                                else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper6.PrintForwardFrame(frame_value, out address, out data);
                                }

                                // Same forward gap limits as the other Edition 2 forward frames.
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 13500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                            }
                            else
                            {
                                // Example: name X becomes '24 bit frame (X)'.
                                frame_name = "24 bit frame (" + frame_name + ")";
                            }
                        }
                        else if (tag == eDALIFrameTag.DALI_PROBIT_ED2_32_BIT_FORWARD_FRAME_RECEIVED)
                        {
                            element.GetData<ulong>("First edge", out idle_time);
                            element.GetData<uint>("Frame", out frame_value);
                            element.GetData<ulong>("Delta", out delta_time);
                            element.GetData<string>("Name", out frame_name);
                            element.GetData<bool>("Receiver Ed1 bit timings ok", out receiver_ed1_ok);
                            element.GetData<bool>("Transmitter Ed1 bit timings ok", out transmitter_ed1_ok);
                            element.GetData<bool>("Receiver Ed2 bit timings ok", out receiver_ed2_ok);
                            element.GetData<bool>("Transmitter Ed2 bit timings ok", out transmitter_ed2_ok);
                            element.GetData<bool>("Multi Master Transmitter Ed2 bit timings ok", out multi_transmitter_ed2_ok);

                            // Decoded by the cDALIHelper7 printer only in Edition 2. Otherwise the
                            // name is wrapped as '32 bit frame (name)'.
                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                ProbitConstants.DALI.Helper2.cDALIHelper7.PrintForwardFrame(frame_value, out address, out data);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 13500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                            }
                            else
                            {
                                frame_name = "32 bit frame (" + frame_name + ")";
                            }
                        }
                        else if (tag == eDALIFrameTag.DALI_PROBIT_ED2_BACKWARD_FRAME_RECEIVED_TIMEOUT)
                        {
                            // Timed-out frames keep their bit count in the name; for example 12
                            // bits and name X give '12 bit unknown frame (X)'. They start with the
                            // warning style, and the stored bit timing flags can still change it
                            // below.
                            element.GetData<ulong>("First edge", out idle_time);
                            byte number_of_bits = 0;
                            element.GetData<byte>("Number of bits", out number_of_bits);

                            element.GetData<uint>("Frame", out frame_value);
                            element.GetData<ulong>("Delta", out delta_time);
                            element.GetData<string>("Name", out frame_name);

                            frame_name = number_of_bits.ToString() + " bit unknown frame (" + frame_name + ")";

                            element.GetData<bool>("Receiver Ed1 bit timings ok", out receiver_ed1_ok);
                            element.GetData<bool>("Transmitter Ed1 bit timings ok", out transmitter_ed1_ok);
                            element.GetData<bool>("Receiver Ed2 bit timings ok", out receiver_ed2_ok);
                            element.GetData<bool>("Transmitter Ed2 bit timings ok", out transmitter_ed2_ok);
                            element.GetData<bool>("Multi Master Transmitter Ed2 bit timings ok", out multi_transmitter_ed2_ok);

                            // Overwrite default, since unknown ...
                            overwrite_cell_style = this.warning_cell;
                            overwrite_selected_cell_style = this.warning_selected_cell;
                        }
                        else if (tag == eDALIFrameTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED_TIMEOUT)
                        {
                            // An Edition 1 timeout becomes an idle row. Its time is the last edge
                            // plus the rounded 1400, and the delta is hidden.
                            element.GetData<ulong>("Last edge", out idle_time);
                            idle_time = idle_time + (ulong)cNumbers.Round(1400);
                            frame_name = "Idle";
                            idle_time_ok = false;
                        }
                        else
                        {
                            // The remaining old-format tags are events without a frame gap, so the
                            // delta cell shows a dash.
                            idle_time_ok = false;

                            // Power down
                            if (tag == eDALIFrameTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN)
                            {
                                element.GetData<ulong>("Delta", out delta_time);
                                // The shown time is the element time minus the stored delta plus
                                // the rounded 45000, the same formula RaiseSelectNotification
                                // uses. Example: time 900000 and delta 100000 give 800000 plus
                                // that rounded value.
                                idle_time = element.GetTime() - delta_time + (ulong)cNumbers.Round(45000);
                                // Set data to zero, no meaning anymore.
                                delta_time = 0;
                                frame_name = "Bus power down";
                            }
                            // System failure
                            else if (tag == eDALIFrameTag.DALI_PROBIT_EVENT_SYSTEM_FAILURE)
                            {
                                element.GetData<ulong>("Delta", out delta_time);
                                // Same formula with the rounded 550000 for a system failure.
                                idle_time = element.GetTime() - delta_time + (ulong)cNumbers.Round(550000);
                                // Set data to zero, no meaning anymore.
                                delta_time = 0;
                                frame_name = "System failure";
                            }
                            else if (tag == eDALIFrameTag.DALI_PROBIT_BIT_TIME_VIOLATION)
                            {
                                // Bit time violations show the element time and use the error
                                // style.
                                idle_time = element.GetTime();
                                frame_name = "Bit time violation";

                                overwrite_cell_style = this.error_cell;
                                overwrite_selected_cell_style = this.error_selected_cell;
                            }
                            else
                            {
                                // Any other old-format tag shows a dash as its name, and idle_time
                                // stays 0.
                                frame_name = "-";
                            }
                        }
                    }
                    //-------------------------------
                    // Initial time stream file version.
                    else
                    {
                        // Newer format: the cDALIFrameInfo tests run in order, so a frame matching
                        // IsFF, IsBF, IsFF24 or IsFF32 never reaches the IsAnyFrame unknown-frame
                        // case.
                        if (cDALIFrameInfo.IsFF(element))
                        {
                            cDALIFrameInfo.GetFrameFirstEdge(element, out idle_time);

                            cDALIFrameInfo.GetFrameValue(element, out frame_value);

                            // Unlike the old format, gap checks here depend on the stored idle
                            // time. When GetFrameIdleTimeBeforeBegin returns false, the delta cell
                            // shows a dash and no gap limit is tested.
                            idle_time_ok = cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out delta_time);

                            cDALIFrameInfo.GetFrameName(element, out frame_name);

                            cDALIFrameInfo.GetFrameReceiverEd1OK(element, out receiver_ed1_ok, true);
                            cDALIFrameInfo.GetFrameTransmitterEd1OK(element, out transmitter_ed1_ok, true);
                            cDALIFrameInfo.GetFrameReceiverEd2OK(element, out receiver_ed2_ok);
                            cDALIFrameInfo.GetFrameTransmitterEd2OK(element, out transmitter_ed2_ok);
                            cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(element, out multi_transmitter_ed2_ok);

                            // Own frames are marked at the end by appending OWN_FRAME to the name.
                            cDALIFrameInfo.GetIsOwnFrame(element, out own_frame);

                            int? device_type_index = cGlobalProbit.GetDeviceTypeOfFrame(this.m_framestream, frame_value, line_id, true);

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                ProbitConstants.DALI.Helper2.cDALIHelper2.PrintForwardFrame(frame_value, device_type_index, out address, out data);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 13500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                            }
                            else
                            {
                                ProbitConstants.DALI.Constants.cDALIConstants.PrintForwardFrame(frame_value, device_type_index, out address, out data);

                                bool previous_frame_type_is_bb = false;
                                uint previous_frame_value = 0;
                                // Same preceding-frame lookup as the old-format forward branch,
                                // using this row's id as the starting index.
                                cGlobalProbit.GetPreviousFrame(this.m_framestream, (int)line_id, true, 10, false, ref previous_frame_type_is_bb, ref previous_frame_value);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time,
                                    ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Min_MinForwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok)
                                {
                                    transmitter_ed1_idle_ok = false;
                                    receiver_ed1_idle_ok = false;
                                }
                            }
                        }
                        else if (cDALIFrameInfo.IsBF(element))
                        {
                            // Newer-format backward frame. The decoding and limit rules are the
                            // same as for the old-format backward frame, but the fields are read
                            // through cDALIFrameInfo.
                            cDALIFrameInfo.GetFrameFirstEdge(element, out idle_time);

                            cDALIFrameInfo.GetFrameValue(element, out frame_value);

                            idle_time_ok = cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out delta_time);

                            cDALIFrameInfo.GetFrameName(element, out frame_name);

                            cDALIFrameInfo.GetFrameReceiverEd1OK(element, out receiver_ed1_ok, true);
                            cDALIFrameInfo.GetFrameTransmitterEd1OK(element, out transmitter_ed1_ok, true);
                            cDALIFrameInfo.GetFrameReceiverEd2OK(element, out receiver_ed2_ok);
                            cDALIFrameInfo.GetFrameTransmitterEd2OK(element, out transmitter_ed2_ok);
                            cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(element, out multi_transmitter_ed2_ok);

                            cDALIFrameInfo.GetIsOwnFrame(element, out own_frame);

                            // Get previous event
                            bool previous_frame_type_is_bb = false;
                            uint previous_frame_value = 0;
                            int previous_frame_index_before_change = 0;
                            // The results of this lookup choose the unknown-frame test, the gap
                            // limits, the decoder and the evaluation below.
                            int previous_frame_index = cGlobalProbit.GetPreviousFrame(this.m_framestream, (int)line_id, true, 10, false, ref previous_frame_index_before_change, ref previous_frame_type_is_bb, ref previous_frame_value);

                            bool previous_frame_is_8_bit_unknown_frame = false;

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                previous_frame_is_8_bit_unknown_frame = ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time, 10500) && idle_time_ok;
                            }
                            else
                            {
                                previous_frame_is_8_bit_unknown_frame = ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time,
                                        ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok;
                            }

                            // An overlong gap wins over decoding, exactly as in the old-format
                            // branch.
                            if (previous_frame_is_8_bit_unknown_frame)
                            {
                                const sbyte sbyte_8 = (sbyte)8;
                                frame_name = sbyte_8.ToString() + " bit unknown frame (" + frame_name + ")";

                                overwrite_cell_style = this.warning_cell;
                                overwrite_selected_cell_style = this.warning_selected_cell;
                            }

                            //---------------
                            else if (cGlobalProbit.EDITION2_MODE)
                            {
                                //-----------
                                // Device or instance

                                if (previous_frame_index >= 0 && previous_frame_index_before_change == 24)
                                {
                                    if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper3.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper4.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper5.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper6.PrintBackwardFrame(frame_value, out address, out data);
                                    }
                                }
                                else if (previous_frame_index >= 0 && previous_frame_index_before_change == 32)
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper7.PrintBackwardFrame(frame_value, out address, out data);
                                }
                                // Unknown
                                else
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper2.PrintBackwardFrame(frame_value, out address, out data);
                                }

                                // Same Edition 2 transmitter and receiver gap ranges as the
                                // old-format backward branch.
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time, 10500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                else if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 5500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time, 12400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                                else if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }

                                //-------
                                // Device or instance
                                if (previous_frame_index >= 0 && previous_frame_index_before_change == 24)
                                {
                                    if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper3.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper4.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper5.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                    else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(previous_frame_value))
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper6.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                    }
                                }
                                else if (previous_frame_index >= 0 && previous_frame_index_before_change == 32)
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper7.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, out frame_analysis);
                                }
                                // Print evaluation only for 16 bit backward frames.
                                else if (previous_frame_index >= 0 && previous_frame_index_before_change == 16)
                                {
                                    int? device_type_index_of_frame = cGlobalProbit.GetDeviceTypeOfFrame(this.m_framestream, previous_frame_value, previous_frame_index, true);

                                    ProbitConstants.DALI.Helper2.cDALIHelper2.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, device_type_index_of_frame, out frame_analysis);
                                }
                                // Unknown
                                else
                                {
                                    // Nothing
                                }
                            }
                            else
                            {
                                // Edition 1 answers use the same Ed1Min and Ed1Max window as the
                                // old-format branch.
                                ProbitConstants.DALI.Constants.cDALIConstants.PrintBackwardFrame(frame_value, out address, out data);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationMore(delta_time,
                            ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok)
                                {
                                    transmitter_ed1_idle_ok = false;
                                    receiver_ed1_idle_ok = false;
                                }
                                else if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time,
                                    ProbitConstants.DALI.Timings2.cDALITimings2.Ed1Min_MinBackwardFrameIdleTime(previous_frame_type_is_bb, previous_frame_value)) && idle_time_ok)
                                {
                                    transmitter_ed1_idle_ok = false;
                                    receiver_ed1_idle_ok = false;
                                }

                                // Device or instance
                                if (previous_frame_index >= 0 && previous_frame_index_before_change == 16)
                                {
                                    int? device_type_index_of_frame = cGlobalProbit.GetDeviceTypeOfFrame(this.m_framestream, previous_frame_value, previous_frame_index, true);

                                    ProbitConstants.DALI.Constants.cDALIConstants.PrintBackwardFrameEvaluation(frame_value, previous_frame_value, device_type_index_of_frame, out frame_analysis);
                                }
                            }
                        }
                        else if (cDALIFrameInfo.IsFF24(element))
                        {
                            // Handled the same way as the old-format tag: decoded in Edition 2,
                            // otherwise wrapped as a 24 bit frame.
                            cDALIFrameInfo.GetFrameFirstEdge(element, out idle_time);

                            cDALIFrameInfo.GetFrameValue(element, out frame_value);

                            idle_time_ok = cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out delta_time);

                            cDALIFrameInfo.GetFrameName(element, out frame_name);

                            cDALIFrameInfo.GetFrameReceiverEd1OK(element, out receiver_ed1_ok, true);
                            cDALIFrameInfo.GetFrameTransmitterEd1OK(element, out transmitter_ed1_ok, true);
                            cDALIFrameInfo.GetFrameReceiverEd2OK(element, out receiver_ed2_ok);
                            cDALIFrameInfo.GetFrameTransmitterEd2OK(element, out transmitter_ed2_ok);
                            cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(element, out multi_transmitter_ed2_ok);

                            cDALIFrameInfo.GetIsOwnFrame(element, out own_frame);

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                //-----------
                                // Device or instance
                                if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper3.PrintForwardFrame(frame_value, out address, out data);
                                }
                                else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper4.PrintForwardFrame(frame_value, out address, out data);
                                }
                                else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper5.PrintForwardFrame(frame_value, out address, out data);
                                }
                                else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(frame_value))
                                {
                                    ProbitConstants.DALI.Helper2.cDALIHelper6.PrintForwardFrame(frame_value, out address, out data);
                                }

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 13500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                            }
                            else
                            {
                                frame_name = "24 bit frame (" + frame_name + ")";
                            }
                        }
                        else if (cDALIFrameInfo.IsFF32(element))
                        {
                            // Handled the same way as the old-format 32 bit tag.
                            cDALIFrameInfo.GetFrameFirstEdge(element, out idle_time);

                            cDALIFrameInfo.GetFrameValue(element, out frame_value);

                            idle_time_ok = cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out delta_time);

                            cDALIFrameInfo.GetFrameName(element, out frame_name);

                            cDALIFrameInfo.GetFrameReceiverEd1OK(element, out receiver_ed1_ok, true);
                            cDALIFrameInfo.GetFrameTransmitterEd1OK(element, out transmitter_ed1_ok, true);
                            cDALIFrameInfo.GetFrameReceiverEd2OK(element, out receiver_ed2_ok);
                            cDALIFrameInfo.GetFrameTransmitterEd2OK(element, out transmitter_ed2_ok);
                            cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(element, out multi_transmitter_ed2_ok);

                            cDALIFrameInfo.GetIsOwnFrame(element, out own_frame);

                            if (cGlobalProbit.EDITION2_MODE)
                            {
                                ProbitConstants.DALI.Helper2.cDALIHelper7.PrintForwardFrame(frame_value, out address, out data);

                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 13500) && idle_time_ok)
                                {
                                    transmitter_ed2_idle_ok = false;
                                    multi_transmitter_ed2_idle_ok = false;
                                }
                                if (ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationLess(delta_time, 2400) && idle_time_ok)
                                {
                                    receiver_ed2_idle_ok = false;
                                }
                            }
                            else
                            {
                                frame_name = "32 bit frame (" + frame_name + ")";
                            }
                        }
                        else if (cDALIFrameInfo.IsAnyFrame(element))
                        {
                            // Catch-all for frames the earlier tests did not match. The bit count
                            // from GetFrameNumberOfBits prefixes the name and the warning style is
                            // set, while timing flags and own-frame state are still read.
                            cDALIFrameInfo.GetFrameFirstEdge(element, out idle_time);

                            sbyte number_of_bits = 0;
                            cDALIFrameInfo.GetFrameNumberOfBits(element, out number_of_bits);

                            cDALIFrameInfo.GetFrameValue(element, out frame_value);

                            idle_time_ok = cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out delta_time);

                            cDALIFrameInfo.GetFrameName(element, out frame_name);

                            frame_name = number_of_bits.ToString() + " bit unknown frame (" + frame_name + ")";

                            cDALIFrameInfo.GetFrameReceiverEd1OK(element, out receiver_ed1_ok, true);
                            cDALIFrameInfo.GetFrameTransmitterEd1OK(element, out transmitter_ed1_ok, true);
                            cDALIFrameInfo.GetFrameReceiverEd2OK(element, out receiver_ed2_ok);
                            cDALIFrameInfo.GetFrameTransmitterEd2OK(element, out transmitter_ed2_ok);
                            cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(element, out multi_transmitter_ed2_ok);

                            cDALIFrameInfo.GetIsOwnFrame(element, out own_frame);

                            // Overwrite default, since unknown ...
                            overwrite_cell_style = this.warning_cell;
                            overwrite_selected_cell_style = this.warning_selected_cell;
                        }
                        // Idle before begin
                        else if (cDALIFrameInfo.IsFE(element))
                        {
                            // Idle entries show their event time; the delta is zeroed and hidden.
                            element.GetData<ulong>("Event time", out idle_time);

                            // Set data to zero, no meaning anymore.
                            delta_time = 0;
                            idle_time_ok = false;

                            frame_name = "Idle";
                        }
                        else
                        {
                            // Other newer-format events also show their event time with a hidden
                            // delta. Bit time violations are the exception: they read an idle gap
                            // and so may show one.
                            element.GetData<ulong>("Event time", out idle_time);

                            eDALIEventTag tag = (eDALIEventTag)element.GetTag();

                            // Default values ...
                            idle_time_ok = false;

                            // SYNC
                            if (tag == eDALIEventTag.DALI_PROBIT_SYNC)
                            {
                                // First edge cannot be used. It is the event_tole +/- 1 sample point.
                                frame_name = "Sync";
                            }
                            // Idle
                            else if (tag == eDALIEventTag.DALI_PROBIT_IDLE_AFTER_SYNC)
                            {
                                frame_name = "Idle (after sync)";
                            }
                            // Power down
                            else if (tag == eDALIEventTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN)
                            {
                                frame_name = "Bus power down";
                            }
                            // System failure
                            else if (tag == eDALIEventTag.DALI_PROBIT_EVENT_SYSTEM_FAILURE)
                            {
                                frame_name = "System failure";
                            }
                            else if (tag == eDALIEventTag.DALI_PROBIT_BIT_TIME_VIOLATION)
                            {
                                // First edge cannot be used. It is the event_tole +/- 1 sample point.
                                frame_name = "Bit time violation";

                                overwrite_cell_style = this.error_cell;
                                overwrite_selected_cell_style = this.error_selected_cell;

                                // This event is the only one that can set idle_time_ok back to
                                // true, which lets the delta cell show the gap before the
                                // violation.
                                idle_time_ok = cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out delta_time);
                            }
                            else
                            {
                                frame_name = "-";
                            }
                        }
                    }

                    //------------------------------------------------------------
                    // Time string ...
                    //------------------

                    // Idle time / Clock (yello arrow or free)
                    string idle_time_string = "-";
                    // ok records whether the wall-clock path produced text. When it stays false,
                    // the bracketed internal time is used.
                    bool ok = false;

                    // Default settings ...
                    if (!this.m_settings.m_show_time_internal)
                    {
                        string time_stamp = "";
                        // Wall-clock mode needs a 'Clock' string on the element that
                        // DateTime.Parse accepts. A missing string or a parse exception falls back
                        // to the internal time.
                        if (element.GetData<string>("Clock", out time_stamp))
                        {
                            ok = true;

                            DateTime clock_time = new DateTime();
                            try
                            {
                                clock_time = DateTime.Parse(time_stamp);
                            }
                            catch
                            {
                                ok = false;
                            }

                            if (ok)
                            {
                                idle_time_string = cTime.GetClockTimeString(
                                    clock_time, this.m_settings.m_show_time_format);

                                // The format may contain 'uuu', which is replaced by the value of
                                // GetMicrosecondsOnly padded to three digits; for example 7
                                // becomes '007'.
                                if (idle_time_string.Contains("uuu"))
                                {
                                    idle_time_string = idle_time_string.Replace("uuu",
                                        cTime.GetMicrosecondsOnly(clock_time).ToString("000"));
                                }
                            }
                        }
                    }

                    if (!ok)
                    {
                        // Square brackets set internal times apart from wall-clock times. When
                        // m_show_time_internal is set, every row lands here.
                        idle_time_string = "[" + this.m_com_handler.PrintTime(idle_time) + "]";
                    }

                    //------------------
                    // Delta time
                    string delta_time_string = "-";

                    // The delta cell gets a value only when idle_time_ok is set. Otherwise it
                    // stays '-', and asterisks may still be appended to it below.
                    if (idle_time_ok)
                    {
                        // Default settings ...
                        if (this.m_settings.m_show_delta_time_limited)
                        {
                            bool limited = false;
                            // Limited mode caps the printed delta at
                            // m_show_delta_time_limit_value, and a '+' is appended when
                            // PrintTimeWithLimit reports that it limited.
                            delta_time_string = "∆ " + this.m_com_handler.PrintTimeWithLimit(delta_time, this.m_settings.m_show_delta_time_limit_value, ref limited);
                            if (limited) delta_time_string = delta_time_string + "+";
                        }
                        else
                        {
                            delta_time_string = "∆ " + this.m_com_handler.PrintTime(delta_time);
                        }
                    }

                    //------------------
                    if (cGlobalProbit.EDITION2_MODE)
                    {
                        // Multi-master mode tests the multi-master transmitter flags in place of
                        // the single transmitter flags. Each failed check adds one asterisk.
                        // Example: failed multi-master and receiver idle checks turn '∆ x' into '∆
                        // x**'.
                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                        {
                            if (!multi_transmitter_ed2_idle_ok)
                            {
                                delta_time_string = delta_time_string + "*";
                            }
                            if (!receiver_ed2_idle_ok)
                            {
                                delta_time_string = delta_time_string + "*";
                            }
                            if (!multi_transmitter_ed2_ok)
                            {
                                frame_name = frame_name + "*";
                            }
                            if (!receiver_ed2_ok)
                            {
                                frame_name = frame_name + "*";
                            }
                        }
                        else
                        {
                            if (!transmitter_ed2_idle_ok)
                            {
                                delta_time_string = delta_time_string + "*";
                            }
                            if (!receiver_ed2_idle_ok)
                            {
                                delta_time_string = delta_time_string + "*";
                            }
                            if (!transmitter_ed2_ok)
                            {
                                frame_name = frame_name + "*";
                            }
                            if (!receiver_ed2_ok)
                            {
                                frame_name = frame_name + "*";
                            }
                        }

                        //----------
                        // New specification of error messages
                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                        {
                            // Edition 2 colouring: any failed receiver check gives the error
                            // style, and failed transmitter checks alone give the warning style.
                            // With no failure, the style chosen earlier stays.
                            if (!multi_transmitter_ed2_idle_ok || !receiver_ed2_idle_ok || !multi_transmitter_ed2_ok || !receiver_ed2_ok)
                            {
                                if (!receiver_ed2_ok || !receiver_ed2_idle_ok)
                                {
                                    overwrite_cell_style = this.error_cell;
                                    overwrite_selected_cell_style = this.error_selected_cell;
                                }
                                else
                                {
                                    overwrite_cell_style = this.warning_cell;
                                    overwrite_selected_cell_style = this.warning_selected_cell;
                                }
                            }
                        }
                        else
                        {
                            if (!transmitter_ed2_idle_ok || !receiver_ed2_idle_ok || !transmitter_ed2_ok || !receiver_ed2_ok)
                            {
                                if (!receiver_ed2_ok || !receiver_ed2_idle_ok)
                                {
                                    overwrite_cell_style = this.error_cell;
                                    overwrite_selected_cell_style = this.error_selected_cell;
                                }
                                else
                                {
                                    overwrite_cell_style = this.warning_cell;
                                    overwrite_selected_cell_style = this.warning_selected_cell;
                                }
                            }
                        }
                        //----------
                    }
                    else
                    {
                        // Edition 1 appends asterisks the same way, but any failed check, receiver
                        // or transmitter, gives the error style.
                        if (!transmitter_ed1_idle_ok)
                        {
                            delta_time_string = delta_time_string + "*";
                        }
                        if (!receiver_ed1_idle_ok)
                        {
                            delta_time_string = delta_time_string + "*";
                        }
                        if (!transmitter_ed1_ok)
                        {
                            frame_name = frame_name + "*";
                        }
                        if (!receiver_ed1_ok)
                        {
                            frame_name = frame_name + "*";
                        }

                        if (!transmitter_ed1_idle_ok || !receiver_ed1_idle_ok || !transmitter_ed1_ok || !receiver_ed1_ok)
                        {
                            overwrite_cell_style = this.error_cell;
                            overwrite_selected_cell_style = this.error_selected_cell;
                        }
                    }

                    // Only newer-format branches set own_frame, so old-format rows never get this
                    // marker.
                    if (own_frame)
                    {
                        frame_name = frame_name + " " + cGlobalStrings.OWN_FRAME;
                    }

                    // The cell order must match the column headers: time, delta, name, address,
                    // data, evaluation.
                    result.Add(idle_time_string);
                    result.Add(delta_time_string);
                    result.Add(frame_name);
                    result.Add(address);
                    result.Add(data);
                    result.Add(frame_analysis);

                    return result;
                }
            }

            // Reached when no stream is attached or the row id no longer resolves to an element,
            // for example after the stream dropped it. The row then shows six dashes.
            for (int i = 0; i < cSniffer.NUM_COLUMNS; i++)
            {
                result.Add("-");
            }

            return result;
        }

        #region Events

        private void OptionsBtn_Click(object sender, EventArgs e)
        {
            this.ShowOptions();
        }

        /// <summary>
        /// Clear removes only the rows; the stream and any running recording are not affected.
        /// </summary>
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            this.Clear();
        }

        /// <summary>
        /// A Record click only starts recording. Stopping happens through the Stop button or
        /// through the StopRecording calls in SetOnline and Uninit.
        /// </summary>
        private void RecordBtn_Click(object sender, EventArgs e)
        {
            this.StartRecording();
        }

        private void StopBtn_Click(object sender, EventArgs e)
        {
            this.StopRecording();
        }

        /// <summary>
        /// Opens a file stream for this application id and switches the buttons to recording mode.
        /// Returns false if recording is already running, the dialog is cancelled, or opening
        /// fails.
        /// </summary>
        private bool StartRecording()
        {
            if (!this.m_is_recording)
            {
                bool valid_state = false;
                string filename = "";

                if (this.m_settings.m_ask_user_for_save_log)
                {
                    // The stream-lost timeout is muted on both frameworks while the modal dialog
                    // is open, and unmuted right after it closes, in reverse order.
                    cProbitFramework.Probit_MuteStreamLostTimeout(true);
                    cProbitSecondaryFramework.Probit_MuteStreamLostTimeout(true);

                    DialogResult dialog_result = this.SaveFileDlg.ShowDialog();

                    cProbitSecondaryFramework.Probit_MuteStreamLostTimeout(false);
                    cProbitFramework.Probit_MuteStreamLostTimeout(false);

                    if (dialog_result == DialogResult.OK)
                    {
                        filename = this.SaveFileDlg.FileName;
                        
                        string record_ending = "";
                        // The name is split at its last dot. An empty extension or a lone dot
                        // becomes '.xml', and any other extension is kept. Examples: 'log' becomes
                        // 'log.xml', 'log.' becomes 'log.xml', 'log.txt' stays as it is.
                        int record_ending_pos = filename.LastIndexOf(".");
                        if (record_ending_pos >= 0)
                        {
                            record_ending = filename.Substring(record_ending_pos);
                            filename = filename.Substring(0, record_ending_pos);
                        }
                        if((record_ending == "")||(record_ending == "."))
                        {
                            record_ending = ".xml";
                        }

                        filename = filename + record_ending; 
                        
                        valid_state = true;
                    }
                    else
                    {
                        // Cancel returns false without showing the invalid-file message.
                        return valid_state;
                    }
                }
                else
                {
                    // Without the dialog, cFile.GetValidFilename builds the name from the
                    // configured path and file name with '.xml' and reports whether that worked.
                    valid_state = cFile.GetValidFilename(ref filename, this.m_settings.m_log_path, this.m_settings.m_log_filename, ".xml", true);
                }

                if (valid_state)
                {
                    valid_state = false;
                    // Opening needs an attached handler. Without one, valid_state stays false and
                    // the error message is shown.
                    if (this.m_com_handler != null)
                    {
                        valid_state = this.m_com_handler.m_timestream_handler.OpenFilestream(this.m_app_id, filename, true, null);
                    }
                }

                if (valid_state)
                {
                    // Record is disabled and shown checked with its progress animation. Stop is
                    // enabled only for devices reporting a live sniffer, Options is locked so the
                    // log settings cannot change during recording, and focus moves to Stop.
                    this.m_is_recording = true;
                    this.RecordBtn.Enabled = false;
                    this.RecordBtn.Checked = true;
                    this.RecordBtn.ShowProgressAnimation = true;
                    this.StopBtn.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitWithLiveSniffer();
                    this.OptionsBtn.Enabled = false;
                    this.StopBtn.Select();
                }
                else
                {
                    cMessageBox.Show(INVALID_FILE, INVALID_FILE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                return valid_state;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Ends recording and restores the idle button layout. It has no precondition on
        /// m_is_recording, which lets Uninit and SetOnline call it unconditionally, and it returns
        /// true every time.
        /// </summary>
        private bool StopRecording()
        {
            this.m_is_recording = false;

            if (this.m_com_handler != null)
            {
                // The close is requested at the handler's current timestamp whether or not a file
                // stream is open.
                this.m_com_handler.m_timestream_handler.CloseFilestream(this.m_app_id,
                    this.m_com_handler.GetCurrentTimestamp());
            }

            // Record is re-enabled only for devices reporting a live sniffer; SetOnline may
            // override this afterwards.
            this.RecordBtn.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitWithLiveSniffer();
            this.RecordBtn.Checked = false;
            this.RecordBtn.ShowProgressAnimation = false;
            this.StopBtn.Enabled = false;
            this.OptionsBtn.Enabled = true;
            this.RecordBtn.Select();

            return true;
        }

        /// <summary>
        /// Turns a row's element into one time value and passes it to the application-wide select
        /// listener. Frames report a point between their first edge and a timeout past their last
        /// edge, and events report their own time.
        /// </summary>
        private void RaiseSelectNotification(ref cTimeElement element)
        {
            //-------------------------------
            // Backward compatibility frames
            if (cBackwardCompatibility.IsBackwardCompatibility())
            {
                eDALIFrameTag tag = (eDALIFrameTag)element.GetTag();

                if (tag == eDALIFrameTag.DALI_PROBIT_ED1_FORWARD_FRAME_RECEIVED ||
                    tag == eDALIFrameTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED ||
                    tag == eDALIFrameTag.DALI_PROBIT_ED2_FORWARD_FRAME_RECEIVED ||
                    tag == eDALIFrameTag.DALI_PROBIT_ED2_32_BIT_FORWARD_FRAME_RECEIVED ||
                    tag == eDALIFrameTag.DALI_PROBIT_ED2_BACKWARD_FRAME_RECEIVED_TIMEOUT ||
                    tag == eDALIFrameTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED_TIMEOUT)
                {
                    uint frame_value;
                    ulong first_edge;
                    ulong last_edge;
                    element.GetData<uint>("Frame", out frame_value);
                    element.GetData<ulong>("First edge", out first_edge);
                    element.GetData<ulong>("Last edge", out last_edge);

                    ulong timeout;
                    // The margin added to the last edge depends on edition and frame: rounded 2400
                    // in Edition 2, rounded 1833.3 when Ed1_Is5TEStopCondition holds, rounded 1500
                    // otherwise, and rounded 1870 for the Edition 1 timeout tag.
                    if (tag != eDALIFrameTag.DALI_PROBIT_ED1_BACKWARD_FRAME_RECEIVED_TIMEOUT)
                    {
                        if (cGlobalProbit.EDITION2_MODE)
                        {
                            timeout = last_edge + Convert.ToUInt64(cNumbers.Round(2400));
                        }
                        // Bit times more or less violated ...
                        else if (ProbitConstants.DALI.Timings2.cDALITimings2.Ed1_Is5TEStopCondition(true, frame_value))
                        {
                            timeout = last_edge + Convert.ToUInt64(cNumbers.Round(1833.3));
                        }
                        // Bit times ok, including timing advantage ...
                        else
                        {
                            timeout = last_edge + Convert.ToUInt64(cNumbers.Round(1500));
                        }
                    }
                    else
                    {
                        if (cGlobalProbit.EDITION2_MODE)
                        {
                            timeout = last_edge + Convert.ToUInt64(cNumbers.Round(2400));
                        }
                        else
                        {
                            timeout = last_edge + Convert.ToUInt64(cNumbers.Round(1870));
                        }
                    }

                    // The midpoint of first edge and timeout. Example: first edge 1000 and timeout
                    // 9000 give 5000.
                    ulong b_time = (first_edge + timeout) / 2;

                    if (cGlobalApplication.m_sniffer_time_select_notification != null)
                    {
                        cGlobalApplication.m_sniffer_time_select_notification(b_time);
                    }
                }
                // Bit-time-violation.
                else if (tag == eDALIFrameTag.DALI_PROBIT_BIT_TIME_VIOLATION)
                {
                    // Old-format bit time violations report the element time itself.
                    ulong time = element.GetTime();

                    if (cGlobalApplication.m_sniffer_time_select_notification != null)
                    {
                        cGlobalApplication.m_sniffer_time_select_notification(time);
                    }
                }
                // Power down
                else if (tag == eDALIFrameTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN)
                {
                    ulong delta_time = 0;
                    element.GetData<ulong>("Delta", out delta_time);
                    // Same time formula as the power down row in GridGetContent, so a double click
                    // selects the time shown in that row.
                    ulong time = element.GetTime() - delta_time + (ulong)cNumbers.Round(45000);

                    if (cGlobalApplication.m_sniffer_time_select_notification != null)
                    {
                        cGlobalApplication.m_sniffer_time_select_notification(time);
                    }
                }
                // System failure
                else if (tag == eDALIFrameTag.DALI_PROBIT_EVENT_SYSTEM_FAILURE)
                {
                    ulong delta_time = 0;
                    element.GetData<ulong>("Delta", out delta_time);
                    ulong time = element.GetTime() - delta_time + (ulong)cNumbers.Round(550000);

                    if (cGlobalApplication.m_sniffer_time_select_notification != null)
                    {
                        cGlobalApplication.m_sniffer_time_select_notification(time);
                    }
                }
            }
            //----------------------------------
            // Initial time stream file version.
            else
            {
                // In the newer format every frame uses the midpoint rule; there is no separate
                // margin for a timeout tag.
                if (ProbitConstants.DALI.Constants.cDALIFrameInfo.IsAnyFrame(element))
                {
                    uint frame_value;
                    ulong first_edge;
                    ulong last_edge;
                    ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameValue(element, out frame_value);
                    ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameFirstEdge(element, out first_edge);
                    ProbitConstants.DALI.Constants.cDALIFrameInfo.GetFrameLastEdge(element, out last_edge);

                    ulong timeout;

                    if (cGlobalProbit.EDITION2_MODE)
                    {
                        timeout = last_edge + Convert.ToUInt64(cNumbers.Round(2400));
                    }
                    // Bit times more or less violated ...
                    else if (ProbitConstants.DALI.Timings2.cDALITimings2.Ed1_Is5TEStopCondition(true, frame_value))
                    {
                        timeout = last_edge + Convert.ToUInt64(cNumbers.Round(1833.3));
                    }
                    // Bit times ok, including timing advantage ...
                    else
                    {
                        timeout = last_edge + Convert.ToUInt64(cNumbers.Round(1500));
                    }

                    ulong b_time = (first_edge + timeout) / 2;

                    if (cGlobalApplication.m_sniffer_time_select_notification != null)
                    {
                        cGlobalApplication.m_sniffer_time_select_notification(b_time);
                    }
                }
                // Bit-time-violation.
                else if (ProbitConstants.DALI.Constants.cDALIFrameInfo.IsFE(element))
                {
                    // Idle entries report their stored event time.
                    ulong time;
                    element.GetData<ulong>("Event time", out time);

                    if (cGlobalApplication.m_sniffer_time_select_notification != null)
                    {
                        cGlobalApplication.m_sniffer_time_select_notification(time);
                    }
                }
                else
                {
                    // Only these four event tags notify; others, such as idle after sync, send
                    // nothing.
                    eDALIEventTag tag = (eDALIEventTag)element.GetTag();

                    // Event or bus power down
                    if (tag == eDALIEventTag.DALI_PROBIT_BIT_TIME_VIOLATION ||
                        tag == eDALIEventTag.DALI_PROBIT_SYNC ||
                        tag == eDALIEventTag.DALI_PROBIT_EVENT_BUS_POWER_DOWN ||
                        tag == eDALIEventTag.DALI_PROBIT_EVENT_SYSTEM_FAILURE)
                    {
                        ulong time;
                        element.GetData<ulong>("Event time", out time);

                        if (cGlobalApplication.m_sniffer_time_select_notification != null)
                        {
                            cGlobalApplication.m_sniffer_time_select_notification(time);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Header clicks switch how the two time columns are shown. Clicks on rows (non-negative
        /// index) and on other columns do nothing here.
        /// </summary>
        private void GridView_LineClick(object sender, int grid_table_row, int grid_table_column)
        {
            if (grid_table_row < 0)
            {
                if (grid_table_column == 0)
                {
                    // Switches between wall-clock time and bracketed internal time. The change is
                    // kept in m_settings, and GridGetContent reads it for every row it builds.
                    this.m_settings.m_show_time_internal = !this.m_settings.m_show_time_internal;
                    this.UpdateColumnHeader();
                }
                else if (grid_table_column == 1)
                {
                    // Switches between the limited delta with its '+' marker and the full delta.
                    this.m_settings.m_show_delta_time_limited = !this.m_settings.m_show_delta_time_limited;
                    this.UpdateColumnHeader();
                }
            }
        }

        /// <summary>
        /// A double click reports a row's time just as SelectLine does, using the row's stored id
        /// as the stream time index. Rows with a negative id are ignored.
        /// </summary>
        private void GridView_LineDoubleClick(object sender, int grid_row, int grid_column)
        {
            cStringTable2.cRow row = null;
            if (this.GridView.GetRow(grid_row, out row) &&
                (this.m_framestream != null) &&
                (row != null) &&
                (row.m_row_id >= 0))
            {
                cTimeElement element = new cTimeElement();
                if (this.m_framestream.GetElementByTimeIndex(row.m_row_id, ref element))
                {
                    this.RaiseSelectNotification(ref element);
                }
            }
        }

        /// <summary>
        /// Sets the captions of columns 0 and 1 from the two toggles that GridGetContent also
        /// reads.
        /// </summary>
        private void UpdateColumnHeader()
        {
            // Example: m_show_time_internal true shows 'Timestamp', and m_show_delta_time_limited
            // false shows 'Idle time (full)'.
            if (this.m_settings.m_show_time_internal)
            {
                this.GridView.SetColumn(0, cSniffer.ALTERNATIVE_COLUMN_HEADER[0], null, null);
            }
            else
            {
                this.GridView.SetColumn(0, cSniffer.DEFAULT_COLUMN_HEADER[0], null, null);
            }

            if (this.m_settings.m_show_delta_time_limited)
            {
                this.GridView.SetColumn(1, cSniffer.DEFAULT_COLUMN_HEADER[1], null, null);
            }
            else
            {
                this.GridView.SetColumn(1, cSniffer.ALTERNATIVE_COLUMN_HEADER[1], null, null);
            }
        }

        #endregion

        #region Printing
        /// <summary>
        /// Page counter shared by the successive PrintEvent calls of one print job.
        /// </summary>
        private int m_print_page_nr = 0;

        private void PrintBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Print page handler. It draws grid page m_print_page_nr into the page area inset by 50
        /// units, writes the page number centred below it, and asks for another page while
        /// GetPrintedPage reports a page drawn.
        /// </summary>
        private void PrintEvent(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF page_area = g.VisibleClipBounds;
            // Negative inflation shrinks the visible area by 50 units on every side, which leaves
            // a margin and room for the page number.
            page_area.Inflate(-50, -50);
            bool page_drawed = this.GridView.GetPrintedPage(m_print_page_nr, ref g, page_area);

            RectangleF page_text_area = new RectangleF(page_area.X + page_area.Width / 2 - 50, page_area.Bottom + 5, 100, 20);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            // The label shows a one-based number, so page index 0 prints '1'.
            g.DrawString((m_print_page_nr + 1).ToString(), new Font("Arial", 7), new SolidBrush(Color.Black), page_text_area, sf);

            // The counter advances only after a drawn page, and this method does not reset it.
            if (page_drawed)
            {
                m_print_page_nr++;
            }
            e.HasMorePages = page_drawed;
        }
        #endregion

        /// <summary>
        /// Reuses the Ctrl+C path of cSniffer_KeyUp with a synthetic key event. A KeyEventArgs
        /// built from Keys.C | Keys.Control reports Control as Modifiers and C as KeyCode, which is
        /// what the handler tests.
        /// </summary>
        private void CopyBtn_Click(object sender, EventArgs e)
        {
            if (this.GridView.IsAnySelected)
            {
                this.cSniffer_KeyUp(null, new KeyEventArgs(Keys.C | Keys.Control));
            }
            else
            {
                cMessageBox.Show(NOTHING_TO_COPY, NOTHING_TO_COPY_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void GridView_SelectionChanged(object sender, bool is_any_selected)
        {
            // Copy's enabled state follows the grid selection, and the property is written only
            // when it changes.
            if (is_any_selected != this.CopyBtn.Enabled)
            {
                CopyBtn.Enabled = is_any_selected;
            }
        }

        /// <summary>
        /// Handles Ctrl+A and Ctrl+C for the control and for each child wired to it in
        /// InitializeComponent. The modifier test is exact, so Ctrl+Shift+C does nothing.
        /// </summary>
        private void cSniffer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        {
                            this.GridView.SelectAllRows();
                            break;
                        }
                    case Keys.C:
                        {
                            // Get all selected rows ...
                            List<List<string>> selected_rows = null;
                            // If no selected content is returned, the clipboard is left as it was.
                            if (this.GridView.GetSelectedRowContent(true, out selected_rows))
                            {
                                // Copy
                                string copy_clip_board = "";

                                foreach (List<string> row in selected_rows)
                                {
                                    if (row != null)
                                    {
                                        // Remove all return and new line characters ...
                                        for (int column = 0; column < row.Count; column++)
                                        {
                                            // Each cell is quoted after CR and LF are trimmed from
                                            // its ends. Cells are separated by tabs and each row
                                            // ends with CRLF. Example: cells a and b give "a", a
                                            // tab, "b" and CRLF.
                                            copy_clip_board = copy_clip_board + "\"" + row[column].Trim(new char[] { '\r', '\n' }) + "\"";

                                            if (column < row.Count - 1)
                                            {
                                                copy_clip_board = copy_clip_board + "\t";
                                            }
                                            else
                                            {
                                                copy_clip_board = copy_clip_board + "\r\n";
                                            }
                                        }
                                    }
                                }

                                // An empty result clears the clipboard rather than leaving older
                                // text in it.
                                if (string.IsNullOrEmpty(copy_clip_board))
                                {
                                    Clipboard.Clear();
                                }
                                else
                                {
                                    Clipboard.SetText(copy_clip_board);
                                }
                            }

                            break;
                        }
                }
            }
        }

        protected void InitDrawing()
        {
            // GRID APPEARANCE
            if (cCommandLine.m_sniffer_scaling != null)
            {
                float sniffer_scaling = (float)cCommandLine.m_sniffer_scaling;
            }
        }

        /// <summary>
        /// Skin changes arrive through the global cSkinDesign callback. A disposed control returns
        /// early; otherwise drawing is reinitialised and the control repainted.
        /// </summary>
        private void Control_SkinChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.InitDrawing();
            this.Invalidate();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard disposal of designer components; the skin callback is removed separately in
            // OnDispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: creates the grid and five buttons, and wires their clicks, the grid
        /// events and every KeyUp to this class. Its sizes are later changed by the constructor and
        /// LoadSetting.
        /// </summary>
        private void InitializeComponent()
        {
            this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.OptionsBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ClearBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.StopBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.RecordBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.GridView = new PelvoLia.StringTable2.cStringTable2();
            this.CopyBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.SuspendLayout();
            // 
            // SaveFileDlg
            // 
            this.SaveFileDlg.DefaultExt = "xml";
            // 
            // OptionsBtn
            // 
            this.OptionsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OptionsBtn.BackColor = System.Drawing.Color.Transparent;
            this.OptionsBtn.ButtonText = "Options";
            this.OptionsBtn.Clickable = true;
            this.OptionsBtn.EnableHoverAnimation = false;
            this.OptionsBtn.EnableMouseButtonActionByKey = true;
            this.OptionsBtn.FontSizeScale = 1F;
            this.OptionsBtn.HoverAnimationRate = 30;
            this.OptionsBtn.IsVirtualDisabled = false;
            this.OptionsBtn.Location = new System.Drawing.Point(3, 430);
            this.OptionsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OptionsBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OptionsBtn.Name = "OptionsBtn";
            this.OptionsBtn.ProgressAnimationRate = 4;
            this.OptionsBtn.ShowFocus = true;
            this.OptionsBtn.ShowProgressAnimation = false;
            this.OptionsBtn.ShowProgressAnimationVertical = false;
            this.OptionsBtn.Size = new System.Drawing.Size(60, 48);
            this.OptionsBtn.TabIndex = 1;
            this.OptionsBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OptionsBtn.TextMargin = 4;
            this.OptionsBtn.TextXOffset = 0;
            this.OptionsBtn.TextYOffset = 0;
            this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
            this.OptionsBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            // 
            // ClearBtn
            // 
            this.ClearBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.ClearBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearBtn.ButtonText = "Clear";
            this.ClearBtn.ChangeCheckStateOnClick = true;
            this.ClearBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.eCOLOR_ACTIVITY;
            this.ClearBtn.Checked = false;
            this.ClearBtn.CheckSizeOffset = 0;
            this.ClearBtn.Clickable = true;
            this.ClearBtn.EnableCheckability = false;
            this.ClearBtn.EnableHoverAnimation = false;
            this.ClearBtn.EnableMouseButtonActionByKey = true;
            this.ClearBtn.FontSizeScale = 1F;
            this.ClearBtn.HoverAnimationRate = 30;
            this.ClearBtn.IsVirtualDisabled = false;
            this.ClearBtn.Location = new System.Drawing.Point(737, 430);
            this.ClearBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ClearBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.eMEDIA_ERASE;
            this.ClearBtn.MediaSymbolYOffset = 0;
            this.ClearBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.ClearBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.ClearBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.ClearBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.ClearBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.ClearBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.ClearBtn.ProgressAnimationRate = 4;
            this.ClearBtn.ShowFocus = true;
            this.ClearBtn.ShowProgressAnimation = false;
            this.ClearBtn.ShowProgressAnimationVertical = false;
            this.ClearBtn.Size = new System.Drawing.Size(60, 48);
            this.ClearBtn.TabIndex = 5;
            this.ClearBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ClearBtn.TextMargin = 4;
            this.ClearBtn.TextXOffset = 0;
            this.ClearBtn.TextYOffset = 0;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            this.ClearBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            // 
            // StopBtn
            // 
            this.StopBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.StopBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.StopBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StopBtn.BackColor = System.Drawing.Color.Transparent;
            this.StopBtn.ButtonText = "Stop";
            this.StopBtn.ChangeCheckStateOnClick = true;
            this.StopBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.eCOLOR_ACTIVITY;
            this.StopBtn.Checked = false;
            this.StopBtn.CheckSizeOffset = 0;
            this.StopBtn.Clickable = true;
            this.StopBtn.EnableCheckability = false;
            this.StopBtn.Enabled = false;
            this.StopBtn.EnableHoverAnimation = false;
            this.StopBtn.EnableMouseButtonActionByKey = true;
            this.StopBtn.FontSizeScale = 1F;
            this.StopBtn.HoverAnimationRate = 30;
            this.StopBtn.IsVirtualDisabled = false;
            this.StopBtn.Location = new System.Drawing.Point(131, 430);
            this.StopBtn.Margin = new System.Windows.Forms.Padding(2);
            this.StopBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.eMEDIA_STILL;
            this.StopBtn.MediaSymbolYOffset = 0;
            this.StopBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.StopBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.StopBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.StopBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.StopBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.StopBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.StopBtn.ProgressAnimationRate = 2;
            this.StopBtn.ShowFocus = true;
            this.StopBtn.ShowProgressAnimation = false;
            this.StopBtn.ShowProgressAnimationVertical = false;
            this.StopBtn.Size = new System.Drawing.Size(60, 48);
            this.StopBtn.TabIndex = 3;
            this.StopBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.StopBtn.TextMargin = 4;
            this.StopBtn.TextXOffset = 0;
            this.StopBtn.TextYOffset = 0;
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            this.StopBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            // 
            // RecordBtn
            // 
            this.RecordBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.RecordBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.RecordBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RecordBtn.BackColor = System.Drawing.Color.Transparent;
            this.RecordBtn.ButtonText = "Record";
            this.RecordBtn.ChangeCheckStateOnClick = false;
            this.RecordBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.eCOLOR_NOT_OK;
            this.RecordBtn.Checked = false;
            this.RecordBtn.CheckSizeOffset = 0;
            this.RecordBtn.Clickable = true;
            this.RecordBtn.EnableCheckability = true;
            this.RecordBtn.EnableHoverAnimation = false;
            this.RecordBtn.EnableMouseButtonActionByKey = true;
            this.RecordBtn.FontSizeScale = 1F;
            this.RecordBtn.HoverAnimationRate = 30;
            this.RecordBtn.IsVirtualDisabled = false;
            this.RecordBtn.Location = new System.Drawing.Point(67, 430);
            this.RecordBtn.Margin = new System.Windows.Forms.Padding(2);
            this.RecordBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.eMEDIA_OFF;
            this.RecordBtn.MediaSymbolYOffset = 0;
            this.RecordBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.RecordBtn.Name = "RecordBtn";
            this.RecordBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.RecordBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.RecordBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.RecordBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.RecordBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.RecordBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.RecordBtn.ProgressAnimationRate = 2;
            this.RecordBtn.ShowFocus = true;
            this.RecordBtn.ShowProgressAnimation = false;
            this.RecordBtn.ShowProgressAnimationVertical = true;
            this.RecordBtn.Size = new System.Drawing.Size(60, 48);
            this.RecordBtn.TabIndex = 2;
            this.RecordBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.RecordBtn.TextMargin = 4;
            this.RecordBtn.TextXOffset = 0;
            this.RecordBtn.TextYOffset = 0;
            this.RecordBtn.Click += new System.EventHandler(this.RecordBtn_Click);
            this.RecordBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            // 
            // GridView
            // 
            this.GridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridView.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.GridView.BackColor = System.Drawing.Color.Transparent;
            this.GridView.CausesValidation = false;
            this.GridView.FontScale = 1F;
            this.GridView.HeaderHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.GridView.Location = new System.Drawing.Point(3, 3);
            this.GridView.Margin = new System.Windows.Forms.Padding(2);
            this.GridView.MinimumSize = new System.Drawing.Size(45, 38);
            this.GridView.MultiSelect = true;
            this.GridView.Name = "GridView";
            this.GridView.RowColor = System.Drawing.Color.White;
            this.GridView.RowTextColor = System.Drawing.Color.Black;
            this.GridView.SelectedRowColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridView.SelectedRowTextColor = System.Drawing.Color.White;
            this.GridView.Size = new System.Drawing.Size(794, 423);
            this.GridView.TabIndex = 0;
            this.GridView.UpdateLimiterDuration = 100;
            this.GridView.SelectionChanged += new PelvoLia.StringTable2.cStringTable2.dSelectionChangedEventHandler(this.GridView_SelectionChanged);
            this.GridView.RowClick += new PelvoLia.StringTable2.cStringTable2.dClickEventHandler(this.GridView_LineClick);
            this.GridView.RowDoubleClick += new PelvoLia.StringTable2.cStringTable2.dClickEventHandler(this.GridView_LineDoubleClick);
            this.GridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            // 
            // CopyBtn
            // 
            this.CopyBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.CopyBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.CopyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CopyBtn.BackColor = System.Drawing.Color.Transparent;
            this.CopyBtn.ButtonText = "Copy";
            this.CopyBtn.ChangeCheckStateOnClick = true;
            this.CopyBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.eCOLOR_ACTIVITY;
            this.CopyBtn.Checked = false;
            this.CopyBtn.CheckSizeOffset = 0;
            this.CopyBtn.Clickable = true;
            this.CopyBtn.EnableCheckability = false;
            this.CopyBtn.EnableHoverAnimation = false;
            this.CopyBtn.EnableMouseButtonActionByKey = true;
            this.CopyBtn.FontSizeScale = 1F;
            this.CopyBtn.HoverAnimationRate = 30;
            this.CopyBtn.IsVirtualDisabled = false;
            this.CopyBtn.Location = new System.Drawing.Point(673, 430);
            this.CopyBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CopyBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.eMEDIA_CP;
            this.CopyBtn.MediaSymbolYOffset = 0;
            this.CopyBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CopyBtn.Name = "CopyBtn";
            this.CopyBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.CopyBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.CopyBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.CopyBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.CopyBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.CopyBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.CopyBtn.ProgressAnimationRate = 4;
            this.CopyBtn.ShowFocus = true;
            this.CopyBtn.ShowProgressAnimation = false;
            this.CopyBtn.ShowProgressAnimationVertical = false;
            this.CopyBtn.Size = new System.Drawing.Size(60, 48);
            this.CopyBtn.TabIndex = 4;
            this.CopyBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.CopyBtn.TextMargin = 4;
            this.CopyBtn.TextXOffset = 0;
            this.CopyBtn.TextYOffset = 0;
            this.CopyBtn.Click += new System.EventHandler(this.CopyBtn_Click);
            this.CopyBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            // 
            // cSniffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridView);
            this.Controls.Add(this.OptionsBtn);
            this.Controls.Add(this.RecordBtn);
            this.Controls.Add(this.StopBtn);
            this.Controls.Add(this.CopyBtn);
            this.Controls.Add(this.ClearBtn);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "cSniffer";
            this.Size = new System.Drawing.Size(800, 480);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cSniffer_KeyUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
