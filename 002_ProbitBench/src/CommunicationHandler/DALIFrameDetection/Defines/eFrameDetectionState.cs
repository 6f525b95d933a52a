/*
 * Detection states with implicit values 0 to 7 in declaration order, so reordering changes their
 * numbers.
 */
namespace CommunicationHandler.DALIFrameDetection.Defines
{
    internal enum eFrameDetectionState
    {
        WAIT_FOR_SHORTAGE = 0,
        WAIT_FOR_IDLE,

        START_LO,
        START_HI,

        LOG_1_LO,
        LOG_1_HI,

        LOG_0_HI,
        LOG_0_LO
    }
}
