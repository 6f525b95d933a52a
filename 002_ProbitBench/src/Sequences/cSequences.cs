/*
 * Hosts a WinForms control that lists test sequences from plug-in DLLs as a checkable tree, runs
 * the selected ones one after another on a background thread, and shows their live events in a
 * grid. Sequence DLLs are loaded at construction into the shared cTestparameters tree.
 * cTreeBuilder turns that tree into view nodes and later back into an ordered list of cTest
 * objects. A run starts only after StartRecording has prepared the log folder; TestRunningThread
 * then starts each cTest asynchronously, waits for it or aborts it, and reports progress through
 * ShowResult on the UI thread. Wrapper events arrive on another thread, are queued and added to
 * the grid on the UI thread, and the grid pulls each cell's text back from the time stream through
 * GridGetContent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonApplicationExchange;
using CommunicationHandler;
using CommunicationHandler.TimeStream;
using ConfigHandler;
using ProbitBench;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag;
using SkinDesign.PelvoLia.MediaCheckButton;
using SkinDesign.PelvoLia.PropertyGrid;
using PelvoLia.StringTable;
using PelvoLia.TriStateTreeView;
using SequencesDLLInterface.DLLDataExchange;
using SequencesDLLInterface.General;
using SequencesDLLInterface.SequenceControl;
using SequencesDLLInterface.Sequences;
using SupportLibrary.Delegates;
using SupportLibrary.Enum;
using SupportLibrary.File;
using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using SupportLibrary.Time;

namespace Sequences
{
    public partial class cSequences : UserControl
    {
        /// <summary>
        /// Row capacity handed to GridView.InitGrid in the constructor. Because it is public and
        /// static, a change only affects controls created afterwards.
        /// </summary>
        public static int NUM_SEQUENCES_GUI_ROWS = 50000;
        private const int MINIMUM_WIDTH = 480;
        private const int MINIMUM_HEIGHT = 320;
        private const int DEFAULT_SPLIT_WIDTH = 240;
        private const int MINIMUM_LINE_HEIGHT = 21;
        private const int DEFAULT_MINIMUM_LINE_HEIGHT = 14;
        /// <summary>
        /// Number of grid columns. DEFAULT_COLUMN_HEADER and MINIMUM_COLUMN_WIDTH hold one entry
        /// per column, indexes 0 to 3, and cSequencesSetting sizes m_column_width with this value,
        /// so all four must stay in step.
        /// </summary>
        private const int NUM_COLUMNS = 4;
        /// <summary>
        /// LoadDLL accepts a sequence DLL only when an aDLLInformation subclass in it reports an
        /// m_dll_version found in this list. With the single entry 1, a DLL reporting any other
        /// version is flagged incompatible and none of its roots are created.
        /// </summary>
        private readonly int[] DLL_COMPATIBILITY_LIST = { 1 };
        private static readonly string[] DEFAULT_COLUMN_HEADER = {"Test step", "Result", "Expected", "Comment" };
        /// <summary>
        /// Default column widths used by cSequencesSetting.LoadDefaultSetting, index-aligned with
        /// DEFAULT_COLUMN_HEADER. The test step column therefore starts at 320 and the comment
        /// column at 200.
        /// </summary>
        private static readonly int[] MINIMUM_COLUMN_WIDTH = { 320, 120, 120, 200 };
        /// <summary>
        /// Default log folder, the user's personal documents folder. It seeds both the automatic
        /// and the manual log path.
        /// </summary>
        public static string DEFAULT_RECORD_FOLDER_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
        /// <summary>
        /// Folder scanned for sequence DLLs by the constructor: the Sequences subfolder under the
        /// program path.
        /// </summary>
        public static string DEFAULT_DLL_FOLDER_PATH = cCommonApplicationData.m_program_path + @"\Sequences";
        public static string DEFAULT_RECORD_FILE_NAME = "Test sequence";
        public static string DEFAULT_RECORD_RAW_EXTENSION = ".xml";
        private const string INVALID_DIRECTORY = "Unable to create folder or invalid folder name / path.";
        private const string INVALID_DIRECTORY_CAPTION = "Sequences error";
        private const string ADD_LINE_FAIL = "Unable to add a new line. Maybe your system is running out of memory.";
        private const string ADD_LINE_FAIL_CAPTION = "Sequences error";
        private const string NO_TESTS_SELECTED = "No test sequence selected.";
        private const string NO_TESTS_SELECTED_CAPTION = "Sequences notification";
        private const string OPTION_DIALOG_CAPTION = "Sequences options";
        private const string ASK_ABORT_DIALOG = "You are currently running a testsequence.\r\nDo you want to abort?";
        private const string ASK_ABORT_DIALOG_CAPTION = "Sequences";
        private const string START_TEXT = "Start";
        private const string ABORT_TEXT = "Abort";
        private const string ABORTING_TEXT = "Aborting";
        private const string CLEAR_TEXT = "Clear";
        private const string OPTION_TEXT = "Options";
        private const string DLL_NOT_COMPATIBLE = "At least one test sequence file is not compatible.";
        private const string DLL_NOT_COMPATIBLE_CAPTION = "Sequences notification";

        /// <summary>
        /// Snapshot of run counters shown in the PropertyGrid. Each property returns a field as
        /// text and its empty setter discards whatever the grid passes in, so the grid can show the
        /// counts but never change them.
        /// </summary>
        [DefaultProperty("Total")]
        private class cSequencesStatus
        {
            public int m_number_tests;
            /// <summary>
            /// Counts tests whose test_executed and test_finished flags are both set. ShowResult
            /// uses this value as the progress bar position while a run is in progress.
            /// </summary>
            public int m_number_tests_finished;
            public string m_current_test_name;
            public int m_number_passed;
            public int m_number_skipped;
            public int m_number_replaced;
            public int m_number_failed;
            public int m_number_aborted;
            public int m_number_insufficient_specified;

            [Category("1. Test sequences"), Description("Number of test sequences."), DisplayName("Total")]
            public string Total
            {
                get { return m_number_tests.ToString(); }
                set { }
            }
            [Category("1. Test sequences"), Description("Number of completed test sequences."), DisplayName("Completed")]
            public string Completed
            {
                get { return m_number_tests_finished.ToString(); }
                set { }
            }
            [Category("1. Test sequences"), Description("Name of the active test sequence."), DisplayName("Active")]
            public string Active
            {
                get { return m_current_test_name; }
                set { }
            }
            [Category("2. Passed test sequences"), Description("Number of passed test sequences."), DisplayName("Passed")]
            public string Passed
            {
                get { return m_number_passed.ToString(); }
                set { }
            }
            [Category("2. Passed test sequences"), Description("Number of skipped test sequences."), DisplayName("Skipped")]
            public string Skipped
            {
                get { return m_number_skipped.ToString(); }
                set { }
            }
            [Category("2. Passed test sequences"), Description("Number of replaced tests sequences."), DisplayName("Replaced")]
            public string Replaced
            {
                get { return m_number_replaced.ToString(); }
                set { }
            }
            [Category("3. Failed test sequences"), Description("Number of failed test sequences."), DisplayName("Failed")]
            public string Failed
            {
                get { return m_number_failed.ToString(); }
                set { }
            }
            [Category("3. Failed test sequences"), Description("Number of aborted test sequences."), DisplayName("Aborted")]
            public string Aborted
            {
                get { return m_number_aborted.ToString(); }
                set { }
            }
            [Category("3. Failed test sequences"), Description("Number of insufficient specified test sequences."), DisplayName("Insufficient specified")]
            public string InsufficientSpecified
            {
                get { return m_number_insufficient_specified.ToString(); }
                set { }
            }

            public cSequencesStatus()
            {
                ClearStatus(null);
            }
            /// <summary>
            /// Recomputes every counter from scratch over current_tests, so repeated calls never
            /// double count. A null list gives all zeros. Tests that are still running or never ran
            /// return UNKNOWN from GetResult and fall into no result bucket, so the result counts
            /// can sum to less than m_number_tests.
            /// </summary>
            public void UpdateStatus(PropertyGrid grid, List<cTest> current_tests, string test_name)
            {
                int num_tests = 0;
                int num_tests_finished = 0;
                int num_passed = 0;
                int num_failed = 0;
                int num_aborted = 0;
                int num_skipped = 0;
                int num_replaced = 0;
                int num_insufficient_specified = 0;

                if (current_tests != null)
                {
                    num_tests = current_tests.Count;
                    foreach (cTest test in current_tests)
                    {
                        if (test.test_executed && test.test_finished)
                        {
                            num_tests_finished++;
                        }
                        // Worked example: three tests, one passed, one failed and one not yet
                        // started, give Total 3, Completed 2, Passed 1 and Failed 1.
                        switch (test.GetResult())
                        {
                            case Wrapper.eTestResult.PASSED:
                                num_passed++;
                                break;
                            case Wrapper.eTestResult.FAILED:
                                num_failed++;
                                break;
                            case Wrapper.eTestResult.ABORTED:
                                num_aborted++;
                                break;
                            case Wrapper.eTestResult.SKIPPED:
                                num_skipped++;
                                break;
                            case Wrapper.eTestResult.REPLACED:
                                num_replaced++;
                                break;
                            case Wrapper.eTestResult.INSUFFICIENT_SPECIFIED:
                                num_insufficient_specified++;
                                break;
                        }
                    }
                }
                m_number_tests = num_tests;
                m_number_tests_finished = num_tests_finished;
                m_current_test_name = test_name;
                m_number_passed = num_passed;
                m_number_failed = num_failed;
                m_number_aborted = num_aborted;
                m_number_skipped = num_skipped;
                m_number_replaced = num_replaced;
                m_number_insufficient_specified = num_insufficient_specified;

                // Reassigning SelectedObject makes the PropertyGrid reread the properties. With a
                // null grid only the fields change.
                if (grid != null)
                {
                    grid.SelectedObject = this;
                }
            }
            /// <summary>
            /// Zeroes every counter and clears the active name. The constructor calls this with a
            /// null grid before any PropertyGrid is attached.
            /// </summary>
            public void ClearStatus(PropertyGrid grid)
            {
                m_number_tests = 0;
                m_number_tests_finished = 0;
                m_current_test_name = "";
                m_number_passed = 0;
                m_number_failed = 0;
                m_number_aborted = 0;
                m_number_skipped = 0;
                m_number_replaced = 0;
                m_number_insufficient_specified = 0;

                if (grid != null)
                {
                    grid.SelectedObject = this;
                }
            }
        }
        /// <summary>
        /// Converts between the shared cTestparameters.m_test_tree and the checkable tree view. It
        /// builds nodes whose Tag holds the cObjectTree entry, pushes check states back into each
        /// test's selection flag, and collects cTest objects for a run.
        /// </summary>
        public static class cTreeBuilder
        {
            /// <summary>
            /// Builds the full tree with no depth limit and no DLL version filter, with optional
            /// tests included.
            /// </summary>
            public static void BuildTree(cTriStateTreeView tree)
            {
                BuildTree(tree, null, null, true);
            }
            /// <summary>
            /// Appends nodes without clearing the view first, so a caller that rebuilds must clear
            /// the nodes itself. When the shared tree is missing or has no children, a single
            /// placeholder node with a null Tag is added instead. Later walks read node.content
            /// inside try blocks, so a placeholder simply throws there and is skipped.
            /// </summary>
            public static void BuildTree(cTriStateTreeView tree, int? max_level, String dll_version, bool include_optional_tests)
            {
                if (cTestparameters.m_test_tree == null)
                {
                    TreeNode node = new TreeNode(NO_SEQUENCE_FILES_FOUND);
                    node.Tag = null;
                    tree.Nodes.Add(node);
                    tree.RefreshNodes();
                    return;
                }
                if (cTestparameters.m_test_tree.child_nodes.Count == 0)
                {
                    TreeNode node = new TreeNode(NO_SEQUENCE_FILES_FOUND);
                    node.Tag = null;
                    tree.Nodes.Add(node);
                    tree.RefreshNodes();
                    return;
                }
                foreach (cObjectTree child in cTestparameters.m_test_tree.child_nodes)
                {
                    // When a dll_version is given, a top-level entry is kept only if element 0 of
                    // its content reports the same DLL version string. Content of the wrong shape
                    // or a failing call marks the entry incompatible instead of throwing.
                    bool compatible = true;
                    if (dll_version != null)
                    {
                        compatible = false;
                        try
                        {
                            aTestsequenceRoot test = (aTestsequenceRoot)((object[])child.content)[0];
                            compatible = ((aTestsequence)test).GetDLLVersion().Equals(dll_version);
                        }
                        catch
                        {
                            compatible = false;
                        }
                    }
                    if (compatible)
                    {
                        TreeNode current_node = null;
                        // current_node starts null and is filled by the recursion. It stays null
                        // when the entry is cut by max_level or is an excluded optional test, and
                        // then nothing is added.
                        BuildTreeRecursive(child, ref current_node, max_level, include_optional_tests);
                        if (current_node != null)
                        {
                            tree.Nodes.Add(current_node);
                            current_node.Expand();
                        }
                    }
                }
                // The no-match placeholder is added only in filtered mode, and only when the view
                // holds no nodes at all, counting any nodes that were there before this call.
                if (dll_version != null)
                {
                    if (tree.Nodes.Count == 0)
                    {
                        TreeNode node = new TreeNode(NO_SEQUENCE_MATCH_FOUND);
                        node.Tag = null;
                        tree.Nodes.Add(node);
                    }
                }
                tree.RefreshNodes();
            }
            /// <summary>
            /// Creates a node for test_node only while current_node is still null, then recurses
            /// into each child with its own null slot. max_level counts the remaining depth. With
            /// max_level 2, the entry and its children are built, while grandchildren arrive with 0
            /// and return at once. Null means unlimited depth.
            /// </summary>
            private static void BuildTreeRecursive(cObjectTree test_node, ref TreeNode current_node, int? max_level, bool include_optional_tests)
            {
                if (test_node != null && current_node == null)
                {
                    if (max_level != null && max_level <= 0)
                    {
                        return;
                    }
                    aTestsequence test = (aTestsequence)((object[])test_node.content)[0];
                    if (test != null)
                    {
                        // An optional test is dropped together with its whole subtree when
                        // include_optional_tests is false.
                        if (!include_optional_tests && test.IsOptional())
                        {
                            return;
                        }
                    }
                    current_node = new TreeNode(test.GetName());
                    // The Tag keeps the cObjectTree entry rather than the test itself.
                    // SetSelectedTree and GetAllTests read content element 0 from it to get back
                    // to the test.
                    current_node.Tag = test_node;

                    foreach (cObjectTree child in test_node.child_nodes)
                    {
                        TreeNode child_node = null;
                        if (max_level != null)
                        {
                            BuildTreeRecursive(child, ref child_node, max_level - 1, include_optional_tests);
                        }
                        else
                        {
                            BuildTreeRecursive(child, ref child_node, null, include_optional_tests);
                        }
                        if (child_node != null)
                        {
                            current_node.Nodes.Add(child_node);
                        }
                    }
                }
            }
            /// <summary>
            /// Pushes the view's check states into the tests' own selection flags, starting from
            /// each top-level node.
            /// </summary>
            public static void SetSelectedTree(cTriStateTreeView tree)
            {
                foreach (TreeNode child in tree.Nodes)
                {
                    SetSelectedTreeRecursive(tree, child);
                }
            }
            /// <summary>
            /// A leaf counts as selected only when it is fully Checked, while an inner node also
            /// counts when it is GreyChecked. Any failing cast, such as on a placeholder node
            /// without a Tag, is ignored. Only nodes shown in the view are updated; entries that
            /// BuildTree left out keep whatever selection they had.
            /// </summary>
            private static void SetSelectedTreeRecursive(cTriStateTreeView tree, TreeNode current_node)
            {
                if (current_node != null)
                {
                    if (current_node.Nodes.Count == 0)
                    {
                        try
                        {
                            cObjectTree node = (cObjectTree)current_node.Tag;
                            aTestsequence test = (aTestsequence)((object[])node.content)[0];
                            test.Select(tree.GetChecked(current_node) == cTriStateTreeView.eCheckState.Checked);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            cObjectTree node = (cObjectTree)current_node.Tag;
                            aTestsequence test = (aTestsequence)((object[])node.content)[0];
                            test.Select(tree.GetChecked(current_node) == cTriStateTreeView.eCheckState.Checked || tree.GetChecked(current_node) == cTriStateTreeView.eCheckState.GreyChecked);
                        }
                        catch
                        {
                        }
                        foreach (TreeNode child in current_node.Nodes)
                        {
                            SetSelectedTreeRecursive(tree, child);
                        }
                    }
                }
            }
            /// <summary>
            /// Collects every selected leaf of the shared object tree into a fresh list, then moves
            /// them into current_tests in descending GetPriority order. Selection is read from the
            /// tests, not from the view, so SetSelectedTree must run first to push the check
            /// states.
            /// </summary>
            public static void GetSelectedTests(cTriStateTreeView tree, ref List<cTest> current_tests)
            {
                SetSelectedTree(tree);
                List<cTest> tests = new List<cTest>();
                GetSelectedTestsRecursive(tests, cTestparameters.m_test_tree);

                current_tests.Clear();
                // Repeated selection of the maximum: each pass finds the highest remaining
                // priority and moves that test over. The strict greater-than keeps the first of
                // equal priorities, so ties stay in tree order. For example, priorities 2, 5, 5, 1
                // come out as the first 5, the second 5, then 2, then 1. Cost grows quadratically
                // with the number of selected tests.
                while (tests.Count > 0)
                {
                    int max_index = 0;
                    for (int i = 1; i < tests.Count; i++)
                    {
                        if (tests[i].test.GetPriority() > tests[max_index].test.GetPriority())
                        {
                            max_index = i;
                        }
                    }
                    current_tests.Add(tests[max_index]);
                    tests.RemoveAt(max_index);
                }
            }
            /// <summary>
            /// Only leaves become cTest objects; inner nodes are walked but never added, even when
            /// they are selected themselves. A leaf whose content is not an aTestsequence is
            /// skipped.
            /// </summary>
            private static void GetSelectedTestsRecursive(List<cTest> list, cObjectTree current_node)
            {
                if (current_node != null && list != null)
                {
                    if (current_node.child_nodes.Count == 0)
                    {
                        try
                        {
                            aTestsequence test = (aTestsequence)((object[])current_node.content)[0];
                            if (test.IsSelected())
                            {
                                cTest new_test = new cTest(test);
                                list.Add(new_test);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        foreach (cObjectTree child in current_node.child_nodes)
                        {
                            GetSelectedTestsRecursive(list, child);
                        }
                    }
                }
            }
            /// <summary>
            /// Looks only at the second level of the view. Each child of a top-level node that is
            /// fully Checked contributes every leaf below it, whatever those leaves' own selection
            /// flags say; GreyChecked children are skipped entirely. The ref argument is replaced
            /// by a new list rather than filled, so a caller holding the old list reference does
            /// not see the result.
            /// </summary>
            public static void GetAllTests(cTriStateTreeView tree, ref List<cTest> current_tests)
            {
                List<cTest> tests = new List<cTest>();

                foreach (TreeNode parent in tree.Nodes)
                {
                    if (parent != null)
                    {
                        foreach (TreeNode child in parent.Nodes)
                        {
                            if (child != null)
                            {
                                if (tree.GetChecked(child) == cTriStateTreeView.eCheckState.Checked)
                                {
                                    GetAllTestsRecursive(tests, (cObjectTree)child.Tag);
                                }
                            }
                        }
                    }
                }
                current_tests = tests;
            }
            /// <summary>
            /// Same as the overload above, but starts at the given node's children instead of every
            /// top-level node. A null start_node yields an empty list.
            /// </summary>
            public static void GetAllTests(cTriStateTreeView tree, TreeNode start_node, ref List<cTest> current_tests)
            {
                List<cTest> tests = new List<cTest>();

                if (start_node != null)
                {
                    foreach (TreeNode child in start_node.Nodes)
                    {
                        if (child != null)
                        {
                            if (tree.GetChecked(child) == cTriStateTreeView.eCheckState.Checked)
                            {
                                GetAllTestsRecursive(tests, (cObjectTree)child.Tag);
                            }
                        }
                    }
                }
                current_tests = tests;
            }
            /// <summary>
            /// Unlike GetSelectedTestsRecursive, every leaf is added without checking IsSelected.
            /// </summary>
            private static void GetAllTestsRecursive(List<cTest> list, cObjectTree current_node)
            {
                if (current_node != null && list != null)
                {
                    if (current_node.child_nodes.Count == 0)
                    {
                        try
                        {
                            aTestsequence test = (aTestsequence)((object[])current_node.content)[0];
                            cTest new_test = new cTest(test);
                            list.Add(new_test);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        foreach (cObjectTree child in current_node.child_nodes)
                        {
                            GetAllTestsRecursive(list, child);
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// Holds the persisted options: control and column layout, log file naming, the device
        /// under test description and the wrapper test parameters. LoadSetting and StoreSetting map
        /// each field to a key in m_parameter_name or in cWrapperTestparameters.m_parameter_name by
        /// index, so the order of those name arrays must match the indexes used here.
        /// </summary>
        private class cSequencesSetting
        {
            /// <summary>
            /// Config keys by index. Entry 12 is a prefix to which the column number is appended,
            /// giving column_width0 to column_width3.
            /// </summary>
            private string[] m_parameter_name;
            public int m_width;
            public int m_height;
            public int m_split_width;
            public bool m_auto_snap_enable;
            public bool m_ask_user_for_save_log;
            public string m_log_path;
            public string m_log_name;
            public bool m_use_timestamp;
            public bool m_create_subfolder;
            public bool m_filter_timing_tags;
            public string m_manual_log_path;
            public string m_manual_log_name;
            public int[] m_column_width;
            public string m_dut_name;
            public string m_dut_manufacturer;
            public string m_dut_version;
            public string m_dut_comment;

            /// <summary>
            /// Parameters passed to the wrapper at test start and stop. The transmission values in
            /// it are not persisted; they come from LoadDefaultSetting or from StartBtn_Click.
            /// </summary>
            public Wrapper.cWrapper.cWrapperTestparameters m_parameters = new Wrapper.cWrapper.cWrapperTestparameters();
            /// <summary>
            /// When false, GetWrapperParameters clears the transmission values, so the wrapper
            /// receives null for them.
            /// </summary>
            public bool m_overwrite_transmission_parameters;
            
            public cSequencesSetting()
            {
                // The column array and key names must exist before LoadDefaultSetting runs,
                // because it writes into m_column_width.
                m_column_width = new int[NUM_COLUMNS];
                m_parameter_name = new string[] { "width", "height", "split_width", "auto_snap", "ask_for_log", "log_path", "log_name", "append_timestamp", "create_subfolder", "filter_timing_tags", "man_log_path", "man_log_name", "column_width", "dut_name", "dut_manufacturer", "dut_version", "dut_comment" };

                LoadDefaultSetting();
            }
            /// <summary>
            /// Resets every field to its default; the constructor relies on this to fill the column
            /// widths. cSequences.LoadDefaultSetting calls it and then applies the result to the
            /// UI.
            /// </summary>
            public void LoadDefaultSetting()
            {
                m_width = MINIMUM_WIDTH;
                m_height = MINIMUM_HEIGHT;
                m_split_width = DEFAULT_SPLIT_WIDTH;
                m_auto_snap_enable = true;
                m_ask_user_for_save_log = true;
                m_log_path = DEFAULT_RECORD_FOLDER_PATH;
                m_log_name = DEFAULT_RECORD_FILE_NAME;
                m_use_timestamp = true;
                m_create_subfolder = true;
                m_filter_timing_tags = false;
                m_manual_log_path = DEFAULT_RECORD_FOLDER_PATH;
                m_manual_log_name = DEFAULT_RECORD_FILE_NAME;
                for (int i = 0; i < NUM_COLUMNS; i++)
                {
                    m_column_width[i] = MINIMUM_COLUMN_WIDTH[i];
                }
                m_dut_name = "";
                m_dut_manufacturer = "";
                m_dut_version = "";
                m_dut_comment = "";

                // Default transmission and timing values. StartBtn_Click writes the same voltage,
                // current, rise, fall and te values when the user chooses to restore the defaults.
                m_parameters.m_high_voltage = 16d;
                m_parameters.m_low_voltage = 0.0;
                m_parameters.m_current_limit = 230.0;
                m_parameters.m_rise_time = 50;
                m_parameters.m_fall_time = 50;
                m_parameters.m_te_high = 417;
                m_parameters.m_te_low = 417;
                m_parameters.m_number_of_dss_ballasts = 0;
                m_parameters.m_break_on_error = false;
                m_parameters.m_power_on_time = 600;
                m_parameters.m_preheat_time = 3000;
                m_parameters.m_automatic_lamp_disconnect = false;
                m_parameters.m_disconnect_lamp_relay_number = 0;
                m_parameters.m_automatic_current_measurement = false;
                m_parameters.m_automatic_light_measurement = false;
                m_parameters.m_automatic_analog_measurement = false;
                m_parameters.m_analog_measurement_port_number = 0;
                m_parameters.m_switch_on_time = 2000;
                m_parameters.m_switch_over_time = 2000;
                m_parameters.m_change_over_time = 2000;
                m_parameters.m_automatic_battery_disconnect = false;
                m_parameters.m_disconnect_battery_relay_number = 1;
                m_overwrite_transmission_parameters = false;
            }
            /// <summary>
            /// Each read is combined into ok with &amp;=, so one failed key makes the result false
            /// while the remaining keys are still read. cSequences.LoadSetting ignores this return
            /// value. Voltages, current limit, rise and fall times and te values are neither read
            /// nor written.
            /// </summary>
            public bool LoadSetting(string file)
            {
                cConfigHandler config_handler = new cConfigHandler(file, true);
                bool ok = true;

                ok &= config_handler.ReadVariable(m_parameter_name[0], ref m_width);
                ok &= config_handler.ReadVariable(m_parameter_name[1], ref m_height);
                ok &= config_handler.ReadVariable(m_parameter_name[2], ref m_split_width);
                ok &= config_handler.ReadVariable(m_parameter_name[3], ref m_auto_snap_enable);
                ok &= config_handler.ReadVariable(m_parameter_name[4], ref m_ask_user_for_save_log);
                ok &= config_handler.ReadVariable(m_parameter_name[5], ref m_log_path);
                ok &= config_handler.ReadVariable(m_parameter_name[6], ref m_log_name);
                ok &= config_handler.ReadVariable(m_parameter_name[7], ref m_use_timestamp);
                ok &= config_handler.ReadVariable(m_parameter_name[8], ref m_create_subfolder);
                ok &= config_handler.ReadVariable(m_parameter_name[9], ref m_filter_timing_tags);
                ok &= config_handler.ReadVariable(m_parameter_name[10], ref m_manual_log_path);
                ok &= config_handler.ReadVariable(m_parameter_name[11], ref m_manual_log_name);
                for (int i = 0; i < NUM_COLUMNS; i++)
                {
                    ok &= config_handler.ReadVariable(m_parameter_name[12] + i, ref m_column_width[i]);
                }
                ok &= config_handler.ReadVariable(m_parameter_name[13], ref m_dut_name);
                ok &= config_handler.ReadVariable(m_parameter_name[14], ref m_dut_manufacturer);
                ok &= config_handler.ReadVariable(m_parameter_name[15], ref m_dut_version);
                ok &= config_handler.ReadVariable(m_parameter_name[16], ref m_dut_comment);

                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[0], ref m_parameters.m_break_on_error);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[1], ref m_parameters.m_power_on_time);
                // Each Clip call passes an upper bound and then 0: Int32.MaxValue for the times, 5
                // for the relay numbers and 3 for the analog port. Values read from the file
                // outside those bounds are brought back into range before use.
                cNumbers.Clip(ref m_parameters.m_power_on_time, Int32.MaxValue, 0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[2], ref m_parameters.m_preheat_time);
                cNumbers.Clip(ref m_parameters.m_preheat_time, Int32.MaxValue, 0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[3], ref m_parameters.m_automatic_lamp_disconnect);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[4], ref m_parameters.m_disconnect_lamp_relay_number);
                cNumbers.Clip(ref m_parameters.m_disconnect_lamp_relay_number, (byte)5, (byte)0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[5], ref m_parameters.m_automatic_analog_measurement);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[6], ref m_parameters.m_analog_measurement_port_number);
                cNumbers.Clip(ref m_parameters.m_analog_measurement_port_number, (byte)3, (byte)0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[7], ref m_parameters.m_automatic_current_measurement);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[8], ref m_parameters.m_automatic_light_measurement);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[9], ref m_parameters.m_switch_on_time);
                cNumbers.Clip(ref m_parameters.m_switch_on_time, Int32.MaxValue, 0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[10], ref m_parameters.m_switch_over_time);
                cNumbers.Clip(ref m_parameters.m_switch_over_time, Int32.MaxValue, 0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[11], ref m_parameters.m_change_over_time);
                cNumbers.Clip(ref m_parameters.m_change_over_time, Int32.MaxValue, 0);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[12], ref m_parameters.m_automatic_battery_disconnect);
                ok &= config_handler.ReadVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[13], ref m_parameters.m_disconnect_battery_relay_number);
                cNumbers.Clip(ref m_parameters.m_disconnect_battery_relay_number, (byte)5, (byte)0);
                return ok;
            }
            /// <summary>
            /// Writes the same keys LoadSetting reads, in the same order, and folds the result of
            /// the final WriteCache call into ok. The caller ignores the returned value.
            /// </summary>
            public bool StoreSetting(string file)
            {
                cConfigHandler config_handler = new cConfigHandler(file, true);
                bool ok = true;

                ok &= config_handler.WriteVariable(m_parameter_name[0], m_width);
                ok &= config_handler.WriteVariable(m_parameter_name[1], m_height);
                ok &= config_handler.WriteVariable(m_parameter_name[2], m_split_width);
                ok &= config_handler.WriteVariable(m_parameter_name[3], m_auto_snap_enable);
                ok &= config_handler.WriteVariable(m_parameter_name[4], m_ask_user_for_save_log);
                ok &= config_handler.WriteVariable(m_parameter_name[5], m_log_path);
                ok &= config_handler.WriteVariable(m_parameter_name[6], m_log_name);
                ok &= config_handler.WriteVariable(m_parameter_name[7], m_use_timestamp);
                ok &= config_handler.WriteVariable(m_parameter_name[8], m_create_subfolder);
                ok &= config_handler.WriteVariable(m_parameter_name[9], m_filter_timing_tags);
                ok &= config_handler.WriteVariable(m_parameter_name[10], m_manual_log_path);
                ok &= config_handler.WriteVariable(m_parameter_name[11], m_manual_log_name);
                for (int i = 0; i < NUM_COLUMNS; i++)
                {
                    ok &= config_handler.WriteVariable(m_parameter_name[12] + i, m_column_width[i]);
                }
                ok &= config_handler.WriteVariable(m_parameter_name[13], m_dut_name);
                ok &= config_handler.WriteVariable(m_parameter_name[14], m_dut_manufacturer);
                ok &= config_handler.WriteVariable(m_parameter_name[15], m_dut_version);
                ok &= config_handler.WriteVariable(m_parameter_name[16], m_dut_comment);

                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[0], m_parameters.m_break_on_error);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[1], m_parameters.m_power_on_time);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[2], m_parameters.m_preheat_time);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[3], m_parameters.m_automatic_lamp_disconnect);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[4], m_parameters.m_disconnect_lamp_relay_number);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[5], m_parameters.m_automatic_analog_measurement);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[6], m_parameters.m_analog_measurement_port_number);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[7], m_parameters.m_automatic_current_measurement);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[8], m_parameters.m_automatic_light_measurement);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[9], m_parameters.m_switch_on_time);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[10], m_parameters.m_switch_over_time);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[11], m_parameters.m_change_over_time);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[12], m_parameters.m_automatic_battery_disconnect);
                ok &= config_handler.WriteVariable(Wrapper.cWrapper.cWrapperTestparameters.m_parameter_name[13], m_parameters.m_disconnect_battery_relay_number);
                ok &= config_handler.WriteCache();
                return ok;
            }
            /// <summary>
            /// Builds the wrapper parameters from a copy, so the changes below never reach the
            /// stored settings. Automatic current, light and analog measurement are always turned
            /// off. The transmission values become null unless m_overwrite_transmission_parameters
            /// is set. The ballast count is zero unless the device information reports
            /// IsProbitGears, in which case the simulator's NumGearsSupported is used.
            /// </summary>
            public Wrapper.cWrapper.cWrapperTestparameters GetWrapperParameters()
            {
                Wrapper.cWrapper.cWrapperTestparameters ret = m_parameters.GetCopy();

                ret.m_automatic_current_measurement = false;
                ret.m_automatic_light_measurement = false;
                ret.m_automatic_analog_measurement = false;
                ret.m_analog_measurement_port_number = 0;

                if (!m_overwrite_transmission_parameters)
                {
                    ret.m_high_voltage = null;
                    ret.m_low_voltage = null;
                    ret.m_current_limit = null;
                    ret.m_rise_time = null;
                    ret.m_fall_time = null;
                    ret.m_te_high = null;
                    ret.m_te_low = null;
                }

                ret.m_number_of_dss_ballasts = 0;
                if (cProbitBenchCF.cProbitDeviceInformation.IsProbitGears())
                {
                    ret.m_number_of_dss_ballasts = cProbitBenchCF.m_simulator.NumGearsSupported;
                }

                return ret;

            }
        }
        /// <summary>
        /// Per-test bookkeeping in m_test_infos, one entry per SEQUENCE_EVENT_OPEN. line_id and
        /// test_line_id hold the open event's time index, and test_result_line_id holds the close
        /// event's time index or -1. test_result stays UNKNOWN until a close arrives or a newer
        /// open marks it UNKNOWN_ABORT.
        /// </summary>
        private class cTestLineInfo
        {
            public int line_id = -1;
            public int test_line_id = -1;
            public int test_result_line_id = -1;
            public Wrapper.eTestResult test_result = Wrapper.eTestResult.UNKNOWN;
            public string test_comment = "";
            public cTestLineInfo()
            {

            }
        }
        public partial class cTest
        {
            /// <summary>
            /// State of one test in a run. test_executed is set by StartTest and test_finished by
            /// WaitForFinish or WaitForAbort; GetResult reads all four flags together with the
            /// sequence's own skip, replace and specification flags.
            /// </summary>
            public bool test_passed;
            public bool test_executed;
            public bool test_aborted;
            public bool test_finished;
            /// <summary>
            /// Delegate started asynchronously by StartTest. ar holds the pending call, so the wait
            /// methods can complete it with EndInvoke.
            /// </summary>
            private aTestsequence.dStartTest start_delegate;
            public aTestsequence test;
            public IAsyncResult ar;
            /// <summary>
            /// Folder, base name and extension of this test's log file. StartTest fills the first
            /// two, and CloseFilestreamAndRename reuses all three to build the final name.
            /// </summary>
            public string m_file_path;
            public string m_file_name_only;
            public string m_extension;

            /// <summary>
            /// TestRunningThread calls this for every test in the list before the run starts, so
            /// flags from an earlier run do not leak into the status counts.
            /// </summary>
            public void InitTest()
            {
                test_passed = false;
                test_executed = false;
                test_aborted = false;
                test_finished = false;
                ar = null;
                if (test != null)
                {
                    test.Init();
                }
            }
            public void AbortTest()
            {
                test_aborted = true;
                if (test != null)
                {
                    test.Abort();
                }
            }
            /// <summary>
            /// Returns false at once when the test was never started (ar is null), or when the
            /// asynchronous call does not end within timeout milliseconds; TestRunningThread then
            /// calls it again with 500 ms on the next loop pass. On success the call is completed
            /// with EndInvoke, and the test counts as finished but not passed.
            /// </summary>
            public bool WaitForAbort(int timeout)
            {
                if (ar != null)
                {
                    AbortTest();
                    if (ar.AsyncWaitHandle.WaitOne(timeout, false))
                    {
                        if (start_delegate != null)
                        {
                            start_delegate.EndInvoke(ar);
                        }
                        test_passed = false;
                        test_finished = true;
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Waits up to timeout milliseconds; when the call has ended, the delegate's return
            /// value becomes test_passed. A false return means the test is still running or was
            /// never started, and the caller simply loops again.
            /// </summary>
            public bool WaitForFinish(int timeout)
            {
                if (ar != null && ar.AsyncWaitHandle.WaitOne(timeout, false))
                {
                    if (start_delegate != null)
                    {
                        test_passed = start_delegate.EndInvoke(ar);
                    }
                    else
                    {
                        test_passed = false;
                    }
                    test_finished = true;
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Does nothing without a start delegate. Otherwise it derives the numbered log name,
            /// closes any file stream still open for app_id and opens a new one for this test with
            /// the excluded stream ids. It then marks the test executed and starts it
            /// asynchronously, so the calling thread can poll with WaitForFinish.
            /// </summary>
            public void StartTest(iSequencesControl sc, string file_path, string file_name_only, int index, cCommunicationHandler com_handler, byte app_id, List<int> excluded_stream_id)
            {
                if (start_delegate != null)
                {
                    m_file_path = file_path;
                    m_file_name_only = GetTestFilename(m_file_path, file_name_only, index);
                    string full_file_name = "";
                    cFile.GetValidFilename(ref full_file_name, m_file_path, m_file_name_only, m_extension, false);
                    if (com_handler != null)
                    {
                        com_handler.m_timestream_handler.CloseFilestream(app_id);
                        com_handler.m_timestream_handler.OpenFilestream(app_id, full_file_name, true, excluded_stream_id);
                    }
                    test_executed = true;
                    ar = start_delegate.BeginInvoke(null, null);
                }
            }
            /// <summary>
            /// Builds the base name from the run's file name, a four-digit one-based position and
            /// the test's chapter. For file name Test sequence and index 0, the result is Test
            /// sequence 0001 followed by GetChapterWithPart. A negative index leaves the number
            /// out.
            /// </summary>
            private string GetTestFilename(string file_path, string file_name, int index)
            {
                file_name += " ";
                if (index >= 0)
                {
                    index++;
                    file_name = file_name + index.ToString("D4") + " ";
                }
                file_name += test.GetChapterWithPart();
                return file_name;
            }
            /// <summary>
            /// Derives the outcome from the flags with a fixed precedence. Not executed or not
            /// finished gives UNKNOWN, and an abort wins over everything else. A passed test is
            /// reported as SKIPPED or REPLACED when the sequence says so, otherwise as PASSED. A
            /// failed one is INSUFFICIENT_SPECIFIED when flagged, otherwise FAILED. It never
            /// returns UNKNOWN_ABORT.
            /// </summary>
            public Wrapper.eTestResult GetResult()
            {
                if (test_executed && test_finished)
                {
                    if (test_aborted)
                    {
                        return Wrapper.eTestResult.ABORTED;
                    }
                    if (test_passed)
                    {
                        if (test.IsSkipped())
                        {
                            return Wrapper.eTestResult.SKIPPED;
                        }
                        if (test.IsReplaced())
                        {
                            return Wrapper.eTestResult.REPLACED;
                        }
                        return Wrapper.eTestResult.PASSED;
                    }
                    if (test.IsInsufficientSpecified())
                    {
                        return Wrapper.eTestResult.INSUFFICIENT_SPECIFIED;
                    }
                    return Wrapper.eTestResult.FAILED;
                }
                return Wrapper.eTestResult.UNKNOWN;
            }
            /// <summary>
            /// Closes the test's log stream under a final name: the base name plus a result word
            /// chosen with the same precedence as GetResult. A passed test named Test sequence 0001
            /// X therefore ends as Test sequence 0001 X passed. It does nothing without a
            /// communication handler and returns false in every case.
            /// </summary>
            public bool CloseFilestreamAndRename(cCommunicationHandler com_handler, byte app_id)
            {
                if (com_handler != null)
                {
                    string new_file_name = m_file_name_only;
                    if (test_aborted)
                    {
                        new_file_name += " aborted";
                    }
                    else if (test_passed)
                    {
                        if (test.IsSkipped())
                        {
                            new_file_name += " skipped";
                        }
                        else if (test.IsReplaced())
                        {
                            new_file_name += " replaced";
                        }
                        else
                        {
                            new_file_name += " passed";
                        }
                    }
                    else if (test.IsInsufficientSpecified())
                    {
                        new_file_name += " insufficient specified";
                    }
                    else
                    {
                        new_file_name += " failed";
                    }
                    string full_file_name = "";
                    cFile.GetValidFilename(ref full_file_name, m_file_path, new_file_name, m_extension, false);
                    com_handler.m_timestream_handler.CloseFilestream(app_id, full_file_name);
                }
                return false;
            }
        }

        private const string NO_SEQUENCE_FILES_FOUND = "No test sequence file loaded";
        private const string NO_SEQUENCE_MATCH_FOUND = "No matching test sequence set found";
        /// <summary>
        /// Milliseconds the abort timer waits after an abort request before AbortCheckTick aborts
        /// the test thread outright.
        /// </summary>
        private const int FORCE_ABORT_WAIT = 12000;

        /// <summary>
        /// Signature of the callback that receives a step's time when the user double-clicks a step
        /// line in the grid.
        /// </summary>
        public delegate void dSelectNotification(ulong time);
        /// <summary>
        /// Signature of the callback told that a run has started (true) or stopped (false).
        /// </summary>
        public delegate void dTestRunningNotification(bool test_running);
        private cOptions m_option_form;
        private cSequences.cSequencesSetting m_settings;
        private cSequenceSave m_sequence_save_form;

        /// <summary>
        /// One entry per opened test, in the order the open events reached the grid.
        /// AddSequenceElement updates the last entry, and GridGetContent looks entries up by
        /// line_id.
        /// </summary>
        private List<cTestLineInfo> m_test_infos;

        private cCommunicationHandler m_com_handler;
        private byte m_app_id;
        /// <summary>
        /// Time stream the wrapper fills with sequence events. It is null when no communication
        /// handler is attached, and then loading, adding and drawing lines all do nothing.
        /// </summary>
        private cTimeStream m_sequencestream;

        /// <summary>
        /// Callback every grid line uses to fetch its cell text, bound to GridGetContent in the
        /// constructor.
        /// </summary>
        private PelvoLia.StringTable.cStringLine.dGetContent m_get_content;
        /// <summary>
        /// Cell styles for step lines. The _test variants below add a bold Arial font for test
        /// header lines, and GridGetContent picks a style by result.
        /// </summary>
        private cCell error_cell;
        private cCell running_cell;
        private cCell ok_cell;
        private cCell normal_cell;

        private cCell error_test_cell;
        private cCell running_test_cell;
        private cCell ok_test_cell;

        private cSequencesStatus m_status;
        private bool m_online;
        private bool m_is_recording;
        /// <summary>
        /// Ordered tests of the current run, shared by the UI thread and TestRunningThread.
        /// StartBtn_Click fills it before the thread starts, and the thread clears it when done.
        /// </summary>
        private List<cTest> m_current_tests = new List<cTest>();
        private Thread m_test_running_thread;
        /// <summary>
        /// Run state flags that both threads read and write without locks. m_try_abort requests an
        /// abort, m_test_running means a test is in progress, and m_test_finished ends the thread's
        /// loop.
        /// </summary>
        private bool m_try_abort;
        private bool m_test_finished;
        private bool m_test_running;
        /// <summary>
        /// m_sequences_gui_callback runs on a pool thread and marshals m_sequences_gui_invoke onto
        /// the UI thread. The lock keeps those Invoke calls one at a time.
        /// </summary>
        private dVoidMethod m_sequences_gui_callback;
        private dVoidMethod m_sequences_gui_invoke;
        private object m_sequences_gui_invoke_lock = new object();

        /// <summary>
        /// Wrapper events waiting for the UI thread. Each entry holds the index, the time element
        /// and the time index, and access is guarded by locking the queue itself.
        /// </summary>
        private Queue<object[]> m_sequence_callback_queue = new Queue<object[]>();

        /// <summary>
        /// Base log name and folder chosen by StartRecording and passed to each test's StartTest.
        /// </summary>
        private string m_file_name;
        private string m_file_path;

        private Wrapper.cWrapper m_wrapper;
        private Assembly m_testsequences_dll;
        private cSequences.dTestRunningNotification m_test_running_notification;
        private cSequences.dSelectNotification m_select_notification;
        /// <summary>
        /// Time index of the oldest test line shown in the grid, or -1 when none is shown.
        /// AddSequenceElement compares it with the stream's oldest element to drop lines whose data
        /// is gone.
        /// </summary>
        private int m_first_line_id = -1;
        /// <summary>
        /// The construction order matters. The wrapper and settings must exist before
        /// LoadDefaultSetting applies them to the grid and wrapper. The handle must exist before
        /// other threads call Invoke. The line height must be set before InitGrid.
        /// </summary>
        public cSequences()
        {
            InitializeComponent();
            // Sets the invariant culture on the creating thread so numbers and times are formatted
            // the same on every system; the test thread sets it separately.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            m_sequences_gui_callback = SequencesGUICallback;
            m_sequences_gui_invoke = SequencesGUIInvoke;

            m_wrapper = new Wrapper.cWrapper();

            m_option_form = new cOptions();
            m_settings = new cSequencesSetting();
            m_sequence_save_form = new cSequenceSave();

            LoadDefaultSetting();

            try
            {
                // Forces creation of the window handle, so Invoke calls from the event and test
                // threads work even before the control is shown. A failure here is ignored.
                CreateHandle();
            }
            catch
            {
            }

            // The abort timer only ticks after AbortTests has started it.
            m_abort_timer.Tick += new EventHandler(AbortCheckTick);

            m_status = new cSequencesStatus();
            m_test_infos = new List<cTestLineInfo>();
            // Shows the zeroed counters in the property grid straight away.
            m_status.ClearStatus(PropertyGrid);

            error_cell = new cCell(Color.FromKnownColor(KnownColor.Control), Color.MistyRose, Color.Black,
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.FromName("White"),
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.FromName("White"),
                               ContentAlignment.TopLeft);
            running_cell = new cCell(Color.FromKnownColor(KnownColor.Control), Color.LightYellow, Color.Black,
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.FromName("White"),
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.FromName("White"),
                               ContentAlignment.TopLeft);
            ok_cell = new cCell(Color.FromKnownColor(KnownColor.Control), Color.Honeydew, Color.Black,
                               Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.FromName("White"),
                               Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.FromName("White"),
                               ContentAlignment.TopLeft);

            error_test_cell = new cCell(Color.FromKnownColor(KnownColor.Control), Color.MistyRose, Color.Black,
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.FromName("White"),
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(140, 66, 66), Color.FromName("White"),
                               new Font("Arial", 8f, FontStyle.Bold), ContentAlignment.TopLeft);
            running_test_cell = new cCell(Color.FromKnownColor(KnownColor.Control), Color.LightYellow, Color.Black,
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.FromName("White"),
                               Color.FromKnownColor(KnownColor.Control), Color.FromArgb(125, 100, 50), Color.FromName("White"),
                               new Font("Arial", 8f, FontStyle.Bold), ContentAlignment.TopLeft);
            ok_test_cell = new cCell(Color.FromKnownColor(KnownColor.Control), Color.Honeydew, Color.Black,
                               Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.FromName("White"),
                               Color.FromKnownColor(KnownColor.Control), Color.SeaGreen, Color.FromName("White"),
                               new Font("Arial", 8f, FontStyle.Bold), ContentAlignment.TopLeft);

            // The line height must be set before InitGrid, which reserves NUM_SEQUENCES_GUI_ROWS
            // rows.
            GridView.DEFAULT_LINE_HEIGHT = MINIMUM_LINE_HEIGHT;
            GridView.InitGrid(NUM_SEQUENCES_GUI_ROWS);
            m_get_content = new cStringLine.dGetContent(GridGetContent);
            // Starts offline, so the start button stays disabled until SetOnline(true).
            SetOnline(false);

            // cTestparameters is static and shared with the sequence DLLs. The wrapper becomes
            // their sequence control, and a fresh tree receives the roots that LoadDLLFolder
            // creates before BuildTree turns that tree into nodes.
            cTestparameters.mySequenceControl = m_wrapper;
            cTestparameters.m_test_tree = new cObjectTree();
            LoadDLLFolder(DEFAULT_DLL_FOLDER_PATH);
            cTreeBuilder.BuildTree(TestsequencesTree);
        }
        /// <summary>
        /// Uninitializes first, so repeated calls start from a clean state. The wrapper fills
        /// m_sequencestream, and only when it does are the handler and app id kept; otherwise the
        /// control runs without a stream. The notification delegates are replaced in every case,
        /// even with null.
        /// </summary>
        public new void Init(cCommunicationHandler com_handler, byte app_id, cSequences.dTestRunningNotification test_running_notification, cSequences.dSelectNotification select_notification)
        {
            Uninit(false);

            if (com_handler != null)
            {
                m_wrapper.Init(com_handler, app_id, SequenceEventCallback, ref m_sequencestream);
                if (m_sequencestream != null)
                {
                    m_app_id = app_id;
                    m_com_handler = com_handler;
                }
                else
                {
                    m_com_handler = null;
                }
            }
            else
            {
                m_com_handler = null;
                m_sequencestream = null;
            }

            m_test_running_notification = test_running_notification;
            m_select_notification = select_notification;
        }
        /// <summary>
        /// Requests an abort and waits up to 10 seconds for the test thread; a thread still alive
        /// after that is aborted and joined, with errors ignored. The wrapper is released only if a
        /// handler was attached. clear decides whether the grid is wiped, but the test infos,
        /// current tests and queued events are always emptied, the queue under its lock.
        /// </summary>
        public new void Uninit(bool clear)
        {
            AbortTestsAndWait(10000);
            if (m_test_running_thread != null && m_test_running_thread.IsAlive)
            {
                m_try_abort = true;
                try
                {
                    m_test_running_thread.Abort();
                    m_test_running_thread.Join();
                }
                catch
                {
                }
            }

            if (m_com_handler != null)
            {
                m_wrapper.Uninit();
                m_com_handler = null;
                m_sequencestream = null;
            }

            if (clear)
            {
                Clear(true);
            } 

            m_test_infos.Clear();
            m_current_tests.Clear();
            lock (m_sequence_callback_queue)
            {
                m_sequence_callback_queue.Clear();
            }
            m_test_running_notification = null;
            m_select_notification = null;
        }
        /// <summary>
        /// Rebuilds the grid from the whole stream in zero-index order. Lines are added with
        /// trimming off, and TrimList runs once at the end instead of on every line.
        /// </summary>
        public void LoadData()
        {
            Clear(true);
            if (m_sequencestream != null)
            {
                int length = m_sequencestream.GetLength();
                cTimeElement element = new cTimeElement();
                int time_index = 0;
                for (int i = 0; i < length; i++)
                {
                    m_sequencestream.GetElementByZeroIndex(i, ref time_index, ref element);
                    AddSequenceElement(i, ref element, time_index, false);

                }
                GridView.TrimList();
            }
        }
        /// <summary>
        /// Like LoadData() but limited to elements from start_time to start_time plus duration.
        /// Both zero indexes are clamped into the stream: with 10 elements, a start index of -3
        /// becomes 0 and an end index of 15 becomes 9.
        /// </summary>
        public void LoadData(long start_time, long duration)
        {
            Clear(true);
            if (m_sequencestream != null)
            {
                int length = m_sequencestream.GetLength();

                int start_zero_index = m_sequencestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));
                int end_zero_index = m_sequencestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time + duration));

                if (start_zero_index < 0)
                {
                    start_zero_index = 0;
                }
                if (start_zero_index >= length)
                {
                    start_zero_index = length - 1;
                }
                if (end_zero_index < 0)
                {
                    end_zero_index = 0;
                }
                if (end_zero_index >= length)
                {
                    end_zero_index = length - 1;
                }

                cTimeElement element = new cTimeElement();
                int time_index = 0;
                for (int i = start_zero_index; i <= end_zero_index; i++)
                {
                    m_sequencestream.GetElementByZeroIndex(i, ref time_index, ref element);
                    AddSequenceElement(i, ref element, time_index, false);

                }
                GridView.TrimList();
            }
        }
        /// <summary>
        /// Resets the settings object, then pushes the values into the control, grid and wrapper.
        /// </summary>
        public void LoadDefaultSetting()
        {
            m_settings.LoadDefaultSetting();
            LoadSetting();
        }
        /// <summary>
        /// Reads the file into the settings, then applies them to the control; the result of the
        /// read is ignored.
        /// </summary>
        public void LoadSetting(string file)
        {
            m_settings.LoadSetting(file);
            LoadSetting();
        }
        /// <summary>
        /// Copies the live size, splitter, auto snap and column widths into the settings first, so
        /// the file receives the current layout, then writes it.
        /// </summary>
        public void StoreSetting(string file)
        {
            StoreSetting();
            m_settings.StoreSetting(file);
        }
        /// <summary>
        /// Copies the settings into the options dialog and copies them back only on OK. Null timing
        /// values are shown with the same defaults LoadDefaultSetting uses: 600, 3000 and 2000 ms.
        /// </summary>
        public void ShowOptions()
        {
            m_option_form.Text = OPTION_DIALOG_CAPTION;
            m_option_form.m_ask_user_for_save_log = m_settings.m_ask_user_for_save_log;
            m_option_form.m_log_path = m_settings.m_log_path;
            m_option_form.m_log_filename = m_settings.m_log_name;
            m_option_form.m_use_timestamp = m_settings.m_use_timestamp;
            m_option_form.m_create_subfolder = m_settings.m_create_subfolder;
            m_option_form.m_filter_timing_tags = m_settings.m_filter_timing_tags;
            m_option_form.m_dut_name = m_settings.m_dut_name;
            m_option_form.m_dut_manufacturer = m_settings.m_dut_manufacturer;
            m_option_form.m_dut_version = m_settings.m_dut_version;
            m_option_form.m_dut_comment = m_settings.m_dut_comment;
            m_option_form.m_break_on_error = m_settings.m_parameters.m_break_on_error;
            m_option_form.m_disconnect_lamp = m_settings.m_parameters.m_automatic_lamp_disconnect;
            m_option_form.m_lamp_relay_select = m_settings.m_parameters.m_disconnect_lamp_relay_number;
            m_option_form.m_disconnect_battery = m_settings.m_parameters.m_automatic_battery_disconnect;
            m_option_form.m_battery_relay_select = m_settings.m_parameters.m_disconnect_battery_relay_number;
            if (m_settings.m_parameters.m_power_on_time == null)
            {
                m_option_form.m_power_on = 600;
            }
            else
            {
                m_option_form.m_power_on = (int)m_settings.m_parameters.m_power_on_time;
            }
            if (m_settings.m_parameters.m_preheat_time == null)
            {
                m_option_form.m_preheat = 3000;
            }
            else
            {
                m_option_form.m_preheat = (int)m_settings.m_parameters.m_preheat_time;
            }
            if (m_settings.m_parameters.m_switch_on_time == null)
            {
                m_option_form.m_switch_on = 2000;
            }
            else
            {
                m_option_form.m_switch_on = (int)m_settings.m_parameters.m_switch_on_time;
            }
            if (m_settings.m_parameters.m_switch_over_time == null)
            {
                m_option_form.m_switch_over = 2000;
            }
            else
            {
                m_option_form.m_switch_over = (int)m_settings.m_parameters.m_switch_over_time;
            }
            if (m_settings.m_parameters.m_change_over_time == null)
            {
                m_option_form.m_change_over = 2000;
            }
            else
            {
                m_option_form.m_change_over = (int)m_settings.m_parameters.m_change_over_time;
            }

            if (m_option_form.ShowDialog() == DialogResult.OK)
            {
                m_settings.m_ask_user_for_save_log = m_option_form.m_ask_user_for_save_log;
                m_settings.m_log_path = m_option_form.m_log_path;
                m_settings.m_log_name = m_option_form.m_log_filename;
                m_settings.m_use_timestamp = m_option_form.m_use_timestamp;
                m_settings.m_create_subfolder = m_option_form.m_create_subfolder;
                m_settings.m_filter_timing_tags = m_option_form.m_filter_timing_tags;
                m_settings.m_dut_name = m_option_form.m_dut_name;
                m_settings.m_dut_manufacturer = m_option_form.m_dut_manufacturer;
                m_settings.m_dut_version = m_option_form.m_dut_version;
                m_settings.m_dut_comment = m_option_form.m_dut_comment;
                m_settings.m_parameters.m_break_on_error = m_option_form.m_break_on_error;
                m_settings.m_parameters.m_automatic_lamp_disconnect = m_option_form.m_disconnect_lamp;
                m_settings.m_parameters.m_disconnect_lamp_relay_number = Convert.ToByte(m_option_form.m_lamp_relay_select);
                m_settings.m_parameters.m_automatic_battery_disconnect = m_option_form.m_disconnect_battery;
                m_settings.m_parameters.m_disconnect_battery_relay_number = Convert.ToByte(m_option_form.m_battery_relay_select);
                m_settings.m_parameters.m_power_on_time = m_option_form.m_power_on;
                m_settings.m_parameters.m_preheat_time = m_option_form.m_preheat;
                m_settings.m_parameters.m_switch_on_time = m_option_form.m_switch_on;
                m_settings.m_parameters.m_switch_over_time = m_option_form.m_switch_over;
                m_settings.m_parameters.m_change_over_time = m_option_form.m_change_over;
                // After OK, the existing column headers are reset without touching their widths,
                // and any missing columns are added with their stored widths.
                for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; i++)
                {
                    GridView.SetColumn(i, DEFAULT_COLUMN_HEADER[i]);
                }
                for (int i = GridView.GetColumnsNumber(); i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; i++)
                {
                    GridView.AddColumn(DEFAULT_COLUMN_HEADER[i], m_settings.m_column_width[i]);
                }
            }
            // The device under test information goes to the wrapper whether or not the dialog was
            // confirmed.
            m_wrapper.SetDUTInformation(m_settings.m_dut_name, m_settings.m_dut_manufacturer, m_settings.m_dut_version, m_settings.m_dut_comment);
        }
        /// <summary>
        /// Empties the grid and resets the first-line marker. clear_tests also drops the test infos
        /// and current tests; StartBtn_Click passes false right after filling the test list so that
        /// list survives.
        /// </summary>
        public void Clear(bool clear_tests)
        {
            GridView.ClearLines();
            m_first_line_id = -1;
            if (clear_tests)
            {
                m_test_infos.Clear();
                m_current_tests.Clear();
            }
            ClearStatus();
        }
        /// <summary>
        /// Going offline always reapplies the state, even when already offline, while going online
        /// acts only on a change. Both paths abort any running tests and wait up to 10 seconds;
        /// they differ only in whether the start button is enabled.
        /// </summary>
        public void SetOnline(bool online)
        {
            if (m_online != online || !online)
            {
                m_online = online;
                if (m_online)
                {
                    AbortTestsAndWait(10000);
                    StartBtn.MediaState = cMediaCheckButton.eMediaState.Play;
                    StartBtn.Text = START_TEXT;
                    StartBtn.Enabled = true;
                    StartBtn.ShowProgressAnimation = false;
                    ClearBtn.Text = CLEAR_TEXT;
                    ClearBtn.Enabled = true;
                    OptionsBtn.Text = OPTION_TEXT;
                    OptionsBtn.Enabled = true;
                    TestsequencesTree.Enabled = true;
                }
                else
                {
                    AbortTestsAndWait(10000);
                    StartBtn.MediaState = cMediaCheckButton.eMediaState.Play;
                    StartBtn.Text = START_TEXT;
                    StartBtn.Enabled = false;
                    StartBtn.ShowProgressAnimation = false;
                    ClearBtn.Text = CLEAR_TEXT;
                    ClearBtn.Enabled = true;
                    OptionsBtn.Text = OPTION_TEXT;
                    OptionsBtn.Enabled = true;
                    TestsequencesTree.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Loads every DLL in the folder and shows one warning if any DLL that did load turned out
        /// to be incompatible. DLLs that fail to load do not trigger it.
        /// </summary>
        private void LoadDLLFolder(string dll_path_name)
        {
            bool all_dll_compatible = true;
            bool have_dlls = true;
            bool dll_is_compatible = false;
            bool dll_exist = false;
            string[] dll_files = cFile.GetFileList(dll_path_name, "*.dll");
            if (dll_files != null)
            {
                foreach (string dll_file_name in dll_files)
                {
                    LoadDLL(dll_file_name, ref dll_exist, ref dll_is_compatible);
                    have_dlls &= dll_exist;
                    if (dll_exist)
                    {
                        all_dll_compatible &= dll_is_compatible;
                    }
                }
            }

            if (!all_dll_compatible)
            {
                cMessageBox.Show(DLL_NOT_COMPATIBLE, DLL_NOT_COMPATIBLE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Loads the assembly and checks compatibility through an exported aDLLInformation subclass
        /// whose version is in DLL_COMPATIBILITY_LIST. When it is compatible, every exported
        /// aTestsequenceRoot subclass is instantiated. m_testsequences_dll is overwritten on each
        /// call, so it refers to the last DLL tried.
        /// </summary>
        private void LoadDLL(string dll_file_name, ref bool dll_exist, ref bool dll_is_compatible)
        {
            dll_exist = false;
            try
            {
                m_testsequences_dll = Assembly.LoadFile(dll_file_name);
                dll_exist = true;
            }
            catch
            {
                dll_exist = false;
                dll_is_compatible = false;
                m_testsequences_dll = null;
            }
            // dll_is_compatible is reset when the load succeeded. After a failed load, it is
            // already false and no assembly is kept.
            if (dll_exist)
            {
                dll_is_compatible = false;
            }
            aDLLInformation info = null;
            try
            {
                // When the load failed, m_testsequences_dll is null, this call throws, and the
                // catch leaves the DLL marked incompatible.
                Type[] exported_types = m_testsequences_dll.GetExportedTypes();
                foreach (Type type in exported_types)
                {
                    if (type.IsSubclassOf(typeof(aDLLInformation)))
                    {
                        info = m_testsequences_dll.CreateInstance(type.ToString()) as aDLLInformation;
                        foreach (int compatible in DLL_COMPATIBILITY_LIST)
                        {
                            if (info.m_dll_version == compatible)
                            {
                                dll_is_compatible = true;
                                break;
                            }
                        }
                        if (dll_is_compatible)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
                dll_is_compatible = false;
            }
            if (dll_is_compatible)
            {
                Type[] exported_types = m_testsequences_dll.GetExportedTypes();
                foreach (Type type in exported_types)
                {
                    if (type.IsSubclassOf(typeof(aTestsequenceRoot)))
                    {
                        try
                        {
                            // Each root is created with an empty string, the shared test tree, and
                            // a one-element array holding the tree's child count plus one.
                            // Constructor failures are ignored, so one broken root does not stop
                            // the others.
                            aTestsequenceRoot root = (aTestsequenceRoot)m_testsequences_dll.CreateInstance(type.ToString(), false, BindingFlags.Default, null, new object[3] { "", cTestparameters.m_test_tree, new int[1] { cTestparameters.m_test_tree.child_nodes.Count + 1 } }, null, new object[0] { });
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the settings to the control: size, splitter, auto snap, column headers and
        /// widths (adding columns the grid does not have yet), and the device information for the
        /// wrapper.
        /// </summary>
        private void LoadSetting()
        {
            this.Width = m_settings.m_width;
            this.Height = m_settings.m_height;
            splitContainer.SplitterDistance = m_settings.m_split_width;
            GridView.AutoSnap = m_settings.m_auto_snap_enable;
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; i++)
            {
                GridView.SetColumn(i, DEFAULT_COLUMN_HEADER[i], m_settings.m_column_width[i]);
            }
            for (int i = GridView.GetColumnsNumber(); i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; i++)
            {
                GridView.AddColumn(DEFAULT_COLUMN_HEADER[i], m_settings.m_column_width[i]);
            }
            m_wrapper.SetDUTInformation(m_settings.m_dut_name, m_settings.m_dut_manufacturer, m_settings.m_dut_version, m_settings.m_dut_comment);
        }
        /// <summary>
        /// Reads the layout back from the controls. A column whose GetColumn call fails keeps its
        /// stored width.
        /// </summary>
        private void StoreSetting()
        {
            m_settings.m_width = this.Width;
            m_settings.m_height = this.Height;
            m_settings.m_split_width = splitContainer.SplitterDistance;
            m_settings.m_auto_snap_enable = GridView.AutoSnap;

            string column_header = "";
            int column_width = 0;
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; i++)
            {
                column_header = "";
                column_width = 0;
                if (GridView.GetColumn(i, ref column_header, ref column_width))
                {
                    m_settings.m_column_width[i] = column_width;
                }
            }
        }
        /// <summary>
        /// CreateTestLine and CreateStepLine build the same single line, bound to GridGetContent
        /// through line_id. On failure they show the add-line error and return null.
        /// </summary>
        private cStringLine CreateTestLine(int line_id)
        {
            try
            {
                cStringLine line = new cStringLine(m_get_content, line_id);
                line.AddEmptySubValue();
                return line;
            }
            catch
            {
            }
            cMessageBox.Show(ADD_LINE_FAIL, ADD_LINE_FAIL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }
        private cStringLine CreateStepLine(int line_id)
        {
            try
            {
                cStringLine line = new cStringLine(m_get_content, line_id);
                line.AddEmptySubValue();
                return line;
            }
            catch
            {
            }
            cMessageBox.Show(ADD_LINE_FAIL, ADD_LINE_FAIL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }
        /// <summary>
        /// Builds a chain of three lines that share one line_id: result carries expected as a sub
        /// value, and expected carries comment. A single stream element therefore fills several
        /// grid columns for a step result.
        /// </summary>
        private cStringLine CreateStepResultLine(int line_id)
        {
            try
            {
                cStringLine comment = new cStringLine(m_get_content, line_id);
                cStringLine expected = new cStringLine(m_get_content, line_id);
                cStringLine result = new cStringLine(m_get_content, line_id);
                expected.AddSubValue(comment);
                result.AddSubValue(expected);
                return result;
            }
            catch
            {
            }
            cMessageBox.Show(ADD_LINE_FAIL, ADD_LINE_FAIL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }
        /// <summary>
        /// Called by the wrapper, not on the UI thread. The event is queued first, and one
        /// asynchronous GUI callback is started per event, so each queued entry is later taken by
        /// one SequencesGUIInvoke call.
        /// </summary>
        private void SequenceEventCallback(object[] o)
        {
            lock (m_sequence_callback_queue)
            {
                m_sequence_callback_queue.Enqueue(o);
            }


            if (m_sequences_gui_callback != null)
            {
                m_sequences_gui_callback.BeginInvoke(null, null);
            }
        }
        /// <summary>
        /// Runs on a pool thread and blocks on Invoke until the UI thread has handled one event;
        /// the lock keeps these calls in order. Exceptions from Invoke are ignored.
        /// </summary>
        private void SequencesGUICallback()
        {
            if (m_sequences_gui_invoke != null)
            {
                lock (m_sequences_gui_invoke_lock)
                {
                    try
                    {
                        this.Invoke(m_sequences_gui_invoke);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Takes one queued event on the UI thread and adds it to the grid with trimming on. An
        /// empty queue, for example after Uninit cleared it, ends the call quietly.
        /// </summary>
        private void SequencesGUIInvoke()
        {
            object[] o = null;
            lock (m_sequence_callback_queue)
            {
                if (m_sequence_callback_queue.Count > 0)
                {
                    o = m_sequence_callback_queue.Dequeue();
                }
            }
            if (o == null)
            {
                return;
            }
            int index = (int)o[0];
            cTimeElement element = (cTimeElement)o[1];
            int time_index = (int)o[2];
            AddSequenceElement(index, ref element, time_index, true);
        }
        /// <summary>
        /// Turns one sequence event into grid lines and updates m_test_infos. First it drops lines
        /// whose stream data has been overwritten. When the stream's first time index has moved
        /// past m_first_line_id, tests whose open line lies between the two are counted and that
        /// many lines are cleared, and the marker moves to the first test still in the stream, or
        /// to -1. Example: tests opened at 10, 40 and 90, with the stream now starting at 50, clear
        /// two lines and set the marker to 90.
        /// </summary>
        private void AddSequenceElement(int index, ref cTimeElement element, int time_index, bool trim_list)
        {
            if (m_sequencestream != null)
            {
                if (index >= 0)
                {
                    // The first event ever shown sets the marker.
                    if (m_first_line_id == -1)
                    {
                        m_first_line_id = time_index;
                    }

                    int old_first_line_id = m_sequencestream.GetFirstElementTimeIndex();
                    if (old_first_line_id > m_first_line_id)
                    {
                        int lines_to_clear = 0;
                        int new_first_line_id = -1;
                        for (int i = 0; i < m_test_infos.Count; i++)
                        {
                            if (m_test_infos[i].line_id >= m_first_line_id)
                            {
                                if (m_test_infos[i].line_id >= old_first_line_id)
                                {
                                    new_first_line_id = m_test_infos[i].line_id;
                                    break;
                                }
                                lines_to_clear++;
                            }
                        }
                        GridView.ClearLines(lines_to_clear);
                        m_first_line_id = new_first_line_id;
                    }

                    // Tags not listed here, such as a step close, add no line. Their data is read
                    // through GridGetContent's look-ahead instead.
                    switch ((ProbitConstants.Tag.Defines.eSequenceEventTag)element.GetTag())
                    {
                        // A new open while the previous test is still UNKNOWN means its close
                        // never arrived. That test is marked UNKNOWN_ABORT, and any later events
                        // for it are ignored.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_OPEN:
                            {
                                int num = m_test_infos.Count;
                                if (num > 0)
                                {
                                    if (m_test_infos[num - 1].test_result == Wrapper.eTestResult.UNKNOWN)
                                    {
                                        m_test_infos[num - 1].test_result = Wrapper.eTestResult.UNKNOWN_ABORT;
                                    }
                                }

                                cTestLineInfo new_line_info = new cTestLineInfo();
                                new_line_info.line_id = time_index;
                                new_line_info.test_line_id = time_index;
                                new_line_info.test_result_line_id = -1;
                                new_line_info.test_result = Wrapper.eTestResult.UNKNOWN;
                                m_test_infos.Add(new_line_info);

                                cStringLine test_line = CreateTestLine(new_line_info.line_id);
                                // The header line gets a minimum height of 42 plus 2 × 14, which
                                // is 70.
                                int height = 42;
                                height += 2 * DEFAULT_MINIMUM_LINE_HEIGHT;
                                test_line.SetMinHeight(height);
                                GridView.AddLine(0, ref test_line, trim_list);
                                break;
                            }
                        // Only the first close of the latest test counts. The result number is
                        // mapped to eTestResult, any value outside the six final results becomes
                        // UNKNOWN_ABORT, and the comment and close time are stored.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_CLOSE:
                            {
                                int num = m_test_infos.Count;
                                if (num > 0)
                                {
                                    if (m_test_infos[num - 1].test_result == Wrapper.eTestResult.UNKNOWN)
                                    {
                                        int result = -1;
                                        element.GetData("Result", ref result);
                                        string comment = "";
                                        Wrapper.eTestResult test_result = cEnum.GetEnum<Wrapper.eTestResult>(result);
                                        element.GetData("Comment", ref comment);
                                        m_test_infos[num - 1].test_comment = comment;
                                        m_test_infos[num - 1].test_result_line_id = time_index;
                                        switch (test_result)
                                        {
                                            case Wrapper.eTestResult.PASSED:
                                            case Wrapper.eTestResult.FAILED:
                                            case Wrapper.eTestResult.ABORTED:
                                            case Wrapper.eTestResult.SKIPPED:
                                            case Wrapper.eTestResult.REPLACED:
                                            case Wrapper.eTestResult.INSUFFICIENT_SPECIFIED:
                                                m_test_infos[num - 1].test_result = test_result;
                                                break;
                                            default:
                                            case Wrapper.eTestResult.UNKNOWN_ABORT:
                                                m_test_infos[num - 1].test_result = Wrapper.eTestResult.UNKNOWN_ABORT;
                                                break;

                                        }

                                        // The closing line gets id -1, so GridGetContent returns
                                        // empty text for it; it acts as a 42-high spacer below the
                                        // test's steps.
                                        cStringLine test_result_line = CreateTestLine(-1);
                                        int height = 42;
                                        test_result_line.SetMinHeight(height);
                                        GridView.AddLine(0, ref test_result_line, trim_list);
                                    }
                                }
                                break;
                            }
                        // A step line grows by 14 for every extra text row in its name. A name
                        // split by \r\n into three parts gets 21 + 14 × 2, which is 49.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_OPEN:
                            {
                                int num = m_test_infos.Count;
                                if (num > 0)
                                {
                                    if (m_test_infos[num - 1].test_result == Wrapper.eTestResult.UNKNOWN)
                                    {
                                        cStringLine step_line = CreateStepLine(time_index);
                                        string name = "";
                                        if (element.GetData("Name", ref name))
                                        {
                                            string[] split_string = name.Split(split_strings, StringSplitOptions.None);
                                            if (split_string.Length > 1)
                                            {
                                                int height = MINIMUM_LINE_HEIGHT;
                                                height += DEFAULT_MINIMUM_LINE_HEIGHT * (split_string.Length - 1);
                                                step_line.SetMinHeight(height);
                                            }
                                        }
                                        GridView.AddLine(0, ref step_line, trim_list);
                                    }
                                }
                                break;
                            }
                        // Step results are added with 1 as the first AddLine argument, unlike the
                        // 0 used for tests and steps.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_RESULT:
                            {
                                int num = m_test_infos.Count;
                                if (num > 0)
                                {
                                    if (m_test_infos[num - 1].test_result == Wrapper.eTestResult.UNKNOWN)
                                    {
                                        cStringLine step_result_line = CreateStepResultLine(time_index);
                                        GridView.AddLine(1, ref step_result_line, trim_list);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Separator used to count the text rows in a step name.
        /// </summary>
        string[] split_strings = { "\r\n" };
        /// <summary>
        /// Supplies the text and cell style of one grid cell by reading the stream element at
        /// line_id. Negative ids, missing elements and a missing stream give empty text and leave
        /// cell untouched. A step line's result is not stored anywhere; it is derived on each call
        /// from the elements at the next time index and the one after, so it depends on events
        /// sitting at consecutive time indexes.
        /// </summary>
        private string GridGetContent(int column, int row, int line_id, ref cCell cell)
        {
            if (m_sequencestream != null)
            {
                cTimeElement element = new cTimeElement();
                if (line_id < 0)
                {
                    return "";
                }
                if (m_sequencestream.GetElementByTimeIndex(line_id, ref element))
                {
                    string test_name = "-";
                    string test_part = "";
                    string test_chapter = "";
                    Wrapper.eTestResult test_result = Wrapper.eTestResult.UNKNOWN;
                    string test_comment = "";
                    string step_testname = "-";
                    string step_summary = "-";
                    string step_expected = "-";
                    string step_comment = "-";
                    Wrapper.eStepResult step_result = Wrapper.eStepResult.UNKNOWN;

                    ProbitConstants.Tag.Defines.eSequenceEventTag tag = (ProbitConstants.Tag.Defines.eSequenceEventTag)element.GetTag();
                    switch (tag)
                    {
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_OPEN:
                            element.GetData("Name", ref test_name);
                            element.GetData("Part", ref test_part);
                            element.GetData("Chapter", ref test_chapter);
                            // Builds the header text. For example, part P, chapter 4.1 and name X
                            // give P, a line break, then 4.1 X; empty parts add nothing.
                            if (test_part != "")
                            {
                                test_part += "\r\n";
                            }
                            if (test_chapter != "")
                            {
                                test_chapter += " ";
                            }
                            test_name = test_part + test_chapter + test_name;
                            // The result and comment come from m_test_infos rather than the
                            // stream, because the close event sits at a different time index.
                            foreach (cTestLineInfo test_info in m_test_infos)
                            {
                                if (test_info.line_id == line_id)
                                {
                                    test_result = test_info.test_result;
                                    test_comment = test_info.test_comment;
                                    break;
                                }
                            }
                            break;
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_OPEN:
                            {
                                element.GetData("Name", ref step_testname);
                                cTimeElement next_element = new cTimeElement();
                                if (m_sequencestream.GetElementByTimeIndex(line_id + 1, ref next_element))
                                {
                                    ProbitConstants.Tag.Defines.eSequenceEventTag next_tag = (ProbitConstants.Tag.Defines.eSequenceEventTag)next_element.GetTag();
                                    switch (next_tag)
                                    {
                                        // A following close gives the step's result, but a step
                                        // result directly after that close takes precedence.
                                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_CLOSE:
                                            {
                                                int step_result_id = 0;
                                                next_element.GetData("Result", ref step_result_id);
                                                step_result = cEnum.GetEnum<Wrapper.eStepResult>(step_result_id);
                                                if (m_sequencestream.GetElementByTimeIndex(line_id + 2, ref next_element))
                                                {
                                                    next_tag = (ProbitConstants.Tag.Defines.eSequenceEventTag)next_element.GetTag();
                                                    if (next_tag == ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_RESULT)
                                                    {
                                                        step_result_id = 0;
                                                        next_element.GetData("Result", ref step_result_id);
                                                        step_result = cEnum.GetEnum<Wrapper.eStepResult>(step_result_id);
                                                    }
                                                }
                                                break;
                                            }
                                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_RESULT:
                                            {
                                                int step_result_id = 0;
                                                next_element.GetData("Result", ref step_result_id);
                                                step_result = cEnum.GetEnum<Wrapper.eStepResult>(step_result_id);
                                                break;
                                            }
                                        // If the test closed right after this step, the step
                                        // counts as failed when the test ended ABORTED, FAILED or
                                        // in an unknown state, and as passed otherwise.
                                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_CLOSE:
                                            {
                                                int test_result_id = 0;
                                                next_element.GetData("Result", ref test_result_id);
                                                test_result = cEnum.GetEnum<Wrapper.eTestResult>(test_result_id);
                                                if (test_result == Wrapper.eTestResult.ABORTED || test_result == Wrapper.eTestResult.FAILED || test_result == Wrapper.eTestResult.UNKNOWN || test_result == Wrapper.eTestResult.UNKNOWN_ABORT)
                                                {
                                                    step_result = Wrapper.eStepResult.FAILED;
                                                }
                                                else
                                                {
                                                    step_result = Wrapper.eStepResult.PASSED;
                                                }
                                                break;
                                            }
                                        // Any other next event, such as a new step, means this
                                        // step ended without a reported failure, so it is shown as
                                        // passed.
                                        default:
                                            {
                                                step_result = Wrapper.eStepResult.PASSED;
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // No next element yet, so the step is treated as still
                                    // running.
                                    step_result = Wrapper.eStepResult.UNKNOWN;
                                }
                            }
                            break;
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_RESULT:
                            {
                                element.GetData("Summary", ref step_summary);
                                element.GetData("Expected", ref step_expected);
                                element.GetData("Comment", ref step_comment);
                                int step_result_id = 0;
                                element.GetData("Result", ref step_result_id);
                                step_result = cEnum.GetEnum<Wrapper.eStepResult>(step_result_id);
                                break;
                            }
                    }

                    switch (column)
                    {
                        // Column 0 shows either the test header with its status word or the step
                        // name; step result lines have no name and show -. Columns 1 to 3 show
                        // summary, expected and comment, styled by the step result, and stay - on
                        // header and step lines.
                        case 0:
                            if (tag == ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_OPEN)
                            {
                                // UNKNOWN means no close has arrived yet, so the test is shown as
                                // running. UNKNOWN_ABORT falls into the error group and reads
                                // aborted.
                                if (test_result == Wrapper.eTestResult.UNKNOWN)
                                {
                                    cell = running_test_cell;
                                    test_name = "\r\n"+test_name+"\r\n... running";
                                }
                                else if (test_result == Wrapper.eTestResult.FAILED || test_result == Wrapper.eTestResult.ABORTED || test_result == Wrapper.eTestResult.INSUFFICIENT_SPECIFIED || test_result == Wrapper.eTestResult.UNKNOWN_ABORT)
                                {
                                    cell = error_test_cell;
                                    if (test_result == Wrapper.eTestResult.FAILED)
                                    {
                                        test_name = "\r\n" + test_name + "\r\n... failed";
                                    }
                                    else if (test_result == Wrapper.eTestResult.INSUFFICIENT_SPECIFIED)
                                    {
                                        test_name = "\r\n" + test_name + "\r\n... insufficient specified";
                                    }
                                    else
                                    {
                                        test_name = "\r\n" + test_name + "\r\n... aborted";
                                    }
                                }
                                else
                                {
                                    if (test_result == Wrapper.eTestResult.SKIPPED)
                                    {
                                        test_name = "\r\n" + test_name + "\r\n... skipped";
                                    }
                                    else if (test_result == Wrapper.eTestResult.REPLACED)
                                    {
                                        test_name = "\r\n" + test_name + "\r\n... replaced";
                                    }
                                    else
                                    {
                                        test_name = "\r\n" + test_name + "\r\n... passed";
                                    }
                                    cell = ok_test_cell;
                                }
                                // The close comment, if any, follows the status word on the same
                                // text row.
                                if (test_comment != "" && test_comment != null)
                                {
                                    test_name += " " + test_comment;
                                }
                                return test_name;
                            }
                            else
                            {
                                // Step name style: running style while the result is unknown,
                                // error style on failure, ok style otherwise.
                                if (step_result == Wrapper.eStepResult.UNKNOWN)
                                {
                                    cell = running_cell;
                                }
                                else if (step_result == Wrapper.eStepResult.FAILED)
                                {
                                    cell = error_cell;
                                }
                                else
                                {
                                    cell = ok_cell;
                                }
                                return step_testname;
                            }
                        case 1:
                            if (step_result == Wrapper.eStepResult.UNKNOWN)
                            {
                                cell = normal_cell;
                            }
                            else if (step_result == Wrapper.eStepResult.FAILED)
                            {
                                cell = error_cell;
                            }
                            else
                            {
                                cell = ok_cell;
                            }
                            return step_summary;
                        case 2:
                            if (step_result == Wrapper.eStepResult.UNKNOWN)
                            {
                                cell = normal_cell;
                            }
                            else if (step_result == Wrapper.eStepResult.FAILED)
                            {
                                cell = error_cell;
                            }
                            else
                            {
                                cell = ok_cell;
                            }
                            return step_expected;
                        case 3:
                            if (step_result == Wrapper.eStepResult.UNKNOWN)
                            {
                                cell = normal_cell;
                            }
                            else if (step_result == Wrapper.eStepResult.FAILED)
                            {
                                cell = error_cell;
                            }
                            else
                            {
                                cell = ok_cell;
                            }
                            return step_comment;
                    }

                }
            }
            return "";
        }

        /* Sequence Control */
        private void OptionsBtn_Click(object sender, EventArgs e)
        {
            ShowOptions();
        }
        /// <summary>
        /// Clearing is ignored while recording is flagged.
        /// </summary>
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            if (!m_is_recording)
            {
                Clear(true);
            }
        }
        /// <summary>
        /// The button both starts and aborts. AbortTests returns true when a run is active or the
        /// user declined to abort, so a new run is prepared only when nothing is running. The
        /// selected tests are collected in priority order, the safety and parameter warnings may
        /// cancel the start, and then recording and the test thread begin.
        /// </summary>
        private void StartBtn_Click(object sender, EventArgs e)
        {
            if (!AbortTests())
            {
                cTreeBuilder.GetSelectedTests(TestsequencesTree, ref m_current_tests);
                if (m_current_tests.Count > 0)
                {
                    DialogResult result1 = DialogResult.OK;
                    // With the bus supply inactive on a Lab device, the user must confirm with OK
                    // before the run can start.
                    if (!cCommonApplicationData.IsBusSupplyActive() && cProbitBenchCF.cProbitDeviceInformation.IsProbitLab())
                    {
                        result1 = cMessageBox.Show("Please remove any devices with integrated DALI power supply connected to the DALI terminals. Otherwise this can cause damage to your Probit device. Press then OK.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }
                    DialogResult result2 = DialogResult.OK;
                    // With non-standard transmission parameters, Yes restores the default values
                    // and stops overwriting them. No copies the lab's current parameters into the
                    // settings and passes them on to the wrapper. Cancel stops the start.
                    if (!cCommonApplicationData.IsStandardTransmissionParameters())
                    {
                        result2 = cMessageBox.Show("The transmission parameters has been modified. It is recommended to use the default parameters.\r\n\r\nDo you want to restore the default testing parameters?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, 150);
                        if (result2 == DialogResult.Yes)
                        {
                            result2 = DialogResult.OK;
                            m_settings.m_overwrite_transmission_parameters = false;
                            m_settings.m_parameters.m_high_voltage = 16.0;
                            m_settings.m_parameters.m_low_voltage = 0.0;
                            m_settings.m_parameters.m_current_limit = 230.0;
                            m_settings.m_parameters.m_rise_time = 50;
                            m_settings.m_parameters.m_fall_time = 50;
                            m_settings.m_parameters.m_te_high = 417;
                            m_settings.m_parameters.m_te_low = 417;
                        }
                        else if (result2 == DialogResult.No)
                        {
                            result2 = DialogResult.OK;
                            m_settings.m_overwrite_transmission_parameters = true;
                            cCommonApplicationData.GetLabTranmissionParameters(ref m_settings.m_parameters.m_te_high,
                                                                           ref m_settings.m_parameters.m_te_low,
                                                                           ref m_settings.m_parameters.m_rise_time,
                                                                           ref m_settings.m_parameters.m_fall_time,
                                                                           ref m_settings.m_parameters.m_high_voltage,
                                                                           ref m_settings.m_parameters.m_low_voltage,
                                                                           ref m_settings.m_parameters.m_current_limit);
                        }
                        else
                        {
                            result2 = DialogResult.Cancel;
                        }
                    }

                    if (result1 == DialogResult.OK && result2 == DialogResult.OK)
                    {
                        // Any earlier recording is closed before a new log folder is prepared. If
                        // StartRecording fails or is cancelled, nothing runs.
                        StopRecording();
                        if (StartRecording())
                        {
                            // Clear(false) keeps m_current_tests, just filled by GetSelectedTests,
                            // while the grid and test infos are emptied. The flags are reset
                            // before the thread starts because the thread reads them at once.
                            Clear(false);
                            m_test_infos.Clear();
                            m_test_finished = false;
                            m_test_running = false;
                            m_try_abort = false;
                            if (m_test_running_notification != null)
                            {
                                m_test_running_notification.Invoke(true);
                            }
                            m_test_running_thread = new Thread(TestRunningThread);
                            m_test_running_thread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                            m_test_running_thread.IsBackground = true;
                            m_test_running_thread.Priority = ThreadPriority.Normal;
                            m_test_running_thread.Start();
                        }
                    }
                }
                else
                {
                    cMessageBox.Show(NO_TESTS_SELECTED, NO_TESTS_SELECTED_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Runs the tests one at a time as a polling state machine. While a test runs, the loop
        /// waits for it in 1 s slices, or during an abort requests the abort and waits in 500 ms
        /// slices. Between tests it starts the next one, or ends the run if an abort is pending.
        /// After the loop it closes the stream, stops the wrapper and shows the final status, and
        /// only then resets the shared list and flags.
        /// </summary>
        private void TestRunningThread()
        {
            Thread.CurrentThread.Name = "Testsequence Thread";
            dVoidMethodObjectArray showresult = ShowResultCallback;

            cTest currentTest = null;
            foreach (cTest test in m_current_tests)
            {
                test.InitTest();
            }
            try
            {
                // The first status update passes null, so the counters show the freshly
                // initialized tests with no active name; the wait is capped at 5 seconds.
                IAsyncResult ar_init_result = showresult.BeginInvoke(null, null, null);
                if (ar_init_result.AsyncWaitHandle.WaitOne(5000))
                {
                    showresult.EndInvoke(ar_init_result);
                }
            }
            catch
            {
            }
            m_wrapper.StartTests(m_settings.GetWrapperParameters());

            int list_position = 0;
            while (!m_test_finished)
            {
                if (m_test_running)
                {
                    // During an abort request, the running test is first told to abort; on later
                    // passes WaitForAbort waits for it to end.
                    if (m_try_abort)
                    {
                        if (currentTest.test_aborted)
                        {
                            if (currentTest.WaitForAbort(500))
                            {
                                currentTest.CloseFilestreamAndRename(m_com_handler, m_app_id);
                                m_test_running = false;
                                m_test_finished = true;
                                // After an abort, tests not yet started are aborted and removed,
                                // so the status counts only tests up to the current one. With 5
                                // tests and the second aborted, list_position is 2, indexes 2 to 4
                                // are aborted, and 3 are removed, leaving 2.
                                for (int i = list_position; i < m_current_tests.Count; i++)
                                {
                                    m_current_tests[i].AbortTest();
                                }
                                int remove_amount = m_current_tests.Count - list_position;
                                for (int j = 0; j < remove_amount; j++)
                                {
                                    m_current_tests.RemoveAt(m_current_tests.Count - 1);
                                }
                            }
                        }
                        else
                        {
                            currentTest.AbortTest();
                        }
                    }
                    else
                    {
                        // Normal case: when the test ends, its log is renamed with the result, and
                        // the next pass starts the next test.
                        if (currentTest.WaitForFinish(1000))
                        {
                            currentTest.CloseFilestreamAndRename(m_com_handler, m_app_id);
                            m_test_running = false;
                        }
                    }
                }
                else
                {
                    if (list_position < m_current_tests.Count)
                    {
                        currentTest = m_current_tests[list_position];
                        list_position++;
                        if (!m_try_abort)
                        {
                            m_test_running = true;
                            List<int> excluded_stream_id = null;
                            // With filtering enabled, time stream ids 0, 3 and 4 are excluded from
                            // each test's log file.
                            if (m_settings.m_filter_timing_tags)
                            {
                                excluded_stream_id = new List<int>();
                                excluded_stream_id.Add(0);
                                excluded_stream_id.Add(3);
                                excluded_stream_id.Add(4);
                            }
                            // list_position has already been advanced, so list_position - 1 is the
                            // zero-based position that GetTestFilename turns into a one-based
                            // number.
                            currentTest.StartTest(m_wrapper, m_file_path, m_file_name, list_position - 1, m_com_handler, m_app_id, excluded_stream_id);

                            try
                            {
                                // Reports the running test's name to the status box; the wait is
                                // capped at 5 seconds so a busy UI cannot stall the run for long.
                                IAsyncResult ar = showresult.BeginInvoke(new object[] { currentTest.test.GetName() }, null, null);
                                if (ar.AsyncWaitHandle.WaitOne(5000))
                                {
                                    showresult.EndInvoke(ar);
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // An abort requested between tests. The test just picked is never
                            // started, so its result stays UNKNOWN, and the rest are aborted and
                            // removed as above.
                            m_test_running = false;
                            m_test_finished = true;
                            for (int i = list_position; i < m_current_tests.Count; i++)
                            {
                                m_current_tests[i].AbortTest();
                            }
                            int remove_amount = m_current_tests.Count - list_position;
                            for (int j = 0; j < remove_amount; j++)
                            {
                                m_current_tests.RemoveAt(m_current_tests.Count - 1);
                            }
                        }
                    }
                    else
                    {
                        // All tests done, so the loop ends.
                        m_test_running = false;
                        m_test_finished = true;
                    }
                }
            }

            // Closes any stream the last test left open before the wrapper is stopped.
            if (m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id);
            }
            m_wrapper.StopTests(m_settings.GetWrapperParameters());
            try
            {
                // The final update waits without a time limit, so ShowResult still sees
                // m_test_finished as true. It therefore raises the stopped notification and stops
                // the recording before the finally block clears the list and flags.
                IAsyncResult ar = showresult.BeginInvoke(null, null, null);
                if (ar.AsyncWaitHandle.WaitOne())
                {
                    showresult.EndInvoke(ar);
                }
            }
            catch
            {
            }
            finally
            {
                // Resetting here lets the next StartBtn_Click begin with an empty list and cleared
                // flags.
                m_current_tests.Clear();
                m_test_finished = false;
                m_test_running = false;
                m_try_abort = false;
            }
        }
        /// <summary>
        /// Marshals ShowResult onto the UI thread; exceptions from Invoke are ignored.
        /// </summary>
        private void ShowResultCallback(object[] result)
        {
            dVoidMethodObjectArray showresult = ShowResult;
            try
            {
                this.Invoke(showresult, new object[] { result });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Updates the status grid, the progress bar and the status box title on the UI thread. The
        /// name in result[0] is shown only while the run is not finished. Once finished, the bar is
        /// filled completely, the running notification is sent with false, and the recording is
        /// stopped.
        /// </summary>
        private void ShowResult(object[] result)
        {
            int num_test = m_current_tests.Count;
            string current_test_name = "";
            if (result != null)
            {
                try
                {
                    if (!m_test_finished)
                    {
                        current_test_name = (string)result[0];
                    }
                    else
                    {
                        current_test_name = "";
                    }
                }
                catch
                {
                    current_test_name = "";
                }
            }

            // An empty test list clears the status instead of showing counters.
            if (num_test == 0)
            {
                ClearStatus();
            }
            else
            {
                m_status.UpdateStatus(PropertyGrid, m_current_tests, current_test_name);

                cProgressBar1.ShowProgressStatus = true;
                if (m_test_finished)
                {
                    cProgressBar1.Max = num_test;
                    cProgressBar1.Position = num_test;
                }
                else
                {
                    cProgressBar1.Max = num_test;
                    // During the run the bar shows finished tests out of the total, for example 2
                    // of 5.
                    cProgressBar1.Position = m_status.m_number_tests_finished;
                }
            }
            if (current_test_name != "")
            {
                current_test_name = " - " + current_test_name;
            }
            if (m_test_finished)
            {
                if (m_test_running_notification != null)
                {
                    m_test_running_notification.Invoke(false);
                }
                StopRecording();
            }

            // The group box title becomes Status, or Status - name while a test is active.
            TestStatusBox.Text = "Status" + current_test_name;
        }
        /// <summary>
        /// Zeroes the counters and sets the bar to a full 1 of 1 with its status text hidden.
        /// </summary>
        private void ClearStatus()
        {
            m_status.ClearStatus(PropertyGrid);

            cProgressBar1.ShowProgressStatus = false;
            cProgressBar1.Max = 1;
            cProgressBar1.Position = 1;
        }
        /// <summary>
        /// Returns true when the caller must not start a run: either the user answered No to the
        /// abort question, or a test thread is still alive. In the second case the first call sets
        /// m_try_abort, locks the buttons and starts the force-abort timer. Returns false when no
        /// thread is running. The question is asked only while the button reads Abort.
        /// </summary>
        private bool AbortTests()
        {
            DialogResult result = DialogResult.Yes;

            if (StartBtn.Text == ABORT_TEXT)
            {
                result = cMessageBox.Show(ASK_ABORT_DIALOG, ASK_ABORT_DIALOG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1);
                if (result == DialogResult.No)
                {
                    return true;
                }
            }

            if (m_test_running_thread != null && m_test_running_thread.IsAlive)
            {
                if (!m_try_abort)
                {
                    m_try_abort = true;
                    StartBtn.MediaState = cMediaCheckButton.eMediaState.Stop;
                    StartBtn.Text = ABORTING_TEXT;
                    StartBtn.Enabled = false;
                    ClearBtn.Enabled = false;
                    OptionsBtn.Enabled = false;
                    m_abort_timer.Stop();
                    m_abort_timer.Interval = FORCE_ABORT_WAIT;
                    m_abort_timer.Start();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// A Windows Forms timer, so AbortCheckTick runs on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer m_abort_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Fires once, FORCE_ABORT_WAIT ms after an abort request. If the test thread is still
        /// alive it is aborted outright; in every case the recording is stopped and the buttons
        /// unlocked.
        /// </summary>
        private void AbortCheckTick(object sender, EventArgs e)
        {
            if (m_abort_timer.Enabled)
            {
                m_abort_timer.Stop();
                if (m_test_running_thread != null)
                {
                    if (m_test_running_thread.IsAlive)
                    {
                        try
                        {
                            m_test_running_thread.Abort();
                        }
                        catch
                        {
                        }
                    }
                }

                StopRecording();
            }
        }
        /// <summary>
        /// Requests an abort and waits up to timeout milliseconds for the thread to end. It then
        /// reports not running and resets the buttons, even if the thread is still alive.
        /// </summary>
        private void AbortTestsAndWait(int timeout)
        {
            AbortTests();
            try
            {
                if (m_test_running_thread != null)
                {
                    m_test_running_thread.Join(timeout);
                }
            }
            catch
            {
            }
            if (m_test_running_notification != null)
            {
                m_test_running_notification.Invoke(false);
            }
            StopRecording();
        }

        /// <summary>
        /// Chooses the log folder and base name and creates the folder, returning true only when
        /// that succeeds. While recording is flagged, it returns false at once.
        /// </summary>
        private bool StartRecording()
        {
            if (!m_is_recording)
            {
                bool file_must_be_saved = false;
                string new_record_file_name = "";
                string new_record_file_path = "";

                // With asking enabled, OK uses the dialog's path and name. Ignore stores them for
                // next time but prepares no file, which leads to the error message and false. Any
                // other answer returns false with no message.
                if (m_settings.m_ask_user_for_save_log)
                {
                    m_sequence_save_form.m_log_path = m_settings.m_manual_log_path;
                    m_sequence_save_form.m_log_name = m_settings.m_manual_log_name;
                    m_sequence_save_form.m_use_timestamp = m_settings.m_use_timestamp;
                    m_sequence_save_form.m_create_subfolder = m_settings.m_create_subfolder;

                    DialogResult result = m_sequence_save_form.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        m_settings.m_manual_log_path = m_sequence_save_form.m_log_path;
                        m_settings.m_manual_log_name = m_sequence_save_form.m_log_name;
                        new_record_file_name = m_settings.m_manual_log_name;
                        new_record_file_path = m_settings.m_manual_log_path;
                        file_must_be_saved = true;
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        m_settings.m_manual_log_path = m_sequence_save_form.m_log_path;
                        m_settings.m_manual_log_name = m_sequence_save_form.m_log_name;
                        file_must_be_saved = false;
                    }
                    else
                    {
                        return file_must_be_saved;
                    }
                }
                else
                {
                    new_record_file_name = m_settings.m_log_name;
                    new_record_file_path = m_settings.m_log_path;
                    file_must_be_saved = true;
                }

                // The timestamp prefix becomes part of both the file name and the subfolder. With
                // name N, path P and timestamp T, files are named T N inside folder P\T N as
                // adjusted by GetValidFoldername, and a failure there also ends in the error
                // message.
                if (file_must_be_saved)
                {
                    string timestamp = "";
                    if (m_settings.m_use_timestamp)
                    {
                        timestamp = cTime.GetClockTime(cFile.timeformat) + " ";
                    }
                    new_record_file_name = timestamp + new_record_file_name;

                    string subfolder = "";
                    if (m_settings.m_create_subfolder)
                    {
                        subfolder = @"\" + new_record_file_name;
                    }


                    new_record_file_path = new_record_file_path + subfolder;
                    if (m_settings.m_create_subfolder)
                    {
                        string new_folder_name = "";
                        file_must_be_saved = cFile.GetValidFoldername(ref new_folder_name, new_record_file_path);
                        new_record_file_path = new_folder_name;
                    }
                }

                // Creates the folder, which also succeeds when it already exists. Any exception
                // gives the error message and false.
                if (file_must_be_saved)
                {
                    file_must_be_saved = false;
                    try
                    {
                        System.IO.Directory.CreateDirectory(new_record_file_path);
                        file_must_be_saved = true;
                    }
                    catch
                    {
                        file_must_be_saved = false;
                    }
                }

                // On success the button turns into Abort, and the other controls stay locked until
                // StopRecording.
                if (file_must_be_saved)
                {
                    StartBtn.MediaState = cMediaCheckButton.eMediaState.Stop;
                    StartBtn.Text = ABORT_TEXT;
                    StartBtn.Enabled = true;
                    StartBtn.ShowProgressAnimation = true;
                    ClearBtn.Enabled = false;
                    OptionsBtn.Enabled = false;
                    TestsequencesTree.Enabled = false;


                    m_file_name = new_record_file_name;
                    m_file_path = new_record_file_path;
                }
                else
                {
                    cMessageBox.Show(INVALID_DIRECTORY, INVALID_DIRECTORY_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return file_must_be_saved;
            }
            return false;
        }
    
        /// <summary>
        /// Stops the force-abort timer, closes the app's file stream and unlocks the controls. It
        /// always returns true and is called at several points, including when no recording is
        /// active.
        /// </summary>
        private bool StopRecording()
        {
            m_abort_timer.Stop();
            m_is_recording = false;
            if (m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id);
            }
            StartBtn.MediaState = cMediaCheckButton.eMediaState.Play;
            StartBtn.Text = START_TEXT;
            StartBtn.Enabled = true;
            StartBtn.ShowProgressAnimation = false;
            ClearBtn.Enabled = true;
            OptionsBtn.Enabled = true;
            TestsequencesTree.Enabled = true;
            return true;
        }

        /// <summary>
        /// Only step open events raise the notification, which carries the event's time.
        /// </summary>
        private void RaiseSelectNotification(ref cTimeElement element)
        {
            string test_name = "-";
            ProbitConstants.Tag.Defines.eSequenceEventTag tag = (ProbitConstants.Tag.Defines.eSequenceEventTag)element.GetTag();
            if (tag == ProbitConstants.Tag.Defines.eSequenceEventTag.SEQUENCE_EVENT_STEP_OPEN)
            {
                element.GetData("Name", ref test_name);
                ulong time = element.GetTime();
                if (m_select_notification != null)
                {
                    m_select_notification.Invoke(time);
                }
            }
        }
        /// <summary>
        /// Attached to the grid's LineDoubleClick event in the designer. Lines with a negative id,
        /// such as the spacer after a test, are ignored.
        /// </summary>
        private void GridView_LineClick(object sender, int grid_table_row, int grid_table_column, cStringLine line, List<int> line_path)
        {
            if (m_sequencestream != null)
            {
                cTimeElement element = new cTimeElement();
                if (line.m_line_id < 0)
                {
                    return;
                }
                if (m_sequencestream.GetElementByTimeIndex(line.m_line_id, ref element))
                {
                    RaiseSelectNotification(ref element);
                }
            }
        }
    }
}
