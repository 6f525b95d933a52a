/*
 * Attaches the sequence wrapper to a communication handler under an application id, registers its
 * DRS result queue and a time stream with that handler, and runs a background receive thread. Init
 * calls Uninit before anything else, so every re-initialisation first stops the old thread and
 * unregisters the queue from the previous handler. A null handler leaves the wrapper detached with
 * no receive thread. StopTransceive clears a volatile flag, waits for the thread to finish, then
 * empties both the DRS result queue and the task queue.
 */
using System.Collections.Generic;
using System.Threading;
using SupportLibrary.Delegates;
using SupportLibrary.Threading;
using ProbitBench.ProbitFramework;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitBench.CommunicationHandler.TimeStream;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using GeneralInterfaces;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using InterfacesDSS;


namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        #region Fields
        public cAddressInformation2 m_standard_address_2 = new cAddressInformation2(null);
        public cAddressInformation3 m_standard_address_3 = new cAddressInformation3(null);
        public cAddressInformation4 m_standard_address_4 = new cAddressInformation4(null);
        public cAddressInformation5 m_standard_address_5 = new cAddressInformation5(null);
        public cAddressInformation6 m_standard_address_6 = new cAddressInformation6(null);
        public cAddressInformation7 m_standard_address_7 = new cAddressInformation7(null);

        private const int DEFAULT_RECEIVE_WAIT = 1;
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;
        private const ThreadPriority RECEIVE_PRIORITY = ThreadPriority.AboveNormal;
        private const int DEFAULT_TASK_TIMEOUT = 5000;
        private const int DEFAULT_TASK_TIMEOUT2 = 32000;
        private const int DEFAULT_TASK_BREAK_TIMEOUT = 4000;
        private const int INTERVAL_CHECK = 1000;
        private const bool ENABLE_REJECT_WHEN_STARTED_WITH_RECEIVING = false;
        private const int BPS_CHANGE_WAIT_TIME = 200;
        private const int TRANSMITTER_CHANGE_WAIT_TIME = 200;

        private bool m_ignore_event_frames = true;

        private bool m_bundle_messages = false;
        private bool m_suppress_messages_high_priority = false;
        private bool m_suppress_messages_low_priority = false;

        private cCommunicationHandler m_com_handler = null;
        private cTimeStream m_sequencestream = null;

        private byte m_app_id = 0;
        private Thread m_testsequence_receive_thread = null;
        /// <summary>
        /// Volatile so that a false value written by the thread calling StopTransceive is seen by
        /// the receive thread without a lock.
        /// </summary>
        private volatile bool m_testsequence_receive_thread_active;

        private int m_additional_task_time_in_ms = 0;

        private dVoidMethodObjectArray m_message_callback = null;

        private string m_last_step_reference = null;

        private cMessageFormat m_step_format;
        private cMessageFormat m_summary_format;
        private cMessageFormat m_comment_format;
        private cMessageFormat m_expected_format;

        /// <summary>
        /// Init hands this same instance to the handler's DRS component and Uninit removes it
        /// again; it is not reassigned in this code, so the registered reference stays the one the
        /// wrapper reads.
        /// </summary>
        private Queue<sDRSResult> m_drs_result_queue = new Queue<sDRSResult>();
        private Queue<aTestsequenceTask> m_testsequence_task_queue = new Queue<aTestsequenceTask>();

        private cSequencesInternalParameters m_current_internal_parameters = new cSequencesInternalParameters();
        private cSequencesOptions m_current_test_system_parameters = new cSequencesOptions();

        private cSequencesEd1Options m_current_ed1_test_parameters = new cSequencesEd1Options();
        private cSequencesEd2Options m_current_ed2_test_parameters = new cSequencesEd2Options();
        private cSequencesGenericOptions m_current_generic_test_parameters = new cSequencesGenericOptions();

        private List<string[]> m_bundle_messages_buffer = new List<string[]>();

        private string m_current_test_chapter = "";
        private string m_current_test_name = "";
        private bool m_use_test_chapter_messaging = true;

        private string[] m_last_action_extended_result = null;

        /// <summary>
        /// Read from the static framework on each access, so it returns whatever interface the
        /// framework holds at that moment, not one captured earlier.
        /// </summary>
        private cProbitInterface Primary_PBInterface
        {
            get { return cProbitFramework.PBInterface; }
        }

        private cProbitInterface Secondary_PBInterface
        {
            get { return cProbitSecondaryFramework.PBInterface; }
        }
        #endregion

        #region Public Methods
        public void Init(cCommunicationHandler com_handler, byte app_id)
        {
            // Without this call, a second Init would leave the old thread running, because
            // StartTransceive only creates a thread when the field is null; the queue would also
            // stay registered with the old handler.
            Uninit();

            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;
                m_message_callback = null;

                m_com_handler.AddApplication(m_app_id);
                m_com_handler.m_drs.AddDRSQueue(m_drs_result_queue);

                // The stream is added and then fetched with the same number, so m_sequencestream
                // refers to the stream just registered.
                m_com_handler.m_timestream_handler.AddStream(6);
                m_sequencestream = m_com_handler.m_timestream_handler.GetStream(6);

                // Reception starts last, after the handler, id, callback, queue and stream fields
                // have all been assigned.
                StartTransceive();
            }
            else
            {
                // Uninit has already run, so no receive thread exists; these assignments just
                // leave the wrapper detached.
                m_com_handler = null;
                m_sequencestream = null;
            }
        }

        public void Uninit()
        {
            // The thread is stopped before m_com_handler is cleared, so it is no longer running
            // when the handler reference becomes null.
            StopTransceive();

            if (m_com_handler != null)
            {
                m_com_handler.m_drs.RemoveDRSQueue(m_drs_result_queue);
                m_com_handler = null;
                m_sequencestream = null;
            }

            // Cleared even when no handler was attached, so a callback set before Init does not
            // survive an Uninit.
            m_message_callback = null;
        }

        public void SetSequenceEventCallback(dVoidMethodObjectArray message_callback)
        {
            m_message_callback = message_callback;
        }
        #endregion

        #region Reception
        private void StartTransceive()
        {
            // do_start stays false while a thread already exists, so a repeated call neither
            // creates a second thread nor calls Start on a started one, which Thread.Start would
            // reject with an exception.
            bool do_start = false;
            if (m_testsequence_receive_thread == null)
            {
                m_testsequence_receive_thread = SupportLibrary.Threading.cThread.Create_InvariantCulture(TestsequenceReceiveThread, true, RECEIVE_PRIORITY, null);
                m_testsequence_receive_thread_active = true;
                do_start = true;
            }

            if (do_start)
            {
                m_testsequence_receive_thread.Start();
            }
        }

        private void StopTransceive()
        {
            // The flag is cleared before Join so the wait can end; Join has no timeout here, so
            // this call blocks for as long as the thread keeps running.
            m_testsequence_receive_thread_active = false;

            if (m_testsequence_receive_thread != null)
            {
                // Any exception from Join, such as one for a thread that was never started, is
                // swallowed so the rest of the teardown still runs.
                try
                {
                    // The wait lasts until the thread has left its loop, so the reference is
                    // never dropped while it is still running.
                    m_testsequence_receive_thread.Join();
                }
                catch
                {
                }
            }

            // Dropping the reference lets the next StartTransceive create a fresh thread.
            m_testsequence_receive_thread = null;
            // Both queues are emptied so results and tasks from one session do not carry into the
            // next Init.
            m_drs_result_queue.Clear();

            m_testsequence_task_queue.Clear();
        }
        #endregion
    }
}
