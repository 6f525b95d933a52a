namespace ProbitConstants.FileHandling.ioCSV.Defines
{
    /// <summary>
    /// Header of a frame rebuilt from a stored stream: a received DALI frame (FRAME_RECEIVED).
    /// </summary>
    public enum eEvenType
    {
        SD_STREAM = 0x80FC,
    }

    /// <summary>
    /// Frame id parts of a rebuilt frame; they belong to no application.
    /// </summary>
    public enum eAppID
    {
        ANY_APP = 0,
    }

    public enum eSubID
    {
        ANY_SUB_ID = 0,
    }
}
