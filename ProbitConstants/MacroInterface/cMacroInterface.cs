using ProbitConstants.DALI.Constants2;
using System;
using System.Collections.Generic;

namespace ProbitConstants.MacroInterface
{
    /// <summary>
    /// Outputs of the bench a macro can set (SetOutput).
    /// </summary>
    public enum eOutputTarget
    {
        BPS = 0,
        BPS_STAGE_CURRENT_LIMIT = 1,
        BPS_STAGE_SELECT = 2,
        BPS_STAGE_VOLTAGE_LEVEL = 3,
        CLAMPING_MODE_ENABLE = 4,
        CLAMPING_TRANSMITTER_VOLTAGE_LEVEL = 5,
        DALI = 6,
        DALI_TERMINAL_DUT_CONNECT = 7,
        DALI_TERMINAL_POLARITY_INVERT = 8,
        DIGITAL_OUT_HEL_1 = 9,
        DIGITAL_OUT_HEL_2 = 10,
        DIGITAL_OUT_HEL_3 = 11,
        DIGITAL_OUT_HEL_4 = 12,
        DIGITAL_OUT_ROE_1 = 13,
        DIGITAL_OUT_ROE_2 = 14,
        DIGITAL_OUT_ROE_3 = 15,
        DIGITAL_OUT_ROE_4 = 16,
        DIGITAL_OUT_ROE_5 = 17,
        DIGITAL_OUT_ROE_6 = 18,
        DO1 = 19,
        DO2 = 20,
        DO3 = 21,
        DO4 = 22,
        DO5 = 23,
        DO6 = 24,
        DSS_ConnectBatteryEnable = 25,
        DSS_DALIBusEnable = 26,
        DSS_DUTSupplyEnable = 27,
        DSS_OptoOut1 = 28,
        DSS_OptoOut2 = 29,
        DSS_OptoOut3 = 30,
        DSS_OptoOut4 = 31,
        DSS_PolarityChange = 32,
        DSS_SwitchRow1_Column1 = 33,
        DSS_SwitchRow1_Column2 = 34,
        DSS_SwitchRow1_Column3 = 35,
        DSS_SwitchRow1_Column4 = 36,
        DSS_SwitchRow1_Column5 = 37,
        DSS_SwitchRow1_Column6 = 38,
        DSS_WaveformGenerator_Output = 39,
        EV0_Feedback = 40,
        EV1_Feedback = 41,
        EV2_Feedback = 42,
        EV3_Feedback = 43,
        EXTERNAL_TRIGGER = 44,
        GEAR_PROPERTIES = 45,
        MAINS = 46,
        RESET_SERVICE = 47,
        SUPPLY_ON_DUT = 48,
        TR = 49,
        TRANSMITTER = 50,
        TRANSMITTER_FALL_TIME = 51,
        TRANSMITTER_HIGH_LEVEL = 52,
        TRANSMITTER_LOW_LEVEL = 53,
        TRANSMITTER_RISE_TIME = 54,
        TRANSMITTER_TE_HIGH_LENGTH = 55,
        TRANSMITTER_TE_LOW_LENGTH = 56,
        TRANSMITTER_VOLTAGE_LEVEL = 57,
    }

    /// <summary>
    /// Inputs of the bench a macro can read (GetInput).
    /// </summary>
    public enum eInputTarget
    {
        AIN_1 = 0,
        AIN_2 = 1,
        AIN_3 = 2,
        AIN_4 = 3,
        COLOUR_FLICKER_MEASUREMENT = 4,
        COLOUR_PHOTOPIC_MEASUREMENT = 5,
        COLOUR_REFERENCING_STATUS = 6,
        COLOUR_TC_MEASUREMENT = 7,
        COLOUR_X_Y_MEASUREMENT = 8,
        DIGITAL_IN_1 = 9,
        DIGITAL_IN_2 = 10,
        DIGITAL_IN_3 = 11,
        DIGITAL_IN_4 = 12,
        DIGITAL_IN_5 = 13,
        DIGITAL_IN_6 = 14,
        DIGITAL_IN_7 = 15,
        DIGITAL_IN_8 = 16,
        GEAR_FUNCTION = 17,
        LIGHT_METER = 18,
        SCOPE = 19,
    }

    public enum eMacroResult
    {
        NOT_STARTED = 0,
        SUCCESS = 1,
        TIMEOUT = 2,
        FRAMING_ERROR = 3,
        UNDEFINED_ERROR = 4,
    }

    /// <summary>
    /// Outcome of a macro that waited for its answer, with the answer value.
    /// </summary>
    public class cMacroResult
    {
        public eMacroResult m_result = eMacroResult.NOT_STARTED;
        public int m_answer_value;
    }

    public delegate void dMacroCallback(Object parameter);

    /// <summary>
    /// What a macro control may ask of the host.
    /// </summary>
    public interface iMacro
    {
        Boolean SendMacro(List<cCommandElementBase> macro);
    }

    /// <summary>
    /// The sniffer of the host, handed to a macro control.
    /// </summary>
    public interface iSniffer
    {
    }
}
