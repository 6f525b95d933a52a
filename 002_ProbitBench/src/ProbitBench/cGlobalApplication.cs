using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SupportLibrary.Delegates;
using ProbitBench.CommunicationHandler;
using ProbitBench.ProbitFramework;

namespace ProbitBench
{
    /// <summary>
    /// Application-wide state of the bench: the host references the main window sets before
    /// m_com_handler.Init(), the system state, the notifications between the tools, the paths and
    /// the user profiles.
    /// </summary>
    internal static class cGlobalApplication
    {
        // host references (set by the main window)
        public static cProbitBenchForm m_main_gui = null;
        public static Form m_probit_bench_form = null;
        public static cCommunicationHandler m_com_handler = null;

        public static bool m_falcon_found = false;

        // version
        public static string m_program_version = Application.ProductVersion;
        public static string m_os_version = Environment.OSVersion.ToString();
        public static string DevelopmentInfo
        {
            get { return "Build " + File.GetLastWriteTime(Application.ExecutablePath).ToString("yyyy-MM-dd"); }
        }

        /// <summary>
        /// Encoding of the written and read log files; the command line option xml_force_encoder
        /// replaces it by windows-1252. No byte order mark: the reader takes text positions as
        /// byte positions of the file.
        /// </summary>
        public static Encoding UsedEncoder = new UTF8Encoding(false);

        // system state
        public static eSystemState m_current_system_state = eSystemState.UNKNOWN;

        // notifications
        public static dStringDataNotification m_import_file_notification = null;
        public static dBoolNotification m_test_running_notification = null;
        public static dUInt64Notification m_sniffer_time_select_notification = null;
        public static dUInt64Notification m_bitscope_time_select_notification = null;
        public static dUInt64Notification m_sequence_time_select_notification = null;
        public static dVoidMethodObjectArray m_sniffer_update_notification = null;
        public static dNotification m_signal_analysis_changed_notification = null;
        public static dNotification m_online_state_changed_notification = null;
        public static dNotification m_probit_device_has_rebooted_notification = null;
        public static dBoolNotification m_probit_bench_go_offline_notification = null;
        public static dNotification m_probit_bench_is_ready_event = null;

        // paths
        public static string m_application_path = new FileInfo(Application.ExecutablePath).DirectoryName;
        public static string m_application_document_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public static string PROBIT_BENCH_LOCAL_CONFIG_PATH = m_application_document_path + "\\ProbitBench\\Config";
        public static string PROBIT_BENCH_LOCAL_LOG_PATH = m_application_document_path + "\\ProbitBench\\Logs";
        public static string SNIFFER_LOG_PATH = PROBIT_BENCH_LOCAL_LOG_PATH + "\\Sniffer";
        public static string SEQUENCES_LOG_PATH = PROBIT_BENCH_LOCAL_LOG_PATH + "\\Sequences";
        public static string NAVIGATOR_LOG_PATH = PROBIT_BENCH_LOCAL_LOG_PATH + "\\Sequences";
        public static string TORVETRA_LOCAL_CONFIG_PATH = PROBIT_BENCH_LOCAL_CONFIG_PATH;

        public static string SYSTEM_CONFIG_FILE = PROBIT_BENCH_LOCAL_CONFIG_PATH + "\\system.cfg";
        public static string PROFILE_CONFIG_FILE = PROBIT_BENCH_LOCAL_CONFIG_PATH + "\\profile.cfg";
        public static string UPDATE_INFORMATION_FILE = PROBIT_BENCH_LOCAL_CONFIG_PATH + "\\update.cfg";
        // The update server of the maker is not known here; the download fails and is caught.
        public const string UPDATE_INFORMATION_URL = "<UPDATE_INFORMATION_URL>";
        public const string UPDATE_INFORMATION_URL_DEBUG = "<UPDATE_INFORMATION_URL_DEBUG>";

        public static string SEQUENCES_DLL_PATH = m_application_path + "\\Sequences";
        public static string SEQUENCES_DLL_ARCHIVE_PATH = m_application_path + "\\Sequences\\Archive";
        public static string MEDIATOR_MACRO_DLL_PATH = m_application_path + "\\Macros";

        /// <summary>
        /// Windows MAX_PATH: longer log file names cannot be created.
        /// </summary>
        public const int MAX_LOG_FILE_PATH_AND_NAME_LENGTH = 260;

        // profile files (names inside the profile folder)
        public const string FALCON_CONFIG_FILE = "knx.cfg";
        public const string FALCON_LICENSE_FILE = "falcon_license.txt";
        private static readonly string[] PROFILE_FILES = new string[]
        {
            "probitbench.cfg", "manualcontrol.cfg", "navigator.cfg", "sniffer.cfg", "bitscope.cfg",
            "sequences.cfg", "simulator.cfg", "mediator.cfg", FALCON_CONFIG_FILE, FALCON_LICENSE_FILE
        };

        /// <summary>
        /// Folder of a profile, created when missing: the default profile ("") lives in the local
        /// config folder, a user profile in its own sub folder of the profile configuration path,
        /// or of the local config folder when no profile configuration path is set.
        /// </summary>
        private static string GetProfileConfigPath(string profile_name)
        {
            string path = PROBIT_BENCH_LOCAL_CONFIG_PATH;
            if (profile_name != null && profile_name != "")
            {
                path = (cGlobalProperties.IsProfileConfigurationPathValid() ? cGlobalProperties.PROFILE_CONFIGURATION_PATH : PROBIT_BENCH_LOCAL_CONFIG_PATH) + "\\" + profile_name;
            }
            if (!Directory.Exists(path))
            {
                try { Directory.CreateDirectory(path); } catch { }
            }
            return path;
        }

        public static List<string> GetProfileConfigFileList(string profile_name)
        {
            string path = GetProfileConfigPath(profile_name);
            List<string> files = new List<string>();
            foreach (string file in PROFILE_FILES)
            {
                files.Add(path + "\\" + file);
            }
            return files;
        }

        public static string GetCurrentProfileName()
        {
            return cGlobalProperties.IsSelectedProfileValid() ? cGlobalProperties.SELECTED_PROFILE : "Default";
        }

        public static string GetCurrentProfileConfigFile(string file)
        {
            return GetProfileConfigPath(cGlobalProperties.IsSelectedProfileValid() ? cGlobalProperties.SELECTED_PROFILE : "") + "\\" + file;
        }

        /// <summary>
        /// Stores the new state; only the step into OFFLINE releases the device and takes the
        /// communication handler offline.
        /// </summary>
        public static void ChangeSystemState(eSystemState state)
        {
            if (m_current_system_state != eSystemState.OFFLINE && state == eSystemState.OFFLINE)
            {
                cProbitFramework.Probit_DisconnectFromDevice();

                if (m_com_handler != null)
                {
                    m_com_handler.GoOffline();
                }
            }

            m_current_system_state = state;
        }

        public static bool IsSystemOnline()
        {
            return (m_current_system_state == eSystemState.ONLINE_INACTIVE || m_current_system_state == eSystemState.ONLINE_ACTIVE);
        }
    }
}
