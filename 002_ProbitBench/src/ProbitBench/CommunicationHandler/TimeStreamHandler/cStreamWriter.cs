/*
 * Builds the header, footer and index lines of the XML time-stream files by filling placeholders
 * in fixed templates. The start, encoding and info nodes record the file's start time, both
 * encodings, and the device and program. The end node closes the XML element. Index nodes carry a
 * time and the position of the previous index, so a reader can walk them backwards from the end of
 * the file.
 */
using ProbitBench.ProbitFramework;
using System.Text;

namespace ProbitBench.CommunicationHandler.TimeStreamHandler
{
    internal static class cStreamWriter
    {
        /// <summary>
        /// Templates: each %name placeholder is replaced by attribute text that begins with a
        /// space, and the trailing blank lines separate the nodes in the file.
        /// </summary>
        private const string xml_start_node = "<XML%date>\r\n\r\n";
        private const string xml_end_node = "</XML>\r\n";
        private const string xml_encoding_node = "<ENCODING%encoding />\r\n\r\n";
        private const string xml_info_node = "<INFO%info />\r\n\r\n";
        private const string xml_index_node = "<INDEX%time%previndex />\r\n\r\n";

        internal static string XMLStartNodeContent()
        {
            string dummy = null;
            return XMLStartNodeContent(ref dummy);
        }
        /// <summary>
        /// The current clock time is also returned through clock_time, so the caller can reuse the
        /// exact value written into filestart.
        /// </summary>
        internal static string XMLStartNodeContent(ref string clock_time)
        {
            clock_time = SupportLibrary.Time.cTime.GetClockTimeNowString();
            return xml_start_node.Replace("%date", " filestart=\"" + clock_time + "\"");
        }
        internal static string XMLEndNodeContent()
        {
            int dummy = 0;
            return XMLEndNodeContent(ref dummy);
        }
        /// <summary>
        /// length is the template's length in characters.
        /// </summary>
        internal static string XMLEndNodeContent(ref int length)
        {
            length = xml_end_node.Length;
            return xml_end_node;
        }
        /// <summary>
        /// Each encoder is described by eight comma-separated values: type name, encoding name,
        /// code page, body name, header name, web name, Windows code page and hash code.
        /// </summary>
        internal static string XMLEncodingNodeContent(Encoding stream_encoder, Encoding app_encoder)
        {
            string stream_encoder_infos = stream_encoder.ToString() + ",";
            stream_encoder_infos += stream_encoder.EncodingName + ",";
            stream_encoder_infos += stream_encoder.CodePage.ToString() + ",";
            stream_encoder_infos += stream_encoder.BodyName + ",";
            stream_encoder_infos += stream_encoder.HeaderName + ",";
            stream_encoder_infos += stream_encoder.WebName + ",";
            stream_encoder_infos += stream_encoder.WindowsCodePage.ToString() + ",";
            stream_encoder_infos += stream_encoder.GetHashCode().ToString();

            string app_encoder_infos = app_encoder.ToString() + ",";
            app_encoder_infos += app_encoder.EncodingName + ",";
            app_encoder_infos += app_encoder.CodePage.ToString() + ",";
            app_encoder_infos += app_encoder.BodyName + ",";
            app_encoder_infos += app_encoder.HeaderName + ",";
            app_encoder_infos += app_encoder.WebName + ",";
            app_encoder_infos += app_encoder.WindowsCodePage.ToString() + ",";
            app_encoder_infos += app_encoder.GetHashCode().ToString();

            return xml_encoding_node.Replace("%encoding", " file=\"" + stream_encoder_infos + "\" app=\"" + app_encoder_infos + "\"");
        }
        internal static string XMLInfoNodeContent()
        {
            string neu = "";
            // Development builds also get DevelopmentFullInfo appended after the hardware id.
            if(cProbitFramework.cProbitDeviceInformation.m_development_status)
            {
                neu += cProbitFramework.cProbitDeviceInformation.Name + " " + cProbitFramework.cProbitDeviceInformation.FWVersion + " " + cProbitFramework.cProbitDeviceInformation.Date + " #" + cProbitFramework.cProbitDeviceInformation.m_hw_id.ToString() + " " + cProbitFramework.cProbitDeviceInformation.DevelopmentFullInfo;
            }
            else
            {
                neu += cProbitFramework.cProbitDeviceInformation.Name + " " + cProbitFramework.cProbitDeviceInformation.FWVersion + " " + cProbitFramework.cProbitDeviceInformation.Date + " #" + cProbitFramework.cProbitDeviceInformation.m_hw_id.ToString();
            }
            string software = "";
            software += cGlobalApplication.m_os_version + " ProbitBench " + cGlobalApplication.m_program_version;
            return xml_info_node.Replace("%info", " hardware=\"" + neu + "\" software=\"" + software + "\"");
        }
        /// <summary>
        /// Example: time 500 and prev_index_pos -1 give &lt;INDEX time="500" previndex="-1" /&gt;.
        /// The pos attribute is added only when the command-line option is set. A negative
        /// previndex ends the backward walk in ReadIndicesOfFilestream.
        /// </summary>
        internal static string XMLIndexNodeContent(ulong time, long prev_index_pos, long current_index_pos)
        {
            string time_info = " time=\"" + time.ToString() + "\"";
            string previndex_info = " previndex=\"" + prev_index_pos.ToString() + "\"";
            if(cCommandLine.m_xml_index_position)
            {
                previndex_info += " pos=\"" + current_index_pos.ToString() + "\"";
            }
            return xml_index_node.Replace("%time", time_info).Replace("%previndex", previndex_info);
        }
    }
}
