namespace ProbitConstants.DALI
{
    /// <summary>
    /// IEC 62386-202 (device type 1, emergency lighting) commands, numbered as eDALICommand2 numbers
    /// them (0x1000 * (device type + 1) + opcode; DTR0 and ENABLE DEVICE TYPE as the special commands)
    /// so that a cast to eDALICommand2 sends them.
    /// </summary>
    public enum eDALICommand
    {
        DTR0 = 0x1A3,
        ENABLE_DEVICE_TYPE = 0x1C1,
        DTR202_REST = 0x2000 + 224,
        DTR202_INHIBIT = 0x2000 + 225,
        DTR202_RELIGHT_RESET_INHIBIT = 0x2000 + 226,
        DTR202_START_FUNCTION_TEST = 0x2000 + 227,
        DTR202_START_DURATION_TEST = 0x2000 + 228,
        DTR202_STOP_TEST = 0x2000 + 229,
        DTR202_RESET_FUNCTION_TEST_DONE_FLAG = 0x2000 + 230,
        DTR202_RESET_DURATION_TEST_DONE_FLAG = 0x2000 + 231,
        DTR202_RESET_LAMP_TIMER = 0x2000 + 232,
        DTR202_EMERGENCY_LEVEL = 0x2000 + 233,
        DTR202_TEST_DELAY_TIME_HIGH_BYTE = 0x2000 + 234,
        DTR202_TEST_DELAY_TIME_LOW_BYTE = 0x2000 + 235,
        DTR202_FUNCTION_TEST_INTERVAL = 0x2000 + 236,
        DTR202_DURATION_TEST_INTERVAL = 0x2000 + 237,
        DTR202_TEST_EXECUTION_TIMEOUT = 0x2000 + 238,
        DTR202_PROLONG_TIME = 0x2000 + 239,
        DTR202_START_IDENTIFICATION = 0x2000 + 240,
        DTR202_PERFORM_DTR_FUNCTION = 0x2000 + 254,
    }
}
