/*
 * Holds the simulated device-type state of one control gear as nullable values, and gives ways to
 * set defaults and to copy that state. The fields start as null, except the fixed-size arrays,
 * which start with null elements, so call Init(true) before reading them. SetCopy copies field by
 * field into an existing object, and GetCopy wraps it to make a new one. cBallast202 adds
 * emergency fields and hides Init, Reset, GetCopy and some base fields with 'new'. The other
 * subclasses add nothing and use the base members as they are.
 */
using ProbitConstants.Probit.Defines;

namespace ProbitBench.SimulatorFramework
{
    /// <summary>
    /// Base for the per-device-type classes below. A caller that needs the values must run
    /// Init(true) first, because a freshly constructed object has only null scalars and arrays of
    /// null elements.
    /// </summary>
    public class cBallast2xx
    {
        /// <summary>
        /// Three switches for the device type, all set by Init(true): enabled and
        /// application-enabled start true, and dummy-response starts false.
        /// </summary>
        public bool? m_device_type_enabled;
        public bool? m_device_type_application_enabled;
        public bool? m_device_type_dummy_response_enabled;
        /// <summary>
        /// cBallast202 declares its own field with this name. Code that reads it through a
        /// cBallast2xx reference sees this field, not the subclass one.
        /// </summary>
        public byte? m_extended_version_number;

        // 207 (LED modules) and 209 (colour control) values; the gear keeps m_207 and m_209 as
        // cBallast2xx, so they are declared here.
        public bool? m_ac_supply_is_possible, m_dc_supply_is_possible, m_led_module_integrated, m_led_power_supply_integrated, m_gear_type_unused_bit_4, m_gear_type_unused_bit_5, m_gear_type_unused_bit_6, m_gear_type_unused_bit_7, m_pwm_mode_is_possible, m_am_mode_is_possible, m_output_current_control_is_possible, m_high_current_pulse_mode_is_possible, m_possible_operating_modes_unused_bit_4, m_possible_operating_modes_unused_bit_5, m_possible_operating_modes_unused_bit_6, m_possible_operating_modes_unused_bit_7, m_short_circuit_detection_supported, m_open_circuit_detection_supported, m_load_decrease_detection_supported, m_load_increase_detection_supported, m_current_protector_supported, m_thermal_shutdown_supported, m_thermal_overload_supported, m_physical_selection_supported;
        /// <summary>
        /// Live status flags, mostly per operating mode or fault. The *_should_fail flags are
        /// simulator inputs that sit next to the status bits; Init(true) clears all of them.
        /// </summary>
        public bool? m_short_circuit, m_open_circuit, m_load_decrease, m_load_increase, m_current_protector_is_active, m_thermal_shutdown, m_thermal_overload, m_pwm_mode_is_active, m_am_mode_is_active, m_output_is_current_controlled, m_high_current_pulse_mode_is_active, m_operating_mode_unused_bit_5, m_operating_mode_unused_bit_6, m_operating_mode_unused_bit_7, m_current_protector_enabled, m_reference_measurement_failed, m_non_logarithmic_dimming_curve_is_active, m_reference_measurement_enabled, m_reference_measurement_should_fail;
        /// <summary>
        /// Colour-control feature and status flags. Init(true) makes the gear report both xy and Tc
        /// capability, with Tc active and xy inactive, so a new gear starts in colour-temperature
        /// mode.
        /// </summary>
        public bool? m_gear_features_reserved_bit1, m_gear_features_reserved_bit2, m_gear_features_reserved_bit3, m_gear_features_reserved_bit4, m_gear_features_reserved_bit5, m_auto_calibration_supported, m_auto_calibration_recovery_supported, m_xy_capable, m_tc_capable, m_automatic_activation, m_xy_out_of_range, m_tc_out_of_range, m_auto_calibration_running, m_auto_calibration_successful, m_xy_active, m_tc_active, m_primary_n_active, m_rgbwaf_active, m_calibration_enabled, m_calibration_should_fail;
        /// <summary>
        /// Byte settings, including the count of primaries and RGBWAF channels; Init(true) sets
        /// both counts to 0.
        /// </summary>
        public byte? m_physical_min_level_linear, m_minimum_fast_fade_time, m_fast_fade_time, m_dimming_curve, m_number_of_primaries, m_number_of_rgbwaf_channels;
        /// <summary>
        /// The physical Tc limits and the current coolest/warmest limits hold the same numbers
        /// after Init(true). The current ones are separate fields, so later code can narrow them
        /// without losing the physical bounds.
        /// </summary>
        public ushort? m_reference_measurement_duration, m_calibration_duration, m_physical_coolest, m_physical_warmest, m_coolest, m_warmest;
        /// <summary>
        /// Four extended colour records for the most recent, actual, temporary and report colour.
        /// Each gets its own new instance in Init(true), so changing one does not change the
        /// others.
        /// </summary>
        public cExtendedColourInfo m_most_recent_colour, m_actual_colour, m_temporary_colour, m_report_colour;
        /// <summary>
        /// Colour records used at power-on and at system failure. Like the scene colours, they use
        /// the shorter cColourInfo form.
        /// </summary>
        public cColourInfo m_power_on_colour, m_system_failure_colour;
        /// <summary>
        /// One colour per scene for 16 scenes. The array exists from construction, but its elements
        /// stay null until Init(true) fills them.
        /// </summary>
        public cColourInfo[] m_scene_colour = new cColourInfo[16];
        /// <summary>
        /// Per-primary data for up to 6 primaries, indexed 0 to 5. All four arrays are allocated
        /// once and never replaced, which is why SetCopy can copy into the target's arrays.
        /// </summary>
        public ushort?[] m_x_coordinate_of_primary = new ushort?[6];
        public ushort?[] m_y_coordinate_of_primary = new ushort?[6];
        public ushort?[] m_ty_of_primary = new ushort?[6];
        /// <summary>
        /// Per-primary assigned colour. Init(true) sets it to 0 for every index, while the
        /// coordinate arrays get 0xFFFF.
        /// </summary>
        public byte?[] m_assigned_colour = new byte?[6];

        /// <summary>
        /// Sets every field to its default when reset_values is true. When it is false, the object
        /// keeps whatever it holds, so a new object keeps its nulls.
        /// </summary>
        public void Init(bool reset_values)
        {
            // Early exit: with false nothing is written, and cBallast202.Init uses the same guard
            // after calling this.
            if (!reset_values)
            {
                return;
            }
            // Defaults start here. The order among these plain assignments does not matter,
            // because none of them reads another field.
            m_device_type_enabled = true;
            m_device_type_application_enabled = true;
            m_device_type_dummy_response_enabled = false;
            // This writes the base field only. cBallast202.Init sets its own hiding field
            // separately.
            m_extended_version_number = 1;
            m_ac_supply_is_possible = false;
            m_dc_supply_is_possible = false;
            m_led_module_integrated = false;
            m_led_power_supply_integrated = false;
            m_gear_type_unused_bit_4 = false;
            m_gear_type_unused_bit_5 = false;
            m_gear_type_unused_bit_6 = false;
            m_gear_type_unused_bit_7 = false;
            m_pwm_mode_is_possible = false;
            m_am_mode_is_possible = false;
            m_output_current_control_is_possible = false;
            m_high_current_pulse_mode_is_possible = false;
            m_possible_operating_modes_unused_bit_4 = false;
            m_possible_operating_modes_unused_bit_5 = false;
            m_possible_operating_modes_unused_bit_6 = false;
            m_possible_operating_modes_unused_bit_7 = false;
            m_short_circuit_detection_supported = false;
            m_open_circuit_detection_supported = false;
            m_load_decrease_detection_supported = false;
            m_load_increase_detection_supported = false;
            m_current_protector_supported = false;
            m_thermal_shutdown_supported = false;
            m_thermal_overload_supported = false;
            // cBallast202 hides this field with its own and sets that one to true. This base copy
            // stays false after a cBallast202 is initialised.
            m_physical_selection_supported = false;
            m_short_circuit = false;
            m_open_circuit = false;
            m_load_decrease = false;
            m_load_increase = false;
            m_current_protector_is_active = false;
            m_thermal_shutdown = false;
            m_thermal_overload = false;
            m_pwm_mode_is_active = false;
            m_am_mode_is_active = false;
            m_output_is_current_controlled = false;
            m_high_current_pulse_mode_is_active = false;
            m_operating_mode_unused_bit_5 = false;
            m_operating_mode_unused_bit_6 = false;
            m_operating_mode_unused_bit_7 = false;
            m_current_protector_enabled = false;
            m_reference_measurement_failed = false;
            m_non_logarithmic_dimming_curve_is_active = false;
            m_reference_measurement_enabled = false;
            m_reference_measurement_should_fail = false;
            m_gear_features_reserved_bit1 = false;
            m_gear_features_reserved_bit2 = false;
            m_gear_features_reserved_bit3 = false;
            m_gear_features_reserved_bit4 = false;
            m_gear_features_reserved_bit5 = false;
            m_auto_calibration_supported = false;
            m_auto_calibration_recovery_supported = false;
            // Both colour modes are reported as possible. Only Tc is marked active below.
            m_xy_capable = true;
            m_tc_capable = true;
            m_automatic_activation = false;
            m_xy_out_of_range = false;
            m_tc_out_of_range = false;
            m_auto_calibration_running = false;
            m_auto_calibration_successful = false;
            m_xy_active = false;
            // Tc is the only active colour mode after Init(true), which matches the COLOUR_TYPE_TC
            // records created further down.
            m_tc_active = true;
            m_primary_n_active = false;
            m_rgbwaf_active = false;
            m_calibration_enabled = false;
            m_calibration_should_fail = false;
            // Byte limits of the fade and dimming settings. Fast fade time 0 and dimming curve 0
            // are the starting values.
            m_physical_min_level_linear = 1;
            m_minimum_fast_fade_time = 27;
            m_fast_fade_time = 0;
            m_dimming_curve = 0;
            m_number_of_primaries = 0;
            m_number_of_rgbwaf_channels = 0;
            m_reference_measurement_duration = 0;
            m_calibration_duration = 0;
            // With Tc limits 153 and 370, any later requested Tc must fall between them. The
            // non-physical pair can be changed while the physical pair stays fixed.
            m_physical_coolest = 153;
            m_physical_warmest = 370;
            m_coolest = 153;
            m_warmest = 370;
            // Colour values start as MASK (0xFFFF, "no change") of the colour temperature type;
            // limits of the Tc range are 6500 K (153 mirek) and 2700 K (370 mirek).
            m_most_recent_colour = new cExtendedColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF);
            // Each call builds a separate instance with the same arguments, so the four records
            // share values but not identity.
            m_actual_colour = new cExtendedColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF);
            m_temporary_colour = new cExtendedColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF);
            m_report_colour = new cExtendedColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF);
            // Power-on and system-failure colours use the shorter constructor: a type, one byte,
            // and six ushort values, all at their mask value.
            m_power_on_colour = new cColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF);
            m_system_failure_colour = new cColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF);
            // Fills all 16 scene slots with new objects, so no scene colour is null after
            // Init(true).
            for (int idx = 0; idx < 16; idx++)
            {
                m_scene_colour[idx] = new cColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0xFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF);
            }
            // Resets all 6 primary slots. Coordinates and Ty go to 0xFFFF, and the assigned colour
            // goes to 0.
            for (int idx = 0; idx < 6; idx++)
            {
                m_x_coordinate_of_primary[idx] = 0xFFFF;
                m_y_coordinate_of_primary[idx] = 0xFFFF;
                m_ty_of_primary[idx] = 0xFFFF;
                // Assigned colour uses 0 instead of the byte mask used elsewhere.
                m_assigned_colour[idx] = 0;
            }
        }
        /// <summary>
        /// Reset function.
        /// </summary>
        public void Reset()
        {

        }

        /// <summary>
        /// Copies this object's state into an existing result object. Scalars and nullable values
        /// are assigned directly; colour records go through SetColour; primary arrays are copied
        /// element by element into result's own arrays. A null result is ignored, so GetCopy and
        /// cBallast202.GetCopy can both call it.
        /// </summary>
        internal void SetCopy(cBallast2xx result)
        {
            // Without this guard every assignment below would throw on a null target.
            if (result != null)
            {
                // Nullable value types are copied by value. After these assignments the two
                // objects do not share any scalar state.
                result.m_device_type_enabled = this.m_device_type_enabled;
                result.m_device_type_application_enabled = this.m_device_type_application_enabled;
                result.m_device_type_dummy_response_enabled = this.m_device_type_dummy_response_enabled;
                result.m_extended_version_number = this.m_extended_version_number;
                result.m_ac_supply_is_possible = this.m_ac_supply_is_possible;
                result.m_dc_supply_is_possible = this.m_dc_supply_is_possible;
                result.m_led_module_integrated = this.m_led_module_integrated;
                result.m_led_power_supply_integrated = this.m_led_power_supply_integrated;
                result.m_gear_type_unused_bit_4 = this.m_gear_type_unused_bit_4;
                result.m_gear_type_unused_bit_5 = this.m_gear_type_unused_bit_5;
                result.m_gear_type_unused_bit_6 = this.m_gear_type_unused_bit_6;
                result.m_gear_type_unused_bit_7 = this.m_gear_type_unused_bit_7;
                result.m_pwm_mode_is_possible = this.m_pwm_mode_is_possible;
                result.m_am_mode_is_possible = this.m_am_mode_is_possible;
                result.m_output_current_control_is_possible = this.m_output_current_control_is_possible;
                result.m_high_current_pulse_mode_is_possible = this.m_high_current_pulse_mode_is_possible;
                result.m_possible_operating_modes_unused_bit_4 = this.m_possible_operating_modes_unused_bit_4;
                result.m_possible_operating_modes_unused_bit_5 = this.m_possible_operating_modes_unused_bit_5;
                result.m_possible_operating_modes_unused_bit_6 = this.m_possible_operating_modes_unused_bit_6;
                result.m_possible_operating_modes_unused_bit_7 = this.m_possible_operating_modes_unused_bit_7;
                result.m_short_circuit_detection_supported = this.m_short_circuit_detection_supported;
                result.m_open_circuit_detection_supported = this.m_open_circuit_detection_supported;
                result.m_load_decrease_detection_supported = this.m_load_decrease_detection_supported;
                result.m_load_increase_detection_supported = this.m_load_increase_detection_supported;
                result.m_current_protector_supported = this.m_current_protector_supported;
                result.m_thermal_shutdown_supported = this.m_thermal_shutdown_supported;
                result.m_thermal_overload_supported = this.m_thermal_overload_supported;
                result.m_physical_selection_supported = this.m_physical_selection_supported;
                result.m_short_circuit = this.m_short_circuit;
                result.m_open_circuit = this.m_open_circuit;
                result.m_load_decrease = this.m_load_decrease;
                result.m_load_increase = this.m_load_increase;
                result.m_current_protector_is_active = this.m_current_protector_is_active;
                result.m_thermal_shutdown = this.m_thermal_shutdown;
                result.m_thermal_overload = this.m_thermal_overload;
                result.m_pwm_mode_is_active = this.m_pwm_mode_is_active;
                result.m_am_mode_is_active = this.m_am_mode_is_active;
                result.m_output_is_current_controlled = this.m_output_is_current_controlled;
                result.m_high_current_pulse_mode_is_active = this.m_high_current_pulse_mode_is_active;
                result.m_operating_mode_unused_bit_5 = this.m_operating_mode_unused_bit_5;
                result.m_operating_mode_unused_bit_6 = this.m_operating_mode_unused_bit_6;
                result.m_operating_mode_unused_bit_7 = this.m_operating_mode_unused_bit_7;
                result.m_current_protector_enabled = this.m_current_protector_enabled;
                result.m_reference_measurement_failed = this.m_reference_measurement_failed;
                result.m_non_logarithmic_dimming_curve_is_active = this.m_non_logarithmic_dimming_curve_is_active;
                result.m_reference_measurement_enabled = this.m_reference_measurement_enabled;
                result.m_reference_measurement_should_fail = this.m_reference_measurement_should_fail;
                result.m_gear_features_reserved_bit1 = this.m_gear_features_reserved_bit1;
                result.m_gear_features_reserved_bit2 = this.m_gear_features_reserved_bit2;
                result.m_gear_features_reserved_bit3 = this.m_gear_features_reserved_bit3;
                result.m_gear_features_reserved_bit4 = this.m_gear_features_reserved_bit4;
                result.m_gear_features_reserved_bit5 = this.m_gear_features_reserved_bit5;
                result.m_auto_calibration_supported = this.m_auto_calibration_supported;
                result.m_auto_calibration_recovery_supported = this.m_auto_calibration_recovery_supported;
                result.m_xy_capable = this.m_xy_capable;
                result.m_tc_capable = this.m_tc_capable;
                result.m_automatic_activation = this.m_automatic_activation;
                result.m_xy_out_of_range = this.m_xy_out_of_range;
                result.m_tc_out_of_range = this.m_tc_out_of_range;
                result.m_auto_calibration_running = this.m_auto_calibration_running;
                result.m_auto_calibration_successful = this.m_auto_calibration_successful;
                result.m_xy_active = this.m_xy_active;
                result.m_tc_active = this.m_tc_active;
                result.m_primary_n_active = this.m_primary_n_active;
                result.m_rgbwaf_active = this.m_rgbwaf_active;
                result.m_calibration_enabled = this.m_calibration_enabled;
                result.m_calibration_should_fail = this.m_calibration_should_fail;
                result.m_physical_min_level_linear = this.m_physical_min_level_linear;
                result.m_minimum_fast_fade_time = this.m_minimum_fast_fade_time;
                result.m_fast_fade_time = this.m_fast_fade_time;
                result.m_dimming_curve = this.m_dimming_curve;
                result.m_number_of_primaries = this.m_number_of_primaries;
                result.m_number_of_rgbwaf_channels = this.m_number_of_rgbwaf_channels;
                result.m_reference_measurement_duration = this.m_reference_measurement_duration;
                result.m_calibration_duration = this.m_calibration_duration;
                result.m_physical_coolest = this.m_physical_coolest;
                result.m_physical_warmest = this.m_physical_warmest;
                result.m_coolest = this.m_coolest;
                result.m_warmest = this.m_warmest;
                // Each colour record is copied only when the source has one. If the source field
                // is null, result keeps its old value, which for a fresh object is null. The field
                // is passed by ref, so SetColour can assign a new object into result.
                if (this.m_most_recent_colour != null) cExtendedColourInfo.SetColour(ref result.m_most_recent_colour, this.m_most_recent_colour);
                if (this.m_actual_colour != null) cExtendedColourInfo.SetColour(ref result.m_actual_colour, this.m_actual_colour);
                if (this.m_temporary_colour != null) cExtendedColourInfo.SetColour(ref result.m_temporary_colour, this.m_temporary_colour);
                if (this.m_report_colour != null) cExtendedColourInfo.SetColour(ref result.m_report_colour, this.m_report_colour);
                if (this.m_power_on_colour != null) cColourInfo.SetColour(ref result.m_power_on_colour, this.m_power_on_colour);
                if (this.m_system_failure_colour != null) cColourInfo.SetColour(ref result.m_system_failure_colour, this.m_system_failure_colour);
                // Same rule per scene slot. Slots that are null here leave the matching slot in
                // result unchanged.
                for (int idx = 0; idx < 16; idx++)
                {
                    if (this.m_scene_colour[idx] != null) cColourInfo.SetColour(ref result.m_scene_colour[idx], this.m_scene_colour[idx]);
                }
                // CopyTo writes into result's existing arrays starting at index 0. This works
                // because both arrays were created with length 6, and result still points to its
                // own arrays afterwards, not to this object's.
                this.m_x_coordinate_of_primary.CopyTo(result.m_x_coordinate_of_primary, 0);
                this.m_y_coordinate_of_primary.CopyTo(result.m_y_coordinate_of_primary, 0);
                this.m_ty_of_primary.CopyTo(result.m_ty_of_primary, 0);
                this.m_assigned_colour.CopyTo(result.m_assigned_colour, 0);
            }
        }

        /// <summary>
        /// Returns a new cBallast2xx filled by SetCopy. Only the base fields are copied, and the
        /// result is always the base type, even when called on a subclass through a base reference.
        /// </summary>
        internal cBallast2xx GetCopy()
        {
            cBallast2xx result = new cBallast2xx();
            // Fields of the new object that SetCopy skips, such as colour records that are null in
            // the source, stay null.
            SetCopy(result);
            return result;
        }
    }

    /// <summary>
    /// Adds no members, so it behaves the same as cBallast2xx.
    /// </summary>
    public class cBallast201 : cBallast2xx
    {
    }

    /// <summary>
    /// Emergency-lighting variant that adds battery, test, failure and mode state on top of the
    /// base fields. Init, Reset and GetCopy hide the base versions with 'new'. They run only when
    /// the static type is cBallast202; a call through a cBallast2xx reference runs the base code.
    /// </summary>
    public class cBallast202 : cBallast2xx
    {
        /// <summary>
        /// Battery charge and discharge switches and full times. Init(true) enables both and gives
        /// each time 360.
        /// </summary>
        public bool? m_battery_charge_enabled;
        public ushort? m_battery_full_charge_time;
        public bool? m_battery_discharge_enabled;
        public ushort? m_battery_full_discharge_time;
        public ushort? m_function_test_duration;
        /// <summary>
        /// Request flags for starting a function test or a duration test. Both are cleared by
        /// Init(true).
        /// </summary>
        public bool? m_start_function_test;
        public bool? m_start_duration_test;
        
        /// <summary>
        /// Hides the base field of the same name. The two are separate storage, and SetCopy copies
        /// only the base one, so GetCopy here copies this one explicitly.
        /// </summary>
        public new byte? m_extended_version_number;
        /// <summary>
        /// Emergency level bounds and rated duration. Init(true) sets both bounds to 254 and the
        /// rated duration to 255.
        /// </summary>
        public byte? m_emergency_min_level;
        public byte? m_emergency_max_level;
        public byte? m_rated_duration;
        public bool? m_integral_emergency_control_gear_supported;
        public bool? m_maintained_control_gear_supported;
        public bool? m_switched_maintained_control_gear_supported;
        public bool? m_auto_test_capability_supported;
        public bool? m_adjustable_emergency_level_supported;
        public bool? m_hardwired_inhibit_supported;
        /// <summary>
        /// Hides the base field. The base one stays false and this one becomes true in Init(true),
        /// so the value read depends on the reference type used.
        /// </summary>
        public bool? m_physical_selection_supported;
        public bool? m_relight_in_rest_mode_supported;

        /// <summary>
        /// Current emergency level. Init(true) sets it from m_emergency_max_level.
        /// </summary>
        public byte? m_emergency_level;
        public byte? m_prolong_time;
        public ushort? m_function_test_delay_time;
        public ushort? m_duration_test_delay_time;
        /// <summary>
        /// Test intervals. Init(true) gives function tests 7 and duration tests 52.
        /// </summary>
        public byte? m_function_test_interval;
        public byte? m_duration_test_interval;
        public byte? m_test_execution_timeout;
        public byte? m_lamp_emergency_time;
        public byte? m_lamp_total_operation_time;

        /// <summary>
        /// Also cleared by Reset, unlike the other fields in this class.
        /// </summary>
        public ushort? m_test_delay_time;

        public byte? m_battery_charge;
        public byte? m_duration_test_result;

        /// <summary>
        /// Failure flags reported by the simulated gear, all false after Init(true).
        /// </summary>
        public bool? m_circuit_failure;
        public bool? m_battery_duration_failure;
        public bool? m_battery_failure;
        public bool? m_emergency_lamp_failure;
        public bool? m_function_test_delay_exceeded;
        public bool? m_duration_test_delay_exceeded;
        public bool? m_function_test_failed;
        public bool? m_duration_test_failed;

        /// <summary>
        /// Mode and test-progress flags. Init(true) clears all of them, including
        /// m_normal_mode_active.
        /// </summary>
        public bool? m_rest_mode_active;
        public bool? m_normal_mode_active;
        public bool? m_emergency_mode_active;
        public bool? m_extended_emergency_mode_active;
        public bool? m_function_test_in_progress;
        public bool? m_duration_test_in_progress;
        public bool? m_hardwired_inhibit_active;
        public bool? m_hardwired_switch_is_on;
        public bool? m_inhibit_mode_active;
        public bool? m_function_test_done_and_result_valid;
        public bool? m_duration_test_done_and_result_valid;
        public bool? m_battery_fully_charged;

        public bool? m_function_test_request_pending;
        public bool? m_duration_test_request_pending;
        
        public bool? m_identification_active;
        public bool? m_physical_selected;

        /// <summary>
        /// Runs the base defaults first, then sets this class's fields. Passing false changes
        /// nothing at either level.
        /// </summary>
        public new void Init(bool reset_values)
        {
            // Called before the guard, so the base decides on its own whether to reset. The order
            // matters because nothing here depends on base values, but the base must not overwrite
            // the hidden fields set below.
            base.Init(reset_values);
            // Same guard as the base: with false, the object keeps its current state.
            if (!reset_values)
            {
                return;
            }
            m_battery_charge_enabled = true;
            m_battery_full_charge_time = 360;
            m_battery_discharge_enabled = true;
            m_battery_full_discharge_time = 360;
            m_function_test_duration = 10;
            m_start_function_test = false;
            m_start_duration_test = false;
            // Sets this class's hiding field. The base version of m_extended_version_number was
            // already set to 1 by base.Init.
            m_extended_version_number = 1;
            m_emergency_min_level = 254;
            m_emergency_max_level = 254;
            m_rated_duration = 255;
            m_integral_emergency_control_gear_supported = false;
            m_maintained_control_gear_supported = false;
            m_switched_maintained_control_gear_supported = false;
            m_auto_test_capability_supported = false;
            m_adjustable_emergency_level_supported = false;
            m_hardwired_inhibit_supported = false;
            // Writes the hiding field only, so this class reports physical selection as supported.
            m_physical_selection_supported = true;
            m_relight_in_rest_mode_supported = true;

            // Must come after m_emergency_max_level is set above; moved earlier, it would copy the
            // previous value or null. With the defaults it becomes 254.
            m_emergency_level = m_emergency_max_level;
            m_prolong_time = 0;
            m_function_test_delay_time = 0;
            m_duration_test_delay_time = 0;
            // Test scheduling defaults: function interval 7, duration interval 52, execution
            // timeout 7, and both delay times 0.
            m_function_test_interval = 7;
            m_duration_test_interval = 52;
            m_test_execution_timeout = 7;
            m_lamp_emergency_time = 0;
            m_lamp_total_operation_time = 0;

            // Battery charge and duration test result both start at 0.
            m_battery_charge = 0;
            m_test_delay_time = 0;
            m_duration_test_result = 0;
            m_circuit_failure = false;
            m_battery_duration_failure = false;
            m_battery_failure = false;
            m_emergency_lamp_failure = false;
            m_function_test_delay_exceeded = false;
            m_duration_test_delay_exceeded = false;
            m_function_test_failed = false;
            m_duration_test_failed = false;
            m_rest_mode_active = false;
            m_normal_mode_active = false;
            m_emergency_mode_active = false;
            m_extended_emergency_mode_active = false;
            m_function_test_in_progress = false;
            m_duration_test_in_progress = false;
            m_hardwired_inhibit_active = false;
            m_hardwired_switch_is_on = false;
            m_inhibit_mode_active = false;
            m_function_test_done_and_result_valid = false;
            m_duration_test_done_and_result_valid = false;
            m_battery_fully_charged = false;
            // Pending test requests start cleared, so no test is queued after Init(true).
            m_function_test_request_pending = false;
            m_duration_test_request_pending = false;
            
            // Identification and physical selection both start inactive.
            m_identification_active = false;
            m_physical_selected = false;

        }
        /// <summary>
        /// Reset function.
        /// </summary>
        public new void Reset()
        {
            // The base Reset has an empty body, so the only effect of this method is the next
            // line.
            base.Reset();

            // Only the test delay time is cleared. Every other field keeps its value across Reset.
            m_test_delay_time = 0;
        }

        /// <summary>
        /// Returns a new cBallast202 with both base and subclass fields copied. Because this method
        /// hides the base GetCopy, a caller holding a cBallast2xx reference gets the base version
        /// and loses the emergency fields.
        /// </summary>
        internal new cBallast202 GetCopy()
        {
            cBallast202 result = new cBallast202();

            // Copies the base fields, including colour records and primary arrays, into the new
            // object before the subclass fields below.
            this.SetCopy(result);

            // From here on, each subclass field is copied one by one. A field added to this class
            // must also be added here, or GetCopy will leave it null in the copy.
            result.m_battery_charge_enabled = this.m_battery_charge_enabled;
            result.m_battery_full_charge_time = this.m_battery_full_charge_time;
            result.m_battery_discharge_enabled = this.m_battery_discharge_enabled;
            result.m_battery_full_discharge_time = this.m_battery_full_discharge_time;
            result.m_function_test_duration = this.m_function_test_duration;
            result.m_start_function_test = this.m_start_function_test;
            result.m_start_duration_test = this.m_start_duration_test;
            
            // Copies the hiding field. SetCopy already copied the base field of the same name.
            result.m_extended_version_number = this.m_extended_version_number;
            result.m_emergency_min_level = this.m_emergency_min_level;
            result.m_emergency_max_level = this.m_emergency_max_level;
            result.m_rated_duration = this.m_rated_duration;
            result.m_integral_emergency_control_gear_supported = this.m_integral_emergency_control_gear_supported;
            result.m_maintained_control_gear_supported = this.m_maintained_control_gear_supported;
            result.m_switched_maintained_control_gear_supported = this.m_switched_maintained_control_gear_supported;
            result.m_auto_test_capability_supported = this.m_auto_test_capability_supported;
            result.m_adjustable_emergency_level_supported = this.m_adjustable_emergency_level_supported;
            result.m_hardwired_inhibit_supported = this.m_hardwired_inhibit_supported;
            // Copies the hiding field, as with m_extended_version_number.
            result.m_physical_selection_supported = this.m_physical_selection_supported;
            result.m_relight_in_rest_mode_supported = this.m_relight_in_rest_mode_supported;

            result.m_emergency_level = this.m_emergency_level;
            result.m_prolong_time = this.m_prolong_time;
            result.m_function_test_delay_time = this.m_function_test_delay_time;
            result.m_duration_test_delay_time = this.m_duration_test_delay_time;
            result.m_function_test_interval = this.m_function_test_interval;
            result.m_duration_test_interval = this.m_duration_test_interval;
            result.m_test_execution_timeout = this.m_test_execution_timeout;
            result.m_lamp_emergency_time = this.m_lamp_emergency_time;
            result.m_lamp_total_operation_time = this.m_lamp_total_operation_time;

            result.m_test_delay_time = this.m_test_delay_time;

            result.m_battery_charge = this.m_battery_charge;
            result.m_duration_test_result = this.m_duration_test_result;

            result.m_circuit_failure = this.m_circuit_failure;
            result.m_battery_duration_failure = this.m_battery_duration_failure;
            result.m_battery_failure = this.m_battery_failure;
            result.m_emergency_lamp_failure = this.m_emergency_lamp_failure;
            result.m_function_test_delay_exceeded = this.m_function_test_delay_exceeded;
            result.m_duration_test_delay_exceeded = this.m_duration_test_delay_exceeded;
            result.m_function_test_failed = this.m_function_test_failed;
            result.m_duration_test_failed = this.m_duration_test_failed;

            result.m_rest_mode_active = this.m_rest_mode_active;
            result.m_normal_mode_active = this.m_normal_mode_active;
            result.m_emergency_mode_active = this.m_emergency_mode_active;
            result.m_extended_emergency_mode_active = this.m_extended_emergency_mode_active;
            result.m_function_test_in_progress = this.m_function_test_in_progress;
            result.m_duration_test_in_progress = this.m_duration_test_in_progress;
            result.m_hardwired_inhibit_active = this.m_hardwired_inhibit_active;
            result.m_hardwired_switch_is_on = this.m_hardwired_switch_is_on;
            result.m_inhibit_mode_active = this.m_inhibit_mode_active;
            result.m_function_test_done_and_result_valid = this.m_function_test_done_and_result_valid;
            result.m_duration_test_done_and_result_valid = this.m_duration_test_done_and_result_valid;
            result.m_battery_fully_charged = this.m_battery_fully_charged;

            result.m_function_test_request_pending = this.m_function_test_request_pending;
            result.m_duration_test_request_pending = this.m_duration_test_request_pending;
			
            result.m_identification_active = this.m_identification_active;
            result.m_physical_selected = this.m_physical_selected;

            // The result has never been through Init. Any subclass field not assigned above would
            // still be null.
            return result;
        }
    }

    /// <summary>
    /// This class and the ones that follow add no members and share the base state and methods.
    /// </summary>
    public class cBallast203 : cBallast2xx
    {
    }

    public class cBallast204 : cBallast2xx
    {
    }

    public class cBallast205 : cBallast2xx
    {
    }

    public class cBallast206 : cBallast2xx
    {
    }

    public class cBallast207 : cBallast2xx
    {
    }

    public class cBallast208 : cBallast2xx
    {
    }

    public class cBallast209 : cBallast2xx
    {
    }

    public class cBallast210 : cBallast2xx
    {
    }

    public class cBallast211 : cBallast2xx
    {
    }
}
