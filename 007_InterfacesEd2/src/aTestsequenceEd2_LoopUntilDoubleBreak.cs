/*
 * Builds and runs a command loop on a DALI_1 interface, sending a loop command with a computed
 * repeat count together with two lists of break conditions, then turns the interface's results
 * into answers, match flags, timestamps and one answer code. Other interface types are passed
 * whole to SendCommandLoopUntilDoubleBreak_OtherDALIInterfaces. On the DALI_1 path the preloop
 * commands are copied into one list, and the last one is split so that only its final transmit
 * carries the wait before the loop. A rebuilt copy of the loop command with loop timing is then
 * appended. The list goes to mySequenceControl2.SendCommandLoopUntilBreak, which fills the
 * dali_result field that all later evaluation reads, and every path ends by storing the returned
 * code in the answer field.
 */
using SupportLibrary.Numbers;
using System;
using System.Collections.Generic;
using SupportLibrary.List;
using GeneralInterfaces;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.DALI.Timings2;

namespace InterfacesEd2
{
    public abstract partial class aTestsequenceEd2 : aTestsequence
    {

        /// <summary>
        /// Returns a DALI answer value or one of the cDALIAnswer test-system codes. The ref outputs
        /// carry the answers and timestamps for each break list and whether any break condition of
        /// each list matched. On the DALI_1 path the answer and timestamp lists are replaced only
        /// when the send succeeds, while the two match flags are reset to false at its start
        /// whatever happens later. wait_before_loop_in_us lengthens the idle time before the loop
        /// and is also passed on, with loop_timeout_in_us, to the send call.
        /// </summary>
        public int? SendCommandLoopUntilDoubleBreak(eTimeMeasurementMode measurement_mode1, eTimeMeasurementMode measurement_mode2,
            List<cCommandElementBase> preloop_command_list,
            uint wait_before_loop_in_us, uint loop_timeout_in_us, cCommandElementBase loop_command,
            List<cBreakCondition> break_conditions1, List<cBreakCondition> break_conditions2,
            ref List<int?> loop_command_answers1, ref List<int?> loop_command_answers2,
            ref List<cTimeValue> loop_command_answer1_timestamps, ref List<cTimeValue> loop_command_answer2_timestamps,
            ref bool any_break_condition_match1, ref bool any_break_condition_match2)
        {
            // Default result. On the DALI_1 path it stays TEST_SYSTEM_NOTHING_EXECUTED when the
            // built command list ends up empty, because then no send happens and nothing below
            // overwrites it.
            int? result = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;

            // Only the DALI_1 interface type is handled in this method. Every other type goes to
            // the delegate at the end with the same arguments, including all ref outputs.
            if (DALIInterfaceType == eDALIInterfaceType.DALI_1)
            {
                // initialisation:
                any_break_condition_match1 = false;
                // Both flags are cleared before any exit path. A failed loop preparation or a
                // failed send therefore reports false for both lists instead of keeping the
                // caller's earlier values.
                any_break_condition_match2 = false;

                // Starts at zero and is filled by CalculateLoopRequest from the wait and timeout
                // values. Its final value becomes the transmit count of the rebuilt loop command.
                ushort loop_request = 0x00;
                // The returned flag decides below whether anything is sent at all. When it is
                // false the method reports TEST_SYSTEM_INTERFACE_ERROR and loop_request is not
                // used.
                bool loop_request_ok = CalculateLoopRequest(wait_before_loop_in_us, loop_timeout_in_us, ref loop_request);

                // A list counts as set only if it holds at least one non-null entry. A null list,
                // an empty list or a list of only nulls leaves the flag false.
                bool break_conditions1_set = false;
                if (break_conditions1 != null)
                {
                    // Stops at the first non-null entry, since one is enough to mark the list as
                    // set.
                    foreach (cBreakCondition bc in break_conditions1)
                    {
                        if (bc != null)
                        {
                            break_conditions1_set = true;
                            break;
                        }
                    }
                }

                // Same test for the second list, kept in its own flag. Both flags are used in the
                // checks just below and again after the send, where they decide which lists are
                // scanned for matches.
                bool break_conditions2_set = false;
                if (break_conditions2 != null)
                {
                    foreach (cBreakCondition bc in break_conditions2)
                    {
                        if (bc != null)
                        {
                            break_conditions2_set = true;
                            break;
                        }
                    }
                }

                // The loop request grows by one as soon as either list has a non-null entry.
                // Example: if CalculateLoopRequest yields 5 and only the second list has entries,
                // the loop command is later built with a count of 6. With neither list set it
                // stays 5.
                if (break_conditions1_set || break_conditions2_set)
                {
                    loop_request++;
                }

                // Unlike the increment above, this check needs both lists to be set, so the halt
                // prompt is raised when either list lacks a non-null entry. It runs before the
                // loop request check, so when both problems are present this prompt comes first.
                if (!break_conditions1_set || !break_conditions2_set) UnexpectedHalt("Double break conditions ok?", "No", "", "Yes");

                // With a failed loop request calculation nothing is sent. None of the ref outputs
                // are written apart from the two flags that were already reset.
                if (!loop_request_ok)
                {
                    // unexpected exit using abort
                    UnexpectedHalt("Preparing loop ok?", "No", "", "Yes");
                    result = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
                }
                else
                {
                    // successfully prepared

                    List<cCommandElementBase> loop_cmd_list = new List<cCommandElementBase>();

                    // preloop-init:

                    if (preloop_command_list != null)
                    {
                        // CleanUpList takes the list by ref, so it may replace the local
                        // reference. Count and the indexes below are read from the list as it
                        // stands after this call.
                        cList<cCommandElementBase>.CleanUpList(ref preloop_command_list, null);
                        // Copies every entry except the last one unchanged and skips nulls. The
                        // last entry is handled separately below because it carries the pre-loop
                        // wait. Example: with four entries, indexes 0 to 2 are copied here and
                        // index 3 goes through the type branches.
                        for (int i = 0; i < preloop_command_list.Count - 1; i++)
                        {
                            if (preloop_command_list[i] != null)
                            {
                                loop_cmd_list.Add(preloop_command_list[i]);
                            }
                        }
                        // Guards against an empty list, where Count - 1 would be -1 and the
                        // indexing below would throw. The branches test the command type versions
                        // 2 to 7 in turn. A last entry of any other version adds nothing, so only
                        // the earlier entries remain in the list.
                        if (preloop_command_list.Count > 0)
                        {
                            // Type 2 commands get their transmit count from
                            // cDALIHelper2.GetNumberOfTransmits. Types 3 to 7 read it directly
                            // from m_transmit_info instead.
                            if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(2))
                            {
                                // DALI command type #2

                                cCommandElement2 preloop_cmd = (cCommandElement2)preloop_command_list[preloop_command_list.Count - 1];

                                if (preloop_cmd != null)
                                {
                                    // The before-idle times stay null unless the command's
                                    // transmit info sets them. The after-idle times default to the
                                    // recommended minimum settling time, rounded and converted to
                                    // uint so that the wait in microseconds can be added to them
                                    // later.
                                    uint? same_loop_timing_before_first = null;
                                    uint? same_loop_timing_before_other = null;
                                    uint same_loop_timing_after_last = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                                    uint same_loop_timing_after_other = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));

                                    // Used only to decide whether a reduced copy with one transmit
                                    // fewer has to be added ahead of the final single transmit.
                                    ushort number_of_transmits = cDALIHelper2.GetNumberOfTransmits(preloop_cmd);

                                    // Each of the four idle times overrides its default only when
                                    // the command's transmit info has a value for it. A null
                                    // transmit info keeps all defaults.
                                    if (preloop_cmd.m_transmit_info != null)
                                    {
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue)
                                        {
                                            same_loop_timing_after_last = preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_after_other = preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue)
                                        {
                                            same_loop_timing_before_first = preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_before_other = preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops;
                                        }
                                    }

                                    // A command sent n times is split into a copy sent n - 1
                                    // times, followed by a single transmit that carries the idle
                                    // timings. Example: three transmits become a copy with two
                                    // plus a last one with one, so three transmits remain in
                                    // total. With one or zero transmits only the single last copy
                                    // is added.
                                    if (number_of_transmits > 1)
                                    {
                                        // The reduced copy keeps the command, additional data,
                                        // address and accepted exceptions. It drops the original's
                                        // idle times, because its cTransmitInformation is built
                                        // from the count alone.
                                        cCommandElement2 reduced_preloop_cmd = new cCommandElement2(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                                new cTransmitInformation((ushort)(number_of_transmits - 1)), preloop_cmd.m_accept_exceptions);
                                        loop_cmd_list.Add(reduced_preloop_cmd);
                                    }
                                    // The final single transmit carries the wait before the loop
                                    // on top of both after-idle times. Example: with both after
                                    // times at a default of D and wait_before_loop_in_us of 500,
                                    // both become D + 500, while the before times pass through
                                    // unchanged or stay null.
                                    cCommandElement2 last_preloop_cmd = new cCommandElement2(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                            new cTransmitInformation(same_loop_timing_before_first, same_loop_timing_before_other, same_loop_timing_after_last + wait_before_loop_in_us, same_loop_timing_after_other + wait_before_loop_in_us, 1), preloop_cmd.m_accept_exceptions);
                                    // Appended last, so in the built list this transmit comes
                                    // directly before the loop command.
                                    loop_cmd_list.Add(last_preloop_cmd);
                                }
                            }
                            else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(3))
                            {
                                // DALI command type #3

                                cCommandElement3 preloop_cmd = (cCommandElement3)preloop_command_list[preloop_command_list.Count - 1];

                                if (preloop_cmd != null)
                                {
                                    uint? same_loop_timing_before_first = null;
                                    uint? same_loop_timing_before_other = null;
                                    uint same_loop_timing_after_last = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                                    uint same_loop_timing_after_other = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));

                                    // For types 3 to 7 the count is a nullable copy of
                                    // m_transmit_info.m_number_of_transmits. It stays null when
                                    // the command has no transmit info.
                                    ushort? preloop_number_of_transmits = null;
                                    if (preloop_cmd.m_transmit_info != null)
                                    {
                                        preloop_number_of_transmits = preloop_cmd.m_transmit_info.m_number_of_transmits;

                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue)
                                        {
                                            same_loop_timing_after_last = preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_after_other = preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue)
                                        {
                                            same_loop_timing_before_first = preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_before_other = preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops;
                                        }
                                    }

                                    // A null count compares as false under lifted comparison.
                                    // Without transmit info, no reduced copy is made and only the
                                    // single last transmit is added.
                                    if (preloop_number_of_transmits > 1)
                                    {
                                        // The count minus one is computed as a nullable int and
                                        // cast back to ushort? for the constructor. Because of the
                                        // guard above it is at least 1.
                                        cCommandElement3 reduced_preloop_cmd = new cCommandElement3(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                                new cTransmitInformation((ushort?)(preloop_number_of_transmits - 1)), preloop_cmd.m_accept_exceptions);
                                        loop_cmd_list.Add(reduced_preloop_cmd);
                                    }
                                    // Same final single transmit as in the type 2 branch: both
                                    // after-idle times get wait_before_loop_in_us added, and the
                                    // count is fixed at 1.
                                    cCommandElement3 last_preloop_cmd = new cCommandElement3(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                        new cTransmitInformation(same_loop_timing_before_first, same_loop_timing_before_other, same_loop_timing_after_last + wait_before_loop_in_us, same_loop_timing_after_other + wait_before_loop_in_us, 1), preloop_cmd.m_accept_exceptions);
                                    loop_cmd_list.Add(last_preloop_cmd);
                                }
                            }
                            else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(4))
                            {
                                // DALI command type #4

                                cCommandElement4 preloop_cmd = (cCommandElement4)preloop_command_list[preloop_command_list.Count - 1];

                                // Type 4 follows the same steps as type 3, only with
                                // cCommandElement4 as the element type. A change to the timing
                                // rules must be repeated in every one of these branches to keep
                                // them consistent.
                                if (preloop_cmd != null)
                                {
                                    uint? same_loop_timing_before_first = null;
                                    uint? same_loop_timing_before_other = null;
                                    uint same_loop_timing_after_last = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                                    uint same_loop_timing_after_other = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));

                                    ushort? preloop_number_of_transmits = null;
                                    if (preloop_cmd.m_transmit_info != null)
                                    {
                                        preloop_number_of_transmits = preloop_cmd.m_transmit_info.m_number_of_transmits;

                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue)
                                        {
                                            same_loop_timing_after_last = preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_after_other = preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue)
                                        {
                                            same_loop_timing_before_first = preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_before_other = preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops;
                                        }
                                    }

                                    // As for type 3, a null or single count skips the reduced
                                    // copy, and a larger count n adds a copy with n - 1 transmits.
                                    if (preloop_number_of_transmits > 1)
                                    {
                                        cCommandElement4 reduced_preloop_cmd = new cCommandElement4(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                                new cTransmitInformation((ushort?)(preloop_number_of_transmits - 1)), preloop_cmd.m_accept_exceptions);
                                        loop_cmd_list.Add(reduced_preloop_cmd);
                                    }
                                    // Final type 4 transmit: count 1, with the wait added to both
                                    // after-idle times.
                                    cCommandElement4 last_preloop_cmd = new cCommandElement4(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                            new cTransmitInformation(same_loop_timing_before_first, same_loop_timing_before_other, same_loop_timing_after_last + wait_before_loop_in_us, same_loop_timing_after_other + wait_before_loop_in_us, 1), preloop_cmd.m_accept_exceptions);
                                    loop_cmd_list.Add(last_preloop_cmd);
                                }
                            }
                            else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(5))
                            {
                                // DALI command type #5

                                cCommandElement5 preloop_cmd = (cCommandElement5)preloop_command_list[preloop_command_list.Count - 1];

                                // Type 5 branch, identical in its steps to types 3 and 4 apart
                                // from the element type cCommandElement5.
                                if (preloop_cmd != null)
                                {
                                    uint? same_loop_timing_before_first = null;
                                    uint? same_loop_timing_before_other = null;
                                    uint same_loop_timing_after_last = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                                    uint same_loop_timing_after_other = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));

                                    ushort? preloop_number_of_transmits = null;
                                    if (preloop_cmd.m_transmit_info != null)
                                    {
                                        preloop_number_of_transmits = preloop_cmd.m_transmit_info.m_number_of_transmits;

                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue)
                                        {
                                            same_loop_timing_after_last = preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_after_other = preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue)
                                        {
                                            same_loop_timing_before_first = preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_before_other = preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops;
                                        }
                                    }

                                    // Reduced copy for type 5 only when the nullable count exceeds
                                    // 1. Example: a count of 4 yields a copy with 3 transmits plus
                                    // the single last one.
                                    if (preloop_number_of_transmits > 1)
                                    {
                                        cCommandElement5 reduced_preloop_cmd = new cCommandElement5(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                                new cTransmitInformation((ushort?)(preloop_number_of_transmits - 1)), preloop_cmd.m_accept_exceptions);
                                        loop_cmd_list.Add(reduced_preloop_cmd);
                                    }
                                    // Final type 5 transmit with the pre-loop wait added to both
                                    // after-idle times.
                                    cCommandElement5 last_preloop_cmd = new cCommandElement5(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                            new cTransmitInformation(same_loop_timing_before_first, same_loop_timing_before_other, same_loop_timing_after_last + wait_before_loop_in_us, same_loop_timing_after_other + wait_before_loop_in_us, 1), preloop_cmd.m_accept_exceptions);
                                    loop_cmd_list.Add(last_preloop_cmd);
                                }
                            }
                            else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(6))
                            {
                                // DALI command type #6

                                cCommandElement6 preloop_cmd = (cCommandElement6)preloop_command_list[preloop_command_list.Count - 1];

                                // Type 6 branch with the same default timings, overrides and split
                                // as the other branches, built from cCommandElement6.
                                if (preloop_cmd != null)
                                {
                                    uint? same_loop_timing_before_first = null;
                                    uint? same_loop_timing_before_other = null;
                                    uint same_loop_timing_after_last = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                                    uint same_loop_timing_after_other = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));

                                    ushort? preloop_number_of_transmits = null;
                                    if (preloop_cmd.m_transmit_info != null)
                                    {
                                        preloop_number_of_transmits = preloop_cmd.m_transmit_info.m_number_of_transmits;

                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue)
                                        {
                                            same_loop_timing_after_last = preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_after_other = preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue)
                                        {
                                            same_loop_timing_before_first = preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_before_other = preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops;
                                        }
                                    }

                                    // A missing transmit info leaves the count null, so type 6
                                    // then adds only the single final transmit.
                                    if (preloop_number_of_transmits > 1)
                                    {
                                        cCommandElement6 reduced_preloop_cmd = new cCommandElement6(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                                new cTransmitInformation((ushort?)(preloop_number_of_transmits - 1)), preloop_cmd.m_accept_exceptions);
                                        loop_cmd_list.Add(reduced_preloop_cmd);
                                    }
                                    // Final type 6 transmit carrying the pre-loop wait, as in the
                                    // other branches.
                                    cCommandElement6 last_preloop_cmd = new cCommandElement6(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                            new cTransmitInformation(same_loop_timing_before_first, same_loop_timing_before_other, same_loop_timing_after_last + wait_before_loop_in_us, same_loop_timing_after_other + wait_before_loop_in_us, 1), preloop_cmd.m_accept_exceptions);
                                    loop_cmd_list.Add(last_preloop_cmd);
                                }
                            }
                            else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(7))
                            {
                                // DALI command type #7

                                cCommandElement7 preloop_cmd = (cCommandElement7)preloop_command_list[preloop_command_list.Count - 1];

                                // Type 7 is the last version handled. A last preloop entry of any
                                // other version contributes nothing to the list.
                                if (preloop_cmd != null)
                                {
                                    uint? same_loop_timing_before_first = null;
                                    uint? same_loop_timing_before_other = null;
                                    uint same_loop_timing_after_last = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                                    uint same_loop_timing_after_other = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));

                                    ushort? preloop_number_of_transmits = null;
                                    if (preloop_cmd.m_transmit_info != null)
                                    {
                                        preloop_number_of_transmits = preloop_cmd.m_transmit_info.m_number_of_transmits;

                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue)
                                        {
                                            same_loop_timing_after_last = preloop_cmd.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_after_other = preloop_cmd.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue)
                                        {
                                            same_loop_timing_before_first = preloop_cmd.m_transmit_info.m_min_idle_time_before_first_session_loop;
                                        }
                                        if (preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue)
                                        {
                                            same_loop_timing_before_other = preloop_cmd.m_transmit_info.m_min_idle_time_before_other_session_loops;
                                        }
                                    }

                                    // Same split rule for type 7: a count n above 1 becomes n - 1
                                    // transmits followed by one.
                                    if (preloop_number_of_transmits > 1)
                                    {
                                        cCommandElement7 reduced_preloop_cmd = new cCommandElement7(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                                new cTransmitInformation((ushort?)(preloop_number_of_transmits - 1)), preloop_cmd.m_accept_exceptions);
                                        loop_cmd_list.Add(reduced_preloop_cmd);
                                    }
                                    // Final type 7 transmit with the wait added to both after-idle
                                    // times and a count of 1.
                                    cCommandElement7 last_preloop_cmd = new cCommandElement7(preloop_cmd.m_command, preloop_cmd.m_additional_data, preloop_cmd.m_address_info,
                                        new cTransmitInformation(same_loop_timing_before_first, same_loop_timing_before_other, same_loop_timing_after_last + wait_before_loop_in_us, same_loop_timing_after_other + wait_before_loop_in_us, 1), preloop_cmd.m_accept_exceptions);
                                    loop_cmd_list.Add(last_preloop_cmd);
                                }
                            }
                        }
                    }

                    // Idle time before the first loop transmit. It stays 0 whenever any preloop
                    // command was added, because the wait before the loop is then already part of
                    // that command's after-idle times.
                    uint extra_break_timing = 0x00;
                    // With no preloop commands, the wait becomes the before-first idle of the loop
                    // command, but never less than the recommended minimum settling time. Example:
                    // with a settling time of 2000 and a wait of 5000 the value is 5000; with a
                    // wait of 100 it is 2000.
                    if (loop_cmd_list.Count == 0)
                    {
                        extra_break_timing = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                        if (wait_before_loop_in_us > extra_break_timing)
                        {
                            extra_break_timing = wait_before_loop_in_us;
                        }
                    }

                    // The loop command is rebuilt in its own element type with new transmit info:
                    // extra_break_timing before the first transmit, no before-other idle, the
                    // recommended minimum loop timeout after the last and other transmits, and
                    // loop_request as the count. The loop command's own transmit info is not
                    // carried over.
                    if (loop_command.IsCommandTypeVersion(2))
                    {
                        cCommandElementBase loop_cmd = new cCommandElement2(((cCommandElement2)loop_command).m_command,
                                ((cCommandElement2)loop_command).m_additional_data,
                                ((cCommandElement2)loop_command).m_address_info,
                                new cTransmitInformation(extra_break_timing, null, Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), loop_request), loop_command.m_accept_exceptions);
                        loop_cmd_list.Add(loop_cmd);
                    }
                    else if (loop_command.IsCommandTypeVersion(3))
                    {
                        // Type 3 loop command, rebuilt with the same transmit info as the type 2
                        // case.
                        cCommandElementBase loop_cmd = new cCommandElement3(((cCommandElement3)loop_command).m_command,
                                ((cCommandElement3)loop_command).m_additional_data,
                                ((cCommandElement3)loop_command).m_address_info,
                                new cTransmitInformation(extra_break_timing, null, Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), loop_request), loop_command.m_accept_exceptions);
                        loop_cmd_list.Add(loop_cmd);
                    }
                    else if (loop_command.IsCommandTypeVersion(4))
                    {
                        // Type 4 loop command, rebuilt with the same transmit info.
                        cCommandElementBase loop_cmd = new cCommandElement4(((cCommandElement4)loop_command).m_command,
                                ((cCommandElement4)loop_command).m_additional_data,
                                ((cCommandElement4)loop_command).m_address_info,
                                new cTransmitInformation(extra_break_timing, null, Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), loop_request), loop_command.m_accept_exceptions);
                        loop_cmd_list.Add(loop_cmd);
                    }
                    else if (loop_command.IsCommandTypeVersion(5))
                    {
                        // Type 5 loop command, rebuilt with the same transmit info.
                        cCommandElementBase loop_cmd = new cCommandElement5(((cCommandElement5)loop_command).m_command,
                                ((cCommandElement5)loop_command).m_additional_data,
                                ((cCommandElement5)loop_command).m_address_info,
                                new cTransmitInformation(extra_break_timing, null, Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), loop_request), loop_command.m_accept_exceptions);
                        loop_cmd_list.Add(loop_cmd);
                    }
                    else if (loop_command.IsCommandTypeVersion(6))
                    {
                        // Type 6 loop command, rebuilt with the same transmit info.
                        cCommandElementBase loop_cmd = new cCommandElement6(((cCommandElement6)loop_command).m_command,
                                ((cCommandElement6)loop_command).m_additional_data,
                                ((cCommandElement6)loop_command).m_address_info,
                                new cTransmitInformation(extra_break_timing, null, Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), loop_request), loop_command.m_accept_exceptions);
                        loop_cmd_list.Add(loop_cmd);
                    }
                    else if (loop_command.IsCommandTypeVersion(7))
                    {
                        // Type 7 loop command. A loop command of a version outside 2 to 7 is not
                        // appended, so the list then holds only the preloop entries.
                        cCommandElementBase loop_cmd = new cCommandElement7(((cCommandElement7)loop_command).m_command,
                                ((cCommandElement7)loop_command).m_additional_data,
                                ((cCommandElement7)loop_command).m_address_info,
                                new cTransmitInformation(extra_break_timing, null, Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), loop_request), loop_command.m_accept_exceptions);
                        loop_cmd_list.Add(loop_cmd);
                    }

                    // Sending is skipped for an empty list, which leaves the result at
                    // TEST_SYSTEM_NOTHING_EXECUTED and the ref lists untouched. A list with
                    // preloop entries but no loop command is still sent.
                    if (loop_cmd_list.Count > 0)
                    {
                        // The built list is passed by ref together with both break condition lists
                        // and the dali_result field. Everything evaluated afterwards is read from
                        // dali_result and from the list as it is after this call. A false return
                        // ends in TEST_SYSTEM_INTERFACE_ERROR.
                        if (mySequenceControl2.SendCommandLoopUntilBreak(ref loop_cmd_list, wait_before_loop_in_us, loop_timeout_in_us, break_conditions1, break_conditions2, ref dali_result))
                        {
                            // Each entry of relevant_results1 is turned into an answer value in
                            // order, so answers1 has exactly as many entries as that list. The new
                            // list replaces the caller's list rather than being appended to it.
                            List<int?> answers1 = new List<int?>();
                            for (int i = 0; i < dali_result.relevant_results1.Count; i++)
                            {
                                ProbitConstants.DALI.Constants.sDRSResult drs = dali_result.relevant_results1[i];
                                answers1.Add(mySequenceControl2.GetAnswerValue(drs, null));
                            }
                            loop_command_answers1 = answers1;

                            // The second answer list is filled the same way from relevant_results2
                            // and also replaces the caller's list.
                            List<int?> answers2 = new List<int?>();
                            for (int i = 0; i < dali_result.relevant_results2.Count; i++)
                            {
                                ProbitConstants.DALI.Constants.sDRSResult drs = dali_result.relevant_results2[i];
                                answers2.Add(mySequenceControl2.GetAnswerValue(drs, null));
                            }
                            loop_command_answers2 = answers2;

                            // A list is scanned only if it was found set before the send. The
                            // flags are read after the send, and the first entry with
                            // break_condition_match set makes the flag true; otherwise it keeps
                            // the false from the start.
                            if (break_conditions1_set && break_conditions1 != null)
                            {
                                foreach (cBreakCondition bc in break_conditions1)
                                {
                                    if (bc != null && bc.break_condition_match)
                                    {
                                        any_break_condition_match1 = true;
                                        break;
                                    }
                                }
                            }
                            // Same scan for the second list. Its flag is the one handed to both
                            // evaluation calls below.
                            if (break_conditions2_set && break_conditions2 != null)
                            {
                                foreach (cBreakCondition bc in break_conditions2)
                                {
                                    if (bc != null && bc.break_condition_match)
                                    {
                                        any_break_condition_match2 = true;
                                        break;
                                    }
                                }
                            }

                            // Starts true and is cleared by either exception check below. It
                            // decides between returning the answer value and returning
                            // UNEXPECTED_DUT_COMMUNICATION.
                            bool command_result_matching = true;
                            // The first check compares the last element of the list with the
                            // relevant result. That element is the loop command whenever one was
                            // appended.
                            if (IsException(loop_cmd_list[loop_cmd_list.Count - 1], dali_result.relevant_result))
                            {
                                // exception from regular DALI command was not correctly received
                                command_result_matching = false;
                            }
                            // The second check runs on the list as resolved by ResolveCommandList
                            // against all command results. Either check on its own is enough to
                            // mark the communication as unexpected.
                            if (IsException(ResolveCommandList(loop_cmd_list), dali_result.command_results, false))
                            {
                                // exception from expanded DALI command was not correctly received
                                command_result_matching = false;
                            }

                            // No first-list timestamps are produced in this mode, and the caller
                            // receives null rather than an empty list.
                            if (measurement_mode1 == eTimeMeasurementMode.NO_MEASUREMENT)
                            {
                                // not supported right now - just as information
                                loop_command_answer1_timestamps = null;
                            }
                            else
                            {
                                // Index 0 takes the first command result of the whole sequence as
                                // a fixed starting point, so each timestamp measures from that
                                // first command to one answer in relevant_results1. When
                                // command_results is empty the bounds check fails and the caller
                                // gets an empty list.
                                int relevant_command_ix = 0;
                                List<cTimeValue> loop_command_answer1_timestamps_result = new List<cTimeValue>();
                                if (relevant_command_ix >= 0 && relevant_command_ix < dali_result.command_results.Count)
                                {
                                    ProbitConstants.DALI.Constants.sDRSResult relevant_cmd_seq_result = dali_result.command_results[relevant_command_ix];

                                    for (int i = 0; i < dali_result.relevant_results1.Count; i++)
                                    {
                                        ProbitConstants.DALI.Constants.sDRSResult relevant_break_result = dali_result.relevant_results1[i];
                                        // Each measurement starts from a zero value in
                                        // microseconds and is filled through the ref argument. The
                                        // return value of MeasureTimeBetweenCommands is not used
                                        // for the first list.
                                        cTimeValue loop_command_answer_timestamp = new cTimeValue(0, SupportLibrary.Time.cTime.eDeltaFormat.IN_MICRO_SECONDS);
                                        MeasureTimeBetweenCommands(measurement_mode1, relevant_cmd_seq_result, relevant_break_result, ref loop_command_answer_timestamp);
                                        loop_command_answer1_timestamps_result.Add(loop_command_answer_timestamp);
                                    }
                                }
                                loop_command_answer1_timestamps = loop_command_answer1_timestamps_result;
                            }

                            // Without measurement for the second list, the plain loop evaluation
                            // runs instead of the timing evaluation. It receives the last list
                            // element, the relevant result, whether both lists were set, and the
                            // second list's match flag.
                            if (measurement_mode2 == eTimeMeasurementMode.NO_MEASUREMENT)
                            {
                                loop_command_answer2_timestamps = null;
                                DoCommandLoopEvaluation(command_result_matching, loop_cmd_list[loop_cmd_list.Count - 1],
                                    dali_result.relevant_result, break_conditions1_set && break_conditions2_set,
                                    any_break_condition_match2, null);
                            }
                            else
                            {
                                // Starts false and is overwritten on every pass, so it ends up
                                // holding only the result of the last measurement. It stays false
                                // when no measurement runs.
                                bool command_timing_matching = false;

                                List<cTimeValue> loop_command_answer2_timestamps_result = new List<cTimeValue>();
                                // Second-list timestamps are measured from the last answer in
                                // relevant_results1 to each answer in relevant_results2. If
                                // relevant_results1 is empty, nothing is measured and the list
                                // stays empty.
                                if (dali_result.relevant_results1.Count > 0)
                                {
                                    ProbitConstants.DALI.Constants.sDRSResult relevant_loop_result = dali_result.relevant_results1[dali_result.relevant_results1.Count - 1];

                                    for (int i = 0; i < dali_result.relevant_results2.Count; i++)
                                    {
                                        ProbitConstants.DALI.Constants.sDRSResult relevant_break_result = dali_result.relevant_results2[i];
                                        cTimeValue loop_command_answer_timestamp = new cTimeValue(0, SupportLibrary.Time.cTime.eDeltaFormat.IN_MICRO_SECONDS);
                                        command_timing_matching = MeasureTimeBetweenCommands(measurement_mode2, relevant_loop_result, relevant_break_result, ref loop_command_answer_timestamp);
                                        loop_command_answer2_timestamps_result.Add(loop_command_answer_timestamp);
                                    }
                                }
                                loop_command_answer2_timestamps = loop_command_answer2_timestamps_result;

                                // Only the last second-list timestamp is passed to the evaluation;
                                // null is passed when there are no timestamps.
                                cTimeValue time_measurement_result = null;
                                if (loop_command_answer2_timestamps.Count > 0)
                                {
                                    time_measurement_result = loop_command_answer2_timestamps[loop_command_answer2_timestamps.Count - 1];
                                }

                                // The timing evaluation gets the same inputs as the plain loop
                                // evaluation, plus the last timestamp and the last timing match.
                                DoCommandTimeMeasureEvaluation(command_result_matching, loop_cmd_list[loop_cmd_list.Count - 1],
                                    dali_result.relevant_result, break_conditions1_set && break_conditions2_set,
                                    any_break_condition_match2, time_measurement_result, command_timing_matching, null);
                            }

                            // If the communication matched, the method returns the answer value of
                            // the relevant result. Otherwise the halt prompt is raised and
                            // UNEXPECTED_DUT_COMMUNICATION is returned, after the answer and
                            // timestamp outputs have already been written.
                            if (command_result_matching)
                            {
                                // all expected
                                result = mySequenceControl2.GetAnswerValue(dali_result.relevant_result, null);
                            }
                            else
                            {
                                // unexpected
                                UnexpectedHalt("Unexpected communication behaviour detected?", "Yes", "", "No");
                                result = cDALIAnswer.UNEXPECTED_DUT_COMMUNICATION;
                            }
                        }
                        else
                        {
                            // unexpected error while executing dali commands
                            UnexpectedHalt("Executing loop ok?", "No", "", "Yes");
                            // Reached when SendCommandLoopUntilBreak returns false. The answer and
                            // timestamp lists keep the caller's values, and the two match flags
                            // stay false.
                            result = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
                        }
                    }
                }
            }
            else
            {
                // Other interface types are handled entirely by the delegate. Its return value
                // flows into the same final assignment as the DALI_1 path.
                result = SendCommandLoopUntilDoubleBreak_OtherDALIInterfaces(measurement_mode1, measurement_mode2,
                    preloop_command_list,
                    wait_before_loop_in_us, loop_timeout_in_us, loop_command,
                    break_conditions1, break_conditions2,
                    ref loop_command_answers1, ref loop_command_answers2,
                    ref loop_command_answer1_timestamps, ref loop_command_answer2_timestamps,
                    ref any_break_condition_match1, ref any_break_condition_match2);
            }

            // Every path stores its code in the answer field as well as returning it, including
            // TEST_SYSTEM_NOTHING_EXECUTED when no send happened.
            answer = result;
            return result;
        }

    }

}
