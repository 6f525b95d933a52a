/*
 * Evaluates the outcome of DALI test-sequence steps and wraps timing, macro and bus-recording
 * helpers for aTestsequenceEd2. Command elements arrive as cCommandElementBase.
 * IsCommandTypeVersion (2 through 7) picks the matching cast and typed overload, so the exception
 * check, list expansion and the three result/expected builders each repeat the same version
 * ladder. Answer checks compare the inherited answer value through mySequenceControl2 and report
 * through Error or Report. Bus recording goes to mySequenceControl2 for the Wired interface and
 * otherwise to virtual hooks that halt unless overridden. The wired time limit set by
 * StopBusRecording is kept in m_wired_bus_recording_time_limit_in_µs, cleared by StartBusRecording
 * and ClearBusRecording, and read back by TimeDifference through GetBusRecordingTimeLimitInUs.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.List;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using ProbitConstants.Probit.Defines;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using GeneralInterfaces;

namespace InterfacesEd2
{
    public abstract partial class aTestsequenceEd2 : aTestsequence
    {
        /// <summary>
        /// Builds a cTimeValue from the number read in the given unit, then reads that value back
        /// in microseconds and casts it to uint.
        /// </summary>
        public uint ConvertToMicrosecond(double time_value, cTime.eDeltaFormat format)
        {
            cTimeValue time = cTimeValue.CreateFromDouble(time_value, format);
            return (uint)time.GetTime(cTime.eDeltaFormat.Microsecond);
        }

        /// <summary>
        /// A null time yields 0 instead of throwing, so a missing time and a zero duration look the
        /// same to the caller.
        /// </summary>
        public uint ConvertToMicrosecond(cTimeValue time)
        {
            if (time != null)
            {
                return (uint)time.GetTime(cTime.eDeltaFormat.Microsecond);
            }
            return 0;
        }

        #region command evaluation

        /// <summary>
        /// With results_length_match_needed true the two counts must be equal. With it false the
        /// command list may be longer, and only the first command_results.Count commands are
        /// checked. A count mismatch the flag does not allow, such as 2 commands against 3 results,
        /// returns false without checking anything. A null list also returns false.
        /// </summary>
        public bool IsException(List<cCommandElementBase> command_list, List<sDRSResult> command_results, bool results_length_match_needed)
        {
            bool exception = false;

            if ((command_list != null) &&
                (command_results != null))
            {
                // if command list and result list match or command list can be longer than result list
                if (((command_list.Count == command_results.Count) && results_length_match_needed) ||
                    ((command_list.Count >= command_results.Count) && !results_length_match_needed))
                {
                    // evaluate each command result
                    for (int cmd_idx = 0; cmd_idx < command_results.Count; cmd_idx++)
                    {
                        // The loop keeps going after a hit, so every remaining pair still goes
                        // through its handler. The flag can only turn true.
                        if (IsException(command_list[cmd_idx], command_results[cmd_idx]))
                        {
                            exception = true;
                        }
                    }
                }
            }

            return exception;
        }

        /// <summary>
        /// Chooses the exception handler for the command's version and lets it judge the result
        /// against the command's accepted exceptions. A handler signals an unacceptable answer by
        /// throwing cTestsequenceException, which becomes true here. Any other exception type
        /// passes through. A null command, or a version outside 2 to 7, gives false. Each cast
        /// depends on IsCommandTypeVersion(n) agreeing with the cCommandElementn type.
        /// </summary>
        public bool IsException(cCommandElementBase command, sDRSResult command_result)
        {
            bool exception = false;

            if (command != null)
            {
                if (command.IsCommandTypeVersion(2))
                {
                    try
                    {
                        // A normal return from CheckAnswerException means the answer was accepted,
                        // so the flag stays false.
                        m_testparameters.m_exception_handler2.CheckAnswerException(((cCommandElement2)command).m_command, command_result, command.m_accept_exceptions);
                    }
                    catch (cTestsequenceException)
                    {
						// an exception happened	
                        exception = true;
                    }
                }
                else if (command.IsCommandTypeVersion(3))
                {
                    try
                    {
                        m_testparameters.m_exception_handler3.CheckAnswerException(((cCommandElement3)command).m_command, command_result, command.m_accept_exceptions);
                    }
                    catch (cTestsequenceException)
                    {
						// an exception happened	
                        exception = true;
                    }
                }
                else if (command.IsCommandTypeVersion(4))
                {
                    try
                    {
                        m_testparameters.m_exception_handler4.CheckAnswerException(((cCommandElement4)command).m_command, command_result, command.m_accept_exceptions);
                    }
                    catch (cTestsequenceException)
                    {
						// an exception happened	
                        exception = true;
                    }
                }
                else if (command.IsCommandTypeVersion(5))
                {
                    try
                    {
                        m_testparameters.m_exception_handler5.CheckAnswerException(((cCommandElement5)command).m_command, command_result, command.m_accept_exceptions);
                    }
                    catch (cTestsequenceException)
                    {
						// an exception happened	
                        exception = true;
                    }
                }
                else if (command.IsCommandTypeVersion(6))
                {
                    try
                    {
                        m_testparameters.m_exception_handler6.CheckAnswerException(((cCommandElement6)command).m_command, command_result, command.m_accept_exceptions);
                    }
                    catch (cTestsequenceException)
                    {
						// an exception happened	
                        exception = true;
                    }
                }
                else if (command.IsCommandTypeVersion(7))
                {
                    try
                    {
                        m_testparameters.m_exception_handler7.CheckAnswerException(((cCommandElement7)command).m_command, command_result, command.m_accept_exceptions);
                    }
                    catch (cTestsequenceException)
                    {
						// an exception happened	
                        exception = true;
                    }
                }
            }

            return exception;
        }

        /// <summary>
        /// Expands each element into as many GetCopy copies as its transmit count, so the result
        /// holds one entry per transmission and can be paired by index with the result list. For
        /// example, [A with 3 transmits, B with no transmit info] becomes [A, A, A, B], all fresh
        /// copies. A null list returns null. Null elements are skipped, and elements whose version
        /// is outside 2 to 7 add nothing.
        /// </summary>
        public List<cCommandElementBase> ResolveCommandList(List<cCommandElementBase> command_list)
        {
            if (command_list != null)
            {
                List<cCommandElementBase> result = new List<cCommandElementBase>();

                foreach (var element in command_list)
                {
                    if (element != null)
                    {
                        // One transmission is assumed when m_transmit_info is null or its
                        // m_number_of_transmits has no value.
                        int num_transmit = 1;

                        if (element.m_transmit_info != null)
                        {
                            if (element.m_transmit_info.m_number_of_transmits.HasValue)
                            {
                                num_transmit = element.m_transmit_info.m_number_of_transmits.Value;
                            }
                        }

                        // A count of 0 or less runs no iterations, so that element is dropped from
                        // the result.
                        for (int loop = 0; loop < num_transmit; loop++)
                        {
                            if (element.IsCommandTypeVersion(2))
                            {
                                result.Add(((cCommandElement2)element).GetCopy());
                            }
                            else if (element.IsCommandTypeVersion(3))
                            {
                                result.Add(((cCommandElement3)element).GetCopy());
                            }
                            else if (element.IsCommandTypeVersion(4))
                            {
                                result.Add(((cCommandElement4)element).GetCopy());
                            }
                            else if (element.IsCommandTypeVersion(5))
                            {
                                result.Add(((cCommandElement5)element).GetCopy());
                            }
                            else if (element.IsCommandTypeVersion(6))
                            {
                                result.Add(((cCommandElement6)element).GetCopy());
                            }
                            else if (element.IsCommandTypeVersion(7))
                            {
                                result.Add(((cCommandElement7)element).GetCopy());
                            }
                        }
                    }
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// When the counts match, texts for the whole list are built and exactly one
        /// MessageEventStepEvaluate call reports them. Two empty lists also count as matching and
        /// report empty result and expected strings. If either list is null, or the counts differ
        /// and one list is empty, nothing is reported.
        /// </summary>
        public void DoCommandListEvaluation(
            bool exception_passed,
            List<cCommandElementBase> command_list,
            List<sDRSResult> command_results,
            string comment_str)
        {
            if ((command_list != null) &&
                (command_results != null))
            {
                // if command list and result list match
                if (command_list.Count == command_results.Count)
                {
                    // Both strings live across the whole loop and are passed by ref to every
                    // GetResultAndExpected call. Each command therefore works on what the earlier
                    // ones left, and the message below reports the final state.
                    string result = "";
                    string expected = "";

                    // evaluate each command result
                    for (int cmd_idx = 0; cmd_idx < command_list.Count; cmd_idx++)
                    {
                        cCommandElementBase command = command_list[cmd_idx];
                        // The answer value is read before the null check, so it is computed even
                        // for a null command, which then adds nothing to the texts.
                        int? sub_number = mySequenceControl2.GetAnswerValue(command_results[cmd_idx]);

                        if (command != null)
                        {
                            if (command.IsCommandTypeVersion(2))
                            {
                                eDALICommand2 dali_cmd = ((cCommandElement2)command).m_command;
                                GetResultAndExpected(dali_cmd, command.m_accept_exceptions, sub_number, ref result, ref expected);
                            }
                            else if (command.IsCommandTypeVersion(3))
                            {
                                eDALICommand3 dali_cmd3 = ((cCommandElement3)command).m_command;
                                GetResultAndExpected(dali_cmd3, command.m_accept_exceptions, sub_number, ref result, ref expected);
                            }
                            else if (command.IsCommandTypeVersion(4))
                            {
                                eDALICommand4 dali_cmd4 = ((cCommandElement4)command).m_command;
                                GetResultAndExpected(dali_cmd4, command.m_accept_exceptions, sub_number, ref result, ref expected);
                            }
                            else if (command.IsCommandTypeVersion(5))
                            {
                                eDALICommand5 dali_cmd4 = ((cCommandElement5)command).m_command;
                                GetResultAndExpected(dali_cmd4, command.m_accept_exceptions, sub_number, ref result, ref expected);
                            }
                            else if (command.IsCommandTypeVersion(6))
                            {
                                eDALICommand6 dali_cmd6 = ((cCommandElement6)command).m_command;
                                GetResultAndExpected(dali_cmd6, command.m_accept_exceptions, sub_number, ref result, ref expected);
                            }
                            else if (command.IsCommandTypeVersion(7))
                            {
                                eDALICommand7 dali_cmd7 = ((cCommandElement7)command).m_command;
                                GetResultAndExpected(dali_cmd7, command.m_accept_exceptions, sub_number, ref result, ref expected);
                            }
                        }
                    }
                    // Sent once for the whole list, not once per command.
                    myMessageControl.MessageEventStepEvaluate(exception_passed, result, comment_str, expected);
                }
                // if more commands than results exist, we can use the last command in combination with the last result as evaluation source
                else if ((command_list.Count > 0) && (command_results.Count > 0))
                {
                    // The counts differ here, so only the last command is paired with the last
                    // result; earlier results are not evaluated. Both lists must be non-empty for
                    // this pairing.
                    DoCommandEvaluation(exception_passed, command_list[command_list.Count - 1], command_results[command_results.Count - 1], comment_str);
                }
            }
        }

        /// <summary>
        /// Wraps the single command and result in lists built by cList.CreateList and reuses the
        /// list path. When each list holds one entry the counts are equal, so the mismatch branch
        /// in DoCommandListEvaluation calling back into this method ends in the equal-count branch
        /// and does not loop.
        /// </summary>
        public void DoCommandEvaluation(
            bool exception_passed,
            cCommandElementBase command,
            sDRSResult command_result,
            string comment_str)
        {
            DoCommandListEvaluation(
                exception_passed, 
                cList<cCommandElementBase>.CreateList(command), 
                cList<sDRSResult>.CreateList(command_result), 
                comment_str);
        }

        /// <summary>
        /// Follows the same version ladder as the list evaluation, but handles one command. It also
        /// hands the break-condition flags, the measured time and measure_ok to
        /// GetTimeMeasureResultAndExpected, and always sends exactly one MessageEventStepEvaluate.
        /// </summary>
        public void DoCommandTimeMeasureEvaluation(
            bool exception_passed,
            cCommandElementBase command,
            sDRSResult command_result,
            bool break_condition_exist,
            bool break_condition_match,
            cTimeValue measured_time,
            bool measure_ok,
            string comment_str = null)
        {
            string result = "";
            string expected = "";
            // Read before the null check, as in the list evaluation.
            int? sub_number = mySequenceControl2.GetAnswerValue(command_result);

            if (command != null)
            {
                if (command.IsCommandTypeVersion(2))
                {
                    eDALICommand2 dali_cmd = ((cCommandElement2)command).m_command;
                    GetTimeMeasureResultAndExpected(dali_cmd, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match, measured_time, measure_ok);
                }
                else if (command.IsCommandTypeVersion(3))
                {
                    eDALICommand3 dali_cmd3 = ((cCommandElement3)command).m_command;
                    GetTimeMeasureResultAndExpected(dali_cmd3, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match, measured_time, measure_ok);
                }
                else if (command.IsCommandTypeVersion(4))
                {
                    eDALICommand4 dali_cmd4 = ((cCommandElement4)command).m_command;
                    GetTimeMeasureResultAndExpected(dali_cmd4, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match, measured_time, measure_ok);
                }
                else if (command.IsCommandTypeVersion(5))
                {
                    eDALICommand5 dali_cmd5 = ((cCommandElement5)command).m_command;
                    GetTimeMeasureResultAndExpected(dali_cmd5, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match, measured_time, measure_ok);
                }
                else if (command.IsCommandTypeVersion(6))
                {
                    eDALICommand6 dali_cmd6 = ((cCommandElement6)command).m_command;
                    GetTimeMeasureResultAndExpected(dali_cmd6, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match, measured_time, measure_ok);
                }
                else if (command.IsCommandTypeVersion(7))
                {
                    eDALICommand7 dali_cmd7 = ((cCommandElement7)command).m_command;
                    GetTimeMeasureResultAndExpected(dali_cmd7, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match, measured_time, measure_ok);
                }
            }
            // Also runs for a null command or an unmatched version; the step is then reported with
            // empty result and expected strings.
            myMessageControl.MessageEventStepEvaluate(exception_passed, result, comment_str, expected);
        }

        /// <summary>
        /// Like the time-measure evaluation but without timing data. Only the break-condition flags
        /// reach GetLoopResultAndExpected, and one message is sent whatever the command is.
        /// </summary>
        public void DoCommandLoopEvaluation(
            bool exception_passed,
            cCommandElementBase command,
            sDRSResult command_result,
            bool break_condition_exist,
            bool break_condition_match,
            string comment_str = null)
        {
            string result = "";
            string expected = "";
            int? sub_number = mySequenceControl2.GetAnswerValue(command_result);

            if (command != null)
            {
                if (command.IsCommandTypeVersion(2))
                {
                    eDALICommand2 dali_cmd = ((cCommandElement2)command).m_command;
                    GetLoopResultAndExpected(dali_cmd, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match);
                }
                else if (command.IsCommandTypeVersion(3))
                {
                    eDALICommand3 dali_cmd3 = ((cCommandElement3)command).m_command;
                    GetLoopResultAndExpected(dali_cmd3, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match);
                }
                else if (command.IsCommandTypeVersion(4))
                {
                    eDALICommand4 dali_cmd4 = ((cCommandElement4)command).m_command;
                    GetLoopResultAndExpected(dali_cmd4, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match);
                }
                else if (command.IsCommandTypeVersion(5))
                {
                    eDALICommand5 dali_cmd4 = ((cCommandElement5)command).m_command;
                    GetLoopResultAndExpected(dali_cmd4, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match);
                }
                else if (command.IsCommandTypeVersion(6))
                {
                    eDALICommand6 dali_cmd6 = ((cCommandElement6)command).m_command;
                    GetLoopResultAndExpected(dali_cmd6, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match);
                }
                else if (command.IsCommandTypeVersion(7))
                {
                    eDALICommand7 dali_cmd7 = ((cCommandElement7)command).m_command;
                    GetLoopResultAndExpected(dali_cmd7, command.m_accept_exceptions, sub_number, ref result, ref expected, break_condition_exist, break_condition_match);
                }
            }
            myMessageControl.MessageEventStepEvaluate(exception_passed, result, comment_str, expected);
        }

        #endregion

        #region standard evaluations

        public bool EqualsBitmask(int? value, string bit_mask)
        {
            // A new cByteBitmask is parsed from the mask string on every call; how a null value
            // compares is decided by IsEqual.
            cByteBitmask test_bitmask = new cByteBitmask(bit_mask);
            return test_bitmask.IsEqual(value);
        }

        public bool EqualsValues(int? value, params int?[] cmp_result_values)
        {
            // The params array lets a caller list several accepted values, as in
            // EqualsValues(answer, 1, 2, 3).
            return mySequenceControl2.EqualsValues(value, cmp_result_values);
        }

        public bool EqualsYes(int? value)
        {
            // EqualsYes and EqualsNo differ only in the flag they pass to EqualsYesNo, which
            // leaves the check to mySequenceControl2.
            return EqualsYesNo(value, true);
        }

        public bool EqualsNo(int? value)
        {
            return EqualsYesNo(value, false);
        }

        public bool EqualsYesNo(int? value, bool yes_check)
        {
            return mySequenceControl2.EqualsYesNo(value, yes_check);
        }

        public bool EqualsValidFrame(int? value)
        {
            return mySequenceControl2.EqualsValidFrame(value);
        }

        public bool EqualsViolation(int? value)
        {
            return mySequenceControl2.EqualsViolation(value);
        }

        /// <summary>
        /// The comparison helpers take nullable operands on both sides and leave null handling to
        /// mySequenceControl2.
        /// </summary>
        public bool LessThanValue(int? value, int? cmp_result_value)
        {
            return mySequenceControl2.LessThanValue(value, cmp_result_value);
        }

        public bool LessEqualThanValue(int? value, int? cmp_result_value)
        {
            return mySequenceControl2.LessEqualThanValue(value, cmp_result_value);
        }

        public bool GreaterThanValue(int? value, int? cmp_result_value)
        {
            return mySequenceControl2.GreaterThanValue(value, cmp_result_value);
        }

        public bool GreaterEqualThanValue(int? value, int? cmp_result_value)
        {
            return mySequenceControl2.GreaterEqualThanValue(value, cmp_result_value);
        }

        // returns true if answer is OK
        public bool ExpectAnyAnswer(int error_number, string error_text)
        {
            // Checks the inherited answer value. On failure Error receives the question, the
            // actual "No", the caller's number and text, and the expected "Yes". The caller then
            // gets false and decides whether to go on.
            if (!EqualsValidFrame(answer))
            {
                Error("any reply?", "No", error_number, error_text, "Yes");
                return false;
            }
            return true;
        }

        // returns true if answer is OK
        public bool ExpectNoAnswer(int error_number, string error_text)
        {
            // Passes only when the answer is judged as "no" by EqualsNo; any other answer,
            // including a valid frame, is reported as an error.
            if (!EqualsNo(answer))
            {
                Error("answer == NO?", "No", error_number, error_text, "Yes");
                return false;
            }
            return true;
        }

        // returns true if answer is OK
        public bool ExpectAnswer(int expected_value, int error_number, string error_text)
        {
            // The question text carries the expected number. For example, expected_value 5 gives
            // "answer == 5?".
            if (!EqualsValues(answer, expected_value))
            {
                Error("answer == " + expected_value + "?", "No", error_number, error_text, "Yes");
                return false;
            }
            return true;
        }

        // returns true if answer is OK
        public bool ExpectAnswerBitmask(string bit_mask, int error_number, string error_text)
        {
            // The mask string goes into the question unchanged, and the check uses the same
            // cByteBitmask comparison as EqualsBitmask.
            if (!EqualsBitmask(answer, bit_mask))
            {
                Error("answer == " + bit_mask + "?", "No", error_number, error_text, "Yes");
                return false;
            }
            return true;
        }

        public bool CheckConditionEqual(string bit_mask, int report_number, string report_on_match, string report_on_not_match)
        {
            // Builds the default question "answer == " plus the mask. The overload below takes the
            // question from the caller instead.
            return CheckConditionEqual(answer, bit_mask, report_number, "answer == " + bit_mask + "?", report_on_match, report_on_not_match);
        }

        public bool CheckConditionEqual(string bit_mask, int report_number, string report_question, string report_on_match, string report_on_not_match)
        {
            return CheckConditionEqual(answer, bit_mask, report_number, report_question, report_on_match, report_on_not_match);
        }

        /// <summary>
        /// Reports only when the text for the outcome is not null, so passing null for a side
        /// suppresses that report while the bool is still returned. For example, a match with
        /// report_on_match null returns true and writes nothing.
        /// </summary>
        public bool CheckConditionEqual(int? value, string bit_mask, int report_number, string report_question, string report_on_match, string report_on_not_match)
        {
            if (EqualsBitmask(value, bit_mask))
            {
                if (report_on_match != null)
                {
                    Report(report_question, "Yes", report_number, report_on_match, "");
                }
                return true;
            }
            else
            {
                if (report_on_not_match != null)
                {
                    Report(report_question, "No", report_number, report_on_not_match, "");
                }
                return false;
            }
        }

        #endregion

        #region wait

        public void Wait(double time_in_ms)
        {
            // Wait and WaitHidden both go through WaitMin and differ only in the third argument.
            // WaitDummy alone uses mySequenceControl2.Wait, with its second argument true.
            mySequenceControl2.WaitMin(time_in_ms, false, false);
        }
        public void Wait(double time_in_ms, string time_name)
        {
            // The time name is passed on to WaitMin with the same flags as the plain Wait.
            mySequenceControl2.WaitMin(time_in_ms, false, false, time_name);
        }
        public void WaitDummy(double time_in_ms)
        {
            mySequenceControl2.Wait(time_in_ms, true, false);
        }
        public void WaitHidden(double time_in_ms)
        {
            mySequenceControl2.WaitMin(time_in_ms, false, true);
        }

        #endregion

        #region macro

        /// <summary>
        /// Set mode of macro
        /// </summary>
        /// <param name="macro_mode">Macro mode</param>
        /// <returns>True if mode was changed, else false</returns>
        public bool SetupMacroMode(cMacroModeEnums.eMacroMode macro_mode)
        {
            // The bool comes back from mySequenceControl2 unchanged.
            return mySequenceControl2.SetupMacroMode(macro_mode);
        }

        /// <summary>
        /// Add wait time to macro
        /// </summary>
        /// <param name="wait_duration_in_ms">Wait duration in milliseconds</param>
        /// <param name="create_msg">True if message should be created, else false</param>
        /// <returns>True if wait time was added, else false</returns>
        public bool WaitAsMacro(double wait_duration_in_ms, bool create_msg = true)
        {
            return mySequenceControl2.AddWaitToMacro(wait_duration_in_ms, create_msg);
        }

        /// <summary>
        /// Add device data setup step
        /// </summary>
        /// <param name="step_name">Step name</param>
        /// <param name="device_data">Device data</param>
        /// <param name="setup_duration_in_ms">Setup duration in milliseconds</param>
        /// <returns>True if device data setup step was added, else false</returns>
        public bool SetDeviceDataAsMacro(string step_name, cDeviceData device_data, double setup_duration_in_ms)
        {
            return mySequenceControl2.AddDeviceDataToMacro(step_name, device_data, setup_duration_in_ms);
        }

        #endregion

        #region bus recording

        public void StartBusRecordingTrigger(uint num_frames_skip_before_record)
        {
            // Same as StartBusRecording, but the skip count has to be given.
            StartBusRecording(num_frames_skip_before_record);
        }

        /// <summary>
        /// On the wired interface this returns the limit stored by the last StopBusRecording. That
        /// is null before any stop and after a start or clear.
        /// </summary>
        public ulong? GetBusRecordingTimeLimitInUs()
        {
            if (DALIInterfaceType == eDALIInterfaceType.Wired)
            {
                return m_wired_bus_recording_time_limit_in_µs;
            }
            else
            {
                return GetBusRecordingTimeLimitInUs_OtherDALIInterfaces();
            }
        }

        public void StartBusRecording(uint num_frames_skip_before_record = 0)
        {
            if (DALIInterfaceType == eDALIInterfaceType.Wired)
            {
                // Resets the stored limit so that a limit from an earlier recording does not cut
                // the new one short when it is read later.
                m_wired_bus_recording_time_limit_in_µs = null;
                mySequenceControl2.StartBusRecording(true, num_frames_skip_before_record);
            }
            else
            {
                StartBusRecording_OtherDALIInterfaces(num_frames_skip_before_record);
            }
        }

        public void StopBusRecording(ulong? time_limit_in_us = null)
        {
            if (DALIInterfaceType == eDALIInterfaceType.Wired)
            {
                // Stores the limit for later reads. TimeDifference takes it through
                // GetBusRecordingTimeLimitInUs when it fetches the record.
                m_wired_bus_recording_time_limit_in_µs = time_limit_in_us;
                mySequenceControl2.StopBusRecording(false);
            }
            else
            {
                StopBusRecording_OtherDALIInterfaces(time_limit_in_us);
            }
        }

        public void ClearBusRecording()
        {
            if (DALIInterfaceType == eDALIInterfaceType.Wired)
            {
                // Clearing also drops the stored limit, matching what StartBusRecording does.
                m_wired_bus_recording_time_limit_in_µs = null;
                mySequenceControl2.ClearBusRecording();
            }
            else
            {
                ClearBusRecording_OtherDALIInterfaces();
            }
        }

        public cBusRecord GetCurrentBusRecord(ulong? time_limit_in_us = null, bool clear = false)
        {
            if (DALIInterfaceType == eDALIInterfaceType.Wired)
            {
                // The limit and clear flag go straight through. Unlike TimeDifference, this does
                // not fall back to the stored limit when none is given.
                return mySequenceControl2.GetCurrentBusRecord(time_limit_in_us, clear);
            }
            else
            {
                return GetCurrentBusRecord_OtherDALIInterfaces(time_limit_in_us, clear);
            }
        }

        /// <summary>
        /// Base hooks for non-wired interfaces stop the sequence through UnexpectedHalt. A subclass
        /// that supports another interface type overrides them. The null return covers the case in
        /// which UnexpectedHalt returns.
        /// </summary>
        protected virtual ulong? GetBusRecordingTimeLimitInUs_OtherDALIInterfaces()
        {
            UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
            return null;
        }

        protected virtual void StartBusRecording_OtherDALIInterfaces(uint num_frames_skip_before_record)
        {
            UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
        }

        protected virtual void StopBusRecording_OtherDALIInterfaces(ulong? time_limit_in_us)
        {
            UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
        }

        protected virtual void ClearBusRecording_OtherDALIInterfaces()
        {
            UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
        }

        protected virtual cBusRecord GetCurrentBusRecord_OtherDALIInterfaces(ulong? time_limit_in_us, bool clear)
        {
            UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
            return null;
        }

        #endregion

        #region bus recording check

        /// <summary>
        /// Check if one of the commands or responses exists in captured data (commands must not be the same type)
        /// </summary>
        /// <param name="timing_type">Timing type</param>
        /// <param name="list_of_found_entries">Output found entries</param>
        /// <param name="commands">Commands</param>
        /// <returns>List index (0..?) if one of the commands or responses exists, else -1</returns>
        public int FindFrame(eTimingType? timing_type, ref List<cBusRecordEntry> list_of_found_entries, params cCommandElementBase[] commands)
        {
            // Every public FindFrame and FindFrameExcept overload passes true as the second
            // argument to the full FindFrame. The Except forms also pass true as the fourth. Only
            // this overload hands the found entries back to the caller.
            return FindFrame(timing_type, true, ref list_of_found_entries, false, commands);
        }

        /// <summary>
        /// Check if one of the commands or responses exists in captured data (commands must not be the same type)
        /// </summary>
        /// <param name="timing_type">Timing type</param>
        /// <param name="commands">Commands</param>
        /// <returns>List index (0..?) if one of the commands or responses exists, else -1</returns>
        public int FindFrame(eTimingType? timing_type, params cCommandElementBase[] commands)
        {
            List<cBusRecordEntry> found_entries = null;
            // The local list only satisfies the ref parameter and is discarded, so found entries
            // are not returned.
            return FindFrame(timing_type, true, ref found_entries, false, commands);
        }

        /// <summary>
        /// Check if none of the commands or responses exists in captured data (commands must not be the same type)
        /// </summary>
        /// <param name="timing_type">Timing type</param>
        /// <param name="except_commands">Commands</param>
        /// <returns>List index (0..?) where commands or responses not exists, else -1</returns>
        public int FindFrameExcept(eTimingType? timing_type, params cCommandElementBase[] except_commands)
        {
            List<cBusRecordEntry> found_entries = null;
            // Passing true in the fourth position turns the search for matches into a search for
            // frames that match none of the given commands.
            return FindFrame(timing_type, true, ref found_entries, true, except_commands);
        }
        
        /// <summary>
        /// Check if one of the commands or responses exists in captured data (commands must not be the same type)
        /// </summary>
        /// <param name="timing_type">Timing type</param>
        /// <param name="frames_number_of_bits">Frames number of bits per frame</param>
        /// <param name="frames">Frame values</param>
        /// <returns>List index (0..?) if one of the commands or responses exists, else -1</returns>
        public int FindFrame(eTimingType? timing_type, sbyte frames_number_of_bits, params uint[] frames)
        {
            List<cBusRecordEntry> found_entries = null;
            // Raw frame values are compared at the given bit width instead of being built from
            // command elements.
            return FindFrame(timing_type, true, ref found_entries, false, frames_number_of_bits, frames);
        }

        /// <summary>
        /// Check if none of the commands or responses exists in captured data (commands must not be the same type)
        /// </summary>
        /// <param name="timing_type">Timing type</param>
        /// <param name="except_frames_number_of_bits">Frames number of bits per frame</param>
        /// <param name="except_frames">Frame values</param>
        /// <returns>List index (0..?) if none of the commands or responses exists, else -1</returns>
        public int FindFrameExcept(eTimingType? timing_type, sbyte except_frames_number_of_bits, params uint[] except_frames)
        {
            List<cBusRecordEntry> found_entries = null;
            return FindFrame(timing_type, true, ref found_entries, true, except_frames_number_of_bits, except_frames);
        }

        /// <summary>
        /// Get time difference in microseconds
        /// </summary>
        /// <param name="reference_start">Reference start points on captured frames data</param>
        /// <param name="reference_end">Reference end points on captured frames data</param>
        /// <returns>Time difference in µs if valid, else -1</returns>
        public int TimeDifference(cReferencePoint reference_start, cReferencePoint reference_end)
        {
            bool ok = true;

            // get current recorded bus data
            cBusRecord bus_record = GetCurrentBusRecord(GetBusRecordingTimeLimitInUs());

            // With no record, or with either reference null, the method returns -1.
            if (bus_record != null)
            {
                if ((reference_start != null) &&
                    (reference_end != null))
                {
                    ulong time_start_in_µs = 0;
                    ulong time_end_in_µs = 0;

                    // Uses & instead of &&, so both timestamps are looked up even when the first
                    // lookup fails; the condition holds only if both succeed.
                    if (ok &
                        GetTimestampOfReference(bus_record, reference_start, ref time_start_in_µs) &
                        GetTimestampOfReference(bus_record, reference_end, ref time_end_in_µs))
                    {
                        // An end earlier than the start gives -1. For example, start 1000 µs and
                        // end 3500 µs give 2500, but start 3500 and end 1000 give -1.
                        if (time_start_in_µs <= time_end_in_µs)
                        {
                            return (int)(time_end_in_µs - time_start_in_µs);
                        }
                    }
                }
            }

            return -1;
        }

        public int FindFrameStart(cReferencePoint reference_start, uint frame_size, uint frame, eTimingType? timing_type)
        {
            // Builds a reference point for the given frame value and size and measures from
            // reference_start to it. The result is -1 if either point is not found or the frame
            // comes before the start.
            cReferencePoint reference_frame_start = cReferencePoint.CreateFrameReferencePoint(0, frame_size, frame, timing_type);
            return TimeDifference(reference_start, reference_frame_start);
        }

        public int FindStopConditionStart(cReferencePoint reference_start)
        {
            // The fixed duration goes through cNumbers.Round and Convert.ToUInt64 before it
            // becomes a high-duration reference point.
            cReferencePoint reference_stop_cond_start = cReferencePoint.CreateHighDurationReferencePoint(0, Convert.ToUInt64(cNumbers.Round(2400d)));
            return TimeDifference(reference_start, reference_stop_cond_start);
        }

        public int FindBreakConditionStart(cReferencePoint reference_start)
        {
            // Measures from reference_start to the first point matching a low-duration reference
            // built with a fixed 1200ul.
            cReferencePoint reference_break_cond_start = cReferencePoint.CreateLowDurationReferencePoint(0, 1200ul);
            return TimeDifference(reference_start, reference_break_cond_start);
        }

        public bool FindBreakCondition()
        {
            cReferencePoint reference_break_cond = cReferencePoint.CreateLowDurationReferencePoint(0, 1200ul);
            // Measures from the low-duration reference to itself. The result is 0 when that point
            // is found in the record and -1 when it is not, so the comparison turns TimeDifference
            // into a presence test.
            return TimeDifference(reference_break_cond, reference_break_cond) == 0;
        }

        #endregion
    }
}
