/*
 * Connects a communication handler to DALI bus testing in two halves. On the receive side, a
 * callback queues every frame event. A polling thread then takes one event per pass and passes it
 * to a sniffer monitor, a bus recorder and a two-state analyser. The analyser pairs an accepted
 * forward frame with the answer or timeout that follows, grades the pair into a DRS result and
 * pushes it into every queue registered through AddDRSQueue. On the send side, DALI commands, raw
 * frames and timing lists become session buffer entries on the framework interface: a session is
 * opened when the caller's result is not already OPENED, and only such a session is started
 * afterwards. Init must run first; result queues must be added after it, because Init clears them.
 */
using SupportLibrary.Threading;
using System;
using System.Collections.Generic;
using System.Threading;
using SupportLibrary.Time;
using static ProbitConstants.DALI.Constants;
using SupportLibrary.Numbers;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.TimeStream;
using SupportLibrary.Delegates;
using System.Linq;
using ProbitBench.ProbitFramework;
using ProbitConstants.DALI.Timings2;
using ProbitConstants.TimeElement;
using ProbitConstants.DALI.Timings;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Tag.Defines;
using InterfacesGears;
using InterfacesEd2;

namespace ProbitBench.CommunicationHandler.DRS
{
    /// <summary>
    /// Acts as a device interface for the communication with the DALI Ready Sniffer (DRS).
    /// It receives the DALI frames of the communication handler, evaluates the DRS-Results and
    /// transmits DALI frames.
    /// </summary>
    internal class cDRS
    {
        /// <summary>
        /// Pause in milliseconds between two passes of the receive loop. Each pass takes at most
        /// one queued event, so this pause bounds how fast a backlog drains and how soon a waiting
        /// evaluation notices its timeout on a quiet bus.
        /// </summary>
        private const int DEFAULT_RECEIVE_WAIT = 1;
        /// <summary>
        /// Milliseconds that StopTransceive waits for the receive loop to end. If the wait runs
        /// out, the thread reference is dropped anyway and the thread is not waited for again.
        /// </summary>
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;
        private const System.Threading.ThreadPriority RECEIVE_PRIORITY = System.Threading.ThreadPriority.AboveNormal;
        private const double EXTRA_SECURE_VARIATION = 0.1;
        /// <summary>
        /// Limit on frames per list transmission. SendForwardFrameList and SendForwardFrameList2
        /// accept 1 to 32 frames. The time-measure list accepts one fewer because the polling frame
        /// takes the last slot.
        /// </summary>
        private const int PIPE_BUFFER_LENGTH = 32;
        #region Attributs
        /// <summary>
        /// DRSEventCallback locks this list and then each queue in turn while enqueuing. Init and
        /// Uninit empty it, so a registration made before Init does not survive.
        /// </summary>
        private List<Queue<sDRSResult>> m_drs_result_queues = new List<Queue<sDRSResult>>(); //if a device wants to receive a DRS-Result, it has to register itself to this thread
        /// <summary>
        /// May be null. Every path that uses it checks for null first. Without it, Init returns
        /// false, no frames arrive and every send fails because no session can be opened or
        /// started.
        /// </summary>
        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// Stream 1 of the handler's time stream set. DRSEventCallback writes a debug entry with
        /// each graded result into it, but only when DRS logging is switched on by command line.
        /// </summary>
        private cTimeStream m_framestream;
        private cTimeStream m_timestream;
        /// <summary>
        /// Hand-over point between the handler's thread, which enqueues in DaliEventCallback, and
        /// the receive thread, which dequeues in DRSReceiveThread. Every access locks the queue
        /// object itself. It is created in the constructor so that Uninit and StopTransceive can
        /// lock and clear it even before the first Init.
        /// </summary>
        private Queue<object[]> m_dali_queue; //queue for the bus monitoring

        /// <summary>
        /// The lock on this queue also guards m_sniffer_monitor_on, so switching the monitor on or
        /// off cannot interleave with an enqueue in MonitorFrame or with a drain by the getters.
        /// </summary>
        private Queue<cDALISnifferMonitorData> m_sniffer_monitor_queue = new Queue<cDALISnifferMonitorData>();

        /// <summary>
        /// The lock on this list guards the list together with the start and stop timestamps, the
        /// recording flag and the skip counter. MonitorFrame and the public recording methods
        /// change these together and need a consistent view.
        /// </summary>
        private List<cBusRecordEntry> m_ed2_recording = new List<cBusRecordEntry>(); //queue for the ed2 bus recording
        /// <summary>
        /// Null means the start of the window is not yet known. While it is null,
        /// GetCurrentBusRecord returns no entries, because a lifted comparison with null is false.
        /// The field starts at 0, so a first StartBusRecording with clear false keeps 0 and every
        /// entry passes the start check.
        /// </summary>
        private ulong? m_ed2_recording_start_timestamp = 0;
        /// <summary>
        /// Null means the window is open-ended. StopBusRecording without clear sets it to the
        /// handler's time, and GetCurrentBusRecord uses it as the upper bound when no time limit is
        /// given.
        /// </summary>
        private ulong? m_ed2_recording_stop_timestamp = 0;

        /// <summary>
        /// When not null, it receives every raw event right after DaliEventCallback has queued it.
        /// It runs on the handler's thread and outside the queue lock, so a slow callback delays
        /// the handler, not the analyser.
        /// </summary>
        private SupportLibrary.Delegates.dVoidMethodObjectArray m_dali_passthrough_callback;
        private Thread m_drs_receive_thread;
        /// <summary>
        /// Volatile because StopTransceive clears it from another thread. The loop reads it before
        /// processing and again before sleeping, so it leaves after at most one more pass.
        /// </summary>
        private volatile bool m_drs_receive_thread_active;
        /// <summary>
        /// Written by the receive thread in DRSReceiveThread and AnalyseFrame2, and read by
        /// IsReceiving from callers. WAIT_FOR_SECOND_FRAME means a forward frame is held and its
        /// answer or timeout is awaited.
        /// </summary>
        private eAnalyseState m_state;

        /// <summary>
        /// Read on every pass of the receive loop and handed to AnalyseFrame2, so a change applies
        /// from the next event. In edition 2 mode it selects the multi-transmitter check instead of
        /// the Ed2 transmitter check when grading 8-bit answers.
        /// </summary>
        private bool m_multi_master_transmitter_mode;

        /// <summary>
        /// Guarded by the sniffer queue's lock. MonitorFrame queues frames only while it is true.
        /// </summary>
        private bool m_sniffer_monitor_on;
        /// <summary>
        /// Guarded by m_ed2_recording's lock. While it is false, MonitorFrame records nothing.
        /// ClearBusRecording and GetCurrentBusRecord take a new start timestamp only while it is
        /// true.
        /// </summary>
        private bool m_ed2_recording_on;
        /// <summary>
        /// Counts down once per frame-tagged event that has a readable bit count. While it is above
        /// zero those frames are not stored. When it reaches zero, the start timestamp is taken
        /// from the event time of the last skipped frame.
        /// </summary>
        private uint m_num_frames_skip_before_ed2_record; //this is used if only the idle back mode should be checked without checking the formard mode!

        /// <summary>
        /// The four transmit parameters are static, so every instance sends with the same values
        /// and a change through SetTransmittingParameters affects all of them. Each forward-frame
        /// and bit-frame build in the sending region reads them at the moment it builds.
        /// </summary>
        private static ushort m_te_high = 417;
        private static ushort m_te_low = 417;
        private static byte m_rise_time = 50;
        private static byte m_fall_time = 50;
        /// <summary>
        /// Static and shared like the parameters. A later SetTransmittingParametersChangeCallback
        /// replaces it, and passing null turns the notification off.
        /// </summary>
        private static dVoidMethod m_parameters_change_callback = null;

        /// <summary>
        /// The high-pulsed width of a DALI-Bit in µS used for transmitting. 
        /// </summary>
        public static ushort CurrentTEHigh { get { return m_te_high; } }
        /// <summary>
        /// The low-pulsed width of a DALI-Bit in µS used for transmitting. 
        /// </summary>
        public static ushort CurrentTELow { get { return m_te_low; } }
        /// <summary>
        /// The rise time of the bus signal in µS used for transmitting. 
        /// </summary>
        public static byte CurrentRiseTime { get { return m_rise_time; } }
        /// <summary>
        /// The fall time of the bus signal in µS used for transmitting. 
        /// </summary>
        public static byte CurrentFallTime { get { return m_fall_time; } }
        #endregion Attributs
        #region Class
        /// <summary>
        /// Use this class for receiving the DRSResults! 
        /// </summary>
        /// <param name="com_handler">The communication handler. If it is null, it will not be able to receive any data and transmit.</param>
        public cDRS(cCommunicationHandler com_handler)
        {
            // No registration and no thread start happen here; Init does both. A null handler
            // leaves the object unable to receive or send.
            m_com_handler = com_handler;
            // Created here rather than in Init, so the locks taken on it in Uninit and
            // StopTransceive never meet a null queue.
            m_dali_queue = new Queue<object[]>(); //queue for the bus monitoring

        }
        /// <summary>
        /// This function MUST be called before calling any functions of the instantiated object!
        /// </summary>
        /// <returns>true, when the initiliazation was successful</returns>
        public bool Init()
        {
            // The full teardown runs first. Calling Init twice therefore stops the old thread and
            // deregisters application 128 before registering again, instead of leaving a second
            // registration or thread behind.
            this.Uninit();

            // With a handler, Init registers DaliEventCallback under application id 128 for every
            // PROBIT_DALI_FRAME_RECEIVE event. Uninit removes the same id, so both places must
            // keep using the same number.
            if(m_com_handler != null)
            {
                //register for the dali-Messages
                m_com_handler.AddApplication(128, new cApplicationInfo.sAppCallback[] 
                {
                    new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE, eCallbackMode.ALL,DaliEventCallback), 
                });

                // Stream 1 receives the optional DRS log entries. Stream 0 is kept in m_timestream
                // and cleared again by Uninit.
                this.m_framestream = this.m_com_handler.m_timestream_handler.GetStream(1);
                this.m_timestream = this.m_com_handler.m_timestream_handler.GetStream(0);

                // Drops any result queue registered earlier, so a device must call AddDRSQueue
                // after Init or it receives nothing.
                this.m_drs_result_queues.Clear();
                // Each Init starts in single-master mode. SetMultiMasterTransmitterMode has to be
                // called again afterwards if multi-master grading is wanted.
                this.m_multi_master_transmitter_mode = false;
                
                //start the thread
                this.StartTransceive();

                return true;
            }
            else
            {
                // Without a handler nothing is registered and no thread starts, so the object
                // produces no DRS results.
                this.m_framestream = null;
            }


            return false;
        }
        /// <summary>
        /// Call this function, before the device will be removed completly.
        /// </summary>
        /// <returns>true, when the de-initiliazation was successful</returns>
        public bool Uninit()
        {
            // The thread is stopped before anything is cleared, so no event is being dequeued or
            // graded while the queues are emptied.
            this.StopTransceive();

            if (m_com_handler != null)
            {
                //deregister for the dali-Messages
                m_com_handler.RemoveApplication(128);
                this.m_framestream = null;
                this.m_timestream = null;
            }
            // Events that arrived but were not yet processed are dropped, so a following Init
            // starts with no backlog.
            lock (m_dali_queue)
            {
                this.m_dali_queue.Clear();
            }
            // Only the registrations are removed. Results already sitting in a device's queue stay
            // there for the device to read.
            this.m_drs_result_queues.Clear();

            // Always true, also when there is no handler.
            return true;
        }
        /// <summary>
        /// This function puts the DRSDevice online (This means, that the hardware DRS will be woken up.
        /// The DRSDevice is able to receive DRS-Results and is also able to send frames which will be retrieved
        /// by DALIBus-Devices. Dependent on the set transmitting-parameters (default = Standard), the DALI-Frames
        /// and the DRSResults are output on the DALI-Bus.
        /// </summary>
        /// <returns>true, when put online was successful</returns>
        public bool GoOnline()
        {
            // Stale results from before are dropped from each registered queue, so a device only
            // sees results produced after going online.
            foreach(Queue<sDRSResult> queue in this.m_drs_result_queues)
            {
                lock(queue)
                {
                    queue.Clear();
                }
            }

            // Starts the receive thread only if none is held. On an object that is already
            // running, GoOnline only clears the queues.
            this.StartTransceive();

            return true;
        }
        /// <summary>
        /// This function puts the DRSDevice offline (This means, that the hardware doesn't get woken up).
        /// The DRSDevice is not able to receive DRSResults or send frames over the DALI-Bus!
        /// </summary>
        /// <returns>true, when the function was successful (mostly)</returns>
        public bool GoOffline()
        {
            // Stopping first means no new result is pushed while the queues are cleared below.
            this.StopTransceive();

            foreach (Queue<sDRSResult> queue in this.m_drs_result_queues)
            {
                lock (queue)
                {
                    queue.Clear();
                }
            }
            return true;
        }

        /// <summary>
        /// If a device wants to receive a DRS-Result, it has to register itself to this thread with this function!
        /// The received DRS results are pushed in the queues and it is up to the device to extract the DRS-Results
        /// from the queue!
        /// </summary>
        /// <param name="queue">a queue for all received DRS Results</param>
        public void AddDRSQueue(Queue<sDRSResult> queue)
        {
            // A null queue is ignored. The same queue added twice is held twice and then receives
            // every result twice.
            if(queue != null)
            {
                lock (m_drs_result_queues)
                {
                    m_drs_result_queues.Add(queue);
                }
            }
        }
        /// <summary>
        /// This function removes the queue. No additional DRS-Results will be received for this queue.
        /// If the wanted queue is not in the database, no action will be taken.
        /// </summary>
        /// <param name="queue">The queue, which should no longer receive DRS Results.</param>
        public void RemoveDRSQueue(Queue<sDRSResult> queue)
        {
            if (queue != null)
            {
                lock (m_drs_result_queues)
                {
                    // List.Remove takes out only the first occurrence, so a queue that was added
                    // twice needs two calls.
                    m_drs_result_queues.Remove(queue);
                }
            }
        }
        /// <summary>
        /// Enables or disables the multi-master transmitter mode for the DRS!
        /// If this mode is enabled, DRS-Results are also expected from FF-Frames.
        /// As this mode is not standardized in IEC62386-Ed2-4.
        /// it has to be enabled before DRS-Results are evaluated and it has to be disabled afterwards.
        /// </summary>
        /// <param name="enable_multi_master_transmitter_mode">true, to enable the mode, false otherwise</param>
        public void SetMultiMasterTransmitterMode(bool enable_multi_master_transmitter_mode)
        {
            // A plain field write with no lock. The receive thread reads the flag on its next pass
            // and applies it to the next event.
            m_multi_master_transmitter_mode = enable_multi_master_transmitter_mode;
        }
        /// <summary>
        /// This function sets new Bit-Times and rise/fall-time to DALI-Forward-Frames transmitted
        /// from the DRSDevice.
        /// </summary>
        /// <param name="te_high">The high-pulsed width of a DALI-Bit in µS</param>
        /// <param name="te_low">The low-pulsed width of a DALI-Bit in µS</param>
        /// <param name="rise_time">The rise time of the bus signal in µS</param>
        /// <param name="fall_time">The fall time of the bus signal in µS</param>
        public static void SetTransmittingParameters(ushort? te_high, ushort? te_low, byte? rise_time, byte? fall_time)
        {
            // Each null argument keeps the present value. Example: SetTransmittingParameters(400,
            // null, null, null) changes only the high width to 400, leaves the other three as they
            // were and fires the change callback once.
            if (te_high != null)
            {
                m_te_high = te_high.Value;
            }
            if (te_low != null)
            {
                m_te_low = te_low.Value;
            }
            if (rise_time != null)
            {
                m_rise_time = rise_time.Value;
            }
            if (fall_time != null)
            {
                m_fall_time = fall_time.Value;
            }
            // The callback fires at most once per call, and only if at least one argument was
            // given. It runs synchronously on the caller's thread, after all four fields are
            // written.
            if(m_parameters_change_callback != null)
            {
                if (te_high != null || te_low != null || rise_time != null || fall_time != null)
                {
                    m_parameters_change_callback();
                }
            }
        }
        /// <summary>
        /// This function sets the transmitting-parameters to the default-values defined in
        /// the cGlobalProbit-class.
        /// </summary>
        public static void SetDefaultTransmittingParameters()
        {
            // The values start at 0, not null. Any value that GetDefaultLabTransmissionParameters
            // leaves untouched is therefore written as 0 by SetTransmittingParameters instead of
            // being kept.
            ushort? te_high = 0;
            ushort? te_low = 0;
            byte? rise_time = 0;
            byte? fall_time = 0;
            double? min_te_high = 0;
            double? min_te_low = 0;
            double? tau = 0;
            // The minimum widths and tau are fetched with the others, but only the four transmit
            // values are passed on.
            cGlobalProbit.GetDefaultLabTransmissionParameters(ref te_high, ref te_low, ref rise_time, ref fall_time, ref min_te_high, ref min_te_low, ref tau);
            SetTransmittingParameters(te_high, te_low, rise_time, fall_time);
        }
        /// <summary>
        /// This function retrieves the current transmitting-parameters
        /// the DRSDevice.
        /// </summary>
        /// <param name="te_high">(out) The high-pulsed width of a DALI-Bit in µS</param>
        /// <param name="te_low">(out) The low-pulsed width of a DALI-Bit in µS</param>
        /// <param name="rise_time">(out) The rise time of the bus signal in µS</param>
        /// <param name="fall_time">(out) The fall time of the bus signal in µS</param>
        public static void GetTransmittingParameters(ref ushort te_high, ref ushort te_low, ref byte rise_time, ref byte fall_time)
        {
            // Copies the present static values into the caller's variables. No instance is needed,
            // and nothing is changed.
            te_high = m_te_high;
            te_low = m_te_low;
            rise_time = m_rise_time;
            fall_time = m_fall_time;
        }
        /// <summary>
        /// A callback-function can be set, which will be triggered if the Transmitting-Parameters are
        /// changed.
        /// </summary>
        /// <param name="parameters_change_callback"></param>
        public static void SetTransmittingParametersChangeCallback(dVoidMethod parameters_change_callback)
        {
            // There is a single callback slot: a new callback replaces the old one, and it is
            // called from inside SetTransmittingParameters whenever a parameter is given.
            m_parameters_change_callback = parameters_change_callback;
            
        }
        /// <summary>
        /// This function activates the sniffer mode. cDALISnifferData will be added to a queue
        /// which can retrieved with another function!
        /// </summary>
        public void StartSnifferMonitor()
        {
            if(this.m_sniffer_monitor_queue != null)
            {
                lock(this.m_sniffer_monitor_queue)
                {
                    // Old data is discarded and the flag is set under the same lock, so no element
                    // from before the start can arrive after the clear.
                    this.m_sniffer_monitor_queue.Clear();
                    this.m_sniffer_monitor_on = true;
                }
            }
        }
        /// <summary>
        /// This function stops the sniffer mode.
        /// </summary>
        public void StopSnifferMonitor()
        {
            if (this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    // Only the flag is cleared. Queued elements remain and can still be read with
                    // GetNextSnifferMonitorElement or GetAllSnifferMonitorElements.
                    this.m_sniffer_monitor_on = false;
                }
            }
        }
        /// <summary>
        /// This function retrives the next sniffer data on the bus. If there is no sniffer data available,
        /// null will be returned.
        /// </summary>
        /// <returns>A new recorded cDALISnifferData.</returns>
        public cDALISnifferMonitorData GetNextSnifferMonitorElement()
        {
            cDALISnifferMonitorData result = null;

            if (this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    // An empty queue gives null rather than an exception, so callers can poll this
                    // method in a loop.
                    if(this.m_sniffer_monitor_queue.Count > 0)
                    {
                        result = this.m_sniffer_monitor_queue.Dequeue();
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// This function retrieves all the recorded cDALISnifferMonitorData so far. After the function call,
        /// this mode can be optionally stopped.
        /// </summary>
        /// <param name="stop">If true, the sniffermode is stopped after reading all the data already recorded.</param>
        /// <returns>all recordered cDALISnifferMonitorData</returns>
        public List<cDALISnifferMonitorData> GetAllSnifferMonitorElements(bool stop)
        {
            List<cDALISnifferMonitorData> result = new List<cDALISnifferMonitorData>();
            if (this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    // Stopping under the same lock, before draining, means no element can be added
                    // between the drain and the stop. With stop false, monitoring goes on and
                    // later frames collect for the next call.
                    if (stop)
                    {
                        this.m_sniffer_monitor_on = false;
                    }
                    // Elements come out in arrival order and the queue ends empty. With nothing
                    // recorded, the result is an empty list, never null.
                    while (this.m_sniffer_monitor_queue.Count > 0)
                    {
                        result.Add(this.m_sniffer_monitor_queue.Dequeue());
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// This function starts the recording of all elements on the bus.
        /// Elements are frames, intrerrupts. idle-times, fault frames etc. Additional timing-information is recorded.
        /// This recording is for ED2-Bus-tests. An optional parameter gives the number of frames which should be passed
        /// through before the recording starts (default = 0). It is possible to control backward frame idle-times correctly
        /// (with a number &gt; 0) without controlling also the forward frame idle-times.
        /// </summary>
        /// <param name="clear">Clears the data before recording! If clear is false, data will be appended!</param>
        /// <param name="num_frames_skip_before_record">Number of frames to pass through before the recording starts! (If the frame-monitoring is activated!)</param>
        public void StartBusRecording(bool clear, uint num_frames_skip_before_record)
        {
            // Without a handler nothing starts, because the start timestamp could not be taken
            // from it.
            if(m_com_handler != null && m_ed2_recording != null)
            {
                lock (m_ed2_recording)
                {
                    // With clear false, the list and any earlier start timestamp are kept. New
                    // entries are then appended to the old recording and the old start bound still
                    // filters them.
                    if (clear)
                    {
                        m_ed2_recording.Clear();
                        m_ed2_recording_start_timestamp = null;
                    }
                    // A restart always reopens the upper bound, even if StopBusRecording had set
                    // it.
                    m_ed2_recording_stop_timestamp = null;
                    m_num_frames_skip_before_ed2_record = num_frames_skip_before_record;
                    // With no frames to skip, the window opens now. With a skip count, the start
                    // stays null until MonitorFrame counts down to zero. Example: a skip count of
                    // 2 leaves the start null until the second frame arrives, whose event time
                    // then becomes the start.
                    if(m_num_frames_skip_before_ed2_record == 0 && !m_ed2_recording_start_timestamp.HasValue)
                    {
                        m_ed2_recording_start_timestamp = m_com_handler.GetCurrentTimestamp();
                    }
                    m_ed2_recording_on = true;
                }
            }

        }
        /// <summary>
        /// This function stops the recording of all elements on the bus.
        /// If the clear-flag is true, all data will be cleared.
        /// The recorded information can be retrieved with the function GetCurrentBusRecord().
        /// </summary>
        /// <param name="clear"></param>
        public void StopBusRecording(bool clear)
        {
            if (m_com_handler != null && m_ed2_recording != null)
            {
                lock (m_ed2_recording)
                {
                    // Recording is switched off first, under this lock, so MonitorFrame adds
                    // nothing more after this point.
                    this.m_ed2_recording_on = false;
                    // With clear false, the data is kept and the stop time closes the window that
                    // GetCurrentBusRecord uses when no time limit is given. With clear true,
                    // everything is dropped, including both bounds.
                    if(clear)
                    {
                        this.m_ed2_recording_start_timestamp = null;
                        this.m_ed2_recording_stop_timestamp = null;
                        m_ed2_recording.Clear();
                    }
                    else
                    {
                        m_ed2_recording_stop_timestamp = m_com_handler.GetCurrentTimestamp();
                    }
                    
                }
            }

        }
        /// <summary>
        /// This function discards the old recording-data. If the data is recorded, it empties the
        /// data-queue for the next recording without stopping the recording process!
        /// </summary>
        public void ClearBusRecording()
        {
            if (m_com_handler != null && m_ed2_recording != null)
            {
                lock (m_ed2_recording)
                {
                    // While recording, the window restarts now, but only if no frames are left to
                    // skip; otherwise the start stays null until the countdown in MonitorFrame
                    // sets it. The skip counter itself is not reset here.
                    if (m_ed2_recording_on)
                    {
                        m_ed2_recording.Clear();
                        this.m_ed2_recording_start_timestamp = null;
                        this.m_ed2_recording_stop_timestamp = null;
                        if (m_num_frames_skip_before_ed2_record == 0 && !m_ed2_recording_start_timestamp.HasValue)
                        {
                            m_ed2_recording_start_timestamp = m_com_handler.GetCurrentTimestamp();
                        }
                    }
                    else
                    {
                        // When recording is off, everything goes, including both timestamps, so a
                        // later StartBusRecording begins a fresh window.
                        this.m_ed2_recording_start_timestamp = null;
                        this.m_ed2_recording_stop_timestamp = null;
                        m_ed2_recording.Clear();
                    }
                }
            }

        }
        /// <summary>
        /// This function returns the current recorded busrecord.
        /// </summary>
        /// <param name="time_limit_in_us">if not null, all data after time_limit_in_us after the start of the recording get disposed</param>
        /// <param name="clear">If true, the data-queue is cleared after the record is retrieved! if recording is still on, this is the same as calling ClearBusRecording! So recording has not to be stopped!</param>
        /// <returns></returns>
        public cBusRecord GetCurrentBusRecord(ulong? time_limit_in_us, bool clear)
        {
            //put the recorded events of the queue in a new queue and return that queue
            cBusRecord result = new cBusRecord();
            // Without a handler, an empty record with null timestamps is returned.
            if (m_com_handler != null && m_ed2_recording != null)
            {
                lock (m_ed2_recording)
                {
                    result.record_start_timestamp = m_ed2_recording_start_timestamp; 
                    if(!time_limit_in_us.HasValue)
                    {
                        result.record_stop_timestamp = m_ed2_recording_stop_timestamp;
                    }
                    else
                    {
                        // With a time limit, the upper bound is the start plus the limit. Example:
                        // a start of 1,000,000 and a limit of 500,000 give a stop of 1,500,000. A
                        // null start makes the sum null, but then nothing passes anyway, because
                        // the start check against null is false.
                        result.record_stop_timestamp = m_ed2_recording_start_timestamp + time_limit_in_us.Value;
                    }
                    // Entries are filtered in recorded order. A null stop bound lets every entry
                    // after the start through.
                    for (int i = 0; i < m_ed2_recording.Count; i++)
                    {
                        // A frame entry must lie fully inside the window: its first edge at or
                        // after the start, and its event time at or before the stop. Example with
                        // the window 1,000,000 to 1,500,000: a frame with first edge 1,200,000 and
                        // event time 1,600,000 is left out. Other entry types are checked by their
                        // event time alone.
                        if(m_ed2_recording[i].m_entry_type == cBusRecordEntry.eBusRecordEntryType.RECEIVED_FRAME_OR_VIOLATION)
                        {
                            if (result.record_start_timestamp <= m_ed2_recording[i].m_first_edge_timestamp && (m_ed2_recording[i].m_event_time_timestamp <= result.record_stop_timestamp || !result.record_stop_timestamp.HasValue))
                            {
                                result.m_entries.Add(m_ed2_recording[i].GetCopy()); //will create a deep copy of the element!
                            }
                        }
                        else
                        {
                            if (result.record_start_timestamp <= m_ed2_recording[i].m_event_time_timestamp && (m_ed2_recording[i].m_event_time_timestamp <= result.record_stop_timestamp || !result.record_stop_timestamp.HasValue))
                            {
                                result.m_entries.Add(m_ed2_recording[i].GetCopy()); //will create a deep copy of the element!
                            }
                        }
                    }
                    // Clearing after the copy works like ClearBusRecording under the same lock, so
                    // the next call returns only entries recorded after this one and none are lost
                    // in between.
                    if (clear)
                    {
                        if (m_ed2_recording_on)
                        {
                            this.m_ed2_recording.Clear();
                            this.m_ed2_recording_start_timestamp = null;
                            this.m_ed2_recording_stop_timestamp = null;
                            if (m_num_frames_skip_before_ed2_record == 0 && !m_ed2_recording_start_timestamp.HasValue)
                            {
                                m_ed2_recording_start_timestamp = m_com_handler.GetCurrentTimestamp();
                            }
                        }
                        else
                        {
                            this.m_ed2_recording_start_timestamp = null;
                            this.m_ed2_recording_stop_timestamp = null;
                            this.m_ed2_recording.Clear();
                        }
                    }
                }
            }

            return result;
        }
        #endregion Class
        #region receiving
        //state-machine to analyse DRS-Results
        private enum eAnalyseState
        {
            /// <summary>
            /// Idle state. AnalyseFrame2 looks here for a frame that may start an evaluation, and
            /// every event reaches the state switch.
            /// </summary>
            WAIT_FOR_FIRST_FRAME=0,
            /// <summary>
            /// A first frame is held in the helper. Only a finite tag or a timeout can end this
            /// state, and IsReceiving reports true while it lasts.
            /// </summary>
            WAIT_FOR_SECOND_FRAME=1
        }
        /// <summary>
        /// Holds the pending pair of events for the analyser and answers questions about them. It
        /// is created and used only on the receive thread, so it has no locking. Each stored event
        /// is the raw object array from the handler, whose element 1 is the cTimeElement.
        /// </summary>
        private class cDRSAnalyseHelper
        {
            /// <summary>
            /// The event that started the current evaluation. It is null after ResetFrames().
            /// </summary>
            public object[] m_first_frame;
            /// <summary>
            /// An event kept while still waiting. When it holds a backward-frame tag,
            /// HasSecondFrameBegun is true and the timeout is stretched.
            /// </summary>
            public object[] m_second_frame;
            /// <summary>
            /// Set when a receive-past-end collision has been seen once, so that the first such
            /// event is held back and the next one is graded.
            /// </summary>
            public bool m_bit_time_violation_of_second_frame_seen;
            /// <summary>
            /// A snapshot taken once per loop pass, so every timeout check in that pass uses the
            /// same current time.
            /// </summary>
            private ulong m_current_timestamp;
            private cCommunicationHandler m_com_handler;

            public cDRSAnalyseHelper(cCommunicationHandler com_handler)
            {
                m_com_handler = com_handler;
                ResetFrames();
            }
            public void UpdateCurrentTime()
            {
                // Without a handler the snapshot is not updated and keeps its last value.
                if (m_com_handler != null)
                {
                    m_current_timestamp = m_com_handler.GetCurrentTimestamp();
                }
            }
            public void ResetFrames()
            {
                this.m_first_frame = null;
                this.m_second_frame = null;
                this.m_bit_time_violation_of_second_frame_seen = false;
            }
            /// <summary>
            /// Used both to start an evaluation and to turn a just-graded frame into the first
            /// frame of the next one.
            /// </summary>
            public void ResetFrames(object[] first_frame)
            {
                this.m_first_frame = first_frame;
                this.m_second_frame = null;
                this.m_bit_time_violation_of_second_frame_seen = false;
            }
            /// <summary>
            /// Returns the time between now and the first frame's event time. Example: an event
            /// time of 1,000,000 and a current time of 3,500,000 give 2,500,000. With no first
            /// frame, or no readable event time, the raw current timestamp is returned instead.
            /// </summary>
            public ulong GetFirstFrameEventDelta()
            {
                if (m_first_frame != null)
                {
                    cTimeElement first_time_element = (cTimeElement)m_first_frame[1];
                    ulong event_time = 0;
                    if (cDALIFrameInfo.GetFrameEventTime(first_time_element, ref event_time))
                    {
                        return m_current_timestamp - event_time;
                    }
                }
                return m_current_timestamp;
            }
            /// <summary>
            /// Passed to the Ed1 idle-time limits in cDALITimings2, together with the first frame's
            /// value.
            /// </summary>
            public bool IsFirstFrameAFrame()
            {
                return m_first_frame != null && cDALIFrameInfo.IsAnyFrame((cTimeElement)m_first_frame[1]);
            }
            /// <summary>
            /// Chooses between the FC-style and the plain results in edition 2 mode.
            /// </summary>
            public bool IsFirstFrameFForFF24orFF32()
            {
                return m_first_frame != null && cDALIFrameInfo.IsFForFF24orFF32((cTimeElement)m_first_frame[1]);
            }
            /// <summary>
            /// Chooses between the FF and the plain results in edition 1 mode.
            /// </summary>
            public bool IsFirstFrameFF()
            {
                return m_first_frame != null && cDALIFrameInfo.IsFF((cTimeElement)m_first_frame[1]);
            }
            /// <summary>
            /// Reads the "Frame value" data item. The result is 0 when no first frame is held,
            /// because the local starts at 0 and only GetData changes it.
            /// </summary>
            public uint GetFirstFrameValue()
            {
                if (m_first_frame != null)
                {
                    cTimeElement first_time_element = (cTimeElement)m_first_frame[1];
                    uint frame_value = 0;
                    first_time_element.GetData<uint>("Frame value", ref frame_value);
                    return frame_value;
                }
                return 0;
            }
            /// <summary>
            /// True when a held second event carries any backward-frame tag, including NO_RESPONSE.
            /// AnalyseFrame2 then allows the longer timeout and sends every finite event to the
            /// grading branch.
            /// </summary>
            public bool HasSecondFrameBegun()
            {
                if (m_second_frame != null)
                {
                    eDALIEventTag tag = (eDALIEventTag)((cTimeElement)m_second_frame[1]).GetTag();
                    if (tag == eDALIEventTag.BACKWARD_FRAME_NO_RESPONSE ||
                        tag == eDALIEventTag.BACKWARD_FRAME ||
                        tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_TOTALY ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_RECEIVE_PAST_END ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY_RECEIVE_PAST_END)
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// The same tag set as HasSecondFrameBegun, but it only counts after the bit-time
            /// violation flag has been raised.
            /// </summary>
            public bool HasSecondFrameBitTimeViolation()
            {
                if (m_second_frame != null)
                {
                    eDALIEventTag tag = (eDALIEventTag)((cTimeElement)m_second_frame[1]).GetTag();
                    if (m_bit_time_violation_of_second_frame_seen)
                    {
                        if (tag == eDALIEventTag.BACKWARD_FRAME_NO_RESPONSE ||
                            tag == eDALIEventTag.BACKWARD_FRAME ||
                            tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR ||
                            tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_TOTALY ||
                            tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY ||
                            tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_RECEIVE_PAST_END ||
                            tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY_RECEIVE_PAST_END)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            /// <summary>
            /// Like HasSecondFrameBegun but without BACKWARD_FRAME_NO_RESPONSE, so a held
            /// no-response event counts as begun but not ended.
            /// </summary>
            public bool HasSecondFrameEnded()
            {
                if (m_second_frame != null)
                {
                    eDALIEventTag tag = (eDALIEventTag)((cTimeElement)m_second_frame[1]).GetTag();
                    if (tag == eDALIEventTag.BACKWARD_FRAME ||
                        tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_TOTALY ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_RECEIVE_PAST_END ||
                        tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY_RECEIVE_PAST_END)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Runs on the handler's thread for every frame event. It only queues the event, so parsing
        /// and grading happen on the receive thread and never hold the handler up.
        /// </summary>
        private void DaliEventCallback(object[] o)
        {
            lock(this.m_dali_queue)
            {
                this.m_dali_queue.Enqueue(o);
            }
            if(this.m_dali_passthrough_callback != null)
            {
                this.m_dali_passthrough_callback(o);
            }
        }
        /// <summary>
        /// Distributes one result: o[0] holds the sDRSResult built by GetCallbackParameters. The
        /// list lock is held for the whole loop, so AddDRSQueue and RemoveDRSQueue wait until every
        /// queue has the result. Each queue is also locked on its own, since consumers lock it to
        /// dequeue.
        /// </summary>
        private void DRSEventCallback(object[] o)
        {
            lock (this.m_drs_result_queues)
            {
                foreach (Queue<sDRSResult> queue in this.m_drs_result_queues)
                {
                    lock (queue)
                    {
                        queue.Enqueue((sDRSResult)o[0]);
                    }
                }
            }
            // Logging is switched on by command line. The entry is stamped with the time of
            // grading, not with the time of the frame.
            if (cCommandLine.m_probitbench_drs_log)
            {//write the drs calculation result into the framestream-file so that the fileinterface can also open the result!
                if (this.m_com_handler != null && this.m_framestream != null)
                {
                    this.m_framestream.AddElement(this.m_com_handler.GetCurrentTimestamp(), eDebugEventTag.DEBUG_INFO, eCreator.PROBITBENCH_FILE, ((sDRSResult)o[0]).GetDRSResultData());
                }
            }
        }

        /// <summary>
        /// Creates and starts a thread only when none is held, so repeated calls from Init and
        /// GoOnline never run a second loop. The active flag is set before Start, so the new loop
        /// does not end on its first check.
        /// </summary>
        private void StartTransceive()
        {
            bool create = false;
            if(this.m_drs_receive_thread == null)
            {
                this.m_drs_receive_thread = SupportLibrary.Threading.cThread.Create_InvariantCulture(DRSReceiveThread, true, RECEIVE_PRIORITY);
                this.m_drs_receive_thread_active = true;
                create = true;
            }

            if (create)
            {//start the threads

                this.m_drs_receive_thread.Start(); //Start() can only be used with the .Create_InvariantCulture()-funcion

            }
        }
        /// <summary>
        /// Clears the flag and waits up to DEFAULT_THREAD_JOIN_TIMEOUT for the loop to end. After
        /// that, the thread reference and all pending events are dropped whether or not the thread
        /// has finished.
        /// </summary>
        private void StopTransceive()
        {
            m_drs_receive_thread_active = false; //Stop the threads

            if(m_drs_receive_thread != null)
            {
                // Exceptions from Join are swallowed, so teardown always goes on to drop the
                // reference and clear the queue.
                try
                {//the thread will need one last loop, so wait some time
                    m_drs_receive_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch { }
            }
            // With the reference gone, the next StartTransceive creates a fresh thread instead of
            // doing nothing.
            this.m_drs_receive_thread = null;
            // Without this, events left behind would be graded by a new state machine after a
            // restart.
            lock (this.m_dali_queue)
            {
                this.m_dali_queue.Clear();
            }
        }


        /// <summary>
        /// Body of the receive thread. Each pass takes at most one queued event, or none, refreshes
        /// the helper's clock, lets MonitorFrame record the event and lets AnalyseFrame2 grade it,
        /// then sleeps. Passes without an event still reach AnalyseFrame2, so a waiting evaluation
        /// can time out on a quiet bus.
        /// </summary>
        private void DRSReceiveThread()
        {
            Thread.CurrentThread.Name = "DRS Receive Thread";
            // A fresh helper and a reset state for each thread start mean a restart never
            // continues an old evaluation.
            cDRSAnalyseHelper helper = new cDRSAnalyseHelper(this.m_com_handler);

            object[] current_received_event = null;
            this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
            while (this.m_drs_receive_thread_active)
            {
                lock (this.m_dali_queue)
                {
                    if (this.m_dali_queue.Count == 0)
                    {
                        current_received_event = null;
                        //no event so far
                    }
                    else
                    {
                        current_received_event = this.m_dali_queue.Dequeue();
                    }
                    // The clock is read inside the same lock, right after the event is taken, and
                    // that one snapshot serves the whole pass.
                    helper.UpdateCurrentTime();
                }
                // The flag is checked again after the lock, so a stop requested meanwhile does not
                // process one more event. cGlobalProbit.EDITION2_MODE and the multi-master flag
                // are read per event, so changes apply from the next one.
                if (this.m_drs_receive_thread_active)
                {
                    //monitor the received frame (if possible)!
                    this.MonitorFrame(current_received_event);

                    //analyse the received frames!
                    this.AnalyseFrame2(current_received_event, helper, cGlobalProbit.EDITION2_MODE, m_multi_master_transmitter_mode);

                }
                if (this.m_drs_receive_thread_active)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_WAIT);
                }
            }
        }

        /// <summary>
        /// Implements the two-state analyser. It reads the tag only when the event is a time
        /// element with a non-negative tag index. Outside WAIT_FOR_FIRST_FRAME, events without a
        /// finite tag, including passes with no event, go only to the timeout check. Finite tags,
        /// and every event in the first state, go to the state switch. Each path sends at most one
        /// result through DRSEventCallback.
        /// </summary>
        private void AnalyseFrame2(object[] current_received_event, cDRSAnalyseHelper drs_analyze_helper, bool edition2_mode, bool check_for_multi_master)
        {//more precise anlaysement if there is a device which is connected and is Ed2 - compliant
            cTimeElement current_time_element = default(cTimeElement);
            // The default tag for passes without a usable event. It matches none of the
            // first-state frame tags, so such passes change nothing in that state.
            eDALIEventTag current_tag = eDALIEventTag.BACKWARD_FRAME_NO_RESPONSE;
            // Taken from element 4 of the event. A first frame is accepted only when this value is
            // not zero.
            byte fault_recorded = 0;
            bool is_finite_tag = false;
            if (current_received_event != null)
            {
                cCommunicationHandler.eCallbackParameterType param = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                // Element 0 names the payload type. Anything other than TIME_ELEMENT leaves the
                // tag at its default and is treated like no event.
                if (current_received_event[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                {
                    param = (cCommunicationHandler.eCallbackParameterType)current_received_event[0];
                }
                if (param == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                {
                    current_time_element = (cTimeElement)current_received_event[1];
                    int tag_index = (int)current_received_event[2];
                    fault_recorded = (byte)current_received_event[4]; //after the backward-frame has been received, fault_recorded indicates at the end if a fault was recorded
                    // A negative tag index means the time element carries no usable tag, and
                    // is_finite_tag then stays false.
                    if (tag_index >= 0)
                    {
                        current_tag = (eDALIEventTag)current_time_element.GetTag();
                        // Finite tags are the events that end a wait for an answer: a received or
                        // faulty backward frame, a no-response, a no-response timeout or a
                        // transmit collision. FORWARD_FRAME is not among them, so a new forward
                        // frame during a wait only triggers the timeout check below.
                        is_finite_tag = current_tag == eDALIEventTag.BACKWARD_FRAME ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_TOTALY ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_RECEIVE_PAST_END ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY_RECEIVE_PAST_END ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_NORESPONSE_TIMEOUT ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_NO_RESPONSE ||
                            current_tag == eDALIEventTag.TRANSMITTING_COLLISION;
                    }
                }
            }

            // Timeout check. Example: a first frame event time of 1,000,000 and a current time of
            // 3,500,000 give 2,500,000, which is above 2,000,000, so ERROR_NO_FRAME is sent and
            // the analyser returns to WAIT_FOR_FIRST_FRAME. If a backward-frame event is already
            // held, the limit is 30,000,000 instead.
            if ((!is_finite_tag) && (this.m_state != eAnalyseState.WAIT_FOR_FIRST_FRAME))
            {//a timeout-signal has been recorded while waiting for a backward frame
                if (this.m_state == eAnalyseState.WAIT_FOR_SECOND_FRAME)
                {
                    ulong timeout_delta = 2000000;
                    if (drs_analyze_helper.HasSecondFrameBegun())
                    {
                        timeout_delta = 30000000; //wait also additional time further!
                    }
                    if (drs_analyze_helper.GetFirstFrameEventDelta() > timeout_delta)
                    {
                        // GetFirstFrameEventDelta is called again here; it uses the same snapshot
                        // as the check, so the delta passed on equals the one tested.
                        this.DRSEventCallback(GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, drs_analyze_helper.GetFirstFrameEventDelta(), eDRSResult.ERROR_NO_FRAME));
                        // The helper's frames are not reset here. The next accepted first frame
                        // replaces them through ResetFrames.
                        this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                        return;
                    }
                }
            }
            else
            {
                switch (this.m_state)
                {
                    case eAnalyseState.WAIT_FOR_FIRST_FRAME:
                        // These tags may start an evaluation, backward frames included. The bit
                        // count is read, but only fault_recorded and the idle time decide.
                        if (current_tag == eDALIEventTag.FORWARD_FRAME ||
                            current_tag == eDALIEventTag.FORWARD_FRAME_FRAMING_ERROR ||
                            current_tag == eDALIEventTag.READING_BACKWARD_FRAME ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME ||
                            current_tag == eDALIEventTag.FORWARD_FRAME_TRUNCATED ||
                            current_tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR)
                        {
                            sbyte num_dali_bits = -1;
                            cDALIFrameInfo.GetFrameNumberOfBits(current_time_element, ref num_dali_bits);
                            ulong dali_frame_idle = 0;
                            cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(current_time_element, ref dali_frame_idle);
                            // The frame is accepted only when the event reports a non-zero fault
                            // flag and cDALITimings2 finds the idle before the frame longer than
                            // 1400. Otherwise the frame is ignored and the state stays at
                            // WAIT_FOR_FIRST_FRAME.
                            if (fault_recorded != 0 && cDALITimings2.CheckDurationMore(dali_frame_idle, 1400))
                            { //accept the frame to be a forward frame for a DRS-Result
                                drs_analyze_helper.ResetFrames(current_received_event);
                                this.m_state = eAnalyseState.WAIT_FOR_SECOND_FRAME;
                                return;
                            }
                        }
                        break;
                    case eAnalyseState.WAIT_FOR_SECOND_FRAME:
                        // The frame detection reports a backward frame once it has ended, with no
                        // event of its own before it: it is graded at once.
                        if (!drs_analyze_helper.HasSecondFrameBegun() && current_tag != eDALIEventTag.BACKWARD_FRAME)
                        {
                            // Only the two no-response tags are handled in this branch. Any other
                            // finite tag, arriving before anything has begun, matches no case and
                            // is dropped with the state unchanged.
                            switch (current_tag)
                            {
                                case eDALIEventTag.BACKWARD_FRAME_NO_RESPONSE:
                                    {
                                        // A no-response counts as the answer only if the bus was
                                        // idle long enough before it. A shorter idle keeps the
                                        // event as a begun second frame, which stretches the
                                        // timeout and sends later finite events to the grading
                                        // branch.
                                        ulong min_idle = 0;
                                        current_time_element.GetData<ulong>("Idle time before begin", ref min_idle);
                                        if (cDALITimings2.CheckDurationEqualOrMore(min_idle, cDALITimings2.Ed2Definition_MinIdleBeforeSniffBackwardFrame)) //i.e. 13500
                                        { 
                                            eDRSResult result = eDRSResult.NORESPONSE_RECEIVED; //sniffer evaluations expect a backwardframe-noresponse!
                                            // In edition 2 mode, a no-response after an FF, FF24
                                            // or FF32 frame counts as FC_SUCCESSFUL. In edition 1
                                            // mode, only a plain FF frame counts, as
                                            // FF_SUCCESSFUL. Either way the second frame is set to
                                            // null, so the result carries no backward frame.
                                            if(edition2_mode)
                                            {//this might be the result of an FC-Frame
                                                if(drs_analyze_helper.IsFirstFrameFForFF24orFF32())
                                                { //when waiting for a answer to a FC-frame with DRS-Results, receiving a noresponse means "all o.k."
                                                    result = eDRSResult.FC_SUCCESSFUL;
                                                }
                                                else
                                                { //take it as a noresponse until better solution
                                                    result = eDRSResult.NORESPONSE_RECEIVED;
                                                }
                                                drs_analyze_helper.m_second_frame = null;
                                            }
                                            else
                                            { //this might be the result of an FF-Frame
                                                if (drs_analyze_helper.IsFirstFrameFF())
                                                { //when waiting for a answer to a FC-frame with DRS-Results, receiving a noresponse means "all o.k."
                                                    result = eDRSResult.FF_SUCCESSFUL;
                                                }
                                                else
                                                { //take it as a noresponse until better solution
                                                    result = eDRSResult.NORESPONSE_RECEIVED;
                                                }
                                                drs_analyze_helper.m_second_frame = null;
                                            }
                                            // A null delta is turned into 0 by
                                            // GetCallbackParameters.
                                            this.DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, null, result));
                                            drs_analyze_helper.ResetFrames();
                                            this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                                        }
                                        else
                                        {//hmm, is this possible? Frame responding directly after the sniffer?
                                            drs_analyze_helper.m_second_frame = current_received_event;
                                        }
                                    }
                                    return;
                                // A no-response timeout needs no idle check. It is graded like a
                                // no-response with a long enough idle and likewise ends the
                                // evaluation.
                                case eDALIEventTag.BACKWARD_FRAME_NORESPONSE_TIMEOUT:
                                    {
                                        eDRSResult result = eDRSResult.NORESPONSE_RECEIVED;
                                        if (edition2_mode)
                                        {//this might be the result of an FC-Frame
                                            if (drs_analyze_helper.IsFirstFrameFForFF24orFF32())
                                            {
                                                result = eDRSResult.FC_SUCCESSFUL;
                                            }
                                            else
                                            {
                                                result = eDRSResult.NORESPONSE_RECEIVED;
                                            }
                                            drs_analyze_helper.m_second_frame = null;
                                        }
                                        else
                                        { //this might be the result of an FF-Frame
                                            if (drs_analyze_helper.IsFirstFrameFF())
                                            {
                                                result = eDRSResult.FF_SUCCESSFUL;
                                            }
                                            else
                                            {
                                                result = eDRSResult.NORESPONSE_RECEIVED;
                                            }
                                            drs_analyze_helper.m_second_frame = null;
                                        }
                                        this.DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, null, result));
                                        drs_analyze_helper.ResetFrames();
                                        this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                                    }
                                    return;
                            }
                        }
                        else
                        {
                            // The first receive-past-end collision only raises the flag and waits.
                            // A second one falls through and is graded like any other finite
                            // backward-frame tag.
                            if (current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_RECEIVE_PAST_END && !drs_analyze_helper.m_bit_time_violation_of_second_frame_seen)
                            {
                                drs_analyze_helper.m_bit_time_violation_of_second_frame_seen = true;
                                return;
                            }
                            if (current_tag == eDALIEventTag.BACKWARD_FRAME ||
                                current_tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR ||
                                current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_TOTALY ||
                                current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY ||
                                current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_RECEIVE_PAST_END ||
                                current_tag == eDALIEventTag.BACKWARD_FRAME_COLLISION_PARTIALLY_RECEIVE_PAST_END ||
                                current_tag == eDALIEventTag.TRANSMITTING_COLLISION)
                            {//the strategy for second-frames is the same for all kind of frames!
                                // Inputs for grading: the answer's bit count, the idle before it
                                // and the three transmitter checks, plus the first frame's value,
                                // whether it is a frame and its FF kind for the limits.
                                sbyte num_dali_bits = -1;
                                cDALIFrameInfo.GetFrameNumberOfBits(current_time_element, ref num_dali_bits);
                                ulong dali_frame_idle = 0;
                                cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(current_time_element, ref dali_frame_idle);
                                bool transmitter_ed1_ok = false;
                                cDALIFrameInfo.GetFrameTransmitterEd1OK(current_time_element, ref transmitter_ed1_ok, true);
                                bool transmitter_ed2_ok = false;
                                cDALIFrameInfo.GetFrameTransmitterEd2OK(current_time_element, ref transmitter_ed2_ok);
                                bool multi_transmitter_ed2_ok = false;
                                cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(current_time_element, ref multi_transmitter_ed2_ok);

                                uint first_frame_value = drs_analyze_helper.GetFirstFrameValue();
                                bool first_frame_is_a_frame = drs_analyze_helper.IsFirstFrameAFrame();
                                bool first_frame_is_ff = drs_analyze_helper.IsFirstFrameFF();
                                bool first_frame_is_ff_or_24 = drs_analyze_helper.IsFirstFrameFForFF24orFF32();
                                // The answer's bit count chooses the grading. An 8-bit answer is
                                // checked against timing windows and transmitter checks. 16, 24
                                // and 32 bits, and any other size, are graded by idle time alone.
                                switch (num_dali_bits)
                                {
                                    case 8: //backward frame, sniffed frame must be already a backward frame!
                                        {

                                            // too_big marks an answer whose idle is so long that
                                            // it is not kept as the backward frame. In edition 1
                                            // grading, too_big also makes that event the next
                                            // first frame.
                                            bool too_big = false;

                                            eDRSResult result = eDRSResult.NORESPONSE_RECEIVED;
                                            if(edition2_mode)
                                            {
                                                // Edition 2 checks run in this order: too late, too
                                                // early, transmitter OK, else out of tolerance. Only
                                                // a late answer can give FC_SUCCESSFUL, and only
                                                // after an FF, FF24 or FF32 frame.
                                                if(cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed2Tolerance_MaxAdditionalTimeIfFCFrameIs8Bit) )
                                                {//this is a incorrect backward frame
                                                    too_big = cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed2Tolerance_MaxTotalTimeToRegisterADRSResultIfFCFrameIs8Bit); //this is a really too big idle time which will not be registered
                                                    if(!first_frame_is_ff_or_24)
                                                    {
                                                        result = eDRSResult.NORESPONSE_RECEIVED;
                                                    }
                                                    else
                                                    {
                                                        result = eDRSResult.FC_SUCCESSFUL;
                                                    }
                                                    // A late answer within the total limit stays
                                                    // attached to the result. Beyond that limit, the
                                                    // result carries no backward frame.
                                                    if(too_big)
                                                    {//ignore the backwardframe because it is a too big idle time!
                                                        drs_analyze_helper.m_second_frame = null;
                                                    }
                                                    else
                                                    {
                                                        drs_analyze_helper.m_second_frame = current_received_event;
                                                    }
                                                }
                                                else if(cDALITimings2.CheckDurationLess(dali_frame_idle, cDALITimings2.Ed2Tolerance_DRSIsAFCFrameMinIdleTime))
                                                {
                                                    if (!first_frame_is_ff_or_24)
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                    }
                                                    else
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FFORFC;
                                                    }
                                                    drs_analyze_helper.m_second_frame = current_received_event;
                                                }
                                                else if (transmitter_ed2_ok && !check_for_multi_master || multi_transmitter_ed2_ok && check_for_multi_master)
                                                {
                                                    // The condition above groups as (Ed2 OK and not
                                                    // multi-master) or (multi Ed2 OK and multi-master),
                                                    // so the mode flag decides which transmitter check
                                                    // counts.
                                                    if (!first_frame_is_ff_or_24)
                                                    {
                                                        result = eDRSResult.TRANSMITTER_ED2_OK;
                                                    }
                                                    else
                                                    {
                                                        result = eDRSResult.TRANSMITTER_ED2_OK_FFORFC;
                                                    }
                                                    drs_analyze_helper.m_second_frame = current_received_event;
                                                }
                                                else
                                                {
                                                    if (!first_frame_is_ff_or_24)
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                    }
                                                    else
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FFORFC;
                                                    }
                                                    drs_analyze_helper.m_second_frame = current_received_event;
                                                }
                                            }
                                            else if (cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(first_frame_is_a_frame, first_frame_value))) 
                                            {
                                                // Edition 1: an idle above the Ed1 maximum for this
                                                // first frame always sets too_big and drops the
                                                // answer. The result is a no-response, or
                                                // FF_SUCCESSFUL after an FF frame, and the answer
                                                // then starts the next wait.
                                                too_big = true;
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.NORESPONSE_RECEIVED;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.FF_SUCCESSFUL;
                                                }
                                                drs_analyze_helper.m_second_frame = null; 
                                            }
                                            else if (cDALITimings2.CheckDurationLess(dali_frame_idle, cDALITimings2.Ed1Min_MinBackwardFrameIdleTime(first_frame_is_a_frame, first_frame_value)))
                                            {
                                                // An answer below the Ed1 minimum idle is kept but
                                                // graded as out of tolerance.
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FF;
                                                }
                                                drs_analyze_helper.m_second_frame = current_received_event;
                                            }
                                            else if (transmitter_ed1_ok)
                                            {
                                                // Inside the Ed1 window, only the Ed1 transmitter
                                                // check decides between OK and out of tolerance.
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.TRANSMITTER_ED1_OK;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.TRANSMITTER_ED1_OK_FF;
                                                }
                                                drs_analyze_helper.m_second_frame = current_received_event;
                                            }
                                            else
                                            {
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FF;
                                                }
                                                drs_analyze_helper.m_second_frame = current_received_event;
                                            }
                                            // The idle time goes in as the delta.
                                            // GetCallbackParameters stores it only when the
                                            // backward frame is kept and its value could be read.
                                            this.DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, dali_frame_idle, result));
                                            // After a too-big answer the state stays at
                                            // WAIT_FOR_SECOND_FRAME with that answer as the new
                                            // first frame, so its own timeout counts from its
                                            // event time. Every other 8-bit result ends the
                                            // evaluation.
                                            if(too_big)
                                            {
                                                drs_analyze_helper.ResetFrames(current_received_event);
                                                this.m_state = eAnalyseState.WAIT_FOR_SECOND_FRAME;
                                            }
                                            else
                                            {
                                                drs_analyze_helper.ResetFrames();
                                                this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                                            }
                                        }
                                        return;
                                    case 16: //this is not to be used for backward frame, but previous frames might be misinterpreted as backwardframes!
                                    case 24: //might be 24 bit backward frames from FF-Frames
                                    case 32: //might be 24 or 32 bit backward frames from FF-Frames
                                        {
                                            // Frames of these sizes are never graded as
                                            // transmitter OK. They end either as a no-response or
                                            // success result, or as out of tolerance.
                                            eDRSResult result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                            if (edition2_mode)
                                            {//this might be the result of an FC-Frame
                                                // In edition 2 mode, a long enough idle means this
                                                // frame is not an answer, so the result is a
                                                // no-response, or FC_SUCCESSFUL after an FF, FF24 or
                                                // FF32 frame. The frame stays attached unless its
                                                // idle is beyond the total limit.
                                                if (cDALITimings2.CheckDurationEqualOrMore(dali_frame_idle, cDALITimings2.Ed2Definition_MinIdleBeforeSniffBackwardFrame) || 
                                                    cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed2Tolerance_MaxAdditionalTimeIfFCFrameIs8Bit))
                                                {//32-bit or 24-bit, (slightly different than FC-Frames!)

                                                    bool too_big = cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed2Tolerance_MaxTotalTimeToRegisterADRSResultIfFCFrameIs8Bit); //this is a really too big idle time which will not be registered

                                                    if (!first_frame_is_ff_or_24)
                                                    { //take it as a noresponse until better solution
                                                        result = eDRSResult.NORESPONSE_RECEIVED;
                                                    }
                                                    else
                                                    { //when waiting for a answer to a FC-frame with DRS-Results, receiving a noresponse means "all o.k."
                                                        result = eDRSResult.FC_SUCCESSFUL;
                                                    }
                                                    if (too_big)
                                                    {//ignore the backwardframe because it is a too big idle time!
                                                        drs_analyze_helper.m_second_frame = null;
                                                    }
                                                    else
                                                    {
                                                        drs_analyze_helper.m_second_frame = current_received_event;
                                                    }

                                                }
                                                else
                                                {
                                                    if (!first_frame_is_ff_or_24)
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                    }
                                                    else
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FFORFC;
                                                    }
                                                    drs_analyze_helper.m_second_frame = current_received_event;
                                                }
                                            }
                                            else if (cDALITimings2.CheckDurationEqualOrMore(dali_frame_idle, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(first_frame_is_a_frame, first_frame_value) ) ||
                                                 cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(first_frame_is_a_frame, first_frame_value)))
                                            {//32-bit or 25-bit, 24-bit with Transmitter-OK or Forwardframe-OK
                                                // Edition 1: an idle at least the forward-frame
                                                // minimum, or above the backward maximum, means this
                                                // frame is a new forward frame, so the old one got
                                                // no answer.
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.NORESPONSE_RECEIVED;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.FF_SUCCESSFUL;
                                                }
                                                drs_analyze_helper.m_second_frame = null; //as in this time it is sure that a noresponse happend (the useful frame is discarded in that case)
                                            }
                                            else
                                            {
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FF;
                                                }
                                                drs_analyze_helper.m_second_frame = current_received_event; //the second frame might be a interrupt by another device! It makes sense to store it for later evaluations
                                            }
                                            this.DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, dali_frame_idle, result));
                                            drs_analyze_helper.ResetFrames(current_received_event); //make the second here to the first frame, it might be useful for other bus-devices!
                                            // Unlike most 8-bit results, these always keep the
                                            // analyser waiting with this frame as the new first
                                            // frame. One event therefore both closes the old
                                            // evaluation and opens a new one.
                                            this.m_state = eAnalyseState.WAIT_FOR_SECOND_FRAME;
                                        }
                                        return;
                                    default: //in this case the recorded frame is a non-byte frame, so the transmitting-device is not standard-complient!
                                        {
                                            // Sizes that are not 8, 16, 24 or 32 bits are graded
                                            // exactly like 16, 24 and 32 bits.
                                            eDRSResult result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                            if (edition2_mode)
                                            {//this might be the result of an FC-Frame
                                                if (cDALITimings2.CheckDurationEqualOrMore(dali_frame_idle, cDALITimings2.Ed2Definition_MinIdleBeforeSniffBackwardFrame) ||
                                                    cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed2Tolerance_MaxAdditionalTimeIfFCFrameIs8Bit))
                                                {

                                                    bool too_big = cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed2Tolerance_MaxTotalTimeToRegisterADRSResultIfFCFrameIs8Bit); //this is a really too big idle time which will not be registered
                                                    if (!first_frame_is_ff_or_24)
                                                    { //take it as a noresponse until better solution
                                                        result = eDRSResult.NORESPONSE_RECEIVED;
                                                    }
                                                    else
                                                    { //when waiting for a answer to a FC-frame with DRS-Results, receiving a noresponse means "all o.k."
                                                        result = eDRSResult.FC_SUCCESSFUL;
                                                    }
                                                    if (too_big)
                                                    {//ignore the backwardframe because it is a too big idle time!
                                                        drs_analyze_helper.m_second_frame = null;
                                                    }
                                                    else
                                                    {
                                                        drs_analyze_helper.m_second_frame = current_received_event;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!first_frame_is_ff_or_24)
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                    }
                                                    else
                                                    {
                                                        result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FFORFC;
                                                    }
                                                    drs_analyze_helper.m_second_frame = current_received_event;
                                                }
                                            }
                                            else if (cDALITimings2.CheckDurationEqualOrMore(dali_frame_idle, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(first_frame_is_a_frame, first_frame_value)) ||
                                                    cDALITimings2.CheckDurationMore(dali_frame_idle, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(first_frame_is_a_frame, first_frame_value)))
                                            {
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.NORESPONSE_RECEIVED;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.FF_SUCCESSFUL;
                                                }
                                                drs_analyze_helper.m_second_frame = null; //as in this time it is sure that a noresponse happend (the useful frame is discarded in that case)
                                            }
                                            else
                                            {
                                                if (!first_frame_is_ff)
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES;
                                                }
                                                else
                                                {
                                                    result = eDRSResult.RESULT_OUTSIDE_TOLERANCES_FF;
                                                }
                                                drs_analyze_helper.m_second_frame = current_received_event; //the second frame might be a interrupt by another device! It makes sense to store it for later evaluations
                                            }
                                            this.DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, dali_frame_idle, result));
                                            drs_analyze_helper.ResetFrames(current_received_event); //make the second here to the first frame, it might be useful for other bus-devices!
                                            this.m_state = eAnalyseState.WAIT_FOR_SECOND_FRAME;
                                        }
                                        return;
                                }
                            }
                        }
                        // Reached when the tag matched no case in this state. Nothing is sent and
                        // the state is unchanged.
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the one-element argument array that DRSEventCallback expects. ff and bf are raw
        /// events: element 1 is the time element, element 2 the tag index and element 3 the time
        /// index. Result codes outside the listed cases leave UNKNOWN_NO_RESULT with no frames
        /// attached.
        /// </summary>
        private object[] GetCallbackParameters(object[] ff, object[] bf, ulong? ff_bf_delta, eDRSResult result)
        {
            sDRSResult sDRSResult = new sDRSResult(eDRSResult.UNKNOWN_NO_RESULT);
            // Without a first frame, every result is reported as UNKNOWN_NO_RESULT with no frame
            // data.
            if (ff != null)
            {
                switch (result)
                {
                    case eDRSResult.UNKNOWN_NO_RESULT:
                    // An incoming UNKNOWN_NO_RESULT is reported as ERROR_NO_FRAME, with only the
                    // first frame attached.
                    case eDRSResult.ERROR_NO_FRAME:
                        sDRSResult = new sDRSResult(eDRSResult.ERROR_NO_FRAME);
                        sDRSResult.ff = (cTimeElement)ff[1];
                        sDRSResult.ff_index = (int)ff[2];
                        sDRSResult.ff_timeindex = (int)ff[3];
                        break;
                    // The FF and FC variants also carry the first frame's value in the result,
                    // next to the backward byte.
                    case eDRSResult.FF_SUCCESSFUL:
                    case eDRSResult.FC_SUCCESSFUL:
                    case eDRSResult.TRANSMITTER_ED1_OK_FF:
                    case eDRSResult.TRANSMITTER_ED2_OK_FFORFC:
                    case eDRSResult.RESULT_OUTSIDE_TOLERANCES_FF:
                    case eDRSResult.RESULT_OUTSIDE_TOLERANCES_FFORFC:
                        //calculate the frame result and the bf value
                        uint frame_value = 0;
                        if (ff != null)
                        {
                            // A negative tag index leaves the frame value at 0.
                            if ((int)ff[2] >= 0)
                            {
                                cDALIFrameInfo.GetFrameValue((cTimeElement)ff[1], ref frame_value);
                            }
                        }
                        bool bf_there = false;
                        byte bf_value = 0;
                        if (bf != null)
                        {
                            uint help_value = 0;
                            if ((int)bf[2] >= 0)
                            {
                                bf_there = cDALIFrameInfo.GetFrameValue((cTimeElement)bf[1], ref help_value);
                                // Only the low byte is kept. Example: a read value of 0x1A5 gives
                                // 0xA5.
                                bf_value = Convert.ToByte(help_value & 0xFF);
                            }
                        }

                        // Without a backward frame or a delta, the delta becomes 0. It is stored
                        // only when the backward frame is attached.
                        if ((bf == null) || (ff_bf_delta == null))
                        {
                            ff_bf_delta = 0;
                        }

                        sDRSResult = new sDRSResult(result, bf_value, frame_value);
                        sDRSResult.ff = (cTimeElement)ff[1];
                        sDRSResult.ff_index = (int)ff[2];
                        sDRSResult.ff_timeindex = (int)ff[3];

                        // The backward frame is attached only when its value could be read. A held
                        // event with a negative tag index, or with no readable value, is left out
                        // even though bf was given.
                        if (bf_there)
                        {
                            sDRSResult.bf = (cTimeElement)bf[1];

                            sDRSResult.bf_index = (int)bf[2];
                            sDRSResult.bf_timeindex = (int)bf[3];

                            sDRSResult.ff_bf_delta = ff_bf_delta.Value;
                        }

                        break;
                    // The plain results carry the backward byte but no first-frame value.
                    case eDRSResult.NORESPONSE_RECEIVED:
                    case eDRSResult.TRANSMITTER_ED1_OK:
                    case eDRSResult.TRANSMITTER_ED2_OK:
                    case eDRSResult.RESULT_OUTSIDE_TOLERANCES:
                        //calculate the bf value
                        bool bf_there2 = false;
                        byte bf_value2 = 0;
                        if (bf != null)
                        {
                            uint help_value = 0;
                            if ((int)bf[2] >= 0)
                            {
                                bf_there2 = cDALIFrameInfo.GetFrameValue((cTimeElement)bf[1], ref help_value);
                                bf_value2 = Convert.ToByte(help_value & 0xFF);
                            }
                        }

                        if ((bf == null) || (ff_bf_delta == null))
                        {
                            ff_bf_delta = 0;
                        }

                        sDRSResult = new sDRSResult(result, bf_value2);
                        sDRSResult.ff = (cTimeElement)ff[1];
                        sDRSResult.ff_index = (int)ff[2];
                        sDRSResult.ff_timeindex = (int)ff[3];

                        if (bf_there2)
                        {
                            sDRSResult.bf = (cTimeElement)bf[1];
                            sDRSResult.bf_index = (int)bf[2];
                            sDRSResult.bf_timeindex = (int)bf[3];

                            sDRSResult.ff_bf_delta = ff_bf_delta.Value;
                        }
                        break;

                }
            }
            return new object[1] { sDRSResult };
        }


        /// <summary>
        /// Feeds the two optional recorders from one raw event. A null event, or one that is not a
        /// time element with a non-negative tag index, adds nothing. Each recorder is checked under
        /// its own lock, so starting or stopping it never races with an add from this thread.
        /// </summary>
        private void MonitorFrame(object[] received_frame)
        {
            //Sniffer!
            if (m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    if (m_sniffer_monitor_on)
                    {
                        if (received_frame != null)
                        {
                            cCommunicationHandler.eCallbackParameterType param = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                            if (received_frame[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                            {
                                param = (cCommunicationHandler.eCallbackParameterType)received_frame[0];
                            }
                            if (param == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                            {
                                cTimeElement current_time_element = (cTimeElement)received_frame[1];
                                int tag_index = (int)received_frame[2];
                                if (tag_index >= 0)
                                {
                                    sbyte num_dali_bits = -1;
                                    // Any tag with a readable bit count is queued, including
                                    // backward and faulty frames. The tag itself is not kept in
                                    // the monitor data.
                                    if (cDALIFrameInfo.GetFrameNumberOfBits(current_time_element, ref num_dali_bits))
                                    {
                                        uint dali_frame_value = 0;
                                        cDALIFrameInfo.GetFrameValue(current_time_element, ref dali_frame_value);
                                        ulong dali_frame_first = 0;
                                        cDALIFrameInfo.GetFrameFirstEdge(current_time_element, ref dali_frame_first);
                                        ulong dali_frame_last = 0;
                                        cDALIFrameInfo.GetFrameLastEdge(current_time_element, ref dali_frame_last);
                                        this.m_sniffer_monitor_queue.Enqueue(new cDALISnifferMonitorData(num_dali_bits, dali_frame_first, dali_frame_last, dali_frame_value));
                                    }

                                }
                            }
                        }
                    }
                }
            }
            //ED2-Recording
            if (m_ed2_recording != null)
            {
                lock (this.m_ed2_recording)
                {
                    if (m_ed2_recording_on)
                    {
                        if (received_frame != null)
                        {
                            cCommunicationHandler.eCallbackParameterType param = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                            if (received_frame[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                            {
                                param = (cCommunicationHandler.eCallbackParameterType)received_frame[0];
                            }
                            if (param == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                            {
                                cTimeElement current_time_element = (cTimeElement)received_frame[1];
                                int tag_index = (int)received_frame[2];
                                // Element 3 is stored with each entry as its fault information.
                                int fault_info = (int)received_frame[3];
                                if (tag_index >= 0)
                                {
                                    eDALIEventTag current_tag = (eDALIEventTag)current_time_element.GetTag();
                                    // Only these frame tags count toward the skip counter and
                                    // become frame entries.
                                    if (current_tag == eDALIEventTag.FORWARD_FRAME ||
                                        current_tag == eDALIEventTag.FORWARD_FRAME_FRAMING_ERROR ||
                                        current_tag == eDALIEventTag.READING_BACKWARD_FRAME ||
                                        current_tag == eDALIEventTag.BACKWARD_FRAME ||
                                        current_tag == eDALIEventTag.FORWARD_FRAME_TRUNCATED ||
                                        current_tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR)
                                    {//only  save frames

                                        sbyte num_dali_bits = -1;
                                        if (cDALIFrameInfo.GetFrameNumberOfBits(current_time_element, ref num_dali_bits))
                                        {
                                            // Skip counter example: with a count of 2, the first
                                            // such frame leaves 1, and the second leaves 0 and
                                            // sets the start to its event time. The third frame is
                                            // the first one recorded.
                                            if (m_num_frames_skip_before_ed2_record == 0)
                                            {
                                                uint dali_frame_value = 0;
                                                cDALIFrameInfo.GetFrameValue(current_time_element, ref dali_frame_value);
                                                ulong dali_frame_idle_before_begin = 0;
                                                cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(current_time_element, ref dali_frame_idle_before_begin);
                                                ulong dali_frame_first = 0;
                                                cDALIFrameInfo.GetFrameFirstEdge(current_time_element, ref dali_frame_first);
                                                ulong dali_frame_last = 0;
                                                cDALIFrameInfo.GetFrameLastEdge(current_time_element, ref dali_frame_last);

                                                ulong event_time = 0;
                                                cDALIFrameInfo.GetFrameEventTime(current_time_element, ref event_time);

                                                this.m_ed2_recording.Add(cBusRecordEntry.CreateEntry_FrameOrViolation(num_dali_bits, dali_frame_value, dali_frame_idle_before_begin, dali_frame_first, dali_frame_last, event_time, tag_index, fault_info, current_time_element));
                                                // A backward framing error gets a second entry,
                                                // which marks where the idle after the error begins
                                                // and is taken from the event time.
                                                if (current_tag == eDALIEventTag.BACKWARD_FRAME_FRAMING_ERROR)
                                                { // record the idle time after a bwf-error was recorded!
                                                    ulong dali_frame_last_edge_for_idle = 0;
                                                    current_time_element.GetData<ulong>("Event time", ref dali_frame_last_edge_for_idle);
                                                    this.m_ed2_recording.Add(cBusRecordEntry.CreateEntry_IdleAfterError(dali_frame_last_edge_for_idle, tag_index, fault_info, current_time_element));
                                                }
                                            }
                                            else
                                            {
                                                m_num_frames_skip_before_ed2_record--;
                                                if (m_num_frames_skip_before_ed2_record == 0 && !m_ed2_recording_start_timestamp.HasValue)
                                                {
                                                    ulong dali_frame_first = 0;
                                                    cDALIFrameInfo.GetFrameEventTime(current_time_element, ref dali_frame_first);
                                                    this.m_ed2_recording_start_timestamp = dali_frame_first;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The error and bus events below are recorded even while
                                        // frames are still being skipped. GetCurrentBusRecord
                                        // leaves them out if they fall before the start, or while
                                        // the start is null.
                                        if (current_tag == eDALIEventTag.FORWARD_FRAME_MISSING_SECOND_HALF)
                                        { // record the idle time after a fw-error was recorded! MISSING SECOND HALF HAS ENDED EVENT-TIME!
                                            ulong dali_frame_last_edge_for_idle = 0;
                                            current_time_element.GetData<ulong>("Event time", ref dali_frame_last_edge_for_idle);
                                            this.m_ed2_recording.Add(cBusRecordEntry.CreateEntry_IdleAfterError(dali_frame_last_edge_for_idle, tag_index, fault_info, current_time_element));
                                        }
                                        else if (current_tag == eDALIEventTag.POWER_DOWN)
                                        { // record the idle time after a buspowerdown was recorded! POWER DOWN EVENT TIME IS DEFINED TO END-TIME!
                                            ulong dali_frame_power_down = 0;
                                            current_time_element.GetData<ulong>("Event time", ref dali_frame_power_down);
                                            this.m_ed2_recording.Add(cBusRecordEntry.CreateEntry_BusPowerDown(dali_frame_power_down, tag_index, fault_info, current_time_element));
                                        }
                                        else if (current_tag == eDALIEventTag.BUS_SHORTAGE)
                                        { // record the bus shortage! BUS SHORTAGE EVENT TIME IS DEFINED TO END-TIME!
                                            ulong dali_frame_bus_shortage = 0;
                                            current_time_element.GetData<ulong>("Event time", ref dali_frame_bus_shortage);
                                            this.m_ed2_recording.Add(cBusRecordEntry.CreateEntry_BusShortage(dali_frame_bus_shortage, tag_index, fault_info, current_time_element));
                                        }
                                        else if (current_tag == eDALIEventTag.NO_DRS_DETECTED)
                                        {//not recorded
                                        }
                                        else if (current_tag == eDALIEventTag.TRANSMIT_COLLISION)
                                        {//not recorded
                                        }
                                        else if (current_tag == eDALIEventTag.TRANSMIT_FRAME_FRAMING_ERROR)
                                        {//not recorded
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Returns true, if a DRS-Result evaluation is currently in progress.
        /// </summary>
        public bool IsReceiving()
        {
            // Reads the state written by the receive thread without a lock. It is true from an
            // accepted forward frame until its result has been sent.
            return this.m_state != eAnalyseState.WAIT_FOR_FIRST_FRAME;
        }
        #endregion receiving
        #region sending
        /// <summary>
        /// Builds a session of timing elements (bit 15 = high level, bits 0..14 = duration) and starts it.
        /// </summary>
        public bool BuildTiming(byte app_id, List<ushort> data, bool add_timeout_time, ref cSessionResult result, ref int num_forward_frames, int? overwrite_num_forward_frames = null)
        {
            // min_timeout is the length of the high element appended when add_timeout_time is set.
            // min_idle goes into the session control of the last batch.
            uint min_timeout = Convert.ToUInt32(cNumbers.Round(21999.999999999996));
            uint min_idle = Convert.ToUInt32(cNumbers.Round(11916.666666666666));
            // Nothing is sent for an empty list or without the framework interface, and
            // num_forward_frames is then left alone.
            if (cProbitFramework.PBInterface != null && data.Count > 0)
            {
                // Saved so that the count can be rolled back on any failure below.
                int old_num_forward_frames = num_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                // A result already OPENED means the caller is building a larger session: the
                // timing is only added and nothing is started here. Otherwise a session is opened
                // now and started at the end.
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    bool clear_buffer = true;
                    long idle = min_idle;
                    // Clipped with the bounds 32767 and 0, the largest value a 15-bit timing
                    // duration can hold.
                    cNumbers.Clip(ref idle, 32767L, 0L);
                    if (add_timeout_time)
                    {
                        // Appended as a high element whose duration sits in the low 15 bits. It is
                        // removed again at the end of this block, so the caller's list comes back
                        // unchanged.
                        data.Add((ushort)((min_timeout & 0x7FFF) | 0x8000));
                    }
                    List<cTimingData> timings = new List<cTimingData>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Bit 15 gives the level and bits 0..14 the duration. Example: 0x85DC is a
                        // high element with duration 0x05DC.
                        cTimingData timing = new cTimingData((ushort)(data[i] & 0x7FFF), (data[i] & 0x8000) != 0);
                        timings.Add(timing);
                        // Each high element of at least 1400 that is not the last element counts
                        // as a forward frame, and one more is added after the loop. Example: high
                        // 1500, low 800, high 1500, low 800 counts elements 0 and 2, then adds 1,
                        // for a total of 3.
                        if (timing.m_high && cDALITimings2.CheckDurationEqualOrMore((ulong)timing.m_duration, 1400) && i < data.Count - 1)
                        {
                            num_forward_frames++;
                        }
                        // Only the control of the final batch matters: it gets one loop and the
                        // idle. Earlier batches send the all-zero control.
                        cSessionControl session_control = new cSessionControl(0, 0, 0, 0, 0, 0);
                        if (i == data.Count - 1)
                        {
                            session_control.m_session_loops = 1;
                            session_control.m_minimum_idle_time_before_first_session_loop = (uint)idle;
                            session_control.m_minimum_idle_time_before_other_session_loops = (uint)idle;
                        }
                        // Timings go out in batches of up to 16. The first batch clears the
                        // session buffer and later ones append. Example: 20 elements give a batch
                        // of 16 at index 15 and a batch of 4 at index 19.
                        if (timings.Count == 16 || i == data.Count - 1)
                        {
                            success &= cProbitFramework.PBInterface.BuildSessionBufferTiming(app_id, clear_buffer, session_control, timings, ref result);
                            clear_buffer = false;
                            timings = new List<cTimingData>();
                        }
                    }
                    num_forward_frames++;
                    // The override sets the total, so the count passed in is replaced rather than
                    // added to.
                    if (overwrite_num_forward_frames.HasValue)
                    {
                        num_forward_frames = overwrite_num_forward_frames.Value;
                    }
                    if (add_timeout_time)
                    {
                        data.RemoveAt(data.Count - 1);
                    }
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    // StartSession also requires the result to still report OPENED after the
                    // builds.
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                // Any failure restores the count, so callers can trust it only after a true
                // return.
                num_forward_frames = old_num_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Sends a DALI command.
        /// </summary>
        public bool SendCommand(byte app_id, eDaliCommand command, byte? additional_data, eAddressType address_type, byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            bool valid = false;
            // The validated command, not the one given, is what gets encoded and what decides
            // about repeating.
            eDaliCommand validated_command = cDALIConstants.ValidateCommand(command, additional_data, ref valid);
            if (valid)
            {
                ushort frame = 0;
                if (cDALIConstants.GetForwardFrame(validated_command, additional_data, address_type, address_info, ref frame))
                {
                    bool twice = false;
                    // Without an explicit choice, HasToSendTwice decides from the command and the
                    // device type.
                    if (!send_twice.HasValue)
                    {
                        twice = cDALIConstants.HasToSendTwice(validated_command, device_type);
                    }
                    else
                    {
                        twice = send_twice.Value;
                    }
                    // device_type is passed on so that an enable-device-type frame is placed
                    // before the command.
                    return this.SendForwardFrame(app_id, frame, device_type, twice, ref result, ref num_forward_frames);
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Sends a DALI command given by its command number.
        /// </summary>
        public bool SendCommandNumber(byte app_id, ushort command_number, byte? additional_data, eAddressType address_type, byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            bool valid = false;
            // Known numbers take the normal command path, including validation and the device-type
            // rule for repeats.
            eDaliCommand command = cDALIConstants.GetCommand(command_number, ref valid);
            if (valid)
            {
                return this.SendCommand(app_id, command, additional_data, address_type, address_info, device_type, send_twice, ref result, ref num_forward_frames);
            }
            // A command number that is not a known command is still encoded.
            ushort frame = 0;
            if (cDALIConstants.GetForwardFrameFromCommandNumber(command_number, additional_data, address_type, address_info, ref frame))
            {
                bool twice = false;
                if (!send_twice.HasValue)
                {
                    // Here the repeat rule is decided from the number alone, because no validated
                    // command exists.
                    twice = cDALIConstants.HasToSendTwice(command_number);
                }
                else
                {
                    twice = send_twice.Value;
                }
                return this.SendForwardFrame(app_id, frame, device_type, twice, ref result, ref num_forward_frames);
            }
            return false;
        }
        /// <summary>
        /// Sends a 16 bit forward frame, optionally preceded by an enable device type command.
        /// </summary>
        public bool SendForwardFrame(byte app_id, ushort frame, byte? device_type, bool send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            // This sender uses a fixed 7000 as the timeout after each frame, not the default
            // timeout of the other senders.
            uint min_timeout = 7000;
            uint min_idle = Convert.ToUInt32(cNumbers.Round(11916.666666666666));
            if (cProbitFramework.PBInterface != null)
            {
                int old_num_forward_frames = num_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    bool clear_buffer = true;
                    // The 16-bit frame is split into its high and low byte for
                    // AddDALIForwardFrame.
                    byte frame_high = Convert.ToByte((frame >> 8) & 0xFF);
                    byte frame_low = Convert.ToByte(frame & 0xFF);
                    long idle = min_idle;
                    cNumbers.Clip(ref idle, 32767L, 0L);
                    // The idle before each frame is the base idle plus a stop-bit idle computed
                    // from the current high width. Each step is clipped with the bounds 32767 and
                    // 0, so the sum cannot exceed 32767.
                    idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref idle, 32767L, 0L);
                    ushort enable_frame = 0;
                    if (device_type.HasValue)
                    {
                        // The enable frame goes first as its own entry with one loop, not marked
                        // as last. If it cannot be encoded, the method returns false before adding
                        // anything and before touching the count.
                        if (cDALIConstants.GetForwardFrame(eDaliCommand.ENABLE_DEVICE_TYPE_X, device_type.Value, eAddressType.NONE, null, ref enable_frame))
                        {
                            cSessionControl enable_control = new cSessionControl(0, 1, (uint)idle, (uint)idle, min_timeout, min_timeout);
                            success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, Convert.ToByte((enable_frame >> 8) & 0xFF), Convert.ToByte(enable_frame & 0xFF), m_te_high, m_te_low, m_rise_time, m_fall_time, enable_control, ref result);
                            clear_buffer = false;
                            num_forward_frames++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // A repeated command is one buffer entry with two loops, counted as two
                    // forward frames. Otherwise it is one entry with one loop. Either way the
                    // entry is marked as last.
                    if (send_twice)
                    {
                        cSessionControl session_control = new cSessionControl(0, 2, (uint)idle, (uint)idle, min_timeout, min_timeout);
                        success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, frame_high, frame_low, m_te_high, m_te_low, m_rise_time, m_fall_time, session_control, ref result);
                        clear_buffer = false;
                        num_forward_frames += 2;
                    }
                    else
                    {
                        cSessionControl session_control = new cSessionControl(0, 1, (uint)idle, (uint)idle, min_timeout, min_timeout);
                        success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, frame_high, frame_low, m_te_high, m_te_low, m_rise_time, m_fall_time, session_control, ref result);
                        clear_buffer = false;
                        num_forward_frames++;
                    }
                }
                // Same finish as BuildTiming: only a session opened here is started, and the count
                // is rolled back on failure.
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                num_forward_frames = old_num_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Sends a list of DALI commands.
        /// </summary>
        public bool SendCommandList(byte app_id, List<cCommandElement> commands, ref cSessionResult result, ref int num_forward_frames)
        {
            if (commands == null)
            {
                return false;
            }
            List<ushort> frames = new List<ushort>();
            List<uint?> min_idle_times = new List<uint?>();
            List<uint?> min_timeouts = new List<uint?>();
            // valid holds the outcome of the last command checked. An invalid command stops the
            // loop with valid false, so the whole list is refused.
            bool valid = false;
            for (int i = 0; i < commands.Count; i++)
            {
                // Null entries are skipped without ending the loop.
                if (commands[i] != null)
                {
                    valid = false;
                    eDaliCommand validated_command = cDALIConstants.ValidateCommand(commands[i].command, commands[i].additional_data, ref valid);
                    if (!valid)
                    {
                        break;
                    }
                    ushort frame = 0;
                    if (cDALIConstants.GetForwardFrame(validated_command, commands[i].additional_data, commands[i].address_type, commands[i].address_info, ref frame))
                    {
                        frames.Add(frame);
                        min_idle_times.Add(commands[i].min_idle_time);
                        min_timeouts.Add(commands[i].min_timeout);
                    }
                    else
                    {
                        // A command that validates but cannot be encoded fails the whole list at
                        // once.
                        return false;
                    }
                }
            }
            // Per-command idle and timeout values travel in lists aligned with the frames; null
            // means use the default.
            return valid && frames.Count > 0 && this.SendForwardFrameList(app_id, frames, min_idle_times, min_timeouts, ref result, ref num_forward_frames);
        }
        private bool SendForwardFrameList(byte app_id, List<ushort> frames, List<uint?> min_idle_times, List<uint?> min_timeouts, ref cSessionResult result, ref int num_forward_frames)
        {
            // Defaults for frames whose own idle or timeout is null or missing.
            uint default_timeout = Convert.ToUInt32(cNumbers.Round(21999.999999999996));
            uint default_idle = Convert.ToUInt32(cNumbers.Round(11916.666666666666));
            if (cProbitFramework.PBInterface != null && frames != null && min_idle_times != null && min_timeouts != null)
            {
                // The pipe takes 1 to 32 frames. More, or none, returns false before any session
                // is opened.
                if (frames.Count > PIPE_BUFFER_LENGTH || frames.Count < 1)
                {
                    return false;
                }
                int old_num_forward_frames = num_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    bool clear_buffer = true;
                    for (int i = 0; i < frames.Count; i++)
                    {
                        byte frame_high = Convert.ToByte((frames[i] >> 8) & 0xFF);
                        byte frame_low = Convert.ToByte(frames[i] & 0xFF);
                        long idle = default_idle;
                        // The index check lets the idle and timeout lists be shorter than the
                        // frame list; missing entries use the defaults.
                        if (i < min_idle_times.Count)
                        {
                            if (min_idle_times[i].HasValue)
                            {
                                idle = min_idle_times[i].Value;
                            }
                        }
                        cNumbers.Clip(ref idle, 32767L, 0L);
                        // As in SendForwardFrame, the stop-bit idle for the current high width is
                        // added, and the result is clipped again.
                        idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                        cNumbers.Clip(ref idle, 32767L, 0L);
                        uint timeout = default_timeout;
                        if (i < min_timeouts.Count)
                        {
                            if (min_timeouts[i].HasValue)
                            {
                                timeout = min_timeouts[i].Value;
                            }
                        }
                        cNumbers.Clip(ref timeout, uint.MaxValue, 0u);
                        // Only the final frame is flagged as last.
                        bool last_frame = i == frames.Count - 1;
                        // Each frame is one entry with one loop, using its own idle before it and
                        // its own timeout after it.
                        cSessionControl session_control = new cSessionControl(0, 1, (uint)idle, (uint)idle, timeout, timeout);
                        success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, last_frame, frame_high, frame_low, m_te_high, m_te_low, m_rise_time, m_fall_time, session_control, ref result);
                        clear_buffer = false;
                        num_forward_frames++;
                    }
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                num_forward_frames = old_num_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Sends a DALI command several times with a delay between the transmissions.
        /// </summary>
        public bool SendCommandAsLoop(byte app_id, eDaliCommand command, byte? additional_data, eAddressType address_type, byte? address_info, ushort loops, uint loop_delay, ref cSessionResult result, ref int num_forward_frames)
        {
            // Zero loops are refused before any validation or encoding.
            if (loops < 1)
            {
                return false;
            }
            bool valid = false;
            eDaliCommand validated_command = cDALIConstants.ValidateCommand(command, additional_data, ref valid);
            if (valid)
            {
                ushort frame = 0;
                return cDALIConstants.GetForwardFrame(validated_command, additional_data, address_type, address_info, ref frame) && this.SendForwardFrameAsLoop(app_id, frame, loops, loop_delay, ref result, ref num_forward_frames);
            }
            return false;
        }
        private bool SendForwardFrameAsLoop(byte app_id, ushort frame, ushort loops, uint loop_delay, ref cSessionResult result, ref int num_forward_frames)
        {
            if (loops < 1)
            {
                return false;
            }
            uint min_timeout = Convert.ToUInt32(cNumbers.Round(21999.999999999996));
            uint min_idle = Convert.ToUInt32(cNumbers.Round(11916.666666666666));
            if (cProbitFramework.PBInterface != null)
            {
                int old_num_forward_frames = num_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    byte frame_high = Convert.ToByte((frame >> 8) & 0xFF);
                    byte frame_low = Convert.ToByte(frame & 0xFF);
                    long idle = min_idle;
                    cNumbers.Clip(ref idle, 32767L, 0L);
                    idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref idle, 32767L, 0L);
                    // The delay between repetitions is raised to min_timeout when it is smaller.
                    if (loop_delay < min_timeout)
                    {
                        loop_delay = min_timeout;
                    }
                    cNumbers.Clip(ref loop_delay, uint.MaxValue, 0u);
                    // The whole loop is a single buffer entry carrying the loop count. It passes
                    // true for clear_buffer and is marked last, unlike the list senders, which
                    // clear only on their first entry.
                    cSessionControl session_control = new cSessionControl(0, loops, (uint)idle, (uint)idle, loop_delay, loop_delay);
                    success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, true, true, frame_high, frame_low, m_te_high, m_te_low, m_rise_time, m_fall_time, session_control, ref result);
                    // Example: 5 loops add 5 to the count.
                    num_forward_frames += loops;
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                num_forward_frames = old_num_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Sends a start command followed by a polling command which is repeated, e.g. to measure a fade time.
        /// </summary>
        public bool SendCommandAsTimeMeasure(byte app_id, eDaliCommand start_command, byte? start_additional_data, eAddressType start_address_type, byte? start_address_info, byte? start_device_type, bool? start_send_twice, uint wait_before_polling_in_us, eDaliCommand polling_command, byte? polling_additional_data, eAddressType polling_address_type, byte? polling_address_info, ushort polling_loops, uint polling_delay, ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }
            bool start_valid = false;
            eDaliCommand validated_start_command = cDALIConstants.ValidateCommand(start_command, start_additional_data, ref start_valid);
            bool polling_valid = false;
            eDaliCommand validated_polling_command = cDALIConstants.ValidateCommand(polling_command, polling_additional_data, ref polling_valid);
            // Both the start command and the polling command must validate. The repeat rule
            // applies only to the start command.
            if (start_valid && polling_valid)
            {
                ushort start_frame = 0;
                if (cDALIConstants.GetForwardFrame(validated_start_command, start_additional_data, start_address_type, start_address_info, ref start_frame))
                {
                    bool twice = false;
                    if (!start_send_twice.HasValue)
                    {
                        twice = cDALIConstants.HasToSendTwice(validated_start_command, start_device_type);
                    }
                    else
                    {
                        twice = start_send_twice.Value;
                    }
                    ushort polling_frame = 0;
                    return cDALIConstants.GetForwardFrame(validated_polling_command, polling_additional_data, polling_address_type, polling_address_info, ref polling_frame) && this.SendForwardFrameAsTimeMeasure(app_id, start_frame, start_device_type, twice, wait_before_polling_in_us, polling_frame, polling_loops, polling_delay, ref result, ref num_forward_frames, ref num_start_forward_frames);
                }
                return false;
            }
            return false;
        }
        private bool SendForwardFrameAsTimeMeasure(byte app_id, ushort start_frame, byte? start_device_type, bool start_send_twice, uint wait_before_polling_in_us, ushort polling_frame, ushort polling_loops, uint polling_delay, ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }
            uint min_timeout = Convert.ToUInt32(cNumbers.Round(21999.999999999996));
            uint min_idle = Convert.ToUInt32(cNumbers.Round(11916.666666666666));
            if (cProbitFramework.PBInterface != null)
            {
                int old_num_forward_frames = num_forward_frames;
                // Both counters are saved, so both can be restored together on failure.
                int old_num_start_forward_frames = num_start_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    bool clear_buffer = true;
                    byte start_high = Convert.ToByte((start_frame >> 8) & 0xFF);
                    byte start_low = Convert.ToByte(start_frame & 0xFF);
                    long start_idle = min_idle;
                    cNumbers.Clip(ref start_idle, 32767L, 0L);
                    start_idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref start_idle, 32767L, 0L);
                    ushort enable_frame = 0;
                    // Frames before polling count in both counters; polling frames count only in
                    // num_forward_frames. Example: with a device type, twice set and 10 polling
                    // loops, num_start_forward_frames grows by 3 and num_forward_frames by 13.
                    if (start_device_type.HasValue)
                    {
                        if (cDALIConstants.GetForwardFrame(eDaliCommand.ENABLE_DEVICE_TYPE_X, start_device_type.Value, eAddressType.NONE, null, ref enable_frame))
                        {
                            cSessionControl enable_control = new cSessionControl(0, 1, (uint)start_idle, (uint)start_idle, min_timeout, min_timeout);
                            success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, Convert.ToByte((enable_frame >> 8) & 0xFF), Convert.ToByte(enable_frame & 0xFF), m_te_high, m_te_low, m_rise_time, m_fall_time, enable_control, ref result);
                            clear_buffer = false;
                            num_forward_frames++;
                            num_start_forward_frames++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // A repeat here is a separate entry with one loop and the normal timeout, so
                    // only the second copy carries the wait before polling.
                    if (start_send_twice)
                    {
                        cSessionControl twice_control = new cSessionControl(0, 1, (uint)start_idle, (uint)start_idle, min_timeout, min_timeout);
                        success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, start_high, start_low, m_te_high, m_te_low, m_rise_time, m_fall_time, twice_control, ref result);
                        clear_buffer = false;
                        num_forward_frames++;
                        num_start_forward_frames++;
                    }
                    // The wait is at least min_timeout and becomes the timeout after the start
                    // frame, so it spaces the start frame from the first poll.
                    if (wait_before_polling_in_us < min_timeout)
                    {
                        wait_before_polling_in_us = min_timeout;
                    }
                    cNumbers.Clip(ref wait_before_polling_in_us, uint.MaxValue, 0u);
                    cSessionControl start_control = new cSessionControl(0, 1, (uint)start_idle, (uint)start_idle, wait_before_polling_in_us, wait_before_polling_in_us);
                    success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, start_high, start_low, m_te_high, m_te_low, m_rise_time, m_fall_time, start_control, ref result);
                    clear_buffer = false;
                    num_forward_frames++;
                    num_start_forward_frames++;

                    byte polling_high = Convert.ToByte((polling_frame >> 8) & 0xFF);
                    byte polling_low = Convert.ToByte(polling_frame & 0xFF);
                    long polling_idle = min_idle;
                    cNumbers.Clip(ref polling_idle, 32767L, 0L);
                    polling_idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref polling_idle, 32767L, 0L);
                    // polling_delay sets the gap between polling repeats and is likewise raised to
                    // min_timeout.
                    if (polling_delay < min_timeout)
                    {
                        polling_delay = min_timeout;
                    }
                    cNumbers.Clip(ref polling_delay, uint.MaxValue, 0u);
                    cSessionControl polling_control = new cSessionControl(0, polling_loops, (uint)polling_idle, (uint)polling_idle, polling_delay, polling_delay);
                    // The polling entry is the only one marked last.
                    success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, polling_high, polling_low, m_te_high, m_te_low, m_rise_time, m_fall_time, polling_control, ref result);
                    clear_buffer = false;
                    num_forward_frames += polling_loops;
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                num_forward_frames = old_num_forward_frames;
                num_start_forward_frames = old_num_start_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Sends a list of start commands followed by a polling command which is repeated.
        /// </summary>
        public bool SendCommandListAsTimeMeasure(byte app_id, List<cCommandElement> start_commands, uint wait_before_polling_in_us, eDaliCommand polling_command, byte? polling_additional_data, eAddressType polling_address_type, byte? polling_address_info, ushort polling_loops, uint polling_delay, ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }
            if (start_commands == null)
            {
                return false;
            }
            List<ushort> frames = new List<ushort>();
            List<uint?> min_idle_times = new List<uint?>();
            List<uint?> min_timeouts = new List<uint?>();
            // Unlike SendCommandList, any invalid start command returns false at once. start_valid
            // stays false for an empty list or one with only null entries, and the method then
            // returns false below.
            bool start_valid = false;
            for (int i = 0; i < start_commands.Count; i++)
            {
                if (start_commands[i] != null)
                {
                    start_valid = false;
                    eDaliCommand validated_command = cDALIConstants.ValidateCommand(start_commands[i].command, start_commands[i].additional_data, ref start_valid);
                    if (start_valid)
                    {
                        ushort frame = 0;
                        if (cDALIConstants.GetForwardFrame(validated_command, start_commands[i].additional_data, start_commands[i].address_type, start_commands[i].address_info, ref frame))
                        {
                            frames.Add(frame);
                            min_idle_times.Add(start_commands[i].min_idle_time);
                            min_timeouts.Add(start_commands[i].min_timeout);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            bool polling_valid = false;
            eDaliCommand validated_polling_command = cDALIConstants.ValidateCommand(polling_command, polling_additional_data, ref polling_valid);
            if (start_valid && polling_valid)
            {
                ushort polling_frame = 0;
                return cDALIConstants.GetForwardFrame(validated_polling_command, polling_additional_data, polling_address_type, polling_address_info, ref polling_frame) && this.SendForwardFrameListAsTimeMeasure(app_id, frames, min_idle_times, min_timeouts, wait_before_polling_in_us, polling_frame, polling_loops, polling_delay, ref result, ref num_forward_frames, ref num_start_forward_frames);
            }
            return false;
        }
        private bool SendForwardFrameListAsTimeMeasure(byte app_id, List<ushort> start_frames, List<uint?> start_min_idle_times, List<uint?> start_min_timeouts, uint wait_before_polling_in_us, ushort polling_frame, ushort polling_loops, uint polling_delay, ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }
            uint default_timeout = Convert.ToUInt32(cNumbers.Round(21999.999999999996));
            uint default_idle = Convert.ToUInt32(cNumbers.Round(11916.666666666666));
            if (cProbitFramework.PBInterface != null && start_frames != null && start_min_idle_times != null && start_min_timeouts != null)
            {
                // At most 31 start frames are allowed, leaving one pipe slot for the polling
                // frame.
                if (start_frames.Count > PIPE_BUFFER_LENGTH - 1 || start_frames.Count < 1)
                {
                    return false;
                }
                int old_num_forward_frames = num_forward_frames;
                int old_num_start_forward_frames = num_start_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    bool clear_buffer = true;
                    for (int i = 0; i < start_frames.Count; i++)
                    {
                        byte frame_high = Convert.ToByte((start_frames[i] >> 8) & 0xFF);
                        byte frame_low = Convert.ToByte(start_frames[i] & 0xFF);
                        long idle = default_idle;
                        if (i < start_min_idle_times.Count)
                        {
                            if (start_min_idle_times[i].HasValue)
                            {
                                idle = start_min_idle_times[i].Value;
                            }
                        }
                        cNumbers.Clip(ref idle, 32767L, 0L);
                        idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                        cNumbers.Clip(ref idle, 32767L, 0L);
                        uint timeout = default_timeout;
                        if (i < start_min_timeouts.Count)
                        {
                            if (start_min_timeouts[i].HasValue)
                            {
                                timeout = start_min_timeouts[i].Value;
                            }
                        }
                        // The last start frame's timeout becomes the wait before polling if that
                        // wait is longer. Example: with its own timeout null, the default applies
                        // and a longer wait replaces it. A wait shorter than the frame's timeout
                        // changes nothing.
                        if (i == start_frames.Count - 1 && wait_before_polling_in_us > timeout)
                        {
                            timeout = wait_before_polling_in_us;
                        }
                        cNumbers.Clip(ref timeout, uint.MaxValue, 0u);
                        cSessionControl session_control = new cSessionControl(0, 1, (uint)idle, (uint)idle, timeout, timeout);
                        success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, frame_high, frame_low, m_te_high, m_te_low, m_rise_time, m_fall_time, session_control, ref result);
                        clear_buffer = false;
                        num_forward_frames++;
                        num_start_forward_frames++;
                    }
                    byte polling_high = Convert.ToByte((polling_frame >> 8) & 0xFF);
                    byte polling_low = Convert.ToByte(polling_frame & 0xFF);
                    long polling_idle = default_idle;
                    cNumbers.Clip(ref polling_idle, 32767L, 0L);
                    polling_idle += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(1, Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref polling_idle, 32767L, 0L);
                    // The polling delay is raised to the default timeout when it is smaller.
                    if (polling_delay < default_timeout)
                    {
                        polling_delay = default_timeout;
                    }
                    cNumbers.Clip(ref polling_delay, uint.MaxValue, 0u);
                    cSessionControl polling_control = new cSessionControl(0, polling_loops, (uint)polling_idle, (uint)polling_idle, polling_delay, polling_delay);
                    success &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, polling_high, polling_low, m_te_high, m_te_low, m_rise_time, m_fall_time, polling_control, ref result);
                    clear_buffer = false;
                    num_forward_frames += polling_loops;
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                num_forward_frames = old_num_forward_frames;
                num_start_forward_frames = old_num_start_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Sends a list of preprocessed commands of any frame size.
        /// </summary>
        public bool SendCommandList2(byte app_id, List<cCommandElementBase> commands, ref cSessionResult result, ref int num_forward_frames)
        {
            if (commands == null)
            {
                return false;
            }
            List<ulong> frames = new List<ulong>();
            List<byte> frame_sizes = new List<byte>();
            List<uint?> min_idle_times_1 = new List<uint?>();
            List<uint?> min_idle_times_2 = new List<uint?>();
            List<uint?> min_timeouts_1 = new List<uint?>();
            List<uint?> min_timeouts_2 = new List<uint?>();
            List<ushort> number_of_transmits = new List<ushort>();
            for (int i = 0; i < commands.Count; i++)
            {
                // Commands without preprocessed data, or with zero transmits, are skipped. If none
                // remain, the method returns false.
                if (commands[i] != null && commands[i].m_preprocessed_data != null && commands[i].m_preprocessed_data.m_number_of_transmits > 0)
                {
                    ulong frame = commands[i].m_preprocessed_data.m_frame;
                    byte frame_size = commands[i].m_preprocessed_data.m_frame_size;
                    // Without a start bit, one is added above the top bit. Example: frame 0x0123
                    // of size 16 becomes 0x10123 of size 17.
                    if (!commands[i].m_preprocessed_data.m_includes_start_bit)
                    {
                        frame |= 1ul << frame_size;
                        frame_size++;
                    }
                    frames.Add(frame);
                    frame_sizes.Add(frame_size);
                    // Nulls keep the four lists aligned with the frames when a command has no
                    // transmit info.
                    if (commands[i].m_transmit_info != null)
                    {
                        min_idle_times_1.Add(commands[i].m_transmit_info.m_min_idle_time_before_first_session_loop);
                        min_idle_times_2.Add(commands[i].m_transmit_info.m_min_idle_time_before_other_session_loops);
                        min_timeouts_1.Add(commands[i].m_transmit_info.m_min_idle_time_after_last_session_loop);
                        min_timeouts_2.Add(commands[i].m_transmit_info.m_min_idle_time_after_other_session_loops);
                    }
                    else
                    {
                        min_idle_times_1.Add(null);
                        min_idle_times_2.Add(null);
                        min_timeouts_1.Add(null);
                        min_timeouts_2.Add(null);
                    }
                    number_of_transmits.Add(commands[i].m_preprocessed_data.m_number_of_transmits);
                }
            }
            return frames.Count > 0 && this.SendForwardFrameList2(app_id, frames, frame_sizes, min_idle_times_1, min_idle_times_2, min_timeouts_1, min_timeouts_2, number_of_transmits, ref result, ref num_forward_frames);
        }
        private bool SendForwardFrameList2(byte app_id, List<ulong> frames, List<byte> frame_sizes, List<uint?> min_idle_times_1, List<uint?> min_idle_times_2, List<uint?> min_timeouts_1, List<uint?> min_timeouts_2, List<ushort> number_of_transmits, ref cSessionResult result, ref int num_forward_frames)
        {
            // The defaults come from cDALITimings2, and the settling times use priority 1.
            uint default_timeout = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedMinTimeout()));
            uint max_settling_time = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetMaxSettlingTime(1)));
            uint recommended_settling_time = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedSettlingTime(1)));
            if (cProbitFramework.PBInterface != null && frames != null && frame_sizes != null && min_idle_times_1 != null && min_idle_times_2 != null && min_timeouts_1 != null && min_timeouts_2 != null && number_of_transmits != null)
            {
                if (frames.Count > PIPE_BUFFER_LENGTH || frames.Count < 1)
                {
                    return false;
                }
                int old_num_forward_frames = num_forward_frames;
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    bool clear_buffer = true;
                    for (int i = 0; i < frames.Count; i++)
                    {
                        // The first frame gets the maximum settling time before it, and later
                        // frames get the recommended one, unless the command sets its own.
                        uint min_idle_1 = max_settling_time;
                        if (i > 0)
                        {
                            min_idle_1 = recommended_settling_time;
                        }
                        if (i < min_idle_times_1.Count)
                        {
                            if (min_idle_times_1[i].HasValue)
                            {
                                min_idle_1 = min_idle_times_1[i].Value;
                            }
                        }
                        // Idle values are clipped with the bounds 32767 and 0. Timeouts are only
                        // corrected and clipped to the full uint range.
                        cNumbers.Clip(ref min_idle_1, 32767u, 0u);
                        uint min_idle_2 = recommended_settling_time;
                        if (i < min_idle_times_2.Count)
                        {
                            if (min_idle_times_2[i].HasValue)
                            {
                                min_idle_2 = min_idle_times_2[i].Value;
                            }
                        }
                        cNumbers.Clip(ref min_idle_2, 32767u, 0u);
                        uint min_timeout_1 = default_timeout;
                        if (i < min_timeouts_1.Count)
                        {
                            if (min_timeouts_1[i].HasValue)
                            {
                                min_timeout_1 = min_timeouts_1[i].Value;
                            }
                        }
                        uint min_timeout_2 = default_timeout;
                        if (i < min_timeouts_2.Count)
                        {
                            if (min_timeouts_2[i].HasValue)
                            {
                                min_timeout_2 = min_timeouts_2[i].Value;
                            }
                        }
                        int num_high_pulses = 0;
                        int num_low_pulses = 0;
                        // The timeout after a frame's last loop comes before the next frame, so
                        // its correction uses the next frame's pulse counts. For the final frame,
                        // its own counts are used.
                        if (i < frames.Count - 1)
                        {
                            cDALIFrameInfo.GetFrameNumberOfPulses(frames[i + 1], frame_sizes[i + 1] - 1, ref num_high_pulses, ref num_low_pulses);
                        }
                        else
                        {
                            cDALIFrameInfo.GetFrameNumberOfPulses(frames[i], frame_sizes[i] - 1, ref num_high_pulses, ref num_low_pulses);
                        }
                        cCorrection.ApplyCorrection(cCorrection.eCorrectionType.MIN_TIMEOUT_AFTER_LAST_LOOP, ref min_timeout_1, num_high_pulses, num_low_pulses);
                        cNumbers.Clip(ref min_timeout_1, uint.MaxValue, 0u);
                        num_high_pulses = 0;
                        num_low_pulses = 0;
                        // The timeout between repeats of the same frame is corrected with this
                        // frame's own pulse counts, from its size minus one.
                        cDALIFrameInfo.GetFrameNumberOfPulses(frames[i], frame_sizes[i] - 1, ref num_high_pulses, ref num_low_pulses);
                        cCorrection.ApplyCorrection(cCorrection.eCorrectionType.MIN_TIMEOUT_AFTER_OTHER_LOOP, ref min_timeout_2, num_high_pulses, num_low_pulses);
                        cNumbers.Clip(ref min_timeout_2, uint.MaxValue, 0u);
                        ushort transmits = 1;
                        if (i < number_of_transmits.Count)
                        {
                            transmits = number_of_transmits[i];
                        }
                        // Transmits are clipped with the bounds 32767 and 1, so a value of 0 would
                        // become 1.
                        cNumbers.Clip(ref transmits, (ushort)32767, (ushort)1);
                        bool last_frame = i == frames.Count - 1;
                        cSessionControl session_control = new cSessionControl(0, transmits, min_idle_1, min_idle_2, min_timeout_1, min_timeout_2);
                        success &= cProbitFramework.PBInterface.AddBitFrame2(app_id, frames[i], frame_sizes[i], m_te_high, m_te_low, m_rise_time, m_fall_time, session_control, clear_buffer, last_frame, ref result);
                        clear_buffer = false;
                        // The counter grows by the clipped number of transmits.
                        num_forward_frames += transmits;
                    }
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
                num_forward_frames = old_num_forward_frames;
            }
            return false;
        }
        /// <summary>
        /// Builds the recommended settling time for the given priority as idle state.
        /// </summary>
        public bool BuildDefaultMinimumIdle2(byte app_id, int? priority, bool clear_buffer, ref cSessionResult result)
        {
            // A null priority is passed through to GetRecommendedSettlingTime unchanged.
            uint idle_duration = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedSettlingTime(priority)));
            return this.BuildIdleState2(app_id, idle_duration, clear_buffer, ref result);
        }
        /// <summary>
        /// Builds an idle state of the given duration.
        /// </summary>
        public bool BuildIdleState2(byte app_id, uint idle_duration, bool clear_buffer, ref cSessionResult result)
        {
            cNumbers.Clip(ref idle_duration, uint.MaxValue, 0u);
            List<ushort> data = new List<ushort>();
            // Long idles are split into full high elements of 32767 and a remainder. Example:
            // 70000 gives 0xFFFF, 0xFFFF and a high element of 4466. Exactly 32767 gives a single
            // 0xFFFF, and 0 gives a high element of length 0.
            while (idle_duration > 32767u)
            {
                idle_duration -= 32767u;
                data.Add(0xFFFF);
            }
            data.Add((ushort)((idle_duration & 0x7FFF) | 0x8000));
            // The state of result decides whether the session is only extended, or also opened and
            // started.
            return this.BuildTiming2(app_id, data, clear_buffer, ref result);
        }
        /// <summary>
        /// Builds timing elements (bit 15 = high level, bits 0..14 = duration) into the session buffer.
        /// </summary>
        public bool BuildTiming2(byte app_id, List<ushort> data, bool clear_buffer, ref cSessionResult result)
        {
            if (cProbitFramework.PBInterface != null && data != null)
            {
                // An empty list returns false without opening a session.
                if (data.Count < 1)
                {
                    return false;
                }
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    List<cTimingData> timings = new List<cTimingData>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        cTimingData timing = new cTimingData((ushort)(data[i] & 0x7FFF), (data[i] & 0x8000) != 0);
                        timings.Add(timing);
                        // Batches of up to 16 elements are sent with the all-zero control. The
                        // clear_buffer value from the caller applies only to the first batch.
                        if (timings.Count == 16 || i == data.Count - 1)
                        {
                            cSessionControl session_control = new cSessionControl(0, 0, 0, 0, 0, 0);
                            success &= cProbitFramework.PBInterface.BuildSessionBufferTiming(app_id, clear_buffer, session_control, timings, ref result);
                            clear_buffer = false;
                            timings = new List<cTimingData>();
                        }
                    }
                }
                // As in the other builders, a session opened here is also started. To combine
                // pieces into one session, pass a result that already reports OPENED.
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a list of preprocessed commands of any frame size into the session buffer.
        /// </summary>
        public bool BuildCommandList2(byte app_id, List<cCommandElementBase> commands, bool clear_buffer, ref cSessionResult result)
        {
            if (commands == null)
            {
                return false;
            }
            List<ulong> frames = new List<ulong>();
            List<byte> frame_sizes = new List<byte>();
            // Only the two after-loop idle values are collected, because this path inserts an idle
            // element after each built frame.
            List<uint?> min_idle_after_last = new List<uint?>();
            List<uint?> min_idle_after_other = new List<uint?>();
            List<ushort> number_of_transmits = new List<ushort>();
            for (int i = 0; i < commands.Count; i++)
            {
                if (commands[i] != null && commands[i].m_preprocessed_data != null && commands[i].m_preprocessed_data.m_number_of_transmits > 0)
                {
                    ulong frame = commands[i].m_preprocessed_data.m_frame;
                    byte frame_size = commands[i].m_preprocessed_data.m_frame_size;
                    if (!commands[i].m_preprocessed_data.m_includes_start_bit)
                    {
                        frame |= 1ul << frame_size;
                        frame_size++;
                    }
                    frames.Add(frame);
                    frame_sizes.Add(frame_size);
                    if (commands[i].m_transmit_info != null)
                    {
                        min_idle_after_last.Add(commands[i].m_transmit_info.m_min_idle_time_after_last_session_loop);
                        min_idle_after_other.Add(commands[i].m_transmit_info.m_min_idle_time_after_other_session_loops);
                    }
                    else
                    {
                        min_idle_after_last.Add(null);
                        min_idle_after_other.Add(null);
                    }
                    number_of_transmits.Add(commands[i].m_preprocessed_data.m_number_of_transmits);
                }
            }
            return frames.Count > 0 && this.BuildForwardFrameList2(app_id, frames, frame_sizes, min_idle_after_last, min_idle_after_other, number_of_transmits, clear_buffer, ref result);
        }
        private bool BuildForwardFrameList2(byte app_id, List<ulong> frames, List<byte> frame_sizes, List<uint?> min_idle_after_last, List<uint?> min_idle_after_other, List<ushort> number_of_transmits, bool clear_buffer, ref cSessionResult result)
        {
            if (cProbitFramework.PBInterface != null && frames != null && frame_sizes != null && min_idle_after_last != null && min_idle_after_other != null && number_of_transmits != null)
            {
                // No upper limit on the frame count applies here, unlike in the send variants.
                if (frames.Count < 1)
                {
                    return false;
                }
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    for (int i = 0; i < frames.Count; i++)
                    {
                        ushort transmits = 1;
                        if (i < number_of_transmits.Count)
                        {
                            transmits = number_of_transmits[i];
                        }
                        cNumbers.Clip(ref transmits, (ushort)32767, (ushort)1);
                        // Each repeat is built as its own bit frame with the all-zero control,
                        // optionally followed by an idle element.
                        for (int transmit = 0; transmit < transmits; transmit++)
                        {
                            cSessionControl session_control = new cSessionControl(0, 0, 0, 0, 0, 0);
                            success &= cProbitFramework.PBInterface.BuildBitFrame2(app_id, frames[i], frame_sizes[i], m_te_high, m_te_low, m_rise_time, m_fall_time, clear_buffer, session_control, ref result);
                            clear_buffer = false;
                            // After the last repeat the after-last idle applies; after earlier
                            // repeats the after-other idle applies.
                            if (transmit == transmits - 1)
                            {
                                if (i < min_idle_after_last.Count)
                                {
                                    // A stored 0 adds no idle. A null also passes this lifted
                                    // comparison and then gets the default minimum idle. Example:
                                    // 2 transmits with after-other null and after-last 0 give
                                    // frame, default idle, frame.
                                    if (min_idle_after_last[i] != 0)
                                    {
                                        if (!min_idle_after_last[i].HasValue)
                                        {
                                            // When result reports OPENED, the nested builders only
                                            // append and do not start a session of their own.
                                            success &= this.BuildDefaultMinimumIdle2(app_id, null, clear_buffer, ref result);
                                        }
                                        else
                                        {
                                            success &= this.BuildIdleState2(app_id, min_idle_after_last[i].Value, clear_buffer, ref result);
                                        }
                                        clear_buffer = false;
                                    }
                                }
                            }
                            else if (i < min_idle_after_other.Count)
                            {
                                if (min_idle_after_other[i] != 0)
                                {
                                    if (!min_idle_after_other[i].HasValue)
                                    {
                                        success &= this.BuildDefaultMinimumIdle2(app_id, null, clear_buffer, ref result);
                                    }
                                    else
                                    {
                                        success &= this.BuildIdleState2(app_id, min_idle_after_other[i].Value, clear_buffer, ref result);
                                    }
                                    clear_buffer = false;
                                }
                            }
                        }
                    }
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends the session which has been built before with the given session control.
        /// Missing values of the session control are set to default values.
        /// </summary>
        public bool SendBuildedSession2(byte app_id, cSessionControl session_control, ref cSessionResult result)
        {
            uint default_timeout = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedMinTimeout()));
            uint max_settling_time = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetMaxSettlingTime(1)));
            uint recommended_settling_time = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedSettlingTime(1)));
            if (cProbitFramework.PBInterface != null && session_control != null)
            {
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    // Missing values are written into the caller's own session control object, so
                    // the caller sees the defaults afterwards. A loop count of 0 becomes 1.
                    if (session_control.m_session_loops == 0)
                    {
                        session_control.m_session_loops = 1;
                    }
                    if (!session_control.m_minimum_idle_time_before_first_session_loop.HasValue)
                    {
                        session_control.m_minimum_idle_time_before_first_session_loop = max_settling_time;
                    }
                    if (!session_control.m_minimum_idle_time_before_other_session_loops.HasValue)
                    {
                        session_control.m_minimum_idle_time_before_other_session_loops = recommended_settling_time;
                    }
                    if (!session_control.m_minimum_idle_time_after_last_session_loop.HasValue)
                    {
                        session_control.m_minimum_idle_time_after_last_session_loop = default_timeout;
                    }
                    if (!session_control.m_minimum_idle_time_after_other_session_loops.HasValue)
                    {
                        session_control.m_minimum_idle_time_after_other_session_loops = default_timeout;
                    }
                    List<cTimingData> timings = new List<cTimingData>();
                    // A single high element of length 0 carries the session control. clear_buffer
                    // is false, so the session built before stays in place.
                    cTimingData timing = new cTimingData(0, true);
                    timings.Add(timing);
                    success &= cProbitFramework.PBInterface.BuildSessionBufferTiming(app_id, false, session_control, timings, ref result);
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Waits until the device is ready for the next transmission.
        /// </summary>
        /// <param name="timeout_in_ms">maximum time to wait in ms</param>
        /// <returns>true, if the device is ready for transmit</returns>
        public bool WaitUntilReadyForTransmit(int timeout_in_ms)
        {
            if (m_com_handler != null)
            {
                long start_time = cTime.GetNow(cTime.eDeltaFormat.MILLISECONDS);
                // Polls every 6 ms and returns false once more than timeout_in_ms have passed.
                // Without a handler it returns false at once.
                while (!m_com_handler.IsProbitDeviceReadyForTransmit())
                {
                    if (cTime.GetDelta(cTime.eDeltaFormat.MILLISECONDS, start_time) > timeout_in_ms)
                    {
                        return false;
                    }
                    Thread.Sleep(6);
                }
                return true;
            }
            return false;
        }
        public bool WakeUpAfterNextReadyForTransmit(int timeout_in_ms)
        {
            // Without a handler this is false; otherwise the handler's own wait decides.
            return m_com_handler != null && m_com_handler.WakeUpAfterNextProbitReadyForTransmit(timeout_in_ms);
        }
        /// <summary>
        /// Stops the current session transmission and clears the session buffer and pipe.
        /// </summary>
        public bool AbortLoop(byte app_id, ref cSessionResult result)
        {
            if (cProbitFramework.PBInterface != null)
            {
                bool success = true;
                bool session_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_already_opened = true;
                }
                if (!session_already_opened)
                {
                    success &= this.OpenSession(app_id, ref result);
                }
                if (success)
                {
                    // The stop is sent before the buffer and pipe are cleared, and both must
                    // succeed for a true result.
                    success &= cProbitFramework.PBInterface.StopCurrentSessionTransmission(app_id, ref result);
                    success &= cProbitFramework.PBInterface.ClearSessionBufferAndSessionPipe(app_id, ref result);
                }
                if (success && result != null)
                {
                    if (session_already_opened)
                    {
                        return true;
                    }
                    // A session opened only for the abort is started, as in the other senders.
                    if (this.StartSession(app_id, ref result))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private bool OpenSession(byte app_id, ref cSessionResult result)
        {
            // No retry: a failed open makes the calling method return false.
            return m_com_handler != null && m_com_handler.OpenNewApplicationSession(app_id, eSessionRetries.NO_RETRY, ref result);
        }
        private bool StartSession(byte app_id, ref cSessionResult result)
        {
            // The session is queued at medium priority on the handler. The result is false without
            // a handler, without a result, or when the result is not OPENED.
            return m_com_handler != null && result != null && result.GetResult() == eSessionResult.OPENED && m_com_handler.StartApplicationSession(app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
        }
        #endregion sending
    }
}
