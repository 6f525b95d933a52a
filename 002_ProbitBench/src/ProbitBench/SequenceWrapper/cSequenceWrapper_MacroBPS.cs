/*
 * Pushes BPS, transmitter, trigger and frame-detect settings for a test sequence to the primary
 * bench interface and reports each as a logged step. Most setters first record the requested
 * values in the shared cBasicTestsequenceParameters "current" fields. They post a step message
 * unless m_suppress_messages_low_priority is set, then either queue the setting as device data in
 * a macro or call a dedicated interface setter. They wait on the session result and count success
 * only when it ends FINISHED_OK. The BPS, transmitter-level and soft-trigger setters open and
 * start an application session on m_com_handler around the queued work. The trigger-output and
 * frame/edge-compare setters instead rely on the interface call to hand back the session result by
 * ref. Transmitter timings are different: they go to cDRS with no session at all.
 */
using GeneralInterfaces;
using ProbitConstants.Probit.Defines;

using System;
using SupportLibrary.Strings;
using SupportLibrary.List;
using SupportLibrary.Enum;

namespace ProbitBench.SequenceWrapper
{
    partial class cSequenceWrapper
    {
        /// <summary>
        /// A null voltage or current limit leaves that value unchanged on the device, and
        /// BOOL_DEFAULT enables are resolved from configured defaults. as_macro picks between
        /// adding device-data entries to a macro and calling the direct setters. Snubber and stage
        /// select are sent on every call, from the stored current state. Returns true only if the
        /// session opened, every queued step succeeded and the session finished FINISHED_OK.
        /// </summary>
        private bool SetWaveformBPS(double? bps_voltage, double? bps_current_limit, eQool bps_enable, eQool use_normal_snubber, eBoolDefault use_set_delay, bool as_macro)
        {
            // On an integrated BPS device, lab and unknown device types always get the BPS enable
            // forced off, whatever the caller passed.
            if (cBasicTestsequenceParameters.m_integrated_bps_device)
            {
                if (ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab()
                    || ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitUnknown())
                {
                    bps_enable = eQool.BOOL_OFF;
                }
                else if (ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                {
                }
            }

            // These flags are captured before the default substitution below, so they reflect the
            // caller's arguments rather than substituted defaults. Together they decide whether a
            // step result message is posted at the end.
            bool enable_set = cBoolHandler.FromQool(bps_enable).HasValue;
            bool ans_set = cBoolHandler.FromQool(use_normal_snubber).HasValue;
            bool bps_voltage_set = bps_voltage.HasValue;
            bool bps_current_limit_set = bps_current_limit.HasValue;

            // BOOL_DEFAULT is replaced by the configured default enable state, so the stored
            // current enable is updated from the default as well.
            if (bps_enable == eQool.BOOL_DEFAULT)
            {
                bps_enable = cBoolHandler.ToQoolDefault(cBasicTestsequenceParameters.m_default_bps_enable);
            }
            if (use_normal_snubber == eQool.BOOL_DEFAULT)
            {
                // The argument names the normal snubber while the stored setting names the
                // advanced one, so the default is negated here. For example,
                // m_default_advanced_snubber_on = true gives use_normal_snubber derived from
                // false.
                use_normal_snubber = cBoolHandler.ToQoolDefault(!cBasicTestsequenceParameters.m_default_advanced_snubber_on);
            }

            // Threshold for the stage selection below, in the same unit the step message prints
            // for the current limit (mA). With the enable on, a limit of 8.0 or more selects IPS,
            // and 7.9 keeps SHORT_CIRCUIT_CURRENT_LIMITATION.
            double bps_current_limit_ips_limit = 8.0;

            // update current parameter values
            if (cBoolHandler.FromQool(bps_enable).HasValue)
            {
                // The enable is stored only when the resolved eQool converts to a bool. Otherwise
                // the previously stored enable remains in force for the stage decision.
                cBasicTestsequenceParameters.m_current_bps_enable = cBoolHandler.FromQool(bps_enable).Value;
            }
            if (cBoolHandler.FromQool(use_normal_snubber).HasValue)
            {
                // Stored inverted: a true use_normal_snubber clears m_current_advanced_snubber_on.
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

            // Only voltage and current changes print a step text. An explicit enable or snubber
            // change gets only the result message at the end.
            if (!m_suppress_messages_low_priority)
            {
                if (bps_voltage_set)
                {
                    MessageEventStep("Set V high = " + bps_voltage.ToString() + "V");
                }
                if (bps_current_limit_set)
                {
                    MessageEventStep("Set I IPS = " + bps_current_limit.ToString() + "mA");
                }
            }

            // success stays false when either the communication handler or the primary interface
            // is missing. The result message and the optional delay still follow in that case.
            bool success = false;
            if (m_com_handler != null
                    && Primary_PBInterface != null)
            {
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
                // The session is opened without retries, and session_result is filled through the
                // ref parameter for the later wait.
                success = m_com_handler.OpenNewApplicationSession(m_app_id, ProbitBench.CommunicationHandler.ApplicationSession.eSessionRetries.NO_RETRY, ref session_result);
                if (success)
                {
                    // Both branches accumulate with &=, so one failing step makes success false
                    // while later steps are still queued. Each macro entry is DC_NORMAL device
                    // data carrying the device-specific setup duration from GetSetupDuration.
                    if (as_macro)
                    {
                        if (bps_voltage.HasValue)
                        {
                            // Uses the stored current voltage, which was set from bps_voltage just
                            // above.
                            var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_BPS_VHIGH, null, cList<object>.CreateList((object)cBasicTestsequenceParameters.m_current_bps_voltage));
                            success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                        }
                        if (bps_current_limit.HasValue)
                        {
                            var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_BPS_ILIM, null, cList<object>.CreateList((object)cBasicTestsequenceParameters.m_current_bps_current_limit));
                            success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                        }
                        {
                            // The snubber setting is sent from the stored state even when the
                            // caller left it unchanged. A previously chosen snubber is therefore
                            // re-sent with every call.
                            var snubber_select = cDeviceDataEnums.eSnubberSelect.NORMAL;
                            if (cBasicTestsequenceParameters.m_current_advanced_snubber_on)
                            {
                                snubber_select = cDeviceDataEnums.eSnubberSelect.ADVANCED;
                            }
                            var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_BPS_SNUBBER_SELECT, null, cList<object>.CreateList((object)snubber_select));
                            success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                        }
                        {
                            // IPS is chosen only when BPS is enabled and the stored current limit
                            // reaches the threshold. For example, enable on with a limit of 10
                            // gives IPS, while enable off with a limit of 10 gives
                            // SHORT_CIRCUIT_CURRENT_LIMITATION.
                            var stage_select = cDeviceDataEnums.eBPSStageSelect.SHORT_CIRCUIT_CURRENT_LIMITATION;
                            if (bps_current_limit_ips_limit <= 0d)
                            {
                                if (cBasicTestsequenceParameters.m_current_bps_enable && cBasicTestsequenceParameters.m_current_bps_current_limit > bps_current_limit_ips_limit)
                                {
                                    stage_select = cDeviceDataEnums.eBPSStageSelect.IPS;
                                }
                            }
                            else
                            {
                                if (cBasicTestsequenceParameters.m_current_bps_enable && cBasicTestsequenceParameters.m_current_bps_current_limit >= bps_current_limit_ips_limit)
                                {
                                    stage_select = cDeviceDataEnums.eBPSStageSelect.IPS;
                                }
                            }
                            var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_BPS_STAGE_SELECT, null, cList<object>.CreateList((object)stage_select));
                            success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                        }
                    }
                    else
                    {
                        // Direct path: the same four settings in the same order as the macro path,
                        // but each through its dedicated interface setter.
                        if (bps_voltage.HasValue)
                        {
                            success &= Primary_PBInterface.SetBPSVoltageLevel(m_app_id, cBasicTestsequenceParameters.m_current_bps_voltage, null, ref session_result);
                        }

                        if (bps_current_limit.HasValue)
                        {
                            success &= Primary_PBInterface.SetBPSCurrentLimit(m_app_id, cBasicTestsequenceParameters.m_current_bps_current_limit, ref session_result);
                        }

                        {
                            var snubber_select = cDeviceDataEnums.eSnubberSelect.NORMAL;
                            if (cBasicTestsequenceParameters.m_current_advanced_snubber_on)
                            {
                                snubber_select = cDeviceDataEnums.eSnubberSelect.ADVANCED;
                            }
                            success &= Primary_PBInterface.SetSnubberSelect(m_app_id, snubber_select, ref session_result);
                        }
                        {
                            // Same stage decision as the macro branch; any change to the threshold
                            // rule must be made in both places to keep the two paths consistent.
                            var stage_select = cDeviceDataEnums.eBPSStageSelect.SHORT_CIRCUIT_CURRENT_LIMITATION;
                            if (bps_current_limit_ips_limit <= 0d)
                            {
                                if (cBasicTestsequenceParameters.m_current_bps_enable && cBasicTestsequenceParameters.m_current_bps_current_limit > bps_current_limit_ips_limit)
                                {
                                    stage_select = cDeviceDataEnums.eBPSStageSelect.IPS;
                                }
                            }
                            else
                            {
                                if (cBasicTestsequenceParameters.m_current_bps_enable && cBasicTestsequenceParameters.m_current_bps_current_limit >= bps_current_limit_ips_limit)
                                {
                                    stage_select = cDeviceDataEnums.eBPSStageSelect.IPS;
                                }
                            }
                            success &= Primary_PBInterface.SetBPSStageSelect(m_app_id, stage_select, false, ref session_result);
                        }
                    }
                }
                // The session is started on the PROBIT_MEDIUM queue only if every queued step
                // succeeded. WaitOne then blocks until it completes, and only a FINISHED_OK result
                // counts as success.
                if (success)
                {
                    success = m_com_handler.StartApplicationSession(m_app_id, ProbitBench.CommunicationHandler.cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success)
                    {
                        session_result.WaitOne();
                    }
                    if (success)
                    {
                        success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                    }
                }
            }
            if (!m_suppress_messages_low_priority)
            {
                // A result message is posted only when the caller explicitly passed at least one
                // value. A call that supplied nothing but defaults runs silently.
                if (bps_voltage_set || bps_current_limit_set || enable_set || ans_set)
                {
                    MessageEventStepResult(success);
                }
            }
            // The wait runs after the session whether it succeeded or not. Any use_set_delay value
            // other than BOOL_ON or BOOL_TRUE skips it.
            if (use_set_delay == eBoolDefault.BOOL_ON || use_set_delay == eBoolDefault.BOOL_TRUE)
            {
                Wait(200);
            }
            return success;
        }

        /// <summary>
        /// Stores each given timing in the shared current fields, then passes all four current
        /// values to cDRS.SetTransmittingParameters. Timings left null are re-sent with their
        /// previous values. No session is involved, and the method returns true on every path.
        /// </summary>
        private bool SetWaveformTransmitterTimings(ushort? te_high, ushort? te_low, byte? rise_time, byte? fall_time)
        {
            var te_high_set = te_high.HasValue;
            var te_low_set = te_low.HasValue;
            var rise_time_set = rise_time.HasValue;
            var fall_time_set = fall_time.HasValue;

            if (te_high.HasValue)
            {
                cBasicTestsequenceParameters.m_current_te_high = te_high.Value;
            }
            if (te_low.HasValue)
            {
                cBasicTestsequenceParameters.m_current_te_low = te_low.Value;
            }
            if (rise_time.HasValue)
            {
                cBasicTestsequenceParameters.m_current_rise_time = rise_time.Value;
            }
            if (fall_time.HasValue)
            {
                cBasicTestsequenceParameters.m_current_fall_time = fall_time.Value;
            }

            if (!m_suppress_messages_low_priority)
            {
                if (te_high_set)
                {
                    // TE values are labelled μs; rise and fall times below build the same unit
                    // from cSpecialChars.micro.
                    MessageEventStep("Set TE high = " + te_high.ToString() + "μs");
                }
                if (te_low_set)
                {
                    MessageEventStep("Set TE low = " + te_low.ToString() + "μs");
                }
                if (rise_time_set)
                {
                    MessageEventStep("Set t rise = " + rise_time.ToString() + cSpecialChars.micro + "s");
                }
                if (fall_time_set)
                {
                    MessageEventStep("Set t fall = " + fall_time.ToString() + cSpecialChars.micro + "s");
                }
            }

            // This runs even when every argument is null, in which case the already stored timings
            // are passed again.
            ProbitBench.CommunicationHandler.DRS.cDRS.SetTransmittingParameters(cBasicTestsequenceParameters.m_current_te_high,
                cBasicTestsequenceParameters.m_current_te_low, cBasicTestsequenceParameters.m_current_rise_time, cBasicTestsequenceParameters.m_current_fall_time);

            if (!m_suppress_messages_low_priority)
            {
                if (te_high_set || te_low_set || rise_time_set || fall_time_set)
                {
                    // The result is always reported as true, because the cDRS call returns nothing
                    // that is checked here.
                    MessageEventStepResult(true);
                }
            }
            return true;
        }

        /// <summary>
        /// Convenience overload that sends the high level directly rather than as a macro entry.
        /// </summary>
        private bool SetWaveformTransmitterHigh(double? high_voltage)
        {
            return SetWaveformTransmitterHigh(high_voltage, false);
        }

        /// <summary>
        /// A null voltage returns true at once, with no message and no device traffic. The value is
        /// sent straight from the argument, and no cBasicTestsequenceParameters field is written.
        /// </summary>
        private bool SetWaveformTransmitterHigh(double? high_voltage, bool as_macro)
        {
            if (!high_voltage.HasValue)
            {
                return true;
            }
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep("Set V high = " + high_voltage.ToString() + "V");
            }

            bool success = false;
            if (m_com_handler != null
                    && Primary_PBInterface != null)
            {
                var v = high_voltage.Value;
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
                // Open, queue, start, wait: the same session sequence as SetWaveformBPS, with a
                // single step.
                success = m_com_handler.OpenNewApplicationSession(m_app_id, ProbitBench.CommunicationHandler.ApplicationSession.eSessionRetries.NO_RETRY, ref session_result);
                if (success)
                {
                    if (as_macro)
                    {
                        var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_TRANSMITTER_HIGH_LEVEL, null, cList<object>.CreateList((object)v));
                        success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                    }
                    else
                    {
                        success &= Primary_PBInterface.SetTransmitterHighLevel(m_app_id, v, ref session_result);
                    }
                }
                if (success)
                {
                    // Starting the session is what actually runs the queued step, and success then
                    // depends on the session finishing FINISHED_OK.
                    success = m_com_handler.StartApplicationSession(m_app_id, ProbitBench.CommunicationHandler.cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success)
                    {
                        session_result.WaitOne();
                    }
                    if (success)
                    {
                        success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                    }
                }
            }
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// Convenience overload that sends the low level directly rather than as a macro entry.
        /// </summary>
        private bool SetWaveformTransmitterLow(double? low_voltage)
        {
            return SetWaveformTransmitterLow(low_voltage, false);
        }

        /// <summary>
        /// A null voltage returns true with no message and no device traffic. Otherwise the level
        /// is stored as the current low voltage and sent through one session.
        /// </summary>
        private bool SetWaveformTransmitterLow(double? low_voltage, bool as_macro)
        {
            if (!low_voltage.HasValue)
            {
                return true;
            }
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep("Set V low = " + low_voltage.ToString() + "V");
            }
            bool success = false;
            if (m_com_handler != null
                    && Primary_PBInterface != null)
            {
                // Stored only when handler and interface exist, but before the session opens, so
                // the stored value is kept even if the session later fails.
                cBasicTestsequenceParameters.m_current_low_voltage = low_voltage.Value;
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
                success = m_com_handler.OpenNewApplicationSession(m_app_id, ProbitBench.CommunicationHandler.ApplicationSession.eSessionRetries.NO_RETRY, ref session_result);
                if (success)
                {
                    if (as_macro)
                    {
                        var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_TRANSMITTER_LOW_LEVEL, null, cList<object>.CreateList((object)cBasicTestsequenceParameters.m_current_low_voltage));
                        success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                    }
                    else
                    {
                        success &= Primary_PBInterface.SetTransmitterLowLevel(m_app_id, cBasicTestsequenceParameters.m_current_low_voltage, ref session_result);
                    }
                }
                if (success)
                {
                    success = m_com_handler.StartApplicationSession(m_app_id, ProbitBench.CommunicationHandler.cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success)
                    {
                        session_result.WaitOne();
                    }
                    if (success)
                    {
                        success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                    }
                }
            }
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// Sets default_step_name first, so the caller receives the step text even when the device
        /// call fails. The trigger ID is passed through unchanged in a single-step session.
        /// </summary>
        private bool SetSoftTriggerCondition(UInt16 soft_trigger_id, ref string default_step_name)
        {
            default_step_name = "Set soft trigger condition with ID = " + soft_trigger_id.ToString();

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(default_step_name);
            }

            bool success = false;
            if (m_com_handler != null
                    && Primary_PBInterface != null)
            {
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
                success = m_com_handler.OpenNewApplicationSession(m_app_id, ProbitBench.CommunicationHandler.ApplicationSession.eSessionRetries.NO_RETRY, ref session_result);
                if (success)
                {
                    // success is already true at this point, so &= just takes the result of
                    // queuing the trigger condition.
                    success &= Primary_PBInterface.SetSoftTriggerCondition(m_app_id, soft_trigger_id, ref session_result);
                }
                if (success)
                {
                    success = m_com_handler.StartApplicationSession(m_app_id, ProbitBench.CommunicationHandler.cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success)
                    {
                        session_result.WaitOne();
                    }
                    if (success)
                    {
                        success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                    }
                }
            }
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// The caller gets back a step name describing delay, width, voltage and edge count. Unlike
        /// the session-based setters, no session is opened or started here and m_com_handler is not
        /// checked. The interface call itself supplies session_result by ref.
        /// </summary>
        private bool SetupEdgeCountCompareAndTriggerPulse(UInt16 compare_number_of_edges, UInt16 pulse_delay_duration_in_us, UInt16 pulse_duration_in_us, double pulse_voltage_level, ref string default_step_name)
        {
            default_step_name = "Setup edge count compare and pulse trigger: delay = " + pulse_delay_duration_in_us.ToString() + "µs" + ", pulse width = " + pulse_duration_in_us.ToString() + "µs, voltage = " + pulse_voltage_level + "V" + " after " + compare_number_of_edges.ToString() + "edge(s)";

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(default_step_name);
            }

            bool success = false;
            if (Primary_PBInterface != null)
            {
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;

                // The call returns whether the request was accepted. The wait below relies on
                // session_result having been filled by this call.
                success = Primary_PBInterface.SetupEdgeCountCompareAndTriggerPulse(m_app_id, compare_number_of_edges, pulse_delay_duration_in_us, pulse_duration_in_us, pulse_voltage_level, ref session_result);

                if (success)
                {
                    session_result.WaitOne();
                }
                if (success)
                {
                    success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                }
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// Builds a step name from the compare settings and passes them unchanged to the interface.
        /// Zero frames produces the DISABLED label, but the arguments are still sent as they are.
        /// </summary>
        private bool SetupFrameDetectCompareAndTriggerTransmit(byte compare_number_of_frames, byte compare_number_of_bits, ulong compare_bit_frame, bool pipe_start,
            cSessionControl session_control, ref string default_step_name)
        {
            if (compare_number_of_frames > 0)
            {
                string format = "X";
                // Hex padding follows the bit count. For example, 5 bits with value 0x1A prints
                // "0x1A" (X2), and 12 bits with 0xABC prints "0x0ABC" (X4). Above 32 bits the
                // plain "X" format is used, with no padding.
                if (compare_number_of_bits <= 8) /* max 2 nibbles displayed */
                {
                    format = "X2";
                }
                else if (compare_number_of_bits <= 16) /* max 4 nibbles displayed */
                {
                    format = "X4";
                }
                else if (compare_number_of_bits <= 24) /* max 6 nibbles displayed */
                {
                    format = "X6";
                }
                else if (compare_number_of_bits <= 32) /* max 8 nibbles displayed */
                {
                    format = "X8";
                }
                // A pipe start takes precedence. Without one, a session control with a positive
                // loop count is described as a buffer start, and anything else as no transmission.
                string transmission_info = "no transmission ";
                if (pipe_start)
                {
                    transmission_info = "session pipe start ";
                }
                else if (!pipe_start && session_control != null && session_control.m_session_loops > 0)
                {
                    transmission_info = "session buffer start ";
                }
                transmission_info = transmission_info +
                    "after receiving " + compare_number_of_frames.ToString() +
                    " time(s) of ";
                default_step_name = "Setup frame detect compare and trigger transmission: " + transmission_info +
                    "compare bit frame = 0x" + compare_bit_frame.ToString(format) +
                    ", compare number of bits = " + compare_number_of_bits.ToString() +
                    ", pipe start = " + pipe_start.ToString();
            }
            else
            {
                default_step_name = "Setup frame detect compare and trigger transmission: DISABLED";
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(default_step_name);
            }

            bool success = false;
            if (Primary_PBInterface != null)
            {
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;

                // Unlike the BPS and transmitter setters, no session is opened here. The interface
                // call returns its own session result by ref, which is then awaited.
                success = Primary_PBInterface.SetupFrameDetectCompareAndTriggerTransmit(m_app_id, compare_number_of_frames, compare_number_of_bits, compare_bit_frame, pipe_start, session_control, ref session_result);

                if (success)
                {
                    session_result.WaitOne();
                }
                if (success)
                {
                    success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                }
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// Slot-specific variant of the frame detect compare that triggers a bit frame instead of a
        /// pipe or buffer start. The slot number appears in both the enabled and the DISABLED step
        /// names.
        /// </summary>
        private bool SetupFrameDetectCompareAndTriggerBitFrame(byte compare_slot, byte compare_number_of_frames, byte compare_number_of_bits, ulong compare_bit_frame,
            cSessionControl session_control, cBitFrameData bit_frame, ref string default_step_name)
        {
            if (compare_number_of_frames > 0)
            {
                string format = "X";
                if (compare_number_of_bits <= 8) /* max 2 nibbles displayed */
                {
                    format = "X2";
                }
                else if (compare_number_of_bits <= 16) /* max 4 nibbles displayed */
                {
                    format = "X4";
                }
                else if (compare_number_of_bits <= 24) /* max 6 nibbles displayed */
                {
                    format = "X6";
                }
                else if (compare_number_of_bits <= 32) /* max 8 nibbles displayed */
                {
                    format = "X8";
                }
                string transmission_info = "no transmission ";
                // Only a session control with a positive loop count is described as a bit frame
                // transmission. A null session control or zero loops is labelled as no
                // transmission.
                if (session_control != null && session_control.m_session_loops > 0)
                {
                    transmission_info = "bit frame transmission ";
                }
                transmission_info = transmission_info +
                    "after receiving " + compare_number_of_frames.ToString() +
                    " time(s) of ";
                default_step_name = "Setup frame detect compare and trigger bit frame: " + transmission_info +
                    "compare bit frame = 0x" + compare_bit_frame.ToString(format) +
                    ", compare number of bits = " + compare_number_of_bits.ToString() +
                    " for slot " + compare_slot.ToString();
            }
            else
            {
                default_step_name = "Setup frame detect compare and trigger bit frame: DISABLED for slot " + compare_slot.ToString();
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(default_step_name);
            }

            bool success = false;
            if (Primary_PBInterface != null)
            {
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;

                // The bit frame and session control are passed as received, including when they
                // are null; only the step text depends on them.
                success = Primary_PBInterface.SetupFrameDetectCompareAndTriggerBitFrame(m_app_id, compare_slot, compare_number_of_frames, compare_number_of_bits, compare_bit_frame, session_control, bit_frame, ref session_result);

                if (success)
                {
                    session_result.WaitOne();
                }
                if (success)
                {
                    success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                }
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// Issues one stop request for every frame detect compare and waits for its session result.
        /// The outcome is reported like the other compare setters.
        /// </summary>
        private bool StopAllFrameDetectCompares(ref string default_step_name)
        {
            default_step_name = "Stop all frame detect compares";
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(default_step_name);
            }

            bool success = false;
            if (Primary_PBInterface != null)
            {
                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;

                // Same pattern as the compare setup methods: the interface supplies
                // session_result, and success needs FINISHED_OK.
                success = Primary_PBInterface.StopAllFrameDetectCompares(m_app_id, ref session_result);

                if (success)
                {
                    session_result.WaitOne();
                }
                if (success)
                {
                    success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                }
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// BOOL_UNCHANGED returns true with nothing sent or logged. BOOL_DEFAULT takes the
        /// configured default output state. A null coupling mode or parameter falls back to the
        /// configured defaults before anything is stored or sent.
        /// </summary>
        private bool SetTriggerOutput(eQool on, cDeviceDataEnums.eExternalTriggerCouplingMode? coupling_mode = null, ushort? coupling_mode_parameter = null, bool as_macro = false)
        {
            if (on == eQool.BOOL_UNCHANGED)
            {
                return true;
            }
            if (on == eQool.BOOL_DEFAULT)
            {
                on = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_trigger_output_state);
            }
            // Requires that FromQool yields a value for the resolved state; reading .Value assumes
            // it.
            bool val = cBoolHandler.FromQool(on).Value;

            if (!coupling_mode.HasValue)
            {
                // The stored default is an integer that is converted back to the enum here, with
                // NO_COUPLING passed as the fallback.
                coupling_mode = cEnum.GetEnum<cDeviceDataEnums.eExternalTriggerCouplingMode>((int)cBasicTestsequenceParameters.m_default_trigger_coupling_mode, cDeviceDataEnums.eExternalTriggerCouplingMode.NO_COUPLING);
            }

            if (!coupling_mode_parameter.HasValue)
            {
                coupling_mode_parameter = cBasicTestsequenceParameters.m_default_trigger_coupling_mode_parameter;
            }

            if (!m_suppress_messages_low_priority)
            {
                if (val)
                {
                    MessageEventStep("Set trigger output");
                }
                else
                {
                    MessageEventStep("Clear trigger output");
                }
            }

            bool success = false;
            if (Primary_PBInterface != null)
            {
                // The current trigger state is stored only when the interface exists, and before
                // the device call, so it is kept even if the call fails. The coupling mode is
                // stored as a byte and converted back through GetEnum when sent.
                cBasicTestsequenceParameters.m_current_trigger_output_state = val;
                cBasicTestsequenceParameters.m_current_trigger_coupling_mode = (byte)coupling_mode.Value;
                cBasicTestsequenceParameters.m_current_trigger_coupling_mode_parameter = coupling_mode_parameter.Value;

                ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
                // No application session is opened or started here, in either branch. The macro
                // entry carries three values in the order state, coupling mode, coupling
                // parameter.
                if (as_macro)
                {
                    var device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DC_NORMAL, cDeviceDataEnums.eDNI.DUT_EXTERNAL_TRIGGER_PORT_SETTINGS, null, 
                         cList<object>.CreateList((object)cBasicTestsequenceParameters.m_current_trigger_output_state, (object)cEnum.GetEnum<cDeviceDataEnums.eExternalTriggerCouplingMode>((int)cBasicTestsequenceParameters.m_current_trigger_coupling_mode, cDeviceDataEnums.eExternalTriggerCouplingMode.NO_COUPLING), (object)cBasicTestsequenceParameters.m_current_trigger_coupling_mode_parameter));
                    success = Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(device_data), ref session_result);
                }
                else
                {
                    // The direct path sends the same three stored values through
                    // SetExternalTriggerPort, so both branches transmit identical settings.
                    success = Primary_PBInterface.SetExternalTriggerPort(m_app_id, cBasicTestsequenceParameters.m_current_trigger_output_state, cEnum.GetEnum<cDeviceDataEnums.eExternalTriggerCouplingMode>((int)cBasicTestsequenceParameters.m_current_trigger_coupling_mode, cDeviceDataEnums.eExternalTriggerCouplingMode.NO_COUPLING), cBasicTestsequenceParameters.m_current_trigger_coupling_mode_parameter, ref session_result);
                }

                // Success is assigned, not accumulated, because this is the only device step. It
                // becomes true only if the call succeeded and the session then finished
                // FINISHED_OK.
                if (success)
                {
                    session_result.WaitOne();
                }
                if (success)
                {
                    success = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                }
            }

            if (!m_suppress_messages_low_priority)
            {
                MessageEventStepResult(success);
            }
            return success;
        }

        /// <summary>
        /// Convenience overload that passes false as the third argument of the three-parameter
        /// overload.
        /// </summary>
        private bool SetBPSVoltageLevelWithChangeDuration(double? voltage, ushort? change_duration)
        {
            return SetBPSVoltageLevelWithChangeDuration(voltage, change_duration, false);
        }
    }
}
