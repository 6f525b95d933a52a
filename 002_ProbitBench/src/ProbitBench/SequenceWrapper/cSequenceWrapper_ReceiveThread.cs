/*
 * Runs the wrapper's receive side as a polling state machine on its own thread, and turns step
 * messages into STEP elements of the sequence stream. The loop takes one test-sequence task at a
 * time from m_testsequence_task_queue. It matches that task against results taken from
 * m_drs_result_queue, writes them into the task's m_dali_result and sets the task's
 * m_wake_up_event when the result is complete or a timeout expires. Per-task progress lives in
 * locals of the loop: the current state, run_check, break_result_check and the typed task
 * reference. Timeouts are measured with cTime.GetDelta from m_task_last_updated_time, which frames
 * the task accepts keep refreshing. MessageEventStep numbers each step under the current test's
 * lock, adds it to the stream under the stream's lock and then passes the callback parameters to
 * m_message_callback.
 */
using System.Collections.Generic;
using System.Threading;
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.Delegates;
using SupportLibrary.Time;

namespace ProbitBench.SequenceWrapper
{
    /// <summary>
    /// General wrapper to communicate with ProBitBench and its communication handler class cCommunicationHandler.
    /// </summary>
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2,
                                              iSequencesControlEd1, iSequencesControlEd2,
                                              iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        #region receive thread definitions

        /// <summary>
        /// Thread body for the receive loop; it returns only after
        /// m_testsequence_receive_thread_active turns false. Each pass runs exactly one state step
        /// and then sleeps about one millisecond. It never waits on either queue, so new tasks and
        /// results are picked up by polling.
        /// </summary>
        private void TestsequenceReceiveThread()
        {
            // Gives the thread a readable name; the name shows up in debugger thread lists and in
            // any diagnostics that print thread names.
            Thread.CurrentThread.Name = "Testsequence Receive Thread";
            // The machine starts idle. Every path that finishes or rejects a task returns to
            // CHECK_FOR_NEW_TASK, and that is the only state that takes work from the task queue.
            eWrapperReceiveStates wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
            // True only while an accepted task is unfinished. Any receive state that finds it
            // false falls straight back to CHECK_FOR_NEW_TASK without touching the result queue.
            bool run_check = false;
            // Used by the ED1 loop-break and time-measure states. Once it is true, the task has
            // entered its drain phase: further answers are consumed, and the task is woken only
            // after the bus stays quiet. It is reset for each accepted task.
            bool break_result_check = false;
            // Typed references to the task being served. Only the one that matches the accepted
            // task's class is assigned; both are cleared when a task is rejected.
            cTestsequenceTaskEd1 task_ed1 = null;
            cTestsequenceTaskEd2 task_ed2 = null;
            // Placeholder with result code -1. Every receive state overwrites it with a dequeued
            // result before reading it.
            sDRSResult receive_result =
                new sDRSResult((eDRSResult)(-1), 0, 0);

            while (m_testsequence_receive_thread_active)
            {
                // Each case handles one kind of task. Apart from the idle state, each case begins
                // by checking run_check.
                switch (wrapper_states)
                {
                    // For test:
                    case eWrapperReceiveStates.CHECK_FOR_NEW_TASK:
                        {
                            // Clearing the flag first means an empty queue leaves the machine idle
                            // on this pass without further work.
                            run_check = false;
                            aTestsequenceTask new_task = null;
                            // The task queue is read only under its own lock, and at most one task
                            // is dequeued per pass.
                            lock (m_testsequence_task_queue)
                            {
                                if (m_testsequence_task_queue.Count > 0)
                                {
                                    new_task = m_testsequence_task_queue.Dequeue();
                                    if (new_task != null)
                                    {
                                        // A task is served only if it has both a wake-up event and
                                        // a session result. A task missing either leaves the queue
                                        // without being answered or signalled.
                                        run_check = new_task.m_wake_up_event != null &&
                                                    new_task.m_current_session_result != null;
                                    }
                                }
                            }

                            if (run_check)
                            {
                                // The timeout clock starts when the task is accepted, not when it
                                // was queued. m_dali_result is prepared before any result is added
                                // to it.
                                new_task.m_task_last_updated_time = cTime.GetNow();
                                new_task.m_dali_result.Init();
                                // Reset so that a break or drain state from the previous task
                                // cannot carry over into this one.
                                break_result_check = false;

                                // GetType() equality matches only the exact class, so a subclass
                                // of either task type falls through to the rejection branch at the
                                // end.
                                if (new_task.GetType() == typeof(cTestsequenceTaskEd1))
                                {
                                    // An ED1 task that asks for zero or fewer frames is answered
                                    // at once. Result code -2 becomes its relevant result and is
                                    // also appended to command_results, the same pair the ED1
                                    // states write when a timeout expires.
                                    if (((cTestsequenceTaskEd1)new_task)
                                        .m_num_requested_frames <= 0)
                                    {
                                        new_task.m_dali_result.relevant_result = new sDRSResult(
                                            (eDRSResult)
                                            (-2), 0, 0);
                                        new_task.m_dali_result.command_results.Add(
                                            new_task.m_dali_result.relevant_result);
                                        new_task.m_wake_up_event.Set();
                                        run_check = false;
                                    }
                                    else
                                    {
                                        task_ed1 = (cTestsequenceTaskEd1)new_task;
                                        // Maps the task type to its receive state. A task type not
                                        // listed here is served as ED1_SINGLE_LAST_RESULT.
                                        switch (new_task.m_task_type)
                                        {
                                            case aTestsequenceTask.eTaskType.ED1_SINGLE_LAST_RESULT:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED1_SINGLE_LAST_RESULT;
                                                }

                                                break;
                                            case aTestsequenceTask.eTaskType.ED1_SINGLE_COMMAND_IN_BETWEEN:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED1_SINGLE_COMMAND_IN_BETWEEN;
                                                }

                                                break;
                                            case aTestsequenceTask.eTaskType.ED1_LOOP:
                                                {
                                                    wrapper_states = eWrapperReceiveStates.RECEIVE_ED1_LOOP;
                                                }

                                                break;
                                            case aTestsequenceTask.eTaskType.ED1_LOOP_BREAK:
                                                {
                                                    wrapper_states =
                                                        eWrapperReceiveStates.RECEIVE_ED1_LOOP_BREAK;
                                                }

                                                break;
                                            case aTestsequenceTask.eTaskType.ED1_TIME_MEASURE:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED1_TIME_MEASURE;
                                                }

                                                break;
                                            default:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED1_SINGLE_LAST_RESULT;
                                                }

                                                break;
                                        }
                                    }
                                }
                                else if (new_task.GetType() == typeof(cTestsequenceTaskEd2))
                                {
                                    // For ED2 the total of all expected frames decides whether
                                    // there is anything to wait for. A total of zero or less is
                                    // answered at once with result code -2.
                                    if (((cTestsequenceTaskEd2)new_task).GetAllNumExpectedFrames() <=
                                        0)
                                    {
                                        new_task.m_dali_result.relevant_result = new sDRSResult(
                                            (eDRSResult)
                                            (-2), 0, 0);
                                        new_task.m_dali_result.command_results.Add(
                                            new_task.m_dali_result.relevant_result);
                                        new_task.m_wake_up_event.Set();
                                        run_check = false;
                                    }
                                    else
                                    {
                                        task_ed2 = (cTestsequenceTaskEd2)new_task;
                                        // ED2 has only two receive states; any other ED2 task type
                                        // is served as ED2_SINGLE_LAST_RESULT.
                                        switch (new_task.m_task_type)
                                        {
                                            case aTestsequenceTask.eTaskType.ED2_SINGLE_LAST_RESULT:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED2_SINGLE_LAST_RESULT;
                                                }

                                                break;
                                            case aTestsequenceTask.eTaskType.ED2_TIME_MEASURE:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED2_TIME_MEASURE;
                                                }

                                                break;
                                            default:
                                                {
                                                    wrapper_states = eWrapperReceiveStates
                                                        .RECEIVE_ED2_SINGLE_LAST_RESULT;
                                                }

                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A task of neither class is answered immediately with result
                                    // code -2 and signalled, so the waiting side is not left
                                    // blocked.
                                    new_task.m_dali_result.relevant_result = new sDRSResult(
                                        (eDRSResult)
                                        (-2), 0, 0);
                                    new_task.m_dali_result.command_results.Add(
                                        new_task.m_dali_result.relevant_result);
                                    new_task.m_wake_up_event.Set();
                                    run_check = false;
                                }

                                // Only rejected tasks reach this block. The machine stays idle,
                                // the typed references are cleared, and any results already queued
                                // are discarded so that they are not credited to the next task.
                                if (!run_check)
                                {
                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1 = null;
                                    task_ed2 = null;

                                    lock (m_drs_result_queue)
                                    {
                                        m_drs_result_queue.Clear();
                                    }
                                }
                            }
                        }
                        break;

                    // Ed1:
                    case eWrapperReceiveStates.RECEIVE_ED1_SINGLE_LAST_RESULT:
                        // Records each non-event frame until m_num_requested_frames reaches zero;
                        // the last recorded frame becomes relevant_result. Example: with 3
                        // requested frames, answers A, B, C arrive, the counter goes 2, 1, 0, and
                        // C is relevant.
                        if (run_check)
                        {
                            bool data_available = false;
                            // One result is taken per pass under the result queue's lock. An event
                            // frame is still removed from the queue but counts as no data, so it
                            // does not decrement the counter and does not refresh the timestamp.
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            if (data_available)
                            {
                                task_ed1.m_dali_result.command_results.Add(receive_result);
                                task_ed1.m_task_last_updated_time = cTime.GetNow();
                                // Only frames that are recorded count toward the request; the
                                // timestamp refresh restarts the timeout window after every
                                // recorded frame.
                                task_ed1.m_num_requested_frames--;
                                if (task_ed1.m_num_requested_frames <= 0)
                                {
                                    int count =
                                        task_ed1.m_dali_result.command_results
                                        .Count;
                                    // Guards the index in case no result has been recorded,
                                    // although at least one frame was just added on this path.
                                    if (count > 0)
                                    {
                                        task_ed1.m_dali_result.relevant_result =
                                            task_ed1.m_dali_result.command_results[count - 1];
                                    }

                                    // The result fields are filled before m_wake_up_event.Set(),
                                    // so a thread woken by the event finds them complete.
                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1.m_wake_up_event.Set();
                                    run_check = false;
                                }
                            }
                            else
                            {
                                // With no usable frame, the task fails once more than
                                // m_task_timeout has passed since acceptance or since the last
                                // recorded frame. The failure marker -2 is then both
                                // relevant_result and the final entry of command_results, and
                                // AbortAnySessions is called after the wake-up.
                                if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                    task_ed1.m_task_timeout)
                                {
                                    task_ed1.m_dali_result.relevant_result = new sDRSResult(
                                        (eDRSResult)
                                        (-2), 0, 0);
                                    task_ed1.m_dali_result.command_results.Add(
                                        task_ed1.m_dali_result.relevant_result);
                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1.m_wake_up_event.Set();
                                    run_check = false;
                                    AbortAnySessions();
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;
                    // Works like the single-last-result state, except that the second-to-last
                    // recorded frame becomes relevant. Example: answers A, B, C make B relevant.
                    // With fewer than 3 recorded results, relevant_result keeps the value it had
                    // after the task was accepted.
                    case eWrapperReceiveStates.RECEIVE_ED1_SINGLE_COMMAND_IN_BETWEEN:
                        if (run_check)
                        {
                            bool data_available = false;
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            if (data_available)
                            {
                                task_ed1.m_dali_result.command_results.Add(receive_result);
                                task_ed1.m_task_last_updated_time = cTime.GetNow();
                                task_ed1.m_num_requested_frames--;
                                if (task_ed1.m_num_requested_frames <= 0)
                                {
                                    int count =
                                        task_ed1.m_dali_result.command_results
                                        .Count;
                                    if (count >= 3)
                                    {
                                        task_ed1.m_dali_result.relevant_result =
                                            task_ed1.m_dali_result.command_results[count - 2];
                                    }

                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1.m_wake_up_event.Set();
                                    run_check = false;
                                }
                            }
                            else
                            {
                                // Same timeout rule as the single-last-result state:
                                // m_task_timeout since the last recorded frame, then result code
                                // -2, wake-up and AbortAnySessions.
                                if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                    task_ed1.m_task_timeout)
                                {
                                    task_ed1.m_dali_result.relevant_result = new sDRSResult(
                                        (eDRSResult)
                                        (-2), 0, 0);
                                    task_ed1.m_dali_result.command_results.Add(
                                        task_ed1.m_dali_result.relevant_result);
                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1.m_wake_up_event.Set();
                                    run_check = false;
                                    AbortAnySessions();
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;
                    // Same counting as the single-last-result state, but the quiet window also
                    // includes m_loop_delay_in_ms so that pauses between loop rounds do not
                    // trigger a timeout. Example: a timeout of 500 and a loop delay of 1000 allow
                    // 1500 units without a frame.
                    case eWrapperReceiveStates.RECEIVE_ED1_LOOP:
                        if (run_check)
                        {
                            bool data_available = false;
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            if (data_available)
                            {
                                task_ed1.m_dali_result.command_results.Add(receive_result);
                                task_ed1.m_task_last_updated_time = cTime.GetNow();
                                task_ed1.m_num_requested_frames--;
                                if (task_ed1.m_num_requested_frames <= 0)
                                {
                                    int count =
                                        task_ed1.m_dali_result.command_results
                                        .Count;
                                    if (count > 0)
                                    {
                                        task_ed1.m_dali_result.relevant_result =
                                            task_ed1.m_dali_result.command_results[count - 1];
                                    }

                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1.m_wake_up_event.Set();
                                    run_check = false;
                                }
                            }
                            else
                            {
                                // The extended window is measured from the last recorded frame, so
                                // each answer gives the loop a full delay plus timeout before the
                                // next one is due.
                                if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                    task_ed1.m_loop_delay_in_ms + task_ed1.m_task_timeout)
                                {
                                    task_ed1.m_dali_result.relevant_result = new sDRSResult(
                                        (eDRSResult)
                                        (-2), 0, 0);
                                    task_ed1.m_dali_result.command_results.Add(
                                        task_ed1.m_dali_result.relevant_result);
                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed1.m_wake_up_event.Set();
                                    run_check = false;
                                    AbortAnySessions();
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;
                    // Runs in two phases. First, answers are recorded until one matches the break
                    // mask or the requested count runs out. Then, in the drain phase, answers are
                    // swallowed until the queue has been quiet for a full window, and only after
                    // that is the test woken.
                    case eWrapperReceiveStates.RECEIVE_ED1_LOOP_BREAK:
                        if (run_check)
                        {
                            bool data_available = false;
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            if (data_available)
                            {
                                task_ed1.m_task_last_updated_time = cTime.GetNow();
                                // Answers are recorded only before a break or timeout. While
                                // draining they only refresh the timestamp above.
                                if (!break_result_check)
                                {
                                    task_ed1.m_dali_result.command_results.Add(receive_result);

                                    // Break condition:
                                    if (receive_result.GetResult() == eDRSResult.RESULT_OK ||
                                        receive_result.GetResult() == eDRSResult.RESULT_TWICE_DATA)
                                    {
                                        uint data = 0;
                                        cDALIFrameInfo.GetFrameValue(receive_result.bf, ref data);
                                        break_result_check = (data & task_ed1.m_break_mask) ==
                                                             (task_ed1.m_break_answer &
                                                              task_ed1.m_break_mask);
                                    }

                                    // On a match, the sessions are aborted and the counter is set
                                    // to 1, so the decrement just below reaches zero on this same
                                    // pass and the matching frame becomes relevant_result.
                                    if (break_result_check)
                                    {
                                        AbortAnySessions();
                                        task_ed1.m_num_requested_frames = 1;
                                    }

                                    task_ed1.m_num_requested_frames--;
                                    if (task_ed1.m_num_requested_frames <= 0)
                                    {
                                        int count =
                                            task_ed1.m_dali_result.command_results
                                            .Count;
                                        if (count > 0)
                                        {
                                            task_ed1.m_dali_result.relevant_result =
                                                task_ed1.m_dali_result.command_results[count - 1];
                                        }

                                        // If the count runs out without a match, the state is
                                        // forced into the same drain phase as a break. The flag is
                                        // set, the sessions are aborted and the counter is parked
                                        // at 1.
                                        if (!break_result_check)
                                        {
                                            break_result_check = true;
                                            AbortAnySessions();
                                            task_ed1.m_num_requested_frames = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // While draining, the timestamp was just refreshed, so this
                                    // check does not wake the test. The drain wake-up happens in
                                    // the no-data branch further down.
                                    if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                        task_ed1.m_loop_delay_in_ms + task_ed1.m_task_timeout)
                                    {
                                        wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_ed1.m_wake_up_event.Set();
                                        run_check = false;
                                    }
                                }
                            }
                            else
                            {
                                // No data while still recording. After loop delay plus timeout,
                                // result code -2 is recorded and the drain phase starts. The
                                // timestamp is refreshed so that the drain waits a full window of
                                // its own.
                                if (!break_result_check)
                                {
                                    if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                        task_ed1.m_loop_delay_in_ms + task_ed1.m_task_timeout)
                                    {
                                        task_ed1.m_dali_result.relevant_result = new sDRSResult(
                                            (eDRSResult)
                                            (-2), 0, 0);
                                        task_ed1.m_dali_result.command_results.Add(
                                            task_ed1.m_dali_result.relevant_result);

                                        task_ed1.m_task_last_updated_time = cTime.GetNow();
                                        break_result_check = true;
                                        AbortAnySessions();
                                        task_ed1.m_num_requested_frames = 1;
                                    }
                                }
                                else
                                {
                                    // The drain ends only after the result queue has stayed empty
                                    // for loop delay plus timeout. Answers that still arrive after
                                    // AbortAnySessions are therefore consumed here and not by the
                                    // next task.
                                    if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                        task_ed1.m_loop_delay_in_ms + task_ed1.m_task_timeout)
                                    {
                                        wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_ed1.m_wake_up_event.Set();
                                        run_check = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;
                    // Polls in two stages. The first m_num_requested_start_frames answers are
                    // counted without any break test. The following answers are checked against
                    // the break mask, and a match or the end of the count starts a drain like the
                    // loop-break state. Example: 5 requested frames with 2 start frames. Answers 1
                    // and 2 are start frames, answers 3 and 4 are tested, and answer 5 ends the
                    // task as its relevant result.
                    case eWrapperReceiveStates.RECEIVE_ED1_TIME_MEASURE:
                        if (run_check)
                        {
                            bool data_available = false;
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            if (data_available)
                            {
                                // Unlike the loop-break state, answers are appended to
                                // command_results even during the drain phase, although
                                // relevant_result no longer changes then.
                                task_ed1.m_task_last_updated_time = cTime.GetNow();
                                task_ed1.m_dali_result.command_results.Add(receive_result);

                                if (!break_result_check)
                                {
                                    // Start polling until expected frames:
                                    if (task_ed1.m_num_requested_start_frames > 0)
                                    {
                                        task_ed1.m_num_requested_frames--;
                                        task_ed1.m_num_requested_start_frames--;
                                    }
                                    // Process expected frames:
                                    else
                                    {
                                        task_ed1.m_num_requested_frames--;
                                        // The first expected frame takes the start counter from 0
                                        // to -1. The no-data branch uses this to tell waiting for
                                        // the first expected frame apart from waiting between
                                        // expected frames.
                                        if (task_ed1.m_num_requested_start_frames == 0)
                                        {
                                            task_ed1.m_num_requested_start_frames--;
                                        }

                                        // Break condition:
                                        if (receive_result.GetResult() == eDRSResult.RESULT_OK ||
                                            receive_result.GetResult() ==
                                            eDRSResult.RESULT_TWICE_DATA)
                                        {
                                            uint data = 0;
                                            cDALIFrameInfo.GetFrameValue(receive_result.bf,
                                                                         ref data);

                                            // The break test runs only while frames remain after
                                            // the decrement. The final expected frame is never
                                            // tested; it ends the task through the count-exhausted
                                            // path instead.
                                            if (task_ed1.m_num_requested_frames > 0)
                                            {
                                                break_result_check = (data & task_ed1.m_break_mask) ==
                                                                     (task_ed1.m_break_answer &
                                                                      task_ed1.m_break_mask);
                                            }
                                        }

                                        if (break_result_check)
                                        {
                                            AbortAnySessions();
                                            // Set to 0 rather than 1 because the decrement for
                                            // this frame has already happened above, so the end
                                            // check that follows fires on this pass.
                                            task_ed1.m_num_requested_frames = 0;
                                        }

                                        if (task_ed1.m_num_requested_frames <= 0)
                                        {
                                            int count =
                                                task_ed1.m_dali_result.command_results
                                                .Count;
                                            if (count > 0)
                                            {
                                                task_ed1.m_dali_result.relevant_result =
                                                    task_ed1.m_dali_result.command_results[
                                                        count - 1];
                                            }

                                            // Running out of expected frames without a match also
                                            // starts the drain phase, with the last frame as
                                            // relevant_result.
                                            if (!break_result_check)
                                            {
                                                break_result_check = true;
                                                AbortAnySessions();
                                                task_ed1.m_num_requested_frames = 0;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Drain phase with data: the timestamp was refreshed at the
                                    // top of this branch, so this check cannot wake the test. The
                                    // wake-up comes from the quiet check in the no-data branch.
                                    if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                        task_ed1.m_loop_delay_in_ms + task_ed1.m_task_timeout)
                                    {
                                        wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_ed1.m_wake_up_event.Set();
                                        run_check = false;
                                    }
                                }
                            }
                            else
                            {
                                // The timeout window depends on the phase. While start frames
                                // remain, it is m_task_timeout. While waiting for the first
                                // expected frame, it is m_wait_before_polling_in_ms plus the
                                // timeout. Between expected frames, it is m_loop_delay_in_ms plus
                                // the timeout. Each expiry records result code -2 and starts the
                                // drain.
                                if (!break_result_check)
                                {
                                    if (task_ed1.m_num_requested_start_frames > 0)
                                    {
                                        if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                            task_ed1.m_task_timeout)
                                        {
                                            task_ed1.m_dali_result.relevant_result = new sDRSResult(
                                                (eDRSResult)
                                                (-2), 0, 0);
                                            task_ed1.m_dali_result.command_results.Add(
                                                task_ed1.m_dali_result.relevant_result);

                                            task_ed1.m_task_last_updated_time = cTime.GetNow();
                                            break_result_check = true;
                                            AbortAnySessions();
                                            task_ed1.m_num_requested_frames = 0;
                                        }
                                    }
                                    else
                                    {
                                        // A start counter of exactly 0 means every start frame has
                                        // arrived but no expected frame yet, so the
                                        // wait-before-polling time is added to the window.
                                        if (task_ed1.m_num_requested_start_frames == 0)
                                        {
                                            if (cTime.GetDelta(
                                                task_ed1.m_task_last_updated_time) >
                                                task_ed1.m_wait_before_polling_in_ms +
                                                task_ed1.m_task_timeout)
                                            {
                                                task_ed1.m_dali_result.relevant_result =
                                                    new sDRSResult((eDRSResult)
                                                          (-2), 0, 0);
                                                task_ed1.m_dali_result.command_results.Add(
                                                    task_ed1.m_dali_result.relevant_result);

                                                task_ed1.m_task_last_updated_time = cTime.GetNow();
                                                break_result_check = true;
                                                AbortAnySessions();
                                                task_ed1.m_num_requested_frames = 0;
                                            }
                                        }
                                        else if (cTime.GetDelta(
                                            task_ed1.m_task_last_updated_time) >
                                            task_ed1.m_loop_delay_in_ms +
                                            task_ed1.m_task_timeout)
                                        {
                                            task_ed1.m_dali_result.relevant_result = new sDRSResult(
                                                (eDRSResult)
                                                (-2), 0, 0);
                                            task_ed1.m_dali_result.command_results.Add(
                                                task_ed1.m_dali_result.relevant_result);

                                            task_ed1.m_task_last_updated_time = cTime.GetNow();
                                            break_result_check = true;
                                            AbortAnySessions();
                                            task_ed1.m_num_requested_frames = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Drain phase without data: the test is woken once the queue
                                    // has been quiet for loop delay plus timeout since the last
                                    // answer or since the drain began.
                                    if (cTime.GetDelta(task_ed1.m_task_last_updated_time) >
                                        task_ed1.m_loop_delay_in_ms + task_ed1.m_task_timeout)
                                    {
                                        wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_ed1.m_wake_up_event.Set();
                                        run_check = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;

                    // Ed2:
                    case eWrapperReceiveStates.RECEIVE_ED2_SINGLE_LAST_RESULT:
                        // Hands each frame to the task's ProcessExpectedFrame, which decides
                        // whether the frame is expected and whether more are pending. When none
                        // are pending, the last recorded frame becomes relevant_result and is also
                        // appended to relevant_results1.
                        if (run_check)
                        {
                            bool data_available = false;
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && task_ed2.m_ignore_event_frames &&
                                        receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            if (data_available)
                            {
                                bool frames_pending = false;
                                // Only frames that ProcessExpectedFrame accepts are recorded and
                                // refresh the timestamp. Other frames are consumed without
                                // extending the timeout window.
                                bool expected_data_received = task_ed2.ProcessExpectedFrame(
                                    receive_result, ref frames_pending);
                                if (expected_data_received)
                                {
                                    task_ed2.m_dali_result.command_results.Add(receive_result);
                                    task_ed2.m_task_last_updated_time = cTime.GetNow();
                                }

                                // The task finishes as soon as ProcessExpectedFrame reports that
                                // nothing is pending, even if the current frame was not recorded.
                                // If nothing was recorded, relevant_result and relevant_results1
                                // are left unchanged.
                                if (!frames_pending)
                                {
                                    int count = task_ed2
                                                .m_dali_result.command_results
                                                .Count;
                                    if (count > 0)
                                    {
                                        task_ed2.m_dali_result.relevant_result = task_ed2.m_dali_result.command_results[count - 1];
                                        task_ed2.m_dali_result.relevant_results1.Add(task_ed2.m_dali_result.relevant_result);
                                    }

                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed2.m_wake_up_event.Set();
                                    run_check = false;
                                }
                            }
                            else
                            {
                                // After m_task_timeout without an accepted frame, result code -2
                                // goes into relevant_result, relevant_results1 and
                                // command_results. The task is then woken and AbortAnySessions is
                                // called.
                                if (cTime.GetDelta(task_ed2.m_task_last_updated_time) >
                                    task_ed2.m_task_timeout)
                                {
                                    task_ed2.m_dali_result.relevant_result = new sDRSResult(
                                        (eDRSResult)
                                        (-2), 0, 0);
                                    task_ed2.m_dali_result.relevant_results1.Add(
                                        task_ed2
                                        .m_dali_result.relevant_result);
                                    task_ed2.m_dali_result.command_results.Add(
                                        task_ed2.m_dali_result.relevant_result);

                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed2.m_wake_up_event.Set();
                                    run_check = false;
                                    AbortAnySessions();
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;
                    // Each accepted frame feeds a break condition through ProcessBreakCondition.
                    // The task ends by becoming broken, whether through a match, the end of the
                    // expected frames or a timeout. A broken task is woken only after 4000 units
                    // of cTime.GetDelta have passed since its last update.
                    case eWrapperReceiveStates.RECEIVE_ED2_TIME_MEASURE:
                        if (run_check)
                        {
                            bool data_available = false;
                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count != 0)
                                {
                                    // The dequeue happens before the broken check, so frames that
                                    // arrive while a broken task waits out its 4000 units are
                                    // consumed and discarded.
                                    receive_result = m_drs_result_queue.Dequeue();
                                    data_available = true;

                                    // Ignore event frame:
                                    if (data_available && task_ed2.m_ignore_event_frames &&
                                        receive_result.IsEventFrameClass())
                                    {
                                        data_available = false;
                                    }
                                }
                            }

                            // A broken task waits without recording anything; the break statement
                            // ends this pass at once and goes to the sleep below the switch.
                            if (task_ed2.IsTaskBroken())
                            {
                                if (cTime.GetDelta(task_ed2.m_task_last_updated_time) >
                                    (long)4000)
                                {
                                    wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_ed2.m_wake_up_event.Set();
                                    run_check = false;
                                }

                                break;
                            }

                            if (data_available)
                            {
                                bool requested_frames_pending = false;
                                bool ret_val;
                                bool active_break_condition_state = false;
                                // This overload also reports through active_break_condition_state
                                // whether the frame belongs to an active break condition.
                                ret_val = task_ed2.ProcessExpectedFrame(receive_result,
                                                                        ref
                                                                            requested_frames_pending,
                                                                        ref
                                                                            active_break_condition_state);
                                if (ret_val)
                                {
                                    task_ed2.m_dali_result.command_results.Add(
                                        receive_result);
                                    // Break-condition frames are copied to relevant_results1 for
                                    // step 0 or to relevant_results2 for step 1. Frames of any
                                    // other step go to neither list but still feed
                                    // ProcessBreakCondition.
                                    if (active_break_condition_state)
                                    {
                                        if (task_ed2.GetCurrentBreakConditionStep() == 0)
                                        {
                                            task_ed2.m_dali_result.relevant_results1.Add(receive_result);
                                        }
                                        else if (task_ed2.GetCurrentBreakConditionStep() == 1)
                                        {
                                            task_ed2.m_dali_result.relevant_results2.Add(receive_result);
                                        }

                                        // The answer value taken from the frame by GetAnswerValue
                                        // is checked against the break condition. If the task is
                                        // now broken, the sessions are aborted and pending frames
                                        // are treated as done so that the end handling below runs
                                        // on this pass.
                                        task_ed2.ProcessBreakCondition(
                                            GetAnswerValue(receive_result));

                                        if (task_ed2.IsTaskBroken())
                                        {
                                            AbortAnySessions();
                                            requested_frames_pending = false;
                                        }
                                    }

                                    // Refreshed only for accepted frames. The refresh also marks
                                    // the start of the 4000-unit wait once the task is broken.
                                    task_ed2.m_task_last_updated_time = cTime.GetNow();
                                }

                                // When no frames remain, the last recorded frame becomes
                                // relevant_result. A task that is not yet broken is broken here
                                // and its sessions aborted, so every completion goes through the
                                // broken-wait path on the next pass.
                                if (!requested_frames_pending)
                                {
                                    int count = task_ed2
                                                .m_dali_result.command_results
                                                .Count;
                                    if (count > 0)
                                    {
                                        task_ed2.m_dali_result.relevant_result = task_ed2.m_dali_result.command_results[count - 1];
                                    }

                                    if (!task_ed2.IsTaskBroken())
                                    {
                                        task_ed2.BreakTask();
                                        AbortAnySessions();
                                    }
                                }
                            }
                            else
                            {
                                // While the task reports a running loop, m_loop_timeout_in_ms is
                                // added to the timeout, allowing pauses between loop rounds.
                                // Example: a timeout of 500 and a loop timeout of 2000 allow 2500
                                // units without an accepted frame.
                                long wait_timeout_value;
                                if (task_ed2.IsLoopRunning())
                                {
                                    wait_timeout_value = task_ed2.m_task_timeout +
                                                         task_ed2.m_loop_timeout_in_ms;
                                }
                                else
                                {
                                    wait_timeout_value = task_ed2.m_task_timeout;
                                }

                                if (cTime.GetDelta(task_ed2.m_task_last_updated_time) >
                                    wait_timeout_value)
                                {
                                    // On timeout, result code -2 is recorded and the timestamp is
                                    // refreshed before BreakTask. The 4000-unit wait in the broken
                                    // path therefore counts from the timeout, not from the last
                                    // frame.
                                    task_ed2.m_dali_result.relevant_result = new sDRSResult(
                                        (eDRSResult)
                                        (-2), 0, 0);
                                    task_ed2.m_dali_result.command_results.Add(
                                        task_ed2.m_dali_result.relevant_result);

                                    task_ed2.m_task_last_updated_time = cTime.GetNow();
                                    task_ed2.BreakTask();
                                    AbortAnySessions();
                                }
                            }
                        }
                        else
                        {
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }

                        break;
                    // Any state not handled above drops the current task flag and returns to idle.
                    default:
                        {
                            run_check = false;
                            wrapper_states = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }
                        break;
                }

                // Skipping the sleep after the flag clears lets the loop end immediately; while
                // running, the short sleep keeps the polling loop from spinning a core.
                if (m_testsequence_receive_thread_active)
                {
                    Thread.Sleep(1); // Give the processor some time.
                }
            }
        }

        #endregion receive thread definitions

        #region iMessageControl

        /// <summary>
        /// Convenience overload that logs a step without additional data.
        /// </summary>
        public void MessageEventStep(string step_message)
        {
            MessageEventStep(step_message, null);
        }

        /// <summary>
        /// Adds one STEP element to the sequence stream and notifies m_message_callback. While
        /// bundling is active, only the message text is buffered instead.
        /// </summary>
        public void MessageEventStep(string step_message, string step_additional_data)
        {
            // Either suppression flag drops the message completely: nothing is buffered, no step
            // id is used and no callback runs.
            if (!m_suppress_messages_high_priority &&
                !m_suppress_messages_low_priority)
            {
                // Without a stream, a communication handler and a current test, the message is
                // dropped silently.
                if (m_sequencestream != null && m_com_handler != null &&
                    cBasicTestsequenceParameters.m_current_test != null)
                {
                    // In bundling mode, only the message text is stored as a one-element array.
                    // The additional data is not kept, the step id is not advanced and the
                    // callback is not invoked.
                    if (m_bundle_messages)
                    {
                        if (m_bundle_messages_buffer != null)
                        {
                            m_bundle_messages_buffer.Add(new[] { step_message });
                        }

                        return;
                    }

                    object[] param = null;

                    // Locking the current test object makes the step id increment and the building
                    // of the element happen together for every caller that takes the same lock.
                    lock (cBasicTestsequenceParameters.m_current_test)
                    {
                        // The id is advanced before the element is built, so each step carries the
                        // incremented value. Example: after step 4, the next logged step gets id
                        // 5.
                        cBasicTestsequenceParameters.m_current_step_id++;
                        // A null message is stored as an empty name rather than null.
                        if (step_message == null)
                        {
                            step_message = "";
                        }

                        // Name, TestID and StepID are always present, in that order. The optional
                        // entries and Clock are appended after them.
                        List<sData> data_to_process = new List<sData>
                                                      {
                                                          new sData("Name", step_message),
                                                          new sData("TestID",
                                                                    cBasicTestsequenceParameters
                                                                        .m_current_test_id),
                                                          new sData("StepID",
                                                                    cBasicTestsequenceParameters
                                                                        .m_current_step_id)
                                                      };

                        // StepFormat is added only when a format object exists and it returns a
                        // non-empty string.
                        if (m_step_format != null)
                        {
                            string format_string = m_step_format.GetFormatString();
                            if (!string.IsNullOrEmpty(format_string))
                            {
                                data_to_process.Add(new sData("StepFormat", format_string));
                            }
                        }

                        if (step_additional_data != null)
                        {
                            data_to_process.Add(new sData("Step additional data",
                                                    step_additional_data));
                        }

                        // The stream lock keeps reading the handler's timestamp and adding the
                        // element together, so concurrent writers that take the same lock cannot
                        // interleave between the two steps.
                        lock (m_sequencestream)
                        {
                            ulong current_timestamp =
                                m_com_handler.GetCurrentTimestamp();
                            data_to_process.Add(new sData("Clock",
                                                    cTime.GetClockTimeNowString(cGlobalProperties
                                                        .STORE_CLOCK_TIME_FORMAT)));
                            m_sequencestream.AddElement(current_timestamp,
                                                        eSequenceEventTag.STEP,
                                                        eCreator.IO, data_to_process);
                            // The callback parameters are taken from the stream right after the
                            // new element was added, while the stream lock is still held.
                            param = m_com_handler.GetCallbackParameters(m_sequencestream);
                        }
                    }

                    // The callback runs after both locks are released, so it does not run while
                    // this method holds the test or stream lock.
                    if (this.m_message_callback != null)
                    {
                        this.m_message_callback.Invoke(param);
                    }
                }
            }
        }

        #endregion iMessageControl
    }
}
