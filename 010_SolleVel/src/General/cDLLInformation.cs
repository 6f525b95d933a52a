/*
 * Fills the inherited name, version and license fields once, at construction. The static
 * m_dll_info instance exposes them to the test root and the sequences, which pass its name and
 * version to their node-creation calls.
 */
using System;
using System.Reflection;
using GeneralInterfaces;

namespace SolleVel.General
{
	public class cDLLInformation : aDLLInformation
	{
		// constructor:
		public cDLLInformation()
		{
			m_dll_name = "BRANELOR Developer";
			m_dll_version = Assembly.GetAssembly(typeof(cDLLInformation)).GetName().Version.Major;
			m_dll_minor = Assembly.GetAssembly(typeof(cDLLInformation)).GetName().Version.Minor;
			m_dll_build = Assembly.GetAssembly(typeof(cDLLInformation)).GetName().Version.Build;
			m_dll_revision = Assembly.GetAssembly(typeof(cDLLInformation)).GetName().Version.Revision;
			m_dll_license_notes = "";
		}

		// static reference to this DLLInformation:
		public static cDLLInformation m_dll_info = new cDLLInformation();
	}
}
