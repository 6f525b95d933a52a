using System.Collections.Generic;
using CommunicationHandler.ApplicationSession.Classes;
using CommunicationHandler.Global;
using FalconAccess;
using FalconAccess.EIBAInteropWrapper;
using ProbitConstants.KNX.Defines;
using ProbitBench;

namespace CommunicationHandler.FalconInterface
{
    /// <summary>
    /// Front end for the fieldbus library. The public methods only queue a job in a fast
    /// application session and return whether the session was created. The internal overloads with
    /// the same names run later, inside that session, and do the actual bus access.
    /// </summary>
    public class cFalconInterface
    {
        private cCommunicationHandler m_handler = null;

        /// <summary>
        /// Internal, so only code in this assembly that owns the handler can build one. The handler
        /// supplies frame ids, default retries and the session priority.
        /// </summary>
        internal cFalconInterface(cCommunicationHandler handler)
        {
            m_handler = handler;
        }

        #region method with session object

        #region group access
        /// <summary>
        /// Tries to write group data with the current Falcon hardware.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="group_address">address of the group</param>
        /// <param name="priority">Sets priority of sending frame.</param>
        /// <param name="routing_count">Sets routing counter.</param>
        /// <param name="less_than_7bits">Indicates whether group value size is less than 7 bits.</param>
        /// <param name="data">raw bytes of the data</param>
        /// <param name="result">result of the group write</param>
        /// <returns>true, if a session is created</returns>
        public bool WriteGroupData(byte id, string group_address, int priority, int routing_count, bool less_than_7bits, List<byte> data, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // The order of the array items is a contract with the internal WriteGroupData, which
            // reads them by index 0..4 and casts each one. Reordering or adding an item here
            // without changing that method makes it return UNKNOWN_ERROR or throw an invalid cast.
            l.Add(new cAPIFunction(WriteGroupData, "WriteKNXGroupData", new object[] { group_address, priority, routing_count, less_than_7bits, data })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Tries to read group data with the current Falcon hardware.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="group_address">address of the group</param>
        /// <param name="priority">Sets priority of sending frame.</param>
        /// <param name="routing_count">Sets routing counter.</param>
        /// <param name="less_than_7bits">Indicates whether group value size is less than 7 bits.</param>
        /// <param name="return_data">returned raw bytes of the data</param>
        /// <param name="result">result of the group read</param>
        /// <returns>true, if a session is created</returns>
        public bool ReadGroupData(byte id, string group_address, int priority, int routing_count, bool less_than_7bits, List<byte> return_data, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // return_data is passed by reference and filled only when the session runs. The caller
            // must keep the same list and read it after the session completes, not when this
            // method returns.
            l.Add(new cAPIFunction(ReadGroupData, "ReadKNXGroupData", new object[] { group_address, priority, routing_count, less_than_7bits, return_data })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        #endregion

        #region memory access
        /// <summary>
        /// Tries to write the given bytes to the memory (address) of the current Falcon device.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="address">memory address</param>
        /// <param name="data">bytes to write</param>
        /// <param name="result">result of the memory write</param>
        /// <returns>true, if a session is created</returns>
        public bool WriteMemory(byte id, int address, List<byte> data, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // The list is captured, not copied here. Changing it before the session runs changes
            // what gets written.
            l.Add(new cAPIFunction(WriteMemory, "WriteKNXMemory", new object[] { address, data })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Tries to read the given bytes from the memory (address) of the current Falcon device.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="address">memory address</param>
        /// <param name="return_data">memory read</param>
        /// <param name="size">byte size of the memory to read</param>
        /// <param name="result">result of the memory read</param>
        /// <returns>true, if a session is created</returns>
        public bool ReadMemory(byte id, int address, List<byte> return_data, int size, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // Same as for reading group data: return_data is filled later by the internal
            // ReadMemory, in place.
            l.Add(new cAPIFunction(ReadMemory, "ReadKNXMemory", new object[] { address, return_data, size })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }
        #endregion

        #region property access
        /// <summary>
        /// Tries to write the given elements to a property of the current Falcon device.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="object_index">index of the interface object</param>
        /// <param name="property_id">id of the property</param>
        /// <param name="data_type">data type of the property</param>
        /// <param name="start_index">index of the first element</param>
        /// <param name="data">elements to write</param>
        /// <param name="result">result of the property write</param>
        /// <returns>true, if a session is created</returns>
        public bool WriteProperty(byte id, int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int start_index, List<byte[]> data, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // Each byte array in data is one property element. The internal WriteProperty flattens
            // them and counts the elements itself.
            l.Add(new cAPIFunction(WriteProperty, "WriteKNXProperty", new object[] { object_index, property_id, data_type, start_index, data })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Tries to read elements of a property of the current Falcon device.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="object_index">index of the interface object</param>
        /// <param name="property_id">id of the property</param>
        /// <param name="data_type">data type of the property</param>
        /// <param name="start_index">index of the first element</param>
        /// <param name="return_data">elements read</param>
        /// <param name="num_elements">number of elements to read</param>
        /// <param name="result">result of the property read</param>
        /// <returns>true, if a session is created</returns>
        public bool ReadProperty(byte id, int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int start_index, List<byte[]> return_data, int num_elements, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // Six items; the internal ReadProperty checks for exactly this length.
            l.Add(new cAPIFunction(ReadProperty, "ReadKNXProperty", new object[] { object_index, property_id, data_type, start_index, return_data, num_elements })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Tries to reset the currently connected KNX controller.
        /// </summary>
        /// <param name="id">id of the probit connection</param>
        /// <param name="result">result of the device reset</param>
        /// <returns>true, if a session is created</returns>
        public bool ResetDevice(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> l = new List<cAPIFunction>();
            // The empty array is required, because the internal ResetDevice accepts only a
            // non-null array of length zero.
            l.Add(new cAPIFunction(ResetDevice, "ReadKNXProperty", new object[] { })); return m_handler.AddAPIFunctionsToFastApplicationSession(id, l, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }
        #endregion
        #endregion

        #region methods to access falcon

        public bool StartGroupMonitor()
        {
            // Monitor control is called straight on the library, with no session and no frame id,
            // and does not check whether a group connection is open.
            cFalconAccess.StartGroupMonitor();
            // Always true; this method reports no failure.
            return true;
        }
        public bool StopGroupMonitor()
        {
            cFalconAccess.StopGroupMonitor();
            return true;
        }
        /// <summary>
        /// The caller's list reference is replaced with the library's result, not appended to.
        /// Anything the caller held in it before is dropped from this reference.
        /// </summary>
        public bool GetGroupMonitorProtocol(ref List<cFalconAccess.cGroupMonitorData> protocol, bool stop)
        {
            protocol = cFalconAccess.GetAllGroupMonitorElements(stop);
            return true;
        }

        /// <summary>
        /// Opens the device connection of the group communication
        /// </summary>
        /// <returns></returns>
        public bool OpenGroupConnection()
        {
            return cProbitBenchCF.Falcon_ConnectToDeviceGroup();
        }

        /// <summary>
        /// Returns true if a device is connected to the group communication
        /// </summary>
        /// <returns></returns>
        public bool IsGroupConnectionOpened()
        {
            return cProbitBenchCF.Falcon_IsConnectedGroup();
        }

        public bool CloseGroupConnection()
        {
            return cProbitBenchCF.Falcon_DisconnectFromDeviceGroup();
        }

        /// <summary>
        /// Opens the device connection of the memory communication
        /// </summary>
        /// <returns></returns>
        public bool OpenMemoryAndPropertyConnection(ref int mask_version)
        {
            return cProbitBenchCF.Falcon_ConnectToDeviceMemoryAndProperty(ref mask_version);
        }

        /// <summary>
        /// Returns true if a device is connected to the memory communication
        /// </summary>
        /// <returns></returns>
        public bool IsMemoryAndPropertyConnectionOpened()
        {
            return cProbitBenchCF.Falcon_IsConnectedMemoryAndProperty();
        }

        public bool CloseMemoryAndPropertyConnection()
        {
            return cProbitBenchCF.Falcon_DisconnectFromDeviceMemoryAndProperty();
        }

        /// <summary>
        /// Maps the project's property type enum onto the wrapper's enum one to one by name. Any
        /// value without a case, including types added to the project enum later, becomes
        /// PDT_UNKNOWN and is still sent.
        /// </summary>
        private cEIBAInteropWrapper.ePropertyDataType ConvertDataType(cKNXDefines.eKnxPropertyDataTypes data_type)
        {
            switch (data_type)
            {
                case cKNXDefines.eKnxPropertyDataTypes.DPT_BOOL: return cEIBAInteropWrapper.ePropertyDataType.PDT_BOOL;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_CHAR: return cEIBAInteropWrapper.ePropertyDataType.PDT_CHAR;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_CONTROL: return cEIBAInteropWrapper.ePropertyDataType.PDT_CONTROL;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_DLSDU: return cEIBAInteropWrapper.ePropertyDataType.PDT_DLSDU;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_FUNCTION: return cEIBAInteropWrapper.ePropertyDataType.PDT_FUNCTION;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_FUNCTION_PROP: return cEIBAInteropWrapper.ePropertyDataType.PDT_FUNCTION_PROP;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_FUNCTION_PROP_RET: return cEIBAInteropWrapper.ePropertyDataType.PDT_FUNCTION_PROP_RET;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_01: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_01;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_02: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_02;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_03: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_03;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_04: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_04;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_05: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_05;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_06: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_06;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_07: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_07;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_08: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_08;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_09: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_09;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_10: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_10;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_11: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_11;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_12: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_12;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_13: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_13;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_GENERIC_14: return cEIBAInteropWrapper.ePropertyDataType.PDT_GENERIC_14;
                case cKNXDefines.eKnxPropertyDataTypes.DPT_KNX_FLOAT: return cEIBAInteropWrapper.ePropertyDataType.PDT_KNX_FLOAT;
                default: return cEIBAInteropWrapper.ePropertyDataType.PDT_UNKNOWN;
            }
        }
        #endregion

        #region methods called by session object


        #region group access
        /// <summary>
        /// Called by the session with the items packed by the public WriteGroupData. The length
        /// check guards the index-based casts below. A wrong count returns UNKNOWN_ERROR before a
        /// frame id is taken.
        /// </summary>
        internal Defines.eAPICallResult WriteGroupData(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 5)
            {
                // The frame id is taken before the bus access, so a failed write still uses up an
                // id.
                frame_id = m_handler.SetFrameID(id);
                // The retry count reported back to the session is always reset to zero here. This
                // method never asks for a retry itself.
                retries = 0;
                // A null data list throws at ToArray. Only the group-read path tolerates a null
                // list.
                cFalconAccess.cGroupRequest r = cFalconAccess.cGroupRequest.GetWriteRequest(null, null, null, (string)o[0], (int)o[1],  (int)o[2], (bool)o[3], true, ((List<byte>)o[4]).ToArray());
                if (cFalconAccess.AccessGroup(r))
                {
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult ReadGroupData(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 5)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = 0;
                cFalconAccess.cGroupRequest r = cFalconAccess.cGroupRequest.GetReadRequest(null, null, null, (string)o[0], (int)o[1], (int)o[2], (bool)o[3]);
                if (cFalconAccess.AccessGroup(r))
                {
                    List<byte> l = (List<byte>)o[4];
                    // Received bytes are appended, not assigned, so the caller should pass an
                    // empty list. A null list, or a reply without a byte array, still gives OK
                    // with nothing stored.
                    if (l != null && r.m_data != null && r.m_data is byte[])
                    {
                        byte[] data = (byte[])r.m_data;
                        foreach (byte b in data)
                        {
                            l.Add(b);
                        }
                    }
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
#endregion
        #region memory access
        internal Defines.eAPICallResult WriteMemory(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 2)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = 0;
                int address = (int)o[0];
                List<byte> data = (List<byte>)o[1];
                // The size sent is the list count; for example, four bytes write four consecutive
                // addresses from address upward. An empty list sends a size of zero.
                int byte_size = data.Count;
                object payload = data.ToArray();
                // false selects write mode. The same call with true is the read in ReadMemory.
                if(cFalconAccess.AccessMemory(false, address, ref payload, byte_size))
                {
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
        internal Defines.eAPICallResult ReadMemory(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 3)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = 0;
                int address = (int)o[0];
                List<byte> return_data = (List<byte>)o[1];
                int byte_size = (int)o[2];
                // Starts as null and is filled by the library through ref on a read.
                object payload = null;
                if (cFalconAccess.AccessMemory(true, address, ref payload, byte_size))
                {
                    // As with group reads, bytes are appended to the caller's list. A non-byte[]
                    // payload still yields OK with no data.
                    if(return_data!= null && payload != null && payload is byte[])
                    {
                        byte[] data = (byte[])payload;
                        foreach(byte b in data)
                        {
                            return_data.Add(b);
                        }
                    }
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
        #endregion

        #region property
        internal Defines.eAPICallResult WriteProperty(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 5)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = 0;
                int object_index = (int)o[0];
                int property_id = (int)o[1];
                cKNXDefines.eKnxPropertyDataTypes data_type = (cKNXDefines.eKnxPropertyDataTypes)o[2];
                int start_index = (int)o[3];
                List<byte[]> data = (List<byte[]>)o[4];
                // The element count comes from the list, not the byte total. For example, three
                // elements of two bytes each give num_elements 3 and six data bytes. A null
                // element is skipped in the bytes but still counted, so the count and the byte
                // length can disagree.
                int num_elements = data != null ? data.Count : 0;
                List<byte> totalData = new List<byte>();
                // A null list is allowed and sends zero elements with an empty byte array.
                if(data != null)
                {
                    foreach(byte[] b in data)
                    {
                        if(b != null)
                        {
                            totalData.AddRange(b);
                        }
                    }
                }
                cFalconAccess.cPropertyRequest r = cFalconAccess.cPropertyRequest.GetWriteRequest(null, null, null, object_index, property_id, ConvertDataType(data_type), start_index, num_elements, false, totalData.ToArray());
                if (cFalconAccess.AccessProperty(r))
                {
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
        internal Defines.eAPICallResult ReadProperty(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 6)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = 0;
                int object_index = (int)o[0];
                int property_id = (int)o[1];
                cKNXDefines.eKnxPropertyDataTypes data_type = (cKNXDefines.eKnxPropertyDataTypes)o[2];
                int start_index = (int)o[3];
                List<byte[]> return_data = (List<byte[]>)o[4];
                int num_elements = (int)o[5];

                cFalconAccess.cPropertyRequest r = cFalconAccess.cPropertyRequest.GetReadRequest(null, null, null, object_index, property_id, ConvertDataType(data_type), start_index, num_elements);
                if (cFalconAccess.AccessProperty(r))
                {
                    // Only entries that are byte arrays are kept, in library order. Other entries
                    // are dropped without error, so return_data can end up with fewer than
                    // num_elements items even on OK.
                    if (return_data != null && r.m_data != null && r.m_data is object[])
                    {
                        object[] data = (object[])r.m_data;
                        foreach (object obj in data)
                        {
                            if (obj != null && obj is byte[])
                            {
                                return_data.Add((byte[])obj);
                            }
                        }
                    }
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
#endregion

        internal Defines.eAPICallResult ResetDevice(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // A null array is treated as a packing error. Only an empty array starts the reset.
            if (o!= null && o.Length == 0)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = 0;
                if (cFalconAccess.ResetDevice())
                {
                    return Defines.eAPICallResult.OK;
                }
                else
                {
                    return Defines.eAPICallResult.ERROR;
                }
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
        #endregion
    }
}
