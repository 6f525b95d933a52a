/*
 * Defines the enumerations for actions, current units, frame kinds and macros used by the
 * interface test sequences. Several groups of members are other spellings used by different
 * sequence sources. A spelling written as an assignment to an earlier member shares that member's
 * numeric value, so parsing either name gives the same value. Members with no explicit value are
 * numbered from zero in declaration order.
 */
namespace InterfacesEd2
{
    /// <summary>
    /// ACTION_NOTIFICATION is 0, so it is the default of an unset eDoActions field. The upper-case
    /// group runs from 0 to 40.
    /// </summary>
    public enum eDoActions
    {
        ACTION_NOTIFICATION,
        USER_ACTION,
        APPLY_ALL_OUTPUTS_CONNECT,
        APPLY_SOME_OUTPUTS_CONNECT,
        APPLY_SHORT_CIRCUIT_TO_ALL_OUTPUTS,
        APPLY_SHORT_CIRCUIT_TO_SOME_OUTPUTS,
        APPLY_BATTERY_CONNECT,
        APPLY_LOAD_TO_DALI_BUS,
        APPLY_TRANSMITTER_CURRENT_OVERSHOOT_CIRCUIT,
        APPLY_EXTERNAL_POWER_SWITCH,
        APPLY_INTERFACE_CONNECT,
        APPLY_INTERFACE_POLARITY_INVERT,
        APPLY_CURRENT_MEASUREMENT_ENABLE,
        APPLY_BPS_ENABLE,
        APPLY_BPS_VOLTAGE_TO_INTERFACE,
        APPLY_BPS_CURRENT_TO_INTERFACE,
        APPLY_BPS_VOLTAGE_AND_CURRENT_TO_INTERFACE,
        APPLY_TRANSMITTER_ENABLE,
        APPLY_TRANSMITTER_VOLTAGE_TO_INTERFACE,
        SET_TRANSMITTER_HIGH_LEVEL_TO_INTERFACE,
        SET_TRANSMITTER_LOW_LEVEL_TO_INTERFACE,
        SET_TRANSMITTER_PULSE_WIDTH_TO_INTERFACE,
        SET_TRANSMITTER_HIGH_PULSE_WIDTH_TO_INTERFACE,
        SET_TRANSMITTER_LOW_PULSE_WIDTH_TO_INTERFACE,
        SET_TRANSMITTER_SLOPES_TO_INTERFACE,
        SET_TRANSMITTER_RISE_SLOPES_TO_INTERFACE,
        SET_TRANSMITTER_FALL_SLOPES_TO_INTERFACE,
        APPLY_TRANSMITTER_CLAMPING_VOLTAGE,
        APPLY_TRANSMITTER_CLAMPING_ENABLE,
        /// <summary>
        /// SET_SOFT_TRIGGER_CONDITION through STOP_ALL_FRAME_DETECT_COMPARES hold the values 29 to
        /// 33. The aliases at the end of this enum reuse exactly these five values.
        /// </summary>
        SET_SOFT_TRIGGER_CONDITION,
        SETUP_EDGE_COUNT_COMPARE_AND_TRIGGER_PULSE,
        SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_TRANSMIT,
        SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME,
        STOP_ALL_FRAME_DETECT_COMPARES,
        APPLY_EXTERNAL_TRIGGER,
        COUPLE_EXTERNAL_TRIGGER_TO_DIGITAL_SWITCH,
        COUPLE_EXTERNAL_TRIGGER_TO_SUPPLY_ON_DUT,
        COUPLE_EXTERNAL_TRIGGER_TO_MAINS_POWER_MONITOR,
        COUPLE_EXTERNAL_TRIGGER_TO_DUT_MAINS_POWER_MONITOR,
        APPLY_SWITCH_MAPPING,
        /// <summary>
        /// MACRO_INTERFACE_ACCESS is 40, and the wrapper names below continue the count at 41
        /// (AdjustCurrent). Inserting a member anywhere above therefore shifts the number of every
        /// later member, which matters wherever these values are stored or compared as integers.
        /// </summary>
        MACRO_INTERFACE_ACCESS,

        // Actions of the bench's sequence wrapper
        AdjustCurrent, AdjustVoltage, AdjustWaveform, AllOutputsConnect, AllOutputsShortCircuit, AllowCurrentMeasurement,
        BatteryConnect, BatteryVoltage, ChangePolarity, ConnectAllOutputs, ConnectBattery, ConnectDALI, ConnectSomeOutputs,
        ConnectTransmitter, ConnectTransmitterCurrentOvershootCircuit, CurrentOvershootLimiterConnect, DALIBusLoad,
        DispatcherPresent, DoMacro, ExternalSupplyFromPBIToDUT, ExternalSupplyOnDUT, InitialOvershoot, LoadDALIBus,
        MainsConnect, MainsPowerOnDUT, OutputCurrentPerformed, SetClampingLevelX, SetSwitchMapping, SetSwitches,
        SetTransmitterClampingEnable, SetTransmitterClampingVoltageLevel, SetTransmitterStage, SetTransmitterStageHigh,
        SetTriggerOutput, SetTriggerOutput_DisableAll, SetTriggerOutput_EnableAll, SetTriggerOutput_LocalTrigger,
        SetWaveform_BPS_AllVariable, SetWaveform_BPS_ConnectOutput, SetWaveform_BPS_Current, SetWaveform_BPS_Voltage,
        SetWaveform_Tr_High, SetWaveform_Tr_Low, SetWaveform_Tr_standard, Setwaveform_Te_FallTime, Setwaveform_Te_High,
        Setwaveform_Te_Low, Setwaveform_Te_RiseFallTime, Setwaveform_Te_RiseTime, ShortCircuitAllOutputs, ShortCircuitSomeOutputs,
        SingleOutputCurrentPerformed, SingleOutputVoltagePerformed, SomeOutputsConnect, SomeOutputsShortCircuit,
        SwitchToDALIAConstVoltage23VapeakOnPBI, SwitchToDALIAConstVoltage24VapeakOnPBI, SwitchToDALIAConstVoltage25VapeakOnPBI,
        SwitchToDALIAConstVoltage26VapeakOnPBI, SwitchToDALIAConstVoltage27VapeakOnPBI, SwitchToDALIAConstVoltage28VapeakOnPBI,
        SwitchToDALIAConstVoltage29VapeakOnPBI, SwitchToDALIAConstVoltage30VapeakOnPBI, SwitchToDALIChopperVoltage23VOnPBI,
        SwitchToDALIWaveformOnPBI, TimeConstantMainsPowERROnDUT, TriggerHighPulsePerformed, Trigger_setTrigerOut, User_Input_OK,
        VericationShortCircuitedChannelVoltagePerfomed, setFrequencyX, yes_no,

        // Actions of the SolleVel sequences
        ACTIONprint, ACTIONsetupFrameDetectCompareBitFrame, ACTIONstopFrameDetectCompares, AC_Apply_BPS_Voltage_And_Current,
        AC_Apply_Transmitter_Low_Voltage, AC_Apply_Transmitter_Pulse_Width, AC_Apply_Transmitter_Slopes, AC_Connect_Interface,
        AC_Enable_BPS, AC_External_Information_for_User, AC_Switch_DUT_Supply, BPS_ON_OFF, BPS_SetVoltageCurrentmA, BUS_POWER,
        BreakPoint, CONNECT_INTERFACE, CONNECT_LAMP, CONNECT_ONE_LAMP, CURRENT, Comment, EnableBPS, EnableBPSSupply,
        EnableExternalPowerSupply, INFO, INTERFACE_STATE, InterfaceConnect, NO_ACTION, OP_Delay_By_User, POWER_STATE, RELAY_SYS,
        SET_BPS, SET_BPS_LIMITED_CURRENT, SET_BPS_LOW_LEVEL, SET_BPS_VOLTAGE, SET_BPS_VOLTAGE_AND_CURRENT, SET_BUS_TRANSMISSION_RATE,
        SET_LOW, SET_PERIOD_TIME, SET_SLOPES, SET_TRIGGER_TIMING, SWITCH_EXT, SetBPSSlopes, SetBPSVoltageAndCurrent, SetBusVoltage,
        SetInterfaceConnection, SetTransmitterHighLowTime, SetTransmitterLowVoltage, SwitchExternalPower,
        TT_ChangeTransmitterLowVoltage, TT_ChangeTransmitterPulseWidth, TT_ChangeTransmitterSlopes, TT_ChangeTransmitterVoltageV, VOLTAGE,

        // Spellings of the bench's sequence wrapper for the same actions
        SetSoftTriggerCondition = SET_SOFT_TRIGGER_CONDITION,
        SetupEdgeCountCompareAndTriggerPulse = SETUP_EDGE_COUNT_COMPARE_AND_TRIGGER_PULSE,
        SetupFrameDetectCompareAndTriggerTransmit = SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_TRANSMIT,
        SetupFrameDetectCompareAndTriggerBitFrame = SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME,
        StopAllFrameDetectCompares = STOP_ALL_FRAME_DETECT_COMPARES
    }

    /// <summary>
    /// mA is 0 and A is 1.
    /// </summary>
    public enum eCurrentUnits
    {
        mA,
        A,
        /// <summary>
        /// milliAmp is an alias of mA, so both names stand for the value 0.
        /// </summary>
        milliAmp = mA
    }
    
    /// <summary>
    /// BACKWARD_FRAME is 0 and FRAMING_ERROR is 5, so default(eFrameType) is BACKWARD_FRAME.
    /// </summary>
    public enum eFrameType
    {
        BACKWARD_FRAME,
        FORWARD_FRAME,
        FORWARD_FRAME_24,
        EVENT_FRAME,
        PROPRIETY_FRAME,
        FRAMING_ERROR,

        // Spellings of the bench's sequence wrapper
        EventForward, EventBackward, Polling, BackwardEventForward,
        /// <summary>
        /// The wrapper spellings EventForward through BackwardEventForward get new values 6 to 9.
        /// Forward and Backward only alias FORWARD_FRAME (1) and BACKWARD_FRAME (0).
        /// </summary>
        Forward = FORWARD_FRAME,
        Backward = BACKWARD_FRAME
    }

    /// <summary>
    /// Member names repeat some names from eDoActions, but the numbers differ:
    /// APPLY_LOAD_TO_DALI_BUS is 0 here and 7 in eDoActions. Converting between the two enums by
    /// casting the integer would pick the wrong member; converting by name keeps them aligned.
    /// </summary>
    public enum eDoActionsAsMacro
    {
        APPLY_LOAD_TO_DALI_BUS,
        APPLY_EXTERNAL_POWER_SWITCH,
        APPLY_INTERFACE_CONNECT,
        APPLY_BPS_ENABLE,
        APPLY_BPS_VOLTAGE_TO_INTERFACE,
        APPLY_BPS_CURRENT_TO_INTERFACE,
        APPLY_BPS_VOLTAGE_AND_CURRENT_TO_INTERFACE,
        APPLY_TRANSMITTER_ENABLE,
        APPLY_TRANSMITTER_VOLTAGE_TO_INTERFACE,
        SET_TRANSMITTER_HIGH_LEVEL_TO_INTERFACE,
        SET_TRANSMITTER_LOW_LEVEL_TO_INTERFACE,
        APPLY_TRANSMITTER_CLAMPING_VOLTAGE,
        APPLY_TRANSMITTER_CLAMPING_ENABLE,
        APPLY_EXTERNAL_TRIGGER,
        APPLY_SWITCH_MAPPING,
        MACRO_INTERFACE_ACCESS,

        // Macros of the bench's sequence wrapper and of the SolleVel sequences
        ConnectDALI, ExternalSupplyOnDUT, LoadDALIBus, MacroInterface, SetCurrentLimitBPS, SetSupply, SetSwitches,
        SetTransmitterClampingEnable, SetTransmitterClampingVoltageLevel, SetTransmitterStage, SetTriggerOutput, SetVoltageBPS,
        SetVoltageTransmitter, SetWaveformBPS, SetWaveformTransmitterHigh, SetWaveformTransmitterLow,
        /// <summary>
        /// BUS_VOLTAGE, CustomerDefined2 and POWER_STATE take 32, 33 and 34. POWER_STATE also
        /// exists in eDoActions under a different number.
        /// </summary>
        BUS_VOLTAGE, CustomerDefined2, POWER_STATE
    }
}
