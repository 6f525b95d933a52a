/*
 * Reads one DSS stack variable through the gear data path and turns the single typed value it
 * returns into an integer result. It also declares the wrapper's test parameter holder and
 * receive-state enum. GetDssStackVariable maps the device type and variable id to a gear data
 * descriptor and fetches it with GetGearDataValue. It accepts the answer only when it holds
 * exactly one data entry with exactly one value of a recognized type.
 */
using ConfigHandler;
using ProbitConst = ProbitConstants.Probit;
using Probit = ProbitConstants.Probit.InterfaceDefines;
using ProbitUtilities;
using System;

namespace Wrapper
{
    public partial class cWrapper : SequencesDLLInterface.SequenceControl.iSequencesControl
    {
        #region Private methods

        /// <summary>
        /// Resets result first, so every failure path leaves result.valid false, and result.valid
        /// always equals the returned bool.
        /// </summary>
        private bool GetDssStackVariable(byte ballast_number, byte dali_device_type, ushort variable_id, ref SequencesDLLInterface.Sequences.cDSSResultTestsequences result)
        {
            bool test_result = false;
            SequencesDLLInterface.Sequences.cGearsResultTestsequences gear_result = new SequencesDLLInterface.Sequences.cGearsResultTestsequences();

            // A null descriptor skips the query and leaves the result invalid.
            ProbitConst.GearsDefines.aGearDataValue data_value = ProbitConst.DSSDefines.cDSSDefines.ConvertToGearDataValue(dali_device_type, variable_id, null, null);

            result.Init();

            if (data_value != null)
            {
                test_result = this.GetGearDataValue(data_value, ballast_number, ref gear_result);
            }

            if (test_result)
            {
                // Reset so that a successful query alone does not count as success; only a
                // recognized value type below sets it true again.
                test_result = false;
                if (gear_result.valid && (gear_result.data.Count == 1) && (gear_result.data[0].m_values != null) && (gear_result.data[0].m_values.Count == 1))
                {
                    ProbitConst.GearsDefines.aProbitDataType data = gear_result.data[0].m_values[0];
                    if (data != null)
                    {
                        // The type checks are exact, so a subclass of these types matches none of
                        // them and the result stays invalid. Bool maps to 1 or 0, and byte and
                        // ushort values are widened unchanged.
                        if (data.GetType() == typeof(ProbitConst.GearsDefines.cBool))
                        {
                            test_result = true;
                            if (((ProbitConst.GearsDefines.cBool)data).m_bool)
                            {
                                result.value = 1;
                            }
                            else
                            {
                                result.value = 0;
                            }
                        }
                        
                        if (data.GetType() == typeof(ProbitConst.GearsDefines.cUChar))
                        {
                            test_result = true;
                            result.value = ((ProbitConst.GearsDefines.cUChar)data).m_byte;
                        }
                        
                        if (data.GetType() == typeof(ProbitConst.GearsDefines.cUShort))
                        {
                            test_result = true;
                            result.value = ((ProbitConst.GearsDefines.cUShort)data).m_ushort;
                        }
                        
                        // Convert.ToInt32 throws OverflowException for values above int.MaxValue.
                        // For example, 3000000000 yields value -1 and an invalid result, while 42
                        // converts to 42.
                        if (data.GetType() == typeof(ProbitConst.GearsDefines.cULong))
                        {
                            try
                            {
                                test_result = true;
                                result.value = System.Convert.ToInt32(((ProbitConst.GearsDefines.cULong)data).m_uint);
                            }
                            catch
                            {
                                test_result = false;
                                result.value = -1;
                            }
                        }
                    }
                }
            }

            result.valid = test_result;

            return test_result;
        }

        #endregion

        #region Classes, enums

        /// <summary>
        /// Plain holder of sequence parameters; its nullable fields can be left unset as null.
        /// </summary>
        public class cWrapperTestparameters
        {
            public double? m_high_voltage;
            public double? m_low_voltage;
            public double? m_current_limit;
            public byte? m_rise_time;
            public byte? m_fall_time;
            public UInt16? m_te_high;
            public UInt16? m_te_low;

            public int m_number_of_dss_ballasts;

            // sequence behaviour

            public bool m_break_on_error;

            // customer controlled

            public int? m_power_on_time;
            public int? m_preheat_time;

            public bool m_automatic_lamp_disconnect;
            public byte m_disconnect_lamp_relay_number;

            public bool m_automatic_analog_measurement;
            public byte m_analog_measurement_port_number;
            
            public bool m_automatic_current_measurement;

            public bool m_automatic_light_measurement;

            public int? m_switch_on_time;
            public int? m_switch_over_time;
            public int? m_change_over_time;

            public bool m_automatic_battery_disconnect;
            public byte m_disconnect_battery_relay_number;

            #region Constants

            /// <summary>
            /// Shared static array of 14 config keys. Its order differs from the field order, and
            /// it has no key for the voltage, current limit, rise, fall, te or ballast-count
            /// fields.
            /// </summary>
            public static string[] m_parameter_name = new string[] {
                "break_on_error",
                "power_on_time", "preheat_time",
                "auto_lamp_disconnect", "lamp_relay_disconnect",
                "auto_current_measurement",
                "auto_light_measurement",
                "auto_analog_measurement", "analog_port_measurement",
                "switch_on_time", "switch_over_time", "change_over_time",
                "auto_battery_disconnect", "battery_relay_disconnect" };

            #endregion

            /// <summary>
            /// Copies every field one by one. All of them are value types or nullable value types,
            /// so the copy shares no state with the original. A field added to the class must also
            /// be added here, or the copy holds its default value.
            /// </summary>
            public cWrapperTestparameters GetCopy()
            {
                cWrapperTestparameters copy = new cWrapperTestparameters();

                copy.m_high_voltage = this.m_high_voltage;
                copy.m_low_voltage = this.m_low_voltage;
                copy.m_current_limit = this.m_current_limit;
                copy.m_rise_time = this.m_rise_time;
                copy.m_fall_time = this.m_fall_time;
                copy.m_te_high = this.m_te_high;
                copy.m_te_low = this.m_te_low;
                copy.m_number_of_dss_ballasts = this.m_number_of_dss_ballasts;
                copy.m_break_on_error = this.m_break_on_error;
                copy.m_power_on_time = this.m_power_on_time;
                copy.m_preheat_time = this.m_preheat_time;
                copy.m_automatic_lamp_disconnect = this.m_automatic_lamp_disconnect;
                copy.m_disconnect_lamp_relay_number = this.m_disconnect_lamp_relay_number;
                copy.m_automatic_analog_measurement = this.m_automatic_analog_measurement;
                copy.m_analog_measurement_port_number = this.m_analog_measurement_port_number;
                copy.m_automatic_current_measurement = this.m_automatic_current_measurement;
                copy.m_automatic_light_measurement = this.m_automatic_light_measurement;
                copy.m_switch_on_time = this.m_switch_on_time;
                copy.m_switch_over_time = this.m_switch_over_time;
                copy.m_change_over_time = this.m_change_over_time;
                copy.m_automatic_battery_disconnect = this.m_automatic_battery_disconnect;
                copy.m_disconnect_battery_relay_number = this.m_disconnect_battery_relay_number;

                return copy;
            }
        }

        /// <summary>
        /// The explicit values fix each state's integer from 0 to 5, so casts to or from int stay
        /// the same if the members are reordered.
        /// </summary>
        private enum eWrapperReceiveStates
        {
            CHECK_FOR_NEW_TASK  = 0,
            WAIT_FOR_DRS        = 1,
            RECEIVE_SINGLE      = 2,
            RECEIVE_LOOP        = 3,
            RECEIVE_LOOP_BREAK  = 4,
            RECEIVE_TIME_MEASURE = 5
        }

        #endregion
    }
}
