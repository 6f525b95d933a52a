using System.Collections.Generic;

namespace SupportLibrary.ConfigurationHandler
{
    /// <summary>
    /// A settings file of "name=value" lines, held in memory between Load and Store. Names are
    /// case-sensitive; the value is everything after the first '='.
    /// </summary>
    public class cConfigurationHandler
    {
        private const char SPLIT = '=';

        private string m_filename;
        private List<string> m_names = new List<string>();
        private List<string> m_values = new List<string>();

        public cConfigurationHandler(string filename)
        {
            m_filename = filename;
        }

        /// <summary>Replaces the entries in memory by those of the file; false when it cannot be read.</summary>
        public bool Load()
        {
            Clear();
            try
            {
                foreach (string line in System.IO.File.ReadAllLines(m_filename))
                {
                    int index = line.IndexOf(SPLIT);
                    if (index > 0)
                        ModifyAddConfig(line.Substring(0, index).Trim(), line.Substring(index + 1));
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>Writes the entries in memory to the file; false when it cannot be written.</summary>
        public bool Store()
        {
            try
            {
                string[] lines = new string[m_names.Count];
                for (int i = 0; i < m_names.Count; i++)
                    lines[i] = m_names[i] + SPLIT + m_values[i];
                System.IO.File.WriteAllLines(m_filename, lines);
                return true;
            }
            catch
            {
            }
            return false;
        }

        public void Clear()
        {
            m_names.Clear();
            m_values.Clear();
        }

        /// <summary>The value of the entry name; false (value unchanged) when there is none.</summary>
        public bool GetConfig(string name, ref string value)
        {
            int index = m_names.IndexOf(name);
            if (index < 0)
                return false;
            value = m_values[index];
            return true;
        }

        /// <summary>Sets the entry name, adding it at the end when it is new.</summary>
        public void ModifyAddConfig(string name, string value)
        {
            int index = m_names.IndexOf(name);
            if (index < 0)
            {
                m_names.Add(name);
                m_values.Add(value);
            }
            else
                m_values[index] = value;
        }
    }
}
