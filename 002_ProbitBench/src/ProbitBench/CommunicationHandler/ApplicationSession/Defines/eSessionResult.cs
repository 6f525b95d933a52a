/*
 * Session states and outcomes; OPENED is -1, so WAIT_FOR_START is 0 and each later member counts
 * up by one.
 */
namespace ProbitBench.CommunicationHandler.ApplicationSession.Defines
{
    internal enum eSessionResult
        :int
    {
        OPENED = -1,
        WAIT_FOR_START,
        IS_RUNNING,
        FINISHED_OK,
        FINISHED_EXECUTION_DENIED,
        FINISHED_TIMEOUT,
        FINISHED_NO_VALID_SESSION,
        FINISHED_APICALL_ERROR,
        FINISHED_ERROR,
        FINISHED_UNKNOWN_ERROR
    }
}
