/*
 * Turns a simulated gear's state into memory records, and copies or merges simulator state. Each
 * private reader covers one data area. It picks a segment by number, reads the matching fields
 * from the gear in a fixed order into a List<object>, hands that list to the segment's MEMORY
 * type, and wraps the result with cGearData.CreateFromVariable. Every reader returns null when the
 * gear is null or the segment number has no case, so callers must check the result. GetCopy and
 * Merge take m_gateway_state_change_lock so the preset and world are not read or changed halfway.
 * The nested parameter set sets up and copies the gear count and support flags.
 */
using System.Collections.Generic;
using ProbitConstants.Probit.GearsDefines;


namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        /// <summary>
        /// Reads the base control-gear data area. Segments 0x00 to 0x04 each build a different
        /// MEMORY record from gear.m_102. Any other segment number, or a null gear, leaves the
        /// result null. The values are boxed into the list at the moment of the call, so the record
        /// is a snapshot and later changes to the gear do not show in it.
        /// </summary>
        private cGearData GetDataMemory_101_102__CONTROL_GEAR(cGear gear,byte data_segment)
        {
            // Stays null unless a case below assigns it. This null is the "no such segment" answer
            // for every unmatched segment number.
            cGearData gear_data = null;

            // A null gear skips the switch entirely, so the method returns null without touching
            // any field.
            if (gear != null)
            {
                // There is no default case. Numbers from 0x05 to 0xFF fall through and leave
                // gear_data null.
                switch (data_segment)
                {
                    case (0x00):
                        // The list is positional. Entries reach the MEMORY constructor in exactly
                        // the order written, so inserting or reordering a field shifts every later
                        // value into a different slot.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cROM.MEMORY(new List<object>(new object[]
                            {
                                gear.m_102.m_version_number,
                                gear.m_102.m_device_type,
                                gear.m_102.m_physical_minimum_level
                            })
				        ));
                        break;

                    // Eight status values, passed in the order listed. Adding or removing one
                    // changes the length and the positions the MEMORY type receives.
                    case (0x01):
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.MEMORY(new List<object>(new object[]
                            {
                                gear.m_102.m_gear_error,
                                gear.m_102.m_lamp_failure,
                                gear.m_102.m_limit_error,
                                gear.m_102.m_fade_in_progress,
                                gear.m_102.m_power_failure,
                                gear.m_102.m_dapc_sequence_active,
                                gear.m_102.m_initialization_active,
                                gear.m_102.m_physical_selected
                            })
				        ));
                        break;

                    // Two level values: the most recent arc power level first, then the current
                    // one.
                    case (0x02):
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.MEMORY(new List<object>(new object[]
                            {
                                gear.m_102.m_most_recent_arc_power_level,
                                gear.m_102.m_arc_power_level
                            })
				        ));
                        break;

                    // Six entries: the three search address parts, low then middle then high,
                    // followed by the three data transfer registers.
                    case (0x03):
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.MEMORY(new List<object>(new object[]
                            {
                                gear.m_102.m_search_address_l,
                                gear.m_102.m_search_address_m,
                                gear.m_102.m_search_address_h,
                                gear.m_102.m_dtr,
                                gear.m_102.m_dtr1,
                                gear.m_102.m_dtr2
                            })
				        ));
                        break;

                    case (0x04):
                        // This case builds its list step by step instead of with an array
                        // initializer, because the scene levels are appended in a loop. The final
                        // list holds 12 scalars followed by 16 scene levels, 28 entries in all.
                        List<object> data_array = new List<object>();
                        data_array.Add(gear.m_102.m_power_on_level);
                        data_array.Add(gear.m_102.m_system_failure_level);
                        data_array.Add(gear.m_102.m_minimum_level);
                        data_array.Add(gear.m_102.m_maximum_level);
                        data_array.Add(gear.m_102.m_fade_rate);
                        data_array.Add(gear.m_102.m_fade_time);
                        data_array.Add(gear.m_102.m_short_address);
                        data_array.Add(gear.m_102.m_random_address_l);
                        data_array.Add(gear.m_102.m_random_address_m);
                        data_array.Add(gear.m_102.m_random_address_h);
                        data_array.Add(gear.m_102.m_group_0_7);
                        data_array.Add(gear.m_102.m_group_8_15);

                        // Reads indices 0 to 15, so m_scene_level must hold at least 16 elements
                        // or this throws IndexOutOfRangeException. Scene n ends up at list
                        // position 12 + n; for example, scene 3 is entry 15.
                        for (int scene_index = 0; scene_index < 16; scene_index++)
                            data_array.Add(gear.m_102.m_scene_level[scene_index]);

                        // The NVM record receives the whole 28-entry list. Its layout therefore
                        // depends on the Add order above as well as this loop.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MEMORY(data_array));
                        break;
                }
            }
            // Null here means either no gear or an unsupported segment. Callers cannot tell the
            // two cases apart from the return value alone.
            return gear_data;
        }
        /// <summary>
        /// Reads device type 201 data. Only segment 0x00 exists, and it holds a single value, the
        /// extended version number from gear.m_201. Every other segment, and a null gear, returns
        /// null.
        /// </summary>
        private cGearData GetDataMemory_102_Device_Types__201(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if (gear != null)
            {
                // An if is used instead of a switch because there is only one valid segment. Any
                // non-zero number skips the assignment.
                if (data_segment == (0x00))
                {
                    gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__201.cROM.MEMORY(new List<object>(new object[]
							{
                                gear.m_201.m_extended_version_number
						})
					));
                }
            }
            // Null unless both the gear and segment 0x00 were given.
            return gear_data;
        }
        /// <summary>
        /// Reads device type 202 data from gear.m_202 across four segments, 0x00 to 0x03. Each one
        /// packs its fields positionally into a MEMORY record. Unknown segments and a null gear
        /// give null.
        /// </summary>
        private cGearData GetDataMemory_102_Device_Types__202(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if (gear != null)
            {
                switch (data_segment)
                {
                    case (0x00):
                        // Twelve entries: four values first, then eight "supported" flags in a
                        // fixed order that the ROM record receives position by position.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.MEMORY(new List<object>(new object[]
								{
									gear.m_202.m_extended_version_number,
									gear.m_202.m_emergency_min_level,
									gear.m_202.m_emergency_max_level,
									gear.m_202.m_rated_duration,
									gear.m_202.m_integral_emergency_control_gear_supported,
									gear.m_202.m_maintained_control_gear_supported,
									gear.m_202.m_switched_maintained_control_gear_supported,
									gear.m_202.m_auto_test_capability_supported,
									gear.m_202.m_adjustable_emergency_level_supported,
									gear.m_202.m_hardwired_inhibit_supported,
									gear.m_202.m_physical_selection_supported,
									gear.m_202.m_relight_in_rest_mode_supported
								})
							));
                        break;

                    case (0x01):
                        // Twenty-seven entries: the test delay time, battery charge and duration
                        // test result, then three runs of eight flags. Those runs are failure
                        // flags, mode and test state flags, and completion, request and selection
                        // flags. A new flag must go at the matching position, or every later flag
                        // shifts.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.MEMORY(new List<object>(new object[]
								{
									gear.m_202.m_test_delay_time,
									gear.m_202.m_battery_charge,
									gear.m_202.m_duration_test_result,
									gear.m_202.m_circuit_failure,
									gear.m_202.m_battery_duration_failure,
									gear.m_202.m_battery_failure,
									gear.m_202.m_emergency_lamp_failure,
									gear.m_202.m_function_test_delay_exceeded,
									gear.m_202.m_duration_test_delay_exceeded,
									gear.m_202.m_function_test_failed,
									gear.m_202.m_duration_test_failed,
									gear.m_202.m_rest_mode_active,
									gear.m_202.m_normal_mode_active,
									gear.m_202.m_emergency_mode_active,
									gear.m_202.m_extended_emergency_mode_active,
									gear.m_202.m_function_test_in_progress,
									gear.m_202.m_duration_test_in_progress,
									gear.m_202.m_hardwired_inhibit_active,
									gear.m_202.m_hardwired_switch_is_on,
									gear.m_202.m_inhibit_mode_active,
									gear.m_202.m_function_test_done_and_result_valid,
									gear.m_202.m_duration_test_done_and_result_valid,
									gear.m_202.m_battery_fully_charged,
									gear.m_202.m_function_test_request_pending,
									gear.m_202.m_duration_test_request_pending,
									gear.m_202.m_identification_active,
									gear.m_202.m_physical_selected
								})
							));
                        break;

                    case (0x02):
                        // Nine timing and duration values, starting with the emergency level. All
                        // are passed in the same order as the NVM record's positions.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.MEMORY(new List<object>(new object[]
								{
									gear.m_202.m_emergency_level,
									gear.m_202.m_prolong_time,
									gear.m_202.m_function_test_delay_time,
									gear.m_202.m_duration_test_delay_time,
									gear.m_202.m_function_test_interval,
									gear.m_202.m_duration_test_interval,
									gear.m_202.m_test_execution_timeout,
									gear.m_202.m_lamp_emergency_time,
									gear.m_202.m_lamp_total_operation_time
								})
							));
                        break;

                    case (0x03):
                        // Seven values that drive the simulation's behaviour: battery charge and
                        // discharge enable flags with their full times, plus the function test
                        // duration and the two test start flags.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.MEMORY(new List<object>(new object[]
								{
									gear.m_202.m_battery_charge_enabled,
									gear.m_202.m_battery_full_charge_time,
									gear.m_202.m_battery_discharge_enabled,
									gear.m_202.m_battery_full_discharge_time,
									gear.m_202.m_function_test_duration,
									gear.m_202.m_start_function_test,
									gear.m_202.m_start_duration_test
								})
							));
                        break;
                }
            }
            return gear_data;
        }
        /// <summary>
        /// Reads device type 207 data from gear.m_207 across segments 0x00 to 0x03. Any other
        /// segment, or a null gear, yields null.
        /// </summary>
        private cGearData GetDataMemory_102_Device_Types__207(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if (gear != null)
            {
                switch (data_segment)
                {
                    case (0x00):
                        // Twenty-seven entries: three values, then three groups of eight flags.
                        // The "unused" entries are passed on purpose so that each group keeps
                        // eight positions and the entries after them do not move.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.MEMORY(new List<object>(new object[]
								{
                                    gear.m_207.m_extended_version_number,
                                    gear.m_207.m_physical_min_level_linear,
                                    gear.m_207.m_minimum_fast_fade_time,
                                    gear.m_207.m_led_power_supply_integrated,
                                    gear.m_207.m_led_module_integrated,
                                    gear.m_207.m_ac_supply_is_possible,
                                    gear.m_207.m_dc_supply_is_possible,
                                    gear.m_207.m_gear_type_unused_bit_4,
                                    gear.m_207.m_gear_type_unused_bit_5,
                                    gear.m_207.m_gear_type_unused_bit_6,
                                    gear.m_207.m_gear_type_unused_bit_7,
                                    gear.m_207.m_pwm_mode_is_possible,
                                    gear.m_207.m_am_mode_is_possible,
                                    gear.m_207.m_output_current_control_is_possible,
                                    gear.m_207.m_high_current_pulse_mode_is_possible,
                                    gear.m_207.m_possible_operating_modes_unused_bit_4,
                                    gear.m_207.m_possible_operating_modes_unused_bit_5,
                                    gear.m_207.m_possible_operating_modes_unused_bit_6,
                                    gear.m_207.m_possible_operating_modes_unused_bit_7,
                                    gear.m_207.m_short_circuit_detection_supported,
                                    gear.m_207.m_open_circuit_detection_supported,
                                    gear.m_207.m_load_decrease_detection_supported,
                                    gear.m_207.m_load_increase_detection_supported,
                                    gear.m_207.m_current_protector_supported,
                                    gear.m_207.m_thermal_shutdown_supported,
                                    gear.m_207.m_thermal_overload_supported,
                                    gear.m_207.m_physical_selection_supported
								})
							));
                        break;

                    case (0x01):
                        // Fourteen entries: seven failure or protection states, then seven
                        // operating mode entries. The last three of those are the unused positions
                        // that fill the group of eight mode bits.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.MEMORY(new List<object>(new object[]
								{
                                    gear.m_207.m_short_circuit,
                                    gear.m_207.m_open_circuit,
                                    gear.m_207.m_load_decrease,
                                    gear.m_207.m_load_increase,
                                    gear.m_207.m_current_protector_is_active,
                                    gear.m_207.m_thermal_shutdown,
                                    gear.m_207.m_thermal_overload,
                                    gear.m_207.m_pwm_mode_is_active,
                                    gear.m_207.m_am_mode_is_active,
                                    gear.m_207.m_output_is_current_controlled,
                                    gear.m_207.m_high_current_pulse_mode_is_active,
                                    gear.m_207.m_operating_mode_unused_bit_5,
                                    gear.m_207.m_operating_mode_unused_bit_6,
                                    gear.m_207.m_operating_mode_unused_bit_7
								})
							));
                        break;

                    case (0x02):
                        // Five entries in a fixed order: fast fade time, dimming curve, and three
                        // flags.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.MEMORY(new List<object>(new object[]
								{
                                    gear.m_207.m_fast_fade_time,
                                    gear.m_207.m_dimming_curve,
                                    gear.m_207.m_current_protector_enabled,
                                    gear.m_207.m_reference_measurement_failed,
                                    gear.m_207.m_non_logarithmic_dimming_curve_is_active
								})
							));
                        break;

                    case (0x03):
                        // Three values that control simulated reference measurements: whether one
                        // runs, how long it takes, and whether it should fail.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.MEMORY(new List<object>(new object[]
								{
                                    gear.m_207.m_reference_measurement_enabled,
                                    gear.m_207.m_reference_measurement_duration,
                                    gear.m_207.m_reference_measurement_should_fail
								})
							));
                        break;
                }
            }
            return gear_data;
        }
        /// <summary>
        /// Reads device type 209 data from gear.m_209. Segments 0x00 to 0x0A are covered, eleven in
        /// all. The scene colours are split over four segments, and the per-primary limits form one
        /// record. Unmatched segments and a null gear return null.
        /// </summary>
        private cGearData GetDataMemory_102_Device_Types__209(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if (gear != null)
            {
                switch (data_segment)
                {
                    case (0x00):
                        // Twelve entries: the version number, five reserved feature bits, four
                        // capability flags, and the two channel counts. The reserved bits hold
                        // their positions so that the capability flags stay in place.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cROM.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_extended_version_number,
                                    gear.m_209.m_gear_features_reserved_bit1,
                                    gear.m_209.m_gear_features_reserved_bit2,
                                    gear.m_209.m_gear_features_reserved_bit3,
                                    gear.m_209.m_gear_features_reserved_bit4,
                                    gear.m_209.m_gear_features_reserved_bit5,
                                    gear.m_209.m_auto_calibration_supported,
                                    gear.m_209.m_auto_calibration_recovery_supported,
                                    gear.m_209.m_xy_capable,
                                    gear.m_209.m_tc_capable,
                                    gear.m_209.m_number_of_primaries,
                                    gear.m_209.m_number_of_rgbwaf_channels
								})
							));
                        break;

                    case (0x01):
                        // Nine status and activity values, positional as in every other segment.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cStatus.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_automatic_activation,
                                    gear.m_209.m_xy_out_of_range,
                                    gear.m_209.m_tc_out_of_range,
                                    gear.m_209.m_auto_calibration_running,
                                    gear.m_209.m_auto_calibration_successful,
                                    gear.m_209.m_xy_active,
                                    gear.m_209.m_tc_active,
                                    gear.m_209.m_primary_n_active,
                                    gear.m_209.m_rgbwaf_active
								})
							));
                        break;

                    case (0x02):
                        // Two colour values, most recent first and actual second, in the order the
                        // cColour record expects.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cColour.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_most_recent_colour,
                                    gear.m_209.m_actual_colour
								})
							));
                        break;

                    case (0x03):
                        // The temporary colour, then the report colour.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cRAM.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_temporary_colour,
                                    gear.m_209.m_report_colour
								})
							));
                        break;

                    case (0x04):
                        // The power-on colour, then the system failure colour.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cNVM.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_power_on_colour,
                                    gear.m_209.m_system_failure_colour
								})
							));
                        break;

                    case (0x05):
                        // Scene colours are split into four segments of four. Segment s covers
                        // scenes (s − 5) × 4 to (s − 5) × 4 + 3; for example, 0x05 holds scenes 0
                        // to 3. m_scene_colour must therefore hold at least 16 elements.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_scene_colour[0],
                                    gear.m_209.m_scene_colour[1],
                                    gear.m_209.m_scene_colour[2],
                                    gear.m_209.m_scene_colour[3]
								})
							));
                        break;

                    case (0x06):
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_scene_colour[4],
                                    gear.m_209.m_scene_colour[5],
                                    gear.m_209.m_scene_colour[6],
                                    gear.m_209.m_scene_colour[7]
								})
							));
                        break;

                    case (0x07):
                        // Following the same scheme, segment 0x07 gives (7 − 5) × 4 = 8, so it
                        // holds scenes 8 to 11.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_scene_colour[8],
                                    gear.m_209.m_scene_colour[9],
                                    gear.m_209.m_scene_colour[10],
                                    gear.m_209.m_scene_colour[11]
								})
							));
                        break;

                    case (0x08):
                        // The last scene segment holds scenes 12 to 15, which is why
                        // m_scene_colour needs 16 entries.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_scene_colour[12],
                                    gear.m_209.m_scene_colour[13],
                                    gear.m_209.m_scene_colour[14],
                                    gear.m_209.m_scene_colour[15]
								})
							));
                        break;

                    case (0x09):
                        // Twenty-eight entries: six x coordinates, six y coordinates, six ty
                        // values, four colour temperature limits, and six assigned colours. Every
                        // per-primary array is read at indices 0 to 5, so each needs at least six
                        // elements.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cNVMLimits.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_x_coordinate_of_primary[0],
                                    gear.m_209.m_x_coordinate_of_primary[1],
                                    gear.m_209.m_x_coordinate_of_primary[2],
                                    gear.m_209.m_x_coordinate_of_primary[3],
                                    gear.m_209.m_x_coordinate_of_primary[4],
                                    gear.m_209.m_x_coordinate_of_primary[5],
                                    gear.m_209.m_y_coordinate_of_primary[0],
                                    gear.m_209.m_y_coordinate_of_primary[1],
                                    gear.m_209.m_y_coordinate_of_primary[2],
                                    gear.m_209.m_y_coordinate_of_primary[3],
                                    gear.m_209.m_y_coordinate_of_primary[4],
                                    gear.m_209.m_y_coordinate_of_primary[5],
                                    gear.m_209.m_ty_of_primary[0],
                                    gear.m_209.m_ty_of_primary[1],
                                    gear.m_209.m_ty_of_primary[2],
                                    gear.m_209.m_ty_of_primary[3],
                                    gear.m_209.m_ty_of_primary[4],
                                    gear.m_209.m_ty_of_primary[5],
                                    gear.m_209.m_physical_coolest,
                                    gear.m_209.m_physical_warmest,
                                    gear.m_209.m_coolest,
                                    gear.m_209.m_warmest,
                                    gear.m_209.m_assigned_colour[0],
                                    gear.m_209.m_assigned_colour[1],
                                    gear.m_209.m_assigned_colour[2],
                                    gear.m_209.m_assigned_colour[3],
                                    gear.m_209.m_assigned_colour[4],
                                    gear.m_209.m_assigned_colour[5]
								})
							));
                        break;

                    case (0x0A):
                        // Three values that control the simulated calibration: enabled, duration,
                        // and whether it should fail.
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__209.cInternal.MEMORY(new List<object>(new object[]
								{
                                    gear.m_209.m_calibration_enabled,
                                    gear.m_209.m_calibration_duration,
                                    gear.m_209.m_calibration_should_fail
								})
							));
                        break;
                }
            }
            return gear_data;
        }
        /// <summary>
        /// Reads the general memory bank settings. Only segment 0x00 exists, and it yields six
        /// values from gear.m_memory_banks: three checksum flags, then three shared segment start
        /// values, each in bank 0, bank 1, bank X order.
        /// </summary>
        private cGearData GetDataMemory_102_MEMBANKS__GENERAL(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if (gear != null)
            {
                if (data_segment == (0x00))
                {
                    // The checksum flags come before the shared segment starts. Mixing the two
                    // groups would pair a bank with the wrong value.
                    gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.MEMORY(new List<object>(new object[]
							{
								gear.m_memory_banks.m_calculate_checksum_bank0,
								gear.m_memory_banks.m_calculate_checksum_bank1,
								gear.m_memory_banks.m_calculate_checksum_bankx,
                                gear.m_memory_banks.m_bank0_shared_segment_start,
                                gear.m_memory_banks.m_bank1_shared_segment_start,
                                gear.m_memory_banks.m_bankx_shared_segment_start
							})
						));
                }
            }

            return gear_data;
        }
        /// <summary>
        /// Reads 32-byte memory blocks. Segments 0x00 to 0x02 come from the gear's own banks 0, 1
        /// and X. Segments 0x03 to 0x0A come from rows 0 to 7 of the shared memory held by
        /// gear.m_world, not by the gear itself. Unknown segments and a null gear give null.
        /// </summary>
        private cGearData GetDataMemory_102_MEMBANKS__MEMORY_DATA(cGear gear, byte data_segment)
        {
            cGearData gear_data = null;

            if (gear != null)
            {
                switch (data_segment)
                {
                    case (0x00):
                        // data_array is declared in this case but reused by the later cases. A C#
                        // switch body is one scope, and each later case assigns it a new list
                        // before use, so no case sees another case's entries.
                        List<object> data_array = new List<object>();

                        // Copies exactly 32 elements. The bank array must hold at least 32 or this
                        // throws; elements past index 31 are not included.
                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_memory_banks.m_bank0_memory_value[byte_index]);

                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank0.MEMORY(data_array));
                        break;

                    // Same 32-byte copy as bank 0, but from m_bank1_memory_value into the cBank1
                    // record.
                    case (0x01):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_memory_banks.m_bank1_memory_value[byte_index]);

                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank1.MEMORY(data_array));
                        break;

                    case (0x02):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_memory_banks.m_bankx_memory_value[byte_index]);

                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBankX.MEMORY(data_array));
                        break;

                    // Shared memory starts here. The row index is data_segment − 3; for example,
                    // 0x03 reads row 0 and 0x0A reads row 7.
                    case (0x03):
                        data_array = new List<object>();

                        // Reads through gear.m_world, so gears that reference the same world
                        // object see the same row. m_world and its shared segments must not be
                        // null here.
                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[0, byte_index]);
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock0.MEMORY(data_array));
                        break;

                    case (0x04):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[1, byte_index]);
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock1.MEMORY(data_array));
                        break;

                    // By the same mapping, 0x05 − 3 = 2, so this reads shared row 2 into
                    // cSharedMemoryBlock2.
                    case (0x05):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[2, byte_index]);

                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock2.MEMORY(data_array));
                        break;

                    case (0x06):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[3, byte_index]);
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock3.MEMORY(data_array));
                        break;

                    case (0x07):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[4, byte_index]);
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock4.MEMORY(data_array));
                        break;

                    case (0x08):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[5, byte_index]);

                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock5.MEMORY(data_array));
                        break;

                    case (0x09):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[6, byte_index]);
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock6.MEMORY(data_array));
                        break;

                    // The last shared row: 0x0A − 3 = 7. Segments above 0x0A match no case and
                    // return null.
                    case (0x0A):
                        data_array = new List<object>();

                        for (int byte_index = 0; byte_index < 32; byte_index++)
                            data_array.Add(gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[7, byte_index]);
                        gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariable(new ProbitConstants.Probit.GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock7.MEMORY(data_array));
                        break;
                }
            }
            // The list holds boxed copies of the bytes, so later writes to the banks or shared
            // rows do not reach the returned record.
            return gear_data;
        }

        /// <summary>
        /// Returns null when the simulator is not Valid or has no world. Otherwise the lookup,
        /// including how an out-of-range gear_number is handled, is left to m_world.GetGear.
        /// </summary>
        public cGear GetGear(int gear_number)
        {
            // Checked before m_world is touched, so a simulator that is not Valid never forwards
            // the request.
            if (!Valid)
                return null;

            if (m_world != null)
                return m_world.GetGear(gear_number);

            return null;
        }

        /// <summary>
        /// Builds a separate simulator holding the gear count plus copies of the preset and the
        /// world. m_world.GetCopy and m_simulator_preset.GetCopy are called without null checks, so
        /// both must be set when this is called.
        /// </summary>
        internal cSimulatorObject GetCopy()
        {
            cSimulatorObject simulator = new cSimulatorObject();

            // Holding the gateway lock means a concurrent gateway state change cannot update the
            // preset or world while they are being copied. The three fields are therefore copied
            // as one consistent state.
            lock (m_gateway_state_change_lock)
            {
                simulator.m_hw_num_gears = m_hw_num_gears;
                // Uses the parameter set's own GetCopy, so the copy gets new flag arrays instead
                // of sharing them with this simulator.
                simulator.m_simulator_preset = m_simulator_preset.GetCopy();
                simulator.m_world = m_world.GetCopy();
            }

            // The new object is returned outside the lock. It shares no fields with this one
            // except what the world and preset copies themselves share.
            return simulator;
        }

        /// <summary>
        /// Folds another simulator's world back into this one, which suits a copy made by GetCopy.
        /// A null or invalid source is ignored silently, and only the world is merged: the gear
        /// count and the preset are left unchanged.
        /// </summary>
        internal void Merge(cSimulatorObject simulator)
        {
            if (simulator != null && simulator.Valid)
            {
                // Uses the same lock as GetCopy, so a merge and a copy cannot run over the same
                // world at the same time.
                lock (m_gateway_state_change_lock)
                {
                    // Only this simulator's lock is held. The source simulator's world is read
                    // while its own lock is not taken.
                    m_world.Merge(simulator.m_world);
                }
            }
        }

        internal partial class cSimulatorParametersSet
        {
            /// <summary>
            /// The number of gears to simulate, as set by SetSimulationType and copied by GetCopy.
            /// </summary>
            internal int m_num_gears;

            /// <summary>
            /// Picks the gear count and support flags from the hardware gear count. Zero takes the
            /// first branch: all support flags are switched on, and the count becomes MAX_NUM_GEARS
            /// when it is between 1 and 63, otherwise 64. A non-zero count switches all flags off
            /// and caps the count at MAX_NUM_GEARS only when that is positive and smaller.
            /// </summary>
            internal void SetSimulationType(int hw_num_gears)
            {
                if (hw_num_gears == 0)//no hardware
                {
                    // Examples: MAX_NUM_GEARS 16 gives 16, while 0 or 100 gives 64. The count
                    // therefore never exceeds 64 in this branch.
                    if ((cSimulatorFramework.MAX_NUM_GEARS > 0) && (cSimulatorFramework.MAX_NUM_GEARS < 64))
                        m_num_gears = (int)cSimulatorFramework.MAX_NUM_GEARS;
                    else
                        m_num_gears = 64;

                    // Writes indices 0 to 10, so m_device_type_supported must hold at least 11
                    // elements. Any entries past index 10 keep their previous values.
                    for (int device_type_element_index = 0; device_type_element_index < 11; device_type_element_index++)
                        m_device_type_supported[device_type_element_index] = true;

                    // The loop bound of 1 means only index 0 is written. The same holds for the
                    // gear feature loop below.
                    for (int function_block_element_index = 0; function_block_element_index < 1; function_block_element_index++)
                        m_function_block_supported[function_block_element_index] = true;

                    for (int gear_feature_element_index = 0; gear_feature_element_index < 1; gear_feature_element_index++)
                        m_gear_feature_supported[gear_feature_element_index] = true;
                }
                else
                {
                    // Examples with hw_num_gears 10: MAX_NUM_GEARS 4 gives 4; 0 or 20 gives 10. A
                    // non-positive maximum means no cap.
                    if ((cSimulatorFramework.MAX_NUM_GEARS > 0) && (cSimulatorFramework.MAX_NUM_GEARS < hw_num_gears))
                        m_num_gears = (int)cSimulatorFramework.MAX_NUM_GEARS;
                    else
                        m_num_gears = (int)hw_num_gears;

                    // With real hardware present, every support flag is cleared. These writes
                    // cover the same indices as the no-hardware branch, so the same array lengths
                    // are required.
                    for (int device_type_element_index = 0; device_type_element_index < 11; device_type_element_index++)
                        m_device_type_supported[device_type_element_index] = false;

                    for (int function_block_element_index = 0; function_block_element_index < 1; function_block_element_index++)
                        m_function_block_supported[function_block_element_index] = false;

                    for (int gear_feature_element_index = 0; gear_feature_element_index < 1; gear_feature_element_index++)
                        m_gear_feature_supported[gear_feature_element_index] = false;
                }
            }

            /// <summary>
            /// Makes a new parameter set holding this one's gear count and flag values. Values are
            /// written into the new instance's arrays, so its construction must already allocate
            /// arrays at least as long as the loops below.
            /// </summary>
            internal cSimulatorParametersSet GetCopy()
            {
                // Entries outside the indices copied below keep whatever the new instance starts
                // with, not this instance's values.
                cSimulatorParametersSet simulator_parameters_set = new cSimulatorParametersSet();
                simulator_parameters_set.m_num_gears = m_num_gears;

                // Copies flags element by element, so the copy owns separate arrays and later
                // changes to either set do not affect the other.
                for (int device_type_element_index = 0; device_type_element_index < 11; device_type_element_index++)
                    simulator_parameters_set.m_device_type_supported[device_type_element_index] = m_device_type_supported[device_type_element_index];

                for (int function_block_element_index = 0; function_block_element_index < 1; function_block_element_index++)
                    simulator_parameters_set.m_function_block_supported[function_block_element_index] = m_function_block_supported[function_block_element_index];

                for (int gear_feature_element_index = 0; gear_feature_element_index < 1; gear_feature_element_index++)
                    simulator_parameters_set.m_gear_feature_supported[gear_feature_element_index] = m_gear_feature_supported[gear_feature_element_index];

                // Only m_num_gears and the three flag arrays are carried over. Any other state in
                // this partial class is not copied here.
                return simulator_parameters_set;
            }
        }
    }
}
