/*
 * Holds the settings that describe the device under test and the test bench setup, and moves them
 * between three places: a property grid, a configuration file, and text for logs and reports. The
 * public properties are what the grid shows, and their attributes set the name, group, editor or
 * converter of each row. LoadSetting and StoreSetting skip the properties and read or write the
 * private fields directly, using the keys in m_parameter_name. GetCopy and SetFromOptions copy the
 * fields field by field. ToString builds a text from selected properties, found by name through
 * reflection and filtered by their cOptionMeta relevance flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SupportLibrary.Numbers;
using SupportLibrary.Reflection;
using static GeneralInterfaces.aTestsequenceOptions;
using SupportLibrary.List;
using ProbitBench.SequenceWrapper;
using SupportLibrary.Enum;
using System.Drawing.Design;
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
    /// <summary>
    /// A new instance has only the field initializers applied, so the enum fields hold their zero
    /// value and the cycle time is null. Call LoadDefaultSetting or LoadSetting before relying on
    /// the values.
    /// </summary>
    internal class cSequencesOptions
    {
        //name and location of parameters in "DUT / test setup" group / xml element 
        [Browsable(false)]
        public string OptionsGroupName
        {
            get
            {
                // Returns the constant m_options_group_name, so code that has an instance and code
                // that only has the type read the same group name.
                return m_options_group_name;
            }
        }

        public const string m_options_group_name = "DUT / test setup";

        //maximale Länge der Beschreibung / string im xml File:
        public const int max_string_option_length = 256;

        /// <summary>
        /// The exact texts that the cycle time setter accepts as "no value", compared
        /// case-sensitively, which is why three spellings are listed. The getter returns the first
        /// entry when the value is null, so a value shown in the grid as "DEFAULT" maps back to
        /// null when it is set again.
        /// </summary>
        private string[] default_null_strings = new string[] { "DEFAULT", "default", "Default", "" };

        //0 - DUT information
        private string m_dut_name = "";
        private string m_dut_manufacturer = "";
        private string m_dut_version = "";
        private string m_dut_comment = "";

        //1 - General test parameters
        public ProbitConstants.DALI.Constants2.eDALIInterfaceType m_used_dali_interface_type;

        /// <summary>
        /// These flags are not initialized here and start at the enum's zero value;
        /// LoadDefaultSetting sets them to eFixedBool.NO.
        /// </summary>
        eFixedBool m_break_on_test_start;
        eFixedBool m_break_on_error;
        eFixedBool m_developer_mode;

        //2 - Automation test parameters
        private cSwitchMapper m_mains_connect_relay = new cSwitchMapper(true);
        /// <summary>
        /// Null means no cycle time is set. StoreSetting writes null as -1, and LoadSetting turns
        /// any negative value it reads back into null.
        /// </summary>
        public double? m_ac_power_supply_cycle_time;
        private cSwitchMapper m_all_outputs_connect_relay = new cSwitchMapper(false);
        private cSwitchMapper m_some_outputs_connect_relay = new cSwitchMapper(false);
        private cSwitchMapper m_all_outputs_short_circuit_relay = new cSwitchMapper(false);
        private cSwitchMapper m_some_outputs_short_circuit_relay = new cSwitchMapper(false);
        private cSwitchMapper m_battery_connect_relay = new cSwitchMapper(false);
        private cSwitchMapper m_dali_bus_short_circuit_relay = new cSwitchMapper(false);
        private cSwitchMapper m_dali_bus_load_relay = new cSwitchMapper(false);
        /// <summary>
        /// Holds three things together: whether light measurement is automatic, the stabilization
        /// time in seconds and the on/off threshold in lux. StoreSetting and LoadSetting split them
        /// into three keys.
        /// </summary>
        private cLightMeterMapper m_light_meter = new cLightMeterMapper();
        public eColourMeasure m_colour_measurement_select;
        public eScopeMeasure m_scope_measurement_select;
        private cSwitchMapper m_transmitter_current_overshoot_circuit_relay = new cSwitchMapper(false);

        //property for automatic option handling
        public static void CheckAndSetValue(ref int? current_value, string new_value_text, int min, int max, string[] set_null_strings)
        {
            // A null list is replaced by one that holds only the empty string, so by default only
            // "" clears the value.
            if (set_null_strings == null)
                set_null_strings = new string[] { "" };
            bool set_null = false;
            // The loop stops at the first entry that matches new_value_text exactly. A match sets
            // the target to null and skips parsing entirely.
            for (int i = 0; i < set_null_strings.Length && !set_null; i++)
                set_null = set_null_strings[i] == new_value_text;
            if (set_null)
            {
                current_value = null;
                return;
            }
            try
            {
                // Text that is not a number makes Convert throw. The catch below swallows this, so
                // the old value stays in place. For example, "abc" leaves current_value unchanged.
                // A null text does not match "" and is converted to 0.
                int enum_item = Convert.ToInt32(new_value_text);
                // cNumbers.Clip is given max before min, which is the reverse of this method's own
                // parameter order.
                cNumbers.Clip(ref enum_item, max, min);
                current_value = enum_item;
            }
            catch
            {
                //all ok
            }
        }

        /// <summary>
        /// Same flow as the int overload: a null-string match clears the value, and text that does
        /// not parse leaves it unchanged. The extra digits argument is passed on to cNumbers.Clip
        /// along with the bounds.
        /// </summary>
        public static void CheckAndSetValue(ref double? current_value, string new_value_text, double min, double max, int digits, string[] set_null_strings)
        {
            if (set_null_strings == null)
                set_null_strings = new string[] { "" };
            bool set_null = false;
            for (int i = 0; i < set_null_strings.Length && !set_null; i++)
                set_null = set_null_strings[i] == new_value_text;
            if (set_null)
            {
                current_value = null;
                return;
            }
            try
            {
                double result = Convert.ToDouble(new_value_text);
                cNumbers.Clip(ref result, max, min, digits);
                current_value = result;
            }
            catch
            {
                //all ok
            }
        }

        //wrapper properties formatted for xml, default, description available / readable
        //These define the basic options, custom specific

        //0 - DUT information
        [DisplayName("DUT name")]
        [Category("1 - DUT information")]
        [Description("1 - DUT information")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public string DUTName
        {
            get
            {
                return m_dut_name;
            }
            set
            {
                // Longer text is cut rather than rejected. A 300-character name is stored as its
                // first 256 characters, the same limit LoadSetting passes to ReadVariable. A null
                // value would throw here on .Length.
                if (value.Length > max_string_option_length)
                {
                    value = value.Substring(0, max_string_option_length);
                }
                m_dut_name = value;
            }
        }

        [DisplayName("DUT manufacturer")]
        [Category("1 - DUT information")]
        [Description("1 - DUT information")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public string DUTManufacturer
        {
            get
            {
                return m_dut_manufacturer;
            }
            set
            {
                if (value.Length > max_string_option_length)
                {
                    value = value.Substring(0, max_string_option_length);
                }
                m_dut_manufacturer = value;
            }
        }

        [DisplayName("DUT version")]
        [Category("1 - DUT information")]
        [Description("1 - DUT information")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public string DUTVersion
        {
            get
            {
                return m_dut_version;
            }
            set
            {
                if (value.Length > max_string_option_length)
                {
                    value = value.Substring(0, max_string_option_length);
                }
                m_dut_version = value;
            }
        }

        [DisplayName("DUT comment")]
        [Category("1 - DUT information")]
        [Description("1 - DUT information")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public string DUTComment
        {
            get
            {
                return m_dut_comment;
            }
            set
            {
                if (value.Length > max_string_option_length)
                {
                    value = value.Substring(0, max_string_option_length);
                }
                m_dut_comment = value;
            }
        }







        //1 - General test parameters
        [TypeConverter(typeof(ProbitConstants.DALI.Constants2.cDALIInterfaceTypeConverter))]
        [DisplayName("DALI interface type")]
        [Category("2 - General test parameters")]
        [Description("2 - General test parameters")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public string UsedDALIInterfaceType
        {
            get
            {
                // The grid sees a string. The converter maps the stored enum to its display text
                // here, and maps the text back to the enum in the setter.
                return ProbitConstants.DALI.Constants2.cDALIInterfaceTypeConverter.GetItem(m_used_dali_interface_type);
            }
            set
            {
                // GetItem returns a nullable. When the text is not recognized, result is null.
                var result = ProbitConstants.DALI.Constants2.cDALIInterfaceTypeConverter.GetItem(value);
                if (result != null)
                {
                    m_used_dali_interface_type = result.Value;
                }
                else
                {
                    // Text that is not recognized resets the field to the enum's zero value. The
                    // colour and scope setters below do not do this; they keep their previous
                    // value instead.
                    m_used_dali_interface_type = default(ProbitConstants.DALI.Constants2.eDALIInterfaceType);
                }
            }
        }


        [DisplayName("Pause at test start?")]
        [Category("2 - General test parameters")]
        [Description("2 - General test parameters")]
        public eFixedBool BreakOnTestStart
        {
            get
            {
                return m_break_on_test_start;
            }
            set
            {
                m_break_on_test_start = value;
            }
        }




        [DisplayName("Break on error?")]
        [Category("2 - General test parameters")]
        [Description("2 - General test parameters")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public eFixedBool BreakOnError
        {
            get
            {
                return m_break_on_error;
            }
            set
            {
                m_break_on_error = value;
            }
        }





        [DisplayName("Developer mode?")]
        [Category("2 - General test parameters")]
        [Description("2 - General test parameters")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public eFixedBool DeveloperMode
        {
            get
            {
                return m_developer_mode;
            }
            set
            {

                m_developer_mode = value;
            }
        }







        //2 - Automation test parameters
        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("DUT power supply")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public cSwitchMapper MainsConnectRelay
        {
            get
            {
                // Returns the live mapper object, so an editor that changes it in place changes
                // this instance's setting.
                return m_mains_connect_relay;
            }
            set
            {
                // Replaces the reference itself. SetFromOptions, by contrast, copies into the
                // existing mapper objects and does not swap them.
                m_mains_connect_relay = value;
            }
        }




        [DisplayName("DUTs AC power supply cycle time (in ms)")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        [cOptionMeta(cOptionMeta.eRelevanceFlag.IN_LOGS_AND_REPORT)]
        public string ACPowerSupplyCycleTime
        {
            get
            {
                // A null value is shown as "DEFAULT", the first entry of default_null_strings.
                if (m_ac_power_supply_cycle_time == null)
                    return default_null_strings[0];
                // A set value is shown with double.ToString in the current culture, so the setter
                // can parse it back on the same system.
                return m_ac_power_supply_cycle_time.ToString();
            }
            set
            {
                // Text is parsed and passed to Clip with bounds 0.1 and 1000 and 2 digits.
                // "DEFAULT", "default", "Default" or "" clear the value to null. Text that does
                // not parse leaves the current value as it is.
                CheckAndSetValue(ref m_ac_power_supply_cycle_time, value, 0.1, 1000, 2, default_null_strings);
            }
        }






        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("All outputs / lamps connect")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper AllOutputsConnectRelay
        {
            get
            {
                return m_all_outputs_connect_relay;
            }
            set
            {

                m_all_outputs_connect_relay = value;
            }
        }




        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("Partial outputs / lamps connect")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper SomeOutputsConnectRelay
        {
            get
            {
                return m_some_outputs_connect_relay;
            }
            set
            {
                m_some_outputs_connect_relay = value;
            }
        }




        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("All outputs / lamps short circuit")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper AllOutputsShortCircuitRelay
        {
            get
            {
                return m_all_outputs_short_circuit_relay;
            }
            set
            {

                m_all_outputs_short_circuit_relay = value;
            }
        }




        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("Partial outputs / lamps short circuit")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper SomeOutputsShortCircuitRelay
        {
            get
            {
                return m_some_outputs_short_circuit_relay;
            }
            set
            {
                m_some_outputs_short_circuit_relay = value;
            }
        }




        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("Battery connect")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper BatteryConnectRelay
        {
            get
            {
                return m_battery_connect_relay;
            }
            set
            {
                m_battery_connect_relay = value;
            }
        }






        /// <summary>
        /// Browsable(false) hides this row from the property grid. The field is still reset by
        /// LoadDefaultSetting, copied by SetFromOptions and named in ToStringList.
        /// </summary>
        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("DALI bus short circuit")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        [Browsable(false)]
        public cSwitchMapper DALIBusShortCircuitRelay
        {
            get
            {
                return m_dali_bus_short_circuit_relay;
            }
            set
            {
                m_dali_bus_short_circuit_relay = value;
            }
        }




        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("DALI bus load / resistor")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper DALIBusLoadRelay
        {
            get
            {
                return m_dali_bus_load_relay;
            }
            set
            {
                m_dali_bus_load_relay = value;
            }
        }




        /// <summary>
        /// Uses its own editor, because this one property carries the automatic flag, the
        /// stabilization time and the threshold together.
        /// </summary>
        [Editor(typeof(cLightMeterMapperEditor), typeof(UITypeEditor)), DisplayName("Light meter")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cLightMeterMapper LightMeter
        {
            get
            {
                return m_light_meter;
            }
            set
            {
                m_light_meter = value;
            }
        }





        [TypeConverter(typeof(cColourMeasureConverter))]
        [DisplayName("Colour measurement")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public string ColourMeasurementSelect
        {
            get
            {
                return cColourMeasureConverter.GetItem(m_colour_measurement_select);
            }
            set
            {
                var result = cColourMeasureConverter.GetItem(value);
                // Unlike UsedDALIInterfaceType, text that is not recognized leaves the current
                // selection unchanged.
                if (result != null)
                {
                    m_colour_measurement_select = result.Value;
                }
            }
        }




        [TypeConverter(typeof(cScopeMeasureConverter))]
        [DisplayName("Scope measurement")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public string ScopeMeasurementSelect
        {
            get
            {
                return cScopeMeasureConverter.GetItem(m_scope_measurement_select);
            }
            set
            {
                var result = cScopeMeasureConverter.GetItem(value);
                // Same rule as the colour selection: text the converter does not know is ignored.
                if (result != null)
                {
                    m_scope_measurement_select = result.Value;
                }
            }
        }





        [Editor(typeof(cSwitchMapperEditor), typeof(UITypeEditor)), DisplayName("Connect transmitter current overshoot circuit")]
        [Category("3 - Automation test parameters")]
        [Description("3 - Automation test parameters")]
        public cSwitchMapper TransmitterCurrentOvershootCircuitRelay
        {
            get
            {
                return m_transmitter_current_overshoot_circuit_relay;
            }
            set
            {
                m_transmitter_current_overshoot_circuit_relay = value;
            }
        }

        /// <summary>
        /// Puts every field into its default state. Relay mappers are reset in place through
        /// SetToDefault, so any references handed out earlier stay valid.
        /// </summary>
        public void LoadDefaultSetting()
        {
            m_dut_name = "";
            m_dut_manufacturer = "";
            m_dut_version = "";
            m_dut_comment = "";
            m_used_dali_interface_type = default(ProbitConstants.DALI.Constants2.eDALIInterfaceType);
            m_break_on_test_start = eFixedBool.NO;
            m_break_on_error = eFixedBool.NO;
            m_developer_mode = eFixedBool.NO;

            m_mains_connect_relay.SetToDefault();
            // This is assigned after SetToDefault so that, whatever SetToDefault sets, the mains
            // mapper always ends on SWITCH_1.
            m_mains_connect_relay.m_value = cOption.eSwitchMappingValue.SWITCH_1;
            m_ac_power_supply_cycle_time = null;
            m_all_outputs_connect_relay.SetToDefault();
            m_some_outputs_connect_relay.SetToDefault();
            m_all_outputs_short_circuit_relay.SetToDefault();
            m_some_outputs_short_circuit_relay.SetToDefault();
            m_battery_connect_relay.SetToDefault();
            m_dali_bus_short_circuit_relay.SetToDefault();
            m_dali_bus_load_relay.SetToDefault();
            // The arguments follow the order LoadSetting uses: automatic false, stabilization time
            // 5 and threshold 10.
            m_light_meter.SetFromValue(false, 5, 10);
            m_colour_measurement_select = eColourMeasure.MANUAL;
            m_scope_measurement_select = eScopeMeasure.MANUAL;
            m_transmitter_current_overshoot_circuit_relay.SetToDefault();
        }



        /// <summary>
        /// The configuration keys, grouped by section. LoadSetting and StoreSetting address them by
        /// position, so the position of each key must match the field read or written at that
        /// index. A key that is renamed will not be found under its old name in files written
        /// earlier.
        /// </summary>
        static public string[][] m_parameter_name =
        {
          new string[]{"dut_name","dut_manufacturer","dut_version","dut_comment"},//0
          new string[]{"used_dali_interface_type","break_on_test_start","break_on_error","developer_mode"},//1
          new string[]{
              "auto_mains_connect_use_mapper",//mapped
              "ac_power_supply_cycle_time",

              "auto_all_outputs_connect_use_mapper",//mapped
              "auto_some_outputs_connect_use_mapper",//mapped
              "auto_all_outputs_short_circuit_use_mapper",//mapped
              "auto_some_outputs_short_circuit_use_mapper",//mapped
              "auto_battery_connect_use_mapper",//mapped
              "auto_dali_bus_short_circuit_use_mapper",//mapped
              "auto_dali_bus_load_use_mapper",//mapped
              "auto_light_measurement_use",//mapped
              "auto_light_measurement_stabilization_time",//mapped
              "auto_light_measurement_on_off_threshold_level",//mapped
              "auto_colour_measurement_select",
              "auto_scope_measurement_select",
              "auto_transmitter_current_overshoot_circuit_use_mapper"
          }//2
         };

        /// <summary>
        /// Does nothing beyond the field initializers; see the class comment for the state this
        /// leaves.
        /// </summary>
        public cSequencesOptions()
        {

        }

        /// <summary>
        /// Loads the settings from a xml file.
        /// </summary>
        /// <param name="config_handler">Pointer to the XML file.</param>
        /// <returns>True if all options loaded correctly.</returns>
        public bool LoadSetting(cConfigurationHandler2 config_handler)
        {
            // Each read is combined with &=, and the non-short-circuit & means every later read
            // still runs after a failure. The method returns false if any read reported false.
            bool result = true;
            // With a null handler nothing is read, the fields are left as they are, and the method
            // returns true.
            if (config_handler != null)
            {
                //0 - DUT information
                result &= config_handler.ReadVariable(m_parameter_name[0][0], ref m_dut_name, max_string_option_length);
                result &= config_handler.ReadVariable(m_parameter_name[0][1], ref m_dut_manufacturer, max_string_option_length);
                result &= config_handler.ReadVariable(m_parameter_name[0][2], ref m_dut_version, max_string_option_length);
                result &= config_handler.ReadVariable(m_parameter_name[0][3], ref m_dut_comment, max_string_option_length);
                //1 - General test parameters
                //enum type
                int read_value = -1;
                // read_value is reset to -1 before each enum read and handed to cEnum.GetEnum
                // along with a fallback value.
                result &= config_handler.ReadVariable(m_parameter_name[1][0], ref read_value);
                m_used_dali_interface_type = cEnum.GetEnum(read_value, default(ProbitConstants.DALI.Constants2.eDALIInterfaceType));
                read_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[1][1], ref read_value);
                m_break_on_test_start = cEnum.GetEnum(read_value, eFixedBool.NO);
                read_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[1][2], ref read_value);
                m_break_on_error = cEnum.GetEnum(read_value, eFixedBool.NO);
                read_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[1][3], ref read_value);
                m_developer_mode = cEnum.GetEnum(read_value, eFixedBool.NO);


                //special treatment, tester variables indexed by test variable index
                long read_relay_value = 1;
                // This temporary starts at 1, while the later mapper reads reset it to -1. If the
                // read leaves it untouched, the mains mapper is set from 1.
                result &= config_handler.ReadVariable(m_parameter_name[2][0], ref read_relay_value);
                m_mains_connect_relay.SetFromValue(read_relay_value);
                result &= config_handler.ReadVariable(m_parameter_name[2][1], ref m_ac_power_supply_cycle_time);
                // A negative stored value, such as the -1 StoreSetting writes for null, becomes
                // null. A comparison with a null nullable is false, so a null value passes through
                // unchanged.
                if (m_ac_power_supply_cycle_time < 0)
                    m_ac_power_supply_cycle_time = null;
                // Clip is given upper bound 1000, lower bound 0.1 and 2 digits, the same limits
                // the ACPowerSupplyCycleTime setter uses.
                cNumbers.Clip(ref m_ac_power_supply_cycle_time, 1000, 0.1, 2);
                read_relay_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][2], ref read_relay_value);
                m_all_outputs_connect_relay.SetFromValue(read_relay_value);
                read_relay_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][3], ref read_relay_value);
                m_some_outputs_connect_relay.SetFromValue(read_relay_value);
                read_relay_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][4], ref read_relay_value);
                m_all_outputs_short_circuit_relay.SetFromValue(read_relay_value);
                read_relay_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][5], ref read_relay_value);
                m_some_outputs_short_circuit_relay.SetFromValue(read_relay_value);
                read_relay_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][6], ref read_relay_value);
                m_battery_connect_relay.SetFromValue(read_relay_value);
                read_relay_value = -1;
                // Key index 8 follows index 6. Index 7, the DALI bus short circuit key, is neither
                // read here nor written by StoreSetting, so that mapper keeps its value across a
                // load.
                result &= config_handler.ReadVariable(m_parameter_name[2][8], ref read_relay_value);
                m_dali_bus_load_relay.SetFromValue(read_relay_value);
                read_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][9], ref read_value);
                // The stored number is turned into eLightMeasure, with MANUAL as the fallback.
                eLightMeasure read_light_type = cEnum.GetEnum(read_value, eLightMeasure.MANUAL);
                double read_stabilization_time = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][10], ref read_stabilization_time);
                // Clip is given max 2147483, min 1 and 0 digits. The threshold below gets max
                // 2147483647 and the same min and digits.
                cNumbers.Clip(ref read_stabilization_time, 2147483d, (double)1, 0);
                double read_on_off_threshold = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][11], ref read_on_off_threshold);
                cNumbers.Clip(ref read_on_off_threshold, 2147483647d, (double)1, 0);
                // Any light type other than the zero value counts as automatic. StoreSetting
                // writes EXTERNAL_LIGHT_METER for automatic and MANUAL otherwise, so this
                // comparison must stay in line with that mapping.
                m_light_meter.SetFromValue((uint)read_light_type != 0, read_stabilization_time, read_on_off_threshold);
                read_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][12], ref read_value);
                m_colour_measurement_select = cEnum.GetEnum(read_value, eColourMeasure.MANUAL);
                read_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][13], ref read_value);
                m_scope_measurement_select = cEnum.GetEnum(read_value, eScopeMeasure.MANUAL);
                read_relay_value = -1;
                result &= config_handler.ReadVariable(m_parameter_name[2][14], ref read_relay_value);
                m_transmitter_current_overshoot_circuit_relay.SetFromValue(read_relay_value);
            }
            return result;
        }


        /// <summary>
        /// Stores the settings into a xml file.
        /// </summary>
        /// <param name="config_handler">Pointer to the XML file.</param>
        /// <returns>True if all options stored correctly.</returns>
        public bool StoreSetting(cConfigurationHandler2 config_handler)
        {
            // Same pattern as LoadSetting: every write is attempted, any failure turns the result
            // false, and a null handler writes nothing and returns true.
            bool result = true;
            if (config_handler != null)
            {
                //0 - DUT information
                result &= config_handler.WriteVariable(m_parameter_name[0][0], m_dut_name);
                result &= config_handler.WriteVariable(m_parameter_name[0][1], m_dut_manufacturer);
                result &= config_handler.WriteVariable(m_parameter_name[0][2], m_dut_version);
                result &= config_handler.WriteVariable(m_parameter_name[0][3], m_dut_comment);
                //1 - General test parameters
                result &= config_handler.WriteVariable(m_parameter_name[1][0], (int)m_used_dali_interface_type);
                result &= config_handler.WriteVariable(m_parameter_name[1][1], (int)m_break_on_test_start);
                result &= config_handler.WriteVariable(m_parameter_name[1][2], (int)m_break_on_error);
                result &= config_handler.WriteVariable(m_parameter_name[1][3], (int)m_developer_mode);

                //special treatment, tester variables indexed by test variable index
                result &= config_handler.WriteVariable(m_parameter_name[2][0], m_mains_connect_relay.GetValue());
                if (m_ac_power_supply_cycle_time == null)//the convention is -1 = null -> not implemented -> using default at runtime
                    result &= config_handler.WriteVariable(m_parameter_name[2][1], -1);
                else
                    result &= config_handler.WriteVariable(m_parameter_name[2][1], m_ac_power_supply_cycle_time);
                result &= config_handler.WriteVariable(m_parameter_name[2][2], m_all_outputs_connect_relay.GetValue());
                result &= config_handler.WriteVariable(m_parameter_name[2][3], m_some_outputs_connect_relay.GetValue());
                result &= config_handler.WriteVariable(m_parameter_name[2][4], m_all_outputs_short_circuit_relay.GetValue());
                result &= config_handler.WriteVariable(m_parameter_name[2][5], m_some_outputs_short_circuit_relay.GetValue());
                result &= config_handler.WriteVariable(m_parameter_name[2][6], m_battery_connect_relay.GetValue());
                // Index 8 follows 6 here as well, matching LoadSetting.
                result &= config_handler.WriteVariable(m_parameter_name[2][8], m_dali_bus_load_relay.GetValue());
                eLightMeasure measure_select = eLightMeasure.MANUAL;//manual
                // The light meter's boolean is stored as an enum number, so the file uses the same
                // key and type for light measurement as it does for the other measurement
                // selections.
                if (m_light_meter.m_automatic)//>0 = auto
                    measure_select = eLightMeasure.EXTERNAL_LIGHT_METER;

                double stabilization_time = m_light_meter.m_stabilization_time_in_s;
                double on_off_threshold = m_light_meter.m_on_off_threshold_in_lx;
                result &= config_handler.WriteVariable(m_parameter_name[2][9], (int)measure_select);
                result &= config_handler.WriteVariable(m_parameter_name[2][10], stabilization_time);
                result &= config_handler.WriteVariable(m_parameter_name[2][11], on_off_threshold);
                result &= config_handler.WriteVariable(m_parameter_name[2][12], (int)m_colour_measurement_select);
                result &= config_handler.WriteVariable(m_parameter_name[2][13], (int)m_scope_measurement_select);
                result &= config_handler.WriteVariable(m_parameter_name[2][14], m_transmitter_current_overshoot_circuit_relay.GetValue());
            }
            return result;
        }

        /// <summary>
        /// Builds a separate instance whose mapper and light meter objects are its own. Values are
        /// copied into them through SetFromOptions, so changing the copy's mappers does not touch
        /// the source's objects.
        /// </summary>
        public cSequencesOptions GetCopy()
        {
            cSequencesOptions result = new cSequencesOptions();
            result.SetFromOptions(this);
            return result;
        }

        /// <summary>
        /// Plain values are assigned, while mapper objects are filled through SetFromCopy. A null
        /// options argument throws on the first access.
        /// </summary>
        public void SetFromOptions(cSequencesOptions options)
        {
            //0 - DUT information
            m_dut_name = options.m_dut_name;
            m_dut_manufacturer = options.m_dut_manufacturer;
            m_dut_version = options.m_dut_version;
            m_dut_comment = options.m_dut_comment;
            //1 - General test parameters
            m_used_dali_interface_type = options.m_used_dali_interface_type;
            m_break_on_test_start = options.m_break_on_test_start;
            m_break_on_error = options.m_break_on_error;
            m_developer_mode = options.m_developer_mode;
            // SetFromCopy writes into this instance's existing mapper, and the reference is kept,
            // not replaced with the source's.
            m_mains_connect_relay.SetFromCopy(options.m_mains_connect_relay);
            m_ac_power_supply_cycle_time = options.m_ac_power_supply_cycle_time;
            m_all_outputs_connect_relay.SetFromCopy(options.m_all_outputs_connect_relay);
            m_some_outputs_connect_relay.SetFromCopy(options.m_some_outputs_connect_relay);
            m_all_outputs_short_circuit_relay.SetFromCopy(options.m_all_outputs_short_circuit_relay);
            m_some_outputs_short_circuit_relay.SetFromCopy(options.m_some_outputs_short_circuit_relay);
            m_battery_connect_relay.SetFromCopy(options.m_battery_connect_relay);
            m_dali_bus_short_circuit_relay.SetFromCopy(options.m_dali_bus_short_circuit_relay);
            m_dali_bus_load_relay.SetFromCopy(options.m_dali_bus_load_relay);
            m_light_meter.SetFromCopy(options.m_light_meter);
            m_colour_measurement_select = options.m_colour_measurement_select;
            m_scope_measurement_select = options.m_scope_measurement_select;
            m_transmitter_current_overshoot_circuit_relay.SetFromCopy(options.m_transmitter_current_overshoot_circuit_relay);
        }


        /// <summary>
        /// Returns the selected option as string.
        /// </summary>
        /// <param name="property_name">Name of the option property.</param>
        /// <param name="limit_to_relevance">Relevance of requested option.</param>
        /// <returns>Option as string.</returns>
        private string GetRelevantPropertyString(string property_name, cOptionMeta.eRelevanceFlag limit_to_relevance)
        {

            // A property without a cOptionMeta attribute is treated as having the NONE flag.
            cOptionMeta pass_on_option_meta = new cOptionMeta(cOptionMeta.eRelevanceFlag.NONE);
            // The property is found by its name as a string, so renaming a property without
            // updating the names passed in ToStringList breaks the lookup for that entry.
            var attributes = cReflection.GetPropertyAttributes<cOptionMeta>(cReflection.FindProperty(property_name, this.GetType()));
            if (attributes != null && attributes.Length > 0 && attributes[0] != null)
            {
                pass_on_option_meta = attributes[0];
            }
            // Only properties whose flag matches one of the requested flags produce text; every
            // other property yields "".
            if (pass_on_option_meta.IsRelevantToOneOfThoseFlags(limit_to_relevance))
            {
                try
                {
                    object property = cReflection.GetProperty(property_name, this);
                    // A property whose value is null yields "" instead of "[Name:]".
                    if (property == null)
                        return "";
                    // For example, DUTName holding "Lamp" gives "[DUTName:Lamp]". The value text
                    // is whatever the property's ToString returns; for string properties like the
                    // cycle time, that is the grid text, such as "DEFAULT".
                    return "[" + property_name + ":" + property.ToString() + "]";
                }
                catch
                {
                    // Any exception while reading the property yields "" instead of failing the
                    // whole list.
                    return "";
                }
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Returns options relevant for report / csv data collection as string list
        /// </summary>
        /// <returns></returns>
        public List<string> ToStringList(cOptionMeta.eRelevanceFlag limit_to_relevance)
        {
            List<string> return_list = new List<string>();
            // The entries are requested in this fixed order, which becomes the order of the
            // output. Each name must match a property name exactly for the reflection lookup.
            return_list.Add(GetRelevantPropertyString("DUTName", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("DUTManufacturer", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("DUTVersion", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("DUTComment", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("UsedDALIInterfaceType", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("BreakOnTestStart", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("BreakOnError", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("DeveloperMode", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("ForceDefaultTransmissionParameters", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("MainsConnectRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("ACPowerSupplyCycleTime", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("AllOutputsConnectRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("SomeOutputsConnectRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("AllOutputsShortCircuitRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("SomeOutputsShortCircuitRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("BatteryConnectRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("DALIBusShortCircuitRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("DALIBusLoadRelay", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("LightMeter", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("ColourMeasurementSelect", limit_to_relevance));
            return_list.Add(GetRelevantPropertyString("ScopeMeasurementSelect", limit_to_relevance));
            // Runs cList.CleanUpList once with null and once with "", the values
            // GetRelevantPropertyString returns for skipped or empty entries.
            cList<string>.CleanUpList(ref return_list, null);
            cList<string>.CleanUpList(ref return_list, "");
            return return_list;
        }
        /// <summary>
        /// Joins the entries with no separator. For example, two relevant entries give
        /// "[DUTName:Lamp][DUTVersion:2]", and no relevant entries give "".
        /// </summary>
        public string ToString(cOptionMeta.eRelevanceFlag limit_to_relevance)
        {
            List<string> list = ToStringList(limit_to_relevance);
            string result = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    result += list[i];
                }

            }
            return result;
        }

        /// <summary>
        /// Requests every entry whose metadata matches cOptionMeta.eRelevanceFlag.ALL.
        /// </summary>
        public override string ToString()
        {
            return ToString(cOptionMeta.eRelevanceFlag.ALL);
        }
    }
}
