using System;
using System.Collections.Generic;
using System.IO;
using MeasurementAPI.StreamTransceiver;
using SupportLibrary.List;
using MeasurementAPI.Global.Defines;

namespace MeasurementAPI.BGLIB
{
    /// <summary>
    /// Driver for BGLIB devices. It finds complete frames in the received byte stream, drops
    /// leading bytes to resynchronise after noise, and counts checksum errors and resyncs for
    /// GetCommunicationCounter.
    /// </summary>
    class cBGLIBCommunication : iMeasurementCommunication
    {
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
            // Any earlier transceiver is stopped first, so calling this again never leaves two
            // transceivers reading the same stream.
            UninitTransceiver();
            if (stream != null)
            {
                // The callbacks are stored before the transceiver starts, so the first bytes
                // received already find them set.
                this.m_api_frame_receive_callback = api_frame_receive_callback;
                this.m_api_direct_receive_callback = api_direct_receive_callback;

                this.m_stream_transceiver = new cStreamTransceiver(stream, stream, this.ReceiveCallback, this.ProofReceiveCallback, error_callback);

                this.m_stream_transceiver.StartTransceive();

                // This flag is set only after StartTransceive. Until then both receive callbacks
                // return null, and bytes that arrive in that gap are treated as discarded.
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
            // The callbacks are cleared before the transceiver stops, so data still in flight is
            // not passed on to the caller.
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
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;

            if (this.m_stream_transceiver != null)
            {
                this.m_stream_transceiver.StopTransceive();
            }

            if (this.m_stream_transceiver != null)
            {
                // Skips the transceiver's finalizer, because this path runs after an exception and
                // the transceiver has already been stopped here.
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
            if (this.m_stream_transceiver != null)
            {
                return this.m_stream_transceiver.TransmitData(data);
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
            if (data != null)
            {
                List<byte> list = cList<byte>.CreateList(data);
                if (this.m_stream_transceiver != null)
                {
                    return this.m_stream_transceiver.TransmitData(list);
                }
            }

            return false;
        }

        public bool MeasureStopNotificiation()
        {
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
        public void GetCommunicationCounter(ref int checksum_errors,  ref int sync)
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
            if (data != null && tail_data != null && this.m_stream_initialized)
            {
                //  Letztes Bytes lesen
                byte? last_byte = null;
                // The last byte is read before the resync loop removes anything, so the direct
                // callback always gets the newest byte received. An empty buffer gives no byte and
                // no direct callback.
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
                    // The frame is parsed without removing bytes; the bytes are split below only
                    // if a frame is found.
                    cBGLIBFrame frame = cBGLIBFrame.FromBytes(data, false, out sync_error, out checksum_error);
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
                        // No frame and no sync error means the data is incomplete, so the loop
                        // stops and waits for more bytes instead of dropping any.
                        if (sync_error == false)
                        {
                            break;
                        }
                        //  resync
                        this.m_sync_counter++;
                        // Drops one leading byte and tries again. For example, three noise bytes
                        // before a frame cost three passes and add 3 to the resync counter.
                        data.RemoveAt(0);
                    }
                }

                if (last_byte.HasValue == true && this.m_api_direct_receive_callback != null)
                {
                    List<byte> tail_recv_data = null;
                    // tail_recv_data is a copy of the data only when a frame was found; otherwise
                    // the direct callback gets null.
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
            if(data != null && this.m_stream_initialized == true)
            {
                bool sync_error = false;

                bool checksum_error = false;
                // Here the parse removes the recognised bytes from data, unlike the parse in
                // ProofReceiveCallback.
                cBGLIBFrame frame = cBGLIBFrame.FromBytes(data, true, out sync_error, out checksum_error);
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
