/*
 * A WinForms control that links the UI to a communication handler. It sends DALI commands through
 * the handler's DRS, using the selected address and the app id. A background thread takes DRS
 * results from a queue that the DRS fills, builds the list of received frames, and hands each
 * result to the UI thread through cMR.m_return_backward_frame. The constructor creates the window
 * handle so that Invoke has a target, and Init must run before any send, because sends use m_drs.
 * Online state switches all controls through cMR.m_enable_all_controls, and the trim helpers clamp
 * typed values to each command's range.
 */
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.DRS;
using ProbitConstants.DALI;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag;
using SupportLibrary;
using SupportLibrary.Delegates;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using eAddressType = ProbitConstants.DALI.Constants.eAddressType;
using eDaliCommand = ProbitConstants.DALI.Constants.eDaliCommand;
using eDaliResult = ProbitConstants.DALI.Constants.eDaliResult;
using sDRSResult = ProbitConstants.DALI.Constants.sDRSResult;
using eDALIFrameTag = ProbitConstants.Tag.Defines.eDALIFrameTag;

namespace Mediator
{
    public partial class cMediator : System.Windows.Forms.Control
    {
        #region DEFINES

        /// <summary>
        /// Poll interval in milliseconds; the receive thread sleeps this long only when the queue
        /// is empty.
        /// </summary>
        private const int DEFAULT_CHECK_TIMEOUT = 10;
        private const ThreadPriority RECEIVED_FRAMES_PRIORITY = ThreadPriority.Normal;
        /// <summary>
        /// Maximum milliseconds StopReceiveThread waits for the worker to leave its loop.
        /// </summary>
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;

        #endregion

        #region COMPONENTS

        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// Taken from the handler in Init; send_dali_command dereferences it, so sending before
        /// Init throws NullReferenceException.
        /// </summary>
        private cDRS m_drs;

        /// <summary>
        /// Passed as the application id on every SendCommandNumber call.
        /// </summary>
        private byte m_app_id;

        private cMediatorSettings m_settings;

        /// <summary>
        /// Stream 1 of the handler's time streams; the worker reads the element just before a
        /// result's frame index from it.
        /// </summary>
        private cTimeStream m_frame_stream;

        #endregion

        #region VARIABLES

        /// <summary>
        /// Created once in the constructor and never replaced, so the instance removed from the DRS
        /// in Uninit is the same one added in Init. The DRS fills it and the worker drains it under
        /// a lock on the queue itself.
        /// </summary>
        private Queue<sDRSResult> m_frame_result_queue;
        private Thread m_frame_result_thread;
        /// <summary>
        /// The worker loop runs while this is true; StopReceiveThread clears it to end the loop.
        /// </summary>
        private bool m_frame_result_thread_active;

        private bool m_online;

        /// <summary>
        /// Together with m_dali_address_number, this is the target of every command sent; both are
        /// set only through SetSelectedAddress.
        /// </summary>
        private eAddressType m_dali_address_type;
        private byte? m_dali_address_number = null;

        #endregion

        #region CLASSES
        /// <summary>
        /// LoadSetting returns true only when the file exists and can be opened, and false on any
        /// exception. StoreSetting returns true when the file can be created; File.CreateText
        /// overwrites an existing file.
        /// </summary>
        private class cMediatorSettings
        {
            public cMediatorSettings()
            {
                LoadDefaultSetting();
            }

            public void LoadDefaultSetting()
            {
            }

            /// <summary>
            /// File.Exists is false for an empty path, so LoadSetting("") returns false without
            /// opening anything.
            /// </summary>
            public bool LoadSetting(string file)
            {
                if (System.IO.File.Exists(file))
                {
                    System.IO.StreamReader stream = null;
                    try
                    {
                        stream = System.IO.File.OpenText(file);

                        stream.Close();
                        return true;
                    }
                    catch
                    {
                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                }
                return false;
            }
            public bool StoreSetting(string file)
            {
                System.IO.StreamWriter stream = null;
                try
                {
                    stream = System.IO.File.CreateText(file);

                    stream.Flush();
                    stream.Close();
                    return true;
                }
                catch
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                return false;
            }
        }
        #endregion


        /// <summary>
        /// The constructor registers this instance in cMR.m_mediator, so a mediator built later
        /// replaces the earlier one there. It ends offline, which disables all controls if that
        /// delegate is set.
        /// </summary>
        public cMediator()
        {
            // create a handle first, before all other steps..
            // needed so that communication handler has the correct invoke thread for asynchronous use in this mediator..
            try
            {
                // Invoke in the worker needs a window handle on this thread; if creation fails
                // here the error is swallowed, and a later Invoke throws instead.
                this.CreateHandle();
            }
            catch
            {
            }
            cMR.m_mediator = this;
            m_frame_result_queue = new Queue<sDRSResult>();

            m_settings = new cMediatorSettings();
            LoadDefaultSetting();

            SetOnline(false);
        }

        /// <summary>
        /// Uninit is called first, so calling Init again stops the old thread and removes the
        /// result queue before it is added again. A null handler leaves the mediator uninitialised
        /// with no receive thread. Commands go out through the handler's DRS under app_id, which
        /// the mediator wrapper has registered; the DRS results come back through the queue.
        /// </summary>
        internal void Init(cCommunicationHandler com_handler, byte app_id)
        {
            Uninit();
            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;
                m_drs = m_com_handler.m_drs;
                // The queue is registered before the worker starts, so no result produced after
                // Init is lost.
                m_drs.AddDRSQueue(m_frame_result_queue);

                // dali, fsk and manchester frame stream
                m_frame_stream = m_com_handler.m_timestream_handler.GetStream(1);

                // The worker starts only after m_frame_stream is set, because it reads that
                // stream.
                StartReceiveThread();
            }
            else
            {
                m_com_handler = null;
                m_frame_stream = null;
            }
        }

        public void Uninit()
        {
            // The thread is stopped before the result queue is removed and m_frame_stream is
            // cleared, so the worker is not left reading a null stream. The join waits at most
            // DEFAULT_THREAD_JOIN_TIMEOUT ms; because the thread is a background thread, a thread
            // still running after that does not keep the process alive.
            StopReceiveThread();

            // m_drs is only known to be set when a handler was given, so removal is guarded by the
            // handler check.
            if (m_com_handler != null)
            {
                // Unregister the DRS result queue
                m_drs.RemoveDRSQueue(m_frame_result_queue);

                m_com_handler = null;
                m_frame_stream = null;
            }

            SetOnline(false);
        }

        /// <summary>
        /// A thread is created only when none exists, so a second call while one is running starts
        /// nothing. The active flag is set before Start so the loop does not exit at once.
        /// </summary>
        private void StartReceiveThread()
        {
            bool thread_availible = false;

            // start a receive thread for results..
            if (m_frame_result_thread == null)
            {
                m_frame_result_thread = new Thread(this.ReceivedFramesThread);
                m_frame_result_thread.IsBackground = true;
                m_frame_result_thread.Priority = RECEIVED_FRAMES_PRIORITY;
                m_frame_result_thread_active = true;
                thread_availible = true;
            }
            if (thread_availible)
            {
                m_frame_result_thread.Start();
            }
        }
        private void StopReceiveThread()
        {
            // kill communication state result thread
            m_frame_result_thread_active = false;
            if (m_frame_result_thread != null)
            {
                try
                {
                    // Join may time out; the reference is dropped anyway and the flag stays false,
                    // so the old thread leaves its loop at its next check.
                    m_frame_result_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {
                }
            }
            m_frame_result_thread = null;
            // Results still queued are discarded, so a thread started later does not deliver
            // results from before the stop.
            m_frame_result_queue.Clear();
        }

        public void LoadDefaultSetting()
        {
            m_settings.LoadDefaultSetting();

            // With an empty path this call returns false; only its side effects on the settings
            // object matter here.
            m_settings.LoadSetting(""); // call load setting to initialize all the gui elements!
        }
        public void LoadSetting(string file)
        {
            m_settings.LoadSetting(file);
            // The file is read into m_settings first, and then the private overload applies it.
            LoadSetting();
        }
        public void StoreSetting(string file)
        {
        }
        private void LoadSetting()
        {
        }

        public void SetOnline(bool online)
        {
            // Going offline always runs and re-disables the controls, even when already offline;
            // going online runs only on a change. For example, SetOnline(true) while already
            // online does nothing.
            if (m_online != online || !online)
            {
                m_online = online;
                if (m_online)
                {
                    if (cMR.m_enable_all_controls != null)
                    {
                        cMR.m_enable_all_controls(true);
                    }
                }
                else
                {
                    if (cMR.m_enable_all_controls != null)
                    {
                        cMR.m_enable_all_controls(false);
                    }
                }
            }
        }
        public bool send_dali_command_list(List<cDaliCommand> dali_commands)
        {
            // Every command is sent and the method returns true only when all sends succeed; an
            // empty list sends nothing and returns false.
            if (dali_commands.Count > 0)
            {
                bool result = true;
                foreach (cDaliCommand command in dali_commands)
                {
                    // The send comes before && result, so each command is still sent after an
                    // earlier one fails; only the final result is affected.
                    result = send_dali_command(command.m_dali_command_number, command.m_dali_command_value) && result;
                }
                return result;
            }
            return false;
        }
        public bool send_dali_command(eDaliCommand dali_command_number, byte? dali_command_value)
        {
            // The enum is cast to its numeric command number and sent through the ushort overload.
            return send_dali_command((ushort)dali_command_number, dali_command_value);
        }
        public bool send_dali_command(ushort dali_command_number, byte? dali_command_value)
        {
            cSessionResult session_result = null;
            int answer_frame_index = 0;
            // Device type and send-twice are passed as null; the session result and answer frame
            // index returned by reference are discarded.
            return m_drs.SendCommandNumber(m_app_id, dali_command_number, dali_command_value, m_dali_address_type, m_dali_address_number, /* device type */ null, /* send twice */ null, ref session_result, ref answer_frame_index);
        }

        /// <summary>
        /// The sender is cast to TextBox outside the try, so another sender type throws. The text
        /// box is always rewritten with actual_value, whether or not parsing succeeded.
        /// </summary>
        public void validate_dali_command_textbox(eDaliCommand dali_command_number, ref byte actual_value, object sender)
        {
            // trim manually inputted values to protocol
            TextBox textbox = (TextBox)sender;
            try
            {
                // Non-numeric text or a value outside the short range throws here, and
                // actual_value keeps its old value. For example, "300" for ON_IN_FADE_TIME becomes
                // 15, and the box shows "15".
                short value = Convert.ToInt16(textbox.Text);
                actual_value = trim_dali_command_value(dali_command_number, value);
            }
            catch
            {
            }
            textbox.Text = actual_value.ToString();
        }

        /// <summary>
        /// Turns a DRS result into display text. POWER_SUPPLY_ERROR, EXECUTER_BUSY and any unlisted
        /// result give an empty string.
        /// </summary>
        public string display_backward_frame(eDaliResult result, byte answer, eDaliCommand? dali_command_number)
        {
            string answer_text = "";
            switch (result)
            {
                case eDaliResult.NO_ANSWER:
                    {
                        // For a yes/no query, no reply is shown as "NO"; for a value query, it is
                        // shown as "timeout".
                        switch (GetAnswerType(dali_command_number))
                        {
                            case eAnswerType.VALUE:
                                answer_text = "timeout";
                                break;
                            case eAnswerType.YES_NO:
                                answer_text = "NO";
                                break;
                        }
                    }
                    break;
                case eDaliResult.ANSWER:
                    {
                        switch (GetAnswerType(dali_command_number))
                        {
                            case eAnswerType.VALUE:
                                answer_text = answer.ToString();
                                break;
                            case eAnswerType.YES_NO:
                                answer_text = "YES";
                                break;
                        }
                    }
                    break;
                case eDaliResult.COLLISION:
                    {
                        answer_text = "error"; // Two ballasts answered, Don't know exactly what answer they returned.
                    }
                    break;
                case eDaliResult.POWER_SUPPLY_ERROR:
                    break;
                case eDaliResult.EXECUTER_BUSY:
                    break;
            }

            return answer_text;
        }

        private eAnswerType GetAnswerType(eDaliCommand? dali_command_number)
        {
            // A null command is replaced by the enum's zero value. Any command not listed below
            // keeps the VALUE default.
            eAnswerType answer_type = eAnswerType.VALUE; switch (dali_command_number ?? new eDaliCommand())
            {
                case eDaliCommand.QUERY_STATUS:
                case eDaliCommand.QUERY_VERSION_NUMBER:
                case eDaliCommand.QUERY_CONTENT_DTR:
                case eDaliCommand.QUERY_DEVICE_TYPE:
                case eDaliCommand.QUERY_PHYSICAL_MINIMUM_LEVEL:
                case eDaliCommand.QUERY_CONTENT_DTR1:
                case eDaliCommand.QUERY_CONTENT_DTR2:
                case eDaliCommand.QUERY_ACTUAL_LEVEL:
                case eDaliCommand.QUERY_MAX_LEVEL:
                case eDaliCommand.QUERY_MIN_LEVEL:
                case eDaliCommand.QUERY_POWER_ON_LEVEL:
                case eDaliCommand.QUERY_SYSTEM_FAILURE_LEVEL:
                case eDaliCommand.QUERY_FADE_TIME_FADE_RATE:
                case eDaliCommand.QUERY_SCENE000_LEVEL:
                case eDaliCommand.QUERY_SCENE001_LEVEL:
                case eDaliCommand.QUERY_SCENE002_LEVEL:
                case eDaliCommand.QUERY_SCENE003_LEVEL:
                case eDaliCommand.QUERY_SCENE004_LEVEL:
                case eDaliCommand.QUERY_SCENE005_LEVEL:
                case eDaliCommand.QUERY_SCENE006_LEVEL:
                case eDaliCommand.QUERY_SCENE007_LEVEL:
                case eDaliCommand.QUERY_SCENE008_LEVEL:
                case eDaliCommand.QUERY_SCENE009_LEVEL:
                case eDaliCommand.QUERY_SCENE010_LEVEL:
                case eDaliCommand.QUERY_SCENE011_LEVEL:
                case eDaliCommand.QUERY_SCENE012_LEVEL:
                case eDaliCommand.QUERY_SCENE013_LEVEL:
                case eDaliCommand.QUERY_SCENE014_LEVEL:
                case eDaliCommand.QUERY_SCENE015_LEVEL:
                case eDaliCommand.QUERY_GROUPS_0_7:
                case eDaliCommand.QUERY_GROUPS_8_15:
                case eDaliCommand.QUERY_RANDOM_ADDRESS_H:
                case eDaliCommand.QUERY_RANDOM_ADDRESS_M:
                case eDaliCommand.QUERY_RANDOM_ADDRESS_L:
                case eDaliCommand.READ_MEMORY_LOCATION:
                case eDaliCommand.QUERY_EXTENDED_VERSION_NUMBER:
                case eDaliCommand.READ_RESOURCE_DATA:
                case eDaliCommand.ADDR_DALIBRD:
                    answer_type = eAnswerType.VALUE;
                    break;
                // For these commands any reply counts as YES, so the answer byte itself is not
                // shown.
                case eDaliCommand.QUERY_CONTROL_GEAR:
                case eDaliCommand.QUERY_LAMP_FAILURE:
                case eDaliCommand.QUERY_LAMP_POWER_ON:
                case eDaliCommand.QUERY_LIMIT_ERROR:
                case eDaliCommand.QUERY_RESET_STATE:
                case eDaliCommand.QUERY_MISSING_SHORT_ADDRESS:
                case eDaliCommand.QUERY_POWER_FAILURE:
                case eDaliCommand.START_RESOURCE:
                case eDaliCommand.RESET_RESOURCE_MEMORY:
                    answer_type = eAnswerType.YES_NO;
                    break;
            }

            return answer_type;
        }

        public eAddressType GetSelectedAddressType()
        {
            return m_dali_address_type;
        }
        public byte? GetSelectedAddressNumber()
        {
            return m_dali_address_number;
        }

        public void SetSelectedAddress(eAddressType address_type, byte? address_number)
        {
            m_dali_address_type = address_type;
            m_dali_address_number = address_number;

        }

        /// <summary>
        /// Each case clamps the value to the range in its comment; unlisted commands clamp to
        /// 0..255.
        /// </summary>
        byte trim_dali_command_value(eDaliCommand dali_command_number, short dali_command_value)
        {
            switch (dali_command_number)
            {
                case eDaliCommand.EXTERNAL_REFERENCE_MEASUREMENT_ENABLE__DISABLE: // TRIM 1 to 254
                    return trim_test_result_value(dali_command_value);
                case eDaliCommand.READ_MEMORY: // TRIM 1 to 254
                    return trim_test_result_value(dali_command_value);
                // trim_direct_level gives 1 for negative values and 255 for 255 or more. Otherwise
                // it gives an odd value up to 127: 10 gives 11, 0 gives 1, 200 gives 127, and 254
                // gives 127.
                case eDaliCommand.DIRECT_ARC_LEVEL: // TRIM 0 to 255
                    return trim_direct_level(dali_command_value);
                case eDaliCommand.COLOUR_TEMP_TC_COOLEST: // TRIM 0 to 255
                    return truncated(dali_command_value, 0, 255);
                case eDaliCommand.COLOUR_TEMP_TC_COOLER: // TRIM 0 to 255
                    return truncated(dali_command_value, 0, 255);
                case eDaliCommand.COLOUR_TEMP_TC_WARMER: // TRIM 0 to 255
                    return truncated(dali_command_value, 0, 255);
                case eDaliCommand.COLOUR_TEMP_TC_WARMEST: // TRIM 0 to 255
                    return truncated(dali_command_value, 0, 255);
                case eDaliCommand.COLOUR_TIME: // TRIM 0 to 255
                    return truncated(dali_command_value, 0, 255);
                case eDaliCommand.ON_IN_FADE_TIME: // TRIM 0 to 15
                    return truncated(dali_command_value, 0, 15);
                case eDaliCommand.CONTROL_GEAR_TYPE: // TRIM 1 to 15
                    return truncated(dali_command_value, 1, 15);
                case eDaliCommand.RESET_RESOURCE: // TRIM 0 to 254
                    return truncated(dali_command_value, 0, 254);
                default:
                    return truncated(dali_command_value, 0, 255);
            }
        }
        /// <summary>
        /// Clamps to the inclusive range before the cast, so the byte cast never wraps. For
        /// example, -3 with 1..15 gives 1, and 20 gives 15.
        /// </summary>
        private static byte truncated(short dali_command_value, byte minimum, byte maximum)
        {
            if (dali_command_value < minimum)
            {
                return minimum;
            }
            else if (dali_command_value > maximum)
            {
                return maximum;
            }
            return (byte)dali_command_value;
        }
        private byte trim_direct_level(short dali_command_value)
        {
            if (dali_command_value < 0)
            {
                return 1;
            }
            else if (dali_command_value >= 255)
            {
                return 255;
            }
            else
            {
                // A half above 63 means the value is 128 or more; those values map to 127.
                if (dali_command_value / 2 > 63)
                {
                    return 127;
                }
                else
                {
                    return (byte)((dali_command_value / 2) * 2 + 1); // truncate odd numbers!
                }
            }
        }
        /// <summary>
        /// Clamps to 1..254, so 0 gives 1 and 255 gives 254.
        /// </summary>
        private byte trim_test_result_value(short dali_command_value)
        {
            if (dali_command_value < 1)
            {
                dali_command_value = 1;
            }
            if (dali_command_value > 254)
            {
                dali_command_value = 254;
            }
            return (byte)dali_command_value;
        }

        /// <summary>
        /// Background consumer for the DRS results in the queue: an answer, a framing error or no
        /// answer is handed on as ANSWER, COLLISION or NO_ANSWER. It polls every
        /// DEFAULT_CHECK_TIMEOUT ms and leaves the loop once m_frame_result_thread_active is cleared.
        /// </summary>
        void ReceivedFramesThread()
        {
            Thread.CurrentThread.Name = "Mediator Received Frames Thread";
            sDRSResult? object_result = null;
            sDRSResult pickup_result = new sDRSResult();
            eDaliResult result = eDaliResult.NO_ANSWER;
            byte answer = 0;
            List<cDaliCommand> received_frames = new List<cDaliCommand>();
            uint pickup_frame;
            while (m_frame_result_thread_active)
            {
                object_result = null;
                // The dequeue and the count check stay under the same lock as Enqueue; the sleep
                // runs after the lock is let go, so the DRS never waits for it to enqueue.
                lock (m_frame_result_queue)
                {
                    if (m_frame_result_queue.Count != 0)
                    {
                        object_result = m_frame_result_queue.Dequeue();
                    }
                }
                // The sleep happens only when nothing was taken, so a backlog is drained without
                // delay.
                if (object_result == null)
                {
                    Thread.Sleep(DEFAULT_CHECK_TIMEOUT);
                }
                // The flag is checked again so that a result taken after a stop is dropped and not
                // sent to the UI.
                if (object_result != null && m_frame_result_thread_active)
                {
                    pickup_result = object_result.Value;
                    // An answer takes precedence; otherwise a framing error counts as a collision,
                    // and anything else counts as no answer.
                    result = pickup_result.IsAnswer() ? eDaliResult.ANSWER : (pickup_result.IsAnswerFramingError() ? eDaliResult.COLLISION : eDaliResult.NO_ANSWER);
                    answer = pickup_result.GetAnswer();

                    // The same list instance is reused. Invoke blocks until the UI delegate
                    // returns, so the list is cleared only after the handler finishes, but a
                    // handler that keeps the reference sees it change.
                    received_frames.Clear();
                    pickup_frame = 0;
                    // If the result has no "Frame value", the list stays empty and is still passed
                    // to the UI.
                    if (pickup_result.ff.GetData("Frame value", ref pickup_frame))
                    {
                        cDaliCommand frame = new cDaliCommand(pickup_frame);
                        received_frames.Add(frame);

                        // Only for command numbers 224 to 255, and only when a previous element
                        // index exists, is the preceding stream element examined.
                        if (frame.m_dali_command_number >= 224 && frame.m_dali_command_number <= 255 && pickup_result.ff_index - 1 >= 0)
                        {
                            cTimeElement previous_element = default(cTimeElement);
                            // Init obtains the stream before it starts this thread.
                            if (m_frame_stream.GetElementByZeroIndex(pickup_result.ff_index - 1, ref previous_element) && (eDALIFrameTag)previous_element.GetTag() == eDALIFrameTag.CONTENTION)
                            {
                                // The preceding element's value is appended as the second entry,
                                // after the result's own frame, and only when that element is
                                // tagged CONTENTION.
                                previous_element.GetData("Frame value", ref pickup_frame);
                                received_frames.Add(new cDaliCommand(pickup_frame));
                            }
                        }
                    }

                    // invoke back to main thread..
                    if (m_frame_result_thread_active)
                    {
                        // Invoke runs the delegate on the thread that created the handle in the
                        // constructor and blocks this worker until the UI has handled the result.
                        Invoke((dReturnBackwardFrame)cMR.m_return_backward_frame, new object[] { result, answer, received_frames });
                    }
                }
            }
        }
    }
}
