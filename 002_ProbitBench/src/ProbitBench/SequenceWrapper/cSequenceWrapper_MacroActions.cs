/*
 * Turns generic macro requests, each an action enum plus loosely typed object parameters, into
 * calls on this class's hardware-setting methods, and appends entries to a macro on the primary
 * interface through application sessions. DoActionAsMacro switches on low-priority message
 * suppression for the length of the action, restores the caller's setting, then reports the step
 * together with any extended result the called method stored through
 * SetLastDoActionExtendedResult. IsDoActionAutomated says whether an action needs manual handling,
 * mostly by reading relay settings from the current test system parameters. SetupMacroMode,
 * AddWaitToMacro and AddDeviceDataToMacro share one session pattern: open a session for m_app_id,
 * queue one request, start it on the medium queue, block until it ends and require FINISHED_OK.
 * The extended result is a one-shot field that DoActionAsMacro clears first and read-clears
 * afterwards.
 */
using System;
using SupportLibrary.Safe;
using ProbitConstants.Probit.Defines;
using GeneralInterfaces;

using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;


namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, InterfacesEd1.iSequencesControlEd1, InterfacesEd2.iSequencesControlEd2, InterfacesGears.iSequencesControlGears, InterfacesKNX.iSequencesControlKNX, InterfacesDSS.iSequencesControlDSS
    {
        #region Utility methods for sequencer controlling

        #region Methods needed for interface conversion

        //Doing Action as a macro (without abortion), with macro option if available (for multiple it will return False)
        public bool DoActionAsMacro(string step_name, InterfacesEd2.eDoActionsAsMacro action, params object[] action_parameters)
        {
            // Clearing first means a result stored by an earlier call cannot be reported against
            // this step; only what the action below stores is picked up later.
            ClearLastDoActionExtendedResult();

            // Remembers whether suppression was already on, so that the end of the method switches
            // off only the suppression this call turned on and leaves a caller's own suppression
            // in place.
            bool use_suppression = m_suppress_messages_low_priority;
            bool res = true;
            if (!use_suppression)
                SuppressMessagesLowPriority(true);

            // A caller can pass an explicit null for the params array; an empty array lets every
            // Length check below simply fail to match instead of throwing.
            if (action_parameters == null)
                action_parameters = new object[] { };

            switch (action)
            {
                // These seven actions take exactly one parameter, a bool: true becomes eQool.ON
                // and false eQool.OFF. Any other count, or a value that cannot be cast to bool,
                // makes the result false without touching the hardware.
                case InterfacesEd2.eDoActionsAsMacro.LoadDALIBus:
                case InterfacesEd2.eDoActionsAsMacro.ExternalSupplyOnDUT:
                case InterfacesEd2.eDoActionsAsMacro.ConnectDALI:
                case InterfacesEd2.eDoActionsAsMacro.SetSupply:
                case InterfacesEd2.eDoActionsAsMacro.SetTransmitterStage:
                case InterfacesEd2.eDoActionsAsMacro.SetTransmitterClampingEnable:
                case InterfacesEd2.eDoActionsAsMacro.SetTriggerOutput:
                    if (action_parameters.Length == 1)
                    {
                        bool on_off = false;

                        if (cSafe.CastTo<bool>(action_parameters[0], ref on_off, true))
                        {
                            eQool qool_enum = eQool.OFF;

                            if (on_off)
                                qool_enum = eQool.ON;

                            // The outer case only checks the shared bool parameter; this inner
                            // switch picks the target method for the action.
                            switch (action)
                            {
                                case InterfacesEd2.eDoActionsAsMacro.LoadDALIBus:
                                    res = LoadDALIBus(qool_enum, m_current_test_name, step_name, true);
                                    break;
                                case InterfacesEd2.eDoActionsAsMacro.ExternalSupplyOnDUT:
                                    res = ExternalSupplyOnDUT(qool_enum, m_current_test_name, step_name, true);
                                    break;
                                case InterfacesEd2.eDoActionsAsMacro.ConnectDALI:
                                    res = ConnectDALI(qool_enum, eBoolDefault.NO_CHANGE, true);
                                    break;
                                case InterfacesEd2.eDoActionsAsMacro.SetSupply:
                                    // Supply on/off goes through SetWaveformBPS with null voltage
                                    // and current limit and NO_CHANGE for the remaining options,
                                    // so only the enable state is given.
                                    res = SetWaveformBPS(null, null, qool_enum, eQool.NO_CHANGE, eBoolDefault.NO_CHANGE, true);
                                    break;
                                case InterfacesEd2.eDoActionsAsMacro.SetTransmitterStage:
                                    // The stage has no on/off state of its own: true selects
                                    // CASCADE and false selects SLAVE_ONLY.
                                    if (on_off)
                                        res = SetTransmitterStage(cDeviceDataEnums.eTransmitterStageSelect.CASCADE, eBoolDefault.NO_CHANGE, true);
                                    else
                                        res = SetTransmitterStage(cDeviceDataEnums.eTransmitterStageSelect.SLAVE_ONLY, eBoolDefault.NO_CHANGE, true);
                                    break;
                                case InterfacesEd2.eDoActionsAsMacro.SetTransmitterClampingEnable:
                                    res = SetTransmitterClampingEnable(qool_enum, true);
                                    break;
                                case InterfacesEd2.eDoActionsAsMacro.SetTriggerOutput:
                                    // The trigger output is always driven with DIRECT coupling
                                    // here; the TR target of MacroInterface below does the same.
                                    res = SetTriggerOutput(qool_enum, cDeviceDataEnums.eExternalTriggerCouplingMode.DIRECT, null, true);
                                    break;
                                default:
                                    res = false;
                                    break;
                            }
                        }
                        else
                            res = false;
                    }
                    else
                        res = false;
                    break;
                // SetSwitches accepts two or three parameters: [0] on/off bool (required), [1]
                // switch mapping value, and [2] an optional inform_disabled bool. For example,
                // (true, mapping) calls SwitchGeneric(ON, mapping, false, ...).
                case InterfacesEd2.eDoActionsAsMacro.SetSwitches:
                    if (action_parameters.Length == 2)
                    {
                        aTestsequenceOptions.cOption.eSwitchMappingValue sw = aTestsequenceOptions.cOption.eSwitchMappingValue.NO_CHANGE;
                        // An unreadable mapping value does not fail the action; it falls back to
                        // NO_CHANGE, and only the bool in [0] is mandatory.
                        if (!cSafe.CastTo<aTestsequenceOptions.cOption.eSwitchMappingValue>(action_parameters[1], ref sw, true))
                            sw = aTestsequenceOptions.cOption.eSwitchMappingValue.NO_CHANGE;

                        bool on_off = false;

                        if (cSafe.CastTo<bool>(action_parameters[0], ref on_off, true))
                        {
                            eQool qool_enum = eQool.OFF;

                            if (on_off)
                                qool_enum = eQool.ON;

                            // step_name is passed in two argument positions of SwitchGeneric,
                            // around the current test name.
                            res = SwitchGeneric(qool_enum, sw, false, step_name, m_current_test_name, step_name, true);
                        }
                        else
                            res = false;
                    }
                    else if (action_parameters.Length == 3)
                    {
                        // The three-parameter form differs only in reading inform_disabled from
                        // [2]; an uncastable value falls back to false, the same as the
                        // two-parameter form.
                        bool inform_disabled = false;
                        if (!cSafe.CastTo<bool>(action_parameters[2], ref inform_disabled, true))
                            inform_disabled = false;

                        aTestsequenceOptions.cOption.eSwitchMappingValue sw = aTestsequenceOptions.cOption.eSwitchMappingValue.NO_CHANGE;
                        if (!cSafe.CastTo<aTestsequenceOptions.cOption.eSwitchMappingValue>(action_parameters[1], ref sw, true))
                            sw = aTestsequenceOptions.cOption.eSwitchMappingValue.NO_CHANGE;

                        bool on_off = false;

                        if (cSafe.CastTo<bool>(action_parameters[0], ref on_off, true))
                        {
                            eQool qool_enum = eQool.OFF;

                            if (on_off)
                                qool_enum = eQool.ON;

                            res = SwitchGeneric(qool_enum, sw, inform_disabled, step_name, m_current_test_name, step_name, true);
                        }
                        else
                            res = false;
                    }
                    else
                    {
                        res = false;
                    }
                    break;
                // SetVoltageBPS takes the voltage alone, or the voltage plus a ushort change
                // duration. With two parameters it goes through
                // SetBPSVoltageLevelWithChangeDuration instead of SetWaveformBPS.
                case InterfacesEd2.eDoActionsAsMacro.SetVoltageBPS:
                    if (action_parameters.Length == 1)
                    {
                        double bps_voltage = 0;
                        // Numeric parameters never fail the action: an uncastable voltage falls
                        // back to the standard BPS voltage, and an uncastable duration falls back
                        // to 0.
                        if (!cSafe.CastTo<double>(action_parameters[0], ref bps_voltage, false))
                            bps_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;

                        res = SetWaveformBPS(bps_voltage, null, eQool.NO_CHANGE, eQool.NO_CHANGE, eBoolDefault.NO_CHANGE, true);
                    }
                    else if (action_parameters.Length == 2)
                    {
                        double bps_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref bps_voltage, false))
                            bps_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;

                        ushort supply_output_change_duration = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[1], ref supply_output_change_duration, false))
                            supply_output_change_duration = 0;

                        res = SetBPSVoltageLevelWithChangeDuration(bps_voltage, supply_output_change_duration, true);
                    }
                    else
                        res = false;
                    break;
                // Only the current limit is given; the voltage stays null and the other options
                // NO_CHANGE. An uncastable value falls back to the standard BPS current limit.
                case InterfacesEd2.eDoActionsAsMacro.SetCurrentLimitBPS:
                    if (action_parameters.Length == 1)
                    {
                        double bps_current_limit = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref bps_current_limit, false))
                            bps_current_limit = cBasicTestsequenceParameters.m_standard_bps_current_limit;

                        res = SetWaveformBPS(null, bps_current_limit, eQool.NO_CHANGE, eQool.NO_CHANGE, eBoolDefault.NO_CHANGE, true);
                    }
                    else
                        res = false;
                    break;
                // Voltage and current limit are set in one SetWaveformBPS call, and each falls
                // back to its standard value on its own if it cannot be cast.
                case InterfacesEd2.eDoActionsAsMacro.SetWaveformBPS:
                    if (action_parameters.Length == 2)
                    {
                        double bps_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref bps_voltage, false))
                            bps_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;

                        double bps_current_limit = 0;
                        if (!cSafe.CastTo<double>(action_parameters[1], ref bps_current_limit, false))
                            bps_current_limit = cBasicTestsequenceParameters.m_standard_bps_current_limit;

                        res = SetWaveformBPS(bps_voltage, bps_current_limit, eQool.NO_CHANGE, eQool.NO_CHANGE, eBoolDefault.NO_CHANGE, true);
                    }
                    else
                        res = false;
                    break;
                // The parameters map onto (voltage, channel, duration) by count: one gives (v, 0,
                // 0), two give (v, 0, duration) and three give (v, channel, duration). For
                // example, (24.0, (byte)2, (ushort)100) leads to
                // SetTransmitterVoltageLevelWithChangeDuration(24.0, 2, 100, true).
                case InterfacesEd2.eDoActionsAsMacro.SetVoltageTransmitter:
                    if (action_parameters.Length == 1)
                    {
                        double transmitter_voltage = 0;
                        // The transmitter voltage falls back to the standard BPS voltage, not to a
                        // transmitter-specific value.
                        if (!cSafe.CastTo<double>(action_parameters[0], ref transmitter_voltage, false))
                            transmitter_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;

                        res = SetTransmitterVoltageLevelWithChangeDuration(transmitter_voltage, 0, 0, true);
                    }
                    else if (action_parameters.Length == 2)
                    {
                        double transmitter_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref transmitter_voltage, false))
                            transmitter_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;

                        ushort supply_output_change_duration = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[1], ref supply_output_change_duration, false))
                            supply_output_change_duration = 0;

                        res = SetTransmitterVoltageLevelWithChangeDuration(transmitter_voltage, 0, supply_output_change_duration, true);
                    }
                    else if (action_parameters.Length == 3)
                    {
                        double transmitter_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref transmitter_voltage, false))
                            transmitter_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;

                        byte supply_channel_nr = 0;
                        if (!cSafe.CastTo<byte>(action_parameters[1], ref supply_channel_nr, false))
                            supply_channel_nr = 0;

                        ushort supply_output_change_duration = 0;
                        if (!cSafe.CastTo<ushort>(action_parameters[2], ref supply_output_change_duration, false))
                            supply_output_change_duration = 0;

                        res = SetTransmitterVoltageLevelWithChangeDuration(transmitter_voltage, supply_channel_nr, supply_output_change_duration, true);
                    }
                    else
                        res = false;
                    break;
                // The high level falls back to the standard BPS voltage; the low-level case below
                // falls back to m_standard_low_voltage instead.
                case InterfacesEd2.eDoActionsAsMacro.SetWaveformTransmitterHigh:
                    if (action_parameters.Length == 1)
                    {
                        double transmitter_high_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref transmitter_high_voltage, false))
                            transmitter_high_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
                        res = SetWaveformTransmitterHigh(transmitter_high_voltage, true);
                    }
                    else
                        res = false;
                    break;
                case InterfacesEd2.eDoActionsAsMacro.SetWaveformTransmitterLow:
                    if (action_parameters.Length == 1)
                    {
                        double transmitter_low_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref transmitter_low_voltage, false))
                            transmitter_low_voltage = cBasicTestsequenceParameters.m_standard_low_voltage;
                        res = SetWaveformTransmitterLow(transmitter_low_voltage, true);
                    }
                    else
                        res = false;
                    break;
                // The clamping level falls back to 0.0 when the parameter cannot be cast.
                case InterfacesEd2.eDoActionsAsMacro.SetTransmitterClampingVoltageLevel:
                    if (action_parameters.Length == 1)
                    {
                        double transmitter_clamping_voltage = 0;
                        if (!cSafe.CastTo<double>(action_parameters[0], ref transmitter_clamping_voltage, false))
                            transmitter_clamping_voltage = 0.0;

                        res = SetTransmitterClampingVoltageLevel(transmitter_clamping_voltage, true);
                    }
                    else
                        res = false;
                    break;
                // MacroInterface starts from false and only a recognised output target with a
                // usable bool changes that. Unlike the cases above, it matches exact runtime types
                // with GetType instead of casting, so an int 1 in place of true, or an
                // eInputTarget in [0], leaves the result false.
                case InterfacesEd2.eDoActionsAsMacro.MacroInterface:
                    res = false;
                    if (action_parameters.Length != 0)
                    {
                        if (action_parameters[0].GetType() == typeof(ProbitConstants.MacroInterface.eOutputTarget))
                        {
                            ProbitConstants.MacroInterface.eOutputTarget output_target = (ProbitConstants.MacroInterface.eOutputTarget)action_parameters[0];
                            switch (output_target)
                            {
                                case ProbitConstants.MacroInterface.eOutputTarget.MAINS:
                                    // MAINS maps to ExternalSupplyOnDUT. If [1] is missing or not
                                    // a bool, no call is made and the result stays false.
                                    if ((action_parameters.Length > 1) && (action_parameters[1].GetType() == typeof(bool)))
                                    {
                                        bool new_on_off = (bool)action_parameters[1];
                                        
                                        res = ExternalSupplyOnDUT(cBoolHandler.ToQool(new_on_off), m_current_test_name, step_name, true);
                                    }                                   
                                    break;
                                case ProbitConstants.MacroInterface.eOutputTarget.BPS:
                                    if ((action_parameters.Length > 1) && (action_parameters[1].GetType() == typeof(bool)))
                                    {
                                        bool new_on_off = (bool)action_parameters[1];

                                        res = SetWaveformBPS(null, null, cBoolHandler.ToQool(new_on_off), eQool.NO_CHANGE, eBoolDefault.NO_CHANGE, true);
                                    }
                                    break;
                                case ProbitConstants.MacroInterface.eOutputTarget.DALI:
                                    if ((action_parameters.Length > 1) && (action_parameters[1].GetType() == typeof(bool)))
                                    {
                                        bool new_on_off = (bool)action_parameters[1];

                                        res = ConnectDALI(cBoolHandler.ToQool(new_on_off), eBoolDefault.NO_CHANGE, true);
                                    }
                                    break;
                                // For the six digital switch outputs, the index passed on is the
                                // target's byte value minus DO1's, so DO1 gives 0. The optional
                                // inform_disabled in [2] is read first and defaults to false, but
                                // nothing is switched unless [1] is a bool.
                                case ProbitConstants.MacroInterface.eOutputTarget.DO1:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO2:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO3:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO4:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO5:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO6:
                                    bool new_inform_disabled = false;

                                    if ((action_parameters.Length > 2) && (action_parameters[2].GetType() == typeof(bool)))
                                    {
                                        new_inform_disabled = (bool)action_parameters[2];
                                    }

                                    if ((action_parameters.Length > 1) && (action_parameters[1].GetType() == typeof(bool)))
                                    {
                                        bool new_on_off = (bool)action_parameters[1];

                                        res = MacroInterface_SetDigitalSwitch(cBoolHandler.ToQool(new_on_off), (byte)((byte)output_target - (byte)ProbitConstants.MacroInterface.eOutputTarget.DO1), new_inform_disabled, true);
                                    }
                                    break;
                                // For the feedback outputs, the index is the offset from
                                // EV0_Feedback, so EV0_Feedback gives 0.
                                case ProbitConstants.MacroInterface.eOutputTarget.EV0_Feedback:
                                case ProbitConstants.MacroInterface.eOutputTarget.EV1_Feedback:
                                case ProbitConstants.MacroInterface.eOutputTarget.EV2_Feedback:
                                case ProbitConstants.MacroInterface.eOutputTarget.EV3_Feedback:
                                    if ((action_parameters.Length > 1) && (action_parameters[1].GetType() == typeof(bool)))
                                    {
                                        bool new_on_off = (bool)action_parameters[1];

                                        res = MacroInterface_SetDigitalOut(cBoolHandler.ToQool(new_on_off), (byte)((byte)output_target - (byte)ProbitConstants.MacroInterface.eOutputTarget.EV0_Feedback), true);
                                    }
                                    break;
                                case ProbitConstants.MacroInterface.eOutputTarget.TR:
                                    if ((action_parameters.Length > 1) && (action_parameters[1].GetType() == typeof(bool)))
                                    {
                                        bool new_on_off = (bool)action_parameters[1];

                                        res = SetTriggerOutput(cBoolHandler.ToQool(new_on_off), cDeviceDataEnums.eExternalTriggerCouplingMode.DIRECT, null, true);
                                    }
                                    break;
                                // Any other target, TRANSMITTER included, reaches this branch and
                                // leaves the result false, even though IsDoActionAutomated reports
                                // TRANSMITTER as automated.
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    res = false;
                    break;
            }

            // Restores the suppression state only when this call turned it on; if the caller had
            // it on, it stays on.
            if(!use_suppression)
                SuppressMessagesLowPriority(false);

            // Read after the action so that whatever the called method stored is picked up; the
            // read also clears the field, so the next call starts without it.
            string[] last_action_extended_result = GetLastDoActionExtendedResult();

            // Step messages go out only when suppression is off at this point (normally because
            // the caller had not suppressed) and a step name was given. One to three extended
            // strings go to MessageEventStepEvaluate, padded with nulls, so {"12.3 V"} gives
            // Evaluate(res, "12.3 V", null, null). A null array, or one with any other length,
            // gives a plain MessageEventStepResult.
            if (!m_suppress_messages_low_priority && step_name != null)
            {
                MessageEventStep(step_name);
                if (last_action_extended_result == null)
                    MessageEventStepResult(res);
                else if (last_action_extended_result.Length == 1)
                    MessageEventStepEvaluate(res, last_action_extended_result[0], null, null);
                else if (last_action_extended_result.Length == 2)
                    MessageEventStepEvaluate(res, last_action_extended_result[0], last_action_extended_result[1], null);
                else if (last_action_extended_result.Length == 3)
                    MessageEventStepEvaluate(res, last_action_extended_result[0], last_action_extended_result[1], last_action_extended_result[2]);
                else
                    MessageEventStepResult(res);
            }

            return res;
        }

        /// <summary>
        /// Answers without touching hardware. Relay-backed actions return the IsAutomatic flag of
        /// the matching relay in m_current_test_system_parameters, SetSwitches and DoMacro depend
        /// on their parameters, several groups of fixed actions return true, and any action not
        /// listed returns false. A null parameter array is treated as empty.
        /// </summary>
        public bool IsDoActionAutomated(InterfacesEd2.eDoActions action, params object[] action_parameters)
        {
            if (action_parameters == null)
                action_parameters = new object[] { };

            switch (action)
            {
                case InterfacesEd2.eDoActions.DispatcherPresent:
                    return true;
                case InterfacesEd2.eDoActions.AllOutputsConnect:
                case InterfacesEd2.eDoActions.SomeOutputsConnect:
                case InterfacesEd2.eDoActions.AllOutputsShortCircuit:
                case InterfacesEd2.eDoActions.SomeOutputsShortCircuit:
                case InterfacesEd2.eDoActions.BatteryConnect:
                case InterfacesEd2.eDoActions.DALIBusLoad:
                case InterfacesEd2.eDoActions.CurrentOvershootLimiterConnect:
                case InterfacesEd2.eDoActions.MainsConnect:
                case InterfacesEd2.eDoActions.BatteryVoltage:
                case InterfacesEd2.eDoActions.SingleOutputCurrentPerformed:
                case InterfacesEd2.eDoActions.SingleOutputVoltagePerformed:
                case InterfacesEd2.eDoActions.OutputCurrentPerformed:
                case InterfacesEd2.eDoActions.VericationShortCircuitedChannelVoltagePerfomed:
                case InterfacesEd2.eDoActions.InitialOvershoot:
                case InterfacesEd2.eDoActions.TriggerHighPulsePerformed:

                    // The inner switch separates the relay-backed actions, which depend on
                    // configuration, from the measurement-style actions, which are always reported
                    // as automated.
                    switch (action)
                    {
                        case InterfacesEd2.eDoActions.AllOutputsConnect:
                            return m_current_test_system_parameters.AllOutputsConnectRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.SomeOutputsConnect:
                            return m_current_test_system_parameters.SomeOutputsConnectRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.AllOutputsShortCircuit:
                            return m_current_test_system_parameters.AllOutputsShortCircuitRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.SomeOutputsShortCircuit:
                            return m_current_test_system_parameters.SomeOutputsShortCircuitRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.BatteryConnect:
                            return m_current_test_system_parameters.BatteryConnectRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.DALIBusLoad:
                            return m_current_test_system_parameters.DALIBusLoadRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.CurrentOvershootLimiterConnect:
                            // The overshoot limiter action is answered from the transmitter
                            // current overshoot circuit relay, not from a relay with a matching
                            // name.
                            return m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.MainsConnect:
                            return m_current_test_system_parameters.MainsConnectRelay.IsAutomatic;
                        case InterfacesEd2.eDoActions.BatteryVoltage:
                        case InterfacesEd2.eDoActions.SingleOutputCurrentPerformed:
                        case InterfacesEd2.eDoActions.SingleOutputVoltagePerformed:
                        case InterfacesEd2.eDoActions.OutputCurrentPerformed:
                        case InterfacesEd2.eDoActions.VericationShortCircuitedChannelVoltagePerfomed:
                            return true;
                        case InterfacesEd2.eDoActions.InitialOvershoot:
                            return true;
                        case InterfacesEd2.eDoActions.TriggerHighPulsePerformed:
                            return true;
                        default:
                            return false;
                    }
                // Needs at least two parameters, but only the mapping value in [1] is used; the
                // on/off value in [0] is ignored here. An uncastable mapping falls back to
                // NO_CHANGE, and fewer than two parameters give false.
                case InterfacesEd2.eDoActions.SetSwitches:
                    if (action_parameters.Length >= 2)
                    {
                        aTestsequenceOptions.cOption.eSwitchMappingValue sw = aTestsequenceOptions.cOption.eSwitchMappingValue.NO_CHANGE;
                        if (!cSafe.CastTo<aTestsequenceOptions.cOption.eSwitchMappingValue>(action_parameters[1], ref sw, true))
                            sw = aTestsequenceOptions.cOption.eSwitchMappingValue.NO_CHANGE;

                        // A new mapper is built for each query and given only the mapping value,
                        // so the answer comes from that mapper's IsAutomatic and not from any
                        // state of this class.
                        cSwitchMapper mapper = new cSwitchMapper(false);
                        mapper.m_value = sw;
                        return mapper.IsAutomatic;
                    }
                    return false;
                case InterfacesEd2.eDoActions.AdjustVoltage:
                case InterfacesEd2.eDoActions.AdjustWaveform:
                case InterfacesEd2.eDoActions.AdjustCurrent:
                    return true;
                case InterfacesEd2.eDoActions.SwitchToDALIWaveformOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage23VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage24VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage25VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage26VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage27VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage28VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage29VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIAConstVoltage30VapeakOnPBI:
                case InterfacesEd2.eDoActions.SwitchToDALIChopperVoltage23VOnPBI:
                    return true;
                case InterfacesEd2.eDoActions.MainsPowerOnDUT:
                case InterfacesEd2.eDoActions.ExternalSupplyFromPBIToDUT:
                case InterfacesEd2.eDoActions.TimeConstantMainsPowERROnDUT:
                case InterfacesEd2.eDoActions.LoadDALIBus:
                case InterfacesEd2.eDoActions.ConnectDALI:
                    return true;
                case InterfacesEd2.eDoActions.SetTransmitterStage:
                case InterfacesEd2.eDoActions.SetTransmitterClampingEnable:
                case InterfacesEd2.eDoActions.SetTransmitterClampingVoltageLevel:
                case InterfacesEd2.eDoActions.SetTriggerOutput:
                    return true;
                // Parameter [0] decides by its exact runtime type. Output targets are automated
                // except MAINS, which follows the mains relay setting; any eInputTarget gives true
                // whatever its value; any other type, or an empty array, gives false.
                case InterfacesEd2.eDoActions.DoMacro:
                    if (action_parameters.Length != 0)
                    {
                        if (action_parameters[0].GetType() == typeof(ProbitConstants.MacroInterface.eOutputTarget))
                        {
                            ProbitConstants.MacroInterface.eOutputTarget output_target = (ProbitConstants.MacroInterface.eOutputTarget)action_parameters[0];
                            switch (output_target)
                            {
                                case ProbitConstants.MacroInterface.eOutputTarget.MAINS:
                                    return m_current_test_system_parameters.MainsConnectRelay.IsAutomatic;
                                case ProbitConstants.MacroInterface.eOutputTarget.BPS:
                                    return true;
                                case ProbitConstants.MacroInterface.eOutputTarget.DALI:
                                    return true;
                                case ProbitConstants.MacroInterface.eOutputTarget.TRANSMITTER:
                                    return true;
                                case ProbitConstants.MacroInterface.eOutputTarget.TR:
                                    return true;
                                case ProbitConstants.MacroInterface.eOutputTarget.DO1:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO2:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO3:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO4:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO5:
                                case ProbitConstants.MacroInterface.eOutputTarget.DO6:
                                    return true;
                                case ProbitConstants.MacroInterface.eOutputTarget.EV0_Feedback:
                                case ProbitConstants.MacroInterface.eOutputTarget.EV1_Feedback:
                                case ProbitConstants.MacroInterface.eOutputTarget.EV2_Feedback:
                                case ProbitConstants.MacroInterface.eOutputTarget.EV3_Feedback:
                                    return true;
                                default:
                                    return false;
                            }
                        }
                        else if (action_parameters[0].GetType() == typeof(ProbitConstants.MacroInterface.eInputTarget))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                default:
                    return false;
            }
        }

        #region Macro handling methods
        /// <summary>
        /// Sends the macro mode to the primary interface in one application session. If the
        /// communication handler or the primary interface is null, it returns false without
        /// contacting anything. Each step runs only if the one before it succeeded: open, queue the
        /// request, start on the PROBIT_MEDIUM queue, wait, then check the result.
        /// </summary>
        public bool SetupMacroMode(ProbitConstants.Probit.Defines.cMacroModeEnums.eMacroMode macro_mode)
        {
            bool success = false;

            if (m_com_handler != null && Primary_PBInterface != null)
            {
                CommunicationHandler.ApplicationSession.cSessionResult cur_session_result = null;
                // The session result starts as null and is passed by ref to both the open call and
                // the request; the same object is waited on and checked after the session starts.
                success = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref cur_session_result);

                if (success)
                    success &= Primary_PBInterface.SetupMacroMode(m_app_id, macro_mode, ref cur_session_result);

                if (success)
                {
                    success = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    // WaitOne blocks the calling thread until the session result is signalled, and
                    // no timeout is given here. Only FINISHED_OK counts as success.
                    if (success) cur_session_result.WaitOne();
                    if (success) success = cur_session_result.GetResult() == eSessionResult.FINISHED_OK;
                }
            }

            return success;
        }

        /// <summary>
        /// Appends a wait entry to the macro and also waits locally, so the step takes about the
        /// same time on both sides. The session pattern is the same as in SetupMacroMode.
        /// </summary>
        public bool AddWaitToMacro(double wait_duration_in_ms, bool create_msg)
        {
            bool success = false;

            if (m_com_handler != null && Primary_PBInterface != null)
            {
                CommunicationHandler.ApplicationSession.cSessionResult cur_session_result = null;
                success = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref cur_session_result);

                // The local wait runs as soon as the open call returns, even if opening the
                // session failed, and before the macro entry is queued.
                Wait(wait_duration_in_ms, true, !create_msg);

                if (success)
                {
                    // The duration is rounded to whole milliseconds, with halves rounded away from
                    // zero, and clamped at 0 before the uint cast: 2.5 gives 3, 10.49 gives 10,
                    // and -1.4 gives -1 and then 0. Convert.ToInt32 throws OverflowException for
                    // values outside the int range.
                    int influx_wait_in_ms = Convert.ToInt32(Math.Round(wait_duration_in_ms, 0, MidpointRounding.AwayFromZero));

                    if (influx_wait_in_ms < 0)
                        influx_wait_in_ms = 0;

                    success &= Primary_PBInterface.AddWaitToMacro(m_app_id, (uint)influx_wait_in_ms, ref cur_session_result);
                }

                if (success)
                {
                    success = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success) cur_session_result.WaitOne();
                    if (success) success = cur_session_result.GetResult() == eSessionResult.FINISHED_OK;
                }
            }

            return success;
        }

        /// <summary>
        /// Appends device data, with a setup duration in milliseconds, to the macro using the same
        /// session pattern. A non-null step_name is sent as a message right after the open call,
        /// whatever that call returned.
        /// </summary>
        public bool AddDeviceDataToMacro(string step_name, ProbitConstants.Probit.Defines.cDeviceData device_data, double setup_duration_in_ms)
        {
            bool success = false;

            if (m_com_handler != null && Primary_PBInterface != null)
            {
                CommunicationHandler.ApplicationSession.cSessionResult cur_session_result = null;
                success = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref cur_session_result);

                if (step_name != null)
                    CreateSendMessage2(step_name);

                if (success)
                {
                    // The same rounding and clamping as in AddWaitToMacro: 0.5 ms gives 1, and any
                    // negative duration ends up as 0.
                    int influx_device_data_setup_duration = Convert.ToInt32(Math.Round(setup_duration_in_ms, 0, MidpointRounding.AwayFromZero));

                    if (influx_device_data_setup_duration < 0)
                        influx_device_data_setup_duration = 0;

                    success &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id, device_data, (uint)influx_device_data_setup_duration, ref cur_session_result);
                }

                if (success)
                {
                    success = m_com_handler.StartApplicationSession (m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    if (success) cur_session_result.WaitOne();
                    if (success) success = cur_session_result.GetResult() == eSessionResult.FINISHED_OK;
                }
            }

            return success;
        }
        #endregion
        #endregion

        #region "Additional interface methods/extensions"

        #region Methods for handling return value of DoActionAsMacro method
        /// <summary>
        /// Returns the last result for DoActionAsMacro and clears it. Return values are not protected against multithreading - but this is not needed in this application.
        /// </summary>
        /// <returns>Returns the last result for DoActionAsMacro</returns>
        private string[] GetLastDoActionExtendedResult()
        {
            string[] res = m_last_action_extended_result;
            // After the read, the field is null, so a second read returns null, which
            // DoActionAsMacro reports as a plain step result.
            m_last_action_extended_result = null;
            return res;
        }

        /// <summary>
        /// Set last result for DoActionAsMacro - are not protected against multithreading - but this is not needed in this application.
        /// </summary>
        /// <param name="last_action_extended_result">Last result for DoActionAsMacro</param>
        private void SetLastDoActionExtendedResult(string[] last_action_extended_result)
        {
            // null is the "no extended result" state that DoActionAsMacro checks for.
            m_last_action_extended_result = last_action_extended_result;
        }

        /// <summary>
        /// Clear return value of DoActionAsMacro - are not protected against multithreading - but this is not needed in this application.
        /// </summary>
        private void ClearLastDoActionExtendedResult()
        {
            SetLastDoActionExtendedResult(null);
        }
        #endregion

        #region Hooks etc.
        /// <summary>
        /// An overload without the trailing flag that forwards it as false; the DoActionAsMacro
        /// calls above call the longer form and pass true.
        /// </summary>
        private bool SetWaveformBPS(double? bps_voltage, double? bps_current_limit, eQool bps_enable, eQool use_normal_snubber, eBoolDefault use_set_delay)
        {
            return SetWaveformBPS(bps_voltage, bps_current_limit, bps_enable, use_normal_snubber, use_set_delay, false);
        }
        #endregion 

        #endregion

        #endregion
    }
}
