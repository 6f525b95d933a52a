using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using ProbitAPI.Communication;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitConstants.Probit.GearsDefines;
using Xunit;
using static ProbitAPI.Global.Defines;

namespace ProbitBench.Tests
{
    public class SessionTests
    {
        private const byte APP_ID = 7;

        // A device answer as the framework hands it to the handler: stream id, frame id (sub id << 8 | app id), frame.
        private static void Answer(cCommunicationHandler com, eProbitAnswerResult result, ushort frame_id)
        {
            cProbitFrame frame = new cProbitFrame((ushort)cProbitFrame.eProbitAnswerAndUpdate.GET_DEVICE_INFORMATION, frame_id, 0, 0, 0, new List<aProbitDataType>());
            typeof(cCommunicationHandler).GetMethod("ProbitAnswerReceiveEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(com, new object[] { result, new List<object>() { 0, (int)frame_id, frame } });
        }

        [Fact]
        public void Single_retry_session_runs_twice_and_only_the_answer_with_its_frame_id_completes_it()
        {
            // the handler's own transmit thread, an application as the program registers it
            cCommunicationHandler com = new cCommunicationHandler();
            Assert.True(com.AddApplication(APP_ID));
            List<ushort> sent = new List<ushort>();
            int api_timeout = 5;
            // an API call as cProbitInterface makes it: a fresh frame id per send, the API's retries and timeout
            dAPIFunction function = (byte id, object[] o, ref ushort frame_id, ref int api_retries, ref int timeout) =>
            {
                frame_id = com.GetNextFrameID(id);
                api_retries = 0;
                timeout = api_timeout;
                lock (sent) { sent.Add(frame_id); }
                return eAPICallResult.OK;
            };
            try
            {
                // no answer: the (0 + 10) x 5 ms window runs out, the session runs once more, then ends in timeout
                cSessionResult result = null;
                Assert.True(com.AddAPIFunctionsToApplicationSession(APP_ID, new List<cAPIFunction>() { new cAPIFunction(function, "GetDeviceInformation", new object[0]) }, eSessionRetries.SINGLE_RETRY, cCommunicationHandler.eSessionQueueType.PROBIT_LOW, ref result));
                Assert.True(result.WaitOne(3000));
                Assert.Equal(eSessionResult.FINISHED_TIMEOUT, result.GetResult());
                Assert.Equal(2, sent.Count);
                Assert.Equal(1, result.GetRetriesOccured());

                // answers: a window long enough to answer by hand (10 x 1 s)
                api_timeout = 1000;
                sent.Clear();
                Assert.True(com.AddAPIFunctionsToApplicationSession(APP_ID, new List<cAPIFunction>() { new cAPIFunction(function, "GetDeviceInformation", new object[0]) }, eSessionRetries.SINGLE_RETRY, cCommunicationHandler.eSessionQueueType.PROBIT_LOW, ref result));
                SpinWait.SpinUntil(() => { lock (sent) { return sent.Count == 1; } }, 3000);
                ushort first = sent[0];
                // another sub id, another app id: ignored
                Answer(com, eProbitAnswerResult.ANSWERMSG_OK, (ushort)(first ^ 0x0100));
                Answer(com, eProbitAnswerResult.ANSWERMSG_OK, (ushort)(first ^ 0x0001));
                Assert.Equal(eSessionResult.IS_RUNNING, result.GetResult());
                // its own frame id with the device's timeout: the session is sent again under a new frame id
                Answer(com, eProbitAnswerResult.TIMEOUT, first);
                SpinWait.SpinUntil(() => { lock (sent) { return sent.Count == 2; } }, 3000);
                Assert.NotEqual(first, sent[1]);
                // the late answer to the first send no longer matches; the answer to the second completes it
                Answer(com, eProbitAnswerResult.ANSWERMSG_OK, first);
                Assert.Equal(eSessionResult.IS_RUNNING, result.GetResult());
                Answer(com, eProbitAnswerResult.ANSWERMSG_OK, sent[1]);
                Assert.True(result.WaitOne(3000));
                Assert.Equal(eSessionResult.FINISHED_OK, result.GetResult());
                Assert.Equal(1, result.GetRetriesOccured());
            }
            finally
            {
                typeof(cCommunicationHandler).GetField("m_transmit_thread_active", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(com, false);
            }
        }

        [Fact]
        public void Gear_value_change_moves_the_handler_clock_to_its_frame_time()
        {
            cCommunicationHandler com = new cCommunicationHandler();
            try
            {
                // a push-pull value change as the device sends it: its time, then the gear number
                cProbitFrame frame = new cProbitFrame((ushort)cProbitFrame.eProbitAnswerAndUpdate.GEAR_DATA_VALUE_CHANGE, 0, 0, 0, 0, new List<aProbitDataType>() { new cULongLong(5000000), new cUChar(0) });
                typeof(cCommunicationHandler).GetMethod("ProbitUpdateReceiveEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(com, new object[] { eProbitAnswerResult.BROADCASTMSG_OK, new List<object>() { -1, (int)APP_ID, frame } });
                Assert.Equal(5000000UL, com.GetCurrentTimestamp());
            }
            finally
            {
                typeof(cCommunicationHandler).GetField("m_transmit_thread_active", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(com, false);
            }
        }
    }
}
