/*
 * Lets the user pick one test set from m_test_matrix, see its parameters, and compare its stored
 * results against the tests of the checked sequences. Control flows downstream: the test matrix
 * tree feeds the property grid and the sequence tree (through the checked set's DLL version), and
 * both feed the comparison tree. Each rebuild ends in SetPrintStates, which enables the report
 * buttons. The caller sets m_test_matrix and m_folder_path before the form loads, because
 * Options_Load builds all three trees from them. Saving writes one text report per compared set,
 * and printing draws one summary page over an embedded background image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using PelvoLia;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.CheckBox;
using PelvoLia.TriStateTreeView;
using SkinDesign.PelvoLia.PropertyGrid;
using SkinDesign.PelvoLia.Form;
using SupportLibrary.File;

namespace Navigator
{
    partial class cVerifyDialog : cForm
    {
        private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
        private const string INVALID_FILENAME_CAPTION = "Verifiy content error";

        /// <summary>
        /// Read only when the matrix tree is built. When it is null, the matrix tree stays empty,
        /// no set can be checked, and the sequence and comparison trees stay empty as well.
        /// </summary>
        public cTestMatrix m_test_matrix = null;
        /// <summary>
        /// Starting folder offered by the Save report folder browser. The folder the user picks is
        /// used for that save only and is not stored back here.
        /// </summary>
        public string m_folder_path = "";

        public cVerifyDialog()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Order matters here. The sequence tree reads the checked node of the matrix tree, and the
        /// comparison reads both trees, so each must be built before the next. History and "Hide
        /// passed" start as false here, matching the designer's unchecked boxes.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            BuildTestMatrixTree(false);
            BuildMatchingDLLTree(2);
            BuildCompareMatrix(false, false);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Focus is set in Shown rather than Load because a control must be visible before Focus
        /// can take effect.
        /// </summary>
        private void cOptions_Shown(object sender, EventArgs e)
        {
            this.OKBtn.Focus();
        }

        /// <summary>
        /// Rebuilding replaces every node of the matrix tree. The sequence and comparison trees are
        /// then rebuilt from whatever the new nodes report as checked. The property grid is not
        /// refreshed on this path.
        /// </summary>
        private void cCheckBox1_ValueChanged(object sender, EventArgs e)
        {
            BuildTestMatrixTree(cCheckBox1.Checked);
            BuildMatchingDLLTree(2);
            BuildCompareMatrix(cCheckBox1.Checked, cCheckBox2.Checked);
        }

        /// <summary>
        /// "Hide passed" only filters the comparison tree, so that is the only tree rebuilt.
        /// </summary>
        private void cCheckBox2_ValueChanged(object sender, EventArgs e)
        {
            BuildCompareMatrix(cCheckBox1.Checked, cCheckBox2.Checked);
        }

        /// <summary>
        /// The order follows the dependencies: the grid and the sequence tree need the newly
        /// checked set, and the comparison needs both the set and the rebuilt sequence tree.
        /// </summary>
        private void TestMatrixTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            UpdatePropertyGrid();
            BuildMatchingDLLTree(2);
            BuildCompareMatrix(cCheckBox1.Checked, cCheckBox2.Checked);
        }

        /// <summary>
        /// Checking sequences changes only the list of required tests, so only the comparison
        /// depends on it.
        /// </summary>
        private void TestsequencesTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            BuildCompareMatrix(cCheckBox1.Checked, cCheckBox2.Checked);
        }

        /// <summary>
        /// Shared by all three trees, this keeps at most one top-level branch checked. Any
        /// transition to a state other than Unchecked walks up from the node to its root and
        /// unchecks every other root. For example, with roots A and B and A checked, checking a
        /// leaf under B finds root B and unchecks A. Unchecking passes through untouched.
        /// GetSelectedFolderTestSet relies on this rule, because it returns the first checked root.
        /// The exact type test excludes subclasses of cTriStateTreeView.
        /// </summary>
        private void SingleRootSelect_TriStateViewTree_BeforeCheck(Object sender, TreeViewCancelEventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(cTriStateTreeView))
            {
                cTriStateTreeView tree = (cTriStateTreeView)sender;
                // The state the node is about to receive is derived from the event's action by the
                // tree class.
                cTriStateTreeView.eCheckState state = cTriStateTreeView.DecodeState(e.Action);
                if (state != cTriStateTreeView.eCheckState.Unchecked)
                {
                    if (e.Node != null)
                    {
                        TreeNode root = null;
                        TreeNode work = e.Node;
                        // This ends at the first ancestor with no Parent. e.Node is non-null here,
                        // so the walk always has a starting node.
                        while (root == null)
                        {
                            if (work.Parent == null)
                            {
                                root = work;
                            }
                            else
                            {
                                work = work.Parent;
                            }
                        }
                        if (root != null)
                        {
                            foreach (TreeNode node in tree.Nodes)
                            {
                                if (node != root)
                                {
                                    if (node != null)
                                    {
                                        tree.SetChecked(node, cTriStateTreeView.eCheckState.Unchecked, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the checked set, or null when no root of the matrix tree is checked.
        /// </summary>
        private void UpdatePropertyGrid()
        {
            PropertyGrid.SelectedObject = GetSelectedFolderTestSet();
            PropertyGrid.Refresh();
        }

        /// <summary>
        /// Builds one root per non-null test set and one child per non-null test case. A case is
        /// labelled with its latest result, or "missing - " when it has none. The image index is 0
        /// for missing, otherwise the result enum value plus one, so result value 0 uses image 1.
        /// With show_history, every stored result becomes a grandchild. Tags hold the model objects
        /// that the selection code casts back.
        /// </summary>
        private void BuildTestMatrixTree(bool show_history)
        {
            TestMatrixTree.Nodes.Clear();
            if (m_test_matrix != null)
            {
                foreach (cTestSet test_set in m_test_matrix.m_test_sets)
                {
                    if (test_set != null)
                    {
                        cTriStateTreeView.cTreeNode testset_node = new cTriStateTreeView.cTreeNode(test_set.ToString());
                        testset_node.Tag = test_set;

                        foreach (cTestInfo test_case in test_set.m_test_info_list)
                        {
                            if (test_case != null)
                            {
                                cTestInfoResults result = test_case.GetLatestResult();
                                cTriStateTreeView.cTreeNode testcase_node = null;
                                if (result == null)
                                {
                                    testcase_node = new cTriStateTreeView.cTreeNode("missing - " + test_case.ToString(),
                                        cTriStateTreeView.eCheckState.Unknown, 0);
                                }
                                else
                                {
                                    testcase_node = new cTriStateTreeView.cTreeNode(result.ToString() + " - " + test_case.ToString(),
                                        cTriStateTreeView.eCheckState.Unknown, ((int)result.m_test_result)+1);
                                }
                                testcase_node.Tag = test_case;

                                if (show_history)
                                {
                                    foreach (cTestInfoResults historyresult in test_case.m_test_info_results)
                                    {
                                        if (historyresult != null)
                                        {
                                            cTriStateTreeView.cTreeNode testhistory_node = new cTriStateTreeView.cTreeNode(historyresult.ToString(),
                                                cTriStateTreeView.eCheckState.Unknown, ((int)historyresult.m_test_result)+1);
                                            testhistory_node.Tag = historyresult;
                                            testcase_node.Nodes.Add(testhistory_node);
                                        }
                                    }
                                }

                                testset_node.Nodes.Add(testcase_node);
                            }
                        }

                        this.TestMatrixTree.Nodes.Add(testset_node);
                    }
                }
            }
            // Called even when the tree is empty, so the control redraws after Clear.
            this.TestMatrixTree.RefreshNodes();
        }

        /// <summary>
        /// Clears the tree, then fills it from the sequence library using the checked set's
        /// m_dll_version. With no checked set, or a null version, the tree stays empty.
        /// </summary>
        private void BuildMatchingDLLTree(int level)
        {
            TestsequencesTree.Nodes.Clear();

            cTestSet get_info_set = GetSelectedFolderTestSet();
            string version = null;
            if (get_info_set != null)
            {
                version = get_info_set.m_test_parameters.m_dll_version;
            }

            if (version != null)
            {
                Sequences.cSequences.cTreeBuilder.BuildTree(this.TestsequencesTree, level, version, false);
            }
        }

        /// <summary>
        /// A comparison is built only when a folder set is checked and the sequence tree yields at
        /// least one required test. The DLL set takes a copy of the folder set's parameters, so the
        /// compared set carries them, including the m_default_config that SetPrintStates reads. A
        /// copy of that set goes into a fresh matrix, and ReplaceTestResults is given the folder
        /// set as the source of results.
        /// </summary>
        private void BuildCompareMatrix(bool show_history, bool hide_passed)
        {
            this.CompareMatrixTree.Nodes.Clear();
            cTestSet selected_test_set = GetSelectedFolderTestSet();
            cTestSet dll_test_set = this.GetSelectedDLLTestSet();

            cTestMatrix compare_matrix = null;
            if (dll_test_set != null && selected_test_set != null)
            {
                dll_test_set.m_test_parameters = selected_test_set.m_test_parameters.GetCopy();

                compare_matrix = new cTestMatrix();
                compare_matrix.m_test_sets.Add(dll_test_set.GetCopy(false));
                compare_matrix.ReplaceTestResults(selected_test_set);
            }

            if (compare_matrix != null)
            {
                foreach (cTestSet test_set in compare_matrix.m_test_sets)
                {
                    if (test_set != null)
                    {
                        cTriStateTreeView.cTreeNode testset_node = new cTriStateTreeView.cTreeNode(test_set.ToString(),
                            cTriStateTreeView.eCheckState.Unknown, null);
                        testset_node.Tag = test_set;

                        // Starts true and is cleared by any missing or failed case. A set with no
                        // cases therefore counts as all passed.
                        bool all_passed = true;

                        foreach (cTestInfo test_case in test_set.m_test_info_list)
                        {
                            if (test_case != null)
                            {
                                cTestInfoResults result = test_case.GetLatestResult();
                                cTriStateTreeView.cTreeNode testcase_node = null;
                                if (result == null)
                                {
                                    // Missing cases are added whatever hide_passed is, so they are
                                    // never filtered out.
                                    testcase_node = new cTriStateTreeView.cTreeNode("missing - " + test_case.ToString(),
                                        cTriStateTreeView.eCheckState.Unknown, 0);
                                    testcase_node.Tag = test_case;
                                    testset_node.Nodes.Add(testcase_node);
                                    all_passed = false;
                                }
                                else
                                {
                                    // Anything other than PASSED, SKIPPED or REPLACED counts as
                                    // failed, including values this dialog does not name.
                                    bool failed = (result.m_test_result != Wrapper.eTestResult.PASSED &&
                                                   result.m_test_result != Wrapper.eTestResult.SKIPPED &&
                                                   result.m_test_result != Wrapper.eTestResult.REPLACED);

                                    // Equivalent to "not hiding, or failed". A PASSED case with
                                    // hide_passed set is left out of the tree but still keeps
                                    // all_passed true.
                                    if ((hide_passed && failed) || (!hide_passed))
                                    {
                                        testcase_node = new cTriStateTreeView.cTreeNode(result.ToString() + " - " + test_case.ToString(),
                                            cTriStateTreeView.eCheckState.Unknown, ((int)result.m_test_result) + 1);
                                        testcase_node.Tag = test_case;

                                        if (show_history)
                                        {
                                            foreach (cTestInfoResults historyresult in test_case.m_test_info_results)
                                            {
                                                if (historyresult != null)
                                                {
                                                    cTriStateTreeView.cTreeNode testhistory_node = new cTriStateTreeView.cTreeNode(
                                                        historyresult.ToString(),
                                                        cTriStateTreeView.eCheckState.Unknown, ((int)historyresult.m_test_result)+1);
                                                    testhistory_node.Tag = historyresult;
                                                    testcase_node.Nodes.Add(testhistory_node);
                                                }
                                            }
                                        }

                                        testset_node.Nodes.Add(testcase_node);
                                    }

                                    if (failed)
                                    {
                                        all_passed = false;
                                    }
                                }
                            }
                        }

                        // SetPrintStates allows the summary only when this value is 1, which is
                        // set when no case was missing or failed.
                        if (all_passed)
                        {
                            testset_node.UnknownState = 1;
                        }
                        else
                        {
                            testset_node.UnknownState = 2;
                        }

                        this.CompareMatrixTree.Nodes.Add(testset_node);
                        // Expanded so the case results are visible without a click.
                        testset_node.Expand();
                    }
                }
            }
            this.CompareMatrixTree.RefreshNodes();

            // Runs after every rebuild, so the buttons always match the current comparison tree.
            SetPrintStates();
        }

        /// <summary>
        /// Looks only at root nodes, where the designer limits checking to the first level. It
        /// returns the first root whose state is exactly Checked and whose tag is exactly a
        /// cTestSet. Any other state, tag or type yields null.
        /// </summary>
        private cTestSet GetSelectedFolderTestSet()
        {
            foreach (TreeNode node in TestMatrixTree.Nodes)
            {
                if (TestMatrixTree.GetChecked(node) == cTriStateTreeView.eCheckState.Checked)
                {
                    if (node.Tag != null)
                    {
                        if (node.Tag.GetType() == typeof(cTestSet))
                        {
                            return ((cTestSet)node.Tag);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Collects the tests under the checked sequence nodes. The list can come back null or
        /// empty, which yields null. Optional tests are skipped. A test whose IsOptional or
        /// AddTestInfo call throws is dropped silently by the empty catch. If every test is
        /// optional, an empty set is returned rather than null.
        /// </summary>
        private cTestSet GetSelectedDLLTestSet()
        {

            List<Sequences.cSequences.cTest> active_tests = null;
            Sequences.cSequences.cTreeBuilder.GetAllTests(this.TestsequencesTree, ref active_tests);

            if (active_tests != null)
            {
                if (active_tests.Count > 0)
                {
                    cTestSet test_set = new cTestSet();

                    foreach (Sequences.cSequences.cTest cur_test in active_tests)
                    {
                        try
                        {
                            if (!cur_test.test.IsOptional())
                            {
                                test_set.AddTestInfo(cur_test.test, null);
                            }
                        }
                        catch { }
                    }

                    return test_set;
                }
            }

            return null;
        }

        /// <summary>
        /// The summary needs exactly one comparison root that is Checked, has UnknownState 1, and
        /// whose parameters have m_default_config set. Any cast or access exception leaves it
        /// disabled. Saving needs at least one root.
        /// </summary>
        private void SetPrintStates()
        {
            bool print_overview = false;
            bool print_datasheet = false;

            if (this.CompareMatrixTree != null)
            {
                if (this.CompareMatrixTree.Nodes.Count == 1)
                {
                    try
                    {
                        cTriStateTreeView.cTreeNode node = (cTriStateTreeView.cTreeNode)this.CompareMatrixTree.Nodes[0];
                        if (node.CheckState == cTriStateTreeView.eCheckState.Checked)
                        {
                            if (node.UnknownState == 1)
                            {
                                cTestSet test_set = (cTestSet)node.Tag;
                                if (test_set.m_test_parameters.m_default_config == true)
                                {
                                    print_overview = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                        print_overview = false;
                    }
                }

                if (this.CompareMatrixTree.Nodes.Count >= 1)
                {
                    print_datasheet = true;
                }
            }

            this.PrintSummaryReport.Enabled = print_overview;
            this.SaveReport.Enabled = print_datasheet;
        }

        /// <summary>
        /// Asks for a target folder, then writes one report file per comparison root. The
        /// "compliant with" list is built from second-level nodes of the sequence tree that are
        /// exactly Checked, formatted as "layer / version".
        /// </summary>
        private void SaveReport_Click(object sender, EventArgs e)
        {
            string init = m_folder_path;
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = init;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                init = dlg.SelectedPath;

                if (this.CompareMatrixTree != null)
                {
                    List<string> selected_sequences = new List<string>();

                    if (this.TestsequencesTree != null)
                    {
                        foreach (TreeNode layer in this.TestsequencesTree.Nodes)
                        {
                            if (layer != null)
                            {
                                foreach (TreeNode version in layer.Nodes)
                                {
                                    if (this.TestsequencesTree.GetChecked(version) == cTriStateTreeView.eCheckState.Checked)
                                    {
                                        selected_sequences.Add(layer.Text + " / " + version.Text);
                                    }
                                }
                            }
                        }
                    }

                    List<cTestInfo> passed_list = new List<cTestInfo>();
                    List<cTestInfo> failed_list = new List<cTestInfo>();
                    List<cTestInfo> missing_list = new List<cTestInfo>();

                    foreach (TreeNode node in this.CompareMatrixTree.Nodes)
                    {
                        // The three lists are reused for each root, so they are emptied before
                        // each set is sorted.
                        passed_list.Clear();
                        failed_list.Clear();
                        missing_list.Clear();

                        if (node != null)
                        {
                            cTestSet test_set = null;
                            try
                            {
                                test_set = (cTestSet)node.Tag;
                            }
                            catch
                            {
                                test_set = null;
                            }

                            if (test_set != null)
                            {
                                foreach (cTestInfo test_case in test_set.m_test_info_list)
                                {
                                    if (test_case != null)
                                    {
                                        cTestInfoResults result = test_case.GetLatestResult();

                                        if (result == null)
                                        {
                                            missing_list.Add(test_case);
                                        }
                                        else
                                        {
                                            // Each case goes into exactly one of the three lists.
                                            // A null latest result, or any value not named below,
                                            // lands in missing.
                                            switch (result.m_test_result)
                                            {
                                                case Wrapper.eTestResult.PASSED:
                                                case Wrapper.eTestResult.SKIPPED:
                                                case Wrapper.eTestResult.REPLACED:
                                                    passed_list.Add(test_case);
                                                    break;
                                                case Wrapper.eTestResult.FAILED:
                                                case Wrapper.eTestResult.ABORTED:
                                                case Wrapper.eTestResult.UNKNOWN_ABORT:
                                                case Wrapper.eTestResult.INSUFFICIENT_SPECIFIED:
                                                    failed_list.Add(test_case);
                                                    break;
                                                default:
                                                    missing_list.Add(test_case);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                StreamWriter sw = null;
                                try
                                {
                                    string path = "";
                                    // The path is filled through ref from the chosen folder,
                                    // "Report of " plus the DUT name, and ".txt". A false return
                                    // or an exception leaves sw null, and that set is skipped
                                    // without a message.
                                    if (cFile.GetValidFilename(ref path, init, "Report of " + test_set.DUTName, ".txt", false))
                                    {
                                        // With append set to false, an existing file at that path
                                        // is overwritten.
                                        sw = new StreamWriter(path, false);
                                    }
                                }
                                catch
                                {
                                    sw = null;
                                }

                                if (sw != null)
                                {
                                    // File layout: the set's header, the compliance list, then the
                                    // PASSED, FAILED and MISSING sections, each followed by three
                                    // blank lines.
                                    sw.WriteLine(test_set.ToString(0));
                                    sw.WriteLine();
                                    sw.WriteLine("compliant with:");
                                    foreach (string name in selected_sequences)
                                    {
                                        sw.WriteLine(name);
                                    }
                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    sw.WriteLine("PASSED:");
                                    sw.WriteLine("-------");
                                    foreach (cTestInfo test_case in passed_list)
                                    {
                                        sw.WriteLine(test_case.ToString());
                                    }
                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    sw.WriteLine("FAILED:");
                                    sw.WriteLine("-------");
                                    foreach (cTestInfo test_case in failed_list)
                                    {
                                        sw.WriteLine(test_case.ToString());
                                    }
                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    sw.WriteLine("MISSING:");
                                    sw.WriteLine("--------");
                                    foreach (cTestInfo test_case in missing_list)
                                    {
                                        sw.WriteLine(test_case.ToString());
                                    }
                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    sw.Flush();
                                    sw.Close();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Printing happens only when the print dialog returns OK. The page handler never sets
        /// HasMorePages, so the document is a single page.
        /// </summary>
        private void PrintSummaryReport_Click(object sender, EventArgs e)
        {
            PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            pd.DocumentName = "DALI summary report";
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintSummaryReportEvent);

            PrintDialog printDlg = new PrintDialog();
            printDlg.Document = pd;

            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                pd.Print();
            }
        }

        /// <summary>
        /// printline1 stays "n.a." unless there is exactly one comparison root tagged with a
        /// cTestSet. Unlike the saved report, the compliance list holds version texts without their
        /// layer. Rectangles come from page bounds by integer division. For a page of 850 by 1100
        /// at origin 0, t1 is (85, 137, 680, 411) and t2 is (42, 685, 766, 550). Text is centred
        /// horizontally and starts at the top of each rectangle.
        /// </summary>
        private void PrintSummaryReportEvent(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            string printline1 = "n.a.";
            string printline2 = "";

            if (this.CompareMatrixTree != null)
            {
                List<string> selected_packets = new List<string>();

                if (this.TestsequencesTree != null)
                {
                    foreach (TreeNode layer in this.TestsequencesTree.Nodes)
                    {
                        if (layer != null)
                        {
                            foreach (TreeNode version in layer.Nodes)
                            {
                                if (this.TestsequencesTree.GetChecked(version) == cTriStateTreeView.eCheckState.Checked)
                                {
                                    selected_packets.Add(version.Text);
                                }
                            }
                        }
                    }
                }

                if (this.CompareMatrixTree.Nodes.Count == 1)
                {
                    cTestSet test_set = null;
                    try
                    {
                        test_set = (cTestSet)this.CompareMatrixTree.Nodes[0].Tag;
                    }
                    catch
                    {
                        test_set = null;
                    }
                    if (test_set != null)
                    {
                        printline1 = test_set.ToString(1);
                        printline2 += "\r\n\r\ncompliant with:\r\n\r\n";
                        foreach (string name in selected_packets)
                        {
                            printline2 += name + "\r\n";
                        }
                    }
                }
            }

            int x = e.PageBounds.Width;
            int y = e.PageBounds.Height;
            int xx = e.PageBounds.X;
            int yy = e.PageBounds.Y;
            int x2 = x / 2;
            int y2 = y / 2;

            Rectangle t1 = new Rectangle(xx + x / 10, yy + y / 8, x - 2 * (x/10), 3*(y / 8));
            Rectangle t2 = new Rectangle(xx + x / 20, yy + 5*(y / 8), x - 2 * (x / 20), (y / 2));
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;

            // The background image is centred on the page at (xx + x2, yy + y2). Its resolution is
            // set to the printer graphics' DPI before it is drawn at its own pixel width and
            // height.
            Bitmap newbitmap = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("ProbitBench.Resources.CertificateBG.png")) as Bitmap;
            int img_x = xx + x2 - newbitmap.Width / 2;
            int img_y = yy + y2 - newbitmap.Height / 2;
            newbitmap.SetResolution(e.Graphics.DpiX, e.Graphics.DpiY);
            e.Graphics.DrawImage(newbitmap, new Rectangle(img_x, img_y, newbitmap.Width, newbitmap.Height));

            e.Graphics.DrawString(printline1, new Font("Verdana", 16),
                new SolidBrush(System.Drawing.Color.Black), t1, format);

            e.Graphics.DrawString(printline2, new Font("Verdana", 12),
                new SolidBrush(System.Drawing.Color.Black), t2, format);
        }

        /// <summary>
        /// Pairs a Type with a display title for list display. Equality compares only m_type, and
        /// only against objects of exactly this class, so the title is ignored.
        /// </summary>
        private class cListItem
        {
            public Type m_type = null;
            public string m_title = "";

            public cListItem(Type type, string title)
            {
                m_type = type;
                m_title = title;
            }

            /// <summary>
            /// Shows the title, or else the type name. For the type name, everything up to the
            /// first '+' is dropped and any later '+' becomes '.'. For example, "A.B+C+D" becomes
            /// "C.D".
            /// </summary>
            public override string ToString()
            {
                if (m_title == "")
                {
                    if (m_type != null)
                    {
                        string str = m_type.ToString();
                        // IndexOf gives -1 when there is no '+', so Substring(0) keeps the whole
                        // name.
                        str = str.Substring(str.IndexOf("+") + 1);
                        str = str.Replace("+", ".");
                        return str;
                    }
                    else
                    {
                        return "unknown";
                    }
                }
                else
                {
                    return m_title;
                }
            }

            public override bool Equals(Object obj)
            {
                if (obj != null)
                {
                    if (obj.GetType() == typeof(cListItem))
                    {
                        return m_type.Equals(((cListItem)obj).m_type);
                    }
                }
                return false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
    }
}
