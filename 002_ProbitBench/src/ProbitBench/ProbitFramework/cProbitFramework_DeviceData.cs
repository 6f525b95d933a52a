/*
 * Holds the bench's static copy of device I/O state and turns raw analog-input and scope samples
 * into volts. A raw reading is mapped linearly between calibration references kept in
 * analog_in_reference, analog_in_reference_dali_bus and scope_reference. The target voltage range
 * depends on the input and on the device variant that cProbitDeviceInformation reports. Reset puts
 * the fields and per-channel arrays it lists back to their start values, including several
 * non-zero level defaults. All of this state is plain static fields with no locking in this class.
 */
using ProbitAPI;
using ProbitConstants.Probit.Defines;
using static ProbitConstants.Probit.Defines.cDeviceDataEnums;
using SupportLibrary.Numbers;

namespace ProbitBench.ProbitFramework
{
    static partial class cProbitFramework
    {
        internal static partial class cProbitDeviceData
        {
            //definitions for multiple read or multiple write ...
            public const int NUM_SCOPE_DATA = 32768;                    //... scope data
            /// <summary>
            /// Equals ushort.MaxValue, so it cannot collide with a real sample index, which stays
            /// below NUM_SCOPE_DATA (0 to 32767). GetScopeDataValueInVoltage accepts this index
            /// alongside that range.
            /// </summary>
            public const int SCOPE_CURRENT_VALUE_INDEX = 65535;         //... index of the scope read current value

            /// <summary>
            /// MIN and MAX are column indices into the reference arrays, not values; MIN_MAX is the
            /// width of that dimension.
            /// </summary>
            public const ushort MIN = 0;    //... analog inputs references
            public const ushort MAX = 1;
            public const int MIN_MAX = 2;

            /// <summary>
            /// Together with MIN_MAX this gives seven DALI bus references (2 + 5), matching the
            /// indices 0 to 6 that the segmented conversion in GetAnalogInValueInVoltage reads.
            /// </summary>
            public const int NUM_ADDITIONAL_ANA_IN_DALI_BUS_REFERENCES = 5;

            public const int NUM_DIG_OUT = 4;            //... digital output
            public const int NUM_DIG_SW = 6;             //... digital switch
            public const int NUM_DIG_IN = 8;             //... digital input
            public const int NUM_ANA_IN = 4;             //... analog input

            /// <summary>
            /// An input number outside 0 to NUM_ANA_IN - 1 that selects the DALI bus conversion
            /// instead of a regular analog channel.
            /// </summary>
            public const int ANA_IN_DALI_BUS_INDEX = 0xFF;  //... analog input dali bus/current

            public const int NUM_FRAME_DETECT_COMPARE_SLOTS = 16; //... frame detection, compare to this 16 slots


            public static bool test_running_led_active;

            public static bool external_trigger_port_on;
            public static byte external_trigger_coupling_mode;
            public static ushort external_trigger_coupling_mode_parameter;

            public static byte mains_stage_selected;
            public static bool supply_on_dut_on;
            public static bool supply_on_dali_on;

            public static bool dali_terminal_dut_connected;
            public static bool dali_terminal_polarity_inverted;

            public static byte snubber_selected;

            public static byte bps_stage_selected;
            public static double bps_voltage_level;
            public static double bps_current_limit;

            public static byte transmitter_stage_selected;
            private static double transmitter_high_level;
            public static double transmitter_low_level;

            public static byte basic_rise_time;
            public static byte basic_fall_time;

            public static double receiver_threshold_level;

            public static byte reference_sink_stage_selected;

            public static bool current_measure_terminal_force_bridge;

            public static double actual_transmitter_voltage_level;

            public static bool clamping_mode_enable;
            public static double clamping_transmitter_voltage_level;

            public static bool analog_in_value_dali_bus_is_new;
            public static ushort analog_in_value_dali_bus;

            public static byte scope_current_value;

            public static bool current_receiver_level;
            public static bool current_measure_terminal_used;
            public static bool current_mains_in;
            public static bool current_dut_mains_in;

            public static double current_temperature;

            /// <summary>
            /// Returns null when value is null, or when input_number is neither a regular channel
            /// (0 to 3) nor ANA_IN_DALI_BUS_INDEX, so inputs 4 to 254 give null.
            /// </summary>
            public static double? GetAnalogInValueInVoltage(byte input_number, ushort? value)
            {
                if(value is not null)
                {
                    if(input_number < NUM_ANA_IN)
                    {
                        double min_reference = analog_in_reference[input_number, MIN];
                        double max_reference = analog_in_reference[input_number, MAX];

                        // Maps [min_reference, max_reference] linearly onto -10 V to +10 V and
                        // rounds to 2 decimals. For example, references 0 and 4000 with raw 3000
                        // give 3000/4000 * 20 - 10 = 5.00.
                        return cNumbers.Round((((double)value) - min_reference)/(max_reference - min_reference) * (10.0 - (-10.0)) + (-10.0), 2);
                    }
                    else if(input_number == ANA_IN_DALI_BUS_INDEX)
                    {
                        // Diagnostic and sniffer variants use one linear span over the first two
                        // references; every other variant uses the six-segment piecewise mapping
                        // below.
                        if(cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() ||
                        cProbitFramework.cProbitDeviceInformation.IsProbitSniffer())
                        {
                            double min_reference = analog_in_reference_dali_bus[MIN];
                            double max_reference = analog_in_reference_dali_bus[MAX];

                            // Maps onto 1.0 to 22.5. For example, references 100 and 1100 with raw
                            // 600 give 500/1000 * 21.5 + 1.0 = 11.75.
                            return cNumbers.Round((((double)value) - min_reference) / (max_reference - min_reference) * (22.5 - 1.0) + 1.0, 2);
                        }
                        else
                        {
                            // Indices 0 and 1 are the overall lower and upper references. Indices
                            // 2 to 6 are the raw breakpoints where the output crosses 4, 8, 12, 16
                            // and 20, and they must rise in that order for the cascade below to
                            // pick the right segment.
                            double pattern_1_min_reference = analog_in_reference_dali_bus[0];
                            double pattern_1_max_reference = analog_in_reference_dali_bus[1];
                            double pattern_2_limit = analog_in_reference_dali_bus[2];
                            double pattern_3_limit = analog_in_reference_dali_bus[3];
                            double pattern_4_limit = analog_in_reference_dali_bus[4];
                            double pattern_5_limit = analog_in_reference_dali_bus[5];
                            double pattern_6_limit = analog_in_reference_dali_bus[6];

                            double limit_min;
                            double limit_max;
                            double pattern_range_min;
                            double pattern_range_max;
                            // The first limit that the raw value lies below picks the segment. A
                            // value equal to a breakpoint falls into the higher segment, and
                            // anything at or above pattern_6_limit uses the last segment, which
                            // runs up to 22.5.
                            if(((double?)value) < pattern_2_limit)
                            {
                                limit_min = pattern_1_min_reference;
                                limit_max = pattern_2_limit;
                                pattern_range_min = 0;
                                pattern_range_max = 4;
                            }
                            else if(((double?)value) < pattern_3_limit)
                            {
                                limit_min = pattern_2_limit;
                                limit_max = pattern_3_limit;
                                pattern_range_min = 4;
                                pattern_range_max = 8;
                            }
                            else if(((double?)value) < pattern_4_limit)
                            {
                                limit_min = pattern_3_limit;
                                limit_max = pattern_4_limit;
                                pattern_range_min = 8;
                                pattern_range_max = 12;
                            }
                            else if(((double?)value) < pattern_5_limit)
                            {
                                limit_min = pattern_4_limit;
                                limit_max = pattern_5_limit;
                                pattern_range_min = 12;
                                pattern_range_max = 16;
                            }
                            else if(((double?)value) < pattern_6_limit)
                            {
                                limit_min = pattern_5_limit;
                                limit_max = pattern_6_limit;
                                pattern_range_min = 16;
                                pattern_range_max = 20;
                            }
                            else
                            {
                                limit_min = pattern_6_limit;
                                limit_max = pattern_1_max_reference;
                                pattern_range_min = 20;
                                pattern_range_max = 22.5;
                            }

                            // Interpolates inside the chosen segment. For example, pattern_2_limit
                            // 400, pattern_3_limit 800 and raw 600 select the 4 to 8 segment and
                            // give 200/400 * 4 + 4 = 6.00.
                            return cNumbers.Round((((double)value) - limit_min) / (limit_max - limit_min) * (pattern_range_max - pattern_range_min) + pattern_range_min, 2);
                        }

                    }
                }

                return null;
            }

            /// <summary>
            /// Returns null for a null sample, for indices 32768 to 65534, and for any device that
            /// is neither PROBIT Lab nor PROBIT Lab 2. Both variants share scope_reference but map
            /// it onto different voltage ranges.
            /// </summary>
            public static double? GetScopeDataValueInVoltage(ushort scope_value_index, byte? value)
            {
                if (value is null)
                    return null;

                if(scope_value_index == SCOPE_CURRENT_VALUE_INDEX || 
                    scope_value_index < NUM_SCOPE_DATA)
                {
                    double min_reference = scope_reference[MIN];
                    double max_reference = scope_reference[MAX];

                    if(cProbitDeviceInformation.IsProbitLab())
                    {
                        // PROBIT Lab spans -6.5 to 22.5. For example, references 0 and 255 with
                        // raw 128 give 128/255 * 29 - 6.5 = 8.06.
                        return cNumbers.Round((((double)value) - min_reference) / (max_reference - min_reference) * (22.5 - (-6.5)) + (-6.5), 2);
                    }
                    else if(cProbitDeviceInformation.IsProbitLab2())
                    {
                        // PROBIT Lab 2 spans 0 to 22.5, so the same raw 128 with references 0 and
                        // 255 gives 128/255 * 22.5 = 11.29.
                        return cNumbers.Round((((double)value) - min_reference) / (max_reference - min_reference) * (22.5 - 0.0) + 0.0, 2);
                    }

                }

                return null;
            }

            /// <summary>
            /// Sets switches and flags off, selections to 0, and fixed non-zero defaults for bus
            /// power, transmitter levels, edge times and receiver threshold. The per-channel arrays
            /// are cleared in place by loops bounded by the NUM_* constants, so each array needs at
            /// least that many elements.
            /// </summary>
            internal static void Reset()
            {
                test_running_led_active = false;

                external_trigger_port_on = false;
                external_trigger_coupling_mode = 0;
                external_trigger_coupling_mode_parameter = 0;

                for (int i = 0; i < NUM_DIG_OUT; i++)
                {
                    digital_out_on[i] = false;
                }

                for (int i = 0; i < NUM_DIG_SW; i++)
                {
                    digital_switch_on[i] = false;
                }

                mains_stage_selected = 0;
                supply_on_dut_on = false;
                supply_on_dali_on = false;

                dali_terminal_dut_connected = false;
                dali_terminal_polarity_inverted = false;

                snubber_selected = 0;

                bps_stage_selected = 0;
                // bps_voltage_level, transmitter_high_level and actual_transmitter_voltage_level
                // all start at 16.0, and receiver_threshold_level starts at 8.0.
                bps_voltage_level = 16.0;
                bps_current_limit = 230;

                transmitter_stage_selected = 0;
                transmitter_high_level = 16.0;
                transmitter_low_level = 0;

                basic_rise_time = 8;
                basic_fall_time = 6;

                receiver_threshold_level = 8.0;

                reference_sink_stage_selected = 0;

                current_measure_terminal_force_bridge = false;

                actual_transmitter_voltage_level = 16.0;

                clamping_mode_enable = false;
                clamping_transmitter_voltage_level = 0;

                for (int i = 0; i < NUM_DIG_IN; i++)
                {
                    digital_in_value_is_new[i] = false;
                    digital_in_value[i] = false;
                }

                for (int i = 0; i < NUM_ANA_IN; i++)
                {
                    analog_in_value_is_new[i] = false;
                    analog_in_value[i] = 0;
                }

                analog_in_value_dali_bus_is_new = false;
                analog_in_value_dali_bus = 0;

                // Clears all 32768 scope slots one by one; scope_current_value, which serves the
                // SCOPE_CURRENT_VALUE_INDEX reading, is cleared separately right after.
                for (int i = 0; i < NUM_SCOPE_DATA; i++)
                {
                    scope_value[i] = 0;
                }
                scope_current_value = 0;

                current_receiver_level = false;
                current_measure_terminal_used = false;
                current_mains_in = false;
                current_dut_mains_in = false;

                current_temperature = 0;
            }
        }

    }
}
