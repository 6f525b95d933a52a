/*
 * Links the Tektronix oscilloscope side of the measurement API to a byte stream, in the same shape
 * as the multimeter link. One stream is both read and written through a cStreamTransceiver.
 * ProofReceiveCallback decides whether the buffered bytes form a reply line, and ReceiveCallback
 * turns them into a cTektronixFrame for the API frame callback. Because cTektronixFrame.FromBytes
 * accepts a buffer only when its last byte is CR or LF, and takes the whole buffer as the frame, a
 * reply counts as complete once a line terminator is the newest byte. The error counters belong to
 * the instance and are reset only on request.
 */
using System.Collections.Generic;
using System.IO;

namespace MeasurementAPI.Tektronix
{
    internal class cTektronixCommunication : MeasurementAPI.Global.Defines.iMeasurementCommunication
    {
        /// <summary>
        /// Created by InitTransceiver and set back to null by both uninit methods; SendData and
        /// FlushTransceiver report false while it is null.
        /// </summary>
        private MeasurementAPI.StreamTransceiver.cStreamTransceiver m_stream_transceiver = null;
        /// <summary>
        /// While false, both receive callbacks return null and leave the buffer and counters
        /// untouched.
        /// </summary>
        private bool m_stream_initialized = false;

        /// <summary>
        /// Cleared on teardown, so receive calls that come later skip the API calls.
        /// </summary>
        private MeasurementAPI.Global.Defines.dMeasurementFrameReceive m_api_frame_receive_callback = null;
        private MeasurementAPI.Global.Defines.dMeasurementDirectReceive m_api_direct_receive_callback = null;

        private int m_checksum_error_counter = 0;
        /// <summary>
        /// Number of bytes dropped one by one from the buffer front in ProofReceiveCallback; it
        /// survives re-initialisation until ClearCommunicationCounter.
        /// </summary>
        private int m_sync_counter = 0;

        //================================================================================
        // INTERFACE
        //================================================================================
        /// <summary>
        /// Initialisiert die Kommunikation mit dem Oszilloskop.
        /// Die Kommunikation verwendet ausschließlich Stream Daten
        /// </summary>
        /// <param name="stream">Serial Port Objekt Referenz</param>
        public bool InitTransceiver(Stream stream, MeasurementAPI.Global.Defines.dMeasurementFrameReceive api_frame_receive_callback, MeasurementAPI.StreamTransceiver.cStreamTransceiver.dErrorNotification error_callback, MeasurementAPI.Global.Defines.dMeasurementDirectReceive api_direct_receive_callback)
        {
            // Any earlier transceiver is stopped and dropped before the null check, so a null
            // stream still ends a running session and then returns false.
            UninitTransceiver();

            if (null != stream)
            {
                this.m_api_frame_receive_callback = api_frame_receive_callback;
                this.m_api_direct_receive_callback = api_direct_receive_callback;
                // The same stream is passed as both read and write side.
                this.m_stream_transceiver = new MeasurementAPI.StreamTransceiver.cStreamTransceiver(stream, stream, ReceiveCallback, ProofReceiveCallback, error_callback);
                this.m_stream_transceiver.StartTransceive();
                // Set after StartTransceive, so callbacks arriving during start-up return null.
                this.m_stream_initialized = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Always returns true, also when no transceiver was running.
        /// </summary>
        public bool UninitTransceiver()
        {
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;

            if (null != this.m_stream_transceiver)
            {
                this.m_stream_transceiver.StopTransceive();
            }
            
            this.m_stream_transceiver = null;
            this.m_stream_initialized = false;

            return true;
        }

        /// <summary>
        /// Like UninitTransceiver, but also calls GC.SuppressFinalize so the runtime skips the
        /// transceiver's finalizer.
        /// </summary>
        public bool ExceptionUninitTransceiver()
        {
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;

            if (null != this.m_stream_transceiver)
            {
                this.m_stream_transceiver.StopTransceive();
            }
            
            if (null != this.m_stream_transceiver)
            {
                System.GC.SuppressFinalize(this.m_stream_transceiver);
            }
            
            this.m_stream_transceiver = null;
            this.m_stream_initialized = false;
            return true;
        }

        /// <summary>
        /// True only if a transceiver exists to flush.
        /// </summary>
        public bool FlushTransceiver()
        {
            if (null != this.m_stream_transceiver)
            {
                this.m_stream_transceiver.FlushStreams();
                return true;
            }

            return false;
        }

        /// <summary>
        /// No serial number is read from the oscilloscope; the result is always null.
        /// </summary>
        public int? GetSerialNumber()
        {
            return null;
        }

        /// <summary>
        /// The list goes to the transceiver unchanged; false when there is no transceiver or
        /// TransmitData refuses it.
        /// </summary>
        public bool SendData(List<byte> data)
        {
            if (null != this.m_stream_transceiver)
            {
                if (this.m_stream_transceiver.TransmitData(data))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null array is rejected with false; otherwise it is copied into a list and sent like
        /// the list overload.
        /// </summary>
        public bool SendData(byte[] data)
        {
            if (null != data)
            {
                List<byte> list = SupportLibrary.List.cList<byte>.CreateList(data);
                if (null != this.m_stream_transceiver)
                {
                    if (this.m_stream_transceiver.TransmitData(list))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Falls eine USB-Kommunikation der Datenleitung zu lange pausiert, muss das Callbackn aufgerufen werden
        /// </summary>
        public bool MeasureStopNotificiation()
        {
            // Takes no action and always reports success.
            return true;
        }

        public void ClearCommunicationCounter()
        {
            this.m_checksum_error_counter = 0;
            this.m_sync_counter = 0;
        }

        /// <summary>
        /// Copies both counters out without clearing them.
        /// </summary>
        public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
        {
            sync = this.m_sync_counter;
            checksum_errors = this.m_checksum_error_counter;
        }

        /// <summary>
        /// Checks whether data holds a complete reply line. With cTektronixFrame.FromBytes, a
        /// buffer not ending in CR or LF reports too little data and the loop stops at once. A
        /// terminated but unrecognised line is removed from the front one byte at a time. Returns
        /// true on a frame, false otherwise, and null for null lists or before initialisation.
        /// </summary>
        private bool? ProofReceiveCallback(List<byte> data, List<byte> tail_data)
        {
            if (null != data && null != tail_data)
            {
                if (this.m_stream_initialized)
                {
                    // Read before the loop removes anything, so the callback sees the newest byte
                    // even if the loop empties data.
                    byte? first_byte = null;
                    if (data.Count > 0)
                    {
                        first_byte = data[data.Count - 1]; // Zuletzt empfangenes Zeichen
                    }

                    bool message_found = false;
                    // Example: with XYZ plus LF buffered, X, Y and Z are dropped in turn, then the
                    // lone LF parses as an empty line and is dropped too; data ends empty,
                    // m_sync_counter rises by 4 and false is returned.
                    while (data.Count > 0 && false == message_found)
                    {
                        bool enough_data = false;
                        bool checksum_error = false;

                        //Tektronix Frame aus begin von Liste holen (None-Destructive)
                        cTektronixFrame frame = MeasurementAPI.Tektronix.cTektronixFrame.FromBytes(data, false, out enough_data, out checksum_error);

                        // Zähler erhöhen
                        if (checksum_error)
                        {
                            this.m_checksum_error_counter++;
                        }

                        if (null != frame)
                        {
                            message_found = true;
                            // FromBytes sets m_frame_length to the current data count, so the
                            // truncation in SplitList removes no bytes from data here.
                            SplitList(data, tail_data, frame.m_frame_length);
                        }
                        else
                        {
                            if (false == enough_data)
                            {
                                // The bytes stay buffered for the next call and no sync error is
                                // counted.
                                break; // ES wird auf weitere Daten gewartet
                            }
                            else
                            {
                                // Zähler erhöhen
                                this.m_sync_counter++;

                                // Ergibt für die Framesynchronisation keinen Sinn
                                // -> Entferne erstes Byte und es wird wieder nach dem Sync Marker gesucht
                                data.RemoveAt(0);
                            }
                        }
                    }

                    // Callback nur falls es zuletzt empfangene Zeichen gibt
                    if (true == first_byte.HasValue)
                    {
                        // Called with the newest byte on every pass that saw at least one byte;
                        // the list argument is null unless a frame was found, and then it is a
                        // copy of data, so the callback cannot alter the buffer.
                        if (null != this.m_api_direct_receive_callback)
                        {
                            List<byte> new_tail_data = null;
                            if (true == message_found)
                            {
                                // Wenn neues Frame gefunden wurde, wird Tail übergeben, leere Liste wenn kein Tail
                                new_tail_data = SupportLibrary.List.cList<byte>.CopyList(data);
                            }

                            this.m_api_direct_receive_callback(first_byte.Value, new_tail_data);
                        }
                    }

                    return message_found;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a cTektronixFrame from data and returns the API callback's verdict. It returns
        /// true when no callback is set, false when FromBytes returns null, and null for null input
        /// or before initialisation.
        /// </summary>
        private bool? ReceiveCallback(List<byte> data)
        {
            if (null != data)
            {
                if (this.m_stream_initialized)
                {
                    bool enough_data = true;
                    bool checksum_error = false;

                    //Tektronix Frame aus begin von Liste holen (Destructive)
                    cTektronixFrame frame = MeasurementAPI.Tektronix.cTektronixFrame.FromBytes(data, true, out enough_data, out checksum_error);

                    if (null != frame)
                    {      
                        // (hier wird in der Liste nach der Framesync gesucht und ein Frame gewonnen)

                        MeasurementAPI.Global.Defines.dMeasurementFrameReceive callback = this.m_api_frame_receive_callback;
                        // The delegate was read once into a local, so a concurrent
                        // UninitTransceiver cannot null it between this check and the call.
                        if (null != callback)
                        {
                            return callback(frame);
                        }

                        return true; // Frame wurde bearbeitet
                    }
                    else
                    {
                        return false; // Es gab keinen Nachrichtenerfolg
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Hands data, length and tail_data to CopyList, then cuts data to its first length bytes;
        /// empty data or a non-positive length leaves both lists alone. Always returns true.
        /// </summary>
        private bool SplitList(List<byte> data, List<byte> tail_data, int length)
        {
            if (null != data && null != tail_data)
            {
                if (data.Count > 0 && length > 0)
                {
                    SupportLibrary.List.cList<byte>.CopyList(data, length, tail_data);
                    data.RemoveRange(length, data.Count - length);
                    data.TrimExcess(); // Prevent memory leak
                    tail_data.TrimExcess(); // Prevent memory leak
                }
            }

            return true;
        }
    }
}
