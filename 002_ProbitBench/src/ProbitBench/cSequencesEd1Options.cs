/*
 * Keeps a bus-powered flag and five nullable millisecond timing values, and exposes the timings to
 * a property grid as text in which a null value reads "DEFAULT". Text typed into a property is
 * passed to cSequencesOptions.CheckAndSetValue with a range of 0 to Int32.MaxValue. LoadSetting
 * and StoreSetting move the values through a configuration handler under the keys in
 * m_parameter_name, writing -1 for null and turning negatives back into null on reading, so a null
 * value round-trips. GetCopy and SetFromOptions copy the field values, and the ToString overloads
 * use reflection to build "[Name:value]" fragments, filtered by cOptionMeta relevance.
 */
using static GeneralInterfaces.aTestsequenceOptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProbitBench
{
    class cSequencesEd1Options
    {
        /// <summary>
        /// Returned by the instance property OptionsGroupName; Browsable(false) hides that property
        /// from a property grid, so the group name is not shown as an editable row.
        /// </summary>
        public const string m_options_group_name = "Ed1 (outdated)";
        [Browsable(false)]
        public string OptionsGroupName { get { return m_options_group_name; } }

        /// <summary>
        /// Configuration keys, addressed by index in LoadSetting and StoreSetting: 0
        /// bus_powered_device, 1 power_on_time, 2 preheat_time, 3 switch_on_time, 4
        /// switch_over_time, 5 change_over_time. This order differs from the property order, so
        /// reordering or inserting entries would make the code read and write the wrong values
        /// under existing keys.
        /// </summary>
        public static string[] m_parameter_name = new string[]
                                                  {
                                                      "bus_powered_device",
                                                      "power_on_time",
                                                      "preheat_time",
                                                      "switch_on_time",
                                                      "switch_over_time",
                                                      "change_over_time",
                                                  };

        /// <summary>
        /// Passed as the set_null_strings argument of every text setter. Element 0 is what the
        /// getters return when a field is null, so keep "DEFAULT" first.
        /// </summary>
        private string[] default_null_strings = new string[] { "DEFAULT", "default", "Default", "" };

        private SequenceWrapper.eFixedBool m_bus_powered_device;
        public int? m_preheat_time;
        public int? m_response_time;
        public int? m_reset_time;
        public int? m_power_on_time;
        public int? m_switch_on_time;
        public int? m_switch_over_time;
        public int? m_change_over_time;


        /// <summary>
        /// Forwards its arguments unchanged to cSequencesOptions.CheckAndSetValue, so these options
        /// follow the same parsing and range rules as that class.
        /// </summary>
        public static void CheckAndSetValue(ref int? current_value,
                                     string new_value_text,
                                     int min,
                                     int max,
                                     string[] set_null_strings)
        {
            cSequencesOptions.CheckAndSetValue(ref  current_value,
                                               new_value_text,
                                               min,
                                               max,
                                               set_null_strings);
        }

        public static void CheckAndSetValue(ref double? current_value,
                                     string new_value_text,
                                     double min,
                                     double max,
                                     int digits,
                                     string[] set_null_strings)
        {
            cSequencesOptions.CheckAndSetValue(ref  current_value,
                                               new_value_text,
                                               min,
                                               max,
                                               digits,
                                               set_null_strings);
        }


        #region "Ed1 test parameters"

        /// <summary>
        /// Plain pass-through to m_bus_powered_device with no validation. StoreSetting persists it
        /// as its integer value.
        /// </summary>
        [DisplayName("Is bus powered device?")]
        [Category("1 - Ed1 test parameters")]
        [Description("1 - Ed1 test parameters")]
        public SequenceWrapper.eFixedBool BusPoweredDevice
        {
            get { return m_bus_powered_device; }
            set { m_bus_powered_device = value; }
        }

        [DisplayName("Preheat time (in ms)")]
        [Category("1 - Ed1 test parameters")]
        [Description("1 - Ed1 test parameters")]
        public string PreheatTime
        {
            // A null field shows as "DEFAULT"; otherwise the decimal text of the value, so 250
            // gives "250".
            get
            {
                if (!m_preheat_time.HasValue)
                    return default_null_strings[0];
                return m_preheat_time.ToString();
            }
            set
            {
                // The bounds 0 and Int32.MaxValue are the same for all five timing properties and
                // match the clipping range used in LoadSetting.
                CheckAndSetValue(ref m_preheat_time,
                                 value,
                                 0,
                                 Int32.MaxValue,
                                 default_null_strings);
            }
        }

        [DisplayName("Power on time (in ms) (102/207/208")]
        [Category("1 - Ed1 test parameters")]
        [Description("1 - Ed1 test parameters")]
        public string PowerOnTime
        {
            get
            {
                if (!m_power_on_time.HasValue)
                    return default_null_strings[0];
                return m_power_on_time.ToString();
            }
            set
            {
                CheckAndSetValue(ref m_power_on_time,
                                 value,
                                 0,
                                 Int32.MaxValue,
                                 default_null_strings);
            }
        }


        [DisplayName("Switch-on time (in ms) (202/204/207/208)")]
        [Category("1 - Ed1 test parameters")]
        [Description("1 - Ed1 test parameters")]
        public string SwitchOnTime
        {
            get
            {
                if (!m_switch_on_time.HasValue)
                    return default_null_strings[0];
                return m_switch_on_time.ToString();
            }
            set
            {
                CheckAndSetValue(ref m_switch_on_time,
                                 value,
                                 0,
                                 Int32.MaxValue,
                                 default_null_strings);
            }
        }

        [DisplayName("Switch-over time (in ms) (202)")]
        [Category("1 - Ed1 test parameters")]
        [Description("1 - Ed1 test parameters")]
        public string SwitchOverTime
        {
            get
            {
                if (!m_switch_over_time.HasValue)
                    return default_null_strings[0];
                return m_switch_over_time.ToString();
            }
            set
            {
                CheckAndSetValue(ref m_switch_over_time,
                                 value,
                                 0,
                                 Int32.MaxValue,
                                 default_null_strings);
            }
        }

        [DisplayName("Change-over time (in ms) (202)")]
        [Category("1 - Ed1 test parameters")]
        [Description("1 - Ed1 test parameters")]
        public string ChangeOverTime
        {
            get
            {
                if (!m_change_over_time.HasValue)
                    return default_null_strings[0];
                return m_change_over_time.ToString();
            }
            set
            {
                CheckAndSetValue(ref m_change_over_time,
                                 value,
                                 0,
                                 Int32.MaxValue,
                                 default_null_strings);
            }
        }

        #endregion


        /// <summary>
        /// Sets the flag to NO and clears every time field to null. All timing properties then read
        /// "DEFAULT", and a following StoreSetting writes -1 for each of them.
        /// </summary>
        public void LoadDefaultSetting()
        {
            // 'Fixed' Gerätespezifische Ed1 Parameter

            m_bus_powered_device = SequenceWrapper.eFixedBool.NO;

            // 'Variable' Gerätespezifische Ed1 Parameter

            m_power_on_time = null;
            m_preheat_time = null;
            m_response_time = null;
            m_reset_time = null;
            m_switch_on_time = null;
            m_switch_over_time = null;
            m_change_over_time = null;

        }

        /// <summary>
        /// Uses &amp;= so that one failed read does not stop the reads after it: every key is still
        /// attempted and the result is false if any read failed. Any exception returns false and
        /// leaves fields set before the throw already changed. A null handler returns true and
        /// changes nothing.
        /// </summary>
        public bool LoadSetting(SupportLibrary.ConfigurationHandler.cConfigurationHandler2 config_handler)
        {
            try 
            {   
                bool result = true;
                if (config_handler != null)
                {
                    // 'Fixed' Gerätespezifische Ed1 Parameter
                    Int32 b = -1;
                    result &= config_handler.ReadVariable(m_parameter_name[00], ref b);
                    // Reverses StoreSetting, which writes the enum as an int. The int read from
                    // the configuration is turned back into eFixedBool here.
                    m_bus_powered_device = (SequenceWrapper.eFixedBool)SupportLibrary.Enum.cEnum.GetEnum<SequenceWrapper.eFixedBool>((int)b, 0);
                    
                    // 'Variable' Gerätespezifische Ed1 Parameter
                    result &= config_handler.ReadVariable(m_parameter_name[01], ref m_power_on_time);
                    // Turns the -1 that StoreSetting writes for null back into null. A null value
                    // stays null, because the lifted comparison null < 0 is false. The same two
                    // steps follow each of the remaining reads.
                    if (m_power_on_time < 0) m_power_on_time = null;
                    SupportLibrary.Numbers.cNumbers.Clip(ref m_power_on_time, Int32.MaxValue, 0);

                    result &= config_handler.ReadVariable(m_parameter_name[02], ref m_preheat_time);
                    if (m_preheat_time < 0) m_preheat_time = null;
                    SupportLibrary.Numbers.cNumbers.Clip(ref m_preheat_time, Int32.MaxValue, 0);

                    result &= config_handler.ReadVariable(m_parameter_name[03], ref m_switch_on_time);
                    if (m_switch_on_time < 0) m_switch_on_time = null;
                    SupportLibrary.Numbers.cNumbers.Clip(ref m_switch_on_time, Int32.MaxValue, 0);

                    result &= config_handler.ReadVariable(m_parameter_name[04], ref m_switch_over_time);
                    if (m_switch_over_time < 0) m_switch_over_time = null;
                    SupportLibrary.Numbers.cNumbers.Clip(ref m_switch_over_time, Int32.MaxValue, 0);

                    result &= config_handler.ReadVariable(m_parameter_name[05], ref m_change_over_time);
                    if (m_change_over_time < 0) m_change_over_time = null;
                    SupportLibrary.Numbers.cNumbers.Clip(ref m_change_over_time, Int32.MaxValue, 0);
                }
                return result;
            }
            catch { return false; }
        }

        /// <summary>
        /// Mirrors LoadSetting: the flag is written as its int, and each null time is written as -1
        /// so that LoadSetting restores it as null. Results are combined with &amp;=, so every key
        /// is still written after a failure. Unlike LoadSetting this method has no try/catch, so
        /// exceptions from the handler reach the caller.
        /// </summary>
        public bool StoreSetting(SupportLibrary.ConfigurationHandler.cConfigurationHandler2 config_handler)
        {
            bool result = true;
            if (config_handler != null)
            {
                // 'Fixed' Gerätespezifische Ed1 Parameter
                result &= config_handler.WriteVariable(m_parameter_name[00], (int)m_bus_powered_device);

                // 'Variable' Gerätespezifische Ed1 Parameter
                if (m_power_on_time == null) result &= config_handler.WriteVariable(m_parameter_name[01], (int)(-1));
                else result &= config_handler.WriteVariable(m_parameter_name[01], m_power_on_time);

                if (m_preheat_time == null)  result &= config_handler.WriteVariable(m_parameter_name[02], (int)(-1));
                else result &= config_handler.WriteVariable(m_parameter_name[02], m_preheat_time);

                if (m_switch_on_time == null) result &= config_handler.WriteVariable(m_parameter_name[03], (int)(-1));
                else result &= config_handler.WriteVariable(m_parameter_name[03], m_switch_on_time);

                if (m_switch_over_time == null) result &= config_handler.WriteVariable(m_parameter_name[04], (int)(-1));
                else result &= config_handler.WriteVariable(m_parameter_name[04], m_switch_over_time);

                if (m_change_over_time == null) result &= config_handler.WriteVariable(m_parameter_name[05], (int)(-1));
                else result &= config_handler.WriteVariable(m_parameter_name[05], m_change_over_time);
            }
            return result;
        }

        /// <summary>
        /// The copy is independent of the source, because every field SetFromOptions assigns is an
        /// enum or an int?, both value types.
        /// </summary>
        public cSequencesEd1Options GetCopy()
        {
            cSequencesEd1Options result = new cSequencesEd1Options();
            result.SetFromOptions(this);
            return result;
        }

        /// <summary>
        /// options must be non-null. All eight fields are copied, including m_response_time and
        /// m_reset_time, which have no property or configuration key in this class.
        /// </summary>
        public void SetFromOptions(cSequencesEd1Options options)
        {
            // Allgemeine Ed1 Parameter
      
            m_bus_powered_device = options.m_bus_powered_device;
            m_power_on_time = options.m_power_on_time;
            m_preheat_time = options.m_preheat_time;
            m_response_time = options.m_response_time;
            m_reset_time = options.m_reset_time;
            m_switch_on_time = options.m_switch_on_time;
            m_switch_over_time = options.m_switch_over_time;
            m_change_over_time = options.m_change_over_time;
        }

        /// <summary>
        /// Looks up the first cOptionMeta attribute on the named property and falls back to a
        /// default-constructed cOptionMeta when there is none. The properties in this class carry
        /// only DisplayName, Category and Description, so that default instance decides their
        /// relevance.
        /// </summary>
        private string GetRelevantPropertyString(string property_name, cOptionMeta.eRelevanceFlag limit_to_relevance)
        {
            cOptionMeta attribute = new cOptionMeta(); // The last established and detected attribute
            cOptionMeta[] options_meta_data = SupportLibrary.Reflection.cReflection.GetPropertyAttributes<cOptionMeta>(SupportLibrary.Reflection.cReflection.FindProperty(property_name, GetType()));

            if (options_meta_data != null && options_meta_data.Length > 0 && options_meta_data[0] != null)
                attribute = options_meta_data[0];


            if (attribute.IsRelevantToOneOfThoseFlags(limit_to_relevance))
            {
                try
                {
                    // Reads the property through reflection, so the text is the getter's output: a
                    // null PreheatTime yields "[PreheatTime:DEFAULT]", and a power-on time of 250
                    // yields "[PowerOnTime:250]". Empty string is returned for a null result, a
                    // non-relevant property or an exception.
                    object result = SupportLibrary.Reflection.cReflection.GetProperty(property_name, this);

                    ////////////////////////////////////////////////////////////
                    // AUSNAHMEN: 
                    ////////////////////////////////////////////////////////////

                    if (result == null)
                        return "";

                    ////////////////////////////////////////////////////////////////////////////////
                    // Standardformat...
                    ////////////////////////////////////////////////////////////////////////////////

                    return "[" + property_name + ":" + result.ToString() + "]";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Adds one entry per property in a fixed order that differs from the configuration key
        /// order. The property names are string literals, so renaming a property needs the matching
        /// literal changed as well.
        /// </summary>
        public List<string> ToStringList(cOptionMeta.eRelevanceFlag limit_to_relevance)
        {
            List<string> result = new List<string>();
            result.Add(GetRelevantPropertyString("BusPoweredDevice", 
                                                  limit_to_relevance));

            result.Add(GetRelevantPropertyString("PreheatTime", 
                                                  limit_to_relevance));

            result.Add(GetRelevantPropertyString("PowerOnTime",
                                      limit_to_relevance));

            result.Add(GetRelevantPropertyString("SwitchOnTime",
                                      limit_to_relevance));
            result.Add(GetRelevantPropertyString("SwitchOverTime",
                                      limit_to_relevance));

            result.Add(GetRelevantPropertyString("ChangeOverTime",
                                      limit_to_relevance));
            // Called with null and then with "", the values GetRelevantPropertyString produces for
            // properties that are skipped.
            SupportLibrary.List.cList<string>.CleanUpList(ref result, null);
            SupportLibrary.List.cList<string>.CleanUpList(ref result, "");
            return result;
        }

        /// <summary>
        /// Joins the entries with no separator, for example
        /// "[BusPoweredDevice:NO][PreheatTime:DEFAULT]". Entries that are null are skipped.
        /// </summary>
        public string ToString(cOptionMeta.eRelevanceFlag limit_to_relevance)
        {
            List<string> stringList = ToStringList(limit_to_relevance);
            string result = "";
            for (int counter = 0; counter < stringList.Count; counter++)
            {
                if (stringList[counter] != null)
                    result += stringList[counter];
            }
            return result;
        }

        /// <summary>
        /// Asks for every relevance class by passing eRelevanceFlag.ALL.
        /// </summary>
        public override string ToString()
        {
            return ToString(cOptionMeta.eRelevanceFlag.ALL);
        }
    }
}
