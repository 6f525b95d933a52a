/*
 * Signature of a callable API step whose frame id and retry count come back by reference.
 */
namespace CommunicationHandler.ApplicationSession.Classes
{
    using CommunicationHandler.Global.Defines;

    internal delegate eAPICallResult dAPIFunction(byte id, object[] o, ref ushort frame_id, ref int api_retries);
}
