/*
 * Sends an Ed2 command list in two calls: a start step that preprocesses the commands, waits up to
 * 5000 ms for the receiver to go idle, sends the list and queues a task, and a wait step that
 * blocks on that task and copies out its result. The object[] async_context carries the task and a
 * start flag from the first call to the second, so AsyncStart must succeed before AsyncWaitForEnd
 * is used. The remaining members compare DALI answers, measure pulse widths from the time stream
 * between two edge times, pass bus-recording calls through to the receiver, and convert Ed1/Ed2
 * results around a raw send.
 */
using System;
using System.Collections.Generic;

using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.TimeStream;

using SupportLibrary.Time;


using GeneralInterfaces;

using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using InterfacesDSS;

using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.TimeElement;

using ProbitConstants.Tag.Defines;


using System.Threading;

namespace ProbitBench.SequenceWrapper
{
    #region cSequenceWrapper

    partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        #region Interface - Async-Context - Ed2

        /// <summary>
        /// Returns false, with a null context, when there is no handler, the list is null, any
        /// element fails preprocessing, or no non-null elements remain. Past those checks a task is
        /// always created, so the call returns true even if the send failed or timed out; that
        /// failure is carried by the task, which is marked failed.
        /// </summary>
        public bool SendCommandList_AsyncStart(ref object[] async_context, ref List<cCommandElementBase> command_list)
        {
            // Cleared first so that every early false return leaves the caller with a null
            // context.
            async_context = null;

            if (m_com_handler == null)
                return false;
            
            // Null entries are skipped, but a single element that fails preprocessing aborts the
            // whole call before anything is sent.
            List<cCommandElementBase> new_command_list = new List<cCommandElementBase>();
            if (command_list != null)
            {
                for (int i = 0; i < command_list.Count; i++)
                {
                    if (command_list[i] != null)
                    {
                        cCommandElementBase pre_processed_command = command_list[i];

                        // Preprocessing works on a copy of the reference and may replace it
                        // through ref; the replacement is what gets sent.
                        if (cDALIHelper.PreProcessCommand(ref pre_processed_command, GetAllStandardAddresses()))
                        {
                            new_command_list.Add(pre_processed_command);
                        }
                        else
                            return false;
                    }
                }
            }
            else
                return false;

            // Written back through ref, so the caller sees the preprocessed list without null
            // entries.
            command_list = new_command_list;
            if (command_list.Count == 0)
                return false;

            // Polls every INTERVAL_CHECK ms while the receiver is busy. After 5000 ms it gives up,
            // skips the send and later marks the task failed.
            long start = cTime.GetNow(cTime.eDeltaFormat.ms);
            bool is_timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (cTime.GetDelta(cTime.eDeltaFormat.ms, start) > 5000)
                {
                    is_timeout = true;
                    break;
                }
                else
                    Thread.Sleep(INTERVAL_CHECK);
            }

            cTestsequenceTaskEd2 task = null;
            bool start_task = false;
            cSessionResult result = null;
            bool result_success = false;

            bool is_receiving = false;

            // Locks are taken in the order task queue, then result queue; the send, the
            // result-queue clear and the enqueue all happen while the task-queue lock is held.
            lock (m_testsequence_task_queue)
            {
                lock (m_drs_result_queue)
                {
                    // Sampled again under the lock and handed to the task, since the receiver may
                    // have started receiving after the wait loop ended.
                    is_receiving = m_com_handler.m_drs.IsReceiving();

                    if (!is_timeout)
                    {
                        int task_id = 0;
                        result_success = m_com_handler.m_drs.SendCommandList2(m_app_id, command_list, ref result, ref task_id);

                        // clear result queue before new commands...
                        m_drs_result_queue.Clear();
                    }
                }

                CreateSendMessageList2(command_list, "ASYNC START:\r\n");

                // The task timeout is the default plus m_additional_task_time_in_ms. The task is
                // created even on failure so the wait step always has something to report.
                task = cTestsequenceTaskEd2.CreateEd2SingleLastResultTask(DEFAULT_TASK_TIMEOUT2 + m_additional_task_time_in_ms, result, command_list, is_receiving, m_ignore_event_frames);
                if ((!result_success) || (result == null) || is_timeout)
                {
                    task.SetTaskAsFailed();
                }
                else
                {
                    // Only tasks that expect frames are queued. The others keep start_task false,
                    // so AsyncWaitForEnd returns their result at once without waiting.
                    if (task.GetAllNumExpectedFrames() > 0)
                    {
                        m_testsequence_task_queue.Enqueue(task);
                        start_task = true;
                    }
                }
            }

            if (task != null)
            {
                // Element 0 is the task and element 1 the start flag; AsyncWaitForEnd checks
                // exactly this layout.
                async_context = new object[2] { task, start_task };
                if (!m_suppress_messages_low_priority)
                {
                    // The step is reported as failed when the wait timed out or no session result
                    // came back, whatever the send returned.
                    if ((result != null) && (!is_timeout))
                        MessageEventStepResult(result_success);
                    else
                        MessageEventStepResult(false);
                }
            }
            return (async_context != null);
        }

        /// <summary>
        /// Rejects a context that is not exactly {cTestsequenceTaskEd2, bool}. When the task was
        /// queued, it blocks on its wake-up event with no timeout of its own, so returning depends
        /// on that event being signalled.
        /// </summary>
        public bool SendCommandList_AsyncWaitForEnd(object[] async_context, ref cDaliResultTestsequences2 result)
        {
            // check async_context
            if (async_context == null)
                return false;
            if (async_context.Length != 2)
                return false;
            if (async_context[0] == null)
                return false;
            // Compares exact runtime types, so a subclass of the task type is rejected.
            if (async_context[0].GetType() != typeof(cTestsequenceTaskEd2))
                return false;
            if (async_context[1] == null)
                return false;
            if (async_context[1].GetType() != typeof(bool))
                return false;

            cTestsequenceTaskEd2 task = (cTestsequenceTaskEd2)async_context[0];
            bool start_task = (bool)async_context[1];

            if (task != null)
            {
                CreateSendMessage2("ASNYC END");

                if (start_task)
                {
                    task.m_wake_up_event.WaitOne();
                }

                // Copied whether the task succeeded, failed or was never queued, so a failed start
                // still yields a result object.
                CopyResultToEd2Result(task.m_dali_result, ref result);

                // Reports success for the wait step itself; the command outcome is only in the
                // copied result.
                if (!m_suppress_messages_low_priority)
                    MessageEventStepResult(true);

                return true;
            }

            return false;
        }

        #endregion

        #region Helper - Messages

        /// <summary>
        /// Emits a step message unless low-priority messages are suppressed.
        /// </summary>
        private void CreateSendMessage2(string msg)
        {
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(msg);
            }
        }

        /// <summary>
        /// Joins the send strings with CRLF. A null at index 0 adds nothing, but a later null adds
        /// only the separator, e.g. [A, null, B] gives "A\r\n\r\nB". The prefix and suffix are
        /// attached with no separator of their own.
        /// </summary>
        private void CreateSendMessageList2(List<cCommandElementBase> command_list, string pre_text = null, string post_text = null)
        {
            if ((!m_suppress_messages_low_priority) && (command_list != null) && (command_list.Count > 0))
            {
                string msg = "";
                for (int i = 0; i < command_list.Count; i++)
                {
                    if (msg != "")
                        msg += "\r\n";
                    if (command_list[i] != null)
                        msg += cDALIHelper.GetSendCommandString(command_list[i]);
                }
                if (!String.IsNullOrEmpty(pre_text))
                    msg = pre_text + msg;
                if (!String.IsNullOrEmpty(post_text))
                    msg = msg + post_text;
                MessageEventStep(msg);
            }
        }

        /// <summary>
        /// Lists all commands except the last as plain send strings. The last one is shown as the
        /// loop body, after an optional wait line and followed by its break conditions. Nothing is
        /// sent when messages are suppressed or the list is null or empty.
        /// </summary>
        private void CreateSendMessageListLoopUntilBreak2(List<cCommandElementBase> command_list, uint wait_before_loop_in_us, List<cBreakCondition> break_conditions1, List<cBreakCondition> break_conditions2)
        {
            if ((!m_suppress_messages_low_priority) && (command_list != null) && (command_list.Count > 0))
            {
                string msg = "";
                for (int i = 0; i < command_list.Count; i++)
                {
                    if (msg != "")
                        msg += "\r\n";
                    if (command_list[i] != null)
                    {
                        if (i == (command_list.Count - 1))
                        {
                            if (wait_before_loop_in_us > 0)
                                msg += "wait " + ((double)wait_before_loop_in_us / 1000).ToString() + " ms before loop\r\n";
                            msg += "run loop\r\n";
                            msg += "\t" + cDALIHelper.GetSendCommandString(command_list[i]) + "\r\n";
                            // With only the first set given, one stage is listed; with both, two
                            // stages are listed. If the first set is null, no break section is
                            // written even when the second is given.
                            if ((break_conditions1 != null) && (break_conditions2 == null))
                            {
                                msg += "until break condition\r\n";
                                foreach (cBreakCondition bc in break_conditions1)
                                {
                                    if (bc != null)
                                        msg += "\t" + bc.ToString() + "\r\n";
                                }
                            }
                            else if ((break_conditions1 != null) && (break_conditions2 != null))
                            {
                                msg += "until first break condition\r\n";
                                foreach (cBreakCondition bc in break_conditions1)
                                {
                                    if (bc != null)
                                        msg += "\t" + bc.ToString() + "\r\n";
                                }
                                msg += "and then until second break condition\r\n";
                                foreach (cBreakCondition bc in break_conditions2)
                                {
                                    if (bc != null)
                                        msg += "\t" + bc.ToString() + "\r\n";
                                }
                            }
                            msg += "end loop";
                            // Runs on the whole message built so far, so tabs from the earlier
                            // commands are also replaced by four spaces.
                            msg = msg.Replace("\t", "    ");
                        }
                        else
                            msg += cDALIHelper.GetSendCommandString(command_list[i]);
                    }
                }
                MessageEventStep(msg);
            }
        }

        #endregion

        #region iSequencesControl_General

        /// <summary>
        /// True only when the answer counts as a timeout or a value and equals one of the given
        /// values; a null array gives false.
        /// </summary>
        public bool EqualsValues(int? value, params int?[] cmp_result_values)
        {
            if (cmp_result_values != null)
            {
                if (cDALIAnswer.IsAnswerTimeout(value) || cDALIAnswer.IsAnswerValue(value))
                {
                    foreach (int? r_value in cmp_result_values)
                    {
                        if (value == r_value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool EqualsYesNo(int? value, bool is_yes_check)
        {
            if (is_yes_check)
                return cDALIAnswer.IsAnswerYes(value);
            else
                return cDALIAnswer.IsAnswerNo(value);
        }

        /// <summary>
        /// Accepts only value answers that fit in a byte, 0 to 255.
        /// </summary>
        public bool EqualsValidFrame(int? value)
        {
            if (cDALIAnswer.IsAnswerValue(value))
            {
                if (value >= 0 && value <= 255)
                    return true;
            }
            return false;
        }

        public bool EqualsViolation(int? value)
        {
            if (cDALIAnswer.IsAnswerFramingError(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// These comparisons need both operands to be value answers; otherwise they return false,
        /// so false from LessThanValue does not imply greater-or-equal.
        /// </summary>
        public bool LessThanValue(int? value, int? cmp_result_value)
        {
            if (cDALIAnswer.IsAnswerValue(value) && cDALIAnswer.IsAnswerValue(cmp_result_value))
            {
                return (value < cmp_result_value);
            }
            return false;
        }

        public bool LessEqualThanValue(int? value, int? cmp_result_value)
        {
            if (cDALIAnswer.IsAnswerValue(value) && cDALIAnswer.IsAnswerValue(cmp_result_value))
            {
                return (value <= cmp_result_value);
            }
            return false;
        }

        public bool GreaterThanValue(int? value, int? cmp_result_value)
        {
            if (cDALIAnswer.IsAnswerValue(value) && cDALIAnswer.IsAnswerValue(cmp_result_value))
            {
                return (value > cmp_result_value);
            }
            return false;
        }

        public bool GreaterEqualThanValue(int? value, int? cmp_result_value)
        {
            if (cDALIAnswer.IsAnswerValue(value) && cDALIAnswer.IsAnswerValue(cmp_result_value))
            {
                return (value >= cmp_result_value);
            }
            return false;
        }

        /// <summary>
        /// Needs non-negative forward-frame indexes and both stored times, from receive begin to
        /// the reference edge, then measures the pulses in between. The list is emptied even when
        /// it returns false.
        /// </summary>
        public bool GetFFPulseWidthFromResult(sDRSResult drs_result, ref List<sPulse> pulse_list)
        {
            if (pulse_list == null)
                pulse_list = new List<sPulse>();
            else
                pulse_list.Clear();
            if ((drs_result.ff_timeindex >= 0) && (drs_result.ff_index >= 0))
            {
                ulong time_ff_start = 0;
                ulong ff_time_end = 0;
                if (drs_result.ff.GetData<ulong>("Receive begin time", ref time_ff_start) && (drs_result.ff.GetData<ulong>("Reference edge time", ref ff_time_end)))
                {
                    return GetPulseWidthFromTimeInterval(time_ff_start, ff_time_end, ref pulse_list);
                }
            }
            return false;
        }

        /// <summary>
        /// Same as the forward-frame version, applied to the backward frame's indexes and times.
        /// </summary>
        public bool GetBFPulseWidthFromResult(sDRSResult drs_result, ref List<sPulse> pulse_list)
        {
            if (pulse_list == null)
                pulse_list = new List<sPulse>();
            else
                pulse_list.Clear();
            if ((drs_result.bf_timeindex >= 0) && (drs_result.bf_index >= 0))
            {
                ulong time_bf_start = 0;
                ulong bf_time_end = 0;
                if (drs_result.bf.GetData<ulong>("Receive begin time", ref time_bf_start) && (drs_result.bf.GetData<ulong>("Reference edge time", ref bf_time_end)))
                {
                    return GetPulseWidthFromTimeInterval(time_bf_start, bf_time_end, ref pulse_list);
                }
            }
            return false;
        }

        /// <summary>
        /// Walks time stream 0 pairwise from the element at first_edge_time: a low edge then a high
        /// edge is a low pulse, a high edge then a low edge is a high pulse. Any other pair adds a
        /// pl_nan pulse and makes the result false, but the walk continues. It returns false
        /// without pulses when there is no handler or stream, or when the start time is not found.
        /// </summary>
        public bool GetPulseWidthFromTimeInterval(ulong first_edge_time, ulong last_edge_time, ref List<sPulse> pulse_list)
        {
            if (pulse_list == null)
                pulse_list = new List<sPulse>();
            else
                pulse_list.Clear();
            bool success = false;

            if ((m_com_handler != null) && (m_com_handler.m_timestream_handler != null))
            {
                cTimeStream time_stream = m_com_handler.m_timestream_handler.GetStream(0);
                if (time_stream != null)
                {
                    int first_element_index = time_stream.GetTimeIndexOfTime(first_edge_time);
                    if (first_element_index >= 0)
                    {
                        success = true;
                        int counter = first_element_index;
                        bool is_ready = false;
                        while (!is_ready)
                        {
                            cTimeElement el1 = new cTimeElement();
                            cTimeElement el2 = new cTimeElement();
                            // The non-short-circuit & performs both lookups; if either element is
                            // missing, the walk stops and reports failure.
                            if (time_stream.GetElementByTimeIndex(counter, ref el1) & (time_stream.GetElementByTimeIndex(counter + 1, ref el2)))
                            {
                                if (((eTimingTag)el1.GetTag() == eTimingTag.event_low_edge) && ((eTimingTag)el2.GetTag() == eTimingTag.event_high_edge))
                                {
                                    pulse_list.Add(new sPulse(el2.GetTime() - el1.GetTime(), ePulseLevel.pl_low));
                                }
                                else if (((eTimingTag)el1.GetTag() == eTimingTag.event_high_edge) && ((eTimingTag)el2.GetTag() == eTimingTag.event_low_edge))
                                {
                                    pulse_list.Add(new sPulse(el2.GetTime() - el1.GetTime(), ePulseLevel.pl_high));
                                }
                                else
                                {
                                    pulse_list.Add(new sPulse(el2.GetTime() - el1.GetTime(), ePulseLevel.pl_nan));
                                    success = false;
                                }

                                // Checked on the second element, so the pulse that ends at or
                                // beyond last_edge_time is still included. Example: low edge at
                                // 100, high at 180, low at 260 with a limit of 260 gives low 80
                                // and high 80, then stops.
                                if (el2.GetTime() >= last_edge_time)
                                {
                                    is_ready = true;
                                }
                                else
                                    counter++;
                            }
                            else
                            {
                                is_ready = true;
                                success = false;
                            }
                        }
                    }
                }
            }
            return success;
        }

        #endregion

        #region iSequenceControl_General2

        /// <summary>
        /// True only means a handler existed; the receiver call's own outcome is not reported.
        /// </summary>
        public bool StartBusRecording(bool clear, uint num_frames_skip_before_record)
        {
            if (m_com_handler == null)
                return false;
            m_com_handler.m_drs.StartBusRecording(clear, num_frames_skip_before_record);
            return true;
        }

        public bool StopBusRecording(bool clear)
        {
            if (m_com_handler == null)
                return false;
            m_com_handler.m_drs.StopBusRecording(clear: clear);
            return true;
        }

        public bool ClearBusRecording()
        {
            if (m_com_handler == null)
                return false;
            m_com_handler.m_drs.ClearBusRecording();
            return true;
        }

        /// <summary>
        /// Null when there is no handler; otherwise whatever the receiver returns for the time
        /// limit and clear flag.
        /// </summary>
        public cBusRecord GetCurrentBusRecord(ulong? time_limit_in_us, bool clear)
        {
            if (m_com_handler == null)
                return null;

            cBusRecord bus_record = m_com_handler.m_drs.GetCurrentBusRecord(time_limit_in_us, clear);
            return bus_record;
        }

        #endregion

        #region Old - SendCommandRaw

        /// <summary>
        /// Converts the Ed2 result into a fresh cDALIResult, sends through the cDALIResult
        /// overload, then copies the updated data back into the caller's Ed2 result.
        /// </summary>
        private bool SendCommandRaw(int mode, object[] o, ref cDaliResultTestsequences2 result)
        {
            cDALIResult dali_result = new cDALIResult();
            CopyEd2toResult(result, ref dali_result);

            bool success = SendCommandRaw(mode, o, ref dali_result);

            CopyResultToEd2Result(dali_result, ref result);
            return success;
        }

        /// <summary>
        /// Same round trip for Ed1 results: copy in, send through the cDALIResult overload, copy
        /// back out.
        /// </summary>
        private bool SendCommandRaw(int mode, object[] o, ref cDaliResultTestsequences result)
        {
            cDALIResult dali_result = new cDALIResult();
            CopyEd1toResult(result, ref dali_result);

            bool success = SendCommandRaw(mode, o, ref dali_result);

            CopyResultToEd1Result(dali_result, ref result);
            return success;
        }

        #endregion
    }

    #endregion
}
