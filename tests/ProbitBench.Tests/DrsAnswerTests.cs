using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using ProbitAPI.Communication;
using ProbitBench.CommunicationHandler;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using Xunit;
using static ProbitAPI.Global.Defines;
using static ProbitConstants.DALI.Constants;

namespace ProbitBench.Tests
{
    public class DrsAnswerTests
    {
        // One TIMING_DATA update as the device sends it: the session on the bus, status byte, bus levels in µs.
        private static void Deliver(cCommunicationHandler com, int session_id, List<cTimingData> levels)
        {
            List<aProbitDataType> data = new List<aProbitDataType>() { new cUChar(0x04) };
            data.AddRange(levels);
            cProbitFrame frame = new cProbitFrame((ushort)cProbitFrame.eProbitAnswerAndUpdate.TIMING_DATA, (ushort)session_id, 0, 0, 0, data);
            typeof(cCommunicationHandler).GetMethod("ProbitUpdateReceiveEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(com, new object[] { eProbitAnswerResult.BROADCASTMSG_OK, new List<object>() { -1, session_id, frame } });
        }

        // A forward frame on the bus (start bit + 16 bits, a 1 is low then high), then idle_after µs high.
        private static void AddFrame(List<cTimingData> levels, ushort frame, int idle_after)
        {
            uint bits = 0x10000u | frame;
            for (int bit = 16; bit >= 0; bit--)
            {
                bool one = ((bits >> bit) & 1) != 0;
                AddLevel(levels, !one, 417);
                AddLevel(levels, one, 417);
            }
            AddLevel(levels, true, idle_after);
        }

        private static void AddLevel(List<cTimingData> levels, bool high, int duration)
        {
            if (levels.Count > 0 && levels[levels.Count - 1].m_high == high)
            {
                duration += levels[levels.Count - 1].m_duration;
                levels.RemoveAt(levels.Count - 1);
            }
            levels.Add(new cTimingData(duration, high));
        }

        [Fact]
        public void Query_sent_twice_on_the_empty_bus_gives_each_waiting_caller_its_no_answer()
        {
            // the program's DRS on the communication handler, a caller's result queue (as the Mediator / sequence wrapper)
            cCommunicationHandler com = new cCommunicationHandler();
            Assert.True(com.m_drs.Init());
            Queue<sDRSResult> results = new Queue<sDRSResult>();
            com.m_drs.AddDRSQueue(results);
            try
            {
                // idle bus, then session 32's frame in two loops (the DRS's send-twice idle), then idle again:
                // the frame detection's frames and 13.5 ms timeouts reach the DRS with the session's app id
                Deliver(com, 0, new List<cTimingData>() { new cTimingData(30000, true) });
                List<cTimingData> loops = new List<cTimingData>();
                AddFrame(loops, 0xFF90, 15618);
                AddFrame(loops, 0xFF90, 834);
                Deliver(com, 32, loops);
                Deliver(com, 0, new List<cTimingData>() { new cTimingData(20000, true) });

                Stopwatch watch = Stopwatch.StartNew();
                while (results.Count < 2 && watch.ElapsedMilliseconds < 3000)
                {
                    Thread.Sleep(10);
                }
                Assert.Equal(2, results.Count);
                foreach (sDRSResult result in results)
                {
                    Assert.NotEqual(eDRSResult.ERROR_NO_FRAME, result.GetResult());
                    Assert.True(result.IsAnswerTimeout());
                    uint frame_value = 0;
                    Assert.True(result.ff.GetData("Frame value", ref frame_value));
                    Assert.Equal(0xFF90u, frame_value);
                }
            }
            finally
            {
                com.m_drs.Uninit();
            }
        }
    }
}
