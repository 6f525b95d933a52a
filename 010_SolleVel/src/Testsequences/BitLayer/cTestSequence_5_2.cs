/*
 * Measures the widths of the pulses in the device's backward frames while the bus supply current
 * is limited to the minimum required value, and grades them against normative and recommended
 * windows. DTR0 is loaded with each of four values and queried 25 times. Every echo of the loaded
 * value has its pulse widths merged, per pulse index, into running minima, maxima and sums, and
 * the sums are divided into means once the repeats are done. Each pulse index then passes when its
 * whole observed range fits one normative window, with the recommended band deciding between
 * Report and Warning.
 */
using System;
using System.Collections.Generic;
using SolleVel.General;
using GeneralInterfaces;
using InterfacesEd2;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;



namespace SolleVel.Testsequences.BitLayer
{
    public class cTestSequence_5_2 : aTestsequenceEd2
    {
        public cTestSequence_5_2(string p, cObjectTree parent, aTestsequence overlying_node)
            : base()
        {
            this.CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(),
                0, p, "5.2", "Transmitter Bit Timings - @ 16V / 8mA", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;
            // A device with its own bus supply cannot run on the lab hardware, so the test stops
            // here before touching the supply.
            if (this.m_global_102.internalBPS && this.HardwareType == eHardwareType.LAB)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            // set voltage to bus power supply:

            double voltageVoltsTest = 16.0;
            // Only the current limit distinguishes this run, which uses the lowest required supply
            // current.
            double currentLimitBPS = cGlobal.MinRequiredBPSCurrent;

            // A device that is not bus powered but has an internal supply is run at its internal
            // voltage rather than 16 V.
            if (this.m_global_102.internalBPS && !this.m_global_102.busPowered)
            {
                voltageVoltsTest = this.m_global_102.internalVoltage;
            }

            // The supply is configured once for the whole sequence, before any frame is sent.
            mySequenceControl2.DoAction(
                    "Apply: BPS voltage to " + voltageVoltsTest + "V and current to " + currentLimitBPS + "mA.",
                    eDoActions.SetBusVoltage,
                    voltageVoltsTest,
                    currentLimitBPS);

            int current_test_number = 1;
            string current_unit = "µs";
            // Normative single-width window in µs, with a recommended band of 400..433.3.
            double min_value = 366.7;
            double max_value = 466.7;
            // Normative double-width window in µs, with a recommended band of 800..866.7.
            double rec_min_value = 733.3;
            double rec_max_value = 933.3;
            double recommended_min_value = 400;
            double recommended_max_value = 433.3;
            double recommended_min_value2 = 800;
            double recommended_max_value2 = 866.7;

            // Editions below 2.0 get wider normative windows, 333.3..500 and 666.7..1000, while
            // both recommended bands stay the same.
            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                min_value = 333.3;
                max_value = 500.0;
                rec_min_value = 666.7;
                rec_max_value = 1000.0;
            }

            // In binary the values are 00000000, 11111111, 01010101 and 10101010, so every value
            // yields a different pulse pattern.
            int[] value_array = {0, 255, 85, 170};
            int number_of_repeats = 25;
            for (int ind = 0; ind < 4; ind++)
            {
                // All four values share the same base number. Later messages add +1 to +5 to it to
                // distinguish the kinds of result.
                active_test_number = current_test_number;
                active_test_number.AddExtension("a.1");
                // These lists are rebuilt for each value, so the statistics never mix answers to
                // different DTR0 contents.
                List<ulong> all_min_val = new List<ulong>();
                List<ulong> all_max_val = new List<ulong>();
                List<double> all_avg_val = new List<double>();
                int passed_count = 0;
                int error_count = 0;
                // first set given dtr to given address
                SendCommand(eDALICommand2.SET_TEMP_DTR0, value_array[ind]);

                // Each repeat reads back the DTR0 content loaded once before this loop.
                for (int ind2 = 0; ind2 < number_of_repeats; ind2++)
                {
                    // send query cont dtr
                    SendCommand(eDALICommand2.QUERY_CONTENT_DTR, new eExceptionType[] { eExceptionType.BACKWARD_FRAME_NOT_SENT, eExceptionType.FRAME_ERROR });

                    // wait 20ms for the end answer to be evaluated by system
                    WaitHidden(20);

                    // receive result from prievous query cont dtr
                    int? result_val = mySequenceControl2.GetAnswerValue(dali_result.relevant_result, eTimingType.EVERY);

                    // Only an echo of the loaded value feeds the statistics. An unexpected valid
                    // value, no answer, or a bit or size violation each count one error.
                    if (this.EqualsValues(result_val, value_array[ind]))
                    {
                        // displayd content = expected content
                        if (!this.EqualsValues(answer, result_val))
                            Error("Communication with DUT possible?", "No", current_test_number, "A backward frame with at least transceiver timing violation received.", "Yes");
                        List<sPulse> pulses = null;
                        // When the pulse widths are unavailable, the matching answer is counted as
                        // an error with number +1 and contributes nothing.
                        if (mySequenceControl2.GetBFPulseWidthFromResult(dali_result.relevant_result, ref pulses))
                        {
                            // The list length is fixed by the first successful frame. Later frames
                            // update only indices that both share. For example, widths 415 and 830
                            // then 420 and 825 leave minima of 415 and 825.
                            if (all_min_val.Count == 0)
                                foreach (sPulse pulse in pulses)
                                    all_min_val.Add(pulse.m_pulse_width);
                            else
                                for (int ind3 = 0; ind3 < all_min_val.Count && ind3 < pulses.Count; ind3++)
                                    if (pulses[ind3].m_pulse_width < all_min_val[ind3])
                                        all_min_val[ind3] = pulses[ind3].m_pulse_width;
                            // The maxima follow the same rule. With the same two frames they
                            // become 420 and 830.
                            if (all_max_val.Count == 0)
                                foreach (sPulse pulse in pulses)
                                    all_max_val.Add(pulse.m_pulse_width);
                            else
                                for (int ind3 = 0; ind3 < all_max_val.Count && ind3 < pulses.Count; ind3++)
                                    if (pulses[ind3].m_pulse_width > all_max_val[ind3])
                                        all_max_val[ind3] = pulses[ind3].m_pulse_width;
                            // Raw sums are accumulated here; the same frames give 835 and 1655.
                            if (all_avg_val.Count == 0)
                                foreach (sPulse pulse in pulses)
                                    all_avg_val.Add(pulse.m_pulse_width);
                            else
                                for (int ind3 = 0; ind3 < all_avg_val.Count && ind3 < pulses.Count; ind3++)
                                    all_avg_val[ind3] += pulses[ind3].m_pulse_width;
                            // This counter becomes the divisor for the means and is quoted in the
                            // result texts.
                            passed_count++;
                        }
                        else
                        {
                            error_count++;
                            Error("Data aquisition from backward frame possible?", "No", current_test_number + 1, "Unable to retrieve pulse widths of backward frame.", "Yes");
                        }
                    }
                    else if (this.EqualsValidFrame(result_val))
                    {
                        error_count++;
                        Error("Communication with DUT possible?", "No", current_test_number, "An unexpected behaviour of DUT was detected. Backward frame with unexpected value was returned.", "Yes");
                    }
                    else if (this.EqualsNo(result_val))
                    {
                        error_count++;
                        Error("Communication with DUT possible?", "No", current_test_number, "An unexpected behaviour of DUT was detected. Backward frame was not sent.", "Yes");
                    }
                    else
                    {
                        error_count++;
                        Error("Communication with DUT possible?", "No", current_test_number, "An unexpected behaviour of DUT was detected. Bit violation or frame size violation received.", "Yes");
                    }
                }
                // Converts the sums to means. For example, a total of 10400 over 25 passes is 416
                // µs.
                for (int ind3 = 0; ind3 < all_avg_val.Count; ind3++)
                    all_avg_val[ind3] /= passed_count;
                // Any acquisition error adds a caution under number +2, but the evaluation still
                // continues.
                if (error_count > 0)
                    Error("Bit timings determination process ok?", "No", current_test_number + 2, "During determination of bit timings " + error_count + " errors have occured. Following evaluation should be considered with caution.", "Yes");
                // If nothing was collected, one failure is reported for this value with number +3
                // and no pulse is graded.
                if (passed_count == 0 || all_min_val.Count == 0 || all_max_val.Count == 0 || all_avg_val.Count == 0)
                    Error("Bit timings determination for answer = " + ValueStr(value_array[ind]), "pulse width = n.a.", current_test_number + 3, "The determination of bit timings has failed.", "");
                else if (all_min_val.Count != all_max_val.Count || all_min_val.Count != all_avg_val.Count || all_max_val.Count != all_avg_val.Count)
                    Error("Bit timings determination for answer = " + ValueStr(value_array[ind]), "pulse width = n.a.", current_test_number + 4, "During data aquistion something went wrong. The number of recorded bit timings differs for min/max/avg.", "");
                else
                    for (int ind4 = 0; ind4 < all_min_val.Count; ind4++)
                    {
                        bool mode_1 = false;
                        bool min_ok = false;
                        bool rcm_ok = false;
                        // Both the smallest and the largest width of the pulse index must fall in
                        // 366.7..466.7. For example, 405 and 430 pass, and they also fit
                        // 400..433.3, so the result is a Report.
                        if (min_value <= all_max_val[ind4] && all_max_val[ind4] <= max_value && min_value <= all_min_val[ind4] && all_min_val[ind4] <= max_value)
                        {
                            min_ok = true;
                            mode_1 = false;
                            if (recommended_min_value <= all_max_val[ind4] && all_max_val[ind4] <= recommended_max_value && recommended_min_value <= all_min_val[ind4] && all_min_val[ind4] <= recommended_max_value)
                                rcm_ok = true;
                        }
                        // The double-width window never overlaps the single one, so at most one
                        // block sets min_ok. For example, 760 and 900 pass 733.3..933.3 but fall
                        // outside 800..866.7, so the result is a Warning.
                        if (rec_min_value <= all_max_val[ind4] && all_max_val[ind4] <= rec_max_value && rec_min_value <= all_min_val[ind4] && all_min_val[ind4] <= rec_max_value)
                        {
                            min_ok = true;
                            mode_1 = true;
                            if (recommended_min_value2 <= all_max_val[ind4] && all_max_val[ind4] <= recommended_max_value2 && recommended_min_value2 <= all_min_val[ind4] && all_min_val[ind4] <= recommended_max_value2)
                                rcm_ok = true;
                        }
                        string detail = "Bit timings determination for answer = " + ValueStr(value_array[ind]) + " and pulse " + ind4;
                        string value = "pulse width = [" + all_min_val[ind4] + current_unit + ".." + all_max_val[ind4] + current_unit + "] with mean of " + all_avg_val[ind4] + current_unit;
                        // This default text, naming both windows, is the one reported when neither
                        // window matched.
                        string detail_exp = "at least [" + min_value + current_unit + ".." + max_value + current_unit + "]" + " or [" + rec_min_value + current_unit + ".." + rec_max_value + current_unit + "]";
                        if (min_ok && !mode_1)
                            detail_exp = "at least [" + min_value + current_unit + ".." + max_value + current_unit + "]" + " but recommened [" + recommended_min_value + current_unit + ".." + recommended_max_value + current_unit + "]";
                        else if (min_ok && mode_1)
                            detail_exp = "at least [" + rec_min_value + current_unit + ".." + rec_max_value + current_unit + "]" + " but recommened [" + recommended_min_value2 + current_unit + ".." + recommended_max_value2 + current_unit + "]";
                        // A Report, Warning or Error is issued per pulse index under number +5,
                        // depending on min_ok and rcm_ok.
                        if (min_ok)
                        {
                            if (rcm_ok)
                                Report(detail, value, current_test_number + 5, "The bit timings for pulse " + ind4 + " are inside the normative and recommended limits (" + passed_count + " bit timings were evaluated).", detail_exp);
                            else
                                Warning(detail, value, current_test_number + 5, "The bit timings for pulse " + ind4 + " are inside the normative limits but it is recommended to stay within the recommended limits (" + passed_count + " bit timings were evaluated).", detail_exp);
                        }
                        else
                            Error(detail, value, current_test_number + 5, "The bit timings for pulse " + ind4 + " are not inside the normative limits (" + passed_count + " bit timings were evaluated).", detail_exp);
                    }

            }
        }

    }
}
