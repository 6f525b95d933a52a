using System;
using System.Collections.Generic;

using ProbitConstants.DALI.Constants2;
using ProbitConstants.TimeElement;
using GeneralInterfaces;

namespace InterfacesEd2
{
	/// <summary>
	/// Kind of test hardware that is connected; sequences may branch on it to choose which steps
	/// can run.
	/// </summary>
	public enum eHardwareType
	{
		PROBIT_UNKNOWN,
		PROBIT_LAB,
		PROBIT_GEARS,
		PROBIT_DIAGNOSTIC,
		PROBIT_SNIFFER,
		PROBIT_LAB2,
		PROBIT_SITE,
		PROBIT_DONGLE,

		Developer,

		// Spellings of the SolleVel sequences
		ProbitLab = PROBIT_LAB, Probit = PROBIT_LAB, LAB = PROBIT_LAB, _Lab = PROBIT_LAB, eHWT_PROBITLAB_HOST_USART = PROBIT_LAB
	};

	/// <summary>
	/// Names of yes or no test parameters, looked up by name through GetTestparameter and the
	/// UserInput overloads.
	/// </summary>
	public enum eYesNoTestparameterID
	{
		IS_LABEL_AVAILABLE,
		IS_LITERATURE_AVAILABLE,
		IS_INTEGRATED_DEVICE,
		IS_SINGLE_MASTER_DEVICE,
		IS_INSULATION_OK,
		IS_LITERATURE_SHUTDOWN_DESCRIBED,
		IS_OVERVOLTAGE_PROTECTION_SUPPORTED,
		IS_DC_SUPPLY,
		IS_MULTI_MASTER_DEVICE,
		IS_BUS_POWERED_DEVICE,
		HAS_INTERNAL_BPS,
		IS_INTERNAL_BPS_ENABLED,
		IS_SAFE_LAMP_CONNECTION,
		IS_FACTORY_NEW,
		USE_CURRENT_OPERATING_MODE,
		ALL_INSTRUCTIONS_IMPLEMENTED,
		RUN_FOR_ALL_LOGICAL_UNITS,
		RUN_FOR_ALL_INSTANCES,
		HAS_IDENTIFICATION_METHOD,
		HAS_NO_IDENTIFICATION_STATEMENT_IN_LITERATURE,
		HAS_TCP_IP_INTERFACE,
		USES_DALI_PORTS,

		// Spellings of the bench's test parameter options
		is_label_available_ed2 = IS_LABEL_AVAILABLE, is_literature_available_ed2 = IS_LITERATURE_AVAILABLE,
		is_integrated_device_ed2 = IS_INTEGRATED_DEVICE, is_single_master_device_ed2 = IS_SINGLE_MASTER_DEVICE,
		is_insulation_ok_ed2 = IS_INSULATION_OK, is_literature_shutdown = IS_LITERATURE_SHUTDOWN_DESCRIBED,
		supports_overvoltage_protection_ed2 = IS_OVERVOLTAGE_PROTECTION_SUPPORTED, is_dc_supply_ed2 = IS_DC_SUPPLY,
		is_multi_master_device_ed2 = IS_MULTI_MASTER_DEVICE, is_bus_powered_device_ed2 = IS_BUS_POWERED_DEVICE,
		is_bus_power_supply_unit_integrated_ed2 = HAS_INTERNAL_BPS, is_integrated_bus_power_supply_unit_enabled_ed2 = IS_INTERNAL_BPS_ENABLED,
		is_safe_lamp_connection_ed2 = IS_SAFE_LAMP_CONNECTION, is_dut_factory_new_ed2 = IS_FACTORY_NEW,
		is_use_current_operation_mode_ed2 = USE_CURRENT_OPERATING_MODE, is_all_instructions_implemented_ed2 = ALL_INSTRUCTIONS_IMPLEMENTED,
		is_run_for_all_logical_units_ed2 = RUN_FOR_ALL_LOGICAL_UNITS, is_run_for_all_instances_ed2 = RUN_FOR_ALL_INSTANCES,
		is_has_identification_method_ed2 = HAS_IDENTIFICATION_METHOD,
		is_has_no_identification_statement_in_literature_ed2 = HAS_NO_IDENTIFICATION_STATEMENT_IN_LITERATURE,
		has_TCPIP_interface_ed2 = HAS_TCP_IP_INTERFACE, uses_DALI_ports_ed2 = USES_DALI_PORTS,

		// Spellings of the SolleVel preambles (same questions)
		BUS_POWERED_DEVICE = IS_BUS_POWERED_DEVICE, DUT_is_bus_powered = IS_BUS_POWERED_DEVICE, _IsDUTBusPowered_102_9 = IS_BUS_POWERED_DEVICE,
		INTEGRATED_BPS_DEVICE = HAS_INTERNAL_BPS, Internal_BPS = HAS_INTERNAL_BPS, _IntegratedBPSAvailable_102_9 = HAS_INTERNAL_BPS,
		LITERATURE_SHUTDOWN = IS_LITERATURE_SHUTDOWN_DESCRIBED, LiteratureShutdown = IS_LITERATURE_SHUTDOWN_DESCRIBED,
		preamble_sequence_9_testsequence_v1_0_bps_shut_down_is_described_in_the_literature = IS_LITERATURE_SHUTDOWN_DESCRIBED,
		SAFE_LAMP_CONNECTION = IS_SAFE_LAMP_CONNECTION, SafeLampConnectionDisconnection = IS_SAFE_LAMP_CONNECTION,
		_SafeConnectionBetweenLampAndControlGear_102_9 = IS_SAFE_LAMP_CONNECTION,
		DC_SUPPLIED = IS_DC_SUPPLY, DC_supported_and_used_as_ext_supply = IS_DC_SUPPLY, _DCSupport_102_9 = IS_DC_SUPPLY,
		RUN_ALL_LOGICAL_UNITS = RUN_FOR_ALL_LOGICAL_UNITS, _TestAllLogicalUnits = RUN_FOR_ALL_LOGICAL_UNITS
	};

	/// <summary>
	/// Names of numeric test parameters; they are looked up by name the same way.
	/// </summary>
	public enum eValueTestparameterID
	{
		SUPPLY_DISCHARGE_TIME,
		BUS_POWERED_DEVICE_CURRENT_CONSUMPTION,
		EXTENDED_RECEIVER_STARTUP_TIME,
		INTERNAL_BPS_VOLTAGE,
		INTERNAL_BPS_GUARANTEED_CURRENT,
		INTERNAL_BPS_MAX_CURRENT,
		INTERNAL_BPS_DEPLETE_TIME,
		DEFAULT_PHM_WHEN_ADJUSTABLE,
		LAMP_STARTUP_TIME_LIMIT,
		NUMBER_OF_LAMPS,
		LIGHT_OFF_THRESHOLD,
		LIGHT_SOURCE_TYPE,
		IMPLEMENTED_DEVICE_TYPES,
		OUTPUT_CAPACITOR_DELAY,
		RUN_FOR_SELECTED_LOGICAL_UNITS,
		RUN_FOR_SELECTED_INSTANCES,
		NVM_SAVE_TIME,
		LEGACY_POWER_ON_TIME,
		LEGACY_PREHEAT_TIME,
		LEGACY_SWITCH_ON_TIME,
		MINIMUM_PHYSICAL_RESOURCE_TO_VOLTAGE_RATIO,

		// Spellings of the bench's test parameter options
		supply_discharge_time_ed2 = SUPPLY_DISCHARGE_TIME, bus_powered_device_unit_current_consumption_ed2 = BUS_POWERED_DEVICE_CURRENT_CONSUMPTION,
		extended_receiver_startup_time_ed2 = EXTENDED_RECEIVER_STARTUP_TIME, bus_power_supply_unit_voltage_ed2 = INTERNAL_BPS_VOLTAGE,
		bus_power_supply_unit_guaranteed_current_ed2 = INTERNAL_BPS_GUARANTEED_CURRENT, bus_power_supply_unit_max_current_ed2 = INTERNAL_BPS_MAX_CURRENT,
		bus_power_supply_deplete_time_ed2 = INTERNAL_BPS_DEPLETE_TIME, default_phm_when_adjustable_ed2 = DEFAULT_PHM_WHEN_ADJUSTABLE,
		lamp_startup_time_limit_ed2 = LAMP_STARTUP_TIME_LIMIT, number_of_lamps_ed2 = NUMBER_OF_LAMPS,
		light_threshold_on_off = LIGHT_OFF_THRESHOLD, light_source_type_ed2 = LIGHT_SOURCE_TYPE,
		implemented_device_types_ed2 = IMPLEMENTED_DEVICE_TYPES, output_capacitor_delay_ed2 = OUTPUT_CAPACITOR_DELAY,
		run_for_selected_logical_units_ed2 = RUN_FOR_SELECTED_LOGICAL_UNITS, run_for_selected_instances_ed2 = RUN_FOR_SELECTED_INSTANCES,
		nvm_save_time_ed2 = NVM_SAVE_TIME, power_on_time_ed2_legacy = LEGACY_POWER_ON_TIME,
		preheat_time_ed2_legacy = LEGACY_PREHEAT_TIME, switch_on_time_ed2_legacy = LEGACY_SWITCH_ON_TIME,

		// Spellings of the SolleVel preambles (same questions)
		PhysicalSelectorMin = MINIMUM_PHYSICAL_RESOURCE_TO_VOLTAGE_RATIO, _PhysicalLowerVoltageToUse_102_16 = MINIMUM_PHYSICAL_RESOURCE_TO_VOLTAGE_RATIO,
		MAX_CURRENT_CONSUMPTION_102 = BUS_POWERED_DEVICE_CURRENT_CONSUMPTION, AdditionalBusCurrent = BUS_POWERED_DEVICE_CURRENT_CONSUMPTION,
		_Currentconsumption_102_9 = BUS_POWERED_DEVICE_CURRENT_CONSUMPTION,
		BUS_VOLTAGE = INTERNAL_BPS_VOLTAGE, InternalVoltage = INTERNAL_BPS_VOLTAGE, _bpsOC_voltage_102_9 = INTERNAL_BPS_VOLTAGE,
		RATED_SUPPLY_CURRENT = INTERNAL_BPS_MAX_CURRENT, InternalCurrent = INTERNAL_BPS_MAX_CURRENT, _bpsCsMaxCurrent_102_9 = INTERNAL_BPS_MAX_CURRENT,
		DEPLETE_TIME = INTERNAL_BPS_DEPLETE_TIME, PowerSupplyDepleteTime = INTERNAL_BPS_DEPLETE_TIME, _bpsDepleteTime_102_9 = INTERNAL_BPS_DEPLETE_TIME,
		NVM_SAVE_TIME_102 = NVM_SAVE_TIME, NVMSaveTime = NVM_SAVE_TIME, _NVMSaveTime_102_9 = NVM_SAVE_TIME,
		STARTUP_TIME = LAMP_STARTUP_TIME_LIMIT, StartupTimeLimit = LAMP_STARTUP_TIME_LIMIT, _PowerOnLevelTimingParameter_102_9 = LAMP_STARTUP_TIME_LIMIT,
		RUN_SELECTED_LOGICAL_UNITS = RUN_FOR_SELECTED_LOGICAL_UNITS, _AllLogicalDevicesToTest = RUN_FOR_SELECTED_LOGICAL_UNITS,
		LAMP_TYPE = LIGHT_SOURCE_TYPE, AnyLightSource = LIGHT_SOURCE_TYPE, _LightSourceType_102_7 = LIGHT_SOURCE_TYPE,
		CAP_DISCHARGE_TIME = OUTPUT_CAPACITOR_DELAY, LampOutputCapDelay = OUTPUT_CAPACITOR_DELAY, _DelayCapacitor_102_9 = OUTPUT_CAPACITOR_DELAY
	};

	public enum eOKTestparameterID
	{
		AUTOMATIC_SWITCH_ON_AND_CONNECT_DUT,
		automatic_switch_on_and_connection_of_device_ed2 = AUTOMATIC_SWITCH_ON_AND_CONNECT_DUT,
		OK = AUTOMATIC_SWITCH_ON_AND_CONNECT_DUT, Check = AUTOMATIC_SWITCH_ON_AND_CONNECT_DUT,
		preamble_sequence_1_9_testsequence_v1_0_bps_with_labeled_characteristics = AUTOMATIC_SWITCH_ON_AND_CONNECT_DUT
	};

	public enum eVoltageUnits
	{
		mV, //!< Voltage in millivolt
		V,  //!< Voltage in Volt
		Volt = V, VOLT = V
	};

	/**
	 * @brief Units for frequency measurement
	 */

	public enum eFrequencyUnits
	{
		Hz, //!< Frequency in hertz
		kHz, //!< Frequency in kilohertz
		MHz, //!< Frequency in Megahertz
		GHz  //!< Frequency in Gigahertz
	};

	/// <summary>
	/// Timing limits a received frame is judged against when an answer value is taken from a
	/// result.
	/// </summary>
	public enum eTimingType
	{
		MULTI_MASTER_TRANSMITTER,
		NORMAL_TRANSMITTER,
		STRONGEST_RECEIVER,
		WEAKEST_RECEIVER,

		EVERY,

		// The bench's bus monitor channels judge by these limits in this order
		BusMonitorChannel1 = MULTI_MASTER_TRANSMITTER, BusMonitorChannel2 = NORMAL_TRANSMITTER,
		BusMonitorChannel3 = STRONGEST_RECEIVER, BusMonitorChannel4 = WEAKEST_RECEIVER
	};
	public enum eLightUnits
	{
		lx, //!< Light in lux
		klx //!< Light in kilolux
	};
	public enum eResistanceUnits
	{
		Ohm,//!< Resistance in ohm
		kOhm, //!< Resistance in kilo ohm
		MOhm //!< Resistance in mega ohm
	};
	public enum eTimeUnits
	{
		ns, //!< Time in nanoseconds
		us, //!< Time in microseconds
		ms, //!< Time in milliseconds
		s,  //!< Time in seconds
		min, //!< Time in minutes
		h, //!< Time in hours
		Microseconds = us, Milliseconds = ms, seconds = s
	};

	/// <summary>
	/// Contract a test sequence uses to drive the test hardware. Every call goes through this
	/// interface, so an implementation decides how each request maps onto the attached device;
	/// members marked optional may be left without real effect by some implementations.
	/// </summary>
	public interface iSequencesControlEd2 : iSequencesControl_General2
	{
		/**
		 * Returns the hardware type.
		 *
		 * @return Hardware type
		 *
		 * @see eHardwareType
		 */
		eHardwareType GetHardwareType();
		eDALIInterfaceType GetDALIInterfaceType();
		/**
		 * This method defines the state of the ConformanceTestGear at the start of testing.
		 *
		 * @param power_on_dut					Whether the power supply is on
		 * @param dali_connected				Whether the dali bus is connected
		 * @param bps_enable					Whether the BPS is enabled
		 * @param all_outputs_connected			Whether all outputs are connected
		 * @param some_outputs_connected		Whether some outputs but not all outputs are connected
		 * @param all_outputs_short_circuit		Whether all outputs are shorted
		 * @param some_outputs_short_circuit	Whether some but not all outputs are shorted
		 * @param battery_connected				Whether the battery is connected
		 * @param dali_bus_short_circuit		Whether the dali bus is shorted
		 * @param dali_bus_load					Whether the dali bus is loaded
		 *
		 * @note The parameters all_outputs_connected, some_outputs_connected, all_outputs_short_circuit and some_outputs_short_circuit can not be reached on the Prüfmatrix and are not supported.
		 */
		void SetDefaultStateStart2(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load);

		/**
		 * This method defines the state of the ConformanceTestGear at the end of testing.
		 *
		 *
		 * @param power_on_dut					Whether the power supply is on
		 * @param dali_connected				Whether the dali bus is connected
		 * @param bps_enable					Whether the BPS is enabled
		 * @param all_outputs_connected			Whether all outputs are connected
		 * @param some_outputs_connected		Whether some outputs but not all outputs are connected
		 * @param all_outputs_short_circuit		Whether all outputs are shorted
		 * @param some_outputs_short_circuit	Whether some but not all outputs are shorted
		 * @param battery_connected				Whether the battery is connected
		 * @param dali_bus_short_circuit		Whether the dali bus is shorted
		 * @param dali_bus_load					Whether the dali bus is loaded
		 *
		 * @note The parameters all_outputs_connected, some_outputs_connected, all_outputs_short_circuit and some_outputs_short_circuit can not be reached on the Prüfmatrix and are not supported.
		 */
		void SetDefaultStateStop2(eQool power_on_dut, eQool dali_connected, eQool bps_enable, eQool all_outputs_connected, eQool some_outputs_connected, eQool all_outputs_short_circuit, eQool some_outputs_short_circuit, eQool battery_connected, eQool dali_bus_short_circuit, eQool dali_bus_load);

		/**
		 * Sets the standard address for the test.
		 *
		 * @param address_type Type of the address
		 * @param address_value Value of the address
		 *
		 * @see eDeviceAddressType
		 */
		void SetStandardAddress2(eDeviceAddressType address_type, int? address_value);
		/// <summary>
		/// The numbered SetStandardAddress overloads each cover one addressing scheme; a null value
		/// leaves the address value unset for that type.
		/// </summary>
		void SetStandardAddress3(eDeviceAddressType device_address_type, int? device_address_value);
		void SetStandardAddress4(eDeviceAddressType device_address_type, int? device_address_value, eInstanceAddressType instance_address_type, int? instance_adress_value);
		void SetStandardAddress5(eDeviceAddressType device_address_type, int? device_address_value, eFeatureAddressType feature_address_type, int? feature_adress_value);

		void SetStandardAddress6(eEventAddressType event_address_type, int? event_address_value_1, int? event_address_value_2);
		void SetStandardAddress7(eDevice105AddressType device_address_type, int? device_address_value);

		/**
		 * Enables or disables the usage of multi master transmitter. If so, the slowest protocol speed is used for testing. Else the standard speed is used.
		 *
		 * @param enable_multi_master_transmitter_mode
		 */
		void SetMultiMasterTransmitterMode(bool? enable_multi_master_transmitter_mode = null);
		/// <summary>
		/// Null means no extended startup time is used after power on; the value is in
		/// milliseconds.
		/// </summary>
		void SetExtendedReceiverStartupTimeAfterPowerOn(double? extended_receiver_startup_time_in_ms = null);

		cAddressInformation2 GetStandardAddress2();
		cAddressInformation3 GetStandardAddress3();
		cAddressInformation4 GetStandardAddress4();
		cAddressInformation5 GetStandardAddress5();
		cAddressInformation6 GetStandardAddress6();
		cAddressInformation7 GetStandardAddress7();
		/// <summary>
		/// Frame search works on a time element index rather than a timestamp; the frame and its
		/// bit count are written to the ref arguments only when true is returned.
		/// </summary>
		bool GetNextFrame(int reference_time_index, bool ignore_bitviolations, ref cTimeElement next_frame, ref int next_frame_number_of_bits);
		bool GetPrevFrame(int reference_time_index, bool ignore_bitviolations, ref cTimeElement prev_frame, ref int prev_frame_number_of_bits);
		/// <summary>
		/// Edge and event searches take a raw timestamp and return false when nothing lies in that
		/// direction, in which case the ref outputs should not be used.
		/// </summary>
		bool GetNextEdge(ulong reference_timestamp, ref ulong next_edge_timestamp, ref bool next_edge_rising);
		bool GetPrevEdge(ulong reference_timestamp, ref ulong prev_edge_timestamp, ref bool prev_edge_rising);
		bool GetNextBusShortageEvent(ulong reference_timestamp, ref ulong next_bus_shortage_begin_timestamp);
		bool GetPrevBusShortageEvent(ulong reference_timestamp, ref ulong prev_bus_shortage_begin_timestamp);
		bool GetNextBusPowerDownEvent(ulong reference_timestamp, ref ulong next_bus_power_down_begin_timestamp);
		bool GetPrevBusPowerDownEvent(ulong reference_timestamp, ref ulong prev_bus_power_down_begin_timestamp);
		/// <summary>
		/// Gives the current timestamp on the same time base as the edge and event searches, so it
		/// can be used as their reference point.
		/// </summary>
		bool GetNow(ref ulong now_timestamp);
		void SetCurrentTestChapter(string test_chapter, string test_name);
		string GetReportStr(int number);
		string GetErrorStr(int number);
		string GetHaltStr(int number);
		string GetWarningStr(int number);

		string GetLastStepReference();
		void StepOutput(string step, string step_result, string step_result_comment, string expect_comment, bool result);
		void ReportOutput(string step, string step_result, int report_number, string report, string expect_comment);
		void WarningOutput(string step, string step_result, int warning_number, string warning, string expect_comment);
		void ErrorOutput(string step, string step_result, int error_number, string error, string expect_comment);
		void HaltOutput(string step, string step_result, int halt_number, string halt, string expect_comment);

		/// <summary>
		/// Returns null when no answer value can be taken from the result; the timing type selects
		/// which timing limits the frame is judged against.
		/// </summary>
		int? GetAnswerValue(ProbitConstants.DALI.Constants.sDRSResult result, eTimingType? timing_type = null);
		string GetStringByValue(int? value, ProbitConstants.DALI.Helper2.eStrFormat f);
		string GetStringByValueUInt(uint? value, ProbitConstants.DALI.Helper2.eStrFormat f);

		double GetVersionNumber(int v);

		/// <summary>
		/// Looks a test parameter up by its name, as it appears in the eYesNo, eValue and eOK
		/// parameter enums; the caller must cast the returned object.
		/// </summary>
		object GetTestparameter(string test_parameter_id_name);
		double GetIEC62386Version();
		double UserInput_Resistance(eResistanceUnits units, string question);
		double UserInput_Current(eCurrentUnits units, string question);
		double UserInput_Voltage(eVoltageUnits units, string question);
		double UserInput_Frequency(eFrequencyUnits units, string question);
		double UserInput_Light(eLightUnits unit, string question);
		double UserInput_Time(eTimeUnits unit, string question);

		/// <summary>
		/// Overloads that take a test parameter name can tie the operator's answer to that
		/// parameter, so it need not be asked again when it is already known.
		/// </summary>
		void UserInput_OK(string question, string test_parameter_id_name);
		bool UserInput_YesNo(string question, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment, string test_parameter_id_name);
		bool UserInput_YesNo(string question, string test_parameter_id_name);
		int UserInput_Number(string question, string test_parameter_id_name);
		string UserInput_Text(string question, string test_parameter_id_name);
		string UserInput_File(string question, string test_parameter_id_name);
		double UserInput_Resistance(eResistanceUnits units, string question, string test_parameter_id_name);
		double UserInput_Current(eCurrentUnits units, string question, string test_parameter_id_name);
		double UserInput_Voltage(eVoltageUnits units, string question, string test_parameter_id_name);
		double UserInput_Frequency(eFrequencyUnits units, string question, string test_parameter_id_name);
		double UserInput_Light(eLightUnits unit, string question, string test_parameter_id_name);
		double UserInput_Time(eTimeUnits unit, string question, string test_parameter_id_name);

		double MeasureResistance(eResistanceUnits unit, string step_name);
		double MeasureVoltage(eVoltageUnits unit, string step_name);
		double MeasureCurrent(eCurrentUnits unit, string step_name);
		double MeasureTime(eTimeUnits unit, string step_name);

		double MeasureLight(eLightUnits unit, string step_name);
		bool MeasureLightOn(string step_name);
		bool MeasureLightOff(string step_name);

		/// <summary>
		/// The measured time is passed in so an automated setup can use it directly, while a manual
		/// setup can ask the operator instead.
		/// </summary>
		double AutoMeasureTime(eTimeUnits unit, string step_name, double measured_time);
		/// <summary>
		/// Check this before the AutoMeasure light calls to know whether a sensor or the operator
		/// supplies the reading.
		/// </summary>
		bool IsAutomatedLightMeasurement();
		double AutoMeasureLight(eLightUnits unit, string step_name);
		bool AutoMeasureLightOn(string step_name);
		bool AutoMeasureLightOff(string step_name);
		double AutoMeasureVoltageDALIBus(eVoltageUnits unit, string step_name);
		bool IsAutomatedColourMeasurement();
		bool GetAutomatedColourMeasurementInfo(ref string name, ref int? serial);
		/// <summary>
		/// trigger_measurement starts a new reading; passing false is intended to reuse values from
		/// the latest trigger, so a set of colour values can come from a single measurement.
		/// </summary>
		bool AutoMeasureColourPhotopic(string step_name, ref double photopic_value, bool trigger_measurement);
		bool AutoMeasureColourTc(string step_name, ref double tc_value, bool trigger_measurement);
		bool AutoMeasureColourXY(string step_name, ref double x, ref double y, bool trigger_measurement);
		bool AutoMeasureColourFlicker(string step_name, ref double Emax, ref double Emin, ref double percent, ref double index, ref double frequency, bool trigger_measurement);
		bool IsAutomatedScopeMeasurement();
		bool SetFrameHandling(eFrameType? frame_type, bool? ignore);
		bool DoAction(string step_name);
		bool DoAction(string step_name, eDoActions action, params object[] action_parameters);
		bool DoActionAsMacro(string step_name, eDoActionsAsMacro action, params object[] action_parameters);
		bool IsDoActionAutomated(eDoActions action, params object[] action_parameters);

		/// <summary>
		/// Macro mode decides whether the wait and device data additions are collected into a macro
		/// instead of being run at once.
		/// </summary>
		bool SetupMacroMode(ProbitConstants.Probit.Defines.cMacroModeEnums.eMacroMode macro_mode);
		bool AddWaitToMacro(double wait_duration_in_ms, bool create_msg);
		bool AddDeviceDataToMacro(string step_name, ProbitConstants.Probit.Defines.cDeviceData device_data, double setup_duration_in_ms);
		/// <summary>
		/// The Build*ToSession calls append to one session buffer; clear_buffer starts a new
		/// session instead of appending, so only the first call of a session should normally pass
		/// true.
		/// </summary>
		bool BuildDefaultMinimumIdleToSession(int? priority, bool clear_buffer, string msg);
		bool BuildIdleStateToSession(uint idle_duration, bool clear_buffer, string msg);
		bool BuildTimingToSession(ref List<ushort> timing_list, bool clear_buffer, string msg);
		bool BuildCommandListToSession(ref List<cCommandElementBase> command_list, bool clear_buffer, string msg, bool cmd_msg);
		/// <summary>
		/// Sends whatever the Build*ToSession calls have collected. The expected transmit frames
		/// let the result be matched against what the device should send back.
		/// </summary>
		bool SendBuildedSession(ref List<cExpectedTransmitFrames> expected_transmit_frames, ProbitConstants.Probit.Defines.cSessionControl session_control, string msg, ref cDaliResultTestsequences2 result);
		bool SendCommandList(ref List<cCommandElementBase> command_list, ref cDaliResultTestsequences2 result);
		bool SendCommandWaveform(List<ushort> waveform, bool add_timeout_time, cCommandElementBase command, ref cDaliResultTestsequences2 result);
		/// <summary>
		/// Repeats the command list after the initial wait until a break condition holds or the
		/// loop timeout elapses; both times are given in microseconds.
		/// </summary>
		bool SendCommandLoopUntilBreak(ref List<cCommandElementBase> command_list, uint wait_before_loop_in_us, uint loop_timeout_in_us, List<cBreakCondition> break_conditions1, List<cBreakCondition> break_conditions2, ref cDaliResultTestsequences2 result);

		// [OPTIONAL] can be used to send a command in parallel to the sequence thread
		bool SendCommandList_AsyncStart(ref object[] async_context, ref List<cCommandElementBase> command_list);
		/// <summary>
		/// Blocks until the send started with the matching context has finished and then fills the
		/// result; call it exactly once per started send.
		/// </summary>
		bool SendCommandList_AsyncWaitForEnd(object[] async_context, ref cDaliResultTestsequences2 result);


		/// <summary>
		/// All comparison helpers take nullable values, so a missing answer can be compared without
		/// checking for null first.
		/// </summary>
		bool EqualsValues(int? value, params int?[] cmp_result_values);
		bool EqualsYesNo(int? value, bool is_yes_check);
		bool EqualsValidFrame(int? value);
		bool EqualsViolation(int? value);
		bool LessThanValue(int? value, int? cmp_result_value);
		bool LessEqualThanValue(int? value, int? cmp_result_value);
		bool GreaterThanValue(int? value, int? cmp_result_value);
		bool GreaterEqualThanValue(int? value, int? cmp_result_value);
		bool GetFFPulseWidthFromResult(ProbitConstants.DALI.Constants.sDRSResult drs_result, ref List<ProbitConstants.DALI.Constants.sPulse> pulse_list);
		bool GetBFPulseWidthFromResult(ProbitConstants.DALI.Constants.sDRSResult drs_result, ref List<ProbitConstants.DALI.Constants.sPulse> pulse_list);
		bool GetPulseWidthFromTimeInterval(ulong first_edge_time, ulong last_edge_time, ref List<ProbitConstants.DALI.Constants.sPulse> pulse_list);

		// [OPTIONAL] can be used to start a recording of the complete bus traffic
		bool StartBusRecording(bool clear, uint num_frames_skip_before_record);
		// [OPTIONAL] can be used to stop a recording of the complete bus traffic
		bool StopBusRecording(bool clear);
		// [OPTIONAL] can be used to clear a recording of the complete bus traffic
		bool ClearBusRecording();

		// [OPTIONAL] retrieve a recording of the complete bus traffic for the given time span since the last time being called (or recording has been started/cleared).
		cBusRecord GetCurrentBusRecord(ulong? time_limit_in_us, bool clear);
	}
}
