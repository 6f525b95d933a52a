using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SupportLibrary.ConfigurationHandler
{
    /// <summary>
    /// Typed access to a settings file of "name=value" lines; values are written in the invariant
    /// culture. In cached mode the file is read once here and writes stay in memory until
    /// WriteCache; otherwise every access goes to the file.
    /// </summary>
    public class cConfigurationHandler2
    {
        private cConfigurationHandler m_handler;
        private bool m_cached_mode;

        public cConfigurationHandler2(string filename, bool cached_mode)
        {
            m_handler = new cConfigurationHandler(filename);
            m_cached_mode = cached_mode;
            if (m_cached_mode)
                m_handler.Load();
        }

        /// <summary>Empties the file.</summary>
        public bool Clear()
        {
            m_handler.Clear();
            return m_handler.Store();
        }

        public bool WriteCache()
        {
            if (m_cached_mode)
                return m_handler.Store();
            return true;
        }

        public bool WriteVariable<T>(string name, T value)
        {
            try
            {
                string text = "";
                if (value != null)
                    text = TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
                if (!m_cached_mode)
                    m_handler.Load();
                m_handler.ModifyAddConfig(name, text);
                if (!m_cached_mode)
                    return m_handler.Store();
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Reads the entry name into value. Returns false and leaves value unchanged when the entry
        /// is missing or does not convert to T.
        /// </summary>
        public bool ReadVariable<T>(string name, ref T value)
        {
            try
            {
                string text = ReadText(name);
                if (text == null)
                    return false;
                if (typeof(T) == typeof(Type))
                    return ReadType(text, ref value);
                value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>Reads a type stored by its full name from the given assembly.</summary>
        public bool ReadVariable<T>(string name, ref T value, string assembly)
        {
            string text = ReadText(name);
            if (text == null)
                return false;
            return ReadType(text + ", " + assembly, ref value);
        }

        /// <summary>Reads a text entry cut to at most max_length characters.</summary>
        public bool ReadVariable(string name, ref string value, int max_length)
        {
            string text = ReadText(name);
            if (text == null)
                return false;
            if (text.Length > max_length)
                text = text.Substring(0, max_length);
            value = text;
            return true;
        }

        /// <summary>Reads the entries name0, name1, ... up to the first missing one; false when there is none.</summary>
        public bool ReadVariableList<T>(string name, ref List<T> list)
        {
            List<T> result = new List<T>();
            T value = default(T);
            while (ReadVariable<T>(name + result.Count.ToString(), ref value))
                result.Add(value);
            if (result.Count == 0)
                return false;
            list = result;
            return true;
        }

        private string ReadText(string name)
        {
            if (!m_cached_mode)
                m_handler.Load();
            string text = null;
            m_handler.GetConfig(name, ref text);
            return text;
        }

        private static bool ReadType<T>(string type_name, ref T value)
        {
            object type = Type.GetType(type_name);
            if (type == null)
                return false;
            value = (T)type;
            return true;
        }
    }
}
