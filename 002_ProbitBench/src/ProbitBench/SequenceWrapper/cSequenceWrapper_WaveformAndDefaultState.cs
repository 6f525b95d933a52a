/*
 * Sets the bench's transmitter waveform and supply parameters, puts the bench into a default state
 * at the start and stop of a sequence, gets measured values from a light meter or from the
 * operator, and routes every DALI send overload into SendCommandRaw. SetWaveform fills each
 * omitted parameter from the standard values in cBasicTestsequenceParameters and stores it there
 * as the current value. It then queues the level and stage settings on Primary_PBInterface inside
 * one application session and waits for that session's result. The default-state methods mute
 * high-priority messages, switch only the relays configured as automatic, and call SetWaveform
 * with every level and timing null so the standard waveform is restored. They unmute messages at
 * the end. State shared across these methods lives in the static cBasicTestsequenceParameters
 * fields, m_current_test_system_parameters, m_app_id and m_com_handler.
 */
using System.Collections.Generic;
using SupportLibrary;
using SupportLibrary.Reflection;
using SupportLibrary.Safe;
using SupportLibrary.Strings;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.Probit;
using ProbitConstants.Probit.Defines;
using GeneralInterfaces;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using InterfacesDSS;
using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.DRS;
using ApplicationSession = ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.ProbitFramework;
using ProbitBench.MeasurementFramework;

namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS 
    {
        /// <summary>
        /// A null level or timing argument means "use the standard value", and eQool.DEFAULT for
        /// bps_enable or use_normal_snubber means "use the configured default". Returns true only
        /// when m_com_handler and Primary_PBInterface exist, the session opens, all four interface
        /// calls succeed and the session ends with FINISHED_OK. In every other case it returns
        /// false.
        /// </summary>
        public bool SetWaveform(double? bps_voltage, double? bps_current_limit, double? low_voltage, byte? rise_time, 
            byte? fall_time, ushort? te_high, ushort? te_low, eQool bps_enable, eQool use_normal_snubber, eBoolDefault use_set_delay)
        {
            // On a device with an integrated BPS, a Lab or unknown probit device gets BPS forced
            // off whatever the caller asked for. A Lab2 device keeps the caller's setting.
            if (cBasicTestsequenceParameters.m_integrated_bps_device)
            {
                if (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitUnknown())
                {
                    bps_enable = eQool.FALSE;
                }
                else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                {
                    //no message needed - functionality just exists in extra block
                }
            }

            bool? tmp_bps_enable = cBoolHandler.FromQool(bps_enable);
            bool? tmp_use_snubber = cBoolHandler.FromQool(use_normal_snubber);
            // These flags record which values the caller actually passed before the defaults below
            // overwrite the parameters. They decide which step messages are printed and which
            // result is reported.
            bool use_bps_voltage = bps_voltage.HasValue;
            bool use_bps_current_limit = bps_current_limit.HasValue;
            bool use_low_voltage = low_voltage.HasValue;
            bool use_rise_time = rise_time.HasValue;
            bool use_fall_time = fall_time.HasValue;
            bool use_te_high = te_high.HasValue;
            bool use_te_low = te_low.HasValue;

            // DEFAULT is replaced here, so the HasValue checks further down see a real TRUE or
            // FALSE when the configured default is a plain bool.
            if (bps_enable == eQool.DEFAULT)
            {
                bps_enable = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_bps_enable);
            }
            // The parameter speaks of the normal snubber, but the stored default speaks of the
            // advanced one, hence the negation. Example: m_default_advanced_snubber_on = true
            // gives use_normal_snubber = FALSE, which is later stored as
            // m_current_advanced_snubber_on = true.
            if (use_normal_snubber == eQool.DEFAULT)
            {
                use_normal_snubber = cBoolHandler.ToQool(!cBasicTestsequenceParameters.m_default_advanced_snubber_on);
            }

            // Filling omitted values with the standard ones is what lets the default-state methods
            // reset the whole waveform by passing null everywhere. Explicit values are kept as
            // given, with no range checks in this method.
            if (!bps_voltage.HasValue)
            {
                bps_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
            }
            if (!bps_current_limit.HasValue)
            {
                bps_current_limit = cBasicTestsequenceParameters.m_standard_bps_current_limit;
            }
            if (!low_voltage.HasValue)
            {
                low_voltage = cBasicTestsequenceParameters.m_standard_low_voltage;
            }
            if (!rise_time.HasValue)
            {
                rise_time = cBasicTestsequenceParameters.m_standard_rise_time;
            }
            if (!fall_time.HasValue)
            {
                fall_time = cBasicTestsequenceParameters.m_standard_fall_time;
            }
            if (!te_high.HasValue)
            {
                te_high = cBasicTestsequenceParameters.m_standard_te_high;
            }
            if (!te_low.HasValue)
            {
                te_low = cBasicTestsequenceParameters.m_standard_te_low;
            }

            // Current limit (compared in the same unit as m_current_bps_current_limit) at or above
            // which the advanced BPS stage is selected below.
            double minimum_adjustable_current_ips = 8.0;

            // A value is stored as the current setting only when it maps to a bool. Otherwise the
            // previous current setting stays in place.
            if (cBoolHandler.FromQool(bps_enable).HasValue)
            {
                cBasicTestsequenceParameters.m_current_bps_enable = cBoolHandler.FromQool(bps_enable).Value;
            }
            if (cBoolHandler.FromQool(use_normal_snubber).HasValue)
            {
                // Stored negated because the current field describes the advanced snubber. Normal
                // snubber TRUE means advanced snubber off.
                cBasicTestsequenceParameters.m_current_advanced_snubber_on = !cBoolHandler.FromQool(use_normal_snubber).Value;
            }
            if (bps_voltage.HasValue)
            {
                cBasicTestsequenceParameters.m_current_bps_voltage = bps_voltage.Value;
            }
            if (bps_current_limit.HasValue)
            {
                cBasicTestsequenceParameters.m_current_bps_current_limit = bps_current_limit.Value;
            }
            if (low_voltage.HasValue)
            {
                cBasicTestsequenceParameters.m_current_low_voltage = low_voltage.Value;
            }
            if (rise_time.HasValue)
            {
                cBasicTestsequenceParameters.m_current_rise_time = rise_time.Value;
            }
            if (fall_time.HasValue)
            {
                cBasicTestsequenceParameters.m_current_fall_time = fall_time.Value;
            }
            if (te_high.HasValue)
            {
                cBasicTestsequenceParameters.m_current_te_high = te_high.Value;
            }
            if (te_low.HasValue)
            {
                cBasicTestsequenceParameters.m_current_te_low = te_low.Value;
            }

            // Only parameters the caller supplied are logged, so a reset through the default-state
            // methods produces no per-value steps.
            if (!m_suppress_messages_low_priority)
            {
                if (use_bps_voltage)
                {
                    MessageEventStep("Set V high = " + bps_voltage + "V");
                }
                if (use_low_voltage)
                {
                    MessageEventStep("Set V low = " + low_voltage + "V");
                }
                if (use_rise_time)
                {
                    MessageEventStep("Set t rise = " + rise_time + cSpecialChars.micro + "s");
                }
                if (use_fall_time)
                {
                    MessageEventStep("Set t fall = " + fall_time + cSpecialChars.micro + "s");
                }
                if (use_te_high)
                {
                    MessageEventStep("Set TE high = " + te_high + "μs");
                }
                if (use_te_low)
                {
                    MessageEventStep("Set TE low = " + te_low + "μs");
                }
                if (use_bps_current_limit)
                {
                    MessageEventStep("Set I IPS = " + bps_current_limit + "mA");
                }
            }

            // Timing goes to cDRS from the current values before any bench session is attempted.
            // It is therefore applied even when there is no communication handler or the session
            // later fails.
            cDRS.SetTransmittingParameters(cBasicTestsequenceParameters.m_current_te_high, cBasicTestsequenceParameters.m_current_te_low,
                cBasicTestsequenceParameters.m_current_rise_time, cBasicTestsequenceParameters.m_current_fall_time);
            
            // Stays false when no communication handler or interface is available. The hardware
            // part is then skipped entirely.
            bool success = false;

            if ((m_com_handler != null) && (Primary_PBInterface != null))
            {
                ApplicationSession.cSessionResult session_result = null;
                // Opens the session without retries. session_result is filled through the ref
                // argument and shared by every call queued below.
                success = m_com_handler.OpenNewApplicationSession(m_app_id, ApplicationSession.eSessionRetries.NO_RETRY, ref session_result);
                if (success)
                {
                    // The non-short-circuit & evaluates every setter even after an earlier one has
                    // returned false, so all settings are still queued and success reflects all of
                    // them.
                    success = success & Primary_PBInterface.SetBPSVoltageLevel(m_app_id, cBasicTestsequenceParameters.m_current_bps_voltage, null, ref session_result);
                    success = success & Primary_PBInterface.SetBPSCurrentLimit(m_app_id, cBasicTestsequenceParameters.m_current_bps_current_limit, ref session_result);
                    success = success & Primary_PBInterface.SetTransmitterLowLevel(m_app_id, cBasicTestsequenceParameters.m_current_low_voltage, ref session_result);

                    // Defaults to NO_BPS, so the stage is off unless BPS is enabled and the
                    // current limit qualifies.
                    cDeviceDataEnums.eBPSStageSelect bps_stage_select = cDeviceDataEnums.eBPSStageSelect.NO_BPS;
                    if (minimum_adjustable_current_ips <= 0)
                    {
                        if (cBasicTestsequenceParameters.m_current_bps_enable && cBasicTestsequenceParameters.m_current_bps_current_limit > minimum_adjustable_current_ips)
                        {
                            bps_stage_select = cDeviceDataEnums.eBPSStageSelect.ADVANCED_BPS;
                        }
                    }
                    else
                    {
                        // With the threshold at 8.0, BPS enabled and a limit of 8.0 selects
                        // ADVANCED_BPS. A limit of 7.9 stays at NO_BPS.
                        if (cBasicTestsequenceParameters.m_current_bps_enable && cBasicTestsequenceParameters.m_current_bps_current_limit >= minimum_adjustable_current_ips)
                        {
                            bps_stage_select = cDeviceDataEnums.eBPSStageSelect.ADVANCED_BPS;
                        }
                    }
                    // The snubber selection follows the current advanced-snubber flag just stored,
                    // not the raw argument.
                    cDeviceDataEnums.eSnubberSelect snubber_select = cDeviceDataEnums.eSnubberSelect.NO_ADVANCED_SNUBBER;
                    if (cBasicTestsequenceParameters.m_current_advanced_snubber_on)
                    {
                        snubber_select = cDeviceDataEnums.eSnubberSelect.ADVANCED_SNUBBER;
                    }
                    success = success & Primary_PBInterface.SetSnubberAndBPSStageSelect(m_app_id, bps_stage_select, snubber_select, false, ref session_result);
                }
                if (success)
                {
                    // The queued settings are sent only once the session is started on the
                    // PROBIT_MEDIUM queue. WaitOne then blocks until the session completes, and
                    // anything other than FINISHED_OK counts as failure.
                    success = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success)
                    {
                        session_result.WaitOne();
                    }
                    if (success)
                    {
                        success = session_result.GetResult() == ApplicationSession.eSessionResult.FINISHED_OK;
                    }
                }
            }

            // When levels or the current limit were given, the reported result is the session
            // outcome. Timing-only calls report true, because timing went to cDRS without the
            // session. Calls that passed nothing report no result.
            if (!m_suppress_messages_low_priority)
            {
                if (use_bps_voltage || use_bps_current_limit || use_low_voltage)
                {
                    MessageEventStepResult(success);
                }
                else if (use_rise_time || use_fall_time || use_te_high || use_te_low)
                {
                    MessageEventStepResult(true);
                }
            }

            // Both TRUE and AUTOMATIC cause a 200 ms settling wait. The start default state passes
            // AUTOMATIC and the stop default state passes FALSE.
            if (use_set_delay == eBoolDefault.TRUE || use_set_delay == eBoolDefault.AUTOMATIC)
            {
                Wait(200);
            }

            return success;
        }

        /// <summary>
        /// After the basic reset it waits for the standard power-on time plus the preheat time, so
        /// the DUT is up before the sequence's first step.
        /// </summary>
        public void SetDefaultStateStart(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected,
            eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load, eQool allow_current_measurement)
        {
            SetDefaultStateStartBasic(power_on_dut, dali_connected, bps_enable, all_outputs_connected, some_outputs_connected, all_outputs_short_circuit,
                some_outputs_short_circuit, battery_connected, dali_bus_short_circuit, dali_bus_load, allow_current_measurement);

            Wait(cBasicTestsequenceParameters.m_standard_power_on_time + cBasicTestsequenceParameters.m_standard_preheat_time);
        }

        private void SetDefaultStateStartBasic(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected,
            eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load, eQool allow_current_measurement)
        {
            // Resets the step format and mutes high-priority messages for the whole reset. They
            // are unmuted again as the last step.
            SetMessageEventStepFormat(null, null, null, null);
            SuppressMessagesHighPriority(true);
            
            // Bus recording, additional task time and frame handling are reset before any relay is
            // switched.
            StopBusRecording(true);
            SetAdditionalTaskTime(null);
            SetFrameHandling(null, null);

            // Each relay is switched only when configured as automatic. Relays in any other mode
            // keep their current position.
            if (m_current_test_system_parameters.AllOutputsConnectRelay.IsAutomatic)
            {
                ConnectAllOutputs(all_outputs_connected);
            }
            if (m_current_test_system_parameters.SomeOutputsConnectRelay.IsAutomatic)
            {
                ConnectSomeOutputs(some_outputs_connected);
            }
            if (m_current_test_system_parameters.AllOutputsShortCircuitRelay.IsAutomatic)
            {
                ShortCircuitAllOutputs(all_outputs_short_circuit);
            }
            if (m_current_test_system_parameters.SomeOutputsShortCircuitRelay.IsAutomatic)
            {
                ShortCircuitSomeOutputs(some_outputs_short_circuit);
            }
            if (m_current_test_system_parameters.BatteryConnectRelay.IsAutomatic)
            {
                ConnectBattery(battery_connected);
            }
            if (m_current_test_system_parameters.DALIBusShortCircuitRelay.IsAutomatic)
            {
                ShortCircuitDALIBus(dali_bus_short_circuit);
            }
            if (m_current_test_system_parameters.DALIBusLoadRelay.IsAutomatic)
            {
                LoadDALIBus(dali_bus_load);
            }
            // The transmitter current overshoot circuit is always disconnected when its relay is
            // automatic, independent of the arguments.
            if (m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.IsAutomatic)
            {
                ConnectTransmitterCurrentOvershootCircuit(eQool.FALSE);
            }
            if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic)
            {
                // The DUT supply source follows the mains relay's DC mode, and the external supply
                // on DALI is switched off.
                ExternalSupplyOnDUTSourceSelect(m_current_test_system_parameters.MainsConnectRelay.IsMainsDCMode());
            }
            if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic)
            {
                ExternalSupplyOnDALI(eQool.FALSE);
            }
            // For a bus-powered device, the external DUT supply is switched off first and then the
            // supply connection is set. dali_connected is not applied in this branch. For other
            // devices, supply, polarity and the DALI connection are set in that order.
            if (cBasicTestsequenceParameters.m_bus_powered_device)
            {
                if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic)
                {
                    ExternalSupplyOnDUT(eQool.FALSE);
                }
                ChangePolarity(eQool.DEFAULT);
                ConnectSupplyDUT(power_on_dut);
            }
            else
            {
                ConnectSupplyDUT(power_on_dut);
                ChangePolarity(eQool.DEFAULT);
                ConnectDALI(dali_connected);
            }
            // Passing null for every level and timing restores the standard waveform. It keeps the
            // caller's bps_enable, uses the default snubber and lets the automatic 200 ms delay
            // apply.
            SetWaveform(null, null, null, null, null, null, null, bps_enable, eQool.DEFAULT, eBoolDefault.AUTOMATIC);

            // Clamping is set back to its default with level 0. Macro mode is cleared, any running
            // sessions are aborted and the trigger output is reset before current measurement is
            // allowed or blocked.
            SetTransmitterClampingEnable(eQool.DEFAULT);
            SetTransmitterClampingVoltageLevel(0);

            SetupMacroMode(cMacroModeEnums.eMacroMode.NO_MACRO_MODE);
            AbortAnySessions();

            SetTriggerOutput(eQool.DEFAULT);

            AllowCurrentMeasurement(allow_current_measurement);

            SuppressMessagesHighPriority(false);
        }

        /// <summary>
        /// Unlike SetDefaultStateStart, no power-on or preheat wait follows.
        /// </summary>
        public void SetDefaultStateStop(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, 
            eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load, eQool allow_current_measurement)
        {
            SetDefaultStateStopBasic(power_on_dut, dali_connected, bps_enable, all_outputs_connected, some_outputs_connected, all_outputs_short_circuit,
                some_outputs_short_circuit, battery_connected, dali_bus_short_circuit, dali_bus_load, allow_current_measurement);
        }

        /// <summary>
        /// Unlike the start variant, the mains relay is handled first and the external DUT supply
        /// follows power_on_dut. Polarity and the DALI connection are set without a bus-powered
        /// distinction, SetWaveform runs without the settling delay, and bus recording is stopped
        /// at the end. Omitted arguments take the zero value of eQool.
        /// </summary>
        private void SetDefaultStateStopBasic(eQool power_on_dut = default(eQool), eQool dali_connected = default(eQool), eQool bps_enable = default(eQool), eQool all_outputs_connected = default(eQool), eQool some_outputs_connected = default(eQool), 
            eQool all_outputs_short_circuit = default(eQool), eQool some_outputs_short_circuit = default(eQool), eQool battery_connected = default(eQool), eQool dali_bus_short_circuit = default(eQool), eQool dali_bus_load = default(eQool), eQool allow_current_measurement = default(eQool))
        {
            SetMessageEventStepFormat(null, null, null, null);
            SuppressMessagesHighPriority(true);

            if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic)
            {
                ExternalSupplyOnDUTSourceSelect(m_current_test_system_parameters.MainsConnectRelay.IsMainsDCMode());
            }
            if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic)
            {
                ExternalSupplyOnDALI(eQool.FALSE);
            }
            if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic)
            {
                ExternalSupplyOnDUT(power_on_dut);
            }
            if (m_current_test_system_parameters.AllOutputsConnectRelay.IsAutomatic)
            {
                ConnectAllOutputs(all_outputs_connected);
            }
            if (m_current_test_system_parameters.SomeOutputsConnectRelay.IsAutomatic)
            {
                ConnectSomeOutputs(some_outputs_connected);
            }
            if (m_current_test_system_parameters.AllOutputsShortCircuitRelay.IsAutomatic)
            {
                ShortCircuitAllOutputs(all_outputs_short_circuit);
            }
            if (m_current_test_system_parameters.SomeOutputsShortCircuitRelay.IsAutomatic)
            {
                ShortCircuitSomeOutputs(some_outputs_short_circuit);
            }
            if (m_current_test_system_parameters.BatteryConnectRelay.IsAutomatic)
            {
                ConnectBattery(battery_connected);
            }
            if (m_current_test_system_parameters.DALIBusShortCircuitRelay.IsAutomatic)
            {
                ShortCircuitDALIBus(dali_bus_short_circuit);
            }
            if (m_current_test_system_parameters.DALIBusLoadRelay.IsAutomatic)
            {
                LoadDALIBus(dali_bus_load);
            }
            if (m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.IsAutomatic)
            {
                ConnectTransmitterCurrentOvershootCircuit(eQool.FALSE);
            }
            ChangePolarity(eQool.DEFAULT);
            ConnectDALI(dali_connected);
            SetWaveform(null, null, null, null, null, null, null, bps_enable, eQool.DEFAULT, eBoolDefault.FALSE);

            SetTransmitterClampingEnable(eQool.DEFAULT);
            SetTransmitterClampingVoltageLevel(0);

            SetupMacroMode(cMacroModeEnums.eMacroMode.NO_MACRO_MODE);
            AbortAnySessions();

            SetTriggerOutput(eQool.DEFAULT);

            AllowCurrentMeasurement(allow_current_measurement);
            StopBusRecording(true);

            SuppressMessagesHighPriority(false);
        }

        public void ActivateTrigger(int num_trigger_edge)
        {
        }

        public void DeactivateTrigger()
        {
        }

        /// <summary>
        /// Shows the input dialog again until cSafe.ConvertTo accepts the text as a double. The
        /// unit text is appended to the question, and answer is passed by ref so the same string is
        /// carried through each retry.
        /// </summary>
        private double? MeasureInputValue(string unit, string question, string test_name)
        {
            string answer = "";
            double value_answer = 0.0;

            bool success = false;
            while (!success)
            {
                cMessageBox.ShowInput(question + unit, test_name, ref answer);
                success = cSafe.ConvertTo<double>(answer, ref value_answer);
            }

            if (success)
            {
                return value_answer;
            }
            return null;
        }

        /// <summary>
        /// Operator input in volts.
        /// </summary>
        public double? MeasureVoltage(string step_name, string test_name)
        {
            return MeasureInputValue(" [in V]", step_name, test_name);
        }

        /// <summary>
        /// Operator input in milliamps.
        /// </summary>
        public double? MeasureCurrent(string step_name, string test_name)
        {
            return MeasureInputValue(" [in mA]", step_name, test_name);
        }

        /// <summary>
        /// Same as the three-argument overload with no prior stabilization time counted.
        /// </summary>
        public double? MeasureLight(string step_name, string test_name)
        {
            return MeasureLight(step_name, test_name, 0);
        }

        /// <summary>
        /// With a manual light meter the operator is asked directly. Otherwise it waits out the
        /// meter's stabilization time minus the time the sequence has already waited, then reads
        /// the meter. It falls back to operator input when the meter is not connected or the
        /// reading fails.
        /// </summary>
        public double? MeasureLight(string step_name, string test_name, int test_sequence_pre_stabilization_time_in_ms)
        {
            const string unit = " [in lx]";
            if (!m_current_test_system_parameters.LightMeter.m_automatic)
            {
                return MeasureInputValue(unit, step_name, test_name);
            }

            // A negative prior wait is treated as none, so it never lengthens the stabilization
            // wait.
            if (test_sequence_pre_stabilization_time_in_ms < 0)
            {
                test_sequence_pre_stabilization_time_in_ms = 0;
            }
            // Example: stabilization 2.5 s and prior wait 1000 ms give 2500 - 1000 = 1500 ms. A
            // prior wait of 3000 ms gives -500, which takes the Wait(0) branch.
            int wait_time_in_ms = (int)cNumbers.Round(m_current_test_system_parameters.LightMeter.m_stabilization_time_in_s * 1000.0) - test_sequence_pre_stabilization_time_in_ms;
            // With no prior wait, the full stabilization time is waited without an extra
            // evaluation message.
            if (test_sequence_pre_stabilization_time_in_ms == 0)
            {
                if (wait_time_in_ms > 0)
                {
                    Wait(wait_time_in_ms, " (automated light measurement stabilization time)");
                }
            }
            else
            {
                if (wait_time_in_ms > 0)
                {
                    Wait(wait_time_in_ms, " (automated light measurement stabilization time)");
                    // Logs that only part of the stabilization time was waited because the
                    // sequence had already waited.
                    MessageEventStepEvaluate(true, "", "partial use of stabilization time due previous wait", "");
                }
                else
                {
                    // The whole stabilization time is covered by the prior wait. A zero wait is
                    // still logged so the step appears, followed by a note.
                    Wait(0, " (automated light measurement stabilization time)");
                    MessageEventStepEvaluate(true, "", "no use of stabilization time due previous wait", "");
                }
            }
            if (cMeasurementFramework.LightMeasurement_IsConnected())
            {
                double determined_light_value = 0.0;
                // On a failed reading the step text is extended with a failure note before the
                // operator is asked.
                if (GetLightMeasurementValue(-1, ref determined_light_value))
                {
                    return determined_light_value;
                }
                return MeasureInputValue(unit, step_name + cSpecialChars.NewLine + "(failed automated light measurement)", test_name);
            }
            return MeasureInputValue(unit, step_name + cSpecialChars.NewLine + "(failed automated light measurement)", test_name);
        }

        /// <summary>
        /// Operator input in milliseconds.
        /// </summary>
        public double? MeasureTime(string step_name, string test_name)
        {
            return MeasureInputValue(" [in ms]", step_name, test_name);
        }

        /// <summary>
        /// Each SendCommand overload turns its nullable device-type enum into a nullable byte and
        /// passes SendCommandRaw a distinct index with an argument array. The element order in the
        /// array is tied to that index, not to the parameter order.
        /// </summary>
        public bool SendCommand(eDaliCommand command, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue)
            {
                enable_device_type_byte = (byte)enable_device_type.Value;
            }
            return SendCommandRaw(0, new object[] { command, data, enable_device_type_byte, send_twice }, ref result);
        }

        /// <summary>
        /// Index 1 is the same as index 0 with the message text appended as the last element.
        /// </summary>
        public bool SendCommand(eDaliCommand command, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result, string msg)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue)
            {
                enable_device_type_byte = (byte)enable_device_type.Value;
            }
            return SendCommandRaw(1, new object[] { command, data, enable_device_type_byte, send_twice, msg }, ref result);
        }

        /// <summary>
        /// Index 2 carries both the enable device type and the device type, each converted to a
        /// nullable byte.
        /// </summary>
        public bool SendCommand(eDaliCommand command, byte? data, eDaliDeviceType? enable_device_type, eDaliDeviceType? device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue)
            {
                enable_device_type_byte = (byte)enable_device_type.Value;
            }
            byte? device_type_byte = null;
            if (device_type.HasValue)
            {
                device_type_byte = (byte)device_type.Value;
            }
            return SendCommandRaw(2, new object[] { command, data, enable_device_type_byte, device_type_byte, send_twice }, ref result);
        }

        /// <summary>
        /// Index 3 takes a numeric command instead of an eDaliCommand.
        /// </summary>
        public bool SendCommand(ushort command_number, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue)
            {
                enable_device_type_byte = (byte)enable_device_type.Value;
            }
            return SendCommandRaw(3, new object[] { command_number, data, enable_device_type_byte, send_twice }, ref result);
        }

        public bool SendCommand(eAddressType address_type, byte? address_info, eDaliCommand command, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue)
            {
                enable_device_type_byte = (byte)enable_device_type.Value;
            }
            // For index 4, command and data come before address type and address info, unlike the
            // parameter order.
            return SendCommandRaw(4, new object[] { command, data, address_type, address_info, enable_device_type_byte, send_twice }, ref result);
        }

        /// <summary>
        /// Index 5 passes raw address and data bytes.
        /// </summary>
        public bool SendCommandBytes(byte address_byte, byte data_byte, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue)
            {
                enable_device_type_byte = (byte)enable_device_type.Value;
            }
            return SendCommandRaw(5, new object[] { address_byte, data_byte, enable_device_type_byte, send_twice }, ref result);
        }

        /// <summary>
        /// Builds the sequence command_twice, the addressed in-between command, then command_twice
        /// again, so that the in-between command lands between the two sends of the repeated
        /// command. It is sent as one list under index 6.
        /// </summary>
        public bool SendCommandInBetween(eDaliCommand command_twice, byte? data_twice, eAddressType address_type_between, byte? address_info_between, eDaliCommand command_between, byte? data_between, ref cDaliResultTestsequences result)
        {
            List<cCommandElement> command_elements = new List<cCommandElement>();
            command_elements.Add(new cCommandElement(command_twice, data_twice));
            command_elements.Add(new cCommandElement(command_between, data_between, address_type_between, address_info_between));
            command_elements.Add(new cCommandElement(command_twice, data_twice));

            return SendCommandRaw(6, new object[] { command_elements }, ref result);
        }

        /// <summary>
        /// Also uses index 6, with the in-between command built without address type or address
        /// info.
        /// </summary>
        public bool SendCommandInBetween(eDaliCommand command_twice, byte? data_twice, eDaliCommand command_between, byte? data_between, ref cDaliResultTestsequences result)
        {
            List<cCommandElement> command_elements = new List<cCommandElement>();
            command_elements.Add(new cCommandElement(command_twice, data_twice));
            command_elements.Add(new cCommandElement(command_between, data_between));
            command_elements.Add(new cCommandElement(command_twice, data_twice));

            return SendCommandRaw(6, new object[] { command_elements }, ref result);
        }
    }
}
