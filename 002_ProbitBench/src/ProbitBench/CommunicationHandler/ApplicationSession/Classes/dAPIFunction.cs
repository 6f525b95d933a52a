/*
 * Signature for queued API calls; frame id, retries and timeout are ref, so the callee can update
 * them.
 */
using ProbitBench.CommunicationHandler.Global.Defines;

namespace ProbitBench.CommunicationHandler.ApplicationSession.Classes
{
    internal delegate eAPICallResult dAPIFunction(byte id, object[] o, ref ushort frame_id, ref int api_retries, ref int api_timeout);
}
