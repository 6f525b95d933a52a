using ProbitBench.ProbitFramework;

namespace ProbitBench
{
    /// <summary>
    /// Evaluation names the Navigator reads reports with.
    /// </summary>
    internal static class cProbitEnvironment
    {
        internal static class cDALIEvalErrorMessages
        {
            /// <summary>
            /// Index into the device class flags of a report device.
            /// </summary>
            internal enum eDeviceClass
            {
                MULTIPLE = (int)cProbitFramework.cReportFile.eReportDevice_Class.MULTIPLE_DEVICE_CONFLICT_CLASS,
                CERTIFIED = (int)cProbitFramework.cReportFile.eReportDevice_Class.CERTIFIED_CLASS,
            }
        }
    }
}
