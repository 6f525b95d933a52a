using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ProbitAPI.Communication;
using ProbitBench.Bitscope;
using ProbitBench.CommunicationHandler;
using ProbitBench.Sniffer;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.TimeElement;
using Xunit;
using static ProbitAPI.Global.Defines;

namespace ProbitBench.Tests
{
    public class SnifferBitscopeTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        // One TIMING_DATA update as the device sends it: status byte, then bus levels in µs.
        private static void Deliver(cCommunicationHandler com, params cTimingData[] levels)
        {
            List<aProbitDataType> data = new List<aProbitDataType>() { new cUChar(0x04) };
            data.AddRange(levels);
            cProbitFrame frame = new cProbitFrame((ushort)cProbitFrame.eProbitAnswerAndUpdate.TIMING_DATA, 0, 0, 0, 0, data);
            Call(com, "ProbitUpdateReceiveEvent", eProbitAnswerResult.BROADCASTMSG_OK, new List<object>() { -1, 0, frame });
        }

        // A DALI forward frame (start bit + 16 bits, a 1 is low then high) followed by idle.
        private static void DeliverForwardFrame(cCommunicationHandler com, ushort frame)
        {
            List<cTimingData> levels = new List<cTimingData>();
            Action<bool, int> add = (high, duration) =>
            {
                if (levels.Count > 0 && levels[levels.Count - 1].m_high == high)
                {
                    duration += levels[levels.Count - 1].m_duration;
                    levels.RemoveAt(levels.Count - 1);
                }
                levels.Add(new cTimingData(duration, high));
            };
            uint bits = 0x10000u | frame;
            for (int bit = 16; bit >= 0; bit--)
            {
                bool one = ((bits >> bit) & 1) != 0;
                add(!one, 417);
                add(one, 417);
            }
            add(true, 20000);
            Deliver(com, levels.ToArray());
        }

        // Records the forward frames in the Sniffer, then imports its log as File > Import does
        private static cCommunicationHandler RecordAndImport(string dir, cSniffer sniffer, params ushort[] frames)
        {
            // Sniffer options: record without asking, into the temp folder
            cSnifferSetting setting = new cSnifferSetting();
            setting.m_ask_user_for_save_log = false;
            setting.m_log_path = dir;
            string cfg = Path.Combine(dir, "sniffer.cfg");
            setting.StoreSetting(cfg);

            cCommunicationHandler com = new cCommunicationHandler();
            sniffer.Init(com, 16, cfg);

            // Record: the forward frames arrive as bus timings, the frame detection adds them
            Assert.True((bool)Call(sniffer, "StartRecording"));
            Deliver(com, new cTimingData(30000, true));
            foreach (ushort value in frames)
            {
                DeliverForwardFrame(com, value);
            }
            Application.DoEvents();
            Call(sniffer, "StopRecording");
            int max;
            Assert.Equal(frames.Length, sniffer.GetNumberOfLines(out max));

            // File > Import as the main window does it: cleared handler and views, then the log
            com.Clear();
            sniffer.Clear();
            Assert.True(new cProgressWindow().Read(com, Path.Combine(dir, "Sniffer.xml"), 0));
            sniffer.LoadData();
            Assert.Equal(frames.Length, sniffer.GetNumberOfLines(out max));
            return com;
        }

        [Fact]
        public void RecordedLogImportsIntoSnifferAndJumpsToBitscopeFrame()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hT2_sniffer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            dUInt64Notification saved_notification = cGlobalApplication.m_sniffer_time_select_notification;
            try
            {
                // two frames, then values that carry several names: each is named by its own command
                cSniffer sniffer = new cSniffer();
                cCommunicationHandler com = RecordAndImport(dir, sniffer, 0xFF05, 0xFE80, 0x0B06, 0xFF90, 0xFFA0, 0xFF91);
                cBitscope bitscope = new cBitscope();
                bitscope.Init(com, null);
                bitscope.LoadData();

                // Selecting the first line tells its time; the Bitscope holds that frame and bus levels there
                ulong selected = 0;
                cGlobalApplication.m_sniffer_time_select_notification = time => selected = time;
                sniffer.SelectLine(0, false, true);
                Assert.NotEqual(0UL, selected);
                sFrameSegment frame = new sFrameSegment();
                Assert.True(cBitscopeData.GetFrameSegment((long)selected, 1, ref frame));
                Assert.Equal(0xFF05u, frame.frame_data);
                sLevelSegment level = new sLevelSegment();
                Assert.True(cBitscopeData.GetLevelSegment((long)selected, 1, ref level));
                Assert.NotEqual(eLevel.UNKNOWN, level.level);

                // Copy puts the selected line, decoded, on the clipboard
                Call(sniffer, "CopyBtn_Click", null, EventArgs.Empty);
                Assert.Contains("RECALL MAX LEVEL", Clipboard.GetText());
                Call(sniffer, "cSniffer_KeyUp", null, new KeyEventArgs(Keys.A | Keys.Control));
                Call(sniffer, "CopyBtn_Click", null, EventArgs.Empty);
                foreach (string name in new string[] { "RECALL MIN LEVEL", "QUERY STATUS", "QUERY ACTUAL LEVEL", "QUERY CONTROL GEAR PRESENT" })
                {
                    Assert.Contains("\"" + name + "\"", Clipboard.GetText());
                }
            }
            finally
            {
                cGlobalApplication.m_sniffer_time_select_notification = saved_notification;
                Directory.Delete(dir, true);
            }
        }

        // A view widened by ResizeWindow (the control resized), then clicked near its right
        // edge before the resize timer runs: the element lookup stays within its pixels
        [Fact]
        public void WidenedViewFindsNoElementPastItsPixels()
        {
            cBitscopeView view = new cBitscopeView(null, new System.Drawing.Point(0, 0), new System.Drawing.Size(200, 100), 0, 0);
            view.m_level_layer.m_show = true;
            view.ResizeWindow(new System.Drawing.Point(0, 0), new System.Drawing.Size(400, 100));
            cTimeElement element = new cTimeElement();
            eLayer layer = eLayer.NONE;
            view.GetElementAt(390, 50, ref element, ref layer);
            Assert.Equal(eLayer.LEVEL, layer);
        }

        [Fact]
        public void SceneAndGroupCommandsAreNamedWithTheirNumberInBothEditions()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hT2_sniffer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // to A5: go to scene 3, add to group 2, remove from scene 9; read in Ed1, then in Ed2
                cSniffer sniffer = new cSniffer();
                RecordAndImport(dir, sniffer, 0x0B13, 0x0B62, 0x0B59);
                string[][] names = new string[][] { new string[] { "GO TO SCENE 3", "ADD TO GROUP 2", "REMOVE FROM SCENE 9" },
                                                    new string[] { "GOTO SCENE 3", "ADD TO GROUP N 02", "REMOVE FROM SCENE N 09" } };
                for (int edition = 0; edition < 2; edition++)
                {
                    cGlobalProbit.EDITION2_MODE = edition == 1;
                    sniffer.LoadData();
                    Call(sniffer, "cSniffer_KeyUp", null, new KeyEventArgs(Keys.A | Keys.Control));
                    Call(sniffer, "CopyBtn_Click", null, EventArgs.Empty);
                    foreach (string name in names[edition])
                    {
                        Assert.Contains("\"A5\"\t\"" + name + "\"", Clipboard.GetText());
                    }
                    // frames within the bus timings carry no error mark in either edition
                    Assert.DoesNotContain("*", Clipboard.GetText());
                }
            }
            finally
            {
                cGlobalProbit.EDITION2_MODE = true;
                Directory.Delete(dir, true);
            }
        }
    }
}
