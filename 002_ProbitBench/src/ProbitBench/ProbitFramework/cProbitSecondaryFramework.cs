/*
 * Runs a second Probit device connection for the bench. It wraps a cProbitAPI and a
 * cProbitInterface and registers three callbacks with the shared communication handler under
 * m_app_id. Decoded device state is kept in two nested static caches. Each request follows the
 * same pattern: open an application session, queue interface calls into it through session_result,
 * then start it with a priority. Results come back as time elements through
 * ProbitFunctionCallEventCallback, which parses their parameter lists into
 * cProbitDeviceInformation and cProbitDeviceData under their locks, and also releases the blocking
 * wait in power-up and power-down through m_wait_for_trigger and m_wait_for_trigger_event. Init
 * must run with full set before connecting, because the handler, the interface and the
 * registration that every session method needs are created or fetched there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ProbitAPI;
using ProbitAPI.Global;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.TimeElement;
using SupportLibrary.ArrayConvert;
using SupportLibrary.AsyncCall;
using SupportLibrary.Enum;
using SupportLibrary.Numbers;
using eSpecialEventTag = ProbitConstants.Tag.Defines.eSpecialEventTag;
using eTriggeredEventTag = ProbitConstants.Tag.Defines.eTriggeredEventTag;

namespace ProbitBench.ProbitFramework
{
    /// <summary>
    /// All members are static, so the fields below are shared by every caller, and the class holds
    /// at most one secondary connection at a time.
    /// </summary>
    internal static class cProbitSecondaryFramework
    {
        /// <summary>
        /// Returns the interface created by a full Init. It is null after a non-full Init, and
        /// every session method below checks it before queuing calls.
        /// </summary>
        public static cProbitInterface PBInterface
        {
            get { return m_probit_interface; }
        }

        /// <summary>
        /// Sets up the API and, when full is true, also the session interface, the decoupled
        /// special-event callback and the handler registration. It first calls Uninit(full) so that
        /// a repeated Init does not leave an old registration or connection behind. The result ANDs
        /// every API step and the registration result. A failing step does not stop the later
        /// steps; it only turns the result false.
        /// </summary>
        internal static bool Init(bool full, Defines.dProbitReceive update_receive_callback, Defines.dProbitReceive answer_receive_callback, Defines.dProbitReceive special_receive_callback)
        {
            bool ret_val = true;
            // Uninit keeps m_probit_api itself, so the null check below reuses the same API object
            // across Init calls and only initialises it again.
            Uninit(full);

            if (m_probit_api == null) m_probit_api = new cProbitAPI();
            if (m_probit_api != null)
            {
                // Each &= still runs its call when ret_val is already false, so all three receive
                // callbacks get attached even if the API's own Init failed.
                ret_val &= m_probit_api.Init();
                ret_val &= m_probit_api.AddUpdateReceiveEvent(update_receive_callback);
                ret_val &= m_probit_api.AddAnswerReceiveEvent(answer_receive_callback);
                ret_val &= m_probit_api.AddSpecialReceiveEvent(special_receive_callback);
                // Retries at the API level are set to zero, while the sessions opened in this
                // class pass their own eSessionRetries value.
                m_probit_api.SetRetries(0);
            }  

            if (full)
            {
                // The communication handler and the main form are taken from cGlobalApplication,
                // so both must exist before a full Init.
                m_com_handler = cGlobalApplication.m_com_handler;

                if (m_com_handler != null)
                {
                    // The interface is created only once and kept across Uninit. It is bound to
                    // the handler and API present at that first call, with LOW_SESSION_PRIO passed
                    // as its queue type.
                    if (m_probit_interface == null)
                        m_probit_interface = new cProbitInterface(m_com_handler, m_probit_api, null, LOW_SESSION_PRIO);
                }

                m_main_gui = cGlobalApplication.m_main_gui;
                // Special events are wrapped in a cDecoupledCallback tied to the main form and
                // started here. The registration below is given its Callback member rather than
                // ProbitSpecialCallback itself, and Uninit stops the wrapper again.
                m_special_callback = new cDecoupledCallback(ProbitSpecialCallback, m_main_gui);
                m_special_callback.Start();
            
                // Any exception from the registration or from the stream lookup is swallowed.
                // ret_val then keeps its earlier value, and m_triggeredstream may stay null; the
                // SetDeviceDataValue branch of the function-call callback uses that stream to look
                // up earlier events.
                try
                {
                    // Three callback types are mapped, each with eCallbackMode.ALL. Function calls
                    // drive reply parsing and the power-up wait, value changes go to
                    // ProbitValueChangeEventCallback, and special events go through the decoupled
                    // wrapper.
                    ret_val &= m_com_handler.AddApplication(m_app_id, new cApplicationInfo.sAppCallback[]
                    {
                        new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_SECONDARY_FUNCTION_CALL,
                            eCallbackMode.ALL, ProbitFunctionCallEventCallback),
                        new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_SECONDARY_VALUE_CHANGE,
                            eCallbackMode.ALL, ProbitValueChangeEventCallback),
                        new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_SECONDARY_SPECIAL,
                            eCallbackMode.ALL, m_special_callback.Callback),
                    });

                    // Get the TimeStream object to log Bench activities
                    m_triggeredstream = m_com_handler.m_timestream_handler.GetStream(cTimeStream.NAME.TRIGGERED);
                }
                catch { }
            }

            return ret_val;
        }

        /// <summary>
        /// Tears down what Init built. With full set, it stops the decoupled callback, disconnects
        /// (which may power down and block for up to 20 s) and removes the handler registration. It
        /// returns true when no API exists, and otherwise the API's Uninit result. The API and
        /// interface objects are kept for the next Init.
        /// </summary>
        internal static bool Uninit(bool full)
        {
       
            if (full)
            {
                // This step is placed before the disconnect, so the special-event wrapper is
                // stopped before the device is reset and released.
                if (m_special_callback != null) m_special_callback.StopAndClearDecoupling();

                // The disconnect runs while m_com_handler is still set, because the power-down
                // inside it opens a session on that handler. If the handler were cleared first,
                // power-down would return false without resetting the device.
                Probit_DisconnectFromDevice();

                if (m_com_handler != null)
                {
                    m_com_handler.RemoveApplication(m_app_id);
                    // Clearing the handler makes every later session method return false until the
                    // next full Init assigns it again.
                    m_com_handler = null;
                }
            }
            
            // The API's Uninit runs for full and non-full teardown alike.
            return (m_probit_api == null || m_probit_api.Uninit());
        }

        /// <summary>
        /// These are the queue types passed to the communication handler. Every session started in
        /// this class uses MEDIUM_SESSION_PRIO, and LOW_SESSION_PRIO goes only to the interface
        /// constructor.
        /// </summary>
        private static cCommunicationHandler.eSessionQueueType LOW_SESSION_PRIO = cCommunicationHandler.eSessionQueueType.PROBIT_SECONDARY_LOW;
        private static cCommunicationHandler.eSessionQueueType MEDIUM_SESSION_PRIO = cCommunicationHandler.eSessionQueueType.PROBIT_SECONDARY_MEDIUM;
        private static cCommunicationHandler.eSessionQueueType HIGH_SESSION_PRIO = cCommunicationHandler.eSessionQueueType.PROBIT_SECONDARY_HIGH;

        private static cCommunicationHandler m_com_handler = null;
        /// <summary>
        /// The application id under which this class registers with the communication handler and
        /// opens all its sessions. Uninit removes the registration by the same value.
        /// </summary>
        private static byte m_app_id = 2;
        /// <summary>
        /// Set only after ConnectToProbit succeeds and cleared by every disconnect. While it is
        /// false, power-up, power-down, data requests and gear reset all return false.
        /// </summary>
        private static bool m_probit_connected = false;
        /// <summary>
        /// Triggered-event stream fetched in Init. The function-call callback reads from it the
        /// element just before a SetDeviceDataValue event.
        /// </summary>
        private static cTimeStream m_triggeredstream = null;

        private static cProbitAPI m_probit_api = null;
        private static cProbitInterface m_probit_interface = null;
        /// <summary>
        /// Optional notification run after cached device data changed. It is set by
        /// Probit_SetUpdateNotification and called from UpdateDeviceDataValues after the data lock
        /// is released.
        /// </summary>
        private static SupportLibrary.Delegates.dVoidMethod m_device_data_update_notify_callback = null;
        /// <summary>
        /// API name whose function-call event ends a blocking wait. It holds "ResetDevice" during
        /// power-up and power-down and is empty otherwise.
        /// </summary>
        private static string m_wait_for_trigger = "";
        /// <summary>
        /// Event that the function-call callback sets when m_wait_for_trigger is seen. It is
        /// non-null only from its creation in power-up or power-down until the reset after the
        /// wait, so matching events outside that window set nothing.
        /// </summary>
        private static AutoResetEvent m_wait_for_trigger_event = null;

        /// <summary>
        /// Main form taken from cGlobalApplication; the special-event handler updates it on
        /// connection-state changes.
        /// </summary>
        private static cProbitBenchForm m_main_gui = null;
        private static cDecoupledCallback m_special_callback = null;

        #region Probit API events
        /// <summary>
        /// Clears probit_list, then fills it with the devices the API reports. With no type given,
        /// every device type except DONGLE passes; with a type, only exact matches pass.
        /// Connectable devices are always kept, and non-connectable ones only when
        /// include_non_connectable is true. A null list does nothing, and a missing API or a failed
        /// GetProbitList leaves the list empty. Example: a connectable LAB and a non-connectable
        /// LAB2, with no type and include_non_connectable false, yield only the LAB.
        /// </summary>
        private static void Probit_GetList(List<cProbitConnectionInfo> probit_list, Defines.eHardwareDeviceType? only_hardware_device_type = null, bool include_non_connectable = true)
        {
            if (probit_list != null)
            {
                probit_list.Clear();

                if (m_probit_api != null)
                {
                    List<cProbitConnectionInfo> probit_list_api = new List<cProbitConnectionInfo>();
                    if (m_probit_api.GetProbitList(probit_list_api))
                    {
                        foreach (cProbitConnectionInfo probit_info in probit_list_api)
                        {
                            bool filter = false;

                            if (only_hardware_device_type == null)
                                filter = (probit_info.m_device_type != Defines.eHardwareDeviceType.DONGLE);
                            else
                                filter = (probit_info.m_device_type == only_hardware_device_type);

                            if (filter)
                            {
                                // The condition reduces to include_non_connectable ||
                                // IsConnectable.
                                if ((include_non_connectable && !probit_info.IsConnectable) ||
                                    probit_info.IsConnectable)
                                    probit_list.Add(probit_info);
                            }    
                        }                    
                    }
                }
            }
        }

        /// <summary>
        /// Reports the local flag only; it does not query the API or the device.
        /// </summary>
        public static bool Probit_IsConnected()
        {
            return m_probit_connected;
        }

        /// <summary>
        /// Connects to the first connectable device of the given type and powers it up. It does
        /// nothing and returns false when already connected, when no API exists or when the type is
        /// NONE. It returns true whenever ConnectToProbit succeeds, whatever power-up returns.
        /// After a failed connect it disconnects again, which leaves m_probit_connected false but
        /// m_current_probit_connection set to the chosen device.
        /// </summary>
        public static bool Probit_ConnectToDevice(Defines.eHardwareDeviceType connect_to_hw_type)
        {
            if (!m_probit_connected && m_probit_api != null && connect_to_hw_type != Defines.eHardwareDeviceType.NONE)
            {
                cProbitConnectionInfo probit_to_connect = null;

                List<cProbitConnectionInfo> probit_connection_infos = new List<cProbitConnectionInfo>();
                // Passing false for include_non_connectable means the list already holds only
                // connectable devices of this type, so the loop below takes the first non-null
                // entry.
                Probit_GetList(probit_connection_infos, connect_to_hw_type, false);

                foreach (cProbitConnectionInfo probit_connection_info in probit_connection_infos)
                {
                    if (probit_connection_info != null)
                        if (probit_connection_info.IsConnectable && probit_connection_info.m_device_type == connect_to_hw_type)
                        {
                            probit_to_connect = probit_connection_info;
                            break;
                        }
                }

                if (probit_to_connect != null)
                {
                    // The chosen device becomes the current connection before the mute step,
                    // because Probit_MuteStreamLostTimeout chooses its action from this
                    // connection's device type.
                    cProbitDeviceInformation.m_current_probit_connection = probit_to_connect;

                    Probit_MuteStreamLostTimeout(false);
                    if (m_probit_api.ConnectToProbit(cProbitDeviceInformation.m_current_probit_connection, cProbitDeviceInformation.PROBIT_PIN,
                        true))
                    {
                        // The flag must be true before Probit_PowerUp, which returns false at once
                        // otherwise.
                        m_probit_connected = true;
                        Probit_PowerUp();
                        return true;
                    }
                    else
                    {
                        // Restore
                        Probit_DisconnectFromDevice();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Powers down while the flag is still set, so a connected device is reset before
        /// DisconnectFromProbit, and then clears the flag. It returns true in every case, including
        /// when no API exists.
        /// </summary>
        public static bool Probit_DisconnectFromDevice()
        {
            if (m_probit_api != null)
            {
                // When not connected, Probit_PowerDown returns false at once, so this step does
                // nothing on a repeated disconnect or after a failed connect.
                Probit_PowerDown();
                m_probit_api.DisconnectFromProbit();
            }

            m_probit_connected = false;

            return true;
        }

        /// <summary>
        /// Sets the API's stream-lost muting from the current connection. For GEARS, SITE and
        /// DONGLE connections it mutes regardless of the argument. With no current connection it
        /// passes mute through. For a current connection of any other type it makes no API call, so
        /// the API keeps its earlier setting. Example: connecting a LAB with mute false calls
        /// nothing here, because Probit_ConnectToDevice has already set the connection.
        /// </summary>
        public static void Probit_MuteStreamLostTimeout(bool mute)
        {
            if (m_probit_api != null)
            {
                if (cProbitDeviceInformation.m_current_probit_connection != null)
                {
                    if (cProbitDeviceInformation.m_current_probit_connection.m_device_type == ProbitAPI.Global.Defines.eHardwareDeviceType.GEARS ||
                        cProbitDeviceInformation.m_current_probit_connection.m_device_type == ProbitAPI.Global.Defines.eHardwareDeviceType.SITE ||
                        cProbitDeviceInformation.m_current_probit_connection.m_device_type == ProbitAPI.Global.Defines.eHardwareDeviceType.DONGLE)
                    {
                        // Always mute
                        m_probit_api.MuteStreamLostTimeout(true);
                    }
                }
                else
                {
                    m_probit_api.MuteStreamLostTimeout(mute);
                }                
            }
        }

        /// <summary>
        /// Stores a single callback and replaces any earlier one; passing null turns notifications
        /// off.
        /// </summary>
        public static void Probit_SetUpdateNotification(SupportLibrary.Delegates.dVoidMethod device_data_update_callback)
        {
            m_device_data_update_notify_callback = device_data_update_callback;
        }

        /// <summary>
        /// Reads all device information, resets the device and applies edition and DC-mode settings
        /// in one session. It then blocks until the ResetDevice call completes or 20 s pass. This is a blocking
        /// call, so it must not run on the thread that delivers the function-call callback, or the
        /// wait only ends after the 20 s.
        /// </summary>
        private static bool Probit_PowerUp()
        {
            // Requires a completed connect. Probit_ConnectToDevice sets the flag just before
            // calling this, and the restart handler calls it again while still connected.
            if (!m_probit_connected)
                return false;

            // The information values go back to their defaults, so m_read_hw_type stays NONE until
            // the HARDWARE reply queued below has been applied. Until then every device-type check
            // returns false.
            cProbitDeviceInformation.ResetInformationValues();

            // Without a handler or interface, that is without a full Init, nothing is sent and
            // false is returned, although the information values have already been reset.
            if (m_com_handler != null && PBInterface != null)
            {
                cSessionResult session_result = null;
                // Opens a session with one retry. The calls below are only queued into it through
                // session_result and are sent when StartApplicationSession runs.
                bool steps = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result);

                if (steps)
                {
                    // The non-short-circuit &= queues every request even after a failure. Any
                    // failed step only keeps the session from being started below.
                    steps &= PBInterface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.HARDWARE, ref session_result);
                    steps &= PBInterface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.SOFTWARE, ref session_result);
                    steps &= PBInterface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.COMMUNICATION_CHANNEL, ref session_result);
                    steps &= PBInterface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.FUNCTION_BLOCKS, ref session_result);
                    steps &= PBInterface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.DEVELOPMENT, ref session_result);
                    steps &= PBInterface.ResetDevice(m_app_id, ref session_result);

                    // The name is armed here, but the event stays null until the session is about
                    // to start, so the callback has nothing to signal before then.
                    m_wait_for_trigger_event = null;
                    m_wait_for_trigger = "ResetDevice";

                    // 2x
                    if (cGlobalProbit.EDITION2_MODE)
                    {
                        // Queued only when cGlobalProbit.EDITION2_MODE is set, after the reset in
                        // the same session.
                        steps &= PBInterface.SetBPSCurrentLimit(m_app_id, 250.0, ref session_result);
                    }

                    // Set right mode for GS
                    if (cGlobalProbit.DUT_POWER_DC_MODE)
                    {
                        // Queued only in DC mode, after the reset, so the mains stage is switched
                        // off as part of power-up.
                        steps &= PBInterface.SetMainsStageSelect(m_app_id, ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect.OFF, ref session_result);
                    }
                }


                if (steps)
                {
                    // The event is created before the session starts, so a ResetDevice event
                    // delivered as soon as the session runs already finds an event to set.
                    m_wait_for_trigger_event = new AutoResetEvent(false);

                    // The loading display watches the handler's completion status and the same
                    // event. The returned id ties the later preload and complete calls to this
                    // display.
                    int preload_id = cLoadingHandler.StartLoading("Preparing bench (2nd interface)", "Preparing bench (2nd interface)",
                        "Preparing bench (2nd interface) complete", m_com_handler.GetIsCompleteStatusOnlyForLoading, m_wait_for_trigger_event);

                    // Starts everything queued above. If this returns false, the wait is skipped,
                    // and the method returns false after closing the loading display.
                    bool preloads = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);

                    if (preloads)
                    {
                        m_com_handler.InitPercentageForLoading(true);

                        cLoadingHandler.SetPreloadComplete(preload_id);

                        // Gives up after 20 s, like power-down, so power-up cannot hang when no
                        // ResetDevice completion is ever reported.
                        m_wait_for_trigger_event.WaitOne(20000);

                        // Request everything on first cycle
                        m_com_handler.m_timestream_handler.SetInfoInsertRequestToAllFilestreams();
                    }

                    // Runs whether or not the session started, so a loading display that was
                    // opened is always closed.
                    cLoadingHandler.SetLoadingComplete(preload_id, 0);

                    // Disarms the trigger, so later ResetDevice events no longer set any event.
                    m_wait_for_trigger = "";
                    m_wait_for_trigger_event = null;

                    // The result reflects only whether the session started. A wait that gave up
                    // after 20 s still returns true.
                    return preloads;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets the device in its own session and waits, as power-up does. It returns false when
        /// not connected, and true without any device call when
        /// cGlobalProperties.RESET_DEVICE_ON_POWER_DOWN is off. Otherwise it returns whether the
        /// session started.
        /// </summary>
        private static bool Probit_PowerDown()
        {
            if (!m_probit_connected)
                return false;

            // With the property off, a disconnect goes ahead without a device reset and this step
            // counts as success.
            if (!cGlobalProperties.RESET_DEVICE_ON_POWER_DOWN)
                return true;

            if (m_com_handler != null && PBInterface != null)
            {
                cSessionResult session_result = null;
                bool steps = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result);

                if (steps)
                {
                    // Only a reset is queued here; no information is read back.
                    steps &= PBInterface.ResetDevice(m_app_id, ref session_result);

                    m_wait_for_trigger_event = null;
                    m_wait_for_trigger = "ResetDevice";
                }
                
                if (steps)
                {
                    m_wait_for_trigger_event = new AutoResetEvent(false);

                    // Unlike power-up, no completion-status function is passed to the loading
                    // display, only the event.
                    int preload_id = cLoadingHandler.StartLoading("Preparing bench (2nd interface)", "Preparing bench (secondary interface)",
                      "Preparing bench (2nd interface) complete", null, m_wait_for_trigger_event);

                    bool preloads = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);

                    if (preloads)
                    {
                        m_com_handler.InitPercentageForLoading(true);

                        cLoadingHandler.SetPreloadComplete(preload_id);

                        // As in power-up, this wait gives up after 20 s, so disconnecting cannot
                        // hang on a device that no longer answers.
                        m_wait_for_trigger_event.WaitOne(20000);
                    }

                    // The loading display is closed even when the session did not start.
                    cLoadingHandler.SetLoadingComplete(preload_id, 0);

                    m_wait_for_trigger = "";
                    m_wait_for_trigger_event = null;

                    return preloads;
                }
            }

            return false;
        }

        /// <summary>
        /// Queues reads of switch, stage and calibration-reference values chosen by the connected
        /// device type, then starts the session. The values are not returned here; they reach
        /// cProbitDeviceData when the function-call callback sees the GetDeviceDataValue events. It
        /// returns false when not connected, when the type is unknown or not handled, or when
        /// opening or queuing fails. Otherwise it returns the start result.
        /// </summary>
        public static bool Probit_RequestDeviceDataUpdates()
        {
            if (!m_probit_connected)
                return false;

            if (m_com_handler != null && PBInterface != null)
            {
                // The type checks read m_read_hw_type from the HARDWARE information, so this gives
                // a result only after a power-up whose replies have been applied.
                if (cProbitDeviceInformation.IsProbitLab())
                {
                    cSessionResult session_result = null;
                    // Uses the fast session variant with one retry. Both read batches below go
                    // into this one session.
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
                    {
                        // Lab reads the DALI terminal, BPS stage, supply, running LED and external
                        // trigger states. It also reads digital switches 0 to 5, which covers all
                        // NUM_DIG_SW entries of digital_switch_on.
                        List<cDeviceDataType> list = new List<cDeviceDataType>();
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_TO_DUT));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_STAGE_SELECTED));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DUT_ON));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.RUNNING_LED_ACTIVE));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.EXTERNAL_TRIGGER));
                        // The third constructor argument is the parameter index.
                        // UpdateDeviceValues stores DIGITAL_SWITCH_ON replies in digital_switch_on
                        // at that index and drops any index of NUM_DIG_SW or more.
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)0));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)1));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)2));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)3));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)4));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)5));

                        bool steps = PBInterface.GetDeviceDataValue(m_app_id, list, ref session_result);

                        // Calibration parameters hold the channel in the high byte and the lower
                        // or upper slot in the low byte. For example, 0x0301 is channel 3, slot 1,
                        // which UpdateDeviceValues stores in analog_in_reference[3, MAX].
                        list = new List<cDeviceDataType>();
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0000)); // analog in 0 lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0001)); // analog in 0 upper
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0100)); // analog in 1 lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0101)); // analog in 1 upper
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0200)); // analog in 2 lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0201)); // analog in 2 upper
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0300)); // analog in 3 lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0301)); // analog in 3 upper
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.SCOPE_REFERENCE,
                            (ushort)0)); // scope lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.SCOPE_REFERENCE,
                            (ushort)1)); // scope upper
                        // Combined with the first batch's result, so a failure queuing either
                        // batch keeps the session from starting.
                        steps &= PBInterface.GetDeviceDataValue(m_app_id, list, ref session_result);

                        if (steps)
                        {
                            // First update after power up
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                        }
                    }
                }
                else if (cProbitDeviceInformation.IsProbitLab2())
                {
                    cSessionResult session_result = null;
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
                    {
                        // Lab2 adds mains and transmitter stage selection and digital outputs 0 to
                        // 3, but it reads only digital switches 0 to 3.
                        List<cDeviceDataType> list = new List<cDeviceDataType>();
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_TO_DUT));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.MAINS_STAGE_SELECTED));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_STAGE_SELECTED));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_STAGE_SELECTED));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DUT_ON));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.RUNNING_LED_ACTIVE));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.EXTERNAL_TRIGGER));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)0));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)1));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)2));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON,
                            (ushort)3));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT,
                            (ushort)0));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT,
                            (ushort)1));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT,
                            (ushort)2));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.RW,
                            (ushort)cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT,
                            (ushort)3));

                        bool steps = PBInterface.GetDeviceDataValue(m_app_id, list, ref session_result);

                        list = new List<cDeviceDataType>();
                        // Lab2 reads analog channels 0 and 1 in the usual channel/slot encoding,
                        // then the DALI bus slots.
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0000)); // analog in 0 lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0001)); // analog in 0 upper
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0100)); // analog in 1 lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)0x0101)); // analog in 1 upper
                        // For the DALI bus, channel byte ANA_IN_DALI_BUS_INDEX shifted left by 8
                        // gives 0xFF00. Low bytes 0 to 6 fill all seven slots of
                        // analog_in_reference_dali_bus.
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)(cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8))); // DALI bus lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 1))); // DALI bus upper
                        // Slots 2 to 5 become the segment thresholds, and slot 6 the high point,
                        // of the piecewise DALI bus mapping in GetAnalogInValueInVoltage.
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 2)));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 3)));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 4)));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 5)));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 6)));
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.SCOPE_REFERENCE,
                            (ushort)0)); // scope lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.SCOPE_REFERENCE,
                            (ushort)1)); // scope upper
                        steps &= PBInterface.GetDeviceDataValue(m_app_id, list, ref session_result);

                        if (steps)
                        {
                            // First update after power up
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                        }
                    }
                }
                else if (cProbitDeviceInformation.IsProbitDiagnostic())
                {
                    cSessionResult session_result = null;
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
                    {
                        // Only the DALI bus lower and upper references are read here, the two
                        // slots that the linear DALI bus mapping for diagnostic devices uses.
                        List<cDeviceDataType> list = new List<cDeviceDataType>();
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)(cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8))); // DALI bus lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 1))); // DALI bus upper

                        bool steps = PBInterface.GetDeviceDataValue(m_app_id, list, ref session_result);

                        if (steps)
                        {
                            // First update after power up
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                        }
                    }
                }
                else if (cProbitDeviceInformation.IsProbitSniffer())
                {
                    cSessionResult session_result = null;
                    if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
                    {
                        List<cDeviceDataType> list = new List<cDeviceDataType>();
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                            (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                            (ushort)(cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8))); // DALI bus lower
                        list.Add(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.CALIBRATION,
                                (ushort)cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE,
                                (ushort)((cProbitDeviceData.ANA_IN_DALI_BUS_INDEX << 8) | 1))); // DALI bus upper
                        bool steps = PBInterface.GetDeviceDataValue(m_app_id, list, ref session_result);

                        if (steps)
                        {
                            // First update after power up
                            return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                        }
                    }
                }
                else
                {  // GEAR etc 
                    // Other types, such as GEARS, get no device-data request and report false.
                    return false;;
                }
            }
            
            return false;
        }
    
        public static bool Probit_RequestGearDataUpdates(bool reset_not_visible_ballasts)
        {
            return false;
        } 
        /// <summary>
        /// Queues a gear reset for the addresses in address_mask and starts it. It returns false
        /// when not connected, when the hardware type is still unknown, or when opening, queuing or
        /// starting fails.
        /// </summary>
        public static bool Probit_ResetGear(cGearsAddressMask address_mask)
        {
            if (!m_probit_connected)
                return false;

            if (m_com_handler != null && PBInterface != null)
            {
                if (cProbitDeviceInformation.IsProbitUnknown())
                    return false;

                cSessionResult session_result = null;
                // Uses NO_RETRY, unlike the single retry used by power-up, power-down and data
                // reads.
                if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result))
                {                    
                    bool steps = PBInterface.ResetGear(m_app_id, address_mask, ref session_result);

                    if (steps)
                    {
                        return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handles special events that reach it through m_special_callback. It expects o[0] to be
        /// the parameter type, o[1] a cTimeElement and o[2] an event id. It acts only on
        /// TIME_ELEMENT entries with a non-negative id, a tag inside eSpecialEventTag and a
        /// "Source" of "Probit secondary", so events from other sources are ignored.
        /// </summary>
        private static void ProbitSpecialCallback(params object[] o)
        {
            if (o == null)
                return;

            cCommunicationHandler.eCallbackParameterType callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            // Any other first element leaves the type UNKOWN, and the call ends without action.
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];

            if (callback_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement time_element = ((cTimeElement)o[1]);
                int event_id = (int)(o[2]);

                // The tag is checked through cEnum before the cast below, so a tag value outside
                // eSpecialEventTag skips the switch.
                if (event_id >= 0 && cEnum.IsFromEnum<eSpecialEventTag>(cEnum.GetValue(time_element.GetTag())))
                {
                    eSpecialEventTag special_event_tag = (eSpecialEventTag)time_element.GetTag();

                    string source = "";
                    time_element.GetData("Source", out source);
                    if (source == "Probit secondary")
                    {

                        switch (special_event_tag)
                        {
                            // USB packet failures are accepted but change no state.
                            case eSpecialEventTag.USB_PACKET_FAILED:
                                break;
                            case eSpecialEventTag.DEVICE_OFF:
                                // Acts only while the system is online, so a repeated DEVICE_OFF
                                // after going offline does nothing.
                                if (cGlobalApplication.IsSystemOnline())
                                {
                                    // For a dongle, the main form is also closed after the state
                                    // and display updates. For other types the form stays open in
                                    // OFFLINE state.
                                    if (cProbitDeviceInformation.IsProbitDongle())
                                    {
                                        cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
                                        m_main_gui.UpdateConnectionState(false);
                                        m_main_gui.UpdateUsability();
                                        m_main_gui.Close();
                                    }
                                    else
                                    {
                                        cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
                                        m_main_gui.UpdateConnectionState(false);
                                        m_main_gui.UpdateUsability();
                                    }

                                    // The offline notification runs for both branches, with true
                                    // as its argument.
                                    if (cGlobalApplication.m_probit_bench_go_offline_notification != null)
                                        cGlobalApplication.m_probit_bench_go_offline_notification(true);
                                }
                                break;
                            case eSpecialEventTag.DEVICE_DISCONNECTED:
                                // A disconnect moves to ONLINE_INACTIVE instead of OFFLINE and
                                // updates only the connection display, not usability.
                                if (cGlobalApplication.IsSystemOnline())
                                {
                                    cGlobalApplication.ChangeSystemState(eSystemState.ONLINE_INACTIVE);
                                    m_main_gui.UpdateConnectionState(false);
                                }
                                break;
                            case eSpecialEventTag.DEVICE_RESTART:
                                // Restart device
                                if (cGlobalApplication.IsSystemOnline())
                                {
                                    // Repeats the full power-up and data request after a device
                                    // restart. The power-up blocks until the ResetDevice
                                    // completion arrives or 20 s pass.
                                    Probit_PowerUp();
                                    // Called after power-up has returned. Power-up resets the
                                    // information values and reads them again, so the type checks
                                    // here use the re-read hardware type once that reply has been
                                    // applied.
                                    Probit_RequestDeviceDataUpdates();
                                    Probit_RequestGearDataUpdates(true);

                                    // The state returns to ONLINE_ACTIVE and the reboot
                                    // notification fires whatever the power-up and request calls
                                    // returned.
                                    cGlobalApplication.ChangeSystemState(eSystemState.ONLINE_ACTIVE);
                                    m_main_gui.UpdateConnectionState(true);
                                    m_main_gui.UpdateUsability();
                                    

                                    if (cGlobalApplication.m_probit_device_has_rebooted_notification != null)
                                        cGlobalApplication.m_probit_device_has_rebooted_notification();
                                }

                                break;
                        }
                    }
                }
            }
        }

        // Function calls
        private static void ProbitFunctionCallEventCallback(params object[] o)
        {
            // Parses function-call events. o[0] is the parameter type, o[1] the cTimeElement, o[2]
            // its stream id and o[3] its element id. Only events with a non-negative stream id and
            // a readable "APIName" are looked at. AFTER_API_CALL and AFTER_API_CALLBACK events of
            // the listed API names update the caches, and any event matching m_wait_for_trigger
            // releases a blocked power-up or power-down.
            if (o == null)
                return;

            cCommunicationHandler.eCallbackParameterType callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];

            if (callback_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement time_element = (cTimeElement)o[1];
                int time_element_stream_id = (int)o[2];
                int time_element_id = (int)o[3];

                if (time_element_stream_id >= 0)
                {
                    string apiName = "";

                    if (time_element.GetData("APIName", out apiName))
                    {
                        // Names outside this list skip the cache updates but still reach the
                        // trigger check at the end.
                        if (apiName.Equals("ResetDevice") ||
                            apiName.Equals("RebootDevice") ||
                            apiName.Equals("GetDeviceInformation") ||
                            apiName.Equals("SetDeviceDataValue") ||
                            apiName.Equals("GetDeviceDataValue") ||
                            apiName.Equals("SetGearDataValue") ||
                            apiName.Equals("GetGearDataValue") ||
                            apiName.Equals("BuildSessionBufferTiming") ||
                            apiName.Equals("BuildSessionBufferBitFrame") ||
                            apiName.Equals("AddSessionPipeBitFrame"))
                        {
                            // Only AFTER_API_CALL and AFTER_API_CALLBACK are acted on;
                            // BEFORE_API_CALL and other tags fall through to the trigger check.
                            eTriggeredEventTag etriggeredeventtag = (eTriggeredEventTag)time_element.GetTag();
                            if (etriggeredeventtag == eTriggeredEventTag.AFTER_API_CALL)
                            {
                                // Reboot and reset both restore the cProbitDeviceData defaults.
                                // That reset leaves the calibration and scope references
                                // untouched.
                                if (apiName.Equals("RebootDevice"))
                                {
                                    cProbitDeviceData.Reset();
                                }
                                
                                if (apiName.Equals("ResetDevice"))
                                {
                                    cProbitDeviceData.Reset();
                                }

                                if (apiName.Equals("SetDeviceDataValue"))
                                {
                                    // Find BEFORE_API_CALL event in the stream                            
                                    cTimeElement time_element_before_call = new cTimeElement();
                                    // The matching BEFORE_API_CALL event is expected directly
                                    // before this one in the triggered stream, at time_element_id
                                    // - 1, and its parameters are the values that were sent. If
                                    // another element sits in between, the tag or name check below
                                    // fails and no values are applied.
                                    if (m_triggeredstream.GetElementByTimeIndex(time_element_id - 1, ref time_element_before_call))
                                    {
                                        string apiName_before = "";
                                        time_element_before_call.GetData("APIName", out apiName_before);

                                        // Both tag and name must match, so a neighbouring event of
                                        // another call is not taken as the sent values.
                                        if (((eTriggeredEventTag)time_element_before_call.GetTag()) == eTriggeredEventTag.BEFORE_API_CALL &&
                                            apiName_before == apiName)
                                        {
                                            int count = 0;
                                            // The parameters are stored as "Param[0]List length"
                                            // and "Param[0][i]". Entries that do not come out as a
                                            // cDeviceData are skipped. Example: a length of 2
                                            // reads "Param[0][0]" and "Param[0][1]".
                                            time_element_before_call.GetData("Param[0]List length", out count);
                                            List<cDeviceData> values = new List<cDeviceData>();
                                            for (int i = 0; i < count; i++)
                                            {
                                                cDeviceData device_data = null;
                                                string name = "Param[0][" + i + "]";
                                                time_element_before_call.GetData(name, out device_data);
                                                if (device_data != null)
                                                    values.Add(device_data);
                                            }

                                            UpdateDeviceDataValues(values, true);
                                        }
                                    }
                                }

                                if (apiName.Equals("GetDeviceInformation"))
                                {
                                    int count = 0;
                                    time_element.GetData("Param[0]List length", out count);
                                    // A GetDeviceInformation event is used only when it carries
                                    // exactly one information item; power-up requests each
                                    // information type in a separate call.
                                    if (count == 1)
                                    {
                                        cInformationData information_data = null;
                                        time_element.GetData("Param[0][0]", out information_data);

                                        UpdateInformationData(information_data);
                                    }
                                }
                                // Read replies are parsed here on AFTER_API_CALL and again below
                                // on AFTER_API_CALLBACK, in the same way.
                                if (apiName.Equals("GetDeviceDataValue"))
                                {
                                    int count = 0;
                                    time_element.GetData("Param[0]List length", out count);
                                    List<cDeviceData> values = new List<cDeviceData>();
                                    for (int i = 0; i < count; i++)
                                    {
                                        cDeviceData device_data = null;
                                        string name = "Param[0][" + i + "]";
                                        time_element.GetData(name, out device_data);
                                        if (device_data != null)
                                            values.Add(device_data);
                                    }

                                    UpdateDeviceDataValues(values, false);
                                }
                            }
                            else if (etriggeredeventtag == eTriggeredEventTag.AFTER_API_CALLBACK)
                            {
                                if (apiName.Equals("GetDeviceDataValue"))
                                {
                                    int count = 0;
                                    time_element.GetData("Param[0]List length", out count);
                                    List<cDeviceData> values = new List<cDeviceData>();
                                    for (int i = 0; i < count; i++)
                                    {
                                        cDeviceData device_data = null;
                                        string name = "Param[0][" + i + "]";
                                        time_element.GetData(name, out device_data);
                                        if (device_data != null)
                                            values.Add(device_data);
                                    }

                                    UpdateDeviceDataValues(values, false);
                                }
                            }
                        }



                        // Checked for every event with an APIName, whatever its tag and whether or
                        // not its name is in the list above. While m_wait_for_trigger is
                        // "ResetDevice" and the event exists, the first ResetDevice event releases
                        // the WaitOne in power-up or power-down. An AutoResetEvent stays set until
                        // a wait consumes it, so a signal that arrives just before WaitOne is not
                        // lost.
                        if (apiName.Equals(m_wait_for_trigger) && m_wait_for_trigger_event != null)
                        {
                            m_wait_for_trigger_event.Set();
                        }
                    }
                }
            }
        }

        private static void ProbitValueChangeEventCallback(params object[] o)
        {
            if (o == null)
                return;

            cCommunicationHandler.eCallbackParameterType callback_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                callback_type = (cCommunicationHandler.eCallbackParameterType)o[0];
        }

        #endregion
        
        #region Device information

        /// <summary>
        /// Applies one information item under m_device_information_change_lock and ignores null.
        /// Unlike device data, no notification callback runs afterwards.
        /// </summary>
        private static void UpdateInformationData(cInformationData information_data)
        {
            if (information_data != null)
            {
                bool updated = false;
                // Read new information values
                lock (cProbitDeviceInformation.m_device_information_change_lock)
                {
                    updated = cProbitDeviceInformation.UpdateInformationValues(information_data);
                }
            }
        }

        #endregion

        #region Device data

        /// <summary>
        /// Applies replies to cProbitDeviceData under m_device_data_change_lock. If anything was
        /// updated, it calls the registered notification after the lock is released. A null list is
        /// ignored.
        /// </summary>
        private static void UpdateDeviceDataValues(List<cDeviceData> device_data_values, bool set_from_api_command)
        {
            if (device_data_values != null)
            {
                bool updated = false;

                // Read new information values
                lock (cProbitDeviceData.m_device_data_change_lock)
                {
                    updated = cProbitDeviceData.UpdateDeviceValues(device_data_values);
                }

                if (updated && m_device_data_update_notify_callback != null)
                    m_device_data_update_notify_callback();
            }
        }

        /// <summary>
        /// Passes the query through to the API and returns false when no API exists.
        /// </summary>
        internal static bool Probit_IsBlockActive()
        {
            return m_probit_api != null && m_probit_api.IsBlockActive();
        }

        /// <summary>
        /// Command count from the API, or 0 when no API exists.
        /// </summary>
        internal static int Probit_GetNumberOfCommands()
        {
            if (m_probit_api != null)
                return m_probit_api.GetNumberOfCommands();

            return 0;
        }

        /// <summary>
        /// Reads both counters and returns only the checksum count; Probit_GetSyncCounter returns
        /// the other value from the same call. Both stay 0 when no API exists.
        /// </summary>
        internal static int Probit_GetChecksumErrors()
        {
            int checksum_errors = 0;
            int synchronizations = 0;
           
            if (m_probit_api != null)
                m_probit_api.GetCommunicationCounter(ref checksum_errors, ref synchronizations);

            return checksum_errors;
        }

        internal static int Probit_GetSyncCounter()
        {
            int checksum_errors = 0;
            int synchronizations = 0;

            if (m_probit_api != null)
                m_probit_api.GetCommunicationCounter(ref checksum_errors, ref synchronizations);

            return synchronizations;
        }

        /// <summary>
        /// Clears the API's communication counters and reads nothing back.
        /// </summary>
        internal static void Probit_GetCommunicationCounter()
        {
            if (m_probit_api != null)
            {
                m_probit_api.ClearCommunicationCounter();
            }   
        }

        /// <summary>
        /// Cache of the connected device's identity, filled from GetDeviceInformation replies. The
        /// type checks here are what the rest of the class uses to choose requests, setup durations
        /// and voltage mappings.
        /// </summary>
        internal static class cProbitDeviceInformation
        {
            /// <summary>
            /// Lock taken by UpdateInformationData around UpdateInformationValues; the getters
            /// below read the fields without it.
            /// </summary>
            internal static object m_device_information_change_lock = new object();

            /// <summary>
            /// Set by Probit_ConnectToDevice and not cleared here, so after a disconnect it still
            /// names the last chosen device.
            /// </summary>
            public static cProbitConnectionInfo m_current_probit_connection = null;
            /// <summary>
            /// Passed to ConnectToProbit for every connection.
            /// </summary>
            public static string PROBIT_PIN = "";

            // Kernel
            public static Defines.eHardwareDeviceType m_read_hw_type = Defines.eHardwareDeviceType.NONE;
            /// <summary>
            /// Firmware version packed as two nibbles; FWVersion unpacks it.
            /// </summary>
            public static byte m_fw_version = 0;
            public static ushort m_year = 0;
            public static byte m_month = 0;
            public static byte m_day = 0;
            public static ushort m_hw_id = 0;
            public static ushort m_hw_status = 0;
            public static ushort m_max_frame_length = 0;
            // Devices
            public static byte m_num_ballasts = 0;
            /// <summary>
            /// Bit n set means gear device type 201 + n is supported. Example: 0x5 sets bits 0 and
            /// 2, so 201 and 203 are reported as supported.
            /// </summary>
            public static UInt64 m_supported_device_types = 0;
            // Function Blocks
            public static UInt64 m_supported_function_blocks = 0;
            // Gear Features
            public static UInt64 m_supported_gear_features = 0;

            /// <summary>
            /// Filled from the DEVELOPMENT information item. m_development_info receives the seven
            /// info bytes found at positions 5 to 11 of that item.
            /// </summary>
            public static bool m_development_status = false;
            public static ushort m_development_year = 0;
            public static byte m_development_month = 0;
            public static byte m_development_day = 0;
            public static byte m_development_id = 0;
            public static byte[] m_development_info = new byte[7] { 0, 0, 0, 0, 0, 0, 0 };

            /// <summary>
            /// Looks up the name through GetHardwareName; any exception yields "Unknown".
            /// </summary>
            public static string Name
            {
                get
                {
                    try
                    {

                        return cProbitConnectionInfo.GetHardwareName(m_read_hw_type);
                    }
                    catch { }

                    return "Unknown";
                }
            }

            /// <summary>
            /// Gives the high nibble plus one, a dot, then the low nibble. Example: 0x23 gives 2 +
            /// 1 = 3 and 3, so "3.3"; the reset value 0 gives "1.0".
            /// </summary>
            public static string FWVersion
            {
                get
                {
                    return (((m_fw_version & 0xF0) >> 4) + 1) + "." + (m_fw_version & 0x0F);
                }
            }

            /// <summary>
            /// Zero-padded year, month and day joined by dashes; after a reset it reads
            /// "0000-00-00".
            /// </summary>
            public static string Date
            {
                get
                {
                    return m_year.ToString("0000") + "-" + m_month.ToString("00") + "-" + m_day.ToString("00");
                }
            }

            public static string DevelopmentDate
            {
                get
                {
                    return m_development_year.ToString("0000") + "-" + m_development_month.ToString("00") + "-" + m_development_day.ToString("00");
                }
            }

            /// <summary>
            /// Empty unless the development flag is set. Otherwise it holds the development date,
            /// the build id and the info bytes formatted by cArrayConvert.ToString.
            /// </summary>
            public static string DevelopmentInfo
            {
                get
                {
                    if (m_development_status)
                        return DevelopmentDate + " Build ID " + m_development_id + " / [" + cArrayConvert.ToString(m_development_info, ",", "X2", "0x", null, -1) + "]";
                    else return "";
                }
            }

            /// <summary>
            /// One text block with name, firmware version, hardware id and date, separated by
            /// "\r\n".
            /// </summary>
            public static string GetDeviceInformation()
            {
                return (Name + " " + FWVersion + "\r\nID=" + m_hw_id + "\r\ninitialization date=" + Date);
            }

            /// <summary>
            /// Name of the current connection with true passed to GetName, or empty when no device
            /// has been chosen.
            /// </summary>
            public static string GetProbitName()
            {
                if (m_current_probit_connection != null)
                    return m_current_probit_connection.GetName(true);

                return "";
            }

            #region Device accessors

            /// <summary>
            /// True while no HARDWARE item has been applied since the last reset, or when the
            /// reported type code had no enum value, because both leave NONE.
            /// </summary>
            public static bool IsProbitUnknown()
            {
                try
                {
                    return (cProbitDeviceInformation.m_read_hw_type == Defines.eHardwareDeviceType.NONE);
                }
                catch { }

                return false;
            }

            public static bool IsProbitGears()
            {
                try
                {
                    return (cProbitDeviceInformation.m_read_hw_type == Defines.eHardwareDeviceType.GEARS);
                }
                catch { }

                return false;
            }

            public static bool IsProbitLab()
            {
                try
                {
                    return (cProbitDeviceInformation.m_read_hw_type == Defines.eHardwareDeviceType.LAB);
                }
                catch { }

                return false;
            }

            /// <summary>
            /// Returns true for SNIFFER as well as DIAGNOSTIC; GetAnalogInValueInVoltage tests the
            /// same pair.
            /// </summary>
            public static bool IsProbitDiagnostic()
            {
                try
                {
                    return cProbitDeviceInformation.m_read_hw_type == Defines.eHardwareDeviceType.DIAGNOSTIC
                        || cProbitDeviceInformation.m_read_hw_type == Defines.eHardwareDeviceType.SNIFFER;
                }
                catch
                { }

                return false;
            }

            public static bool IsProbitSniffer()
            {
                try
                {
                    return cProbitDeviceInformation.m_read_hw_type == Defines.eHardwareDeviceType.SNIFFER;
                }
                catch
                { }

                return false;
            }

            public static bool IsProbitLab2()
            {
                try
                {
                    return m_read_hw_type == Defines.eHardwareDeviceType.LAB2;
                }
                catch { }

                return false;
            }

            public static bool IsProbitSite()
            {
                try
                {
                    return m_read_hw_type == Defines.eHardwareDeviceType.SITE;
                }
                catch { }

                return false;
            }

            public static bool IsProbitDongle()
            {
                try
                {
                    return m_read_hw_type == Defines.eHardwareDeviceType.DONGLE;
                }
                catch { }

                return false;
            }

            /// <summary>
            /// Numeric value of the read enum, which is NONE's value until a HARDWARE item has been
            /// applied.
            /// </summary>
            public static int GetHardwareID()
            {
                try
                {
                    return (int)m_read_hw_type;
                }
                catch
                {

                }

                return -1;
            }

            /// <summary>
            /// Each of these checks one bit of m_supported_device_types, from bit 0 for 201 up to
            /// bit 10 for 211. All of them read false after ResetInformationValues.
            /// </summary>
            public static bool IsGearsDeviceType201Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 0)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType202Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 1)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType203Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 2)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType204Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 3)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType205Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 4)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType206Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 5)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType207Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 6)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType208Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 7)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType209Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 8)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType210Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 9)) != 0;
                }
                catch { }

                return false;
            }

            public static bool IsGearsDeviceType211Supported()
            {
                try
                {
                    return (cProbitDeviceInformation.m_supported_device_types & (1 << 10)) != 0;
                }
                catch { }

                return false;
            }
            #endregion

            #region Update

            /// <summary>
            /// Restores the identity fields before power-up reads them again. m_development_info
            /// gets a new array rather than being cleared in place.
            /// </summary>
            internal static void ResetInformationValues()
            {
                m_read_hw_type = Defines.eHardwareDeviceType.NONE;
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
                m_development_status = false;
                m_development_year = 0;
                m_development_month = 0;
                m_development_day = 0;
                m_development_id = 0;
                m_development_info = new byte[7] { 0, 0, 0, 0, 0, 0, 0 };
            }

            /// <summary>
            /// Copies one validated information item into the fields by its type. Each branch casts
            /// m_info_values by fixed position and expects that layout: eight values for HARDWARE,
            /// four for SOFTWARE and twelve for DEVELOPMENT. COMMUNICATION_CHANNEL and
            /// FUNCTION_BLOCKS items are accepted but stored nowhere and return false, as an
            /// invalid item does.
            /// </summary>
            internal static bool UpdateInformationValues(cInformationData information_data)
            {
                bool updated = false;

                // New device information is available
                // read all of them  
                if (cInformationDataEnums.IsValid(information_data))
                {
                    switch (information_data.m_info_type)
                    {
                        case cInformationDataEnums.eInformationType.HARDWARE:
                            // Position 0 is the type code, 1 the firmware byte, 2 to 4 the date
                            // parts, 5 the id, 6 the status and 7 the maximum frame length.
                            cUChar hw_type = (cUChar)information_data.m_info_values[0];
                            cUChar fw_version = (cUChar)information_data.m_info_values[1];
                            cUShort year = (cUShort)information_data.m_info_values[2];
                            cUChar month = (cUChar)information_data.m_info_values[3];
                            cUChar day = (cUChar)information_data.m_info_values[4];
                            cUShort hw_id = (cUShort)information_data.m_info_values[5];
                            cUShort hw_status = (cUShort)information_data.m_info_values[6];
                            cUShort max_frame_length = (cUShort)information_data.m_info_values[7];

                            // Unknown type codes become NONE, which IsProbitUnknown then reports
                            // and Probit_ResetGear refuses.
                            m_read_hw_type = cEnum.GetEnum(hw_type.m_value, Defines.eHardwareDeviceType.NONE);
                            m_fw_version = fw_version.m_value;
                            m_year = year.m_value;
                            m_month = month.m_value;
                            m_day = day.m_value;
                            m_hw_id = hw_id.m_value;
                            m_hw_status = hw_status.m_value;
                            m_max_frame_length = max_frame_length.m_value;

                            updated = true;

                            break;
                        case cInformationDataEnums.eInformationType.SOFTWARE:
                            // SOFTWARE carries the ballast count and three 64-bit bit sets;
                            // m_supported_device_types feeds the IsGearsDeviceType checks.
                            cUChar num_device_ballasts = (cUChar)information_data.m_info_values[0];
                            cULongLong supported_device_types = (cULongLong)information_data.m_info_values[1];
                            cULongLong supported_function_blocks = (cULongLong)information_data.m_info_values[2];
                            cULongLong supported_gear_features = (cULongLong)information_data.m_info_values[3];

                            m_num_ballasts = num_device_ballasts.m_value;
                            m_supported_device_types = supported_device_types.m_value;
                            m_supported_function_blocks = supported_function_blocks.m_value;
                            m_supported_gear_features = supported_gear_features.m_value;

                            updated = true;

                            break;
                        case cInformationDataEnums.eInformationType.COMMUNICATION_CHANNEL:
                            break;
                        case cInformationDataEnums.eInformationType.FUNCTION_BLOCKS:
                            break;
                        case cInformationDataEnums.eInformationType.DEVELOPMENT:
                            cBool development_status = (cBool)information_data.m_info_values[0];
                            cUShort development_year = (cUShort)information_data.m_info_values[1];
                            cUChar development_month = (cUChar)information_data.m_info_values[2];
                            cUChar development_day = (cUChar)information_data.m_info_values[3];
                            cUChar development_id = (cUChar)information_data.m_info_values[4];
                            // Entries 5 to 11 fill the seven development info bytes in order.
                            cUChar info0 = (cUChar)information_data.m_info_values[5];
                            cUChar info1 = (cUChar)information_data.m_info_values[6];
                            cUChar info2 = (cUChar)information_data.m_info_values[7];
                            cUChar info3 = (cUChar)information_data.m_info_values[8];
                            cUChar info4 = (cUChar)information_data.m_info_values[9];
                            cUChar info5 = (cUChar)information_data.m_info_values[10];
                            cUChar info6 = (cUChar)information_data.m_info_values[11];

                            m_development_status = development_status.m_value;
                            m_development_year = development_year.m_value;
                            m_development_month = development_month.m_value;
                            m_development_day = development_day.m_value;
                            m_development_id = development_id.m_value;
                            m_development_info[0] = info0.m_value;
                            m_development_info[1] = info1.m_value;
                            m_development_info[2] = info2.m_value;
                            m_development_info[3] = info3.m_value;
                            m_development_info[4] = info4.m_value;
                            m_development_info[5] = info5.m_value;
                            m_development_info[6] = info6.m_value;

                            updated = true;
                            break;
                    }
                }

                return updated;
            }

            #endregion
            /// <summary>
            /// Returns a fixed duration for a read-write item. It depends on the item, the
            /// connected device type and, for some items, the bool in m_values[0]. Null input,
            /// non-RW categories, other items and other device types return 0. Example:
            /// DIGITAL_SWITCH_ON on a Lab2 returns 15 when m_values[0] is true and 8 when it is
            /// false.
            /// </summary>
            internal static uint GetSetupDuration(ProbitConstants.Probit.Defines.cDeviceData device_data)
            {
                if (device_data != null && device_data.m_data_type != null && device_data.m_data_type.m_category == cDeviceDataEnums.eDeviceDataCategory.RW)
                {
                    // Unknown ids map to SCOPE_CURRENT_VALUE, which has no case here and so yields
                    // 0.
                    switch (cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_ReadWrite>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_ReadWrite.SCOPE_CURRENT_VALUE))
                    {
                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON:
                            if (cProbitDeviceInformation.IsProbitLab())
                            {
                                bool has_change = false;
                                // A missing or non-bool first value leaves has_change false, which
                                // selects the smaller number.
                                try
                                {
                                    has_change = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch { }

                                if (has_change)
                                    return 15;
                                else return 9;
                            }
                            else if (cProbitDeviceInformation.IsProbitLab2())
                            {
                                bool has_change = false;
                                try
                                {
                                    has_change = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch { }
                                if (has_change)
                                    return 15;
                                else return 8;
                            }
                            break;
                        // Only Lab2 has a duration for mains stage selection; a Lab falls through
                        // to 0.
                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.MAINS_STAGE_SELECTED:
                            if (cProbitDeviceInformation.IsProbitLab2())
                                return 6;
                            break;
                        // Lab returns 9 for any value; Lab2 returns 9 when m_values[0] is true and
                        // 6 otherwise.
                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DUT_ON:
                            if (cProbitDeviceInformation.IsProbitLab())
                                return 9;
                            else if (cProbitDeviceInformation.IsProbitLab2())
                            {
                                bool has_change = false;
                                try
                                {
                                    has_change = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch { }

                                if (has_change)
                                    return 9;
                                else return 6;
                            }
                            break;
                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_TO_DUT:
                            // Lab returns 8 whatever the value; Lab2 returns 16 for true and 1 for
                            // false.
                            if (cProbitDeviceInformation.IsProbitLab())
                                return 8;
                            if (cProbitDeviceInformation.IsProbitLab2())
                            {
                                bool has_change = false;
                                try
                                {
                                    has_change = ((cBool)device_data.m_values[0]).m_value;
                                }
                                catch { }

                                if (has_change)
                                    return 16;
                                else return 1;
                            }
                            break;
                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_POLARITY_INVERTED:
                            if (cProbitDeviceInformation.IsProbitLab())
                                return 8;
                            else if (cProbitDeviceInformation.IsProbitLab2())
                                return 6;
                            break;
                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_VOLTAGE_LEVEL:
                            if (cProbitDeviceInformation.IsProbitLab2())
                                return 1;
                            break;

                    }

                }
                return 0;
            }
        }

        /// <summary>
        /// Cache of the device's read-write settings, read-only measurements and calibration
        /// references. It is written by UpdateDeviceValues under m_device_data_change_lock and by
        /// Reset. Its helpers turn raw analog and scope readings into volts using the stored
        /// references.
        /// </summary>
        internal static class cProbitDeviceData
        {
            internal static object m_device_data_change_lock = new object();


            /// <summary>
            /// Size of scope_value. Scope indexes 0 to 0x7FFF are stored there, and
            /// SCOPE_CURRENT_VALUE_INDEX 0xFFFF goes to scope_current_value instead.
            /// </summary>
            public const int NUM_SCOPE_DATA = 0x8000;
            public const int SCOPE_CURRENT_VALUE_INDEX = 0xFFFF;  

            // Parameters
            public const UInt16 MIN = 0;
            /// <summary>
            /// MIN and MAX are the column indexes of analog_in_reference and the low-byte slot
            /// values for the lower and upper references; MIN_MAX is their count.
            /// </summary>
            public const UInt16 MAX = 1;
            public const int MIN_MAX = 2;

            /// <summary>
            /// Extra DALI bus reference slots after the lower and upper ones; 2 + 5 gives the seven
            /// slots of analog_in_reference_dali_bus.
            /// </summary>
            public const int NUM_ADDITIONAL_ANA_IN_DALI_BUS_REFERENCES = 5;

            public const int NUM_DIG_OUT = 4; 
            public const int NUM_DIG_SW = 6;   

            public const int NUM_DIG_IN = 8;
            public const int NUM_ANA_IN = 4;
            /// <summary>
            /// Serves both as the channel number that marks the DALI bus input and as the 0xFF byte
            /// mask when splitting parameters.
            /// </summary>
            public const int ANA_IN_DALI_BUS_INDEX = 0xFF;

            // Read-Write
            public static bool test_running_led_active = false;

            public static bool external_trigger_port_on = false;
            public static byte external_trigger_coupling_mode = 0;
            public static UInt16 external_trigger_coupling_mode_parameter = 0;

            /// <summary>
            /// Indexed by the parameter of DIGITAL_OUT replies; indexes of NUM_DIG_OUT or more are
            /// dropped.
            /// </summary>
            public static bool[] digital_out_on = new bool[NUM_DIG_OUT] { false, false, false, false };
            public static bool[] digital_switch_on = new bool[NUM_DIG_SW] { false, false, false, false, false, false };

            public static byte mains_stage_selected = 0;

            public static bool supply_on_dut_on = false;
            public static bool supply_on_dali_on = false;
            public static bool dali_terminal_dut_connected = false;
            public static bool dali_terminal_polarity_inverted = false;

            public static byte snubber_selected = 0;

            public static byte bps_stage_selected = 0;
            public static double bps_voltage_level = 0;
            public static double bps_current_limit = 0;

            public static byte transmitter_stage_selected = 0;
            private static double transmitter_high_level = 0;
            public static double transmitter_low_level = 0.0;
            public static byte basic_rise_time = 0;
            public static byte basic_fall_time = 0;

            public static double receiver_threshold_level = 0;

            public static byte reference_sink_stage_selected = 0;

            public static bool current_measure_terminal_force_bridge = false;

            // Read-Only
            public static double actual_transmitter_voltage_level = 0;
            public static bool clamping_mode_enable = false;
            public static double clamping_transmitter_voltage_level = 0;

            /// <summary>
            /// For each input, the flag and the level from the last DIGITAL_IN reply; the reply's
            /// first value is the flag and its second the level.
            /// </summary>
            public static bool[] digital_in_value_is_new = new bool[NUM_DIG_IN] { false, false, false, false, false, false, false, false };
            public static bool[] digital_in_value = new bool[NUM_DIG_IN] { false, false, false, false, false, false, false, false };

            public static bool[] analog_in_value_is_new = new bool[NUM_ANA_IN] { false, false, false, false };
            /// <summary>
            /// Raw analog readings per channel, converted by GetAnalogInValueInVoltage with the
            /// matching row of analog_in_reference.
            /// </summary>
            public static UInt16[] analog_in_value = new UInt16[NUM_ANA_IN] { 0, 0, 0, 0 };
            //Separate from other analog_in, must be acccessed with an extra know of eDaliBusSuppliedInput.
            //Should it be desired to present all the analog input voltages uniformly, then the device type
            // would have to be known by the PC Software. Which is not desirable.
            public static bool analog_in_value_dali_bus_is_new = false;
            public static UInt16 analog_in_value_dali_bus = 0;


            /// <summary>
            /// One byte per scope sample index, 0x8000 in all.
            /// </summary>
            public static byte[] scope_value = new byte[NUM_SCOPE_DATA];
            public static byte scope_current_value = 0;

            public static bool current_receiver_level = false;
            public static bool current_measure_terminal_used = false;
            public static bool current_mains_in = false;
            public static bool current_dut_mains_in = false;

            public static double current_temperature = 0;

            // Reference values
            public static UInt16[,] analog_in_reference = new UInt16[NUM_ANA_IN,2] { { 0, 0 }, { 0, 0 }, { 0, 0 }, { 0, 0 } };
            /// <summary>
            /// Slots 0 and 1 are the DALI bus lower and upper references, and slots 2 to 6 the
            /// thresholds of the piecewise mapping. Reset leaves this and the other reference
            /// arrays unchanged.
            /// </summary>
            public static UInt16[] analog_in_reference_dali_bus = new UInt16[2 + NUM_ADDITIONAL_ANA_IN_DALI_BUS_REFERENCES] { 0, 0, 0, 0, 0, 0, 0 };

            /// <summary>
            /// Lower and upper scope references used by GetScopeDataValueInVoltage.
            /// </summary>
            public static byte[] scope_reference = new byte[2] { 0, 0 };

            #region Value interpretation

            /// <summary>
            /// Converts a raw analog value to volts using the stored references, rounded to two
            /// decimals. A null value, or a channel that is neither below NUM_ANA_IN nor
            /// ANA_IN_DALI_BUS_INDEX, gives null.
            /// </summary>
            public static double? GetAnalogInValueInVoltage(byte input_number, UInt16? value)
            {
                if (value == null)
                    return null;
                
                if (input_number < NUM_ANA_IN)
                {
                    // Channel inputs map linearly from the lower and upper references onto -10 to
                    // +10 V. Example: lower 1000, upper 3000 and value 2000 give 1000 / 2000 * 20
                    // - 10 = 0.0, and value 3000 gives 10.0. Equal references make the double
                    // division yield infinity or NaN instead of throwing.
                    double min_value = analog_in_reference[input_number, MIN];
                    double max_value = analog_in_reference[input_number, MAX];
                   
                    // M-G2
                    return cNumbers.Round(((double)value - min_value) / (max_value - min_value) * 20.0 - 10.0, 2);
                }
                else if (input_number == ANA_IN_DALI_BUS_INDEX)
                {
                    // Diagnostic and sniffer devices use one linear map from slot 0 and slot 1
                    // onto 1 to 22.5 V. Example: references 100 and 1100 with value 600 give 500 /
                    // 1000 * 21.5 + 1 = 11.75.
                    if (cProbitDeviceInformation.IsProbitDiagnostic() || cProbitDeviceInformation.IsProbitSniffer())
                    {
                        double min_value = analog_in_reference_dali_bus[0];
                        double max_value = analog_in_reference_dali_bus[1];

                        double new_min = 1;
                        double new_max = 22.5;

                       return cNumbers.Round(((double)value - min_value) / (max_value - min_value) * (new_max - new_min) + new_min, 2);
                    }
                    else
                    {
                        // Other devices use the five values in slots 2 to 6 to split the range
                        // into six segments. These map onto 0-4, 4-8, 8-12, 12-16, 16-20 and
                        // 20-22.5 V, each interpolated linearly between its two references.
                        double min_value = analog_in_reference_dali_bus[0];
                        double max_value = analog_in_reference_dali_bus[1];

                        // map thresholds and values

                        double min_0_5_6_6 = analog_in_reference_dali_bus[2];
                        double min_6_6_8_89 = analog_in_reference_dali_bus[3];
                        double min_8_89_10 = analog_in_reference_dali_bus[4];
                        double min_10_12_5 = analog_in_reference_dali_bus[5];
                        double high = analog_in_reference_dali_bus[6];

                        double lower;
                        double upper;

                        double lower_v;
                        double upper_v;

                        // The first segment whose upper threshold exceeds the value is chosen,
                        // comparing as integers. Example: slot 2 = 200, slot 3 = 400 and value 300
                        // fall in the second segment, giving (300 - 200) / (400 - 200) * 4 + 4 =
                        // 6.0. Values at or above slot 6 use the top segment, which ends at the
                        // upper reference.
                        if ((int)value < (int)min_0_5_6_6)
                        {
                            lower = min_value;
                            upper = min_0_5_6_6;

                            lower_v = 0;
                            upper_v = 4;
                        }
                        else if ((int)value < (int)min_6_6_8_89)
                        {
                            lower = min_0_5_6_6;
                            upper = min_6_6_8_89;

                            lower_v = 4;
                            upper_v = 8;
                        }
                        else if ((int)value < (int)min_8_89_10)
                        {
                            lower = min_6_6_8_89;
                            upper = min_8_89_10;

                            lower_v = 8;
                            upper_v = 12;
                        }
                        else if ((int)value < (int)min_10_12_5)
                        {
                            lower = min_8_89_10;
                            upper = min_10_12_5;

                            lower_v = 12;
                            upper_v = 16;
                        }
                        else if ((int)value < (int)high)
                        {
                            lower = min_10_12_5;
                            upper = high;

                            lower_v = 16;
                            upper_v = 20;
                        }
                        else // (value >= (int)high)
                        {
                            lower = high;
                            upper = max_value;

                            lower_v = 20;
                            upper_v = 22.5;
                        }

                        return cNumbers.Round(((double)value - lower) / (upper - lower) * (upper_v - lower_v) + lower_v, 2);
                    }
                }
                return null;
            }

            /// <summary>
            /// Converts a scope byte to volts for any stored index or for
            /// SCOPE_CURRENT_VALUE_INDEX, using scope_reference. Other indexes, null values and
            /// device types other than Lab and Lab2 give null.
            /// </summary>
            public static double? GetScopeDataValueInVoltage(UInt16 scope_value_index, byte? value)
            {
                if (value == null)
                    return null;

                if (scope_value_index == SCOPE_CURRENT_VALUE_INDEX ||
                    scope_value_index < NUM_SCOPE_DATA)
                {
                    double min_value = scope_reference[0];
                    double max_value = scope_reference[1];

                    // Lab maps the reference range onto -6.5 to 22.5 V, a span of 29. Example:
                    // references 0 and 200 with value 100 give 0.5 * 29 - 6.5 = 8.0.
                    if (cProbitDeviceInformation.IsProbitLab())
                    {
                        // M-D
                        return cNumbers.Round(((double)value - min_value) / (max_value - min_value) * 29.0 - 6.5, 2);
                    }
                    else if (cProbitDeviceInformation.IsProbitLab2())
                    {
                        // Lab2 maps the reference range onto 0 to 22.5 V; the same example gives
                        // 11.25.
                        return cNumbers.Round(((double)value - min_value) / (max_value - min_value) * (22.5) + 0.0, 2);
                    }
                }

                return null;
            }

            #endregion

            /// <summary>
            /// Restores settings and measurements to their defaults after a reset or reboot event.
            /// Several settings get non-zero defaults, such as 16 for the BPS voltage and
            /// transmitter levels. Calibration and scope references are not touched, so references
            /// read earlier survive later resets.
            /// </summary>
            internal static void Reset()
            {
                test_running_led_active = false;

                external_trigger_port_on = false;
                external_trigger_coupling_mode = 0;
                external_trigger_coupling_mode_parameter = 0;

                for (int i = 0; i < NUM_DIG_OUT; i++)
                    digital_out_on[i] = false;

                for (int i = 0; i < NUM_DIG_SW; i++)
                    digital_switch_on[i] = false;

                mains_stage_selected = 0;

                supply_on_dut_on = false;
                supply_on_dali_on = false;
                dali_terminal_dut_connected = false;
                dali_terminal_polarity_inverted = false;

                snubber_selected = 0;

                bps_stage_selected = 0;
                bps_voltage_level = 16;
                bps_current_limit = 230;

                transmitter_stage_selected = 0;
                transmitter_high_level = 16;
                transmitter_low_level = 0;
                basic_rise_time = 8;
                basic_fall_time = 6;

                receiver_threshold_level = 8;

                reference_sink_stage_selected = 0;

                current_measure_terminal_force_bridge = false;

                actual_transmitter_voltage_level = 16;
                clamping_mode_enable = false;
                clamping_transmitter_voltage_level = 0;

                // Read-Only
                for (int i = 0; i < NUM_DIG_IN; i++)
                {
                    digital_in_value_is_new[i] = false;
                    digital_in_value[i] = false;
                }

                for (int i = 0; i < NUM_ANA_IN; i++)
                {
                    analog_in_value_is_new[i] = false;
                    analog_in_value[i] = 0;
                }

                analog_in_value_dali_bus_is_new = false;
                analog_in_value_dali_bus = 0;


                // All 0x8000 scope bytes are cleared one by one.
                for (int i = 0; i < NUM_SCOPE_DATA; i++)
                    scope_value[i] = 0;

                scope_current_value = 0;

                current_receiver_level = false;
                current_measure_terminal_used = false;
                current_mains_in = false;
                current_dut_mains_in = false;
                current_temperature = 0;
            }

            /// <summary>
            /// Walks a reply list and stores each valid item by category and id. The result is true
            /// when any valid RW, RO or CALIBRATION item was seen, even one whose id has no case;
            /// MISC and invalid items leave it false. Each case casts m_values by position to the
            /// type it expects, so a reply with another layout throws out of the loop and the
            /// remaining items are not stored.
            /// </summary>
            internal static bool UpdateDeviceValues(List<cDeviceData> device_data_values)
            {
                bool updated = false;

                // New device information is available
                // read all of them
                if (device_data_values != null)
                {
                    foreach (cDeviceData device_data in device_data_values)
                    {
                        if (cDeviceDataEnums.IsValid(device_data))
                        {
                            switch (device_data.m_data_type.m_category)
                            {
                                case cDeviceDataEnums.eDeviceDataCategory.RW:
                                    // Unknown ids fall back to SCOPE_CURRENT_VALUE, which no RW
                                    // case handles.
                                    cDeviceDataEnums.eDeviceDataID_ReadWrite device_data_enum_rw = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_ReadWrite>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_ReadWrite.SCOPE_CURRENT_VALUE);
                                    switch (device_data_enum_rw)
                                    {
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.RUNNING_LED_ACTIVE:
                                            test_running_led_active = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.EXTERNAL_TRIGGER:
                                            // EXTERNAL_TRIGGER carries three values in order: the
                                            // port state as a bool, the coupling mode as a byte
                                            // and its parameter as a ushort.
                                            external_trigger_port_on = ((cBool)device_data.m_values[0]).m_value;
                                            external_trigger_coupling_mode = ((cUChar)device_data.m_values[1]).m_value;
                                            external_trigger_coupling_mode_parameter = ((cUShort)device_data.m_values[2]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT:
                                            // The parameter selects the output; values of
                                            // NUM_DIG_OUT or more are ignored.
                                            ushort param_id = device_data.m_data_type.m_parameters;
                                            if (param_id < NUM_DIG_OUT)
                                                digital_out_on[param_id] = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH_ON:
                                            ushort param_ix = device_data.m_data_type.m_parameters;
                                            if (param_ix < NUM_DIG_SW)
                                                digital_switch_on[param_ix] = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                  
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.MAINS_STAGE_SELECTED:
                                            mains_stage_selected = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DUT_ON:
                                            supply_on_dut_on = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DALI_ON:
                                            supply_on_dali_on = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_TO_DUT:
                                            dali_terminal_dut_connected = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_POLARITY_INVERTED:
                                            dali_terminal_polarity_inverted = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.SNUBBER_SELECTED:
                                            snubber_selected = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_STAGE_SELECTED:
                                            bps_stage_selected = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_VOLTAGE_LEVEL:
                                            bps_voltage_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_CURRENT_LIMIT:
                                            bps_current_limit = ((cCurrent)device_data.m_values[0]).Current;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_STAGE_SELECTED:
                                            transmitter_stage_selected = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_HIGH_LEVEL:
                                            transmitter_high_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_LOW_LEVEL:
                                             transmitter_low_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.BASIC_FALL_TIME:
                                            basic_fall_time = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.BASIC_RISE_TIME:
                                            basic_rise_time = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.RECEIVER_THRESHOLD_LEVEL:
                                            receiver_threshold_level = ((cTVoltage)device_data.m_values[0]).Voltage;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.REFERENCE_SINK_STAGE_SELECTED:
                                            reference_sink_stage_selected = ((cUChar)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.CURRENT_MEASURE_TERMINAL_FORCE_BRIDGE:
                                            current_measure_terminal_force_bridge = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.ACTUAL_TRANSMITTER_VOLTAGE_LEVEL:
                                            actual_transmitter_voltage_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.CLAMPING_MODE_ENABLE:
                                            clamping_mode_enable = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadWrite.CLAMPING_TRANSMITTER_VOLTAGE_LEVEL:
                                            clamping_transmitter_voltage_level = ((cVoltage)device_data.m_values[0]).Voltage;
                                            break;
                                    }
                                    // Set for every valid RW item, even when its id matched no
                                    // case above.
                                    updated = true;
                                    break;
                                case cDeviceDataEnums.eDeviceDataCategory.RO:
                                    cDeviceDataEnums.eDeviceDataID_ReadOnly device_data_enum_ro = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_ReadOnly>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_ReadOnly.SCOPE_CURRENT_VALUE);
                                    switch (device_data_enum_ro)
                                    {
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.DIGITAL_IN:
                                            // Only the low byte of the parameter is the input
                                            // number, and inputs from NUM_DIG_IN up are ignored.
                                            // The flag is read before the range check.
                                            byte dig_in_num = (byte)(device_data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);
                                            bool dig_in_is_new = ((cBool)device_data.m_values[0]).m_value;
                                            if (dig_in_num < NUM_DIG_IN)
                                            {    
                                                digital_in_value_is_new[dig_in_num] = dig_in_is_new;
                                                digital_in_value[dig_in_num] = ((cBool)device_data.m_values[1]).m_value;
                                            }
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.ANALOG_IN:
                                            // A low byte of 0 to 3 updates the per-channel arrays,
                                            // 0xFF updates the separate DALI bus fields, and
                                            // anything else is dropped.
                                            byte ana_in_num = (byte)(device_data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);
                                            bool ana_in_is_new = ((cBool)device_data.m_values[0]).m_value;
                                            if (ana_in_num < NUM_ANA_IN)
                                            {
                                                analog_in_value_is_new[ana_in_num] = ana_in_is_new;
                                                analog_in_value[ana_in_num] = ((cUShort)device_data.m_values[1]).m_value;
                                            }
                                            //Should there be a calibration call, there are special case variables.
                                            else if (ana_in_num == ANA_IN_DALI_BUS_INDEX)
                                            {
                                                analog_in_value_dali_bus_is_new = ana_in_is_new;
                                                analog_in_value_dali_bus = ((cUShort)device_data.m_values[1]).m_value;
                                            }
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.SCOPE_DATA:
                                            // An index below NUM_SCOPE_DATA fills scope_value,
                                            // 0xFFFF fills scope_current_value, and all other
                                            // indexes are dropped.
                                            ushort scope_value_id = device_data.m_data_type.m_parameters;
                                            if (scope_value_id < NUM_SCOPE_DATA)
                                            {
                                                scope_value[scope_value_id] = ((cUChar)device_data.m_values[0]).m_value;

                                            }
                                            if (scope_value_id == SCOPE_CURRENT_VALUE_INDEX)
                                            {
                                                scope_current_value = ((cUChar)device_data.m_values[0]).m_value;
                                            }

                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_RECEIVER_LEVEL:
                                            current_receiver_level = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.MEASURE_TERMINAL_USED:
                                            current_measure_terminal_used = ((cBool)device_data.m_values[0]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_MAINS_IN:
                                            // This item carries two bools, stored in
                                            // current_mains_in and current_dut_mains_in in that
                                            // order.
                                            current_mains_in = ((cBool)device_data.m_values[0]).m_value;
                                            current_dut_mains_in = ((cBool)device_data.m_values[1]).m_value;
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_ReadOnly.TEMPERATURE:
                                            current_temperature = ((cTemperature)device_data.m_values[0]).Temperature;
                                            break;
                                    }
                                    updated = true;
                                    break;
                                case cDeviceDataEnums.eDeviceDataCategory.CALIBRATION:
                                    cDeviceDataEnums.eDeviceDataID_Calibration device_data_enum_ca = cEnum.GetEnum<cDeviceDataEnums.eDeviceDataID_Calibration>(device_data.m_data_type.m_id, cDeviceDataEnums.eDeviceDataID_Calibration.MAX); // Force access
                                    switch (device_data_enum_ca)
                                    {
                                        case cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN_REFERENCE:
                                            // The low byte is the reference slot and the high byte
                                            // the channel. Example: 0x0201 gives slot 1 of channel
                                            // 2, so analog_in_reference[2, MAX]. 0xFF04 gives slot
                                            // 4 of the DALI bus, so
                                            // analog_in_reference_dali_bus[4].
                                            byte ana_in_par_type = (byte)(device_data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);
                                            byte ana_in_ref = (byte)((device_data.m_data_type.m_parameters >> 8) & ANA_IN_DALI_BUS_INDEX);
                                            if (ana_in_par_type < (int)MIN_MAX && ana_in_ref < NUM_ANA_IN)
                                            {
                                                analog_in_reference[ana_in_ref, ana_in_par_type] = ((cUShort)device_data.m_values[0]).m_value;
                                            }
                                            else
                                            {
                                                // Slots 7 and above are dropped, matching the
                                                // seven-element DALI bus array; slots on other
                                                // channels are dropped too.
                                                if (ana_in_par_type < (int)7 && ana_in_ref == ANA_IN_DALI_BUS_INDEX) 
                                                {
                                                    analog_in_reference_dali_bus[ana_in_par_type] = ((cUShort)device_data.m_values[0]).m_value;
                                                }
                                            }
                                            break;
                                        case cDeviceDataEnums.eDeviceDataID_Calibration.SCOPE_REFERENCE:
                                            // Only slots 0 and 1 exist; other slots are dropped.
                                            byte scope_par_type = (byte)(device_data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);

                                            if (scope_par_type < 2)
                                            {
                                                scope_reference[scope_par_type] = ((cUChar)device_data.m_values[0]).m_value;
                                            }
                                            break;
                                        default:
                                            // Unknown / Not supported value
                                            break;
                                    }
                                    updated = true;
                                    break;
                                // MISC items are accepted but neither stored nor counted as an
                                // update.
                                case cDeviceDataEnums.eDeviceDataCategory.MISC:
                                    // Unknown / Not supported category
                                    break;
                            }
                        }

                    }
                }

                return updated;
            }
        }
       
        #endregion
    }
}
