namespace GalvoDex.Global.Defines
{
    /// <summary>
    /// Продукты и программы производства Bravilix
    /// </summary>
    public enum eHardwareDeviceType
    {
        /// <summary>
        /// Неизвестный продукт
        /// </summary>
        BRAVILIX_UNKNOWN = 0,
        /// <summary>
        /// Продукт: Bravilix Lab
        /// </summary>
        BRAVILIX_LAB = 1,
        /// <summary>
        /// Продукт:BraviLix Gears
        /// </summary>
        BRAVILIX_GEARS = 2,
        /// <summary>
        /// Продукт: BraviLix Diagnostic 
        /// </summary>
        BRAVILIX_DIAGNOSTIC = 3,
        /// <summary>
        /// Программа анализа CAN: BraviLix Sniffer 
        /// </summary>
        BRAVILIX_SNIFFER = 4,
        /// <summary>
        /// Продукт: Bravilix Lab 2.0
        /// </summary>
        BRAVILIX_LAB2 = 5,
        /// <summary>
        /// System:  Bravilix Site 
        /// </summary>
        BRAVILIX_SITE = 6,
        /// <summary>
        /// eBravilixPad: BravilixDongle
        /// </summary>
        BRAVILIX_DONGLE = 7
    }
}
