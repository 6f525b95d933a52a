/*
 * Writes time-stream elements and index nodes as XML text into one file and, on a final index,
 * seals that file with a hash comment. The first write of either kind emits a start node, an
 * encoding node and an info node. Each later write is followed by a closing tag and a seek back
 * from the end by that tag's length. Index nodes chain to the previous index's file position, and
 * their times and positions add up into a salt. A final DirectWriteIndexElement closes the stream,
 * hashes the file and appends the signature.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

using ProbitBench.ProbitFramework;

using ProbitConstants.TimeElement;
using SupportLibrary.ArrayConvert;
using SupportLibrary.Time;

namespace ProbitBench.CommunicationHandler.TimeStream.TimeStreamHandler
{
    // ##############################################################################
    // ##############################################################################
    // ##############################################################################

    internal class cStreamWriter
    {
        /// <summary>
        /// Returned by GetFileStreamID; none of the write methods use it.
        /// </summary>
        int m_file_stream_id = 0;
        /// <summary>
        /// Path that WriteFinalIndexXML reopens for hashing and appending after the writer itself
        /// has been closed.
        /// </summary>
        internal string m_file_name;
        /// <summary>
        /// While null, every Direct write returns false; the Direct methods lock on this object,
        /// and WriteFinalIndexXML sets it back to null.
        /// </summary>
        internal StreamWriter m_filestream = null;

        /// <summary>
        /// True until the first WriteXML or WriteIndexXML call writes the start and encoding nodes.
        /// </summary>
        internal bool m_first_element_insert = true;
        /// <summary>
        /// Armed by that first write so the info node follows exactly once, then cleared.
        /// </summary>
        internal bool m_info_element_insert = false;

        /// <summary>
        /// While true, DirectWriteElement writes nothing and DirectWriteIndexElement writes only a
        /// final index.
        /// </summary>
        internal bool m_is_pause = false;

        /// <summary>
        /// Running sum of time plus file position over every index node written, used as salt in
        /// the signature and reset to 0 after each hashing attempt.
        /// </summary>
        ulong m_index_temp = 0;
        /// <summary>
        /// Position of the last index node; the first index node writes -1 as its previndex.
        /// </summary>
        internal long m_last_index_file_pos = -1;

        /// <summary>
        /// Stream ids that DirectWriteElement skips; index writes ignore this list.
        /// </summary>
        internal List<int> m_excluded_stream_id = new List<int>();

        //################################################################
        //################################################################
        //################################################################
        // Construction / Destruction
        //################################################################
        //################################################################
        //################################################################

        internal cStreamWriter(int file_stream_id, string file_name)
        {
            // Opens no file: m_filestream stays null, and every Direct write returns false until
            // it is set.
            m_file_stream_id = file_stream_id;

            m_file_name = file_name;

            m_filestream = null;

            m_first_element_insert = true;
            m_info_element_insert = false;

            m_is_pause = false;

            m_excluded_stream_id = new List<int>();
        }
        
        // ##############################################################################
        // ##############################################################################
        // ##############################################################################

        //################################################################
        //################################################################
        //################################################################
        // Allgemeine Methoden
        //################################################################
        //################################################################
        //################################################################

        internal int GetFileStreamID()
        {
            return m_file_stream_id;
        }

        //################################################################
        //################################################################
        //################################################################
        // Output Steuerung
        //################################################################
        //################################################################
        //################################################################

        internal void ExcludeStream(int stream_id)
        {
            // Adding only when absent keeps one entry per id, so a single IncludeStream call fully
            // re-enables the stream.
            if (m_excluded_stream_id.Contains(stream_id) == false)
                m_excluded_stream_id.Add(stream_id);
        }

        internal void IncludeStream(int stream_id)
        {
            // An id that was never excluded is a no-op.
            if (m_excluded_stream_id.Contains(stream_id) == true)
                m_excluded_stream_id.Remove(stream_id);
        }

        internal bool IsStreamExcluded(int stream_id)
        {
            return m_excluded_stream_id.Contains(stream_id);
        }


        //################################################################
        //################################################################
        //################################################################
        // Direkter Output
        //################################################################
        //################################################################
        //################################################################

        internal bool CanWrite()
        {
            if (m_filestream != null)
            {
                try
                {
                    // Any exception while reaching the base stream counts as not writable.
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
            // Checks only for a writer object, not writability; after a final index it is false.
            return (m_filestream != null);
        }

        internal bool DirectWriteElement(int stream_id, cTimeElement element)
        {
            bool ret_val = false;

            if (m_filestream != null)
            {
                // Serialises writes from threads sharing this writer, so header flags and the
                // closing-tag seek are not interleaved.
                lock (m_filestream)
                {
                    // Formats the element with an empty prefix and a three-space indent and ends
                    // it with CRLF.
                    string element_content = element.ToString(stream_id, "", "   ") + "\r\n";

                    if (element_content != null && element_content.Length > 0)
                    {
                        // Gates in order: writable, not paused, stream not excluded; failing any
                        // leaves ret_val false.
                        if (CanWrite() == true)
                        {
                            if (IsPaused() == false)
                            {
                                if (IsStreamExcluded(stream_id) == false)
                                {
                                    ret_val = WriteXML(element_content);
                                }
                            }
                        }
                    }
                }
            }

            return ret_val;
        }

        internal bool DirectWriteIndexElement(UInt64 time, bool final_index_creation)
        {
            bool ret_val = false;

            if (m_filestream != null)
            {
                lock (m_filestream)
                {
                    // A final index bypasses the pause but still needs a writable stream.
                    if (CanWrite() == true && (IsPaused() == false || final_index_creation == true))
                    {
                        ret_val = WriteIndexXML(time);
                        // WriteFinalIndexXML returns true on every path, so ret_val follows
                        // WriteIndexXML; with final_index_creation false it does nothing.
                        ret_val &= WriteFinalIndexXML(final_index_creation);
                    }
                }
            }

            return ret_val;
        }

        /// <summary>
        /// Expects m_filestream to be set; any exception, including a null writer, ends in false.
        /// </summary>
        internal bool WriteXML(string xml_content)
        {
            try
            {
                if (m_first_element_insert == true)
                {
                    m_filestream.Write(cStreamWriter.XMLStartNodeContent());
                    // Describes both the file writer's encoding and the application encoder in one
                    // node.
                    m_filestream.Write(cStreamWriter.XMLEncodingNodeContent(m_filestream.Encoding, cGlobalApplication.UsedEncoder));

                    m_first_element_insert = false;
                    // Arms the info node so it is written right after the header.
                    m_info_element_insert = true;
                }

                if (m_info_element_insert == true)
                {
                    m_filestream.Write(cStreamWriter.XMLInfoNodeContent());

                    m_info_element_insert = false;
                }

                m_filestream.Write(xml_content);

                int end_length = 0;

                m_filestream.Write(cStreamWriter.XMLEndNodeContent(ref end_length));
                // end_length is the character count of "</XML>\r\n", 8, and the base stream is
                // moved that far back from its end.
                m_filestream.BaseStream.Seek(-end_length, SeekOrigin.End);

                return true;
            }
            catch
            {

            }

            return false;
        }

        internal bool WriteIndexXML(UInt64 time)
        {
            try
            {
                if (m_first_element_insert == true)
                {
                    m_filestream.Write(cStreamWriter.XMLStartNodeContent());
                    m_filestream.Write(cStreamWriter.XMLEncodingNodeContent(m_filestream.Encoding, cGlobalApplication.UsedEncoder));

                    m_first_element_insert = false;
                    m_info_element_insert = true;
                }

                if (m_info_element_insert == true)
                {
                    m_filestream.Write(cStreamWriter.XMLInfoNodeContent());

                    m_info_element_insert = false;
                }

                // Flushing first makes BaseStream.Position include text still buffered in the
                // writer, so the recorded position matches the file.
                m_filestream.Flush();

                long file_position = m_filestream.BaseStream.Position;
                // Example: time 1000 at position 500 after a first index gives <INDEX time="1000"
                // previndex="-1" />.
                string xml_index_node = cStreamWriter.XMLIndexNodeContent(time, m_last_index_file_pos, file_position);

                m_filestream.Write(xml_index_node);

                // Example: indexes (1000, 500) then (2000, 900) leave the salt at 1500 + 2900 =
                // 4400.
                m_index_temp += (time + (UInt64)file_position);
                m_last_index_file_pos = file_position;

                m_filestream.Write(cStreamWriter.xml_end_node);
                // Same closing tag and 8-character step back as WriteXML, taken from the constant
                // directly.
                m_filestream.BaseStream.Seek(-(long)cStreamWriter.xml_end_node.Length, SeekOrigin.End);

                return true;
            }
            catch
            {

            }

            return false;
        }
        private const string xml_start_node = "<XML%date>\r\n\r\n";
        /// <summary>
        /// Overload that discards the clock time used.
        /// </summary>
        internal static string XMLStartNodeContent()
        {
            string clock_time = null;

            return XMLStartNodeContent(ref clock_time);
        }
        internal static string XMLStartNodeContent(ref string clock_time)
        {
            // The ref overload returns the time it inserted, so a caller can reuse it; a time T
            // gives <XML filestart="T">.
            clock_time = cTime.GetClockTimeNow();

            return xml_start_node.Replace("%date", " filestart=\"" + clock_time + "\"");
        }

        private const string xml_end_node = "</XML>\r\n";
        internal static string XMLEndNodeContent()
        {
            int length = 0;

            return XMLEndNodeContent(ref length);
        }
        /// <summary>
        /// Reports the tag's length so callers can seek back over it.
        /// </summary>
        internal static string XMLEndNodeContent(ref int length)
        {
            length = xml_end_node.Length;

            return xml_end_node;
        }

        private const string xml_encoding_node = "<ENCODING%encoding />\r\n\r\n";
        internal static string XMLEncodingNodeContent(System.Text.Encoding stream_encoder, System.Text.Encoding app_encoder)
        {
            // Joins eight properties per encoding with commas: ToString, EncodingName, CodePage,
            // BodyName, HeaderName, WebName, WindowsCodePage and the hash code.
            string stream_encoder_hash = stream_encoder.ToString() + ",";

            stream_encoder_hash += stream_encoder.EncodingName + ",";

            stream_encoder_hash += stream_encoder.CodePage.ToString() + ",";
            stream_encoder_hash += stream_encoder.BodyName + ",";
            stream_encoder_hash += stream_encoder.HeaderName + ",";
            stream_encoder_hash += stream_encoder.WebName + ",";
            stream_encoder_hash += stream_encoder.WindowsCodePage.ToString() + ",";
            stream_encoder_hash += stream_encoder.GetHashCode().ToString() + "";

            string app_encoder_hash = app_encoder.ToString() + ",";

            app_encoder_hash += app_encoder.EncodingName + ",";

            app_encoder_hash += app_encoder.CodePage.ToString() + ",";
            app_encoder_hash += app_encoder.BodyName + ",";
            app_encoder_hash += app_encoder.HeaderName + ",";
            app_encoder_hash += app_encoder.WebName + ",";
            app_encoder_hash += app_encoder.WindowsCodePage.ToString() + ",";
            app_encoder_hash += app_encoder.GetHashCode().ToString() + "";

            // Gives <ENCODING file="..." app="..." /> followed by two blank-line breaks.
            return xml_encoding_node.Replace("%encoding", " file=\"" + stream_encoder_hash + "\" app=\"" + app_encoder_hash + "\"");

        }

        private const string xml_info_node = "<INFO%info />\r\n\r\n";
        internal static string XMLInfoNodeContent()
        {
            string ret_val_hw = "";
            // Development builds add DevelopmentInfo after the hardware id; otherwise the string
            // ends at "#" plus m_hw_id.
            if (cProbitFramework.cProbitDeviceInformation.m_development_status == true)
                ret_val_hw = cProbitFramework.cProbitDeviceInformation.Name + " " + cProbitFramework.cProbitDeviceInformation.FWVersion + " " + cProbitFramework.cProbitDeviceInformation.Date + " #" + cProbitFramework.cProbitDeviceInformation.m_hw_id.ToString() + " " + cProbitFramework.cProbitDeviceInformation.DevelopmentInfo;
            else
                ret_val_hw = cProbitFramework.cProbitDeviceInformation.Name + " " + cProbitFramework.cProbitDeviceInformation.FWVersion + " " + cProbitFramework.cProbitDeviceInformation.Date + " #" + cProbitFramework.cProbitDeviceInformation.m_hw_id.ToString();

            string ret_val_sw = "";

            // Software text is the OS version, then the program name, then the program version.
            ret_val_sw = cGlobalApplication.m_os_version + " ProbitBench " + cGlobalApplication.m_program_version;

            return xml_info_node.Replace("%info", " hardware=\"" + ret_val_hw + "\" software=\"" + ret_val_sw + "\"");
        }

        private const string xml_index_node = "<INDEX%time%previndex />\r\n\r\n";
        /// <summary>
        /// The pos attribute is added inside the previndex replacement, so it always comes after
        /// previndex.
        /// </summary>
        internal static string XMLIndexNodeContent(UInt64 time, long prev_index_pos, long current_index_pos)
        {
            string time_content = " time=\"" + time.ToString() + "\"";
            string prev_index_content = " previndex=\"" + prev_index_pos.ToString() + "\"";

            // Only with the command-line flag set does the node carry its own position as well.
            if (cCommandLine.m_xml_index_position == true)
                prev_index_content += " pos=\"" + current_index_pos.ToString() + "\"";

            return xml_index_node.Replace("%time", time_content).Replace("%previndex", prev_index_content);
        }

        /// <summary>
        /// Does nothing unless final_index_creation is true; then closes the writer, hashes the
        /// file and appends a signature comment.
        /// </summary>
        bool WriteFinalIndexXML(bool final_index_creation)
        {
            if (final_index_creation == true)
            {
                if (m_filestream != null)
                {
                    // Closing before hashing gets every buffered byte into the file and frees it
                    // to be reopened for reading.
                    m_filestream.Flush();
                    m_filestream.Close();
                    m_filestream.Dispose();
                    m_filestream = null;
                }

                string md5_signature = "";
                FileStream stream_sha256 = null;
                try
                {
                    stream_sha256 = new FileStream(m_file_name, FileMode.Open, FileAccess.Read);

                    if (stream_sha256 != null)
                    {
                        // Hex SHA-256 of the whole file, then the literal "<SIGNATURE_SALT>", then
                        // the decimal salt.
                        md5_signature = cArrayConvert.ToString(SHA256.Create().ComputeHash(stream_sha256), null, "X2") +
                            "<SIGNATURE_SALT>" +
                            m_index_temp.ToString();
                        m_index_temp = 0;

                        // That string is encoded with the application encoder and hashed again
                        // with MD5, formatted lower-case "x2".
                        md5_signature = cArrayConvert.ToString(MD5.Create().ComputeHash(cGlobalApplication.UsedEncoder.GetBytes(md5_signature)), null, "x2");

                        stream_sha256.Close();
                        stream_sha256 = null;
                    }
                }
                catch
                {
                    // On any failure the signature is dropped and the salt is still reset, so a
                    // later final index starts from 0.
                    md5_signature = "";
                    m_index_temp = 0;

                    if (stream_sha256 != null)
                    {
                        stream_sha256.Close();
                        stream_sha256 = null;
                    }
                }

                // With no signature, nothing is appended and the method still reports true.
                if (md5_signature == "")
                {
                    return true;
                }

                // ####

                StreamWriter stream = null;
                try
                {
                    stream = File.AppendText(m_file_name);

                    if (stream != null)
                    {
                        stream.BaseStream.Seek(0, SeekOrigin.End);
                        // The signature is appended as an XML comment at the end of the file,
                        // after the closing tag.
                        stream.Write("<!--SIGNATURE value=\"" + md5_signature + "\"-->");
                        stream.Flush();
                        stream.Dispose();
                        stream = null;
                    }
                }
                catch
                {
                    // Disposes the appender if appending failed partway; the signature is then
                    // simply not written.
                    if (stream != null)
                    {
                        stream.Flush();
                        stream.Dispose();
                        stream = null;
                    }
                }

                md5_signature = "";
            }

            return true;
        }
    }

    // ##############################################################################
    // ##############################################################################
    // ##############################################################################

    internal class cIndex
    {
        // ######################################################################
        // ######################################################################
        // ######################################################################

        public cIndex(UInt64 timestamp, UInt64 file_position)
        {
            // Pairs an unsigned 64-bit timestamp with an unsigned 64-bit file position.
            this.m_timestamp = timestamp;
            this.m_file_position = file_position;
        }

        // ######################################################################
        // ######################################################################
        // ######################################################################

        public UInt64 m_timestamp = 0;
        public UInt64 m_file_position = 0;
    }

    // ##############################################################################
    // ##############################################################################
    // ##############################################################################
}
