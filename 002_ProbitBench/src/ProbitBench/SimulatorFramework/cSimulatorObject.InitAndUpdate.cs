/*
 * Keeps the simulated DALI world and its preset in line with what the hardware reports, and
 * applies incoming per-gear data to the simulated gears. The preset's gear count and support flags
 * are read when Init builds a cDALIWorld, so changes made by UpdateInformationValues reach the
 * world only on the next Init. UpdateGearValues finds a gear and sends each data item to a handler
 * chosen by its part; the handlers write fields through SetGearValue. Every update method returns
 * whether anything changed, so callers can decide whether to refresh.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Enum;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        public static int num_unknown_cmds;

        private const int MIN_PERIODIC_UPDATE_INTERVAL = 1000;  

        /// <summary>
        /// Null until Init runs and again after Uninit; Valid reports exactly this.
        /// </summary>
        private cDALIWorld m_world;
        /// <summary>
        /// Gear count last reported by the hardware; zero selects local simulation through
        /// UseLocalSimulation.
        /// </summary>
        internal int m_hw_num_gears;

        public bool Valid 
        { 
            get { return m_world != null; } 
        }

        public int NumGearsSupported 
        { 
            get { return m_simulator_preset.m_num_gears; } 
        }

        public cDALIWorld World 
        { 
            get { return m_world; } 
            set { m_world = value; } 
        }

        public bool UseLocalSimulation
        {
            get { return m_hw_num_gears == 0; }
        }
        
        internal object m_gateway_state_change_lock = new object();
        internal cSimulatorParametersSet m_simulator_preset = new cSimulatorParametersSet();
        
        /// <summary>
        /// m_hw_num_gears is still 0 here, so the preset starts in the mode SetSimulationType picks
        /// for zero, the same mode UseLocalSimulation reports.
        /// </summary>
        internal cSimulatorObject()
        {
            m_simulator_preset.SetSimulationType(m_hw_num_gears);
        }

        /// <summary>
        /// Builds a fresh world from the current preset, dropping all gear state held by the old
        /// one; reset_values is passed to the world constructor as it stands. With
        /// keep_non_gears_data, names and visibility are carried over by index for the indices both
        /// worlds share. For example, 4 old gears and 2 new ones copy indices 0 and 1 only. Without
        /// an earlier world, nothing is copied.
        /// </summary>
        internal void Init(bool reset_values, bool keep_non_gears_data)
        {
            // The old world is kept before m_world is replaced so that its names and visibility
            // can still be read below.
            cDALIWorld omega = m_world;
            m_world = new cDALIWorld(m_simulator_preset.m_num_gears, m_simulator_preset.m_device_type_supported, m_simulator_preset.m_function_block_supported, m_simulator_preset.m_gear_feature_supported, reset_values, UseLocalSimulation);

            if (keep_non_gears_data && omega != null)
            {
                for (int ii = 0; ((ii < omega.m_gear_list.Count) && (ii < m_world.m_gear_list.Count)); ii++)
                {
                    m_world.m_gear_list[ii].m_name = omega.m_gear_list[ii].m_name;
                    m_world.m_gear_list[ii].m_visible = omega.m_gear_list[ii].m_visible;
                }
            }
        }

        /// <summary>
        /// Makes Valid false and returns the preset to the zero-gear (local) simulation type, the
        /// same state the constructor sets up.
        /// </summary>
        internal void Uninit()
        {
            m_world = null;
            m_hw_num_gears = 0;
            m_simulator_preset.SetSimulationType(m_hw_num_gears);
        }

        /// <summary>
        /// Returns true only if the call changed the preset. Invalid data and every info type
        /// except ePeriodicUpdateValues return false with nothing touched.
        /// </summary>
        internal bool UpdateInformationValues(cInformationData information_data)
        {
            bool changed = false;

            if (cInformationDataEnums.IsValid(information_data))
            {
                switch (information_data.m_info_type)
                {
                    case cInformationDataEnums.eInformationType.ePeriodicUpdateValues:
                        {
                            // Expected layout is a byte gear count in slot 0, then 64-bit masks
                            // for device types, function blocks and gear features in slots 1 to 3.
                            // A different element type makes the cast throw InvalidCastException.
                            byte hw_num_gears = ((cUChar)information_data.m_info_values[0]).m_value;
                            UInt64 device_types = ((cULongLong)information_data.m_info_values[1]).m_value;
                            UInt64 function_blocks = ((cULongLong)information_data.m_info_values[2]).m_value;
                            UInt64 gear_features = ((cULongLong)information_data.m_info_values[3]).m_value;

                            // A new hardware gear count re-selects the simulation type. This also
                            // decides the check below, since a count of zero means local
                            // simulation.
                            if (m_hw_num_gears != hw_num_gears)
                            {
                                m_hw_num_gears = hw_num_gears;
                                m_simulator_preset.SetSimulationType(m_hw_num_gears);
                                changed = true;
                            }

                            // In local simulation the reported masks are ignored, so the support
                            // flags already in the preset stay as they are.
                            if (!UseLocalSimulation)
                            {
                                // Bit n of the mask drives flag n, and only bits 0 to 10 are read.
                                // For example, device_types = 5 (binary 101) gives flags 0 and 2
                                // true and flag 1 false. A flag counts as a change only when it
                                // flips.
                                for (int device_type_number = 0; device_type_number < 11; device_type_number++)
                                {
                                    bool supported = ((device_types & (((UInt64)1) << device_type_number)) != 0);
                                    if (m_simulator_preset.m_device_type_supported[device_type_number] != supported)
                                    {
                                        m_simulator_preset.m_device_type_supported[device_type_number] = supported;
                                        changed = true;
                                    }
                                }

                                // Only bit 0 of the function block mask is read.
                                for (int function_block_number = 0; function_block_number < 1; function_block_number++)
                                {
                                    bool supported = ((function_blocks & (((UInt64)1) << function_block_number)) != 0);
                                    if (m_simulator_preset.m_function_block_supported[function_block_number] != supported)
                                    {
                                        m_simulator_preset.m_function_block_supported[function_block_number] = supported;
                                        changed = true;
                                    }
                                }

                                // Only bit 0 of the gear feature mask is read.
                                for (int gear_feature_number = 0; gear_feature_number < 1; gear_feature_number++)
                                {
                                    bool supported = ((gear_features & (((UInt64)1) << gear_feature_number)) != 0);
                                    if (m_simulator_preset.m_gear_feature_supported[gear_feature_number] != supported)
                                    {
                                        m_simulator_preset.m_gear_feature_supported[gear_feature_number] = supported;
                                        changed = true;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            return changed;
        }

        /// <summary>
        /// Applies the optional name and visibility and then each data item to the gear returned by
        /// GetGear. If that gear or the list is null, nothing is applied and the result is false. A
        /// null opt_gear_name or opt_gear_visible leaves that property as it is.
        /// </summary>
        internal bool UpdateGearValues(int gear_number, List<cGearData> gear_data_values, string opt_gear_name, bool? opt_gear_visible)
        {
            bool success = true;
            bool changed = false;

            cGear gear = GetGear(gear_number);
            if ((gear != null) && (gear_data_values != null))
            {
                // string.Equals here is an ordinal, case-sensitive comparison, so a name that
                // differs only in case still counts as a change.
                if ((opt_gear_name != null) && (!string.Equals(opt_gear_name, gear.m_name)))
                {
                    gear.m_name = opt_gear_name;
                    changed |= success;
                }

                // Comparing the bool? with the bool uses lifted equality; the null case is already
                // ruled out by the first operand.
                if ((opt_gear_visible != null) && (opt_gear_visible != gear.m_visible))
                {
                    gear.m_visible = opt_gear_visible.Value;
                    changed |= success;
                }

                // Items that fail validation are skipped, as are parts without a case below. Using
                // |= instead of || means every handler runs even after an earlier one has reported
                // a change.
                foreach (cGearData gdata in gear_data_values)
                {
                    if (cGearDataEnums.IsValid(gdata))
                    {
                        switch (gdata.m_data_type.m_part)
                        {
                            case cGearDataEnums.ePartSelection.GENERAL:
                                changed |= UpdateGearValues_101_102__GENERAL(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.CONTROL_GEAR:
                                changed |= UpdateGearValues_101_102__CONTROL_GEAR(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.DEVICE_TYPE_0:
                                changed |= UpdateGearValues_102_Device_Types__201(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.DEVICE_TYPE_1:
                                changed |= UpdateGearValues_102_Device_Types__202(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.DEVICE_TYPE_6:
                                changed |= UpdateGearValues_102_Device_Types__207(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.DEVICE_TYPE_8:
                                changed |= UpdateGearValues_102_Device_Types__209(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.MEMBANKS_GENERAL:
                                changed |= UpdateGearValues_102_MEMBANKS__GENERAL(gear, gdata);
                                break;
                            case cGearDataEnums.ePartSelection.MEMBANKS_MEMORY_DATA_BANK_0:
                                changed |= UpdateGearValues_102_MEMBANKS__MEMORY_DATA(gear, gdata);
                                break;
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Handles GENERAL items. Segment 0 holds the internal configuration variables and segment
        /// 1 the status variables; any other segment or part leaves the gear untouched and returns
        /// false.
        /// </summary>
        private bool UpdateGearValues_101_102__GENERAL(cGear gear, cGearData gear_data)
        {
            bool changed = false;

            if ((gear != null) && (gear_data != null) && (gear_data.m_data_type != null))
            {
                switch (gear_data.m_data_type.m_part)
                {
                    case cGearDataEnums.ePartSelection.GENERAL:
                        {
                            switch (gear_data.m_data_type.m_segment)
                            {
                                case 0:
                                    // GetEnum falls back to Invalid for an index it doesn't
                                    // recognise. Invalid matches no case, so such an item is
                                    // silently ignored.
                                    switch (cEnum.GetEnum<cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables>((int)gear_data.m_data_type.m_variable_index, cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Invalid))
                                    {
                                        // Block write of the whole configuration. It needs at
                                        // least 38 values: slot 0 is the modus, slots 1 to 11 the
                                        // device type modes, slots 12 to 33 the timings, and slots
                                        // 34 to 37 the delays and connection flags. A shorter
                                        // m_values throws ArgumentOutOfRangeException.
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceConfigurationA:
                                            {
                                                changed |= SetGearValue(ref gear.m_gear_modus, gear_data.m_values[0]);
                                                for (int device_type_number = 0; device_type_number < 11; device_type_number++)
                                                {
                                                    // Device type n reads values[1 + n], so n = 0 reads
                                                    // slot 1 and n = 10 reads slot 11.
                                                    changed |= SetGearValue(ref gear.m_device_type_modus[device_type_number], gear_data.m_values[1 + device_type_number]);
                                                }

                                                for (int timing_number = 0; timing_number < 22; timing_number++)
                                                {
                                                    // Timing n reads values[12 + n]; for example, timing
                                                    // 5 comes from values[17].
                                                    changed |= SetGearValue(ref gear.m_gear_bit_timings[timing_number], gear_data.m_values[12 + timing_number]);
                                                }

                                                // These four fields follow directly after the 22
                                                // timings, at slots 34 to 37.
                                                changed |= SetGearValue(ref gear.m_min_gear_answer_delay, gear_data.m_values[34]);
                                                changed |= SetGearValue(ref gear.m_max_gear_answer_delay, gear_data.m_values[35]);
                                                changed |= SetGearValue(ref gear.m_dali_bus_connected, gear_data.m_values[36]);
                                                changed |= SetGearValue(ref gear.m_gear_mains_connected, gear_data.m_values[37]);
                                            }
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.GearModusA:
                                            changed |= SetGearValue(ref gear.m_gear_modus, gear_data.m_values[0]);
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType2ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType3ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType4ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType5ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType6ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType7ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType8ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType9ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType10ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType11ModusA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType12ModusA:
                                            {
                                                // The slot is the variable's enum value minus that
                                                // of DeviceType2ModusA. So DeviceType2ModusA writes
                                                // m_device_type_modus[0], and each other case lands
                                                // at its distance from it in the enum order.
                                                // Reordering the enum moves which slot each case
                                                // writes.
                                                int device_type_number = ((int)cEnum.GetEnum<cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables>((int)gear_data.m_data_type.m_variable_index, cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Invalid)) - ((int)cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DeviceType2ModusA);
                                                changed |= SetGearValue(ref gear.m_device_type_modus[device_type_number], gear_data.m_values[0]);
                                            }
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.FadeTimeA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.FadeRateA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.ExtFadeTimeA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.QueryStautsDeviceFormatA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.OctPersAdrBit00A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.OctadResendTimeA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.AverageEnergySupportA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Reserved1A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Reserved2A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.ControlDeviceBusSelectionSupportA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.FadeDurationA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.FadeDurationMultiplierA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Reserved3A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Reserved4A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Reserved5A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.OctadSRAttempts:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.RemainingOctadTries:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.ActualDALIOperatingMode:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.BDone1:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.AverageEnergyA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.LampStarts:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Reserved6A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.BDone2:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.CurrentProtectorTripsA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.CurrentProtectorTripInfoA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.MainSwitchEventCounter1A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.MainSwitchEventCounter2A:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.ManufacturerReservedA:
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.ApplicationExtPageNumberA:
                                            {
                                                // The slot is the variable's enum value minus that
                                                // of FadeTimeA, so FadeTimeA writes
                                                // m_gear_bit_timings[0]. Every case in this group
                                                // depends on the enum keeping this order relative to
                                                // FadeTimeA.
                                                int timing_number = ((int)cEnum.GetEnum<cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables>((int)gear_data.m_data_type.m_variable_index, cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.Invalid)) - ((int)cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.FadeTimeA);
                                                changed |= SetGearValue(ref gear.m_gear_bit_timings[timing_number], gear_data.m_values[0]);
                                            }
                                            break;
                                        // Single-variable writes, unlike the block write, take
                                        // their value from slot 0 only.
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.MinGearAnswerDelayA:
                                            changed |= SetGearValue(ref gear.m_min_gear_answer_delay, gear_data.m_values[0]);
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.MaxGearAnswerDelayA:
                                            changed |= SetGearValue(ref gear.m_max_gear_answer_delay, gear_data.m_values[0]);
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.DALIBusConnectedA:
                                            changed |= SetGearValue(ref gear.m_dali_bus_connected, gear_data.m_values[0]);
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cInternal101.eVariables.GearMainsConnectedA:
                                            changed |= SetGearValue(ref gear.m_gear_mains_connected, gear_data.m_values[0]);
                                            break;
                                    }
                                    break;
                                // Status segment: both GearPowered and GearPoweredA write the same
                                // m_gear_powered field from slot 0.
                                case 1:
                                    switch (cEnum.GetEnum<cGearDataEnums.c101_102__GENERAL.cStatus101.eVariables>((int)gear_data.m_data_type.m_variable_index, cGearDataEnums.c101_102__GENERAL.cStatus101.eVariables.Invalid))
                                    {
                                        case cGearDataEnums.c101_102__GENERAL.cStatus101.eVariables.GearPowered:
                                            changed |= SetGearValue(ref gear.m_gear_powered, gear_data.m_values[0]);
                                            break;
                                        case cGearDataEnums.c101_102__GENERAL.cStatus101.eVariables.GearPoweredA:
                                            changed |= SetGearValue(ref gear.m_gear_powered, gear_data.m_values[0]);
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                }                
            }

            return changed;
        }
    }
}
