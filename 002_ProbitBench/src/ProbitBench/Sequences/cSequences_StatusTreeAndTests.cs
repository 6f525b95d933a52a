/*
 * Tracks the progress of a run of test sequences, builds and reads a tri-state checkbox tree of
 * the sequences loaded from a sequence DLL, wraps each selected sequence in an object that runs it
 * asynchronously, and loads such DLLs after hashing them. A loaded cDLLTestset holds a cObjectTree
 * of sequences, and cTreeBuilder mirrors that tree into the view with each TreeNode.Tag pointing
 * back at its cObjectTree node. The checked nodes are then turned into cTest objects. Each cTest
 * is started, waited on, classified by GetResult and finally has its recording file closed and
 * renamed after its outcome. cSequencesStatus counts those results for display in a PropertyGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

using GeneralInterfaces;
using PelvoLia.TriStateTreeView;
using SupportLibrary.Crypto;

namespace ProbitBench.Sequences
{
    internal partial class cSequences : UserControl
    {
        /// <summary>
        /// Summary object shown in a PropertyGrid: the m_ fields hold the numbers and the string
        /// properties only format them for display. DefaultProperty makes Total the entry selected
        /// first, and the numbered category names make the grid, which sorts categories by name,
        /// list the three groups in order.
        /// </summary>
        [DefaultProperty("Total")]
        private class cSequencesStatus
        {
            /// <summary>
            /// Raw counters and the active test's name and status; UpdateStatus and ClearStatus
            /// overwrite all of them together, so each snapshot is consistent.
            /// </summary>
            public int m_number_tests;
            public int m_number_tests_finished;
            public string m_current_test_name;
            /// <summary>
            /// Tri-state prediction for the running test: null when there is none, true or false
            /// for the expected outcome, which ActiveStatus turns into text.
            /// </summary>
            public bool? m_current_test_status;
            public int m_number_passed;
            public int m_number_skipped;
            public int m_number_replaced;
            public int m_number_failed;
            public int m_number_aborted;
            public int m_number_insufficient_specified;
            public int m_number_incompatible_hardware;

            [DisplayName("Total")]
            [Category("1. Test sequences")]
            [Description("Number of test sequences.")]
            public string Total
            {
                get
                {
                    return m_number_tests.ToString();
                }
                // The setter is empty on purpose, so the grid shows the value as editable text but
                // any edit is discarded and the next refresh shows the counter again.
                set { }
            }

            [DisplayName("Completed")]
            [Category("1. Test sequences")]
            [Description("Number of completed test sequences.")]
            public string Completed
            {
                get
                {
                    return m_number_tests_finished.ToString();
                }
                set { }
            }

            [DisplayName("Active")]
            [Category("1. Test sequences")]
            [Description("Name of the active test sequence.")]
            public string Active
            {
                get
                {
                    return m_current_test_name;
                }
                set { }
            }

            [DisplayName("Active status")]
            [Category("1. Test sequences")]
            [Description("Status of the active test sequence.")]
            public string ActiveStatus
            {
                get
                {
                    // Maps the nullable status to text: null gives "n.a.", true gives "will pass"
                    // and false gives "will fail".
                    if (m_current_test_status == null)
                    {
                        return "n.a.";
                    }
                    else if (m_current_test_status == true)
                    {
                        return "will pass";
                    }
                    else
                    {
                        return "will fail";
                    }
                }
                set { }
            }

            [DisplayName("Passed")]
            [Category("2. Passed test sequences")]
            [Description("Number of passed test sequences.")]
            public string Passed
            {
                get
                {
                    return m_number_passed.ToString();
                }
                set { }
            }

            [DisplayName("Skipped")]
            [Category("2. Passed test sequences")]
            [Description("Number of skipped test sequences.")]
            public string Skipped
            {
                get
                {
                    return m_number_skipped.ToString();
                }
                set { }
            }

            [DisplayName("Replaced")]
            [Category("2. Passed test sequences")]
            [Description("Number of replaced tests sequences.")]
            public string Replaced
            {
                get
                {
                    return m_number_replaced.ToString();
                }
                set { }
            }

            [DisplayName("Failed")]
            [Category("3. Failed test sequences")]
            [Description("Number of failed test sequences.")]
            public string Failed
            {
                get
                {
                    return m_number_failed.ToString();
                }
                set { }
            }

            [DisplayName("Aborted")]
            [Category("3. Failed test sequences")]
            [Description("Number of aborted test sequences.")]
            public string Aborted
            {
                get
                {
                    return m_number_aborted.ToString();
                }
                set { }
            }

            [DisplayName("Insufficient specified")]
            [Category("3. Failed test sequences")]
            [Description("Number of insufficient specified test sequences.")]
            public string InsufficientSpecified
            {
                get
                {
                    return m_number_insufficient_specified.ToString();
                }
                set { }
            }

            [DisplayName("Incompatible hardware")]
            [Category("3. Failed test sequences")]
            [Description("Number of test sequences have run on incompatible hardware.")]
            public string IncompatibleHardware
            {
                get
                {
                    return m_number_incompatible_hardware.ToString();
                }
                set { }
            }

            /// <summary>
            /// Starts with zero counters and an empty active name; passing no grid means no display
            /// is touched during construction.
            /// </summary>
            public cSequencesStatus()
            {
                ClearStatus(null);
            }

            /// <summary>
            /// Recounts every figure from scratch from the given list rather than adding to the old
            /// values, stores the snapshot, then pushes it to the grid if one is given. Example:
            /// three tests where one ended PASSED, one SKIPPED_PASSED and one is still running give
            /// Total 3, Completed 2, Passed 1, Skipped 1, and the running one appears in no result
            /// counter.
            /// </summary>
            public void UpdateStatus(PropertyGrid grid, List<cTest> current_tests, string test_name, bool? test_status)
            {
                int number_tests;
                int number_tests_finished;
                string current_test_name;
                bool? current_test_status;
                int number_tests_passed_successful;
                int number_tests_skipped;
                int number_tests_replaced;
                int number_tests_failed;
                int number_tests_aborted;
                int number_tests_insufficient_specified;
                int number_tests_incompatible_hardware;

                number_tests = 0;
                number_tests_finished = 0;
                number_tests_passed_successful = 0;
                number_tests_skipped = 0;
                number_tests_replaced = 0;
                number_tests_failed = 0;
                number_tests_aborted = 0;
                number_tests_insufficient_specified = 0;
                number_tests_incompatible_hardware = 0;

                // A null list leaves every counter at zero but still takes over the given name and
                // status.
                if (current_tests != null)
                {
                    number_tests = current_tests.Count;
                    foreach (cTest test in current_tests)
                    {
                        // Completed counts only tests that were both started and have finished,
                        // whatever their outcome, including aborted ones.
                        if (test.test_executed && test.test_finished)
                        {
                            number_tests_finished++;
                        }

                        // Paired results (passed and failed variants of skipped, replaced and
                        // insufficient specified) each fall into one counter, and both abort
                        // results count as aborted. UNKNOWN and any other value match no case, so
                        // such tests add only to Total.
                        switch (test.GetResult())
                        {
                            case ProbitBench.SequenceWrapper.eTestResult.PASSED:
                                number_tests_passed_successful++;
                                break;
                            case ProbitBench.SequenceWrapper.eTestResult.FAILED:
                                number_tests_failed++;
                                break;
                            case ProbitBench.SequenceWrapper.eTestResult.ABORTED:
                            case ProbitBench.SequenceWrapper.eTestResult.UNKNOWN_ABORT:
                                number_tests_aborted++;
                                break;
                            case ProbitBench.SequenceWrapper.eTestResult.SKIPPED_PASSED:
                            case ProbitBench.SequenceWrapper.eTestResult.SKIPPED_FAILED:
                                number_tests_skipped++;
                                break;
                            case ProbitBench.SequenceWrapper.eTestResult.REPLACED_PASSED:
                            case ProbitBench.SequenceWrapper.eTestResult.REPLACED_FAILED:
                                number_tests_replaced++;
                                break;
                            case ProbitBench.SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_PASSED:
                            case ProbitBench.SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED:
                                number_tests_insufficient_specified++;
                                break;
                            case ProbitBench.SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE:
                                number_tests_incompatible_hardware++;
                                break;
                        }
                    }
                }

                current_test_name = test_name;
                current_test_status = test_status;

                // All fields are written in one block after counting, so a failure in GetResult
                // during the loop leaves the previous snapshot in place.
                m_number_tests = number_tests;
                m_number_tests_finished = number_tests_finished;
                m_current_test_name = current_test_name;
                m_current_test_status = current_test_status;
                m_number_passed = number_tests_passed_successful;
                m_number_failed = number_tests_failed;
                m_number_aborted = number_tests_aborted;
                m_number_skipped = number_tests_skipped;
                m_number_replaced = number_tests_replaced;
                m_number_insufficient_specified = number_tests_insufficient_specified;
                m_number_incompatible_hardware = number_tests_incompatible_hardware;

                if (grid != null)
                {
                    // Under Mono assigning the same SelectedObject again leaves the grid as it is;
                    // Refresh shows the new values.
                    grid.SelectedObject = this;
                    grid.Refresh();
                }
            }

            /// <summary>
            /// Resets the snapshot to an idle state, with zero counters, an empty active name and
            /// no predicted status, and refreshes the grid when one is given, the same way
            /// UpdateStatus does.
            /// </summary>
            public void ClearStatus(PropertyGrid grid)
            {
                int number_tests;
                int number_tests_finished;
                string current_test_name;
                bool? current_test_status;
                int number_tests_passed;
                int number_tests_skipped;
                int number_tests_replaced;
                int number_tests_failed;
                int number_tests_aborted;
                int number_tests_insufficient_specified;
                int number_tests_incompatible_hardware;

                number_tests = 0;
                number_tests_finished = 0;
                // Empty rather than null so the Active row shows a blank value.
                current_test_name = "";
                current_test_status = null;
                number_tests_passed = 0;
                number_tests_failed = 0;
                number_tests_aborted = 0;
                number_tests_skipped = 0;
                number_tests_replaced = 0;
                number_tests_insufficient_specified = 0;
                number_tests_incompatible_hardware = 0;

                m_number_tests = number_tests;
                m_number_tests_finished = number_tests_finished;
                m_current_test_name = current_test_name;
                m_current_test_status = current_test_status;
                m_number_passed = number_tests_passed;
                m_number_failed = number_tests_failed;
                m_number_aborted = number_tests_aborted;
                m_number_skipped = number_tests_skipped;
                m_number_replaced = number_tests_replaced;
                m_number_insufficient_specified = number_tests_insufficient_specified;
                m_number_incompatible_hardware = number_tests_incompatible_hardware;

                if (grid != null)
                {
                    grid.SelectedObject = this;
                    grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Stateless helpers that turn a cObjectTree of sequences into tree view nodes and turn the
        /// view's check states back into lists of cTest. Every view node built here carries its
        /// cObjectTree node in Tag, and the readers rely on that, swallowing casts that fail on
        /// nodes without one.
        /// </summary>
        internal static class cTreeBuilder
        {
            /// <summary>
            /// Entry point for showing one DLL's sequences: optionally empties the view, then
            /// builds it with no depth limit and optional tests included. A null test set yields
            /// only the placeholder node.
            /// </summary>
            internal static void BuildTree(cDLLTestset dll_testset, cTriStateTreeView tree, bool clear_tree_before)
            {
                if (clear_tree_before && 
                    tree != null)
                {
                    tree.Nodes.Clear();
                }

                if (dll_testset == null)
                {
                    BuildTree(tree, null, null, true);
                }
                else
                {
                    BuildTree(tree, dll_testset.m_dll_test_tree, null, true);
                }
            }

            /// <summary>
            /// Adds one top-level view node per child of the root and expands each. A null or
            /// childless tree produces one NO_SEQUENCES_FOUND node whose Tag is null; later
            /// traversals throw on that null Tag and skip it through their catch blocks. The view
            /// itself must not be null here.
            /// </summary>
            internal static void BuildTree(cTriStateTreeView tree, cObjectTree o_base_tree, int? max_level, bool include_optional_tests)
            {
                if (o_base_tree == null)
                {
                    TreeNode create_node = new TreeNode(NO_SEQUENCES_FOUND);
                    create_node.Tag = null;
                    tree.Nodes.Add(create_node);
                }
                else
                {
                    if (o_base_tree.child_nodes.Count == 0)
                    {
                        TreeNode create_node = new TreeNode(NO_SEQUENCES_FOUND);
                        create_node.Tag = null;
                        tree.Nodes.Add(create_node);
                    }
                    else
                    {
                        // Each child gets a fresh null node because BuildTreeRecursive only fills
                        // a node passed in as null; children rejected by the depth limit, the
                        // optional filter or a failed cast come back null and are left out.
                        for (int i = 0; i < o_base_tree.child_nodes.Count; i++)
                        {
                            TreeNode current_node = null;
                            BuildTreeRecursive(o_base_tree.child_nodes[i], ref current_node, max_level, include_optional_tests);
                            if (current_node != null)
                            {
                                tree.Nodes.Add(current_node);
                                current_node.Expand();
                            }
                        }
                    }
                }
                // RefreshNodes is called on every path, including the placeholder ones, so the
                // view redraws its checkbox states after the node set changes.
                tree.RefreshNodes();
            }

            /// <summary>
            /// Builds the view node for one cObjectTree node and its subtree. max_level null means
            /// no limit; otherwise each level down passes max_level minus one and a node with 0 or
            /// less is dropped. Example: max_level 2 keeps the top nodes (2) and their children
            /// (1), while grandchildren receive 0 and are dropped with everything under them.
            /// </summary>
            private static void BuildTreeRecursive(cObjectTree test_node, ref TreeNode current_node, int? max_level, bool include_optional_tests)
            {
                // The ref node must come in as null; a non-null node is left untouched and nothing
                // is built.
                if (test_node != null && current_node == null)
                {
                    if (max_level == null || (max_level > 0))
                    {
                        aTestsequence test = null;
                        try
                        {
                            // The node's content is expected to be an object array whose first
                            // element is the sequence. A null content, an empty array or another
                            // type throws or yields null, and the node with its whole subtree is
                            // then left out.
                            test = (test_node.content as object[])[0] as aTestsequence;
                        }
                        catch
                        {
                            test = null;
                        }
                        
                        if (test != null)
                        {
                            
                            // An optional sequence is dropped together with all its children when
                            // optional tests are excluded, even if some children are not optional.
                            if (!include_optional_tests && test.IsOptional())
                            {
                                return;
                            }
                            else
                            {
                                current_node = new TreeNode(test.GetName());
                                current_node.Tag = test_node;
                                // Children are built in their cObjectTree order and only those
                                // that produced a node are attached, so the view keeps the model's
                                // order minus the filtered nodes.
                                for (int i = 0; i < test_node.child_nodes.Count; i++)
                                {
                                    TreeNode temp_node = null;
                                    if (max_level != null)
                                    {
                                        BuildTreeRecursive(test_node.child_nodes[i], ref temp_node, max_level - 1, include_optional_tests);
                                    }
                                    else
                                    {
                                        BuildTreeRecursive(test_node.child_nodes[i], ref temp_node, null, include_optional_tests);
                                    }
                                    if (temp_node != null)
                                    {
                                        current_node.Nodes.Add(temp_node);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Searches every top-level branch for a sequence whose identifier string matches test
            /// and checks each match. The result is true if any branch found one; all branches are
            /// searched even after a hit, so several matching nodes are all checked.
            /// </summary>
            internal static bool FindAndSelectViewTree(cTriStateTreeView tree, string test)
            {
                bool retVal = false;

                for (int i = 0; i < tree.Nodes.Count; i++)
                {
                    retVal |= FindAndSelectViewTreeRecursive(tree, tree.Nodes[i], test);
                }

                return retVal;
            }

            /// <summary>
            /// Returns true when this node or something below it matched. A null node counts as not
            /// found.
            /// </summary>
            private static bool FindAndSelectViewTreeRecursive(cTriStateTreeView tree, TreeNode current_node, string test)
            {
                bool retVal;
                retVal = true;
                if (current_node != null)
                {
                    bool node_found;
                    node_found = false;
                    try
                    {
                        // A node whose Tag is null or not a cObjectTree, or whose content is not
                        // an object array, throws here; the catch treats it as no match and the
                        // search still goes on into its children.
                        aTestsequence test_sequence_buffer = ((((cObjectTree)current_node.Tag).content as object[])[0] as aTestsequence);
                        if (test_sequence_buffer != null)
                        {
                            string fullName;
                            // The identifier is the DLL name, its version and the chapter with
                            // part, joined by single spaces, so test must use exactly that form.
                            fullName = test_sequence_buffer.GetDLLName() + " " + test_sequence_buffer.GetDLLVersion() + " " + test_sequence_buffer.GetChapterWithPart();
                            if (test == fullName)
                            {
                                // retVal is true at this point, so this marks the node as found;
                                // SetChecked then sets the checkbox through the view.
                                node_found |= retVal;
                                tree.SetChecked(current_node, cTriStateTreeView.eCheckState.Checked);
                            }
                        }
                    }
                    catch
                    {
                        node_found = false;
                    }
                    // Children are searched only when this node did not match, so a matching inner
                    // node is checked as a whole and its subtree is not searched further.
                    if (!node_found)
                    {
                        if (current_node.Nodes.Count > 0)
                        {
                            for (int i = 0; i < current_node.Nodes.Count; i++)
                            {
                                node_found |= FindAndSelectViewTreeRecursive(tree, current_node.Nodes[i], test);
                            }
                        }
                    }
                    return node_found;
                }
                return false;
            }

            /// <summary>
            /// Copies the view's check states into each sequence's selection flag, collects the
            /// selected leaf sequences as new cTest objects and writes them into current_tests
            /// ordered by descending priority. The caller's list instance is cleared and refilled
            /// rather than replaced.
            /// </summary>
            internal static void GetSelectedTests(cTriStateTreeView tree, ref List<cTest> current_tests)
            {
                // first update selection flags form the graphical user interface
                UpdateSelectedObjectTree(tree);

                // create a flat list of the tests
                List<cTest> buffer = new List<cTest>();
                for (int i = 0; i < tree.Nodes.Count; i++)
                {
                    GetSelectedTestsRecursive(buffer, tree.Nodes[i]);
                }

                // sort the tests for test priority and push them to the test control object
                current_tests.Clear();
                // Selection sort: each pass moves the highest remaining priority to the output.
                // The strict comparison keeps the earliest of equal priorities, so ties keep tree
                // order. Example: priorities 1, 3, 3, 2 come out as the first 3, the second 3,
                // then 2, then 1.
                while (buffer.Count > 0)
                {
                    int index_high_priority = 0;
                    for (int i = 1; i < buffer.Count; i++)
                    {
                        if (buffer[i].test.GetPriority() > buffer[index_high_priority].test.GetPriority())
                        {
                            index_high_priority = i;
                        }
                    }
                    current_tests.Add(buffer[index_high_priority]);
                    buffer.RemoveAt(index_high_priority);
                }
            }

            /// <summary>
            /// Only leaves become tests, and only when their sequence reports IsSelected, so
            /// UpdateSelectedObjectTree must run first for the flags to match the view. Leaves
            /// without a usable Tag, such as the placeholder, are skipped by the empty catch.
            /// </summary>
            private static void GetSelectedTestsRecursive(List<cTest> list, TreeNode current_node)
            {
                if (current_node != null && list != null)
                {
                    if (current_node.Nodes.Count == 0)
                    {
                        try
                        {
                            aTestsequence test = ((((cObjectTree)current_node.Tag).content as object[])[0] as aTestsequence);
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
                        for (int i = 0; i < current_node.Nodes.Count; i++)
                        {
                            GetSelectedTestsRecursive(list, current_node.Nodes[i]);
                        }
                    }
                }
            }

            /// <summary>
            /// Writes each view node's check state into its sequence's selection flag so that later
            /// code can work from the sequences alone.
            /// </summary>
            private static void UpdateSelectedObjectTree(cTriStateTreeView tree)
            {
                for (int i = 0; i < tree.Nodes.Count; i++)
                {
                    UpdateSelectedObjectTreeRecursive(tree, tree.Nodes[i]);
                }
            }

            private static void UpdateSelectedObjectTreeRecursive(cTriStateTreeView tree, TreeNode current_node)
            {
                if (current_node != null)
                {
                    if (current_node.Nodes.Count == 0)
                    {
                        try
                        {
                            aTestsequence test = (((cObjectTree)current_node.Tag).content as object[])[0] as aTestsequence;
                            // A leaf is selected only when fully checked.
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
                            aTestsequence test = (((cObjectTree)current_node.Tag).content as object[])[0] as aTestsequence;
                            // An inner node counts as selected when fully checked or grey checked,
                            // that is when at least part of its subtree is checked. Its children
                            // are then updated whether or not its own Tag could be read.
                            test.Select(tree.GetChecked(current_node) == cTriStateTreeView.eCheckState.Checked || tree.GetChecked(current_node) == cTriStateTreeView.eCheckState.GreyChecked);
                        }
                        catch
                        {

                        }
                        for (int i = 0; i < current_node.Nodes.Count; i++)
                        {
                            UpdateSelectedObjectTreeRecursive(tree, current_node.Nodes[i]);
                        }
                    }
                }
            }

            /// <summary>
            /// Collects tests from the view without touching selection flags or ordering. Only
            /// second-level nodes that are fully checked are walked, so a top-level node's own
            /// sequence is never added and a partially checked branch is skipped entirely. The walk
            /// follows the view's nodes, so anything cut from the view is not included.
            /// </summary>
            internal static void GetAllTests(cTriStateTreeView tree, ref List<cTest> current_tests, bool leaves_only)
            {
                // create a flat list of the tests
                List<cTest> buffer = new List<cTest>();
                foreach (TreeNode node in tree.Nodes)
                {
                    if (node != null)
                    {
                        foreach (TreeNode child_node in node.Nodes)
                        {
                            if (child_node != null && tree.GetChecked(child_node) == cTriStateTreeView.eCheckState.Checked)
                            {
                                GetAllTestsRecursive(buffer, child_node, leaves_only);
                            }
                        }
                    }
                }
                // The ref parameter is replaced by a new list, unlike GetSelectedTests, which
                // refills the caller's list.
                current_tests = buffer;
            }

            /// <summary>
            /// Walks a view subtree depth first. Leaves are always added. With leaves_only false,
            /// each inner node is added before its children, giving pre-order. A node whose Tag
            /// cannot be read is skipped, but its children are still visited.
            /// </summary>
            private static void GetAllTestsRecursive(List<cTest> list, TreeNode current_node, bool leaves_only)
            {
                if (current_node != null && list != null)
                {
                    if (current_node.Nodes.Count == 0)
                    {
                        try
                        {
                            cTest current_test = new cTest((((cObjectTree)current_node.Tag).content as object[])[0] as aTestsequence);
                            list.Add(current_test);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        if (!leaves_only)
                        {
                            try
                            {
                                cTest current_test = new cTest((((cObjectTree)current_node.Tag).content as object[])[0] as aTestsequence);
                                list.Add(current_test);
                            }
                            catch
                            {

                            }
                        }
                        foreach (var node in current_node.Nodes)
                        {
                            GetAllTestsRecursive(list, node as TreeNode, leaves_only);
                        }
                    }
                }
            }

            /// <summary>
            /// Same start as GetAllTests, but from each checked second-level node it walks the
            /// underlying cObjectTree instead of the view. This picks up sequences that a depth
            /// limit or the optional filter kept out of the view.
            /// </summary>
            internal static void GetAllTestsFromPartialTreeView(cTriStateTreeView tree, ref List<cTest> current_tests, bool leaves_only)
            {
                // create a flat list of the tests
                List<cTest> buffer = new List<cTest>();
                foreach (TreeNode node in tree.Nodes)
                {
                    if (node != null)
                    {
                        foreach (TreeNode child_node in node.Nodes)
                        {
                            if (child_node != null && 
                                tree.GetChecked(child_node) == cTriStateTreeView.eCheckState.Checked)
                            {
                                // A checked node whose Tag is not a cObjectTree makes this cast
                                // throw, and there is no catch around it here.
                                GetAllTestsFromPartialTreeViewRecursive(buffer, (cObjectTree)child_node.Tag, leaves_only);
                            }
                        }
                    }
                }
                current_tests = buffer;
            }

            /// <summary>
            /// Model-side twin of GetAllTestsRecursive: leaves always, inner nodes in pre-order
            /// only when leaves_only is false, and nodes whose content does not hold a sequence are
            /// skipped but their children are still walked.
            /// </summary>
            private static void GetAllTestsFromPartialTreeViewRecursive(List<cTest> list, cObjectTree current_node, bool leaves_only)
            {
                if (current_node != null && list != null)
                {
                    if (current_node.child_nodes.Count == 0)
                    {
                        try
                        {
                            cTest current_test = new cTest((current_node.content as object[])[0] as aTestsequence);
                            list.Add(current_test);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        if (!leaves_only)
                        {
                            try
                            {
                                cTest current_test = new cTest((current_node.content as object[])[0] as aTestsequence);
                                list.Add(current_test);
                            }
                            catch
                            {

                            }
                        }
                        foreach (var node in current_node.child_nodes)
                        {
                            GetAllTestsFromPartialTreeViewRecursive(list, node, leaves_only);
                        }
                    }
                }
            }
        }

        internal partial class cTest
        {
            /// <summary>
            /// One run of a sequence: StartTest calls the sequence's StartTest on a thread-pool
            /// thread through this delegate's BeginInvoke. WaitForFinish or WaitForAbort collect
            /// the bool it returns, and GetResult and CloseFilestreamAndRename read the flags they
            /// leave behind. InitTest resets those flags before a new run.
            /// </summary>
            private delegate bool dStartTest();

            /// <summary>
            /// test_executed is set when the run is started, test_finished when it has been
            /// collected, and test_aborted once AbortTest was called. GetResult only reports an
            /// outcome when the run was both started and collected.
            /// </summary>
            public bool test_passed;
            public bool test_executed;
            public bool test_aborted;
            public bool test_finished;

            private dStartTest start_delegate;

            public aTestsequence test;
            /// <summary>
            /// Handle of the pending asynchronous call; null before the run starts, which the wait
            /// methods take to mean there is nothing to wait for.
            /// </summary>
            public System.IAsyncResult ar;

            public string m_file_path;
            public string m_file_name_only;
            public string m_extension;

            /// <summary>
            /// Passed to the timestream handler when the recording file is closed.
            /// </summary>
            public bool m_finalize;

            /// <summary>
            /// With a null sequence no delegate is created, so StartTest does nothing and no run or
            /// file is opened.
            /// </summary>
            public cTest(aTestsequence test)
            {
                this.test = test;
                this.m_extension = cSystemProperties.DEFAULT_RECORD_RAW_EXTENSION;

                if (this.test != null)
                {
                    this.start_delegate = new dStartTest(this.test.StartTest);
                }
            }

            /// <summary>
            /// Clears the run flags and the async handle so the object can be started again, and
            /// lets the sequence reset itself through Init.
            /// </summary>
            public void InitTest()
            {
                test_passed = false;
                test_executed = false;
                test_aborted = false;
                test_finished = false;

                this.ar = null;

                if (this.test != null)
                {
                    this.test.Init();
                }
            }

            /// <summary>
            /// Sets the flag before asking the sequence to abort, so GetResult reports ABORTED even
            /// if the sequence still finishes normally.
            /// </summary>
            public void AbortTest()
            {
                this.test_aborted = true;

                if (this.test != null)
                {
                    this.test.Abort();
                }
            }

            /// <summary>
            /// Requests an abort and then waits up to timeout milliseconds for the run to end. On
            /// success the delegate's return value is discarded and the run counts as finished and
            /// not passed. On a timeout it returns false and leaves test_finished false, so
            /// GetResult gives UNKNOWN until a later wait succeeds.
            /// </summary>
            public bool WaitForAbort(int timeout)
            {
                if (this.ar != null)
                {
                    this.AbortTest();
                    if (this.ar.AsyncWaitHandle.WaitOne(timeout, false))
                    {
                        if (start_delegate != null)
                        {
                            // EndInvoke completes the asynchronous call and rethrows any exception
                            // the sequence threw.
                            this.start_delegate.EndInvoke(this.ar);
                        }
                        this.test_passed = false;
                        this.test_finished = true;
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Waits up to timeout milliseconds for the run. Once it ends, the sequence's bool
            /// return becomes the pass flag. It returns false both when the run has not been
            /// started and when the wait timed out, so callers cannot tell these apart from the
            /// result alone.
            /// </summary>
            public bool WaitForFinish(int timeout)
            {
                if ((this.ar != null) && this.ar.AsyncWaitHandle.WaitOne(timeout, false))
                {
                    if (start_delegate != null)
                    {
                        this.test_passed = start_delegate.EndInvoke(this.ar);
                    }
                    else
                    {
                        this.test_passed = false;
                    }
                    this.test_finished = true;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Opens this run's recording file and launches the sequence asynchronously. Any stream
            /// open for app_id is closed at the current timestamp first, so successive tests on the
            /// same app id never write into the same file. The first and last flags let the
            /// sequence know where it stands in the run.
            /// </summary>
            public void StartTest(bool is_first_of_test_run,
                                    bool is_last_of_test_run,
                                    string file_path,
                                    string file_name_only,
                                    int index,
                                    ProbitBench.CommunicationHandler.cCommunicationHandler com_handler,
                                    byte app_id,
                                    List<int> excluded_stream_id)
            {
                if (start_delegate != null)
                {
                    // open the filestream for this test
                    m_file_path = file_path;
                    // The base name is stored so that CloseFilestreamAndRename can later append
                    // the outcome to it.
                    m_file_name_only = GetTestFilename(m_file_path, file_name_only, index);

                    string valid_filename = "";
                    // Builds a usable file name from the folder, base name and default raw
                    // extension; the result goes into valid_filename through the ref parameter.
                    SupportLibrary.File.cFile.GetValidFilename(ref valid_filename, m_file_path, m_file_name_only, m_extension, false);

                    if (com_handler != null)
                    {
                        com_handler.m_timestream_handler.CloseFilestream((int)app_id, com_handler.GetCurrentTimestamp());
                        com_handler.m_timestream_handler.OpenFilestream(app_id, valid_filename, true, excluded_stream_id);
                    }

                    if (this.test != null)
                    {
                        this.test.SetFirstOfTestRun(is_first_of_test_run);
                        this.test.SetLastOfTestRun(is_last_of_test_run);
                    }

                    // Marked as executed before the call starts, so a status update during the run
                    // already sees it as started.
                    test_executed = true;
                    this.ar = this.start_delegate.BeginInvoke(null, null);
                }
            }

            /// <summary>
            /// Builds the base file name as name, space, optional four-digit one-based index and
            /// space, then the sequence's chapter with part. Example: name "Run", index 0 and
            /// chapter "4.2" give "Run 0001 4.2"; a negative index gives "Run 4.2". The sequence
            /// must be non-null here.
            /// </summary>
            private string GetTestFilename(string file_path, string file_name, int index)
            {
                file_name += " ";
                // add index 
                if (index >= 0)
                {
                    // The index is shifted to start at 1 for the file name, and D4 pads it to four
                    // digits, so 41 becomes "0042".
                    index++;
                    file_name += index.ToString("D4") + " ";
                }

                // add test id
                file_name += this.test.GetChapterWithPart();
                return file_name;
            }

            /// <summary>
            /// Classifies a collected run. Abort wins over everything; then skipped, replaced and
            /// insufficient specified are checked in that order and paired with pass or fail.
            /// Incompatible hardware is only checked for failed runs. A run not yet started or not
            /// yet collected gives UNKNOWN.
            /// </summary>
            public ProbitBench.SequenceWrapper.eTestResult GetResult()
            {
                if (this.test_executed && this.test_finished)
                {
                    if (this.test_aborted)
                    {
                        return ProbitBench.SequenceWrapper.eTestResult.ABORTED;
                    }
                    else if (this.test_passed)
                    {
                        if (this.test.IsSkipped())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.SKIPPED_PASSED;
                        }
                        else if (this.test.IsReplaced())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.REPLACED_PASSED;
                        }
                        else if (this.test.IsInsufficientSpecified())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_PASSED;
                        }
                        else
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.PASSED;
                        }
                    }
                    else
                    {
                        if (this.test.IsSkipped())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.SKIPPED_FAILED;
                        }
                        else if (this.test.IsReplaced())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.REPLACED_FAILED;
                        }
                        else if (this.test.IsInsufficientSpecified())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED;
                        }
                        else if (this.test.IsIncompatibleHardware())
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE;
                        }
                        else
                        {
                            return ProbitBench.SequenceWrapper.eTestResult.FAILED;
                        }
                    }
                }
                
                return ProbitBench.SequenceWrapper.eTestResult.UNKNOWN;
            }

            /// <summary>
            /// Closes the recording stream for app_id under a name that states the outcome, using
            /// the same order of checks as GetResult. Example: "Run 0001 4.2" that passed becomes
            /// "Run 0001 4.2 passed". Without a handler nothing is closed and false is returned.
            /// </summary>
            public bool CloseFilestreamAndRename(ProbitBench.CommunicationHandler.cCommunicationHandler com_handler, byte app_id)
            {
                if (com_handler != null)
                {
                    string new_filename = m_file_name_only;

                    // An aborted run is named only "aborted", whatever the pass flag and the
                    // sequence's own state say.
                    if (this.test_aborted)
                    {
                        new_filename += " aborted";
                    }
                    else
                    {
                        if (this.test_passed)
                        {
                            if (this.test.IsSkipped())
                            {
                                new_filename += " skipped passed";
                            }
                            else if (this.test.IsReplaced())
                            {
                                new_filename += " replaced passed";
                            }
                            else if (this.test.IsInsufficientSpecified())
                            {
                                new_filename += " insufficient specified passed";
                            }
                            else
                            {
                                new_filename += " passed";
                            }
                        }
                        else
                        {
                            if (this.test.IsSkipped())
                            {
                                new_filename += " skipped failed";
                            }
                            else if (this.test.IsReplaced())
                            {
                                new_filename += " replaced failed";
                            }
                            else if (this.test.IsInsufficientSpecified())
                            {
                                new_filename += " insufficient specified failed";
                            }
                            else if (this.test.IsIncompatibleHardware())
                            {
                                new_filename += " incompatible hardware";
                            }
                            else
                            {
                                new_filename += " failed";
                            }
                        }
                    }

                    string valid_filename = "";
                    // The outcome name goes through the same name check as the one used when the
                    // stream was opened, with the same folder and extension.
                    SupportLibrary.File.cFile.GetValidFilename(ref valid_filename, m_file_path, new_filename, m_extension, false);

                    // write log file
                    bool result = com_handler.m_timestream_handler.CloseFilestream((int)app_id, ref valid_filename, com_handler.GetCurrentTimestamp(), m_finalize);

                    // valid_filename is passed by reference to CloseFilestream, so the signature
                    // is added to whatever name that call leaves in it, and only when the close
                    // reports success.
                    if (result)
                    {
                        cGlobalSignature.AddSignature(valid_filename);
                    }

                    return result;
                }
                return false;
            }
        }

        /// <summary>
        /// Holds one test's line indices, result and comment. The indices start at -1 and the
        /// result at UNKNOWN until something sets them.
        /// </summary>
        private class cTestLineInfo
        {
            public int line_id = -1;
            public int test_line_id = -1;
            public int test_result_line_id = -1;
            public ProbitBench.SequenceWrapper.eTestResult test_result = ProbitBench.SequenceWrapper.eTestResult.UNKNOWN;
            public string test_comment = "";
        }

        /// <summary>
        /// The four column arrays run in parallel, one entry per column in the order time, step,
        /// result, expected and comment.
        /// </summary>
        public static readonly int[] MINIMUM_COLUMN_WIDTH = new int[] { 110, 610, 240, 240, 400 };
        private static readonly string[] DEFAULT_COLUMN_HEADER = new string[] { "Time", "Step", "Result", "Expected", "Comment" };
        /// <summary>
        /// Differs from the default headers only in the first column's title.
        /// </summary>
        private static readonly string[] ALTERNATIVE_COLUMN_HEADER = new string[] { "Timestamp", "Step", "Result", "Expected", "Comment" };
        /// <summary>
        /// No column is marked as highlightable.
        /// </summary>
        private static readonly bool[] HIGHLIGHTABLE_COLUMN_HEADER = new bool[] { false, false, false, false, false, };

        /// <summary>
        /// Static, so every instance of the control shares the same lists of loaded DLL test sets.
        /// </summary>
        internal static List<cDLLTestset> m_dll_testsets = new List<cDLLTestset>();
        internal static List<cDLLTestset> m_dll_archive_testsets = new List<cDLLTestset>();

        /// <summary>
        /// One sequence DLL: its file hashes, the loaded assembly, its name, version and license
        /// notes from its information class, the sequence tree built by its root class, and the
        /// options offered by its option classes. LoadDLL fills these in that order, and a failure
        /// at any step stops the later ones.
        /// </summary>
        internal class cDLLTestset
        {
            public Assembly m_dll_assembly;
            public string m_dll_hash_md5;
            public string m_dll_hash_sha;
            public string m_dll_name;
            public string m_dll_version;
            public string m_dll_file_name;
            public string m_dll_license_notes;
            public cObjectTree m_dll_test_tree;
            public List<aTestsequenceOptions.cOption> m_generic_options;
            public bool m_dll_finalize;

            /// <summary>
            /// Reads a file into a buffer sized by its length and returns it; the length is cast to
            /// int.
            /// </summary>
            private static byte[] loadFile(string filename)
            {
                FileStream fs = new FileStream(filename, FileMode.Open);
                byte[] buffer = new byte[(int)fs.Length];
                fs.Read(buffer, 0, buffer.Length);
                fs.Close();

                return buffer;
            }

            /// <summary>
            /// Hashes the file, loads it as an assembly, checks its version and builds its sequence
            /// tree, returning true only if every step worked.
            /// ignore_dll_version_compatibility_list lets a DLL that fails the version check
            /// through. Fields from earlier steps stay set even when a later step fails.
            /// </summary>
            public bool LoadDLL(string dll_file_name_path, bool ignore_dll_version_compatibility_list)
            {
                bool succeeded = false;

                try
                {
                    // calculate hash values
                    m_dll_hash_md5 = "";
                    m_dll_hash_sha = "";
                    FileStream file_stream = null;
                    try
                    {
                        // Opened read-only so that hashing works on files that cannot be opened
                        // for writing.
                        file_stream = new FileStream(dll_file_name_path, FileMode.Open, FileAccess.Read);
                        if (file_stream != null)
                        {
                            // calculate hash value for MD5
                            file_stream.Seek(0, SeekOrigin.Begin);
                            // Each hash is written as lowercase hex, two characters per byte, so
                            // MD5 gives 32 characters and SHA-256 gives 64. The stream is rewound
                            // before each hash because computing one reads to the end.
                            byte[] md5 = MD5.Create().ComputeHash(file_stream);
                            m_dll_hash_md5 = "";
                            for (int i = 0; i < md5.Length; i++)
                            {
                                m_dll_hash_md5 += md5[i].ToString("x2");
                            }

                            // calculate hash value for SHA-256
                            file_stream.Seek(0, SeekOrigin.Begin);
                            byte[] sha = System.Security.Cryptography.SHA256.Create().ComputeHash(file_stream);
                            m_dll_hash_sha = "";
                            for (int i = 0; i < sha.Length; i++)
                            {
                                m_dll_hash_sha += sha[i].ToString("x2");
                            }

                            file_stream.Close();
                            file_stream = null;
                        }
                    }
                    catch
                    {
                        if (file_stream != null)
                        {
                            m_dll_hash_md5 = "";
                            m_dll_hash_sha = "";
                            file_stream.Close();
                            file_stream = null;
                        }
                    }

                    // Both hashes must be non-empty to go on, so a file that could not be opened
                    // or read is rejected before any assembly load is tried.
                    if (!string.IsNullOrEmpty(m_dll_hash_md5) &&
                        !string.IsNullOrEmpty(m_dll_hash_sha))
                    {
                        succeeded = true;
                    }
                }
                catch
                {
                    m_dll_hash_md5 = "";
                    m_dll_hash_sha = "";
                    succeeded = false;
                }

                if (succeeded)
                {
                    bool sequence_version_compatible = false;
                    bool dll_version_compatible = false;

                    // now try to load the dll
                    try
                    {
                        m_dll_assembly = Assembly.LoadFile(dll_file_name_path);
                        sequence_version_compatible = true;
                    }
                    catch
                    {
                        sequence_version_compatible = false;
                    }

                    if (sequence_version_compatible)
                    {
                        // The flag is reused: the load worked, and from here it means that a
                        // sequence root was built, so it must be reset.
                        sequence_version_compatible = false;
                        dll_version_compatible = false;
                        m_dll_file_name = Path.GetFileName(dll_file_name_path);

                        // search for dll name and version
                        try
                        {
                            // Only the first exported type derived from aDLLInformation is used.
                            // If none exists, the version stays incompatible and no sequence tree
                            // is built.
                            foreach (Type type in m_dll_assembly.GetExportedTypes())
                            {
                                if (type.IsSubclassOf(typeof(aDLLInformation)))
                                {
                                    aDLLInformation test = m_dll_assembly.CreateInstance(type.ToString()) as aDLLInformation;
                                    m_dll_name = test.GetDLLName();
                                    m_dll_version = test.GetDLLVersion();
                                    m_dll_license_notes = test.GetDLLLicenseNotes();

                                    // The DLL passes when its name and version are on the
                                    // compatibility list or the caller chose to ignore the list.
                                    dll_version_compatible = cCompatibility.IsDLLVersionCompatible(m_dll_name, m_dll_version) || ignore_dll_version_compatibility_list;

                                    break;
                                }
                            }
                        }
                        catch
                        {
                            dll_version_compatible = false;
                        }

                        // search for test sequence
                        if (dll_version_compatible)
                        {
                            // Exported types are read once and reused for the options search
                            // below.
                            Type[] exportedTypes = m_dll_assembly.GetExportedTypes();
                            foreach (Type type in exportedTypes)
                            {
                                if (type.IsSubclassOf(typeof(aTestsequenceRoot)))
                                {
                                    try
                                    {
                                        string current_path;
                                        current_path = "";
                                        // The command line's sequence DLL option, or an empty
                                        // string, is handed to the root constructor as its path.
                                        if (cCommandLine.m_sequence_dll_option != null)
                                        {
                                            current_path = cCommandLine.m_sequence_dll_option;
                                        }

                                        m_dll_test_tree = new cObjectTree();
                                        // Creating the root fills the new m_dll_test_tree through
                                        // its constructor, which gets the path, the tree and a
                                        // one-element array holding the tree's child count plus
                                        // one. Only the first root type is used, and a throwing
                                        // constructor marks the DLL as unusable.
                                        aTestsequenceRoot test = m_dll_assembly.CreateInstance(type.ToString()
                                                                                , false
                                                                                , BindingFlags.Default
                                                                                , null
                                                                                , new object[] { current_path, m_dll_test_tree, new int[] { m_dll_test_tree.child_nodes.Count + 1 } }
                                                                                , null
                                                                                , new object[0]) as aTestsequenceRoot;
                                        sequence_version_compatible = true;
                                    }
                                    catch
                                    {
                                        sequence_version_compatible = false;
                                    }
                                    break;
                                }
                            }

                            // search for sequence options
                            if (sequence_version_compatible)
                            {
                                // The options list is reused if present and cleared, so reloading
                                // does not duplicate options. Every options class is asked, and
                                // one that fails is skipped without affecting the rest.
                                if (m_generic_options == null)
                                {
                                    m_generic_options = new List<aTestsequenceOptions.cOption>();
                                }
                                else
                                {
                                    m_generic_options.Clear();
                                }
                                foreach (Type type in exportedTypes)
                                {
                                    if (type.IsSubclassOf(typeof(aTestsequenceOptions)))
                                    {
                                        try
                                        {
                                            List<aTestsequenceOptions.cOption> options = (m_dll_assembly.CreateInstance(type.ToString()) as aTestsequenceOptions).GetOptionList();
                                            if (options != null && options.Count > 0)
                                            {
                                                m_generic_options.AddRange(options.ToArray());
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }

                        if (sequence_version_compatible)
                        {
                            // The finalize flag depends on whether the SHA-256 hash passes the
                            // compatibility check, not on the name and version.
                            m_dll_finalize = cCompatibility.IsDLLHashCompatible(m_dll_hash_sha);
                        }
                    }

                    // True only when a sequence root was created; a failed version check or a
                    // missing root returns false even though the assembly was loaded.
                    return sequence_version_compatible;
                }
                return false;
            }

            /// <summary>
            /// Drops the reference to the assembly and forces a garbage collection; it returns true
            /// in every case.
            /// </summary>
            public bool UnloadDLL()
            {
                if (this.m_dll_assembly != null)
                {
                    this.m_dll_assembly = null;
                    GC.Collect();
                }
                return true;
            }

            /// <summary>
            /// Name and version separated by a space, the same prefix used in the sequence
            /// identifiers that FindAndSelectViewTree matches.
            /// </summary>
            public override string ToString()
            {
                return this.m_dll_name + " " + this.m_dll_version;
            }

            /// <summary>
            /// Passes additional data to the sequence in the first top-level node of this DLL's
            /// tree. An empty tree or content without a sequence is caught, and the data is then
            /// dropped.
            /// </summary>
            public void AdditionalDataCallback(string additional_data)
            {
                if (m_dll_test_tree != null && additional_data != null)
                {
                    aTestsequence test = null;
                    try
                    {
                        test = (m_dll_test_tree.child_nodes[0].content as object[])[0] as aTestsequence;
                    }
                    catch
                    {
                        test = null;
                    }

                    if (test != null)
                    {
                        
                        test.AdditionalDataCallback(additional_data);
                    }
                }
            }
        }
    }
}
