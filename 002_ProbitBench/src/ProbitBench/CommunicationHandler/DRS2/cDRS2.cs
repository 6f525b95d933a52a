/*
 * Turns DALI bus events from a cCommunicationHandler into verdicts about forward frames and their
 * answers, and builds transmissions through the Probit framework. DaliEventCallback only queues
 * each event array. A background thread drains that queue, passes each event to MonitorFrame for
 * the sniffer monitor and bus record, then to AnalyseFrame2, a two-state machine that pushes an
 * sDRSResult into every queue added with AddDRSQueue. The send and build methods share one
 * pattern: open an application session unless the passed result already reports OPENED, fill its
 * buffer, and start the session only when this call opened it. Bit timings are static fields
 * shared by every instance.
 */
using InterfacesGears;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.ProbitFramework;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.DALI.Timings;
using ProbitConstants.DALI.Timings2;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.Delegates;
using SupportLibrary.Numbers;
using SupportLibrary.Threading;
using SupportLibrary.Time;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ProbitBench.CommunicationHandler.DRS2
{
    /// <summary>
    /// Owns the event queue, the analyser thread and its state, the sniffer and bus-record buffers,
    /// and the list of result subscribers. Call Init first: it resets everything through Uninit,
    /// registers DaliEventCallback and starts the thread. GoOffline and GoOnline then stop and
    /// restart only the thread and empty the subscribers' queues.
    /// </summary>
    internal class cDRS2
    {
        #region constants
        /// <summary>
        /// Milliseconds the receive thread sleeps after every pass, whether or not an event was
        /// handled. Each pass takes at most one event, so a backlog drains one event per pass plus
        /// processing time.
        /// </summary>
        private const int DEFAULT_RECEIVE_WAIT = 1;
        /// <summary>
        /// Milliseconds StopTransceive waits for the receive thread to leave its loop. After that
        /// the reference is dropped and the thread is not waited on any longer.
        /// </summary>
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;
        private const ThreadPriority RECEIVE_PRIORITY = ThreadPriority.AboveNormal;
        /// <summary>
        /// Timing limits in AnalyseFrame2 are shifted by this margin before they are compared. For
        /// example, the backward-frame idle window is tested against its minimum minus 0.1 and its
        /// maximum plus 0.1.
        /// </summary>
        private const double EXTRA_SECURE_VARIATION = 0.1;
        /// <summary>
        /// Largest frame count that SendForwardFrameList and SendForwardFrameList2 accept in one
        /// call. With more frames, or none, they return false before any session call.
        /// </summary>
        private const int PIPE_BUFFER_LENGTH = 32;
        #endregion

        #region private sub classes
        /// <summary>
        /// Frame filter that stores an eDRSFilterAction next to the bit count, timing mode and
        /// content patterns handled by cFrameFilter. SetDefaultFilters builds its lists from this
        /// class.
        /// </summary>
        internal class cDRSFrameFilter : cFrameFilter
        {
            #region members
            /// <summary>
            /// Action given to the constructor. It is the only state this subclass adds to
            /// cFrameFilter.
            /// </summary>
            private eDRSFilterAction m_filter_action;
            #endregion

            #region constructors
            /// <summary>
            /// Takes ready-made content filters. SetDefaultFilters passes a typed null array here
            /// together with match_on_empty_content_filter set to true.
            /// </summary>
            public cDRSFrameFilter(eDRSFilterAction filter_action, int number_frame_bits, eBitTimingMode? bit_timing_mode, bool match_on_empty_content_filter, params cContentFilter[] content_filter_list) : 
                base(number_frame_bits, bit_timing_mode, match_on_empty_content_filter, content_filter_list)
            {
                // Set after the base constructor has run, so cFrameFilter's setup never sees this
                // value.
                this.m_filter_action = filter_action;
            }
            /// <summary>
            /// Same as the other constructor, but the content values are passed unchanged to the
            /// base constructor that takes raw ulong values.
            /// </summary>
            public cDRSFrameFilter(eDRSFilterAction filter_action, int number_frame_bits, eBitTimingMode? bit_timing_mode, bool match_on_empty_content_filter, params ulong[] content_filter_values) : 
                base(number_frame_bits, bit_timing_mode, match_on_empty_content_filter, content_filter_values)
            {
                this.m_filter_action = filter_action;
            }
            #endregion

            #region enums
            /// <summary>
            /// Reactions a cDRSFrameFilter can carry. SetDefaultFilters uses PASS for the any-size
            /// entry and for 16 and 24 bits, IGNORE for 24-bit frames that match its pattern, and
            /// IGNORE_CATCH for every other size from 0 to 32.
            /// </summary>
            public enum eDRSFilterAction
            {
                PASS,
                IGNORE,
                IGNORE_CATCH
            }
            #endregion
        }

        /// <summary>
        /// The two states of AnalyseFrame2: no candidate first frame, or a first frame stored in
        /// cDRSAnalyseHelper and waiting for what follows it. IsReceiving reports true in the
        /// second state.
        /// </summary>
        private enum eAnalyseState
        {
            WAIT_FOR_FIRST_FRAME,
            WAIT_FOR_SECOND_FRAME
        }

        /// <summary>
        /// Working memory of AnalyseFrame2, created fresh by each receive thread. It holds the
        /// queued event array of the first frame, the event held after it, a flag for a seen
        /// bit-time violation, and the time of the current pass. Every query reads the cTimeElement
        /// at index 1 of a stored array.
        /// </summary>
        private class cDRSAnalyseHelper
        {
            #region members
            /// <summary>
            /// Event array that started the current exchange. When it is null, every first-frame
            /// query below answers false, 0, or the raw current time.
            /// </summary>
            public object[] m_first_frame;
            /// <summary>
            /// Event held after the first frame. Its tag drives HasSecondFrameBegun, and
            /// AnalyseFrame2 only ever stores events whose tag is one of the seven frame-end tags
            /// listed there.
            /// </summary>
            public object[] m_second_frame;
            /// <summary>
            /// Raised in AnalyseFrame2 once a second event is held. Read by
            /// HasSecondFrameBitTimeViolation and cleared by both ResetFrames overloads.
            /// </summary>
            public bool m_bit_time_violation_of_second_frame_seen;

            /// <summary>
            /// Snapshot from the com handler, refreshed by UpdateCurrentTime on each receive pass;
            /// GetFirstFrameEventDelta measures against it. It stays 0 when there is no handler.
            /// </summary>
            private ulong m_current_timestamp;

            /// <summary>
            /// Used only by UpdateCurrentTime to read timestamps.
            /// </summary>
            private cCommunicationHandler m_com_handler;
            #endregion

            #region constructors
            /// <summary>
            /// Starts with no frames. A null handler is accepted; it only means the stored time
            /// never advances.
            /// </summary>
            public cDRSAnalyseHelper(cCommunicationHandler com_handler)
            {
                this.m_com_handler = com_handler;
                this.ResetFrames();
            }
            #endregion

            #region public methods
            /// <summary>
            /// The receive thread calls this once per pass, inside the same queue lock as the
            /// dequeue, so the time is read just after the event of that pass was taken out.
            /// </summary>
            public void UpdateCurrentTime()
            {
                if(this.m_com_handler != null)
                {
                    // Overwrites the snapshot. Nothing is accumulated, so the timeout in
                    // AnalyseFrame2 always compares against the latest pass.
                    this.m_current_timestamp = this.m_com_handler.GetCurrentTimestamp();
                }
            }

            /// <summary>
            /// Drops both frames and the violation flag. AnalyseFrame2 calls it after verdicts that
            /// close an exchange and for every event that is not one of the frame-end tags.
            /// </summary>
            public void ResetFrames()
            {
                this.m_first_frame = null;
                this.m_second_frame = null;
                this.m_bit_time_violation_of_second_frame_seen = false;
            }

            /// <summary>
            /// Starts a new exchange with the given event as first frame. It is used when a first
            /// frame qualifies, and when a break-through 8-bit frame or a 16- to 32-bit frame takes
            /// the place of the old first frame.
            /// </summary>
            public void ResetFrames(object[] first_frame)
            {
                this.m_first_frame = first_frame;
                this.m_second_frame = null;
                this.m_bit_time_violation_of_second_frame_seen = false;
            }

            /// <summary>
            /// Time from the first frame's event time to the last UpdateCurrentTime snapshot.
            /// Example: event time 1000 and current time 2500 give 1500. With no first frame, or an
            /// event time that can't be read, the raw current timestamp is returned instead.
            /// </summary>
            public ulong GetFirstFrameEventDelta()
            {
                if(this.m_first_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_first_frame[1];
                    ulong begin_timestamp = 0;

                    if(cDALIFrameInfo.GetFrameEventTime(time_element, out begin_timestamp))
                    {
                        return this.m_current_timestamp - begin_timestamp;
                    }
                }
                return this.m_current_timestamp;
            }

            /// <summary>
            /// True when cDALIFrameInfo reports the first frame's element as a frame. This value
            /// selects the Ed1 idle limits used for 16- to 32-bit second frames.
            /// </summary>
            public bool IsFirstFrameAFrame()
            {
                if(this.m_first_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_first_frame[1];
                    return cDALIFrameInfo.IsAnyFrame(time_element);
                }
                return false;
            }

            /// <summary>
            /// Used instead of IsFirstFrameFF only in the two idle-tag verdicts, and only when
            /// edition2_mode is set.
            /// </summary>
            public bool IsFirstFrameFForFF24orFF32()
            {
                if (this.m_first_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_first_frame[1];
                    return cDALIFrameInfo.IsFForFF24orFF32(time_element);
                }
                return false;
            }

            /// <summary>
            /// Chooses between the paired outcomes, CORRECT or INVALID and CONFIRMED or MISSING, in
            /// every verdict given after a second event began, in both editions. It also decides
            /// the edition 1 idle-tag verdicts.
            /// </summary>
            public bool IsFirstFrameFF()
            {
                if(this.m_first_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_first_frame[1];
                    return cDALIFrameInfo.IsFF(time_element);
                }
                return false;
            }

            /// <summary>
            /// Raw value from the frame-value parameter of the first frame's element, or 0 with no
            /// first frame. AnalyseFrame2 masks it with 0xE0 and passes it to the Ed1 idle limits.
            /// </summary>
            public uint GetFirstFrameValue()
            {
                if(this.m_first_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_first_frame[1];
                    uint frame_value = 0;
                    // A failed read leaves frame_value at 0, so a missing value behaves like a
                    // zero frame in the masks.
                    time_element.GetData<uint>(cTimeElement.m_params_frame_value, ref frame_value);
                    return frame_value;
                }
                return 0;
            }

            /// <summary>
            /// True when an event is held after the first frame and its tag is one of the seven
            /// frame-end tags AnalyseFrame2 treats as checkable. While this is false, only two idle
            /// tags close the exchange; once true, the next frame-end event is judged as the
            /// answer.
            /// </summary>
            public bool HasSecondFrameBegun()
            {
                if(this.m_second_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_second_frame[1];
                    eDALIEventTag tag = (eDALIEventTag)time_element.GetTag();

                    if (tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK || tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                        tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK || tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                        tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E || tag == eDALIEventTag.IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED || tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Same tag test as HasSecondFrameBegun, but true only when the bit-time violation flag
            /// is also set.
            /// </summary>
            public bool HasSecondFrameBitTimeViolation()
            {
                if (this.m_second_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_second_frame[1];
                    eDALIEventTag tag = (eDALIEventTag)time_element.GetTag();

                    if (this.m_bit_time_violation_of_second_frame_seen)
                    {
                        if (tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK || tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                            tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK || tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                            tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E || tag == eDALIEventTag.IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED || tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Like HasSecondFrameBegun, except that IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED is not in
            /// the list. A held bus-occupied idle therefore counts as begun but not as ended.
            /// </summary>
            public bool HasSecondFrameEnded()
            {
                if (this.m_second_frame != null)
                {
                    cTimeElement time_element = (cTimeElement)this.m_second_frame[1];
                    eDALIEventTag tag = (eDALIEventTag)time_element.GetTag();

                    if (tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK || tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                        tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK || tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                        tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E || tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                    {
                        return true;
                    }
                }
                return false;
            }
            #endregion
        }
        #endregion

        #region members
        /// <summary>
        /// Source of bus events and timestamps, and the target of session calls. Every method here
        /// that uses it returns false or skips its work when it is null.
        /// </summary>
        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// FRAMES stream that DRSEventCallback writes DRS log entries to. It is fetched in Init and
        /// set to null in Uninit.
        /// </summary>
        private cTimeStream m_framestream;
        private cTimeStream m_timestream;
        /// <summary>
        /// Hand-off between DaliEventCallback, which enqueues on the handler's thread, and the
        /// receive thread, which dequeues one array per pass. Every access locks this queue object.
        /// </summary>
        private Queue<object[]> m_dali_queue;
        /// <summary>
        /// Optional delegate that DaliEventCallback calls with each event array after queueing it.
        /// </summary>
        private dVoidMethodObjectArray m_dali_passthrough_callback;
        /// <summary>
        /// The single analyser thread. It is null when stopped, which is how StartTransceive knows
        /// to create a new one.
        /// </summary>
        private Thread m_drs_receive_thread;
        /// <summary>
        /// Loop condition of the receive thread. It is volatile so the thread sees StopTransceive
        /// clearing it without taking a lock.
        /// </summary>
        private volatile bool m_drs_receive_thread_active;
        /// <summary>
        /// Written by DRSReceiveThread and AnalyseFrame2 on the receive thread, and read by
        /// IsReceiving.
        /// </summary>
        private eAnalyseState m_state;
        /// <summary>
        /// Passed to AnalyseFrame2 on every pass. Init resets it to false.
        /// </summary>
        private bool m_multi_master_transmitter_mode;

        /// <summary>
        /// Bit timings used by every instance for each frame added to a session buffer. m_te_high
        /// also sets the stop-bit idle added to forward-frame idle times. Change them through
        /// SetTransmittingParameters so that the change hook runs.
        /// </summary>
        private static ushort m_te_high = 417;
        private static ushort m_te_low = 417;
        private static byte m_rise_time = 50;
        private static byte m_fall_time = 50;
        /// <summary>
        /// Static hook called after SetTransmittingParameters is given at least one value. Null
        /// means no notification.
        /// </summary>
        private static dVoidMethod m_parameters_change_callback = null;

        /// <summary>
        /// Filter lists filled by SetDefaultFilters. The first list starts with one any-size PASS
        /// entry followed by per-size entries; the second list is only emptied.
        /// </summary>
        private List<cDRSFrameFilter> m_first_frame_filter_check = new List<cDRSFrameFilter>();
        private List<cDRSFrameFilter> m_second_frame_filter_check = new List<cDRSFrameFilter>();

        /// <summary>
        /// Subscribers to verdicts: DRSEventCallback enqueues each sDRSResult into every queue
        /// here. Init and Uninit clear the list, so queues must be added again after each Init.
        /// </summary>
        private List<Queue<sDRSResult>> m_drs_result_queues = new List<Queue<sDRSResult>>();

        /// <summary>
        /// Switch for the sniffer branch of MonitorFrame. It is read and written only under the
        /// lock of the sniffer queue.
        /// </summary>
        private bool m_sniffer_monitor_on;
        /// <summary>
        /// Frames captured while the sniffer monitor is on. They are drained by
        /// GetNextSnifferMonitorElement or GetAllSnifferMonitorElements.
        /// </summary>
        private Queue<cDALISnifferMonitorData> m_sniffer_monitor_queue = new Queue<cDALISnifferMonitorData>();

        /// <summary>
        /// Switch for the bus-record branch of MonitorFrame, guarded by the lock on
        /// m_ed2_recording.
        /// </summary>
        private bool m_ed2_recording_on;
        /// <summary>
        /// Recorded frames and bus-state entries in arrival order. GetCurrentBusRecord copies a
        /// time window of it.
        /// </summary>
        private List<InterfacesEd2.cBusRecordEntry> m_ed2_recording = new List<InterfacesEd2.cBusRecordEntry>();
        /// <summary>
        /// Start of the window in GetCurrentBusRecord. Null means the first kept frame has not been
        /// reached yet; the lifted comparisons then exclude every entry.
        /// </summary>
        private ulong? m_ed2_recording_start_timestamp = 0;
        /// <summary>
        /// Set when StopBusRecording keeps the data. StartBusRecording resets it to null, so a
        /// running record has no upper bound.
        /// </summary>
        private ulong? m_ed2_recording_stop_timestamp = 0;
        /// <summary>
        /// Frames still to skip before entries are kept. MonitorFrame counts it down once per
        /// qualifying frame and sets the start timestamp when it reaches zero.
        /// </summary>
        private uint m_num_frames_skip_before_ed2_record;
        #endregion

        #region constructors
        /// <summary>
        /// Only stores the handler and creates the event queue. Nothing is registered or started
        /// until Init.
        /// </summary>
        public cDRS2(cCommunicationHandler com_handler)
        {
            this.m_com_handler = com_handler;
            this.m_dali_queue = new Queue<object[]>();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Restarts cleanly. Uninit first stops any old thread and deregisters; then the callback
        /// is registered for all PROBIT_DALI_FRAME_RECEIVE events, both streams are fetched,
        /// subscribers and the multi-master flag are reset, and the thread starts. Without a
        /// handler it returns false and nothing is started.
        /// </summary>
        public bool Init()
        {
            this.Uninit();

            if (this.m_com_handler != null)
            {
                //Register at com handler
                this.m_com_handler.AddApplication((byte)cApplicationInfo.eAppType.SINGLE_APPLICATION, new cApplicationInfo.sAppCallback[]
                { new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE, eCallbackMode.ALL, DaliEventCallback)});
                // Fetched after registering, so DRS log entries have a target as soon as the
                // thread produces verdicts.
                this.m_framestream = this.m_com_handler.m_timestream_handler.GetStream((int)ePBStreamType.FRAMES);
                this.m_timestream = this.m_com_handler.m_timestream_handler.GetStream((int)ePBStreamType.GENERAL);

                // Clearing here drops any subscriber added before Init.
                this.m_drs_result_queues.Clear();
                this.m_multi_master_transmitter_mode = false;

                //Start transceive thread
                this.StartTransceive();

                return true;
            }
            else
            {
                this.m_framestream = null;
            }
            return false;
        }

        /// <summary>
        /// Stops the thread before deregistering and before the streams are set to null. It then
        /// empties the event queue and drops all subscribers. It returns true even without a
        /// handler.
        /// </summary>
        public bool Uninit()
        {
            //Stop transceive thread
            this.StopTransceive();

            //Deregister at com handler
            if (this.m_com_handler != null)
            {
                this.m_com_handler.RemoveApplication((byte)cApplicationInfo.eAppType.SINGLE_APPLICATION);
                this.m_framestream = null;
                this.m_timestream = null;
            }

            //Clear if not both access possible anymore
            lock (this.m_dali_queue)
            {
                // Cleared again here even though StopTransceive already emptied it, so events that
                // arrived in between are dropped too.
                this.m_dali_queue.Clear();
            }
            this.m_drs_result_queues.Clear();

            return true;
        }

        /// <summary>
        /// Empties every subscriber's queue under that queue's own lock, so no verdict from before
        /// going online is read. It then starts the thread if none is running.
        /// </summary>
        public bool GoOnline()
        {
            //Clear all queues
            foreach (var queue in this.m_drs_result_queues)
            {
                lock (queue)
                {
                    queue.Clear();
                }
            }

            //Start transceive thread
            this.StartTransceive();

            return true;
        }

        /// <summary>
        /// Stops the thread first so no new verdicts arrive, then empties every subscriber queue.
        /// The subscribers stay registered for the next GoOnline.
        /// </summary>
        public bool GoOffline()
        {
            //Stop transceive thread
            this.StopTransceive();

            //Clear all queues
            foreach (var queue in this.m_drs_result_queues)
            {
                lock (queue)
                {
                    queue.Clear();
                }
            }
            return true;
        }

        /// <summary>
        /// Registers a queue for every later verdict. Null is ignored; a queue added twice receives
        /// each verdict twice.
        /// </summary>
        public void AddDRSQueue(Queue<sDRSResult> queue)
        {
            if(queue != null)
            {
                lock (this.m_drs_result_queues)
                {
                    this.m_drs_result_queues.Add(queue);
                }
            }
        }

        /// <summary>
        /// List.Remove drops only the first match, so a queue added twice must be removed twice.
        /// </summary>
        public void RemoveDRSQueue(Queue<sDRSResult> queue)
        {
            if (queue != null)
            {
                lock (this.m_drs_result_queues)
                {
                    this.m_drs_result_queues.Remove(queue);
                }
            }
        }

        /// <summary>
        /// Read by the receive thread on its next pass.
        /// </summary>
        public void SetMultiMasterTransmitterMode(bool enable_multi_master_transmitter_mode)
        {
            this.m_multi_master_transmitter_mode = enable_multi_master_transmitter_mode;
        }

        /// <summary>
        /// A null argument keeps the current value, so a single field can be changed alone. The
        /// hook runs once, after all four assignments, whenever at least one argument had a value,
        /// even if that value equals the old one.
        /// </summary>
        public static void SetTransmittingParameters(ushort? te_high, ushort? te_low, byte? rise_time, byte? fall_time)
        {
            if (te_high.HasValue)
            {
                cDRS2.m_te_high = te_high.Value;
            }
            if (te_low.HasValue)
            {
                cDRS2.m_te_low = te_low.Value;
            }
            if (rise_time.HasValue)
            {
                cDRS2.m_rise_time = rise_time.Value;
            }
            if (fall_time.HasValue)
            {
                cDRS2.m_fall_time = fall_time.Value;
            }
            if(cDRS2.m_parameters_change_callback != null)
            {
                if(te_high.HasValue || te_low.HasValue || rise_time.HasValue || fall_time.HasValue)
                {
                    cDRS2.m_parameters_change_callback();
                }
            }
        }

        /// <summary>
        /// Seeds four timing values and three voltage values with 0, lets cGlobalProbit overwrite
        /// them by reference, and passes only the four timings on.
        /// </summary>
        public static void SetDefaultTransmittingParameters()
        {
            ushort? te_high = 0;
            ushort? te_low = 0;
            byte? rise_tim = 0;
            byte? fall_time = 0;

            double? vb_rms_target_voltage = 0;
            double? tolerance_target_voltage = 0;
            double? r_source = 0;

            // The seeds are non-null, so a timing left untouched by the lookup is applied as 0
            // rather than kept.
            cGlobalProbit.GetDefaultLabTransmissionParameters(ref te_high, ref te_low, ref rise_tim, ref fall_time, ref vb_rms_target_voltage, ref tolerance_target_voltage, ref r_source);

            cDRS2.SetTransmittingParameters(te_high, te_low, rise_tim, fall_time);
        }

        /// <summary>
        /// Copies the shared static values; the ref parameters are used as outputs only.
        /// </summary>
        public static void GetTransmittingParameters(ref ushort te_high, ref ushort te_low, ref byte rise_time, ref byte fall_time)
        {
            te_high = cDRS2.m_te_high;
            te_low = cDRS2.m_te_low;
            rise_time = cDRS2.m_rise_time;
            fall_time = cDRS2.m_fall_time;
        }

        /// <summary>
        /// Replaces any earlier hook. Passing null stops notifications.
        /// </summary>
        public static void SetTransmittingParametersChangeCallback(dVoidMethod parameters_change_callback)
        {
            cDRS2.m_parameters_change_callback = parameters_change_callback;
        }

        /// <summary>
        /// Clears old entries and turns capture on in one locked step, so no frame from an earlier
        /// run is returned afterwards.
        /// </summary>
        public void StartSnifferMonitor()
        {
            if (this.m_sniffer_monitor_queue != null && this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    this.m_sniffer_monitor_queue.Clear();
                    this.m_sniffer_monitor_on = true;
                }
            }
        }

        /// <summary>
        /// Only turns capture off. Frames already queued stay readable.
        /// </summary>
        public void StopSnifferMonitor()
        {
            if (this.m_sniffer_monitor_queue != null && this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    this.m_sniffer_monitor_on = false;
                }
            }
        }

        /// <summary>
        /// Returns the oldest captured frame, or null when none is waiting. It works the same
        /// whether capture is on or off.
        /// </summary>
        public cDALISnifferMonitorData GetNextSnifferMonitorElement()
        {
            cDALISnifferMonitorData next_element = null;

            if (this.m_sniffer_monitor_queue != null && this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    if (this.m_sniffer_monitor_queue.Count > 0)
                    {
                        next_element = this.m_sniffer_monitor_queue.Dequeue();
                    }
                }
            }
            return next_element;
        }

        /// <summary>
        /// Drains every waiting frame in capture order inside one lock, so no frame is split
        /// between calls. With stop set, capture is switched off in the same lock, so the returned
        /// list is the final set.
        /// </summary>
        public List<cDALISnifferMonitorData> GetAllSnifferMonitorElements(bool stop)
        {
            List<cDALISnifferMonitorData> all_elements = new List<cDALISnifferMonitorData>();

            if (this.m_sniffer_monitor_queue != null && this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    if (stop)
                    {
                        this.m_sniffer_monitor_on = false;
                    }
                    while (this.m_sniffer_monitor_queue.Count > 0)
                    {
                        all_elements.Add(this.m_sniffer_monitor_queue.Dequeue());
                    }
                }
            }
            return all_elements;
        }

        /// <summary>
        /// Opens a recording under the record lock. With clear, old entries and the start are
        /// dropped; without it, entries and an existing start are kept and new frames are appended.
        /// The stop is reset so the record has no upper bound. With no frames to skip and no start
        /// yet, the start is taken now; otherwise MonitorFrame sets it when the skip count reaches
        /// zero.
        /// </summary>
        public void StartBusRecording(bool clear, uint num_frames_skip_before_record)
        {
            if (this.m_com_handler != null && this.m_ed2_recording != null)
            {
                lock (this.m_ed2_recording)
                {
                    if (clear)
                    {
                        this.m_ed2_recording.Clear();
                        this.m_ed2_recording_start_timestamp = null;
                    }
                    this.m_ed2_recording_stop_timestamp = null;

                    this.m_num_frames_skip_before_ed2_record = num_frames_skip_before_record;
                    // A start kept from an earlier run is not moved, even when no frames are to be
                    // skipped.
                    if(this.m_num_frames_skip_before_ed2_record == 0 && !this.m_ed2_recording_start_timestamp.HasValue)
                    {
                        this.m_ed2_recording_start_timestamp = this.m_com_handler.GetCurrentTimestamp();
                    }

                    this.m_ed2_recording_on = true;
                }
            }
        }

        /// <summary>
        /// With clear, everything is discarded. Otherwise the entries stay and the current time
        /// becomes the stop bound that GetCurrentBusRecord uses when no time limit is given.
        /// </summary>
        public void StopBusRecording(bool clear)
        {
            if (this.m_com_handler != null && this.m_ed2_recording != null)
            {
                lock (this.m_ed2_recording)
                {
                    this.m_ed2_recording_on = false;
                    if (clear)
                    {
                        this.m_ed2_recording_start_timestamp = null;
                        this.m_ed2_recording_stop_timestamp = null;
                        this.m_ed2_recording.Clear();
                    }
                    else
                    {
                        this.m_ed2_recording_stop_timestamp = this.m_com_handler.GetCurrentTimestamp();
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds a separate result object under the record lock. The window starts at the record
        /// start. It ends at the stored stop, or at start plus time_limit_in_us when a limit is
        /// given: start 5000 with limit 300 gives 5300. A null end means no upper bound.
        /// </summary>
        public InterfacesEd2.cBusRecord GetCurrentBusRecord(ulong? time_limit_in_us)
        {
            InterfacesEd2.cBusRecord copy = new InterfacesEd2.cBusRecord();

            if (this.m_ed2_recording != null)
            {
                lock (this.m_ed2_recording)
                {
                    copy.record_start_timestamp = this.m_ed2_recording_start_timestamp;

                    if (!time_limit_in_us.HasValue)
                    {
                        copy.record_stop_timestamp = this.m_ed2_recording_stop_timestamp;
                    }
                    else
                    {
                        // A time limit replaces the stored stop entirely, even when the recording
                        // was already stopped earlier.
                        copy.record_stop_timestamp = this.m_ed2_recording_start_timestamp.HasValue ? this.m_ed2_recording_start_timestamp.Value + time_limit_in_us.Value : (ulong?)null;
                    }

                    for (int i = 0; i < this.m_ed2_recording.Count; i++)
                    {
                        // Frames are tested by first edge against the start and by event time
                        // against the end, so a frame that began before the start is left out even
                        // if it ended inside the window. Other entries are tested by event time
                        // alone.
                        if (this.m_ed2_recording[i].m_entry_type == InterfacesEd2.cBusRecordEntry.eBusRecordEntryType.FRAME)
                        {
                            if (copy.record_start_timestamp <= this.m_ed2_recording[i].m_first_edge_timestamp &&
                                (this.m_ed2_recording[i].m_event_time_timestamp <= copy.record_stop_timestamp || !copy.record_stop_timestamp.HasValue))
                            {
                                copy.m_entries.Add(this.m_ed2_recording[i].GetCopy());
                            }
                        }
                        else
                        {
                            if (copy.record_start_timestamp <= this.m_ed2_recording[i].m_event_time_timestamp &&
                                (this.m_ed2_recording[i].m_event_time_timestamp <= copy.record_stop_timestamp || !copy.record_stop_timestamp.HasValue))
                            {
                                copy.m_entries.Add(this.m_ed2_recording[i].GetCopy());
                            }
                        }
                    }
                }
            }
            return copy;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Rebuilds the first-frame filters: an any-size PASS entry, then one group per bit count
        /// from 0 to 32. Size 16 gets PASS. Size 24 gets an IGNORE entry for a 24-position pattern
        /// whose first position is 1, placed before a PASS entry. Every other size gets
        /// IGNORE_CATCH. That makes 35 entries in all, and the second list is emptied.
        /// </summary>
        private void SetDefaultFilters()
        {
            this.m_first_frame_filter_check.Clear();
            // The cast picks the cContentFilter[] overload. A bare null would fit both the
            // cContentFilter[] and ulong[] params parameters and would not compile.
            this.m_first_frame_filter_check.Add(new cDRSFrameFilter(cDRSFrameFilter.eDRSFilterAction.PASS, -1, null, true, (cFrameFilter.cContentFilter[])null));

            for (int number_frame_bits = 0; number_frame_bits <= 32; number_frame_bits++)
            {
                if (number_frame_bits == 16)
                {
                    this.m_first_frame_filter_check.Add(new cDRSFrameFilter(cDRSFrameFilter.eDRSFilterAction.PASS, number_frame_bits, null, true, (cFrameFilter.cContentFilter[])null));
                }
                else if (number_frame_bits == 24)
                {
                    this.m_first_frame_filter_check.Add(new cDRSFrameFilter(cDRSFrameFilter.eDRSFilterAction.IGNORE, number_frame_bits, null, false, new cFrameFilter.cContentFilter("1XXXXXXX XXXXXXXX XXXXXXXX")));
                    this.m_first_frame_filter_check.Add(new cDRSFrameFilter(cDRSFrameFilter.eDRSFilterAction.PASS, number_frame_bits, null, true, (cFrameFilter.cContentFilter[])null));
                }
                else
                {
                    this.m_first_frame_filter_check.Add(new cDRSFrameFilter(cDRSFrameFilter.eDRSFilterAction.IGNORE_CATCH, number_frame_bits, null, true, (cFrameFilter.cContentFilter[])null));
                }
            }

            // The second-frame list is left empty here.
            this.m_second_frame_filter_check.Clear();
        }

        //This callback may never be blocked!
        private void DaliEventCallback(object[] o)
        {
            // Only the enqueue is locked. The receive thread holds this lock only for one dequeue
            // and a timestamp read, so the handler's thread waits at most that long.
            lock (this.m_dali_queue)
            {
                this.m_dali_queue.Enqueue(o);
            }

            // The passthrough receives the same array instance that now sits in the queue.
            if (this.m_dali_passthrough_callback != null)
            {
                this.m_dali_passthrough_callback(o);
            }
        }

        /// <summary>
        /// Sends one verdict to every subscriber; o[0] must be an sDRSResult, as
        /// GetCallbackParameters builds it. The list lock is held across all enqueues so
        /// AddDRSQueue and RemoveDRSQueue can't change the list mid-loop. Each queue is also locked
        /// on its own, as GoOnline and GoOffline do when clearing.
        /// </summary>
        private void DRSEventCallback(object[] o)
        {
            lock (this.m_drs_result_queues)
            {
                foreach(var queue in this.m_drs_result_queues)
                {
                    lock (queue)
                    {
                        queue.Enqueue((sDRSResult)o[0]);
                    }
                }
            }

            // When DRS logging is turned on from the command line, the verdict is also written to
            // the frame stream as a BENCH_DRS debug element stamped with the current time.
            if (cCommandLine.m_probitbench_drs_log && this.m_com_handler != null && this.m_framestream != null)
            {
                this.m_framestream.AddElement(this.m_com_handler.GetCurrentTimestamp(), eDebugEventTag.BENCH_DRS, eCreator.PROBITBENCH, ((sDRSResult)o[0]).GetDRSResultData());
            }
        }

        /// <summary>
        /// Creates and starts a thread only when none exists, so repeated GoOnline or Init calls
        /// never run two analysers. The active flag is set before Start so the new loop does not
        /// exit on its first check.
        /// </summary>
        private void StartTransceive()
        {
            bool start_thread = false;
            if (this.m_drs_receive_thread == null)
            {
                // Uses a background thread, so a thread that StopTransceive gave up on does not
                // keep the process alive.
                this.m_drs_receive_thread = cThread.Create_InvariantCulture(new ThreadStart(this.DRSReceiveThread), true, RECEIVE_PRIORITY);
                this.m_drs_receive_thread_active = true;
                start_thread = true;
            }

            //All methods are started
            if (start_thread)
            {
                this.m_drs_receive_thread.Start();
            }
        }

        /// <summary>
        /// Clears the flag, then waits up to DEFAULT_THREAD_JOIN_TIMEOUT for the loop to notice;
        /// any exception from Join is swallowed. The reference is dropped whether or not the thread
        /// finished, so the next StartTransceive creates a fresh thread.
        /// </summary>
        private void StopTransceive()
        {
            this.m_drs_receive_thread_active = false;

            //Stop DRS receive thread
            if (this.m_drs_receive_thread != null)
            {
                try
                {
                    this.m_drs_receive_thread.Join(cDRS2.DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {

                }
            }
            this.m_drs_receive_thread = null;
            // Cleared under the queue lock.
            lock (this.m_dali_queue)
            {
                this.m_dali_queue.Clear();
            }
        }
        
        /// <summary>
        /// Analyser loop. Each pass takes one event, or null when the queue is empty, hands it to
        /// MonitorFrame and then AnalyseFrame2, then sleeps. The helper and the state are new for
        /// each thread start, so an exchange left open at GoOffline gets no verdict. With an empty
        /// queue both calls return at once, so the timeout check in AnalyseFrame2 only runs when an
        /// event arrives.
        /// </summary>
        private void DRSReceiveThread()
        {
            Thread.CurrentThread.Name = "DRS Receive Thread";

            cDRSAnalyseHelper drs_analyze_helper = new cDRSAnalyseHelper(this.m_com_handler);
            object[] received_frame_event = null;
            this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;

            while (this.m_drs_receive_thread_active)
            {
                lock (this.m_dali_queue)
                {
                    if (this.m_dali_queue.Count > 0)
                    {
                        received_frame_event = this.m_dali_queue.Dequeue();
                    }
                    else
                    {
                        received_frame_event = null;
                    }
                    // The time is read even on empty passes, but only an event-carrying pass uses
                    // it.
                    drs_analyze_helper.UpdateCurrentTime();
                }

                // Checked again after the dequeue so an event taken just as StopTransceive runs is
                // not analysed.
                if (this.m_drs_receive_thread_active)
                {
                    this.MonitorFrame(received_frame_event);
                    // cGlobalProbit.EDITION2_MODE is read on every pass, so a change of edition
                    // applies from the next event.
                    AnalyseFrame2(received_frame_event, drs_analyze_helper, cGlobalProbit.EDITION2_MODE, this.m_multi_master_transmitter_mode);
                }
                
                if (this.m_drs_receive_thread_active)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_WAIT);
                }
            }
        }

        /// <summary>
        /// Two-state verdict machine. Only TIME_ELEMENT arrays are handled, laid out as [0] type,
        /// [1] cTimeElement, [2] frame index, [3] time stream index, [4] backward-check byte. An
        /// event is checkable when its frame index is not negative and its tag is one of seven
        /// frame-end tags. A non-checkable event first gets the timeout check and then resets the
        /// machine to WAIT_FOR_FIRST_FRAME.
        /// </summary>
        private void AnalyseFrame2(object[] current_received_event, cDRSAnalyseHelper drs_analyze_helper, bool edition2_mode, bool check_for_multi_master) 
        { 
            if(current_received_event != null)
            {
                cCommunicationHandler.eCallbackParameterType object_message = cCommunicationHandler.eCallbackParameterType.UNKOWN;

                // Exact runtime types are compared, so any other boxed type at index 0 leaves the
                // message UNKOWN and the event is ignored.
                if (current_received_event[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                {
                    object_message = (cCommunicationHandler.eCallbackParameterType)current_received_event[0];
                }

                if(object_message == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                {
                    cTimeElement time_element = (cTimeElement)current_received_event[1];
                    int frame_index = (int)current_received_event[2];
                    // Only a non-zero byte here lets a frame become the first frame of an
                    // exchange.
                    byte frame_for_backward_checks = (byte)current_received_event[4];

                    eDALIEventTag event_tag = eDALIEventTag.IDLE_STATE_BEFORE_SHORT_FRAME_BELOW_12E;
                    bool event_checkable_as_max;

                    // An event with a negative frame index is never checkable, whatever its tag.
                    if(frame_index >= 0)
                    {
                        event_tag = (eDALIEventTag)time_element.GetTag();
                        event_checkable_as_max = (event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK ||
                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK ||
                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                        event_tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E ||
                        event_tag == eDALIEventTag.IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED ||
                        event_tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED);
                    }
                    else
                    {
                        event_checkable_as_max = false;
                    }
                    
                    if(!event_checkable_as_max)
                    {
                        // Timeout for an unanswered first frame, run only on non-checkable events.
                        // The limit is 2000000 timestamp units, or 30000000 once a second event is
                        // held. Example: first frame at 100 and current time 2000200 give 2000100,
                        // which exceeds 2000000, so INTERNAL is reported with both stored events.
                        switch(this.m_state)
                        {
                            case eAnalyseState.WAIT_FOR_SECOND_FRAME:
                                {
                                    //Timeout check
                                    ulong max_delta = 2000000;
                                    if (drs_analyze_helper.HasSecondFrameBegun())
                                    {
                                        max_delta = 30000000;
                                    }
                                    if (drs_analyze_helper.GetFirstFrameEventDelta() > max_delta)
                                    {
                                        DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, drs_analyze_helper.GetFirstFrameEventDelta(), eDRSResult.INTERNAL));
                                        // The frames stay in the helper here, but the reset for
                                        // non-checkable events further down clears them in the
                                        // same call.
                                        this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                                    }
                                    break;
                                }
                        }
                    }
                    if (event_checkable_as_max)
                    {
                        switch (this.m_state)
                        {
                            case eAnalyseState.WAIT_FOR_FIRST_FRAME:
                                {
                                    // A first frame must carry one of the four FRAME_EXTERN tags
                                    // or IDLE_BEFORE_SHORT_FRAME_OVER_12E; the bus-occupied and
                                    // after-error idles never start an exchange.
                                    if(event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK ||
                                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK ||
                                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                                        event_tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E)
                                    {
                                        sbyte num_bits = -1;
                                        cDALIFrameInfo.GetFrameNumberOfBits(time_element, out num_bits);

                                        ulong idle_time = 0;
                                        cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(time_element, out idle_time);

                                        // Only 8-, 16-, 24- and 32-bit frames can start an
                                        // exchange.
                                        if (num_bits == 8 || num_bits == 16 || num_bits == 24 || num_bits == 32)
                                        {
                                            //Must have BF
                                            if (frame_for_backward_checks != 0 && cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.MIN_FORWARD_FRAME_IDLE_TIME_IN_US - cDRS2.EXTRA_SECURE_VARIATION))
                                            {
                                                // Reached when the idle before the frame exceeds the
                                                // forward-frame minimum less 0.1 and the
                                                // backward-check byte is non-zero. This event
                                                // becomes the first frame and the machine waits for
                                                // what follows.
                                                drs_analyze_helper.ResetFrames(current_received_event);
                                                this.m_state = eAnalyseState.WAIT_FOR_SECOND_FRAME;
                                            }
                                        }
                                    }
                                    break;
                                }
                            case eAnalyseState.WAIT_FOR_SECOND_FRAME:
                                {
                                    // Until a second event is held, only two idle tags act: a
                                    // bus-occupied idle and a short-frame idle. A frame-end event
                                    // with any other tag leaves the state and the helper
                                    // untouched.
                                    if(!drs_analyze_helper.HasSecondFrameBegun())
                                    {
                                        if (event_tag == eDALIEventTag.IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED)
                                        {
                                            ulong idle_since_start = 0;
                                            time_element.GetData<ulong>(cTimeElement.m_params_idle_time, ref idle_since_start);
                                            
                                            // If the bus has been occupied for at least its limit
                                            // plus 0.1, the exchange closes without a backward
                                            // frame; a shorter occupation is held as the second
                                            // event.
                                            if(cDALITimings2.CheckDurationEqualOrMore(idle_since_start, cDALITimings2.BUS_OCCUPIED_LIMIT_IN_US + cDRS2.EXTRA_SECURE_VARIATION))
                                            {
                                                eDRSResult result_enum = (eDRSResult)(-1);
                                                // Edition 2 accepts a first frame that passes
                                                // IsFirstFrameFForFF24orFF32, edition 1 one that
                                                // passes IsFirstFrameFF. Accepted gives CORRECT,
                                                // otherwise INVALID. The second event is cleared so
                                                // the verdict carries no backward frame.
                                                if(edition2_mode)
                                                {
                                                    if (!drs_analyze_helper.IsFirstFrameFForFF24orFF32())
                                                    {
                                                        result_enum = eDRSResult.INVALID;
                                                    }
                                                    else
                                                    {
                                                        result_enum = eDRSResult.CORRECT;
                                                    }
                                                    drs_analyze_helper.m_second_frame = null;
                                                }
                                                else
                                                {
                                                    if (!drs_analyze_helper.IsFirstFrameFF())
                                                    {
                                                        result_enum = eDRSResult.INVALID;
                                                    }
                                                    else
                                                    {
                                                        result_enum = eDRSResult.CORRECT;
                                                    }
                                                    drs_analyze_helper.m_second_frame = null;
                                                }

                                                // With no backward frame, GetCallbackParameters
                                                // fills only the first-frame fields.
                                                DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, null, result_enum));
                                                drs_analyze_helper.ResetFrames();
                                                this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                                            }
                                            else
                                            {
                                                // Holding this event makes HasSecondFrameBegun true,
                                                // so later frame-end events take the judging branch
                                                // below.
                                                drs_analyze_helper.m_second_frame = current_received_event;
                                            }
                                        }
                                        else if(event_tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E)
                                        {
                                            // A short-frame idle after the first frame closes it
                                            // the same way as a long bus-occupied idle, with no
                                            // time check.
                                            eDRSResult result_enum = (eDRSResult)(-1);
                                            if (edition2_mode)
                                            {
                                                if (!drs_analyze_helper.IsFirstFrameFForFF24orFF32())
                                                {
                                                    result_enum = eDRSResult.INVALID;
                                                }
                                                else
                                                {
                                                    result_enum = eDRSResult.CORRECT;
                                                }
                                                drs_analyze_helper.m_second_frame = null;
                                            }
                                            else
                                            {
                                                if (!drs_analyze_helper.IsFirstFrameFF())
                                                {
                                                    result_enum = eDRSResult.INVALID;
                                                }
                                                else
                                                {
                                                    result_enum = eDRSResult.CORRECT;
                                                }
                                                drs_analyze_helper.m_second_frame = null;
                                            }

                                            DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, null, result_enum));
                                            drs_analyze_helper.ResetFrames();
                                            this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                                        }
                                    }
                                    else
                                    {
                                        // The violation flag is raised only the first time such a
                                        // tag is seen.
                                        if(event_tag == eDALIEventTag.BIT_TIME_VIOLATION_DETECTED && !drs_analyze_helper.m_bit_time_violation_of_second_frame_seen)
                                        {
                                            drs_analyze_helper.m_bit_time_violation_of_second_frame_seen = true;
                                        }
                                        else if (event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK ||
                                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK ||
                                        event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                                        event_tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E ||
                                        event_tag == eDALIEventTag.IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED ||
                                        event_tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                                        {
                                            // Facts about the event being judged: its bit count,
                                            // the idle time before it, and three transmitter
                                            // checks. Edition 1 uses the Ed1 flag and edition 2
                                            // the Ed2 flag.
                                            sbyte num_bits = -1;
                                            cDALIFrameInfo.GetFrameNumberOfBits(time_element, out num_bits);

                                            ulong idle_time = 0;
                                            cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(time_element, out idle_time);

                                            bool transmitter_ok_ed1 = true;
                                            cDALIFrameInfo.GetFrameTransmitterEd1OK(time_element, out transmitter_ok_ed1);

                                            bool transmitter_ok_ed2 = false;
                                            cDALIFrameInfo.GetFrameTransmitterEd2OK(time_element, out transmitter_ok_ed2);

                                            bool transmitter_ok_multi_ed2 = false;
                                            cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(time_element, out transmitter_ok_multi_ed2);

                                            // Facts about the stored first frame, used by the 0xE0
                                            // mask test and by the Ed1 idle limits.
                                            uint first_frame_value = drs_analyze_helper.GetFirstFrameValue();
                                            bool first_frame_is_frame = drs_analyze_helper.IsFirstFrameAFrame();

                                            bool first_frame_is_ff = drs_analyze_helper.IsFirstFrameFF();
                                            bool first_frame_is_ff_24_32 = drs_analyze_helper.IsFirstFrameFForFF24orFF32();

                                            // An 8-bit event is judged as a backward frame. The
                                            // idle before it is compared with the backward-frame
                                            // window widened by 0.1 on both sides. After the
                                            // verdict, a break-through makes this event the next
                                            // first frame; any other outcome closes the exchange.
                                            if (num_bits == 8)
                                            {
                                                bool break_through = false;

                                                eDRSResult result_enum_for_first_frame = (eDRSResult)(-1);
                                                if (!edition2_mode)
                                                {
                                                    // Edition 1 with an idle above the window is a
                                                    // break-through: the first frame gets CORRECT or
                                                    // INVALID with no backward frame attached.
                                                    if (cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MAX_IN_US + cDRS2.EXTRA_SECURE_VARIATION))
                                                    {
                                                        break_through = true;
                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.INVALID;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CORRECT;
                                                        }
                                                        drs_analyze_helper.m_second_frame = null;
                                                    }
                                                    else if(cDALITimings2.CheckDurationLess(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MIN_IN_US - cDRS2.EXTRA_SECURE_VARIATION))
                                                    {
                                                        // An idle below the window attaches the event as
                                                        // backward frame. The verdict is CONFIRMED for an
                                                        // accepted first frame, MISSING otherwise.
                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.MISSING;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CONFIRMED;
                                                        }
                                                        drs_analyze_helper.m_second_frame = current_received_event;
                                                    }
                                                    else
                                                    {
                                                        // Inside the window, the result is CORRECT or
                                                        // INVALID if bits 7 to 5 of the first frame value
                                                        // are 010 and the Ed1 transmitter check passed;
                                                        // otherwise it is CONFIRMED or MISSING. Example:
                                                        // 0x4A & 0xE0 = 0x40 takes the first branch, while
                                                        // 0x8A gives 0x80 and takes the second. The event is
                                                        // attached as backward frame either way.
                                                        if ((first_frame_value & 0xE0) == 0x40 && transmitter_ok_ed1)
                                                        {
                                                            if (!first_frame_is_ff)
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.INVALID;
                                                            }
                                                            else
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.CORRECT;
                                                            }
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                        else
                                                        {
                                                            if (!first_frame_is_ff)
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.MISSING;
                                                            }
                                                            else
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.CONFIRMED;
                                                            }
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In edition 2 the test is whether the idle lies outside
                                                    // either bound with its margin. Only the upper bound
                                                    // also counts as a break-through, which
                                                    // real_break_trough records on its own.
                                                    if (cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MAX_IN_US + cDRS2.EXTRA_SECURE_VARIATION) || cDALITimings2.CheckDurationLess(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MIN_IN_US - cDRS2.EXTRA_SECURE_VARIATION))
                                                    {
                                                        bool real_break_trough = cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MAX_IN_US + cDRS2.EXTRA_SECURE_VARIATION);

                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.INVALID;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CORRECT;
                                                        }

                                                        // Only an idle above the window drops the event as
                                                        // backward frame and restarts from it; an idle below
                                                        // keeps the event attached.
                                                        if (real_break_trough)
                                                        {
                                                            break_through = true;
                                                            drs_analyze_helper.m_second_frame = null;
                                                        }
                                                        else
                                                        {
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Inside the window, edition 2 applies the same 010
                                                        // bit test as edition 1 but with the Ed2 transmitter
                                                        // check.
                                                        if ((first_frame_value & 0xE0) == 0x40 && transmitter_ok_ed2)
                                                        {
                                                            if (!first_frame_is_ff)
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.INVALID;
                                                            }
                                                            else
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.CORRECT;
                                                            }
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                        else
                                                        {
                                                            if (!first_frame_is_ff)
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.MISSING;
                                                            }
                                                            else
                                                            {
                                                                result_enum_for_first_frame = eDRSResult.CONFIRMED;
                                                            }
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                    }
                                                }

                                                // idle_time is passed as the first-to-backward
                                                // delta. GetCallbackParameters stores it only when a
                                                // backward frame value could be read.
                                                DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, idle_time, result_enum_for_first_frame));

                                                if (break_through)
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
                                            else if (num_bits == 16 || num_bits == 24 || num_bits == 32)
                                            {
                                                // A 16- to 32-bit event is another forward frame. It
                                                // ends this exchange and, after the verdict, becomes
                                                // the new first frame without the checks
                                                // WAIT_FOR_FIRST_FRAME applies.
                                                eDRSResult result_enum_for_first_frame = (eDRSResult)(-1);

                                                if (!edition2_mode)
                                                {
                                                    // Edition 1 gives CORRECT or INVALID when the idle
                                                    // is at or above the minimum forward-frame idle less
                                                    // 0.1, or above the maximum backward-frame idle plus
                                                    // 0.1, both derived from the first frame's kind and
                                                    // value. A shorter idle gives CONFIRMED or MISSING.
                                                    if (cDALITimings2.CheckDurationEqualOrMore(idle_time, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(first_frame_is_frame, first_frame_value) - cDRS2.EXTRA_SECURE_VARIATION) || 
                                                        cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(first_frame_is_frame, first_frame_value) + cDRS2.EXTRA_SECURE_VARIATION))
                                                    {
                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.INVALID;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CORRECT;
                                                        }

                                                        // Above the backward-frame maximum the event is not
                                                        // attached. Below it, the event is reported as
                                                        // backward frame and still becomes the next first
                                                        // frame afterwards.
                                                        if (cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(first_frame_is_frame, first_frame_value) + cDRS2.EXTRA_SECURE_VARIATION))
                                                        {
                                                            drs_analyze_helper.m_second_frame = null;
                                                        }
                                                        else
                                                        {
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.MISSING;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CONFIRMED;
                                                        }
                                                        drs_analyze_helper.m_second_frame = current_received_event;
                                                    }
                                                }
                                                else
                                                {
                                                    // Edition 2 uses the fixed backward-frame window
                                                    // instead. An idle at or above its minimum less 0.1,
                                                    // or above its maximum plus 0.1, gives CORRECT or
                                                    // INVALID; otherwise the result is CONFIRMED or
                                                    // MISSING.
                                                    if (cDALITimings2.CheckDurationEqualOrMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MIN_IN_US - cDRS2.EXTRA_SECURE_VARIATION) ||
                                                        cDALITimings2.CheckDurationEqualOrMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MIN_IN_US - cDRS2.EXTRA_SECURE_VARIATION) ||
                                                        cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MAX_IN_US + cDRS2.EXTRA_SECURE_VARIATION))
                                                    {
                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.INVALID;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CORRECT;
                                                        }

                                                        // Whether the event is attached follows the same
                                                        // rule as in edition 1, but with the fixed maximum.
                                                        if (cDALITimings2.CheckDurationMore(idle_time, cDALITimings2.BF_IDLE_TIME_AFTER_NF_MAX_IN_US + cDRS2.EXTRA_SECURE_VARIATION))
                                                        {
                                                            drs_analyze_helper.m_second_frame = null;
                                                        }
                                                        else
                                                        {
                                                            drs_analyze_helper.m_second_frame = current_received_event;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!first_frame_is_ff)
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.MISSING;
                                                        }
                                                        else
                                                        {
                                                            result_enum_for_first_frame = eDRSResult.CONFIRMED;
                                                        }
                                                        drs_analyze_helper.m_second_frame = current_received_event;
                                                    }
                                                }
                                                DRSEventCallback(this.GetCallbackParameters(drs_analyze_helper.m_first_frame, drs_analyze_helper.m_second_frame, idle_time, result_enum_for_first_frame));

                                                // Replacing the first frame here is what lets a run
                                                // of forward frames be judged one after another.
                                                drs_analyze_helper.ResetFrames(current_received_event);
                                                this.m_state = eAnalyseState.WAIT_FOR_SECOND_FRAME;
                                            }
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // Any non-checkable event, including one with a negative frame index, ends
                        // a waiting exchange after the timeout check above. A first frame only
                        // survives checkable events.
                        drs_analyze_helper.ResetFrames();
                        this.m_state = eAnalyseState.WAIT_FOR_FIRST_FRAME;
                    }

                }
            }
        }
        
        /// <summary>
        /// Packs a verdict into the one-element array DRSEventCallback expects. With no first
        /// frame, or a result outside the listed cases, the default UNKNOWN_ERROR_OCCURED with zero
        /// values is returned. The backward-frame fields and delta are set only when the second
        /// event has a non-negative frame index and its value can be read.
        /// </summary>
        private object[] GetCallbackParameters(object[] ff, object[] bf, ulong? ff_bf_delta, eDRSResult result)
        {
            object[] callback_parameters;
            sDRSResult drs_result = new sDRSResult(eDRSResult.UNKNOWN_ERROR_OCCURED, 0, 0);

            if (ff != null)
            {
                switch(result)
                {
                    case eDRSResult.UNKNOWN_ERROR_OCCURED:
                    // UNKNOWN_ERROR_OCCURED and INTERNAL both come out as INTERNAL, carrying only
                    // the first-frame fields.
                    case eDRSResult.INTERNAL:
                        {
                            drs_result = new sDRSResult(eDRSResult.INTERNAL, 0, 0);
                            drs_result.ff = (cTimeElement)ff[1];
                            drs_result.ff_index = (int)ff[2];
                            drs_result.ff_timeindex = (int)ff[3];
                            break;
                        }
                    case eDRSResult.CORRECT:
                    case eDRSResult.INVALID:
                    case eDRSResult.CONFIRMED:
                        {
                            uint ff_value = 0;
                            // For a negative first-frame index no value is read and 0 is reported.
                            if((int)ff[2] >= 0)
                            {
                                cDALIFrameInfo.GetFrameValue((cTimeElement)ff[1], out ff_value);
                            }

                            uint bf_value = 0;
                            bool bf_valid = false;
                            byte bf_backward_value = 0;
                            if (bf != null)
                            {
                                if ((int)bf[2] >= 0)
                                {
                                    bf_valid = cDALIFrameInfo.GetFrameValue((cTimeElement)bf[1], out bf_value);
                                    // Only the low byte is kept as backward value: 0x1A5 gives
                                    // 0xA5.
                                    bf_backward_value = Convert.ToByte(bf_value & (uint)0xFF);
                                }
                            }

                            // Makes the .Value read below safe. A valid backward frame with a null
                            // delta therefore reports 0.
                            if(bf == null || !ff_bf_delta.HasValue)
                            {
                                ff_bf_delta = 0;
                            }

                            drs_result = new sDRSResult(result, bf_backward_value, ff_value);
                            drs_result.ff = (cTimeElement)ff[1];
                            drs_result.ff_index = (int)ff[2];
                            drs_result.ff_timeindex = (int)ff[3];

                            if (bf_valid)
                            {
                                drs_result.bf = (cTimeElement)bf[1];
                                drs_result.bf_index = (int)bf[2];
                                drs_result.bf_timeindex = (int)bf[3];

                                drs_result.ff_bf_delta = ff_bf_delta.Value;                                
                            }
                            break;
                        }
                    // These results report no forward value: the constructor gets 0 instead of the
                    // first frame's value. Backward handling matches the case above.
                    case eDRSResult.MISSING:
                    case eDRSResult.MULTI_TRANSMITTER:
                    case eDRSResult.MULTI_MASTER:
                        {
                            bool bf_valid = false;
                            byte bf_backward_value = 0;
                            if (bf != null)
                            {
                                if ((int)bf[2] >= 0)
                                {
                                    uint bf_value = 0;
                                    bf_valid = cDALIFrameInfo.GetFrameValue((cTimeElement)bf[1], out bf_value);
                                    bf_backward_value = Convert.ToByte(bf_value & (uint)0xFF);
                                }
                            }

                            if (bf == null || !ff_bf_delta.HasValue)
                            {
                                ff_bf_delta = 0;
                            }

                            drs_result = new sDRSResult(result, bf_backward_value, 0);
                            drs_result.ff = (cTimeElement)ff[1];
                            drs_result.ff_index = (int)ff[2];
                            drs_result.ff_timeindex = (int)ff[3];

                            if (bf_valid)
                            {
                                drs_result.bf = (cTimeElement)bf[1];
                                drs_result.bf_index = (int)bf[2];
                                drs_result.bf_timeindex = (int)bf[3];

                                drs_result.ff_bf_delta = ff_bf_delta.Value;
                            }
                            break;
                        }
                }
            }
            callback_parameters = new object[] { drs_result };
            return callback_parameters;
        }

        /// <summary>
        /// Called on every pass before AnalyseFrame2, with the same array or null. It feeds two
        /// independent consumers, the sniffer queue and the bus record, each behind its own switch
        /// and lock.
        /// </summary>
        private void MonitorFrame(object[] received_frame)
        {
            if(this.m_sniffer_monitor_queue != null)
            {
                lock (this.m_sniffer_monitor_queue)
                {
                    if (this.m_sniffer_monitor_on && received_frame != null)
                    {
                        cCommunicationHandler.eCallbackParameterType object_message = cCommunicationHandler.eCallbackParameterType.UNKOWN;

                        if (received_frame[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                        {
                            object_message = (cCommunicationHandler.eCallbackParameterType)received_frame[0];
                        }

                        if (object_message == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                        {
                            cTimeElement time_element = (cTimeElement)received_frame[1];
                            int frame_index = (int)received_frame[2];

                            // A sniffer entry is made for every event with a frame index of 0 or
                            // more and a readable bit count, whatever its tag.
                            if (frame_index >= 0)
                            {
                                sbyte num_bits = -1;
                                if (cDALIFrameInfo.GetFrameNumberOfBits(time_element, out num_bits))
                                {
                                    uint value = 0;
                                    cDALIFrameInfo.GetFrameValue(time_element, out value);

                                    ulong first_edge = 0;
                                    cDALIFrameInfo.GetFrameFirstEdge(time_element, out first_edge);

                                    ulong last_edge = 0;
                                    cDALIFrameInfo.GetFrameLastEdge(time_element, out last_edge);

                                    this.m_sniffer_monitor_queue.Enqueue(new cDALISnifferMonitorData(num_bits, first_edge, last_edge, value));
                                }
                            }
                        }
                    }
                }
            }

            if (this.m_ed2_recording != null)
            {
                lock (this.m_ed2_recording)
                {
                    if (this.m_ed2_recording_on && received_frame != null)
                    {
                        cCommunicationHandler.eCallbackParameterType object_message = cCommunicationHandler.eCallbackParameterType.UNKOWN;

                        if (received_frame[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                        {
                            object_message = (cCommunicationHandler.eCallbackParameterType)received_frame[0];
                        }

                        if (object_message == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                        {
                            cTimeElement time_element = (cTimeElement)received_frame[1];
                            int frame_index = (int)received_frame[2];
                            int timestream_index = (int)received_frame[3];

                            // The bus record keeps the seven frame-end tags as frame entries and
                            // three idle tags as state entries. Events with a negative frame index
                            // are not recorded.
                            if (frame_index >= 0)
                            {
                                eDALIEventTag event_tag = (eDALIEventTag)time_element.GetTag();
                                if (event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_NOT_ED2_OK || 
                                    event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_MASTER_ED2_OK ||
                                    event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MASTER_ONLY_ED2_OK ||
                                    event_tag == eDALIEventTag.FRAME_EXTERN_WITH_MULTI_TRANSMITTER_NOT_ED2_OK ||
                                    event_tag == eDALIEventTag.IDLE_BEFORE_SHORT_FRAME_OVER_12E ||
                                    event_tag == eDALIEventTag.IDLE_BEFORE_ERROR_BUS_WAS_OCCUPIED ||
                                    event_tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                                {
                                    sbyte num_bits = -1;
                                    if (cDALIFrameInfo.GetFrameNumberOfBits(time_element, out num_bits))
                                    {
                                        // Each qualifying frame is either recorded or uses up one
                                        // skip. The frame that brings the count to zero is itself
                                        // skipped, and its event time becomes the start unless a
                                        // start already exists. Example: skip 1 drops the first
                                        // frame, starts at its event time, and records the second
                                        // frame.
                                        if (this.m_num_frames_skip_before_ed2_record == 0)
                                        {
                                            uint value = 0;
                                            cDALIFrameInfo.GetFrameValue(time_element, out value);

                                            ulong idle_time = 0;
                                            cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(time_element, out idle_time);

                                            ulong first_edge = 0;
                                            cDALIFrameInfo.GetFrameFirstEdge(time_element, out first_edge);

                                            ulong last_edge = 0;
                                            cDALIFrameInfo.GetFrameLastEdge(time_element, out last_edge);

                                            ulong event_time = 0;
                                            cDALIFrameInfo.GetFrameEventTime(time_element, out event_time);

                                            this.m_ed2_recording.Add(InterfacesEd2.cBusRecordEntry.CreateEntry_FrameOrViolation(num_bits, value, idle_time, first_edge, last_edge, event_time, frame_index, timestream_index, time_element));

                                            // An after-error idle becomes two entries: a frame
                                            // entry, then an idle-after-error entry whose timeout
                                            // is the event time parameter.
                                            if (event_tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                                            {
                                                ulong timeout_time = 0;
                                                time_element.GetData<ulong>(cTimeElement.m_params_event_time, ref timeout_time);

                                                this.m_ed2_recording.Add(InterfacesEd2.cBusRecordEntry.CreateEntry_IdleAfterError(timeout_time, frame_index, timestream_index, time_element));
                                            }
                                        }
                                        else
                                        {
                                            this.m_num_frames_skip_before_ed2_record--;
                                            if(this.m_num_frames_skip_before_ed2_record == 0 && !this.m_ed2_recording_start_timestamp.HasValue)
                                            {
                                                ulong event_time = 0;
                                                cDALIFrameInfo.GetFrameEventTime(time_element, out event_time);
                                                this.m_ed2_recording_start_timestamp = event_time;
                                            }
                                        }
                                    }
                                }
                                else if(event_tag == eDALIEventTag.IDLE_AFTER_ERROR_OCCURED)
                                {
                                    ulong timeout_time = 0;
                                    time_element.GetData<ulong>(cTimeElement.m_params_event_time, ref timeout_time);

                                    this.m_ed2_recording.Add(InterfacesEd2.cBusRecordEntry.CreateEntry_IdleAfterError(timeout_time, frame_index, timestream_index, time_element));
                                }
                                else if(event_tag == eDALIEventTag.IDLE_BEFORE_POWER_DOWN)
                                {
                                    // Power-down and supply-fault idles become state entries that
                                    // carry their event time parameter.
                                    ulong power_down_timeout = 0;
                                    time_element.GetData<ulong>(cTimeElement.m_params_event_time, ref power_down_timeout);
                                    
                                    this.m_ed2_recording.Add(InterfacesEd2.cBusRecordEntry.CreateEntry_BusPowerDown(power_down_timeout, frame_index, timestream_index, time_element));
                                }
                                else if(event_tag == eDALIEventTag.IDLE_AFTER_SUPPLY_FAULT)
                                {
                                    ulong bus_shortage_timeout = 0;
                                    time_element.GetData<ulong>(cTimeElement.m_params_event_time, ref bus_shortage_timeout);
                                    
                                    this.m_ed2_recording.Add(InterfacesEd2.cBusRecordEntry.CreateEntry_BusShortage(bus_shortage_timeout, frame_index, timestream_index, time_element));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True from the moment a first frame is accepted until its verdict or reset.
        /// </summary>
        public bool IsReceiving()
        {
            return this.m_state != eAnalyseState.WAIT_FOR_FIRST_FRAME;
        }

        /// <summary>
        /// Queues raw bus levels: each ushort holds a duration in its low 15 bits and the high flag
        /// in bit 15, so 0x8000 | 100 is 100 high. With add_timeout_time, a high entry of twice the
        /// 16-bit command delay plus gap, capped at 32767, is appended for the call and removed
        /// again. num_forward_frames grows by one per high entry of at least the forward-frame
        /// minimum idle, except the last entry, plus one, unless overwritten.
        /// </summary>
        public bool BuildTiming(byte app_id, List<ushort> data, bool add_timeout_time, ref cSessionResult result, ref int num_forward_frames, int? overwrite_num_forward_frames)
        {
            //Attention! excepts 31 als MAX forward frames, one more for timeout 
            uint min_timeout_in_us = Convert.ToUInt32(cNumbers.Round((cDALITimings.CommandTransmissionDelay16BitFrame() + cDALITimings.FFGapTime()) * 2.0));
            uint max_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(0x8001)));

            // An empty data list returns false without any session call.
            if (cProbitFramework.PBInterface != null && data.Count > 0)
            {
                int previous_num_forward_frames = num_forward_frames;
                bool ok = true;

                // Shared session pattern: a result already OPENED means several calls are filling
                // one session, so this call only appends and does not start it. Otherwise a
                // session is opened here and started at the end.
                bool session_was_already_opened = false;
                if(result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set buffer to transmit
                if (ok)
                {
                    bool clear_buffer = true;

                    // The final idle is clipped to 0..32767 because the session control fields
                    // below take it after the 15-bit timing limit.
                    long extended_time = max_idle_time_in_us;
                    cNumbers.Clip(ref extended_time, 32767, 0);

                    if(add_timeout_time)
                    {
                        data.Add(Convert.ToUInt16(0x8000 | Math.Min(min_timeout_in_us, 32767)));                        
                    }

                    List<cTimingData> timing_data_list = new List<cTimingData>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Example: 0x8123 becomes duration 0x123 with the high flag set, while
                        // 0x0123 gives the same duration low.
                        cTimingData timing_data = new cTimingData(Convert.ToUInt16(data[i] & 32767), (data[i] & 32768) != 0);
                        timing_data_list.Add(timing_data);

                        if(timing_data.m_high && cDALITimings2.CheckDurationEqualOrMore(timing_data.m_duration, cDALITimings2.MIN_FORWARD_FRAME_IDLE_TIME_IN_US) && i < data.Count - 1)
                        {
                            // The last entry is excluded here and counted once by the increment
                            // after the loop.
                            num_forward_frames++;
                        }

                        cSessionControl session_control = new cSessionControl(0, 0, 0, 0, 0, 0);
                        // Only the last entry carries a session control with one loop and the idle
                        // times; earlier chunks get all zeros.
                        if (i == data.Count - 1)
                        {
                            session_control.m_session_loops = 1;
                            session_control.m_minimum_idle_time_before_first_session_loop = Convert.ToUInt32(extended_time);
                            session_control.m_minimum_idle_time_before_other_session_loops = Convert.ToUInt32(extended_time);
                        }

                        // Flushes every 16 entries and at the end; clear_buffer is true only for
                        // the first flush, so later chunks append. Example: 20 entries go out as
                        // 16, then 4.
                        if (timing_data_list.Count == 16 || i == data.Count - 1)
                        {
                            ok &= cProbitFramework.PBInterface.BuildSessionBufferTiming(app_id, clear_buffer, session_control, timing_data_list, ref result);
                            clear_buffer = false;
                            timing_data_list = new List<cTimingData>();
                        }
                    }

                    num_forward_frames++;

                    if (overwrite_num_forward_frames.HasValue)
                    {
                        num_forward_frames = overwrite_num_forward_frames.Value;
                    }

                    if(add_timeout_time)
                    {
                        // Restores the caller's list, which the append above had changed.
                        data.RemoveAt(data.Count - 1);
                    }
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
                // Any failure after the open undoes the frame count, so the caller's counter only
                // grows for sessions that were queued.
                num_forward_frames = previous_num_forward_frames;
            }
            return false;
        }

        /// <summary>
        /// Validates the command against its extra data and encodes it as a 16-bit forward frame.
        /// It then decides send-twice: an explicit argument wins, otherwise the command table
        /// decides together with the device type. Any failed step here returns false before
        /// SendForwardFrame runs.
        /// </summary>
        public bool SendCommand(byte app_id, eDaliCommand command, byte? additional_data, eAddressType address_type, byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            bool command_ok = false;
            eDaliCommand dali_command = cDALIConstants.ValidateCommand(command, additional_data, out command_ok);

            if (command_ok)
            {
                ushort frame = 0;
                if (cDALIConstants.GetForwardFrame(dali_command, additional_data, address_type, address_info, out frame))
                {
                    bool send_twice_validated_on_command = false;

                    if (!send_twice.HasValue)
                    {
                        send_twice_validated_on_command = cDALIConstants.HasToSendTwice(dali_command, device_type);
                    }
                    else
                    {
                        send_twice_validated_on_command = send_twice.Value;
                    }

                    return this.SendForwardFrame(app_id, frame, device_type, send_twice_validated_on_command, ref result, ref num_forward_frames);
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

        /// <summary>
        /// Tries the number as a known command first. An unknown number is encoded directly and
        /// defaults to a single send instead of asking the command table.
        /// </summary>
        public bool SendCommandNumber(byte app_id, ushort command_number, byte? additional_data, eAddressType address_type, byte? address_info, byte? device_type, bool? send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            bool command_ok = false;
            eDaliCommand dali_command = cDALIConstants.GetCommand(command_number, out command_ok);

            if (command_ok)
            {
                return this.SendCommand(app_id, dali_command, additional_data, address_type, address_info, device_type, send_twice, ref result, ref num_forward_frames);
            }
            else
            {
                ushort frame = 0;
                if (cDALIConstants.GetForwardFrameFromCommandNumber(command_number, additional_data, address_type, address_info, out frame))
                {
                    bool send_twice_validated_on_command = false;

                    if (!send_twice.HasValue)
                    {
                        send_twice_validated_on_command = false;
                    }
                    else
                    {
                        send_twice_validated_on_command = send_twice.Value;
                    }

                    return this.SendForwardFrame(app_id, frame, device_type, send_twice_validated_on_command, ref result, ref num_forward_frames);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds an optional SELECT_DEVICE_TYPE frame with one loop, not marked last, then the frame
        /// itself, marked last, with two loops when sent twice or one otherwise. Both use the
        /// shared bit timings and the default minimum idle plus the stop-bit idle for m_te_high,
        /// each clipped to 0..32767. num_forward_frames grows by 1 for the device-type frame and by
        /// 1 or 2 for the frame.
        /// </summary>
        public bool SendForwardFrame(byte app_id, ushort frame, byte? device_type, bool send_twice, ref cSessionResult result, ref int num_forward_frames)
        {
            //Attention! excepts 31 as MAX forward frames, one more for timeout (DRS1.1)
            uint max_timeout_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.MaxTimeoutForwardFrameIdleTime()));
            uint min_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(0x8001)));

            if (cProbitFramework.PBInterface != null)
            {
                int previous_num_forward_frames = num_forward_frames;
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frame
                if (ok)
                {
                    bool clear_buffer = true;

                    // High and low byte of the 16-bit frame: 0x1234 splits into 0x12 and 0x34.
                    byte ff1_part = Convert.ToByte((frame >> 8) & 0xFF);
                    byte ff0_part = Convert.ToByte(frame & 0xFF);

                    long extended_idle_time = min_idle_time_in_us;
                    cNumbers.Clip(ref extended_idle_time, 32767, 0);
                    // Clipping before and after the addition keeps both the base idle and the sum
                    // within 0..32767; a base of 32767 plus any stop-bit idle stays 32767.
                    extended_idle_time += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                    cNumbers.Clip(ref extended_idle_time, 32767, 0);

                    ushort device_type_frame = 0;
                    if (device_type.HasValue)
                    {
                        if (cDALIConstants.GetForwardFrame(eDaliCommand.SELECT_DEVICE_TYPE, device_type, eAddressType.SHORT6BIT, null, out device_type_frame))
                        {
                            // The device-type frame uses the maximum forward-frame timeout after
                            // its single loop, like the frame that follows.
                            cSessionControl session_control_set_device = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time), Convert.ToUInt32(extended_idle_time), max_timeout_in_us, max_timeout_in_us);
                            ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, Convert.ToByte((device_type_frame >> 8) & 0xFF), Convert.ToByte(device_type_frame & 0xFF), cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_set_device, ref result);

                            clear_buffer = false;
                            num_forward_frames++;
                        }
                        else
                        {
                            // A device type that can't be encoded returns false at once, without
                            // starting the session.
                            return false;
                        }
                    }

                    if (send_twice)
                    {                        
                        // Two loops of one entry send the frame twice with the same idle and
                        // timeout, counted as two frames.
                        cSessionControl session_control_send_twice = new cSessionControl(0, 2, Convert.ToUInt32(extended_idle_time), Convert.ToUInt32(extended_idle_time), max_timeout_in_us, max_timeout_in_us);
                        ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, ff1_part, ff0_part, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_send_twice, ref result);
                        
                        clear_buffer = false;
                        num_forward_frames++;
                        num_forward_frames++;
                    }
                    else
                    {
                        cSessionControl session_control_send_twice = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time), Convert.ToUInt32(extended_idle_time), max_timeout_in_us, max_timeout_in_us);
                        ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, ff1_part, ff0_part, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_send_twice, ref result);

                        clear_buffer = false;
                        num_forward_frames++;
                    }
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if(session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
                num_forward_frames = previous_num_forward_frames;
            }
            return false;
        }

        /// <summary>
        /// Encodes each non-null command, with its optional idle and timeout overrides, into
        /// parallel lists for SendForwardFrameList. Null entries are skipped. An invalid command
        /// stops the loop, and because command_ok stays false the call returns false; an
        /// unencodable command returns false at once. command_ok reflects the last non-null command
        /// checked, so an all-null list returns false.
        /// </summary>
        public bool SendCommandList(byte app_id, List<cCommandElement> commands, ref cSessionResult result, ref int num_forward_frames)
        {
            if (commands == null)
            {
                return false;
            }

            List<ushort> frame_list = new List<ushort>();
            List<uint?> min_idle_time_list = new List<uint?>();
            List<uint?> min_timeout_list = new List<uint?>();

            bool command_ok = false;
            for (int i = 0; i < commands.Count; i++)
            {
                if (commands[i] != null)
                {
                    command_ok = false;
                    eDaliCommand dali_command = cDALIConstants.ValidateCommand(commands[i].command, commands[i].additional_data, out command_ok);

                    if (!command_ok)
                    {
                        break;
                    }
                    else
                    {
                        ushort frame = 0;
                        if (cDALIConstants.GetForwardFrame(dali_command, commands[i].additional_data, commands[i].address_type, commands[i].address_info, out frame))
                        {
                            frame_list.Add(frame);
                            min_idle_time_list.Add(commands[i].min_idle_time.HasValue ? (uint?)(commands[i].min_idle_time.Value) : (uint?)null);
                            min_timeout_list.Add(commands[i].min_timeout);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            // The short-circuit means SendForwardFrameList, and so any session call, only runs
            // when every step above succeeded.
            return command_ok && frame_list.Count > 0 && this.SendForwardFrameList(app_id, frame_list, min_idle_time_list, min_timeout_list, ref result, ref num_forward_frames);
         }

        /// <summary>
        /// Sends 1 to 32 frames as one buffer, one entry and one loop each, with only the last
        /// entry marked last. Each frame's idle is its override or the default, and its timeout is
        /// the override or the forward-frame minimum idle. Override lists shorter than the frame
        /// list fall back to defaults for the missing positions. num_forward_frames grows by one
        /// per frame.
        /// </summary>
        private bool SendForwardFrameList(byte app_id, List<ushort> frames, List<uint?> min_idle_times, List<uint?> min_timeouts, ref cSessionResult result, ref int num_forward_frames)
        {
            //Attention! excepts 31 as MAX forward frames
            uint def_timeout_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.MinForwardFrameIdleTime()));
            uint def_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(0x8001)));

            if (cProbitFramework.PBInterface != null && frames != null && min_idle_times != null && min_timeouts != null)
            {
                if (frames.Count > cDRS2.PIPE_BUFFER_LENGTH || frames.Count < 1)
                {
                    return false;
                }

                int previous_num_forward_frames = num_forward_frames;
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frame
                if (ok)
                {
                    bool clear_buffer = true;

                    for (int i = 0; i < frames.Count; i++)
                    {
                        //Create frame
                        byte ff1_part = Convert.ToByte((frames[i] >> 8) & 0xFF);
                        byte ff0_part = Convert.ToByte(frames[i] & 0xFF);

                        //Set idle time
                        long extended_idle_time = def_idle_time_in_us;
                        // Only the override replaces the default; the stop-bit idle is still added
                        // on top, so an override of 0 still leaves the stop-bit gap.
                        if (i < min_idle_times.Count)
                        {
                            if (min_idle_times[i].HasValue)
                            {
                                extended_idle_time = Convert.ToInt64(min_idle_times[i].Value);
                            }
                        }
                        cNumbers.Clip(ref extended_idle_time, 32767, 0);
                        extended_idle_time += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                        cNumbers.Clip(ref extended_idle_time, 32767, 0);

                        //Set timeout
                        uint extended_timeout = def_timeout_in_us;
                        if (i < min_timeouts.Count)
                        {
                            if (min_timeouts[i].HasValue)
                            {
                                extended_timeout = Convert.ToUInt32(min_timeouts[i].Value);
                            }
                        }
                        cNumbers.Clip(ref extended_timeout, uint.MaxValue, 0);

                        //Add to buffer
                        cSessionControl session_control_send_twice = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time), Convert.ToUInt32(extended_idle_time), extended_timeout, extended_timeout);
                        // clear_buffer is true only for the first frame, so the list replaces what
                        // the buffer held before and then grows.
                        ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, i == frames.Count - 1, ff1_part, ff0_part, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_send_twice, ref result);

                        clear_buffer = false;
                        num_forward_frames++;
                    }
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
                num_forward_frames = previous_num_forward_frames;
            }
            return false;
        }

        /// <summary>
        /// Like SendCommand, but the frame is repeated loops times from a single buffer entry;
        /// neither send-twice nor a device type is applied. Zero loops returns false.
        /// </summary>
        public bool SendCommandAsLoop(byte app_id, eDaliCommand command, byte? additional_data, eAddressType address_type, byte? address_info, ushort loops, uint loop_delay, ref cSessionResult result, ref int num_forward_frames)
        {
            if (loops < 1)
            {
                return false;
            }

            bool command_ok = false;
            eDaliCommand dali_command = cDALIConstants.ValidateCommand(command, additional_data, out command_ok);

            if (command_ok)
            {
                ushort frame = 0;
                if (cDALIConstants.GetForwardFrame(dali_command, additional_data, address_type, address_info, out frame))
                {
                    return this.SendForwardFrameAsLoop(app_id, frame, loops, loop_delay, ref result, ref num_forward_frames);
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

        /// <summary>
        /// One buffer entry with loops repetitions. loop_delay is raised to at least the maximum
        /// forward-frame timeout and used as the timeout after every loop. Example: 5 loops add 5
        /// to num_forward_frames.
        /// </summary>
        private bool SendForwardFrameAsLoop(byte app_id, ushort frame, ushort loops, uint loop_delay, ref cSessionResult result, ref int num_forward_frames)
        {
            if (loops < 1)
            {
                return false;
            }

            //Attention! excepts 31 als MAX forward frames, one more for timeout
            uint max_timeout_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.MaxTimeoutForwardFrameIdleTime()));
            uint min_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(0x8001)));

            if (cProbitFramework.PBInterface != null)
            {
                int previous_num_forward_frames = num_forward_frames;
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frame
                if (ok)
                {
                    byte ff1_part = Convert.ToByte((frame >> 8) & 0xFF);
                    byte ff0_part = Convert.ToByte(frame & 0xFF);

                    long extended_idle_time = min_idle_time_in_us;
                    cNumbers.Clip(ref extended_idle_time, 32767, 0);
                    extended_idle_time += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                    cNumbers.Clip(ref extended_idle_time, 32767, 0);

                    if(loop_delay < max_timeout_in_us)
                    {
                        loop_delay = max_timeout_in_us;
                    }
                    cNumbers.Clip(ref loop_delay, uint.MaxValue, 0);

                    cSessionControl session_control_send_twice = new cSessionControl(0, loops, Convert.ToUInt32(extended_idle_time), Convert.ToUInt32(extended_idle_time), loop_delay, loop_delay);
                    // Always clears the buffer, so in a shared session this entry replaces
                    // whatever earlier calls added.
                    ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, true, true, ff1_part, ff0_part, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_send_twice, ref result);
                    
                    num_forward_frames += loops;
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
                num_forward_frames = previous_num_forward_frames;
            }
            return false;
        }
        
        /// <summary>
        /// Builds a timed measurement: a start command, encoded and with its send-twice choice made
        /// as in SendCommand, then after a wait a polling command repeated polling_loops times.
        /// Both commands must validate and encode and polling_loops must be at least 1, otherwise
        /// false is returned before any session call.
        /// </summary>
        public bool SendCommandAsTimeMeasure(byte app_id, eDaliCommand start_command, byte? start_additional_data, eAddressType start_address_type, byte? start_address_info, byte? start_device_type, bool? start_send_twice,
            uint wait_before_polling_in_us, eDaliCommand polling_command, byte? polling_additional_data, eAddressType polling_address_type, byte? polling_address_info, ushort polling_loops, uint polling_delay,
            ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            bool start_command_ok = false;
            eDaliCommand start_dali_command = cDALIConstants.ValidateCommand(start_command, start_additional_data, out start_command_ok);

            bool polling_command_ok = false;
            eDaliCommand polling_dali_command = cDALIConstants.ValidateCommand(polling_command, polling_additional_data, out polling_command_ok);

            if (start_command_ok && polling_command_ok)
            {
                ushort start_command_frame = 0;
                if (cDALIConstants.GetForwardFrame(start_dali_command, start_additional_data, start_address_type, start_address_info, out start_command_frame))
                {
                    bool send_twice_validated_on_command = false;

                    if (!start_send_twice.HasValue)
                    {
                        send_twice_validated_on_command = cDALIConstants.HasToSendTwice(start_dali_command, start_device_type);
                    }
                    else
                    {
                        send_twice_validated_on_command = start_send_twice.Value;
                    }

                    ushort polling_command_frame = 0;
                    if (cDALIConstants.GetForwardFrame(polling_dali_command, polling_additional_data, polling_address_type, polling_address_info, out polling_command_frame))
                    {
                        return this.SendForwardFrameAsTimeMeasure(app_id, start_command_frame, start_device_type, send_twice_validated_on_command, wait_before_polling_in_us,
                            polling_command_frame, polling_loops, polling_delay, ref result, ref num_forward_frames, ref num_start_forward_frames);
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
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Buffer order: an optional SELECT_DEVICE_TYPE frame, an extra start frame when sent
        /// twice, the start frame carrying wait_before_polling_in_us as its timeout, then the
        /// polling frame with polling_loops loops, the only entry marked last.
        /// num_start_forward_frames counts the entries before polling; num_forward_frames counts
        /// those plus every poll. Example: device type, send twice and 5 polls add 3 to the start
        /// count and 8 to the total.
        /// </summary>
        private bool SendForwardFrameAsTimeMeasure(byte app_id, ushort start_frame, byte? start_device_type, bool start_send_twice,
            uint wait_before_polling_in_us, ushort polling_frame, ushort polling_loops, uint polling_delay,
            ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            //Attention! excepts 31 als MAX forward frames, one more for timeout
            uint def_timeout_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.MaxTimeoutForwardFrameIdleTime()));
            uint def_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(0x8001)));

            if (cProbitFramework.PBInterface != null)
            {
                int previous_num_forward_frames = num_forward_frames;
                int previous_num_start_forward_frames = num_start_forward_frames;
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frames
                if (ok)
                {
                    bool clear_buffer = true;

                    ushort device_type_frame = 0;
                    if (start_device_type.HasValue)
                    {
                        if (cDALIConstants.GetForwardFrame(eDaliCommand.SELECT_DEVICE_TYPE, start_device_type, eAddressType.SHORT6BIT, null, out device_type_frame))
                        {
                            long extended_idle_time_set_dev_type = def_idle_time_in_us;
                            cNumbers.Clip(ref extended_idle_time_set_dev_type, 32767, 0);
                            extended_idle_time_set_dev_type += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                            cNumbers.Clip(ref extended_idle_time_set_dev_type, 32767, 0);

                            cSessionControl session_control_set_device = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time_set_dev_type), Convert.ToUInt32(extended_idle_time_set_dev_type), def_timeout_in_us, def_timeout_in_us);
                            ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, Convert.ToByte((device_type_frame >> 8) & 0xFF), Convert.ToByte(device_type_frame & 0xFF), cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_set_device, ref result);

                            clear_buffer = false;
                            num_forward_frames++;
                            num_start_forward_frames++;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    byte ff1_part_start_cmd = Convert.ToByte((start_frame >> 8) & 0xFF);
                    byte ff0_part_start_cmd = Convert.ToByte(start_frame & 0xFF);

                    long extended_idle_time_st_cmd1 = def_idle_time_in_us;
                    cNumbers.Clip(ref extended_idle_time_st_cmd1, 32767, 0);
                    extended_idle_time_st_cmd1 += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                    cNumbers.Clip(ref extended_idle_time_st_cmd1, 32767, 0);

                    if (start_send_twice)
                    {
                        cSessionControl session_control_st_cmd1 = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time_st_cmd1), Convert.ToUInt32(extended_idle_time_st_cmd1), def_timeout_in_us, def_timeout_in_us);
                        ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, ff1_part_start_cmd, ff0_part_start_cmd, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_st_cmd1, ref result);

                        clear_buffer = false;
                        num_forward_frames++;
                        num_start_forward_frames++;
                    }

                    // A wait shorter than the default timeout is replaced by it, so a wait of 0
                    // still leaves the default gap before polling.
                    if(wait_before_polling_in_us < def_timeout_in_us)
                    {
                        wait_before_polling_in_us = def_timeout_in_us;
                    }
                    cNumbers.Clip(ref wait_before_polling_in_us, uint.MaxValue, 0);

                    // The start frame is always added once here. With send-twice it appears twice,
                    // and the earlier copy uses the default timeout.
                    cSessionControl session_control_st_cmd2 = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time_st_cmd1), Convert.ToUInt32(extended_idle_time_st_cmd1), wait_before_polling_in_us, wait_before_polling_in_us);
                    ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, ff1_part_start_cmd, ff0_part_start_cmd, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_st_cmd2, ref result);

                    clear_buffer = false;
                    num_forward_frames++;
                    num_start_forward_frames++;


                    byte ff1_part_polling_cmd = Convert.ToByte((polling_frame >> 8) & 0xFF);
                    byte ff0_part_polling_cmd = Convert.ToByte(polling_frame & 0xFF);

                    long extended_idle_time_polling_cmd = def_idle_time_in_us;
                    cNumbers.Clip(ref extended_idle_time_polling_cmd, 32767, 0);
                    extended_idle_time_polling_cmd += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                    cNumbers.Clip(ref extended_idle_time_polling_cmd, 32767, 0);

                    // Polls get the same floor: a delay below the default timeout is raised to it.
                    if (polling_delay < def_timeout_in_us)
                    {
                        polling_delay = def_timeout_in_us;
                    }
                    cNumbers.Clip(ref polling_delay, uint.MaxValue, 0);

                    cSessionControl session_control_polling_cmd = new cSessionControl(0, polling_loops, Convert.ToUInt32(extended_idle_time_polling_cmd), Convert.ToUInt32(extended_idle_time_polling_cmd), polling_delay, polling_delay);
                    ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, ff1_part_polling_cmd, ff0_part_polling_cmd, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_polling_cmd, ref result);

                    clear_buffer = false;
                    num_forward_frames += polling_loops;
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }

                // Both counters roll back together on failure.
                num_forward_frames = previous_num_forward_frames;
                num_start_forward_frames = previous_num_start_forward_frames;
            }
            return false;
        }

        /// <summary>
        /// List form of SendCommandAsTimeMeasure. Each non-null start command is validated and
        /// encoded with its own idle and timeout overrides, with no device-type or send-twice
        /// handling. Any invalid or unencodable entry returns false. start_command_ok reflects the
        /// last non-null entry, so a list of only nulls fails.
        /// </summary>
        public bool SendCommandListAsTimeMeasure(byte app_id, List<cCommandElement> start_commands, uint wait_before_polling_in_us, eDaliCommand polling_command, byte? polling_additional_data, eAddressType polling_address_type, byte? polling_address_info,
           ushort polling_loops, uint polling_delay,
           ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            if (start_commands == null)
            {
                return false;
            }

            List<ushort> start_frame_list = new List<ushort>();
            List<uint?> start_min_idle_time_list = new List<uint?>();
            List<uint?> start_min_timeout_list = new List<uint?>();

            bool start_command_ok = false;
            for (int i = 0; i < start_commands.Count; i++)
            {
                if (start_commands[i] != null)
                {
                    start_command_ok = false;
                    eDaliCommand start_dali_command = cDALIConstants.ValidateCommand(start_commands[i].command, start_commands[i].additional_data, out start_command_ok);

                    if (!start_command_ok)
                    {
                        return false;
                    }
                    else
                    {
                        ushort start_command_frame = 0;
                        if (cDALIConstants.GetForwardFrame(start_dali_command, start_commands[i].additional_data, start_commands[i].address_type, start_commands[i].address_info, out start_command_frame))
                        {
                            start_frame_list.Add(start_command_frame);
                            start_min_idle_time_list.Add(start_commands[i].min_idle_time.HasValue ? (uint?)(start_commands[i].min_idle_time.Value) : (uint?)null);
                            start_min_timeout_list.Add(start_commands[i].min_timeout);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            bool polling_command_ok = false;
            eDaliCommand polling_dali_command = cDALIConstants.ValidateCommand(polling_command, polling_additional_data, out polling_command_ok);
            

            if (start_command_ok && polling_command_ok)
            {
                ushort polling_command_frame = 0;
                if (cDALIConstants.GetForwardFrame(polling_dali_command, polling_additional_data, polling_address_type, polling_address_info, out polling_command_frame))
                {
                    return this.SendForwardFrameListAsTimeMeasure(app_id, start_frame_list, start_min_idle_time_list, start_min_timeout_list, wait_before_polling_in_us,
                        polling_command_frame, polling_loops, polling_delay, ref result, ref num_forward_frames, ref num_start_forward_frames);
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

        /// <summary>
        /// Like SendForwardFrameAsTimeMeasure, but for 1 to 31 start frames, each with the
        /// override-or-default idle and timeout of SendForwardFrameList and none marked last. With
        /// the polling entry that makes at most 32 entries. The last start frame's timeout is
        /// raised to wait_before_polling_in_us when the wait is longer: overrides of 3000 and a
        /// wait of 50000 give it 50000.
        /// </summary>
        private bool SendForwardFrameListAsTimeMeasure(byte app_id, List<ushort> start_frames, List<uint?> start_min_idle_times, List<uint?> start_min_timeouts, uint wait_before_polling_in_us, ushort polling_frame, ushort polling_loops, uint polling_delay,
            ref cSessionResult result, ref int num_forward_frames, ref int num_start_forward_frames)
        {
            if (polling_loops < 1)
            {
                return false;
            }

            //Attention! excepts 31 als MAX forward frames, one more for timeout
            uint def_timeout_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.MaxTimeoutForwardFrameIdleTime()));
            uint def_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings.DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(0x8001)));

            if (cProbitFramework.PBInterface != null && start_frames != null && start_min_idle_times != null && start_min_timeouts != null)
            {
                if (start_frames.Count > 31 || start_frames.Count < 1)
                {
                    return false;
                }

                int previous_num_forward_frames = num_forward_frames;
                int previous_num_start_forward_frames = num_start_forward_frames;
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frames
                if (ok)
                {
                    bool clear_buffer = true;

                    for (int i = 0; i < start_frames.Count; i++)
                    {
                        byte ff1_part = Convert.ToByte((start_frames[i] >> 8) & 0xFF);
                        byte ff0_part = Convert.ToByte(start_frames[i] & 0xFF);

                        //Set idle time
                        long extended_idle_time = def_idle_time_in_us;
                        if (i < start_min_idle_times.Count)
                        {
                            if (start_min_idle_times[i].HasValue)
                            {
                                extended_idle_time = Convert.ToInt64(start_min_idle_times[i].Value);
                            }
                        }
                        cNumbers.Clip(ref extended_idle_time, 32767, 0);
                        extended_idle_time += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                        cNumbers.Clip(ref extended_idle_time, 32767, 0);

                        //Set timeout
                        uint extended_timeout = def_timeout_in_us;
                        if (i < start_min_timeouts.Count)
                        {
                            if (start_min_timeouts[i].HasValue)
                            {
                                extended_timeout = Convert.ToUInt32(start_min_timeouts[i].Value);
                            }
                        }
                        // Earlier start frames keep their own timeouts; only the gap before
                        // polling takes the wait.
                        if(i == start_frames.Count - 1 && (wait_before_polling_in_us > extended_timeout))
                        {
                            extended_timeout = wait_before_polling_in_us;
                        }
                        cNumbers.Clip(ref extended_timeout, uint.MaxValue, 0);

                        //Add to buffer
                        cSessionControl session_control_send_twice = new cSessionControl(0, 1, Convert.ToUInt32(extended_idle_time), Convert.ToUInt32(extended_idle_time), extended_timeout, extended_timeout);
                        ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, false, ff1_part, ff0_part, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_send_twice, ref result);

                        clear_buffer = false;
                        num_forward_frames++;
                        num_start_forward_frames++;
                    }

                    byte ff1_part_polling_cmd = Convert.ToByte((polling_frame >> 8) & 0xFF);
                    byte ff0_part_polling_cmd = Convert.ToByte(polling_frame & 0xFF);

                    long extended_idle_time_polling_cmd = def_idle_time_in_us;
                    cNumbers.Clip(ref extended_idle_time_polling_cmd, 32767, 0);
                    extended_idle_time_polling_cmd += Convert.ToInt64(cNumbers.Round(cDALITimings.GetStopBitIdle(cDRS2.m_te_high, true)));
                    cNumbers.Clip(ref extended_idle_time_polling_cmd, 32767, 0);

                    if (polling_delay < def_timeout_in_us)
                    {
                        polling_delay = def_timeout_in_us;
                    }
                    cNumbers.Clip(ref polling_delay, uint.MaxValue, 0);

                    cSessionControl session_control_polling_cmd = new cSessionControl(0, polling_loops, Convert.ToUInt32(extended_idle_time_polling_cmd), Convert.ToUInt32(extended_idle_time_polling_cmd), polling_delay, polling_delay);
                    ok &= cProbitFramework.PBInterface.AddDALIForwardFrame(app_id, clear_buffer, true, ff1_part_polling_cmd, ff0_part_polling_cmd, cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time, session_control_polling_cmd, ref result);

                    clear_buffer = false;
                    num_forward_frames += polling_loops;
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }

                num_forward_frames = previous_num_forward_frames;
                num_start_forward_frames = previous_num_start_forward_frames;
            }
            return false;
        }

        /// <summary>
        /// Collects preprocessed frames for SendForwardFrameList2. Entries that are null, lack
        /// preprocessed data or have zero transmits are skipped. A frame without its start bit gets
        /// one set just above its top bit: 0xFF00 of size 16 becomes 0x1FF00 of size 17. Without
        /// transmit info, all four time overrides are null and defaults apply.
        /// </summary>
        public bool SendCommandList2(byte app_id, List<cCommandElementBase> commands, ref cSessionResult result, ref int num_forward_frames)
        {
            if (commands == null)
            {
                return false;
            }

            List<ulong> frame_list = new List<ulong>();
            List<byte> frame_size_list = new List<byte>();
            List<uint?> min_idle_time_list_1 = new List<uint?>();
            List<uint?> min_idle_time_list_2 = new List<uint?>();
            List<uint?> min_timeout_list_1 = new List<uint?>();
            List<uint?> min_timeout_list_2 = new List<uint?>();
            List<ushort> number_of_transmit_list = new List<ushort>();
            
            for (int i = 0; i < commands.Count; i++)
            {
                if (commands[i] != null)
                {
                    if (commands[i].m_preprocessed_data != null && commands[i].m_preprocessed_data.m_number_of_transmits > 0)
                    {
                        ulong frame = commands[i].m_preprocessed_data.m_frame;
                        byte frame_size = commands[i].m_preprocessed_data.m_frame_size;

                        if(!commands[i].m_preprocessed_data.m_includes_start_bit)
                        {
                            frame = frame | ((ulong)0b1 << frame_size);
                            frame_size++;
                        }

                        frame_list.Add(frame);
                        frame_size_list.Add(frame_size);
                        if(commands[i].m_transmit_info != null)
                        {
                            // The four transmit-info times map, in order, to idle before the first
                            // loop, idle before other loops, timeout after the last loop and
                            // timeout after other loops.
                            min_idle_time_list_1.Add(commands[i].m_transmit_info.m_min_idle_time_before_first_session_loop);
                            min_idle_time_list_2.Add(commands[i].m_transmit_info.m_min_idle_time_before_other_session_loops);
                            min_timeout_list_1.Add(commands[i].m_transmit_info.m_min_idle_time_after_last_session_loop);
                            min_timeout_list_2.Add(commands[i].m_transmit_info.m_min_idle_time_after_other_session_loops);
                        }
                        else
                        {
                            min_idle_time_list_1.Add(null);
                            min_idle_time_list_2.Add(null);
                            min_timeout_list_1.Add(null);
                            min_timeout_list_2.Add(null);
                        }
                        number_of_transmit_list.Add(commands[i].m_preprocessed_data.m_number_of_transmits);
                    }
                }
            }


            return frame_list.Count > 0 && this.SendForwardFrameList2(app_id, frame_list, frame_size_list, min_idle_time_list_1, min_idle_time_list_2, min_timeout_list_1, min_timeout_list_2, number_of_transmit_list, ref result, ref num_forward_frames);
        }

        /// <summary>
        /// Sends up to 32 bit frames through AddBitFrame2, each with its transmit count as loops,
        /// clipped to 1..0x7FFF. Idle before the first loop defaults to the maximum settling time
        /// for the first frame and the recommended one for later frames; idle between loops
        /// defaults to the recommended one. Both timeouts default to the recommended minimum and
        /// are adjusted by cCorrection. num_forward_frames grows by each frame's loop count.
        /// </summary>
        private bool SendForwardFrameList2(byte app_id, List<ulong> frames, List<byte> frame_sizes,
            List<uint?> min_idle_times_1, List<uint?> min_idle_times_2,
            List<uint?> min_timeouts_1, List<uint?> min_timeouts_2,
            List<ushort> number_of_transmits, 
            ref cSessionResult result, ref int num_forward_frames)
        {
            //Attention! excepts 32 as MAX forward frames
            uint last_frame_timeout_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedMinTimeout()));
            uint preset_idle_time_in_us_1 = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetMaxSettlingTime(1)));
            uint preset_idle_time_in_us_2 = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedSettlingTime(1)));
            
            if (cProbitFramework.PBInterface != null && frames != null && frame_sizes != null && min_idle_times_1 != null && min_idle_times_2 != null && min_timeouts_1 != null && min_timeouts_2 != null && number_of_transmits != null)
            {
                if (frames.Count > cDRS2.PIPE_BUFFER_LENGTH || frames.Count < 1)
                {
                    return false;
                }

                int previous_num_forward_frames = num_forward_frames;
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frame
                if (ok)
                {
                    bool clear_buffer = true;

                    for (int i = 0; i < frames.Count; i++)
                    {
                        //Set idle time
                        uint extended_idle_time_1 = preset_idle_time_in_us_1; //from DALI bus idle to ff1
                        if (i > 0)
                        {
                            extended_idle_time_1 = preset_idle_time_in_us_2; //from ff2 to ff1
                        }

                        if (i < min_idle_times_1.Count)
                        {
                            if (min_idle_times_1[i].HasValue)
                            {
                                extended_idle_time_1 = min_idle_times_1[i].Value;
                            }
                        }
                        // Both idles are capped at the edition 2 maximum forward-frame idle plus
                        // the maximum timeout.
                        cNumbers.Clip(ref extended_idle_time_1, cDALITimings2.Ed2Max_MaxForwardFrameIdleTime() + cDALITimings2.Ed2Max_MaxTimeoutForwardFrameIdleTime(), 0);
                        
                        uint extended_idle_time_2 = preset_idle_time_in_us_2; //from ff1 to ff2
                        if (i < min_idle_times_2.Count)
                        {
                            if (min_idle_times_2[i].HasValue)
                            {
                                extended_idle_time_2 = min_idle_times_2[i].Value;
                            }
                        }
                        cNumbers.Clip(ref extended_idle_time_2, cDALITimings2.Ed2Max_MaxForwardFrameIdleTime() + cDALITimings2.Ed2Max_MaxTimeoutForwardFrameIdleTime(), 0);

                        //Set timeout
                        uint extended_timeout_1 = last_frame_timeout_in_us; 
                        if (i < min_timeouts_1.Count)
                        {
                            if (min_timeouts_1[i].HasValue)
                            {
                                extended_timeout_1 = min_timeouts_1[i].Value;
                            }
                        }

                        uint extended_timeout_2 = last_frame_timeout_in_us;
                        if (i < min_timeouts_2.Count)
                        {
                            if (min_timeouts_2[i].HasValue)
                            {
                                extended_timeout_2 = min_timeouts_2[i].Value;
                            }
                        }
                        
                        int num_pulses_min = 0;
                        int num_pulses_max = 0;

                        // The timeout after the last loop is corrected using the pulse counts of
                        // the next frame, or of this frame when it is the last. The timeout
                        // between loops always uses this frame, since the frame follows itself
                        // there.
                        if(i < frames.Count - 1)
                        {
                            cDALIFrameInfo.GetFrameNumberOfPulses(frames[i + 1], (byte)(frame_sizes[i + 1] - 1), out num_pulses_min, out num_pulses_max);
                        }
                        else
                        {
                            cDALIFrameInfo.GetFrameNumberOfPulses(frames[i], (byte)(frame_sizes[i] - 1), out num_pulses_min, out num_pulses_max);
                        }

                        cCorrection.ApplyCorrection(cCorrection.eCorrectionType.MIN_TIMEOUT_AFTER_LAST_LOOP, ref extended_timeout_1, num_pulses_min, num_pulses_max);
                        cNumbers.Clip(ref extended_timeout_1, uint.MaxValue, 0);
                        
                        num_pulses_min = 0;
                        num_pulses_max = 0;
                        cDALIFrameInfo.GetFrameNumberOfPulses(frames[i], (byte)(frame_sizes[i] - 1), out num_pulses_min, out num_pulses_max);

                        cCorrection.ApplyCorrection(cCorrection.eCorrectionType.MIN_TIMEOUT_AFTER_OTHER_LOOP, ref extended_timeout_2, num_pulses_min, num_pulses_max);
                        cNumbers.Clip(ref extended_timeout_2, uint.MaxValue, 0);

                        //Get number of transmits
                        ushort number_of_transmit = 1;
                        if(i < number_of_transmits.Count)
                        {
                            number_of_transmit = number_of_transmits[i];
                        }
                        // A missing count defaults to 1, and the clip turns a zero from the caller
                        // into 1.
                        cNumbers.Clip(ref number_of_transmit, Convert.ToUInt16(0x7FFF), 1);

                        //Add to buffer
                        cSessionControl session_control_send_twice = new cSessionControl(0, number_of_transmit, extended_idle_time_1, extended_idle_time_2, extended_timeout_1, extended_timeout_2);
                        // Only the last frame is marked last, and only the first call clears the
                        // buffer.
                        ok &= cProbitFramework.PBInterface.AddBitFrame2(app_id, frames[i], frame_sizes[i], cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time,
                            session_control_send_twice, clear_buffer, i == frames.Count - 1, ref result);

                        clear_buffer = false;
                        num_forward_frames += number_of_transmit;
                    }
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
                num_forward_frames = previous_num_forward_frames;
            }
            return false;
        }

        /// <summary>
        /// Queues the recommended settling idle for the given priority as high-level entries in the
        /// buffer.
        /// </summary>
        public bool BuildDefaultMinimumIdle2(byte app_id, int? priority, bool clear_buffer, ref cSessionResult result)
        {
            uint preset_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedSettlingTime(priority)));
            return this.BuildIdleState2(app_id, preset_idle_time_in_us, clear_buffer, ref result);
        }

        /// <summary>
        /// Splits an idle into 15-bit high entries: each full 32767 becomes 0xFFFF and the
        /// remainder one entry with bit 15 set. Example: 70000 gives 0xFFFF, 0xFFFF and 0x8000 |
        /// 4466. An idle of 0 still produces one zero-length entry 0x8000.
        /// </summary>
        public bool BuildIdleState2(byte app_id, uint idle_duration, bool clear_buffer, ref cSessionResult result)
        {
            cNumbers.Clip(ref idle_duration, uint.MaxValue, 0);

            List<ushort> idle_state_list = new List<ushort>();

            while (idle_duration > 32767)
            {
                idle_duration -= 32767;
                idle_state_list.Add(0xFFFF);
            }

            idle_state_list.Add(Convert.ToUInt16((idle_duration & 32767) | 32768));
            return this.BuildTiming2(app_id, idle_state_list, clear_buffer, ref result);
        }

        /// <summary>
        /// Adds raw level entries, 16 per BuildSessionBufferTiming call, each with an empty session
        /// control. Only the first chunk can clear, depending on clear_buffer. It follows the
        /// shared open-or-append session pattern and returns false for an empty list.
        /// </summary>
        public bool BuildTiming2(byte app_id, List<ushort> data, bool clear_buffer, ref cSessionResult result)
        {
            if (cProbitFramework.PBInterface != null && data != null)
            {
                if (data.Count < 1)
                {
                    return false;
                }

                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set buffer to transmit
                if (ok)
                {
                    List<cTimingData> timing_data_list = new List<cTimingData>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        cTimingData timing_data = new cTimingData(Convert.ToUInt16(data[i] & 32767), (data[i] & 32768) != 0);
                        timing_data_list.Add(timing_data);

                        // Example: 40 entries go out as 16, 16 and 8.
                        if (timing_data_list.Count == 16 || i == data.Count - 1)
                        {
                            cSessionControl session_control = new cSessionControl(0, 0, 0, 0, 0, 0);
                            ok &= cProbitFramework.PBInterface.BuildSessionBufferTiming(app_id, clear_buffer, session_control, timing_data_list, ref result);

                            clear_buffer = false;
                            timing_data_list = new List<cTimingData>();
                        }
                    }
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Like SendCommandList2, but the buffer is built entry by entry, with the same skipping
        /// and start-bit rule. The two idle lists come from the after-last and after-other loop
        /// times, which BuildForwardFrameList2 turns into idle entries after each transmit.
        /// </summary>
        public bool BuildCommandList2(byte app_id, List<cCommandElementBase> commands, bool clear_buffer, ref cSessionResult result)
        {
            if (commands == null)
            {
                return false;
            }

            List<ulong> frame_list = new List<ulong>();
            List<byte> frame_size_list = new List<byte>();
            List<uint?> min_idle_time_list_1 = new List<uint?>();
            List<uint?> min_idle_time_list_2 = new List<uint?>();
            List<ushort> number_of_transmit_list = new List<ushort>();

            for (int i = 0; i < commands.Count; i++)
            {
                if (commands[i] != null)
                {
                    if (commands[i].m_preprocessed_data != null && commands[i].m_preprocessed_data.m_number_of_transmits > 0)
                    {
                        ulong frame = commands[i].m_preprocessed_data.m_frame;
                        byte frame_size = commands[i].m_preprocessed_data.m_frame_size;

                        if (!commands[i].m_preprocessed_data.m_includes_start_bit)
                        {
                            frame = frame | ((ulong)0b1 << frame_size);
                            frame_size++;
                        }

                        frame_list.Add(frame);
                        frame_size_list.Add(frame_size);
                        if (commands[i].m_transmit_info != null)
                        {
                            min_idle_time_list_1.Add(commands[i].m_transmit_info.m_min_idle_time_after_last_session_loop);
                            min_idle_time_list_2.Add(commands[i].m_transmit_info.m_min_idle_time_after_other_session_loops);
                        }
                        else
                        {
                            min_idle_time_list_1.Add(null);
                            min_idle_time_list_2.Add(null);
                        }
                        number_of_transmit_list.Add(commands[i].m_preprocessed_data.m_number_of_transmits);
                    }
                }
            }


            return frame_list.Count > 0 && this.BuildForwardFrameList2(app_id, frame_list, frame_size_list, min_idle_time_list_1, min_idle_time_list_2, number_of_transmit_list, clear_buffer, ref result);
        }

        /// <summary>
        /// Each transmit becomes its own BuildBitFrame2 entry with an empty session control, then
        /// an idle entry: after-last for the final transmit, after-other for the rest. A value of 0
        /// adds no idle, null adds the recommended default, anything else that exact idle, and a
        /// missing list position adds none. Example: 3 transmits with after-other 0 and after-last
        /// null give frame, frame, frame, default idle.
        /// </summary>
        private bool BuildForwardFrameList2(byte app_id, List<ulong> frames, List<byte> frame_sizes,
           List<uint?> min_idle_after_last, List<uint?> min_idle_after_other,
           List<ushort> number_of_transmits,
           bool clear_buffer, ref cSessionResult result)
        {
            if (cProbitFramework.PBInterface != null && frames != null && frame_sizes != null && min_idle_after_last != null && min_idle_after_other != null && number_of_transmits != null)
            {
                if (frames.Count < 1)
                {
                    return false;
                }

                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set dali forward frame
                if (ok)
                {
                    for (int i = 0; i < frames.Count; i++)
                    {
                        //Get number of transmits
                        ushort number_of_transmit = 1;
                        if (i < number_of_transmits.Count)
                        {
                            number_of_transmit = number_of_transmits[i];
                        }
                        cNumbers.Clip(ref number_of_transmit, Convert.ToUInt16(0x7FFF), 1);

                        for (int transmits = 0; transmits < number_of_transmit; transmits++)
                        {
                            cSessionControl session_control_send_twice = new cSessionControl(0, 0, 0, 0, 0, 0);
                            ok &= cProbitFramework.PBInterface.BuildBitFrame2(app_id, frames[i], frame_sizes[i], cDRS2.m_te_high, cDRS2.m_te_low, cDRS2.m_rise_time, cDRS2.m_fall_time,
                                clear_buffer, session_control_send_twice, ref result);

                            clear_buffer = false;

                            //Backward idle
                            if (transmits == number_of_transmit - 1)
                            {
                                if (i < min_idle_after_last.Count)
                                {
                                    // For a nullable, null != 0 is true, so a null value reaches
                                    // this branch and gets the default idle.
                                    if (min_idle_after_last[i] != 0)
                                    {
                                        if (min_idle_after_last[i] == null)
                                        {
                                            // When result reports OPENED, as StartSession requires
                                            // later in this method, the nested call only appends
                                            // and does not start a session of its own.
                                            ok &= this.BuildDefaultMinimumIdle2(app_id, null, clear_buffer, ref result);
                                        }
                                        else
                                        {
                                            ok &= this.BuildIdleState2(app_id, min_idle_after_last[i].Value, clear_buffer, ref result);
                                        }
                                        clear_buffer = false;
                                    }
                                }
                            }
                            else
                            {
                                if (i < min_idle_after_other.Count)
                                {
                                    if (min_idle_after_other[i] != 0)
                                    {
                                        if (min_idle_after_other[i] == null)
                                        {
                                            ok &= this.BuildDefaultMinimumIdle2(app_id, null, clear_buffer, ref result);
                                        }
                                        else
                                        {
                                            ok &= this.BuildIdleState2(app_id, min_idle_after_other[i].Value, clear_buffer, ref result);
                                        }
                                        clear_buffer = false;
                                    }
                                }
                            }
                        }
                    }
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns whatever the buffer holds into a session. Missing fields of the caller's
        /// session_control are filled in place: 0 loops become 1, idle before the first and other
        /// loops default to the maximum and recommended settling times, and both idles after loops
        /// to the recommended minimum timeout. One zero-length high entry carrying it is then
        /// appended. The caller's object keeps these defaults afterwards.
        /// </summary>
        public bool SendBuildedSession2(byte app_id, cSessionControl session_control, ref cSessionResult result)
        {
            //Attention! excepts 32 as MAX forward frames
            uint def_last_frame_idle_time_in_us = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedMinTimeout()));
            uint def_setting_time_in_us_1 = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetMaxSettlingTime(1)));
            uint def_setting_time_in_us_2 = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedSettlingTime(1)));


            if (cProbitFramework.PBInterface != null && session_control != null)
            {
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                //Set buffer to transmit
                if (ok)
                {
                    if (session_control.m_session_loops == 0)
                    {
                        session_control.m_session_loops = 1;
                    }

                    if(!session_control.m_minimum_idle_time_before_first_session_loop.HasValue)
                    {
                        session_control.m_minimum_idle_time_before_first_session_loop = def_setting_time_in_us_1;
                    }
                    if (!session_control.m_minimum_idle_time_before_other_session_loops.HasValue)
                    {
                        session_control.m_minimum_idle_time_before_other_session_loops = def_setting_time_in_us_2;
                    }
                    if (!session_control.m_minimum_idle_time_after_last_session_loop.HasValue)
                    {
                        session_control.m_minimum_idle_time_after_last_session_loop = def_last_frame_idle_time_in_us;
                    }
                    if (!session_control.m_minimum_idle_time_after_other_session_loops.HasValue)
                    {
                        session_control.m_minimum_idle_time_after_other_session_loops = def_last_frame_idle_time_in_us;
                    }

                    List<cTimingData> timing_data_list = new List<cTimingData>();
                    cTimingData timing_data = new cTimingData(0, true);
                    timing_data_list.Add(timing_data);

                    // clear_buffer is false, so the entries added earlier by the Build methods
                    // stay in place ahead of this one.
                    ok &= cProbitFramework.PBInterface.BuildSessionBufferTiming(app_id, false, session_control, timing_data_list, ref result);
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Polls the handler every 6 ms until it reports ready. It returns true at once when
        /// already ready, and false once more than timeout_in_ms has passed.
        /// </summary>
        public bool WaitUntilReadyForTransmit(int timeout_in_ms)
        {
            if(this.m_com_handler != null)
            {
                long start_time = cTime.GetNow(cTime.eDeltaFormat.MILLI_SECONDS);

                while (!this.m_com_handler.IsProbitDeviceReadyForTransmit())
                {
                    if(cTime.GetDelta(cTime.eDeltaFormat.MILLI_SECONDS, start_time) > timeout_in_ms)
                    {
                        return false;
                    }
                    Thread.Sleep(6);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves the whole wait to the handler; returns false without one.
        /// </summary>
        public bool WakeUpAfterNextReadyForTransmit(int timeout_in_ms)
        {
            if(this.m_com_handler != null)
            {
                return this.m_com_handler.WakeUpAfterNextProbitReadyForTransmit(timeout_in_ms);
            }
            return false;
        }

        /// <summary>
        /// Stops the running transmission and then empties the session buffer and pipe, inside a
        /// session opened for this unless the result already reports OPENED.
        /// </summary>
        public bool AbortLoop(byte app_id, ref cSessionResult result)
        {
            if (cProbitFramework.PBInterface != null)
            {
                bool ok = true;

                bool session_was_already_opened = false;
                if (result != null && result.GetResult() == eSessionResult.OPENED)
                {
                    session_was_already_opened = true;
                }

                //Open new DALI application
                if (!session_was_already_opened)
                {
                    ok &= this.OpenSession(app_id, ref result);
                }

                if (ok)
                {
                    // Compound &= does not short-circuit, so the clear runs even when the stop
                    // call fails.
                    ok &= cProbitFramework.PBInterface.StopCurrentSessionTransmission(app_id, ref result);
                    ok &= cProbitFramework.PBInterface.ClearSessionBufferAndSessionPipe(app_id, ref result);
                }

                //Start session
                if (ok && result != null)
                {
                    //Return if session was already opened
                    if (session_was_already_opened)
                    {
                        return true;
                    }
                    else
                    {
                        //Starts new DALI application
                        if (this.StartSession(app_id, ref result))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a new session for the application id without retries. The handler writes its
        /// outcome to result, and StartSession checks it.
        /// </summary>
        private bool OpenSession(byte app_id, ref cSessionResult result)
        {
            if (this.m_com_handler != null)
            {
                return this.m_com_handler.OpenNewApplicationSession(app_id, eSessionRetries.NO_RETRY, ref result);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Starts only a session whose result reports OPENED, on the medium-priority queue. Callers
        /// reach it only after every buffer step succeeded.
        /// </summary>
        private bool StartSession(byte app_id, ref cSessionResult result)
        {
            if (this.m_com_handler != null && result != null && result.GetResult() == eSessionResult.OPENED)
            {
                return this.m_com_handler.StartApplicationSession(app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
