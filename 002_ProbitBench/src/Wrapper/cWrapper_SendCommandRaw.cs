/*
 * Sends one DALI command, command block, command list, loop, time measurement or waveform through
 * the m_drs device, chosen by an integer mode with its arguments packed into an object array.
 * SendCommandRaw first waits for the device to stop receiving, then, while holding the task-queue
 * lock and then the result-queue lock, sends and clears the result queue. It wraps the session
 * result and requested-frame count in a cTestsequenceTask. If the task expects frames, it is
 * queued and the caller blocks until another thread signals the task's wake-up event. The
 * CreateSendMessage overloads turn the sent command into readable step text for MessageEventStep
 * unless automatic messages are suppressed.
 */
using System;
using System.Collections.Generic;
using CommunicationHandler.ApplicationSession.Classes;
using SequencesDLLInterface.Implementations;
using ProbitConstants.DALI;
using ProbitConstants.Sequences;
using SequencesDLLInterface.DLLDataExchange;
using SequencesDLLInterface.Sequences;
using SequencesDLLInterface.SequenceControl;
using SequencesDLLInterface.SequenceConfig;
using SequencesDLLInterface.Monitors;
using SequencesDLLInterface.MeasurementAndPlotting;
using SequencesDLLInterface.GUIElements.Implementations.Messages;
using SequencesDLLInterface.GUIElements.Implementations.MeasurementAndPlotting;
using SequencesDLLInterface.GUIElements.InternalComponents;
using SequencesDLLInterface.GUIElements.Implementations.Indicator;
using SequencesDLLInterface.GUIElements.Implementations.Numeric;
using SequencesDLLInterface.GUIElements.Implementations.Control.Button;
using SequencesDLLInterface.GUIElements.Implementations.Control.CheckBox;
using SequencesDLLInterface.GUIElements.Implementations.Control.ComboBox;
using SequencesDLLInterface.GUIElements.Interfaces;
using SequencesDLLInterface.GUIElements.Implementations.String;
using ProbitAPI2;
using DRS;
using SupportLibrary.Files;
using SupportLibrary.Conversions;
using SupportLibrary.Messages;
using SupportLibrary.Time;
using SioNet;
using System.Threading;
using System.Windows.Forms;
using MySkinDesign;
using Sys = System;

namespace Wrapper
{
    public partial class cWrapper : iSequencesControl
    {
        /// <summary>
        /// Dispatches on mode, sends through m_drs, and hands back the task's DALI result in the
        /// ref result. It returns true on every path, so callers learn the outcome only through
        /// result and the step messages. Each case checks o.Length first and unboxes its elements
        /// by exact type. A boxed int where a uint, ushort or byte is expected throws
        /// InvalidCastException. Nullable byte slots may hold null. A length mismatch sends
        /// nothing, leaves the frame count at zero, and so skips queueing and waiting.
        /// </summary>
        private bool SendCommandRaw(int mode, object[] o, ref cDaliResultTestsequences result)
        {
            bool success = false;
            bool drs_running = false;
            bool drs_timeout = false;
            // Start of the busy wait, in milliseconds, used to bound how long an ongoing reception
            // may delay this send.
            long time = cTime.GetNow(cTime.eDeltaFormat.MILLISECONDS);
            // Polls every INTERVAL_CHECK ms until the device stops receiving. After
            // DEFAULT_TASK_TIMEOUT ms it gives up and sets drs_timeout, which makes every case
            // below skip the send but still log the message.
            while (m_drs.IsReceiving())
            {
                if (cTime.GetDelta(cTime.eDeltaFormat.MILLISECONDS, time) > DEFAULT_TASK_TIMEOUT)
                {
                    drs_timeout = true;
                    break;
                }
                System.Threading.Thread.Sleep(INTERVAL_CHECK);
            }

            // Default addressing from the test parameters; used by every mode except 4, which
            // takes its address type and info from o[2] and o[3].
            Constants.eAddressType def_address_type = (Constants.eAddressType)cTestparameters.m_standard_address_type;
            byte? def_address_info = cTestparameters.m_standard_address_info;
            cTestsequenceTask task = null;
            bool enqueued = false;

            // The caller's result mode is saved here and restored at the end, so any mode chosen
            // below applies to this call only.
            eRelevantResultMode def_result_mode = result.result_mode;
            // An undefined mode becomes SINGLE for every mode except 6. For example, mode 7
            // (command list) is treated as SINGLE, while mode 6 (block) becomes BLOCK in the next
            // check.
            if (result.result_mode == eRelevantResultMode.UNDEFINED)
            {
                if (mode <= 5 || mode > 6)
                {
                    result.result_mode = eRelevantResultMode.SINGLE;
                }
            }
            if (result.result_mode == eRelevantResultMode.UNDEFINED && mode == 6)
            {
                result.result_mode = eRelevantResultMode.BLOCK;
            }

            // These locals are filled by the chosen case and passed to the task constructor.
            // range_min 0 and range_max 255 are the defaults when the case sets no range.
            CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result_tmp = null;
            int request_frames_tmp = 0;
            eTaskType task_type = eTaskType.SINGLE;
            byte range_min = 0;
            byte range_max = 255;
            uint repetitions = 0;
            int pulse_pos = 0;
            uint delay = 0;

            // The task-queue lock covers the send as well as the enqueue. The result-queue lock is
            // taken inside it, so the two locks are always acquired in this order here.
            lock (m_testsequence_task_queue)
            {
                switch (mode)
                {
                    case 0:     // SendCommandRaw, DALI Command 1 Input
                        #region 0
                        // Expects o = {eDaliCommand, byte? data, byte? device type, bool send
                        // twice}, with the default address.
                        if (o.Length == 4)
                        {
                            lock (m_drs_result_queue)
                            {
                                // drs_running is sampled under the result-queue lock and stored in
                                // the task. It can be true only if reception restarted after the
                                // wait above, or if the wait timed out.
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsList((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3], ref session_result_tmp, ref request_frames_tmp);
                                    // The clear runs while the result-queue lock is still held, so
                                    // entries left from earlier commands are gone before anyone
                                    // else taking this lock sees the queue.
                                    m_drs_result_queue.Clear();
                                }
                            }
                            // Runs outside the drs_timeout check, so the step text is written even
                            // when the send was skipped.
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3]);
                        }
                        #endregion
                        break;

                    case 1:     // SendCommandRaw, DALI Command 1 Input, additional message
                        #region 1
                        // Same layout as mode 0 plus o[4], a string appended to the step text.
                        if (o.Length == 5)
                        {
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsList((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3], (string)o[4]);
                        }
                        #endregion
                        break;
                    case 2:     // SendCommandRaw, DALI Command 2 Input
                        #region 2
                        // Expects o = {command, byte? data, byte? device type, byte? second value,
                        // bool send twice}. The send takes the send-twice flag from o[4]. o[3] is
                        // passed only to the message builder.
                        if (o.Length == 5)
                        {
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsList((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[4], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (byte?)o[3], (bool)o[4]);
                        }
                        #endregion
                        break;
                    case 3:     // SendCommandRaw, Direct DALI frame
                        #region 3
                        // Expects o = {ushort command number, byte? data, byte? device type, bool
                        // send twice}, using the ushort overloads of the send and message calls.
                        if (o.Length == 4)
                        {
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsList((ushort)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((ushort)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3]);
                        }
                        #endregion
                        break;
                    case 4:     // SendCommandRaw, DALI Command 3 Input
                        #region 4
                        // Expects o = {command, byte? data, eAddressType, byte? address info,
                        // byte? device type, bool send twice}, overriding the default address.
                        if (o.Length == 6)
                        {
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsList((Constants.eDaliCommand)o[0], (byte?)o[1], (Constants.eAddressType)o[2], (byte?)o[3], (byte?)o[4], (bool)o[5], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], (Constants.eAddressType)o[2], (byte?)o[3], (byte?)o[4], (bool)o[5]);
                        }
                        #endregion
                        break;
                    case 5:     // SendCommandRaw, forward frame built from two bytes
                        #region 5
                        if (o.Length == 4)
                        {
                            // Combines two bytes into a 16-bit forward frame, high byte first. For
                            // example, o[0]=0x12 and o[1]=0x34 give 0x1200 | 0x0034 = 0x1234. No
                            // address defaults are applied in this mode.
                            ushort frame = Convert.ToUInt16((Convert.ToUInt16((byte)o[0]) << 8) | Convert.ToUInt16((byte)o[1]));
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendForwardFrameAsList(frame, (byte?)o[2], (bool)o[3], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((byte)o[0], (byte)o[1], (byte?)o[2], (bool)o[3]);
                        }
                        #endregion
                        break;
                    case 6:     // SendCommandBlock
                        #region 6
                        // Expects o = {List of cCommandElement}. A null list sends nothing and
                        // writes no message.
                        if (o.Length == 1)
                        {
                            List<Constants.cCommandElement> commands = (List<Constants.cCommandElement>)o[0];
                            if (commands != null)
                            {
                                // Gives every non-null element without an address type the default
                                // address. This changes the caller's element objects in place.
                                // Null elements are skipped here and passed on unchanged.
                                for (int i = 0; i < commands.Count; i++)
                                {
                                    if (commands[i] != null)
                                    {
                                        if (!commands[i].address_type.HasValue)
                                        {
                                            commands[i].SetAddress(def_address_type, def_address_info);
                                        }
                                    }
                                }

                                lock (m_drs_result_queue)
                                {
                                    drs_running = m_drs.IsReceiving();
                                    if (!drs_timeout)
                                    {
                                        success = m_drs.SendCommandList(commands, ref session_result_tmp, ref request_frames_tmp);
                                        m_drs_result_queue.Clear();
                                    }
                                }
                                // Modes 6 and 7 send identically. They differ only in the message
                                // builder and in the result mode set above (BLOCK for 6, SINGLE
                                // for 7).
                                CreateSendMessageBlock(commands);
                            }
                        }
                        #endregion
                        break;
                    case 7:     // SendCommandList
                        #region 7
                        // Same handling as mode 6, but the step text comes from
                        // CreateSendMessageList.
                        if (o.Length == 1)
                        {
                            List<Constants.cCommandElement> commands = (List<Constants.cCommandElement>)o[0];
                            if (commands != null)
                            {
                                for (int i = 0; i < commands.Count; i++)
                                {
                                    if (commands[i] != null)
                                    {
                                        if (!commands[i].address_type.HasValue)
                                        {
                                            commands[i].SetAddress(def_address_type, def_address_info);
                                        }
                                    }
                                }

                                lock (m_drs_result_queue)
                                {
                                    drs_running = m_drs.IsReceiving();
                                    if (!drs_timeout)
                                    {
                                        success = m_drs.SendCommandList(commands, ref session_result_tmp, ref request_frames_tmp);
                                        m_drs_result_queue.Clear();
                                    }
                                }
                                CreateSendMessageList(commands);
                            }
                        }
                        #endregion
                        break;
                    case 8:     // SendWaveForm
                        #region 8
                        // Expects o = {List<ushort> waveform, bool, string message}. The trailing
                        // null means no trigger position, unlike mode 13.
                        if (o.Length == 3)
                        {
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendWaveform((List<ushort>)o[0], (bool)o[1], ref session_result_tmp, ref request_frames_tmp, null);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            // The waveform is logged as the caller's text only, without going
                            // through CreateSendMessage, so m_suppress_auto_messages does not
                            // apply here.
                            MessageEventStep((string)o[2], true);
                        }
                        #endregion
                        break;

                    case 9:     // SendCommandLoop
                        #region 9
                        // Expects o = {command, byte? data, ushort, uint repetitions, string
                        // message}. task_type LOOP and repetitions are set inside the lock, before
                        // the send, so they reach the task even when the send is skipped.
                        if (o.Length == 5)
                        {
                            lock (m_drs_result_queue)
                            {
                                task_type = eTaskType.LOOP;
                                repetitions = (uint)o[3];
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsLoop((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (ushort)o[2], (uint)o[3], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, null, false, (string)o[4]);
                        }
                        #endregion
                        break;
                    case 10:    // SendCommandLoopBreak
                        #region 10
                        // Expects o = {command, byte? data, ushort, uint repetitions, string, byte
                        // range min, byte range max}. The device call is the same loop send as
                        // mode 9. Only the task type and the range that the task receives differ.
                        if (o.Length == 7)
                        {
                            task_type = eTaskType.LOOP_BREAK;
                            range_min = (byte)o[5];
                            range_max = (byte)o[6];
                            repetitions = (uint)o[3];
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsLoop((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (ushort)o[2], (uint)o[3], ref session_result_tmp, ref request_frames_tmp);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, null, false, (string)o[4]);
                        }
                        #endregion
                        break;
                    case 11:    // SendCommandTimeMeasure
                        #region 11
                        // Expects 13 elements: o[0..4] are the first command, data, device type,
                        // send-twice flag and message. o[5] is the delay. o[6..9] are the second
                        // command, its data, a ushort and repetitions. o[10] is the second
                        // message, and o[11..12] are the range.
                        if (o.Length == 13)
                        {
                            task_type = eTaskType.TIME_MEASURE;
                            range_min = (byte)o[11];
                            range_max = (byte)o[12];
                            repetitions = (uint)o[9];
                            delay = (uint)o[5];
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendCommandAsTimeMeasure((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3], (uint)o[5],
                                        (Constants.eDaliCommand)o[6], (byte?)o[7], def_address_type, def_address_info, (ushort)o[8], (uint)o[9], ref session_result_tmp, ref request_frames_tmp, ref pulse_pos);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            // Both commands are described in one step, each with its own message.
                            // The second half gets no device type and a false send-twice flag.
                            CreateSendMessage((Constants.eDaliCommand)o[0], (byte?)o[1], def_address_type, def_address_info, (byte?)o[2], (bool)o[3], (string)o[4],
                                (Constants.eDaliCommand)o[6], (byte?)o[7], def_address_type, def_address_info, null, false, (string)o[10]);
                        }
                        #endregion
                        break;
                    case 12:     // SendCommandBlockTimeMeasure
                        #region 12
                        // Expects 10 elements: o[0] command list, o[1] message, o[2] delay,
                        // o[3..6] the second command, its data, a ushort and repetitions, o[7]
                        // second message, and o[8..9] the range. Default addresses are filled in
                        // as in mode 6.
                        if (o.Length == 10)
                        {
                            task_type = eTaskType.TIME_MEASURE;
                            range_min = (byte)o[8];
                            range_max = (byte)o[9];
                            repetitions = (uint)o[6];
                            delay = (uint)o[2];
                            List<Constants.cCommandElement> commands = (List<Constants.cCommandElement>)o[0];
                            if (commands != null)
                            {
                                for (int i = 0; i < commands.Count; i++)
                                {
                                    if (commands[i] != null)
                                    {
                                        if (!commands[i].address_type.HasValue)
                                        {
                                            commands[i].SetAddress(def_address_type, def_address_info);
                                        }
                                    }
                                }

                                lock (m_drs_result_queue)
                                {
                                    drs_running = m_drs.IsReceiving();
                                    if (!drs_timeout)
                                    {
                                        success = m_drs.SendCommandListAsTimeMeasure(commands, (uint)o[2], (Constants.eDaliCommand)o[3], (byte?)o[4], def_address_type, def_address_info, (ushort)o[5], (uint)o[6],
                                            ref session_result_tmp, ref request_frames_tmp, ref pulse_pos);
                                        m_drs_result_queue.Clear();
                                    }
                                }

                                CreateSendMessage(commands, (string)o[1], (Constants.eDaliCommand)o[3], (byte?)o[4], def_address_type, def_address_info, null, false, (string)o[7]);
                            }
                        }
                        #endregion
                        break;
                    case 13:    // SendWaveForm - trigger pos
                        #region 13
                        // Like mode 8, but o[2] is an int trigger position passed to SendWaveform
                        // and the message moves to o[3].
                        if (o.Length == 4)
                        {
                            lock (m_drs_result_queue)
                            {
                                drs_running = m_drs.IsReceiving();
                                if (!drs_timeout)
                                {
                                    success = m_drs.SendWaveform((List<ushort>)o[0], (bool)o[1], ref session_result_tmp, ref request_frames_tmp, (int)o[2]);
                                    m_drs_result_queue.Clear();
                                }
                            }
                            MessageEventStep((string)o[3], true);
                        }
                        #endregion
                        break;
                }

                // check if session_result could be retrieved successfully
                if (!success || session_result_tmp == null || drs_timeout)
                {
                    // With a failed send, a missing session result or a timeout, the frame count
                    // is zeroed, so the task below is never queued and the caller does not block.
                    request_frames_tmp = 0;
                    pulse_pos = 0;
                }
                // The task is built on every path, including an unknown mode or a bad length, in
                // which case it carries the SINGLE defaults and zero frames.
                task = new cTestsequenceTask(task_type, DEFAULT_TASK_TIMEOUT, result, session_result_tmp, request_frames_tmp, drs_running, range_min, range_max, repetitions, pulse_pos, delay);
                // notification procedure in case command is going to be collected
                if (task.m_num_requested_frames > 0)
                {
                    // Queued while the task-queue lock is still held. The consumer that sets
                    // m_wake_up_event is expected to take tasks from this queue.
                    m_testsequence_task_queue.Enqueue(task);
                    enqueued = true;
                }
            }

            if (task != null)   // continue rest of code only when required 
            {
                // The wait happens after the lock block ends, so this thread never blocks while
                // holding the queue lock. With no enqueue there is nothing to wait for and the
                // task's result is read at once.
                if (enqueued)       // if task was enqueued, wait for it to be processed - WaitOne is reset (automatic) by waiting thread
                {
                    task.m_wake_up_event.WaitOne();
                }

                // perform result evaluation according to relevant result mode
                result = task.m_dali_result;
                if (!m_suppress_auto_messages)
                {
                    // A step counts as passed only when the device returned a session result, no
                    // timeout occurred and success is true.
                    if (session_result_tmp != null && !drs_timeout)
                    {
                        MessageEventStepResult(success);
                    }
                    else
                    {
                        MessageEventStepResult(false);
                    }
                }
            }

            // Restores the caller's original result mode on the returned result object, even if
            // that object came from the task.
            result.result_mode = def_result_mode;

            return true;
        }

        #region Wrapper functions

        /// <summary>
        /// Builds step text in the order send prefix, address, command description, then passes it
        /// to MessageEventStep. For example, send twice, short address 5 and a command with a data
        /// value give "Send Twice Short Address (5) " followed by the printed command and its value
        /// in parentheses. Nothing is written when m_suppress_auto_messages is set.
        /// </summary>
        private void CreateSendMessage(Constants.eDaliCommand command, byte? data, Constants.eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice)
        {
            if (!m_suppress_auto_messages)
            {
                string bc = "";
                string address = "";
                string step_info = "";
                bool res = false;
                // res reports whether command and data map to a known command number. When it is
                // false, the text becomes "RESERVED COMMAND" without an address.
                ushort cmd_val = Constants.cDALIConstants.GetCommandNumber(command, data, ref res);

                if (res)
                {
                    // A device type changes how the command is printed and also adds the broadcast
                    // SET_DEVICE_TYPE line further down.
                    if (enable_device_type != null)
                    {
                        step_info = Constants.cDALIConstants.PrintCommand(cmd_val, enable_device_type);
                    }
                    else
                    {
                        step_info = Constants.cDALIConstants.PrintCommand(cmd_val);
                    }

                    // Commands that carry data show the value in parentheses, or "(unknown)" when
                    // data is null.
                    if (Constants.cDALIConstants.HasAdditionalData(cmd_val))
                    {
                        if (data != null)
                        {
                            step_info += " (" + Constants.cDALIConstants.GetValue(data.Value) + ")";
                        }
                        else
                        {
                            step_info += " (unknown)";
                        }
                    }

                    // Commands with a fixed address always print as "Broadcast ". An address type
                    // other than the three handled here leaves the address text empty.
                    if (!Constants.cDALIConstants.HasFixedAddress(cmd_val))
                    {
                        if (address_type == Constants.eAddressType.BROADCAST)
                        {
                            address = "Broadcast ";
                        }
                        else if (address_type == Constants.eAddressType.GROUP_ADDRESS)
                        {
                            if (address_info == null)
                            {
                                address = "Group Address (unknown) ";
                            }
                            else
                            {
                                address = "Group Address (" + address_info.ToString() + ") ";
                            }
                        }
                        else if (address_type == Constants.eAddressType.SHORT_ADDRESS)
                        {
                            if (address_info == null)
                            {
                                address = "Short Address (unknown) ";
                            }
                            else
                            {
                                address = "Short Address (" + address_info.ToString() + ") ";
                            }
                        }
                    }
                    else
                    {
                        address = "Broadcast ";
                    }

                    if (send_twice)
                    {
                        bc = "Send Twice ";
                    }
                    else
                    {
                        bc = "Send ";
                    }
                }
                else
                {
                    step_info = "RESERVED COMMAND";
                    address = "";
                    if (send_twice)
                    {
                        bc = "Send Twice ";
                    }
                    else
                    {
                        bc = "Send ";
                    }
                }

                // Prefixes a separate "Send Broadcast" line naming SET_DEVICE_TYPE and the device
                // type number. For example, device type 6 gives that line ending in " 6", then
                // CRLF, then the usual prefix. This happens for reserved commands too.
                if(enable_device_type != null)
                {
                    bc = "Send Broadcast " + Constants.cDALIConstants.PrintCommand(Constants.eDaliCommand.SET_DEVICE_TYPE) + " " + enable_device_type.ToString() + "\r\n" + bc;
                }

                MessageEventStep(bc + address + step_info, true);
            }
        }
        #endregion


        #region Wrapper functions

        /// <summary>
        /// Same text as the overload without msg, with msg appended directly after the command
        /// description. No separator is added, and a null msg adds nothing.
        /// </summary>
        private void CreateSendMessage(Constants.eDaliCommand command, byte? data, Constants.eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice, string msg)
        {
            if (!m_suppress_auto_messages)
            {
                string bc = "";
                string address = "";
                string step_info = "";
                bool res = false;
                // Same mapping as the first overload: an unknown command gives "RESERVED COMMAND"
                // followed by msg.
                ushort cmd_val = Constants.cDALIConstants.GetCommandNumber(command, data, ref res);

                if (res)
                {
                    if (enable_device_type != null)
                    {
                        step_info = Constants.cDALIConstants.PrintCommand(cmd_val, enable_device_type);
                    }
                    else
                    {
                        step_info = Constants.cDALIConstants.PrintCommand(cmd_val);
                    }

                    if (Constants.cDALIConstants.HasAdditionalData(cmd_val))
                    {
                        if (data != null)
                        {
                            step_info += " (" + Constants.cDALIConstants.GetValue(data.Value) + ")";
                        }
                        else
                        {
                            step_info += " (unknown)";
                        }
                    }

                    // Fixed-address commands print as "Broadcast ", and other address types are
                    // spelled out with their number or "(unknown)".
                    if (!Constants.cDALIConstants.HasFixedAddress(cmd_val))
                    {
                        if (address_type == Constants.eAddressType.BROADCAST)
                        {
                            address = "Broadcast ";
                        }
                        else if (address_type == Constants.eAddressType.GROUP_ADDRESS)
                        {
                            if (address_info == null)
                            {
                                address = "Group Address (unknown) ";
                            }
                            else
                            {
                                address = "Group Address (" + address_info.ToString() + ") ";
                            }
                        }
                        else if (address_type == Constants.eAddressType.SHORT_ADDRESS)
                        {
                            if (address_info == null)
                            {
                                address = "Short Address (unknown) ";
                            }
                            else
                            {
                                address = "Short Address (" + address_info.ToString() + ") ";
                            }
                        }
                    }
                    else
                    {
                        address = "Broadcast ";
                    }

                    if (send_twice)
                    {
                        bc = "Send Twice ";
                    }
                    else
                    {
                        bc = "Send ";
                    }
                }
                else
                {
                    step_info = "RESERVED COMMAND";
                    address = "";
                    if (send_twice)
                    {
                        bc = "Send Twice ";
                    }
                    else
                    {
                        bc = "Send ";
                    }
                }

                // The device-type prefix line is added ahead of the send prefix, as in the first
                // overload.
                if (enable_device_type != null)
                {
                    bc = "Send Broadcast " + Constants.cDALIConstants.PrintCommand(Constants.eDaliCommand.SET_DEVICE_TYPE) + " " + enable_device_type.ToString() + "\r\n" + bc;
                }

                // msg comes after step_info, so the caller's text must start with its own spacing
                // if it should stand apart from the command description.
                MessageEventStep(bc + address + step_info + msg, true);
            }
        }
        #endregion
    }
}
