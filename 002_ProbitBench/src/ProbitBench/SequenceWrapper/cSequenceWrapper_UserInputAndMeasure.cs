/*
 * Resolves named test parameters and uses them to answer the sequence interfaces' input and
 * measurement requests. GetTestparameter looks a name up in three enum families, backed by
 * m_current_ed2_test_parameters and by the light meter settings in
 * m_current_test_system_parameters. If the name is in none of them, it searches the option lists
 * of m_current_generic_test_parameters, and it returns null when nothing is set. Each UserInput_
 * method that takes a test_parameter_id_name converts that result; on success it calls the
 * AutoUserInput_ variant with the preset value, and otherwise it calls the plain UserInput_
 * variant without it. The Measure methods map onto those inputs, and the automated light
 * measurement waits out the meter's stabilization time, reads the meter, and falls back to the
 * plain input when the meter is not connected or the reading fails.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using SupportLibrary.Enum;
using SupportLibrary.Numbers;
using SupportLibrary.Safe;
using GeneralInterfaces;
using ProbitConstants.DALI.Helper2;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX; using ProbitBench.MeasurementFramework;
using InterfacesDSS;

namespace ProbitBench.SequenceWrapper
{
    /// <summary>
    /// class to wrap ProbitBench to a sequence manager interface
    /// The class is derived from the different sequence interfaces,
    /// and here it is overridden where necessary,
    /// and wrapped to sequence manager
    /// </summary>
    partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS
    {
        //***************************************************
        //**** generic Helper functions 
        //***************************************************

        public string GetStringByValue(int? value, eStrFormat f)
        {
            // The formatting and version helpers forward their arguments unchanged to cDALIHelper,
            // so the interface and the shared helper give the same results.
            return cDALIHelper.GetStringByValue(value, f);
        }
        public string GetStringByValueUInt(uint? value, eStrFormat f)
        {
            return cDALIHelper.GetStringByValueUInt(value, f);
        }
        public double GetVersionNumber(int v)
        {
            return cDALIHelper.GetVersionNumber(v);
        }
        public double GetIEC62386Version()
        {
            // Returns the static edition stored in cBasicTestsequenceParameters rather than
            // per-instance state, so every wrapper instance reports the same value.
            return cBasicTestsequenceParameters.m_used_edition;
        }

        //***************************************************
        //**** generic test parameters
        //***************************************************
        public object GetTestparameter(string test_parameter_id_name)
        {
            // A null or empty name returns null before any lookup, and the UserInput_ callers read
            // null as "no preset" and take the plain prompt path.
            if (test_parameter_id_name == null)
                return null;
            else if (test_parameter_id_name == "")
                return null;

            // The name is tried against eValueTestparameterID, then eYesNoTestparameterID, then
            // eOKTestparameterID, and only then the generic option lists. Once it is accepted as a
            // member of one enum, later sources are never consulted, even if that member has no
            // case in the switch.
            if (cEnum.IsFromEnum<eValueTestparameterID>(test_parameter_id_name))
            {
                // Converts the name, already accepted by cEnum.IsFromEnum, to its enum member for
                // the switch.
                eValueTestparameterID testparameter_id_name = cEnum.GetEnum<eValueTestparameterID>(test_parameter_id_name);

                // skip starts true, so a member without a case, or one whose preamble field is
                // unset, yields null; each case clears skip only when its field holds a value.
                bool skip = true;
                string testparameter_value_string = null;

                switch (testparameter_id_name)
                {
                    case eValueTestparameterID.supply_discharge_time_ed2:
                        // Nullable numeric preamble fields are returned as their ToString text
                        // (for example, a value of 10 becomes "10"), and UserInput_Value later
                        // parses that text back with cSafe.ConvertTo.
                        skip = !m_current_ed2_test_parameters.m_supply_discharge_time_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_supply_discharge_time_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.bus_powered_device_unit_current_consumption_ed2:
                        skip = !m_current_ed2_test_parameters.m_bus_powered_device_unit_current_consumption_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_bus_powered_device_unit_current_consumption_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.extended_receiver_startup_time_ed2:
                        skip = !m_current_ed2_test_parameters.m_extended_receiver_startup_time_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_extended_receiver_startup_time_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.bus_power_supply_unit_voltage_ed2:
                        skip = !m_current_ed2_test_parameters.m_bus_power_supply_unit_voltage_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_bus_power_supply_unit_voltage_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.bus_power_supply_unit_guaranteed_current_ed2:
                        skip = !m_current_ed2_test_parameters.m_bus_power_supply_unit_guaranteed_current_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_bus_power_supply_unit_guaranteed_current_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.bus_power_supply_unit_max_current_ed2:
                        skip = !m_current_ed2_test_parameters.m_bus_power_supply_unit_max_current_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_bus_power_supply_unit_max_current_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.bus_power_supply_deplete_time_ed2:
                        skip = !m_current_ed2_test_parameters.m_bus_power_supply_deplete_time_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_bus_power_supply_deplete_time_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.default_phm_when_adjustable_ed2:
                        skip = !m_current_ed2_test_parameters.m_default_phm_when_adjustable_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_default_phm_when_adjustable_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.lamp_startup_time_limit_ed2:
                        skip = !m_current_ed2_test_parameters.m_lamp_startup_time_limit_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_lamp_startup_time_limit_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.number_of_lamps_ed2:
                        skip = !m_current_ed2_test_parameters.m_number_of_lamps_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_number_of_lamps_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.light_threshold_on_off:
                        // This entry comes from the test system's light meter settings rather than
                        // the edition-2 preamble, but it follows the same rule: null means not
                        // set.
                        skip = m_current_test_system_parameters.LightMeter.m_on_off_threshold_in_lx == null;
                        if (!skip)
                            testparameter_value_string = m_current_test_system_parameters.LightMeter.m_on_off_threshold_in_lx.ToString();
                        break;

                    case eValueTestparameterID.light_source_type_ed2:
                        // String preamble fields are passed through as they are, and only null
                        // counts as unset, so an empty string is returned and each caller decides
                        // how to treat it.
                        skip = m_current_ed2_test_parameters.m_light_source_type_ed2_preamble == null;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_light_source_type_ed2_preamble;
                        break;

                    case eValueTestparameterID.implemented_device_types_ed2:
                        skip = m_current_ed2_test_parameters.m_implemented_device_types_ed2_preamble == null;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_implemented_device_types_ed2_preamble;
                        break;

                    case eValueTestparameterID.output_capacitor_delay_ed2:
                        skip = !m_current_ed2_test_parameters.m_output_capacitor_delay_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_output_capacitor_delay_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.run_for_selected_logical_units_ed2:
                        skip = m_current_ed2_test_parameters.m_run_for_selected_logical_units_ed2_preamble == null;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_run_for_selected_logical_units_ed2_preamble;
                        break;

                    case eValueTestparameterID.run_for_selected_instances_ed2:
                        skip = m_current_ed2_test_parameters.m_run_for_selected_instances_ed2_preamble == null;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_run_for_selected_instances_ed2_preamble;
                        break;

                    case eValueTestparameterID.nvm_save_time_ed2:
                        skip = !m_current_ed2_test_parameters.m_nvm_save_time_ed2_preamble.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_nvm_save_time_ed2_preamble.ToString();
                        break;

                    case eValueTestparameterID.power_on_time_ed2_legacy:
                        skip = !m_current_ed2_test_parameters.m_power_on_time_ed2_legacy.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_power_on_time_ed2_legacy.ToString();
                        break;

                    case eValueTestparameterID.preheat_time_ed2_legacy:
                        skip = !m_current_ed2_test_parameters.m_preheat_time_ed2_legacy.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_preheat_time_ed2_legacy.ToString();
                        break;

                    case eValueTestparameterID.switch_on_time_ed2_legacy:
                        skip = !m_current_ed2_test_parameters.m_switch_on_time_ed2_legacy.HasValue;
                        if (!skip)
                            testparameter_value_string = m_current_ed2_test_parameters.m_switch_on_time_ed2_legacy.ToString();
                        break;

                    // Members of eValueTestparameterID without a case keep skip true and so return
                    // null; they do not fall through to the generic options.
                    default:
                        { }
                        break;
                }
                // This branch always returns either a string or null.
                if (skip)
                    return null;
                else
                    return testparameter_value_string;
            }
            else if (cEnum.IsFromEnum<eYesNoTestparameterID>(test_parameter_id_name))
            {
                // Yes/no parameters are stored as eFixedBoolEd2Preamble values, where PREAMBLE
                // means the value was not set.
                eYesNoTestparameterID testparameter_id_name = cEnum.GetEnum<eYesNoTestparameterID>(test_parameter_id_name);

                bool skip = true;
                // testparameter_value matters only when skip is false, and it is then returned as
                // a boxed bool.
                bool testparameter_value = false;

                switch (testparameter_id_name)
                {
                    case eYesNoTestparameterID.is_label_available_ed2:
                        // Each case maps PREAMBLE to skip and YES to true, and any other value
                        // gives false. For example, YES returns true, PREAMBLE returns null and
                        // any other setting returns false.
                        skip = m_current_ed2_test_parameters.IsLabelAvailableEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsLabelAvailableEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_literature_available_ed2:
                        skip = m_current_ed2_test_parameters.IsLiteratureAvailableEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsLiteratureAvailableEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_integrated_device_ed2:
                        skip = m_current_ed2_test_parameters.IsIntegratedDeviceEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsIntegratedDeviceEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_single_master_device_ed2:
                        skip = m_current_ed2_test_parameters.IsSingleMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsSingleMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_insulation_ok_ed2:
                        skip = m_current_ed2_test_parameters.IsInsulationOKEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsInsulationOKEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_literature_shutdown:
                        skip = m_current_ed2_test_parameters.IsLiteratureShutdownDescribedEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsLiteratureShutdownDescribedEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.supports_overvoltage_protection_ed2:
                        skip = m_current_ed2_test_parameters.IsOvervoltageProtectionSupportedEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IsOvervoltageProtectionSupportedEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_dc_supply_ed2:
                        skip = m_current_ed2_test_parameters.DCSupplyEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.DCSupplyEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_multi_master_device_ed2:
                        skip = m_current_ed2_test_parameters.MultiMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.MultiMasterDeviceEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_bus_powered_device_ed2:
                        skip = m_current_ed2_test_parameters.BusPoweredDeviceEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.BusPoweredDeviceEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_bus_power_supply_unit_integrated_ed2:
                        skip = m_current_ed2_test_parameters.BusPowerSupplyUnitIntegratedEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.BusPowerSupplyUnitIntegratedEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_integrated_bus_power_supply_unit_enabled_ed2:
                        skip = m_current_ed2_test_parameters.IntegratedBusPowerSupplyUnitEnabledEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.IntegratedBusPowerSupplyUnitEnabledEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_safe_lamp_connection_ed2:
                        skip = m_current_ed2_test_parameters.SafeLampConnectionEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.SafeLampConnectionEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_dut_factory_new_ed2:
                        skip = m_current_ed2_test_parameters.DUTFactoryNewEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.DUTFactoryNewEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_use_current_operation_mode_ed2:
                        skip = m_current_ed2_test_parameters.UseCurrentOperationModeEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.UseCurrentOperationModeEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_all_instructions_implemented_ed2:
                        skip = m_current_ed2_test_parameters.AllInstructionImplementedEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.AllInstructionImplementedEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_run_for_all_logical_units_ed2:
                        skip = m_current_ed2_test_parameters.RunForAllLogicalUnitsEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.RunForAllLogicalUnitsEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_run_for_all_instances_ed2:
                        skip = m_current_ed2_test_parameters.RunForAllInstancesEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.RunForAllInstancesEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_has_identification_method_ed2:
                        skip = m_current_ed2_test_parameters.HasIdentificationMethodEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.HasIdentificationMethodEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.is_has_no_identification_statement_in_literature_ed2:
                        skip = m_current_ed2_test_parameters.HasNoIdentificationStatementInLiteratureEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.HasNoIdentificationStatementInLiteratureEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.has_TCPIP_interface_ed2:
                        skip = m_current_ed2_test_parameters.HasTCPIPInterfaceEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.HasTCPIPInterfaceEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    case eYesNoTestparameterID.uses_DALI_ports_ed2:
                        skip = m_current_ed2_test_parameters.UsesDALIPortsEd2Preamble == eFixedBoolEd2Preamble.PREAMBLE;
                        testparameter_value = m_current_ed2_test_parameters.UsesDALIPortsEd2Preamble == eFixedBoolEd2Preamble.YES;
                        break;

                    default:
                        { }
                        break;
                }
                // Returns null for unset or unhandled members; otherwise it returns a boxed bool,
                // which UserInput_YesNo unboxes directly.
                if (skip)
                    return null;
                else
                    return testparameter_value;
            }
            else if (cEnum.IsFromEnum<eOKTestparameterID>(test_parameter_id_name))
            {
                // OK parameters carry no value of their own; only whether they were set matters.
                eOKTestparameterID testparameter_id_name = cEnum.GetEnum<eOKTestparameterID>(test_parameter_id_name);

                bool skip = true;

                switch (testparameter_id_name)
                {
                    // Any eFixedOKEd2Preamble setting other than PREAMBLE counts as confirmed.
                    case eOKTestparameterID.automatic_switch_on_and_connection_of_device_ed2:
                        skip = m_current_ed2_test_parameters.AutomaticSwitchOnAndConnectionDUTEd2Preamble == eFixedOKEd2Preamble.PREAMBLE;
                        break;

                    default:
                        { }
                        break;
                }
                // Returns a boxed true when set, which UserInput_OK treats as a preset answer
                // because it is neither null nor a string.
                if (skip)
                    return null;
                else
                    return true;
            }
            else if (m_current_generic_test_parameters != null)
            {
                // Generic options are grouped as a list of per-category lists, and null lists and
                // null entries are skipped so the search continues past them.
                if (m_current_generic_test_parameters.m_category_options_list != null)
                {
                    foreach (List<aTestsequenceOptions.cOption> usergroup_category_options_list in m_current_generic_test_parameters.m_category_options_list)
                    {
                        if (usergroup_category_options_list != null)
                        {
                            foreach (aTestsequenceOptions.cOption usergroup_category_option in usergroup_category_options_list)
                            {
                                // The cast to object forces a reference comparison, so any ==
                                // operator defined on cOption does not take part in this null
                                // check.
                                if ((object)usergroup_category_option != null)
                                {
                                    // Names are compared by exact, case-sensitive equality, and
                                    // the first match in category order wins, so a duplicate ID
                                    // further on is never reached.
                                    if (usergroup_category_option.IDName == test_parameter_id_name)
                                        return usergroup_category_option.GetOptionValue();
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the name matched no enum and no generic option, or when no generic
            // parameters are loaded.
            return null;
        }





        //***************************************************
        //**** iSequencesControlEd2 functions
        //***************************************************
        public double UserInput_Resistance(eResistanceUnits unit, string question)
        {
            // These overloads take no parameter name, so they never look up a preset; each one
            // passes the unit label for its enum to the two-argument UserInput_Value call.
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question);
        }
        public double UserInput_Current(eCurrentUnits unit, string question)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question);
        }
        public double UserInput_Voltage(eVoltageUnits unit, string question)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question);
        }
        public double UserInput_Frequency(eFrequencyUnits unit, string question)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question);
        }
        public double UserInput_Light(eLightUnits unit, string question)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question);
        }
        public double UserInput_Time(eTimeUnits unit, string question)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question);
        }

        public void UserInput_OK(string question, string test_parameter_id_name)
        {
            // error stays true only when a usable preset exists; true selects AutoUserInput_OK and
            // false selects the plain UserInput_OK.
            bool error = true;

            object testparameter = GetTestparameter(test_parameter_id_name);
            if (testparameter == null)
                error = false;
            else if (testparameter.GetType() == typeof(string))
            {
                // A string preset counts as set unless it is empty, so "" leads to the plain
                // prompt.
                if ((testparameter as string).ToLowerInvariant() == "")
                    error = false;
            }

            // Only the presence of a preset is checked here, so any non-empty string, and even a
            // boxed false from a yes/no parameter, goes to AutoUserInput_OK.
            if (error)
                AutoUserInput_OK(question);
            else
                UserInput_OK(question);
        }
        public bool UserInput_YesNo(string question, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment, string test_parameter_id_name)
        {
            // Follows the same convention as UserInput_OK: error true means a usable preset answer
            // was found, and testparameter_value holds that answer.
            bool error = true;
            bool testparameter_value = false;

            object testparameter = GetTestparameter(test_parameter_id_name);
            if (testparameter == null)
                error = false;
            else if (testparameter.GetType() == typeof(bool) || testparameter.GetType() == typeof(bool?))
            {
                // A yes/no parameter arrives from GetTestparameter as a boxed bool and is unboxed
                // as the preset answer.
                testparameter_value = (bool)testparameter;
            }
            else if (testparameter.GetType() == typeof(string))
            {
                // String presets, such as generic options or value-type parameters, are compared
                // in lower case. For example, "Yes", "Y" and "TRUE" give true, "No", "n" and
                // "False" give false, and anything else, such as "1", sends the question to the
                // plain prompt.
                string testparameter_string_value = (testparameter as string).ToLowerInvariant();
                if (testparameter_string_value == "yes" || testparameter_string_value == "y" || testparameter_string_value == "true")
                    testparameter_value = true;
                else if (testparameter_string_value == "no" || testparameter_string_value == "n" || testparameter_string_value == "false")
                    testparameter_value = false;
                else
                    error = false;
            }
            else
                error = false;

            // The automatic path receives the preset as the expected answer along with the
            // comments and validity flags; the plain path gets the same question without it.
            if (error)
                testparameter_value = AutoUserInput_YesNo(question, yes_comment, yes_valid, no_comment, no_valid, expect_comment, testparameter_value);
            else
                testparameter_value = UserInput_YesNo(question, yes_comment, yes_valid, no_comment, no_valid, expect_comment);

            // The returned answer is whatever the chosen path produced, not the preset itself.
            return testparameter_value;
        }
        public bool UserInput_YesNo(string question, string test_parameter_id_name)
        {
            // Shorthand with empty comments and both answers marked valid.
            return UserInput_YesNo(question, "", true, "", true, "", test_parameter_id_name);
        }
        public int UserInput_Number(string question, string test_parameter_id_name)
        {
            // Numbers and text carry no unit label. The preset goes through UserInput_Value<T>, so
            // a preset that cSafe.ConvertTo cannot turn into an int falls back to the plain
            // prompt.
            return UserInput_Value<int>("", question, test_parameter_id_name);
        }
        public string UserInput_Text(string question, string test_parameter_id_name)
        {
            return UserInput_Value<string>("", question, test_parameter_id_name);
        }
        public string UserInput_File(string question, string test_parameter_id_name)
        {
            // error true means a preset path exists on disk, and value holds the path that is
            // finally used in either branch.
            bool error = true;
            string value = null;

            // A null result, whether from an empty name or an unset parameter, leads straight to
            // the file dialog.
            object testparameter = GetTestparameter(test_parameter_id_name);
            if (testparameter == null)
                error = false;
            else
            {
                // A non-string preset is turned into text with ToString before it is treated as a
                // path.
                string filepath = "";
                if (testparameter.GetType() == typeof(string))
                    filepath = (string)testparameter;
                else
                    filepath = testparameter.ToString();

                // A preset that points at a missing file is not used for the automatic path; the
                // dialog is shown instead, so a stale path in the parameters still ends in an
                // existing file.
                error = System.IO.File.Exists(filepath);
                value = filepath;
            }

            // The preset path is handed to AutoUserInput_Value as the answer, the same way numeric
            // presets are handled.
            if (error)
                value = AutoUserInput_Value<string>("", question, value);
            else
            {
                string selectedPath = "";
                // The dialog runs on a separate thread; selectedPath is captured by the delegate
                // and read only after Join has returned.
                System.Threading.Thread t = new System.Threading.Thread(delegate ()
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Multiselect = false;
                    dlg.CheckFileExists = true;
                    dlg.CheckPathExists = true;

                    bool cond = true;
                    // The loop ends only after OK with a file that exists; Cancel or closing the
                    // dialog opens it again, so selectedPath is never empty when the thread
                    // finishes.
                    while (cond)
                    {
                        DialogResult result = dlg.ShowDialog();

                        if (result == DialogResult.OK)
                        {
                            if (System.IO.File.Exists(dlg.FileName) == true)
                            {
                                selectedPath = dlg.FileName;
                                cond = false;
                            }
                        }
                    }
                });
                // Windows Forms common dialogs need a single-threaded apartment, so the apartment
                // state has to be set before Start.
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();
                // Join blocks the calling sequence until a file has been chosen.
                t.Join();

                value = selectedPath;

                // The chosen path is also passed through AutoUserInput_Value, so it is reported
                // the same way as a preset answer.
                value = AutoUserInput_Value<string>("", question, value);
            }

            return value;
        }

        public double UserInput_Resistance(eResistanceUnits unit, string question, string test_parameter_id_name)
        {
            // These overloads use the named parameter: if its value converts to double, it goes to
            // AutoUserInput_Value; otherwise the plain input is shown with the unit label.
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question, test_parameter_id_name);
        }
        public double UserInput_Current(eCurrentUnits unit, string question, string test_parameter_id_name)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question, test_parameter_id_name);
        }
        public double UserInput_Voltage(eVoltageUnits unit, string question, string test_parameter_id_name)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question, test_parameter_id_name);
        }
        public double UserInput_Frequency(eFrequencyUnits unit, string question, string test_parameter_id_name)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question, test_parameter_id_name);
        }
        public double UserInput_Light(eLightUnits unit, string question, string test_parameter_id_name)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question, test_parameter_id_name);
        }
        public double UserInput_Time(eTimeUnits unit, string question, string test_parameter_id_name)
        {
            return UserInput_Value<double>(UserInput_GetUnitText(unit), question, test_parameter_id_name);
        }

        /// <summary>
        /// Builds the unit label passed as the unit argument. For example, eCurrentUnits.mA gives "
        /// [in mA]" with a leading space, and any member without a case gives "".
        /// </summary>
        private string UserInput_GetUnitText(eCurrentUnits unit)
        {
            string value;
            switch (unit)
            {
                case eCurrentUnits.mA:
                    value = " [in mA]";
                    break;

                case eCurrentUnits.A:
                    value = " [in A]";
                    break;

                // An unhandled member gives an empty label rather than an exception; the other
                // unit overloads below follow the same rule.
                default:
                    value = "";
                    break;
            }
            return value;
        }
        private string UserInput_GetUnitText(eVoltageUnits unit)
        {
            string value;
            switch (unit)
            {
                case eVoltageUnits.mV:
                    value = " [in mV]";
                    break;

                case eVoltageUnits.V:
                    value = " [in V]";
                    break;

                default:
                    value = "";
                    break;
            }
            return value;
        }
        private string UserInput_GetUnitText(eFrequencyUnits unit)
        {
            string value;
            switch (unit)
            {
                case eFrequencyUnits.Hz:
                    value = " [in Hz]";
                    break;

                case eFrequencyUnits.kHz:
                    value = " [in kHz]";
                    break;

                case eFrequencyUnits.MHz:
                    value = " [in MHz]";
                    break;

                case eFrequencyUnits.GHz:
                    value = " [in GHz]";
                    break;

                default:
                    value = "";
                    break;
            }
            return value;
        }
        private string UserInput_GetUnitText(eLightUnits unit)
        {
            string value;
            switch (unit)
            {
                case eLightUnits.lx:
                    value = " [in lx]";
                    break;

                case eLightUnits.klx:
                    value = " [in klx]";
                    break;

                default:
                    value = "";
                    break;
            }
            return value;
        }
        private string UserInput_GetUnitText(eTimeUnits unit)
        {
            string value;
            switch (unit)
            {
                case eTimeUnits.ns:
                    value = " [in ns]";
                    break;

                case eTimeUnits.us:
                    // The micro and ohm labels use the µ and Ω characters, so these labels are not
                    // plain ASCII text.
                    value = " [in µs]";
                    break;

                case eTimeUnits.ms:
                    value = " [in ms]";
                    break;

                case eTimeUnits.s:
                    value = " [in s]";
                    break;

                case eTimeUnits.min:
                    value = " [in min]";
                    break;

                case eTimeUnits.h:
                    value = " [in h]";
                    break;

                default:
                    value = "";
                    break;
            }
            return value;
        }
        private string UserInput_GetUnitText(eResistanceUnits unit)
        {
            string value;
            switch (unit)
            {
                case eResistanceUnits.Ohm:
                    value = " [in Ω]";
                    break;

                case eResistanceUnits.kOhm:
                    value = " [in kΩ]";
                    break;

                case eResistanceUnits.MOhm:
                    value = " [in MΩ]";
                    break;

                default:
                    value = "";
                    break;
            }
            return value;
        }

        private T UserInput_Value<T>(string unit, string question, string test_parameter_id_name)
        {
            // error true means the preset was converted to T; value then holds the converted
            // preset, and otherwise it stays default(T).
            bool error = true;
            T value = default(T);

            object testparameter = GetTestparameter(test_parameter_id_name);
            if (testparameter == null)
                error = false;
            else
            {
                // Every preset is reduced to its string form first, so a boxed bool or number from
                // GetTestparameter is parsed again by cSafe.
                string valueString = "";
                if (testparameter.GetType() == typeof(string))
                    valueString = (string)testparameter;
                else
                    valueString = testparameter.ToString();

                // For string targets the text is cast rather than parsed; for other types
                // cSafe.ConvertTo parses it, and its return value decides between the automatic
                // and the plain path.
                if (typeof(T) == typeof(string))
                    error = cSafe.CastTo<T>(valueString, ref value, true);
                else
                    error = cSafe.ConvertTo<T>(valueString, ref value);
            }

            // On success the converted preset becomes the value given to AutoUserInput_Value;
            // otherwise UserInput_Value is called with only the unit and the question.
            if (error)
                value = AutoUserInput_Value<T>(unit, question, value);
            else
                value = UserInput_Value<T>(unit, question);

            return value;
        }


        //***************************************************
        //**** iSequencesControl_General2 functions
        //**** iSequencesControlEd1 functions 
        //**** iSequencesControlEd2 functions
        //**** iSequencesControlGears functions
        //**** iSequencesControlKNX functions
        //**** iSequencesControlDSS functions
        //***************************************************
        public double MeasureResistance(eResistanceUnits unit, string step_name)
        {
            // The plain Measure methods use no instrument; each one maps the measurement onto the
            // matching UserInput_ call, with step_name as the question and no preset lookup.
            return UserInput_Resistance(unit, step_name);
        }
        public double MeasureVoltage(eVoltageUnits unit, string step_name)
        {
            return UserInput_Voltage(unit, step_name);
        }
        public double MeasureCurrent(eCurrentUnits unit, string step_name)
        {
            return UserInput_Current(unit, step_name);
        }
        public double MeasureTime(eTimeUnits unit, string step_name)
        {
            return UserInput_Time(unit, step_name);
        }
        public double MeasureLight(eLightUnits unit, string step_name)
        {
            return UserInput_Light(unit, step_name);
        }
        public bool MeasureLightOn(string step_name)
        {
            // Light on and light off ask the same yes/no question, and only step_name carries
            // which state is expected.
            return UserInput_YesNo(step_name);
        }
        public bool MeasureLightOff(string step_name)
        {
            return UserInput_YesNo(step_name);
        }
        public double AutoMeasureTime(eTimeUnits unit, string step_name, double measured_time)
        {
            // The measured time is passed on unconverted, so it must already be in the requested
            // unit; the unit only selects the label.
            return AutoUserInput_Value<double>(UserInput_GetUnitText(unit), step_name, measured_time);
        }


        public bool IsAutomatedLightMeasurement()
        {
            // Automation needs both the meter's automatic setting and a live connection; the
            // setting is checked first, so the framework is not queried when automation is off.
            if (m_current_test_system_parameters.LightMeter.m_automatic == false)
                return false;

            return cMeasurementFramework.LightMeasurement_IsConnected();
        }

        public double AutoMeasureLight(eLightUnits unit, string step_name)
        {
            // Public entry that passes zero as the time already waited, so the full stabilization
            // time is spent before reading.
            return AutoMeasureLight(unit, step_name, 0);
        }
        private double AutoMeasureLight(eLightUnits unit, string step_name, int test_sequence_pre_stabilization_time_in_ms)
        {
            // With automation disabled, the request becomes the plain light input, with no
            // waiting.
            if (m_current_test_system_parameters.LightMeter.m_automatic == false)
                return MeasureLight(unit, step_name);

            // A negative value for the time already waited is clamped to zero and handled as no
            // previous wait.
            if (test_sequence_pre_stabilization_time_in_ms < 0)
                test_sequence_pre_stabilization_time_in_ms = 0;

            // The remaining wait is the stabilization time in milliseconds minus the time already
            // waited. For example, 2.5 s with 1000 ms already waited gives 2500 - 1000 = 1500 ms,
            // while 3000 ms already waited gives -500.
            int left_wait_in_ms = (int)cNumbers.Round(m_current_test_system_parameters.LightMeter.m_stabilization_time_in_s * 1000.0) - test_sequence_pre_stabilization_time_in_ms;
            // With no previous wait, the full time is waited and no step note is recorded; a
            // stabilization setting of zero or less skips the wait entirely.
            if (test_sequence_pre_stabilization_time_in_ms == 0)
            {
                if (left_wait_in_ms > 0)
                    Wait(left_wait_in_ms, " (automated light measurement stabilization time)");
            }
            else if (left_wait_in_ms > 0)
            {
                // Partial case, such as the 1500 ms above: the remainder is waited, and a passing
                // step note records that part of the stabilization time was already used.
                Wait(left_wait_in_ms, " (automated light measurement stabilization time)");
                MessageEventStepEvaluate(true, "", "partial use of stabilization time due previous wait", "");
            }
            else
            {
                // If the previous wait already covered the whole time, such as the -500 above,
                // Wait is still called with 0 and a passing note is recorded, so the log still
                // shows the stabilization step.
                Wait(0, " (automated light measurement stabilization time)");
                MessageEventStepEvaluate(true, "", "no use of stabilization time due previous wait", "");
            }

            // The connection is checked again just before reading, because the automatic setting
            // alone does not guarantee a meter. If the meter is not connected or the reading
            // fails, the plain light input is shown with a failure note appended to the question.
            if (cMeasurementFramework.LightMeasurement_IsConnected())
            {
                double light = 0;
                // A false return from GetLightMeasurementValue counts as a failed reading.
                if (GetLightMeasurementValue(-1, ref light))
                {
                    // The reading is handled as lux: for klx it is divided by 1000, so 1250
                    // becomes 1.25, and for lx it is left unchanged.
                    if (unit == eLightUnits.klx)
                        light = light / 1000.0;

                    // The converted reading goes to AutoUserInput_Value as the answer, labelled
                    // with the requested unit.
                    return AutoUserInput_Value<double>(UserInput_GetUnitText(unit), step_name, light);
                }
                else
                    return MeasureLight(unit, step_name + "\r\n(failed automated light measurement)");
            }
            else
                return MeasureLight(unit, step_name + "\r\n(failed automated light measurement)");
        }

        public bool AutoMeasureLightOn(string step_name)
        {
            // Works like AutoMeasureLight but answers whether the light is on, again with zero
            // time already waited.
            return AutoMeasureLightOn(step_name, 0);
        }
        private bool AutoMeasureLightOn(string step_name, int test_sequence_pre_stabilization_time_in_ms)
        {
            // Uses the same stabilization and fallback steps as AutoMeasureLight; only the final
            // decision differs.
            if (m_current_test_system_parameters.LightMeter.m_automatic == false)
                return MeasureLightOn(step_name);

            if (test_sequence_pre_stabilization_time_in_ms < 0)
                test_sequence_pre_stabilization_time_in_ms = 0;

            // The same example applies here: 2500 ms of stabilization with 1000 ms already waited
            // leaves 1500 ms to wait.
            int left_wait_in_ms = (int)cNumbers.Round(m_current_test_system_parameters.LightMeter.m_stabilization_time_in_s * 1000.0) - test_sequence_pre_stabilization_time_in_ms;
            if (test_sequence_pre_stabilization_time_in_ms == 0)
            {
                if (left_wait_in_ms > 0)
                    Wait(left_wait_in_ms, " (automated light measurement stabilization time)");
            }
            else if (left_wait_in_ms > 0)
            {
                Wait(left_wait_in_ms, " (automated light measurement stabilization time)");
                MessageEventStepEvaluate(true, "", "partial use of stabilization time due previous wait", "");
            }
            else
            {
                Wait(0, " (automated light measurement stabilization time)");
                MessageEventStepEvaluate(true, "", "no use of stabilization time due previous wait", "");
            }

            if (cMeasurementFramework.LightMeasurement_IsConnected())
            {
                double light = 0;
                // The light counts as on when the reading is at or above the on/off threshold in
                // lux. For example, with a threshold of 50, a reading of 50 gives true and 49.9
                // gives false, and the result goes to AutoUserInput_YesNo as the answer.
                if (GetLightMeasurementValue(-1, ref light))
                    return AutoUserInput_YesNo(step_name, light >= m_current_test_system_parameters.LightMeter.m_on_off_threshold_in_lx);
                else
                    return MeasureLightOn(step_name + "\r\n(failed automated light measurement)");
            }
            else
                return MeasureLightOn(step_name + "\r\n(failed automated light measurement)");
        }

        public bool AutoMeasureLightOff(string step_name)
        {
            // Forwards with zero time already waited, like the other public automated light
            // entries.
            return AutoMeasureLightOff(step_name, 0);
        }
    }
}
