/*
 * Declares the hardware-control calls a test sequence uses: DALI command sending in several
 * shapes, waveform and connection switching, default states, triggering and measurements.
 * aTestsequenceEd1 obtains it by casting cBasicTestsequenceParameters.myInterfaceControl, calls
 * SetDefaultStateStart before starting its test thread and SetDefaultStateStop after joining it,
 * both only when no_hardware_test is false. Most sending methods return a bool and also take a ref
 * cDaliResultTestsequences, and aTestsequenceEd1 keeps one such object in dali_result for test
 * matching. Switching methods take eQool, so one call can request on, off, default or no change.
 */
using System.Collections.Generic;
using GeneralInterfaces;
using ProbitConstants.DALI;
namespace InterfacesEd1
{
  //****************************************************************************************
  /// <summary>
  ///  Gemeinsame Schnittstelle für Test und Task-Sequences
  /// </summary>
  public interface iSequencesControlEd1 : iSequencesControl_General
  {
    //*************************** main interface-----

    // Simple DALI commands

    bool SendCommand(Constants.eDaliCommand command, byte? data, Constants.eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result);

    /// <summary>
    /// Same parameters as the overload above, with a trailing msg string added after result.
    /// </summary>
    bool SendCommand(Constants.eDaliCommand command, byte? data, Constants.eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result, string msg);

    /// <summary>
    /// Takes a second nullable device type beside enable_device_type, placed just before
    /// send_twice, so callers must keep the two device types apart by position.
    /// </summary>
    bool SendCommand(Constants.eDaliCommand command, byte? data, Constants.eDaliDeviceType? enable_device_type, Constants.eDaliDeviceType? device_type, bool send_twice, ref cDaliResultTestsequences result);

    // DT8 special commands
    bool SendCommand(ushort command_number, byte? data, Constants.eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result);

    // AddressType Commands

    bool SendCommand(Constants.eAddressType address_type, byte? address_info, Constants.eDaliCommand command, byte? data, Constants.eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result);

    // for internal tests
    bool SendCommandBytes(byte address_byte, byte data_byte, Constants.eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result);

    // Sending waveform (s. Phys)
    bool SendWaveform(List<ushort> data, bool add_timeout_time, int num_forward_frames, string msg, ref cDaliResultTestsequences result);

    // Sending command between twice

    bool SendCommandInBetween(Constants.eDaliCommand command_twice, byte? data_twice, Constants.eDaliCommand command_between, byte? data_between, ref cDaliResultTestsequences result);

    /// <summary>
    /// The command sent in between is addressed here by address_type and address_info, while the
    /// twice-sent command and its data keep the first two positions.
    /// </summary>
    bool SendCommandInBetween(Constants.eDaliCommand command_twice, byte? data_twice, Constants.eAddressType address_type_between, byte? address_info_between, Constants.eDaliCommand command_between, byte? data_between, ref cDaliResultTestsequences result);

    /// <summary>
    /// Extends the previous overload with one nullable device type for each of the two commands,
    /// each placed after the data of the command it belongs to.
    /// </summary>
    bool SendCommandInBetween(Constants.eDaliCommand command_twice, byte? data_twice, Constants.eDaliDeviceType? device_type_twice_for_msg_only, Constants.eAddressType address_type_between, byte? address_info_between, Constants.eDaliCommand command_between, byte? data_between, Constants.eDaliDeviceType? device_type_between_for_msg_only, ref cDaliResultTestsequences result);

    // Sending command list

    bool SendCommandList(List<Constants.cCommandElement> commands, ref cDaliResultTestsequences result);

    // Special test commands

    // Sending commands as loop

    bool SendCommandAsLoop(Constants.eDaliCommand command, byte? data, ushort loops, uint loop_delay, ref cDaliResultTestsequences result, string msg);

    /// <summary>
    /// Same as SendCommandAsLoop, with break_answer and break_mask inserted before result.
    /// </summary>
    bool SendCommandAsLoopWithBreak(Constants.eDaliCommand command, byte? data, ushort loops, uint loop_delay, byte break_answer, byte break_mask, ref cDaliResultTestsequences result, string msg);

    /// <summary>
    /// Joins a start command, with its own enable device type and send_twice flag, to a polling
    /// loop whose command, data, loops, delay, break answer and break mask follow the order of
    /// SendCommandAsLoopWithBreak; wait_before_polling_in_us sits between the two parts.
    /// </summary>
    bool SendCommandAsTimeMeasure(Constants.eDaliCommand start_command, byte? start_data, Constants.eDaliDeviceType? start_enable_device_type, bool start_send_twice, uint wait_before_polling_in_us, Constants.eDaliCommand polling_command, byte? polling_data, ushort polling_loops, uint polling_delay, byte polling_break_answer, byte polling_break_mask, ref cDaliResultTestsequences result, string start_msg, string polling_msg);

    /// <summary>
    /// Same polling part as the method above, but the start is a command list of the type
    /// SendCommandList takes, and it has no separate enable device type or send_twice.
    /// </summary>
    bool SendCommandListAsTimeMeasure(List<Constants.cCommandElement> start_commands, uint wait_before_polling_in_us, Constants.eDaliCommand polling_command, byte? polling_data, ushort polling_loops, uint polling_delay, byte polling_break_answer, byte polling_break_mask, ref cDaliResultTestsequences result, string start_msg, string polling_msg);

    // Connection commands

    bool ConnectAllLamps(eQool connect, string test_name);

    bool ShortCircuitAllLamps(eQool short_circuit, string test_name);

    bool ConnectBattery(eQool connect, string test_name);

    bool ShortCircuitDALIBus(eQool short_circuit, string test_name);

    bool LoadDALIBus(eQool apply_load, string test_name);

    /// <summary>
    /// Unlike its neighbours it takes no test name; the second argument is an eBoolDefault for the
    /// connect delay.
    /// </summary>
    bool ConnectDALI(eQool connect, eBoolDefault use_connect_delay);

    /// <summary>
    /// Takes an eBoolDefault for the switch delay in place of a test name, like ConnectDALI.
    /// </summary>
    bool ChangePolarity(eQool invert, eBoolDefault use_switch_delay);

    bool ExternalSupplyOnDALI(eQool on, string test_name);

    bool ExternalSupplyOnDUT(eQool on, string test_name);

    bool ConnectSupplyDUT(eQool on, string test_name);

    bool AllowCurrentMeasurement(eQool allow);

     /// <summary>
     /// The only setter here taking a nullable number instead of an eQool.
     /// </summary>
     bool SetTransmissionFrequency(double? transmission_frequency);

    // Waveform functions

    bool SetWaveform(
      // numbers
      double? bps_voltage, double? bps_current_limit, double? low_voltage, byte? rise_time,
      byte? fall_time, ushort? te_high, ushort? te_low,
      // booleans
      eQool bps_enable, eQool use_normal_snubber, eBoolDefault use_set_delay);

    // This sequence sets all default after the test has been ended (and all outputs are automatically short circuited)
    // Actually it is forbidden to let it change
    // connected_dali to connected_bc
    void SetDefaultStateStart(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load, eQool allow_current_measurement);

    /// <summary>
    /// Same eleven parameters in the same order as SetDefaultStateStart; aTestsequenceEd1 passes
    /// its three *_at_end flags through cBoolHandler.ToQoolNoChange and NO_CHANGE for the other
    /// eight.
    /// </summary>
    void SetDefaultStateStop(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load, eQool allow_current_measurement);

    // Trigger Funktionen
    void ActivateTrigger(int num_trigger_edge);

    /// <summary>
    /// Takes no arguments; pairs with ActivateTrigger.
    /// </summary>
    void DeactivateTrigger();

    // Measurement-----

    double? MeasureVoltage(string step_name, string test_name);

    double? MeasureCurrent(string step_name, string test_name);

    double? MeasureLight(string step_name, string test_name);

    /// <summary>
    /// Overload of MeasureLight with an extra pre-stabilization time in milliseconds.
    /// </summary>
    double? MeasureLight(string step_name, string test_name, int test_sequence_pre_stabilization_time_in_ms);

    double? MeasureTime(string step_name, string test_name);
  } // interface
}//namespace
