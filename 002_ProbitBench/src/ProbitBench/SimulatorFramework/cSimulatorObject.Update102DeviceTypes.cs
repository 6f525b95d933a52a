/*
 * Updates a simulated gear's state from the answers to device-type-specific queries. Type 207
 * covers LED features, failures and operating modes, and type 209 covers colour control. Each
 * method turns the raw command into an index in the type's own command enum by subtracting 224. It
 * then routes the answer byte bf to the matching gear fields through SetGearValue. The per-field
 * change results are combined with |=, which is not short-circuiting, so every write runs even
 * after an earlier one reported a change. The combined result tells the caller whether any stored
 * value changed.
 */
using SupportLibrary.Enum;
using ProbitConstants.Probit.GearsDefines;

using static ProbitConstants.DALI.Constants;

namespace ProbitBench.SimulatorFramework
{
    internal partial class cSimulatorObject
    {
        /// <summary>
        /// Only bf, the answer byte, is read here; the data argument is not used. The gear must be
        /// non-null and have a populated m_207 part.
        /// </summary>
        private bool UpdateGearValuesFromDataQuery_102_Device_Types__207(eDaliCommand query, byte? data, byte bf, cGear gear)
        {
            // A command value of 237 becomes index 13 in eDaliCommand_207. The second argument is
            // a value of the enum type, to be used as the default by the GetEnum helper.
            eDaliCommand_207 value_query = cEnum.GetEnum<eDaliCommand_207>((int)query - 224, (eDaliCommand_207)0xFF);

            bool something_changed = false;

            // This runs before the switch for every query, recognised or not. Because of it, the
            // first type 207 answer for a gear reports a change even when no other field moves.
            something_changed |= this.SetGearValue(ref gear.m_device_type_modus[6], new cUChar(1)); // DEVICE_TYPE_MODUS = Determines of the device is supporting LED

            switch (value_query)
            {
                // Bitfield answers write all eight flags, one per bit from bit 0 up. With bf =
                // 0x05, for example, bits 0 and 2 become true and the other six become false, so
                // no flag keeps an older value.
                case eDaliCommand_207.QUERY_GEAR_TYPE:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_led_power_supply_integrated, new cBool((bf & 0x01) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_led_module_integrated, new cBool((bf & 0x02) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_ac_supply_is_possible, new cBool((bf & 0x04) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_dc_supply_is_possible, new cBool((bf & 0x08) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_gear_type_unused_bit_4, new cBool((bf & 0x10) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_gear_type_unused_bit_5, new cBool((bf & 0x20) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_gear_type_unused_bit_6, new cBool((bf & 0x40) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_gear_type_unused_bit_7, new cBool((bf & 0x80) > 0));
                    }
                    break;
                // Byte-valued answers such as the dimming curve, and later the fade times and
                // extended version number, are stored unchanged.
                case eDaliCommand_207.QUERY_DIMMING_CURVE:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_dimming_curve, new cUChar(bf));
                    }
                    break;
                case eDaliCommand_207.QUERY_POSSIBLE_OPERATING_MODES:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_pwm_mode_is_possible, new cBool((bf & 0x01) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_am_mode_is_possible, new cBool((bf & 0x02) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_output_current_control_is_possible, new cBool((bf & 0x04) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_high_current_pulse_mode_is_possible, new cBool((bf & 0x08) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_4, new cBool((bf & 0x10) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_5, new cBool((bf & 0x20) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_6, new cBool((bf & 0x40) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_possible_operating_modes_unused_bit_7, new cBool((bf & 0x80) > 0));
                    }
                    break;
                case eDaliCommand_207.QUERY_FEATURES_FAILURES:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_short_circuit_detection_supported, new cBool((bf & 0x01) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_open_circuit_detection_supported, new cBool((bf & 0x02) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_load_decrease_detection_supported, new cBool((bf & 0x04) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_load_increase_detection_supported, new cBool((bf & 0x08) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_current_protector_supported, new cBool((bf & 0x10) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_thermal_shutdown_supported, new cBool((bf & 0x20) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_thermal_overload_supported, new cBool((bf & 0x40) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_physical_selection_supported, new cBool((bf & 0x80) > 0));
                    }
                    break;
                // This bitfield writes the same fields as the single-flag failure queries below,
                // so whichever answer arrives last determines the stored value.
                case eDaliCommand_207.QUERY_FAILURE_STATUS:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_short_circuit, new cBool((bf & 0x01) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_open_circuit, new cBool((bf & 0x02) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_load_decrease, new cBool((bf & 0x04) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_load_increase, new cBool((bf & 0x08) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_current_protector_is_active, new cBool((bf & 0x10) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_thermal_shutdown, new cBool((bf & 0x20) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_thermal_overload, new cBool((bf & 0x40) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_reference_measurement_failed, new cBool((bf & 0x80) > 0));
                    }
                    break;
                // A single-flag answer counts as true only when it is exactly 0xFF. Any other
                // byte, including 0x01, stores false.
                case eDaliCommand_207.QUERY_SHORT_CIRCUIT:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_short_circuit, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_OPEN_CIRCUIT:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_open_circuit, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_LOAD_DECREASE:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_load_decrease, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_LOAD_INCREASE:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_load_increase, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_CURRENT_PROTECTOR_ACTIVE:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_current_protector_is_active, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_THERMAL_SHUTDOWN:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_thermal_shutdown, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_THERMAL_OVERLOAD:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_thermal_overload, new cBool(bf == 0xFF));
                    break;
                // Only a 0xFF answer is written here. Any other byte leaves the field unchanged,
                // so this query can set the flag true but never clear it.
                case eDaliCommand_207.QUERY_REFERENCE_MEASUREMENT_ENABLED:
                    if (bf == 0xFF)
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_reference_measurement_enabled, new cBool(bf == 0xFF));
                    }
                    break;
                case eDaliCommand_207.QUERY_REFERENCE_MEASUREMENT_FAILED:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_reference_measurement_failed, new cBool(bf == 0xFF));
                    break;
                case eDaliCommand_207.QUERY_CURRENT_PROTECTOR_ENABLED:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_current_protector_enabled, new cBool(bf == 0xFF));
                    break;
                // The operating mode bits map to active states, and bit 4 reports the
                // non-logarithmic dimming curve. Like the other bitfields, every call overwrites
                // all eight flags.
                case eDaliCommand_207.QUERY_OPERATING_MODE:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_207.m_pwm_mode_is_active, new cBool((bf & 0x01) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_am_mode_is_active, new cBool((bf & 0x02) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_output_is_current_controlled, new cBool((bf & 0x04) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_high_current_pulse_mode_is_active, new cBool((bf & 0x08) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_non_logarithmic_dimming_curve_is_active, new cBool((bf & 0x10) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_5, new cBool((bf & 0x20) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_6, new cBool((bf & 0x40) > 0));
                        something_changed |= this.SetGearValue(ref gear.m_207.m_operating_mode_unused_bit_7, new cBool((bf & 0x80) > 0));
                    }
                    break;
                case eDaliCommand_207.QUERY_FAST_FADE_TIME:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_fast_fade_time, new cUChar(bf));
                    break;
                case eDaliCommand_207.QUERY_MIN_FAST_FADE_TIME:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_minimum_fast_fade_time, new cUChar(bf));
                    break;
                case eDaliCommand_207.QUERY_EXTENDED_VERSION_NUMBER:
                    something_changed |= this.SetGearValue(ref gear.m_207.m_extended_version_number, new cUChar(bf));
                    break;

            }
            // An index that matches no case still returns the result of the modus write made
            // before the switch.
            return something_changed;
        }

        /// <summary>
        /// The index is computed and the same fallback is passed as for type 207, but the switch
        /// has only a default branch. So any query, whatever its value, just sets
        /// m_device_type_modus[8] to 1. The method returns true only on the call that first changes
        /// that entry.
        /// </summary>
        private bool UpdateGearValuesFromDataQuery_102_Device_Types__209(eDaliCommand query, byte? data, byte bf, cGear gear)
        {
            bool something_changed = false;

            eDaliCommand_209 value_query = cEnum.GetEnum<eDaliCommand_209>((int)query - 224, (eDaliCommand_209)0xFF);

            switch (value_query)
            {
                default:
                    {
                        something_changed |= this.SetGearValue(ref gear.m_device_type_modus[8], new cUChar(1)); // DEVICE_TYPE_MODUS = Determines if the device is supporting COLOUR CONTROL
                    }
                    break;
            }

            return something_changed;
        }
    }
}
