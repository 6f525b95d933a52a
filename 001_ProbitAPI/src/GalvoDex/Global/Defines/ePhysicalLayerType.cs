namespace ProbitAPI.Global
{
    public static partial class Defines
    {
    /// <summary>
    /// Тип физического уровня для связи
    /// </summary>
    public enum ePhysicalLayerType
    {
        /// <summary>
        /// Не определён
        /// </summary>
        UNKNOWN = -1,
        /// <summary>
        /// COM-порт
        /// </summary>
        COMPORT = 0,
        /// <summary>
        /// Bluetooth
        /// </summary>
        BLUETOOTH = 1,
        /// <summary>
        /// Ethernet
        /// </summary>
        ETHERNET = 2,
    }
}
}
