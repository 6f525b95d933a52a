using System;
using System.Collections.Generic;
using System.Globalization;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;

namespace ProbitConstants.TimeElement
{
    /// <summary>One named value of a time element.</summary>
    public struct sData
    {
        public string m_name;
        public object m_data;
        public string m_description;

        public sData(string name, object data, string description = null)
        {
            m_name = name;
            m_data = data;
            m_description = description;
        }
    }

    public enum eTimeEventTag
    {
        TIME_EVENT,
        MEASURE_EVENT,
    }

    public enum eTimeStreamID
    {
        TIMING_DATA = 0,
        DALI_DATA = 1,
        SESSION_DATA = 3,
        TIME_EVENT_DATA = 9,
    }

    /// <summary>
    /// One event (a value: copies are independent) of a time stream: time stamp, tag (any enum), creator and named values.
    /// Written as &lt;TAG time="" stream="" tagtype="" creator=""&gt; DATA nodes &lt;/TAG&gt;.
    /// </summary>
    public struct cTimeElement
    {
        public static string m_params_event_time = "Event time";
        public static string m_params_frame_value = "Frame";
        public static string m_params_idle_time = "Idle time before begin";

        public ulong m_time;
        public Enum m_tag;
        public eCreator m_creator;
        public List<sData> m_data;

        public cTimeElement(ulong time, Enum tag, eCreator creator, List<sData> data)
        {
            m_time = time;
            m_tag = tag;
            m_creator = creator;
            m_data = data ?? new List<sData>();
        }

        public ulong GetTime() { return m_time; }

        public Enum GetTag() { return m_tag; }

        public bool GetData<T>(string name, ref T value)
        {
            if (m_data == null) { return false; }
            foreach (sData data in m_data)
            {
                if (data.m_name == name) { return ConvertData(data.m_data, ref value); }
            }
            return false;
        }

        /// <summary>Value of the name prefix + name (a block written with a name prefix).</summary>
        public bool GetData<T>(string prefix, string name, out T value)
        {
            value = default(T);
            return GetData((prefix ?? "") + name, ref value);
        }

        /// <summary>As GetData with ref; value is default_value when the name is not found.</summary>
        public bool GetData<T>(string name, out T value, T default_value = default(T))
        {
            value = default_value;
            return GetData(name, ref value);
        }

        internal static bool ConvertData<T>(object data, ref T value)
        {
            if (data is T)
            {
                value = (T)data;
                return true;
            }
            if (data == null) { return false; }
            try
            {
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum)
                {
                    value = (T)(data is string ? Enum.Parse(type, (string)data) : Enum.ToObject(type, data));
                }
                else if (type == typeof(byte[]) && data is string)
                {
                    value = (T)(object)cDataXMLConverter.ParseBytes((string)data);
                }
                else if (type == typeof(string))
                {
                    value = (T)(object)Convert.ToString(data, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = (T)Convert.ChangeType(data, type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public string ToString(int stream_id, string prefix, string indent)
        {
            string name = (m_tag != null) ? m_tag.ToString() : "ELEMENT";
            string text = prefix + "<" + name + " time=\"" + m_time.ToString(CultureInfo.InvariantCulture) + "\" stream=\"" + stream_id.ToString(CultureInfo.InvariantCulture) + "\"";
            if (m_tag != null) { text += " tagtype=\"" + m_tag.GetType().FullName + "\""; }
            text += " creator=\"" + m_creator.ToString() + "\">\r\n";
            foreach (sData data in m_data ?? new List<sData>())
            {
                text += cDataXMLConverter.GetXML(data, prefix + indent);
            }
            return text + prefix + "</" + name + ">";
        }

        /// <summary>
        /// Builds an element from a node. A node without time, stream or tag type (a report node)
        /// is accepted only when report_meta_returns_success_only or report_view_returns_success_only is set.
        /// </summary>
        public static bool FromNode(cTagNode node, ref cTimeElement element, ref int stream_id, bool report_meta_returns_success_only = false, bool report_view_returns_success_only = false)
        {
            if (node == null) { return false; }
            bool report_only = report_meta_returns_success_only || report_view_returns_success_only;
            ulong time = 0;
            int id = 0;
            string tag_type = null;
            Enum tag = null;
            if (node.GetAttribute("tagtype", ref tag_type))
            {
                Type type = FindType(tag_type);
                if (type != null && Enum.IsDefined(type, node.m_tag_name)) { tag = (Enum)Enum.Parse(type, node.m_tag_name); }
            }
            bool complete = node.GetAttribute("time", ref time) & node.GetAttribute("stream", ref id) & (tag != null);
            if (!complete && !report_only) { return false; }
            string creator_text = null;
            eCreator creator = default(eCreator);
            if (node.GetAttribute("creator", ref creator_text)) { Enum.TryParse(creator_text, out creator); }
            List<sData> data = new List<sData>();
            foreach (cTagNode child in node.m_child_nodes)
            {
                sData d;
                if (cDataXMLConverter.FromNode(child, out d)) { data.Add(d); }
            }
            element = new cTimeElement(time, tag, creator, data);
            stream_id = id;
            return true;
        }

        internal static Type FindType(string full_name)
        {
            Type type = Type.GetType(full_name);
            if (type != null) { return type; }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(full_name);
                if (type != null) { return type; }
            }
            return null;
        }
    }

    /// <summary>Writes and reads one sData as a DATA node.</summary>
    public static class cDataXMLConverter
    {
        /// <summary>true: all XML special characters are escaped; false: only those the reader needs.</summary>
        public static bool m_use_full_harmonizer = true;

        public static string GetXML(sData data, string prefix)
        {
            string type = (data.m_data != null) ? data.m_data.GetType().FullName : "";
            string value;
            if (data.m_data is byte[]) { value = BitConverter.ToString((byte[])data.m_data); }
            else if (data.m_data is aProbitDataType)
            {
                // payload types are written as their Probit bytes
                List<byte> bytes = new List<byte>();
                ((aProbitDataType)data.m_data).ToBytes(bytes);
                value = BitConverter.ToString(bytes.ToArray());
            }
            else { value = Convert.ToString(data.m_data, CultureInfo.InvariantCulture) ?? ""; }
            return prefix + "<DATA name=\"" + cTagNode.Escape(data.m_name ?? "", m_use_full_harmonizer) + "\" type=\"" + type + "\" value=\"" + cTagNode.Escape(value, m_use_full_harmonizer) + "\"" + ((data.m_description != null) ? " description=\"" + cTagNode.Escape(data.m_description, m_use_full_harmonizer) + "\"" : "") + " />\r\n";
        }

        internal static bool FromNode(cTagNode node, out sData data)
        {
            data = new sData();
            string name = null, type_name = "", value = null, description = null;
            if (!node.GetAttribute("name", ref name) || !node.GetAttribute("value", ref value)) { return false; }
            node.GetAttribute("type", ref type_name);
            node.GetAttribute("description", ref description);
            object result = value;
            Type type = string.IsNullOrEmpty(type_name) ? null : cTimeElement.FindType(type_name);
            if (string.IsNullOrEmpty(type_name)) { result = null; }
            else if (type == typeof(byte[])) { result = ParseBytes(value); }
            else if (type != null && type.IsEnum) { result = Enum.Parse(type, value); }
            else if (type != null && typeof(aProbitDataType).IsAssignableFrom(type))
            {
                bool is_multi_data;
                result = aProbitDataType.FromBytes(new List<byte>(ParseBytes(value)), true, type, out is_multi_data);
            }
            else if (type != null && (type.IsPrimitive || type == typeof(decimal) || type == typeof(DateTime)))
            {
                result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            data = new sData(name, result, description);
            return true;
        }

        internal static byte[] ParseBytes(string text)
        {
            if (text.Length == 0) { return new byte[0]; }
            string[] parts = text.Split('-');
            byte[] bytes = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++) { bytes[i] = byte.Parse(parts[i], NumberStyles.HexNumber); }
            return bytes;
        }
    }
}
