/*
 * Holds the sequences view's size, splitter, time display, logging choices and five column widths,
 * plus four option objects for test system, ED1, ED2 and generic tests. LoadSetting and
 * StoreSetting pass the own fields through one cConfigurationHandler2 under the keys in
 * m_parameter_name. They then hand the same handler to each option object in a fixed order. Only
 * StoreSetting flushes, with one WriteCache after all parts have written. GetOptions hands out
 * copies of the four option objects, not the stored instances.
 */
using ProbitBench.Sequences;
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
    class cSequencesSetting
    {
        /// <summary>
        /// The width array is allocated before LoadDefaultSetting because that method fills it. The
        /// four option objects already exist by then, since field initializers run before the
        /// constructor body.
        /// </summary>
        public cSequencesSetting()
        {
            m_column_width = new int[5];
            LoadDefaultSetting();
        }

        /// <summary>
        /// Defaults are a 480x320 view split at 240, times shown as "HH:mm:ss", and automatic and
        /// manual logs both under SEQUENCES_LOG_PATH with base name "Sequences".
        /// </summary>
        public void LoadDefaultSetting()
        {
            m_width = 480;
            m_height = 320;
            m_split_width = 240 ;
            m_auto_snap_enable = true;
            m_show_time_internal = false ;
            m_show_time_format = "HH:mm:ss";
            m_last_selected_dll_set = "" ;

            m_ask_user_for_save_log = true ;
            m_log_path = cGlobalApplication.SEQUENCES_LOG_PATH ;
            m_log_name = "Sequences" ;
            m_use_timestamp = true ;
            m_create_subfolder = true;
            m_filter_timing_tags = false;
            m_manual_log_path = cGlobalApplication.SEQUENCES_LOG_PATH;
            m_manual_log_name = "Sequences";

            // cSequences.MINIMUM_COLUMN_WIDTH must hold at least five entries, or this loop
            // throws.
            for (int column = 0; column < 5; column++)
                m_column_width[column] = cSequences.MINIMUM_COLUMN_WIDTH[column];

            m_test_system_options.LoadDefaultSetting();
            m_ed1_test_options.LoadDefaultSetting();
            m_ed2_test_options.LoadDefaultSetting();
            m_generic_test_options.LoadDefaultSetting();
        }

        /// <summary>
        /// Each `ok &amp;= ...` evaluates its right side, so every key is still read after one
        /// fails. The result is true only when all own keys, all five columns and all four option
        /// objects load.
        /// </summary>
        public bool LoadSetting(string file)
        {
            cConfigurationHandler2 config_handler = new cConfigurationHandler2(file, true);
            bool ok = true;

            ok &= config_handler.ReadVariable<int>(m_parameter_name[0], ref m_width);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[1], ref m_height);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[2], ref m_split_width);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[3], ref m_auto_snap_enable);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[4], ref m_show_time_internal);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[5], ref m_show_time_format);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[6], ref m_last_selected_dll_set);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[7], ref m_ask_user_for_save_log);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[8], ref m_log_path);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[9], ref m_log_name);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[10], ref m_use_timestamp);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[11], ref m_create_subfolder);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[12], ref m_filter_timing_tags);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[13], ref m_manual_log_path);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[14], ref m_manual_log_name);

            // Key 15 is only a prefix, so column 2 is read from "column_width2".
            for (int column = 0; column < 5; column++)
                ok &= config_handler.ReadVariable<int>(m_parameter_name[15] + column.ToString(), ref m_column_width[column]);

            ok &= m_test_system_options.LoadSetting(config_handler);
            ok &= m_ed1_test_options.LoadSetting(config_handler);
            ok &= m_ed2_test_options.LoadSetting(config_handler);
            ok &= m_generic_test_options.LoadSetting(config_handler);
            return ok;
        }

        /// <summary>
        /// Uses the same key order as LoadSetting. The option objects write into the same handler,
        /// so the single WriteCache at the end flushes their keys too. The result is false if any
        /// write or the flush reports failure.
        /// </summary>
        public bool StoreSetting(string file)
        {

            cConfigurationHandler2 config_handler = new cConfigurationHandler2(file, true);
            bool ok = true;

            ok &= config_handler.WriteVariable(m_parameter_name[0], m_width);
            ok &= config_handler.WriteVariable(m_parameter_name[1], m_height);
            ok &= config_handler.WriteVariable(m_parameter_name[2], m_split_width);
            ok &= config_handler.WriteVariable(m_parameter_name[3], m_auto_snap_enable);
            ok &= config_handler.WriteVariable(m_parameter_name[4], m_show_time_internal);
            ok &= config_handler.WriteVariable(m_parameter_name[5], m_show_time_format);
            ok &= config_handler.WriteVariable(m_parameter_name[6], m_last_selected_dll_set);
            ok &= config_handler.WriteVariable(m_parameter_name[7], m_ask_user_for_save_log);
            ok &= config_handler.WriteVariable(m_parameter_name[8], m_log_path);
            ok &= config_handler.WriteVariable(m_parameter_name[9], m_log_name);
            ok &= config_handler.WriteVariable(m_parameter_name[10], m_use_timestamp);
            ok &= config_handler.WriteVariable(m_parameter_name[11], m_create_subfolder);
            ok &= config_handler.WriteVariable(m_parameter_name[12], m_filter_timing_tags);
            ok &= config_handler.WriteVariable(m_parameter_name[13], m_manual_log_path);
            ok &= config_handler.WriteVariable(m_parameter_name[14], m_manual_log_name);

            for (int column = 0; column < 5; column++)
                ok &= config_handler.WriteVariable(m_parameter_name[15] + column.ToString(), m_column_width[column]);

            ok &= m_test_system_options.StoreSetting(config_handler);
            ok &= m_ed1_test_options.StoreSetting(config_handler);
            ok &= m_ed2_test_options.StoreSetting(config_handler);
            ok &= m_generic_test_options.StoreSetting(config_handler);

            ok &= config_handler.WriteCache();

            return ok;
        }

		#region Options
        
        public int m_width;
        public int m_height;
        public int m_split_width;
        public bool m_auto_snap_enable;
        public bool m_show_time_internal;
        public string m_show_time_format;
        public string m_last_selected_dll_set;

        public bool m_ask_user_for_save_log;
        public string m_log_path;
        public string m_log_name;
        public bool m_use_timestamp;
        public bool m_create_subfolder;
        public bool m_filter_timing_tags;
        public string m_manual_log_path;
        public string m_manual_log_name;

        /// <summary>
        /// This array is shared by all instances. A name's position is the index used in
        /// LoadSetting and StoreSetting, so inserting an entry shifts every later key.
        /// </summary>
        private static string[] m_parameter_name = new string[16] { "width",
                                                                    "height",
                                                                    "split_width",
                                                                    "auto_snap",
                                                                    "show_time_internal",
                                                                    "show_time_format",
                                                                    "last_selected_dll_set",
                                                                    "ask_for_log",
                                                                    "log_path",
                                                                    "log_name",
                                                                    "append_timestamp",
                                                                    "create_subfolder",
                                                                    "filter_timing_tags",
                                                                    "man_log_path",
                                                                    "man_log_name",
                                                                    "column_width" } ;

        /// <summary>
        /// One entry per sequences column, matching the loops over indices 0 to 4.
        /// </summary>
        public int[] m_column_width;

        public cSequencesOptions m_test_system_options = new cSequencesOptions();
        public cSequencesEd1Options m_ed1_test_options = new cSequencesEd1Options();
        public cSequencesEd2Options m_ed2_test_options = new cSequencesEd2Options();
        public cSequencesGenericOptions m_generic_test_options = new cSequencesGenericOptions();

        /// <summary>
        /// Replaces each ref argument with the GetCopy result of the matching stored object. The
        /// incoming values are never read.
        /// </summary>
        public void GetOptions(ref cSequencesOptions test_system_options, ref cSequencesEd1Options ed1_test_options,
            ref cSequencesEd2Options ed2_test_options, ref cSequencesGenericOptions generic_test_options)
		{
            test_system_options = m_test_system_options.GetCopy();
            ed1_test_options = m_ed1_test_options.GetCopy();
            ed2_test_options = m_ed2_test_options.GetCopy();
            generic_test_options = m_generic_test_options.GetCopy();
        }
        
        #endregion
        
    }
}
