/*
 * Keeps the process-wide state of a test run in public static fields that any code can read and
 * assign directly, with no locking or validation. The message-control object stored here as a
 * plain object is what cBasicMessageEvents casts and calls, so it must be assigned before any
 * message is formatted. Hardware switches come in default and current sets that start with equal
 * values, and electrical and timing parameters come as a standard value beside a nullable
 * overwrite that starts unset. Because the fields are static, their values outlive any single test
 * until some code resets them.
 */
using System;

namespace GeneralInterfaces
{
    /// <summary>
    /// Static fields persist for the life of the process, so values left by one test carry into the
    /// next unless reassigned.
    /// </summary>
    public static class cBasicTestsequenceParameters
    {
        /// <summary>
        /// Typed as object, so any value can be assigned; a non-implementing value only fails when
        /// cBasicMessageEvents casts it.
        /// </summary>
        public static object myMessageControl = null;
        public static object myInterfaceControl = null;
        public static DateTime? m_current_test_start_time = null;
        public static DateTime? m_current_test_end_time = null;
        /// <summary>
        /// Both ids start at -1, a value a counter starting at zero would not reach.
        /// </summary>
        public static int m_current_test_id = -1;
        public static int m_current_step_id = -1;
        public static cTestState m_current_test = null;
        public static cObjectTree m_test_tree = null;
        public static string m_test_file_path = null;
        public static double m_used_edition = 1.0;
        /// <summary>
        /// Has no initializer, so it starts at the default 0.0, unlike m_used_edition, which starts
        /// at 1.0.
        /// </summary>
        public static double m_current_configured_803_version;
        public static int m_number_of_gears = 0;
        public static bool m_bus_powered_device = false;
        public static bool m_integrated_bps_device = false;
        public static bool m_multi_master_transmitter = false;
        public static double m_extended_receiver_startup_time_after_power_on_in_ms = 450;

        //default device hardware settings
        public static bool m_default_bps_enable = false;
        /// <summary>
        /// Each default switch has a current twin below with the same starting value, so comparing
        /// the pairs tells whether the hardware state has moved away from its defaults.
        /// </summary>
        public static bool m_default_external_supply_on_dali = false;
        public static bool m_default_external_supply_on_dut = false;
        public static bool m_default_dali_connected = false;
        public static bool m_default_advanced_snubber_on = true;
        public static bool m_default_polarity_inverted = false;
        public static bool m_default_all_outputs_connected = true;
        public static bool m_default_some_outputs_connected = true;
        public static bool m_default_all_outputs_short_circuit = false;
        public static bool m_default_some_outputs_short_circuit = false;
        public static bool m_default_battery_connected = true;
        public static bool m_default_dali_bus_short_circuit = false;
        public static bool m_default_dali_bus_load = false;
        public static bool m_default_transmitter_current_overshoot_circuit_connected = false;
        public static bool m_default_allow_current_measurement_state = false;
        public static bool m_default_trigger_output_state = false;
        public static byte m_default_trigger_coupling_mode = 0;
        public static ushort m_default_trigger_coupling_mode_parameter = 0;

        //current device hardware settings
        public static bool m_current_bps_enable = false;
        public static bool m_current_external_supply_on_dali = false;
        public static bool m_current_external_supply_on_dut = false;
        public static bool m_current_dali_connected = false;
        public static bool m_current_advanced_snubber_on = true;
        public static bool m_current_polarity_inverted = false;
        public static bool m_current_all_outputs_connected = true;
        public static bool m_current_some_outputs_connected = true;
        public static bool m_current_all_outputs_short_circuit = false;
        public static bool m_current_some_outputs_short_circuit = false;
        public static bool m_current_battery_connected = true;
        public static bool m_current_dali_bus_short_circuit = false;
        public static bool m_current_dali_bus_load = false;
        public static bool m_current_transmitter_current_overshoot_circuit_connected = false;
        public static bool m_current_allow_current_measurement_state = false;
        public static bool m_current_trigger_output_state = false;
        public static byte m_current_trigger_coupling_mode = 0;
        public static ushort m_current_trigger_coupling_mode_parameter = 0;

        /// <summary>
        /// Starts true, which matches the default and current sets holding equal values at start.
        /// </summary>
        public static bool m_current_default_config = true;

        public static double m_standard_bps_voltage = 16.0;
        public static double m_standard_bps_current_limit = 230.0;
        public static double m_standard_low_voltage = 0.0;
        /// <summary>
        /// Rise and fall times are byte, so they range from 0 to 255, and the te values are ushort,
        /// so they range from 0 to 65535.
        /// </summary>
        public static byte m_standard_rise_time = 50;
        public static byte m_standard_fall_time = 50;
        public static ushort m_standard_te_high = 417;
        public static ushort m_standard_te_low = 417;

        /// <summary>
        /// Each overwrite starts null, so a null check separates an unset overwrite from one
        /// explicitly set to 0.
        /// </summary>
        public static double? m_overwrite_bps_voltage = null;
        public static double? m_overwrite_bps_current_limit = null;
        public static double? m_overwrite_low_voltage = null;
        public static byte? m_overwrite_rise_time = null;
        public static byte? m_overwrite_fall_time = null;
        public static ushort? m_overwrite_te_high = null;
        public static ushort? m_overwrite_te_low = null;

        /// <summary>
        /// The current electrical values start equal to the standard values above them.
        /// </summary>
        public static double m_current_bps_voltage = 16.0;
        public static double m_current_bps_current_limit = 230.0;
        public static double m_current_low_voltage = 0.0;
        public static byte m_current_rise_time = 50;
        public static byte m_current_fall_time = 50;
        public static ushort m_current_te_high = 417;
        public static ushort m_current_te_low = 417;
        /// <summary>
        /// The clamping settings have no standard or overwrite counterpart here.
        /// </summary>
        public static double m_current_clamping_voltage = 0.0;
        public static bool m_current_clamping_enable = false;

        /// <summary>
        /// Durations are plain ints with no unit in the name; only the AC cycle time below states
        /// milliseconds.
        /// </summary>
        public static int m_standard_power_on_time = 600;
        public static int m_standard_preheat_time = 2000;
        public static int m_standard_response_time = 710;
        public static int m_standard_reset_time = 300;
        public static int m_standard_switch_on_time = 2000;
        public static int m_standard_switch_over_time = 2000;
        public static int m_standard_change_over_time = 2000;

        /// <summary>
        /// Nullable like the electrical overwrites, so any of the seven standard times can be given
        /// an override independently.
        /// </summary>
        public static int? m_overwrite_power_on_time = null;
        public static int? m_overwrite_preheat_time = null;
        public static int? m_overwrite_response_time = null;
        public static int? m_overwrite_reset_time = null;
        public static int? m_overwrite_switch_on_time = null;
        public static int? m_overwrite_switch_over_time = null;
        public static int? m_overwrite_change_over_time = null;

        //used ac power cycle time
        public static double m_standard_ac_power_cycle_time_in_ms = 20.0;
        /// <summary>
        /// A null here leaves the 20.0 ms standard as the only stored cycle time.
        /// </summary>
        public static double? m_overwrite_ac_power_cycle_time_in_ms = null;
    }
}
