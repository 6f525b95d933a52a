/*
 * Hosts the test-sequence screen: it loads sequence DLLs from a main and an archive folder, builds
 * the test tree and option set from them, replays recorded sequence lines from a time stream into
 * a grid, and manages start, abort and options controls. The constructor loads DLLs first, then
 * builds the settings from their generic options, then applies the settings file; Init later
 * attaches a communication handler and stream and reloads settings. Uninit stops running tests
 * before the handler and stream are dropped. Settings flow both ways between m_settings, the
 * options dialog and the settings file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.WrapperFramework;
using SkinDesign;
using PelvoLia.TriStateTreeView;
using PelvoLia.StringTable;
using SupportLibrary.Delegates;
using SupportLibrary.File;
using SupportLibrary.MessageBox;
using SupportLibrary.Threading;
using ProbitConstants.TimeElement;
using GeneralInterfaces;
using InterfacesEd2;


namespace ProbitBench.Sequences
{
    internal partial class cSequences : UserControl
    {
        #region Language Strings
        private const string INVALID_FILENAME_LENGTH = "The specified file path and name is too long.\r\nPlease enter a shorter file path or file name.";
        private const string INVALID_FILENAME_CAPTION = "Sequences error";
        private const string INVALID_DIRECTORY = "Unable to create folder or invalid folder name / path.";
        private const string INVALID_DIRECTORY_CAPTION = "Sequences error";
        private const string NOTHING_TO_COPY = "Nothing is selected.";
        private const string NOTHING_TO_COPY_CAPTION = "Sequences";
        private const string LOG_SPACER = "\t";
        private const string OPTION_DIALOG_CAPTION = "Sequences options";
        //
        private const string ASK_ABORT_DIALOG = "You are currently running a test sequence.\r\nDo you want to abort?\r\n\r\nWARNING: Keeping current states might leave (external) power supply and/or bus connected to the DUT.";
        private const string ASK_ABORT_DIALOG_CAPTION = "Sequences";
        #endregion

        #region Fix Strings
        private const string START_TEXT = "Start";
        private const string ABORT_TEXT = "Abort";
        private const string ABORTING_TEXT = "Aborting";
        private const string CLEAR_TEXT = "Clear";
        private const string OPTION_TEXT = "Options";
        #endregion

        #region Strings
        private const string NO_SEQUENCES_FOUND = "No test sequence set selected";
        #endregion


        public const Int32 SPLIT_WIDTH = 240;
        public const Int32 MINIMUM_WIDTH = 480;
        public const Int32 MINIMUM_HEIGHT = 320;
        public const Int32 NUM_COLUMNS = 5;
        /// <summary>
        /// Time limit in milliseconds used by the abort handling; it is not read by the methods
        /// shown here.
        /// </summary>
        private const Int32 FORCE_ABORT_WAIT = 12000; //ms
        private cCommunicationHandler m_com_handler = null;
        private Byte m_app_id = 0;
        /// <summary>
        /// Last state applied by SetOnline; it starts OFFLINE so the first forced call in the
        /// constructor brings the buttons into line with it.
        /// </summary>
        private eSystemState m_online = eSystemState.OFFLINE;
        /// <summary>
        /// Only stored and returned by SetUsability and IsUsable; nothing here enables or disables
        /// controls from it.
        /// </summary>
        private Boolean m_usability;       //might not be necessary, might be handled with cWraper and enable / disable
        private EventHandler m_control_skin_changed_handler;
        private cOptions m_option_form = new cOptions();
        private cSequencesSetting m_settings = null;
        /// <summary>
        /// Stays null until Init passes a path; while null, settings are neither read from nor
        /// written to disk.
        /// </summary>
        private String m_settings_file_name_path = null;
        private bool m_is_recording = false;
        /// <summary>
        /// Source of recorded sequence lines for LoadData; null when no communication handler is
        /// attached, and both LoadData overloads then only clear the grid.
        /// </summary>
        private cTimeStream m_sequencestream = null;
        private cStringLine.dGetContent m_get_content = null;
        private object m_sequences_gui_invoke_lock = new object();
        /// <summary>
        /// Pending callback argument arrays; Uninit empties it under a lock on the queue itself, so
        /// any producer must lock the same object.
        /// </summary>
        private Queue<Object[]> m_sequence_callback_queue = new Queue<Object[]>();
        /// <summary>
        /// Reset to -1 by Clear whenever the grid lines are removed.
        /// </summary>
        private int m_first_line_id = -1;
        private cSequenceSave m_sequence_save_form = new cSequenceSave();
        private dVoidMethod m_sequences_gui_callback = null;
        private dVoidMethod m_sequences_gui_invoke = null;
        private cSequencesStatus m_status = new cSequencesStatus();
        private int m_current_selected_dll_testset_index = -1;
        private List<cTest> m_current_tests = new List<cTest>();
        private List<cTestLineInfo> m_test_infos = new List<cTestLineInfo>();
        private string m_last_used_dll_name = null;
        private string m_last_used_dll_version = null;
        private string m_file_name = null;
        private string m_file_path = null;
        private bool m_close_after_auto_testing = false;
        /// <summary>
        /// The state cells below differ only in colours and font: the *_test_cell variants repeat
        /// the error, running and ok colours in bold.
        /// </summary>
        private cCell normal_cell = null;
        private cCell error_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.MistyRose, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.White, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.White, FontStyle.Regular);
        private cCell warning_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.LemonChiffon, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.Gold, Color.White, Color.FromKnownColor(KnownColor.Control), Color.Gold, Color.White, FontStyle.Regular);
        private cCell running_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.LightYellow, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.White, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.White, FontStyle.Regular);
        private cCell ok_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.Honeydew, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.White, Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.White, FontStyle.Regular);
        private cCell error_test_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.MistyRose, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.White, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.White, FontStyle.Bold);
        private cCell running_test_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.LightYellow, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.White, Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.White, FontStyle.Bold);
        private cCell ok_test_cell = new cCell(ContentAlignment.TopLeft, Color.FromKnownColor(KnownColor.Control), Color.Honeydew, Color.Black, Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.White, Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.White, FontStyle.Bold);
        /// <summary>
        /// Marker kind identifiers 0 to 3 for error, test start, test unit and test end lines.
        /// </summary>
        private const int ERROR_LINE_MARKER_ID = 0;
        private const int TEST_START_LINE_MARKER_ID = 1;
        private const int TEST_UNIT_LINE_MARKER_ID = 2;
        private const int TEST_END_LINE_MARKER_ID = 3;
        /// <summary>
        /// Line separator used when splitting multi-line text; kept as an array because
        /// String.Split takes a string array.
        /// </summary>
        private string[] split_strings = { "\r\n" };


        private cSequencesInternalParameters m_testing_internal_parameters = null;
        private cSequencesOptions m_testing_test_system_parameters = null;
        private cSequencesEd1Options m_testing_ed1_test_parameters = null;
        private cSequencesEd2Options m_testing_ed2_test_parameters = null;
        private cSequencesGenericOptions m_testing_generic_test_parameters = null;
        private Thread m_all_tests_thread = null;
        /// <summary>
        /// Abort flags shared between the UI thread and m_all_tests_thread.
        /// </summary>
        private Boolean m_all_tests_try_abort = false;
        private Boolean m_abort_keep_states = false;
        private Boolean m_all_tests_finished = false;
        private System.Windows.Forms.Timer m_abort_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Cursor positions into the three marker lists below; -1 means no marker is current.
        /// </summary>
        private int m_current_test_marks_all_index = -1;
        private int m_current_marks_errors_only_index = -1;
        private int m_current_marks_search_for_index = -1;
        private List<cLineMarker> m_current_marks_all_list = null;            //marks for all lines
        private List<cLineMarker> m_current_marks_errors_only_list = null;    //marks for error lines only
        private List<cLineMarker> m_current_marks_search_for_list = null;
        private int m_print_page_nr = 0;

        private System.ComponentModel.IContainer components = null;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton StartBtn;
        private cStringTable GridView;
        private SkinDesign.PelvoLia.Button.cButton OptionsBtn;
        private cTriStateTreeView TestsequencesTree;
        private System.Windows.Forms.SplitContainer splitContainer;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox TestStatusBox;
        private SkinDesign.PelvoLia.ProgressBar.cProgressBar cProgressBar1;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton ClearBtn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid PropertyGrid;
        private System.Windows.Forms.ComboBox DLLSetSelectBox;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton NextErrorBtn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton PrevErrorBtn;
        private System.Windows.Forms.TextBox ErrorTextBox;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox ErrorGroupBox;
        private System.Windows.Forms.Label SelectLabel;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton CopyBtn;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox SearchGroupBox;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton PrevSearchBtn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton NextSearchBtn;
        private System.Windows.Forms.TextBox SearchTextBox;
        private System.Windows.Forms.TextBox SearchForTextBox;
        private System.Windows.Forms.Panel DummyPanel;


        /// <summary>
        /// Order matters here: the DLL folders must be loaded before m_settings is built from their
        /// generic options, and the settings file is applied only after those options exist, so
        /// stored values can land on them.
        /// </summary>
        public cSequences()
        {
            InitializeComponent();
            InitDrawing();

            cThread.SetCurrentThreadToInvarianteCulture();  //Needed for parsing of double values from strings. Must be set for each new started thread.

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            // Forcing the window handle now lets other threads marshal calls onto this control
            // before it is shown; a failure is ignored and the control goes on without a handle.
            if(!IsHandleCreated) //need this to access this control within other thread
            {
                try
                {
                    CreateHandle();
                }
                catch { }
            }

            // Keeps the delegates in fields so the same instances are reused for every marshalled
            // call.
            m_sequences_gui_callback = this.SequencesGUICallback;
            m_sequences_gui_invoke = this.SequencesGUIInvoke;

            // The main folder also refills DLLSetSelectBox; the archive folder only fills the
            // archive list.
            LoadDLLFolder(cGlobalApplication.SEQUENCES_DLL_PATH, false);
            LoadDLLFolder(cGlobalApplication.SEQUENCES_DLL_ARCHIVE_PATH, true);
            
            // Fresh settings whose generic option set is filled per DLL below;
            // m_settings_file_name_path is still null at this point, so LoadSettingFile further
            // down applies defaults only.
            m_settings = new cSequencesSetting();      //init test parameter dependent of current dlls

            foreach (var dll in m_dll_testsets)
            {
                if ((dll != null) && (dll.m_generic_options != null) && (dll.m_generic_options.Count > 0))
                {
                    List<aTestsequenceOptions.cOption> options = new List<aTestsequenceOptions.cOption>();
                    options.AddRange(dll.m_generic_options);

                    // Selection sort by m_category that picks the first smallest entry and moves
                    // it with remove and insert, so options with equal categories keep their DLL
                    // order. Example: categories B, A(1), A(2) become A(1), B, A(2) after i=0,
                    // then A(1), A(2), B after i=1.
                    for (int i = 0; i < options.Count; i++)
                    {
                        int k = i;

                        for (int j = i + 1; j < options.Count; j++)
                        {
                            if (options[j].m_category.CompareTo(options[k].m_category) < 0)
                            {
                                k = j;
                            }
                        }
                        if (k != i)
                        {
                            aTestsequenceOptions.cOption option = options[k];
                            options.RemoveAt(k);
                            options.Insert(i, option);
                        }
                    }
                    m_settings.m_generic_test_options.AddOptions(options);
                }
            }

            LoadSettingFile();                         //init with file

            m_abort_timer.Tick += AbortCheckTick;

            m_status.ClearStatus(this.PropertyGrid);

            if (cCommandLine.m_sequence_scaling != null)
            {
                GridView.Scale = (float)cCommandLine.m_sequence_scaling;
            }            

            // Grid capacity is a product of a global element count and a memory scale factor.
            GridView.InitGrid(cGlobalProperties.NUM_SEQUENCES_GUI_ELEMENTS * cGlobalProperties.GetMemoryScale(1, 64, 1d));
            m_get_content = this.GridGetContent;
            // Forced so the buttons get their OFFLINE state even though m_online already holds
            // OFFLINE.
            SetOnline(eSystemState.OFFLINE, true); //just to show the correct status

            // Static test parameters are pointed at the sequence wrapper before the tree is built,
            // so tests created by BuildTree see these controls.
            cBasicTestsequenceParameters.m_test_tree = null;
            cBasicTestsequenceParameters.myMessageControl = cWrapperFramework.m_sequence_wrapper;
            cBasicTestsequenceParameters.myInterfaceControl = cWrapperFramework.m_sequence_wrapper;
            cTreeBuilder.BuildTree(this.GetCurrentSelectedDLLTestset(), this.TestsequencesTree, true);

            // Registered last, after the tree and grid exist, so callbacks never reach a
            // half-built control.
            cGlobalApplication.m_probit_bench_is_ready_event += this.ProbitBenchReadyCallback;
            this.m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);    //Adding the event handler
            cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);
        }


        /// <summary>
        /// Undoes the skin-change registration made in the constructor; the field is nulled so a
        /// second call does nothing.
        /// </summary>
        private void OnDispose(object sender, EventArgs e)
        {
            if (m_control_skin_changed_handler != null)
            {
                cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);                      //Removing the event handler
            }
            m_control_skin_changed_handler = null;
        }


        #region Events & Functions

        /// <summary>
        /// Calls Uninit(false) first so a running test is stopped and old tests and queued
        /// callbacks are dropped, while the grid content stays. A null com_handler leaves the
        /// control without a stream; the settings file is reloaded in both cases.
        /// </summary>
        public void Init(cCommunicationHandler com_handler, Byte app_id, String setting_file_name_path)
        {
            Uninit(false);
            cTestparametersEd2.DISABLE_HALT_MECHANISM = cCommandLine.m_sequences_disable_halt_mechanism;

            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;
                cWrapperFramework.m_sequence_wrapper.SetSequenceEventCallback(SequenceEventCallback);
                // The stream index passed here selects which recorded stream this control reads.
                m_sequencestream = com_handler.m_timestream_handler.GetStream(6);
            }
            else
            {
                m_com_handler = null;
                m_sequencestream = null;
            }

            m_settings_file_name_path = setting_file_name_path;
            LoadSettingFile();
        }

        /// <summary>
        /// Waits up to 10000 ms for running tests to stop and then aborts a worker still running,
        /// before the handler and stream are dropped, so a worker does not see them vanish mid-test.
        /// </summary>
        public void Uninit(bool clear)
        {
            // Called before the handler and stream are nulled; a worker still alive after the wait
            // is aborted and joined so it has ended before shared state is cleared.
            AbortTestsAndWait(10000);
            if ((m_all_tests_thread != null) && (m_all_tests_thread.IsAlive))
            {
                try { m_all_tests_thread.Abort(); m_all_tests_thread.Join(); } catch {; }
            }

            m_com_handler = null;
            m_sequencestream = null;
            if (clear)
            {
                // Only with clear set are the grid lines, status and search marks reset; test
                // lists and the callback queue are emptied in every case.
                Clear(true);
            }

            m_test_infos.Clear();
            m_current_tests.Clear();
            lock (m_sequence_callback_queue)
            {
                m_sequence_callback_queue.Clear();
            }
        }

        /// <summary>
        /// Defaults are applied first, so values missing from the file keep their default;
        /// LoadSetting then pushes m_settings into the controls.
        /// </summary>
        public void LoadSettingFile()
        {
            m_settings.LoadDefaultSetting();
            if (m_settings_file_name_path != null)
            {
                m_settings.LoadSetting(m_settings_file_name_path);                  //only if not empty
            }
            LoadSetting();
        }

        public void StoreSettingFile()
        {
            // Pulls current control values into m_settings first, so the file receives what is on
            // screen.
            StoreSetting();
            if (m_settings_file_name_path != null)
            {
                m_settings.StoreSetting(m_settings_file_name_path);      //only store if a path was given
            }
        }

        public void SetUsability(Boolean usable)    //in use to block sequences usage after a power glitch
        {
            m_usability = usable;                   //the mediator will handle the status
                                                    //if control is not usable it cannot be enabled on its own
                                                    //might be need, might be even not but as a precaution
        }

        public Boolean IsUsable()
        {
            return m_usability;
        }

        /// <summary>
        /// The update runs when forced, when the state changes, or on every OFFLINE call. Both
        /// branches stop running tests and reset all buttons the same way; they differ only in
        /// whether Start is enabled, which happens for either online state or when the command-line
        /// flag allows offline sequences.
        /// </summary>
        public void SetOnline(eSystemState state, Boolean force_update)       //changes if button is enabled and disabled
        {
            if ((force_update) || (m_online != state) || (state == eSystemState.OFFLINE))
            {
                if (state == eSystemState.ONLINE_ACTIVE || state == eSystemState.ONLINE_INACTIVE || cCommandLine.m_sequences_enable_sequences_in_offline_mode)
                {
                    AbortTestsAndWait(10000);

                    this.StartBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.STOP;
                    StartBtn.Text = START_TEXT;
                    StartBtn.Enabled = true;
                    StartBtn.ShowProgressAnimation = false;
                    ClearBtn.Text = CLEAR_TEXT;
                    ClearBtn.Enabled = true;
                    OptionsBtn.Text = OPTION_TEXT;
                    OptionsBtn.Enabled = true;
                    TestsequencesTree.Enabled = true; //always allow, hier wollen wir wirklich mehr Kontrolle
                    DLLSetSelectBox.Enabled = true;
                }
                else
                {
                    AbortTestsAndWait(10000);

                    this.StartBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.STOP;
                    StartBtn.Text = START_TEXT;
                    StartBtn.Enabled = false;
                    StartBtn.ShowProgressAnimation = false;
                    ClearBtn.Text = CLEAR_TEXT;
                    ClearBtn.Enabled = true;
                    OptionsBtn.Text = OPTION_TEXT;
                    OptionsBtn.Enabled = true;
                    TestsequencesTree.Enabled = true; //always allow, hier wollen wir wirklich mehr Kontrolle
                    DLLSetSelectBox.Enabled = true;
                }
                // Recorded only after the controls are set, so a repeated call with the same
                // online state is skipped.
                m_online = state;
            }
        }

        /// <summary>
        /// Function is called by callback if loading from disk is finished.
        /// Worker should already exit and is not alive at the moment of call.
        /// </summary>
        public void LoadData(String file_path_name = null)
        {
            cWrapperFramework.m_sequence_wrapper.SetTestFilePath(Path.GetDirectoryName(file_path_name));

            Clear(true);

            if (m_sequencestream != null)
            {
                Int32 data_length = m_sequencestream.GetLength();
                cTimeElement time_element = new cTimeElement();
                Int32 line_id = 0;
                for (Int32 i = 0; i < data_length; i++)
                {
                    m_sequencestream.GetElementByZeroIndex(i, ref line_id, ref time_element);
                    // The stream index i and the stored line id both go to AddSequenceElement; the
                    // final false argument is passed as given.
                    this.AddSequenceElement(ref time_element, i, line_id, false);
                }
                // Trimming and deselecting once after the loop, not per added line.
                GridView.TrimList();
                GridView.DeselectAllLines();
            }
            SearchForMarks();
        }

        /// <summary>
        /// Replays only the elements between the zero indices found for start_time and start_time +
        /// duration, both inclusive. Unlike the overload above it does not rebuild search marks.
        /// </summary>
        public void LoadData(Int64 start_time, Int64 duration)
        {
            Clear(true);
            
            if (m_sequencestream != null)
            {
                Int32 data_length = m_sequencestream.GetLength();
                Int32 data_start_index = m_sequencestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));
                // Convert.ToUInt64 throws OverflowException for a negative time, so start_time and
                // start_time + duration must not be negative.
                Int32 data_end_index = m_sequencestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time + duration));

                // Both indices are clamped to 0..length-1. With an empty stream both indices
                // become -1; the one pass at -1 reads no element and adds no line.
                if(data_start_index < 0)
                {
                    data_start_index = 0;
                }
                if (data_start_index >= data_length)
                {
                    data_start_index = data_length - 1;
                }

                if (data_end_index < 0)
                {
                    data_end_index = 0;
                }
                if (data_end_index >= data_length)
                {
                    data_end_index = data_length - 1;
                }

                cTimeElement time_element = new cTimeElement();
                Int32 line_id = 0;

                // Example: length 100, start index 120 and end index 130 clamp to 99 and 99, so
                // only the last element is added; if the start clamps above the end the loop adds
                // nothing.
                for (Int32 i = data_start_index; i <= data_end_index; i++)
                {
                    m_sequencestream.GetElementByZeroIndex(i, ref line_id, ref time_element);
                    this.AddSequenceElement(ref time_element, i, line_id, false);
                }
                GridView.TrimList();
                GridView.DeselectAllLines();
            }
        }

        /// <summary>
        /// Always clears grid lines, status and marks; the test info and current test lists are
        /// cleared only when clear_tests is true.
        /// </summary>
        public void Clear(bool clear_tests)
        {
            GridView.ClearLines();
            m_first_line_id = -1;
            if (clear_tests == true)
            {
                m_test_infos.Clear();
                m_current_tests.Clear();
            }
            ClearStatus();
            ClearMarkSearch();
            SearchForMarksString("");//update fat search buttons etc.
        }

        /// <summary>
        /// Collects every test from the tree, whether checked or not as far as the false argument
        /// selects, and joins the release notes of each one with a non-null test object, one per
        /// line; returns an empty string when none exist.
        /// </summary>
        public String GetTestReleaseNotes()
        {
            String text = "";

            List<cTest> tests = new List<cTest>();
            cTreeBuilder.GetAllTests(this.TestsequencesTree, ref tests, false);

            if (tests.Count > 0)
            {
                foreach (var t in tests)
                {
                    if (t.test != null)
                    {
                        text += t.test.GetTestReleaseNotes() + "\r\n";
                    }
                }
            }

            return text;
        }                        
        
        /// <summary>
        /// Builds a plain-text report: name, version and both hashes of each loaded main and
        /// archive DLL, then every assembly in the current AppDomain. A section is left out when
        /// its list is empty, except the AppDomain list which is always written.
        /// </summary>
        public String GetDLLInfos()
        {
            String text = "";


            if (m_dll_testsets.Count > 0)
            {
                text += "Loaded testsequences:\r\n";
                foreach (var s in m_dll_testsets)
                {
                    if (s != null)
                    {
                        text += s.m_dll_name + " / " + s.m_dll_version + " / " + s.m_dll_hash_md5 + " / " + s.m_dll_hash_sha + "\r\n";
                    }
                }
                text += "\r\n\r\n";
            }

            if (m_dll_archive_testsets.Count > 0)
            {
                text += "Loaded archive testsequences:\r\n";
                foreach (var s in m_dll_archive_testsets)
                {
                    if (s != null)
                    {
                        text += s.m_dll_name + " / " + s.m_dll_version + " / " + s.m_dll_hash_md5 + " / " + s.m_dll_hash_sha + "\r\n";
                    }
                }
                text += "\r\n\r\n";
            }

            text += "AppDomain loaded assemblies:\r\n";
            var loaded_assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
            foreach (var asm in loaded_assemblies)
            {
                System.Reflection.AssemblyName asm_name = asm.GetName();
                text += string.Format("Name={0} Version={1} Location={2}", asm_name.Name, asm_name.Version, asm.Location) + "\r\n";
            }
            text += "\r\n\r\n";

            return text;
        }


        /// <summary>
        /// Only DLLs from the main folder with non-empty license notes appear, each as a header
        /// line followed by its notes and a blank line.
        /// </summary>
        public String GetDLLLicenseNotes()
        {
            String text = "";

            if (m_dll_testsets.Count > 0)
            {
                foreach (var s in m_dll_testsets)
                {
                    if (s != null && !string.IsNullOrEmpty(s.m_dll_license_notes))
                    {
                        text += "=> " + s.m_dll_name + " / " + s.m_dll_version + " / " + s.m_dll_file_name + "\r\n";
                        text += s.m_dll_license_notes + "\r\n\r\n";
                    }
                }
            }
            return text;
        }

        

        /// <summary>
        /// One encoding property per line, with the hash code last and no trailing line break.
        /// </summary>
        public String GetEncodingInfos()
        {
            var encoding = cGlobalApplication.UsedEncoder;
            String text = "";
            
            text += encoding.ToString() + "\r\n";
            text += encoding.EncodingName + "\r\n";
            text += encoding.CodePage.ToString() + "\r\n";
            text += encoding.BodyName + "\r\n";
            text += encoding.HeaderName + "\r\n";
            text += encoding.WebName + "\r\n";
            text += encoding.WindowsCodePage.ToString() + "\r\n";
            text += encoding.GetHashCode().ToString();
            
            return text;
        }


        public Int32 GetNumberOfLines(ref Int32 max_lines)
        {
            return GridView.GetNumberOfLines(ref max_lines);
        }


        /// <summary>
        /// Returns one grid line height plus two thirds of a line for each additional line,
        /// rounded. Example: height 18 and 3 additional lines give 18 + 36 = 54; a negative count
        /// is treated as 0 and gives 18.
        /// </summary>
        private Int32 GetMinimumLineHeight(Int32 additional_lines)
        {
            if (additional_lines < 0)
            {
                additional_lines = 0;
            }
            Int32 line_height = GridView.GetCurrentLineHeight;
            Int32 additional_height = Convert.ToInt32(Math.Round((double)(line_height * 2f / 3f * additional_lines), 0));
            return line_height + additional_height;
        }


        /// <summary>
        /// Static, so m_dll_testsets is shared by all instances of this control; entries are read
        /// without a null check, unlike the other loops over this list.
        /// </summary>
        internal static List<String[]> GetDLLNameVersionList()
        {
            List<String[]> name_version_list = new List<String[]>();
            foreach (var dll in m_dll_testsets)
            {
                String[] name_version = new String[] { dll.m_dll_name, dll.m_dll_version };
                name_version_list.Add(name_version);
            }
            return name_version_list;
        }


        /// <summary>
        /// For the main folder the selection index, test set list and combo box are reset before
        /// loading; for the archive folder only the archive list is cleared. Each DLL that fails
        /// LoadDLL is unloaded and its file name added to the report string instead of the list.
        /// </summary>
        private void LoadDLLFolder(String dll_path_name, Boolean archive_load)   //Loads all Sequences DLL
        {
            bool no_compatibility_issues = true;
            string compatibility_issues = "\r\n";

            if (archive_load)
            {
                m_dll_archive_testsets.Clear();
            }
            else
            {
                m_current_selected_dll_testset_index = -1;
                m_dll_testsets.Clear();
                DLLSetSelectBox.Items.Clear();    //doesnt do an update
                DLLSetSelectBox.SelectedIndex = -1;
                DLLSetSelectBox.SelectedText = "";
            }

            // Returns null when the folder yields no list, and then no DLL is loaded and no
            // warning shown.
            String[] managed_dlls = cFile.GetFileList(dll_path_name, "*.dll");      //Array of the dlls with full name

            if (managed_dlls != null)
            {
                foreach (String s in managed_dlls)
                {
                    cDLLTestset testset = new cDLLTestset();

                    if (testset.LoadDLL(s, archive_load) == true)
                    {
                        if (archive_load)
                        {
                            m_dll_archive_testsets.Add(testset);
                        }
                        else
                        {
                            m_dll_testsets.Add(testset);
                        }
                    }
                    else
                    {
                        testset.UnloadDLL();
                        compatibility_issues += "\r\n" + Path.GetFileName(s);
                        no_compatibility_issues = false;
                    }
                }
            }
                        
            if (!archive_load)
            {
                if (m_dll_testsets.Count > 0)
                {
                    // The combo box is filled from the loaded test sets but left with no
                    // selection, so the user must pick a set before one is current.
                    DLLSetSelectBox.Items.AddRange(m_dll_testsets.ToArray());

                    DLLSetSelectBox.SelectedIndex = -1;
                    DLLSetSelectBox.SelectedText = "";
                }

                // The compatibility warning is shown only for the main folder and only when the
                // command line does not suppress it; archive load failures are not reported.
                if (!no_compatibility_issues && !cCommandLine.m_sequences_no_report_incompatible_dlls)
                {
                    cMessageBox.ShowAsBoxNoFrame("At least one test sequence file is not compatible." + compatibility_issues + "\r\n\r\n" +
                        "\r\n" +
                        "Possible reasons:\r\n" +
                        "\r\n" +
                        "1) The files or zip package are downloaded and marked as unsecure.\r\n" +
                        "Please follow the instructions starting at step 3:\r\n" +
                        "https://vendor-support.example/legacy/index.php?page=support&menu=42t0s5\r\n" +
                        "\r\n" +
                        "2) The files or zip package are outdated.\r\n" +
                        "\r\n" +
                        "3) The files or zip package are corrupted.\r\n",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Saves the current settings to file first, because m_settings is replaced below and the
        /// new object is filled back from that file after the DLL options are rebuilt; the tree is
        /// rebuilt last for the current selection.
        /// </summary>
        public void ReloadDLLFolder()
        {
            StoreSettingFile();
            LoadDLLFolder(cGlobalApplication.SEQUENCES_DLL_PATH, false);
            LoadDLLFolder(cGlobalApplication.SEQUENCES_DLL_ARCHIVE_PATH, true);
            
            m_settings = new cSequencesSetting();      //init test parameter dependent of current dlls
            foreach (var dll in m_dll_testsets)
            {
                if ((dll != null) && (dll.m_generic_options != null) && (dll.m_generic_options.Count > 0))
                {
                    List<aTestsequenceOptions.cOption> options = new List<aTestsequenceOptions.cOption>();
                    options.AddRange(dll.m_generic_options);

                    // Same stable category sort as in the constructor, so options keep the same
                    // order after a reload.
                    for (int i = 0; i < options.Count; i++)
                    {
                        int k = i;

                        for (int j = i + 1; j < options.Count; j++)
                        {
                            if (options[j].m_category.CompareTo(options[k].m_category) < 0)
                            {
                                k = j;
                            }
                        }
                        if (k != i)
                        {
                            aTestsequenceOptions.cOption option = options[k];
                            options.RemoveAt(k);
                            options.Insert(i, option);
                        }
                    }
                    m_settings.m_generic_test_options.AddOptions(options);
                }
            }
            LoadSettingFile();                         //init with file
            cTreeBuilder.BuildTree(this.GetCurrentSelectedDLLTestset(), this.TestsequencesTree, true);
        }


        /// <summary>
        /// Copies the settings into the dialog and copies them back only when the dialog returns
        /// OK; cancelling leaves m_settings, the grid and the settings file untouched.
        /// </summary>
        private void ShowOptions()
        {
            this.m_option_form.Text = OPTION_DIALOG_CAPTION;
            this.m_option_form.m_ask_user_for_save_log = m_settings.m_ask_user_for_save_log;
            this.m_option_form.m_log_file_path = m_settings.m_log_path;
            this.m_option_form.m_log_file_name = m_settings.m_log_name;
            this.m_option_form.m_use_timestamp = m_settings.m_use_timestamp;
            this.m_option_form.m_create_subfolder = m_settings.m_create_subfolder;
            this.m_option_form.m_filter_timing_tags = m_settings.m_filter_timing_tags;

            this.m_option_form.m_test_system_options.SetFromOptions(m_settings.m_test_system_options);
            this.m_option_form.m_ed1_test_options.SetFromOptions(m_settings.m_ed1_test_options);
            this.m_option_form.m_ed2_test_options.SetFromOptions(m_settings.m_ed2_test_options);
            this.m_option_form.m_generic_test_options.SetFromOptions(m_settings.m_generic_test_options);


            if (m_option_form.ShowDialog() == DialogResult.OK)
            {
                this.m_settings.m_ask_user_for_save_log = this.m_option_form.m_ask_user_for_save_log;
                this.m_settings.m_log_path = this.m_option_form.m_log_file_path;
                this.m_settings.m_log_name = this.m_option_form.m_log_file_name;
                this.m_settings.m_use_timestamp = this.m_option_form.m_use_timestamp;
                this.m_settings.m_create_subfolder = this.m_option_form.m_create_subfolder;
                this.m_settings.m_filter_timing_tags = this.m_option_form.m_filter_timing_tags;

                // Existing grid columns get their default name and highlight flag again; the null
                // width argument is passed as given.
                for (int i = 0; i < this.GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length; i++)
                {
                    String name = null;
                    if (i < DEFAULT_COLUMN_HEADER.Length)
                    {
                        name = DEFAULT_COLUMN_HEADER[i];
                    }

                    bool?  high = null;
                    if (i < HIGHLIGHTABLE_COLUMN_HEADER.Length)
                    {
                        high = HIGHLIGHTABLE_COLUMN_HEADER[i];
                    }
                    this.GridView.SetColumn(i, name, null, high);
                }

                // Adds columns the grid does not yet have, up to the number of stored widths,
                // using the stored width for each. Example: a grid with 3 columns and 5 stored
                // widths gains columns 3 and 4.
                for (int i = this.GridView.GetColumnsNumber(); i < m_settings.m_column_width.Length; i++)
                {
                    String name = "";
                    if (i < DEFAULT_COLUMN_HEADER.Length)
                    {
                        name = DEFAULT_COLUMN_HEADER[i];
                    }

                    Int32 width = 100;
                    if (i < m_settings.m_column_width.Length)
                    {
                        width = m_settings.m_column_width[i];
                    }

                    Boolean high = false;
                    if (i < HIGHLIGHTABLE_COLUMN_HEADER.Length)
                    {
                        high = HIGHLIGHTABLE_COLUMN_HEADER[i];
                    }
                    this.GridView.AddColumn(name, width, high);
                }
                UpdateColumnHeader();

                // Option groups are copied back after the column update, then handed to the
                // mediator when one exists, and finally written to the settings file.
                m_settings.m_test_system_options.SetFromOptions(this.m_option_form.m_test_system_options);
                m_settings.m_ed1_test_options.SetFromOptions(this.m_option_form.m_ed1_test_options);
                m_settings.m_ed2_test_options.SetFromOptions(this.m_option_form.m_ed2_test_options);
                m_settings.m_generic_test_options.SetFromOptions(this.m_option_form.m_generic_test_options);
                
                if (ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper != null)
                {
                    ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper.UpdateTestParameters(m_settings.m_test_system_options, m_settings.m_ed1_test_options, m_settings.m_ed2_test_options, m_settings.m_generic_test_options);
                }
                StoreSettingFile();
            }
        }

        #endregion
    }
}
