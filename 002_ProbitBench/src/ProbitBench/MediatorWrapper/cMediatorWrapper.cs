/*
 * Connects macro and sniffer clients to a communication handler. Callers queue command lists. A
 * transceive worker thread pre-processes and sends one list at a time through the DRS, then counts
 * incoming DRS results to learn when that list has been answered. Every received result goes on to
 * a second worker, which maps it back to a command object and raises the answer callbacks on its
 * own thread. Init must run first: it registers the result queue, picks the frame stream and
 * starts both threads, and Uninit undoes this. Global addresses chosen in combo boxes are stored
 * per command version and applied at pre-processing, while SetOutput, GetInput and the
 * compare-slot methods drive the connected hardware directly, by device kind.
 */
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.DRS;
using ProbitBench.CommunicationHandler.MeasureInterface;
using ProbitBench.CommunicationHandler.StreamDefines;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitBench.MeasurementFramework;
using ProbitBench.ProbitFramework;
using ProbitBench.SequenceWrapper;
using ProbitBench.SimulatorFramework;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.MacroInterface;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.Enum;
using SupportLibrary.List;
using SupportLibrary.Threading;
using SupportLibrary.Time;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace ProbitBench.MediatorWrapper
{
    /// <summary>
    /// One instance serves one application id on one communication handler. Its queues are shared
    /// between the calling threads and the two worker threads, and each queue is guarded by a lock
    /// on the queue object itself.
    /// </summary>
    internal class cMediatorWrapper : iMacro, iSniffer
    {
        #region Private Members
        /// <summary>
        /// Sleep in milliseconds between polling passes of both worker threads, so a newly queued
        /// list is picked up on roughly this time scale.
        /// </summary>
        private const Int32 DEFAULT_CHECK_TIMEOUT = 10;
        private const ThreadPriority TRANSCEIVE_FRAMES_PRIORITY = ThreadPriority.Normal;
        /// <summary>
        /// Upper bound in milliseconds for each Join in StopReceiveThread and for every
        /// cSessionResult.WaitOne in the hardware methods, so a stalled thread or session is
        /// abandoned instead of blocking the caller.
        /// </summary>
        private const Int32 DEFAULT_THREAD_JOIN_TIMEOUT = 2000;
        /// <summary>
        /// How long the transceive thread waits for the next result, measured with cTime in the
        /// OTHER_US delta format from the last send or the last received result. The clock restarts
        /// at each result, so a long list does not time out as long as answers keep arriving.
        /// </summary>
        private const Int64 MEDIATOR_TRANSMIT_WAIT_FOR_ANSWER_TIMEOUT = 5000;

        /// <summary>
        /// Set only by Init. While it is null the transmit path sends nothing and LoadFromFile
        /// returns null.
        /// </summary>
        private cCommunicationHandler m_com_handler = null;
        /// <summary>
        /// Passed to every DRS send and every hardware session request made by this instance.
        /// </summary>
        private Byte m_app_id = 0;

        /// <summary>
        /// Signature of answer handlers. related_device_type is filled only for results whose
        /// forward frame is decoded on the FF path; the FF24 and FF32 paths leave it null.
        /// </summary>
        internal delegate void dAnswerCallback(sDRSResult result, Int32? related_device_type, cCommandElementBase related_command);

        /// <summary>
        /// Multicast list of answer handlers, invoked on the report thread for each received result
        /// that maps to a known command.
        /// </summary>
        private dAnswerCallback m_answer_callback = null;

        /// <summary>
        /// Subscribers per command version (2 to 7), told after the matching global address has
        /// changed. They are combined with Delegate.Combine and only cleared by Init or Uninit.
        /// </summary>
        private SupportLibrary.Delegates.dVoidMethod m_address_2_changed_callback = null;
        private SupportLibrary.Delegates.dVoidMethod m_address_3_changed_callback = null;
        private SupportLibrary.Delegates.dVoidMethod m_address_4_changed_callback = null;
        private SupportLibrary.Delegates.dVoidMethod m_address_5_changed_callback = null;
        private SupportLibrary.Delegates.dVoidMethod m_address_6_changed_callback = null;
        private SupportLibrary.Delegates.dVoidMethod m_address_7_changed_callback = null;

        /// <summary>
        /// The combo-box driven handlers that hold the current selection for each version;
        /// InitGlobalAddressHandlerN replaces each one wholesale.
        /// </summary>
        private cAddressHandler m_global_address_handler_2 = null;
        private cAddressHandler m_global_address_handler_3 = null;
        private cAddressHandler m_global_address_handler_4 = null;
        private cAddressHandler m_global_address_handler_5 = null;
        private cAddressHandler m_global_address_handler_6 = null;
        private cAddressHandler m_global_address_handler_7 = null;

        /// <summary>
        /// Carries one macro's outcome from the transceive thread back to the thread blocked in
        /// SendMacroAndWaitForAnswer. It travels as the Tag of the last command in the queued list.
        /// </summary>
        internal class cMacroResultData
        {
            /// <summary>
            /// Must be called before the object is attached to a command. The event is created
            /// signaled, so without Reset the first WaitOne would return at once with NOT_STARTED.
            /// </summary>
            public void Init()
            {
                m_macro_result.m_result = eMacroResult.NOT_STARTED;
                m_macro_result.m_answer_value = 0;
                m_wait_object.Reset();
            }
            /// <summary>
            /// The event auto-resets, so each successful wait consumes the signal and one
            /// ReleaseWait frees exactly one waiter.
            /// </summary>
            public Boolean WaitOne(Int32 timeout_ms) { return m_wait_object.WaitOne(timeout_ms); }
            public Boolean WaitOne() { return m_wait_object.WaitOne(); }
            public Boolean ReleaseWait() { return m_wait_object.Set(); }

            /// <summary>
            /// Written by the transceive thread before ReleaseWait and read by the waiter only
            /// after WaitOne returns.
            /// </summary>
            public cMacroResult m_macro_result = new cMacroResult();
            private AutoResetEvent m_wait_object = new AutoResetEvent(true);
        }

        /// <summary>
        /// Own instances filled by UpdateTestParameters through SetFromOptions. They stay null
        /// until its first call, and until then GetTestParameters returns false for every name that
        /// depends on them.
        /// </summary>
        private cSequencesOptions m_test_system_parameters = null;
        private cSequencesEd1Options m_ed1_test_parameters = null;
        private cSequencesEd2Options m_ed2_test_parameters = null;
        private cSequencesGenericOptions m_generic_test_parameters = null;

        /// <summary>
        /// One multicast slot per eCallbackNames value, indexed by the enum's numeric value. It
        /// stays null if the enum has no members.
        /// </summary>
        private dMacroCallback[] m_callback_handler = null;

        /// <summary>
        /// Registered with the DRS in Init. Results land here, and the transceive thread drains
        /// them under a lock on this queue.
        /// </summary>
        private Queue<sDRSResult> m_drs_result_queue = new Queue<sDRSResult>();

        /// <summary>
        /// StartReceiveThread creates and starts both threads and StopReceiveThread drops them. The
        /// two Boolean flags below are the stop signals each loop polls.
        /// </summary>
        private Thread m_frame_transceive_thread = null;
        private Thread m_report_received_frame_thread = null;

        private Boolean m_frame_transceive_thread_active = false;
        private Boolean m_report_received_frame_thread_active = false;

        /// <summary>
        /// Hand-over from the transceive thread to the report thread, so answer callbacks run apart
        /// from the send and receive bookkeeping.
        /// </summary>
        private Queue<sDRSResult> m_frame_received_queue = new Queue<sDRSResult>();
        /// <summary>
        /// Pending outgoing command lists, consumed one list per pass. A list's last element may
        /// carry a cMacroResultData Tag. The queue stores the caller's list object, so that list is
        /// the one later pre-processed and sent.
        /// </summary>
        private Queue<List<cCommandElementBase>> m_frame_transmit_queue = new Queue<List<cCommandElementBase>>();

        /// <summary>
        /// Current global address per command version, built with a null source.
        /// GetAllGlobalAddresses places each one at the array index equal to its version.
        /// </summary>
        private cAddressInformation2 m_global_address_2 = new cAddressInformation2(null);
        private cAddressInformation3 m_global_address_3 = new cAddressInformation3(null);
        private cAddressInformation4 m_global_address_4 = new cAddressInformation4(null);
        private cAddressInformation5 m_global_address_5 = new cAddressInformation5(null);
        private cAddressInformation6 m_global_address_6 = new cAddressInformation6(null);
        private cAddressInformation7 m_global_address_7 = new cAddressInformation7(null);

        /// <summary>
        /// Stream 1 of the time stream handler, read by GetResultDetails to find the device type
        /// that applies at a forward frame's position.
        /// </summary>
        private cTimeStream m_framestream = null;

        /// <summary>
        /// Gate for SnifferUpdateCallback. StartSniffer and StopSniffer change it only while
        /// holding the m_sniffer_queue lock.
        /// </summary>
        private Boolean m_sniffer_enabled = false;
        private List<cSnifferResult> m_sniffer_queue = new List<cSnifferResult>();
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Sizes the macro callback table to the number of eCallbackNames values, so AddCallback
        /// can index it directly. With an empty enum the table stays null and every registration
        /// returns false.
        /// </summary>
        public cMediatorWrapper()
        {
            Int32 callback_count = cEnum.GetCountOfEnum<eCallbackNames>();
            if (callback_count > 0)
            {
                m_callback_handler = new dMacroCallback[callback_count];
            }
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Turns a DRS result for a version-2 command into a short display string, and through
        /// evaluation into decoded text. The checks run in a fixed order: interface error, framing
        /// error, timeout, answer. A command without meta info, or a result matching none of the
        /// four, gives an empty string. For yes/no queries a timeout means NO and a yes answer
        /// means YES. yes_no_substitution decides whether that word or the usual text is returned.
        /// </summary>
        public static String PrintBackwardFrame(sDRSResult result, Int32? related_device_type, eDALICommand2 related_command, ref String evaluation, Boolean yes_no_substitution)
        {
            cDALICommand2MetaInfo meta_info = new cDALICommand2MetaInfo();
            if (cDALIHelper2.GetCommandMetaInfo(related_command, ref meta_info))
            {
                // Interface errors take priority, so a result that is also flagged as a framing
                // error or timeout is still reported as an interface error.
                if (result.IsError()) { return "interface error"; }
                if (result.IsAnswerFramingError()) { return "error"; }
                if (result.IsAnswerTimeout())
                {
                    String substitution = "";
                    // A yes/no query with no reply means NO, so the evaluation is built as if a
                    // zero answer had arrived and is then rewritten.
                    if (meta_info.use_yes_no_query_answer)
                    {
                        substitution = "NO";
                        cDALIHelper2.PrintBackwardFrameEvaluation(0, result.GetForwardFrame(), related_device_type, ref evaluation);
                        // Keeps the text up to and including the first '=' and appends the word.
                        // For example, an evaluation of 'Status = 0' becomes 'Status = NO'. If
                        // there is no '=', the whole evaluation becomes NO.
                        Int32 separator_index = evaluation.IndexOf("=");
                        if (separator_index >= 0)
                        {
                            evaluation = evaluation.Substring(0, separator_index + 1) + " " + substitution;
                        }
                        else
                        {
                            evaluation = substitution;
                        }
                    }
                    // With substitution off, a timed-out yes/no query still returns timeout, even
                    // though evaluation now says NO.
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return "timeout";
                }
                if (result.IsAnswer())
                {
                    String substitution = "";
                    // For a yes/no query only an answer flagged yes gets an evaluation. Any other
                    // reply leaves evaluation as passed in and returns the formatted value.
                    if (meta_info.use_yes_no_query_answer)
                    {
                        if (result.IsAnswerYes())
                        {
                            substitution = "YES";
                            cDALIHelper2.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), related_device_type, ref evaluation);
                        }
                    }
                    else
                    {
                        cDALIHelper2.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), related_device_type, ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    // The raw answer is formatted by the shared cDALIHelper, the same for every
                    // command version.
                    return cDALIHelper.GetValue(result.GetAnswer());
                }
            }
            return "";
        }
        /// <summary>
        /// Same decision order as the version-2 overload, using the version-3 helper and meta info.
        /// It takes no device type, and on a timed-out yes/no query the helper's evaluation is kept
        /// as written, without the '=' rewrite.
        /// </summary>
        public static String PrintBackwardFrame(sDRSResult result, eDALICommand3 related_command, ref String evaluation, Boolean yes_no_substitution)
        {
            cDALICommand3MetaInfo meta_info = new cDALICommand3MetaInfo();
            if (cDALIHelper3.GetCommandMetaInfo(related_command, ref meta_info))
            {
                if (result.IsError()) { return "interface error"; }
                if (result.IsAnswerFramingError()) { return "error"; }
                if (result.IsAnswerTimeout())
                {
                    String substitution = "";
                    if (meta_info.use_yes_no_query_answer)
                    {
                        substitution = "NO";
                        cDALIHelper3.PrintBackwardFrameEvaluation(0, result.GetForwardFrame(), ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return "timeout";
                }
                if (result.IsAnswer())
                {
                    String substitution = "";
                    if (meta_info.use_yes_no_query_answer)
                    {
                        if (result.IsAnswerYes())
                        {
                            substitution = "YES";
                            cDALIHelper3.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                        }
                    }
                    else
                    {
                        cDALIHelper3.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return cDALIHelper.GetValue(result.GetAnswer());
                }
            }
            return "";
        }
        /// <summary>
        /// Mirrors the version-3 overload with the version-4 helper and meta info.
        /// </summary>
        public static String PrintBackwardFrame(sDRSResult result, eDALICommand4 related_command, ref String evaluation, Boolean yes_no_substitution)
        {
            cDALICommand4MetaInfo meta_info = new cDALICommand4MetaInfo();
            if (cDALIHelper4.GetCommandMetaInfo(related_command, ref meta_info))
            {
                if (result.IsError()) { return "interface error"; }
                if (result.IsAnswerFramingError()) { return "error"; }
                if (result.IsAnswerTimeout())
                {
                    String substitution = "";
                    if (meta_info.use_yes_no_query_answer)
                    {
                        substitution = "NO";
                        cDALIHelper4.PrintBackwardFrameEvaluation(0, result.GetForwardFrame(), ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return "timeout";
                }
                if (result.IsAnswer())
                {
                    String substitution = "";
                    if (meta_info.use_yes_no_query_answer)
                    {
                        if (result.IsAnswerYes())
                        {
                            substitution = "YES";
                            cDALIHelper4.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                        }
                    }
                    else
                    {
                        cDALIHelper4.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return cDALIHelper.GetValue(result.GetAnswer());
                }
            }
            return "";
        }
        /// <summary>
        /// Mirrors the version-3 overload with the version-5 helper and meta info.
        /// </summary>
        public static String PrintBackwardFrame(sDRSResult result, eDALICommand5 related_command, ref String evaluation, Boolean yes_no_substitution)
        {
            cDALICommand5MetaInfo meta_info = new cDALICommand5MetaInfo();
            if (cDALIHelper5.GetCommandMetaInfo(related_command, ref meta_info))
            {
                if (result.IsError()) { return "interface error"; }
                if (result.IsAnswerFramingError()) { return "error"; }
                if (result.IsAnswerTimeout())
                {
                    String substitution = "";
                    if (meta_info.use_yes_no_query_answer)
                    {
                        substitution = "NO";
                        cDALIHelper5.PrintBackwardFrameEvaluation(0, result.GetForwardFrame(), ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return "timeout";
                }
                if (result.IsAnswer())
                {
                    String substitution = "";
                    if (meta_info.use_yes_no_query_answer)
                    {
                        if (result.IsAnswerYes())
                        {
                            substitution = "YES";
                            cDALIHelper5.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                        }
                    }
                    else
                    {
                        cDALIHelper5.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                    }
                    if (yes_no_substitution && substitution != "") { return substitution; }
                    return cDALIHelper.GetValue(result.GetAnswer());
                }
            }
            return "";
        }
        /// <summary>
        /// Version-6 commands get no yes/no handling. yes_no_substitution is ignored, a timeout
        /// returns timeout, and every answer is evaluated and returned as its formatted value.
        /// </summary>
        public static String PrintBackwardFrame(sDRSResult result, eDALICommand6 related_command, ref String evaluation, Boolean yes_no_substitution)
        {
            cDALICommand6MetaInfo meta_info = new cDALICommand6MetaInfo();
            if (cDALIHelper6.GetCommandMetaInfo(related_command, ref meta_info))
            {
                if (result.IsError()) { return "interface error"; }
                if (result.IsAnswerFramingError()) { return "error"; }
                if (result.IsAnswerTimeout()) { return "timeout"; }
                if (result.IsAnswer())
                {
                    cDALIHelper6.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                    return cDALIHelper.GetValue(result.GetAnswer());
                }
            }
            return "";
        }
        /// <summary>
        /// Same as the version-6 overload, for version-7 commands.
        /// </summary>
        public static String PrintBackwardFrame(sDRSResult result, eDALICommand7 related_command, ref String evaluation, Boolean yes_no_substitution)
        {
            cDALICommand7MetaInfo meta_info = new cDALICommand7MetaInfo();
            if (cDALIHelper7.GetCommandMetaInfo(related_command, ref meta_info))
            {
                if (result.IsError()) { return "interface error"; }
                if (result.IsAnswerFramingError()) { return "error"; }
                if (result.IsAnswerTimeout()) { return "timeout"; }
                if (result.IsAnswer())
                {
                    cDALIHelper7.PrintBackwardFrameEvaluation((UInt32)result.GetAnswer(), result.GetForwardFrame(), ref evaluation);
                    return cDALIHelper.GetValue(result.GetAnswer());
                }
            }
            return "";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Calls Uninit first, which stops running threads and unregisters the old result queue.
        /// Init can therefore be called again to switch handlers without a double registration. A
        /// null handler leaves the instance uninitialised with no threads running.
        /// </summary>
        public void Init(cCommunicationHandler com_handler, Byte app_id)
        {
            Uninit();
            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;

                // Handlers registered before this call are dropped, so subscribers must add
                // themselves after Init.
                m_answer_callback = null;

                m_address_2_changed_callback = null;
                m_address_3_changed_callback = null;
                m_address_4_changed_callback = null;
                m_address_5_changed_callback = null;
                m_address_6_changed_callback = null;
                m_address_7_changed_callback = null;

                // Registers the application id with an empty set of application callbacks.
                m_com_handler.AddApplication(m_app_id, new cApplicationInfo.sAppCallback[] { });

                // From here on the DRS can deliver results into m_drs_result_queue, which the
                // transceive thread started below drains.
                m_com_handler.m_drs.AddDRSQueue(m_drs_result_queue);
                // GetResultDetails reads this stream when it resolves a forward frame's device
                // type.
                m_framestream = m_com_handler.m_timestream_handler.GetStream(1);

                StartReceiveThread();
            }
            else
            {
                m_com_handler = null;
                m_framestream = null;
            }
        }
        /// <summary>
        /// Stops both worker threads first, then unregisters the result queue and drops the
        /// handler, and finally clears all subscriber lists. Each step checks for null, so calling
        /// this when not initialised only clears the lists.
        /// </summary>
        public void Uninit()
        {
            StopReceiveThread();

            if (m_com_handler != null)
            {
                m_com_handler.m_drs.RemoveDRSQueue(m_drs_result_queue);
                m_com_handler = null;
                m_framestream = null;
            }
            m_answer_callback = null;

            m_address_2_changed_callback = null;
            m_address_3_changed_callback = null;
            m_address_4_changed_callback = null;
            m_address_5_changed_callback = null;
            m_address_6_changed_callback = null;
            m_address_7_changed_callback = null;
        }
        public void AddAnswerCallback(dAnswerCallback answer_callback)
        {
            // Multicast: each call adds another handler. Uninit, Init or RemoveAnswerCallback removes them.
            m_answer_callback += answer_callback;
        }
        /// <summary>
        /// Removing a handler that was never added leaves the list as it is.
        /// </summary>
        public void RemoveAnswerCallback(dAnswerCallback answer_callback)
        {
            m_answer_callback -= answer_callback;
        }
        /// <summary>
        /// Creates each options object on first use, then fills it from the matching argument with
        /// SetFromOptions. GetTestParameters reads only these four instances.
        /// </summary>
        public void UpdateTestParameters(cSequencesOptions test_system_options, cSequencesEd1Options ed1_test_option, cSequencesEd2Options ed2_test_option, cSequencesGenericOptions generic_test_options)
        {
            if (m_test_system_parameters == null) { m_test_system_parameters = new cSequencesOptions(); }
            m_test_system_parameters.SetFromOptions(test_system_options);
            if (m_ed1_test_parameters == null) { m_ed1_test_parameters = new cSequencesEd1Options(); }
            m_ed1_test_parameters.SetFromOptions(ed1_test_option);
            if (m_ed2_test_parameters == null) { m_ed2_test_parameters = new cSequencesEd2Options(); }
            m_ed2_test_parameters.SetFromOptions(ed2_test_option);
            if (m_generic_test_parameters == null) { m_generic_test_parameters = new cSequencesGenericOptions(); }
            m_generic_test_parameters.SetFromOptions(generic_test_options);
        }

        /// <summary>
        /// Each getter returns a new object built from the stored address rather than the stored
        /// instance itself; the other five versions work the same way.
        /// </summary>
        public cAddressInformation2 GetGlobalAddress2()
        {
            return new cAddressInformation2(m_global_address_2);
        }
        public cAddressInformation3 GetGlobalAddress3()
        {
            return new cAddressInformation3(m_global_address_3);
        }
        public cAddressInformation4 GetGlobalAddress4()
        {
            return new cAddressInformation4(m_global_address_4);
        }
        public cAddressInformation5 GetGlobalAddress5()
        {
            return new cAddressInformation5(m_global_address_5);
        }
        public cAddressInformation6 GetGlobalAddress6()
        {
            return new cAddressInformation6(m_global_address_6);
        }
        public cAddressInformation7 GetGlobalAddress7()
        {
            return new cAddressInformation7(m_global_address_7);
        }
        /// <summary>
        /// The index equals the command type version. Slots 0 and 1 are null, and 2 to 7 hold new
        /// objects built from the current global addresses. The transmit path and SendAnswerToFrame
        /// pass this array to cDALIHelper.PreProcessCommand.
        /// </summary>
        public Object[] GetAllGlobalAddresses()
        {
            return new Object[] { null, null, new cAddressInformation2(m_global_address_2), new cAddressInformation3(m_global_address_3),
                                  new cAddressInformation4(m_global_address_4), new cAddressInformation5(m_global_address_5),
                                  new cAddressInformation6(m_global_address_6), new cAddressInformation7(m_global_address_7) };
        }

        /// <summary>
        /// Adds a subscriber. There is no matching remove, so subscribers stay until Init or Uninit
        /// clears them. The same holds for versions 3 to 7 below.
        /// </summary>
        public void AddGlobalAddress2ChangedCallback(SupportLibrary.Delegates.dVoidMethod callback)
        {
            m_address_2_changed_callback = (SupportLibrary.Delegates.dVoidMethod)Delegate.Combine(m_address_2_changed_callback, callback);
        }
        public void AddGlobalAddress3ChangedCallback(SupportLibrary.Delegates.dVoidMethod callback)
        {
            m_address_3_changed_callback = (SupportLibrary.Delegates.dVoidMethod)Delegate.Combine(m_address_3_changed_callback, callback);
        }
        public void AddGlobalAddress4ChangedCallback(SupportLibrary.Delegates.dVoidMethod callback)
        {
            m_address_4_changed_callback = (SupportLibrary.Delegates.dVoidMethod)Delegate.Combine(m_address_4_changed_callback, callback);
        }
        public void AddGlobalAddress5ChangedCallback(SupportLibrary.Delegates.dVoidMethod callback)
        {
            m_address_5_changed_callback = (SupportLibrary.Delegates.dVoidMethod)Delegate.Combine(m_address_5_changed_callback, callback);
        }
        public void AddGlobalAddress6ChangedCallback(SupportLibrary.Delegates.dVoidMethod callback)
        {
            m_address_6_changed_callback = (SupportLibrary.Delegates.dVoidMethod)Delegate.Combine(m_address_6_changed_callback, callback);
        }
        public void AddGlobalAddress7ChangedCallback(SupportLibrary.Delegates.dVoidMethod callback)
        {
            m_address_7_changed_callback = (SupportLibrary.Delegates.dVoidMethod)Delegate.Combine(m_address_7_changed_callback, callback);
        }

        /// <summary>
        /// Binds four combo boxes to a new address handler in COMMAND_102 frame mode, whose
        /// selection changes call AdressChangedCallback2. A previous handler is deactivated and
        /// released first. The new handler is initialised and then allowed to address without meta
        /// information.
        /// </summary>
        public void InitGlobalAddressHandler2(ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value, ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value)
        {
            if (m_global_address_handler_2 != null)
            {
                m_global_address_handler_2.SetActive(false);
                m_global_address_handler_2 = null;
            }
            m_global_address_handler_2 = new cAddressHandler(this, true, cAddressHandler.eFrameModus.COMMAND_102, false, box_first_layer_address_type, box_first_layer_address_value, box_second_layer_address_type, box_second_layer_address_value, AdressChangedCallback2);
            m_global_address_handler_2.Init();
            m_global_address_handler_2.SetAllowAddressingWithoutMeta(true);
        }
        /// <summary>
        /// Same as InitGlobalAddressHandler2, with DEVICE_COMMAND_103 frame mode and
        /// AdressChangedCallback3.
        /// </summary>
        public void InitGlobalAddressHandler3(ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value, ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value)
        {
            if (m_global_address_handler_3 != null)
            {
                m_global_address_handler_3.SetActive(false);
                m_global_address_handler_3 = null;
            }
            m_global_address_handler_3 = new cAddressHandler(this, true, cAddressHandler.eFrameModus.DEVICE_COMMAND_103, false, box_first_layer_address_type, box_first_layer_address_value, box_second_layer_address_type, box_second_layer_address_value, AdressChangedCallback3);
            m_global_address_handler_3.Init();
            m_global_address_handler_3.SetAllowAddressingWithoutMeta(true);
        }
        /// <summary>
        /// Same as InitGlobalAddressHandler2, with INSTANCE_COMMAND_103 frame mode and
        /// AdressChangedCallback4.
        /// </summary>
        public void InitGlobalAddressHandler4(ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value, ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value)
        {
            if (m_global_address_handler_4 != null)
            {
                m_global_address_handler_4.SetActive(false);
                m_global_address_handler_4 = null;
            }
            m_global_address_handler_4 = new cAddressHandler(this, true, cAddressHandler.eFrameModus.INSTANCE_COMMAND_103, false, box_first_layer_address_type, box_first_layer_address_value, box_second_layer_address_type, box_second_layer_address_value, AdressChangedCallback4);
            m_global_address_handler_4.Init();
            m_global_address_handler_4.SetAllowAddressingWithoutMeta(true);
        }
        /// <summary>
        /// Same as InitGlobalAddressHandler2, with FEATURE_COMMAND_103 frame mode and
        /// AdressChangedCallback5.
        /// </summary>
        public void InitGlobalAddressHandler5(ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value, ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value)
        {
            if (m_global_address_handler_5 != null)
            {
                m_global_address_handler_5.SetActive(false);
                m_global_address_handler_5 = null;
            }
            m_global_address_handler_5 = new cAddressHandler(this, true, cAddressHandler.eFrameModus.FEATURE_COMMAND_103, false, box_first_layer_address_type, box_first_layer_address_value, box_second_layer_address_type, box_second_layer_address_value, AdressChangedCallback5);
            m_global_address_handler_5.Init();
            m_global_address_handler_5.SetAllowAddressingWithoutMeta(true);
        }
        /// <summary>
        /// Same as InitGlobalAddressHandler2, with EVENT_103 frame mode and AdressChangedCallback6.
        /// </summary>
        public void InitGlobalAddressHandler6(ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value, ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value)
        {
            if (m_global_address_handler_6 != null)
            {
                m_global_address_handler_6.SetActive(false);
                m_global_address_handler_6 = null;
            }
            m_global_address_handler_6 = new cAddressHandler(this, true, cAddressHandler.eFrameModus.EVENT_103, false, box_first_layer_address_type, box_first_layer_address_value, box_second_layer_address_type, box_second_layer_address_value, AdressChangedCallback6);
            m_global_address_handler_6.Init();
            m_global_address_handler_6.SetAllowAddressingWithoutMeta(true);
        }
        /// <summary>
        /// Same as InitGlobalAddressHandler2, with COMMAND_105 frame mode and
        /// AdressChangedCallback7.
        /// </summary>
        public void InitGlobalAddressHandler7(ComboBox box_first_layer_address_type, ComboBox box_first_layer_address_value, ComboBox box_second_layer_address_type, ComboBox box_second_layer_address_value)
        {
            if (m_global_address_handler_7 != null)
            {
                m_global_address_handler_7.SetActive(false);
                m_global_address_handler_7 = null;
            }
            m_global_address_handler_7 = new cAddressHandler(this, true, cAddressHandler.eFrameModus.COMMAND_105, false, box_first_layer_address_type, box_first_layer_address_value, box_second_layer_address_type, box_second_layer_address_value, AdressChangedCallback7);
            m_global_address_handler_7.Init();
            m_global_address_handler_7.SetAllowAddressingWithoutMeta(true);
        }
        /// <summary>
        /// Stores the handler's current selection as the version-2 global address, then notifies
        /// subscribers; the null check ignores calls while no handler is set. Sends queued
        /// afterwards pick up the new address, because GetAllGlobalAddresses reads the field at
        /// pre-processing time.
        /// </summary>
        private void AdressChangedCallback2()
        {
            if (m_global_address_handler_2 != null)
            {
                m_global_address_2 = m_global_address_handler_2.GetCurrentSelectedAddress2();
                if (m_address_2_changed_callback != null) { m_address_2_changed_callback(); }
            }
        }
        /// <summary>
        /// Versions 3 to 7 below follow AdressChangedCallback2 step for step, each with its own
        /// handler, field and subscriber list.
        /// </summary>
        private void AdressChangedCallback3()
        {
            if (m_global_address_handler_3 != null)
            {
                m_global_address_3 = m_global_address_handler_3.GetCurrentSelectedAddress3();
                if (m_address_3_changed_callback != null) { m_address_3_changed_callback(); }
            }
        }
        private void AdressChangedCallback4()
        {
            if (m_global_address_handler_4 != null)
            {
                m_global_address_4 = m_global_address_handler_4.GetCurrentSelectedAddress4();
                if (m_address_4_changed_callback != null) { m_address_4_changed_callback(); }
            }
        }
        private void AdressChangedCallback5()
        {
            if (m_global_address_handler_5 != null)
            {
                m_global_address_5 = m_global_address_handler_5.GetCurrentSelectedAddress5();
                if (m_address_5_changed_callback != null) { m_address_5_changed_callback(); }
            }
        }
        private void AdressChangedCallback6()
        {
            if (m_global_address_handler_6 != null)
            {
                m_global_address_6 = m_global_address_handler_6.GetCurrentSelectedAddress6();
                if (m_address_6_changed_callback != null) { m_address_6_changed_callback(); }
            }
        }
        private void AdressChangedCallback7()
        {
            if (m_global_address_handler_7 != null)
            {
                m_global_address_7 = m_global_address_handler_7.GetCurrentSelectedAddress7();
                if (m_address_7_changed_callback != null) { m_address_7_changed_callback(); }
            }
        }

        /// <summary>
        /// Wraps a single command in a one-element list. A null command returns false without
        /// queuing anything.
        /// </summary>
        public Boolean SendCommand(cCommandElementBase command)
        {
            return command != null && SendCommandList(cList<cCommandElementBase>.CreateList(command));
        }
        /// <summary>
        /// Only queues the list: true means it was accepted, not that it was sent or answered. A
        /// null or empty list returns false. The transceive thread takes whole lists in queue order
        /// and hands each one to the DRS as a unit.
        /// </summary>
        public Boolean SendCommandList(List<cCommandElementBase> command_list)
        {
            if (command_list != null && command_list.Count > 0)
            {
                lock (m_frame_transmit_queue)
                {
                    m_frame_transmit_queue.Enqueue(command_list);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on the report thread for every received result. Results that cannot be mapped to a
        /// known command do not reach the answer callbacks.
        /// </summary>
        private void ReturnBackwardFrameToAllControls(sDRSResult result)
        {
            cCommandElementBase related_command = null;
            Int32? related_device_type = null;
            GetResultDetails(result, out related_device_type, out related_command);

            if (related_command != null)
            {
                if (m_answer_callback != null)
                {
                    m_answer_callback(result, related_device_type, related_command);
                }
            }
        }
        /// <summary>
        /// Decodes the forward frame stored with the result by its width. FF frames go through the
        /// version-2 helper with a device type looked up in m_framestream. FF24 frames are tried as
        /// device, instance, feature and event commands, in that order. FF32 frames go to the
        /// version-7 helper. A negative time index or any other frame kind gives a null command.
        /// </summary>
        private void GetResultDetails(sDRSResult result, out Int32? related_device_type, out cCommandElementBase related_command)
        {
            // The stored forward frame and its index in the frame stream; the index is needed for
            // the device type lookup below.
            cTimeElement time_element_about_frame_with_answer = result.ff;
            Int32 found_ff_answer_at_index = result.ff_timeindex;

            UInt32 id = 0;

            related_device_type = null;

            // A negative index means no forward frame was recorded for this result.
            if (found_ff_answer_at_index >= 0)
            {   //FF (only if found)
                if (cDALIFrameInfo.IsFF(time_element_about_frame_with_answer))
                {
                    cDALIFrameInfo.GetFrameValue(time_element_about_frame_with_answer, out id);
                    // The device type found in the frame stream at the forward frame's position is
                    // passed to GetCommandFromFrame together with the frame value.
                    related_device_type = cGlobalProbit.GetDeviceTypeOfFrame(m_framestream, id, found_ff_answer_at_index, true);
                    cCommandElement2 command = null;
                    cDALIHelper2.GetCommandFromFrame(id, related_device_type, out command);
                    related_command = command;
                }
                else if (cDALIFrameInfo.IsFF24(time_element_about_frame_with_answer))
                {
                    cDALIFrameInfo.GetFrameValue(time_element_about_frame_with_answer, out id);
                    // When a frame value passes more than one test, the order of these checks
                    // decides the command version: device command first, then instance, feature
                    // and event.
                    if (cDALIHelper3.IsDeviceCommandFrame(id))
                    {
                        cCommandElement3 command = null;
                        cDALIHelper3.GetCommandFromFrame(id, out command);
                        related_command = command;
                    }
                    else if (cDALIHelper4.IsInstanceCommandFrame(id))
                    {
                        cCommandElement4 command = null;
                        cDALIHelper4.GetCommandFromFrame(id, out command);
                        related_command = command;
                    }
                    else if (cDALIHelper5.IsFeatureCommandFrame(id))
                    {
                        cCommandElement5 command = null;
                        cDALIHelper5.GetCommandFromFrame(id, out command);
                        related_command = command;
                    }
                    else if (cDALIHelper6.IsEventFrame(id))
                    {
                        cCommandElement6 command = null;
                        cDALIHelper6.GetCommandFromFrame(id, out command);
                        related_command = command;
                    }
                    else
                    {
                        related_command = null;
                    }
                }
                else if (cDALIFrameInfo.IsFF32(time_element_about_frame_with_answer))
                {
                    cDALIFrameInfo.GetFrameValue(time_element_about_frame_with_answer, out id);
                    cCommandElement7 command = null;
                    cDALIHelper7.GetCommandFromFrame(id, out command);
                    related_command = command;
                }
                else
                {
                    related_command = null;
                }
            }
            else
            {
                related_command = null;
            }
        }
        #endregion

        #region Frame Transceive Thread Methods
        /// <summary>
        /// Creates whichever thread is missing and sets its active flag before starting, so the
        /// loop does not exit on its first test; only then are the new threads started. A thread
        /// whose reference still exists is left alone.
        /// </summary>
        private void StartReceiveThread()
        {
            Boolean create_transceive_thread = false;
            if (m_frame_transceive_thread == null)
            {
                m_frame_transceive_thread = cThread.Create_InvariantCulture(TransceiveFramesThread, true, TRANSCEIVE_FRAMES_PRIORITY);
                m_frame_transceive_thread_active = true;
                create_transceive_thread = true;
            }
            Boolean create_report_thread = false;
            if (m_report_received_frame_thread == null)
            {
                m_report_received_frame_thread = cThread.Create_InvariantCulture(ReportReceivedFramesThread, true, TRANSCEIVE_FRAMES_PRIORITY);
                m_report_received_frame_thread_active = true;
                create_report_thread = true;
            }
            if (create_transceive_thread)
            {
                m_frame_transceive_thread.Start();
            }
            if (create_report_thread)
            {
                m_report_received_frame_thread.Start();
            }
        }
        /// <summary>
        /// Clears each active flag before joining, so each loop leaves at its next check. A join
        /// that passes DEFAULT_THREAD_JOIN_TIMEOUT or throws is ignored, and the reference is
        /// dropped anyway. Both hand-over queues are then emptied, so a later start does not report
        /// old results.
        /// </summary>
        private void StopReceiveThread()
        {
            m_frame_transceive_thread_active = false;
            if (m_frame_transceive_thread != null)
            {
                try
                {
                    // Join throws, for example, on a thread that was never started; the empty
                    // catch lets shutdown carry on.
                    m_frame_transceive_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {
                }
            }
            m_report_received_frame_thread_active = false;
            if (m_report_received_frame_thread != null)
            {
                try
                {
                    m_report_received_frame_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {
                }
            }
            m_frame_transceive_thread = null;
            m_drs_result_queue.Clear();
            m_report_received_frame_thread = null;
            m_frame_received_queue.Clear();
        }
        /// <summary>
        /// Each pass first drains every DRS result, counts down the results still expected for the
        /// list in flight, and forwards every result to the report queue. When nothing is expected,
        /// it takes at most one list from the transmit queue, pre-processes and sends it, and
        /// learns from SendCommandList2 how many results to wait for. Otherwise it checks the
        /// answer timeout. The waiter attached to a list is released on the list's final result, on
        /// a send failure or on timeout, and then dropped.
        /// </summary>
        private void TransceiveFramesThread()
        {
            Thread.CurrentThread.Name = "Mediator2 Transceive Frames Thread";

            sDRSResult transceive_drs_result = new sDRSResult();

            List<cCommandElementBase> transceived_frames = null;
            cMacroResultData macro_result = null;
            // Number of DRS results still expected for the list in flight, as set by
            // SendCommandList2. Zero means the thread may send the next list.
            Int32 wait_for_answer_num_commands = 0;
            Int64 wait_for_answer_start_time = 0;
            while (m_frame_transceive_thread_active)
            {
                // The inner loop repeats until the DRS queue is empty, so a burst of results is
                // consumed in one pass instead of one per DEFAULT_CHECK_TIMEOUT sleep.
                Boolean access_drs_queue = true;
                while (access_drs_queue)
                {
                    Boolean access_drs_queue_item_availaible = false;
                    lock (m_drs_result_queue)
                    {
                        if (m_drs_result_queue.Count > 0)
                        {
                            transceive_drs_result = m_drs_result_queue.Dequeue();
                            access_drs_queue_item_availaible = true;
                        }
                        else
                        {
                            access_drs_queue = false;
                        }
                    }
                    // Results dequeued after a stop request are discarded without processing.
                    if (m_frame_transceive_thread_active)
                    {
                        if (access_drs_queue_item_availaible)
                        {
                            if (wait_for_answer_num_commands > 0)
                            {
                                // Only the result that brings the count from 1 to 0 decides the
                                // macro outcome. For a list expecting three results, the first two
                                // are only counted, and the third sets SUCCESS, TIMEOUT,
                                // FRAMING_ERROR or UNDEFINED_ERROR.
                                if (wait_for_answer_num_commands == 1)
                                {
                                    if (macro_result != null)
                                    {
                                        if (transceive_drs_result.IsAnswer())
                                        {
                                            macro_result.m_macro_result.m_result = eMacroResult.SUCCESS;
                                            // GetAnswer is read only for real answers. For every
                                            // other outcome, m_answer_value keeps the 0 set by
                                            // Init.
                                            macro_result.m_macro_result.m_answer_value = transceive_drs_result.GetAnswer();
                                            macro_result.ReleaseWait();
                                        }
                                        else if (transceive_drs_result.IsAnswerTimeout())
                                        {
                                            macro_result.m_macro_result.m_result = eMacroResult.TIMEOUT;
                                            macro_result.ReleaseWait();
                                        }
                                        else if (transceive_drs_result.IsAnswerFramingError())
                                        {
                                            macro_result.m_macro_result.m_result = eMacroResult.FRAMING_ERROR;
                                            macro_result.ReleaseWait();
                                        }
                                        else
                                        {
                                            macro_result.m_macro_result.m_result = eMacroResult.UNDEFINED_ERROR;
                                            macro_result.ReleaseWait();
                                        }
                                        macro_result = null;
                                    }
                                }
                                wait_for_answer_num_commands--;
                                // Restarts the answer clock at every result, so the timeout limits
                                // the gap between results rather than the time for the whole list.
                                wait_for_answer_start_time = cTime.GetNow(cTime.eDeltaFormat.OTHER_US);
                            }
                            // Every result, expected or not, is passed on, so answer callbacks
                            // also see results that arrive while no list is in flight.
                            lock (m_frame_received_queue)
                            {
                                m_frame_received_queue.Enqueue(transceive_drs_result);
                            }
                        }
                    }
                }

                // A new list is taken only after every result of the previous list has arrived or
                // its wait has timed out, which keeps one list in flight at a time.
                if (wait_for_answer_num_commands == 0)
                {
                    transceived_frames = null;
                    wait_for_answer_start_time = 0;
                    macro_result = null;
                    lock (m_frame_transmit_queue)
                    {
                        if (m_frame_transmit_queue.Count > 0)
                        {
                            transceived_frames = m_frame_transmit_queue.Dequeue();
                        }
                    }
                    if (m_frame_transceive_thread_active)
                    {
                        if (transceived_frames != null)
                        {
                            wait_for_answer_num_commands = 0;

                            cSessionResult session_result = null;
                            // The waiter is looked up on the list as queued, before
                            // pre-processing, so it is still found if pre-processing rejects or
                            // replaces the last command.
                            macro_result = GetMacroResultData(transceived_frames);
                            Boolean send_frame = false;
                            // Frames go out only when the DUT is connected to the bus terminal or
                            // the device has no bus terminal switch (a diagnostic device, or a
                            // gears device whose gears are on its own bus). Otherwise the list
                            // counts as not sent.
                            if (cProbitFramework.cProbitDeviceData.dali_terminal_dut_connected || cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() || cProbitFramework.cProbitDeviceInformation.IsProbitGears())
                            {
                                if (m_com_handler != null)
                                {
                                    List<cCommandElementBase> transmit_frames = new List<cCommandElementBase>();
                                    if (transceived_frames != null)
                                    {
                                        // Null entries are skipped, and commands for which
                                        // cDALIHelper.PreProcessCommand returns false are dropped.
                                        // The rest are sent in their original order.
                                        for (Int32 tf_i = 0; tf_i < transceived_frames.Count; tf_i++)
                                        {
                                            if (transceived_frames[tf_i] != null)
                                            {
                                                cCommandElementBase command = transceived_frames[tf_i];
                                                // The global address array is rebuilt for each
                                                // command, so an address change during the loop
                                                // applies to the commands pre-processed after it.
                                                if (cDALIHelper.PreProcessCommand(ref command, GetAllGlobalAddresses()))
                                                {
                                                    transmit_frames.Add(command);
                                                }
                                            }
                                        }
                                    }
                                    transceived_frames = transmit_frames;
                                    // If every command was dropped, nothing is sent and send_frame
                                    // stays false.
                                    if (transceived_frames.Count > 0)
                                    {
                                        // SendCommandList2 sets, through ref, how many results to
                                        // expect for this list; the count starts from the zero
                                        // assigned above.
                                        send_frame = m_com_handler.m_drs.SendCommandList2(m_app_id, transceived_frames, ref session_result, ref wait_for_answer_num_commands);
                                    }
                                }
                            }
                            // A list that could not be sent releases its waiter with
                            // UNDEFINED_ERROR at once, so SendMacroAndWaitForAnswer does not block
                            // on it.
                            if (!send_frame)
                            {
                                wait_for_answer_num_commands = 0;
                                if (macro_result != null)
                                {
                                    macro_result.m_macro_result.m_result = eMacroResult.UNDEFINED_ERROR;
                                    macro_result.ReleaseWait();
                                    macro_result = null;
                                }
                            }
                            else
                            {
                                // The answer clock starts when the DRS has accepted the list.
                                wait_for_answer_start_time = cTime.GetNow(cTime.eDeltaFormat.OTHER_US);
                            }
                        }
                    }
                }
                else
                {
                    // No result within MEDIATOR_TRANSMIT_WAIT_FOR_ANSWER_TIMEOUT of the last send
                    // or result: the waiter in flight and the waiter of every queued list get
                    // UNDEFINED_ERROR, and all queued lists are discarded, so nothing queued
                    // before the silence is sent later.
                    if (cTime.GetDelta(cTime.eDeltaFormat.OTHER_US, wait_for_answer_start_time) > MEDIATOR_TRANSMIT_WAIT_FOR_ANSWER_TIMEOUT)
                    {
                        if (macro_result != null)
                        {
                            macro_result.m_macro_result.m_result = eMacroResult.UNDEFINED_ERROR;
                            macro_result.ReleaseWait();
                            macro_result = null;
                        }
                        wait_for_answer_num_commands = 0;
                        lock (m_frame_transmit_queue)
                        {
                            // On each queued list only the waiter Tag on the last element is
                            // found, the same rule SendMacroAndWaitForAnswer follows when
                            // attaching it.
                            foreach (List<cCommandElementBase> commands in m_frame_transmit_queue)
                            {
                                cMacroResultData ph_macro_result = GetMacroResultData(commands);
                                if (ph_macro_result != null)
                                {
                                    ph_macro_result.m_macro_result.m_result = eMacroResult.UNDEFINED_ERROR;
                                    ph_macro_result.ReleaseWait();
                                    ph_macro_result = null;
                                }
                            }
                            m_frame_transmit_queue.Clear();
                        }
                    }
                }

                // The DEFAULT_CHECK_TIMEOUT sleep keeps the thread from spinning while both queues
                // are empty.
                Thread.Sleep(DEFAULT_CHECK_TIMEOUT);
            }
        }
        /// <summary>
        /// Drains the received-results queue on each pass and hands every result to
        /// ReturnBackwardFrameToAllControls. Answer handlers therefore run on this thread, one
        /// result at a time in arrival order. A slow handler delays later reports but not the
        /// transceive thread.
        /// </summary>
        private void ReportReceivedFramesThread()
        {
            Thread.CurrentThread.Name = "Mediator2 Report Received Frames Thread";

            sDRSResult report_drs_result = new sDRSResult();
            while (m_report_received_frame_thread_active)
            {
                Boolean access_drs_queue = true;
                while (access_drs_queue)
                {
                    Boolean access_drs_queue_item_availaible = false;
                    lock (m_frame_received_queue)
                    {
                        if (m_frame_received_queue.Count > 0)
                        {
                            report_drs_result = m_frame_received_queue.Dequeue();
                            access_drs_queue_item_availaible = true;
                        }
                        else
                        {
                            access_drs_queue = false;
                        }
                    }
                    if (m_report_received_frame_thread_active)
                    {
                        if (access_drs_queue_item_availaible)
                        {
                            ReturnBackwardFrameToAllControls(report_drs_result);    //frame processing
                        }
                    }
                }

                Thread.Sleep(DEFAULT_CHECK_TIMEOUT);
            }
        }

        /// <summary>
        /// Returns the waiter only when the list is non-empty and its last element is non-null with
        /// a Tag of exactly type cMacroResultData. A Tag on any earlier element is ignored.
        /// </summary>
        private cMacroResultData GetMacroResultData(List<cCommandElementBase> list)
        {
            if (list != null && list.Count > 0 && list[list.Count - 1] != null && list[list.Count - 1].Tag != null && list[list.Count - 1].Tag.GetType() == typeof(cMacroResultData))
            {
                return (cMacroResultData)list[list.Count - 1].Tag;
            }
            return null;
        }
        #endregion

        #region Macro Methods
        /// <summary>
        /// Reads a file into a fresh stream 8, sized by cStreamDefines, through a cProgressWindow.
        /// It needs an initialised handler. An exception or a false read gives null.
        /// </summary>
        private cTimeStream LoadFromFile(String filename)
        {
            // Stream 8 is also the one SaveMacro writes through, so both sides use the same stream
            // layout.
            cTimeStream loadstream = new cTimeStream(8, cStreamDefines.GetStreamSize(8), null);
            if (loadstream != null)
            {
                if (m_com_handler != null)
                {
                    Boolean result = false;
                    cProgressWindow pw = new cProgressWindow();
                    try
                    {
                        result = pw.Read(m_com_handler, filename, 0, loadstream);
                    }
                    catch
                    {
                        result = false;
                    }
                    if(result)
                    {
                        return loadstream;
                    }
                }
            }
            return null;
        }
        #endregion

        #region iMacro Members

        /// <summary>
        /// Splits the sequence into lists of at most 32 commands and queues each in order. For 70
        /// commands the lists hold 32, 32 and 6. The first chunks are removed from the caller's
        /// list, and the final chunk is the caller's list object itself, so afterwards that list
        /// holds only its last chunk. A null sequence returns false; an empty one returns true
        /// without queuing anything.
        /// </summary>
        public Boolean SendCommandSequence(List<cCommandElementBase> command_sequence)
        {
            if (command_sequence != null)
            {
                Boolean result = true;
                if (command_sequence.Count > 0)
                {
                    List<List<cCommandElementBase>> command_sequence_list = new List<List<cCommandElementBase>>();

                    // The condition is greater than 32, so exactly 64 commands give one removed
                    // chunk of 32 and a final chunk of 32. The last command stays last in the
                    // final chunk, which is where the transceive thread looks for the waiter.
                    while (command_sequence.Count > 32)
                    {
                        List<cCommandElementBase> subset = new List<cCommandElementBase>();
                        for (Int32 ss_i = 0; ss_i < 32; ss_i++)
                        {
                            subset.Add(command_sequence[0]);
                            command_sequence.RemoveAt(0);
                        }
                        command_sequence_list.Add(subset);
                    }
                    if (command_sequence.Count > 0)
                    {
                        command_sequence_list.Add(command_sequence);
                    }

                    foreach (List<cCommandElementBase> list in command_sequence_list)
                    {
                        // Every chunk is non-empty, so SendCommandList accepts each one. The
                        // chunks become separate lists in the transmit queue, and each waits for
                        // its own results before the next is sent.
                        result &= SendCommandList(list);
                    }
                }
                return result;
            }
            return false;
        }

        /// <summary>
        /// Converts each command to a time element according to its command type version and
        /// appends it to a write stream bound to an XML file stream. It then clears the stream and
        /// flushes and disposes the file. Commands of versions outside 2 to 7 are skipped. Any
        /// non-empty list returns true; the result of each write does not change that.
        /// </summary>
        public Boolean SaveMacro(String filename, List<cCommandElementBase> macro)
        {
            if (macro != null)
            {
                if (macro.Count > 0)
                {
                    cXMLFilestream filestream = cTimeStreamHandler.CreateFilestream(0, filename, true, null);
                    cTimeStream writestream = new cTimeStream(8, cStreamDefines.GetStreamSize(8), null);
                    if(writestream != null && filestream != null)
                    {
                        for (Int32 time_i = 0; time_i < macro.Count; time_i++)
                        {
                            // Nullable, so a command of a version not listed below leaves it empty
                            // and is not written.
                            cTimeElement? element = null;
                            if (macro[time_i].IsCommandTypeVersion(2))
                            {
                                element = cCommandElement2.GetElementFromCommandElement((cCommandElement2)macro[time_i]);
                            }
                            else if (macro[time_i].IsCommandTypeVersion(3))
                            {
                                element = cCommandElement3.GetElementFromCommandElement((cCommandElement3)macro[time_i]);
                            }
                            else if (macro[time_i].IsCommandTypeVersion(4))
                            {
                                element = cCommandElement4.GetElementFromCommandElement((cCommandElement4)macro[time_i]);
                            }
                            else if (macro[time_i].IsCommandTypeVersion(5))
                            {
                                element = cCommandElement5.GetElementFromCommandElement((cCommandElement5)macro[time_i]);
                            }
                            else if (macro[time_i].IsCommandTypeVersion(6))
                            {
                                element = cCommandElement6.GetElementFromCommandElement((cCommandElement6)macro[time_i]);
                            }
                            else if (macro[time_i].IsCommandTypeVersion(7))
                            {
                                element = cCommandElement7.GetElementFromCommandElement((cCommandElement7)macro[time_i]);
                            }
                            if (element.HasValue)
                            {
                                writestream.AddElement(element.Value, true, filestream);
                            }
                        }
                    }
                    // Exceptions while closing are swallowed. The file stream reference is set to
                    // null after Dispose.
                    try
                    {
                        writestream.Clear();
                        filestream.m_filestream.Flush();
                        filestream.m_filestream.Dispose();
                        filestream.m_filestream = null;
                    }
                    catch
                    {
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds new command objects with GetCopy. Command i gets the additional data at index i
        /// of replace_additional_data_list, or null when that list is null or shorter, and, when
        /// requested, the current global address for its version. Commands of other versions are
        /// left out. The macro list itself is not changed, since SendMacro splits the new list.
        /// </summary>
        public Boolean CallMacro(List<cCommandElementBase> macro, List<Int32?> replace_additional_data_list, Boolean replace_with_current_global_address)
        {
            List<cCommandElementBase> commands = new List<cCommandElementBase>();
            for (Int32 time_i = 0; time_i < macro.Count; time_i++)
            {
                Int32? add = null;
                if (replace_additional_data_list != null)
                {
                    if (time_i < replace_additional_data_list.Count)
                    {
                        add = replace_additional_data_list[time_i];
                    }
                }
                if (macro[time_i].IsCommandTypeVersion(2))
                {
                    cAddressInformation2 meta = null;
                    if (replace_with_current_global_address)
                    {
                        // With the flag set, the address is read now, at call time; otherwise null
                        // is passed to GetCopy.
                        meta = GetGlobalAddress2();
                    }
                    commands.Add(((cCommandElement2)macro[time_i]).GetCopy(add, meta));
                }
                else if (macro[time_i].IsCommandTypeVersion(3))
                {
                    cAddressInformation3 meta = null;
                    if (replace_with_current_global_address)
                    {
                        meta = GetGlobalAddress3();
                    }
                    commands.Add(((cCommandElement3)macro[time_i]).GetCopy(add, meta));
                }
                else if (macro[time_i].IsCommandTypeVersion(4))
                {
                    cAddressInformation4 meta = null;
                    if (replace_with_current_global_address)
                    {
                        meta = GetGlobalAddress4();
                    }
                    commands.Add(((cCommandElement4)macro[time_i]).GetCopy(add, meta));
                }
                else if (macro[time_i].IsCommandTypeVersion(5))
                {
                    cAddressInformation5 meta = null;
                    if (replace_with_current_global_address)
                    {
                        meta = GetGlobalAddress5();
                    }
                    commands.Add(((cCommandElement5)macro[time_i]).GetCopy(add, meta));
                }
                else if (macro[time_i].IsCommandTypeVersion(6))
                {
                    cAddressInformation6 meta = null;
                    if (replace_with_current_global_address)
                    {
                        meta = GetGlobalAddress6();
                    }
                    commands.Add(((cCommandElement6)macro[time_i]).GetCopy(add, meta));
                }
                else if (macro[time_i].IsCommandTypeVersion(7))
                {
                    cAddressInformation7 meta = null;
                    if (replace_with_current_global_address)
                    {
                        meta = GetGlobalAddress7();
                    }
                    commands.Add(((cCommandElement7)macro[time_i]).GetCopy(add, meta));
                }
            }
            return SendMacro(commands);
        }

        /// <summary>
        /// Fills macro from the file, creating the list if null and clearing it otherwise. Each
        /// stored element is offered to the converters for versions 2 to 7 in order, and the first
        /// non-null command wins; elements that none accepts are skipped. Returns true once the
        /// file was read, even if no command was recognised. A null name, a file that does not
        /// exist or a failed read returns false and leaves macro as it was.
        /// </summary>
        public Boolean LoadMacro(String filename, ref List<cCommandElementBase> macro)
        {
            if (filename != null)
            {
                if (System.IO.File.Exists(filename))
                {
                    cTimeStream loadstream = LoadFromFile(filename);
                    if (loadstream != null)
                    {
                        // One element instance is reused; GetElementByZeroIndex fills it for each
                        // index.
                        cTimeElement element = new cTimeElement();
                        if (macro == null)
                        {
                            macro = new List<cCommandElementBase>();
                        }
                        else
                        {
                            macro.Clear();
                        }
                        for (Int32 time_i = 0; time_i < loadstream.GetLength(); time_i++)
                        {
                            if (loadstream.GetElementByZeroIndex(time_i, ref element))
                            {
                                Boolean add = false;
                                // add starts false, and each later block runs only while no
                                // earlier converter has produced a command.
                                if (!add)
                                {
                                    cCommandElement2 command = cCommandElement2.GetCommandElementFromElement(element);
                                    if (command != null)
                                    {
                                        add = true;
                                        macro.Add(command);
                                    }
                                }
                                if (!add)
                                {
                                    cCommandElement3 command = cCommandElement3.GetCommandElementFromElement(element);
                                    if (command != null)
                                    {
                                        add = true;
                                        macro.Add(command);
                                    }
                                }
                                if (!add)
                                {
                                    cCommandElement4 command = cCommandElement4.GetCommandElementFromElement(element);
                                    if (command != null)
                                    {
                                        add = true;
                                        macro.Add(command);
                                    }
                                }
                                if (!add)
                                {
                                    cCommandElement5 command = cCommandElement5.GetCommandElementFromElement(element);
                                    if (command != null)
                                    {
                                        add = true;
                                        macro.Add(command);
                                    }
                                }
                                if (!add)
                                {
                                    cCommandElement6 command = cCommandElement6.GetCommandElementFromElement(element);
                                    if (command != null)
                                    {
                                        add = true;
                                        macro.Add(command);
                                    }
                                }
                                if (!add)
                                {
                                    cCommandElement7 command = cCommandElement7.GetCommandElementFromElement(element);
                                    if (command != null)
                                    {
                                        add = true;
                                        macro.Add(command);
                                    }
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Identical to SendCommandSequence, including the split into lists of 32 and its effect on
        /// the caller's list.
        /// </summary>
        public Boolean SendMacro(List<cCommandElementBase> macro)
        {
            return SendCommandSequence(macro);
        }

        /// <summary>
        /// Attaches a fresh waiter to the last command, queues the macro and blocks without a
        /// timeout until the transceive thread releases it. The outcome reflects only the final
        /// result of the last chunk. For a 40-command macro, the first 32 are sent and answered
        /// without affecting it, and the outcome comes from the last result expected for the
        /// remaining 8.
        /// </summary>
        public cMacroResult SendMacroAndWaitForAnswer(List<cCommandElementBase> macro)
        {
            cMacroResultData macro_result_data = new cMacroResultData();

            macro_result_data.Init();
            Boolean result_attached = false;
            if (macro != null && macro.Count > 0)
            {
                Int32 index = macro.Count - 1;
                if (macro[index] != null)
                {
                    // Only the last command carries the result object, and the result reflects
                    // only that command's answer. A null last element leaves nothing to release,
                    // so no wait is made then.
                    macro[index].Tag = macro_result_data;
                    result_attached = true;
                }
            }
            if (SendCommandSequence(macro))
            {
                // This WaitOne has no timeout. It returns once the transceive thread sets an
                // outcome, including the UNDEFINED_ERROR set on a send failure or an answer
                // timeout.
                if (result_attached && macro_result_data.WaitOne())
                {
                    return macro_result_data.m_macro_result;
                }
            }
            // Reached when nothing could be queued or no command carried the result object.
            return new cMacroResult() { m_result = eMacroResult.UNDEFINED_ERROR };
        }

        /// <summary>
        /// Routes an output setting to the hardware by device kind. On Lab and Lab2, each target
        /// checks the exact runtime type of output_state (Boolean, Double or Int32, with no
        /// conversion) and a range, issues the request, then waits up to
        /// DEFAULT_THREAD_JOIN_TIMEOUT for the session. A null state, wrong type or out-of-range
        /// value leaves session_result null and gives false. On Gears only GEAR_PROPERTIES and
        /// RESET_SERVICE are handled.
        /// </summary>
        public Boolean SetOutput(eOutputTarget output_target, Object output_state)
        {
            // Lab and Lab2 share this switch; targets that only one of them supports check the
            // device kind again inside.
            if(cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                //refer to iMacro.cs
                cSessionResult session_result = null;
                switch (output_target)
                {
                    case eOutputTarget.SUPPLY_ON_DUT:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                cProbitFramework.PBInterface.SetSupplyOnDUT(m_app_id, (Boolean)output_state, ref session_result);
                            }
                        }
                        break;
                    case eOutputTarget.BPS_STAGE_SELECT:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                // true selects stage 3 with the snubber on, false selects stage 1
                                // with it off, in one request.
                                if ((Boolean)output_state) { cProbitFramework.PBInterface.SetSnubberAndBPSStageSelect(m_app_id, cDeviceDataEnums.eBPSStageSelect.BPSStage_3, cDeviceDataEnums.eSnubberSelect.ON, true, ref session_result); }
                                else { cProbitFramework.PBInterface.SetSnubberAndBPSStageSelect(m_app_id, cDeviceDataEnums.eBPSStageSelect.BPSStage_1, cDeviceDataEnums.eSnubberSelect.OFF, true, ref session_result); }
                            }
                        }
                        break;
                    case eOutputTarget.DALI_TERMINAL_DUT_CONNECT:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                cProbitFramework.PBInterface.SetDALITerminalDUTConnect(m_app_id, (Boolean)output_state, ref session_result);
                            }
                        }
                        break;
                    case eOutputTarget.DALI_TERMINAL_POLARITY_INVERT:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                cProbitFramework.PBInterface.SetDALITerminalPolarityInvert(m_app_id, (Boolean)output_state, ref session_result);
                            }
                        }
                        break;
                    case eOutputTarget.DIGITAL_OUT_ROE_1:
                    case eOutputTarget.DIGITAL_OUT_ROE_2:
                    case eOutputTarget.DIGITAL_OUT_ROE_3:
                    case eOutputTarget.DIGITAL_OUT_ROE_4:
                    case eOutputTarget.DIGITAL_OUT_ROE_5:
                    case eOutputTarget.DIGITAL_OUT_ROE_6:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                Int32 digital_roe_index = -1;
                                // The index is the last character of the enum name minus one, for
                                // example DIGITAL_OUT_ROE_4 gives 3. It is used only when below 6 on
                                // a Lab device or below 4 on a Lab2 device.
                                try { digital_roe_index = Convert.ToInt32(output_target.ToString().Substring(output_target.ToString().Length - 1)) - 1; }
                                catch { digital_roe_index = -1; }
                                // A parse failure gives -1, which is filtered out here.
                                if (digital_roe_index >= 0)
                                {
                                    if ((digital_roe_index < 6 && cProbitFramework.cProbitDeviceInformation.IsProbitLab()) || (digital_roe_index < 4 && cProbitFramework.cProbitDeviceInformation.IsProbitLab2()))
                                    {
                                        cProbitFramework.PBInterface.SetDigitalSwitch(m_app_id, (Byte)digital_roe_index, (Boolean)output_state, false, ref session_result);
                                    }
                                }
                            }
                        }
                        break;
                    // HEL outputs are accepted only on Lab2; on Lab the device check fails and the
                    // call returns false. The index comes from the last character of the enum
                    // name, as for the ROE outputs, so DIGITAL_OUT_HEL_2 gives 1.
                    case eOutputTarget.DIGITAL_OUT_HEL_1:
                    case eOutputTarget.DIGITAL_OUT_HEL_2:
                    case eOutputTarget.DIGITAL_OUT_HEL_3:
                    case eOutputTarget.DIGITAL_OUT_HEL_4:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                Int32 digital_hel_index = -1;
                                try { digital_hel_index = Convert.ToInt32(output_target.ToString().Substring(output_target.ToString().Length - 1)) - 1; }
                                catch { digital_hel_index = -1; }
                                if (digital_hel_index >= 0)
                                {
                                    if (digital_hel_index < 4 && cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                                    {
                                        cProbitFramework.PBInterface.SetDigitalOut(m_app_id, (Byte)digital_hel_index, (Boolean)output_state, ref session_result);
                                    }
                                }
                            }
                        }
                        break;
                    case eOutputTarget.EXTERNAL_TRIGGER:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                cProbitFramework.PBInterface.SetExternalTriggerPort(m_app_id, (Boolean)output_state, cDeviceDataEnums.eExternalTriggerCouplingMode.EXTERNAL_TRIGGER_COUPLING_MODE_1, 0, ref session_result);
                            }
                        }
                        break;
                    case eOutputTarget.BPS_STAGE_CURRENT_LIMIT:
                        if (output_state != null)
                        {
                            // The type match is exact: passing the integer 100 instead of 100.0 is
                            // rejected, because a boxed Int32 is not a Double.
                            if (output_state.GetType() == typeof(Double))
                            {
                                Double current_limit = (Double)output_state;
                                // Accepted range is 8.0 to 250.0 inclusive; values outside it send
                                // nothing and return false.
                                if (current_limit >= 8.0 &&
                                    current_limit <= 250.0)
                                {
                                    cProbitFramework.PBInterface.SetBPSCurrentLimit(m_app_id, current_limit, ref session_result);
                                }
                            }
                        }
                        break;
                    case eOutputTarget.BPS_STAGE_VOLTAGE_LEVEL:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Double))
                            {
                                Double output_voltage = (Double)output_state;
                                // The voltage must lie between 0.0 and 22.5 inclusive.
                                if (output_voltage >= 0.0 &&
                                    output_voltage <= 22.5)
                                {
                                    cProbitFramework.PBInterface.SetBPSVoltageLevel(m_app_id, output_voltage, null, ref session_result);
                                }
                            }
                        }
                        break;
                    case eOutputTarget.TRANSMITTER_VOLTAGE_LEVEL:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Double))
                            {
                                Double output_voltage = (Double)output_state;
                                // Transmitter levels accept -6.5 to 22.5 inclusive, the same range
                                // the high, low and clamping levels below use.
                                if (output_voltage >= -6.5 &&
                                    output_voltage <= 22.5)
                                {
                                    cProbitFramework.PBInterface.SetActualTransmitterVoltageLevel(m_app_id, output_voltage, 0, null, ref session_result);
                                }
                            }
                        }
                        break;
                    case eOutputTarget.TRANSMITTER_HIGH_LEVEL:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Double))
                            {
                                Double output_voltage = (Double)output_state;
                                if (output_voltage >= -6.5 &&
                                    output_voltage <= 22.5)
                                {
                                    cProbitFramework.PBInterface.SetTransmitterHighLevel(m_app_id, output_voltage, ref session_result);
                                }
                            }
                        }
                        break;
                    case eOutputTarget.TRANSMITTER_LOW_LEVEL:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Double))
                            {
                                Double output_voltage = (Double)output_state;
                                if (output_voltage >= -6.5 &&
                                    output_voltage <= 22.5)
                                {
                                    cProbitFramework.PBInterface.SetTransmitterLowLevel(m_app_id, output_voltage, ref session_result);
                                }
                            }
                        }
                        break;
                    // The four timing targets call cDRS.SetTransmittingParameters directly,
                    // without a session, and return true at once. Only the argument position for
                    // the value being set is non-null.
                    case eOutputTarget.TRANSMITTER_RISE_TIME:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Int32))
                            {
                                Int32 rise_time_in_us = (Int32)output_state;
                                // The accepted range of 1 to 5000 fits in UInt16, so the cast
                                // cannot wrap.
                                if (rise_time_in_us >= 1 && rise_time_in_us <= 5000)
                                {
                                    cDRS.SetTransmittingParameters((UInt16)rise_time_in_us, null, null, null);
                                    return true;
                                }
                            }
                        }
                        break;
                    case eOutputTarget.TRANSMITTER_FALL_TIME:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Int32))
                            {
                                Int32 fall_time_in_us = (Int32)output_state;
                                if (fall_time_in_us >= 1 && fall_time_in_us <= 5000)
                                {
                                    cDRS.SetTransmittingParameters(null, (UInt16)fall_time_in_us, null, null);
                                    return true;
                                }
                            }
                        }
                        break;
                    case eOutputTarget.TRANSMITTER_TE_HIGH_LENGTH:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Int32))
                            {
                                Int32 Te_high_in_percent = (Int32)output_state;
                                // The accepted range of 1 to 200 fits in a Byte.
                                if (Te_high_in_percent >= 1 && Te_high_in_percent <= 200)
                                {
                                    cDRS.SetTransmittingParameters(null, null, (Byte)Te_high_in_percent, null);
                                    return true;
                                }
                            }
                        }
                        break;
                    case eOutputTarget.TRANSMITTER_TE_LOW_LENGTH:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Int32))
                            {
                                Int32 Te_low_in_percent = (Int32)output_state;
                                if (Te_low_in_percent >= 1 && Te_low_in_percent <= 200)
                                {
                                    cDRS.SetTransmittingParameters(null, null, null, (Byte)Te_low_in_percent);
                                    return true;
                                }
                            }
                        }
                        break;
                    case eOutputTarget.CLAMPING_MODE_ENABLE:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Boolean))
                            {
                                cProbitFramework.PBInterface.SetClampinModeEnable(m_app_id, (Boolean)output_state, ref session_result);
                            }
                        }
                        break;
                    case eOutputTarget.CLAMPING_TRANSMITTER_VOLTAGE_LEVEL:
                        if (output_state != null)
                        {
                            if (output_state.GetType() == typeof(Double))
                            {
                                Double output_voltage = (Double)output_state;
                                if (output_voltage >= -6.5 &&
                                    output_voltage <= 22.5)
                                {
                                    cProbitFramework.PBInterface.SetClampingTransmitterVoltageLevel(m_app_id, output_voltage, ref session_result);
                                }
                            }
                        }
                        break;
                }
                // Reached by every Lab or Lab2 target that started a session. The wait's result is
                // not used, so true means the request was issued and waited for up to
                // DEFAULT_THREAD_JOIN_TIMEOUT.
                if (session_result != null)
                {
                    session_result.WaitOne(DEFAULT_THREAD_JOIN_TIMEOUT);
                    return true;
                }
            }
            else if(cProbitFramework.cProbitDeviceInformation.IsProbitGears())
            {
                cSessionResult session_result = null;
                switch(output_target)
                {
                    case eOutputTarget.GEAR_PROPERTIES:
                        //Tuple setting
                        if(output_state != null)
                        {
                            // GEAR_PROPERTIES expects an Object[] of exactly two items: an Int32[]
                            // address mask and an aGearDataValue. A failed cast is caught and
                            // leads to a false return.
                            if (output_state.GetType() == typeof(Object[]))
                            {
                                Object[] output_array = (Object[])output_state;
                                if(output_array != null && output_array.Length == 2)
                                {
                                    Int32[] open_mask = null;
                                    aGearDataValue write_value = null;
                                    try
                                    {
                                        open_mask = (Int32[])output_array[0];
                                        write_value = (aGearDataValue)output_array[1];
                                    }
                                    catch
                                    {
                                        open_mask = null;
                                        write_value = null;
                                    }
                                    if(open_mask != null && write_value != null)
                                    {
                                        return cSimulatorFramework.Simulator_SetValue(new cGearsAddressMask(open_mask), write_value);
                                    }
                                }
                            }
                        }
                        break;
                    case eOutputTarget.RESET_SERVICE:
                        // Returns the simulator's own result without any session handling.
                        return cSimulatorFramework.Simulator_Reset(false, true);
                }

                if (session_result != null)
                {
                    session_result.WaitOne(DEFAULT_THREAD_JOIN_TIMEOUT);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads an input from the hardware or a measurement device into input_state, and returns
        /// true only when the read succeeded; on any failure input_state is left unchanged. The
        /// targets depend on the device kind: Lab and Lab2 offer scope, digital and analog inputs
        /// and the measurement devices, Diagnostic and Sniffer offer the scope and the measurement
        /// devices, and Gears reads simulator values.
        /// </summary>
        public Boolean GetInput(eInputTarget input_target, ref Object input_state, Object input_parameters = null)
        {
            if(cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                //refer to iMacro.cs
                switch (input_target)
                {
                    case eInputTarget.SCOPE:
                        // Lab reads scope data and Lab2 reads analog input 255. Each raw value is
                        // converted by the matching cProbitDeviceData method, using the same
                        // channel number.
                        if(cProbitFramework.cProbitDeviceInformation.IsProbitLab())
                        {
                            Byte? scope_raw_value = null;
                            if (cProbitFramework.PBInterface.GetScopeData(m_app_id, 65535, out scope_raw_value))
                            {
                                input_state = cProbitFramework.cProbitDeviceData.GetScopeDataValueInVoltage(65535, scope_raw_value);
                                return true;
                            }
                        }
                        else
                        {
                            UInt16? analog = null;
                            if(cProbitFramework.PBInterface.GetAnalogIn(m_app_id, 255, out analog, true))
                            {
                                input_state = cProbitFramework.cProbitDeviceData.GetAnalogInValueInVoltage(255, analog);
                                return true;
                            }
                        }
                        break;
                    case eInputTarget.DIGITAL_IN_1:
                    case eInputTarget.DIGITAL_IN_2:
                    case eInputTarget.DIGITAL_IN_3:
                    case eInputTarget.DIGITAL_IN_4:
                    case eInputTarget.DIGITAL_IN_5:
                    case eInputTarget.DIGITAL_IN_6:
                    case eInputTarget.DIGITAL_IN_7:
                    case eInputTarget.DIGITAL_IN_8:
                        {
                            // The port index is the enum's numeric value minus one, so if
                            // DIGITAL_IN_1 is 1, DIGITAL_IN_3 reads port 2. Lab accepts indexes 0
                            // to 7; Lab2 accepts only 0 and 1.
                            Int32 digital_in_index = ((Int32)input_target - 1);
                            if (digital_in_index >= 0 && ((digital_in_index < 8 && cProbitFramework.cProbitDeviceInformation.IsProbitLab()) || (digital_in_index < 2 && cProbitFramework.cProbitDeviceInformation.IsProbitLab2())))
                            {
                                Boolean? port_value = null;
                                if (cProbitFramework.PBInterface.GetDigitalIn(m_app_id, (Byte)digital_in_index, out port_value, true))
                                {
                                    input_state = port_value;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.AIN_1:
                    case eInputTarget.AIN_2:
                    case eInputTarget.AIN_3:
                    case eInputTarget.AIN_4:
                        {
                            // The analog index is the enum's numeric value minus 9, so if AIN_1 is
                            // 9, AIN_2 reads channel 1. Lab accepts 0 to 3; Lab2 accepts 0 and 1.
                            Int32 ain_in_index = ((Int32)input_target - 9);
                            if (ain_in_index >= 0 && ((ain_in_index < 4 && cProbitFramework.cProbitDeviceInformation.IsProbitLab()) || (ain_in_index < 2 && cProbitFramework.cProbitDeviceInformation.IsProbitLab2())))
                            {
                                UInt16? ain_value = null;
                                if (cProbitFramework.PBInterface.GetAnalogIn(m_app_id, (Byte)ain_in_index, out ain_value, true))
                                {
                                    input_state = cProbitFramework.cProbitDeviceData.GetAnalogInValueInVoltage((Byte)ain_in_index, ain_value);
                                    return true;
                                }
                            }
                        }
                        break;
                    // Light and colour targets need the measurement device to report itself
                    // connected. They then call the measurement methods that wait for an answer.
                    case eInputTarget.LIGHT_METER:
                        {
                            if (cMeasurementFramework.LightMeasurement_IsConnected())
                            {
                                Double value_in_lx = 0;
                                if (cMeasurementFramework.MeasurementInterface.LightMeasureValueAndWaitForAnswer(m_app_id, -1, ref value_in_lx))
                                {
                                    input_state = value_in_lx;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_PHOTOPIC_MEASUREMENT:
                        {
                            if(cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if(cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.PHOTOPIC, true, ref value))
                                {
                                    input_state = value.photopic;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_TC_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.TC, true, ref value))
                                {
                                    input_state = value.tc;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_X_Y_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.XY, true, ref value))
                                {
                                    // XY returns a two-element Double array in the order x, y.
                                    input_state = new Double[] { value.x, value.y };
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_FLICKER_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.FLICKER, true, ref value))
                                {
                                    // Flicker returns five Doubles in the order Emax, Emin,
                                    // percent, index, frequency.
                                    input_state = new Double[] { value.Emax, value.Emin, value.percent, value.index, value.frequency };
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_REFERENCING_STATUS:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                Boolean value = false;
                                if (cMeasurementFramework.MeasurementInterface.ColourDoReferencingAndWaitForAnswer(m_app_id, ref value))
                                {
                                    input_state = value;
                                    return true;
                                }
                            }
                        }
                        break;
                }
            }
            else if(cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() || cProbitFramework.cProbitDeviceInformation.IsProbitSniffer())
            {
                // The scope is read through analog channel 255, as on Lab2, alongside the
                // measurement targets. Digital and analog input targets return false on these
                // devices.
                switch (input_target)
                {
                    case eInputTarget.SCOPE:
                        UInt16? analog = null;
                        if (cProbitFramework.PBInterface.GetAnalogIn(m_app_id, 255, out analog, true))
                        {
                            input_state = cProbitFramework.cProbitDeviceData.GetAnalogInValueInVoltage(255, analog);
                            return true;
                        }
                        break;
                    case eInputTarget.LIGHT_METER:
                        {
                            if (cMeasurementFramework.LightMeasurement_IsConnected())
                            {
                                Double value_in_lx = 0;
                                if (cMeasurementFramework.MeasurementInterface.LightMeasureValueAndWaitForAnswer(m_app_id, -1, ref value_in_lx))
                                {
                                    input_state = value_in_lx;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_PHOTOPIC_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.PHOTOPIC, true, ref value))
                                {
                                    input_state = value.photopic;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_TC_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.TC, true, ref value))
                                {
                                    input_state = value.tc;
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_X_Y_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.XY, true, ref value))
                                {
                                    input_state = new Double[] { value.x, value.y };
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_FLICKER_MEASUREMENT:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                cMeasurementInterface.cColourMeasurementValue value = new cMeasurementInterface.cColourMeasurementValue();
                                if (cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, cMeasurementInterface.eColourMeasurementType.FLICKER, true, ref value))
                                {
                                    input_state = new Double[] { value.Emax, value.Emin, value.percent, value.index, value.frequency };
                                    return true;
                                }
                            }
                        }
                        break;
                    case eInputTarget.COLOUR_REFERENCING_STATUS:
                        {
                            if (cMeasurementFramework.ColourMeasurement_IsConnected())
                            {
                                Boolean value = false;
                                if (cMeasurementFramework.MeasurementInterface.ColourDoReferencingAndWaitForAnswer(m_app_id, ref value))
                                {
                                    input_state = value;
                                    return true;
                                }
                            }
                        }
                        break;
                }
            }
            else if(cProbitFramework.cProbitDeviceInformation.IsProbitGears())
            {
                // GEAR_FUNCTION needs input_parameters to be a Type object and at least one
                // ballast. The simulator values for that type become input_state as an
                // aGearDataValue array.
                if(input_target == eInputTarget.GEAR_FUNCTION)
                {
                    if (input_parameters != null)
                    {
                        if (input_parameters.GetType() == typeof(Type))
                        {
                            Type gear_type = (Type)input_parameters;
                            if (cProbitFramework.cProbitDeviceInformation.m_num_ballasts > 0)
                            {
                                aGearDataValue[] converted_values = null;
                                if (cSimulatorFramework.Simulator_GetValue(gear_type, out converted_values))
                                {
                                    input_state = converted_values;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Answers a test sequence's questions about the environment or the stored options.
        /// Tri-state preamble options map YES to true and NO to false. Any other value, or options
        /// not yet set by UpdateTestParameters, returns false and leaves parameter unchanged.
        /// Nullable numbers are returned when they have a value, and reference-typed options when
        /// they are not null.
        /// </summary>
        public Boolean GetTestParameters(eTestParameterNames name, ref Object parameter)
        {
            switch(name)
            {
                // Returns a List<String> holding the program version, then on Lab and Lab2 the
                // firmware version, with development info appended when m_development_status is
                // set, or 'not available' on other devices.
                case eTestParameterNames.TOOLBOX_VERSION:
                    List<String> info = new List<String>();
                    info.Add(cGlobalApplication.m_program_version);
                    if(cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                    {
                        if(cProbitFramework.cProbitDeviceInformation.m_development_status)
                        {
                            info.Add(cProbitFramework.cProbitDeviceInformation.FWVersion + " " + cProbitFramework.cProbitDeviceInformation.DevelopmentFullInfo);
                        }
                        else
                        {
                            info.Add(cProbitFramework.cProbitDeviceInformation.FWVersion);
                        }
                    }
                    else
                    {
                        info.Add("not available");
                    }
                    parameter = info;
                    return true;
                case eTestParameterNames.PROBITLAB:
                    parameter = cProbitFramework.cProbitDeviceInformation.IsProbitLab();
                    return true;
                case eTestParameterNames.PROBITLAB_2:
                    parameter = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    return true;
                // Object[] of the ballast count as UInt32 and a Boolean[11] flagging device types
                // 201 to 211 in order. Other devices get 0 and eleven false entries, so callers
                // always receive the same shape.
                case eTestParameterNames.PROBITGEARS:
                    if (cProbitFramework.cProbitDeviceInformation.IsProbitGears())
                    {
                        parameter = new Object[] { (UInt32)cProbitFramework.cProbitDeviceInformation.m_num_ballasts, new Boolean[] { cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType201Supported(), cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType202Supported(),
                                                   cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType203Supported(), cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType204Supported(),
                                                   cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType205Supported(), cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType206Supported(),
                                                   cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType207Supported(), cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType208Supported(),
                                                   cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType209Supported(), cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType210Supported(),
                                                   cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType211Supported() } };
                    }
                    else
                    {
                        parameter = new Object[] { (UInt32)0, new Boolean[11] };
                    }
                    return true;
                // Each preamble item from here on reads m_ed2_test_parameters and returns true
                // only when the option holds a definite answer.
                case eTestParameterNames.ED2_PREAMBLE_1:
                    if(m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsLabelAvailableEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsLabelAvailableEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_2:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsLiteratureAvailableEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsLiteratureAvailableEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_3:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsIntegratedDeviceEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsIntegratedDeviceEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_4:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsSingleMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsSingleMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_5:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsInsulationOKEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsInsulationOKEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_6:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsLiteratureShutdownDescribedEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsLiteratureShutdownDescribedEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_7:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IsOvervoltageProtectionSupportedEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IsOvervoltageProtectionSupportedEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_8:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.DCSupplyEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.DCSupplyEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_9:
                    if (m_ed2_test_parameters != null)
                    {
                        // Numeric preamble values are cast to Double, so callers can unbox each
                        // such parameter the same way.
                        if (m_ed2_test_parameters.m_supply_discharge_time_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_supply_discharge_time_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_10:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.MultiMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.MultiMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_11:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.BusPoweredDeviceEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.BusPoweredDeviceEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_12:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_bus_powered_device_unit_current_consumption_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_bus_powered_device_unit_current_consumption_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_13:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.BusPowerSupplyUnitIntegratedEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.BusPowerSupplyUnitIntegratedEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_14:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.IntegratedBusPowerSupplyUnitEnabledEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.IntegratedBusPowerSupplyUnitEnabledEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_15:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_bus_power_supply_unit_voltage_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_bus_power_supply_unit_voltage_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_16:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_bus_power_supply_unit_guaranteed_current_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_bus_power_supply_unit_guaranteed_current_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_17:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_bus_power_supply_unit_max_current_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_bus_power_supply_unit_max_current_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_18:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_bus_power_supply_deplete_time_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_bus_power_supply_deplete_time_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_19:
                    if (m_ed2_test_parameters != null)
                    {
                        // Returned without the Double cast, so the boxed type is that of the
                        // stored value; the same holds for the number of lamps below.
                        if (m_ed2_test_parameters.m_default_phm_when_adjustable_ed2_preamble.HasValue) { parameter = m_ed2_test_parameters.m_default_phm_when_adjustable_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_20:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.SafeLampConnectionEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.SafeLampConnectionEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_21:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_lamp_startup_time_limit_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_lamp_startup_time_limit_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_22:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_number_of_lamps_ed2_preamble.HasValue) { parameter = m_ed2_test_parameters.m_number_of_lamps_ed2_preamble.Value; return true; }
                    }
                    break;
                // Needs m_test_system_parameters from UpdateTestParameters. The threshold is
                // returned as Double.
                case eTestParameterNames.LIGHT_METER_THRESHOLD:
                    if(m_test_system_parameters != null)
                    {
                        parameter = (Double)m_test_system_parameters.LightMeter.m_on_off_threshold_in_lx;
                        return true;
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_23:
                    if (m_ed2_test_parameters != null)
                    {
                        // Reference-typed options are returned as the stored object itself when
                        // not null, as are the device types and selected units and instances
                        // below.
                        if (m_ed2_test_parameters.m_light_source_type_ed2_preamble != null) { parameter = m_ed2_test_parameters.m_light_source_type_ed2_preamble; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_24:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_output_capacitor_delay_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_output_capacitor_delay_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_25:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_implemented_device_types_ed2_preamble != null) { parameter = m_ed2_test_parameters.m_implemented_device_types_ed2_preamble; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_26:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.DUTFactoryNewEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.DUTFactoryNewEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_27:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.UseCurrentOperationModeEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.UseCurrentOperationModeEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_28:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.AllInstructionImplementedEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.AllInstructionImplementedEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_29:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.RunForAllLogicalUnitsEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.RunForAllLogicalUnitsEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_30:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_run_for_selected_logical_units_ed2_preamble != null) { parameter = m_ed2_test_parameters.m_run_for_selected_logical_units_ed2_preamble; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_31:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.RunForAllInstancesEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.RunForAllInstancesEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_32:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_run_for_selected_instances_ed2_preamble != null) { parameter = m_ed2_test_parameters.m_run_for_selected_instances_ed2_preamble; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_33:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.m_nvm_save_time_ed2_preamble.HasValue) { parameter = (Double)m_ed2_test_parameters.m_nvm_save_time_ed2_preamble.Value; return true; }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_34:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.HasIdentificationMethodEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.HasIdentificationMethodEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_35:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.HasNoIdentificationStatementInLiteratureEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.HasNoIdentificationStatementInLiteratureEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_36:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.HasTCPIPInterfaceEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.HasTCPIPInterfaceEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
                case eTestParameterNames.ED2_PREAMBLE_37:
                    if (m_ed2_test_parameters != null)
                    {
                        if (m_ed2_test_parameters.UsesDALIPortsEd2Preamble == eFixedBoolEd2Preamble.YES)
                        {
                            parameter = true;
                            return true;
                        }
                        else if (m_ed2_test_parameters.UsesDALIPortsEd2Preamble == eFixedBoolEd2Preamble.NO)
                        {
                            parameter = false;
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// The callback type's numeric value indexes the table, and values at or past its length
        /// return false. Adding is multicast, so the same handler added twice is invoked twice.
        /// </summary>
        public Boolean AddCallback(eCallbackNames callback_type, dMacroCallback callback)
        {
            if (m_callback_handler != null)
            {
                Int32 callback_index = (Int32)callback_type;
                if (callback_index < m_callback_handler.Length)
                {
                    m_callback_handler[callback_index] += callback;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegate removal takes out the last matching registration. The call returns true even
        /// when the handler was never registered.
        /// </summary>
        public Boolean RemoveCallback(eCallbackNames callback_type, dMacroCallback callback)
        {
            if (m_callback_handler != null)
            {
                Int32 callback_index = (Int32)callback_type;
                if (callback_index < m_callback_handler.Length)
                {
                    m_callback_handler[callback_index] -= callback;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 16 compare slots on Lab2 and none elsewhere, so the compare-slot methods reject every
        /// slot number on other devices.
        /// </summary>
        public Byte GetNumberOfCompareSlots()
        {
            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2()) { return 16; }
            return 0;
        }

        /// <summary>
        /// Programs a Lab2 compare slot. Both frames are pre-processed with the current global
        /// addresses, a start bit is added where missing, and the answer's bit timing comes from
        /// the current cDRS values. The compare frame, the frame count and the answer's bit data
        /// and session settings go to SetupFrameDetectCompareAndTriggerBitFrame. Invalid arguments
        /// or a non-Lab2 device return false before any request.
        /// </summary>
        public Boolean SendAnswerToFrame(cCommandElementBase answer_frame, Byte compare_slot, cCommandElementBase compare_frame, Byte compare_number_of_frames)
        {
            //refer to iMacro.cs
            if (compare_slot >= GetNumberOfCompareSlots()) { return false; }
            if (answer_frame == null) { return false; }
            if (compare_frame == null) { return false; }
            if (compare_number_of_frames == 0) { return false; }

            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                Boolean result = true;
                cSessionResult session_result = null;

                // PreProcessCommand takes the command by ref, so the fields below are read from
                // answer_frame after the call.
                cDALIHelper.PreProcessCommand(ref answer_frame, GetAllGlobalAddresses());

                cCommandElementBase answer_frame_pp = answer_frame;
                UInt64 ah_onFrame = answer_frame_pp.m_preprocessed_data.m_frame;
                Byte ah_onFrameSize = answer_frame_pp.m_preprocessed_data.m_frame_size;
                UInt16 ah_onNumberOfTransmits = answer_frame_pp.m_preprocessed_data.m_number_of_transmits;
                // Without a start bit in the pre-processed data, a 1 bit is placed just above the
                // highest frame bit and the size grows by one. A 16-bit frame 0x1234 becomes
                // 0x11234 with 17 bits.
                if (!answer_frame_pp.m_preprocessed_data.m_includes_start_bit)
                {
                    ah_onFrame |= ((UInt64)0x01) << ah_onFrameSize;
                    ah_onFrameSize++;
                }
                cBitFrameData ah_sendData = new cBitFrameData(cDRS.CurrentTEHigh, cDRS.CurrentTELow, cDRS.CurrentRiseTime, cDRS.CurrentFallTime, true, ah_onFrameSize, ah_onFrame, 0, false);
                // Starts from the frame's transmit count and fixed idle times, then overrides each
                // idle time that the command's transmit info specifies.
                cSessionControl ah_session = new cSessionControl((UInt16)m_app_id, ah_onNumberOfTransmits, 2450, 2450, 0, 0);
                if (answer_frame_pp.m_transmit_info != null)
                {
                    if (answer_frame_pp.m_transmit_info.m_min_idle_time_before_first_session_loop.HasValue) { ah_session.m_minimum_idle_time_before_first_session_loop = answer_frame_pp.m_transmit_info.m_min_idle_time_before_first_session_loop.Value; }
                    if (answer_frame_pp.m_transmit_info.m_min_idle_time_before_other_session_loops.HasValue) { ah_session.m_minimum_idle_time_before_other_session_loops = answer_frame_pp.m_transmit_info.m_min_idle_time_before_other_session_loops.Value; }
                    if (answer_frame_pp.m_transmit_info.m_min_idle_time_after_last_session_loop.HasValue) { ah_session.m_minimum_idle_time_after_last_session_loop = answer_frame_pp.m_transmit_info.m_min_idle_time_after_last_session_loop.Value; }
                    if (answer_frame_pp.m_transmit_info.m_min_idle_time_after_other_session_loops.HasValue) { ah_session.m_minimum_idle_time_after_other_session_loops = answer_frame_pp.m_transmit_info.m_min_idle_time_after_other_session_loops.Value; }
                }

                cDALIHelper.PreProcessCommand(ref compare_frame, GetAllGlobalAddresses());

                cCommandElementBase compare_frame_pp = compare_frame;
                UInt64 compare_bit_frame = compare_frame_pp.m_preprocessed_data.m_frame;
                Byte compare_number_of_bits = compare_frame_pp.m_preprocessed_data.m_frame_size;
                // The compare frame gets the same start-bit treatment, so both frames reach the
                // device in the same bit layout.
                if (!compare_frame_pp.m_preprocessed_data.m_includes_start_bit)
                {
                    compare_bit_frame |= ((UInt64)0x01) << compare_number_of_bits;
                    compare_number_of_bits++;
                }

                if (result)
                {
                    // The session is waited for up to DEFAULT_THREAD_JOIN_TIMEOUT; true means the
                    // request was accepted and a session result came back.
                    if (cProbitFramework.PBInterface.SetupFrameDetectCompareAndTriggerBitFrame(m_app_id, compare_slot, compare_number_of_frames, compare_number_of_bits, compare_bit_frame, ah_session, ah_sendData, ref session_result))
                    {
                        if (session_result != null)
                        {
                            session_result.WaitOne(DEFAULT_THREAD_JOIN_TIMEOUT);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Clears one slot by sending the same setup request with a frame count of zero, one
        /// compare bit of value 0, a session with no transmits, and zeroed frame data.
        /// </summary>
        public Boolean AbortAnswerToFrame(Byte compare_slot)
        {
            //refer to iMacro.cs
            if (compare_slot >= GetNumberOfCompareSlots()) { return false; }

            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                Boolean result = true;
                cSessionResult session_result = null;

                if (result)
                {
                    if (cProbitFramework.PBInterface.SetupFrameDetectCompareAndTriggerBitFrame(m_app_id, compare_slot, 0, 1, 0, new cSessionControl((UInt16)m_app_id, 0, null, null, null, null), new cBitFrameData(0, 0, 0, 0, true, 0, 0, 0, false), ref session_result))
                    {
                        if (session_result != null)
                        {
                            session_result.WaitOne(DEFAULT_THREAD_JOIN_TIMEOUT);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Stops every compare slot in a single request on Lab2; other devices return false.
        /// </summary>
        public Boolean AbortAllAnswersToFrames()
        {
            //refer to iMacro.cs
            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                Boolean result = true;
                cSessionResult session_result = null;

                if (result)
                {
                    if (cProbitFramework.PBInterface.StopAllFrameDetectCompares(m_app_id, ref session_result))
                    {
                        if (session_result != null)
                        {
                            session_result.WaitOne(DEFAULT_THREAD_JOIN_TIMEOUT);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Forwards the offline notification to DB_SESSION_OFFLINE subscribers, passing
        /// after_connection_lost as the callback argument.
        /// </summary>
        public void GoOfflineCallback(Boolean after_connection_lost)
        {
            if (m_callback_handler != null)
            {
                Int32 callback_index = (Int32)eCallbackNames.DB_SESSION_OFFLINE;
                if (callback_index < m_callback_handler.Length)
                {
                    if (m_callback_handler[callback_index] != null)
                    {
                        m_callback_handler[callback_index](after_connection_lost);
                    }
                }
            }
        }
        /// <summary>
        /// Notifies DB_DEVICE_HAS_REBOOTED subscribers with a null argument.
        /// </summary>
        public void DeviceHasRebootedCallback()
        {
            if (m_callback_handler != null)
            {
                Int32 callback_index = (Int32)eCallbackNames.DB_DEVICE_HAS_REBOOTED;
                if (callback_index < m_callback_handler.Length)
                {
                    if (m_callback_handler[callback_index] != null)
                    {
                        m_callback_handler[callback_index](null);
                    }
                }
            }
        }

        /// <summary>
        /// Turns communication-handler notifications into sniffer entries while the sniffer is
        /// enabled. o[0] must hold the eCallbackParameterType, and for TIME_ELEMENT, o[1] holds the
        /// element. Frames become FRAME entries with three timestamps, FE elements become OVERFLOW,
        /// and two event tags map to MANCHESTER_ERROR and MULTI_MASTER_ERROR; every other event is
        /// ignored.
        /// </summary>
        public void SnifferUpdateCallback(Object[] o)
        {
            // This unlocked check skips the decoding work while disabled; the locked check below
            // decides whether the entry is stored.
            if (m_sniffer_enabled)
            {
                if (o == null)
                {
                    return;
                }

                cCommunicationHandler.eCallbackParameterType callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                {
                    callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];
                }
                if (callback_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                {
                    cTimeElement element = (cTimeElement)o[1];
                    cSnifferResult snifferResult = null;
                    if (cDALIFrameInfo.IsAnyFrame(element))
                    {
                        // Timestamp 0 is the idle time before the frame, 1 the first edge and 2
                        // the last edge, as returned by the cDALIFrameInfo getters.
                        UInt64 timestamp_0 = 0;
                        cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(element, out timestamp_0);
                        UInt64 timestamp_1 = 0;
                        cDALIFrameInfo.GetFrameFirstEdge(element, out timestamp_1);
                        UInt64 timestamp_2 = 0;
                        cDALIFrameInfo.GetFrameLastEdge(element, out timestamp_2);
                        SByte frame_size = 0;
                        cDALIFrameInfo.GetFrameNumberOfBits(element, out frame_size);
                        UInt32 frame = 0;
                        cDALIFrameInfo.GetFrameValue(element, out frame);

                        snifferResult = new cSnifferResult();
                        snifferResult.m_result = eSnifferResult.FRAME;
                        snifferResult.m_frame = frame;
                        snifferResult.m_frame_size = frame_size;
                        snifferResult.m_timestamp_0 = timestamp_0;
                        snifferResult.m_timestamp_1 = timestamp_1;
                        snifferResult.m_timestamp_2 = timestamp_2;
                    }
                    else if (cDALIFrameInfo.IsFE(element))
                    {
                        UInt64 event_time = 0;
                        // Non-frame elements carry a single event time, which is copied into all
                        // three timestamps so consumers can read any of them.
                        element.GetData("Event time", out event_time);
                        snifferResult = new cSnifferResult();
                        snifferResult.m_result = eSnifferResult.OVERFLOW;
                        snifferResult.m_frame = 0;
                        snifferResult.m_frame_size = 0;
                        snifferResult.m_timestamp_0 = event_time;
                        snifferResult.m_timestamp_1 = event_time;
                        snifferResult.m_timestamp_2 = event_time;
                    }
                    else
                    {
                        UInt64 event_time = 0;
                        element.GetData("Event time", out event_time);
                        eDALIEventTag tag = (eDALIEventTag)element.GetTag();
                        switch (tag)
                        {
                            // These two tags and any unlisted tag are dropped without an entry.
                            case eDALIEventTag.DALI_EVENT_READY_DIAGNOSTIC:
                                return;
                            case eDALIEventTag.DALI_EVENT_LOW_LEVEL_MANCHESTER_TIMING:
                                snifferResult = new cSnifferResult();
                                snifferResult.m_result = eSnifferResult.MANCHESTER_ERROR;
                                snifferResult.m_frame = 0;
                                snifferResult.m_frame_size = 0;
                                snifferResult.m_timestamp_0 = event_time;
                                snifferResult.m_timestamp_1 = event_time;
                                snifferResult.m_timestamp_2 = event_time;
                                break;
                            case eDALIEventTag.DALI_EVENT_APPLICATION_SMLF:
                                return;
                            case eDALIEventTag.DALI_EVENT_APPLICATION_MLF:
                                snifferResult = new cSnifferResult();
                                snifferResult.m_result = eSnifferResult.MULTI_MASTER_ERROR;
                                snifferResult.m_frame = 0;
                                snifferResult.m_frame_size = 0;
                                snifferResult.m_timestamp_0 = event_time;
                                snifferResult.m_timestamp_1 = event_time;
                                snifferResult.m_timestamp_2 = event_time;
                                break;
                            default:
                                return;
                        }
                    }
                    if (snifferResult != null)
                    {
                        lock (m_sniffer_queue)
                        {
                            // Checked again under the same lock that StartSniffer and StopSniffer
                            // take, so once StopSniffer returns no further entry is added.
                            if (m_sniffer_enabled)
                            {
                                m_sniffer_queue.Add(snifferResult);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the protocol and enables recording in one locked step. Returns false if already
        /// running, leaving the recorded entries in place.
        /// </summary>
        public Boolean StartSniffer()
        {
            if (!m_sniffer_enabled)
            {
                //refer to iMacro.cs
                lock (m_sniffer_queue)
                {
                    m_sniffer_queue.Clear();
                    m_sniffer_enabled = true;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Disables recording but keeps the entries, so GetSnifferProtocol can still read them.
        /// Returns false if not running.
        /// </summary>
        public Boolean StopSniffer()
        {
            if (m_sniffer_enabled)
            {
                //refer to iMacro.cs
                lock (m_sniffer_queue)
                {
                    m_sniffer_enabled = false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Empties the protocol whether or not recording is on, and returns true every time.
        /// </summary>
        public Boolean ClearSniffer()
        {
            //refer to iMacro.cs
            lock (m_sniffer_queue)
            {
                m_sniffer_queue.Clear();
            }
            return true;
        }
        /// <summary>
        /// Returns a new list holding GetCopy of each entry, taken under the lock. The internal
        /// queue is not emptied, so repeated calls return the same entries again until ClearSniffer
        /// or StartSniffer.
        /// </summary>
        public List<cSnifferResult> GetSnifferProtocol()
        {
            List<cSnifferResult> list = new List<cSnifferResult>();
            if (m_sniffer_queue != null)
            {
                //refer to iMacro.cs
                lock (m_sniffer_queue)
                {
                    for (Int32 ev_i = 0; ev_i < m_sniffer_queue.Count; ev_i++)
                    {
                        list.Add(m_sniffer_queue[ev_i].GetCopy());
                    }
                }
            }
            return list;
        }
        #endregion
    }
}
