/*
 * Adds helpers to a DALI test sequence: collecting additional info, setting default parameters,
 * checking hardware compatibility, reading integer lists from user input, and turning values into
 * display strings. Step, Error, Report, Warning and Halt send output through mySequenceControl2
 * and record a SPLITTER-joined reference string; Halt then ends the test thread. Every typed
 * SendCommand overload wraps its arguments into a command element and ends in SendCommandList,
 * which only executes on the ED2_PROBIT64 interface, fills dali_result and leaves the outcome in
 * the shared answer field. The asynchronous pair must be called in order: start, then wait with
 * the context it built. The loop and time-measurement helpers wrap a single trigger into a list
 * and delegate to the list-based SendCommandLoopUntilBreak.
 */
using System.Collections.Generic;

using GeneralInterfaces;
using SupportLibrary.List;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.DALI.Constants2;
using Constants2 = ProbitConstants.DALI.Constants2;
using SupportLibrary.Time;
using ProbitConstants.TimeElement;

namespace InterfacesEd2
{
    public abstract partial class aTestsequenceEd2 : aTestsequence
    {
        #region local functions

        /// <summary>
        /// Builds a fresh list each call, so the result is never null; a preamble call gets only
        /// the base class info, a normal call also gets the test parameter info.
        /// </summary>
        protected override object GetAdditionalInfo(bool this_is_preamble)
        {
            List<sData> additionalInfoList = new List<sData>();

            // The base is always asked with false, whatever this_is_preamble is.
            object base_additionalInfo = base.GetAdditionalInfo(false);
            // The type check is exact, so only an object whose runtime type is List<sData> itself
            // is merged; null or any other type is ignored.
            if (base_additionalInfo != null && base_additionalInfo.GetType() == typeof(List<sData>))
                additionalInfoList.AddRange((List<sData>)base_additionalInfo);

            if (!this_is_preamble)
            {
                // The five globals are handed to the test parameters, which produce the entries
                // appended after the base entries.
                additionalInfoList.AddRange(m_testparameters.GetAdditionalInfo(
                    m_global_101,
                    m_global_102,
                    m_global_103,
                    m_global_104,
                    m_global_105));
            }
            return additionalInfoList;
        }

        /// <summary>
        /// Resets the test parameters for the current edition compatibility and the five globals,
        /// then sets two sequence control settings back to null.
        /// </summary>
        protected void SetDefaultParameters()
        {
            m_testparameters.SetDefaultParameters(m_used_edition_compatibility,
                m_global_101, m_global_102, m_global_103, m_global_104, m_global_105);

            mySequenceControl2.SetMultiMasterTransmitterMode(null);
            mySequenceControl2.SetExtendedReceiverStartupTimeAfterPowerOn(null);
        }

        /// <summary>
        /// Caches the non-preamble form of the additional info in m_additional_info.
        /// </summary>
        protected void SetAdditionalInfo()
        { m_additional_info = GetAdditionalInfo(false); }

        protected void SetCurrentTestChapter()
        {
            // Hands the part-qualified chapter and name to the sequence control.
            mySequenceControl2.SetCurrentTestChapter(
                GetChapterWithPart(),
                GetNameWithPart());
        }

        /// <summary>
        /// The hardware counts as compatible only if m_testparameters exists, HardwareType is in
        /// GenerallyCompatibleHardwareTypes and it is not in not_compatible_hardware_types.
        /// Example: compatible [A, B], blocked [B], HardwareType B is found, then blocked, so
        /// SetIncompatibleHardware(true, "") is called. A null parameter object or a null
        /// compatible array also ends as incompatible.
        /// </summary>
        protected void CheckHardwareCompatibility()
        {
            bool ok = false;
            // check if sequence is generally supported for this hardware
            if (m_testparameters != null)
            {
                // The first loop stops as soon as a match sets ok.
                eHardwareType[] hts = m_testparameters.GenerallyCompatibleHardwareTypes;
                if (hts != null)
                    for (int i = 0; i < hts.Length && !ok; ++i)
                        if (HardwareType == hts[i])
                            ok = true;
                // check if hardware should be blocked for this test sequence
                if (ok)
                    for (int i = 0; i < not_compatible_hardware_types.Count & ok; ++i)
                        if (HardwareType == not_compatible_hardware_types[i])
                            ok = false;
            }
            // hardware not supported ?
            if (!ok)
                SetIncompatibleHardware(true, "");
        }

        /// <summary>
        /// Stores the given value as is, including null.
        /// </summary>
        protected void SetUsedDALIInterface(Constants2.eDALIInterfaceType? used_dali_interface)
        {
            m_overwrite_used_dali_interface = used_dali_interface;
        }

        #endregion


        #region test specific extended functions

        // extended version dependend ...
        public List<int> UserInput_IntegerList(string question, int? min, int? max, bool allow_multiple_entries,
            string test_parameter_id_name)
        {
            // Appends the input hint to the question, then parses the reply with a space as
            // separator.
            string text = mySequenceControl2.UserInput_Text(
                question + "\r\n Please enter the numbers with a white space in-between.", test_parameter_id_name);
            return GetIntegerList(text, ' ', min, max, allow_multiple_entries);
        }

        /// <summary>
        /// Returns null only for null text; otherwise returns a list, possibly empty, in input
        /// order. Spaces and commas are stripped from each piece before conversion. A piece that is
        /// empty or not a number, or that overflows Int32, throws and is skipped silently. Example:
        /// "3 5 5 x 300" with min 0, max 255 and no multiple entries gives [3, 5]: the second 5 is
        /// a duplicate, x fails to convert and 300 exceeds max.
        /// </summary>
        public List<int> GetIntegerList(string text, char separator, int? min, int? max, bool allow_multiple_entries)
        {
            List<int> result = null;

            if (text != null)
            {
                // Consecutive separators give empty pieces, which fail conversion and are dropped
                // in the catch.
                string[] texts = text.Split(separator);
                if (texts != null && texts.Length > 0)
                {
                    result = new List<int>();
                    foreach (string p in texts)
                    {
                        try
                        {
                            int v = System.Convert.ToInt32(p.Replace(" ", "").Replace(",", ""));

                            bool add = true;
                            // A bound is only applied when it has a value, so null means no limit
                            // on that side.
                            if (min.HasValue && (v < min))
                                add = false;
                            if (max.HasValue && (v > max))
                                add = false;
                            // Duplicates are only checked against values already accepted, so the
                            // first occurrence is kept.
                            if (result.Contains(v) && !allow_multiple_entries)
                                add = false;

                            if (add)
                                result.Add(v);
                        }
                        catch { }
                    }
                }
            }

            return result;
        }

        #endregion


        #region alternative test sequence access functions (shortcuts)

        /// <summary>
        /// Formats whatever the last send method left in answer, using the automatic format.
        /// </summary>
        public string answerStr
        { get { return ValueStr(answer); } }

        // extended version dependend ...
        public string ValueStrUInt(uint? v, eStrFormat f)
        { return mySequenceControl2.GetStringByValueUInt(v, f); }

        /// <summary>
        /// Formatting is done entirely by the sequence control; the int? overloads below all end
        /// here.
        /// </summary>
        public string ValueStr(int? v, eStrFormat f)
        { return mySequenceControl2.GetStringByValue(v, f); }

        /// <summary>
        /// Uses eStrFormat.AUTOMATIC.
        /// </summary>
        public string ValueStr(int? v)
        { return ValueStr(v, eStrFormat.AUTOMATIC); }

        /// <summary>
        /// A null or empty array is formatted like a null value and a single element is formatted
        /// alone. Otherwise each element is formatted and joined with " or ", for example
        /// ValueStr(a) + " or " + ValueStr(b) + " or " + ValueStr(c) for three elements.
        /// </summary>
        public string ValueStr(int?[] v)
        {
            if (v == null)             return ValueStr((int?)null);
            if (v.Length == 0)         return ValueStr((int?)null);
            if (v.Length == 1)         return ValueStr(v[0]);

            string result = "";
            for (int i = 0; i < v.Length; ++i)
            {
                result += ValueStr(v[i]);
                if (i < v.Length - 1)
                    result += " or ";
            }
            return result;
        }

        /// <summary>
        /// Maps true to DALI_YES and false to DALI_NO and shows them in the ON_OFF format.
        /// </summary>
        public string ValueStr(bool v)
        {
            if (v)      return ValueStr(cDALIAnswer.DALI_YES, eStrFormat.ON_OFF);
            else        return ValueStr(cDALIAnswer.DALI_NO, eStrFormat.ON_OFF);
        }


        /// <summary>
        /// Forwards to the sequence control and records nothing for the test result.
        /// </summary>
        public void Step(
            string step, string step_result,
            string result_comment, string expect_comment,
            bool step_ok = true)
        {
            mySequenceControl2.StepOutput(step, step_result, result_comment, expect_comment, step_ok);
        }


        /// <summary>
        /// Does not stop the test. It outputs the error, then marks the test failed with reference,
        /// step, result, expectation and the error text joined by SPLITTER.
        /// </summary>
        public void Error(
            string step, string step_result,
            int error_number, string error, string expect_comment = "")
        {
            mySequenceControl2.ErrorOutput(step, step_result, error_number, error, expect_comment);

            // Read after ErrorOutput, so it is the reference the sequence control holds once this
            // output is done.
            string reference = mySequenceControl2.GetLastStepReference();
            SetTestFailed(
                reference + SPLITTER +
                step + SPLITTER +
                step_result + SPLITTER +
                expect_comment + SPLITTER +
                mySequenceControl2.GetErrorStr(error_number) + error);
        }

        /// <summary>
        /// With the defaults, report number -1 and empty text are passed on; the joined string goes
        /// to the report references instead of failing the test.
        /// </summary>
        public void Report(
            string step, string step_result,
            int report_number = -1, string report = "", string expect_comment = "")
        {
            mySequenceControl2.ReportOutput(step, step_result, report_number, report, expect_comment);

            string reference = mySequenceControl2.GetLastStepReference();
            AddTestReportReference(
                reference + SPLITTER +
                step + SPLITTER +
                step_result + SPLITTER +
                expect_comment + SPLITTER +
                mySequenceControl2.GetReportStr(report_number) + report);
        }

        /// <summary>
        /// Same layout as Error and Report, but the joined string is added as a warning reference
        /// and the test result is not marked failed.
        /// </summary>
        public void Warning(
            string step, string step_result,
            int warning_number, string warning, string expect_comment)
        {
            mySequenceControl2.WarningOutput(step, step_result, warning_number, warning, expect_comment);

            string reference = mySequenceControl2.GetLastStepReference();
            AddTestWarningReference(
                reference + SPLITTER +
                step + SPLITTER +
                step_result + SPLITTER +
                expect_comment + SPLITTER +
                mySequenceControl2.GetWarningStr(warning_number) + warning);
        }

        /// <summary>
        /// Never returns normally. Automatic messages are switched back on first, so the halt
        /// output is not suppressed.
        /// </summary>
        public void Halt(
            string step, string step_result,
            int halt_number, string halt, string expect_comment)
        {
            myMessageControl.SuppressAutoMessages(false);
            mySequenceControl2.HaltOutput(step, step_result, halt_number, halt, expect_comment);

            string reference = mySequenceControl2.GetLastStepReference();
            // The flag is ORed into the test parameters, so a halt already recorded there is kept.
            halt_occured = true;
            m_testparameters.halt_occured |= halt_occured;
            // The failure is recorded before the wait and the abort, so it is present even though
            // execution does not continue.
            SetTestFailed(
                reference + SPLITTER + 
                step + SPLITTER +
                step_result + SPLITTER +
                expect_comment + SPLITTER + 
                mySequenceControl2.GetHaltStr(halt_number) + halt);

            // Time buffer for last messages before abort
            Wait(5000, " (post halt time)");

            // The end notification is sent with ABORT before the thread is aborted.
            EndTestNotification(eEndTestReason.ABORT);
            // Aborts the current thread, so code after a Halt call in the caller is not reached.
            System.Threading.Thread.CurrentThread.Abort();
            // Keeps control from leaving this method if execution passes the abort call.
            while (true) { }
        }

        /// <summary>
        /// In developer mode the halt is downgraded to an Error with a prefixed step text and the
        /// test continues; otherwise Halt ends it. The number passed is -1 in both cases.
        /// </summary>
        public void UnexpectedHalt(string step, string step_result, string halt, string expect_comment = "")
        {
            if (mySequenceControl2.IsDeveloperMode())
                Error("Developer mode: " + step, step_result, -1, halt, expect_comment);
            else
                Halt(step, step_result, -1, halt, expect_comment);
        }


        //
        // DALI communication
        //
        // 1. (BEGIN) coding adaption part to synchronise both DALI libraries
        public int? SendCommand(eDALICommand2 command, params eExceptionType[] accept_exceptions)
        {
            // With only a command and accepted exceptions, the data, address and transmit
            // information are null.
            return SendCommand(new cCommandElement2(command, null, null, null, accept_exceptions));
        }
        /// <summary>
        /// Both eDALICommand2 overloads build a cCommandElement2 and continue in the
        /// cCommandElementBase overload.
        /// </summary>
        public int? SendCommand(eDALICommand2 command, int? additional_data = null, cAddressInformation2 ai = null, cTransmitInformation ti = null, params eExceptionType[] accept_exceptions)
        {
            return SendCommand(new cCommandElement2(command, additional_data, ai, ti, accept_exceptions));
        }

        /// <summary>
        /// For command types 3 to 7 the short overload forwards to the full overload of the same
        /// type with null data, address and transmit information.
        /// </summary>
        public int? SendCommand(eDALICommand3 command, eExceptionType[] accept_exceptions)
        {
            return SendCommand(command, null, null, null, accept_exceptions);
        }
        /// <summary>
        /// The accepted exceptions default to null here, while the eDALICommand2 form takes them as
        /// params.
        /// </summary>
        public int? SendCommand(eDALICommand3 command, int? additional_data = null, cAddressInformation3 ai = null, cTransmitInformation ti = null, eExceptionType[] accept_exceptions = null)
        {
            return SendCommand(new cCommandElement3(command, additional_data, ai, ti, accept_exceptions));
        }

        public int? SendCommand(eDALICommand4 command, eExceptionType[] accept_exceptions)
        {
            return SendCommand(command, null, null, null, accept_exceptions);
        }
        public int? SendCommand(eDALICommand4 command, int? additional_data = null, cAddressInformation4 ai = null, cTransmitInformation ti = null, eExceptionType[] accept_exceptions = null)
        {
            return SendCommand(new cCommandElement4(command, additional_data, ai, ti, accept_exceptions));
        }

        public int? SendCommand(eDALICommand5 command, eExceptionType[] accept_exceptions)
        {
            return SendCommand(command, null, null, null, accept_exceptions);
        }
        public int? SendCommand(eDALICommand5 command, int? additional_data = null, cAddressInformation5 ai = null, cTransmitInformation ti = null, eExceptionType[] accept_exceptions = null)
        {
            return SendCommand(new cCommandElement5(command, additional_data, ai, ti, accept_exceptions));
        }

        public int? SendCommand(eDALICommand6 command, eExceptionType[] accept_exceptions)
        {
            return SendCommand(command, null, null, null, accept_exceptions);
        }
        public int? SendCommand(eDALICommand6 command, int? additional_data = null, cAddressInformation6 ai = null, cTransmitInformation ti = null, eExceptionType[] accept_exceptions = null)
        {
            return SendCommand(new cCommandElement6(command, additional_data, ai, ti, accept_exceptions));
        }

        public int? SendCommand(eDALICommand7 command, eExceptionType[] accept_exceptions)
        {
            return SendCommand(command, null, null, null, accept_exceptions);
        }
        /// <summary>
        /// Only eDALICommand7 takes its additional data as long? rather than int?.
        /// </summary>
        public int? SendCommand(eDALICommand7 command, long? additional_data = null, cAddressInformation7 ai = null, cTransmitInformation ti = null, eExceptionType[] accept_exceptions = null)
        {
            return SendCommand(new cCommandElement7(command, additional_data, ai, ti, accept_exceptions));
        }

        // 1. (END) coding adaption part to synchronise both DALI libraries


        public int? SendCommand(cCommandElementBase command, eExceptionType[] replace_accept_exceptions, string comment = null)
        {
            // Overwrites the accepted exceptions on the caller's element, even when the
            // replacement is null, so the change stays on that object.
            if (command != null)
                command.m_accept_exceptions = replace_accept_exceptions;

            return SendCommand(command, comment);
        }

        /// <summary>
        /// A null command sends nothing, but answer is still set, so answerStr shows
        /// TEST_SYSTEM_NOTHING_EXECUTED.
        /// </summary>
        public int? SendCommand(cCommandElementBase command, string comment = null)
        {
            if (command == null)
            {
                answer = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
                return answer;
            }

            // A single command goes through the list path, so single and list sends are checked
            // and evaluated the same way.
            return SendCommandList(cList<cCommandElementBase>.CreateList(command), comment);
        }

        /// <summary>
        /// Returns TEST_SYSTEM_NOTHING_EXECUTED for a null list or a list that is empty after
        /// cleanup. Every path, including the other-interface branch, stores the result in answer.
        /// </summary>
        public int? SendCommandList(List<cCommandElementBase> command_list, string comment = null)
        {
            int? result = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (DALIInterfaceType == Constants2.eDALIInterfaceType.ED2_PROBIT64)
            {
                if (command_list != null)
                {
                    // The list is passed by ref, so command_list may refer to a different list
                    // afterwards; the emptiness check is made on that result.
                    cList<cCommandElementBase>.CleanUpList(ref command_list);
                    if (command_list.Count > 0)
                    {
                        // dali_result is filled by ref and is read for both exception checks and
                        // the answer value.
                        if (mySequenceControl2.SendCommandList(ref command_list, ref dali_result))
                        {
                            bool trigger_command_ok = true;
                            // The last command's answer is the one that counts and is checked
                            // against relevant_result; the second check covers the resolved
                            // command list against all command_results.
                            if (IsException(command_list[command_list.Count - 1], dali_result.relevant_result))
                                trigger_command_ok = false;

                            if (IsException(ResolveCommandList(command_list), dali_result.command_results, true))
                                trigger_command_ok = false;

                            // The evaluation runs before the branch, so it is reported whether or
                            // not the exception checks passed.
                            DoCommandListEvaluation(trigger_command_ok, command_list, dali_result.command_results, comment);
                            if (trigger_command_ok)
                            {
                                result = mySequenceControl2.GetAnswerValue(dali_result.relevant_result);
                            }
                            else
                            {
                                // Because Halt does not return, the assignment below only takes
                                // effect when developer mode turned the halt into an error.
                                UnexpectedHalt("Unexpected communication behaviour detected?", "Yes", "", "No");
                                result = cDALIAnswer.UNEXPECTED_DUT_COMMUNICATION;
                            }
                        }
                        else
                        {
                            UnexpectedHalt("Executing command(s) ok?", "No", "", "Yes");
                            result = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
                        }
                    }
                }
            }
            else
            {
                // Non-PROBIT64 interfaces are delegated to the virtual fallback.
                result = SendCommandList_OtherDALIInterfaces(command_list, comment);
            }
            answer = result;
            return result;
        }

        // for async execution of commands (e.g. time measurements)
        // Do not use local variables in returned async context ...
        public bool SendCommandList_AsyncStart(ref object[] async_context, List<cCommandElementBase> command_list, string comment = null)
        {
            // Context is cleared first, so a false return always leaves it null. It is built only
            // on ED2_PROBIT64, with a non-empty list after cleanup, and only if the low-level
            // start succeeds. Unlike SendCommandList, a failed start raises no halt and answer is
            // not touched.
            async_context = null;

            if (DALIInterfaceType == Constants2.eDALIInterfaceType.ED2_PROBIT64 && command_list != null)
            {
                cList<cCommandElementBase>.CleanUpList(ref command_list);
                if (command_list.Count > 0)
                {
                    // Async context that must be passed on to later call SendCommandList_AsyncWaitForEnd
                    object[] probit64_async_context = null;
                    // The element order in the context (low-level context, cleaned list, comment)
                    // is the layout SendCommandList_AsyncWaitForEnd checks.
                    if (mySequenceControl2.SendCommandList_AsyncStart(ref probit64_async_context, ref command_list))
                    {
                        // build general async context for further test sequence processing
                        async_context = new object[] { probit64_async_context, command_list, comment };
                    }
                }
            }

            // The return value tells whether a context exists to pass on to the wait call.
            return async_context != null;
        }

        /// <summary>
        /// Any malformed context returns TEST_SYSTEM_NOTHING_EXECUTED right away without updating
        /// answer. A valid context leads to the same checks, evaluation and halt handling as
        /// SendCommandList.
        /// </summary>
        public int? SendCommandList_AsyncWaitForEnd(object[] async_context)
        {
            if (async_context == null) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (async_context.Length != 3) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (async_context[0] == null) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            // Exact type comparisons, so a context must contain exactly object[],
            // List<cCommandElementBase> and string (or null) in that order.
            if (async_context[0].GetType() != typeof(object[])) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (async_context[1] == null) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (async_context[1].GetType() != typeof(List<cCommandElementBase>)) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (async_context[2] != null && async_context[2].GetType() != typeof(string)) return cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;

            object[] probit64_async_context = (object[])async_context[0];
            List<cCommandElementBase> command_list = (List<cCommandElementBase>)async_context[1];
            string comment = null;
            // A null comment is allowed and stays null.
            if (async_context[2] != null) comment = (string)async_context[2];

            int? result = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            // If the interface type differs from the one used at start, nothing is awaited and
            // answer becomes TEST_SYSTEM_NOTHING_EXECUTED.
            if (DALIInterfaceType == Constants2.eDALIInterfaceType.ED2_PROBIT64)
            {
                // Wait as long as SendCommandList is waiting for end of execution
                if (mySequenceControl2.SendCommandList_AsyncWaitForEnd(probit64_async_context, ref dali_result))
                {
                    bool trigger_command_ok = true;
                    // As in the synchronous path, the last command in the list supplies the answer
                    // that counts.
                    if (IsException(command_list[command_list.Count - 1], dali_result.relevant_result))
                        trigger_command_ok = false;

                    if (IsException(
                        ResolveCommandList(command_list), dali_result.command_results,
                        true))
                        trigger_command_ok = false;

                    DoCommandListEvaluation(
                        trigger_command_ok,
                        command_list, dali_result.command_results, comment);
                    if (trigger_command_ok)
                    {
                        result = mySequenceControl2.GetAnswerValue(dali_result.relevant_result);
                    }
                    else
                    {
                        // The result assignment after UnexpectedHalt only matters in developer
                        // mode, since Halt does not return.
                        UnexpectedHalt("Unexpected communication behaviour detected?", "Yes", "", "No");
                        result = cDALIAnswer.UNEXPECTED_DUT_COMMUNICATION;
                    }
                }
                else
                {
                    UnexpectedHalt("Executing command(s) ok?", "No", "", "Yes");
                    result = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
                }
            }
            answer = result;
            return result;
        }

        /// <summary>
        /// Derived classes can override this to serve other interface types; as shown, it raises an
        /// unexpected halt and returns TEST_SYSTEM_INTERFACE_ERROR.
        /// </summary>
        protected virtual int? SendCommandList_OtherDALIInterfaces(List<cCommandElementBase> command_list, string comment)
        {
            int? result = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");

            return cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
        }

        // Send DALI-MASTER hardware specific waveform commands
        public int? SendCommandWaveform(List<ushort> waveform, bool add_timeout_time, cCommandElementBase waveform_command, eExceptionType[] replace_accept_exception)
        {
            // As with SendCommand, the accepted exceptions on the caller's element are overwritten
            // when it is not null.
            if (waveform_command != null)
                waveform_command.m_accept_exceptions = replace_accept_exception;

            return SendCommandWaveform(waveform, add_timeout_time, waveform_command);
        }

        /// <summary>
        /// Non-PROBIT64 interfaces halt and store TEST_SYSTEM_INTERFACE_ERROR in answer. A null or
        /// empty waveform sends nothing and gives TEST_SYSTEM_NOTHING_EXECUTED.
        /// </summary>
        public int? SendCommandWaveform(List<ushort> waveform, bool add_timeout_time, cCommandElementBase waveform_command)
        {
            if (DALIInterfaceType != Constants2.eDALIInterfaceType.ED2_PROBIT64)
            {
                UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
                answer = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
                return cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
            }

            int? result = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
            if (waveform != null && waveform.Count > 0)
            {
                if (mySequenceControl2.SendCommandWaveform(
                    waveform, add_timeout_time, waveform_command,
                    ref dali_result))
                {
                    // With a command element, only relevant_result is checked against its accepted
                    // exceptions and a single-command evaluation is done.
                    if (waveform_command != null)
                    {
                        bool waveform_ok = true;
                        if (IsException(waveform_command, dali_result.relevant_result))
                            waveform_ok = false;

                        DoCommandEvaluation(waveform_ok, waveform_command, dali_result.relevant_result, null);
                        if (waveform_ok)
                        {
                            result = mySequenceControl2.GetAnswerValue(dali_result.relevant_result);
                        }
                        else
                        {
                            UnexpectedHalt("Unexpected communication behaviour detected?", "Yes", "", "No");
                            result = cDALIAnswer.UNEXPECTED_DUT_COMMUNICATION;
                        }
                    }
                    else
                    {
                        // Without a command element there is no exception check; the answer is
                        // used as is and reported as a passed evaluation showing its formatted
                        // value.
                        result = mySequenceControl2.GetAnswerValue(dali_result.relevant_result);
                        myMessageControl.MessageEventStepEvaluate(true, "answer = " + ValueStr(result), null, null);
                    }
                }
                else
                {
                    // Reached when the low-level waveform send fails; in developer mode execution
                    // continues with TEST_SYSTEM_INTERFACE_ERROR.
                    UnexpectedHalt("Executing waveform ok?", "No", "", "Yes");
                    result = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
                }
            }

            answer = result;
            return result;
        }

        /// <summary>
        /// Runs the loop in mode NONE with reference position 0 and no break conditions, and
        /// returns the collected loop answers. The timestamps and the break flag are discarded.
        /// </summary>
        public List<int?> SendCommandAsLoop(cCommandElementBase trigger_command, uint wait_before_loop_in_us, uint loop_timeout_in_us, cCommandElementBase loop_command)
        {
            List<cCommandElementBase> trigger_command_list = cList<cCommandElementBase>.CreateList(trigger_command);
            List<int?> result = new List<int?>();
            List<cTimeValue> loop_command_answer_timestamps = new List<cTimeValue>();
            bool evaluate = false;

            // The answer list is passed by ref, so the list returned may be the one the loop
            // method assigns rather than the empty one created here.
            SendCommandLoopUntilBreak(eTimeMeasurementMode.NONE, 0, trigger_command_list, wait_before_loop_in_us, loop_timeout_in_us,
                loop_command, null, ref result, ref loop_command_answer_timestamps, ref evaluate);

            return result;
        }

        // for mode 'FIRST_EVENT'
        //      'trigger_command' would be "DIRECT ARC POWER CONTROL, LEVEL = 254, LIGHT at #0 only" in example of UC eD2_607_Level
        //      'loop_command' would be "QUERY LAMP POWER ON, LIGHT at #0 only" in example of UC eD2_607_Level
        // for mode 'TIME'
        //      'trigger_command_list' could contain of
        //          list-item#0: "COMPARE QUERY ARC POWER, ARC POWER PARAMETER = ACTUAL LEVEL at cSequenceData[#0] only"
        //          list-item#1: "DIRECT ARC POWER CONTROL, LEVEL = 254, LIGHT at #0 only"
        //      'loop_command' would be "QUERY LAMP POWER ON, LIGHT at #0 only" in example of UC eD2_607_Level
        public cTimeValue SendCommandTimeMeasure(
            eTimeMeasurementMode measurement_mode,
            cCommandElementBase trigger_command,
            uint wait_before_loop_in_us, uint loop_timeout_in_us,
            cCommandElementBase loop_command,
            List<cBreakCondition> break_conditions)
        {
            // Wraps the single trigger into a list and uses position 0 as the measurement
            // reference.
            List<cCommandElementBase> trigger_command_list = cList<cCommandElementBase>.CreateList(trigger_command);
            return SendCommandTimeMeasure(measurement_mode, 0, trigger_command_list, 
                wait_before_loop_in_us, loop_timeout_in_us,
                loop_command, break_conditions);
        }

        /// <summary>
        /// Returns the last answer timestamp when the loop reports a match through the flag passed
        /// in the break-condition position; otherwise returns the timeout. Example: a 500000 us
        /// timeout and no match gives a cTimeValue of 500000 us.
        /// </summary>
        public cTimeValue SendCommandTimeMeasure(
            eTimeMeasurementMode measurement_mode,
            int measure_reference_command_position,
            List<cCommandElementBase> trigger_command_list,
            uint wait_before_loop_in_us, uint loop_timeout_in_us,
            cCommandElementBase loop_command,
            List<cBreakCondition> break_conditions)
        {
            List<int?> loop_command_answers = null;
            List<cTimeValue> loop_command_answer_timestamps = null;
            bool evaluate = false;

            SendCommandLoopUntilBreak(measurement_mode, measure_reference_command_position, trigger_command_list, wait_before_loop_in_us, loop_timeout_in_us,
                loop_command, break_conditions, ref loop_command_answers, ref loop_command_answer_timestamps, ref evaluate);

            // The timeout, in microseconds, is the default result.
            cTimeValue result = new cTimeValue(loop_timeout_in_us, cTime.eDeltaFormat.us);

            if (evaluate)
            {
                // An empty timestamp list keeps the timeout value even after a match.
                if (loop_command_answer_timestamps.Count > 0)
                    result = loop_command_answer_timestamps[loop_command_answer_timestamps.Count - 1];
            }

            return result;
        }

        // for mode 'FIRST_EVENT'
        //      'trigger_command' would be "DIRECT ARC POWER CONTROL, LEVEL = 254, LIGHT at #0 only" in example of UC eD2_607_Level
        //      'loop_command' would be "QUERY LAMP POWER ON, LIGHT at #0 only" in example of UC eD2_607_Level
        public int? SendCommandLoopUntilBreak(
            eTimeMeasurementMode measurement_mode,
            cCommandElementBase trigger_command,
            uint wait_before_loop_in_us, uint loop_timeout_in_us,
            cCommandElementBase loop_command,
            List<cBreakCondition> break_conditions,
            ref bool any_break_condition_match)
        {
            // Uses position 0, discards answers and timestamps, and returns the loop method's int?
            // result together with the match flag.
            List<int?> loop_command_answers = null;
            List<cTimeValue> loop_command_answer_timestamps = null;
            List<cCommandElementBase> trigger_command_list = cList<cCommandElementBase>.CreateList(trigger_command);
            return SendCommandLoopUntilBreak(measurement_mode, 0, trigger_command_list, wait_before_loop_in_us, loop_timeout_in_us,
                loop_command, break_conditions, ref loop_command_answers, ref loop_command_answer_timestamps, ref any_break_condition_match);
        }

        // for mode 'FIRST_EVENT'
        //      'trigger_command' would be "DIRECT ARC POWER CONTROL, LEVEL = 254, LIGHT at #0 only" in example of UC eD2_607_Level
        //      'loop_command' would be "QUERY LAMP POWER ON, LIGHT at #0 only" in example of UC eD2_607_Level
        public int? SendCommandLoopUntilBreak(
            eTimeMeasurementMode measurement_mode,
            cCommandElementBase trigger_command,
            uint wait_before_loop_in_us, uint loop_timeout_in_us,
            cCommandElementBase loop_command,
            List<cBreakCondition> break_conditions,
            ref List<int?> loop_command_answers,
            ref List<cTimeValue> loop_command_answer_timestamps,
            ref bool any_break_condition_match)
        {
            // Like the overload above, but the answers and timestamps reach the caller through the
            // ref parameters.
            List<cCommandElementBase> trigger_command_list = cList<cCommandElementBase>.CreateList(trigger_command);
            return SendCommandLoopUntilBreak(measurement_mode, 0, trigger_command_list, wait_before_loop_in_us, loop_timeout_in_us,
                loop_command, break_conditions, ref loop_command_answers, ref loop_command_answer_timestamps, ref any_break_condition_match);
        }
        #endregion
    }
}
