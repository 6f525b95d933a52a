/*
 * Moves application-wide display settings and limits, kept in static fields of other classes,
 * between those fields and a configuration file. LoadDefaultSetting assigns built-in values,
 * LoadSetting reads each key into the current field, and StoreSetting writes every key back. Both
 * methods pick keys from the two name arrays by index, so reordering an array changes which field
 * each key maps to. The three priority keys are always written but read back only when the
 * overwrite_important_config flag is set, so cCommandLine.LoadCommandLines must run before
 * LoadSetting for that flag to count.
 */
using SupportLibrary.ConfigurationHandler;
using SupportLibrary.Numbers;

namespace ProbitBench
{
    internal static class cGlobalSetting
    {
        /// <summary>
        /// LoadSetting reads into these same fields, so whatever it does not overwrite keeps the
        /// value assigned here.
        /// </summary>
        public static void LoadDefaultSetting()
        {
            cGlobalProperties.USE_EX_STYLES = false;
            cGlobalProperties.OLD_STYLE_FORM = false;
            cGlobalProperties.FAST_GLOW_FADE = true;
            cGlobalProperties.DESIGN_COMPLEX_LEVEL = 1;
            cGlobalProperties.FAST_HOVER_ANIMATION = true;
            cGlobalProperties.DPI_SCALING_WARNING = true;
            cGlobalProperties.UPDATE_CHECK = true;
            cGlobalProperties.FREE_SPACE_CHECK = true;
            cGlobalProperties.SHOW_WELCOME = true;
            cGlobalProperties.SCAN_FOR_COLOUR = true;
            cGlobalProperties.RESET_DEVICE_ON_POWER_DOWN = false;
            ProbitBench.SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS = -1;
            cGlobalProperties.NUM_TARGET_ELEMENTS = 10000000;
            cGlobalProperties.NUM_SNIFFER_GUI_ELEMENTS = 50000;
            cGlobalProperties.NUM_SEQUENCES_GUI_ELEMENTS = 50000;
        }

		/// <summary>
		/// Key names for the twelve general settings; index i pairs with the i-th ReadVariable and
		/// WriteVariable call in the methods below.
		/// </summary>
		private static string[] m_parameter_name = new string[12] {
			"use_ex_style",
			"old_style",
			"fast_glow",

			"complex_level",

			"fast_hover",
			"dpi_scaling_warning",
			"update_check",
			"free_space_check",
			"show_welcome",

			"scan_for_colour",

			"reset_device_on_power_down",

			"max_num_gears"
		};

		/// <summary>
		/// Keys for the three element counts, kept apart because loading them depends on a
		/// command-line flag.
		/// </summary>
		private static string[] m_parameter_name_priority = new string[3] {
			"num_elements",
			"num_sniffer_elements",
			"num_sequences_elements"
		};

        public static bool LoadSetting(string file) {

            cConfigurationHandler2 configurationHandler = new cConfigurationHandler2(file, true);

            // Results are combined with &=, which does not short-circuit, so every key is
            // attempted and ok ends false if any single read fails.
            bool ok = true;

            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[0], ref cGlobalProperties.USE_EX_STYLES);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[1], ref cGlobalProperties.OLD_STYLE_FORM);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[2], ref cGlobalProperties.FAST_GLOW_FADE);

            ok &= configurationHandler.ReadVariable<int>(m_parameter_name[3], ref cGlobalProperties.DESIGN_COMPLEX_LEVEL);
            if (cGlobalProperties.DESIGN_COMPLEX_LEVEL == 1) {
                cGlobalProperties.DESIGN_COMPLEX_LEVEL = 1;
            }
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[4], ref cGlobalProperties.FAST_HOVER_ANIMATION);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[5], ref cGlobalProperties.DPI_SCALING_WARNING);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[6], ref cGlobalProperties.UPDATE_CHECK);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[7], ref cGlobalProperties.FREE_SPACE_CHECK);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[8], ref cGlobalProperties.SHOW_WELCOME);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[9], ref cGlobalProperties.SCAN_FOR_COLOUR);
            ok &= configurationHandler.ReadVariable<bool>(m_parameter_name[10], ref cGlobalProperties.RESET_DEVICE_ON_POWER_DOWN);
            ok &= configurationHandler.ReadVariable<int>(m_parameter_name[11], ref ProbitBench.SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS);

			// MAX_NUM_GEARS is passed to cNumbers.Clip with 80 and -1 right after it is read, so
			// the value from the file is limited by those two bounds before anything else uses it.
			cNumbers.Clip(ref ProbitBench.SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS, 80, -1);

			// Without overwrite_important_config the element counts in the file are not read, and
			// the values the fields already hold stay in effect.
			if (cCommandLine.m_probitbench_overwrite_important_config) {
				ok &= configurationHandler.ReadVariable<int>(m_parameter_name_priority[0], ref cGlobalProperties.NUM_TARGET_ELEMENTS);
				ok &= configurationHandler.ReadVariable<int>(m_parameter_name_priority[1], ref cGlobalProperties.NUM_SNIFFER_GUI_ELEMENTS);
				ok &= configurationHandler.ReadVariable<int>(m_parameter_name_priority[2], ref cGlobalProperties.NUM_SEQUENCES_GUI_ELEMENTS);
			}

			return ok;
        }
        /// <summary>
        /// Writes all fifteen keys, including the three priority counts whatever the command-line
        /// flag says, then calls WriteCache; its result joins ok like the others, so false means at
        /// least one step failed.
        /// </summary>
        public static bool StoreSetting(string file)
        {
            bool ok = true;

            cConfigurationHandler2 configurationHandler = new cConfigurationHandler2(file, true);

            ok &= configurationHandler.WriteVariable(m_parameter_name[0], cGlobalProperties.USE_EX_STYLES);
            ok &= configurationHandler.WriteVariable(m_parameter_name[1], cGlobalProperties.OLD_STYLE_FORM);
            ok &= configurationHandler.WriteVariable(m_parameter_name[2], cGlobalProperties.FAST_GLOW_FADE);
            ok &= configurationHandler.WriteVariable(m_parameter_name[3], cGlobalProperties.DESIGN_COMPLEX_LEVEL);
            ok &= configurationHandler.WriteVariable(m_parameter_name[4], cGlobalProperties.FAST_HOVER_ANIMATION);
            ok &= configurationHandler.WriteVariable(m_parameter_name[5], cGlobalProperties.DPI_SCALING_WARNING);
            ok &= configurationHandler.WriteVariable(m_parameter_name[6], cGlobalProperties.UPDATE_CHECK);
            ok &= configurationHandler.WriteVariable(m_parameter_name[7], cGlobalProperties.FREE_SPACE_CHECK);
            ok &= configurationHandler.WriteVariable(m_parameter_name[8], cGlobalProperties.SHOW_WELCOME);
            ok &= configurationHandler.WriteVariable(m_parameter_name[9], cGlobalProperties.SCAN_FOR_COLOUR);
            ok &= configurationHandler.WriteVariable(m_parameter_name[10], cGlobalProperties.RESET_DEVICE_ON_POWER_DOWN);
            ok &= configurationHandler.WriteVariable(m_parameter_name[11], ProbitBench.SimulatorFramework.cSimulatorFramework.MAX_NUM_GEARS);

			ok &= configurationHandler.WriteVariable(m_parameter_name_priority[0], cGlobalProperties.NUM_TARGET_ELEMENTS);
			ok &= configurationHandler.WriteVariable(m_parameter_name_priority[1], cGlobalProperties.NUM_SNIFFER_GUI_ELEMENTS);
			ok &= configurationHandler.WriteVariable(m_parameter_name_priority[2], cGlobalProperties.NUM_SEQUENCES_GUI_ELEMENTS);

			ok &= configurationHandler.WriteCache();

            return ok;
        }
    }
}
