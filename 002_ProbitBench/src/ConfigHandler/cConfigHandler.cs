/*
 * Keeps a simple name=value text file and offers typed reads and writes of single entries. Each
 * line is parsed into a cConfigData that remembers the raw text and whether it held an '=', and
 * SearchLine finds the first valid entry with a given name. In cached mode the constructor loads
 * the file once, and writes stay in memory until WriteCache or Clear saves them; otherwise each
 * read reloads the file, and each write reloads, updates and rewrites it. Any read failure returns
 * false and leaves the ref argument unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace ConfigHandler
{
	public class cConfigHandler
	{
		/// <summary>
		/// One line of the file; m_valid marks lines that contained the separator, and only those
		/// can be found by name or written back.
		/// </summary>
		private class cConfigData
		{
			private const string SPLIT = "=";

			internal string m_name;
			internal string m_value;
			internal string m_line;
			internal bool m_valid;



			internal cConfigData()
			{
				m_name = "";
				m_value = "";
				m_line = "";
				m_valid = false;
			}

			internal cConfigData(string line)
			{
				m_name = "";
				m_value = "";
				m_line = "";
				m_valid = false;
				SetLine(line);
			}
			internal cConfigData(string name, string value)
			{
				m_name = name;
				m_value = value;
				m_valid = true;
				m_line = GetLine();
			}


			/// <summary>
			/// Builds an entry only when T has exactly one public property, using that property's
			/// name and item.ToString() as the value; otherwise the result is an invalid, empty
			/// entry.
			/// </summary>
			internal static cConfigData GetConfigData<T>(T item) where T : class
			{
				System.Reflection.PropertyInfo[] pia = typeof(T).GetProperties();
				if (pia.Length == 1)
				{
					string name = pia[0].Name;
					string value = item.ToString();
					return new cConfigData(name, value);
				}
				return new cConfigData();
			}

			internal string GetLine()
			{
				if (m_valid)
				{
					return m_name + SPLIT + m_value;
				}
				return m_line;
			}

			internal void SetLine(string line)
			{
				int index = line.IndexOf(SPLIT);
				if (index >= 0)
				{
					// The name is everything before the first '=', with all spaces removed, while
					// the value keeps its spacing and may itself contain '='; for example, ' a b
					// =x=1' gives the name 'ab' and the value 'x=1'.
					m_name = line.Substring(0, index).Replace(" ", "");
					m_value = line.Substring(index + SPLIT.Length);
					m_line = line;
					m_valid = true;
				}
				else
				{
					m_name = "";
					m_value = "";
					m_line = line;
					m_valid = false;
				}
			}

		}



		private bool m_cached_mode;
		private List<cConfigData> m_cached_config;
		private string m_filename;


		public cConfigHandler(string filename, bool cached_mode)
		{
			m_filename = filename;
			m_cached_mode = cached_mode;
			if (m_cached_mode)
			{
				m_cached_config = ReadConfigData();
			}
		}

		public bool Clear()
		{
			List<cConfigData> config = null;
			if (m_cached_mode)
			{
				m_cached_config.Clear();
				config = m_cached_config;
			}
			else
			{
				config = new List<cConfigData>();
			}
			WriteConfigData(config);
			return true;
		}



		public bool WriteVariable(string name, object item)
		{
			try
			{
				List<cConfigData> config = null;
				if (m_cached_mode)
				{
					config = m_cached_config;
				}
				else
				{
					config = ReadConfigData();
				}
				// A name that is already present is replaced in place, keeping its position in the
				// file; a new name is appended. Any exception, such as a null item, returns false.
				cConfigData store = new cConfigData(name, item.ToString());
				int index = SearchLine(store.m_name, config);
				if (index >= 0)
				{
					config[index] = store;
				}
				else
				{
					config.Add(store);
				}
				// In cached mode the change exists only in memory until WriteCache is called.
				if (!m_cached_mode)
				{
					WriteConfigData(config);
				}
				return true;
			}
			catch { }
			return false;
		}

		public bool WriteCache()
		{
			if (m_cached_mode)
			{
				WriteConfigData(m_cached_config);
			}
			return true;
		}




		private string ReadValue(string name)
		{
			try
			{
				List<cConfigData> config = null;
				if (m_cached_mode)
				{
					config = m_cached_config;
				}
				else
				{
					config = ReadConfigData();
				}
				int index = SearchLine(name, config);
				if (index >= 0)
				{
					return config[index].m_value;
				}
			}
			catch
			{
				
			}
			// Reached both for a missing name and for any failure while loading, so callers cannot
			// tell the two apart.
			throw new ArgumentException();
		}

		public bool ReadVariable(string name, ref string item)
		{
			try
			{
				string store = ReadValue(name);
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref int item)
		{
			try
			{
				int store = Convert.ToInt32(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref bool item)
		{
			try
			{
				bool store = Convert.ToBoolean(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref double item)
		{
			try
			{
				double store = Convert.ToDouble(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref byte item)
		{
			try
			{
				byte store = Convert.ToByte(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref ushort item)
		{
			try
			{
				ushort store = Convert.ToUInt16(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}


		public bool ReadVariable(string name, ref int? item)
		{
			try
			{
				int store = Convert.ToInt32(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref bool? item)
		{
			try
			{
				bool store = Convert.ToBoolean(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref double? item)
		{
			try
			{
				double store = Convert.ToDouble(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref byte? item)
		{
			try
			{
				byte store = Convert.ToByte(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref ushort? item)
		{
			try
			{
				ushort store = Convert.ToUInt16(ReadValue(name));
				item = store;
				return true;
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Accepts the Point.ToString form: '{X=3,Y=4}' reduces to '3,4' and yields Point(3,4). A
		/// bare '3,4' also works, and any value that does not split into exactly two parts returns
		/// false.
		/// </summary>
		public bool ReadVariable(string name, ref Point item)
		{
			try
			{
				string s = ReadValue(name);
				s = s.Replace(" ", "");
				s = s.Replace("{", "");
				s = s.Replace("}", "");
				s = s.Replace("X=", "");
				s = s.Replace("Y=", "");
				string[] sa = s.Split(',');
				if (sa.Length == 2)
				{
					int x = Convert.ToInt32(sa[0]);
					int y = Convert.ToInt32(sa[1]);
					item = new Point(x, y);
					return true;
				}
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref Type item)
		{
			try
			{
				string value = ReadValue(name);
				// Type.GetType returns null for a name it cannot resolve; that gives false but
				// still overwrites item with null.
				item = Type.GetType(value);
				return (item != null);
			}
			catch { }
			return false;
		}

		public bool ReadVariable(string name, ref Type item, string assembly)
		{
			try
			{
				string value = ReadValue(name);
				item = Type.GetType(value + ", " + assembly);
				return (item != null);
			}
			catch { }
			return false;
		}

		private int SearchLine(string search_name, List<cConfigData> config)
		{
			int index = -1;
			if ((search_name != null) && (config != null))
			{
				for (int i = 0; i < config.Count; i++)
				{
					// Only the first match counts, so a duplicate name later in the file is never
					// read or replaced.
					if ((config[i].m_name == search_name) && (config[i].m_valid))
					{
						index = i;
						break;
					}
				}
			}
			return index;
		}

		private List<cConfigData> ReadConfigData()
		{
			List<cConfigData> config = new List<cConfigData>();
			if (File.Exists(m_filename))
			{
				StreamReader sr = null;
				try
				{
					// If the file cannot be opened, the result is an empty list, the same as when
					// the file does not exist.
					sr = File.OpenText(m_filename);
				}
				catch
				{
					if (sr != null) sr.Close();
					sr = null;
				}
				if (sr != null)
				{
					bool quit = false;
					while (!quit)
					{
						try
						{
							// At end of file ReadLine returns null, SetLine then throws on it, and
							// the catch ends the loop; an I/O error ends the loop the same way and
							// keeps the lines read so far.
							string line = sr.ReadLine();
							config.Add(new cConfigData(line));
						}
						catch { quit = true; }
					}
					sr.Close();
				}
			}
			return config;
		}

		private void WriteConfigData(List<cConfigData> config)
		{
			if (config != null)
			{
				StreamWriter sw = null;
				try
				{
					sw = File.CreateText(m_filename);
					for (int i = 0; i < config.Count; i++)
					{
						// Lines without '=' are dropped here, so saving rewrites the file with
						// only name=value entries.
						if (config[i].m_valid)
						{
							sw.WriteLine(config[i].GetLine());
						}
					}
					sw.Flush();
					sw.Close();
				}
				catch 
				{
					// A failure while writing is swallowed, and whatever was written so far stays,
					// since CreateText has already emptied the old file.
					if (sw != null) sw.Close();
				}
			}
		}

	}
}
