/*
 * Compares a device's imported test results against a chosen test sequence set, shows the
 * comparison in three trees, and exports either a plain-text failed/missing report or a signed XML
 * registration file. The imported files become a test matrix. Checking a DUT test set rebuilds the
 * tree of matching sequence sets. Checking either tree rebuilds the result tree, which also
 * refills one shared cRegistrationValidation object with flags and counters. That object's
 * GetValidationStatus and GetToolTipInfo control the save button, its tooltip and the hint labels,
 * and WriteRegistrationFile later writes the same state to disk. The XML is written and closed
 * first, then hashed, and a signature comment is appended whose salt comes from per-test partial
 * hashes gathered while the XML was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitBench.ProbitFramework;
using ProbitBench.SequenceWrapper;
using ProbitBench.Sequences;
using ProbitConstants.TimeElement;
using PelvoLia.TriStateTreeView;
using SkinDesign;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.CheckBox;
using SkinDesign.PelvoLia.Form;
using SkinDesign.PelvoLia.PropertyGrid;
using SkinDesign.PelvoLia.StatusBar;
using SupportLibrary.ArrayConvert;
using SupportLibrary.Crypto;
using SupportLibrary.File;
using SupportLibrary.MessageBox;
using SupportLibrary.Time;
using SupportLibrary.Version;

namespace ProbitBench.Navigator
{
	/// <summary>
	/// A form with three tri-state trees (DUT test sets, candidate sequence sets, comparison
	/// result), a property grid for the checked DUT set, three hint labels and two save buttons.
	/// All tree contents come from the Build* methods below, which clear their tree and rebuild it
	/// from scratch each time.
	/// </summary>
	internal class cVerifyDialog : cForm
	{

        /// <summary>
        /// A list entry that pairs a Type with an optional display title. It is compared by type
        /// only and displays the title when one is set.
        /// </summary>
        private class cListItem
        {
            public Type m_type;
            public string m_title = "";

            public cListItem(Type type, string title)
            {
                m_type = type;
                m_title = title;
            }

            /// <summary>
            /// With an empty title it shows the type name after its first '+' and turns the
            /// remaining '+' into '.'. For example, "Ns.Outer+Inner+Leaf" gives "Inner.Leaf". A
            /// name without '+' is returned whole, because IndexOf returns -1 and the substring
            /// then starts at 0.
            /// </summary>
            public override string ToString()
            {
                if (m_title == "")
                {
                    if (m_type != null)
                    {
                        string temp = m_type.ToString();
                        return temp.Substring(temp.IndexOf("+") + 1).Replace("+", ".");
                    }
                    return "unknown";
                }
                return m_title;
            }

            /// <summary>
            /// Equal only when the other object is exactly cListItem (a subclass does not match)
            /// and both m_type values are equal; the title is ignored.
            /// </summary>
            public override bool Equals(object obj)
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

        /// <summary>
        /// Holds the outcome of the most recent comparison, which BuildCompareResultTree fills and
        /// the validation, tooltip and file-writing methods read. Flags that start true are cleared
        /// when any test breaks their rule. at_least_one_test_conducted starts false and is set by
        /// the first conducted test. The same instance also collects the signature salt while a
        /// registration file is being written.
        /// </summary>
        private class cRegistrationValidation
        {
            /// <summary>
            /// Written as the first "Version" element of every registration file.
            /// </summary>
            public const string REGISTRATION_PROTOCOL_VERSION = "1.1";
            /// <summary>
            /// Stays null until BuildCompareResultTree finishes a valid comparison, so
            /// GetValidationStatus fails until then.
            /// </summary>
            public cTestSet registration_test_set = null;
            public bool is_valid = false;
            public bool dll_hash_exist = false;
            public bool at_least_one_test_conducted = false;
            public bool all_tests_conducted = true;
            public bool all_tests_without_break_on_error_feature_tested = true;
            public bool all_tests_without_developer_mode_feature_tested = true;
            public bool all_tests_are_default_config = true;
            public List<string> registration_schemes = new List<string>();
            public List<DateTime> test_scope_times = new List<DateTime>();
            public bool all_latest_test_result_all_units_tested = true;
            public bool all_latest_test_result_has_same_unit_numbers = true;
            public bool all_latest_test_results_passed = true;
            public int number_of_tests = 0;
            public int number_of_failed_tests = 0;
            public int number_of_errors = 0;
            public int number_of_warnings = 0;
            public int number_of_reports = 0;
            /// <summary>
            /// Salt text built up during one WriteRegistrationFile call. GetXMLContent clears it,
            /// GetFileIndex appends one partial hash per test, WriteXML appends the start-node
            /// text, and WriteIndexXML consumes it and then clears it.
            /// </summary>
            private string m_index_temp = "";

            /// <summary>
            /// Resets every field to the same value as its initializer. It must stay in step with
            /// those initializers, because BuildCompareResultTree calls it before every rebuild and
            /// relies on these starting values.
            /// </summary>
            public void Init()
            {
                registration_test_set = null;
                is_valid = false;
                dll_hash_exist = false;
                at_least_one_test_conducted = false;
                all_tests_conducted = true;
                all_tests_without_break_on_error_feature_tested = true;
                all_tests_without_developer_mode_feature_tested = true;
                all_tests_are_default_config = true;
                registration_schemes.Clear();
                test_scope_times.Clear();
                all_latest_test_result_all_units_tested = true;
                all_latest_test_result_has_same_unit_numbers = true;
                all_latest_test_results_passed = true;
                number_of_tests = 0;
                number_of_failed_tests = 0;
                number_of_errors = 0;
                number_of_warnings = 0;
                number_of_reports = 0;
            }

            /// <summary>
            /// Runs the checks in a fixed order and returns false at the first one that fails. For
            /// versions, component 0 of the running program must not be lower than the test set's.
            /// Component 1 must be equal or exactly one higher. For example, a running program at
            /// x.5 accepts test sets from x.5 and x.4, but rejects x.3 (difference 2) and x.6
            /// (difference -1).
            /// </summary>
            public bool GetValidationStatus()
            {
                // Either relaxed-matching command-line flag blocks registration completely,
                // although BuildCompareTestSetSelectionTree uses the same flags to accept looser
                // sequence-set matches for viewing.
                if (cCommandLine.m_navigator_verification_dll_name_only)
                {
                    return false;
                }

                if (cCommandLine.m_navigator_verification_dll_name_and_version_only)
                {
                    return false;
                }

                if (!is_valid)
                {
                    return false;
                }

                if (!dll_hash_exist)
                {
                    return false;
                }

                if (registration_test_set == null)
                {
                    return false;
                }

                if (registration_test_set.m_test_parameters == null)
                {
                    return false;
                }

                // The hardware name must contain a fixed marker text, and the program name must
                // equal the fixed name exactly.
                if (!(registration_test_set.m_test_parameters.m_hw_name.Contains("ProbitLab")))
                {
                    return false;
                }

                if (registration_test_set.m_test_parameters.m_program_name != "ProbitBench")
                {
                    return false;
                }

                if (cVersion.GetVersionValue(cGlobalApplication.m_program_version, 0) - cVersion.GetVersionValue(registration_test_set.m_test_parameters.m_program_version, 0) < 0)
                {
                    return false;
                }

                if (cVersion.GetVersionValue(cGlobalApplication.m_program_version, 1) - cVersion.GetVersionValue(registration_test_set.m_test_parameters.m_program_version, 1) < 0)
                {
                    return false;
                }

                if (cVersion.GetVersionValue(cGlobalApplication.m_program_version, 1) - cVersion.GetVersionValue(registration_test_set.m_test_parameters.m_program_version, 1) > 1)
                {
                    return false;
                }

                // The final gate combines the per-test flags with the need for at least one
                // registration scheme and one recorded test scope time.
                if (!(at_least_one_test_conducted && all_tests_conducted && all_tests_without_break_on_error_feature_tested && all_tests_without_developer_mode_feature_tested && all_tests_are_default_config && all_latest_test_result_all_units_tested && all_latest_test_result_has_same_unit_numbers && registration_schemes.Count > 0 && test_scope_times.Count > 0))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Repeats GetValidationStatus check for check and returns the reason for the first one
            /// that fails, or "" when all pass. Any new rule added there needs a matching message
            /// here, so the tooltip, the hint label and the message box agree.
            /// </summary>
            public string GetToolTipInfo()
            {
                if (cCommandLine.m_navigator_verification_dll_name_only)
                {
                    return "\"verification_dll_name_only\" flag is enabled";
                }

                if (cCommandLine.m_navigator_verification_dll_name_and_version_only)
                {
                    return "\"verification_dll_name_and_version_only\" flag is enabled";
                }

                if (!is_valid)
                {
                    return "test sequence set not selected or not valid";
                }

                if (!dll_hash_exist)
                {
                    return "test sequence set not selected or not valid";
                }

                if (registration_test_set == null)
                {
                    return "test set not selected or not valid";
                }

                if (registration_test_set.m_test_parameters == null)
                {
                    return "test set not selected or not valid";
                }

                if (!(registration_test_set.m_test_parameters.m_hw_name.Contains("ProbitLab")))
                {
                    return "hardware used for selected test set is not supported";
                }

                if (registration_test_set.m_test_parameters.m_program_name != "ProbitBench")
                {
                    return "program used for selected test set is not the same as the current one";
                }

                if (cVersion.GetVersionValue(cGlobalApplication.m_program_version, 0) - cVersion.GetVersionValue(registration_test_set.m_test_parameters.m_program_version, 0) < 0)
                {
                    return "program version used for selected test set is newer as the current version";
                }

                if (cVersion.GetVersionValue(cGlobalApplication.m_program_version, 1) - cVersion.GetVersionValue(registration_test_set.m_test_parameters.m_program_version, 1) < 0)
                {
                    return "program version used for selected test set is newer as the current version";
                }

                if (cVersion.GetVersionValue(cGlobalApplication.m_program_version, 1) - cVersion.GetVersionValue(registration_test_set.m_test_parameters.m_program_version, 1) > 1)
                {
                    return "program version used for selected test set is too old for using it with the current version";
                }

                if (!(at_least_one_test_conducted && all_tests_conducted && all_tests_without_break_on_error_feature_tested && all_tests_without_developer_mode_feature_tested && all_tests_are_default_config && all_latest_test_result_all_units_tested && all_latest_test_result_has_same_unit_numbers && registration_schemes.Count > 0 && test_scope_times.Count > 0))
                {
                    // When no test was conducted, only that reason is returned. Otherwise every
                    // failing flag adds its own message, in a fixed order, each ending in a
                    // four-character separator.
                    if (!at_least_one_test_conducted)
                    {
                        return "no tests conducted";
                    }

                    string temp_string = "";

                    if (!all_tests_conducted)
                    {
                        temp_string += "at least one test not conducted, \r\n";
                    }

                    if (!all_tests_without_break_on_error_feature_tested)
                    {
                        temp_string += "at least one test conducted with break on error feature enabled, \r\n";
                    }

                    if (!all_tests_without_developer_mode_feature_tested)
                    {
                        temp_string += "at least one test conducted with developer mode feature enabled, \r\n";
                    }

                    if (!all_tests_are_default_config)
                    {
                        temp_string += "at least one test not conducted with default settings, \r\n";
                    }

                    if (!all_latest_test_result_all_units_tested)
                    {
                        temp_string += "at least one test not conducted for all logical units or all instances,\r\n ";
                    }

                    if (!all_latest_test_result_has_same_unit_numbers)
                    {
                        temp_string += "at least one test not run with the same number of units (for a specific part), \r\n";
                    }

                    if (registration_schemes.Count <= 0)
                    {
                        temp_string += "no registration scheme found, \r\n";
                    }

                    if (test_scope_times.Count <= 0)
                    {
                        temp_string += "no test scope times found, \r\n";
                    }

                    if (temp_string != "")
                    {
                        // Removes the last four characters, which is the separator after the final
                        // message. The units message ends in ",\r\n " rather than ", \r\n", but
                        // that is also four characters, so it is trimmed the same way. For
                        // example, "no test scope times found, \r\n" alone becomes "no test scope
                        // times found".
                        temp_string = temp_string.Substring(0, temp_string.Length - 4);
                    }
                    return temp_string;
                }
                return "";
            }

            /// <summary>
            /// Creates or overwrites the file and writes the XML into it, then closes it, hashes it
            /// and appends the signature. Returns true only if the content could be built, the
            /// stream was writable and both writing steps reported success. The file name is passed
            /// by ref.
            /// </summary>
            internal bool WriteRegistrationFile(ref string file_name)
            {
                bool succeeded = false;

                StreamWriter filestream = null;
                try
                {
                    // The legacy flag uses File.CreateText. Otherwise the application's encoder is
                    // used, and WriteXML also reports the writer's encoding in the declaration it
                    // emits.
                    if (cCommandLine.m_xml_old_file_creation)
                    {
                        filestream = File.CreateText(file_name);
                    }
                    else
                    {
                        filestream = new StreamWriter(file_name, false, cGlobalApplication.UsedEncoder);
                    }
                }
                catch
                {
                    filestream = null;
                }

                if (filestream != null)
                {
                    // Built before anything is written, because building it fills m_index_temp
                    // with the per-test partial hashes that WriteIndexXML later uses as salt. A
                    // null result means validation failed or a test or result was missing, and the
                    // newly created file is then left without content.
                    String xml_content = GetXMLContent();
                    if (xml_content != null && xml_content.Length > 0)
                    {
                        if (filestream.BaseStream.CanWrite)
                        {
                            succeeded = WriteXML(filestream, xml_content);
                            // WriteIndexXML takes the writer by ref, closes it and sets it to
                            // null, so the cleanup block below only runs when that call was not
                            // reached.
                            succeeded &= WriteIndexXML(file_name, ref filestream);
                            file_name += '\0';
                        }
                    }

                    if (filestream != null)
                    {
                        filestream.Flush();
                        filestream.Close();
                        filestream.Dispose();
                        filestream = null;
                    }
                }

                return succeeded;
            }

            /// <summary>
            /// Builds the body between the XML prologue and end node: header elements from the test
            /// set parameters and the collected counters, then one SEQUENCE block per test. Returns
            /// null when validation fails, when no test was counted, or when any test or its latest
            /// result is null, so that no partial file is produced.
            /// </summary>
            private string GetXMLContent()
            {
                if (this.GetValidationStatus())
                {
                    // Clears the salt so that only the per-test partial hashes from this run are
                    // collected.
                    m_index_temp = "";

                    // write xml - do not change structure
                    String xml_content = "<REGISTRATION>\r\n\r\n";

                    List<sData> xml_data = new List<sData>();
                    xml_data.Add(new sData("Version", REGISTRATION_PROTOCOL_VERSION));

                    xml_data.Add(new sData("DLL name", registration_test_set.m_test_parameters.m_dll_name));
                    xml_data.Add(new sData("DLL version", registration_test_set.m_test_parameters.m_dll_version));
                    xml_data.Add(new sData("DLL hash", registration_test_set.m_test_parameters.m_dll_hash));
                    xml_data.Add(new sData("Used edition", registration_test_set.m_test_parameters.m_used_edition));
                    xml_data.Add(new sData("Used DALI interface", registration_test_set.m_test_parameters.m_used_dali_interface));

                    xml_data.Add(new sData("DUT name", registration_test_set.m_test_parameters.m_dut_name));
                    xml_data.Add(new sData("DUT version", registration_test_set.m_test_parameters.m_dut_version));
                    xml_data.Add(new sData("DUT manufacturer", registration_test_set.m_test_parameters.m_dut_manufacturer));
                    xml_data.Add(new sData("DUT comment", registration_test_set.m_test_parameters.m_dut_comment));

                    xml_data.Add(new sData("Used registration relevant options", registration_test_set.m_test_parameters.m_used_registration_relevant_options));

                    xml_data.Add(new sData("Hardware name", registration_test_set.m_test_parameters.m_hw_name));
                    xml_data.Add(new sData("Hardware ID", registration_test_set.m_test_parameters.m_hw_id));
                    xml_data.Add(new sData("Firmware version", registration_test_set.m_test_parameters.m_firmware_version));
                    xml_data.Add(new sData("Firmware development information", registration_test_set.m_test_parameters.m_firmware_dev_info));

                    xml_data.Add(new sData("Program name", registration_test_set.m_test_parameters.m_program_name));
                    xml_data.Add(new sData("Program version", registration_test_set.m_test_parameters.m_program_version));
                    xml_data.Add(new sData("Program development information", registration_test_set.m_test_parameters.m_program_dev_info));

                    // Checked only after the header list is built. With no conducted test there is
                    // nothing to register, and returning null stops the write.
                    if (number_of_tests == 0)
                    {
                        return null;
                    }

                    foreach (var item in registration_schemes)
                    {
                        xml_data.Add(new sData("Registration scheme", item));
                    }

                    foreach (var item in test_scope_times)
                    {
                        // One element per distinct scope time, formatted with
                        // cTime.GetClockTimeString; BuildCompareResultTree removes duplicates when
                        // it collects them.
                        xml_data.Add(new sData("Test scope time", cTime.GetClockTimeString(item)));
                    }

                    xml_data.Add(new sData("Number of tests", number_of_tests));
                    xml_data.Add(new sData("Number of failed tests", number_of_failed_tests));
                    xml_data.Add(new sData("Number of errors", number_of_errors));
                    xml_data.Add(new sData("Number of warning", number_of_warnings));
                    xml_data.Add(new sData("Number of reports", number_of_reports));

                    String xml_indent = "    ";

                    foreach (sData data in xml_data)
                    {
                        xml_content += cDataXMLConverter.GetXML(data, xml_indent);
                    }
                    xml_content += "\r\n";

                    // A single null test or a test without a latest result discards the whole
                    // document by returning null.
                    foreach (cTestSet.cTest test in registration_test_set.m_test_list)
                    {
                        if (test == null)
                        {
                            return null;
                        }

                        cTestSet.cTest.cTestResult latest_test_result = test.LatestResult;

                        if (latest_test_result == null)
                        {
                            return null;
                        }

                        xml_content += xml_indent + "<SEQUENCE>\r\n";

                        // do not change data and structure
                        eTestResult test_result = latest_test_result.m_test_result;
                        List<string> error_references = latest_test_result.m_error_references;
                        List<string> warning_references = latest_test_result.m_warning_references;
                        List<string> report_references = latest_test_result.m_report_references;

                        xml_data = new List<sData>();
                        xml_data.Add(new sData("Part", test.m_test_part));
                        xml_data.Add(new sData("Chapter", test.m_test_chapter));
                        xml_data.Add(new sData("Name", test.m_test_name));
                        // The result enum is written as its integer value.
                        xml_data.Add(new sData("Result", (int)(test_result)));
                        if (error_references != null)
                        {
                            foreach (var item in error_references)
                            {
                                xml_data.Add(new sData("Error reference", item));
                            }
                        }
                        if (warning_references != null)
                        {
                            foreach (var item in warning_references)
                            {
                                xml_data.Add(new sData("Warning reference", item));
                            }
                        }
                        if (report_references != null)
                        {
                            foreach (var item in report_references)
                            {
                                xml_data.Add(new sData("Report reference", item));
                            }
                        }
                        // GetFileIndex returns the signature stored at the end of the result file.
                        // As a side effect it appends that file's partial hash to m_index_temp, so
                        // the order of the salt follows the order of m_test_list.
                        xml_data.Add(new sData("Signature", GetFileIndex(latest_test_result.m_file_name)));

                        foreach (sData data in xml_data)
                        {
                            xml_content += cDataXMLConverter.GetXML(data, xml_indent + xml_indent);
                        }

                        xml_content += xml_indent + "</SEQUENCE>\r\n\r\n";
                    }
                    xml_content += "</REGISTRATION>\r\n\r\n";

                    return xml_content;
                }
                return null;
            }

            /// <summary>
            /// Writes the declaration, encoding and info nodes, then the built content, then the
            /// end node. Any exception returns false. The start-node text is also handed back
            /// through temp_string and added to m_index_temp, which makes it part of the signature
            /// salt.
            /// </summary>
            private bool WriteXML(StreamWriter filestream, string xml_content)
            {
                // write xml - do not change structure
                try
                {
                    // start string
                    string temp_string = "";
                    filestream.Write(cStreamWriter.XMLStartNodeContent(ref temp_string));
                    m_index_temp += temp_string;

                    // Both the writer's actual encoding and the configured encoder are passed, so
                    // the declared encoding can reflect which writer path was taken.
                    filestream.Write(cStreamWriter.XMLEncodingNodeContent(filestream.Encoding, cGlobalApplication.UsedEncoder));
                    filestream.Write(cStreamWriter.XMLInfoNodeContent());
                    filestream.Write(xml_content);
                    filestream.Write(cStreamWriter.XMLEndNodeContent());

                    return true;
                }
                catch {
                    return false;
                }
            }

            /// <summary>
            /// Signs the file just written. It closes the writer, hashes the whole file, salts that
            /// hash with m_index_temp, reduces the result with MD5, and appends it as a trailing
            /// XML comment. The salt is cleared on every path that reaches the hash step.
            /// </summary>
            private bool WriteIndexXML(string file_name, ref StreamWriter filestream)
            {
                // write xml - do not change structure, it is used to check for valid file creation

                //close xml stream
                if (filestream != null)
                {
                    // The writer must be flushed and closed before the file is reopened for
                    // reading, or the hash could miss buffered content. Because filestream is
                    // passed by ref, the caller's variable becomes null as well.
                    filestream.Flush();
                    filestream.Close();
                    filestream.Dispose();
                    filestream = null;
                }

                // get file hash
                string xml_file_hash = "";
                FileStream file_hash_stream = null;
                try
                {
                    file_hash_stream = new FileStream(file_name, FileMode.Open, FileAccess.Read);

                    if (file_hash_stream != null)
                    {
                        // SHA-256 over the complete file gives 64 lowercase hex characters ("x2"),
                        // which are followed by the marker text and the collected salt.
                        byte[] result = SHA256.Create().ComputeHash(file_hash_stream);
                        xml_file_hash = cArrayConvert.ToString(result, null, "x2") + "<INDEX_SIGNATURE_SALT>" + m_index_temp.ToString();

                        m_index_temp = "";

                        // MD5 over the encoded salted text gives 32 lowercase hex characters,
                        // which is the value placed in the signature comment.
                        result = MD5.Create().ComputeHash(cGlobalApplication.UsedEncoder.GetBytes(xml_file_hash));
                        xml_file_hash = cArrayConvert.ToString(result, null, "x2");

                        file_hash_stream.Close();
                        file_hash_stream = null;
                    }
                }
                catch
                {
                    // A read or hash failure clears both the hash and the salt and closes the read
                    // stream if it was opened.
                    xml_file_hash = "";
                    m_index_temp = "";

                    if (file_hash_stream != null)
                    {
                        file_hash_stream.Close();
                        file_hash_stream = null;
                    }
                }


                // Without a hash, no signature comment is appended.
                if (xml_file_hash == "")
                {
                    return true;
                }

                // append index with file hash to stream
                StreamWriter index_filestream = null;

                try
                {
                    // AppendText reopens the file for writing at its end; the explicit seek keeps
                    // the position there before the comment is written.
                    index_filestream = File.AppendText(file_name);
                    if (index_filestream != null)
                    {
                        index_filestream.BaseStream.Seek(0, SeekOrigin.End);
                        // The comment has 21 characters of prefix, 32 hash characters and 4
                        // closing characters, 57 in all. This is the tail layout that GetFileIndex
                        // reads back from test result files.
                        index_filestream.Write("<!--SIGNATURE value=\"" + xml_file_hash + "\"-->");

                        index_filestream.Flush();
                        index_filestream.Dispose();
                        index_filestream = null;
                    }
                }
                catch
                {
                    if (index_filestream != null)
                    {
                        index_filestream.Flush();
                        index_filestream.Dispose();
                        index_filestream = null;
                    }
                }

                xml_file_hash = "";

                return true;
            }

            /// <summary>
            /// Returns the 32-character signature from the end of a test result file, or "" when
            /// file_name or the com handler is null or reading fails. It also hashes the file,
            /// salts that hash with the sum of the file's stream indices, and appends the result to
            /// m_index_temp, or a single space when the hash could not be computed. Nothing is
            /// appended when file_name or the com handler is null.
            /// </summary>
            public string GetFileIndex(string file_name)
            {
                string xml_file_hash = "";

                if (file_name != null)
                {
                    if (cGlobalApplication.m_com_handler != null)
                    {
                        List<cIndex> indices = new List<cIndex>();

                        if (cGlobalApplication.m_com_handler.m_timestream_handler != null)
                        {
                            // When there is no timestream handler the index list stays empty and
                            // the salt sum is 0.
                            cGlobalApplication.m_com_handler.m_timestream_handler.ReadIndicesOfFilestream(file_name, ref indices);
                        }

                        // get whole file hash
                        StreamReader file_hash_filestream = null;

                        try
                        {
                            file_hash_filestream = new StreamReader(file_name, cGlobalApplication.UsedEncoder);
                            if (file_hash_filestream != null)
                            {
                                // Seeks 57 bytes back from the end and takes 32 characters
                                // starting at 21. This skips the 21-character prefix of a trailing
                                // signature comment and keeps its hash. Because the seek counts
                                // bytes, it lines up when those tail characters are one byte each
                                // in the used encoding. A file that is too short throws, which is
                                // caught and gives "".
                                file_hash_filestream.BaseStream.Seek(-57, SeekOrigin.End);
                                xml_file_hash = file_hash_filestream.ReadToEnd();
                                xml_file_hash = xml_file_hash.Substring(21, 32);

                                file_hash_filestream.Close();
                                file_hash_filestream = null;
                            }
                        }
                        catch
                        {
                            xml_file_hash = "";
                            if (file_hash_filestream != null)
                            {
                                file_hash_filestream.Close();
                                file_hash_filestream = null;
                            }
                        }

                        // get xml hash
                        ulong timeout_offset = 0;
                        cPartialFileStream file_partial_hash_stream = null;
                        string file_partial_hash = "";

                        try
                        {
                            // Opened with the same 57-length tail offset that the signature read
                            // above uses.
                            file_partial_hash_stream = new cPartialFileStream(file_name, FileMode.Open, FileAccess.Read, -57, true);
                            if (file_partial_hash_stream != null)
                            {
                                for (int i = 0; i < indices.Count; i++)
                                {
                                    if (indices[i] != null)
                                    {
                                        // Adds timestamp plus file position over all non-null
                                        // indices. For example, indices (10, 100) and (20, 250)
                                        // give 110 + 270 = 380.
                                        timeout_offset += indices[i].m_timestamp + indices[i].m_file_position;
                                    }
                                }
                                indices.Clear();

                                // hash 
                                byte[] result = SHA256.Create().ComputeHash(file_partial_hash_stream);
                                // Uses uppercase hex ("X2") here, unlike the lowercase hex of the
                                // index hash. The salted text is then reduced with MD5 to 32
                                // lowercase hex characters.
                                file_partial_hash = cArrayConvert.ToString(result, null, "X2") + "<PARTIAL_SIGNATURE_SALT>" + timeout_offset.ToString();
                                timeout_offset = 0;

                                result = MD5.Create().ComputeHash(cGlobalApplication.UsedEncoder.GetBytes(file_partial_hash));
                                file_partial_hash = cArrayConvert.ToString(result, null, "x2");

                                file_partial_hash_stream.Close();
                                file_partial_hash_stream = null;

                            }
                        }
                        catch
                        {
                            // On failure the index list, partial hash and sum are all reset, and
                            // the stream is closed if it was opened.
                            indices.Clear();
                            file_partial_hash = "";
                            timeout_offset = 0;
                            if (file_partial_hash_stream != null)
                            {
                                file_partial_hash_stream.Close();
                                file_partial_hash_stream = null;
                            }
                        }

                        // A single space keeps one placeholder per processed file in the salt when
                        // no partial hash could be computed.
                        if (!string.IsNullOrEmpty(file_partial_hash))
                        {
                            m_index_temp += file_partial_hash;
                        }
                        else
                        {
                            m_index_temp += " ";
                        }
                    }
                }

                return xml_file_hash;
            }
        }

        private const bool HINTS_VIA_STATUS_BAR = false;
        private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
        private const string INVALID_FILENAME_CAPTION = "Check content error";
        /// <summary>
        /// Also used as the text of the placeholder node in the sequence-set tree.
        /// BuildCompareResultTree compares the first node's text with it to choose its hint.
        /// </summary>
        private const string NO_DLLSET_MATCH_FOUND = "No matching test sequence set for comparison found";
        /// <summary>
        /// Holds the test sets imported in the constructor; its m_test_sets are what the DUT tree
        /// displays.
        /// </summary>
        private cTestMatrix m_test_matrix = null;
        /// <summary>
        /// One instance reused for the dialog's lifetime. It is reset and refilled on every
        /// BuildCompareResultTree and read by SetButtonStates and the save handler, so it always
        /// describes the last comparison shown.
        /// </summary>
        private cRegistrationValidation m_registration_validation = new cRegistrationValidation();

        /// <summary>
        /// The default folder for both save dialogs, also shown in the status bar.
        /// </summary>
        private string m_folder_path = "";

        private IContainer components;

        /// <summary>
        /// InitializeComponent must run before InitDrawing, which sets fonts on the controls it
        /// creates. The files are imported here so the trees can be built later, in Load.
        /// </summary>
        public cVerifyDialog(List<String> file_list, string folder_path)
        {
            InitializeComponent();
            InitDrawing();

            m_test_matrix = new cTestMatrix();
            m_test_matrix.ImportFiles(file_list);

            m_folder_path = folder_path;
        }

        /// <summary>
        /// The order matters: the sequence-set tree depends on the checked DUT set, and the result
        /// tree depends on both. Initially nothing is checked, so the last two show their empty
        /// states.
        /// </summary>
        private void VerifyDialog_Load(object sender, EventArgs e)
        {
            BuildDUTTestSetTree(true);
            BuildCompareTestSetSelectionTree(2);
            BuildCompareResultTree(true, HidePassedCheckBox.Checked);
        }

        private void VerifyDialog_Shown(object sender, EventArgs e)
        {
            CloseBtn.Focus();
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            // Closes with OK whether or not anything was saved.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void HidePassedCheckBox_ValueChanged(object sender, EventArgs e)
        {
            // Only the result tree depends on the hide-passed filter, so only that tree is
            // rebuilt.
            BuildCompareResultTree(true, HidePassedCheckBox.Checked);
        }

        private void DUTTestSetTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A new DUT selection changes the property grid, the candidate sequence sets and
            // therefore the result. The sequence-set tree is rebuilt from scratch, so any earlier
            // selection in it is lost.
            UpdatePropertyGrid();

            BuildCompareTestSetSelectionTree(2);
            BuildCompareResultTree(true, HidePassedCheckBox.Checked);
        }

        private void CompareTestSetSelectionTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            BuildCompareResultTree(true, HidePassedCheckBox.Checked);
        }

        /// <summary>
        /// Keeps at most one top-level branch checked in each tri-state tree. When a node becomes
        /// checked or partly checked, the method climbs to its root and unchecks every other root.
        /// Unchecking is not intercepted. The tree type must match cTriStateTreeView exactly.
        /// </summary>
        private void GeneralTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (sender != null)
            {
                if (sender.GetType() == typeof(cTriStateTreeView))
                {
                    cTriStateTreeView control = (cTriStateTreeView)sender;

                    if (cTriStateTreeView.DecodeState(e.Action) != cTriStateTreeView.eCheckState.Unchecked)
                    {
                        if (e.Node != null)
                        {
                            TreeNode node_parent = null;
                            TreeNode node_temp = e.Node;
                            // Ends at the first ancestor whose Parent is null, so node_parent is
                            // always set when the loop finishes.
                            while (node_parent == null)
                            {
                                if (node_temp.Parent == null)
                                {
                                    node_parent = node_temp;
                                }
                                else
                                {
                                    node_temp = node_temp.Parent;
                                }
                            }

                            if (node_parent != null)
                            {
                                foreach (TreeNode node in control.Nodes)
                                {
                                    // A reference comparison skips the branch that contains the
                                    // node being checked.
                                    if ((object)node != (object)node_parent)
                                    {
                                        if (node != null)
                                        {
                                            control.SetChecked(node, cTriStateTreeView.eCheckState.Unchecked, true); // gui update required, otherwise tri-tree is crashing
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdatePropertyGrid()
        {
            // Shows the checked DUT test set, or an empty grid when none is checked.
            PropertyGrid.SelectedObject = GetSelectedDUTTestSet();
            PropertyGrid.Refresh();
        }

        /// <summary>
        /// Rebuilds the DUT tree from m_test_matrix. Each root is a test set tagged with that set,
        /// which GetSelectedDUTTestSet relies on. Each child is a test, labelled with its latest
        /// result, and can optionally hold the full result history. The custom state is 0 for a
        /// test without a result and otherwise 1 plus the numeric result, so a result can never
        /// share state 0.
        /// </summary>
        private void BuildDUTTestSetTree(bool show_history)
        {
            DUTTestSetTree.Nodes.Clear();
            if (m_test_matrix != null)
            {
                foreach (cTestSet test_set in m_test_matrix.m_test_sets)
                {
                    if (test_set != null)
                    {
                        cTriStateTreeView.cTreeNode test_set_node = new cTriStateTreeView.cTreeNode(test_set.ToString(), cTriStateTreeView.eCheckState.Unchecked, null, test_set);

                        foreach (cTestSet.cTest test in test_set.m_test_list)
                        {
                            if (test != null)
                            {
                                cTestSet.cTest.cTestResult test_result = test.LatestResult;

                                if (test_result == null)
                                {
                                    // A test without a latest result gets a "missing" node with no
                                    // Tag and is never given history children.
                                    cTriStateTreeView.cTreeNode test_node = new cTriStateTreeView.cTreeNode("missing - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 0);
                                    test_set_node.Nodes.Add(test_node);
                                }
                                else
                                {
                                    // For example, a result whose enum value is 2 gives custom
                                    // state 3.
                                    cTriStateTreeView.cTreeNode test_node = new cTriStateTreeView.cTreeNode(test_result.ToString() + " - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 1 + (uint)test_result.m_test_result, test);

                                    if (show_history)
                                    {
                                        foreach (cTestSet.cTest.cTestResult result in test.m_test_results)
                                        {
                                            if (result != null)
                                            {
                                                string info_txt = result.ToString();

                                                // Reference equality marks the entry that is the
                                                // latest result with "> ".
                                                if ((object)result == (object)test_result)
                                                {
                                                    info_txt = "> " + info_txt;
                                                }

                                                cTriStateTreeView.cTreeNode result_node = new cTriStateTreeView.cTreeNode(info_txt + " - " + cTime.GetClockTimeString(result.m_test_scope_time), cTriStateTreeView.eCheckState.Custom, 1 + (uint)result.m_test_result, result);

                                                test_node.Nodes.Add(result_node);
                                            }
                                        }
                                    }

                                    test_set_node.Nodes.Add(test_node);
                                }
                            }
                        }

                        DUTTestSetTree.Nodes.Add(test_set_node);
                    }
                }
            }
            // Nodes are added first and redrawn once at the end.
            DUTTestSetTree.RefreshNodes();
        }

        /// <summary>
        /// Shows the sequence set whose DLL name, version and hash match the checked DUT set. The
        /// current sets are searched first, and the command-line flags can loosen that match. The
        /// archived sets are searched next; they need the same name and version, and accept an
        /// equal hash or a DUT set without a hash. When nothing matches, a placeholder node is
        /// shown instead.
        /// </summary>
        private void BuildCompareTestSetSelectionTree(int level)
        {
            CompareTestSetSelectionTree.Nodes.Clear();
            // Keeps the form's background, which marks an inactive tree, unless DUT DLL details
            // are available.
            CompareTestSetSelectionTree.BackColor = BackColor;

            cTestSet dut_test_set = GetSelectedDUTTestSet();

            String dll_name = null;
            String dll_version = null;
            String dll_hash = null;

            if (dut_test_set != null)
            {
                dll_name = dut_test_set.m_test_parameters.m_dll_name;
                dll_version = dut_test_set.m_test_parameters.m_dll_version;
                dll_hash = dut_test_set.m_test_parameters.m_dll_hash;
            }

            if (dll_name != null && dll_version != null)
            {
                CompareTestSetSelectionTree.BackColor = Color.FromKnownColor(KnownColor.Window);

                if (cSequences.m_dll_testsets != null)
                {
                    foreach (cSequences.cDLLTestset dll_testset in cSequences.m_dll_testsets)
                    {
                        if (dll_testset != null)
                        {
                            if (dll_testset.m_dll_name == dll_name)
                            {
                                // The name-only flag skips the version check, and either flag
                                // skips the hash check. Without flags, for example, a set needs
                                // the same name, the same version and a non-null hash equal to the
                                // DUT's.
                                if (dll_testset.m_dll_version == dll_version || cCommandLine.m_navigator_verification_dll_name_only)
                                {
                                    if ((dll_testset.m_dll_hash_md5 == dll_hash && dll_hash != null) || (cCommandLine.m_navigator_verification_dll_name_only || cCommandLine.m_navigator_verification_dll_name_and_version_only))
                                    {
                                        cSequences.cTreeBuilder.BuildTree(CompareTestSetSelectionTree, dll_testset.m_dll_test_tree, level, false);

                                        // The first match wins. Returning here skips both the
                                        // archive search and the placeholder.
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                if (cSequences.m_dll_archive_testsets != null)
                {
                    foreach (cSequences.cDLLTestset dll_testset in cSequences.m_dll_archive_testsets)
                    {
                        if (dll_testset != null)
                        {
                            if (dll_testset.m_dll_name == dll_name)
                            {
                                if (dll_testset.m_dll_version == dll_version)
                                {
                                    // Unlike the current sets, an archived set also matches when
                                    // the DUT set carries no hash.
                                    if (dll_testset.m_dll_hash_md5 == dll_hash || dll_hash == null)
                                    {
                                        cSequences.cTreeBuilder.BuildTree(CompareTestSetSelectionTree, dll_testset.m_dll_test_tree, level, false);

                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                TreeNode node = new TreeNode(NO_DLLSET_MATCH_FOUND);
                // A null Tag leaves the placeholder without a test set; it is recognised by its
                // text.
                node.Tag = null;
                CompareTestSetSelectionTree.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Recomputes the comparison and the registration state. It resets the validation object,
        /// then takes DUT set A and sequence set B built fresh from the checked parts, and gives B
        /// a copy of A's parameters. A copy of B goes into a new matrix, and ReplaceTestResults
        /// fills it with A's results. Then each test is classified, the root state is set, the set
        /// is stored for writing, and the buttons and hint labels are updated.
        /// </summary>
        private void BuildCompareResultTree(bool show_history, bool hide_passed)
        {
            m_registration_validation.Init();

            cTestSet test_set_a = GetSelectedDUTTestSet();
            cTestSet test_set_b = GetSelectedDLLTestSet();
            cTestSet test_scheme_set = GetSelectedRegistrationSchemesTestSet();
            cTestMatrix compare_test_matrix = null;

            CompareResultTree.Nodes.Clear();
            CompareResultTree.BackColor = BackColor;

            if (test_set_b != null && test_set_a != null)
            {
                test_set_b.m_test_parameters = test_set_a.m_test_parameters.GetCopy(); // copies all relevant parameters - additional parameters which are not used at A coming from B are not copied

                compare_test_matrix = new cTestMatrix();
                compare_test_matrix.m_test_sets.Add(test_set_b.GetCopy(false)); // copy has to be done, otherwise a selection after delete can't be resolved
                compare_test_matrix.ReplaceTestResults(test_set_a);

                if (test_scheme_set != null)
                {
                    // Registration scheme names come from GetSelectedRegistrationSchemesTestSet,
                    // which uses GetAllTests rather than the partial selection used for B. With
                    // none found the list stays empty, and registration is rejected.
                    for (var i = 0; i < test_scheme_set.m_test_list.Count; i++)
                    {
                        m_registration_validation.registration_schemes.Add(test_scheme_set.m_test_list[i].Name);
                    }
                }
            }

            if (compare_test_matrix != null)
            {
                CompareResultTree.BackColor = Color.FromKnownColor(KnownColor.Window);

                if (compare_test_matrix.m_test_sets != null)
                {
                    // Only a matrix with exactly one test set is evaluated; otherwise the result
                    // tree stays empty and is_valid stays false.
                    if (compare_test_matrix.m_test_sets.Count == 1)
                    {
                        cTestSet registration_test_set = compare_test_matrix.m_test_sets[0];

                        if (registration_test_set != null)
                        {
                            m_registration_validation.is_valid = true;

                            cTriStateTreeView.cTreeNode test_set_node = new cTriStateTreeView.cTreeNode(registration_test_set.ToString(), cTriStateTreeView.eCheckState.Custom, null, registration_test_set);

                            // A null DLL hash blocks registration through dll_hash_exist.
                            m_registration_validation.dll_hash_exist = registration_test_set.m_test_parameters.m_dll_hash != null;

                            if (registration_test_set.m_test_parameters.m_used_break_on_error == true)
                            {
                                m_registration_validation.all_tests_without_break_on_error_feature_tested = false;
                            }

                            if (registration_test_set.m_test_parameters.m_used_developer_mode == true)
                            {
                                m_registration_validation.all_tests_without_developer_mode_feature_tested = false;
                            }

                            // Only an explicit true value keeps the default-config flag set.
                            if (registration_test_set.m_test_parameters.m_default_config != true)
                            {
                                m_registration_validation.all_tests_are_default_config = false;
                            }

                            // Called once before the loop, which then asks
                            // GetExpectedNumberOfUnits for each test.
                            registration_test_set.CalculateExpectedNumberOfUnitsOfAllLatestResults();

                            foreach (cTestSet.cTest test in registration_test_set.m_test_list)
                            {
                                if (test != null)
                                {
                                    cTestSet.cTest.cTestResult test_result = test.LatestResult;
                                    int? expected_number_of_units = registration_test_set.GetExpectedNumberOfUnits(test);

                                    // Each test falls into one of three branches: no result, a
                                    // latest result that was not conducted, or a conducted result.
                                    if (test_result == null)
                                    {
                                        // Missing tests are always shown, even when passed results
                                        // are hidden.
                                        cTriStateTreeView.cTreeNode test_node = new cTriStateTreeView.cTreeNode("missing test - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 0, test);

                                        test_set_node.Nodes.Add(test_node);

                                        m_registration_validation.all_tests_conducted = false;
                                    }
                                    else if (test_result.IsConducted() == false)
                                    {
                                        // Incomplete tests are always shown and clear
                                        // all_tests_conducted, but they are not counted in
                                        // number_of_tests or number_of_failed_tests.
                                        cTriStateTreeView.cTreeNode test_node = new cTriStateTreeView.cTreeNode("incomplete test - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 0, test);

                                        if (show_history)
                                        {
                                            foreach (cTestSet.cTest.cTestResult result in test.m_test_results)
                                            {
                                                if (result != null)
                                                {
                                                    string info_txt = result.ToString();

                                                    if ((object)result == (object)test_result)
                                                    {
                                                        info_txt = "> " + info_txt;
                                                    }

                                                    cTriStateTreeView.cTreeNode result_node = new cTriStateTreeView.cTreeNode(info_txt + " - " + cTime.GetClockTimeString(result.m_test_scope_time), cTriStateTreeView.eCheckState.Custom, 1 + (uint)result.m_test_result, result);

                                                    test_node.Nodes.Add(result_node);
                                                }
                                            }
                                        }

                                        test_set_node.Nodes.Add(test_node);

                                        m_registration_validation.all_tests_conducted = false;
                                    }
                                    else
                                    {
                                        if (m_registration_validation.at_least_one_test_conducted == false)
                                        {
                                            m_registration_validation.at_least_one_test_conducted = true;
                                        }

                                        // Only conducted latest results add to the test count and
                                        // to the error, warning and report totals.
                                        m_registration_validation.number_of_tests ++;

                                        if(test_result.m_error_references != null)
                                        {
                                            m_registration_validation.number_of_errors += test_result.m_error_references.Count;
                                        }

                                        if (test_result.m_warning_references != null)
                                        {
                                            m_registration_validation.number_of_warnings += test_result.m_warning_references.Count;
                                        }

                                        if (test_result.m_report_references != null)
                                        {
                                            m_registration_validation.number_of_reports += test_result.m_report_references.Count;
                                        }

                                        bool exists = false;

                                        // A linear search removes duplicates. For example, three
                                        // tests run in the same scope time add one entry.
                                        for (int j = 0; j < m_registration_validation.test_scope_times.Count && exists == false; j++)
                                        {
                                            exists = m_registration_validation.test_scope_times[j] == test_result.m_test_scope_time;
                                        }

                                        if (!exists)
                                        {
                                            m_registration_validation.test_scope_times.Add(test_result.m_test_scope_time);
                                        }

                                        cTriStateTreeView.cTreeNode test_node = null;
                                        bool matching_unit_numbers = false;

                                        // A missing-units result is checked first and takes
                                        // precedence over the unit-count comparison.
                                        if (test_result.m_all_units_tested == false)
                                        {
                                            test_node = new cTriStateTreeView.cTreeNode("missing tested unit(s) - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 0, test);
                                            m_registration_validation.all_latest_test_result_all_units_tested = false;
                                        }
                                        else if (test_result.m_number_of_available_units != expected_number_of_units && test_result.m_number_of_available_units != null && expected_number_of_units != null)
                                        {
                                            test_node = new cTriStateTreeView.cTreeNode("unexpected number of tested units - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 0, test);
                                            m_registration_validation.all_latest_test_result_has_same_unit_numbers = false;
                                        }
                                        else
                                        {
                                            matching_unit_numbers = true;
                                            test_node = new cTriStateTreeView.cTreeNode(test_result.ToString() + " - " + test.ToString(), cTriStateTreeView.eCheckState.Custom, 1 + (uint)test_result.m_test_result, test);
                                        }

                                        if (show_history)
                                        {
                                            foreach (cTestSet.cTest.cTestResult result in test.m_test_results)
                                            {
                                                if (result != null)
                                                {
                                                    string info_txt = result.ToString();

                                                    if ((object)result == (object)test_result)
                                                    {
                                                        info_txt = "> " + info_txt;
                                                    }

                                                    cTriStateTreeView.cTreeNode result_node = new cTriStateTreeView.cTreeNode(info_txt + " - " + cTime.GetClockTimeString(result.m_test_scope_time), cTriStateTreeView.eCheckState.Custom, 1 + (uint)result.m_test_result, result);

                                                    test_node.Nodes.Add(result_node);
                                                }
                                            }
                                        }

                                        // A test counts as failed when it did not pass or its
                                        // units did not match. So a passed result with a unit
                                        // problem still adds to number_of_failed_tests.
                                        if (!(test_result.IsPassed() && matching_unit_numbers))
                                        {
                                            m_registration_validation.all_latest_test_results_passed = false;
                                            m_registration_validation.number_of_failed_tests ++;
                                        }

                                        // Hiding passed results only removes passed tests whose
                                        // units match; problem nodes are always shown.
                                        if (!hide_passed || !(test_result.IsPassed() && matching_unit_numbers))
                                        {
                                            test_set_node.Nodes.Add(test_node);
                                        }
                                    }
                                }
                            }

                            // Root state 1 when at least one test was conducted, all were
                            // conducted and all passed; otherwise 2.
                            if (m_registration_validation.at_least_one_test_conducted == true && m_registration_validation.all_tests_conducted == true && m_registration_validation.all_latest_test_results_passed == true)
                            {
                                test_set_node.CustomStateValue = 1;
                            }
                            else
                            {
                                test_set_node.CustomStateValue = 2;
                            }

                            CompareResultTree.Nodes.Add(test_set_node);
                            test_set_node.Expand();

                            // Set only here, so a rebuild without a valid comparison leaves it
                            // null after Init.
                            m_registration_validation.registration_test_set = registration_test_set;
                        }
                    }
                }
            }

            CompareResultTree.RefreshNodes();
            // Called after the validation object is complete, because the button states and
            // tooltip are read from it.
            SetButtonStates();

            StatusLabel.Text = m_folder_path;

            label1.Text = "";
            label2.Text = "";
            label3.Text = "";

            // label1 is the DUT-side hint, label2 the sequence-side hint and label3 the result
            // hint. Only the first one that applies is filled, and the others stay empty.
            if (test_set_a == null)
            {
                if (DUTTestSetTree.Nodes.Count > 0)
                {
                    label1.Text = "Please select a test set";
                }
                else
                {
                    label1.Text = "No test set found";
                }
                return;
            }
            else
            {
                if (test_set_b == null)
                {
                    if (CompareTestSetSelectionTree.Nodes.Count > 0)
                    {
                        // The placeholder text separates "no matching set" from "a set is shown
                        // but nothing is checked".
                        if (CompareTestSetSelectionTree.Nodes[0].Text == NO_DLLSET_MATCH_FOUND)
                        {
                            label2.Text = NO_DLLSET_MATCH_FOUND;
                        }
                        else
                        {
                            label2.Text = "Please select a test sequence set or parts of it";
                        }
                    }
                    else
                    {
                        label2.Text = NO_DLLSET_MATCH_FOUND;
                    }
                    return;
                }
                else
                {
                    if (m_registration_validation.is_valid)
                    {
                        if (m_registration_validation.GetValidationStatus())
                        {
                            label3.Text = "Please use \"" + SaveRegistrationFileDiiABtn.Text + "\" to generate a registration file";
                        }
                        else
                        {
                            label3.Text = "Registration file generation not possible - " + m_registration_validation.GetToolTipInfo();
                        }
                    }
                    else
                    {
                        label3.Text = "Invalid comparison";
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first checked root whose Tag is exactly cTestSet. dut_test_set is never
        /// assigned, so the final return always gives null.
        /// </summary>
        private cTestSet GetSelectedDUTTestSet()
        {
            cTestSet dut_test_set = null;

            foreach (TreeNode node in DUTTestSetTree.Nodes)
            {
                if (DUTTestSetTree.GetChecked(node) == cTriStateTreeView.eCheckState.Checked)
                {
                    if (node.Tag != null)
                    {
                        if (node.Tag.GetType() == typeof(cTestSet))
                        {
                            return (cTestSet)node.Tag;
                        }
                    }
                }
            }
            return dut_test_set;
        }

        /// <summary>
        /// Builds a new test set from the tests under the checked parts of the sequence-set tree.
        /// Optional tests are skipped, and so are tests that AddTestFromTestsequence rejects with
        /// an exception. Returns null when nothing was collected. The set may still be empty if
        /// every test was optional or rejected.
        /// </summary>
        private cTestSet GetSelectedDLLTestSet()
        {
            List<cSequences.cTest> tests = null;
            cSequences.cTreeBuilder.GetAllTestsFromPartialTreeView(CompareTestSetSelectionTree, ref tests, true);

            if (tests != null)
            {
                if (tests.Count > 0)
                {
                    cTestSet test_set = cTestSet.CreateEmpty();

                    foreach (cSequences.cTest temp_test in tests)
                    {
                        if (temp_test != null)
                        {
                            if (temp_test.test != null)
                            {
                                if(!temp_test.test.IsOptional())
                                {
                                    try
                                    {
                                        test_set.AddTestFromTestsequence(temp_test.test);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                    }

                    return test_set;
                }
            }
            return null;
        }

        /// <summary>
        /// Same filtering as GetSelectedDLLTestSet, but fed by GetAllTests. BuildCompareResultTree
        /// only reads the names of its tests.
        /// </summary>
        private cTestSet GetSelectedRegistrationSchemesTestSet()
        {
            List<cSequences.cTest> tests = null;
            cSequences.cTreeBuilder.GetAllTests(CompareTestSetSelectionTree, ref tests, true);

            if (tests != null)
            {
                if (tests.Count > 0)
                {
                    cTestSet test_set = cTestSet.CreateEmpty();

                    foreach (cSequences.cTest temp_test in tests)
                    {
                        if (temp_test != null)
                        {
                            if (temp_test.test != null)
                            {
                                if (!temp_test.test.IsOptional())
                                {
                                    try
                                    {
                                        test_set.AddTestFromTestsequence(temp_test.test);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                    }

                    return test_set;
                }
            }
            return null;
        }

        /// <summary>
        /// Both buttons follow is_valid, so the report can be saved even while registration is
        /// blocked. The click handler checks the registration rules again.
        /// </summary>
        private void SetButtonStates()
        {
            SaveFailedMissingReportBtn.Enabled = m_registration_validation.is_valid;
            SaveRegistrationFileDiiABtn.Enabled = m_registration_validation.is_valid;

            // Old tips are removed first, so a now-valid state shows no tooltip.
            save_registration_file_diia_tooltip.RemoveAll();

            // The tooltip gives the reason only when registration is not possible.
            if (m_registration_validation.GetValidationStatus() == false)
            {
                save_registration_file_diia_tooltip.SetToolTip(SaveRegistrationFileDiiABtn, m_registration_validation.GetToolTipInfo());
            }
        }

        /// <summary>
        /// Writes one text report per root of the result tree into a folder the user picks. Each
        /// report lists the sequence parts compared against and sorts the tests into passed,
        /// failed, missing and unit-problem sections.
        /// </summary>
        private void SaveFailedMissingReport_Click(object sender, EventArgs e)
        {
            string folder_path = m_folder_path;

            FolderBrowserDialog save_folder_browser_dialog = new FolderBrowserDialog();
            save_folder_browser_dialog.SelectedPath = folder_path;

            if (save_folder_browser_dialog.ShowDialog() == DialogResult.OK)
            {
                folder_path = save_folder_browser_dialog.SelectedPath;

                if (CompareResultTree != null)
                {
                    List<string> compared_with_list = new List<string>();

                    if (CompareTestSetSelectionTree != null)
                    {
                        // Only checked second-level nodes are listed, each recorded as "root /
                        // child".
                        foreach (TreeNode node in CompareTestSetSelectionTree.Nodes)
                        {
                            if (node != null)
                            {
                                foreach (TreeNode sub_node in node.Nodes)
                                {
                                    if (CompareTestSetSelectionTree.GetChecked(sub_node) == cTriStateTreeView.eCheckState.Checked)
                                    {
                                        compared_with_list.Add(node.Text + " / " + sub_node.Text);
                                    }
                                }
                            }
                        }
                    }

                    List<cTestSet.cTest> passed_list = new List<cTestSet.cTest>();
                    List<cTestSet.cTest> failed_list = new List<cTestSet.cTest>();
                    List<cTestSet.cTest> missing_list = new List<cTestSet.cTest>();
                    List<cTestSet.cTest> missing_unit_list = new List<cTestSet.cTest>();

                    foreach (TreeNode compare_result_node in CompareResultTree.Nodes)
                    {
                        // The four lists are reused for each root and cleared at its start.
                        passed_list.Clear();
                        failed_list.Clear();
                        missing_list.Clear();
                        missing_unit_list.Clear();

                        if (compare_result_node != null)
                        {
                            cTestSet compare_result_test_set = null;

                            try
                            {
                                // A Tag of another type throws on the cast and is caught, so that
                                // root is skipped; a null Tag also gives null.
                                compare_result_test_set = (cTestSet)compare_result_node.Tag;
                            }
                            catch
                            {
                                compare_result_test_set = null;
                            }

                            if (compare_result_test_set != null)
                            {
                                compare_result_test_set.CalculateExpectedNumberOfUnitsOfAllLatestResults();

                                foreach (cTestSet.cTest test in compare_result_test_set.m_test_list)
                                {
                                    if (test != null)
                                    {
                                        cTestSet.cTest.cTestResult test_result = test.LatestResult;
                                        int? expected_number_of_units = compare_result_test_set.GetExpectedNumberOfUnits(test);

                                        if (test_result == null)
                                        {
                                            missing_list.Add(test);
                                        }
                                        else
                                        {
                                            // Unit problems take precedence over the recorded
                                            // result, using the same rule as
                                            // BuildCompareResultTree.
                                            if (test_result.m_all_units_tested == false || (test_result.m_number_of_available_units != expected_number_of_units && test_result.m_number_of_available_units != null && expected_number_of_units != null))
                                            {
                                                missing_unit_list.Add(test);
                                            }
                                            else
                                            {
                                                // Pass-type results go to passed and fail, abort and
                                                // hardware results go to failed; any other value is
                                                // reported as missing.
                                                switch (test_result.m_test_result)
                                                {
                                                    case eTestResult.PASSED:
                                                    case eTestResult.SKIPPED_PASSED:
                                                    case eTestResult.REPLACED_PASSED:
                                                    case eTestResult.INSUFFICIENT_SPECIFIED_PASSED:
                                                        passed_list.Add(test);
                                                        break;
                                                    case eTestResult.FAILED:
                                                    case eTestResult.ABORTED:
                                                    case eTestResult.UNKNOWN_ABORT:
                                                    case eTestResult.INCOMPATIBLE_HARDWARE:
                                                    case eTestResult.SKIPPED_FAILED:
                                                    case eTestResult.REPLACED_FAILED:
                                                    case eTestResult.INSUFFICIENT_SPECIFIED_FAILED:
                                                        failed_list.Add(test);
                                                        break;
                                                    default:
                                                        missing_list.Add(test);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // save report
                                StreamWriter sw = null;
                                try
                                {
                                    // save file in folder
                                    string temp_file_name = "";
                                    // GetValidFilename builds the file name in the chosen folder
                                    // from the DUT name. When it returns false, no file is written
                                    // for this root.
                                    if (cFile.GetValidFilename(ref temp_file_name, folder_path, "Failed and missing report of " + compare_result_test_set.DUTName, ".txt", false))
                                    {
                                        // Overwrites any existing file.
                                        sw = new StreamWriter(temp_file_name, false);
                                    }
                                }
                                catch
                                {
                                    sw = null;
                                }

                                if (sw != null)
                                {
                                    sw.WriteLine(compare_result_test_set.ToString(cCommandLine.m_navigator_report_type));
                                    sw.WriteLine();
                                    sw.WriteLine("compared with:");
                                    foreach (String compared_with_text in compared_with_list)
                                    {
                                        sw.WriteLine(compared_with_text);
                                    }

                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    // The passed section is written only when a report type is
                                    // set. The failed entries use the report-type format, while
                                    // missing entries use plain ToString.
                                    if (cCommandLine.m_navigator_report_type != null)
                                    {
                                        sw.WriteLine("PASSED:");
                                        sw.WriteLine("-------");
                                        foreach (cTestSet.cTest test in passed_list)
                                        {
                                            sw.WriteLine(test.ToString(cCommandLine.m_navigator_report_type));
                                        }

                                        sw.WriteLine();
                                        sw.WriteLine();
                                        sw.WriteLine();
                                    }

                                    sw.WriteLine("FAILED:");
                                    sw.WriteLine("-------");
                                    if (failed_list.Count > 0)
                                    {
                                        foreach (cTestSet.cTest test in failed_list)
                                        {
                                            sw.WriteLine(test.ToString(cCommandLine.m_navigator_report_type));
                                        }
                                    }
                                    else
                                    {
                                        sw.WriteLine("none");
                                    }

                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    sw.WriteLine("MISSING:");
                                    sw.WriteLine("--------");
                                    if (missing_list.Count > 0)
                                    {
                                        foreach (cTestSet.cTest test in missing_list)
                                        {
                                            sw.WriteLine(test.ToString());
                                        }
                                    }
                                    else
                                    {
                                        sw.WriteLine("none");
                                    }

                                    sw.WriteLine();
                                    sw.WriteLine();
                                    sw.WriteLine();

                                    sw.WriteLine("MISSING TESTED UNIT(S) OR UNEXPECTED NUMBER OF UNITS:");
                                    sw.WriteLine("-----------------------------------------------------");
                                    if (missing_unit_list.Count > 0)
                                    {
                                        foreach (cTestSet.cTest test in missing_unit_list)
                                        {
                                            sw.WriteLine(test.ToString());
                                        }
                                    }
                                    else
                                    {
                                        sw.WriteLine("none");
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
        /// Rechecks the registration rules, asks for a folder, writes the signed XML, and reports
        /// the outcome in a message box.
        /// </summary>
        private void SaveRegistrationFileDiiA_Click(object sender, EventArgs e)
        {
            if (SaveRegistrationFileDiiABtn.Enabled)
            {
                if (m_registration_validation != null)
                {
                    // The button's Enabled state reflects only is_valid, so the full rules are
                    // checked again here, and the reason is shown when they fail.
                    if (m_registration_validation.GetValidationStatus() == false)
                    {
                        cMessageBox.Show("Generating registration file not possible:\r\n\r\n" + m_registration_validation.GetToolTipInfo(), "Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    bool succeeded = false;
                    // Always true at this point, since a false status has already returned.
                    if (m_registration_validation.GetValidationStatus() == true)
                    {
                        // load folder to store docu
                        string folder_path = m_folder_path;

                        FolderBrowserDialog save_folder_browser_dialog = new FolderBrowserDialog();
                        save_folder_browser_dialog.SelectedPath = folder_path;

                        // prevent stream lost timeout over transition to folder dialog
                        cProbitFramework.Probit_MuteStreamLostTimeout(true);
                        // Both timeouts are muted while the modal folder dialog is open and
                        // unmuted afterwards, in reverse order.
                        cProbitSecondaryFramework.Probit_MuteStreamLostTimeout(true);
                        DialogResult dialog_result = save_folder_browser_dialog.ShowDialog();
                        cProbitSecondaryFramework.Probit_MuteStreamLostTimeout(false);
                        cProbitFramework.Probit_MuteStreamLostTimeout(false);

                        if (dialog_result == DialogResult.OK)
                        {
                            folder_path = save_folder_browser_dialog.SelectedPath;

                            string temp_file_name = "";
                            // registration_test_set is non-null here because GetValidationStatus
                            // passed.
                            if (cFile.GetValidFilename(ref temp_file_name, folder_path, "DiiA Registration of " + m_registration_validation.registration_test_set.DUTName, ".xml", false))
                            {
                                // The file name is passed by ref, and the success message shows
                                // the value this call leaves in it.
                                succeeded = m_registration_validation.WriteRegistrationFile(ref temp_file_name);
                                if (succeeded)
                                {
                                    // AddSignature is called only after a successful write.
                                    cGlobalSignature.AddSignature(temp_file_name, 1);
                                }
                            }

                            if (succeeded)
                            {
                                cMessageBox.Show("Generating registration file completed.\r\n\r\n" + temp_file_name, "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        // The folder dialog is disposed whether or not a folder was chosen.
                        save_folder_browser_dialog.Dispose();
                    }

                    if (!succeeded)
                    {
                        cMessageBox.Show("Generating registration file failed.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the skin font, scaled by the optional command-line factor (default 1), to the
        /// three trees and the property grid. Status bar labels get the unscaled font. Null checks
        /// cover calls made before the controls exist.
        /// </summary>
        protected override void InitDrawing()
        {
            base.InitDrawing();

            float scale = 1;

            if (cCommandLine.m_navigator_scaling != null)
            {
                scale = (float)cCommandLine.m_navigator_scaling;
            }

            if (DUTTestSetTree != null)
            {
                DUTTestSetTree.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            }

            if (CompareTestSetSelectionTree != null)
            {
                CompareTestSetSelectionTree.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            }

            if (CompareResultTree != null)
            {
                CompareResultTree.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            }

            if (PropertyGrid != null)
            {
                PropertyGrid.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale);
            }

            if (StatusBar != null)
            {
                foreach (ToolStripItem item in StatusBar.Items)
                {
                    // Only items whose type is exactly ToolStripStatusLabel are changed.
                    if (item.GetType() == typeof(ToolStripStatusLabel))
                    {
                        item.Font = cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cVerifyDialog));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.DUTTestSetTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.PropertyGrid = new SkinDesign.PelvoLia.PropertyGrid.cPropertyGrid();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CompareTestSetSelectionTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.HidePassedCheckBox = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.CompareResultTree = new PelvoLia.TriStateTreeView.cTriStateTreeView();
            this.SaveFailedMissingReportBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.SaveRegistrationFileDiiABtn = new SkinDesign.PelvoLia.Button.cButton();
            this.CloseBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.StatusBar = new SkinDesign.PelvoLia.StatusBar.cStatusBar();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(12, 12);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.label1);
            this.splitContainer.Panel1.Controls.Add(this.panel1);
            this.splitContainer.Panel1MinSize = 360;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer.Panel2MinSize = 724;
            this.splitContainer.Size = new System.Drawing.Size(1244, 613);
            this.splitContainer.SplitterDistance = 360;
            this.splitContainer.SplitterIncrement = 5;
            this.splitContainer.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoEllipsis = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 586);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(354, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "Hint: Select a test set based on the DUT results";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.splitContainer2);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 562);
            this.panel1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.DUTTestSetTree);
            this.splitContainer2.Panel1MinSize = 200;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.PropertyGrid);
            this.splitContainer2.Size = new System.Drawing.Size(360, 562);
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer2.SplitterIncrement = 5;
            this.splitContainer2.TabIndex = 0;
            // 
            // DUTTestSetTree
            // 
            this.DUTTestSetTree.Checkable = true;
            this.DUTTestSetTree.CheckSizeOffset = 2;
            this.DUTTestSetTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DUTTestSetTree.FirstLevelCheckOnly = true;
            this.DUTTestSetTree.ImageIndex = 1;
            this.DUTTestSetTree.Location = new System.Drawing.Point(0, 0);
            this.DUTTestSetTree.Name = "DUTTestSetTree";
            this.DUTTestSetTree.SelectedImageIndex = 1;
            this.DUTTestSetTree.Size = new System.Drawing.Size(360, 200);
            this.DUTTestSetTree.TabIndex = 0;
            this.DUTTestSetTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.GeneralTree_BeforeCheck);
            this.DUTTestSetTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.DUTTestSetTree_AfterCheck);
            // 
            // PropertyGrid
            // 
            this.PropertyGrid.ActiveReadonly = true;
            this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGrid.HelpVisible = false;
            this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.PropertyGrid.Name = "PropertyGrid";
            this.PropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.PropertyGrid.Size = new System.Drawing.Size(360, 358);
            this.PropertyGrid.TabIndex = 0;
            this.PropertyGrid.ToolbarVisible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1MinSize = 360;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.HidePassedCheckBox);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Panel2MinSize = 360;
            this.splitContainer1.Size = new System.Drawing.Size(880, 613);
            this.splitContainer1.SplitterDistance = 438;
            this.splitContainer1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoEllipsis = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 586);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(432, 27);
            this.label2.TabIndex = 0;
            this.label2.Text = "Hint: Select a test sequence set or parts of it for comparison";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.CompareTestSetSelectionTree);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(438, 562);
            this.panel2.TabIndex = 1;
            // 
            // CompareTestSetSelectionTree
            // 
            this.CompareTestSetSelectionTree.Checkable = true;
            this.CompareTestSetSelectionTree.CheckSizeOffset = 2;
            this.CompareTestSetSelectionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompareTestSetSelectionTree.FirstLevelCheckOnly = false;
            this.CompareTestSetSelectionTree.ImageIndex = 1;
            this.CompareTestSetSelectionTree.Location = new System.Drawing.Point(0, 0);
            this.CompareTestSetSelectionTree.Name = "CompareTestSetSelectionTree";
            this.CompareTestSetSelectionTree.SelectedImageIndex = 1;
            this.CompareTestSetSelectionTree.Size = new System.Drawing.Size(438, 562);
            this.CompareTestSetSelectionTree.TabIndex = 0;
            this.CompareTestSetSelectionTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.GeneralTree_BeforeCheck);
            this.CompareTestSetSelectionTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.CompareTestSetSelectionTree_AfterCheck);
            // 
            // HidePassedCheckBox
            // 
            this.HidePassedCheckBox.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.HidePassedCheckBox.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.HidePassedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HidePassedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.HidePassedCheckBox.ButtonText = "";
            this.HidePassedCheckBox.ChangeCheckStateOnClick = true;
            this.HidePassedCheckBox.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.GREEN;
            this.HidePassedCheckBox.Checked = false;
            this.HidePassedCheckBox.CheckSizeOffset = 3;
            this.HidePassedCheckBox.Clickable = true;
            this.HidePassedCheckBox.EnableCheckability = true;
            this.HidePassedCheckBox.EnableHoverAnimation = false;
            this.HidePassedCheckBox.EnableMouseButtonActionByKey = true;
            this.HidePassedCheckBox.FontSizeScale = 1F;
            this.HidePassedCheckBox.HoverAnimationRate = 30;
            this.HidePassedCheckBox.IsVirtualDisabled = false;
            this.HidePassedCheckBox.Location = new System.Drawing.Point(292, 564);
            this.HidePassedCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.HidePassedCheckBox.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.OK;
            this.HidePassedCheckBox.MediaSymbolYOffset = 0;
            this.HidePassedCheckBox.MinimumSize = new System.Drawing.Size(16, 16);
            this.HidePassedCheckBox.Name = "HidePassedCheckBox";
            this.HidePassedCheckBox.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.HidePassedCheckBox.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.HidePassedCheckBox.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.HidePassedCheckBox.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.HidePassedCheckBox.OKCheckedColorStart = System.Drawing.Color.Green;
            this.HidePassedCheckBox.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.HidePassedCheckBox.ProgressAnimationRate = 4;
            this.HidePassedCheckBox.ShowFocus = true;
            this.HidePassedCheckBox.ShowProgressAnimation = false;
            this.HidePassedCheckBox.ShowProgressAnimationVertical = false;
            this.HidePassedCheckBox.Size = new System.Drawing.Size(16, 16);
            this.HidePassedCheckBox.TabIndex = 0;
            this.HidePassedCheckBox.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.HidePassedCheckBox.TextMargin = 2;
            this.HidePassedCheckBox.TextXOffset = 0;
            this.HidePassedCheckBox.TextYOffset = 0;
            this.HidePassedCheckBox.ValueChanged += new System.EventHandler(this.HidePassedCheckBox_ValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 586);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(432, 27);
            this.label3.TabIndex = 0;
            this.label3.Text = "Hint: View comparison result";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(316, 566);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Hide passed test results";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.CompareResultTree);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(438, 562);
            this.panel3.TabIndex = 1;
            // 
            // CompareResultTree
            // 
            this.CompareResultTree.Checkable = false;
            this.CompareResultTree.CheckSizeOffset = 2;
            this.CompareResultTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompareResultTree.FirstLevelCheckOnly = true;
            this.CompareResultTree.ImageIndex = 1;
            this.CompareResultTree.Location = new System.Drawing.Point(0, 0);
            this.CompareResultTree.Name = "CompareResultTree";
            this.CompareResultTree.SelectedImageIndex = 1;
            this.CompareResultTree.Size = new System.Drawing.Size(438, 562);
            this.CompareResultTree.TabIndex = 0;
            this.CompareResultTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.GeneralTree_BeforeCheck);
            // 
            // SaveFailedMissingReportBtn
            // 
            this.SaveFailedMissingReportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveFailedMissingReportBtn.BackColor = System.Drawing.Color.Transparent;
            this.SaveFailedMissingReportBtn.ButtonText = "Save failed / missing report";
            this.SaveFailedMissingReportBtn.Clickable = true;
            this.SaveFailedMissingReportBtn.EnableHoverAnimation = false;
            this.SaveFailedMissingReportBtn.EnableMouseButtonActionByKey = true;
            this.SaveFailedMissingReportBtn.FontSizeScale = 1F;
            this.SaveFailedMissingReportBtn.HoverAnimationRate = 30;
            this.SaveFailedMissingReportBtn.IsVirtualDisabled = false;
            this.SaveFailedMissingReportBtn.Location = new System.Drawing.Point(940, 630);
            this.SaveFailedMissingReportBtn.Margin = new System.Windows.Forms.Padding(2);
            this.SaveFailedMissingReportBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.SaveFailedMissingReportBtn.Name = "SaveFailedMissingReportBtn";
            this.SaveFailedMissingReportBtn.ProgressAnimationRate = 4;
            this.SaveFailedMissingReportBtn.ShowFocus = true;
            this.SaveFailedMissingReportBtn.ShowProgressAnimation = false;
            this.SaveFailedMissingReportBtn.ShowProgressAnimationVertical = false;
            this.SaveFailedMissingReportBtn.Size = new System.Drawing.Size(156, 24);
            this.SaveFailedMissingReportBtn.TabIndex = 2;
            this.SaveFailedMissingReportBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SaveFailedMissingReportBtn.TextMargin = 4;
            this.SaveFailedMissingReportBtn.TextXOffset = 0;
            this.SaveFailedMissingReportBtn.TextYOffset = 0;
            this.SaveFailedMissingReportBtn.Click += new System.EventHandler(this.SaveFailedMissingReport_Click);
            // 
            // SaveRegistrationFileDiiABtn
            // 
            this.SaveRegistrationFileDiiABtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveRegistrationFileDiiABtn.BackColor = System.Drawing.Color.Transparent;
            this.SaveRegistrationFileDiiABtn.ButtonText = "Save registration file for DiiA";
            this.SaveRegistrationFileDiiABtn.Clickable = true;
            this.SaveRegistrationFileDiiABtn.EnableHoverAnimation = false;
            this.SaveRegistrationFileDiiABtn.EnableMouseButtonActionByKey = true;
            this.SaveRegistrationFileDiiABtn.FontSizeScale = 1F;
            this.SaveRegistrationFileDiiABtn.HoverAnimationRate = 30;
            this.SaveRegistrationFileDiiABtn.IsVirtualDisabled = false;
            this.SaveRegistrationFileDiiABtn.Location = new System.Drawing.Point(1100, 630);
            this.SaveRegistrationFileDiiABtn.Margin = new System.Windows.Forms.Padding(2);
            this.SaveRegistrationFileDiiABtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.SaveRegistrationFileDiiABtn.Name = "SaveRegistrationFileDiiABtn";
            this.SaveRegistrationFileDiiABtn.ProgressAnimationRate = 4;
            this.SaveRegistrationFileDiiABtn.ShowFocus = true;
            this.SaveRegistrationFileDiiABtn.ShowProgressAnimation = false;
            this.SaveRegistrationFileDiiABtn.ShowProgressAnimationVertical = false;
            this.SaveRegistrationFileDiiABtn.Size = new System.Drawing.Size(156, 24);
            this.SaveRegistrationFileDiiABtn.TabIndex = 1;
            this.SaveRegistrationFileDiiABtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SaveRegistrationFileDiiABtn.TextMargin = 4;
            this.SaveRegistrationFileDiiABtn.TextXOffset = 0;
            this.SaveRegistrationFileDiiABtn.TextYOffset = 0;
            this.SaveRegistrationFileDiiABtn.Click += new System.EventHandler(this.SaveRegistrationFileDiiA_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CloseBtn.BackColor = System.Drawing.Color.Transparent;
            this.CloseBtn.ButtonText = "Close";
            this.CloseBtn.Clickable = true;
            this.CloseBtn.EnableHoverAnimation = false;
            this.CloseBtn.EnableMouseButtonActionByKey = true;
            this.CloseBtn.FontSizeScale = 1F;
            this.CloseBtn.HoverAnimationRate = 30;
            this.CloseBtn.IsVirtualDisabled = false;
            this.CloseBtn.Location = new System.Drawing.Point(12, 630);
            this.CloseBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CloseBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.ProgressAnimationRate = 4;
            this.CloseBtn.ShowFocus = true;
            this.CloseBtn.ShowProgressAnimation = false;
            this.CloseBtn.ShowProgressAnimationVertical = false;
            this.CloseBtn.Size = new System.Drawing.Size(156, 24);
            this.CloseBtn.TabIndex = 3;
            this.CloseBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CloseBtn.TextMargin = 4;
            this.CloseBtn.TextXOffset = 0;
            this.CloseBtn.TextYOffset = 0;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // StatusBar
            // 
            this.StatusBar.BackColor = System.Drawing.Color.Transparent;
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.StatusBar.Location = new System.Drawing.Point(0, 660);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.StatusBar.Size = new System.Drawing.Size(1268, 22);
            this.StatusBar.TabIndex = 4;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Margin = new System.Windows.Forms.Padding(18, 3, 0, 2);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // cVerifyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1268, 682);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.SaveFailedMissingReportBtn);
            this.Controls.Add(this.SaveRegistrationFileDiiABtn);
            this.Controls.Add(this.CloseBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1280, 720);
            this.Name = "cVerifyDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Check content";
            this.Load += new System.EventHandler(this.VerifyDialog_Load);
            this.Shown += new System.EventHandler(this.VerifyDialog_Shown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private cButton CloseBtn;
        private cTriStateTreeView CompareTestSetSelectionTree;
        private cButton SaveRegistrationFileDiiABtn;
        private cButton SaveFailedMissingReportBtn;
        private cTriStateTreeView DUTTestSetTree;
        private cTriStateTreeView CompareResultTree;
        private SplitContainer splitContainer;
        private SplitContainer splitContainer2;
        private cPropertyGrid PropertyGrid;
        /// <summary>
        /// Created when the form instance is created, not in InitializeComponent; SetButtonStates
        /// clears and refills it on every rebuild.
        /// </summary>
        private ToolTip save_registration_file_diia_tooltip = new ToolTip();
        private SplitContainer splitContainer1;
        private cCheckBox HidePassedCheckBox;
        private Label label2;
        private Label label1;
        private Label label3;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label label4;
        private cStatusBar StatusBar;
        private ToolStripStatusLabel StatusLabel;
    }
}
