/*
 * Runs test sequences against a DALI bus through a communication handler and reports their steps
 * to a time stream. Init registers the application, gets time stream 6 and starts a background
 * receive thread; Uninit stops that thread and undoes the registration. Results from the DRS
 * object arrive through DRSEventCallback into a locked queue. The receive thread takes queued
 * cTestsequenceTask objects one at a time, collects results into each task's result object and
 * signals the task's wake-up event when it completes or times out. The Wait overloads sleep in
 * abortable chunks, and the MessageEventStep methods add start, end and evaluation elements to the
 * stream and pass them to the message callback.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System;

using SupportLibrary.Time;
using SupportLibrary.Enum;
using SupportLibrary.Reject;
using SupportLibrary.DataAccess;
using SupportLibrary.Numbers;
using SupportLibrary.Images;
using SupportLibrary.Strings;
using SupportLibrary.Directory;
using SupportLibrary.File;
using Sequences = SequencesDLLInterface.Sequences;
using DLLDataExchange = SequencesDLLInterface.DLLDataExchange;
using SupportLibrary;
using SupportLibrary.IO;
using SupportLibrary.Delegates;
using SupportLibrary.Colors;

using CommunicationHandler;
using CommunicationHandler.Connection;
using CommunicationHandler.TimeStream;
using CommunicationHandler.ApplicationHandler;

using ProbitConstants;
using ProbitConstants.DALI;
using Tag = ProbitConstants.Tag;
using CommandDetailTree = ProbitConstants.DALI.CommandDetailTree;
using Constants = ProbitConstants.DALI.Constants;
using CommandSequenceLibrary;
using AddressConstants;
using DRS;
using ProbitAPI2.FalconAccess;

namespace Wrapper
{
    using SequencesDLLInterface.SequenceControl;
    using SequencesDLLInterface.MessageControl;
    using Initializer;
    using CommunicationHandler.ApplicationHandler.Defines;

    public partial class cWrapper : iSequencesControl
    {
        /*********************
         * Constant Defines. *
         *********************/
        private const int DEFAULT_RECEIVE_WAIT = 1; //[ms].
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000; //[ms].
        /// <summary>
        /// Priority given to the receive thread when StartTransceive creates it.
        /// </summary>
        private const ThreadPriority RECEIVE_PRIORITY = ThreadPriority.Normal;

        private const int DEFAULT_TASK_TIMEOUT = 5000; //[ms].

        //IF(firmware_flash)
        //[$$EDITABLE | 2 | false]||
        //ENDIF
        private const int INTERVAL_CHECK = 1000;
        //[$$EDITABLE | 3 | false]||

        private const bool ENABLE_REJECT = false;

        /**************
         * Variables. *
         **************/
        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// Id under which Init registers the application with the handler; Uninit removes the
        /// registration under the same id.
        /// </summary>
        private byte m_app_id;
        /// <summary>
        /// Counter that silences messages: the three MessageEventStep methods only write to the
        /// stream while it is exactly zero.
        /// </summary>
        private int m_suppress_messages;
        private bool m_suppress_auto_messages;

        /// <summary>
        /// Time stream 6 from the handler's time stream list. It is null while the wrapper is
        /// uninitialised or when application registration failed, and every message method skips
        /// its work when it is null. Writers lock on it while adding an element and reading the
        /// callback parameters.
        /// </summary>
        private cTimeStream m_sequencestream;

        //Parameters for session start.
        private int m_session_priority = 1;
        private int m_session_retries = 1;

        private cDRS m_drs;
        /// <summary>
        /// Holds results delivered by DRSEventCallback until the receive thread consumes them. Both
        /// sides lock on the queue object itself.
        /// </summary>
        private Queue<Constants.sDaliResult> m_drs_result_queue = new Queue<Constants.sDaliResult>();

        //Transceive.
        private Thread m_testsequence_receive_thread;
        /// <summary>
        /// Loop condition of the receive thread. It is volatile because StopTransceive clears it
        /// from another thread and the loop must see the change to exit.
        /// </summary>
        private volatile bool m_testsequence_receive_thread_active;
        /// <summary>
        /// Pending receive tasks for the receive thread, which takes one at a time in
        /// CHECK_FOR_NEW_TASK under a lock on this queue.
        /// </summary>
        private Queue<cTestsequenceTask> m_testsequence_task_queue = new Queue<cTestsequenceTask>();

        /// <summary>
        /// Receives the callback parameters after each stream element is added. It is invoked
        /// outside all locks and is null after Uninit.
        /// </summary>
        private dVoidMethodObjectArray m_message_callback;

        /*****************
         * Constructors. *
         *****************/
        public cWrapper()
        {
            // The DRS object is created once here and reused by every Init/Uninit cycle, so Init
            // and Uninit may be called repeatedly.
            m_drs = new cDRS();
        }

        /**********************************************
         * Init / Uninit.                             *
         *                                            *
         * Initialis the wrapper after com_handler    *
         * was instanciated.                          *
         * Informes the application about the success *
         * via response parameter.                    *
         **********************************************/
        //IF(sequences_editor)
        //[$$EDITABLE | 4 | false]||
        //ENDIF
        public void Init(cCommunicationHandler com_handler, byte app_id, dVoidMethodObjectArray message_callback, ref cTimeStream sequencestream)
        {
            //Deinitialize UUT connection if it is already initialized.
            Uninit();

            // With a null handler nothing is registered and no receive thread is started; the
            // caller gets a null stream back.
            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;

                //Codelines, which are done here, dont run at "startup" ("run" code block).

                //Instanciates actual codeline.
                m_drs.Init(m_com_handler, m_app_id);

                // Both DRS callbacks are set before the application is registered with the
                // handler.
                m_drs.SetDRSCallback(DRSEventCallback);
                m_drs.SetCommunicationHandlerEchoCallback(DaliEventEchoCallback);

                // The DRS object's DALI event callback is registered for the application. Only on
                // success is stream 6 created and fetched, so a non-null stream means registration
                // worked.
                if (m_com_handler.m_application_handler.AddApplication(m_app_id, eCallbackMode.APP_ONLY, null, eCallbackMode.ALL, m_drs.GetDaliEventCallback(), eCallbackMode.NONE, null, eCallbackMode.NONE, null, eCallbackMode.NONE, null))
                {
                    // Stream 6 is added and then fetched from the handler, and that instance is
                    // the one every message method writes to.
                    m_com_handler.m_timestream_handler.AddStream(6);
                    m_sequencestream = m_com_handler.m_timestream_handler.GetStream(6);
                }
                else
                {
                    // On registration failure the stream stays null, which silences all message
                    // methods, but the callback is still stored and the receive thread still
                    // started.
                    m_sequencestream = null;
                }

                m_message_callback = message_callback;

                // The receive thread starts only after handler, app id and callback are set.
                // Uninit at the top of Init has already cleared any old thread, so a fresh one is
                // created.
                StartTransceive();
            }
            else
            {
                // Disconnected state: the message methods see a null handler and stream and do
                // nothing.
                m_com_handler = null;
                m_sequencestream = null;
            }

            // The caller learns the result through this ref parameter: null means no handler or
            // failed registration.
            sequencestream = m_sequencestream;
        }

        public void Uninit()
        {
            // The receive thread is stopped before the registration is removed, so it no longer
            // consumes results while the application goes away.
            StopTransceive();

            if (m_com_handler != null)
            {
                // Only done when a handler is set, so Uninit may also run on a wrapper that was
                // never initialised.
                m_com_handler.m_application_handler.RemoveApplication(m_app_id);

                m_com_handler = null;
                m_sequencestream = null;
            }

            m_message_callback = null;

            // The DRS object is uninitialised in every case, also when no handler was set.
            m_drs.Uninit();
        }

        /// <summary>
        /// Echo events from the communication handler are accepted here and ignored.
        /// </summary>
        private void DaliEventEchoCallback(object[] o)
        {
        }

        private void DRSEventCallback(object[] o)
        {
            // The lock matches the one the receive thread holds while dequeuing, since the two
            // sides run on different threads. Each call enqueues the first array element as one
            // sDaliResult.
            lock (m_drs_result_queue)
            {
                m_drs_result_queue.Enqueue((Constants.sDaliResult)o[0]);
            }
        }

        /**************
         * Transceive.*
         **************/
        private void StartTransceive()
        {
            bool thread_active = false;

            // A thread is created and started only when none exists, so a second call while one is
            // running does nothing.
            if (m_testsequence_receive_thread == null)
            {
                m_testsequence_receive_thread = new Thread(TestsequenceReceiveThread);
                // Background thread, so a running receive loop does not keep the process alive on
                // exit.
                m_testsequence_receive_thread.IsBackground = true;
                m_testsequence_receive_thread.Priority = RECEIVE_PRIORITY;

                // The flag is set before Start so the loop condition is already true when the
                // thread begins.
                m_testsequence_receive_thread_active = true;
                thread_active = true;
            }

            if (thread_active)
            {
                m_testsequence_receive_thread.Start();
            }
        }

        private void StopTransceive()
        {
            // The flag is cleared before Join, so the loop can see it and exit. Join waits until
            // the loop has ended, and any exception from it is ignored.
            m_testsequence_receive_thread_active = false;
            if (m_testsequence_receive_thread != null)
            {
                try
                {
                    m_testsequence_receive_thread.Join();
                }
                catch { }
            }
            // The reference is cleared only after the thread has finished. A later
            // StartTransceive then creates a new thread.
            m_testsequence_receive_thread = null;

            // Both queues are emptied so a later Init starts without stale results or tasks. Tasks
            // still in the queue are dropped here without their wake-up events being set.
            m_drs_result_queue.Clear();
            m_testsequence_task_queue.Clear();
        }

        /// <summary>
        /// Receive state machine that runs until the active flag is cleared. CHECK_FOR_NEW_TASK
        /// picks a task, one of four receive states collects results for it, and every finished or
        /// timed-out task ends with its wake-up event set and the state back at CHECK_FOR_NEW_TASK.
        /// Timeouts compare a cTime delta in HUNDRED_MICROSECONDS format against the task's timeout
        /// fields, counted from the last accepted result.
        /// </summary>
        private void TestsequenceReceiveThread()
        {
            Thread.CurrentThread.Name = "Testsequence Receive Thread";

            eWrapperReceiveStates state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
            bool task = false;

            //Loop break.
            bool loop_break_answer_found = false;

            cTestsequenceTask task_parameters = null;
            // Reused for every dequeued result; in the loop-break states it still holds the last
            // dequeued value when the answer frame is tested.
            Constants.sDaliResult drs_result = new Constants.sDaliResult();

            while (m_testsequence_receive_thread_active)
            {
                switch (state)
                {
                    case eWrapperReceiveStates.CHECK_FOR_NEW_TASK:
                        task = false;

                        lock (m_testsequence_task_queue)
                        {
                            if (m_testsequence_task_queue.Count > 0)
                            {
                                task_parameters = m_testsequence_task_queue.Dequeue();

                                if (task_parameters != null)
                                {
                                    // A task counts only with at least one requested frame and
                                    // non-null wake-up event, result object and session result. An
                                    // invalid task is dequeued and dropped without being
                                    // signalled.
                                    task = ((task_parameters.m_num_requested_frames > 0) && (task_parameters.m_wake_up_event != null) && (task_parameters.m_dali_result != null) && (task_parameters.m_current_session_result != null));
                                }
                            }
                            // While no valid task is pending every queued DRS result is discarded,
                            // so results that arrive between tasks are never attributed to the
                            // next task. The result queue lock is taken inside the task queue
                            // lock.
                            if (!task)
                            {
                                lock (m_drs_result_queue)
                                {
                                    m_drs_result_queue.Clear();
                                }
                            }
                            else
                            {
                                // Start time doubles as the reference of the inactivity timeout
                                // and is refreshed on each accepted result. The result object is
                                // reset before any result is added.
                                task_parameters.m_task_start_time = cTime.GetNow(cTime.eDeltaFormat.HUNDRED_MICROSECONDS);
                                task_parameters.m_dali_result.Init();
                                switch (task_parameters.m_task_type)
                                {
                                    case eTaskType.LOOP:
                                        // The loop-break flag is cleared for every loop-type task,
                                        // since the previous task may have left it true.
                                        loop_break_answer_found = false;
                                        state = eWrapperReceiveStates.RECEIVE_LOOP;
                                        break;

                                    case eTaskType.LOOP_BREAK:
                                        loop_break_answer_found = false;
                                        state = eWrapperReceiveStates.RECEIVE_LOOP_BREAK;
                                        break;

                                    case eTaskType.TIME_MEASURE:
                                        loop_break_answer_found = false;
                                        state = eWrapperReceiveStates.RECEIVE_TIME_MEASURE;
                                        break;

                                    default:
                                        // Any other task type, including a plain single command,
                                        // is received as a sequence of a fixed number of frames.
                                        state = eWrapperReceiveStates.RECEIVE_SINGLE;
                                        break;
                                }
                            }
                        }
                        break;
                    case eWrapperReceiveStates.RECEIVE_SINGLE:
                        if (task)
                        {
                            bool result_received = false;

                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count > 0)
                                {
                                    drs_result = m_drs_result_queue.Dequeue();
                                    // Both branches mark the result as received, so every dequeued
                                    // result is accepted, including NO_RESULT entries.
                                    if ((task_parameters.m_is_receiving) && (drs_result.GetResult() == Constants.eDaliResult.NO_RESULT))
                                    {
                                        result_received = true;
                                    }
                                    else
                                    {
                                        result_received = true;
                                    }
                                }
                            }

                            if (result_received)
                            {
                                task_parameters.m_dali_result.command_results.Add(drs_result);
                                task_parameters.m_task_start_time = cTime.GetNow(cTime.eDeltaFormat.HUNDRED_MICROSECONDS);
                                // Each accepted result uses up one requested frame; the task
                                // finishes when the count reaches zero or below.
                                task_parameters.m_num_requested_frames--;

                                if (task_parameters.m_num_requested_frames <= 0)
                                {
                                    // Picks the relevant result by the task's result mode. Any
                                    // mode other than LAST and LAST_FRAME leaves relevant_result
                                    // untouched here.
                                    switch (task_parameters.m_dali_result.result_mode)
                                    {
                                        case Sequences.eRelevantResultMode.LAST:
                                            int frame_count = task_parameters.m_dali_result.command_results.Count;
                                            if (frame_count > 0)
                                            {
                                                task_parameters.m_dali_result.relevant_result = task_parameters.m_dali_result.command_results[frame_count - 1];
                                            }
                                            break;
                                        case Sequences.eRelevantResultMode.LAST_FRAME:
                                            int results_count = task_parameters.m_dali_result.command_results.Count;
                                            if (results_count >= 3)//a command has at least 3 frames: start frame, reception window, answer or timeout frame
                                            {
                                                // With results [start, window, answer] the count is
                                                // 3 and index 1 is taken, the second of the three.
                                                // With fewer than 3 results nothing is chosen.
                                                task_parameters.m_dali_result.relevant_result = task_parameters.m_dali_result.command_results[results_count - 2];
                                            }
                                            break;
                                    }
                                    state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    // The event is set after the result object is filled, so a
                                    // waiter that wakes sees complete results.
                                    task_parameters.m_wake_up_event.Set();
                                    task = false;
                                }
                            }
                            else
                            {
                                // No result yet: once the time since the last accepted result (or
                                // task start) exceeds m_task_timeout, a TIMEOUT result with value
                                // 0 is appended, made relevant, and the task ends.
                                if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_task_timeout)
                                {
                                    task_parameters.m_dali_result.relevant_result = new Constants.sDaliResult(Constants.eDaliResult.TIMEOUT, 0);
                                    task_parameters.m_dali_result.command_results.Add(task_parameters.m_dali_result.relevant_result);
                                    state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_parameters.m_wake_up_event.Set();
                                    task = false;
                                }
                            }
                        }
                        else
                        {
                            // Defensive exit when no valid task is active.
                            state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }
                        break;
                    // Same frame counting as RECEIVE_SINGLE; only the timeout differs.
                    case eWrapperReceiveStates.RECEIVE_LOOP:
                        if (task)
                        {
                            bool result_received = false;

                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count > 0)
                                {
                                    drs_result = m_drs_result_queue.Dequeue();
                                    if ((task_parameters.m_is_receiving) && (drs_result.GetResult() == Constants.eDaliResult.NO_RESULT))
                                    {
                                        result_received = true;
                                    }
                                    else
                                    {
                                        result_received = true;
                                    }
                                }
                            }

                            if (result_received)
                            {
                                task_parameters.m_dali_result.command_results.Add(drs_result);
                                task_parameters.m_task_start_time = cTime.GetNow(cTime.eDeltaFormat.HUNDRED_MICROSECONDS);
                                task_parameters.m_num_requested_frames--;

                                if (task_parameters.m_num_requested_frames <= 0)
                                {

                                    switch (task_parameters.m_dali_result.result_mode)
                                    {
                                        case Sequences.eRelevantResultMode.LAST:
                                            int frame_count = task_parameters.m_dali_result.command_results.Count;
                                            if (frame_count > 0)
                                            {
                                                task_parameters.m_dali_result.relevant_result = task_parameters.m_dali_result.command_results[frame_count - 1];
                                            }
                                            break;
                                        case Sequences.eRelevantResultMode.LAST_FRAME:
                                            int results_count = task_parameters.m_dali_result.command_results.Count;
                                            if (results_count >= 3)//a command has at least 3 frames: start frame, reception window, answer or timeout frame
                                            {
                                                task_parameters.m_dali_result.relevant_result = task_parameters.m_dali_result.command_results[results_count - 2];
                                            }
                                            break;
                                    }
                                    state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_parameters.m_wake_up_event.Set();
                                    task = false;
                                }
                            }
                            else
                            {
                                // The inactivity limit also includes the task's loop delay, since
                                // loop iterations are spaced by that delay. With loop delay 200
                                // and timeout 50, the task times out once the delta exceeds 250.
                                if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_loop_delay_in_ms + task_parameters.m_task_timeout)
                                {
                                    task_parameters.m_dali_result.relevant_result = new Constants.sDaliResult(Constants.eDaliResult.TIMEOUT, 0);
                                    task_parameters.m_dali_result.command_results.Add(task_parameters.m_dali_result.relevant_result);
                                    state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_parameters.m_wake_up_event.Set();
                                    task = false;
                                }
                            }
                        }
                        else
                        {
                            state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }
                        break;
                    // Collects results until an answer matches the break pattern or the requested
                    // frames are used up. Afterwards later results are discarded until the bus has
                    // been quiet for loop delay plus timeout, and only then is the waiter woken.
                    case eWrapperReceiveStates.RECEIVE_LOOP_BREAK:
                        if (task)
                        {
                            bool result_received = false;

                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count > 0)
                                {
                                    drs_result = m_drs_result_queue.Dequeue();
                                    if ((task_parameters.m_is_receiving) && (drs_result.GetResult() == Constants.eDaliResult.NO_RESULT))
                                    {
                                        result_received = true;
                                    }
                                    else
                                    {
                                        result_received = true;
                                    }
                                }
                            }

                            // Results dequeued after the answer was found (or frames ran out) fail
                            // this test and fall to the branch below, where they are dropped
                            // unrecorded.
                            if ((result_received) && (!loop_break_answer_found))
                            {
                                if ((drs_result.GetResult() == Constants.eDaliResult.BACKWARD) || (drs_result.GetResult() == Constants.eDaliResult.BACKWARD_IMPULSE_ERROR))
                                {
                                    uint frame_response = 0;
                                    drs_result.bf.GetData("Frame", ref frame_response);
                                    // Only backward frames are tested. The frame value and the
                                    // expected answer are both masked before comparing: with mask
                                    // 0x0F and answer 0x05, frame 0x35 matches and 0x36 does not.
                                    loop_break_answer_found = ((frame_response & task_parameters.m_break_mask) == (task_parameters.m_break_answer & task_parameters.m_break_mask));
                                }
                                // Each result is recorded whether or not it matched, and the start
                                // time refreshed.
                                task_parameters.m_dali_result.command_results.Add(drs_result);
                                task_parameters.m_task_start_time = cTime.GetNow(cTime.eDeltaFormat.HUNDRED_MICROSECONDS);

                                if (loop_break_answer_found)
                                {
                                    // On a match any running sessions are aborted, and forcing the
                                    // frame count to 1 makes the decrement below end the
                                    // collection.
                                    AbortAnySessions();

                                    task_parameters.m_num_requested_frames = 1;
                                }
                                task_parameters.m_num_requested_frames--;

                                if (task_parameters.m_num_requested_frames <= 0)
                                {
                                    // Relevant result is the last recorded one, which is the
                                    // matching answer when a match ended the loop. The flag is set
                                    // true also when frames just ran out, so both cases go through
                                    // the same quiet-time drain.
                                    int result_index = task_parameters.m_dali_result.command_results.Count;
                                    if (result_index > 0)
                                    {
                                        task_parameters.m_dali_result.relevant_result = task_parameters.m_dali_result.command_results[result_index - 1];
                                    }
                                    loop_break_answer_found = true;
                                }
                            }
                            else if (loop_break_answer_found)
                            {
                                // Drain phase: the task ends once no result has been accepted for
                                // loop delay plus timeout. Discarded results do not refresh the
                                // start time.
                                if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_loop_delay_in_ms + task_parameters.m_task_timeout)
                                {
                                    state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_parameters.m_wake_up_event.Set();
                                    task = false;
                                }
                            }
                            else
                            {
                                // No match yet and nothing received within loop delay plus
                                // timeout: a TIMEOUT result is appended and made relevant.
                                if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_loop_delay_in_ms + task_parameters.m_task_timeout)
                                {
                                    task_parameters.m_dali_result.relevant_result = new Constants.sDaliResult(Constants.eDaliResult.TIMEOUT, 0);
                                    task_parameters.m_dali_result.command_results.Add(task_parameters.m_dali_result.relevant_result);
                                    state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                    task_parameters.m_wake_up_event.Set();
                                    task = false;
                                }
                            }
                        }
                        else
                        {
                            state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }
                        break;
                    // Counts start frames first. m_num_requested_start_frames is a phase marker:
                    // above zero means start frames are still expected, zero means waiting for the
                    // first polled answer, and -1 means polling is under way. After the start
                    // frames the state behaves like RECEIVE_LOOP_BREAK.
                    case eWrapperReceiveStates.RECEIVE_TIME_MEASURE:
                        if (task)
                        {
                            bool result_received = false;

                            lock (m_drs_result_queue)
                            {
                                if (m_drs_result_queue.Count > 0)
                                {
                                    drs_result = m_drs_result_queue.Dequeue();
                                    if ((task_parameters.m_is_receiving) && (drs_result.GetResult() == Constants.eDaliResult.NO_RESULT))
                                    {
                                        result_received = true;
                                    }
                                    else
                                    {
                                        result_received = true;
                                    }
                                }
                            }

                            if (result_received)
                            {
                                task_parameters.m_dali_result.command_results.Add(drs_result);
                                task_parameters.m_task_start_time = cTime.GetNow(cTime.eDeltaFormat.HUNDRED_MICROSECONDS);

                                // During the start phase each result uses up both a start frame
                                // and a general frame, and is never tested against the break
                                // pattern.
                                if (task_parameters.m_num_requested_start_frames > 0)
                                {
                                    task_parameters.m_num_requested_frames--;
                                    task_parameters.m_num_requested_start_frames--;
                                }
                                else if (!loop_break_answer_found)
                                {
                                    // The first result after the start frames moves the marker
                                    // from 0 to -1, so later timeouts use the loop-delay limit
                                    // instead of the wait-before-polling limit.
                                    if (task_parameters.m_num_requested_start_frames == 0)
                                    {
                                        task_parameters.m_num_requested_start_frames--;
                                    }

                                    if ((drs_result.GetResult() == Constants.eDaliResult.BACKWARD) || (drs_result.GetResult() == Constants.eDaliResult.BACKWARD_IMPULSE_ERROR))
                                    {
                                        uint frame_response = 0;
                                        drs_result.bf.GetData("Frame", ref frame_response);
                                        loop_break_answer_found = ((frame_response & task_parameters.m_break_mask) == (task_parameters.m_break_answer & task_parameters.m_break_mask));
                                    }

                                    if (loop_break_answer_found)
                                    {
                                        AbortAnySessions();

                                        // As in RECEIVE_LOOP_BREAK, a match aborts sessions and
                                        // forces the collection to end on this result.
                                        task_parameters.m_num_requested_frames = 1;
                                    }
                                    task_parameters.m_num_requested_frames--;

                                    if (task_parameters.m_num_requested_frames <= 0)
                                    {
                                        int result_index = task_parameters.m_dali_result.command_results.Count;
                                        if (result_index > 0)
                                        {
                                            task_parameters.m_dali_result.relevant_result = task_parameters.m_dali_result.command_results[result_index - 1];
                                        }
                                        loop_break_answer_found = true;
                                    }
                                }
                                else
                                {
                                    if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_loop_delay_in_ms + task_parameters.m_task_timeout)
                                    {
                                        state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_parameters.m_wake_up_event.Set();
                                        task = false;
                                    }
                                }
                            }
                            else
                            {
                                if (!loop_break_answer_found)
                                {
                                    // Still in the start phase: the plain task timeout applies
                                    // between start frames.
                                    if (task_parameters.m_num_requested_start_frames > 0)
                                    {
                                        if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_task_timeout)
                                        {
                                            task_parameters.m_dali_result.relevant_result = new Constants.sDaliResult(Constants.eDaliResult.TIMEOUT, 0);
                                            task_parameters.m_dali_result.command_results.Add(task_parameters.m_dali_result.relevant_result);
                                            state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                            task_parameters.m_wake_up_event.Set();
                                            task = false;
                                        }
                                    }
                                    else if (task_parameters.m_num_requested_start_frames == 0)
                                    {
                                        // Waiting for the first polled answer: the allowance is
                                        // the wait-before-polling time plus the task timeout. With
                                        // 1000 and 50, the task times out once the delta exceeds
                                        // 1050.
                                        if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_wait_before_polling_in_ms + task_parameters.m_task_timeout)
                                        {
                                            task_parameters.m_dali_result.relevant_result = new Constants.sDaliResult(Constants.eDaliResult.TIMEOUT, 0);
                                            task_parameters.m_dali_result.command_results.Add(task_parameters.m_dali_result.relevant_result);
                                            state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                            task_parameters.m_wake_up_event.Set();
                                            task = false;
                                        }
                                    }
                                    else if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_loop_delay_in_ms + task_parameters.m_task_timeout)
                                    {
                                        task_parameters.m_dali_result.relevant_result = new Constants.sDaliResult(Constants.eDaliResult.TIMEOUT, 0);
                                        task_parameters.m_dali_result.command_results.Add(task_parameters.m_dali_result.relevant_result);
                                        state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_parameters.m_wake_up_event.Set();
                                        task = false;
                                    }
                                }
                                else
                                {
                                    // Answer found or frames used up: the task ends once nothing
                                    // has arrived for loop delay plus timeout, without adding a
                                    // TIMEOUT result.
                                    if (cTime.GetDelta(cTime.eDeltaFormat.HUNDRED_MICROSECONDS, task_parameters.m_task_start_time) > task_parameters.m_loop_delay_in_ms + task_parameters.m_task_timeout)
                                    {
                                        state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                                        task_parameters.m_wake_up_event.Set();
                                        task = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        }
                        break;
                    default:
                        // Unknown state: drop the task and return to CHECK_FOR_NEW_TASK.
                        task = false;
                        state = eWrapperReceiveStates.CHECK_FOR_NEW_TASK;
                        break;
                }

                // The 1 ms pause is skipped when stopping, so Join returns sooner.
                if (m_testsequence_receive_thread_active)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_WAIT);
                }
            }
        }

        /// <summary>
        /// Tiered wait driven by a counter. Each entry is [countdown, wait]; the counter is reduced
        /// by each tier's countdown until it falls inside a tier, whose wait is then used. With
        /// {[3,10],[5,100]}: counters 0 to 2 wait 10, 3 to 7 wait 100, and 8 or more returns false
        /// without waiting.
        /// </summary>
        public bool Wait(List<int[]> time_list, string time_name, int wait_counter, bool create_message)
        {
            if ((time_list != null) && (time_list.Count > 0))
            {
                for (int i = 0; i < time_list.Count; i++)
                {
                    // Each entry must hold at least two elements; index 0 is the tier length and
                    // index 1 the wait passed to Wait.
                    int level_countdown = time_list[i][0];
                    int level_wait = time_list[i][1];

                    if (wait_counter < level_countdown)
                    {
                        if (create_message)
                        {
                            Wait(level_wait, time_name);
                        }
                        else
                        {
                            // With create_message false this calls the silent overload, which adds
                            // no step messages.
                            Wait(level_wait, create_message);
                        }
                        return true;
                    }
                    else if (i + 1 == time_list.Count)
                    {

                        return false;
                    }

                    // Moves the counter into the next tier's range.
                    wait_counter -= level_countdown;
                }
            }
            return false;
        }

        public void Wait(int time, string time_name)
        {
            Wait(time, time_name, null, 0);
        }

        public void Wait(int time, string time_name, int? format, int offset)
        {
            // The step message is written even when the sleep below is skipped; MessageEventStep
            // itself also needs a current test, so without one neither happens.
            MessageEventStep("wait " + cMessageEvents.GetTime(time, format) + time_name, false);
            if (DLLDataExchange.cTestparameters.m_current_test != null)
            {
                // The offset is applied before the wait is split into chunks, and the sum is
                // passed through cNumbers.Clip with int.MaxValue and 0.
                time += offset;
                cNumbers.Clip(ref time, int.MaxValue, 0);

                // Remainder first, then whole intervals: 2500 sleeps 500, then up to two 1000-ms
                // chunks. The abort flag is checked before each chunk, so an abort is seen within
                // about one interval.
                Thread.Sleep(time % INTERVAL_CHECK);
                int loops = time / INTERVAL_CHECK;

                for (int i = 0; i < loops; i++)
                {
                    if (DLLDataExchange.cTestparameters.m_current_test.test_aborted)
                    {
                        break;
                    }
                    Thread.Sleep(INTERVAL_CHECK);
                }
            }
            // The step is always reported as passed, even when an abort cut the wait short.
            MessageEventStepResult(true);
        }

        public void Wait(int time)
        {
            Wait(time, "", null, 0);
        }

        public void Wait(int time, int offset)
        {
            Wait(time, "", null, offset);
        }

        public void Wait(int time, int? format)
        {
            Wait(time, "", format, 0);
        }

        public void Wait(int time, int? format, int offset)
        {
            Wait(time, "", format, offset);
        }

        public void Wait(int time, bool create_message)
        {
            if (create_message)
            {
                Wait(time);
            }
            else
            {
                // Silent variant: same chunked, abortable sleep with no offset and no clipping,
                // and no sleep at all without a current test.
                if (DLLDataExchange.cTestparameters.m_current_test != null)
                {
                    Thread.Sleep(time % INTERVAL_CHECK);
                    int loops = time / INTERVAL_CHECK;

                    for (int i = 0; i < loops; i++)
                    {
                        if (DLLDataExchange.cTestparameters.m_current_test.test_aborted)
                        {
                            break;
                        }
                        Thread.Sleep(INTERVAL_CHECK);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a step in the stream: increments the global step id and adds a SEQUENCE_START
        /// element. MessageEventStepResult and MessageEventStepEvaluate reuse that id, so they
        /// refer to the step opened by the latest call here.
        /// </summary>
        public void MessageEventStep(string step_message, bool add_time)
        {
            // All four conditions must hold: no suppression, a stream, a handler and a current
            // test. Otherwise the call does nothing and the step id is not advanced.
            if ((m_suppress_messages == 0) && (m_sequencestream != null) && (m_com_handler != null) && (DLLDataExchange.cTestparameters.m_current_test != null))
            {
                object[] callback_parameters;

                // Lock order is current test, then stream, as in the other two message methods;
                // keeping that order avoids lock-order inversions between them.
                lock (DLLDataExchange.cTestparameters.m_current_test)
                {
                    DLLDataExchange.cTestparameters.m_current_step_id++;

                    lock (m_sequencestream)
                    {
                        ulong timestamp = m_com_handler.GetCurrentTimestamp();

                        List<TimeElement.sData> datalist = new List<TimeElement.sData>();
                        if (add_time)
                        {
                            // With add_time the handler's printed timestamp is appended in
                            // parentheses on a new line below the step text.
                            datalist.Add(new TimeElement.sData("Name", step_message + "\r\n(" + m_com_handler.PrintTime(timestamp) + ")"));
                        }
                        else
                        {
                            datalist.Add(new TimeElement.sData("Name", step_message));
                        }
                        datalist.Add(new TimeElement.sData("TestID", DLLDataExchange.cTestparameters.m_current_test_id));
                        datalist.Add(new TimeElement.sData("StepID", DLLDataExchange.cTestparameters.m_current_step_id));
                        m_sequencestream.AddElement(timestamp, Tag.Defines.eSequenceEventTag.SEQUENCE_START, Tag.Defines.eCreator.APP, datalist);
                        // Callback parameters are read under the stream lock so they match the
                        // element just added.
                        callback_parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                    }
                }
                // The callback runs after both locks are released, so it may call back into this
                // class.
                if (m_message_callback != null)
                {
                    m_message_callback(callback_parameters);
                }
            }
        }

        public void MessageEventStepResult(bool passed)
        {
            if ((m_suppress_messages == 0) && (m_sequencestream != null) && (m_com_handler != null) && (DLLDataExchange.cTestparameters.m_current_test != null))
            {
                object[] callback_parameters;

                // Same step id as the last MessageEventStep, read under the test lock; the step id
                // is not advanced here.
                lock (DLLDataExchange.cTestparameters.m_current_test)
                {
                    List<TimeElement.sData> datalist = new List<TimeElement.sData>();
                    datalist.Add(new TimeElement.sData("TestID", DLLDataExchange.cTestparameters.m_current_test_id));
                    datalist.Add(new TimeElement.sData("StepID", DLLDataExchange.cTestparameters.m_current_step_id));

                    if (passed)
                    {
                        datalist.Add(new TimeElement.sData("Result", cEnum.GetValue(eStepResult.PASSED)));
                    }
                    else
                    {
                        datalist.Add(new TimeElement.sData("Result", cEnum.GetValue(eStepResult.FAILED)));
                    }

                    lock (m_sequencestream)
                    {
                        ulong timestamp = m_com_handler.GetCurrentTimestamp();
                        // SEQUENCE_END closes the step with its PASSED or FAILED result.
                        m_sequencestream.AddElement(timestamp, Tag.Defines.eSequenceEventTag.SEQUENCE_END, Tag.Defines.eCreator.APP, datalist);
                        callback_parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                    }
                }
                if (m_message_callback != null)
                {
                    m_message_callback(callback_parameters);
                }
            }
        }

        /// <summary>
        /// Adds a SEQUENCE_EVALUATION element carrying result, summary, expected value and comment
        /// for the current step, and on failure hands the comment and sequence name to ErrorBreak.
        /// </summary>
        public void MessageEventStepEvaluate(bool passed, string summary, string summary_comment, string expected)
        {
            if ((m_suppress_messages == 0) && (m_sequencestream != null) && (m_com_handler != null) && (DLLDataExchange.cTestparameters.m_current_test != null))
            {
                object[] callback_parameters;

                lock (DLLDataExchange.cTestparameters.m_current_test)
                {
                    List<TimeElement.sData> datalist = new List<TimeElement.sData>();
                    datalist.Add(new TimeElement.sData("TestID", DLLDataExchange.cTestparameters.m_current_test_id));
                    datalist.Add(new TimeElement.sData("StepID", DLLDataExchange.cTestparameters.m_current_step_id));


                    if (passed)
                    {
                        datalist.Add(new TimeElement.sData("Result", cEnum.GetValue(eStepResult.PASSED)));
                    }
                    else
                    {
                        datalist.Add(new TimeElement.sData("Result", cEnum.GetValue(eStepResult.FAILED)));
                    }

                    // Empty or null texts become "-" so every field carries a visible value; the
                    // comment passed to ErrorBreak is the substituted one.
                    if ((summary == "") || (summary == null))
                    {
                        summary = "-";
                    }
                    datalist.Add(new TimeElement.sData("Summary", summary));

                    if ((expected == "") || (expected == null))
                    {
                        expected = "-";
                    }
                    datalist.Add(new TimeElement.sData("Expected", expected));

                    if ((summary_comment == "") || (summary_comment == null))
                    {
                        summary_comment = "-";
                    }
                    datalist.Add(new TimeElement.sData("Comment", summary_comment));

                    lock (m_sequencestream)
                    {
                        ulong timestamp = m_com_handler.GetCurrentTimestamp();
                        m_sequencestream.AddElement(timestamp, Tag.Defines.eSequenceEventTag.SEQUENCE_EVALUATION, Tag.Defines.eCreator.APP, datalist);
                        callback_parameters = m_com_handler.GetCallbackParameters(m_sequencestream);
                    }
                }
                if (m_message_callback != null)
                {
                    m_message_callback(callback_parameters);
                }

                // ErrorBreak runs after the callback and outside the locks. It is reached only
                // when the message conditions above held, so a failed evaluation while messages
                // are suppressed does not call it.
                if (!passed)
                {
                    ErrorBreak(summary_comment, DLLDataExchange.cTestparameters.m_current_test.m_sequence.GetNameWithPart());
                }
            }
        }
    }
}
