/*
 * Turns the raw byte blocks a cStreamTransceiver delivers into ProBIT frames and passes them to
 * the API through callbacks. InitTransceiver starts a transceiver on one stream and registers two
 * handlers. ProofReceiveCallback looks for a complete frame at the head of a block,
 * resynchronising byte by byte and moving any bytes after the frame into tail_data;
 * ReceiveCallback builds the frame and forwards it. When an aggregation mode is armed,
 * ReceiveCallback joins numbered STORAGE_BLOCK_BUFFER_DATA or STORAGE_BLOCK_DOWNLOAD_DATA packets
 * into one frame and delivers it after the last packet. Checksum and resync counters accumulate
 * until ClearCommunicationCounter.
 */
using ProbitAPI.StreamTransceiver;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.List;
using System;
using System.Collections.Generic;
using System.IO;
using static ProbitAPI.Global.Defines;

namespace ProbitAPI.Communication
{
    // Diese Klasse beinhaltet alle Kommunikations-
    // architrekturbezogenen Funktionen der ProBITAPI.
    // Eine cProbitCommunication-Instanz enthält eine
    // cStreamTransceiver-Instanz.
    // Die Sende- und Empfangsmethoden sind weder von der
    // PhysicalLayer noch von ProbitProtocol bekannt.
    // Alle Funktionen sind für synchrone maschinelle
    // Abarbeitung aufgebaut, einer asynchronen Abarbeitung
    // steht nichts im Wege.
    internal class cProbitCommunication
    {
        /// <summary>
        /// Gap record for the current aggregation: for each detected jump it receives the checksum
        /// error count at that moment, the number of skipped packets, and then each skipped index.
        /// Both aggregation modes share it, and it is cleared when an aggregation completes or
        /// restarts.
        /// </summary>
        private List<uint> aggregated_missing_packet_indices = new List<uint>();
        /// <summary>
        /// Frame handler signature; ReceiveCallback passes the handler's return value back to the
        /// transceiver.
        /// </summary>
        public delegate bool dProbitReceiveFrame(cProbitFrame frame);
        /// <summary>
        /// Set by InitTransceiver after StartTransceive and cleared by both uninit methods; both
        /// receive handlers return null while it is false.
        /// </summary>
        private bool m_stream_initialized;

        private dProbitReceiveFrame m_api_frame_receive_callback;
        private dProbitDirectReceive m_api_direct_receive_callback;
        private cStreamTransceiver m_stream_transceiver;

        /// <summary>
        /// One-shot switch: AggregateBufferDataMode sets it, and ReceiveCallback clears it after
        /// delivering a completed aggregate.
        /// </summary>
        private bool AGGREGATE_BUFFER_DATA;
        /// <summary>
        /// Frame being built from STORAGE_BLOCK_BUFFER_DATA packets; null while no aggregation is
        /// in progress.
        /// </summary>
        private cProbitFrame aggregated_storage_block_buffer_data_frame;
        /// <summary>
        /// One-shot switch: AggregateDownloadDataMode sets it, and ReceiveCallback clears it after
        /// delivering a completed download aggregate.
        /// </summary>
        private bool AGGREGATE_DOWNLOAD_DATA;
        private cProbitFrame aggregated_storage_block_download_data_frame;

        /// <summary>
        /// Incremented in ProofReceiveCallback for each checksum error FromBytes reports; its
        /// current value is also written into the gap record whenever a packet gap is found.
        /// </summary>
        private int m_checksum_error_counter;
        /// <summary>
        /// Counts leading bytes discarded to regain frame synchronisation, one per byte.
        /// </summary>
        private int m_sync_counter;

        /// <summary>
        /// Any earlier transceiver is stopped first, so a second call replaces the old stream. The
        /// same stream serves as both input and output. With a null stream the result is false and
        /// the instance stays uninitialised, its callbacks already cleared by UninitTransceiver.
        /// </summary>
        public bool InitTransceiver(Stream stream, dProbitReceiveFrame api_frame_receive_callback,
            cStreamTransceiver.dErrorNotification error_callback, dProbitDirectReceive api_direct_receive_callback)
        {
            UninitTransceiver();
            if (stream != null)
            {
                m_api_frame_receive_callback = api_frame_receive_callback;
                m_api_direct_receive_callback = api_direct_receive_callback;
                m_stream_transceiver = new cStreamTransceiver(stream, stream,
                    new cStreamTransceiver.dReceiveNotification(ReceiveCallback),
                    new cStreamTransceiver.dProofReceivedData(ProofReceiveCallback),
                    error_callback);
                m_stream_transceiver.StartTransceive();
                m_stream_initialized = true;
                return true;
            }
            return false;
        }

        public bool UninitTransceiver()
        {
            // Callbacks are dropped before the transceiver stops, so data arriving during shutdown
            // is no longer forwarded to the API. Aggregation state and counters are left as they
            // are.
            m_api_frame_receive_callback = null;
            m_api_direct_receive_callback = null;
            if (m_stream_transceiver != null)
            {
                m_stream_transceiver.StopTransceive();
            }
            m_stream_transceiver = null;
            m_stream_initialized = false;
            return true;
        }

        /// <summary>
        /// Same as UninitTransceiver, except that the transceiver's finalizer is suppressed before
        /// the reference is dropped.
        /// </summary>
        public bool ExceptionUninitTransceiver()
        {
            m_api_frame_receive_callback = null;
            m_api_direct_receive_callback = null;
            if (m_stream_transceiver != null)
            {
                m_stream_transceiver.StopTransceive();
            }
            if (m_stream_transceiver != null)
            {
                GC.SuppressFinalize(m_stream_transceiver);
            }
            m_stream_transceiver = null;
            m_stream_initialized = false;
            return true;
        }

        /// <summary>
        /// False when no transceiver exists; otherwise the transceiver flushes its streams and the
        /// result is true.
        /// </summary>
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
        /// False without a transceiver; otherwise returns the transceiver's TransmitData result.
        /// </summary>
        public bool SendData(List<byte> data)
        {
            if (m_stream_transceiver != null)
            {
                return m_stream_transceiver.TransmitData(data);
            }
            return false;
        }

        /// <summary>
        /// A null array gives false; otherwise cList.CreateList turns the bytes into a list before
        /// they are transmitted.
        /// </summary>
        public bool SendData(byte[] data)
        {
            if (data != null)
            {
                List<byte> data_list = cList<byte>.CreateList(data);
                if (m_stream_transceiver != null)
                {
                    return m_stream_transceiver.TransmitData(data_list);
                }
            }
            return false;
        }

        // Vom StreamTransceiver werden die Daten
        // des Streams roh und blockweise angeliefert.
        // Die ProbitAPI muss aus diesen Daten sukzessive
        // ProBIT Rahmen aufbauen.
        // Sind alle Daten eines Empfangsblockes zum
        // Beschreiben eines ProBIT Telegramms erhalten,
        // wird der StreamTransceiver über den ProofReceive-
        // Callback informiert.
        // Zum Aufbau eines Telegramms bzw. zur Generierung
        // eines ProBIT Frames stellt die cProbitFrame-
        // Klasse einige Verarbeitungsfunktionen zur
        // Verfügung.
        // Ist ein gültiger ProBIT-Frame aus den empfangenen
        // Daten hervorgegangen, wird per Callback über den
        // ProBIT-Frame-Receive informiert. Wird dabei
        // Synchronisation gefunden, dann gilt der
        // empfangene Datenblock als verarbeitet, der
        // übrig gebliebene Datenblock wird an den
        // StreamTransceiver zum Neustart der Datenverarbeitung
        // weitergegeben.
        private bool? ProofReceiveCallback(List<byte> data, List<byte> tail_data)
        {
            // Returns true when a complete frame was found at the head of data, false when more
            // bytes are needed or data ran empty during resync, and null when not initialised or
            // when either list is null.
            if (data != null && tail_data != null && m_stream_initialized)
            {
                // Datenblock zur möglichen vorzeitigen Darstellung
                // analysieren.
                byte? last_byte = null;
                // The last byte is captured before any bytes are dropped or split off, so the
                // direct callback always gets the block's original final byte.
                if (data.Count > 0)
                {
                    last_byte = data[data.Count - 1];
                }

                // wird nach dem Einlesen des Blockes noch
                // Synchronisationbedarf bestehen?
                bool valid_frame_found = false;
                bool tcp_checksum_error_occurred = false;
                bool sync_occurred = false;

                // Each pass tries to parse a frame at the head of data. A reported sync reset
                // drops one leading byte and retries; a null frame without a sync reset means the
                // frame is still incomplete, and the loop stops to wait for more bytes. Example:
                // two stray bytes before a valid frame cost two passes and raise m_sync_counter by
                // 2; the third pass finds the frame.
                while (data.Count > 0 && !valid_frame_found)
                {
                    // Datenblock verarbeiten und ProBIT Rahmen
                    // analysieren
                    bool sync_reset = false;
                    bool tcp_checksum_error = false;
                    cProbitFrame frame = cProbitFrame.FromBytes(
                        data, false,
                        ref sync_reset, ref tcp_checksum_error);

                    // Checksum errors are counted whether or not a frame results, and one block
                    // can add several.
                    if (tcp_checksum_error)
                    {
                        m_checksum_error_counter++;
                        tcp_checksum_error_occurred = true;
                    }

                    if (frame != null)
                    {
                        valid_frame_found = true;
                        // data is cut to exactly m_frame_length bytes; the remainder goes into
                        // tail_data.
                        SplitList(data, tail_data, frame.m_frame_length);

                    }

                    else
                    {
                        if (sync_reset)
                        {
                            // Echter false-sync.
                            m_sync_counter++;
                            sync_occurred = true;
                            data.RemoveAt(0);
                        }
                        else
                        {
                            // wird ein länger dauernder Framebildungsprozess
                            // analysiert?
                            break;
                        }
                    }
                }

                // When a direct callback is set, it fires for every non-empty block. Its info list
                // is a copy of the isolated frame bytes when a frame was found. Otherwise it holds
                // two flag bytes, checksum error then sync, when either occurred; for example,
                // {0,1} after a resync only. It is null when the block is simply waiting for more
                // data.
                if (last_byte != null && m_api_direct_receive_callback != null)
                {
                    // Zwischenergebnisse darstellen
                    List<byte> raw_packets_info = null;
                    if (valid_frame_found)
                    {
                        // Zwischenergebnisse der Übertragung -
                        raw_packets_info = SupportLibrary.List.cList<byte>.CopyList(data);
                    }
                    else if (tcp_checksum_error_occurred || sync_occurred)
                    {
                        raw_packets_info = new List<byte>();
                        if (tcp_checksum_error_occurred)
                        {
                            raw_packets_info.Add(1);
                        }
                        else
                        {
                            raw_packets_info.Add(0);
                        }
                        if (sync_occurred)
                        {
                            raw_packets_info.Add(1);
                        }
                        else
                        {
                            raw_packets_info.Add(0);
                        }
                    }
                    m_api_direct_receive_callback(last_byte.Value, raw_packets_info);
                }

                return valid_frame_found;
            }
            return null;
        }

        /// <summary>
        /// Only arms buffer-data aggregation; it stays armed until ReceiveCallback completes one
        /// aggregated frame and clears it.
        /// </summary>
        internal bool AggregateBufferDataMode(bool aggregate_data)
        {
            AGGREGATE_BUFFER_DATA = aggregate_data;

            return true;
        }

        /// <summary>
        /// number_of_blocks is checked only for zero, which is refused with false and leaves the
        /// mode unchanged; any other value arms or disarms download-data aggregation.
        /// </summary>
        internal bool AggregateDownloadDataMode(bool aggregate_data, ushort number_of_blocks)
        {
            if (number_of_blocks == 0)
            {
                return false;
            }
            AGGREGATE_DOWNLOAD_DATA = aggregate_data;
            return true;
        }

        /// <summary>
        /// Builds a frame from a block that ProofReceiveCallback accepted and forwards it. Returns
        /// null before initialisation or for null data, and false when no frame can be built.
        /// Returns true while an aggregation is still collecting packets. Otherwise it returns the
        /// API callback's result, or true when no callback is set.
        /// </summary>
        private bool? ReceiveCallback(List<byte> data)
        {
            if (data != null&& m_stream_initialized)
            {
                // ProBIT Frame aus Übertragung generieren.
                bool sync_reset = true;
                bool tcp_checksum_error = false;

                cProbitFrame api_frame = cProbitFrame.FromBytes(
                data, true,
                ref sync_reset, ref tcp_checksum_error);

                // vom Aufbau des ProBIT Telegramms im Rahmen abhängige Aggregation:
                if (api_frame != null)
                {
                    // STORAGE_BLOCK_BUFFER_DATA Antworten werden zu einer Antwort aggregiert:
                    if (AGGREGATE_BUFFER_DATA &&
                        api_frame.GetAnswerHeader() == cProbitFrame.eProbitAnswerAndUpdate.STORAGE_BLOCK_BUFFER_DATA)
                    {
                        // In buffer-data packets, element 0 is the packet index and element 1 the
                        // packet count, both cUShort; payload starts at element 3.
                        ushort local_packet_index = ((cUShort)api_frame.m_frame_data[0]).m_value;
                        ushort packet_count = ((cUShort)api_frame.m_frame_data[1]).m_value;

                        // Packet 0 always starts a new aggregation. Any still-open aggregate is
                        // first delivered with m_aggregated_frame_has_error set, so the API learns
                        // it was cut short.
                        if (local_packet_index == 0)
                        {
                            // neue Antwort zeichnet sich ab,
                            // falls eine unvollständige Aggregation erkannt wird
                            // wird die bisherige Aggregation als fehlerhaft zurück gegeben.
                            if (aggregated_storage_block_buffer_data_frame != null)
                            {
                                aggregated_storage_block_buffer_data_frame.m_is_aggregated_frame = true;
                                aggregated_storage_block_buffer_data_frame.m_aggregated_frame_has_error = true;

                                if (m_api_frame_receive_callback != null)
                                {
                                    m_api_frame_receive_callback(aggregated_storage_block_buffer_data_frame);
                                }
                                aggregated_storage_block_buffer_data_frame = null;
                                aggregated_missing_packet_indices.Clear();
                            }
                        }

                        // The first packet becomes the aggregate itself: its header and payload
                        // are kept, and later packets are appended to its m_frame_data.
                        if (aggregated_storage_block_buffer_data_frame == null)
                        {
                            aggregated_storage_block_buffer_data_frame = api_frame;
                            aggregated_storage_block_buffer_data_frame.m_is_aggregated_frame = false;
                            aggregated_storage_block_buffer_data_frame.m_aggregated_frame_has_error = false;

                        }
                        else
                        {
                            ushort current_local_packet_index = ((cUShort)aggregated_storage_block_buffer_data_frame.m_frame_data[0]).m_value;
                            ushort current_packet_count_sum = ((cUShort)aggregated_storage_block_buffer_data_frame.m_frame_data[1]).m_value;
                            // A packet index that is not one above the stored index, or a changed
                            // packet count, marks the aggregate as faulty, but the packet's
                            // payload is still appended. Example: if packet 3 arrives after packet
                            // 1, the gap record gets the checksum count, the gap size 1 and the
                            // index 2.
                            if (current_local_packet_index + 1 != local_packet_index
                                || current_packet_count_sum != packet_count)
                            {
                                // fehlerhafte Aggregation zeichnet sich ab / fehlerhafte Aggregation wird gemeldet,
                                // falls eine unvollständige Aggregation erkannt wird
                                aggregated_storage_block_buffer_data_frame.m_aggregated_frame_has_error = true;
                                aggregated_missing_packet_indices.Add((uint)m_checksum_error_counter);
                                aggregated_missing_packet_indices.Add(local_packet_index - (current_local_packet_index + 1u));
                                for (uint i = current_local_packet_index + 1u; i < local_packet_index; i++)
                                {
                                    aggregated_missing_packet_indices.Add(i);
                                }
                            }
                            // Antwortheader aggregieren:
                            aggregated_storage_block_buffer_data_frame.m_frame_data[0] = api_frame.m_frame_data[0];
                            // Storing the newest index and count keeps the next gap check
                            // comparing against the last packet received.
                            aggregated_storage_block_buffer_data_frame.m_frame_data[1] = api_frame.m_frame_data[1];
                            // Datum aggregieren:
                            int add_data_count = api_frame.m_frame_data.Count - 3;
                            // Elements 0 to 2 of every later packet are header and are skipped;
                            // only elements from index 3 on are appended.
                            for (int add_data_index = 0; add_data_index < add_data_count; add_data_index++)
                            {
                                aggregated_storage_block_buffer_data_frame.m_frame_data.Add(api_frame.m_frame_data[add_data_index + 3]);
                            }
                            aggregated_storage_block_buffer_data_frame.m_is_aggregated_frame = true;
                        }

                        // Antwort schreibt sich, wenn local_packet_index in Antwort
                        // und aktueller Paketzähler gleiche Werte aufweisen.
                        if (local_packet_index + 1 == packet_count)
                        {
                            // letztes Paket erreicht:
                            ((cUShort)aggregated_storage_block_buffer_data_frame.m_frame_data[0]).m_value = 0;
                            ((cUShort)aggregated_storage_block_buffer_data_frame.m_frame_data[1]).m_value = 1;

                            // Completion is tested on the current packet's own index and count;
                            // with a count of 4, packet 3 completes the frame, and a count of 1
                            // completes on packet 0. The aggregate's header is rewritten to index
                            // 0 of count 1, and it is validated with this last packet's packet
                            // index.
                            aggregated_storage_block_buffer_data_frame.SetFrameValid(api_frame.m_frame_packet_index);

                            // Until this point every earlier packet returned true to the
                            // transceiver without reaching the API callback.
                            api_frame = aggregated_storage_block_buffer_data_frame;
                            aggregated_storage_block_buffer_data_frame = null;
                            if (aggregated_missing_packet_indices.Count > 0)
                            {
                                aggregated_missing_packet_indices.Clear();
                            }
                            // Buffer aggregation is one-shot and must be re-armed through
                            // AggregateBufferDataMode for the next response. The completed
                            // aggregate falls through to the download check and then to the API
                            // callback below.
                            AGGREGATE_BUFFER_DATA = false;
                        }
                        else
                        {
                            // die folgenden Antworten müssen noch generiert werden; Frame noch nicht vollständig;
                            return true;
                        }
                    }

                    // Download-data packets carry a cULong index and count in elements 0 and 1 and
                    // payload from element 2; otherwise the flow matches the buffer-data
                    // aggregation above.
                    if (AGGREGATE_DOWNLOAD_DATA &&
                        api_frame.GetAnswerHeader() == cProbitFrame.eProbitAnswerAndUpdate.STORAGE_BLOCK_DOWNLOAD_DATA)
                    {
                        uint local_packet_index = ((cULong)api_frame.m_frame_data[0]).m_value;
                        uint block_packet_count = ((cULong)api_frame.m_frame_data[1]).m_value;

                        if (local_packet_index == 0)
                        {
                            // neue Antwort zeichnet sich ab,
                            // falls eine unvollständige Aggregation erkannt wird
                            // wird die bisherige Aggregation als fehlerhaft zurück gegeben.
                            if (aggregated_storage_block_download_data_frame != null)
                            {
                                // Restarting on packet 0 clears the gap record, then delivers the
                                // cut-short aggregate with its error flag set.
                                aggregated_missing_packet_indices.Clear();
                                aggregated_storage_block_download_data_frame.m_is_aggregated_frame = true;
                                aggregated_storage_block_download_data_frame.m_aggregated_frame_has_error = true;

                                if (m_api_frame_receive_callback != null)
                                {
                                    m_api_frame_receive_callback(aggregated_storage_block_download_data_frame);
                                }
                                aggregated_storage_block_download_data_frame = null;
                            }
                        }

                        if (aggregated_storage_block_download_data_frame == null)
                        {
                            aggregated_storage_block_download_data_frame = api_frame;
                            aggregated_storage_block_download_data_frame.m_is_aggregated_frame = false;
                            aggregated_storage_block_download_data_frame.m_aggregated_frame_has_error = false;

                        }
                        else
                        {
                            uint current_local_packet_index = ((cULong)aggregated_storage_block_download_data_frame.m_frame_data[0]).m_value;
                            uint current_block_packet_count = ((cULong)aggregated_storage_block_download_data_frame.m_frame_data[1]).m_value;
                            
                            // Same gap rule as for buffer data: index 5 after a stored index of 2
                            // records the checksum count, the gap size 2 and the indices 3 and 4.
                            if (current_local_packet_index + 1 != local_packet_index
                                || current_block_packet_count != block_packet_count)
                            {
                                // fehlerhafte Aggregation zeichnet sich ab / fehlerhafte Aggregation wird gemeldet,
                                // falls eine unvollständige Aggregation erkannt wird
                                aggregated_storage_block_download_data_frame.m_aggregated_frame_has_error = true;
                                aggregated_missing_packet_indices.Add((uint)m_checksum_error_counter);
                                aggregated_missing_packet_indices.Add(local_packet_index - (current_local_packet_index + 1u));
                                for (uint i = current_local_packet_index + 1; i < local_packet_index; i++)
                                {
                                    aggregated_missing_packet_indices.Add(i);
                                }
                            }
                            // Antwortheader aggregieren:
                            aggregated_storage_block_download_data_frame.m_frame_data[0] = api_frame.m_frame_data[0];
                            aggregated_storage_block_download_data_frame.m_frame_data[1] = api_frame.m_frame_data[1];
                            // Datum aggregieren:
                            int add_data_count = api_frame.m_frame_data.Count - 2;
                            // Only elements 0 and 1 are header here, so every element from index 2
                            // on is appended.
                            for (int add_data_index = 0; add_data_index < add_data_count; add_data_index++)
                            {
                                aggregated_storage_block_download_data_frame.m_frame_data.Add(api_frame.m_frame_data[add_data_index + 2]);
                            }
                            aggregated_storage_block_download_data_frame.m_is_aggregated_frame = true;
                        }

                        // Antwort schreibt sich, wenn local_packet_index in Antwort
                        // und aktueller Paketzähler gleiche Werte aufweisen.
                        if (local_packet_index + 1 == block_packet_count)
                        {
                            // Completion resets the header to index 0 of count 1, validates the
                            // aggregate with the last packet's packet index and disarms download
                            // mode.
                            if (aggregated_missing_packet_indices.Count > 0)
                            {
                                aggregated_missing_packet_indices.Clear();
                            }
                            // letztes Paket erreicht:

                            ((cULong)aggregated_storage_block_download_data_frame.m_frame_data[0]).m_value = 0;
                            ((cULong)aggregated_storage_block_download_data_frame.m_frame_data[1]).m_value = 1;

                            aggregated_storage_block_download_data_frame.SetFrameValid(api_frame.m_frame_packet_index);
                            api_frame = aggregated_storage_block_download_data_frame;
                            aggregated_storage_block_download_data_frame = null;
                            AGGREGATE_DOWNLOAD_DATA = false;
                        }
                        else
                        {
                            // die folgenden Antworten müssen noch generiert werden; Frame noch nicht vollständig;
                            return true;
                        }
                    }

                    // Callback an die ProbitAPI
                    if (m_api_frame_receive_callback != null)
                    {
                        // The API callback's result becomes the transceiver's result; without a
                        // callback the frame is dropped and true is returned.
                        return m_api_frame_receive_callback(api_frame);
                    }

                    return true;
                }

                return false;
            }
            return null;
        }

        // zerlegt die Liste data in zwei inhaltliche getrennte Listen, ein
        // non destructive Operation
        private bool SplitList(List<byte> data, List<byte> tail_data, int length)
        {
            // Does nothing for null lists, empty data or a non-positive length, and returns true
            // in every case. Otherwise cList.CopyList receives data, length and tail_data before
            // RemoveRange discards everything past length; 30 bytes split at 12, for example,
            // leave 12 in data.
            if (data != null && tail_data != null && data.Count > 0 && length > 0)
            {
                cList<byte>.CopyList(data, length, tail_data);
                data.RemoveRange(length, data.Count - length);

                // trimme die Caches
                data.TrimExcess();
                tail_data.TrimExcess();
            }
            return true;
        }

        /// <summary>
        /// Resets both counters that GetCommunicationCounter reads; aggregation state is not
        /// touched.
        /// </summary>
        public void ClearCommunicationCounter()
        {
            m_checksum_error_counter = 0;
            m_sync_counter = 0;
        }

        /// <summary>
        /// Copies the counters out through ref parameters, checksum errors first and sync drops
        /// second.
        /// </summary>
        public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
        {
            sync = m_sync_counter;
            checksum_errors = m_checksum_error_counter;
        }
    }
}
