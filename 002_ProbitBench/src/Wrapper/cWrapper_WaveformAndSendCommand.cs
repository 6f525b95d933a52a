/*
 * Sets the bench's output waveform and forwards DALI send requests for the cWrapper
 * sequence-control class. SetWaveform merges the caller's optional values with the standard test
 * parameters and stores them as the current values in cTestparameters. It passes the timing to
 * cDRS, then opens an application session on m_com_handler, queues the level, current-limit,
 * snubber and stage settings, starts the session and blocks until it ends. The default-state
 * methods call a fixed chain of setup helpers while the m_suppress_messages counter is raised.
 * Every SendCommand variant packs its arguments into a positional object array with an integer
 * selector for SendCommandRaw, so the array order belongs to that selector.
 */
using System;
using System.Collections.Generic;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.TimeElement;
using SequencesDLLInterface.DLLDataExchange;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using CommunicationHandler.Event;
using CommunicationHandler.Defines;
using CommunicationHandler.TimeStream;
using CommunicationHandler.Com;
using CommunicationHandler.Connection;
using CommunicationHandler.ProbitInterface;
using SequencesDLLInterface.Sequences;
using CommunicationHandler.Com.Item;
using ProbitConstants.ErrorType;
using ProbitConstants;
using ProbitConstants.COM;
using DRS;
using CommunicationHandler.ApplicationSession.Classes;
using SequencesDLLInterface.SequenceControl;
using CommunicationHandler;
using SupportLibrary;
using FalconAccess.Instruments;
using FalconAccess.Defines;
using Wrapper;
using SupportLibrary.SpecialChars;
using CommunicationHandler.ApplicationSession.Defines;
using CommunicationHandler.ApplicationSession.EventArguments;
using CommunicationHandler.ApplicationSession;
using FalconAccess.CAF;

namespace Wrapper
{
    public partial class cWrapper : SequencesDLLInterface.SequenceControl.iSequencesControl
    {
        /// <summary>
        /// Wenn nur einzelne Spannungswerte ersetzt werden sollen
        /// </summary>
        public bool SetWaveform(double? high, double? low, byte? rise, byte? fall, double? current_limit, bool? use_normal_snubber, bool? use_set_delay)
        {
            // A b_set flag is true only for a parameter the caller supplied, and only those
            // parameters produce a step message below.
            cSessionResult result;
            bool b_res;
            bool b_set_high, b_set_low, b_set_trans_lh, b_set_trans_hl, b_set_current;
            b_set_high = false;
            b_set_low = false;
            b_set_trans_lh = false;
            b_set_trans_hl = false;
            b_set_current = false;
            // A null argument does not keep the previous current value: it falls back to the
            // standard value silently. Example: high = 12.0 and low = null sets and announces 12 V
            // high, and resets low to m_standard_low_voltage without a message.
            if (!high.HasValue)
                high = cTestparameters.m_standard_high_voltage;
            else
                b_set_high = true;
            if (!low.HasValue)
                low = cTestparameters.m_standard_low_voltage;
            else
                b_set_low = true;
            if (!rise.HasValue)
                rise = cTestparameters.m_standard_rise_time;
            else
                b_set_trans_lh = true;
            if (!fall.HasValue)
                fall = cTestparameters.m_standard_fall_time;
            else
                b_set_trans_hl = true;
            if (!current_limit.HasValue)
                current_limit = cTestparameters.m_standard_current_limit;
            else
                b_set_current = true;
            // A null snubber choice takes the inverse of the standard advanced-snubber flag, and
            // no step message is shown for it.
            if (!use_normal_snubber.HasValue)
                use_normal_snubber = !cTestparameters.m_standard_advanced_snubber_on;
            // The current values are stored before anything is sent, so cTestparameters holds the
            // requested waveform even if the session below fails.
            cTestparameters.m_current_high_voltage = high.Value;
            cTestparameters.m_current_low_voltage = low.Value;
            cTestparameters.m_current_rise_time = rise.Value;
            cTestparameters.m_current_fall_time = fall.Value;
            cTestparameters.m_current_current_limit = current_limit.Value;
            cTestparameters.m_current_advanced_snubber_on = !use_normal_snubber.Value;
            // cDRS receives the current te high and te low fields, which this method does not
            // assign, together with the rise and fall times just stored.
            cDRS.SetTransmittingParameters(cTestparameters.m_current_te_high, cTestparameters.m_current_te_low, cTestparameters.m_current_rise_time, cTestparameters.m_current_fall_time);
            if (!m_suppress_auto_messages)
            {
                // Each supplied value is announced before the hardware is touched; the matching
                // pass/fail result is reported after the session finishes.
                if (b_set_high) MessageEventStep("Set V high = " + high + "V", false);
                if (b_set_low) MessageEventStep("Set V low = " + low + "V", false);
                if (b_set_trans_lh) MessageEventStep("Set t rise = " + rise + Convert.ToString(cSpecialChars.micro) + "s", false);
                if (b_set_trans_hl) MessageEventStep("Set t fall = " + fall + Convert.ToString(cSpecialChars.micro) + "s", false);
                if (b_set_current) MessageEventStep("Set I IPS = " + current_limit + "mA", false);
            }
            // b_res starts false, so without a communication handler the method returns false and
            // the session steps are skipped.
            b_res = false;
            if (m_com_handler != null)
            {
                result = null;
                // result is filled in by OpenNewApplicationSession and is used later to wait for
                // and read the outcome of this session.
                b_res = m_com_handler.OpenNewApplicationSession(m_app_id, m_session_retries, ref result);
                if (b_res)
                {
                    // The non-short-circuit &= still runs every later setter after one fails, but
                    // a single failure keeps b_res false and stops the session from being started.
                    b_res &= m_com_handler.m_probit_interface.SetHighAndLowLevel(m_app_id, cTestparameters.m_current_high_voltage, cTestparameters.m_current_low_voltage, ref result);
                    b_res &= m_com_handler.m_probit_interface.SetCurrentLimit(m_app_id, cTestparameters.m_current_current_limit, ref result);
                    // The snubber is selected as 1 for the advanced snubber and 0 for the normal
                    // one, mirroring m_current_advanced_snubber_on.
                    if (cTestparameters.m_current_advanced_snubber_on)
                        b_res &= m_com_handler.m_probit_interface.SetSnubberSelect(m_app_id, 1, ref result);
                    else
                        b_res &= m_com_handler.m_probit_interface.SetSnubberSelect(m_app_id, 0, ref result);
                    // The actual output level is set to the high voltage just configured.
                    b_res &= m_com_handler.m_probit_interface.SetActualLevel(m_app_id, cTestparameters.m_current_high_voltage, ref result);
                    b_res &= m_com_handler.m_probit_interface.SetStageSelect(m_app_id, 2, ref result);
                }
                if (b_res)
                {
                    // The session starts only if opening it and every queued setting succeeded.
                    // WaitOne then blocks until it ends, and only FINISHED_OK counts as success.
                    b_res = m_com_handler.StartApplicationSession(m_app_id, m_session_priority);
                    if (b_res) result.WaitOne();
                    if (b_res) b_res = result.GetResult() == eSessionResult.FINISHED_OK;
                }
            }
            if (!m_suppress_auto_messages)
            {
                // The result line appears only when at least one step message was printed above,
                // so messages and results stay paired.
                if ((b_set_high) || (b_set_low) || (b_set_trans_lh) || (b_set_trans_hl) || (b_set_current))
                    MessageEventStepResult(b_res);
            }
            // The settling wait runs when use_set_delay is null or true. The default-state methods
            // pass false to skip it.
            if ((!use_set_delay.HasValue) || (use_set_delay.Value))
            {
                // Raising the counter around Wait keeps the wait from emitting its own messages;
                // increment and decrement must stay paired.
                m_suppress_messages++;
                Wait(INTERVAL_CHECK);
                m_suppress_messages--;
            }
            // Even a successful session gives false when m_drs is null.
            return b_res && (m_drs != null);
        }
        /// <summary>
        /// Brings the bench to its start state with messages suppressed for the whole chain. Lamps
        /// and battery are disconnected first, and only when the automatic-disconnect flags are
        /// set, before the DUT supply is switched.
        /// </summary>
        public void SetDefaultStateStart(bool power_on_dut_at_start, bool? lamp_disconnected, bool? battery_disconnected)
        {
            m_suppress_messages++;
            if (cTestparameters.m_automatic_lamp_disconnect) DisconnectLamps(lamp_disconnected);
            if (cTestparameters.m_automatic_battery_disconnect) DisconnectBattery(battery_disconnected);
            SupplyOnDUT(power_on_dut_at_start);
            SupplyOnDALI(null);
            ChangePolarity();
            DisconnectDALI();
            // Passing all nulls resets every waveform value to the standard parameters. Because no
            // b_set flag becomes true, no step messages appear, and false skips the settling
            // delay.
            SetWaveform(null, null, null, null, null, null, false);
            SetTransmissionRate();
            AbortAnySessions();
            // A single wait of power-on time plus preheat time gives the DUT time to start before
            // a sequence runs.
            Wait(cTestparameters.m_standard_power_on_time + cTestparameters.m_standard_preheat_time);
            m_suppress_messages--;
        }
        /// <summary>
        /// Brings the bench to its end state. Unlike the start version, it switches the DUT supply
        /// before the disconnects and does not wait at the end.
        /// </summary>
        public void SetDefaultStateStop(bool power_on_dut_at_end, bool? lamp_disconnected, bool? battery_disconnected)
        {
            m_suppress_messages++;
            SupplyOnDUT(power_on_dut_at_end);
            SupplyOnDALI(null);
            if (cTestparameters.m_automatic_lamp_disconnect) DisconnectLamps(lamp_disconnected);
            if (cTestparameters.m_automatic_battery_disconnect) DisconnectBattery(battery_disconnected);
            ChangePolarity();
            DisconnectDALI();
            SetWaveform(null, null, null, null, null, null, false);
            SetTransmissionRate();
            AbortAnySessions();
            m_suppress_messages--;
        }
        public void ActivateTrigger(int num_trigger_edge)
        { 

        }
        public void DeactivateTrigger()
        {

        }
        public double? CurrentMeasurement()
        {
            return 0;
        }
        public double? LightMeasurement()
        {
            return 0;
        }
        public double? AnalogMeasurement(byte port)
        {
            return 0;
        }
        /// <summary>
        /// The nullable device type is cast to a nullable byte so that null passes through
        /// unchanged. Selector 0 tells SendCommandRaw to read the command, data, enable type and
        /// repeat flag in that order.
        /// </summary>
        public bool SendCommand(eDaliCommand command_number, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue) enable_device_type_byte = (byte)enable_device_type.Value;
            return SendCommandRaw(0, new object[] { command_number, data, enable_device_type_byte, send_twice }, ref result);
        }
        /// <summary>
        /// Same as selector 0, but with the message text appended as a fifth element under selector
        /// 1.
        /// </summary>
        public bool SendCommand(eDaliCommand command_number, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result, String msg)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue) enable_device_type_byte = (byte)enable_device_type.Value;
            return SendCommandRaw(1, new object[] { command_number, data, enable_device_type_byte, send_twice, msg }, ref result);
        }
        /// <summary>
        /// Selector 2 places the second device type between the enable type and the repeat flag, so
        /// both type bytes travel in the array.
        /// </summary>
        public bool SendCommand(eDaliCommand command_number, byte? data, eDaliDeviceType? enable_device_type, eDaliDeviceType? device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue) enable_device_type_byte = (byte)enable_device_type.Value;
            byte? device_type_byte = null;
            if (device_type.HasValue) device_type_byte = (byte)device_type.Value;
            return SendCommandRaw(2, new object[] { command_number, data, enable_device_type_byte, device_type_byte, send_twice }, ref result);
        }
        /// <summary>
        /// Takes a plain 16-bit command number instead of the enum and sends it under selector 3
        /// with the same layout as selector 0.
        /// </summary>
        public bool SendCommand(UInt16 command_number, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue) enable_device_type_byte = (byte)enable_device_type.Value;
            return SendCommandRaw(3, new object[] { command_number, data, enable_device_type_byte, send_twice }, ref result);
        }
        /// <summary>
        /// The array order differs from the parameter order: command and data come first, then
        /// address type and address info, as selector 4 expects.
        /// </summary>
        public bool SendCommand(eAddressType address_type, byte? address_info, eDaliCommand command_number, byte? data, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue) enable_device_type_byte = (byte)enable_device_type.Value;
            return SendCommandRaw(4, new object[] { command_number, data, address_type, address_info, enable_device_type_byte, send_twice }, ref result);
        }
        /// <summary>
        /// Selector 5 sends a ready-made address byte and data byte instead of a command number.
        /// </summary>
        public bool SendCommandBytes(byte address_byte, byte data_byte, eDaliDeviceType? enable_device_type, bool send_twice, ref cDaliResultTestsequences result)
        {
            byte? enable_device_type_byte = null;
            if (enable_device_type.HasValue) enable_device_type_byte = (byte)enable_device_type.Value;
            return SendCommandRaw(5, new object[] { address_byte, data_byte, enable_device_type_byte, send_twice }, ref result);
        }
        /// <summary>
        /// Builds a three-element list in which the repeated command surrounds the addressed
        /// command, then sends it as one list under selector 6.
        /// </summary>
        public bool SendCommandInBetween(eDaliCommand command_number_twice, byte? data_twice, eAddressType address_type_between, byte? address_info_between, eDaliCommand command_number_between, byte? data_between, ref cDaliResultTestsequences result)
        {
            List<cCommandElement> commands = new List<cCommandElement>();
            commands.Add(new cCommandElement(command_number_twice, data_twice));
            commands.Add(new cCommandElement(command_number_between, data_between, address_type_between, address_info_between));
            commands.Add(new cCommandElement(command_number_twice, data_twice));
            return SendCommandRaw(6, new object[] { commands }, ref result);
        }
        /// <summary>
        /// Same three-element pattern as above, with no address given for the middle command.
        /// </summary>
        public bool SendCommandInBetween(eDaliCommand command_number_twice, byte? data_twice, eDaliCommand command_number_between, byte? data_between, ref cDaliResultTestsequences result)
        {
            List<cCommandElement> commands = new List<cCommandElement>();
            commands.Add(new cCommandElement(command_number_twice, data_twice));
            commands.Add(new cCommandElement(command_number_between, data_between));
            commands.Add(new cCommandElement(command_number_twice, data_twice));
            return SendCommandRaw(6, new object[] { commands }, ref result);
        }
        /// <summary>
        /// The device types go only into the last slot of each cCommandElement and are named as
        /// being for messages. The list shape and selector 6 match the other overloads.
        /// </summary>
        public bool SendCommandInBetween(eDaliCommand command_number_twice, byte? data_twice, eDaliDeviceType? device_type_twice_for_msg_only, eAddressType address_type_between, byte? address_info_between, eDaliCommand command_number_between, byte? data_between, eDaliDeviceType? device_type_between_for_msg_only, ref cDaliResultTestsequences result)
        {
            List<cCommandElement> commands = new List<cCommandElement>();
            commands.Add(new cCommandElement(command_number_twice, data_twice, null, null, null, null, device_type_twice_for_msg_only));
            commands.Add(new cCommandElement(command_number_between, data_between, address_type_between, address_info_between, null, null, device_type_between_for_msg_only));
            commands.Add(new cCommandElement(command_number_twice, data_twice, null, null, null, null, device_type_twice_for_msg_only));
            return SendCommandRaw(6, new object[] { commands }, ref result);
        }
        /// <summary>
        /// Selector 7 sends the caller's list as given, with no elements added.
        /// </summary>
        public bool SendCommandList(List<cCommandElement> commands, ref cDaliResultTestsequences result)
        {
            return SendCommandRaw(7, new object[] { commands }, ref result);
        }
        /// <summary>
        /// Selector 8 sends raw 16-bit waveform data; add_timeout_time is handed on to
        /// SendCommandRaw unchanged.
        /// </summary>
        public bool SendWaveform(List<ushort> data, bool add_timeout_time, String msg, ref cDaliResultTestsequences result)
        {
            return SendCommandRaw(8, new object[] { data, add_timeout_time, msg }, ref result);
        }
        /// <summary>
        /// Selector 13 inserts the forward frame count before the message, so this layout differs
        /// from selector 8.
        /// </summary>
        public bool SendWaveform(List<ushort> data, bool add_timeout_time, int num_forward_frames, String msg, ref cDaliResultTestsequences result)
        {
            return SendCommandRaw(13, new object[] { data, add_timeout_time, num_forward_frames, msg }, ref result);
        }
        /// <summary>
        /// Selector 9 repeats one command loops times, passing loop_delay between repetitions and
        /// the message last.
        /// </summary>
        public bool SendCommandAsLoop(eDaliCommand command_number, byte? data, UInt16 loops, UInt32 loop_delay, ref cDaliResultTestsequences result, String msg)
        {
            return SendCommandRaw(9, new object[] { command_number, data, loops, loop_delay, msg }, ref result);
        }
        /// <summary>
        /// Selector 10 extends the selector 9 layout by putting the break answer and break mask
        /// after the message.
        /// </summary>
        public bool SendCommandAsLoopWithBreak(eDaliCommand command_number, byte? data, UInt16 loops, UInt32 loop_delay, byte break_answer, byte break_mask, ref cDaliResultTestsequences result, String msg)
        {
            return SendCommandRaw(10, new object[] { command_number, data, loops, loop_delay, msg, break_answer, break_mask }, ref result);
        }
        /// <summary>
        /// Selector 11 packs the start command block first, then the wait before polling, then the
        /// polling block, followed by its message and break values; SendCommandRaw depends on this
        /// exact order.
        /// </summary>
        public bool SendCommandAsTimeMeasure(eDaliCommand start_command_number, byte? start_data, eDaliDeviceType? start_enable_device_type, bool start_send_twice, UInt32 wait_before_polling_in_us, eDaliCommand polling_command_number, byte? polling_data, UInt16 polling_loops, UInt32 polling_delay, byte polling_break_answer, byte polling_break_mask, ref cDaliResultTestsequences result, String start_msg, String polling_msg)
        {
            byte? start_enable_device_type_byte = null;
            if (start_enable_device_type.HasValue) start_enable_device_type_byte = (byte)start_enable_device_type.Value;

            return SendCommandRaw(11, new object[] { start_command_number, start_data, start_enable_device_type_byte, start_send_twice,
                start_msg, wait_before_polling_in_us, polling_command_number, polling_data, polling_loops,
                polling_delay, polling_msg, polling_break_answer, polling_break_mask }, ref result);
        }
        /// <summary>
        /// Selector 12 uses a start command list in place of a single start command, with the start
        /// message right after it.
        /// </summary>
        public bool SendCommandListAsTimeMeasure(List<cCommandElement> start_commands, UInt32 wait_before_polling_in_us, eDaliCommand polling_command_number, byte? polling_data, UInt16 polling_loops, UInt32 polling_delay, byte polling_break_answer, byte polling_break_mask, ref cDaliResultTestsequences result, String start_msg, String polling_msg)
        {
            return SendCommandRaw(12, new object[] { start_commands, start_msg, wait_before_polling_in_us, polling_command_number, polling_data, polling_loops,
                polling_delay, polling_msg, polling_break_answer, polling_break_mask }, ref result);
        }

        /// <summary>
        /// Scans at most max_search_count consecutive time indices from time_index and stops at the
        /// first element tagged as an outward or backward DALI frame. Example: time_index 100 and
        /// max_search_count 5 check 100 to 104; a backward frame at 102 sets found_time_index to
        /// 102 and returns true. A count of 0 or less returns false at once.
        /// </summary>
        public bool GetNextFrame(int time_index, int max_search_count, ref cTimeElement element, ref int found_time_index)
        {
            cTimeStream stream = m_com_handler.m_timestream_handler.GetStream(1);
            if (stream == null) return false;
            for (int i = 0; i < max_search_count; i++)
            {
                // Indices for which GetElementByTimeIndex finds nothing are skipped without ending
                // the scan.
                if (stream.GetElementByTimeIndex(time_index + i, ref element))
                {
                    if ((eDALIFrameTag)element.GetTag() == eDALIFrameTag.TAG_EVENT_RX_DALI_OUTWARD) // outward
                    {
                        found_time_index = time_index + i;
                        return true;
                    }
                    else if ((eDALIFrameTag)element.GetTag() == eDALIFrameTag.TAG_EVENT_RX_DALI_BACKWARD) // inward
                    {
                        found_time_index = time_index + i;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each block method forwards to the handler and returns true whenever a handler exists. A
        /// return of false means only that there was no handler, not that the call failed.
        /// </summary>
        public bool BeginBlock()
        {
            if (m_com_handler != null)
            {
                m_com_handler.BeginBlock();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same contract as BeginBlock: true only means a handler was present to cancel the block.
        /// </summary>
        public bool CancelBlock()
        {
            if (m_com_handler != null)
            {
                m_com_handler.CancelBlock();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same contract as BeginBlock: true only means a handler was present to end the block.
        /// </summary>
        public bool EndBlock()
        {
            if (m_com_handler != null)
            {
                m_com_handler.EndBlock();
                return true;
            }
            return false;
        }
    }
}
