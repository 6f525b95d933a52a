/*
 * Implements the test-sequence control interfaces of cSequenceWrapper. It writes run parameters
 * into the static fields of cBasicTestsequenceParameters and forwards gear, DALI sniffer and KNX
 * requests to the connected Probit and Falcon interfaces. StartTests and StopTests bracket a run:
 * both push parameters through SetUserTestparameters, apply transmitter and default-state settings
 * and switch the test-running LED, and StopTests also closes both KNX connections. Gear and
 * sniffer calls try the primary Probit before the secondary and accept only a device that reports
 * itself as a gears unit. The gear calls and the KNX group write block on a cSessionResult tagged
 * with m_app_id and report through MessageEventStepResult unless low-priority messages are
 * suppressed.
 */
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitBench.FalconFramework;
using ProbitBench.ProbitFramework;
using ProbitConstants.KNX.Defines;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.TimeElement;
using SupportLibrary.List;
using System.Collections.Generic;
using System.Linq;
using static ProbitBench.CommunicationHandler.cCommunicationHandler;

namespace ProbitBench.SequenceWrapper
{
    /// <summary>
    /// Implements the interfaces for the tests sequences by wrapping the [cCommunicationHandler]. <para/>
    ///
    /// The implementations of the methods, which are provided by [iSequencesControl_General], assume <br/>
    /// <see cref="cSequenceWrapper.m_app_id" /> as ID of the currently running tests to continue/pause tests.
    /// </summary>
    internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlDSS, iSequencesControlGears, iSequencesControlKNX
    {
        #region iSequencesControlEd1

        /// <summary>
        /// Copies member of [cBasicTestsequenceParameters_Ed1] and [cBasicTestsequenceParameters] to local members, which know tests detail options<br/>
        /// Please make sure that this instance is initialized before making changes for test prarameters in tests classes<br/>
        /// <br/>
        /// If parameters are NULL, test system has to use default parameters.
        /// </summary>
        /// <param name="test_system_parameters">General test specifications for test sequence used by a tests system (like Probit)</param>
        /// <param name="ed1_test_parameters">Sepcific test parameters for ED1 emergency lighting devices</param>
        /// <param name="generic_test_parameters">Generic test parameters</param>
        private void SetUserTestparameters
        (
            cSequencesInternalParameters internal_parameters,
            cSequencesOptions test_system_parameters,
            cSequencesEd1Options ed1_test_parameters,
            cSequencesEd2Options ed2_test_parameters,
            cSequencesGenericOptions generic_test_parameters
         )
        {
            // Each of the five option groups is handled the same way. A non-null argument is
            // copied into the matching m_current_ member with SetFromOptions, and a null one makes
            // that member load its defaults. The groups are independent, so a caller may mix them:
            // passing only ed1_test_parameters leaves the other four members at their defaults.
            if (internal_parameters != null)
            {
                m_current_internal_parameters.SetFromOptions(internal_parameters);
            }
            else
            {
                m_current_internal_parameters.LoadDefaultSetting();
            }

            if (test_system_parameters != null)
            {
                m_current_test_system_parameters.SetFromOptions(test_system_parameters);
            }
            else
            {
                m_current_test_system_parameters.LoadDefaultSetting();
            }

            if (ed1_test_parameters != null)
            {
                m_current_ed1_test_parameters.SetFromOptions(ed1_test_parameters);
            }
            else
            {
                m_current_ed1_test_parameters.LoadDefaultSetting();
            }

            if (ed2_test_parameters != null)
            {
                m_current_ed2_test_parameters.SetFromOptions(ed2_test_parameters);
            }
            else
            {
                m_current_ed2_test_parameters.LoadDefaultSetting();
            }

            if (generic_test_parameters != null)
            {
                m_current_generic_test_parameters.SetFromOptions(generic_test_parameters);
            }
            else
            {
                m_current_generic_test_parameters.LoadDefaultSetting();
            }

            // Now copy from management options to global id test options of basic testsequences interface
            cBasicTestsequenceParameters.m_test_tree = m_current_internal_parameters.m_test_tree;
            // The static fields written from here on are read by the test sequence classes. They
            // must be written after the five member updates above, because they read the members,
            // not the arguments. Only the internal, test-system and ed1 members feed these fields;
            // ed2 and generic values stay in their members.
            cBasicTestsequenceParameters.m_used_edition = m_current_internal_parameters.m_used_edition;
            cBasicTestsequenceParameters.m_number_of_gears = m_current_internal_parameters.m_number_of_gears;

            // Only eFixedBool.YES counts as bus powered. Any other value of BusPoweredDevice,
            // including whatever the ed1 defaults hold, gives false.
            cBasicTestsequenceParameters.m_bus_powered_device = m_current_ed1_test_parameters.BusPoweredDevice == eFixedBool.YES;

            // This value and the two below ignore the arguments, so every call, including the one
            // from StopTests, puts the multi-master flag back to false and the receiver startup
            // time back to 450 ms.
            cBasicTestsequenceParameters.m_integrated_bps_device = false; // UI has no support yet for this
            
            cBasicTestsequenceParameters.m_multi_master_transmitter = false; //Default is false (isolated transmitter)

            cBasicTestsequenceParameters.m_extended_receiver_startup_time_after_power_on_in_ms = 450; //Default is 450 ms
            
            // Init some general test condition
            cBasicTestsequenceParameters.m_default_bps_enable = false;
            // The default test conditions are constants rewritten on every call. Whatever earlier
            // code stored in these fields therefore does not carry into the next StartTests or
            // StopTests.
            cBasicTestsequenceParameters.m_default_external_supply_on_dali = false;
            cBasicTestsequenceParameters.m_default_external_supply_on_dut = false;
            cBasicTestsequenceParameters.m_default_dali_connected = false;
            cBasicTestsequenceParameters.m_default_advanced_snubber_on = true;
            cBasicTestsequenceParameters.m_default_polarity_inverted = false; // Should stay off, Probit can't disconnect L/N

            cBasicTestsequenceParameters.m_default_all_outputs_connected = true;
            cBasicTestsequenceParameters.m_default_some_outputs_connected = true;
            cBasicTestsequenceParameters.m_default_all_outputs_short_circuit = false;
            cBasicTestsequenceParameters.m_default_some_outputs_short_circuit = false;

            cBasicTestsequenceParameters.m_default_battery_connected = true;
            cBasicTestsequenceParameters.m_default_dali_bus_short_circuit = false;
            cBasicTestsequenceParameters.m_default_dali_bus_load = false;
            cBasicTestsequenceParameters.m_default_transmitter_current_overshoot_circuit_connected = false;

            cBasicTestsequenceParameters.m_default_allow_current_measurement_state = false;
            cBasicTestsequenceParameters.m_default_trigger_output_state = false;
            cBasicTestsequenceParameters.m_default_trigger_coupling_mode = 0;
            cBasicTestsequenceParameters.m_default_trigger_coupling_mode_parameter = 0;

            // The overwrite values are taken from the members after the null handling above. When
            // ed1_test_parameters is null, the seven ed1 timings therefore come from its defaults.
            // The AC power cycle time comes from the test-system member.
            cBasicTestsequenceParameters.m_overwrite_ac_power_cycle_time_in_ms = m_current_test_system_parameters.m_ac_power_supply_cycle_time;
            cBasicTestsequenceParameters.m_overwrite_power_on_time = m_current_ed1_test_parameters.m_power_on_time;
            cBasicTestsequenceParameters.m_overwrite_preheat_time = m_current_ed1_test_parameters.m_preheat_time;
            cBasicTestsequenceParameters.m_overwrite_response_time = m_current_ed1_test_parameters.m_response_time;
            cBasicTestsequenceParameters.m_overwrite_reset_time = m_current_ed1_test_parameters.m_reset_time;
            cBasicTestsequenceParameters.m_overwrite_switch_on_time = m_current_ed1_test_parameters.m_switch_on_time;
            cBasicTestsequenceParameters.m_overwrite_switch_over_time = m_current_ed1_test_parameters.m_switch_over_time;
            cBasicTestsequenceParameters.m_overwrite_change_over_time = m_current_ed1_test_parameters.m_change_over_time;
        }

        /// <summary>
        /// Name and path of the test tree xml file
        /// </summary>
        /// <param name="test_file_path"></param>
        public void SetTestFilePath(string test_file_path)
        {
            // Stored only in a static field that SetUserTestparameters never touches, so the path
            // survives StartTests and StopTests until this method is called again.
            cBasicTestsequenceParameters.m_test_file_path = test_file_path;
        }

        /// <summary>
        /// Start tests sequences
        /// </summary>
        /// <param name="internal_parameters">Management parameters for test bench.</param>
        /// <param name="test_system_parameters">Global settings for Probit</param>
        /// <param name="ed1_test_parameters">Test specific settings for Ed1</param>
        /// <param name="ed2_test_parameters">Test specific settings for Ed2</param>
        /// <param name="generic_test_parameters">Test specific settings for interface</param>
        public void StartTests(cSequencesInternalParameters internal_parameters, cSequencesOptions test_system_parameters, cSequencesEd1Options ed1_test_parameters, cSequencesEd2Options ed2_test_parameters, cSequencesGenericOptions generic_test_parameters)
        {
            // Stop all bundled messages send by test steps
            StopBundleMessages();

            // Reset "MessageEventStepResult"
            SetMessageEventStepFormat();

            // Reset message suppressions
            SuppressMessagesHighPriority(false);
            SuppressMessagesLowPriority(false);

            // Set parameters and set default test system setting
            SetUserTestparameters(
                internal_parameters,
                test_system_parameters,
                ed1_test_parameters,
                ed2_test_parameters,
                generic_test_parameters
                );
            // Set test specific addition
            SetMultiMasterTransmitterMode();

            // SetMultiMasterTransmitterMode and these two calls run after SetUserTestparameters,
            // which has just set m_multi_master_transmitter to false and the receiver startup time
            // to 450 ms in cBasicTestsequenceParameters. Each of the eleven default-state
            // arguments below is default(eQool), the enum's zero value.
            SetExtendedReceiverStartupTimeAfterPowerOn();
            
            SetTransmitterStage();

            // Set default state stop
            SetDefaultStateStopBasic
                (
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool),
                default(eQool)
                );

            // Set state LED
            if (Primary_PBInterface != null)
            {
                // The thread blocks on WaitOne only when SetTestRunningLED accepts the call and
                // hands back a session. A refused call or a missing session is ignored, and the
                // session's outcome is not checked, so StartTests completes either way. The LED
                // always goes through Primary_PBInterface, even when the gears calls use the
                // secondary device.
                cSessionResult session_result = null;
                if (Primary_PBInterface.SetTestRunningLED(m_app_id, true, ref session_result))
                {
                    if (session_result != null)
                    {
                        session_result.WaitOne();
                    }
                }
            }
        }

        /// <summary>
        /// Stop tests sequences
        /// </summary>
        /// <param name="keep_states">If true, last state of Probit will be kept, otherwise default off state will be applied</param>
        public void StopTests(bool keep_states)
        {
            // Set state LED
            if (Primary_PBInterface != null)
            {
                // Same blocking LED handling as in StartTests, here switching the LED off before
                // any parameters or states are touched.
                cSessionResult session_result = null;
                if (Primary_PBInterface.SetTestRunningLED(m_app_id, false, ref session_result))
                {
                    if (session_result != null)
                    {
                        session_result.WaitOne();
                    }
                }
            }

            // Reset members to default settings
            SetUserTestparameters(m_current_internal_parameters, m_current_test_system_parameters, m_current_ed1_test_parameters, m_current_ed2_test_parameters, m_current_generic_test_parameters);
            // Reset test specific setting
            SetMultiMasterTransmitterMode();
            // The SetUserTestparameters call above passes the current members back in. None of
            // them is null, so each goes through SetFromOptions with its own values instead of
            // LoadDefaultSetting. What it does reset are the fixed static fields, such as the
            // multi-master flag and the 450 ms startup time.
            SetExtendedReceiverStartupTimeAfterPowerOn();
            SetTransmitterStage();
            // With keep_states false, the parameterless overload of SetDefaultStateStopBasic is
            // used. With true, eQool.KEEP is passed for every argument so the device keeps its
            // last state.
            if (keep_states == false)
            {
                // Set default state stop
                SetDefaultStateStopBasic();
            }
            else
            {
                // Global keep
                SetDefaultStateStopBasic
                    (
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP,
                    eQool.KEEP
                    );
            }

            // Both KNX connections are closed whatever keep_states is. Their return values are
            // ignored, so a missing Falcon interface does not affect StopTests.
            KnxCloseConnection();
            KnxCloseConnectionLessConnection();
        }

        /// <summary>
        /// Return the number of detected gears
        /// </summary>
        /// <returns>Number of gears</returns>
        public uint GetNumberOfGears()
        {
            // The primary Probit wins when it is connected and is a gears device; otherwise the
            // secondary is checked the same way. For example, a primary that is connected but not
            // a gears device, with a gears secondary, returns the secondary's m_num_ballasts. A
            // result of 0 cannot be told apart from a gears device reporting zero ballasts.
            if (cProbitFramework.Probit_IsConnected())
            {
                if (cProbitFramework.cProbitDeviceInformation.IsProbitGears())
                {
                    return cProbitFramework.cProbitDeviceInformation.m_num_ballasts;
                }
            }

            if (cProbitSecondaryFramework.Probit_IsConnected())
            {
                if (cProbitSecondaryFramework.cProbitDeviceInformation.IsProbitGears())
                {
                    return cProbitSecondaryFramework.cProbitDeviceInformation.m_num_ballasts;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns a list of device types supported by the currently active Probit device.
        /// </summary>
        /// <returns>List of supported device tyeps</returns>
        public List<uint> GetSupportedDeviceTypes()
        {
            // Uses the same primary-then-secondary order as GetNumberOfGears. The returned values
            // are zero-based positions, not the numbers in the method names: type 201 maps to 0
            // and 211 to 10. For example, a device supporting only 202 and 205 yields [1, 4].
            if (cProbitFramework.Probit_IsConnected())
            {
                if (cProbitFramework.cProbitDeviceInformation.IsProbitGears())
                {
                    List<uint> supported_device_types = new List<uint>();
                    if(cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType201Supported())
                    {
                        supported_device_types.Add(0);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType202Supported())
                    {
                        supported_device_types.Add(1);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType203Supported())
                    {
                        supported_device_types.Add(2);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType204Supported())
                    {
                        supported_device_types.Add(3);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType205Supported())
                    {
                        supported_device_types.Add(4);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType206Supported())
                    {
                        supported_device_types.Add(5);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType207Supported())
                    {
                        supported_device_types.Add(6);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType208Supported())
                    {
                        supported_device_types.Add(7);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType209Supported())
                    {
                        supported_device_types.Add(8);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType210Supported())
                    {
                        supported_device_types.Add(9);
                    }
                    if (cProbitFramework.cProbitDeviceInformation.IsGearsDeviceType211Supported())
                    {
                        supported_device_types.Add(10);
                    }
                   
                    return supported_device_types;
                }
            }

            // Same mapping for the secondary device, reached only when the primary is not
            // connected or not a gears device.
            if (cProbitSecondaryFramework.Probit_IsConnected())
            {
                if (cProbitSecondaryFramework.cProbitDeviceInformation.IsProbitGears())
                {
                    List<uint> supported_device_types = new List<uint>();
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType201Supported())
                    {
                        supported_device_types.Add(0);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType202Supported())
                    {
                        supported_device_types.Add(1);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType203Supported())
                    {
                        supported_device_types.Add(2);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType204Supported())
                    {
                        supported_device_types.Add(3);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType205Supported())
                    {
                        supported_device_types.Add(4);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType206Supported())
                    {
                        supported_device_types.Add(5);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType207Supported())
                    {
                        supported_device_types.Add(6);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType208Supported())
                    {
                        supported_device_types.Add(7);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType209Supported())
                    {
                        supported_device_types.Add(8);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType210Supported())
                    {
                        supported_device_types.Add(9);
                    }
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsGearsDeviceType211Supported())
                    {
                        supported_device_types.Add(10);
                    }
                    return supported_device_types;
                }
            }
            // Null, not an empty list, means no connected gears device. An empty list means a
            // gears device that supports none of the eleven types.
            return null;
        }
        #endregion iSequencesControlEd1

        #region iSequencesControlGears
        /// <summary>
        /// Send GearData_Interface to selected gears
        /// </summary>
        /// <param name="variable">Type of GeardDataValue to set</param>
        /// <param name="gear_numbers">Numbers of gears, which should change att</param>
        /// <returns>True if no error occured, fals otherwise</returns>
        public bool SetGearDataValue(aGearDataValue variable, params int[] gear_numbers)
        {
            // Wraps the single value in a one-element list and forwards it to the list overload.
            // gear_numbers passes through unchanged, so omitting it gives an empty array.
            return SetGearDataValue(cList<aGearDataValue>.CreateList(variable), gear_numbers);
        }

        /// <summary>
        /// Send GearData_Interface to selected gears
        /// </summary>
        /// <param name="variables">Types of GeardDataValue to set</param>
        /// <param name="gear_numbers">Numbers of gears, which should change att</param>
        /// <returns>True if no error occured, fals otherwise</returns>
        public bool SetGearDataValue(List<aGearDataValue> variables, params int[] gear_numbers)
        {
            // Returns false without sending anything when no gears interface is selected or
            // variables is null or empty.
            if(CurrentProbitGearsInterface != null) 
            {
                if (variables != null && variables.Count > 0)
                {
                    cSessionResult session_result = null;
                    cGearsAddressMask gear_adresss = null;
                    // A null and an empty gear_numbers take the same path and build the mask from
                    // true instead of from numbers. Only a non-empty array is turned into a mask
                    // of the listed gears.
                    if (gear_numbers == null)
                    {
                        gear_adresss = new cGearsAddressMask(true);
                    }
                    else if (gear_numbers.Length == 0)
                    {
                        gear_adresss = new cGearsAddressMask(true);
                    }
                    else
                    {
                        gear_adresss = new cGearsAddressMask(gear_numbers);
                    }
                    // CreateGearsMessage gets false here and true in GetGearDataValue, together
                    // with the same variables list that becomes the sent data.
                    List<cGearData> data = cGearData.CreateFromVariables(variables.ToArray());
                    CreateGearsMessage(false, gear_adresss, variables);
                    // A true return only means the request was accepted. The outcome comes from
                    // the session after WaitOne, which blocks until it completes, and only
                    // FINISHED_OK counts as success.
                    bool ret = CurrentProbitGearsInterface.SetGearDataValue(m_app_id, gear_adresss, data, ref session_result);
                    if (ret)
                    {
                        session_result.WaitOne();
                        ret = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                        // The step result is reported only when the request was accepted and
                        // low-priority messages are not suppressed. A refused request returns
                        // false without any message.
                        if(m_suppress_messages_low_priority == false)
                        {
                            MessageEventStepResult(ret);
                        }
                    }
                    return ret;
                }
            }
            return false;
        }

        /// <summary>
        /// Get GearData_Interface from selected gear
        /// </summary>
        /// <param name="variable">Type of GeardDataValue to get</param>
        /// <param name="gear_number">Numbers of gear, which should be red</param>
        /// <param name="result">Result of read data</param>
        /// <returns>True if no error occured, fals otherwise</returns>
        public bool GetGearDataValue(aGearDataValue variable, byte gear_number, ref cGearsResultTestsequences result)
        {
            // Forwards a single value as a one-element list to the list overload.
            return GetGearDataValue(cList<aGearDataValue>.CreateList(variable), gear_number, ref result);
        }

        /// <summary>
        /// Get GearData_Interface from selected gear
        /// </summary>
        /// <param name="variables">Types of GeardDataValue to get</param>
        /// <param name="gear_number">Numbers of gear, which should be red</param>
        /// <param name="result">Result of read data</param>
        /// <returns>True if no error occured, fals otherwise</returns>
        public bool GetGearDataValue(List<aGearDataValue> variables, byte gear_number, ref cGearsResultTestsequences result)
        {
            // Same early false returns as SetGearDataValue. The result is not touched on those
            // paths, so a caller-supplied result keeps its old content and valid flag.
            if (CurrentProbitGearsInterface != null)
            {
                if (variables != null && variables.Count > 0)
                {
                    // A null result is created here and, since it is passed by ref, handed back to
                    // the caller. Init runs on both new and reused objects before the request.
                    if (result == null)
                    {
                        result = new cGearsResultTestsequences();
                    }

                    result.Init();
                    cSessionResult session_result = null;
                    List<cGearDataType> data_types = new List<cGearDataType>();
                    // Null entries are left out of the requested data types, but the full
                    // variables list, nulls included, still reaches CreateGearsMessage.
                    foreach (aGearDataValue elem in variables)
                    {
                        if (elem != null)
                        {
                            data_types.Add(elem.m_data_type);
                        }
                    }

                    // The one-gear mask is built only for the message event; the request below
                    // sends gear_number directly.
                    CreateGearsMessage(true, new cGearsAddressMask(new int[] { gear_number }), variables);
                    bool ret = CurrentProbitGearsInterface.GetGearDataValue(m_app_id, gear_number, data_types, ref session_result);
                    if (ret)
                    {
                        session_result.WaitOne();
                        // From here ret becomes true only if the whole reply checks out. A
                        // FINISHED_OK session whose data fails any check below still returns
                        // false.
                        ret = false;
                        if (session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK)
                        {
                            // The last API result is read positionally: element 0 is the callback
                            // parameter type, element 1 the cTimeElement and element 2 a count.
                            // Only a TIME_ELEMENT type leads to parsing; anything else leaves
                            // type_time_element at UNKOWN.
                            object[] result_params = session_result.GetLastAPIResult();
                            if(result_params != null)
                            {
                                cCommunicationHandler.eCallbackParameterType type_time_element = eCallbackParameterType.UNKOWN;
                                if (result_params[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                                {
                                    type_time_element = (cCommunicationHandler.eCallbackParameterType)result_params[0];
                                }

                                if(type_time_element == eCallbackParameterType.TIME_ELEMENT)
                                {
                                    cTimeElement data = (cTimeElement)result_params[1];
                                    int param_count = (int)result_params[2];

                                    if (param_count >= 0)
                                    {
                                        string name_command = "";
                                        // The reply must name GetGearDataValue both in its APIName
                                        // entry and in its tag, so a reply from another API
                                        // arriving in this session is not parsed.
                                        if (data.GetData("APIName", ref name_command) && name_command.Equals("GetGearDataValue"))
                                        {
                                            if ((ProbitConstants.Tag.Defines.eTriggeredEventTag)data.GetTag() == ProbitConstants.Tag.Defines.eTriggeredEventTag.GetGearDataValue)
                                            {
                                                // Param[0] is a list in which entry 0 is the gear
                                                // address and entries 1 to length minus 1 are gear
                                                // data. With a list length of 3, the address comes
                                                // from Param[0][0] and data from Param[0][1] and
                                                // Param[0][2]. A length of 1 or 0 gives an empty
                                                // data list, and entries that read back as null are
                                                // dropped.
                                                int list_length = 0;
                                                data.GetData<int>("Param[0]List length", ref list_length);

                                                cUChar address = null;
                                                data.GetData<cUChar>("Param[0][0]", ref address);
                                                List<cGearData> data_list = new List<cGearData>();
                                                for (int list_it = 1; list_it < list_length; list_it++)
                                                {
                                                    cGearData data_temp = null;
                                                    data.GetData<cGearData>("Param[0][" + list_it.ToString() + "]", ref data_temp);
                                                    if (data_temp != null)
                                                    {
                                                        data_list.Add(data_temp);
                                                    }
                                                }

                                                // Data is accepted only when the reply addresses the
                                                // requested gear. A null or different address leaves
                                                // result.data as Init left it and ret false.
                                                if (address != null && address.m_value == gear_number)
                                                {
                                                    ret = true;
                                                    result.data = data_list;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        if(m_suppress_messages_low_priority == false)
                        {
                            MessageEventStepResult(ret);
                        }
                    }
                    // valid mirrors the return value on every path that reached the request,
                    // including a refused request and a reply that failed the checks.
                    result.valid = ret;
                    return ret;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets values of selected gears to default values.
        /// </summary>
        /// <param name="gear_numbers">Numbers of gears, which should be reset.</param>
        /// <returns>True if no error occured, fals otherwise</returns>
        public bool ResetGear(params int[] gear_numbers)
        {
            // Same address rule as SetGearDataValue: a null or empty gear_numbers builds the mask
            // from true, otherwise from the given numbers. The call blocks until the session
            // finishes and succeeds only on FINISHED_OK.
            if (CurrentProbitGearsInterface != null)
            {
                cSessionResult session_result = null;
                cGearsAddressMask gear_adresss = null;
                if (gear_numbers == null)
                {
                    gear_adresss = new cGearsAddressMask(true);
                }
                else if(gear_numbers.Length == 0)
                {
                    gear_adresss = new cGearsAddressMask(true);
                }
                else
                {
                    gear_adresss = new cGearsAddressMask(gear_numbers);
                }

                CreateGearsMessage("Reset", gear_adresss);
                bool ret = CurrentProbitGearsInterface.ResetGear(m_app_id, gear_adresss, ref session_result);
                if (ret)
                {
                    session_result.WaitOne();
                    ret = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(ret);
                    }
                }
                return ret;
            }
            return false;
        }

        /// <summary>
        /// Locks or unlocks the border muro state of gears simulation simulation. <br/>
        /// Please note that you should only send data via the Probit interface or 
        /// read gear data via the Probit if the simuation if locked.
        /// </summary>
        /// <param name="_lock">If true, gears simulation will be locked, elsewise unlocked</param>
        /// <returns>True if no error occured, fals otherwise</returns>
        public bool LockGearsSimulation(bool _lock)
        {
            // Locking and unlocking differ only in the message text. The request, the blocking
            // wait, the FINISHED_OK check and the step report match the other gear calls.
            if (CurrentProbitGearsInterface != null)
            {
                cSessionResult session_result = null;

                if (_lock)
                {
                    CreateGearsMessage("Lock gears simulation");
                }
                else
                {
                    CreateGearsMessage("Unlock gears simulation");
                }

                bool ret = CurrentProbitGearsInterface.LockGearsSimulation(m_app_id, _lock, ref session_result);
                if (ret)
                {
                    session_result.WaitOne();
                    ret = session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(ret);
                    }
                }

                return ret;
            }

            return false;
        }
        #endregion iSequencesControlGears

        #region iSequencesControlDSS
        /// <summary>
        /// Returns true if the DALI sniffer is available
        /// </summary>
        /// <returns></returns>
        public bool IsDALISnifferAvailable()
        {
            // True only for a primary Probit that is connected and is a gears device. A secondary
            // gears device gives false. A primary that is connected but not a gears device falls
            // through to the secondary check, which also ends in false.
            if (cProbitFramework.Probit_IsConnected())
            {
                if (cProbitFramework.cProbitDeviceInformation.IsProbitGears())
                {
                    return true;
                }
            }
            if (cProbitSecondaryFramework.Probit_IsConnected())
            {
                if (cProbitSecondaryFramework.cProbitDeviceInformation.IsProbitGears())
                {
                    // Not supported yet
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves all monitor data from Probit to local queue.
        /// </summary>
        /// <returns>Returns true if the monitor was started</returns>
        public bool DALISnifferStartMonitor()
        {
            // Both monitor reads below use the same guards. A false return means nothing was
            // started.
            if(IsDALISnifferAvailable() == false)
            {
                return false;
            }

            if(m_com_handler == null)
            {
                return false;
            }

            // Recording runs in m_drs of the communication handler. This method neither waits for
            // nor checks the start.
            m_com_handler.m_drs.StartSnifferMonitor();

            return true;
        }

        /// <summary>
        /// Returns the remaining monitor data and clears the monitor.
        /// </summary>
        /// <param name="protocol">Read protocol</param>
        /// <returns>Returns true if Monitor was started, false otherwise</returns>
        public bool DALISnifferStopMonitor(ref List<cDALISnifferMonitorData> protocol)
        {
            if (IsDALISnifferAvailable() == false)
            {
                return false;
            }

            if (m_com_handler == null)
            {
                return false;
            }

            // stop: true ends recording while collecting what is left. Each element is copied and
            // appended, so entries already in protocol are kept and the caller's list only grows.
            List<cDALISnifferMonitorData> hardware_monitor_elements = m_com_handler.m_drs.GetAllSnifferMonitorElements(stop: true);
            if(hardware_monitor_elements != null)
            {
                if(protocol == null)
                {
                    protocol = new List<cDALISnifferMonitorData>();
                }

                foreach(var monitor_element in hardware_monitor_elements)
                {
                    protocol.Add(monitor_element.GetCopy());
                } 
            }

            // True is returned once the guards pass, even when the handler returns null. In that
            // case protocol is left unchanged and may still be null.
            return true;
        }

        /// <summary>
        /// Returns remaining monitor data. Relevant check is if monitor is running.
        /// </summary>
        /// <param name="protocol"></param>
        /// <returns>Returns true if Monitor was started, false otherwise</returns>
        public bool DALISnifferFlushMonitor(ref List<cDALISnifferMonitorData> protocol)
        {
            if (IsDALISnifferAvailable() == false)
            {
                return false;
            }

            if (m_com_handler == null)
            {
                return false;
            }

            // This is the same as DALISnifferStopMonitor, except stop is false, so the monitor keeps its
            // data and keeps recording.
            List<cDALISnifferMonitorData> hardware_monitor_elements = m_com_handler.m_drs.GetAllSnifferMonitorElements(stop: false);
            // Handling of the returned elements matches DALISnifferStopMonitor: copies are
            // appended, and protocol is created only when it is null and elements exist.
            if (hardware_monitor_elements != null)
            {
                if (protocol == null)
                {
                    protocol = new List<cDALISnifferMonitorData>();
                }

                foreach (var monitor_element in hardware_monitor_elements)
                {
                    protocol.Add(monitor_element.GetCopy());
                }
            }

            return true;
        }
        #endregion iSequencesControlDSS

        #region iPB_Interface

        /// <summary>
        /// Selects the Probit interface used by the gear calls and is evaluated on every access. It
        /// returns the primary when it is connected and a gears device, otherwise the secondary
        /// under the same test, otherwise null, which makes every gear method return false. Because
        /// it is recomputed, two gear calls in one sequence can reach different devices if
        /// connections change between them.
        /// </summary>
        private cProbitInterface CurrentProbitGearsInterface 
        { 
            get
            {
                if (cProbitFramework.Probit_IsConnected())
                {
                    if (cProbitFramework.cProbitDeviceInformation.IsProbitGears())
                    {
                        return Primary_PBInterface;
                    }
                }

                if (cProbitSecondaryFramework.Probit_IsConnected())
                {
                    if (cProbitSecondaryFramework.cProbitDeviceInformation.IsProbitGears())
                    {
                        return Secondary_PBInterface;
                    }
                }

                return null;
            }
        }
        #endregion iPB_Interface

        #region iSequencesControlKNX
        /// <summary>
        /// This method and the next two return false when cFalconFramework.FalconInterface is null,
        /// and otherwise pass the Falcon call's result straight through.
        /// </summary>
        public bool KnxOpenConnectionLessConnection()
        {
            if(cFalconFramework.FalconInterface != null)
            {
                return cFalconFramework.FalconInterface.OpenGroupConnection();
            }
            return false;
        }

        public bool KnxCloseConnectionLessConnection()
        {
            if (cFalconFramework.FalconInterface != null)
            {
                return cFalconFramework.FalconInterface.CloseGroupConnection();
            }
            return false;
        }

        public bool KnxIsConnectionLessConnectionOpened()
        {
            if (cFalconFramework.FalconInterface != null)
            {
                return cFalconFramework.FalconInterface.IsGroupConnectionOpened();
            }
            return false;
        }
        /// <summary>
        /// Returns true whenever the Falcon interface exists; the start itself is not checked.
        /// </summary>
        public bool KnxStartGroupMonitor()
        {
            if (cFalconFramework.FalconInterface != null)
            {
                cFalconFramework.FalconInterface.StartGroupMonitor();
                return true;
            }
            return false;
        }
        /// <summary>
        /// stop: true ends the group monitor. Each Falcon record is converted into a
        /// cKNXGroupMonitorData, with its callback and message types cast to int, and appended to
        /// protocol. protocol is created only when it is null and records exist. True is returned
        /// even when no records came back.
        /// </summary>
        public bool KnxStopGroupMonitor(ref List<cKNXGroupMonitorData> protocol)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                List<FalconAccess.cFalconAccess.cGroupMonitorData>  protocol_knx = null;
                cFalconFramework.FalconInterface.GetGroupMonitorProtocol(ref protocol_knx, stop: true);

                if(protocol_knx != null)
                {
                    if(protocol == null)
                    {
                        protocol = new List<cKNXGroupMonitorData>();
                    }
                    foreach(var group_element in protocol_knx)
                    {
                        cKNXGroupMonitorData knx_monitor_element = new cKNXGroupMonitorData(
                            (int)group_element.m_callback_type,
                            group_element.m_group_address,
                            group_element.m_error,
                            group_element.m_priority,
                            group_element.m_routing_count,
                            group_element.m_data,
                            (int)group_element.m_msg_type,
                            group_element.m_msg
                            );
                        protocol.Add(knx_monitor_element);
                    }
                }
                return true;

            }
            return false;
        }

        /// <summary>
        /// Same conversion and appending as KnxStopGroupMonitor, but stop: false leaves the group
        /// monitor running.
        /// </summary>
        public bool KnxFlushGroupMonitor(ref List<cKNXGroupMonitorData> protocol)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                List<FalconAccess.cFalconAccess.cGroupMonitorData> protocol_knx = null;
                cFalconFramework.FalconInterface.GetGroupMonitorProtocol(ref protocol_knx, stop: false);

                if (protocol_knx != null)
                {
                    if (protocol == null)
                    {
                        protocol = new List<cKNXGroupMonitorData>();
                    }
                    foreach (var group_element in protocol_knx)
                    {
                        cKNXGroupMonitorData knx_monitor_element = new cKNXGroupMonitorData(
                            (int)group_element.m_callback_type,
                            group_element.m_group_address,
                            group_element.m_error,
                            group_element.m_priority,
                            group_element.m_routing_count,
                            group_element.m_data,
                            (int)group_element.m_msg_type,
                            group_element.m_msg
                            );
                        protocol.Add(knx_monitor_element);
                    }
                }
                return true;

            }
            return false;
        }


        /// <summary>
        /// Builds the payload from knx_data according to the data type, most significant byte
        /// first. It then writes the payload to the group address formatted as main/middle/group,
        /// for example 1/2/3.
        /// </summary>
        public bool KnxGroupDataWrite(byte main_group, byte middle_group, byte group_address, cKNXDefines.eKnxDataType knx_data_type, long knx_data)
        {
            if (cFalconFramework.FalconInterface != null)
            {
                CreateKNXMessage(false, main_group, middle_group, group_address, knx_data_type, knx_data);
                // enable_bit is set only for the one-byte types in the first case group.
                // CHAR_ASCII also sends one byte but leaves it false. A data type with no case
                // sends an empty byte list with enable_bit false.
                bool enable_bit = false;
                List<byte> data_bytes = new List<byte>();
                switch (knx_data_type)
                {
                    // Only the low byte of knx_data is sent, so 0x1FF becomes 0xFF.
                    case cKNXDefines.eKnxDataType.BOOLEAN:
                    case cKNXDefines.eKnxDataType.TIMESTAMP:
                    case cKNXDefines.eKnxDataType.INTEGER_8B:
                    case cKNXDefines.eKnxDataType.INTEGER_U_8B:
                    case cKNXDefines.eKnxDataType.ENUM8_BYTE:
                    case cKNXDefines.eKnxDataType.SCALAR_BYTE:
                    case cKNXDefines.eKnxDataType.PERCENT_BYTE:
                        {
                            enable_bit = true;
                            data_bytes.Add((byte)(knx_data & 0xFF));
                        }
                        break;
                    case cKNXDefines.eKnxDataType.CHAR_ASCII:
                        {
                            // ASCII, ISO has to be send with Probit getters ans setters
                            data_bytes.Add((byte)(knx_data & 0xFF));
                        }
                        break;
                    // Two bytes, high byte first: knx_data 0x1234 gives 0x12, 0x34, and bits above
                    // the low 16 are dropped.
                    case cKNXDefines.eKnxDataType.TWO_OCTED_UNSIGNED_VALUE:
                        {
                           //KNX unit16
                            data_bytes.Add((byte)((knx_data >> 8) & 0xFF));
                            data_bytes.Add((byte)(knx_data & 0xFF));
                        }
                        break;
                    // Three bytes taken from bits 23 down to 0: knx_data 0x0A1E2D gives 0x0A,
                    // 0x1E, 0x2D.
                    case cKNXDefines.eKnxDataType.TIME:
                        {
                            //00 Mon/Sun (mask 0x00E0), 00-23 Hour (0x1110011-1), 00-59 Min, 00-59 Sec
                            data_bytes.Add((byte)((knx_data >> 16) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 8) & 0xFF));
                            data_bytes.Add((byte)(knx_data & 0xFF));
                        }
                        break;
                    // The low 32 bits as four bytes. A negative long still gives its
                    // two's-complement low bytes, so -1 becomes four 0xFF bytes.
                    case cKNXDefines.eKnxDataType.INTEGER_U_4B:
                        {
                            //Probit API: Onlye unsigned is supported, type has to be casted
                            data_bytes.Add((byte)((knx_data >> 24) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 16) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 8) & 0xFF));
                            data_bytes.Add((byte)(knx_data & 0xFF));
                        }
                        break;
                    // All eight bytes of the long, high byte first.
                    case cKNXDefines.eKnxDataType.INTEGER_U_8B_2:
                        {
                            //Probit API: Onlye unsigned is supported, type has to be casted
                            data_bytes.Add((byte)((knx_data >> 56) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 48) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 40) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 32) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 24) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 16) & 0xFF));
                            data_bytes.Add((byte)((knx_data >> 8) & 0xFF));
                            data_bytes.Add((byte)(knx_data & 0xFF));
                        }
                        break;
                    
                }

                cSessionResult session_result = null;
                // ret only reports whether the write was accepted and a session returned. After
                // WaitOne, the FINISHED_OK check feeds only the step message, not the return
                // value.
                bool ret = cFalconFramework.FalconInterface.WriteGroupData(m_app_id, main_group + "/" + middle_group + "/" + group_address, 3, 6, enable_bit, data_bytes, ref session_result);
                if (ret)
                {
                    session_result.WaitOne();
                    if (m_suppress_messages_low_priority == false)
                    {
                        MessageEventStepResult(session_result.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK);
                    }
                }
                return ret;

            }
            return false;
        }

        #endregion iSequencesControlKNX
    }
}
