/*
 * Transmit states, numbered from IDLE = 0 up to RETRY = 4.
 */
using System.Windows.Forms;

namespace ProbitBench.CommunicationHandler.Global.Defines
{
    internal enum eTransmitStates 
        : int
    {
        IDLE = 0,
        SEND_NEXT_FUNCTION,
        WAIT_FOR_ANSWER,
        WAKE_UP_APP,
        RETRY
    }
}
