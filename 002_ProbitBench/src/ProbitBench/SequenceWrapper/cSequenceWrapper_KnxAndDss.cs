/*
 * Gives test sequences blocking access to KNX devices and to DSS stack variables, and copies DALI
 * results between the wrapper's result types. Most KNX methods share one pattern: they return
 * false when cFalconFramework.FalconInterface is null, log the request with CreateKNXMessage, and
 * send it under m_app_id. The interface returns whether it accepted the request plus a
 * cSessionResult, and the method waits on that result and checks for FINISHED_OK. The outcome is
 * reported through MessageEventStepResult unless m_suppress_messages_low_priority is set. DSS
 * variables are converted with cDSSDefines.ConvertToGearDataValue and go through SetGearDataValue
 * and GetGearDataValue.
 */
using System.Collections.Generic;
using System.Linq;
using InterfacesKNX;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.FalconFramework;
using ProbitConstants.KNX.Defines;
using ProbitConstants.Probit;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Probit.DSSDefines;
using static ProbitConstants.Probit.DSSDefines.cDSSDefines;
using SupportLibrary.Safe;
using Probit = ProbitAPI;
using GeneralInterfaces;

namespace ProbitBench.SequenceWrapper
{
    partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, InterfacesEd1.iSequencesControlEd1, InterfacesEd2.iSequencesControlEd2, InterfacesGears.iSequencesControlGears, InterfacesKNX.iSequencesControlKNX, InterfacesDSS.iSequencesControlDSS
    {


        enum eWrapperReceiveStates
        {
            CHECK_FOR_NEW_TASK,
            WAIT_FOR_DRS,
            RECEIVE_ED1_SINGLE_LAST_RESULT,
            RECEIVE_ED1_SINGLE_COMMAND_IN_BETWEEN,
            RECEIVE_ED1_LOOP,
            RECEIVE_ED1_LOOP_BREAK,
            RECEIVE_ED1_TIME_MEASURE,
            RECEIVE_ED2_SINGLE_LAST_RESULT,
            RECEIVE_ED2_TIME_MEASURE,
        }
   
   
        /// <summary>
        /// Accepts only an array of exactly three bytes (main, middle, sub group); any other length
        /// returns false without sending anything, and a null array throws on the Length access.
        /// </summary>
        public bool KnxGroupDataWrite(byte[] group_address, cKNXDefines.eKnxDataType knx_data_type, long knx_data)
        {
            if (group_address.Length == 3)
            {
                return KnxGroupDataWrite(group_address[0], group_address[1], group_address[2], knx_data_type, knx_data);
            }
            return false;
        }

        /// <summary>
        /// Reads a group object and decodes its bytes into result.value by data type. When no
        /// interface exists it returns false before result.Init, so the caller's result is left
        /// untouched.
        /// </summary>
        public bool KnxGroupDataRead(byte main_group, byte middle_group, byte group_address, cKNXDefines.eKnxDataType knx_data_type, ref cKNXResultTestsequences result)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                // Logs the read request; the trailing 0 is the data argument, which a read does
                // not use.
                CreateKNXMessage(true, main_group, middle_group, group_address, knx_data_type, 0);
                // Resets the result before the request so a failed or refused read leaves it in
                // its initial state apart from valid.
                result.Init();
                bool long_request = false;
                // Only VALUE_0 to VALUE_6 set the long-request flag; every BYTE_n type, including
                // BYTE_8 which has no case here, sends a short request.
                switch (knx_data_type)
                {
                    case cKNXDefines.eKnxDataType.VALUE_0:
                    case cKNXDefines.eKnxDataType.VALUE_1:
                    case cKNXDefines.eKnxDataType.VALUE_2:
                    case cKNXDefines.eKnxDataType.VALUE_3:
                    case cKNXDefines.eKnxDataType.VALUE_4:
                    case cKNXDefines.eKnxDataType.VALUE_5:
                    case cKNXDefines.eKnxDataType.VALUE_6: 
                        long_request = true;
                        break;
                    case cKNXDefines.eKnxDataType.BYTE_1:
                        break;
                    case cKNXDefines.eKnxDataType.BYTE_2:
                        break;
                    case cKNXDefines.eKnxDataType.BYTE_3:
                        break;
                    case cKNXDefines.eKnxDataType.BYTE_4:
                        break;
                }

                List<byte> read_data = new List<byte>();
                bool ok = false;
                cSessionResult session_result = null;
                // The address is passed as text, e.g. bytes 1, 2, 3 give "1/2/3". The interface
                // fills read_data while the session runs.
                ok = cFalconFramework.FalconInterface.ReadGroupData(m_app_id,  main_group + "/" + middle_group + "/" + group_address.ToString(),  3,  6,  long_request,  read_data,  ref session_result);
           
                if (ok)
                {
                    // Blocks until the session ends, so read_data is complete before it is
                    // decoded.
                    session_result.WaitOne();
                    // From here ok stands for the session outcome rather than for acceptance of
                    // the request.
                    ok = false;
                    if (session_result.GetResult() == eSessionResult.FINISHED_OK)
                    {
                        switch (knx_data_type)
                        {
                            case cKNXDefines.eKnxDataType.VALUE_0:                           
                            case cKNXDefines.eKnxDataType.VALUE_1:
                            case cKNXDefines.eKnxDataType.VALUE_2:
                            case cKNXDefines.eKnxDataType.VALUE_3:
                            case cKNXDefines.eKnxDataType.VALUE_4:
                            case cKNXDefines.eKnxDataType.VALUE_5:
                            case cKNXDefines.eKnxDataType.VALUE_6:
                                // Value types use only the first received byte.
                                if (read_data.Count > 0)
                                {
                                    result.value = read_data[0];
                                }
                                break;
                            case cKNXDefines.eKnxDataType.BYTE_1:
                                if (read_data.Count > 0)
                                {
                                    result.value = read_data[0];
                                }
                                break;
                            case cKNXDefines.eKnxDataType.BYTE_2:
                                if (read_data.Count > 1)
                                {
                                    // Bytes are big-endian: {0x12, 0x34} gives 0x1234 = 4660.
                                    result.value = read_data[1] | (read_data[0] << 8);
                                }
                                break;
                            case cKNXDefines.eKnxDataType.BYTE_3:
                                if (read_data.Count > 2)
                                {                                    
                                    // Three bytes, most significant first: {0x01, 0x02, 0x03}
                                    // gives 0x010203 = 66051.
                                    result.value = read_data[2] | (read_data[1] << 8) | (read_data[0] << 16);
                                }
                                break;
                            case cKNXDefines.eKnxDataType.BYTE_4:
                                if (read_data.Count > 3)
                                {
                                    // This expression is evaluated in int, so a first byte of 0x80
                                    // or more gives a negative int before it is stored.
                                    result.value = read_data[3] | (read_data[2] << 8) | (read_data[1] << 16) | (read_data[0] << 24);
                                }
                                break;
                            case cKNXDefines.eKnxDataType.BYTE_8:
                                if (read_data.Count > 7)
                                {
                                    // Each byte is cast to long before shifting; in int the shift
                                    // count would be taken modulo 32, so shifts by 32 to 56 would
                                    // not place the bytes correctly.
                                    result.value = ((long)read_data[7]) | ((long)read_data[6] << 8) | ((long)read_data[5] << 16) | ((long)read_data[4] << 24) | ((long)read_data[3] << 32) | ((long)read_data[2] << 40) | ((long)read_data[1] << 48) | ((long)read_data[0] << 56);                               
                                }
                                break;
                        }
                        // Success depends only on the session; if fewer bytes arrive than the type
                        // needs, or the type has no case, value keeps its value from Init.
                        ok = true;
                    }
                    // The step-result message is only sent when the interface accepted the
                    // request.
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(ok);
                    }
                }
                // valid always mirrors the return value on this path.
                result.valid = ok;
                return ok;
            }
            return false;
        }

        /// <summary>
        /// Same three-byte rule as the array overload of KnxGroupDataWrite.
        /// </summary>
        public bool KnxGroupDataRead(byte[] group_address, cKNXDefines.eKnxDataType knx_data_type, ref cKNXResultTestsequences result)
        {
            if (group_address.Length == 3)
            {
                return KnxGroupDataRead(group_address[0], group_address[1], group_address[2], knx_data_type, ref result);
            }
            return false;
        }

        /// <summary>
        /// Opens the connection with -1 as the initial mask version and discards whatever the
        /// interface writes back.
        /// </summary>
        public bool KnxOpenConnection()
        {
            int dummy = -1;
            return KnxOpenConnection(ref dummy);
        }

        /// <summary>
        /// The interface may write the device's mask version into mask_version; without an
        /// interface it returns false and leaves the value unchanged.
        /// </summary>
        public bool KnxOpenConnection(ref int mask_version)
        {
            if (cFalconFramework.FalconInterface == null)
            {
                return false;
            }
            return cFalconFramework.FalconInterface.OpenMemoryAndPropertyConnection(ref mask_version);
        }

        /// <summary>
        /// A missing interface also reads as false, so the caller cannot tell it apart from a
        /// closed connection.
        /// </summary>
        public bool KnxIsConnectionOpened()
        {
            if (cFalconFramework.FalconInterface == null)
            {
                return false;
            }
            return cFalconFramework.FalconInterface.IsMemoryAndPropertyConnectionOpened();
        }

        public bool KnxCloseConnection()
        {
            if (cFalconFramework.FalconInterface == null)
            {
                return false;
            }
            return cFalconFramework.FalconInterface.CloseMemoryAndPropertyConnection();
        }

        /// <summary>
        /// Resets the device through the interface and reports FINISHED_OK as success, using the
        /// same wait pattern as the reads.
        /// </summary>
        public bool KnxResetDevice()
        {
            if (cFalconFramework.FalconInterface != null)
            {
                CreateKNXMessage("Reset device");

                cSessionResult session_result = null;

                bool ok = cFalconFramework.FalconInterface.ResetDevice(m_app_id,  ref session_result);

                if (ok)
                {
                    session_result.WaitOne();
                    ok = false;
                    if (session_result.GetResult() == eSessionResult.FINISHED_OK)
                    {
                        ok = true;
                    }
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(ok);
                    }
                }
                return ok;
            }
            return false;
        }

        /// <summary>
        /// params lets callers pass bytes inline, e.g. KnxMemoryWrite(0x100, 1, 2, 3) writes three
        /// bytes starting at 0x100.
        /// </summary>
        public bool KnxMemoryWrite(int address, params byte[] memory)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                // The bytes are copied into a list because both the log message and WriteMemory
                // take a List<byte>.
                List<byte> memory_part = new List<byte>();
                memory_part.AddRange(memory);
                CreateKNXMessage(false, address, memory_part.Count, memory_part);


                cSessionResult session_result = null;

                bool ok = cFalconFramework.FalconInterface.WriteMemory(m_app_id, address, memory_part, ref session_result);

                if (ok)
                {
                    // The session outcome here only feeds the step-result message.
                    session_result.WaitOne();

                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(session_result.GetResult() == eSessionResult.FINISHED_OK);
                    }
                }

                // The return value is whether the interface accepted the write, not the session
                // outcome.
                return ok;
            }
            return false;
        }

        /// <summary>
        /// Reads size bytes starting at address; on success the bytes are appended to result.data
        /// as a single array.
        /// </summary>
        public bool KnxMemoryRead(int address, int size, ref cKNXResultTestsequences result)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                if (cFalconFramework.FalconInterface != null)
                {
                    // The cast on null selects the CreateKNXMessage overload that takes a
                    // List<byte>.
                    CreateKNXMessage(true, address, size, (List<byte>)null);
                    result.Init();

                    List<byte> read_memory = new List<byte>();

                    cSessionResult session_result = null;

                    bool ok = cFalconFramework.FalconInterface.ReadMemory(m_app_id, address, read_memory, size, ref session_result);

                    if (ok)
                    {
                        session_result.WaitOne();
                        ok = false;
                        if (session_result.GetResult() == eSessionResult.FINISHED_OK)
                        {
                            ok = true;
                        }
                        if (m_suppress_messages_low_priority == false)
                        {
                            MessageEventStepResult(ok);
                        }
                    }
                    // valid is set before the data is appended, so an empty successful read gives
                    // valid true with nothing added to result.data.
                    result.valid = ok;

                    if (ok)
                    {
                        if (read_memory.Count > 0)
                        {
                            result.data.Add(read_memory.ToArray());
                        }
                    }
                    return ok;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes starting at element index 1.
        /// </summary>
        public bool KnxPropertyWrite(int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, List<byte[]> elements)
        {
            return KnxPropertyWrite(object_index, property_id, data_type, 1, elements);
        }

        public bool KnxPropertyWrite(int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int start_index, List<byte[]> elements)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                // Logs the object, property and number of elements being written.
                CreateKNXMessage(false, object_index, property_id, elements.Count, elements);

                cSessionResult session_result = null;

                // data_type and start_index are passed straight to the interface; each entry of
                // elements is one property element.
                bool ok = cFalconFramework.FalconInterface.WriteProperty(m_app_id, object_index, property_id, data_type, start_index, elements, ref session_result);
                if (ok)
                {
                    session_result.WaitOne();
                    ok = false;
                    if (session_result.GetResult() == eSessionResult.FINISHED_OK)
                    {
                        ok = true;
                    }
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(ok);
                    }
                }

                return ok;
            }
            return false;
        }

        /// <summary>
        /// Reads starting at element index 1.
        /// </summary>
        public bool KnxPropertyRead(int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int num_elements, ref cKNXResultTestsequences result)
        {
            return KnxPropertyRead(object_index, property_id, data_type, num_elements, 1, ref result); 
        }

        public bool KnxPropertyRead(int object_index, int property_id, cKNXDefines.eKnxPropertyDataTypes data_type, int num_elements, int start_index, ref cKNXResultTestsequences result)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                // The cast on null selects the CreateKNXMessage overload that takes List<byte[]>.
                CreateKNXMessage(true, object_index, property_id, num_elements, (List<byte[]>)null);
                result.Init();

                cSessionResult session_result = null;
                // The interface writes the property elements directly into result.data, the list
                // present after result.Init.
                bool ok = cFalconFramework.FalconInterface.ReadProperty(m_app_id, object_index, property_id, data_type, start_index, result.data, num_elements, ref session_result);
                
                if (ok)
                {
                    session_result.WaitOne();
                    ok = false;
                    if (session_result.GetResult() == eSessionResult.FINISHED_OK)
                    {
                        ok = true;
                    }
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(ok);
                    }
                }

                // valid reflects the session outcome, or false when the request was refused.
                result.valid = ok;
                return ok;

            }
            return false;
        }


        /// <summary>
        /// Each public overload chooses the DALI device type from the enum family: 102 goes to
        /// PROBIT_ALL_DEVICES, 201 to DALI_GEAR, 202 to RECEIVER and 209 to SWICH_ACTUATOR. The
        /// value is boxed as object, so the byte and ushort overloads keep their types for the
        /// conversion.
        /// </summary>
        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, byte variable_value)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.PROBIT_ALL_DEVICES, (ushort)variable_id, variable_value, null);
        }

        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, ushort variable_value)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.PROBIT_ALL_DEVICES, (ushort)variable_id, variable_value, null);
        }

        /// <summary>
        /// The index is passed as the variable parameters object; the other overloads pass null.
        /// </summary>
        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, ushort variable_value, byte index)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.PROBIT_ALL_DEVICES, (ushort)variable_id, variable_value, index);
        }


        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_201 variable_id, byte variable_value)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.DALI_GEAR, (ushort)variable_id, variable_value, null);
        }

        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_202 variable_id, byte variable_value)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.RECEIVER, (ushort)variable_id, variable_value, null);
        }

        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_202 variable_id, ushort variable_value)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.RECEIVER, (ushort)variable_id, variable_value, null);
        }

        public bool SetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_209 variable_id, byte variable_value)
        {
            return SetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.SWICH_ACTUATOR, (ushort)variable_id, variable_value, null);
        }

        /// <summary>
        /// Returns false without sending anything when the conversion gives no gear data value, for
        /// example for an id the device type does not know.
        /// </summary>
        bool SetDssStackVariable(byte ballast_number, byte dali_device_type, ushort variable_id, object variable_value, object variable_parameters)
        {
            aGearDataValue data_value = cDSSDefines.ConvertToGearDataValue(dali_device_type, variable_id, variable_value, variable_parameters);
            if (data_value != null)
            {
                return SetGearDataValue(data_value, ballast_number); 
            }
            return false;
        }


        public bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_102 variable_id, ref InterfacesDSS.cDSSResultTestsequences result)
        {
            return GetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.PROBIT_ALL_DEVICES, (ushort)variable_id, ref result);
        }

        public bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_201 variable_id, ref InterfacesDSS.cDSSResultTestsequences result)
        {
            return GetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.DALI_GEAR, (ushort)variable_id, ref result);
        }

        public bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_202 variable_id, ref InterfacesDSS.cDSSResultTestsequences result)
        {
            return GetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.RECEIVER, (ushort)variable_id, ref result);
        }

        public bool GetDssStackVariable(byte ballast_number, cDSSDefines.eDssStackVariable_209 variable_id, ref InterfacesDSS.cDSSResultTestsequences result)
        {
            return GetDssStackVariable(ballast_number, DALI_DEVICE_TYPE.SWICH_ACTUATOR, (ushort)variable_id, ref result);
        }

        /// <summary>
        /// Reads the variable through GetGearDataValue and reduces the reply to one number in
        /// result.value.
        /// </summary>
        private bool GetDssStackVariable(byte ballast_number, byte dali_device_type, ushort variable_id, ref InterfacesDSS.cDSSResultTestsequences result)
        {
            bool ok = false;
            InterfacesGears.cGearsResultTestsequences gear_result = new InterfacesGears.cGearsResultTestsequences();
            // A read passes null for the value and the parameters; only the device type and id
            // identify the variable.
            aGearDataValue data_value = cDSSDefines.ConvertToGearDataValue(dali_device_type, variable_id, null, null);

            // Init runs before any early failure, so the result is reset even when the conversion
            // fails.
            result.Init();

            if (data_value != null)
            {
                ok = GetGearDataValue(data_value, ballast_number, ref gear_result);
            }

            if (ok)
            {
                ok = false;
                if (gear_result.valid == true)
                {
                    // Success requires exactly one data entry holding exactly one non-null value;
                    // any other shape leaves ok false.
                    if (gear_result.data.Count == 1)
                    {
                        if (gear_result.data[0].m_values != null)
                        {
                            if (gear_result.data[0].m_values.Count == 1)
                            {
                                aProbitDataType value = gear_result.data[0].m_values[0];
                                if (value != null)
                                {
                                    // Types are matched with GetType, so only the exact types
                                    // count and derived types do not. Any type not listed here
                                    // leaves ok false.
                                    if (value.GetType() == typeof(cBool))
                                    {
                                        ok = true;
                                        // A boolean maps to 1 for true and 0 for false.
                                        if (((cBool)value).m_value == true)
                                        {
                                            result.value = 1;
                                        }
                                        else
                                        {
                                            result.value = 0;
                                        }
                                    }
                                    if (value.GetType() == typeof(cUChar))
                                    {
                                        ok = true;
                                        result.value = ((cUChar)value).m_value;
                                    }
                                    if (value.GetType() == typeof(cUShort))
                                    {
                                        ok = true;
                                        result.value = ((cUShort)value).m_value;
                                    }
                                    if (value.GetType() == typeof(cULong))
                                    {
                                        // The unsigned long is narrowed with cSafe.ConvertTo<int>;
                                        // when that reports failure the result is set to -1 and
                                        // marked invalid.
                                        if (cSafe.ConvertTo<int>(((cULong)value).m_value, ref result.value) == true)
                                        {
                                            ok = true;
                                        }
                                        else
                                        {
                                            ok = false;
                                            result.value = -1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // valid always equals the return value.
            result.valid = ok;
            return ok;
        }


        //result copy

        public void CopyResultToEd1Result(cDALIResult result, ref InterfacesEd1.cDaliResultTestsequences ed1)
        {

            // Copies the four result fields; when either object is null nothing is copied. Plain
            // assignment means that any reference-type field ends up shared by both objects rather
            // than duplicated.
            if ((result != null) && (ed1 != null))
            {
                ed1.command_results = result.command_results;
                ed1.relevant_result = result.relevant_result;
                ed1.relevant_results1 = result.relevant_results1;
                ed1.relevant_results2 = result.relevant_results2;
            }
        }


        public void CopyResultToEd2Result(cDALIResult result, ref InterfacesEd2.cDaliResultTestsequences2 ed2)
        {

            // Same four-field copy into the edition-2 result, skipped when either object is null.
            if ((result != null) && (ed2 != null))
            {
                ed2.command_results = result.command_results;
                ed2.relevant_result = result.relevant_result;
                ed2.relevant_results1 = result.relevant_results1;
                ed2.relevant_results2 = result.relevant_results2;
            }
        }       

        public void CopyEd2toEd1Result(InterfacesEd2.cDaliResultTestsequences2 ed2, ref InterfacesEd1.cDaliResultTestsequences ed1)
        {
            // Edition-2 to edition-1 copy of the same four fields; the ref on ed1 is not needed to
            // change its fields.
            if (ed1 != null && ed2 != null)
            {
                ed1.command_results = ed2.command_results;
                ed1.relevant_result = ed2.relevant_result;
                ed1.relevant_results1 = ed2.relevant_results1;
                ed1.relevant_results2 = ed2.relevant_results2;
            }
        }

        public void CopyEd1toEd2Result(InterfacesEd1.cDaliResultTestsequences ed1, ref InterfacesEd2.cDaliResultTestsequences2 ed2)
        {
            // Edition-1 to edition-2 copy of the same four fields, skipped when either object is
            // null.
            if (ed1 != null && ed2 != null)
            {
                ed2.command_results = ed1.command_results;
                ed2.relevant_result = ed1.relevant_result;
                ed2.relevant_results1 = ed1.relevant_results1;
                ed2.relevant_results2 = ed1.relevant_results2;
            }
        }


        public void CopyEd2toResult(InterfacesEd2.cDaliResultTestsequences2 ed2, ref cDALIResult result)
        { 
            // Copies edition-2 results back into a cDALIResult, sharing the same field values.
            if (result != null && ed2 != null)
            {
                result.command_results = ed2.command_results;
                result.relevant_result = ed2.relevant_result;
                result.relevant_results1 = ed2.relevant_results1;
                result.relevant_results2 = ed2.relevant_results2;
            }          
        }

        public void CopyEd1toResult(InterfacesEd1.cDaliResultTestsequences ed1, ref cDALIResult result)
        {
            // Copies edition-1 results back into a cDALIResult; a null on either side is ignored.
            if (ed1 != null && result != null)
            {
                result.command_results = ed1.command_results;
                result.relevant_result = ed1.relevant_result;
                result.relevant_results1 = ed1.relevant_results1;
                result.relevant_results2 = ed1.relevant_results2;
            }
        }
    }
}
