using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ProbitBench.Dialogs;
using ProbitBench.FalconFramework;
using ProbitBench.MeasurementFramework;
using ProbitBench.CommunicationHandler.MeasureInterface;
using MeasurementAPI;
using MeasurementAPI.Global.Defines;
using Xunit;

namespace ProbitBench.Tests
{
    public class KnxMeasurementTests
    {
        private static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void KnxDialogListsConfiguredInterfacesAndTheLicensedConnectionIsRefused()
        {
            string interfaces = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "falcon_interfaces.txt");
            string folder = Path.Combine(Path.GetTempPath(), "knx_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(interfaces, new[] {
                "USB interface;{0a1b2c3d-0000-4000-8000-00000000a001};usb=1;0",
                "no guid;{00000000-0000-0000-0000-000000000000};usb=2;0",
                "Tunnel interface;{0a1b2c3d-0000-4000-8000-00000000a002};tunnel=1;2" });
            File.WriteAllText(Path.Combine(folder, "falcon_license.txt"), "not a licence key\r\n");
            try
            {
                Assert.True(cFalconFramework.Falcon_LoadAssembly());
                Assert.True(cFalconFramework.Falcon_Init(true, Path.Combine(folder, "knx.cfg"), Path.Combine(folder, "falcon_license.txt")));

                using (cCommunicationDialog dialog = new cCommunicationDialog())
                {
                    string listed = null, test_result = null, scanned = null;
                    dialog.Shown += (sender, e) =>
                    {
                        ComboBox box = Field<ComboBox>(dialog, "InterfaceSelectBox");
                        listed = string.Join("|", new object[] { box.Items.Count, box.SelectedIndex, box.Items[1] });
                        box.SelectedIndex = 1;
                        Call(dialog, "InterfaceTestButton_Click");
                        test_result = Field<Button>(dialog, "TestResultButton").Text;
                        Field<TextBox>(dialog, "PhysicalAddressText").Text = "1.1.250";
                        Call(dialog, "PhysicalAddressScan_Click");
                        scanned = Field<TextBox>(dialog, "PhysicalAddressText").Text;
                        Field<TextBox>(dialog, "PhysicalAddressText").Text = "1.1.7";
                        Call(dialog, "OKBtn_Click");
                    };
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());

                    // the entry without a guid is dropped; the first one is preselected without a stored setting
                    Assert.Equal("2|0|" + cFalconFramework.Falcon_GetKNXInterfaces()[1].ToString(), listed);
                    Assert.Equal("failed", test_result);
                    Assert.Equal("", scanned);
                }

                // the chosen interface and address are stored and read back on the next init
                Assert.True(cFalconFramework.Falcon_Init(true, Path.Combine(folder, "knx.cfg"), Path.Combine(folder, "falcon_license.txt")));
                cFalconFramework.cFalconConnectionSetting stored = cFalconFramework.Falcon_GetCurrentConnectionSetting();
                Assert.Equal("Tunnel interface", stored.m_knx_interface_setting.m_name);
                Assert.Equal("1.1.7", stored.m_physical_address);
            }
            finally
            {
                cFalconFramework.Falcon_Uninit(true);
                File.Delete(interfaces);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The program's handler made anew with its measurement interface (the program makes one
        /// for its life; other tests in this process made their own).
        /// </summary>
        private static void InitMeasurement()
        {
            typeof(cMeasurementFramework).GetField("m_measurement_interface", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            cGlobalApplication.m_com_handler = new ProbitBench.CommunicationHandler.cCommunicationHandler();
            Assert.True(cGlobalApplication.m_com_handler.Init());
        }

        [Fact]
        public void LightMeterFoundByTheScanAndItsReadingReachesTheFrameworkAndTheWaitingCaller()
        {
            using (cTestPty meter = new cTestPty("/dev/ttyUSB80"))
            using (ManualResetEvent updated = new ManualResetEvent(false))
            {
                InitMeasurement();
                cMeasurementFramework.Measurement_SetUpdateNotification(() => updated.Set());
                System.Threading.Timer stream = null;
                try
                {
                    // a silent port is no meter: the scan finds nothing to connect, nothing is measured
                    cMeasurementFramework.LightMeasurement_UpdateDeviceList();
                    Assert.False(cMeasurementFramework.LightMeasurement_ConnectToDevice());
                    Assert.False(cMeasurementFramework.LightMeasurement_Measure());

                    // the meter streams a reading of 123.45 lx (two decimals) on its own; the scan (as
                    // the light meter button runs it) finds it, connecting measures once and the reply
                    // is shown as the current value
                    stream = new System.Threading.Timer(o => meter.Write(new List<byte>(Encoding.ASCII.GetBytes("\u000241150200012345\r"))), null, 0, 200);
                    cMeasurementFramework.LightMeasurement_UpdateDeviceList();
                    Assert.True(cMeasurementFramework.LightMeasurement_ConnectToDevice());
                    Assert.True(updated.WaitOne(3000));
                    Assert.Equal(123.45, cMeasurementFramework.CurrentLightValue);

                    // a caller waiting for a reading (as the mediator asks, channel -1) gets it
                    double value = 0;
                    Assert.True(cMeasurementFramework.MeasurementInterface.LightMeasureValueAndWaitForAnswer(cMeasurementFramework.m_app_id, -1, ref value));
                    Assert.Equal(123.45, value);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                    cMeasurementFramework.Measurement_SetUpdateNotification(null);
                    cGlobalApplication.m_com_handler.Uninit();
                    cGlobalApplication.m_com_handler = null;
                }
            }
        }

        [Fact]
        public void LightMeterReadingAfterGoingOfflineAndOnlineAgain()
        {
            using (cTestPty meter = new cTestPty("/dev/ttyUSB81"))
            using (ManualResetEvent updated = new ManualResetEvent(false))
            {
                InitMeasurement();
                cMeasurementFramework.Measurement_SetUpdateNotification(() => updated.Set());
                string frame = "\u000241150200120000\r";
                System.Threading.Timer stream = new System.Threading.Timer(o => meter.Write(new List<byte>(Encoding.ASCII.GetBytes(frame))), null, 0, 200);
                try
                {
                    cMeasurementFramework.LightMeasurement_UpdateDeviceList();
                    Assert.True(cMeasurementFramework.LightMeasurement_ConnectToDevice());
                    Assert.True(updated.WaitOne(3000));
                    Assert.Equal(1200, cMeasurementFramework.CurrentLightValue);

                    // going offline closes the meter; online again, the scan (as the light meter button
                    // runs it while not connected) connects it again and its new reading is shown
                    cGlobalApplication.m_com_handler.GoOffline();
                    cGlobalApplication.m_com_handler.GoOnline();
                    frame = "\u000241150200250000\r";
                    updated.Reset();
                    Assert.False(cMeasurementFramework.LightMeasurement_IsConnected());
                    cMeasurementFramework.LightMeasurement_UpdateDeviceList();
                    Assert.True(cMeasurementFramework.LightMeasurement_ConnectToDevice());
                    Assert.True(updated.WaitOne(3000));
                    Assert.Equal(2500, cMeasurementFramework.CurrentLightValue);
                }
                finally
                {
                    stream.Dispose();
                    cMeasurementFramework.Measurement_SetUpdateNotification(null);
                    cGlobalApplication.m_com_handler.Uninit();
                    cGlobalApplication.m_com_handler = null;
                }
            }
        }

        /// <summary>
        /// Periodic polling measures again after each reading: a change of the meter after the
        /// first polled reading is shown by a later poll.
        /// </summary>
        [Fact]
        public void PeriodicLightPollingGoesOnAfterTheFirstReading()
        {
            using (cTestPty meter = new cTestPty("/dev/ttyUSB82"))
            using (ManualResetEvent updated = new ManualResetEvent(false))
            {
                InitMeasurement();
                cMeasurementFramework.Measurement_SetUpdateNotification(() => updated.Set());
                string frame = "\u000241150200012345\r";
                System.Threading.Timer stream = new System.Threading.Timer(o => meter.Write(new List<byte>(Encoding.ASCII.GetBytes(frame))), null, 0, 200);
                eSystemState state = cGlobalApplication.m_current_system_state;
                try
                {
                    cMeasurementFramework.LightMeasurement_UpdateDeviceList();
                    Assert.True(cMeasurementFramework.LightMeasurement_ConnectToDevice());
                    Assert.True(updated.WaitOne(3000));

                    cGlobalApplication.m_current_system_state = eSystemState.ONLINE_INACTIVE;
                    updated.Reset();
                    Assert.True(cMeasurementFramework.Measurement_StartPeriodicUpdateRequests(500));
                    Assert.True(updated.WaitOne(3000));
                    frame = "\u000241150200250000\r";
                    DateTime end = DateTime.Now.AddSeconds(5);
                    while (cMeasurementFramework.CurrentLightValue != 2500 && DateTime.Now < end)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Equal(2500, cMeasurementFramework.CurrentLightValue);
                }
                finally
                {
                    cMeasurementFramework.Measurement_StopPeriodicUpdateRequests();
                    cGlobalApplication.m_current_system_state = state;
                    stream.Dispose();
                    cMeasurementFramework.Measurement_SetUpdateNotification(null);
                    cGlobalApplication.m_com_handler.Uninit();
                    cGlobalApplication.m_com_handler = null;
                }
            }
        }

        /// <summary>
        /// With the colour meter's library in External\ beside the program and a meter attached, the
        /// splash screen's scan connects it, and its readings reach a waiting caller.
        /// </summary>
        [Fact]
        public void ColourMeterFoundByTheSplashScanIsConnected()
        {
            string program = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_ProbitBench/bin/Debug"));
            string readings = Path.Combine(program, "External", "GOMDBTS256DOTNET.txt");
            string old_directory = Environment.CurrentDirectory;
            File.WriteAllLines(readings, new[] { "serial=25601", "lux=480.5", "x=0.4476", "y=0.4074" });
            Environment.CurrentDirectory = program;
            InitMeasurement();
            try
            {
                Assert.True(cMeasurementFramework.ColoureMeasurement_IsAPIAvailable());
                using (ProbitBench.Splashscreen.cSplashscreen splash = new ProbitBench.Splashscreen.cSplashscreen("", ""))
                {
                    splash.GetType().GetMethod("ScanningThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(splash, null);
                }
                Assert.True(cMeasurementFramework.ColourMeasurement_IsConnected());
                string name = null;
                int? serial = null;
                Assert.True(cMeasurementFramework.ColoureMeasurement_GetInfo(ref name, ref serial));
                Assert.Equal(25601, serial);

                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                Assert.True(cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(cMeasurementFramework.m_app_id, cMeasurementInterface.eColourMeasurementType.XY, true, ref value));
                Assert.Equal(new[] { 0.4476, 0.4074 }, new[] { value.x, value.y });
            }
            finally
            {
                cGlobalApplication.m_com_handler.Uninit();
                cGlobalApplication.m_com_handler = null;
                Environment.CurrentDirectory = old_directory;
                File.Delete(readings);
            }
        }
    }
}
