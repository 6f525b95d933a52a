/*
 * Holds the Ed2 test options that a user chooses and the tests read. Each option is exposed as an
 * enum property or as a text property, annotated for a property grid, and text input is validated
 * before it is stored. A null value, shown as "PREAMBLE" or "DEFAULT", means the option is left
 * unanswered. LoadSetting and StoreSetting move all 39 preamble fields and three legacy fields
 * through a cConfigurationHandler2, each walking the parallel key arrays in one fixed order.
 * GetCopy and SetFromOptions copy every field between instances, and the ToString methods use
 * reflection to render relevant properties as "[Name:value]" text, filtered by the cOptionMeta
 * flag on each property.
 */
using System;
using System.Collections.Generic;
using static GeneralInterfaces.aTestsequenceOptions;    // cOptionMeta
using SupportLibrary.ConfigurationHandler;       // cConfigurationHandler
using SupportLibrary.Enum;                       // cEnum
using SupportLibrary.List;                       // cList
using SupportLibrary.Numbers;                    // cNumbers
using SupportLibrary.Reflection;                 // cReflection


namespace ProbitBench
{
  // these options are selected by the user and are used by the tests
  internal class cSequencesEd2Options
  {
    /// <summary>
    /// Compile-time group label that OptionsGroupName returns. It is the only place this text is
    /// defined, so changing it changes what every reader of OptionsGroupName sees.
    /// </summary>
    public const string m_options_group_name = "Ed2 101 / 102 / 103 / legacy";
    /// <summary>
    /// Upper length for the free-text options. The text setters cut longer input down to this many
    /// characters, and LoadSetting passes the same limit to ReadVariable.
    /// ImplementedDeviceTypesEd2Preamble uses 1024 in both places instead.
    /// </summary>
    public const int max_string_option_length = 256;

    /// <summary>
    /// Text values that the legacy setters turn into null. The first entry is also what the legacy
    /// getters return for null, so the text a getter shows can be written back and still mean
    /// "unset". Matching uses exact string equality, so only these three spellings and the empty
    /// string qualify.
    /// </summary>
    private string[] default_null_strings  = new string[] { "DEFAULT",  "default",  "Default", "" };   // values that should possibly be set to null (not asked)
    /// <summary>
    /// Same role as default_null_strings, but for the preamble text properties. Their getters
    /// return the first entry, "PREAMBLE", for null, and the empty string lets a cleared text box
    /// reset the option.
    /// </summary>
    private string[] preamble_null_strings = new string[] { "PREAMBLE", "preamble", "Preamble", "" };  // values that should possibly be set to null (not asked)

    #region ED2 options for be asked by preamble
    /// <summary>
    /// Every enum option starts at PREAMBLE, the enum member meaning "not fixed here".
    /// LoadDefaultSetting assigns the same initial values again, so a new field needs its start
    /// value in both places.
    /// </summary>
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_label_available_ed2_preamble                     = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_literature_available_ed2_preamble                = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_integrated_device_ed2_preamble                   = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE; // integrated bus unit, e.g, control gear or control device
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_single_master_device_ed2_preamble                = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_insulation_ok_ed2_preamble                       = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_literature_shutdown_described_ed2_preamble       = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_is_overvoltage_protection_supported_ed2_preamble    = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_dc_supply_ed2_preamble                              = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;  // device is supplied by DC
    /// <summary>
    /// Numeric options are nullable, and null means no value was entered. These fields are public,
    /// so code that writes them directly skips the range checks in the matching string properties,
    /// while the enum fields stay private behind plain properties.
    /// </summary>
    public double? m_supply_discharge_time_ed2_preamble                                                 = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_multi_master_device_ed2_preamble                    = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    public double? m_extended_receiver_startup_time_ed2_preamble                                        = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_bus_powered_device_ed2_preamble                     = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    public double? m_bus_powered_device_unit_current_consumption_ed2_preamble                           = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_bus_power_supply_unit_integrated_ed2_preamble       = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;  // power supply for data bus
    private SequenceWrapper.eFixedBoolEd2Preamble m_integrated_bus_power_supply_unit_enabled_ed2_preamble = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;  // power supply for data bus
    public double? m_bus_power_supply_unit_voltage_ed2_preamble                                         = null;                  // power supply for data bus
    public double? m_bus_power_supply_unit_guaranteed_current_ed2_preamble                              = null;                  // power supply for data bus
    public double? m_bus_power_supply_unit_max_current_ed2_preamble                                     = null;                  // power supply for data bus
    public double? m_bus_power_supply_deplete_time_ed2_preamble                                         = null;                  // power supply for data bus
    /// <summary>
    /// This is the only option that uses eFixedOKEd2Preamble instead of eFixedBoolEd2Preamble.
    /// LoadSetting converts it with that enum type, and StoreSetting writes it as an int like the
    /// others.
    /// </summary>
    private SequenceWrapper.eFixedOKEd2Preamble m_automatic_switch_on_and_connection_dut_ed2_preamble   = SequenceWrapper.eFixedOKEd2Preamble.PREAMBLE;
    /// <summary>
    /// Integer option kept as int?. Its property accepts only whole values from 1 to 254, and
    /// LoadSetting clips to the same pair of bounds.
    /// </summary>
    public int? m_default_phm_when_adjustable_ed2_preamble                                              = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_safe_lamp_connection_ed2_preamble                   = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    public double? m_lamp_startup_time_limit_ed2_preamble                                               = null;
    /// <summary>
    /// Integer lamp count. The setter and LoadSetting both use 0 as the lower bound and
    /// int.MaxValue as the upper bound.
    /// </summary>
    public int? m_number_of_lamps_ed2_preamble                                                          = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_dut_factory_new_ed2_preamble                        = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_use_current_operaton_mode_ed2_preamble             = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_all_instructions_implemented_ed2_preamble          = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_run_for_all_logical_units_ed2_preamble             = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE; // logical unit == control gear
    /// <summary>
    /// Free text kept verbatim after length trimming. The display name describes a list of
    /// ascending numbers, but nothing in this class parses or checks that format, so any string
    /// other than a null string is stored as entered.
    /// </summary>
    public string m_run_for_selected_logical_units_ed2_preamble                                         = null; // as text
    public string m_light_source_type_ed2_preamble                                                      = null; // as text
    public string m_implemented_device_types_ed2_preamble                                               = null; // as text
    /// <summary>
    /// Seconds value with the same range handling as the other time options: 0 up to 2147483.0,
    /// digit count 0.
    /// </summary>
    public double? m_output_capacitor_delay_ed2_preamble                                                = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_run_for_all_instances_ed2_preamble                  = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;   // instances / CD == control device
    public string m_run_for_selected_instances_ed2_preamble                                             = null; // as text
    /// <summary>
    /// NVM save time has the tightest double range here: 0 to 30.0 with 3 digits in the setter, and
    /// the same bounds in LoadSetting.
    /// </summary>
    public double? m_nvm_save_time_ed2_preamble                                                         = null;
    private SequenceWrapper.eFixedBoolEd2Preamble m_has_identification_method_ed2_preamble              = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_has_no_identification_statement_in_literature_ed2_preamble = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_has_tcp_ip_interface_ed2_preamble                   = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    private SequenceWrapper.eFixedBoolEd2Preamble m_uses_dali_ports_ed2_preamble                        = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
    #endregion
    #region ED2 options for legacy mode only
    /// <summary>
    /// Configuration keys, matched to fields only by position. LoadSetting and StoreSetting both
    /// index this array with a counter that rises by one per field, so entry i must stay aligned
    /// with the i-th read and the i-th write. The 39 entries match the 39 preamble reads and
    /// writes. Keys do not always echo field names: position 14,
    /// "has_power_supply_unit_integrated_ed2", holds
    /// m_bus_power_supply_unit_integrated_ed2_preamble, and position 27,
    /// "full_manufacturer_operating_mode_ed2", holds m_all_instructions_implemented_ed2_preamble.
    /// </summary>
    public static string[] m_parameter_name = new string[] { "is_label_available_ed2",
                                                           "is_literature_available_ed2", 
                                                           "integrated_device_ed2", 
                                                           "is_single_master_device_ed2", 
                                                           "is_insulation_ok_ed2",
                                                           "is_literature_shutdown_described_ed2",
                                                           "is_overvoltage_protection_supported_ed2",
                                                           "dc_supply_ed2",
                                                           "supply_discharge_time_ed2",
                                                           "multi_master_device_ed2",
                                                           "extended_receiver_startup_time_ed2",
                                                           "bus_powered_device_ed2",
                                                           "bus_powered_device_unit_current_consumption_ed2",
                                                           "has_power_supply_unit_integrated_ed2",
                                                           "integrated_bus_power_supply_unit_enabled_ed2",
                                                           "bus_power_supply_unit_voltage_ed2",
                                                           "bus_power_supply_unit_guaranteed_current_ed2",
                                                           "bus_power_supply_unit_max_current_ed2",
                                                           "bus_power_supply_deplete_time_ed2",
                                                           "automatic_switch_on_and_connection_dut_ed2",
                                                           "default_phm_when_adjustable_ed2",
                                                           "safe_lamp_connect_ed2",
                                                           "lamp_startup_time_limit_ed2",
                                                           "number_of_lamps_ed2",
                                                           "dut_factory_new_ed2",
                                                           "use_current_operating_mode_ed2",
                                                           "full_manufacturer_operating_mode_ed2",
                                                           "run_for_all_logical_units_ed2",
                                                           "run_for_selected_logical_units_ed2",
                                                           "light_source_type_ed2",
                                                           "implemented_device_types_ed2",
                                                           "output_capacity_delay_ed2",
                                                           "run_for_all_instances_ed2",
                                                           "run_for_selected_instances_ed2",
                                                           "nvm_save_time_ed2",
                                                           "has_identification_method_ed2",
                                                           "has_no_identification_statement_in_literature_ed2",
                                                           "has_tcp_ip_interface_ed2",
                                                           "uses_dali_ports_ed2" };

    /// <summary>
    /// Keys for the three legacy values. They are indexed by their own counter, which starts at 0
    /// inside the nested blocks of LoadSetting and StoreSetting, in the order power-on, preheat,
    /// switch-on.
    /// </summary>
    public static string[] m_parameter_name_legacy = new string[] { "power_on_time_ed2_legacy",
                                                                    "preheat_time_ed2_legacy",
                                                                    "switch_on_time_ed2_legacy" };
    /// <summary>
    /// Legacy times, in milliseconds according to the display names. Null means unset, and the
    /// getters show it as "DEFAULT" rather than "PREAMBLE".
    /// </summary>
    public int? m_power_on_time_ed2_legacy                         = null;
    public int? m_preheat_time_ed2_legacy                          = null;
    public int? m_switch_on_time_ed2_legacy                        = null;
    #endregion
    /// <summary>
    /// Browsable(false) keeps this read-only label out of property-grid views, so only the option
    /// properties appear to the user.
    /// </summary>
    [System.ComponentModel.Browsable(false)] public string OptionsGroupName { get { return m_options_group_name; } }

    #region check and set value
    /// <summary>
    /// Integer overload, kept so callers in this class can name CheckAndSetValue directly. All
    /// parsing, range handling and null-string matching happen in
    /// cSequencesOptions.CheckAndSetValue.
    /// </summary>
    public static void CheckAndSetValue(ref int? current_value, string new_value_text, int min, int max,
                                        string[] set_null_strings)
    {
      cSequencesOptions.CheckAndSetValue(ref current_value, new_value_text, min, max, set_null_strings);
    }
    /// <summary>
    /// Double overload, forwarded the same way. The digits argument goes straight through and is 0,
    /// 1 or 3 among the callers here.
    /// </summary>
    public static void CheckAndSetValue(ref double? current_value, string new_value_text, double min, double max, int digits,
                                        string[] set_null_strings)
    {
      cSequencesOptions.CheckAndSetValue(ref current_value, new_value_text, min, max, digits, set_null_strings);
    }
    /// <summary>
    /// Text overload, written out in full here. If new_value_text equals any entry of
    /// set_null_strings, the option becomes null; otherwise the text is stored unchanged. Example
    /// with preamble_null_strings: "Preamble" gives null, "" gives null, "preAmble" is stored as
    /// "preAmble", and " 0 1" is stored with its leading blank.
    /// </summary>
    public static void CheckAndSetValue(ref string current_value, string new_value_text, string[] set_null_strings)
    {
      // Without a list, only the empty string clears the value. That keeps the rule "empty text
      // means unset" even for callers that pass null.
      if (set_null_strings == null)
        set_null_strings = new string[] { "" };
      bool set_null = false;
      // The loop ends on the first match because the condition also checks set_null. A null
      // new_value_text never matches these non-null entries, but it is still assigned as is, so
      // the result is null either way.
      for (int i = 0; i < set_null_strings.Length && set_null == false; i++)
      {
        // String == is an ordinal, case-sensitive comparison. That is why the null-string arrays
        // list the upper, lower and capitalised spellings separately.
        set_null = (set_null_strings[i] == new_value_text);
      }
      // Only an exact match turns the value into null. Any other text, however short, replaces the
      // previous value.
      if (set_null)
        current_value = null;
      else
        current_value = new_value_text;
    }
    /// <summary>
    /// Keeps a path only when File.Exists returns true. File.Exists returns false for null, empty
    /// or malformed paths, for missing files and for directory paths, so all of these leave the
    /// option null instead of throwing.
    /// </summary>
    public static void CheckAndSetValue_File(ref string current_value, string new_value_text)
    {
      if (System.IO.File.Exists(new_value_text) == false)
        current_value = null;
      else
        current_value = new_value_text;
    }
    #endregion

    #region Ed2 options for be asked by preamble
    /// <summary>
    /// DisplayName, Category and Description come from System.ComponentModel and are read by
    /// property browsers. The "1 - " and "2 - " prefixes order the two categories when they are
    /// sorted by name. The cOptionMeta flag is what GetRelevantPropertyString checks to decide
    /// whether this property appears in ToString output.
    /// </summary>
    [System.ComponentModel.DisplayName("Is label available? (101)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsLabelAvailableEd2Preamble
    {
      get { return m_is_label_available_ed2_preamble; }
      set { m_is_label_available_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is literature available? (101)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsLiteratureAvailableEd2Preamble
    {
      get { return m_is_literature_available_ed2_preamble; }
      set { m_is_literature_available_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is integrated bus unit (control gear or control device)? (101/153)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsIntegratedDeviceEd2Preamble
    {
      get { return m_is_integrated_device_ed2_preamble; }
      set { m_is_integrated_device_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is single master device? (101)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsSingleMasterDeviceEd2Preamble
    {
      get { return m_is_single_master_device_ed2_preamble; }
      set { m_is_single_master_device_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is insulation ok? (101)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsInsulationOKEd2Preamble
    {
      get { return m_is_insulation_ok_ed2_preamble; }
      set { m_is_insulation_ok_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is literature shutdown described? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsLiteratureShutdownDescribedEd2Preamble
    {
      get { return m_is_literature_shutdown_described_ed2_preamble; }
      set { m_is_literature_shutdown_described_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is overvoltage protection supported? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IsOvervoltageProtectionSupportedEd2Preamble
    {
      get { return m_is_overvoltage_protection_supported_ed2_preamble; }
      set { m_is_overvoltage_protection_supported_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is device supplied by DC power? (101/102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble DCSupplyEd2Preamble
    {
      get { return m_dc_supply_ed2_preamble; }
      set { m_dc_supply_ed2_preamble = value; }
    }
    /// <summary>
    /// Numeric options are exposed as strings so the user can type either a number or a null
    /// string. The getter turns a stored null back into "PREAMBLE".
    /// </summary>
    [System.ComponentModel.DisplayName("Supply discharge time (in seconds) (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string SupplyDischargeTimeEd2Preamble
    {
      // Nullable<double>.ToString formats the value with the current culture. For example, 1.5 is
      // shown as "1.5" or "1,5" depending on the machine, and the setter receives that same text
      // when the grid writes it back.
      get { if (m_supply_discharge_time_ed2_preamble == null) return preamble_null_strings[0]; return m_supply_discharge_time_ed2_preamble.ToString(); }
      // The setter passes 0 to 2147483.0 as the range, 0 as the digit count, and
      // preamble_null_strings, so "PREAMBLE" or "" should map back to null in cSequencesOptions.
      set { CheckAndSetValue(ref m_supply_discharge_time_ed2_preamble, value, 0, 2147483.0d, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Is device a multi master device? (103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble MultiMasterDeviceEd2Preamble
    {
      get { return m_multi_master_device_ed2_preamble; }
      set { m_multi_master_device_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Extended receiver startup time (in seconds) (103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string ExtendedReceiverStartupTimeEd2Preamble
    {
      // Same getter pattern as the other numeric options: null becomes preamble_null_strings[0],
      // and any other value is shown as its ToString text.
      get { if (m_extended_receiver_startup_time_ed2_preamble == null) return preamble_null_strings[0]; return m_extended_receiver_startup_time_ed2_preamble.ToString(); }
      // This is the only seconds option capped at 120.0. LoadSetting uses the same two bounds and
      // turns values outside them into null before clipping.
      set { CheckAndSetValue(ref m_extended_receiver_startup_time_ed2_preamble, value, 0.0d, 120.0d, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Is device bus powered? (101/102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble BusPoweredDeviceEd2Preamble
    {
      get { return m_bus_powered_device_ed2_preamble; }
      set { m_bus_powered_device_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Bus powered device unit current consumption (in mA) (101/102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string BusPoweredDeviceUnitCurrentConsumptionEd2Preamble
    {
      get { if (m_bus_powered_device_unit_current_consumption_ed2_preamble == null) return preamble_null_strings[0]; return m_bus_powered_device_unit_current_consumption_ed2_preamble.ToString(); }
      // The upper bound is double.MaxValue, so in practice only the lower bound of 0 restricts the
      // entry.
      set { CheckAndSetValue(ref m_bus_powered_device_unit_current_consumption_ed2_preamble, value, 0, double.MaxValue, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Is bus power supply unit integrated? (101/102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble BusPowerSupplyUnitIntegratedEd2Preamble
    {
      get { return m_bus_power_supply_unit_integrated_ed2_preamble; }
      set { m_bus_power_supply_unit_integrated_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Is integrated bus power supply unit enabled? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble IntegratedBusPowerSupplyUnitEnabledEd2Preamble
    {
      get { return m_integrated_bus_power_supply_unit_enabled_ed2_preamble; }
      set { m_integrated_bus_power_supply_unit_enabled_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Bus power supply unit voltage (in V) (101/102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string BusPowerSupplyUnitVoltageEd2Preamble
    {
      get { if (m_bus_power_supply_unit_voltage_ed2_preamble == null) return preamble_null_strings[0]; return m_bus_power_supply_unit_voltage_ed2_preamble.ToString(); }
      // This is the only option with a lower bound above zero, 12.0 up to 20.5, and the only one
      // passing 1 as the digit count.
      set { CheckAndSetValue(ref m_bus_power_supply_unit_voltage_ed2_preamble, value, 12.0d, 20.5d, 1, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Bus power supply unit guaranteed current (in mA) (101/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string BusPowerSupplyUnitGuaranteedCurrentEd2Preamble
    {
      get { if (m_bus_power_supply_unit_guaranteed_current_ed2_preamble == null) return preamble_null_strings[0]; return m_bus_power_supply_unit_guaranteed_current_ed2_preamble.ToString(); }
      // Guaranteed current takes 0 up to double.MaxValue with 0 digits, the same as the other
      // current options.
      set { CheckAndSetValue(ref m_bus_power_supply_unit_guaranteed_current_ed2_preamble, value, 0, double.MaxValue, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Bus power supply unit max current (in mA) (101/102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string BusPowerSupplyUnitMaxCurrentEd2Preamble
    {
      get { if (m_bus_power_supply_unit_max_current_ed2_preamble == null) return preamble_null_strings[0]; return m_bus_power_supply_unit_max_current_ed2_preamble.ToString(); }
      // Max current uses the same bounds as guaranteed current. Nothing here compares the two
      // values with each other.
      set { CheckAndSetValue(ref m_bus_power_supply_unit_max_current_ed2_preamble, value, 0.0d, double.MaxValue, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Bus power supply deplete time (in seconds) (101/102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string BusPowerSupplyDepleteTimeEd2Preamble
    {
      get { if (m_bus_power_supply_deplete_time_ed2_preamble == null) return preamble_null_strings[0]; return m_bus_power_supply_deplete_time_ed2_preamble.ToString(); }
      // Deplete time shares the 0 to 2147483.0 range and 0 digits with the other long time
      // options.
      set { CheckAndSetValue(ref m_bus_power_supply_deplete_time_ed2_preamble, value, 0.0d, 2147483.0d, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Automatic switch on and connection of DUT? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedOKEd2Preamble AutomaticSwitchOnAndConnectionDUTEd2Preamble
    {
      // Backed by the separate eFixedOKEd2Preamble enum and handled like the bool-style options:
      // stored unchanged, written as an int, and read back through cEnum.GetEnum.
      get { return m_automatic_switch_on_and_connection_dut_ed2_preamble; }
      set { m_automatic_switch_on_and_connection_dut_ed2_preamble = value; }
    }

    [System.ComponentModel.DisplayName("Default physical minimum level when PHM is adjustable, e.g for device type 5 (in range of [1,254]) (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string DefaultPHMWhenAdjustableEd2Preamble
    {
      // Integer-backed text property. The getter shows "PREAMBLE" for null and otherwise the
      // decimal integer text.
      get { if (m_default_phm_when_adjustable_ed2_preamble == null) return preamble_null_strings[0]; return m_default_phm_when_adjustable_ed2_preamble.ToString(); }
      // Calls the int overload, so text such as "12.5" is handled by the integer parser in
      // cSequencesOptions rather than by the double path. The allowed range is 1 to 254.
      set { CheckAndSetValue(ref m_default_phm_when_adjustable_ed2_preamble, value, 1, 254, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Is lamp dis-/connection safe? (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble SafeLampConnectionEd2Preamble
    {
      get { return m_safe_lamp_connection_ed2_preamble; }
      set { m_safe_lamp_connection_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Lamp startup time limit (in seconds) (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string LampStartupTimeLimitEd2Preamble
    {
      get { if (m_lamp_startup_time_limit_ed2_preamble == null) return preamble_null_strings[0]; return m_lamp_startup_time_limit_ed2_preamble.ToString(); }
      // Lamp startup time uses the 0 to 2147483.0 range with 0 digits.
      set { CheckAndSetValue(ref m_lamp_startup_time_limit_ed2_preamble, value, 0.0d, 2147483.0d, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Number of lamps (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string NumberOfLampsEd2Preamble
    {
      get { if (m_number_of_lamps_ed2_preamble == null) return preamble_null_strings[0]; return m_number_of_lamps_ed2_preamble.ToString(); }
      // Lamp count accepts 0 up to int.MaxValue. A lamp count of 0 is a valid stored value and is
      // distinct from null.
      set { CheckAndSetValue(ref m_number_of_lamps_ed2_preamble, value, 0, int.MaxValue, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Is DUT factory new? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble DUTFactoryNewEd2Preamble
    {
      get { return m_dut_factory_new_ed2_preamble; }
      set { m_dut_factory_new_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Use current operating mode? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble UseCurrentOperationModeEd2Preamble
    {
      get { return m_use_current_operaton_mode_ed2_preamble; }
      set { m_use_current_operaton_mode_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Are all instructions defined in manufacturer operation mode? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble AllInstructionImplementedEd2Preamble
    {
      get { return m_all_instructions_implemented_ed2_preamble; }
      set { m_all_instructions_implemented_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Run tests for all logical units? (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble RunForAllLogicalUnitsEd2Preamble
    {
      get { return m_run_for_all_logical_units_ed2_preamble; }
      set { m_run_for_all_logical_units_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Run tests for selected logical units when not run for all (as text, ascending values in range of [0,63] separated by a blank, e.g. \"0 1 2\") (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string RunForSelectedLogicalUnitsEd2Preamble
    {
      // Calling ToString on a string returns that string, so the getter shows the stored text or
      // "PREAMBLE" when it is null.
      get { if (m_run_for_selected_logical_units_ed2_preamble == null) return preamble_null_strings[0]; return m_run_for_selected_logical_units_ed2_preamble.ToString(); }
      // Input is trimmed before the null-string check. A 300-character entry keeps its first 256
      // characters and is then compared against the null strings. Value.Length is read first, so
      // the setter needs a non-null value.
      set { if (value.Length > max_string_option_length) value = value.Substring(0, max_string_option_length); CheckAndSetValue(ref m_run_for_selected_logical_units_ed2_preamble, value, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Light source type (as text) (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string LightSourceTypeEd2Preamble
    {
      get { if (m_light_source_type_ed2_preamble == null) return preamble_null_strings[0]; return m_light_source_type_ed2_preamble.ToString(); }
      // Light source type follows the same trim-then-check rule with the 256-character limit, and
      // it is stored as free text.
      set { if (value.Length > max_string_option_length) value = value.Substring(0, max_string_option_length); CheckAndSetValue(ref m_light_source_type_ed2_preamble, value, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Implemented device types (as text, ascending values in range of [1,253] separated by a blank, e.g. \"1 2 3\", applies to all logical units) (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string ImplementedDeviceTypesEd2Preamble
    {
      get { if (m_implemented_device_types_ed2_preamble == null) return preamble_null_strings[0]; return m_implemented_device_types_ed2_preamble.ToString(); }
      // Uses a literal 1024 instead of max_string_option_length. LoadSetting passes the same 1024
      // when reading this key, so the two limits must change together.
      set { if (value.Length > 1024) value = value.Substring(0, 1024); CheckAndSetValue(ref m_implemented_device_types_ed2_preamble, value, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Output capacitor delay (in seconds) (102)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string OutputCapacitorDelayEd2Preamble
    {
      get { if (m_output_capacitor_delay_ed2_preamble == null) return preamble_null_strings[0]; return m_output_capacitor_delay_ed2_preamble.ToString(); }
      // Output capacitor delay uses the shared 0 to 2147483.0 range and 0 digits.
      set { CheckAndSetValue(ref m_output_capacitor_delay_ed2_preamble, value, 0, 2147483.0d, 0, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Run tests for all instances? (103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble RunForAllInstancesEd2Preamble
    {
      get { return m_run_for_all_instances_ed2_preamble; }
      set { m_run_for_all_instances_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Run tests for selected instances when not run for all (as text, ascending values in range of [0,31] separated by a blank, e.g. \"0 1 2\") (103/30x)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string RunForSelectedInstancesEd2Preamble
    {
      // Instance selection text is shown exactly as stored, or as "PREAMBLE" when unset.
      get { if (m_run_for_selected_instances_ed2_preamble == null) return preamble_null_strings[0]; return m_run_for_selected_instances_ed2_preamble.ToString(); }
      // Trimmed to 256 characters like the logical-unit selection. The [0,31] range in the display
      // name is not enforced here.
      set { if (value.Length > max_string_option_length) value = value.Substring(0, max_string_option_length); CheckAndSetValue(ref m_run_for_selected_instances_ed2_preamble, value, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("NVM save time required by DUT (in seconds) (102/103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public string NVMSaveTimeEd2Preamble
    {
      get { if (m_nvm_save_time_ed2_preamble == null) return preamble_null_strings[0]; return m_nvm_save_time_ed2_preamble.ToString(); }
      // The 3 digits passed here differ from the 0 used by the other time options, so finer
      // fractions of a second can be entered.
      set { CheckAndSetValue(ref m_nvm_save_time_ed2_preamble, value, 0.0d, 30.0d, 3, preamble_null_strings); }
    }
    [System.ComponentModel.DisplayName("Does the device include an emitter such as an LED, buzzer or wireless transmitter that could be used for device identification? (103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble HasIdentificationMethodEd2Preamble
    {
      // Plain enum pass-through, like the other yes/no preamble questions.
      get { return m_has_identification_method_ed2_preamble; }
      set { m_has_identification_method_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Does the data sheet include the following statement, \"This control device does not support identification by means of an LED, buzzer or other emitter.\"? (103)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble HasNoIdentificationStatementInLiteratureEd2Preamble
    {
      // Same pass-through. Its relation to HasIdentificationMethodEd2Preamble is not enforced in
      // this class.
      get { return m_has_no_identification_statement_in_literature_ed2_preamble; }
      set { m_has_no_identification_statement_in_literature_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Does the DUT use UDP or TCP communications? (101)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble HasTCPIPInterfaceEd2Preamble
    {
      // Plain enum pass-through.
      get { return m_has_tcp_ip_interface_ed2_preamble; }
      set { m_has_tcp_ip_interface_ed2_preamble = value; }
    }
    [System.ComponentModel.DisplayName("Does the DUT use UDP or TCP port 2378? (101)")]
    [System.ComponentModel.Category("1 - Ed2 test parameters - asked by preamble")]
    [System.ComponentModel.Description("1 - Ed2 test parameters - asked by preamble")]
    [cOptionMeta(cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE)]
    public SequenceWrapper.eFixedBoolEd2Preamble UsesDALIPortsEd2Preamble
    {
      // Plain enum pass-through. It is the last preamble option and matches the last entry of
      // m_parameter_name.
      get { return m_uses_dali_ports_ed2_preamble; }
      set { m_uses_dali_ports_ed2_preamble = value; }
    }
    #endregion
    #region ED2 options for be asked by legacy mode
    /// <summary>
    /// Legacy properties carry no cOptionMeta attribute, so GetRelevantPropertyString would treat
    /// them as NOT_RELEVANT. ToStringList does not list them in any case.
    /// </summary>
    [System.ComponentModel.DisplayName("Power on time (in ms) (208)")]
    [System.ComponentModel.Category("2 - Ed2 test parameters - Ed1 legacy")]
    [System.ComponentModel.Description("2 - Ed2 test parameters - Ed1 legacy")]
    public string PowerOnTimeEd2Legacy
    {
      // Legacy getters fall back to "DEFAULT", the first entry of default_null_strings, instead of
      // "PREAMBLE".
      get { if (m_power_on_time_ed2_legacy == null) return default_null_strings[0]; return m_power_on_time_ed2_legacy.ToString(); }
      // Accepts 0 to int.MaxValue. Passing default_null_strings means "DEFAULT", "default",
      // "Default" and "" are the inputs that clear it.
      set { CheckAndSetValue(ref m_power_on_time_ed2_legacy, value, 0, int.MaxValue, default_null_strings); }
    }
    [System.ComponentModel.DisplayName("Preheat time (in ms) (205/206/207/208)")]
    [System.ComponentModel.Category("2 - Ed2 test parameters - Ed1 legacy")]
    [System.ComponentModel.Description("2 - Ed2 test parameters - Ed1 legacy")]
    public string PreheatTimeEd2Legacy
    {
      get { if (m_preheat_time_ed2_legacy == null) return default_null_strings[0]; return m_preheat_time_ed2_legacy.ToString(); }
      // Preheat time uses the same bounds and null strings as the power-on time.
      set { CheckAndSetValue(ref m_preheat_time_ed2_legacy, value, 0, int.MaxValue, default_null_strings); }
    }
    [System.ComponentModel.DisplayName("Switch-on time (in ms) (207/208)")]
    [System.ComponentModel.Category("2 - Ed2 test parameters - Ed1 legacy")]
    [System.ComponentModel.Description("2 - Ed2 test parameters - Ed1 legacy")]
    public string SwitchOnTimeEd2Legacy
    {
      get { if (m_switch_on_time_ed2_legacy == null) return default_null_strings[0]; return m_switch_on_time_ed2_legacy.ToString(); }
      // Switch-on time, handled like the other two legacy values.
      set { CheckAndSetValue(ref m_switch_on_time_ed2_legacy, value, 0, int.MaxValue, default_null_strings); }
    }
    #endregion

    #region Load default setting
    /// <summary>
    /// Returns every field to its declared initial value: PREAMBLE for each enum option and null
    /// for each numeric, text and legacy value. A field added to the class needs a line here too,
    /// or it keeps its old value through a reset.
    /// </summary>
    public void LoadDefaultSetting()
    {
      m_is_label_available_ed2_preamble                     = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_is_literature_available_ed2_preamble                = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_is_integrated_device_ed2_preamble                   = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_is_single_master_device_ed2_preamble                = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_is_insulation_ok_ed2_preamble                       = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_is_literature_shutdown_described_ed2_preamble       = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_is_overvoltage_protection_supported_ed2_preamble    = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_dc_supply_ed2_preamble                              = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_supply_discharge_time_ed2_preamble                  = null;
      m_multi_master_device_ed2_preamble                    = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_extended_receiver_startup_time_ed2_preamble         = null;
      m_bus_powered_device_ed2_preamble                     = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_bus_powered_device_unit_current_consumption_ed2_preamble = null;
      m_bus_power_supply_unit_integrated_ed2_preamble       = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_integrated_bus_power_supply_unit_enabled_ed2_preamble = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_bus_power_supply_unit_voltage_ed2_preamble          = null;
      m_bus_power_supply_unit_guaranteed_current_ed2_preamble  = null;
      m_bus_power_supply_unit_max_current_ed2_preamble      = null;
      m_bus_power_supply_deplete_time_ed2_preamble          = null;
      // The one reset that uses eFixedOKEd2Preamble, matching the initializer of this field.
      m_automatic_switch_on_and_connection_dut_ed2_preamble = SequenceWrapper.eFixedOKEd2Preamble.PREAMBLE;
      m_default_phm_when_adjustable_ed2_preamble            = null;
      m_safe_lamp_connection_ed2_preamble                   = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_lamp_startup_time_limit_ed2_preamble                = null;
      m_number_of_lamps_ed2_preamble                        = null;
      m_dut_factory_new_ed2_preamble                        = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_use_current_operaton_mode_ed2_preamble              = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_all_instructions_implemented_ed2_preamble           = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_run_for_all_logical_units_ed2_preamble              = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_run_for_selected_logical_units_ed2_preamble         = null;
      m_light_source_type_ed2_preamble                      = null;
      m_implemented_device_types_ed2_preamble               = null;
      m_output_capacitor_delay_ed2_preamble                 = null;
      m_run_for_all_instances_ed2_preamble                  = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_run_for_selected_instances_ed2_preamble             = null;
      m_nvm_save_time_ed2_preamble                          = null;
      m_has_identification_method_ed2_preamble              = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_has_no_identification_statement_in_literature_ed2_preamble = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_has_tcp_ip_interface_ed2_preamble                   = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      m_uses_dali_ports_ed2_preamble                        = SequenceWrapper.eFixedBoolEd2Preamble.PREAMBLE;
      // The legacy values are reset together with the preamble ones, so one call clears both
      // property categories.
      m_power_on_time_ed2_legacy                            = null;
      m_preheat_time_ed2_legacy                             = null;
      m_switch_on_time_ed2_legacy                           = null;
    }
    #endregion
    #region Load and store setting
    /// <summary>
    /// Reads each field in m_parameter_name order, then the legacy fields in
    /// m_parameter_name_legacy order, and returns false if any read reports failure. Because the
    /// success flag is combined with &amp;&amp;, once a read fails every later ReadVariable call is
    /// skipped. Later enum fields then get cEnum.GetEnum of -1, while later nullable and string
    /// fields keep their current values and go through the range and empty-string checks again.
    /// </summary>
    public bool LoadSetting(cConfigurationHandler2 config_handler)
    {
      // Starts true, so a null handler returns true and leaves every field untouched.
      bool parsing_is_successful = true;
      if (config_handler != null)
      {
        // Position counter into m_parameter_name. Each read uses the current index and moves it up
        // by one, which ties the 39 reads in order to the 39 keys.
        int virt_name_count = 0;
        // Enum options are read as integers into help_int and then converted with cEnum.GetEnum.
        // Keeping -1 in it before each read means a skipped read, or one that does not write the
        // value, converts -1 rather than the previous field's number.
        int help_int = -1;
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_label_available_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // The reset to -1 repeats before every enum read for the reason given at the first read.
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_literature_available_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_integrated_device_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_single_master_device_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_insulation_ok_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_literature_shutdown_described_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_is_overvoltage_protection_supported_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_dc_supply_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // Nullable numeric pattern: read straight into the field, turn negatives into null, then
        // clip. StoreSetting writes null as -1, so the round trip goes null, then -1, then null
        // again. A comparison such as null < 0 is false in C#, so a field that is already null
        // stays null.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_supply_discharge_time_ed2_preamble); if (m_supply_discharge_time_ed2_preamble < 0) m_supply_discharge_time_ed2_preamble = null; cNumbers.Clip(ref m_supply_discharge_time_ed2_preamble, 2147483.0d, 0, 0);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_multi_master_device_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // Both ends are checked here: a stored 150.0 or -1 becomes null. Clip then receives 120.0
        // and 0, the same bounds the setter uses.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_extended_receiver_startup_time_ed2_preamble); if (m_extended_receiver_startup_time_ed2_preamble < 0.0d || m_extended_receiver_startup_time_ed2_preamble > 120.0d) m_extended_receiver_startup_time_ed2_preamble = null; cNumbers.Clip(ref m_extended_receiver_startup_time_ed2_preamble, 120.0d, 0, 0);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_bus_powered_device_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // Only negatives are turned into null. Clip receives double.MaxValue and 0, so any
        // non-negative current value passes the check.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_bus_powered_device_unit_current_consumption_ed2_preamble); if (m_bus_powered_device_unit_current_consumption_ed2_preamble < 0) m_bus_powered_device_unit_current_consumption_ed2_preamble = null; cNumbers.Clip(ref m_bus_powered_device_unit_current_consumption_ed2_preamble, double.MaxValue, 0, 0);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_bus_power_supply_unit_integrated_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_integrated_bus_power_supply_unit_enabled_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // Negatives become null. This Clip call passes 1 where the other double options pass 0,
        // matching the digit count the voltage setter uses.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_bus_power_supply_unit_voltage_ed2_preamble); if (m_bus_power_supply_unit_voltage_ed2_preamble < 0) m_bus_power_supply_unit_voltage_ed2_preamble = null; cNumbers.Clip(ref m_bus_power_supply_unit_voltage_ed2_preamble, double.MaxValue, 0, 1);
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_bus_power_supply_unit_guaranteed_current_ed2_preamble); if (m_bus_power_supply_unit_guaranteed_current_ed2_preamble < 0) m_bus_power_supply_unit_guaranteed_current_ed2_preamble = null; cNumbers.Clip(ref m_bus_power_supply_unit_guaranteed_current_ed2_preamble, double.MaxValue, 0, 0);
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_bus_power_supply_unit_max_current_ed2_preamble); if (m_bus_power_supply_unit_max_current_ed2_preamble < 0) m_bus_power_supply_unit_max_current_ed2_preamble = null; cNumbers.Clip(ref m_bus_power_supply_unit_max_current_ed2_preamble, double.MaxValue, 0, 0);
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_bus_power_supply_deplete_time_ed2_preamble); if (m_bus_power_supply_deplete_time_ed2_preamble < 0) m_bus_power_supply_deplete_time_ed2_preamble = null; cNumbers.Clip(ref m_bus_power_supply_deplete_time_ed2_preamble, 2147483.0d, 0, 0);
        // Converted with cEnum.GetEnum for eFixedOKEd2Preamble, the other enum type, so the int
        // read here must be one that enum defines.
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_automatic_switch_on_and_connection_dut_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedOKEd2Preamble>(help_int);
        // Integer Clip overload with 254 and 1, the setter's bounds. A stored -1 becomes null
        // before the clip, so an unset PHM survives a load.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_default_phm_when_adjustable_ed2_preamble); if (m_default_phm_when_adjustable_ed2_preamble < 0) m_default_phm_when_adjustable_ed2_preamble = null; cNumbers.Clip(ref m_default_phm_when_adjustable_ed2_preamble, 254, 1);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_safe_lamp_connection_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_lamp_startup_time_limit_ed2_preamble); if (m_lamp_startup_time_limit_ed2_preamble < 0) m_lamp_startup_time_limit_ed2_preamble = null; cNumbers.Clip(ref m_lamp_startup_time_limit_ed2_preamble, 2147483.0d, 0, 0);
        // Lamp count uses the integer Clip with int.MaxValue and 0.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_number_of_lamps_ed2_preamble); if (m_number_of_lamps_ed2_preamble < 0) m_number_of_lamps_ed2_preamble = null; cNumbers.Clip(ref m_number_of_lamps_ed2_preamble, int.MaxValue, 0);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_dut_factory_new_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_use_current_operaton_mode_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_all_instructions_implemented_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_run_for_all_logical_units_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // String reads pass the length limit, and an empty result becomes null. This mirrors
        // StoreSetting, which writes "" for null, so unset text options survive the round trip.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_run_for_selected_logical_units_ed2_preamble, max_string_option_length); if (m_run_for_selected_logical_units_ed2_preamble == "") m_run_for_selected_logical_units_ed2_preamble = null;
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_light_source_type_ed2_preamble, max_string_option_length); if (m_light_source_type_ed2_preamble == "") m_light_source_type_ed2_preamble = null;
        // Passes 1024, matching the trimming limit of ImplementedDeviceTypesEd2Preamble.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_implemented_device_types_ed2_preamble, 1024); if (m_implemented_device_types_ed2_preamble == "") m_implemented_device_types_ed2_preamble = null;
        // Output capacitor delay follows the general double pattern with an upper bound of
        // 2147483.0.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_output_capacitor_delay_ed2_preamble); if (m_output_capacitor_delay_ed2_preamble < 0) m_output_capacitor_delay_ed2_preamble = null; cNumbers.Clip(ref m_output_capacitor_delay_ed2_preamble, 2147483.0d, 0, 0);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_run_for_all_instances_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_run_for_selected_instances_ed2_preamble, max_string_option_length); if (m_run_for_selected_instances_ed2_preamble == "") m_run_for_selected_instances_ed2_preamble = null;
        // Values outside 0 to 30.0 become null. Clip receives 30.0, 0 and 3, the setter's bounds
        // and digit count.
        parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref m_nvm_save_time_ed2_preamble); if (m_nvm_save_time_ed2_preamble < 0.0d || m_nvm_save_time_ed2_preamble > 30.0d) m_nvm_save_time_ed2_preamble = null; cNumbers.Clip(ref m_nvm_save_time_ed2_preamble, 30.0d, 0, 3);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_has_identification_method_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_has_no_identification_statement_in_literature_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_has_tcp_ip_interface_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        // Last preamble read, at index 38. After it the counter equals the 39 entries of
        // m_parameter_name.
        help_int = -1; parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name[virt_name_count++], ref help_int); m_uses_dali_ports_ed2_preamble = cEnum.GetEnum<SequenceWrapper.eFixedBoolEd2Preamble>(help_int);
        {
          // Separate counter for the legacy keys, so adding a preamble option does not shift the
          // legacy indexes.
          int virt_name_legacy_count = 0;
          // Legacy values use the integer pattern: negatives, including the -1 that StoreSetting
          // writes for null, become null, and Clip uses int.MaxValue and 0.
          parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name_legacy[virt_name_legacy_count++], ref m_power_on_time_ed2_legacy); if (m_power_on_time_ed2_legacy < 0) m_power_on_time_ed2_legacy = null; cNumbers.Clip(ref m_power_on_time_ed2_legacy, int.MaxValue, 0);
          parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name_legacy[virt_name_legacy_count++], ref m_preheat_time_ed2_legacy); if (m_preheat_time_ed2_legacy < 0) m_preheat_time_ed2_legacy = null; cNumbers.Clip(ref m_preheat_time_ed2_legacy, int.MaxValue, 0);
          parsing_is_successful = parsing_is_successful && config_handler.ReadVariable(m_parameter_name_legacy[virt_name_legacy_count++], ref m_switch_on_time_ed2_legacy); if (m_switch_on_time_ed2_legacy < 0) m_switch_on_time_ed2_legacy = null; cNumbers.Clip(ref m_switch_on_time_ed2_legacy, int.MaxValue, 0);
        }
      }
      // False when any read failed, or when an earlier failure caused later reads to be skipped.
      return parsing_is_successful;
    }
    /// <summary>
    /// Writes the fields in exactly the order LoadSetting reads them. Unlike LoadSetting it
    /// combines results with &amp;=, which in C# evaluates the right side every time, so every key
    /// is still written after one write fails, and the return value only shows that at least one
    /// failed.
    /// </summary>
    public bool StoreSetting(cConfigurationHandler2 config_handler)
    {
      bool parsing_is_successful = true;
      if (config_handler != null)
      {
        // Same positional counter as in LoadSetting. Any reordering here must be matched there and
        // in m_parameter_name.
        int virt_name_count = 0;
        // Enum options are stored as their int values, which LoadSetting turns back with
        // cEnum.GetEnum.
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_label_available_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_literature_available_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_integrated_device_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_single_master_device_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_insulation_ok_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_literature_shutdown_described_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_is_overvoltage_protection_supported_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_dc_supply_ed2_preamble);
        // Null numeric options are written as -1, which LoadSetting maps back to null. Every
        // setter range starts at 0 or above, so -1 never collides with an accepted value.
        if (m_supply_discharge_time_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_supply_discharge_time_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_multi_master_device_ed2_preamble);
        // Same -1 sentinel for null. A non-null value is passed as the nullable field itself.
        if (m_extended_receiver_startup_time_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_extended_receiver_startup_time_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_bus_powered_device_ed2_preamble);
        if (m_bus_powered_device_unit_current_consumption_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_bus_powered_device_unit_current_consumption_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_bus_power_supply_unit_integrated_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_integrated_bus_power_supply_unit_enabled_ed2_preamble);
        // Voltage uses the same -1 sentinel, well below the setter's lower bound of 12.0.
        if (m_bus_power_supply_unit_voltage_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_bus_power_supply_unit_voltage_ed2_preamble);
        if (m_bus_power_supply_unit_guaranteed_current_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_bus_power_supply_unit_guaranteed_current_ed2_preamble);
        if (m_bus_power_supply_unit_max_current_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_bus_power_supply_unit_max_current_ed2_preamble);
        if (m_bus_power_supply_deplete_time_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_bus_power_supply_deplete_time_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_automatic_switch_on_and_connection_dut_ed2_preamble);
        // The integer option uses the integer -1 sentinel, which its LoadSetting line recognises
        // through the < 0 test.
        if (m_default_phm_when_adjustable_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_default_phm_when_adjustable_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_safe_lamp_connection_ed2_preamble);
        if (m_lamp_startup_time_limit_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_lamp_startup_time_limit_ed2_preamble);
        // Lamp count uses the same integer sentinel.
        if (m_number_of_lamps_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_number_of_lamps_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_dut_factory_new_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_use_current_operaton_mode_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_all_instructions_implemented_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_run_for_all_logical_units_ed2_preamble);
        // Null text is written as "" rather than a sentinel number, and LoadSetting turns "" back
        // into null.
        if (m_run_for_selected_logical_units_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], "");
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_run_for_selected_logical_units_ed2_preamble);
        if (m_light_source_type_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], "");
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_light_source_type_ed2_preamble);
        // The device types text is written in full. Its length limit applies only on set and on
        // load.
        if (m_implemented_device_types_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], "");
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_implemented_device_types_ed2_preamble);
        if (m_output_capacitor_delay_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_output_capacitor_delay_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_run_for_all_instances_ed2_preamble);
        if (m_run_for_selected_instances_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], "");
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_run_for_selected_instances_ed2_preamble);
        // The NVM time uses the -1 sentinel, outside its 0 to 30.0 range.
        if (m_nvm_save_time_ed2_preamble == null)
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], -1);
        else
          parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], m_nvm_save_time_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_has_identification_method_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_has_no_identification_statement_in_literature_ed2_preamble);
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_has_tcp_ip_interface_ed2_preamble);
        // Last preamble write, matching the last m_parameter_name entry.
        parsing_is_successful &= config_handler.WriteVariable(m_parameter_name[virt_name_count++], (int)m_uses_dali_ports_ed2_preamble);
        {
          // Legacy writes restart at index 0 of m_parameter_name_legacy, like the legacy block in
          // LoadSetting.
          int virt_name_legacy_count = 0;
          // Legacy nulls are also stored as -1, which the legacy reads convert back to null.
          if (m_power_on_time_ed2_legacy == null)
            parsing_is_successful &= config_handler.WriteVariable(m_parameter_name_legacy[virt_name_legacy_count++], -1);
          else
            parsing_is_successful &= config_handler.WriteVariable(m_parameter_name_legacy[virt_name_legacy_count++], m_power_on_time_ed2_legacy);
          if (m_preheat_time_ed2_legacy == null)
            parsing_is_successful &= config_handler.WriteVariable(m_parameter_name_legacy[virt_name_legacy_count++], -1);
          else
            parsing_is_successful &= config_handler.WriteVariable(m_parameter_name_legacy[virt_name_legacy_count++], m_preheat_time_ed2_legacy);
          if (m_switch_on_time_ed2_legacy == null)
            parsing_is_successful &= config_handler.WriteVariable(m_parameter_name_legacy[virt_name_legacy_count++], -1);
          else
            parsing_is_successful &= config_handler.WriteVariable(m_parameter_name_legacy[virt_name_legacy_count++], m_switch_on_time_ed2_legacy);
        }
      }
      // True only if every WriteVariable call returned true.
      return parsing_is_successful;
    }
    #endregion
    #region get copy or communicate with other instance
    /// <summary>
    /// Builds a new instance with default values and then overwrites every field from this one.
    /// Every field is an enum, a nullable value type or an immutable string, so later changes to
    /// either instance do not affect the other.
    /// </summary>
    public cSequencesEd2Options GetCopy()
    {
      cSequencesEd2Options help = new cSequencesEd2Options();
      // SetFromOptions copies all fields, so nothing from the default constructor state remains in
      // the copy.
      help.SetFromOptions(this);
      return help;
    }
    /// <summary>
    /// Copies every instance field from options, 39 preamble fields and 3 legacy fields, skipping
    /// setter validation. A null options argument throws on the first field access. A field added
    /// to the class needs a line here, or copies silently keep its default.
    /// </summary>
    public void SetFromOptions(cSequencesEd2Options options)
    {
      // Private fields of another instance are reachable here because access in C# is checked per
      // class, not per object.
      m_is_label_available_ed2_preamble                     = options.m_is_label_available_ed2_preamble;
      m_is_literature_available_ed2_preamble                = options.m_is_literature_available_ed2_preamble;
      m_is_integrated_device_ed2_preamble                   = options.m_is_integrated_device_ed2_preamble;
      m_is_single_master_device_ed2_preamble                = options.m_is_single_master_device_ed2_preamble;
      m_is_insulation_ok_ed2_preamble                       = options.m_is_insulation_ok_ed2_preamble;
      m_is_literature_shutdown_described_ed2_preamble       = options.m_is_literature_shutdown_described_ed2_preamble;
      m_is_overvoltage_protection_supported_ed2_preamble    = options.m_is_overvoltage_protection_supported_ed2_preamble;
      m_dc_supply_ed2_preamble                              = options.m_dc_supply_ed2_preamble;
      m_supply_discharge_time_ed2_preamble                  = options.m_supply_discharge_time_ed2_preamble;
      m_multi_master_device_ed2_preamble                    = options.m_multi_master_device_ed2_preamble;
      m_extended_receiver_startup_time_ed2_preamble         = options.m_extended_receiver_startup_time_ed2_preamble;
      m_bus_powered_device_ed2_preamble                     = options.m_bus_powered_device_ed2_preamble;
      m_bus_powered_device_unit_current_consumption_ed2_preamble = options.m_bus_powered_device_unit_current_consumption_ed2_preamble;
      m_bus_power_supply_unit_integrated_ed2_preamble       = options.m_bus_power_supply_unit_integrated_ed2_preamble;
      m_integrated_bus_power_supply_unit_enabled_ed2_preamble = options.m_integrated_bus_power_supply_unit_enabled_ed2_preamble;
      m_bus_power_supply_unit_voltage_ed2_preamble          = options.m_bus_power_supply_unit_voltage_ed2_preamble;
      m_bus_power_supply_unit_guaranteed_current_ed2_preamble  = options.m_bus_power_supply_unit_guaranteed_current_ed2_preamble;
      m_bus_power_supply_unit_max_current_ed2_preamble      = options.m_bus_power_supply_unit_max_current_ed2_preamble;
      m_bus_power_supply_deplete_time_ed2_preamble          = options.m_bus_power_supply_deplete_time_ed2_preamble;
      m_automatic_switch_on_and_connection_dut_ed2_preamble = options.m_automatic_switch_on_and_connection_dut_ed2_preamble;
      m_default_phm_when_adjustable_ed2_preamble            = options.m_default_phm_when_adjustable_ed2_preamble;
      m_safe_lamp_connection_ed2_preamble                   = options.m_safe_lamp_connection_ed2_preamble;
      m_lamp_startup_time_limit_ed2_preamble                = options.m_lamp_startup_time_limit_ed2_preamble;
      m_number_of_lamps_ed2_preamble                        = options.m_number_of_lamps_ed2_preamble;
      m_dut_factory_new_ed2_preamble                        = options.m_dut_factory_new_ed2_preamble;
      m_use_current_operaton_mode_ed2_preamble              = options.m_use_current_operaton_mode_ed2_preamble;
      m_all_instructions_implemented_ed2_preamble           = options.m_all_instructions_implemented_ed2_preamble;
      m_run_for_all_logical_units_ed2_preamble              = options.m_run_for_all_logical_units_ed2_preamble;
      m_run_for_selected_logical_units_ed2_preamble         = options.m_run_for_selected_logical_units_ed2_preamble;
      m_light_source_type_ed2_preamble                      = options.m_light_source_type_ed2_preamble;
      m_implemented_device_types_ed2_preamble               = options.m_implemented_device_types_ed2_preamble;
      m_output_capacitor_delay_ed2_preamble                 = options.m_output_capacitor_delay_ed2_preamble;
      m_run_for_all_instances_ed2_preamble                  = options.m_run_for_all_instances_ed2_preamble;
      m_run_for_selected_instances_ed2_preamble             = options.m_run_for_selected_instances_ed2_preamble;
      m_nvm_save_time_ed2_preamble                          = options.m_nvm_save_time_ed2_preamble;
      m_has_identification_method_ed2_preamble              = options.m_has_identification_method_ed2_preamble;
      m_has_no_identification_statement_in_literature_ed2_preamble = options.m_has_no_identification_statement_in_literature_ed2_preamble;
      m_has_tcp_ip_interface_ed2_preamble                   = options.m_has_tcp_ip_interface_ed2_preamble;
      m_uses_dali_ports_ed2_preamble                        = options.m_uses_dali_ports_ed2_preamble;
      // Legacy values are copied too, so a copy keeps both property categories.
      m_power_on_time_ed2_legacy                            = options.m_power_on_time_ed2_legacy;
      m_preheat_time_ed2_legacy                             = options.m_preheat_time_ed2_legacy;
      m_switch_on_time_ed2_legacy                           = options.m_switch_on_time_ed2_legacy;
    }
    #endregion
    #region ToString()
    /// <summary>
    /// Formats one property as "[Name:value]" when its cOptionMeta flags match limit_to_relevance,
    /// and returns "" otherwise. Example: with COMMON_ED2_PREAMBLE requested and NVM time unset,
    /// the result is "[NVMSaveTimeEd2Preamble:PREAMBLE]", because the getter supplies the text for
    /// null.
    /// </summary>
    private string GetRelevantPropertyString(string property_name, cOptionMeta.eRelevanceFlag limit_to_relevance)
    {
      // The fallback for a property without the attribute is NOT_RELEVANT, which is what the
      // legacy properties get.
      cOptionMeta property_options = new cOptionMeta(cOptionMeta.eRelevanceFlag.NOT_RELEVANT);
      // Looks the property up by name on the runtime type and collects its cOptionMeta attributes.
      // A misspelled name in ToStringList reaches this point with no property found.
      Attribute[] attributes = cReflection.GetPropertyAttributes<cOptionMeta>(cReflection.FindProperty(property_name, this.GetType()));
      // Only the first attribute is used. A null or empty result keeps the NOT_RELEVANT fallback.
      if (attributes != null && attributes.Length >= 1 && attributes[0] != null)
        property_options = (cOptionMeta)attributes[0];
      // The relevance test itself lives in cOptionMeta. Here it only decides between reading the
      // value and returning "".
      if (property_options.IsRelevantToOneOfThoseFlags(limit_to_relevance))
      {
        try
        {
          // Reads through the property getter, so numeric and text options arrive as strings such
          // as "PREAMBLE" or "1.5", and enum options as enum values whose ToString gives the
          // member name.
          object value = cReflection.GetProperty(property_name, this);
          // A null value produces "" and is left out of the output just like an irrelevant
          // property.
          if (value == null)
            return "";
          else
            return "[" + property_name + ":" + value.ToString() + "]";
        }
        catch
        {
          // Any failure while reading the property also produces "", so one bad entry never stops
          // the rest of the list from being built.
          return "";
        }
      }
      else
        return "";
    }
    /// <summary>
    /// Builds one "[Name:value]" entry for each name listed below, in this order, which is not the
    /// field order; for example, SupplyDischargeTime comes after the bus-powered current. Every
    /// property that is filtered out or unreadable leaves an empty entry, which the clean-up calls
    /// remove.
    /// </summary>
    public List<string> ToStringList(cOptionMeta.eRelevanceFlag limit_to_relevance)
    {
      List<string> help_list = new List<string>();

      // Property names are passed as strings, so renaming a property requires the same change
      // here, or its entry quietly becomes "".
      help_list.Add(GetRelevantPropertyString("IsLabelAvailableEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("IsLiteratureAvailableEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("IsIntegratedDeviceEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("IsSingleMasterDeviceEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("IsInsulationOKEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("IsLiteratureShutdownDescribedEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("DCSupplyEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("MultiMasterDeviceEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("ExtendedReceiverStartupTimeEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPoweredDeviceEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPoweredDeviceUnitCurrentConsumptionEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("SupplyDischargeTimeEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPowerSupplyUnitIntegratedEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("IntegratedBusPowerSupplyUnitEnabledEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPowerSupplyUnitVoltageEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPowerSupplyUnitGuaranteedCurrentEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPowerSupplyUnitMaxCurrentEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("BusPowerSupplyDepleteTimeEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("AutomaticSwitchOnAndConnectionDUTEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("DefaultPHMWhenAdjustableEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("SafeLampConnectionEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("LampStartupTimeLimitEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("NumberOfLampsEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("DUTFactoryNewEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("UseCurrentOperationModeEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("AllInstructionImplementedEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("RunForAllLogicalUnitsEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("RunForSelectedLogicalUnitsEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("LightSourceTypeEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("ImplementedDeviceTypesEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("OutputCapacitorDelayEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("RunForAllInstancesEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("RunForSelectedInstancesEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("NVMSaveTimeEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("HasIdentificationMethodEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("HasNoIdentificationStatementInLiteratureEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("HasTCPIPInterfaceEd2Preamble", limit_to_relevance));
      help_list.Add(GetRelevantPropertyString("UsesDALIPortsEd2Preamble", limit_to_relevance));

      // Calls CleanUpList with null and then with "". "" is the value GetRelevantPropertyString
      // returns for each property it skips.
      cList<string>.CleanUpList(ref help_list, null);
      cList<string>.CleanUpList(ref help_list, "");

      return help_list;
    }
    /// <summary>
    /// Joins the entries from ToStringList with no separator. The brackets around each entry keep
    /// them readable, e.g. "[IsLabelAvailableEd2Preamble:PREAMBLE][NVMSaveTimeEd2Preamble:0.5]".
    /// </summary>
    public string ToString(cOptionMeta.eRelevanceFlag limit_to_relevance)
    {
      List<string> help_list = ToStringList(limit_to_relevance);
      string help = "";
      for (int i = 0; i < help_list.Count; i++)
      {
        // Null entries are skipped here as well, so the join does not depend on what CleanUpList
        // removes.
        if (help_list[i] != null)
          help += help_list[i];
      }
      return help;
    }
    public override string ToString()
    {
      // The default text combines COMMON_GROUP_NAME and COMMON_ED2_PREAMBLE with a bitwise OR.
      // Each property marked COMMON_ED2_PREAMBLE therefore qualifies, provided
      // IsRelevantToOneOfThoseFlags accepts a match on any one flag.
      return ToString(cOptionMeta.eRelevanceFlag.COMMON_GROUP_NAME | cOptionMeta.eRelevanceFlag.COMMON_ED2_PREAMBLE);
    }
    #endregion
  }
}
