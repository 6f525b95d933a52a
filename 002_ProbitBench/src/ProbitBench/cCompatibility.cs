/*
 * Decides whether the connected hardware's firmware and the loaded sequence DLLs fit this program
 * build, looks online for newer program, firmware and DLL versions, and warns about low disk
 * space. SoftwareUpdateCheck downloads a key/value update file and reads version keys from it
 * through cConfigurationHandler. It compares them with cVersion against the running program, the
 * connected device and the DLL list from cSequences, then shows one combined dialog. The firmware
 * checks only judge a device while the global system state is ONLINE_ACTIVE or ONLINE_INACTIVE,
 * and report compatible otherwise. The static m_update_checked flag is shared state that limits
 * the update check to one run per process unless it is forced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

using static ProbitAPI.Global.Defines;


using SkinDesign;

using SupportLibrary.ConfigurationHandler;
using SupportLibrary.MessageBox;
using SupportLibrary.Version;


using ProbitBench.ProbitFramework;
using ProbitBench.Sequences;
namespace ProbitBench
{
	internal static class cCompatibility
	{
		// Complete warning
		private const string INCOMPATIBLE_FW_WARNING = "Firmware version of hardware is not compatible." + "\r\n" + "Correct functionality is not guaranteed." + "\r\n\r\n" + "Please update to latest or compatible version of firmware and software.";
		private const string INCOMPATIBLE_FW_WARNING_CAPTION = "Warning";
		private const string INCOMPATIBLE_HW_WARNING = "No compatible hardware found." + "\r\n" + "Correct functionality is not guaranteed." + "\r\n\r\n" + "Please check if hardware is switched on or update to latest or compatible version of firmware and software.";
		private const string INCOMPATIBLE_HW_WARNING_CAPTION = "Warning";

		private const string NO_UPDATE_INFO = "No updates available.";
		private const string NO_UPDATE_INFO_CAPTION = "No updates available";
		private const string UPDATE_INFO_CAPTION = "New updates available";

		private const string NEW_UPDATE_INFO_PBB = "New program version of ProbitBench available: ";
		private const string NEW_UPDATE_INFO_PBB_BETA = "New program version of ProbitBench (beta) available: ";
		private const string NEW_UPDATE_INFO_HW = "New firmware version of <hardware> available: ";
		private const string NEW_UPDATE_INFO_DLL = "New DLL version of <dllname> available: ";

		// Defining DLL versions, which are compatible with this ProbitBench version
		private static string[] DLL_VERSION_COMPATIBILITY_LIST = new string[]
		{
			"DiiA V2 2.7.*.*",
			"BRANELOR Developer 0.7.*.*"
		};
		// Defining DLL hashes, which are compatible with this ProbitBench version
		private static string[] DLL_HASH_COMPATIBILITY_LIST = new string[]
		{
			"5ba897b3eb3b899c71e25cb1dcc9ff8d8d617e3c8853bdf0952abcb07a65684a"
		};
		// Defining device firmwares, which are compatible with this ProbitBench version
		private static string[] FW_MIN_COMPATIBILITY_LIST = new string[]
		{
			"",		// Hardware ID = 0 -> Not defined
			"4.12",	// Hardware ID = 1 -> Probit Lab
			"4.6",	// Hardware ID = 2 -> Probit Gears
			"4.5",	// Hardware ID = 3 -> Probit Diagnostic
			"4.5",	// Hardware ID = 4 -> Probit Sniffer
			"4.14",	// Hardware ID = 5 -> Probit Lab2
			"1.2",	// Hardware ID = 6 -> Probit Site
			"4.0"	// Hardware ID = 7 -> Probit Dongle
		};

		/// <summary>
		/// Built once at type initialization from the log path, which is why it is readonly rather
		/// than const; the path is shown in quotes with a trailing backslash.
		/// </summary>
		private static readonly string LOW_DISK_SPACE_INFO = "You are running out of disk space on the drive storing the main log files." + "\r\n" + "It is recommended to free some space for proper operation of ProbitBench." + "\r\n\r\n" + "You might clean up some of the log files in " + "\r\n" + "\"" + cGlobalApplication.PROBIT_BENCH_LOCAL_LOG_PATH + "\\" + "\"";
		private const string LOW_DISK_SPACE_INFO_CAPTION = "Low disk space";
		/// <summary>
		/// FreeSpaceCheck warns only when free space is strictly below this byte count (1024 * 1024
		/// * 1024), so exactly that much free space raises no warning.
		/// </summary>
		private const long LOW_DISK_SPACE_THRESHOLD = 1073741824;      // 1GB free space

		public const int ALLOWED_PROGRAM_VERSION_DELTA_FOR_VERIFY = 1;

		/// <summary>
		/// Set before the download starts, so a failed or empty download still counts as checked
		/// and later non-forced calls do nothing.
		/// </summary>
		public static bool m_update_checked = false;

		/// <summary>
		/// silent suppresses only the "no updates" message, and any update found is shown
		/// regardless; force reruns the check even after an earlier call.
		/// </summary>
		public static void SoftwareUpdateCheck(bool silent, bool force)
		{
			if ((force) || (!m_update_checked))
			{
				m_update_checked = true;

				WebClient web_client = new WebClient();

				// The download writes to this local path, and the file is deleted both before and
				// after use, so a file left from an earlier run is never read as fresh data.
				String configuration_file = cGlobalApplication.UPDATE_INFORMATION_FILE;

				// Delete old configuration file first
				if (File.Exists(configuration_file) == true)
				{
					try
					{
						File.Delete(configuration_file);
					}
					catch { }

				}
				// Download errors are swallowed; if Load then returns false, no message is shown,
				// even when silent is false.
				try
				{
					// Download new configuration file from Internet
					if (cCommandLine.m_probitbench_debug_url)
					{
						web_client.DownloadFile(cGlobalApplication.UPDATE_INFORMATION_URL_DEBUG, configuration_file);
					}
					else
					{
						web_client.DownloadFile(cGlobalApplication.UPDATE_INFORMATION_URL, configuration_file);
					}
				}
				catch {}

				// Check new configuration file
				cConfigurationHandler configuration_handler = new cConfigurationHandler(configuration_file);
				// Everything inside this block runs only when the file loads; otherwise only the
				// cleanup at the end happens.
				if (configuration_handler.Load() == true)
				{
					bool update_pbb = false;
					string current_pbb_version = "";
					string current_pbb_info = "";
					bool update_pbb_beta = false;
					string current_pbb_beta_version = "";
					string current_pbb_beta_info = "";

					// An empty version string after these reads is treated below as "no version
					// offered", and no update is reported for that item.
					configuration_handler.GetConfig("probit_bench_version", ref current_pbb_version);
					configuration_handler.GetConfig("probit_bench_update_info", ref current_pbb_info);

					configuration_handler.GetConfig("probit_bench_beta_version", ref current_pbb_beta_version);
					configuration_handler.GetConfig("probit_bench_beta_update_info", ref current_pbb_beta_info);

					if (current_pbb_version != "")
					{
						// Only an offered version strictly greater than the running program
						// version counts as an update.
						update_pbb = cVersion.IsGreater(current_pbb_version, cGlobalApplication.m_program_version);
					}

					bool update_hardware = false;
					string current_hardware_version = "";
					string current_hardware_info = "";

					// Firmware updates are only looked for while a device is online. The switch
					// picks the key pair for the device type read from the hardware, and an
					// unlisted type leaves the version empty.
					if ((cGlobalApplication.m_current_system_state == eSystemState.ONLINE_ACTIVE) || (cGlobalApplication.m_current_system_state == eSystemState.ONLINE_INACTIVE))
					{
						switch (cProbitFramework.cProbitDeviceInformation.m_read_hw_type)
						{
							case eHardwareDeviceType.LAB:
								configuration_handler.GetConfig("probit_lab_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_lab_update_info", ref current_hardware_info);
								break;
							case eHardwareDeviceType.GEARS:
								configuration_handler.GetConfig("probit_gears_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_gears_update_info", ref current_hardware_info);
								break;
							case eHardwareDeviceType.DIAGNOSTIC:
								configuration_handler.GetConfig("probit_diagnostic_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_diagnostic_update_info", ref current_hardware_info);
								break;
							case eHardwareDeviceType.SNIFFER:
								configuration_handler.GetConfig("probit_sniffer_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_sniffer_update_info", ref current_hardware_info);
								break;
							case eHardwareDeviceType.LAB2:
								configuration_handler.GetConfig("probit_lab2_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_lab2_update_info", ref current_hardware_info);
								break;
							case eHardwareDeviceType.SITE:
								configuration_handler.GetConfig("probit_site_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_site_update_info", ref current_hardware_info);
								break;
							case eHardwareDeviceType.DONGLE:
								configuration_handler.GetConfig("probit_dongle_version", ref current_hardware_version);
								configuration_handler.GetConfig("probit_dongle_update_info", ref current_hardware_info);
								break;
							default:
								break;
						}

						if (current_hardware_version != "")
						{
							// A newer offered firmware counts as an update. An equal one also
							// counts when m_development_status is true; for example, offered 4.14
							// against a device at 4.14 in development status gives an update.
							update_hardware = cVersion.IsGreater(current_hardware_version, cProbitFramework.cProbitDeviceInformation.FWVersion);
							if (update_hardware == false)
							{
								update_hardware = cVersion.IsEqual(current_hardware_version, cProbitFramework.cProbitDeviceInformation.FWVersion) && (cProbitFramework.cProbitDeviceInformation.m_development_status == true);
							}
						}
					}

					bool updates_dlls = false;
					// Each entry is read as [0] = DLL name and [1] = installed version, and the
					// keys are built as "<name> dll_version" and "<name> dll_update_info". A null
					// list skips the DLL part.
					List<string[]> DLLNameVersionList = cSequences.GetDLLNameVersionList();
					List<string> update_dlls = new List<string>();
					List<string> current_dlls_version = new List<string>();
					List<string> current_dlls_info = new List<string>();

					if (DLLNameVersionList != null)
					{
						foreach (string[] dll_name_version in DLLNameVersionList)
						{
							bool update_dll = false;
							string current_dll_version = "";
							string current_dll_info = "";

							configuration_handler.GetConfig(dll_name_version[0] + " dll_version", ref current_dll_version);
							configuration_handler.GetConfig(dll_name_version[0] + " dll_update_info", ref current_dll_info);

							if (current_dll_version != "")
							{
								update_dll = cVersion.IsGreater(current_dll_version, dll_name_version[1]);
							}
							if (update_dll == true)
							{
								updates_dlls = true;
								// The three lists are filled together so that index i refers to
								// the same DLL in each, which the message loop below relies on.
								current_dlls_version.Add(current_dll_version);
								current_dlls_info.Add(current_dll_info);
								update_dlls.Add(dll_name_version[0]);
							}
						}
					}

					// Updates available
					if (((update_pbb) || (update_pbb_beta)) || (update_hardware) || (updates_dlls))
					{
						// Sections appear in the order program, firmware, DLLs and are separated
						// by three line breaks. Each version line is followed by its info text
						// after two line breaks when that text is not empty.
						string update_info = "";
						if ((update_pbb) || (update_pbb_beta))
						{
							// The release entry is shown instead of the beta entry when both
							// apply.
							if (update_pbb)
							{
								update_info += NEW_UPDATE_INFO_PBB + current_pbb_version;
								if (current_pbb_info != "")
								{
									update_info += "\r\n\r\n" + current_pbb_info;
								}
							}
							else
							{
								update_info += NEW_UPDATE_INFO_PBB_BETA + current_pbb_beta_version;
								if (current_pbb_beta_info != "")
								{
									update_info += "\r\n\r\n" + current_pbb_beta_info;
								}
							}
						}
						if (update_hardware)
						{
							if (update_info != "")
							{
								update_info += "\r\n\r\n\r\n";
							}
							// The placeholder becomes the device name, giving "New firmware
							// version of <Name> available: <version>".
							update_info += NEW_UPDATE_INFO_HW.Replace("<hardware>", cProbitFramework.cProbitDeviceInformation.Name) + current_hardware_version;
							if (current_hardware_info != "")
							{
								update_info += "\r\n\r\n" + current_hardware_info;
							}
						}
						if (updates_dlls)
						{
							for (int i = 0; i < update_dlls.Count; i++)
							{
								if (update_info != "")
								{
									update_info += "\r\n\r\n\r\n";
								}
								update_info += NEW_UPDATE_INFO_DLL.Replace("<dllname>", update_dlls[i]) + current_dlls_version[i];
								if (current_dlls_info[i] != "")
								{
									update_info += "\r\n\r\n" + current_dlls_info[i];
								}
							}
						}
						// Dialog errors are swallowed so that a failing window neither aborts the
						// method nor skips the file cleanup below.
						try
						{
							cInfoWindow info_window = new cInfoWindow(640, 480);
							info_window.SetText(10, update_info, UPDATE_INFO_CAPTION);
							info_window.ShowDialog();
							info_window.Close();
							info_window.Dispose();
						}
						catch { }
					}
					else if (!silent)
					{
						// No updates available
						cMessageBox.Show(NO_UPDATE_INFO, NO_UPDATE_INFO_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}

				// Removes the downloaded file whether or not updates were found; a failed delete
				// is ignored.
				if (File.Exists(configuration_file) == true)
				{
					try
					{
						File.Delete(configuration_file);
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Shows at most one warning: the hardware text when no minimum firmware is known for the
		/// device type, otherwise the firmware text. Nothing is shown when the firmware is
		/// compatible or the system is not online.
		/// </summary>
		public static void FirmwareHardwareCheck()
		{
			bool not_supported_hardware = false;

			if (!IsFirmwareCompatible(ref not_supported_hardware))
			{
				// Show  warning to user for selected device
				if (not_supported_hardware == true)
				{
					cMessageBox.Show(INCOMPATIBLE_HW_WARNING, INCOMPATIBLE_HW_WARNING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					cMessageBox.Show(INCOMPATIBLE_FW_WARNING, INCOMPATIBLE_FW_WARNING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Overload that discards whether the failure came from unsupported hardware.
		/// </summary>
		public static bool IsFirmwareCompatible()
		{
			bool not_supported_hardware = false;
			return IsFirmwareCompatible(ref not_supported_hardware);
		}

		/// <summary>
		/// not_supported_hardware is only written while online, so callers must preset it, as both
		/// callers here do with false.
		/// </summary>
		public static bool IsFirmwareCompatible(ref bool not_supported_hardware)
		{
			if ((cGlobalApplication.m_current_system_state == eSystemState.ONLINE_ACTIVE) || (cGlobalApplication.m_current_system_state == eSystemState.ONLINE_INACTIVE))
			{
				bool compatible = false;
				string min_firmware = "";
				try
				{
					// The hardware type value indexes the minimum-firmware table. A value outside
					// the table is caught and, like entry 0 with its empty string, ends as
					// unsupported hardware.
					min_firmware = FW_MIN_COMPATIBILITY_LIST[(int)cProbitFramework.cProbitDeviceInformation.m_read_hw_type];
				}
				catch
				{
					min_firmware = "";
				}

				if (min_firmware != "")
				{
					not_supported_hardware = false;
					// Compatible when the firmware is above the minimum, or equal to it and not a
					// development build. For example, hardware ID 5 with minimum 4.14 accepts 4.15
					// and a non-development 4.14, but not a development 4.14.
					compatible = cVersion.IsGreater(cProbitFramework.cProbitDeviceInformation.FWVersion, min_firmware); 
					if (!compatible)
					{
						compatible = cVersion.IsEqual(cProbitFramework.cProbitDeviceInformation.FWVersion, min_firmware) && (cProbitFramework.cProbitDeviceInformation.m_development_status == false);
					}
				}
				else
				{
					compatible = false;
					not_supported_hardware = true;
				}

				return compatible;
			}

			// In any other system state the table is not consulted and the check reports
			// compatible.
			return true;
		}

		/// <summary>
		/// With m_sequences_load_incompatible_dlls set from the command line, every DLL is accepted
		/// without consulting the list.
		/// </summary>
		public static bool IsDLLVersionCompatible(string dll_name, string dll_version)
		{
			bool compatible = false;
			if (cCommandLine.m_sequences_load_incompatible_dlls == false)
			{
				// Is DLL version compatible with this version of ProbitBench?
				foreach (string version in DLL_VERSION_COMPATIBILITY_LIST)
				{
					// Run trough all DLL version compatibilities defined for this ProbitBench version
					string name = version.Substring(0, version.Length - 8);
					// Each list entry must be the DLL name, one space and a seven-character
					// version: the name drops the last eight characters and ver keeps the last
					// seven. For "DiiA V2 2.7.*.*", name is "DiiA V2" and ver is "2.7.*.*".
					string ver = version.Substring(version.Length - 7);
					if (name == dll_name)
					{
						// DLL name is the same
						if (ver.Contains("*"))
						{
							// DLL version has a wildcard
							string ver_template = ver.Substring(0, ver.IndexOf("*"));
							if (dll_version.Substring(0, ver.IndexOf("*")) == ver_template)
							{
								// DLL version is compatible
								compatible = true;
								break;
							}
						}
						else
						{
							// The actual DLLs version has to match
							if (dll_version == ver)
							{
								// DLL version is compatible
								compatible = true;
								// Without a wildcard, the two version strings must be equal as
								// text.
								break;
							}
						}
					}
				}
			}
			else
			{
				// Map all DLL versions as compatible to actual ProbitBench version
				compatible = true;
			}

			return compatible;
		}

		/// <summary>
		/// Null or empty hashes are rejected. Otherwise the hash must equal a list entry exactly,
		/// including letter case.
		/// </summary>
		public static bool IsDLLHashCompatible(string dll_hash)
		{
			bool compatible = false;
			if (!String.IsNullOrEmpty(dll_hash))
			{
				//Is DLL hash compatible with this version of ProbitBench?
				foreach (string hash in DLL_HASH_COMPATIBILITY_LIST)
				{
					// Run trough all DLL hash compatibilities defined for this ProbitBench version
					if (hash == dll_hash)
					{
						// Hash is compatible
						compatible = true;
						break;
					}
				}
			}
			return compatible;
		}

		public static void FreeSpaceCheck()
		{
			// Free space is measured on the drive that holds the document path, and the warning
			// appears on every call that finds less than the threshold.
			DriveInfo app_info = new DriveInfo(cGlobalApplication.m_application_document_path);
			long actual_free_space = app_info.AvailableFreeSpace;

			// Compare to threshold
			if (actual_free_space < LOW_DISK_SPACE_THRESHOLD)
			{
				// Inform user about low disk space
				cMessageBox.Show(LOW_DISK_SPACE_INFO, LOW_DISK_SPACE_INFO_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
