/*
 * Routes traffic between the bench applications and the device frameworks (Probit, Probit
 * secondary, light and colour measurement). Incoming answers, updates and special events become
 * time-stamped elements on six time streams and are passed to every registered application through
 * cApplicationInfo.DoCallback. Outgoing API calls are queued as application sessions and sent by a
 * background thread. The receive side keeps a bench clock in m_current_timestamp that only moves
 * forward and writes an index element each time it passes another 60,000,000-tick boundary. The
 * transmit side has eight session queues and four per-channel state machines; the answer handlers
 * match replies by 16-bit frame id under m_transmit_lock, which is always taken before
 * m_session_list. The constructor already starts the transmit thread, but Init registers the
 * receive handlers and resets clock, queues and receive state, so it must run before events are
 * expected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using SupportLibrary.Time;
using SupportLibrary.Enum;
using SupportLibrary.Numbers;
using SupportLibrary.List;
using SupportLibrary.Threading;

using ProbitConstants.Probit;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;

using ProbitAPI.Global;
using static ProbitAPI.Global.Defines;
using ProbitAPI.Communication;

using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitBench.CommunicationHandler.DALIFrameDetection3;
using ProbitBench.CommunicationHandler.DRS;
using ProbitBench.ProbitFramework;
using ProbitBench.SimulatorFramework;
using ProbitBench.WrapperFramework;
using ProbitBench.FalconFramework;

using MeasurementAPI.Global.Defines;
using MeasurementAPI.GigahertzOptik;
using MeasurementAPI.Extech;
using ProbitBench.MeasurementFramework;

namespace ProbitBench.CommunicationHandler
{
    /// <summary>
    /// Owns the application registry, the six time streams, the receive state for both Probit
    /// devices and the whole transmit machinery; most public calls and all framework callbacks meet
    /// on shared fields guarded by the lock objects declared below.
    /// </summary>
    class cCommunicationHandler
    {
        /// <summary>
        /// Registry of bench applications; every callback dispatch below iterates its
        /// m_application_list, and the session methods look up cApplicationInfo entries by id
        /// through it.
        /// </summary>
        protected cApplicationHandler m_application_handler;

        /// <summary>
        /// Stream keys passed to AddStream in the constructor and to GetStream everywhere else. The
        /// timing stream gets level changes and push-pull value changes.
        /// </summary>
        private const int TIMING_STREAM_ID = 0;
        /// <summary>
        /// Target of all DALI frame elements, both from single FRAME_RECEIVED updates and from
        /// cDALIFrameDetection3, which is bound to this stream at construction.
        /// </summary>
        private const int DALI_EVENT_STREAM_ID = 1;
        /// <summary>
        /// Session stream: an element is written whenever the 16-bit app/sub id of an update
        /// differs from the last one seen, and FindApplicationID reads it back to map a time to an
        /// application.
        /// </summary>
        private const int SESSION_EVENT_STREAM_ID = 3;
        /// <summary>
        /// Triggered stream: every API call sent by SendCommand and every answer handled by the
        /// answer handlers is logged here.
        /// </summary>
        private const int TRIGGERED_EVENT_STREAM_ID = 4;
        /// <summary>
        /// Special stream: failures, timeouts, execution-denied frames, lost packets and debug data
        /// from the special handlers.
        /// </summary>
        private const int SPECIAL_EVENT_STREAM_ID = 5;
        /// <summary>
        /// Time-event stream, filled only by the TIME_EVENT branch of ProbitUpdateReceiveEvent.
        /// </summary>
        private const int TIME_EVENT_STREAM_ID = 9;

        /// <summary>
        /// Receive-side state kept per Probit device; the handler holds one for the primary and one
        /// for the secondary device, and GetFrameReceivedResultData takes it by ref so the same
        /// decoding works for either.
        /// </summary>
        protected class cComHandlerProbitReceiveState
        {
            /// <summary>
            /// Guards m_device_is_ready_for_transmit and the Reset of the wake-up event so a reader
            /// never sees the flag mid-update by a status frame.
            /// </summary>
            public object m_is_ready_lock;
            /// <summary>
            /// True after Init; status frames set it false for a non-zero session id or a pause bit
            /// and true for id 0 or a mark bit.
            /// </summary>
            public bool m_device_is_ready_for_transmit;
            /// <summary>
            /// AutoResetEvent set when a status frame carries the mark bit;
            /// WakeUpAfterNext...ReadyForTransmit resets and waits on it.
            /// </summary>
            public AutoResetEvent m_is_ready_wake_up_event ;

            /// <summary>
            /// Last 16-bit app/sub id seen in an update; a session element and
            /// PROBIT_SESSION_CHANGE callback are produced when the next id differs from it.
            /// </summary>
            public ushort m_last_id;
            /// <summary>
            /// Level of the last timing entry written to the timing stream; null means no reference
            /// level, so the next entry is written with "Sync" data, as after an overflow.
            /// </summary>
            public bool? m_last_level;
            /// <summary>
            /// Mode bit of the previous timing entry; a same-level entry whose mode differs from
            /// this value is recorded as an OVERFLOW element.
            /// </summary>
            public bool m_last_is_overflow;

            /// <summary>
            /// Edge time at which the last NORMAL or TIMEOUT frame began; reported as "Receive
            /// begin time" in later frame elements.
            /// </summary>
            public ulong? m_last_receive_begin_time;
            /// <summary>
            /// Reference edge time of the last NORMAL or ERROR frame, used as the end of the
            /// previous frame when computing "Idle time before begin".
            /// </summary>
            public ulong? m_last_receive_end_last_edge_time;
            /// <summary>
            /// Event and edge time of the last TIMEOUT frame, attached to a following ERROR frame
            /// as bit time violation times.
            /// </summary>
            public ulong? m_last_bit_time_violation_event_time;
            public ulong? m_last_bit_time_violation_edge_time;

            /// <summary>
            /// When true, the aggregated and single-frame update branches still write stream
            /// elements but skip the session-change and DALI frame callbacks.
            /// </summary>
            public bool m_mute_update_communication;

            /// <summary>
            /// Full reset used by InitReceive: unlike Clear it allocates a new lock object and a
            /// new wake-up event and marks the device ready for transmit. The mute flag is left as
            /// it is.
            /// </summary>
            public void Init()
            {
                // A new lock instance replaces the previous one, so any code still locking the old
                // object is no longer serialised with code that uses the new one.
                m_is_ready_lock = new object();
                m_device_is_ready_for_transmit = true;
                m_is_ready_wake_up_event = new AutoResetEvent(false);

                m_last_id = 0;
                m_last_level = null;
                m_last_is_overflow = false;
                m_last_receive_begin_time = null;
                m_last_receive_end_last_edge_time = null;
                m_last_bit_time_violation_event_time = null;
                m_last_bit_time_violation_edge_time = null;
            }

            /// <summary>
            /// Forgets only the frame and level history; the ready flag, its lock and event, and
            /// the mute flag survive, so a Clear does not disturb a thread waiting in
            /// WakeUpAfterNext...ReadyForTransmit.
            /// </summary>
            public void Clear()
            {
                m_last_id = 0;
                m_last_level = null;
                m_last_is_overflow = false;
                m_last_receive_begin_time = null;
                m_last_receive_end_last_edge_time = null;
                m_last_bit_time_violation_event_time = null;
                m_last_bit_time_violation_edge_time = null;
            }
        }

        /// <summary>
        /// Receive state passed to GetFrameReceivedResultData and updated by
        /// ProbitUpdateReceiveEvent and ProbitUpdateReceiveEvent_ProbitSite.
        /// </summary>
        protected cComHandlerProbitReceiveState m_com_handler_probit_receive_state = new cComHandlerProbitReceiveState();
        /// <summary>
        /// Secondary device state; it is initialised and cleared with the primary one and read by
        /// the secondary ready-for-transmit methods.
        /// </summary>
        protected cComHandlerProbitReceiveState m_com_handler_probit_secondary_receive_state = new cComHandlerProbitReceiveState();

        /// <summary>
        /// Guards m_current_timestamp and the next-index fields in CreateIndex so the clock can be
        /// read from callback threads and the transmit thread alike.
        /// </summary>
        protected object m_timestamp_lock = new object();
        /// <summary>
        /// Serialises update callbacks against each other and against InitReceive and ClearReceive,
        /// which reset the receive state this lock protects.
        /// </summary>
        protected object m_update_receive_event_lock = new object();
        /// <summary>
        /// Shared by all four answer handlers, so only one answer from any device is matched
        /// against the transmit state at a time.
        /// </summary>
        protected object m_answer_receive_event_lock = new object();
        /// <summary>
        /// Shared by all four special handlers.
        /// </summary>
        protected object m_special_receive_event_lock = new object();
        /// <summary>
        /// Owner of all six streams; public so other bench parts can read and write them directly.
        /// </summary>
        public cTimeStreamHandler m_timestream_handler;
        public cDRS m_drs;
        /// <summary>
        /// Bench clock in the same units PrintTime formats; it is only raised, never lowered, and
        /// Init resets it to 0.
        /// </summary>
        protected ulong m_current_timestamp;
        /// <summary>
        /// False until CreateIndex first computes the next boundary; Init and GoOnline clear it so
        /// the boundary is recomputed from the clock at that moment.
        /// </summary>
        private bool m_next_index_creation_timestamp_valid;
        private ulong m_next_index_creation_timestamp;

        /// <summary>
        /// Baseline command count captured by InitPercentageForLoading;
        /// GetPercentageStatusForLoading measures progress against it.
        /// </summary>
        private int m_initial_loading_requests;
        /// <summary>
        /// Chooses which count the loading progress uses: the transmit thread's open calls or the
        /// frameworks' pending commands.
        /// </summary>
        private bool m_open_call_mode;

        /// <summary>
        /// Turns the level/duration sequence from aggregated status frames into DALI frame elements
        /// on the DALI event stream and returns how many it added.
        /// </summary>
        private cDALIFrameDetection3 m_dali_detection3;

        /// <summary>
        /// Construction order matters: the streams exist before cDRS and the DALI detector are
        /// built, and the detector is handed the DALI stream. The transmit thread starts here,
        /// before Init, and only then are the framework handlers registered.
        /// </summary>
        public cCommunicationHandler()
        {
            // A command-line switch turns off the full harmonizer of cDataXMLConverter for the
            // whole process.
            if (cCommandLine.m_xml_disable_full_harmonizer)
            {
                cDataXMLConverter.m_use_full_harmonizer = false;
            }

            m_application_handler = new cApplicationHandler();

            m_timestream_handler = new cTimeStreamHandler();
            m_timestream_handler.AddStream(TIMING_STREAM_ID);
            m_timestream_handler.AddStream(DALI_EVENT_STREAM_ID);
            m_timestream_handler.AddStream(SESSION_EVENT_STREAM_ID);
            m_timestream_handler.AddStream(TRIGGERED_EVENT_STREAM_ID);
            m_timestream_handler.AddStream(SPECIAL_EVENT_STREAM_ID);
            m_timestream_handler.AddStream(TIME_EVENT_STREAM_ID);
            // Empties the freshly added streams so the handler starts with no elements.
            m_timestream_handler.Clear();

            // cDRS receives this handler, so it can reach the public streams and methods from its
            // side.
            m_drs = new cDRS(this);

            // The only call with create_thread true, so the transmit thread is started exactly
            // once per instance, here.
            InitTransmission(true);

            m_dali_detection3 = new cDALIFrameDetection3(eCreator.PROBITBENCH, m_timestream_handler.GetStream(DALI_EVENT_STREAM_ID));

            InitReceive();
        }

        /// <summary>
        /// Brings the whole handler up. Each step is combined with &amp;=, which still evaluates
        /// its right side after a failure, so every subsystem is initialised and the result is
        /// false if any step failed.
        /// </summary>
        public bool Init()
        {
            bool ret_state = true;

            ret_state &= m_application_handler.Init();

            // Restarts the bench clock at 0 and forces CreateIndex to recompute its first minute
            // boundary from that value.
            m_current_timestamp = 0;
            m_next_index_creation_timestamp_valid = false;

            // Without a thread argument this only resets queues and channel state: queued or
            // running sessions finish with FINISHED_UNKNOWN_ERROR and their waiters are woken.
            ret_state &= InitTransmission();
            ret_state &= InitReceive();

            // Clears receive history, the DALI detector and all stream contents after the clock
            // reset, so old elements do not sit ahead of the restarted timestamps.
            Clear();

            ret_state &= m_drs.Init();
            // Registers the three Probit handlers; GoOnline and ReinitAPIOnly pass the same
            // handlers with false as the first argument.
            ret_state &= cProbitFramework.Init(true, ProbitUpdateReceiveEvent, ProbitAnswerReceiveEvent, ProbitSpecialReceiveEvent);

            ret_state &= cProbitSecondaryFramework.Init(true, ProbitSecondaryUpdateReceiveEvent, ProbitSecondaryAnswerReceiveEvent, ProbitSecondarySpecialReceiveEvent);

            // One framework serves both the light and the colour device, so it receives all four
            // measurement handlers at once.
            ret_state &= cMeasurementFramework.Init(true, LightMeasurementAnswerReceiveEvent, LightMeasurementSpecialReceiveEvent, ColourMeasurementAnswerReceiveEvent, ColourMeasurementSpecialReceiveEvent);

            ret_state &= cSimulatorFramework.Init(true);

            ret_state &= cWrapperFramework.Init(true);

            // m_falcon_found is only set when the Falcon assembly loads, and Falcon_Init only
            // affects the result in that case.
            cGlobalApplication.m_falcon_found = false;
            if (cFalconFramework.Falcon_LoadAssembly())
            {
                cGlobalApplication.m_falcon_found = true;

                ret_state &= cFalconFramework.Falcon_Init(true, cGlobalApplication.GetCurrentProfileConfigFile(cGlobalApplication.FALCON_CONFIG_FILE), cGlobalApplication.GetCurrentProfileConfigFile(cGlobalApplication.FALCON_LICENSE_FILE));
            }

            return ret_state;
        }

        /// <summary>
        /// Tears down in reverse dependency order: frameworks first, then DRS, receive state,
        /// transmission and applications. The non-short-circuit &amp; calls every step even after a
        /// failure.
        /// </summary>
        public bool Uninit()
        {
            bool ret_state = true;

            // UninitTransmission finishes any pending sessions with FINISHED_UNKNOWN_ERROR and
            // wakes their callers, but the transmit thread itself keeps running.
            return ret_state & cProbitFramework.Uninit(true) &
                               cProbitSecondaryFramework.Uninit(true) &
                               cMeasurementFramework.Uninit(true) &
                               cSimulatorFramework.Uninit(true) &
                               cWrapperFramework.Uninit(true) &
                               cFalconFramework.Falcon_Uninit(true) &
                               m_drs.Uninit() &
                               UninitReceive() &
                               UninitTransmission() &
                               m_application_handler.Uninit();
        }

        /// <summary>
        /// Re-registers only the chosen framework APIs, passing false as the first argument as
        /// GoOnline does; clock, streams, queues and receive state are left untouched.
        /// </summary>
        public bool ReinitAPIOnly(bool probit_api, bool probit_secondary_api, bool light_api, bool colour_api)
        {
            bool ret_state = true;

            if (probit_api)
            {
                ret_state &= cProbitFramework.Init(false, ProbitUpdateReceiveEvent, ProbitAnswerReceiveEvent, ProbitSpecialReceiveEvent);
            }

            if (probit_secondary_api)
            {
                ret_state &= cProbitSecondaryFramework.Init(false, ProbitSecondaryUpdateReceiveEvent, ProbitSecondaryAnswerReceiveEvent, ProbitSecondarySpecialReceiveEvent);
            }

            // Light and colour share cMeasurementFramework, so asking for either one reinitialises
            // both.
            if (light_api || colour_api)
            {
                ret_state &= cMeasurementFramework.Init(false, LightMeasurementAnswerReceiveEvent, LightMeasurementSpecialReceiveEvent, ColourMeasurementAnswerReceiveEvent, ColourMeasurementSpecialReceiveEvent);
            }

            return ret_state;
        }

        //Application
        public bool AddApplication(byte id, params cApplicationInfo.sAppCallback[] callback_array)
        {
            // Returns false without touching anything when the registry is absent; otherwise the
            // registry decides, e.g. on a duplicate id.
            return m_application_handler != null && m_application_handler.AddApplication(id, callback_array);
        }

        public bool RemoveApplication(byte id)
        {
            return m_application_handler != null && m_application_handler.RemoveApplication(id);
        }

        /// <summary>
        /// Clears receive history, the DALI detector and all six streams; the bench clock and the
        /// transmit queues are not reset.
        /// </summary>
        public void Clear()
        {
            ClearReceive();

            m_timestream_handler.Clear();
        }

        /// <summary>
        /// Disconnects all device APIs and ends pending and running sessions with
        /// FINISHED_UNKNOWN_ERROR. The non-short-circuit &amp; runs every step, and the result is
        /// false if any of them reports false.
        /// </summary>
        public bool GoOffline()
        {
            bool ret_state = true;

            return ret_state & m_drs.GoOffline() & UninitTransmission() & UninitReceive() & cProbitFramework.Uninit(false) & cProbitSecondaryFramework.Uninit(false) & cMeasurementFramework.Uninit(false) & cSimulatorFramework.Uninit(false) & cWrapperFramework.Uninit(false) & m_drs.GoOffline();
        }

        /// <summary>
        /// Reconnects the frameworks and resets transmission and receive state; the bench clock
        /// keeps its value, but the next index boundary is recomputed from it.
        /// </summary>
        public bool GoOnline()
        {
            bool ret_state = true;

            // Clearing the flag makes CreateIndex pick the first minute boundary after the current
            // clock, not a stale one from before going offline.
            m_next_index_creation_timestamp_valid = false;

            return ret_state &
                   cProbitFramework.Init(false, ProbitUpdateReceiveEvent, ProbitAnswerReceiveEvent, ProbitSpecialReceiveEvent) &
                   cProbitSecondaryFramework.Init(false, ProbitSecondaryUpdateReceiveEvent, ProbitSecondaryAnswerReceiveEvent, ProbitSecondarySpecialReceiveEvent) &
                   cMeasurementFramework.Init(false, LightMeasurementAnswerReceiveEvent, LightMeasurementSpecialReceiveEvent, ColourMeasurementAnswerReceiveEvent, ColourMeasurementSpecialReceiveEvent) &
                   cSimulatorFramework.Init(false) &
                   cWrapperFramework.Init(false) &
                   InitTransmission() & InitReceive() & m_drs.GoOnline();
        }

        /// <summary>
        /// While a block is active, SendNextFunction does not wait for answers and sends the next
        /// function in the same pass.
        /// </summary>
        protected bool IsBlockActive()
        {
            return cProbitFramework.Probit_IsBlockActive();
        }

        //Loading
        public int GetNumberOfCommands()
        {
            // Total outstanding work: calls counted by the transmit thread plus commands still
            // pending inside the framework APIs.
            return GetNumberOfOpenCalls() + GetNumberOfClosedCalls();
        }

        /// <summary>
        /// Value recomputed by the transmit thread on every pass, so it can lag a newly queued
        /// session by up to one pass.
        /// </summary>
        public int GetNumberOfOpenCalls()
        {
            return m_open_calls;
        }

        /// <summary>
        /// Counts commands held by the four framework APIs, not the session queues; the local
        /// variable is only an accumulator.
        /// </summary>
        public int GetNumberOfClosedCalls()
        {
            int open_calls = 0;

            open_calls += cProbitFramework.Probit_GetNumberOfCommands();
            open_calls += cProbitSecondaryFramework.Probit_GetNumberOfCommands();
            open_calls += cMeasurementFramework.LightMeasurement_GetNumberOfCommands();
            open_calls += cMeasurementFramework.ColourMeasurement_GetNumberOfCommands();

            return open_calls;
        }

        /// <summary>
        /// Delegates to the stream handler; capacity is filled through the ref argument, and the
        /// return value is the number of elements in use.
        /// </summary>
        public int GetNumberOfElements(int stream_id, ref int capacity)
        {
            return m_timestream_handler.GetStreamUsage(stream_id, ref capacity);
        }

        /// <summary>
        /// Reads the flag under the same lock that status frames use to change it.
        /// </summary>
        public bool IsProbitDeviceReadyForTransmit()
        {
            lock (m_com_handler_probit_receive_state.m_is_ready_lock)
            {
                return m_com_handler_probit_receive_state.m_device_is_ready_for_transmit;
            }
        }

        /// <summary>
        /// Waits for the next mark bit, not an earlier one: the Reset discards a Set that happened
        /// before this call, and WaitOne returns false if no status frame with the mark bit arrives
        /// within timeout_in_ms.
        /// </summary>
        public bool WakeUpAfterNextProbitReadyForTransmit(int timeout_in_ms)
        {
            lock (m_com_handler_probit_receive_state.m_is_ready_lock)
            {
                m_com_handler_probit_receive_state.m_is_ready_wake_up_event.Reset();
            }

            return m_com_handler_probit_receive_state.m_is_ready_wake_up_event.WaitOne(timeout_in_ms);
        }

        /// <summary>
        /// Same ready check as the primary device, on the secondary device's state.
        /// </summary>
        public bool IsProbitSecondaryDeviceReadyForTransmit()
        {
            lock (m_com_handler_probit_secondary_receive_state.m_is_ready_lock)
            {
                return m_com_handler_probit_secondary_receive_state.m_device_is_ready_for_transmit;
            }
        }

        /// <summary>
        /// Same reset-then-wait pattern as WakeUpAfterNextProbitReadyForTransmit, on the secondary
        /// device's event.
        /// </summary>
        public bool WakeUpAfterNextProbitSecondaryReadyForTransmit(int timeout_in_ms)
        {
            lock (m_com_handler_probit_secondary_receive_state.m_is_ready_lock)
            {
                m_com_handler_probit_secondary_receive_state.m_is_ready_wake_up_event.Reset();
            }

            return m_com_handler_probit_secondary_receive_state.m_is_ready_wake_up_event.WaitOne(timeout_in_ms);
        }

        //Timestamp
        public ulong GetCurrentTimestamp()
        {
            // Locked read, since the update handler and the transmit thread both read and move the
            // clock from different threads.
            lock (m_timestamp_lock)
            {
                return m_current_timestamp;
            }
        }

        /// <summary>
        /// Advances the clock by a timing duration and returns the new value in the same locked
        /// step, so the caller stamps its next element with exactly that value.
        /// </summary>
        private ulong AddToCurrentTimestamp(ulong duration)
        {
            lock (m_timestamp_lock)
            {
                m_current_timestamp += duration;
                return m_current_timestamp;
            }
        }

        /// <summary>
        /// Raises the clock to the given time but never lowers it. With the clock at 500, a call
        /// with 300 returns 500 and one with 800 returns 800, so streams stamped with it stay
        /// monotonic.
        /// </summary>
        private ulong SetCurrentTimestamp(ulong timestamp)
        {
            lock (m_timestamp_lock)
            {
                if (m_current_timestamp < timestamp)
                {
                    m_current_timestamp = timestamp;
                }
                return m_current_timestamp;
            }
        }

        /// <summary>
        /// Writes at most one index element per call, each time the clock has passed the next
        /// 60,000,000-tick boundary, and returns whether it wrote one. It is called after every
        /// clock change in the update handler.
        /// </summary>
        private bool CreateIndex()
        {
            bool ret_state = false;

            lock (m_timestamp_lock)
            {
                if (!m_next_index_creation_timestamp_valid)
                {
                    // Rounds up to the next boundary strictly above the current clock. For
                    // example, 90,000,000 / 60,000,000 = 1, plus 1 = 2, times 60,000,000 gives
                    // 120,000,000; a clock of exactly 60,000,000 also gives 120,000,000.
                    m_next_index_creation_timestamp = (m_current_timestamp / (1000 * 1000 * 60) + 1) * (1000 * 1000 * 60);
                    m_next_index_creation_timestamp_valid = true;
                }

                // If the clock jumps over several boundaries, e.g. to 250,000,000 with the
                // boundary at 120,000,000, this call writes only 120,000,000 and later calls write
                // 180,000,000 and 240,000,000 one at a time.
                if (m_current_timestamp >= m_next_index_creation_timestamp)
                {
                    ret_state = true;
                }
            }

            if (m_timestream_handler != null && ret_state)
            {
                // The index element carries the boundary time, not the current clock, so index
                // entries land on exact multiples of 60,000,000.
                m_timestream_handler.WriteIndexElement(m_next_index_creation_timestamp);
                m_next_index_creation_timestamp += (1000 * 1000 * 60);
            }

            return ret_state;
        }

        //Time
        public string PrintTime(ulong t)
        {
            // Splits t, taken as microseconds, into hours, minutes, seconds, milliseconds and
            // microseconds by successive division and remainder. For example, 3,723,004,005 gives
            // h=1, m=2, s=3, ms=4, us=5, printed as "01:02:03.004::005".
            ulong h = t / 3600000000;
            t = t % 3600000000;

            ulong m = t / 60000000;
            t = t % 60000000;

            ulong s = t / 1000000;
            t = t % 1000000;

            ulong ms = t / 1000;
            t = t % 1000;

            ulong us = t;

            // Hours, minutes and seconds are zero-padded only to two digits; hours are not wrapped
            // at 24, so 100 hours prints as "100:".
            string h_str;
            if (h < 10)
            {
                h_str = "0" + h.ToString() + ":";
            }
            else
            {
                h_str = h.ToString() + ":";
            }

            string m_str;
            if (m < 10)
            {
                m_str = "0" + m.ToString() + ":";
            }
            else
            {
                m_str = m.ToString() + ":";
            }

            string s_str;
            if (s < 10)
            {
                s_str = "0" + s.ToString() + ".";
            }
            else
            {
                s_str = s.ToString() + ".";
            }

            // Milliseconds are padded to three digits, and a double colon separates them from the
            // microseconds; e.g. ms=7 gives "007::".
            string ms_str;
            if (ms < 10)
            {
                ms_str = "00" + ms.ToString() + "::";
            }
            else if (ms < 100)
            {
                ms_str = "0" + ms.ToString() + "::";
            }
            else
            {
                ms_str = ms.ToString() + "::";
            }

            // Microseconds are padded to three digits, so a value of 42 prints as "042".
            string us_str;
            if (us < 10)
            {
                us_str = "00" + us.ToString();
            }
            else if (us < 100)
            {
                us_str = "0" + us.ToString();
            }
            else
            {
                us_str = us.ToString();
            }

            return (h_str + m_str + s_str + ms_str + us_str);
        }

        /// <summary>
        /// Same format as PrintTime, but t is capped at limit_t, and leading fields that are zero
        /// in the limit are dropped. Every value printed against the same limit therefore has the
        /// same width. With a null limit, t itself is used as the limit.
        /// </summary>
        public string PrintTimeWithLimit(ulong t, ulong? limit_t, ref bool limit_exceeded)
        {
            limit_exceeded = false;

            // Without a limit, the field selection below is driven by t itself, and limit_exceeded
            // stays false.
            if (!limit_t.HasValue)
            {
                limit_t = t;
            }
            else if (t > limit_t)
            {
                // Over the limit, the limit is printed instead of t; e.g. t=7,000,000 with limit
                // 5,000,000 prints the limit's own fields and sets limit_exceeded.
                limit_exceeded = true;
                t = limit_t.Value;
            }

            bool print_h = true;
            bool print_m = true;
            bool print_s = true;
            bool print_ms = true;
            bool print_us = true;

            // Fields are dropped only as a leading run: minutes can be dropped only after hours,
            // seconds only after minutes, and so on. A limit of 5,000,000 keeps seconds,
            // milliseconds and microseconds, so t=2,500,100 prints "02.500::100".
            if (limit_t.Value / 3600000000 == 0)
            {
                print_h = false;
            }

            if (!print_h && limit_t.Value / 60000000 == 0)
            {
                print_m = false;
            }

            if (!print_m && limit_t.Value / 1000000 == 0)
            {
                print_s = false;
            }

            if (!print_s && limit_t.Value / 1000 == 0)
            {
                print_ms = false;
            }

            // With a limit of 0 every flag turns false and the result is an empty string.
            if (!print_ms && limit_t.Value == 0)
            {
                print_us = false;
            }

            ulong h = t / 3600000000;
            t = t % 3600000000;

            ulong m = t / 60000000;
            t = t % 60000000;

            ulong s = t / 1000000;
            t = t % 1000000;

            ulong ms = t / 1000;
            t = t % 1000;

            ulong us = t;

            string h_str = "";
            if (print_h)
            {
                if (h < 10)
                {
                    h_str = "0" + h.ToString() + ":";
                }
                else
                {
                    h_str = h.ToString() + ":";
                }
            }

            string m_str = "";
            if (print_m)
            {
                if (m < 10)
                {
                    m_str = "0" + m.ToString() + ":";
                }
                else
                {
                    m_str = m.ToString() + ":";
                }
            }

            string s_str = "";
            if (print_s)
            {
                if (s < 10)
                {
                    s_str = "0" + s.ToString() + ".";
                }
                else
                {
                    s_str = s.ToString() + ".";
                }
            }

            string ms_str = "";
            if (print_ms)
            {
                if (ms < 10)
                {
                    ms_str = "00" + ms.ToString() + "::";
                }
                else if (ms < 100)
                {
                    ms_str = "0" + ms.ToString() + "::";
                }
                else
                {
                    ms_str = ms.ToString() + "::";
                }
            }

            string us_str = "";
            if (print_us)
            {
                if (us < 10)
                {
                    us_str = "00" + us.ToString();
                }
                else if (us < 100)
                {
                    us_str = "0" + us.ToString();
                }
                else
                {
                    us_str = us.ToString();
                }
            }

            return (h_str + m_str + s_str + ms_str + us_str);
        }

        /// <summary>
        /// Records the baseline for loading progress in the chosen mode; call it once before
        /// polling GetPercentageStatusForLoading or GetIsCompleteStatusOnlyForLoading.
        /// </summary>
        public void InitPercentageForLoading(bool open_call_mode)
        {
            m_open_call_mode = open_call_mode;

            if (m_open_call_mode)
            {
                // During the one-second sleep the transmit thread recounts m_open_calls on every
                // pass, so the baseline includes sessions queued just before this call.
                Thread.Sleep(1000);
                m_initial_loading_requests = GetNumberOfOpenCalls();
            }
            else
            {
                m_initial_loading_requests = GetNumberOfClosedCalls();
            }
        }

        /// <summary>
        /// Progress is (baseline − remaining) / baseline × 100, rounded to whole percent. With a
        /// baseline of 40 and 10 remaining, 30/40 gives 75. A baseline of 0 reports 100.
        /// overwrite_loading_message is always set to null.
        /// </summary>
        public double? GetPercentageStatusForLoading(ref bool is_complete, ref string overwrite_loading_message)
        {
            overwrite_loading_message = null;

            int commands = 0;

            if (m_open_call_mode)
            {
                commands = GetNumberOfOpenCalls();
            }
            else
            {
                commands = GetNumberOfClosedCalls();
            }

            // Completion depends only on the current count reaching zero, regardless of the
            // baseline.
            is_complete = (commands == 0);

            int result = m_initial_loading_requests - commands;

            // cNumbers.Clip bounds the difference by the baseline and zero, so the count rising
            // above the baseline cannot give a negative percentage.
            cNumbers.Clip(ref result, m_initial_loading_requests, 0);

            double value = 1;

            if (m_initial_loading_requests > 0)
            {
                value = Convert.ToDouble(result) / Convert.ToDouble(m_initial_loading_requests);
            }

            value *= 100;

            value = cNumbers.Round(value, 0);

            return value;
        }

        /// <summary>
        /// Alternative poller that reports only completion in the chosen mode; the null return
        /// means no percentage is available.
        /// </summary>
        public double? GetIsCompleteStatusOnlyForLoading(ref bool is_complete, ref string overwrite_loading_message)
        {
            overwrite_loading_message = null;

            int commands = 0;

            if (m_open_call_mode)
            {
                commands = GetNumberOfOpenCalls();
            }
            else
            {
                commands = GetNumberOfClosedCalls();
            }

            is_complete = (commands == 0);

            return null;
        }

        //Receive
        protected bool InitReceive()
        {
            // Runs under the update lock so an update callback cannot see one device's state reset
            // and the other's not.
            lock (m_update_receive_event_lock)
            {
                m_com_handler_probit_receive_state.Init();
                m_com_handler_probit_secondary_receive_state.Init();
            }

            return true;
        }

        /// <summary>
        /// Teardown and setup share the same reset, so the receive state is always left initialised
        /// and ready for the next Init or GoOnline.
        /// </summary>
        protected bool UninitReceive()
        {
            return InitReceive();
        }

        /// <summary>
        /// Under the update lock, so a frame that is being decoded finishes before the history and
        /// the DALI detector are wiped.
        /// </summary>
        protected bool ClearReceive()
        {
            lock (m_update_receive_event_lock)
            {
                m_com_handler_probit_receive_state.Clear();
                m_com_handler_probit_secondary_receive_state.Clear();

                m_dali_detection3.Clear();
            }

            return true;
        }

        /// <summary>
        /// Maps a time to the application whose session covered it, by reading the "SessionID" of
        /// the session element in force at that time. The application id is the low byte; e.g.
        /// 0x0305 gives 5. It returns 0 when no element covers the time.
        /// </summary>
        private byte FindApplicationID(ulong time)
        {
            cTimeStream session_stream = m_timestream_handler.GetStream(SESSION_EVENT_STREAM_ID);

            lock (session_stream)
            {
                int session;
                int length;
                byte app_id = 0;

                // GetZeroIndexOfTime gives the starting index for the search; a negative result
                // skips straight to the default of 0.
                session = session_stream.GetZeroIndexOfTime(time);
                length = session_stream.GetLength();
                if (session >= 0)
                {
                    // At the last element the session is open-ended: any time at or after it
                    // belongs to it.
                    if (session == length - 1)
                    {
                        cTimeElement element = new cTimeElement();
                        session_stream.GetElementByZeroIndex(session, ref element);
                        if (time >= element.GetTime())
                        {
                            ushort data = 0;
                            // The aggregated status branch stores the id under "SessionID", which
                            // is the key read here; the single-frame and push-pull branches store
                            // it under "ChangeID".
                            if (element.GetData<ushort>("SessionID", ref data))
                            {
                                app_id = Convert.ToByte(data & 0xff);
                                return app_id;
                            }
                            else
                            {
                                app_id = 0;
                                return app_id;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise consecutive pairs are scanned from the starting index, and the
                        // first pair with start ≤ time < end wins; the end bound is exclusive, so
                        // a time equal to the next start belongs to the next session.
                        for (int i = session; i <= (length - 1) - 1; i++)
                        {
                            cTimeElement start = new cTimeElement();
                            cTimeElement end = new cTimeElement();
                            session_stream.GetElementByZeroIndex(i, ref start);
                            session_stream.GetElementByZeroIndex(i + 1, ref end);

                            if (time >= start.GetTime() && time < end.GetTime())
                            {
                                ushort data = 0;
                                if (start.GetData<ushort>("SessionID", ref data))
                                {
                                    app_id = Convert.ToByte(data & 0xff);
                                    return app_id;
                                }
                                else
                                {
                                    app_id = 0;
                                    return app_id;
                                }
                            }
                        }
                    }
                }

                return app_id;
            }
        }

        /// <summary>
        /// Snapshot of the stream's newest element for a callback. Layout: [type, element, zero
        /// index, real index]. With a null stream, both indexes are −1 and the element is empty.
        /// Applications tell the payload apart by the first entry.
        /// </summary>
        public object[] GetCallbackParameters(cTimeStream timestream)
        {
            cTimeElement last_element = new cTimeElement();
            int zero_index = -1;
            int real_index = -1;
            if (timestream != null)
            {
                lock (timestream)
                {
                    // Taken under the stream lock so the returned indexes and element match each
                    // other even if another thread is appending.
                    timestream.GetLastElement(ref zero_index, ref real_index, ref last_element);
                }
            }
            return new object[] { eCallbackParameterType.TIME_ELEMENT, last_element, zero_index, real_index };
        }

        /// <summary>
        /// Same snapshot with the application id appended as a fifth entry; callers pass (byte)0 so
        /// this overload, not the int offset one, is chosen.
        /// </summary>
        private object[] GetCallbackParametersWithAppID(cTimeStream timestream, byte app_id)
        {
            cTimeElement last_element = new cTimeElement();
            int zero_index = -1;
            int real_index = -1;
            if (timestream != null)
            {
                lock (timestream)
                {
                    timestream.GetLastElement(ref zero_index, ref real_index, ref last_element);
                }
            }
            return new object[] { eCallbackParameterType.TIME_ELEMENT, last_element, zero_index, real_index, app_id };
        }

        /// <summary>
        /// Snapshot of the element offset_from_last_offset positions back from the newest, with the
        /// application id looked up from the session stream at the frame's own time. Used for the
        /// elements cDALIFrameDetection3 has just added.
        /// </summary>
        private object[] GetCallbackParametersWithAppID(cTimeStream timestream, int offset_from_last_offset)
        {
            cTimeElement last_element = new cTimeElement();
            int zero_index = -1;
            int real_index = -1;
            byte app_id = 0x00;
            if (timestream != null)
            {
                lock (timestream)
                {
                    timestream.GetLastElementWithOffset(ref zero_index, ref real_index, ref last_element, offset_from_last_offset);
                }

                eDALIEventTag tag = (eDALIEventTag)last_element.GetTag();

                // Frame-like tags are assigned to an application by their "Receive begin time";
                // other events use their "Event time". If the key is absent, time stays 0 and the
                // lookup runs for time 0.
                if (tag == eDALIEventTag.WATCHDOG ||
                    tag == eDALIEventTag.DALI_8BIT_FULL_FRAME ||
                    tag == eDALIEventTag.DALI_16BIT_FULL_FRAME ||
                    tag == eDALIEventTag.DALI_24BIT_FULL_FRAME ||
                    tag == eDALIEventTag.DALI_32BIT_VIOLATION ||
                    tag == eDALIEventTag.DALI_BIT_TIMING_VIOLATION)
                {
                    ulong time = 0;
                    last_element.GetData<ulong>("Receive begin time", ref time);
                    app_id = FindApplicationID(time);
                }
                else
                {
                    ulong time = 0;
                    last_element.GetData<ulong>("Event time", ref time);
                    app_id = FindApplicationID(time);
                }
            }
            return new object[] { eCallbackParameterType.TIME_ELEMENT, last_element, zero_index, real_index, app_id };
        }

        /// <summary>
        /// Storage payloads do not live in a stream, so the callback carries the data list itself,
        /// tagged with its parameter type.
        /// </summary>
        private object[] GetCallbackParametersForStorageBlockBufferData(List<sData> storage_block_buffer_data)
        {
            return new object[] { eCallbackParameterType.STORAGE_BLOCK_BUFFER_DATA, storage_block_buffer_data };
        }

        private object[] GetCallbackParametersForStorageBlockDownloadData(List<sData> storage_block_download_data)
        {
            return new object[] { eCallbackParameterType.STORAGE_BLOCK_DOWNLOAD_DATA, storage_block_download_data };
        }
        /// <summary>
        /// First entry of every callback parameter array; applications use it to tell time-element
        /// snapshots from storage block payloads.
        /// </summary>
        public enum eCallbackParameterType
        {
            UNKOWN,
            TIME_ELEMENT,
            STORAGE_BLOCK_BUFFER_DATA,
            STORAGE_BLOCK_DOWNLOAD_DATA,
        }

        /// <summary>
        /// Affects both devices at once; elements are still written to the streams. Only the
        /// primary update handler's session-change and DALI frame callbacks check the flag;
        /// push-pull and storage callbacks are sent regardless.
        /// </summary>
        public void SetMuteUpdateCommunication(bool mute)
        {
            m_com_handler_probit_receive_state.m_mute_update_communication = mute;
            m_com_handler_probit_secondary_receive_state.m_mute_update_communication = mute;
        }

        /// <summary>
        /// Maps a framework answer result to the callback result that drives the state machine.
        /// FAILURE and STOP_REQUEST_RECEIVED count as OK. The answer handlers only accept
        /// ANSWERMSG_OK, EXECUTION_DENIED_RECEIVED and TIMEOUT, so in practice the result is OK,
        /// EXECUTION_DENIED or TIMEOUT.
        /// </summary>
        protected eAPICallbackResult GetAPICallbackResult(eProbitAnswerResult result)
        {
            if (result == eProbitAnswerResult.ANSWERMSG_OK ||
                result == eProbitAnswerResult.BROADCASTMSG_OK ||
                result == eProbitAnswerResult.FAILURE ||
                result == eProbitAnswerResult.STOP_REQUEST_RECEIVED)
            {
                return eAPICallbackResult.OK;
            }
            else if (result == eProbitAnswerResult.TIMEOUT)
            {
                return eAPICallbackResult.TIMEOUT;
            }
            else if (result == eProbitAnswerResult.EXECUTION_DENIED_RECEIVED)
            {
                return eAPICallbackResult.EXECUTION_DENIED;
            }
            else
            {
                // The transmit thread counts functions whose answer result is UNKNOWN_ERROR as
                // open calls, and Retry treats it like a timeout.
                return eAPICallbackResult.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// Builds the data list for an answer element. A null name omits "APIName" and an empty
        /// name logs "unknown". A negative used_retries omits the count, which is how
        /// SendNextFunction logs immediate OK returns. The answer handlers pass parameters[0] as
        /// used_retries.
        /// </summary>
        private List<sData> GetAPICallResultData(byte app_id, byte sub_id, cProbitFrame probit_frame, int used_retries, string api_call_name)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (api_call_name != null)
            {
                if (api_call_name.Length > 0)
                {
                    result.Add(new sData("APIName", api_call_name));
                }
                else
                {
                    result.Add(new sData("APIName", "unknown"));
                }
            }
            if (used_retries >= 0)
            {
                result.Add(new sData("Used retries", used_retries));
            }

            if (probit_frame != null)
            {
                // The header is printed as four uppercase hex digits, e.g. a header of 0x1A logs
                // "0x001A".
                result.Add(new sData("Answer header", "0x" + probit_frame.m_header.ToString("X4")));
                result.Add(new sData("Packet index", probit_frame.m_frame_packet_index));
                result.Add(new sData("Param[0]List length", probit_frame.m_frame_data.Count));

                // Each frame entry is logged as its own indexed key, with the total count stored
                // under "Param[0]List length".
                for (int i = 0; i < probit_frame.m_frame_data.Count; i++)
                {
                    result.Add(new sData("Param[0][" + i.ToString() + "]", probit_frame.m_frame_data[i]));
                }
            }

            return result;
        }

        /// <summary>
        /// Decodes a push-pull value change: entry 0 is the device timestamp, returned through the
        /// ref argument; entry 1 is a cUChar; every later entry is cGearData. The reported list
        /// length excludes the timestamp, so a 4-entry frame yields Param[0][0] from entry 1 and
        /// Param[0][1..2] from entries 2 and 3.
        /// </summary>
        private List<sData> GetGearDataValueChangeResultData(byte app_id, byte sub_id, cProbitFrame probit_frame, ref ulong timestamp)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (probit_frame != null)
            {
                result.Add(new sData("Timestamp", ((cULongLong)probit_frame.m_frame_data[0]).m_value));
                timestamp = ((cULongLong)probit_frame.m_frame_data[0]).m_value;
                result.Add(new sData("Param[0]List length", probit_frame.m_frame_data.Count - 1));

                for (int i = 0; i < probit_frame.m_frame_data.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        result.Add(new sData("Param[0][" + i.ToString() + "]", (cUChar)probit_frame.m_frame_data[i + 1]));
                    }
                    else
                    {
                        result.Add(new sData("Param[0][" + i.ToString() + "]", (cGearData)probit_frame.m_frame_data[i + 1]));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Decodes a 10-entry FRAME_RECEIVED frame into the data list for a DALI stream element. It
        /// also returns the tag, the element time, which is the event time in entry 1, and an
        /// optional receive-begin record. It updates the begin, end and violation history in
        /// receive_state. It returns null for a null state, an unknown frame type or an unhandled
        /// type, and then timestamp and tag are left unchanged.
        /// </summary>
        private List<sData> GetFrameReceivedResultData(byte app_id, byte sub_id, cProbitFrame probit_frame, ref ulong timestamp, ref eDALIEventTag tag, ref List<sData> receive_begin_detection, ref cComHandlerProbitReceiveState receive_state, bool from_probit_site = false, List<sData> probit_site_data = null, DateTime? overwrite_clock_time = null)
        {
            if (receive_state == null)
            {
                return null;
            }

            // Entry layout: 0 frame type, 1 event time, 2 reference edge time, 3 edge time, 4 bit
            // count, 5 frame value, 6–9 flags. The casts run before the type check, so callers
            // must first make sure the frame has exactly 10 entries.
            cFrameReceivedEnums.eFrameType type = cEnum.GetEnum((int)(((cUChar)probit_frame.m_frame_data[0]).m_value), cFrameReceivedEnums.eFrameType.UNKNOWN);

            ulong time = ((cULong48)probit_frame.m_frame_data[1]).m_value;
            ulong reference_time = ((cULong48)probit_frame.m_frame_data[2]).m_value;
            ulong edge_time = ((cULong48)probit_frame.m_frame_data[3]).m_value;
            byte number_of_bits = ((cUChar)probit_frame.m_frame_data[4]).m_value;
            uint value = ((cULong)probit_frame.m_frame_data[5]).m_value;
            bool ed1 = ((cBool)probit_frame.m_frame_data[6]).m_value;
            bool ed2 = ((cBool)probit_frame.m_frame_data[7]).m_value;
            bool ed1_gear = ((cBool)probit_frame.m_frame_data[8]).m_value;
            bool ed2_gear = ((cBool)probit_frame.m_frame_data[9]).m_value;

            // For bench frames, both transmitter Ed2 and the multi-master flag are taken from the
            // receiver Ed2 flag.
            bool tx_ed1_ok = ed1;
            bool tx_ed2_ok = ed2;
            bool mm_ok = ed2;

            // Frames injected from the Probit site reuse entries 8 and 9 as transmitter Ed2 and
            // multi-master results, so the two gear flags are forced to true.
            if (from_probit_site)
            {
                ed1_gear = true;
                ed2_gear = true;

                tx_ed2_ok = ((cBool)probit_frame.m_frame_data[8]).m_value;
                mm_ok = ((cBool)probit_frame.m_frame_data[9]).m_value;
            }

            if (type == cFrameReceivedEnums.eFrameType.UNKNOWN)
            {
                return null;
            }

            // The clock string records wall-clock time for the element; site frames bring their
            // own time through overwrite_clock_time, bench frames use the current time.
            string clock_time_string;
            if (overwrite_clock_time.HasValue)
            {
                clock_time_string = cTime.GetClockTimeString(overwrite_clock_time.Value, cGlobalProperties.STORE_CLOCK_TIME_FORMAT);
            }
            else
            {
                clock_time_string = cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT);
            }

            // NORMAL and TIMEOUT frames also produce a receive-begin record at the edge time. When
            // a previous frame end is known, the idle gap is added: an end at 1,000 and an edge at
            // 1,850 give an idle time of 850.
            if (type == cFrameReceivedEnums.eFrameType.NORMAL || type == cFrameReceivedEnums.eFrameType.TIMEOUT)
            {
                if (receive_state.m_last_receive_end_last_edge_time.HasValue)
                {
                    receive_begin_detection = cList<sData>.CreateList(new sData("AppID", app_id),
                                                                      new sData("SubID", sub_id),
                                                                      new sData("Clock", clock_time_string),
                                                                      new sData("Event time", edge_time),
                                                                      new sData("Reference edge time", receive_state.m_last_receive_end_last_edge_time),
                                                                      new sData("Receive begin time", edge_time),
                                                                      new sData("Idle time before begin", (ulong)(edge_time - receive_state.m_last_receive_end_last_edge_time)));
                            
                }
                else
                {
                    receive_begin_detection = cList<sData>.CreateList(new sData("AppID", app_id),
                                                                      new sData("SubID", sub_id),
                                                                      new sData("Clock", clock_time_string),
                                                                      new sData("Event time", edge_time),
                                                                      new sData("Receive begin time", edge_time));
                }

                // Stored before the switch, so the NORMAL, ERROR and TIMEOUT cases below report
                // this frame's begin time, measured against the previous frame's end.
                receive_state.m_last_receive_begin_time = edge_time;
            }
            else
            {
                receive_begin_detection = null;
            }

            List<sData> result = cList<sData>.CreateList(new sData("AppID", app_id),
                                                         new sData("SubID", sub_id),
                                                         new sData("Clock", clock_time_string));

            switch (type)
            {
                case cFrameReceivedEnums.eFrameType.NORMAL:
                    // The hex width follows the bit count: up to 8 bits gives two digits, up to 16
                    // four, and so on. An 8-bit value of 5 prints "0x05", a 16-bit value of 0xFF00
                    // prints "0xFF00".
                    string name = "0x";
                    if (number_of_bits <= 8)
                    {
                        name += value.ToString("X2");
                    }
                    else if (number_of_bits <= 16)
                    {
                        name += value.ToString("X4");
                    }
                    else if (number_of_bits <= 24)
                    {
                        name += value.ToString("X6");
                    }
                    else if (number_of_bits <= 32)
                    {
                        name += value.ToString("X8");
                    }
                    else if (number_of_bits <= 40)
                    {
                        name += value.ToString("X10");
                    }
                    else if (number_of_bits <= 48)
                    {
                        name += value.ToString("X12");
                    }
                    else if (number_of_bits <= 56)
                    {
                        name += value.ToString("X14");
                    }
                    else if (number_of_bits <= 64)
                    {
                        name += value.ToString("X16");
                    }
                    else
                    {
                        name += value.ToString("X");
                    }

                    result.Add(new sData("Event time", time));
                    result.Add(new sData("Reference edge time", reference_time));

                    if (receive_state.m_last_receive_begin_time.HasValue)
                    {
                        result.Add(new sData("Receive begin time", receive_state.m_last_receive_begin_time));
                    }

                    // The idle time is computed here before the end time is moved to this frame's
                    // reference time below, so it measures the gap before this frame, not after
                    // it.
                    if (receive_state.m_last_receive_begin_time.HasValue && receive_state.m_last_receive_end_last_edge_time.HasValue)
                    {
                        result.Add(new sData("Idle time before begin", (ulong)(receive_state.m_last_receive_begin_time - receive_state.m_last_receive_end_last_edge_time)));
                    }

                    result.Add(new sData("Frame number of bits", (sbyte)number_of_bits));
                    result.Add(new sData("Frame value", value));
                    result.Add(new sData("Frame name", name));
                    // These two receiver keys are written with fixed values for every NORMAL
                    // frame; only the timing flags come from the frame.
                    result.Add(new sData("Receiver grey area C", false));
                    result.Add(new sData("Receiver Ed1 logical bits ok", true));
                    result.Add(new sData("Receiver Ed1 bit timings ok", ed1));
                    result.Add(new sData("Gears Receiver Ed1 bit timings ok", ed1_gear));
                    result.Add(new sData("Transmitter Ed1 bit timings ok", tx_ed1_ok));
                    result.Add(new sData("Receiver Ed2 bit timings ok", ed2));
                    result.Add(new sData("Gears Receiver Ed1 bit timings ok", ed2_gear));
                    result.Add(new sData("Transmitter Ed2 bit timings ok", tx_ed2_ok));
                    result.Add(new sData("Multi Master Transmitter Ed2 bit timings ok", mm_ok));

                    // This frame's reference edge becomes the end point for the next frame's idle
                    // time.
                    receive_state.m_last_receive_end_last_edge_time = reference_time;

                    // The tag follows the exact bit count: 8, 16 and 24 are full frames, 32 is
                    // tagged DALI_32BIT_VIOLATION, and any other count, e.g. 17 or 25, is tagged
                    // WATCHDOG.
                    if (number_of_bits == 8)
                    {
                        tag = eDALIEventTag.DALI_8BIT_FULL_FRAME;
                    }
                    else if (number_of_bits == 16)
                    {
                        tag = eDALIEventTag.DALI_16BIT_FULL_FRAME;
                    }
                    else if (number_of_bits == 24)
                    {
                        tag = eDALIEventTag.DALI_24BIT_FULL_FRAME;
                    }
                    else if (number_of_bits == 32)
                    {
                        tag = eDALIEventTag.DALI_32BIT_VIOLATION;
                    }
                    else
                    {
                        tag = eDALIEventTag.WATCHDOG;
                    }
                    break;
                case cFrameReceivedEnums.eFrameType.ERROR:
                    result.Add(new sData("Event time", time));
                    result.Add(new sData("Reference edge time", reference_time));
                    if (receive_state.m_last_receive_begin_time.HasValue)
                    {
                        result.Add(new sData("Receive begin time", receive_state.m_last_receive_begin_time));
                    }
                    if (receive_state.m_last_receive_begin_time.HasValue && receive_state.m_last_receive_end_last_edge_time.HasValue)
                    {
                        result.Add(new sData("Idle time before begin", (ulong)(receive_state.m_last_receive_begin_time - receive_state.m_last_receive_end_last_edge_time)));
                    }

                    // Error frames report −1 bits and attach the violation times stored by the
                    // last TIMEOUT frame, so the order TIMEOUT then ERROR links the two.
                    result.Add(new sData("Frame number of bits", (sbyte)-1));
                    if (receive_state.m_last_bit_time_violation_event_time.HasValue)
                    {
                        result.Add(new sData("Bit time violation event time", receive_state.m_last_bit_time_violation_event_time.Value));
                    }
                    if (receive_state.m_last_bit_time_violation_edge_time.HasValue)
                    {
                        result.Add(new sData("Bit time violation edge time", receive_state.m_last_bit_time_violation_edge_time.Value));
                    }

                    // Like NORMAL, an error frame closes the frame for idle-time purposes.
                    receive_state.m_last_receive_end_last_edge_time = reference_time;

                    tag = eDALIEventTag.DALI_BIT_TIMING_VIOLATION;
                    break;
                case cFrameReceivedEnums.eFrameType.TIMEOUT:
                    result.Add(new sData("Event time", time));
                    result.Add(new sData("Reference edge time", reference_time));
                    if (receive_state.m_last_receive_begin_time.HasValue)
                    {
                        result.Add(new sData("Receive begin time", receive_state.m_last_receive_begin_time));
                    }

                    if (receive_state.m_last_receive_begin_time.HasValue && receive_state.m_last_receive_end_last_edge_time.HasValue)
                    {
                        result.Add(new sData("Idle time before begin", (ulong)(receive_state.m_last_receive_begin_time - receive_state.m_last_receive_end_last_edge_time)));
                    }

                    // A TIMEOUT frame only records the violation times for a later ERROR frame; it
                    // leaves the end time alone, so the next idle time is still measured from the
                    // last NORMAL or ERROR frame.
                    receive_state.m_last_bit_time_violation_event_time = time;
                    receive_state.m_last_bit_time_violation_edge_time = reference_time;

                    tag = eDALIEventTag.WATCHDOG_BIT_TIME_VIOLATION;
                    break;
                case cFrameReceivedEnums.eFrameType.ED2_SEND_SEQUENCE:
                    result.Add(new sData("Event time", time));

                    // A site frame with an edge time of 0 has no reference of its own, so the last
                    // receive begin time is used instead when one is known.
                    if (from_probit_site)
                    {
                        if (edge_time == 0 && receive_state.m_last_receive_begin_time.HasValue)
                        {
                            result.Add(new sData("Reference edge time", receive_state.m_last_receive_begin_time));
                        }
                        else
                        {
                            result.Add(new sData("Reference edge time", reference_time));
                        }
                    }
                    else
                    {
                        result.Add(new sData("Reference edge time", reference_time));
                    }

                    tag = eDALIEventTag.ED2_SEND_SEQUENCE;
                    break;
                case cFrameReceivedEnums.eFrameType.ED2_REPEAT:
                    result.Add(new sData("Event time", time));

                    if (from_probit_site)
                    {
                        if (edge_time == 0 && receive_state.m_last_receive_begin_time.HasValue)
                        {
                            result.Add(new sData("Reference edge time", receive_state.m_last_receive_begin_time));
                        }
                        else
                        {
                            result.Add(new sData("Reference edge time", reference_time));
                        }
                    }
                    else
                    {
                        result.Add(new sData("Reference edge time", reference_time));
                    }

                    tag = eDALIEventTag.ED2_REPEAT;
                    break;
                // The detection-only types carry just their event time and do not touch the
                // receive history.
                case cFrameReceivedEnums.eFrameType.RECEIVE_BEGIN_DETECTION:
                    result.Add(new sData("Event time", time));

                    tag = eDALIEventTag.RECEIVE_BEGIN_DETECTION;
                    break;
                case cFrameReceivedEnums.eFrameType.DUPLICATE_BEGIN_DETECTION:
                    result.Add(new sData("Event time", time));

                    tag = eDALIEventTag.DUPLICATE_BEGIN;
                    break;
                case cFrameReceivedEnums.eFrameType.ED2_SEND_BEGIN_DETECTION:
                    result.Add(new sData("Event time", time));

                    tag = eDALIEventTag.ED2_SEND_BEGIN;
                    break;
                case cFrameReceivedEnums.eFrameType.ED2_SEND_END_DETECTION:
                    result.Add(new sData("Event time", time));

                    tag = eDALIEventTag.ED2_SEND_END;
                    break;
                default:
                    return null;
            }

            // Site-specific extra data is appended after the decoded keys and only for site
            // frames.
            if (from_probit_site && probit_site_data != null)
            {
                result.AddRange(probit_site_data);
            }

            // Elements are stamped with the frame's event time, not with the bench clock; the
            // single-frame branch then raises the clock to this value.
            timestamp = time;

            return result;
        }

        /// <summary>
        /// Debug payload: entry 0 names the debug source as a number, and entries from 1 on are
        /// logged as an indexed list, e.g. 5 entries give a list length of 4.
        /// </summary>
        private List<sData> GetDebugDataResultData(byte app_id, byte sub_id, cProbitFrame probit_frame)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (probit_frame != null)
            {
                result.Add(new sData("Source", "Debug source " + ((cUChar)probit_frame.m_frame_data[0]).m_value.ToString()));

                int first_data_index = 1;
                int list_length = probit_frame.m_frame_data.Count - first_data_index;
                result.Add(new sData("Param[0]List length", list_length));
                for (int i = 0; i < list_length; i++)
                {
                    result.Add(new sData("Param[0][" + i.ToString() + "]", probit_frame.m_frame_data[i + first_data_index]));
                }
            }

            return result;
        }

        /// <summary>
        /// Storage buffer payload: packet index, packet count and in-block address come first, then
        /// each remaining entry is logged as its byte value; a 7-entry frame gives 4 data bytes.
        /// </summary>
        private List<sData> GetStorageBlockBufferResultData(byte app_id, byte sub_id, cProbitFrame probit_frame)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (probit_frame != null)
            {
                result.Add(new sData("Packet index", ((cUShort)probit_frame.m_frame_data[0]).m_value));
                result.Add(new sData("Number of packets", ((cUShort)probit_frame.m_frame_data[1]).m_value));
                result.Add(new sData("In block address", ((cULong)probit_frame.m_frame_data[2]).m_value));

                int first_data_index = 3;
                int list_length = probit_frame.m_frame_data.Count - first_data_index;
                result.Add(new sData("Param[0]List length", list_length));
                for (int i = 0; i < list_length; i++)
                {
                    result.Add(new sData("Param[0][" + i.ToString() + "]", ((cUChar)probit_frame.m_frame_data[i + first_data_index]).m_value));
                }
            }

            return result;
        }

        /// <summary>
        /// Storage download payload: block and in-block address come first, then the remaining
        /// entries are logged as byte values.
        /// </summary>
        private List<sData> GetStorageBlockDownloadResultData(byte app_id, byte sub_id, cProbitFrame probit_frame)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (probit_frame != null)
            {
                result.Add(new sData("Block", ((cULong)probit_frame.m_frame_data[0]).m_value));
                result.Add(new sData("In block address", ((cULong)probit_frame.m_frame_data[1]).m_value));

                int first_data_index = 2;
                int list_length = probit_frame.m_frame_data.Count - first_data_index;
                result.Add(new sData("Param[0]List length", list_length));
                for (int i = 0; i < list_length; i++)
                {
                    result.Add(new sData("Param[0][" + i.ToString() + "]", ((cUChar)probit_frame.m_frame_data[i + first_data_index]).m_value));
                }
            }

            return result;
        }

        /// <summary>
        /// Injects a FRAME_RECEIVED frame from the Probit site into a DALI stream, by default the
        /// handler's own. Application and sub id are always 0, no callbacks are sent, the bench
        /// clock is not moved, and write_protocol is passed through to AddElement. Frames with
        /// another header or not exactly 10 entries are ignored.
        /// </summary>
        public void ProbitUpdateReceiveEvent_ProbitSite(cProbitFrame frame, List<sData> additional_data, DateTime clock_time, cTimeStream dali_stream = null, bool clear_receive_states_before = false, bool write_protocol = false)
        {
            // ClearReceive takes the update lock itself, so the clear completes before this call's
            // own locked section starts.
            if (clear_receive_states_before)
            {
                ClearReceive();
            }

            lock (m_update_receive_event_lock)
            {
                if (frame == null)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                bool frame_ok = true;
                byte app_id = 0;
                byte sub_id = 0;

                if (frame.GetAnswerHeader() == cProbitFrame.eProbitAnswerAndUpdate.FRAME_RECEIVED)
                {
                    if (frame_ok)
                    {
                        frame_ok = (frame.m_frame_data.Count == 10);
                    }

                    if (frame_ok)
                    {
                        if (dali_stream == null)
                        {
                            dali_stream = m_timestream_handler.GetStream(DALI_EVENT_STREAM_ID);
                        }
                        if (dali_stream != null)
                        {
                            lock (dali_stream)
                            {
                                List<sData> data = null;
                                List<sData> receive_begin_detection = null;
                                eDALIEventTag tag = eDALIEventTag.RECEIVE_BEGIN_DETECTION;
                                ulong timestamp2 = 0;

                                // Site frames are decoded with the primary receive state, so they
                                // share begin, end and violation history with frames from the
                                // bench's own Probit device.
                                data = GetFrameReceivedResultData(app_id, sub_id, frame, ref timestamp2, ref tag, ref receive_begin_detection, ref m_com_handler_probit_receive_state, true, additional_data, clock_time);
                                if (data != null)
                                {
                                    if (receive_begin_detection != null)
                                    {
                                        // The receive-begin record is stored with the same
                                        // timestamp as the frame element and just before it.
                                        dali_stream.AddElement(timestamp2, eDALIEventTag.RECEIVE_BEGIN, eCreator.PROBITBENCH, receive_begin_detection, write_protocol);
                                    }

                                    dali_stream.AddElement(timestamp2, tag, eCreator.PROBITBENCH, data, write_protocol);
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles unsolicited updates from the primary Probit. Only BROADCASTMSG_OK with at least
        /// three parameters is accepted: entry 1 packs the application id in its low byte and the
        /// packet index in its second byte, and entry 2 is the frame. The frame header then selects
        /// one of the branches below.
        /// </summary>
        private void ProbitUpdateReceiveEvent(eProbitAnswerResult result, List<object> parameters)
        {
            lock (m_update_receive_event_lock)
            {
                if (parameters == null || result != eProbitAnswerResult.BROADCASTMSG_OK)
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                // Only the low 16 bits are kept; this value is both the session id compared
                // against m_last_id and the source of app_id and packet_index.
                ushort app_id_and_sub_id_u16 = (ushort)((int)(parameters[1]) & 0xffff);
                cProbitFrame probit_frame = (cProbitFrame)parameters[2];

                byte app_id = Convert.ToByte(app_id_and_sub_id_u16 & 0xff);
                byte sub_id = 0;
                byte packet_index = Convert.ToByte(((app_id_and_sub_id_u16 >> 8) & 0xff));
                bool frame_ok = true;

                switch (probit_frame.GetAnswerHeader())
                {
                    // Aggregated status frame: entry 0 is a status byte, bit 0x01 is mode, 0x04
                    // mark and 0x08 pause; every later entry is a cTimingData with a duration and
                    // a level. It updates the session stream, the ready flag, the timing stream
                    // and the DALI detector.
                    case cProbitFrame.eProbitAnswerAndUpdate.FRAME_RECEIVED_STATUS: //Aggregated Frame
                        {
                            if (frame_ok)
                            {
                                frame_ok = (probit_frame.m_frame_data.Count >= 1);
                            }

                            if (frame_ok)
                            {
                                cTimeStream stream = m_timestream_handler.GetStream(SESSION_EVENT_STREAM_ID);

                                if (stream != null)
                                {
                                    object[] parameters2 = null;
                                    bool found_new_app_id = false;

                                    List<sData> frame_result_data = cList<sData>.CreateList(new sData("SessionID", app_id_and_sub_id_u16));

                                    if (m_com_handler_probit_receive_state.m_last_id < 0)
                                    {
                                        sub_id = 0;

                                        lock (stream)
                                        {
                                            if (app_id_and_sub_id_u16 == 0)
                                            {
                                                stream.AddElement(timestamp, eSessionTag.STOP_FRAME_RECEIVED, eCreator.PROBITBENCH, frame_result_data);
                                            }
                                            else
                                            {
                                                stream.AddElement(timestamp, eSessionTag.APP_ID_FRAME_RECEIVED, eCreator.PROBITBENCH, frame_result_data);
                                            }
                                            parameters2 = GetCallbackParameters(stream);
                                        }
                                        found_new_app_id = true;
                                    }
                                    else
                                    {
                                        // sub_id is the low byte of the previously seen id, and it
                                        // is reported with the new app id in the session-change
                                        // callback.
                                        sub_id = Convert.ToByte(m_com_handler_probit_receive_state.m_last_id & 0xff);

                                        // A new session element, tagged STOP_FRAME_RECEIVED for id
                                        // 0 and APP_ID_FRAME_RECEIVED otherwise, is written only
                                        // when the id changes, so repeated status frames of one
                                        // session add nothing here.
                                        if (m_com_handler_probit_receive_state.m_last_id != app_id_and_sub_id_u16)
                                        {
                                            lock (stream)
                                            {
                                                if (app_id_and_sub_id_u16 == 0)
                                                {
                                                    stream.AddElement(timestamp, eSessionTag.STOP_FRAME_RECEIVED, eCreator.PROBITBENCH, frame_result_data);
                                                }
                                                else
                                                {
                                                    stream.AddElement(timestamp, eSessionTag.APP_ID_FRAME_RECEIVED, eCreator.PROBITBENCH, frame_result_data);
                                                }
                                                parameters2 = GetCallbackParameters(stream);
                                            }
                                            found_new_app_id = true;
                                        }
                                    }

                                    if (found_new_app_id && parameters2 != null && !m_com_handler_probit_receive_state.m_mute_update_communication)
                                    {
                                        if (m_application_handler.m_application_list != null)
                                        {
                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                            {
                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_SESSION_CHANGE, parameters2, new byte[] { app_id, sub_id });
                                            }
                                        }
                                    }

                                    // Stored after the callbacks, so the next frame compares
                                    // against this frame's id.
                                    m_com_handler_probit_receive_state.m_last_id = app_id_and_sub_id_u16;
                                }
                            }

                            if (frame_ok)
                            {
                                lock (m_com_handler_probit_receive_state.m_is_ready_lock)
                                {
                                    // The ready flag follows the session id first: id 0 means
                                    // ready, any other id busy. The mark and pause bits then
                                    // override it in that order, so with both bits set the event
                                    // is signalled but the flag ends false.
                                    if (app_id_and_sub_id_u16 == 0)
                                    {
                                        m_com_handler_probit_receive_state.m_device_is_ready_for_transmit = true;
                                    }
                                    else
                                    {
                                        m_com_handler_probit_receive_state.m_device_is_ready_for_transmit = false;
                                    }

                                    bool mark = ((((cUChar)probit_frame.m_frame_data[0]).m_value) & 0x04) != 0x00;
                                    bool pause = ((((cUChar)probit_frame.m_frame_data[0]).m_value) & 0x08) != 0x00;

                                    if (mark)
                                    {
                                        m_com_handler_probit_receive_state.m_device_is_ready_for_transmit = true;
                                        // Setting the event releases one thread waiting in
                                        // WakeUpAfterNextProbitReadyForTransmit; with no waiter,
                                        // the AutoResetEvent stays set until the next Reset.
                                        m_com_handler_probit_receive_state.m_is_ready_wake_up_event.Set();
                                    }
                                    if (pause)
                                    {
                                        m_com_handler_probit_receive_state.m_device_is_ready_for_transmit = false;
                                    }
                                }

                                bool mode = ((((cUChar)probit_frame.m_frame_data[0]).m_value) & 0x01) != 0x00;

                                cTimeStream stream = m_timestream_handler.GetStream(TIMING_STREAM_ID);
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        // Each entry is written at the current clock and the clock
                                        // is then advanced by its duration, so a level element
                                        // marks the start of its level. For example, with the
                                        // clock at 1,000 and entries (high, 200), (low, 300), the
                                        // elements land at 1,000 and 1,200 and the clock ends at
                                        // 1,500.
                                        for (int i = 1; i < probit_frame.m_frame_data.Count; i++)
                                        {
                                            cTimingData timing_data = (cTimingData)probit_frame.m_frame_data[i];

                                            ulong duration = Convert.ToUInt64(timing_data.m_duration);
                                            bool level = timing_data.m_high;

                                            // In mode 1 a zero duration means overflow: an
                                            // OVERFLOW element is written and the level forgotten,
                                            // so the next entry is stored as a fresh "Sync" start.
                                            if (mode)
                                            {
                                                //overflow
                                                if (duration == 0)
                                                {
                                                    stream.AddElement(timestamp, eTimingTag.OVERFLOW, eCreator.PROBITBENCH, null);
                                                    m_com_handler_probit_receive_state.m_last_level = null;
                                                }
                                                else
                                                {
                                                    // The first entry after a reset carries "Sync" data
                                                    // so readers know the level there is a fresh
                                                    // reference, not a change.
                                                    if (m_com_handler_probit_receive_state.m_last_level == null)
                                                    {
                                                        List<sData> list = cList<sData>.CreateList(new sData("Sync", "Sync"));
                                                        if (level)
                                                        {
                                                            stream.AddElement(timestamp, eTimingTag.HIGH, eCreator.PROBITBENCH, list);
                                                        }
                                                        else
                                                        {
                                                            stream.AddElement(timestamp, eTimingTag.LOW, eCreator.PROBITBENCH, list);
                                                        }
                                                        m_com_handler_probit_receive_state.m_last_level = level;
                                                    }
                                                    else if (m_com_handler_probit_receive_state.m_last_level != level)
                                                    {
                                                        if (level)
                                                        {
                                                            stream.AddElement(timestamp, eTimingTag.HIGH, eCreator.PROBITBENCH, null);
                                                        }
                                                        else
                                                        {
                                                            stream.AddElement(timestamp, eTimingTag.LOW, eCreator.PROBITBENCH, null);
                                                        }
                                                        m_com_handler_probit_receive_state.m_last_level = level;
                                                    }
                                                    else if (m_com_handler_probit_receive_state.m_last_is_overflow != mode)
                                                    {
                                                        stream.AddElement(timestamp, eTimingTag.OVERFLOW, eCreator.PROBITBENCH, null);
                                                        m_com_handler_probit_receive_state.m_last_level = null;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // In mode 0 the same rules apply, but level elements
                                                // are tagged FIRST_HIGH and FIRST_LOW instead of
                                                // HIGH and LOW.
                                                if (m_com_handler_probit_receive_state.m_last_level == null)
                                                {
                                                    List<sData> list = cList<sData>.CreateList(new sData("Sync", "Sync"));
                                                    if (level)
                                                    {
                                                        stream.AddElement(timestamp, eTimingTag.FIRST_HIGH, eCreator.PROBITBENCH, list);
                                                    }
                                                    else
                                                    {
                                                        stream.AddElement(timestamp, eTimingTag.FIRST_LOW, eCreator.PROBITBENCH, list);
                                                    }
                                                    m_com_handler_probit_receive_state.m_last_level = level;
                                                }
                                                else if (m_com_handler_probit_receive_state.m_last_level != level)
                                                {
                                                    if (level)
                                                    {
                                                        stream.AddElement(timestamp, eTimingTag.FIRST_HIGH, eCreator.PROBITBENCH, null);
                                                    }
                                                    else
                                                    {
                                                        stream.AddElement(timestamp, eTimingTag.FIRST_LOW, eCreator.PROBITBENCH, null);
                                                    }
                                                    m_com_handler_probit_receive_state.m_last_level = level;
                                                }
                                                else if (m_com_handler_probit_receive_state.m_last_is_overflow != mode)
                                                {
                                                    stream.AddElement(timestamp, eTimingTag.OVERFLOW, eCreator.PROBITBENCH, null);
                                                    m_com_handler_probit_receive_state.m_last_level = null;
                                                }
                                            }

                                            m_com_handler_probit_receive_state.m_last_is_overflow = mode;

                                            timestamp = AddToCurrentTimestamp(duration);

                                            // Checked after every duration, so index elements keep
                                            // up with the clock even inside a long frame.
                                            CreateIndex();

                                            cTimeStream stream2 = m_timestream_handler.GetStream(DALI_EVENT_STREAM_ID);

                                            // The detector receives the advanced clock and the
                                            // level, with a restart flag that is true in mode 1 or
                                            // right after an overflow. It returns how many DALI
                                            // elements it has just added to the DALI stream.
                                            int count = m_dali_detection3.Analyse(timestamp, level, (mode || m_com_handler_probit_receive_state.m_last_level == null));
                                            if (stream2 != null && !m_com_handler_probit_receive_state.m_mute_update_communication)
                                            {
                                                // One callback per new element; the loop passes
                                                // offsets from count−1 down to 0, so with two
                                                // elements the one at offset 1 is sent before the
                                                // one at offset 0.
                                                for (int j = count - 1; j >= 0; j--)
                                                {
                                                    object[] parameters3 = GetCallbackParametersWithAppID(stream2, j);
                                                    if (parameters3 != null)
                                                    {
                                                        if (m_application_handler.m_application_list != null)
                                                        {
                                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                                            {
                                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE, parameters3, new byte[] { app_id });
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            return;
                        }
                    // Each time event is stored at the current clock plus its own delta; the clock
                    // is not advanced and no callback is sent, so these elements can lie ahead of
                    // the clock.
                    case cProbitFrame.eProbitAnswerAndUpdate.TIME_EVENT:
                        {
                            if (frame_ok)
                            {
                                frame_ok = (probit_frame.m_frame_data.Count >= 1);
                            }

                            if (frame_ok)
                            {
                                cTimeStream stream = m_timestream_handler.GetStream(TIME_EVENT_STREAM_ID);
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        for (int i = 0; i < probit_frame.m_frame_data.Count; i++)
                                        {
                                            cTimeEvent time_event = (cTimeEvent)probit_frame.m_frame_data[i];

                                            ulong event_timestamp = timestamp + (ulong)time_event.m_time_delta;

                                            List<sData> result_data = cList<sData>.CreateList(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                                                                                              new sData("Time delta", time_event.m_time_delta),
                                                                                              new sData("Time window", time_event.m_detection_time_window),
                                                                                              new sData("Event source", time_event.m_event_source),
                                                                                              new sData("Event data", time_event.m_event_data));

                                            stream.AddElement(event_timestamp, eTimeEventTag.TIME_EVENT, eCreator.PROBITBENCH, result_data);
                                        }
                                    }
                                }
                            }
                            return;
                        }
                    // Single decoded frame: exactly 10 entries are required. After session
                    // tracking the frame goes to the DALI stream, with the packet index used as
                    // the sub id.
                    case cProbitFrame.eProbitAnswerAndUpdate.FRAME_RECEIVED: //Single Frame
                        {
                            if (frame_ok)
                            {
                                frame_ok = (probit_frame.m_frame_data.Count == 10);
                            }

                            if (frame_ok)
                            {
                                cTimeStream stream = m_timestream_handler.GetStream(SESSION_EVENT_STREAM_ID);
                                if (stream != null)
                                {
                                    object[] parameters2 = null;
                                    bool found_new_app_id = false;

                                    List<sData> session_result_data = cList<sData>.CreateList(new sData("ChangeID", app_id_and_sub_id_u16));

                                    if (m_com_handler_probit_receive_state.m_last_id < 0)
                                    {
                                        sub_id = 0;

                                        lock (stream)
                                        {
                                            if (app_id_and_sub_id_u16 == 0)
                                            {
                                                stream.AddElement(timestamp, eSessionTag.STOP_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                            }
                                            else
                                            {
                                                stream.AddElement(timestamp, eSessionTag.APP_ID_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                            }
                                            parameters2 = GetCallbackParameters(stream);
                                        }
                                        found_new_app_id = true;
                                    }
                                    else
                                    {
                                        sub_id = Convert.ToByte(m_com_handler_probit_receive_state.m_last_id & 0xff);

                                        if (m_com_handler_probit_receive_state.m_last_id != app_id_and_sub_id_u16)
                                        {
                                            lock (stream)
                                            {
                                                if (app_id_and_sub_id_u16 == 0)
                                                {
                                                    stream.AddElement(timestamp, eSessionTag.STOP_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                                }
                                                else
                                                {
                                                    stream.AddElement(timestamp, eSessionTag.APP_ID_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                                }
                                                parameters2 = GetCallbackParameters(stream);
                                            }
                                            found_new_app_id = true;
                                        }
                                    }

                                    if (found_new_app_id && parameters2 != null && !m_com_handler_probit_receive_state.m_mute_update_communication)
                                    {
                                        if (m_application_handler.m_application_list != null)
                                        {
                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                            {
                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_SESSION_CHANGE, parameters2, new byte[] { app_id, sub_id });
                                            }
                                        }
                                    }

                                    m_com_handler_probit_receive_state.m_last_id = app_id_and_sub_id_u16;
                                }
                            }

                            if (frame_ok)
                            {
                                cTimeStream stream2 = m_timestream_handler.GetStream(DALI_EVENT_STREAM_ID);
                                if (stream2 != null)
                                {
                                    object[] parameters3 = null;
                                    object[] parameters4 = null;

                                    lock (stream2)
                                    {
                                        List<sData> receive_begin_detection = null;
                                        List<sData> data = null;
                                        eDALIEventTag tag = eDALIEventTag.RECEIVE_BEGIN_DETECTION;
                                        ulong timestamp2 = 0;

                                        // Decoded with the bench receive state and without site
                                        // data, so the ED2 reference-time substitution for site
                                        // frames does not apply.
                                        data = GetFrameReceivedResultData(app_id, packet_index, probit_frame, ref timestamp2, ref tag, ref receive_begin_detection, ref m_com_handler_probit_receive_state);
                                        if (data != null)
                                        {
                                            if (receive_begin_detection != null)
                                            {
                                                stream2.AddElement(timestamp2, eDALIEventTag.RECEIVE_BEGIN, eCreator.PROBITBENCH, receive_begin_detection);
                                                // Snapshots are taken right after each AddElement,
                                                // so the first callback carries the receive-begin
                                                // element and the second the frame element.
                                                parameters3 = GetCallbackParametersWithAppID(stream2, (byte)0);
                                            }

                                            stream2.AddElement(timestamp2, tag, eCreator.PROBITBENCH, data);
                                            parameters4 = GetCallbackParametersWithAppID(stream2, (byte)0);

                                            // Raises the bench clock to the frame's event time; an
                                            // older frame leaves the clock as it is.
                                            timestamp = SetCurrentTimestamp(timestamp2);

                                            CreateIndex();
                                        }
                                    }

                                    // Callbacks run after the stream lock is released, so an
                                    // application that reads the DALI stream from its callback
                                    // does not block other writers.
                                    if (parameters3 != null && !m_com_handler_probit_receive_state.m_mute_update_communication)
                                    {
                                        if (m_application_handler.m_application_list != null)
                                        {
                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                            {
                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE, parameters3, new byte[] { app_id });
                                            }
                                        }
                                    }

                                    if (parameters4 != null && !m_com_handler_probit_receive_state.m_mute_update_communication)
                                    {
                                        if (m_application_handler.m_application_list != null)
                                        {
                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                            {
                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE, parameters4, new byte[] { app_id });
                                            }
                                        }
                                    }
                                }
                            }
                            return;
                        }
                    // Push-pull value change: at least two entries. The session-change and
                    // value-change callbacks here are sent even when updates are muted.
                    case cProbitFrame.eProbitAnswerAndUpdate.PUSH_PULL_DALI_FRAME:
                        {
                            if (frame_ok)
                            {
                                frame_ok = (probit_frame.m_frame_data.Count >= 2);
                            }

                            if (frame_ok)
                            {
                                cTimeStream stream = m_timestream_handler.GetStream(SESSION_EVENT_STREAM_ID);
                                if (stream != null)
                                {
                                    object[] parameters2 = null;
                                    bool found_new_app_id = false;

                                    List<sData> session_result_data = cList<sData>.CreateList(new sData("ChangeID", app_id_and_sub_id_u16));

                                    if (m_com_handler_probit_receive_state.m_last_id < 0)
                                    {
                                        sub_id = 0;

                                        lock (stream)
                                        {
                                            if (app_id_and_sub_id_u16 == 0)
                                            {
                                                stream.AddElement(timestamp, eSessionTag.STOP_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                            }
                                            else
                                            {
                                                stream.AddElement(timestamp, eSessionTag.APP_ID_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                            }
                                            parameters2 = GetCallbackParameters(stream);
                                        }
                                        found_new_app_id = true;
                                    }
                                    else
                                    {
                                        sub_id = Convert.ToByte(m_com_handler_probit_receive_state.m_last_id & 0xff);

                                        if (m_com_handler_probit_receive_state.m_last_id != app_id_and_sub_id_u16)
                                        {
                                            lock (stream)
                                            {
                                                if (app_id_and_sub_id_u16 == 0)
                                                {
                                                    stream.AddElement(timestamp, eSessionTag.STOP_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                                }
                                                else
                                                {
                                                    stream.AddElement(timestamp, eSessionTag.APP_ID_FRAME_RECEIVED, eCreator.PROBITBENCH, session_result_data);
                                                }
                                                parameters2 = GetCallbackParameters(stream);
                                            }
                                            found_new_app_id = true;
                                        }
                                    }

                                    if (found_new_app_id && parameters2 != null)
                                    {
                                        if (m_application_handler.m_application_list != null)
                                        {
                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                            {
                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_SESSION_CHANGE, parameters2, new byte[] { app_id, sub_id });
                                            }
                                        }
                                    }

                                    m_com_handler_probit_receive_state.m_last_id = app_id_and_sub_id_u16;
                                }
                            }

                            if (frame_ok)
                            {
                                cTimeStream stream = m_timestream_handler.GetStream(TIMING_STREAM_ID);
                                if (stream != null)
                                {
                                    object[] parameters2 = null;

                                    lock (stream)
                                    {
                                        List<sData> result_data = null;
                                        ulong timestamp2 = 0;

                                        result_data = GetGearDataValueChangeResultData(app_id, packet_index, probit_frame, ref timestamp2);

                                        // The element is stamped with the clock before it is
                                        // raised to the device timestamp from entry 0; the device
                                        // timestamp is also kept in the element's data.
                                        stream.AddElement(timestamp, eGearDataValueChangeTag.VALUE_CHANGE, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);

                                        timestamp = SetCurrentTimestamp(timestamp2);

                                        CreateIndex();
                                    }

                                    if (parameters2 != null)
                                    {
                                        if (m_application_handler.m_application_list != null)
                                        {
                                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                            {
                                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_VALUE_CHANGE, parameters2, new byte[] { app_id });
                                            }
                                        }
                                    }
                                }
                            }
                            return;
                        }
                    // Storage buffer packet: at least three entries, and an aggregated frame
                    // flagged with an error is dropped. Nothing is written to a stream, and the
                    // data list goes straight to the applications.
                    case cProbitFrame.eProbitAnswerAndUpdate.STORAGE_BLOCK_BUFFER:
                        {
                            if (frame_ok)
                            {
                                frame_ok = (probit_frame.m_frame_data.Count >= 3);
                                if (probit_frame.m_is_aggregated_frame && probit_frame.m_aggregated_frame_has_error)
                                {
                                    frame_ok = false;
                                }
                            }

                            if (frame_ok)
                            {
                                object[] parameters3 = null;

                                List<sData> data = GetStorageBlockBufferResultData(app_id, packet_index, probit_frame);
                                parameters3 = GetCallbackParametersForStorageBlockBufferData(data);

                                if (parameters3 != null)
                                {
                                    if (m_application_handler.m_application_list != null)
                                    {
                                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                        {
                                            application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_VALUE_CHANGE, parameters3, new byte[] { app_id });
                                        }
                                    }
                                }
                            }
                            return;
                        }
                    // Storage download packet: at least two entries, with the same
                    // aggregated-error rejection; it is also delivered as PROBIT_VALUE_CHANGE, and
                    // the first parameter entry tells it apart from buffer data.
                    case cProbitFrame.eProbitAnswerAndUpdate.STORAGE_BLOCK_DOWNLOAD:
                        {
                            if (frame_ok)
                            {
                                frame_ok = (probit_frame.m_frame_data.Count >= 2);
                                if (probit_frame.m_is_aggregated_frame && probit_frame.m_aggregated_frame_has_error)
                                {
                                    frame_ok = false;
                                }
                            }

                            if (frame_ok)
                            {
                                object[] parameters3 = null;

                                List<sData> data = GetStorageBlockDownloadResultData(app_id, packet_index, probit_frame);
                                parameters3 = GetCallbackParametersForStorageBlockDownloadData(data);

                                if (parameters3 != null)
                                {
                                    if (m_application_handler.m_application_list != null)
                                    {
                                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                                        {
                                            application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_VALUE_CHANGE, parameters3, new byte[] { app_id });
                                        }
                                    }
                                }
                            }
                            return;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Matches a primary Probit answer to the function the primary channel is waiting on. A
        /// match moves the state machine on, retries or ends the session. Any other answer is only
        /// logged with the API_CALL_FUNCTION_* tags. PROBIT_FUNCTION_CALL callbacks are sent after
        /// the transmit lock is released.
        /// </summary>
        private void ProbitAnswerReceiveEvent(eProbitAnswerResult result, List<object> parameters)
        {
            lock (m_answer_receive_event_lock)
            {
                if (parameters == null || (result != eProbitAnswerResult.ANSWERMSG_OK && result != eProbitAnswerResult.EXECUTION_DENIED_RECEIVED && result != eProbitAnswerResult.TIMEOUT))
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                int stream_id = (int)parameters[0];
                ushort app_id_and_sub_id_u16 = (ushort)((int)(parameters[1]) & 0xffff);
                cProbitFrame probit_frame = (cProbitFrame)parameters[2];

                byte app_id = Convert.ToByte(app_id_and_sub_id_u16 & 0xff);
                // Unlike the update handler, the answer handlers take the sub id from the high
                // byte, matching the layout produced by GetNextFrameID.
                byte sub_id = Convert.ToByte((app_id_and_sub_id_u16 >> 8) & 0xff);

                cTimeStream stream = m_timestream_handler.GetStream(TRIGGERED_EVENT_STREAM_ID);

                object[] parameters2 = null;

                // The transmit lock is taken inside the answer lock and the same way as on the
                // transmit thread, which takes m_transmit_lock before m_session_list; Retry and
                // WakeUp below lock the session list in that order too.
                lock (m_transmit_lock)
                {
                    cTransmissionThreadParameters params_item = null;

                    bool transmission_found = false;

                    // Only a function in WAIT_FOR_ANSWER whose full 16-bit frame id equals the
                    // answer's id counts as a match, so a late answer to an earlier, already
                    // retried function is only logged.
                    if (m_probit_transmission_thread.m_current_function != null && m_probit_transmission_thread.m_transmit_state == cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER)
                    {
                        if (m_probit_transmission_thread.m_current_function.m_frame_id == app_id_and_sub_id_u16)
                        {
                            transmission_found = true;

                            params_item = m_probit_transmission_thread;
                        }
                    }

                    if (transmission_found)
                    {
                        params_item.m_current_function.m_answer_result = GetAPICallbackResult(result);

                        List<sData> result_data = GetAPICallResultData(app_id, sub_id, probit_frame, stream_id, params_item.m_current_function.m_name);

                        switch (params_item.m_current_function.m_answer_result)
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                // The triggered-stream snapshot is kept on the function so the
                                // waiting application can read the answer element after it wakes.
                                params_item.m_current_function.m_result_data = parameters2;

                                // Restarting the send timer makes the next function wait the send
                                // delay before it is sent.
                                params_item.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                // Execution denied ends the whole session at once: stop time set,
                                // FINISHED_EXECUTION_DENIED, caller woken, channel back to idle.
                                params_item.m_current_session.m_result.SetStopTimestamp(timestamp);
                                params_item.m_current_session.m_result.SetResult(eSessionResult.FINISHED_EXECUTION_DENIED);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                                WakeUp(params_item);
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                // A timeout answer and any other result both go through Retry,
                                // which either schedules another attempt or ends the session with
                                // a result based on the function's call and answer results.
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                        }
                    }
                    else
                    {
                        // Unmatched answers get their name from the answer header, if cAPIDefines
                        // knows it.
                        List<sData> result_data = GetAPICallResultData(app_id, sub_id, probit_frame, stream_id, cProbitInterface.cAPIDefines.TryGetNameFromProbitAnswerHeader(probit_frame));

                        switch (GetAPICallbackResult(result))
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_ANSWER_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                        }
                    }
                }

                if (parameters2 != null)
                {
                    if (m_application_handler.m_application_list != null)
                    {
                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                        {
                            application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_FUNCTION_CALL, parameters2, new byte[] { app_id });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records special Probit events (failure, frame timeout, frame execution denied, stop
        /// request, lost packets) on the special stream and sends PROBIT_SPECIAL callbacks with an
        /// empty id array; other results are ignored.
        /// </summary>
        private void ProbitSpecialReceiveEvent(eProbitAnswerResult result, List<object> parameters)
        {
            lock (m_special_receive_event_lock)
            {
                if (parameters == null || (result != eProbitAnswerResult.FAILURE && result != eProbitAnswerResult.FRAME_TIMEOUT_RECEIVED && result != eProbitAnswerResult.FRAME_EXECUTION_DENIED_RECEIVED && result != eProbitAnswerResult.STOP_REQUEST_RECEIVED && result != eProbitAnswerResult.BLOCK_RECEIVE_CALLED))
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                int stream_id = (int)parameters[0];
                ushort app_id_and_sub_id_u16 = (ushort)((int)(parameters[1]) & 0xffff);
                cProbitFrame probit_frame = (cProbitFrame)parameters[2];

                byte app_id = Convert.ToByte(app_id_and_sub_id_u16 & 0xff);
                byte sub_id = Convert.ToByte((app_id_and_sub_id_u16 >> 8) & 0xff);

                cTimeStream stream = m_timestream_handler.GetStream(SPECIAL_EVENT_STREAM_ID);
                object[] parameters2 = null;

                if (stream != null)
                {
                    bool found_result = true;
                    List<sData> result_data = cList<sData>.CreateList(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)), new sData("Source", "Probit"));

                    switch (result)
                    {
                        case eProbitAnswerResult.STOP_REQUEST_RECEIVED:
                            // A stop-request frame whose first byte is 0xff is always logged as
                            // debug data; one with any other first byte is logged only when the
                            // debug-data command-line switch is on, and otherwise nothing is
                            // recorded.
                            if (probit_frame.m_frame_data.Count >= 1)
                            {
                                if (((cUChar)probit_frame.m_frame_data[0]).m_value == 0xff)
                                {
                                    lock (stream)
                                    {
                                        // The debug data list replaces the prepared clock and
                                        // source list, so these elements carry app id, sub id and
                                        // the payload only.
                                        result_data = GetDebugDataResultData(app_id, sub_id, probit_frame);
                                        // The debug-data switch is also passed as the fifth
                                        // AddElement argument, the position
                                        // ProbitUpdateReceiveEvent_ProbitSite uses for
                                        // write_protocol.
                                        stream.AddElement(timestamp, eDebugEventTag.DEBUG_DATA, eCreator.PROBITBENCH, result_data, cCommandLine.m_probitbench_debug_data_log);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                else
                                {
                                    if (cCommandLine.m_probitbench_debug_data_log)
                                    {
                                        lock (stream)
                                        {
                                            result_data = GetDebugDataResultData(app_id, sub_id, probit_frame);
                                            stream.AddElement(timestamp, eDebugEventTag.DEBUG_DATA, eCreator.PROBITBENCH, result_data, cCommandLine.m_probitbench_debug_data_log);
                                            parameters2 = GetCallbackParameters(stream);
                                        }
                                    }
                                    else
                                    {
                                        found_result = false;
                                    }
                                }
                            }
                            else
                            {
                                found_result = false;
                            }
                            break;
                        case eProbitAnswerResult.FAILURE:
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.FRAME_FAILURE, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        case eProbitAnswerResult.FRAME_EXECUTION_DENIED_RECEIVED:
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.FRAME_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        case eProbitAnswerResult.FRAME_TIMEOUT_RECEIVED:
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.FRAME_TIMEOUT, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        case eProbitAnswerResult.BLOCK_RECEIVE_CALLED:
                            // For this result the framework's parameters[0] carries the
                            // lost-packet count rather than a stream id.
                            result_data.Add(new sData("Number of lost packets", stream_id));
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.LOST_PACKETS, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        default:
                            found_result = false;
                            break;
                    }

                    if (found_result && parameters2 != null)
                    {
                        if (m_application_handler.m_application_list != null)
                        {
                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                            {
                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_SPECIAL, parameters2, new byte[] { });
                            }
                        }

                        return;
                    }
                }
            }
        }

        //Probit Secondary
        private void ProbitSecondaryUpdateReceiveEvent(eProbitAnswerResult result, List<object> parameters)
        {

        }

        /// <summary>
        /// Same matching as ProbitAnswerReceiveEvent, but against the secondary channel; callbacks
        /// are sent as PROBIT_SECONDARY_FUNCTION_CALL.
        /// </summary>
        private void ProbitSecondaryAnswerReceiveEvent(eProbitAnswerResult result, List<object> parameters)
        {
            // Shares the answer lock with the primary and measurement handlers, so answers from
            // different devices are processed one at a time.
            lock (m_answer_receive_event_lock)
            {
                if (parameters == null || (result != eProbitAnswerResult.ANSWERMSG_OK && result != eProbitAnswerResult.EXECUTION_DENIED_RECEIVED && result != eProbitAnswerResult.TIMEOUT))
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                int stream_id = (int)parameters[0];
                ushort app_id_and_sub_id_u16 = (ushort)((int)(parameters[1]) & 0xffff);
                cProbitFrame probit_frame = (cProbitFrame)parameters[2];

                byte app_id = Convert.ToByte(app_id_and_sub_id_u16 & 0xff);
                byte sub_id = Convert.ToByte((app_id_and_sub_id_u16 >> 8) & 0xff);

                cTimeStream stream = m_timestream_handler.GetStream(TRIGGERED_EVENT_STREAM_ID);

                object[] parameters2 = null;

                lock (m_transmit_lock)
                {
                    cTransmissionThreadParameters params_item = null;

                    bool transmission_found = false;

                    // Only the secondary channel is checked, so an answer id that happens to match
                    // the primary channel's function is not taken as a match here.
                    if (m_probit_secondary_transmission_thread.m_current_function != null && m_probit_secondary_transmission_thread.m_transmit_state == cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER)
                    {
                        if (m_probit_secondary_transmission_thread.m_current_function.m_frame_id == app_id_and_sub_id_u16)
                        {
                            transmission_found = true;

                            params_item = m_probit_secondary_transmission_thread;
                        }
                    }

                    if (transmission_found)
                    {
                        params_item.m_current_function.m_answer_result = GetAPICallbackResult(result);

                        List<sData> result_data = GetAPICallResultData(app_id, sub_id, probit_frame, stream_id, params_item.m_current_function.m_name);

                        switch (params_item.m_current_function.m_answer_result)
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_current_function.m_result_data = parameters2;

                                params_item.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_current_session.m_result.SetStopTimestamp(timestamp);
                                params_item.m_current_session.m_result.SetResult(eSessionResult.FINISHED_EXECUTION_DENIED);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                                // As on the primary channel, execution denied ends the session,
                                // wakes the caller and lets Idle pick the next queued secondary
                                // session.
                                WakeUp(params_item);
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                        }
                    }
                    else
                    {
                        // Unmatched secondary answers are only logged and sent to applications;
                        // the transmit state is left as it is.
                        List<sData> result_data = GetAPICallResultData(app_id, sub_id, probit_frame, stream_id, cProbitInterface.cAPIDefines.TryGetNameFromProbitAnswerHeader(probit_frame));

                        switch (GetAPICallbackResult(result))
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_ANSWER_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                        }
                    }
                }

                if (parameters2 != null)
                {
                    if (m_application_handler.m_application_list != null)
                    {
                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                        {
                            application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_SECONDARY_FUNCTION_CALL, parameters2, new byte[] { app_id });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same special-event handling as the primary Probit; elements are tagged with source
        /// "Probit secondary" and sent as PROBIT_SECONDARY_SPECIAL.
        /// </summary>
        private void ProbitSecondarySpecialReceiveEvent(eProbitAnswerResult result, List<object> parameters)
        {
            lock (m_special_receive_event_lock)
            {
                if (parameters == null || (result != eProbitAnswerResult.FAILURE && result != eProbitAnswerResult.FRAME_TIMEOUT_RECEIVED && result != eProbitAnswerResult.FRAME_EXECUTION_DENIED_RECEIVED && result != eProbitAnswerResult.STOP_REQUEST_RECEIVED && result != eProbitAnswerResult.BLOCK_RECEIVE_CALLED))
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                int stream_id = (int)parameters[0];
                ushort app_id_and_sub_id_u16 = (ushort)((int)(parameters[1]) & 0xffff);
                cProbitFrame probit_frame = (cProbitFrame)parameters[2];

                byte app_id = Convert.ToByte(app_id_and_sub_id_u16 & 0xff);
                byte sub_id = Convert.ToByte((app_id_and_sub_id_u16 >> 8) & 0xff);

                cTimeStream stream = m_timestream_handler.GetStream(SPECIAL_EVENT_STREAM_ID);

                object[] parameters2 = null;

                if (stream != null)
                {
                    bool found_result = true;
                    List<sData> result_data = cList<sData>.CreateList(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)), new sData("Source", "Probit secondary"));

                    switch (result)
                    {
                        case eProbitAnswerResult.STOP_REQUEST_RECEIVED:
                            if (probit_frame.m_frame_data.Count >= 1)
                            {
                                // As on the primary device, 0xff as the first byte forces the
                                // debug element; otherwise the debug-data switch decides.
                                if (((cUChar)probit_frame.m_frame_data[0]).m_value == 0xff)
                                {
                                    lock (stream)
                                    {
                                        result_data = GetDebugDataResultData(app_id, sub_id, probit_frame);
                                        stream.AddElement(timestamp, eDebugEventTag.DEBUG_DATA, eCreator.PROBITBENCH, result_data, cCommandLine.m_probitbench_debug_data_log);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                else
                                {
                                    if (cCommandLine.m_probitbench_debug_data_log)
                                    {
                                        lock (stream)
                                        {
                                            result_data = GetDebugDataResultData(app_id, sub_id, probit_frame);
                                            stream.AddElement(timestamp, eDebugEventTag.DEBUG_DATA, eCreator.PROBITBENCH, result_data, cCommandLine.m_probitbench_debug_data_log);
                                            parameters2 = GetCallbackParameters(stream);
                                        }
                                    }
                                    else
                                    {
                                        found_result = false;
                                    }
                                }
                            }
                            else
                            {
                                found_result = false;
                            }
                            break;
                        case eProbitAnswerResult.FAILURE:
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.FRAME_FAILURE, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        case eProbitAnswerResult.FRAME_EXECUTION_DENIED_RECEIVED:
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.FRAME_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        case eProbitAnswerResult.FRAME_TIMEOUT_RECEIVED:
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.FRAME_TIMEOUT, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        case eProbitAnswerResult.BLOCK_RECEIVE_CALLED:
                            // parameters[0] holds the lost-packet count for this result.
                            result_data.Add(new sData("Number of lost packets", stream_id));
                            lock (stream)
                            {
                                stream.AddElement(timestamp, eSpecialEventTag.LOST_PACKETS, eCreator.PROBITBENCH, result_data);
                                parameters2 = GetCallbackParameters(stream);
                            }
                            break;
                        default:
                            found_result = false;
                            break;
                    }

                    if (found_result && parameters2 != null)
                    {
                        if (m_application_handler.m_application_list != null)
                        {
                            foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                            {
                                application_info.DoCallback(cApplicationInfo.eCallbackType.PROBIT_SECONDARY_SPECIAL, parameters2, new byte[] { });
                            }
                        }
                    }
                }
            }
        }

        //Measurement
        internal eAPICallbackResult GetLightAPICallbackResult(eMeasurementAnswerResult result)
        {
            // Measurement FAILURE is mapped to TIMEOUT, so a failed light measurement goes through
            // Retry like a missing answer; STATUS_EXECUTION_DENIED ends the session.
            if (result == eMeasurementAnswerResult.FAILURE)
            {
                return eAPICallbackResult.TIMEOUT;
            }
            else if (result == eMeasurementAnswerResult.ANSWERMSG_OK)
            {
                return eAPICallbackResult.OK;
            }
            else if (result == eMeasurementAnswerResult.STATUS_EXECUTION_DENIED)
            {
                return eAPICallbackResult.EXECUTION_DENIED;
            }
            else
            {
                return eAPICallbackResult.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// Same header keys as GetAPICallResultData, followed by whichever of channel, value and
        /// unit the Extech frame's GetValue returned; each one is logged only when it is present.
        /// </summary>
        private List<sData> GetLightAPICallResultData(byte app_id, byte sub_id, cExtechFrame extech_frame, int used_retries, string api_call_name)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (api_call_name != null)
            {
                if (api_call_name.Length > 0)
                {
                    result.Add(new sData("APIName", api_call_name));
                }
                else
                {
                    result.Add(new sData("APIName", "unknown"));
                }
            }
            if (used_retries >= 0)
            {
                result.Add(new sData("Used retries", used_retries));
            }

            if (extech_frame != null)
            {
                int? measure_channel = null;
                string measure_unit = null;
                double? measure_value = extech_frame.GetValue(out measure_channel, out measure_unit);

                if (measure_channel.HasValue)
                {
                    result.Add(new sData("Measure channel", measure_channel.Value));
                }
                if (measure_value.HasValue)
                {
                    result.Add(new sData("Measured value", measure_value.Value));
                }
                if (measure_unit != null)
                {
                    result.Add(new sData("Measure unit", measure_unit));
                }
            }

            return result;
        }

        /// <summary>
        /// Matches a light-measurement answer to the light channel's waiting function by full frame
        /// id; the id is an int here and the app and sub bytes are taken from its two low bytes.
        /// OK, EXECUTION_DENIED and FAILURE are accepted, FAILURE being handled as a timeout.
        /// </summary>
        private void LightMeasurementAnswerReceiveEvent(eMeasurementAnswerResult result, List<object> parameters)
        {
            lock (m_answer_receive_event_lock)
            {
                if (parameters == null || (result != eMeasurementAnswerResult.ANSWERMSG_OK && result != eMeasurementAnswerResult.STATUS_EXECUTION_DENIED && result != eMeasurementAnswerResult.FAILURE))
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                int stream_id = (int)parameters[0];
                int full_frame_id = (int)parameters[1];
                cExtechFrame extech_frame = (cExtechFrame)parameters[2];

                byte app_id = Convert.ToByte(full_frame_id & 0xff);
                byte sub_id = Convert.ToByte((full_frame_id >> 8) & 0xff);

                cTimeStream stream = m_timestream_handler.GetStream(TRIGGERED_EVENT_STREAM_ID);

                object[] parameters2 = null;

                lock (m_transmit_lock)
                {
                    cTransmissionThreadParameters params_item = null;

                    bool transmission_found = false;

                    // Only the light channel is checked; the colour channel has its own handler
                    // even though both come from the same framework.
                    if (m_light_measurement_transmission_thread.m_current_function != null && m_light_measurement_transmission_thread.m_transmit_state == cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER)
                    {
                        if (m_light_measurement_transmission_thread.m_current_function.m_frame_id == full_frame_id)
                        {
                            transmission_found = true;

                            params_item = m_light_measurement_transmission_thread;
                        }
                    }

                    if (transmission_found)
                    {
                        params_item.m_current_function.m_answer_result = GetLightAPICallbackResult(result);

                        List<sData> result_data = GetLightAPICallResultData(app_id, sub_id, extech_frame, stream_id, params_item.m_current_function.m_name);

                        switch (params_item.m_current_function.m_answer_result)
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_current_function.m_result_data = parameters2;

                                params_item.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_current_session.m_result.SetStopTimestamp(timestamp);
                                params_item.m_current_session.m_result.SetResult(eSessionResult.FINISHED_EXECUTION_DENIED);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                                WakeUp(params_item);
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                // A FAILURE answer arrives here as TIMEOUT, so it uses up a
                                // session retry rather than ending the session.
                                Retry(params_item);
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                        }
                    }
                    else
                    {
                        // Unmatched light answers have no name source, and the empty name is
                        // logged as "unknown".
                        List<sData> result_data = GetLightAPICallResultData(app_id, sub_id, extech_frame, stream_id, "");

                        switch (GetLightAPICallbackResult(result))
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_ANSWER_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                        }
                    }
                }

                if (parameters2 != null)
                {
                    if (m_application_handler.m_application_list != null)
                    {
                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                        {
                            application_info.DoCallback(cApplicationInfo.eCallbackType.MEASURE_LIGHT, parameters2, new byte[] { app_id });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only EXECUTION_DENIED_RECEIVED is recorded, as a FRAME_EXECUTION_DENIED_RECEIVED element
        /// with source "LightMeasurement"; at least three parameters are still required, though
        /// their content is not read.
        /// </summary>
        private void LightMeasurementSpecialReceiveEvent(eMeasurementAnswerResult result, List<object> parameters)
        {
            lock (m_special_receive_event_lock)
            {
                if (parameters == null || result != eMeasurementAnswerResult.EXECUTION_DENIED_RECEIVED)
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                cTimeStream stream = m_timestream_handler.GetStream(SPECIAL_EVENT_STREAM_ID);
                object[] parameters2 = null;

                if (stream != null)
                {
                    bool found_result = true;
                    List<sData> result_data = cList<sData>.CreateList(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)), new sData("Source", "LightMeasurement"));

                    if (result == eMeasurementAnswerResult.EXECUTION_DENIED_RECEIVED)
                    {
                        lock (stream)
                        {
                            stream.AddElement(timestamp, eSpecialEventTag.FRAME_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                            parameters2 = GetCallbackParameters(stream);
                        }
                    }
                    else
                    {
                        found_result = false;
                    }

                    // Sent as MEASURE_SPECIAL with an empty id array, the same callback type the
                    // colour handler uses; the source key tells them apart.
                    if (found_result && parameters2 != null && m_application_handler.m_application_list != null)
                    {
                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                        {
                            application_info.DoCallback(cApplicationInfo.eCallbackType.MEASURE_SPECIAL, parameters2, new byte[] { });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same mapping as the light device: FAILURE becomes TIMEOUT and goes through Retry.
        /// </summary>
        internal eAPICallbackResult GetColourAPICallbackResult(eMeasurementAnswerResult result)
        {
            if (result == eMeasurementAnswerResult.FAILURE)
            {
                return eAPICallbackResult.TIMEOUT;
            }
            else if (result == eMeasurementAnswerResult.ANSWERMSG_OK)
            {
                return eAPICallbackResult.OK;
            }
            else if (result == eMeasurementAnswerResult.STATUS_EXECUTION_DENIED)
            {
                return eAPICallbackResult.EXECUTION_DENIED;
            }
            else
            {
                return eAPICallbackResult.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// The first getter that succeeds decides the keys, in the order photopic, Tc, xy, flicker.
        /// An xy reading yields "Measured value0" and "Measured value1", and a flicker reading
        /// yields value0 to value4.
        /// </summary>
        private List<sData> GetColourAPICallResultData(byte app_id, byte sub_id, cGigahertzOptikFrame gh_optik_frame, int used_retries, string api_call_name)
        {
            List<sData> result = new List<sData>();

            result.Add(new sData("AppID", app_id));
            result.Add(new sData("SubID", sub_id));

            if (api_call_name != null)
            {
                if (api_call_name.Length > 0)
                {
                    result.Add(new sData("APIName", api_call_name));
                }
                else
                {
                    result.Add(new sData("APIName", "unknown"));
                }
            }
            if (used_retries >= 0)
            {
                result.Add(new sData("Used retries", used_retries));
            }

            if (gh_optik_frame != null)
            {
                int ph_value = 0;
                int tc_value = 0;
                double xy0_value = 0;
                double xy1_value = 0;
                double flicker_percent = 0;
                double flicker_delta = 0;
                double flicker_deltaEE = 0;
                double frequency = 0;
                double modulation = 0;

                if (gh_optik_frame.GetPhotopicValue(ref ph_value))
                {
                    result.Add(new sData("Measured value", ph_value));
                }
                else if (gh_optik_frame.GetTcValue(ref tc_value))
                {
                    result.Add(new sData("Measured value", tc_value));
                }
                else if (gh_optik_frame.GetXYValue(ref xy0_value, ref xy1_value))
                {
                    result.Add(new sData("Measured value0", xy0_value));
                    result.Add(new sData("Measured value1", xy1_value));
                }
                else if (gh_optik_frame.GetFlickerValue(ref flicker_percent, ref flicker_delta, ref flicker_deltaEE, ref frequency, ref modulation))
                {
                    result.Add(new sData("Measured value0", flicker_percent));
                    result.Add(new sData("Measured value1", flicker_delta));
                    result.Add(new sData("Measured value2", flicker_deltaEE));
                    result.Add(new sData("Measured value3", frequency));
                    result.Add(new sData("Measured value4", modulation));
                }
            }

            return result;
        }

        /// <summary>
        /// Colour counterpart of LightMeasurementAnswerReceiveEvent; it matches against the colour
        /// channel and sends MEASURE_COLOR callbacks.
        /// </summary>
        private void ColourMeasurementAnswerReceiveEvent(eMeasurementAnswerResult result, List<object> parameters)
        {
            lock (m_answer_receive_event_lock)
            {
                if (parameters == null || (result != eMeasurementAnswerResult.ANSWERMSG_OK && result != eMeasurementAnswerResult.STATUS_EXECUTION_DENIED && result != eMeasurementAnswerResult.FAILURE))
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                int stream_id = (int)parameters[0];
                int full_frame_id = (int)parameters[1];
                cGigahertzOptikFrame gh_optik_frame = (cGigahertzOptikFrame)parameters[2];

                byte app_id = Convert.ToByte(full_frame_id & 0xff);
                byte sub_id = Convert.ToByte((full_frame_id >> 8) & 0xff);

                cTimeStream stream = m_timestream_handler.GetStream(TRIGGERED_EVENT_STREAM_ID);

                object[] parameters2 = null;

                lock (m_transmit_lock)
                {
                    cTransmissionThreadParameters params_item = null;

                    bool transmission_found = false;

                    // Matching uses the full int frame id, as for the light channel.
                    if (m_colour_measurement_transmission_thread.m_current_function != null && m_colour_measurement_transmission_thread.m_transmit_state == cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER)
                    {
                        if (m_colour_measurement_transmission_thread.m_current_function.m_frame_id == full_frame_id)
                        {
                            transmission_found = true;

                            params_item = m_colour_measurement_transmission_thread;
                        }
                    }

                    if (transmission_found)
                    {
                        params_item.m_current_function.m_answer_result = GetColourAPICallbackResult(result);

                        List<sData> result_data = GetColourAPICallResultData(app_id, sub_id, gh_optik_frame, stream_id, params_item.m_current_function.m_name);

                        switch (params_item.m_current_function.m_answer_result)
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_current_function.m_result_data = parameters2;

                                params_item.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_current_session.m_result.SetStopTimestamp(timestamp);
                                params_item.m_current_session.m_result.SetResult(eSessionResult.FINISHED_EXECUTION_DENIED);
                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                                WakeUp(params_item);
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }

                                params_item.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                Retry(params_item);
                                break;
                        }
                    }
                    else
                    {
                        // Unmatched colour answers are logged with the name "unknown".
                        List<sData> result_data = GetColourAPICallResultData(app_id, sub_id, gh_optik_frame, stream_id, "");

                        switch (GetColourAPICallbackResult(result))
                        {
                            case eAPICallbackResult.OK:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_OK, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.EXECUTION_DENIED:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            case eAPICallbackResult.TIMEOUT:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_ANSWER_TIMEOUT_RECEIVED, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                            default:
                                if (stream != null)
                                {
                                    lock (stream)
                                    {
                                        stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_FUNCTION_RETURN_USER_ERROR, eCreator.PROBITBENCH, result_data);
                                        parameters2 = GetCallbackParameters(stream);
                                    }
                                }
                                break;
                        }
                    }
                }

                if (parameters2 != null)
                {
                    if (m_application_handler.m_application_list != null)
                    {
                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                        {
                            application_info.DoCallback(cApplicationInfo.eCallbackType.MEASURE_COLOR, parameters2, new byte[] { app_id });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records only colour EXECUTION_DENIED_RECEIVED events, as elements with source
        /// "ColourMeasurement", and sends MEASURE_SPECIAL.
        /// </summary>
        private void ColourMeasurementSpecialReceiveEvent(eMeasurementAnswerResult result, List<object> parameters)
        {
            lock (m_special_receive_event_lock)
            {
                if (parameters == null || result != eMeasurementAnswerResult.EXECUTION_DENIED_RECEIVED)
                {
                    return;
                }

                if (parameters.Count < 3)
                {
                    return;
                }

                ulong timestamp = GetCurrentTimestamp();

                cTimeStream stream = m_timestream_handler.GetStream(SPECIAL_EVENT_STREAM_ID);
                object[] parameters2 = null;

                if (stream != null)
                {
                    bool found_result = true;
                    List<sData> result_data = cList<sData>.CreateList(new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)), new sData("Source", "ColourMeasurement"));

                    if (result == eMeasurementAnswerResult.EXECUTION_DENIED_RECEIVED)
                    {
                        lock (stream)
                        {
                            stream.AddElement(timestamp, eSpecialEventTag.FRAME_EXECUTION_DENIED_RECEIVED, eCreator.PROBITBENCH, result_data);
                            parameters2 = GetCallbackParameters(stream);
                        }
                    }
                    else
                    {
                        found_result = false;
                    }

                    if (found_result && parameters2 != null && m_application_handler.m_application_list != null)
                    {
                        foreach (cApplicationInfo application_info in m_application_handler.m_application_list)
                        {
                            application_info.DoCallback(cApplicationInfo.eCallbackType.MEASURE_SPECIAL, parameters2, new byte[] { });
                        }
                    }
                }
            }
        }

        //Transmit
        protected class cTransmissionThreadParameters
        {
            /// <summary>
            /// Channel states. IDLE looks for a queued session, SEND_NEXT_FUNCTION sends once the
            /// send delay has passed, WAIT_FOR_ANSWER waits for an answer handler or the answer
            /// timeout, WAKE_UP_APP ends the session and wakes the caller, and RETRY asks the
            /// session whether to try again.
            /// </summary>
            public enum eTransmitStates
            {
                IDLE,
                SEND_NEXT_FUNCTION,
                WAIT_FOR_ANSWER,
                WAKE_UP_APP,
                RETRY
            }

            /// <summary>
            /// Session being run on this channel, null when idle; InitTransmission finishes it with
            /// FINISHED_UNKNOWN_ERROR on reset.
            /// </summary>
            public cApplicationSession m_current_session;
            /// <summary>
            /// Function last fetched from the session; the answer handlers compare its m_frame_id
            /// with incoming answers.
            /// </summary>
            public cAPIFunction m_current_function;
            public eTransmitStates m_transmit_state;
            /// <summary>
            /// Set when a function enters WAIT_FOR_ANSWER; the answer timeout is measured from it.
            /// </summary>
            public long m_transmit_timeout_timestamp;
            /// <summary>
            /// Set whenever the next send is scheduled; SEND_NEXT_FUNCTION waits until more than
            /// SEND_NEXT_TRANSMISSION_DELAY ms have passed since it.
            /// </summary>
            public long m_send_next_timeout_timestamp;
            /// <summary>
            /// Inclusive range of session queue indexes this channel serves; Idle scans it from max
            /// down to min.
            /// </summary>
            public int min_queue_type;
            public int max_queue_type;
        }

        /// <summary>
        /// One queue per eSessionQueueType entry, eight in all; each channel's queue range is set
        /// in InitTransmission.
        /// </summary>
        protected const int MAX_QUEUE_TYPES = 8;
        /// <summary>
        /// The numeric value is the queue index: Probit uses 0–2, Probit secondary 3–5, light 6 and
        /// colour 7, and within a range the higher index is served first.
        /// </summary>
        public enum eSessionQueueType
        {
            PROBIT_LOW,
            PROBIT_MEDIUM,
            PROBIT_HIGH,
            PROBIT_SECONDARY_LOW,
            PROBIT_SECONDARY_MEDIUM,
            PROBIT_SECONDARY_HIGH,
            LIGHT_MEASUREMENT,
            COLOUR_MEASUREMENT
        }

        /// <summary>
        /// Rolling counter for the high byte of frame ids; reset to 0 by InitTransmission.
        /// </summary>
        protected byte m_sub_id;
        protected Thread m_transmit_thread;
        /// <summary>
        /// Used both as the sleep between thread passes and as the minimum gap before the next
        /// function is sent.
        /// </summary>
        protected const int SEND_NEXT_TRANSMISSION_DELAY = 1; //ms
        /// <summary>
        /// Loop condition of TransmitThread, set true just before the thread is created; volatile
        /// so the loop sees a change made on another thread.
        /// </summary>
        protected volatile bool m_transmit_thread_active = false;

        /// <summary>
        /// Guards all four channel states and m_open_calls; the transmit thread holds it for a
        /// whole pass, and the answer handlers hold it while matching.
        /// </summary>
        protected object m_transmit_lock = new object();
        /// <summary>
        /// The queues are created on the first InitTransmission and emptied, not replaced, on later
        /// calls; the array itself is also the lock object for queue access.
        /// </summary>
        protected Queue<cApplicationSession>[] m_session_list = new Queue<cApplicationSession>[MAX_QUEUE_TYPES];

        /// <summary>
        /// Four independent channel states, stepped in this order on each thread pass.
        /// </summary>
        protected cTransmissionThreadParameters m_probit_transmission_thread = new cTransmissionThreadParameters();
        protected cTransmissionThreadParameters m_probit_secondary_transmission_thread = new cTransmissionThreadParameters();
        protected cTransmissionThreadParameters m_light_measurement_transmission_thread = new cTransmissionThreadParameters();
        protected cTransmissionThreadParameters m_colour_measurement_transmission_thread = new cTransmissionThreadParameters();

        /// <summary>
        /// Number of functions whose answer result is still UNKNOWN_ERROR, recounted on every pass
        /// by TransmitThread and returned by GetNumberOfOpenCalls.
        /// </summary>
        protected int m_open_calls = 0;

        /// <summary>
        /// Resets every queue and channel: queued and running sessions finish with
        /// FINISHED_UNKNOWN_ERROR and their waiters are woken. The frame counter restarts, and each
        /// channel goes back to IDLE with its queue range. Only the constructor asks for the thread
        /// to be created.
        /// </summary>
        protected bool InitTransmission(bool create_thread = false)
        {
            lock (m_transmit_lock)
            {
                // Lock order is m_transmit_lock, then m_session_list, the same order the transmit
                // thread uses.
                lock (m_session_list)
                {
                    m_sub_id = 0;

                    for (int i = 0; i < MAX_QUEUE_TYPES; i++)
                    {
                        if (m_session_list[i] == null)
                        {
                            m_session_list[i] = new Queue<cApplicationSession>();
                        }
                        else
                        {
                            foreach (cApplicationSession session in m_session_list[i])
                            {
                                // Every queued session is finished and woken before the queue is
                                // cleared, so no caller waiting on its result is left blocked.
                                session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
                                session.m_result.WakeUp();
                            }

                            m_session_list[i].Clear();
                        }
                    }

                    if (m_probit_transmission_thread.m_current_session != null)
                    {
                        m_probit_transmission_thread.m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
                        m_probit_transmission_thread.m_current_session.m_result.WakeUp();
                        m_probit_transmission_thread.m_current_session = null;
                    }
                    m_probit_transmission_thread.m_current_function = null;
                    m_probit_transmission_thread.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                    m_probit_transmission_thread.m_transmit_timeout_timestamp = 0;
                    // MAX_QUEUE_TYPES − 6 = 2 with a minimum of 0, so the Probit channel serves
                    // PROBIT_LOW to PROBIT_HIGH.
                    m_probit_transmission_thread.max_queue_type = MAX_QUEUE_TYPES - 6;
                    m_probit_transmission_thread.min_queue_type = 0;

                    if (m_probit_secondary_transmission_thread.m_current_session != null)
                    {
                        m_probit_secondary_transmission_thread.m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
                        m_probit_secondary_transmission_thread.m_current_session.m_result.WakeUp();
                        m_probit_secondary_transmission_thread.m_current_session = null;
                    }
                    m_probit_secondary_transmission_thread.m_current_function = null;
                    m_probit_secondary_transmission_thread.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                    m_probit_secondary_transmission_thread.m_transmit_timeout_timestamp = 0;
                    // 8 − 3 = 5 down to 8 − 5 = 3, so the secondary channel serves
                    // PROBIT_SECONDARY_LOW to PROBIT_SECONDARY_HIGH.
                    m_probit_secondary_transmission_thread.max_queue_type = MAX_QUEUE_TYPES - 3;
                    m_probit_secondary_transmission_thread.min_queue_type = MAX_QUEUE_TYPES - 5;

                    if (m_light_measurement_transmission_thread.m_current_session != null)
                    {
                        m_light_measurement_transmission_thread.m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
                        m_light_measurement_transmission_thread.m_current_session.m_result.WakeUp();
                        m_light_measurement_transmission_thread.m_current_session = null;
                    }
                    m_light_measurement_transmission_thread.m_current_function = null;
                    m_light_measurement_transmission_thread.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                    m_light_measurement_transmission_thread.m_transmit_timeout_timestamp = 0;
                    // Light serves only queue 6, LIGHT_MEASUREMENT.
                    m_light_measurement_transmission_thread.max_queue_type = MAX_QUEUE_TYPES - 2;
                    m_light_measurement_transmission_thread.min_queue_type = MAX_QUEUE_TYPES - 2;

                    if (m_colour_measurement_transmission_thread.m_current_session != null)
                    {
                        m_colour_measurement_transmission_thread.m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
                        m_colour_measurement_transmission_thread.m_current_session.m_result.WakeUp();
                        m_colour_measurement_transmission_thread.m_current_session = null;
                    }
                    m_colour_measurement_transmission_thread.m_current_function = null;
                    m_colour_measurement_transmission_thread.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                    m_colour_measurement_transmission_thread.m_transmit_timeout_timestamp = 0;
                    // Colour serves only queue 7, COLOUR_MEASUREMENT.
                    m_colour_measurement_transmission_thread.max_queue_type = MAX_QUEUE_TYPES - 1;
                    m_colour_measurement_transmission_thread.min_queue_type = MAX_QUEUE_TYPES - 1;

                    m_open_calls = 0;
                }
            }

            if (create_thread)
            {
                m_transmit_thread_active = true;

                // The thread is created above normal priority and started at once, so it steps the
                // channels from construction onward.
                m_transmit_thread = cThread.Create_InvariantCulture(TransmitThread, true, ThreadPriority.AboveNormal, null);
                m_transmit_thread.Start();
            }

            return true;
        }

        /// <summary>
        /// Reuses the reset without starting a thread; pending work is ended, and the running
        /// thread stays.
        /// </summary>
        protected bool UninitTransmission()
        {
            return InitTransmission(false);
        }

        /// <summary>
        /// Creates the session that later AddAPIFunctions... calls fill for this application and
        /// returns its result object for the caller to wait on. An existing open session is
        /// replaced, and its result object is not woken. It returns false for an unknown id.
        /// </summary>
        public bool OpenNewApplicationSession(byte id, eSessionRetries session_retries, ref cSessionResult session_result)
        {
            cApplicationInfo info = m_application_handler.GetApplicationInfo(id);
            if (info != null)
            {
                info.m_open_session = new cApplicationSession(info.m_id, (int)session_retries, true, false);
                session_result = info.m_open_session.m_result;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as OpenNewApplicationSession but with the constructor flags swapped;
        /// SendNextFunction reads m_wait_for_answers and m_fast_sending from the session to decide
        /// whether to wait for answers or keep sending.
        /// </summary>
        public bool OpenNewFastApplicationSession(byte id, eSessionRetries session_retries, ref cSessionResult session_result)
        {
            cApplicationInfo info = m_application_handler.GetApplicationInfo(id);
            if (info != null)
            {
                info.m_open_session = new cApplicationSession(info.m_id, (int)session_retries, false, true);
                session_result = info.m_open_session.m_result;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the application's open session into the chosen queue and clears the open slot. An
        /// empty or already finished session is not queued: it is ended at once with
        /// FINISHED_NO_VALID_SESSION, start and stop both set to now, and its waiter is woken.
        /// </summary>
        public bool StartApplicationSession(byte id, eSessionQueueType session_queue_type)
        {
            cApplicationInfo info = m_application_handler.GetApplicationInfo(id);
            if (info != null)
            {
                if ((int)session_queue_type > MAX_QUEUE_TYPES)
                {
                    session_queue_type = eSessionQueueType.PROBIT_LOW;
                }

                if (info.m_open_session != null)
                {
                    cApplicationSession session = info.m_open_session;
                    info.m_open_session = null;

                    if (session.IsSessionEmpty() || session.IsSessionFinished())
                    {
                        ulong timestamp = GetCurrentTimestamp();

                        session.m_result.SetStartTimestamp(timestamp);
                        session.m_result.SetStopTimestamp(timestamp);
                        session.m_result.SetResult(eSessionResult.FINISHED_NO_VALID_SESSION);
                        session.m_result.WakeUp();

                        return false;
                    }
                    else
                    {
                        lock (m_session_list)
                        {
                            // WAIT_FOR_START marks the session as queued; Idle changes it to
                            // IS_RUNNING when a channel takes it.
                            session.m_result.SetResult(eSessionResult.WAIT_FOR_START);
                            m_session_list[(int)session_queue_type].Enqueue(session);
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// With a session already open, the functions are only appended and the caller must start
        /// it later. Without one, a session is opened, filled and started at once in the given
        /// queue, and a failed step clears the open slot. A null or empty list returns false with
        /// no change.
        /// </summary>
        internal bool AddAPIFunctionsToApplicationSession(byte id, List<cAPIFunction> function_list, eSessionRetries session_retries, eSessionQueueType session_queue_type, ref cSessionResult session_result)
        {
            cApplicationInfo info = m_application_handler.GetApplicationInfo(id);
            if (info != null && function_list != null && function_list.Count > 0)
            {
                bool ret_state = true;

                if (info.m_open_session != null)
                {
                    foreach (cAPIFunction function in function_list)
                    {
                        ret_state &= info.m_open_session.AddFunction(function);
                    }

                    session_result = info.m_open_session.m_result;
                }
                else
                {
                    // session_result is filled here, so the caller gets the result object of the
                    // session that is about to be queued.
                    ret_state &= OpenNewApplicationSession(id, session_retries, ref session_result);

                    foreach (cAPIFunction function in function_list)
                    {
                        ret_state &= info.m_open_session.AddFunction(function);
                    }

                    // StartApplicationSession clears m_open_session on success too, so later calls
                    // open a new session instead of appending to a queued one.
                    ret_state &= StartApplicationSession(id, session_queue_type);

                    if (!ret_state)
                    {
                        info.m_open_session = null;
                    }
                }

                return ret_state;
            }

            return false;
        }

        /// <summary>
        /// Fast-session counterpart of AddAPIFunctionsToApplicationSession; the same open-or-append
        /// rules apply.
        /// </summary>
        internal bool AddAPIFunctionsToFastApplicationSession(byte id, List<cAPIFunction> function_list, eSessionRetries session_retries, eSessionQueueType session_queue_type, ref cSessionResult session_result)
        {
            cApplicationInfo info = m_application_handler.GetApplicationInfo(id);
            if (info != null && function_list != null && function_list.Count > 0)
            {
                bool ret_state = true;

                if (info.m_open_session != null)
                {
                    foreach (cAPIFunction function in function_list)
                    {
                        ret_state &= info.m_open_session.AddFunction(function);
                    }

                    session_result = info.m_open_session.m_result;
                }
                else
                {
                    ret_state &= OpenNewFastApplicationSession(id, session_retries, ref session_result);

                    foreach (cAPIFunction function in function_list)
                    {
                        ret_state &= info.m_open_session.AddFunction(function);
                    }

                    ret_state &= StartApplicationSession(id, session_queue_type);

                    if (!ret_state)
                    {
                        info.m_open_session = null;
                    }
                }

                return ret_state;
            }

            return false;
        }

        /// <summary>
        /// Builds a 16-bit frame id with the rolling sub id in the high byte and the application id
        /// in the low byte. The counter skips 0 on wrap, 255 → 0 → 1, so a sent frame never has sub
        /// id 0. For example, sub 3 and app 0x12 give 0x0312.
        /// </summary>
        internal ushort GetNextFrameID(byte id)
        {
            m_sub_id++;
            if (m_sub_id == 0)
            {
                m_sub_id++;
            }

            return Convert.ToUInt16((Convert.ToUInt16(m_sub_id) << 8) | id);
        }

        /// <summary>
        /// Builds the triggered-stream data for a sent call. Each parameter gets its own "Param[i]"
        /// key, and a null entry is skipped but keeps its index. hide_parameters drops them all.
        /// </summary>
        private List<sData> GetAPICallData(byte app_id, byte sub_id, string api_call_name, int api_retries, object[] parameters, bool hide_parameters)
        {
            List<sData> result = cList<sData>.CreateList(new sData("AppID", app_id),
                                                         new sData("SubID", sub_id),
                                                         new sData("APIName", api_call_name),
                                                         new sData("Retries", api_retries));

            if (!hide_parameters)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i] != null)
                    {
                        // Exact type checks: only List<byte>, cDeviceData[] and cGearData[] are
                        // expanded element by element. For example, {5, List{1,2}} gives
                        // Param[0]=5, Param[1]List length=2, Param[1][0]=1 and Param[1][1]=2.
                        // Other collections are logged as one value.
                        if (parameters[i].GetType() == typeof(List<byte>))
                        {
                            List<byte> list = parameters[i] as List<byte>;

                            // An empty byte list is stored as the list object itself instead of a
                            // zero-length expansion.
                            if (list.Count == 0)
                            {
                                result.Add(new sData("Param[" + i.ToString() + "]", parameters[i]));
                            }
                            else
                            {
                                result.Add(new sData("Param[" + i.ToString() + "]List length", list.Count));
                                for (int j = 0; j < list.Count; j++)
                                {
                                    result.Add(new sData("Param[" + i.ToString() + "][" + j.ToString() + "]", list[j]));
                                }
                            }
                        }
                        else if (parameters[i].GetType() == typeof(cDeviceData[]))
                        {
                            cDeviceData[] array = (cDeviceData[])parameters[i];

                            result.Add(new sData("Param[" + i.ToString() + "]List length", array.Length));
                            for (int j = 0; j < array.Length; j++)
                            {
                                result.Add(new sData("Param[" + i.ToString() + "][" + j.ToString() + "]", array[j]));
                            }
                        }
                        else if (parameters[i].GetType() == typeof(cGearData[]))
                        {
                            cGearData[] array = (cGearData[])parameters[i];

                            result.Add(new sData("Param[" + i.ToString() + "]List length", array.Length));
                            for (int j = 0; j < array.Length; j++)
                            {
                                result.Add(new sData("Param[" + i.ToString() + "][" + j.ToString() + "]", array[j]));
                            }
                        }
                        else
                        {
                            result.Add(new sData("Param[" + i.ToString() + "]", parameters[i]));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Calls the function's delegate, which fills frame id, retries and timeout through ref
        /// arguments, stores its result, and logs the call on the triggered stream. It returns true
        /// whenever there is a delegate to call, whatever the call result; false makes
        /// SendNextFunction end the session with FINISHED_APICALL_ERROR.
        /// </summary>
        private bool SendCommand(byte id, ushort frame_id, cAPIFunction command, ulong current_timestamp)
        {
            if (command != null && command.m_function != null)
            {
                command.m_result = command.m_function(id, command.m_parameters, ref command.m_frame_id, ref command.m_api_retries, ref command.m_api_timeout);
                cTimeStream stream = m_timestream_handler.GetStream(TRIGGERED_EVENT_STREAM_ID);

                // The logged sub id comes from the frame_id argument, which the caller read from
                // the function before the delegate ran, not from the m_frame_id the delegate may
                // have just set.
                List<sData> result_data = GetAPICallData(id, Convert.ToByte(((frame_id >> 8) & 0xff)), command.m_name, command.m_api_retries, command.m_parameters, command.m_hide_parameters);

                // OK is logged as API_CALL_OK and ERROR as API_CALL_USER_ERROR; any other result
                // is logged as API_CALL_ZERO_PARAMETER, and SendNextFunction then skips to the
                // next function.
                switch (command.m_result)
                {
                    case eAPICallResult.OK:
                        if (stream != null)
                        {
                            lock (stream)
                            {
                                stream.AddElement(current_timestamp, eTriggeredEventTag.API_CALL_OK, eCreator.PROBITBENCH, result_data);
                            }
                        }
                        break;

                    case eAPICallResult.ERROR:
                        if (stream != null)
                        {
                            lock (stream)
                            {
                                stream.AddElement(current_timestamp, eTriggeredEventTag.API_CALL_USER_ERROR, eCreator.PROBITBENCH, result_data);
                            }
                        }
                        break;

                    default:
                        if (stream != null)
                        {
                            lock (stream)
                            {
                                stream.AddElement(current_timestamp, eTriggeredEventTag.API_CALL_ZERO_PARAMETER, eCreator.PROBITBENCH, result_data);
                            }
                        }
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Transmit loop. Each pass, under m_transmit_lock, recounts open calls and steps the four
        /// channel state machines in a fixed order; it then sleeps outside the lock, so the answer
        /// handlers can take the lock between passes.
        /// </summary>
        private void TransmitThread()
        {
            Thread.CurrentThread.Name = "CHT Thread";

            m_probit_transmission_thread.m_transmit_timeout_timestamp = 0;
            m_probit_secondary_transmission_thread.m_transmit_timeout_timestamp = 0;
            m_light_measurement_transmission_thread.m_transmit_timeout_timestamp = 0;
            m_colour_measurement_transmission_thread.m_transmit_timeout_timestamp = 0;

            while (m_transmit_thread_active)
            {
                lock (m_transmit_lock)
                {
                    int open_calls = 0;

                    lock (m_session_list)
                    {
                        // Open calls are functions whose answer result is still UNKNOWN_ERROR,
                        // counted across every queued session in all eight queues.
                        foreach (Queue<cApplicationSession> session_list in m_session_list) //check ALL 8 lists
                        {
                            foreach (cApplicationSession session in session_list)
                            {
                                foreach (cAPIFunction function in session.m_session_api_list)
                                {
                                    if (function.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
                                    {
                                        open_calls++;
                                    }
                                }
                            }
                        }

                        // Running sessions have been dequeued, so each channel's current session
                        // is counted separately.
                        if (m_probit_transmission_thread.m_current_session != null) //check only current Probit session
                        {
                            foreach (cAPIFunction function in m_probit_transmission_thread.m_current_session.m_session_api_list)
                            {
                                if (function.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
                                {
                                    open_calls++;
                                }
                            }
                        }

                        if (m_probit_secondary_transmission_thread.m_current_session != null) //check only current Probit secondary session
                        {
                            foreach (cAPIFunction function in m_probit_secondary_transmission_thread.m_current_session.m_session_api_list)
                            {
                                if (function.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
                                {
                                    open_calls++;
                                }
                            }
                        }

                        if (m_light_measurement_transmission_thread.m_current_session != null) //check only current light measurement session
                        {
                            foreach (cAPIFunction function in m_light_measurement_transmission_thread.m_current_session.m_session_api_list)
                            {
                                if (function.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
                                {
                                    open_calls++;
                                }
                            }
                        }

                        if (m_colour_measurement_transmission_thread.m_current_session != null) //check only current colour measurement session
                        {
                            foreach (cAPIFunction function in m_colour_measurement_transmission_thread.m_current_session.m_session_api_list)
                            {
                                if (function.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
                                {
                                    open_calls++;
                                }
                            }
                        }
                    }

                    // Published once per pass, so GetNumberOfOpenCalls sees a whole count, never a
                    // partial one.
                    m_open_calls = open_calls;

                    TransmissionThreadStatemachine(m_probit_transmission_thread);
                    TransmissionThreadStatemachine(m_probit_secondary_transmission_thread);
                    TransmissionThreadStatemachine(m_light_measurement_transmission_thread);
                    TransmissionThreadStatemachine(m_colour_measurement_transmission_thread);
                }
                if (m_transmit_thread_active)
                {
                    Thread.Sleep(SEND_NEXT_TRANSMISSION_DELAY);
                }
            }
        }

        /// <summary>
        /// One step of a channel; a transition into RETRY or SEND_NEXT_FUNCTION made here or by an
        /// answer handler is acted on in a later pass unless the called method continues at once.
        /// </summary>
        private void TransmissionThreadStatemachine(cTransmissionThreadParameters thread_params)
        {
            switch (thread_params.m_transmit_state)
            {
                case cTransmissionThreadParameters.eTransmitStates.IDLE:
                    {
                        Idle(thread_params);
                    }
                    break;
                case cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION:
                    {
                        if (cTime.GetDelta(cTime.eDeltaFormat.MS, thread_params.m_send_next_timeout_timestamp) > SEND_NEXT_TRANSMISSION_DELAY)
                        {
                            SendNextFunction(thread_params);
                        }
                    }
                    break;
                case cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER:
                    {
                        // The answer timeout is (retries + 10) × the per-attempt timeout in ms.
                        // For example, 2 retries and 100 ms wait 1,200 ms before RETRY; the next
                        // pass then runs Retry.
                        long answer_timeout = ((thread_params.m_current_function.m_api_retries + 10) * thread_params.m_current_function.m_api_timeout);
                        if (cTime.GetDelta(cTime.eDeltaFormat.MS, thread_params.m_transmit_timeout_timestamp) > answer_timeout)
                        {
                            thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                        }
                        else
                        {
                            thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER;
                        }
                    }
                    break;
                case cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP:
                    {
                        WakeUp(thread_params);
                    }
                    break;
                case cTransmissionThreadParameters.eTransmitStates.RETRY:
                    {
                        Retry(thread_params);
                    }
                    break;
                default:
                    thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                    break;
            }
        }

        /// <summary>
        /// Takes the first session from the highest non-empty queue in the channel's range. For
        /// Probit the order is 2, 1, 0, so PROBIT_HIGH is served before MEDIUM and LOW. The taken
        /// session is marked IS_RUNNING and scheduled for sending.
        /// </summary>
        private void Idle(cTransmissionThreadParameters thread_params)
        {
            bool ret_state = false;

            lock (m_session_list)
            {
                for (int i = thread_params.max_queue_type; i >= thread_params.min_queue_type && !ret_state; i--) //reverse order
                { 
                    if (m_session_list[i].Count > 0)
                    {
                        thread_params.m_current_session = m_session_list[i].Dequeue();
                        ret_state = true;
                    }
                }
            }

            if (ret_state && thread_params.m_current_session != null)
            {
                // The start timestamp is the bench clock, the same clock used for stream elements,
                // so session times line up with the logged elements.
                thread_params.m_current_session.m_result.SetStartTimestamp(GetCurrentTimestamp());
                thread_params.m_current_session.m_result.SetResult(eSessionResult.IS_RUNNING);
                // The send timer starts now, so even the first function waits the send delay.
                thread_params.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);
                thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;
            }
            else
            {
                thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
            }
        }

        /// <summary>
        /// Sends the session's next function. OK with answers expected moves to WAIT_FOR_ANSWER,
        /// ERROR moves to RETRY, and any other result skips ahead. A finished session ends with
        /// FINISHED_OK and wakes its caller. A null session returns the channel to idle.
        /// </summary>
        private void SendNextFunction(cTransmissionThreadParameters thread_params)
        {
            ulong timestamp = GetCurrentTimestamp();

            if (thread_params.m_current_session != null)
            {
                bool send_next_function = true;
                // Loops within one pass only for fast sessions or while a block is active;
                // otherwise each function waits for its answer or the send delay.
                while (send_next_function)
                {
                    send_next_function = false;
                    if (!thread_params.m_current_session.IsSessionFinished())
                    {
                        thread_params.m_current_function = null;
                        thread_params.m_current_session.GetNextFunction(ref thread_params.m_current_function);

                        // The frame id argument is read before SendCommand runs the delegate, so
                        // it is the value the function held before this send.
                        if (SendCommand(thread_params.m_current_session.m_id, thread_params.m_current_function.m_frame_id, thread_params.m_current_function, timestamp))
                        {
                            bool block_is_active = IsBlockActive();

                            switch (thread_params.m_current_function.m_result)
                            {
                                case eAPICallResult.OK:
                                    // An answer is awaited only if the session asks for answers
                                    // and no block is active; otherwise the call is logged as
                                    // returned OK at once.
                                    if (thread_params.m_current_session.m_wait_for_answers && !block_is_active)
                                    {
                                        thread_params.m_transmit_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);

                                        thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAIT_FOR_ANSWER;
                                    }
                                    else
                                    {
                                        List<sData> result_data = GetAPICallResultData(thread_params.m_current_session.m_id, 0, null, -1, thread_params.m_current_function.m_name);

                                        cTimeStream stream = m_timestream_handler.GetStream(TRIGGERED_EVENT_STREAM_ID);

                                        object[] parameters = null;

                                        if (stream != null)
                                        {
                                            lock (stream)
                                            {
                                                stream.AddElement(timestamp, eTriggeredEventTag.API_CALL_RETURN_OK, eCreator.PROBITBENCH, result_data);

                                                // For functions that do not await an answer,
                                                // m_result_data is left null because no answer
                                                // element exists.
                                                parameters = null;
                                            }
                                        }

                                        thread_params.m_current_function.m_result_data = parameters;

                                        thread_params.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);

                                        thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;

                                        send_next_function = (thread_params.m_current_session.m_fast_sending || block_is_active);
                                    }
                                    break;
                                case eAPICallResult.ERROR:
                                    // A failed call goes to RETRY, which the thread processes on
                                    // its next pass.
                                    thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.RETRY;
                                    break;
                                default:
                                    thread_params.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);

                                    thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;

                                    send_next_function = (thread_params.m_current_session.m_fast_sending || block_is_active);
                                    break;
                            }
                        }
                        else
                        {
                            // No delegate to call ends the session with FINISHED_APICALL_ERROR and
                            // wakes the caller.
                            thread_params.m_current_session.m_result.SetStopTimestamp(timestamp);
                            thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_APICALL_ERROR);
                            thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                            WakeUp(thread_params);
                        }
                    }
                    else
                    {
                        // All functions done: the session finishes with FINISHED_OK, and WakeUp
                        // lets Idle pick the next session in the same pass.
                        thread_params.m_current_session.m_result.SetStopTimestamp(timestamp);
                        thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_OK);
                        thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                        WakeUp(thread_params);
                    }
                }
            }
            else
            {
                thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                Idle(thread_params);
            }
        }

        /// <summary>
        /// Releases whoever waits on the session result, drops the session and runs Idle at once,
        /// so a queued session can start without losing a pass.
        /// </summary>
        private void WakeUp(cTransmissionThreadParameters thread_params)
        {
            if (thread_params.m_current_session != null)
            {
                thread_params.m_current_session.m_result.WakeUp();
                thread_params.m_current_session = null;
            }
            thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
            Idle(thread_params);
        }

        /// <summary>
        /// Asks the session whether another attempt is allowed. If so, sending resumes after the
        /// delay from the function the session chooses. If not, the session ends with a result
        /// taken from the last function and the caller is woken.
        /// </summary>
        private void Retry(cTransmissionThreadParameters thread_params)
        {
            ulong timestamp = GetCurrentTimestamp();

            if (thread_params.m_current_session != null)
            {
                bool inc_retry = thread_params.m_current_session.RetrySession();

                if (inc_retry)
                {
                    thread_params.m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MS);
                    thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.SEND_NEXT_FUNCTION;
                }
                else
                {
                    thread_params.m_current_session.m_result.SetStopTimestamp(timestamp);

                    if (thread_params.m_current_function != null)
                    {
                        switch (thread_params.m_current_function.m_result)
                        {
                            case eAPICallResult.OK:
                                // Call sent but the answer is still UNKNOWN_ERROR or TIMEOUT:
                                // FINISHED_TIMEOUT. Any other answer result ends with
                                // FINISHED_ERROR.
                                switch (thread_params.m_current_function.m_answer_result)
                                {
                                    case eAPICallbackResult.UNKNOWN_ERROR:
                                        thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_TIMEOUT);
                                        break;
                                    case eAPICallbackResult.TIMEOUT:
                                        thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_TIMEOUT);
                                        break;
                                    default:
                                        thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_ERROR);
                                        break;
                                }
                                break;
                            // The delegate itself failed, so the session reports
                            // FINISHED_APICALL_ERROR rather than a timeout.
                            case eAPICallResult.ERROR:
                                thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_APICALL_ERROR);
                                break;
                            default:
                                thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
                                break;
                        }
                        thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                        WakeUp(thread_params);
                    }
                    else
                    {
                        // With no current function to blame, the session ends with a plain
                        // FINISHED_ERROR.
                        thread_params.m_current_session.m_result.SetResult(eSessionResult.FINISHED_ERROR);
                        thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.WAKE_UP_APP;
                        WakeUp(thread_params);
                    }
                }
            }
            else
            {
                // A retry with no session only returns the channel to idle, and Idle may take the
                // next queued session at once.
                thread_params.m_transmit_state = cTransmissionThreadParameters.eTransmitStates.IDLE;
                Idle(thread_params);
            }
        }
    }
}
