/*
 * Builds single DALI forward frames and hands them to the Probit interface of the communication
 * handler, either as a buffered session or as a pipe entry. Each frame is packed into one
 * cBitFrameData whose value is the 16-bit address and data word with bit 16 set, sent as 17 bits.
 * The outcome comes back through the caller's cSessionResult reference.
 */
using CommunicationHandler.ApplicationSession.Classes;
using CommunicationHandler.ProbitInterface;
using ProbitAPI;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.List;
using ProbitConstants.Probit.Defines;

namespace CommunicationHandler.DALIInterface
{
    public class cDALIInterface
    {
        cCommunicationHandler m_handler;
        cProbitAPI m_probit;

        internal cDALIInterface(cCommunicationHandler handler, cProbitAPI probit)
        {
            m_handler = handler;
            m_probit = probit;
        }

        public bool SendDALIForwardFrame(byte id, ushort frame, ref cSessionResult result)
        {
            // Fixed timing: by parameter position this uses 416 for te_high and te_low, 50 for
            // rise and fall time and 10000 as minimum timeout, and the call below uses 10000 as
            // minimum idle with one session loop.
            cBitFrameData forward = new cBitFrameData(416, 416, 50, 50, true, sizeof(ushort) * 8 + 1, (ulong)(0x00010000 | frame), 2, false, 10000);

            return (m_handler.m_probit_interface.AddSessionBufferBitFrame(id, true, 10000, 1, cList<cBitFrameData>.CreateList(forward), ref result));
        }

        public bool SendDALIForwardFrame(byte id, byte address, byte data, ushort te_high, ushort te_low, byte rise_time, byte fall_time, ushort min_idle, uint min_timeout, ushort session_loops, ref cSessionResult result)
        {
            // Address goes to the high byte and data to the low byte: address 0xFF with data 0x05
            // gives 0xFF05, sent as value 0x1FF05 over 17 bits.
            ushort frame = (ushort)((address << 8) | data);
            cBitFrameData forward = new cBitFrameData(te_high, te_low, rise_time, fall_time, true, sizeof(ushort) * 8 + 1, (ulong)(0x00010000 | frame), 2, false, min_timeout);

            return (m_handler.m_probit_interface.AddSessionBufferBitFrame(id, true, min_idle, session_loops, cList<cBitFrameData>.CreateList(forward), ref result));
        }


        public bool AddDALIForwardFrame(byte id, bool pipe_clear, bool pipe_start, byte address, byte data, ushort te_high, ushort te_low, byte rise_time, byte fall_time,  ushort min_idle, uint min_timeout, ushort session_loops, ref cSessionResult result)
        {
            ushort frame = (ushort)((address << 8) | data);
            cBitFrameData forward = new cBitFrameData(te_high, te_low, rise_time, fall_time, true, sizeof(ushort)*8 + 1, (ulong)(0x00010000 | frame), 2, false, min_timeout);

            // Unlike the Send overloads this goes to the pipe, with pipe_clear and pipe_start
            // passed through unchanged.
            return (m_handler.m_probit_interface.AddSessionPipeBitFrame(id, pipe_clear, pipe_start, min_idle, session_loops, cList<cBitFrameData>.CreateList(forward), ref result));
        }



    }
}
