/*
 * Sends DALI commands, command lists, loops, time measurements and timing builds through the
 * communication handler's m_drs object, then blocks until a queued test-sequence task delivers its
 * result. SendCommandRaw takes a mode number and an untyped argument array. It waits for the
 * receiver to go idle, then sends while holding the task-queue and result-queue locks. It logs the
 * step through a CreateSendMessage helper and builds a cTestsequenceTaskEd1 from the returned
 * session result and mask. The task is enqueued and awaited only when it asks for frames, and its
 * m_dali_result is handed back by ref. The CreateSendMessage overloads turn a command, its data,
 * address and send-twice flag into a log line for MessageEventStep, and do nothing while
 * m_suppress_messages_low_priority is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using static ProbitConstants.DALI.Constants;

using SupportLibrary.Time;

using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using InterfacesDSS;

using GeneralInterfaces;
using SupportLibrary;

using ProbitBench.CommunicationHandler.ApplicationSession;

namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        #region ... iSequencesControlEd1/iSequencesControl2 / iSequencesControlGears/ iSequencesControlKNX  / iSequencesControlDSS... Implementation ...
        /// <summary>
        /// Dispatches on mode 0 to 13, with o holding boxed arguments whose count and order depend
        /// on the mode. If the count is wrong, sending and logging are skipped, but a task with
        /// zero mask is still built and its result returned. Returns false only when there is no
        /// communication handler. Otherwise it returns true and overwrites result with the task's
        /// m_dali_result, even when the send failed. Each element is unboxed with a cast to an
        /// exact type, so a boxed int where a uint or ushort is expected throws
        /// InvalidCastException.
        /// </summary>
        private bool SendCommandRaw(int mode, object[] o, ref cDALIResult result)
        {
            // With no handler, nothing is sent, no task is built and result keeps the caller's
            // value.
            if(m_com_handler == null)
            {
                return false;
            }

            #region ... check that application is not receiving ...

            // Start of the idle wait, in milliseconds, measured against DEFAULT_TASK_TIMEOUT
            // below.
            long start_check = cTime.GetNow(cTime.eDeltaFormat.MilliSeconds);
            bool timeout = false;

            // Polls until the receiver reports idle. If it never does, the loop ends by timeout
            // and every send call below is skipped, but logging and task creation still run.
            while (m_com_handler.m_drs.IsReceiving())
            {
                // The comparison is strict, so a delta exactly equal to DEFAULT_TASK_TIMEOUT still
                // sleeps one more interval before giving up.
                if(cTime.GetDelta(cTime.eDeltaFormat.MilliSeconds, start_check) > DEFAULT_TASK_TIMEOUT)
                {
                    timeout = true;

                    break;
                }

                // Blocks the calling thread between polls, so a busy receiver delays the caller by
                // up to DEFAULT_TASK_TIMEOUT plus one INTERVAL_CHECK.
                Thread.Sleep(INTERVAL_CHECK);
            }
            #endregion

            //Default
            eAddressType default_address_type = eAddressType.Broadcast;
            // Every mode except 4 addresses by broadcast with no address byte. In modes 6, 7 and
            // 12, list entries without an address type receive the same default.
            byte? default_address = null;

            // Built unconditionally after the switch, so it is never null by the time the
            // post-lock code runs.
            cTestsequenceTaskEd1 task = null;
            // Set only when the task is enqueued; it decides whether the caller blocks on the
            // task's wake-up event.
            bool wait = false;

            // Filled by ref from the send call. It stays null when the arguments do not match the
            // mode, when the wait timed out, or when the mode number is unknown.
            cSessionResult session_result = null;
            // Also filled by ref by the send call, then handed to the task; forced back to 0 when
            // the send did not produce a usable session result.
            int mask = 0;

            // Result of the send call. It stays false when nothing was sent, which both zeroes the
            // mask and makes the step result report false.
            bool send_ret = false;
            // Despite its name, this records whether the receiver reports receiving at the moment
            // of sending. It goes to the task, not to the send call, whose own flag comes from o.
            bool send_twice = false;

            // Modes 0 to 5, 7, 8 and 13 keep this default. Mode 6 and the loop and time-measure
            // modes override it.
            aTestsequenceTask.eTaskType task_type = aTestsequenceTask.eTaskType.ED1_SINGLE_LAST_RESULT;
            // The answer type and error type start at 0 and 255 and are overwritten only by modes
            // 10, 11 and 12.
            byte wait_loop_answertype = 0;
            byte wait_loop_errortype = 255;
            // Loop count taken from the arguments in modes 9 to 12; 0 otherwise.
            uint loop_number = 0;
            // Filled by ref only by the two time-measure sends (modes 11 and 12); reset to 0 if
            // the send fails.
            int internal_task_time_ms = 0;

            // Taken from the arguments only in modes 11 and 12; 0 for every other mode.
            uint answer_timeout = 0;

            // Holding the task-queue lock across sending, logging and enqueueing keeps two callers
            // from interleaving their sends with their tasks. The lock is released before the
            // wait, so the queue stays reachable while this thread blocks.
            lock(m_testsequence_task_queue)
            {
                // Unknown mode numbers fall through with no send and no log, leaving send_ret
                // false and a default task.
                switch (mode)
                {
                    // Mode 0: o is {command, data, enable device type, send-twice flag}, sent to
                    // the default broadcast address.
                    case 0:
                        if (o.Length == 4)
                        {
                            // Every mode takes the result-queue lock inside the task-queue lock,
                            // always in this order.
                            lock(m_drs_result_queue)
                            {
                                // Read after the idle wait, so it is normally false. It can be
                                // true only if receiving restarted in between, or if the wait
                                // timed out.
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    // The third byte goes out as the enable-device-type argument.
                                    // The bool is the caller's send-twice flag, not the local
                                    // send_twice.
                                    send_ret = m_com_handler.m_drs.SendCommand(
                                        m_app_id,
                                        (eDaliCommand)o[0],
                                        (byte?)o[1],
                                        default_address_type,
                                        default_address,
                                        (byte?)o[2],
                                        (bool)o[3],
                                        ref session_result, ref mask
                                    );

                                    // Clearing while the lock is still held discards every result
                                    // queued before this send, so the task only sees entries added
                                    // afterward.
                                    m_drs_result_queue.Clear();
                                }
                            }

                            // Logging runs even after a timeout, when nothing was actually sent.
                            // The message then shows a send that the step result later reports as
                            // false.
                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                (byte?)o[2],
                                (bool)o[3]
                            );
                        }

                        break;
                    // Mode 1: same send as mode 0, with o[4] being extra text appended to the log
                    // line.
                    case 1:
                        if(o.Length == 5)
                        {
                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendCommand(
                                        m_app_id,
                                        (eDaliCommand)o[0],
                                        (byte?)o[1],
                                        default_address_type,
                                        default_address,
                                        (byte?)o[2],
                                        (bool)o[3],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                (byte?)o[2],
                                (bool)o[3],
                                (string)o[4]
                            );
                        }

                        break;
                    // Mode 2: o is {command, data, enable device type, extra byte, send-twice
                    // flag}. The extra byte o[3] is passed only to the log message, never to the
                    // send.
                    case 2:
                        if (o.Length == 5)
                        {
                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendCommand(
                                        m_app_id,
                                        (eDaliCommand)o[0],
                                        (byte?)o[1],
                                        default_address_type,
                                        default_address,
                                        (byte?)o[2],
                                        (bool)o[4],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                (byte?)o[2],
                                (byte?)o[3],
                                (bool)o[4]
                            );
                        }

                        break;
                    // Mode 3: like mode 0, but the command is a raw ushort number sent through
                    // SendCommandNumber instead of an eDaliCommand.
                    case 3:
                        if (o.Length == 4)
                        {
                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendCommandNumber(
                                        m_app_id,
                                        (ushort)o[0],
                                        (byte?)o[1],
                                        default_address_type,
                                        default_address,
                                        (byte?)o[2],
                                        (bool)o[3],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            CreateSendMessage(
                                (ushort)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                (byte?)o[2],
                                (bool)o[3]
                            );
                        }

                        break;
                    // Mode 4: the only single-command mode with a caller-chosen address. o is
                    // {command, data, address type, address, enable device type, send-twice flag}.
                    case 4:
                        if (o.Length == 6)
                        {
                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendCommand(
                                        m_app_id,
                                        (eDaliCommand)o[0],
                                        (byte?)o[1],
                                        (eAddressType)o[2],
                                        (byte?)o[3],
                                        (byte?)o[4],
                                        (bool)o[5],
                                        ref session_result,
                                        ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                (eAddressType)o[2],
                                (byte?)o[3],
                                (byte?)o[4],
                                (bool)o[5]
                            );
                        }

                        break;
                    // Mode 5: o is {high byte, low byte, enable device type, send-twice flag},
                    // sent as one raw forward frame with no separate addressing.
                    case 5:
                        if (o.Length == 4)
                        {
                            // The first byte becomes the high byte. For example, bytes 3 and 5
                            // give (3 << 8) | 5 = 0x0305 = 773.
                            ushort raw_forward_frame = Convert.ToUInt16((Convert.ToUInt16((byte)(o[0])) << 8) | Convert.ToUInt16((byte)(o[1])));

                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendForwardFrame(
                                        m_app_id,
                                        raw_forward_frame,
                                        (byte?)o[2],
                                        (bool)o[3],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            CreateSendMessage((byte)o[0], (byte)o[1], (byte?)o[2], (bool)o[3]);
                        }

                        break;
                    // Mode 6: o is a single command list, sent with the
                    // ED1_SINGLE_COMMAND_IN_BETWEEN task type.
                    case 6:
                        if(o.Length == 1)
                        {
                            task_type = aTestsequenceTask.eTaskType.ED1_SINGLE_COMMAND_IN_BETWEEN;

                            // The cast does not copy the list, so SetAddress below changes the
                            // caller's own elements. A null list skips sending and logging
                            // entirely.
                            List<cCommandElement> cmd = (List<cCommandElement>)o[0];

                            if (cmd != null)
                            {
                                // Null entries are skipped here but stay in the list that is sent.
                                // Entries that already have an address type keep it.
                                for (int i = 0; i < cmd.Count; i++)
                                {
                                    if (cmd[i] != null)
                                    {
                                        if (cmd[i].address_type == null)
                                        {
                                            cmd[i].SetAddress(default_address_type, default_address);
                                        }
                                    }
                                }

                                lock (m_drs_result_queue)
                                {
                                    send_twice = m_com_handler.m_drs.IsReceiving();

                                    if (!timeout)
                                    {
                                        send_ret = m_com_handler.m_drs.SendCommandList(
                                            m_app_id,
                                            cmd,
                                            ref session_result, ref mask
                                        );

                                        m_drs_result_queue.Clear();
                                    }
                                }

                                // Mode 6 logs the list as a block, while mode 7 logs it as a list.
                                CreateSendMessageBlock(cmd);
                            }
                        }

                        break;
                    // Mode 7: same send as mode 6, but it keeps the default ED1_SINGLE_LAST_RESULT
                    // task type.
                    case 7:
                        if (o.Length == 1)
                        {
                            List<cCommandElement> cmd = (List<cCommandElement>)o[0];
                            
                            if (cmd != null)
                            {
                                for (int i = 0; i < cmd.Count; i++)
                                {
                                    if (cmd[i] != null)
                                    {
                                        if (cmd[i].address_type == null)
                                        {
                                            cmd[i].SetAddress(default_address_type, default_address);
                                        }
                                    }
                                }

                                lock (m_drs_result_queue)
                                {
                                    send_twice = m_com_handler.m_drs.IsReceiving();

                                    if (!timeout)
                                    {
                                        send_ret = m_com_handler.m_drs.SendCommandList(
                                            m_app_id,
                                            cmd,
                                            ref session_result, ref mask
                                        );

                                        m_drs_result_queue.Clear();
                                    }
                                }

                                // o[0] is the same list object as cmd, now including the default
                                // addresses set above.
                                CreateSendMessageList((List<cCommandElement>)o[0]);
                            }
                        }

                        break;
                    // Mode 8: o is {timing values, flag, text}. The text is only logged as a plain
                    // step message.
                    case 8:
                        if (o.Length == 3)
                        {
                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.BuildTiming(
                                        m_app_id,
                                        (List<ushort>)o[0],
                                        (bool)o[1],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            MessageEventStep((string)o[2]);
                        }

                        break;
                    // Mode 9: o is {command, data, ushort value, loop count, text}. The command is
                    // repeated through SendCommandAsLoop at the default address.
                    case 9:
                        if (o.Length == 5)
                        {
                            task_type = aTestsequenceTask.eTaskType.ED1_LOOP;
                            // The loop count is read from o[3] twice, once here for the task and
                            // once for the send, so both always agree.
                            loop_number = (uint)o[3];

                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendCommandAsLoop(
                                        m_app_id, 
                                        (eDaliCommand)o[0], 
                                        (byte?)o[1], 
                                        default_address_type, 
                                        default_address, 
                                        (ushort)o[2], 
                                        (uint)o[3],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            // A loop send has no enable device type or send-twice option, so the
                            // log receives null and false for them.
                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                default(byte?),
                                false,
                                (string)o[4]
                            );
                        }

                        break;
                    // Mode 10: identical send to mode 9, but o[5] and o[6] give the task the
                    // answer type and error type that end the loop early.
                    case 10:
                        if(o.Length == 7)
                        {
                            task_type = aTestsequenceTask.eTaskType.ED1_LOOP_BREAK;
                            wait_loop_answertype = (byte)o[5];
                            wait_loop_errortype = (byte)o[6];
                            loop_number = (uint)o[3];

                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.SendCommandAsLoop(
                                        m_app_id, 
                                        (eDaliCommand)o[0], 
                                        (byte?)o[1], 
                                        default_address_type, 
                                        default_address, 
                                        (ushort)o[2], 
                                        (uint)o[3],
                                        ref session_result, ref mask
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                default(byte?),
                                false,
                                (string)o[4]
                            );
                        }

                        break;
                    // Mode 11 layout: o[0] to o[4] are the first command's code, data, enable
                    // device type, send-twice flag and text. o[5] is the answer timeout. o[6] to
                    // o[10] are the second command's code, data, ushort value, loop count and
                    // text. o[11] and o[12] are the answer type and error type.
                    case 11:
                        if(o.Length == 13)
                        {
                            task_type = aTestsequenceTask.eTaskType.ED1_TIME_MEASURE;
                            wait_loop_answertype = (byte)o[11];
                            wait_loop_errortype = (byte)o[12];
                            loop_number = (uint)o[9];
                            answer_timeout = (uint)o[5];

                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    // Both commands are sent to the default broadcast address. The
                                    // answer timeout is passed to the send as well as stored for
                                    // the task.
                                    send_ret = m_com_handler.m_drs.SendCommandAsTimeMeasure(
                                        m_app_id,
                                        (eDaliCommand)o[0],
                                        (byte?)o[1],
                                        default_address_type,
                                        default_address,
                                        (byte?)o[2],
                                        (bool)o[3],
                                        (uint)o[5],
                                        (eDaliCommand)o[6],
                                        (byte?)o[7],
                                        default_address_type,
                                        default_address,
                                        (ushort)o[8],
                                        (uint)o[9],
                                        ref session_result, ref mask, ref internal_task_time_ms
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            // Logs both commands as two lines. The second line always shows no
                            // enable device type and no send twice.
                            CreateSendMessage(
                                (eDaliCommand)o[0],
                                (byte?)o[1],
                                default_address_type,
                                default_address,
                                (byte?)o[2],
                                (bool)o[3],
                                (string)o[4],
                                (eDaliCommand)o[6],
                                (byte?)o[7],
                                default_address_type,
                                default_address,
                                default(byte?),
                                false,
                                (string)o[10]
                            );
                        }

                        break;
                    // Mode 12 layout: o[0] is the command list, o[1] its text, o[2] the answer
                    // timeout. o[3] to o[7] are the second command's code, data, ushort value,
                    // loop count and text. o[8] and o[9] are the answer type and error type.
                    case 12:
                        if(o.Length == 10)
                        {
                            task_type = aTestsequenceTask.eTaskType.ED1_TIME_MEASURE;
                            wait_loop_answertype = (byte)o[8];
                            wait_loop_errortype = (byte)o[9];
                            loop_number = (uint)o[6];
                            answer_timeout = (uint)o[2];

                            List<cCommandElement> cmd = (List<cCommandElement>)o[0];

                            // Task fields are already set from o when the list is null, but no
                            // send occurs and the mask is zeroed.
                            if(cmd != null)
                            {
                                for(int i = 0; i < cmd.Count; i++)
                                {
                                    if (cmd[i] != null)
                                    {
                                        if (cmd[i].address_type == null)
                                        {
                                            cmd[i].SetAddress(default_address_type, default_address);
                                        }
                                    }
                                }

                                lock (m_drs_result_queue)
                                {
                                    send_twice = m_com_handler.m_drs.IsReceiving();

                                    if (!timeout)
                                    {
                                        send_ret = m_com_handler.m_drs.SendCommandListAsTimeMeasure(
                                            m_app_id,
                                            cmd,
                                            (uint)o[2],
                                            (eDaliCommand)o[3],
                                            (byte?)o[4],
                                            default_address_type,
                                            default_address,
                                            (ushort)o[5],
                                            (uint)o[6],
                                            ref session_result, ref mask, ref internal_task_time_ms
                                        );

                                        m_drs_result_queue.Clear();
                                    }
                                }

                                // Logs the list with its text, then the repeated command with the
                                // fixed null device type and no send twice.
                                CreateSendMessage(
                                    cmd,
                                    (string)o[1],
                                    (eDaliCommand)o[3],
                                    (byte?)o[4],
                                    default_address_type,
                                    default_address,
                                    default(byte?),
                                    false,
                                    (string)o[7]
                                );
                            }
                        }

                        break;
                    // Mode 13: like mode 8, with an extra int o[2] passed to BuildTiming and the
                    // log text moved to o[3].
                    case 13:
                        if(o.Length == 4)
                        {
                            lock (m_drs_result_queue)
                            {
                                send_twice = m_com_handler.m_drs.IsReceiving();

                                if (!timeout)
                                {
                                    send_ret = m_com_handler.m_drs.BuildTiming(
                                        m_app_id,
                                        (List<ushort>)o[0],
                                        (bool)o[1],
                                        ref session_result,
                                        ref mask,
                                        (int)o[2]
                                    );

                                    m_drs_result_queue.Clear();
                                }
                            }

                            MessageEventStep((string)o[3]);
                        }

                        break;
                }

                // A failed send, a missing session result or a timeout zeroes the mask and
                // internal time. The task is then built as if no frames were sent.
                if ((!send_ret || session_result == null) || timeout)
                {
                    mask = 0;
                    internal_task_time_ms = 0;
                }

                // The task's timeout is DEFAULT_TASK_TIMEOUT plus m_additional_task_time_in_ms. It
                // also receives m_ignore_event_frames as it stands at this moment.
                task = new cTestsequenceTaskEd1(
                    task_type,
                    DEFAULT_TASK_TIMEOUT + m_additional_task_time_in_ms,
                    session_result,
                    mask,
                    send_twice,
                    wait_loop_answertype,
                    wait_loop_errortype,
                    loop_number,
                    internal_task_time_ms,
                    answer_timeout,
                    m_ignore_event_frames
                );

                // A task that requests no frames is never queued. Its result is read immediately
                // below without waiting.
                if(task.m_num_requested_frames > 0)
                {
                    // Enqueued while the task-queue lock is held, so it lands in the queue in the
                    // same order as its send.
                    m_testsequence_task_queue.Enqueue((aTestsequenceTask)task);

                    wait = true;
                }
            }

            if (task != null)
            {
                if (wait)
                {
                    // Waits with no timeout, outside the lock, until whatever processes the task
                    // queue signals m_wake_up_event. If the task is never signalled, this call
                    // never returns.
                    task.m_wake_up_event.WaitOne();
                }

                // Overwrites the caller's result even when the send failed or timed out.
                result = task.m_dali_result;

                if (!m_suppress_messages_low_priority)
                {
                    // The step is reported as successful only when a session result exists, no
                    // timeout occurred and send_ret is true.
                    if (session_result != null && !timeout)
                    {
                        MessageEventStepResult(send_ret);
                    }
                    else
                    {
                        MessageEventStepResult(false);
                    }
                }
            }

            return true;
        }
        #endregion

        #region ... Message Processing ...
        /// <summary>
        /// Builds a line of the form prefix, address, command name, for example "Send Group Address
        /// (3) " followed by the name. A non-null enable device type adds a broadcast DTR0 line in
        /// front.
        /// </summary>
        private void CreateSendMessage(eDaliCommand command, byte? data, eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice)
        {
            if (!m_suppress_messages_low_priority)
            {
                string prepend = "";
                string address = "";
                string msg = "";

                bool reserved = false;
                // ValidateCommand may return a different command than it was given, and reports
                // through the flag whether the code may be named. When the flag comes back false,
                // the message shows "RESERVED COMMAND" with no address.
                eDaliCommand cmd = cDALIConstants.ValidateCommand(
                    command,
                    data,
                    ref reserved
                );

                if (reserved)
                {
                    msg = cDALIConstants.GetCommandName(
                        cmd,
                        data,
                        enable_device_type
                    );

                    // Commands that carry data get the formatted value in brackets. Missing data
                    // shows "(unknown)" rather than throwing on the byte cast.
                    if (cDALIConstants.HasAdditionalData(cmd))
                    {
                        if (data != null)
                        {
                            msg += " (" + cDALIConstants.GetValue((byte)data) + ")";
                        }
                        else
                        {
                            msg += " (unknown)";
                        }
                    }

                    // Commands with a fixed address are always shown as broadcast, whatever
                    // address type was passed.
                    if (!cDALIConstants.HasFixedAddress(cmd))
                    {
                        // These tests are independent, and at most one can match for a given type
                        // and null state. An address type outside broadcast, group and short
                        // leaves the address empty.
                        if (address_type == eAddressType.Broadcast)
                        {
                            address = "Broadcast ";
                        }

                        if (address_type == eAddressType.Group_Address && address_info == null)
                        {
                            address = "Group Address (unknown) ";
                        }

                        if (address_type == eAddressType.Short_Address && address_info == null)
                        {
                            address = "Short Address (unknown) ";
                        }

                        if (address_type == eAddressType.Group_Address && address_info != null)
                        {
                            address = ("Group Address (" + ((byte)address_info).ToString() + ") ");
                        }

                        if (address_type == eAddressType.Short_Address && address_info != null)
                        {
                            address = ("Short Address (" + ((byte)address_info).ToString() + ") ");
                        }
                    }
                    else
                    {
                        address = "Broadcast ";
                    }

                    // The caller's send-twice flag only changes the wording of the prefix here; it
                    // has no effect on what was sent.
                    if (send_twice)
                    {
                        prepend = ("Send Twice ");
                    }
                    else
                    {
                        prepend = ("Send ");
                    }
                }
                else
                {
                    msg = "RESERVED COMMAND";
                    address = "";

                    if (send_twice)
                    {
                        prepend = ("Send Twice ");
                    }
                    else
                    {
                        prepend = ("Send ");
                    }
                }

                // For example, a device type of 6 makes the output "Send Broadcast " + DTR0 name +
                // " 6", a line break, then the usual line.
                if (enable_device_type != null)
                {
                    prepend =
                        "Send Broadcast " +
                        cDALIConstants.GetCommandName(eDaliCommand.DTR0, null) +
                        " " +
                        enable_device_type.ToString() +
                        "\r\n" +
                        prepend;
                }

                // Example: group address 3 without send twice gives "Send Group Address (3) "
                // followed by the command name and any data suffix.
                MessageEventStep(prepend + address + msg);
            }
        }

       /// <summary>
       /// Same formatting as the overload above, with the caller's text appended directly after the
       /// command name. No separator is added, so any spacing has to come from the caller's text.
       /// </summary>
       private void CreateSendMessage(eDaliCommand command, byte? data, eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice, string msg)
       {
            if (!m_suppress_messages_low_priority)
            {
                string prepend = "";
                string address = "";
                string msg_wrapper = "";

                bool reserved = false;
                eDaliCommand cmd = cDALIConstants.ValidateCommand(
                    command,
                    data,
                    ref reserved
                );

                if (reserved)
                {
                    msg_wrapper = cDALIConstants.GetCommandName(
                        cmd,
                        data,
                        enable_device_type
                    );

                    if (cDALIConstants.HasAdditionalData(cmd))
                    {
                        if (data != null)
                        {
                            msg_wrapper += " (" + cDALIConstants.GetValue((byte)data) + ")";
                        }
                        else
                        {
                            msg_wrapper += " (unknown)";
                        }
                    }

                    if (!cDALIConstants.HasFixedAddress(cmd))
                    {
                        if (address_type == eAddressType.Broadcast)
                        {
                            address = "Broadcast ";
                        }

                        if (address_type == eAddressType.Group_Address && address_info == null)
                        {
                            address = "Group Address (unknown) ";
                        }

                        if (address_type == eAddressType.Short_Address && address_info == null)
                        {
                            address = "Short Address (unknown) ";
                        }

                        if (address_type == eAddressType.Group_Address && address_info != null)
                        {
                            address = ("Group Address (" + ((byte)address_info).ToString() + ") ");
                        }

                        if (address_type == eAddressType.Short_Address && address_info != null)
                        {
                            address = ("Short Address (" + ((byte)address_info).ToString() + ") ");
                        }
                    }
                    else
                    {
                        address = "Broadcast ";
                    }

                    if (send_twice)
                    {
                        prepend = ("Send Twice ");
                    }
                    else
                    {
                        prepend = ("Send ");
                    }
                }
                else
                {
                    msg_wrapper = "RESERVED COMMAND";
                    address = "";

                    if (send_twice)
                    {
                        prepend = ("Send Twice ");
                    }
                    else
                    {
                        prepend = ("Send ");
                    }
                }

                if (enable_device_type != null)
                {
                    prepend =
                        "Send Broadcast " +
                        cDALIConstants.GetCommandName(eDaliCommand.DTR0, null) +
                        " " +
                        enable_device_type.ToString() +
                        "\r\n" +
                        prepend;
                }

                // Example: "Send Broadcast " + name + " (x)" + msg, with msg appended exactly as
                // given.
                MessageEventStep(prepend + address + msg_wrapper + msg);
            }
        }

        /// <summary>
        /// Formats two commands with the same rules as the single-command overloads and emits them
        /// as one step joined by a line break. Modes 11 and 12 use it to log the first command and
        /// the repeated command of a time measurement.
        /// </summary>
        private void CreateSendMessage(eDaliCommand command, byte? data, eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice, string msg, eDaliCommand command2, byte? data2, eAddressType address_type2, byte? address_info2, byte? enable_device_type2, bool send_twice2, string msg2)
        {
            if (!m_suppress_messages_low_priority)
            {
                string prepend = "";
                string address = "";
                string msg_wrapper = "";

                bool reserved = false;
                eDaliCommand cmd = cDALIConstants.ValidateCommand(
                    command,
                    data,
                    ref reserved
                );

                if (reserved)
                {
                    msg_wrapper = cDALIConstants.GetCommandName(
                        cmd,
                        data,
                        enable_device_type
                    );

                    if (cDALIConstants.HasAdditionalData(cmd))
                    {
                        if (data != null)
                        {
                            msg_wrapper += " (" + cDALIConstants.GetValue((byte)data) + ")";
                        }
                        else
                        {
                            msg_wrapper += " (unknown)";
                        }
                    }

                    if (!cDALIConstants.HasFixedAddress(cmd))
                    {
                        if (address_type == eAddressType.Broadcast)
                        {
                            address = "Broadcast ";
                        }

                        if(address_type == eAddressType.Group_Address && address_info == null)
                        {
                            address = "Group Address (unknown) ";
                        }

                        if (address_type == eAddressType.Short_Address && address_info == null)
                        {
                            address = "Short Address (unknown) ";
                        }

                        if (address_type == eAddressType.Group_Address && address_info != null)
                        {
                            address = ("Group Address (" + ((byte)address_info).ToString() + ") ");
                        }

                        if (address_type == eAddressType.Short_Address && address_info != null)
                        {
                            address = ("Short Address (" + ((byte)address_info).ToString() + ") ");
                        }
                    }
                    else
                    {
                        address = "Broadcast ";
                    }

                    if (send_twice)
                    {
                        prepend = ("Send Twice ");
                    }
                    else
                    {
                        prepend = ("Send ");
                    }
                }
                else
                {
                    msg_wrapper = "RESERVED COMMAND";
                    address = "";

                    if (send_twice)
                    {
                        prepend = ("Send Twice ");
                    }
                    else
                    {
                        prepend = ("Send ");
                    }
                }

                if (enable_device_type != null)
                {
                    prepend =
                        "Send Broadcast " +
                        cDALIConstants.GetCommandName(eDaliCommand.DTR0, null) +
                        " " +
                        enable_device_type.ToString() +
                        "\r\n" +
                        prepend;
                }

                // Everything from here repeats the first command's formatting for the second
                // command, using only the parameters that end in 2.
                string prepend2 = "";
                string address2 = "";
                string msg_wrapper2 = "";

                // Resets the flag before it is reused, so the second validation starts from the
                // same false state as the first.
                reserved = false;
                cmd = cDALIConstants.ValidateCommand(
                    command2,
                    data2,
                    ref reserved
                );

                if (reserved)
                {
                    msg_wrapper2 = cDALIConstants.GetCommandName(
                        cmd,
                        data2,
                        enable_device_type2
                    );

                    if (cDALIConstants.HasAdditionalData(cmd))
                    {
                        if (data2 != null)
                        {
                            msg_wrapper2 += " (" + cDALIConstants.GetValue((byte)data2) + ")";
                        }
                        else
                        {
                            msg_wrapper2 += " (unknown)";
                        }
                    }

                    if (!cDALIConstants.HasFixedAddress(cmd))
                    {
                        if (address_type2 == eAddressType.Broadcast)
                        {
                            address2 = "Broadcast ";
                        }

                        if (address_type2 == eAddressType.Group_Address && address_info2 == null)
                        {
                            address2 = "Group Address (unknown) ";
                        }

                        if (address_type2 == eAddressType.Short_Address && address_info2 == null)
                        {
                            address2 = "Short Address (unknown) ";
                        }

                        if (address_type2 == eAddressType.Group_Address && address_info2 != null)
                        {
                            address2 = ("Group Address (" + ((byte)address_info2).ToString() + ") ");
                        }

                        if (address_type2 == eAddressType.Short_Address && address_info2 != null)
                        {
                            address2 = ("Short Address (" + ((byte)address_info2).ToString() + ") ");
                        }
                    }
                    else
                    {
                        address2 = "Broadcast ";
                    }

                    if (send_twice2)
                    {
                        prepend2 = ("Send Twice ");
                    }
                    else
                    {
                        prepend2 = ("Send ");
                    }
                }
                else
                {
                    msg_wrapper2 = "RESERVED COMMAND";
                    address2 = "";

                    if (send_twice2)
                    {
                        prepend2 = ("Send Twice ");
                    }
                    else
                    {
                        prepend2 = ("Send ");
                    }
                }

                // The second command gets its own DTR0 prefix line, placed after the first
                // command's line break.
                if (enable_device_type2 != null)
                {
                    prepend2 =
                        "Send Broadcast " +
                        cDALIConstants.GetCommandName(eDaliCommand.DTR0, null) +
                        " " +
                        enable_device_type2.ToString() +
                        "\r\n" +
                        prepend2;
                }

                // Produces two lines, each with its own prefix, address, name and caller text. A
                // DTR0 prefix on either command adds a further line in front of that command's
                // line.
                MessageEventStep(prepend + address + msg_wrapper + msg + "\r\n" + prepend2 + address2 + msg_wrapper2 + msg2);
            }
        }
        #endregion
    }
}
