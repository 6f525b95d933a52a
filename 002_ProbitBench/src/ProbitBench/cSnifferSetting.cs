/*
 * Holds the sniffer view's size, time display, delta-time limit, logging choices and six column
 * widths. It moves them through a cConfigurationHandler2 under the keys in m_parameter_name.
 * LoadSetting reads and StoreSetting writes in the same key order, and only StoreSetting flushes,
 * with WriteCache at the end.
 */
using ProbitBench.Sniffer;
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
    class cSnifferSetting
    {
        /// <summary>
        /// The array is allocated first because LoadDefaultSetting fills it.
        /// </summary>
        public cSnifferSetting()
        {
            m_column_width = new int[6];
            LoadDefaultSetting();
        }

        /// <summary>
        /// Defaults are a 480x320 view, millisecond timestamps ("HH:mm:ss.fff"), delta times
        /// limited to 999999, and logs under SNIFFER_LOG_PATH named "Sniffer".
        /// </summary>
        public void LoadDefaultSetting()
        {
            m_width = 480;
            m_height = 320;
            m_auto_snap_enable = true;
            m_show_time_internal = false ;
            m_show_time_format = "HH:mm:ss.fff";
            m_show_delta_time_limited = true ;
            m_show_delta_time_limit_value = 999999 ;

            m_ask_user_for_save_log = true ;
            m_log_path = cGlobalApplication.SNIFFER_LOG_PATH ;
            m_log_filename = "Sniffer" ;

            // cSniffer.MINIMUM_COLUMN_WIDTH must hold at least six entries, or this loop throws.
            for (int i = 0; i < 6; i++)
                m_column_width[i] = cSniffer.MINIMUM_COLUMN_WIDTH[i];
        }

        /// <summary>
        /// Every key is read even after one fails, because each `ok &amp;= ...` evaluates its right
        /// side. The limit is read as ulong to match its field, and the result is true only if all
        /// sixteen reads succeed.
        /// </summary>
        public bool LoadSetting(string file)
        {
            cConfigurationHandler2 config_handler = new cConfigurationHandler2(file, true);
            bool ok = true;

            ok &= config_handler.ReadVariable<int>(m_parameter_name[0], ref m_width);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[1], ref m_height);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[2], ref m_auto_snap_enable);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[3], ref m_show_time_internal);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[4], ref m_show_time_format);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[5], ref m_show_delta_time_limited);
            ok &= config_handler.ReadVariable<ulong>(m_parameter_name[6], ref m_show_delta_time_limit_value);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[7], ref m_ask_user_for_save_log);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[8], ref m_log_path);
            ok &= config_handler.ReadVariable<string>(m_parameter_name[9], ref m_log_filename);
            // Key 10 is only a prefix, so column 5 is read from "column_width5".
            for (int i = 0; i < 6; i++)
                ok &= config_handler.ReadVariable<int>(m_parameter_name[10] + i.ToString(), ref m_column_width[i]);
            
            return ok;
        }

        /// <summary>
        /// Writes in the same order as LoadSetting, then flushes once. The result is false if any
        /// write or the flush fails.
        /// </summary>
        public bool StoreSetting(string file)
        {
            cConfigurationHandler2 config_handler = new cConfigurationHandler2(file, true);
            bool ok = true;

            ok &= config_handler.WriteVariable(m_parameter_name[0], m_width);
            ok &= config_handler.WriteVariable(m_parameter_name[1], m_height);
            ok &= config_handler.WriteVariable(m_parameter_name[2], m_auto_snap_enable);
            ok &= config_handler.WriteVariable(m_parameter_name[3], m_show_time_internal);
            ok &= config_handler.WriteVariable(m_parameter_name[4], m_show_time_format);
            ok &= config_handler.WriteVariable(m_parameter_name[5], m_show_delta_time_limited);
            ok &= config_handler.WriteVariable(m_parameter_name[6], m_show_delta_time_limit_value);
            ok &= config_handler.WriteVariable(m_parameter_name[7], m_ask_user_for_save_log);
            ok &= config_handler.WriteVariable(m_parameter_name[8], m_log_path);
            ok &= config_handler.WriteVariable(m_parameter_name[9], m_log_filename);
            for (int i = 0; i < 6; i++)
                ok &= config_handler.WriteVariable(m_parameter_name[10] + i.ToString(), m_column_width[i]);

            ok &= config_handler.WriteCache();

            return ok;
        }

        #region Options
			
        public int m_width;
		public int m_height;
        public bool m_auto_snap_enable;
        public bool m_show_time_internal;
        public string m_show_time_format;
        public bool m_show_delta_time_limited;
        public ulong m_show_delta_time_limit_value;

        public bool m_ask_user_for_save_log;
        public string m_log_path;
        public string m_log_filename;

        /// <summary>
        /// This array is shared by all instances, and each position is the index used by both
        /// methods. m_log_filename is stored under "log_name".
        /// </summary>
        private static string[] m_parameter_name = new string[11] { "width",
                                                                    "height",
                                                                    "auto_snap",
                                                                    "show_time_internal",
                                                                    "show_time_format",
                                                                    "show_delta_time_limited",
                                                                    "show_delta_time_limit_value",
                                                                    "ask_for_log",
                                                                    "log_path",
                                                                    "log_name",
                                                                    "column_width"};
        /// <summary>
        /// One entry per sniffer column, matching the loops over indices 0 to 5.
        /// </summary>
        public int[] m_column_width;
        #endregion
    }
}
