using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PelvoLia.TriStateTreeView;
using ProbitAPI;
using ProbitBench.CommunicationHandler;
using ProbitBench.Navigator;
using ProbitBench.ProbitFramework;
using ProbitBench.Sequences;
using ProbitConstants.DALI.Constants2;
using Xunit;

namespace ProbitBench.Tests
{
    public class SequencesTests
    {
        // SolleVel's build output (010_SolleVel writes it there; the solution build makes it)
        private static readonly string SEQUENCES_PATH = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_ProbitBench/bin/Debug/Sequences"));
        private const string LINK = "/dev/ttyUSB63";

        [Fact]
        public void LoaderFindsSolleVelInformationRootAndOptions()
        {
            cGlobalApplication.SEQUENCES_DLL_PATH = SEQUENCES_PATH;
            cGlobalApplication.SEQUENCES_DLL_ARCHIVE_PATH = Path.Combine(SEQUENCES_PATH, "Archive");
            using (cSequences sequences = new cSequences())
            {
                cSequences.cDLLTestset testset = Assert.Single(cSequences.m_dll_testsets);
                Assert.Equal("SolleVel.dll", testset.m_dll_file_name);
                Assert.Equal("BRANELOR Developer", testset.m_dll_name);
                Assert.StartsWith("0.7.", testset.m_dll_version);
                Assert.NotEmpty(testset.m_dll_test_tree.child_nodes);
                Assert.NotNull(testset.m_generic_options);
            }
        }

        /// <summary>
        /// A file that hashes but is no managed assembly (e.g. a native library beside the plug-ins)
        /// is refused by the loader, not thrown at its caller.
        /// </summary>
        [Fact]
        public void LoaderRefusesAFileThatIsNoAssembly()
        {
            string file = Path.Combine(Path.GetTempPath(), "native_" + Guid.NewGuid().ToString("N") + ".dll");
            File.WriteAllBytes(file, new byte[] { 0x7F, 0x45, 0x4C, 0x46, 2, 1, 1, 0 });
            try
            {
                Assert.False(new cSequences.cDLLTestset().LoadDLL(file, false));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A per-test log whose result name cannot be taken (its folder is missing): closing it
        /// reports the failed rename, so the run does not sign a log under a name that is not there.
        /// </summary>
        [Fact]
        public void ClosingALogReportsAFailedRename()
        {
            string dir = Path.Combine(Path.GetTempPath(), "closing_log_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var streams = new ProbitBench.CommunicationHandler.TimeStreamHandler.cTimeStreamHandler();
                string name = Path.Combine(dir, "Run 0001 9.3.1.xml");
                Assert.True(streams.OpenFilestream(48, name, true, null));
                string final_name = Path.Combine(dir, "missing", "Run 0001 9.3.1 passed.xml");
                Assert.False(streams.CloseFilestream(48, ref final_name, 1000));
                Assert.True(File.Exists(name));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// C.1.1 (C Bit Layer, 1 Receiver Bit Timing Limits) as the loader builds it from SolleVel
        /// counts the phases of the DTR0 frame its modification checks send (0xA3AA: start bit and
        /// 16 bits, 23 phases), one modified frame per phase.
        /// </summary>
        [Fact]
        public void BitTimingLimitsTestCountsThePhasesOfTheModifiedDTR0Frame()
        {
            cGlobalApplication.SEQUENCES_DLL_PATH = SEQUENCES_PATH;
            cGlobalApplication.SEQUENCES_DLL_ARCHIVE_PATH = Path.Combine(SEQUENCES_PATH, "Archive");
            using (cSequences sequences = new cSequences())
            {
                cSequences.cDLLTestset testset = Assert.Single(cSequences.m_dll_testsets);
                Type general = testset.m_dll_assembly.GetType("SolleVel.Testsequences.BitLayer.cGeneralSubTestsequences");
                general.GetField("current_test_sequence").SetValue(null, testset.m_dll_test_tree.GetTreeNode(new int[] { 1, 1, 3, 1, 1 }).content[0]);
                Assert.Equal(23, general.GetMethod("GetNumberOfTotalPhases", new Type[] { typeof(cCommandElement2) }).Invoke(null, new object[] { new cCommandElement2(eDALICommand2.Power, 170) }));
            }
        }

        /// <summary>
        /// SolleVel's RoundUp gives the next whole number above its input, as RoundDown gives the
        /// one below: 5.3 and 5.0 give 6, -5.3 gives -5; null stays null.
        /// </summary>
        [Fact]
        public void RoundUpGivesTheNextWholeNumberAbove()
        {
            cGlobalApplication.SEQUENCES_DLL_PATH = SEQUENCES_PATH;
            cGlobalApplication.SEQUENCES_DLL_ARCHIVE_PATH = Path.Combine(SEQUENCES_PATH, "Archive");
            using (cSequences sequences = new cSequences())
            {
                Type basic = Assert.Single(cSequences.m_dll_testsets).m_dll_assembly.GetType("SolleVel.Testsequences.Prerequisites.cBasicFunctions");
                MethodInfo round_up = basic.GetMethod("RoundUp", new Type[] { typeof(double) });
                MethodInfo round_up_nullable = basic.GetMethod("RoundUp", new Type[] { typeof(double?) });
                Assert.Equal(new double[] { 6, 6, -5 }, new double[] { 5.3, 5.0, -5.3 }.Select(v => (double)round_up.Invoke(null, new object[] { v })));
                Assert.Equal(new double?[] { 6, 6, -5, null }, new double?[] { 5.3, 5.0, -5.3, null }.Select(v => (double?)round_up_nullable.Invoke(null, new object[] { v })));
            }
        }

        /// <summary>
        /// Online against the device stand-in (root, stubs/ptyfix preloaded, as .ci/run runs): the
        /// ticked preamble runs through the automatic start, the running notification goes on and
        /// off, and the test's own log is written with its result in the name and signed; Navigator's
        /// Verify content reads its test set. SolleVel does not list a Probit Lab2 as compatible
        /// hardware; on a ProbitLab with the Probit interface the steps run (the operator answers
        /// questions No and confirms prompts) and the bus is empty: the broadcast QUERY CONTROL GEAR
        /// PRESENT goes out unanswered and the preamble fails. The profile keeps the default DALI
        /// interface type. The simplified preamble gives the gear short address 0 and queries it
        /// there: QUERY DEVICE TYPE to A0 (0x0199).
        /// </summary>
        [Theory]
        [InlineData("lab2", 1, "Preamble", "incompatible hardware", false, "0xFF91")]
        [InlineData("lab", 1, "Preamble", "failed", true, "0xFF91")]
        [InlineData("lab", 2, "Simplified preamble for single logical unit DUT", "failed", true, "0x0199")]
        public void TickedSolleVelTestRunsOnlineAndWritesItsLog(string hardware, int chapter, string name, string result, bool steps_executed, string frame)
        {
            string dir = Path.Combine(Path.GetTempPath(), "hT3_sequences_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process device = OnlineTests.StartStandIn(LINK + " " + hardware);
            OnlineTests.DropProbitInterface();
            cGlobalApplication.m_com_handler = new cCommunicationHandler();
            string log_path = cGlobalApplication.SEQUENCES_LOG_PATH;
            List<int> prompt_threads = new List<int>();
            try
            {
                OnlineTests.Connect(LINK);

                // tick e.g. "1 Preamble" (A Prerequisites) as the user does
                List<bool> running = RunTickedOnline(dir, "1", prompt_threads, tree =>
                {
                    TreeNode preamble = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[chapter - 1];
                    Assert.Equal(chapter + " " + name, preamble.Text);
                    tree.SetChecked(preamble, cTriStateTreeView.eCheckState.Checked);
                });
                Assert.Equal(new List<bool>() { true, false }, running);
                Assert.Equal(steps_executed, prompt_threads.Count > 0);
                Assert.All(prompt_threads, thread => Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread));
                string log = Assert.Single(Directory.GetFiles(dir, "*.xml", SearchOption.AllDirectories));
                Assert.EndsWith(" Sequences 0001 Control gear " + chapter + " " + result + ".xml", log);
                Assert.Contains("<DATA name=\"Name\" type=\"System.String\" value=\"" + name + "\" />", File.ReadAllText(log));
                Assert.Equal(steps_executed, File.ReadAllText(log).Contains("<DATA name=\"Frame name\" type=\"System.String\" value=\"" + frame + "\" />"));

                // the log's signature beside it; Navigator > Verify content on it finds its test set
                Assert.True(File.Exists(log + ".signature"));
                using (cVerifyDialog verify = new cVerifyDialog(new List<string>() { log }, dir))
                {
                    verify.Show();
                    cTriStateTreeView sets = (cTriStateTreeView)typeof(cVerifyDialog).GetField("DUTTestSetTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(verify);
                    TreeNode set = Assert.Single(sets.Nodes.Cast<TreeNode>());
                    Assert.Contains(name, Assert.Single(set.Nodes.Cast<TreeNode>()).Text);
                }
            }
            finally
            {
                cCommandLine.LoadCommandLines(new string[0]);
                cGlobalApplication.SEQUENCES_LOG_PATH = log_path;
                cGlobalApplication.m_test_running_notification = null;
                OnlineTests.Disconnect(device, LINK);
                cGlobalApplication.m_com_handler = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// D.1.2 (D Inter Frame, 1 Transmitter Backward Frame Settling Time) after the simplified
        /// preamble, online against the stand-in with its gear: the first answer value is loaded
        /// into DTR2 (0xC500) before QUERY CONTENT DTR2 goes to A0 (0x019D), and no command fails to
        /// execute. The stand-in's gear does not answer that query, so the test halts there, failed.
        /// </summary>
        [Fact]
        public void InterFrameSettlingTimeLoadsTheAnswerValueIntoDTR2BeforeItsQuery()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hT3_sequences_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process device = OnlineTests.StartStandIn(LINK + " lab gear");
            OnlineTests.DropProbitInterface();
            cGlobalApplication.m_com_handler = new cCommunicationHandler();
            string log_path = cGlobalApplication.SEQUENCES_LOG_PATH;
            try
            {
                OnlineTests.Connect(LINK);
                List<bool> running = RunTickedOnline(dir, "3", new List<int>(), tree =>
                {
                    tree.SetChecked(tree.Nodes[0].Nodes[0].Nodes[0].Nodes[1], cTriStateTreeView.eCheckState.Checked);
                    tree.SetChecked(tree.Nodes[0].Nodes[0].Nodes[3].Nodes[0].Nodes[1], cTriStateTreeView.eCheckState.Checked);
                });
                Assert.Equal(new List<bool>() { true, false }, running);
                string log = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "*.xml", SearchOption.AllDirectories), file => file.EndsWith(" Sequences 0002 Control gear 1.2 failed.xml")));
                Assert.True(log.IndexOf("value=\"0xC500\"") >= 0 && log.IndexOf("value=\"0xC500\"") < log.IndexOf("value=\"0x019D\""));
                Assert.DoesNotContain("Executing command(s) ok?", log);
            }
            finally
            {
                cCommandLine.LoadCommandLines(new string[0]);
                cGlobalApplication.SEQUENCES_LOG_PATH = log_path;
                cGlobalApplication.m_test_running_notification = null;
                OnlineTests.Disconnect(device, LINK);
                cGlobalApplication.m_com_handler = null;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Runs the tests that tick ticks in the Sequences tree, online through the automatic start, and
        /// returns the running notifications; each prompt's thread goes into prompt_threads.
        /// </summary>
        private static List<bool> RunTickedOnline(string dir, string value, List<int> prompt_threads, Action<cTriStateTreeView> tick)
        {
            List<bool> running = new List<bool>();
            // the profile's settings: SolleVel selected, logs into dir without asking
            cGlobalApplication.SEQUENCES_DLL_PATH = SEQUENCES_PATH;
            cGlobalApplication.SEQUENCES_LOG_PATH = dir;
            // hosted in a window of this (UI) thread, as the main window hosts it
            using (Form window = new Form())
            using (cSequences sequences = new cSequences())
            {
                window.Controls.Add(sequences);
                window.Show();
                cSequencesSetting setting = new cSequencesSetting();
                setting.m_last_selected_dll_set = "BRANELOR Developer 0.7.0.0";
                setting.m_ask_user_for_save_log = false;
                setting.StoreSetting(Path.Combine(dir, "sequences.cfg"));
                sequences.Init(cGlobalApplication.m_com_handler, 48, Path.Combine(dir, "sequences.cfg"));
                sequences.SetUsability(true);
                sequences.SetOnline(eSystemState.ONLINE_ACTIVE, true);

                tick((cTriStateTreeView)typeof(cSequences).GetField("TestsequencesTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sequences));

                cCommandLine.LoadCommandLines(new string[] { "start_selected_tests" });
                cGlobalApplication.m_test_running_notification = state => running.Add(state);
                // the operator: a question is answered No, any other prompt confirmed, a value asked for is value;
                // each prompt is a window of the UI thread (Mono's forms are not safe on the test's thread)
                System.Threading.Timer operator_hand = new System.Threading.Timer(state =>
                {
                    foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()).Where(form => form != window))
                    {
                        form.BeginInvoke((MethodInvoker)(() =>
                        {
                            prompt_threads.Add(Thread.CurrentThread.ManagedThreadId);
                            foreach (TextBox text_box in form.Controls.OfType<TextBox>().Where(text_box => text_box.Text == ""))
                            {
                                text_box.Text = value;
                            }
                            (form.Controls.OfType<Button>().FirstOrDefault(button => button.Text.Replace("&", "") == "No") ?? (Button)form.AcceptButton)?.PerformClick();
                        }));
                    }
                }, null, 500, 500);
                typeof(cSequences).GetMethod("ProbitBenchReadyCallback", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sequences, null);
                Stopwatch clock = Stopwatch.StartNew();
                while (running.Count < 2 && clock.ElapsedMilliseconds < 120000)
                {
                    Application.DoEvents();
                }
                operator_hand.Dispose();
                // as seen before Uninit, which notifies once more
                List<bool> seen = new List<bool>(running);
                sequences.Uninit(false);
                return seen;
            }
        }
    }
}
