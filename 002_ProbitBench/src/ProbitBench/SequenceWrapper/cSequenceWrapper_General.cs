using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SupportLibrary.MessageBox;

using GeneralInterfaces;

using ProbitConstants.Probit.Defines;



using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;


namespace ProbitBench.SequenceWrapper
{
    internal partial class cSequenceWrapper
    {
        //---------------------------------------------------------------------

        private bool ShortCircuitSomeOutputs(eQool short_circuit, string test_name = null, string manual_mode_user_action = null)
        {
            // IGNORE leaves the relay as it is: nothing is switched, no step is logged and the
            // extended result is not written here, yet the call still reports success to the
            // sequence.
            if (short_circuit == eQool.QOOL_IGNORE)
            {
                return true;
            }

            // DEFAULT is resolved against m_default_some_outputs_short_circuit, so a sequence that
            // leaves this option unset gets the configured default.
            if (short_circuit == eQool.QOOL_DEFAULT)
            {
                short_circuit = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_some_outputs_short_circuit);
            }

            // IGNORE has already returned and DEFAULT has been replaced, so only the remaining
            // eQool states reach this conversion.
            bool short_circuit_bool = (bool)cBoolHandler.FromQool(short_circuit);

            // A relay that is not automatic cannot be switched by the bench. The operator is asked
            // to switch it and the method counts the request as done.
            if (!m_current_test_system_parameters.SomeOutputsShortCircuitRelay.IsAutomatic)
            {
                // The requested state is stored before the prompt because nothing checks it
                // afterwards, so the current field holds what was asked for, not a measured state.
                cBasicTestsequenceParameters.m_current_some_outputs_short_circuit = short_circuit_bool;

                if (cBasicTestsequenceParameters.m_current_some_outputs_short_circuit)
                {
                    // A caller-supplied text takes precedence. The built-in text is used only when
                    // the argument is null or empty, so an empty string behaves like null.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt for closing the short circuit; the caller's text is kept
                        // when one was given.
                        manual_mode_user_action = "Apply short circuit to some light outputs / lamps";
                    }
                }
                else
                {
                    // The same null-or-empty test for the removal case; a caller's text is shown
                    // for either direction.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt for opening the short circuit again.
                        manual_mode_user_action = "Remove short circuit from some light outputs / lamps";
                    }
                }

                // Step logging depends on the low-priority flag, but the message box below is
                // shown either way, so suppressing messages never skips the operator prompt.
                if (!m_suppress_messages_low_priority)
                {
                    // Opens the step with the same text the operator is about to see, so the log
                    // and the dialog match.
                    this.MessageEventStep(manual_mode_user_action);
                }

                // The return value of Show is not read, so whichever button is clicked, this
                // branch ends in success.
                SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The step is evaluated as passed without any check, because a manual relay has no
                // feedback to compare against.
                if (!m_suppress_messages_low_priority)
                {
                    // The middle field carries the relay's text, so the log shows which relay the
                    // operator was asked to switch.
                    this.MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.SomeOutputsShortCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.SomeOutputsShortCircuitRelay.ToString(), "-" });

                // The manual path always returns true once the prompt has been shown; a failure
                // can only come from the automatic path below.
                return true;
            }

            //-----------------------------------------------------------------

            if (!m_suppress_messages_low_priority)
            {
                // In automatic mode the step text comes only from the boolean; a
                // manual_mode_user_action passed by the caller is not used here.
                if (short_circuit_bool)
                {
                    this.MessageEventStep("Apply short circuit to some light outputs / lamps");
                }
                else
                {
                    this.MessageEventStep("Remove short circuit from some light outputs / lamps");
                }
            }

            //-----------------------------------------------------------------

            bool result = false;

            // With no primary interface, result stays false and the current state field is not
            // updated, but the step is still evaluated and the extended result still written
            // below.
            if (this.Primary_PBInterface != null)
            {
                // Must be set before CreateMappingList, because the stored field, not the local
                // boolean, is the value that gets mapped.
                cBasicTestsequenceParameters.m_current_some_outputs_short_circuit = short_circuit_bool;

                // Fixed relays pass false for ignore_digital_switch_delays_except_last; only
                // SwitchGeneric forwards a caller's choice for that option.
                List<cDeviceData> mapping_list = this.CreateMappingList(m_current_test_system_parameters.SomeOutputsShortCircuitRelay, cBasicTestsequenceParameters.m_current_some_outputs_short_circuit, false);

                // An empty list means the relay maps to no device outputs; nothing is sent and the
                // step counts as passed at the else branch.
                if (mapping_list.Count > 0)
                {
                    // Starts as null and is filled by SetDeviceDataValue through ref, which is why
                    // every later use is guarded by result.
                    cSessionResult session_result = null;
                    // A true return only means the request was accepted; the outcome is known
                    // after the wait and the GetResult check that follow.
                    result = this.Primary_PBInterface.SetDeviceDataValue(m_app_id, mapping_list, ref session_result);

                    if (result)
                    {
                        // Blocks until the session signals completion, so GetResult below reads a
                        // final outcome and not one still in progress.
                        session_result.WaitOne();
                    }

                    // Reached only when the send was accepted; a refused send keeps result false
                    // without waiting.
                    if (result)
                    {
                        // Any session outcome other than FINISHED_OK turns the result to false.
                        result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                    }
                }
                else
                {
                    // No outputs to switch counts as success, so a test system with no outputs
                    // assigned to this relay does not fail the sequence.
                    result = true;
                }
            }

            // Closes the step opened above with the real outcome, including the false left when
            // Primary_PBInterface is null.
            if (!m_suppress_messages_low_priority)
            {
                // Uses the same three-field layout as the extended result written below.
                this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.SomeOutputsShortCircuitRelay.ToString(), "-");
            }

            //-----------------------------------------------------------------

            this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.SomeOutputsShortCircuitRelay.ToString(), "-" });

            // The extended result has already been written for both success and failure, so
            // callers can read it whatever the returned value.
            return result;
        }

        //---------------------------------------------------------------------

        public bool ConnectBattery(eQool connect, string test_name = null)
        {
            // The public entry has no prompt-text parameter; passing null makes the private
            // overload use its built-in connect or disconnect text.
            return this.ConnectBattery(connect, test_name, null);
        }

        //---------------------------------------------------------------------

        private bool ConnectBattery(eQool connect, string test_name, string manual_mode_user_action)
        {
            // IGNORE skips switching, logging and the extended result, and still reports success.
            if (connect == eQool.QOOL_IGNORE)
            {
                return true;
            }

            if (connect == eQool.QOOL_DEFAULT)
            {
                // DEFAULT takes m_default_battery_connected from the sequence parameters.
                connect = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_battery_connected);
            }

            // Only states other than IGNORE and DEFAULT reach this conversion.
            bool connect_bool = (bool)cBoolHandler.FromQool(connect);

            // This method has no macro option, so a manual battery relay always ends in an
            // operator prompt and never fails as a macro request.
            if (!m_current_test_system_parameters.BatteryConnectRelay.IsAutomatic)
            {
                // Stored before the prompt, since the bench cannot confirm a manual switch.
                cBasicTestsequenceParameters.m_current_battery_connected = connect_bool;

                if (cBasicTestsequenceParameters.m_current_battery_connected)
                {
                    // A caller-supplied, non-empty text is used as given for either direction.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt when connecting.
                        manual_mode_user_action = "Connect battery";
                    }
                }
                else
                {
                    // Same null-or-empty test for the disconnect case.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt when disconnecting.
                        manual_mode_user_action = "Disconnect battery";
                    }
                }

                // Only the log step depends on the suppression flag; the dialog below is always
                // shown.
                if (!m_suppress_messages_low_priority)
                {
                    // The log step uses the same text as the dialog.
                    this.MessageEventStep(manual_mode_user_action);
                }

                // What the operator clicks is not read; the branch continues to a passed
                // evaluation in every case.
                SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Evaluated as passed, since the manual relay has no feedback.
                if (!m_suppress_messages_low_priority)
                {
                    // Records the battery relay's text as the middle field of the step.
                    this.MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.BatteryConnectRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.BatteryConnectRelay.ToString(), "-" });

                // The manual path returns true unconditionally.
                return true;
            }

            //-----------------------------------------------------------------

            if (!m_suppress_messages_low_priority)
            {
                // The automatic step text depends only on the requested state and ignores any
                // caller text.
                if (connect_bool)
                {
                    this.MessageEventStep("Connect battery");
                }
                else
                {
                    this.MessageEventStep("Disconnect battery");
                }
            }

            //-----------------------------------------------------------------

            bool result = false;

            // A null primary interface leaves result false and the battery state field unchanged.
            if (this.Primary_PBInterface != null)
            {
                // Set first because CreateMappingList is given this field as the value to map.
                cBasicTestsequenceParameters.m_current_battery_connected = connect_bool;

                // Fixed relay, so digital switch delays are never ignored here.
                List<cDeviceData> mapping_list = this.CreateMappingList(m_current_test_system_parameters.BatteryConnectRelay, cBasicTestsequenceParameters.m_current_battery_connected, false);

                // With no mapped outputs nothing is sent and the else branch reports success.
                if (mapping_list.Count > 0)
                {
                    cSessionResult session_result = null;
                    // Fills session_result by ref; the later waits run only when this returned
                    // true.
                    result = this.Primary_PBInterface.SetDeviceDataValue(m_app_id, mapping_list, ref session_result);

                    if (result)
                    {
                        // Waits for the session to finish before its result is read.
                        session_result.WaitOne();
                    }

                    if (result)
                    {
                        // Only FINISHED_OK counts as a successful battery switch.
                        result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                    }
                }
                else
                {
                    // No outputs mapped means nothing to switch, which counts as success.
                    result = true;
                }
            }

            if (!m_suppress_messages_low_priority)
            {
                // Closes the step with the real outcome.
                this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.BatteryConnectRelay.ToString(), "-");
            }

            //-----------------------------------------------------------------

            this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.BatteryConnectRelay.ToString(), "-" });

            // Returns the same value that was logged above.
            return result;;
        }

        //-----------------------------------------------------------------

        public bool ShortCircuitDALIBus(eQool short_circuit, string test_name = null)
        {
            // Public callers always get the direct path, because as_macro is fixed to false and no
            // prompt text is passed.
            return this.ShortCircuitDALIBus(short_circuit, test_name, null, false);
        }

        //---------------------------------------------------------------------

        private bool ShortCircuitDALIBus(eQool short_circuit, string test_name, string manual_mode_user_action, bool as_macro)
        {
            // IGNORE returns success with no switching and no logging.
            if (short_circuit == eQool.QOOL_IGNORE)
            {
                return true;
            }

            if (short_circuit == eQool.QOOL_DEFAULT)
            {
                // DEFAULT is replaced by m_default_dali_bus_short_circuit.
                short_circuit = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_dali_bus_short_circuit);
            }

            //-----------------------------------------------------------------

            bool short_circuit_bool = (bool)cBoolHandler.FromQool(short_circuit);

            // Manual relay path. In macro mode it stops at once, otherwise it prompts the operator
            // like the other relays.
            if (!m_current_test_system_parameters.DALIBusShortCircuitRelay.IsAutomatic)
            {
                // A manual relay cannot be added to a macro. The method returns false before
                // storing state, logging or prompting, so the caller learns the relay cannot be
                // driven this way.
                if (as_macro)
                {
                    return false;
                }

                //-------------------------------------------------------------

                cBasicTestsequenceParameters.m_current_dali_bus_short_circuit = short_circuit_bool;

                // The fallback text follows the stored requested state; a non-empty caller text is
                // used for either direction.
                if (cBasicTestsequenceParameters.m_current_dali_bus_short_circuit)
                {
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt for applying the bus short circuit.
                        manual_mode_user_action = "Apply short circuit to DALI bus";
                    }
                }
                else
                {
                    // Same null-or-empty test for the removal direction.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt for removing the bus short circuit.
                        manual_mode_user_action = "Remove short circuit at DALI bus";
                    }
                }
                

                // The log step is suppressible; the dialog is not.
                if (!m_suppress_messages_low_priority)
                {
                    // The logged step text matches the dialog text.
                    this.MessageEventStep(manual_mode_user_action);
                }

                // The button clicked is not read, so the manual path ends in success.
                SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Passed without any check, as the manual relay gives no feedback.
                if (!m_suppress_messages_low_priority)
                {
                    // The step names the DALI short circuit relay through its text.
                    this.MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.DALIBusShortCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.DALIBusShortCircuitRelay.ToString(), "-" });

                // Manual, non-macro calls always succeed once the prompt has been shown.
                return true;
            }

            //-----------------------------------------------------------------

            if (as_macro)
            {
                // The macro path logs the same step texts as the direct path below.
                if (!m_suppress_messages_low_priority)
                {
                    if (short_circuit_bool)
                    {
                        this.MessageEventStep("Apply short circuit to DALI bus");
                    }
                    else
                    {
                        this.MessageEventStep("Remove short circuit at DALI bus");
                    }
                }

                //-------------------------------------------------------------

                bool result = false;

                // The macro path needs both m_com_handler, to open and start the session, and the
                // interface, to add items; if either is null, result stays false and the state
                // field is unchanged.
                if ((m_com_handler != null) && (this.Primary_PBInterface != null))
                {
                    // Set before the mapping call so that the stored field is the value mapped.
                    cBasicTestsequenceParameters.m_current_dali_bus_short_circuit = short_circuit_bool;

                    // Starts at 0.0 and is overwritten by the mapping call through ref with the
                    // setup duration for this relay.
                    double duration_setup = 0.0;
                    // Same list as CreateMappingList would give, plus the setup duration needed
                    // before the first command.
                    List<cDeviceData> mapping_list = this.CreateMappingListWithSetupDuration(m_current_test_system_parameters.DALIBusShortCircuitRelay, cBasicTestsequenceParameters.m_current_dali_bus_short_circuit, false, ref duration_setup);

                    // Rounds to a whole number with halves away from zero: 2.5 becomes 3, 2.4
                    // becomes 2 and -0.5 becomes -1.
                    int delay_to_next_command = Convert.ToInt32(Math.Round(duration_setup, 0, MidpointRounding.AwayFromZero));
                    // Negative values are clamped to 0 before the later cast to uint; without the
                    // clamp, -1 would cast to 4294967295.
                    if (delay_to_next_command < 0)
                    {
                        delay_to_next_command = 0;
                    }

                    // An empty list skips opening a session entirely and counts as success.
                    if (mapping_list.Count > 0)
                    {
                        // Filled by OpenNewApplicationSession, then passed to each
                        // AddDeviceDataToMacro so all items join the same session.
                        cSessionResult session_result = null;
                        // Opens a new session for m_app_id with no retries; on failure no items
                        // are added and the session is not started.
                        result = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result);

                        if (result)
                        {
                            // Every mapped item is queued into the one session, in list order.
                            foreach (cDeviceData dd in mapping_list)
                            {
                                // The & in &= does not short-circuit, so every item is still
                                // offered to the macro after one fails, but a single false keeps
                                // the whole result false.
                                result &= this.Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, (uint)delay_to_next_command, ref session_result);

                                // Only the first command carries the setup delay and all later
                                // ones follow without delay; for example, a duration of 2.6 and
                                // three items give delays 3, 0 and 0.
                                delay_to_next_command = 0;
                            }
                        }

                        // The session starts only if opening succeeded and every item was added.
                        if (result)
                        {
                            // Queued on PROBIT_MEDIUM, the same queue used by every macro path in
                            // this file.
                            result = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                        }

                        // Waits only after a successful start; if opening, adding or starting
                        // failed, there is nothing to wait for.
                        if (result)
                        {
                            // Blocks until the started session has finished.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Only FINISHED_OK counts as a successful macro.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // No mapped outputs means nothing to queue; this counts as success and no
                        // session is opened.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the macro step with its real outcome.
                    this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.DALIBusShortCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.DALIBusShortCircuitRelay.ToString(), "-" });

                // The macro branch returns here, so the direct branch below runs only when
                // as_macro is false.
                return result;
            }
            else
            {
                // Direct path: same step texts, sent with SetDeviceDataValue instead of a macro
                // session.
                if (!m_suppress_messages_low_priority)
                {
                    if (short_circuit_bool)
                    {
                        this.MessageEventStep("Apply short circuit to DALI bus");
                    }
                    else
                    {
                        this.MessageEventStep("Remove short circuit at DALI bus");
                    }
                }

                //-------------------------------------------------------------
            
                bool result = false;

                // Unlike the macro path, only the interface is required here; m_com_handler is not
                // used.
                if (this.Primary_PBInterface != null)
                {
                    // Stored before mapping, since the field is the value passed to
                    // CreateMappingList.
                    cBasicTestsequenceParameters.m_current_dali_bus_short_circuit = short_circuit_bool;

                    // No setup duration is needed here because no delay is attached to a direct
                    // send.
                    List<cDeviceData> mapping_list = this.CreateMappingList(m_current_test_system_parameters.DALIBusShortCircuitRelay, cBasicTestsequenceParameters.m_current_dali_bus_short_circuit, false);

                    // An empty list skips the send and counts as success.
                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // Fills session_result through ref when the send is accepted.
                        result = this.Primary_PBInterface.SetDeviceDataValue(m_app_id, mapping_list, ref session_result);

                        if (result)
                        {
                            // Waits for completion before the result is read.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Any outcome other than FINISHED_OK is a failure.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // Nothing mapped means nothing to switch, which counts as success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the direct step with its real outcome.
                    this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.DALIBusShortCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.DALIBusShortCircuitRelay.ToString(), "-" });

                // Returns the logged outcome; the extended result has been written in both cases.
                return result;
            }
        }

        //-----------------------------------------------------------------

        public bool LoadDALIBus(eQool apply_load, string test_name = null)
        {
            // Public callers get the direct, non-macro path with built-in prompt texts.
            return this.LoadDALIBus(apply_load, test_name, null, false);
        }

        //---------------------------------------------------------------------

        private bool LoadDALIBus(eQool apply_load, string test_name, string manual_mode_user_action, bool as_macro)
        {
            // IGNORE leaves the bus load as it is and reports success.
            if (apply_load == eQool.QOOL_IGNORE)
            {
                return true;
            }

            if (apply_load == eQool.QOOL_DEFAULT)
            {
                // DEFAULT becomes m_default_dali_bus_load.
                apply_load = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_dali_bus_load);
            }

            //-----------------------------------------------------------------

            bool apply_load_bool = (bool)cBoolHandler.FromQool(apply_load);

            // Manual load relay: macro requests fail below, direct requests prompt the operator.
            if (!m_current_test_system_parameters.DALIBusLoadRelay.IsAutomatic)
            {
                if (as_macro)
                {
                    // Returns false before any state change or prompt, because a manual relay
                    // cannot be queued into a macro.
                    return false;
                }

                //-------------------------------------------------------------

                cBasicTestsequenceParameters.m_current_dali_bus_load = apply_load_bool;

                // The fallback prompt follows the stored state; a non-empty caller text wins in
                // either direction.
                if (cBasicTestsequenceParameters.m_current_dali_bus_load)
                {
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt when applying the load.
                        manual_mode_user_action = "Apply load to DALI bus";
                    }
                }
                else
                {
                    // Same test when removing the load.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt when removing the load.
                        manual_mode_user_action = "Remove load at DALI bus";
                    }
                }

                // Only logging depends on the suppression flag.
                if (!m_suppress_messages_low_priority)
                {
                    // The logged step text equals the dialog text.
                    this.MessageEventStep(manual_mode_user_action);
                }
                
                // The button clicked is not read, so the manual path always continues to success.
                SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (!m_suppress_messages_low_priority)
                {
                    // The manual step is marked passed with no feedback to check.
                    this.MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.DALIBusLoadRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.DALIBusLoadRelay.ToString(), "-" });

                // Success is reported once the operator has been prompted.
                return true;
            }

            //-----------------------------------------------------------------

            if (as_macro)
            {
                // The macro branch logs the same texts as the direct branch.
                if (!m_suppress_messages_low_priority)
                {
                    if (apply_load_bool)
                    {
                        this.MessageEventStep("Apply load to DALI bus");
                    }
                    else
                    {
                        this.MessageEventStep("Remove load at DALI bus");
                    }
                }

                //-------------------------------------------------------------

                bool result = false;

                // Both m_com_handler and the interface must exist, or the result stays false.
                if ((m_com_handler != null) && (this.Primary_PBInterface != null))
                {
                    // Stored first so the mapping reads the requested load state.
                    cBasicTestsequenceParameters.m_current_dali_bus_load = apply_load_bool;

                    double duration_setup = 0.0;
                    // Also returns the load relay's setup duration through the ref argument.
                    List<cDeviceData> mapping_list = this.CreateMappingListWithSetupDuration(m_current_test_system_parameters.DALIBusLoadRelay, cBasicTestsequenceParameters.m_current_dali_bus_load, false, ref duration_setup);

                    // Rounded with halves away from zero, as for the short circuit relay.
                    int delay_to_next_command = Convert.ToInt32(Math.Round(duration_setup, 0, MidpointRounding.AwayFromZero));
                    // Clamped so that the cast to uint never sees a negative value.
                    if (delay_to_next_command < 0)
                    {
                        delay_to_next_command = 0;
                    }

                    // An empty list opens no session and succeeds.
                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // A new session with no retries; failure here skips adding items and
                        // starting.
                        result = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result);

                        if (result)
                        {
                            foreach (cDeviceData dd in mapping_list)
                            {
                                // The non-short-circuit & keeps adding items after a failure, but
                                // any failure makes the result false.
                                result &= this.Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, (uint)delay_to_next_command, ref session_result);

                                // Only the first queued item waits for the setup duration.
                                delay_to_next_command = 0;
                            }
                        }

                        if (result)
                        {
                            // Starts on PROBIT_MEDIUM only after all items were added
                            // successfully.
                            result = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                        }

                        if (result)
                        {
                            // Waits for the macro session to finish.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Only FINISHED_OK makes the macro succeed.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // Nothing mapped counts as success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the macro step with its outcome.
                    this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.DALIBusLoadRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.DALIBusLoadRelay.ToString(), "-" });

                // Returns here so the direct branch runs only for non-macro calls.
                return result;
            }
            else
            {
                // Direct branch, logged with the same texts.
                if (!m_suppress_messages_low_priority)
                {
                    if (apply_load_bool)
                    {
                        this.MessageEventStep("Apply load to DALI bus");
                    }
                    else
                    {
                        this.MessageEventStep("Remove load at DALI bus");
                    }
                }

                //-------------------------------------------------------------
            
                bool result = false;

                // Only the interface is needed for a direct send.
                if (this.Primary_PBInterface != null)
                {
                    // Must precede the mapping call, which reads this field.
                    cBasicTestsequenceParameters.m_current_dali_bus_load = apply_load_bool;

                    // No delay information is kept for direct sends.
                    List<cDeviceData> mapping_list = this.CreateMappingList(m_current_test_system_parameters.DALIBusLoadRelay, cBasicTestsequenceParameters.m_current_dali_bus_load, false);

                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // session_result is filled through ref when the send is accepted.
                        result = this.Primary_PBInterface.SetDeviceDataValue(m_app_id, mapping_list, ref session_result);

                        if (result)
                        {
                            // Waits for the direct send to complete.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Anything other than FINISHED_OK fails the load step.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // No mapped outputs counts as success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the direct step with its outcome.
                    this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.DALIBusLoadRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.DALIBusLoadRelay.ToString(), "-" });

                // The extended result was already written for both outcomes.
                return result;
            }
        }

        //-----------------------------------------------------------------

        private bool ConnectTransmitterCurrentOvershootCircuit(eQool connect_circuit, string test_name = null, string manual_mode_user_action = null, bool as_macro = false)
        {
            // All arguments after the first are optional, so a bare call uses the built-in texts
            // and the direct path; IGNORE returns success at once.
            if (connect_circuit == eQool.QOOL_IGNORE)
            {
                return true;
            }

            if (connect_circuit == eQool.QOOL_DEFAULT)
            {
                // DEFAULT uses m_default_transmitter_current_overshoot_circuit_connected.
                connect_circuit = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_transmitter_current_overshoot_circuit_connected);
            }

            // Only states other than IGNORE and DEFAULT reach this conversion.
            bool connect_circuit_bool = (bool)cBoolHandler.FromQool(connect_circuit);

            // Manual overshoot circuit relay: fails in macro mode, otherwise prompts the operator.
            if (!m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.IsAutomatic)
            {
                if (as_macro)
                {
                    // No state is stored and no prompt shown when a macro is requested for a
                    // manual relay.
                    return false;
                }

                //-------------------------------------------------------------

                cBasicTestsequenceParameters.m_current_transmitter_current_overshoot_circuit_connected = connect_circuit_bool;

                // The fallback text follows the stored state; a non-empty caller text is used for
                // either direction.
                if (cBasicTestsequenceParameters.m_current_transmitter_current_overshoot_circuit_connected)
                {
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt when connecting the circuit.
                        manual_mode_user_action = "Connect transmitter current overshoot circuit";
                    }
                }
                else
                {
                    // Same null-or-empty test for disconnecting.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // Fallback prompt when disconnecting the circuit.
                        manual_mode_user_action = "Disconnect transmitter current overshoot circuit";
                    }
                }

                // The log step is suppressible; the dialog below is not.
                if (!m_suppress_messages_low_priority)
                {
                    this.MessageEventStep(manual_mode_user_action);
                }

                // The button clicked is not read; the method goes on to report success.
                SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (!m_suppress_messages_low_priority)
                {
                    // Marked passed, since a manual relay gives no feedback.
                    this.MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.ToString(), "-" });

                // The manual direct path always returns true.
                return true;
            }

            //-----------------------------------------------------------------

            if (as_macro)
            {
                // Macro branch step text, chosen from the requested state only.
                if (!m_suppress_messages_low_priority)
                {
                    if (connect_circuit_bool)
                    {
                        this.MessageEventStep("Connect transmitter current overshoot circuit");
                    }
                    else
                    {
                        this.MessageEventStep("Disconnect transmitter current overshoot circuit");
                    }
                }

                //-------------------------------------------------------------

                bool result = false;

                // Needs both m_com_handler and the interface; otherwise result stays false and the
                // state field is unchanged.
                if ((m_com_handler != null) && (this.Primary_PBInterface != null))
                {
                    // Stored before mapping because the field is the mapped value.
                    cBasicTestsequenceParameters.m_current_transmitter_current_overshoot_circuit_connected = connect_circuit_bool;

                    double duration_setup = 0.0;
                    // The ref argument receives the overshoot relay's setup duration.
                    List<cDeviceData> mapping_list = this.CreateMappingListWithSetupDuration(m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay, cBasicTestsequenceParameters.m_current_transmitter_current_overshoot_circuit_connected, false, ref duration_setup);

                    // Halves are rounded away from zero, e.g. 1.5 gives 2.
                    int delay_to_next_command = Convert.ToInt32(Math.Round(duration_setup, 0, MidpointRounding.AwayFromZero));
                    // Negative durations become 0 before the uint cast.
                    if (delay_to_next_command < 0)
                    {
                        delay_to_next_command = 0;
                    }

                    // An empty list skips the session and counts as success.
                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // New session for m_app_id without retries.
                        result = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result);

                        if (result)
                        {
                            foreach (cDeviceData dd in mapping_list)
                            {
                                // Every item is offered even after a failure; the first failure
                                // fixes the result at false.
                                result &= this.Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, (uint)delay_to_next_command, ref session_result);

                                // Later items get no delay; only the first waits for setup.
                                delay_to_next_command = 0;
                            }
                        }

                        if (result)
                        {
                            // Started on PROBIT_MEDIUM only when every earlier step succeeded.
                            result = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                        }

                        if (result)
                        {
                            // Blocks until the session completes.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Success requires FINISHED_OK.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // No items means nothing to do and success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the macro step with its outcome.
                    this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.ToString(), "-" });

                // Ends the macro branch.
                return result;
            }
            else
            {
                // Direct branch with the same step texts.
                if (!m_suppress_messages_low_priority)
                {
                    if (connect_circuit_bool)
                    {
                        this.MessageEventStep("Connect transmitter current overshoot circuit");
                    }
                    else
                    {
                        this.MessageEventStep("Disconnect transmitter current overshoot circuit");
                    }
                }

                //-------------------------------------------------------------
            
                bool result = false;

                // The direct path needs only the primary interface.
                if (this.Primary_PBInterface != null)
                {
                    // Stored first; CreateMappingList maps this field.
                    cBasicTestsequenceParameters.m_current_transmitter_current_overshoot_circuit_connected = connect_circuit_bool;

                    // No setup delay is needed for a direct send.
                    List<cDeviceData> mapping_list = this.CreateMappingList(m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay, cBasicTestsequenceParameters.m_current_transmitter_current_overshoot_circuit_connected, false);

                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // Fills session_result when accepted.
                        result = this.Primary_PBInterface.SetDeviceDataValue(m_app_id, mapping_list, ref session_result);

                        if (result)
                        {
                            // Waits for completion before reading the result.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Only FINISHED_OK passes.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }     
                    }
                    else
                    {
                        // No mapped outputs counts as success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the direct step.
                    this.MessageEventStepEvaluate(result, "-", m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.TransmitterCurrentOvershootCircuitRelay.ToString(), "-" });

                // Returns the logged outcome.
                return result;
            }
        }

        //-----------------------------------------------------------------

        private bool SwitchGeneric(eQool switch_state, aTestsequenceOptions.cOption.eSwitchMappingValue switch_mapping_value, bool ignore_digital_switch_delays_except_last, string switch_purpose, string test_name, string manual_mode_user_action, bool as_macro)
        {
            // IGNORE skips the switch entirely and reports success.
            if (switch_state == eQool.QOOL_IGNORE)
            {
                return true;
            }

            if (switch_state == eQool.QOOL_DEFAULT)
            {
                // There is no default field for a generic switch, so DEFAULT always means off.
                switch_state = cBoolHandler.ToQool(false);
            }

            //-----------------------------------------------------------------
             
            bool switch_state_bool = (bool)cBoolHandler.FromQool(switch_state);

            // The mapper is built here from the caller's mapping value rather than taken from
            // m_current_test_system_parameters. Its IsAutomatic and ToString then drive the rest
            // as the fixed relays' mappers do.
            cSwitchMapper mapper = new cSwitchMapper(false);
            mapper.m_value = switch_mapping_value;

            // The manual path works as for the fixed relays, but stores no state, since a generic
            // switch has no current field in cBasicTestsequenceParameters.
            if (!mapper.IsAutomatic)
            {
                if (as_macro)
                {
                    // A manual switch cannot join a macro, so the request fails before any prompt.
                    return false;
                }

                //-------------------------------------------------------------

                if (switch_state_bool)
                {
                    // Both directions fall back to switch_purpose, so the prompt does not say on
                    // or off unless the caller passes its own text.
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // The on state uses the switch purpose as its prompt.
                        manual_mode_user_action = switch_purpose;
                    }
                }
                else
                {
                    if ((manual_mode_user_action != null) && (manual_mode_user_action != ""))
                    {
                        //NOP
                    }
                    else
                    {
                        // The off state uses the same purpose text.
                        manual_mode_user_action = switch_purpose;
                    }
                }

                // Only the log step depends on the suppression flag.
                if (!m_suppress_messages_low_priority)
                {
                    this.MessageEventStep(manual_mode_user_action);
                }
                
                // The button clicked is not read; the manual path goes on to report success.
                SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (!m_suppress_messages_low_priority)
                {
                    // The mapper's text identifies the switch in the log.
                    this.MessageEventStepEvaluate(true, "-", mapper.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", mapper.ToString(), "-" });

                // Manual direct requests always succeed.
                return true;
            }

            //-----------------------------------------------------------------

            if (as_macro)
            {
                // In automatic mode the logged text is switch_purpose for either state.
                if (!m_suppress_messages_low_priority)
                {
                    if (switch_state_bool)
                    {
                        // The same text is logged for the on and off states.
                        this.MessageEventStep(switch_purpose);
                    }
                    else
                    {
                        this.MessageEventStep(switch_purpose);
                    }
                }

                //-------------------------------------------------------------

                bool result = false;

                // Needs both m_com_handler and the interface. The boolean goes straight into the
                // mapping without being stored anywhere.
                if ((m_com_handler != null) && (this.Primary_PBInterface != null))
                {
                    double duration_setup = 0.0;
                    // Passes the caller's ignore_digital_switch_delays_except_last through; the
                    // fixed relays always pass false here.
                    List<cDeviceData> mapping_list = this.CreateMappingListWithSetupDuration(mapper, switch_state_bool, ignore_digital_switch_delays_except_last, ref duration_setup);

                    // Halves round away from zero, so 0.5 gives 1.
                    int delay_to_next_command = Convert.ToInt32(Math.Round(duration_setup, 0, MidpointRounding.AwayFromZero));
                    // Negative durations become 0, so the uint cast always receives a value of 0
                    // or more.
                    if (delay_to_next_command < 0)
                    {
                        delay_to_next_command = 0;
                    }

                    // An empty list opens no session and succeeds.
                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // Opens a session without retries; failure skips adding and starting.
                        result = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result);

                        if (result)
                        {
                            foreach (cDeviceData dd in mapping_list)
                            {
                                // The & in &= evaluates every add; one failure leaves the result
                                // false.
                                result &= this.Primary_PBInterface.AddDeviceDataToMacro(m_app_id, dd, (uint)delay_to_next_command, ref session_result);

                                // Only the first command waits for the setup duration.
                                delay_to_next_command = 0;
                            }
                        }

                        if (result)
                        {
                            // Starts on the PROBIT_MEDIUM queue after a fully successful build.
                            result = m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                        }

                        if (result)
                        {
                            // Waits until the session is done.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // FINISHED_OK is the only passing outcome.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // Nothing mapped counts as success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the macro step with the mapper's text.
                    this.MessageEventStepEvaluate(result, "-", mapper.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", mapper.ToString(), "-" });

                // Ends the macro branch.
                return result;
            }
            else
            {
                if (!m_suppress_messages_low_priority)
                {
                    if (switch_state_bool)
                    {
                        // The direct branch also logs switch_purpose for both states.
                        this.MessageEventStep(switch_purpose);
                    }
                    else
                    {
                        this.MessageEventStep(switch_purpose);
                    }
                }

                //-------------------------------------------------------------
            
                bool result = false;

                // Only the primary interface is required for a direct send.
                if (this.Primary_PBInterface != null)
                {
                    // Again forwards the caller's delay option instead of the fixed false.
                    List<cDeviceData> mapping_list = this.CreateMappingList(mapper, switch_state_bool, ignore_digital_switch_delays_except_last);

                    if (mapping_list.Count > 0)
                    {
                        cSessionResult session_result = null;
                        // Fills session_result through ref on acceptance.
                        result = this.Primary_PBInterface.SetDeviceDataValue(m_app_id, mapping_list, ref session_result);

                        if (result)
                        {
                            // Waits for the send to complete.
                            session_result.WaitOne();
                        }

                        if (result)
                        {
                            // Only FINISHED_OK passes.
                            result = (session_result.GetResult() == eSessionResult.FINISHED_OK);
                        }
                    }
                    else
                    {
                        // No mapped outputs counts as success.
                        result = true;
                    }
                }

                if (!m_suppress_messages_low_priority)
                {
                    // Closes the direct step with its outcome and the mapper's text.
                    this.MessageEventStepEvaluate(result, "-", mapper.ToString(), "-");
                }

                //---------------------------------------------------------

                this.SetLastDoActionExtendedResult(new string[] { "-", mapper.ToString(), "-" });

                // Returns the outcome that was logged.
                return result;
            }
        }

        //---------------------------------------------------------------------

        private List<cDeviceData> CreateMappingList(cSwitchMapper mapper, bool mapping_value, bool ignore_digital_switch_delays_except_last)
        {
            // Receives the setup duration only because the called method requires a ref argument;
            // the value is dropped on return.
            double duration_setup_not_used = 0.0;

            // Every direct send in this file uses this wrapper, and every macro path calls
            // CreateMappingListWithSetupDuration itself to get the delay.
            return this.CreateMappingListWithSetupDuration(mapper, mapping_value, ignore_digital_switch_delays_except_last, ref duration_setup_not_used);
        }

        //---------------------------------------------------------------------
    }
}
