/*
 * Runs measurement commands on a device object through the frame-callback interface used by the
 * other transceivers. A caller encodes a cGigahertzOptikFrame to bytes and passes them to
 * SendData, which queues them. A worker thread started by InitTransceiver takes each packet off
 * the queue and decodes it with FromBytes. It then runs the matching call on whichever device
 * object the constructor created and hands an answer frame object back through the receive
 * callback. Answers are never turned into bytes: ACK_MEASURE and NACK_MEASURE frames carry the
 * answered command in parameter 0, followed by any measured values, which the Get...Value methods
 * read back.
 */
using System.Collections.Generic;
using System.Threading;

using SupportLibrary.List;
using SupportLibrary.Threading;
using MeasurementAPI.StreamTransceiver;



using MeasurementAPI.Global.Defines;




namespace MeasurementAPI.GigahertzOptik
{
    #region GIGAHERTZ OPTIK - FRAME

    /// <summary>
    /// Unlike the BLE frame, here the enum value itself is the command byte on the wire.
    /// </summary>
    public class cGigahertzOptikFrame
    {
        public eGigahertzOptikCommand m_command = eGigahertzOptikCommand.UNKNOWN;

        /// <summary>
        /// In a command, parameter 0 is the optional calibration flag; in an answer from the worker
        /// thread, parameter 0 is the answered command and its measured values follow.
        /// </summary>
        public object[] m_parameters;

        #region INIT

        public cGigahertzOptikFrame(eGigahertzOptikCommand command, params object[] parameters)
        {
            m_command = command;
            m_parameters = parameters;
        }

        public static cGigahertzOptikFrame CreateCommand(eGigahertzOptikCommand command, params object[] parameters)
        {
            if (command == eGigahertzOptikCommand.UNKNOWN)
                return null;

            return new cGigahertzOptikFrame(command, parameters);
        }

        #endregion

        #region ENCODE

        /// <summary>
        /// Writes the command byte and, for the four value measurements, one flag byte: 0x01 with
        /// calibration and 0x00 without. A missing or non-bool parameter 0 falls back to
        /// calibration on, so MEASURE_XY with no arguments gives 0x05 0x01. Answer commands have no
        /// case and write nothing.
        /// </summary>
        public void ToBytes(List<byte> list)
        {
            if (list != null)
            {
                switch (m_command)
                {
                    // MEASURE and DO_REFERENCING are encoded as a single byte.
                    case eGigahertzOptikCommand.MEASURE:
                        {
                            list.Add((byte)m_command);
                            break;
                        }
                    case eGigahertzOptikCommand.MEASURE_PHOTOPIC:
                        {
                            list.Add((byte)m_command);
                            bool with_calibration = true;
                            try
                            {
                                with_calibration = (bool)m_parameters[0];
                            }
                            catch
                            {
                                with_calibration = true;
                            }
                            if (with_calibration)
                                list.Add(0x01);
                            else
                                list.Add(0x00);

                            break;
                        }
                    case eGigahertzOptikCommand.MEASURE_TC:
                        {
                            list.Add((byte)m_command);
                            bool with_calibration = true;
                            try
                            {
                                with_calibration = (bool)m_parameters[0];
                            }
                            catch
                            {
                                with_calibration = true;
                            }
                            if (with_calibration)
                                list.Add(0x01);
                            else
                                list.Add(0x00);

                            break;
                        }
                    case eGigahertzOptikCommand.MEASURE_XY:
                        {
                            list.Add((byte)m_command);
                            bool with_calibration = true;
                            try
                            {
                                with_calibration = (bool)m_parameters[0];
                            }
                            catch
                            {
                                with_calibration = true;
                            }
                            if (with_calibration)
                                list.Add(0x01);
                            else
                                list.Add(0x00);

                            break;
                        }
                    case eGigahertzOptikCommand.MEASURE_FLICKER:
                        {
                            list.Add((byte)m_command);
                            bool with_calibration = true;
                            try
                            {
                                with_calibration = (bool)m_parameters[0];
                            }
                            catch
                            {
                                with_calibration = true;
                            }
                            if (with_calibration)
                                list.Add(0x01);
                            else
                                list.Add(0x00);

                            break;
                        }
                    case eGigahertzOptikCommand.DO_REFERENCING:
                        {
                            list.Add((byte)m_command);
                            break;
                        }
                }
            }
        }

        #endregion

        #region DECODE

        /// <summary>
        /// Only MEASURE through DO_REFERENCING are decoded from bytes; ACKNOWLEDGE,
        /// NOT_ACKNOWLEDGE, ACK_MEASURE and NACK_MEASURE appear only in answer frames built in
        /// memory.
        /// </summary>
        public enum eGigahertzOptikCommand
        {
            UNKNOWN = -1,
            NOT_ACKNOWLEDGE = 0,
            ACKNOWLEDGE = 1,

            MEASURE = 0x02,
            MEASURE_PHOTOPIC = 0x03,
            MEASURE_TC = 0x04,
            MEASURE_XY = 0x05,
            MEASURE_FLICKER = 0x06,

            DO_REFERENCING = 0x0A,

            ACK_MEASURE = 0x0B,
            NACK_MEASURE = 0x0C
        }

        /// <summary>
        /// One command byte is the smallest packet, because the flag byte is optional.
        /// </summary>
        public static int GetMinLength()
        {
            return 1;
        }

        /// <summary>
        /// Reads byte 0 as the command and, for the value measurements, byte 1 as the flag. Only 0
        /// turns calibration off; any other value, or no second byte, leaves it on. Further bytes
        /// are ignored. An unrecognised command byte leaves command as UNKNOWN, so CreateCommand
        /// returns null.
        /// </summary>
        public static cGigahertzOptikFrame FromBytes(List<byte> list, bool remove_data)
        {
            if (list != null)
            {
                if (list.Count >= GetMinLength())
                {
                    int list_count = list.Count;

                    eGigahertzOptikCommand command = eGigahertzOptikCommand.UNKNOWN;
                    object[] parameters = null;

                    byte cmd = list[0];
                    switch (cmd)
                    {
                        case (byte)eGigahertzOptikCommand.MEASURE:
                            {
                                command = eGigahertzOptikCommand.MEASURE;
                                break;
                            }
                        case (byte)eGigahertzOptikCommand.MEASURE_PHOTOPIC:
                            {
                                command = eGigahertzOptikCommand.MEASURE_PHOTOPIC;
                                bool with_calibration = true;
                                if (list_count > 1)
                                {
                                    if (list[1] == 0)
                                        with_calibration = false;
                                }
                                parameters = new object[] { with_calibration };
                                break;
                            }
                        case (byte)eGigahertzOptikCommand.MEASURE_TC:
                            {
                                command = eGigahertzOptikCommand.MEASURE_TC;
                                bool with_calibration = true;
                                if (list_count > 1)
                                {
                                    if (list[1] == 0)
                                        with_calibration = false;
                                }
                                parameters = new object[] { with_calibration };
                                break;
                            }
                        case (byte)eGigahertzOptikCommand.MEASURE_XY:
                            {
                                command = eGigahertzOptikCommand.MEASURE_XY;
                                bool with_calibration = true;
                                if (list_count > 1)
                                {
                                    if (list[1] == 0)
                                        with_calibration = false;
                                }
                                parameters = new object[] { with_calibration };
                                break;
                            }
                        case (byte)eGigahertzOptikCommand.MEASURE_FLICKER:
                            {
                                command = eGigahertzOptikCommand.MEASURE_FLICKER;
                                bool with_calibration = true;
                                if (list_count > 1)
                                {
                                    if (list[1] == 0)
                                        with_calibration = false;
                                }
                                parameters = new object[] { with_calibration };
                                break;
                            }
                        case (byte)eGigahertzOptikCommand.DO_REFERENCING:
                            {
                                command = eGigahertzOptikCommand.DO_REFERENCING;
                                break;
                            }
                    }

                    return CreateCommand(command, parameters);
                }
            }

            return null;
        }

        #endregion


        #region PARSER

        /// <summary>
        /// ACKNOWLEDGE and ACK_MEASURE map to OK and their negatives to EXECUTION_ERROR; request
        /// commands and UNKNOWN give UNKNOWN.
        /// </summary>
        public eMeasurementAnswerResult GetAnswerResult()
        {
            switch (m_command)
            {
                case eGigahertzOptikCommand.ACKNOWLEDGE:
                case eGigahertzOptikCommand.ACK_MEASURE:
                    {
                        return eMeasurementAnswerResult.OK;
                    }
                case eGigahertzOptikCommand.NOT_ACKNOWLEDGE:
                case eGigahertzOptikCommand.NACK_MEASURE:
                    {
                        return eMeasurementAnswerResult.EXECUTION_ERROR;
                    }
                default:
                    break;
            }

            return eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// True only for an ACK_MEASURE answer whose parameters are exactly [MEASURE_PHOTOPIC,
        /// int]. A NACK answer carries just the command, so it fails the length check and photopic
        /// is left unchanged. The unboxing needs a boxed int, which is what the worker thread
        /// stores.
        /// </summary>
        public bool GetPhotopicValue(ref int photopic)
        {
            if (m_command == eGigahertzOptikCommand.ACK_MEASURE)
            {
                if (m_parameters.Length == 2)
                {
                    try
                    {
                        eGigahertzOptikCommand command = (eGigahertzOptikCommand)m_parameters[0];
                        if (command == eGigahertzOptikCommand.MEASURE_PHOTOPIC)
                        {
                            photopic = (int)m_parameters[1];
                            return true;
                        }
                    }
                    catch { }
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the same pattern as GetPhotopicValue, for [MEASURE_TC, int].
        /// </summary>
        public bool GetTcValue(ref int tc)
        {
            if (m_command == eGigahertzOptikCommand.ACK_MEASURE)
            {
                if (m_parameters.Length == 2)
                {
                    try
                    {
                        eGigahertzOptikCommand command = (eGigahertzOptikCommand)m_parameters[0];
                        if (command == eGigahertzOptikCommand.MEASURE_TC)
                        {
                            tc = (int)m_parameters[1];
                            return true;
                        }
                    }
                    catch { }
                }
            }

            return false;
        }

        /// <summary>
        /// Needs three parameters, [MEASURE_XY, x, y], with both values boxed doubles. A failed
        /// cast is swallowed and the method returns false, though x may already be set when only
        /// the y cast fails.
        /// </summary>
        public bool GetXYValue(ref double x, ref double y)
        {
            if (m_command == eGigahertzOptikCommand.ACK_MEASURE)
            {
                if (m_parameters.Length == 3)
                {
                    try
                    {
                        eGigahertzOptikCommand command = (eGigahertzOptikCommand)m_parameters[0];
                        if (command == eGigahertzOptikCommand.MEASURE_XY)
                        {
                            x = (double)m_parameters[1];
                            y = (double)m_parameters[2];
                            return true;
                        }
                    }
                    catch { }
                }
            }

            return false;
        }

        /// <summary>
        /// Needs exactly six parameters: the command, then five doubles in the order Emax, Emin,
        /// percent, index, frequency, which matches the array built in ExecutionThread.
        /// </summary>
        public bool GetFlickerValue(ref double Emax, ref double Emin, ref double percent, ref double index, ref double frequency)
        {
            if (m_command == eGigahertzOptikCommand.ACK_MEASURE)
            {
                if (m_parameters.Length == 6)
                {
                    try
                    {
                        eGigahertzOptikCommand command = (eGigahertzOptikCommand)m_parameters[0];
                        if (command == eGigahertzOptikCommand.MEASURE_FLICKER)
                        {
                            Emax = (double)m_parameters[1];
                            Emin = (double)m_parameters[2];
                            percent = (double)m_parameters[3];
                            index = (double)m_parameters[4];
                            frequency = (double)m_parameters[5];
                            return true;
                        }
                    }
                    catch { }
                }
            }

            return false;
        }

        /// <summary>
        /// Requires at least one parameter; the execution thread answers DO_REFERENCING with the
        /// command as its single parameter.
        /// </summary>
        public bool GetReferencingResult()
        {
            if (m_command == eGigahertzOptikCommand.ACK_MEASURE)
            {
                if (m_parameters.Length >= 1)
                {
                    try
                    {
                        eGigahertzOptikCommand command = (eGigahertzOptikCommand)m_parameters[0];
                        if (command == eGigahertzOptikCommand.DO_REFERENCING)
                        {
                            return true;
                        }
                    }
                    catch { }
                }
            }

            return false;
        }

        #endregion
    }
    #endregion

    #region GIGAHERTZ OPTIK - COMMUNICATION

    /// <summary>
    /// Presents one device object as an iMeasurementCommunication. Bytes sent by the caller are
    /// queued and run on a private worker thread, and results come back only through the
    /// frame-receive callback.
    /// </summary>
    class cGigahertzOptikCommunication : iMeasurementCommunication
    {
        private eHardwareDeviceType m_device_type;
        private cGigahertzOptikBTS256 m_device_bts256;
        private cGigahertzOptikMSC15 m_device_msc15;
        /// <summary>
        /// Set in InitTransceiver before the worker starts and cleared first in both uninit paths;
        /// the worker copies it into a local before each call.
        /// </summary>
        private dMeasurementFrameReceive m_api_frame_receive_callback;

        #region EXECUTION
        /// <summary>
        /// Milliseconds the worker sleeps after emptying the queue, which keeps the idle loop from
        /// spinning.
        /// </summary>
        private const int DEFAULT_EXECUTION_WAIT = 1;
        private const ThreadPriority EXECUTION_PRIORITY = ThreadPriority.AboveNormal;
        Thread m_execution_thread;
        /// <summary>
        /// The longest time in milliseconds that StopExecution waits for the worker to end.
        /// </summary>
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;
        /// <summary>
        /// Marked volatile so the worker sees a stop request without locking; it also gates
        /// AddExecution before the queue exists.
        /// </summary>
        private volatile bool m_execution_thread_active;
        /// <summary>
        /// Shared between sending callers and the worker, and every access happens inside a lock on
        /// the queue itself.
        /// </summary>
        private Queue<List<byte>> m_execution_queue;
        #endregion

        #region INIT

        /// <summary>
        /// Creates only the device object matching type, so at most one of the two fields is
        /// non-null. Any other type leaves both null, and InitTransceiver then returns false.
        /// </summary>
        public cGigahertzOptikCommunication(eHardwareDeviceType type)
        {
            if (type == eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256)
            {
                m_device_bts256 = new cGigahertzOptikBTS256();
                m_device_type = eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256;
            }
            if (type == eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15)
            {
                m_device_msc15 = new cGigahertzOptikMSC15();
                m_device_type = eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15;
            }
        }

        /// <summary>
        /// Probes with a throwaway device: it calls Init, checks IsConnected and calls Uninit on
        /// both outcomes before returning.
        /// </summary>
        public static bool IsDeviceAvailabe(eHardwareDeviceType type)
        {
            if (type == eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256)
            {
                cGigahertzOptikBTS256 device_bts256 = new cGigahertzOptikBTS256();
                device_bts256.Init();
                if (device_bts256.IsConnected == true)
                {
                    device_bts256.Uninit();
                    return true;
                }
                device_bts256.Uninit();
            }

            if (type == eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15)
            {
                cGigahertzOptikMSC15 device_msc15 = new cGigahertzOptikMSC15();
                device_msc15.Init();
                if (device_msc15.IsConnected == true)
                {
                    device_msc15.Uninit();
                    return true;
                }
                device_msc15.Uninit();
            }

            return false;
        }

        #endregion


        #region IMPLEMENT IMEASUREMENTCOMMUNICATION


        #region COMMUNICATION

        /// <summary>
        /// Calls UninitTransceiver first, so a repeated init stops any earlier worker and device
        /// session before starting again. Of the passed callbacks, only api_frame_receive_callback
        /// is kept. Returns false without starting a thread when the device does not report a
        /// connection.
        /// </summary>
        public bool InitTransceiver(System.IO.Stream stream, dMeasurementFrameReceive api_frame_receive_callback, cStreamTransceiver.dErrorNotification error_callback, dMeasurementDirectReceive api_direct_receive_callback)
        {
            UninitTransceiver();

            if (m_device_bts256 != null)
            {
                m_device_bts256.Init();
                if (m_device_bts256.IsConnected == true)
                {
                    // INIT / SAVE CALLBACK FUNCTIONS
                    m_api_frame_receive_callback = api_frame_receive_callback;

                    // These resets must come before StartExecution, because it creates a thread
                    // only when m_execution_thread is null.
                    m_execution_queue = new Queue<List<byte>>();
                    m_execution_thread = null;
                    m_execution_thread_active = false;
                    StartExecution();
                    return true;
                }
            }

            if (m_device_msc15 != null)
            {
                m_device_msc15.Init();
                if (m_device_msc15.IsConnected == true)
                {
                    // INIT / SAVE CALLBACK FUNCTIONS
                    m_api_frame_receive_callback = api_frame_receive_callback;

                    m_execution_queue = new Queue<List<byte>>();
                    m_execution_thread = null;
                    m_execution_thread_active = false;
                    StartExecution();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Clears the callback before stopping the worker, so no answer is delivered once teardown
        /// has begun. It then waits for the worker, up to the join timeout, before calling Uninit
        /// on the device.
        /// </summary>
        public bool UninitTransceiver()
        {
            m_api_frame_receive_callback =  null;

            StopExecution();

            if (m_device_bts256 != null)
            {
                m_device_bts256.Uninit();
            }

            if (m_device_msc15 != null)
            {
                m_device_msc15.Uninit();
            }
            return true;
        }

        /// <summary>
        /// Performs the same teardown as UninitTransceiver.
        /// </summary>
        public bool ExceptionUninitTransceiver()
        {
            m_api_frame_receive_callback = null;

            StopExecution();

            if (m_device_bts256 != null)
            {
                m_device_bts256.Uninit();
            }
            if (m_device_msc15 != null)
            {
                m_device_msc15.Uninit();
            }
            return true;
        }

        /// <summary>
        /// Does no work and reports success; packets already queued are kept.
        /// </summary>
        public bool FlushTransceiver()
        {
            return true;
        }

        /// <summary>
        /// Returns the serial number of whichever device object exists, or null when neither was
        /// created.
        /// </summary>
        public int? GetSerialNumber()
        {
            if (m_device_bts256 != null)
            {
                return m_device_bts256.SerialNumber;
            }
            if (m_device_msc15 != null)
            {
                return m_device_msc15.SerialNumber;
            }
            return null;
        }

        #endregion

        #region COMMUNICATION SEND

        /// <summary>
        /// Queues the caller's list instance itself, so the caller should not change that list
        /// afterwards. Returns false when no device is connected, the worker is not running, or
        /// data is null or empty.
        /// </summary>
        public bool SendData(List<byte> data)
        {
            if (m_device_bts256 != null && m_device_bts256.IsConnected == true && data != null)
            {
                return AddExecution(data);
            }
            if (m_device_msc15 != null && m_device_msc15.IsConnected == true && data != null)
            {
                return AddExecution(data);
            }
            return false;
        }

        /// <summary>
        /// Array variant: converts with cList.CreateList and queues the result under the same
        /// conditions.
        /// </summary>
        public bool SendData(byte[] data)
        {
            if (m_device_bts256 != null && m_device_bts256.IsConnected == true && data != null)
            {
                List<byte> l = cList<byte>.CreateList(data);
                return AddExecution(l);
            }
            if (m_device_msc15 != null && m_device_msc15.IsConnected == true && data != null)
            {
                List<byte> l = cList<byte>.CreateList(data);
                return AddExecution(l);
            }
            return false;
        }

        /// <summary>
        /// Does nothing and reports success.
        /// </summary>
        public bool MeasureStopNotificiation()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Counters are not tracked here; both counter methods leave their arguments untouched.
        /// </summary>
        public void ClearCommunicationCounter()
        {
        }

        public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
        {
        }

        #endregion

        // EXECUTION

        private void StartExecution()
        {
            // Starts a worker only when none exists. m_execution_thread_active is set before Start
            // so the loop condition holds on the first check.
            bool start_thread = false;

            // CREATE EVENT WORKER THREAD
            if (m_execution_thread == null)
            {
                m_execution_thread = cThread.Create_InvariantCulture(ExecutionThread, true, EXECUTION_PRIORITY, null);
                m_execution_thread_active = true;
                start_thread = true;
            }

            if (start_thread)
                m_execution_thread.Start();
        }

        private void StopExecution()
        {
            // Clearing the flag ends both worker loops and makes AddExecution refuse new packets.
            m_execution_thread_active = false;
            if (m_execution_thread != null)
            {
                try
                {
                    // The wait is bounded: if a device call is still running after the timeout,
                    // this method continues anyway. The old thread then exits on its next check,
                    // because m_execution_thread no longer refers to it.
                    m_execution_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch { }
            }
            m_execution_thread = null;
        }

        private bool AddExecution(List<byte> data)
        {
            // Checking the active flag first also keeps the lock from running on a queue that has
            // not been created yet.
            if (data != null && m_execution_thread_active )
            {
                if (data.Count > 0)
                {
                    lock (m_execution_queue)
                    {
                        m_execution_queue.Enqueue(data);
                    }
                    return true;
                }
            }
            return false;
        }

        private void ExecutionThread()
        {
            // Each pass of the outer loop empties the queue one packet per lock, then sleeps.
            Thread.CurrentThread.Name = "Gigahertz Execution Thread";

            // Keeping self lets a thread notice that StopExecution cleared or replaced
            // m_execution_thread, and quit even if a newer worker has set the flag again.
            Thread self = Thread.CurrentThread;
            bool queue_empty = false;
            List<byte> data = null;
            while (m_execution_thread_active && m_execution_thread == self)
            {
                queue_empty = false;
                data = null;

                // COPY BYTE PACKET TO LOCAL MEMORY SPACE AND REMOVE IT DIRECTLY AFTERWARDS
                while (queue_empty == false && m_execution_thread_active && m_execution_thread == self)
                {
                    // The lock covers only the dequeue; decoding and the device call run outside
                    // it, so SendData is not blocked during a measurement.
                    lock (m_execution_queue)
                    {
                        if (m_execution_queue.Count == 0)
                        {
                            queue_empty = true;
                        }
                        else
                        {
                            queue_empty = false;
                            data = m_execution_queue.Dequeue();
                        }
                    }

                    // EVALUATE COPIED DATA
                    if ((queue_empty == false) && (data != null) && (data.Count > 0))
                    {
                        // An undecodable packet gives null, which maps to UNKNOWN. No case matches
                        // it, so the answer stays NOT_ACKNOWLEDGE with no parameters, and each
                        // dequeued packet still produces one answer frame.
                        cGigahertzOptikFrame frame = cGigahertzOptikFrame.FromBytes(data, true);

                        cGigahertzOptikFrame.eGigahertzOptikCommand answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NOT_ACKNOWLEDGE;
                        object[] answer_params = null;

                        switch (frame != null ? frame.m_command : cGigahertzOptikFrame.eGigahertzOptikCommand.UNKNOWN)
                        {
                            case cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE:
                                {
                                    bool measured = false;
                                    // Only one device field can be non-null, so at most one of
                                    // these calls runs and its result decides the answer.
                                    if (m_device_bts256 != null)
                                    {
                                        measured = m_device_bts256.DoMeasurement();
                                    }
                                    if (m_device_msc15 != null)
                                    {
                                        measured = m_device_msc15.DoMeasurement();
                                    }

                                    if (measured == true)
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.ACK_MEASURE;
                                        // The answered command is parameter 0 in both outcomes,
                                        // which is how the frame getters tell answers apart.
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE };
                                    }
                                    else
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NACK_MEASURE;
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE };
                                    }

                                    break;
                                }
                            case cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_PHOTOPIC:
                                {
                                    bool with_calibration = true;

                                    try
                                    {
                                        // FromBytes stores the flag as a boxed bool; if it cannot
                                        // be read, calibration stays on.
                                        with_calibration = (bool)frame.m_parameters[0];
                                    }
                                    catch
                                    {
                                        with_calibration = true;
                                    }

                                    int photopic = 0;
                                    bool measured = false;
                                    if (m_device_bts256 != null)
                                    {
                                        measured = m_device_bts256.GetPhotopicMeasurement(ref photopic, with_calibration);
                                    }
                                    if (m_device_msc15 != null)
                                    {
                                        measured = m_device_msc15.GetPhotopicMeasurement(ref photopic, with_calibration);
                                    }

                                    if (measured == true)
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.ACK_MEASURE;
                                        // Worked path: sending 0x03 0x00 arrives here with
                                        // with_calibration false. On success, [MEASURE_PHOTOPIC,
                                        // photopic] is what GetPhotopicValue unpacks. A failed
                                        // reading sends only [MEASURE_PHOTOPIC], which
                                        // GetPhotopicValue rejects by its length.
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_PHOTOPIC, photopic };
                                    }
                                    else
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NACK_MEASURE;
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_PHOTOPIC };
                                    }

                                    break;
                                }
                            case cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_TC:
                                {
                                    bool with_calibration = true;

                                    try
                                    {
                                        with_calibration = (bool)frame.m_parameters[0];
                                    }
                                    catch
                                    {
                                        with_calibration = true;
                                    }

                                    int tc = 0;
                                    bool measured = false;
                                    if (m_device_bts256 != null)
                                    {
                                        measured = m_device_bts256.GetTcMeasurement(ref tc, with_calibration);
                                    }
                                    if (m_device_msc15 != null)
                                    {
                                        measured = m_device_msc15.GetTcMeasurement(ref tc, with_calibration);
                                    }

                                    if (measured == true)
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.ACK_MEASURE;
                                        // tc is boxed as an int, matching the (int) unboxing in
                                        // GetTcValue.
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_TC, tc };
                                    }
                                    else
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NACK_MEASURE;
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_TC };
                                    }

                                    break;
                                }
                            case cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_XY:
                                {
                                    bool with_calibration = true;

                                    try
                                    {
                                        with_calibration = (bool)frame.m_parameters[0];
                                    }
                                    catch
                                    {
                                        with_calibration = true;
                                    }


                                    double x = 0;
                                    double y = 0;
                                    bool measured = false;
                                    if (m_device_bts256 != null)
                                    {
                                        measured = m_device_bts256.GetXYMeasurement(ref x, ref y, with_calibration);
                                    }
                                    if (m_device_msc15 != null)
                                    {
                                        measured = m_device_msc15.GetXYMeasurement(ref x, ref y, with_calibration);
                                    }

                                    if (measured == true)
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.ACK_MEASURE;
                                        // x and y are boxed doubles, placed in the order
                                        // GetXYValue reads them.
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_XY, x, y };
                                    }
                                    else
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NACK_MEASURE;
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_XY };
                                    }

                                    break;
                                }
                            case cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_FLICKER:
                                {
                                    bool with_calibration = true;

                                    try
                                    {
                                        with_calibration = (bool)frame.m_parameters[0];
                                    }
                                    catch
                                    {
                                        with_calibration = true;
                                    }



                                    double Emax = 0.0;
                                    double Emin = 0.0;
                                    double percent = 0.0;
                                    double index = 0.0;
                                    double frequency = 0.0;

                                    bool measured = false;
                                    if (m_device_bts256 != null)
                                    {
                                        measured = m_device_bts256.GetFlickerMeasurement(ref Emax, ref Emin, ref percent, ref index, ref frequency, with_calibration);
                                    }
                                    if (m_device_msc15 != null)
                                    {
                                        measured = m_device_msc15.GetFlickerMeasurement(ref Emax, ref Emin, ref percent, ref index, ref frequency, with_calibration);
                                    }

                                    if (measured == true)
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.ACK_MEASURE;
                                        // Five values follow the command, giving the six-element
                                        // array GetFlickerValue requires.
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_FLICKER, Emax, Emin, percent, index, frequency };
                                    }
                                    else
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NACK_MEASURE;
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.MEASURE_FLICKER };
                                    }

                                    break;
                                }
                            case cGigahertzOptikFrame.eGigahertzOptikCommand.DO_REFERENCING:
                                {
                                    bool measured = false;
                                    if (m_device_bts256 != null)
                                    {
                                        measured = m_device_bts256.DoReferencing();
                                    }
                                    if (m_device_msc15 != null)
                                    {
                                        measured = m_device_msc15.DoReferencing();
                                    }

                                    if (measured == true)
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.ACK_MEASURE;
                                        // Parameter 0 is DO_REFERENCING in both outcomes; only the
                                        // ACK_MEASURE status makes GetReferencingResult true.
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.DO_REFERENCING };
                                    }
                                    else
                                    {
                                        answer_status = cGigahertzOptikFrame.eGigahertzOptikCommand.NACK_MEASURE;
                                        answer_params = new object[] { cGigahertzOptikFrame.eGigahertzOptikCommand.DO_REFERENCING };
                                    }
                                    break;
                                }
                        }
                        // answer_status is never UNKNOWN, so CreateCommand returns a frame even
                        // for unknown input.
                        cGigahertzOptikFrame answer_frame = cGigahertzOptikFrame.CreateCommand(answer_status, answer_params);

                        // Copied to a local so that an uninit clearing the field between the check
                        // and the call cannot lead to invoking null. The callback runs on this
                        // worker thread.
                        dMeasurementFrameReceive callback = m_api_frame_receive_callback;
                        if (callback != null)
                            callback(answer_frame);
                    }
                }

                // The sleep happens only once the queue is empty, so a backlog is processed
                // without pauses.
                if (m_execution_thread_active)
                    Thread.Sleep(DEFAULT_EXECUTION_WAIT);
            }
        }

    }
    #endregion
}
