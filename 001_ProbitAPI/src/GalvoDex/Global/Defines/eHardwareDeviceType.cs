namespace ProbitAPI.Global
{
    public static partial class Defines
    {
    /// <summary>
    /// Продукты и программы производства Bravilix
    /// </summary>
    public enum eHardwareDeviceType
    {
        /// <summary>
        /// Неизвестный продукт
        /// </summary>
        PROBIT_UNKNOWN = 0,
        /// <summary>
        /// Продукт: Bravilix Lab
        /// </summary>
        PROBIT_LAB = 1,
        /// <summary>
        /// Продукт:BraviLix Gears
        /// </summary>
        PROBIT_GEARS = 2,
        /// <summary>
        /// Продукт: BraviLix Diagnostic 
        /// </summary>
        PROBIT_DIAGNOSTIC = 3,
        /// <summary>
        /// Программа анализа CAN: BraviLix Sniffer 
        /// </summary>
        PROBIT_SNIFFER = 4,
        /// <summary>
        /// Продукт: Bravilix Lab 2.0
        /// </summary>
        PROBIT_LAB2 = 5,
        /// <summary>
        /// System:  Bravilix Site 
        /// </summary>
        PROBIT_SITE = 6,
        /// <summary>
        /// eBravilixPad: BravilixDongle
        /// </summary>
        PROBIT_DONGLE = 7,
        /// <summary>
        /// Names the bench gives to the products above
        /// </summary>
        UNKNOWN = PROBIT_UNKNOWN, NONE = PROBIT_UNKNOWN, Undefined = PROBIT_UNKNOWN,
        LAB = PROBIT_LAB, ANALYZER = PROBIT_LAB, LAB_USB = PROBIT_LAB, Lamp = PROBIT_LAB,
        GEARS = PROBIT_GEARS, SIMULATOR = PROBIT_GEARS, Generator = PROBIT_GEARS,
        DIAGNOSTIC = PROBIT_DIAGNOSTIC, USB = PROBIT_DIAGNOSTIC, DC = PROBIT_DIAGNOSTIC,
        SNIFFER = PROBIT_SNIFFER, Socket = PROBIT_SNIFFER,
        LAB2 = PROBIT_LAB2, ANALYZER2 = PROBIT_LAB2, LAB_PLAYBACK = PROBIT_LAB2, Lamp2 = PROBIT_LAB2,
        SITE = PROBIT_SITE, Site = PROBIT_SITE, PROBIT = PROBIT_SITE, ProbitHalfSizeLogger = PROBIT_SITE,
        DONGLE = PROBIT_DONGLE, PLAYBACK = PROBIT_DONGLE, Dongle = PROBIT_DONGLE,
        /// <summary>
        /// Hardware type read from a device that names none of the products above
        /// </summary>
        INVALID_FEATURE = -1
    }
}
}
