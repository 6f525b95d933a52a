/*
 * Measures how long the device waits after a QUERY CONTENT DTR2 forward frame before its 8-bit
 * backward frame begins, and grades those times. For each of four DTR2 values the query is sent 25
 * times. Every 8-bit answer that follows has its preceding idle time measured, reported
 * individually and stored. Afterwards the lowest and highest stored times are checked against
 * normative and recommended limits, and their difference is checked against a minimum spread.
 * Missing answers, wrong frame sizes and collisions are counted as errors and summarised before
 * the evaluation.
 */
using System.Collections.Generic;
using SolleVel.General;
using GeneralInterfaces;
using InterfacesEd2;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.TimeElement;

/********************************************************************************
 * DALI-unit test case 1.2
 * 
 * Transmitter Backward Frame Settling Time - QUERY DTR2
 * 
 * Ed. 2.0
 * 
 *
 * Update: 01.11.2017
 */
namespace SolleVel.Testsequences.InterFrame
{
    /// <summary>
    /// transmitter backward frame settling time test for QUERY CONTENT DTR2
    /// </summary>
    public class cTestSequence_1_2 : aTestsequenceEd2
    {
        /// <summary> constructor </summary>
        public cTestSequence_1_2(string p, cObjectTree parent, aTestsequence overlying_node) : base()
        {
            this.CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(),
                0, p, "1.2", "Transmitter Backward Frame Settling Time - QUERY DTR2 (Stop Condition after First Halfbit)", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        /// <summary> the sequence to execute </summary>
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;
            // An internal bus supply cannot be tested with the lab hardware, so the sequence halts
            // before sending anything.
            if (this.m_global_102.internalBPS && this.HardwareType == eHardwareType.LAB)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int current_test_number = 1;
            string current_unit = "µs";
            // These are the normative settling-time limits in µs for edition 2.0 and later.
            double min_value = 5500.0;
            double max_value = 10500.0;
            // These are the recommended limits. They are applied only to the extremes after all
            // repeats, never to single measurements.
            double rec_min_value = 6000.0;
            double rec_max_value = 10000.0;

            // This is the minimum spread in µs between the highest and lowest settling time before
            // the spread counts as ok.
            double min_window = 417;

            // Editions below 2.0 widen only the normative limits. The recommended limits and the
            // spread threshold are unchanged.
            if (cBasicTestsequenceParameters.m_used_edition < 2.0)
            {
                min_value = 4458.3;
                max_value = 12416.7;
            }

            // In binary the values are 00000000, 01010101, 10101010 and 11111111.
            int[] value_array = {0, 85, 170, 255};
            int number_of_repeats = 25;
            for (int ind = 0; ind < 4; ind++)
            {
                active_test_number = current_test_number;
                active_test_number.AddExtension("a.1");
                // This list holds every measured time for the current value; it is cleared per
                // value.
                List<int> settling_times = new List<int>();
                int passed_count = 0;
                int error_count = 0;
                // first set given dtr to given address
                SendCommand(eDALICommand2.DTR_2, value_array[ind]);

                // DTR2 is loaded once above, and each of the 25 repeats queries it again.
                for (int ind2 = 0; ind2 < number_of_repeats; ind2++)
                {
                    // send query cont dtr2
                    SendCommand(eDALICommand2.QUERY_CONTENT_DTR2, new eExceptionType[]{eExceptionType.BACKWARD_FRAME_NOT_SENT, eExceptionType.FRAME_ERROR});

                    // wait 20ms for the end answer to be evaluated by system
                    WaitHidden(20);

                    // determine settling time
                    sDRSResult res = dali_result.command_results[0];
                    // command_results[0] is taken as the query's own forward frame. If it is not
                    // one, the run is counted as a collision error.
                    if (res.IsForwardFrame())
                    {
                        cTimeElement timeelement = new cTimeElement();
                        int next_frame_number_of_bits = -1;

                        // The frame that follows the query is looked up by its time index, and
                        // next_frame_number_of_bits receives its size.
                        if (mySequenceControl2.GetNextFrame(res.ff_timeindex, false, ref timeelement, ref next_frame_number_of_bits))
                        {
                            // Only a following frame of exactly 8 bits counts as an answer. Any
                            // other size is treated as a bit or frame size violation.
                            if (next_frame_number_of_bits == 8)
                            {
                                ulong settling_time = 0;
                                // The idle gap before the answer starts is taken as the settling
                                // time. For example, 7250 lies inside 5500..10500 and is reported
                                // as inside the limits.
                                cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(timeelement, ref settling_time);

                                // The ulong is cast to int for storage and for the check below.
                                // The evaluation loop later treats any negative stored value as an
                                // error.
                                settling_times.Add((int)settling_time);
                                // Each single time is graded against the normative limits only,
                                // under the base number.
                                if ((int)settling_time <= max_value && (int)settling_time >= min_value)
                                    Report("Transmitter settling time?", settling_time + current_unit, current_test_number, "Transmitter settling time is inside of the normative limits.", "[" + min_value + current_unit + ".." + max_value + current_unit + "]");
                                else
                                    Error("Transmitter settling time?", settling_time + current_unit, current_test_number, "Transmitter settling time is outside of the normative limits.", "[" + min_value + current_unit + ".." + max_value + current_unit + "]");
                                // Counts the answers whose time was stored, before the evaluation
                                // loop re-checks them.
                                passed_count++;
                            }
                            else
                            {
                                error_count++;
                                Error("Communication with DUT possible?", "No", current_test_number, "An unexpected behaviour of DUT was detected. Bit violation or frame size violation received.", "Yes");
                            }
                        }
                        else
                        {
                            error_count++;
                            Error("Communication with DUT possible?", "No", current_test_number, "An unexpected behaviour of DUT was detected. Backward frame was not sent.", "Yes");
                        }
                    }
                    else
                    {
                        // An error here means the first recorded item for the query was not a
                        // forward frame.
                        error_count++;
                        Error("Communication with DUT possible?", "No", current_test_number, "An unexpected behaviour of DUT was detected. Backward frame collision with forward frame.", "Yes");
                    }
                }

                //evalutate
                int? lowest_value = null;
                // These extremes stay null when no time is stored, which the later checks treat as
                // a failed determination.
                int? highest_value = null;
                for (int ind2 = 0; ind2 < settling_times.Count; ind2++)
                {
                    // Only non-negative times take part in the extremes.
                    if (settling_times[ind2] >= 0)
                    {
                        if (!highest_value.HasValue)
                            highest_value = settling_times[ind2];
                        else
                            if (settling_times[ind2] > highest_value)
                                highest_value = settling_times[ind2];
                        if (!lowest_value.HasValue)
                            lowest_value = settling_times[ind2];
                        else
                            if (settling_times[ind2] < lowest_value)
                                lowest_value = settling_times[ind2];
                    }
                    else
                    {
                        // A negative entry was counted as passed when stored, so it is moved from
                        // passed_count to error_count.
                        passed_count--;
                        error_count++;
                    }
                }
                // The spread comes only from the extremes. For example, a lowest of 6200 and a
                // highest of 7100 gives 900 µs.
                int? value_window = highest_value.HasValue && lowest_value.HasValue ? highest_value - lowest_value : null;
                // Errors only add a caution under number +1; the grading still follows.
                if (error_count > 0)
                    Error("Transmitter settling times determination process ok?", "No", current_test_number + 1, "During determination of transmitter settling times " + error_count + " errors have occured. Following evaluation should be considered with caution.", "Yes");
                // Without a stored time or a pass there is nothing to grade, so a failure is
                // reported under number +2.
                if (passed_count == 0 || !highest_value.HasValue || !lowest_value.HasValue)
                    Error("Transmitter settling time determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times = n.a.", current_test_number + 2, "The determination of transmitter settling times has failed.", "");
                else
                {
                    bool min_ok = false;
                    bool rcm_ok = false;
                    // Both extremes must lie in 5500..10500 for min_ok, and also in 6000..10000
                    // for a Report. Otherwise the result is a Warning, or an Error if they fall
                    // outside the normative limits, under number +3.
                    if (min_value <= highest_value.Value && highest_value.Value <= max_value && min_value <= lowest_value.Value && lowest_value.Value <= max_value)
                    {
                        min_ok = true;
                        if (rec_min_value <= highest_value.Value && highest_value.Value <= rec_max_value && rec_min_value <= lowest_value.Value && lowest_value.Value <= rec_max_value)
                            rcm_ok = true;
                    }
                    if (min_ok)
                    {
                        if (rcm_ok)
                            Report("Transmitter settling time determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times = [" + lowest_value.Value + current_unit + ".." + highest_value.Value + current_unit + "]", current_test_number + 3, "The transmitter settling times are inside the normative and recommended limits (" + passed_count + " settling times were evaluated).", "at least [" + min_value + current_unit + ".." + max_value + current_unit + "]" + " but recommened [" + rec_min_value + current_unit + ".." + rec_max_value + current_unit + "]");
                        else
                            Warning("Transmitter settling time determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times = [" + lowest_value.Value + current_unit + ".." + highest_value.Value + current_unit + "]", current_test_number + 3, "The transmitter settling times are inside the normative limits but it is recommended to stay within the recommended limits (" + passed_count + " settling times were evaluated).", "at least [" + min_value + current_unit + ".." + max_value + current_unit + "]" + " but recommened [" + rec_min_value + current_unit + ".." + rec_max_value + current_unit + "]");
                    }
                    else
                        Error("Transmitter settling time determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times = [" + lowest_value.Value + current_unit + ".." + highest_value.Value + current_unit + "]", current_test_number + 3, "The transmitter settling times are not inside the normative limits (" + passed_count + " settling times were evaluated).", "at least [" + min_value + current_unit + ".." + max_value + current_unit + "]" + " but recommened [" + rec_min_value + current_unit + ".." + rec_max_value + current_unit + "]");
                }

                //evaluate window
                if (passed_count == 0 || !value_window.HasValue)
                    Error("Transmitter settling times distribution window determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times distribution window = n.a.", current_test_number + 4, "The determination of transmitter settling times distribution window has failed.", "");
                else
                {
                    bool target_ok = false;

                    // A spread of at least 417 µs is ok. The example's 900 passes, while times all
                    // within 6200..6500 give 300 and only a Warning, never an Error.
                    if (min_window <= value_window)
                    {
                        target_ok = true;
                    }
                    if (target_ok)
                        Report("Transmitter settling times distribution window determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times distribution window = " + value_window.Value + current_unit, current_test_number + 5, "The transmitter settling times distribution window is ok (" + passed_count + " settling times were evaluated).", "recommended >= " + min_window + current_unit);
                    else
                        Warning("Transmitter settling times distribution window determination for QUERY CONTENT DTR2 and answer = " + ValueStr(value_array[ind]), "transmitter settling times distribution window = " + value_window.Value + current_unit, current_test_number + 5, "The transmitter settling times distribution window is very narrow (" + passed_count + " settling times were evaluated).", "recommended >= " + min_window + current_unit);

                }

            }
        }
    }
}
