/*
 * Connects to one measurement device at a time, either over the serial port or through a direct
 * vendor module, and turns device-neutral calls such as MeasureValue or ConfigureVoltage into
 * device frames. Fluke, Tektronix, Extech, Korad and Gigahertz-Optik frames go through a queue
 * that keeps one command in flight, counting acknowledgements, resending on errors or timeouts and
 * reporting the outcome through the answer event. RS232, BGLIB and TMCL frames skip that queue and
 * their replies are passed on unmatched. A background thread started by Init polls every 100 ms
 * for expired transmit timeouts. The call order is Init, then adding receivers, then
 * ConnectToMeasurement, then commands, then Uninit. When a transceiver reports an exception, a
 * separate thread uninitializes the API and fails every pending command, after which Init must run
 * again.
 */
using MeasurementAPI.Fluke;
using static MeasurementAPI.Fluke.cFlukeFrame;
using MeasurementAPI.Global.Defines;
using MeasurementAPI.Korad;
using static MeasurementAPI.Korad.cKoradFrame;
using MeasurementAPI.BGLIB;
using static MeasurementAPI.BGLIB.cBGLIBFrame;
using MeasurementAPI.RS232;
using static MeasurementAPI.RS232.cRS232Frame;
using MeasurementAPI.Tektronix;
using static MeasurementAPI.Tektronix.cTektronixFrame;
using MeasurementAPI.Extech;
using static MeasurementAPI.Extech.cExtechFrame;
using MeasurementAPI.GigahertzOptik;
using static MeasurementAPI.GigahertzOptik.cGigahertzOptikFrame;
using MeasurementAPI.TMCL;
using static MeasurementAPI.TMCL.cTMCLFrame;
using SupportLibrary.Time;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using SupportLibrary.List;
using SupportLibrary.Enum;
using SupportLibrary.Threading;
using MeasurementAPI.COMPort;
using System.IO;

namespace MeasurementAPI
{
    /// <summary>
    /// Device commands are accepted only for the type stored in m_connected_communication_type; for
    /// any other type they return eMeasurementResult.UNKNOWN without touching the port. Answers
    /// arrive on the communication module's callback, while timeouts come from the API's own
    /// thread, so most shared state is guarded by the locks declared below.
    /// </summary>
    public class cMeasurementAPI
    {
        //Constant definitions
        private const int DEFAULT_STREAM_TIMEOUT = 2500;
        /// <summary>
        /// Upper bound for that tryout count, so the counter never goes past 2 until the watch
        /// restarts.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT_TRYOUTS = 2;
        /// <summary>
        /// Extra pause in milliseconds added to each TimeoutThread loop once the stream counter is
        /// above zero; SendRetryData also waits this long before it tries again after a failed
        /// write.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT_TRYOUTS_WAIT = 250;
        /// <summary>
        /// Base pause of every TimeoutThread loop. Transmit timeouts are therefore seen with
        /// roughly this granularity: a 3000 ms timeout fires somewhere between 3000 and about 3100
        /// ms after sending, or later while the extra 250 ms pause applies.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT_WAIT = 100;
        /// <summary>
        /// Transmit timeout used for Fluke, Tektronix, Extech and Korad commands; every reset of
        /// the timeout state also restores m_use_transmit_timeout to this value.
        /// </summary>
        public const int DEFAULT_TRANSMIT_TIMEOUT = 3000;

        //Basic communication
        private bool m_is_initialized;
        /// <summary>
        /// Held by Uninit and ExceptionThread for their whole teardown, so only one of them can
        /// shut the API down and the other then finds m_is_initialized already false.
        /// </summary>
        private object m_uinit_lock;
        /// <summary>
        /// Single port object reused for every COM connection; baud rate, parity and handshake are
        /// set again on each connect, starting from 9600 baud.
        /// </summary>
        private cCOMPort m_comport;
        /// <summary>
        /// Physical layer requested by the last connect attempt, kept even when that attempt fails.
        /// </summary>
        private ePhysicalLayerType m_selected_layer;
        /// <summary>
        /// Set only after a module accepted InitTransceiver; UNKNOWN otherwise. SendData refuses to
        /// write while it is UNKNOWN and every device command switch falls through to UNKNOWN.
        /// </summary>
        private eHardwareDeviceType m_connected_communication_type;
        /// <summary>
        /// Null when nothing is connected, when a connect failed, and for a raw COM connection of
        /// type UNKNOWN; every use is guarded by a null check.
        /// </summary>
        private iMeasurementCommunication m_connected_communication_module;
        /// <summary>
        /// Becomes the low 16 bits of each queued command's packed id. It is not advanced here, so
        /// a caller that wants distinct ids calls SetFrameID before each command.
        /// </summary>
        private UInt16 m_frame_id;
        /// <summary>
        /// Retry count copied into new Fluke, Tektronix, Extech, Korad and Gigahertz-Optik
        /// commands; RS232, BGLIB and TMCL commands are built with -1 instead.
        /// </summary>
        private int m_retries;

        //timeout detection:
        private volatile bool m_stream_lost_mute;
        /// <summary>
        /// While true, SendDataWithRetry appends frames to m_block_command instead of sending them.
        /// </summary>
        private Boolean m_block_active;
        /// <summary>
        /// Concatenated bytes of the buffered frames, in call order.
        /// </summary>
        private List<Byte> m_block_command = new List<byte>();
        /// <summary>
        /// Number of buffered frames. A nonzero count after EndBlock makes the next queued send
        /// prepend the buffer to its own data.
        /// </summary>
        private Int32 m_num_block_elements;
        /// <summary>
        /// Limit compared against the time since m_timeout_timestamp. SendData sets it from the
        /// command's m_timeout, and each reset returns it to DEFAULT_TRANSMIT_TIMEOUT.
        /// </summary>
        private Int32 m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
        /// <summary>
        /// Loop condition of TimeoutThread. It is volatile so that a false written by Uninit or
        /// ExceptionThread is seen by the running loop, which those methods then join.
        /// </summary>
        private volatile bool m_timeout_thread_active;
        /// <summary>
        /// Guards m_timeout_thread_state together with m_use_transmit_timeout; SendData takes it
        /// before m_timeout_lock, so nested use keeps that order.
        /// </summary>
        private object m_timeout_thread_lock;
        /// <summary>
        /// Guards m_timeout_timestamp, which is written by the sending thread and read by
        /// TimeoutNotification.
        /// </summary>
        private object m_timeout_lock;
        /// <summary>
        /// Millisecond time stamp of the last write that armed a transmit timeout.
        /// </summary>
        private Int64 m_timeout_timestamp;
        /// <summary>
        /// Any value other than 0 or 1 is reset to 0 by TimeoutThread on its next loop.
        /// </summary>
        private Int32 m_timeout_thread_state; // 0 = nothing to do; 1 = data send; 
        /// <summary>
        /// Guards the stream watch state and its time stamp, which are shared by TimeoutThread,
        /// ResetTimeoutDetection and the connect path.
        /// </summary>
        private object m_stream_timeout_thread_lock;
        /// <summary>
        /// Start time of the current stream watch period, taken by TimeoutThread when the state
        /// moves from 0 to 1.
        /// </summary>
        private Int64 m_stream_timeout_timestamp;
        /// <summary>
        /// -1 means idle (not connected), 0 asks TimeoutThread to restart the watch, and 1 means
        /// the watch is running. Connect, Disconnect and ResetTimeoutDetection write it.
        /// </summary>
        private Int32 m_stream_timeout_thread_state;
        /// <summary>
        /// Thread created by each successful pass through Init and joined by Uninit or
        /// ExceptionThread.
        /// </summary>
        private Thread m_timeout_thread;

        //send queues
        private Queue<cAPICommand> m_command_queue;
        /// <summary>
        /// Command whose answer is awaited; the CheckFrameID methods compare incoming frames
        /// against its packed id.
        /// </summary>
        private cAPICommand m_current_command;
        /// <summary>
        /// Guards m_command_queue, m_current_command and m_num_current_commands as one unit.
        /// </summary>
        private object m_send_lock;
        /// <summary>
        /// In-flight command plus queued ones: with one command sent and two waiting it is 3, and
        /// it falls back to 0 when the last one completes.
        /// </summary>
        private Int32 m_num_current_commands;

        // receive stuff
        private event dMeasurementReceive m_answer_receive_event;
        /// <summary>
        /// Raised only by ExceptionThread with CONNECTION_LOST and a parameter list of 0, 0, null.
        /// </summary>
        private event dMeasurementReceive m_special_receive_event;
        /// <summary>
        /// Created by ExceptionUninit at most once per Init cycle; Init joins it and sets it back
        /// to null.
        /// </summary>
        private Thread m_exception_thread;
        /// <summary>
        /// Serializes the device receive callbacks, TimeoutNotification and the abort loop in
        /// ExceptionThread, so an answer and a timeout for the same command are never processed at
        /// the same time.
        /// </summary>
        private object m_receive_lock;

        /// <summary>
        /// Only builds the objects and locks; no thread runs and nothing can be sent until Init
        /// succeeds.
        /// </summary>
        public cMeasurementAPI()
        {
            m_comport = new cCOMPort(9600);
            m_selected_layer = ePhysicalLayerType.UNKNOWN;
            m_answer_receive_event = null;
            m_special_receive_event = null;
            m_exception_thread = null;
            m_connected_communication_type = eHardwareDeviceType.UNKNOWN;
            m_connected_communication_module = null;
            m_command_queue = new Queue<cAPICommand>();
            m_current_command = null;
            m_send_lock = new object();
            m_num_current_commands = 0;
            m_timeout_thread_active = false;
            m_timeout_thread_lock = new object();
            m_receive_lock = new object();
            m_timeout_lock = new object();
            m_timeout_timestamp = 0;
            m_timeout_thread_state = 0;
            m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
            m_stream_timeout_thread_lock = new object();
            m_stream_timeout_timestamp = 0;
            // -1 keeps the stream watch idle until a successful connect sets it to 0.
            m_stream_timeout_thread_state = -1;
            m_stream_lost_mute = false;
            m_timeout_thread = null;
            m_uinit_lock = new object();
            m_is_initialized = false;
        }

        /// <summary>
        /// Prepares the API for use and returns whether it is initialized. A second call while
        /// already initialized changes nothing and returns true; after an exception shutdown the
        /// flag is false, so everything is rebuilt.
        /// </summary>
        public bool Init()
        {
            //wait for the thread to exit
            if (m_exception_thread != null)
            {
                try
                {
                    // Waits for a running exception shutdown to finish, so that its teardown
                    // cannot overlap the reset below.
                    m_exception_thread.Join();
                }
                catch { }
            }

            //local init
            if (m_is_initialized == false)
            {
                //wait for the thread to exit
                if (m_exception_thread != null)
                {
                    try
                    {
                        // Here a failed join aborts Init with false, leaving the API
                        // uninitialized.
                        m_exception_thread.Join();
                    }
                    catch
                    {
                        return false;
                    }
                }

                //initialize all important values;
                m_exception_thread = null;
                // Forgets any previous connection without calling UninitTransceiver; Disconnect or
                // ExceptionThread has already done that on the normal paths.
                m_connected_communication_type = eHardwareDeviceType.UNKNOWN;
                m_connected_communication_module = null;
                // Starting from true makes the &= below leave the flag equal to the port's Init
                // result.
                m_is_initialized = true;
                //try to initialize all modules
                m_is_initialized &= m_comport.Init();
                //flush all queues
                FlushQueues();
                //remove receivers
                m_answer_receive_event = null;
                // Both receiver lists are emptied on every Init, so handlers must be added again
                // after Init, not before it.
                m_special_receive_event = null;
                //ressetup timeout detection thread
                m_timeout_thread_active = true;
                // Clears any transmit timeout left over from the last cycle, so the new thread
                // does not fire on a stale time stamp.
                m_timeout_thread_state = 0;
                m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                m_stream_timeout_thread_state = -1;
                m_stream_lost_mute = false;
                // A new timeout thread is started on each pass; it keeps running until Uninit or
                // ExceptionThread sets m_timeout_thread_active to false and joins it.
                m_timeout_thread = cThread.Create_InvariantCulture(TimeoutThread, true, ThreadPriority.Normal, null);
                m_timeout_thread.Start();
                //init frame uses
                m_frame_id = 0;
                // Frame id and retry count fall back to 0, so callers must call SetFrameID and
                // SetRetries again after every Init.
                m_retries = 0;
            }

            // Also true when Init found the API already initialized.
            return m_is_initialized;
        }

        /// <summary>
        /// Disconnects and stops the timeout thread. It returns false when the API was not
        /// initialized, which includes the state after an exception shutdown has already torn it
        /// down.
        /// </summary>
        public bool Uninit()
        {
            lock (m_uinit_lock)
            {
                if (m_is_initialized)
                {
                    //disconnect
                    Disconnect();
                    //shutdown timeout detection thread
                    m_timeout_thread_active = false;
                    if (m_timeout_thread != null)
                    {
                        try
                        {
                            // The join returns once TimeoutThread notices the cleared flag, which
                            // takes at most about one 100 ms pause, plus 250 ms when the stream
                            // counter is raised, plus any retry in progress.
                            m_timeout_thread.Join();
                        }
                        catch
                        {
                            // A failed join returns false while m_is_initialized is still true, so
                            // Uninit can be called again.
                            return false;
                        }
                    }
                    m_timeout_thread = null;
                    //and we are done
                    m_is_initialized = false;
                    return true;
                }
                
                return false;
            }
        }

        /// <summary>
        /// The handler is accepted only while initialized, because Init clears the receiver list.
        /// Adding the same delegate twice makes it run twice per event, as with any C# multicast
        /// delegate.
        /// </summary>
        public Boolean AddAnswerReceiveEvent(dMeasurementReceive answer_receive)
        {
            if ((answer_receive != null) && (m_is_initialized == true))
            {
                m_answer_receive_event += answer_receive;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule as AddAnswerReceiveEvent, but for the CONNECTION_LOST notification raised by
        /// ExceptionThread.
        /// </summary>
        public Boolean AddSpecialReceiveEvent(dMeasurementReceive special_receive)
        {
            if ((special_receive != null) && (m_is_initialized == true))
            {
                m_special_receive_event += special_receive;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills connetion_list with reachable devices. It returns false only when the list is null
        /// or the COM port scan fails; the Gigahertz-Optik checks never change the return value.
        /// </summary>
        public static Boolean GetConnectionList(List<cMeasurementConnectionInfo> connetion_list, List <eHardwareDeviceType> filter_for_device_types, Boolean short_scan = false, Boolean include_bravilix_devices = false, Boolean exclude_gigahertz_optik = false)
        {
            if (connetion_list != null)
            {
                Boolean return_value = true;

                if (filter_for_device_types == null)
                {
                    // A null filter becomes a new empty list, which the next step fills with every
                    // device type.
                    filter_for_device_types = new List<eHardwareDeviceType>();
                }

                // An empty filter means no filtering. The caller's own list is filled in place
                // with every eHardwareDeviceType value, so it is no longer empty after the call.
                if (filter_for_device_types.Count == 0)
                {
                    Array values = Enum.GetValues(typeof(eHardwareDeviceType));
                    foreach (eHardwareDeviceType value in values)
                    {
                        filter_for_device_types.Add(value);
                    }
                }

                // Earlier contents are dropped even when the scan fails.
                connetion_list.Clear();

                return_value = true;

                //test for the comport connections
                if ((filter_for_device_types.Contains(eHardwareDeviceType.BGLIB) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.EXTECH_SDL400) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.FLUKE_8808A) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.FLUKE_8846A) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.KORAD_KA3005P) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.RS232) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.TEKTRONIX_TDS2014) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.TMCL) == true) ||
                    (filter_for_device_types.Contains(eHardwareDeviceType.UNKNOWN) == true))
                {
                    // The serial scan runs once, at 9600 baud, if any serial device type or
                    // UNKNOWN is in the filter; the device types of the entries it adds are
                    // decided by cCOMPort, not by the filter.
                    return_value &= cCOMPort.GetConnectionList(connetion_list, 9600, short_scan, include_bravilix_devices);
                }

                //now figure out of we have Gigahertz-Optik connections
                if (exclude_gigahertz_optik == false)
                {
                    // The vendor modules are asked directly whether a device is present. A hit is
                    // added with the DIRECT layer and an empty port name, because no COM port is
                    // involved.
                    if (filter_for_device_types.Contains(eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256) == true)
                    {
                        if (cGigahertzOptikCommunication.IsDeviceAvailabe(eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256) == true)
                        {
                            connetion_list.Add(new cMeasurementConnectionInfo(ePhysicalLayerType.DIRECT, eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256, "", false));
                        }
                    }

                    if (filter_for_device_types.Contains(eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15) == true)
                    {
                        if (cGigahertzOptikCommunication.IsDeviceAvailabe(eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15) == true)
                        {
                            connetion_list.Add(new cMeasurementConnectionInfo(ePhysicalLayerType.DIRECT, eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15, "", false));
                        }
                    }
                }

                // Trims the list's unused capacity after the scan.
                connetion_list.TrimExcess();
                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Uses the device type stored in the connection and the per-type default serial settings.
        /// </summary>
        public Boolean ConnectToMeasurement(cMeasurementConnectionInfo connection, String pin)
        {
            return this.ConnectToMeasurement(connection, null, pin);  
        }

        /// <summary>
        /// A non-null overwrite_multimeter_type replaces the type from the scan, so the same port
        /// can be opened with a different protocol module.
        /// </summary>
        public Boolean ConnectToMeasurement(cMeasurementConnectionInfo connection, eHardwareDeviceType? overwrite_multimeter_type, String pin)
        {
            return this.ConnectToMeasurementDirectMode(connection, overwrite_multimeter_type, pin, null, null, null, null);     
        }

        /// <summary>
        /// Drops any old connection, opens the new one and reports whether the module accepted it.
        /// For each null override the per-type default applies: 9600 baud (115200 for BGLIB), no
        /// parity and no handshake. Null connection or an uninitialized API returns false without
        /// disconnecting.
        /// </summary>
        public Boolean ConnectToMeasurementDirectMode(cMeasurementConnectionInfo connection, eHardwareDeviceType? overwrite_multimeter_type, String pin, int? overwrite_baudrate, Parity? overwrite_parity, Handshake? overwrite_handshake, dMeasurementDirectReceive api_direct_receive_callback)
        {
            if ((connection != null) && (m_is_initialized == true))
            {
                // The old module is uninitialized and the queues flushed before the port is
                // reused, so answers from the old device cannot match new commands.
                Disconnect();
                m_selected_layer = connection.m_physical_layer_type;
                Boolean return_value = false;
                Stream stream = null;
                switch (m_selected_layer)
                {
                    case (ePhysicalLayerType.COMPORT):
                        // The override decides both the port settings and the protocol module,
                        // which is why it is applied before the switch.
                        eHardwareDeviceType type = connection.m_device_type;
                        if (overwrite_multimeter_type != null)
                        {
                            type = overwrite_multimeter_type.Value;
                        }
                        switch (type)
                        {
                            case (eHardwareDeviceType.FLUKE_8808A):
                                // 9600 baud is the default for every serial type except BGLIB,
                                // unless overwrite_baudrate is given.
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                // The port is opened with the settings just applied; the returned
                                // stream is handed to the module, which does all reading and
                                // writing from then on.
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cFlukeCommunication();
                                // The module gets the device-specific receive callback for parsed
                                // frames, ExceptionUninit for fatal stream errors and the optional
                                // direct receive callback. The order matters: the port settings
                                // must be applied before ConnectTo.
                                return_value = m_connected_communication_module.InitTransceiver(stream, FlukeReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                // On failure the module reference is dropped and the type stays
                                // UNKNOWN from Disconnect, so every later command returns UNKNOWN.
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    // The type is recorded only after InitTransceiver succeeded;
                                    // the command methods switch on it.
                                    m_connected_communication_type = eHardwareDeviceType.FLUKE_8808A;
                                }
                                break;
                            // Same setup as the 8808A branch with the same module and callback;
                            // only the recorded type differs, and the Fluke command methods accept
                            // both types.
                            case (eHardwareDeviceType.FLUKE_8846A):
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cFlukeCommunication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, FlukeReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.FLUKE_8846A;
                                }
                                break;
                            // Extech uses its own module and ExtechReceiveNotification, which
                            // matches only MEASURE commands.
                            case (eHardwareDeviceType.EXTECH_SDL400):
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cExtechCommunication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, ExtechReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.EXTECH_SDL400;
                                }
                                break;
                            // Tektronix replies are routed to TektronixReceiveNotification; the
                            // scope commands later check for this type.
                            case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cTektronixCommunication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, TektronixReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.TEKTRONIX_TDS2014;
                                }
                                break;
                            // Korad replies are routed to KoradReceiveNotification.
                            case (eHardwareDeviceType.KORAD_KA3005P):
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cKoradCommunication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, KoradReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.KORAD_KA3005P;
                                }
                                break;
                            // Generic RS232 connection. Its frames are later sent outside the
                            // command queue and its replies are passed on without being matched to
                            // a command.
                            case (eHardwareDeviceType.RS232):
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cRS232Communication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, RS232ReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.RS232;
                                }
                                break;
                            case (eHardwareDeviceType.BGLIB):
                                if (overwrite_baudrate == null)
                                {
                                    // BGLIB is the only type whose default is 115200 baud instead
                                    // of 9600.
                                    m_comport.SetBaudrate(115200);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cBGLIBCommunication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, BGLIBReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.BGLIB;
                                }
                                break;
                            // TMCL frames, like RS232 and BGLIB, skip the queue;
                            // TMCLReceiveNotification passes replies on with retries and frame id
                            // set to -1.
                            case (eHardwareDeviceType.TMCL):
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = new cTMCLCommunication();
                                return_value = m_connected_communication_module.InitTransceiver(stream, TMCLReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.TMCL;
                                }
                                break;
                            // A raw port connection: the port is opened but no module is created
                            // and the call reports success. Because the type stays UNKNOWN,
                            // SendData refuses to write and every device command returns UNKNOWN;
                            // the direct receive callback is not registered on this path.
                            case (eHardwareDeviceType.UNKNOWN):
                            default:
                                if (overwrite_baudrate == null)
                                {
                                    m_comport.SetBaudrate(9600);
                                }
                                else
                                {
                                    m_comport.SetBaudrate(overwrite_baudrate.Value);
                                }
                                if (overwrite_parity == null)
                                {
                                    m_comport.SetParity(Parity.None);
                                }
                                else
                                {
                                    m_comport.SetParity(overwrite_parity);
                                }
                                if (overwrite_handshake == null)
                                {
                                    m_comport.SetHandshake(Handshake.None);
                                }
                                else
                                {
                                    m_comport.SetHandshake(overwrite_handshake);
                                }
                                stream = m_comport.ConnectTo(connection, pin);
                                m_connected_communication_module = null;
                                return_value = true;
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.UNKNOWN;
                                }
                                break;
                        }
                        break;
                    // The DIRECT layer does not use the COM port; the stream passed to the
                    // Gigahertz-Optik module is still null.
                    case (ePhysicalLayerType.DIRECT):
                        eHardwareDeviceType type_direct = connection.m_device_type;
                        if (overwrite_multimeter_type != null)
                        {
                            type_direct = overwrite_multimeter_type.Value;
                        }
                        switch (type_direct)
                        {
                            case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                                // The module is created for the specific device type; both
                                // Gigahertz-Optik types share GigahertzOptikReceiveNotification.
                                m_connected_communication_module = new cGigahertzOptikCommunication(eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15);
                                return_value = m_connected_communication_module.InitTransceiver(stream, GigahertzOptikReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15;
                                }
                                break;
                            case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                                m_connected_communication_module = new cGigahertzOptikCommunication(eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256);
                                return_value = m_connected_communication_module.InitTransceiver(stream, GigahertzOptikReceiveNotification, ExceptionUninit, api_direct_receive_callback);
                                if (return_value == false)
                                {
                                    m_connected_communication_module = null;
                                }
                                else
                                {
                                    m_connected_communication_type = eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256;
                                }
                                break;
                        }
                        // Any other device type under DIRECT falls through the inner switch,
                        // leaving the result false and no module.
                        break;
                    default:
                        // An unknown physical layer opens nothing and returns false.
                        stream = null;
                        break;
                }
                // State 0 makes TimeoutThread start a fresh stream watch on its next loop; -1
                // keeps it idle after a failed connect.
                if (return_value == true)
                {
                    m_stream_timeout_thread_state = 0;
                }
                else
                {
                    m_stream_timeout_thread_state = -1;
                }
                // Counters start from zero for each connection, so GetCommunicationCounter reports
                // only errors of this link.
                if (m_connected_communication_module != null)
                {
                    //clear communication counter
                    m_connected_communication_module.ClearCommunicationCounter();
                }
                // Flushes again after the module is set, so the module's own buffers are emptied
                // as well as the command queue.
                FlushQueues();
                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Returns true in every case, including when nothing was connected.
        /// </summary>
        public Boolean Disconnect()
        {
            // The type is reset first so SendData refuses new writes while the module is being
            // shut down.
            m_connected_communication_type = eHardwareDeviceType.UNKNOWN;
            if (m_connected_communication_module != null)
            {
                m_connected_communication_module.UninitTransceiver();
            }
            // Stops the stream watch without a lock, so TimeoutThread simply idles from its next
            // loop.
            m_stream_timeout_thread_state = -1;
            m_comport.Disconnect();
            // FlushQueues still sees the old module here and flushes its transceiver before the
            // reference is dropped on the next line.
            FlushQueues();
            m_connected_communication_module = null;
            return true;
        }

        /// <summary>
        /// Only commands built after this call use the new id. With frame_id 5 the packed id is
        /// (command &lt;&lt; 16) | 5, and answers and timeouts for it report 5.
        /// </summary>
        public void SetFrameID(UInt16 frame_id)
        {
            m_frame_id = frame_id;
        }

        /// <summary>
        /// Applies to commands built afterwards. For example, 2 allows up to two resends, so at
        /// most three transmissions happen before EXECUTION_ERROR or TIMEOUT is reported.
        /// </summary>
        public void SetRetries(int retries)
        {
            m_retries = retries;
        }

        /// <summary>
        /// Does nothing when no module is connected.
        /// </summary>
        public void ClearCommunicationCounter()
        {
            if (m_connected_communication_module != null)
            {
                m_connected_communication_module.ClearCommunicationCounter();
            }
        }

        /// <summary>
        /// Drops the in-flight and queued commands without raising any event for them, then asks
        /// the module to discard its buffered data. It returns false and clears nothing when the
        /// API is not initialized.
        /// </summary>
        public Boolean FlushQueues()
        {
            if (m_is_initialized == true)
            {
                lock (m_send_lock)
                {
                    // The queue, current command and counter are cleared together under
                    // m_send_lock so a receive callback never sees a count that disagrees with the
                    // queue.
                    m_command_queue.Clear();
                    m_current_command = null;
                    m_num_current_commands = 0;
                }

                if (m_connected_communication_module != null)
                {
                    m_connected_communication_module.FlushTransceiver();
                }

                return true;
            }

            return false;
        }

        public void MuteStreamLostTimeout(Boolean mute)
        {
            m_stream_lost_mute = mute;
        }

        /// <summary>
        /// Null when no module is connected, as with a raw COM connection.
        /// </summary>
        public int? GetSerialNumber()
        {
            if (m_connected_communication_module != null)
            {
                return m_connected_communication_module.GetSerialNumber();
            }

            return null;
        }

        /// <summary>
        /// Returns UNKNOWN after Disconnect, after a failed connect and for a raw COM connection.
        /// </summary>
        public eHardwareDeviceType IsConnectedWith()
        {
            return m_connected_communication_type;
        }

        public int GetRetries()
        {
            return m_retries;
        }

        /// <summary>
        /// The ref arguments are left untouched when no module is connected, so callers should set
        /// them before the call.
        /// </summary>
        public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
        {
            if (m_connected_communication_module != null)
            {
                m_connected_communication_module.GetCommunicationCounter(ref checksum_errors, ref sync);
            }
        }

        /// <summary>
        /// Counts the command that awaits an answer as well as the queued ones; RS232, BGLIB and
        /// TMCL sends are never counted.
        /// </summary>
        public int GetNumberOfCommands()
        {
            return m_num_current_commands;
        }

        //////////////////////////////////////////////////////
        // communication special sending functions:
        //////////////////////////////////////////////////////

        public Boolean SendDataDirectMode(List<byte> data)
        {
            // Writes at once with no transmit timeout, bypassing the command queue, retries and
            // block buffer; the write is still refused unless a module of a known type is
            // connected.
            return this.SendData(data, null);
        }

        public Boolean SendDataDirectMode(byte[] data)
        {
            // A null array returns false before any list is built.
            return ((data != null) && this.SendDataDirectMode(cList<byte>.CreateList(data)));
        }

        public Boolean SetRTS(Boolean enable)
        {
            // Requires only Init, not an open connection; what happens on a closed port is left to
            // cCOMPort.
            if ((m_comport != null) && (m_is_initialized == true))
            {
                m_comport.SetRTS(enable);
                return true;
            }

            return false;
        }

        public Boolean SetDTR(Boolean enable)
        {
            // Same rule as SetRTS, for the DTR line.
            if ((m_comport != null) && (m_is_initialized == true))
            {
                m_comport.SetDTR(enable);
                return true;
            }

            return false;
        }

        public Boolean IsBlockActive()
        {
            return m_block_active;
        }

        /// <summary>
        /// Returns false when no block is open. Each accepted frame raises the element count by one
        /// and its bytes are appended in order.
        /// </summary>
        public Boolean AddBlock(List<Byte> frame)
        {
            if (m_block_active == true)
            {
                m_num_block_elements++;
                m_block_command.AddRange(frame);
                return true;
            }

            return false;
        }

        public void BeginBlock()
        {
            // Any bytes still buffered from an earlier block are discarded.
            m_block_active = true;
            m_num_block_elements = 0;
            m_block_command.Clear();
        }

        public void CancelBlock()
        {
            // Throws away the buffered frames; the device commands buffered since BeginBlock
            // already returned OK but are never sent.
            m_block_active = false;
            m_num_block_elements = 0;
            m_block_command.Clear();
        }

        public void EndBlock()
        {
            // The buffer is kept. It leaves with the next call that reaches SendDataWithRetry:
            // after two buffered frames of 4 and 6 bytes, a 5-byte command goes out as one 15-byte
            // transmission under that last command's id.
            m_block_active = false;
        }

        //////////////////////////////////////////////////////
        // communication timeout detection:
        //////////////////////////////////////////////////////

        private void TimeoutNotification()
        {
            // Runs on TimeoutThread while a timeout is armed. When the limit has passed it resends
            // the current command or, once retries are used up, reports TIMEOUT; SendRetryData
            // then moves the queue on.
            lock (m_receive_lock)
            {
                // With no current command the check is skipped and the armed state stays, so the
                // check repeats on each loop.
                if ((m_is_initialized == true) && (m_current_command != null))
                {
                    Int64 transmit_delta = 0;
                    lock (m_timeout_lock)
                    {
                        // The time stamp is read under its own lock, separately from
                        // m_timeout_thread_lock, so SendData can re-arm it at the same time.
                        transmit_delta = cTime.GetDelta(cTime.eDeltaFormat.MILLISECONDS, m_timeout_timestamp);
                    }
                    // With a 3000 ms limit and 3050 ms elapsed the branch runs; at 2990 ms nothing
                    // happens until a later loop.
                    if (transmit_delta > m_use_transmit_timeout)
                    {
                        lock (m_timeout_thread_lock)
                        {
                            // Disarms first, so the same expiry is not handled twice; a successful
                            // resend in SendRetryData arms it again.
                            m_timeout_thread_state = 0;
                            m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                        }

                        // Id and retry count are read before SendRetryData, because that call may
                        // replace m_current_command with the next queued command.
                        int frame_id = m_current_command.m_frame_id & 0xffff;
                        int retries = m_current_command.m_retries;
                        // True means the command was sent again and stays current; false means its
                        // retries are exhausted or the command was not resendable, and the queue
                        // has already moved on.
                        if (this.SendRetryData() == false)
                        {
                            int checksum_errors = 0;
                            int sync = 0;
                            if (m_connected_communication_module != null)
                            {
                                m_connected_communication_module.GetCommunicationCounter(ref checksum_errors, ref sync);
                            }
                            // The TIMEOUT list holds five entries: configured retries, frame id,
                            // null for the missing frame, checksum error count and sync count.
                            List<object> parameter = new List<object>();
                            parameter.Add(retries);
                            parameter.Add(frame_id);
                            parameter.Add(null);
                            parameter.Add(checksum_errors);
                            parameter.Add(sync);
                            if (m_answer_receive_event != null)
                            {
                                m_answer_receive_event(eMeasurementAnswerResult.TIMEOUT, parameter);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Background loop that dispatches transmit timeouts and keeps the stream watch. Each pass
        /// pauses 100 ms, plus 250 ms once the stream counter is above zero, so it exits within one
        /// pass after m_timeout_thread_active is cleared.
        /// </summary>
        private void TimeoutThread()
        {
            Thread.CurrentThread.Name = "API Timeout Thread";
            //perform timeout detection in the endless loop
            Int32 local_timeout_thread_state = 0;
            Int32 stream_timeout_count = 0;
            while (m_timeout_thread_active == true)
            {
                lock (m_timeout_thread_lock)
                {
                    // The state is copied under the lock and acted on outside it, because
                    // TimeoutNotification takes m_receive_lock and must not run while holding
                    // m_timeout_thread_lock.
                    local_timeout_thread_state = m_timeout_thread_state;
                }

                if (local_timeout_thread_state != 0)
                {
                    if (local_timeout_thread_state == 1)
                    {
                        TimeoutNotification();
                    }
                    else
                    {
                        // Any state other than 1 is treated as invalid and reset to idle with the
                        // default timeout.
                        lock (m_timeout_thread_lock)
                        {
                            m_timeout_thread_state = 0;
                            m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                        }
                    }
                }

                lock (m_stream_timeout_thread_lock)
                {
                    switch (m_stream_timeout_thread_state)
                    {
                        case (0):
                            // State 0 starts a new watch period, either after a connect or after
                            // ResetTimeoutDetection recorded received data.
                            m_stream_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MILLISECONDS);
                            stream_timeout_count = 0;
                            m_stream_timeout_thread_state = 1;
                            break;
                        case (1):
                            // The counter rises once per loop after 2500 ms of silence and stops
                            // at 2; for example after 2600 ms it becomes 1, and on the next loop
                            // 2.
                            if ((cTime.GetDelta(cTime.eDeltaFormat.MILLISECONDS, m_stream_timeout_timestamp) > DEFAULT_STREAM_TIMEOUT) && (stream_timeout_count < DEFAULT_STREAM_TIMEOUT_TRYOUTS))
                            {
                                stream_timeout_count++;
                            }
                            break;
                        // The idle state is left untouched, so the counter keeps its last value
                        // until the next watch starts.
                        case (-1):
                            //don't touch this stuff nothing to do here
                            break;
                        default:
                            // Any unexpected value restarts the watch on the next loop.
                            m_stream_timeout_thread_state = 0;
                            break;
                    }
                }

                // After 2500 ms of silence each loop waits an extra 250 ms, so polling slows until
                // data arrives again and resets the state to 0.
                if ((m_timeout_thread_active == true) && (stream_timeout_count > 0))
                {
                    Thread.Sleep(DEFAULT_STREAM_TIMEOUT_TRYOUTS_WAIT);
                }

                if (m_timeout_thread_active == true)
                {
                    // The flag is checked again before each pause so shutdown is not delayed by a
                    // pause that is no longer needed.
                    Thread.Sleep(DEFAULT_STREAM_TIMEOUT_WAIT);
                }
            }
        }
        /// <summary>
        /// Called by the matching receive handlers whenever a frame is not UNKNOWN; state 0 makes
        /// TimeoutThread restart the watch and clear its counter.
        /// </summary>
        private void ResetTimeoutDetection()
        {
            lock (m_stream_timeout_thread_lock)
            {
                //the API received enough data and is not permitted to send any data this cycle
                m_stream_timeout_thread_state = 0;
            }
        }

        //////////////////////////////////////////////////////
        // communication queue send wrappers::
        //////////////////////////////////////////////////////

        private Boolean SendData(List<Byte> data, int? transmit_timeout_in_ms)
        {
            // If data is null or the API is not initialized, this returns false at the end, so
            // nothing reads as a successful send.
            if ((data != null) && (m_is_initialized == true))
            {
                List<Byte> copy_data = cList<byte>.CopyList(data);
                Boolean return_value = false;
                // Nothing is written while the type is UNKNOWN, which covers Disconnect in
                // progress, failed connects and raw COM connections.
                if (m_connected_communication_type != eHardwareDeviceType.UNKNOWN)
                {
                    if (m_connected_communication_module != null)
                    {
                        return_value = m_connected_communication_module.SendData(copy_data);
                    }
                }
                // A timeout is armed only after a successful write and only when one was given, so
                // direct-mode sends and the commands that skip the queue never arm it.
                if ((return_value == true) && (transmit_timeout_in_ms != null))
                {
                    //register a timeout for the transmission (only needed for special communication setups)
                    lock (m_timeout_thread_lock)
                    {
                        // The lock order here, m_timeout_thread_lock then m_timeout_lock, is the
                        // order any new code that nests them must keep.
                        lock (m_timeout_lock)
                        {
                            m_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MILLISECONDS);
                            m_use_transmit_timeout = transmit_timeout_in_ms.Value;
                            // Setting state 1 last means TimeoutThread never checks a new state
                            // against an old time stamp or limit.
                            m_timeout_thread_state = 1;
                        }
                    }
                }
                return return_value;
            }

            return false;
        }
        /// <summary>
        /// Sends a command now, queues it, or buffers it in a block. True means accepted, not
        /// answered; false only when the command is null, the API is not initialized, or the first
        /// write of an immediately sent command fails.
        /// </summary>
        private Boolean SendDataWithRetry(cAPICommand command)
        {
            if ((command != null) && (m_is_initialized == true))
            {
                if (m_block_active == true)
                {
                    // While a block is open the frame is only buffered and the command object is
                    // dropped, so no retry, timeout or answer tracking exists for it.
                    return AddBlock(command.m_data);
                }

                // Buffered block bytes are put in front of this command's data, so they share its
                // packed id, retry count and single expected acknowledgement.
                if (m_num_block_elements > 0)
                {
                    List<byte> block = new List<byte>();
                    block.AddRange(m_block_command);
                    block.AddRange(command.m_data);
                    command.m_data = block;
                    m_num_block_elements = 0;
                    m_block_command.Clear();
                }

                // Commands built with negative retries (RS232, BGLIB, TMCL) are written at once
                // with no timeout and never enter the queue or the in-flight count.
                if (command.m_retries_left < 0)
                {
                    return this.SendData(command.m_data, null);
                }


                Boolean do_send = false;
                lock(m_send_lock)
                {
                    // Only an empty pipeline sends immediately; otherwise the command waits until
                    // SendNextData dequeues it after the current command's answer or final
                    // failure.
                    if (m_num_current_commands == 0)
                    {
                        m_current_command = command;
                        do_send = true;
                    }
                    else
                    {
                        m_command_queue.Enqueue(command);
                    }
                    // Counted before sending, so a second caller arriving at the same time queues
                    // behind this command instead of also sending.
                    m_num_current_commands++;
                }
                if (do_send == true)
                {
                    // The write happens outside m_send_lock so a slow port does not block receive
                    // handlers that need that lock.
                    if (this.SendData(m_current_command.m_data, m_current_command.m_timeout) == false)
                    {
                        lock(m_send_lock)
                        {
                            // A failed first write takes back the count and returns false, which
                            // the Send*Frame callers report as EXECUTION_ERROR.
                            m_num_current_commands--;
                        }
                        return false;
                    }
                }

                // A queued command also returns true although it has not been written yet.
                return true;
            }

            return false;
        }
        private Boolean SendNextData()
        {
            Boolean wait_for_acknowledge_is_dummy = false;
            // For callers that do not need to know whether more acknowledgements are pending.
            return SendNextData(ref wait_for_acknowledge_is_dummy);
        }
        /// <summary>
        /// Called when an answer matches the current command or when retries are exhausted. It
        /// consumes one expected acknowledgement and, once none remain, makes the next queued
        /// command current and sends it. The return value is true only when that next command was
        /// written.
        /// </summary>
        private Boolean SendNextData(ref Boolean wait_for_acknowledge)
        {
            if (m_is_initialized == true)
            {
                Boolean ret = false;
                wait_for_acknowledge = false;
                lock (m_send_lock)
                {
                    if ((m_current_command != null) && (m_num_current_commands > 0))
                    {
                        // With the usual one expected acknowledgement the count drops from 1 to 0
                        // and the command is complete; a command expecting 3 keeps waiting after
                        // the first two answers.
                        m_current_command.m_acknowledges_left--;
                        wait_for_acknowledge = (m_current_command.m_acknowledges_left > 0);
                    }
                    if (wait_for_acknowledge == false)
                    {
                        // More than one counted command means at least one is queued; the next one
                        // becomes current and the count drops by one for the finished command.
                        if (m_num_current_commands > 1)
                        {
                            m_current_command = m_command_queue.Dequeue();
                            m_num_current_commands--;
                            if (m_current_command.m_retries_left < 0)
                            {
                                // A dequeued command with negative retries gets 0, so
                                // SendRetryData treats it as having no retries left.
                                m_current_command.m_retries_left = 0;
                            }
                            ret = true;
                        }
                        else if (m_num_current_commands == 1)
                        {
                            // The last command has finished, so the pipeline becomes empty and the
                            // next SendDataWithRetry call sends immediately.
                            m_current_command = null;
                            m_num_current_commands = 0;
                        }
                        else
                        {
                            m_current_command = null;
                            m_num_current_commands = 0;
                        }
                    }
                }

                // The old command's timeout is disarmed here; SendData arms a new one if the next
                // command is sent.
                lock (m_timeout_thread_lock)
                {
                    m_timeout_thread_state = 0;
                    m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                }

                // Told only when the current command is finished, not after each intermediate
                // acknowledgement.
                if ((wait_for_acknowledge == false) && (m_connected_communication_module != null))
                {
                    m_connected_communication_module.MeasureStopNotificiation();
                }

                // The short circuit means SendData runs only when a queued command has just become
                // current. If that write fails, the command stays current with no timeout armed.
                return ((ret == true) && (wait_for_acknowledge == false) && (this.SendData(m_current_command.m_data, m_current_command.m_timeout) == true));
            }

            return false;
        }
        /// <summary>
        /// Resends the current command while retries remain. When none remain, or when the command
        /// expects more than one acknowledgement, it moves the queue on and returns false, and the
        /// caller reports the error.
        /// </summary>
        private Boolean SendRetryData()
        {
            if (m_is_initialized == true)
            {
                Boolean ret = false;
                lock (m_send_lock)
                {
                    if ((m_current_command != null) && (m_num_current_commands > 0))
                    {
                        // With m_retries 2 the first failure sends again (2 > 0), the second too
                        // (1 > 0), and the third finds 0 and gives up. Commands expecting several
                        // acknowledgements are never resent.
                        ret = ((m_current_command.m_retries_left > 0) && (m_current_command.m_acknowledges == 1));
                        // The decrement happens even on the giving-up pass, so m_retries_left can
                        // reach -1.
                        m_current_command.m_retries_left--;
                    }
                    else
                    {
                        // Inconsistent or empty state is cleared so the pipeline can restart
                        // cleanly.
                        m_current_command = null;
                        m_num_current_commands = 0;
                    }
                }

                lock (m_timeout_thread_lock)
                {
                    m_timeout_thread_state = 0;
                    m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                }

                if (ret == true)
                {
                    if (this.SendData(m_current_command.m_data, m_current_command.m_timeout) == false)
                    {
                        // After a failed write it waits 250 ms and tries again. Each recursive
                        // pass uses up one retry, so the recursion ends once the retries run out.
                        System.Threading.Thread.Sleep(DEFAULT_STREAM_TIMEOUT_TRYOUTS_WAIT);
                        return SendRetryData();
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // Gives up on this command and starts the next queued one; the caller raises
                    // the error or TIMEOUT event.
                    this.SendNextData();
                    return false;
                }
            }

            return false;
        }
        /// <summary>
        /// Retries used by the current command, as configured minus remaining. With 3 configured
        /// and 1 left it returns 2. A negative result, for example -1 configured with remaining
        /// clamped to 0, is reported as 0.
        /// </summary>
        private int GetUsedRetries()
        {
            if (m_is_initialized == true)
            {
                lock (m_send_lock)
                {
                    if (m_current_command != null)
                    {
                        int ret = m_current_command.m_retries - m_current_command.m_retries_left;
                        if (ret >= 0)
                        {
                            return ret;
                        }
                    }
                }
            }

            return 0;
        }

        //////////////////////////////////////////////////////
        // special set notifications:
        //////////////////////////////////////////////////////

        private Boolean ExceptionUninit()
        {
            // Callback handed to every module for fatal stream errors. It returns right away and
            // leaves the teardown, which joins the timeout thread and takes the receive lock, to a
            // separate thread.
            if (m_is_initialized == true)
            {
                // Only one exception thread per Init cycle; further reports are ignored until Init
                // joins it and clears the reference.
                if (m_exception_thread == null)
                {
                    m_exception_thread = cThread.Create_InvariantCulture(ExceptionThread, false, null, null);
                    m_exception_thread.Start();
                }
                return true;
            }

            return false;
        }

        private void ExceptionThread()
        {
            // Shares m_uinit_lock with Uninit, so an Uninit that is already running finishes first
            // and this thread then finds the flag cleared.
            lock (m_uinit_lock)
            {
                if (m_is_initialized == true)
                {
                    //uninit all communication partners
                    m_is_initialized = false;
                    // CONNECTION_LOST carries no command data: retries 0, frame id 0, no frame.
                    List<object> parameter = new List<object>();
                    parameter.Add(0);
                    parameter.Add(0);
                    parameter.Add(null);
                    if (this.m_special_receive_event != null)
                    {
                        // Receivers are told of the loss before the port and module are torn down.
                        this.m_special_receive_event(eMeasurementAnswerResult.CONNECTION_LOST, parameter);
                    }
                    // Releases the port on the exception path rather than through the normal
                    // Disconnect.
                    m_comport.ExceptionDisconnect();
                    if (m_connected_communication_module != null)
                    {
                        m_connected_communication_module.ExceptionUninitTransceiver();
                    }
                    // The timeout thread is stopped before pending commands are failed, so it
                    // cannot resend or report TIMEOUT for them in the meantime.
                    m_timeout_thread_active = false;
                    if (m_timeout_thread != null)
                    {
                        m_timeout_thread.Join();
                    }
                    m_timeout_thread = null;

                    //abort all current commands
                    lock (m_receive_lock)
                    {
                        lock (m_send_lock)
                        {
                            // The in-flight command is failed with its configured retry count and
                            // its frame id.
                            if (m_current_command != null)
                            {
                                int frame_id = m_current_command.m_frame_id & 0xffff;
                                int retries = m_current_command.m_retries;
                                m_current_command = null;
                                List<object> parameter1 = new List<object>();
                                parameter1.Add(retries);
                                parameter1.Add(frame_id);
                                parameter1.Add(null);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(eMeasurementAnswerResult.EXECUTION_ERROR, parameter1);
                                }
                            }
                            // Every queued command gets its own EXECUTION_ERROR with retries 0,
                            // since none of them was ever sent; the queue is empty afterwards.
                            while (m_command_queue.Count > 0)
                            {
                                int frame_id = m_command_queue.Dequeue().m_frame_id & 0xffff;
                                int retries = 0;
                                List<object> parameter2 = new List<object>();
                                parameter2.Add(retries);
                                parameter2.Add(frame_id);
                                parameter2.Add(null);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(eMeasurementAnswerResult.EXECUTION_ERROR, parameter2);
                                }
                            }
                        }
                    }
                }
            }
        }

        //////////////////////////////////////////////////////
        // Fluke 8846A
        //////////////////////////////////////////////////////

        private Boolean FlukeReceiveNotification(object _frame)
        {
            // Every Fluke frame is handled under m_receive_lock, so it cannot overlap a timeout
            // retry or the exception abort for the same command.
            lock (m_receive_lock)
            {
                cFlukeFrame frame = null;

                try
                {
                    // A frame of another type fails the cast and is treated as null; a null frame
                    // stays null.
                    frame = (cFlukeFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                // After an exception shutdown the flag is false, so late frames are dropped and
                // false is returned.
                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    // Read before SendNextData or SendRetryData can replace the current command;
                    // otherwise the event would report the next command's count.
                    int used_retry = GetUsedRetries();
                    int frame_id_intern = -1;
                    // Sets frame_id_intern to the current command's id only if this frame is a
                    // valid reply to it; otherwise it stays -1.
                    Boolean is_answer = FlukeCheckFrameID(frame, ref frame_id_intern);
                    if (answer_result != eMeasurementAnswerResult.UNKNOWN)
                    {
                        // Any recognised answer, matched or not, counts as stream activity for the
                        // watch in TimeoutThread.
                        this.ResetTimeoutDetection();
                    }
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            if (is_answer == true)
                            {
                                Boolean wait_for_acknowledge = false;
                                // Completes the matched command (or consumes one of several
                                // expected acknowledgements) and sends the next queued command
                                // before the event is raised.
                                this.SendNextData(ref wait_for_acknowledge);
                                // While more acknowledgements are expected, intermediate answers
                                // produce no event.
                                if (wait_for_acknowledge == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                // Unmatched frames are still delivered, marked with retries -1 so
                                // receivers can tell them from command answers.
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            if (is_answer == true)
                            {
                                // An error answer to the current command first triggers a resend;
                                // the event is raised only once no resend happened.
                                if (this.SendRetryData() == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                    }

                    // UNKNOWN or any other result leaves return_value false, and the method
                    // returns false to the module.
                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether a frame answers the current command and, if it does, returns that
        /// command's frame id. Configuration, flush and reset commands accept ACKNOWLEDGE or
        /// NOT_ACKNOWLEDGE; MEASURE accepts ACK_MEASURE, ACKNOWLEDGE or UNKNOWN.
        /// </summary>
        private Boolean FlukeCheckFrameID(cFlukeFrame frame, ref int frame_id)
        {
            if (frame != null)
            {
                Boolean return_value = false;
                lock (m_send_lock)
                {
                    if (m_current_command != null)
                    {
                        // Unpacks the id built by SendFlukeFrame: a packed value of 0x00050007
                        // gives command 5 and frame id 7.
                        int command_id = ((m_current_command.m_frame_id >> 16) & 0xffff);
                        int cur_frame_id = (m_current_command.m_frame_id & 0xffff);
                        // A command number that does not map to an eFlukeCommand becomes UNKNOWN
                        // and matches no case, so the frame counts as unmatched.
                        switch (cEnum.GetEnum<eFlukeCommand>(command_id, eFlukeCommand.UNKNOWN))
                        {
                            case (eFlukeCommand.CONFIGURE_RATE_S):
                            case (eFlukeCommand.CONFIGURE_RATE_M):
                            case (eFlukeCommand.CONFIGURE_RATE_F):
                            case (eFlukeCommand.CONFIGURE_VDC):
                            case (eFlukeCommand.CONFIGURE_VAC):
                            case (eFlukeCommand.CONFIGURE_ADC):
                            case (eFlukeCommand.CONFIGURE_AAC):
                            case (eFlukeCommand.CONFIGURE_FREQUENCY):
                            case (eFlukeCommand.CONFIGURE_IMPEDANCE):
                            case (eFlukeCommand.CONFIGURE_AUTO_RANGE):
                            case (eFlukeCommand.CONFIGURE_RANGE):
                            case (eFlukeCommand.CONFIGURE_FIXED_RANGE):
                            case (eFlukeCommand.FLUSH):
                            case (eFlukeCommand.RESET):
                                // Both positive and negative acknowledgements count as the answer;
                                // GetAnswerResult then decides between OK and EXECUTION_ERROR.
                                return_value = ((frame.m_command == eFlukeCommand.ACKNOWLEDGE) || (frame.m_command == eFlukeCommand.NOT_ACKNOWLEDGE));
                                frame_id = cur_frame_id;
                                break;
                            case (eFlukeCommand.MEASURE):
                                // Measure replies count as answers even when the frame's command
                                // is UNKNOWN, so any reply of that kind completes the measurement.
                                if ((frame.m_command == eFlukeCommand.ACK_MEASURE) || (frame.m_command == eFlukeCommand.ACKNOWLEDGE) || (frame.m_command == eFlukeCommand.UNKNOWN))
                                {
                                    return_value = true;
                                    frame_id = cur_frame_id;
                                }
                                break;
                        }
                    }
                }

                // Any other current command leaves the result false and frame_id unchanged.
                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Builds a Fluke frame and hands it to the queue. OK means sent, queued or buffered in a
        /// block; EXECUTION_ERROR means the first write failed; UNKNOWN means CreateCommand
        /// returned no frame.
        /// </summary>
        private eMeasurementResult SendFlukeFrame(eFlukeCommand command, params object[] parameters)
        {
            cFlukeFrame frame = cFlukeFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                // The packed id is the frame's command in the high 16 bits and m_frame_id in the
                // low 16 bits. It carries the configured retries, one expected acknowledgement and
                // the 3000 ms transmit timeout.
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, m_retries, 1, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Tektronix TDS 2014
        //////////////////////////////////////////////////////

        private Boolean TektronixReceiveNotification(object _frame)
        {
            // Handles Tektronix answers exactly like FlukeReceiveNotification, using
            // TektronixCheckFrameID for matching.
            lock (m_receive_lock)
            {
                cTektronixFrame frame = null;

                try
                {
                    frame = (cTektronixFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    // Taken before the queue can move on, for the same reason as in the Fluke
                    // handler.
                    int used_retry = GetUsedRetries();
                    int frame_id_intern = -1;
                    Boolean is_answer = TektronixCheckFrameID(frame, ref frame_id_intern);
                    if (answer_result != eMeasurementAnswerResult.UNKNOWN)
                    {
                        this.ResetTimeoutDetection();
                    }
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            if (is_answer == true)
                            {
                                Boolean wait_for_acknowledge = false;
                                // Completes the matched command and starts the next queued one
                                // before reporting.
                                this.SendNextData(ref wait_for_acknowledge);
                                if (wait_for_acknowledge == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                // Unmatched frames are reported with retries -1.
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            if (is_answer == true)
                            {
                                // Error answers are resent while retries remain and reported only
                                // after that.
                                if (this.SendRetryData() == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike Fluke, only positive acknowledgements count: configuration commands need
        /// ACKNOWLEDGE, MEASURE_VALUE needs ACK_MEASURE_VALUE and GET_DATA needs ACK_GET_DATA.
        /// </summary>
        private Boolean TektronixCheckFrameID(cTektronixFrame frame, ref int frame_id)
        {
            if (frame != null)
            {
                Boolean return_value = false;
                lock (m_send_lock)
                {
                    if (m_current_command != null)
                    {
                        // Same unpacking of the packed command id and frame id as in
                        // FlukeCheckFrameID.
                        int command_id = ((m_current_command.m_frame_id >> 16) & 0xffff);
                        int cur_frame_id = (m_current_command.m_frame_id & 0xffff);
                        switch (cEnum.GetEnum<eTektronixCommand>(command_id, eTektronixCommand.UNKNOWN))
                        {
                            case (eTektronixCommand.CONFIGURE_HORIZONTAL):
                            case (eTektronixCommand.CONFIGURE_VERTICAL):
                            case (eTektronixCommand.SHOW_VERTICAL):
                            case (eTektronixCommand.CONFIGURE_TRIGGER):
                            case (eTektronixCommand.SET_ACQUISITION_MODE):
                            case (eTektronixCommand.PRINT):
                                return_value = (frame.m_command == eTektronixCommand.ACKNOWLEDGE);
                                frame_id = cur_frame_id;
                                break;
                            case (eTektronixCommand.MEASURE_VALUE):
                                return_value = (frame.m_command == eTektronixCommand.ACK_MEASURE_VALUE);
                                frame_id = cur_frame_id;
                                break;
                            case (eTektronixCommand.GET_DATA):
                                return_value = (frame.m_command == eTektronixCommand.ACK_GET_DATA);
                                frame_id = cur_frame_id;
                                break;
                        }
                    }
                }

                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Same packing, single acknowledgement, retries and 3000 ms timeout as SendFlukeFrame.
        /// </summary>
        private eMeasurementResult SendTektronixFrame(eTektronixCommand command, params object[] parameters)
        {
            cTektronixFrame frame = cTektronixFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, m_retries, 1, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Extech SDL400
        //////////////////////////////////////////////////////

        private Boolean ExtechReceiveNotification(object _frame)
        {
            // Handles Extech answers like the Fluke handler, using ExtechCheckFrameID for
            // matching.
            lock (m_receive_lock)
            {
                cExtechFrame frame = null;

                try
                {
                    frame = (cExtechFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    // Read before the queue can move on.
                    int used_retry = GetUsedRetries();
                    int frame_id_intern = -1;
                    Boolean is_answer = ExtechCheckFrameID(frame, ref frame_id_intern);
                    if (answer_result != eMeasurementAnswerResult.UNKNOWN)
                    {
                        this.ResetTimeoutDetection();
                    }
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            if (is_answer == true)
                            {
                                Boolean wait_for_acknowledge = false;
                                // Completes the matched measurement and starts the next queued
                                // command.
                                this.SendNextData(ref wait_for_acknowledge);
                                if (wait_for_acknowledge == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                // Frames that do not answer a pending MEASURE are reported with
                                // retries -1.
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            if (is_answer == true)
                            {
                                // Error answers are resent while retries remain.
                                if (this.SendRetryData() == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only MEASURE is tracked; it accepts ACK_MEASURE, ACKNOWLEDGE or UNKNOWN replies. Any
        /// other current command leaves the frame unmatched.
        /// </summary>
        private Boolean ExtechCheckFrameID(cExtechFrame frame, ref int frame_id)
        {
            if (frame != null)
            {
                Boolean return_value = false;
                lock (m_send_lock)
                {
                    if (m_current_command != null)
                    {
                        int command_id = ((m_current_command.m_frame_id >> 16) & 0xffff);
                        int cur_frame_id = (m_current_command.m_frame_id & 0xffff);
                        switch (cEnum.GetEnum<eExtechCommand>(command_id, eExtechCommand.UNKNOWN))
                        {
                            case (eExtechCommand.MEASURE):
                                if ((frame.m_command == eExtechCommand.ACK_MEASURE) || (frame.m_command == eExtechCommand.ACKNOWLEDGE) || (frame.m_command == eExtechCommand.UNKNOWN))
                                {
                                    return_value = true;
                                    frame_id = cur_frame_id;
                                }
                                break;
                        }
                    }
                }

                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Same packing, retries, single acknowledgement and 3000 ms timeout as the other queued
        /// device senders.
        /// </summary>
        private eMeasurementResult SendExtechFrame(eExtechCommand command, params object[] parameters)
        {
            cExtechFrame frame = cExtechFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, m_retries, 1, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Korad KA3005P
        //////////////////////////////////////////////////////

        private Boolean KoradReceiveNotification(object _frame)
        {
            // Handles Korad answers like the Fluke handler, using KoradCheckFrameID for matching.
            lock (m_receive_lock)
            {
                cKoradFrame frame = null;

                try
                {
                    frame = (cKoradFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    // Read before the queue can move on.
                    int used_retry = GetUsedRetries();
                    int frame_id_intern = -1;
                    Boolean is_answer = KoradCheckFrameID(frame, ref frame_id_intern);
                    if (answer_result != eMeasurementAnswerResult.UNKNOWN)
                    {
                        this.ResetTimeoutDetection();
                    }
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            if (is_answer == true)
                            {
                                Boolean wait_for_acknowledge = false;
                                // Completes the matched command and starts the next queued one.
                                this.SendNextData(ref wait_for_acknowledge);
                                if (wait_for_acknowledge == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                // Unmatched Korad frames are reported with retries -1 and leave
                                // the current command in place.
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            if (is_answer == true)
                            {
                                // Error answers are resent while retries remain.
                                if (this.SendRetryData() == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Matches only when the current command id maps to ACK_READ_VALUE and the reply is
        /// ACK_READ_VALUE. For any other current Korad command the result is false, so its replies
        /// are passed on with retries -1 and do not advance the queue.
        /// </summary>
        private Boolean KoradCheckFrameID(cKoradFrame frame, ref int frame_id)
        {
            if (frame != null)
            {
                Boolean return_value = false;
                lock (m_send_lock)
                {
                    if (m_current_command != null)
                    {
                        int command_id = ((m_current_command.m_frame_id >> 16) & 0xffff);
                        int cur_frame_id = (m_current_command.m_frame_id & 0xffff);
                        switch (cEnum.GetEnum<eKoradCommand>(command_id, eKoradCommand.UNKNOWN))
                        {
                            case (eKoradCommand.ACK_READ_VALUE):
                                return_value = (frame.m_command == eKoradCommand.ACK_READ_VALUE);
                                frame_id = cur_frame_id;
                                break;
                        }
                    }
                }

                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Same packing, retries, single acknowledgement and 3000 ms timeout as SendFlukeFrame.
        /// </summary>
        private eMeasurementResult SendKoradFrame(eKoradCommand command, params object[] parameters)
        {
            cKoradFrame frame = cKoradFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, m_retries, 1, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Generic RS232 device:
        //////////////////////////////////////////////////////

        private Boolean RS232ReceiveNotification(object _frame)
        {
            // RS232 replies are not matched, retried or used to advance the queue, and they do not
            // reset the stream watch. Each OK or EXECUTION_ERROR frame is passed on with retries
            // and frame id both -1.
            lock (m_receive_lock)
            {
                cRS232Frame frame = null;

                try
                {
                    // A frame of another type becomes null and is ignored.
                    frame = (cRS232Frame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            // -1 in both leading slots tells receivers that no queued command is
                            // tied to this frame.
                            parameter.Add(-1);
                            parameter.Add(-1);
                            parameter.Add(frame);
                            if (this.m_answer_receive_event != null)
                            {
                                this.m_answer_receive_event(answer_result, parameter);
                            }
                            return_value = true;
                            break;
                        // Error frames are reported the same way; no resend is attempted.
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            parameter.Add(-1);
                            parameter.Add(-1);
                            parameter.Add(frame);
                            if (this.m_answer_receive_event != null)
                            {
                                this.m_answer_receive_event(answer_result, parameter);
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With retries -1 and zero expected acknowledgements the command skips the queue and is
        /// written at once. SendDataWithRetry then passes no timeout, so the 3000 ms given here
        /// never arms.
        /// </summary>
        private eMeasurementResult SendRS232Frame(eRS232Command command, params object[] parameters)
        {
            cRS232Frame frame = cRS232Frame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, -1, 0, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Generic BGLIB device:
        //////////////////////////////////////////////////////

        private Boolean BGLIBReceiveNotification(object _frame)
        {
            // Same handling as the RS232 handler: BGLIB replies are passed on with retries and
            // frame id -1 and no matching.
            lock (m_receive_lock)
            {
                cBGLIBFrame frame = null;

                try
                {
                    // A frame of another type becomes null and is ignored.
                    frame = (cBGLIBFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            // -1 in both leading slots marks the frame as not tied to any command.
                            parameter.Add(-1);
                            parameter.Add(-1);
                            parameter.Add(frame);
                            if (this.m_answer_receive_event != null)
                            {
                                this.m_answer_receive_event(answer_result, parameter);
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            // Error frames are reported without a resend.
                            parameter.Add(-1);
                            parameter.Add(-1);
                            parameter.Add(frame);
                            if (this.m_answer_receive_event != null)
                            {
                                this.m_answer_receive_event(answer_result, parameter);
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same queue bypass as SendRS232Frame: -1 retries, no acknowledgements, no armed timeout.
        /// </summary>
        private eMeasurementResult SendBGLIBFrame(eBGLIBCommand command, params object[] parameters)
        {
            cBGLIBFrame frame = cBGLIBFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, -1, 0, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Generic TMCL device:
        //////////////////////////////////////////////////////

        private Boolean TMCLReceiveNotification(object _frame)
        {
            // Same handling as the RS232 handler for TMCL replies: no matching, retries or queue
            // advance.
            lock (m_receive_lock)
            {
                cTMCLFrame frame = null;

                try
                {
                    // A frame of another type becomes null and is ignored.
                    frame = (cTMCLFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            // -1 in both leading slots marks the frame as not tied to any command.
                            parameter.Add(-1);
                            parameter.Add(-1);
                            parameter.Add(frame);
                            if (this.m_answer_receive_event != null)
                            {
                                this.m_answer_receive_event(answer_result, parameter);
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            // Error frames are reported without a resend.
                            parameter.Add(-1);
                            parameter.Add(-1);
                            parameter.Add(frame);
                            if (this.m_answer_receive_event != null)
                            {
                                this.m_answer_receive_event(answer_result, parameter);
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same queue bypass as SendRS232Frame: -1 retries, no acknowledgements, no armed timeout.
        /// </summary>
        private eMeasurementResult SendTMCLFrame(eTMCLCommand command, params object[] parameters)
        {
            cTMCLFrame frame = cTMCLFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, -1, 0, DEFAULT_TRANSMIT_TIMEOUT)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // Gigahertz Optik MSC 15
        //////////////////////////////////////////////////////

        private Boolean GigahertzOptikReceiveNotification(object _frame)
        {
            // Handles Gigahertz-Optik answers like the Fluke handler, using
            // GigahertzOptikCheckFrameID for matching.
            lock (m_receive_lock)
            {
                cGigahertzOptikFrame frame = null;

                try
                {
                    frame = (cGigahertzOptikFrame)_frame;
                }
                catch
                {
                    frame = null;
                }

                if ((frame != null) && (m_is_initialized == true))
                {
                    Boolean return_value = false;
                    List<object> parameter = new List<object>();
                    eMeasurementAnswerResult answer_result = frame.GetAnswerResult();
                    // Read before the queue can move on.
                    int used_retry = GetUsedRetries();
                    int frame_id_intern = -1;
                    Boolean is_answer = GigahertzOptikCheckFrameID(frame, ref frame_id_intern);
                    if (answer_result != eMeasurementAnswerResult.UNKNOWN)
                    {
                        this.ResetTimeoutDetection();
                    }
                    switch (answer_result)
                    {
                        case (eMeasurementAnswerResult.OK):
                            if (is_answer == true)
                            {
                                Boolean wait_for_acknowledge = false;
                                // Completes the matched measurement and starts the next queued
                                // command.
                                this.SendNextData(ref wait_for_acknowledge);
                                if (wait_for_acknowledge == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                // Unmatched frames are reported with retries -1.
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                        case (eMeasurementAnswerResult.EXECUTION_ERROR):
                            if (is_answer == true)
                            {
                                // Error answers are resent while retries remain.
                                if (this.SendRetryData() == false)
                                {
                                    parameter.Add(used_retry);
                                    parameter.Add(frame_id_intern);
                                    parameter.Add(frame);
                                    if (this.m_answer_receive_event != null)
                                    {
                                        this.m_answer_receive_event(answer_result, parameter);
                                    }
                                }
                            }
                            else
                            {
                                parameter.Add(-1);
                                parameter.Add(frame_id_intern);
                                parameter.Add(frame);
                                if (this.m_answer_receive_event != null)
                                {
                                    this.m_answer_receive_event(answer_result, parameter);
                                }
                            }
                            return_value = true;
                            break;
                    }

                    if (return_value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// All measurement and referencing commands accept ACK_MEASURE, NACK_MEASURE, ACKNOWLEDGE
        /// or UNKNOWN replies; the negative reply counts as the answer so GetAnswerResult can
        /// report it.
        /// </summary>
        private Boolean GigahertzOptikCheckFrameID(cGigahertzOptikFrame frame, ref int frame_id)
        {
            if (frame != null)
            {
                Boolean return_value = false;
                lock (m_send_lock)
                {
                    if (m_current_command != null)
                    {
                        int command_id = ((m_current_command.m_frame_id >> 16) & 0xffff);
                        int cur_frame_id = (m_current_command.m_frame_id & 0xffff);
                        switch (cEnum.GetEnum<eGigahertzOptikCommand>(command_id, eGigahertzOptikCommand.UNKNOWN))
                        {
                            case (eGigahertzOptikCommand.MEASURE):
                            case (eGigahertzOptikCommand.MEASURE_FLICKER):
                            case (eGigahertzOptikCommand.MEASURE_PHOTOPIC):
                            case (eGigahertzOptikCommand.MEASURE_TC):
                            case (eGigahertzOptikCommand.MEASURE_XY):
                            case (eGigahertzOptikCommand.DO_REFERENCING):
                                if ((frame.m_command == eGigahertzOptikCommand.ACK_MEASURE) || (frame.m_command == eGigahertzOptikCommand.NACK_MEASURE) || (frame.m_command == eGigahertzOptikCommand.ACKNOWLEDGE) || (frame.m_command == eGigahertzOptikCommand.UNKNOWN))
                                {
                                    return_value = true;
                                    frame_id = cur_frame_id;
                                }
                                break;
                        }
                    }
                }

                return return_value;
            }

            return false;
        }

        /// <summary>
        /// Same packing and single acknowledgement as the other queued senders, but with a 30000 ms
        /// transmit timeout instead of 3000 ms.
        /// </summary>
        private eMeasurementResult SendGigahertzOptikFrame(eGigahertzOptikCommand command, params object[] parameters)
        {
            cGigahertzOptikFrame frame = cGigahertzOptikFrame.CreateCommand(command, parameters);
            if (frame != null)
            {
                List<Byte> return_value = new List<byte>();
                frame.ToBytes(return_value);
                if (this.SendDataWithRetry(new cAPICommand(return_value, ((int)frame.m_command << 16) | (int)m_frame_id, m_retries, 1, 30000)) == true)
                {
                    return eMeasurementResult.OK;
                }
                else
                {
                    return eMeasurementResult.EXECUTION_ERROR;
                }
            }

            return eMeasurementResult.UNKNOWN;
        }

        //////////////////////////////////////////////////////
        // specific send commands for the device classes
        //////////////////////////////////////////////////////

        public eMeasurementResult ConfigureRate(eMultimeterRate rate, int channel)
        {
            // Only the two Fluke types act; Extech and every other type return UNKNOWN without
            // sending anything.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.FLUKE_8808A):
                case (eHardwareDeviceType.FLUKE_8846A):
                    // Anything other than FAST or MEDIUM selects the slow rate.
                    if (rate == eMultimeterRate.FAST)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_RATE_F, channel);
                    }
                    else if (rate == eMultimeterRate.MEDIUM)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_RATE_M, channel);
                    }
                    else
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_RATE_S, channel);
                    }
                case (eHardwareDeviceType.EXTECH_SDL400):
                    break;
            }

            return eMeasurementResult.UNKNOWN;
        }

        public eMeasurementResult ConfigureRange(eMultimeterRange range, int channel, int? optional_range_value)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.FLUKE_8808A):
                case (eHardwareDeviceType.FLUKE_8846A):
                    // AUTO sends the auto-range command; any other range sends the fixed-range
                    // command when no value is given, and the explicit range command with that
                    // value otherwise.
                    if (range == eMultimeterRange.AUTO)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_AUTO_RANGE, channel);
                    }
                    else
                    {
                        if (optional_range_value == null)
                        {
                            return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_FIXED_RANGE, channel);
                        }
                        else
                        {
                            return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_RANGE, channel, optional_range_value.Value);
                        }
                    }
                case (eHardwareDeviceType.EXTECH_SDL400):
                    break;
            }

            return eMeasurementResult.UNKNOWN;
        }

        public eMeasurementResult ConfigureMeasureMode(eMultimeterMode input_mode, int channel)
        {
            // Each supported mode maps to one Fluke configure command. Unsupported modes return
            // UNKNOWN without sending, as do Extech and all other device types.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.FLUKE_8808A):
                case (eHardwareDeviceType.FLUKE_8846A):
                    if (input_mode == eMultimeterMode.VDC)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_VDC, channel);
                    }
                    else if (input_mode == eMultimeterMode.VAC)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_VAC, channel);
                    }
                    else if (input_mode == eMultimeterMode.ADC)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_ADC, channel);
                    }
                    else if (input_mode == eMultimeterMode.AAC)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_AAC, channel);
                    }
                    else if (input_mode == eMultimeterMode.FREQUENCY)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_FREQUENCY, channel);
                    }
                    else if (input_mode == eMultimeterMode.IMPEDANCE)
                    {
                        return this.SendFlukeFrame(eFlukeCommand.CONFIGURE_IMPEDANCE, channel);
                    }
                    else
                    {
                        return eMeasurementResult.UNKNOWN;
                    }
                case (eHardwareDeviceType.EXTECH_SDL400):
                    break;
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// One call serves three device families: Fluke and Extech measure on the channel, and both
        /// Gigahertz-Optik types send their MEASURE command. Other types return UNKNOWN.
        /// </summary>
        public eMeasurementResult MeasureValue(int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.FLUKE_8808A):
                case (eHardwareDeviceType.FLUKE_8846A):
                    return this.SendFlukeFrame(eFlukeCommand.MEASURE, channel);
                case (eHardwareDeviceType.EXTECH_SDL400):
                    return this.SendExtechFrame(eExtechCommand.MEASURE, channel);
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                    return this.SendGigahertzOptikFrame(eGigahertzOptikCommand.MEASURE, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Only the Gigahertz-Optik types support referencing; everything else returns UNKNOWN.
        /// </summary>
        public eMeasurementResult DoReferencing(int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                    return this.SendGigahertzOptikFrame(eGigahertzOptikCommand.DO_REFERENCING, channel);
                default:
                    return eMeasurementResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Tektronix only. The two values are passed to the frame unchanged, with any unit handling
        /// left to cTektronixFrame.
        /// </summary>
        public eMeasurementResult ConfigureScopeHorizontal(double time_in_sec_per_div, double time_in_sec_offset)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.CONFIGURE_HORIZONTAL, time_in_sec_per_div, time_in_sec_offset);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Tektronix only. A null inverted value is passed to the frame as it is.
        /// </summary>
        public eMeasurementResult ConfigureScopeVertical(double volt_in_v_per_div, double volt_in_v_offset, eScopeVerticalCoupling coupling, bool? inverted, int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.CONFIGURE_VERTICAL, volt_in_v_per_div, volt_in_v_offset, coupling, inverted, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Tektronix only; the SHOW_VERTICAL command it sends is matched by a plain ACKNOWLEDGE.
        /// </summary>
        public eMeasurementResult ShowScopeVertical(bool enabled, int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.SHOW_VERTICAL, enabled, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Tektronix only; all five settings go into one frame.
        /// </summary>
        public eMeasurementResult ConfigureScopeTrigger(eScopeTriggerMode mode, eScopeTriggerType type, eScopeTriggerCoupling coupling, double trigger_level_in_v, int source_channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.CONFIGURE_TRIGGER, mode, type, coupling, trigger_level_in_v, source_channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Tektronix only.
        /// </summary>
        public eMeasurementResult SetAcquisitionMode(eAcquisitionMode mode)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.SET_ACQUISITION_MODE, mode);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Scope overload of MeasureValue; its answer must be ACK_MEASURE_VALUE to complete the
        /// command.
        /// </summary>
        public eMeasurementResult MeasureValue(eScopeMeasureType type, int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.MEASURE_VALUE, type, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Tektronix only; completes only on an ACK_GET_DATA reply.
        /// </summary>
        public eMeasurementResult GetData(int source_channel, int byte_width)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.GET_DATA, source_channel, byte_width);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Tektronix only; the frame is built without parameters.
        /// </summary>
        public eMeasurementResult Print()
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TEKTRONIX_TDS2014):
                    return this.SendTektronixFrame(eTektronixCommand.PRINT);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only; the voltage and channel go to the frame unchanged.
        /// </summary>
        public eMeasurementResult ConfigureVoltage(double voltage, int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.CONFIGURE_VOLTAGE, voltage, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only.
        /// </summary>
        public eMeasurementResult ConfigureCurrent(double current, int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.CONFIGURE_CURRENT, current, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only.
        /// </summary>
        public eMeasurementResult SetOutput(Boolean enable, int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.SET_OUTPUT, enable, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only.
        /// </summary>
        public eMeasurementResult ReadConfiguredVoltage(int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.READ_CONFIGURED_VOLTAGE, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only.
        /// </summary>
        public eMeasurementResult ReadConfiguredCurrent(int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.READ_CONFIGURED_CURRENT, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only.
        /// </summary>
        public eMeasurementResult ReadActualVoltage(int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.READ_ACTUAL_VOLTAGE, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// Korad only.
        /// </summary>
        public eMeasurementResult ReadActualCurrent(int channel)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.KORAD_KA3005P):
                    return this.SendKoradFrame(eKoradCommand.READ_ACTUAL_CURRENT, channel);
            }

            return eMeasurementResult.UNKNOWN;
        }

        public eMeasurementResult SendRS232Data(params byte[] rs232_data)
        {
            // The type is checked first, so an empty array on a non-RS232 connection returns
            // UNKNOWN, while on RS232 it returns EXECUTION_ERROR.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.RS232):
                    if ((rs232_data != null) && (rs232_data.Length > 0))
                    {
                        List<byte> data_list = new List<byte>();
                        data_list.AddRange(rs232_data);
                        // Forwards to the list overload, which builds the RS232 DATA frame.
                        return this.SendRS232Data(data_list);
                    }
                    else
                    {
                        return eMeasurementResult.EXECUTION_ERROR;
                    }
            }

            return eMeasurementResult.UNKNOWN;
        }

        public eMeasurementResult SendRS232Data(List<byte> rs232_data)
        {
            // The list becomes the frame's only parameter; the frame is written at once, outside
            // the queue.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.RS232):
                    return this.SendRS232Frame(eRS232Command.DATA, rs232_data);
            }

            return eMeasurementResult.UNKNOWN;
        }

        //BGLIB
        public eMeasurementResult StartScan(byte mode)
        {
            // BGLIB only; the mode byte is widened to int for the frame.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.BGLIB):
                    return this.SendBGLIBFrame(eBGLIBCommand.BLE_DISCOVER_START_SCAN, (int)mode);
            }

            return eMeasurementResult.UNKNOWN;
        }

        public eMeasurementResult StopScan()
        {
            // BGLIB only; the frame takes no parameters.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.BGLIB):
                    return this.SendBGLIBFrame(eBGLIBCommand.BLE_DISCOVER_STOP_SCAN);
            }

            return eMeasurementResult.UNKNOWN;
        }

        public eMeasurementResult SetScanTimings(byte mode, double interval_in_ms, double window_in_ms)
        {
            // Both times are turned into counts of 0.625 ms by multiplying by 1.6 and rounding:
            // 100 ms gives 160 and 50 ms gives 80.
            interval_in_ms = Math.Round((interval_in_ms * 1.6), 0);
            window_in_ms = Math.Round((window_in_ms * 1.6), 0);
            // Counts are clamped to 16..16384; 5 ms gives 8, which is raised to 16, and 20000 ms
            // gives 32000, which is cut to 16384.
            if (interval_in_ms < 16)
            {
                interval_in_ms = 16;
            }
            if (window_in_ms < 16)
            {
                window_in_ms = 16;
            }
            if (interval_in_ms > 16384)
            {
                interval_in_ms = 16384;
            }
            if (window_in_ms > 16384)
            {
                window_in_ms = 16384;
            }
            // The window may not exceed the interval, so a window of 200 with an interval of 160
            // becomes 160.
            if (window_in_ms >= interval_in_ms)
            {
                window_in_ms = interval_in_ms;
            }
            // After rounding and clamping, both values are whole numbers between 16 and 16384, so
            // the conversion to UInt16 cannot overflow.
            UInt16 interval = Convert.ToUInt16(interval_in_ms);
            UInt16 window = Convert.ToUInt16(window_in_ms);

            // The conversion runs for every connection type, but only a BGLIB connection sends the
            // frame.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.BGLIB):
                    return this.SendBGLIBFrame(eBGLIBCommand.BLE_DISCOVER_SET_SCAN_TIMINGS, (int)mode, (int)interval, (int)window);
            }

            return eMeasurementResult.UNKNOWN;
        }

        //TMCL
        public eMeasurementResult StopMovement()
        {
            // TMCL only; the frame carries the constant byte 1 as its single argument.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TMCL):
                    return this.SendTMCLFrame(eTMCLCommand.STOP_MOVEMENT, (byte)1);
            }

            return eMeasurementResult.UNKNOWN;
        }
        /// <summary>
        /// TMCL only; this and MoveToPositionRelative differ only in their second byte, 0 here and
        /// 1 there.
        /// </summary>
        public eMeasurementResult MoveToPositionAbsolute(int position)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TMCL):
                    return this.SendTMCLFrame(eTMCLCommand.MOVE_TO_POSITION, (byte)1, (byte)0, (byte)0, position);
            }

            return eMeasurementResult.UNKNOWN;
        }
        /// <summary>
        /// TMCL only; the same command as the absolute move, with the second byte set to 1.
        /// </summary>
        public eMeasurementResult MoveToPositionRelative(int position)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TMCL):
                    return this.SendTMCLFrame(eTMCLCommand.MOVE_TO_POSITION, (byte)1, (byte)1, (byte)0, position);
            }

            return eMeasurementResult.UNKNOWN;
        }
        /// <summary>
        /// TMCL only; the direction selects between two commands, and the velocity is passed
        /// unchanged.
        /// </summary>
        public eMeasurementResult Rotate(Boolean left_direction, int velocity)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TMCL):
                    if (left_direction == true)
                    {
                        return this.SendTMCLFrame(eTMCLCommand.ROTATE_LEFT, (byte)1, velocity);
                    }
                    else
                    {
                        return this.SendTMCLFrame(eTMCLCommand.ROTATE_RIGHT, (byte)1, velocity);
                    }
            }

            return eMeasurementResult.UNKNOWN;
        }

        /// <summary>
        /// TMCL only; written as a SET_AXIS_PARAMETER frame with the constant bytes 1 and 4 before
        /// the velocity.
        /// </summary>
        public eMeasurementResult ConfigureMaxPositioningSpeed(int velocity)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TMCL):
                    return this.SendTMCLFrame(eTMCLCommand.SET_AXIS_PARAMETER, (byte)1, (byte)4, velocity);
            }

            return eMeasurementResult.UNKNOWN;
        }
        /// <summary>
        /// TMCL only; written as a SET_AXIS_PARAMETER frame with the constant bytes 1 and 5 before
        /// the acceleration.
        /// </summary>
        public eMeasurementResult ConfigureMaxAcceleration(int acceleration)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.TMCL):
                    return this.SendTMCLFrame(eTMCLCommand.SET_AXIS_PARAMETER, (byte)1, (byte)5, acceleration);
            }

            return eMeasurementResult.UNKNOWN;
        }

        //MSC 15
        public Boolean IsGigahertzOptikAssembliesAvailable()
        {
            // True when either vendor wrapper reports its assembly present; no connection is
            // needed.
            return (cGigahertz_Optik_BTS256_Wrapper.IsAssemblyAvailable() || cGigahertz_Optik_MSC15_Wrapper.IsAssemblyAvailable());
        }

        /// <summary>
        /// Both Gigahertz-Optik types use the same frame; new_measurement is passed on and its
        /// effect is decided by the frame and module.
        /// </summary>
        public eMeasurementResult MeasurePhotopic(Boolean new_measurement = true)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                    return this.SendGigahertzOptikFrame(eGigahertzOptikCommand.MEASURE_PHOTOPIC, new_measurement);
                default:
                    return eMeasurementResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Both Gigahertz-Optik types; other types return UNKNOWN.
        /// </summary>
        public eMeasurementResult MeasureTc(Boolean new_measurement = true)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                    return this.SendGigahertzOptikFrame(eGigahertzOptikCommand.MEASURE_TC, new_measurement);
                default:
                    return eMeasurementResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Both Gigahertz-Optik types; other types return UNKNOWN.
        /// </summary>
        public eMeasurementResult MeasureXY(Boolean new_measurement = true)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                    return this.SendGigahertzOptikFrame(eGigahertzOptikCommand.MEASURE_XY, new_measurement);
                default:
                    return eMeasurementResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Both Gigahertz-Optik types; other types return UNKNOWN.
        /// </summary>
        public eMeasurementResult MeasureFlicker(Boolean new_measurement = true)
        {
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_BTS256):
                case (eHardwareDeviceType.GIGAHERTZ_OPTIK_MSC15):
                    return this.SendGigahertzOptikFrame(eGigahertzOptikCommand.MEASURE_FLICKER, new_measurement);
                default:
                    return eMeasurementResult.UNKNOWN;
            }
        }

        //Universal communication
        public eMeasurementResult FlushCommunicationPipe()
        {
            // Only Fluke connections support the flush command; every other type returns UNKNOWN.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.FLUKE_8808A):
                case (eHardwareDeviceType.FLUKE_8846A):
                    // The channel argument is -1 because the command addresses the device as a
                    // whole.
                    return this.SendFlukeFrame(eFlukeCommand.FLUSH, -1);
            }
            return eMeasurementResult.UNKNOWN;
        }
        public eMeasurementResult ResetDevice()
        {
            // Fluke only; sent with channel -1 and matched by ACKNOWLEDGE or NOT_ACKNOWLEDGE like
            // the configure commands.
            switch (this.m_connected_communication_type)
            {
                case (eHardwareDeviceType.FLUKE_8808A):
                case (eHardwareDeviceType.FLUKE_8846A):
                    return this.SendFlukeFrame(eFlukeCommand.RESET, -1);
            }
            return eMeasurementResult.UNKNOWN;
        }

        //internal storage classes:
        private class cAPICommand
        {
            /// <summary>
            /// Encoded bytes to write, including any block bytes that SendDataWithRetry put in
            /// front.
            /// </summary>
            public List<byte> m_data;
            /// <summary>
            /// Command number in the high 16 bits and caller frame id in the low 16 bits; the
            /// CheckFrameID methods unpack it with &gt;&gt; 16 and &amp; 0xffff.
            /// </summary>
            public int m_frame_id;
            /// <summary>
            /// Configured retry count; a negative value makes SendDataWithRetry write the command
            /// outside the queue.
            /// </summary>
            public int m_retries;
            /// <summary>
            /// Counts down on each SendRetryData pass and can end at -1; GetUsedRetries subtracts
            /// it from m_retries.
            /// </summary>
            public int m_retries_left;
            /// <summary>
            /// Expected acknowledgements; SendRetryData resends only commands that expect exactly
            /// 1.
            /// </summary>
            public int m_acknowledges;
            /// <summary>
            /// Decremented by SendNextData on each matched OK answer; the command completes when it
            /// reaches 0.
            /// </summary>
            public int m_acknowledges_left;
            /// <summary>
            /// Transmit timeout armed by SendData on each send or resend; null arms none.
            /// </summary>
            public int? m_timeout;

            /// <summary>
            /// Both counters start at their configured values, so a new command has used no retries
            /// and received no acknowledgements.
            /// </summary>
            public cAPICommand(List<byte> data, int frame_id, int retries, int num_expected_acknowledges, int? timeout_in_ms)
            {
                m_data = data;
                m_frame_id = frame_id;
                m_retries = retries;
                m_retries_left = retries;
                m_acknowledges = num_expected_acknowledges;
                m_acknowledges_left = num_expected_acknowledges;
                m_timeout = timeout_in_ms;
            }
        }
    }
}
