/*
 * Passes incoming values into the 202 device-type record of a simulated gear, choosing the target
 * fields from the part, segment and variable index that come with the data. The method first
 * checks that the data belongs to part _202. It then branches on the segment: 0 for ROM, 1 for
 * RAM, 2 for NVM and 3 for internal. Within a segment it branches on the variable index, converted
 * to that segment's enum. An All entry fills every field of the segment from consecutive positions
 * of the value list, while a single-variable entry always reads position 0. Each write is a
 * SetGearValue call on a field of gear.m_202 passed by ref, and the returned flags are ORed into
 * the result.
 */
using GearsDefines = ProbitConstants.Probit.GearsDefines;

namespace ProbitBench
{
    namespace SimulatorFramework
    {
        internal partial class cSimulatorObject
        {
            /// <summary>
            /// Works on gear in place through ref fields of gear.m_202. It returns the OR of the
            /// results of all the SetGearValue calls it makes, or false when the guard fails, the
            /// segment is unknown or no variable case matches.
            /// </summary>
            private bool UpdateGearValues_102_Device_Types__202(cGear gear, GearsDefines.cGearData gear_data)
            {
                // Starts false so that any path that makes no SetGearValue call reports false: a
                // wrong part, an unknown segment or an unmatched variable.
                bool result = false;

                // The && chain short-circuits, so m_data_type.m_part is read only after gear,
                // gear_data and m_data_type are known to be non-null. Data for any other part
                // returns false without touching gear. m_values is not part of this check, so for
                // any case that matches, the caller must supply it non-null and long enough.
                if ((gear != null) && (gear_data != null) && (gear_data.m_data_type != null) && (gear_data.m_data_type.m_part == GearsDefines.cGearDataEnums.ePartSelection._202))
                {
                    // Only segments 0 to 3 are handled. Any other segment value reaches the
                    // default branch, writes nothing and leaves result false.
                    switch (gear_data.m_data_type.m_segment)
                    {
                        // Each segment has its own variable enum, so the same numeric variable
                        // index names different fields in different segments. Index handling must
                        // therefore stay inside the segment branch.
                        case 0:
                            // The integer index is converted to the ROM enum, with Undefined
                            // passed as the fallback. No case below handles Undefined, so an index
                            // that yields it makes no call and result stays false.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables>((int)gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Undefined))
                            {
                                // All reads positions 0 to 11 of m_values in exactly this order,
                                // so the list must hold at least 12 entries. The writes run top to
                                // bottom. If an access fails partway, the fields before it have
                                // already been passed to SetGearValue.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.All:
                                    // Compound |= on a bool always evaluates its right side, so
                                    // every later SetGearValue call still runs after one has
                                    // returned true. With ||, the fields after the first true
                                    // would be skipped. For example, if only the third call
                                    // returns true, result turns true at that line and stays true
                                    // to the end.
                                    result |= SetGearValue(ref gear.m_202.m_extended_version_number, gear_data.m_values[0]);
                                    // Position 1 of the All layout. It matches
                                    // Gear_Information_Byte_1 below, which writes the same field
                                    // from position 0.
                                    result |= SetGearValue(ref gear.m_202.m_emergency_min_level, gear_data.m_values[1]);
                                    result |= SetGearValue(ref gear.m_202.m_emergency_max_level, gear_data.m_values[2]);
                                    result |= SetGearValue(ref gear.m_202.m_rated_duration, gear_data.m_values[3]);
                                    // Position 4. From here to position 11, each ROM field has a
                                    // matching Gear_Information_Byte_N case with the same N.
                                    result |= SetGearValue(ref gear.m_202.m_integral_emergency_control_gear_supported, gear_data.m_values[4]);
                                    result |= SetGearValue(ref gear.m_202.m_maintained_control_gear_supported, gear_data.m_values[5]);
                                    result |= SetGearValue(ref gear.m_202.m_switched_maintained_control_gear_supported, gear_data.m_values[6]);
                                    result |= SetGearValue(ref gear.m_202.m_auto_test_capability_supported, gear_data.m_values[7]);
                                    result |= SetGearValue(ref gear.m_202.m_adjustable_emergency_level_supported, gear_data.m_values[8]);
                                    result |= SetGearValue(ref gear.m_202.m_hardwired_inhibit_supported, gear_data.m_values[9]);
                                    result |= SetGearValue(ref gear.m_202.m_physical_selection_supported, gear_data.m_values[10]);
                                    // Position 11 is the last ROM field, so an All list longer
                                    // than 12 entries has its extra values ignored.
                                    result |= SetGearValue(ref gear.m_202.m_relight_in_rest_mode_supported, gear_data.m_values[11]);
                                    break;

                                // The single-byte cases mirror the All layout.
                                // Gear_Information_Byte_N writes the field that All fills from
                                // position N, but takes its value from position 0. For example, a
                                // Byte_3 entry with the value list {7} passes 7 to SetGearValue
                                // for m_rated_duration, the same field All would take from
                                // m_values[3].
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_0:
                                    // Every single-variable case reads only m_values[0]. A
                                    // one-entry list is enough, and any further entries are
                                    // ignored.
                                    result |= SetGearValue(ref gear.m_202.m_extended_version_number, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_1:
                                    result |= SetGearValue(ref gear.m_202.m_emergency_min_level, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_2:
                                    result |= SetGearValue(ref gear.m_202.m_emergency_max_level, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_3:
                                    result |= SetGearValue(ref gear.m_202.m_rated_duration, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_4:
                                    result |= SetGearValue(ref gear.m_202.m_integral_emergency_control_gear_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_5:
                                    result |= SetGearValue(ref gear.m_202.m_maintained_control_gear_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_6:
                                    result |= SetGearValue(ref gear.m_202.m_switched_maintained_control_gear_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_7:
                                    result |= SetGearValue(ref gear.m_202.m_auto_test_capability_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_8:
                                    result |= SetGearValue(ref gear.m_202.m_adjustable_emergency_level_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_9:
                                    result |= SetGearValue(ref gear.m_202.m_hardwired_inhibit_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_10:
                                    result |= SetGearValue(ref gear.m_202.m_physical_selection_supported, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cROM.eVariables.Gear_Information_Byte_11:
                                    result |= SetGearValue(ref gear.m_202.m_relight_in_rest_mode_supported, gear_data.m_values[0]);
                                    break;
                            }
                            // This break leaves the outer segment switch. The inner breaks only
                            // leave the variable switch, and C# does not allow falling through to
                            // the next segment.
                            break;

                        // Segment 1 uses the RAM variable enum. Its All layout is the longest
                        // here, at 27 positions.
                        case 1:
                            // Same conversion as in segment 0, but against the RAM enum. An index
                            // that yields Undefined makes no call.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables>((int)gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Undefined))
                            {
                                // All reads positions 0 to 26 in this order, so m_values needs at
                                // least 27 entries. Every single RAM case below writes one of
                                // these fields from position 0 instead.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.All:
                                    // Position 0. This is the same field that a lone
                                    // Function_Test_Delay_Timer entry writes.
                                    result |= SetGearValue(ref gear.m_202.m_test_delay_time, gear_data.m_values[0]);
                                    result |= SetGearValue(ref gear.m_202.m_battery_charge, gear_data.m_values[1]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_result, gear_data.m_values[2]);
                                    result |= SetGearValue(ref gear.m_202.m_circuit_failure, gear_data.m_values[3]);
                                    result |= SetGearValue(ref gear.m_202.m_battery_duration_failure, gear_data.m_values[4]);
                                    // Position 5. The failure flags occupy positions 3 to 6, and
                                    // the test-delay and test-failed flags follow at 7 to 10.
                                    result |= SetGearValue(ref gear.m_202.m_battery_failure, gear_data.m_values[5]);
                                    result |= SetGearValue(ref gear.m_202.m_emergency_lamp_failure, gear_data.m_values[6]);
                                    result |= SetGearValue(ref gear.m_202.m_function_test_delay_exceeded, gear_data.m_values[7]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_delay_exceeded, gear_data.m_values[8]);
                                    result |= SetGearValue(ref gear.m_202.m_function_test_failed, gear_data.m_values[9]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_failed, gear_data.m_values[10]);
                                    // Position 11. The mode flags for rest, normal, emergency and
                                    // extended emergency sit at 11 to 14. A lone Rest_Mode_Active
                                    // entry writes the same field from position 0.
                                    result |= SetGearValue(ref gear.m_202.m_rest_mode_active, gear_data.m_values[11]);
                                    result |= SetGearValue(ref gear.m_202.m_normal_mode_active, gear_data.m_values[12]);
                                    result |= SetGearValue(ref gear.m_202.m_emergency_mode_active, gear_data.m_values[13]);
                                    result |= SetGearValue(ref gear.m_202.m_extended_emergency_mode_active, gear_data.m_values[14]);
                                    // Positions 15 and 16 hold the two in-progress flags, and 17
                                    // to 19 the inhibit-related values.
                                    result |= SetGearValue(ref gear.m_202.m_function_test_in_progress, gear_data.m_values[15]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_in_progress, gear_data.m_values[16]);
                                    result |= SetGearValue(ref gear.m_202.m_hardwired_inhibit_active, gear_data.m_values[17]);
                                    result |= SetGearValue(ref gear.m_202.m_hardwired_switch_is_on, gear_data.m_values[18]);
                                    result |= SetGearValue(ref gear.m_202.m_inhibit_mode_active, gear_data.m_values[19]);
                                    // Positions 20 to 24 cover the test-done, battery-full and
                                    // request-pending flags, in the same order as their single
                                    // cases.
                                    result |= SetGearValue(ref gear.m_202.m_function_test_done_and_result_valid, gear_data.m_values[20]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_done_and_result_valid, gear_data.m_values[21]);
                                    result |= SetGearValue(ref gear.m_202.m_battery_fully_charged, gear_data.m_values[22]);
                                    result |= SetGearValue(ref gear.m_202.m_function_test_request_pending, gear_data.m_values[23]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_request_pending, gear_data.m_values[24]);
                                    result |= SetGearValue(ref gear.m_202.m_identification_active, gear_data.m_values[25]);
                                    // Position 26 is the last RAM field. Reordering these calls
                                    // would change which incoming value lands in which field, with
                                    // no error raised.
                                    result |= SetGearValue(ref gear.m_202.m_physical_selected, gear_data.m_values[26]);
                                    // This break only leaves the inner switch. The break after
                                    // this switch is still needed to leave segment 1.
                                    break;

                                // Single RAM cases take their value from position 0, whatever
                                // place the field has in the All layout. For example, a
                                // Physical_Selected entry with the list {1} passes 1 for
                                // m_physical_selected, not m_values[26].
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Function_Test_Delay_Timer:
                                    result |= SetGearValue(ref gear.m_202.m_test_delay_time, gear_data.m_values[0]);
                                    break;

                                // The enum name mentions a timer, but the value goes to
                                // m_battery_charge, the same field All fills from position 1.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Battery_Charge_Timer:
                                    result |= SetGearValue(ref gear.m_202.m_battery_charge, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Duration_test_Result:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_result, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Circuit_Failure:
                                    result |= SetGearValue(ref gear.m_202.m_circuit_failure, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Battery_Duration_Failure:
                                    result |= SetGearValue(ref gear.m_202.m_battery_duration_failure, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Battery_Failure:
                                    result |= SetGearValue(ref gear.m_202.m_battery_failure, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Emergency_Lamp_Failure:
                                    result |= SetGearValue(ref gear.m_202.m_emergency_lamp_failure, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Function_Test_Delay_Exceeded:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_delay_exceeded, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Duration_Test_Delay_Exceeded:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_delay_exceeded, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Function_Test_Failed:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_failed, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Duration_Test_Failed:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_failed, gear_data.m_values[0]);
                                    break;

                                // This writes only the rest-mode field. No other mode flag is
                                // changed here, so any consistency between the mode flags depends
                                // on what the caller sends.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Rest_Mode_Active:
                                    result |= SetGearValue(ref gear.m_202.m_rest_mode_active, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Normal_Mode_Active:
                                    result |= SetGearValue(ref gear.m_202.m_normal_mode_active, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Emergency_Mode_Active:
                                    result |= SetGearValue(ref gear.m_202.m_emergency_mode_active, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Extended_Emergency_Mode_Active:
                                    result |= SetGearValue(ref gear.m_202.m_extended_emergency_mode_active, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Function_Test_In_progress:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_in_progress, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Duration_Test_In_progress:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_in_progress, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Hardwired_Inhibit_Active:
                                    result |= SetGearValue(ref gear.m_202.m_hardwired_inhibit_active, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Hardwired_Switch_Is_On:
                                    result |= SetGearValue(ref gear.m_202.m_hardwired_switch_is_on, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Inhibit_Mode_Active:
                                    result |= SetGearValue(ref gear.m_202.m_inhibit_mode_active, gear_data.m_values[0]);
                                    break;

                                // Note the enum member's mixed casing
                                // (Function_Test_done_and_Result_valid). The case labels must
                                // match the enum names exactly as they are declared.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Function_Test_done_and_Result_valid:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_done_and_result_valid, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Duration_Test_Done_and_Result_Valid:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_done_and_result_valid, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Battery_Fully_Charged:
                                    result |= SetGearValue(ref gear.m_202.m_battery_fully_charged, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Function_Test_Request_Pending:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_request_pending, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Duration_Test_Request_Pending:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_request_pending, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Identification_Active:
                                    result |= SetGearValue(ref gear.m_202.m_identification_active, gear_data.m_values[0]);
                                    break;

                                // The last RAM case. Any RAM enum value not listed here, including
                                // Undefined, passes through the switch without a call.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cRAM.eVariables.Physical_Selected:
                                    result |= SetGearValue(ref gear.m_202.m_physical_selected, gear_data.m_values[0]);
                                    break;
                            }
                            // Leaves segment 1 so that control does not reach the NVM branch.
                            break;

                        // Segment 2 uses the NVM variable enum. Its All layout needs at least 9
                        // positions in m_values.
                        case 2:
                            // Conversion against the NVM enum, with Undefined as the fallback. As
                            // in the other segments, that value makes no call.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables>((int)gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Undefined))
                            {
                                // Positions 0 to 8 in this order, from the emergency level through
                                // the prolong time, the two test delay times, the two test
                                // intervals and the execution timeout, then the two lamp time
                                // counters. A single NVM case writes the same field from position
                                // 0.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.All:
                                    result |= SetGearValue(ref gear.m_202.m_emergency_level, gear_data.m_values[0]);
                                    result |= SetGearValue(ref gear.m_202.m_prolong_time, gear_data.m_values[1]);
                                    result |= SetGearValue(ref gear.m_202.m_function_test_delay_time, gear_data.m_values[2]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_delay_time, gear_data.m_values[3]);
                                    result |= SetGearValue(ref gear.m_202.m_function_test_interval, gear_data.m_values[4]);
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_interval, gear_data.m_values[5]);
                                    result |= SetGearValue(ref gear.m_202.m_test_execution_timeout, gear_data.m_values[6]);
                                    result |= SetGearValue(ref gear.m_202.m_lamp_emergency_time, gear_data.m_values[7]);
                                    result |= SetGearValue(ref gear.m_202.m_lamp_total_operation_time, gear_data.m_values[8]);
                                    break;

                                // A lone Emergency_Level entry writes the field that All takes
                                // from position 0.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Emergency_Level:
                                    result |= SetGearValue(ref gear.m_202.m_emergency_level, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Prolong_time:
                                    result |= SetGearValue(ref gear.m_202.m_prolong_time, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Function_Test_Delay_Time:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_delay_time, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Duration_Test_Delay_Time:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_delay_time, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Function_Test_Interval:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_interval, gear_data.m_values[0]);
                                    break;

                                // The duration-test interval is position 5 in the All layout and
                                // position 0 here.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Duration_Test_Interval:
                                    result |= SetGearValue(ref gear.m_202.m_duration_test_interval, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Test_Execution_Timeout:
                                    result |= SetGearValue(ref gear.m_202.m_test_execution_timeout, gear_data.m_values[0]);
                                    break;

                                // The two lamp time fields are the last NVM positions, 7 and 8. A
                                // single entry for either one still reads position 0.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Lamp_Emergency_Time:
                                    result |= SetGearValue(ref gear.m_202.m_lamp_emergency_time, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cNVM.eVariables.Lamp_Total_Operation_Time:
                                    result |= SetGearValue(ref gear.m_202.m_lamp_total_operation_time, gear_data.m_values[0]);
                                    break;
                            }
                            // Leaves segment 2.
                            break;

                        // Segment 3 uses the internal variable enum, with an All layout of 7
                        // positions.
                        case 3:
                            // Conversion against the internal enum. An index that yields Undefined
                            // falls through the switch with result unchanged.
                            switch (SupportLibrary.Enum.cEnum.GetEnum<GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables>((int)gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Undefined))
                            {
                                // Positions 0 to 6 in this order: battery charge enabled, full
                                // charge time, discharge enabled, full discharge time, function
                                // test duration, start function test and start duration test.
                                // m_values needs at least 7 entries.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.All:
                                    result |= SetGearValue(ref gear.m_202.m_battery_charge_enabled, gear_data.m_values[0]);
                                    result |= SetGearValue(ref gear.m_202.m_battery_full_charge_time, gear_data.m_values[1]);
                                    result |= SetGearValue(ref gear.m_202.m_battery_discharge_enabled, gear_data.m_values[2]);
                                    result |= SetGearValue(ref gear.m_202.m_battery_full_discharge_time, gear_data.m_values[3]);
                                    result |= SetGearValue(ref gear.m_202.m_function_test_duration, gear_data.m_values[4]);
                                    // The two start values are written like any other field.
                                    // Nothing in this method acts on them beyond the SetGearValue
                                    // call.
                                    result |= SetGearValue(ref gear.m_202.m_start_function_test, gear_data.m_values[5]);
                                    result |= SetGearValue(ref gear.m_202.m_start_duration_test, gear_data.m_values[6]);
                                    break;

                                // A single internal case reads position 0, so a
                                // Battery_Charge_Enabled entry with {0} passes 0 where All would
                                // use m_values[0] too. Battery_Charge_Enabled is the only internal
                                // entry whose position is the same in both forms.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Battery_Charge_Enabled:
                                    result |= SetGearValue(ref gear.m_202.m_battery_charge_enabled, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Battery_Full_Charge_Time:
                                    result |= SetGearValue(ref gear.m_202.m_battery_full_charge_time, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Battery_Discharge_Enabled:
                                    result |= SetGearValue(ref gear.m_202.m_battery_discharge_enabled, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Battery_Full_Discharge_Time:
                                    result |= SetGearValue(ref gear.m_202.m_battery_full_discharge_time, gear_data.m_values[0]);
                                    break;

                                // The function test duration is position 4 under All and position
                                // 0 here.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Function_Test_Duration:
                                    result |= SetGearValue(ref gear.m_202.m_function_test_duration, gear_data.m_values[0]);
                                    break;

                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Start_Function_Test:
                                    result |= SetGearValue(ref gear.m_202.m_start_function_test, gear_data.m_values[0]);
                                    break;

                                // The last internal case. Any other enum value, including All's
                                // counterpart Undefined, makes no call.
                                case GearsDefines.cGearDataEnums.cDeviceTypes__202.cInternal.eVariables.Start_Duration_Test:
                                    result |= SetGearValue(ref gear.m_202.m_start_duration_test, gear_data.m_values[0]);
                                    break;
                            }
                            // Leaves segment 3.
                            break;

                        // Segments outside 0 to 3 end here with no call, so result stays false.
                        default:
                            break;
                    }
                }

                // A true result means at least one SetGearValue call returned true. A false result
                // can still follow calls that were made, when every one of them returned false.
                return result;
            }
        }
    }
}
