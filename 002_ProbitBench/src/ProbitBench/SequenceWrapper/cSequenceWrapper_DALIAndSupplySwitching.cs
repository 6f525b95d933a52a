/*
 * Sets the bench's bus and supply paths for a sequence step: the bus interface connection, the
 * data-wire polarity, mains on the bus terminals or on the DUT, the mains source stage, the
 * current-measurement bridge and the transmission timing. Most public steps first resolve a
 * tri-state eQool: IGNORE returns true at once and DEFAULT takes a stored default. They then store
 * the resolved state in the shared cBasicTestsequenceParameters fields before any request is sent.
 * A request through Primary_PBInterface counts as success only if it was accepted and its session
 * result ends FINISHED_OK. Where mains switching is not automatic, the user is prompted by message
 * box. CreateMappingListWithSetupDuration builds the device-data list for the mapped switches, and
 * the macro path of ExternalSupplyOnDUT sends it.
 */
namespace ProbitBench.SequenceWrapper
{
 internal partial class cSequenceWrapper
 {
  /// <summary>
  /// Builds one device-data entry for each output the mapper routes, all set to mapping_value
  /// except where an invert flag flips it, and adds each entry's setup duration to
  /// setup_duration_in_ms. The total is added to whatever the caller passed in; it is not reset. A
  /// null or non-automatic mapper, or a device that is neither lab type, gives an empty list and
  /// leaves the duration unchanged.
  /// </summary>
  private System.Collections.Generic.List<ProbitConstants.Probit.Defines.cDeviceData> CreateMappingListWithSetupDuration(cSwitchMapper mapper, bool mapping_value, bool ignore_digital_switch_delays_except_last, ref double setup_duration_in_ms)
  {
   System.Collections.Generic.List<ProbitConstants.Probit.Defines.cDeviceData> dev_data = new System.Collections.Generic.List<ProbitConstants.Probit.Defines.cDeviceData>();
   if (mapper != null && mapper.IsAutomatic)
   {
    // Number of digital-switch indices checked below; it stays 0 on any other device, so neither
    // switch loop runs.
    int switch_count = 0;
    if (ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab())
    {
     // On this device only the mains switch and up to six digital switches are mapped; digital
     // outputs are not looked at.
     switch_count = 6;
     if (mapper.IsMainsSwitch())
      dev_data.Add(ProbitConstants.Probit.Defines.cDeviceData.CreateFromList(ProbitConstants.Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.DEVICE, (ushort)ProbitConstants.Probit.Defines.cDeviceDataEnums.eDevice.MAINS_SWITCH, default(ushort?), SupportLibrary.List.cList<object>.CreateList(mapping_value)));
    }
    else if (ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
    {
     switch_count = 4;
     // Digital outputs 0 to 3 come first in the list, then the mains switch, then the digital
     // switches. The same order holds for the setup durations.
     for (int index = 0; index < 4; index++)
     {
      if (mapper.IsDigitalOut(index) == false)
       continue;
      bool out_value = mapping_value;
      if (mapper.IsDigitalOutInvert(index))
       out_value = !mapping_value;
      dev_data.Add(ProbitConstants.Probit.Defines.cDeviceData.CreateFromList(ProbitConstants.Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.DEVICE, (ushort)ProbitConstants.Probit.Defines.cDeviceDataEnums.eDevice.DIGITAL_OUT, (ushort)index, SupportLibrary.List.cList<object>.CreateList(out_value)));
     }
     if (mapper.IsMainsSwitch())
      dev_data.Add(ProbitConstants.Probit.Defines.cDeviceData.CreateFromList(ProbitConstants.Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.DEVICE, (ushort)ProbitConstants.Probit.Defines.cDeviceDataEnums.eDevice.MAINS_SWITCH, default(ushort?), SupportLibrary.List.cList<object>.CreateList(mapping_value)));
    }
    // Finds the highest mapped switch index. For example, with switches 1 and 3 mapped,
    // last_switch is 3.
    int? last_switch = null;
    for (int index = 0; index < switch_count; index++)
    {
     if (mapper.IsDigitalSwitch(index))
      last_switch = index;
    }
    for (int index = 0; index < switch_count; index++)
    {
     if (mapper.IsDigitalSwitch(index) == false)
      continue;
     bool switch_value = mapping_value;
     if (mapper.IsDigitalSwitchInvert(index))
      switch_value = !mapping_value;
     // When the flag is set, every mapped switch except the last one gets ignore_delay true, so
     // only the final switch keeps its delay. With switches 1 and 3 mapped and the flag set,
     // switch 1 gets true and switch 3 gets false. With the flag clear, every switch gets false.
     bool ignore_delay = ignore_digital_switch_delays_except_last && last_switch.HasValue && index != last_switch.Value;
     dev_data.Add(ProbitConstants.Probit.Defines.cDeviceData.CreateFromList(ProbitConstants.Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.DEVICE, (ushort)ProbitConstants.Probit.Defines.cDeviceDataEnums.eDevice.DIGITAL_SWITCH, (ushort)index, SupportLibrary.List.cList<object>.CreateList(switch_value, ignore_delay)));
    }
   }
   // Sums durations over the whole list, including the digital outputs and the mains switch, not
   // only the switches.
   foreach (ProbitConstants.Probit.Defines.cDeviceData dd in dev_data)
    setup_duration_in_ms += ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dd);
   return dev_data;
  }
public bool ConnectDALI(GeneralInterfaces.eQool connect, GeneralInterfaces.eBoolDefault use_connect_delay = GeneralInterfaces.eBoolDefault.DEFAULT)
{
 return ConnectDALI(connect, use_connect_delay, false);
}
/// <summary>
/// Connects or disconnects the DUT to the bus interface, either as one DALI_SWITCH macro entry or
/// as a direct terminal command. Both paths record m_current_dali_connected before sending and wait
/// for the session result. use_connect_delay is not read here.
/// </summary>
private bool ConnectDALI(GeneralInterfaces.eQool connect, GeneralInterfaces.eBoolDefault use_connect_delay, bool as_macro)
{
 // On an integrated device on the first lab type or an unknown device, the request is forced to
 // YES before the IGNORE check, so even IGNORE and a disconnect request become a connect.
 if (GeneralInterfaces.cBasicTestsequenceParameters.m_integrated_bps_device)
 {
  if (ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab() ||
      ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitUnknown())
  {
   connect = GeneralInterfaces.eQool.YES;
  }
 }
 if (connect == GeneralInterfaces.eQool.IGNORE)
  return true;
 if (connect == GeneralInterfaces.eQool.DEFAULT)
#pragma warning disable IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
  connect = GeneralInterfaces.cBoolHandler.ToQool(GeneralInterfaces.cBasicTestsequenceParameters.m_default_dali_connected);
#pragma warning restore IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
 // After the DEFAULT mapping, connect holds YES or NO, so FromQool is expected to yield a value
 // here.
 bool connect_value = GeneralInterfaces.cBoolHandler.FromQool(connect).Value;
 if (as_macro)
 {
  if (m_suppress_messages_low_priority == false)
  {
   if (connect_value)
    MessageEventStep("Connect bus interface");
   else
    MessageEventStep("Disconnect bus interface");
  }
  bool ret = false;
  if ((Primary_PBInterface != null))
  {
   GeneralInterfaces.cBasicTestsequenceParameters.m_current_dali_connected = connect_value;
   ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
   // The entry's payload is the connect state just stored, and its setup duration is looked up for
   // this single entry.
   ProbitConstants.Probit.Defines.cDeviceData dev_data = ProbitConstants.Probit.Defines.cDeviceData.CreateFromList(ProbitConstants.Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.DEVICE, (ushort)ProbitConstants.Probit.Defines.cDeviceDataEnums.eDevice.DALI_SWITCH, default(ushort?), SupportLibrary.List.cList<object>.CreateList(GeneralInterfaces.cBasicTestsequenceParameters.m_current_dali_connected));
   ret = Primary_PBInterface.AddDeviceDataToMacro(m_app_id,
                                                            dev_data,
                                                            ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetSetupDuration(dev_data),
                                                            ref sr);
   // A failed add leaves sr unused and ret false; the wait and the result check run only after an
   // accepted request.
   if (ret)
    sr.WaitOne();
   if (ret)
    ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStepResult(ret);
  return ret;
 }
 else
 {
  if (m_suppress_messages_low_priority == false)
  {
   if (connect_value)
    MessageEventStep("Connect bus interface");
   else
    MessageEventStep("Disconnect bus interface");
  }
  bool ret = false;
  // Without an interface nothing is sent, the shared state is left as it was and the step reports
  // false.
  if ((Primary_PBInterface != null))
  {
   GeneralInterfaces.cBasicTestsequenceParameters.m_current_dali_connected = connect_value;
   ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
   ret = Primary_PBInterface.SetDALITerminalDUTConnect(m_app_id,
                                                             GeneralInterfaces.cBasicTestsequenceParameters.m_current_dali_connected,
                                                             ref sr);
   if (ret)
    sr.WaitOne();
   if (ret)
    ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStepResult(ret);
  return ret;
 }
}
/// <summary>
/// Sets the data-wire polarity through the DALI terminal and records m_current_polarity_inverted
/// before sending. It waits INTERVAL_CHECK afterwards only when use_switch_delay is YES; DEFAULT
/// and NO skip the wait.
/// </summary>
public bool ChangePolarity(GeneralInterfaces.eQool invert, GeneralInterfaces.eBoolDefault use_switch_delay = GeneralInterfaces.eBoolDefault.DEFAULT)
{
 if (invert == GeneralInterfaces.eQool.IGNORE)
  return true;
 if (invert == GeneralInterfaces.eQool.DEFAULT)
#pragma warning disable IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
  invert = GeneralInterfaces.cBoolHandler.ToQool(GeneralInterfaces.cBasicTestsequenceParameters.m_default_polarity_inverted);
#pragma warning restore IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
 bool invert_value = (bool)GeneralInterfaces.cBoolHandler.FromQool(invert);
 if (m_suppress_messages_low_priority == false)
 {
  if (invert_value)
   MessageEventStep("data wire change polarity a <-> b");
  else
   MessageEventStep("data wire change normal polarity");
 }
 bool ret = false;
 if ((Primary_PBInterface != null))
 {
  GeneralInterfaces.cBasicTestsequenceParameters.m_current_polarity_inverted = invert_value;
  ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
  ret = Primary_PBInterface.SetDALITerminalPolarityInvert(m_app_id,
                                                                GeneralInterfaces.cBasicTestsequenceParameters.m_current_polarity_inverted,
                                                                ref sr);
  if (ret)
   sr.WaitOne();
  if (ret)
   ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
 }
 if (m_suppress_messages_low_priority == false)
  MessageEventStepResult(ret);
 // The wait runs whether or not the polarity request succeeded.
 if (use_switch_delay == GeneralInterfaces.eBoolDefault.YES)
  Wait(INTERVAL_CHECK, false);
 return ret;
}
/// <summary>
/// Puts mains on, or takes it off, the DUT's bus terminals. With an automatic mains switch the
/// tester does this through SetSupplyOnDALI; otherwise the user is told what to rewire and the step
/// always returns true.
/// </summary>
public bool ExternalSupplyOnDALI(GeneralInterfaces.eQool on, string test_name = null)
{
 if (on == GeneralInterfaces.eQool.IGNORE)
  return true;
 if (on == GeneralInterfaces.eQool.DEFAULT)
#pragma warning disable IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
  on = GeneralInterfaces.cBoolHandler.ToQool(GeneralInterfaces.cBasicTestsequenceParameters.m_default_external_supply_on_dali);
#pragma warning restore IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
 bool on_value = (bool)GeneralInterfaces.cBoolHandler.FromQool(on);
 // The automatic path needs the relay to be automatic and to map the mains switch. An automatic
 // relay without a mains switch falls through to the manual prompts.
 if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic &&
     m_current_test_system_parameters.MainsConnectRelay.IsMainsSwitch())
 {
  if (m_suppress_messages_low_priority == false)
  {
   if (on_value)
    MessageEventStep("Mains power supply connected to DUTs bus terminals");
   else
    MessageEventStep("Mains power supply disconnected from DUTs bus terminals");
  }
  bool ret = false;
  if ((Primary_PBInterface != null))
  {
   GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dali = on_value;
   ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
   ret = Primary_PBInterface.SetSupplyOnDALI(m_app_id,
                                                   GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dali,
                                                   ref sr);
   // The send, the wait and the session result decide this result, as in the other steps.
   if (ret)
    sr.WaitOne();
   if (ret)
    ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStepResult(ret);
  return ret;
 }
 else
 {
  // Compared with the stored state before overwriting it, so the user is prompted only on a real
  // change. Repeating the same request logs the step but shows no box.
  bool changed = on_value != GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dali;
  GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dali = on_value;
  if (GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dali)
  {
   if (m_suppress_messages_low_priority == false)
    MessageEventStep("Mains power supply connected to DUTs bus terminals");
   if (changed)
   {
    SupportLibrary.MessageBox.cMessageBox.Show(
        "Disconnect DUT from Probit testers bus terminals!\r\nThen connect mains power supply to DUTs bus terminals only.",
        test_name,
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Exclamation);
   }
   if (m_suppress_messages_low_priority == false)
    MessageEventStepResult(true);
  }
  else
  {
   if (m_suppress_messages_low_priority == false)
    MessageEventStep("Mains power supply disconnected from DUTs bus terminals");
   if (changed)
   {
    SupportLibrary.MessageBox.cMessageBox.Show(
        "Remove mains power supply from DUTs bus terminals!\r\nThen connect DUT to Probit testers bus terminals.",
        test_name,
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Exclamation);
   }
   if (m_suppress_messages_low_priority == false)
    MessageEventStepResult(true);
  }
 }
 return true;
}
/// <summary>
/// Public entry: switches mains on the DUT directly, with the default prompt text and no macro.
/// </summary>
public bool ExternalSupplyOnDUT(GeneralInterfaces.eQool on, string test_name = null)
{
 return ExternalSupplyOnDUT(on, test_name, null, false);
}
/// <summary>
/// Switches mains to the DUT in one of three ways. With a non-automatic relay it prompts the user.
/// With as_macro it runs the mapped outputs as one application session. Otherwise it sends the
/// mapped outputs in a single SetDeviceDataValue request. Every path records
/// m_current_external_supply_on_dut, logs the relay description as the evaluated value and stores
/// it as the last extended result.
/// </summary>
private bool ExternalSupplyOnDUT(GeneralInterfaces.eQool on, string test_name, string manual_mode_user_action, bool as_macro)
{
 if (on == GeneralInterfaces.eQool.IGNORE)
  return true;
 if (on == GeneralInterfaces.eQool.DEFAULT)
#pragma warning disable IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
  on = GeneralInterfaces.cBoolHandler.ToQool(GeneralInterfaces.cBasicTestsequenceParameters.m_default_external_supply_on_dut);
#pragma warning restore IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
 bool on_value = (bool)GeneralInterfaces.cBoolHandler.FromQool(on);
 // Manual relay: the box is shown on every call, whether or not the state changed, and the step
 // reports success.
 if (m_current_test_system_parameters.MainsConnectRelay.IsAutomatic == false)
 {
  GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dut = on_value;
  if (GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dut)
  {
   // An empty or null user action falls back to a generic on or off text.
   if (manual_mode_user_action == null || manual_mode_user_action == "")
    manual_mode_user_action = "Switch on mains power";
  }
  else
  {
   if (manual_mode_user_action == null || manual_mode_user_action == "")
    manual_mode_user_action = "Switch off mains power";
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStep(manual_mode_user_action);
  SupportLibrary.MessageBox.cMessageBox.Show(manual_mode_user_action, test_name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
  if (m_suppress_messages_low_priority == false)
   MessageEventStepEvaluate(true, "-",
                  m_current_test_system_parameters.MainsConnectRelay.ToString(), "-");
  SetLastDoActionExtendedResult(new string[] { "-",
                  m_current_test_system_parameters.MainsConnectRelay.ToString(), "-" });
  return true;
 }
 else if (as_macro)
  {
  if (m_suppress_messages_low_priority == false)
  {
   if (on_value)
    MessageEventStep("Switch on mains power");
   else
    MessageEventStep("Switch off mains power");
  }
   bool ret = false;
  // The macro path needs both the communication handler, to open and start the session, and the
  // interface, to add entries. If either is missing, nothing is sent and ret stays false.
  if ((m_com_handler != null) &&
      (Primary_PBInterface != null))
  {
   GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dut = on_value;
   double setup_duration = 0;
   System.Collections.Generic.List<ProbitConstants.Probit.Defines.cDeviceData> dev_data = CreateMappingListWithSetupDuration(m_current_test_system_parameters.MainsConnectRelay,
                                                                                                                        GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dut,
                                                                                                                        false,
                                                                                                                        ref setup_duration);
   // The summed setup time is rounded half away from zero, so 2.5 ms becomes 3 ms and 2.4 ms
   // becomes 2 ms. It is then clamped at 0 so the unsigned conversion below does not get a
   // negative value.
   int uint_duration = System.Convert.ToInt32(System.Math.Round(setup_duration, 0, System.MidpointRounding.AwayFromZero));
   if(uint_duration < 0) uint_duration = 0;
   // An empty mapping sends nothing and counts as success.
   if (dev_data.Count > 0)
   {
    ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
    ret = m_com_handler.OpenNewApplicationSession(m_app_id,
                                         ProbitBench.CommunicationHandler.ApplicationSession.eSessionRetries.NO_RETRY,
                                         ref sr);
    // The whole setup time goes on the first entry only; every later entry gets 0, so the session
    // waits once for the total. For example, entries of 10 ms and 5 ms give 15 ms on the first
    // entry and 0 on the second.
    foreach (ProbitConstants.Probit.Defines.cDeviceData dd in dev_data)
    {
     // Results are combined with &=, so one failed open or add makes the step fail, yet the
     // remaining adds and the start are still attempted.
     ret &= Primary_PBInterface.AddDeviceDataToMacro(m_app_id,
                                                         dd,
                                                         System.Convert.ToUInt32(uint_duration),
                                                         ref sr);
     uint_duration = 0;
    }
    // The session runs only after it is started on the medium-priority queue; the wait below then
    // blocks until it finishes.
    ret &= m_com_handler.StartApplicationSession(m_app_id,
                                   ProbitBench.CommunicationHandler.cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
    if (ret)
     sr.WaitOne();
    if (ret)
     ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
   }
   else
   {
    ret = true;
   }
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStepEvaluate(ret, "-",
                            m_current_test_system_parameters.MainsConnectRelay.ToString(), "-");
  SetLastDoActionExtendedResult(new string[] { "-",
                            m_current_test_system_parameters.MainsConnectRelay.ToString(), "-" });
  return ret;
 }
 else
 {
  if (m_suppress_messages_low_priority == false)
  {
   if (on_value)
    MessageEventStep("Switch on mains power");
   else
    MessageEventStep("Switch off mains power");
  }
   bool ret = false;
  if ((Primary_PBInterface != null))
  {
   GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dut = on_value;
   // CreateMappingList is given the same relay, state and false flag as the macro path, and its
   // list is sent in one request.
   System.Collections.Generic.List<ProbitConstants.Probit.Defines.cDeviceData> dev_data = CreateMappingList(m_current_test_system_parameters.MainsConnectRelay,
                                                                                                                        GeneralInterfaces.cBasicTestsequenceParameters.m_current_external_supply_on_dut,
                                                                                                                        false);
   if (dev_data.Count > 0)
   {
    ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
    ret = Primary_PBInterface.SetDeviceDataValue(m_app_id,
                                                         dev_data,
                                                         ref sr);
    if (ret)
     sr.WaitOne();
    if (ret)
     ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
   }
   else
   {
    ret = true;
   }
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStepEvaluate(ret, "-",
                            m_current_test_system_parameters.MainsConnectRelay.ToString(), "-");
  SetLastDoActionExtendedResult(new string[] { "-",
                            m_current_test_system_parameters.MainsConnectRelay.ToString(), "-" });
  return ret;
 }
}
/// <summary>
/// Selects the mains source stage (relay or SSR, AC or DC) on the second lab type. The two flags
/// choose one of four stages, with RELAY_AC when neither is set. On any other device it does
/// nothing, logs nothing and returns true.
/// </summary>
private bool ExternalSupplyOnDUTSourceSelect(bool dc_mode, bool use_ssr = false)
{
 if (ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
 {
  if (m_suppress_messages_low_priority == false)
  {
   if (dc_mode == true && use_ssr == true)
    MessageEventStep("Switch on mains power source to DC with SSR");
   else if (dc_mode == true && use_ssr == false)
    MessageEventStep("Switch on mains power source to DC");
   else if (dc_mode == false && use_ssr == true)
    MessageEventStep("Switch on mains power source to AC with SSR");
   else
    MessageEventStep("Switch off mains power source to AC");
  }
  bool ret = false;
  if (Primary_PBInterface != null)
  {
   // The stage is preset to RELAY_AC and then set again by the chain below, which covers all four
   // flag combinations.
   ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect mainsstageselect = ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect.RELAY_AC;
   if (dc_mode == true && use_ssr == true)
    mainsstageselect = ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect.SSR_DC;
   else if (dc_mode == true && use_ssr == false)
    mainsstageselect = ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect.RELAY_DC;
   else if (dc_mode == false && use_ssr == true)
    mainsstageselect = ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect.SSR_AC;
   else
    mainsstageselect = ProbitConstants.Probit.Defines.cDeviceDataEnums.eMainsStageSelect.RELAY_AC;
   ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
   ret = Primary_PBInterface.SetMainsStageSelect(m_app_id,
                                                         mainsstageselect,
                                                         ref sr);
   if (ret)
    sr.WaitOne();
   if (ret)
    ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
  }
  if (m_suppress_messages_low_priority == false)
   MessageEventStepResult(ret);
  return ret;
 }
 return true;
}
/// <summary>
/// Turns the DUT's supply on or off by the route its powering uses. A bus-powered DUT is connected
/// to or disconnected from the bus interface; any other DUT gets mains through ExternalSupplyOnDUT.
/// DEFAULT takes the mains default on both routes.
/// </summary>
public bool ConnectSupplyDUT(GeneralInterfaces.eQool on, string test_name = null)
{
 if (on == GeneralInterfaces.eQool.IGNORE)
  return true;
 if (on == GeneralInterfaces.eQool.DEFAULT)
#pragma warning disable IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
  on = GeneralInterfaces.cBoolHandler.ToQool(GeneralInterfaces.cBasicTestsequenceParameters.m_default_external_supply_on_dut);
#pragma warning restore IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
 bool on_value = (bool)GeneralInterfaces.cBoolHandler.FromQool(on);
 if (GeneralInterfaces.cBasicTestsequenceParameters.m_bus_powered_device)
  return ConnectDALI(GeneralInterfaces.cBoolHandler.ToQool(on_value), GeneralInterfaces.eBoolDefault.DEFAULT);
 return ExternalSupplyOnDUT(GeneralInterfaces.cBoolHandler.ToQool(on_value), test_name);
}
/// <summary>
/// Enables or disables current measurement by setting the terminal's force bridge to the inverse of
/// the allowed state. Allowing measurement sends false, which opens the bridge; disallowing sends
/// true.
/// </summary>
public bool AllowCurrentMeasurement(GeneralInterfaces.eQool allow)
{
 if (allow == GeneralInterfaces.eQool.IGNORE)
  return true;
 if (allow == GeneralInterfaces.eQool.DEFAULT)
#pragma warning disable IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
  allow = GeneralInterfaces.cBoolHandler.ToQool(GeneralInterfaces.cBasicTestsequenceParameters.m_default_allow_current_measurement_state);
#pragma warning restore IDE0074 // Verwenden Sie einen zusammengesetzten Zuweisungsausdruck
 bool allow_value = (bool)GeneralInterfaces.cBoolHandler.FromQool(allow);
 if (m_suppress_messages_low_priority == false)
 {
  if (allow_value)
   MessageEventStep("Enable current measurement");
  else
   MessageEventStep("Disable current measurement");
 }
 bool ret = false;
 if ((Primary_PBInterface != null))
 {
  GeneralInterfaces.cBasicTestsequenceParameters.m_current_allow_current_measurement_state = allow_value;
  ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult sr = null;
  ret = Primary_PBInterface.SetCurrentMeasureTerminalForceBridge(m_app_id,
                                                                            !GeneralInterfaces.cBasicTestsequenceParameters.m_current_allow_current_measurement_state,
                                                                            ref sr);
  if (ret)
   sr.WaitOne();
  if (ret)
   ret = sr.GetResult() == ProbitBench.CommunicationHandler.ApplicationSession.eSessionResult.FINISHED_OK;
 }
 if (m_suppress_messages_low_priority == false)
  MessageEventStepResult(ret);
 return ret;
}
/// <summary>
/// Derives the transmit timing from a frequency in Hz, stores it in the current te fields and
/// passes them, with the current rise and fall times, to cDRS. A null frequency restores the
/// standard te values and logs nothing. The return value reflects only whether a communication
/// handler exists.
/// </summary>
public bool SetTransmissionFrequency(double? transmission_frequency)
{
 ushort? te_high = null;
 ushort? te_low = null;
 bool set_message = transmission_frequency.HasValue;
 if (transmission_frequency.HasValue == false)
 {
  transmission_frequency = 1200;
  te_high = GeneralInterfaces.cBasicTestsequenceParameters.m_standard_te_high;
  te_low = GeneralInterfaces.cBasicTestsequenceParameters.m_standard_te_low;
 }
 else
 {
  double val;
  // Half the bit period in millionths of a second: 1200 Hz gives 1000000 / 2400 = 416.67 before
  // rounding. High and low get the same value, so the timing is symmetric.
  val = SupportLibrary.Numbers.cNumbers.Round(1000000.0 / (transmission_frequency.Value * 2.0));
  // Keeps the value within the bounds given to Clip, ushort.MaxValue and 0, before the ushort
  // conversions below.
  SupportLibrary.Numbers.cNumbers.Clip(ref val, (double)ushort.MaxValue, 0);
  te_high = System.Convert.ToUInt16(val);
  te_low = System.Convert.ToUInt16(val);
 }
 if (te_high.HasValue)
  GeneralInterfaces.cBasicTestsequenceParameters.m_current_te_high = te_high.Value;
 if (te_low.HasValue)
  GeneralInterfaces.cBasicTestsequenceParameters.m_current_te_low = te_low.Value;
 if (m_suppress_messages_low_priority == false)
 {
  if(set_message)
   MessageEventStep("Set transmission frequency " + transmission_frequency.ToString() + " Hz");
 }
 // The timing is applied locally through cDRS on every call, whether or not a handler exists.
 ProbitBench.CommunicationHandler.DRS.cDRS.SetTransmittingParameters(GeneralInterfaces.cBasicTestsequenceParameters.m_current_te_high,
                                                                      GeneralInterfaces.cBasicTestsequenceParameters.m_current_te_low,
                                                                      GeneralInterfaces.cBasicTestsequenceParameters.m_current_rise_time,
                                                                      GeneralInterfaces.cBasicTestsequenceParameters.m_current_fall_time);
 if (m_suppress_messages_low_priority == false)
 {
  if (set_message)
   MessageEventStepResult(true);
 }
 return m_com_handler != null;
}
 }
}
