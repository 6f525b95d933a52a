namespace ProbitConstants
{
    /// <summary>
    /// Packet index and checksum placeholders of a rebuilt frame (both are set when the frame is
    /// made valid).
    /// </summary>
    public enum eProbitDeviceAddress
    {
        DEVICE_ANY = 0,
    }
}
