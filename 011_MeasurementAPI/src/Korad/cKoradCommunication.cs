/*
 * Links one stream to the Korad reply parser in cKoradFrame. InitTransceiver builds a
 * cStreamTransceiver that uses the same stream for reading and writing, and registers
 * ProofReceiveCallback and ReceiveCallback with it. SendData forwards outgoing bytes to that
 * transceiver. ProofReceiveCallback looks for a reply that parses as an ASCII number and drops
 * leading bytes until one does. ReceiveCallback turns a buffer into a cKoradFrame for the API
 * frame callback. Both callbacks return null until m_stream_initialized is set, and
 * UninitTransceiver clears the callbacks and stops the transceiver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Defines = MeasurementAPI.Global.Defines;
using MeasurementAPI.StreamTransceiver;
using SupportLibrary.List;

namespace MeasurementAPI.Korad
{
    class cKoradCommunication : Defines.iMeasurementCommunication
    {
        /// <summary>
        /// Null until InitTransceiver succeeds and again after either uninit method; the send and
        /// flush methods check it before use.
        /// </summary>
        private cStreamTransceiver m_stream_transceiver;
        /// <summary>
        /// Gates both receive callbacks; it is set only after StartTransceive, so calls arriving
        /// earlier return null.
        /// </summary>
        private bool m_stream_initialized;
        private Defines.dMeasurementFrameReceive m_api_frame_receive_callback;
        private Defines.dMeasurementDirectReceive m_api_direct_receive_callback;
        private int m_checksum_error_counter;
        /// <summary>
        /// Incremented once for each leading byte ProofReceiveCallback discards; read by
        /// GetCommunicationCounter and zeroed by ClearCommunicationCounter.
        /// </summary>
        private int m_sync_counter;

        /// <summary>
        /// Any earlier transceiver is stopped first, so calling this twice leaves only one running.
        /// A null stream returns false and leaves the object uninitialized with both callbacks
        /// cleared.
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

                // Set after StartTransceive, so bytes the new transceiver hands over before this
                // point are answered with null by the callbacks.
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
        /// No serial number is read from the device; callers always get null.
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
        /// A null array returns false without touching the transceiver.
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
        /// Returns null for null lists or before initialization, and true when data holds a parsed
        /// reply. It returns false when the buffer is empty or shrinks below five bytes before a
        /// reply parses. Example: "x12.5" plus a carriage return (6 bytes) fails to convert, so 'x'
        /// is dropped and m_sync_counter rises to 1. The remaining 5 bytes trim to "12.5", parse as
        /// 12.5 and give a frame of length 5.
        /// </summary>
        private bool? ProofReceiveCallback(List<byte> data, List<byte> tail_data)
        {
            if ((data != null) && (tail_data != null))
                if (m_stream_initialized)
                {
                    // Captured before the loop because the loop may remove bytes from the front of
                    // data.
                    byte? last_byte = null;
                    if (data.Count > 0)
                        last_byte = data[data.Count - 1];

                    bool valid_data = false;
                    while ((data.Count > 0) && (!valid_data))
                    {
                        bool enough = false;
                        bool checksum_error = false;
                        // remove_data is false, so the parser leaves data as it is; bytes are
                        // removed here by RemoveAt and SplitList.
                        cKoradFrame frame = cKoradFrame.FromBytes(data, false, ref enough, ref checksum_error);
                        if (checksum_error)
                            m_checksum_error_counter++;

                        if (frame != null)
                        {
                            valid_data = true;

                            // The Korad parser sets the frame length to the whole buffer count, so
                            // this split keeps all of data.
                            SplitList(data, tail_data, frame.m_frame_length);
                        }
                        else
                            if (enough)
                            {
                                // Five or more bytes that still do not parse: drop the first byte
                                // and try again from the next one.
                                m_sync_counter++;
                                data.RemoveAt(0);
                            }
                            else
                                break;
                    }

                    // The direct callback fires whenever data was non-empty on entry, even without
                    // a frame; in that case it gets null instead of a list.
                    if ((last_byte != null)&&(this.m_api_direct_receive_callback != null))
                    {
                        List<byte> data_copy = null;
                        if(valid_data)
                            data_copy = cList<byte>.CopyList(data);

                        this.m_api_direct_receive_callback((byte)last_byte, data_copy);
                    }
                    
                    return valid_data;
                }
            return null;
        }

        /// <summary>
        /// Returns null before initialization or on null data, and false when no reply parses.
        /// Otherwise it returns the API callback's result, or true when no callback is set.
        /// </summary>
        private bool? ReceiveCallback(List<byte> data)
        {
            if ((data != null) && (m_stream_initialized))
            {
                bool enough = true;
                bool checksum_error = false;
                cKoradFrame frame = cKoradFrame.FromBytes(data, true, ref enough, ref checksum_error);
                if (frame != null)
                {
                    // Copied to a local so an uninit that clears the field between the null check
                    // and the call cannot leave a null delegate to invoke.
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
        /// Always returns true; with an empty data list or a length of zero or less it changes
        /// nothing.
        /// </summary>
        private bool SplitList(List<byte>data, List<byte> tail_data, int length)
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
