/*
 * Ties the bench program to two kinds of hardware through one static class: a KNX interface
 * reached through cFalconAccess, and a Probit device reached through a cCommunicationHandler. On
 * the Falcon side, an interface setting is loaded from and stored to a configuration file, and two
 * independent links (group, and memory plus property) are opened with retries; either open link
 * blocks setting changes, tests and bus scans. On the Probit side, Probit_Init registers three
 * callbacks with the handler; connecting opens a log filestream and runs Probit_PowerUp, which
 * blocks on an AutoResetEvent until a chosen response arrives. The callbacks decode time-stream
 * elements into the static cProbitDeviceInformation and cProbitDeviceData snapshots or into
 * m_simulator, then notify registered listeners asynchronously. Special events are queued and
 * replayed on the GUI thread through the form's Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using SupportLibrary.Delegates;
using SupportLibrary.File;
using SupportLibrary.List;
using SupportLibrary.Enum;
using SupportLibrary.AsyncCall;
using SupportLibrary.ConfigurationHandler;
using ProbitAPI.Global.Classes;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag.Defines;
using ProbitConstants.Probit.GearsDefines;
using CommunicationHandler;
using CommunicationHandler.Global.StreamDefines;
using CommunicationHandler.ApplicationHandler.Defines;
using CommunicationHandler.ApplicationSession.Classes;
using CommunicationHandler.TimeStream;
using FalconAccess;
using FalconAccess.Connection;
using FalconAccess.EIBAInteropWrapper;
using ProbitBench.SimulatorFramework;
using ProbitConstants.Probit.Defines;

namespace ProbitBench
{
    /// <summary>
    /// All state is static and shared by every caller, so the two Falcon connection flags and
    /// m_probit_connected act as the process-wide record of which links are open.
    /// </summary>
    public static class cProbitBenchCF
    {
        //SIMULATOR
        public static readonly cSimulatorFramework m_simulator = new cSimulatorFramework();        

        //FALCON
        private const int NUM_RETRIES = 1;

        private static byte[] ProgammingModeLEDEnable = { 0x81 };
        /// <summary>
        /// Buffer written by Falcon_ScanKNXBus to every device found in programming mode; it is
        /// boxed into an object before the call because AccessMemory takes its buffer as a ref
        /// object.
        /// </summary>
        private static byte[] ProgammingModeLEDDisable = { 0x00 };

        /// <summary>
        /// Number of open attempts in both connect methods; the loop sleeps after every failed
        /// attempt, the last one included, so a connect that never succeeds spends 5 × 1000 ms = 5
        /// s just waiting.
        /// </summary>
        private const int NUM_FALCON_CONNECT_RETRIES = 5;

        /// <summary>
        /// Pause between failed connect attempts, passed to Thread.Sleep on the calling thread, so
        /// a GUI caller is frozen for the whole retry sequence.
        /// </summary>
        private const int FALCON_RECONNECT_WAIT_TIME = 1000; //in ms

        /// <summary>
        /// Memory offset handed to AccessMemory when Falcon_ScanKNXBus writes the disable buffer to
        /// a scanned device.
        /// </summary>
        private const int ProgrammingModeFlagMemoryAccess = 0x60;

        /// <summary>
        /// Keys of the configuration file; Falcon_LoadSettings and Falcon_StoreSettings must use
        /// the same five strings, and renaming one makes files written earlier fail to load, which
        /// leaves the current setting null.
        /// </summary>
        private const string NAME_ITEM = "name";
        private const string GUID_ITEM = "guid";
        private const string PARAMETERS_ITEM = "parameters";
        private const string FLAGS_ITEM = "flags";
        private const string PHYSICAL_ADDRESS_ITEM = "physical address";

        /// <summary>
        /// Created in Falcon_Init; while it is null, Falcon_LoadSettings and Falcon_StoreSettings
        /// do nothing.
        /// </summary>
        private static cConfigurationHandler m_falcon_config_handler = null;
        /// <summary>
        /// May be null; only Falcon_SetCurrentConnectionSetting assigns it, and only while neither
        /// Falcon link is open, so the setting used by an open link cannot be swapped under it.
        /// </summary>
        private static cFalconConnectionSetting m_current_connection_setting = null;

        /// <summary>
        /// First line of the license file, passed to cFalconAccess.Init; an unreadable file leaves
        /// it empty.
        /// </summary>
        private static string m_license = "";

        /// <summary>
        /// Set only after a connect method fully succeeds and cleared by the matching disconnect;
        /// while either flag is true, setting changes, interface tests and bus scans are refused.
        /// </summary>
        private static bool m_falcon_group_connected = false;
        private static bool m_falcon_memory_and_property_connected = false;

        /// <summary>
        /// Pairs an interface setting with the physical address of the target device; the address
        /// stays empty for settings built from interface enumeration or selection and comes from
        /// the configuration file otherwise.
        /// </summary>
        public class cFalconConnectionSetting
        {            
            /// <summary>
            /// Can be null when built through the first constructor; IsValid checks for that before
            /// anything dereferences it.
            /// </summary>
            internal cConnectionSetting m_knx_interface_setting;

            /// <summary>
            /// Device address passed to cFalconAccess.OpenKNXInterface by the connect methods and
            /// stored verbatim in the configuration file.
            /// </summary>
            internal string m_physical_address;
                        
            /// <summary>
            /// Keeps the given references as they are; callers that need an independent instance go
            /// through GetCopy.
            /// </summary>
            internal cFalconConnectionSetting(cConnectionSetting knx_interface_setting, string physical_address)
            {
                m_knx_interface_setting = knx_interface_setting;
                m_physical_address = physical_address;
            }

            /// <summary>
            /// Builds a setting from the strings of the configuration file; text that does not
            /// parse never throws out of here, it falls back to new Guid() for the guid and 0 for
            /// the flags, and IsValid decides later whether the result is usable.
            /// </summary>
            internal cFalconConnectionSetting(string name, string guid, string parameters, string flags, string physical_address)
            {                
                Guid m_guid;
                
                try
                {
                    // The Guid constructor throws on null or malformed text; the catch below turns
                    // any such failure into new Guid().
                    m_guid = new Guid(guid);
                }
                catch
                {
                    m_guid = new Guid();
                }

                int m_flags;

                try
                {
                    // Accepts decimal text only: "12" gives 12, while "0x0C" or "abc" throws a
                    // FormatException and falls to 0; a null string converts to 0 without
                    // throwing.
                    m_flags = System.Convert.ToInt32(flags);
                }
                catch
                {
                    m_flags = 0;
                }

                m_knx_interface_setting = new cConnectionSetting(name, m_guid, parameters, m_flags);                
                m_physical_address = physical_address;
            }

            /// <summary>
            /// Shows the interface text only for a valid setting; an invalid one renders as an
            /// empty string, so lists built from these objects show a blank entry rather than
            /// throwing.
            /// </summary>
            public override string ToString()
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
            /// An invalid setting returns false for every argument. Against another setting both
            /// the interface and the physical address must match, so the same interface with
            /// addresses "1.1.1" and "" is unequal; against any other type, the comparison is left
            /// to the interface setting's own Equals.
            /// </summary>
            public override bool Equals(Object obj)
            {
                if (IsValid() && obj != null)
                {
                    if (obj.GetType() == this.GetType())
                    {
                        return (m_knx_interface_setting.Equals(((cFalconConnectionSetting)obj).m_knx_interface_setting) && m_physical_address.Equals(((cFalconConnectionSetting)obj).m_physical_address));
                    }
                    else
                    {
                        return m_knx_interface_setting.Equals(obj);
                    }
                }

                return false;
            }

            /// <summary>
            /// A setting is usable only with a non-null interface part that itself reports valid;
            /// the physical address plays no part in this check.
            /// </summary>
            public bool IsValid()
            {
                return (m_knx_interface_setting != null && m_knx_interface_setting.IsValid());
            }

            /// <summary>
            /// The interface part is copied through its own GetCopy, while the address string is
            /// shared, which is harmless because strings are immutable.
            /// </summary>
            public cFalconConnectionSetting GetCopy()
            {
                return new cFalconConnectionSetting(m_knx_interface_setting.GetCopy(), m_physical_address);
            }
        }

        /// <summary>
        /// Pass-through to cEIBAInteropWrapper.LoadAssembly; both the result and error_msg come
        /// from it unchanged.
        /// </summary>
        public static bool Falcon_LoadAssembly(ref string error_msg)
        {
            return cEIBAInteropWrapper.LoadAssembly(ref error_msg);
        }

        /// <summary>
        /// Order matters: the old links are closed first, then the license is read, access is
        /// initialised with it, and only then is the configuration bound and loaded. The method
        /// returns true whatever happens on the way.
        /// </summary>
        public static bool Falcon_Init(string cfg_file_name, string license_file)
        {            
            // Closing both links clears the connection flags, which Falcon_LoadSettings needs,
            // because Falcon_SetCurrentConnectionSetting refuses to replace the setting while
            // either flag is true.
            Falcon_Uninit();

            StreamReader m_reader = null;

            try
            {
                // Only the first line is read; a missing file throws and is caught, while an empty
                // file makes ReadLine return null, so m_license becomes null rather than an empty
                // string.
                m_reader = new StreamReader(license_file);
                m_license = m_reader.ReadLine();
                m_reader.Close();
            }
            catch
            {
                m_license = "";
            }

            cFalconAccess.Init(m_license);

            m_falcon_config_handler = new cConfigurationHandler(cfg_file_name);

            Falcon_LoadSettings();

            return true;              
        }

        /// <summary>
        /// Closes the group link (true) and the memory and property link (false) whether or not
        /// they were open, then shuts down the access layer; Falcon_Init calls it first so
        /// re-initialisation starts from a closed state.
        /// </summary>
        public static void Falcon_Uninit()
        {
            Falcon_DisconnectFromDeviceGroup();
            Falcon_DisconnectFromDeviceMemoryAndProperty();

            cFalconAccess.Uninit();
        }

        /// <summary>
        /// Re-reads the file from disk and replaces the current setting; if even one of the five
        /// keys is missing, the current setting becomes null rather than a partially filled object.
        /// </summary>
        public static void Falcon_LoadSettings()
        {
            if (m_falcon_config_handler != null)
            {
                m_falcon_config_handler.Load();

                string name = "";
                // The &= below does not short-circuit, so every GetConfig runs even after one
                // fails; all_config_available is true only if all five calls returned true.
                bool all_config_available = m_falcon_config_handler.GetConfig(NAME_ITEM, ref name);

                string guid = "";
                all_config_available &= m_falcon_config_handler.GetConfig(GUID_ITEM, ref guid);

                string parameters = "";
                all_config_available &= m_falcon_config_handler.GetConfig(PARAMETERS_ITEM, ref parameters);

                string flags = "";
                all_config_available &= m_falcon_config_handler.GetConfig(FLAGS_ITEM, ref flags);

                string physical_address = "";
                all_config_available &= m_falcon_config_handler.GetConfig(PHYSICAL_ADDRESS_ITEM, ref physical_address);

                if (all_config_available)
                {
                    // Parsing of guid and flags cannot fail at this point, so a present but
                    // malformed value still yields a setting, which IsValid may then reject.
                    Falcon_SetCurrentConnectionSetting(new cFalconConnectionSetting(name, guid, parameters, flags, physical_address));
                }
                else
                {
                    // The return value is ignored; if a Falcon link is open when this public
                    // method is called, neither branch changes the current setting.
                    Falcon_SetCurrentConnectionSetting(null);
                }
            }            
        }

        /// <summary>
        /// Rewrites the whole file: the old entries are cleared first, so with no current setting
        /// the stored file is empty and the next Falcon_LoadSettings yields null.
        /// </summary>
        public static void Falcon_StoreSettings()
        {
            if (m_falcon_config_handler != null)
            {
                m_falcon_config_handler.Clear();

                if (m_current_connection_setting != null)
                {
                    m_falcon_config_handler.ModifyAddConfig(NAME_ITEM, m_current_connection_setting.m_knx_interface_setting.m_name.ToString());
                    // Guid.ToString writes the default hyphenated form and int.ToString writes
                    // decimal, both of which the string constructor parses back, so a store
                    // followed by a load round-trips these two values.
                    m_falcon_config_handler.ModifyAddConfig(GUID_ITEM, m_current_connection_setting.m_knx_interface_setting.m_guidEdi.ToString());
                    m_falcon_config_handler.ModifyAddConfig(PARAMETERS_ITEM, m_current_connection_setting.m_knx_interface_setting.m_parameters.ToString());
                    m_falcon_config_handler.ModifyAddConfig(FLAGS_ITEM, m_current_connection_setting.m_knx_interface_setting.m_flags.ToString());
                    m_falcon_config_handler.ModifyAddConfig(PHYSICAL_ADDRESS_ITEM, m_current_connection_setting.m_physical_address);
                }

                m_falcon_config_handler.Store();
            }
        }

        /// <summary>
        /// Wraps each interface reported by the access layer with an empty physical address and
        /// drops the invalid ones. It returns null both when the access layer reports nothing and
        /// when no entry survives, never an empty array, so callers test for null only.
        /// </summary>
        public static cFalconConnectionSetting[] Falcon_GetKNXInterfaces()
        {
            cConnectionSetting[] connections = cFalconAccess.GetKNXInterfaces();

            if (connections != null)
            {
                List<cFalconConnectionSetting> device_connections = new List<cFalconConnectionSetting>();

                for (int i = 0; i < connections.Length; i++)
                {
                    cFalconConnectionSetting setting = new cFalconConnectionSetting(connections[i], "");

                    if (setting.IsValid())
                    {
                        device_connections.Add(setting);
                    }
                }

                if (device_connections.Count > 0)
                {
                    return device_connections.ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when the access layer returns null or when the chosen interface is invalid;
        /// the physical address of the result is empty and must be filled in before a device
        /// connect can target a device.
        /// </summary>
        public static cFalconConnectionSetting Falcon_SelectKNXInterface()
        {
            cConnectionSetting connection = cFalconAccess.SelectKNXInterface();
            
            if (connection != null)
            {
                cFalconConnectionSetting setting = new cFalconConnectionSetting(connection, "");
                
                if (setting.IsValid())
                {
                    return setting;
                }
            }

            return null;
        }

        /// <summary>
        /// Short-circuit evaluation means TestKNXInterface is not called at all while a link is
        /// open or when no setting is given; those cases simply return false.
        /// </summary>
        public static bool Falcon_TestKNXInterface(cFalconConnectionSetting setting)
        {
            return (!m_falcon_group_connected && !m_falcon_memory_and_property_connected && setting != null && cFalconAccess.TestKNXInterface(setting.m_knx_interface_setting));
        }

        /// <summary>
        /// Refused while either link is open, so an open connection always matches the stored
        /// setting; null is accepted and clears the setting.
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
        /// Never returns null and never hands out the stored object: the caller gets a copy, or a
        /// placeholder built through the string constructor, where the empty guid and flags both
        /// fail to parse and fall back to new Guid() and 0.
        /// </summary>
        public static cFalconConnectionSetting Falcon_GetCurrentConnectionSetting()
        {
            if (m_current_connection_setting != null)
            {
                return m_current_connection_setting.GetCopy();
            }
            else
            {
                cFalconConnectionSetting setting = new cFalconConnectionSetting("", "", "", "", "");

                return setting;
            }
        }

        /// <summary>
        /// Plain holder for facts about one Falcon device; Clear returns every field to the same
        /// defaults as the field initialisers.
        /// </summary>
        public class cFalconDevice
        {            
            /// <summary>
            /// ConnectionLost compares with a strict greater-than, so a counter of 1 still reads as
            /// connected and 2 is the first value reported as lost.
            /// </summary>
            private const int CONNECTION_LOST_THRESHOLD = 1;

            internal bool m_is_valid;
            internal string m_physical_address = "0.0.0";
            /// <summary>
            /// -1 marks an unknown firmware version; FWVersion renders it as an empty string.
            /// </summary>
            internal int m_firmware_version = -1;

            internal int m_connection_lost_counter;
            internal bool m_connection_lost_trigger;

            internal int m_info_num_outputs_supported;
            internal int m_info_num_ballasts_supported;                        

            public bool Valid
            {
                get
                {
                    return m_is_valid;
                }
            }

            public bool ConnectionLost
            {
                get
                {
                    return m_connection_lost_counter > CONNECTION_LOST_THRESHOLD;
                }
            }

            /// <summary>
            /// Read-and-clear: the getter returns the flag and resets it, so two reads in a row
            /// give true then false, and even a debugger watch consumes the trigger.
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

            public string PhysicalAddress
            {
                get
                {
                    return m_physical_address;
                }
            }

            /// <summary>
            /// Both capability counts read as 0 while the device is not valid, whatever the stored
            /// fields hold.
            /// </summary>
            public int NumOutputsSupported
            {
                get
                {
                    if (!Valid)
                    {
                        return 0;
                    }

                    return m_info_num_outputs_supported;
                }
            }

            public int NumBallastsSupported
            {
                get
                {
                    if (!Valid)
                    {
                        return 0;
                    }

                    return m_info_num_ballasts_supported;
                }
            }

            /// <summary>
            /// Splits the low byte into nibbles: 0x23 (35) gives "v2.3"; bits above the low byte
            /// are masked away by the &amp; 0x0F steps.
            /// </summary>
            public string FWVersion
            {
                get
                {                    
                    if (m_firmware_version < 0)
                    {
                        return "";
                    }

                    int m_base = (m_firmware_version >> 4) & 0x0F;
                    int m_sub_base = m_firmware_version & 0x0F;                    

                    return "v" + m_base + "." + m_sub_base;
                }
            }            

            /// <summary>
            /// Puts the object back into the never-read state; after it, Valid is false and
            /// FWVersion is empty.
            /// </summary>
            internal void Clear()
            {
                m_is_valid = false;
                m_physical_address = "0.0.0";
                m_firmware_version = -1;
                m_info_num_outputs_supported = 0;
                m_info_num_ballasts_supported = 0;
                m_connection_lost_counter = 0;
                m_connection_lost_trigger = false;
            }     
            
            internal bool IsValid()
            {
                return m_is_valid;
            }
        }

        /// <summary>
        /// Opens the interface in group mode (true) with no device address and searches for devices
        /// in programming mode, closing the interface again afterwards. Each device found is then
        /// opened on its own and receives the disable buffer. The device addresses are returned, or
        /// null when a link is open, the setting is null, the interface cannot be opened or the
        /// search fails.
        /// </summary>
        public static string[] Falcon_ScanKNXBus(cFalconConnectionSetting setting)
        {
            string[] m_devices = null;

            if (!m_falcon_group_connected && !m_falcon_memory_and_property_connected && setting != null)
            {
                if (cFalconAccess.OpenKNXInterface(setting.m_knx_interface_setting, (string)null, true))
                {
                    if (!cFalconAccess.SearchDevicesInProgrammingMode(ref m_devices))
                    {
                        // A failed search discards anything the ref call left behind, so no device
                        // is touched in the loop below.
                        m_devices = null;
                    }

                    // The group-mode interface is closed before the per-device loop, which reopens
                    // the interface for each device in non-group mode.
                    cFalconAccess.CloseKNXInterface(true);
                }

                if (m_devices != null)
                {
                    foreach (string m_device in m_devices)
                    {                        
                        // A device that cannot be opened is skipped silently and still stays in
                        // the returned array.
                        if (cFalconAccess.OpenKNXInterface(setting.m_knx_interface_setting, m_device, false))
                        {                            
                            cFalconAccess.OpenMemoryAccess();

                            object m_bytes = ProgammingModeLEDDisable;

                            // The return value is not checked, so a device that rejects the write
                            // is still reported as found.
                            cFalconAccess.AccessMemory(false, ProgrammingModeFlagMemoryAccess, ref m_bytes, 0);
                            
                            // Closing runs in the reverse order of opening: memory access first,
                            // then the interface.
                            cFalconAccess.CloseMemoryAccess();

                            cFalconAccess.CloseKNXInterface(false);
                        }
                    }
                }
            }

            return m_devices;            
        }

        public static bool Falcon_IsConnectedGroup()
        {
            return m_falcon_group_connected;
        }

        public static bool Falcon_IsConnectedMemoryAndProperty()
        {
            return m_falcon_memory_and_property_connected;
        }

        /// <summary>
        /// Returns true only when this call opens the link; an already open group link, or a
        /// missing current setting, returns false without touching anything. Each attempt opens the
        /// interface in group mode for the stored address and then opens group access, closing the
        /// interface again if either step fails before sleeping and retrying.
        /// </summary>
        public static bool Falcon_ConnectToDeviceGroup()
        {
            if (!m_falcon_group_connected && m_current_connection_setting != null)
            {
                int tries = 0;
                while (tries < NUM_FALCON_CONNECT_RETRIES)
                {
                    if (cFalconAccess.OpenKNXInterface(m_current_connection_setting.m_knx_interface_setting, m_current_connection_setting.m_physical_address, true))
                    {
                        if (cFalconAccess.OpenGroupAccess(true))
                        {
                            m_falcon_group_connected = true;
                            return true;
                        }
                        else
                        {
                            cFalconAccess.CloseKNXInterface(true);
                        }
                    }
                    else
                    {
                        cFalconAccess.CloseKNXInterface(true);
                    }

                    if (!m_falcon_group_connected)
                    {
                        tries++;
                        System.Threading.Thread.Sleep(FALCON_RECONNECT_WAIT_TIME);                        
                    }
                }

                if (!m_falcon_group_connected)
                {
                    // After the last failed attempt, a full disconnect makes sure the interface is
                    // closed and the flag is false, so a later call starts clean.
                    Falcon_DisconnectFromDeviceGroup();
                }
            }
            return false;
        }

        /// <summary>
        /// Same retry scheme as the group connect, but the interface is opened in non-group mode
        /// and the overload taking ref mask_version fills in the mask version. Property access
        /// (with argument 1) and memory access must both open; because of &amp;&amp;, memory access
        /// is not attempted when property access fails.
        /// </summary>
        public static bool Falcon_ConnectToDeviceMemoryAndProperty(ref int mask_version)
        {
            if (!m_falcon_memory_and_property_connected && m_current_connection_setting != null) 
            {
                int tries = 0;
                while (tries < NUM_FALCON_CONNECT_RETRIES)
                {
                    if (cFalconAccess.OpenKNXInterface(m_current_connection_setting.m_knx_interface_setting, m_current_connection_setting.m_physical_address, false, ref mask_version))
                    {
                        if (cFalconAccess.OpenPropertyAccess(1) && cFalconAccess.OpenMemoryAccess())
                        {                           
                            m_falcon_memory_and_property_connected = true;
                            return true;
                        }
                        else
                        {
                            cFalconAccess.CloseKNXInterface(false);
                        }
                    }
                    else
                    {
                        cFalconAccess.CloseKNXInterface(false);
                    }

                    if (!m_falcon_memory_and_property_connected)
                    {
                        tries++;
                        System.Threading.Thread.Sleep(FALCON_RECONNECT_WAIT_TIME);
                    }
                }

                if (!m_falcon_memory_and_property_connected)
                {
                    Falcon_DisconnectFromDeviceMemoryAndProperty();
                }
            }

            return false;
        }

        /// <summary>
        /// Closes the group-mode interface even when no link is recorded, then clears the flag; the
        /// result says whether a link was open before, so callers can tell if something was
        /// actually dropped.
        /// </summary>
        public static bool Falcon_DisconnectFromDeviceGroup()
        {
            bool was_connected = m_falcon_group_connected;

            cFalconAccess.CloseKNXInterface(true);

            m_falcon_group_connected = false;

            return was_connected;            
        }

        /// <summary>
        /// Mirror of the group disconnect for the non-group link opened by the memory and property
        /// connect.
        /// </summary>
        public static bool Falcon_DisconnectFromDeviceMemoryAndProperty()
        {
            bool was_connected = m_falcon_memory_and_property_connected;

            cFalconAccess.CloseKNXInterface(false);

            m_falcon_memory_and_property_connected = false;

            return was_connected;            
        }

        //PROBIT
        public static int NUM_TARGET_ELEMENTS = 10000000;

        public static int MAX_NUM_GEARS = -1;        

        /// <summary>
        /// Created in Probit_Init and set to null in Probit_Uninit; every Probit method checks it
        /// for null before use.
        /// </summary>
        public static cCommunicationHandler m_com_handler = null;
        /// <summary>
        /// Application id used for registration, sessions and the log filestream; all of these
        /// calls must pass the same value or they address a different application.
        /// </summary>
        public static byte m_app_id = 1;

        /// <summary>
        /// True only after both the device connection and the log filestream succeeded; it blocks a
        /// second Probit_ConnectToDevice until Probit_DisconnectFromDevice clears it.
        /// </summary>
        private static bool m_probit_connected = false;        

        /// <summary>
        /// Stream number 4 of the timestream handler; ProbitEventCallback looks up the request
        /// element that precedes a response in it. It stays null if Probit_Init throws before this
        /// assignment.
        /// </summary>
        private static cTimeStream m_triggeredstream = null;

        /// <summary>
        /// Optional listeners, started through cAsyncCall after a successful update; a null
        /// listener means no notification, and either one can be replaced at any time through its
        /// setter.
        /// </summary>
        private static dVoidMethodObjectArray m_device_data_update_notify_callback = null;
        private static dVoidMethodObjectArray m_gear_data_update_notify_callback = null;

        /// <summary>
        /// Name of the API call whose event ends a blocking startup wait; ProbitEventCallback
        /// compares every APIName with it, and it is reset to an empty string once a wait ends.
        /// </summary>
        private static string m_startup_trigger = "";
        /// <summary>
        /// Created just before a blocking startup and cleared after it; PowerUpEventCallback sets
        /// the event only while it exists.
        /// </summary>
        private static dVoidMethodObjectArray m_startup_notify_callback;
        private static AutoResetEvent m_startup_event;
        /// <summary>
        /// The form that receives marshalled special events; MainSpecialCallback reads it under
        /// m_main_special_invoke_lock and Probit_Uninit clears it under the same lock.
        /// </summary>
        private static cProbitBenchForm m_main_gui = null;               

        /// <summary>
        /// One entry of the device list built by Probit_GetList; connectable and state_text are
        /// filled by that method, not by the constructor.
        /// </summary>
        public class cProbitItem
        {
            public bool connectable;
            public string state_text;

            private cProbitConnectionInfo connection_object;

            public cProbitItem(cProbitConnectionInfo connection)
            {
                connection_object = connection;
            }

            public cProbitConnectionInfo GetConnection()
            {
                return connection_object;
            }

            /// <summary>
            /// A null state_text is treated as empty by string concatenation, so an item built
            /// outside Probit_GetList still renders as the bare connection text.
            /// </summary>
            public override string ToString()
            {
                return connection_object.ToString() + state_text;
            }
        }             

        /// <summary>
        /// Signature matching Probit_GetList, which takes the list to fill and returns nothing.
        /// </summary>
        public delegate void dGetList(List<cProbitItem> list);

        /// <summary>
        /// Restarts the simulator, then immediately requests gear data with reset of gears above
        /// the supported count; the request's false result is ignored, for example when no handler
        /// exists or the device type is unknown.
        /// </summary>
        public static void Simulator_Init()
        {
            Simulator_Uninit();

            m_simulator.Init(false);
            Probit_RequestGearDataUpdates(true);
        }

        public static void Simulator_Uninit()
        {
            m_simulator.Uninit();
        }       

        /// <summary>
        /// Tears down any previous instance first, then stores the form, creates the marshalling
        /// delegates, creates and initialises the handler and registers this application's three
        /// callbacks. Results accumulate with &amp;=, so one failed step makes the result false; an
        /// exception in the try block is swallowed.
        /// </summary>
        public static bool Probit_Init(cProbitBenchForm main_gui)
        {
            bool state = true;

            Probit_Uninit();

            m_main_gui = main_gui;

            // Until these delegates exist, SpecialEventCallback only queues events and nothing is
            // marshalled to the GUI.
            m_main_special_callback = new dVoidMethod(MainSpecialCallback);
            m_main_special_invoke = new dVoidMethod(MainSpecialInvoke);

            cStreamDefines.basic_target_elements = NUM_TARGET_ELEMENTS;

            try
            {
                m_com_handler = new cCommunicationHandler();

                state &= m_com_handler.Init();

                // Registers three callbacks in order: ProbitEventCallback for API events,
                // SpecialEventCallback for special events and ValueChangeEventCallback for gear
                // value changes, each with eCallbackMode.ALL; the first two callback slots stay
                // unused with NONE and null.
                state &= m_com_handler.m_application_handler.AddApplication(m_app_id, eCallbackMode.NONE, null, eCallbackMode.NONE, null, eCallbackMode.ALL, new dVoidMethodObjectArray(ProbitEventCallback), eCallbackMode.ALL, new dVoidMethodObjectArray(SpecialEventCallback), eCallbackMode.ALL, new dVoidMethodObjectArray(ValueChangeEventCallback));

                m_triggeredstream = m_com_handler.m_timestream_handler.GetStream(4);
            }
            catch
            {

            }

            return state;
        }

        /// <summary>
        /// Order matters: pending special events are dropped, then the form reference is cleared
        /// under its lock so a MainSpecialCallback already running skips the Invoke, then the
        /// device is disconnected, and finally the application is removed before the handler is
        /// shut down and released.
        /// </summary>
        public static void Probit_Uninit()
        {
            lock (m_special_callback_queue)
            {
                m_special_callback_queue.Clear();
            }

            lock (m_main_special_invoke_lock)
            {
                m_main_gui = null;
            }

            Probit_DisconnectFromDevice();

            if (m_com_handler != null)
            {                                
                m_com_handler.m_application_handler.RemoveApplication(m_app_id);
                m_com_handler.Uninit();
                m_com_handler = null;
            }            
        }

        /// <summary>
        /// Replaces any previous listener; null turns device data notifications off.
        /// </summary>
        public static void SetDeviceDataUpdateNotification(dVoidMethodObjectArray callback)
        {
            m_device_data_update_notify_callback = callback;
        }

        /// <summary>
        /// Replaces any previous listener; null turns gear data notifications off.
        /// </summary>
        public static void SetGearDataUpdateNotification(dVoidMethodObjectArray callback)
        {
            m_gear_data_update_notify_callback = callback;
        }        

        /// <summary>
        /// Both checks use the state before the change. Going from any non-offline state to OFFLINE
        /// disconnects and takes the handler offline; whenever the old state is not one of the two
        /// online states, the log filestream is closed. For example, OFFLINE to ONLINE_ACTIVE skips
        /// the first block, closes the filestream, then stores ONLINE_ACTIVE.
        /// </summary>
        public static void Probit_ChangeConnectionState(eSystemState state)
        {            
            if (cSystemProperties.m_current_system_state != eSystemState.OFFLINE && state == eSystemState.OFFLINE)
            {                
                Probit_DisconnectFromDevice();

                if (m_com_handler != null)
                {
                    m_com_handler.GoOffline();
                }
            }

            if ((cSystemProperties.m_current_system_state != eSystemState.ONLINE_ACTIVE && cSystemProperties.m_current_system_state != eSystemState.ONLINE_INACTIVE) && m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id);
            }

            cSystemProperties.m_current_system_state = state;
        }

        /// <summary>
        /// The list is always cleared first, so with no handler, or when GetProbitList fails, the
        /// caller gets an empty list rather than stale entries.
        /// </summary>
        public static void Probit_GetList(List<cProbitItem> probit_list)
        {
            if (probit_list != null)
            {
                probit_list.Clear();

                if (m_com_handler != null)
                {
                    List<cProbitConnectionInfo> connection_list = new List<cProbitConnectionInfo>();

                    if (m_com_handler.GetProbitList(connection_list))
                    {
                        foreach (cProbitConnectionInfo m_item in connection_list)
                        {
                            cProbitItem probit_item = new cProbitItem(m_item);

                            // A busy port takes precedence: it is labelled busy even when the
                            // device is active, and only entries that are not busy are marked
                            // connectable.
                            if (m_item.m_device_comport_in_use)
                            {
                                probit_item.state_text = cSystemProperties.LAB_BUSY;
                            }
                            else
                            {
                                if (m_item.m_device_is_active)
                                {
                                    probit_item.state_text = cSystemProperties.LAB_ACTIVE;
                                }
                                else
                                {
                                    probit_item.state_text = cSystemProperties.LAB_INACTIVE;
                                }
                            }

                            probit_item.connectable = (!m_item.m_device_comport_in_use);

                            probit_list.Add(probit_item);
                        }
                    }
                }
            }
        }

        public static bool Probit_IsOnline()
        {
            return (cSystemProperties.m_current_system_state == eSystemState.ONLINE_INACTIVE || cSystemProperties.m_current_system_state == eSystemState.ONLINE_ACTIVE);
        }

        /// <summary>
        /// Refused while already connected, without a handler or without a connection. The
        /// selection is stored before connecting and is not cleared on failure. A port named "Demo"
        /// skips the hardware connect; other devices connect with the PIN, after the stream-lost
        /// timeout is muted for GEARS devices and unmuted otherwise. Success also needs a log
        /// filestream, after which the power-up runs.
        /// </summary>
        public static bool Probit_ConnectToDevice(cProbitItem selected_probit)
        {
            // Casting to object makes this a reference null check that bypasses any == operator
            // defined on cProbitConnectionInfo.
            if (!m_probit_connected && m_com_handler != null && selected_probit != null && (object)selected_probit.GetConnection() != null)
            {
                cProbitDeviceInformation.m_current_probit = selected_probit;

                bool connected = false;

                if (cProbitDeviceInformation.m_current_probit.GetConnection().m_device_comport_name == "Demo")
                {
                    connected = true;
                }
                else
                {
                    if (cProbitDeviceInformation.m_current_probit.GetConnection().m_device_type == cProbitConnectionInfo.eHardwareDeviceType.GEARS)
                    {
                        m_com_handler.MuteStreamLostTimeout(true);
                    }
                    else
                    {
                        m_com_handler.MuteStreamLostTimeout(false);
                    }

                    connected = m_com_handler.ConnectToProbit(cProbitDeviceInformation.m_current_probit.GetConnection(), cProbitDeviceInformation.PROBIT_PIN);
                }

                bool log_opened = false;

                if (connected)
                {
                    // Logs go into a fixed subfolder of the application path; failing to create it
                    // is ignored here, and GetValidFilename then decides whether a log file name
                    // can be produced.
                    string log_path = cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Main";

                    if (!Directory.Exists(log_path))
                    {
                        try
                        {
                            Directory.CreateDirectory(log_path);
                        }
                        catch
                        {
                        }
                    }

                    string log_file = "";
                    // Fills log_file with a file name in log_path built from the base name and
                    // extension; when it reports failure, no filestream is opened and the whole
                    // connect is rolled back.
                    log_opened = cFile.GetValidFilename(ref log_file, log_path, "ProbitBench Log", ".xml", true);

                    if (log_opened)
                    {
                        // The handler is cleared before the new filestream is opened on it.
                        m_com_handler.Clear();
                        log_opened = m_com_handler.m_timestream_handler.OpenFilestream(m_app_id, log_file, true, null);
                    }
                }

                if (connected && log_opened)
                {
                    m_probit_connected = true;
                    // The power-up result is not checked, so a connected device is reported as
                    // connected even if its startup sequence failed.
                    Probit_PowerUp();
                    return true;
                }

                // Every failed path ends here, closing the filestream and the device link so a
                // half-opened connection does not block the next attempt.
                Probit_DisconnectFromDevice();
            }

            return false;
        }

        /// <summary>
        /// Works without a handler and without an open connection, and always returns true; only
        /// the connected flag is reset, not the stored selection or device information.
        /// </summary>
        public static bool Probit_DisconnectFromDevice()
        {
            if (m_com_handler != null)
            {
                m_com_handler.m_timestream_handler.CloseFilestream(m_app_id);
                m_com_handler.DisconnetFromProbit();
            }

            m_probit_connected = false;

            return true;
        }

        /// <summary>
        /// Static snapshot of the device information responses; UpdateInformationData writes it
        /// under m_device_information_change_lock, and Probit_PowerUp resets it at the start of
        /// every power-up.
        /// </summary>
        public static class cProbitDeviceInformation
        {
            internal static object m_device_information_change_lock = new object();

            public static cProbitItem m_current_probit = null;

            /// <summary>
            /// Passed to ConnectToProbit for every non-demo connection.
            /// </summary>
            public static string PROBIT_PIN = "";

            /// <summary>
            /// Starts as INVALID; ResetInformationValues sets the underlying value 0 instead, and a
            /// SYSTEM_DATA response replaces it.
            /// </summary>
            public static cProbitConnectionInfo.eHardwareDeviceType m_readed_hw_type = cProbitConnectionInfo.eHardwareDeviceType.INVALID;
            public static byte m_fw_version = 0;
            public static ushort m_year = 0;
            public static byte m_month = 0;
            public static byte m_day = 0;
            public static uint m_hw_id = 0;
            public static ushort m_max_frame_length = 0;
            public static byte m_num_ballasts = 0;
            public static UInt64 m_supported_device_types = 0;
            public static UInt64 m_supported_function_blocks = 0;
            public static UInt64 m_supported_gear_features = 0;

            /// <summary>
            /// Uses the enum's integer value as an index into m_device_names; an index outside the
            /// array throws and is reported as "Unknown".
            /// </summary>
            public static string Name
            {
                get
                {
                    try
                    {
                        return cProbitConnectionInfo.m_device_names[(int)m_readed_hw_type];
                    }
                    catch
                    {
                        return "Unknown";
                    }
                }
            }

            /// <summary>
            /// Adds one to the high nibble but not to the low one: 0x23 gives "v3.3" and 0x00 gives
            /// "v1.0", unlike cFalconDevice.FWVersion, which shows the nibbles as they are.
            /// </summary>
            public static string FWVersion
            {
                get
                {
                    string m_base = (((m_fw_version & 0xF0) >> 4) + 1).ToString();
                    string m_sub_base = ((m_fw_version) & 0x0F).ToString();

                    return ("v" + m_base + "." + m_sub_base);
                }
            }

            /// <summary>
            /// Zero-padded year-month-day; after a reset it reads "0000-00-00".
            /// </summary>
            public static string Date
            {
                get
                {
                    return m_year.ToString("0000") + "-" + m_month.ToString("00") + "-" + m_day.ToString("00");
                }
            }

            /// <summary>
            /// Multi-line text with CRLF line breaks, combining Name, FWVersion, the hardware id
            /// and Date.
            /// </summary>
            public static string GetDeviceInformation()
            {
                return Name + " " + FWVersion + "\r\nID=" + m_hw_id + "\r\ninitialization date=" + Date;
            }

            /// <summary>
            /// Empty string when nothing is selected; otherwise the connection's own text, without
            /// the state suffix that cProbitItem.ToString adds.
            /// </summary>
            public static string GetProbitName()
            {
                if (m_current_probit != null && m_current_probit.GetConnection() != null)
                {
                    return m_current_probit.GetConnection().ToString();
                }

                return "";
            }       
            
            /// <summary>
            /// Both UNKNOWN and INVALID count as unknown; the data request methods refuse to run
            /// while this returns true.
            /// </summary>
            public static bool IsProbitUnknown()
            {
                try
                {
                    return (m_readed_hw_type == cProbitConnectionInfo.eHardwareDeviceType.UNKNOWN || m_readed_hw_type == cProbitConnectionInfo.eHardwareDeviceType.INVALID); 
                }
                catch
                {
                    return false;
                }                
            }

            /// <summary>
            /// GEARS devices are excluded from Probit_RequestDeviceDataUpdates;
            /// Probit_ConnectToDevice checks the connection's type instead of this value.
            /// </summary>
            public static bool IsProbitGears()
            {
                try
                {                    
                    return (m_readed_hw_type == cProbitConnectionInfo.eHardwareDeviceType.GEARS);
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsProbitLab()
            {
                try
                {                    
                    return (m_readed_hw_type == cProbitConnectionInfo.eHardwareDeviceType.LAB);
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsProbitDiagnostic()
            {
                try
                {                    
                    return (m_readed_hw_type == cProbitConnectionInfo.eHardwareDeviceType.DIAGNOSTIC);
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsProbitSniffer()
            {
                try
                {                    
                    return (m_readed_hw_type == cProbitConnectionInfo.eHardwareDeviceType.SNIFFER);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Called at the start of Probit_PowerUp so that values from a previous device cannot
            /// survive into the new session.
            /// </summary>
            internal static void ResetInformationValues()
            {
                m_readed_hw_type = 0;
                m_fw_version = 0;
                m_year = 0;
                m_month = 0;
                m_day = 0;
                m_hw_id = 0;
                m_max_frame_length = 0;
                m_num_ballasts = 0;
                m_supported_device_types = 0;
                m_supported_function_blocks = 0;
                m_supported_gear_features = 0;                
            }

            /// <summary>
            /// Expects a fixed value order per information type: seven values for SYSTEM_DATA and
            /// four for CAPABILITIES_DATA. Any other type, RUNTIME_DATA and STATUS_DATA included,
            /// returns false, which also keeps UpdateInformationData from forwarding it to the
            /// simulator. A value of a different type at an index makes its cast throw
            /// InvalidCastException.
            /// </summary>
            internal static bool UpdateInformationValues(cInformationData information_data)
            {
                bool update_success = false;
               
                if (cInformationDataEnums.IsValid(information_data))
                {
                    switch (information_data.m_info_type)
                    {
                        case cInformationDataEnums.eInformationType.SYSTEM_DATA:
                            {
                                cUChar m_raw_device_type = ((cUChar)information_data.m_info_values[0]);
                                cUChar m_firmware_version = ((cUChar)information_data.m_info_values[1]);
                                cUShort m_year = ((cUShort)information_data.m_info_values[2]);
                                cUChar m_month = ((cUChar)information_data.m_info_values[3]);
                                cUChar m_day = ((cUChar)information_data.m_info_values[4]);
                                cULong m_id = ((cULong)information_data.m_info_values[5]);
                                cUShort m_max_frame_length = ((cUShort)information_data.m_info_values[6]);

                                m_readed_hw_type = cEnum.GetEnum<cProbitConnectionInfo.eHardwareDeviceType>(m_raw_device_type.m_byte, 0);
                                m_fw_version = m_firmware_version.m_byte;
                                // Class-qualified names are needed because the locals above shadow
                                // the static fields of the same names.
                                cProbitDeviceInformation.m_year = m_year.m_ushort;
                                cProbitDeviceInformation.m_month = m_month.m_byte;
                                cProbitDeviceInformation.m_day = m_day.m_byte;
                                m_hw_id = m_id.m_uint;
                                cProbitDeviceInformation.m_max_frame_length = m_max_frame_length.m_ushort;

                                update_success = true;
                            }
                            break;

                        case cInformationDataEnums.eInformationType.CAPABILITIES_DATA:
                            {
                                cUChar m_num_ballasts = ((cUChar)information_data.m_info_values[0]);
                                cULongLong m_supported_device_types = ((cULongLong)information_data.m_info_values[1]);
                                cULongLong m_supported_function_blocks = ((cULongLong)information_data.m_info_values[2]);
                                cULongLong m_supported_gear_features = ((cULongLong)information_data.m_info_values[3]);

                                cProbitDeviceInformation.m_num_ballasts = m_num_ballasts.m_byte;
                                cProbitDeviceInformation.m_supported_device_types = m_supported_device_types.m_ulong;
                                cProbitDeviceInformation.m_supported_function_blocks = m_supported_function_blocks.m_ulong;
                                cProbitDeviceInformation.m_supported_gear_features = m_supported_gear_features.m_ulong;

                                update_success = true;
                            }
                            break;                        
                    }
                }

                return update_success;
            }
        }

        /// <summary>
        /// Static mirror of the device's data values; UpdateDeviceDataValues writes it under
        /// m_device_data_change_lock, and a ResetDevice or RebootDevice response resets it.
        /// </summary>
        public static class cProbitDeviceData
        {
            internal static object m_device_data_change_lock = new object();            

            public static bool test_running_active;

            /// <summary>
            /// Indexed by the DIGITAL_SWITCH parameter, matching switches 0 to 5 requested by
            /// Probit_RequestDeviceDataUpdates.
            /// </summary>
            public static bool[] digital_switch_on = new bool[6];

            public static bool supply_on_dali_on;
            public static bool supply_on_dut_on;

            public static double actual_level; //V
            public static double current_limit; //mA

            public static double high_level; //V
            public static double low_level; //V
            public static double threshold_level; //V

            public static byte stage_selected;
            /// <summary>
            /// Indexed by the IACM_INPUT parameter; only indices 0 to 3 exist.
            /// </summary>
            public static ushort[] analog_in_value = new ushort[4];
            public static byte basic_rise_time;
            public static byte basic_fall_time;
            public static byte snubber_selected;

            public static bool current_sink_active;

            /// <summary>
            /// Indexed by the DIGITAL_INPUT parameter; only indices 0 to 7 exist.
            /// </summary>
            public static bool[] digital_in_value = new bool[8];

            public static uint[] light_sensor_value = new uint[1];

            public static bool external_trigger_on;

            public static bool polarity_inverted;

            /// <summary>
            /// 1 &lt;&lt; 15 = 32768 entries, indexed by the SCOPE_SAMPLE parameter, so valid
            /// indices run from 0 to 32767.
            /// </summary>
            public static byte[] scope_value = new byte[1 << 15];                       

            /// <summary>
            /// Arrays are zeroed in place rather than reallocated, so references to them held
            /// elsewhere stay attached to the live data.
            /// </summary>
            internal static void Reset()
            {
                test_running_active = false;

                supply_on_dali_on = false;
                supply_on_dut_on = false;

                actual_level = 16.0;
                current_limit = 230.0;
                high_level = 16.0;
                low_level = 0.0;
                threshold_level = 8.0;

                stage_selected = 0;
                basic_rise_time = 8;
                basic_fall_time = 6;
                snubber_selected = 0;

                current_sink_active = false;

                digital_switch_on[0] = false;
                digital_switch_on[1] = false;
                digital_switch_on[2] = false;
                digital_switch_on[3] = false;
                digital_switch_on[4] = false;
                digital_switch_on[5] = false;

                external_trigger_on = false;

                polarity_inverted = false;

                analog_in_value[0] = 0;
                analog_in_value[1] = 0;
                analog_in_value[2] = 0;
                analog_in_value[3] = 0;

                digital_in_value[0] = false;
                digital_in_value[1] = false;
                digital_in_value[2] = false;
                digital_in_value[3] = false;
                digital_in_value[4] = false;
                digital_in_value[5] = false;
                digital_in_value[6] = false;
                digital_in_value[7] = false;

                light_sensor_value[0] = 0;

                for (int i = 0; i < (1 << 15); i++)
                {
                    scope_value[i] = 0;
                }
            }

            /// <summary>
            /// Each valid entry is dispatched first by category and then by id, and its value is
            /// taken from m_values[0], or from m_values[1] for the read-only inputs. Success only
            /// means at least one valid entry had a known category: an entry whose id maps to
            /// INVALID changes nothing but still returns true and so still triggers the
            /// notification.
            /// </summary>
            internal static bool UpdateDeviceValues(List<cDeviceData> device_data_values)
            {
                bool update_success = false;
               
                if (device_data_values != null)
                {
                    foreach (cDeviceData device_data in device_data_values)
                    {
                        if (cDeviceDataEnums.IsValid(device_data))
                        {
                            switch (device_data.m_data_type.m_category)
                            {
                                case cDeviceDataEnums.eDeviceDataCategory.READ_WRITE:
                                    {
                                        // An id outside the enum becomes INVALID, which matches no
                                        // case below.
                                        cDeviceDataEnums.eDeviceDataID_ReadWrite m_id = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_ReadWrite>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_ReadWrite.INVALID);

                                        switch (m_id)
                                        {
                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.TEST_RUNNING:
                                                cProbitDeviceData.test_running_active = ((cBool)device_data.m_values[0]).m_bool;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH:
                                                {
                                                    ushort m_digital_switch_id = device_data.m_data_type.m_parameters;

                                                    // The switch index comes from the entry's
                                                    // parameters, so it must be 0 to 5 or the array
                                                    // write throws.
                                                    cProbitDeviceData.digital_switch_on[m_digital_switch_id] = ((cBool)device_data.m_values[0]).m_bool;
                                                }
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_POWER_STATE_DUT:
                                                cProbitDeviceData.supply_on_dut_on = ((cBool)device_data.m_values[0]).m_bool;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_POWER_STATE_DALI:
                                                cProbitDeviceData.supply_on_dali_on = ((cBool)device_data.m_values[0]).m_bool;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.STAGE_SELCTED:
                                                cProbitDeviceData.stage_selected = ((cUChar)device_data.m_values[0]).m_byte;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.SNUBBER_SELECTED:
                                                cProbitDeviceData.snubber_selected = ((cUChar)device_data.m_values[0]).m_byte;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.DC_SUPPLIED:
                                                // A DC_SUPPLIED entry is stored in
                                                // polarity_inverted.
                                                cProbitDeviceData.polarity_inverted = ((cBool)device_data.m_values[0]).m_bool;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.CURRENT_SINK_ACTIVE:
                                                cProbitDeviceData.current_sink_active = ((cBool)device_data.m_values[0]).m_bool;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.HIGH_LEVEL_VOLTAGE:
                                                cProbitDeviceData.high_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.LOW_LEVEL_VOLTAGE:
                                                cProbitDeviceData.low_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.THRESHOLD_VOLTAGE:
                                                // The threshold value is a cTVoltage rather than a
                                                // cVoltage, so the cast has to match that type.
                                                cProbitDeviceData.threshold_level = ((cTVoltage)device_data.m_values[0]).Voltage;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.CURRENT_LIMIT:
                                                cProbitDeviceData.current_limit = ((cCurrent)device_data.m_values[0]).Current;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.BASIC_FALL_TIME:
                                                cProbitDeviceData.basic_fall_time = ((cUChar)device_data.m_values[0]).m_byte;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadWrite.BASIC_RISE_TIME:
                                                cProbitDeviceData.basic_rise_time = ((cUChar)device_data.m_values[0]).m_byte;
                                                break;
                                        }

                                        update_success = true;
                                    }
                                    break;

                                case cDeviceDataEnums.eDeviceDataCategory.WRITE_ONLY:
                                    {
                                        cDeviceDataEnums.eDeviceDataID_WriteOnly m_id = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_WriteOnly>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_WriteOnly.INVALID);

                                        switch (m_id)
                                        {
                                            case cDeviceDataEnums.eDeviceDataID_WriteOnly.OUTPUT_LEVEL_VOLTAGE:
                                                cProbitDeviceData.actual_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_WriteOnly.EXTERNAL_TRIGGER_ENABLED:
                                                cProbitDeviceData.external_trigger_on = ((cBool)device_data.m_values[0]).m_bool;
                                                break;
                                        }

                                        update_success = true;
                                    }
                                    break;

                                case cDeviceDataEnums.eDeviceDataCategory.READ_ONLY:
                                    {
                                        cDeviceDataEnums.eDeviceDataID_ReadOnly m_id = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_ReadOnly>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_ReadOnly.INVALID);

                                        switch (m_id)
                                        {
                                            case cDeviceDataEnums.eDeviceDataID_ReadOnly.DIGITAL_INPUT:
                                                {
                                                    ushort m_index = device_data.m_data_type.m_parameters;                                                  

                                                    cBool m_valid = ((cBool)device_data.m_values[0]);
                                                    cBool m_value = ((cBool)device_data.m_values[1]);

                                                    // m_values[0] is read into m_valid here but not
                                                    // consulted; the value at index 1 is stored whatever
                                                    // it says.
                                                    cProbitDeviceData.digital_in_value[m_index] = m_value.m_bool;
                                                }
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadOnly.IACM_INPUT:
                                                {
                                                    ushort m_index = device_data.m_data_type.m_parameters;

                                                    cBool m_valid = ((cBool)device_data.m_values[0]);
                                                    cUShort m_value = ((cUShort)device_data.m_values[1]);

                                                    cProbitDeviceData.analog_in_value[m_index] = m_value.m_ushort;
                                                }
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadOnly.LIGHT_SENSOR:
                                                {
                                                    ushort m_index = device_data.m_data_type.m_parameters;

                                                    cBool m_valid = ((cBool)device_data.m_values[0]);
                                                    cULong m_value = ((cULong)device_data.m_values[1]);

                                                    cProbitDeviceData.light_sensor_value[m_index] = m_value.m_uint;
                                                }
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_ReadOnly.SCOPE_SAMPLE:
                                                {
                                                    ushort m_index = device_data.m_data_type.m_parameters;

                                                    cUChar m_value = (cUChar)device_data.m_values[0];

                                                    cProbitDeviceData.scope_value[m_index] = m_value.m_byte;
                                                }
                                                break;
                                        }

                                        update_success = true;
                                    }
                                    break;

                                // Calibration ids are recognised but store nothing; such an entry
                                // still sets update_success.
                                case cDeviceDataEnums.eDeviceDataCategory.CALIBRATION:
                                    {
                                        cDeviceDataEnums.eDeviceDataID_Calibration m_id = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_Calibration>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_Calibration.INVALID);

                                        switch (m_id)
                                        {
                                            case cDeviceDataEnums.eDeviceDataID_Calibration.TIMEBASE:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.LOW_LEVEL_VOLTAGE:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.HIGH_LEVEL_VOLTAGE:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.THRESHOLD_VOLTAGE:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.OUTPUT_LEVEL_VOLTAGE:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.TIMEPLAN_SPEED_FACTOR:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.CURRENT_LIMIT_1A:
                                                break;

                                            case cDeviceDataEnums.eDeviceDataID_Calibration.CURRENT_LIMIT_100mA:
                                                break;
                                        }

                                        update_success = true;
                                    }
                                    break;
                            }
                        }
                    }
                }

                return update_success;
            }
        }

        //REQUEST DATA
        public static bool Probit_PowerUp()
        {                        
            cProbitDeviceInformation.ResetInformationValues();

            if (m_com_handler != null)
            {                                
                cSessionResult m_result = null;

                // Everything queued from here on uses m_app_id and session number 1, the same pair
                // passed to StartApplicationSession below.
                bool success = m_com_handler.OpenNewApplicationSession(m_app_id, 1, ref m_result);

                if (success)
                {                                        
                    success &= m_com_handler.m_probit_interface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.SYSTEM_DATA, ref m_result);

                    success &= m_com_handler.m_probit_interface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.CAPABILITIES_DATA, ref m_result);

                    success &= m_com_handler.m_probit_interface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.RUNTIME_DATA, ref m_result);

                    success &= m_com_handler.m_probit_interface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.STATUS_DATA, ref m_result);

                    success &= m_com_handler.m_probit_interface.ResetDevice(m_app_id, ref m_result);

                    // The ResetDevice response is the event that ends the wait below.
                    m_startup_trigger = "ResetDevice";
                }

                if (success)
                {
                    // The callback and event exist before the session starts, and an
                    // AutoResetEvent stays set until a WaitOne consumes it, so a response arriving
                    // before WaitOne is not lost.
                    m_startup_notify_callback = new dVoidMethodObjectArray(PowerUpEventCallback);
                    m_startup_event = new AutoResetEvent(false);

                    cLoadingHandler.StartLoading(m_com_handler, "Preparing bench", "Preparing bench complete", "", false, m_startup_event);

                    bool power_up_success = m_com_handler.StartApplicationSession(m_app_id, 1);                                          

                    if (power_up_success)
                    {
                        cLoadingHandler.SetTrigger(true);
                        // Blocks until PowerUpEventCallback sets the event, but 20 s at most, so
                        // power-up does not hang when the ResetDevice response never arrives.
                        m_startup_event.WaitOne(20000);
                    }

                    cLoadingHandler.StopLoading();

                    // Clearing the trigger and the event afterwards keeps later ResetDevice
                    // responses from signalling a wait that is already over.
                    m_startup_trigger = "";
                    m_startup_event = null;
                    m_startup_notify_callback = null;

                    return power_up_success;
                }
            }

            return false;
        }

        /// <summary>
        /// Refused for unknown and GEARS devices. It queues reads of the stage, DUT supply state,
        /// test-running flag and digital switches 0 to 5 in a fast session and starts it; the
        /// values arrive later through ProbitEventCallback, and the result only reports whether the
        /// requests were issued.
        /// </summary>
        public static bool Probit_RequestDeviceDataUpdates()
        {
            if (m_com_handler != null)
            {
                 if (cProbitDeviceInformation.IsProbitUnknown())
                {
                    return false;
                }

                if (cProbitDeviceInformation.IsProbitGears())
                {
                    return false;
                }

                cSessionResult m_result = null;                
                bool success = m_com_handler.OpenNewFastApplicationSession(m_app_id, 1, ref m_result);

                if (success)
                {                    
                    List<cDeviceDataType> get_device_data_list = new List<cDeviceDataType>();

                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.STAGE_SELCTED, null));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_POWER_STATE_DUT, null));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.TEST_RUNNING, null));
                    // The last argument carries the switch index, which comes back as the entry's
                    // parameters and selects the element of digital_switch_on.
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, 0));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, 1));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, 2));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, 3));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, 4));
                    get_device_data_list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.READ_WRITE, (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, 5));

                    success = m_com_handler.m_probit_interface.GetDeviceDataValue(m_app_id, get_device_data_list, ref m_result);

                    if (success)
                    {
                        return m_com_handler.StartApplicationSession(m_app_id, 1);                       
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks every hardware gear slot: slots below the supported count get their data requested
        /// in groups, slots above it are reset when reset_not_visible_ballasts is set. For example,
        /// with 4 slots and 2 supported, gears 0 and 1 are read and gears 2 and 3 may be reset. A
        /// closing GetDeviceInformation request marks the end, and the method blocks until its
        /// response arrives.
        /// </summary>
        public static bool Probit_RequestGearDataUpdates(bool reset_not_visible_ballasts)
        {
            if (m_com_handler != null)
            {
                 if (cProbitDeviceInformation.IsProbitUnknown())
                {
                    return false;
                }

                cSessionResult m_result = null;
                
                if (m_com_handler.OpenNewFastApplicationSession(m_app_id, 1, ref m_result))
                {
                    bool success = true;

                    int m_num_ballasts = m_simulator.m_hw_num_gears;
                    int m_num_ballasts_supported = m_simulator.NumGearsSupported;

                    for (int i = 0; i < m_num_ballasts; i++)
                    {
                        if (i < m_num_ballasts_supported)
                        {
                            success &= m_com_handler.m_probit_interface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(new cGearDataType[] {
                            new cGearDataType(cGearDataEnums.ePartSelection.INPUT, cGearDataEnums.eGearDataCategory.INPUT, 0),
                            new cGearDataType(cGearDataEnums.ePartSelection.OUTPUT, cGearDataEnums.eGearDataCategory.INPUT, 0)
                            }), ref m_result);

                            success &= m_com_handler.m_probit_interface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(new cGearDataType[] {
                            new cGearDataType(cGearDataEnums.ePartSelection.BACKUP_INPUT, cGearDataEnums.eGearDataCategory.INPUT, 0),
                            new cGearDataType(cGearDataEnums.ePartSelection.BACKUP_INPUT, cGearDataEnums.eGearDataCategory.STATUS, 0),
                            new cGearDataType(cGearDataEnums.ePartSelection.BACKUP_INPUT, cGearDataEnums.eGearDataCategory.RUNTIME, 0),
                            new cGearDataType(cGearDataEnums.ePartSelection.BACKUP_INPUT, cGearDataEnums.eGearDataCategory.INDEXING, 0)
                            }), ref m_result);

                            success &= m_com_handler.m_probit_interface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(new cGearDataType[] {
                            new cGearDataType(cGearDataEnums.ePartSelection.BIDIRECTIONAL, cGearDataEnums.eGearDataCategory.INPUT, 0)
                            }), ref m_result);

                            // Extra groups depend on the simulator's device type flags: flag 0
                            // adds the BIDIRECTIONAL_MIN_MAX status, and flag 1 adds all four DT8
                            // categories.
                            if (m_simulator.m_device_type_supported[0])
                            {
                                success &= m_com_handler.m_probit_interface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(new cGearDataType[] {
                                new cGearDataType(cGearDataEnums.ePartSelection.BIDIRECTIONAL_MIN_MAX, cGearDataEnums.eGearDataCategory.STATUS, 0)
                                }), ref m_result);
                            }

                            if (m_simulator.m_device_type_supported[1])
                            {
                                success &= m_com_handler.m_probit_interface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(new cGearDataType[] {
                                new cGearDataType(cGearDataEnums.ePartSelection.DT8, cGearDataEnums.eGearDataCategory.INPUT, 0),
                                new cGearDataType(cGearDataEnums.ePartSelection.DT8, cGearDataEnums.eGearDataCategory.STATUS, 0),
                                new cGearDataType(cGearDataEnums.ePartSelection.DT8, cGearDataEnums.eGearDataCategory.RUNTIME, 0),
                                new cGearDataType(cGearDataEnums.ePartSelection.DT8, cGearDataEnums.eGearDataCategory.INDEXING, 0)
                                }), ref m_result);
                            }
                        }
                        else
                        {
                            if (reset_not_visible_ballasts)
                            {
                                success &= m_com_handler.m_probit_interface.ResetGear(m_app_id, new cGearsAddressMask(new int[] { i }), ref m_result);
                            }
                        }
                    }

                    // Queued after all gear requests; its APIName matches m_startup_trigger, so
                    // its response is what sets m_startup_event.
                    success &= m_com_handler.m_probit_interface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.SYSTEM_DATA, ref m_result);

                    m_startup_trigger = "GetDeviceInformation";

                    if (success)
                    {
                        m_startup_notify_callback = new dVoidMethodObjectArray(PowerUpEventCallback);
                        m_startup_event = new AutoResetEvent(false);

                        // Update communication stays muted for the whole loading phase and is
                        // unmuted again before returning.
                        m_com_handler.SetMuteUpdateCommunication(true);

                        cLoadingHandler.StartLoading(m_com_handler, "Preparing simulator", "Preparing simulator complete", " of ballasts read", true, m_startup_event);

                        bool power_up_success = m_com_handler.StartApplicationSession(m_app_id, 1);

                        // Waits on the session result and then on m_startup_event without a
                        // timeout, unlike the 20 s limit in Probit_PowerUp.
                        power_up_success &= m_result.WaitOne();

                        if (power_up_success)
                        {
                            cLoadingHandler.SetTrigger(false);
                            m_startup_event.WaitOne();
                        }

                        cLoadingHandler.StopLoading();

                        m_com_handler.SetMuteUpdateCommunication(false);

                        m_startup_trigger = "";
                        m_startup_event = null;
                        m_startup_notify_callback = null;

                        return power_up_success;
                    }
                }
            }

            return false;
        }

        //SPECIAL EVENT CALLBACK
        private static Queue<object[]> m_special_callback_queue = new Queue<object[]>();
        private static dVoidMethod m_main_special_callback = null;
        private static dVoidMethod m_main_special_invoke = null;
        private static object m_main_special_invoke_lock = new object();

        /// <summary>
        /// Each call queues one entry and, once the delegates exist, schedules one
        /// MainSpecialCallback on a thread-pool thread through the delegate's BeginInvoke, so
        /// queued entries and GUI invocations pair one to one. Before Probit_Init, entries only
        /// pile up until Probit_Uninit clears them.
        /// </summary>
        private static void SpecialEventCallback(object[] o)
        {
            lock (m_special_callback_queue)
            {
                m_special_callback_queue.Enqueue(o);
            }

            if (m_main_special_callback != null)
            {
                m_main_special_callback.BeginInvoke(null, null);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; it copies the form reference under the lock, and a null
        /// copy (after Probit_Uninit) drops the call.
        /// </summary>
        private static void MainSpecialCallback()
        {
            if (m_main_special_invoke != null)
            {
                cProbitBenchForm gui;

                lock (m_main_special_invoke_lock)
                {
                    gui = m_main_gui;
                }

                try
                {
                    if (gui != null)
                    {
                        // Invoke blocks until the GUI thread has run the handler. The lock is
                        // released first, so Probit_Uninit on the GUI thread is not kept
                        // waiting. Exceptions, e.g. from a closed form, are swallowed.
                        gui.Invoke(m_main_special_invoke);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on the GUI thread and handles one queued event per call; an empty queue, for
        /// example after Probit_Uninit cleared it, simply returns. A negative index is ignored, and
        /// all three handled tags act only while the system is online.
        /// </summary>
        private static void MainSpecialInvoke()
        {
            object[] call_values = null;

            lock (m_special_callback_queue)
            {
                if (m_special_callback_queue.Count > 0)
                {
                    call_values = m_special_callback_queue.Dequeue();
                }
            }

            if (call_values == null)
            {
                return;
            }

            // The entry has the layout [index, element] as passed to SpecialEventCallback; a
            // different layout throws here.
            int m_index = (int)call_values[0];
            cTimeElement m_element = (cTimeElement)call_values[1];

            if (m_index >= 0)
            {
                eSpecialEventTag m_trigger_id = (eSpecialEventTag)m_element.GetTag();

                switch (m_trigger_id)
                {
                    case eSpecialEventTag.ADD_ONLINE:
                        {
                            if (Probit_IsOnline())
                            {
                                // ADD_ONLINE moves an online system to ONLINE_INACTIVE; since the
                                // old state is online, the filestream is kept open.
                                Probit_ChangeConnectionState(eSystemState.ONLINE_INACTIVE);

                                m_main_gui.UpdateConnectionState(false);
                            }
                        }
                        break;

                    case eSpecialEventTag.ADD_OFFLINE:
                        {
                            if (Probit_IsOnline())
                            {
                                Probit_ChangeConnectionState(eSystemState.OFFLINE);

                                m_main_gui.UpdateConnectionState(false);
                            }
                        }
                        break;

                    case eSpecialEventTag.PROTOCOL_RESTART:
                        {
                            if (Probit_IsOnline())
                            {
                                // A protocol restart repeats the whole startup on the GUI thread,
                                // so the window is blocked for the power-up wait and for the gear
                                // data wait, which has no timeout.
                                Probit_PowerUp();

                                Probit_RequestDeviceDataUpdates();
                                Probit_RequestGearDataUpdates(true);

                                Probit_ChangeConnectionState(eSystemState.ONLINE_ACTIVE);

                                m_main_gui.UpdateConnectionState(false);
                            }
                        }
                        break;
                }
            }
        }

        //PROBIT EVENT CALLBACK
        private static void ProbitEventCallback(object[] o)
        {
            int m_index = (int)o[0];
            cTimeElement m_element = (cTimeElement)o[1];
            int m_element_id = (int)o[2];

            if ( m_index >= 0 )
            {
                string m_api_name = "";

                if (m_element.GetData<string>("APIName", ref m_api_name))
                {
                    if (m_api_name.Equals("ResetDevice") ||
                        m_api_name.Equals("RebootDevice") ||                        
                        m_api_name.Equals("GetDeviceInformation") ||
                        m_api_name.Equals("SetDeviceDataValue") ||
                        m_api_name.Equals("GetDeviceDataValue") ||
                        m_api_name.Equals("SetGearDataValue") ||
                        m_api_name.Equals("GetGearDataValue"))
                    {
                        eTriggeredEventTag m_trigger_id = (eTriggeredEventTag)m_element.GetTag();
                        
                        if (m_trigger_id == eTriggeredEventTag.API_RESPONSE)
                        {
                            if (m_api_name.Equals("RebootDevice"))
                            {
                                // A reboot or reset response returns the mirrored device data to
                                // its defaults, because the device itself starts over.
                                cProbitDeviceData.Reset();
                            }

                            if (m_api_name.Equals("ResetDevice"))
                            {
                                cProbitDeviceData.Reset();
                            }

                            if (m_api_name.Equals("SetDeviceDataValue"))
                            {
                                cTimeElement m_call = default(cTimeElement);
                                // The response carries no values, so the element just before it
                                // (id minus one, for example 56 for response 57) is fetched, and
                                // it is used only if it is the request of the same API.
                                if (m_triggeredstream.GetElementByTimeIndex(m_element_id - 1, ref m_call))
                                {
                                    string m_request_api_name = "";
                                    m_call.GetData<string>("APIName", ref m_request_api_name);

                                    if ((eTriggeredEventTag)m_call.GetTag() == eTriggeredEventTag.API_REQUEST && m_request_api_name == m_api_name)
                                    {
                                        int m_list_length = 0;
                                        // The request stores its values as "List length" and "List
                                        // element[i]"; entries that fail to read stay null and are
                                        // skipped.
                                        m_call.GetData<int>("List length", ref m_list_length);

                                        List<cDeviceData> device_data_values = new List<cDeviceData>();

                                        for (int i = 0; i < m_list_length; i++)
                                        {
                                            cDeviceData m_device_data = null;

                                            m_call.GetData<cDeviceData>(string.Concat("List element[", i, "]"), ref m_device_data);

                                            if (m_device_data != null)
                                            {
                                                device_data_values.Add(m_device_data);
                                            }
                                        }

                                        UpdateDeviceDataValues(device_data_values, true);
                                    }
                                }
                            }

                            if (m_api_name.Equals("SetGearDataValue"))
                            {
                                cTimeElement m_call = default(cTimeElement);
                                if (m_triggeredstream.GetElementByTimeIndex(m_element_id - 1, ref m_call))
                                {
                                    string m_request_api_name = "";
                                    m_call.GetData<string>("APIName", ref m_request_api_name);

                                    if ((eTriggeredEventTag)m_call.GetTag() == eTriggeredEventTag.API_REQUEST && m_request_api_name == m_api_name)
                                    {                                        
                                        int m_list_length = 0;
                                        // Layout expected here: element 0 holds the parts, element
                                        // 1 the gear address mask, and the gear data values start
                                        // at element 2.
                                        m_element.GetData<int>("List length", ref m_list_length);
                                        
                                        cUShort m_parts = null;
                                        m_element.GetData<cUShort>("List element[0]", ref m_parts);

                                        cGearsAddressMask m_address_mask = null;
                                        m_element.GetData<cGearsAddressMask>("List element[1]", ref m_address_mask);
                                        
                                        List<cGearData> gear_data_values = new List<cGearData>();

                                        for (int i = 2; i < m_list_length; i++)
                                        {
                                            cGearData m_gear_data = null;
                                            m_element.GetData<cGearData>(string.Concat("List element[", i, "]"), ref m_gear_data);

                                            if (m_gear_data != null)
                                            {
                                                gear_data_values.Add(m_gear_data);
                                            }
                                        }
                                        
                                        if (m_address_mask != null)
                                        {
                                            List<int> gear_list = m_address_mask.GetAddressList();
                                            
                                            foreach (int n in gear_list)
                                            {
                                                // Passing true makes UpdateGearDataValues return at
                                                // once, so these values are not written into the
                                                // simulator.
                                                UpdateGearDataValues(n, gear_data_values, true);
                                            }
                                        }
                                    }
                                }
                            }

                            if (m_api_name.Equals("GetDeviceInformation"))
                            {
                                int m_list_length = 0;
                                m_element.GetData<int>("List length", ref m_list_length);

                                // Exactly one information block is expected; any other count is
                                // ignored without an update.
                                if (m_list_length == 1)
                                {
                                    cInformationData m_information_data = null;
                                    m_element.GetData<cInformationData>("List element[0]", ref m_information_data);

                                    UpdateInformationData(m_information_data);
                                }
                            }    
                       
                            if (m_api_name.Equals("GetDeviceDataValue"))
                            {
                                int m_list_length = 0;
                                m_element.GetData<int>("List length", ref m_list_length);

                                List<cDeviceData> device_data_values = new List<cDeviceData>();

                                for (int i = 0; i < m_list_length; i++)
                                {
                                    cDeviceData m_device_data = null;
                                    m_element.GetData<cDeviceData>(string.Concat("List element[", i, "]"), ref m_device_data);

                                    if (m_device_data != null)
                                    {
                                        device_data_values.Add(m_device_data);
                                    }
                                }

                                UpdateDeviceDataValues(device_data_values, false);
                            }

                            if (m_api_name.Equals("GetGearDataValue"))
                            {
                                int m_list_length = 0;
                                // Layout: element 0 holds the gear number and the gear data values
                                // follow from element 1; without a gear number nothing is updated.
                                m_element.GetData<int>("List length", ref m_list_length);

                                cUChar m_gear = null;
                                m_element.GetData<cUChar>("List element[0]", ref m_gear);

                                List<cGearData> gear_data_values = new List<cGearData>();

                                for (int i = 1; i < m_list_length; i++)
                                {
                                    cGearData m_gear_data = null;
                                    m_element.GetData<cGearData>(string.Concat("List element[", i, "]"), ref m_gear_data);

                                    if (m_gear_data != null)
                                    {
                                        gear_data_values.Add(m_gear_data);
                                    }
                                }

                                if (m_gear != null)
                                {
                                    UpdateGearDataValues(m_gear.m_byte, gear_data_values, false);
                                }
                            }
                        }
                        else if (m_trigger_id == eTriggeredEventTag.API_RESPONSE_ASYNC)
                        {
                            // Async responses arrive unrequested and are decoded exactly like the
                            // plain Get responses above.
                            if (m_api_name.Equals("GetDeviceDataValue"))
                            {
                                int m_list_length = 0;
                                m_element.GetData<int>("List length", ref m_list_length);

                                List<cDeviceData> device_data_values = new List<cDeviceData>();

                                for (int i = 0; i < m_list_length; i++)
                                {
                                    cDeviceData m_device_data = null;
                                    m_element.GetData<cDeviceData>(string.Concat("List element[", i, "]"), ref m_device_data);

                                    if (m_device_data != null)
                                    {
                                        device_data_values.Add(m_device_data);
                                    }
                                }

                                UpdateDeviceDataValues(device_data_values, false);
                            }

                            if (m_api_name.Equals("GetGearDataValue"))
                            {
                                int m_list_length = 0;
                                m_element.GetData<int>("List length", ref m_list_length);

                                cUChar m_gear = null;
                                m_element.GetData<cUChar>("List element[0]", ref m_gear);

                                List<cGearData> gear_data_values = new List<cGearData>();

                                for (int i = 1; i < m_list_length; i++)
                                {
                                    cGearData m_gear_data = null;
                                    m_element.GetData<cGearData>(string.Concat("List element[", i, "]"), ref m_gear_data);

                                    if (m_gear_data != null)
                                    {
                                        gear_data_values.Add(m_gear_data);
                                    }
                                }

                                if (m_gear != null)
                                {
                                    UpdateGearDataValues(m_gear.m_byte, gear_data_values, false);
                                }
                            }
                        }
                    }

                    // An empty trigger only matches an empty APIName, so outside a startup wait
                    // the callback is normally not fired.
                    if (m_api_name.Equals(m_startup_trigger))
                    {
                        if (m_startup_notify_callback != null)
                        {
                            m_startup_notify_callback(new object[] { m_element });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only INPUT-tagged changes are applied; their values start at element 0 and the gear
        /// number is stored under its own key rather than in the list.
        /// </summary>
        private static void ValueChangeEventCallback(object[] o)
        {
            int m_index = (int)o[0];
            cTimeElement m_element = (cTimeElement)o[1];
            int m_element_id = (int)o[2];
            
            if (m_index >= 0)
            {
                eGearDataValueChangeTag m_trigger_id = (eGearDataValueChangeTag)m_element.GetTag();

                if (m_trigger_id == eGearDataValueChangeTag.INPUT)
                {
                    int m_list_length = 0;
                    m_element.GetData<int>("List length", ref m_list_length);

                    cUChar m_gear_address = null;
                    m_element.GetData<cUChar>("Gear number", ref m_gear_address);

                    List<cGearData> m_gear_change_data_list = new List<cGearData>();

                    for (int i = 0; i < m_list_length; i++)
                    {
                        cGearData m_gear_change_data = null;
                        m_element.GetData<cGearData>(string.Concat("List element[", i, "]"), ref m_gear_change_data);

                        if (m_gear_change_data != null)
                        {
                            m_gear_change_data_list.Add(m_gear_change_data);
                        }
                    }

                    if (m_gear_address != null)
                    {
                        UpdateGearDataValues(m_gear_address.m_byte, m_gear_change_data_list, false);
                    }
                }
            }
        }

        /// <summary>
        /// Only signals; the waiting thread in the startup methods does all the follow-up work, and
        /// a null argument or no active wait makes this a no-op.
        /// </summary>
        private static void PowerUpEventCallback(object[] o)
        {
            if (o != null && m_startup_event != null)
            {
                m_startup_event.Set();
            }
        }

        //CALL BACK SET VALUES
        private static void UpdateInformationData(cInformationData information_data)
        {
            if (information_data != null)
            {
                bool update_success = false;

                lock (cProbitDeviceInformation.m_device_information_change_lock)
                {                    
                    update_success = cProbitDeviceInformation.UpdateInformationValues(information_data);
                }

                if (update_success)
                {
                    if (m_simulator != null)
                    {
                        lock (m_simulator.m_gateway_state_change_lock)
                        {
                            update_success = m_simulator.UpdateInformationValues(information_data);
                        }
                    }
                }                                
            }
        }

        /// <summary>
        /// The lock is released before the listener is started, and cAsyncCall.BeginInvoke does not
        /// wait for it, so the communication callback thread is not held up by the listener.
        /// </summary>
        private static void UpdateDeviceDataValues(List<cDeviceData> device_data_values, bool set_from_api_command)
        {
            if (device_data_values != null)
            {
                bool update_success = false;

                lock (cProbitDeviceData.m_device_data_change_lock)
                {
                    update_success = cProbitDeviceData.UpdateDeviceValues(device_data_values);
                }

                if (update_success && m_device_data_update_notify_callback != null)
                {
                    cAsyncCall.BeginInvoke(m_device_data_update_notify_callback, null);                     
                }
            }
        }

        /// <summary>
        /// Values that came from a Set command are ignored, and so is a negative gear number.
        /// Otherwise the simulator is updated under its lock, and the listener is started
        /// asynchronously after the lock is released, and only when the simulator reports success.
        /// </summary>
        private static void UpdateGearDataValues(int gear, List<cGearData> gear_data_values, bool set_from_api_command)
        {
            if (set_from_api_command == true)
            {
                return;
            }

            if (gear >= 0 && gear_data_values != null)
            {               
                bool update_success = false;
                lock (m_simulator.m_gateway_state_change_lock)
                {
                    update_success = m_simulator.UpdateGearValues(gear, gear_data_values);
                }

                if (update_success && m_gear_data_update_notify_callback != null)
                {
                    cAsyncCall.BeginInvoke(m_gear_data_update_notify_callback, null);                    
                }
            }
        }
    }
}
