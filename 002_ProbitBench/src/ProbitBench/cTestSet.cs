/*
 * Groups recorded test runs by the shared run parameters they were made under, and answers how
 * many logical units each test part usually had. A cTestSet holds one cTestParameters record and a
 * list of cTest entries, and each cTest keeps its cTestResult history sorted newest first. Callers
 * build a set from a time element, then feed it tests through AddTestFromTimeElement or
 * AddTestFromTestsequence, which reuse an existing cTest whenever Equals matches.
 * CalculateExpectedNumberOfUnitsOfAllLatestResults must run before GetExpectedNumberOfUnits,
 * because the lookup only reads the per-part histograms that the calculation builds. The string
 * properties show the parameters in a property grid and supply the text for the ToString report
 * formats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using SupportLibrary.PropertyGrid;


namespace ProbitBench
{
    namespace Navigator
    {
        /// <summary>
        /// Equality of a set depends only on its parameters, not on its tests, so two sets with
        /// different test lists still compare equal when their run parameters match.
        /// </summary>
        class cTestSet
        {
            /// <summary>
            /// Public and replaced outright by GetCopy; the DUT and environment properties below
            /// read it without a null check, so it must never be set to null.
            /// </summary>
            public cTestParameters m_test_parameters = new cTestParameters();
            /// <summary>
            /// Entries are matched by part, chapter and name, so the add methods keep at most one
            /// cTest for each identity that Equals recognises; null entries are tolerated and
            /// skipped by every loop here except GetCopy.
            /// </summary>
            public List<cTest> m_test_list = new List<cTest>();
            /// <summary>
            /// Derived data: one histogram per test part, rebuilt from scratch by
            /// CalculateExpectedNumberOfUnitsOfAllLatestResults and not carried over by GetCopy, so
            /// it is empty on any new or copied set until that method runs.
            /// </summary>
            private List<cExpectedNumberOfLogicalUnits> m_expected_number_of_units_list = new List<cExpectedNumberOfLogicalUnits>();

            /// <summary>
            /// Private so that sets are built only through CreateEmpty, CreateFromTimeElement or
            /// GetCopy.
            /// </summary>
            private cTestSet()
            {
            }

            /// <summary>
            /// The parameters are all null here, so the display properties report "n.a." until the
            /// fields are filled.
            /// </summary>
            public static cTestSet CreateEmpty()
            {
                return new cTestSet();
            }

            /// <summary>
            /// The element is read only for run parameters; the test it describes is not added, so
            /// the caller still has to call AddTestFromTimeElement for it.
            /// </summary>
            public static cTestSet CreateFromTimeElement(ProbitConstants.TimeElement.cTimeElement test)
            {
                cTestSet ret = new cTestSet();

                ret.m_test_parameters.SetByTimeElement(test);

                return ret;
            }

            /// <summary>
            /// Accepts three kinds of argument and always compares parameters through
            /// cTestParameters.Equals; any other type, or null, gives false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj != null)
                {
                    // An exact type match is used, so a time element is turned into a fresh
                    // parameter record and compared field by field against this set's parameters.
                    if (obj.GetType() == typeof(ProbitConstants.TimeElement.cTimeElement))
                    {
                        cTestParameters cmp = new cTestParameters();
                        cmp.SetByTimeElement((ProbitConstants.TimeElement.cTimeElement)obj);

                        return cmp.Equals(m_test_parameters);
                    }
                    else
                        if (obj.GetType() == typeof(cTestParameters))
                    {
                        // A bare parameter record is compared directly, which lets callers test
                        // membership without building a whole set.
                        return ((cTestParameters)obj).Equals(m_test_parameters);
                    }
                    else
                        if (obj.GetType() == typeof(cTestSet))
                    {
                        // Another set with null parameters never matches, because execution falls
                        // through to the final return false.
                        if (((cTestSet)obj).m_test_parameters != null)
                            return ((cTestSet)obj).m_test_parameters.Equals(m_test_parameters);
                    }
                }

                return false;
            }

            /// <summary>
            /// Hashing is by reference while Equals compares by content, so two sets that are equal
            /// by content can still land in different buckets of a hash-based collection.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Finds the existing test with the same part, chapter and name as the element, or
            /// creates and appends one, and then hands it the result. A null test_result still
            /// registers the test but adds no result entry.
            /// </summary>
            public void AddTestFromTimeElement(ProbitConstants.TimeElement.cTimeElement test, ProbitConstants.TimeElement.cTimeElement? test_result, string file_name)
            {
                cTest cmpTest = null;
                // The loop stops at the first match, so if duplicates ever got into the list, only
                // the earliest one receives new results.
                for (int i = 0; i < m_test_list.Count && cmpTest == null; i++)
                {
                    if (m_test_list[i] != null)
                    {
                        if (m_test_list[i].Equals(test))
                        {
                            cmpTest = m_test_list[i];
                        }
                    }
                }

                // A new test gets its identity from the same element that carries its result, so
                // the later Equals lookups find it again.
                if (cmpTest == null)
                {
                    cmpTest = cTest.CreateFromTimeElement(test);
                    m_test_list.Add(cmpTest);
                }

                // The result is always added to the test that was found or just created, never to
                // a second copy.
                cmpTest.AddTestResultFromTimeElement(test, test_result, file_name);
            }

            /// <summary>
            /// Registers a test from a test sequence without any result, so the test shows up in
            /// the list before it has ever run; it is a no-op when an equal test is already
            /// present.
            /// </summary>
            public void AddTestFromTestsequence(GeneralInterfaces.aTestsequence test)
            {
                cTest cmpTest = null;
                for (int i = 0; i < m_test_list.Count && cmpTest == null; i++)
                {
                    if (m_test_list[i] != null)
                    {
                        if (m_test_list[i].Equals(test))
                        {
                            cmpTest = m_test_list[i];
                        }
                    }
                }

                if (cmpTest == null)
                {
                    cmpTest = cTest.CreateFromTestsequence(test);
                    m_test_list.Add(cmpTest);
                }
            }

            /// <summary>
            /// Copies result histories from another set into the tests here that have the same
            /// identity. Tests found only in the other set are not added, and tests here with no
            /// counterpart keep their own results; a null set does nothing.
            /// </summary>
            public void ReplaceTestResults(cTestSet set)
            {
                if (set != null)
                {
                    for (int i = 0; i < m_test_list.Count; i++)
                    {
                        cTest cmpTest = m_test_list[i];
                        if (cmpTest != null)
                        {
                            // Every matching counterpart triggers a full replace, so if the other
                            // set held two equal tests, the last one in its list decides the final
                            // results.
                            foreach (cTest cmpTestSet in set.m_test_list)
                            {
                                if (cmpTest.Equals(cmpTestSet))
                                {
                                    cmpTest.ReplaceTestResults(cmpTestSet);
                                }
                            }
                        }
                    }
                }
            }

            public override string ToString()
            {
                return m_test_parameters.ToString();
            }

            /// <summary>
            /// Builds a multi-line report block. A null type is treated as 0, and any type other
            /// than 0, 1 or 2 falls back to the one-line DUT summary from ToString().
            /// </summary>
            public string ToString(int? report_type)
            {
                // After this line report_type always has a value, so the HasValue test that
                // follows is always true.
                if (!report_type.HasValue) report_type = 0;
                if (report_type.HasValue)
                {
                    switch (report_type.Value)
                    {
                        case 0:
                            {
                                string txt = "";
                                txt += "DUT name: " + DUTName + "\r\n";
                                txt += "DUT version: " + DUTVersion + "\r\n";
                                txt += "DUT manufacturer: " + DUTManufacturer + "\r\n";
                                txt += "DUT comment: " + DUTComment + "\r\n";
                                txt += "Program: " + Program + "\r\n";
                                txt += "Hardware: " + Hardware + "\r\n";
                                txt += "Used test sequence set: " + UsedDLL + "\r\n";
                                txt += "Default test conditions: " + DefaultConfig + "\r\n";
                                txt += "Used physical parameters: " + UsedPhysicalParameters + "\r\n";
                                txt += "Used registration relevant options: " + UsedRegistrationRelevantOptions + "\r\n";
                                return txt;
                            }
                        // Same fields as type 0, but label and value are separated by a tab, so
                        // the lines paste into a spreadsheet as two columns.
                        case 1:
                            {
                                string txt = "";
                                txt += "DUT name\t" + DUTName + "\r\n";
                                txt += "DUT version\t" + DUTVersion + "\r\n";
                                txt += "DUT manufacturer\t" + DUTManufacturer + "\r\n";
                                txt += "DUT comment\t" + DUTComment + "\r\n";
                                txt += "Program\t" + Program + "\r\n";
                                txt += "Hardware\t" + Hardware + "\r\n";
                                txt += "Used test sequence set\t" + UsedDLL + "\r\n";
                                txt += "Default test conditions\t" + DefaultConfig + "\r\n";
                                txt += "Used physical parameters\t" + UsedPhysicalParameters + "\r\n";
                                txt += "Used registration relevant options\t" + UsedRegistrationRelevantOptions + "\r\n";
                                return txt;
                            }
                        // Like type 0, but the default-conditions and physical-parameter lines are
                        // left out.
                        case 2:
                            {
                                string txt = "";
                                txt += "DUT name: " + DUTName + "\r\n";
                                txt += "DUT version: " + DUTVersion + "\r\n";
                                txt += "DUT manufacturer: " + DUTManufacturer + "\r\n";
                                txt += "DUT comment: " + DUTComment + "\r\n";
                                txt += "Program: " + Program + "\r\n";
                                txt += "Hardware: " + Hardware + "\r\n";
                                txt += "Used test sequence set: " + UsedDLL + "\r\n";
                                txt += "Used registration relevant options: " + UsedRegistrationRelevantOptions + "\r\n";
                                return txt;
                            }
                    }
                }

                // Reached only for report types outside 0–2, for example 5, which gives "name /
                // version / manufacturer / comment" or "unknown".
                return ToString();
            }

            /// <summary>
            /// Makes an independent set whose parameters and, unless parameters_only is set, tests
            /// and results are copied member by member, so later edits to either set do not affect
            /// the other.
            /// </summary>
            public cTestSet GetCopy(bool parameters_only)
            {
                cTestSet ret = new cTestSet();

                // Strings are immutable and the remaining fields are value types, so the
                // field-by-field copy in cTestParameters.GetCopy fully separates the two records.
                ret.m_test_parameters = m_test_parameters.GetCopy();
                // With parameters_only the copy has no tests, which suits a template that later
                // gets its own results added or replaced.
                if (!parameters_only)
                {
                    foreach (cTest test in m_test_list)
                    {
                        ret.m_test_list.Add(test.GetCopy());
                    }
                }

                return ret;
            }

            /// <summary>
            /// Collects, in test-list order, the file name of each test's newest result; tests with
            /// no results are skipped, and two tests fed from the same file give that name twice.
            /// </summary>
            public List<string> GetLatestResultFileList()
            {
                List<string> ret = new List<string>();

                foreach (cTest cmpTest in m_test_list)
                {
                    if (cmpTest != null)
                    {
                        if (cmpTest.LatestResult != null)
                        {
                            ret.Add(cmpTest.LatestResult.m_file_name);
                        }
                    }
                }

                return ret;
            }

            /// <summary>
            /// Rebuilds one unit-count histogram per test part from each test's latest result. Each
            /// non-null test goes into the first group whose part equals its own, and the first
            /// test of a new part opens a new group; for example, tests in parts "A", "B", "A"
            /// produce two groups, with "A" holding two tests.
            /// </summary>
            public void CalculateExpectedNumberOfUnitsOfAllLatestResults()
            {
                if (m_expected_number_of_units_list == null)
                {
                    m_expected_number_of_units_list = new List<cExpectedNumberOfLogicalUnits>();
                }
                else
                {
                    m_expected_number_of_units_list.Clear();
                }
                // The group list is searched linearly for every test, so the cost grows with the
                // number of tests times the number of distinct parts.
                foreach (cTest test in m_test_list)
                {
                    if (test != null)
                    {
                        bool isAdded = false;
                        // AddTest returns true whenever the part matches, even if the test's
                        // result was not counted, so the search stops at the right group instead
                        // of opening a duplicate one.
                        foreach (cExpectedNumberOfLogicalUnits cmp in m_expected_number_of_units_list)
                        {
                            if (cmp != null)
                            {
                                if (cmp.AddTest(test))
                                {
                                    isAdded = true;
                                    break;
                                }
                            }
                        }
                        // Counting for the first test of a part happens through the same AddTest
                        // call, so the new group and the existing ones apply the same
                        // conducted-result and unit-range rules.
                        if (!isAdded)
                        {
                            cExpectedNumberOfLogicalUnits newOne = new cExpectedNumberOfLogicalUnits(test.m_test_part);
                            newOne.AddTest(test);
                            m_expected_number_of_units_list.Add(newOne);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the most frequent unit count for the test's part, or null when the test is
            /// null, no histogram exists for its part, or that histogram holds no counts. It only
            /// gives current answers after CalculateExpectedNumberOfUnitsOfAllLatestResults has
            /// run.
            /// </summary>
            public int? GetExpectedNumberOfUnits(cTest test)
            {
                if (test == null) return null;
                if (m_expected_number_of_units_list == null) return null;
                foreach (cExpectedNumberOfLogicalUnits cmp in m_expected_number_of_units_list)
                {
                    if (cmp != null)
                    {
                        if (cmp.Equals(test))
                        {
                            return cmp.ExpectedNumberOfLogicalUnits;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Each display property reads straight from m_test_parameters and shows "n.a." for a
            /// missing value, and its setter discards assigned values, so property-grid edits never
            /// change the stored parameters.
            /// </summary>
            [DisplayName("Name"), Category("1. DUT"), Description("Name of the DUT")]
            public string DUTName
            {
                get
                {
                    if (m_test_parameters.m_dut_name != null)
                        return m_test_parameters.m_dut_name;
                    else
                        return "n.a.";
                }

                // The empty setter lets the property grid show the property as editable while the
                // value stays tied to the parameter record.
                set
                {
                }
            }

            [DisplayName("Version"), Category("1. DUT"), Description("Version of the DUT")]
            public string DUTVersion
            {
                get
                {
                    if (m_test_parameters.m_dut_version != null)
                        return m_test_parameters.m_dut_version;
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            [DisplayName("Manufacturer"), Category("1. DUT"), Description("Manufacturer of the DUT")]
            public string DUTManufacturer
            {
                get
                {
                    if (m_test_parameters.m_dut_manufacturer != null)
                        return m_test_parameters.m_dut_manufacturer;
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            [DisplayName("Comment"), Category("1. DUT"), Description("Additional comment on this DUT")]
            public string DUTComment
            {
                get
                {
                    if (m_test_parameters.m_dut_comment != null)
                        return m_test_parameters.m_dut_comment;
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            /// <summary>
            /// Needs both program name and version and otherwise shows "n.a."; the development info
            /// is optional, so name "Tool", version "2.0" and dev info "beta" give "Tool V2.0 -
            /// beta".
            /// </summary>
            [DisplayName("Program"), Category("2. Test environment"), Description("Program used for this test set")]
            public string Program
            {
                get
                {
                    string ret = "";
                    if (m_test_parameters.m_program_name != null)
                        ret += m_test_parameters.m_program_name;
                    else
                        return "n.a.";

                    if (m_test_parameters.m_program_version != null)
                        ret += " V" + m_test_parameters.m_program_version;
                    else
                        return "n.a.";

                    // An empty development string is treated like a missing one, so no trailing "
                    // - " is added.
                    if (!string.IsNullOrEmpty(m_test_parameters.m_program_dev_info))
                        ret += " - " + m_test_parameters.m_program_dev_info;

                    return ret;
                }

                set
                {
                }
            }

            /// <summary>
            /// Needs hardware name, firmware version and hardware ID, with firmware dev info
            /// optional; name "Box", firmware "1.4", dev info "rc" and ID 7 give "Box V1.4 - rc /
            /// #7".
            /// </summary>
            [DisplayName("Hardware"), Category("2. Test environment"), Description("Hardware used for this test set")]
            public string Hardware
            {
                get
                {
                    string ret = "";
                    if (m_test_parameters.m_hw_name != null)
                        ret += m_test_parameters.m_hw_name;
                    else
                        return "n.a.";

                    if (m_test_parameters.m_firmware_version != null)
                        ret += " V" + m_test_parameters.m_firmware_version;
                    else
                        return "n.a.";

                    if (!string.IsNullOrEmpty(m_test_parameters.m_firmware_dev_info))
                        ret += " - " + m_test_parameters.m_firmware_dev_info;

                    // A missing ID discards the text built so far and returns "n.a.", even when
                    // name and firmware are known.
                    if (m_test_parameters.m_hw_id.HasValue)
                        ret += " / #" + m_test_parameters.m_hw_id.ToString();
                    else
                        return "n.a.";

                    return ret;
                }

                set
                {
                }
            }

            /// <summary>
            /// Shows the test sequence set name and version, for example "SetA 1.0"; the hash is
            /// appended only when extended info is switched on through cCommandLine.
            /// </summary>
            [DisplayName("Test sequence set"), Category("2. Test environment"), Description("Test sequence set used for this test set")]
            public string UsedDLL
            {
                get
                {
                    string ret = "";
                    if (m_test_parameters.m_dll_name != null)
                        ret += m_test_parameters.m_dll_name;
                    else
                        return "n.a.";

                    if (m_test_parameters.m_dll_version != null)
                        ret += " " + m_test_parameters.m_dll_version;
                    else
                        return "n.a.";

                    // The hash is shown as " / n.a." when it is missing, so the field layout stays
                    // the same whether or not a hash was recorded.
                    if (cCommandLine.m_navigator_show_extended_info)
                    {
                        if (m_test_parameters.m_dll_hash != null)
                            ret += " / " + m_test_parameters.m_dll_hash;
                        else
                            ret += " / n.a.";
                    }

                    return ret;
                }

                set
                {
                }
            }

            /// <summary>
            /// The edition is a double, so its text follows double.ToString with the current
            /// culture; a decimal value such as 2.1 can be written with a comma on some machines.
            /// </summary>
            [DisplayName("Used edition"), Category("3. Test parameters"), Description("Edition used for this test set")]
            public string UsedEdition
            {
                get
                {
                    if (m_test_parameters.m_used_edition.HasValue)
                        return m_test_parameters.m_used_edition.ToString();
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            [DisplayName("Used DALI interface"), Category("3. Test parameters"), Description("DALI interface used for this test set")]
            public string UsedDALIInterface
            {
                get
                {
                    if (m_test_parameters.m_used_dali_interface != null)
                        return m_test_parameters.m_used_dali_interface.ToString();
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            /// <summary>
            /// The bool? cast is safe here because HasValue was checked first; the yes/no text
            /// comes from cPropertyGrid.cYesNo.
            /// </summary>
            [DisplayName("\"Break on error\" used?"), Category("3. Test parameters"), Description("Break on error feature used for this test set")]
            public string UsedBreakOnError
            {
                get
                {
                    if (m_test_parameters.m_used_break_on_error.HasValue)
                        return cPropertyGrid.cYesNo.GetItem((bool)m_test_parameters.m_used_break_on_error);
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            [DisplayName("\"Developer mode\" used?"), Category("3. Test parameters"), Description("Developer mode feature used for this test set")]
            public string UsedDeveloperMode
            {
                get
                {
                    if (m_test_parameters.m_used_developer_mode.HasValue)
                        return cPropertyGrid.cYesNo.GetItem((bool)m_test_parameters.m_used_developer_mode);
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            [DisplayName("Default test conditions used?"), Category("3. Test parameters"), Description("Default test conditions used for this test set")]
            public string DefaultConfig
            {
                get
                {
                    if (m_test_parameters.m_default_config.HasValue)
                        return cPropertyGrid.cYesNo.GetItem((bool)m_test_parameters.m_default_config);
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            /// <summary>
            /// Lists the electrical test conditions in a fixed order: BPS voltage, low voltage, BPS
            /// current limit, rise time, fall time. For example, 16, 3.3, 250, 10 and 12 give "16V
            /// / 3.3V / 250mA / 10µs / 12µs".
            /// </summary>
            [DisplayName("Physical parameters"), Category("3. Test parameters"), Description("Physical parameters used for this test set")]
            public string UsedPhysicalParameters
            {
                get
                {
                    string ret = "";
                    // The detailed list appears only when default conditions were explicitly not
                    // used; an unknown flag shows "n.a." and a true flag shows "default", whatever
                    // the stored values are.
                    if (!m_test_parameters.m_default_config.HasValue)
                        ret += "n.a.";
                    else
                        if (m_test_parameters.m_default_config.Value)
                        ret += "default";
                    else
                    {
                        // Every slot is always written, with "n.a." filling in for a missing
                        // value, so a reader can tell the values apart by their position.
                        if (m_test_parameters.m_bps_voltage.HasValue)
                            ret += m_test_parameters.m_bps_voltage.ToString() + "V";
                        else
                            ret += "n.a.";
                        if (m_test_parameters.m_low_voltage.HasValue)
                            ret += " / " + m_test_parameters.m_low_voltage.ToString() + "V";
                        else
                            ret += " / n.a.";
                        if (m_test_parameters.m_bps_current_limit.HasValue)
                            ret += " / " + m_test_parameters.m_bps_current_limit.ToString() + "mA";
                        else
                            ret += " / n.a.";
                        if (m_test_parameters.m_rise_time.HasValue)
                            ret += " / " + m_test_parameters.m_rise_time.ToString() + "µs";
                        else
                            ret += " / n.a.";
                        if (m_test_parameters.m_fall_time.HasValue)
                            ret += " / " + m_test_parameters.m_fall_time.ToString() + "µs";
                        else
                            ret += " / n.a.";
                    }

                    return ret;
                }

                set
                {
                }
            }

            /// <summary>
            /// The options string is shown exactly as stored, with no formatting or splitting.
            /// </summary>
            [DisplayName("Registration relevant options"), Category("3. Test parameters"), Description("Registration relevant options used for this test set")]
            public string UsedRegistrationRelevantOptions
            {
                get
                {
                    if (m_test_parameters.m_used_registration_relevant_options != null)
                        return m_test_parameters.m_used_registration_relevant_options;
                    else
                        return "n.a.";
                }

                set
                {
                }
            }

            /// <summary>
            /// Flat record of the run context read from a time element: program, hardware,
            /// firmware, DUT identity, test sequence set and test conditions. Null means the value
            /// was not found; its Equals decides which runs count as the same test set.
            /// </summary>
            internal class cTestParameters
            {
                public string m_program_name = null;
                public string m_program_version = null;
                public string m_program_dev_info = null;
                public string m_hw_name = null;
                public ushort? m_hw_id = null;
                public string m_firmware_version = null;
                public string m_firmware_dev_info = null;
                public string m_dll_name = null;
                public string m_dll_version = null;
                public string m_dll_hash = null;
                public double? m_used_edition = null;
                public string m_used_dali_interface = null;
                public bool? m_used_break_on_error = null;
                public bool? m_used_developer_mode = null;
                public bool? m_default_config = null;
                public double? m_bps_voltage = null;
                public double? m_bps_current_limit = null;
                public double? m_low_voltage = null;
                public byte? m_rise_time = null;
                public byte? m_fall_time = null;
                public string m_dut_name = null;
                public string m_dut_manufacturer = null;
                public string m_dut_version = null;
                public string m_dut_comment = null;
                public string m_used_registration_relevant_options = null;

                /// <summary>
                /// Compares field by field with a lifted comparison on the nullable members, so
                /// null matches only null. Some fields are exempt: the DLL version and hash are
                /// skipped under the cCommandLine verification switches, and the five electrical
                /// values are skipped when default conditions apply.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj != null)
                    {
                        if (obj.GetType() == typeof(cTestParameters))
                        {
                            cTestParameters cmp = (cTestParameters)obj;
                            // The electrical values are checked against this record's default flag
                            // only, but the default flags of both records must already be equal,
                            // so the exemption always applies to both records together.
                            if ((cmp.m_program_name == m_program_name) &&
                                (cmp.m_program_version == m_program_version) &&
                                (cmp.m_program_dev_info == m_program_dev_info) &&
                                (cmp.m_hw_name == m_hw_name) &&
                                (((int?)cmp.m_hw_id) == ((int?)m_hw_id)) &&
                                (cmp.m_firmware_version == m_firmware_version) &&
                                (cmp.m_firmware_dev_info == m_firmware_dev_info) &&
                                (cmp.m_dll_name == m_dll_name) &&
                                ((cmp.m_dll_version == m_dll_version) || (cCommandLine.m_navigator_verification_dll_name_only)) &&
                                ((cmp.m_dll_hash == m_dll_hash) || (cCommandLine.m_navigator_verification_dll_name_only) || (cCommandLine.m_navigator_verification_dll_name_and_version_only)) &&
                                (cmp.m_used_edition == m_used_edition) &&
                                (cmp.m_used_dali_interface == m_used_dali_interface) &&
                                (cmp.m_used_break_on_error == m_used_break_on_error) &&
                                (cmp.m_used_developer_mode == m_used_developer_mode) &&
                                (cmp.m_default_config == m_default_config) &&
                                ((cmp.m_bps_voltage == m_bps_voltage) || (m_default_config == true)) &&
                                ((cmp.m_bps_current_limit == m_bps_current_limit) || (m_default_config == true)) &&
                                ((cmp.m_low_voltage == m_low_voltage) || (m_default_config == true)) &&
                                (((int?)cmp.m_rise_time) == ((int?)m_rise_time) || (m_default_config == true)) &&
                                (((int?)cmp.m_fall_time) == ((int?)m_fall_time) || (m_default_config == true)) &&
                                (cmp.m_dut_name == m_dut_name) &&
                                (cmp.m_dut_manufacturer == m_dut_manufacturer) &&
                                (cmp.m_dut_version == m_dut_version) &&
                                (cmp.m_dut_comment == m_dut_comment) &&
                                (cmp.m_used_registration_relevant_options == m_used_registration_relevant_options))
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                }

                /// <summary>
                /// Like the set, hashing is by reference and does not follow the content-based
                /// Equals.
                /// </summary>
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }

                /// <summary>
                /// Resets every field and then reads each one from the element by its label, so a
                /// value missing from the element stays null instead of keeping data from an
                /// earlier call.
                /// </summary>
                public void SetByTimeElement(ProbitConstants.TimeElement.cTimeElement test)
                {
                    // The string fields below are also passed as out arguments, which GetData must
                    // assign, so their value after a failed lookup is whatever GetData leaves
                    // there.
                    m_program_name = null;
                    m_program_version = null;
                    m_program_dev_info = null;
                    m_hw_name = null;
                    m_hw_id = null;
                    m_firmware_version = null;
                    m_firmware_dev_info = null;
                    m_dll_name = null;
                    m_dll_version = null;
                    m_dll_hash = null;
                    m_used_edition = null;
                    m_used_dali_interface = null;
                    m_used_break_on_error = null;
                    m_used_developer_mode = null;
                    m_default_config = null;
                    m_bps_voltage = null;
                    m_bps_current_limit = null;
                    m_low_voltage = null;
                    m_rise_time = null;
                    m_fall_time = null;
                    m_dut_name = null;
                    m_dut_manufacturer = null;
                    m_dut_version = null;
                    m_dut_comment = null;
                    m_used_registration_relevant_options = null;

                    // Labels must match the element's data names exactly as written here; a
                    // misspelt label leaves that field unread.
                    test.GetData<string>("Program name", out m_program_name);
                    test.GetData<string>("Program version", out m_program_version);
                    test.GetData<string>("Program development information", out m_program_dev_info);
                    test.GetData<string>("Hardware name", out m_hw_name);
                    // Value types go through a local and are stored only when GetData reports
                    // success, so a missing ID stays null rather than becoming 0.
                    ushort data = 0;
                    if (test.GetData<ushort>("Hardware ID", out data))
                    {
                        m_hw_id = data;
                    }
                    test.GetData<string>("Firmware version", out m_firmware_version);
                    test.GetData<string>("Firmware development information", out m_firmware_dev_info);
                    test.GetData<string>("DLL name", out m_dll_name);
                    test.GetData<string>("DLL version", out m_dll_version);
                    test.GetData<string>("DLL hash", out m_dll_hash);

                    // When only a combined "DLL version" string exists, the name is recovered from
                    // it. A string of at least 8 characters is split at its last space: "SetA
                    // 1.2.3" gives name "SetA" and version "1.2.3".
                    if (m_dll_name == null && m_dll_version != null)
                    {
                        // Shorter strings, such as "V1.0", are not split; the whole string becomes
                        // the name and the version keeps the same text.
                        if (m_dll_version.Length >= 8)
                        {
                            // The last space is used so that names with spaces inside them stay
                            // whole: "My Set 2.0" gives name "My Set" and version "2.0".
                            int number_of_space = m_dll_version.LastIndexOf(" ");
                            if (number_of_space >= 0)
                            {
                                m_dll_name = m_dll_version.Substring(0, number_of_space);
                                m_dll_version = m_dll_version.Substring(number_of_space + 1);
                            }
                            else
                            {
                                m_dll_name = m_dll_version;
                            }
                        }
                        else
                        {
                            // Here name and version end up identical, so version comparisons in
                            // Equals still work on the full original text.
                            m_dll_name = m_dll_version;
                        }
                    }

                    // Nullable values follow the same pattern: a local receives the data and the
                    // field is set only when GetData returns true.
                    double d_data = 0.0d;
                    if (test.GetData<double>("Used edition", out d_data))
                    {
                        m_used_edition = d_data;
                    }
                    string s_data = null;
                    if (test.GetData<string>("Used DALI interface", out s_data))
                    {
                        m_used_dali_interface = s_data;
                    }
                    bool b_data = false;
                    if (test.GetData<bool>("Used break on error", out b_data))
                    {
                        m_used_break_on_error = b_data;
                    }
                    b_data = false;
                    if (test.GetData<bool>("Used developer mode", out b_data))
                    {
                        m_used_developer_mode = b_data;
                    }
                    b_data = false;
                    if (test.GetData<bool>("Default config", out b_data))
                    {
                        m_default_config = b_data;
                    }
                    d_data = 0.0;
                    d_data = 0.0d;
                    // The voltages and current limit are read as double, so the element must hold
                    // them with that type for GetData to succeed.
                    if (test.GetData<double>("BPS voltage", out d_data))
                    {
                        m_bps_voltage = d_data;
                    }
                    d_data = 0.0d;
                    if (test.GetData<double>("BPS current limit", out d_data))
                    {
                        m_bps_current_limit = d_data;
                    }
                    d_data = 0.0d;
                    if (test.GetData<double>("Low voltage", out d_data))
                    {
                        m_low_voltage = d_data;
                    }
                    // Rise and fall times are bytes, so only values from 0 to 255 can be stored.
                    byte byte_data = 0;
                    if (test.GetData<byte>("Rise time", out byte_data))
                    {
                        m_rise_time = byte_data;
                    }
                    byte_data = 0;
                    if (test.GetData<byte>("Fall time", out byte_data))
                    {
                        m_fall_time = byte_data;
                    }
                    // The DUT fields are read last and feed both the DUT display properties and
                    // the one-line ToString summary.
                    test.GetData<string>("DUT name", out m_dut_name);
                    test.GetData<string>("DUT manufacturer", out m_dut_manufacturer);
                    test.GetData<string>("DUT version", out m_dut_version);
                    test.GetData<string>("DUT comment", out m_dut_comment);
                    test.GetData<string>("Used registration relevant options", out m_used_registration_relevant_options);
                }

                /// <summary>
                /// The summary needs all four DUT fields; if any one is null it returns "unknown"
                /// rather than a partial line.
                /// </summary>
                public override string ToString()
                {
                    if (m_dut_name != null && m_dut_version != null && m_dut_manufacturer != null && m_dut_comment != null)
                    {
                        return m_dut_name + " / " + m_dut_version + " / " + m_dut_manufacturer + " / " + m_dut_comment;
                    }
                    else
                    {
                        return "unknown";
                    }
                }

                /// <summary>
                /// Field-by-field copy; strings are shared, which is harmless because they cannot
                /// be changed in place.
                /// </summary>
                public cTestParameters GetCopy()
                {
                    cTestParameters ret = new cTestParameters();
                    ret.m_program_name = m_program_name;
                    ret.m_program_version = m_program_version;
                    ret.m_program_dev_info = m_program_dev_info;
                    ret.m_hw_name = m_hw_name;
                    ret.m_hw_id = m_hw_id;
                    ret.m_firmware_version = m_firmware_version;
                    ret.m_firmware_dev_info = m_firmware_dev_info;
                    ret.m_dll_name = m_dll_name;
                    ret.m_dll_version = m_dll_version;
                    ret.m_dll_hash = m_dll_hash;
                    ret.m_used_edition = m_used_edition;
                    ret.m_used_dali_interface = m_used_dali_interface;
                    ret.m_used_break_on_error = m_used_break_on_error;
                    ret.m_used_developer_mode = m_used_developer_mode;
                    ret.m_default_config = m_default_config;
                    ret.m_bps_voltage = m_bps_voltage;
                    ret.m_bps_current_limit = m_bps_current_limit;
                    ret.m_low_voltage = m_low_voltage;
                    ret.m_rise_time = m_rise_time;
                    ret.m_fall_time = m_fall_time;
                    ret.m_dut_name = m_dut_name;
                    ret.m_dut_manufacturer = m_dut_manufacturer;
                    ret.m_dut_version = m_dut_version;
                    ret.m_dut_comment = m_dut_comment;
                    ret.m_used_registration_relevant_options = m_used_registration_relevant_options;
                    return ret;
                }
            }

            /// <summary>
            /// One test identified by part, chapter and name, together with all of its recorded
            /// results. The identity is what Equals compares, and m_test_results is kept sorted
            /// with the newest scope time first.
            /// </summary>
            internal class cTest
            {
                public string m_test_part = null;
                public string m_test_chapter = null;
                public string m_test_name = null;

                /// <summary>
                /// The display name leaves out the part, so tests from different parts can share a
                /// Name and still be different tests under Equals.
                /// </summary>
                public string Name
                {
                    get
                    {
                        return m_test_chapter + " " + m_test_name;
                    }
                }

                /// <summary>
                /// Scans every non-null result for the greatest scope time instead of trusting the
                /// sort order; on a tie the first such result in the list wins. Returns null when
                /// there are no results.
                /// </summary>
                public cTestResult LatestResult
                {
                    get
                    {
                        cTestResult ret = null;
                        for(int i = 0;i < m_test_results.Count; i++)
                        {
                            if(m_test_results[i] != null)
                            {
                                if(ret == null)
                                {
                                    ret = m_test_results[i];
                                }
                                else
                                {
                                    // A strict less-than keeps the earlier entry when two results
                                    // have the same scope time.
                                    if(ret.m_test_scope_time < m_test_results[i].m_test_scope_time)
                                    {
                                        ret = m_test_results[i];
                                    }
                                }
                            }
                        }
                        return ret;
                    }
                }
                /// <summary>
                /// Public and can be edited directly; the add, replace and copy methods sort it
                /// again after every change.
                /// </summary>
                public List<cTestResult> m_test_results = new List<cTestResult>();

                /// <summary>
                /// Private so that tests are made only through the factory methods or GetCopy,
                /// which set the identity fields.
                /// </summary>
                private cTest()
                {
                }

                /// <summary>
                /// Reads only the identity fields; results are added separately through
                /// AddTestResultFromTimeElement.
                /// </summary>
                public static cTest CreateFromTimeElement(ProbitConstants.TimeElement.cTimeElement test)
                {
                    cTest ret = new cTest();

                    ret.SetByTimeElement(test);

                    return ret;
                }

                /// <summary>
                /// The new test has no results, so LatestResult is null for it until results are
                /// added or replaced in.
                /// </summary>
                public static cTest CreateFromTestsequence(GeneralInterfaces.aTestsequence test)
                {
                    cTest ret = new cTest();

                    ret.SetByTestsequence(test);

                    return ret;
                }

                /// <summary>
                /// Private, and also used by Equals to turn a time element into a temporary test
                /// for comparison.
                /// </summary>
                private void SetByTimeElement(ProbitConstants.TimeElement.cTimeElement test)
                {
                    m_test_part = null;
                    m_test_chapter = null;
                    m_test_name = null;

                    test.GetData<string>("Part", out m_test_part);
                    test.GetData<string>("Chapter", out m_test_chapter);
                    test.GetData<string>("Name", out m_test_name);
                }

                /// <summary>
                /// A null sequence, or one that returns no information, leaves all three identity
                /// fields null.
                /// </summary>
                private void SetByTestsequence(GeneralInterfaces.aTestsequence test)
                {
                    m_test_name = null;
                    m_test_chapter = null;
                    m_test_part = null;
                    if (test != null)
                    {
                        string[] res;
                        res = test.GetTestInformations();
                        // The information array is read at fixed positions 2, 3 and 4 for part,
                        // chapter and name, so it needs at least five entries; a shorter array
                        // throws IndexOutOfRangeException.
                        if (res != null)
                        {
                            m_test_part = res[2];
                            m_test_chapter = res[3];
                            m_test_name = res[4];
                        }
                    }
                }

                /// <summary>
                /// Compares identities as the text "part chapter name", built by joining the three
                /// fields with single spaces. A null field becomes an empty segment, so part "A",
                /// chapter "4.1" and name "X" give "A 4.1 X".
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj != null)
                    {
                        // A time element is first turned into a temporary test and then compared
                        // through the cTest branch below.
                        if (obj.GetType() == typeof(ProbitConstants.TimeElement.cTimeElement))
                        {
                            cTest cmp = new cTest();
                            cmp.SetByTimeElement((ProbitConstants.TimeElement.cTimeElement)obj);
                            return cmp.Equals(this);
                        }
                        else
                            if (obj.GetType() == typeof(cTest))
                        {
                            // Both sides are built the same way, so two tests whose fields are all
                            // null compare equal, because both strings are "  ".
                            cTest cmp = (cTest)obj;
                            string s1 = cmp.m_test_part + " " + cmp.m_test_chapter + " " + cmp.m_test_name;
                            string s2 = m_test_part + " " + m_test_chapter + " " + m_test_name;

                            if (s1 == s2)
                                return true;
                        }
                        else
                            if (obj.GetType() == typeof(GeneralInterfaces.aTestsequence))
                        {
                            // The sequence supplies its own combined text through GetNameWithPart,
                            // which must follow the same "part chapter name" spacing to match.
                            GeneralInterfaces.aTestsequence cmp = (GeneralInterfaces.aTestsequence)obj;

                            string s1 = cmp.GetNameWithPart();
                            string s2 = m_test_part + " " + m_test_chapter + " " + m_test_name;

                            if (s1 == s2)
                                return true;
                        }
                    }

                    return false;
                }

                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }

                /// <summary>
                /// Adds one result built from both elements and re-sorts so the newest stays first;
                /// a null test_result adds nothing.
                /// </summary>
                public void AddTestResultFromTimeElement(ProbitConstants.TimeElement.cTimeElement test, ProbitConstants.TimeElement.cTimeElement? test_result, string file_name)
                {
                    // The test element provides the scope time and the result element provides the
                    // outcome, which is why both are passed on.
                    if (test_result.HasValue)
                    {
                        m_test_results.Add(cTestResult.CreateFromTimeElement(test, (ProbitConstants.TimeElement.cTimeElement)test_result, file_name));

                        // Sorting after each add keeps the list ordered at the cost of a full sort
                        // per insert.
                        m_test_results.Sort();
                    }
                }

                /// <summary>
                /// Replaces this test's whole history with copies of the other test's non-null
                /// results; a null argument leaves the history untouched.
                /// </summary>
                public void ReplaceTestResults(cTest test)
                {
                    if (test != null)
                    {
                        // Clearing comes first, so an other test with a null or empty list leaves
                        // this test with no results.
                        m_test_results.Clear();
                        if (test.m_test_results != null)
                        {
                            foreach (cTestResult result in test.m_test_results)
                            {
                                if (result != null)
                                {
                                    m_test_results.Add(result.GetCopy());
                                }
                            }
                        }
                        m_test_results.Sort();
                    }
                }

                /// <summary>
                /// Shows "part / chapter / name" and returns "unknown" unless all three are set.
                /// </summary>
                public override string ToString()
                {
                    if (m_test_part != null && m_test_chapter != null && m_test_name != null)
                    {
                        return m_test_part + " / " + m_test_chapter + " / " + m_test_name;
                    }
                    else
                    {
                        return "unknown";
                    }
                }

                /// <summary>
                /// Type 0 or null gives the one-line identity; type 1 adds indented error, warning
                /// and report references from the newest result; any other type falls back to the
                /// one-line form.
                /// </summary>
                public string ToString(int? report_type)
                {
                    if (!report_type.HasValue) report_type = 0;
                    if (report_type.HasValue)
                    {
                        switch (report_type.Value)
                        {
                            case 0:
                                {
                                    return ToString();
                                }
                            case 1:
                                {
                                    string ret = "";
                                    string pre_ref = "    ";
                                    // LatestResult rescans the list on each access, so the three
                                    // reads below scan it three times.
                                    if (LatestResult != null)
                                    {
                                        List<string> error_ref = LatestResult.m_error_references;
                                        List<string> warning_ref = LatestResult.m_warning_references;
                                        List<string> report_ref = LatestResult.m_report_references;

                                        if (error_ref != null)
                                        {
                                            foreach (string err in error_ref)
                                            {
                                                ret += "\r\n" + pre_ref + "Error reference: " + err;
                                            }
                                        }
                                        if (warning_ref != null)
                                        {
                                            foreach (string warn in warning_ref)
                                            {
                                                ret += "\r\n" + pre_ref + "Warning reference: " + warn;
                                            }
                                        }
                                        if (report_ref != null)
                                        {
                                            foreach (string rep in report_ref)
                                            {
                                                ret += "\r\n" + pre_ref + "Report reference: " + rep;
                                            }
                                        }
                                    }
                                    // Each reference starts on a new line with four spaces of
                                    // indent, so the identity line stays first and the references
                                    // group below it.
                                    return ToString() + ret;
                                }
                        }
                    }

                    return ToString();
                }

                /// <summary>
                /// Copies the identity and every result through cTestResult.GetCopy, so the new
                /// test shares no lists with this one.
                /// </summary>
                public cTest GetCopy()
                {
                    cTest ret = new cTest();

                    ret.m_test_name = m_test_name;
                    ret.m_test_chapter = m_test_chapter;
                    ret.m_test_part = m_test_part;
                    // Null results are not filtered here, unlike in ReplaceTestResults.
                    foreach (cTestResult result in m_test_results)
                    {
                        ret.m_test_results.Add(result.GetCopy());
                    }
                    ret.m_test_results.Sort();
                    return ret;
                }

                /// <summary>
                /// One recorded outcome of a test: its scope time, result state, unit information
                /// and reference texts. The reversed CompareTo orders lists newest first.
                /// </summary>
                internal class cTestResult : IComparable<cTestResult>
                {
                    public string m_file_name = null;
                    /// <summary>
                    /// The default value is the earliest DateTime possible, so a result whose scope
                    /// time could not be read sorts as the oldest.
                    /// </summary>
                    public DateTime m_test_scope_time = new DateTime();
                    /// <summary>
                    /// UNKNOWN until a readable "Result" entry is found.
                    /// </summary>
                    public SequenceWrapper.eTestResult m_test_result = SequenceWrapper.eTestResult.UNKNOWN;
                    public bool? m_all_units_tested = null;
                    /// <summary>
                    /// Feeds the expected-unit histogram; values outside 0–64 are ignored there.
                    /// </summary>
                    public int? m_number_of_available_units = null;
                    public List<string> m_error_references = new List<string>();
                    public List<string> m_warning_references = new List<string>();
                    public List<string> m_report_references = new List<string>();

                    private cTestResult()
                    {
                    }

                    public static cTestResult CreateFromTimeElement(ProbitConstants.TimeElement.cTimeElement test, ProbitConstants.TimeElement.cTimeElement test_result, string file_name)
                    {
                        cTestResult ret = new cTestResult();

                        ret.SetByTimeElement(test, test_result, file_name);

                        return ret;
                    }

                    /// <summary>
                    /// Resets every field first, so reuse never mixes old and new data. The scope
                    /// time comes from the test element, while the outcome, unit data and
                    /// references come from the result element.
                    /// </summary>
                    private void SetByTimeElement(ProbitConstants.TimeElement.cTimeElement test, ProbitConstants.TimeElement.cTimeElement test_result, string file_name)
                    {
                        m_file_name = file_name;
                        m_test_scope_time = new DateTime();
                        m_test_result = SequenceWrapper.eTestResult.UNKNOWN;
                        m_all_units_tested = null;
                        m_number_of_available_units = null;

                        m_error_references.Clear();
                        m_warning_references.Clear();
                        m_report_references.Clear();

                        // Receives the raw integer for the result state before it is turned into
                        // the enum.
                        int enum_value = 0;

                        // test information
                        string scope_time = null;
                        // Parsing is tried twice: first with the invariant culture, then with a
                        // format whose time separator is ".". If both fail, the scope time stays
                        // at its default.
                        if (test.GetData<string>("Test scope time", out scope_time))
                        {
                            bool invariantConvertionOk = false;
                            try
                            {
                                // Convert.ToDateTime throws on text it cannot parse, which is what
                                // sends control to the fallback.
                                m_test_scope_time = Convert.ToDateTime(scope_time, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                // The flag is set only when the invariant parse threw, and it is
                                // the sole trigger for the second attempt.
                                invariantConvertionOk = true;
                            }
                            if (invariantConvertionOk)
                            {
                                try
                                {
                                    // A new DateTimeFormatInfo starts from invariant settings;
                                    // changing only the time separator lets times written like
                                    // "14.05.30" parse.
                                    System.Globalization.DateTimeFormatInfo f = new System.Globalization.DateTimeFormatInfo();
                                    f.TimeSeparator = ".";
                                    m_test_scope_time = Convert.ToDateTime(scope_time, f);
                                }
                                catch
                                {
                                }
                            }
                        }

                        // test result information
                        if (test_result.GetData<int>("Result", out enum_value))
                        {
                            // The integer goes through cEnum.GetEnum with UNKNOWN as its fallback
                            // argument.
                            m_test_result = SupportLibrary.Enum.cEnum.GetEnum<SequenceWrapper.eTestResult>(enum_value, SequenceWrapper.eTestResult.UNKNOWN);
                        }
                        bool bool_ret = false;
                        if (test_result.GetData<bool>("All units tested", out bool_ret))
                        {
                            m_all_units_tested = bool_ret;
                        }
                        // The -1 start value is never stored; the field is set only when GetData
                        // succeeds.
                        int int_ret = -1;
                        if (test_result.GetData<int>("Number of available units", out int_ret))
                        {
                            m_number_of_available_units = int_ret;
                        }

                        // additional data
                        if (test_result.m_data != null && test_result.m_data.Count > 0)
                        {
                            // Every entry is checked against all three names, and names are
                            // compared case-insensitively, so "error REFERENCE" is also collected.
                            foreach (ProbitConstants.TimeElement.sData data in test_result.m_data)
                            {
                                // Several entries may share a name, and each one adds another
                                // reference, keeping the element's order.
                                if ("Error reference".Equals(data.m_name, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Only string payloads are kept; a reference stored with any
                                    // other type is left out.
                                    if (data.m_data.GetType() == typeof(string))
                                    {
                                        m_error_references.Add((string)data.m_data);
                                    }
                                }
                                if ("Warning reference".Equals(data.m_name, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (data.m_data.GetType() == typeof(string))
                                    {
                                        m_warning_references.Add((string)data.m_data);
                                    }
                                }
                                if ("Report reference".Equals(data.m_name, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (data.m_data.GetType() == typeof(string))
                                    {
                                        m_report_references.Add((string)data.m_data);
                                    }
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Maps each result state to a short lower-case label; any state not listed
                    /// here gives "unknown", which is different from the "unknown / missing" label
                    /// used for UNKNOWN.
                    /// </summary>
                    public override string ToString()
                    {
                        switch (m_test_result)
                        {
                            case SequenceWrapper.eTestResult.UNKNOWN:
                                {
                                    return "unknown / missing";
                                }
                            case SequenceWrapper.eTestResult.SKIPPED_PASSED:
                                {
                                    return "skipped passed";
                                }
                            case SequenceWrapper.eTestResult.SKIPPED_FAILED:
                                {
                                    return "skipped failed";
                                }
                            case SequenceWrapper.eTestResult.REPLACED_PASSED:
                                {
                                    return "replaced passed";
                                }
                            case SequenceWrapper.eTestResult.REPLACED_FAILED:
                                {
                                    return "replaced failed";
                                }
                            case SequenceWrapper.eTestResult.PASSED:
                                {
                                    return "passed";
                                }
                            case SequenceWrapper.eTestResult.FAILED:
                                {
                                    return "failed";
                                }
                            case SequenceWrapper.eTestResult.ABORTED:
                                {
                                    return "aborted";
                                }
                            case SequenceWrapper.eTestResult.UNKNOWN_ABORT:
                                {
                                    return "unknown / aborted";
                                }
                            case SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_PASSED:
                                {
                                    return "insufficent specified passed";
                                }
                            case SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED:
                                {
                                    return "insufficent specified failed";
                                }
                            case SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE:
                                {
                                    return "incompatible hardware";
                                }
                            default:
                                {
                                    return "unknown";
                                }
                        }
                    }

                    /// <summary>
                    /// The date is formatted with the invariant culture, so the output is the same
                    /// on every machine; the result label follows after ": ".
                    /// </summary>
                    public string ToString(string date_string_format)
                    {
                        return m_test_scope_time.ToString(date_string_format, CultureInfo.InvariantCulture) + ": " + ToString();
                    }

                    /// <summary>
                    /// Scalars are copied and each reference list is rebuilt entry by entry, so the
                    /// copy's lists are separate objects from this result's lists.
                    /// </summary>
                    public cTestResult GetCopy()
                    {
                        cTestResult ret = new cTestResult();
                        ret.m_file_name = m_file_name;
                        ret.m_test_scope_time = m_test_scope_time;
                        ret.m_test_result = m_test_result;
                        ret.m_all_units_tested = m_all_units_tested;
                        ret.m_number_of_available_units = m_number_of_available_units;
                        // The new object's lists start empty; clearing them first keeps the copy
                        // exact even if the constructor ever pre-filled them.
                        ret.m_error_references.Clear();
                        foreach (string err in m_error_references)
                        {
                            ret.m_error_references.Add(err);
                        }
                        ret.m_warning_references.Clear();
                        foreach (string warn in m_warning_references)
                        {
                            ret.m_warning_references.Add(warn);
                        }
                        ret.m_report_references.Clear();
                        foreach (string rep in m_report_references)
                        {
                            ret.m_report_references.Add(rep);
                        }

                        return ret;
                    }

                    /// <summary>
                    /// Only the four states listed here count as passed; any other state returns
                    /// false.
                    /// </summary>
                    public bool IsPassed()
                    {
                        return m_test_result == SequenceWrapper.eTestResult.INITIAL ||
                               m_test_result == SequenceWrapper.eTestResult.SKIPPED_PASSED ||
                               m_test_result == SequenceWrapper.eTestResult.REPLACED_PASSED ||
                               m_test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_PASSED;
                    }

                    /// <summary>
                    /// Besides outright failures, aborted runs, unknown states and incompatible
                    /// hardware all count as failed here.
                    /// </summary>
                    public bool IsFailed()
                    {
                        return m_test_result == SequenceWrapper.eTestResult.FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.ABORTED ||
                               m_test_result == SequenceWrapper.eTestResult.UNKNOWN_ABORT ||
                               m_test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE ||
                               m_test_result == SequenceWrapper.eTestResult.UNKNOWN;
                    }

                    /// <summary>
                    /// Conducted means passed by IsPassed, or failed while the test actually ran.
                    /// Aborted, unknown and incompatible-hardware results are failures but not
                    /// conducted, so AddTest ignores their unit counts.
                    /// </summary>
                    public bool IsConducted()
                    {
                        if (IsPassed())
                        {
                            return true;
                        }
                        return m_test_result == SequenceWrapper.eTestResult.FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                               m_test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED;
                    }

                    // sorts from youngest (first) to oldest (last).
                    int IComparable<cTestSet.cTest.cTestResult>.CompareTo(cTestSet.cTest.cTestResult other)
                    {
                        // Negating the time comparison reverses the order, giving newest first.
                        // List.Sort is not stable, so results with the same scope time may swap
                        // places between sorts.
                        return -1 * m_test_scope_time.CompareTo(other.m_test_scope_time);
                    }
                }
            }

            /// <summary>
            /// A histogram of how many conducted latest results reported each unit count, for one
            /// test part. Equals matches by part, and ExpectedNumberOfLogicalUnits returns the most
            /// frequent count.
            /// </summary>
            internal class cExpectedNumberOfLogicalUnits
            {
                public string m_test_part = null;
                /// <summary>
                /// Counts above this limit, and negative counts, are not recorded at all.
                /// </summary>
                private const int MAX_NUMBER_OF_UNITS = 64;
                /// <summary>
                /// Has one bin per unit count from 0 to 64, which needs MAX_NUMBER_OF_UNITS + 1
                /// entries; the value stored in bin i is how many tests reported i units.
                /// </summary>
                private int[] m_number_of_tests__of_a_specific_number_of_units = new int[MAX_NUMBER_OF_UNITS + 1];

                private cExpectedNumberOfLogicalUnits()
                {
                    Init();
                }

                public cExpectedNumberOfLogicalUnits(string test_part)
                {
                    m_test_part = test_part;
                    Init();
                }


                /// <summary>
                /// Matches a part name given as a string, another histogram, or a test;
                /// string.Equals treats two nulls as equal, so tests with no part share one group.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj != null)
                    {
                        // Exact type checks are used, so only these three argument types can ever
                        // match.
                        if (obj.GetType() == typeof(string))
                        {
                            return string.Equals(m_test_part, (string)obj);
                        }
                        else
                            if (obj.GetType() == typeof(cExpectedNumberOfLogicalUnits))
                        {
                            return string.Equals(m_test_part, ((cExpectedNumberOfLogicalUnits)obj).m_test_part);
                        }
                        else
                            if (obj.GetType() == typeof(cTest))
                        {
                            return string.Equals(m_test_part, ((cTest)obj).m_test_part);
                        }
                    }

                    return false;
                }

                /// <summary>
                /// Zeroes every bin; the constructors call it, and calling it again throws away all
                /// counts gathered so far.
                /// </summary>
                public void Init()
                {
                    for (int i = 0; i <= MAX_NUMBER_OF_UNITS; i++)
                    {
                        m_number_of_tests__of_a_specific_number_of_units[i] = 0;
                    }
                }

                /// <summary>
                /// Returns whether the test belongs to this part. The test's unit count is recorded
                /// only when its latest result exists, is conducted, and reports a unit count from
                /// 0 to 64.
                /// </summary>
                public bool AddTest(cTest test)
                {
                    // The part is checked first, so a test from another part changes nothing and
                    // returns false, which lets the caller try the next group.
                    if (this.Equals(test))
                    {
                        cTest.cTestResult testResult = test.LatestResult;
                        if (testResult != null)
                        {
                            // Results that did not run, such as aborted ones, are kept out so that
                            // they cannot skew the expected count.
                            if (testResult.IsConducted())
                            {
                                if (testResult.m_number_of_available_units != null)
                                {
                                    // The range check guards the array index; for example, 65 or
                                    // -1 would fall outside the 65 bins.
                                    if ((testResult.m_number_of_available_units >= 0) && (testResult.m_number_of_available_units <= MAX_NUMBER_OF_UNITS))
                                    {
                                        m_number_of_tests__of_a_specific_number_of_units[(int)testResult.m_number_of_available_units]++;
                                    }
                                    else
                                    {
                                        // number of units are bigger than the supported maximum. do nothing.
                                    }
                                }
                                else
                                {
                                    // no number of units available. do nothing.
                                }
                            }
                            else
                            {
                                // not conducted. do nothing.
                            }
                        }
                        else
                        {
                            // no latest result. do nothing.
                        }

                        // True even when nothing was counted, because the return value reports
                        // membership in the part, not whether a count was added.
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Returns the unit count with the most tests, or null when every bin is zero. On a
                /// tie the smallest count wins: bins 2→3, 4→3, 8→1 give 2.
                /// </summary>
                public int? ExpectedNumberOfLogicalUnits
                {
                    get
                    {
                        int? ret = null;

                        for (int i = 0; i <= MAX_NUMBER_OF_UNITS; i++)
                        {
                            if (m_number_of_tests__of_a_specific_number_of_units[i] > 0)
                            {
                                if (ret == null)
                                {
                                    ret = i;
                                }
                                else
                                {
                                    // Only a strictly greater bin replaces the current best, which
                                    // is what makes ties go to the lower unit count.
                                    if (m_number_of_tests__of_a_specific_number_of_units[i] > m_number_of_tests__of_a_specific_number_of_units[(int)ret])
                                    {
                                        ret = i;
                                    }
                                }
                            }
                        }

                        return ret;
                    }
                }
            }
        }
    }
}
