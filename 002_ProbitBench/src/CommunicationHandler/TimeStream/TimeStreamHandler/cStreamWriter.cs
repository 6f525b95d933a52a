/*
 * Wraps one output file for logging time elements. It holds the open StreamWriter, a pause flag
 * and a list of stream ids whose elements it refuses. Accepted elements are appended as text
 * inside a single root XML element. Each write appends the element and then the closing root tag,
 * and seeks back over that tag, so the file ends with the closing tag and the next element
 * overwrites it.
 */
using System;
using System.Collections.Generic;
using ProbitConstants.TimeElement;
using SupportLibrary.Time;
using System.IO;

namespace CommunicationHandler.TimeStream.TimeStreamHandler
{
    public class cStreamWriter
    {
        private const string xml_start_node = "<XML>\r\n\r\n";
        private const string xml_end_node = "</XML>\r\n";

        //members
        int m_file_stream_id;
        internal string m_filename;
        internal StreamWriter m_filestream;
        /// <summary>
        /// Starts true, so the first WriteXML call emits a new opening root tag stamped with the
        /// clock time. This happens even on a file opened for append.
        /// </summary>
        internal bool m_first_element_insert;
        internal bool m_is_pause;
        internal List<int> m_excluded_stream_id;

        internal cStreamWriter(int file_stream_id, string filename)
        {
            m_file_stream_id = file_stream_id;
            m_filename = filename;
            m_filestream = null;
            m_first_element_insert = true;
            m_is_pause = false;
            m_excluded_stream_id = new List<int>();
        }

        internal int GetFileStreamID()
        {
            return m_file_stream_id;
        }

        internal void ExcludeStream(int stream_id)
        {
            if (m_excluded_stream_id.Contains(stream_id) == false)
            {
                m_excluded_stream_id.Add(stream_id);
            }
        }

        internal void IncludeStream(int stream_id)
        {
            if (m_excluded_stream_id.Contains(stream_id) == true)
            {
                m_excluded_stream_id.Remove(stream_id);
            }
        }

        internal bool IsStreamExcluded(int stream_id)
        {
            return m_excluded_stream_id.Contains(stream_id);
        }

        /// <summary>
        /// Returns false when no writer is attached or when reading BaseStream throws, for example
        /// after the writer has been disposed.
        /// </summary>
        internal bool CanWrite()
        {
			if (m_filestream != null)
			{
				try
				{
					return m_filestream.BaseStream.CanWrite;
				}
				catch
				{
				}
			}
            return false;
        }

        internal bool IsPaused()
        {
            return m_is_pause;
        }

        internal bool IsOpen()
        {
            return (m_filestream != null);
        }

        //here we save data, not initialization and not close
        //filestream should already be in the "append" mode
        internal bool WriteElement(int stream_id, cTimeElement element)
        {
            bool res = false;
            if (m_filestream != null)
            {
                lock (m_filestream)
                {
                    string data = element.ToString(stream_id, "", "   ") + "\r\n";

                    if (data != null)
                    {
                        if (data.Length > 0)
                        {
                            // The element is dropped, and false returned, when the file is not
                            // writable, the writer is paused, or the stream id is on the exclusion
                            // list.
                            if (CanWrite() && IsPaused() == false && IsStreamExcluded(stream_id) == false)
                            {
                                res = WriteXML(data);
                            }
                        }
                    }
                }
            }
            return res;
        }

        internal bool WriteXML(string xml_content)
        {
            try
            {
                if (m_first_element_insert == true)
                {
                    string start_string = "<XML filestart=\"" + cTime.GetClockTime() + "\">\r\n\r\n";
                    m_filestream.Write(start_string);
                    m_first_element_insert = false;
                }

                m_filestream.Write(xml_content);
                m_filestream.Write(xml_end_node);
                // The seek depends on AutoFlush being on, so the closing tag is already in the
                // base stream. With the 8-character end node, the position moves 8 bytes back from
                // the end.
                m_filestream.BaseStream.Seek(-1 * xml_end_node.Length, SeekOrigin.End);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
