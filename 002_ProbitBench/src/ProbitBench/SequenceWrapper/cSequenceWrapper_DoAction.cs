/*
 * Runs one test-sequence action, chosen by an eDoActions value with a loosely typed parameter
 * array, by passing it to the matching bench or hardware method of cSequenceWrapper and then
 * reporting the outcome. Most cases first check the parameter count and convert each element with
 * cSafe.CastTo. When a conversion fails, they substitute a default from
 * cBasicTestsequenceParameters or a fixed value, and then call one setter. Low-priority message
 * suppression is switched on while the action runs. Afterwards it is restored only if this call
 * switched it on. The step name is then published with the boolean result and up to three extended
 * result strings read back through GetLastDoActionExtendedResult.
 */
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitConstants.Probit.Defines;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using SupportLibrary;
using SupportLibrary.Safe;
using System;
using ProbitConstants.MacroInterface;
using ProbitBench.CommunicationHandler.DRS;

namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        #region public methods
        #region TestsequenceExecution
        /// <summary>
        /// Performs an individual action
        /// </summary>
        /// <param name="step_name">Identifier for the action to perform</param>
        /// <param name="action">Enumeration of the actual action to perform</param>
        /// <param name="action_parameters">List of objects needed to perform the action</param>
        /// <returns>Success of the action</returns>
        public bool DoAction(string step_name, eDoActions action, params object[] action_parameters)
        {
            // Filled only through the ref argument of the trigger and frame-detect setters. After
            // the switch it serves as the step name when the caller passed none.
            string step_name_from_function = null;
            // Clears any extended result left by an earlier action, so the strings read after the
            // switch can only come from this call.
            ClearLastDoActionExtendedResult();
            // Starts as true. The ConnectTransmitter case sets true explicitly, and the default
            // branch never assigns it, so both report success.
            bool result = true;
            // An explicit null array is replaced by an empty one so the Length checks below can't
            // throw. Cases that require parameters then take their count-mismatch branch, while
            // parameterless cases still run.
            if (action_parameters == null)
            {
                action_parameters = new object[] { };
            }
            // Remembers whether the caller had already switched suppression on. The restore after
            // the switch undoes only this call's own change, so an outer caller's setting
            // survives.
            bool suppress_old = m_suppress_messages_low_priority;
            if (!suppress_old)
            {
                // Switched on only when it was off. This same flag is checked after the switch to
                // decide whether the step message is emitted.
                SuppressMessagesLowPriority(true);
            }
            switch (action)
            {
                // Nothing is switched for this action; it only reports success.
                case eDoActions.ConnectTransmitter:
                    result = true;
                    break;
                case eDoActions.ConnectAllOutputs:
                case eDoActions.ConnectSomeOutputs:
                case eDoActions.ShortCircuitAllOutputs:
                case eDoActions.ShortCircuitSomeOutputs:
                case eDoActions.ConnectBattery:
                case eDoActions.LoadDALIBus:
                case eDoActions.ConnectTransmitterCurrentOvershootCircuit:
                case eDoActions.ExternalSupplyOnDUT:
                case eDoActions.ConnectDALI:
                case eDoActions.ChangePolarity:
                case eDoActions.AllowCurrentMeasurement:
                case eDoActions.SetWaveform_BPS_ConnectOutput:
                case eDoActions.SetTransmitterStageHigh:
                case eDoActions.SetTransmitterClampingEnable:
                case eDoActions.Trigger_setTrigerOut:
                    // All fifteen actions above take exactly one parameter, the new on/off state.
                    // Any other count or a failed bool conversion reports false without calling
                    // any setter.
                    if (action_parameters.Length == 1)
                    {
                        bool new_status = false;
                        if (cSafe.CastTo<bool>(action_parameters[0], ref new_status, true))
                        {
                            // A true value maps to eQool.On and false to eQool.Off, so these
                            // setters never receive eQool.NoChange from this path.
                            eQool connect_this = eQool.Off;
                            if (new_status)
                            {
                                connect_this = eQool.On;
                            }
                            // A second switch on the same action picks the setter. The outer
                            // labels and the inner cases list the same fifteen actions, so the
                            // conversion code above is shared once.
                            switch (action)
                            {
                                case eDoActions.ConnectAllOutputs: result = ConnectAllOutputs(connect_this, m_current_test_name, step_name); break;
                                case eDoActions.ConnectSomeOutputs: result = ConnectSomeOutputs(connect_this, m_current_test_name, step_name); break;
                                case eDoActions.ShortCircuitAllOutputs: result = ShortCircuitAllOutputs(connect_this, m_current_test_name, step_name); break;
                                case eDoActions.ShortCircuitSomeOutputs: result = ShortCircuitSomeOutputs(connect_this, m_current_test_name, step_name); break;
                                case eDoActions.ConnectBattery: result = ConnectBattery(connect_this, m_current_test_name, step_name); break;
                                // These three setters get the current test name, the step name and
                                // an extra false argument. ConnectAllOutputs through
                                // ConnectBattery get only the names.
                                case eDoActions.LoadDALIBus: result = LoadDALIBus(connect_this, m_current_test_name, step_name, false); break;
                                case eDoActions.ConnectTransmitterCurrentOvershootCircuit: result = ConnectTransmitterCurrentOvershootCircuit(connect_this, m_current_test_name, step_name, false); break;
                                case eDoActions.ExternalSupplyOnDUT: result = ExternalSupplyOnDUT(connect_this, m_current_test_name, step_name, false); break;
                                // ConnectDALI is given eBoolDefault.True, while ChangePolarity
                                // below is given eBoolDefault.False.
                                case eDoActions.ConnectDALI: result = ConnectDALI(connect_this, eBoolDefault.True); break;
                                case eDoActions.ChangePolarity: result = ChangePolarity(connect_this, eBoolDefault.False); break;
                                case eDoActions.AllowCurrentMeasurement: result = AllowCurrentMeasurement(connect_this); break;
                                // Only the output state is passed. Voltage and current are null
                                // and the fourth argument is eQool.NoChange, the same pattern the
                                // voltage-only and current-only cases use for the values they
                                // don't set.
                                case eDoActions.SetWaveform_BPS_ConnectOutput: result = SetWaveformBPS(null, null, connect_this, eQool.NoChange, eBoolDefault.True); break;
                                case eDoActions.SetTransmitterStageHigh:
                                    // The bool selects one of two fixed stages instead of being
                                    // passed as eQool: true gives High_13V_82ohm and false gives
                                    // Low_6p5V_6ohm.
                                    if (new_status)
                                    {
                                        result = SetTransmitterStage(cDeviceDataEnums.eTransmitterStageSelect.High_13V_82ohm, eBoolDefault.True);
                                    }
                                    else
                                    {
                                        result = SetTransmitterStage(cDeviceDataEnums.eTransmitterStageSelect.Low_6p5V_6ohm, eBoolDefault.True);
                                    }
                                    break;
                                case eDoActions.SetTransmitterClampingEnable: result = SetTransmitterClampingEnable(connect_this); break;
                                // Uses DontTriggerInDUTMode with a null condition, the same call
                                // made for the DSS_WaveformGenerator_Output target under
                                // User_Input_OK.
                                case eDoActions.Trigger_setTrigerOut: result = SetTriggerOutput(connect_this, cDeviceDataEnums.eExternalTriggerCouplingMode.DontTriggerInDUTMode, null, false); break;
                                // Reached only if an action is added to the outer label list
                                // without a matching inner case; the step then reports false.
                                default:
                                    result = false;
                                    break;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes two or three parameters: [0] the on/off state, [1] an eSwitchMappingValue,
                // and optionally [2] a silent flag. An unconvertible mapping falls back to the
                // enum's default value, but an unconvertible state fails the step.
                case eDoActions.SetSwitchMapping:
                    if (action_parameters.Length == 2)
                    {
                        aTestsequenceOptions.cOption.eSwitchMappingValue command = default(aTestsequenceOptions.cOption.eSwitchMappingValue);
                        if (!cSafe.CastTo<aTestsequenceOptions.cOption.eSwitchMappingValue>(action_parameters[1], ref command, true))
                        {
                            // default() of an enum is its zero value, whether or not a member is
                            // declared for it.
                            command = default(aTestsequenceOptions.cOption.eSwitchMappingValue);
                        }
                        bool new_status = false;
                        if (cSafe.CastTo<bool>(action_parameters[0], ref new_status, true))
                        {
                            eQool connect_this = eQool.Off;
                            if (new_status)
                            {
                                connect_this = eQool.On;
                            }
                            // The two-parameter form always passes silent as false. step_name is
                            // passed in two argument positions, with the current test name between
                            // them.
                            result = SwitchGeneric(connect_this, command, false, step_name, m_current_test_name, step_name, false);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else if (action_parameters.Length == 3)
                    {
                        // The three-parameter form reads silent from [2]. A failed conversion
                        // means the switch is not silent. The remaining conversions repeat the
                        // two-parameter form.
                        bool silent = false;
                        if (!cSafe.CastTo<bool>(action_parameters[2], ref silent, true))
                        {
                            silent = false;
                        }
                        aTestsequenceOptions.cOption.eSwitchMappingValue command = default(aTestsequenceOptions.cOption.eSwitchMappingValue);
                        if (!cSafe.CastTo<aTestsequenceOptions.cOption.eSwitchMappingValue>(action_parameters[1], ref command, true))
                        {
                            command = default(aTestsequenceOptions.cOption.eSwitchMappingValue);
                        }
                        bool new_status = false;
                        if (cSafe.CastTo<bool>(action_parameters[0], ref new_status, true))
                        {
                            eQool connect_this = eQool.Off;
                            if (new_status)
                            {
                                connect_this = eQool.On;
                            }
                            result = SwitchGeneric(connect_this, command, silent, step_name, m_current_test_name, step_name, false);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    break;

                // With one parameter only the supply voltage is set through SetWaveformBPS. With
                // two parameters, [1] is a ushort change duration passed to
                // SetBPSVoltageLevelWithChangeDuration.
                case eDoActions.SetWaveform_BPS_Voltage:
                    if (action_parameters.Length == 1)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            // A voltage that can't be converted does not fail the step; the
                            // standard supply voltage is used instead.
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }
                        result = SetWaveformBPS(new_voltage, null, eQool.NoChange, eQool.NoChange, eBoolDefault.True);
                    }
                    else if (action_parameters.Length == 2)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }
                        ushort new_duration = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[1], ref new_duration, false))
                        {
                            // An unconvertible duration becomes 0. For example, a valid voltage
                            // with an unconvertible second element calls
                            // SetBPSVoltageLevelWithChangeDuration(voltage, 0).
                            new_duration = 0;
                        }
                        result = SetBPSVoltageLevelWithChangeDuration(new_voltage, new_duration);
                    }
                    else
                    {
                        result = false;
                    }
                    break;

                // One parameter sets the current limit alone. It falls back to the standard
                // current limit when it can't be converted, and voltage and output state are left
                // as null and NoChange.
                case eDoActions.SetWaveform_BPS_Current:
                    if (action_parameters.Length == 1)
                    {
                        double new_current = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_current, false))
                        {
                            new_current = cBasicTestsequenceParameters.m_standard_bps_current_limit;
                        }
                        result = SetWaveformBPS(null, new_current, eQool.NoChange, eQool.NoChange, eBoolDefault.True);
                    }
                    break;

                // Sets voltage and current limit together from [0] and [1]. Each falls back to its
                // own standard value independently, so one bad element does not fail the step.
                case eDoActions.SetWaveform_BPS_AllVariable:
                    if (action_parameters.Length == 2)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }

                        double new_current = 0;
                        if (!cSafe.CastTo<double>(action_parameters[1], ref new_current, false))
                        {
                            new_current = cBasicTestsequenceParameters.m_standard_bps_current_limit;
                        }
                        result = SetWaveformBPS(new_voltage, new_current, eQool.NoChange, eQool.NoChange, eBoolDefault.True);
                    }
                    else
                    {
                        result = false;
                    }
                    break;

                // Accepts one to three parameters, and the duration's position depends on the
                // count. With one parameter, base and duration are 0. With two, [1] is the ushort
                // duration and the base is 0. With three, [1] is the byte base and [2] the
                // duration.
                case eDoActions.SetWaveform_Tr_High:
                    if (action_parameters.Length == 1)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            // Falls back to the standard supply voltage from
                            // cBasicTestsequenceParameters, the same default the BPS voltage cases
                            // use.
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }
                        result = SetTransmitterVoltageLevelWithChangeDuration(new_voltage, 0, 0);
                    }
                    else if (action_parameters.Length == 2)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }
                        ushort new_change_duration = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[1], ref new_change_duration, false))
                        {
                            new_change_duration = 0;
                        }
                        result = SetTransmitterVoltageLevelWithChangeDuration(new_voltage, 0, new_change_duration);
                    }
                    else if (action_parameters.Length == 3)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }
                        byte additional_change_duration_base = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[1], ref additional_change_duration_base, false))
                        {
                            additional_change_duration_base = 0;
                        }
                        ushort new_change_duration = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[2], ref new_change_duration, false))
                        {
                            new_change_duration = 0;
                        }
                        result = SetTransmitterVoltageLevelWithChangeDuration(new_voltage, additional_change_duration_base, new_change_duration);
                    }
                    else
                    {
                        result = false;
                    }
                    break;

                // Sets the transmitter low level from one voltage; any other count reports false.
                case eDoActions.SetWaveform_Tr_Low:
                    if (action_parameters.Length == 1)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            new_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        }
                        result = SetWaveformTransmitterLow(new_voltage);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Calls the same SetWaveformTransmitterLow as SetWaveform_Tr_Low. The only
                // difference is the fallback, m_standard_low_voltage instead of
                // m_standard_bps_voltage.
                case eDoActions.SetWaveform_Tr_standard:
                    if (action_parameters.Length == 1)
                    {
                        double new_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_voltage, false))
                        {
                            new_voltage = cBasicTestsequenceParameters.m_standard_low_voltage;
                        }
                        result = SetWaveformTransmitterLow(new_voltage);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // With one parameter, a convertible value is a frequency for
                // SetTransmissionFrequency. An unconvertible one does not fail; instead the
                // standard high and low times are restored. With two parameters, the high and low
                // times are given directly as ushort values.
                case eDoActions.setFrequencyX:
                    if (action_parameters.Length == 1)
                    {
                        double new_frequency = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref new_frequency, false))
                        {
                            // Rise and fall times are passed as null here, matching the other
                            // timing calls that set only some of the four values.
                            result = SetWaveformTransmitterTimings(cBasicTestsequenceParameters.m_standard_te_high, cBasicTestsequenceParameters.m_standard_te_low, null, null);
                        }
                        else
                        {
                            result = SetTransmissionFrequency(new_frequency);
                        }
                    }
                    else if (action_parameters.Length == 2)
                    {
                        ushort te_high = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[0], ref te_high, false))
                        {
                            te_high = cBasicTestsequenceParameters.m_standard_te_high;
                        }
                        ushort te_low = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[1], ref te_low, false))
                        {
                            te_low = cBasicTestsequenceParameters.m_standard_te_low;
                        }
                        // Each time falls back to its own standard value when it can't be
                        // converted. For example, (500, bad) becomes
                        // SetWaveformTransmitterTimings(500, m_standard_te_low, null, null).
                        result = SetWaveformTransmitterTimings(te_high, te_low, null, null);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Sets only the high time. The low, rise and fall arguments are null, as in the
                // other single-timing cases below.
                case eDoActions.Setwaveform_Te_High:
                    if (action_parameters.Length == 1)
                    {
                        ushort te_high = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[0], ref te_high, false))
                        {
                            te_high = cBasicTestsequenceParameters.m_standard_te_high;
                        }
                        result = SetWaveformTransmitterTimings(te_high, null, null, null);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                case eDoActions.Setwaveform_Te_Low:
                    if (action_parameters.Length == 1)
                    {
                        ushort te_low = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[0], ref te_low, false))
                        {
                            te_low = cBasicTestsequenceParameters.m_standard_te_low;
                        }
                        result = SetWaveformTransmitterTimings(null, te_low, null, null);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes both edge times as bytes, rise in [0] and fall in [1], each with its own
                // standard fallback. The high and low times are passed as null.
                case eDoActions.Setwaveform_Te_RiseFallTime:
                    if (action_parameters.Length == 2)
                    {
                        byte rise_time = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[0], ref rise_time, false))
                        {
                            rise_time = cBasicTestsequenceParameters.m_standard_rise_time;
                        }
                        byte fall_time = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[1], ref fall_time, false))
                        {
                            fall_time = cBasicTestsequenceParameters.m_standard_fall_time;
                        }
                        result = SetWaveformTransmitterTimings(null, null, rise_time, fall_time);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Rise time alone, with the standard rise time as fallback.
                case eDoActions.Setwaveform_Te_RiseTime:
                    if (action_parameters.Length == 1)
                    {
                        byte rise_time = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[0], ref rise_time, false))
                        {
                            rise_time = cBasicTestsequenceParameters.m_standard_rise_time;
                        }
                        result = SetWaveformTransmitterTimings(null, null, rise_time, null);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Fall time alone, with the standard fall time as fallback.
                case eDoActions.Setwaveform_Te_FallTime:
                    if (action_parameters.Length == 1)
                    {
                        byte fall_time = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[0], ref fall_time, false))
                        {
                            fall_time = cBasicTestsequenceParameters.m_standard_fall_time;
                        }
                        result = SetWaveformTransmitterTimings(null, null, null, fall_time);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes one clamping level as a double. Unlike the waveform cases, a failed
                // conversion uses 0, not a standard value.
                case eDoActions.SetClampingLevelX:
                    if (action_parameters.Length == 1)
                    {
                        double level = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref level, false))
                        {
                            level = 0;
                        }
                        result = SetTransmitterClampingVoltageLevel(level);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes one ushort condition, with 0 on a failed conversion. The setter may return
                // a step name through step_name_from_function.
                case eDoActions.SetSoftTriggerCondition:
                    if (action_parameters.Length == 1)
                    {
                        ushort condition = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[0], ref condition, false))
                        {
                            condition = 0;
                        }
                        result = SetSoftTriggerCondition(condition, ref step_name_from_function);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes four parameters: trigger condition, compare index, edge count and
                // frequency. A failed conversion of [1], [2] or [3] also forces the trigger
                // condition to 0, but the setter is still called.
                case eDoActions.SetupEdgeCountCompareAndTriggerPulse:
                    if (action_parameters.Length == 4)
                    {
                        ushort new_trigger_condition = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[0], ref new_trigger_condition, false))
                        {
                            new_trigger_condition = 0;
                        }
                        ushort new_trigger_cmp_index = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[1], ref new_trigger_cmp_index, false))
                        {
                            new_trigger_condition = 0;
                            new_trigger_cmp_index = 0;
                        }
                        ushort new_edge_count = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[2], ref new_edge_count, false))
                        {
                            // A bad edge count becomes 1, not 0. For example, (5, 2, bad, 1000.0)
                            // calls SetupEdgeCountCompareAndTriggerPulse(0, 2, 1, 1000.0).
                            new_trigger_condition = 0;
                            new_edge_count = 1;
                        }
                        double new_frequency = 0;
                        if (!cSafe.CastTo<double>(action_parameters[3], ref new_frequency, false))
                        {
                            new_trigger_condition = 0;
                            new_frequency = 0;
                        }

                        result = SetupEdgeCountCompareAndTriggerPulse(new_trigger_condition, new_trigger_cmp_index, new_edge_count, new_frequency, ref step_name_from_function);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes four parameters: byte trigger condition, the command to detect, a
                // disable-response flag and the session control. Unlike the cases above, any
                // failed conversion fails the step without calling the setter.
                case eDoActions.SetupFrameDetectCompareAndTriggerTransmit:
                    if (action_parameters.Length == 4)
                    {
                        bool everything_okay = true;
                        byte trigger_condition = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[0], ref trigger_condition, false))
                        {
                            trigger_condition = 0;
                            everything_okay = false;
                        }
                        cCommandElementBase command = null;
                        if (!cSafe.CastTo<cCommandElementBase>(action_parameters[1], ref command, false))
                        {
                            command = null;
                            everything_okay = false;
                        }
                        bool disable_response = false;
                        if (!cSafe.CastTo<bool>(action_parameters[2], ref disable_response, true))
                        {
                            disable_response = false;
                            everything_okay = false;
                        }
                        cSessionControl session_control = null;
                        if (!cSafe.CastTo<cSessionControl>(action_parameters[3], ref session_control, true))
                        {
                            session_control = null;
                            everything_okay = false;
                        }

                        if (everything_okay)
                        {
                            UInt64 frame = 0;
                            byte frame_size = 0;
                            // Resolves the command into a raw frame using the standard addresses.
                            // If preprocessing fails or leaves no data, frame and frame_size stay
                            // 0 and the setter is still called with that empty frame.
                            bool preprocessed_okay = cDALIHelper.PreProcessCommand(ref command, GetAllStandardAddresses());
                            if (preprocessed_okay && command.m_preprocessed_data != null)
                            {
                                frame = command.m_preprocessed_data.m_frame;
                                frame_size = command.m_preprocessed_data.m_frame_size;
                                // When the preprocessed frame lacks a start bit, a 1 bit is added
                                // just above its highest bit and the size grows by one. For
                                // example, the 16-bit frame 0x1234 becomes 0x11234 with size 17.
                                if (!command.m_preprocessed_data.m_includes_start_bit)
                                {
                                    frame |= ((ulong)1) << (int)(frame_size);
                                    frame_size++;
                                }
                            }
                            result = SetupFrameDetectCompareAndTriggerTransmit(trigger_condition, frame_size, frame, disable_response, session_control, ref step_name_from_function);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes five parameters: trigger condition, compare index, the command to detect,
                // the session control and the command to transmit when the compare matches. All
                // five must convert, or the step reports false.
                case eDoActions.SetupFrameDetectCompareAndTriggerBitFrame:
                    if (action_parameters.Length == 5)
                    {
                        bool everything_okay = true;
                        byte trigger_condition = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[0], ref trigger_condition, false))
                        {
                            trigger_condition = 0;
                            everything_okay = false;
                        }
                        byte trigger_cmp_index = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[1], ref trigger_cmp_index, false))
                        {
                            trigger_cmp_index = 0;
                            everything_okay = false;
                        }
                        cCommandElementBase command = null;
                        if (!cSafe.CastTo<cCommandElementBase>(action_parameters[2], ref command, false))
                        {
                            command = null;
                            everything_okay = false;
                        }
                        cSessionControl session_control = null;
                        if (!cSafe.CastTo<cSessionControl>(action_parameters[3], ref session_control, true))
                        {
                            session_control = null;
                            everything_okay = false;
                        }
                        cCommandElementBase data_to_Transmit = null;
                        if (!cSafe.CastTo<cCommandElementBase>(action_parameters[4], ref data_to_Transmit, false))
                        {
                            data_to_Transmit = null;
                            everything_okay = false;
                        }
                        if (everything_okay)
                        {
                            UInt64 frame = 0;
                            byte frame_size = 0;
                            // The detect frame is built exactly as in the Transmit case, including
                            // the added start bit.
                            bool preprocessed_okay = cDALIHelper.PreProcessCommand(ref command, GetAllStandardAddresses());
                            if (preprocessed_okay && command.m_preprocessed_data != null)
                            {
                                frame = command.m_preprocessed_data.m_frame;
                                frame_size = command.m_preprocessed_data.m_frame_size;
                                if (!command.m_preprocessed_data.m_includes_start_bit)
                                {
                                    frame |= ((ulong)1) << (int)(frame_size);
                                    frame_size++;
                                }
                            }
                            cBitFrameData data = null;
                            // The transmit command is preprocessed the same way. Its success value
                            // is not checked; only the presence of preprocessed data decides
                            // whether a bit frame is built.
                            cDALIHelper.PreProcessCommand(ref data_to_Transmit, GetAllStandardAddresses());
                            if (data_to_Transmit.m_preprocessed_data != null)
                            {
                                UInt64 transmit_frame = data_to_Transmit.m_preprocessed_data.m_frame;
                                byte transmit_frame_size = data_to_Transmit.m_preprocessed_data.m_frame_size;

                                // Same start-bit extension as for the detect frame, applied to the
                                // transmit frame.
                                if (!data_to_Transmit.m_preprocessed_data.m_includes_start_bit)
                                {
                                    transmit_frame |= ((ulong)1) << (int)(transmit_frame_size);
                                    transmit_frame_size++;
                                }
                                // High and low times and rise and fall times for the transmitted
                                // frame come from cDRS's current values, not from the action
                                // parameters.
                                data = new cBitFrameData(cDRS.CurrentTEHigh, cDRS.CurrentTELow, cDRS.CurrentRiseTime, cDRS.CurrentFallTime, true, transmit_frame_size, transmit_frame, 0, false);
                            }
                            // If no preprocessed transmit data existed, data is still null when
                            // passed here.
                            result = SetupFrameDetectCompareAndTriggerBitFrame(trigger_condition, trigger_cmp_index, frame_size, frame, session_control, data, ref step_name_from_function);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // Takes no parameters; any given are ignored.
                case eDoActions.StopAllFrameDetectCompares:
                    result = StopAllFrameDetectCompares(ref step_name_from_function);
                    break;
                // One ushort condition, 0 on a failed conversion, is coupled to the trigger output
                // in OutputTriggerCondition mode, with the output state passed as eQool.Off.
                case eDoActions.SetTriggerOutput:
                    if (action_parameters.Length == 1)
                    {
                        ushort trigger_out_condition = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[0], ref trigger_out_condition, false))
                        {
                            trigger_out_condition = 0;
                        }

                        result = SetTriggerOutput(eQool.Off, cDeviceDataEnums.eExternalTriggerCouplingMode.OutputTriggerCondition, trigger_out_condition, false);
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                case eDoActions.SetTriggerOutput_LocalTrigger:
                    // Couples the output to the local trigger and passes no condition.
                    result = SetTriggerOutput(eQool.Off, cDeviceDataEnums.eExternalTriggerCouplingMode.OutputLocalTrigger, null, false);
                    break;
                case eDoActions.SetTriggerOutput_DisableAll:
                    // OutputAllTriggerConditions with 0 disables all conditions, and with 1 (the
                    // next case) enables them.
                    result = SetTriggerOutput(eQool.Off, cDeviceDataEnums.eExternalTriggerCouplingMode.OutputAllTriggerConditions, 0, false);
                    break;
                case eDoActions.SetTriggerOutput_EnableAll:
                    result = SetTriggerOutput(eQool.Off, cDeviceDataEnums.eExternalTriggerCouplingMode.OutputAllTriggerConditions, 1, false);
                    break;
                // Reports false unless a target is handled. [0] must be exactly an eOutputTarget
                // and [1] exactly a bool. These are checked with GetType, not cSafe.CastTo, so a
                // value of another type, such as an int, is not accepted.
                case eDoActions.User_Input_OK:
                    result = false;
                    if (action_parameters.Length > 0)
                    {
                        if (action_parameters[0].GetType() == typeof(eOutputTarget))
                        {
                            eOutputTarget variable_to_set = (eOutputTarget)action_parameters[0];
                            switch (variable_to_set)
                            {
                                case eOutputTarget.DSS_DUTSupplyEnable:
                                    if (action_parameters.Length > 1)
                                    {
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            // Same setter as the ExternalSupplyOnDUT action, but
                                            // the bool is converted with cBoolHandler.ToQool.
                                            result = ExternalSupplyOnDUT(cBoolHandler.ToQool(new_value), m_current_test_name, step_name, false);
                                        }
                                    }
                                    break;
                                case eOutputTarget.DSS_ConnectBatteryEnable:
                                    if (action_parameters.Length > 1)
                                    {
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            // Battery enable is routed to the output-state
                                            // argument of SetWaveformBPS, not to ConnectBattery,
                                            // and an extra false argument is passed.
                                            result = SetWaveformBPS(null, null, cBoolHandler.ToQool(new_value), eQool.NoChange, eBoolDefault.True, false);
                                        }
                                    }
                                    break;
                                case eOutputTarget.DSS_DALIBusEnable:
                                    if (action_parameters.Length > 1)
                                    {
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            // Like the ConnectDALI action, with eBoolDefault.True,
                                            // plus an extra false argument.
                                            result = ConnectDALI(cBoolHandler.ToQool(new_value), eBoolDefault.True, false);
                                        }
                                    }
                                    break;
                                case eOutputTarget.DSS_PolarityChange:
                                    if (action_parameters.Length > 1)
                                    {
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            result = ChangePolarity(cBoolHandler.ToQool(new_value), eBoolDefault.False);
                                        }
                                    }
                                    break;
                                // The six switch columns share one call. The switch index is the
                                // target's enum distance from DSS_SwitchRow1_Column1, so Column1
                                // itself gives index 0.
                                case eOutputTarget.DSS_SwitchRow1_Column1:
                                case eOutputTarget.DSS_SwitchRow1_Column2:
                                case eOutputTarget.DSS_SwitchRow1_Column3:
                                case eOutputTarget.DSS_SwitchRow1_Column4:
                                case eOutputTarget.DSS_SwitchRow1_Column5:
                                case eOutputTarget.DSS_SwitchRow1_Column6:
                                    if (action_parameters.Length > 1)
                                    {
                                        bool silent = false;
                                        // An optional third element that is exactly a bool sets
                                        // silent; otherwise the switch is not silent.
                                        if (action_parameters.Length > 2)
                                        {
                                            if (action_parameters[2].GetType() == typeof(bool))
                                            {
                                                silent = (bool)action_parameters[2];
                                            }
                                        }
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            result = MacroInterface_SetDigitalSwitch(cBoolHandler.ToQool(new_value), (byte)(variable_to_set - eOutputTarget.DSS_SwitchRow1_Column1), silent, false);
                                        }
                                    }
                                    break;
                                // The four opto outputs share one call. The output index is the
                                // enum distance from DSS_OptoOut1, so OptoOut1 itself gives 0.
                                case eOutputTarget.DSS_OptoOut1:
                                case eOutputTarget.DSS_OptoOut2:
                                case eOutputTarget.DSS_OptoOut3:
                                case eOutputTarget.DSS_OptoOut4:
                                    if (action_parameters.Length > 1)
                                    {
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            result = MacroInterface_SetDigitalOut(cBoolHandler.ToQool(new_value), (byte)(variable_to_set - eOutputTarget.DSS_OptoOut1), false);
                                        }
                                    }
                                    break;
                                case eOutputTarget.DSS_WaveformGenerator_Output:
                                    if (action_parameters.Length > 1)
                                    {
                                        if (action_parameters[1].GetType() == typeof(bool))
                                        {
                                            bool new_value = (bool)action_parameters[1];
                                            // The bool drives the trigger output state directly,
                                            // in DontTriggerInDUTMode with no condition.
                                            result = SetTriggerOutput(cBoolHandler.ToQool(new_value), cDeviceDataEnums.eExternalTriggerCouplingMode.DontTriggerInDUTMode, null, false);
                                        }
                                    }
                                    break;
                                // Other targets call nothing, so the step reports false.
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                // Any action not listed above ignores its parameters, calls UserInput_OK with the
                // step name, and keeps result at true.
                default:
                    UserInput_OK(step_name);
                    break;
            }

            // Undoes only this call's own suppression, so a caller that had suppression on keeps
            // it.
            if (!suppress_old)
            {
                SuppressMessagesLowPriority(false);
            }
            // A name supplied by the caller always takes precedence. A name returned by a trigger
            // setter is used only when the caller passed null.
            if (step_name == null && step_name_from_function != null)
            {
                step_name = step_name_from_function;
            }
            // Read after the restore, so strings written by the setter are included.
            string[] extra_results = GetLastDoActionExtendedResult();
            // Reports only when suppression is now off and a name exists. With no name from either
            // the caller or a setter, nothing is reported.
            if (!m_suppress_messages_low_priority && step_name != null)
            {
                MessageEventStep(step_name);
                // With no extra strings the plain result is reported. One to three strings fill
                // MessageEventStepEvaluate's three slots in order, with null for the unused slots.
                if (extra_results == null)
                {
                    MessageEventStepResult(result);
                }
                else if (extra_results.Length == 1)
                {
                    MessageEventStepEvaluate(result, extra_results[0], null, null);
                }
                else if (extra_results.Length == 2)
                {
                    MessageEventStepEvaluate(result, extra_results[0], extra_results[1], null);
                }
                else if (extra_results.Length == 3)
                {
                    MessageEventStepEvaluate(result, extra_results[0], extra_results[1], extra_results[2]);
                }
                else
                {
                    MessageEventStepResult(result);
                }
            }
            // The caller receives the same result that was reported, whether or not a message was
            // sent.
            return result;
        }
        #endregion
        #endregion
    }
}
