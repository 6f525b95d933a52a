/*
 * Models tests and their recorded outcomes as read from time elements. cTestInfo identifies a test
 * by part, chapter and name, and keeps a list of cTestInfoResults, each a result code with a date.
 * Every method that adds results re-sorts that list so the newest result comes first, because
 * CompareTo negates the date comparison. Tests are built from a cTimeElement or an aTestsequence,
 * and Equals accepts either source so callers can find an existing entry before adding results to
 * it. Each stored result is a new object, so lists never share entries with their source.
 */
namespace Navigator
{
    using ProbitConstants.TimeElement;
    using SequencesDLLInterface.Sequences;
    using System;
    using System.Collections.Generic;
    using Wrapper;

    // INFORMATION ABOUT DONE TESTS WITH DONE TEST RESULTS
    public class cTestInfoResults : IComparable<cTestInfoResults>
    {
        // VARIABLES
        public eTestResult m_test_result = eTestResult.UNKNOWN;
        /// <summary>
        /// Holds default(DateTime), the minimum value, until a Date key is read, so such entries
        /// sort last in the newest-first order.
        /// </summary>
        public DateTime m_test_date = new DateTime();

        // ON A LEAVE -> SET BY XML_READER
        public void SetByTimeElement(cTimeElement test, cTimeElement test_result)
        {
            // CLEAR
            m_test_result = eTestResult.UNKNOWN;
            m_test_date = new DateTime();

            int tmp_test_result = 0;
            string tmp_test_date;

            // GET TEST RESULT
            if (test_result.GetData("Result", out tmp_test_result))
            {
                // The integer Result is mapped to eTestResult through cEnum.GetEnum, with UNKNOWN
                // given as the second argument.
                m_test_result = SupportLibrary.Enum.cEnum.GetEnum<eTestResult>(tmp_test_result, eTestResult.UNKNOWN);
            }
            // GET DATE
            if (test.GetData("Date", out tmp_test_date))
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // text it cannot read; by then the result code above is already set.
                m_test_date = Convert.ToDateTime(tmp_test_date);
            }
        }

        // FUNCTIONS
        public override string ToString()
        {
            // Any value not listed below falls through to the plain "unknown" at the end.
            switch (m_test_result)
            {
                case eTestResult.UNKNOWN:
                    return "unknown / missing";
                case eTestResult.UNKNOWN_ABORT:
                    return "unknown / aborted";
                case eTestResult.SKIPPED:
                    return "skipped";
                case eTestResult.REPLACED:
                    return "replaced";
                case eTestResult.PASSED:
                    return "passed";
                case eTestResult.FAILED:
                    return "failed";
                case eTestResult.ABORTED:
                    return "aborted";
                case eTestResult.INSUFFICIENT_SPECIFIED:
                    return "insufficent specified";
            }
            return "unknown";
        }

        public string ToString(string date_string)
        {
            // Prefixes the text with the date formatted by the given DateTime format string,
            // giving "<date>: passed" for a passed result.
            return m_test_date.ToString(date_string) + ": " + ToString();
        }

        public cTestInfoResults GetCopy()
        {
            // Both fields are value types, so the copy is fully independent.
            cTestInfoResults copy = new cTestInfoResults();
            copy.m_test_result = m_test_result;
            copy.m_test_date = m_test_date;
            return copy;
        }

        int IComparable<cTestInfoResults>.CompareTo(cTestInfoResults other)
        {
            // Negated so that List.Sort orders results newest to oldest: a later date compares as
            // smaller and comes first.
            return -m_test_date.CompareTo(other.m_test_date);
        }
    }


    // INFORMATION ABOUT A TEST
    public class cTestInfo
    {
        // VARIABLES
        public string m_test_part;
        public string m_test_chapter;
        public string m_test_name;
        public List<cTestInfoResults> m_test_info_results = new List<cTestInfoResults>();

        // INTERN
        private cTestInfo() { }

        /// <summary>
        /// Each branch tests the exact runtime type, so a derived type matches none and returns
        /// false. A cTimeElement is parsed into a temporary cTestInfo and compared field by field.
        /// An aTestsequence must match the three parts joined with single spaces, e.g. part "A",
        /// chapter "B" and name "C" must equal "A B C". Null fields compare equal to null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj.GetType() == typeof(cTimeElement))
                {
                    cTestInfo test_info = new cTestInfo();
                    test_info.SetByTimeElement((cTimeElement)obj);
                    return test_info.Equals(this);
                }
                else if (obj.GetType() == typeof(cTestInfo))
                {
                    cTestInfo find = (cTestInfo)obj;
                    if ((find.m_test_name == m_test_name) && (find.m_test_chapter == m_test_chapter) && (find.m_test_part == m_test_part))
                    {
                        return true;
                    }
                }
                else if (obj.GetType() == typeof(aTestsequence))
                {
                    aTestsequence sequence = (aTestsequence)obj;
                    string comp_string = sequence.GetNameWithPart();
                    if (comp_string == (m_test_part + " " + m_test_chapter + " " + m_test_name))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // ON A LEAVE, SESSION END -> SET BY XML_READER
        public void SetByTimeElement(cTimeElement test)
        {
            // CLEAR
            m_test_part = null;
            m_test_chapter = null;
            m_test_name = null;

            // GET FROM PARAMTER
            test.GetData("Part", out m_test_part);
            test.GetData("Chapter", out m_test_chapter);
            test.GetData("Name", out m_test_name);
        }

        // CREATE BY SEQUENCE FROM WRAPPER
        public void SetByTestsequence(aTestsequence test)
        {
            // CLEAR
            m_test_name = null;
            m_test_chapter = null;
            m_test_part = null;

            if (test != null)
            {
                // Indices 1 to 3 give part, chapter and name, so the array needs at least four
                // entries; index 0 is not used. A null sequence or null array leaves all three
                // fields null.
                string[] test_name = test.GetTestInformations();
                if (test_name != null)
                {
                    m_test_part = test_name[1];
                    m_test_chapter = test_name[2];
                    m_test_name = test_name[3];
                }
            }
            // WITHOUT RESULTS
        }


        // ADD NEW TEST RESULT
        public void AddTestResult(cTimeElement test, cTimeElement? test_result)
        {
            // A null result element stores nothing, so the test stays known but without a result.
            if (test_result != null)
            {
                cTestInfoResults info_result = new cTestInfoResults();
                info_result.SetByTimeElement(test, test_result.Value);

                m_test_info_results.Add(info_result);
                m_test_info_results.Sort();
            }
        }

        // ADD NEW TEST RESULT
        public void AddTestResult(cTestInfoResults test_result)
        {
            if (test_result != null)
            {
                // Stores a copy, so later changes to the caller's object do not reach this list.
                cTestInfoResults info_result = test_result.GetCopy();

                m_test_info_results.Add(info_result);
                m_test_info_results.Sort();
            }
        }

        /// <summary>
        /// Discards all current results and takes copies of the other test's results, skipping null
        /// entries; a null argument leaves the list unchanged. Identity is neither compared nor
        /// copied, so the caller must pick the matching test.
        /// </summary>
        public void ReplaceTestResults(cTestInfo info)
        {
            if (info != null)
            {
                // CLEAR
                m_test_info_results.Clear();

                // COPY
                if (info.m_test_info_results != null)
                {
                    foreach (cTestInfoResults result in info.m_test_info_results)
                    {
                        if (result != null)
                        {
                            m_test_info_results.Add(result.GetCopy());
                        }
                    }
                }

                // SORT
                m_test_info_results.Sort();
            }
        }

        public static cTestInfo CreateFromTimeElement(cTimeElement test)
        {
            cTestInfo info = new cTestInfo();
            info.SetByTimeElement(test);
            return info;
        }

        public static cTestInfo CreateFromTestsequence(aTestsequence test)
        {
            cTestInfo info = new cTestInfo();
            info.SetByTestsequence(test);
            return info;
        }

        /// <summary>
        /// Scans for the greatest date instead of taking index 0, so it holds even if the list is
        /// out of order. On equal dates the earlier entry wins, because only a strictly later date
        /// replaces it. Returns null for an empty list or one holding only nulls.
        /// </summary>
        public cTestInfoResults GetLatestResult()
        {
            cTestInfoResults ret = null;

            for (int i = 0; i < m_test_info_results.Count; i++)
            {
                if (m_test_info_results[i] != null)
                {
                    if (ret == null)
                    {
                        ret = m_test_info_results[i];
                    }
                    else if (ret.m_test_date < m_test_info_results[i].m_test_date)
                    {
                        ret = m_test_info_results[i];
                    }
                }
            }
            return ret;
        }

        public override string ToString()
        {
            try
            {
                // Null parts render as empty text, e.g. " / / name".
                return m_test_part + " / " + m_test_chapter + " / " + m_test_name;
            }
            catch { }
            return "unknown";
        }

        // COPY
        public cTestInfo GetCopy()
        {
            // Deep copy: each result is copied and the new list re-sorted.
            cTestInfo copy = new cTestInfo();
            copy.m_test_name = m_test_name;
            copy.m_test_chapter = m_test_chapter;
            copy.m_test_part = m_test_part;
            foreach (cTestInfoResults origin in m_test_info_results)
            {
                copy.m_test_info_results.Add(origin.GetCopy());
            }
            copy.m_test_info_results.Sort();

            return copy;
        }
    }


}
