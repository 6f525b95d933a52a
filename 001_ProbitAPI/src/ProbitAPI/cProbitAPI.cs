/*
 * Drives a device over a serial link. Commands are serialized into frames and sent one at a time,
 * with acknowledge, retry and timeout tracking, and decoded answers go to three delegate chains
 * for updates, answers and special events. Init must come first: it starts the background timeout
 * thread and enables the Add*Event methods. ConnectToProbit or ConnectToProbitDirectMode then
 * builds a communication module that calls ReceiveNotification for each decoded frame and
 * ExceptionUninit when the transport fails. A command passes through SendProbitFrame,
 * SendDataWithRetry and SendData, and while one awaits its answer the later ones wait in
 * m_command_queue; matching OK answers advance the queue through SendNextData, while
 * EXECUTION_ERROR answers and expired timeouts go through SendRetryData.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using ProbitAPI.COMPort;
using ProbitAPI.Communication;
using ProbitAPI.Global;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.List;
using SupportLibrary.Threading;
using SupportLibrary.Time;

namespace ProbitAPI {
    /// <summary>
    /// Only some public members check m_is_initialized; frame id, retries, block handling and
    /// stream-loss muting just set fields and work in any state. The public command methods return
    /// OK once a command has been sent, queued or added to a block. The device's own answer arrives
    /// later through the answer event, carrying the frame id that was current when the command was
    /// built.
    /// </summary>
    public class cProbitAPI {
        #region private members
        #region private const
        /// <summary>
        /// Receive silence longer than this many ms starts stream-loss counting. With the two extra
        /// rounds below, STREAM_LOST fires roughly 2500 + 2 × 500 = 3500 ms after the last
        /// recognized frame, plus up to one normal poll interval.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT = 2500;
        /// <summary>
        /// Number of extra watchdog rounds after the silence limit is passed before STREAM_LOST is
        /// raised; a frame arriving during these rounds cancels the count.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT_TRYOUTS = 2;
        /// <summary>
        /// Sleep between timeout-thread rounds while stream-loss rounds are being counted. This
        /// also slows transmit-timeout checks during that time.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT_TRYOUTS_WAIT = 500;
        /// <summary>
        /// Normal sleep between timeout-thread rounds. It bounds how late a transmit timeout is
        /// noticed: a 2000 ms limit is seen somewhere between 2000 and about 2100 ms after the
        /// send.
        /// </summary>
        private const int DEFAULT_STREAM_TIMEOUT_WAIT = 100;
        /// <summary>
        /// Pause before SendRetryData tries again after the send call itself failed; each such
        /// attempt uses up one retry.
        /// </summary>
        private const int DEFAULT_TRANSMIT_RETRY_WAIT = 250;
        /// <summary>
        /// Acknowledge wait used by the command builders, and the value m_use_transmit_timeout
        /// falls back to whenever the timeout is disarmed.
        /// </summary>
        public const int DEFAULT_TRANSMIT_TIMEOUT = 2000;
        #endregion

        #region private variables
        /// <summary>
        /// Set by Init, and true only if the serial port layer initialized; cleared by Uninit or
        /// ExceptionThread. Most entry points refuse work while it is false.
        /// </summary>
        private bool m_is_initialized;
        /// <summary>
        /// Held by Uninit and ExceptionThread, so only one teardown runs at a time and the second
        /// finds nothing left to do.
        /// </summary>
        private object m_uinit_lock;
        /// <summary>
        /// Created once in the constructor and reused for every connection, so it is never null;
        /// each connect sets its baud rate, parity and handshake anew.
        /// </summary>
        private cCOMPort m_comport;
        private Defines.ePhysicalLayerType m_selected_layer;
        /// <summary>
        /// PROBIT_UNKNOWN means not connected, and SendData sends nothing while this field holds
        /// that value.
        /// </summary>
        private Defines.eHardwareDeviceType m_connected_hw_type;
        /// <summary>
        /// A new module is built per connect. DisconnectFromProbit keeps the reference; only a
        /// failed connect or the next Init clears it.
        /// </summary>
        private cProbitCommunication m_connected_communication_module;
        private bool m_block_active;
        /// <summary>
        /// Frame bytes collected between BeginBlock and EndBlock. A non-zero m_num_block_elements
        /// makes the next regular command carry these bytes in front of its own.
        /// </summary>
        private List<byte> m_block_command = new List<byte>();
        private int m_num_block_elements;
        /// <summary>
        /// When true, ReceiveNotification returns false for every frame without looking at it; it
        /// is set only by a successful connect.
        /// </summary>
        private bool m_ignore_probit_receive;
        /// <summary>
        /// Frame id stamped on every command built from now on; only Init and SetFrameID change it,
        /// so it stays the same across commands.
        /// </summary>
        private ushort m_frame_id;
        /// <summary>
        /// Retry count copied into each new command when it is built; a negative value makes
        /// commands go out once with no queueing.
        /// </summary>
        private int m_retries;
        /// <summary>
        /// Volatile because the timeout thread reads it on every round without a lock.
        /// </summary>
        private volatile bool m_stream_lost_mute;
        /// <summary>
        /// Acknowledge limit in ms for the command now in flight. It is set by SendData when a
        /// timeout is armed and reset to the default whenever the timeout is disarmed.
        /// </summary>
        private int m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
        #region timeout variables
        /// <summary>
        /// Keeps the timeout thread looping; clearing it lets Uninit or ExceptionThread join the
        /// thread within one round.
        /// </summary>
        private volatile bool m_timeout_thread_active;
        /// <summary>
        /// Guards m_timeout_thread_state and m_use_transmit_timeout. SendData takes it before
        /// m_timeout_lock when arming.
        /// </summary>
        private object m_timeout_thread_lock;
        private object m_timeout_lock;
        /// <summary>
        /// Moment in ms when the command in flight was last sent with a timeout.
        /// </summary>
        private long m_timeout_timestamp;
        /// <summary>
        /// 0 means no acknowledge is being timed and 1 means TimeoutNotification checks each round;
        /// the timeout thread turns any other value back into 0.
        /// </summary>
        private int m_timeout_thread_state;
        #endregion

        #region stream timeout variables
        /// <summary>
        /// Held by the timeout thread for its whole stream check, including the STREAM_LOST
        /// callback, and by ResetTimeoutDetection.
        /// </summary>
        private object m_stream_timeout_thread_lock;
        /// <summary>
        /// Start of the current silence period in ms, taken by the timeout thread itself whenever
        /// m_stream_timeout_reset is seen.
        /// </summary>
        private long m_stream_timeout_timestamp;
        /// <summary>
        /// -1 means the stream watchdog is off and 0 means it is watching; any other value is
        /// turned back into -1.
        /// </summary>
        private int m_stream_timeout_thread_state;
        /// <summary>
        /// Request to restart the silence period; set on every recognized frame and after each
        /// STREAM_LOST.
        /// </summary>
        private bool m_stream_timeout_reset;
        #endregion
        private Thread m_timeout_thread;

        /// <summary>
        /// Commands waiting behind m_current_command; all three send fields change only under
        /// m_send_lock.
        /// </summary>
        private Queue<cAPICommand> m_command_queue;
        private cAPICommand m_current_command;
        private object m_send_lock;
        /// <summary>
        /// Counts the command in flight plus the queued ones. For example, one in flight and two
        /// queued gives 3.
        /// </summary>
        private int m_num_current_commands;

        /// <summary>
        /// Teardown thread started at most once per Init by ExceptionUninit; Init joins it before
        /// setting up again.
        /// </summary>
        private Thread m_exception_thread;

        /// <summary>
        /// Serializes answer handling in ReceiveNotification with timeout handling in
        /// TimeoutNotification, so a late answer and an expired timeout never act on the same
        /// command at once.
        /// </summary>
        private object m_receive_lock;

        private object m_packet_index_lock;
        /// <summary>
        /// Packet index of the last frame seen, from 0 to 255; -1 means no reference yet, so the
        /// next frame is never counted as lost.
        /// </summary>
        private int m_last_packet_index;

        #region events
        /// <summary>
        /// Receives UPDATE frames with -1 as the retry value.
        /// </summary>
        private Defines.dProbitReceive m_update_receive_event;
        /// <summary>
        /// Receives OK, EXECUTION_ERROR and TIMEOUT results for commands. The list holds retries
        /// used (or -1 when the frame id did not match), frame id and frame; TIMEOUT adds checksum
        /// errors and sync count after a null frame.
        /// </summary>
        private Defines.dProbitReceive m_answer_receive_event;
        /// <summary>
        /// Receives PACKET_LOST, STREAM_LOST, CONNECTION_LOST, DEBUG_DATA and BOOT_COMPLETE
        /// notifications.
        /// </summary>
        private Defines.dProbitReceive m_special_receive_event;
        #endregion
        #endregion
        #endregion

        #region constructor
        /// <summary>
        /// Only builds the port object and resets state; no thread runs and nothing is usable until
        /// Init succeeds.
        /// </summary>
        public cProbitAPI() {
            this.m_comport = new cCOMPort(230400);
            this.m_selected_layer = Defines.ePhysicalLayerType.UNKNOWN;

            this.m_update_receive_event = null;
            this.m_answer_receive_event = null;
            this.m_special_receive_event = null;

            this.m_exception_thread = null;

            this.m_connected_hw_type = Defines.eHardwareDeviceType.PROBIT_UNKNOWN;
            this.m_connected_communication_module = null;

            this.m_packet_index_lock = new object();
            this.m_last_packet_index = -1;

            this.m_command_queue = new Queue<cAPICommand>();
            this.m_current_command = null;
            this.m_send_lock = new object();
            this.m_num_current_commands = 0;

            this.m_timeout_thread_active = false;
            this.m_timeout_thread_lock = new object();
            this.m_receive_lock = new object();

            this.m_timeout_lock = new object();
            this.m_timeout_timestamp = 0;
            this.m_timeout_thread_state = 0;
            this.m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;

            this.m_stream_timeout_thread_lock = new object();
            this.m_stream_timeout_timestamp = 0;
            this.m_stream_timeout_thread_state = -1;
            this.m_stream_lost_mute = false;

            this.m_timeout_thread = null;

            this.m_uinit_lock = new object();
            this.m_is_initialized = false;
        }
        #endregion

        #region public functions
        /// <summary>
        /// Calling Init again while initialized changes nothing and returns true. After Uninit or a
        /// lost connection it rebuilds the full runtime state.
        /// </summary>
        public bool Init() {
            if (m_exception_thread != null) {
                try {
                    // A teardown started by a lost connection clears m_is_initialized and stops
                    // the timeout thread, so it has to finish before the new setup starts.
                    m_exception_thread.Join();
                } catch { }
            }

            if (m_is_initialized == false) {
                // cleanup previous inits
                if (m_exception_thread != null) {
                    try {
                        m_exception_thread.Join();
                    } catch {
                        return false;
                    }
                }
                m_exception_thread = null;

                m_connected_hw_type = Defines.eHardwareDeviceType.PROBIT_UNKNOWN;
                m_connected_communication_module = null;

                // Success depends only on the serial port layer; the timeout thread below is
                // started even when that fails.
                m_is_initialized = true;
                m_is_initialized &= m_comport.Init();

                // m_is_initialized is already true at this point, which FlushQueues needs in order
                // to clear anything.
                this.FlushQueues();

                // Every Init drops all subscribers, so handlers must be added again after it.
                this.m_update_receive_event = null;
                this.m_answer_receive_event = null;
                this.m_special_receive_event = null;

                this.m_timeout_thread_active = true;
                this.m_timeout_thread_state = 0;
                this.m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                // The stream watchdog starts off (-1); only a successful connect arms it.
                this.m_stream_timeout_thread_state = -1;
                this.m_stream_lost_mute = false;
                this.m_timeout_thread = cThread.Create_InvariantCulture(this.TimeoutThread, true, ThreadPriority.Normal);
                this.m_timeout_thread.Start();

                // Frame id and retry count restart at 0 with each Init.
                this.m_frame_id = 0;
                this.m_retries = 0;
            }

            return m_is_initialized;
        }

        public bool Uninit() {
            lock (m_uinit_lock) {
                // Returns false when nothing is initialized. That includes the case where
                // ExceptionThread has already torn down a lost connection.
                if (m_is_initialized == true) {

                    this.DisconnectFromProbit();

                    this.m_timeout_thread_active = false;
                    if (this.m_timeout_thread != null) {
                        try {
                            // Returns once the timeout thread's current round and sleep end, which
                            // takes at most about 500 ms plus the round's own work.
                            this.m_timeout_thread.Join();
                        } catch {
                            return false;
                        }
                    }
                    this.m_timeout_thread = null;

                    m_is_initialized = false;

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Handlers form a multicast delegate, so adding the same handler twice makes it run twice.
        /// They run on the thread that delivers frames.
        /// </summary>
        public bool AddUpdateReceiveEvent(Defines.dProbitReceive update_receive) {
            if (update_receive != null && m_is_initialized == true) {
                m_update_receive_event += update_receive;
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Answer handlers may be called from the receive path, from the timeout thread when a
        /// command times out, or from ExceptionThread for commands that were still pending.
        /// </summary>
        public bool AddAnswerReceiveEvent(Defines.dProbitReceive answer_receive) {
            if (answer_receive != null && m_is_initialized == true) {
                m_answer_receive_event += answer_receive;
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Handlers for STREAM_LOST run on the timeout thread while it holds the stream lock, and
        /// CONNECTION_LOST comes from ExceptionThread.
        /// </summary>
        public bool AddSpecialReceiveEvent(Defines.dProbitReceive special_receive) {
            if (special_receive != null && m_is_initialized == true) {
                m_special_receive_event += special_receive;
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The caller's list is cleared before the port layer fills it, so after a false result it
        /// holds whatever that layer added. With a null list or before Init, the list is left
        /// untouched.
        /// </summary>
        public bool GetProbitList(List<cProbitConnectionInfo> probit_list) {
            bool ret = true;
            if (probit_list != null && this.m_is_initialized == true) {
                probit_list.Clear();
                ret &= m_comport.GetConnectionList(probit_list);
                probit_list.TrimExcess();
                return ret;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Same as the overload above, but filter is passed on to the port layer's listing.
        /// </summary>
        public bool GetProbitList(List<cProbitConnectionInfo> probit_list, bool filter) {
            bool ret = true;
            if (probit_list != null && this.m_is_initialized == true) {
                probit_list.Clear();
                ret &= m_comport.GetConnectionList(probit_list, filter);
                probit_list.TrimExcess();
                return ret;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Normal mode: no overrides, no direct receive callback, and every received frame goes
        /// through ReceiveNotification.
        /// </summary>
        public bool ConnectToProbit(cProbitConnectionInfo connection, string pin, bool use_rts_workaround = true) {
            return this.ConnectToProbitDirectMode(connection, pin, null, null, null, null, false, use_rts_workaround);
        }

        /// <summary>
        /// Direct mode can override serial settings, get raw data through
        /// api_direct_receive_callback and, with ignore_probit_receive, stop all frame handling in
        /// ReceiveNotification.
        /// </summary>
        public bool ConnectToProbitDirectMode(cProbitConnectionInfo connection, string pin, int? overwrite_baudrate, Parity? overwrite_parity, Handshake? overwrite_handshake, Defines.dProbitDirectReceive api_direct_receive_callback, bool ignore_probit_receive, bool use_rts_workaround) {
            if (connection != null && this.m_is_initialized == true) {
                // Any previous connection is closed and its queues dropped first, so calling this
                // while connected switches devices.
                this.DisconnectFromProbit();

                m_selected_layer = connection.m_physical_layer_type;

                Stream port_stream = null;
                switch (m_selected_layer) {
                    case Defines.ePhysicalLayerType.COMPORT:
                        // Without an override, PROBIT_LAB and any unlisted device type run at
                        // 230400 baud, and every other listed type runs at 921600.
                        if (overwrite_baudrate == null) {
                            if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_LAB) {
                                m_comport.SetBaudrate(230400);
                            } else if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_GEARS) {
                                m_comport.SetBaudrate(921600);
                            } else if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_DIAGNOSTIC) {
                                m_comport.SetBaudrate(921600);
                            } else if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_SNIFFER) {
                                m_comport.SetBaudrate(921600);
                            } else if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_LAB2) {
                                m_comport.SetBaudrate(921600);
                            } else if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_SITE) {
                                m_comport.SetBaudrate(921600);
                            } else if (connection.m_device_type == Defines.eHardwareDeviceType.PROBIT_DONGLE) {
                                m_comport.SetBaudrate(921600);
                            } else {
                                m_comport.SetBaudrate(230400);
                            }
                        } else {
                            m_comport.SetBaudrate((int)overwrite_baudrate);
                        }
                        m_comport.SetParity(overwrite_parity);
                        m_comport.SetHandshake(overwrite_handshake);
                        port_stream = m_comport.ConnectTo(connection, pin, use_rts_workaround);
                        break;

                    // Only the COMPORT layer opens a stream; ETHERNET and any other layer hand a
                    // null stream to InitTransceiver.
                    case Defines.ePhysicalLayerType.ETHERNET:
                        port_stream = null;
                        break;

                    default:
                        port_stream = null;
                        break;
                }

                // The new module reports decoded frames to ReceiveNotification and transport
                // failure to ExceptionUninit; the direct callback is passed on unchanged.
                m_connected_communication_module = new cProbitCommunication();
                bool return_val = m_connected_communication_module.InitTransceiver(port_stream, this.ReceiveNotification, this.ExceptionUninit, api_direct_receive_callback);
                if (return_val == true) {
                    // The device type is recorded only on success, and SendData depends on it
                    // being known.
                    m_connected_hw_type = connection.m_device_type;
                } else {
                    m_connected_communication_module = null;
                }

                if (return_val == true) {
                    // On failure the ignore flag keeps whatever value it had before.
                    m_ignore_probit_receive = ignore_probit_receive;
                }

                // Packet tracking restarts, so the first frame on the new link is never reported
                // as PACKET_LOST.
                this.m_last_packet_index = -1;

                if (return_val == true) {
                    // Arms the stream watchdog. The timeout thread takes a fresh timestamp on its
                    // next round because of the reset flag.
                    this.m_stream_timeout_reset = true;
                    this.m_stream_timeout_thread_state = 0;
                } else {
                    this.m_stream_timeout_thread_state = -1;
                }

                if (m_connected_communication_module != null) {
                    m_connected_communication_module.ClearCommunicationCounter();
                }

                // Commands queued for an earlier link are dropped without being reported.
                this.FlushQueues();

                return return_val;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Works in any state and always returns true. With the watchdog set to -1, no STREAM_LOST
        /// follows, and IsConnectedWith reports PROBIT_UNKNOWN instead of null because the module
        /// reference is kept.
        /// </summary>
        public bool DisconnectFromProbit() {
            m_connected_hw_type = Defines.eHardwareDeviceType.PROBIT_UNKNOWN;

            if (m_connected_communication_module != null) {
                m_connected_communication_module.UninitTransceiver();
            }
            this.m_stream_timeout_thread_state = -1;

            m_comport.Disconnect();

            this.FlushQueues();
            return true;
        }

        /// <summary>
        /// Applies to commands built after this call, and answers are matched against this id.
        /// </summary>
        public void SetFrameID(ushort frame_id) {
            this.m_frame_id = frame_id;
        }

        /// <summary>
        /// Read when each command is built, so only later commands are affected. 0 means one send
        /// and no retry, 2 means up to three sends, and a negative value means one send with no
        /// acknowledge tracking.
        /// </summary>
        public void SetRetries(int retries) {
            this.m_retries = retries;
        }

        public void ClearCommunicationCounter() {
            if (m_connected_communication_module != null) {
                m_connected_communication_module.ClearCommunicationCounter();
            }
        }

        /// <summary>
        /// Queued and in-flight commands are dropped without any answer event. An armed timeout
        /// then finds no current command and stays silent. Before Init this returns false and does
        /// nothing.
        /// </summary>
        public bool FlushQueues() {
            if (m_is_initialized == true) {
                lock (this.m_send_lock) {
                    this.m_command_queue.Clear();
                    this.m_current_command = null;
                    this.m_num_current_commands = 0;
                }

                if (m_connected_communication_module != null) {
                    m_connected_communication_module.FlushTransceiver();
                }
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Only stops the STREAM_LOST callback; the watchdog keeps counting and resetting as usual.
        /// </summary>
        public void MuteStreamLostTimeout(bool mute) {
            this.m_stream_lost_mute = mute;
        }

        /// <summary>
        /// null means no module exists, either before any connect or after a failed one. After
        /// DisconnectFromProbit the result is PROBIT_UNKNOWN.
        /// </summary>
        public Defines.eHardwareDeviceType? IsConnectedWith() {
            if (m_connected_communication_module == null) {
                return null;
            } else {
                return this.m_connected_hw_type;
            }
        }

        public int GetRetries() {
            return this.m_retries;
        }

        /// <summary>
        /// Both ref values stay unchanged when no module exists.
        /// </summary>
        public void GetCommunicationCounter(ref int checksum_errors, ref int sync) {
            if (m_connected_communication_module != null) {
                m_connected_communication_module.GetCommunicationCounter(ref checksum_errors, ref sync);
            }
        }

        /// <summary>
        /// Counts the command in flight plus the queued ones; it is read without a lock, so it can
        /// be outdated by the time the caller uses it.
        /// </summary>
        public int GetNumberOfCommands() {
            return this.m_num_current_commands;
        }

        /// <summary>
        /// Raw bytes go out at once with no timeout, bypassing the command queue and block
        /// collection.
        /// </summary>
        public bool SendDataDirectMode(List<byte> data) {
            return this.SendData(data, null);
        }

        /// <summary>
        /// A null array returns false without sending anything.
        /// </summary>
        public bool SendDataDirectMode(byte[] data) {
            if (data != null) {
                return this.SendDataDirectMode(cList<byte>.CreateList(data));
            } else {
                return false;
            }
        }

        /// <summary>
        /// m_comport is never null after construction, so only the initialization state decides the
        /// result.
        /// </summary>
        public bool SetRTS(bool enable) {
            if (m_comport != null && this.m_is_initialized == true) {
                m_comport.SetRTS(enable);
                return true;
            } else {
                return false;
            }
        }

        public bool SetDTR(bool enable) {
            if (m_comport != null && this.m_is_initialized == true) {
                m_comport.SetDTR(enable);
                return true;
            } else {
                return false;
            }
        }

        public bool IsBlockActive() {
            return m_block_active;
        }

        /// <summary>
        /// Called by SendDataWithRetry for every command sent while a block is open; it returns
        /// false and ignores the frame when no block is active.
        /// </summary>
        public bool AddBlock(List<byte> frame) {
            if (m_block_active == true) {
                ++m_num_block_elements;
                m_block_command.AddRange(frame);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Starts collecting; frames sent from now on go into the block instead of the link.
        /// </summary>
        public void BeginBlock() {
            m_block_active = true;
            m_num_block_elements = 0;
            m_block_command.Clear();
        }

        /// <summary>
        /// Closes the block and throws away everything collected, so no later command carries these
        /// bytes.
        /// </summary>
        public void CancelBlock() {
            m_block_active = false;
            m_num_block_elements = 0;
            m_block_command.Clear();
        }

        /// <summary>
        /// Only closes collection, and the collected bytes stay. For example, BeginBlock,
        /// ResetDevice, EndBlock, then GetStorageInformation sends both frames in one transmission,
        /// tracked as one command that expects one acknowledge.
        /// </summary>
        public void EndBlock() {
            m_block_active = false;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Runs on the timeout thread every round while a timeout is armed. It retries or gives up
        /// once the command in flight has waited longer than m_use_transmit_timeout.
        /// </summary>
        private void TimeoutNotification() {
            lock (this.m_receive_lock) {
                if (m_is_initialized == true && m_current_command != null) {
                    long diff = 0;
                    lock (this.m_timeout_lock) {
                        diff = cTime.GetDelta(cTime.eDeltaFormat.FORMAT_MS, m_timeout_timestamp);
                    }
                    if (diff > this.m_use_transmit_timeout) {
                        lock (this.m_timeout_thread_lock) {
                            this.m_timeout_thread_state = 0;
                            this.m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                        }

                        // Frame id and configured retries are read first because SendRetryData may
                        // replace m_current_command with the next queued one.
                        ushort frame_id = m_current_command.m_frame_id;
                        int curr_retries = m_current_command.m_retries;
                        if (SendRetryData() == false) {
                            int checksum_errors = 0;
                            int sync = 0;
                            if (m_connected_communication_module != null) {
                                m_connected_communication_module.GetCommunicationCounter(ref checksum_errors, ref sync);
                            }

                            // TIMEOUT reports the configured retry count, not the number used, and
                            // adds the link's checksum error and sync counts.
                            List<object> data = new List<object>();
                            data.Add(curr_retries);
                            data.Add((int)frame_id);
                            data.Add(null);
                            data.Add(checksum_errors);
                            data.Add(sync);
                            if (this.m_answer_receive_event != null) {
                                this.m_answer_receive_event.Invoke(Defines.eProbitAnswerResult.TIMEOUT, data);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each round first handles the transmit timeout, then the stream watchdog, then sleeps.
        /// Callbacks raised here run on this thread.
        /// </summary>
        private void TimeoutThread() {
            Thread.CurrentThread.Name = "API Timeout Thread";

            int timeout_thread_state = 0;
            int num_stream_lost_retries = 0;
            while (m_timeout_thread_active == true) {
                // The state is copied so the lock is not held while TimeoutNotification runs.
                lock (this.m_timeout_thread_lock) {
                    timeout_thread_state = m_timeout_thread_state;
                }

                switch (timeout_thread_state) {
                    case 0: {
                            break;
                        }
                    case 1: {
                            this.TimeoutNotification();
                            break;
                        }
                    // Any value other than 0 or 1 is treated as invalid and disarms the timeout.
                    default: {
                            lock (this.m_timeout_thread_lock) {
                                this.m_timeout_thread_state = 0;
                                this.m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                            }
                            break;
                        }
                }

                lock (this.m_stream_timeout_thread_lock) {
                    switch (this.m_stream_timeout_thread_state) {
                        case -1: {
                                break;
                            }
                        case 0: {
                                // The silence period starts at this round, not at the moment the
                                // frame arrived, so it can begin up to one sleep later.
                                if (this.m_stream_timeout_reset == true) {
                                    this.m_stream_timeout_reset = false;
                                    this.m_stream_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.FORMAT_MS);
                                    num_stream_lost_retries = 0;
                                }
                                long diff = cTime.GetDelta(cTime.eDeltaFormat.FORMAT_MS, this.m_stream_timeout_timestamp);
                                // Example: silence passes 2500 ms, so the count goes to 1 and then
                                // 2 over two 500 ms rounds, and the third round raises STREAM_LOST
                                // and restarts the period.
                                if (diff > DEFAULT_STREAM_TIMEOUT) {
                                    if (num_stream_lost_retries < DEFAULT_STREAM_TIMEOUT_TRYOUTS) {
                                        ++num_stream_lost_retries;
                                    } else {
                                        List<object> data = new List<object>();
                                        data.Add(0);
                                        data.Add(0);
                                        data.Add(null);
                                        if (this.m_special_receive_event != null && this.m_stream_lost_mute == false) {
                                            this.m_special_receive_event.Invoke(Defines.eProbitAnswerResult.STREAM_LOST, data);
                                        }
                                        // Restarting the period means STREAM_LOST repeats about
                                        // every 3.5 s for as long as the link stays silent.
                                        this.m_stream_timeout_reset = true;
                                    }
                                }
                                break;
                            }
                        // Any unexpected state switches the watchdog off.
                        default: {
                                this.m_stream_timeout_thread_state = -1;
                                this.m_stream_timeout_reset = true;
                                break;
                            }
                    }
                }

                // Checked after the round's work so a stop request skips the sleep.
                if (this.m_timeout_thread_active == false) {
                    break;
                }
                // The longer sleep applies only while stream-loss rounds are counting.
                if (num_stream_lost_retries > 0) {
                    Thread.Sleep(DEFAULT_STREAM_TIMEOUT_TRYOUTS_WAIT);
                } else {
                    Thread.Sleep(DEFAULT_STREAM_TIMEOUT_WAIT);
                }
            }
        }

        /// <summary>
        /// Called for every recognized frame. Only the flag is set here; the timeout thread takes
        /// the new timestamp itself.
        /// </summary>
        private void ResetTimeoutDetection() {
            lock (this.m_stream_timeout_thread_lock) {
                this.m_stream_timeout_reset = true;
            }
        }

        /// <summary>
        /// A null timeout means no acknowledge is awaited. Null data or an uninitialized API
        /// returns false, as nothing is sent.
        /// </summary>
        private bool SendData(List<byte> data, int? transmit_timeout_in_ms) {
            if (data != null && m_is_initialized == true) {
                List<byte> send_data = cList<byte>.CopyList(data);

                bool send_data_reval = false;
                // Nothing goes out while the device type is PROBIT_UNKNOWN, which is the case
                // before a successful connect and after DisconnectFromProbit.
                if (m_connected_hw_type != Defines.eHardwareDeviceType.PROBIT_UNKNOWN && m_connected_communication_module != null) {
                    send_data_reval = m_connected_communication_module.SendData(send_data);
                }

                // The timeout is armed only after a successful send. Timestamp, limit and state
                // are written together under both locks, in the order m_timeout_thread_lock then
                // m_timeout_lock.
                if (send_data_reval == true && transmit_timeout_in_ms != null) {
                    lock (this.m_timeout_thread_lock) {
                        lock (this.m_timeout_lock) {
                            m_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.FORMAT_MS);
                            m_use_transmit_timeout = (int)transmit_timeout_in_ms;
                            m_timeout_thread_state = 1;
                        }
                    }
                }

                return send_data_reval;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the command was added to an open block, queued behind another, or
        /// sent. A queued command is sent later by SendNextData when the one ahead of it is done.
        /// </summary>
        private bool SendDataWithRetry(cAPICommand command) {
            if (command != null && m_is_initialized == true) {
                if (m_block_active == true) {
                    return this.AddBlock(command.m_data);
                } else {
                    // Collected block bytes go in front of this command's own bytes, and the
                    // combined data is tracked under this command's frame id, retries and
                    // acknowledge count.
                    if (m_num_block_elements > 0) {
                        List<byte> block_data = new List<byte>();
                        block_data.AddRange(m_block_command);
                        block_data.AddRange(command.m_data);
                        command.m_data = block_data;
                        m_num_block_elements = 0;
                        m_block_command.Clear();
                    }

                    // A negative retry count sends once, with no timeout and no place in the queue
                    // or the count.
                    if (command.m_retries_left < 0) {
                        return this.SendData(command.m_data, null);
                    } else {
                        bool is_first_command = false;
                        // The slot is claimed and counted under the lock before sending, so a
                        // concurrent caller sees it taken and queues its command.
                        lock (this.m_send_lock) {
                            if (m_num_current_commands == 0) {
                                m_current_command = command;
                                is_first_command = true;
                            } else {
                                m_command_queue.Enqueue(command);
                            }
                            ++m_num_current_commands;
                        }

                        // Only the caller that claimed the empty slot sends; a failed send takes
                        // back the count it added.
                        if (is_first_command == true) {
                            if (this.SendData(m_current_command.m_data, m_current_command.m_timeout)) {
                                return true;
                            } else {
                                lock (this.m_send_lock) {
                                    --m_num_current_commands;
                                }
                                return false;
                            }
                        } else {
                            return true;
                        }
                    }
                }
            } else {
                return false;
            }
        }

        private bool SendNextData() {
            bool tmp = false;
            return this.SendNextData(ref tmp);
        }

        /// <summary>
        /// Called for each matching OK. It decrements the expected acknowledges and releases the
        /// slot only at zero, then sends the next queued command and returns whether that send
        /// succeeded.
        /// </summary>
        private bool SendNextData(ref bool wait_for_acknowledge) {
            if (m_is_initialized == true) {
                bool send_data = false;
                wait_for_acknowledge = false;
                lock (this.m_send_lock) {
                    if (m_current_command != null && m_num_current_commands > 0) {
                        --m_current_command.m_acknowledges_left;
                        wait_for_acknowledge = m_current_command.m_acknowledges_left > 0;
                    }

                    //Falls beim acknowledge nicht wieder dieses kommando zurück kommt
                    if (wait_for_acknowledge == false) {
                        //falls nur noch 1 kommando in der queue ist -> kein current_command handling benötigt
                        if (m_num_current_commands > 1) {
                            // Example: a count of 3 (one in flight, two queued) moves the next
                            // command into the slot and leaves 2; when the last command is done,
                            // the count of 1 becomes 0 with an empty slot.
                            m_current_command = m_command_queue.Dequeue();
                            --m_num_current_commands;
                            // A negative retry count is raised to 0, so the command gets exactly
                            // one send.
                            if (m_current_command.m_retries_left < 0) {
                                m_current_command.m_retries_left = 0;
                            }
                            send_data = true;
                        } else if (m_num_current_commands == 1) {
                            m_current_command = null;
                            m_num_current_commands = 0;
                        } else {
                            m_current_command = null;
                            m_num_current_commands = 0;
                        }
                    }
                }

                // The timeout is disarmed in every case, including when further acknowledges for
                // the same command are still expected; the next send arms it again.
                lock (this.m_timeout_thread_lock) {
                    this.m_timeout_thread_state = 0;
                    this.m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                }

                //falls nicht aufs acknowledge gewartet werden muss und ein packet in der queue vorhanden war -> dieses packet senden
                return (send_data == true && wait_for_acknowledge == false && this.SendData(m_current_command.m_data, m_current_command.m_timeout));
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the current command was sent again. Otherwise the slot moves on
        /// to the next command and the caller reports the failure.
        /// </summary>
        private bool SendRetryData() {
            if (m_is_initialized == true) {
                bool retry_data = false;
                lock (this.m_send_lock) {
                    if (m_current_command != null && m_num_current_commands > 0) {
                        // Only single-acknowledge commands are resent. Example with 2 retries: the
                        // first and second failures resend, leaving 1 and then 0, and the third
                        // failure gives up, so the command goes out three times in all.
                        retry_data = (m_current_command.m_retries_left > 0 && m_current_command.m_acknowledges == 1);
                        // A command that is given up must leave the slot, however many
                        // acknowledges were still expected.
                        if (retry_data == false) {
                            m_current_command.m_acknowledges_left = 1;
                        }
                        // Decremented even on give-up, so retries_left can drop below 0.
                        --m_current_command.m_retries_left;
                    } else {
                        m_current_command = null;
                        m_num_current_commands = 0;
                    }
                }

                lock (this.m_timeout_thread_lock) {
                    this.m_timeout_thread_state = 0;
                    this.m_use_transmit_timeout = DEFAULT_TRANSMIT_TIMEOUT;
                }

                // If the resend itself fails, this waits 250 ms and recurses. Each pass uses one
                // retry, so the recursion ends once retries run out.
                if (retry_data == true) {
                    bool ret = this.SendData(m_current_command.m_data, m_current_command.m_timeout);
                    if (ret == false) {
                        Thread.Sleep(DEFAULT_TRANSMIT_RETRY_WAIT);
                        return this.SendRetryData();
                    } else {
                        return true;
                    }
                } else {
                    // Giving up goes through SendNextData, which, with the acknowledge count
                    // forced to 1, clears the slot and sends any queued command.
                    this.SendNextData();
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Configured minus remaining retries for the command in flight, never below 0. Example: 3
        /// configured and 1 left gives 2; a negative count raised to 0 by SendNextData, such as -1,
        /// gives -1 − 0, which is clamped to 0.
        /// </summary>
        private int GetUsedRetries() {
            if (m_is_initialized == true) {
                lock (this.m_send_lock) {
                    if (m_current_command != null) {
                        int used_retries = m_current_command.m_retries - m_current_command.m_retries_left;
                        if (used_retries >= 0) {
                            return used_retries;
                        } else {
                            return 0;
                        }
                    }
                }
            }
            return 0;
        }

        //excecution until connection check -> cProbitCommunication has been uninitialized
        private bool ExceptionUninit() {
            // Teardown runs on a separate thread, so this callback returns at once. Only one such
            // thread is started per Init, because only Init clears the field.
            if (m_is_initialized == true) {
                if (m_exception_thread == null) {
                    this.m_exception_thread = cThread.Create_InvariantCulture(this.ExceptionThread);
                    this.m_exception_thread.Start();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tears down a lost connection once. It reports CONNECTION_LOST, stops the transceiver,
        /// the timeout thread and the port, then reports EXECUTION_ERROR for the command in flight
        /// and for each queued command.
        /// </summary>
        private void ExceptionThread() {
            lock (this.m_uinit_lock) {
                if (m_is_initialized == true) {
                    //to prevent multiple uninits
                    m_is_initialized = false;

                    // CONNECTION_LOST goes out before any teardown, while the module and port
                    // still exist.
                    List<object> conn_lost_data = new List<object>();
                    conn_lost_data.Add(0);
                    conn_lost_data.Add(0);
                    conn_lost_data.Add(null);
                    if (this.m_special_receive_event != null) {
                        this.m_special_receive_event.Invoke(Defines.eProbitAnswerResult.CONNECTION_LOST, conn_lost_data);
                    }

                    if (m_connected_communication_module != null) {
                        m_connected_communication_module.ExceptionUninitTransceiver();
                    }

                    // With m_is_initialized already false, TimeoutNotification does nothing during
                    // the join.
                    this.m_timeout_thread_active = false;
                    if (this.m_timeout_thread != null) {
                        this.m_timeout_thread.Join();
                    }
                    this.m_timeout_thread = null;

                    m_comport.ExceptionDisconnect();

                    // Receive lock, then send lock: the same order ReceiveNotification follows
                    // when it reaches SendNextData or CheckFrameID.
                    lock (this.m_receive_lock) {
                        lock (this.m_send_lock) {
                            if (m_current_command != null) {
                                ushort frame_id = m_current_command.m_frame_id;
                                // The command in flight reports its configured retry count, while
                                // the queued commands below report 0.
                                int retries = m_current_command.m_retries;
                                m_current_command = null;

                                List<object> data = new List<object>();
                                data.Add(retries);
                                data.Add((int)frame_id);
                                data.Add(null);
                                if (this.m_answer_receive_event != null) {
                                    this.m_answer_receive_event.Invoke(Defines.eProbitAnswerResult.EXECUTION_ERROR, data);
                                }
                            }
                            // Queued commands are reported in send order and removed. The command
                            // count is left as is until the next Init flushes it.
                            while (m_command_queue.Count > 0) {
                                cAPICommand command = m_command_queue.Dequeue();

                                ushort frame_id = command.m_frame_id;
                                int retries = 0;

                                List<object> data = new List<object>();
                                data.Add(retries);
                                data.Add((int)frame_id);
                                data.Add(null);
                                if (this.m_answer_receive_event != null) {
                                    this.m_answer_receive_event.Invoke(Defines.eProbitAnswerResult.EXECUTION_ERROR, data);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called by the module for each decoded frame. It returns true when the frame's result was
        /// one of the handled kinds. Answers matching the command in flight drive the queue; other
        /// answers are passed on with -1 retries.
        /// </summary>
        private bool ReceiveNotification(cProbitFrame frame) {
            // Checked before the lock, so in ignore mode frames cost nothing and touch no state.
            if (this.m_ignore_probit_receive == true) {
                return false;
            }

            lock (this.m_receive_lock) {
                if (frame != null && m_is_initialized == true) {
                    bool is_clean = false;
                    List<object> data = new List<object>();

                    Defines.eProbitAnswerResult result = frame.GetAnswerResult();
                    // Retries used and the id match are captured before SendNextData or
                    // SendRetryData can replace the current command.
                    int used_retries = this.GetUsedRetries();
                    bool frame_id_match = this.CheckFrameID(frame);
                    int difference = 0;
                    // Packet loss is checked for every frame, including unknown ones, before the
                    // result is dispatched.
                    if (this.CheckPacketLoss(frame, ref difference) == true && this.m_special_receive_event != null) {
                        List<object> pl_data = new List<object>();
                        pl_data.Add(difference);
                        pl_data.Add(0);
                        pl_data.Add(null);
                        this.m_special_receive_event(Defines.eProbitAnswerResult.PACKET_LOST, pl_data);
                    }

                    // Any recognized result counts as traffic for the stream watchdog.
                    if (result != Defines.eProbitAnswerResult.UNKNOWN) {
                        this.ResetTimeoutDetection();
                    }

                    switch (result) {
                        case Defines.eProbitAnswerResult.UPDATE: {
                                data.Add(-1);
                                data.Add((int)frame.m_frame_id);
                                data.Add(frame);
                                if (this.m_update_receive_event != null) {
                                    this.m_update_receive_event.Invoke(result, data);
                                }
                                is_clean = true;
                                break;
                            }
                        case Defines.eProbitAnswerResult.OK: {
                                // For a triple frame, the first two OKs only count down and the
                                // third releases the slot and raises one OK event; no event is
                                // raised while acknowledges are still expected.
                                if (frame_id_match == true) {
                                    bool wait_ack = false;
                                    this.SendNextData(ref wait_ack);
                                    if (wait_ack == false) {
                                        data.Add(used_retries);
                                        data.Add((int)frame.m_frame_id);
                                        data.Add(frame);
                                        if (this.m_answer_receive_event != null) {
                                            this.m_answer_receive_event.Invoke(result, data);
                                        }
                                    }
                                } else {
                                    // An OK for another frame id leaves the queue alone and is
                                    // reported with -1 retries.
                                    data.Add(-1);
                                    data.Add((int)frame.m_frame_id);
                                    data.Add(frame);
                                    if (this.m_answer_receive_event != null) {
                                        this.m_answer_receive_event.Invoke(result, data);
                                    }
                                }
                                is_clean = true;
                                break;
                            }
                        case Defines.eProbitAnswerResult.EXECUTION_ERROR: {
                                // A matching error resends when retries remain; the event is
                                // raised only when no resend happened.
                                if (frame_id_match == true) {
                                    if (this.SendRetryData() == false) {
                                        data.Add(used_retries);
                                        data.Add((int)frame.m_frame_id);
                                        data.Add(frame);
                                        if (this.m_answer_receive_event != null) {
                                            this.m_answer_receive_event.Invoke(result, data);
                                        }
                                    }
                                } else {
                                    data.Add(-1);
                                    data.Add((int)frame.m_frame_id);
                                    data.Add(frame);
                                    if (this.m_answer_receive_event != null) {
                                        this.m_answer_receive_event.Invoke(result, data);
                                    }
                                }
                                is_clean = true;
                                break;
                            }
                        case Defines.eProbitAnswerResult.DEBUG_DATA: {
                                // After debug or boot frames, packet tracking starts over, so the
                                // next frame is not counted as lost.
                                this.m_last_packet_index = -1;
                                data.Add(0);
                                data.Add((int)frame.m_frame_id);
                                data.Add(frame);
                                if (this.m_special_receive_event != null) {
                                    this.m_special_receive_event.Invoke(result, data);
                                }
                                is_clean = true;
                                break;
                            }
                        case Defines.eProbitAnswerResult.BOOT_COMPLETE: {
                                this.m_last_packet_index = -1;
                                data.Add(0);
                                data.Add((int)frame.m_frame_id);
                                data.Add(frame);
                                if (this.m_special_receive_event != null) {
                                    this.m_special_receive_event.Invoke(result, data);
                                }
                                is_clean = true;
                                break;
                            }
                        // Unknown results raise no event and return false; they also do not reset
                        // the stream watchdog.
                        default: {
                                is_clean = false;
                                break;
                            }
                    }

                    if (is_clean == true) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// False when no command is in flight, so every answer then counts as unmatched.
        /// </summary>
        private bool CheckFrameID(cProbitFrame frame) {
            if (frame != null) {
                bool is_match = false;
                lock (this.m_send_lock) {
                    if (m_current_command != null) {
                        is_match = (frame.m_frame_id == m_current_command.m_frame_id);
                    }
                }
                return is_match;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Packet indexes wrap at 256. difference is the index step from the last frame, which is 1
        /// when nothing is missing. The index is stored even for aggregated frames, but loss is
        /// reported only for others.
        /// </summary>
        private bool CheckPacketLoss(cProbitFrame frame, ref int difference) {
            bool is_packet_loss = false;
            if (frame != null) {
                int curr_index = frame.m_frame_packet_index;

                lock (this.m_packet_index_lock) {
                    if (this.m_last_packet_index < 0) {
                        is_packet_loss = false;
                    } else {
                        // Example: last index 255 expects 0; any other index counts as loss.
                        is_packet_loss = !(((this.m_last_packet_index + 1) % 256) == curr_index);
                    }

                    if (is_packet_loss == false) {
                        difference = 1;
                    } else {
                        // Example: last 10 and current 13 give tmp 10 and difference 3. Across the
                        // wrap, last 255 and current 2 give tmp -1 and difference 3. A repeated
                        // index gives 0.
                        int tmp = ((m_last_packet_index + 1) % 256) - 1;
                        difference = curr_index - tmp;
                    }

                    this.m_last_packet_index = curr_index;
                }
            }

            // A null frame leaves is_packet_loss false, so the check short-circuits before reading
            // the frame.
            return (is_packet_loss == true && frame.m_is_aggregated_frame == false);
        }

        #region probit commands
        /// <summary>
        /// Sends a command with no parameters.
        /// </summary>
        private Defines.eProbitResult SendProbitFrame(cProbitFrame.eProbitCommand command) {
            return this.SendProbitFrame(command, new List<aProbitDataType>());
        }

        /// <summary>
        /// Wraps the parameters into a list in the given order.
        /// </summary>
        private Defines.eProbitResult SendProbitFrame(cProbitFrame.eProbitCommand command, params aProbitDataType[] parameters) {
            return this.SendProbitFrame(command, cList<aProbitDataType>.CreateList(parameters));
        }

        /// <summary>
        /// Builds one frame with the current frame id and the configured retries, expecting one
        /// acknowledge within DEFAULT_TRANSMIT_TIMEOUT. UNKNOWN means the frame could not be built
        /// and nothing was sent.
        /// </summary>
        private Defines.eProbitResult SendProbitFrame(cProbitFrame.eProbitCommand command, List<aProbitDataType> parameters) {
            ushort current_frame_id = this.m_frame_id;
            cProbitFrame frame = cProbitFrame.CreateProbitCommand(command, current_frame_id, parameters);
            if (frame != null) {
                // The index passed here is the frame's position in a combined send: 0 for a single
                // frame.
                frame.SetFrameValid(0);

                List<byte> data = new List<byte>();
                frame.ToBytes(data);

                if (this.SendDataWithRetry(new cAPICommand(data, current_frame_id, m_retries, 1, DEFAULT_TRANSMIT_TIMEOUT))) {
                    return Defines.eProbitResult.OK;
                } else {
                    return Defines.eProbitResult.EXECUTION_ERROR;
                }
            } else {
                return Defines.eProbitResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Sends an already built frame with the caller's frame id, retries and timeout. A null
        /// timeout leaves the command in the slot with no timeout until an answer arrives.
        /// </summary>
        private Defines.eProbitResult SendProbitFrame(cProbitFrame frame, ushort current_frame_id, int retries, int? transmit_timeout) {
            if (frame != null) {
                frame.SetFrameValid(0);

                List<byte> data = new List<byte>();
                frame.ToBytes(data);

                if (this.SendDataWithRetry(new cAPICommand(data, current_frame_id, retries, 1, transmit_timeout))) {
                    return Defines.eProbitResult.OK;
                } else {
                    return Defines.eProbitResult.EXECUTION_ERROR;
                }
            } else {
                return Defines.eProbitResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Both frames share one frame id and go out as one transmission with positions 0 and 1.
        /// The slot is released after two matching OKs, and such commands are never resent by
        /// SendRetryData.
        /// </summary>
        private Defines.eProbitResult SendDoubleProbitFrame(cProbitFrame.eProbitCommand command1, List<aProbitDataType> parameters1, cProbitFrame.eProbitCommand command2, List<aProbitDataType> parameters2) {
            ushort current_frame_id = this.m_frame_id;
            cProbitFrame frame1 = cProbitFrame.CreateProbitCommand(command1, current_frame_id, parameters1);
            cProbitFrame frame2 = cProbitFrame.CreateProbitCommand(command2, current_frame_id, parameters2);
            if (frame1 != null && frame2 != null) {
                frame1.SetFrameValid(0);
                frame2.SetFrameValid(1);

                List<byte> data1 = new List<byte>();
                List<byte> data2 = new List<byte>();
                frame1.ToBytes(data1);
                frame2.ToBytes(data2);

                data1.AddRange(data2);

                if (this.SendDataWithRetry(new cAPICommand(data1, current_frame_id, m_retries, 2, DEFAULT_TRANSMIT_TIMEOUT))) {
                    return Defines.eProbitResult.OK;
                } else {
                    return Defines.eProbitResult.EXECUTION_ERROR;
                }
            } else {
                return Defines.eProbitResult.UNKNOWN;
            }
        }

        /// <summary>
        /// Like the double form with three frames at positions 0, 1 and 2; the slot is released
        /// after three matching OKs.
        /// </summary>
        private Defines.eProbitResult SendTripleProbitFrame(cProbitFrame.eProbitCommand command1, List<aProbitDataType> parameters1, cProbitFrame.eProbitCommand command2, List<aProbitDataType> parameters2, cProbitFrame.eProbitCommand command3, List<aProbitDataType> parameters3) {
            ushort current_frame_id = this.m_frame_id;
            cProbitFrame frame1 = cProbitFrame.CreateProbitCommand(command1, current_frame_id, parameters1);
            cProbitFrame frame2 = cProbitFrame.CreateProbitCommand(command2, current_frame_id, parameters2);
            cProbitFrame frame3 = cProbitFrame.CreateProbitCommand(command3, current_frame_id, parameters3);
            if (frame1 != null && frame2 != null && frame3 != null) {
                frame1.SetFrameValid(0);
                frame2.SetFrameValid(1);
                frame3.SetFrameValid(2);

                List<byte> data1 = new List<byte>();
                List<byte> data2 = new List<byte>();
                List<byte> data3 = new List<byte>();
                frame1.ToBytes(data1);
                frame2.ToBytes(data2);
                frame3.ToBytes(data3);

                data1.AddRange(data2);
                data1.AddRange(data3);

                if (this.SendDataWithRetry(new cAPICommand(data1, current_frame_id, m_retries, 3, DEFAULT_TRANSMIT_TIMEOUT))) {
                    return Defines.eProbitResult.OK;
                } else {
                    return Defines.eProbitResult.EXECUTION_ERROR;
                }
            } else {
                return Defines.eProbitResult.UNKNOWN;
            }
        }
        #endregion
        #endregion

        #region probit send commands
        public Defines.eProbitResult GetDeviceInformation(cInformationDataEnums.eInformationType information_type) {
            // The enum value is sent as a single byte.
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.GET_DEVICE_INFORMATION, new cUChar((byte)information_type));
        }

        /// <summary>
        /// A null or empty list, a null entry, or an entry with null or empty m_values fails the
        /// whole call with EXECUTION_ERROR, and nothing is sent.
        /// </summary>
        public Defines.eProbitResult SetDeviceDataValue(params cDeviceData[] device_data_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            bool error = false;
            if (device_data_list != null) {
                if (device_data_list.Length == 0) {
                    error = true;
                }
                for (int i = 0; i < device_data_list.Length; ++i) {
                    if (device_data_list[i] != null) {
                        if (device_data_list[i].m_values != null) {
                            if (device_data_list[i].m_values.Count > 0) {
                                data.Add(device_data_list[i]);
                            } else {
                                error = true;
                            }
                        } else {
                            error = true;
                        }
                    } else {
                        error = true;
                    }
                }
            } else {
                error = true;
            }
            if (error == true) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_DEVICE_DATA_VALUE, data);
        }

        /// <summary>
        /// Unlike the setter, an empty list is accepted and sends the command with no parameters; a
        /// null list or any null entry fails it.
        /// </summary>
        public Defines.eProbitResult GetDeviceDataValue(params cDeviceDataType[] device_data_type_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            bool error = false;
            if (device_data_type_list != null) {
                for (int i = 0; i < device_data_type_list.Length; ++i) {
                    if (device_data_type_list[i] != null) {
                        data.Add(device_data_type_list[i]);
                    } else {
                        error = true;
                    }
                }
            } else {
                error = true;
            }
            if (error == true) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.GET_DEVICE_DATA_VALUE, data);
        }

        public Defines.eProbitResult SetCalibrationOutputMode(bool enable) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_CALIBRATION_OUTPUT_MODE, new cBool(enable));
        }

        public Defines.eProbitResult SetConnectionMode(bool enable) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_CONNECTION_MODE, new cBool(enable));
        }

        public Defines.eProbitResult SetSoftTriggerCondition(ushort soft_trigger_id) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_SOFT_TRIGGER_CONDITION, new cUShort(soft_trigger_id));
        }

        /// <summary>
        /// Parameters go into the frame in argument order; the voltage is wrapped as cVoltage.
        /// </summary>
        public Defines.eProbitResult SetupEdgeCountCompareAndTriggerPulse(ushort compare_number_of_edges, ushort pulse_delay_duration, ushort pulse_duration, double pulse_voltage) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cUShort(compare_number_of_edges));
            data.Add(new cUShort(pulse_delay_duration));
            data.Add(new cUShort(pulse_duration));
            data.Add(new cVoltage(pulse_voltage));
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SETUP_EDGE_COUNT_COMPARE_AND_TRIGGER_PULSE, data);
        }

        /// <summary>
        /// session_control is left out entirely when null, not sent as an empty value.
        /// </summary>
        public Defines.eProbitResult SetupFrameDetectCompareAndTriggerTransmit(byte compare_number_of_frames, byte compare_number_of_bits, ulong compare_bit_frame, bool pipe_start, cSessionControl session_control) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cUChar(compare_number_of_frames));
            data.Add(new cUChar(compare_number_of_bits));
            data.Add(new cULongLong(compare_bit_frame));
            data.Add(new cBool(pipe_start));
            if (session_control != null) {
                data.Add(session_control);
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_TRANSMIT, data);
        }

        /// <summary>
        /// Each optional part is left out when null, so a null session_control puts bit_frame
        /// directly after the compare frame.
        /// </summary>
        public Defines.eProbitResult SetupFrameDetectCompareAndTriggerForBitFrame(byte compare_slot, byte compare_number_of_frames, byte compare_number_of_bits, ulong compare_bit_frame, cSessionControl session_control, cBitFrameData bit_frame) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cUChar(compare_slot));
            data.Add(new cUChar(compare_number_of_frames));
            data.Add(new cUChar(compare_number_of_bits));
            data.Add(new cULongLong(compare_bit_frame));
            if (session_control != null) {
                data.Add(session_control);
            }
            if (bit_frame != null) {
                data.Add(bit_frame);
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME, data);
        }

        public Defines.eProbitResult StopAllFrameDetectCompares() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.STOP_ALL_FRAME_DETECT_COMPARES);
        }

        public Defines.eProbitResult SetupMacroMode(cMacroModeEnums.eMacroMode macro_mode) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SETUP_MACRO_MODE, new cUChar((byte)macro_mode));
        }

        public Defines.eProbitResult AddWaitToMacro(uint wait_duration) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.ADD_WAIT_TO_MACRO, new cULong(wait_duration));
        }

        public Defines.eProbitResult AddDeviceDataToMacro(cDeviceData device_data, uint setup_duration) {
            // Parameter order: device data, then setup duration as a 32-bit value.
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.ADD_DEVICE_DATA_TO_MACRO, device_data, new cULong(setup_duration));
        }

        public Defines.eProbitResult SetupIOExtensionData(cIOExtensionDataEnums.eMode mode, cIOExtensionDataEnums.eBaudrate baudrate) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SETUP_IO_EXTENSION_DATA, new cUChar((byte)mode), new cUChar((byte)baudrate));
        }

        /// <summary>
        /// A null byte list sends only the expected count and receive timeout. Each transmit byte
        /// becomes its own cUChar parameter.
        /// </summary>
        public Defines.eProbitResult TransmitIOExtensionData(byte expected_number_of_received_bytes, ushort receive_timeout_in_ms, params byte[] serial_transmit_data_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            bool error = false;
            data.Add(new cUChar(expected_number_of_received_bytes));
            data.Add(new cUShort(receive_timeout_in_ms));
            if (serial_transmit_data_list != null) {
                for (int i = 0; i < serial_transmit_data_list.Length; ++i) {
                    data.Add(new cUChar(serial_transmit_data_list[i]));
                }
            }
            if (error == true) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.TRANSMIT_IO_EXTENSION_DATA, data);
        }

        public Defines.eProbitResult FlushCommunicationPipe() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.FLUSH_COMMUNICATION_PIPE);
        }

        public Defines.eProbitResult ResetDevice() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.RESET_DEVICE);
        }

        public Defines.eProbitResult RebootDevice() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.REBOOT_DEVICE);
        }

        /// <summary>
        /// Timing entries are added as given, including null ones, after the clear flag and the
        /// optional session control.
        /// </summary>
        public Defines.eProbitResult BuildSessionBufferTiming(bool buffer_clear, cSessionControl session_control, params cTimingData[] timing_data_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cBool(buffer_clear));
            if (session_control != null) {
                data.Add(session_control);
            }
            if (timing_data_list != null) {
                for (int i = 0; i < timing_data_list.Length; ++i) {
                    data.Add(timing_data_list[i]);
                }
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.BUILD_SESSION_BUFFER_TIMING, data);
        }

        public Defines.eProbitResult BuildSessionBufferBitFrame(bool buffer_clear, cSessionControl session_control, cBitFrameData bit_frame_data) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cBool(buffer_clear));
            if (session_control != null) {
                data.Add(session_control);
            }
            if (bit_frame_data != null) {
                data.Add(bit_frame_data);
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.BUILD_SESSION_BUFFER_BIT_FRAME, data);
        }

        public Defines.eProbitResult AddSessionPipeBitFrame(bool pipe_clear, bool pipe_start, cSessionControl session_control, cBitFrameData bit_frame_data) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cBool(pipe_clear));
            data.Add(new cBool(pipe_start));
            if (session_control != null) {
                data.Add(session_control);
            }
            if (bit_frame_data != null) {
                data.Add(bit_frame_data);
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.ADD_SESSION_PIPE_BIT_FRAME, data);
        }

        public Defines.eProbitResult StopCurrentSessionTransmission() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.STOP_CURRENT_SESSION_TRANSMISSION);
        }

        public Defines.eProbitResult ClearSessionBufferAndSessionPipe() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.CLEAR_SESSION_BUFFER_AND_SESSION_PIPE);
        }

        /// <summary>
        /// Only gear_data is checked. The list is built first, and a null gear_data returns
        /// EXECUTION_ERROR without sending.
        /// </summary>
        public Defines.eProbitResult SetGearDataMemory(ushort change_id, cGearsAddressMask gears, ulong segment_memory_validity_mask, cGearData gear_data) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cUShort(change_id));
            data.Add(gears);
            data.Add(new cULongLong(segment_memory_validity_mask));
            data.Add(gear_data);
            if (gear_data == null) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_GEAR_DATA_MEMORY, data);
        }

        /// <summary>
        /// The change id and gear mask always lead, and the gear data entries follow under the same
        /// rules as in SetDeviceDataValue.
        /// </summary>
        public Defines.eProbitResult SetGearDataValue(ushort change_id, cGearsAddressMask gears, params cGearData[] gear_data_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cUShort(change_id));
            data.Add(gears);
            bool error = false;
            if (gear_data_list != null) {
                if (gear_data_list.Length == 0) {
                    error = true;
                }
                for (int i = 0; i < gear_data_list.Length; ++i) {
                    if (gear_data_list[i] != null) {
                        if (gear_data_list[i].m_values != null) {
                            if (gear_data_list[i].m_values.Count > 0) {
                                data.Add(gear_data_list[i]);
                            } else {
                                error = true;
                            }
                        } else {
                            error = true;
                        }
                    } else {
                        error = true;
                    }
                }
            } else {
                error = true;
            }
            if (error == true) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_GEAR_DATA_VALUE, data);
        }

        /// <summary>
        /// The gear byte leads; an empty type list is accepted, but a null list or any null entry
        /// fails the call.
        /// </summary>
        public Defines.eProbitResult GetGearDataValue(byte gear, params cGearDataType[] gear_data_type_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cUChar(gear));
            bool error = false;
            if (gear_data_type_list != null) {
                for (int i = 0; i < gear_data_type_list.Length; ++i) {
                    if (gear_data_type_list[i] != null) {
                        data.Add(gear_data_type_list[i]);
                    } else {
                        error = true;
                    }
                }
            } else {
                error = true;
            }
            if (error == true) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.GET_GEAR_DATA_VALUE, data);
        }

        /// <summary>
        /// Layout after the optional session control and bit frame: repeats, then start mode,
        /// delay, start frame and one zero byte, then the same for repeat with another zero byte.
        /// </summary>
        public Defines.eProbitResult SetupConditionalFrameGenerator(cSessionControl session_control, cBitFrameData bit_frame_data, ushort generator_repeats, cConditionalFrameGeneratorEnums.eConditionMode start_mode, uint start_delay, ulong start_parameter_frame_including_start_bit, cConditionalFrameGeneratorEnums.eConditionMode repeat_mode, uint repeat_delay, ulong repeat_parameter_frame_including_start_bit) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            if (session_control != null) {
                data.Add(session_control);
            }
            if (bit_frame_data != null) {
                data.Add(bit_frame_data);
            }
            data.Add(new cUShort(generator_repeats));
            data.Add(new cUChar((byte)start_mode));
            data.Add(new cULong(start_delay));
            data.Add(new cULongLong(start_parameter_frame_including_start_bit));
            data.Add(new cUChar(0));
            data.Add(new cUChar((byte)repeat_mode));
            data.Add(new cULong(repeat_delay));
            data.Add(new cULongLong(repeat_parameter_frame_including_start_bit));
            data.Add(new cUChar(0));
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SETUP_CONDITIONAL_FRAME_GENERATOR, data);
        }

        public Defines.eProbitResult StartConditionalFrameGenerator() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.START_CONDITIONAL_FRAME_GENERATOR);
        }

        public Defines.eProbitResult StopConditionalFrameGenerator() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.STOP_CONDITIONAL_FRAME_GENERATOR);
        }

        public Defines.eProbitResult ResetGear(cGearsAddressMask gears) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(gears);
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.RESET_GEAR, data);
        }

        public Defines.eProbitResult LockGearsSimulation(bool _lock) {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.LOCK_GEARS_SIMULATION, new cBool(_lock));
        }

        public Defines.eProbitResult GetStorageInformation() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.GET_STORAGE_INFORMATION);
        }

        public Defines.eProbitResult ReadStorageBlockToBuffer(uint block_address) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cULong(block_address));
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.READ_STORAGE_BLOCK_TO_BUFFER, data);
        }

        public Defines.eProbitResult WriteBufferToStorageBlock(uint block_address) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cULong(block_address));
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.WRITE_BUFFER_TO_STORAGE_BLOCK, data);
        }

        /// <summary>
        /// The module's aggregation mode is set before sending. If the module rejects it, nothing
        /// is sent; without a module this step is skipped.
        /// </summary>
        public Defines.eProbitResult GetStorageBlockBuffer(uint in_block_address, uint number_of_bytes, bool aggregate_data = true) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cULong(in_block_address));
            data.Add(new cULong(number_of_bytes));
            if (m_connected_communication_module != null && m_connected_communication_module.AggregateBufferDataMode(aggregate_data) == false) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.GET_STORAGE_BLOCK_BUFFER, data);
        }

        /// <summary>
        /// A null or empty buffer fails with EXECUTION_ERROR; otherwise each byte follows the
        /// address as its own cUChar.
        /// </summary>
        public Defines.eProbitResult SetStorageBlockBuffer(uint in_block_address, params byte[] buffer_data_list) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cULong(in_block_address));
            bool error = false;
            if (buffer_data_list != null) {
                if (buffer_data_list.Length == 0) {
                    error = true;
                }
                for (int i = 0; i < buffer_data_list.Length; ++i) {
                    data.Add(new cUChar(buffer_data_list[i]));
                }
            } else {
                error = true;
            }
            if (error == true) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.SET_STORAGE_BLOCK_BUFFER, data);
        }

        public Defines.eProbitResult InitStorageBlockBuffer(uint in_block_address, uint number_of_bytes, byte init_buffer_data) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cULong(in_block_address));
            data.Add(new cULong(number_of_bytes));
            data.Add(new cUChar(init_buffer_data));
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.INIT_STORAGE_BLOCK_BUFFER, data);
        }

        /// <summary>
        /// The block count is also passed to the module's aggregation setup, which must succeed
        /// before the command is sent.
        /// </summary>
        public Defines.eProbitResult StartStorageBlockDownload(uint start_block_address, ushort number_of_blocks, byte read_delay_every_N_blocks, byte read_delay_in_ms, bool aggregate_data = true) {
            List<aProbitDataType> data = new List<aProbitDataType>();
            data.Add(new cULong(start_block_address));
            data.Add(new cUShort(number_of_blocks));
            data.Add(new cUChar(read_delay_every_N_blocks));
            data.Add(new cUChar(read_delay_in_ms));
            if (m_connected_communication_module != null && m_connected_communication_module.AggregateDownloadDataMode(aggregate_data, number_of_blocks) == false) {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.START_STORAGE_BLOCK_DOWNLOAD, data);
        }

        public Defines.eProbitResult StopStorageBlockDownload() {
            return this.SendProbitFrame(cProbitFrame.eProbitCommand.STOP_STORAGE_BLOCK_DOWNLOAD);
        }

        /// <summary>
        /// Needs at least one input byte. The frame is built directly, not through
        /// CreateProbitCommand, and is sent with 0 retries, so at most one send, under the caller's
        /// timeout.
        /// </summary>
        public Defines.eProbitResult SetChallenge(byte challenge_operation, List<byte> challenge_input, int? challenge_timeout_in_ms) {
            if (challenge_input != null && challenge_input.Count > 0) {
                byte challenge_operation_tx = challenge_operation;
                // The byte cast wraps the sum: 0x05 gives 0x16, and 0xF0 gives 0x101, cut to 0x01.
                byte challenge_operation_rx = (byte)(challenge_operation + 0x11);
                List<aProbitDataType> data = cList<aProbitDataType>.CreateList(new cUChar(challenge_operation_tx), new cUChar(challenge_operation_rx));
                foreach (byte tmp in challenge_input) {
                    data.Add(new cUChar(tmp));
                }
                ushort current_frame_id = this.m_frame_id;
                // The length argument grows with the input; for example, 4 input bytes give 14.
                cProbitFrame frame = new cProbitFrame(0xDBCA, current_frame_id, (ushort)(10 + challenge_input.Count), 0x00, 0x00, data);
                return this.SendProbitFrame(frame, current_frame_id, 0, challenge_timeout_in_ms);
            } else {
                return Defines.eProbitResult.EXECUTION_ERROR;
            }
        }
        #endregion

        /// <summary>
        /// One tracked transmission. Retry and acknowledge counts are copied into their *_left
        /// fields, which are counted down while the originals stay as they were for reporting.
        /// </summary>
        private class cAPICommand {
            /// <summary>
            /// May be replaced by block bytes followed by the command's own bytes before the first
            /// send.
            /// </summary>
            public List<byte> m_data;
            public ushort m_frame_id;
            public int m_retries;
            /// <summary>
            /// Counted down on each retry decision and can go negative after give-up; a negative
            /// starting value means the command is sent once without tracking.
            /// </summary>
            public int m_retries_left;
            public int m_acknowledges;
            /// <summary>
            /// Counted down on each matching OK; SendRetryData forces it to 1 on give-up, so the
            /// next countdown frees the slot.
            /// </summary>
            public int m_acknowledges_left;
            /// <summary>
            /// null means SendData arms no timeout, so only an answer can release the slot.
            /// </summary>
            public int? m_timeout;
            public cAPICommand(List<byte> data, ushort frame_id, int retries, int num_expected_acknowledges, int? timeout_in_ms) {
                this.m_data = data;
                this.m_frame_id = frame_id;
                this.m_retries = retries;
                this.m_retries_left = retries;
                this.m_acknowledges = num_expected_acknowledges;
                this.m_acknowledges_left = num_expected_acknowledges;
                this.m_timeout = timeout_in_ms;
            }
        }
    }
}
