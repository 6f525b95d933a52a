using System.Collections.Generic;
using System.Threading;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitConstants.Probit.Defines;
using static ProbitConstants.Probit.Defines.cInformationDataEnums;
using static ProbitConstants.Probit.Defines.cDeviceDataEnums;
using ProbitAPI;
using ProbitAPI.Global;
using static ProbitAPI.Global.Defines;
using SupportLibrary.AsyncCall;
using SupportLibrary.Delegates;


namespace ProbitBench.ProbitFramework
{
    // PROBIT CALLS
    internal static partial class cProbitFramework
    {
#region PRIVATE VARIABLES
        private static AutoResetEvent   m_wait_for_trigger_event                = null;

        public static cProbitInterface          PBInterface
        {
            get
            {
                //returns the probit interface
                return m_probit_interface;
            }
        }
#endregion


#region PRIVATE INITIALIZATION METHODS

        // INIT METHODS
        internal static bool Init(bool full, Defines.dProbitReceive update_receive_callback,
                                 Defines.dProbitReceive answer_receive_callback,
                                 Defines.dProbitReceive special_receive_callback)
        {
            // Combined with each step by &=, so one failed step makes the whole result false while
            // the remaining steps still run.
            bool success = true;
            
            // uninit first
            Uninit(full);
            
            // init rtu
            if (m_probit_api == null)
                m_probit_api = new cProbitAPI();
            
            if (m_probit_api != null)
            {
                //init
                success &= m_probit_api.Init();
                
                //define callbacks
                success &= m_probit_api.AddUpdateReceiveEvent(update_receive_callback);
                success &= m_probit_api.AddAnswerReceiveEvent(answer_receive_callback);
                success &= m_probit_api.AddSpecialReceiveEvent(special_receive_callback);
                
                //modify the answer timeout to react faster more often on a missing anser
                m_probit_api.SetRetries(0);
            }
            
            
            
            // A non-full init only sets up the API; the communication handler, interface, GUI
            // decoupling and application registration are done only for a full init.
            if (full)
            {
                // get probitbench com handler reference
                m_com_handler = cGlobalApplication.m_com_handler;
                
                //create new probit interface object
                if (m_com_handler != null && m_probit_interface == null)
                    m_probit_interface = new cProbitInterface(m_com_handler, m_probit_api);
                
                // get probitbench GUI handler reference
                m_main_gui = cGlobalApplication.m_main_gui;
                
                // create special callback decoupling to handle special callbacks in base GUI thread
                m_special_callback = new cDecoupledCallback(ProbitSpecialCallback, m_main_gui);
                // Started before the application is registered, so special callbacks arriving
                // right after registration already have a running decoupler.
                m_special_callback.Start();
                
                // register seq
                try
                {
                    // Special callbacks go through the decoupler so they are handled on the main
                    // GUI thread; the other two callbacks are called directly.
                    success &= m_com_handler.AddApplication(m_app_id,
                                                            new cApplicationInfo.sAppCallback[3]
                                                            {
                                                                new cApplicationInfo.sAppCallback(  // callbackdef. for function calls
                                                                        cApplicationInfo.eCallbackType.PROBIT_FUNCTION_CALL,
                                                                        eCallbackMode.ALL,
                                                                        ProbitFunctionCallEventCallback),
                                                                new cApplicationInfo.sAppCallback(  // callbackdef. for value changes
                                                                        cApplicationInfo.eCallbackType.PROBIT_VALUE_CHANGE,
                                                                        eCallbackMode.ALL,
                                                                        ProbitValueChangeEventCallback),
                                                                new cApplicationInfo.sAppCallback(  // callbackdef. for special changes
                                                                        cApplicationInfo.eCallbackType.PROBIT_SPECIAL,
                                                                        eCallbackMode.ALL,
                                                                        m_special_callback.Callback)});
                    m_triggeredstream = m_com_handler.m_timestream_handler.GetStream((int)eTimeStreamIndexList.PROBIT_QUICKSTATUS_STREAM);
                }
                // app id already registered
                catch
                {
                }
            }
            
            return success;
        }

        internal static bool Uninit(bool full)
        {
            // Only a full uninit stops the decoupler, disconnects and unregisters the application;
            // both kinds release the API.
            if (full)
            {
                // uninit special decoupling
                if (m_special_callback != null)
                    m_special_callback.StopAndClearDecoupling();
                
                // uninit communication handler if existing
                Probit_DisconnectFromDevice();
                
                if (m_com_handler != null)
                {
                    // Runs after the disconnect because power-down still sends commands under this
                    // app id.
                    m_com_handler.RemoveApplication(m_app_id);
                    m_com_handler = null;
                }
            }
            
            // uninit probit framework
            return m_probit_api == null || m_probit_api.Uninit();
        }
#endregion


#region PUBLIC CONNECT METHODS
        

        // PROBIT CONNECTION METHODS
        public static void Probit_GetList(List<cProbitConnectionInfo> probit_list,
                                          eHardwareDeviceType? only_hardware_device_type = null,
                                          bool include_non_connectable = true)
        {
            // clear list
            if (probit_list != null)
            {
                // The caller's list is emptied even when the API is missing or the lookup fails,
                // so it then comes back empty.
                probit_list.Clear();
                
                // get list from connection interface
                if (m_probit_api != null)
                {
                    List<cProbitConnectionInfo> list = new List<cProbitConnectionInfo>();
                    // Results are gathered in a separate list so the caller's list never holds
                    // unfiltered entries.
                    if (m_probit_api.GetProbitList(list))
                    {
                        foreach (cProbitConnectionInfo probit in list)
                        {
                            // find correct device type, playback device is ignored
                            if ((only_hardware_device_type == null &&
                                 probit.m_device_type != eHardwareDeviceType.PLAYBACK) ||
                                 probit.m_device_type == only_hardware_device_type)
                            {
                                // filter devices, that are not connectable
                                if ((include_non_connectable && !probit.IsConnectable) ||
                                     probit.IsConnectable)
                                    // add probit to list
                                    probit_list.Add(probit);
                            }
                        }
                    }
                }
            }
        }

        public static bool Probit_IsConnected()
        {
            return m_probit_connected;
        }

        public static bool Probit_ConnectToDevice(cProbitConnectionInfo selected_probit)
        {
            if (!m_probit_connected && m_probit_api != null && selected_probit != null)
            {
                // save connection
                cProbitDeviceInformation.m_current_probit_connection = selected_probit;

                // unmute stream lost timeout
                Probit_MuteStreamLostTimeout(false);

                // connect to device
                if (m_probit_api.ConnectToProbit(cProbitDeviceInformation.m_current_probit_connection,
                                                 cProbitDeviceInformation.PROBIT_PIN, true))
                {
                    // connection established
                    m_probit_connected = true;
                    
                    // power up bench
                    Probit_PowerUp();

                    // In no-connection mode the bench is still powered up, but connection mode is
                    // never started.
                    if (!cCommandLine.m_probitbench_no_connection_mode)
                    {
                        // start connection mode if probit site is known
                        if (cProbitDeviceInformation.IsProbitSite())
                            Probit_StartConnectionMode();
                    }

                    // return success
                    return true;
                }
                else
                    Probit_DisconnectFromDevice();
            }
            
            // return failure
            return false;
        }

        public static bool Probit_DisconnectFromDevice()
        {
            // disconnect from device
            if (m_probit_api != null)
            {
                // power down
                Probit_PowerDown();
                
                // disconnect
                m_probit_api.DisconnectFromProbit();

                // stop connection mode
                Probit_StopConnectionMode();
            }
            
            // not connected anymore
            m_probit_connected = false;
            
            // success
            return true;
        }

        public static void Probit_MuteStreamLostTimeout(bool mute)
        {
            if (m_probit_api != null)
            {
                if (cProbitDeviceInformation.m_current_probit_connection != null)
                {
                    // For USB, PLAYBACK and SNIFFER connections the stream lost timeout is always
                    // muted and the argument is ignored; any other connected type is left
                    // unchanged.
                    if (cProbitDeviceInformation.m_current_probit_connection.m_device_type == eHardwareDeviceType.USB ||
                        cProbitDeviceInformation.m_current_probit_connection.m_device_type == eHardwareDeviceType.PLAYBACK ||
                        cProbitDeviceInformation.m_current_probit_connection.m_device_type == eHardwareDeviceType.SNIFFER)
                    {
                        m_probit_api.MuteStreamLostTimeout(true);
                    }
                }
                else
                {
                    // Only while no connection is stored does the argument itself decide muting.
                    m_probit_api.MuteStreamLostTimeout(mute);
                }
            }
        }

        public static void Probit_SetUpdateNotification(dVoidMethod device_data_update_callback)
        {
            m_device_data_update_notify_callback = device_data_update_callback;
        }
#endregion


#region PRIVATE CONNECT METHODS

        // PROBIT POWER UP
        private static bool Probit_PowerUp()
        {
            // abort, if no connection exists
            if (!m_probit_connected)
                return false;
            
            // clear existing information
            cProbitDeviceInformation.ResetInformationValues();
            
            // do only if communication handler and probit interface exists
            if (m_com_handler != null && PBInterface != null)
            {
                cSessionResult sresult = null;
                
                // try to create new application session
                bool success = m_com_handler.OpenNewApplicationSession(m_app_id,
                                           eSessionRetries.SINGLE_RETRY,
                                           ref sresult);
                // All information queries, the reset and the lab configuration are queued into one
                // session and are sent together later.
                if (success)
                {
                    // add get device information
                    success &= PBInterface.GetDeviceInformation(    m_app_id,
                                                                    eInformationType.DEVICETYPE,
                                                                    ref sresult);
                    
                    success &= PBInterface.GetDeviceInformation(    m_app_id,
                                                                    eInformationType.HWVERSION,
                                                                    ref sresult);
                    
                    success &= PBInterface.GetDeviceInformation(    m_app_id,
                                                                    eInformationType.FWVERSION,
                                                                    ref sresult);
                    
                    success &= PBInterface.GetDeviceInformation(    m_app_id,
                                                                    eInformationType.SELFTEST_RESULT,
                                                                    ref sresult);
                    
                    success &= PBInterface.GetDeviceInformation(    m_app_id,
                                                                    eInformationType.VERBOSE,
                                                                    ref sresult);
                    
                    // add reset probit command
                    success &= PBInterface.ResetDevice(m_app_id, ref sresult);
                    
                    // set finish trigger for powerup
                    m_wait_for_trigger_event = null;
                    // The parser compares this string with the query type of each answer; renaming
                    // the parser's QueryType breaks the wait and leaves the caller waiting for the timeout.
                    m_wait_for_trigger = "ResetDevice"; // need to be the same as QueryType string in parser


                    // config after reset
                    if (cProbitDeviceInformation.m_current_probit_connection != null && 
                       (cProbitDeviceInformation.m_current_probit_connection.m_device_type == eHardwareDeviceType.LAB_USB ||
                        cProbitDeviceInformation.m_current_probit_connection.m_device_type == eHardwareDeviceType.LAB_PLAYBACK))
                    {
                        // lab bench, switch to higher current limit
                        if (cGlobalProbit.EDITION2_MODE)
                        {
                            //lab bench, set back to 250 mA
                            success &= PBInterface.SetBPSCurrentLimit(m_app_id, 250, ref sresult);
                        }


                        // With DC mode off, no mains stage is selected here.
                        if (cGlobalProbit.DUT_POWER_DC_MODE)
                        {
                            // use 12V as default voltage source, comment out next line to automatically select power source
                            success &= PBInterface.SetMainsStageSelect(m_app_id, eMainsStageSelect.BPS_12V, ref sresult);
                        }
                    }
                }

                if (success)
                {
                    // create trigger event and start preloading with trigger event
                    m_wait_for_trigger_event = new AutoResetEvent(false);
                    // The session's completion status drives the power-up loading display
                    // alongside the trigger event.
                    int loadingid = cLoadingHandler.StartLoading("Preparing bench", "Preparing bench",
                                                                 "Preparing bench complete", 
                                                                 m_com_handler.GetIsCompleteStatusOnlyForLoading,
                                                                 m_wait_for_trigger_event);
                    
                    // start new preload session, started with ResetDevice command will 
                    // trigger the wait for trigger mechanism above
                    success = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    if (success)
                    {
                        // loading status, start getting idle status
                        m_com_handler.InitPercentageForLoading(true);
                        cLoadingHandler.SetPreloadComplete(loadingid);
                        
                        // wait for trigger, but 20s timeout maximum
                        m_wait_for_trigger_event.WaitOne(20000);

                        // update file stream info
                        m_com_handler.m_timestream_handler.SetInfoInsertRequestToAllFilestreams();
                    }

                    // stop loading
                    cLoadingHandler.SetLoadingComplete(loadingid);

                    // remove waiting function call
                    m_wait_for_trigger = "";
                    m_wait_for_trigger_event = null;
                    
                    // return result
                    return success;
                }
            }
            
            // return failure
            return false;
        }

        private static bool Probit_PowerDown()
        {
            // abort, if no connection exists
            if (!m_probit_connected)
                return false;
            
            // dont reset bench if not wanted
            if (!cGlobalProperties.RESET_DEVICE_ON_POWER_DOWN)
                return true;
            
            // do only if communication handler and probit interface exists
            if (m_com_handler != null && PBInterface != null)
            {
                cSessionResult sresult = null;
                
                // try to create new application session
                bool success = m_com_handler.OpenNewApplicationSession(m_app_id,
                                           eSessionRetries.SINGLE_RETRY,
                                           ref sresult);
                if (success)
                {
                    // add reset probit command
                    success &= PBInterface.ResetDevice(m_app_id, ref sresult);
                    
                    // set finish trigger for powerdown
                    m_wait_for_trigger_event = null;
                    m_wait_for_trigger = "ResetDevice"; //need to be the same as QueryType string in parser
                }

                if (success)
                {
                    // create trigger event and start preloading with trigger event
                    m_wait_for_trigger_event = new AutoResetEvent(false);
                    int loadingid = cLoadingHandler.StartLoading("Preparing bench", "Preparing bench",
                                                                 "Preparing bench complete", null,
                                                                 m_wait_for_trigger_event);

                    // start new preload session, started with ResetDevice command will 
                    // trigger the wait for trigger mechanism above
                    success = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    if (success)
                    {
                        // loading status, start getting idle status
                        m_com_handler.InitPercentageForLoading(true);
                        cLoadingHandler.SetPreloadComplete(loadingid);
                        
                        // wait for trigger, but 20s timeout maximum
                        m_wait_for_trigger_event.WaitOne(20000);
                    }
                    
                    // stop loading
                    cLoadingHandler.SetLoadingComplete(loadingid);

                    // remove waiting function call
                    m_wait_for_trigger = "";
                    m_wait_for_trigger_event = null;
                    
                    // return result
                    return success;
                }
            }
            
            // return failure
            return false;
        }
#endregion
        

        // GET UPDATED INFORMATION METHODS
        public static bool Probit_RequestDeviceDataUpdates()
        {
            // abort, if no connection exists - allow only from nothing -> possbile from: connected state / user changes per dialog
            if (!m_probit_connected)
                return false;
            
            // do only if communication handler and probit interface exists
            if (m_com_handler != null && PBInterface != null)
            {
                if (cProbitDeviceInformation.IsProbitLab())
                {
                    // PROBIT LAB
                    
                    cSessionResult sresult = null;
                    // try to create new application session
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                                                eSessionRetries.SINGLE_RETRY,
                                                ref sresult))
                    {
                        // add get device data
                        List<cDeviceDataType> datatype_list = new List<cDeviceDataType>();
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.HW_STATE_REGISTER));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.TRIMMER_STATE_REGISTER));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.PROBE_STATE_REGISTER));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.SERIAL));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.PROTOTYPE));
                        // The third argument selects which timeout value is read, from 0 to 5 on
                        // this model.
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 0)); //general value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 1)); //speed_dependend value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 2)); //char_dependend value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 3)); //get stream value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 4)); //set byte value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 5)); //trigger value

                        // request device data update
                        bool success = PBInterface.GetDeviceDataValue(m_app_id, datatype_list, ref sresult);

                        
                        // add get timestamp_enable
                        datatype_list = new List<cDeviceDataType>();
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 0));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 1));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 256));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 257));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 512));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 513));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 768));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 769));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 4, 0));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 4, 1));

                        // add request after success, because of timestamp type info
                        success &= PBInterface.GetDeviceDataValue(m_app_id, datatype_list, ref sresult);

                        // update optimized stream
                        if (success)
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    }
                }
                else if (cProbitDeviceInformation.IsProbitLab2())
                {
                    // PROBIT LAB 2
                    
                    cSessionResult sresult = null;
                    // try to create new application session
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                                                eSessionRetries.SINGLE_RETRY,
                                                ref sresult))
                    {
                        // add get device data
                        List<cDeviceDataType> datatype_list = new List<cDeviceDataType>();
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.HW_STATE_REGISTER));
                        // This model also reads device data entries given by plain numbers, and
                        // timeout values 0 to 3 only.
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, 4));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.TRIMMER_STATE_REGISTER));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, 13));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.PROBE_STATE_REGISTER));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.SERIAL));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.PROTOTYPE));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 0)); //general value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 1)); //speed_dependend value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 2)); //char_dependend value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, (ushort)eDeviceDataDevice.GET_TIMEOUT, 3)); //get stream value
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, 2, 0));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, 2, 1));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, 2, 2));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.DEVICE, 2, 3));

                        // request device data update
                        bool success = PBInterface.GetDeviceDataValue(m_app_id, datatype_list, ref sresult);


                        // add get timestamp_enable
                        datatype_list = new List<cDeviceDataType>();
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 0));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 1));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 256));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 3, 257));
                        // The remaining stream enables are addressed by this model's own stream
                        // index list.
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_DUT_UPDATE_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_QUICKSTATUS_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_BPS_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_PROBE_UPDATE_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_MAINS_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_PWM_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eLabBench2DeviceDataTimeStamp.ENABLE, (ushort)eLabBench2TimeStreamIndexList.PROBIT_CLOCK));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 4, 0));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, 4, 1));

                        // add request after success, because of timestamp type info
                        success &= PBInterface.GetDeviceDataValue(m_app_id, datatype_list, ref sresult);

                        // update optimized stream
                        if (success)
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    }
                }
                else if (cProbitDeviceInformation.IsProbitDiagnostic())
                {
                    // PROBIT DIAGNOSTIC

                    cSessionResult sresult = null;
                    // try to create new application session
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                                                eSessionRetries.SINGLE_RETRY,
                                                ref sresult))
                    {
                        // add get device data
                        List<cDeviceDataType> datatype_list = new List<cDeviceDataType>();
                        // Diagnostic and sniffer benches only ask for timestamp enables of their
                        // quick status and USB streams.
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eDiagnosticDeviceDataTimeStamp.ENABLE, (ushort)eDiagnosticTimeStreamIndexList.PROBIT_QUICKSTATUS_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eDiagnosticDeviceDataTimeStamp.ENABLE, (ushort)eDiagnosticTimeStreamIndexList.PROBIT_USB_STREAM));

                        // request device data update
                        if (PBInterface.GetDeviceDataValue(m_app_id, datatype_list, ref sresult))
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    }
                }
                else if (cProbitDeviceInformation.IsProbitSniffer())
                {
                    // PROBIT SNIFFER

                    cSessionResult sresult = null;
                    // try to create new application session
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                                                eSessionRetries.SINGLE_RETRY,
                                                ref sresult))
                    {
                        // add get device data
                        List<cDeviceDataType> datatype_list = new List<cDeviceDataType>();
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eSnifferDeviceDataTimeStamp.ENABLE, (ushort)eSnifferTimeStreamIndexList.PROBIT_QUICKSTATUS_STREAM));
                        datatype_list.Add(new cDeviceDataType(eDeviceDataCategory.TIMESTAMP, (ushort)eSnifferDeviceDataTimeStamp.ENABLE, (ushort)eSnifferTimeStreamIndexList.PROBIT_USB_STREAM));

                        // request device data update
                        if (PBInterface.GetDeviceDataValue(m_app_id, datatype_list, ref sresult))
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    }
                }
                else
                {
                    // failure unknown device
                    return false;
                }
            }
            
            // return failure
            return false;
        }

        public static bool Probit_RequestDevelopmentInfo()
        {
            // abort, if no connection exists
            if (!m_probit_connected)
                return false;
            
            // do only if communication handler and probit interface exists
            if (m_com_handler != null && PBInterface != null)
            {
                cSessionResult sresult = null;
                
                // try to create new application session
                bool success = m_com_handler.OpenNewApplicationSession(m_app_id,
                                           eSessionRetries.SINGLE_RETRY,
                                           ref sresult);
                // Only the verbose information is queried, and the call waits for its answer
                // before returning.
                if (success)
                {
                    // add get device information
                    success &= PBInterface.GetDeviceInformation(    m_app_id,
                                                                    eInformationType.VERBOSE,
                                                                    ref sresult);
                    
                    // set finish trigger for development info
                    m_wait_for_trigger_event = null;
                    // Must match the parser's QueryType string for the information request,
                    // otherwise the wait below only ends by its timeout.
                    m_wait_for_trigger = "GetDeviceInformation"; //need to be the same as QueryType string in parser
                }

                // send session
                if (success)
                {
                    // create trigger event
                    m_wait_for_trigger_event = new AutoResetEvent(false);

                    // send session
                    success = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    if (success)
                    {
                        // wait for trigger, but 20s timeout maximum
                        m_wait_for_trigger_event.WaitOne(20000);
                    }

                    // remove waiting function call
                    m_wait_for_trigger = "";
                    m_wait_for_trigger_event = null;
                    
                    // return result
                    return success;
                }
            }
            
            // return failure
            return false;
        }
    }
}
