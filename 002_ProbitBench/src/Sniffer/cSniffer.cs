/*
 * Shows DALI bus traffic from a communication handler's time stream as lines in a virtual grid,
 * and can record it to a tab-separated text log plus a raw stream file. Init registers a bus-event
 * callback. Each event is queued on the caller's thread and passed through an asynchronous
 * delegate to Control.Invoke, so SnifferInvoke adds the line on the UI thread. While recording and
 * not paused, SnifferInvoke also appends the line's text to the log. Grid lines are built from a
 * shared content delegate and a stream time index, and GridGetContent turns the element at that
 * index into five text cells when the grid asks. LoadData rebuilds the grid from the stream in one
 * pass, SelectLine and double-clicks map between times and lines, and settings move between the
 * controls, a nested holder and a config file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Globalization;
using PelvoLia.StringTable2;
using SkinDesign.PelvoLia.MediaCheckButton;
using ProbitConstants.TimeElement;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Timings;
using CommunicationHandler;
using CommunicationHandler.TimeStream;
using ConfigHandler;
using SupportLibrary.Delegates;
using SupportLibrary.File;
using SupportLibrary.Numbers;
using SupportLibrary.List;
using eDALIFrameTag = ProbitConstants.Tag.Defines.eDALIFrameTag;
using SupportLibrary.MessageBox;
using CommunicationHandler.ApplicationHandler;

namespace Sniffer
{
    public partial class cSniffer : UserControl
    {

        #region internal classes

        /// <summary>
        /// Holds the persisted sniffer settings; the outer control copies its fields to and from
        /// the controls in its private LoadSetting and StoreSetting, while this class only moves
        /// them between memory and a config file.
        /// </summary>
        private class cSnifferSetting
        {

            #region external variables

            #endregion

            #region public variables

            /// <summary>
            /// Stored control width and height; the defaults are MINIMUM_WIDTH by MINIMUM_HEIGHT,
            /// which is 480 by 320.
            /// </summary>
            public int m_width;

            public int m_height;

            /// <summary>
            /// Copied to GridView.AutoSnap when settings are applied and read back from it when
            /// they are stored.
            /// </summary>
            public bool m_auto_snap_enable;

            /// <summary>
            /// True puts the delta time to the previous element in the first column instead of the
            /// absolute first-edge time; it also selects the header set and which time-format box
            /// is checked.
            /// </summary>
            public bool m_show_delta_time;

            /// <summary>
            /// When true, StartRecording asks for the log file with a save dialog; when false it
            /// builds both file names from m_log_path and m_log_filename.
            /// </summary>
            public bool m_ask_user_for_save_log;

            public string m_log_path;

            public string m_log_filename;

            /// <summary>
            /// One width per grid column, indexed like the header arrays, and stored under the keys
            /// column_width0 to column_width4.
            /// </summary>
            public int[] m_column_width;//max. length = NUM_COLUMNS
            
            #endregion

            #region internal variables

            #endregion

            #region private variables

            /// <summary>
            /// Config keys in the fixed order that the load and store methods index them; the last
            /// entry is a prefix to which the column number is appended.
            /// </summary>
            private string[] m_parameter_name;

            #endregion

            #region constructor

            /// <summary>
            /// Allocates the width array before LoadDefaultSetting fills it, so a new object holds
            /// usable defaults even if no file is ever loaded.
            /// </summary>
            public cSnifferSetting()
            {
                //init variables
                m_column_width = new int[NUM_COLUMNS];
                m_parameter_name = new string[] { "width",
                                                  "height",
                                                  "auto_snap",
                                                  "relative_time",
                                                  "ask_for_log",
                                                  "log_path",
                                                  "log_name",
                                                  "column_width" 
                                                };

                //load default setting
                LoadDefaultSetting();
            }

            #endregion

            #region destructor

            #endregion

            #region public methods

            /// <summary>
            /// loads the default setting
            /// </summary>
            public void LoadDefaultSetting()
            {
                //set default setting
                m_width = MINIMUM_WIDTH;
                m_height = MINIMUM_HEIGHT;
                m_auto_snap_enable = true;
                m_show_delta_time = false;
                m_ask_user_for_save_log = true;
                // The default log folder is the user's Personal (documents) folder, read once when
                // the static field is initialized.
                m_log_path = DEFAULT_RECORD_FILE_PATH;
                m_log_filename = DEFAULT_RECORD_FILE_NAME;
                // Copies values instead of the array reference, so later edits to m_column_width
                // never change MINIMUM_COLUMN_WIDTH.
                for (int i = 0; i < NUM_COLUMNS; ++i)
                {
                    m_column_width[i] = MINIMUM_COLUMN_WIDTH[i];
                }
            }

            /// <summary>
            /// loads the setting from the specified file
            /// </summary>
            /// <param name="file">file path</param>
            /// <returns>true if setting is successfully loaded</returns>
            public bool LoadSetting(string file)
            {
                cConfigHandler handler = new cConfigHandler(file, true);

                //read settings
                bool result = true;
                // Every read runs because &= on bool does not short-circuit; the result is false
                // if any single key fails, while fields whose keys did read keep their new values.
                // Each out argument is overwritten even when its read fails.
                result &= handler.ReadVariable(m_parameter_name[0], out m_width);
                result &= handler.ReadVariable(m_parameter_name[1], out m_height);
                result &= handler.ReadVariable(m_parameter_name[2], out m_auto_snap_enable);
                result &= handler.ReadVariable(m_parameter_name[3], out m_show_delta_time);
                result &= handler.ReadVariable(m_parameter_name[4], out m_ask_user_for_save_log);
                result &= handler.ReadVariable(m_parameter_name[5], out m_log_path);
                result &= handler.ReadVariable(m_parameter_name[6], out m_log_filename);
                for (int i = 0; i < NUM_COLUMNS; ++i)
                {
                    // Keys are the prefix plus the index; for example "column_width" + 3 gives
                    // column_width3.
                    result &= handler.ReadVariable(m_parameter_name[7] + i, out m_column_width[i]);
                }

                // A false result does not restore defaults; the outer LoadSetting applies whatever
                // the reads left in the fields.
                return result;
            }

            /// <summary>
            /// stores the setting into the specified file
            /// </summary>
            /// <param name="file">file path</param>
            /// <returns>true if setting is successfully stored</returns>
            public bool StoreSetting(string file)
            {
                cConfigHandler handler = new cConfigHandler(file, true);

                //write setting
                bool result = true;
                // As with loading, all writes run even after one has failed, and the combined
                // result tells whether every step succeeded.
                result &= handler.WriteVariable(m_parameter_name[0], m_width);
                result &= handler.WriteVariable(m_parameter_name[1], m_height);
                result &= handler.WriteVariable(m_parameter_name[2], m_auto_snap_enable);
                result &= handler.WriteVariable(m_parameter_name[3], m_show_delta_time);
                result &= handler.WriteVariable(m_parameter_name[4], m_ask_user_for_save_log);
                result &= handler.WriteVariable(m_parameter_name[5], m_log_path);
                result &= handler.WriteVariable(m_parameter_name[6], m_log_filename);
                for (int i = 0; i < NUM_COLUMNS; ++i)
                {
                    result &= handler.WriteVariable(m_parameter_name[7] + i, m_column_width[i]);
                }
                // WriteCache runs after all WriteVariable calls, and its result is folded into the
                // return value.
                result &= handler.WriteCache();

                return result;
            }

            #endregion

            #region internal methods

            #endregion

            #region private methods


            #endregion

            #region events

            #endregion

        }

        #endregion

        #region external constants

        /// <summary>
        /// Receives a stream time, computed by RaiseSelectNotification as a frame's last edge plus
        /// the stop-bit idle time.
        /// </summary>
        public delegate void dSelectNotification(ulong time);

        /// <summary>
        /// Row capacity passed to GridView.InitGrid in the constructor; as a static field, a change
        /// affects only controls created afterwards.
        /// </summary>
        public static int NUM_SNIFFER_ROWS = 50000;

        #endregion

        #region public constants

        #endregion

        #region internal constants

        #endregion

        #region private constants

        /// <summary>
        /// Used both as the control's MinimumSize, which replaces the designer's 320 by 240, and as
        /// the default stored width and height.
        /// </summary>
        private const int MINIMUM_WIDTH = 480;
        private const int MINIMUM_HEIGHT = 320;

        /// <summary>
        /// Column count shared by the header arrays, the default widths, the stored widths and the
        /// log writer; the array initializers must match it, which the compiler checks.
        /// </summary>
        private const int NUM_COLUMNS = 5; 
        private static readonly string[] DEFAULT_COLUMN_HEADER = new string[NUM_COLUMNS] { "Time", "Frame", "Address", "Command / Data", "Evaluation" };
        /// <summary>
        /// Same as the default headers except for the first column, chosen when the time column
        /// shows the delta to the previous element.
        /// </summary>
        private static readonly string[] ALTERNATIVE_COLUMN_HEADER = new string[NUM_COLUMNS] { "Delta time", "Frame", "Address", "Command / Data", "Evaluation" };
        /// <summary>
        /// Default column widths, 745 in total, copied into the settings by LoadDefaultSetting.
        /// </summary>
        private static readonly int[] MINIMUM_COLUMN_WIDTH = new int[NUM_COLUMNS] { 120, 120, 120, 265, 120 };

        private const string INVALID_FILE = "Unable to create file or invalid file name / path.";
        private const string INVALID_FILE_CAPTION = "Sniffer error";
        private const string ADD_LINE_FAIL = "Unable to add a new line. Maybe your system is running out of memory.";
        private const string ADD_LINE_FAIL_CAPTION = "Sniffer error";
        /// <summary>
        /// Two of these are written between each pair of column texts in a log row.
        /// </summary>
        private const string LOG_SPACER = "\t";

        private const string OPTION_DIALOG_CAPTION = "Sniffer options";

        private const string PAUSE_TEXT = "Pause";
        private const string RECORD_TEXT = "Record";
        private const string STOP_TEXT = "Stop";
        private const string RESUME_TEXT = "Resume";
        private const string CLEAR_TEXT = "Clear";
        private const string OPTION_TEXT = "Options";

        #endregion

        #region private variables

        /// <summary>
        /// Created once and reused by every ShowOptions call.
        /// </summary>
        private cOptions m_option_form = new cOptions();

        private cSnifferSetting m_settings;

        /// <summary>
        /// Set by Init and cleared by Uninit; m_framestream is only non-null while this is set,
        /// which GridGetContent relies on when it calls PrintTime.
        /// </summary>
        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// ID under which Init registers the callback and under which the record filestream is
        /// opened, paused, resumed and closed.
        /// </summary>
        private byte m_app_id;
        /// <summary>
        /// Source of all grid content; it is null before Init, after Uninit, or when registering
        /// the application failed, and every reader checks for null first.
        /// </summary>
        private cTimeStream m_framestream;

        /// <summary>
        /// Event payloads passed from the callback thread to the UI thread; every access locks the
        /// queue object itself.
        /// </summary>
        private Queue<object[]> m_dali_callback_queue = new Queue<object[]>();

        /// <summary>
        /// Content delegate given to every line, created once in the constructor so that all lines
        /// share it.
        /// </summary>
        private cStringLine2.dGetContent m_get_content;

        /// <summary>
        /// Gates DaliEventCallback: events that arrive while offline are dropped before they are
        /// queued.
        /// </summary>
        private bool m_online;

        private bool m_is_recording;
        private bool m_is_pause;
        /// <summary>
        /// Text log for recording; open only between a successful StartRecording and the next
        /// StopRecording, with AutoFlush on.
        /// </summary>
        private StreamWriter m_record_logger;

        /// <summary>
        /// Called with BeginInvoke from the event callback, so the callback's thread does not wait
        /// for the UI.
        /// </summary>
        private dVoidMethod m_sniffer_callback;
        private dVoidMethod m_sniffer_invoke;
        /// <summary>
        /// Serializes SnifferCallback calls so that at most one of them is inside Control.Invoke at
        /// a time.
        /// </summary>
        private object m_sniffer_invoke_lock = new object();

        /// <summary>
        /// Time index of the oldest line kept in the grid, or -1 when none is known; SnifferInvoke
        /// compares it with the stream's first index to count how many lines to drop.
        /// </summary>
        private int m_first_line_id = -1;

        /// <summary>
        /// Set by one time-format handler just before it clears the other box, so that the other
        /// box's handler skips its body once.
        /// </summary>
        private bool m_check_sync;

        private cCell2 normal_cell;

        /// <summary>
        /// Cell style returned for odd rows by GridGetContent, while even rows use normal_cell; the
        /// constructor takes nine colors and a text alignment.
        /// </summary>
        private cCell2 normal_cell2 = new cCell2(Color.FromKnownColor(KnownColor.Control),
                                               Color.AliceBlue,
                                               Color.Black,
                                               Color.FromKnownColor(KnownColor.Control),
                                               Color.FromKnownColor(KnownColor.ActiveCaption),
                                               Color.White,
                                               Color.FromKnownColor(KnownColor.Control),
                                               Color.FromKnownColor(KnownColor.ActiveCaption),
                                               Color.White,
                                               ContentAlignment.TopLeft);

        /// <summary>
        /// Called with a time when a line is selected or double-clicked; set by Init and cleared by
        /// Uninit.
        /// </summary>
        private dSelectNotification m_select_notification;
        #endregion

        #region constructor

        /// <summary>
        /// The constructor applies the default settings, including the grid columns, before
        /// InitGrid, creates the handle, and creates the content delegate before any line can be
        /// made. It also switches the creating thread to the invariant culture, which affects all
        /// later formatting on that thread.
        /// </summary>
        public cSniffer()
        {
            //controls initialization
            InitializeComponent();

            //set culture
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            //back buffer
            DoubleBuffered = true;
            // All painting in WM_PAINT, repainting on resize and optimized double buffering are
            // set together with DoubleBuffered for flicker-free grid refreshes.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            //min. size
            MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            //init variables
            m_sniffer_callback = new dVoidMethod(SnifferCallback);
            // Both delegates are created once and reused for every event.
            m_sniffer_invoke = new dVoidMethod(SnifferInvoke);

            //create setting
            m_settings = new cSnifferSetting();
            // Fills the settings with defaults and applies them, which sets the size, the snap
            // flag, the five columns and one time-format box.
            LoadDefaultSetting();

            // Create Handle for the controls inside in order to avoid Invoke error
            try
            {
                // Control.Invoke needs a window handle, so it is created up front; a failure here
                // is ignored, and SnifferCallback's own catch absorbs later Invoke errors.
                CreateHandle();
            }
            catch
            {
            }

            //init grid
            GridView.InitGrid(NUM_SNIFFER_ROWS);
            // Must exist before CreateLine is used; LoadData and SnifferInvoke both create lines
            // through it.
            m_get_content = new cStringLine2.dGetContent(GridGetContent);

            //controls
            SetOnline(false);
        }

        #endregion

        #region destructor

        #endregion

        #region external methods

        /// <summary>
        /// Init method
        /// </summary>
        /// <param name="com_handler">communication handler</param>
        /// <param name="app_id">application (client) ID</param>
        public void Init(cCommunicationHandler com_handler, byte app_id, dSelectNotification select_notification)
        {
            //uninit first
            Uninit(false);

            // Uninit has already removed any earlier registration and stopped recording, but kept
            // the grid lines; a null handler leaves the control detached with no stream.
            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;

                //init Application Handler
                if (m_com_handler.m_application_handler.AddApplication(m_app_id,
                                                                        Defines.eCallbackMode.NONE,
                                                                        null,
                                                                        Defines.eCallbackMode.ALL,
                                                                        DaliEventCallback,
                                                                        Defines.eCallbackMode.NONE,
                                                                        null,
                                                                        Defines.eCallbackMode.NONE,
                                                                        null,
                                                                        Defines.eCallbackMode.NONE,
                                                                        null))
                {
                    //init communication
                    m_framestream = m_com_handler.m_timestream_handler.GetStream(1);
                }
                else
                {
                    // Registration failed: the handler is still kept, so a later Uninit calls
                    // RemoveApplication, but with no stream LoadData, SelectLine and SnifferInvoke
                    // do nothing.
                    m_framestream = null;
                }
            }
            else
            {
                m_com_handler = null;
                m_framestream = null;
            }

            // Stored whether or not a handler was given.
            m_select_notification = select_notification;
        }

        /// <summary>
        /// uninit method
        /// </summary>
        public void Uninit(bool clear)
        {
            //uninit communication
            StopRecording();
            // Runs after StopRecording, which needs m_com_handler and m_app_id still set to close
            // the raw filestream.
            if (m_com_handler != null)
            {
                m_com_handler.m_application_handler.RemoveApplication(m_app_id);
                m_com_handler = null;
                m_framestream = null;
            }
            // Grid lines are removed only on request; Init passes false, so a re-init keeps what
            // is shown.
            if (clear)
            {
                Clear();
            }

            //clear queue
            lock (m_dali_callback_queue)
            {
                // Drops events not yet shown, so SnifferInvoke calls still pending find an empty
                // queue and return.
                m_dali_callback_queue.Clear();
            }

            m_select_notification = null;
        }

        /// <summary>
        /// loads all data from the framestream
        /// </summary>
        public void LoadData()
        {
            //clear
            Clear();

            //copy content to grid view
            if (m_framestream != null)
            {
                // Walks the stream by zero-based position; each element also yields its time
                // index, which becomes the line ID.
                int stream_size = m_framestream.GetLength();
                m_first_line_id = -1;
                cTimeElement element = new cTimeElement();
                int line_id = 0;
                for (int i = 0; i < stream_size; ++i)
                {
                    if (m_framestream.GetElementByZeroIndex(i, out line_id, out element))
                    {
                        eDALIFrameTag type = (eDALIFrameTag)element.GetTag();

                        // Packet start and end markers are never shown, so the grid can hold fewer
                        // lines than the stream has elements.
                        if (type != eDALIFrameTag.START_OF_PACKET && type != eDALIFrameTag.END_OF_PACKET)
                        {
                            // Records the time index of the first displayed element, the base that
                            // SnifferInvoke later compares with the stream's first index.
                            if (m_first_line_id == -1)
                            {
                                m_first_line_id = line_id;
                            }
                            cStringLine2 line = CreateLine(line_id);
                            GridView.AddLine(ref line, false);
                        }
                    }
                }
                GridView.TrimList();
            }
        }

        /// <summary>
        /// loads data from the framestream from start_time to start_time + duration
        /// </summary>
        /// <param name="start_time">starting time (in picoseconds)</param>
        /// <param name="duration">duration time (in picoseconds)</param>
        public void LoadData(long start_time, long duration)
        {
            //clear
            Clear();

            //copy content to grid view
            if (m_framestream != null)
            {
                int stream_size = m_framestream.GetLength();
                // Both ends are converted to unsigned before the lookup, so start_time and
                // start_time + duration must not be negative, or Convert.ToUInt64 throws
                // OverflowException.
                int start_index = m_framestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));
                int stop_index = m_framestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time + duration));

                // Clamps both positions into 0 to stream_size - 1; with 100 elements a start of -1
                // becomes 0 and a stop of 150 becomes 99, and the loop then includes both ends.
                if (start_index < 0)
                    start_index = 0;
                if (start_index >= stream_size)
                    start_index = stream_size - 1;

                if (stop_index < 0)
                    stop_index = 0;
                if (stop_index >= stream_size)
                    stop_index = stream_size - 1;

                // Reset because the range may begin after the first element of the stream.
                m_first_line_id = -1;
                cTimeElement element = new cTimeElement();
                int line_id = 0;
                for (int i = start_index; i <= stop_index; ++i)
                {
                    if (m_framestream.GetElementByZeroIndex(i, out line_id, out element))
                    {
                        eDALIFrameTag type = (eDALIFrameTag)element.GetTag();

                        if (type != eDALIFrameTag.START_OF_PACKET && type != eDALIFrameTag.END_OF_PACKET)
                        {
                            if (m_first_line_id == -1)
                            {
                                m_first_line_id = line_id;
                            }
                            cStringLine2 line = CreateLine(line_id);
                            GridView.AddLine(ref line, false);
                        }
                    }
                }
                GridView.TrimList();
            }
        }

        /// <summary>
        /// loads default setting
        /// </summary>
        public void LoadDefaultSetting()
        {
            //set default setting
            m_settings.LoadDefaultSetting();

            //update setting
            LoadSetting();
        }

        /// <summary>
        /// loads setting from the specified file
        /// </summary>
        /// <param name="file">the file path</param>
        public void LoadSetting(string file)
        {
            //read settings
            m_settings.LoadSetting(file);

            //update setting
            LoadSetting();
        }

        /// <summary>
        /// stores the setting into the specified file
        /// </summary>
        /// <param name="file">the file path</param>
        public void StoreSetting(string file)
        {
            //update setting
            StoreSetting();
            
            //write settings
            m_settings.StoreSetting(file);
        }

        /// <summary>
        /// shows the options dialog
        /// </summary>
        public void ShowOptions()
        {
            //extern settings
            m_option_form.Text = OPTION_DIALOG_CAPTION;

            //intern settings
            m_option_form.m_ask_user_for_save_log = m_settings.m_ask_user_for_save_log;
            // The form is reused, so it is refilled from the current settings before each showing.
            m_option_form.m_log_path = m_settings.m_log_path;
            m_option_form.m_log_filename = m_settings.m_log_filename;

            //show dialog
            if (m_option_form.ShowDialog() == DialogResult.OK)
            {
                //get
                m_settings.m_ask_user_for_save_log = m_option_form.m_ask_user_for_save_log;
                // Only the three log-related fields are edited in the dialog, and they are copied
                // back only on OK, so Cancel leaves the settings unchanged.
                m_settings.m_log_path = m_option_form.m_log_path;
                m_settings.m_log_filename = m_option_form.m_log_filename;
            }
        }

        /// <summary>
        /// clears the grid view
        /// </summary>
        public void Clear()
        {
            GridView.ClearLines();
            // Resetting to -1 lets the next shown line set a new base; otherwise SnifferInvoke
            // would count dropped lines from a base that is no longer in the grid.
            m_first_line_id = -1;
        }

        /// <summary>
        /// sets online flag
        /// </summary>
        /// <param name="online">online flag</param>
        public void SetOnline(bool online)
        {
            //get new state
            if ((m_online != online) ||
                ((!online)))
            {
                // The block runs on any change and on every call with false, so going offline
                // always stops recording again and resets the buttons, even if the control was
                // already offline.
                m_online = online;

                // Both branches stop any recording and reset all buttons; the only difference is
                // that Record is enabled only when online.
                if (m_online)
                {
                    //set controls
                    StopRecording();
                    RecordBtn.MediaState = cMediaCheckButton.eMediaState.Record;
                    RecordBtn.Text = RECORD_TEXT;
                    RecordBtn.Enabled = true;
                    PauseBtn.MediaState = cMediaCheckButton.eMediaState.Pause;
                    PauseBtn.Text = PAUSE_TEXT;
                    PauseBtn.Enabled = false;
                    StopBtn.MediaState = cMediaCheckButton.eMediaState.Stop;
                    StopBtn.Text = STOP_TEXT;
                    StopBtn.Enabled = false;
                    ClearBtn.MediaState = cMediaCheckButton.eMediaState.Delete;
                    ClearBtn.Text = CLEAR_TEXT;
                    ClearBtn.Enabled = true;
                    OptionsBtn.Text = OPTION_TEXT;
                    OptionsBtn.Enabled = true;
                }
                else
                {
                    //set controls
                    StopRecording();
                    // StopRecording has just enabled Record; this line disables it again while
                    // offline.
                    RecordBtn.MediaState = cMediaCheckButton.eMediaState.Record;
                    RecordBtn.Text = RECORD_TEXT;
                    RecordBtn.Enabled = false;
                    PauseBtn.MediaState = cMediaCheckButton.eMediaState.Pause;
                    PauseBtn.Text = PAUSE_TEXT;
                    PauseBtn.Enabled = false;
                    StopBtn.MediaState = cMediaCheckButton.eMediaState.Stop;
                    StopBtn.Text = STOP_TEXT;
                    StopBtn.Enabled = false;
                    ClearBtn.MediaState = cMediaCheckButton.eMediaState.Delete;
                    ClearBtn.Text = CLEAR_TEXT;
                    ClearBtn.Enabled = true;
                    OptionsBtn.Text = OPTION_TEXT;
                    OptionsBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// selects the line around time value
        /// </summary>
        /// <param name="time">current time</param>
        /// <param name="increment">increment flag</param>
        /// <param name="raise_bitscope_select_notification">raise bit scope select notification</param>
        public void SelectLine(UInt64 time, bool increment, bool raise_bitscope_select_notification)
        {
            if (m_framestream != null)
            {
                int new_id;
                int default_id = 0;
                // default_id is a lower bound returned by the stream lookup, and a result below it
                // is raised to it.
                new_id = m_framestream.GetTimeIndexOfTime(time, out default_id);
                if (new_id < default_id)
                {
                    new_id = default_id;
                }

                cTimeElement element = new cTimeElement();
                if (m_framestream.GetElementByTimeIndex(new_id, out element))
                {
                    UInt64 current_time = element.GetTime();
                    // With increment set and the found element not later than the requested time,
                    // the next index is shown instead; for example an element at 500 with a
                    // request for 500 moves on by one. If no next element exists, nothing scrolls.
                    if (current_time <= time && increment != false)
                    {
                        new_id++;
                        if (m_framestream.GetElementByTimeIndex(new_id, out element))
                        {
                            // Grid line IDs are stream time indices, so the index can be used
                            // directly to find the line.
                            GridView.GoToLineByLineID(new_id, eScrollAlignment2.CENTER, true, 0);
                        }
                    }
                    else
                    {
                        GridView.GoToLineByLineID(new_id, eScrollAlignment2.CENTER, true, 0);
                    }

                    // The element passed on is the last one fetched, which after a successful step
                    // forward is the next element.
                    if (raise_bitscope_select_notification)
                    {
                        RaiseSelectNotification(ref element);
                    }
                }
            }
        }

        #endregion

        #region internal methods

        #endregion

        #region private methods

        /// <summary>
        /// loads internal setting variables
        /// </summary>
        private void LoadSetting()
        {
            //load size
            Width = m_settings.m_width;
            Height = m_settings.m_height;

            //load snap setting
            GridView.AutoSnap = m_settings.m_auto_snap_enable;

            //load header and size format
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; ++i)
            {
                // The first loop overwrites the headers and widths of columns the grid already
                // has, and the second adds any that are missing: a grid with 3 columns gets
                // columns 0 to 2 updated and 3 and 4 added, and an empty grid gets all five added.
                if (m_settings.m_show_delta_time)
                {
                    GridView.SetColumn(i, ALTERNATIVE_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
                else
                {
                    GridView.SetColumn(i, DEFAULT_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
            }
            for (int i = GridView.GetColumnsNumber(); i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; ++i)
            {
                if (m_settings.m_show_delta_time)
                {
                    GridView.AddColumn(ALTERNATIVE_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
                else
                {
                    GridView.AddColumn(DEFAULT_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
            }

            //show time format options
            if (m_settings.m_show_delta_time)
            {
                // Only one box is set here; if that raises its ValueChanged, the handler clears
                // the other box and refreshes the headers.
                TimeFormatDeltaCheck.Checked = true;
            }
            else
            {
                TimeFormatAbsCheck.Checked = true;
            }
        }



        /// <summary>
        /// stores internal setting variables
        /// </summary>
        private void StoreSetting()
        {
            //size
            m_settings.m_width = Width;
            // The current size, snap flag, widths and time format are captured so the public
            // StoreSetting can write them.
            m_settings.m_height = Height;
            
            //snap
            m_settings.m_auto_snap_enable = GridView.AutoSnap;

            //size format
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; ++i)
            {
                string header = "";
                int size = 0;
                // Widths are taken only for columns the grid reports successfully; the others keep
                // their previous stored value.
                if (GridView.GetColumn(i, out header, out size))
                {
                    m_settings.m_column_width[i] = size;
                }
            }

            //time format option
            m_settings.m_show_delta_time = TimeFormatDeltaCheck.Checked;
        }

        /// <summary>
        /// Create a new line using call back function pointing
        /// to an array of contents.
        /// </summary>
        /// <param name="line_id">line id of framestream</param>
        /// <returns>new created string_line object</returns>
        private cStringLine2 CreateLine(int line_id)
        {
            // The line holds the content delegate and the stream time index; its cell text comes
            // from GridGetContent when needed, not at creation.
            return new cStringLine2(m_get_content, line_id);
        }

        /// <summary>
        /// updates column view in the time format change
        /// </summary>
        private void UpdateColumnView()
        {
            //load header and size format
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; ++i)
            {
                // Unlike LoadSetting, existing columns get only a new header and keep their
                // current width, so switching the time format leaves the widths as they are;
                // missing columns are still added with the stored widths.
                if (m_settings.m_show_delta_time)
                {
                    GridView.SetColumn(i, ALTERNATIVE_COLUMN_HEADER[i]);
                }
                else
                {
                    GridView.SetColumn(i, DEFAULT_COLUMN_HEADER[i]);
                }
            }
            for (int i = GridView.GetColumnsNumber(); i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; ++i)
            {
                if (m_settings.m_show_delta_time)
                {
                    GridView.AddColumn(ALTERNATIVE_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
                else
                {
                    GridView.AddColumn(DEFAULT_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
            }
        }

        #endregion

        #region events

        #endregion
        
        #region event handlers

        /// <summary>
        /// Dali (Application) event callback
        /// </summary>
        /// <param name="object">SnifferData object. Contents:
        ///              [0]: line_id
        ///              [1]: cTimeElement element
        ///              [2]: event_id</param>
        private void DaliEventCallback(object[] o)
        {
            // Events that arrive while offline are dropped here, so they never reach the queue.
            if (!m_online)
            {
                return;
            }

            lock (m_dali_callback_queue)
            {
                // Enqueued under the lock, because SnifferInvoke dequeues on the UI thread.
                m_dali_callback_queue.Enqueue(o);
            }

            if (m_sniffer_callback != null)
            {
                // The asynchronous delegate call runs SnifferCallback on a thread-pool thread, so
                // this callback returns without waiting for the UI. One queued event means one
                // scheduled SnifferCallback, which keeps queue items and UI passes in step.
                m_sniffer_callback.BeginInvoke(null, null);
            }
        }

        /// <summary>
        /// Runs SnifferInvoke on the control's thread with a blocking Control.Invoke.
        /// </summary>
        private void SnifferCallback()
        {
            if (m_sniffer_invoke != null)
            {
                // Only one pool thread at a time waits in Invoke, and the others wait on this
                // lock; events still appear in arrival order because SnifferInvoke always takes
                // the oldest queued item.
                lock (m_sniffer_invoke_lock)
                {
                    try
                    {
                        // Exceptions, for example once the handle is gone, are swallowed; the
                        // queued item then stays until a later SnifferInvoke or Uninit removes it.
                        Invoke(m_sniffer_invoke);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and takes exactly one queued payload per call.
        /// </summary>
        private void SnifferInvoke()
        {
            object[] o = null;
            lock (m_dali_callback_queue)
            {
                // The queue can be empty when Uninit cleared it while calls were still pending.
                if (m_dali_callback_queue.Count > 0)
                {
                    o = m_dali_callback_queue.Dequeue();
                }
            }

            if (o == null)
            {
                return;
            }


            //get exchange data
            if (m_framestream != null)
            {
                //get exchange data
                int line_id = (int)o[0];
                // o[0] is the line ID, o[1] the element and o[2] the index used to build the grid
                // line; the casts assume this layout.
                cTimeElement element = (cTimeElement)o[1];
                int index = (int)o[2];

                // Payloads with a negative line ID are ignored.
                if (line_id >= 0)
                {
                    //check content
                    eDALIFrameTag type = (eDALIFrameTag)element.GetTag();

                    // Packet markers are skipped as in LoadData, so the live and the reloaded view
                    // show the same kinds of elements.
                    if (type == eDALIFrameTag.START_OF_PACKET || type == eDALIFrameTag.END_OF_PACKET)
                    {
                        return;
                    }

                    //set first id if no last yet
                    if (m_first_line_id == -1)
                    {
                        // When the grid has no base yet, the first shown payload becomes it.
                        m_first_line_id = index;
                    }

                    //clear old lines
                    int first_time_index = m_framestream.GetFirstElementTimeIndex();
                    // When the stream has dropped old elements, as many of the oldest grid lines
                    // are removed; for example a base of 100 and a first stream index of 130
                    // clears 30 lines and moves the base to 130.
                    if (first_time_index > m_first_line_id)
                    {
                        GridView.ClearLines(first_time_index - m_first_line_id);
                        m_first_line_id = first_time_index;
                    }

                    //create new line object from data and add to grid view
                    cStringLine2 l = CreateLine(index);
                    GridView.AddLine(ref l, true);

                    //recording
                    if (m_is_recording && !m_is_pause && m_record_logger != null)
                    {
                        string str = "";
                        cCell2 c = null;
                        // The log row reuses GridGetContent with row 0, so its text matches the
                        // grid cells; at most NUM_COLUMNS texts are joined with two tabs between
                        // them, so "a", "b", "c" gives a, two tabs, b, two tabs, c.
                        List<string> list = GridGetContent(0, line_id, out c);
                        for (int i = 0; i < NUM_COLUMNS && i < list.Count; ++i)
                        {
                            if (i > 0)
                            {
                                str += LOG_SPACER + LOG_SPACER;
                            }
                            str += list[i];
                        }

                        // AutoFlush is on, so each row reaches the file as soon as it is written.
                        m_record_logger.WriteLine(str);
                    }
                }
            }
        }


        /// <summary>
        /// Delegate for the GridView control, which specifies the method
        /// used to retrieve the contents to be displayed in each cell.
        /// </summary>
        /// <param name="row">The row for which the content
        /// is to be displayed.</param>
        /// <param name="line_id">The framestream line ID which contains
        /// the content.</param>
        /// <param name="cell">cCell2 objetc containing cell properties</param>
        private List<string> GridGetContent(int row, int line_id, out cCell2 cell)
        {
            // This alternates the colors of the rows in GridView
            if (row % 2 == 0)
                cell = this.normal_cell;
            else
                cell = this.normal_cell2;

            // Check if the GridView was already initialized
            if (m_framestream != null)
            {
                // Looked up by time index, the same value the line was created with.
                cTimeElement element = new cTimeElement();
                if (m_framestream.GetElementByTimeIndex(line_id, out element))
                {
                    //set defaults
                    String frame = "-";
                    // Any field that a branch does not fill stays "-".
                    String address = "-";
                    String command = "-";
                    String evaluation = "-";
                    UInt32 frame_value = 0;
                    UInt64 delta_value = 0;
                    UInt64 first_edge = 0;
                    UInt64 last_edge = 0;

                    //gather data depening on package type
                    eDALIFrameTag tag = (eDALIFrameTag)element.GetTag();
                    // Forward and backward frames read the same five data fields by name; the time
                    // column later uses either Delta or First edge.
                    if (tag == eDALIFrameTag.FORWARD_24_FRAME)
                    {
                        element.GetData("Frame", out frame_value);
                        element.GetData("Delta", out delta_value);
                        element.GetData("Name", out command);
                        element.GetData("First edge", out first_edge);
                        element.GetData("Last edge", out last_edge);
                        // Adds the rounded stop-bit idle time for this frame value to the last
                        // edge.
                        last_edge += Convert.ToUInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(frame_value)));

                        //check for Extended command
                        int? device_type = null;
                        // For an application extended command, the scan looks back up to nine time
                        // indices for a forward frame that enables a device type, and the result
                        // is passed to PrintForwardFrame.
                        if (cDALIConstants.IsApplicationExtendedCommand(Convert.ToUInt16(frame_value & 0xFFFFu)))
                        {
                            cTimeElement prev_element = new cTimeElement();
                            UInt32 prev_frame_value = 0;
                            bool got_frame = false;
                            for (int i = 1; i < 10; ++i)
                            {
                                // Elements that are not forward frames are skipped without ending
                                // the scan.
                                if (m_framestream.GetElementByTimeIndex(line_id - i, out prev_element) &&
                                    (eDALIFrameTag)prev_element.GetTag() == eDALIFrameTag.FORWARD_24_FRAME)
                                {
                                    prev_element.GetData("Frame", out prev_frame_value);
                                    // The scan stops at a device-type enable, at a frame that is
                                    // not an extended command, at a second matching extended
                                    // command, or at one whose low byte differs, so one earlier
                                    // extended command with the same low byte may be passed over.
                                    // Example: index 19 repeats the command, 18 is a backward
                                    // frame and 17 enables a device type, so device_type comes
                                    // from 17. device_type holds whatever the last
                                    // IsEnableDeviceType call left in it.
                                    if (cDALIConstants.IsEnableDeviceType(Convert.ToUInt16(prev_frame_value & 0xFFFFu), out device_type) ||
                                        !cDALIConstants.IsApplicationExtendedCommand(Convert.ToUInt16(prev_frame_value & 0xFFFFu)) ||
                                        got_frame ||
                                        (prev_frame_value & 0xFF) != (frame_value & 0xFF))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        got_frame = true;
                                    }
                                }
                            }
                        }

                        //print frame
                        cDALIConstants.PrintForwardFrame(frame_value, out frame, out address, device_type);
                    }
                    else if (tag == eDALIFrameTag.BACKWARD_8_FRAME)
                    {
                        element.GetData("Frame", out frame_value);
                        element.GetData("Delta", out delta_value);
                        element.GetData("Name", out command);
                        element.GetData("First edge", out first_edge);
                        element.GetData("Last edge", out last_edge);
                        last_edge += Convert.ToUInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(frame_value)));

                        // print backward frame
                        cDALIConstants.PrintBackwardFrame((Byte)frame_value, out frame, out address);

                        // get previus frame value
                        cTimeElement prev_element = new cTimeElement();
                        UInt32 prev_frame_value = 0;
                        bool got_prev_frame_value = false;
                        // Finds the nearest forward frame within the nine previous time indices;
                        // the evaluation compares the answer with it and stays "-" if none is
                        // found.
                        for (int i = 1; i < 10; ++i)
                        {
                            if (m_framestream.GetElementByTimeIndex(line_id - i, out prev_element) &&
                                (eDALIFrameTag)prev_element.GetTag() == eDALIFrameTag.FORWARD_24_FRAME)
                            {
                                prev_element.GetData("Frame", out prev_frame_value);
                                got_prev_frame_value = true;
                                break;
                            }
                        }

                        // evaluate backwardframe
                        if (got_prev_frame_value)
                        {
                            cDALIConstants.PrintBackwardFrameEvaluation(frame_value, prev_frame_value, out evaluation);
                        }
                    }
                    else if (tag == eDALIFrameTag.PACKET_PAUSE_IDLE)
                    {
                        // Pause entries take their time from the element itself instead of a First
                        // edge field.
                        element.GetData("Delta", out delta_value);
                        first_edge = element.GetTime();
                        command = "Idle";
                    }
                    else if (tag == eDALIFrameTag.PACKET_PAUSE_SHORTAGE)
                    {
                        element.GetData("Delta", out delta_value);
                        first_edge = element.GetTime();
                        command = "Shortage";
                    }
                    else if (tag == eDALIFrameTag.FRAMING_ERROR)
                    {
                        // Framing errors show no frame or address, only the timing and the text.
                        element.GetData("Delta", out delta_value);
                        element.GetData("First edge", out first_edge);
                        element.GetData("Last edge", out last_edge);
                        command = "Framing Error";
                    }
                    else
                    {
                        command = "-";
                    }

                    //create string for the time difference to the previous line
                    string time_diff = "-";
                    // m_com_handler is non-null here because m_framestream is only set while a
                    // handler is attached; the returned list has the order time, command name,
                    // frame text, address text, evaluation.
                    if (m_settings.m_show_delta_time)
                    {
                        time_diff = m_com_handler.PrintTime(delta_value);
                    }
                    else
                    {
                        time_diff = m_com_handler.PrintTime(first_edge);
                    }

                    //return string list
                    return cList<string>.CreateList(time_diff,
                                                 command,
                                                 frame,
                                                 address,
                                                 evaluation);
                }
            }

            //error
            return cList<string>.CreateList("-",
                                                 "-",
                                                 "-",
                                                 "-",
                                                 "-");
        }

        /// <summary>
        /// show/hide time format rating changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void TimeFormatAbsCheck_ValueChanged(object sender, EventArgs e)
        {
            // Makes the two boxes act as a pair: after the body runs, Abs is checked, Delta is
            // cleared and the columns show absolute times.
            if (!m_check_sync)
            {
                TimeFormatAbsCheck.Checked = true;

                // m_check_sync becomes true only if Delta was checked, the case in which clearing
                // it changes its value; Delta's handler then sees the flag and skips its body.
                m_check_sync = TimeFormatDeltaCheck.Checked;
                TimeFormatDeltaCheck.Checked = false;

                m_settings.m_show_delta_time = false;

                UpdateColumnView();
            }
            // Always reset, so a flag left set when no partner handler ran cannot suppress the
            // next real click.
            m_check_sync = false;
        }

        /// <summary>
        /// show/hide time format voltage changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void TimeFormatDeltaCheck_ValueChanged(object sender, EventArgs e)
        {
            if (!m_check_sync)
            {
                TimeFormatDeltaCheck.Checked = true;

                // Mirrors the Abs handler: the flag is set only if Abs was checked, so Abs's
                // handler skips its body once.
                m_check_sync = TimeFormatAbsCheck.Checked;
                TimeFormatAbsCheck.Checked = false;

                // Switches the first column to the delta to the previous element; the grid shows
                // it once the headers are refreshed and its cells redrawn.
                m_settings.m_show_delta_time = true;

                UpdateColumnView();
            }
            m_check_sync = false;
        }

        /// <summary>
        /// On options button pressed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void OptionsBtn_Click(object sender, EventArgs e)
        {
            //show options
            ShowOptions();
        }

        /// <summary>
        /// On clear button pressed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            //clear grid view
            Clear();
        }

        /// <summary>
        /// On record button pressed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void RecordBtn_Click(object sender, EventArgs e)
        {
            //start
            StartRecording();
        }

        /// <summary>
        /// On stop button pressed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void StopBtn_Click(object sender, EventArgs e)
        {
            //stop recording
            StopRecording();
        }

        /// <summary>
        /// On pause button pressed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void PauseBtn_Click(object sender, EventArgs e)
        {
            PauseRecording();
        }

        /// <summary>
        /// starts the recording
        /// </summary>
        /// <returns>false if recording could not be started</returns>
        private bool StartRecording()
        {
            // A second start while recording does nothing and returns false.
            if (!m_is_recording)
            {
                //get file
                bool file_ok = false;
                string filename = "";
                string rawfilename = "";
                if (m_settings.m_ask_user_for_save_log)
                {
                    //get filename from file dialog
                    if (m_com_handler != null)
                    {
                        // The stream-lost timeout is muted only while the modal save dialog is
                        // open and is unmuted right after, whatever the result.
                        m_com_handler.MuteStreamLostTimeout(true);
                    }
                    DialogResult save_result = SaveFileDlg.ShowDialog();
                    if (m_com_handler != null)
                    {
                        m_com_handler.MuteStreamLostTimeout(false);
                    }

                    if (save_result == DialogResult.OK)
                    {
                        filename = SaveFileDlg.FileName;

                        //get extension
                        bool found_extension = false;
                        string ext = "";

                        //get extension from file name
                        while (filename.Length > 0 && !found_extension)
                        {
                            // Moves characters from the end of the name into ext until a dot is
                            // found; for run.log ext becomes ".log" and filename "run". A name
                            // with no dot is used up entirely, leaving found_extension false.
                            ext = filename[filename.Length - 1] + ext;

                            if (filename[filename.Length - 1] == '.')
                            {
                                filename = filename.Substring(0, filename.Length - 1);
                                found_extension = true;
                            }
                            else
                            {
                                filename = filename.Substring(0, filename.Length - 1);
                            }
                        }

                        //correct extension
                        if (ext == "" || ext == ".")
                        {
                            // A name ending in a dot, such as "run.", gets ".txt"; the raw file is
                            // always the base name plus ".xml", and a chosen ".xml" extension is
                            // rejected because both files would have the same name.
                            ext = DEFAULT_RECORD_EXTENSION;
                        }

                        //get raw filename
                        rawfilename = filename + DEFAULT_RECORD_RAW_EXTENSION;

                        //append extension to filename
                        filename = filename + ext;

                        //ok?
                        file_ok = found_extension && rawfilename != filename;
                    }
                    else
                    {
                        // Cancelling the dialog returns false without showing the error box.
                        return file_ok;
                    }
                }
                else
                {
                    //get filename from setting
                    file_ok = cFile.GetValidFilename(ref filename, ref rawfilename, m_settings.m_log_path, m_settings.m_log_filename, DEFAULT_RECORD_EXTENSION, DEFAULT_RECORD_RAW_EXTENSION, true);
                }

                // The raw filestream is opened first, and the text log only if that succeeds; with
                // no handler file_ok stays false and the error box is shown.
                if (file_ok)
                {
                    //open file
                    file_ok = false;
                    try
                    {
                        //make raw directory
                        if (m_com_handler != null && m_com_handler.m_timestream_handler.OpenFilestream(m_app_id, rawfilename, true, null))
                        {
                            //open log file
                            m_record_logger = File.CreateText(filename);
                            // AutoFlush makes every WriteLine in SnifferInvoke reach the file at
                            // once.
                            m_record_logger.AutoFlush = true;
                            file_ok = true;
                        }
                    }
                    catch
                    {
                        // On an exception, both outputs that may have been opened are closed
                        // again.
                        if (m_com_handler != null)
                        {
                            m_com_handler.m_timestream_handler.CloseFilestream(m_app_id);
                        }
                        if (m_record_logger != null)
                        {
                            m_record_logger.Close();
                        }
                        file_ok = false;
                    }
                }

                //check for correct file path and valid file name
                if (!file_ok)
                {
                    //error
                    cMessageBox.Show(INVALID_FILE, INVALID_FILE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    //update button
                    m_is_recording = true;
                    // Pause and Stop become usable, while Record and Options stay locked until
                    // StopRecording.
                    m_is_pause = false;
                    RecordBtn.Enabled = false;
                    RecordBtn.ShowProgressAnimation = true;
                    StopBtn.Enabled = true;
                    PauseBtn.Enabled = true;
                    PauseBtn.MediaState = cMediaCheckButton.eMediaState.Pause;
                    PauseBtn.Text = PAUSE_TEXT;
                    OptionsBtn.Enabled = false;

                    //focus on pause button
                    PauseBtn.Select();
                }

                return file_ok;
            }

            return false;
        }

        /// <summary>
        /// Stops recording
        /// </summary>
        /// <returns>true if successfull</returns>
        private bool StopRecording()
        {
            //stop recording
            m_is_recording = false;
            // Runs fully even when not recording: the flags are cleared, the filestream close is
            // sent and the buttons reset, which is why Uninit and SetOnline call it
            // unconditionally.
            m_is_pause = false;

            //close file
            if (m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id);
            }
            if (m_record_logger != null)
            {
                // Flushed and closed, then set to null so that SnifferInvoke's null check stops
                // further writes.
                m_record_logger.Flush();
                m_record_logger.Close();
                m_record_logger = null;
            }

            //update button
            RecordBtn.Enabled = true;
            RecordBtn.ShowProgressAnimation = false;
            StopBtn.Enabled = false;
            PauseBtn.Enabled = false;
            PauseBtn.MediaState = cMediaCheckButton.eMediaState.Pause;
            PauseBtn.Text = PAUSE_TEXT;
            OptionsBtn.Enabled = true;

            //focus on record button
            RecordBtn.Select();

            // Always true.
            return true;
        }

        /// <summary>
        /// pauses the recording or resumes it
        /// </summary>
        /// <returns>false if nothing changed</returns>
        private bool PauseRecording()
        {
            // Toggles pause: while paused the raw filestream is paused and SnifferInvoke skips the
            // text log, but lines still appear in the grid.
            if (m_is_recording)
            {
                if (!m_is_pause)
                {
                    m_is_pause = true;

                    //flush buffer
                    if (m_com_handler != null)
                    {
                        m_com_handler.m_timestream_handler.PauseFilestream(m_app_id);
                    }

                    //update button
                    RecordBtn.ShowProgressAnimation = false;
                    // While paused the Pause button shows a play icon and the Resume text.
                    PauseBtn.MediaState = cMediaCheckButton.eMediaState.Play;
                    PauseBtn.Text = RESUME_TEXT;
                }
                else
                {
                    m_is_pause = false;

                    //resume buffer
                    if (m_com_handler != null)
                    {
                        m_com_handler.m_timestream_handler.ResumeFilestream(m_app_id);
                    }

                    //update button
                    RecordBtn.ShowProgressAnimation = true;
                    PauseBtn.MediaState = cMediaCheckButton.eMediaState.Pause;
                    PauseBtn.Text = PAUSE_TEXT;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// For the five listed element kinds, reports the frame's last edge plus the rounded
        /// stop-bit idle time for the frame value; other tags raise nothing.
        /// </summary>
        private void RaiseSelectNotification(ref cTimeElement element)
        {
            UInt32 frame = 0;
            UInt64 first = 0;
            UInt64 last = 0;

            eDALIFrameTag tag = (eDALIFrameTag)element.GetTag();
            if (tag == eDALIFrameTag.FORWARD_24_FRAME ||
                tag == eDALIFrameTag.BACKWARD_8_FRAME ||
                tag == eDALIFrameTag.FRAMING_ERROR ||
                tag == eDALIFrameTag.PACKET_PAUSE_IDLE ||
                tag == eDALIFrameTag.PACKET_PAUSE_SHORTAGE)
            {
                element.GetData("Frame", out frame);
                element.GetData("First edge", out first);
                element.GetData("Last edge", out last);

                last += Convert.ToUInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(frame)));

                if (m_select_notification != null)
                {
                    m_select_notification(last);
                }
            }
        }

        /// <summary>
        /// Maps a double-clicked line back to its stream element through the time index stored in
        /// the line.
        /// </summary>
        private void GridView_LineDoubleClick(object sender, int grid_table_row, int grid_table_column, cStringLine2 line)
        {
            if (m_framestream != null)
            {
                cTimeElement element = new cTimeElement();
                // Negative line IDs have no element and are ignored.
                if (line.m_line_id < 0)
                {
                    return;
                }
                if (m_framestream.GetElementByTimeIndex(line.m_line_id, out element))
                {
                    RaiseSelectNotification(ref element);
                }
            }
        }

        #endregion

    }
}
