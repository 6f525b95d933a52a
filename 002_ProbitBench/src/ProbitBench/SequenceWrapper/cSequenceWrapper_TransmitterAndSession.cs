/*
 * Drives bench hardware settings and session traffic for test sequences. The first group of
 * methods sets the BPS and transmitter voltages, the transmitter stage, clamping, digital switches
 * and digital outputs. Each does this either by a direct call on Primary_PBInterface or by adding
 * a cDeviceData entry to a macro, then blocks on the returned cSessionResult and reports the step.
 * The second group works on m_com_handler.m_drs: each method polls until IsReceiving clears or 5 s
 * pass, then builds or sends under a lock on m_drs_result_queue and clears that queue. The send
 * methods also create a task, queue it on m_testsequence_task_queue when it expects frames, and
 * wait for its wake-up event before copying its result to the caller.
 */
using System.Collections.Generic;
using System.Threading;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.ProbitFramework;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.Probit.Defines;
using SupportLibrary.List;

namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper : GeneralInterfaces.iMessageControl, GeneralInterfaces.iSequencesControl_General, GeneralInterfaces.iSequencesControl_General2, InterfacesEd1.iSequencesControlEd1, InterfacesEd2.iSequencesControlEd2, InterfacesGears.iSequencesControlGears, InterfacesKNX.iSequencesControlKNX, InterfacesDSS.iSequencesControlDSS
    {
        /// <summary>
        /// Sets the BPS voltage, optionally with a change duration, and returns true only when the
        /// session finishes with FINISHED_OK. With as_macro the setting becomes a macro entry
        /// instead of a direct call. Both paths fill session_result through ref, so the wait and
        /// result check below are shared.
        /// </summary>
        private bool SetBPSVoltageLevelWithChangeDuration(double? voltage, ushort? change_duration, bool as_macro)
        {
            // A null voltage means the setting is skipped; this counts as success and no step
            // message is shown.
            if (!voltage.HasValue)
                return true;

            // The step message and its result message form a pair, both gated by
            // m_suppress_messages_low_priority.
            if (!m_suppress_messages_low_priority)
                MessageEventStep("Set voltage to " + voltage.ToString() + " V");

            bool tmp_ret = false;
            // Without Primary_PBInterface tmp_ret stays false, so the step is reported as failed.
            if (Primary_PBInterface != null)
            {
                // The shared value is written before the hardware call, so it holds the requested
                // voltage even if the call below fails.
                GeneralInterfaces.cBasicTestsequenceParameters.m_current_bps_voltage = voltage.Value;

                cSessionResult session_result = null;
                if (as_macro)
                {
                    cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 11 /* Set BPS Output */, change_duration, cList<object>.CreateList(GeneralInterfaces.cBasicTestsequenceParameters.m_current_bps_voltage));
                    tmp_ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                }
                else tmp_ret = Primary_PBInterface.SetBPSVoltageLevel(m_app_id, GeneralInterfaces.cBasicTestsequenceParameters.m_current_bps_voltage, change_duration, ref session_result);
                // The wait and the result check run only after a successful call, so a false
                // return never blocks here.
                if (tmp_ret)
                    session_result.WaitOne();
                // Any final session state other than FINISHED_OK turns the step into a failure.
                if (tmp_ret)
                    tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            return tmp_ret;
        }

        /// <summary>
        /// Overload that never uses the macro path.
        /// </summary>
        private bool SetTransmitterVoltageLevelWithChangeDuration(double? voltage, byte transition_time_in_us, ushort? change_duration_in_ms)
        {
            return SetTransmitterVoltageLevelWithChangeDuration(voltage, transition_time_in_us, change_duration_in_ms, false);
        }
        /// <summary>
        /// Sets the transmitter voltage with a transition time in microseconds and an optional
        /// change duration in milliseconds. Unlike the BPS and clamping setters it keeps no shared
        /// copy of the voltage.
        /// </summary>
        private bool SetTransmitterVoltageLevelWithChangeDuration(double? voltage, byte transition_time_in_us, ushort? change_duration_in_ms, bool as_macro)
        {
            if (!voltage.HasValue)
                return true;

            if (!m_suppress_messages_low_priority)
                MessageEventStep("Set transmitter voltage to " + voltage.ToString() + " V");

            bool tmp_ret = false;
            if (Primary_PBInterface != null)
            {
                double wf_voltage = voltage.Value;

                cSessionResult session_result = null;
                if (as_macro)
                {
                    // The macro entry carries voltage and transition time as its data list, with
                    // the change duration as the third argument.
                    cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 21 /* Set Transmitter Voltage */, change_duration_in_ms, cList<object>.CreateList(wf_voltage, transition_time_in_us));
                    tmp_ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                }
                else tmp_ret = Primary_PBInterface.SetActualTransmitterVoltageLevel(m_app_id, wf_voltage, transition_time_in_us, change_duration_in_ms, ref session_result);
                if (tmp_ret)
                    session_result.WaitOne();
                if (tmp_ret)
                    tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            return tmp_ret;
        }

        /// <summary>
        /// Convenience overload: with the defaults the stage is not set (null) and no delay is
        /// added (DEFAULT), and the macro path is never used.
        /// </summary>
        private bool SetTransmitterStage(cDeviceDataEnums.eTransmitterStageSelect? transmitter_stage = null, GeneralInterfaces.eBoolDefault use_set_delay = GeneralInterfaces.eBoolDefault.DEFAULT)
        {
            return SetTransmitterStage(transmitter_stage, use_set_delay, false);
        }
        private bool SetTransmitterStage(cDeviceDataEnums.eTransmitterStageSelect? transmitter_stage, GeneralInterfaces.eBoolDefault use_set_delay, bool as_macro)
        {
            // On lab or unknown devices the stage is not set at all, and the call reports success
            // without any step message.
            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitUnknown())
                return true;

            if (!transmitter_stage.HasValue)
                return true;
            if (transmitter_stage == cDeviceDataEnums.eTransmitterStageSelect.MAX_TRANSMITTER_STAGE)
                transmitter_stage = cDeviceDataEnums.eTransmitterStageSelect.I;

            if (!m_suppress_messages_low_priority)
                MessageEventStep("Set transmitter stage = " + transmitter_stage.ToString().Replace("_", " "));

            bool tmp_ret = false;
            // Needs both m_com_handler and Primary_PBInterface; if either is null tmp_ret stays
            // false and the step is reported as failed.
            if (m_com_handler != null && Primary_PBInterface != null)
            {
                cDeviceDataEnums.eTransmitterStageSelect stage = transmitter_stage.Value;

                cSessionResult session_result = null;
                // Unlike the other setters, this one opens its own application session first,
                // without retries, and starts it further down. The setting is added in between, so
                // the order open, add, start must be kept.
                tmp_ret = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result);
                if (tmp_ret)
                {
                    if (as_macro)
                    {
                        cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 13 /* Set Transmitter Stage */, null, cList<object>.CreateList(stage));
                        // The macro entry or the direct setting is added to the opened session; a
                        // false result here skips the start below.
                        tmp_ret &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                    }
                    else tmp_ret &= Primary_PBInterface.SetTransmitterStageSelect(m_app_id, stage, ref session_result);
                }

                if (tmp_ret)
                {
                    // The session is started on the PROBIT_MEDIUM queue, and only a successful
                    // start is waited on.
                    tmp_ret = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (tmp_ret)
                        session_result.WaitOne();
                    if (tmp_ret)
                        tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
                }
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            // BOOL_TRUE and BOOL_STANDART add a Wait(200, false) pause after the step, even when
            // the step failed; DEFAULT and any other value add none.
            if (use_set_delay == GeneralInterfaces.eBoolDefault.BOOL_TRUE || use_set_delay == GeneralInterfaces.eBoolDefault.BOOL_STANDART)
                Wait(200, false);
            return tmp_ret;
        }

        /// <summary>
        /// Overload that never uses the macro path.
        /// </summary>
        private bool SetTransmitterClampingVoltageLevel(double? voltage)
        {
            return SetTransmitterClampingVoltageLevel(voltage, false);
        }
        /// <summary>
        /// Sets the transmitter clamping voltage with the same flow as the BPS setter. The value is
        /// mirrored into the shared m_current_clamping_voltage before the call, and the macro entry
        /// gets null as its third argument.
        /// </summary>
        private bool SetTransmitterClampingVoltageLevel(double? voltage, bool as_macro)
        {
            if (!voltage.HasValue)
                return true;

            if (!m_suppress_messages_low_priority)
                MessageEventStep("Set transmitter clamping voltage to " + voltage.ToString() + " V");

            bool tmp_ret = false;
            if (Primary_PBInterface != null)
            {
                GeneralInterfaces.cBasicTestsequenceParameters.m_current_clamping_voltage = voltage.Value;

                cSessionResult session_result = null;
                if (as_macro)
                {
                    cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 23 /* Set Clamping Level */, null, cList<object>.CreateList(GeneralInterfaces.cBasicTestsequenceParameters.m_current_clamping_voltage));
                    tmp_ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                }
                else tmp_ret = Primary_PBInterface.SetClampingTransmitterVoltageLevel(m_app_id, GeneralInterfaces.cBasicTestsequenceParameters.m_current_clamping_voltage, ref session_result);
                if (tmp_ret)
                    session_result.WaitOne();
                if (tmp_ret)
                    tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            return tmp_ret;
        }

        /// <summary>
        /// Overload that never uses the macro path.
        /// </summary>
        private bool SetTransmitterClampingEnable(GeneralInterfaces.eQool enable)
        {
            return SetTransmitterClampingEnable(enable, false);
        }
        /// <summary>
        /// Applies or removes the clamp on the bus interface according to an eQool value and
        /// mirrors the state into m_current_clamping_enable.
        /// </summary>
        private bool SetTransmitterClampingEnable(GeneralInterfaces.eQool enable, bool as_macro)
        {
            // QOOL_EXCLUDE leaves the clamp untouched and counts as success. QOOL_DC is turned
            // into false just below, so it removes the clamp.
            if (enable == GeneralInterfaces.eQool.QOOL_EXCLUDE)
                return true;
            if (enable == GeneralInterfaces.eQool.QOOL_DC)
                enable = GeneralInterfaces.cBoolHandler.ToQool(false);

            // .Value throws if FromQool returns null, so any eQool value it cannot map must be
            // handled by the checks above.
            bool value = GeneralInterfaces.cBoolHandler.FromQool(enable).Value;

            if (!m_suppress_messages_low_priority)
            {
                if (value)
                    MessageEventStep("Apply clamp to bus interface");
                else MessageEventStep("Remove clamp from bus interface");
            }

            bool tmp_ret = false;
            if (Primary_PBInterface != null)
            {
                // The shared clamping state is written before the call and stays set even if the
                // call fails.
                GeneralInterfaces.cBasicTestsequenceParameters.m_current_clamping_enable = value;

                cSessionResult session_result = null;
                if (as_macro)
                {
                    cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 22 /* Set Clamping Enable */, null, cList<object>.CreateList(GeneralInterfaces.cBasicTestsequenceParameters.m_current_clamping_enable));
                    tmp_ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                }
                else tmp_ret = Primary_PBInterface.SetClampinModeEnable(m_app_id, GeneralInterfaces.cBasicTestsequenceParameters.m_current_clamping_enable, ref session_result);

                if (tmp_ret)
                    session_result.WaitOne();
                if (tmp_ret)
                    tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            return tmp_ret;
        }

        /// <summary>
        /// Switches one digital switch on or off. switch_number is zero-based and ignore_delay is
        /// forwarded unchanged.
        /// </summary>
        private bool MacroInterface_SetDigitalSwitch(GeneralInterfaces.eQool switch_state, byte switch_number, bool ignore_delay, bool as_macro)
        {
            if (switch_state == GeneralInterfaces.eQool.QOOL_EXCLUDE)
                return true;
            // Same eQool rules as the clamping setter: EXCLUDE skips with success, DC switches the
            // switch off.
            if (switch_state == GeneralInterfaces.eQool.QOOL_DC)
                switch_state = GeneralInterfaces.cBoolHandler.ToQool(false);

            bool value = GeneralInterfaces.cBoolHandler.FromQool(switch_state).Value;

            if (!m_suppress_messages_low_priority)
            {
                if (value)
                    MessageEventStep("Set digital switch " + (switch_number + 1) + " on");
                else MessageEventStep("Set digital switch " + (switch_number + 1) + " off");
            }

            bool tmp_ret = false;
            if (Primary_PBInterface != null)
            {
                cSessionResult session_result = null;
                if (as_macro)
                {
                    // In the macro entry the switch number is the third argument, and the state
                    // plus ignore_delay form the data list.
                    cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 3 /* Set digital switches */, switch_number, cList<object>.CreateList(value, ignore_delay));
                    tmp_ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                }
                else tmp_ret = Primary_PBInterface.SetDigitalSwitch(m_app_id, switch_number, value, ignore_delay, ref session_result);
                if (tmp_ret)
                    session_result.WaitOne();
                if (tmp_ret)
                    tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            return tmp_ret;
        }
        /// <summary>
        /// Sets one digital output with the same eQool handling and one-based message numbering as
        /// MacroInterface_SetDigitalSwitch, but without an ignore_delay flag.
        /// </summary>
        private bool MacroInterface_SetDigitalOut(GeneralInterfaces.eQool out_state, byte out_number, bool as_macro)
        {
            if (out_state == GeneralInterfaces.eQool.QOOL_EXCLUDE)
                return true;
            if (out_state == GeneralInterfaces.eQool.QOOL_DC)
                out_state = GeneralInterfaces.cBoolHandler.ToQool(false);

            bool value = GeneralInterfaces.cBoolHandler.FromQool(out_state).Value;

            if (!m_suppress_messages_low_priority)
            {
                if (value)
                    MessageEventStep("Set digital out " + (out_number + 1) + " on");
                else MessageEventStep("Set digital out " + (out_number + 1) + " off");
            }

            bool tmp_ret = false;
            if (Primary_PBInterface != null)
            {
                cSessionResult session_result = null;
                if (as_macro)
                {
                    // The output number is the third argument and the state is the only data item.
                    cDeviceData dd = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVID_GENERAL, 2 /* Set digital output */, out_number, cList<object>.CreateList(value));
                    tmp_ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd), ref session_result);
                }
                else tmp_ret = Primary_PBInterface.SetDigitalOut(m_app_id, out_number, value, ref session_result);
                if (tmp_ret)
                    session_result.WaitOne();
                if (tmp_ret)
                    tmp_ret = session_result.GetResult() == eSessionResult.FINISHED_OK;
            }
            if (!m_suppress_messages_low_priority)
                MessageEventStepResult(tmp_ret);

            return tmp_ret;
        }

        /// <summary>
        /// Builds a default minimum idle into the session on m_drs, passing priority and
        /// clear_buffer through. It returns false only when m_com_handler is null and true on every
        /// other path, so success or failure shows only in the step result message.
        /// </summary>
        public bool BuildDefaultMinimumIdleToSession(int? priority, bool clear_buffer, string msg)
        {
            if (m_com_handler == null)
                return false;

            // Polls every INTERVAL_CHECK until m_drs stops receiving. After more than 5000 ms the
            // loop gives up, and timeout then skips the build.
            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cSessionResult session_result = null;
            bool tmp_ret = false;

            // The build and the clearing of m_drs_result_queue happen under that queue's lock.
            // Other code locking the same queue therefore sees it either before the build or
            // already emptied.
            lock (m_drs_result_queue)
            {
                if (!timeout)
                {
                    tmp_ret = m_com_handler.m_drs.BuildDefaultMinimumIdle2(m_app_id, priority, clear_buffer, ref session_result);
                    m_drs_result_queue.Clear();
                }
            }

            // msg is sent as a message even when the build timed out or failed.
            if (msg != null)
                CreateSendMessage2(msg);
            if (!m_suppress_messages_low_priority)
            {
                // The step counts as failed when the wait timed out or session_result is still
                // null, whatever tmp_ret says.
                if (session_result != null && !timeout)
                    MessageEventStepResult(tmp_ret);
                else MessageEventStepResult(false);
            }

            return true;
        }
        /// <summary>
        /// Same flow as BuildDefaultMinimumIdleToSession, but builds an idle state with
        /// idle_duration passed through unchanged.
        /// </summary>
        public bool BuildIdleStateToSession(uint idle_duration, bool clear_buffer, string msg)
        {
            if (m_com_handler == null)
                return false;

            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cSessionResult session_result = null;
            bool tmp_ret = false;

            lock (m_drs_result_queue)
            {
                if (!timeout)
                {
                    tmp_ret = m_com_handler.m_drs.BuildIdleState2(m_app_id, idle_duration, clear_buffer, ref session_result);
                    m_drs_result_queue.Clear();
                }
            }

            if (msg != null)
                CreateSendMessage2(msg);
            if (!m_suppress_messages_low_priority)
            {
                if (session_result != null && !timeout)
                    MessageEventStepResult(tmp_ret);
                else MessageEventStepResult(false);
            }

            return true;
        }
        /// <summary>
        /// Same flow again, building the given timing list into the session; the list is passed by
        /// ref but never reassigned here.
        /// </summary>
        public bool BuildTimingToSession(ref List<ushort> timing_list, bool clear_buffer, string msg)
        {
            if (m_com_handler == null)
                return false;

            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cSessionResult session_result = null;
            bool tmp_ret = false;

            lock (m_drs_result_queue)
            {
                if (!timeout)
                {
                    tmp_ret = m_com_handler.m_drs.BuildTiming2(m_app_id, timing_list, clear_buffer, ref session_result);
                    m_drs_result_queue.Clear();
                }
            }

            if (msg != null)
                CreateSendMessage2(msg);
            if (!m_suppress_messages_low_priority)
            {
                if (session_result != null && !timeout)
                    MessageEventStepResult(tmp_ret);
                else MessageEventStepResult(false);
            }

            return true;
        }
        /// <summary>
        /// Preprocesses the commands, then builds them into the session with the same wait, lock
        /// and reporting as the other Build methods.
        /// </summary>
        public bool BuildCommandListToSession(ref List<cCommandElementBase> command_list, bool clear_buffer, string msg, bool cmd_msg)
        {
            if (m_com_handler == null)
                return false;

            List<cCommandElementBase> mod_command_list = new List<cCommandElementBase>();
            // Null entries are dropped. Every other entry goes through PreProcessCommand with all
            // standard addresses and may be replaced through ref. One failing entry aborts the
            // call with false and leaves command_list unchanged. Example: [a, null, b] becomes
            // [a', b'].
            if (command_list != null)
            {
                for (int i = 0; i < command_list.Count; i++)
                {
                    if (command_list[i] != null)
                    {
                        cCommandElementBase cmd = command_list[i];
                        if (ProbitConstants.DALI.Helper2.cDALIHelper.PreProcessCommand(ref cmd, GetAllStandardAddresses()))
                            mod_command_list.Add(cmd);
                        else return false;
                    }
                }
            }
            else return false;

            // The caller's list is replaced by the processed one. If it is empty because every
            // entry was null, the method returns false without touching m_drs.
            command_list = mod_command_list;
            if (command_list.Count == 0)
                return false;

            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cSessionResult session_result = null;
            bool tmp_ret = false;

            lock (m_drs_result_queue)
            {
                if (!timeout)
                {
                    tmp_ret = m_com_handler.m_drs.BuildCommandList2(m_app_id, command_list, clear_buffer, ref session_result);
                    m_drs_result_queue.Clear();
                }
            }

            // An explicit msg takes precedence; only without one does cmd_msg add a message
            // listing the processed commands.
            if (msg != null)
                CreateSendMessage2(msg);
            else if (cmd_msg)
                CreateSendMessageList2(command_list, null, null);

            if (!m_suppress_messages_low_priority)
            {
                if (session_result != null && !timeout)
                    MessageEventStepResult(tmp_ret);
                else MessageEventStepResult(false);
            }

            return true;
        }

        /// <summary>
        /// Sends the session built by the Build methods and waits for the expected frames. After
        /// the same receive wait as those methods, it sends under both locks, creates a
        /// single-last-result task and copies that task's result into result. It returns true
        /// whenever m_com_handler exists, so the outcome is only in result.
        /// </summary>
        public bool SendBuildedSession(ref List<cExpectedTransmitFrames> expected_transmit_frames, cSessionControl session_control, string msg, ref InterfacesEd2.cDaliResultTestsequences2 result)
        {
            if (m_com_handler == null)
                return false;

            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cTestsequenceTaskEd2 testsequence_task = null;
            bool task_enqueued = false;
            cSessionResult session_result = null;
            bool tmp_ret = false;
            bool drs_in_use = false;

            // The locks are taken in the order m_testsequence_task_queue, then m_drs_result_queue;
            // any code taking both must use the same order or the two threads can deadlock.
            lock (m_testsequence_task_queue)
            {
                lock (m_drs_result_queue)
                {
                    // drs_in_use is sampled after the wait, so it is true when the wait timed out
                    // or reception began again in between; the flag is handed to the task.
                    drs_in_use = m_com_handler.m_drs.IsReceiving();
                    if (!timeout)
                    {
                        tmp_ret = m_com_handler.m_drs.SendBuildedSession2(m_app_id, session_control, ref session_result);
                        m_drs_result_queue.Clear();
                    }
                }

                if (msg != null)
                    CreateSendMessage2(msg);

                // The task is created on every path, with a timeout of DEFAULT_TASK_TIMEOUT2 plus
                // m_additional_task_time_in_ms.
                testsequence_task = cTestsequenceTaskEd2.CreateEd2SingleLastResultTask(DEFAULT_TASK_TIMEOUT2 + m_additional_task_time_in_ms, session_result, expected_transmit_frames, drs_in_use, m_ignore_event_frames);
                // A failed send, a null session result or a timeout marks the task failed, and its
                // result is copied below without waiting. A task expecting zero frames is not
                // queued either, and its result is copied at once.
                if (!tmp_ret || session_result == null || timeout)
                {
                    testsequence_task.SetTaskAsFailed();
                }
                else if (testsequence_task.GetAllNumExpectedFrames() > 0)
                {
                    m_testsequence_task_queue.Enqueue(testsequence_task);
                    task_enqueued = true;
                }
            }

            if (testsequence_task != null)
            {
                // WaitOne has no timeout, so the call blocks until m_wake_up_event of this task is
                // set.
                if (task_enqueued)
                    testsequence_task.m_wake_up_event.WaitOne();

                CopyResultToEd2Result(testsequence_task.m_dali_result, ref result);

                if (!m_suppress_messages_low_priority)
                {
                    if (session_result != null && !timeout)
                        MessageEventStepResult(tmp_ret);
                    else MessageEventStepResult(false);
                }
            }

            return true;
        }
        /// <summary>
        /// Preprocesses the commands as BuildCommandListToSession does, sends them at once with
        /// SendCommandList2, and waits for the frames expected from the processed list. The send
        /// message always lists the commands.
        /// </summary>
        public bool SendCommandList(ref List<cCommandElementBase> command_list, ref InterfacesEd2.cDaliResultTestsequences2 result)
        {
            if (m_com_handler == null)
                return false;

            List<cCommandElementBase> mod_command_list = new List<cCommandElementBase>();
            if (command_list != null)
            {
                for (int i = 0; i < command_list.Count; i++)
                {
                    if (command_list[i] != null)
                    {
                        cCommandElementBase cmd = command_list[i];
                        if (ProbitConstants.DALI.Helper2.cDALIHelper.PreProcessCommand(ref cmd, GetAllStandardAddresses()))
                            mod_command_list.Add(cmd);
                        else return false;
                    }
                }
            }
            else return false;

            command_list = mod_command_list;
            if (command_list.Count == 0)
                return false;

            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cTestsequenceTaskEd2 testsequence_task = null;
            bool task_enqueued = false;
            cSessionResult session_result = null;
            bool tmp_ret = false;
            bool drs_in_use = false;
            int dummy = 0;

            lock (m_testsequence_task_queue)
            {
                lock (m_drs_result_queue)
                {
                    drs_in_use = m_com_handler.m_drs.IsReceiving();
                    if (!timeout)
                    {
                        // The last ref argument of SendCommandList2 lands in dummy and is not used
                        // afterwards.
                        tmp_ret = m_com_handler.m_drs.SendCommandList2(m_app_id, command_list, ref session_result, ref dummy);
                        m_drs_result_queue.Clear();
                    }
                }

                CreateSendMessageList2(command_list, null, null);

                testsequence_task = cTestsequenceTaskEd2.CreateEd2SingleLastResultTask(DEFAULT_TASK_TIMEOUT2 + m_additional_task_time_in_ms, session_result, command_list, drs_in_use, m_ignore_event_frames);
                if (!tmp_ret || session_result == null || timeout)
                {
                    testsequence_task.SetTaskAsFailed();
                }
                else if (testsequence_task.GetAllNumExpectedFrames() > 0)
                {
                    m_testsequence_task_queue.Enqueue(testsequence_task);
                    task_enqueued = true;
                }
            }

            if (testsequence_task != null)
            {
                if (task_enqueued)
                    testsequence_task.m_wake_up_event.WaitOne();

                CopyResultToEd2Result(testsequence_task.m_dali_result, ref result);

                if (!m_suppress_messages_low_priority)
                {
                    if (session_result != null && !timeout)
                        MessageEventStepResult(tmp_ret);
                    else MessageEventStepResult(false);
                }
            }

            return true;
        }
        /// <summary>
        /// Sends a raw waveform through SendCommandRaw, with a message text built from command. An
        /// empty description gives "Send waveform"; otherwise the description follows "Send
        /// waveform: ". The waveform, add_timeout_time and the text are passed as an object array
        /// in that order, with the selector 8.
        /// </summary>
        public bool SendCommandWaveform(List<ushort> waveform, bool add_timeout_time, cCommandElementBase command, ref InterfacesEd2.cDaliResultTestsequences2 result)
        {
            string cmd_str = ProbitConstants.DALI.Helper2.cDALIHelper.GetSendCommandString(command, true, GetAllStandardAddresses());
            if (cmd_str != "")
                cmd_str = "Send waveform: " + cmd_str;
            else cmd_str = "Send waveform";

            return SendCommandRaw(8, new object[] { waveform, add_timeout_time, cmd_str }, ref result);
        }
        /// <summary>
        /// Sends the processed command list as SendCommandList does, but waits with a time-measure
        /// task that carries loop_timeout_in_us and both break-condition lists. Here
        /// wait_before_loop_in_us is used only in the send message.
        /// </summary>
        public bool SendCommandLoopUntilBreak(ref List<cCommandElementBase> command_list, uint wait_before_loop_in_us, uint loop_timeout_in_us, List<InterfacesEd2.cBreakCondition> break_conditions1, List<InterfacesEd2.cBreakCondition> break_conditions2, ref InterfacesEd2.cDaliResultTestsequences2 result)
        {
            if (m_com_handler == null)
                return false;

            List<cCommandElementBase> mod_command_list = new List<cCommandElementBase>();
            if (command_list != null)
            {
                for (int i = 0; i < command_list.Count; i++)
                {
                    if (command_list[i] != null)
                    {
                        cCommandElementBase cmd = command_list[i];
                        if (ProbitConstants.DALI.Helper2.cDALIHelper.PreProcessCommand(ref cmd, GetAllStandardAddresses()))
                            mod_command_list.Add(cmd);
                        else return false;
                    }
                }
            }
            else return false;

            command_list = mod_command_list;
            if (command_list.Count == 0)
                return false;

            long start_time = SupportLibrary.Time.cTime.GetNow(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS);

            bool timeout = false;
            while (m_com_handler.m_drs.IsReceiving())
            {
                if (SupportLibrary.Time.cTime.GetDelta(SupportLibrary.Time.cTime.eDeltaFormat.MILLISECONDS, start_time) > 5000)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(INTERVAL_CHECK);
            }

            cTestsequenceTaskEd2 testsequence_task = null;
            bool task_enqueued = false;
            cSessionResult session_result = null;
            bool tmp_ret = false;
            bool drs_in_use = false;
            int dummy = 0;

            lock (m_testsequence_task_queue)
            {
                lock (m_drs_result_queue)
                {
                    drs_in_use = m_com_handler.m_drs.IsReceiving();
                    if (!timeout)
                    {
                        tmp_ret = m_com_handler.m_drs.SendCommandList2(m_app_id, command_list, ref session_result, ref dummy);
                        m_drs_result_queue.Clear();
                    }
                }

                CreateSendMessageListLoopUntilBreak2(command_list, wait_before_loop_in_us, break_conditions1, break_conditions2);

                // This task gets the same timeout sum as the other send methods, with the loop
                // timeout and both break-condition lists passed separately.
                testsequence_task = cTestsequenceTaskEd2.CreateEd2TimeMeasureTask(DEFAULT_TASK_TIMEOUT2 + m_additional_task_time_in_ms, session_result, command_list, loop_timeout_in_us, break_conditions1, break_conditions2, drs_in_use, m_ignore_event_frames);
                if (!tmp_ret || session_result == null || timeout)
                {
                    testsequence_task.SetTaskAsFailed();
                }
                else if (testsequence_task.GetAllNumExpectedFrames() > 0)
                {
                    m_testsequence_task_queue.Enqueue(testsequence_task);
                    task_enqueued = true;
                }
            }

            if (testsequence_task != null)
            {
                if (task_enqueued)
                    testsequence_task.m_wake_up_event.WaitOne();

                CopyResultToEd2Result(testsequence_task.m_dali_result, ref result);

                if (!m_suppress_messages_low_priority)
                {
                    if (session_result != null && !timeout)
                        MessageEventStepResult(tmp_ret);
                    else MessageEventStepResult(false);
                }
            }

            return true;
        }
    }
}
