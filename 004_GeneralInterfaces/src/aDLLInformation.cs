	/*
	 * Holds a library's name, four-part version and license notes in public fields that a derived
	 * class fills in, and formats them as text.
	 */
	using System;

	namespace GeneralInterfaces
	{
		public abstract class aDLLInformation
		{
			//
			public String m_dll_name;
			public int m_dll_version;
			public int m_dll_minor;
			public int m_dll_build;
			public int m_dll_revision;
			public String m_dll_license_notes;
			//
			public String GetDLLNameVersion()
			{
				return (GetDLLName() + " " + GetDLLVersion());
			}
			public String GetDLLName()
			{
				return (m_dll_name);
			}
			public String GetDLLVersion()
			{
				return (m_dll_version.ToString() + "." + m_dll_minor.ToString() + "." + m_dll_build.ToString() + "." + m_dll_revision.ToString());
			}
			public String GetDLLLicenseNotes()
			{
				return m_dll_license_notes;
			}
		}
	}
