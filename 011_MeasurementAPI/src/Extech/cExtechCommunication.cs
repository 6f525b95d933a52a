using System;
using System.Collections.Generic;
using System.IO;
using MeasurementAPI.StreamTransceiver;
using SupportLibrary.List;
using MeasurementAPI.Global.Defines;

namespace MeasurementAPI.Extech
{
    /// <summary>
    /// Driver for the handheld light meter. It only parses incoming bytes after SendData has armed
    /// it with m_stream_get_value. MeasureStopNotificiation, FlushTransceiver and the init/uninit
    /// calls disarm it again.
    /// </summary>
    class cExtechCommunication : iMeasurementCommunication
    {
        /// <summary>
        /// While this is false, ProofReceiveCallback returns null for every buffer, so data from
        /// the meter is not turned into frames.
        /// </summary>
        private bool m_stream_get_value;
        private cStreamTransceiver m_stream_transceiver;
        private bool m_stream_initialized;

        private dMeasurementFrameReceive m_api_frame_receive_callback;
        private dMeasurementDirectReceive m_api_direct_receive_callback;

        private int m_checksum_error_counter;
        private int m_sync_counter;

        /// <summary>
        /// Initialisierung des I/O Stream
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="api_frame_receive_callback"></param>
        /// <param name="error_callback"></param>
        /// <param name="api_direct_receive_callback"></param>
        /// <returns></returns>
        public bool InitTransceiver(Stream stream, dMeasurementFrameReceive api_frame_receive_callback, cStreamTransceiver.dErrorNotification error_callback, dMeasurementDirectReceive api_direct_receive_callback)
        {
            // Any earlier transceiver is stopped first, and the armed flag is reset before the new
            // one starts.
            UninitTransceiver();
            if (stream != null)
            {
                this.m_api_frame_receive_callback = api_frame_receive_callback;
                this.m_api_direct_receive_callback = api_direct_receive_callback;

                this.m_stream_get_value = false;
                 
                this.m_stream_transceiver = new cStreamTransceiver(stream, stream, this.ReceiveCallback, this.ProofReceiveCallback, error_callback);

                this.m_stream_transceiver.StartTransceive();

                // This flag is set only after StartTransceive; both receive callbacks return null
                // until it is set.
                this.m_stream_initialized = true;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Deintialisierung des I/O Streams
        /// </summary>
        /// <returns></returns>
        public bool UninitTransceiver()
        {
            this.m_stream_get_value = false;
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;
            if (this.m_stream_transceiver != null)
            {
                this.m_stream_transceiver.StopTransceive();
            }
            this.m_stream_transceiver = null;
            this.m_stream_initialized = false;
            return true;
        }

        /// <summary>
        /// Deintialisierung des I/O Streams (bei auftretenden ExceptionsError)
        /// </summary>
        /// <returns></returns>
        public bool ExceptionUninitTransceiver()
        {
            this.m_stream_get_value = false;
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;

            if (this.m_stream_transceiver != null)
            {
                this.m_stream_transceiver.StopTransceive();
            }

            if (this.m_stream_transceiver != null)
            {
                GC.SuppressFinalize(this.m_stream_transceiver);
            }

            this.m_stream_transceiver = null;
            this.m_stream_initialized = false;
            return true;
        }

        /// <summary>
        /// Bei Bedarf werden die Streams geflusht.
        /// </summary>
        /// <returns></returns>
        public bool FlushTransceiver()
        {
            if (this.m_stream_transceiver != null)
            {
                // The flag is cleared together with the flush, so a new SendData is needed before
                // values are parsed again.
                this.m_stream_get_value = false;
                this.m_stream_transceiver.FlushStreams();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Geräteseriennummer von der internen Schnittstelle holen
        /// </summary>
        /// <returns></returns>
        public int? GetSerialNumber()
        {
            return null;
        }

        /// <summary>
        /// Daten zum Slave über den Stream senden.
        /// </summary>
        /// <param name="data">Daten</param>
        /// <returns>Erfolg</returns>
        public bool SendData(List<byte> data)
        {
            // Only arms the receive path; the bytes passed in are not written to the stream. The
            // request still succeeds whenever a transceiver exists.
            if (this.m_stream_transceiver != null)
            {
                this.m_stream_get_value = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Daten zum Slave über den Stream senden.
        /// </summary>
        /// <param name="data">Daten</param>
        /// <returns>Erfolg</returns>
        public bool SendData(byte[] data)
        {
            if (this.m_stream_transceiver != null)
            {
                this.m_stream_get_value = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Signalisiert der Kommunikationslibrary einen benötigten Reset (Sonderfall)
        /// </summary>
        /// <returns></returns>
        public bool MeasureStopNotificiation()
        {
            // Disarms parsing, so readings that arrive after a measurement stops are not decoded.
            this.m_stream_get_value = false;
            return true;
        }

        /// <summary>
        /// Alle Zeit-Counter löschen
        /// </summary>
        public void ClearCommunicationCounter()
        {
            this.m_checksum_error_counter = 0;
            this.m_sync_counter = 0;
        }

        /// <summary>
        /// Alle Zeit-Counter holen
        /// </summary>
        /// <param name="checksum_errors">Holt die aktuelle Anzahl von Prüfsummenfehlern in der Kommunikation</param>
        /// <param name="sync">Holt die aktuelle Anzahl von Resyncs in der Kommunikation</param>
        public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
        {
            sync = this.m_sync_counter;
            checksum_errors = this.m_checksum_error_counter;
        }

        /// <summary>
        /// Nachverarbeiten der empfangenen Daten
        /// </summary>
        /// <param name="data">zu verarbeitende Daten (Ende von Puffer!)</param>
        /// <param name="tail_data">Nicht verarbeitete Daten am Ende des Puffers</param>
        /// <returns>true wenn ein gültiges Telegramm gefunden wurde, bzw. null im Fehlerfall.</returns>
        private bool? ProofReceiveCallback(List<byte> data, List<byte> tail_data)
        {
            //Hier nur bei get Value
            if (data != null && tail_data != null && this.m_stream_initialized && this.m_stream_get_value)
            {
                //  Letztes Byte lesen
                byte? last_byte = null;
                // The last byte is read before any resync removes bytes, so the direct callback
                // sees the newest byte received.
                if (data.Count > 0)
                {
                    last_byte = data[data.Count - 1];
                }

                //  Die Nachricht muss so wie sie ist im Datensatz enthalten sein, sonst muss resynct werden.
                bool valid_telegram = false; 
                while (data.Count > 0 && valid_telegram == false)
                {
                    bool sync_error = false;

                    bool checksum_error = false;
                    // The third argument is FromBytes' enough_data. A false value therefore means
                    // "wait for more bytes", not a sync error.
                    cExtechFrame frame = cExtechFrame.FromBytes(data, false, out sync_error, out checksum_error);
                    if (checksum_error == true)
                    {
                        this.m_checksum_error_counter++;
                    }

                    if (frame != null)
                    {
                        valid_telegram = true;

                        this.SplitList(data, tail_data, frame.m_frame_length);
                    }
                    else
                    {
                        // Fewer than 16 bytes are buffered, so the loop stops and waits instead of
                        // dropping bytes.
                        if (sync_error == false)
                        {
                            break;
                        }
                        //  resync
                        this.m_sync_counter++;
                        // Sixteen or more bytes, but no frame at index 0: drop one byte and try
                        // again. For example, two stray bytes before 0x02 cost two resyncs.
                        data.RemoveAt(0);
                    }
                }

                if (last_byte.HasValue == true && this.m_api_direct_receive_callback != null)
                {
                    List<byte> tail_recv_data = null;
                    // A copy of the remaining frame bytes goes to the direct callback only when a
                    // frame was found; otherwise it gets null.
                    if (valid_telegram == true)
                    {
                        tail_recv_data = cList<byte>.CopyList(data);
                    }

                    this.m_api_direct_receive_callback(last_byte.Value, tail_recv_data);
                }

                return valid_telegram;
            }
            return null;
        }

        /// <summary>
        /// Verarbeitung der erkannten Nachricht.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool? ReceiveCallback(List<byte> data)
        {
            if (data != null && this.m_stream_initialized == true)
            {
                bool sync_error = false;

                bool checksum_error = false;
                // Here the parse removes the 16 recognised bytes from data.
                cExtechFrame frame = cExtechFrame.FromBytes(data, true, out sync_error, out checksum_error);
                if (frame != null)
                {
                    dMeasurementFrameReceive callback = this.m_api_frame_receive_callback;
                    if (callback != null)
                    {
                        return callback(frame);
                    }
                    // With no frame callback registered, a decoded frame still counts as handled.
                    return true; //emulated success
                }
                return false;
            }
            return null; //discard received data
        }

        /// <summary>
        /// Daten aufteilen.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="tail_data"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private bool SplitList(List<byte> data, List<byte> tail_data, int length)
        {
            //  Übergelaufene Daten extrahieren (neue Nachricht am Ende des Puffers)
            if (data != null && tail_data != null)
            {
                if (data.Count > 0 && length > 0)
                {
                    cList<byte>.CopyList(data, length, tail_data);
                    data.RemoveRange(length, data.Count - (int)length);

                    data.TrimExcess();
                    tail_data.TrimExcess();
                }
            }
            return true;
        }
    }
}
