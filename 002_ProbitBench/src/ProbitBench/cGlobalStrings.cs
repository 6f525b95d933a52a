/*
 * Collects the user-facing strings: window titles, status suffixes, warning texts and their
 * captions. Most are compile-time constants; the rest are static fields, and the version-based
 * titles among them are built once from cGlobalApplication.
 */
using System;

namespace ProbitBench
{
    internal static class cGlobalStrings
    {
        /// <summary>
        /// Static initializers run once when the class is first used, so the version text is fixed
        /// at that point and later changes to m_program_version do not update it.
        /// </summary>
        public static String MAIN_TITLE = "ProbitBench V" + cGlobalApplication.m_program_version;
        public static String SUPPORTED_TEXT = "Welcome to ProbitBench V" + cGlobalApplication.m_program_version + "\r\n" + cGlobalApplication.DevelopmentInfo;
        /// <summary>
        /// Currently built exactly like SUPPORTED_TEXT, so both cases show the same welcome text.
        /// </summary>
        public static String NOT_SUPPORTED_TEXT = "Welcome to ProbitBench V" + cGlobalApplication.m_program_version + "\r\n" + cGlobalApplication.DevelopmentInfo;

        /// <summary>
        /// Suffixes meant to follow a label directly: the plain variants start with a space, while
        /// the _NL variants put the text on a new line instead. The active states are empty, so
        /// nothing is appended.
        /// </summary>
        public static String LAB_INACTIVE = " is off";
        public static String LAB_INACTIVE_NL = "\r\nis off";
        public static String LAB_ACTIVE = "";
        public static String LAB_ACTIVE_NL = "";
        public static String LAB_BUSY = " in use";
        public static String LAB_BUSY_NL = "\r\nin use";

        /// <summary>
        /// Same suffix pattern for the measurement status: empty when available, " in use" when
        /// busy.
        /// </summary>
        public static String MEASUREMENT_AVAILABLE = "";
        public static String MEASUREMENT_BUSY = " in use";

        /// <summary>
        /// Each warning text ends with a yes/no question and is paired with a _CAPTION constant.
        /// Being const, these values are compiled into every place that uses them.
        /// </summary>
        public const String SNIFFER_MODE_WARNING_EXTERNAL_BPS_ALLOWED = "Caution! Please make sure any DUT device with integrated bus power supply is connected with correct polarity to the Probit testers bus terminals.\r\nAlso check the current and voltage settings of the signal parameters for the internal bus power supply of the Probit tester.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
        public const String SNIFFER_MODE_WARNING_EXTERNAL_BPS_FORBIDDEN = "Caution! Please remove any DUT device with integrated bus power supply connected to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
        public const String SNIFFER_MODE_WARNING = "Caution! Please make sure any DUT device is connected correctly to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
        public const String SNIFFER_MODE_WARNING_CAPTION = "Warning";

        /// <summary>
        /// Shown before the DUT power source is switched; like the sniffer warnings, it asks for
        /// confirmation before going on.
        /// </summary>
        public const String DC_MODE_WARNING = "Caution! You will now change the power source of your DUT. Make sure your DUT is suitable to the selected power source. Otherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
        public const String DC_MODE_WARNING_CAPTION = "Warning";

        public const String OFFLINE_STATUS = "Offline";

        /// <summary>
        /// The light and colour warnings offer to fall back to manual measurement when no meter is
        /// found.
        /// </summary>
        public const String LIGHT_MEASUREMENT_WARNING = "Automated light measurement is enabled but no light meter found.\r\n\r\nDo you want to proceed with manual light measurement?";
        public const String LIGHT_MEASUREMENT_WARNING_CAPTION = "Warning";

        public const String COLOUR_MEASUREMENT_WARNING = "Automated colour measurement is enabled but no colour meter found.\r\n\r\nDo you want to proceed with manual colour measurement?";
        public const String COLOUR_MEASUREMENT_WARNING_CAPTION = "Warning";

        /// <summary>
        /// Window titles for the bench's views; as constants they cannot be changed at runtime,
        /// unlike the version-based titles above.
        /// </summary>
        public const String MANUAL_CONTROL_TITLE = "Manual control";
        public const String NAVIGAROR_TITLE = "Navigator";
        public const String SNIFFER_TITLE = "Sniffer";
        public const String BITSCOPE_TITLE = "Bitscope";
        public const String MEDIATOR_ADDRESS_TITLE = "Mediator Address";
        public const String MEDIATOR_DEVELOPER_TITLE = "Mediator Developer";
        public const String MEDIATOR_TOOLBOX_TITLE = "Mediator Toolbox";
        public const String MEDIATOR_MACRO_TITLE = "Mediator Macro";

        /// <summary>
        /// Asks for confirmation before loading toolbox files that came from outside the
        /// application.
        /// </summary>
        public const String TOOLBOX_WARNING = "ProbitBench has found third party files for the Mediator Toolbox.\r\n\r\nPlease note:\r\nBelritec is not liable to any third party files and its behaviour.\r\nYou can use such content on your own risk.\r\nThey may have negative effects to ProbitBench at run time.\r\n\r\nDo you want to load them?";
        public const String TOOLBOX_WARNING_CAPTION = "Warning";
        
        public const String SEQUENCES_TITLE = "Sequences";
        
        public const String DLL_NOT_COMPATIBLE_WARNING = "At least one test sequence file is not compatible.";
        public const String DLL_NOT_COMPATIBLE_WARNING_CAPTION = "Warning";
        /// <summary>
        /// Starts with blank lines so it can be appended after DLL_NOT_COMPATIBLE_WARNING to list
        /// possible causes below the main message.
        /// </summary>
        public const String DLL_NOT_COMPATIBLE_WARNING_FIX_INFO = "\r\n\r\n\r\nPossible reasons:\r\n\r\n1) The files or zip package are downloaded and marked as unsecure.\r\nPlease follow the instructions starting at step 3:\r\nhttps://belritec-engineering.example/legacy/index.php?page=support&menu=42t0s5\r\n\r\n2) The files or zip package are outdated.\r\n\r\n3) The files or zip package are corrupted.\r\n";
        public const String NO_TESTS_SELECTED = "No test sequence selected.\r\n\r\nPlease activate at least one of the check boxes in front of the test sequence names in the selection tree.";
        public const String NO_TESTS_SELECTED_CAPTION = "Notification";
        public const String INCOMPATIBLE_FW_WARNING = "Firmware version of hardware is not compatible.\r\nCorrect functionality is not guaranteed and tests will be arborted.\r\n\r\nPlease update to latest or compatible version of firmware and software.";
        public const String INCOMPATIBLE_FW_WARNING_CAPTION = "Warning";
        /// <summary>
        /// The edition-mode, transmission-parameter, break-on-error and developer-mode warnings
        /// each ask whether the user wants to change a setting so that a registration file can be
        /// created.
        /// </summary>
        public const String EDITION_MODE_WARNING = "At least one test is not compatible with current selected edition mode.\r\n\r\nIMPORTANT: To allow creation of registration file the proper edition mode has to be set in the \"Signal parameters\" box\r\n(e.g. for Ed2 tests Ed2 edition mode needs to be selected).\r\n\r\nDo you want to proceed with current selected edition mode?";
        public const String EDITION_MODE_WARNING_CAPTION = "Warning";
        public const String TRANSMISSION_PARAMETERS_WARNING = "The tests will be conducted with your own transmission parameters.\r\n\r\nIMPORTANT: To allow creation of registration file the default transmission parameters are required.\r\nYou can force default transmission parameters in the options.\r\n\r\nDo you want to set the default transmission parameters for testing now?";
        public const String TRANSMISSION_PARAMETERS_WARNING_CAPTION = "Warning";
        public const String BREAK_ON_ERROR_PARAMETERS_WARNING = "The tests will be conducted with \"break on error\" feature enabled.\r\n\r\nIMPORTANT: To allow creation of registration file the \"break on error\" feature needs to be disabled in the options.\r\n\r\nDo you want to disable the \"break on error\" feature for testing now?";
        public const String BREAK_ON_ERROR_PARAMETERS_WARNING_CAPTION = "Warning";
        public const String DEVELOPER_MODE_PARAMETERS_WARNING = "The tests will be conducted with \"developer mode\" feature enabled.\r\n\r\nIMPORTANT: To allow creation of registration file the \"developer mode\" feature needs to be disabled in the options.\r\n\r\nDo you want to disable the \"developer mode\" feature for testing now?";
        public const String DEVELOPER_MODE_PARAMETERS_WARNING_CAPTION = "Warning";

        public const String SIMULATOR_TITLE = "Simulator";

        /// <summary>
        /// Single Unicode characters used as symbols. DELTA is a constant, while OWN_FRAME is a
        /// static field and can therefore be reassigned at runtime.
        /// </summary>
        public const String DELTA = "∆";

        public static String OWN_FRAME = "↪";
    }
}
