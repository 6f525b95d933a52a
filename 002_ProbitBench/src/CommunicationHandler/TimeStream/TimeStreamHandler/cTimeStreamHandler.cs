/*
 * Keeps two registries: in-memory cTimeStream objects keyed by stream id, and cStreamWriter file
 * outputs keyed by file stream id. WriteElement sends each element to every registered writer that
 * is writable, not paused and not excluding that stream. ReadFilestream and its Begin/End pair
 * parse a file written that way. They first walk the nodes to find where a requested start time
 * lies, then reload elements from that point into the matching streams or into one override
 * stream. The progress callback and the abort flag are instance fields, so all reads on one
 * handler share them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using ProbitConstants;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag;

using CommunicationHandler.Global.StreamDefines;

namespace CommunicationHandler.TimeStream.TimeStreamHandler
{
    public class cTimeStreamHandler
    {
        /// <summary>
        /// Matches ReadFilestreamWorker so it can be run through BeginInvoke. The int result is 0,
        /// 1 or 2, as the worker defines.
        /// </summary>
        public delegate int dReadFilestream(string filename, UInt64 start_time, cTimeStream override_timestream);

        List<cTimeStream> m_timestream_list;
        object m_logger_lock;
        /// <summary>
        /// Added to and removed from only under m_logger_lock, which WriteElement also holds while
        /// it iterates the list.
        /// </summary>
        List<cStreamWriter> m_filestream_list;
        /// <summary>
        /// Set by ReadFilestreamBegin and reset to null at the end of every worker run, so a
        /// callback serves one read.
        /// </summary>
        dSetProgress m_set_progress;
        /// <summary>
        /// Checked at the top of both read loops; the worker clears it again when it returns the
        /// abort code.
        /// </summary>
        bool m_abort_reading;

        internal cTimeStreamHandler()
        {
            m_timestream_list = new List<cTimeStream>();
            m_logger_lock = new object();
            m_filestream_list = new List<cStreamWriter>();
        }

        //stream-id
        public bool AddStream(int stream_id)
        {
			lock (m_timestream_list)
			{
				bool exists = false;
				foreach (cTimeStream timestream in m_timestream_list)
				{
					if (timestream.GetStreamID() == stream_id)
					{
						exists = true;
					}
				}

                if (!exists)
                {
                    // A stream id is registered at most once. The new stream gets the size
                    // cStreamDefines reports for that id and a reference to this handler.
                    m_timestream_list.Add(new cTimeStream(stream_id, cStreamDefines.GetStreamSize(stream_id), this));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the list under its lock, so a concurrent AddStream or RemoveStream cannot
        /// change it during the loop.
        /// </summary>
        public cTimeStream GetStream(int stream_id)
        {
			lock (m_timestream_list)
			{
				foreach (cTimeStream timestream in m_timestream_list)
				{
					if (timestream.GetStreamID() == stream_id)
					{
						return timestream;
					}
				}
			}
            return null;
        }

        public bool RemoveStream(int stream_id)
        {
			lock (m_timestream_list)
			{
				cTimeStream target_stream = null;
				foreach (cTimeStream timestream in m_timestream_list)
				{
					if (timestream.GetStreamID() == stream_id)
					{
						target_stream = timestream;
						break;
					}
				}

				// Only the first stream with the id is removed; false means none had it.
				if (target_stream != null)
				{
					m_timestream_list.Remove(target_stream);
					return true;
				}
            }
            return false;
        }

        public bool IsOpen(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);

            if (stream_writer != null)
            {
                return stream_writer.IsOpen();
            }
            return false; //stream needs to be added first
        }

        public bool IsWritable(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);

            if (stream_writer != null)
            {
                return stream_writer.CanWrite();
            }
            return false; //stream needs to be added first
        }

        public bool IsPaused(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);

            if (stream_writer != null)
            {
                return stream_writer.IsPaused();
            }
            return false; //stream needs to be added first
        }

        public Int64 GetSize(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);

            if (stream_writer != null)
            {
				if (stream_writer.m_filestream != null)
				{
					return stream_writer.m_filestream.BaseStream.Length;
				}
            }
            // -1 means no writer is registered under the id or its file is closed. Otherwise the
            // result is the current byte length of the underlying stream.
            return -1;
        }

        //stream-id,
        //create new filename if exists,
        //except streams write to this file
        public bool OpenFilestream(int file_stream_id, string filename, bool create_new, List<int> excluded_stream_id)
        {
            // Fails when a writer with this id is already registered or the file cannot be opened;
            // an existing writer is never replaced.
            cStreamWriter stream_writer = GetFileStream(file_stream_id);

            if (stream_writer == null)
            {
                stream_writer = CreateFilestream(file_stream_id, filename, create_new, excluded_stream_id);

                if (stream_writer != null)
                {
                    lock (m_logger_lock)
                    {
                        m_filestream_list.Add(stream_writer);
                    }
                    return true;
                }
            }
            return false;
        }

        public static cStreamWriter CreateFilestream(int file_stream_id, string filename, bool create_new, List<int> excluded_stream_id)
        {
            cStreamWriter stream_writer = new cStreamWriter(file_stream_id, filename);

            try
            {
                // With create_new, File.CreateText creates the same filename or truncates it to
                // zero length. Otherwise File.AppendText keeps the existing content and writes at
                // its end.
                if (create_new)
                {
                    stream_writer.m_filestream = File.CreateText(filename);
                }
                else
                {
                    stream_writer.m_filestream = File.AppendText(filename);
                }
                // AutoFlush pushes each Write to the base stream, which cStreamWriter.WriteXML
                // needs because it seeks that stream back over the closing tag right after writing
                // it.
                stream_writer.m_filestream.AutoFlush = true;
				if (excluded_stream_id != null)
				{
					foreach (int stream_id in excluded_stream_id)
					{
						stream_writer.ExcludeStream(stream_id);
					}
				}
            }
            catch
            {
                // Any failure disposes the partly opened writer and returns null, so callers get
                // either a set-up writer or nothing.
                if (stream_writer.m_filestream != null)
                {
                    stream_writer.m_filestream.Flush();
                    stream_writer.m_filestream.Dispose();
                    stream_writer.m_filestream = null;
                }

                return null;
            }

            return stream_writer;
        }

        public bool CloseFilestream(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);
            if (stream_writer != null)
            {
                // The writer leaves the list before its file is disposed, so a later WriteElement
                // no longer finds it.
                lock (m_logger_lock)
                {
                    m_filestream_list.Remove(stream_writer);
                }

				if (stream_writer.m_filestream != null)
				{
					try
					{
						stream_writer.m_filestream.Flush();
						stream_writer.m_filestream.Dispose();
						stream_writer.m_filestream = null;
					}
					catch
					{
					}
				}
                return true;
            }
            return false;
        }

        public bool CloseFilestream(int file_stream_id, string new_filename)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);
            if (stream_writer != null)
            {
                string orig_filename = stream_writer.m_filename;
                lock (m_logger_lock)
                {
                    m_filestream_list.Remove(stream_writer);
                }

				if (stream_writer.m_filestream != null)
				{
					try
					{
						stream_writer.m_filestream.Flush();
						stream_writer.m_filestream.Dispose();
						stream_writer.m_filestream = null;
					}
					catch
					{
					}
				}
                try
                {
                    // The move happens only after the writer is disposed, because the open handle
                    // would block the rename; a failed move returns false.
                    File.Move(orig_filename, new_filename);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public bool PauseFilestream(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);
            if (stream_writer != null)
            {
                // Pausing only sets the flag that makes writes skip this file; the file stays open
                // and is flushed. A flush failure, including on a writer whose file is closed, is
                // ignored.
                stream_writer.m_is_pause = true;
                try
                {
                    stream_writer.m_filestream.Flush();
                }
                catch
                {
                }
                return true;
            }
            return false;
        }

        public bool ResumeFilestream(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);
            if (stream_writer != null)
            {
                // Writes reach the file again after this, but elements dropped while paused are
                // not replayed.
                stream_writer.m_is_pause = false;
                try
                {
                    stream_writer.m_filestream.Flush();
                }
                catch
                {
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads in two passes over raw bytes. The first pass walks nodes after the root tag until
        /// two consecutive timestamps bracket start_time. The second pass restarts at the lower of
        /// those nodes and loads every node it can parse. Returns 2 when aborted, and 1 when the
        /// second pass finds no further node, which includes reaching the end of the file. Returns
        /// 0 otherwise: the file cannot be opened, there is no root tag in the first 1000 bytes,
        /// start_time is never bracketed, or a full target stream ends the load.
        /// </summary>
        private int ReadFilestreamWorker(string filename, UInt64 start_time, cTimeStream override_timestream)
        {
			bool error = false;

            StreamReader file_sreader = null;
            try
            {
                file_sreader = new StreamReader(filename);
            }
            catch
            {
                file_sreader = null;
            }

            if (file_sreader != null)
            {
                // Used as the progress total. All positions below are byte offsets, which equal
                // character offsets because the text is decoded as ASCII.
                UInt64 file_length = Convert.ToUInt64(file_sreader.BaseStream.Length);

                UInt64 search_xml_start_pos = 0;
                UInt64 next_byte_start_pos = 0;
                UInt64 found_pos = 0;

                if (m_set_progress != null)
                {
                    m_set_progress(0, Convert.ToInt64(file_length), 0, 0);
                }

                // The root tag must start within the first 1000 bytes; node scanning then begins
                // one byte past its '<'.
                if (SearchForNodeBegin(file_sreader, "XML", 1000, 0, ref found_pos))
                {
                    search_xml_start_pos = found_pos + 1;
                    next_byte_start_pos = search_xml_start_pos;
                    UInt64 next_byte_end_pos = 0;
                    cTagNode next_node = null;
                    bool time_load_ended = false;
                    bool start_time_found = false;
                    UInt64 next_timestamp = 0;
                    UInt64 prev_timestamp = 0;

                    while ((time_load_ended == false) && (m_abort_reading == false))
                    {
                        //do the updates
                        if (m_set_progress != null)
                        {
                            m_set_progress(0, Convert.ToInt64(file_length), Convert.ToInt64(search_xml_start_pos), 0);
                        }

                        if (SearchForNextNode(file_sreader, 4096, search_xml_start_pos, ref next_byte_end_pos, ref next_node) == true)
                        {
                            // A node without a readable time attribute ends the search with no
                            // start position, so nothing is loaded.
                            if (next_node.GetAttribute("time", ref next_timestamp) == true)
                            {
                                // prev_timestamp starts at 0, so a start_time at or below the
                                // first node's time matches that first node. Example: nodes at
                                // times 100, 200 and 300 with start_time 250. Nodes 100 and 200
                                // fail and move next_byte_start_pos to their own search positions.
                                // Node 300 passes with prev 200, so loading restarts at the node
                                // with time 200.
                                if ((start_time >= prev_timestamp) && (start_time <= next_timestamp))
                                {
                                    start_time_found = true;
                                    time_load_ended = true;
                                }
                                else
                                {
                                    next_byte_start_pos = search_xml_start_pos;
                                    prev_timestamp = next_timestamp; //store for next iteration
                                }
                            }
                            else
                            {
                                time_load_ended = true;
                            }
                            // The next search starts one byte past the end position
                            // SearchForNextNode reported.
                            search_xml_start_pos = next_byte_end_pos + 1; //and the search next time in the right area of text
                        }
                        else
                        {
                            time_load_ended = true;
                        }
                    }

                    if (start_time_found == true) //we found the start time and from here we do the actual load to memory
                    {
                        if (override_timestream == null)
                        {
                            // Without an override, the load replaces memory contents: every
                            // registered stream is cleared first.
                            Clear(); //delete what was on the stream
                        }
                        time_load_ended = false;
                        // Rewinds to the node whose timestamp was the lower bound, so the element
                        // at or before start_time is loaded too.
                        search_xml_start_pos = next_byte_start_pos;

                        int stream_id = 0;
                        cTimeElement time_element = null;

                        while ((time_load_ended == false) && (m_abort_reading == false))
                        {
                            //do the updates
                            if (m_set_progress != null)
                            {
                                m_set_progress(0, Convert.ToInt64(file_length), Convert.ToInt64(search_xml_start_pos), 0);
                            }

                            if (SearchForNextNode(file_sreader, 4096, search_xml_start_pos, ref next_byte_end_pos, ref next_node) == true)
                            {
                                if (cTimeElement.FromNode(next_node, ref time_element, ref stream_id) == true)
                                {
                                    //depending on whether the stream_id is in our current timestream, or if we loading to 
                                    //a dummy-timestream, we will be doing different things
                                    cTimeStream override_or_current_timestream = null;
                                    if (override_timestream == null)
                                    {
                                        //take the correct stream from our list
                                        override_or_current_timestream = GetStream(stream_id);
                                        if (override_or_current_timestream == null)
                                        {
                                            // Stream ids found in the file but not yet registered
                                            // are registered here, so a load can add streams.
                                            AddStream(stream_id);
                                            override_or_current_timestream = GetStream(stream_id);
                                        }
                                    }
                                    else
                                    {
                                        //use_overridden_timestream
                                        if (override_timestream.GetStreamID() == stream_id)
                                        {
                                            // With an override, only elements of its own stream id
                                            // are kept; others are parsed and skipped.
                                            override_or_current_timestream = override_timestream;
                                        }
                                        //else dont write to any override, since its not for the stream we overridde
                                    }

                                    if (override_or_current_timestream != null)
                                    {
                                        lock (override_or_current_timestream)
                                        {
                                            if (override_or_current_timestream.GetLength() < override_or_current_timestream.GetCapacity())
                                            {
                                                override_or_current_timestream.AddElement(time_element, false, null);
                                            }
                                            else
                                            {
                                                // One full target stream ends the whole load,
                                                // including for other streams still in the file, and
                                                // this is not reported as an error.
                                                time_load_ended = true; //dont take anymore
                                            }
                                        }
                                    }
                                }
                                // A node that cTimeElement.FromNode cannot convert is skipped, but
                                // the position still moves past it.
                                search_xml_start_pos = next_byte_end_pos + 1;
                            }
                            else
                            {
                                // Finding no further node ends the second pass with code 1, which
                                // is also how a normal end of file is reported.
                                time_load_ended = true;
                                error = true;
                            }
                        }
                    }
                }
                file_sreader.Close();
                //close the updates
                if (m_set_progress != null)
                {
                    // A final call with position equal to the length marks completion, even when
                    // the root tag was not found.
                    m_set_progress(0, Convert.ToInt64(file_length), Convert.ToInt64(file_length), 0);
                }
            }

            m_set_progress = null;

            // Abort takes precedence over the error code, and the flag is cleared so later reads
            // can run.
            if (m_abort_reading == true)
            {
                m_abort_reading = false;
                return 2;
            }

            if (error == true)
                return 1;

            return 0;
        }

        public int ReadFilestream(string filename, UInt64 start_time)
        {
            return ReadFilestream(filename, start_time, null);
        }

        public int ReadFilestream(string filename, UInt64 start_time, cTimeStream override_timestream)
        {
            m_set_progress = null;
            m_abort_reading = false;
            return ReadFilestreamWorker(filename, start_time, override_timestream);
        }

        public IAsyncResult ReadFilestreamBegin(string filename, UInt64 start_time, dSetProgress set_progress, ref dReadFilestream read_filestream_delegate)
        {
            
            return ReadFilestreamBegin(filename,start_time,set_progress,ref read_filestream_delegate,null);
        }

        public IAsyncResult ReadFilestreamBegin(string filename, UInt64 start_time, dSetProgress set_progress, ref dReadFilestream read_filestream_delegate, cTimeStream override_timestream)
        {
            // The callback is combined with anything already in m_set_progress rather than
            // replacing it.
            m_set_progress += set_progress;
            m_abort_reading = false;
            read_filestream_delegate = new dReadFilestream(this.ReadFilestreamWorker);
            // The delegate goes back through the ref parameter because EndInvoke in
            // ReadFilestreamEnd must be called on this same instance.
            return read_filestream_delegate.BeginInvoke(filename, start_time,override_timestream, null, null);
        }

        public bool ReadFilestreamEnd(IAsyncResult ar, int timeout_in_ms, ref bool finished_ok, ref bool aborted, 
                                      dReadFilestream read_filestream_delegate)
        {
			// Returns false when ar is null or the worker has not finished within timeout_in_ms;
			// finished_ok and aborted are then left unchanged.
			if ((ar != null) && (ar.AsyncWaitHandle.WaitOne(timeout_in_ms, false) == true))
			{
				if (ar.IsCompleted)
				{
					try
					{
						int res = read_filestream_delegate.EndInvoke(ar);
						// 2 sets aborted, 1 sets finished_ok, and 0 leaves both false; an
						// exception from EndInvoke also leaves both false.
						switch (res)
						{
							case 2:
								finished_ok = false;
								aborted = true;
								break;
							case 1:
								finished_ok = true;
								aborted = false;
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
            return false;
        }

        public void ReadFilestreamAbort()
        {
            // Only sets the flag. A running worker sees it at its next loop check and returns 2;
            // otherwise the next ReadFilestream or ReadFilestreamBegin resets it.
            m_abort_reading = true;
        }

        public bool  FlushFilestream(int file_stream_id)
        {
            cStreamWriter stream_writer = GetFileStream(file_stream_id);
            if (stream_writer != null)
            {
				if (stream_writer.m_filestream != null)
				{
					try
					{
						stream_writer.m_filestream.Flush();
					}
					catch
					{
					}
				}
                // True whenever the writer is registered, whether or not a flush happened or
                // succeeded.
                return true;
            }
            return false;
        }

        internal void ClearElements(UInt64 clear_time)
        {
			lock (m_timestream_list)
			{
				// Each stream applies clear_time itself; this only forwards it under the list
				// lock.
				foreach (cTimeStream timestream in m_timestream_list)
				{
					timestream.ClearElements(clear_time);
				}
			}
        }

        internal void Clear()
        {
			lock (m_timestream_list)
			{
				foreach (cTimeStream timestream in m_timestream_list)
				{
					timestream.Clear();
				}
			}
        }

        /// <summary>
        /// Linear search returning the first writer with the id, or null.
        /// </summary>
        cStreamWriter GetFileStream(int file_stream_id)
        {
            foreach (cStreamWriter stream_writer in m_filestream_list)
            {
                if (stream_writer.GetFileStreamID() == file_stream_id)
                {
                    return stream_writer;
                }
            }
            return null;
        }
        
        //returns index in filestring
        private bool SearchForNodeBegin(StreamReader sr, string tag_name, UInt64 search_window, UInt64 start_pos, ref UInt64 found_pos)
        {
            if (sr != null)
            {
                // Seeks the base stream directly, not through the StreamReader's buffer, and reads
                // at most search_window bytes in one Read call. A read failure leaves the text
                // empty, so the search fails.
                sr.BaseStream.Seek(Convert.ToInt64(start_pos), SeekOrigin.Begin);
                String text = "";
                try
                {
                    byte[] bytes = new byte[search_window];
                    int num_bytes_read = sr.BaseStream.Read(bytes, 0, Convert.ToInt32(search_window));
                    if (num_bytes_read > 0)
                    {
                        text = Encoding.ASCII.GetString(bytes, 0, num_bytes_read);
                    }
                }
                catch
                {
                    text = "";
                }
                int index = text.IndexOf("<" + tag_name);
                if (index >= 0)
                {
                    // found_pos is the absolute byte offset of the '<'; for a file starting with
                    // the root tag it is 0 + 0 = 0.
                    found_pos = start_pos + Convert.ToUInt64(index);
                    return true;
                }
            }
            return false;
        }

        private bool SearchForNextNode(StreamReader sr, UInt64 search_window, UInt64 start_pos, 
                                                       ref UInt64 node_end_pos, ref cTagNode node)
        {
            if (sr != null)
            {
                // Same windowed read as SearchForNodeBegin; the callers pass a 4096-byte window.
                sr.BaseStream.Seek(Convert.ToInt64(start_pos), SeekOrigin.Begin);
                String text = "";
                try
                {
                    byte[] bytes = new byte[search_window];
                    int num_bytes_read = sr.BaseStream.Read(bytes, 0, Convert.ToInt32(search_window));
                    if (num_bytes_read > 0)
                    {
                        text = Encoding.ASCII.GetString(bytes, 0, num_bytes_read);
                    }
                }
                catch
                {
                    text = "";
                }

                //start search at the beginning of the string
                int len_before = text.Length;
                node = cTagNode.CreateTagNode(ref text);
                if (node != null) //found start of node
                {
                    //calculate how much of the string was removed
                    UInt64 len_after = Convert.ToUInt64(len_before - text.Length);
                    // CreateTagNode shortens the text it parses, so the drop in length is how far
                    // the node ends past start_pos. Example: 4096 characters before and 4000 after
                    // gives node_end_pos = start_pos + 96.
                    node_end_pos = start_pos + len_after;
                    return true;
                }
            }
            return false;
        }

        internal bool WriteElement(int stream_id, cTimeElement element)
        {
            bool res = false;
            // Serialises the element once and writes the same text to each eligible writer while
            // holding the lock that guards adding and removing writers.
            lock (m_logger_lock)
            {
                string data = element.ToString(stream_id, "", "   ") + "\r\n";

                if (data != null)
                {
                    if (data.Length > 0)
                    {
                        // Starts true, so having no writers, or skipping all of them, still
                        // reports success; any failed WriteXML makes the result false.
                        res = true; //still true, even if no filestreams
                        foreach (cStreamWriter stream_writer in m_filestream_list)
                        {
                            if (stream_writer.CanWrite() == true)
                            {
                                if (stream_writer.IsPaused() == false)
                                {
                                    if (stream_writer.IsStreamExcluded(stream_id) == false)
                                    {
                                        // &= does not short-circuit, so later writers are still
                                        // written after one has failed.
                                        res &= stream_writer.WriteXML(data);
                                    }//else just continue
                                }//else just continue
                            }//else just continue
                        }//foreach cfilestream
                    }//else dont write empty string
                }//else dont write null value
            }//lock

            return res;
        }
    }
}
