namespace GalvoDex.Global.Defines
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
    }
}
