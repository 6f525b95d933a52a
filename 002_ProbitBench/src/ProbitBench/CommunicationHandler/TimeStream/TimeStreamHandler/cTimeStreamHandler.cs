/*
 * Keeps a set of in-memory time streams, each keyed by a stream id, and a set of output file
 * writers, each keyed by a file stream id. Every written element is turned into one text line and
 * sent to each writer that can write, is not paused and does not exclude that element's stream.
 * Reading walks a file from just after its "<XML" tag, one node at a time, through
 * SearchForNextNode. Each node is turned into a time element and added either to a given target
 * stream or to per-id streams that are created when first needed. Index reading starts at the last
 * "<INDEX" near the end of the file and follows the previndex links backwards. Progress goes to a
 * callback that ReadFilestreamBegin sets, and each read clears that callback when it finishes.
 */
using ProbitBench.CommunicationHandler.Global.StreamDefines;
using ProbitConstants.MeasureData;
using ProbitConstants.Tag;
using ProbitConstants.TimeElement;
using SupportLibrary;
using SupportLibrary.AsyncCall;
using SupportLibrary.Delegates;
using SupportLibrary.List;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace ProbitBench.CommunicationHandler.TimeStream.TimeStreamHandler
{
    /// <summary>
    /// TimeStream Handling class
    /// </summary>
    internal class cTimeStreamHandler
    {
        #region Delegates
        /// <summary>
        /// Matches the signature of ReadFilestreamWorker so the worker can run through BeginInvoke
        /// and EndInvoke; the int result is 1 for a finished read, 2 for an aborted one and 0
        /// otherwise.
        /// </summary>
        internal delegate int dReadFilestream(string filename, cTimeStream? read_target_timestream, ulong? file_start_position, ulong? file_end_position);
        #endregion

        #region Member Variables

        /// <summary>
        /// Time streams guarded by locking this list itself; AddStream keeps at most one entry per
        /// stream id, and most loops dereference entries without a null check.
        /// </summary>
        private List<cTimeStream?> m_timestream_list;

        /// <summary>
        /// Separate lock that serializes WriteElement and WriteIndexElement, so text lines from two
        /// concurrent calls never interleave in a file.
        /// </summary>
        private object? m_logger_lock;


        /// <summary>
        /// list of all used file streams
        /// </summary>
        private List<cStreamWriter?> m_filestream_list;

        /// <summary>
        /// Set from another thread by ReadFilestreamAbort and polled once per node by the reading
        /// loops; a read that sees it returns 2 and resets it, and ReadFilestreamBegin also resets
        /// it.
        /// </summary>
        private bool m_abort_reading;

        /// <summary>
        /// min delta to be used for changing
        /// the value in percent
        /// </summary>
        private const double PROGRESS_CHANGE_MIN_DELTA = 0.01;

        /// <summary>
        /// Progress callback; while null, InitProgress and SetProgress report nothing, and every
        /// read sets it back to null when it ends.
        /// </summary>
        private dSetProgress? m_set_progress;

        /// <summary>
        /// Denominator of the progress fraction; zero means progress reporting is inactive.
        /// </summary>
        private long m_progress_max;

        /// <summary>
        /// Last value passed to SetProgress, in the same units as m_progress_max.
        /// </summary>
        private long m_progress_current;

        /// <summary>
        /// Holds a fraction from 0 to 1 (current divided by max), not a value out of 100.
        /// </summary>
        private double m_progress_current_in_percent;

        /// <summary>
        /// Fraction at the last callback; a new callback fires only once the fraction has grown by
        /// at least PROGRESS_CHANGE_MIN_DELTA beyond it.
        /// </summary>
        private double m_last_updated_progress_current_in_percent;

        #endregion

        #region Constructors

        /// <summary>
        /// Standard Constructor
        /// </summary>
        internal cTimeStreamHandler()
        {
            m_timestream_list = new List<cTimeStream?>();
            // A dedicated lock object, so writers can be serialized without holding a list lock
            // for the whole write.
            m_logger_lock = new object();
            m_filestream_list = new List<cStreamWriter?>();
        }

        #endregion

        #region Static Members

        /// <summary>
        /// the to be used max search counter amount,
        /// that is used to setup how often a element search
        /// is done befor the begin of the last element search arraoung
        /// </summary>
        internal static ulong CURRENT_MAX_SEARCH_COUNTER = 65536;

        /// <summary>
        /// the current size of the WINDOW that is used for searching
        /// </summary>
        internal static ulong CURRENT_MIN_SEARCH_WINDOW_SIZE = 32;

        #endregion

        #region Public Methods

        /// <summary>
        /// add stream with stream id
        /// </summary>
        /// <param name="stream_id">to be used stream id</param>
        /// <returns>true, if okay</returns>
        public bool AddStream(int stream_id)
        {
            // The duplicate check and the add run under one lock, so two threads cannot both add
            // the same id.
            lock (m_timestream_list)
            {
                bool found = false;
                foreach (cTimeStream? tm in m_timestream_list)
                {
                    // The loop does not stop at the first match; a match only sets the flag.
                    if (tm!.GetStreamID() == stream_id)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    // The new stream's capacity comes from cStreamDefines for this id, and the
                    // stream gets a reference to this handler.
                    m_timestream_list.Add(new cTimeStream(stream_id, cStreamDefines.GetStreamSize(stream_id), this));
                    return true;
                }
                else
                {
                    // A duplicate id leaves the list unchanged and reports false.
                    return false;
                }
            }
        }

        /// <summary>
        /// get stream 
        /// </summary>
        /// <param name="stream_id">to be used stream id</param>
        public cTimeStream? GetStream(int stream_id)
        {
            // The lookup runs under the list lock, so a concurrent add or remove cannot disturb
            // the foreach.
            lock (m_timestream_list)
            {
                // Returns the first stream with a matching id, or null once the loop has ended.
                foreach (cTimeStream? tm in m_timestream_list)
                {
                    if (tm!.GetStreamID() == stream_id)
                    {
                        return tm;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// remove stream with stream id
        /// </summary>
        /// <param name="stream_id">to be used stream id</param>
        public bool RemoveStream(int stream_id)
        {
            // Search and removal run under the same lock, so the found entry cannot vanish between
            // the two steps.
            lock (m_timestream_list)
            {
                // search timestream
                cTimeStream? found_sc = null;
                foreach (cTimeStream? tm in m_timestream_list)
                {
                    if (tm!.GetStreamID() == stream_id)
                    {
                        found_sc = tm;
                        break;
                    }
                }

                // if stream not found => canncel
                if (found_sc != null)
                {
                    // Only the first match is removed; false means no stream had the id.
                    m_timestream_list.Remove(found_sc);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Get the usage of the current time streams
        /// </summary>
        /// <param name="stream_id">id of stream to count, -1 == all streams</param>
        /// <param name="capacity">current capacity</param>
        /// <returns>returns the current usage length</returns>
        public int GetStreamUsage(int stream_id, ref int capacity)
        {
            // Both totals start at zero, so an empty list or an unknown id gives 0 with capacity
            // 0. Example: two streams with lengths 10 and 5 and capacities 100 and 50, asked with
            // stream_id -1, return 15 with capacity 150.
            capacity = 0;
            int length = 0;
            lock (m_timestream_list)
            {
                foreach (cTimeStream? tm in m_timestream_list)
                {
                    if (tm != null)
                    {
                        if (stream_id < 0 || tm!.GetStreamID() == stream_id)
                        {
                            length += tm!.GetLength();
                            capacity += tm!.GetCapacity();
                        }
                    }
                }
            }
            return length;
        }

        /// <summary>
        /// False when no writer with this id is registered; otherwise the writer's own open state.
        /// </summary>
        public bool IsOpen(int file_stream_id)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                return sw!.IsOpen();
            }
            return false;
        }

        /// <summary>
        /// False for an unknown id; otherwise the writer decides through CanWrite.
        /// </summary>
        public bool IsWritable(int file_stream_id)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                return sw!.CanWrite();
            }
            return false;
        }

        /// <summary>
        /// An unknown id reports false, the same as a writer that is not paused.
        /// </summary>
        public bool IsPaused(int file_stream_id)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                return sw!.IsPaused();
            }
            return false;
        }

        /// <summary>
        /// Get the current size of the filestream,
        /// the ending is important!!
        /// -1 => error
        /// </summary>
        /// <param name="file_stream_id"></param>
        public long GetSize(int file_stream_id)
        {
            // -1 covers both an unknown id and a registered writer whose file is already closed;
            // otherwise the length of the underlying file stream in bytes.
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null && sw!.m_filestream != null)
            {
                return sw!.m_filestream!.BaseStream.Length;
            }
            return -1;
        }

        /// <summary>
        /// Open a file stream
        /// </summary>
        /// <param name="file_stream_id">file stream id to use</param>
        /// <param name="filename">filename to write</param>
        /// <param name="create_new">create a new file or append</param>
        /// <param name="excluded_stream_id">list of stream ids that should be excluded</param>
        public bool OpenFilestream(int file_stream_id, string filename, bool create_new,
                                   List<int>? excluded_stream_id)
        {
            // A second writer with an id that is already registered is refused, and false is
            // returned.
            cStreamWriter? old_sw = GetFileStream(file_stream_id);
            if (old_sw == null)
            {
                // Only a writer whose file opened without an exception gets registered.
                cStreamWriter? sw = CreateFilestream(file_stream_id, filename, create_new,
                                                     excluded_stream_id);
                if (sw != null)
                {
                    lock (m_filestream_list)
                    {
                        m_filestream_list.Add(sw);
                    }
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Create a new filestream
        /// </summary>
        /// <param name="file_stream_id">file stream id to use</param>
        /// <param name="filename">filename to write</param>
        /// <param name="create_new">create a new file or append</param>
        /// <param name="excluded_stream_id">list of stream ids that should be excluded</param>
        public static cStreamWriter? CreateFilestream(int file_stream_id, string filename,
                                                      bool create_new, List<int>? excluded_stream_id)
        {
            // Static, so it builds a writer without registering it; OpenFilestream does the
            // registering.
            cStreamWriter sw = new cStreamWriter(file_stream_id, filename);
            try
            {
                // With create_new set, the file is created or truncated; otherwise text is
                // appended to its end.
                if (create_new)
                {
                    // standard time stream file
                    if (cCommandLine.m_xml_old_file_creation)
                    {
                        // The command-line switch picks File.CreateText, which writes UTF-8, over
                        // a StreamWriter with the application's chosen encoder.
                        sw!.m_filestream = File.CreateText(filename);
                    }
                    else
                    {
                        sw!.m_filestream = new StreamWriter(filename, false, cGlobalApplication.UsedEncoder);
                    }
                }
                else
                {
                    // to end of file
                    if (cCommandLine.m_xml_old_file_creation)
                    {
                        // The append counterpart of the switch above: File.AppendText or a
                        // StreamWriter with append set and the application encoder.
                        sw!.m_filestream = File.AppendText(filename);
                    }
                    else
                    {
                        sw!.m_filestream = new StreamWriter(filename, true, cGlobalApplication.UsedEncoder);
                    }
                }
                // With AutoFlush set, each write is pushed to the file straight away instead of
                // staying in the writer's buffer.
                sw!.m_filestream!.AutoFlush = true;
                if (excluded_stream_id != null)
                {
                    // Excluded stream ids are recorded on the writer, and WriteElement checks them
                    // before each write.
                    foreach (int stream_id in excluded_stream_id)
                    {
                        sw!.ExcludeStream(stream_id);
                    }
                }
                return sw!;
            }
            catch
            {
                // Any failure, such as a missing folder or a locked file, ends here; a half-opened
                // writer is flushed and disposed, and null is returned.
                if (sw!.m_filestream != null)
                {
                    sw!.m_filestream!.Flush();
                    sw!.m_filestream!.Dispose();
                    sw!.m_filestream = null;
                }
            }
            return null;
        }

        /// <summary>
        /// Convenience overload with no rename; the dummy stays null, so the rename branch never
        /// runs.
        /// </summary>
        public bool CloseFilestream(int file_stream_id, ulong? final_index_time)
        {
            string? dummy = null;
            return CloseFilestream(file_stream_id, ref dummy, final_index_time);
        }

        /// <summary>
        /// Returns true when a writer with this id was found, even if the flush or close threw;
        /// false when the id is unknown or the requested rename failed.
        /// </summary>
        public bool CloseFilestream(int file_stream_id, ref string? new_file_name, ulong? final_index_time,
                                    bool finalize = false)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                // The writer is unregistered before it is closed, so GetFileStream lookups made
                // after this point no longer find it.
                lock (m_filestream_list)
                {
                    m_filestream_list!.Remove(sw);
                }
                if (sw!.m_filestream != null)
                {
                    try
                    {
                        // An optional final index element is written directly into the file before
                        // it closes, and the finalize flag is passed through.
                        if (final_index_time != null)
                        {
                            sw!.DirectWriteIndexElement(final_index_time!.Value, finalize);
                        }
                        // The file is checked for null again after the index write before flush,
                        // close and dispose.
                        if (sw!.m_filestream != null)
                        {
                            sw!.m_filestream!.Flush();
                            sw!.m_filestream!.Close();
                            sw!.m_filestream!.Dispose();
                            sw!.m_filestream = null;
                        }
                    }
                    catch { }
                }
                // The file is renamed only when a new name is given; the writer is already closed
                // at this point, so the file is no longer held open by it.
                if (new_file_name != null)
                {
                    // The rename runs on another thread but is waited for, so the file is moved
                    // before this method returns. A failed rename clears the new name in the
                    // parameters, and false is returned.
                    object[] rename_parameters = new object[] { sw!.m_file_name, new_file_name };
                    cAsyncCall.BeginInvoke(new dVoidMethodObjectArray(RenameThread), rename_parameters).WaitOne();
                    // RenameThread marks a failure by setting the target slot of the shared array
                    // to null.
                    if (rename_parameters[1] == null)
                    {
                        return false;
                    }
                    // A NUL character is appended to new_file_name after a successful rename.
                    new_file_name += "\0";
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the move through FileInfo.MoveTo, which throws when the source is missing or the
        /// target already exists; any exception turns into a null target name.
        /// </summary>
        private void RenameThread(object[] parameters)
        {
            try
            {
                string source_name = (string)parameters[0];
                string target_name = (string)parameters[1];
                FileInfo f = new FileInfo(source_name);
                f.MoveTo(target_name);
            }
            catch { parameters[1] = null; }
        }

        /// <summary>
        /// Sets the pause flag that WriteElement and WriteIndexElement check, then flushes what is
        /// pending; a failing flush, including a closed file, is ignored and true is still
        /// returned.
        /// </summary>
        public bool PauseFilestream(int file_stream_id)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                sw.m_is_pause = true;
                try
                {
                    sw.m_filestream!.Flush();
                }
                catch { }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the pause flag so later writes reach this writer again; returns false only for an
        /// unknown id.
        /// </summary>
        public bool ResumeFilestream(int file_stream_id)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                sw.m_is_pause = false;
                try
                {
                    sw.m_filestream!.Flush();
                }
                catch { }
                return true;
            }
            return false;
        }

        /// <summary>
        /// init the progress display
        /// </summary>
        /// <param name="max"></param>
        /// <param name="current"></param>
        private void InitProgress(long max, long current)
        {
            // Everything is reset first, so with no callback or with max at or below zero,
            // progress stays inactive (max is 0) and SetProgress does nothing.
            m_progress_max = 0;
            m_progress_current = 0;
            m_progress_current_in_percent = 0;
            m_last_updated_progress_current_in_percent = 0;
            if (m_set_progress != null && max > 0)
            {
                m_progress_max = max;
                // The first report is forced so the receiver sees the starting value at once.
                SetProgress(current, true);
            }
        }

        /// <summary>
        /// Callbacks are throttled by the change in the fraction. Example: max 1000, last reported
        /// 0.05; current 59 gives 0.059, a gain of 0.009, so there is no callback; current 70 gives
        /// 0.07, so the callback fires and 0.07 is stored. A falling value never fires unless the
        /// call is forced.
        /// </summary>
        private void SetProgress(long current, bool force_callback = false)
        {
            if (m_set_progress != null && m_progress_max > 0)
            {
                m_progress_current = current;
                m_progress_current_in_percent = ((double)m_progress_current) / ((double)(m_progress_max));

                if ((((m_progress_current_in_percent - m_last_updated_progress_current_in_percent) >=
                     PROGRESS_CHANGE_MIN_DELTA)) ||
                    force_callback)
                {
                    m_last_updated_progress_current_in_percent = m_progress_current_in_percent;
                    // The callback receives 0, max, current and 0 in that order, not the fraction.
                    m_set_progress(0, m_progress_max, m_progress_current, 0);
                }
            }
        }

        /// <summary>
        /// Copies the whole file into memory first and parses it from there; if that copy fails, it
        /// reads the file directly instead. The return codes are 1, 2 and 0, as described for
        /// dReadFilestream.
        /// </summary>
        private int ReadFilestreamWorker(string filename, cTimeStream? read_target_timestream,
                                         ulong? file_start_position, ulong? file_end_position)
        {
            // A two-value progress scale, 0 to 1, covers the copy phase, which does not check the
            // abort flag.
            InitProgress(1, 0);

            FileStream? xml_file_stream = null;
            MemoryStream? mbuffer_stream = null;
            try
            {
                // FileMode.Open throws for a missing file; the fallback below then fails as well,
                // and the method returns 0, or 2 if an abort was requested.
                xml_file_stream = new FileStream(filename, FileMode.Open);
                xml_file_stream.Seek(0, SeekOrigin.Begin);
                mbuffer_stream = new MemoryStream();
                xml_file_stream.CopyTo(mbuffer_stream);
                xml_file_stream.Close();
            }
            catch
            {
                mbuffer_stream = null;
                if (xml_file_stream != null)
                {
                    xml_file_stream.Close();
                }
            }
            // The file handle is already closed on both paths; only the reference is dropped here.
            xml_file_stream = null;
            SetProgress(1, true);

            StreamReader? xml_filestream = null;
            try
            {
                // A null buffer means the copy failed, so the file is opened directly.
                if (mbuffer_stream == null)
                {
                    xml_filestream = new StreamReader(filename, cGlobalApplication.UsedEncoder);
                }
                else
                {
                    xml_filestream = new StreamReader(mbuffer_stream, cGlobalApplication.UsedEncoder);
                }
            }
            catch
            {
                xml_filestream = null;
            }
            bool finished_ok = false;
            if (xml_filestream != null)
            {
                // Positions from here on are byte offsets, because ReadFor seeks and reads the
                // base stream, not the reader's decoded text.
                ulong file_max_length = Convert.ToUInt64(xml_filestream.BaseStream.Length);
                ulong file_min_position = 0;

                // The parse phase reports progress as the byte position out of the total length.
                InitProgress(Convert.ToInt64(file_max_length), 0);


                #region Search for <XML> tag begin
                // "<XML" must appear within the first 1024 bytes; if it does not, no stream is
                // cleared and the result is 0.
                if (SearchFor(xml_filestream, 1024, 0, "<XML", false, ref file_min_position))
                {
                    // Moving one byte past the tag's '<' keeps the next node search from starting
                    // on the "<XML" opening itself.
                    file_min_position++;
                    #endregion

                    ulong node_end_pos = 0;
                    cTagNode? found_node = null;
                    bool abort_search = false;
                    if (read_target_timestream != null)
                    {
                        // A given target is emptied; otherwise every registered stream is emptied
                        // but stays registered.
                        read_target_timestream!.Clear();
                    }
                    else
                    {
                        Clear();
                    }
                    // A start position counts only when it lies beyond the header. Example: "<XML"
                    // at byte 40 gives 41; a start of 100 then moves the first search to 100.
                    if (file_start_position == null)
                    {
                        file_start_position = 0;
                    }
                    if (file_start_position > file_min_position)
                    {
                        file_min_position = file_start_position!.Value;
                    }
                    // An end that is missing or past the file is clamped to the last byte; for a
                    // 5000-byte file that is 4999.
                    if (file_end_position == null || file_end_position >= file_max_length)
                    {
                        file_end_position = file_max_length - 1;
                    }
                    // An empty range counts as a finished read, so it returns 1.
                    if (file_min_position > file_end_position)
                    {
                        abort_search = true;
                        finished_ok = true;
                    }
                    // The abort flag is checked once per node, so an abort takes effect at the
                    // next node boundary.
                    while (!abort_search && !m_abort_reading)
                    {
                        SetProgress(Convert.ToInt64(file_min_position), false);
                        // On success, node_end_pos is read_begin_pos plus the number of characters
                        // the parser used up for this node.
                        if (SearchForNextNode(xml_filestream, file_min_position,
                                               ref node_end_pos, ref found_node))
                        {
                            // ENCODING, INFO and INDEX nodes hold no elements; they are skipped
                            // but still move the position forward.
                            if (found_node!.m_tag_name != "ENCODING" &&
                                found_node!.m_tag_name != "INFO" &&
                                found_node!.m_tag_name != "INDEX")
                            {
                                #region Read Ok
                                ulong node_time = 0;
                                // A node without a readable "time" attribute stops the loop;
                                // unless the new position is already past the end, the result is
                                // 0.
                                if (found_node!.GetAttribute<ulong>("time", ref node_time))
                                {
                                    int node_stream_id = 0;
                                    cTimeElement t = default(cTimeElement);
                                    // A node that FromNode cannot convert is skipped without
                                    // stopping the read.
                                    if (cTimeElement.FromNode(found_node, ref t,
                                                               ref node_stream_id, false, false))
                                    {
                                        // With a target stream, nodes of other stream ids are
                                        // ignored and only matching ones are added.
                                        if (read_target_timestream != null)
                                        {
                                            // target is limited
                                            if (read_target_timestream!.GetStreamID() ==
                                                node_stream_id)
                                            {
                                                // The capacity check and the add run under the
                                                // stream's lock, so another user of the stream
                                                // cannot fill it in between.
                                                lock (read_target_timestream)
                                                {
                                                    if (read_target_timestream!.GetLength() <
                                                        read_target_timestream!.GetCapacity())
                                                    {
                                                        read_target_timestream!.AddElement(t, false, null);
                                                    }
                                                    else
                                                    {
                                                        // A full target stops the read; finished_ok stays
                                                        // false unless the range end has also been reached.
                                                        abort_search = true;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // target is free
                                            cTimeStream? stream = GetStream(node_stream_id);
                                            // An id seen for the first time gets a new stream. It
                                            // is looked up again after AddStream because AddStream
                                            // returns false when another thread added the same id
                                            // in the meantime.
                                            if (stream == null)
                                            {
                                                AddStream(node_stream_id);
                                                stream = GetStream(node_stream_id);
                                            }
                                            if (stream != null)
                                            {
                                                lock (stream!)
                                                {
                                                    // A full stream stops the whole read, not just
                                                    // further adds to that id.
                                                    if (stream!.GetLength() <
                                                        stream!.GetCapacity())
                                                    {
                                                        stream.AddElement(t, false, null);
                                                    }
                                                    else
                                                    {
                                                        abort_search = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Stops the read if no stream can be found even
                                                // after the add.
                                                abort_search = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    abort_search = true;
                                }
                                #endregion
                            }
                            // The next search starts one byte after the reported end; a position
                            // past the clamped range end counts as a finished read.
                            file_min_position = node_end_pos + 1;
                            if (file_min_position > file_end_position)
                            {
                                abort_search = true;
                                finished_ok = true;
                            }
                        }
                        else
                        {
                            // When no further node can be parsed, at the end of the file or at the
                            // largest search window, the read counts as finished.
                            abort_search = true;
                            finished_ok = true;
                        }
                    }
                }
                try
                {
                    // A failing close is ignored; the final forced progress below still reports
                    // the full length.
                    xml_filestream!.Close();
                }
                catch { }
                xml_filestream = null;
                SetProgress(Convert.ToInt64(file_max_length), true);
            }
            if (mbuffer_stream != null)
            {
                try
                {
                    // The memory copy is released whether or not parsing happened.
                    mbuffer_stream!.Close();
                }
                catch { }
                mbuffer_stream = null;
            }

            // The callback is dropped so a later read that was not started through
            // ReadFilestreamBegin reports nothing.
            m_set_progress = null;

            // An abort outranks the other outcomes, and the flag is reset so the next read does
            // not stop at once.
            if (m_abort_reading)
            {
                m_abort_reading = false;
                return 2;
            }
            if (finished_ok)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same parse as ReadFilestreamWorker but with no memory copy: it first reads the requested
        /// byte range as lines, then runs the node parse on the file itself.
        /// </summary>
        private int ReadFilestreamWorker2(string filename, cTimeStream? read_target_timestream,
                                          ulong? file_start_position, ulong? file_end_position)
        {
            StreamReader? xml_filestream = null;
            try
            {
                xml_filestream = new StreamReader(filename, cGlobalApplication.UsedEncoder);
            }
            catch
            {
                xml_filestream = null;
            }
            bool finished_ok = false;
            if (xml_filestream != null)
            {
                ulong file_max_length = Convert.ToUInt64(xml_filestream.BaseStream.Length);
                ulong file_min_position = 0;

                // read all lines of the requested range
                long line_read_start = 0;
                if (file_start_position != null)
                {
                    // Null positions mean the whole file; the end is clamped to the file length.
                    line_read_start = (long)file_start_position.Value;
                }
                long line_read_end = xml_filestream.BaseStream.Length;
                if (file_end_position != null &&
                    (long)file_end_position.Value < xml_filestream.BaseStream.Length)
                {
                    line_read_end = (long)file_end_position.Value;
                }
                // The line pass reports progress relative to the range start, on a scale of end
                // minus start.
                InitProgress(line_read_end - line_read_start, 0);
                List<string> read_lines = new List<string>();
                // The base stream is moved directly to the range start before the reader reads its
                // lines.
                xml_filestream.BaseStream.Seek(line_read_start, SeekOrigin.Begin);
                while (!xml_filestream.EndOfStream &&
                       xml_filestream.BaseStream.Position <= line_read_end)
                {
                    string? line = xml_filestream.ReadLine();
                    // Empty lines and null results are not collected.
                    if (!String.IsNullOrEmpty(line))
                    {
                        read_lines.Add(line!);
                    }
                    SetProgress(xml_filestream.BaseStream.Position - line_read_start, false);
                }
                // Forcing the final value makes sure the line pass ends its progress at the full
                // range.
                SetProgress(line_read_end - line_read_start, true);

                // Progress restarts from zero for the parse pass, now scaled to the whole file
                // length.
                InitProgress(Convert.ToInt64(file_max_length), 0);

                #region Search for <XML> tag begin
                // ReadFor seeks the base stream to absolute offsets itself, so the line pass
                // leaves no position that needs restoring.
                if (SearchFor(xml_filestream, 1024, 0, "<XML", false, ref file_min_position))
                {
                    file_min_position++;
                    #endregion

                    ulong node_end_pos = 0;
                    cTagNode? found_node = null;
                    bool abort_search = false;
                    if (read_target_timestream != null)
                    {
                        // As in ReadFilestreamWorker, a target is emptied, or else every
                        // registered stream.
                        read_target_timestream!.Clear();
                    }
                    else
                    {
                        Clear();
                    }
                    // The range is clamped with the same rules as in ReadFilestreamWorker: the
                    // start counts only past the header, and the end is cut to the last byte.
                    if (file_start_position == null)
                    {
                        file_start_position = 0;
                    }
                    if (file_start_position > file_min_position)
                    {
                        file_min_position = file_start_position!.Value;
                    }
                    if (file_end_position == null || file_end_position >= file_max_length)
                    {
                        file_end_position = file_max_length - 1;
                    }
                    // An empty range again ends at once with result 1.
                    if (file_min_position > file_end_position)
                    {
                        abort_search = true;
                        finished_ok = true;
                    }
                    // The abort flag is again polled once per node.
                    while (!abort_search && !m_abort_reading)
                    {
                        SetProgress(Convert.ToInt64(file_min_position), false);
                        if (SearchForNextNode(xml_filestream, file_min_position,
                                               ref node_end_pos, ref found_node))
                        {
                            // Header-type nodes are skipped but still move the position forward.
                            if (found_node!.m_tag_name != "ENCODING" &&
                                found_node!.m_tag_name != "INFO" &&
                                found_node!.m_tag_name != "INDEX")
                            {
                                #region Read Ok
                                ulong node_time = 0;
                                // A missing time attribute stops the loop, as in the first worker.
                                if (found_node!.GetAttribute<ulong>("time", ref node_time))
                                {
                                    int node_stream_id = 0;
                                    cTimeElement t = default(cTimeElement);
                                    if (cTimeElement.FromNode(found_node, ref t,
                                                               ref node_stream_id, false, false))
                                    {
                                        // A target limits the read to its own stream id, and a
                                        // full target stops it.
                                        if (read_target_timestream != null)
                                        {
                                            // target is limited
                                            if (read_target_timestream!.GetStreamID() ==
                                                node_stream_id)
                                            {
                                                lock (read_target_timestream)
                                                {
                                                    if (read_target_timestream!.GetLength() <
                                                        read_target_timestream!.GetCapacity())
                                                    {
                                                        read_target_timestream!.AddElement(t, false, null);
                                                    }
                                                    else
                                                    {
                                                        abort_search = true;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // target is free
                                            cTimeStream? stream = GetStream(node_stream_id);
                                            // Unknown ids get a stream on demand and are then
                                            // looked up again.
                                            if (stream == null)
                                            {
                                                AddStream(node_stream_id);
                                                stream = GetStream(node_stream_id);
                                            }
                                            if (stream != null)
                                            {
                                                lock (stream!)
                                                {
                                                    if (stream!.GetLength() <
                                                        stream!.GetCapacity())
                                                    {
                                                        stream.AddElement(t, false, null);
                                                    }
                                                    else
                                                    {
                                                        abort_search = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                abort_search = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    abort_search = true;
                                }
                                #endregion
                            }
                            // The position moves one byte past the node end; reaching the end of
                            // the range counts as success.
                            file_min_position = node_end_pos + 1;
                            if (file_min_position > file_end_position)
                            {
                                abort_search = true;
                                finished_ok = true;
                            }
                        }
                        else
                        {
                            // No parsable node left counts as a finished read.
                            abort_search = true;
                            finished_ok = true;
                        }
                    }
                }
                try
                {
                    // Close failures are ignored and the final progress is forced to the full file
                    // length.
                    xml_filestream!.Close();
                }
                catch { }
                xml_filestream = null;
                SetProgress(Convert.ToInt64(file_max_length), true);
            }
            // The callback is cleared and the result coded the same way as in
            // ReadFilestreamWorker.
            m_set_progress = null;

            if (m_abort_reading)
            {
                m_abort_reading = false;
                return 2;
            }
            if (finished_ok)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// read a filestream asynchron
        /// </summary>
        public IAsyncResult ReadFilestreamBegin(string filename, dSetProgress set_progress,
                                                ref cTimeStreamHandler.dReadFilestream? read_filestream_delegate,
                                                cTimeStream? read_target_timestream,
                                                ulong? file_start_position, ulong? file_end_position)
        {
            // The callback is stored and the abort flag cleared before the worker starts. Both are
            // fields of the handler, so concurrent reads on one handler would share them.
            m_set_progress = set_progress;
            m_abort_reading = false;
            // The delegate is handed back by ref so the caller can pass it to ReadFilestreamEnd
            // for EndInvoke.
            read_filestream_delegate = ReadFilestreamWorker;
            return read_filestream_delegate!.BeginInvoke(filename, read_target_timestream,
                                                         file_start_position, file_end_position,
                                                         null, null);
        }

        /// <summary>
        /// stops the read of a filestream
        /// </summary>
        public bool ReadFilestreamEnd(System.IAsyncResult? ar, int timeout_in_ms, ref bool finished_ok,
                                      ref bool aborted,
                                      cTimeStreamHandler.dReadFilestream? read_filestream_delegate)
        {

            // Waits at most timeout_in_ms; on timeout or a null result it returns false and leaves
            // both flags untouched, so a caller can poll repeatedly.
            if (ar != null && ar!.AsyncWaitHandle.WaitOne(timeout_in_ms, false))
            {
                if (ar!.IsCompleted)
                {
                    try
                    {
                        // EndInvoke hands back the worker's code and rethrows any exception the
                        // worker raised.
                        int result = read_filestream_delegate!.EndInvoke(ar!);
                        // 1 means finished, 2 means aborted, and any other code clears both flags.
                        if (result == 1)
                        {
                            finished_ok = true;
                            aborted = false;
                        }
                        else if (result == 2)
                        {
                            finished_ok = false;
                            aborted = true;
                        }
                        else
                        {
                            finished_ok = false;
                            aborted = false;
                        }
                    }
                    catch
                    {
                        // An exception from the worker reports neither finished nor aborted.
                        finished_ok = false;
                        aborted = false; ;
                    }
                }
                // True once the worker has completed, whatever its result was.
                return ar!.IsCompleted;
            }
            return false;
        }

        /// <summary>
        /// abort a filestream read
        /// </summary>
        public void ReadFilestreamAbort()
        {
            // Only sets the flag; the reading loops see it at their next node and then return 2.
            m_abort_reading = true;
        }

        /// <summary>
        /// Runs synchronously and uses whatever progress callback is currently set. Example: the
        /// last INDEX at byte 9000 with previndex 4000 is recorded first, then the INDEX at 4000
        /// with previndex -1; after the final reverse the list holds 4000 first, then 9000.
        /// </summary>
        public int ReadIndicesOfFilestream(string filename, ref List<cIndex>? read_index_list)
        {
            StreamReader? xml_filestream = null;
            try
            {
                // The file is opened directly with the application encoder; if opening fails,
                // nothing is read and the result is 0.
                xml_filestream = new StreamReader(filename, cGlobalApplication.UsedEncoder);
            }
            catch
            {
                xml_filestream = null;
            }
            bool finished_ok = false;
            if (xml_filestream != null)
            {
                ulong file_max_length = Convert.ToUInt64(xml_filestream.BaseStream.Length);
                ulong file_min_position = 0;

                // Progress is scaled to the file length while the index chain is walked.
                InitProgress(Convert.ToInt64(file_max_length), 0);

                #region Search for last <INDEX> tag
                // The last "<INDEX" must lie within the final 8192 bytes; if it does not,
                // read_index_list is left as it was and the result is 0.
                if (SearchFor(xml_filestream, 8192, 0, "<INDEX", true, ref file_min_position))
                {
                    #region Follow index chain
                    ulong last_node_begin_pos = 0;
                    cTagNode? found_node = null;
                    bool abort_search = false;
                    // A null list is replaced with a new one, and an existing list is emptied
                    // before filling.
                    if (read_index_list == null)
                    {
                        read_index_list = new List<cIndex>();
                    }
                    read_index_list.Clear();
                    // The walk stops on a negative previndex, on a failed check or when an abort
                    // is requested.
                    while (!abort_search && !m_abort_reading)
                    {
                        // Progress is the distance from the end of the file, so it grows as the
                        // walk moves towards the start.
                        SetProgress(Convert.ToInt64(file_max_length - file_min_position), false);
                        // The node end position lands in last_node_begin_pos; the walk itself
                        // moves on through previndex, not through that value.
                        if (SearchForNextNode(xml_filestream, file_min_position,
                                               ref last_node_begin_pos, ref found_node))
                        {
                            if (found_node!.m_tag_name == "INDEX")
                            {
                                #region Read Ok
                                // Both time and previndex must be present; if either is missing
                                // the walk stops with result 0.
                                ulong node_time = 0;
                                long previndex = 0;
                                bool attribute_ok = true;
                                if (found_node.GetAttribute<ulong>("time", ref node_time) == false)
                                {
                                    attribute_ok = false;
                                }

                                if (found_node.GetAttribute<long>("previndex", ref previndex) == false)
                                {
                                    attribute_ok = false;
                                }

                                if (attribute_ok)
                                {
                                    if (read_index_list != null)
                                    {
                                        // Each entry pairs the index time with the byte position
                                        // where that INDEX node begins.
                                        read_index_list.Add(new cIndex(node_time, file_min_position));
                                    }

                                    // A negative previndex marks the first index of the chain, and
                                    // the walk ends successfully.
                                    if (previndex < 0)
                                    {
                                        abort_search = true;
                                        finished_ok = true;
                                    }
                                    else
                                    {
                                        file_min_position = Convert.ToUInt64(previndex);
                                        // check found node
                                        ulong new_node_begin_pos = 0;
                                        // The back-link is trusted only if "<INDEX" begins exactly
                                        // at the linked byte, checked within 256 bytes from that
                                        // position.
                                        if (SearchFor(xml_filestream, 256, file_min_position,
                                                      "<INDEX",
                                                      false, ref new_node_begin_pos))
                                        {
                                            // wrong index is found
                                            if (new_node_begin_pos != file_min_position)
                                            {
                                                // A link that points to some other spot stops the
                                                // walk, and the result is 0.
                                                abort_search = true;
                                            }
                                        }
                                        else
                                        {
                                            abort_search = true;
                                        }
                                    }
                                }
                                else
                                {
                                    abort_search = true;
                                }
                                #endregion
                            }
                            else
                            {
                                // Reaching a node that is not INDEX ends the walk as a success
                                // with what has been collected.
                                abort_search = true;
                                finished_ok = true;
                            }
                        }
                        else
                        {
                            abort_search = true;
                            finished_ok = true;
                        }
                    }
                    if (read_index_list != null)
                    {
                        // The walk collects entries from the newest backwards, so reversing puts
                        // them in file order.
                        read_index_list.Reverse();
                    }
                    #endregion
                }
                try
                {
                    // Close failures are ignored and final progress is forced, even if the walk
                    // failed.
                    xml_filestream!.Close();
                }
                catch { }
                xml_filestream = null;
                SetProgress(Convert.ToInt64(file_max_length), true);
                #endregion
            }

            m_set_progress = null;

            // An abort takes precedence and resets the flag, as in the read workers.
            if (m_abort_reading)
            {
                m_abort_reading = false;
                return 2;
            }
            if (finished_ok)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns true whenever a writer with this id is registered, even if its file is closed or
        /// the flush throws.
        /// </summary>
        public bool FlushFilestream(int file_stream_id)
        {
            cStreamWriter? sw = GetFileStream(file_stream_id);
            if (sw != null)
            {
                if (sw.m_filestream != null)
                {
                    try
                    {
                        sw.m_filestream!.Flush();
                    }
                    catch { }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the info insert flag 
        /// of all file streams.
        /// </summary>
        public void SetInfoInsertRequestToAllFilestreams()
        {
            // The list is copied under the lock, and the flags are set on the copy's entries
            // outside it.
            List<cStreamWriter?>? filestream_list_copy = null;
            lock (m_filestream_list)
            {
                filestream_list_copy = cList<cStreamWriter>.CopyList(m_filestream_list);
            }
            foreach (var entry in filestream_list_copy)
            {
                if (entry != null)
                {
                    entry.m_info_element_insert = true;
                }
            }
        }

        /// <summary>
        /// Passes clear_time to each stream's own ClearElements under the list lock.
        /// </summary>
        internal void ClearElements(ulong clear_time)
        {
            lock (m_timestream_list)
            {
                foreach (cTimeStream tm in m_timestream_list)
                {
                    tm!.ClearElements(clear_time);
                }
            }
        }

        /// <summary>
        /// clear the time stream list
        /// </summary>
        internal void Clear()
        {
            // Empties every stream but keeps each one registered under its id.
            lock (m_timestream_list)
            {
                foreach (cTimeStream? tm in m_timestream_list)
                {
                    tm!.Clear();
                }
            }
        }

        /// <summary>
        /// get file stream with a speific id
        /// </summary>
        /// <param name="file_stream_id">to be searched file stream id</param>
        /// <returns>the file stream</returns>
        private cStreamWriter? GetFileStream(int file_stream_id)
        {
            // The lookup runs on a snapshot taken under the lock, so the lock is held only for the
            // copy and a writer it returns may be unregistered at the same time.
            List<cStreamWriter?>? filestream_list_copy = null;
            lock (m_filestream_list)
            {
                filestream_list_copy = cList<cStreamWriter>.CopyList(m_filestream_list);
            }
            foreach (var entry in filestream_list_copy)
            {
                if (entry != null && entry.GetFileStreamID() == file_stream_id)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// read text from the current position of the StreamReader
        /// </summary>
        /// <param name="max_read_length">to be read length</param>
        /// <param name="offset">position offset from the begin, only valid if from_end == false</param>
        /// <param name="read_text">string that should be searched</param>
        /// <param name="eof">true, if the and of file is reached</param>
        internal static bool ForwardReadFor(StreamReader sr, ulong max_read_length,
                                    ulong offset, ref string read_text, ref bool eof)
        {
            // Forward reads always start exactly at offset, so the reported start position is
            // thrown away.
            ulong start_read_pos = 0;
            return ReadFor(sr, max_read_length, offset, false, ref read_text,
                           ref start_read_pos, ref eof);
        }

        /// <summary>
        /// read text from the current position of the StreamReader
        /// </summary>
        /// <param name="max_read_length">to be read length</param>
        /// <param name="offset">position offset, from the begin or end,</param>
        /// <param name="read_from_end">if true => read from the end and back to the beginn</param>
        /// <param name="read_text">string that should be searched</param>
        /// <param name="start_read_pos">the real position of the read from begin of file</param>
        /// <param name="eof">true, if the and of file is reached</param>
        internal static bool ReadFor(StreamReader sr, ulong max_read_length,
                             ulong offset, bool read_from_end, ref string read_text,
                             ref ulong start_read_pos, ref bool eof)
        {
            // Works out a byte window and decodes it. Forward: from offset to offset+max-1, cut at
            // the last byte; for a 100-byte file with offset 90 and max 32 that is bytes 90 to 99.
            // Backward: the window ends offset bytes before the last byte. Returns true only if
            // some text was decoded.
            if (sr != null && max_read_length > 0)
            {
                ulong file_max_length = Convert.ToUInt64(sr.BaseStream.Length);
                // An offset at or past the file length returns false without touching read_text.
                if (offset < file_max_length)
                {
                    start_read_pos = 0;
                    ulong end_read_pos = 0;
                    if (read_from_end)
                    {
                        // From the end with offset 0, a 10000-byte file and max 8192: the end is
                        // 9999 and the start 1808, which gives 8192 bytes.
                        end_read_pos = file_max_length - offset - 1;
                        // A window that would begin before byte 0 is cut to start at 0.
                        if (end_read_pos < max_read_length)
                        {
                            start_read_pos = 0;
                        }
                        else
                        {
                            start_read_pos = end_read_pos - max_read_length + 1;
                        }
                    }
                    else
                    {
                        start_read_pos = offset;
                        end_read_pos = start_read_pos + max_read_length - 1;
                        if (end_read_pos >= file_max_length)
                        {
                            end_read_pos = file_max_length - 1;
                        }
                    }
                    int to_read_length = 0;
                    if (end_read_pos >= start_read_pos)
                    {
                        to_read_length = Convert.ToInt32(end_read_pos - start_read_pos + 1);
                    }
                    if (to_read_length > 0)
                    {
                        read_text = "";
                        // Reading goes through the base stream at an absolute position, not
                        // through the reader's buffered text, so each call does not depend on
                        // where earlier reads stopped.
                        sr.BaseStream.Seek(Convert.ToInt64(start_read_pos), SeekOrigin.Begin);
                        try
                        {
                            byte[] bbuffer = new byte[to_read_length];
                            int read_length = sr.BaseStream.Read(bbuffer, 0, to_read_length);
                            if (read_length > 0)
                            {
                                // The raw bytes are decoded with the application encoder, the same
                                // one the writers use.
                                read_text = cGlobalApplication.UsedEncoder.GetString(bbuffer, 0, read_length);
                                // eof is true for a short read or when the window reaches the last
                                // byte of the file.
                                eof = read_length < to_read_length || end_read_pos == file_max_length - 1;
                            }
                            else
                            {
                                eof = true;
                            }
                        }
                        catch
                        {
                            // A read error counts as end of file with no text.
                            read_text = "";
                            eof = true;
                        }
                        if (!String.IsNullOrEmpty(read_text))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// search text from the current position of the StreamReader
        /// </summary>
        /// <param name="max_search_length">to be searched length</param>
        /// <param name="offset">position offset, from the begin or end,</param>
        /// <param name="search_for_text">string that should be searched</param>
        /// <param name="search_from_end">if true => search from the end and back to the beginn</param>
        /// <param name="found_position">position where the search text is exactly found</param>
        internal static bool SearchFor(StreamReader sr, ulong max_search_length, ulong offset,
                                 string search_for_text, bool search_from_end, ref ulong found_position)
        {
            // An empty search text, a failed read or a window shorter than the search text all
            // return false and leave found_position unchanged.
            if (!String.IsNullOrEmpty(search_for_text))
            {
                ulong start_read_pos = 0;
                bool eof = false;
                string read_text = "";
                // read text
                if (ReadFor(sr, max_search_length, offset, search_from_end,
                            ref read_text, ref start_read_pos, ref eof))
                {
                    // search for
                    if (!String.IsNullOrEmpty(read_text) &&
                        search_for_text.Length <= read_text.Length)
                    {
                        // From the end it takes the last occurrence in the window, otherwise the
                        // first.
                        if (search_from_end)
                        {
                            int last_pos = read_text.LastIndexOf(search_for_text);
                            if (last_pos >= 0)
                            {
                                // The character index is added to the window's byte start; the two
                                // agree as long as the text before the match uses one byte per
                                // character. Example: window start 1808 and match index 7000 give
                                // 8808.
                                found_position = start_read_pos + Convert.ToUInt64(last_pos);
                                return true;
                            }
                        }
                        else
                        {
                            int first_pos = read_text.IndexOf(search_for_text);
                            if (first_pos >= 0)
                            {
                                found_position = start_read_pos + Convert.ToUInt64(first_pos);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// search from the read begin pos to the end of a node
        /// </summary>
        internal static bool SearchForNextNode(StreamReader sr, ulong read_begin_pos,
                                               ref ulong node_end_pos, ref cTagNode? result_node)
        {
            // A command-line size replaces the static window size; because the field is static,
            // the change applies to every later search in the process.
            if (cCommandLine.m_xml_node_min_search_size != null &&
            cCommandLine.m_xml_node_min_search_size != CURRENT_MIN_SEARCH_WINDOW_SIZE)
            {
                CURRENT_MIN_SEARCH_WINDOW_SIZE = cCommandLine.m_xml_node_min_search_size!.Value;
            }
            string read_text = "";
            bool eof = false;
            // The window grows by 16 each round: 32, 512, 8192, 131072 and 2097152 characters with
            // the default settings; after the fifth attempt the counter reaches 1048576, which is
            // above 65536, and the search stops.
            ulong search_counter = 1;
            bool max_search = false;
            result_node = null;
            while (result_node == null && !max_search)
            {
                string temp_read_text = "";
                // Each read starts where the text gathered so far ends, and its result is
                // appended, so the parser always sees one continuous span from read_begin_pos.
                if (ForwardReadFor(sr, CURRENT_MIN_SEARCH_WINDOW_SIZE * search_counter,
                                   read_begin_pos + Convert.ToUInt64(read_text.Length),
                                   ref temp_read_text, ref eof))
                {
                    read_text += temp_read_text;
                    int last_length = read_text.Length;
                    // CreateTagNode takes the text by ref; on success the node end is found from
                    // how far the text shrank. Example: 512 characters shrinking to 392 give
                    // read_begin_pos + 120.
                    result_node = cTagNode.CreateTagNode(ref read_text);
                    if (result_node != null)
                    {
                        node_end_pos = read_begin_pos + Convert.ToUInt64(last_length - read_text.Length);
                        return true;
                    }
                }
                search_counter *= 0x10;
                // if end of file => end
                if (eof)
                {
                    // End of file stops the loop after this attempt, even if the window could
                    // still grow.
                    max_search = true;
                }
                // if max search windows is reached
                if (search_counter > CURRENT_MAX_SEARCH_COUNTER)
                {
                    max_search = true;
                }
            }
            // Returns false with result_node null when no node could be parsed.
            return false;
        }

        /// <summary>
        /// Write a element to  all streams
        /// </summary>
        internal bool WriteElement(int stream_id, cTimeElement element)
        {
            bool worked = false;
            // Serializing and writing both run under the logger lock, so each element's line
            // reaches every file in one piece.
            lock (m_logger_lock!)
            {
                // create text
                string writer = element.ToString(stream_id, "", "   ") + "\r\n";
                if (writer != null && writer.Length > 0)
                {

                    worked = true;

                    // write to all streams
                    List<cStreamWriter?>? stream_list_copy = null;
                    lock (m_filestream_list!)
                    {
                        // The writer list is copied under its own lock and writing happens on the
                        // copy, so opening or closing a writer does not wait for slow file writes.
                        stream_list_copy = cList<cStreamWriter>.CopyList(m_filestream_list);
                    }
                    foreach (cStreamWriter? sw in stream_list_copy)
                    {
                        // Writers that are closed, paused or excluding this stream id are skipped;
                        // if none qualify, the result is true.
                        if (sw!.CanWrite() && !sw!.IsPaused() && !sw!.IsStreamExcluded(stream_id))
                        {
                            // A failure on one writer makes the result false but does not stop the
                            // writes to the others.
                            worked &= sw!.WriteXML(writer);
                        }
                    }
                }
            }
            return worked;
        }


        /// <summary>
        /// Like WriteElement but with no stream exclusion: every writable, unpaused writer gets the
        /// index entry.
        /// </summary>
        internal bool WriteIndexElement(ulong time)
        {
            bool worked = false;
            // The same logger lock keeps index lines from splitting element lines.
            lock (m_logger_lock!)
            {
                worked = true;

                // write to all streams
                List<cStreamWriter?>? stream_list_copy = null;
                lock (m_filestream_list!)
                {
                    stream_list_copy = cList<cStreamWriter>.CopyList(m_filestream_list);
                }
                foreach (cStreamWriter? sw in stream_list_copy)
                {
                    if (sw!.CanWrite() && !sw!.IsPaused())
                    {
                        // One failed index write makes the result false while the rest continue.
                        worked &= sw!.WriteIndexXML(time);
                    }
                }
            }
            return worked;
        }


        /// <summary>
        /// Finds one element by tag name near the start or end of a stream and parses it; the
        /// ignore flags are passed on unchanged to FromNode.
        /// </summary>
        internal static bool SearchElementFromStreamReader(StreamReader sr,
                                                           string search_tag, bool search_from_end,
                                                           ref cTimeElement found_element,
                                                           ref int found_stream_id,
                                                           bool ignore_tag = false,
                                                           bool ignore_time_info = false)
        {
            // A null reader or an empty tag returns false without reading.
            if (sr != null && !String.IsNullOrEmpty(search_tag))
            {
                ulong node_begin_pos = 0;
                // search window ranges : 8k, 1M, 16M
                if (SearchFor(sr, 8192, 0, "<" + search_tag, search_from_end, ref node_begin_pos) ||
                    SearchFor(sr, 1024 * 1024, 0, "<" + search_tag, search_from_end, ref node_begin_pos) ||
                    SearchFor(sr, 16 * 1024 * 1024, 0, "<" + search_tag, search_from_end,
                              ref node_begin_pos))
                {
                    // read full node
                    ulong node_end_pos = 0;
                    cTagNode? found_node = null;
                    // The node is parsed starting exactly at the found '<'.
                    if (SearchForNextNode(sr, node_begin_pos, ref node_end_pos, ref found_node))
                    {
                        // The search is a prefix match, so "<" plus the tag can also hit a longer
                        // tag name; this case-insensitive equality check rejects such hits.
                        if (found_node!.m_tag_name.Equals(search_tag,
                                                          StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Only a node that converts to a time element counts as found;
                            // otherwise the result is false.
                            if (cTimeElement.FromNode(found_node, ref found_element,
                                                ref found_stream_id, ignore_tag, ignore_time_info))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }

}
