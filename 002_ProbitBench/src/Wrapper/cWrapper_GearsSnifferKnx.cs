using System;
using System.Collections.Generic;
using System.Linq;

namespace Wrapper
{
    /// <summary>
    /// Class for interface between Sequences.dll and Probit application
    /// </summary>
    public partial class cWrapper : SequencesDLLInterface.SequenceControl.iSequencesControl
    {

        #region [GearsClass]

        /// <summary>
        /// Sets the data value of the selected gears
        /// </summary>
        /// <param name="variable">Gears data value class containing new data</param>
        /// <param name="gear_numbers">Selected gears</param>
        /// <returns>true = success</returns>
        public bool SetGearDataValue(ProbitConstants.Probit.GearsDefines.aGearDataValue variable, params int[] gear_numbers)
        {
            // The single value is wrapped in a list so it takes the same path as the list
            // overload. A null value is passed through to CreateList.
            return this.SetGearDataValue(SupportLibrary.List.cList<ProbitConstants.Probit.GearsDefines.aGearDataValue>.CreateList(variable), gear_numbers);
        }

        /// <summary>
        /// Sets the data value of the selected gears
        /// </summary>
        /// <param name="variables">List of gears data value class containing new data</param>
        /// <param name="gear_numbers">Selected gears</param>
        /// <returns>true = success</returns>
        public bool SetGearDataValue(List<ProbitConstants.Probit.GearsDefines.aGearDataValue> variables, params int[] gear_numbers)
        {
            //check if communication has initialized
            if (m_com_handler != null && variables != null && m_com_handler.m_probit_interface != null && variables.Count > 0)
            {
                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

                //store gear mask
                ProbitConstants.Probit.GearsDefines.cGearsAddressMask gears_address_mask = null;

                //check send to all gears flag
                if (gear_numbers == null)
                {
                    // A null gear list addresses all gears.
                    gears_address_mask = new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(true);
                }
                else if (gear_numbers.Length == 0)
                {
                    // An empty params array, as from a call with no gear numbers, also addresses
                    // all gears.
                    gears_address_mask = new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(true);
                }
                else
                {
                    // Only the listed gears are addressed.
                    gears_address_mask = new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(gear_numbers);
                }

                //create gear data list
                List<ProbitConstants.Probit.GearsDefines.cGearData> gear_data = ProbitConstants.Probit.GearsDefines.cGearData.CreateFromVariables(variables.ToArray());

                //update access message tab
                this.CreateGearsMessage(false, gears_address_mask, variables);
                
                //call Probit API
                bool ret_val = m_com_handler.m_probit_interface.SetGearDataValue(m_app_id, gears_address_mask, gear_data, ref session_result);

                //check if successfully called
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    //check final result
                    ret_val = (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK);

                    //check if automatic events should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }
                    
                    //return result
                    return ret_val;



                }


            }

            //something went wrong
            return false;
        }

        /// <summary>
        /// Gets the data value of the selected gear
        /// </summary>
        /// <param name="variable">Single gears get data</param>
        /// <param name="gear_number">Selected gear</param>
        /// <param name="result">Result</param>
        /// <returns>true = sucess</returns>
        public bool GetGearDataValue(ProbitConstants.Probit.GearsDefines.aGearDataValue variable, byte gear_number , ref SequencesDLLInterface.Sequences.cGearsResultTestsequences result)
        {
            // The single value is wrapped in a list so it takes the same path as the list
            // overload.
            return this.GetGearDataValue(SupportLibrary.List.cList<ProbitConstants.Probit.GearsDefines.aGearDataValue>.CreateList(variable), gear_number, ref result);
        }

        /// <summary>
        /// Gets the data value of the selected gear
        /// </summary>
        /// <param name="variables">List of gears get data</param>
        /// <param name="gear_number">Selected gear</param>
        /// <param name="result">Result</param>
        /// <returns>true = sucess</returns>
        public bool GetGearDataValue(List<ProbitConstants.Probit.GearsDefines.aGearDataValue> variables, byte gear_number, ref SequencesDLLInterface.Sequences.cGearsResultTestsequences result)
        {
            //check if communication has initialized
            if (m_com_handler != null && variables != null && m_com_handler.m_probit_interface != null && variables.Count > 0)
            {
                //initialze result
                result.Init();

                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

                //create gear data type list
                List<ProbitConstants.Probit.GearsDefines.cGearDataType> data_types = new List<ProbitConstants.Probit.GearsDefines.cGearDataType>();

                //loop all get data variables and convert
                foreach (ProbitConstants.Probit.GearsDefines.aGearDataValue var in variables)
                {
                    //check if variable is different from null
                    if (var != null)
                    {
                        //add data type to list
                        data_types.Add(var.m_data_type);
                    }
                }

                //send access message
                this.CreateGearsMessage(true, new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(gear_number), variables);
                

               
                //call falcon
                bool ret_val = m_com_handler.m_probit_interface.GetGearDataValue(m_app_id, gear_number, data_types, ref session_result);

                //check if successfully called
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    // From here on, success has to be proven by the reply contents. Session
                    // completion alone is not enough.
                    ret_val = false;


                    //check final result
                    if (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK)
                    {

                        //get last API result of falcon
                        object[] last_api_result = session_result.GetLastAPIResult();

                        //check if api result is different from null ( result, time element, time stamp)
                        if (last_api_result != null)
                        {
                            //contains an api result with return value??
                            int return_value = (int)last_api_result[0];

                            //get API result time element
                            ProbitConstants.TimeElement.cTimeElement time_element = (ProbitConstants.TimeElement.cTimeElement)last_api_result[1];

                            //get API result time stamp
                            int time_stamp = (int)last_api_result[2];

                            //check if we have a valid return value indicating a successfully finished falcon api function
                            if (return_value >= 0)
                            {
                                //check triggered event tag and return value
                                string api_name = "";
                                // The answer is accepted only when the last API result came from
                                // GetGearDataValue. A result left by some other call leaves
                                // ret_val false.
                                if (time_element.GetData<string>("APIName", ref api_name) == true && api_name.Equals("GetGearDataValue"))
                                {
                                    // The time element tag must also be GET_GEAR_DATA_VALUE before
                                    // the list is read.
                                    ProbitConstants.Tag.Defines.eTriggeredEventTag tag = (ProbitConstants.Tag.Defines.eTriggeredEventTag)time_element.GetTag();
                                    if (tag == ProbitConstants.Tag.Defines.eTriggeredEventTag.GET_GEAR_DATA_VALUE && api_name.Equals("GetGearDataValue"))
                                    {

                                        //get list length
                                        int list_length = 0;
                                        // If the length entry is missing, list_length stays 0 and
                                        // no data elements are read.
                                        time_element.GetData<int>("List length", ref list_length);

                                        //read out list element 0, it contains the gear id which has sent the answer
                                        ProbitConstants.Probit.GearsDefines.cUChar gear_id = null;
                                        // Element 0 holds the id of the answering gear. The data
                                        // elements start at index 1, so a list length of 3 yields
                                        // at most two data entries.
                                        time_element.GetData<ProbitConstants.Probit.GearsDefines.cUChar>("List element[0]", ref gear_id);

                                        //create gear data new
                                        List<ProbitConstants.Probit.GearsDefines.cGearData> gear_data = new List<ProbitConstants.Probit.GearsDefines.cGearData>();

                                        //read out list elements from 1 --- list_length
                                        for (int index = 1; index < list_length; ++index)
                                        {

                                            //create list element
                                            ProbitConstants.Probit.GearsDefines.cGearData data_element = null;

                                            //get list element
                                            time_element.GetData<ProbitConstants.Probit.GearsDefines.cGearData>("List element[" + index + "]", ref data_element);

                                            //check if datza type is different from null
                                            if (data_element != null)
                                            {
                                                //add element to list
                                                gear_data.Add(data_element);
                                            }

                                        }

                                        //check if gear id is different from null and has the same values like in get gear data value function call
                                        if (gear_id != null && gear_id.m_byte == gear_number)
                                        {
                                            //data successfully read -> get result
                                            ret_val = true;
                                            // Result data is set only when the answering gear id
                                            // equals the requested gear_number. Any other gear's
                                            // answer leaves valid false.
                                            result.data = gear_data;
                                        }



                                    }
                                    
                                }

                            }
                          
                        }


                    }

                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {

                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }


                }

                //update result
                result.valid = ret_val;
                // If the API call is rejected, valid is false and no step result event is sent.
                return ret_val;

            }

            //something went wrong
            return false;
        }

        /// <summary>
        /// Resets the selected gear
        /// </summary>
        /// <param name="gear_numbers">Selected gears</param>
        /// <returns>true = sucess</returns>
        public bool ResetGear(params int[] gear_numbers)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_probit_interface != null)
            {
                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

                //store gear mask
                ProbitConstants.Probit.GearsDefines.cGearsAddressMask gears_address_mask = null;

                //check send to all gears flag
                if (gear_numbers == null)
                {
                    // A null gear list resets all gears.
                    gears_address_mask = new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(true);
                }
                else if (gear_numbers.Length == 0)
                {
                    // A call with no gear numbers resets all gears.
                    gears_address_mask = new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(true);
                }
                else
                {
                    // Only the listed gears are reset.
                    gears_address_mask = new ProbitConstants.Probit.GearsDefines.cGearsAddressMask(gear_numbers);
                }

                //update access message tab
                this.CreateGearsMessage("Reset", gears_address_mask);

                //call Probit API
                bool ret_val = m_com_handler.m_probit_interface.ResetGear(m_app_id, gears_address_mask, ref session_result);

                //check if successfully called
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    //check final result
                    ret_val = (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK);


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }

                    //return result
                    return ret_val;



                }


            }

            //something went wrong
            return false;
        }

        /// <summary>
        /// Locks/unlocks all variables of all gears
        /// </summary>
        /// <param name="_lock">true = lock gears simulation, false = unlock gears simulation</param>
        /// <returns>true = sucess</returns>
        public bool LockGearsSimulation(bool _lock)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_probit_interface != null)
            {
                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

                //update access message tab
                if (_lock == true)
                {
                    // The flag passed with the text is the same for lock and unlock. Only the
                    // message text differs.
                    this.CreateGearsMessage("Lock gears simulation", true);
                }
                else
                {
                    // The unlock path uses the same message call with its own text.
                    this.CreateGearsMessage("Unlock gears simulation", true);
                }

                //call Probit API
                bool ret_val = m_com_handler.m_probit_interface.LockGearsSimulation(m_app_id, _lock, ref session_result);

                //check if successfully called
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    //check final result
                    ret_val = (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK);


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }

                    //return result
                    return ret_val;



                }


            }

            //something went wrong
            return false;
        }

        #endregion


        #region [DaliSniffer]


        /// <summary>
        /// Starts the DALI DA2-M465 sniffer monitor. Incoming forward messages from gears will be captured in an internal monitor.
        /// </summary>
        /// <returns>true = initialized</returns>
        public bool DALISnifferStartMonitor()
        {
            //check if function available
            if (m_drs != null)
            {
                //call monitor
                m_drs.StartSnifferMonitor();

                // true only means the sniffer object exists. It does not confirm that capture
                // started.
                return true;

            }


            // Without a sniffer object, nothing is started.
            return false;
        }

        /// <summary>
        /// Stop the DALI DA2-M465 sniffer monitor and returns the forward dali messages.
        /// </summary>
        /// <param name="protocol">Dali messages</param>
        /// <returns>true = initialized</returns>
        public bool DALISnifferStopMonitor(ref List<SequencesDLLInterface.Sequences.cDALISnifferMonitorData> protocol)
        {
            //check if function available
            if (m_drs != null)
            {
                //create list
                List<SequencesDLLInterface.Sequences.cDALISnifferMonitorData> list = m_drs.GetAllGroupMonitorElements(true);

                //check if list is different from null
                if (list != null)
                {
                    //clear real list
                    if (protocol == null)
                    {
                        // A null protocol is replaced with a new list. An existing list is
                        // appended to, not cleared, so repeated calls add up entries.
                        protocol = new List<SequencesDLLInterface.Sequences.cDALISnifferMonitorData>();
                    }

                    //copy elemnts to new list
                    foreach (SequencesDLLInterface.Sequences.cDALISnifferMonitorData data in list)
                    {
                        // Copies are added, so later changes in the monitor do not reach the
                        // caller's list.
                        protocol.Add(data.GetCopy());
                    }

                }


                // true is returned even when the monitor delivered no list.
                return true;
            }


            return false;
        }

        /// <summary>
        /// Flush the DALI DA2-M465 sniffer monitor and returns the current forward dali messages.
        /// </summary>
        /// <param name="protocol">Dali messages</param>
        /// <returns>true = initialized</returns>
        public bool DALISnifferFlushMonitor(ref List<SequencesDLLInterface.Sequences.cDALISnifferMonitorData> protocol)
        {
            //check if function available
            if (m_drs != null)
            {
                //create list
                List<SequencesDLLInterface.Sequences.cDALISnifferMonitorData> list = m_drs.GetAllGroupMonitorElements(false);

                //check if list is different from null
                if (list != null)
                {
                    //clear real list
                    if (protocol == null)
                    {
                        // An existing caller list is appended to, not cleared.
                        protocol = new List<SequencesDLLInterface.Sequences.cDALISnifferMonitorData>();
                    }

                    //copy elemnts to new list
                    foreach (SequencesDLLInterface.Sequences.cDALISnifferMonitorData data in list)
                    {
                        // Copies are added, so the caller's list is separate from the monitor's
                        // elements.
                        protocol.Add(data.GetCopy());
                    }

                }


                // true is returned even when no list came back.
                return true;
            }


            return false;
        }

        #endregion


        #region [KNXClass]

        /// <summary>
        /// Opens the knx connectionless connection
        /// </summary>
        /// <returns>true = successfully opened, false = nothing d one or something went wrong</returns>
        public bool KnxOpenConnectionLessConnection()
        {
            // This is false when there is no com handler, without touching the connection.
            return (m_com_handler != null && m_com_handler.m_falcon_interface.OpenGroupConnection() == true);
        }


        /// <summary>
        /// Closes the knx connectionless connection
        /// </summary>
        /// <returns>true = successfully closed, false = nothing d one or something went wrong</returns>
        public bool KnxCloseConnectionLessConnection()
        {
            return (m_com_handler != null && m_com_handler.m_falcon_interface.CloseGroupConnection() == true);
        }

        /// <summary>
        /// Returns if knx connectionles connection is open or not
        /// </summary>
        /// <returns>true = connection opened, false something went wrong</returns>
        public bool KnxIsConnectionLessConnectionOpened()
        {
            return (m_com_handler != null && m_com_handler.m_falcon_interface.IsGroupConnectionOpened() == true);
        }

        /// <summary>
        /// Starts the group monitor
        /// </summary>
        /// <returns>true = initialized</returns>
        public bool KnxStartGroupMonitor()
        {
            //check if function available
            if (m_com_handler != null)
            {
                //call monitor
                m_com_handler.m_falcon_interface.StartGroupMonitor();

                return true;

            }


            return false;
        }

        /// <summary>
        /// Stop the group monitor and returns the protocol 
        /// </summary>
        /// <param name="protocol">Knx messages</param>
        /// <returns>true = initialized</returns>
        public bool KnxStopGroupMonitor(ref List<SequencesDLLInterface.Sequences.cKNXGroupMonitorData> protocol)
        {
            //check if function available
            if (m_com_handler != null)
            {
                //create list
                List<FalconAccess.cFalconAccess.cGroupMonitorData> list = null;

                // The flag is true here and false in the flush method. That flag is the only
                // difference between the two.
                m_com_handler.m_falcon_interface.GetGroupMonitorProtocol(ref list, true);

                //check if list is different from null
                if (list != null)
                {
                    //clear real list
                    if (protocol == null)
                    {
                        // An existing caller list is appended to, not cleared.
                        protocol = new List<SequencesDLLInterface.Sequences.cKNXGroupMonitorData>();
                    }

                    //copy elemnts to new list
                    foreach (FalconAccess.cFalconAccess.cGroupMonitorData data in list)
                    {
                        // The enum fields are cast to int so the entry can be built as the
                        // sequence-side data type.
                        SequencesDLLInterface.Sequences.cKNXGroupMonitorData new_data = new SequencesDLLInterface.Sequences.cKNXGroupMonitorData((int)data.m_callback_type, data.m_group_address, data.m_error, data.m_priority, data.m_routing_count, data.m_data, (int)data.m_msg_type, data.m_msg);
                        protocol.Add(new_data);
                    }

                }


                return true;
            }


            return false;
        }

        /// <summary>
        /// Flush the group monitor and returns the protocol 
        /// </summary>
        /// <param name="protocol">Knx messages</param>
        /// <returns>true = initialized</returns>
        public bool KnxFlushGroupMonitor(ref List<SequencesDLLInterface.Sequences.cKNXGroupMonitorData> protocol)
        {
            //check if function available
            if (m_com_handler != null)
            {
                //create list
                List<FalconAccess.cFalconAccess.cGroupMonitorData> list = null;

                // The flag is false here, unlike the stop method.
                m_com_handler.m_falcon_interface.GetGroupMonitorProtocol(ref list,false);

                //check if list is different from null
                if (list != null)
                {
                    //clear real list
                    if (protocol == null)
                    {
                        // An existing caller list is appended to, not cleared.
                        protocol = new List<SequencesDLLInterface.Sequences.cKNXGroupMonitorData>();
                    }

                    //copy elemnts to new list
                    foreach (FalconAccess.cFalconAccess.cGroupMonitorData data in list)
                    {
                        // The entry is built the same way as in the stop method.
                        SequencesDLLInterface.Sequences.cKNXGroupMonitorData new_data = new SequencesDLLInterface.Sequences.cKNXGroupMonitorData((int)data.m_callback_type, data.m_group_address, data.m_error, data.m_priority, data.m_routing_count, data.m_data, (int)data.m_msg_type, data.m_msg);
                        protocol.Add(new_data);
                    }

                }


                return true;
            }


            return false;
        }

        /// <summary>
        /// Write KNX group object
        /// </summary>
        /// <param name="main_group">KNX main group selector</param>
        /// <param name="middle_group">KNX middle group selector</param>
        /// <param name="group_address">KNX group address</param>
        /// <param name="knx_data_type">KNX data type to write</param>
        /// <param name="knx_data">KNX data value to write</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxGroupDataWrite(byte main_group, byte middle_group, byte group_address, ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType knx_data_type, long knx_data)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {
                //create knx message
                this.CreateKNXMessage(false, main_group, middle_group, group_address, knx_data_type, knx_data);
              
                //store read flag
                bool do_read = false;

                //create list
                List <byte> data = new List <byte>();

                //store session result class                
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;


                //check read flag
                switch (knx_data_type)
                {
                    // A type not listed here sends an empty data list with do_read false.
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_REQUEST:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_UPDATE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_RESPONSE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_REQUEST:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_UDPATE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_RESPONSE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TOGGLE:
                        // Only the low byte of knx_data is sent for the 1 bit types, and do_read
                        // is set for this group only. The same set of types sets do_read in
                        // KnxGroupDataRead.
                        data.Add((byte)(knx_data & 0xFF));
                        do_read = true;
                        break;

                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_2:
                        // The low byte is sent for the 2 bit type, and do_read stays false.
                        data.Add((byte)(knx_data & 0xFF));

                        break;

                    //byte 0 is ignored automatically if present for 1,2,4 bit transfer
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_8_INT8:
                        // Two bytes are sent, high byte first, so a value of 300 goes out as 0x01,
                        // 0x2C. Bits above 16 in knx_data are dropped.
                        data.Add((byte)((knx_data >> 8) & 0xFF));
                        data.Add((byte)(knx_data & 0xFF));

                        break;
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_16:
                        // Three bytes are sent, high byte first. Bits above 24 are dropped.
                        data.Add((byte)((knx_data >> 16) & 0xFF));
                        data.Add((byte)((knx_data >> 8) & 0xFF));
                        data.Add((byte)(knx_data & 0xFF));

                        break;
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_32_TIME:
                        // Four bytes are sent, high byte first. Bits above 32 of the long are
                        // dropped.
                        data.Add((byte)((knx_data >> 24) & 0xFF));
                        data.Add((byte)((knx_data >> 16) & 0xFF));
                        data.Add((byte)((knx_data >> 8) & 0xFF));
                        data.Add((byte)(knx_data & 0xFF));

                        break;

                }


                //call falcon (3 = three level group address, 6 = priority)
                bool ret_val = m_com_handler.m_falcon_interface.WriteGroupData(m_app_id, main_group + "/" + middle_group + "/" + group_address, 3, 6, do_read , data, ref session_result);

                //check if called easily
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK);
                    }


                }



                // This returns whether the write was accepted. The session outcome reaches the
                // caller only through the step result event, and that event is not sent when auto
                // messages are suppressed.
                return ret_val;
            }


            return false;
        }


         /// <summary>
        /// Write KNX group object
        /// </summary>
        /// <param name="group_address">KNX group address (main group, middle group, group address)</param>
        /// <param name="knx_data_type">KNX data type to write</param>
        /// <param name="knx_data">KNX data value to write</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxGroupDataWrite(byte[] group_address, ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType knx_data_type, long knx_data)
        {
            //check if we have an valid group address field
            if (group_address.Length == 3)
            {
                // Only a three-part address is accepted. Any other length returns false without
                // writing.
                return this.KnxGroupDataWrite(group_address[0], group_address[1], group_address[2], knx_data_type, knx_data);
            }

            // No message is created and no step event is sent for a wrong address length.
            return false;
        }

        /// <summary>
        /// Read KNX group object
        /// </summary>
        /// <param name="main_group">KNX main group selector</param>
        /// <param name="middle_group">KNX middle group selector</param>
        /// <param name="group_address">KNX group address</param>
        /// <param name="knx_data_type">KNX data type to write</param>
        /// <param name="result">KNX data read result</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxGroupDataRead(byte main_group, byte middle_group, byte group_address, ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType knx_data_type, ref SequencesDLLInterface.Sequences.cKNXResultTestsequences result)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {
                //create knx message
                this.CreateKNXMessage(true, main_group, middle_group, group_address, knx_data_type, 0);

                //init result
                result.Init();

                //store read flag
                bool do_read = false;

                //check read flag
                switch (knx_data_type)
                {
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_REQUEST:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_UPDATE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_RESPONSE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_REQUEST:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_UDPATE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_RESPONSE:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TOGGLE:
                        // The read flag is set for the same 1 bit types that set it in
                        // KnxGroupDataWrite.
                        do_read = true;
                        break;

                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_2:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_8_INT8:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_16:
                    case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_32_TIME:
                        break;

                }

                //create list
                List<byte> data = new List<byte>();

                //store session result class                
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

                //store ret_val (3 = three level group address, 6 = priority)
                bool ret_val = m_com_handler.m_falcon_interface.ReadGroupData(m_app_id, main_group + "/" + middle_group + "/" + group_address, 3, 6, do_read, data, ref session_result);

                //check if called easily
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    // Success now depends on the session finishing OK, not only on the call being
                    // accepted.
                    ret_val = false;


                    //check if operation succeeded
                    if (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK)
                    {
                        //read result out of list
                        switch (knx_data_type)
                        {
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_REQUEST:
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_UPDATE:
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TRUE_RESPONSE:
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_REQUEST:
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_UDPATE:
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_FALSE_RESPONSE:
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_1_TOGGLE:
                                // A short reply leaves result.value at its Init value, but the
                                // call still reports success once the session finished OK.
                                if (data.Count > 0)
                                {
                                    result.value = data[0];
                                }
                                break;

                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_2:
                                if (data.Count > 0)
                                {
                                    result.value = data[0];
                                }
                                break;
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_8_INT8:
                                if (data.Count > 1)
                                {
                                    // The two bytes come back high byte first. For example, data
                                    // [0x01, 0x2C] gives 0x012C = 300. This matches the order
                                    // KnxGroupDataWrite sends for BIT_8_INT8.
                                    result.value = data[1] + (data[0] << 8);
                                }
                                break;
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_16:
                                if (data.Count > 2)
                                {
                                    // Three bytes are combined, high byte first. For example,
                                    // [0x01, 0x02, 0x03] gives 0x010203 = 66051.
                                    result.value = data[2] + (data[1] << 8) + (data[0] << 16);
                                }
                                break;
                            case ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType.BIT_32_TIME:
                                if (data.Count > 3)
                                {
                                    // Four bytes are combined, high byte first. For example,
                                    // [0x00, 0x00, 0x01, 0x00] gives 256. If data[0] is 0x80 or
                                    // higher, the int shift makes the value negative.
                                    result.value = data[3] + (data[2] << 8) + (data[1] << 16) + (data[0] << 24);
                                }
                                break;

                        }

                        //state return ok
                        ret_val = true;

                    }


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }


                }


                // valid is also false when ReadGroupData rejected the call, and in that case no
                // step result event is sent.
                result.valid = ret_val;
                return ret_val;
            }


            return false;
        }


        /// <summary>
        /// Read KNX group object
        /// </summary>
        /// <param name="group_address">KNX group address (main group, middle group, group address)</param>
        /// <param name="knx_data_type">KNX data type to write</param>
        /// <param name="result">KNX data read result</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxGroupDataRead(byte[] group_address, ProbitConstants.KNX.Defines.cKNXDefines.eKnxDataType knx_data_type, ref SequencesDLLInterface.Sequences.cKNXResultTestsequences result)
        {
            //check if we have an valid group address field
            if (group_address.Length == 3)
            {
                // Only a three-part address is accepted. Any other length returns false and leaves
                // result untouched.
                return this.KnxGroupDataRead(group_address[0], group_address[1], group_address[2], knx_data_type, ref result);
            }

            return false;
        }


        /// <summary>
        /// KNX open connection
        /// </summary>
        /// <returns>true = sucess, false = something went wrong </returns>
        public bool KnxOpenConnection()
        {
            // The mask version is started at -1 and then discarded. Use the ref overload to get
            // the value back.
            int mask_version = -1;
            return KnxOpenConnection(ref mask_version);
        }


        /// <summary>
        /// KNX open connection
        /// </summary>
        /// <returns>true = sucess, false = something went wrong </returns>
        public bool KnxOpenConnection(ref int mask_version)
        {
            // The mask version is returned through the ref parameter from
            // OpenMemoryAndPropertyConnection.
            return (m_com_handler != null && m_com_handler.m_falcon_interface.OpenMemoryAndPropertyConnection(ref mask_version) == true);
        }


        /// <summary>
        /// KNX is connection opened
        /// </summary>
        /// <returns>true = sucess, false = something went wrong </returns>
        public bool KnxIsConnectionOpened()
        {
            return (m_com_handler != null && m_com_handler.m_falcon_interface.IsMemoryAndPropertyConnectionOpened() == true);
        }


        /// <summary>
        /// KNX close connection
        /// </summary>
        /// <returns>true = sucess, false = something went wrong </returns>
        public bool KnxCloseConnection()
        {
            return (m_com_handler != null && m_com_handler.m_falcon_interface.CloseMemoryAndPropertyConnection() == true);
        }

        /// <summary>
        /// Resets the attached knx device
        /// </summary>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxResetDevice()
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {
                //create knx message
                this.CreateKNXMessage("Reset device", true);

                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;


                //call falcon
                bool ret_val = m_com_handler.m_falcon_interface.ResetDevice(m_app_id, ref session_result);

                //check if called easily
                if(ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    // Success now depends on the session outcome, not on the call being accepted.
                    ret_val = false;

                    //check if operation succeeded
                    if (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK)
                    {
                        //state return ok
                        ret_val = true;

                    }


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }


                }


                return ret_val;
             }


            return false;
        }


        /// <summary>
        /// KNX Write memory
        /// </summary>
        /// <param name="address">Address to write to</param>
        /// <param name="memory">byte array with bytes to write</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxMemoryWrite(int address, params byte[] memory)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {
                //create list
                List<byte> data = new List<byte>();

                //convert array into list
                data.AddRange(memory);

                //create knx message
                this.CreateKNXMessage(false, address, data.Count, data);

                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;


                //call falcon
                bool ret_val = m_com_handler.m_falcon_interface.WriteMemory(m_app_id, address, data, ref session_result);

                //check if called easily
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK);
                    }


                }



                // This returns whether the write was accepted. The session outcome is reported
                // only through the step result event.
                return ret_val;
            }


            return false;
        }



        /// <summary>
        /// KNX Read memory
        /// </summary>
        /// <param name="address">Start address of read</param>
        /// <param name="size">Number of bytes to read</param>
        /// <param name="result">Result data, byte array</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxMemoryRead(int address, int size, ref SequencesDLLInterface.Sequences.cKNXResultTestsequences result)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {

                //create knx message
                this.CreateKNXMessage(true, address, size, (List<byte>)null);

                //init data
                result.Init();

                //create list to store result
                List<byte> data = new List<byte>();

                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

                //call falcon
                bool ret_val = m_com_handler.m_falcon_interface.ReadMemory(m_app_id, address, data, size, ref session_result);

                //check if called easily
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();

                    // Success now depends on the session outcome, not on the call being accepted.
                    ret_val = false;

                    //check if operation succeeded
                    if (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK)
                    {
                        ret_val = true;
                    }

                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }


                }


                // Result data is filled only after a successful session.
                result.valid = ret_val;

                //add valid data to result
                if (ret_val == true)
                {
                    if (data.Count > 0)
                    {
                        // The whole block read is stored as one array entry in result.data. An
                        // empty reply adds nothing, but valid stays true.
                        result.data.Add(data.ToArray());
                    }
                }

                return ret_val;
            }


            return false;
        }



        /// <summary>
        /// KNX Write property
        /// </summary>
        /// <param name="object_index">KNX object index</param>
        /// <param name="property_id">KNX object property id</param>
        /// <param name="data_type">KNX object property data type</param>
        /// <param name="elements">List with elements to write</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxPropertyWrite(int object_index, int property_id, ProbitConstants.KNX.Defines.cKNXDefines.eKnxPropertyDataTypes data_type, List<byte[]> elements)
        {
            // The element list index starts at 1 by default.
            return this.KnxPropertyWrite(object_index, property_id, data_type, 1, elements);
        }


        /// <summary>
        /// KNX Write property
        /// </summary>
        /// <param name="object_index">KNX object index</param>
        /// <param name="property_id">KNX object property id</param>
        /// <param name="data_type">KNX object property data type</param>
        /// <param name="start_index">Start write list index</param>
        /// <param name="elements">List with elements to write</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxPropertyWrite(int object_index, int property_id, ProbitConstants.KNX.Defines.cKNXDefines.eKnxPropertyDataTypes data_type, int start_index, List<byte[]> elements)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {
                //create knx message
                this.CreateKNXMessage(false, object_index, property_id, elements.Count, elements);

                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;


                //call falcon
                bool ret_val = m_com_handler.m_falcon_interface.WriteProperty(m_app_id, object_index, property_id, data_type, start_index, elements, ref session_result);

                //check if called easily
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();


                    // Success now depends on the session outcome, not on the call being accepted.
                    ret_val = false;


                    //check if operation succeeded
                    if (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK)
                    {
                        ret_val = true;
                    }


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }


                }



                return ret_val;
            }


            return false;
        }

        /// <summary>
        /// KNX Read property
        /// </summary>
        /// <param name="object_index">KNX object index</param>
        /// <param name="property_id">KNX object property id</param>
        /// <param name="data_type">KNX object property data type</param>
        /// <param name="num_elements">Number of elements to read</param>
        /// <param name="result">Result data contains of byte list</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxPropertyRead(int object_index, int property_id, ProbitConstants.KNX.Defines.cKNXDefines.eKnxPropertyDataTypes data_type, int num_elements, ref SequencesDLLInterface.Sequences.cKNXResultTestsequences result)
        {
            // The read starts at element list index 1 by default.
            return this.KnxPropertyRead(object_index, property_id, data_type, num_elements, 1, ref result);
        }

        /// <summary>
        /// KNX Read property
        /// </summary>
        /// <param name="object_index">KNX object index</param>
        /// <param name="property_id">KNX object property id</param>
        /// <param name="data_type">KNX object property data type</param>
        /// <param name="num_elements">Number of elements to read</param>
        /// <param name="start_index">Start write list index</param>
        /// <param name="result">Result data contains of byte list</param>
        /// <returns>true = sucess, false = something went wrong</returns>
        public bool KnxPropertyRead(int object_index, int property_id, ProbitConstants.KNX.Defines.cKNXDefines.eKnxPropertyDataTypes data_type, int num_elements, int start_index, ref SequencesDLLInterface.Sequences.cKNXResultTestsequences result)
        {
            //check if communication has initialized
            if (m_com_handler != null && m_com_handler.m_falcon_interface != null)
            {

                //create knx message
                this.CreateKNXMessage(true, object_index, property_id, num_elements, (List<byte[]>)null);

                //init data
                result.Init();

                //store session result class
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;


                //call falcon
                bool ret_val = m_com_handler.m_falcon_interface.ReadProperty(m_app_id, object_index, property_id, data_type, start_index, result.data, num_elements, ref session_result);

                //check if called easily
                if (ret_val == true)
                {
                    //wait for event
                    session_result.WaitOne();


                    // Success now depends on the session outcome. ReadProperty fills result.data
                    // directly, so Init must run before the call.
                    ret_val = false;


                    //check if operation succeeded
                    if (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK)
                    {
                        ret_val = true;
                    }


                    //check if automatic messages should be send
                    if (!m_suppress_auto_messages)
                    {
                        //send event for step result
                        this.MessageEventStepResult(ret_val);
                    }


                }


                // valid is false when the call was rejected or the session did not finish OK.
                result.valid = ret_val;
                return ret_val;
            }


            return false;
        }


        #endregion


        #region [DSSClass]


        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <returns>true = sucess</returns>
        public bool SetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_102 variable_id, byte variable_value)
        {
            // Device type 0xff selects the 102 variable set. The byte value is passed as an object
            // to the converter.
            return this.SetDssStackVariable(ballast_number, 0xff, (ushort)variable_id, variable_value, null);
        }


        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <returns>true = sucess</returns>
        public bool SetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_102 variable_id, ushort variable_value)
        {
            // The same 0xff selector is used, with a ushort value.
            return this.SetDssStackVariable(ballast_number, 0xff, (ushort)variable_id, variable_value, null);
        }

        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <param name="index">Parameters for this varible</param>
        /// <returns>true = sucess</returns>
        public bool SetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_102 variable_id, ushort variable_value, byte index)
        {
            // The index byte is passed as the variable parameters object.
            return this.SetDssStackVariable(ballast_number, 0xff, (ushort)variable_id, variable_value, index);
        }



        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <returns>true = sucess</returns>
        public bool SetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_201 variable_id, byte variable_value)
        {
            // Device type 0 selects the 201 variable set.
            return this.SetDssStackVariable(ballast_number, 0, (ushort)variable_id, variable_value, null);
        }



        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <returns>true = sucess</returns>
        public bool SetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_202 variable_id, byte variable_value)
        {
            // Device type 1 selects the 202 variable set.
            return this.SetDssStackVariable(ballast_number, 1, (ushort)variable_id, variable_value, null);
        }




        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <returns>true = sucess</returns>
        public bool SetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_202 variable_id, ushort variable_value)
        {
            // Device type 1 is used with a ushort value.
            return this.SetDssStackVariable(ballast_number, 1, (ushort)variable_id, variable_value, null);
        }






        /// <summary>
        /// Sets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="dali_device_type">Dali device type for manipulation -> 0xff 102 device, 0x0 201 device, 0x1 202 device</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="variable_value">Variable value to set</param>
        /// <param name="variable_parameters">Optional variable parameter list</param>
        /// <returns>true = sucess</returns>
        private bool SetDssStackVariable(byte ballast_number, byte dali_device_type, ushort variable_id, object variable_value, object variable_parameters)
        {
            //convert input to falcon format
            ProbitConstants.Probit.GearsDefines.aGearDataValue converted_data = ProbitConstants.Probit.DSSDefines.cDSSDefines.ConvertToGearDataValue(dali_device_type, variable_id, variable_value, variable_parameters);
            
            //check if convert was ok
            if(converted_data != null){

                //call gear set data function
                return this.SetGearDataValue(converted_data, ballast_number);
            }

            
            // When conversion fails, false is returned without any gear message or step result
            // event.
            return false;
        }




        /// <summary>
        /// Gets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="result">Read out result</param>
        /// <returns>true = sucess</returns>
        public bool GetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_102 variable_id, ref SequencesDLLInterface.Sequences.cDSSResultTestsequences result)
        {
            // The 0xff selector matches the 102 set used in the setters.
            return this.GetDssStackVariable(ballast_number, 0xff, (ushort)variable_id, ref result);
        }



        /// <summary>
        /// Gets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="result">Read out result</param>
        /// <returns>true = sucess</returns>
        public bool GetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_201 variable_id, ref SequencesDLLInterface.Sequences.cDSSResultTestsequences result)
        {
            // Selector 0 matches the 201 set used in the setters.
            return this.GetDssStackVariable(ballast_number, 0x0, (ushort)variable_id, ref result);
        }



        /// <summary>
        /// Gets a Dss stack variable
        /// </summary>
        /// <param name="ballast_number">Selected gear</param>
        /// <param name="variable_id">Variable id to manipulate</param>
        /// <param name="result">Read out result</param>
        /// <returns>true = sucess</returns>
        public bool GetDssStackVariable(byte ballast_number, ProbitConstants.Probit.DSSDefines.cDSSDefines.eDssStackVariable_202 variable_id, ref SequencesDLLInterface.Sequences.cDSSResultTestsequences result)
        {
            // Selector 1 matches the 202 set used in the setters.
            return this.GetDssStackVariable(ballast_number, 0x1, (ushort)variable_id, ref result);
        }
        #endregion


	}

}
