using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PelvoLia.TabPanel;
using Xunit;

namespace ProbitBench.Tests
{
    public class StartupTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Starts the main window as Program.Main does, with auto_connect_comport=offline and the
        /// settings in a temp folder. Returns whether the EULA was shown (and accepted) and the
        /// tab order once the form is up.
        /// </summary>
        private static bool Start(out cProbitBenchForm form)
        {
            bool eula_shown = false;
            Timer accept = new Timer();
            accept.Interval = 50;
            accept.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is cEULA)
                    {
                        eula_shown = true;
                        open.DialogResult = DialogResult.OK;
                        break;
                    }
                }
            };
            accept.Start();
            form = new cProbitBenchForm();
            form.Show();
            accept.Stop();
            return eula_shown;
        }

        /// <summary>
        /// First start: EULA, offline with every tool as a tab and the Navigator in front. The
        /// Sniffer is undocked and docked again (its tab moves to the end), File ▸ Quit saves the
        /// settings, and the next start shows no EULA and keeps the tab order.
        /// </summary>
        [Fact]
        public void OfflineStart_ShowsEveryTool_AndQuitKeepsTheLayoutForTheNextStart()
        {
            string home = Path.Combine(Path.GetTempPath(), "hT1_start_" + Guid.NewGuid().ToString("N"));
            string old_path = cSystemProperties.m_application_path;
            string old_config = cGlobalApplication.PROBIT_BENCH_LOCAL_CONFIG_PATH;
            string old_profile = cGlobalApplication.PROFILE_CONFIG_FILE;
            cSystemProperties.m_application_path = home;
            cGlobalApplication.PROBIT_BENCH_LOCAL_CONFIG_PATH = home + "\\ProbitBench\\Config";
            cGlobalApplication.PROFILE_CONFIG_FILE = home + "\\ProbitBench\\Config\\profile.cfg";
            cCommandLine.LoadCommandLines(new[] { "auto_connect_comport=offline" });
            cProbitBenchForm form = null;
            try
            {
                Assert.True(Start(out form));
                Assert.Equal(eSystemState.OFFLINE, cGlobalApplication.m_current_system_state);
                cTabPanel tabs = Field<cTabPanel>(form, "TabPanel");
                Assert.Equal(new List<int> { 1, 4, 5, 2, 3, 6, 7, 8, 9, 10, 11 }, tabs.GetTabOrderList());
                Assert.Equal(0, tabs.ActiveTab);

                ToolStripMenuItem sniffer_item = Field<ToolStripMenuItem>(form, "ShowSnifferMenuItem");
                sniffer_item.PerformClick();
                Assert.Equal("Dock to panel", sniffer_item.Text);
                sniffer_item.PerformClick();
                form.Close();
                form = null;
                Assert.Contains("win_tab10=2", File.ReadAllText(Path.Combine(home, "ProbitBench/Config/probitbench.cfg")));
                Assert.True(File.Exists(Path.Combine(home, "ProbitBench/Config/sniffer.cfg")));

                Assert.False(Start(out form));
                Assert.Equal(eSystemState.OFFLINE, cGlobalApplication.m_current_system_state);
                Assert.Equal(new List<int> { 1, 4, 5, 3, 6, 7, 8, 9, 10, 11, 2 }, Field<cTabPanel>(form, "TabPanel").GetTabOrderList());
            }
            finally
            {
                if (form != null)
                    form.Close();
                cCommandLine.LoadCommandLines(null);
                cSystemProperties.m_application_path = old_path;
                cGlobalApplication.PROBIT_BENCH_LOCAL_CONFIG_PATH = old_config;
                cGlobalApplication.PROFILE_CONFIG_FILE = old_profile;
                if (Directory.Exists(home))
                    Directory.Delete(home, true);
            }
        }

        /// <summary>
        /// Splash screen profiles: LabA is created, the bench starts with it and Quit stores its
        /// tool settings in LabA's own folder; Duplicate LabA to LabB copies them there and leaves
        /// the bench's probitbench.cfg whole.
        /// </summary>
        [Fact]
        public void CreatedProfile_KeepsItsSettingsApart_AndDuplicateCopiesThem()
        {
            string home = Path.Combine(Path.GetTempPath(), "h15_profile_" + Guid.NewGuid().ToString("N"));
            string config = home + "/ProbitBench/Config/";
            string old_path = cSystemProperties.m_application_path;
            string old_config = cGlobalApplication.PROBIT_BENCH_LOCAL_CONFIG_PATH;
            string old_profile = cGlobalApplication.PROFILE_CONFIG_FILE;
            cSystemProperties.m_application_path = home;
            cGlobalApplication.PROBIT_BENCH_LOCAL_CONFIG_PATH = home + "\\ProbitBench\\Config";
            cGlobalApplication.PROFILE_CONFIG_FILE = home + "\\ProbitBench\\Config\\profile.cfg";
            Directory.CreateDirectory(config);
            string name = null;
            Timer answer = new Timer();
            answer.Interval = 50;
            answer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Text == "Create profile" || open.Text == "Duplicate profile")
                    {
                        foreach (Control control in open.Controls)
                            if (control is TextBox)
                                control.Text = name;
                        open.DialogResult = DialogResult.OK;
                        break;
                    }
                }
            };
            cProbitBenchForm form = null;
            try
            {
                Action<string, string> profile = (handler, new_name) =>
                {
                    name = new_name;
                    using (Splashscreen.cSplashscreen splash = new Splashscreen.cSplashscreen("", ""))
                    {
                        typeof(Splashscreen.cSplashscreen).GetMethod("LoadAndUpdateProfileList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(splash, null);
                        answer.Start();
                        typeof(Splashscreen.cSplashscreen).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(splash, new object[] { null, EventArgs.Empty });
                        answer.Stop();
                    }
                };
                profile("CreateProfileBtn_Click", "LabA");
                cCommandLine.LoadCommandLines(new[] { "auto_connect_comport=offline", "preselect_profile=LabA" });
                Start(out form);
                Assert.Equal("LabA", cGlobalApplication.GetCurrentProfileName());
                form.Close();
                form = null;
                Assert.True(File.Exists(config + "LabA/sniffer.cfg"));
                Assert.False(File.Exists(config + "sniffer.cfg"));

                string bench = File.ReadAllText(config + "probitbench.cfg");
                Assert.NotEqual("", bench);
                profile("DuplicateProfileBtn_Click", "LabB");
                Assert.Equal(File.ReadAllText(config + "LabA/sniffer.cfg"), File.ReadAllText(config + "LabB/sniffer.cfg"));
                Assert.Equal(bench, File.ReadAllText(config + "probitbench.cfg"));
            }
            finally
            {
                if (form != null)
                    form.Close();
                cCommandLine.LoadCommandLines(null);
                cProfileSetting.LoadDefaultSetting();
                cGlobalProperties.SELECTED_PROFILE = "";
                cSystemProperties.m_application_path = old_path;
                cGlobalApplication.PROBIT_BENCH_LOCAL_CONFIG_PATH = old_config;
                cGlobalApplication.PROFILE_CONFIG_FILE = old_profile;
                if (Directory.Exists(home))
                    Directory.Delete(home, true);
            }
        }

        /// <summary>
        /// Each parse starts from the defaults: an option of an earlier command line is gone.
        /// </summary>
        [Fact]
        public void CommandLine_TakesValuesAndForgetsTheOptionsOfAnEarlierParse()
        {
            cCommandLine.LoadCommandLines(new[] { "auto_connect_comport=/dev/ttyUSB0", "preselect_profile=Lab", "3rd_party_exception_message", "unknown" });
            Assert.Equal("/dev/ttyUSB0", cCommandLine.m_probitbench_auto_connect_comport);
            Assert.Equal("Lab", cCommandLine.m_probitbench_preselect_profile);
            Assert.True(cCommandLine.m_mediator_third_party_exception_message);
            Assert.Equal(3, cCommandLine.GetLoadedCommandLineArguments().Length);

            cCommandLine.LoadCommandLines(new[] { "auto_connect_comport=offline" });
            Assert.Equal("offline", cCommandLine.m_probitbench_auto_connect_comport);
            Assert.Null(cCommandLine.m_probitbench_preselect_profile);
            Assert.False(cCommandLine.m_mediator_third_party_exception_message);
            cCommandLine.LoadCommandLines(null);
        }
    }
}
