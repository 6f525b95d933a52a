/*
 * Loads the Falcon interop assembly by name at runtime and caches its COM wrapper types in static
 * fields, so the program needs no compile-time reference to it. LoadAssembly must run first: when
 * it fails or was never called, m_falcon stays null and the creating and accessing methods return
 * null or false at once. A typical path picks a connection description through GetConnectionList
 * or ShowManager and creates a connection object. SetupConnection configures it, OpenConnection
 * opens it, property, group, network or memory access objects are then bound to it, and
 * CloseConnection closes it. Every call goes through the SupportLibrary reflection and enum
 * helpers, with method, property and enum member names given as strings, and most failures are
 * swallowed into a null or false result. Group data events reach one caller-supplied static method
 * through small IL wrappers built for each event type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Reflection.Emit;

namespace FalconAccess.EIBAInteropWrapper
{
    /// <summary>
    /// Holds no instance state: the loaded assembly and its types are static and shared by every
    /// caller in the process, so a second LoadAssembly call replaces them for all of them.
    /// </summary>
    public static class cEIBAInteropWrapper
    {
        /// <summary>
        /// Set by LoadAssembly and reset to null when loading or type lookup throws; most methods
        /// test it as their guard for whether the assembly is loaded.
        /// </summary>
        private static System.Reflection.Assembly m_falcon = null;

        /// <summary>
        /// The interface type is used as the declaring type when TargetAddress, Mode, Open2 and
        /// FirmwareDescriptor are reached on a connection object; the class types are used with
        /// CreateInstance or for exact type checks on arguments.
        /// </summary>
        private static System.Type m_IConnection = null;
        private static System.Type m_ConnectionManagerClass = null;
        private static System.Type m_FalconConnection = null;
        private static System.Type m_ConnectionObjectFactory = null;
        private static System.Type m_DeviceClass = null;
        private static System.Type m_PropertyAccessClass = null;
        private static System.Type m_NetworkManagementClass = null;
        private static System.Type m_MemoryAccessClass = null;
        private static System.Type m_EibPropertyDataType = null;
        private static System.Type m_ConnectionMode = null;
        private static System.Type m_DeviceOpenError = null;

        /// <summary>
        /// Every group method here treats these two types alike: each of their type checks accepts
        /// either one.
        /// </summary>
        private static System.Type m_GroupDataClass = null;
        private static System.Type m_ConfirmedGroupDataClass = null;

        /// <summary>
        /// Delegate types of the seven group data events; CreateGroupDataClass builds one dynamic
        /// method per type and binds it to the matching event.
        /// </summary>
        private static System.Type m_IConfirmationReadEvent = null;
        private static System.Type m_IConfirmationResponseEvent = null;
        private static System.Type m_IConfirmationWriteEvent = null;
        private static System.Type m_IIndicationReadEvent = null;
        private static System.Type m_IIndicationResponseEvent = null;
        private static System.Type m_IIndicationWriteEvent = null;
        private static System.Type m_IStatusEvent = null;

        /// <summary>
        /// Enum type into which GetEIBAPriority maps the integer priorities 0 to 3.
        /// </summary>
        private static System.Type m_Priority = null;

        /// <summary>
        /// Returns true only when the assembly loaded and all type lookups ran without throwing.
        /// error_msg is written only when an exception is caught; if the assembly is simply not
        /// found, the result is false and error_msg keeps the caller's value.
        /// </summary>
        public static bool LoadAssembly(ref string error_msg)
        {
            try
            {
                // Partial-name loading finds the assembly by its simple name and returns null,
                // rather than throwing, when it cannot be found.
                m_falcon = System.Reflection.Assembly.LoadWithPartialName("EIBA.Interop.Falcon");
            }
            catch (Exception ex)
            {
                m_falcon = null;
                error_msg = ex.Message;
            }

            if (m_falcon != null)
            {
                try
                {
                    // Each string is a full type name inside the assembly; Assembly.GetType
                    // returns null for a name it cannot find, so a missing type leaves its field
                    // null without reaching the catch.
                    m_IConnection = m_falcon.GetType("EIBA.Interop.Falcon.IConnection");
                    m_ConnectionManagerClass = m_falcon.GetType("EIBA.Interop.Falcon.ConnectionManagerClass");
                    m_FalconConnection = m_falcon.GetType("EIBA.Interop.Falcon.FalconConnection");
                    m_DeviceClass = m_falcon.GetType("EIBA.Interop.Falcon.DeviceClass");
                    m_ConnectionObjectFactory = m_falcon.GetType("EIBA.Interop.Falcon.ConnectionObjectFactory");
                    m_PropertyAccessClass = m_falcon.GetType("EIBA.Interop.Falcon.PropertyAccessClass");
                    m_NetworkManagementClass = m_falcon.GetType("EIBA.Interop.Falcon.NetworkManagementClass");
                    m_MemoryAccessClass = m_falcon.GetType("EIBA.Interop.Falcon.MemoryAccessClass");
                    m_EibPropertyDataType = m_falcon.GetType("EIBA.Interop.Falcon.EibPropertyDataType");
                    m_ConnectionMode = m_falcon.GetType("EIBA.Interop.Falcon.ConnectionMode");
                    m_DeviceOpenError = m_falcon.GetType("EIBA.Interop.Falcon.DeviceOpenError");

                    m_GroupDataClass = m_falcon.GetType("EIBA.Interop.Falcon.GroupDataClass");
                    m_ConfirmedGroupDataClass = m_falcon.GetType("EIBA.Interop.Falcon.ConfirmedGroupDataClass");

                    m_IConfirmationReadEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_GroupDataConfirmationReadEventHandler");
                    m_IConfirmationResponseEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_GroupDataConfirmationResponseEventHandler");
                    m_IConfirmationWriteEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_GroupDataConfirmationWriteEventHandler");
                    m_IIndicationReadEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_GroupDataIndicationReadEventHandler");
                    m_IIndicationResponseEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_GroupDataIndicationResponseEventHandler");
                    m_IIndicationWriteEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_GroupDataIndicationWriteEventHandler");
                    m_IStatusEvent = m_falcon.GetType("EIBA.Interop.Falcon.IClientGroupDataEvent_StatusEventHandler");

                    m_Priority = m_falcon.GetType("EIBA.Interop.Falcon.Priority");

                    return true;
                }
                catch (Exception ex)
                {
                    // Clearing m_falcon here turns off the whole wrapper even though the assembly
                    // itself loaded, so no method runs with a half-filled set of types.
                    m_falcon = null;
                    error_msg = ex.Message;
                }
            }

            return false;
        }

        /// <summary>
        /// Asks a fresh connection manager for a connection through GetConnection and returns
        /// whatever object it hands back. The result is null when the assembly is not loaded, when
        /// the call yields null or when anything throws. OpenConnection accepts the result only if
        /// its runtime type is exactly the FalconConnection type.
        /// </summary>
        internal static object ShowManager()
        {
            if (m_falcon == null) return null;
            try
            {
                object manager = SupportLibrary.Reflection.cReflection.CreateInstance(m_ConnectionManagerClass);
                // The arguments are passed by position, an empty string and the integer 1, so
                // their order and types must fit the signature of GetConnection.
                object[] parameters = { "", 1 };
                object ret = SupportLibrary.Reflection.cReflection.InvokeMethod("GetConnection", parameters, manager, null);
                if (ret != null)
                {
                    return ret;
                }
                            
            }
            catch (Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Program-side property data types; values 0 to 17 run without gaps from BITSET8 to
        /// UNDEFINED, and GetEIBAPropertyDataType turns them into the library's enum by member
        /// name.
        /// </summary>
        public enum ePropertyDataType
        {
            BITSET8 = 0, CONTROL, UNSIGNED_CHAR, UNSIGNED_INT, UNSIGNED_LONG, CHAR_BLOCK, SHORT_CHAR_BLOCK,
            GENERIC_01, GENERIC_02, GENERIC_03, GENERIC_04, GENERIC_05, GENERIC_06, GENERIC_07, GENERIC_08, GENERIC_09, GENERIC_10,
            UNDEFINED,

            // The bench's KNX property data type names; those without a counterpart above map to PT_UNDEFINED.
            PDT_BITSET8 = BITSET8, PDT_CONTROL = CONTROL, PDT_UNSIGNED_CHAR = UNSIGNED_CHAR, PDT_UNSIGNED_INT = UNSIGNED_INT,
            /// <summary>
            /// PDT_UNKNOWN equals UNDEFINED (17), so the implicitly numbered names after it
            /// continue from there: PDT_CHAR is 18, PDT_INT 19, and so on up to PDT_UNSIGNED_SHORT
            /// at 28. None of 18 to 28 matches a case in GetEIBAPropertyDataType.
            /// </summary>
            PDT_UNSIGNED_LONG = UNSIGNED_LONG, PDT_CHAR_BLOCK = CHAR_BLOCK, PDT_UNKNOWN = UNDEFINED,
            PDT_CHAR, PDT_INT, PDT_KNX_FLOAT, PDT_DATE, PDT_TIME, PDT_LONG, PDT_FLOAT, PDT_DOUBLE, PDT_POLL_GROUP_SETTING,
            PDT_SHORT, PDT_UNSIGNED_SHORT
        };

        /// <summary>
        /// Lists the connections a fresh connection manager reports, calling Item with zero-based
        /// indexes 0 to Count-1, and returns them as an array. An empty list, an unloaded assembly
        /// and any exception all give null, so a caller cannot tell no connections apart from a
        /// failure.
        /// </summary>
        internal static object[] GetConnectionList()
        {
            if (m_falcon == null) return null;
            try
            {
                object manager = SupportLibrary.Reflection.cReflection.CreateInstance(m_ConnectionManagerClass);
                // Count and Item are reached through reflection on the manager instance; the loop
                // trusts Count and also adds an Item result that is null.
                int count = SupportLibrary.Reflection.cReflection.GetProperty<int>("Count", manager, null);
                System.Collections.Generic.List<object> names = new System.Collections.Generic.List<object>();

                for (int i = 0; i < count; i++)
                {
                    object connection = SupportLibrary.Reflection.cReflection.InvokeMethod("Item", new object[] { i }, manager, null);

                    names.Add(connection);
                }
                
                if (names.Count > 0) return names.ToArray();
            }
            catch (Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Copies Name, guidEdi, Parameters and fcmfFlags from a connection description into the
        /// ref arguments. When any check fails the ref arguments are left as they were. There is no
        /// try block here, so an exception from a read goes to the caller; in OpenConnection its
        /// catch turns it into false.
        /// </summary>
        internal static bool GetFalconConnectionValues(ref string Name, ref Guid guidEdi, ref string Parameters, ref int fcmfFlags, object falcon_connection_instance)
        {
            if (m_falcon == null) return false;
            if (falcon_connection_instance == null) return false;
            // Exact type comparison: a derived type or any other type is refused.
            if (falcon_connection_instance.GetType() != m_FalconConnection) return false;
            Name = SupportLibrary.Reflection.cReflection.GetValue<string>("Name", falcon_connection_instance, null);
            guidEdi = SupportLibrary.Reflection.cReflection.GetValue<Guid>("guidEdi", falcon_connection_instance, null);
            Parameters = SupportLibrary.Reflection.cReflection.GetValue<string>("Parameters", falcon_connection_instance, null);
            fcmfFlags = SupportLibrary.Reflection.cReflection.GetValue<Int32>("fcmfFlags", falcon_connection_instance, null);
            return true;
        }

        /// <summary>
        /// Calls CreateLicensedConnectionObject on the factory type with no target instance and the
        /// factory as declaring type, passing the licence string and computer name. Returns the new
        /// connection object, or null on an unloaded assembly or any exception.
        /// </summary>
        internal static object CreateLicensedConnectionObject(string license, string computername)
        {
            if (m_falcon == null) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.InvokeMethod("CreateLicensedConnectionObject", new object[] { license, computername }, null, m_ConnectionObjectFactory);
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Sets the target address, when one is given, and the connection mode on a connection
        /// object. Returns true only if every property set reported success. A null address, or one
        /// that is empty after normalising, leaves TargetAddress untouched, but Mode is still set.
        /// connection_less true selects the remote connectionless mode and false the remote
        /// connection mode.
        /// </summary>
        internal static bool SetupConnection(string address, Boolean connection_less, object connection_instance)
        {
            if (m_falcon == null) return false;
            if (connection_instance == null) return false;
            try
            {
                bool ok = true;

                if (address != null)
                {
                    // Space, hyphen, comma, semicolon and colon all become dots, so 1-1-5, 1 1 5
                    // and 1:1;5 all turn into 1.1.5; other separators such as a slash pass through
                    // unchanged.
                    address = address.Replace(" ", ".");
                    address = address.Replace("-", ".");
                    address = address.Replace(",", ".");
                    address = address.Replace(";", ".");
                    address = address.Replace(":", ".");
                    if (address != "")
                    {
                        // ok builds up with &=, so one failed set makes the whole result false
                        // while the later Mode set is still tried. The SetProperty result must be
                        // a boxed bool, or the cast throws and the catch returns false.
                        ok &= (bool)SupportLibrary.Reflection.cReflection.SetProperty("TargetAddress", address, connection_instance, m_IConnection);
                    }
                }
                ok &= (bool)SupportLibrary.Reflection.cReflection.SetProperty("Mode", GetConnectionMode(connection_less), connection_instance, m_IConnection);
                return ok;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Opens a connection object with the settings of a connection description: its guidEdi and
        /// Parameters go to Open2, and only a DeviceOpenErrorNoError result counts as success. On
        /// success mask_version receives the connection's FirmwareDescriptor. On any other outcome
        /// it keeps the caller's value and the method returns false.
        /// </summary>
        internal static bool OpenConnection(object connection_instance, object falcon_connection_instance, ref int mask_version)
        {
            if (m_falcon == null) return false;
            if (connection_instance == null) return false;
            if (falcon_connection_instance == null) return false;
            if (falcon_connection_instance.GetType() != m_FalconConnection) return false;
            try
            {
                string Name = "";
                Guid guidEdi = new Guid();
                string Parameters = "";
                // These values are only placeholders; GetFalconConnectionValues overwrites all
                // four once its checks pass.
                Int32 fcmfFlags = -1;

                if (GetFalconConnectionValues(ref Name, ref guidEdi, ref Parameters, ref fcmfFlags, falcon_connection_instance))
                {
                    // Guid.ToString() gives the hyphenated form without braces, so the braces are
                    // added here to pass the GUID in the braced form to Open2.
                    if (IsNoOpenError(SupportLibrary.Reflection.cReflection.InvokeMethod("Open2", new object[] { "{" + guidEdi.ToString() + "}", Parameters }, connection_instance, m_IConnection)))
                    {
                        mask_version = SupportLibrary.Reflection.cReflection.GetProperty<Int32>("FirmwareDescriptor", connection_instance, m_IConnection);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Closes by switching Mode to the closed connection mode through GetConnectionMode(null)
        /// rather than by calling a close method; the result is true only when that set reports
        /// success.
        /// </summary>
        internal static bool CloseConnection(object connection_instance)
        {
            if (m_falcon == null) return false;
            if (connection_instance == null) return false;
            try
            {
                if ((bool)SupportLibrary.Reflection.cReflection.SetProperty("Mode", GetConnectionMode(null), connection_instance, m_IConnection))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Resets the device behind the connection by binding a temporary device object to it,
        /// calling Reset and unbinding it again. The unbinding runs only after Reset returns
        /// normally; when Reset throws, the device object keeps its Connection reference and the
        /// method returns false.
        /// </summary>
        internal static bool ResetDevice(object connection_instance)
        {
            if (m_falcon == null) return false;
            if (connection_instance == null) return false;
            try
            {
                object device_instance = SupportLibrary.Reflection.cReflection.CreateInstance(m_DeviceClass);
                SupportLibrary.Reflection.cReflection.SetProperty("Connection", connection_instance, device_instance, null);
                SupportLibrary.Reflection.cReflection.InvokeMethod("Reset", null, device_instance, null);
                SupportLibrary.Reflection.cReflection.SetProperty("Connection", null, device_instance, null);
                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Maps a program data type to a member of the library's property data type enum by name.
        /// No m_falcon check is made here; the two callers in this class check it before they call.
        /// </summary>
        internal static object GetEIBAPropertyDataType(ePropertyDataType type)
        {
            switch (type)
            {
                // BITSET8 and CONTROL are looked up with the PDT_ prefix and the remaining cases
                // with PT_; each string must name a member of the library enum.
                case ePropertyDataType.BITSET8: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PDT_BITSET8", false);
                case ePropertyDataType.CONTROL: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PDT_CONTROL", false);
                case ePropertyDataType.UNSIGNED_CHAR: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_UNSIGNED_CHAR", false);
                case ePropertyDataType.UNSIGNED_INT: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_UNSIGNED_INT", false);
                case ePropertyDataType.UNSIGNED_LONG: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_UNSIGNED_LONG", false);
                case ePropertyDataType.CHAR_BLOCK: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_CHAR_BLOCK", false);
                case ePropertyDataType.SHORT_CHAR_BLOCK: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_SHORT_CHAR_BLOCK", false);
                case ePropertyDataType.GENERIC_01: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_01", false);
                case ePropertyDataType.GENERIC_02: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_02", false);
                case ePropertyDataType.GENERIC_03: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_03", false);
                case ePropertyDataType.GENERIC_04: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_04", false);
                case ePropertyDataType.GENERIC_05: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_05", false);
                case ePropertyDataType.GENERIC_06: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_06", false);
                case ePropertyDataType.GENERIC_07: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_07", false);
                case ePropertyDataType.GENERIC_08: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_08", false);
                case ePropertyDataType.GENERIC_09: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_09", false);
                case ePropertyDataType.GENERIC_10: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_GENERIC_10", false);
                // UNDEFINED and every value without a case, for example 18 (PDT_CHAR), resolve to
                // PT_UNDEFINED.
                default: return SupportLibrary.Enum.cEnum.GetEnum(m_EibPropertyDataType, "PT_UNDEFINED", false);
            }
        }

        /// <summary>
        /// A three-way choice on a nullable flag: null gives the closed mode, true the remote
        /// connectionless mode and false the remote connection mode. CloseConnection relies on the
        /// null case.
        /// </summary>
        internal static object GetConnectionMode(Boolean? connection_less)
        {
            if (connection_less == null) return SupportLibrary.Enum.cEnum.GetEnum(m_ConnectionMode, "ConnectionModeClosed", false);
            if (connection_less == true) return SupportLibrary.Enum.cEnum.GetEnum(m_ConnectionMode, "ConnectionModeRemoteConnectionless", false);
            return SupportLibrary.Enum.cEnum.GetEnum(m_ConnectionMode, "ConnectionModeRemoteConnection", false);
        }

        /// <summary>
        /// Judges an open call by its returned enum value: the value must have exactly the
        /// DeviceOpenError type and its member name must be DeviceOpenErrorNoError. A null result,
        /// a value of another type such as a boxed int, or any other member name gives false.
        /// </summary>
        internal static bool IsNoOpenError(object open_result)
        {
            if (m_falcon == null) return false;
            if (open_result == null) return false;
            if (open_result.GetType() != m_DeviceOpenError) return false;
            try
            {
                // The comparison uses the member name from ToString, so it depends on the library
                // keeping that exact name.
                if (open_result.ToString() == "DeviceOpenErrorNoError") return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Creates a property access object and binds it to the connection. MaxRetries is set
        /// before Connection; if either set throws, the instance is dropped and null is returned.
        /// </summary>
        internal static object CreatePropertyAccessClass(int max_retries, object connection_instance)
        {
            if (m_falcon == null) return null;
            if (connection_instance == null) return null;
            try
            {
                object property_access_class_instance = SupportLibrary.Reflection.cReflection.CreateInstance(m_PropertyAccessClass);
                SupportLibrary.Reflection.cReflection.SetProperty("MaxRetries", max_retries, property_access_class_instance, null);
                SupportLibrary.Reflection.cReflection.SetProperty("Connection", connection_instance, property_access_class_instance, null);
                return property_access_class_instance;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the Connection bound to a property access object. The result is null when the
        /// assembly is not loaded, when the argument is not exactly of the property access type or
        /// when the read throws.
        /// </summary>
        internal static object GetPropertyAccessClassConnection(object property_access_class_instance)
        {
            if (m_falcon == null) return null;
            if (property_access_class_instance == null) return null;
            if (property_access_class_instance.GetType() != m_PropertyAccessClass) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.GetProperty("Connection", property_access_class_instance, null);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Reads num_elements elements of a property starting at start_index. The library's Read
        /// gets the object index, property id, data type converted by GetEIBAPropertyDataType,
        /// start index and count, in that order. Its return value is passed on unchanged. Any
        /// exception gives null, the same value that a failed argument check gives.
        /// </summary>
        internal static object ReadPropertyAccess(object property_access_class_instance, int object_index, int property_id, ePropertyDataType property_data_type, int start_index, int num_elements)
        {
            if (m_falcon == null) return null;
            if (property_access_class_instance == null) return null;
            if (property_access_class_instance.GetType() != m_PropertyAccessClass) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.InvokeMethod("Read", new object[] { object_index, property_id, GetEIBAPropertyDataType(property_data_type), start_index, num_elements }, property_access_class_instance, null);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Writes property data and reports success when the library's Write returns without
        /// throwing; Write's own return value is ignored. COM failures and all other exceptions
        /// both give false. verify is passed on as the last argument.
        /// </summary>
        internal static bool WritePropertyAccess(object property_access_class_instance, int object_index, int property_id, ePropertyDataType property_data_type, int start_index, int num_elements, object data, bool verify)
        {
            if (m_falcon == null) return false;
            if (property_access_class_instance == null) return false;
            if (property_access_class_instance.GetType() != m_PropertyAccessClass) return false;
            try
            {
                SupportLibrary.Reflection.cReflection.InvokeMethod("Write", new object[] { object_index, property_id, GetEIBAPropertyDataType(property_data_type), start_index, num_elements, data, verify }, property_access_class_instance, null);
                return true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Maps 0 to 3 onto system, high, alarm and low priority; any other value, for example -1
        /// or 4, selects PriorityDefault. There is no m_falcon check, so it relies on m_Priority
        /// having been loaded.
        /// </summary>
        internal static object GetEIBAPriority(int priority)
        {
            switch (priority)
            {
                case 0: return SupportLibrary.Enum.cEnum.GetEnum(m_Priority, "PrioritySystem", false);
                case 1: return SupportLibrary.Enum.cEnum.GetEnum(m_Priority, "PriorityHigh", false);
                case 2: return SupportLibrary.Enum.cEnum.GetEnum(m_Priority, "PriorityAlarm", false);
                case 3: return SupportLibrary.Enum.cEnum.GetEnum(m_Priority, "PriorityLow", false);
                default: return SupportLibrary.Enum.cEnum.GetEnum(m_Priority, "PriorityDefault", false);
            }
        }

        /// <summary>
        /// Fills a dynamic method's body so that it forwards an event to one static callback. In
        /// each case the wrapper pushes exactly eight arguments, with callback_type first as a
        /// constant, and calls callback without a target instance. callback must therefore be
        /// static, and its eight parameters must accept these values in order. A callback_type
        /// outside 0 to 6 emits no instructions at all.
        /// </summary>
        private static void SetEmitCode(int callback_type, DynamicMethod callback_wrapper, MethodInfo callback)
        {
            ILGenerator _IL = callback_wrapper.GetILGenerator();
            switch (callback_type)
            {
                case 0: //GroupDataIndicationRead(string sGroupAddress, object a, byte b, Priority c, bool Confirm, int mask_version) 
                case 1: //GroupDataIndicationRespond(string sGroupAddress, object a, byte b, Priority c, bool Confirm, int mask_version)
                case 2: //GroupDataIndicationWrite(string sGroupAddress, object a, byte b, Priority c, bool Confirm, int mask_version)
                    // Indication events fill the slots with type, address, a, b widened to int, 0,
                    // priority c, 0, 0. Compared with cases 3 to 5, the priority sits in the sixth
                    // slot instead of the fifth, and the fifth slot is 0.
                    _IL.Emit(OpCodes.Ldc_I4, callback_type); // callback_type
                    _IL.Emit(OpCodes.Ldarg_S, (byte)0);      // sGroupAddress
                    _IL.Emit(OpCodes.Ldarg_S, (byte)1);      // a
                    _IL.Emit(OpCodes.Ldarg_S, (byte)2);      // b
                    // Conv_I4 widens the byte argument b to a 32-bit int before it is passed on.
                    _IL.Emit(OpCodes.Conv_I4);
                    _IL.Emit(OpCodes.Ldc_I4, 0);             // 0
                    _IL.Emit(OpCodes.Ldarg_S, (byte)3);      // c
                    _IL.Emit(OpCodes.Ldc_I4, 0);             // 0
                    _IL.Emit(OpCodes.Ldc_I4, 0);             // 0
                    _IL.Emit(OpCodes.Call, callback);
                    _IL.Emit(OpCodes.Ret);
                    break;

                case 3: //GroupDataConfirmationRead(string sGroupAddress, object a, byte b, Priority c, ErrorReportingCode s, bool Confirm, int mask_version)
                case 4: //GroupDataConfirmationRespond(string sGroupAddress, object a, byte b, Priority c, ErrorReportingCode s, bool Confirm, int mask_version)
                case 5: //GroupDataConfirmationWrite(string sGroupAddress, object a, byte b, Priority c, ErrorReportingCode s, bool Confirm, int mask_version)
                    // Confirmation events fill the slots with type, address, a, b widened to int,
                    // priority c, reporting code s, 0, 0.
                    _IL.Emit(OpCodes.Ldc_I4, callback_type);   // callback_type
                    _IL.Emit(OpCodes.Ldarg_S, (byte)0);         // sGroupAddress
                    _IL.Emit(OpCodes.Ldarg_S, (byte)1);         // a
                    _IL.Emit(OpCodes.Ldarg_S, (byte)2);         // b
                    _IL.Emit(OpCodes.Conv_I4);
                    _IL.Emit(OpCodes.Ldarg_S, (byte)3);         // c
                    _IL.Emit(OpCodes.Ldarg_S, (byte)4);         // s
                    _IL.Emit(OpCodes.Ldc_I4, 0);                // 0
                    _IL.Emit(OpCodes.Ldc_I4, 0);                // 0
                    _IL.Emit(OpCodes.Call, callback);
                    _IL.Emit(OpCodes.Ret);
                    break;

                // The status event fills the slots with type, four zeros, null, info converted to
                // int, and error; the zeros and the null fill the slots that the group events use
                // for their own arguments.
                case 6: //status(int info, int error, ...)
                    _IL.Emit(OpCodes.Ldc_I4, callback_type);   // callback_type
                    _IL.Emit(OpCodes.Ldc_I4, 0);                // 0
                    _IL.Emit(OpCodes.Ldc_I4, 0);                // 0
                    _IL.Emit(OpCodes.Ldc_I4, 0);                // 0
                    _IL.Emit(OpCodes.Ldc_I4, 0);                // 0
                    _IL.Emit(OpCodes.Ldnull);
                    _IL.Emit(OpCodes.Ldarg_S, (byte)0);         // info
                    _IL.Emit(OpCodes.Conv_I4);
                    _IL.Emit(OpCodes.Ldarg_S, (byte)1);         // error
                    // Nothing is popped before Ret, so the callback's return type must fit the
                    // return type of the event delegate the wrapper is built for.
                    _IL.Emit(OpCodes.Call, callback);
                    _IL.Emit(OpCodes.Ret);
                    break;
            }
        }

        /// <summary>
        /// Creates a plain or confirmed group data object, wires all seven of its events to
        /// callback through emitted wrappers if a callback is given, and binds the object to the
        /// connection last. Each delegate is added to dynamic_callbacks in a fixed order:
        /// indication read, response, write, then confirmation read, response, write, then status.
        /// RemoveGroupCallbacks expects them at indexes 0 to 6. Any exception shows a message box
        /// and returns null.
        /// </summary>
        internal static object CreateGroupDataClass(bool confirmed, object connection_instance, MethodInfo callback, Type owner, List<Delegate> dynamic_callbacks)
        {
            if (m_falcon == null) return null;
            if (connection_instance == null) return null;
            try
            {
                object group_access_class_instance = null;
                if (confirmed)
                {
                    group_access_class_instance = SupportLibrary.Reflection.cReflection.CreateInstance(m_ConfirmedGroupDataClass);
                }
                else
                {
                    group_access_class_instance = SupportLibrary.Reflection.cReflection.CreateInstance(m_GroupDataClass);
                }

                // With a null callback the object is returned without event handlers, and nothing
                // is added to dynamic_callbacks.
                if (callback != null)
                {
                    // CreateDelegate below succeeds only if this dynamic method's signature fits
                    // the delegate type it is created for.
                    DynamicMethod GroupDataIndicationRead_callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gdird", m_IIndicationReadEvent, owner);
                    SetEmitCode(0, GroupDataIndicationRead_callback_wrapper, callback);
                    Delegate GroupDataIndicationReadEvtHandle = (Delegate)GroupDataIndicationRead_callback_wrapper.CreateDelegate(m_IIndicationReadEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("GroupDataIndicationRead", GroupDataIndicationReadEvtHandle, group_access_class_instance, null);
                    // The list is optional, but without it RemoveGroupCallbacks has no handlers to
                    // detach later.
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(GroupDataIndicationReadEvtHandle);
                    }

                    DynamicMethod GroupDataIndicationResponse_callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gdirsp", m_IIndicationResponseEvent, owner);
                    SetEmitCode(1, GroupDataIndicationResponse_callback_wrapper, callback);
                    Delegate GroupDataIndicationResponseEvtHandle = (Delegate)GroupDataIndicationResponse_callback_wrapper.CreateDelegate(m_IIndicationResponseEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("GroupDataIndicationResponse", GroupDataIndicationResponseEvtHandle, group_access_class_instance, null);
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(GroupDataIndicationResponseEvtHandle);
                    }

                    DynamicMethod GroupDataIndicationWrite_callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gdiwrt", m_IIndicationWriteEvent, owner);
                    SetEmitCode(2, GroupDataIndicationWrite_callback_wrapper, callback);
                    Delegate GroupDataIndicationWriteEvtHandle = (Delegate)GroupDataIndicationWrite_callback_wrapper.CreateDelegate(m_IIndicationWriteEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("GroupDataIndicationWrite", GroupDataIndicationWriteEvtHandle, group_access_class_instance, null);
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(GroupDataIndicationWriteEvtHandle);
                    }

                    /* CONFIRM callbacks */

                    DynamicMethod GroupDataConfirmationRead_callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gdcrd", m_IConfirmationReadEvent, owner);
                    SetEmitCode(3, GroupDataConfirmationRead_callback_wrapper, callback);
                    Delegate GroupDataConfirmationReadEvtHandle = (Delegate)GroupDataConfirmationRead_callback_wrapper.CreateDelegate(m_IConfirmationReadEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("GroupDataConfirmationRead", GroupDataConfirmationReadEvtHandle, group_access_class_instance, null);
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(GroupDataConfirmationReadEvtHandle);
                    }

                    DynamicMethod GroupDataConfirmationResponse_callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gdcrsp", m_IConfirmationResponseEvent, owner);
                    SetEmitCode(4, GroupDataConfirmationResponse_callback_wrapper, callback);
                    Delegate GroupDataConfirmationResponseEvtHandle = (Delegate)GroupDataConfirmationResponse_callback_wrapper.CreateDelegate(m_IConfirmationResponseEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("GroupDataConfirmationResponse", GroupDataConfirmationResponseEvtHandle, group_access_class_instance, null);
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(GroupDataConfirmationResponseEvtHandle);
                    }

                    DynamicMethod GroupDataConfirmationWrite_callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gdcwrt", m_IConfirmationWriteEvent, owner);
                    SetEmitCode(5, GroupDataConfirmationWrite_callback_wrapper, callback);
                    Delegate GroupDataConfirmationWriteEvtHandle = (Delegate)GroupDataConfirmationWrite_callback_wrapper.CreateDelegate(m_IConfirmationWriteEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("GroupDataConfirmationWrite", GroupDataConfirmationWriteEvtHandle, group_access_class_instance, null);
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(GroupDataConfirmationWriteEvtHandle);
                    }

                    /* Status callbacks */

                    DynamicMethod callback_wrapper = SupportLibrary.Reflection.cReflection.GetDynamicMethod("gds", m_IStatusEvent, owner);
                    SetEmitCode(6, callback_wrapper, callback);
                    Delegate evt_handle = (Delegate)callback_wrapper.CreateDelegate(m_IStatusEvent);
                    SupportLibrary.Reflection.cReflection.AddEvent("Status", evt_handle, group_access_class_instance, null);
                    if (dynamic_callbacks != null)
                    {
                        dynamic_callbacks.Add(evt_handle);
                    }
                }

                // Connection is set only after all events are attached, so the object is bound
                // once its handlers are in place.
                SupportLibrary.Reflection.cReflection.SetProperty("Connection", connection_instance, group_access_class_instance, null);
                return group_access_class_instance;
            }
            catch 
            {
                // Unlike the other methods, a failure here is shown to the user in a modal message
                // box before null is returned.
                MessageBox.Show("Error");
            }
            return null;
        }


        /// <summary>
        /// Detaches the seven handlers stored by CreateGroupDataClass, reading them from
        /// dynamic_callbacks at positions 0 to 6. A null list gives false. Otherwise the result is
        /// true even when a removal throws, for example on a list with fewer than seven entries,
        /// and the removals after the one that throws are skipped. If the list was filled by
        /// several CreateGroupDataClass calls, only its first seven entries are used.
        /// </summary>
        internal static Boolean RemoveGroupCallbacks(object group_access_class_instance, List<Delegate> dynamic_callbacks)
        {
            if (m_falcon == null) return false;

            if (group_access_class_instance == null) return false;
            // Either group data type passes; any other type returns false before the list is
            // touched.
            if ((group_access_class_instance.GetType() != m_GroupDataClass) && (group_access_class_instance.GetType() != m_ConfirmedGroupDataClass)) return false;

            if (dynamic_callbacks != null)
            {
                try
                {
                    SupportLibrary.Reflection.cReflection.RemoveEvent("GroupDataIndicationRead", dynamic_callbacks[0], group_access_class_instance, null);
                    SupportLibrary.Reflection.cReflection.RemoveEvent("GroupDataIndicationResponse", dynamic_callbacks[1], group_access_class_instance, null);
                    SupportLibrary.Reflection.cReflection.RemoveEvent("GroupDataIndicationWrite", dynamic_callbacks[2], group_access_class_instance, null);

                    SupportLibrary.Reflection.cReflection.RemoveEvent("GroupDataConfirmationRead", dynamic_callbacks[3], group_access_class_instance, null);
                    SupportLibrary.Reflection.cReflection.RemoveEvent("GroupDataConfirmationResponse", dynamic_callbacks[4], group_access_class_instance, null);
                    SupportLibrary.Reflection.cReflection.RemoveEvent("GroupDataConfirmationWrite", dynamic_callbacks[5], group_access_class_instance, null);

                    SupportLibrary.Reflection.cReflection.RemoveEvent("Status", dynamic_callbacks[6], group_access_class_instance, null);
                }
                catch { }
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Returns the Connection of either kind of group data object; the result is null on a
        /// wrong type, an unloaded assembly or an exception.
        /// </summary>
        internal static object GetGroupDataClassConnection(object group_access_class_instance)
        {
            if (m_falcon == null) return null;
            if (group_access_class_instance == null) return null;
            if ((group_access_class_instance.GetType() != m_GroupDataClass) && (group_access_class_instance.GetType() != m_ConfirmedGroupDataClass)) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.GetProperty("Connection", group_access_class_instance, null);
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Reads a group address synchronously through ReadSync, passing the priority mapped by
        /// GetEIBAPriority and the routing count. Returns the library's result unchanged, or null
        /// on any exception.
        /// </summary>
        internal static object ReadGroupData(object group_access_class_instance, string group_address, int priority, int routing_count)
        {
            if (m_falcon == null) return null;
            if (group_access_class_instance == null) return null;
            if ((group_access_class_instance.GetType() != m_GroupDataClass) && (group_access_class_instance.GetType() != m_ConfirmedGroupDataClass)) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.InvokeMethod("ReadSync", new object[] { group_address, GetEIBAPriority(priority), routing_count }, group_access_class_instance, null);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Writes group data after turning numeric data into text: arrays become their decimal
        /// values joined by single spaces, and a single byte or int becomes its decimal string. Any
        /// other type is passed on unchanged. The result is true when Write returns without
        /// throwing.
        /// </summary>
        internal static bool WriteGroupData(object group_access_class_instance, string group_address, int priority, int routing_count, bool less_than_7bits, object data)
        {
            if (m_falcon == null) return false;
            if (group_access_class_instance == null) return false;
            if ((group_access_class_instance.GetType() != m_GroupDataClass) && (group_access_class_instance.GetType() != m_ConfirmedGroupDataClass)) return false;
            try
            {
                // For example, new byte[] { 1, 2, 255 } becomes 1 2 255, new int[] { 10, 300 }
                // becomes 10 300, and an empty array becomes an empty string. The checks compare
                // exact types, so a short or a List<byte> is not converted. A null data throws at
                // GetType, and the method ends with false.
                if (data.GetType() == typeof(byte[]))
                {
                    string join = "";
                    foreach (byte t in (byte[])data) { join += t.ToString() + " "; }
                    data = join.Trim();
                }
                else if (data.GetType() == typeof(byte))
                {
                    // A single byte such as 7 becomes the one-character string 7.
                    data = "" + ((byte)data).ToString();
                }
                else if (data.GetType() == typeof(int[]))
                {
                    string join = "";
                    foreach (int t in (int[])data) { join += t.ToString() + " "; }
                    data = join.Trim();
                }
                else if (data.GetType() == typeof(int))
                {
                    data = "" + ((int)data).ToString();
                }
                
                // The arguments are passed by position: address, priority enum, routing count,
                // less_than_7bits, then data.
                SupportLibrary.Reflection.cReflection.InvokeMethod("Write", new object[] { group_address, GetEIBAPriority(priority), routing_count, less_than_7bits, data }, group_access_class_instance, null);
                return true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Creates a network management object bound to the connection; the result is null on an
        /// unloaded assembly, a null connection or an exception.
        /// </summary>
        internal static object CreateNetworkManagementClass(object connection_instance)
        {
            if (m_falcon == null) return null;
            if (connection_instance == null) return null;
            try
            {
                object network_management_instance = SupportLibrary.Reflection.cReflection.CreateInstance(m_NetworkManagementClass);
                SupportLibrary.Reflection.cReflection.SetProperty("Connection", connection_instance, network_management_instance, null);
                return network_management_instance;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Calls IndividualAddressRead with no arguments and passes its result on; the result is
        /// null on a wrong argument type or an exception.
        /// </summary>
        internal static object NetworkManagementClassIndividualAddressRead(object network_management_class_instance)
        {
            if (m_falcon == null) return null;
            if (network_management_class_instance == null) return null;
            if (network_management_class_instance.GetType() != m_NetworkManagementClass) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.InvokeMethod("IndividualAddressRead", null, network_management_class_instance, null);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a memory access object bound to the connection, with the same null results as
        /// CreateNetworkManagementClass.
        /// </summary>
        internal static object CreateMemoryAccessClass(object connection_instance)
        {
            if (m_falcon == null) return null;
            if (connection_instance == null) return null;
            try
            {
                object memory_access_instance = SupportLibrary.Reflection.cReflection.CreateInstance(m_MemoryAccessClass);
                SupportLibrary.Reflection.cReflection.SetProperty("Connection", connection_instance, memory_access_instance, null);
                return memory_access_instance;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the Connection of a memory access object, or null on an unloaded assembly, a
        /// wrong type or an exception.
        /// </summary>
        internal static object GetMemoryAccessClassConnection(object memory_access_class_instance)
        {
            if (m_falcon == null) return null;
            if (memory_access_class_instance == null) return null;
            if (memory_access_class_instance.GetType() != m_MemoryAccessClass) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.GetProperty("Connection", memory_access_class_instance, null);
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Reads memory through the library's Read, which receives the byte count first and the
        /// address second, the reverse of this method's parameter order. The result is passed on
        /// unchanged; any exception gives null.
        /// </summary>
        internal static object ReadMemoryAccess(object memory_access_class_instance, int address, int number_of_bytes_to_read)
        {
            if (m_falcon == null) return null;
            if (memory_access_class_instance == null) return null;
            if (memory_access_class_instance.GetType() != m_MemoryAccessClass) return null;
            try
            {
                return SupportLibrary.Reflection.cReflection.InvokeMethod("Read", new object[] { number_of_bytes_to_read, address }, memory_access_class_instance, null);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Writes value at address, always passing false as the third argument of Write. The result
        /// is true when Write returns without throwing; a COM exception or any other exception
        /// gives false.
        /// </summary>
        internal static bool WriteMemoryAccess(object memory_access_class_instance, int address, object value)
        {
            if (m_falcon == null) return false;
            if (memory_access_class_instance == null) return false;
            if (memory_access_class_instance.GetType() != m_MemoryAccessClass) return false;
            try
            {
                SupportLibrary.Reflection.cReflection.InvokeMethod("Write", new object[] { address, value, false }, memory_access_class_instance, null);
                return true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
            }
            catch (Exception ex)
            {
            }
            return false;
        }
    }

    
}
