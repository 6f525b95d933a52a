/*
 * Session results: OPENED is -1 and the two pre-finish states are 0 and 1, so every FINISHED_
 * value is 2 or more and forms one contiguous run.
 */
namespace CommunicationHandler.ApplicationSession.Defines
{
    public enum eSessionResult
    {
        OPENED = -1,

        WAIT_FOR_START = 0,
        IS_RUNNING = 1,

        FINISHED_OK = 2,
        FINISHED_EXECUTION_DENIED = 3,
        FINISHED_TIMEOUT = 4,
        FINISHED_NO_VALID_SESSION = 5,
        FINISHED_APICALL_ERROR = 6,
        FINISHED_ERROR = 7,
        FINISHED_UNKNOWN_ERROR = 8
    }
}
