/*
 * Internal call and callback results share UNKNOWN_ERROR = -1 and OK = 0, so those two compare
 * equal as integers; the transmit states are numbered 0 to 4.
 */
namespace CommunicationHandler.Global.Defines
{
    internal enum eAPICallResult
    {
        UNKNOWN_ERROR = -1,
        OK = 0,
        ERROR = 1
    }

    internal enum eAPICallbackResult
    {
        UNKNOWN_ERROR = -1,
        OK = 0,
        EXECUTION_DENIED = 1,
        TIMEOUT = 2
    }

    internal enum eTransmitStates
    {
        IDLE = 0,
        SEND_NEXT_FUNCTION = 1,
        WAIT_FOR_ANSWER = 2,
        WAKE_UP_APP = 3,
        RETRY = 4
    }
}
