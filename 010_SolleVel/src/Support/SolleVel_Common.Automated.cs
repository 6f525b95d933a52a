/*
 * Provides the timing and voltage calibration helpers for the test sequences.
 * cAutomatedTimeMeasurement records a start timestamp in InitMeasurement, then searches the
 * recorded bus events forward from it to derive a bus power up time or a power on time reference,
 * falling back to user input when that is allowed. Its static fields carry state between these
 * calls, so InitMeasurement has to run before each retrieval. cAutomatedVoltageMeasurement writes
 * a zero offset and per-target compensation values into the shared test parameters, using trimmed
 * averages of repeated readings, and GetCompensatedVoltage later applies those values to requested
 * bus voltages.
 */
using System;
using InterfacesEd2;
using SupportLibrary.Numbers;
using GeneralInterfaces;

namespace SolleVel.Support
{
    static class cAutomatedTimeMeasurement
    {
        /// <summary>
        /// Set false when the start timestamp cannot be read; the retrieval methods then skip all
        /// event searching and go straight to the fallback handling.
        /// </summary>
        private static bool m_automated_time_measurement_init_ok = true;
        /// <summary>
        /// True only after a failed initialization that was given a non-empty fallback instruction;
        /// the retrieval methods return this value when they fail.
        /// </summary>
        private static bool m_fallback_measurement_possible = false;
        /// <summary>
        /// Start timestamp taken at initialization; the power down search starts here, so events
        /// recorded before InitMeasurement are ignored.
        /// </summary>
        private static ulong m_time_measurement_now_reference = 0;
        /// <summary>
        /// First bus power down event after the start timestamp, the base for both retrieved
        /// values.
        /// </summary>
        private static ulong m_bus_power_first_fall_reference = 0;
        /// <summary>
        /// First edge after the power down event, taken as the moment the bus power returned.
        /// </summary>
        private static ulong m_bus_power_first_rise_after_bus_power_down_reference = 0;
        /// <summary>
        /// Last edge before the first frame of the DALI result, used only to detect a power up that
        /// was not monotonic.
        /// </summary>
        private static ulong m_bus_power_last_rise_before_first_frame_reference = 0;

        /// <summary>
        /// Returns true when automated measurement can proceed, or when it cannot but a fallback
        /// instruction was given; false means the caller has no way to obtain the timing values. A
        /// null sequence returns false without touching the stored state.
        /// </summary>
        public static bool InitMeasurement(aTestsequenceEd2 current_test_sequence, string measurement_fallback_instruction = null)
        {
            if (current_test_sequence == null)
            {
                return false;
            }

            // All stored state is reset first, so references from an earlier measurement cannot be
            // combined with the new start timestamp.
            m_automated_time_measurement_init_ok = true;
            m_fallback_measurement_possible = false;
            m_time_measurement_now_reference = 0;
            m_bus_power_first_fall_reference = 0;
            m_bus_power_first_rise_after_bus_power_down_reference = 0;
            m_bus_power_last_rise_before_first_frame_reference = 0;

            // *** automated time measurement ***

            if (m_automated_time_measurement_init_ok)
            {
                // Only the start timestamp is read here; the events recorded after it are searched
                // later by the retrieval methods.
                if (!current_test_sequence.mySequenceControl2.GetNow(ref m_time_measurement_now_reference))
                {
                    m_automated_time_measurement_init_ok = false;
                }
            }

            if (!m_automated_time_measurement_init_ok)
            {
                current_test_sequence.Warning("Automated time measurement possible?", "No", -1, "Automated time measurement not possible (initialization failed).", "Yes");

                // Without a fallback instruction the method returns false right after the warning;
                // with one, the user is shown the instruction, and later retrieval failures prompt
                // for manual values.
                if (!String.IsNullOrEmpty(measurement_fallback_instruction))
                {
                    m_fallback_measurement_possible = true;
                    current_test_sequence.mySequenceControl2.UserInput_OK("Fallback to manual measurement: " + measurement_fallback_instruction);
                }

                return m_fallback_measurement_possible;
            }

            return m_automated_time_measurement_init_ok;
        }

        /// <summary>
        /// Computes the span from the first power down event to the next edge, minus the reference
        /// power cycle duration, plus an optional correction. Each step runs only if every earlier
        /// step succeeded, and calc_error keeps the reason for the warning.
        /// </summary>
        public static bool RetrieveBusPowerUpTime(aTestsequenceEd2 current_test_sequence, ref double bus_power_up_time_in_ms, cDaliResultTestsequences2 dali_result, double power_cycle_reference_duration_in_ms, 
            double bus_power_up_reference_correction_in_ms = 0.0)
        {
            if (current_test_sequence == null)
            {
                return false;
            }

            // Starts from the initialization result, so no event search is attempted after a
            // failed InitMeasurement.
            bool calc_ok = m_automated_time_measurement_init_ok;
            string calc_error = "";

            if (calc_ok)
            {
                if (!current_test_sequence.mySequenceControl2.GetNextBusPowerDownEvent(m_time_measurement_now_reference, ref m_bus_power_first_fall_reference))
                {
                    calc_ok = false;
                    calc_error = "failed to detect power down event";
                }
            }

            if (calc_ok)
            {
                bool edge_detected = false;
                // Searches forward from the power down event; a call that succeeds without
                // detecting an edge counts as a missing rising edge and gets its own message.
                if (!current_test_sequence.mySequenceControl2.GetNextEdge(m_bus_power_first_fall_reference, ref m_bus_power_first_rise_after_bus_power_down_reference, ref edge_detected))
                {
                    calc_ok = false;
                    calc_error = "failed to detect edge event";
                }
                else if (!edge_detected)
                {
                    calc_ok = false;
                    calc_error = "failed to detect rising edge event";
                }
            }

            // The frame check is optional: without a DALI result, the power up time rests only on
            // the power down event and the next edge.
            if (dali_result != null)
            {
                if (calc_ok)
                {
                    if (dali_result.command_results.Count > 0)
                    {
                        // The frame start of the first command result is the anchor; an empty
                        // result list or a missing frame start fails the measurement.
                        ulong? ff_start = dali_result.command_results[0].GetFFStart();
                        if (ff_start != null)
                        {
                            bool edge_detected = false;
                            if (!current_test_sequence.mySequenceControl2.GetPrevEdge(ff_start.Value, ref m_bus_power_last_rise_before_first_frame_reference, ref edge_detected))
                            {
                                calc_ok = false;
                                calc_error = "failed to detect frame related edge event";
                            }
                            else if (!edge_detected)
                            {
                                calc_ok = false;
                                calc_error = "failed to detect frame related rising edge event";
                            }
                        }
                        else
                        {
                            calc_ok = false;
                            calc_error = "failed to detect frame related rising edge event - frame start not found";
                        }
                    }
                    else
                    {
                        calc_ok = false;
                        calc_error = "failed to detect frame related rising edge event - frame not found";
                    }
                }

                // If the last edge before the first frame comes later than the first edge after
                // power down, the power went through more than one transition. A warning is raised
                // and the later edge is used: a first rise at 1,400,000 and a last rise at
                // 1,420,000 move the end point and lengthen the result by 20 ms. The signed
                // subtraction stops an earlier frame edge from wrapping into a large positive
                // value.
                if (calc_ok && ((long)m_bus_power_last_rise_before_first_frame_reference - (long)m_bus_power_first_rise_after_bus_power_down_reference) > 0)
                {
                    current_test_sequence.Warning("Is bus power up behaviour monotonic?", "No", -1, "It seems that bus power up behaviour is not monotonic.", "Yes");
                    m_bus_power_first_rise_after_bus_power_down_reference = m_bus_power_last_rise_before_first_frame_reference;
                }
            }

            if (!calc_ok)
            {
                // The warning is skipped after a failed initialization because InitMeasurement has
                // already reported it.
                if (m_automated_time_measurement_init_ok)
                {
                    current_test_sequence.Warning("Automated time measurement possible?", "No", -1, "Automated time measurement not possible (" + calc_error + ").", "Yes");
                }
                // With fallback, the user types the time in milliseconds; without it, the output
                // is left unchanged and false is returned, so callers must check the result before
                // using the value.
                if (m_fallback_measurement_possible)
                {
                    bus_power_up_time_in_ms = current_test_sequence.mySequenceControl2.UserInput_Time(eTimeUnits.Milliseconds, "Please enter the bus power up time.");
                }
                
                return m_fallback_measurement_possible;
            }

            // Dividing by 1000 to get milliseconds treats the event timestamps as microseconds.
            ulong bus_power_up_time_total = m_bus_power_first_rise_after_bus_power_down_reference - m_bus_power_first_fall_reference;
            // For example, a fall at 2,000,000 and a rise at 2,450,000 give 450 ms; with a 400 ms
            // reference duration and a 1.5 ms correction, the result is 51.5 ms.
            bus_power_up_time_in_ms = bus_power_up_time_total / 1000.0 - power_cycle_reference_duration_in_ms + bus_power_up_reference_correction_in_ms;

            current_test_sequence.Report("Automated measurement of bus power up time", "bus power up time = " + Math.Round(bus_power_up_time_in_ms, 3) + " ms");

            return calc_ok;
        }

        /// <summary>
        /// Returns the first power down event after initialization plus the power cycle duration,
        /// in event timestamp units. On failure it returns the fallback flag and prompts the user
        /// if fallback is allowed. Like RetrieveBusPowerUpTime, it overwrites the stored power down
        /// reference.
        /// </summary>
        public static bool RetrievePowerOnTimeReference(aTestsequenceEd2 current_test_sequence, ref ulong power_on_time_reference, double power_cycle_reference_duration_in_ms)
        {
            if (current_test_sequence == null)
            {
                return false;
            }

            bool calc_ok = m_automated_time_measurement_init_ok;
            string calc_error = "";

            if (calc_ok)
            {
                if (!current_test_sequence.mySequenceControl2.GetNextBusPowerDownEvent(m_time_measurement_now_reference, ref m_bus_power_first_fall_reference))
                {
                    calc_ok = false;
                    calc_error = "failed to detect power down event";
                }
            }

            if (!calc_ok)
            {
                if (m_automated_time_measurement_init_ok)
                {
                    current_test_sequence.Warning("Automated time measurement possible?", "No", -1, "Automated time measurement not possible (" + calc_error + ").", "Yes");
                }
                if (m_fallback_measurement_possible)
                {
                    // The manual value is requested in microseconds and rounded to a whole number
                    // before it is stored.
                    var power_on_time_reference_in_ms = current_test_sequence.mySequenceControl2.UserInput_Time(eTimeUnits.Microseconds, "Please enter the power on time reference.");
                    power_on_time_reference = Convert.ToUInt64(Math.Round(power_on_time_reference_in_ms));
                }

                return m_fallback_measurement_possible;
            }

            // The duration is rounded to whole milliseconds before it is scaled by 1000: a fall at
            // 5,000,000 with 300.4 ms gives 5,300,000.
            power_on_time_reference = m_bus_power_first_fall_reference + Convert.ToUInt64(Math.Round(power_cycle_reference_duration_in_ms)) * 1000;

            return calc_ok;
        }
    }

    static class cAutomatedVoltageMeasurement
    {
        /// <summary>
        /// Returns a trimmed mean: after sorting, the given fraction of values is dropped from each
        /// end. For example, 30 values with 0.1 drop the 3 lowest and the 3 highest and average the
        /// middle 24. Because Array.Sort works in place, the caller's array comes back sorted.
        /// </summary>
        public static double GetAverage(ref double[] measured_values, double drop_extreme_values_percentage)
        {
            if(measured_values == null)
            {
                return 0.0;
            }

            int measured_value_count = measured_values.Length;
            int dropped_value_count = Convert.ToInt32(cNumbers.Round(measured_value_count * drop_extreme_values_percentage));
            // A fraction of about one half or more leaves nothing to average, so 0.0 is returned.
            // An empty array also ends here, since 0 >= 0. A negative fraction drops nothing.
            if (2 * dropped_value_count >= measured_value_count)
            {
                return 0.0;
            }
            else if(dropped_value_count <= 0)
            {
                dropped_value_count = 0;
            }

            int used_value_count = measured_value_count - 2 * dropped_value_count;
            if (used_value_count <= 0)
            {
                return 0.0;
            }

            Array.Sort(measured_values);

            double sum = 0.0;
            // After sorting, starting at index dropped_value_count skips the low tail, and
            // stopping after used_value_count values skips the high tail.
            for (int i = 0; i < used_value_count; i++)
            {
                sum += measured_values[i + dropped_value_count];
            }

            return sum / used_value_count;
        }

        /// <summary>
        /// First measures the reading offset before the interface is connected. After connecting,
        /// it measures the idle voltage at each compensation target and stores how far the supply
        /// must be raised to reach that target. Returns false if any value is out of range, in
        /// which case every stored value is reset to zero. It also returns false, without
        /// measuring, for integrated supply devices or ProbitLab hardware.
        /// </summary>
        public static bool VoltageReferenceMeasurementAtLowCurrent(aTestsequenceEd2 current_test, double low_current, bool suppress_messages)
        {
            bool test_result = true;

            // Fixed at 22.5, so the null checks below always apply the transmitter voltage.
            double? postprocessing_transmitter_voltage = 22.5;
            double measurement_current_in_mA = low_current;

            // Stored values are cleared before anything else, so an early return leaves no
            // compensation from an earlier run in effect.
            cTestparameters.m_testparameters.m_dali_voltage_zero_reference = 0.0;

            // The needed array is resized to the length of the target array so that index i of
            // both refers to the same test point; GetCompensatedVoltage relies on this.
            if (cTestparameters.m_testparameters.m_dali_voltage_compensation_needed.Length != cTestparameters.m_testparameters.m_dali_voltage_compensation_target.Length)
            {
                cTestparameters.m_testparameters.m_dali_voltage_compensation_needed = new double[cTestparameters.m_testparameters.m_dali_voltage_compensation_target.Length];
            }
            for (int i = 0; i < cTestparameters.m_testparameters.m_dali_voltage_compensation_needed.Length; i++)
            {
                cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[i] = 0.0;
            }

            if (cBasicTestsequenceParameters.m_integrated_bps_device || current_test.HardwareType == eHardwareType.ProbitLab)
            {
                return false;
            }

            current_test.mySequenceControl2.DoAction("Start: DALI voltage reference measurement at low BPS current (" + measurement_current_in_mA + "mA)", eDoActions.Comment);

            if (suppress_messages)
            {
                current_test.myMessageControl.SuppressAutoMessages(true);
            }

            current_test.mySequenceControl2.DoAction("Apply: BPS voltage and current", eDoActions.BPS_SetVoltageCurrentmA, null, null);
            current_test.mySequenceControl2.DoAction("Apply: Enable BPS", eDoActions.EnableBPS, true);
            current_test.mySequenceControl2.DoAction("Apply: transmitter slopes", eDoActions.TT_ChangeTransmitterSlopes, null, null);
            current_test.mySequenceControl2.DoAction("Apply: transmitter pulse width", eDoActions.TT_ChangeTransmitterPulseWidth, null, null);
            current_test.mySequenceControl2.DoAction("Apply: transmitter low voltage", eDoActions.TT_ChangeTransmitterLowVoltage, new object[] { null });
            if(postprocessing_transmitter_voltage != null)
            {
                current_test.mySequenceControl2.DoAction("Apply: transmitter voltage to " + postprocessing_transmitter_voltage + "V", eDoActions.TT_ChangeTransmitterVoltageV, postprocessing_transmitter_voltage.Value);
            }

            // A 2 s settling wait comes first. The 30 samples are taken 100 ms apart, and the
            // trimmed average of the middle 24 becomes the zero reference.
            current_test.WaitHidden(2000);

            double[] measured = new double[30];
            double average;
            for (int seq_iter = 0; seq_iter < measured.Length; seq_iter++)
            {
                current_test.WaitHidden(100);
                measured[seq_iter] = current_test.mySequenceControl2.AutoMeasureVoltageDALIBus(eVoltageUnits.Volt, "Measure 0V reference offset");
            }
            average = cNumbers.Round(GetAverage(ref measured, 0.1), 3);
            current_test.mySequenceControl2.DoAction("avg. measured voltage is " + average + "V", eDoActions.Comment);
            cTestparameters.m_testparameters.m_dali_voltage_zero_reference = average;

            // *** test ***
            if (cTestparameters.m_testparameters.m_dali_voltage_zero_reference < -0.30 || cTestparameters.m_testparameters.m_dali_voltage_zero_reference > 0.50)
            {
                // An offset outside -0.30 to 0.50 V marks the run as failed, but the sequence
                // continues so that the teardown still runs.
                test_result = false;
            }

            current_test.mySequenceControl2.DoAction("Connect: interface", eDoActions.InterfaceConnect, true);
            
            // External power is switched only for devices not powered from the bus, and it is
            // switched off again after the loop.
            if (!cBasicTestsequenceParameters.m_bus_powered_device)
            {
                current_test.mySequenceControl2.DoAction("Switch_on: external power", eDoActions.SwitchExternalPower, true);
            }

            current_test.WaitHidden(2000);
            for (int test_point_iter = 0; test_point_iter < cTestparameters.m_testparameters.m_dali_voltage_compensation_target.Length; test_point_iter++)
            {
                cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[test_point_iter] = 0.0;
                double target_voltage = cTestparameters.m_testparameters.m_dali_voltage_compensation_target[test_point_iter];
                current_test.mySequenceControl2.DoAction("Apply: BPS voltage and current to " + target_voltage + "V  / " + measurement_current_in_mA + "mA", eDoActions.BPS_SetVoltageCurrentmA, target_voltage, measurement_current_in_mA);
                if(postprocessing_transmitter_voltage != null)
                {
                    current_test.mySequenceControl2.DoAction("Apply: transmitter voltage to " + postprocessing_transmitter_voltage + "V", eDoActions.TT_ChangeTransmitterVoltageV, postprocessing_transmitter_voltage.Value);
                }

                current_test.WaitHidden(2000);

                measured = new double[30];
                for (int seq_iter = 0; seq_iter < measured.Length; seq_iter++)
                {
                    current_test.WaitHidden(100);
                    measured[seq_iter] = current_test.mySequenceControl2.AutoMeasureVoltageDALIBus(eVoltageUnits.Volt, "Measure idle voltage with DUT connected");
                }
                average = cNumbers.Round(GetAverage(ref measured, 0.1), 3);
                current_test.mySequenceControl2.DoAction("avg. measured voltage is " + average + "V (" + (average - cTestparameters.m_testparameters.m_dali_voltage_zero_reference) + "V)", eDoActions.Comment);

                // Compensation is the target minus the offset-corrected reading: a target of 16.0,
                // an average of 15.3 and a zero reference of 0.1 give 16.0 - 15.2 = 0.8.
                cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[test_point_iter] = cNumbers.Round(target_voltage - (average - cTestparameters.m_testparameters.m_dali_voltage_zero_reference), 3);

                // *** test ***
                if (cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[test_point_iter] < -0.30 || cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[test_point_iter] > 2.00)
                {
                    // A needed compensation outside -0.30 to 2.00 fails the run, but the loop
                    // still measures every target.
                    test_result = false;
                }
            }

            // Teardown reverses the setup: external power off, interface disconnected, transmitter
            // and supply settings back to default, and the supply disabled last.
            if (!cBasicTestsequenceParameters.m_bus_powered_device)
            {
                current_test.mySequenceControl2.DoAction("Switch_off: external power", eDoActions.SwitchExternalPower, false);
            }

            current_test.mySequenceControl2.DoAction("Disconnect: interface", eDoActions.InterfaceConnect, false);

            current_test.WaitHidden(2000);

            current_test.mySequenceControl2.DoAction("Apply: Default transmitter slopes", eDoActions.TT_ChangeTransmitterSlopes, null, null);
            current_test.mySequenceControl2.DoAction("Apply: Default transmitter pulse width", eDoActions.TT_ChangeTransmitterPulseWidth, null, null);
            current_test.mySequenceControl2.DoAction("Apply: Default transmitter low voltage", eDoActions.TT_ChangeTransmitterLowVoltage, new object[] { null });
            current_test.mySequenceControl2.DoAction("Apply: Default transmitter voltage", eDoActions.TT_ChangeTransmitterVoltageV, new object[] { null });
            current_test.mySequenceControl2.DoAction("Apply: Default BPS voltage and current", eDoActions.BPS_SetVoltageCurrentmA, null, null);
            current_test.mySequenceControl2.DoAction("Apply: Disable BPS", eDoActions.EnableBPS, false);

            if (suppress_messages)
            {
                // Message suppression is lifted only after the teardown, so the restore actions
                // stay silent as well.
                current_test.myMessageControl.SuppressAutoMessages(false);
            }

            for (int i = 0; i < cTestparameters.m_testparameters.m_dali_voltage_compensation_needed.Length; i++)
            {
                current_test.mySequenceControl2.DoAction("DALI voltage compensation value is " + cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[i] + "V at " + cTestparameters.m_testparameters.m_dali_voltage_compensation_target[i] + "V", eDoActions.Comment);
            }

            if (!test_result)
            {
                // On failure all values are zeroed, so GetCompensatedVoltage returns targets
                // unchanged; the comments logged just above still show the measured values.
                cTestparameters.m_testparameters.m_dali_voltage_zero_reference = 0.0;
                if (cTestparameters.m_testparameters.m_dali_voltage_compensation_needed.Length != cTestparameters.m_testparameters.m_dali_voltage_compensation_target.Length)
                {
                    cTestparameters.m_testparameters.m_dali_voltage_compensation_needed = new double[cTestparameters.m_testparameters.m_dali_voltage_compensation_target.Length];
                }
                for (int i = 0; i < cTestparameters.m_testparameters.m_dali_voltage_compensation_needed.Length; i++)
                {
                    cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[i] = 0.0;
                }

                current_test.Warning("DALI voltage reference measurement at low BPS current (" + measurement_current_in_mA + "mA)", "Untypical values measured", -1, "Untypical values measured which is considered as failed => no voltage compensation will be applied", "");
            }

            current_test.mySequenceControl2.DoAction("Finished: DALI voltage reference measurement at low BPS current (" + measurement_current_in_mA + "mA)", eDoActions.Comment);
            
            current_test.WaitHidden(3000);
            return test_result;
        }
        /// <summary>
        /// Adds the stored compensation when target_voltage exactly equals a calibration target and
        /// rounds the result to 2 decimals; by default only positive compensation is applied. For
        /// example, a needed 0.8 at 16.0 returns 16.8, while a needed -0.2 returns 16.0 unless
        /// negative compensation is allowed. Any voltage not in the target list is returned
        /// unchanged.
        /// </summary>
        public static double GetCompensatedVoltage(double target_voltage, bool allow_negative_compensation = false)
        {
            for (int i = 0; i < cTestparameters.m_testparameters.m_dali_voltage_compensation_target.Length; i++)
            {
                if (target_voltage == cTestparameters.m_testparameters.m_dali_voltage_compensation_target[i])
                {
                    if(allow_negative_compensation || cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[i] > 0)
                    {
                        return cNumbers.Round(target_voltage + cTestparameters.m_testparameters.m_dali_voltage_compensation_needed[i], 2);
                    }
                }
            }
            return target_voltage;
        }
    }
}
