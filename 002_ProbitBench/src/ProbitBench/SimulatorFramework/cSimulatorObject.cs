/*
 * Copies the values carried by one gear data record into the matching fields of a simulated gear,
 * for two parts: the control gear part, whose fields live in gear.m_102, and device type 201,
 * whose field lives in gear.m_201. Each method checks for nulls and for its own part, switches on
 * the record's segment, converts the record's variable index into that segment's enum, and then
 * writes one field or, for an All index, every field of the segment in a fixed order. Each write
 * goes through SetGearValue, and the method returns the OR of those results, or false when nothing
 * in the record matched.
 */
using ProbitBench.SimulatorFramework;
using ProbitConstants.Probit.Defines;
using SupportLibrary.Enum;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        /// <summary>
        /// Applies one record to the control gear fields. A record for any other part is ignored
        /// and returns false, so a caller can offer the same record to each part's method and check
        /// the result. Single-variable indexes always read m_values[0], while an All index reads
        /// m_values by position from 0, so m_values must be at least as long as the segment's field
        /// list.
        /// </summary>
        bool UpdateGearValues_101_102__CONTROL_GEAR(cGear gear, cGearData gear_data)
        {
            // Stays false unless some SetGearValue call returns true; a record with an unknown
            // segment or variable index leaves it false and writes nothing.
            bool result = false;

            // The gear, the record and the record's data type must all be present before any
            // member is read; if any is null the method returns false without touching the gear.
            if (gear != null && gear_data != null && gear_data.m_data_type != null)
            {
                // Records addressed to another part, such as device type 201, skip this block and
                // are left to the method for that part.
                if (gear_data.m_data_type.m_part == cGearDataEnums.ePartSelection.cePART_SELECTION__CONTROL_GEAR)
                {
                    // m_segment is compared against the segment enum values cast to byte, so a
                    // segment number with no matching case skips every write.
                    switch (gear_data.m_data_type.m_segment)
                    {
                        case (byte)cGearDataEnums.c101_102__CONTROL_GEAR.eSegments.ROM:
                            {
                                // The variable index only has meaning within the current segment,
                                // so each segment converts it with its own eVariables type; a
                                // value that matches no case writes nothing.
                                switch (cEnum.GetEnum<cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables>(gear_data.m_data_type.m_variable_index))
                                {
                                    // All writes the three ROM fields from m_values[0], [1] and
                                    // [2] in that order, so the record must carry at least three
                                    // values.
                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.All:
                                        // Because |= on bool does not short-circuit, every
                                        // SetGearValue call still runs after an earlier one
                                        // returned true, so all fields of the segment are written.
                                        result |= SetGearValue(ref gear.m_102.m_version_number, gear_data.m_values[0]);
                                        result |= SetGearValue(ref gear.m_102.m_device_type, gear_data.m_values[1]);
                                        result |= SetGearValue(ref gear.m_102.m_physical_minimum_level, gear_data.m_values[2]);
                                        break;

                                    // Each single-variable case takes its value from m_values[0],
                                    // wherever that field sits in the All ordering; for example
                                    // Device_Type reads index 0 here but index 1 under All.
                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.Version_Number:
                                        result |= SetGearValue(ref gear.m_102.m_version_number, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.Device_Type:
                                        result |= SetGearValue(ref gear.m_102.m_device_type, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cROM.eVariables.Physical_Minimum_Level:
                                        result |= SetGearValue(ref gear.m_102.m_physical_minimum_level, gear_data.m_values[0]);
                                        break;
                                }
                            }
                            // This break ends the segment case after the inner switch; C# does not
                            // allow control to fall into the next case label.
                            break;

                        case (byte)cGearDataEnums.c101_102__CONTROL_GEAR.eSegments.Status:
                            {
                                // Status variables are resolved with the status enum, so the same
                                // numeric variable index names a different field than it does in
                                // ROM.
                                switch (cEnum.GetEnum<cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables>(gear_data.m_data_type.m_variable_index))
                                {
                                    // All expects eight values, one per status flag, in the order
                                    // gear error, lamp failure, limit error, fade in progress,
                                    // power failure, DAPC sequence active, initialization active
                                    // and physical selected.
                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.All:
                                        result |= SetGearValue(ref gear.m_102.m_gear_error, gear_data.m_values[0]);
                                        result |= SetGearValue(ref gear.m_102.m_lamp_failure, gear_data.m_values[1]);
                                        result |= SetGearValue(ref gear.m_102.m_limit_error, gear_data.m_values[2]);
                                        result |= SetGearValue(ref gear.m_102.m_fade_in_progress, gear_data.m_values[3]);
                                        result |= SetGearValue(ref gear.m_102.m_power_failure, gear_data.m_values[4]);
                                        result |= SetGearValue(ref gear.m_102.m_dapc_sequence_active, gear_data.m_values[5]);
                                        result |= SetGearValue(ref gear.m_102.m_initialization_active, gear_data.m_values[6]);
                                        result |= SetGearValue(ref gear.m_102.m_physical_selected, gear_data.m_values[7]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Gear_Error:
                                        result |= SetGearValue(ref gear.m_102.m_gear_error, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Lamp_Failure:
                                        result |= SetGearValue(ref gear.m_102.m_lamp_failure, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Limit_Error:
                                        result |= SetGearValue(ref gear.m_102.m_limit_error, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Fade_In_Progress:
                                        result |= SetGearValue(ref gear.m_102.m_fade_in_progress, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Power_Failure:
                                        result |= SetGearValue(ref gear.m_102.m_power_failure, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.DAPC_Sequence_Active:
                                        result |= SetGearValue(ref gear.m_102.m_dapc_sequence_active, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Initialization_Active:
                                        result |= SetGearValue(ref gear.m_102.m_initialization_active, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.eVariables.Physical_Selected:
                                        result |= SetGearValue(ref gear.m_102.m_physical_selected, gear_data.m_values[0]);
                                        break;
                                }
                            }
                            break;

                        case (byte)cGearDataEnums.c101_102__CONTROL_GEAR.eSegments.Level:
                            {
                                switch (cEnum.GetEnum<cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.eVariables>(gear_data.m_data_type.m_variable_index))
                                {
                                    // All here expects two values: the most recent arc power level
                                    // at index 0 and the arc power level at index 1.
                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.eVariables.All:
                                        result |= SetGearValue(ref gear.m_102.m_most_recent_arc_power_level, gear_data.m_values[0]);
                                        result |= SetGearValue(ref gear.m_102.m_arc_power_level, gear_data.m_values[1]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.eVariables.Most_Recent_Arc_Power_Level:
                                        result |= SetGearValue(ref gear.m_102.m_most_recent_arc_power_level, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.eVariables.Arc_Power_Level:
                                        result |= SetGearValue(ref gear.m_102.m_arc_power_level, gear_data.m_values[0]);
                                        break;
                                }
                            }
                            break;

                        case (byte)cGearDataEnums.c101_102__CONTROL_GEAR.eSegments.RAM:
                            {
                                switch (cEnum.GetEnum<cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables>(gear_data.m_data_type.m_variable_index))
                                {
                                    // All expects six values: the low, middle and high search
                                    // address parts at indexes 0 to 2, then DTR, DTR1 and DTR2 at
                                    // 3 to 5.
                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.All:
                                        result |= SetGearValue(ref gear.m_102.m_search_address_l, gear_data.m_values[0]);
                                        result |= SetGearValue(ref gear.m_102.m_search_address_m, gear_data.m_values[1]);
                                        result |= SetGearValue(ref gear.m_102.m_search_address_h, gear_data.m_values[2]);
                                        result |= SetGearValue(ref gear.m_102.m_dtr, gear_data.m_values[3]);
                                        result |= SetGearValue(ref gear.m_102.m_dtr1, gear_data.m_values[4]);
                                        result |= SetGearValue(ref gear.m_102.m_dtr2, gear_data.m_values[5]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.Search_Address_L:
                                        result |= SetGearValue(ref gear.m_102.m_search_address_l, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.Search_Address_M:
                                        result |= SetGearValue(ref gear.m_102.m_search_address_m, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.Search_Address_H:
                                        result |= SetGearValue(ref gear.m_102.m_search_address_h, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.DTR:
                                        result |= SetGearValue(ref gear.m_102.m_dtr, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.DTR1:
                                        result |= SetGearValue(ref gear.m_102.m_dtr1, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.eVariables.DTR2:
                                        result |= SetGearValue(ref gear.m_102.m_dtr2, gear_data.m_values[0]);
                                        break;
                                }
                            }
                            break;

                        // NVM is the largest segment and the only one with an array field, the
                        // scene levels.
                        case (byte)cGearDataEnums.c101_102__CONTROL_GEAR.eSegments.NVM:
                            {
                                {
                                    // The converted index is kept in a local because the scene
                                    // level cases below need its numeric value, not just the case
                                    // label.
                                    cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables index = cEnum.GetEnum<cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables>(gear_data.m_data_type.m_variable_index);
                                    switch (index)
                                    {
                                        // All expects 28 values: the twelve scalar NVM fields at
                                        // indexes 0 to 11, followed by the sixteen scene levels at
                                        // 12 to 27.
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.All:
                                            {
                                                result |= SetGearValue(ref gear.m_102.m_power_on_level, gear_data.m_values[0]);
                                                result |= SetGearValue(ref gear.m_102.m_system_failure_level, gear_data.m_values[1]);
                                                result |= SetGearValue(ref gear.m_102.m_minimum_level, gear_data.m_values[2]);
                                                result |= SetGearValue(ref gear.m_102.m_maximum_level, gear_data.m_values[3]);
                                                result |= SetGearValue(ref gear.m_102.m_fade_rate, gear_data.m_values[4]);
                                                result |= SetGearValue(ref gear.m_102.m_fade_time, gear_data.m_values[5]);
                                                result |= SetGearValue(ref gear.m_102.m_short_address, gear_data.m_values[6]);
                                                result |= SetGearValue(ref gear.m_102.m_random_address_l, gear_data.m_values[7]);
                                                result |= SetGearValue(ref gear.m_102.m_random_address_m, gear_data.m_values[8]);
                                                result |= SetGearValue(ref gear.m_102.m_random_address_h, gear_data.m_values[9]);
                                                result |= SetGearValue(ref gear.m_102.m_group_0_7, gear_data.m_values[10]);
                                                result |= SetGearValue(ref gear.m_102.m_group_8_15, gear_data.m_values[11]);

                                                // The loop offsets by 12, so scene i is read from
                                                // m_values[12 + i]; for example i = 3 reads
                                                // m_values[15] into m_scene_level[3]. m_scene_level
                                                // must hold at least 16 entries.
                                                for (var i = 0; i < 16; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_102.m_scene_level[i], gear_data.m_values[12 + i]);
                                                }
                                            }
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Power_On_Level:
                                            result |= SetGearValue(ref gear.m_102.m_power_on_level, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.System_Failure_Level:
                                            result |= SetGearValue(ref gear.m_102.m_system_failure_level, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Minimum_Level:
                                            result |= SetGearValue(ref gear.m_102.m_minimum_level, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Maximum_Level:
                                            result |= SetGearValue(ref gear.m_102.m_maximum_level, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Fade_Rate:
                                            result |= SetGearValue(ref gear.m_102.m_fade_rate, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Fade_Time:
                                            result |= SetGearValue(ref gear.m_102.m_fade_time, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Short_Address:
                                            result |= SetGearValue(ref gear.m_102.m_short_address, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Random_Address_L:
                                            result |= SetGearValue(ref gear.m_102.m_random_address_l, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Random_Address_M:
                                            result |= SetGearValue(ref gear.m_102.m_random_address_m, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Random_Address_H:
                                            result |= SetGearValue(ref gear.m_102.m_random_address_h, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Group_0_7:
                                            result |= SetGearValue(ref gear.m_102.m_group_0_7, gear_data.m_values[0]);
                                            break;

                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Group_8_15:
                                            result |= SetGearValue(ref gear.m_102.m_group_8_15, gear_data.m_values[0]);
                                            break;

                                        // The sixteen scene cases share one body that works out
                                        // the array slot from the enum value, rather than having
                                        // one case per slot.
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_0:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_1:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_2:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_3:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_4:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_5:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_6:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_7:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_8:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_9:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_10:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_11:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_12:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_13:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_14:
                                        case cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_15:
                                            {
                                                // The slot is the distance from Scene_Level_0, which
                                                // relies on Scene_Level_0 to Scene_Level_15 having
                                                // consecutive enum values; with consecutive values,
                                                // Scene_Level_5 gives slot 5.
                                                int index_ = (int)index - (int)cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.Scene_Level_0;
                                                // Unlike the All case, a single scene write takes
                                                // its value from m_values[0], not from m_values[12 +
                                                // slot].
                                                result |= SetGearValue(ref gear.m_102.m_scene_level[index_], gear_data.m_values[0]);
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            // Returns the combined SetGearValue result; false also covers the null, wrong part and
            // unmatched segment or variable paths.
            return result;
        }

        /// <summary>
        /// Applies the same dispatch pattern to device type 201, writing only into gear.m_201. Only
        /// the ROM segment is handled, and it holds a single field, so any other segment returns
        /// false without writing.
        /// </summary>
        bool UpdateGearValues_102_Device_Types__201(cGear gear, cGearData gear_data)
        {
            bool result = false;

            if (gear != null && gear_data != null && gear_data.m_data_type != null)
            {
                // Only records whose part is device type 201 are handled here; control gear
                // records are left to the control gear method.
                if (gear_data.m_data_type.m_part == cGearDataEnums.ePartSelection.cePART_SELECTION__DEVICE_TYPE_201)
                {
                    switch (gear_data.m_data_type.m_segment)
                    {
                        // As with the control gear segments, the segment number is compared as a
                        // byte.
                        case (byte)cGearDataEnums.cDeviceTypes__201.eSegments.ROM:
                            {
                                switch (cEnum.GetEnum<cGearDataEnums.cDeviceTypes__201.cROM.eVariables>(gear_data.m_data_type.m_variable_index))
                                {
                                    // With only one ROM field, All and Extended_Version_Number do
                                    // the same thing: both write m_values[0] into the extended
                                    // version number, so one value is enough for either.
                                    case cGearDataEnums.cDeviceTypes__201.cROM.eVariables.All:
                                        result |= SetGearValue(ref gear.m_201.m_extended_version_number, gear_data.m_values[0]);
                                        break;

                                    case cGearDataEnums.cDeviceTypes__201.cROM.eVariables.Extended_Version_Number:
                                        result |= SetGearValue(ref gear.m_201.m_extended_version_number, gear_data.m_values[0]);
                                        break;
                                }
                            }
                            break;
                    }
                }
            }

            // True only if the single SetGearValue call above returned true.
            return result;
        }
    }
}
