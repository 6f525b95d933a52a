
/*
 * Copies incoming values for one gear's 207 data into the gear.m_207 fields, choosing the target
 * field from the item's segment and variable index. Control passes through three nested choices:
 * the part must be Part0, the segment picks a variable table (ROM, RAM, NVM or internal), and the
 * variable index picks one field or a whole group. Every write goes through SetGearValue, whose
 * boolean results are OR-ed into the returned flag. A group entry (the variable ending in __0)
 * writes several fields from consecutive slots of m_values. A single entry writes one field from
 * slot 0.
 */
namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
		/// <summary>
		/// Returns false when the input is rejected or when nothing matches. Otherwise it returns
		/// the OR of every SetGearValue result made along the chosen branch. The gear is changed in
		/// place through ref arguments on gear.m_207, so the caller sees the new values in the same
		/// gear object.
		/// </summary>
		private bool UpdateGearValues_102_Device_Types__207(cGear gear, ProbitConstants.Probit.GearsDefines.cGearData gear_data)
        {
            // Starts false so that a rejected item, an unknown segment or an unmatched variable
            // all report false without a separate return path.
            bool ret_val = false;
            // The && chain short-circuits left to right, so m_data_type is checked for null before
            // its m_part is read. Items for any part other than Part0 fall through to return false
            // untouched. gear.m_207 and gear_data.m_values are not checked here, so both must
            // already be present for any item that passes this test.
            if ((gear != null) && (null != gear_data) && (null != gear_data.m_data_type) && (gear_data.m_data_type.m_part == ProbitConstants.Probit.GearsDefines.cGearDataEnums.ePartSelection.Part0) )
            {
                    // The segment is a byte. Cases compare it against memory-bank enum values cast
                    // to byte, and one case uses the plain literal 3. A segment that matches no
                    // case reaches the empty default and changes nothing.
                    switch (gear_data.m_data_type.m_segment)
                    {
                        // The ROM bank holds the fields read by capability flags and fixed device
                        // values. It has the largest variable table here, 27 single variables plus
                        // one group.
                        case (byte)(ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.eMemoryBank.MB0):
                        {
                            // The raw variable index is mapped onto the ROM variable enum, with
                            // Invalid passed as the fallback argument. No case below handles
                            // Invalid, so an index that maps to it, or to any value not listed,
                            // writes nothing and leaves ret_val false.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables>(gear_data.m_data_type.m_variable_index, ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Invalid))
                            {
                                // The group entry fills every ROM field in one call. Slot n-1 of
                                // m_values feeds the variable whose name ends in __n. For example,
                                // slot 2 goes to m_minimum_fast_fade_time, the same field that
                                // Minimum_fast_fade_time__3 writes from slot 0. m_values must hold
                                // at least 27 entries here, or indexing slot 26 throws
                                // IndexOutOfRangeException. The throw comes only after the earlier
                                // fields are already written.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.EN__Version_Number__NC__0:
                                {
                                    // Each line uses |= rather than ||. The right-hand call
                                    // therefore always runs, and every later field is still
                                    // written even after an earlier SetGearValue has returned
                                    // true.
                                    ret_val |= SetGearValue(ref gear.m_207.m_extended_version_number, gear_data.m_values[0]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_physical_min_level_linear, gear_data.m_values[1]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_minimum_fast_fade_time, gear_data.m_values[2]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_led_power_supply_integrated, gear_data.m_values[3]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_led_module_integrated, gear_data.m_values[4]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_ac_supply_is_possible, gear_data.m_values[5]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_dc_supply_is_possible, gear_data.m_values[6]);
                                    // The four gear-type unused bits are still copied, in slots 7
                                    // to 10. Dropping these lines would shift nothing, because
                                    // each slot is addressed by a fixed index. The fields would
                                    // just stop tracking the incoming data.
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_4, gear_data.m_values[7]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_5, gear_data.m_values[8]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_6, gear_data.m_values[9]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_7, gear_data.m_values[10]);
                                    // Slots 11 to 18 cover the operating-mode capability flags:
                                    // four named modes followed by four unused bits, in the same
                                    // order as the single-variable cases 12 to 19 below.
                                    ret_val |= SetGearValue(ref gear.m_207.m_pwm_mode_is_possible, gear_data.m_values[11]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_am_mode_is_possible, gear_data.m_values[12]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_output_current_control_is_possible, gear_data.m_values[13]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_high_current_pulse_mode_is_possible, gear_data.m_values[14]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_4, gear_data.m_values[15]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_5, gear_data.m_values[16]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_6, gear_data.m_values[17]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_7, gear_data.m_values[18]);
                                    // Slots 19 to 26 are the detection and protection capability
                                    // flags. They end with physical selection in slot 26, the
                                    // highest index read anywhere in this method.
                                    ret_val |= SetGearValue(ref gear.m_207.m_short_circuit_detection_supported, gear_data.m_values[19]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_open_circuit_detection_supported, gear_data.m_values[20]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_decrease_detection_supported, gear_data.m_values[21]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_increase_detection_supported, gear_data.m_values[22]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_current_protector_supported, gear_data.m_values[23]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_shutdown_supported, gear_data.m_values[24]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_overload_supported, gear_data.m_values[25]);
                                    // This is the last group write. The break then leaves only the
                                    // inner variable switch. The outer segment case still needs
                                    // its own break at the end.
                                    ret_val |= SetGearValue(ref gear.m_207.m_physical_selection_supported, gear_data.m_values[26]);
                                    break;
                                }
                                // From here on, each single-variable case writes exactly one field
                                // from slot 0. The caller then needs to supply only a one-element
                                // m_values for these entries.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Extended_Version_Number__1:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_extended_version_number, gear_data.m_values[0]);
                                    break;
                                }
                                // Worked example: segment MB0 with a variable index that maps to
                                // Physical_minimum_level__2 writes m_values[0] into
                                // m_physical_min_level_linear. The result is whatever SetGearValue
                                // returns for that one field.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Physical_minimum_level__2:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_physical_min_level_linear, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Minimum_fast_fade_time__3:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_minimum_fast_fade_time, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.LED_power_supply_is_integrated_into_the_gear__4:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_led_power_supply_integrated, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.LED_module_is_integrated_into_the_gear__5:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_led_module_integrated, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.AC_supply_is_possible__6:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_ac_supply_is_possible, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.DC_supply_is_possible__7:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_dc_supply_is_possible, gear_data.m_values[0]);
                                    break;
                                }
                                // The gear-type unused bits 4 to 7 (variables 8 to 11) can be set
                                // one at a time, just like the named flags.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Gear_type_Unused_bit_4__8:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_4, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Gear_type_Unused_bit_5__9:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_5, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Gear_type_Unused_bit_6__10:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_6, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Gear_type_Unused_bit_7__11:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_gear_type_unused_bit_7, gear_data.m_values[0]);
                                    break;
                                }
                                // Variables 12 and 13 write the mode-possible fields
                                // m_pwm_mode_is_possible and m_am_mode_is_possible. The enum names
                                // differ from the field names, so search by field when tracing
                                // these.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.PWM_is_possible_but_DALI_730__12:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_pwm_mode_is_possible, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.AM_is_possible_but_DALI_730__13:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_am_mode_is_possible, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Output_current_control_is_possible__14:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_output_current_control_is_possible, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.High_current_pulse_mode_is_possible__15:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_high_current_pulse_mode_is_possible, gear_data.m_values[0]);
                                    break;
                                }
                                // The enum names Unused_bit_4__16 to Unused_bit_7__19 do not
                                // repeat the "possible operating modes" prefix. Their target
                                // fields show that they belong to that group and not to the
                                // gear-type group above.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Unused_bit_4__16:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_4, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Unused_bit_5__17:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_5, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Unused_bit_6__18:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_6, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Unused_bit_7__19:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_7, gear_data.m_values[0]);
                                    break;
                                }
                                // Variables 20 to 27 are the protection and detection capability
                                // flags. Each one mirrors a slot between 19 and 26 of the ROM
                                // group entry.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Short_Circuit_Detection_supported__20:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_short_circuit_detection_supported, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Open_Circuit_Detection_supported__21:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_open_circuit_detection_supported, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Load_Decrease_Detection_supported__22:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_decrease_detection_supported, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Load_Increase_Detection_supported__23:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_increase_detection_supported, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Current_Protector_supported__24:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_current_protector_supported, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Thermal_shut_down_supported__25:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_shutdown_supported, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Thermal_overload_supported__26:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_overload_supported, gear_data.m_values[0]);
                                    break;
                                }
                                // The last ROM variable, number 27, maps to
                                // m_physical_selection_supported. A new ROM variable would need
                                // both a case here and a slot in the group entry to keep the two
                                // write paths in step.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cROM.eVariables.Physical_Selection_implemented__27:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_physical_selection_supported, gear_data.m_values[0]);
                                    break;
                                }
                            }
                            // This leaves the segment switch after the ROM handling. C# requires
                            // it, because a case section may not fall through into the RAM case.
                            break;
                        }
                        // The RAM bank holds the status and active-mode fields that describe
                        // current conditions, as opposed to the fixed capabilities written in the
                        // ROM branch.
                        case (byte)(ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.eMemoryBank.MB1_RAM):
                        {
                            // This is the same fallback lookup as for ROM, but against the RAM
                            // variable enum. An index valid in one table is read against this
                            // table's own cases, so the same number can address a different field
                            // in each segment.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables>(gear_data.m_data_type.m_variable_index, ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Invalid))
                            {
                                // The RAM group entry writes 14 fields from slots 0 to 13, so
                                // m_values must have at least 14 entries. Slot n-1 again feeds
                                // variable __n. For example, slot 7 feeds m_pwm_mode_is_active,
                                // which PWM_mode_is_active__8 writes alone.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.EN__Status_Information__NC__0:
                                {
                                    // Slots 0 to 6 are the fault and protection status flags. They
                                    // follow the same order as the ROM detection capabilities,
                                    // which keeps each status next to its matching "supported"
                                    // field.
                                    ret_val |= SetGearValue(ref gear.m_207.m_short_circuit, gear_data.m_values[0]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_open_circuit, gear_data.m_values[1]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_decrease, gear_data.m_values[2]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_increase, gear_data.m_values[3]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_current_protector_is_active, gear_data.m_values[4]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_shutdown, gear_data.m_values[5]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_overload, gear_data.m_values[6]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_pwm_mode_is_active, gear_data.m_values[7]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_am_mode_is_active, gear_data.m_values[8]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_output_is_current_controlled, gear_data.m_values[9]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_high_current_pulse_mode_is_active, gear_data.m_values[10]);
                                    // Slots 11 to 13 carry operating-mode unused bits 5 to 7.
                                    // Unlike ROM, there is no unused bit 4 here, because slot 10
                                    // already holds the high current pulse mode flag.
                                    ret_val |= SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_5, gear_data.m_values[11]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_6, gear_data.m_values[12]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_7, gear_data.m_values[13]);
                                    break;
                                }
                                // Single RAM variables 1 to 14 each update one status field from
                                // slot 0. The other RAM fields are left as they were.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Short_Circuit__1:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_short_circuit, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Open_Circuit__2:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_open_circuit, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Load_Decrease__3:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_decrease, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Load_Increase__4:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_load_increase, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Current_Protector_is_active__5:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_current_protector_is_active, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Thermal_shut_down__6:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_shutdown, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Thermal_overload__7:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_thermal_overload, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.PWM_mode_is_active__8:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_pwm_mode_is_active, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.AM_mode_is_active__9:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_am_mode_is_active, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Output_is_current_controlled__10:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_output_is_current_controlled, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.High_Current_Pulse_Mode_is_active__11:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_high_current_pulse_mode_is_active, gear_data.m_values[0]);
                                    break;
                                }
                                // The three operating-mode unused bits can be written separately,
                                // matching slots 11 to 13 of the group entry.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Operating_mode_Unused_bit_5__12:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_5, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Operating_mode_Unused_bit_6__13:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_6, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cRAM.eVariables.Operating_mode_Unused_bit_7__14:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_7, gear_data.m_values[0]);
                                    break;
                                }
                            }
                            // This ends the RAM segment case after its inner switch finishes or
                            // matches nothing.
                            break;
                        }
                        // The NVM bank holds configuration fields: fade time, dimming curve,
                        // protector enable and the reference-measurement outcome.
                        case (byte)(ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.eMemoryBank.MB2_NVM):
                        {
                            // NVM variable indexes go through the same fallback conversion. An
                            // unmatched or Invalid index writes nothing and keeps ret_val false.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables>(gear_data.m_data_type.m_variable_index, ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.Invalid))
                            {
                                // The NVM group entry writes five fields from slots 0 to 4, so
                                // m_values must hold at least five entries.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.EN__Additional_Gear_Configuration__NC__0:
                                {
                                    // Both m_dimming_curve (slot 1) and
                                    // m_non_logarithmic_dimming_curve_is_active (slot 4) are
                                    // written. Each one is copied as given, and nothing here
                                    // checks that the two agree.
                                    ret_val |= SetGearValue(ref gear.m_207.m_fast_fade_time, gear_data.m_values[0]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_dimming_curve, gear_data.m_values[1]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_current_protector_enabled, gear_data.m_values[2]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_failed, gear_data.m_values[3]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_non_logarithmic_dimming_curve_is_active, gear_data.m_values[4]);
                                    break;
                                }
                                // Single NVM variables 1 to 5 each write one field from slot 0 and
                                // do not touch the other configuration fields.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.Fast_Fade_Time__1:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_fast_fade_time, gear_data.m_values[0]);
                                    break;
                                }
                                // Worked example: segment MB2_NVM with a variable index that maps
                                // to Dimming_Curve__2 copies m_values[0] into m_dimming_curve
                                // only.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.Dimming_Curve__2:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_dimming_curve, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.Current_Protector_Enabled__3:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_current_protector_enabled, gear_data.m_values[0]);
                                    break;
                                }
                                // m_reference_measurement_failed is stored in the NVM table. In
                                // the internal table, m_reference_measurement_should_fail is a
                                // separate field, so setting one does not update the other.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.Reference_Measurement_Failed__4:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_failed, gear_data.m_values[0]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cNVM.eVariables.Non_Logarithmic_Dimming_Curve_Is_Active__5:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_non_logarithmic_dimming_curve_is_active, gear_data.m_values[0]);
                                    break;
                                }
                            }
                            // This ends the NVM segment case. Without it, control would have to
                            // fall into case 3, which C# does not allow.
                            break;
                        }
                        // Segment 3 is compared as a plain number, not through an eMemoryBank
                        // cast. It selects the internal variable table, which holds
                        // reference-measurement fields rather than one of the named banks above.
                        case 3:
                        {
                            // The internal variable enum has its own Invalid fallback. An index
                            // with no case below leaves the gear unchanged.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.eVariables>(gear_data.m_data_type.m_variable_index, ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.eVariables.Invalid))
                            {
                                // The internal group entry writes three fields from slots 0 to 2:
                                // enable, duration and should-fail, in that order.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.eVariables.EN__Reference_Measurement__NC__0:
                                {
                                    // m_reference_measurement_enabled is written first and
                                    // m_reference_measurement_should_fail last. Since each call
                                    // runs regardless of the others, a false result from one does
                                    // not stop the rest.
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_enabled, gear_data.m_values[0]);
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_duration, gear_data.m_values[1]);
                                    // Slot 2 feeds the should-fail field, the same field that
                                    // Reference_Measurement_Should_Fail__3 writes from slot 0
                                    // below.
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_should_fail, gear_data.m_values[2]);
                                    break;
                                }
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.eVariables.Reference_Measurement_Enabled__1:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_enabled, gear_data.m_values[0]);
                                    break;
                                }
                                // Worked example: segment 3 with a variable index that maps to
                                // Reference_Measurement_Duration__2 writes m_values[0] into
                                // m_reference_measurement_duration. The return value is that one
                                // SetGearValue result.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.eVariables.Reference_Measurement_Duration__2:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_duration, gear_data.m_values[0]);
                                    break;
                                }
                                // This is the last internal variable. Adding another would mean a
                                // new case here and, to keep the group entry complete, a new slot
                                // 3 read in the __0 case.
                                case ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__207.cInternal.eVariables.Reference_Measurement_Should_Fail__3:
                                {
                                    ret_val |= SetGearValue(ref gear.m_207.m_reference_measurement_should_fail, gear_data.m_values[0]);
                                    break;
                                }
                            }
                        // This ends the internal segment case after its variable switch.
                        break;
                        }
                        // Segments outside 0 to 3 are ignored. No field is written and the method
                        // returns the initial false.
                        default:
                        {
                            break;
                        }
                    }
            }

            // Returns true only if at least one SetGearValue call on the chosen path returned
            // true. A rejected item, an unknown segment or an unmatched variable index all give
            // false.
            return ret_val;
        }
    }
}
