using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using FalconAccess.Connection;
using FalconAccess.EIBAInteropWrapper;

namespace FalconAccess
{
    /// <summary>
    /// Static class wrapper of EIBA ETS KNX COM interface
    /// </summary>
    public static class cFalconAccess
    {
        #region Private fields

        private static string m_license = "";

        #region Connections

        private static Object m_p_active_connection = null;
        private static Object m_p_active_connection_connection_less = null;

        private static bool m_connection_opened = false;
        private static bool m_connection_less_opened = false;

        #endregion

        #region Property Access

        private static Object m_p_property_access = null;
        private static bool m_property_opened = false;
        private static Object m_property_access_lock = new Object();

        #endregion

        #region Group Access

        private static Object m_p_group_access = null;
        private static bool m_group_opened = false;
        private static Object m_group_access_lock = new Object();

        private static List<Delegate> m_group_callbacks = new List<Delegate>();
        private static Queue<cGroupMonitorData> m_group_callback_data_queue = new Queue<cGroupMonitorData>();
        private static bool m_group_monitor_on = false;

        #endregion

        #region Memory Access

        private static Object m_p_memory_access = null;
        private static bool m_memory_opened = false;

        #endregion

        #endregion

        #region General public methods

        /// <summary>
        /// Is KNX bus connection opened
        /// </summary>
        public static bool IsConnectionOpened
        {
            get
            {
                return (m_p_active_connection != null) && m_connection_opened;
            }
        }

        /// <summary>
        /// Is KNX bus connection_less connected
        /// </summary>
        public static bool IsConnectionLessConnected
        {
            get
            {
                return (m_p_active_connection_connection_less != null) && m_connection_less_opened;
            }
        }

        /// <summary>
        /// Is property access loaded
        /// </summary>
        public static bool IsPropertyOpened
        {
            get
            {
                // Each access counts as open only while the link it depends on is also open.
                // Closing the link therefore makes the access report closed even before its own
                // object is released.
                return IsConnectionOpened && (m_p_property_access != null) && m_property_opened;
            }
        }

        /// <summary>
        /// Is group access loaded
        /// </summary>
        public static bool IsGroupOpened
        {
            get
            {
                return IsConnectionLessConnected && (m_p_group_access != null) && m_group_opened;
            }
        }

        /// <summary>
        /// Is memory access loaded
        /// </summary>
        public static bool IsMemoryOpened
        {
            get
            {
                return IsConnectionOpened && (m_p_memory_access != null) && m_memory_opened;
            }
        }

        /// <summary>
        /// Initializes this singleton instance
        /// </summary>
        /// <param name="license">KNX ETS license key</param>
        public static void Init(String license)
        {
            // Both links are closed before the new license is stored, so no connection outlives
            // the license it was created with.
            Uninit();
            m_license = license;
        }

        /// <summary>
        /// Clears this singleton instance
        /// </summary>
        public static void Uninit()
        {
            CloseKNXInterface(true);
            CloseKNXInterface(false);
            m_license = "";
        }

        /// <summary>
        /// Gets a list of available cConnectionSetting objects describing KNX bus connection.
        /// </summary>
        /// <returns></returns>
        public static cConnectionSetting[] GetKNXInterfaces()
        {
            return cConnectionManager.GetConnectionList();
        }

        /// <summary>
        /// Shows FalconAccess Connection manager dialog
        /// </summary>
        /// <returns>cConnectionSetting object describing KNX bus connection</returns>
        public static cConnectionSetting SelectKNXInterface()
        {
            return cConnectionManager.ShowManager();
        }

        /// <summary>
        /// Opens KNX bus connection
        /// </summary>
        /// <param name="setting">KNX bus connection connection acquired by using available methods</param>
        /// <param name="address">Own physical address</param>
        /// <param name="connection_less">Open connection_less connetion (group) or connection connection (memory, property, individual)</param>
        /// <returns>true if connection opened</returns>
        public static bool OpenKNXInterface(cConnectionSetting setting, string address, bool connection_less)
        {
            int mask_version = -1;
            return OpenKNXInterface(setting, address, connection_less, ref mask_version);
        }

        /// <summary>
        /// Opens KNX bus connection
        /// </summary>
        /// <param name="setting">KNX bus connection connection acquired by using available methods</param>
        /// <param name="address">Own physical address</param>
        /// <param name="connection_less">Open connection_less connetion (group) or connection connection (memory, property, individual)</param>
        /// <param name="mask_version">Mask version of opened device for connection connection or mask of physical bus for connection_less connection</param>
        /// <returns>true if connection opened</returns>
        public static bool OpenKNXInterface(cConnectionSetting setting, string address, bool connection_less, ref int mask_version)
        {
            // Each link is opened only when its object is null. Calling this on a link that is
            // already open returns false and leaves the existing link untouched.
            if (connection_less)
            {
                if (m_p_active_connection_connection_less == null)
                {
                    Object p_native_connection = null;
                    if (cConnectionManager.GetConnection(setting, ref p_native_connection))
                    {
                        m_p_active_connection_connection_less = cEIBAInteropWrapper.CreateLicensedConnectionObject(m_license, null);
                        // The connection-less link accepts a null address, which is what
                        // TestKNXInterface passes.
                        if (cEIBAInteropWrapper.SetupConnection(address, connection_less, m_p_active_connection_connection_less))
                        {
                            m_connection_less_opened = cEIBAInteropWrapper.OpenConnection(m_p_active_connection_connection_less, p_native_connection, ref mask_version);

                            // When the open fails, the half-built link is torn down right away, so
                            // the next call starts again from a null object.
                            if (m_connection_less_opened)
                                return true;
                            else
                                CloseKNXInterface(true);
                        }
                    }
                }
            }
            else
            {
                if (m_p_active_connection == null)
                {
                    Object p_native_connection = null;
                    if (cConnectionManager.GetConnection(setting, ref p_native_connection))
                    {
                        m_p_active_connection = cEIBAInteropWrapper.CreateLicensedConnectionObject(m_license, null);
                        // The connection-oriented link needs an own address. A null address skips
                        // setup, so the call returns false and the created object stays assigned
                        // until the next close.
                        if ((address != null) && cEIBAInteropWrapper.SetupConnection(address, connection_less, m_p_active_connection))
                        {
                            m_connection_opened = cEIBAInteropWrapper.OpenConnection(m_p_active_connection, p_native_connection, ref mask_version);

                            if (m_connection_opened)
                                return true;
                            else
                                CloseKNXInterface(false);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Closes specified KNX bus connection (connection_less or non-connection_less connection)
        /// </summary>
        /// <param name="connection_less">connection_less (group) or connection connection (memory, property, individual)</param>
        /// <returns>true if closed</returns>
        public static bool CloseKNXInterface(bool connection_less)
        {
            // Dependent accesses are closed before their connection. Group access sits on the
            // connection-less link; property and memory access sit on the connection-oriented
            // link.
            if (connection_less)
            {
                CloseGroupAccess();
                m_connection_less_opened = false;
                if (m_p_active_connection_connection_less != null)
                {
                    try
                    {
                        cEIBAInteropWrapper.CloseConnection(m_p_active_connection_connection_less);
                        // The COM reference is released explicitly and a collection is forced so
                        // the native interface is freed at once. Errors during teardown are
                        // swallowed so the fields are still reset to null.
                        Marshal.ReleaseComObject(m_p_active_connection_connection_less);
                        GC.Collect();
                    }
                    catch { }
                }
                m_p_active_connection_connection_less = null;
            }
            else
            {
                ClosePropertyAccess();
                CloseMemoryAccess();
                m_connection_opened = false;
                if (m_p_active_connection != null)
                {
                    try
                    {
                        cEIBAInteropWrapper.CloseConnection(m_p_active_connection);
                        Marshal.ReleaseComObject(m_p_active_connection);
                        GC.Collect();
                    }
                    catch { }
                }
                m_p_active_connection = null;
            }
            return true;
        }

        /// <summary>
        /// Test specified KNX bus connection by opening and closing on-the-fly
        /// </summary>
        /// <param name="setting">KNX bus connection connection acquired by using available methods</param>
        /// <returns>true if successfull</returns>
        public static bool TestKNXInterface(cConnectionSetting setting)
        {
            // The test is refused while either link is open. Only the
            // connection-less link is opened, with a null address, and then closed again. The
            // non-short-circuit & makes sure the close runs even when the open fails.
            return (m_p_active_connection == null) && (m_p_active_connection_connection_less == null) && (OpenKNXInterface(setting, null, true) & CloseKNXInterface(true));
        }

        /// <summary>
        /// Open access to KNX devices' properties. KNX bus connection must be opened first.
        /// </summary>
        /// <param name="max_retries">Number of retries in the case of response timeout</param>
        /// <returns>true if successful</returns>
        public static bool OpenPropertyAccess(int max_retries)
        {
            if (m_p_active_connection != null)
                try
                {
                    if (m_p_property_access == null)
                    {
                        m_p_property_access = cEIBAInteropWrapper.CreatePropertyAccessClass(max_retries, m_p_active_connection);
                        if (m_p_property_access != null)
                        {
                            m_property_opened = true;
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    ClosePropertyAccess();
                }
            return false;
        }

        /// <summary>
        /// Close access to KNX devices' properties
        /// </summary>
        /// <returns>true if successful</returns>
        public static bool ClosePropertyAccess()
        {
            lock (m_property_access_lock)
            {
                m_property_opened = false;
                if (m_p_property_access != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(m_p_property_access);
                        GC.Collect();
                    }
                    catch { }
                    m_p_property_access = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Normalizes data for interop
        /// </summary>
        /// <param name="property_info">Property Info</param>
        /// <param name="data">Proposed data</param>
        /// <param name="valid_data">Validity flag</param>
        /// <returns>Normalized data</returns>
        private static object[] NormalizePropertyData(cPropertyInfo property_info, object data, ref bool valid_data)
        {
            List<object> normalized_data = new List<object>();
            valid_data = false;

            if (property_info != null)
            {
                // A request for zero elements is valid only when nothing came back. The returned
                // array is then null, because the list stays empty.
                if (property_info.m_num_elements <= 0)
                    valid_data = (data == null);
                else
                    if (data != null)
                {
                    // Each element becomes its own byte array, and the high-order bytes come
                    // first; an int above 0xff keeps only its low byte.
                    switch(property_info.m_property_type)
                    {
                        case cEIBAInteropWrapper.ePropertyDataType.UNSIGNED_CHAR:
                            //UNSIGNED_CHAR			EIB_PDT_UNSIGNED_CHAR		Byte	 8-bit unsigned value	
                            if (data.GetType() == typeof(int) && property_info.m_num_elements == 1)
                            {
                                byte[] arr = new byte[] { (byte)((int)data & 0x00ff) };
                                normalized_data.Add(arr);
                                valid_data = true;
                            }
                            else
                            if (data.GetType() == typeof(int[]) && property_info.m_num_elements > 1)
                            {
                                foreach (int d in (int[])data)
                                {
                                    byte[] arr = new byte[] { (byte)(d & 0xff) };
                                    normalized_data.Add(arr);
                                }
                                // The read counts as valid only when the returned array has
                                // exactly as many entries as the request asked for. Returning 3
                                // values for a 4-element request fails.
                                valid_data = (normalized_data.Count == property_info.m_num_elements);
                            }
                            break;
                        case cEIBAInteropWrapper.ePropertyDataType.UNSIGNED_INT:
                            //UNSIGNED_INT			EIB_PDT_UNSIGNED_INT		ushort	 16-bit unsigned value	
                            if (data.GetType() == typeof(int) && property_info.m_num_elements == 1)
                            {
                                // Big-endian split of a 16-bit value: 0x1234 gives { 0x12, 0x34 }.
                                // Bits above 16 are dropped.
                                byte[] arr = new byte[] { (byte)(((int)data >> 8) & 0xff), (byte)((int)data & 0xff) };
                                normalized_data.Add(arr);
                                valid_data = true;
                            }
                            else
                            if (data.GetType() == typeof(int[]) && property_info.m_num_elements > 1)
                            {
                                foreach (int d in (int[])data)
                                {
                                    byte[] arr = new byte[] { (byte)((d >> 8) & 0xff), (byte)((d) & 0xff) };
                                    normalized_data.Add(arr);
                                }
                                valid_data = (normalized_data.Count == property_info.m_num_elements);
                            }
                            break;
                        case cEIBAInteropWrapper.ePropertyDataType.UNSIGNED_LONG:
                            //UNSIGNED_LONG			EIB_PDT_UNSIGNED_LONG		uint	 32-bit unsigned value	
                            if (data.GetType() == typeof(int) && property_info.m_num_elements == 1)
                            {
                                // Big-endian split of a 32-bit value: 0x01020304 gives { 0x01,
                                // 0x02, 0x03, 0x04 }.
                                byte[] arr = new byte[] { (byte)(((int)data >> 24) & 0xff), (byte)(((int)data >> 16) & 0xff), (byte)(((int)data >> 8) & 0xff), (byte)((int)data & 0xff) };
                                normalized_data.Add(arr);
                                valid_data = true;
                            }
                            else
                            if (data.GetType() == typeof(int[]) && property_info.m_num_elements > 1)
                            {
                                foreach (int d in (int[])data)
                                {
                                    byte[] arr = new byte[] { (byte)(((d) >> 24) & 0xff), (byte)(((d) >> 16) & 0xff), (byte)((d >> 8) & 0xff), (byte)(d & 0xff) };
                                    normalized_data.Add(arr);
                                }
                                valid_data = (normalized_data.Count == property_info.m_num_elements);
                            }
                            break;
                        case cEIBAInteropWrapper.ePropertyDataType.CONTROL:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_01:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_02:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_03:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_04:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_05:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_06:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_07:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_08:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_09:
                        case cEIBAInteropWrapper.ePropertyDataType.GENERIC_10:
                            //	CONTROL					EIB_PDT_CONTROL				byte	 control field	
                            //	GENERIC_01				EIB_PDT_GENERIC_01			Object	 generic array	
                            //	GENERIC_02				EIB_PDT_GENERIC_02			Object	 generic array	
                            //	GENERIC_03				EIB_PDT_GENERIC_03			Object	 generic array	
                            //	GENERIC_04				EIB_PDT_GENERIC_04			Object	 generic array	
                            //	GENERIC_05				EIB_PDT_GENERIC_05			Object	 generic array	
                            //	GENERIC_06				EIB_PDT_GENERIC_06			Object	 generic array	
                            //	GENERIC_07				EIB_PDT_GENERIC_07			Object	 generic array	
                            //	GENERIC_08				EIB_PDT_GENERIC_08			Object	 generic array	
                            //	GENERIC_09				EIB_PDT_GENERIC_09			Object	 generic array	
                            //	GENERIC_10				EIB_PDT_GENERIC_10			Object	 generic array	
                            if (data.GetType() == typeof(System.Byte[]) && property_info.m_num_elements == 1)
                            {
                                byte[] arr = (System.Byte[])data;
                                normalized_data.Add(arr);
                                valid_data = true;
                            }
                            else
                            if (data.GetType() == typeof(System.Object[]) && property_info.m_num_elements > 1)
                            {
                                //this one is a bit tricky
                                bool found_error = false;
                                foreach (object o in (System.Object[])data)
                                    if (o != null)
                                    {
                                        if (o.GetType() == typeof(System.Byte[]))
                                        {
                                            byte[] arr = (System.Byte[])o;
                                            normalized_data.Add(arr);
                                        }
                                        else
                                            found_error = true;
                                    }
                                    else found_error = true;
                                valid_data = (!found_error) && (normalized_data.Count == property_info.m_num_elements);
                            }
                            break;
                        case cEIBAInteropWrapper.ePropertyDataType.BITSET8:
                        case cEIBAInteropWrapper.ePropertyDataType.CHAR_BLOCK:
                        case cEIBAInteropWrapper.ePropertyDataType.SHORT_CHAR_BLOCK:
                            //	BITSET8					EIB_PDT_BITSET8				byte	 8-bit generic raw data	
                            //	CHAR_BLOCK				EIB_PDT_CHAR_BLOCK			byte	 n-byte generic raw data
                            // SHORT_CHAR_BLOCK
                            if (data.GetType() == typeof(System.Byte[]) && property_info.m_num_elements >= 1)
                            {
                                byte[] cb = (System.Byte[])data;
                                foreach (byte b in cb)
                                {
                                    byte[] arr = new byte[] { b };
                                    normalized_data.Add(arr);
                                }
                                valid_data = (normalized_data.Count == property_info.m_num_elements);
                            }
                            break;

                    }//switch(data_type)
                }//data not null
            }//property_info != null

            // An empty result is returned as null rather than as an empty array, so callers must
            // handle null even when valid_data is true for a zero-element request.
            if (normalized_data.Count == 0)
                return null;
            else
                return normalized_data.ToArray();
        }//NormalizePropertyData()

        /// <summary>
        /// Executes property access request (Gets/Sets the property value)
        /// </summary>
        /// <param name="request"> cPropertyRequest object specifying property</param>
        /// <returns>true if successful</returns>
        public static bool AccessProperty(cPropertyRequest request)
        {
            lock (m_property_access_lock)
            {
                // The lock serialises all property traffic with ClosePropertyAccess. That keeps
                // the COM object from being released while a read or write is in progress.
                if (IsPropertyOpened && (request != null) && (cEIBAInteropWrapper.GetPropertyAccessClassConnection(m_p_property_access) != null) && request.IsValid())
                {
                    if (request.m_read_access)
                    {
                        Object o = cEIBAInteropWrapper.ReadPropertyAccess(
                                m_p_property_access,
                                (int)request.m_property_info.m_object_index,
                                request.m_property_info.m_property_id,
                                request.m_property_info.m_property_type,
                                request.m_property_info.m_start_index,
                                request.m_property_info.m_num_elements);
                        bool valid_data = false;
                        // m_data is assigned before validation and then cleared when the read is
                        // invalid, so a failed read never leaves partial data on the request.
                        request.m_data = NormalizePropertyData(request.m_property_info, o, ref valid_data);
                        if (valid_data)
                            return true;
                        else
                            request.m_data = null;
                    }
                    else
                    {
                        if (cEIBAInteropWrapper.WritePropertyAccess(
                            m_p_property_access,
                            request.m_property_info.m_object_index,
                            request.m_property_info.m_property_id,
                            request.m_property_info.m_property_type,
                            request.m_property_info.m_start_index,
                            request.m_property_info.m_num_elements,
                            request.m_data,
                            request.m_verify))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Open group observation
        /// 
        /// </summary>
        /// <param name="confirmed">Message with response on</param>
        /// <returns></returns>
        public static bool OpenGroupAccess(bool confirmed)
        {
            if (m_p_active_connection_connection_less != null)
                try
                {
                    if (m_p_group_access == null)
                    {
                        // Any leftover monitor entries are drained, and monitoring is stopped,
                        // before a new group object is created. Callbacks from a previous session
                        // are cleared so the new object starts with an empty list.
                        GetAllGroupMonitorElements(true);
                        m_group_callbacks.Clear();
                        // GroupDataCallback is found by name through reflection. Renaming it
                        // breaks group access, and the failure is swallowed by the catch, so
                        // OpenGroupAccess just returns false.
                        m_p_group_access = cEIBAInteropWrapper.CreateGroupDataClass(
                            confirmed,
                            m_p_active_connection_connection_less,
                            SupportLibrary.Reflection.cReflection.FindMethod("GroupDataCallback", typeof(cFalconAccess)),
                            typeof(cFalconAccess),
                            m_group_callbacks);
                        if (m_p_group_access != null)
                        {
                            m_group_opened = true;
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    CloseGroupAccess();
                }
            return false;
        }

        /// <summary>
        /// Close group observation
        /// </summary>
        /// <returns></returns>
        public static bool CloseGroupAccess()
        {
            // This lock is shared with AccessGroup, so a close waits for any group read or write
            // already in progress.
            lock (m_group_access_lock)
            {
                m_group_opened = false;
                GetAllGroupMonitorElements(true);
                // Callbacks are removed before the COM object is released. The queue is drained
                // first, so messages still queued at close time are discarded.
                cEIBAInteropWrapper.RemoveGroupCallbacks(m_p_group_access, m_group_callbacks);
                m_group_callbacks.Clear();
                if (m_p_group_access != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(m_p_group_access);
                        GC.Collect();
                    }
                    catch { }
                    m_p_group_access = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Check if data from KNX bus read is valid
        /// </summary>
        /// <param name="group_info">Group request</param>
        /// <param name="data">Data from KNX bus</param>
        /// <returns>true if read was successful</returns>
        private static bool IsValidGroupRead(cGroupInfo group_info, object data)
        {
            if (data != null)
                return true;
            return false;
        }

        /// <summary>
        /// Ecnode incoming group data to byte array
        /// </summary>
        /// <param name="group_info">Group read request</param>
        /// <param name="data">Group read data</param>
        /// <returns>byte data array</returns>
        private static object NormalizeGroupData(cGroupInfo group_info, object data)
        {
            object normalized_data = null;

            // A single int becomes an int array rather than a byte array. Only int arrays are
            // reduced to their low bytes, and any other type passes through unchanged.
            if (data == null)
                normalized_data = null;
            else if (data.GetType() == typeof(int))                
                normalized_data = new int[] { (int)data };
            else if (data.GetType() == typeof(byte))
                normalized_data = new byte[] { (byte)data };
            else if (data.GetType() == typeof(int[]))
            {
                int[] data_arr = (int[])data;
                byte[] new_data = new byte[data_arr.Length];
                for (int i = 0; i < new_data.Length; i++)
                {
                    try { new_data[i] = (byte)(data_arr[i] & 0xff); }
                    catch { new_data[i] = 0; }
                }
                normalized_data = new_data;
            }
            else
                normalized_data = data;
            
            return normalized_data;
        }

        /// <summary>
        /// Executes group access request (Gets/Sets group data)
        /// </summary>
        /// <param name="request"> cGroupRequest object specifying group/read or write operation</param>
        /// <returns>true if successful</returns>
        public static bool AccessGroup(cGroupRequest request)
        {
            lock (m_group_access_lock)
            {
                if (IsGroupOpened && (request != null) && (cEIBAInteropWrapper.GetGroupDataClassConnection(m_p_group_access) != null) && request.IsValid())
                {
                    if (request.m_read_access)
                    {
                        Object o = cEIBAInteropWrapper.ReadGroupData(
                                m_p_group_access,
                                request.m_group_info.m_group_address,
                                request.m_group_info.m_priority,
                                request.m_group_info.m_routing_count);

                        // The normalized data is stored before the check, but validity is judged
                        // on the raw value, which only has to be non-null. Any non-null response
                        // counts as a successful read.
                        request.m_data = NormalizeGroupData(request.m_group_info, o);

                        if (IsValidGroupRead(request.m_group_info, o))
                            return true;
                        else
                            request.m_data = null;
                    }
                    else
                    {
                        if (cEIBAInteropWrapper.WriteGroupData(
                            m_p_group_access,
                            request.m_group_info.m_group_address,
                            request.m_group_info.m_priority,
                            request.m_group_info.m_routing_count,
                            request.m_group_info.m_less_than_7bits,
                            request.m_data))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uknown callback for receiving messages from KNX bus. Do not call.
        /// </summary>
        /// <param name="callback_type">calback type</param>
        /// <param name="GroupAddress">group address</param>
        /// <param name="RoutingCnt">routing counter</param>
        /// <param name="prio">priority</param>
        /// <param name="bError">is message erroneous</param>
        /// <param name="Data">actual data</param>
        /// <param name="msg_type">message type</param>
        /// <param name="msg_data">message code</param>
        private static void GroupDataCallback(int callback_type, int GroupAddress, int RoutingCnt, int prio, bool bError, object Data, int msg_type, int msg_data)
        {
            if (m_group_callback_data_queue != null)
            {
                // The queue itself is the lock object, shared with the monitor start, stop and
                // read methods, so enqueueing and draining never overlap.
                lock (m_group_callback_data_queue)
                {
                    if (m_group_monitor_on)
                        m_group_callback_data_queue.Enqueue(new cGroupMonitorData(callback_type, GroupAddress, bError, prio, RoutingCnt, Data, msg_type, msg_data));
                }
            }
        }

        /// <summary>
        /// Start group monitor, get group monitor elements by GetNextMonitorElement or GetAllMonitorElements
        /// </summary>
        public static void StartGroupMonitor()
        {
            if (m_group_callback_data_queue != null)
            {
                lock (m_group_callback_data_queue)
                {
                    // Starting the monitor discards whatever was still queued, so only messages
                    // received after this call are returned.
                    m_group_callback_data_queue.Clear();
                    m_group_monitor_on = true;
                }
            }
        }

        /// <summary>
        /// Stop group monitor, keep data in queue
        /// </summary>
        public static void StopGroupMonitor()
        {
            if (m_group_callback_data_queue != null)
            {
                lock (m_group_callback_data_queue)
                {
                    m_group_monitor_on = false;
                }
            }
        }

        /// <summary>
        /// Gets next monitor element or null if none present
        /// </summary>
        /// <returns>returns next monitor element or null if no new monitor elements</returns>
        public static cGroupMonitorData GetNextGroupMonitorElement()
        {
            cGroupMonitorData monitor_data = null;

            if (m_group_callback_data_queue != null)
            {
                lock (m_group_callback_data_queue)
                {
                    if (m_group_callback_data_queue.Count > 0)
                        monitor_data = m_group_callback_data_queue.Dequeue();
                }
            }

            return monitor_data;
        }

        /// <summary>
        /// Gets all new monitor data since last call to StartGroupMonitor
        /// </summary>
        /// <returns>List of new group monitor requests</returns>
        public static List<cGroupMonitorData> GetAllGroupMonitorElements(bool stop)
        {
            List<cGroupMonitorData> gmd = new List<cGroupMonitorData>();

            if (m_group_callback_data_queue != null)
            {
                lock (m_group_callback_data_queue)
                {
                    if (stop)
                        m_group_monitor_on = false;

                    while (m_group_callback_data_queue.Count > 0)
                        gmd.Add(m_group_callback_data_queue.Dequeue());
                }
            }

            return gmd;
        }

        /// <summary>
        /// Search the bus for devices in programming mode
        /// </summary>
        /// <param name="physical_addresses">returns physical addresses of devices in programming mode</param>
        /// <returns>true if found</returns>
        public static bool SearchDevicesInProgrammingMode(ref string[] physical_addresses)
        {
            if (m_p_active_connection_connection_less != null)
                try
                {
                    // The search runs on the connection-less link. Any exception, including a
                    // reply element that is not a UInt32, makes it return false and leaves
                    // physical_addresses unchanged.
                    Object o = cEIBAInteropWrapper.NetworkManagementClassIndividualAddressRead(cEIBAInteropWrapper.CreateNetworkManagementClass(m_p_active_connection_connection_less));
                    if (o == null)
                        return false;

                    Array a = (Array)o;
                    List<String> addresses = new List<string>();
                    for (int i = 0; i < a.Length; i++)
                    {
                        // The 16-bit individual address is split as area.line.device using 4, 4
                        // and 8 bits. 0x1203 becomes "1.2.3". Duplicate replies are collapsed to
                        // one entry.
                        UInt32 val = (UInt32)a.GetValue(i) & 0xf000;
                        val = val >> 12;
                        string send_back = val.ToString() + ".";
                        val = (UInt32)a.GetValue(i) & 0x0f00;
                        val = val >> 8;
                        send_back += val.ToString() + ".";
                        val = (UInt32)a.GetValue(i) & 0xff;
                        send_back += val.ToString();
                        if (!addresses.Contains(send_back))
                            addresses.Add(send_back);
                    }

                    physical_addresses = addresses.ToArray();
                    return true;
                }
                catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Open memory
        /// </summary>
        /// <returns>true if successful</returns>
        public static bool OpenMemoryAccess()
        {
            if (m_p_active_connection != null)
                try
                {
                    if (m_p_memory_access == null)
                    {
                        m_p_memory_access = cEIBAInteropWrapper.CreateMemoryAccessClass(m_p_active_connection);
                        if (m_p_memory_access != null)
                        {
                            m_memory_opened = true;
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    CloseMemoryAccess();
                }
            return false;
        }

        /// <summary>
        /// Close memory access
        /// </summary>
        /// <returns>true if successful</returns>
        public static bool CloseMemoryAccess()
        {
            m_memory_opened = false;
            if (m_p_memory_access != null)
            {
                try
                {
                    Marshal.ReleaseComObject(m_p_memory_access);
                    GC.Collect();
                }
                catch { }
                m_p_memory_access = null;
            }
            return true;
        }

        /// <summary>
        /// Checks memory read validity
        /// </summary>
        /// <param name="num_elements">Proper number of elements</param>
        /// <param name="data">read data</param>
        /// <returns>true if valid</returns>
        private static bool IsValidMemoryRead(int num_elements, object data)
        {
            if ((data != null) && (data.GetType() == typeof(byte[]))) 
                if (((byte[])data).Length == num_elements)
                        return true;
            return false;
        }

        /// <summary>
        /// Nomalize data for memory read/write
        /// </summary>
        /// <param name="data">data to normalize</param>
        /// <returns>normalized data to either byte or byte[] type</returns>
        private static object NormalizeMemoryData(object data)
        {
            object normalized_data = null;

            // A single int or byte is wrapped into an array first. Any int array, wrapped or
            // passed in, is then reduced to its low bytes, so 0x1ff becomes 0xff.
            if (data == null)
                normalized_data = null;
            else if (data.GetType() == typeof(int))
                normalized_data = new int[] { (int)data };
            else if (data.GetType() == typeof(byte))
                normalized_data = new byte[] { (byte)data };
            else
                normalized_data = data;

            if ((normalized_data != null) && (normalized_data.GetType() == typeof(int[])))
            {
                int[] data_arr = (int[])normalized_data;
                byte[] new_data = new byte[data_arr.Length];
                for (int i = 0; i < new_data.Length; i++)
                {
                    try { new_data[i] = (byte)(data_arr[i] & 0xff); }
                    catch { new_data[i] = 0; }
                }
                normalized_data = new_data;
            }

            return normalized_data;
        }

        /// <summary>
        /// Access memory (read / write).
        /// </summary>
        /// <param name="read">true if read (write otherwise).</param>
        /// <param name="address">memory address</param>
        /// <param name="value">requested data (byte / byte[] type) or read data.</param>
        /// <param name="number_of_bytes_to_read">number of bytes to read</param>
        /// <returns>true if successful</returns>
        public static bool AccessMemory(bool read, int address, ref object value, int number_of_bytes_to_read)
        {
            if (IsMemoryOpened && (cEIBAInteropWrapper.GetMemoryAccessClassConnection(m_p_memory_access) != null))
            {
                if (read)
                {
                    object data = cEIBAInteropWrapper.ReadMemoryAccess(m_p_memory_access, address, number_of_bytes_to_read);
                    value = NormalizeMemoryData(data);

                    // Validity is checked on the raw read. It must be a byte array with exactly
                    // number_of_bytes_to_read bytes; otherwise value is reset to null.
                    if (IsValidMemoryRead(number_of_bytes_to_read, data))
                        return true;
                    else
                        value = null;
                }
                else
                    if (cEIBAInteropWrapper.WriteMemoryAccess(m_p_memory_access, address, value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The reset is sent only while the connection-oriented link is open, and false is always
        /// returned whether or not it was sent.
        /// </summary>
        public static bool ResetDevice()
        {
            if (IsConnectionOpened)
                cEIBAInteropWrapper.ResetDevice(m_p_active_connection);
            return false;
        }

        #endregion

        #region Class definitions

        /// <summary>
        /// Property access class [COM++ wrapper]
        /// </summary>
        public class cPropertyRequest
        {
            private cPropertyRequest() { }

            /// <summary>
            /// Creates EIB Property read request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="object_index">Object index of EIB Property</param>
            /// <param name="property_id">Property ID of EIB Property</param>
            /// <param name="property_data_type">Property Data Type of EIB Property</param>
            /// <param name="access_index">Property starting index of EIB Property</param>
            /// <param name="access_num_elements">Number of elements to access of EIB Property</param>
            /// <returns>cPropertyRequest object</returns>
            public static cPropertyRequest GetReadRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, int object_index, int property_id, cEIBAInteropWrapper.ePropertyDataType property_data_type, int access_index, int access_num_elements)
            {
                return new cPropertyRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = true,
                    m_verify = true,
                    m_property_info = new cPropertyInfo(
                        object_index,
                        property_id,
                        property_data_type,
                        access_index,
                        access_num_elements),
                    m_data = null
                };
            }

            /// <summary>
            /// Creates EIB Property read request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="property_info">property_info</param>
            /// <returns>cPropertyRequest object</returns>
            public static cPropertyRequest GetReadRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, cPropertyInfo property_info)
            {
                return new cPropertyRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = true,
                    m_verify = true,
                    m_property_info = property_info,
                    m_data = null
                };
            }

            /// <summary>
            /// Creates EIB Property write request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="object_index">Object index of EIB Property</param>
            /// <param name="property_id">Property ID of EIB Property</param>
            /// <param name="property_data_type">Property Data Type of EIB Property</param>
            /// <param name="access_index">Property starting index of EIB Property</param>
            /// <param name="access_num_elements">Number of elements to access of EIB Property</param>
            /// <param name="verify">Verify value</param>
            /// <param name="data">Data</param>
            /// <returns>cPropertyRequest object</returns>
            public static cPropertyRequest GetWriteRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, int object_index, int property_id, cEIBAInteropWrapper.ePropertyDataType property_data_type, int access_index, int access_num_elements, bool verify, object data)
            {
                return new cPropertyRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = false,
                    m_verify = verify,
                    m_property_info = new cPropertyInfo(
                        object_index,
                        property_id,
                        property_data_type,
                        access_index,
                        access_num_elements),
                    m_data = data
                };
            }

            /// <summary>
            /// Creates EIB Property write request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="property_info">property_info</param>
            /// <param name="verify">Verify value</param>
            /// <param name="data">Data</param>
            /// <returns>cPropertyRequest object</returns>
            public static cPropertyRequest GetWriteRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, cPropertyInfo property_info, bool verify, object data)
            {
                return new cPropertyRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = false,
                    m_verify = verify,
                    m_property_info = property_info,
                    m_data = data
                };
            }

            public bool IsValid()
            {
                if (m_property_info == null)
                    return false;
                if (!m_property_info.IsValid())
                    return false;
                // Write requests must carry data; read requests may have null data, which the read
                // fills in.
                if ((m_data == null)&&!m_read_access)
                    return false;

                return true;
            }

            public AutoResetEvent m_wakeup_event;
            public SupportLibrary.Delegates.dVoidMethodObjectArray m_callback;
            public bool m_read_access;
            public bool m_verify;
            public object m_request_token;
            public cPropertyInfo m_property_info;
            public bool m_request_result;
            public object m_data;
        }

        public class cPropertyInfo
        {
            /// <summary>
            /// Create object determining EIB property access info
            /// </summary>
            /// <param name="object_index">Object index of EIB Property</param>
            /// <param name="property_id">Property ID of EIB Property</param>
            /// <param name="property_data_type">Property Data Type of EIB Property</param>
            /// <param name="start_index">Property starting index of EIB Property</param>
            /// <param name="num_elements">Number of elements to access of EIB Property</param>
            public cPropertyInfo(int object_index, int property_id, cEIBAInteropWrapper.ePropertyDataType property_data_type, int start_index, int num_elements)
            {
                m_object_index = object_index;
                m_property_id = property_id;
                m_property_type = property_data_type;
                m_start_index = start_index;
                m_num_elements = num_elements;
            }

            /// <summary>
            /// Copies values from another object. If overrides are null, values will be taken from sender.
            /// If overrides are present, values will be derived from them.
            /// </summary>
            /// <param name="property_info">Sender object to copy values from</param>
            /// <param name="override_num_elements">Override number of elements with a valid integer</param>
            /// <param name="override_start_index">Override start position with a valid integer</param>
            public void CopyValues(cPropertyInfo property_info, int? override_num_elements, int? override_start_index)
            {
                if (property_info != null)
                {
                    m_object_index = property_info.m_object_index;
                    m_property_id = property_info.m_property_id;
                    m_property_type = property_info.m_property_type;

                    // An override of zero is still applied, because only null falls back to the
                    // source value.
                    if (override_start_index != null)
                        m_start_index = override_start_index.Value;
                    else
                        m_start_index = property_info.m_start_index;

                    if (override_num_elements != null)
                        m_num_elements = override_num_elements.Value;
                    else
                        m_num_elements = property_info.m_num_elements;

                }
            }

            public bool IsValid()
            {
                // Every index and id must be zero or more, and at least one element is required. A
                // zero-element request is rejected here, even though NormalizePropertyData allows
                // it.
                return ((m_object_index > -1) && (m_property_id > -1) && (m_start_index > -1) && (m_num_elements > 0));
            }

            /// <summary>
            /// Get a human readible string
            /// </summary>
            /// <returns>human readible string</returns>
            public override string ToString()
            {
                return m_object_index.ToString() + " [" + m_property_id.ToString() + "/" + m_property_type.ToString() + "/" + m_start_index.ToString() + "/" + m_num_elements.ToString() + "]";
            }

            public int m_object_index = -1;
            public int m_property_id = -1;
            public cEIBAInteropWrapper.ePropertyDataType m_property_type = cEIBAInteropWrapper.ePropertyDataType.UNDEFINED;
            public int m_start_index = -1;
            public int m_num_elements = -1;
        }

        public class cGroupRequest
        {
            private cGroupRequest() { }

            /// <summary>
            /// Creates EIB Group Group read request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="group_address">Group address</param>
            /// <param name="priority">Priority</param>
            /// <param name="routing_count">Routing count</param>
            /// <param name="less_than_7bits">Less Than 7Bits</param>
            /// <returns>cGroupRequest object</returns>
            public static cGroupRequest GetReadRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, string group_address, int priority, int routing_count, bool less_than_7bits)
            {
                return new cGroupRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = true,
                    m_verify = true,
                    m_group_info = new cGroupInfo(
                        group_address,
                        priority,
                        routing_count,
                        less_than_7bits),
                    m_data = null
                };
            }

            /// <summary>
            /// Creates EIB Group Group read request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="group_info">Group info</param>
            /// <returns>cGroupRequest object</returns>
            public static cGroupRequest GetReadRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, cGroupInfo group_info)
            {
                return new cGroupRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = true,
                    m_verify = true,
                    m_group_info = group_info,
                    m_data = null
                };
            }

            /// <summary>
            /// Creates EIB Group write request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="group_address">Group address</param>
            /// <param name="priority">Priority</param>
            /// <param name="routing_count">Routing count</param>
            /// <param name="less_than_7bits">Less Than 7Bits</param>
            /// <param name="verify">Verify value</param>
            /// <param name="data">Data</param>
            /// <returns>cGroupRequest object</returns>
            public static cGroupRequest GetWriteRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, string group_address, int priority, int routing_count, bool less_than_7bits, bool verify, object data)
            {
                return new cGroupRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = false,
                    m_verify = verify,
                    m_group_info = new cGroupInfo(
                        group_address,
                        priority,
                        routing_count,
                        less_than_7bits),
                    m_data = data
                };
            }

            /// <summary>
            /// Creates EIB Group write request
            /// </summary>
            /// <param name="wakeup_event">Event to wakeup on</param>
            /// <param name="callback">Observer method to notify when data is available</param>
            /// <param name="request_token">User-defined request token used in observer</param>
            /// <param name="group_info">Group info</param>
            /// <param name="verify">Verify value</param>
            /// <param name="data">Data</param>
            /// <returns>cGroupRequest object</returns>
            public static cGroupRequest GetWriteRequest(AutoResetEvent wakeup_event, SupportLibrary.Delegates.dVoidMethodObjectArray callback, Object request_token, cGroupInfo group_info, bool verify, object data)
            {
                return new cGroupRequest()
                {
                    m_wakeup_event = wakeup_event,
                    m_callback = callback,
                    m_request_token = request_token,
                    m_read_access = false,
                    m_verify = verify,
                    m_group_info = group_info,
                    m_data = data
                };
            }

            public bool IsValid()
            {
                if (m_group_info == null)
                    return false;
                if (!m_group_info.IsValid())
                    return false;
                if ((m_data == null) && !m_read_access)
                    return false;

                return true;
            }

            public AutoResetEvent m_wakeup_event;
            public SupportLibrary.Delegates.dVoidMethodObjectArray m_callback;
            public bool m_read_access;
            public bool m_verify;
            public object m_request_token;
            public cGroupInfo m_group_info;
            public bool m_request_result;
            public object m_data;
        }

        public class cGroupInfo
        {
            /// <summary>
            /// Create object determining EIB Group read/write operation
            /// </summary>
            /// <param name="group_address">Group address</param>
            /// <param name="priority">Priority</param>
            /// <param name="routing_count">Routing count</param>
            /// <param name="less_than_7bits">Less than 7 bits</param>
            public cGroupInfo(string group_address, int priority, int routing_count, bool less_than_7bits)
            {
                m_group_address = group_address;
                m_priority = priority;
                m_routing_count = routing_count;
                m_less_than_7bits = less_than_7bits;
            }

            /// <summary>
            /// Copies values from another object.
            /// </summary>
            /// <param name="group_info">Sender object to copy values from</param>
            /// <param name="override_num_elements">Not used</param>
            /// <param name="override_start_index">Not used</param>
            public void CopyValues(cGroupInfo group_info, int? override_num_elements, int? override_start_index)
            {
                if (group_info != null)
                {
                    m_group_address = group_info.m_group_address;
                    m_priority = group_info.m_priority;
                    m_routing_count = group_info.m_routing_count;
                    m_less_than_7bits = group_info.m_less_than_7bits;

                }
            }

            public bool IsValid()
            {
                // An empty address string fails validation, but a null address is not caught by
                // this check.
                return ((m_group_address != "") && (m_priority > -1) && (m_routing_count > -1));
            }

            /// <summary>
            /// Get a human readible string
            /// </summary>
            /// <returns>human readible string</returns>
            public override string ToString()
            {
                return m_group_address + " [" + m_priority.ToString() + "/" + m_routing_count.ToString() + "/" + m_less_than_7bits.ToString() + "]";
            }

            public string m_group_address = "";
            public int m_priority = -1;
            public int m_routing_count = -1;
            public bool m_less_than_7bits;
        }

        /// <summary>
        /// Message received on group address regardless of request
        /// </summary>
        public class cGroupMonitorData
        {
            /// <summary>
            /// Group Data Callback Type
            /// </summary>
            public enum eGroupDataCallbackType : int
            {
                UNKNOWN		                        = -1,
                IND_READ                            = 0,
                IND_RESPONSE                        = 1,
                IND_WRITE                           = 2,
                CONF_READ                           = 3,
                CONF_RESPONSE                       = 4,
                CONF_WRITE                          = 5,
                STATUS                              = 6,
            };

            /// <summary>
            /// Message Type for status messages
            /// </summary>
            public enum eMessageType : int
            {
                UNKNOWN                             = -1,
                UNDEFINED                           = 0,
                BCU_RESET_RECEIVED                  = 1,
                DUMMY_MESSAGE                       = 2,
                REINIT_BCU                          = 3,
                LIFE_TIME_INFO                      = 4,
                QUEUE_OVERFLOW                      = 5,
            };

            public cGroupMonitorData(int callback_type, int group_address, bool error, int priority, int routing_count, object data, int msg_type, int msg)
            {
                //case	0	callback called in case of 'read' indications without response	
                //case	1	callback called in case of 'read' indications with response
                //case	2	callback called in case of 'write' indications
                //case	3	callback called in case of 'read' confirmations
                //case	4	callback called in case of 'read' confirmations with response	
                //case	5	callback called in case of 'write' confirmations
                //case	6	callback called in case of status message
                m_callback_type = SupportLibrary.Enum.cEnum.GetEnum<eGroupDataCallbackType>(callback_type, eGroupDataCallbackType.UNKNOWN);
                m_group_address = group_address;
                m_error = error;
                m_priority = priority;
                m_routing_count = routing_count;
                m_data = data;

                //case	0/undefined		
                //case	1/BCU reset received	
                //case	2/Dummy message. Used for reset in order to peek messages		
                //case	3/[Re]Init BCU		
                //case	4/Life time and extended life time time message		
                //case	5/Receive queue overflow. Some messages were lost	
                m_msg_type = SupportLibrary.Enum.cEnum.GetEnum<eMessageType>(msg_type, eMessageType.UNKNOWN);

                m_msg = msg;
            }

            public eGroupDataCallbackType m_callback_type;
            public int m_group_address;
            public int m_priority;
            public int m_routing_count;
            public bool m_error;
            public object m_data;
            public eMessageType m_msg_type;
            public int m_msg;
        }

        #endregion
    }
}
