/*
 * Wraps the test bench's communication handler for test sequences. The sender methods pack their
 * arguments into object arrays and pass them to SendCommandRaw with a fixed integer code. The
 * address setters and getters share the m_standard_address_2..7 fields. The frame, edge and
 * bus-event lookups read recorded time streams from m_com_handler: stream 1 for frames and bus
 * events, stream 0 for edges. The output helpers add a numbered Report/Warning/Error/Halt prefix,
 * optionally with the current test chapter, before the two message events.
 */
using GeneralInterfaces;
using InterfacesGears;
using InterfacesKNX;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesDSS;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using static ProbitBench.ProbitFramework.cProbitFramework;
using SupportLibrary.Enum;
using System.Collections.Generic;
using DALIEvents = ProbitConstants.KNX2.DALIEvents;

namespace ProbitBench.SequenceWrapper
{
    partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        /// <summary>
        /// Sends command_twice, then command_between, then command_twice again, as one list. Only
        /// the middle element carries an explicit address type and address info; the two outer
        /// elements leave every address field null. The device type arguments are used only for
        /// messages, as their names say.
        /// </summary>
        public bool SendCommandInBetween(eDaliCommand command_twice, byte? data_twice, eDaliDeviceType? device_type_twice_for_msg_only, eAddressType address_type_between, byte? address_info_between, eDaliCommand command_between, byte? data_between, eDaliDeviceType? device_type_between_for_msg_only, ref cDaliResultTestsequences result)
        {
            List<cCommandElement> command_list = new List<cCommandElement>();
            // The first and third elements are built the same way, so the repeated command is sent
            // identically before and after the command in between.
            command_list.Add(new cCommandElement(command_twice, data_twice, null, null, null, null, device_type_twice_for_msg_only));
            command_list.Add(new cCommandElement(command_between, data_between, address_type_between, address_info_between, null, null, device_type_between_for_msg_only));
            command_list.Add(new cCommandElement(command_twice, data_twice, null, null, null, null, device_type_twice_for_msg_only));

            // The list is wrapped in a one-element object array, so SendCommandRaw receives the
            // whole list as its single argument for code 6.
            return SendCommandRaw(6, new object[] { command_list }, ref result);
        }

        public bool SendCommandList(List<cCommandElement> commands, ref cDaliResultTestsequences result)
        {
            // The caller's list is passed as it stands, with no copy and no check. An empty or
            // null list goes straight on to SendCommandRaw under code 7.
            return SendCommandRaw(7, new object[] { commands }, ref result);
        }

        public bool SendWaveform(List<ushort> data, bool add_timeout_time, int num_forward_frames, string msg, ref cDaliResultTestsequences result)
        {
            // The object array holds data, add_timeout_time, num_forward_frames and msg in that
            // order, and SendCommandRaw reads them by position. Reordering these entries changes
            // what code 13 receives.
            return SendCommandRaw(13, new object[] { data, add_timeout_time, num_forward_frames, msg }, ref result);
        }

        public bool SendCommandAsLoop(eDaliCommand command, byte? data, ushort loops, uint loop_delay, ref cDaliResultTestsequences result, string msg)
        {
            // msg goes after loop_delay in the array, even though it is the last method parameter;
            // SendCommandRaw for code 9 depends on this order.
            return SendCommandRaw(9, new object[] { command, data, loops, loop_delay, msg }, ref result);
        }

        public bool SendCommandAsLoopWithBreak(eDaliCommand command, byte? data, ushort loops, uint loop_delay, byte break_answer, byte break_mask, ref cDaliResultTestsequences result, string msg)
        {
            // The array extends the code 9 layout with break_answer and break_mask after msg. Keep
            // the shared prefix in this order, since the two codes use the same leading positions.
            return SendCommandRaw(10, new object[] { command, data, loops, loop_delay, msg, break_answer, break_mask }, ref result);
        }

        public bool SendCommandAsTimeMeasure(eDaliCommand start_command, byte? start_data, eDaliDeviceType? start_enable_device_type, bool start_send_twice, uint wait_before_polling_in_us, eDaliCommand polling_command, byte? polling_data, ushort polling_loops, uint polling_delay, byte polling_break_answer, byte polling_break_mask, ref cDaliResultTestsequences result, string start_msg, string polling_msg)
        {
            // The device type enum becomes a nullable byte before it is boxed, so SendCommandRaw
            // receives either null or a byte, never the enum type. For example, a device type
            // whose numeric value is 8 arrives as (byte)8, and a missing device type arrives as
            // null.
            byte? start_enable_device_type_2 = null;
            if (start_enable_device_type.HasValue)
            {
                start_enable_device_type_2 = (byte)start_enable_device_type.Value;
            }
            // The start group (command, data, device type, send-twice flag, message) comes first,
            // then the wait time, then the polling group. This order differs from the parameter
            // order, and code 11 reads the array by position.
            return SendCommandRaw(11, new object[] { start_command, start_data, start_enable_device_type_2, start_send_twice, start_msg, wait_before_polling_in_us, polling_command, polling_data, polling_loops, polling_delay, polling_msg, polling_break_answer, polling_break_mask }, ref result);
        }

        public bool SendCommandListAsTimeMeasure(List<cCommandElement> start_commands, uint wait_before_polling_in_us, eDaliCommand polling_command, byte? polling_data, ushort polling_loops, uint polling_delay, byte polling_break_answer, byte polling_break_mask, ref cDaliResultTestsequences result, string start_msg, string polling_msg)
        {
            // Like the single-command variant, except that a whole start command list replaces the
            // start command fields, so the array is shorter and laid out for code 12.
            return SendCommandRaw(12, new object[] { start_commands, start_msg, wait_before_polling_in_us, polling_command, polling_data, polling_loops, polling_delay, polling_msg, polling_break_answer, polling_break_mask }, ref result);
        }

        /// <summary>
        /// Builds an eight-slot array. Slots 0 and 1 are null, so slot n holds the
        /// cAddressInformationN built from m_standard_address_n. This keeps the array index equal
        /// to the address type number. Each call constructs new wrapper objects from the current
        /// fields.
        /// </summary>
        private object[] GetAllStandardAddresses()
        {
            return new object[] { null, null, new cAddressInformation2(m_standard_address_2), new cAddressInformation3(m_standard_address_3), new cAddressInformation4(m_standard_address_4), new cAddressInformation5(m_standard_address_5), new cAddressInformation6(m_standard_address_6), new cAddressInformation7(m_standard_address_7) };
        }

        public eHardwareType GetHardwareType()
        {
            // Any exception while reading the hardware ID is swallowed. The method then returns
            // the enum value 0 instead of throwing, so callers cannot tell a failed read from a
            // device whose ID really is 0.
            try
            {
                int probit_device_id = cProbitDeviceInformation.GetHardwareID();
                // The raw ID is cast straight to the enum with no range check, so an ID with no
                // matching member still comes back as an unnamed eHardwareType value.
                return (eHardwareType)probit_device_id;
            }
            catch
            {
                return (eHardwareType)0;
            }
        }

        public eDALIInterfaceType GetDALIInterfaceType()
        {
            return m_current_test_system_parameters.m_used_dali_interface_type;
        }

        public void SetDefaultStateStart2(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load)
        {
            // On a device with an integrated bus power supply, a lab or unknown device gets the
            // BPS and DALI connection forced off, whatever the caller asked for. Only the local
            // parameter copies change before they are handed to the basic routine.
            if (cBasicTestsequenceParameters.m_integrated_bps_device)
            {
                if(cProbitDeviceInformation.IsProbitLab() || cProbitDeviceInformation.IsProbitUnknown())
                {
                    // Only to simulation.
                    bps_enable = eQool.Off;
                    dali_connected = eQool.Off;
                }
            }

            // The external-supply flag is read before and after SetDefaultStateStartBasic.
            // Comparing the two shows whether that call switched the DUT supply on, which decides
            // whether the extra wait below applies.
            bool start_external_supply_on_dut = cBasicTestsequenceParameters.m_current_external_supply_on_dut;

            // eQool.Dynamic is always passed as the last argument; the caller has no way to choose
            // it here.
            SetDefaultStateStartBasic(power_on_dut, dali_connected, bps_enable, all_outputs_connected, some_outputs_connected, all_outputs_short_circuit, some_outputs_short_circuit, battery_connected, dali_bus_short_circuit, dali_bus_load, eQool.Dynamic);

            bool stop_external_supply_on_dut = cBasicTestsequenceParameters.m_current_external_supply_on_dut;

            // An unconditional wait follows every state change, before any optional extended
            // startup wait.
            WaitMin(3000, false, true);

            // The extended wait runs only when the supply was off before and on after, and the
            // configured time is above the 450 ms floor. For example, with a setting of 600 ms and
            // the supply turned on by this call, the method waits the 3000 ms minimum and then
            // another 600 ms. A setting of exactly 450, or a supply that was already on, adds
            // nothing.
            if (!start_external_supply_on_dut)
            {
                if ((stop_external_supply_on_dut) && (cBasicTestsequenceParameters.m_extended_receiver_startup_time_after_power_on_in_ms > 450))
                {
                    WaitMin(cBasicTestsequenceParameters.m_extended_receiver_startup_time_after_power_on_in_ms, false, false, " (extended receiver startup time after power on)");
                }
            }
        }

        public void SetDefaultStateStop2(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load)
        {
            // Applies the same simulation override as the start variant. Without it, stopping on a
            // lab or unknown device could try to drive the BPS and DALI connection that start
            // never enabled.
            if (cBasicTestsequenceParameters.m_integrated_bps_device)
            {
                if (cProbitDeviceInformation.IsProbitLab() || cProbitDeviceInformation.IsProbitUnknown())
                {
                    // Only to simulation.
                    bps_enable = eQool.Off;
                    dali_connected = eQool.Off;
                }
            }

            // Unlike the start variant, no wait and no external-supply comparison follow the basic
            // stop call.
            SetDefaultStateStopBasic(power_on_dut, dali_connected, bps_enable, all_outputs_connected, some_outputs_connected, all_outputs_short_circuit, some_outputs_short_circuit, battery_connected, dali_bus_short_circuit, dali_bus_load, eQool.Dynamic);
        }

        public void SetStandardAddress2(eDeviceAddressType address_type, int? address)
        {
            // Updates the shared field in place. Address objects already returned by
            // GetStandardAddress2 or GetAllStandardAddresses are separate instances built earlier,
            // so later sends must fetch the addresses again to see this change.
            m_standard_address_2.m_device_address_type = address_type;
            m_standard_address_2.m_device_address_value = address;
        }

        public void SetStandardAddress3(eDeviceAddressType device_address_type, int? device_address_value)
        {
            m_standard_address_3.m_device_address_type = device_address_type;
            m_standard_address_3.m_device_address_value = device_address_value;
        }

        /// <summary>
        /// Device and instance parts are set together. A null value is stored as given and is not
        /// checked against its address type.
        /// </summary>
        public void SetStandardAddress4(eDeviceAddressType device_address_type, int? device_address_value, eInstanceAddressType instance_address_type, int? instance_address_value)
        {
            m_standard_address_4.m_device_address_type = device_address_type;
            m_standard_address_4.m_device_address_value = device_address_value;
            m_standard_address_4.m_instance_address_type = instance_address_type;
            m_standard_address_4.m_instance_address_value = instance_address_value;
        }

        public void SetStandardAddress5(eDeviceAddressType device_address_type, int? device_address_value, eFeatureAddressType feature_address_type, int? feature_address_value)
        {
            m_standard_address_5.m_device_address_type = device_address_type;
            m_standard_address_5.m_device_address_value = device_address_value;
            m_standard_address_5.m_feature_address_type = feature_address_type;
            m_standard_address_5.m_feature_address_value = feature_address_value;
        }

        /// <summary>
        /// Event addresses carry two value slots instead of a device value; both are stored as
        /// given, including nulls.
        /// </summary>
        public void SetStandardAddress6(eEventAddressType event_address_type, int? event_address_value_1, int? event_address_value_2)
        {
            m_standard_address_6.m_event_address_type = event_address_type;
            m_standard_address_6.m_event_address_value_1 = event_address_value_1;
            m_standard_address_6.m_event_address_value_2 = event_address_value_2;
        }

        public void SetStandardAddress7(eDevice105AddressType device_address_type, int? device_address_value)
        {
            m_standard_address_7.m_device_address_type = device_address_type;
            m_standard_address_7.m_device_address_value = device_address_value;
        }

        public void SetMultiMasterTransmitterMode(bool? enable_multi_master_transmitter_mode = null)
        {
            // A missing argument means off, so calling the method with no argument disables
            // multi-master transmitter mode instead of leaving it unchanged.
            if(!enable_multi_master_transmitter_mode.HasValue)
            {
                enable_multi_master_transmitter_mode = false;
            }

            // The global parameter is updated even when no communication handler exists yet, so
            // the chosen mode is still recorded when the hardware is not connected.
            cBasicTestsequenceParameters.m_multi_master_transmitter = enable_multi_master_transmitter_mode.Value;

            if (m_com_handler != null)
            {
                // The mode is pushed to the transmitter only when both the handler and its m_drs
                // member exist; otherwise only the stored parameter changes.
                if (m_com_handler.m_drs != null)
                {
                    // Apply multi_master transmitter mode.
                    m_com_handler.m_drs.SetMultiMasterTransmitterMode(cBasicTestsequenceParameters.m_multi_master_transmitter);
                }
            }
        }

        public void SetExtendedReceiverStartupTimeAfterPowerOn(double? extended_receiver_startup_time_in_ms = null)
        {
            // Null and values below 450 ms are raised to 450 ms, so the stored time never drops
            // below that floor. For example, null becomes 450, 300 becomes 450 and 800 stays 800.
            // SetDefaultStateStart2 waits only when the stored value is strictly above 450.
            if ((!extended_receiver_startup_time_in_ms.HasValue) || (extended_receiver_startup_time_in_ms < 450))
            {
                extended_receiver_startup_time_in_ms = 450;
            }

            cBasicTestsequenceParameters.m_extended_receiver_startup_time_after_power_on_in_ms = extended_receiver_startup_time_in_ms.Value;
        }

        public cAddressInformation2 GetStandardAddress2()
        {
            // Returns a new cAddressInformation2 built from the stored field, not the field
            // itself, so callers work with their own instance. The same holds for the getters
            // below.
            return new cAddressInformation2(m_standard_address_2);
        }

        public cAddressInformation3 GetStandardAddress3()
        {
            return new cAddressInformation3(m_standard_address_3);
        }

        public cAddressInformation4 GetStandardAddress4()
        {
            return new cAddressInformation4(m_standard_address_4);
        }

        public cAddressInformation5 GetStandardAddress5()
        {
            return new cAddressInformation5(m_standard_address_5);
        }

        public cAddressInformation6 GetStandardAddress6()
        {
            return new cAddressInformation6(m_standard_address_6);
        }

        public cAddressInformation7 GetStandardAddress7()
        {
            return new cAddressInformation7(m_standard_address_7);
        }

        public bool GetNextFrame(int reference_time_index, bool ignore_framing_error, ref cTimeElement next_frame, ref int next_frame_number_of_bits)
        {
            // Frames are located in stream 1 with a fixed separation of 10 bits between frames.
            // The true flag and this separation are passed to cGlobalProbit.GetNextFrame
            // unchanged.
            int number_of_bits_between_frames = 10;
            int next_frame_index = cGlobalProbit.GetNextFrame(m_com_handler.m_timestream_handler.GetStream(1), reference_time_index, true, number_of_bits_between_frames, ignore_framing_error, ref next_frame, ref next_frame_number_of_bits);
            // Only the sign of the returned index matters. Any index of 0 or more counts as found,
            // and the frame data itself comes back through the ref parameters.
            if (next_frame_index >= 0)
            {
                return true;
            }
            return false;
        }

        public bool GetPrevFrame(int reference_time_index, bool ignore_framing_error, ref cTimeElement prev_frame, ref int prev_frame_number_of_bits)
        {
            // Mirror of GetNextFrame, searching backwards in the same stream with the same 10-bit
            // separation and the same true flag.
            int number_of_bits_between_frames = 10;
            int prev_frame_index = cGlobalProbit.GetPreviousFrame(m_com_handler.m_timestream_handler.GetStream(1), reference_time_index, true, number_of_bits_between_frames, ignore_framing_error, ref prev_frame, ref prev_frame_number_of_bits);
            if (prev_frame_index >= 0)
            {
                return true;
            }
            return false;
        }

        public bool GetNextEdge(ulong reference_timestamp, ref ulong next_edge_timestamp, ref bool next_edge_rising)
        {
            // Edges come from stream 0, unlike frames and bus events, which use stream 1.
            cTimeStream timing_stream = m_com_handler.m_timestream_handler.GetStream(0);

            // A negative index means the timestamp was not located in the stream, and the method
            // returns false without reading any element.
            int reference_time_index = timing_stream.GetTimeIndexOfTime(reference_timestamp);

            if (reference_time_index >= 0)
            {
                cTimeElement next_element = new cTimeElement();
                // Only the element right after the reference is inspected; the method does not
                // skip over elements to find the next edge. BF and Magic tags count as rising
                // edges, ValueLow and NO as falling edges, and any other tag gives false with the
                // ref outputs unchanged.
                if (timing_stream.GetElementByTimeIndex(reference_time_index + 1, ref next_element))
                {
                    eTimingTag timing_tag = eTimingTag.Unknown;
                    if (cEnum.IsFromEnum<eTimingTag>(cEnum.GetValue(next_element.GetTag()), ref timing_tag))
                    {
                        if ((timing_tag == eTimingTag.BF) || (timing_tag == eTimingTag.Magic))
                        {
                            next_edge_timestamp = next_element.GetTime();
                            next_edge_rising = true;
                            return true;
                        }
                        else if ((timing_tag == eTimingTag.ValueLow) || (timing_tag == eTimingTag.NO))
                        {
                            next_edge_timestamp = next_element.GetTime();
                            next_edge_rising = false;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool GetPrevEdge(ulong reference_timestamp, ref ulong prev_edge_timestamp, ref bool prev_edge_rising)
        {
            cTimeStream timing_stream = m_com_handler.m_timestream_handler.GetStream(0);

            int reference_time_index = timing_stream.GetTimeIndexOfTime(reference_timestamp);

            // The index must be at least 1 so that reference_time_index - 1 is a valid element. An
            // index of 0 has no predecessor and returns false.
            if (reference_time_index >= 1)
            {
                cTimeElement prev_element = new cTimeElement();
                if (timing_stream.GetElementByTimeIndex(reference_time_index - 1, ref prev_element))
                {
                    eTimingTag timing_tag = eTimingTag.Unknown;
                    if (cEnum.IsFromEnum<eTimingTag>(cEnum.GetValue(prev_element.GetTag()), ref timing_tag))
                    {
                        if ((timing_tag == eTimingTag.BF) || (timing_tag == eTimingTag.Magic))
                        {
                            prev_edge_timestamp = prev_element.GetTime();
                            prev_edge_rising = true;
                            return true;
                        }
                        else if ((timing_tag == eTimingTag.ValueLow) || (timing_tag == eTimingTag.NO))
                        {
                            prev_edge_timestamp = prev_element.GetTime();
                            prev_edge_rising = false;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool GetNextBusShortageEvent(ulong reference_timestamp, ref ulong next_bus_shortage_begin_timestamp)
        {
            // The search is limited to 100 elements after the reference. For example, reference
            // index 5 checks indices 6 through 105, and a bus-short event at index 106 is not
            // found.
            int max_search_time_index = 100;

            cTimeStream m_event_stream = m_com_handler.m_timestream_handler.GetStream(1);

            int reference_time_index = m_event_stream.GetTimeIndexOfTime(reference_timestamp);

            if (reference_time_index >= 0)
            {
                cTimeElement element = new cTimeElement();

                for (int offset = 1; offset <= max_search_time_index; offset++)
                {
                    // Elements that cannot be read, or whose tag is not an eDALIEventTag, are
                    // skipped and the loop moves on to the next offset.
                    if (m_event_stream.GetElementByTimeIndex(reference_time_index + offset, ref element))
                    {
                        eDALIEventTag event_tag = new eDALIEventTag();
                        if (cEnum.IsFromEnum<eDALIEventTag>(cEnum.GetValue(element.GetTag()), ref event_tag))
                        {
                            // The first bus-short-fail event ends the search. If that event has no
                            // "Reference edge time" data, the method returns false right away
                            // instead of looking further for a later event.
                            if (event_tag == DALIEvents.cEventBusShortFail.m_event_tag)
                            {
                                if (element.GetData<ulong>("Reference edge time", ref next_bus_shortage_begin_timestamp))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public bool GetPrevBusShortageEvent(ulong reference_timestamp, ref ulong prev_bus_shortage_begin_timestamp)
        {
            int max_search_time_index = 100;

            cTimeStream m_event_stream = m_com_handler.m_timestream_handler.GetStream(1);

            int reference_time_index = m_event_stream.GetTimeIndexOfTime(reference_timestamp);

            // A reference index of 0 has nothing before it, so the backward search needs an index
            // of at least 1. From index 120, the loop checks 119 down to 20.
            if (reference_time_index >= 1)
            {
                cTimeElement element = new cTimeElement();

                for (int offset = 1; offset <= max_search_time_index; offset++)
                {
                    if (m_event_stream.GetElementByTimeIndex(reference_time_index - offset, ref element))
                    {
                        eDALIEventTag event_tag = new eDALIEventTag();
                        if (cEnum.IsFromEnum<eDALIEventTag>(cEnum.GetValue(element.GetTag()), ref event_tag))
                        {
                            // As in the forward search, the nearest matching event decides the
                            // result: its stored reference edge time is returned, or false if that
                            // data is missing.
                            if (event_tag == DALIEvents.cEventBusShortFail.m_event_tag)
                            {
                                if (element.GetData<ulong>("Reference edge time", ref prev_bus_shortage_begin_timestamp))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public bool GetNextBusPowerDownEvent(ulong reference_timestamp, ref ulong next_bus_power_down_begin_timestamp)
        {
            // Same bounded 100-element forward scan as the bus-short search, but it matches the
            // bus-down event tag instead.
            int max_search_time_index = 100;

            cTimeStream m_event_stream = m_com_handler.m_timestream_handler.GetStream(1);

            int reference_time_index = m_event_stream.GetTimeIndexOfTime(reference_timestamp);

            if (reference_time_index >= 0)
            {
                cTimeElement element = new cTimeElement();

                for (int offset = 1; offset <= max_search_time_index; offset++)
                {
                    if (m_event_stream.GetElementByTimeIndex(reference_time_index + offset, ref element))
                    {
                        eDALIEventTag event_tag = new eDALIEventTag();
                        if (cEnum.IsFromEnum<eDALIEventTag>(cEnum.GetValue(element.GetTag()), ref event_tag))
                        {
                            // Only the first bus-down event after the reference is examined.
                            // Missing timing data returns false rather than continuing the scan.
                            if (event_tag == DALIEvents.cEventBusDown.m_event_tag)
                            {
                                if (element.GetData<ulong>("Reference edge time", ref next_bus_power_down_begin_timestamp))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public bool GetPrevBusPowerDownEvent(ulong reference_timestamp, ref ulong prev_bus_power_down_begin_timestamp)
        {
            int max_search_time_index = 100;

            cTimeStream m_event_stream = m_com_handler.m_timestream_handler.GetStream(1);

            int reference_time_index = m_event_stream.GetTimeIndexOfTime(reference_timestamp);

            // Backward counterpart: requires a reference index of at least 1 and scans up to 100
            // earlier elements for the nearest bus-down event.
            if (reference_time_index >= 1)
            {
                cTimeElement element = new cTimeElement();

                for (int offset = 1; offset <= max_search_time_index; offset++)
                {
                    if (m_event_stream.GetElementByTimeIndex(reference_time_index - offset, ref element))
                    {
                        eDALIEventTag event_tag = new eDALIEventTag();
                        if (cEnum.IsFromEnum<eDALIEventTag>(cEnum.GetValue(element.GetTag()), ref event_tag))
                        {
                            if (event_tag == DALIEvents.cEventBusDown.m_event_tag)
                            {
                                if (element.GetData<ulong>("Reference edge time", ref prev_bus_power_down_begin_timestamp))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public bool GetNow(ref ulong now_timestamp)
        {
            // Always returns true. The timestamp comes straight from the communication handler,
            // with no check that a handler exists.
            now_timestamp = m_com_handler.GetCurrentTimestamp();
            return true;
        }

        public void SetCurrentTestChapter(string test_chapter, string test_name)
        {
            // Stored chapter and name are used by the prefix builders below only while
            // m_use_test_chapter_messaging is set.
            m_current_test_chapter = test_chapter;
            m_current_test_name = test_name;
        }

        public string GetReportStr(int number)
        {
            if (m_use_test_chapter_messaging)
            {
                // With chapter messaging, chapter "4.2" and number 7 give "Report (4.2, 7): ".
                // Without it the result is "Report (7): ". The trailing space lets the message
                // text be appended directly.
                return "Report (" + m_current_test_chapter + ", " + number.ToString() + "): ";
            }
            else
            {
                return "Report (" + number.ToString() + "): ";
            }
        }

        /// <summary>
        /// Same layout as GetReportStr with the word "Error". The output helpers append the message
        /// text straight after this prefix.
        /// </summary>
        public string GetErrorStr(int number)
        {
            if (m_use_test_chapter_messaging)
            {
                return "Error (" + m_current_test_chapter + ", " + number.ToString() + "): ";
            }
            else
            {
                return "Error (" + number.ToString() + "): ";
            }
        }

        /// <summary>
        /// Same layout with "Halt". HaltOutput passes false as the step result, so halts evaluate
        /// as failed steps.
        /// </summary>
        public string GetHaltStr(int number)
        {
            if (m_use_test_chapter_messaging)
            {
                return "Halt (" + m_current_test_chapter + ", " + number.ToString() + "): ";
            }
            else
            {
                return "Halt (" + number.ToString() + "): ";
            }
        }

        /// <summary>
        /// Same layout with "Warning". WarningOutput passes true, so a warning is reported but does
        /// not fail the step.
        /// </summary>
        public string GetWarningStr(int number)
        {
            if (m_use_test_chapter_messaging)
            {
                return "Warning (" + m_current_test_chapter + ", " + number.ToString() + "): ";
            }
            else
            {
                return "Warning (" + number.ToString() + "): ";
            }
        }

        public string GetLastStepReference()
        {
            return m_last_step_reference;
        }

        public void StepOutput(string step, string step_result, string step_result_comment, string expect_comment, bool result)
        {
            // The step message is emitted before its evaluation, so each evaluation follows the
            // step it belongs to.
            MessageEventStep(step);
            MessageEventStepEvaluate(result, step_result, step_result_comment, expect_comment);
        }

        public void ReportOutput(string step, string step_result, int report_number, string report, string expect_comment)
        {
            // Reports and warnings pass result true; errors and halts pass false. The only other
            // difference between these four helpers is the prefix word.
            StepOutput(step, step_result, GetReportStr(report_number) + report, expect_comment, true);
        }

        public void WarningOutput(string step, string step_result, int warning_number, string warning, string expect_comment)
        {
            StepOutput(step, step_result, GetWarningStr(warning_number) + warning, expect_comment, true);
        }

        public void ErrorOutput(string step, string step_result, int error_number, string error, string expect_comment)
        {
            StepOutput(step, step_result, GetErrorStr(error_number) + error, expect_comment, false);
        }

        public void HaltOutput(string step, string step_result, int halt_number, string halt, string expect_comment)
        {
            StepOutput(step, step_result, GetHaltStr(halt_number) + halt, expect_comment, false);
        }

        public int? GetAnswerValue(ProbitConstants.DALI.Constants.sDRSResult result, eTimingType? timing_type = null)
        {
            // Classification order matters: a real answer is checked first, then a timeout, then a
            // framing error. Anything else is reported as a test system interface error code
            // rather than a DALI value.
            if (result.IsAnswer())
            {
                return (int)result.GetAnswer();
            }
            else if (result.IsAnswerTimeout())
            {
                return cDALIAnswer.DALI_TIMEOUT;
            }
            else if (result.IsAnswerFramingError())
            {
                // When timing_type is null, none of the channel comparisons match, so a framing
                // error always yields DALI_FRAMING_ERROR without any recovery attempt.
                if (timing_type == eTimingType.BusMonitorChannel1)
                {
                    bool answer_ok = false;
                    // A failed check leaves answer_ok false, so the frame value is used only when
                    // the helper succeeds and also reports the frame as acceptable.
                    if (!cDALIFrameInfo.GetFrameMultiTransmitterEd2OK(result.bf, ref answer_ok))
                    {
                        answer_ok = false;
                    }

                    if (answer_ok)
                    {
                        uint value = 0;
                        if (cDALIFrameInfo.GetFrameValue(result.bf, ref value))
                        {
                            // Only the low byte of the frame value is returned. For example, a
                            // value of 0x1A5 gives 0xA5, which is 165.
                            return (int)(byte)(value & 0xFF);
                        }
                    }
                }
                else if (timing_type == eTimingType.BusMonitorChannel2)
                {
                    bool answer_ok = false;
                    // The edition is compared as a double. Exactly 2.0 selects the edition 2
                    // transmitter check, and any other value, such as 1.0, falls to the edition 1
                    // check.
                    if (cBasicTestsequenceParameters.m_used_edition == 2d)
                    {
                        if (!cDALIFrameInfo.GetFrameTransmitterEd2OK(result.bf, ref answer_ok))
                        {
                            answer_ok = false;
                        }
                    }
                    else
                    {
                        if (!cDALIFrameInfo.GetFrameTransmitterEd1OK(result.bf, ref answer_ok, true))
                        {
                            answer_ok = false;
                        }
                    }

                    if (answer_ok)
                    {
                        uint value = 0;
                        if (cDALIFrameInfo.GetFrameValue(result.bf, ref value))
                        {
                            return (int)(byte)(value & 0xFF);
                        }
                    }
                }
                else if (timing_type == eTimingType.BusMonitorChannel3)
                {
                    // Channel 3 first requires IsBF on the frame and then applies the receiver
                    // check for the configured edition. A frame that fails either test ends as
                    // DALI_FRAMING_ERROR.
                    if (cDALIFrameInfo.IsBF(result.bf))
                    {
                        bool answer_ok = false;
                        if (cBasicTestsequenceParameters.m_used_edition == 2d)
                        {
                            if (!cDALIFrameInfo.GetFrameReceiverEd2OK(result.bf, ref answer_ok))
                            {
                                answer_ok = false;
                            }
                        }
                        else
                        {
                            if (!cDALIFrameInfo.GetFrameReceiverEd1OK(result.bf, ref answer_ok, true))
                            {
                                answer_ok = false;
                            }
                        }

                        if (answer_ok)
                        {
                            uint value = 0;
                            if (cDALIFrameInfo.GetFrameValue(result.bf, ref value))
                            {
                                return (int)(byte)(value & 0xFF);
                            }
                        }
                    }
                }
                else if (timing_type == eTimingType.BusMonitorChannel4)
                {
                    // Channel 4 only requires IsBF and skips the edition checks, so any readable
                    // frame value is accepted as the answer.
                    if (cDALIFrameInfo.IsBF(result.bf))
                    {
                        uint value = 0;
                        if (cDALIFrameInfo.GetFrameValue(result.bf, ref value))
                        {
                            return (int)(byte)(value & 0xFF);
                        }
                    }
                }

                // Reached whenever no channel branch returned a value: unknown or null channel,
                // failed checks, or an unreadable frame value.
                return cDALIAnswer.DALI_FRAMING_ERROR;
            }
            else
            {
                return cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
            }
        }
    }
}
