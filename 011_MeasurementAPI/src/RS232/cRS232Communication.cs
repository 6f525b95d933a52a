/*
 * Links one stream to the byte-wise parser in cRS232Frame, which accepts any single byte as a
 * complete frame. InitTransceiver builds a cStreamTransceiver that uses the same stream for
 * reading and writing and registers ProofReceiveCallback and ReceiveCallback with it. SendData
 * forwards outgoing bytes to that transceiver. ProofReceiveCallback keeps the first buffered byte
 * as the frame and splits the rest into tail_data. ReceiveCallback wraps a byte in a cRS232Frame
 * for the API frame callback. Both callbacks return null until m_stream_initialized is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Defines = MeasurementAPI.Global.Defines;
using MeasurementAPI.StreamTransceiver;
using SupportLibrary.List;

namespace MeasurementAPI.RS232
{
    class cRS232Communication : Defines.iMeasurementCommunication
    {
        /// <summary>
        /// Null until InitTransceiver succeeds and again after either uninit method; the send and
        /// flush methods check it before use.
        /// </summary>
        private cStreamTransceiver m_stream_transceiver;
        /// <summary>
        /// Set only after StartTransceive, so callbacks arriving before that return null.
        /// </summary>
        private bool m_stream_initialized;
        private Defines.dMeasurementFrameReceive m_api_frame_receive_callback;
        private Defines.dMeasurementDirectReceive m_api_direct_receive_callback;
        private int m_checksum_error_counter;
        private int m_sync_counter;

        /// <summary>
        /// Stops any earlier transceiver first, so repeated calls leave one running. A null stream
        /// returns false with both callbacks already cleared.
        /// </summary>
        public bool InitTransceiver(Stream stream, Defines.dMeasurementFrameReceive api_frame_receive_callback, cStreamTransceiver.dErrorNotification error_callback, Defines.dMeasurementDirectReceive api_direct_receive_callback)
        {
            //aktuellen Transceiver deaktivieren
            UninitTransceiver();

            if (stream != null) //Prüfung auf zulässigen Stream
            {
                //Initialisierung

                //Funktionszeiger der Kommunikationsobjekte der API abspeichern
                this.m_api_frame_receive_callback = api_frame_receive_callback;
                this.m_api_direct_receive_callback = api_direct_receive_callback;

                //StreamTransceiver neu anlegen
                m_stream_transceiver = new cStreamTransceiver(stream, stream, this.ReceiveCallback, this.ProofReceiveCallback, error_callback);

                //Thread starten
                m_stream_transceiver.StartTransceive();

                m_stream_initialized = true;
                return true;
            }

            return false;
        }

        public bool UninitTransceiver()
        {
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;

            if (m_stream_transceiver != null)
                m_stream_transceiver.StopTransceive();

            m_stream_transceiver = null;

            m_stream_initialized = false;

            return true;
        }

        /// <summary>
        /// Same teardown as UninitTransceiver, plus GC.SuppressFinalize so the stopped
        /// transceiver's finalizer does not run.
        /// </summary>
        public bool ExceptionUninitTransceiver()
        {
            this.m_api_frame_receive_callback = null;
            this.m_api_direct_receive_callback = null;

            if (m_stream_transceiver != null)
                m_stream_transceiver.StopTransceive();

            if (m_stream_transceiver != null)
                GC.SuppressFinalize(m_stream_transceiver);
            m_stream_transceiver = null;

            m_stream_initialized = false;

            return true;
        }

        public bool FlushTransceiver()
        {
            if (m_stream_transceiver != null)
            {
                m_stream_transceiver.FlushStreams();
                return true;
            }
            return false;
        }

        /// <summary>
        /// No serial number is available for this link; callers always get null.
        /// </summary>
        public int? GetSerialNumber()
        {
            return null;
        }

        public bool SendData(List<byte> data)
        {
            if (m_stream_transceiver != null)
                return m_stream_transceiver.TransmitData(data);
            return false;
        }

        /// <summary>
        /// A null array returns false before the transceiver is checked.
        /// </summary>
        public bool SendData(byte[] data)
        {
            if (data != null)
            {
                List<byte> list_data = cList<byte>.CreateList(data);

                if (m_stream_transceiver != null)
                    return m_stream_transceiver.TransmitData(list_data);
            }
            return false;
        }

        public bool MeasureStopNotificiation()
        {
            return true;
        }

        public void ClearCommunicationCounter()
        {
            m_checksum_error_counter = 0;
            m_sync_counter = 0;
        }
        public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
        {
            sync = m_sync_counter;
            checksum_errors = m_checksum_error_counter;
        }


        /// <summary>
        /// Returns null for null lists or before initialization, false for an empty buffer, and
        /// true otherwise. Example: with "ABC" buffered, the parser needs one byte, so the frame
        /// length is 1. data is cut to 'A', while last_byte is 'C', captured before the cut.
        /// </summary>
        private bool? ProofReceiveCallback(List<byte> data, List<byte> tail_data)
        {
            if ((data != null) && (tail_data != null))
                if (m_stream_initialized)
                {
                    // Read before the loop because SplitList shortens data.
                    byte? last_byte = null;
                    if (data.Count > 0)
                        last_byte = data[data.Count - 1];

                    bool valid_data = false;
                    while ((data.Count > 0) && (!valid_data))
                    {
                        bool enough = false;
                        bool checksum_error = false;
                        // remove_data is false, so the parser only copies the first byte;
                        // SplitList does the cutting.
                        cRS232Frame frame = cRS232Frame.FromBytes(data, false, ref enough, ref checksum_error);
                        if (checksum_error)
                            m_checksum_error_counter++;

                        if (frame != null)
                        {
                            valid_data = true;

                            SplitList(data, tail_data, frame.m_frame_length);
                        }
                        else
                            if (enough)
                            {
                                m_sync_counter++;
                                data.RemoveAt(0);
                            }
                            else
                                break;
                    }

                    // Only a buffer that was non-empty on entry triggers the direct callback, with
                    // the remaining frame bytes as data_copy.
                    if ((last_byte != null) && (this.m_api_direct_receive_callback != null))
                    {
                        List<byte> data_copy = null;
                        if (valid_data)
                            data_copy = cList<byte>.CopyList(data);

                        this.m_api_direct_receive_callback((byte)last_byte, data_copy);
                    }

                    return valid_data;
                }
            return null;
        }

        /// <summary>
        /// remove_data is true here, so the parser removes the one byte it wraps. Returns null
        /// before initialization, false on an empty list, and otherwise the API callback's result,
        /// or true without a callback.
        /// </summary>
        private bool? ReceiveCallback(List<byte> data)
        {
            if ((data != null) && (m_stream_initialized))
            {
                bool enough = false;
                bool checksum_error = false;
                cRS232Frame frame = cRS232Frame.FromBytes(data, true, ref enough, ref checksum_error);
                if (frame != null)
                {
                    // Copied to a local so a concurrent uninit cannot null the field between the
                    // check and the call.
                    Defines.dMeasurementFrameReceive callback = this.m_api_frame_receive_callback;
                    if (callback != null)
                        return callback(frame);

                    return true;
                }
                else
                    return false;
            }

            return null;
        }

        /// <summary>
        /// Always returns true; an empty data list or a length of zero or less leaves both lists
        /// unchanged.
        /// </summary>
        private bool SplitList(List<byte> data, List<byte> tail_data, int length)
        {
            if ((data != null) && (tail_data != null))
                if ((data.Count > 0) && (length > 0))
                {
                    // CopyList fills tail_data before RemoveRange cuts data down to its first
                    // length bytes.
                    cList<byte>.CopyList(data, length, tail_data);
                    data.RemoveRange(length, data.Count - length);

                    data.TrimExcess();
                    tail_data.TrimExcess();
                }

            return true;
        }
    }
}
