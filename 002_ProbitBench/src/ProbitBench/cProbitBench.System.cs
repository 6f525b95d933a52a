/*
 * Holds the application's settings and fixed values. cSystemSetting moves seven adjustable values
 * between a config file and static fields; five of these fields live in cSystemProperties, next to
 * path, text and window-index constants. LoadDefaultSetting assigns hard-coded values, and
 * LoadSetting reads each key named in m_parameter_name into its field by reference. StoreSetting
 * writes the same fields back and then calls WriteCache. A key's position in m_parameter_name
 * pairs it with one field in both methods, so the array and the two method bodies must change
 * together.
 */
using System;

namespace ProbitBench
{
    public static class cSystemSetting
    {
        /// <summary>
        /// Keys as named in the file. For example, index 3, complex_level, is read into and written
        /// from DESIGN_COMPLEX_LEVEL.
        /// </summary>
        static string[] m_parameter_name = new string[]
        { "use_ex_style", 
          "old_style",
          "fast_glow",
          "complex_level",
          "fast_hover",
          "num_elements",
          "max_num_gears"
        };

        public static void LoadDefaultSetting()
        {
            // These defaults differ from the field initializers in cSystemProperties:
            // FAST_HOVER_ANIMATION becomes true here, and DESIGN_COMPLEX_LEVEL becomes 0 instead
            // of 1.
            cSystemProperties.USE_EX_STYLES = false;
            cSystemProperties.OLD_STYLE_FORM = false;
            cSystemProperties.FAST_GLOW_FADE = true;
            cSystemProperties.DESIGN_COMPLEX_LEVEL = 0;
            cSystemProperties.FAST_HOVER_ANIMATION = true;

            // NUM_TARGET_ELEMENTS and MAX_NUM_GEARS belong to other classes, but they are
            // defaulted, loaded and stored together with the display settings.
            cGlobalProperties.NUM_TARGET_ELEMENTS = 10000000;
            SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS = -1;
        }
        public static Boolean LoadSetting(string file)
        {
            ConfigHandler.cConfigHandler config = new ConfigHandler.cConfigHandler(file, true);
            // &= on Boolean evaluates both sides, so every key is read even after one read fails.
            // The result stays true only when all seven reads return true.
            Boolean result = true;
            result &= config.ReadVariable(m_parameter_name[0], ref cSystemProperties.USE_EX_STYLES);
            result &= config.ReadVariable(m_parameter_name[1], ref cSystemProperties.OLD_STYLE_FORM);
            result &= config.ReadVariable(m_parameter_name[2], ref cSystemProperties.FAST_GLOW_FADE);
            result &= config.ReadVariable(m_parameter_name[3], ref cSystemProperties.DESIGN_COMPLEX_LEVEL);
            result &= config.ReadVariable(m_parameter_name[4], ref cSystemProperties.FAST_HOVER_ANIMATION);
            result &= config.ReadVariable(m_parameter_name[5], ref cGlobalProperties.NUM_TARGET_ELEMENTS);
            result &= config.ReadVariable(m_parameter_name[6], ref SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS);

            // A level of 0 after the reads, whatever its source, is raised to 1. So after
            // LoadSetting the level is never 0, even though LoadDefaultSetting sets 0.
            if (cSystemProperties.DESIGN_COMPLEX_LEVEL == 0) cSystemProperties.DESIGN_COMPLEX_LEVEL = 1;
            return result;
        }
        public static Boolean StoreSetting(string file)
        {
            // The handler is built with the same arguments as in LoadSetting, so both methods work
            // on the same file layout.
            ConfigHandler.cConfigHandler config = new ConfigHandler.cConfigHandler(file, true);
            Boolean result = true;
            result &= config.WriteVariable(m_parameter_name[0], cSystemProperties.USE_EX_STYLES);
            result &= config.WriteVariable(m_parameter_name[1], cSystemProperties.OLD_STYLE_FORM);
            result &= config.WriteVariable(m_parameter_name[2], cSystemProperties.FAST_GLOW_FADE);
            result &= config.WriteVariable(m_parameter_name[3], cSystemProperties.DESIGN_COMPLEX_LEVEL);
            result &= config.WriteVariable(m_parameter_name[4], cSystemProperties.FAST_HOVER_ANIMATION);
            result &= config.WriteVariable(m_parameter_name[5], cGlobalProperties.NUM_TARGET_ELEMENTS);
            result &= config.WriteVariable(m_parameter_name[6], SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS);
            // WriteCache runs even when an earlier write returned false, because & does not
            // short-circuit. For example, a failed complex_level write still lets the later keys
            // and the cache be written, and the method then returns false.
            result &= config.WriteCache();
            return result;
        }
    }

    /// <summary>
    /// The adjustable values here are public static fields rather than properties, which is what
    /// lets LoadSetting pass them by ref.
    /// </summary>
    public static class cSystemProperties
    {
        //Path
        public const string m_probit_bench_path = "\\ProbitBench";
        /// <summary>
        /// Every path starts with a backslash and has no drive or base folder. The config, log and
        /// sub-log folders all sit under \ProbitBench.
        /// </summary>
        public const string m_probit_bench_config_path = "\\ProbitBench\\Config";
        public const string m_probit_bench_log_path = "\\ProbitBench\\Logs";
        public const string m_probit_bench_sniffer_log_path = "\\ProbitBench\\Logs\\Sniffer";
        public const string m_probit_bench_sequences_log_path = "\\ProbitBench\\Logs\\Sequences";
        public const string m_probit_bench_main_log_path = "\\ProbitBench\\Logs\\Main";
        public const string m_probit_bench_system_config_file = "\\ProbitBench\\Config\\system.cfg";
        public const string m_probit_bench_config_file = "\\ProbitBench\\Config\\probitbench.cfg";
        public const string m_probit_bench_manual_control_config_file = "\\ProbitBench\\Config\\manualcontrol.cfg";
        public const string m_probit_bench_navigator_config_file = "\\ProbitBench\\Config\\navigator.cfg";
        public const string m_probit_bench_sniffer_config_file = "\\ProbitBench\\Config\\sniffer.cfg";
        public const string m_probit_bench_bitscope_config_file = "\\ProbitBench\\Config\\bitscope.cfg";
        public const string m_probit_bench_sequences_config_file = "\\ProbitBench\\Config\\sequences.cfg";
        public const string m_probit_bench_simulator_config_file = "\\ProbitBench\\Config\\simulator.cfg";

        public const string m_probit_bench_mediator_config_file = "\\ProbitBench\\Config\\mediator.cfg";
        /// <summary>
        /// Each mediator gear file is named for one command group, matching the six MEDIATOR_*
        /// titles and window indexes below.
        /// </summary>
        public const string m_probit_bench_mediator_gear_address_selection_config_file = "\\ProbitBench\\Config\\mediator_102_address_selection.cfg";
        public const string m_probit_bench_mediator_gear_arc_power_config_file = "\\ProbitBench\\Config\\mediator_102_arc_power.cfg";
        public const string m_probit_bench_mediator_gear_configuration_config_file = "\\ProbitBench\\Config\\mediator_102_configuration.cfg";
        public const string m_probit_bench_mediator_gear_query_config_file = "\\ProbitBench\\Config\\mediator_102_query.cfg";
        public const string m_probit_bench_mediator_gear_special_config_file = "\\ProbitBench\\Config\\mediator_102_special.cfg";
        public const string m_probit_bench_mediator_gear_memory_access_config_file = "\\ProbitBench\\Config\\mediator_102_memory_access.cfg";

        public const string m_probit_bench_falcon_config_file = "\\ProbitBench\\Config\\knx.cfg";
        public const string m_probit_bench_falcon_license_file = "\\ProbitBench\\Config\\falcon_license.txt";


        //const
        public const int MINIMUM_WIDTH = 1024;
        public const int MINIMUM_HEIGHT = 768;
        public const int FIRST_CONNECTION_TIMEOUT = 5000;
        public const int APP_MINIMUM_WIDTH = 640;
        public const int APP_MINIMUM_HEIGHT = 480;

        //General
        public const string MAIN_TITLE = "ProbitBench";
        public const string DEFAULT_RECORD_RAW_EXTENSION = ".xml";
        public const string DEFAULT_RECORD_FILE_NAME = "ProbitBench Log";
        public const string DEFAULT_OPEN_RAW_EXTENSION = ".xml";
        public const string INFO_CAPTION = "Information";
        public const string ERROR_CAPTION = "ProbitBench error";
        public const string INIT_FAILED = "The application initialization failed.";
        public const string CONNECTION_FAILED = "The connection to your Probit device failed.\r\nThe application is starting in offline mode.";
        public const string INVALID_FILE = "Unable to import file or invalid file name / path.";
        public const string INVALID_FILE_CAPTION = "Import error";
        public const string IS_STILL_ONLINE = "You are currently connected to a Probit device.\r\nDo you want to disconnect?";
        public const string IS_STILL_ONLINE_CAPTION = "ProbitBench";

        //System
        public static eSystemState m_current_system_state = eSystemState.UNKNOWN;
        /// <summary>
        /// Resolved once, when the class is first used. SpecialFolder.Personal is the current
        /// user's documents folder on Windows.
        /// </summary>
        public static String m_application_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
        public static Boolean USE_EX_STYLES = false;
        public static Boolean OLD_STYLE_FORM = false;
        public static Boolean FAST_GLOW_FADE = true;
        public static int DESIGN_COMPLEX_LEVEL = 1;
        public static Boolean FAST_HOVER_ANIMATION = false;

        //Info
        public static string SOFTWARE_VERSION_TEXT = "ProbitBench version " + cGlobalApplication.m_program_version;
        public static String m_current_file_imported = "";

        /// <summary>
        /// Static initializers run in textual order, so SOFTWARE_VERSION_TEXT is already built when
        /// these two are assigned; placed above it, they would get an empty version part. Both
        /// produce the same welcome text.
        /// </summary>
        public static string SUPPORTED_TEXT = "Welcome to " + SOFTWARE_VERSION_TEXT;
        public static string NOT_SUPPORTED_TEXT = "Welcome to " + SOFTWARE_VERSION_TEXT;

        /// <summary>
        /// These begin with a space so they can follow a name directly; for example, "Sniffer" +
        /// LAB_ACTIVE gives "Sniffer is active".
        /// </summary>
        public static string LAB_INACTIVE = " is inactive";
        public static string LAB_ACTIVE = " is active"; 
        public static string LAB_BUSY = " is busy";

        public const string GO_ONLINE_TEXT = "Go online";
        public const string GO_OFFLINE_TEXT = "Go offline";
        public const string OFFLINE_STATUS = "Offline";
        public const string SHOW_TEXT = "Show";
        public const string DOCK_TEXT = "Dock to panel";
        public const string UNDOCK_TEXT = "Undock from panel";
        public const string NO_FILE_IMPORTED = "No file imported";

        //Application
        #region App_index
        public const int NUM_APP_WINDOWS = 12;
        /// <summary>
        /// NUM_APP_WINDOWS equals the count of the indexes 0 to 11 below, so adding a window index
        /// means raising it too.
        /// </summary>
        public const int MANUAL = 0;
        public const int NAVIGATOR = 1;
        public const int SNIFFER = 2;
        public const int BITSCOPE = 3;
        public const int SEQUENCES = 4;
        public const int SIMULATOR = 5;
        public const int MEDIATOR_AS = 6;
        public const int MEDIATOR_AP = 7;
        public const int MEDIATOR_C = 8;
        public const int MEDIATOR_Q = 9;
        public const int MEDIATOR_S = 10;
        public const int MEDIATOR_MA = 11;
        #endregion
        //1. Manual control
        public const string MANUAL_CONTROL_TITLE = "Manual control";

        //2. Navigator
        public const string NAVIGAROR_TITLE = "Navigator";

        //3. Sniffer
        public const string SNIFFER_TITLE = "Sniffer";
        public const string DEFAULT_SNIFFER_RECORD_EXTENSION = ".txt";
        public const string DEFAULT_SNIFFER_RECORD_RAW_EXTENSION = ".xml";

        //4. Bitscope
        public const string BITSCOPE_TITLE = "Bitscope";

        //5. Mediator
        public const string MEDIATOR_GEAR_ADDRESS_SELECTION_TITLE = "Address Selection";
        public const string MEDIATOR_GEAR_ARC_POWER_TITLE = "Arc Power Commands";
        public const string MEDIATOR_GEAR_CONFIGURATION_TITLE = "Configuration Commands";
        public const string MEDIATOR_GEAR_QUERY_TITLE = "Query Commands";
        public const string MEDIATOR_GEAR_SPECIAL_TITLE = "Special Commands";
        public const string MEDIATOR_GEAR_MEMORY_ACCESS_TITLE = "Memory Access Commands";

        //6. Seqeunce
        public const string SEQUENCES_TITLE = "Sequences";
        public const string DEFAULT_SEQUENCES_RECORD_RAW_EXTENSION = ".xml";

        //7. Simulator
        public const string SIMULATOR_TITLE = "Simulator";
    }
}
