/*
 * Turns the program's argument strings into static option fields that other parts of the program
 * read directly. LoadCommandLines stores the array and calls ResetCommandLineOptions so every
 * option returns to its default. It then tests each non-null argument against a fixed set of exact
 * names and name= prefixes, setting the matching field. Each argument that is recognised, and
 * whose numeric value parses where one is needed, is also recorded in a list that
 * GetLoadedCommandLineArguments hands back as an array. Arguments are handled in order, so a later
 * argument overwrites what an earlier one set for the same field.
 */
using System.Collections.Generic;
using System.Text;

namespace ProbitBench {
	/// <summary>
	/// All state is static and process-wide; the public fields keep their last loaded values until
	/// the next LoadCommandLines or ResetCommandLineOptions call.
	/// </summary>
	internal static class cCommandLine {

		#region "local variables"

		/// <summary>
		/// Last array passed to LoadCommandLines, kept as given; ResetCommandLineOptions does not
		/// touch it.
		/// </summary>
		private static string[] m_command_line_args = null;
		/// <summary>
		/// Arguments that took effect, in the order met; an argument given twice appears twice.
		/// Emptied by ResetCommandLineOptions.
		/// </summary>
		private static List<string> m_used_command_line_args = new List<string>();

		// command_line variable for BENCH
		public static string m_probitbench_auto_connect_comport = null;
		/// <summary>
		/// Holds the argument with every occurrence of preselect_profile= removed, so
		/// preselect_profile=Lab gives Lab; an argument of just the prefix gives an empty string,
		/// not null.
		/// </summary>
		public static string m_probitbench_preselect_profile = null;
		public static bool m_probitbench_debug_url = false;
		public static bool m_probitbench_drs_log = false;
		public static bool m_probitbench_debug_data_log = false;
		public static bool m_probitbench_allow_debug_data_handling = false;
		public static bool m_probitbench_allow_small_size = false;
		public static bool m_probitbench_overwrite_important_config = false;
		public static bool m_probitbench_no_connection_mode = false;
		public static bool m_probitbench_no_second_interface = false;

		// command_line variable for SEQUENCES
		public static bool m_sequences_no_report_incompatible_dlls = false;
		public static bool m_sequences_load_incompatible_dlls = false;			// unused
		public static string m_sequence_dll_option = null;						// unused
		public static bool m_sequences_disable_halt_mechanism = false;			// unused
		public static int m_sequence_external_power_up_delay = 0;				// unused
		public static bool m_sequences_allow_incompatible_firmware = false;		// unused
		public static bool m_sequences_enable_sequences_in_offline_mode = false;	// unused
		/// <summary>
		/// Null until a select= file yields a non-empty line; several select= arguments append to
		/// the same list.
		/// </summary>
		public static List<string> m_sequences_selected_tests = null;
		public static bool m_sequences_start_selected_tests = false;
		public static bool m_sequences_restore_default = false;
		public static bool m_sequences_close_after_testing = false;
		public static bool m_sequence_keep_states_after_test = false;
		public static bool m_sequence_enable_log_filter_options = false;
		public static bool m_sequence_disable_check_file_path_name_length = false;
		/// <summary>
		/// Scaling fields hold the number given on the command line divided by 100, or null when it
		/// is absent or does not parse.
		/// </summary>
		public static float? m_sequence_scaling = null;
		public static float? m_sniffer_scaling = null;
		public static bool m_bitscope_show_time_events = false;
		
		// command_line variable for NAVIGATOR
		public static bool m_navigator_verification_dll_name_only = false;	// unused
		public static bool m_navigator_verification_dll_name_and_version_only = false;	// unused
		public static bool m_navigator_show_extended_info = false;
		/// <summary>
		/// Taken as a raw integer from report_type=; null when absent or not a valid Int32.
		/// </summary>
		public static int? m_navigator_report_type = null;
		public static float? m_navigator_scaling = null;
		/// <summary>
		/// Defaults to true; the only argument touching it, no_load_database_from_internet, turns
		/// it off.
		/// </summary>
		public static bool m_navigator_load_database_from_internet = true;
		public static bool m_navigator_allow_loading_invalid_scans = false;
		public static bool m_navigator_allow_save_all_scans_debugging_input = false;
		public static bool m_navigator_show_device_log_end_date_time = false;
		public static bool m_navigator_show_device_log_system_events = false;

		// command_line variable for MEDIATOR
		public static bool? m_mediator_trust_third_party_files = null;
		public static bool m_mediator_third_party_exception_message = false;
		public static bool m_mediator_enable_expert_tools = false;

		// command_line variable for SIMULATOR
		public static bool m_simulator_skip_read_in_at_start = false;
		public static string m_simulator_load_configuration = null;
		public static bool m_simulator_close_after_load_configuration = false;
		public static float? m_simulator_scaling = null;

		// command_line variable for XML
		public static ulong? m_xml_node_min_search_size = null;
        public static bool m_xml_force_encoder = false;             // forces windows-1252 encoding
        public static bool m_xml_old_file_creation = false;         // unused
        public static bool m_xml_index_position = false;
        public static bool m_xml_disable_full_harmonizer = false;

		#endregion

		/// <summary>
		/// Restores every option field to the initial value of its declaration and empties the
		/// record of used arguments; a field left out of this list would keep a value from an
		/// earlier load.
		/// </summary>
		public static void ResetCommandLineOptions() {

			m_used_command_line_args.Clear();

			// reset all
			m_probitbench_auto_connect_comport = null;
			m_probitbench_preselect_profile = null;
			m_probitbench_debug_url = false;
			m_probitbench_drs_log = false;
			m_probitbench_debug_data_log = false;
			m_probitbench_allow_debug_data_handling = false;
			m_probitbench_allow_small_size = false;
			m_probitbench_overwrite_important_config = false;
			m_probitbench_no_connection_mode = false;
			m_probitbench_no_second_interface = false;

			m_sequences_no_report_incompatible_dlls = false;
			m_sequences_load_incompatible_dlls = false;
			m_sequence_dll_option = null;
			m_sequences_disable_halt_mechanism = false;
			m_sequence_external_power_up_delay = 0;
			m_sequences_allow_incompatible_firmware = false;
			m_sequences_enable_sequences_in_offline_mode = false;
			m_sequences_selected_tests = null;
			m_sequences_start_selected_tests = false;
			m_sequences_restore_default = false;
			m_sequences_close_after_testing = false;
			m_sequence_keep_states_after_test = false;
			m_sequence_enable_log_filter_options = false;
			m_sequence_disable_check_file_path_name_length = false;
			m_sequence_scaling = null;
			m_sniffer_scaling = null;
			m_bitscope_show_time_events = false;

			m_navigator_verification_dll_name_only = false;
			m_navigator_verification_dll_name_and_version_only = false;
			m_navigator_show_extended_info = false;
			m_navigator_report_type = null;
			m_navigator_scaling = null;
			// Reset to true, not false, matching its declaration.
			m_navigator_load_database_from_internet = true;
			m_navigator_allow_loading_invalid_scans = false;
			m_navigator_allow_save_all_scans_debugging_input = false;
			m_navigator_show_device_log_end_date_time = false;
			m_navigator_show_device_log_system_events = false;

			m_mediator_trust_third_party_files = null;
			m_mediator_third_party_exception_message = false;
			m_mediator_enable_expert_tools = false;

			m_simulator_skip_read_in_at_start = false;
			m_simulator_load_configuration = null;
			m_simulator_close_after_load_configuration = false;
			m_simulator_scaling = null;

			m_xml_node_min_search_size = null;
			m_xml_force_encoder = false;
			m_xml_old_file_creation = false;
			m_xml_index_position = false;
			m_xml_disable_full_harmonizer = false;
		}

		/// <summary>
		/// Parses args into the option fields. A null array or null entries leave the defaults from
		/// the reset in place. Each argument is tested against every known name without stopping at
		/// the first match, but no two names or prefixes overlap, so at most one block acts on a
		/// given argument.
		/// </summary>
		public static void LoadCommandLines(string[] args) {

			m_command_line_args = args;
			// The reset runs after the array is stored but before parsing, so options from a
			// previous call never carry over.
			ResetCommandLineOptions();

			int i;
			string arg;

			if (m_command_line_args != null) {
				for (i = 0; i < m_command_line_args.Length; i++) {

					arg = m_command_line_args[i];
					if (arg != null) {

						// command lines which are globally defined
						if (arg.StartsWith("auto_connect_comport=")) {
							// Replace removes every occurrence of the prefix, e.g.
							// auto_connect_comport=COM3 gives COM3.
							m_probitbench_auto_connect_comport = arg.Replace("auto_connect_comport=", "");
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("preselect_profile=")) {
							m_probitbench_preselect_profile = arg.Replace("preselect_profile=", "");
							m_used_command_line_args.Add(arg);
						}
						if (arg == "debug_url") {
							m_probitbench_debug_url = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "drs_log") {
							m_probitbench_drs_log = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "debug_data_log") {
							m_probitbench_debug_data_log = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "allow_debug_data_handling") {
							m_probitbench_allow_debug_data_handling = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "allow_small_size") {
							m_probitbench_allow_small_size = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "overwrite_important_config") {
							m_probitbench_overwrite_important_config = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("all_scaling=")) {
							try {
								// Convert.ToInt32 throws on an empty or non-numeric value, which
								// lands in the catch; on success, all_scaling=125 sets all four
								// scalings to 1.25.
								int new_val = System.Convert.ToInt32(arg.Replace("all_scaling=", ""));
								m_sequence_scaling = new_val / 100.0f;
								m_sniffer_scaling = new_val / 100.0f;
								m_navigator_scaling = new_val / 100.0f;
								m_simulator_scaling = new_val / 100.0f;
								m_used_command_line_args.Add(arg);
							} catch {
								m_sequence_scaling = null;
								m_sniffer_scaling = null;
								m_navigator_scaling = null;
								m_simulator_scaling = null;
							}
						}
						if (arg == "no_connection_mode") {
							m_probitbench_no_connection_mode = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "no_second_interface") {
							m_probitbench_no_second_interface = true;
							m_used_command_line_args.Add(arg);
						}



						// command lines for SEQUENCES
						if (arg == "no_report_incompatible_dlls") {
							m_sequences_no_report_incompatible_dlls = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("select=")) {
							// The file named here is read as one test name per line.
							string filename = arg.Replace("select=", "");
							System.IO.StreamReader input = null;

							try {
								input = new System.IO.StreamReader(filename);
							} catch {
								input = null;
							}
							if (input != null) {
								string s_tmp;
								while (!input.EndOfStream) {
									s_tmp = "";

									try {
										s_tmp = input.ReadLine();
										// Surrounding whitespace is removed, so a line of only
										// spaces becomes empty and is skipped.
										s_tmp = s_tmp.Trim();
									} catch {
										// A read failure sets null, which ends the loop below;
										// names read before it are kept.
										s_tmp = null;
									}

									if (s_tmp != null) {
										if (s_tmp != "") {
											if (m_sequences_selected_tests == null) {
												m_sequences_selected_tests = new List<string>();
											}
											m_sequences_selected_tests.Add(s_tmp);
										}
									} else {
										break;
									}
								}

								input.Close();
							}

							m_used_command_line_args.Add(arg);
						}
						// start_selected_tests and start_selected_tests_default set the same pair
						// of flags with different restore values; whichever comes last wins.
						if (arg == "start_selected_tests") {
							m_sequences_start_selected_tests = true;
							m_sequences_restore_default = false;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "start_selected_tests_default") {
							m_sequences_start_selected_tests = true;
							m_sequences_restore_default = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "close_after_testing") {
							m_sequences_close_after_testing = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "keep_states_after_test") {
							m_sequence_keep_states_after_test = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "enable_log_filter_options") {
							m_sequence_enable_log_filter_options = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "disable_check_file_path_name_length") {
							m_sequence_disable_check_file_path_name_length = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("sequence_scaling=")) {
							try {
								int new_val = System.Convert.ToInt32(arg.Replace("sequence_scaling=", ""));
								// Number to factor: sequence_scaling=80 gives 0.8. Given after
								// all_scaling=, it overrides only the sequence value.
								m_sequence_scaling = new_val / 100.0f;
								m_used_command_line_args.Add(arg);
							} catch {
								m_sequence_scaling = null;
							}
						}
						if (arg.StartsWith("sniffer_scaling=")) {
							try {
								int new_val = System.Convert.ToInt32(arg.Replace("sniffer_scaling=", ""));
								m_sniffer_scaling = new_val / 100.0f;
								m_used_command_line_args.Add(arg);
							} catch {
								m_sniffer_scaling = null;
							}
						}
						if (arg == "bitscope_show_time_events") {
							m_bitscope_show_time_events = true;
							m_used_command_line_args.Add(arg);
						}



						// command lines for NAVIGATOR
						if (arg == "navigator_show_extended_info") {
							m_navigator_show_extended_info = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("report_type=")) {
							try {
								// Stored unscaled, unlike the scaling options.
								m_navigator_report_type = System.Convert.ToInt32(arg.Replace("report_type=", ""));
								m_used_command_line_args.Add(arg);
							} catch {
								m_navigator_report_type = null;
							}
						}
						if (arg.StartsWith("navigator_scaling=")) {
							try {
								int new_val = System.Convert.ToInt32(arg.Replace("navigator_scaling=", ""));
								m_navigator_scaling = new_val / 100.0f;
								m_used_command_line_args.Add(arg);
							} catch {
								m_navigator_scaling = null;
							}
						}
						if (arg == "no_load_database_from_internet") {
							// The only option that switches a default-true flag off.
							m_navigator_load_database_from_internet = false;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "allow_loading_invalid_scans") {
							m_navigator_allow_loading_invalid_scans = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "allow_save_all_scans_debugging_input") {
							m_navigator_allow_save_all_scans_debugging_input = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "show_device_log_end_date_time") {
							m_navigator_show_device_log_end_date_time = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "show_device_log_system_events") {
							m_navigator_show_device_log_system_events = true;
							m_used_command_line_args.Add(arg);
						}



						// command lines for MEDIATOR
						if (arg == "always_trust_3rd_party_files") {
							// The trust and mistrust arguments share one nullable field: null
							// means neither was given, and if both appear the later one decides.
							m_mediator_trust_third_party_files = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "always_mistrust_3rd_party_files") {
							m_mediator_trust_third_party_files = false;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "3rd_party_exception_message") {
							m_mediator_third_party_exception_message = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "enable_expert_tools") {
							m_mediator_enable_expert_tools = true;
							m_used_command_line_args.Add(arg);
						}



						// command lines for SIMULATOR
						if (arg == "skip_read_in_simulator_at_start") {
							m_simulator_skip_read_in_at_start = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("load_simulator_configuration=")) {
							// Kept as text; the file is not opened here.
							m_simulator_load_configuration = arg.Replace("load_simulator_configuration=", "");
							m_used_command_line_args.Add(arg);
						}
						if (arg == "close_after_load_simulator_configuration") {
							m_simulator_close_after_load_configuration = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg.StartsWith("simulator_scaling=")) {
							try {
								int new_val = System.Convert.ToInt32(arg.Replace("simulator_scaling=", ""));
								m_simulator_scaling = new_val / 100.0f;
								m_used_command_line_args.Add(arg);
							} catch {
								m_simulator_scaling = null;
							}
						}



						// command lines for XMLs
						if (arg.StartsWith("xml_node_min_search_size=")) {
							try {
								// Unsigned parse: a negative or non-numeric value throws, leaves
								// null and the argument is not recorded.
								m_xml_node_min_search_size = System.Convert.ToUInt64(arg.Replace("xml_node_min_search_size=", ""));
								m_used_command_line_args.Add(arg);
							} catch {
								m_xml_node_min_search_size = null;
							}
						}
						if (arg == "xml_force_encoder") {
							// search for the encoder by I. System.Text.Encoding.GetEncodings() once and copy it into a constant here
							// compare the result by II. GetCodePage

							string test_str_1 = "System.Text.SBCSCodePageEncoding,";	//GetType
							test_str_1 += "1252,";										//GetCodePage
							test_str_1 += "iso-8859-1,";								//BodyName
							test_str_1 += "Windows-1252,";								//HeaderName
							test_str_1 += "Windows-1252,";								//WebName
							test_str_1 += "1252,";										//WindowsCodePage
							test_str_1 += "3756";										//GetHashCode

							bool found = false;
							// Every encoding the runtime reports is described the same way; the
							// first whose string equals the expected one exactly becomes
							// cGlobalApplication.UsedEncoder.
							foreach (EncodingInfo ei in Encoding.GetEncodings()) {
								Encoding e = ei.GetEncoding();
								string test_str_2 = e.ToString() + ",";					//GetType
								test_str_2 += e.CodePage.ToString() + ",";				//GetCodePage
								test_str_2 += e.BodyName + ",";							//BodyName
								test_str_2 += e.HeaderName + ",";						//HeaderName
								test_str_2 += e.WebName + ",";							//WebName
								test_str_2 += e.WindowsCodePage.ToString() + ",";		//WindowsCodePage
								test_str_2 += e.GetHashCode().ToString();				//GetHashCode

								if (test_str_1 == test_str_2) {
									// matching
									cGlobalApplication.UsedEncoder = e;
									found = true;
									break;
								}
							}

							// If no encoding matched, the flag stays false, UsedEncoder is not set
							// by this code and the argument is not recorded.
							if (found) {
								m_xml_force_encoder = true;
								m_used_command_line_args.Add(arg);
							}
						}
						if (arg == "xml_index_position") {
							m_xml_index_position = true;
							m_used_command_line_args.Add(arg);
						}
						if (arg == "xml_disable_full_harmonizer") {
							m_xml_disable_full_harmonizer = true;
							m_used_command_line_args.Add(arg);
						}

					}
				}
			}
		}


		public static string[] GetLoadedCommandLineArguments() {
			// ToArray builds a new array each call, so callers cannot alter the internal record
			// through it.
			return m_used_command_line_args.ToArray();
		}


	}
}
