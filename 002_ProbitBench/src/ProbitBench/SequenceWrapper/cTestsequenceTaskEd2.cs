/*
 * Represents one test-sequence task that checks frames received during a run against an ordered
 * queue of expected transmit frames. Time-measure tasks also check two stages of break conditions.
 * The factory methods build the task from a frame list or from commands converted by
 * GetExpectedTransmitFrames. ProcessExpectedFrame is called for each received frame: it consumes
 * the head of the queue by decrementing its count, drops entries that reach zero, and reports
 * whether the frame matched and whether anything is still expected. ProcessBreakCondition is
 * called with answer values and moves the task from stage 0 to 1 to 2, at which point IsTaskBroken
 * becomes true.
 */
using System.Collections.Generic;
using Constants = ProbitConstants.DALI.Constants;
using Constants2 = ProbitConstants.DALI.Constants2;
using InterfacesEd2;

namespace ProbitBench.SequenceWrapper
{
    class cTestsequenceTaskEd2 : aTestsequenceTask
    {
        /// <summary>
        /// Ordered queue: only the entry at index 0 is matched against received frames, and entries
        /// are removed from the front once their m_num_expected reaches zero.
        /// </summary>
        public List<Constants2.cExpectedTransmitFrames> m_expected_transmit_frames = new List<Constants2.cExpectedTransmitFrames>();

        public bool m_ignore_event_frames;

        /// <summary>
        /// Stage-one and stage-two break condition lists; they are stored as given, so firing a
        /// condition calls SetBreakCondition on the caller's objects.
        /// </summary>
        public List<InterfacesEd2.cBreakCondition> m_break_conditions1;
        public List<InterfacesEd2.cBreakCondition> m_break_conditions2;

        /// <summary>
        /// Set from a microsecond argument in CreateEd2TimeMeasureTask, which rounds it as shown
        /// there.
        /// </summary>
        public uint m_loop_timeout_in_ms;

        /// <summary>
        /// Together these give the break stage reported by GetCurrentBreakConditionStep; the second
        /// flag only counts once the first is set.
        /// </summary>
        private bool m_first_break_seen;
        private bool m_second_break_seen;

        //....................

        private cTestsequenceTaskEd2()
        {
        }

        //....................

        public static cTestsequenceTaskEd2 CreateEd2SingleLastResultTask(int task_timeout, ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result, List<Constants2.cCommandElementBase> expected_commands, bool starting_with_receiving, bool ignore_event_frames)
        {
            // want to cheat a bit on expected_commands __vs__ expected_transmit_frames
            //  in normal execution here we should get an expected_transmit_frames copy and forget about expected_commands 
            List<Constants2.cExpectedTransmitFrames> expected_transmit_frames = ProbitConstants.DALI.Helper2.cDALIHelper.GetExpectedTransmitFrames(expected_commands);

            // The commands have already been turned into expected transmit frames above, and the
            // task is built by the frame-list overload.
            return CreateEd2SingleLastResultTask(task_timeout, session_result, expected_transmit_frames, starting_with_receiving, ignore_event_frames);
        }

        public static cTestsequenceTaskEd2 CreateEd2SingleLastResultTask(int task_timeout, ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result, List<Constants2.cExpectedTransmitFrames> expected_transmit_frames, bool starting_with_receiving, bool ignore_event_frames)
        {
            cTestsequenceTaskEd2 task = new cTestsequenceTaskEd2();
            task.m_task_type = aTestsequenceTask.eTaskType.ED2_SINGLE_LAST_RESULT;
            task.m_task_timeout = task_timeout;

            task.m_current_session_result = session_result;

            task.m_starting_with_receiving = starting_with_receiving;

            // Null entries are skipped and each kept entry is stored as its GetCopy result; a null
            // list leaves the queue empty.
            task.m_expected_transmit_frames.Clear();
            if (expected_transmit_frames != null)
            {
                foreach (Constants2.cExpectedTransmitFrames e in expected_transmit_frames)
                {
                    if (e != null)
                        task.m_expected_transmit_frames.Add(e.GetCopy());
                }
            }

            task.m_ignore_event_frames = ignore_event_frames;

            return task;
        }

        /// <summary>
        /// Sets up the queue the same way as the single-last-result task, then adds the
        /// break-condition lists and a loop timeout and clears both break flags.
        /// </summary>
        public static cTestsequenceTaskEd2 CreateEd2TimeMeasureTask(int task_timeout, ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result, List<Constants2.cCommandElementBase> expected_commands, uint loop_timeout_in_us, List<cBreakCondition> break_conditions1, List<cBreakCondition> break_conditions2, bool starting_with_receiving, bool ignore_event_frames)
        {
            // want to cheat a bit on expected_commands __vs__ expected_transmit_frames
            //  in normal execution here we should get an expected_transmit_frames copy and forget about expected_commands 
            List<Constants2.cExpectedTransmitFrames> expected_transmit_frames = ProbitConstants.DALI.Helper2.cDALIHelper.GetExpectedTransmitFrames(expected_commands);

            cTestsequenceTaskEd2 task = new cTestsequenceTaskEd2();
            task.m_task_type = aTestsequenceTask.eTaskType.ED2_TIME_MEASURE;
            task.m_task_timeout = task_timeout;

            task.m_current_session_result = session_result;

            task.m_starting_with_receiving = starting_with_receiving;

            task.m_expected_transmit_frames.Clear();
            if (expected_transmit_frames != null)
            {
                foreach (Constants2.cExpectedTransmitFrames e in expected_transmit_frames)
                {
                    if (e != null)
                        task.m_expected_transmit_frames.Add(e.GetCopy());
                }
            }

            task.m_ignore_event_frames = ignore_event_frames;

            task.m_break_conditions1 = break_conditions1;
            task.m_break_conditions2 = break_conditions2;

            // Integer division plus one keeps the millisecond value above zero: 2500 us gives 2 +
            // 1 = 3 ms, 1000 us gives 2 ms and 0 us gives 1 ms.
            task.m_loop_timeout_in_ms = ((loop_timeout_in_us / 1000) +1);

            task.m_first_break_seen = false;
            task.m_second_break_seen = false;

            return task;
        }

        //....................

        public int GetAllNumExpectedFrames()
        {
            // Sums m_num_expected over all non-null queue entries; for example, counts 1 and 3
            // give 4.
            int num_expected = 0;
            foreach (Constants2.cExpectedTransmitFrames e in m_expected_transmit_frames)
            {
                if (e != null)
                    num_expected += e.m_num_expected;
            }

            return (num_expected);
        }

        /// <summary>
        /// Reads only the head entry. Returns 0 when the queue is empty or the head is null, and
        /// can also return 0 for a spent head that has not yet been removed.
        /// </summary>
        public int GetCurrentNumExpectedFrames()
        {
            int num_expected = 0;

            if (m_expected_transmit_frames.Count > 0)
            {
                if (m_expected_transmit_frames[0] != null)
                    num_expected = m_expected_transmit_frames[0].m_num_expected;
            }

            return (num_expected);
        }

        /// <summary>
        /// Pops null and zero-count entries from the front and stops at the first entry with a
        /// non-zero count, leaving later entries unchecked; returns whether any entry remains.
        /// </summary>
        public bool RemoveZeroEntryExpectedFrames()
        {
            while (m_expected_transmit_frames.Count > 0)
            {
                if (m_expected_transmit_frames[0] != null)
                {
                    if (m_expected_transmit_frames[0].m_num_expected != 0)
                        break;
                    else
                        m_expected_transmit_frames.RemoveAt(0);
                }
                else
                {
                    // strange, but remove the dump NULL value
                    m_expected_transmit_frames.RemoveAt(0);
                }
            }

            return (m_expected_transmit_frames.Count > 0);
        }

        /// <summary>
        /// True when at most one queue entry remains, that is, when the last entry (or nothing) is
        /// being worked on.
        /// </summary>
        public bool IsLoopRunning()
        {
            return (m_expected_transmit_frames.Count <= 1);
        }

        public bool IsTaskBroken()
        {
            return ((m_first_break_seen) && (m_second_break_seen));
        }

        /// <summary>
        /// Sets both flags, which puts the task straight into stage 2 without evaluating any
        /// condition.
        /// </summary>
        public void BreakTask()
        {
            m_first_break_seen = true;
            m_second_break_seen = true;
        }

        /// <summary>
        /// Returns 0, 1 or 2; a second flag without the first still gives 0.
        /// </summary>
        public int GetCurrentBreakConditionStep()
        {
            int step = 0;

            if (m_first_break_seen)
            {
                step++;

                if (m_second_break_seen)
                {
                    step++;
                }
            }

            return (step);
        }

        /// <summary>
        /// Convenience overload that discards the loop information.
        /// </summary>
        public bool ProcessExpectedFrame(Constants.sDRSResult drs_result, ref bool any_expected_open)
        {
            bool current_loop_command = false;

            return ProcessExpectedFrame(drs_result, ref any_expected_open, ref current_loop_command);
        }

        public bool ProcessExpectedFrame(Constants.sDRSResult drs_result, ref bool any_expected_open, ref bool is_current_loop_command)
        {
            // Dropping spent and null entries first makes the compared entry the first one still
            // expecting frames; an empty queue gives false with any_expected_open false.
            if (RemoveZeroEntryExpectedFrames())
            {
                Constants2.cExpectedTransmitFrames current_expect = m_expected_transmit_frames[0];
                if (current_expect != null)
                {
                    sbyte check_frame_size = -1;
                    uint check_frame_value = 0;

                    bool found_match = false;

                    // The frame's bit count is read from drs_result.ff. Sizes from 0 to 32 are
                    // compared by value, while -1 counts as a frame violation when the entry
                    // allows one.
                    if (Constants.cDALIFrameInfo.GetFrameNumberOfBits(drs_result.ff, ref check_frame_size))
                    {
                        if ((check_frame_size >= 0) && (check_frame_size <= 32))
                        {
                            if (Constants.cDALIFrameInfo.GetFrameValue(drs_result.ff, ref check_frame_value))
                            {
                                // The expected sizes and values are parallel arrays checked up to
                                // the shorter length; the first pair matching both size and value
                                // consumes one expected frame.
                                for (int i = 0; (i < current_expect.m_frame_sizes.Length) && (i < current_expect.m_frames.Length); i++)
                                {
                                    if ((check_frame_size == current_expect.m_frame_sizes[i]) && (check_frame_value == current_expect.m_frames[i]))
                                    {
                                        current_expect.m_num_expected--;

                                        found_match = true;

                                        break;
                                    }
                                }
                            }
                        }
                        else if ((check_frame_size == -1) && (current_expect.m_frame_violation))
                        {
                            // A violation uses up m_frame_violation_counts_as expected frames,
                            // clamped at zero: with 2 expected and a weight of 3, the count
                            // becomes 0.
                            if (current_expect.m_num_expected >= current_expect.m_frame_violation_counts_as)
                            {
                                current_expect.m_num_expected -= current_expect.m_frame_violation_counts_as;
                            }
                            else
                            {
                                current_expect.m_num_expected = 0;
                            }

                            found_match = true;
                        }
                    }

                    // need some information about which loop this frame is targeting
                    //  send the currentLoop info back...
                    //  at the end test is we want to know if it was successful
                    //  __OR__
                    //  if we expect it was not (used for timing computation)
                    is_current_loop_command = IsLoopRunning();

                    // is_current_loop_command was read before this clean-up. With [A count 1, B
                    // count 3], a frame matching A still reports false; the clean-up then leaves
                    // [B], and a frame matching B reports true. A frame that matches nothing
                    // leaves every count unchanged and returns false.
                    any_expected_open = RemoveZeroEntryExpectedFrames();

                    return found_match;
                }
                else
                {
                    any_expected_open = false;
                }
            }
            else
            {
                any_expected_open = false;
            }

            return false;
        }

        public bool ProcessBreakCondition(int? answer_value)
        {
            return ProcessBreakCondition(answer_value, false);
        }

        /// <summary>
        /// When only_check_if_next_exist is true, the call is a dry run that fires no condition and
        /// only advances the stage when the next stage has no list. Without a stage-one list, the
        /// call returns false at once.
        /// </summary>
        private bool ProcessBreakCondition(int? answer_value, bool only_check_if_next_exist)
        {
            if (m_break_conditions1 == null)
                return false;

            bool found_match = false;

            int bc_step = GetCurrentBreakConditionStep();
            // Every stage-one condition whose IsBreak accepts the answer is marked, because the
            // loop continues after a hit. When there is no stage-two list, the dry run then
            // completes the task at once.
            if (bc_step == 0)
            {
                // is sorted - so if we have more than one - take the first one that "fit's"
                if (m_break_conditions1 != null)
                {
                    if (!only_check_if_next_exist)
                    {
                        foreach (cBreakCondition e in m_break_conditions1)
                        {
                            if (e != null)
                            {
                                if (e.IsBreak(answer_value))
                                {
                                    // we fired this condition
                                    e.SetBreakCondition();

                                    // any break -- we stop the loop signalling
                                    m_first_break_seen = true;

                                    found_match = true;

                                    // another "dry-run" through to set the next break condition
                                    ProcessBreakCondition(answer_value, true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // we have no first-break-condition
                    // with a very dump break condition check so ALWAJS break here
                    m_first_break_seen = true;

                    // another "dry-run" through to set the next break condition
                    ProcessBreakCondition(answer_value, true);
                }
            }
            else if (bc_step == 1)
            {
                // is sorted - so if we have more than one - take the first one that "fit's"
                if (m_break_conditions2 != null)
                {
                    // A stage-two hit sets the second flag, after which IsTaskBroken is true; the
                    // following dry run at stage 2 does nothing.
                    if (!only_check_if_next_exist)
                    {
                        foreach (cBreakCondition e in m_break_conditions2)
                        {
                            if (e != null)
                            {
                                if (e.IsBreak(answer_value))
                                {
                                    // we fired this condition
                                    e.SetBreakCondition();

                                    // any break -- we stop the loop signalling
                                    m_second_break_seen = true;

                                    found_match = true;

                                    // another "dry-run" through to check if we are done
                                    ProcessBreakCondition(answer_value, true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // we have no second-break-condition
                    // with a very dump break condition check so ALWAJS break here
                    m_second_break_seen = true;

                    // another "dry-run" through to check if we are done
                    ProcessBreakCondition(answer_value, true);
                }
            }

            // At stage 2 no list is consulted, and the result is false.
            return (found_match);
        }
    }
}
