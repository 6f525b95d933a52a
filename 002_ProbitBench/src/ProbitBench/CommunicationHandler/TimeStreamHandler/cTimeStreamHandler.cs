/*
 * Holds the in-memory time streams of one session and the XML log files they are written to, and
 * reads such files back. Time streams live in m_timestream_list, keyed by stream id; XML file
 * writers live in m_filestream_list, keyed by file stream id. Both lists are locked when members
 * are added or removed, and file lookups and writes work on a copy taken under the lock.
 * WriteElement and WriteIndexElement send formatted text to every active file under m_logger_lock.
 * Reading runs ReadFilestreamWorker on a delegate thread that ReadFilestreamBegin starts and
 * ReadFilestreamEnd collects, with an abort flag and throttled progress callbacks;
 * ReadIndicesOfFilestream walks the INDEX chain backwards from the end of the file.
 */
using ProbitBench.CommunicationHandler.StreamDefines;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitConstants.Tag;
using ProbitConstants.TimeElement;
using System;
using System.Collections.Generic;
using System.IO;

namespace ProbitBench.CommunicationHandler.TimeStreamHandler
{
    internal class cTimeStreamHandler
    {
        /// <summary>
        /// Stream ids of the time-stream sources, taken from the cStreamDefines constants.
        /// </summary>
        internal enum eTimestreamSources
        {
            KD_TIMINGS = cStreamDefines.TIMING,
            BITSCOPE_TIME_EVENTS = cStreamDefines.TIME_EVENT,
        }

        private List<cTimeStream> m_timestream_list;

        /// <summary>
        /// Serialises WriteElement and WriteIndexElement, so text from different threads is not
        /// interleaved within a file.
        /// </summary>
        private object m_logger_lock;
        private List<cXMLFilestream> m_filestream_list;

        internal cTimeStreamHandler()
        {
            m_timestream_list = new List<cTimeStream>();
            m_logger_lock = new object();
            m_filestream_list = new List<cXMLFilestream>();
        }

        /// <summary>
        /// Returns false and changes nothing when a stream with this id already exists; a new
        /// stream gets the capacity that cStreamDefines assigns to the id.
        /// </summary>
        public bool AddStream(int stream_id)
        {
            lock (m_timestream_list)
            {
                Boolean found = false;
                foreach (cTimeStream ts in m_timestream_list)
                {
                    if (ts.GetStreamID() == stream_id)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    m_timestream_list.Add(new cTimeStream(stream_id, cStreamDefines.GetStreamSize(stream_id), this));
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Iterates under the list lock, so a concurrent AddStream or RemoveStream cannot make
        /// the enumeration throw.
        /// </summary>
        public cTimeStream GetStream(int stream_id)
        {
            lock (m_timestream_list)
            {
                foreach (cTimeStream ts in m_timestream_list)
                {
                    if (ts.GetStreamID() == stream_id)
                    {
                        return ts;
                    }
                }
            }
            // Gives null when no stream has the id; the file reader then creates the stream with
            // AddStream.
            return null;
        }

        /// <summary>
        /// Removes the first stream with the id; returns false when none matches.
        /// </summary>
        public bool RemoveStream(int stream_id)
        {
            lock (m_timestream_list)
            {
                cTimeStream rem_ts = null;
                foreach (cTimeStream ts in m_timestream_list)
                {
                    if (ts.GetStreamID() == stream_id)
                    {
                        rem_ts = ts;
                        break;
                    }
                }
                if (rem_ts != null)
                {
                    m_timestream_list.Remove(rem_ts);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Sums length and capacity over the matching streams, where a negative stream_id matches
        /// all of them. Example: streams holding 10 of 100 and 5 of 50 give 15, with capacity 150,
        /// for id -1. An unknown id gives 0 and capacity 0.
        /// </summary>
        public int GetStreamUsage(int stream_id, ref int capacity)
        {
            capacity = 0;
            int ret = 0;
            lock (m_timestream_list)
            {
                foreach (cTimeStream ts in m_timestream_list)
                {
                    if (ts != null)
                    {
                        if (stream_id < 0 || ts.GetStreamID() == stream_id)
                        {
                            ret += ts.GetLength();
                            capacity += ts.GetCapacity();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// This and the two state queries below return false when no file stream has this id.
        /// </summary>
        public bool IsOpen(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            return fs != null && fs.IsOpen();
        }

        public bool IsWritable(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            return fs != null && fs.CanWrite();
        }

        public bool IsPaused(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            return fs != null && fs.IsPaused();
        }

        /// <summary>
        /// Current file length in bytes, or -1 when the id is unknown or its writer has already
        /// been released.
        /// </summary>
        public long GetSize(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            if (fs != null && fs.m_filestream != null)
            {
                return fs.m_filestream.BaseStream.Length;
            }
            return -1;
        }

        /// <summary>
        /// An id that is already in use keeps its existing file and returns false, as does a file
        /// that cannot be opened; only a stream that was created successfully is registered.
        /// </summary>
        public bool OpenFilestream(int file_stream_id, string filename, bool create_new, List<int> excluded_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            if (fs == null)
            {
                fs = CreateFilestream(file_stream_id, filename, create_new, excluded_stream_id);
                if (fs != null)
                {
                    lock (m_filestream_list)
                    {
                        m_filestream_list.Add(fs);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a file stream without registering it: create_new truncates or creates the file,
        /// otherwise text is appended. The old creation path uses File.CreateText or
        /// File.AppendText, which write UTF-8; the other path writes with the global application
        /// encoder. On any failure the writer, if one was made, is disposed and null is returned.
        /// </summary>
        public static cXMLFilestream CreateFilestream(int file_stream_id, string filename, bool create_new, List<int> excluded_stream_id)
        {
            cXMLFilestream fs = new cXMLFilestream(file_stream_id, filename);

            try
            {
                if (create_new)
                {
                    if (cCommandLine.m_xml_old_file_creation)
                        fs.m_filestream = File.CreateText(filename);
                    else
                        fs.m_filestream = new StreamWriter(filename, false, cGlobalApplication.UsedEncoder);
                }
                else
                {
                    if (cCommandLine.m_xml_old_file_creation)
                        fs.m_filestream = File.AppendText(filename);
                    else
                        fs.m_filestream = new StreamWriter(filename, true, cGlobalApplication.UsedEncoder);
                }
                // AutoFlush passes each write to the file at once, so the file holds everything
                // written so far while logging goes on.
                fs.m_filestream.AutoFlush = true;

                if (excluded_stream_id != null)
                {
                    foreach (int stream_id in excluded_stream_id)
                    {
                        fs.ExcludeStream(stream_id);
                    }
                }

                return fs;
            }
            catch
            {
                if (fs.m_filestream != null)
                {
                    fs.m_filestream.Flush();
                    fs.m_filestream.Dispose();
                    fs.m_filestream = null;
                }
            }

            return null;
        }

        public bool CloseFilestream(int file_stream_id, ulong? final_index_time)
        {
            string dummy = null;
            return CloseFilestream(file_stream_id, ref dummy, final_index_time);
        }

        /// <summary>
        /// Returns false only when the id is unknown or a requested rename fails; errors while
        /// writing the final index or closing the file are swallowed.
        /// </summary>
        public bool CloseFilestream(int file_stream_id, ref string new_file_name, ulong? final_index_time, bool finalize = false)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            if (fs != null)
            {
                lock (m_filestream_list)
                {
                    // The stream is removed from the list first, so later lookups by id, including
                    // those made by WriteElement, no longer find it.
                    m_filestream_list.Remove(fs);
                }
                if (fs.m_filestream != null)
                {
                    try
                    {
                        if (final_index_time.HasValue)
                        {
                            // A final index node records final_index_time before the file is
                            // closed; finalize is passed on to DirectWriteIndexElement unchanged.
                            fs.DirectWriteIndexElement(final_index_time.Value, finalize);
                        }
                        if (fs.m_filestream != null)
                        {
                            fs.m_filestream.Flush();
                            fs.m_filestream.Close();
                            fs.m_filestream.Dispose();
                            fs.m_filestream = null;
                        }
                    }
                    catch { }
                }
                if (new_file_name != null)
                {
                    // Waits for the rename to finish before returning; a failed move clears the new
                    // name in the parameters, and false tells the caller the file was not renamed.
                    object[] rename_parameters = new object[] { fs.m_file_name, new_file_name };
                    SupportLibrary.AsyncCall.cAsyncCall.BeginInvoke(RenameThread, rename_parameters).WaitOne();
                    if (rename_parameters[1] == null)
                    {
                        return false;
                    }

                    new_file_name += '\0';
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on the async-call thread; parameters holds the current path at index 0 and the
        /// target path at index 1.
        /// </summary>
        private void RenameThread(object[] parameters)
        {
            try
            {
                String current_file_name = (String)parameters[0];
                String new_file_name = (String)parameters[1];

                FileInfo fi = new FileInfo(current_file_name);
                fi.MoveTo(new_file_name);
            }
            catch { parameters[1] = null; }
        }

        /// <summary>
        /// Sets the pause flag and flushes buffered output; flush errors are ignored, and true is
        /// returned for any known id.
        /// </summary>
        public bool PauseFilestream(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            if (fs != null)
            {
                fs.m_is_pause = true;
                try {
                    fs.m_filestream.Flush();
                }
                catch {}
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the pause flag, with the same flush and return rules as PauseFilestream.
        /// </summary>
        public bool ResumeFilestream(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            if (fs != null)
            {
                fs.m_is_pause = false;
                try
                {
                    fs.m_filestream.Flush();
                }
                catch { }
                return true;
            }
            return false;
        }

        internal delegate int dReadFilestream(string filename, cTimeStream read_target_timestream, ulong? file_start_position, ulong? file_end_position);
        /// <summary>
        /// Progress state: a callback fires only once the completed fraction has grown by at least
        /// PROGRESS_CHANGE_MIN_DELTA, one percent, since the last callback, or when forced.
        /// </summary>
        private const double PROGRESS_CHANGE_MIN_DELTA = 0.01;
        private dSetProgress m_set_progress;
        private long m_progress_max;
        private long m_progress_current;
        private double m_progress_current_in_percent;
        private double m_last_updated_progress_current_in_percent;
        /// <summary>
        /// Resets all counters. Reporting stays off unless a callback is set and max is positive;
        /// in that case a forced first report for current is sent.
        /// </summary>
        private void InitProgress(long max, long current)
        {
            m_progress_max = 0;
            m_progress_current = 0;
            m_progress_current_in_percent = 0.0;
            m_last_updated_progress_current_in_percent = 0.0;

            if (m_set_progress != null)
            {
                if (max > 0)
                {
                    m_progress_max = max;
                    SetProgress(current, true);
                }
            }
        }
        private void SetProgress(long current, bool force_callback = false)
        {
            if (m_set_progress != null)
            {
                if (m_progress_max > 0)
                {
                    m_progress_current = current;
                    // Example: max 1000 with the last report at 0.0; current 9 gives 0.009 and no
                    // callback, while current 12 gives 0.012 and a callback with (0, 1000, 12, 0).
                    m_progress_current_in_percent = ((double)m_progress_current) / ((double)m_progress_max);
                    if ((m_progress_current_in_percent - m_last_updated_progress_current_in_percent >= PROGRESS_CHANGE_MIN_DELTA) || force_callback)
                    {
                        m_last_updated_progress_current_in_percent = m_progress_current_in_percent;
                        m_set_progress(0, m_progress_max, m_progress_current, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 when reading stopped at the end of the file or of the requested range. Returns
        /// 0 when it stopped early: a stream reached capacity, a stream could not be created, the
        /// file could not be opened, or no &lt;XML header lies in the first 1024 bytes. Returns 2
        /// when aborted, and also resets the abort flag.
        /// </summary>
        private int ReadFilestreamWorker(string filename, cTimeStream read_target_timestream, ulong? file_start_position, ulong? file_end_position)
        {
            bool timestream_is_full = false;

            // First progress phase, loading the file, is reported as 0 of 1 and then 1 of 1.
            InitProgress(1, 0);

            FileStream fs = null;
            MemoryStream ms = null;
            try
            {
                // The whole file is copied into memory and parsed from there; if the copy fails,
                // ms is null and the reader below opens the file directly instead.
                fs = new FileStream(filename, FileMode.Open);
                fs.Seek(0, SeekOrigin.Begin);
                ms = new MemoryStream();
                fs.CopyTo(ms);
                fs.Close();
            }
            catch
            {
                ms = null;
                if (fs != null) { fs.Close(); }
            }
            fs = null;
            SetProgress(1, true);

            StreamReader sr = null;
            try
            {
                if (ms == null)
                {
                    // Fallback used when the memory copy failed.
                    sr = new StreamReader(filename, cGlobalApplication.UsedEncoder);
                }
                else
                {
                    sr = new StreamReader(ms, cGlobalApplication.UsedEncoder);
                }
            }
            catch
            {
                sr = null;
            }

            bool eof = false;
            if (sr != null)
            {
                ulong stream_length = Convert.ToUInt64(sr.BaseStream.Length);
                ulong next_search_pos = 0;
                // Second progress phase: the byte position reached out of the stream length.
                InitProgress(Convert.ToInt64(stream_length), 0);

                if (cStreamReader.SearchFor(sr, 1024, 0, "<XML", false, ref next_search_pos))
                {
                    // Scanning goes on from one byte past the '<' of the <XML header.
                    next_search_pos++;
                    ulong node_end_pos = 0;
                    cTagNode new_node = null;
                    bool finished = false;

                    // Existing elements are dropped first: only those of the target stream when
                    // one is given, otherwise those of every stream in the handler.
                    if (read_target_timestream != null) { read_target_timestream.Clear(); }
                    else { Clear(); }

                    // Range clamping example: length 5000, no start and end 9000 give the range 0
                    // to 4999. A start beyond the <XML position moves the scan there, and a start
                    // past the end finishes at once with eof set.
                    if (!file_start_position.HasValue)
                    {
                        file_start_position = 0;
                    }
                    if (file_start_position.HasValue && (next_search_pos < file_start_position.Value))
                    {
                        next_search_pos = file_start_position.Value;
                    }
                    if (!file_end_position.HasValue)
                    {
                        file_end_position = stream_length - 1;
                    }
                    if (file_end_position.HasValue && (file_end_position.Value >= stream_length))
                    {
                        file_end_position = stream_length - 1;
                    }
                    if ((next_search_pos > file_end_position.Value))
                    {
                        finished = true;
                        eof = true;
                    }
                    while (!finished && !m_abort_reading)
                    {
                        SetProgress(Convert.ToInt64(next_search_pos), false);
                        if (cStreamReader.SearchForNextNode(sr, next_search_pos, ref node_end_pos, ref new_node))
                        {
                            // Header, index and report nodes are skipped; every other node is
                            // treated as a time element.
                            if ((new_node.m_tag_name != "XML") &&
                                (new_node.m_tag_name != "ENCODING") &&
                                (new_node.m_tag_name != "INFO") &&
                                (new_node.m_tag_name != "INDEX") &&
                                (new_node.m_tag_name != "REPORT_META") &&
                                (new_node.m_tag_name != "REPORT") &&
                                (new_node.m_tag_name != "REPORT_RAW"))
                            {
                                int timestream_id = 0;
                                cTimeElement new_element = new cTimeElement();
                                if (cTimeElement.FromNode(new_node, ref new_element, ref timestream_id))
                                {
                                    if (read_target_timestream != null)
                                    {
                                        // With a target stream, elements of other stream ids are
                                        // ignored.
                                        if (read_target_timestream.GetStreamID() == timestream_id)
                                        {
                                            lock (read_target_timestream)
                                            {
                                                // A stream at capacity ends the whole read, not only
                                                // this stream, and without eof, so the result is 0.
                                                if (read_target_timestream.GetLength() < read_target_timestream.GetCapacity())
                                                {
                                                    read_target_timestream.AddElement(new_element, false, null);
                                                }
                                                else
                                                {
                                                    timestream_is_full = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a target stream, a stream is created on demand
                                        // for each new stream id.
                                        cTimeStream timestream = GetStream(timestream_id);
                                        if (timestream == null)
                                        {
                                            AddStream(timestream_id);
                                            timestream = GetStream(timestream_id);
                                        }
                                        if (timestream != null)
                                        {
                                            lock (timestream)
                                            {
                                                if (timestream.GetLength() < timestream.GetCapacity())
                                                {
                                                    timestream.AddElement(new_element, false, null);
                                                }
                                                else
                                                {
                                                    timestream_is_full = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A stream that could not be created is handled like a
                                            // full one.
                                            timestream_is_full = true;
                                        }
                                    }
                                }
                            }
                            // timestream_is_full also serves as the general stop flag: passing the
                            // end of the range, or finding no further node, ends the loop with eof
                            // set.
                            next_search_pos = node_end_pos + 1;
                            if (next_search_pos > file_end_position.Value)
                            {
                                timestream_is_full = true;
                                eof = true;
                            }
                        }
                        else
                        {
                            timestream_is_full = true;
                            eof = true;
                        }
                        if (timestream_is_full)
                        {
                            finished = true;
                        }
                    }
                }
                try
                {
                    sr.Close();
                }
                catch { }
                sr = null;
                SetProgress(Convert.ToInt64(stream_length), true);
            }
            if (ms != null)
            {
                try
                {
                    ms.Close();
                }
                catch { }
                ms = null;
            }

            // The callback is dropped, so later reads report progress only if a new callback is
            // set.
            m_set_progress = null;

            if (!m_abort_reading)
            {
                if (eof)
                {
                    return 1;
                }
                return 0;
            }
            else
            {
                m_abort_reading = false;
                return 2;
            }
        }

        /// <summary>
        /// Stores the progress callback, clears the abort flag and starts the worker on a delegate
        /// thread. The delegate is handed back through read_filestream_delegate because
        /// ReadFilestreamEnd needs the same instance for EndInvoke.
        /// </summary>
        public IAsyncResult ReadFilestreamBegin(string filename, dSetProgress set_progress, ref dReadFilestream read_filestream_delegate, cTimeStream read_target_timestream, ulong? file_start_position, ulong? file_end_position)
        {
            m_set_progress = set_progress;
            m_abort_reading = false;
            read_filestream_delegate = new dReadFilestream(ReadFilestreamWorker);
            return read_filestream_delegate.BeginInvoke(filename, read_target_timestream, file_start_position, file_end_position, null, null);
        }

        /// <summary>
        /// Waits up to timeout_in_ms and returns true once the worker has finished, setting the
        /// flags from its result: 1 sets finished_ok, 2 sets aborted, and any other value or an
        /// exception from the worker clears both. On timeout or a null ar it returns false and
        /// leaves the flags unchanged.
        /// </summary>
        public bool ReadFilestreamEnd(IAsyncResult ar, int timeout_in_ms, ref bool finished_ok, ref bool aborted, dReadFilestream read_filestream_delegate)
        {
            if (ar != null)
            {
                if (ar.AsyncWaitHandle.WaitOne(timeout_in_ms, false))
                {
                    if (ar.IsCompleted)
                    {
                        try
                        {
                            int return_value = read_filestream_delegate.EndInvoke(ar);
                            switch (return_value)
                            {
                                case 1:
                                    finished_ok = true;
                                    aborted = false;
                                    break;
                                case 2:
                                    finished_ok = false;
                                    aborted = true;
                                    break;
                                default:
                                    finished_ok = false;
                                    aborted = false;
                                    break;
                            }
                        }
                        catch
                        {
                            finished_ok = false;
                            aborted = false;
                        }
                    }
                    return ar.IsCompleted;
                }
            }
            return false;
        }

        /// <summary>
        /// Checked by both read loops; a loop that sees it set resets it and returns 2.
        /// </summary>
        private bool m_abort_reading = false;
        public void ReadFilestreamAbort()
        {
            m_abort_reading = true;
        }

        //lädt zum Streaming die Indizes aus der File in eine Liste (am Ende rückwärts durchgehen).
        public int ReadIndicesOfFilestream(string filename, ref List<cIndex> read_index_list)
        {
            // Reads the file directly, without the memory copy, and returns 1, 0 or 2 as
            // ReadFilestreamWorker does; progress is reported only if m_set_progress already holds
            // a callback.
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename, cGlobalApplication.UsedEncoder);
            }
            catch
            {
                sr = null;
            }

            bool eof = false;
            if (sr != null)
            {
                ulong stream_length = Convert.ToUInt64(sr.BaseStream.Length);
                ulong next_search_pos = 0;
                InitProgress(Convert.ToInt64(stream_length), 0);

                // The chain starts at the last "<INDEX" within the final 8 KiB; if there is none,
                // read_index_list is left untouched and 0 is returned.
                if (cStreamReader.SearchFor(sr, 8192, 0, "<INDEX", true, ref next_search_pos))
                {
                    ulong node_end_pos = 0;
                    cTagNode new_node = null;
                    bool finished = false;

                    if (read_index_list == null)
                    {
                        read_index_list = new List<cIndex>();
                    }
                    read_index_list.Clear();
                    while (!finished && !m_abort_reading)
                    {
                        // The walk runs backwards, so progress counts bytes from the end: length
                        // 10000 and position 9000 report 1000.
                        SetProgress(Convert.ToInt64(stream_length - next_search_pos), false);
                        if (cStreamReader.SearchForNextNode(sr, next_search_pos, ref node_end_pos, ref new_node))
                        {
                            if (new_node.m_tag_name == "INDEX")
                            {
                                ulong time = 0;
                                long prev_index_pos = 0;
                                if (
                                        (new_node.GetAttribute<ulong>("time", ref time)) &&
                                        (new_node.GetAttribute<long>("previndex", ref prev_index_pos))
                                   )
                                {
                                    if (read_index_list != null)
                                    {
                                        // Each entry pairs the index time with the byte position
                                        // where its node begins.
                                        read_index_list.Add(new cIndex(time, next_search_pos));
                                    }
                                    // A negative previndex marks the first index of the file,
                                    // which is the normal end of the walk.
                                    if (prev_index_pos < 0)
                                    {
                                        finished = true;
                                        eof = true;
                                    }
                                    else
                                    {
                                        next_search_pos = Convert.ToUInt64(prev_index_pos);
                                        ulong index_begin_pos = 0;
                                        // The previndex position is accepted only if an "<INDEX"
                                        // starts exactly there; a mismatch, or no match within 256
                                        // bytes, stops the walk without eof, so the result is 0.
                                        if (cStreamReader.SearchFor(sr, 256, next_search_pos, "<INDEX", false, ref index_begin_pos))
                                        {
                                            if (index_begin_pos != next_search_pos)
                                            {
                                                finished = true;
                                            }
                                        }
                                        else
                                        {
                                            //No <INDEX> node found near previndex ref
                                            finished = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // A node that lacks the time or the previndex attribute stops
                                    // the walk without eof.
                                    finished = true;
                                }
                            }
                            else
                            {
                                // A node other than INDEX at the position, or no parsable node,
                                // ends the walk with eof set.
                                finished = true;
                                eof = true;
                            }
                        }
                        else
                        {
                            finished = true;
                            eof = true;
                        }
                    }

                    //Damit der erste in der Liste gespeicherte Index der älteste ist!
                    if (read_index_list != null)
                    {
                        read_index_list.Reverse();
                    }
                }
                try
                {
                    sr.Close();
                }
                catch { }
                sr = null;
                SetProgress(Convert.ToInt64(stream_length), true);
            }
            m_set_progress = null;

            if (!m_abort_reading)
            {
                if (eof)
                {
                    return 1;
                }
                return 0;
            }
            else
            {
                m_abort_reading = false;
                return 2;
            }
        }

        /// <summary>
        /// Returns true for any known id, even when the flush throws.
        /// </summary>
        public bool FlushFilestream(int file_stream_id)
        {
            cXMLFilestream fs = GetFileStream(file_stream_id);
            if (fs != null)
            {
                if (fs.m_filestream != null)
                {
                    try
                    {
                        fs.m_filestream.Flush();
                    }
                    catch { }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the info-insert flag on each open file stream; working on the copy means the flags
        /// are set without holding the list lock.
        /// </summary>
        public void SetInfoInsertRequestToAllFilestreams()
        {
            List<cXMLFilestream> fs_list = null;
            lock (m_filestream_list)
            {
                fs_list = SupportLibrary.List.cList<cXMLFilestream>.CopyList(m_filestream_list);
            }
            foreach (cXMLFilestream fs in fs_list)
            {
                if (fs != null)
                {
                    fs.m_info_element_insert = true;
                }
            }
        }

        /// <summary>
        /// Passes clear_time to the ClearElements of every stream while holding the list lock.
        /// </summary>
        internal void ClearElements(ulong clear_time)
        {
            lock (m_timestream_list)
            {
                foreach (cTimeStream ts in m_timestream_list)
                {
                    ts.ClearElements(clear_time);
                }
            }
        }
        internal void Clear()
        {
            lock (m_timestream_list)
            {
                foreach (cTimeStream ts in m_timestream_list)
                {
                    ts.Clear();
                }
            }
        }

        /// <summary>
        /// Searches a copy made under the lock, so callers do not hold m_filestream_list while they
        /// use the result; the first stream with the id wins.
        /// </summary>
        private cXMLFilestream GetFileStream(int file_stream_id)
        {
            List<cXMLFilestream> fs_list = null;
            lock (m_filestream_list)
            {
                fs_list = SupportLibrary.List.cList<cXMLFilestream>.CopyList(m_filestream_list);
            }
            foreach (cXMLFilestream fs in fs_list)
            {
                if (fs != null)
                {
                    if (fs.GetFileStreamID() == file_stream_id)
                    {
                        return fs;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Formats the element once, with its stream id, a three-space indent and a trailing CRLF.
        /// It is written to every file that can write, is not paused and does not exclude
        /// stream_id. Returns true only if every such write succeeded, and also when no file takes
        /// the text.
        /// </summary>
        internal bool WriteElement(int stream_id, cTimeElement element)
        {
            bool ret = false;

            lock (m_logger_lock)
            {
                string output = element.ToString(stream_id, "", "   ") + "\r\n";
                if (output != null)
                {
                    if (output.Length > 0)
                    {
                        ret = true;
                        List<cXMLFilestream> fs_list = null;
                        lock (m_filestream_list)
                        {
                            fs_list = SupportLibrary.List.cList<cXMLFilestream>.CopyList(m_filestream_list);
                        }
                        foreach (cXMLFilestream fs in fs_list)
                        {
                            if (fs.CanWrite() && !fs.IsPaused() && !fs.IsStreamExcluded(stream_id))
                            {
                                ret &= fs.WriteXML(output);
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes an index node with time to every writable, unpaused file, whatever its stream
        /// exclusions. The result is the AND of all writes, and true when there are none.
        /// </summary>
        internal bool WriteIndexElement(ulong time)
        {
            bool ret = false;

            lock (m_logger_lock)
            {
                ret = true;
                List<cXMLFilestream> fs_list = null;
                lock (m_filestream_list)
                {
                    fs_list = SupportLibrary.List.cList<cXMLFilestream>.CopyList(m_filestream_list);
                }
                foreach (cXMLFilestream fs in fs_list)
                {
                    if (fs.CanWrite() && !fs.IsPaused())
                    {
                        ret &= fs.WriteIndexXML(time);
                    }
                }
            }

            return ret;
        }
    }
}
