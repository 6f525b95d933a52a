/*
 * Routes device events from the communication handler into the bench's shared state and exposes
 * helpers that format the stored device information. Three callbacks each take an object array:
 * first a callback parameter type, then either a time element with its indexes or a list of raw
 * data items. The special callback changes the system state and the GUI on power-up,
 * connection-mode and unplug events, and counts debug events. The function callback applies API
 * results to the device-data and gear-data caches. The value-change callback applies gear changes
 * and feeds storage packets into the transfer fields, setting an AutoResetEvent to release the
 * thread that waits for them.
 */
namespace ProbitBench.ProbitFramework
{    
    
    using static ProbitAPI.Global.Defines;    
    using ProbitConstants.Probit.Defines;    
    using ProbitConstants.Probit.GearsDefines;
    using ProbitConstants.Tag.Defines;    
    using ProbitConstants.TimeElement;    
    using ProbitBench.CommunicationHandler;    
    using ProbitBench.CommunicationHandler.ProbitInterface;
    using ProbitBench.SimulatorFramework;
    using ProbitAPI;
    using SupportLibrary.AsyncCall;    
    using SupportLibrary.Delegates;    
    using SupportLibrary.Enum;    
    using System;    
    using System.Collections.Generic;    
    using System.Threading;    
    using Timer = System.Threading.Timer;    
    using SupportLibrary.ArrayConvert;
    using ProbitBench.CommunicationHandler.TimeStream;

    internal static partial class cProbitFramework
    {                
        #region Class

        #region ProbitResultTable

        /// <summary>
        /// Shared report-file table, created at type initialization; it is public and not readonly,
        /// so other code can read it or replace it.
        /// </summary>
        public static cReportFileTable m_current_report_file_table = new cReportFileTable();

        /// <summary>
        /// Shared stream table, created when the class is first used and reachable from any caller.
        /// </summary>
        public static cStreamTable m_current_stream_table = new cStreamTable();

        /// <summary>
        /// Shared screenshot helper, created at type initialization and public for other parts of
        /// the framework.
        /// </summary>
        public static cPBSScreenshot m_screenshot = new cPBSScreenshot();
        
        #endregion

        #region CommonVariables

        #region ConnectionMode

        /// <summary>
        /// The connection-mode flags start false and the worker thread starts null; they form the
        /// state of one connection-mode request.
        /// </summary>
        private static bool m_connection_mode__other_process_running = false;

        private static bool m_connection_mode__request_pending = false;

        private static Thread m_connection_mode__thread = null;

        #endregion

        #region ServerTimeForDelay        
        #endregion

        #region ProbitTransfer

        #region Work

        /// <summary>
        /// True while a storage transfer is active; the download path of
        /// ProbitValueChangeEventCallback clears it on the first download packet that arrives, and
        /// both storage paths ignore packets while it is false.
        /// </summary>
        private static bool m_transfer__running = false;

        private static bool m_transfer__ok = false;

        /// <summary>
        /// Selects which storage packets belong to the active transfer: 2 means download packets
        /// are taken, any other value means block-buffer packets are taken; -1 is only the starting
        /// value.
        /// </summary>
        private static int m_transfer__mode = -1;

        /// <summary>
        /// Receives the payload of a download packet, but only when every announced byte was
        /// present; otherwise it keeps its previous value, which starts as null.
        /// </summary>
        private static List<byte> m_transfer__received_storage_data = null;

        /// <summary>
        /// Collects block-buffer bytes through UpdateFromBytes, keyed by the block number from each
        /// packet header.
        /// </summary>
        private static cMemoryBlock m_transfer__received_storage_block = new cMemoryBlock(512);

        /// <summary>
        /// Released by the storage callbacks when a transfer step ends; each Set is guarded by a
        /// null check, so callbacks that arrive without a waiter do nothing here.
        /// </summary>
        private static AutoResetEvent m_transfer__wait_for_receive_event = null;

        /// <summary>
        /// Block range bounds of the current transfer, zero until a transfer sets them.
        /// </summary>
        private static uint m_transfer__start_block_address = 0;

        private static uint m_transfer__end_block_address = 0;

        private static uint m_transfer__num_blocks_to_read = 0;

        #endregion

        #region UserDefinedSettings

        /// <summary>
        /// Per-block wait limit for a single-block transfer.
        /// </summary>
        private static int PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT = 5000;

        /// <summary>
        /// Number of blocks requested in one burst of a multi-block transfer; public so the value
        /// can be tuned from outside.
        /// </summary>
        public static uint m_multi_block_wise_transfer__num_blocks_to_read_in_a_burst = 8;

        /// <summary>
        /// Position and remaining count of the multi-block transfer, both starting at zero.
        /// </summary>
        private static uint m_multi_block_wise_transfer__current_block = 0;

        private static uint m_multi_block_wise_transfer__current_block_pending = 0;

        #endregion

        #region DownloadParameter

        /// <summary>
        /// The download read delay applies every N blocks, with N starting at 1, and its length in
        /// milliseconds starts at 40.
        /// </summary>
        private static byte m_download_transfer__read_delay_every_N_blocks = 1;

        public static byte m_download_transfer__read_delay_in_ms = 40;

        /// <summary>
        /// Public download settings: transfer mode, timeout and retry count, readable and writable
        /// by other code.
        /// </summary>
        public static int PROBIT_TRANSFER_MODE = 1;

        public static int PROBIT_DOWNLOAD_TIMEOUT = 10000;

        public static int PROBIT_DOWNLOAD_MAX_RETRIES = 3;

        #endregion

        #region Measurement

        /// <summary>
        /// Display options for measurement progress; the loading-complete message duration starts
        /// at 250.
        /// </summary>
        public static bool PROBIT_SHOW_DURATION_NEEDED = false;

        public static uint PROBIT_LOADING_COMPLETE_MSG_DURATION = 250;

        public static bool PROBIT_REQUESTS_SHOW_LOADING = false;

        #endregion

        #endregion        
        #endregion

        #endregion

        #region Variables

        #region Unsorted

        /// <summary>
        /// Communication handler that the framework works through; null until it is assigned.
        /// </summary>
        private static cCommunicationHandler m_com_handler = null;

        #endregion

        #region Probit

        /// <summary>
        /// Application identifier, starting at 1.
        /// </summary>
        private static byte m_app_id = (byte)1;

        private static bool m_probit_connected = false;

        /// <summary>
        /// Short aliases for the three session queue priorities of the communication handler.
        /// </summary>
        private static cCommunicationHandler.eSessionQueueType LOW_SESSION_PRIO = cCommunicationHandler.eSessionQueueType.PROBIT_LOW;

        private static cCommunicationHandler.eSessionQueueType MEDIUM_SESSION_PRIO = cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM;

        private static cCommunicationHandler.eSessionQueueType HIGH_SESSION_PRIO = cCommunicationHandler.eSessionQueueType.PROBIT_HIGH;

        /// <summary>
        /// Stream of triggered events; the function callback looks up the call event just before a
        /// return in it by global index, so it must be set before Set*Value returns arrive.
        /// </summary>
        private static cTimeStream m_triggeredstream = null;

        /// <summary>
        /// API instance; the measurement wrappers below check it for null and return defaults while
        /// it is unset.
        /// </summary>
        private static cProbitAPI m_probit_api = null;

        private static cProbitInterface m_probit_interface = null;
        /// <summary>
        /// Invoked with no arguments after a device-data update has changed at least one cached
        /// value.
        /// </summary>
        private static dVoidMethod m_device_data_update_notify_callback = null;

        /// <summary>
        /// API name that a waiting caller expects; every function event whose APIName equals it
        /// sets m_wait_for_trigger_event.
        /// </summary>
        private static string m_wait_for_trigger = "";

        /// <summary>
        /// Main form; the special callback uses it without a null check, so it must be assigned
        /// before special events can arrive.
        /// </summary>
        private static cProbitBenchForm m_main_gui = null;
        #endregion

        #region Challenge

        /// <summary>
        /// Decoupled callback used for special events.
        /// </summary>
        private static cDecoupledCallback m_special_callback = null;

        /// <summary>
        /// State of the current challenge: operation code, input bytes, a random generator, the
        /// result bytes and a nullable result that stays null until a result is decided.
        /// </summary>
        private static byte m_probit_challenge_operation = (byte)0;

        private static byte[] m_probit_challenge_input_value = null;

        private static Random m_probit_challenge_generator = new Random();

        private static List<byte> m_probit_current_challenge_result_data = new List<byte>();

        private static bool? m_probit_current_challenge_result = null;
        #endregion

        #region Transfer

        #region Dirty

        /// <summary>
        /// Debug counters: the first counts debug-source-0 events, the second holds the first
        /// parameter value of the latest one; GetDebugInformation shows both.
        /// </summary>
        private static uint m_debug_retry_counter1 = 0;
        private static uint m_debug_retry_counter2 = 0;

        #endregion

        #region Clean

        #endregion

        #endregion

        #endregion

        #region Event Callback (Special)

        /// <summary>
        /// Handles special and debug events. A special event with source "Probit" drives the system
        /// state and the GUI, a debug event from source 0 updates the debug counters, and a debug
        /// event from source 255 forwards its parameters to the challenge check.
        /// </summary>
        private static void ProbitSpecialCallback(object[] o)
        {            
            // A null array is ignored; otherwise o[0] is read, so the array needs at least one
            // non-null element.
            if (o == null)
            {
                return;
            }           
            // Any first element that is not a callback parameter type keeps UNKOWN, and the event
            // is dropped.
            cCommunicationHandler.eCallbackParameterType l_callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                l_callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];
            }      
            if (l_callback_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                // For time elements, o[1] holds the event and o[2] its index; a negative index
                // skips the event.
                cTimeElement l_data = (cTimeElement)o[1];
                int l_index = (int)o[2];

                if (l_index >= 0)
                {                    
                    //parse the special event
                    if (cEnum.IsFromEnum<eSpecialEventTag>(cEnum.GetValue(l_data.GetTag())) == true)
                    {
                        // The cast is made only after the tag value was confirmed to belong to
                        // eSpecialEventTag.
                        eSpecialEventTag l_tag = (eSpecialEventTag)(object)l_data.GetTag();

                        //check the sources
                        string l_source = "";
                        // Source stays empty when the element has no "Source" entry, so such
                        // events match no branch.
                        l_data.GetData("Source", ref l_source);

                        if (l_source == "Probit")
                        {
                            switch (l_tag)
                            {
                                // Power-up is handled only while the system is online. The device
                                // is powered up and its device and gear data are requested before
                                // the state becomes ONLINE_ACTIVE and the GUI is refreshed. The
                                // reboot notification runs last.
                                case eSpecialEventTag.DEVICE_POWER_UP:
                                    // trigger dev info
                                    if (cGlobalApplication.IsSystemOnline() == false)
                                    {
                                        break;
                                    }
                                    cProbitFramework.Probit_PowerUp();
                                    cProbitFramework.Probit_RequestDeviceDataUpdates();
                                    cProbitFramework.Probit_RequestGearDataUpdates(true);
                                    cGlobalApplication.ChangeSystemState(eSystemState.ONLINE_ACTIVE);
                                    m_main_gui.UpdateConnectionState(true);
                                    m_main_gui.UpdateUsability();
                                    if (cGlobalApplication.m_probit_device_has_rebooted_notification != null)
                                    {
                                        cGlobalApplication.m_probit_device_has_rebooted_notification();
                                    }
                                    break;

                                // Switching to normal connection mode keeps the system online but
                                // inactive, and the GUI shows it as disconnected.
                                case eSpecialEventTag.CONNECTION_MODE_NORMAL:
                                    if (cGlobalApplication.IsSystemOnline() == false)
                                    {
                                        break;
                                    }
                                    cGlobalApplication.ChangeSystemState(eSystemState.ONLINE_INACTIVE);
                                    m_main_gui.UpdateConnectionState(false);
                                    break;

                                // An unplug is handled only while online. Both branches set
                                // OFFLINE and refresh the GUI. When the connected hardware is a
                                // dongle, the main form is also closed. The offline notification
                                // then runs with true in either case.
                                case eSpecialEventTag.USB_DONGLE_UNPLUGGED:
                                    if (cGlobalApplication.IsSystemOnline() == false)
                                    {
                                        break;
                                    }
                                    if (cProbitFramework.cProbitDeviceInformation.IsProbitDongle() == true)
                                    {
                                        cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
                                        m_main_gui.UpdateConnectionState(false);
                                        m_main_gui.UpdateUsability();
                                        ((System.Windows.Forms.Form)m_main_gui).Close();
                                    }
                                    else
                                    {
                                        cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
                                        m_main_gui.UpdateConnectionState(false);
                                        m_main_gui.UpdateUsability();
                                    }
                                    if (cGlobalApplication.m_probit_bench_go_offline_notification != null)
                                    {
                                        cGlobalApplication.m_probit_bench_go_offline_notification(true);
                                    }
                                    break;
                            }
                        }
                    }
                    else if (cEnum.IsFromEnum<eDebugEventTag>(cEnum.GetValue(l_data.GetTag())) == true)
                    {
                        // Only the SEND_TIMER_DEBUG_NO_NUMBER debug tag is handled; all other
                        // debug tags are dropped.
                        if ((eDebugEventTag)(object)l_data.GetTag() == eDebugEventTag.SEND_TIMER_DEBUG_NO_NUMBER)
                        {
                            //check the sources
                            string l_source = "";
                            l_data.GetData("Source", ref l_source);

                            // Parameters are read by their index keys up to the stored list
                            // length; null entries are skipped, so the list can be shorter than
                            // that length, and it is empty when the length entry is missing.
                            List<cUChar> l_parameter = new List<cUChar>();

                            int l_length = 0;

                            l_data.GetData("Param[0]List length", ref l_length);

                            for (int i = 0; i < l_length; i++)
                            {
                                cUChar l_param = null;
                                l_data.GetData("Param[0][" + i.ToString() + "]", ref l_param);
                                if (l_param != null)
                                {
                                    l_parameter.Add(l_param);
                                }
                            }

                            // Source 0 counts the event and copies the first parameter's value
                            // into the second counter when there is one, then refreshes the debug
                            // display.
                            if (l_source == "Debug source 0")
                            {
                                //count regular requests
                                m_debug_retry_counter1++;
                                if (l_parameter.Count > 0)
                                {
                                    m_debug_retry_counter2 = l_parameter[0].m_value;
                                }
                                m_main_gui.UpdateDebugStatus();
                            }
                            else if (l_source == "Debug source 255")
                            {
                                // Source 255 hands the parameter list to the challenge
                                // confirmation.
                                cProbitFramework.Probit_ConfirmChallengeResult(l_parameter);
                            }

                        }
                    }
                }
            }            
        }

        #endregion

        #region Event Callback (Function)

        /// <summary>
        /// Applies the results of API calls to the cached device data and gear data, then releases
        /// a caller that waits for a given API name. o[1] is the time element, o[2] its time index
        /// and o[3] its global index in the triggered stream.
        /// </summary>
        private static void ProbitFunctionCallEventCallback(object[] o)
        {
            if (o == null)
            {
                return;
            }
            cCommunicationHandler.eCallbackParameterType l_callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            // As in the special callback, the first element decides the payload type, and anything
            // other than a time element is ignored.
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                l_callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];
            }
            if (l_callback_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement l_data = (cTimeElement)o[1];
                int l_time_index = (int)o[2];
                int l_global_index = (int)o[3];
                if (l_time_index >= 0)
                {
                    string l_api_name = "";
                    // An element without an APIName entry is dropped entirely, so it can also not
                    // release a waiting caller.
                    if (l_data.GetData("APIName", ref l_api_name) == true)
                    {
                        // Only these ten API names update the caches; any other name goes straight
                        // to the trigger check below.
                        if (l_api_name.Equals("ResetDevice") == true || l_api_name.Equals("RebootDevice") == true || l_api_name.Equals("GetDeviceInformation") == true || l_api_name.Equals("SetDeviceDataValue") == true ||
                            l_api_name.Equals("GetDeviceDataValue") == true || l_api_name.Equals("SetGearDataValue") == true || l_api_name.Equals("GetGearDataValue") == true ||
                            l_api_name.Equals("BuildSessionBufferTiming") == true || l_api_name.Equals("BuildSessionBufferBitFrame") == true || l_api_name.Equals("AddSessionPipeBitFrame") == true)
                        {
                            // The tag is cast to eTriggeredEventTag without a check, so function
                            // events must carry tags of that enum.
                            eTriggeredEventTag l_current_event_tag = (eTriggeredEventTag)(object)l_data.GetTag();
                            // A normal return clears the device data on reboot or reset, and takes
                            // the values of Set calls from the matching call event and those of
                            // Get calls from the return itself.
                            if (l_current_event_tag == eTriggeredEventTag.API_CALL_RETURN_OK)
                            {
                                if (l_api_name.Equals("RebootDevice") == true)
                                {
                                    cProbitDeviceData.Reset();
                                }
                                if (l_api_name.Equals("ResetDevice") == true)
                                {
                                    cProbitDeviceData.Reset();
                                }
                                // The return of SetDeviceDataValue carries none of the values, so
                                // they are read from the element at global index minus one. That
                                // element must be the API_CALL_OK event of the same API. For
                                // example, a call at global index 41 answered at 42 makes this
                                // code read element 41.
                                if (l_api_name.Equals("SetDeviceDataValue") == true)
                                {
                                    //look up the stream
                                    cTimeElement l_event = new cTimeElement();
                                    if (m_triggeredstream.GetElementByTimeIndex(l_global_index - 1, ref l_event) == true)
                                    {
                                        string l_api_name_2 = "";
                                        l_event.GetData("APIName", ref l_api_name_2);
                                        if (((eTriggeredEventTag)(object)l_event.GetTag()) == eTriggeredEventTag.API_CALL_OK && l_api_name_2.Equals(l_api_name) == true)
                                        {
                                            // The values are collected from the call parameters in
                                            // order, with null entries skipped, and applied with
                                            // the flag set to true.
                                            int l_list_length = 0;
                                            l_event.GetData("Param[0]List length", ref l_list_length);
                                            List<cDeviceData> l_list = new List<cDeviceData>();
                                            for (var i = 0; i < l_list_length; i++)
                                            {
                                                cDeviceData l_loc_val = null;
                                                l_event.GetData("Param[0][" + i.ToString() + "]", ref l_loc_val);
                                                if(l_loc_val!=null)
                                                {
                                                    l_list.Add(l_loc_val);
                                                }
                                            }
                                            
                                            cProbitFramework.UpdateDeviceDataValues(l_list, true);
                                        }
                                    }
                                }
                                if (l_api_name.Equals("SetGearDataValue") == true)
                                {
                                    //look up the stream
                                    cTimeElement l_event = new cTimeElement();
                                    if (m_triggeredstream.GetElementByTimeIndex(l_global_index - 1, ref l_event) == true)
                                    {
                                        string l_api_name_2 = "";
                                        l_event.GetData("APIName", ref l_api_name_2);
                                        // As for device data, the values come from the call
                                        // event of the same API name.
                                        if (((eTriggeredEventTag)(object)l_event.GetTag()) == eTriggeredEventTag.API_CALL_OK && l_api_name_2.Equals(l_api_name) == true)
                                        {
                                            // For gears, Param[0] of the call is an address mask
                                            // and Param[1] is the list of gear values.
                                            cGearsAddressMask l_address = null;
                                            l_event.GetData("Param[0]", ref l_address);
                                            int l_list_length = 0;
                                            l_event.GetData("Param[1]List length", ref l_list_length);
                                            List<cGearData> l_list = new List<cGearData>();
                                            for (var i = 0; i < l_list_length; i++)
                                            {
                                                cGearData l_loc_val = null;
                                                l_event.GetData("Param[1][" + i.ToString() + "]", ref l_loc_val);
                                                if (l_loc_val != null)
                                                {
                                                    l_list.Add(l_loc_val);
                                                }
                                            }
                                            // Every address in the mask receives the same value
                                            // list; with no mask, nothing is applied.
                                            if (l_address!=null)
                                            {
                                                foreach(int l_gear_addr in l_address.GetAddressList())
                                                {
                                                    cSimulatorFramework.UpdateGearDataValues(l_gear_addr, l_list, true);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Device information is applied only when the return holds exactly
                                // one entry; any other count leaves the stored information
                                // unchanged.
                                if (l_api_name.Equals("GetDeviceInformation") == true)
                                {
                                    int l_list_length = 0;
                                    l_data.GetData("Param[0]List length", ref l_list_length);
                                    if (l_list_length == 1)
                                    {
                                        cInformationData l_loc_val = null;
                                        l_data.GetData("Param[0][0]", ref l_loc_val);
                                        UpdateInformationData(l_loc_val);
                                    }
                                }
                                // The values of GetDeviceDataValue come from the return element
                                // itself and are applied with the flag set to false.
                                if (l_api_name.Equals("GetDeviceDataValue") == true)
                                {
                                    int l_list_length = 0;
                                    l_data.GetData("Param[0]List length", ref l_list_length);
                                    List<cDeviceData> l_list = new List<cDeviceData>();
                                    for (var i = 0; i < l_list_length; i++)
                                    {
                                        cDeviceData l_loc_val = null;
                                        l_data.GetData("Param[0][" + i.ToString() + "]", ref l_loc_val);
                                        if (l_loc_val != null)
                                        {
                                            l_list.Add(l_loc_val);
                                        }
                                    }
                                    cProbitFramework.UpdateDeviceDataValues(l_list, false);
                                }
                                // In a gear read result, entry 0 of Param[0] is the gear address
                                // and entries 1 onward are gear values. A list length of 4
                                // therefore yields the address and three values. Without an
                                // address, nothing is applied.
                                if (l_api_name.Equals("GetGearDataValue") == true)
                                {
                                    int l_list_length = 0;
                                    l_data.GetData("Param[0]List length", ref l_list_length);
                                    cUChar l_gear_addr_o = null;
                                    l_data.GetData("Param[0][0]", ref l_gear_addr_o);
                                    List<cGearData> l_list = new List<cGearData>();
                                    for (var i = 1; i < l_list_length; i++)
                                    {
                                        cGearData l_loc_val = null;
                                        l_data.GetData("Param[0][" + i.ToString() + "]", ref l_loc_val);
                                        if (l_loc_val != null)
                                        {
                                            l_list.Add(l_loc_val);
                                        }
                                    }
                                    
                                    if (l_gear_addr_o != null)
                                    {                                      
                                        cSimulatorFramework.UpdateGearDataValues(l_gear_addr_o.m_value, l_list, false);
                                    }
                                }
                            }
                            else if (l_current_event_tag == eTriggeredEventTag.API_CALL_FUNCTION_RETURN_OK)
                            {
                                // Answers to calls that waited for none (fast sessions, e.g. the
                                // power-up reads) come named by their answer header; their
                                // entries are applied as well.
                                if (l_api_name.Equals("GetDeviceDataValue") == true)
                                {
                                    int l_list_length = 0;
                                    l_data.GetData("Param[0]List length", ref l_list_length);
                                    List<cDeviceData> l_list = new List<cDeviceData>();
                                    for (var i = 0; i < l_list_length; i++)
                                    {
                                        cDeviceData l_loc_val = null;
                                        l_data.GetData("Param[0][" + i.ToString() + "]", ref l_loc_val);
                                        if (l_loc_val != null)
                                        {
                                            l_list.Add(l_loc_val);
                                        }
                                    }
                                    cProbitFramework.UpdateDeviceDataValues(l_list, false);
                                }
                                if (l_api_name.Equals("GetGearDataValue") == true)
                                {
                                    int l_list_length = 0;
                                    l_data.GetData("Param[0]List length", ref l_list_length);
                                    cUChar l_gear_addr_o = null;
                                    l_data.GetData("Param[0][0]", ref l_gear_addr_o);
                                    List<cGearData> l_list = new List<cGearData>();
                                    for (var i = 1; i < l_list_length; i++)
                                    {
                                        cGearData l_loc_val = null;
                                        l_data.GetData("Param[0][" + i.ToString() + "]", ref l_loc_val);
                                        if (l_loc_val != null)
                                        {
                                            l_list.Add(l_loc_val);
                                        }
                                    }

                                    if (l_gear_addr_o != null)
                                    {
                                        cSimulatorFramework.UpdateGearDataValues(l_gear_addr_o.m_value, l_list, false);
                                    }
                                }
                            }
                        }

                        // The trigger check runs for every named event, after any cache update
                        // above, so a released waiter already sees the new values.
                        if (l_api_name.Equals(m_wait_for_trigger)==true)
                        {
                            if(m_wait_for_trigger_event != null)
                            {
                                m_wait_for_trigger_event.Set();
                            }
                        }
                    }
                }
                
            }            
        }

        #endregion 

        #region Event Callback (Value Change)

        /// <summary>
        /// Handles the value-change channel: gear value changes in time elements, block-buffer
        /// storage packets, and download storage packets. The storage paths walk a flat list of
        /// items in which several packets can follow one another.
        /// </summary>
        private static void ProbitValueChangeEventCallback(object[] o)
        {
            if (o == null)
            {
                return;
            }
            cCommunicationHandler.eCallbackParameterType l_callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            // The first element selects the path; any unknown type falls through all branches.
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                l_callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];
            }
            if (l_callback_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                // o[1] is the time element and o[2] its index; negative indexes are ignored.
                cTimeElement l_data = (cTimeElement)o[1];
                int l_index = (int)o[2];

                if (l_index >= 0)
                {
                    // The tag is cast without a type check. Only gear value changes are applied,
                    // with the same address-first layout as the gear results.
                    if ((eGearDataValueChangeTag)(object)l_data.GetTag() == eGearDataValueChangeTag.VALUE_CHANGE)
                    {
                        // The layout matches the gear read results: entry 0 is the address, and
                        // later entries are the values that get applied.
                        int l_list_length = 0;
                        l_data.GetData("Param[0]List length", ref l_list_length);
                        cUChar l_gear_addr_o = null;
                        l_data.GetData("Param[0][0]", ref l_gear_addr_o);
                        List<cGearData> l_list = new List<cGearData>();
                        for (var i = 1; i < l_list_length; i++)
                        {
                            cGearData l_loc_val = null;
                            l_data.GetData("Param[0][" + i.ToString() + "]", ref l_loc_val);
                            if (l_loc_val != null)
                            {
                                l_list.Add(l_loc_val);
                            }
                        }

                        if (l_gear_addr_o != null)
                        {
                            cSimulatorFramework.UpdateGearDataValues(l_gear_addr_o.m_value, l_list, false);
                        }
                    }
                }
            }
            else if (l_callback_type == cCommunicationHandler.eCallbackParameterType.STORAGE_BLOCK_BUFFER_DATA)
            {
                // Each block-buffer packet uses six header items: items 2 to 5 hold the packet
                // number, the packet count, the block number and the data length, and the data
                // bytes follow from item 6. Items 0 and 1 are not read.
                List<sData> l_data = (List<sData>)o[1];

                int l_current_packet_index = 0;
                while (l_current_packet_index < l_data.Count)
                {
                    // A packet is parsed only when more than six items remain, so a shorter tail
                    // stops the loop.
                    int l_local_length = l_data.Count - l_current_packet_index;
                    if (l_local_length > 1 + 1 + 4)
                    {
                        // Each header item is unboxed to an exact type, so an item holding a
                        // different boxed type throws InvalidCastException.
                        ushort l_local_packet_no = (ushort)(object)l_data[0 + 2 + l_current_packet_index].m_data;
                        ushort l_local_nof_packet = (ushort)(object)l_data[0 + 3 + l_current_packet_index].m_data;
                        uint l_local_block_no = (uint)(object)l_data[0 + 4 + l_current_packet_index].m_data;
                        int l_local_block_data_length = (int)(object)l_data[0 + 5 + l_current_packet_index].m_data;
                        List<byte> l_block_data = new List<byte>();
                        // Bytes are copied only when the announced length fits in the remaining
                        // items. Example: 10 items remaining, length 4, so items 6 to 9 are copied
                        // and the index moves to 10, which ends the loop.
                        if (l_local_block_data_length <= (l_local_length - (1 + 1 + 4)))
                        {
                            for (int i = 0; i < l_local_block_data_length; i++)
                            {
                                l_block_data.Add((byte)(object)l_data[0 + 0 + 6 + l_current_packet_index + i].m_data);
                            }
                        }
                        // The index advances by the announced length even when the bytes were not
                        // copied, so an oversized length ends the loop on the next check.
                        l_current_packet_index += 1 + 1 + 4 + l_local_block_data_length;

                        // there was a read block container in the packet  
                        if (m_transfer__running == true && m_transfer__mode != 2)
                        {
                            // A packet whose data was cut short does not touch the memory block.
                            if (l_local_block_data_length == l_block_data.Count)
                            {
                                m_transfer__received_storage_block.UpdateFromBytes(l_local_block_no, l_block_data);
                            }
                            // Packet numbers count from zero, so packet 2 of 3 is the last one,
                            // and only then does the transfer step run.
                            if (l_local_packet_no + 1 == l_local_nof_packet)
                            {
                                // The waiter is released when the step returns false, or when it
                                // returns true and the transfer has stopped; a true result with
                                // the transfer still running keeps the waiter blocked for the next
                                // burst.
                                if (RunProcess_MultiBlockWiseTransfer(true) == true)
                                {
                                    // if we have it - free the thread by decouple
                                    if (m_transfer__running == false && m_transfer__wait_for_receive_event != null)
                                    {
                                        m_transfer__wait_for_receive_event.Set();
                                    }
                                }
                                else
                                {
                                    if (m_transfer__wait_for_receive_event != null)
                                    {
                                        m_transfer__wait_for_receive_event.Set();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (l_callback_type == cCommunicationHandler.eCallbackParameterType.STORAGE_BLOCK_DOWNLOAD_DATA)
            {
                // Each download packet uses five header items: items 2 to 4 hold the offset
                // address, the block length and the data length, and the data bytes follow from
                // item 5.
                List<sData> l_data = (List<sData>)o[1];

                int l_current_packet_index = 0;
                while (l_current_packet_index < l_data.Count)
                {


                    int l_local_length = l_data.Count - l_current_packet_index;
                    // Parsing needs more than five items; the same bounds rule as the block-buffer
                    // path applies, and the index advances by five plus the announced length.
                    if (l_local_length > (1 + 1 + 2 + 1))
                    {
                        uint l_local_block_offset_address = (uint)(object)l_data[0 + 2 + l_current_packet_index].m_data;
                        uint l_local_block_length = (uint)(object)l_data[0 + 3 + l_current_packet_index].m_data;
                        int l_local_block_data_length = (int)(object)l_data[0 + 4 + l_current_packet_index].m_data;
                        List<byte> l_block_data = new List<byte>();
                        if (l_local_block_data_length <= (l_local_length - (1 + 1 + 2 + 1)))
                        {
                            for (int i = 0; i < l_local_block_data_length; i++)
                            {
                                l_block_data.Add((byte)(object)l_data[0 + 0 + 5 + l_current_packet_index + i].m_data);
                            }
                        }
                        l_current_packet_index += 1 + 1 + 2 + 1 + l_local_block_data_length;

                        // check if there is a download pipe     
                        if (m_transfer__running == true && m_transfer__mode == 2)
                        {
                            // The payload replaces the received data only when it is complete; in
                            // either case the transfer ends and the waiter is released, so a
                            // cut-short packet leaves the previous data in place.
                            if(l_local_block_data_length == l_block_data.Count)
                            {                                
                                m_transfer__received_storage_data = l_block_data;
                            }                            
                            m_transfer__running = false;
                            if(m_transfer__wait_for_receive_event != null)
                            {
                                m_transfer__wait_for_receive_event.Set();
                            }
                        }                        
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        #endregion

        #region Information and Measurement Data

        #region DeviceInformation

        /// <summary>
        /// Stores new device information under its lock and forwards it to the simulator framework
        /// only when something changed; a null argument does nothing.
        /// </summary>
        private static void UpdateInformationData(cInformationData information_data)
        {
            if (information_data != null)
            {
                bool need_update = false;
                lock (cProbitDeviceInformation.m_device_information_change_lock)
                {
                    need_update = cProbitDeviceInformation.UpdateInformationValues(information_data);
                }

                // The simulator is notified after the lock is released, so the lock is held only
                // for the compare-and-store.
                if (need_update == true)
                {
                    cSimulatorFramework.UpdateInformationData(information_data);
                }
            }
        }

        #endregion

        #region Device Data

        /// <summary>
        /// Merges device values into the cache under its change lock and runs the notify callback
        /// only when UpdateDeviceValues reports a change; a null list does nothing.
        /// </summary>
        private static void UpdateDeviceDataValues(List<cDeviceData> device_data_values, bool set_from_api_command)
        {
            if (device_data_values != null)
            {
                bool need_update = false;
                lock (cProbitDeviceData.m_device_data_change_lock)
                {
                    need_update = cProbitDeviceData.UpdateDeviceValues(device_data_values);
                }

                if (need_update == true)
                {
                    if (m_device_data_update_notify_callback != null)
                    {
                        m_device_data_update_notify_callback();
                    }
                }
            }
        }

        #endregion
             
        #region Update backend

        /// <summary>
        /// Returns the two debug counters as "first / second", for example "5 / 3".
        /// </summary>
        internal static string GetDebugInformation()
        {
            return (m_debug_retry_counter1.ToString() + " / " + m_debug_retry_counter2.ToString());
        }
        #endregion
        #endregion
        
        #region Subfunctions

        #region Measurements

        /// <summary>
        /// The measurement wrappers forward to the API and return false or 0 while no API instance
        /// exists.
        /// </summary>
        internal static bool Probit_IsBlockActive()
        {
            if(m_probit_api!=null)
            {
                return (m_probit_api.IsBlockActive());
            }
            else
            {
                return false;
            }
        }

        internal static int Probit_GetNumberOfCommands()
        {
            if (m_probit_api != null)
            {
                return m_probit_api.GetNumberOfCommands();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Both counters are read in one call, and only the checksum error count is returned; 0
        /// without an API instance.
        /// </summary>
        internal static int Probit_GetChecksumErrors()
        {
            int l_checksum_errors = 0;
            int l_sync_counter = 0;
            if (m_probit_api != null)
            {
                m_probit_api.GetCommunicationCounter(ref l_checksum_errors, ref l_sync_counter);
            }
            return l_checksum_errors;
        }

        /// <summary>
        /// Same read as above, returning the sync counter instead.
        /// </summary>
        internal static int Probit_GetSyncCounter()
        {
            int l_checksum_errors = 0;
            int l_sync_counter = 0;
            if (m_probit_api != null)
            {
                m_probit_api.GetCommunicationCounter(ref l_checksum_errors, ref l_sync_counter);
            }
            return l_sync_counter;
        }

        /// <summary>
        /// Despite its name, this resets the API's communication counters and returns nothing.
        /// </summary>
        internal static void Probit_GetCommunicationCounter()
        {
            if (m_probit_api != null)
            {
                m_probit_api.ClearCommunicationCounter();
            }           
        }
        #endregion
        #endregion

        #region Internal Device data
        /// <summary>
        /// This structure holds the current status of the connection to the probit.
        /// </summary>
        public static partial class cProbitDeviceInformation
        {
            #region Information String 

            /// <summary>
            /// The high nibble plus one gives the major number and the low nibble the minor number,
            /// so 0x15 gives "2.5".
            /// </summary>
            public static string GetVersionString(byte version)
            {
                return ((((version & 0xF0) >> 4) + 1).ToString()) + "." + ((version & 0x0F).ToString());
            }

            /// <summary>
            /// Pads the year to four digits and the month and day to two, so 5, 1, 9 gives
            /// "0005-01-09".
            /// </summary>
            public static string GetDateString(ushort year, byte month, byte day)
            {
                return year.ToString("0000") + "-" + month.ToString("00") + "-" + day.ToString("00");
            }

            /// <summary>
            /// Any exception from the name lookup yields "Unknown".
            /// </summary>
            public static string GetHardwareTypeString(eHardwareDeviceType hw_type)
            {
                try
                {
                    return cProbitConnectionInfo.GetHardwareName(hw_type);
                }
                catch
                {
                    return "Unknown";
                }
            }

            /// <summary>
            /// The byte overload casts straight to the enum, so values without a defined member
            /// still reach the lookup, and a failed lookup yields "Unknown".
            /// </summary>
            public static string GetHardwareTypeString(byte hw_type)
            {
                try
                {
                    return cProbitConnectionInfo.GetHardwareName((eHardwareDeviceType)hw_type);
                }
                catch
                {
                    return "Unknown";
                }
            }

            /// <summary>
            /// The lowest byte is written in decimal, followed by bytes 1 to 7 in hex from low to
            /// high; for 0x0102030405060708 that is 8, then 07, 06, 05, 04, 03, 02 and 01 in the
            /// brackets.
            /// </summary>
            public static string GetDevelopmentString(ulong dev_build_id)
            {
                byte[] bytes = new byte[]
                {
                    (byte)((dev_build_id >> 8) & 0xFF),
                    (byte)((dev_build_id >> 16) & 0xFF),
                    (byte)((dev_build_id >> 24) & 0xFF),
                    (byte)((dev_build_id >> 32) & 0xFF),
                    (byte)((dev_build_id >> 40) & 0xFF),
                    (byte)((dev_build_id >> 48) & 0xFF),
                    (byte)((dev_build_id >> 56) & 0xFF)
                };
                return ((dev_build_id & 0xFF).ToString()) + " / [" + cArrayConvert.ToString(bytes, ", ", "X2") + "]";
            }
            #endregion

            /// <summary>
            /// Display name taken from the hardware type read from the device.
            /// </summary>
            public static string Name
            {
                get
                {
                    return (GetHardwareTypeString(m_read_hw_type));
                }
            }

            /// <summary>
            /// Firmware version formatted by the nibble rule of GetVersionString.
            /// </summary>
            public static string FWVersion
            {
                get
                {
                    return (GetVersionString(m_fw_version));
                }
            }

            public static string Date
            {
                get
                {
                    return GetDateString(m_year,m_month,m_day);
                }
            }

            public static string DevelopmentDate
            {
                get
                {
                    return GetDateString(m_development_year, m_development_month, m_development_day);
                }
            }            

            /// <summary>
            /// Development details are shown only when the development status is set; otherwise the
            /// result is an empty string.
            /// </summary>
            public static string DevelopmentInfo
            {
                get
                {
                    if (m_development_status == true)
                    {
                        return DevelopmentDate +" Build ID "+ m_development_id.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            /// <summary>
            /// Like DevelopmentInfo, with the raw development bytes in hex appended and joined by a
            /// comma without a space.
            /// </summary>
            public static string DevelopmentFullInfo
            {
                get
                {
                    if (m_development_status == true)
                    {
                        return (DevelopmentDate + " Build ID " + m_development_id.ToString() +" / ["+ cArrayConvert.ToString(m_development_info, ",", "X2")+"]");
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            /// <summary>
            /// Three lines separated by CRLF: name and firmware, hardware id, initialization date.
            /// </summary>
            public static string GetDeviceInformation()
            {
               return (Name + " " + FWVersion + "\r\nID=" + m_hw_id.ToString() + "\r\ninitialization date=" + Date);
            }

            /// <summary>
            /// Name of the current connection, optionally with its COM port; empty while no
            /// connection is set.
            /// </summary>
            public static string GetProbitName(bool add_comport_name=false)
            {
                if (m_current_probit_connection != null)
                {
                    return m_current_probit_connection.GetName(add_comport_name);
                }
                else
                {
                    return ("");
                }
            }

            public static bool IsProbitUnknown()
            {
                try
                {
                    return (m_read_hw_type == eHardwareDeviceType.UNKNOWN);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// The type checks compare the hardware type read from the device with a single enum
            /// member and return false if that comparison throws.
            /// </summary>
            public static bool IsProbitGears()
            {
                try
                {
                    return (m_read_hw_type == eHardwareDeviceType.SIMULATOR);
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
                    return (m_read_hw_type == eHardwareDeviceType.ANALYZER);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// A sniffer also counts as diagnostic here, so both IsProbitDiagnostic and
            /// IsProbitSniffer return true for it.
            /// </summary>
            public static bool IsProbitDiagnostic()
            {
                try
                {
                    return (m_read_hw_type == eHardwareDeviceType.DIAGNOSTIC || m_read_hw_type == eHardwareDeviceType.SNIFFER);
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
                    return (m_read_hw_type == eHardwareDeviceType.SNIFFER);
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsProbitLab2()
            {
                try
                {
                    return (m_read_hw_type == eHardwareDeviceType.ANALYZER2);
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsProbitSite()
            {
                try
                {
                    return (m_read_hw_type == eHardwareDeviceType.SITE);
                }
                catch
                {
                    return false;
                }
            }

            public static bool IsProbitDongle()
            {
                try
                {
                    return (m_read_hw_type == eHardwareDeviceType.DONGLE);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// True for lab, second lab, gears, diagnostic or sniffer hardware.
            /// </summary>
            public static bool IsProbitWithLiveSniffer()
            {
                return (IsProbitLab() || IsProbitLab2() || IsProbitGears() || IsProbitDiagnostic() || IsProbitSniffer());
            }

            /// <summary>
            /// The hardware type as its integer value, or -1 if reading it throws.
            /// </summary>
            public static int GetHardwareID()
            {
                try
                {
                    return (int)m_read_hw_type;
                }
                catch
                {
                   // do nothing;
                }
                return -1;
            }


            /// <summary>
            /// Device types 201 to 211 map to bits 0 to 10 of the supported-types mask, so a mask
            /// of 5 marks 201 and 203 as supported.
            /// </summary>
            public static bool IsGearsDeviceType201Supported()
            {
                try
                {
                    return ((m_supported_device_types & 1) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 1 (value 2) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType202Supported()
            {
                try
                {
                    return ((m_supported_device_types & 2) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 2 (value 4) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType203Supported()
            {
                try
                {
                    return ((m_supported_device_types & 4) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 3 (value 8) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType204Supported()
            {
                try
                {
                    return ((m_supported_device_types & 8) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 4 (value 16) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType205Supported()
            {
                try
                {
                    return ((m_supported_device_types & 16) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 5 (value 32) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType206Supported()
            {
                try
                {
                    return ((m_supported_device_types & 32) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 6 (value 64) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType207Supported()
            {
                try
                {
                    return ((m_supported_device_types & 64) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 7 (value 128) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType208Supported()
            {
                try
                {
                    return ((m_supported_device_types & 128) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 8 (value 256) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType209Supported()
            {
                try
                {
                    return ((m_supported_device_types & 256) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 9 (value 512) of the mask.
            /// </summary>
            public static bool IsGearsDeviceType210Supported()
            {
                try
                {
                    return ((m_supported_device_types & 512) != 0);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Bit 10 (value 1024) of the mask, the highest bit that is tested.
            /// </summary>
            public static bool IsGearsDeviceType211Supported()
            {
                try
                {
                    return ((m_supported_device_types & 1024) != 0);
                }
                catch
                {
                    return false;
                }
            }
        }
            #endregion
        }
}
