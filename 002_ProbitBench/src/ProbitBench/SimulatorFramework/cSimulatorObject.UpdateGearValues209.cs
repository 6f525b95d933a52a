/*
 * Copies the values carried by one gear data item into the fields of gear.m_209 and reports
 * whether anything changed. The item's part must be DEVICE_TYPE_8. Its segment number, from 0 to
 * 10, picks a group of fields. Its variable index, converted into that group's own eVariables
 * enum, picks either one field or a whole-group case that fills several fields from consecutive
 * m_values entries. Each write goes through SetGearValue, and the method ORs the bool results
 * together into the value it returns. Nothing is cached between calls; the only state touched is
 * the gear object passed in.
 */
using SupportLibrary.Enum;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        /// <summary>
        /// Returns true only when at least one SetGearValue call on the chosen path returned true.
        /// Invalid or unrelated input does nothing and returns false: a null argument, a part other
        /// than DEVICE_TYPE_8, a segment outside 0 to 10, or a variable index that matches no case
        /// label. Neither gear.m_209 nor gear_data.m_values is null-checked, so callers must supply
        /// both whenever the guard below passes.
        /// </summary>
        private bool UpdateGearValues_102_Device_Types__209(cGear gear, cGearData gear_data)
        {
            // Starts false, and nothing resets it later. That is why a single true result from any
            // SetGearValue call anywhere in the chosen case is enough to make the method report an
            // update.
            bool WasUpdated = false;

            // The checks run left to right with short-circuit &&, so m_data_type is dereferenced
            // only after gear_data has been checked for null. m_part is read only after
            // m_data_type has been checked. Items for any other part skip the whole body and
            // return false, which lets callers offer every item to this method without filtering
            // first.
            if (gear != null && gear_data != null && gear_data.m_data_type != null && gear_data.m_data_type.m_part == cGearDataEnums.ePartSelection.DEVICE_TYPE_8)
            {
                // Segment numbers map to field groups: 0 ROM, 1 status, 2 colour, 3 RAM, 4 NVM, 5
                // to 8 the NVM scene blocks, 9 NVM limits, 10 internal. There is no default label,
                // so any other number writes nothing.
                switch (gear_data.m_data_type.m_segment)
                {
                    // Segment 0 holds the ROM group: version number, five reserved feature bits,
                    // capability flags and the two counts.
                    case 0:
                        {
                            // The raw variable index is turned into the ROM enum before matching.
                            // If the result equals none of the labels below, the inner switch ends
                            // without a write.
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cROM.eVariables>(gear_data.m_data_type.m_variable_index)) 
                            {
                                // The whole-group case reads twelve entries, m_values[0] to
                                // m_values[11], in the fixed order shown. Callers must supply at
                                // least twelve values. For example, m_values[10] lands in
                                // m_number_of_primaries.
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.FromVariableOneToVariableTwelve:
                                    {
                                        // The compound |= on bool does not short-circuit, so every
                                        // SetGearValue call in the block runs even after an
                                        // earlier one has returned true. Switching to || would
                                        // silently skip the later writes.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_extended_version_number, gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit1, gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit2, gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit3, gear_data.m_values[3]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit4, gear_data.m_values[4]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit5, gear_data.m_values[5]);
                                        // Entries 6 to 9 are the four capability flags. Entries 10
                                        // and 11 follow as counts, and the order here must match
                                        // the order in which callers fill m_values.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_supported, gear_data.m_values[6]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_recovery_supported, gear_data.m_values[7]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_xy_capable, gear_data.m_values[8]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_tc_capable, gear_data.m_values[9]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_number_of_primaries, gear_data.m_values[10]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_number_of_rgbwaf_channels, gear_data.m_values[11]);
                                        break;
                                    }
                                // Each single-variable case reads only m_values[0], whatever
                                // position the field has in the group layout. For example,
                                // ExtendedVersionNumber and NumberOfRgbwafChannels both take their
                                // value from entry 0.
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.ExtendedVersionNumber:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_extended_version_number, gear_data.m_values[0]);
                                        break;
                                    }
                                // The five reserved-bit cases, One to Five, map to the fields
                                // named bit1 to bit5. Their positions in the whole-group layout
                                // are entries 1 to 5.
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.GearFeaturesYesNoReservedBitOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit1, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.GearFeaturesYesNoReservedBitTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit2, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.GearFeaturesYesNoReservedBitThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit3, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.GearFeaturesYesNoReservedBitFour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit4, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.GearFeaturesYesNoReservedBitFive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_gear_features_reserved_bit5, gear_data.m_values[0]);
                                        break;
                                    }
                                // The two calibration support flags sit at group positions 6 and
                                // 7. Addressed alone, each still reads m_values[0].
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.AutoCalibrationSupported:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_supported, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.AutoCalibrationRecoverySupported:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_recovery_supported, gear_data.m_values[0]);
                                        break;
                                    }
                                // The XY and Tc capability flags, positions 8 and 9 in the group,
                                // are set one at a time here.
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.XYCapable:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_xy_capable, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.TcCapable:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_tc_capable, gear_data.m_values[0]);
                                        break;
                                    }
                                // The primary count and the channel count take group positions 10
                                // and 11. These two single cases close the ROM enum's labels.
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.NumberOfPrimaries:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_number_of_primaries, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cROM.eVariables.NumberOfRgbwafChannels:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_number_of_rgbwaf_channels, gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // This break leaves the segment switch. The breaks inside the inner
                            // case blocks only leave the variable switch, so both are needed to
                            // stop control falling into the next segment label.
                            break;
                        }
                    // Segment 1 holds the status group: nine flags covering automatic activation,
                    // out-of-range and calibration state, and which colour mode is active.
                    case 1:
                        {
                            // The index is converted into the status enum. This enum is distinct
                            // from the ROM one, so the same raw index can select a different field
                            // here.
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cStatus.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // The whole-group case needs nine values. Entries 0 to 2 are the
                                // activation and out-of-range flags, 3 and 4 the calibration
                                // running and success flags, and 5 to 8 the four active-mode
                                // flags.
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.FromVariableOneToVariableNine:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_automatic_activation, gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_xy_out_of_range, gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_tc_out_of_range, gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_running, gear_data.m_values[3]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_successful, gear_data.m_values[4]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_xy_active, gear_data.m_values[5]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_tc_active, gear_data.m_values[6]);
                                        // Entry 7 feeds m_primary_n_active and entry 8 feeds
                                        // m_rgbwaf_active. Those are the last two positions, so a
                                        // list of only eight values is too short for this case.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_primary_n_active, gear_data.m_values[7]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_rgbwaf_active, gear_data.m_values[8]);
                                        break;
                                    }
                                // Single status flags follow. Each reads m_values[0] and leaves
                                // every other status field untouched.
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.AutomaticActivation:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_automatic_activation, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.XYOutOfRange:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_xy_out_of_range, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.TcOutOfRange:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_tc_out_of_range, gear_data.m_values[0]);
                                        break;
                                    }
                                // The calibration running and success flags can be set separately.
                                // Writing one does not clear or alter the other.
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.AutoCalibrationRunning:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_running, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.AutoCalibrationSuccessful:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_auto_calibration_successful, gear_data.m_values[0]);
                                        break;
                                    }
                                // The four active-mode flags (XY, Tc, primary N, RGBWAF) are
                                // independent fields. Setting one does nothing to the rest, so no
                                // exclusivity is enforced here.
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.XYActive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_xy_active, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.TcActive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_tc_active, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.PrimaryNActive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_primary_n_active, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cStatus.eVariables.RgbwafActive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_rgbwaf_active, gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 1. An unmatched status index reaches this point with
                            // WasUpdated still false.
                            break;
                        }
                    // Segment 2 holds the colour group: the most recent colour and the actual
                    // colour.
                    case 2:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cColour.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // The two-value case writes entry 0 to the most recent colour and
                                // entry 1 to the actual colour, so m_values must hold at least two
                                // entries.
                                case cGearDataEnums.cDeviceTypes__209.cColour.eVariables.FromVariableZeroToVariableOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_most_recent_colour, gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_actual_colour, gear_data.m_values[1]);
                                        break;
                                    }
                                // The two single cases let each colour field be set alone from
                                // m_values[0].
                                case cGearDataEnums.cDeviceTypes__209.cColour.eVariables.MostRecentColour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_most_recent_colour, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cColour.eVariables.ActualColour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_actual_colour, gear_data.m_values[0]);
                                        break;
                                    }
                            }

                            // Ends segment 2.
                            break;
                        }
                    // Segment 3 holds the RAM group: the temporary colour and the report colour.
                    case 3:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cRAM.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // The pair case writes entry 0 to m_temporary_colour and entry 1
                                // to m_report_colour. It follows the same two-entry layout as the
                                // colour group.
                                case cGearDataEnums.cDeviceTypes__209.cRAM.eVariables.FromVariableZeroToVariableOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_temporary_colour, gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_report_colour, gear_data.m_values[1]);
                                        break;
                                    }
                                // The single-field cases, each reading only m_values[0].
                                case cGearDataEnums.cDeviceTypes__209.cRAM.eVariables.TemporaryColour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_temporary_colour, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cRAM.eVariables.ReportColour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_report_colour, gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 3.
                            break;
                        }
                    // Segment 4 holds the NVM group: the power-on colour and the system-failure
                    // colour.
                    case 4:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cNVM.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // Entry 0 becomes the power-on colour and entry 1 the
                                // system-failure colour. At least two values are required.
                                case cGearDataEnums.cDeviceTypes__209.cNVM.eVariables.FromVariableZeroToVariableOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_power_on_colour, gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_system_failure_colour, gear_data.m_values[1]);
                                        break;
                                    }
                                // The single-field cases use m_values[0], as in the other groups.
                                case cGearDataEnums.cDeviceTypes__209.cNVM.eVariables.PowerOnColour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_power_on_colour, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVM.eVariables.SystemFailureColour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_system_failure_colour, gear_data.m_values[0]);
                                        break;
                                    }
                            }

                            // Ends segment 4.
                            break;
                        }
                    // Segments 5 to 8 each cover four consecutive slots of m_scene_colour. The
                    // enum labels Zero to Three are relative to the block, so the array index is 4
                    // × (segment − 5) plus the label's number. Segment 5 starts at index 0.
                    case 5:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // Four values go to scene slots 0 to 3 in order, so m_values needs
                                // at least four entries.
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.eVariables.FromVariableZeroToVariableThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[0], gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[1], gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[2], gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[3], gear_data.m_values[3]);
                                        break;
                                    }
                                // The relative labels equal the absolute index only in this block,
                                // where the offset is 0.
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.eVariables.SceneColourNumberZero:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[0], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.eVariables.SceneColourNumberOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[1], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.eVariables.SceneColourNumberTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[2], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes0_3.eVariables.SceneColourNumberThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[3], gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 5.
                            break;
                        }
                    // This block's offset is 4 × (6 − 5) = 4, so its labels address scene slots 4
                    // to 7.
                    case 6:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // m_values[0] to m_values[3] land in slots 4 to 7. The values list
                                // still starts at index 0, and only the array index is offset.
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.eVariables.FromVariableZeroToVariableThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[4], gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[5], gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[6], gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[7], gear_data.m_values[3]);
                                        break;
                                    }
                                // SceneColourNumberZero here writes slot 4, not slot 0, because
                                // the label is block-relative.
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.eVariables.SceneColourNumberZero:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[4], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.eVariables.SceneColourNumberOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[5], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.eVariables.SceneColourNumberTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[6], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes4_7.eVariables.SceneColourNumberThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[7], gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 6.
                            break;
                        }
                    // Offset 4 × (7 − 5) = 8, so this block covers scene slots 8 to 11.
                    case 7:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // Entries 0 to 3 fill slots 8 to 11.
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.eVariables.FromVariableZeroToVariableThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[8], gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[9], gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[10], gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[11], gear_data.m_values[3]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.eVariables.SceneColourNumberZero:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[8], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.eVariables.SceneColourNumberOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[9], gear_data.m_values[0]);
                                        break;
                                    }
                                // Worked example: segment 7 with SceneColourNumberTwo gives 8 + 2
                                // = 10, so m_values[0] is written to m_scene_colour[10].
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.eVariables.SceneColourNumberTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[10], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes8_11.eVariables.SceneColourNumberThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[11], gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 7.
                            break;
                        }
                    // Offset 4 × (8 − 5) = 12, so this block covers slots 12 to 15. m_scene_colour
                    // must therefore have at least sixteen elements.
                    case 8:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // Entries 0 to 3 fill slots 12 to 15, completing the sixteen scene
                                // colours across segments 5 to 8.
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.eVariables.FromVariableZeroToVariableThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[12], gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[13], gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[14], gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[15], gear_data.m_values[3]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.eVariables.SceneColourNumberZero:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[12], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.eVariables.SceneColourNumberOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[13], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.eVariables.SceneColourNumberTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[14], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMScenes12_15.eVariables.SceneColourNumberThree:
                                    {
                                        // SceneColourNumberThree here is 12 + 3 = 15, the highest
                                        // scene index written anywhere in the method.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_scene_colour[15], gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 8.
                            break;
                        }
                    // Segment 9 holds the NVM limits: six x and y coordinates, six ty values, four
                    // colour-temperature limits and six assigned colours.
                    case 9:
                        {
                            // Conversion into the limits enum. This group has more labels than any
                            // other segment, twenty-eight single fields plus the range case.
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // The range case needs twenty-eight values in this layout: entries
                                // 0–5 are x coordinates, 6–11 y coordinates, 12–17 ty values,
                                // 18–21 the four limits, and 22–27 the assigned colours. Each of
                                // the three primary arrays and m_assigned_colour needs at least
                                // six elements.
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimaryOneToVariableTwentyEight:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[0], gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[1], gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[2], gear_data.m_values[2]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[3], gear_data.m_values[3]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[4], gear_data.m_values[4]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[5], gear_data.m_values[5]);
                                        // The y block starts at entry 6, so element k of
                                        // m_y_coordinate_of_primary comes from m_values[6 + k].
                                        // For example, entry 9 becomes element 3.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[0], gear_data.m_values[6]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[1], gear_data.m_values[7]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[2], gear_data.m_values[8]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[3], gear_data.m_values[9]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[4], gear_data.m_values[10]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[5], gear_data.m_values[11]);
                                        // The ty block starts at entry 12. For example,
                                        // m_values[14] becomes m_ty_of_primary[2].
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[0], gear_data.m_values[12]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[1], gear_data.m_values[13]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[2], gear_data.m_values[14]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[3], gear_data.m_values[15]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[4], gear_data.m_values[16]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[5], gear_data.m_values[17]);
                                        // Entries 18 to 21 are written in this order: physical
                                        // coolest, physical warmest, coolest, warmest.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_physical_coolest, gear_data.m_values[18]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_physical_warmest, gear_data.m_values[19]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_coolest, gear_data.m_values[20]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_warmest, gear_data.m_values[21]);
                                        // The assigned colours take the last six entries, 22 to
                                        // 27, so element k comes from m_values[22 + k].
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[0], gear_data.m_values[22]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[1], gear_data.m_values[23]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[2], gear_data.m_values[24]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[3], gear_data.m_values[25]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[4], gear_data.m_values[26]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[5], gear_data.m_values[27]);
                                        break;
                                    }
                                // The single labels count from One while the arrays count from 0.
                                // XCoordinateOfPrimaryOne writes element 0 and
                                // XCoordinateOfPrimarySix writes element 5, each from m_values[0].
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimaryOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[0], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimaryTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[1], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimaryThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[2], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimaryFour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[3], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimaryFive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[4], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.XCoordinateOfPrimarySix:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_x_coordinate_of_primary[5], gear_data.m_values[0]);
                                        break;
                                    }
                                // The y labels use the same shift: YCoordinateOfPrimaryOne writes
                                // m_y_coordinate_of_primary[0], and so on up to Six at element 5.
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.YCoordinateOfPrimaryOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[0], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.YCoordinateOfPrimaryTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[1], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.YCoordinateOfPrimaryThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[2], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.YCoordinateOfPrimaryFour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[3], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.YCoordinateOfPrimaryFive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[4], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.YCoordinateOfPrimarySix:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_y_coordinate_of_primary[5], gear_data.m_values[0]);
                                        break;
                                    }
                                // The ty labels One to Six map to m_ty_of_primary elements 0 to 5.
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.TyOfPrimaryOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[0], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.TyOfPrimaryTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[1], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.TyOfPrimaryThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[2], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.TyOfPrimaryFour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[3], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.TyOfPrimaryFive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[4], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.TyOfPrimarySix:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_ty_of_primary[5], gear_data.m_values[0]);
                                        break;
                                    }
                                // The four limit fields, each set alone from m_values[0]. No
                                // ordering between coolest and warmest, or between physical and
                                // set limits, is checked here.
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.PhysicalCoolest:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_physical_coolest, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.PhysicalWarmest:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_physical_warmest, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.Coolest:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_coolest, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.Warmest:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_warmest, gear_data.m_values[0]);
                                        break;
                                    }
                                // AssignedColourOne to Six map to m_assigned_colour elements 0 to
                                // 5, each read from m_values[0].
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.AssignedColourOne:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[0], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.AssignedColourTwo:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[1], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.AssignedColourThree:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[2], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.AssignedColourFour:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[3], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.AssignedColourFive:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[4], gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cNVMLimits.eVariables.AssignedColourSix:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_assigned_colour[5], gear_data.m_values[0]);
                                        break;
                                    }
                            }
                            // Ends segment 9.
                            break;
                        }
                    // Segment 10 holds the internal group: whether calibration is enabled, how
                    // long it lasts, and whether it should fail.
                    case 10:
                        {
                            switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__209.cInternal.eVariables>(gear_data.m_data_type.m_variable_index))
                            {
                                // The three-value case maps entry 0 to the enabled flag, entry 1
                                // to the duration and entry 2 to the should-fail flag, so m_values
                                // needs at least three entries.
                                case cGearDataEnums.cDeviceTypes__209.cInternal.eVariables.FromVariableZeroToVariableTwo:
                                    {
                                        // These three fields are set like all the others, through
                                        // SetGearValue with ORed results.
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_calibration_enabled, gear_data.m_values[0]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_calibration_duration, gear_data.m_values[1]);
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_calibration_should_fail, gear_data.m_values[2]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cInternal.eVariables.CalibrationEnabled:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_calibration_enabled, gear_data.m_values[0]);
                                        break;
                                    }
                                // The duration is passed straight through to SetGearValue. No
                                // range or unit check happens here.
                                case cGearDataEnums.cDeviceTypes__209.cInternal.eVariables.CalibrationDuration:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_calibration_duration, gear_data.m_values[0]);
                                        break;
                                    }
                                case cGearDataEnums.cDeviceTypes__209.cInternal.eVariables.CalibrationShouldFail:
                                    {
                                        WasUpdated |= SetGearValue(ref gear.m_209.m_calibration_should_fail, gear_data.m_values[0]);
                                        break;
                                    }
                            }

                            // Ends segment 10, the last segment handled. Higher numbers have no
                            // label and fall out of the switch.
                            break;
                        }
                }
            }

            // True means at least one SetGearValue call on the selected path returned true. False
            // covers both a rejected item and an accepted item whose writes all returned false;
            // callers cannot tell the two apart from this value.
            return WasUpdated;
        }
    }
}
