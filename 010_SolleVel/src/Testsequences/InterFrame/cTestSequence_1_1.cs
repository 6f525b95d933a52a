/*
 * Measures a device's transmitter settling time. For each of four DTR0 values it stores the value,
 * then sends QUERY CONTENT DTR0 25 times and times the idle gap before each backward frame. Each
 * timed answer is checked against the limits as it arrives. All answers for one value are then
 * summarised by their minimum, their maximum and the spread between them. The limits depend on the
 * used edition, and a spread narrower than 417 µs draws a warning. Collisions, missing answers and
 * unexpected half-bit results are counted and reported as errors instead of being timed.
 */
using System.Collections.Generic;

using GeneralInterfaces;
using InterfacesEd2;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.TimeElement;


namespace SolleVel.Testsequences.InterFrame
{
    public class cTestSequence_1_1 : aTestsequenceEd2
    {
        /// <summary>
        /// Registers the test under number "1.1", taking the edition compatibility from the parent
        /// node.
        /// </summary>
        public cTestSequence_1_1(string p, cObjectTree parent, aTestsequence overlying_node)
            : base()
        {
            CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(),
                              overlying_node.GetUsedEditionCompatibility(), 0, p, "1.1", "Transmitter Backward Frame Settling Time - QUERY DTR0 (Stop Condition after Second Halfbit)", parent,
                              cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            // Publishes this instance through the static current_test_sequence field before any
            // bus traffic starts.
            cGeneralSubTestsequences.current_test_sequence = this;

            // A device with its own bus power supply cannot run on ProbitLab hardware, so the test
            // halts before sending anything.
            if (m_global_102.internalBPS && (this.HardwareType == eHardwareType.ProbitLab))
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes",
                    "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            // item stays 1 for all four answer values, so every value's results reuse the same
            // item numbers, 1 to 6.
            int item = 1;

            string unit = "µs";
            // Normative window in µs for edition 2 and later. The ideal window of 6000..10000 lies
            // inside it and only decides between a plain report and a warning.
            double Time_max1_2 = 10500;
            double Time_min1_2 = 5500;
            double Time_max1_2_ideal = 10000;
            double Time_min1_2_ideal = 6000;
            // Minimum recommended spread between the shortest and the longest settling time of one
            // answer value.
            double Time_dist1_2 = 417;

            // Older editions get a wider normative window of 4125..11916.7 µs, while the ideal
            // window and the spread limit stay the same.
            if (cBasicTestsequenceParameters.m_used_edition < 2)
            {
                Time_max1_2 = 11916.7;
                Time_min1_2 = 4125;
            }

            // Each value is written to DTR0 so that the queries below answer with a known
            // backward-frame byte: all zeros, the two alternating patterns and all ones.
            int[] answer_values = { 0x00, 0x55, 0xAA, 0xFF };
            int loops = 25;

            for (int answer = 0; answer < 4; answer++)
            {
				// DTR0 is set once per answer value; the 25 queries that follow only read it back.
				SendCommand(eDALICommand2.DTR0, answer_values[answer]);

                // Holds the raw idle times of every timed answer. query_settling_times_evaled
                // counts how many of them went through the per-query check.
                List<int> query_settling_times_total = new List<int>();
                int query_settling_times_evaled = 0;

                int query_errors = 0;

                for (int query = 0; query < loops; query++)
                {
                    SendCommand(eDALICommand2.QUERY_CONTENT_DTR0, eExceptionType.Report, eExceptionType.Error);
                    WaitHidden(20);

                    // Only the first command result is inspected. If it is not a forward frame,
                    // the code at the end of the loop body reports a collision.
                    sDRSResult cmd_result = dali_result.command_results[0];
                    if (cmd_result.IsForwardFrame())
                    {
                        cTimeElement backward_ff_end = new cTimeElement();
                        int faulty_halfbit_nr = -1;
                        // Searches for the frame that follows the query's forward frame. A false
                        // result means no backward frame was found; a true result fills in its end
                        // time element and the half-bit index that GetNextFrame reports.
                        if (mySequenceControl2.GetNextFrame(cmd_result.ff_timeindex,false, ref backward_ff_end, ref faulty_halfbit_nr))
                        {
                            // Only an index of 8 is taken as a well-formed answer and timed. Any
                            // other index falls through and counts as a bit or frame-size
                            // violation.
                            if (faulty_halfbit_nr == 8)
                            {
                                ulong frame_idletime_us = 0;
                                cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(backward_ff_end, ref frame_idletime_us);
                                // The cast to int turns an idle time beyond int.MaxValue into a
                                // negative number, which the min/max pass below treats as an
                                // error.
                                query_settling_times_total.Add((int)frame_idletime_us);

                                // The idle time is in µs, as the limits and the unit are.
                                if (((int)frame_idletime_us <= Time_max1_2) && ((int)frame_idletime_us >= Time_min1_2))
                                {
                                    Report("Transmitter settling time?", frame_idletime_us.ToString() + unit,
                                    item, "Transmitter settling time is inside of the normative limits.",
                                    "[" + Time_min1_2.ToString() + unit + ".." + Time_max1_2.ToString() + unit + "]");
                                }
                                else
                                {
                                    Error("Transmitter settling time?", frame_idletime_us.ToString() + unit,
                                    item, "Transmitter settling time is outside of the normative limits.",
                                    "[" + Time_min1_2.ToString() + unit + ".." + Time_max1_2.ToString() + unit + "]");
                                }

                                query_settling_times_evaled++;
                                // Skips the error counting that follows, so a timed answer never
                                // counts as a communication error.
                                continue;
                            }

                            query_errors++;
                            Error("Communication with DUT possible?", "No",
                                  item, "An unexpected behaviour of DUT was detected. Bit violation or frame size violation received.",
                                  "Yes");
                            continue;
                        }

                        query_errors++;
                        Error("Communication with DUT possible?", "No",
                              item, "An unexpected behaviour of DUT was detected. Backward frame was not sent.",
                              "Yes");
                        continue;
                    }

                    query_errors++;
                    Error("Communication with DUT possible?", "No",
                          item, "An unexpected behaviour of DUT was detected. Backward frame collision with forward frame.",
                          "Yes");
                }

                // Minimum and maximum stay null when no valid time was collected, and the checks
                // below treat that as a failed determination.
                int? T_1_2_min = null;
                int? T_1_2_max = null;
                
                for (int i = 0; i < query_settling_times_total.Count; i++)
                {
                    // A negative entry is taken back out of the evaluated count and counted as an
                    // error instead of shaping the minimum and maximum.
                    if (query_settling_times_total[i] >= 0)
                    {
                        // The first valid value seeds both extremes, and later values only widen
                        // them. For example, times of 8200, 7900 and 8600 give a minimum of 7900
                        // and a maximum of 8600.
                        if(!T_1_2_max.HasValue)
                        {
                            T_1_2_max = query_settling_times_total[i];
                        }
                        else if(query_settling_times_total[i] > T_1_2_max)
                        {
                            T_1_2_max = query_settling_times_total[i];
                        }

                        if(!T_1_2_min.HasValue)
                        {
                            T_1_2_min = query_settling_times_total[i];
                        }
                        else if(query_settling_times_total[i] < T_1_2_min)
                        {
                            T_1_2_min = query_settling_times_total[i];
                        }
                    }
                    else
                    {
                        query_settling_times_evaled--;
                        query_errors++;
                    }
                }
                int? T_1_2_dist = null;

                // The lifted subtraction yields null if either extreme is null, so the spread
                // stays null when no valid time exists. With the example above it is 700.
                if (T_1_2_max-T_1_2_min != null)
                {
                    T_1_2_dist = (int)(T_1_2_max - T_1_2_min);
                }

                // The error count covers collisions, missing answers, half-bit violations and
                // negative times for this answer value; the evaluation below still runs.
                if (query_errors > 0)
                {
                    Error("Transmitter settling times determination process ok?", "No",
                        item + 1, "During determination of transmitter settling times " + query_errors.ToString() + " errors have occured. Following evaluation should be considered with caution.",
                        "Yes");
                }

                // Any of these conditions means there is no usable time range, so the range
                // verdict is reported as n.a.
                if ((query_settling_times_evaled == 0) || (T_1_2_min == null) || (T_1_2_max == null) ||
                    (T_1_2_dist == null))
                {
                    Error("Transmitter settling time determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                "transmitter settling times = n.a.", item + 2, "The determination of transmitter settling times has failed.", "");
                }
                else
                {
                    bool T_1_2_norm_limit = false;
                    bool T_1_2_ideal_limit = false;

                    // Both extremes must lie inside the normative window. The ideal check is
                    // nested inside it, so ideal always implies normative. For example, in edition
                    // 2 a minimum of 5800 and a maximum of 9900 pass 5500..10500 but fail the
                    // ideal lower limit of 6000, which gives a warning.
                    if ((Time_min1_2 <= T_1_2_max) && (T_1_2_max <= Time_max1_2) && (Time_min1_2 <= T_1_2_min) && (T_1_2_min <= Time_max1_2))
                    {
                        T_1_2_norm_limit = true;

                        if ((Time_min1_2_ideal <= T_1_2_max) && (T_1_2_max <= Time_max1_2_ideal) && (Time_min1_2_ideal <= T_1_2_min) && (T_1_2_min <= Time_max1_2_ideal))
                        {
                            T_1_2_ideal_limit = true;
                        }
                    }

                    if (T_1_2_norm_limit)
                    {
                        if (T_1_2_ideal_limit)
                        {
                            Report("Transmitter settling time determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                    "transmitter settling times = [" + T_1_2_min.Value.ToString() + unit + ".." + T_1_2_max.Value.ToString() + unit + "]",
                                    item + 3, "The transmitter settling times are inside the normative and recommended limits (" + query_settling_times_evaled.ToString() + " settling times were evaluated).",
                                    "at least [" + Time_min1_2.ToString() + unit + ".." + Time_max1_2.ToString() + unit + "] but recommened [" + Time_min1_2_ideal.ToString() + unit + ".." + Time_max1_2_ideal.ToString() + unit + "]");
                        }
                        else
                        {
                            Warning("Transmitter settling time determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                    "transmitter settling times = [" + T_1_2_min.Value.ToString() + unit + ".." + T_1_2_max.Value.ToString() + unit + "]",
                                    item + 3, "The transmitter settling times are inside the normative limits but it is recommended to stay within the recommended limits (" + query_settling_times_evaled.ToString() + " settling times were evaluated).",
                                    "at least [" + Time_min1_2.ToString() + unit + ".." + Time_max1_2.ToString() + unit + "] but recommened [" + Time_min1_2_ideal.ToString() + unit + ".." + Time_max1_2_ideal.ToString() + unit + "]");

                        }
                    }
                    else
                    {
                        Error("Transmitter settling time determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                    "transmitter settling times = [" + T_1_2_min.Value.ToString() + unit + ".." + T_1_2_max.Value.ToString() + unit + "]",
                                    item + 3, "The transmitter settling times are not inside the normative limits (" + query_settling_times_evaled.ToString() + " settling times were evaluated).",
                                    "at least [" + Time_min1_2.ToString() + unit + ".." + Time_max1_2.ToString() + unit + "] but recommened [" + Time_min1_2_ideal.ToString() + unit + ".." + Time_max1_2_ideal.ToString() + unit + "]");
                    }
                }


                // The spread is judged independently of the range verdict, so a set of times
                // outside the limits can still get a spread report.
                if ((query_settling_times_evaled == 0) || (T_1_2_dist == null))
                {
                    Error("Transmitter settling times distribution window determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                "transmitter settling times distribution window = n.a.", item + 4, "The determination of transmitter settling times distribution window has failed.", "");
                }
                else
                {
                    bool T_1_2_dist_limit = false;

                    // The spread is non-null here. For example, 700 ≥ 417 gives a report, while
                    // 300 would give a warning.
                    if (Time_dist1_2 <= T_1_2_dist)
                    {
                        T_1_2_dist_limit = true;
                    }

                    if (T_1_2_dist_limit)
                    {
                        Report("Transmitter settling times distribution window determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                "transmitter settling times distribution window = " + T_1_2_dist.Value.ToString() + unit,
                                item + 5, "The transmitter settling times distribution window is ok (" + query_settling_times_evaled.ToString() + " settling times were evaluated).",
                                "recommended >= " + Time_dist1_2.ToString() + unit + "");

                    }
                    else
                    {
                        Warning("Transmitter settling times distribution window determination for QUERY CONTENT DTR0 and answer = " + ValueStr(answer_values[answer]),
                                "transmitter settling times distribution window = " + T_1_2_dist.Value.ToString() + unit,
                                item + 5, "The transmitter settling times distribution window is very narrow (" + query_settling_times_evaled.ToString() + " settling times were evaluated).",
                                "recommended >= " + Time_dist1_2.ToString() + unit + "");
                    }
                    

                }
            }
        }
    }
}
