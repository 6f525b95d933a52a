/*
 * Builds a collection of test sets by reading files for a script-test element and, after it, a
 * test-results element. When both are found in a file, the pair is filed under a matching test
 * set, which is created and appended if none matches. Matching relies on cTestSet.Equals, both
 * while importing and when ReplaceTestResults hands a set's results to the matching entries.
 * m_test_sets is the only shared state.
 */
using System.Collections.Generic;
using System.IO;

using ProbitConstants.TimeElement;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using eSequenceEventTag = ProbitConstants.Tag.Defines.eSequenceEventTag;


namespace ProbitBench.Navigator
{
    class cTestMatrix
    {
        /// <summary>
        /// Filled only by appending; nothing here removes entries, and both lookups skip null
        /// entries.
        /// </summary>
        public List<cTestSet> m_test_sets = new List<cTestSet>();


        public cTestMatrix()
        {
        }

        /// <summary>
        /// A null list does nothing, and a file that cannot be opened yields no pair and is skipped
        /// without error.
        /// </summary>
        public void ImportFiles(List<string> file_list)
        {
            if (file_list != null)
            {
                foreach (var full_name in file_list)
                {
                    // Holds at most two elements per file: the test element first, then its
                    // results element.
                    List<cTimeElement> test_read_result_pairs = new List<cTimeElement>();

                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(full_name, cGlobalApplication.UsedEncoder);
                    }
                    catch
                    {
                        sr = null;
                    }
                    if (sr != null)
                    {
                        int sr_reader_line_position = 0;

                        cTimeElement test_element = new cTimeElement();
                        // The test element counts only if it is found and the search reports
                        // position 6; otherwise the results search is not attempted at all.
                        if (cStreamReader.SearchElementFromStreamReader(sr, eSequenceEventTag.STPS_All_Script_Test.ToString(), false,
                                                                        ref test_element, ref sr_reader_line_position, false, false) &&
                            sr_reader_line_position == 6)
                        {
                            test_read_result_pairs.Add(test_element);

                            int result_reader_line_position = 0;
                            cTimeElement test_result_element = new cTimeElement();
                            // The results search uses its own position counter starting at 0 and
                            // has the same position-6 requirement, so a result is kept only after
                            // a test was kept.
                            if (cStreamReader.SearchElementFromStreamReader(sr, eSequenceEventTag.STPS_Test_Results.ToString(), true,
                                                                            ref test_result_element, ref result_reader_line_position, false, false) &&
                                result_reader_line_position == 6)
                            {
                                test_read_result_pairs.Add(test_result_element);
                            }
                        }

                        sr.Close();
                    }

                    // Pairs elements in order: a test is held until a results element follows it,
                    // and any other element replaces the pending test. With the list built above,
                    // this produces at most one pair per file.
                    bool expecting_test_now = true;
                    cTimeElement test_timeelement = new cTimeElement();
                    cTimeElement result_timeelement = new cTimeElement();
                    for (int i = 0; i < test_read_result_pairs.Count; i++)
                    {
                        if (expecting_test_now)
                        {
                            if ((eSequenceEventTag)test_read_result_pairs[i].GetTag() == eSequenceEventTag.STPS_All_Script_Test)
                            {
                                test_timeelement = test_read_result_pairs[i];
                                expecting_test_now = false;
                            }
                        }
                        else
                        {
                            if ((eSequenceEventTag)test_read_result_pairs[i].GetTag() == eSequenceEventTag.STPS_Test_Results)
                            {
                                result_timeelement = test_read_result_pairs[i];
                                // The file path is passed along with each completed pair.
                                AddTestWithResults(test_timeelement, result_timeelement, full_name);
                                expecting_test_now = true;
                            }
                            else
                            {
                                test_timeelement = test_read_result_pairs[i];
                                expecting_test_now = false;
                            }
                        }
                    }
                }
            }
        }

        private void AddTestWithResults(cTimeElement test_element, cTimeElement test_result_element, string file_name)
        {
            cTestSet test_set_to_add_into = null;

            // Stops at the first non-null set whose Equals accepts the test element, so the same
            // test read from several files lands in one set.
            for (int i = 0; i < m_test_sets.Count && test_set_to_add_into == null; i++)
            {
                if (m_test_sets[i] != null && m_test_sets[i].Equals(test_element))
                {
                    test_set_to_add_into = m_test_sets[i];
                }
            }
            if (test_set_to_add_into == null)
            {
                // New sets are appended, so the list keeps first-seen order.
                test_set_to_add_into = cTestSet.CreateFromTimeElement(test_element);
                m_test_sets.Add(test_set_to_add_into);
            }

            test_set_to_add_into.AddTestFromTimeElement(test_element, test_result_element, file_name);
        }

        public void ReplaceTestResults(cTestSet test_set)
        {
            if (test_set != null)
            {
                // Does not stop at the first match: every non-null set equal to test_set receives
                // the replacement, and a null argument does nothing.
                for (int i = 0; i < m_test_sets.Count; i++)
                {
                    cTestSet replacing_test_set = m_test_sets[i];
                    if (replacing_test_set != null && replacing_test_set.Equals(test_set))
                    {
                        replacing_test_set.ReplaceTestResults(test_set);
                    }
                }
            }
        }
    }
}
