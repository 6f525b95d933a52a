using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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

        internal static Process StartStandIn(string link = LINK)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/ProbitDevice/bin/ProbitDevice.exe")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            Process device = Process.Start(new ProcessStartInfo("mono", Path.Combine(dir, "stubs/ProbitDevice/bin/ProbitDevice.exe") + " " + link) { UseShellExecute = false, RedirectStandardOutput = true });
            device.StandardOutput.ReadLine();   // the link is made
            return device;
        }

        internal static void WaitFor(Func<bool> condition)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 10000)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>The splash screen's Connect: the handler started, the port scan's entry of the link connected.</summary>
        internal static void Connect(string link)
        {
            Assert.True(cGlobalApplication.m_com_handler.Init());
            List<cProbitConnectionInfo> list = new List<cProbitConnectionInfo>();
            cProbitFramework.Probit_GetList(list);
            Assert.True(cProbitFramework.Probit_ConnectToDevice(list.Find(info => info.m_device_comport_name == link)));
        }

        /// <summary>Off the stand-in: the handler stopped, the device interface dropped, the stand-in and its link gone.</summary>
        internal static void Disconnect(Process device, string link)
        {
            cGlobalApplication.m_com_handler.Uninit();
            DropProbitInterface();
            device.Kill();
            device.WaitForExit();
            File.Delete(link);
        }

        /// <summary>
        /// The framework builds its device interface once per process, against the first
        /// communication handler (the program has one); each test here starts its own handler.
        /// </summary>
        internal static void DropProbitInterface()
        {
            typeof(cProbitFramework).GetField("m_probit_interface", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void BenchPowersUpTheDeviceAndItsDaliCommandReachesTheFrameStream()
        {
            Process device = StartStandIn();
            DropProbitInterface();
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

                // a DALI command through the program's DRS shows on the bus frame stream
                cTimeStream frames = cGlobalApplication.m_com_handler.m_timestream_handler.GetStream(1);
                int before = frames.GetLength();
                cSessionResult result = null;
                int num_forward_frames = 0;
                Assert.True(cGlobalApplication.m_com_handler.m_drs.SendCommand(1, eDaliCommand.QUERY_STATUS, null, eAddressType.BROADCAST, null, null, null, ref result, ref num_forward_frames));
                // the empty bus: the forward frame, then the backward frame's time runs out
                WaitFor(() => frames.GetLength() >= before + 3);
                List<object> events = new List<object>();
                for (int i = before; i < frames.GetLength(); i++)
                {
                    cTimeElement element = new cTimeElement();
                    frames.GetElementByZeroIndex(i, ref element);
                    int value;
                    events.Add(element.GetData("Frame value", out value, -1) ? (object)value : element.GetTag());
                }
                Assert.Equal(new List<object>() { eDALIEventTag.ReceiveBegin, 0xFF90, eDALIEventTag.ReceiveTimeout13_5MS }, events);
            }
            finally
            {
                Disconnect(device, LINK);
                cGlobalApplication.m_com_handler = null;
            }
        }
    }
}
