using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;

namespace ProbitConstants.Tag
{
    /// <summary>
    /// One node of the XML-like time stream text: &lt;NAME attr="value" ...&gt; children &lt;/NAME&gt;
    /// or &lt;NAME ... /&gt;.
    /// </summary>
    public class cTagNode
    {
        public string m_tag_name = "";
        public Dictionary<string, string> m_attributes = new Dictionary<string, string>();
        public List<cTagNode> m_child_nodes = new List<cTagNode>();

        public bool GetAttribute<T>(string name, ref T value)
        {
            string text;
            if (!m_attributes.TryGetValue(name, out text)) { return false; }
            try
            {
                value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Parses the first complete node of text and cuts it (and what stands before it) off text.
        /// Returns null and leaves text as it was if no complete node is found.
        /// </summary>
        public static cTagNode CreateTagNode(ref string text)
        {
            return CreateTagNodeFilter(ref text, null);
        }

        /// <summary>
        /// As CreateTagNode; the children of a node are parsed only if its name is in filter
        /// (ignoring case). A null filter parses all.
        /// </summary>
        public static cTagNode CreateTagNodeFilter(ref string text, string[] filter)
        {
            if (text == null) { return null; }
            int pos = 0;
            cTagNode node = Parse(text, ref pos, filter, true);
            if (node != null) { text = text.Substring(pos); }
            return node;
        }

        private static cTagNode Parse(string text, ref int pos, string[] filter, bool parse_children)
        {
            int start = text.IndexOf('<', pos);
            // skip closing tags and declarations standing before the node
            while (start >= 0 && start + 1 < text.Length && (text[start + 1] == '/' || text[start + 1] == '?' || text[start + 1] == '!'))
            {
                start = text.IndexOf('<', start + 1);
            }
            if (start < 0) { return null; }
            int i = start + 1;
            while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '>' && text[i] != '/') { i++; }
            if (i >= text.Length || i == start + 1) { return null; }
            cTagNode node = new cTagNode();
            node.m_tag_name = text.Substring(start + 1, i - start - 1);
            // attributes
            while (true)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) { i++; }
                if (i >= text.Length) { return null; }
                if (text[i] == '/')
                {
                    if (i + 1 >= text.Length || text[i + 1] != '>') { return null; }
                    pos = i + 2;
                    return node;
                }
                if (text[i] == '>') { i++; break; }
                int eq = text.IndexOf('=', i);
                if (eq < 0 || eq + 1 >= text.Length || text[eq + 1] != '"') { return null; }
                int end = text.IndexOf('"', eq + 2);
                if (end < 0) { return null; }
                node.m_attributes[text.Substring(i, eq - i).Trim()] = Unescape(text.Substring(eq + 2, end - eq - 2));
                i = end + 1;
            }
            bool parse = parse_children && (filter == null || Array.Exists(filter, f => f.Equals(node.m_tag_name, StringComparison.InvariantCultureIgnoreCase)));
            string closing = "</" + node.m_tag_name + ">";
            if (!parse)
            {
                int close = text.IndexOf(closing, i, StringComparison.Ordinal);
                if (close < 0) { return null; }
                pos = close + closing.Length;
                return node;
            }
            while (true)
            {
                int next = text.IndexOf('<', i);
                if (next < 0) { return null; }
                if (string.CompareOrdinal(text, next, closing, 0, closing.Length) == 0)
                {
                    pos = next + closing.Length;
                    return node;
                }
                int child_pos = next;
                cTagNode child = Parse(text, ref child_pos, null, true);
                if (child == null) { return null; }
                node.m_child_nodes.Add(child);
                i = child_pos;
            }
        }

        public static string Escape(string text, bool full)
        {
            if (full) { return SecurityElement.Escape(text); }
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace("\"", "&quot;");
        }

        public static string Unescape(string text)
        {
            return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }
}
