/*
 * Turns sequence progress (tests, units, steps, step results, evaluations and test results) into
 * timestamped records appended to the shared sequence stream, then passes the parameters that the
 * communication handler derives from that stream to the registered message callback. Each record
 * follows the same order: lock the current test object, build a list of named sData values, lock
 * the stream, read the timestamp, append, and call the callback only after both locks are
 * released. Test and step counters live in static fields of cBasicTestsequenceParameters, so a
 * test message resets the step counter and each step message advances it. Step output can instead
 * be collected in a bundle buffer and emitted later as one combined step, and two suppression
 * flags mute either low-priority step output or all output. UserBreak is called at test start, at
 * unit start, after a failed evaluation and after each test result.
 */
using System;
using System.Collections.Generic;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitBench.ProbitFramework;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.Delegates;
using SupportLibrary.Enum;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using GeneralInterfaces;

namespace ProbitBench.SequenceWrapper
{
    partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        #region message events
        #region step
        /// <summary>
        /// Starts a new step record. This method is the only one in this file that advances the
        /// step counter, so the MessageEventStepResult and MessageEventStepEvaluate calls that
        /// follow attach to this step through the same StepID.
        /// </summary>
        public void MessageEventStep(string step_message, bool add_time)
        {
            // Step messages count as low priority: either flag mutes them, while test, unit and
            // result messages honour only the high-priority flag. A muted step neither advances
            // the step counter nor enters the bundle buffer.
            if (!m_suppress_messages_high_priority && !m_suppress_messages_low_priority)
            {
                // Without a stream, a communication handler and a current test object the call is
                // ignored entirely, in bundle mode as well.
                if (m_sequencestream != null &&
                    m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null)
                {
                    // While bundling, no record is written and the step counter stays unchanged;
                    // only the text goes to the buffer, and BundleMessages later emits the
                    // collected texts as one step.
                    if (!m_bundle_messages)
                    {
                        object[] parameters;
                        // Every method in this file locks the current test object first and the
                        // stream second; keeping that order in new code avoids two threads each
                        // holding one lock while waiting for the other.
                        lock (cBasicTestsequenceParameters.m_current_test)
                        {
                            // MessageEventTest resets the counter to -1, so the first step of a
                            // test gets StepID 0, the second 1, and so on.
                            cBasicTestsequenceParameters.m_current_step_id++;
                            List<sData> parameter = new List<sData>();
                            if (step_message == null)
                            {
                                step_message = "";
                            }
                            // Name must stay at index 0 because the add_time branch below
                            // overwrites parameter[0].
                            parameter.Add(new sData("Name", step_message));
                            parameter.Add(new sData("TestID", cBasicTestsequenceParameters.m_current_test_id));
                            parameter.Add(new sData("StepID", cBasicTestsequenceParameters.m_current_step_id));
                            // A format entry is attached only when the format yields a non-empty
                            // string; SetMessageEventStepFormat decides which formats are set.
                            if (m_step_format != null)
                            {
                                string a_format = m_step_format.GetFormatString();
                                if (!string.IsNullOrEmpty(a_format))
                                {
                                    parameter.Add(new sData("StepFormat", a_format));
                                }
                            }
                            lock (m_sequencestream)
                            {

                                // Reading the timestamp inside the stream lock keeps concurrent
                                // writers from appending in a different order than the one in
                                // which they read their timestamps.
                                ulong time = m_com_handler.GetCurrentTimestamp();
                                parameter.Add(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)));
                                if (add_time)
                                {
                                    string printed_time = m_com_handler.PrintTime(time);
                                    // With add_time, the timestamp used for the element is printed
                                    // into the name, so "Measure current" becomes "Measure
                                    // current", a line break, then the printed time in brackets.
                                    parameter[0] = new sData("Name", step_message + "\r\n(" + printed_time + ")");
                                }
                                m_sequencestream.AddElement(time, eSequenceEventTag.STEP, eCreator.SEQUENCE, parameter);
                                // The callback parameters are taken while the stream is still
                                // locked, so they reflect the state right after this element was
                                // added.
                                parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                            }
                        }

                        // The callback runs outside both locks, so other threads waiting on these
                        // locks are not held up by it.
                        if (m_message_callback != null)
                        {
                            m_message_callback(parameters);
                        }
                    }
                    else
                    {
                        // The buffered text gets the same time suffix a non-bundled step would
                        // get, but from a fresh timestamp because no element is written.
                        if (add_time)
                        {
                            string printed_time = m_com_handler.PrintTime(m_com_handler.GetCurrentTimestamp());
                            m_bundle_messages_buffer.Add(new string[] { step_message + "\r\n(" + printed_time + ")" });
                        }
                        else
                        {
                            // Plain steps are buffered as one-element arrays;
                            // MessageEventStepEvaluate may widen the last entry to four fields.
                            m_bundle_messages_buffer.Add(new string[] { step_message });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the pass/fail result for the current step, reusing the current StepID without
        /// advancing it. While bundling it does nothing, because BundleMessages emits one combined
        /// result using the passed flag given to StopBundleMessages.
        /// </summary>
        public void MessageEventStepResult(bool passed)
        {
            if (!m_suppress_messages_high_priority && !m_suppress_messages_low_priority)
            {
                if (m_sequencestream != null &&
                    m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null &&
                    !m_bundle_messages)
                {
                    object[] parameters;
                    // Same locking order as MessageEventStep: test object first, then stream.
                    lock (cBasicTestsequenceParameters.m_current_test)
                    {
                        List<sData> parameter = new List<sData>();
                        parameter.Add(new sData("TestID", cBasicTestsequenceParameters.m_current_test_id));
                        parameter.Add(new sData("StepID", cBasicTestsequenceParameters.m_current_step_id));
                        if (passed)
                        {
                            // The result is stored as the value cEnum.GetValue returns for the
                            // eStepResult member, not as the bool itself.
                            parameter.Add(new sData("Result", cEnum.GetValue(eStepResult.PASSED)));
                        }
                        else
                        {
                            parameter.Add(new sData("Result", cEnum.GetValue(eStepResult.FAILED)));
                        }
                        lock (m_sequencestream)
                        {

                            ulong time = m_com_handler.GetCurrentTimestamp();
                            parameter.Add(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)));
                            m_sequencestream.AddElement(time, eSequenceEventTag.STEP_RESULT, eCreator.SEQUENCE, parameter);
                            parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                        }
                    }

                    if (m_message_callback != null)
                    {
                        m_message_callback(parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the evaluation of the current step with summary, comment and expected text, and
        /// calls UserBreak with STEP when the step failed. While bundling it only folds the three
        /// texts into the most recent buffered step, so a failure in bundle mode causes no break
        /// here.
        /// </summary>
        public void MessageEventStepEvaluate(bool passed, string summary, string comment, string expected)
        {
            if (!m_suppress_messages_high_priority && !m_suppress_messages_low_priority)
            {
                if (m_sequencestream != null &&
                    m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null)
                {

                    if (m_bundle_messages)
                    {
                        // With an empty buffer an evaluation made during bundling is dropped;
                        // otherwise the last entry is rebuilt as {step text, summary, comment,
                        // expected}, replacing any earlier evaluation of that step.
                        if (m_bundle_messages_buffer != null && m_bundle_messages_buffer.Count > 0)
                        {
                            string[] last_message = m_bundle_messages_buffer[m_bundle_messages_buffer.Count - 1];
                            if (last_message != null && last_message.Length > 0)
                            {
                                m_bundle_messages_buffer[m_bundle_messages_buffer.Count - 1] = new string[] { last_message[0], summary, comment, expected };
                            }
                        }
                    }
                    else
                    {
                        object[] parameters;
                        lock (cBasicTestsequenceParameters.m_current_test)
                        {
                            List<sData> parameter = new List<sData>();
                            parameter.Add(new sData("TestID", cBasicTestsequenceParameters.m_current_test_id));
                            parameter.Add(new sData("StepID", cBasicTestsequenceParameters.m_current_step_id));
                            if (passed)
                            {
                                parameter.Add(new sData("Result", cEnum.GetValue(eStepResult.PASSED)));
                            }
                            else
                            {
                                parameter.Add(new sData("Result", cEnum.GetValue(eStepResult.FAILED)));
                            }
                            // Empty or null texts are recorded as "-", so each evaluation record
                            // carries Summary, Expected and Comment entries.
                            if (summary == "" || summary == null)
                            {
                                summary = "-";
                            }
                            // Each text is followed by its optional format entry, giving the order
                            // Summary, SummaryFormat, Expected, ExpectedFormat, Comment,
                            // CommentFormat, then Clock.
                            parameter.Add(new sData("Summary", summary));
                            if (m_summary_format != null)
                            {
                                string a_format = m_summary_format.GetFormatString();
                                if (!string.IsNullOrEmpty(a_format))
                                {
                                    parameter.Add(new sData("SummaryFormat", a_format));
                                }
                            }
                            if (expected == "" || expected == null)
                            {
                                expected = "-";
                            }
                            parameter.Add(new sData("Expected", expected));
                            if (m_expected_format != null)
                            {
                                string a_format = m_expected_format.GetFormatString();
                                if (!string.IsNullOrEmpty(a_format))
                                {
                                    parameter.Add(new sData("ExpectedFormat", a_format));
                                }
                            }
                            if (comment == "" || comment == null)
                            {
                                comment = "-";
                            }
                            parameter.Add(new sData("Comment", comment));
                            if (m_comment_format != null)
                            {
                                string a_format = m_comment_format.GetFormatString();
                                if (!string.IsNullOrEmpty(a_format))
                                {
                                    parameter.Add(new sData("CommentFormat", a_format));
                                }
                            }
                            lock (m_sequencestream)
                            {

                                ulong time = m_com_handler.GetCurrentTimestamp();
                                parameter.Add(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)));
                                m_sequencestream.AddElement(time, eSequenceEventTag.STEP_EVALUATION, eCreator.SEQUENCE, parameter);

                                // Stores a reference of the form "timestamp | test id | step id",
                                // for example "48213 | 2 | 5", built inside the stream lock from
                                // the same timestamp as the element.
                                m_last_step_reference = time.ToString() + " | " + cBasicTestsequenceParameters.m_current_test_id.ToString() + " | " + cBasicTestsequenceParameters.m_current_step_id.ToString();
                                parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                            }
                        }

                        if (m_message_callback != null)
                        {
                            m_message_callback(parameters);
                        }
                        // The break comes after the callback, so the failed evaluation has already
                        // been reported when UserBreak runs.
                        if (!passed)
                        {
                            UserBreak(eBreakReason.STEP);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Every argument defaults to null, so a call that passes only some formats clears the
        /// others; a null or empty format makes MessageEventStep and MessageEventStepEvaluate leave
        /// out the matching format entry.
        /// </summary>
        public void SetMessageEventStepFormat(cMessageFormat step_format = null, cMessageFormat summary_format = null, cMessageFormat comment_format = null, cMessageFormat expected_format = null)
        {
            m_step_format = step_format;
            m_summary_format = summary_format;
            m_comment_format = comment_format;
            m_expected_format = expected_format;
        }
        #endregion step

        #region test
        /// <summary>
        /// Opens a new test record. UserBreak, the test counter increment and the reset of start
        /// time, end time and step counter all run before the suppression check, so they take
        /// effect even when the high-priority flag mutes the record itself.
        /// </summary>
        public void MessageEventTest(string dll_name, string dll_version, string part, string chapter, string name, object additional_info)
        {
            UserBreak(eBreakReason.TEST);
            cBasicTestsequenceParameters.m_current_test_id++;
            cBasicTestsequenceParameters.m_current_test_start_time = null;
            cBasicTestsequenceParameters.m_current_test_end_time = null;
            // -1 lets the first MessageEventStep produce StepID 0.
            cBasicTestsequenceParameters.m_current_step_id = -1;

            object[] parameters = null;

            // Only the high-priority flag mutes test records; SuppressAutoMessages has no effect
            // on them.
            if (!m_suppress_messages_high_priority)
            {
                if (m_sequencestream != null &&
                    m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null)
                {
                    lock (cBasicTestsequenceParameters.m_current_test)
                    {
                        List<sData> parameter = new List<sData>();

                        parameter.Add(new sData("Name", name));
                        parameter.Add(new sData("Chapter", chapter));
                        parameter.Add(new sData("Part", part));
                        parameter.Add(new sData("Test scope time", cTime.GetClockTimeString(m_current_internal_parameters.m_test_scope_time, cGlobalProperties.STORE_CLOCK_TIME_FORMAT)));
                        // Empty placeholder at index 4, after Name, Chapter, Part and Test scope
                        // time; it is replaced by "Test date time" inside the stream lock, so
                        // adding or removing an entry before it shifts that index.
                        parameter.Add(new sData());

                        parameter.Add(new sData("TestID", cBasicTestsequenceParameters.m_current_test_id));
                        parameter.Add(new sData("Program name", "ProbitBench"));
                        parameter.Add(new sData("Program version", cGlobalApplication.m_program_version));
                        parameter.Add(new sData("Program development information", cGlobalApplication.DevelopmentInfo));
                        parameter.Add(new sData("Hardware name", cProbitFramework.cProbitDeviceInformation.Name));
                        parameter.Add(new sData("Hardware ID", cProbitFramework.cProbitDeviceInformation.m_hw_id));
                        parameter.Add(new sData("Firmware version", cProbitFramework.cProbitDeviceInformation.FWVersion));
                        parameter.Add(new sData("Firmware development information", cProbitFramework.cProbitDeviceInformation.DevelopmentFullInfo));
                        parameter.Add(new sData("DLL name", dll_name));
                        parameter.Add(new sData("DLL version", dll_version));
                        parameter.Add(new sData("DLL hash", m_current_internal_parameters.m_dll_hash));
                        parameter.Add(new sData("Used edition", cBasicTestsequenceParameters.m_used_edition));
                        parameter.Add(new sData("Used DALI interface", m_current_test_system_parameters.UsedDALIInterfaceType.ToString()));
                        parameter.Add(new sData("Used break on error", m_current_test_system_parameters.BreakOnError == eFixedBool.YES));
                        parameter.Add(new sData("Used developer mode", m_current_test_system_parameters.DeveloperMode == eFixedBool.YES));
                        parameter.Add(new sData("Default config", cBasicTestsequenceParameters.m_current_default_config));
                        parameter.Add(new sData("BPS voltage", cBasicTestsequenceParameters.m_standard_bps_voltage));
                        parameter.Add(new sData("BPS current limit", cBasicTestsequenceParameters.m_standard_bps_current_limit));
                        parameter.Add(new sData("Low voltage", cBasicTestsequenceParameters.m_standard_low_voltage));
                        parameter.Add(new sData("Rise time", cBasicTestsequenceParameters.m_standard_rise_time));
                        parameter.Add(new sData("Fall time", cBasicTestsequenceParameters.m_standard_fall_time));
                        parameter.Add(new sData("DUT name", m_current_test_system_parameters.DUTName));
                        parameter.Add(new sData("DUT manufacturer", m_current_test_system_parameters.DUTManufacturer));
                        parameter.Add(new sData("DUT version", m_current_test_system_parameters.DUTVersion));
                        parameter.Add(new sData("DUT comment", m_current_test_system_parameters.DUTComment));
                        parameter.Add(new sData("Used test system options", m_current_test_system_parameters.ToString(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.NONE)));
                        parameter.Add(new sData("Used ed1 options", m_current_ed1_test_parameters.ToString(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.NONE)));
                        parameter.Add(new sData("Used ed2 options", m_current_ed2_test_parameters.ToString(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.NONE)));
                        // Generic options are listed as a count entry followed by one indexed
                        // entry per string: two strings give "Used generic options.List length" =
                        // 2, then "Used generic options[0]" and "Used generic options[1]". A null
                        // list records a length of 0.
                        List<string> generic_param = m_current_generic_test_parameters.ToStringAllCategories(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.NONE, true);
                        if (generic_param != null)
                        {
                            parameter.Add(new sData("Used generic options.List length", generic_param.Count));
                            for (int i = 0; i < generic_param.Count; i++)
                            {
                                parameter.Add(new sData("Used generic options[" + i.ToString() + "]", generic_param[i]));
                            }
                        }
                        else
                        {
                            parameter.Add(new sData("Used generic options.List length", 0));
                        }
                        // The REGISTRATION-relevant text of all four option sets is concatenated
                        // with no separator into a single entry.
                        string registration_param = "";
                        registration_param += m_current_test_system_parameters.ToString(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.REGISTRATION);
                        registration_param += m_current_ed1_test_parameters.ToString(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.REGISTRATION);
                        registration_param += m_current_ed2_test_parameters.ToString(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.REGISTRATION);
                        List<string> generic_registration_param = m_current_generic_test_parameters.ToStringAllCategories(aTestsequenceOptions.cOptionMeta.eRelevanceFlag.REGISTRATION, false);
                        if (generic_registration_param != null)
                        {
                            for (int i = 0; i < generic_registration_param.Count; i++)
                            {
                                registration_param += generic_registration_param[i];
                            }
                        }
                        parameter.Add(new sData("Used registration relevant options", registration_param));

                        // Extra entries are appended only when additional_info is exactly an sData
                        // array or exactly a List<sData>; any other type is ignored without error.
                        if (additional_info != null)
                        {
                            if (additional_info.GetType() == typeof(sData[]))
                            {
                                sData[] additional_info_parameter = (sData[])additional_info;
                                if (additional_info_parameter.Length > 0)
                                {
                                    parameter.AddRange(additional_info_parameter);
                                }
                            }
                            else if (additional_info.GetType() == typeof(List<sData>))
                            {
                                List<sData> additional_info_parameter = (List<sData>)additional_info;
                                if (additional_info_parameter.Count > 0)
                                {
                                    parameter.AddRange(additional_info_parameter);
                                }
                            }
                        }
                        lock (m_sequencestream)
                        {

                            ulong time = m_com_handler.GetCurrentTimestamp();
                            // The start time is set only here, when the record is written; if the
                            // record is muted it stays null and MessageEventTestResult leaves out
                            // the run time.
                            cBasicTestsequenceParameters.m_current_test_start_time = DateTime.Now;
                            // Fills the placeholder with the same start time that
                            // MessageEventTestResult later subtracts from the end time.
                            parameter[4] = new sData("Test date time", cTime.GetClockTimeString(cBasicTestsequenceParameters.m_current_test_start_time.Value, cGlobalProperties.STORE_CLOCK_TIME_FORMAT));
                            m_sequencestream.AddElement(time, eSequenceEventTag.TEST, eCreator.SEQUENCE, parameter);
                            parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                        }
                    }

                    if (m_message_callback != null)
                    {
                        m_message_callback(parameters);
                    }
                }
            }
        }
        #endregion test

        #region unit
        /// <summary>
        /// Records the start of a unit. UserBreak is called only for units that are not skipped,
        /// with a label of type and number: unit_type "Unit" and unit_number 3 give "Unit 3".
        /// </summary>
        public void MessageEventTestUnit(int unit_number, bool unit_skipped, string unit_type)
        {
            if (!unit_skipped)
            {
                UserBreak(eBreakReason.TEST, (unit_type + " " + unit_number.ToString()));
            }
            if (!m_suppress_messages_high_priority)
            {
                if (m_sequencestream != null &&
                    m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null)
                {
                    object[] parameters;
                    lock (cBasicTestsequenceParameters.m_current_test)
                    {
                        List<sData> parameter = new List<sData>();

                        // The unit type itself becomes the entry name, with the unit number as its
                        // value.
                        parameter.Add(new sData((unit_type), unit_number));
                        parameter.Add(new sData("Unit skipped", unit_skipped));

                        lock (m_sequencestream)
                        {

                            ulong time = m_com_handler.GetCurrentTimestamp();
                            parameter.Add(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)));
                            m_sequencestream.AddElement(time, eSequenceEventTag.TEST_UNIT, eCreator.SEQUENCE, parameter);
                            parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                        }
                    }

                    if (m_message_callback != null)
                    {
                        m_message_callback(parameters);
                    }
                }
            }
        }
        #endregion unit

        #region result
        /// <summary>
        /// Common writer for all test result variants. A Comment entry is added only for non-empty
        /// text, null references are skipped, and the nullable unit fields appear only when they
        /// have values. UserBreak with RESULT at the end runs whether or not the record was
        /// written.
        /// </summary>
        private void MessageEventTestResult(eTestResult result, string test_result_comment, List<string> error_references, List<string> warning_references, List<string> report_references, bool? all_units_tested, int? number_of_available_units)
        {
            if (!m_suppress_messages_high_priority)
            {
                if (m_sequencestream != null &&
                    m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null)
                {
                    object[] parameters;
                    lock (cBasicTestsequenceParameters.m_current_test)
                    {
                        List<sData> parameter = new List<sData>();
                        parameter.Add(new sData("TestID", cBasicTestsequenceParameters.m_current_test_id));
                        parameter.Add(new sData("Result", cEnum.GetValue(result)));
                        if (test_result_comment != "" && test_result_comment != null)
                        {
                            parameter.Add(new sData("Comment", test_result_comment));
                        }
                        // Each reference becomes its own entry with a repeated name, so three
                        // error references give three "Error reference" entries in list order.
                        if (error_references != null)
                        {
                            foreach (string a_reference in error_references)
                            {
                                if (a_reference != null)
                                {
                                    parameter.Add(new sData("Error reference", a_reference));
                                }
                            }
                        }
                        if (warning_references != null)
                        {
                            foreach (string a_reference in warning_references)
                            {
                                if (a_reference != null)
                                {
                                    parameter.Add(new sData("Warning reference", a_reference));
                                }
                            }
                        }
                        if (report_references != null)
                        {
                            foreach (string a_reference in report_references)
                            {
                                if (a_reference != null)
                                {
                                    parameter.Add(new sData("Report reference", a_reference));
                                }
                            }
                        }
                        if (all_units_tested != null)
                        {
                            parameter.Add(new sData("All units tested", all_units_tested.Value));
                        }
                        if (number_of_available_units != null)
                        {
                            parameter.Add(new sData("Number of available units", number_of_available_units.Value));
                        }
                        lock (m_sequencestream)
                        {

                            ulong time = m_com_handler.GetCurrentTimestamp();
                            // The end time is stamped inside the stream lock next to the element
                            // timestamp and also serves as the Clock value.
                            cBasicTestsequenceParameters.m_current_test_end_time = DateTime.Now;
                            parameter.Add(new sData("Clock", cTime.GetClockTimeString(cBasicTestsequenceParameters.m_current_test_end_time.Value, cGlobalProperties.STORE_CLOCK_TIME_FORMAT)));
                            // Run time depends on the start time set by MessageEventTest; the
                            // end-time check always holds here because the value was just
                            // assigned.
                            if (cBasicTestsequenceParameters.m_current_test_start_time != null && cBasicTestsequenceParameters.m_current_test_end_time != null)
                            {
                                parameter.Add(new sData("Test run time", cTime.GetClockTimeDeltaString(cBasicTestsequenceParameters.m_current_test_start_time.Value, cBasicTestsequenceParameters.m_current_test_end_time.Value)));
                            }
                            m_sequencestream.AddElement(time, eSequenceEventTag.TEST_RESULT, eCreator.SEQUENCE, parameter);
                            parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                        }
                    }

                    if (m_message_callback != null)
                    {
                        m_message_callback(parameters);
                    }
                }
            }
            UserBreak(eBreakReason.RESULT);
        }

        /// <summary>
        /// Maps the two flags onto a result: aborted and not passed gives ABORTED, aborted and
        /// passed gives UNKNOWN_ABORT, passed without abort gives PASSED, and the remaining case
        /// gives FAILED. The UNKNOWN start value is always overwritten, and the empty comment means
        /// no Comment entry.
        /// </summary>
        public void MessageEventTestResult(bool passed, bool aborted, List<string> error_references, List<string> warning_references, List<string> report_references, bool? all_units_tested, int? number_of_available_units)
        {
            eTestResult result = eTestResult.UNKNOWN;
            if (aborted && !passed)
            {
                result = eTestResult.ABORTED;
            }
            else if (aborted && passed)
            {
                result = eTestResult.UNKNOWN_ABORT;
            }
            else if (!aborted && passed)
            {
                result = eTestResult.PASSED;
            }
            else
            {
                result = eTestResult.FAILED;
            }
            MessageEventTestResult(result, "", error_references, warning_references, report_references, all_units_tested, number_of_available_units);
        }

        /// <summary>
        /// Skip, replace and insufficient-specified results differ only in the result pair chosen
        /// by passed; each passes its comment and no references or unit information.
        /// </summary>
        public void MessageEventTestResultSkip(string skip_comment, bool passed)
        {
            if (passed)
            {
                MessageEventTestResult(eTestResult.SKIPPED_PASSED, skip_comment, null, null, null, null, null);
            }
            else
            {
                MessageEventTestResult(eTestResult.SKIPPED_FAILED, skip_comment, null, null, null, null, null);
            }
        }

        public void MessageEventTestResultReplace(string replace_comment, bool passed)
        {
            if (passed)
            {
                MessageEventTestResult(eTestResult.REPLACED_PASSED, replace_comment, null, null, null, null, null);
            }
            else
            {
                MessageEventTestResult(eTestResult.REPLACED_FAILED, replace_comment, null, null, null, null, null);
            }
        }

        public void MessageEventTestResultInsufficientSpecified(string insufficient_specified_comment, bool passed)
        {
            if (passed)
            {
                MessageEventTestResult(eTestResult.INSUFFICIENT_SPECIFIED_PASSED, insufficient_specified_comment, null, null, null, null, null);
            }
            else
            {
                MessageEventTestResult(eTestResult.INSUFFICIENT_SPECIFIED_FAILED, insufficient_specified_comment, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Incompatible hardware has a single result value, independent of pass or fail.
        /// </summary>
        public void MessageEventTestResultIncompatibleHardware(string incompatible_hardware_comment)
        {
            MessageEventTestResult(eTestResult.INCOMPATIBLE_HARDWARE, incompatible_hardware_comment, null, null, null, null, null);
        }
        #endregion result

        #endregion  message events


        #region suppress
        /// <summary>
        /// Affects only the low-priority flag, so it mutes step, step result and evaluation
        /// messages but leaves test, unit and result records untouched.
        /// </summary>
        public void SuppressAutoMessages(bool suppress)
        {
            SuppressMessagesLowPriority(suppress);
        }
        private void SuppressMessagesLowPriority(bool suppress)
        {
            m_suppress_messages_low_priority = suppress;
        }
        /// <summary>
        /// Setting this flag mutes every record type in this file; the UserBreak calls in
        /// MessageEventTest, MessageEventTestUnit and MessageEventTestResult still run.
        /// </summary>
        private void SuppressMessagesHighPriority(bool suppress)
        {
            m_suppress_messages_high_priority = suppress;
        }
        #endregion suppress

        #region bundle
        /// <summary>
        /// Enabling bundling also empties the buffer, because ClearBundledMessages runs on every
        /// state change; the passed value and empty pre-message have no effect on this path.
        /// </summary>
        public void StartBundleMessages()
        {
            BundleMessages(true, true, "");
        }
        /// <summary>
        /// Ends bundling and emits the buffered steps as one step with the given result, with
        /// pre_bundle_message as its first line.
        /// </summary>
        public void StopBundleMessages(bool passed, string pre_bundle_message)
        {
            BundleMessages(false, passed, pre_bundle_message);
        }
        /// <summary>
        /// Empties the buffer before ending bundling, so nothing is emitted; with bundling already
        /// off it only clears the buffer.
        /// </summary>
        private void StopBundleMessages()
        {
            ClearBundledMessages();
            StopBundleMessages(true, null);
        }
        /// <summary>
        /// Acts only when the requested state differs from the current one, so a repeated start or
        /// stop does nothing and keeps the buffer as it is.
        /// </summary>
        private void BundleMessages(bool enable_bundle, bool passed, string pre_bundle_message)
        {
            if (m_bundle_messages != enable_bundle)
            {
                // The flag is switched off before the buffer is emitted, so the MessageEventStep,
                // MessageEventStepResult and MessageEventStepEvaluate calls below write real
                // records instead of buffering again.
                m_bundle_messages = enable_bundle;
                if (!enable_bundle && m_bundle_messages_buffer != null && m_bundle_messages_buffer.Count > 0)
                {
                    string message_agr = "";
                    string summary_agr = "";
                    string comment_agr = "";
                    string expected_agr = "";
                    if (!string.IsNullOrEmpty(pre_bundle_message))
                    {
                        message_agr += pre_bundle_message;
                    }
                    // Field 0 of each entry is joined with line breaks after the pre-message, and
                    // fields 1 to 3 go into their own joined texts. Pre-message "Group" with
                    // entries {"A"} and {"B","s","c","e"} yields step "Group\r\nA\r\nB", summary
                    // "s", comment "c" and expected "e".
                    bool message_found = false;
                    foreach (string[] an_message in m_bundle_messages_buffer)
                    {
                        if (an_message != null)
                        {
                            if (an_message.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(message_agr))
                                {
                                    message_agr += "\r\n";
                                }
                                message_agr += an_message[0];
                                message_found = true;
                            }
                            if (an_message.Length > 1)
                            {
                                if (!string.IsNullOrEmpty(summary_agr))
                                {
                                    summary_agr += "\r\n";
                                }
                                summary_agr += an_message[1];
                            }
                            if (an_message.Length > 2)
                            {
                                if (!string.IsNullOrEmpty(comment_agr))
                                {
                                    comment_agr += "\r\n";
                                }
                                comment_agr += an_message[2];
                            }
                            if (an_message.Length > 3)
                            {
                                if (!string.IsNullOrEmpty(expected_agr))
                                {
                                    expected_agr += "\r\n";
                                }
                                expected_agr += an_message[3];
                            }
                        }
                    }
                    // The combined step is emitted only if at least one entry had a text, so a
                    // pre-message alone produces nothing. An evaluation follows only when some
                    // entry carried evaluation text, and a failed one leads to a STEP break.
                    if (message_found)
                    {
                        MessageEventStep(message_agr);
                        MessageEventStepResult(passed);
                        if (!string.IsNullOrEmpty(summary_agr) || !string.IsNullOrEmpty(comment_agr) || !string.IsNullOrEmpty(expected_agr))
                        {
                            MessageEventStepEvaluate(passed, summary_agr, comment_agr, expected_agr);
                        }
                    }
                }

                // Runs on every state change, so the buffer is emptied both after emitting and
                // when bundling starts.
                ClearBundledMessages();
            }
        }
        private void ClearBundledMessages()
        {
            if (m_bundle_messages_buffer != null)
            {
                m_bundle_messages_buffer.Clear();
            }
        }
        #endregion bundle

        #region other
        /// <summary>
        /// Formats a duration given in milliseconds. A null format picks the unit from the size: 2
        /// (minutes) from 60000, 1 (seconds) from 1000, otherwise 0 (milliseconds); any other
        /// explicit value falls through to the millisecond case.
        /// </summary>
        public string GetTime(double time, int? format)
        {
            string return_time = "";
            if (format == null)
            {
                if (time >= 60000)
                {
                    format = 2;
                }
                else if (time >= 1000)
                {
                    format = 1;
                }
                else
                {
                    format = 0;
                }
            }
            switch (format.Value)
            {
                case 1:
                    // For example, 1500 gives 1.5 before cNumbers.Round is applied with 4, and the
                    // text ends in " s".
                    return_time = cNumbers.Round(time / 1000.0, 4) + " s";
                    break;
                case 2:
                    double timeInMinute = cNumbers.Round(time / 60000.0, 4);
                    string unitString = "";
                    // The singular is used only when the rounded value is exactly 1, so 60000
                    // gives "1 minute" and 90000 gives "1.5 minutes".
                    if (timeInMinute == 1)
                    {
                        unitString = " minute";
                    }
                    else
                    {
                        unitString = " minutes";
                    }
                    return_time = timeInMinute + unitString;
                    break;
                default:
                    // Concatenating a double uses the current culture's formatting, so 250.5 may
                    // appear as "250.5 ms" or "250,5 ms".
                    return_time = time + " ms";
                    break;
            }
            return return_time;
        }
        #endregion other
    }
}
