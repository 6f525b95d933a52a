using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ProbitAPI;
using ProbitAPI.Global;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.ProbitFramework;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using Xunit;
using static ProbitConstants.DALI.Constants;

namespace ProbitBench.Tests
{
    /// <summary>
    /// The bench online against the device stand-in (stubs/ProbitDevice, started here on its own
    /// link): the program's connect path cProbitFramework -> cProbitInterface -> 001's cProbitAPI.
    /// Needs root (the link in /dev) and stubs/ptyfix preloaded (LD_PRELOAD), as .ci/run runs.
    /// </summary>
    public class OnlineTests
    {
        private const string LINK = "/dev/ttyUSB61";

        private static Process StartStandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/ProbitDevice/bin/ProbitDevice.exe")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            Process device = Process.Start(new ProcessStartInfo("mono", Path.Combine(dir, "stubs/ProbitDevice/bin/ProbitDevice.exe") + " " + LINK) { UseShellExecute = false, RedirectStandardOutput = true });
            device.StandardOutput.ReadLine();   // the link is made
            return device;
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 3000)
            {
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void BenchPowersUpTheDeviceAndItsDaliCommandReachesTheFrameStream()
        {
            Process device = StartStandIn();
            cGlobalApplication.m_com_handler = new cCommunicationHandler();
            try
            {
                Assert.True(cGlobalApplication.m_com_handler.Init());

                // the splash screen's list: the program's port scan finds the stand-in
                List<cProbitConnectionInfo> list = new List<cProbitConnectionInfo>();
                cProbitFramework.Probit_GetList(list);
                cProbitConnectionInfo probit = list.Find(info => info.m_device_comport_name == LINK);
                Assert.True(probit.IsConnectable);

                // connect: power-up session answered and decoded
                Assert.True(cProbitFramework.Probit_ConnectToDevice(probit));
                Assert.Equal(Defines.eHardwareDeviceType.PROBIT_LAB2, cProbitFramework.cProbitDeviceInformation.m_read_hw_type);
                Assert.Equal("4.15", cProbitFramework.cProbitDeviceInformation.FWVersion);
                Thread.Sleep(1000);
                cTimeStream dbg = cGlobalApplication.m_com_handler.m_timestream_handler.GetStream(4);
                for (int i = 0; i < dbg.GetLength(); i++) { cTimeElement e = new cTimeElement(); int ti = 0; dbg.GetElementByZeroIndex(i, ref ti, ref e); cTimeElement e2 = new cTimeElement(); bool ok2 = dbg.GetElementByTimeIndex(ti, ref e2); Console.WriteLine("DBG " + i + " ti=" + ti + " " + e.m_tag + " byti=" + ok2 + " " + e2.m_tag + ": " + string.Join(", ", (e.m_data ?? new List<ProbitConstants.TimeElement.sData>()).ConvertAll(d => d.m_name + "=" + d.m_data))); }
                { cTimeElement e = new cTimeElement(); dbg.GetElementByTimeIndex(12, ref e); ProbitConstants.Probit.Defines.cDeviceData dd = null; bool got = e.GetData("Param[0][0]", ref dd); Console.WriteLine("DBG2 got=" + got + " valid=" + (dd != null && ProbitConstants.Probit.Defines.cDeviceDataEnums.IsValid(dd)) + " " + (dd == null ? "" : dd.m_data_type.m_category + "/" + dd.m_data_type.m_id + " " + dd.m_values[0].GetType()));
                  try { Console.WriteLine("DBG3 " + cProbitFramework.cProbitDeviceData.UpdateDeviceValues(new List<ProbitConstants.Probit.Defines.cDeviceData>() { dd }) + " " + cProbitFramework.cProbitDeviceData.bps_current_limit); } catch (Exception ex) { Console.WriteLine("DBG3 " + ex); } }
                // the bus current limit the power-up sets after the reset is kept as set
                WaitFor(() => cProbitFramework.cProbitDeviceData.bps_current_limit == 250);
                Assert.Equal(250, cProbitFramework.cProbitDeviceData.bps_current_limit);

                // a DALI command through the program's DRS shows on the bus frame stream
                cTimeStream frames = cGlobalApplication.m_com_handler.m_timestream_handler.GetStream(1);
                int before = frames.GetLength();
                cSessionResult result = null;
                int num_forward_frames = 0;
                Assert.True(cGlobalApplication.m_com_handler.m_drs.SendCommand(1, eDaliCommand.QUERY_STATUS, null, eAddressType.BROADCAST, null, null, null, ref result, ref num_forward_frames));
                // the empty bus: the forward frame, then the backward frame's time runs out
                WaitFor(() => frames.GetLength() >= before + 3);
                List<string> events = new List<string>();
                for (int i = before; i < frames.GetLength(); i++)
                {
                    cTimeElement element = new cTimeElement();
                    frames.GetElementByZeroIndex(i, ref element);
                    int value;
                    events.Add(element.GetTag() + (element.GetData("Frame value", out value, -1) ? ":" + value : ""));
                }
                Assert.Equal(new List<string>() { "ReceiveBegin", "ReceiveEndFrame2:65424", "ReceiveTimeout13_5MS" }, events);
            }
            finally
            {
                cGlobalApplication.m_com_handler.Uninit();
                cGlobalApplication.m_com_handler = null;
                device.Kill();
                device.WaitForExit();
                File.Delete(LINK);
            }
        }
    }
}
