using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using MeasurementAPI;
using MeasurementAPI.Extech;
using MeasurementAPI.Global.Defines;
using Xunit;

namespace ProbitBench.Tests
{
    public class MeasurementApiTests
    {
        [Fact]
        public void LightMeterReadingIsTakenFromTheStreamedFrame()
        {
            using (cTestPty meter = new cTestPty())
            {
                cMeasurementAPI api = new cMeasurementAPI();
                BlockingCollection<Tuple<eMeasurementAnswerResult, List<object>>> answers = new BlockingCollection<Tuple<eMeasurementAnswerResult, List<object>>>();
                Assert.True(api.Init());
                api.AddAnswerReceiveEvent((result, parameters) => answers.Add(Tuple.Create(result, parameters)));
                api.SetRetries(0);
                Assert.True(api.ConnectToMeasurement(new cMeasurementConnectionInfo(ePhysicalLayerType.COMPORT, eHardwareDeviceType.LE21, meter.m_port_name, false), ""));
                try
                {
                    Tuple<eMeasurementAnswerResult, List<object>> answer;
                    // a frame with an unknown number of decimals is refused
                    Assert.Equal(eMeasurementResult.OK, api.MeasureValue(1));
                    meter.Write(new List<byte>(Encoding.ASCII.GetBytes("\u000241150700012345\r")));
                    Assert.True(answers.TryTake(out answer, 2000));
                    Assert.Equal(eMeasurementAnswerResult.EXECUTION_ERROR, answer.Item1);

                    Assert.Equal(eMeasurementResult.OK, api.MeasureValue(1));
                    meter.Write(new List<byte>(Encoding.ASCII.GetBytes("\u000241150200012345\r")));
                    Assert.True(answers.TryTake(out answer, 2000));
                    Assert.Equal(eMeasurementAnswerResult.ANSWERMSG_OK, answer.Item1);
                    int? channel;
                    string unit;
                    Assert.Equal(123.45, ((cExtechFrame)answer.Item2[2]).GetValue(out channel, out unit));
                    Assert.Equal("lx", unit);
                }
                finally
                {
                    api.Uninit();
                }
            }
        }
    }
}
