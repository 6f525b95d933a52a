using System;
using System.Collections.Generic;
using System.Threading;
using CommunicationHandler;
using CommunicationHandler.TimeStream;
using CommunicationHandler.ApplicationSession.Classes;
using CommunicationHandler.ApplicationSession.Defines;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Timings;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.Numbers;
using SupportLibrary.Delegates;
using SequencesDLLInterface.Sequences;
using ProbitConstants.Probit.Defines;

namespace DRS
{
    /// <summary>
    /// This class provides Device response simulation. It can perform a full round trip, send a DALI-Frame,
    /// and wait on the reply. ProBit TE High/Low and Rise/Fall is also supported. Additonally the communication with
    /// multiple broadcast addesses/devices and the "Group-Monitor" is available.      
    /// </summary>
    public class cDRS
    {
        // Delay between the reading activities in the receive thread
        private const int DEFAULT_RECEIVE_WAIT = 1;

        // Interval for thread joining on shutdown outside main thread
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;

        // Priority of the receive thread 
        private const System.Threading.ThreadPriority RECEIVE_PRIORITY =
            System.Threading.ThreadPriority.Normal;

        // Percental additional secure time (Based on Timing / it replaces the X model)
        private const double EXTRA_SECURE_VARIATION = 0.1;

        // Max length of the frame buffer
        private const int FRAME_BUFFER_LENGTH = 16;

        /// <summary>
        /// Current communication interface (only set once)
        /// </summary>
        private cCommunicationHandler m_com_handler = null;

        /// <summary>
        /// Application ID of the creator of this object / ProBit unit
        /// </summary>
        private byte m_app_id;

        /// <summary>
        /// DALI frame stream. Used for the polling during the receive process.
        /// </summary>
        private cTimeStream m_framestream = null;

        /// <summary>
        /// General event (frame, ...) stream. Used for the forwarding to the DALI event callback.
        /// </summary>
        private cTimeStream m_timestream = null;

        /// <summary>
        /// Callback for forwarding the DALI events to this object (from the stream handler).
        /// </summary>
        private dVoidMethodObjectArray m_dali_event_callback;

        /// <summary>
        /// Callback (dev) for the receiving of responses from the communication handler.
        /// </summary>
        private dVoidMethodObjectArray m_drs_callback;

        /// <summary>
        /// Callback (dev) for the echoing of DALI frames within the communication handler (optional)
        /// </summary>
        private dVoidMethodObjectArray m_echo_callback;

        /// <summary>
        /// Frame-entries to analyse.
        /// </summary>
        private Queue<object[]> m_dali_event_queue;

        /// <summary>
        /// Thread for the receiving of DALI frames.
        /// </summary>
        private Thread m_drs_receive_thread = null;
        
        /// <summary>
        /// Processing flag for the receive thread.
        /// </summary>
        private volatile bool m_drs_receive_thread_active;

        /// <summary>
        /// State of the frame analysing process. This is neccessary for collecting
        /// the two asynchronous-arriving parts of a frame-response-pair.
        /// </summary>
        private eAnalyseState m_state;

        /// <summary>
        /// ProBit-ApplicationSession retry-count for sending (default: 0).
        /// </summary>
        private int m_default_session_retries = 0;

        /// <summary>
        /// Priority of the ApplicationSessions.
        /// </summary>
        private int m_default_session_priority = 1;

        /// <summary>
        /// Use or skip extra frame processing.
        /// </summary>
        private bool m_sniffer_monitor_on = false;

        /// <summary>
        /// Storage for processed group, broadcast or special frames.
        /// </summary>
        private Queue<cDALISnifferMonitorData> m_sniffer_monitor_queue = new Queue<cDALISnifferMonitorData>();

        #region Transmitting properties

        /// <summary>
        /// Forward logic high period.
        /// </summary>
        private static ushort m_te_high = 417;

        /// <summary>
        /// Forward logic low period.
        /// </summary>
        private static ushort m_te_low = 417;

        /// <summary>
        /// Forward rising edge time.
        /// </summary>
        private static byte m_rise_time = 50;

        /// <summary>
        /// Forward falling edge time.
        /// </summary>
        private static byte m_fall_time = 50;

        #endregion

        /// <summary>
        /// Callback for sending notification event messages to an optional callbacks.
        /// </summary>
        private static dVoidMethod m_parameters_change_callback = null;

        /// <summary>
        /// States of the frame analysing process.
        /// </summary>
        private enum eAnalyseState : int
        {
            /// <summary>
            /// The numeric values follow the order of the pairing steps; idle must stay 0 because
            /// the field defaults to it before the thread sets it.
            /// </summary>
            WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR = 0,
            WAIT_FOR_ANY_REPLY = 1,
            WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR = 2,
        }

        #region Constructor / Destructor - Methods

        public cDRS()
        {
            // Create the callback adresses
            this.m_dali_event_callback = new dVoidMethodObjectArray(this.DaliEventCallback);

            // Create the frame-buffer
            this.m_dali_event_queue = new Queue<object[]>();
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Use or skip extra session parameter configuration and receive-thread processing (by calling Init).
        /// </summary>
        /// <param name="com_handler">Current CommunicationHandler instance.</param>
        /// <param name="app_id">Application ID of the ProBit unit for the simulation tasks.</param>
        public void Init(cCommunicationHandler com_handler, byte app_id)
        {
            // Any previous thread and stream are released first, so a second Init neither leaves a
            // thread running nor keeps stale streams.
            this.Uninit();

            // Skip init if null if not a specific message format -> Uninit !
            if (com_handler != null)
            {
                this.m_com_handler = com_handler;
                this.m_app_id = app_id;

                // Frame stream (see CommunicationHandler)
                this.m_framestream = this.m_com_handler.m_timestream_handler.GetStream(1);

                // Event stream (see CommunicationHandler)
                this.m_timestream = this.m_com_handler.m_timestream_handler.GetStream(0);
                
                // The receive thread starts only after the handler and streams are set, because
                // the loop reads the handler timestamp.
                this.StartTransceive();                
            }
            else
            {
                // Init with null handler leaves the object stopped; Uninit above has already
                // stopped the thread.
                this.m_com_handler = null;
                this.m_framestream = null;
            }
        }

        /// <summary>
        /// Uninits unmanaged memory, processes and streams.
        /// </summary>
        public void Uninit()
        {
            // The thread is stopped before the handler is cleared, so the loop does not run on a
            // handler that is being removed.
            this.StopTransceive();           

            if (this.m_com_handler != null)
            {
                this.m_com_handler = null;
                this.m_framestream = null;
                this.m_timestream = null;
            }

            // Combined callbacks are dropped here, so after a new Init they must be registered
            // again.
            this.m_drs_callback = null;
            this.m_echo_callback = null;
        }

        /// <summary>
        /// Sets default parameters.
        /// </summary>
        public void LoadDefaultSetting()
        {           
        }

        /// <summary>
        /// Loads parameters from a user-related configuration file.
        /// </summary>
        /// <param name="file">Path and name of the configuration file.</param>
        public void LoadSetting(String file)
        {
        }

        /// <summary>
        /// Receives the stored callback.
        /// </summary>
        /// <returns>Callback.</returns>
        public dVoidMethodObjectArray GetDaliEventCallback()
        {
            return this.m_dali_event_callback;
        }

        /// <summary>
        /// Adds the second callback which retrives the DALI frames to analyse.
        /// </summary>
        /// <param name="drs_callback">Callback method.</param>
        public void SetDRSCallback(dVoidMethodObjectArray drs_callback)
        {
            if (drs_callback != null)
            {
                // Callbacks are combined and not replaced, so calling this twice delivers each
                // result to both methods. Only Uninit removes them.
                this.m_drs_callback += drs_callback;
            }
        }

        /// <summary>
        /// Adds the third callback which forwards all DALI frames.
        /// </summary>
        /// <param name="echo_callback">Callback method.</param>
        public void SetCommunicationHandlerEchoCallback(dVoidMethodObjectArray echo_callback)
        {
            if (echo_callback != null)
            {
                this.m_echo_callback += echo_callback;
            }
        }

        /// <summary>
        /// Sets default parameters used for sending forward frames: Session retries and priority.
        /// </summary>
        /// <param name="session_retries">Number of how many times the sessions should be retried (>=0).</param>
        /// <param name="session_priority">Priority of the session within the pipe (>= 0).</param>
        public void SetDefaultSessionParameters(int session_retries, int session_priority)
        {
            // Negative values are clamped to 0, not rejected.
            if (session_retries >= 0)
            {
                this.m_default_session_retries = session_retries;
            }
            else
            {
                this.m_default_session_retries = 0;
            }

            if (session_priority >= 0)
            {
                this.m_default_session_priority = session_priority;
            }
            else
            {
                this.m_default_session_priority = 0;
            }
        }
        
        #region Transmitting methods
        
        /// <summary>
        /// Set the ProBit transmitter parameters. This means the length of the high/low
        /// logic level and the rising/falling edge time. The change will be adopt at the
        /// beginning of the next sending process.
        /// </summary>
        /// <param name="te_high">TE of the logic high level: Timing in microseconds.</param>
        /// <param name="te_low">TE of the logic low level: Timing in microseconds.</param>
        /// <param name="rise_time">Rising edge duration: Timing in microseconds.</param>
        /// <param name="fall_time">Falling edge duration: Timing in microseconds.</param>
        public static void SetTransmittingParameters(ushort te_high, ushort te_low, byte rise_time, byte fall_time)
        {
            // These fields are static, so the new timing applies to every instance and to its next
            // send.
            m_te_high = te_high;
            m_te_low = te_low;
            m_rise_time = rise_time;
            m_fall_time = fall_time;

            // The change callback runs on the caller's thread, after all four values are stored.
            if (m_parameters_change_callback != null)
            {
                m_parameters_change_callback();
            }
        }

        /// <summary>
        /// Reads the currently used transmitter parameters.
        /// </summary>
        /// <param name="te_high">TE of the high level: Timing in microseconds.</param>
        /// <param name="te_low">TE of the low level: Timing in microseconds.</param>
        /// <param name="rise_time">Rising edge time.</param>
        /// <param name="fall_time">Falling edge time.</param>
        public static void GetTransmittingParameters(ref ushort te_high, ref ushort te_low, ref byte rise_time, ref byte fall_time)
        {
            te_high = m_te_high;
            te_low = m_te_low;
            rise_time = m_rise_time;
            fall_time = m_fall_time;
        }

        /// <summary>
        /// Adds an optional callback / delegate to the DRS object which will be notified
        /// on any change of the forward parameters.
        /// </summary>
        /// <param name="parameters_change_callback">Delegate to the callback method (void - no arguments).</param>
        public static void SetTransmittingParametersChangeCallback(dVoidMethod parameters_change_callback)
        {
            m_parameters_change_callback = parameters_change_callback;
        }

        #endregion

        #region Monitoring methods

        /// <summary>
        /// Initializes all data required for the control of the sniffer monitoring.
        /// </summary>
        public void StartSnifferMonitor()
        {
            if (this.m_sniffer_monitor_queue != null)
            {
                // The queue lock is shared with MonitorFrame, so clearing and switching on cannot
                // interleave with a frame being stored.
                lock (this.m_sniffer_monitor_queue)
                {
                    this.m_sniffer_monitor_queue.Clear();
                    this.m_sniffer_monitor_on = true;
                }
            }
        }

        /// <summary>
        /// Stops the monitoring (no more frames will be saved).
        /// </summary>
        public void StopSnifferMonitor()
        {
            if (this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    this.m_sniffer_monitor_on = false;
                }
            }
        }

        /// <summary>
        /// Retrieves the next monitored group element or no element.
        /// </summary>
        /// <returns>Reference of the element or null.</returns>
        public cDALISnifferMonitorData GetNextGroupMonitorElement()
        {
            cDALISnifferMonitorData data = null;

            if (this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    if (this.m_sniffer_monitor_queue.Count > 0)
                    {
                        data = m_sniffer_monitor_queue.Dequeue();
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Retrieves all monitored group element added since the last call and optionally stops the monitoring.
        /// </summary>
        /// <param name="stop">Stop monitoring (turn data flow) before the copying.</param>
        /// <returns>List with all monitored (group) elements.</returns>
        public List<cDALISnifferMonitorData> GetAllGroupMonitorElements(bool stop)
        {
            List<cDALISnifferMonitorData> list = new List<cDALISnifferMonitorData>();

            if (this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {                                       
                    // When stop is set, the monitor is switched off under the same lock before the
                    // queue is drained, so no element can be added after the returned snapshot.
                    if(stop)
                    {
                        this.m_sniffer_monitor_on = false;
                    }

                    while (this.m_sniffer_monitor_queue.Count > 0)
                    {
                        list.Add(this.m_sniffer_monitor_queue.Dequeue());
                    }
                }
            }

            return list;
        }

        #endregion

        #endregion
       
        #region Callbacks

        /// <summary>
        /// Call back method (event based) for the storage of DALI frames.
        /// </summary>
        /// <param name="o">Array (as described in the CommunicationHandler-module).</param>
        private void DaliEventCallback(Object[] o)
        {           
            // Only the enqueue is locked; the echo callback runs outside the lock on the event
            // thread, so a slow echo handler does not block the receive thread.
            lock (this.m_dali_event_queue)
            {
                // Data storage
                this.m_dali_event_queue.Enqueue(o);
            }

            // Callback invokation (optional)
            if (this.m_echo_callback != null)
            {
                this.m_echo_callback(o);
            }
        }

        #endregion

        #region Threads and Analysing

        /// <summary>
        /// Starts the receiving thread and sets the configuration.
        /// </summary>
        private void StartTransceive()
        {
            bool run = false;

            // if thread is not created, create a thread instance
            if (this.m_drs_receive_thread == null)
            {
                // This is a background thread, so it does not keep the process alive if Uninit is
                // never called.
                this.m_drs_receive_thread = new Thread(this.DRSReceiveThread);
                this.m_drs_receive_thread.IsBackground = true;
                this.m_drs_receive_thread.Priority = RECEIVE_PRIORITY;
                // The flag is set before Start so that the loop condition is already true when the
                // thread begins.
                this.m_drs_receive_thread_active = true;

                // needed for languages as german which using "," instead of "." which creates different string due to ToString()
                this.m_drs_receive_thread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                run = true;
            }

            // starts the thread
            if (run)
            {
                this.m_drs_receive_thread.Start();                
            }
        }

        /// <summary>
        /// Stops the receiving thread and releases buffers and the thread.
        /// </summary>
        private void StopTransceive()
        {
            // reset condition for receive thread
            this.m_drs_receive_thread_active = false;

            // Wait for the thread's termination
            if (this.m_drs_receive_thread != null)
            {
                try
                {
                    // The join is limited to the timeout. A thread still running after it sees the
                    // flag as false and leaves at its next check, even though the reference is
                    // dropped below.
                    this.m_drs_receive_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch { }
            }

            // clear thread instance
            this.m_drs_receive_thread = null;

            // clear the frame buffer
            lock (this.m_dali_event_queue)
            {
                this.m_dali_event_queue.Clear();
            }
        }

        /// <summary>
        /// Name and processing loop of the receive thread.
        /// </summary>
        private void DRSReceiveThread()
        {
            // assign thread name
            Thread.CurrentThread.Name = "DRS Receive Thread";

            Object[] current_data = null;
            Object[] last_data = null;

            // Each thread start resets the machine to idle, so no pending pairing survives an
            // Uninit.
            this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
            ulong now = 0;

            while (this.m_drs_receive_thread_active)
            {                
                lock (this.m_dali_event_queue)
                {
                    if (this.m_dali_event_queue.Count > 0)
                    {
                        current_data = this.m_dali_event_queue.Dequeue();
                    }
                    else
                    {
                        current_data = null;
                    }
                    
                    if (this.m_com_handler != null)
                    {
                        // The timestamp is read under the same lock as the dequeue, so it is never
                        // older than the frame taken from the queue.
                        now = this.m_com_handler.GetCurrentTimestamp();
                    }                    
                }

                // The flag is checked again after the lock, so a frame dequeued during shutdown is
                // not analysed or reported.
                if (this.m_drs_receive_thread_active)
                {
                    MonitorFrame(current_data);

                    // AnalyseFrame returns true only for received forward frames. Only those
                    // replace last_data, so a backward frame is always compared with the forward
                    // frame before it and never with an earlier reply.
                    if (this.AnalyseFrame(current_data, last_data, now))
                    {
                        // A null entry means the queue was empty. AnalyseFrame still runs for it
                        // so that the no-response timeout can expire when nothing arrives, but the
                        // stored forward frame must not be overwritten.
                        if (current_data != null)
                        {
                            last_data = current_data;
                        }
                    }
                }

                // wait some millis
                if (this.m_drs_receive_thread_active)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_WAIT);
                }
            }
        }

        /// <summary>
        /// Checks if a forward-backward frame pair is collected. If so: Analyse the two frames
        /// and detect errors and responses. State machine included for collecting the frames.
        /// </summary>
        /// <param name="received_frame">Array that contains the information of the current processed frame.</param>
        /// <param name="last_received_frame">Array that contains the information of the frame previously processed.</param>
        /// <param name="now">Currente time stamp to check for timeouts.</param>
        /// <returns>True: The current frame is kept as the last processed forward-frame.</returns>
        private bool AnalyseFrame(Object[] received_frame, Object[] last_received_frame, ulong now)
        {
            int last_frame_index = -1;

            cTimeElement last_frame = new cTimeElement();
            byte last_frame_params = 0;

            eDALIFrameTag last_tag = eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR;

            bool last_bwframe = false;
            bool last_ffframe = false;

            // Evaluate given arguments only if config-frame exists
            if (received_frame != null)
            {
                // Frame array: [0] index, [1] time element, [2] time index, [3] frame parameters
                last_frame_index = (int)received_frame[0];

                last_frame = (cTimeElement)received_frame[1];
                last_frame_params = (byte)received_frame[3];

                if (last_frame_index >= 0)
                {
                    // Extract tag in old manner for backward-compatibility
                    last_tag = (eDALIFrameTag)last_frame.GetTag();

                    // New manner for extraction
                    if (last_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_RECEIVED ||
                        last_tag == eDALIFrameTag.FIRST_FORWARD_FRAME_RECEIVED ||
                        last_tag == eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR)
                    {
                        last_ffframe = true;
                    }
                    if (last_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_RECEIVED ||
                        last_tag == eDALIFrameTag.FIRST_FORWARD_FRAME_RECEIVED ||
                        last_tag == eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR ||
                        last_tag == eDALIFrameTag.BACKWARD_FRAME_RECEIVED ||
                        last_tag == eDALIFrameTag.BACKWARD_FRAME_RECEIVED_DUE_TO_BACKWARD_BUS_ERROR)
                    {
                        last_bwframe = true;
                    }
                }                
            }

            if(last_ffframe)
            {
                UInt32 frame_data = 0;
                UInt64 now_delta = 0;
                last_frame.GetData("Frame", ref frame_data);
                last_frame.GetData("Delta", ref now_delta);

                // State machine: a forward frame with enough idle before it opens a wait. The next
                // frame or the timeout closes the wait with exactly one callback result. The reply
                // states are only entered from a call that returned true, so last_received_frame
                // is set whenever they read it.
                switch ((eAnalyseState)this.m_state)
                {
                    case eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR:
                        // Check for framing error
                        if (last_tag == eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR)
                        {
                            // Wait for reply at given time (max.time)
                            if (last_frame_params > 0)
                            {
                                // Check if minimum idle is ok. If not: Wait for normal-frame 
                                if (cDALITimings.IsMinIdleTime(Convert.ToInt64(now_delta), false))
                                {
                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR;
                                }                                
                            }                            
                        }
                        // Check for regular first frame
                        else if (last_tag == eDALIFrameTag.FIRST_FORWARD_FRAME_RECEIVED)
                        {
                            // Wait for reply at given time (max.time)
                            if (last_frame_params > 0)
                            {
                                // Check if minimum idle is ok. If not: Wait for normal-frame 
                                if (cDALITimings.IsMinIdleTime(Convert.ToInt64(now_delta), false))
                                {
                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY;
                                }                                
                            }                            
                        }

                        break;

                    case eAnalyseState.WAIT_FOR_ANY_REPLY:
                        // Check if valid obejct exists (and extract data)
                        int last_bf_index = (int)last_received_frame[0];
                        cTimeElement last_bf = (cTimeElement)last_received_frame[1];

                        if (last_bf_index >= 0)
                        {
                            UInt32 last_bf_frame = 0;
                            ulong last_bf_last = 0;

                            eDALIFrameTag bf_tag =
                                (eDALIFrameTag)last_bf.GetTag();

                            last_bf.GetData("Frame", ref last_bf_frame);
                            last_bf.GetData("Last edge", ref last_bf_last);
                            
                            // The idle actually seen before this frame is its delta minus the
                            // stop-bit idle of the previous frame. For example, a delta of 30000
                            // with a stop-bit idle of 2000 gives 28000, which is then tested
                            // against the minimum idle.
                            long min_backward_idle =
                                Convert.ToInt64(now_delta) - Convert.ToInt64(cNumbers.Round(
                                cDALITimings.GetStopbitIdle(last_bf_frame))); 

                            // Regular forward-frame 
                            // Check if min_idle is exceeded: No error
                            if (last_tag == eDALIFrameTag.FIRST_FORWARD_FRAME_RECEIVED)
                            {
                                // A new first forward frame while a reply is awaited counts as
                                // valid only if the bus was idle long enough. It then becomes the
                                // new pending frame and the wait state stays.
                                if (cDALITimings.IsMinIdleTime(min_backward_idle, false))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY;
                                }
                                else
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                            }
                            // Regular forward-frame - repeated
                            // Check if backward range is exceeded and min_idle is exceeded:  
                            else if (last_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_RECEIVED)
                            {
                                // A repeated frame is tested against the backward window first. A
                                // frame that arrives there is reported as a reply with wrong
                                // timing, and in that case the minimum-idle test is not made.
                                if (cDALITimings.IsInBackwardTime(min_backward_idle))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR_BUT_RESPONSE_AND_WRONG_TIMING));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }                                
                                else if (cDALITimings.IsMinIdleTime(min_backward_idle, false))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                                else
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                            }                            
                            // Regular forward-frame - framing error
                            // Check if min_idle is exceeded: Waiting for normal forward-frame;Error!  
                            else if (last_tag == eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR)
                            {
                                if (cDALITimings.IsMinIdleTime(min_backward_idle, false))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR));
                                    }

                                    // A spaced frame with a framing error keeps the pairing open,
                                    // but in the after-framing-error state, so the next result
                                    // carries the after-error variant.
                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR;
                                }
                                else
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                            }
                        }

                        break;

                    case eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR:
                        // Check if valid obejct exists (and extract data)
                        int last_bf_fe_index = (int)last_received_frame[0];
                        cTimeElement last_bf_fe = (cTimeElement)last_received_frame[1];

                        if (last_bf_fe_index >= 0)
                        {
                            ulong last_bf_fe_last = 0;

                            eDALIFrameTag bf_fe_tag =
                                (eDALIFrameTag)last_bf_fe.GetTag();

                            last_bf_fe.GetData("Last edge", ref last_bf_fe_last);

                            // Use exactly minimum stop-bit idle (corrupt frame)
                            long min_backward_idle =
                                Convert.ToInt64(now_delta) - Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(0)));

                            // Regular forward-frame     
                            // Check if min_idle is exceeded: No error
                            if (last_tag == eDALIFrameTag.FIRST_FORWARD_FRAME_RECEIVED)
                            {
                                if (cDALITimings.IsMinIdleTime(min_backward_idle, false))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR_AFTER_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY;
                                }
                                else
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.FRAMING_ERROR_AFTER_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                            }
                            // Regular forward-frame - repeated
                            // Check if backward range is exceeded and min_idle is exceeded:  
                            else if (last_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_RECEIVED)
                            {
                                if (cDALITimings.IsInBackwardTime(min_backward_idle))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR_BUT_RESPONSE_AND_WRONG_TIMING_AFTER_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                                else if (cDALITimings.IsMinIdleTime(min_backward_idle, false))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR_AFTER_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                                else
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.FRAMING_ERROR_AFTER_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                                }
                            }
                            // Regular forward-frame - framing error
                            // Check if min_idle with error is exceeded (corrupt frames allowed for next frame) 
                            else if (last_tag == eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR)
                            {
                                // Both branches go to the same state. Only the well-spaced case
                                // reports a result; a badly spaced corrupt frame passes silently
                                // and the wait continues.
                                if (cDALITimings.IsMinIdleTime(min_backward_idle, false))
                                {
                                    // DAP-trans
                                    if (this.m_drs_callback != null)
                                    {
                                        this.m_drs_callback(
                                            this.GetCallbackParameters(
                                            last_received_frame, received_frame, min_backward_idle,
                                            eDaliResult.NO_FRAMING_ERROR_AFTER_FRAMING_ERROR));
                                    }

                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR;
                                }
                                else
                                {
                                    // No callback is made here, so a run of closely spaced corrupt
                                    // frames produces no results until a different frame type or
                                    // the timeout ends the wait.
                                    this.m_state = eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR;
                                }
                            }
                        }

                        break;

                    default:

                        // Should be never reached - if occurs: Reinit to start state.
                        this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                        break;
                }
 
                // Frame has been processed successfully
                return true;
            }            
            else if (!last_ffframe && last_bwframe)    // Ignore own forward frames
            {
                UInt32 frame_data = 0;
                UInt64 now_delta = 0;
                last_frame.GetData("Frame", ref frame_data);
                last_frame.GetData("Delta", ref now_delta);

                switch ((eAnalyseState)this.m_state)
                {
                    case eAnalyseState.WAIT_FOR_ANY_REPLY:
                        // Check if valid obejct exists (and extract data)
                        int new_bf_index = (int)last_received_frame[0];
                        cTimeElement new_bf = (cTimeElement)last_received_frame[1];

                        if (new_bf_index >= 0)
                        {
                            UInt32 new_bf_frame = 0;
                            ulong new_bf_last = 0;

                            eDALIFrameTag bf_tag =
                                (eDALIFrameTag)new_bf.GetTag();

                            new_bf.GetData("Frame", ref new_bf_frame);
                            new_bf.GetData("Last edge", ref new_bf_last);

                            long min_backward_idle =
                                Convert.ToInt64(now_delta) - Convert.ToInt64(cNumbers.Round(
                                cDALITimings.GetStopbitIdle(new_bf_frame))); 

                            // Regular backward-frame: Correct here (own ff had no impact)
                            if (last_tag == eDALIFrameTag.BACKWARD_FRAME_RECEIVED)
                            {
                                if (this.m_drs_callback != null)
                                {
                                    this.m_drs_callback(
                                        this.GetCallbackParameters(
                                        last_received_frame, received_frame, min_backward_idle,
                                        eDaliResult.NO_FRAMING_ERROR));
                                }

                                // A regular reply closes the pair and returns the machine to idle,
                                // so any further reply before the next forward frame is not
                                // paired.
                                this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                            }
                            // Special diagnostic replies 
                            else if (last_tag == eDALIFrameTag.BACKWARD_FRAME_RECEIVED_DUE_TO_BACKWARD_BUS_ERROR)
                            {
                                // Ignore
                            }
                        }

                        break;

                    case eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR:
                        // Check if valid obejct exists (and extract data)
                        int new_bf_fe_index = (int)last_received_frame[0];
                        cTimeElement new_bf_fe = (cTimeElement)last_received_frame[1];

                        if (new_bf_fe_index >= 0)
                        {
                            ulong new_bf_fe_last = 0;

                            eDALIFrameTag bf_fe_tag =
                                (eDALIFrameTag)new_bf_fe.GetTag();

                            new_bf_fe.GetData("Last edge", ref new_bf_fe_last);

                            // Use exactly minimum stop-bit idle (corrupt frame)
                            long min_backward_idle =
                                Convert.ToInt64(now_delta) - Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(0)));

                            // Regular backward-frame: Correct here (own ff had no impact)
                            if (last_tag == eDALIFrameTag.BACKWARD_FRAME_RECEIVED)
                            {
                                if (this.m_drs_callback != null)
                                {
                                    this.m_drs_callback(
                                        this.GetCallbackParameters(
                                        last_received_frame, received_frame, min_backward_idle,
                                        eDaliResult.NO_FRAMING_ERROR));
                                }

                                this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                            }
                            // Special diagnostic replies 
                            else if (last_tag == eDALIFrameTag.BACKWARD_FRAME_RECEIVED_DUE_TO_BACKWARD_BUS_ERROR)
                            {
                                // Ignore
                            }
                        }

                        break;
                     
                    default:

                        // Should be never reached - if occurs: Reinit to start state.
                        this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                        break;
                }

                // Backward frames are not kept as last frame
                return false;
            }
            else   // Ignore complete collecting of frames (for occured error-frames)
            {              
                // This branch covers empty polls and tags that are neither forward nor backward
                // frames. It only checks the timeout, so it must run on every loop pass even when
                // nothing was received.
                switch ((eAnalyseState)this.m_state)
                {
                    // No response at all: Timeout on response for 1 second (only in acquired state)
                    case eAnalyseState.WAIT_FOR_ANY_REPLY:

                        // Check if valid obejct exists (and extract data)
                        int wait_bf_index = (int)last_received_frame[0];
                        cTimeElement wait_bf = (cTimeElement)last_received_frame[1];

                        if (wait_bf_index >= 0)
                        {
                            eDALIFrameTag bf_tag =
                                (eDALIFrameTag)wait_bf.GetTag();

                            // Ignore forward frames (own frames in collecting process)
                            if (bf_tag == eDALIFrameTag.FORWARD_FRAME_SENT ||
                                bf_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_SENT)
                            {
                                return false;
                            }

                            UInt32 last_bf_frame = 0;
                            ulong last_bf_last = 0;
                            
                            wait_bf.GetData("Frame", ref last_bf_frame);
                            wait_bf.GetData("Last edge", ref last_bf_last);

                            // The stop timeout is the last edge of the kept forward frame plus its
                            // stop-bit idle, so the one-second window counts from the end of the
                            // frame and not from its start.
                            ulong stop_timeout = last_bf_last +
                                Convert.ToUInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(last_bf_frame)));

                            // Receice of a invalid frame during the timeout ignores these frames
                            long delta_stop_timeout = Convert.ToInt64(now) - Convert.ToInt64(stop_timeout);

                            // Check for timeout (1 second)
                            if (delta_stop_timeout <= 1000000)
                            {
                                // Returning false keeps last_data on the pending forward frame, so
                                // the next pass measures against the same frame again.
                                return false;
                            }

                            // DAP-trans
                            if (this.m_drs_callback != null)
                            {
                                this.m_drs_callback(
                                    this.GetCallbackParameters(
                                    last_received_frame, received_frame, delta_stop_timeout,
                                    eDaliResult.NO_RESPONSE));
                            }

                            this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                        }

                        break;

                    // Timeout on response for 1 second (only in acquired state)
                    case eAnalyseState.WAIT_FOR_ANY_REPLY_AFTER_FRAMING_ERROR:
                        // Check if valid obejct exists (and extract data)
                        int wait_bf_fe_index = (int)last_received_frame[0];
                        cTimeElement wait_bf_fe = (cTimeElement)last_received_frame[1];

                        if (wait_bf_fe_index >= 0)
                        {
                            eDALIFrameTag bf_fe_tag =
                                (eDALIFrameTag)wait_bf_fe.GetTag();

                            // Ignore forward frames (own frames in collecting process)
                            if (bf_fe_tag == eDALIFrameTag.FORWARD_FRAME_SENT ||
                                bf_fe_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_SENT)
                            {
                                return false;
                            }                            

                            ulong last_bf_fe_last = 0;                            
                            wait_bf_fe.GetData("Last edge", ref last_bf_fe_last);

                            // Use exactly minimum stop-bit idle (corrupt frame)
                            ulong stop_timeout = last_bf_fe_last +
                                Convert.ToUInt64(cNumbers.Round(cDALITimings.GetStopbitIdle(0)));

                            // Receice of a invalid frame during the timeout ignores these frames
                            long delta_stop_timeout = Convert.ToInt64(now) - Convert.ToInt64(stop_timeout);

                            // Check for timeout (1 second)
                            if (delta_stop_timeout <= 1000000)
                            {
                                return false;
                            }                            

                            // DAP-trans
                            if (this.m_drs_callback != null)
                            {
                                this.m_drs_callback(
                                    this.GetCallbackParameters(
                                    last_received_frame, received_frame, delta_stop_timeout,
                                    eDaliResult.NO_RESPONSE));
                            }

                            this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                        }
                        
                        break;

                    // Idle state: an empty poll has nothing to time out.
                    case eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR:
                        break;

                    default:

                        // Should be never reached - if occurs: Reinit to start state.
                        this.m_state = eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR;
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Retrieves the result-structure for time-calculation and classification from a given
        /// forward-frame and backward-frame pair with execution.
        /// </summary>
        /// <param name="ff">Received object probably with a forward-frame.</param>
        /// <param name="bf">Received object probably with a backward-frame or error-frame.</param>        
        /// <param name="ff_bf_delta">Delta in time between index-timestamp and the last-edge event timestamp of the backward-frame.</param>
        /// <param name="result">Reason for the call. Used for casting the result-structure</param>
        /// <returns>Object which should be passed to the DRS callback .</returns>
        private Object[] GetCallbackParameters(Object[] ff, Object[] bf, long ff_bf_delta, eDaliResult result)
        {
            // Don't allow negative values
            if (ff_bf_delta < 0)
            {
                // Negative deltas come from replies that start before the computed stop-bit end.
                // They are clipped to zero because the delta is stored as an unsigned value below.
                ff_bf_delta = 0;
            }

            // Create new structure
            sDaliResult n_result = new sDaliResult(eDaliResult.UNKNOWN_RESULT, 0);

            if (ff != null)
            {
                switch (result)
                {
                    // FF only
                    case eDaliResult.NO_FRAMING_ERROR:
                    case eDaliResult.FRAMING_ERROR:
                    case eDaliResult.NO_FRAMING_ERROR_AFTER_FRAMING_ERROR:
                    case eDaliResult.FRAMING_ERROR_AFTER_FRAMING_ERROR:
                        
                        n_result = new sDaliResult(result, 0);

                        n_result.ff_index = (int)ff[0];
                        n_result.ff_timeindex = (int)ff[2];
                        n_result.ff = (cTimeElement)ff[1];

                        break;

                    // Unknown or no response: FF only
                    case eDaliResult.UNKNOWN_RESULT:
                    case eDaliResult.NO_RESPONSE:
                    case eDaliResult.NO_RESPONSE_AFTER_FRAMING_ERROR:

                        // All no-reply variants are reported as NO_RESPONSE, so a receiver never
                        // sees UNKNOWN_RESULT or NO_RESPONSE_AFTER_FRAMING_ERROR from this path.
                        n_result = new sDaliResult(eDaliResult.NO_RESPONSE, 0);

                        n_result.ff_index = (int)ff[0];
                        n_result.ff_timeindex = (int)ff[2];
                        n_result.ff = (cTimeElement)ff[1];

                        break;

                    // FF/BF pair
                    case eDaliResult.NO_FRAMING_ERROR_BUT_RESPONSE_AND_WRONG_TIMING:
                    case eDaliResult.NO_FRAMING_ERROR_BUT_RESPONSE_AND_WRONG_TIMING_AFTER_FRAMING_ERROR:

                        // For the wrong-timing results the structure is filled only when the
                        // reply's frame data can be read. Otherwise the UNKNOWN_RESULT structure
                        // created above is delivered.
                        if (bf != null)
                        {
                            if ((int)bf[0] >= 0)
                            {
                                UInt32 new_frame = 0;

                                // Retrieve the response exactly
                                if (((cTimeElement)bf[1]).GetData("Frame", ref new_frame))
                                {
                                    // Only the low eight bits of the reply frame are kept as the
                                    // reply value. For example, frame data 0x1A5 gives 0xA5.
                                    byte new_params = Convert.ToByte(new_frame & 0xFF);

                                    n_result = new sDaliResult(result, new_params);

                                    n_result.ff_index = (int)ff[0];
                                    n_result.ff_timeindex = (int)ff[2];
                                    n_result.ff = (cTimeElement)ff[1];

                                    n_result.bf_index = (int)bf[0];
                                    n_result.bf_timeindex = (int)bf[2];
                                    n_result.bf = (cTimeElement)bf[1];

                                    n_result.ff_bf_delta = Convert.ToUInt64(ff_bf_delta);
                                }
                            } 
                        }

                        break;

                    // Should never reached
                    default:
                        break;
                }
            }

            // Pack result to an object
            Object[] o = new Object[1];            
            // The result is wrapped in a one-element array to match the object-array callback
            // signature; receivers read element 0.
            o[0] = n_result;

            // Return the result as an object
            return o;
        }

        /// <summary>
        /// Checks the current received and extracted forward frame. If so, the frame will be stored for the monitoring. 
        /// </summary>
        /// <param name="received_frame">Object received by an asych. call per event.</param>
        private void MonitorFrame(Object[] received_frame)
        {
            if(this.m_sniffer_monitor_queue != null)
            {
                lock(this.m_sniffer_monitor_queue)
                {
                    if (this.m_sniffer_monitor_on)
                    {
                        // Argument extraction
                        if (received_frame != null)
                        {
                            eDALIFrameTag last_tag = eDALIFrameTag.FORWARD_FRAME_SENT;

                            // The event array layout is: [0] index, [1] time element, [3] frame
                            // parameters. A negative index marks an entry without a valid frame.
                            int last_frame_index = (int)received_frame[0];

                            cTimeElement last_frame = 
                                (cTimeElement)received_frame[1];

                            byte last_frame_params = (byte)received_frame[3];

                            if (last_frame_index >= 0)
                            {       
                                // Extract tag in old manner for backward-compatibility
                                last_tag = (eDALIFrameTag)last_frame.GetTag();

                                // Only received forward frames are stored, including repeated ones
                                // and ones with a framing error; sent frames and replies are not.
                                if (last_tag == eDALIFrameTag.REPEATED_FORWARD_FRAME_RECEIVED ||
                                    last_tag == eDALIFrameTag.FIRST_FORWARD_FRAME_RECEIVED ||
                                    last_tag == eDALIFrameTag.GENERAL_FORWARD_FRAME_RECEIVED_WITH_FRAMING_ERROR)
                                {
                                    UInt32 last_frame_data = 0;
                                    ulong last_frame_first = 0;
                                    ulong last_frame_last = 0;
                                    
                                    last_frame.GetData("Frame", ref last_frame_data);
                                    last_frame.GetData("First edge", ref last_frame_first);
                                    last_frame.GetData("Last edge", ref last_frame_last);

                                    this.m_sniffer_monitor_queue.Enqueue(
                                        new cDALISnifferMonitorData(last_tag, last_frame_first, 
                                        last_frame_last, last_frame_data)); 
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Public session methods

        /// <summary>
        /// Check if an analyse attempt is ongoing: True is returned for busy receive process.
        /// </summary>
        /// <returns>True: DRS reception is ongoing.</returns>
        public bool IsReceiving()
        {           
            // Any state other than idle means a forward frame is still waiting for its reply or
            // timeout.
            switch ((eAnalyseState)this.m_state)
            {
                case eAnalyseState.WAIT_FOR_FORWARD_FRAME_OR_FRAMING_ERROR:
                    return false;
                    
                default:
                    break;                    
            }

            return true;            
        }

        /// <summary>
        /// Executes the transmission of a simple DALI-command via a ProBit.
        /// </summary>
        /// <param name="command_number">Command Nummber (see DALI constants).</param>
        /// <param name="additional_data">Additional (eight bit) data information (standard command require no extra data - Use null).</param>
        /// <param name="address_type">Specified address type.</param>
        /// <param name="address_info">Extra information connected with the address type. Must match (overflow check).</param>
        /// <param name="device_type">Device type for sending special DALI extension commands (null for standard commands).</param>
        /// <param name="send_twice">Transmit frame twice (null: According to standard or extended type selection).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>       
        public bool SendCommand(eDaliCommand command_number, byte? additional_data, eAddressType address_type,
            byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            bool found = false;

            // An untranslatable command returns false before any session is opened.
            ushort number = cDALIConstants.GetCommandNumber(command_number, additional_data, ref found);

            // Forward to individual output type
            return found && this.SendCommand(number, additional_data, address_type,
                address_info, device_type, send_twice, ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes the transmission of a simple DALI-command via a ProBit.
        /// </summary>
        /// <param name="command_number">Command Nummber (see DALI constants).</param>
        /// <param name="additional_data">Additional (eight bit) data information (standard command require no extra data - Use null).</param>
        /// <param name="address_type">Specified address type.</param>
        /// <param name="address_info">Extra information connected with the address type. Direct address byte as (must match - overflow check).</param>
        /// <param name="device_type">Device type for sending special DALI extension commands (null for standard commands).</param>
        /// <param name="send_twice">Transmit frame twice (null: According to standard or extended type selection).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>        
        public bool SendCommand(ushort command_number, byte? additional_data, eAddressType address_type,
            byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            byte address_data = 0;
            byte ff_data = 0;

            // Commands that need a data byte are refused without one, while a data byte given to
            // other commands is still placed in the frame.
            if (cDALIConstants.HasAdditionalData(command_number))
            {
                // Check for extra-data existence (required)
                if (additional_data == null)
                {
                    return false;
                }
            }

            if (additional_data != null)
            {
                ff_data = (byte)additional_data;
            }

            if (!cDALIConstants.HasFixedAddress(command_number))
            {
                if (address_type != eAddressType.BROADCAST)
                {
                    // Check for extra-data existence (required)
                    if (address_info == null)
                    {
                        return false;
                    }
                }
                else
                {
                    // Forgot it?
                    address_info = 0;
                }

                // Calculate specific address frame                
                address_data = cDALIConstants.GetDaliAddress(address_type, (byte)address_info);
            }

            // Commands with a fixed address keep address byte 0 and take their address from the
            // command number itself.
            ushort frame_data = cDALIConstants.GetForwardFrame(command_number, address_data, ff_data);
            
            bool to_be_send_twice = false;

            if (send_twice == null)
            {
                to_be_send_twice = cDALIConstants.HasToSendTwice(command_number);
            }
            else
            {
                to_be_send_twice = (bool)send_twice;
            }


            // Call the handling of the frames
            return this.SendForwardFrame(frame_data, device_type, to_be_send_twice,
                ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes the transmission of a simple DALI-command. This call directly operates with the low-level interface.
        /// </summary>
        /// <param name="frame">DALI-Frame data: High-Byte = Forward Frame.High etc...</param>
        /// <param name="device_type">Device type for sending special DALI extension commands.</param>
        /// <param name="send_twice">Transmit frame twice (standard frame: TRUE ; specialized frame: FALSE).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendForwardFrame(ushort frame, byte? device_type, bool send_twice, ref cSessionResult result,
            ref int num_forward_frames)
        {
            // Wait time (before sending a DALI FF): 22ms
            uint send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Minimum difference time between FF-pairs: about 12ms = wait for a reply
            ushort ff_ff_idle_time = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            if (this.m_com_handler != null)
            {
                // The counter is saved so that every failure path below restores it. The caller's
                // count therefore only grows when frames were really queued and the session was
                // started or already open.
                int old_num_frames = num_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations
                if (result != null)
                {
                    // If the caller passes a result that is already OPENED, the frames are added
                    // to that session. The caller then has to start it, because this method
                    // returns before StartSession.
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening (them a Forward-Frame (up to two))
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    // Prepare frames :Frame with TWICE-Option: High byte send first
                    byte forward_frame_high = Convert.ToByte(((frame & 0xFF00) >> 8) & 0xFF);
                    byte forward_frame_low = Convert.ToByte((frame & 0xFF) & 0xFF);

                    // Check gap timeout: 
                    int device_delay_time = ff_ff_idle_time;
                    // The gap is clipped to 0..32767 before and after adding the stop-bit idle, so
                    // the later Convert.ToUInt16 cannot overflow. For example, 11917 plus an idle
                    // of 2000 gives 13917, which is left unchanged.
                    cNumbers.Clip(ref device_delay_time, 32767, 0);
                    device_delay_time +=
                        Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                        Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref device_delay_time, 32767, 0);

                    // Send the device type enabling frame if selected
                    if (device_type != null)
                    {
                        // ENABLE DEVICE TYPE X
                        ushort frame_twice = cDALIConstants.GetForwardFrame(
                            (ushort)272, 0x00, (byte)device_type);

                        // Send frame as one ProBit transaction
                        handling_result &= this.m_com_handler.m_dali_interface.SendDALIForwardFrame(
                            this.m_app_id, Convert.ToByte((frame_twice & 0xFF00) >> 8),
                             Convert.ToByte(frame_twice & 0xFF), m_te_high, m_te_low, m_rise_time, m_fall_time,
                             Convert.ToUInt16(device_delay_time), send_wait,
                             (ushort)1, ref result);

                        num_forward_frames += 1;
                    }

                    // Check if frame has to be resent
                    if (send_twice)
                    {
                        // Send frame twice as one ProBit transaction
                        handling_result &= this.m_com_handler.m_dali_interface.SendDALIForwardFrame(
                            this.m_app_id, forward_frame_high, forward_frame_low, m_te_high, m_te_low,
                            m_rise_time, m_fall_time, Convert.ToUInt16(device_delay_time), send_wait,
                            (ushort)2, ref result);

                        num_forward_frames += 2;
                    }
                    else
                    {
                        // Send frame once as one ProBit transaction
                        handling_result &= this.m_com_handler.m_dali_interface.SendDALIForwardFrame(
                            this.m_app_id, forward_frame_high, forward_frame_low, m_te_high, m_te_low,
                            m_rise_time, m_fall_time, Convert.ToUInt16(device_delay_time), send_wait,
                            (ushort)1, ref result);

                        num_forward_frames += 1;
                    }
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result !=null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        // The session is left open for the caller to start, so several sends can
                        // be batched into one session.
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore value
                num_forward_frames = old_num_frames;
            }

            return false;
        }

        /// <summary>
        /// Executes the transmission of a simple DALI-command via a ProBit.
        /// </summary>
        /// <param name="command_number">Command Nummber (see DALI constants).</param>
        /// <param name="additional_data">Additional (eight bit) data information (standard command require no extra data - Use null).</param>
        /// <param name="address_type">Specified address type.</param>
        /// <param name="address_info">Extra information connected with the address type. Must match (overflow check).</param>
        /// <param name="device_type">Device type for sending special DALI extension commands (null for standard commands).</param>
        /// <param name="send_twice">Transmit frame twice (null: According to standard or extended type selection).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>       
        public bool SendCommandAsList(eDaliCommand command_number, byte? additional_data, eAddressType address_type,
           byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            bool found = false;

            ushort number = cDALIConstants.GetCommandNumber(command_number, additional_data, ref found);

            // Forward to individual output type
            return found && this.SendCommandAsList(number, additional_data, address_type,
                address_info, device_type, send_twice, ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes the transmission of a simple DALI-command via a ProBit.
        /// </summary>
        /// <param name="command_number">Command Nummber (see DALI constants).</param>
        /// <param name="additional_data">Additional (eight bit) data information (standard command require no extra data - Use null).</param>
        /// <param name="address_type">Specified address type.</param>
        /// <param name="address_info">Extra information connected with the address type. Direct address byte as (must match - overflow check).</param>
        /// <param name="device_type">Device type for sending special DALI extension commands (null for standard commands).</param>
        /// <param name="send_twice">Transmit frame twice (null: According to standard or extended type selection).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>        
        public bool SendCommandAsList(ushort command_number, byte? additional_data, eAddressType address_type,
            byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            byte address_data = 0;
            byte ff_data = 0;

            if (cDALIConstants.HasAdditionalData(command_number))
            {
                // Check for extra-data existence (required)
                if (additional_data == null)
                {
                    return false;
                }
            }

            if (additional_data != null)
            {
                ff_data = (byte)additional_data;
            }

            if (!cDALIConstants.HasFixedAddress(command_number))
            {
                if (address_type != eAddressType.BROADCAST)
                {
                    // Check for extra-data existence (required)
                    if (address_info == null)
                    {
                        return false;
                    }
                }
                else
                {
                    // Forgot it?
                    address_info = 0;
                }

                // Calculate specific address frame                
                address_data = cDALIConstants.GetDaliAddress(address_type, (byte)address_info);
            }

            ushort frame_data = cDALIConstants.GetForwardFrame(command_number, address_data, ff_data);
            
            bool to_be_send_twice = false;

            if (send_twice == null)
            {
                to_be_send_twice = cDALIConstants.HasToSendTwice(command_number);
            }
            else
            {
                to_be_send_twice = (bool)send_twice;
            }

            // Send a single forward-frame directly
            if (!to_be_send_twice && device_type == null)
            {
                return this.SendForwardFrame(frame_data, device_type, to_be_send_twice, ref result,
                    ref num_forward_frames);
            }

            // Computate and send as a list
            return this.SendForwardFrameAsList(frame_data, device_type, to_be_send_twice,
                ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes the transmission of a simple DALI-command. This call directly operates with the low-level interface.
        /// </summary>
        /// <param name="frame">DALI-Frame data: High-Byte = Forward Frame.High etc...</param>
        /// <param name="device_type">Device type for sending special DALI extension commands.</param>
        /// <param name="send_twice">Transmit frame twice (standard frame: TRUE ; specialized frame: FALSE).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendForwardFrameAsList(ushort frame, byte? device_type, bool send_twice,
            ref cSessionResult result, ref int num_forward_frames)
        {
            // Wait time (before sending a DALI FF): 22ms
            uint send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Minimum difference time between FF-pairs: about 12ms = wait for a reply
            ushort ff_ff_idle_time = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            if (this.m_com_handler != null)
            {
                int old_num_frames = num_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening (them a Forward-Frame (up to two))
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    bool first_frame = true;

                    // Prepare frames :Frame with TWICE-Option: High byte send first
                    byte forward_frame_high = Convert.ToByte(((frame & 0xFF00) >> 8) & 0xFF);
                    byte forward_frame_low = Convert.ToByte((frame & 0xFF) & 0xFF);

                    // Check gap timeout: 
                    int device_delay_time = ff_ff_idle_time;
                    cNumbers.Clip(ref device_delay_time, 32767, 0);
                    device_delay_time +=
                        Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                        Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref device_delay_time, 32767, 0);

                    // Add the device type enabling frame if selected
                    if (device_type != null)
                    {
                        // ENABLE DEVICE TYPE X
                        ushort frame_twice = cDALIConstants.GetForwardFrame(
                            (ushort)272, 0x00, (byte)device_type);

                        // The list flags work as follows: first_frame marks the start of the list
                        // and the last flag marks its end. The command frame is therefore always
                        // the final element and the enabling frame never closes the list.
                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                           this.m_app_id, first_frame, false, Convert.ToByte((frame_twice & 0xFF00) >> 8), Convert.ToByte(frame_twice & 0xFF),
                           m_te_high, m_te_low, m_rise_time, m_fall_time,
                           Convert.ToUInt16(device_delay_time), send_wait, 1, ref result);

                        first_frame = false;

                        num_forward_frames += 1;
                    }

                    // Check if frame has to be resent
                    if (send_twice)
                    {
                        // Add frame twice (exakt 2x) as last list element
                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                            this.m_app_id, first_frame, true, forward_frame_high, forward_frame_low,
                            m_te_high, m_te_low, m_rise_time, m_fall_time, Convert.ToUInt16(device_delay_time),
                            send_wait, 2, ref result);

                        num_forward_frames += 2;
                    }
                    else
                    {
                        // Add frame once as last list element
                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                            this.m_app_id, first_frame, true, forward_frame_high, forward_frame_low,
                            m_te_high, m_te_low, m_rise_time, m_fall_time, Convert.ToUInt16(device_delay_time),
                            send_wait, 1, ref result);

                        num_forward_frames += 1;
                    }
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore value
                num_forward_frames = old_num_frames;
            }

            return false;
        }

        /// <summary>
        /// Holding down events (also as a simulation)
        /// </summary>
        /// <param name="data">List of waveform-data (Bit 15: high level; Bit 0..14: duration).</param>
        /// <param name="add_timeout_time">Add a timeout at the end of the collection.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="overwrite_num_forward_frames">Overwrite calculated frame-counter with this value (null to use counter).</param>
        /// <returns>True: Sending process is triggered (not the DALI event).</returns>
        public bool SendWaveform(List<ushort> data, bool add_timeout_time,
            ref cSessionResult result, ref int num_forward_frames, int? overwrite_num_forward_frames)
        {
            // Extra wait time (before sending a loop): 22ms
            ushort send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Extra timeout: about 12ms = wait for a reply
            ushort timeout_wait = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            // An empty waveform is refused before any session is opened, so it neither queues nor
            // counts anything.
            if (this.m_com_handler != null && data.Count > 0)
            {                
                int old_num_frames = num_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    bool first_block = true;

                    #region Overload checks     

                    // Add a final element to the collection
                    if (add_timeout_time)
                    {
                        // The caller's list is extended here and shortened again at the end. The
                        // list must therefore not be read or changed by another thread during this
                        // call.
                        data.Add((ushort)(0x8000 | send_wait));
                    }

                    List<cTimingData> vtp_data = new List<cTimingData>();

                    // Filter data 
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Assemble data
                        cTimingData single_data = new cTimingData((ushort)(data[i] & 0x7FFF),
                            ((data[i] & 0x8000) == 0 ? false : true));

                        vtp_data.Add(single_data);        

                        // Update frame-counter: 1 FF + 1xST each HIGH + Not last element in the buffer
                        if (single_data.m_high &&                             
                            cDALITimings.IsMinIdleTime((long)single_data.m_duration, false) && i < (data.Count - 1))
                        {
                            num_forward_frames += 1;
                        }

                        // Mark the end of the collection
                        ushort collection_end = 0x00;
                        
                        if (i == (data.Count - 1))
                        {
                            collection_end = 1;
                        }

                        // Stores a list with up to 16 elements in the ProBit and starts (option)
                        // the session-transmission if last-bit is detected (collection_end == 1)
                        if (vtp_data.Count == FRAME_BUFFER_LENGTH ||
                            i == (data.Count -1))
                        {
                            handling_result &= this.m_com_handler.m_probit_interface.AddSessionBufferTiming(
                                this.m_app_id, first_block, timeout_wait, collection_end, vtp_data, ref result);

                            first_block = false;

                            // Reset list
                            vtp_data = new List<cTimingData>();
                        }
                    }
                    #endregion

                    // Update frame-counter: 1 FF at start
                    num_forward_frames += 1;

                    // An override replaces the computed count completely, including the frame at
                    // the start.
                    if (overwrite_num_forward_frames != null)
                    {
                        num_forward_frames = (int)overwrite_num_forward_frames;
                    }

                    // Remove the dummy block
                    if (add_timeout_time)
                    {
                        // This removes the element appended above, so the caller's list comes back
                        // with its original contents.
                        data.RemoveAt(data.Count - 1);
                    }
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore value
                num_forward_frames = old_num_frames;
            }

            return false;
        }

        /// <summary>
        /// Executes a list of commands with the possibility to specify individual DALI-frame time settings.
        /// </summary>
        /// <param name="commands">Commands to send: - Null entries are dropped, untranslatable commands abort the call.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandList(List<cCommandElement> commands, ref cSessionResult result, ref int num_forward_frames)
        {
            // Check for null-reference
            if (commands == null)
            {
                return false;
            }

            List<ushort> frames = new List<ushort>();
            List<ushort?> min_idle_times = new List<ushort?>();
            List<uint?> min_timeouts = new List<uint?>();

            bool found = false;

            // Rebuild the frame element
            for (int i = 0; i < commands.Count; i++)
            {
                if (commands[i] != null)
                {
                    found = false;

                    // Search full frame via command type and additional data
                    ushort command_number =
                    cDALIConstants.GetCommandNumber(commands[i].command, commands[i].additional_data, ref found);

                    if (found)
                    {
                        #region Frame detection analog to SendCommand

                        byte address_data = 0;
                        byte ff_data = 0;

                        if (cDALIConstants.HasAdditionalData(command_number))
                        {
                            // Check for extra-data existence (required)
                            if (commands[i].additional_data == null)
                            {
                                return false;
                            }
                        }

                        if (commands[i].additional_data != null)
                        {
                            ff_data = (byte)commands[i].additional_data;
                        }

                        if (!cDALIConstants.HasFixedAddress(command_number))
                        {
                            // A command with no address type is sent as broadcast, so address_info
                            // is only required for explicit non-broadcast types.
                            if (commands[i].address_type == null)
                            {
                                address_data = cDALIConstants.GetDaliAddress(eAddressType.BROADCAST, 0);  
                            }
                            else if (commands[i].address_type != null &&
                                commands[i].address_type == eAddressType.BROADCAST)
                            {
                                address_data = cDALIConstants.GetDaliAddress(eAddressType.BROADCAST, 0);
                            }
                            else
                            {
                                // Check for extra-data existence (required if not broadcast)
                                if (commands[i].address_info == null)
                                {
                                    return false;
                                }

                                // Calculate specific address frame                
                                address_data = cDALIConstants.GetDaliAddress((eAddressType)commands[i].address_type,
                                    (byte)commands[i].address_info);
                            }                            
                        }

                        ushort frame_data = cDALIConstants.GetForwardFrame(command_number, address_data, ff_data);
                        
                        #endregion

                        frames.Add(frame_data);
                        // The idle and timeout lists are kept in step with the frames, so each
                        // override belongs to the same command even after null entries are
                        // dropped.
                        min_idle_times.Add(commands[i].min_idle_time);
                        min_timeouts.Add(commands[i].min_timeout);
                    }
                    else
                    {
                        // One command was invalid (no translation possible)
                        return false;
                    }
                }
            }

            // found holds the result of the last non-null command. A list that is empty or all
            // null therefore returns false without sending anything.
            return found && this.SendForwardFrameList(frames, min_idle_times, min_timeouts,
                ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes a list of frames with the possibility to specify individual DALI-frame time settings.
        /// </summary>
        /// <param name="frames">Frames to send (1 to 16).</param>
        /// <param name="min_idle_times">Time periods (in microseconds) used as idle time after each frame (null: default).</param>
        /// <param name="min_timeouts">Timeouts (in microseconds) used as wait time for each frame (null: default).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendForwardFrameList(List<ushort> frames, List<ushort?> min_idle_times, List<uint?> min_timeouts,
            ref cSessionResult result, ref int num_forward_frames)
        {
            // Extra wait time (before sending a loop): 22ms
            uint send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Extra timeout: about 12ms = wait for a reply
            ushort ff_ff_idle_time = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            // Check args
            if (this.m_com_handler != null &&
                frames != null && min_idle_times != null && min_timeouts != null)
            {                
                // Check list length
                if (frames.Count > FRAME_BUFFER_LENGTH || frames.Count < 1)
                {
                    return false;
                }

                int old_num_frames = num_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    bool first_frame = true;
                    
                    // Loop the forward frames and send directly the delta information
                    for (int i = 0; i < frames.Count; i++)
                    {
                        // Prepare frames : DALI-Frame, first byte = FF.High; second byte = FF.Lo
                        byte forward_frame_high = Convert.ToByte(((frames[i] & 0xFF00) >> 8) & 0xFF);
                        byte forward_frame_low = Convert.ToByte((frames[i] & 0xFF) & 0xFF);

                        // Default idle timing be between each frame-pair
                        int backward_delta_timeout = ff_ff_idle_time;

                        // Checks for individual settings to adjust minimum idle between each frame-pair
                        if (i < min_idle_times.Count)
                        {
                            if (min_idle_times[i] != null)
                            {
                                // A custom idle replaces the default gap, but the stop-bit idle is
                                // still added to it. For example, 5000 becomes 5000 plus the idle
                                // and is then clipped to 32767.
                                backward_delta_timeout = (int)min_idle_times[i];
                            }
                        }

                        cNumbers.Clip(ref backward_delta_timeout, 32767, 0);
                        
                        // Calculate wait-time after each frame to request a reply from the responsible node
                        backward_delta_timeout += Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1, 
                            Convert.ToDouble(m_te_high), true)));

                        cNumbers.Clip(ref backward_delta_timeout, 32767, 0); 

                        // Default wait timing (if not customized)
                        uint timeout_wait = send_wait;

                        // Checks for individual settings for the minimum timeout
                        if (i < min_timeouts.Count)
                        {
                            if (min_timeouts[i] != null)
                            {                                
                                timeout_wait = (uint)min_timeouts[i];
                            }
                        }

                        cNumbers.Clip(ref timeout_wait, uint.MaxValue, 0);  

                        // End of list
                        bool last_frame = (i == (frames.Count - 1));

                        // Add frame once
                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                            this.m_app_id, first_frame, last_frame, forward_frame_high, forward_frame_low,
                            m_te_high, m_te_low, m_rise_time, m_fall_time,
                            Convert.ToUInt16(backward_delta_timeout), timeout_wait, 
                            1, ref result);

                        first_frame = false;

                        num_forward_frames += 1;
                    }
                 }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore value
                num_forward_frames = old_num_frames;
            }

            return false;
        }

        /// <summary>
        /// Executes the repeated transmission of a simple DALI-command via a ProBit.
        /// </summary>
        /// <param name="command_number">Command Nummber (see DALI constants).</param>
        /// <param name="additional_data">Additional (eight bit) data information (standard command require no extra data - Use null).</param>
        /// <param name="address_type">Specified address type.</param>
        /// <param name="address_info">Extra information connected with the address type. Must match (overflow check).</param>
        /// <param name="loops">Number of transmissions (>= 1).</param>
        /// <param name="loop_delay">Wait time between the transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandAsLoop(eDaliCommand command_number, byte? additional_data, eAddressType address_type,
            byte? address_info, ushort loops, uint loop_delay, ref cSessionResult result, ref int num_forward_frames)
        {
            if (loops < 1)
            {
                return false;
            }

            bool found = false;

            ushort number = cDALIConstants.GetCommandNumber(command_number, additional_data, ref found);

            // Forward to individual output type
            return found && this.SendCommandAsLoop(number, additional_data, address_type,
                address_info, loops, loop_delay, ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes the repeated transmission of a simple DALI-command via a ProBit.
        /// </summary>
        /// <param name="command_number">Command Nummber (see DALI constants).</param>
        /// <param name="additional_data">Additional (eight bit) data information (standard command require no extra data - Use null).</param>
        /// <param name="address_type">Specified address type.</param>
        /// <param name="address_info">Extra information connected with the address type. Direct address byte as (must match - overflow check).</param>
        /// <param name="loops">Number of transmissions (>= 1).</param>
        /// <param name="loop_delay">Wait time between the transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandAsLoop(ushort command_number, byte? additional_data, eAddressType address_type,
            byte? address_info, ushort loops, uint loop_delay, ref cSessionResult result, ref int num_forward_frames)
        {
            if (loops < 1)
            {
                return false;
            }

            byte address_data = 0;
            byte ff_data = 0;

            if (cDALIConstants.HasAdditionalData(command_number))
            {
                // Check for extra-data existence (required)
                if (additional_data == null)
                {
                    return false;
                }
            }

            if (additional_data != null)
            {
                ff_data = (byte)additional_data;
            }

            if (!cDALIConstants.HasFixedAddress(command_number))
            {
                if (address_type != eAddressType.BROADCAST)
                {
                    // Check for extra-data existence (required)
                    if (address_info == null)
                    {
                        return false;
                    }
                }
                else
                {
                    address_info = 0;
                }

                // Calculate specific address frame                
                address_data = cDALIConstants.GetDaliAddress(address_type, (byte)address_info);
            }

            ushort frame_data = cDALIConstants.GetForwardFrame(command_number, address_data, ff_data);

            // Call the handling of the frames
            return this.SendForwardFrameAsLoop(frame_data, loops, loop_delay, ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Executes the repeated transmission of a DALI frame. This call directly operates with the low-level interface.
        /// </summary>
        /// <param name="frame">DALI-Frame data: High-Byte = Forward Frame.High etc...</param>
        /// <param name="loops">Number of transmissions (>= 1).</param>
        /// <param name="loop_delay">Wait time between the transmissions in microseconds (at least the default wait time).</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendForwardFrameAsLoop(ushort frame, ushort loops, uint loop_delay, ref cSessionResult result,
            ref int num_forward_frames)
        {
            if (loops < 1)
            {
                return false;
            }

            // Wait time (before sending a DALI FF): 22ms
            uint send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Minimum difference time between FF-pairs: about 12ms = wait for a reply
            ushort ff_ff_idle_time = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            if (this.m_com_handler != null)
            {
                int old_num_frames = num_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    byte forward_frame_high = Convert.ToByte(((frame & 0xFF00) >> 8) & 0xFF);
                    byte forward_frame_low = Convert.ToByte((frame & 0xFF) & 0xFF);

                    // Check gap timeout: 
                    int device_delay_time = ff_ff_idle_time;
                    cNumbers.Clip(ref device_delay_time, 32767, 0);
                    device_delay_time +=
                        Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                        Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref device_delay_time, 32767, 0);

                    // Use at least the default wait time between the loops
                    if (loop_delay < send_wait)
                    {
                        loop_delay = send_wait;
                    }

                    cNumbers.Clip(ref loop_delay, uint.MaxValue, 0);

                    // Send frame repeatedly as one ProBit transaction
                    handling_result &= this.m_com_handler.m_dali_interface.SendDALIForwardFrame(
                        this.m_app_id, forward_frame_high, forward_frame_low, m_te_high, m_te_low,
                        m_rise_time, m_fall_time, Convert.ToUInt16(device_delay_time), loop_delay,
                        loops, ref result);

                    // Every loop counts as one forward frame, so 5 loops add 5 to the counter.
                    num_forward_frames += loops;
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore value
                num_forward_frames = old_num_frames;
            }

            return false;
        }

        /// <summary>
        /// Sends a start command followed by a repeated polling command (time measurement).
        /// </summary>
        /// <param name="start_command_number">Start command (see DALI constants).</param>
        /// <param name="start_additional_data">Additional data of the start command (or null).</param>
        /// <param name="start_address_type">Address type of the start command.</param>
        /// <param name="start_address_info">Address information of the start command.</param>
        /// <param name="start_device_type">Device type of the start command (null for standard commands).</param>
        /// <param name="start_send_twice">Transmit the start command twice (null: According to the command).</param>
        /// <param name="wait_before_polling_in_us">Wait time between the start command and the polling in microseconds.</param>
        /// <param name="polling_command_number">Polling command (see DALI constants).</param>
        /// <param name="polling_additional_data">Additional data of the polling command (or null).</param>
        /// <param name="polling_address_type">Address type of the polling command.</param>
        /// <param name="polling_address_info">Address information of the polling command.</param>
        /// <param name="polling_loops">Number of polling transmissions (>= 1).</param>
        /// <param name="polling_delay">Wait time between the polling transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="num_start_forward_frames">Passes the transmitted number of start forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandAsTimeMeasure(eDaliCommand start_command_number, byte? start_additional_data,
            eAddressType start_address_type, byte? start_address_info, byte? start_device_type, bool? start_send_twice,
            uint wait_before_polling_in_us, eDaliCommand polling_command_number, byte? polling_additional_data,
            eAddressType polling_address_type, byte? polling_address_info, ushort polling_loops, uint polling_delay,
            ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            bool start_found = false;
            ushort start_number = cDALIConstants.GetCommandNumber(start_command_number, start_additional_data, ref start_found);

            bool polling_found = false;
            ushort polling_number = cDALIConstants.GetCommandNumber(polling_command_number, polling_additional_data, ref polling_found);

            // Forward to individual output type
            return start_found && polling_found && this.SendCommandAsTimeMeasure(start_number, start_additional_data,
                start_address_type, start_address_info, start_device_type, start_send_twice, wait_before_polling_in_us,
                polling_number, polling_additional_data, polling_address_type, polling_address_info, polling_loops,
                polling_delay, ref result, ref num_forward_frames, ref num_start_forward_frames);
        }

        /// <summary>
        /// Sends a start command followed by a repeated polling command (time measurement).
        /// </summary>
        /// <param name="start_command_number">Start command number.</param>
        /// <param name="start_additional_data">Additional data of the start command (or null).</param>
        /// <param name="start_address_type">Address type of the start command.</param>
        /// <param name="start_address_info">Address information of the start command.</param>
        /// <param name="start_device_type">Device type of the start command (null for standard commands).</param>
        /// <param name="start_send_twice">Transmit the start command twice (null: According to the command).</param>
        /// <param name="wait_before_polling_in_us">Wait time between the start command and the polling in microseconds.</param>
        /// <param name="polling_command_number">Polling command number.</param>
        /// <param name="polling_additional_data">Additional data of the polling command (or null).</param>
        /// <param name="polling_address_type">Address type of the polling command.</param>
        /// <param name="polling_address_info">Address information of the polling command.</param>
        /// <param name="polling_loops">Number of polling transmissions (>= 1).</param>
        /// <param name="polling_delay">Wait time between the polling transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="num_start_forward_frames">Passes the transmitted number of start forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandAsTimeMeasure(ushort start_command_number, byte? start_additional_data,
            eAddressType start_address_type, byte? start_address_info, byte? start_device_type, bool? start_send_twice,
            uint wait_before_polling_in_us, ushort polling_command_number, byte? polling_additional_data,
            eAddressType polling_address_type, byte? polling_address_info, ushort polling_loops, uint polling_delay,
            ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            #region Start frame

            byte start_address_data = 0;
            byte start_ff_data = 0;

            if (cDALIConstants.HasAdditionalData(start_command_number))
            {
                // Check for extra-data existence (required)
                if (start_additional_data == null)
                {
                    return false;
                }
            }

            if (start_additional_data != null)
            {
                start_ff_data = (byte)start_additional_data;
            }

            if (!cDALIConstants.HasFixedAddress(start_command_number))
            {
                if (start_address_type != eAddressType.BROADCAST)
                {
                    // Check for extra-data existence (required)
                    if (start_address_info == null)
                    {
                        return false;
                    }
                }
                else
                {
                    start_address_info = 0;
                }

                start_address_data = cDALIConstants.GetDaliAddress(start_address_type, (byte)start_address_info);
            }

            ushort start_frame = cDALIConstants.GetForwardFrame(start_command_number, start_address_data, start_ff_data);

            bool start_to_be_send_twice = false;

            if (start_send_twice == null)
            {
                start_to_be_send_twice = cDALIConstants.HasToSendTwice(start_command_number);
            }
            else
            {
                start_to_be_send_twice = (bool)start_send_twice;
            }

            #endregion

            #region Polling frame

            byte polling_ff_data = 0;

            if (cDALIConstants.HasAdditionalData(polling_command_number))
            {
                // Check for extra-data existence (required)
                if (polling_additional_data == null)
                {
                    return false;
                }
            }

            if (polling_additional_data != null)
            {
                polling_ff_data = (byte)polling_additional_data;
            }

            byte polling_address_data = 0;

            if (!cDALIConstants.HasFixedAddress(polling_command_number))
            {
                if (polling_address_type != eAddressType.BROADCAST)
                {
                    // Check for extra-data existence (required)
                    if (polling_address_info == null)
                    {
                        return false;
                    }
                }
                else
                {
                    polling_address_info = 0;
                }

                polling_address_data = cDALIConstants.GetDaliAddress(polling_address_type, (byte)polling_address_info);
            }

            ushort polling_frame = cDALIConstants.GetForwardFrame(polling_command_number, polling_address_data, polling_ff_data);

            #endregion

            return this.SendForwardFrameAsTimeMeasure(start_frame, start_device_type, start_to_be_send_twice,
                wait_before_polling_in_us, polling_frame, polling_loops, polling_delay, ref result,
                ref num_forward_frames, ref num_start_forward_frames);
        }

        /// <summary>
        /// Sends a start frame followed by a repeated polling frame (time measurement). This call directly operates with the low-level interface.
        /// </summary>
        /// <param name="start_frame">DALI start frame: High-Byte = Forward Frame.High etc...</param>
        /// <param name="start_device_type">Device type of the start frame (null for standard frames).</param>
        /// <param name="start_send_twice">Transmit the start frame twice.</param>
        /// <param name="wait_before_polling_in_us">Wait time between the start frame and the polling in microseconds.</param>
        /// <param name="polling_frame">DALI polling frame.</param>
        /// <param name="polling_loops">Number of polling transmissions (>= 1).</param>
        /// <param name="polling_delay">Wait time between the polling transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="num_start_forward_frames">Passes the transmitted number of start forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendForwardFrameAsTimeMeasure(ushort start_frame, byte? start_device_type, bool start_send_twice,
            uint wait_before_polling_in_us, ushort polling_frame, ushort polling_loops, uint polling_delay,
            ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            // Wait time (before sending a DALI FF): 22ms
            uint send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Minimum difference time between FF-pairs: about 12ms = wait for a reply
            ushort ff_ff_idle_time = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            if (this.m_com_handler != null)
            {
                int old_num_frames = num_forward_frames;
                int old_num_start_frames = num_start_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    bool first_frame = true;

                    byte start_frame_high = Convert.ToByte(((start_frame & 0xFF00) >> 8) & 0xFF);
                    byte start_frame_low = Convert.ToByte((start_frame & 0xFF) & 0xFF);

                    // Check gap timeout: 
                    int start_delay_time = ff_ff_idle_time;
                    cNumbers.Clip(ref start_delay_time, 32767, 0);
                    start_delay_time +=
                        Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                        Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref start_delay_time, 32767, 0);

                    // Add the device type enabling frame if selected
                    if (start_device_type != null)
                    {
                        // ENABLE DEVICE TYPE X
                        ushort frame_device_type = cDALIConstants.GetForwardFrame(
                            (ushort)272, 0x00, (byte)start_device_type);

                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                            this.m_app_id, first_frame, false, Convert.ToByte((frame_device_type & 0xFF00) >> 8),
                            Convert.ToByte(frame_device_type & 0xFF), m_te_high, m_te_low, m_rise_time, m_fall_time,
                            Convert.ToUInt16(start_delay_time), send_wait, 1, ref result);

                        first_frame = false;

                        num_forward_frames += 1;
                        num_start_forward_frames += 1;
                    }

                    // First part of a repeated start frame
                    if (start_send_twice)
                    {
                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                            this.m_app_id, first_frame, false, start_frame_high, start_frame_low,
                            m_te_high, m_te_low, m_rise_time, m_fall_time, Convert.ToUInt16(start_delay_time),
                            send_wait, 1, ref result);

                        first_frame = false;

                        num_forward_frames += 1;
                        num_start_forward_frames += 1;
                    }

                    // Use at least the default wait time before polling
                    if (wait_before_polling_in_us < send_wait)
                    {
                        wait_before_polling_in_us = send_wait;
                    }

                    cNumbers.Clip(ref wait_before_polling_in_us, uint.MaxValue, 0);

                    // Start frame with wait time before polling
                    handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                        this.m_app_id, first_frame, false, start_frame_high, start_frame_low,
                        m_te_high, m_te_low, m_rise_time, m_fall_time, Convert.ToUInt16(start_delay_time),
                        wait_before_polling_in_us, 1, ref result);

                    first_frame = false;

                    num_forward_frames += 1;
                    num_start_forward_frames += 1;

                    // Polling frame
                    byte polling_frame_high = Convert.ToByte(((polling_frame & 0xFF00) >> 8) & 0xFF);
                    byte polling_frame_low = Convert.ToByte((polling_frame & 0xFF) & 0xFF);

                    int polling_delay_time = ff_ff_idle_time;
                    cNumbers.Clip(ref polling_delay_time, 32767, 0);
                    polling_delay_time +=
                        Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                        Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref polling_delay_time, 32767, 0);

                    // Use at least the default wait time between the polling frames
                    if (polling_delay < send_wait)
                    {
                        polling_delay = send_wait;
                    }

                    cNumbers.Clip(ref polling_delay, uint.MaxValue, 0);

                    // The polling frame is the single last list element with a repeat count, so
                    // any number of polling loops uses only one buffer slot.
                    handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                        this.m_app_id, first_frame, true, polling_frame_high, polling_frame_low,
                        m_te_high, m_te_low, m_rise_time, m_fall_time, Convert.ToUInt16(polling_delay_time),
                        polling_delay, polling_loops, ref result);

                    // Polling frames are added to the total count only; the start count covers
                    // just the enabling frame and the start frames.
                    num_forward_frames += polling_loops;
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore values
                num_forward_frames = old_num_frames;
                // Both counters are restored together so that they stay consistent after a
                // failure.
                num_start_forward_frames = old_num_start_frames;
            }

            return false;
        }

        /// <summary>
        /// Sends a list of start commands followed by a repeated polling command (time measurement).
        /// </summary>
        /// <param name="start_commands">Start commands: - Null entries are dropped, untranslatable commands abort the call.</param>
        /// <param name="wait_before_polling_in_us">Minimum wait time between the last start command and the polling in microseconds.</param>
        /// <param name="polling_command_number">Polling command (see DALI constants).</param>
        /// <param name="polling_additional_data">Additional data of the polling command (or null).</param>
        /// <param name="polling_address_type">Address type of the polling command.</param>
        /// <param name="polling_address_info">Address information of the polling command.</param>
        /// <param name="polling_loops">Number of polling transmissions (>= 1).</param>
        /// <param name="polling_delay">Wait time between the polling transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="num_start_forward_frames">Passes the transmitted number of start forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandListAsTimeMeasure(List<cCommandElement> start_commands, uint wait_before_polling_in_us,
            eDaliCommand polling_command_number, byte? polling_additional_data, eAddressType polling_address_type,
            byte? polling_address_info, ushort polling_loops, uint polling_delay, ref cSessionResult result,
            ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            // Check for null-reference
            if (start_commands == null)
            {
                return false;
            }

            List<ushort> frames = new List<ushort>();
            List<ushort?> min_idle_times = new List<ushort?>();
            List<uint?> min_timeouts = new List<uint?>();

            bool found = false;

            // Rebuild the frame element
            for (int i = 0; i < start_commands.Count; i++)
            {
                if (start_commands[i] != null)
                {
                    found = false;

                    // Search full frame via command type and additional data
                    ushort command_number =
                    cDALIConstants.GetCommandNumber(start_commands[i].command, start_commands[i].additional_data, ref found);

                    if (found)
                    {
                        #region Frame detection analog to SendCommand

                        byte address_data = 0;
                        byte ff_data = 0;

                        if (cDALIConstants.HasAdditionalData(command_number))
                        {
                            // Check for extra-data existence (required)
                            if (start_commands[i].additional_data == null)
                            {
                                return false;
                            }
                        }

                        if (start_commands[i].additional_data != null)
                        {
                            ff_data = (byte)start_commands[i].additional_data;
                        }

                        if (!cDALIConstants.HasFixedAddress(command_number))
                        {
                            if (start_commands[i].address_type == null)
                            {
                                address_data = cDALIConstants.GetDaliAddress(eAddressType.BROADCAST, 0);
                            }
                            else if (start_commands[i].address_type == eAddressType.BROADCAST)
                            {
                                address_data = cDALIConstants.GetDaliAddress(eAddressType.BROADCAST, 0);
                            }
                            else
                            {
                                // Check for extra-data existence (required if not broadcast)
                                if (start_commands[i].address_info == null)
                                {
                                    return false;
                                }

                                // Calculate specific address frame                
                                address_data = cDALIConstants.GetDaliAddress((eAddressType)start_commands[i].address_type,
                                    (byte)start_commands[i].address_info);
                            }
                        }

                        ushort frame_data = cDALIConstants.GetForwardFrame(command_number, address_data, ff_data);

                        #endregion

                        frames.Add(frame_data);
                        min_idle_times.Add(start_commands[i].min_idle_time);
                        min_timeouts.Add(start_commands[i].min_timeout);
                    }
                    else
                    {
                        // One command was invalid (no translation possible)
                        return false;
                    }
                }
            }

            bool polling_found = false;
            ushort polling_number = cDALIConstants.GetCommandNumber(polling_command_number, polling_additional_data, ref polling_found);

            // found reflects the last non-null start command. Without at least one translated
            // start command nothing is sent.
            return found && polling_found && this.SendCommandListAsTimeMeasure(frames, min_idle_times, min_timeouts,
                wait_before_polling_in_us, polling_number, polling_additional_data, polling_address_type,
                polling_address_info, polling_loops, polling_delay, ref result, ref num_forward_frames,
                ref num_start_forward_frames);
        }

        /// <summary>
        /// Sends a list of start frames followed by a repeated polling command (time measurement).
        /// </summary>
        /// <param name="start_frames">Start frames to send.</param>
        /// <param name="start_min_idle_times">Idle times (in microseconds) after each start frame (null: default).</param>
        /// <param name="start_min_timeouts">Wait times (in microseconds) for each start frame (null: default).</param>
        /// <param name="wait_before_polling_in_us">Minimum wait time between the last start frame and the polling in microseconds.</param>
        /// <param name="polling_command_number">Polling command number.</param>
        /// <param name="polling_additional_data">Additional data of the polling command (or null).</param>
        /// <param name="polling_address_type">Address type of the polling command.</param>
        /// <param name="polling_address_info">Address information of the polling command.</param>
        /// <param name="polling_loops">Number of polling transmissions (>= 1).</param>
        /// <param name="polling_delay">Wait time between the polling transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="num_start_forward_frames">Passes the transmitted number of start forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendCommandListAsTimeMeasure(List<ushort> start_frames, List<ushort?> start_min_idle_times,
            List<uint?> start_min_timeouts, uint wait_before_polling_in_us, ushort polling_command_number,
            byte? polling_additional_data, eAddressType polling_address_type, byte? polling_address_info,
            ushort polling_loops, uint polling_delay, ref cSessionResult result, ref int num_forward_frames,
            ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            byte polling_address_data = 0;
            byte polling_ff_data = 0;

            if (cDALIConstants.HasAdditionalData(polling_command_number))
            {
                // Check for extra-data existence (required)
                if (polling_additional_data == null)
                {
                    return false;
                }
            }

            if (polling_additional_data != null)
            {
                polling_ff_data = (byte)polling_additional_data;
            }

            if (!cDALIConstants.HasFixedAddress(polling_command_number))
            {
                if (polling_address_type != eAddressType.BROADCAST)
                {
                    // Check for extra-data existence (required)
                    if (polling_address_info == null)
                    {
                        return false;
                    }
                }
                else
                {
                    polling_address_info = 0;
                }

                polling_address_data = cDALIConstants.GetDaliAddress(polling_address_type, (byte)polling_address_info);
            }

            ushort polling_frame = cDALIConstants.GetForwardFrame(polling_command_number, polling_address_data, polling_ff_data);

            return this.SendForwardFrameListAsTimeMeasure(start_frames, start_min_idle_times, start_min_timeouts,
                wait_before_polling_in_us, polling_frame, polling_loops, polling_delay, ref result,
                ref num_forward_frames, ref num_start_forward_frames);
        }

        /// <summary>
        /// Sends a list of start frames followed by a repeated polling frame (time measurement). This call directly operates with the low-level interface.
        /// </summary>
        /// <param name="start_frames">Start frames to send (1 to 15).</param>
        /// <param name="start_min_idle_times">Idle times (in microseconds) after each start frame (null: default).</param>
        /// <param name="start_min_timeouts">Wait times (in microseconds) for each start frame (null: default).</param>
        /// <param name="wait_before_polling_in_us">Minimum wait time between the last start frame and the polling in microseconds.</param>
        /// <param name="polling_frame">DALI polling frame.</param>
        /// <param name="polling_loops">Number of polling transmissions (>= 1).</param>
        /// <param name="polling_delay">Wait time between the polling transmissions in microseconds.</param>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <param name="num_forward_frames">Passes the transmitted number of forward frames back via this variable (counting).</param>
        /// <param name="num_start_forward_frames">Passes the transmitted number of start forward frames back via this variable (counting).</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool SendForwardFrameListAsTimeMeasure(List<ushort> start_frames, List<ushort?> start_min_idle_times,
            List<uint?> start_min_timeouts, uint wait_before_polling_in_us, ushort polling_frame, ushort polling_loops,
            uint polling_delay, ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            // Wait time (before sending a DALI FF): 22ms
            uint send_wait = Convert.ToUInt16(cNumbers.Round(21999.999999999996));

            // Minimum difference time between FF-pairs: about 12ms = wait for a reply
            ushort ff_ff_idle_time = Convert.ToUInt16(cNumbers.Round(11916.666666666666));

            // Check args
            if (this.m_com_handler != null && start_frames != null &&
                start_min_idle_times != null && start_min_timeouts != null)
            {
                // Check list length (one buffer element is left for the polling frame)
                if (start_frames.Count > (FRAME_BUFFER_LENGTH - 1) || start_frames.Count < 1)
                {
                    return false;
                }

                int old_num_frames = num_forward_frames;
                int old_num_start_frames = num_start_forward_frames;

                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {
                    bool first_frame = true;

                    // Loop the start frames
                    for (int i = 0; i < start_frames.Count; i++)
                    {
                        byte forward_frame_high = Convert.ToByte(((start_frames[i] & 0xFF00) >> 8) & 0xFF);
                        byte forward_frame_low = Convert.ToByte((start_frames[i] & 0xFF) & 0xFF);

                        // Default idle timing be between each frame-pair
                        int backward_delta_timeout = ff_ff_idle_time;

                        if (i < start_min_idle_times.Count)
                        {
                            if (start_min_idle_times[i] != null)
                            {
                                backward_delta_timeout = (int)start_min_idle_times[i];
                            }
                        }

                        cNumbers.Clip(ref backward_delta_timeout, 32767, 0);

                        backward_delta_timeout += Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                            Convert.ToDouble(m_te_high), true)));

                        cNumbers.Clip(ref backward_delta_timeout, 32767, 0);

                        // Default wait timing (if not customized)
                        uint timeout_wait = send_wait;

                        if (i < start_min_timeouts.Count)
                        {
                            if (start_min_timeouts[i] != null)
                            {
                                timeout_wait = (uint)start_min_timeouts[i];
                            }
                        }

                        // Last start frame: Wait at least the given time before polling
                        if (i == (start_frames.Count - 1) && wait_before_polling_in_us > timeout_wait)
                        {
                            timeout_wait = wait_before_polling_in_us;
                        }

                        cNumbers.Clip(ref timeout_wait, uint.MaxValue, 0);

                        handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                            this.m_app_id, first_frame, false, forward_frame_high, forward_frame_low,
                            m_te_high, m_te_low, m_rise_time, m_fall_time,
                            Convert.ToUInt16(backward_delta_timeout), timeout_wait, 1, ref result);

                        first_frame = false;

                        num_forward_frames += 1;
                        num_start_forward_frames += 1;
                    }

                    // Polling frame
                    byte polling_frame_high = Convert.ToByte(((polling_frame & 0xFF00) >> 8) & 0xFF);
                    byte polling_frame_low = Convert.ToByte((polling_frame & 0xFF) & 0xFF);

                    int polling_delay_time = ff_ff_idle_time;
                    cNumbers.Clip(ref polling_delay_time, 32767, 0);
                    polling_delay_time +=
                        Convert.ToInt32(cNumbers.Round(cDALITimings.GetStopbitIdle(1,
                        Convert.ToDouble(m_te_high), true)));
                    cNumbers.Clip(ref polling_delay_time, 32767, 0);

                    // Use at least the default wait time between the polling frames
                    if (polling_delay < send_wait)
                    {
                        polling_delay = send_wait;
                    }

                    cNumbers.Clip(ref polling_delay, uint.MaxValue, 0);

                    handling_result &= this.m_com_handler.m_dali_interface.AddDALIForwardFrame(
                        this.m_app_id, first_frame, true, polling_frame_high, polling_frame_low,
                        m_te_high, m_te_low, m_rise_time, m_fall_time, Convert.ToUInt16(polling_delay_time),
                        polling_delay, polling_loops, ref result);

                    num_forward_frames += polling_loops;
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }

                // Restore values
                num_forward_frames = old_num_frames;
                num_start_forward_frames = old_num_start_frames;
            }

            return false;
        }

        /// <summary>
        /// Aborts a simulation loop for a specific happening which is endless.
        /// </summary>
        /// <param name="result">Session handling result: Translated in active process and returned as a reniewed object with any call.</param>
        /// <returns>True: Sending process is triggered and completed (not the DALI event).</returns>
        public bool AbortLoop(ref cSessionResult result)
        {
            if (this.m_com_handler != null)
            {
                bool handling_result = true;
                bool skip_session_config = false;

                // Skip session configurations: Session is already open
                if (result != null)
                {
                    if (result.GetResult() == eSessionResult.OPENED)
                    {
                        skip_session_config = true;
                    }
                }

                // Session-opening
                if (!skip_session_config)
                {
                    handling_result &= this.OpenSession(ref result);
                }

                if (handling_result)
                {                   
                    // Abort current transmission
                    handling_result &= this.m_com_handler.m_probit_interface.StopCurrentSessionTransmission(
                        this.m_app_id, ref result);
                                       
                    // Clear the queue
                    handling_result &= this.m_com_handler.m_probit_interface.ClearSessionBufferAndSessionPipe(
                        this.m_app_id, ref result);
                }

                // Session-closing / -starting (then return)?
                if (handling_result && result != null)
                {
                    // Send request and skip session start                    
                    if (skip_session_config)
                    {
                        return true;
                    }
                    else
                    {
                        // Send request and start all prepared sessions 
                        if (this.StartSession(ref result))
                        {
                            return true;
                        }
                    }
                }              
            }

            return false;
        }

        #endregion

        #region Session helper methods

        /// <summary>
        /// Starts the opening session process with exactly one transaction via the ProBit-Protocol.
        /// </summary>
        /// <param name="result">Collection of several return values (session result, ...)</param>
        /// <returns>True: Session queued.</returns>
        public bool OpenSession(ref cSessionResult result)
        {
            if (this.m_com_handler != null)
            {
                return this.m_com_handler.OpenNewApplicationSession(this.m_app_id,
                    this.m_default_session_retries, ref result);
            }

            return false;
        }

        /// <summary>
        /// Starts the session via the ProBit protocol.
        /// </summary>
        /// <param name="result">Collection of several return values (session result, ...)</param>
        /// <returns>True: Session started.</returns>
        public bool StartSession(ref cSessionResult result)
        {
            // Start session process
            return this.m_com_handler != null && result != null && result.GetResult() == eSessionResult.OPENED &&
                this.m_com_handler.StartApplicationSession(this.m_app_id, this.m_default_session_priority);
        }

        #endregion
    }
}
