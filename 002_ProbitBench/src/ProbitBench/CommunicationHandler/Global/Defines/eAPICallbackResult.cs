/*
 * Callback outcome codes: OK 0, EXECUTION_DENIED 1, TIMEOUT 2, UNKNOWN_ERROR -1.
 */
namespace ProbitBench.CommunicationHandler.Global.Defines
{
    internal enum eAPICallbackResult 
        : int
    {
        UNKNOWN_ERROR = -1,

        OK = 0,
        EXECUTION_DENIED,
        TIMEOUT
    }
}
