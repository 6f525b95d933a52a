/*
 * Result of an API call: OK is 0, ERROR 1, UNKNOWN_ERROR -1.
 */
namespace ProbitBench.CommunicationHandler.Global.Defines
{
    internal enum eAPICallResult 
        : int
    {
        UNKNOWN_ERROR = -1,

        OK = 0,
        ERROR
    }
}
