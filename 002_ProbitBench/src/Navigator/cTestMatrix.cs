/*
 * Builds test sets from a result log by scanning its raw bytes for TEST_OPENING and TEST_CLOSING
 * tags instead of parsing the whole document. ImportFile reads the file in windows of
 * SEARCH_WINDOWS_SIZE bytes. It turns each matching tag into a cTimeElement through cTagNode and
 * cTimeElement.FromNode, collecting them in file order. A second pass pairs each opening with the
 * closing that follows it and files the pair into m_test_sets. A set is found or created there by
 * comparing its test parameters with the element. With fast_lookup only an opening near the start
 * and a closing near the end are read.
 */
namespace Navigator
{
    using ProbitConstants.Tag;
    using ProbitConstants.TimeElement;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class cTestMatrix
    {
        // VARIABLES
        const UInt64 SEARCH_WINDOWS_SIZE = 8192;
        public List<cTestSet> m_test_sets = new List<cTestSet>();
        private bool m_abort_reading = false;

        // TAGS
        static string TEST_OPENING = Defines.eSequenceEventTag.TEST_OPENING.ToString();
        static string TEST_CLOSING = Defines.eSequenceEventTag.TEST_CLOSING.ToString();

        /// <summary>
        /// Passed as the filter to cTagNode and matched case-insensitively against each parsed
        /// node's tag name.
        /// </summary>
        private string[] m_test_matrix_search_strings = new string[2] {
            TEST_OPENING,
            TEST_CLOSING
        };

        // CONSTRUCTOR
        public cTestMatrix()
        {

        }

        // IMPORT FUNCTIONS
        public void ImportFile(string filename, bool fast_lookup)
        {
            // NODES
            List<cTimeElement> node_list = new List<cTimeElement>();

            // OPEN READER
            StreamReader sr = null;
            try
            {
                // A file that cannot be opened leaves sr null, so nothing is read and no sets are
                // added.
                sr = new System.IO.StreamReader(filename);
            }
            catch
            {
                sr = null;
            }

            // validate
            if (sr != null)
            {

                UInt64 length = Convert.ToUInt64(sr.BaseStream.Length);
                UInt64 current_pos = 0;
                UInt64 search_pos = 0;

                if (fast_lookup == true)
                {
                    // SEARCH EVERY FIRST UAS / TEST
                    bool uas_opening_saved = false;
                    // Fast path: finds the first "<TEST_OPENING" within the first window, then
                    // parses the node starting at that offset.
                    if (SearchForNodeBegin(sr, TEST_OPENING, SEARCH_WINDOWS_SIZE, 0, ref search_pos) == true)
                    {
                        UInt64 search_pos2 = 0;
                        cTagNode node = null;
                        if (SearchForNextNode(sr, SEARCH_WINDOWS_SIZE, search_pos, ref search_pos2, ref node) == true)
                        {
                            if (node.m_tag_name.Equals(TEST_OPENING, StringComparison.InvariantCultureIgnoreCase) == true)
                            {
                                // ADD IF IT IS A SESSION
                                int err_code = 0;
                                cTimeElement time_el = new cTimeElement();
                                // Only an opening that FromNode converts with error code 0 is
                                // kept, and the closing search below runs only then.
                                if ((cTimeElement.FromNode(node, out time_el, out err_code) == true) && (err_code == 0))
                                {
                                    node_list.Add(time_el);
                                    uas_opening_saved = true;
                                }
                            }
                        }
                    }
                    // SEARCH LAST UAS / TEST
                    if (uas_opening_saved == true)
                    {
                        // Start position is measured from the end, so a 20000-byte file is read
                        // from 11808. The first "<TEST_CLOSING" within those final bytes is used,
                        // which need not be the last one in the file.
                        if (SearchForNodeBegin(sr, TEST_CLOSING, SEARCH_WINDOWS_SIZE, SEARCH_WINDOWS_SIZE, ref search_pos, true) == true)
                        {
                            UInt64 search_pos2 = 0;
                            cTagNode node = null;
                            if (SearchForNextNode(sr, SEARCH_WINDOWS_SIZE, search_pos, ref search_pos2, ref node) == true)
                            {
                                if (node.m_tag_name.Equals(TEST_CLOSING, StringComparison.InvariantCultureIgnoreCase) == true)
                                {
                                    // ADD IF IT IS A SESSION
                                    int err_code = 0;
                                    cTimeElement time_el = new cTimeElement();
                                    if ((cTimeElement.FromNode(node, out time_el, out err_code) == true) && (err_code == 0))
                                    {
                                        node_list.Add(time_el);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // SEARCH XML START 
                    if (SearchForNodeBegin(sr, "XML", SEARCH_WINDOWS_SIZE, 0, ref search_pos) == true)
                    {
                        // Full path: parsing starts one byte past the "<XML" found in the first
                        // window; a file without it in that window yields no elements.
                        current_pos = search_pos + 1;

                        UInt64 search_pos2 = current_pos;
                        cTagNode node = null;

                        // SEARCH FOR EACH SESSION
                        bool end_reached = false;
                        bool found_start = true;
                        if (found_start == true)
                        {
                            end_reached = false;
                            UInt64 pos = search_pos2;

                            int err_code = 0;
                            cTimeElement time_el = new cTimeElement();

                            // WHILE NOT END REACHED
                            while ((end_reached == false) && (m_abort_reading == false))
                            {
                                // Each pass parses the next filtered node from pos, and
                                // search_pos2 receives where it ended. The next pass starts one
                                // byte after that, and the loop stops at the first window where no
                                // node can be parsed.
                                if (SearchForNextNode(sr, SEARCH_WINDOWS_SIZE, pos, ref search_pos2, ref node) == true)
                                {
                                    // FIND ONE TEST MATRIX TAG
                                    bool found = false;
                                    foreach (string search_string in m_test_matrix_search_strings)
                                    {
                                        if (node.m_tag_name.Equals(search_string, StringComparison.InvariantCultureIgnoreCase) == true)
                                        {
                                            found = true;
                                        }
                                    }
                                    // Only opening and closing tags that FromNode converts with
                                    // error code 0 are kept.
                                    if (found == true)
                                    {
                                        // ADD IF IT IS A SESSION
                                        if ((cTimeElement.FromNode(node, out time_el, out err_code) == true) && (err_code == 0))
                                        {
                                            node_list.Add(time_el);
                                        }
                                    }

                                    // SET NEXT READ POS
                                    pos = search_pos2 + 1;
                                }
                                else
                                {
                                    end_reached = true;
                                }
                            }
                        }
                    }
                }

                // CLOSE READER
                sr.Close();
            }

            // ADD RESULTS
            bool lastwas = true;
            {
                // Pairing pass. While lastwas is true an opening is awaited, and closings seen
                // then are dropped. After an opening, a closing completes the pair with its
                // result, while another opening leaves the previous test without a result. For O1
                // C1 O2 O3 C3 this records O1 with C1's result, O2 without a result and O3 with
                // C3's.
                cTimeElement last_el = new cTimeElement();
                {
                    cTimeElement el = new cTimeElement();
                    for (int i = 0; i < node_list.Count; i++)
                    {
                        if (lastwas == true)
                        {
                            if (((Defines.eSequenceEventTag)node_list[i].GetTag()) == Defines.eSequenceEventTag.TEST_OPENING)
                            {
                                last_el = node_list[i];
                                // The test is registered before its result is known, so an
                                // unclosed test still appears. AddTestWithResults later finds this
                                // same entry and only adds the result.
                                AddTestWithoutResults(last_el);
                                lastwas = false;
                            }
                        }
                        else
                        {
                            if (((Defines.eSequenceEventTag)node_list[i].GetTag()) == Defines.eSequenceEventTag.TEST_CLOSING)
                            {
                                el = node_list[i];
                                AddTestWithResults(last_el, el);
                                lastwas = true;
                            }
                            else
                            {
                                last_el = node_list[i];
                                AddTestWithoutResults(last_el);
                                lastwas = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first set whose parameters equal those read from the element, creating and
        /// appending one if none matches. It then registers the test there with no result.
        /// </summary>
        private void AddTestWithoutResults(cTimeElement test_element)
        {
            // SEARCH FOR TEST SET
            cTestSet test_set = null;
            for (int i = 0; (i < m_test_sets.Count) && (test_set == null); i++)
            {
                if (m_test_sets[i] != null)
                {
                    if (m_test_sets[i].Equals(test_element) == true)
                    {
                        test_set = m_test_sets[i];
                    }
                }
            }

            // CREATE NEW TEST SET
            if (test_set == null)
            {
                test_set = cTestSet.CreateFromTimeElement(test_element);
                m_test_sets.Add(test_set);
            }

            // ADD ELEMENT
            test_set.AddTestInfo(test_element, null);
        }

        /// <summary>
        /// Same set lookup as AddTestWithoutResults; the result element is then added to the test's
        /// result list.
        /// </summary>
        private void AddTestWithResults(cTimeElement test_element, cTimeElement test_result_element)
        {
            // SEARCH FOR TEST SET
            cTestSet test_set = null;
            for (int i = 0; (i < m_test_sets.Count) && (test_set == null); i++)
            {
                if (m_test_sets[i] != null)
                {
                    if (m_test_sets[i].Equals(test_element) == true)
                    {
                        test_set = m_test_sets[i];
                    }
                }
            }

            // CREATE NEW TEST SET
            if (test_set == null)
            {
                test_set = cTestSet.CreateFromTimeElement(test_element);
                m_test_sets.Add(test_set);
            }

            // ADD ELEMENT
            test_set.AddTestInfo(test_element, test_result_element);
        }

        // FOR USE
        private bool SearchForNodeBegin(StreamReader sr, string tag_name, UInt64 search_window, UInt64 start_pos, ref UInt64 found_pos)
        {
            return SearchForNodeBegin(sr, tag_name, search_window, start_pos, ref found_pos, false);
        }
        /// <summary>
        /// Seeks to start_pos, or with seek_from_end to start_pos bytes before the end, then reads
        /// one window. It decodes the window as ASCII, which gives one character per byte, so the
        /// index of "&lt;" plus tag_name is also its byte offset from the read position. found_pos
        /// is written only on success.
        /// </summary>
        private bool SearchForNodeBegin(StreamReader sr, string tag_name, UInt64 search_window, UInt64 start_pos, ref UInt64 found_pos, bool seek_from_end)
        {
            if (sr != null)
            {
                // SET READ POS
                if (seek_from_end == true)
                {
                    try
                    {
                        // Example: length 5000 and start_pos 8192 give -3192, clamped to 0, so the
                        // whole file is read from the start.
                        Int64 tmp = Convert.ToInt64(sr.BaseStream.Length) - Convert.ToInt64(start_pos);
                        if (tmp < 0)
                        {
                            tmp = 0;
                        }
                        start_pos = Convert.ToUInt64(tmp);
                    }
                    catch
                    {
                        start_pos = 0;
                    }
                }
                sr.BaseStream.Seek(Convert.ToInt64(start_pos), System.IO.SeekOrigin.Begin);

                string s = "";
                try
                {
                    byte[] data = new byte[search_window];
                    Int32 readed = sr.BaseStream.Read(data, 0, Convert.ToInt32(search_window));
                    if (readed > 0)
                    {
                        s = Encoding.ASCII.GetString(data, 0, readed);
                    }
                }
                catch
                {
                    s = "";
                }

                // SEARCH FOR TAGS
                int tag_pos = s.IndexOf("<" + tag_name);
                if (tag_pos >= 0)
                {
                    // Absolute byte offset of the '<'.
                    found_pos = start_pos + Convert.ToUInt64(tag_pos);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses one node from a window starting at start_pos. The window text goes by ref to
        /// CreateTagNodeFilter, and the amount it shrank is taken as the characters consumed. With
        /// one character per byte, node_end_pos is start_pos plus that amount; 8192 characters with
        /// 7000 left give start_pos + 1192.
        /// </summary>
        private bool SearchForNextNode(StreamReader sr, UInt64 search_window, UInt64 start_pos, ref UInt64 node_end_pos, ref cTagNode node)
        {
            if (sr != null)
            {
                // SET READ POS
                sr.BaseStream.Seek(Convert.ToInt64(start_pos), System.IO.SeekOrigin.Begin);

                string s = "";
                try
                {
                    byte[] data = new byte[search_window];
                    Int32 readed = sr.BaseStream.Read(data, 0, Convert.ToInt32(search_window));
                    if (readed > 0)
                    {
                        s = Encoding.ASCII.GetString(data, 0, readed);
                    }
                }
                catch
                {
                    s = "";
                }

                UInt64 length_start = Convert.ToUInt64(s.Length);

                // TRY TO CREATE ONE TAG
                node = cTagNode.CreateTagNodeFilter(ref s, m_test_matrix_search_strings);
                if (node != null)
                {
                    UInt64 length_end = Convert.ToUInt64(s.Length);
                    UInt64 length_diff = length_start - length_end;

                    node_end_pos = start_pos + length_diff;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces results in every stored set whose parameters equal the given set's, not only
        /// the first; a null argument changes nothing.
        /// </summary>
        public void ReplaceTestResults(cTestSet test_set)
        {
            if (test_set != null)
            {
                // SEARCH FOR SET
                for (int i = 0; i < m_test_sets.Count; i++)
                {
                    cTestSet set = m_test_sets[i];
                    if (set != null)
                    {
                        if (set.Equals(test_set))
                        {
                            set.ReplaceTestResults(test_set);
                        }
                    }
                }
            }
        }




    }

}
