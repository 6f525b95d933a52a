/*
 * Adapts KNX device operations to the session-based API queue of the communication handler and
 * carries them out through the FalconAccess library. Each public request method packs its
 * arguments into an object array, wraps that with the matching internal executor in a cAPIFunction
 * and passes it to the handler as a fast application session for the given id. When an executor
 * runs, it checks the array length, reports a new frame id, a retry count and a timeout through
 * its ref parameters, unboxes the arguments in the order they were packed and calls the library.
 * Library success maps to OK, library failure to ERROR and a null or wrong-length array to
 * UNKNOWN_ERROR. The group monitor and connection methods call the libraries directly, without a
 * session.
 */
using FalconAccess;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.FalconFramework;
using ProbitConstants.KNX.Defines;
using SupportLibrary.Delegates;
using System.Collections.Generic;
using FalconAccess.EIBAInteropWrapper;

namespace ProbitBench.CommunicationHandler.FalconInterface
{
    internal class cFalconInterface
    {
        /// <summary>
        /// Owner that hands out frame ids and takes the queued sessions; every request method and
        /// every executor depends on it.
        /// </summary>
        private cCommunicationHandler m_handler;
        private eSessionRetries DEFAULT_SESSION_RETRIES;
        private cCommunicationHandler.eSessionQueueType DEFAULT_SESSION_QUEUE_TYPE;

        /// <summary>
        /// Reported as the timeout of every call this class executes, through the timeout ref
        /// parameter.
        /// </summary>
        private int GetTimeout()
        {
            return 1000;
        }

        /// <summary>
        /// Every executor reports zero retries per API call.
        /// </summary>
        private int GetRetries()
        {
            return 0;
        }

        /// <summary>
        /// Only fetches the next frame id for the session id from the handler; nothing is stored in
        /// this class.
        /// </summary>
        private ushort SetFrameID(byte id)
        {
            return m_handler.GetNextFrameID(id);
        }

        internal cFalconInterface(cCommunicationHandler handler)
        {
            m_handler = handler;
        }

        public bool WriteGroupData(byte id, string group_address, int priority, int routing_count, bool less_than_7bits, List<byte> data, ref cSessionResult result)
        {
            // The packing order must match the casts in the WriteGroupData executor exactly:
            // address, priority, routing count, the less_than_7bits flag, then the data list.
            List<cAPIFunction> functions = new List<cAPIFunction>();
            functions.Add(new cAPIFunction(WriteGroupData, cAPIDefines.WriteKNXGroupData, new object[] { group_address, priority, routing_count, less_than_7bits, data }));
            // The returned flag is the handler's answer to the add call; the executor's
            // eAPICallResult is not passed back through this return value.
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        public bool ReadGroupData(byte id, string group_address, int priority, int routing_count, bool less_than_7bits, List<byte> return_data, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            // return_data is the caller's own list; the executor appends the bytes it reads to it,
            // so the caller finds the values in this same list once the executor has run.
            functions.Add(new cAPIFunction(ReadGroupData, cAPIDefines.ReadKNXGroupData, new object[] { group_address, priority, routing_count, less_than_7bits, return_data }));
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        public bool WriteMemory(byte id, int address, List<byte> data, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            // Only the address and the data are packed; the byte count is taken from data.Count
            // when the executor runs.
            functions.Add(new cAPIFunction(WriteMemory, cAPIDefines.WriteKNXMemory, new object[] { address, data }));
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        public bool ReadMemory(byte id, int address, List<byte> return_data, int size, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            // size is the number of bytes requested from the library; the bytes that come back are
            // appended to return_data rather than replacing its contents.
            functions.Add(new cAPIFunction(ReadMemory, cAPIDefines.ReadKNXMemory, new object[] { address, return_data, size }));
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        public bool WriteProperty(byte id, int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int start_index, List<byte[]> data, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            // data holds one byte array per property element; the executor joins these into a
            // single byte array and uses the number of arrays as the element count.
            functions.Add(new cAPIFunction(WriteProperty, cAPIDefines.WriteKNXProperty, new object[] { object_index, property_id, data_type, start_index, data }));
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        public bool ReadProperty(byte id, int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int start_index, List<byte[]> return_data, int num_elements, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            // Six parameters instead of the write's five, because a read has no data to count and
            // so takes num_elements explicitly.
            functions.Add(new cAPIFunction(ReadProperty, cAPIDefines.ReadKNXProperty, new object[] { object_index, property_id, data_type, start_index, return_data, num_elements}));
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        public bool ResetDevice(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            // An empty parameter array is required because the ResetDevice executor accepts only a
            // length of zero.
            functions.Add(new cAPIFunction(ResetDevice, cAPIDefines.ReadKNXProperty, new object[] {}));
            return m_handler.AddAPIFunctionsToFastApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }



        /// <summary>
        /// The group monitor methods call the library directly, outside any session, and return
        /// true unconditionally whatever the library does.
        /// </summary>
        public bool StartGroupMonitor()
        {
            cFalconAccess.StartGroupMonitor();
            return true;
        }

        public bool StopGroupMonitor()
        {
            cFalconAccess.StopGroupMonitor();
            return true;
        }

        public bool GetGroupMonitorProtocol(ref List<cFalconAccess.cGroupMonitorData> protocol, bool stop)
        {
            // stop is passed through to the library; protocol is replaced by the list it returns
            // rather than having elements added to it.
            protocol = cFalconAccess.GetAllGroupMonitorElements(stop);
            return true;
        }

        /// <summary>
        /// The connection methods forward to cFalconFramework and return its result unchanged;
        /// group access and memory/property access are opened, checked and closed by separate
        /// calls.
        /// </summary>
        public bool OpenGroupConnection()
        {
            return cFalconFramework.Falcon_ConnectToDeviceGroup();
        }

        public bool IsGroupConnectionOpened()
        {
            return cFalconFramework.Falcon_IsConnectedGroup();
        }

        public bool CloseGroupConnection()
        {
            return cFalconFramework.Falcon_DisconnectFromDeviceGroup();
        }

        public bool OpenMemoryAndPropertyConnection(ref int mask_version)
        {
            return cFalconFramework.Falcon_ConnectToDeviceMemoryAndProperty(ref mask_version);
        }

        public bool IsMemoryAndPropertyConnectionOpened()
        {
            return cFalconFramework.Falcon_IsConnectedMemoryAndProperty();
        }

        public bool CloseMemoryAndPropertyConnection()
        {
            return cFalconFramework.Falcon_DisconnectFromDeviceMemoryAndProperty();
        }


        /// <summary>
        /// Maps the KNX property data type enum case by case onto the interop wrapper's enum; any
        /// value without a case returns PDT_UNKNOWN instead of throwing.
        /// </summary>
        private cEIBAInteropWrapper.ePropertyDataType ConvertDataType(cKNXDefines.eKnxPropertyDataTypes data_type)
        {
            switch (data_type)
            {
                case cKNXDefines.eKnxPropertyDataTypes.PDT_CONTROL:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_CONTROL;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_CHAR:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_CHAR;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_UNSIGNED_CHAR:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_UNSIGNED_CHAR;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_INT:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_INT;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_UNSIGNED_INT:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_UNSIGNED_INT;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_KNX_FLOAT:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_KNX_FLOAT;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_DATE:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_DATE;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_TIME:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_TIME;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_LONG:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_LONG;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_UNSIGNED_LONG:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_UNSIGNED_LONG;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_FLOAT:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_FLOAT;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_DOUBLE:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_DOUBLE;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_CHAR_BLOCK:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_CHAR_BLOCK;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_POLL_GROUP_SETTING:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_POLL_GROUP_SETTING;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_SHORT:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_SHORT;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_UNSIGNED_SHORT:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_UNSIGNED_SHORT;
                case cKNXDefines.eKnxPropertyDataTypes.PDT_BITSET8:
                    return cEIBAInteropWrapper.ePropertyDataType.PDT_BITSET8;
            }
            return cEIBAInteropWrapper.ePropertyDataType.PDT_UNKNOWN;
        }

        /// <summary>
        /// Names given to each cAPIFunction as m_name when a request method queues a call.
        /// </summary>
        internal static class cAPIDefines
        {
            public const string WriteKNXGroupData = "WriteKNXGroupData";
            public const string ReadKNXGroupData = "ReadKNXGroupData";
            public const string WriteKNXMemory = "WriteKNXMemory";
            public const string ReadKNXMemory = "ReadKNXMemory";
            public const string WriteKNXProperty = "WriteKNXProperty";
            public const string ReadKNXProperty = "ReadKNXProperty";
        }

        /// <summary>
        /// Passed as a dAPIFunction by the request methods, so this signature must stay compatible
        /// with that delegate, as must those of the other executors.
        /// </summary>
        internal eAPICallResult WriteGroupData(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            // A null array or a wrong length returns UNKNOWN_ERROR before any ref value is
            // assigned, so frame_id, retries and timeout keep whatever values the caller passed
            // in.
            if (o != null)
            {
                if (o.Length == 5)
                {
                    // The frame id is requested only after the parameters are accepted, so a
                    // rejected call takes no id from the handler.
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    // The casts assume the exact types packed by WriteGroupData; a different type
                    // in any slot throws InvalidCastException instead of returning an error code.
                    string address = (string)o[0];
                    int priority = (int)o[1];
                    int routing_count = (int)o[2];
                    bool less_than_7bits = (bool)o[3];
                    List<byte> data = (List< byte>)o[4];
                    // data.ToArray() copies the list into the write request, so a null data list
                    // throws NullReferenceException here before the library is reached.
                    if (cFalconAccess.AccessGroup(cFalconAccess.cGroupRequest.GetWriteRequest(null, null, null, address, priority, routing_count, less_than_7bits, true, data.ToArray())))
                    {
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ReadGroupData(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null)
            {
                if (o.Length == 5)
                {
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    string address = (string)o[0];
                    int priority = (int)o[1];
                    int routing_count = (int)o[2];
                    bool less_than_7bits = (bool)o[3];
                    List<byte> return_data = (List<byte>)o[4];
                    // The request object is kept in a local so that its m_data can be read after
                    // the access.
                    cFalconAccess.cGroupRequest request = cFalconAccess.cGroupRequest.GetReadRequest(null, null, null, address, priority, routing_count, less_than_7bits);
                    if (cFalconAccess.AccessGroup(request))
                    {
                        if (return_data != null)
                        {
                            // Bytes are copied only when m_data is exactly a byte[]; otherwise
                            // return_data stays unchanged and OK is still returned. Bytes are
                            // appended, so a reused list keeps its earlier contents in front.
                            if (request != null && request.m_data != null && request.m_data.GetType() == typeof(byte[]))
                            {
                                byte[] data_bytes = (byte[])request.m_data;
                                foreach (byte data in data_bytes)
                                {
                                    return_data.Add(data);
                                }
                            }
                        }
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult WriteMemory(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null)
            {
                if (o.Length == 2)
                {
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    int address = (int)o[0];
                    List<byte> data = (List<byte>)o[1];
                    // The written length is the list count; for example, 4 bytes of data write 4
                    // bytes starting at address.
                    int size = data.Count;
                    object access_data = data.ToArray();
                    // The first argument is false here and true in ReadMemory; access_data is
                    // boxed as object because the library takes it by reference.
                    if (cFalconAccess.AccessMemory(false, address, ref access_data, size))
                    {
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ReadMemory(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null)
            {
                if (o.Length == 3)
                {
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    int address = (int)o[0];
                    List<byte> return_data = (List<byte>)o[1];
                    int size = (int)o[2];
                    // Starts as null; the read result is expected back through the ref argument
                    // and is copied only if it comes back as a byte[].
                    object access_data = null;
                    if (cFalconAccess.AccessMemory(true, address, ref access_data, size))
                    {
                        if(return_data != null)
                        {
                            if (access_data != null && access_data.GetType() == typeof(byte[]))
                            {
                                byte[] data_bytes = (byte[])access_data;
                                foreach (byte data in data_bytes)
                                {
                                    return_data.Add(data);
                                }
                            }
                        }
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult WriteProperty(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null)
            {
                if (o.Length == 5)
                {
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    int object_index = (int)o[0];
                    int property_id = (int)o[1];
                    cKNXDefines.eKnxPropertyDataTypes data_type = (cKNXDefines.eKnxPropertyDataTypes)o[2];
                    int start_index = (int)o[3];
                    List<byte[]> data = (List<byte[]>)o[4];
                    // The element count includes null arrays, but null arrays add no bytes; for
                    // example [{1,2}, null, {3,4}] gives 3 elements but only 4 bytes.
                    int num_elements = data != null ? data.Count : 0;
                    List<byte> data_bytes = new List<byte>();
                    if (data != null)
                    {
                        foreach(byte[] d in data)
                        {
                            if (d != null)
                            {
                                data_bytes.AddRange(d);
                            }
                        }
                    }
                    // The data type goes through ConvertDataType, so a type without a mapping is
                    // sent to the library as PDT_UNKNOWN.
                    if (cFalconAccess.AccessProperty(cFalconAccess.cPropertyRequest.GetWriteRequest(null, null, null, object_index, property_id, ConvertDataType(data_type), start_index, num_elements, false, data_bytes.ToArray())))
                    {
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ReadProperty(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null)
            {
                if (o.Length == 6)
                {
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    int object_index = (int)o[0];
                    int property_id = (int)o[1];
                    cKNXDefines.eKnxPropertyDataTypes data_type = (cKNXDefines.eKnxPropertyDataTypes)o[2];
                    int start_index = (int)o[3];
                    List<byte[]> data = (List<byte[]>)o[4];
                    // num_elements comes from the caller because the read produces the data, so
                    // there is nothing to count beforehand.
                    int num_elements = (int)o[5];
                    cFalconAccess.cPropertyRequest request = cFalconAccess.cPropertyRequest.GetReadRequest(null, null, null, object_index, property_id, ConvertDataType(data_type), start_index, num_elements);
                    if (cFalconAccess.AccessProperty(request))
                    {
                        if (data != null)
                        {
                            // Read data is only used when m_data is an object[]; each byte[]
                            // member is appended to data as one element, and null members or
                            // members of other types are skipped.
                            if (request != null && request.m_data != null && request.m_data.GetType() == typeof(object[]))
                            {
                                foreach(object o1 in ((object[])request.m_data))
                                {
                                    if(o1 != null && o1.GetType() == typeof(byte[]))
                                    {
                                        data.Add((byte[])o1);
                                    }
                                }
                            }
                        }
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ResetDevice(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null)
            {
                // Only an empty array is accepted; the reset is then passed to the library with no
                // arguments, and its boolean result becomes OK or ERROR.
                if (o.Length == 0)
                {
                    frame_id = SetFrameID(id);
                    retries = GetRetries();
                    timeout = GetTimeout();
                    if (cFalconAccess.ResetDevice())
                    {
                        return eAPICallResult.OK;
                    }
                    else
                    {
                        return eAPICallResult.ERROR;
                    }
                }
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }
    }
}
