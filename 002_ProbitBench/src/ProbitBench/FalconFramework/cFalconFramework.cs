/*
 * Wraps the Falcon access library as a static facade for a KNX bus bench: it loads the library
 * assembly, initialises it in two stages, and keeps one current connection setting that is saved
 * and loaded through a configuration handler. It can list, pick, test and scan KNX interfaces, and
 * it opens either a group connection or a memory-and-property connection to the device at the
 * stored physical address. State is shared through static fields: the current setting, two
 * connected flags, the configuration handler and the communication interface. Falcon_Init(true,
 * ...) must run before settings can be loaded or stored. While either connection flag is set, the
 * setting cannot change and testing or scanning is refused. cFalconDevice holds the status of one
 * device.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using FalconAccess;
using FalconAccess.Connection;
using FalconAccess.EIBAInteropWrapper;
using ProbitBench.CommunicationHandler.FalconInterface;

namespace ProbitBench.FalconFramework
{
    /// <summary>
    /// Property access over the opened route; the value is the retry count the access class gets
    /// (the same 1 the older bench passed).
    /// </summary>
    internal enum eRoutePropertyAccessType
    {
        /// <summary>
        /// Cast to int and passed to cFalconAccess.OpenPropertyAccess in
        /// Falcon_ConnectToDeviceMemoryAndProperty.
        /// </summary>
        Route = 1
    }

    /// <summary>
    /// All state is static, so a process holds at most one group connection and one
    /// memory-and-property connection, both using the same current setting.
    /// </summary>
    static class cFalconFramework
    {
        #region private constants

        private const int NUM_RETRIES = 1;
        /// <summary>
        /// Each connect method makes up to 5 attempts and sleeps FALCON_RECONNECT_WAIT_TIME after
        /// every failed one, including the last, so a connect that never succeeds blocks for at
        /// least 5 × 1000 ms = 5 s.
        /// </summary>
        private const int NUM_FALCON_CONNECT_RETRIES = 5;
        private const int FALCON_RECONNECT_WAIT_TIME = 1000; // in ms

        private static byte[] ProgammingModeLEDEnable = { 129 };
        /// <summary>
        /// Falcon_ScanKNXBus writes this byte to ProgrammingModeFlagMemoryAccess on each device it
        /// found in programming mode.
        /// </summary>
        private static byte[] ProgammingModeLEDDisable = { 0 };

        /// <summary>
        /// Memory address passed to cFalconAccess.AccessMemory by the scan; it is used only there.
        /// </summary>
        private const int ProgrammingModeFlagMemoryAccess = 0x60;

        #endregion

        #region public members

        /// <summary>
        /// Stays null until Falcon_Init(true, ...) runs while cGlobalApplication.m_com_handler is
        /// set.
        /// </summary>
        public static cFalconInterface FalconInterface { get { return m_falcon_interface; } }
        #endregion

        #region public methods

        /// <summary>
        /// Loads the Assembly. Returns true if successful.
        /// </summary>
        public static bool Falcon_LoadAssembly()
        {
            // The hint from the library is thrown away; use the overload below to get it.
            string error_msg = "";
            return cEIBAInteropWrapper.LoadAssembly(ref error_msg);
        }

        /// <summary>
        /// Loads the Assembly. Returns true if successful. On error, the error_msg may contain a hint.
        /// </summary>
        public static bool Falcon_LoadAssembly(ref string error_msg)
        {
            return cEIBAInteropWrapper.LoadAssembly(ref error_msg);
        }


        /// <summary>
        /// Initializes the Falcon Framework. The init process is split into two parts:
        /// 1.Initialization of Library components (full = false). Call this once up-front e.g. during program init
        /// 2.Initialization for the controller (full = true). Call this on demand if a CP3 controller is available.
        /// By splitting the init process the library can be used e.g. to scan the KNX interfaces without a Controller.
        /// </summary>
        public static bool Falcon_Init(bool full, String cfg_file_name, String license_file)
        {
            // Running the uninit first closes any open connection and uninitialises the library
            // before a full re-init. With full == false both calls do nothing, so the first stage
            // only returns true.
            Falcon_Uninit(full);

            if (full)
            {
                // The interface is created once only; later full inits keep the existing instance
                // even if the communication handler has changed.
                if (cGlobalApplication.m_com_handler != null && m_falcon_interface == null)
                {
                    m_falcon_interface = new cFalconInterface(cGlobalApplication.m_com_handler);
                }

                // 1. Read the license file.
                // Currently we take the first line from the file as is.
                try
                {
                    // Only the first line is used. On an empty file ReadLine returns null, and
                    // that null is what gets passed to cFalconAccess.Init.
                    System.IO.StreamReader file = new System.IO.StreamReader(license_file);
                    m_license = file.ReadLine();
                    file.Close();
                }
                catch
                {
                    // A missing or unreadable license file does not stop the init; the library is
                    // initialised with an empty license.
                    m_license = "";
                }

                // 2. Falcon_Init with the license
                cFalconAccess.Init(m_license);

                // 3. create a configuration handler
                m_falcon_config_handler = new SupportLibrary.ConfigurationHandler.cConfigurationHandler(cfg_file_name);

                // 4. load settings
                Falcon_LoadSettings();
            }

            // Returns true in every path; a failure in cFalconAccess.Init is not reported here.
            return true;
        }

        public static bool Falcon_Uninit(bool full)
        {
            if (full)
            {
                // Both disconnects call CloseKNXInterface even if nothing is open, and they do so
                // before the library is uninitialised.
                Falcon_DisconnectFromDeviceGroup();
                Falcon_DisconnectFromDeviceMemoryAndProperty();
                cFalconAccess.Uninit();
            }

            return true;
        }

        #region settings and persistency

        /// <summary>
        /// Pairs a library connection setting with the KNX physical address of the target device.
        /// Interface lists give an empty address, and the stored settings supply the real one.
        /// </summary>
        internal class cFalconConnectionSetting
        {
            #region constructors

            internal cFalconConnectionSetting(cConnectionSetting knx_interface_setting, String physical_address)
            {
                m_knx_interface_setting = knx_interface_setting;
                m_physical_address = physical_address;
            }
            /// <summary>
            /// Builds a setting from the strings kept in the configuration. A malformed guid
            /// becomes an empty Guid. A flags value that Convert.ToInt32 rejects becomes 0; for
            /// example "12" gives 12 and "abc" gives 0.
            /// </summary>
            internal cFalconConnectionSetting(String name, String guid, String parameters, String flags, String physical_address)
            {
                Guid m_guid;
                try
                {
                    m_guid = new Guid(guid);
                }
                catch
                {
                    m_guid = new Guid();
                }

                Int32 m_flags;
                try
                {
                    m_flags = Convert.ToInt32(flags);
                }
                catch
                {
                    m_flags = 0;
                }

                m_knx_interface_setting = new cConnectionSetting(name, m_guid, parameters, m_flags);
                m_physical_address = physical_address;
            }
            #endregion

            #region public methods
            /// <summary>
            /// Returns an empty string for an invalid setting, so it can be shown in lists without
            /// a null check.
            /// </summary>
            public override String ToString()
            {
                if (IsValid())
                {
                    return m_knx_interface_setting.ToString();
                }

                return "";
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// An invalid setting is never equal to anything, not even itself. Any object of a
            /// different type goes straight to the inner setting's Equals, so the physical address
            /// is ignored in that case.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (IsValid() && obj != null)
                {
                    if (obj.GetType() == this.GetType()) // we where given a FalconframeworkSetting
                    {
                        return m_knx_interface_setting.Equals(((cFalconFramework.cFalconConnectionSetting)obj).m_knx_interface_setting) && 
                               this.m_physical_address.Equals(((cFalconFramework.cFalconConnectionSetting)obj).m_physical_address);
                    }
                    else // we where given a KNXInterfaceDevice
                    {
                        return m_knx_interface_setting.Equals(obj);
                    }
                }

                return false;
            }

            /// <summary>
            /// A setting is valid only if it has an inner setting and that inner setting reports
            /// itself as valid.
            /// </summary>
            public bool IsValid()
            {
                return m_knx_interface_setting != null && m_knx_interface_setting.IsValid();
            }

            /// <summary>
            /// The inner setting is copied through its own GetCopy. The address string is shared,
            /// which is fine because strings are immutable.
            /// </summary>
            public cFalconFramework.cFalconConnectionSetting GetCopy()
            {
                return new cFalconConnectionSetting(m_knx_interface_setting.GetCopy(), m_physical_address);
            }

            #endregion

            #region public fields
            internal cConnectionSetting m_knx_interface_setting;
            internal String m_physical_address; // "0.0.0"
            #endregion
        }

        /// <summary>
        /// Stays null until the first full init, and until then both load and store do nothing.
        /// </summary>
        private static SupportLibrary.ConfigurationHandler.cConfigurationHandler m_falcon_config_handler = null;
        private const String NAME_ITEM = "name";
        private const String GUID_ITEM = "guid";
        private const String PARAMETERS_ITEM = "parameters";
        private const String FLAGS_ITEM = "flags";
        private const String PHYSICAL_ADDRESS_ITEM = "physical address";

        /// <summary>
        /// Every key must be present. The &amp;&amp; chain skips the remaining lookups after the
        /// first GetConfig that fails, and any missing key sets the current setting to null. While
        /// a connection is open the setter refuses, and the current setting is kept.
        /// </summary>
        public static void Falcon_LoadSettings()
        {
            if (m_falcon_config_handler != null)
            {
                m_falcon_config_handler.Load();

                String name = "";
                bool successful = m_falcon_config_handler.GetConfig(NAME_ITEM, ref name);

                String guid = "";
                successful = successful && m_falcon_config_handler.GetConfig(GUID_ITEM, ref guid);

                String parameters = "";
                successful = successful && m_falcon_config_handler.GetConfig(PARAMETERS_ITEM, ref parameters);

                String flags = "";
                successful = successful && m_falcon_config_handler.GetConfig(FLAGS_ITEM, ref flags);

                String physical_address = "";
                successful = successful && m_falcon_config_handler.GetConfig(PHYSICAL_ADDRESS_ITEM, ref physical_address);

                if (successful)
                {
                    Falcon_SetCurrentConnectionSetting(new cFalconConnectionSetting(name, guid, parameters, flags, physical_address));
                }
                else
                {
                    Falcon_SetCurrentConnectionSetting(null);
                }
            }
        }

        /// <summary>
        /// The configuration is cleared first. If there is no current setting, an empty
        /// configuration is stored, and the next load will give a null setting.
        /// </summary>
        public static void Falcon_StoreSettings()
        {
            if (m_falcon_config_handler != null)
            {
                m_falcon_config_handler.Clear();
        
                if (m_current_connection_setting != null)
                {
                    // Each value is stored as a string so that Falcon_LoadSettings can rebuild the
                    // setting through the string constructor.
                    m_falcon_config_handler.ModifyAddConfig(NAME_ITEM, m_current_connection_setting.m_knx_interface_setting.m_name.ToString());
                    m_falcon_config_handler.ModifyAddConfig(GUID_ITEM, m_current_connection_setting.m_knx_interface_setting.m_guidEdi.ToString());
                    m_falcon_config_handler.ModifyAddConfig(PARAMETERS_ITEM, m_current_connection_setting.m_knx_interface_setting.m_parameters.ToString());
                    m_falcon_config_handler.ModifyAddConfig(FLAGS_ITEM, m_current_connection_setting.m_knx_interface_setting.m_flags.ToString());
                    m_falcon_config_handler.ModifyAddConfig(PHYSICAL_ADDRESS_ITEM, m_current_connection_setting.m_physical_address);
                }

                m_falcon_config_handler.Store();
            }
        }

        #endregion

        #region control of connection
        /// <summary>
        /// Only valid interfaces are returned, each with an empty physical address. The method
        /// returns null instead of an empty array when the library gives none or none are valid.
        /// </summary>
        public static cFalconConnectionSetting[] Falcon_GetKNXInterfaces()
        {
            cConnectionSetting[] knx_interf = cFalconAccess.GetKNXInterfaces();
            if (knx_interf != null)
            {
                List<cFalconConnectionSetting> knx_interf_res = new List<cFalconConnectionSetting>();
                for (int i = 0; i < knx_interf.Length; i++)
                {
                    cFalconConnectionSetting knx_interf_emd = new cFalconConnectionSetting(knx_interf[i], "");
                    if (knx_interf_emd.IsValid())
                    {
                        knx_interf_res.Add(knx_interf_emd);
                    }
                }
                if (knx_interf_res.Count > 0)
                {
                    return knx_interf_res.ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the interface the user picked through the library, or null if nothing was picked
        /// or the choice is invalid.
        /// </summary>
        public static cFalconConnectionSetting Falcon_SelectKNXInterface()
        {
            cConnectionSetting knx_interf = cFalconAccess.SelectKNXInterface();
            if (knx_interf != null)
            {
                cFalconConnectionSetting knx_interf_emd = new cFalconConnectionSetting(knx_interf, "");
                if (knx_interf_emd.IsValid())
                {
                    return knx_interf_emd;
                }
            }
            return null;
        }

        /// <summary>
        /// Refused, with a false result, while either connection is open, so a test never disturbs
        /// a live connection.
        /// </summary>
        public static bool Falcon_TestKNXInterface(cFalconConnectionSetting setting)
        {
            if (!m_falcon_group_connected && !m_falcon_memory_and_property_connected && setting != null)
            {
                return cFalconAccess.TestKNXInterface(setting.m_knx_interface_setting);
            }
            return false;
        }

        #region settings for connection

        private static cFalconConnectionSetting m_current_connection_setting = null;

        /// <summary>
        /// A null setting is accepted. While either connection is open the call returns false and
        /// the setting stays unchanged, so an open connection never loses the setting it was made
        /// with.
        /// </summary>
        public static bool Falcon_SetCurrentConnectionSetting(cFalconConnectionSetting setting)
        {
            if (!m_falcon_group_connected && !m_falcon_memory_and_property_connected)
            {
                m_current_connection_setting = setting;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a copy so callers cannot change the stored setting. With no stored setting, a
        /// placeholder built from empty strings is returned instead of null.
        /// </summary>
        public static cFalconConnectionSetting Falcon_GetCurrentConnectionSetting()
        {
            if (m_current_connection_setting != null)
            {
                return m_current_connection_setting.GetCopy();
            }

            return new cFalconConnectionSetting("", "", "", "", "");
        }
        #endregion

        /// <summary>
        /// Opens the interface in group mode with no address and collects the addresses of devices
        /// in programming mode, then closes it. For each address found it opens memory access on
        /// that device and writes the disable byte to the programming-mode flag. Returns null if
        /// the first open or the search fails, and returns null while connected.
        /// </summary>
        public static String[] Falcon_ScanKNXBus(cFalconConnectionSetting setting)
        {
            String[] found = null;
            if (!m_falcon_group_connected && !m_falcon_memory_and_property_connected && setting != null)
            {
                if (cFalconAccess.OpenKNXInterface(setting.m_knx_interface_setting, null, true))
                {
                    if (!cFalconAccess.SearchDevicesInProgrammingMode(ref found))
                    {
                        // A failed search drops any partial result, so no device is written to.
                        found = null;
                    }
                    cFalconAccess.CloseKNXInterface(true);
                }

                if (found != null)
                {
                    foreach (String knx_addr in found)
                    {
                        // A device that cannot be opened is skipped without error, and the result
                        // of the memory write is not checked. Either way the address stays in the
                        // returned list.
                        if (cFalconAccess.OpenKNXInterface(setting.m_knx_interface_setting, knx_addr, false))
                        {
                            cFalconAccess.OpenMemoryAccess();

                            Object value = ProgammingModeLEDDisable;
                            cFalconAccess.AccessMemory(false, ProgrammingModeFlagMemoryAccess, ref value, 0);

                            cFalconAccess.CloseMemoryAccess();
                            cFalconAccess.CloseKNXInterface(false);
                        }
                    }
                }
            }

            return found;
        }
        #endregion

        #region connect to group or memory and property interface
        private static ProbitBench.CommunicationHandler.FalconInterface.cFalconInterface m_falcon_interface = null;
        private static String m_license = "";

        /// <summary>
        /// These flags are set only by the connect methods and cleared only by the disconnect
        /// methods. They guard the setting, the test and the scan.
        /// </summary>
        private static bool m_falcon_group_connected = false;
        private static bool m_falcon_memory_and_property_connected = false;

        // we are connected as soon as we opened the route and group interface to one peripheral
        public static bool Falcon_IsConnectedGroup()
        {
            return m_falcon_group_connected;
        }

        // we are connected as soon as we opened the route and memory and property interface to one peripheral
        public static bool Falcon_IsConnectedMemoryAndProperty()
        {
            return m_falcon_memory_and_property_connected;
        }

        // we are connected as soon as we opened the route and group interface to one peripheral
        public static bool Falcon_ConnectToDeviceGroup()
        {
            // Returns false both when a connection is already open and when there is no setting,
            // so false does not always mean the attempt failed.
            if (!m_falcon_group_connected && m_current_connection_setting != null)
            {
                for (int retry_count = 0; retry_count < NUM_FALCON_CONNECT_RETRIES; retry_count++)
                {
                    if (cFalconAccess.OpenKNXInterface(m_current_connection_setting.m_knx_interface_setting, m_current_connection_setting.m_physical_address, true))
                    {
                        if (cFalconAccess.OpenGroupAccess(true))
                        {
                            m_falcon_group_connected = true;
                            return true;
                        }
                        // The interface is closed after opening it and failing to open group
                        // access, so the next attempt starts from a closed state.
                        cFalconAccess.CloseKNXInterface(true);
                    }
                    else
                    {
                        cFalconAccess.CloseKNXInterface(true);
                    }

                    // This is always true here, because the only successful path has already
                    // returned.
                    if (! m_falcon_group_connected)
                    {
                        Thread.Sleep(FALCON_RECONNECT_WAIT_TIME);
                        // retry
                    }
                }
                if (!m_falcon_group_connected)
                {
                    // After the last failed attempt, the flag is cleared and the interface closed
                    // once more.
                    Falcon_DisconnectFromDeviceGroup();
                }
            }
            return false;
        }

        // we are connected as soon as we opened the route and memory and property interface to one peripheral
        public static bool Falcon_ConnectToDeviceMemoryAndProperty(ref Int32 mask_version)
        {
            // mask_version is filled in by OpenKNXInterface. On every failure path it is reset to
            // 0, so the caller never sees a value left by an attempt that failed part way.
            if (!m_falcon_memory_and_property_connected && m_current_connection_setting != null)
            {
                for (int retry_count = 0; retry_count < NUM_FALCON_CONNECT_RETRIES; retry_count++)
                {
                    if (cFalconAccess.OpenKNXInterface(m_current_connection_setting.m_knx_interface_setting, m_current_connection_setting.m_physical_address, false, ref mask_version))
                    {
                        // Because of the &&, memory access is attempted only after property access
                        // has opened. If either fails, the whole interface is closed and the
                        // attempt is retried.
                        if (cFalconAccess.OpenPropertyAccess((int)eRoutePropertyAccessType.Route) && cFalconAccess.OpenMemoryAccess())
                        {
                            m_falcon_memory_and_property_connected = true;
                            return true;
                        }
                        cFalconAccess.CloseKNXInterface(false);
                        mask_version = 0;
                    }
                    else
                    {
                        cFalconAccess.CloseKNXInterface(false);
                    }

                    if (!m_falcon_memory_and_property_connected)
                    {
                        Thread.Sleep(FALCON_RECONNECT_WAIT_TIME);
                        // retry
                    }
                }
                if (!m_falcon_memory_and_property_connected)
                {
                    mask_version = 0;
                    Falcon_DisconnectFromDeviceMemoryAndProperty();
                }
            }
            return false;
        }

        /// <summary>
        /// CloseKNXInterface(true) is called whether or not a connection is open. The return value
        /// says only whether the flag was set before the call.
        /// </summary>
        public static bool Falcon_DisconnectFromDeviceGroup()
        {
            bool was_connected = m_falcon_group_connected;

            cFalconAccess.CloseKNXInterface(true);
            m_falcon_group_connected = false;

            return was_connected;
        }

        /// <summary>
        /// Same as the group disconnect, but it closes the non-group mode with false.
        /// </summary>
        public static bool Falcon_DisconnectFromDeviceMemoryAndProperty()
        {
            bool was_connected = m_falcon_memory_and_property_connected;

            cFalconAccess.CloseKNXInterface(false);
            m_falcon_memory_and_property_connected = false;

            return was_connected;
        }
        #endregion
        #endregion
        #region internal/private classes

        /// <summary>
        /// Holds the status and capability info of one device. Its internal fields are written
        /// directly by code outside this class, and Clear restores the defaults given by the field
        /// initialisers.
        /// </summary>
        internal class cFalconDevice
        {
            #region public methods
            public bool Valid { get { return m_is_valid; } }
            /// <summary>
            /// With a threshold of 1, the counter must reach 2 before the connection counts as
            /// lost.
            /// </summary>
            public bool ConnectionLost { get { return m_connection_lost_counter > CONNECTION_LOST_THRESHOLD; } }
            /// <summary>
            /// Reading this clears it, so each setting of the trigger is reported to only one
            /// reader.
            /// </summary>
            internal bool ConnectionLostTrigger 
            { 
                get 
                {
                    bool tmp = m_connection_lost_trigger;
                    m_connection_lost_trigger = false;
                    return tmp;
                }
            }
            public String PhysicalAddress { get { return m_physical_address; } }
            /// <summary>
            /// Capability counts read as 0 while the device is not valid, whatever the fields hold.
            /// </summary>
            public int NumOutputsSupported { get { if (!Valid) return 0;
                    return m_info_num_outputs_supported; } }
            public int NumBallastsSupported { get { if (!Valid) return 0;
                    return m_info_num_ballasts_supported; } }
            /// <summary>
            /// The high nibble is the major version and the low nibble the minor version; for
            /// example 0x23 gives "v2.3". Bits above the lowest byte are ignored, and the default
            /// -1 gives an empty string.
            /// </summary>
            public String FWVersion { get { if (m_firmware_version < 0) return ""; int majorVer = (m_firmware_version >> 4) & 0x0F; int minorVer = m_firmware_version & 0x0F; return "v" + majorVer + "." + minorVer; } }

            #endregion

            #region internal methods
            internal void Clear()
            {
                m_is_valid = false;

                m_physical_address = "0.0.0";
                // -1 marks a firmware version that has not been read yet; FWVersion shows it as an
                // empty string.
                m_firmware_version = -1;

                m_info_num_outputs_supported = 0;
                m_info_num_ballasts_supported = 0;

                m_connection_lost_counter = 0;
                m_connection_lost_trigger = false;
            }

            internal Boolean IsValid()
            {
                return m_is_valid;
            }
            #endregion

            #region private constants
            private const int CONNECTION_LOST_THRESHOLD = 1;
            #endregion

            #region internal fields
            internal bool m_is_valid;
            internal String m_physical_address = "0.0.0";
            internal int m_firmware_version = -1;

            internal int m_connection_lost_counter;
            internal bool m_connection_lost_trigger;
            internal int m_info_num_outputs_supported;
            internal int m_info_num_ballasts_supported;
            #endregion
        }


        #endregion
    }
}
