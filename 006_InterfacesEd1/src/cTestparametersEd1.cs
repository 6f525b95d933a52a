/*
 * Sets up the shared timing and voltage settings for a test sequence and holds tables of number
 * pairs. SetDefaultParameters works in three steps on the static fields of
 * cBasicTestsequenceParameters. First it writes the class defaults into every m_standard_* field.
 * Next it sets m_current_default_config from the override fields that hold a value and from the
 * edition check. Last it copies each override that holds a value over its default. Because the
 * defaults are written first on every call, an override cleared between two calls no longer takes
 * effect. The constructor fills each table list with fixed pairs of integers.
 */
using GeneralInterfaces;
using System.Collections.Generic;

namespace InterfacesEd1
{
    public class cTestparametersEd1
    {
        //default ac power cycle time
        public const double DEFAULT_AC_POWER_CYCLE_TIME = 20;
        //default bps voltage
        public const double DEFAULT_HIGH_VOLTAGE = 16;
        //default low voltage
        public const double DEFAULT_LOW_VOLTAGE = 0;
        //default rise time
        public const byte DEFAULT_RISE_TIME = 50;
        //default fall time
        public const byte DEFAULT_FALL_TIME = 50;
        //default current limit (in mA)
        public const double DEFAULT_CURRENT_LIMIT = 230;
        //default TE_high
        public const ushort DEFAULT_TE_HIGH = 417;
        //default TE_low
        public const ushort DEFAULT_TE_LOW = 417;

        /// <summary>
        /// DEFAULT_MAX_RESPONSE_TIME holds the same value as DEFAULT_RESPONSE_TIME, but
        /// SetDefaultParameters reads only DEFAULT_RESPONSE_TIME.
        /// </summary>
        public const int DEFAULT_MAX_RESPONSE_TIME = 710;

        /// <summary>
        /// Each of these timing constants is copied into the m_standard_* field of the same name at
        /// the start of SetDefaultParameters.
        /// </summary>
        public const int DEFAULT_POWER_ON_TIME = 600;
        public const int DEFAULT_PREHEAT_TIME = 3000;
        public const int DEFAULT_RESPONSE_TIME = 710;
        public const int DEFAULT_RESET_TIME = 300;
        public const int DEFAULT_SWITCH_ON_TIME = 2000;
        public const int DEFAULT_SWITCH_OVER_TIME = 2000;
        public const int DEFAULT_CHANGE_OVER_TIME = 2000;


        /// <summary>
        /// Pass null for used_edition_compatibility to skip the edition check. Otherwise the array
        /// lists the editions under which the default configuration stays valid. The method returns
        /// nothing; every result is written into static fields, so every user of
        /// cBasicTestsequenceParameters sees the new values.
        /// </summary>
        public void SetDefaultParameters(double[] used_edition_compatibility)
        {
            //Wert fuer Power-Cycle
            cBasicTestsequenceParameters.m_standard_ac_power_cycle_time_in_ms = DEFAULT_AC_POWER_CYCLE_TIME;
            //BPS-Spannung fuer Betriebsspannung
            cBasicTestsequenceParameters.m_standard_bps_voltage = DEFAULT_HIGH_VOLTAGE;
            //BPS-Strombegrenzung fuer Betriebsspannung
            cBasicTestsequenceParameters.m_standard_bps_current_limit = DEFAULT_CURRENT_LIMIT;
            //Wert fuer min. Spannung
            cBasicTestsequenceParameters.m_standard_low_voltage = DEFAULT_LOW_VOLTAGE;
            //Wert fuer Anstiegszeit
            cBasicTestsequenceParameters.m_standard_rise_time = DEFAULT_RISE_TIME;
            //Wert fuer Abkling-Zeit
            cBasicTestsequenceParameters.m_standard_fall_time = DEFAULT_FALL_TIME;
            //Wert fuer High-Impuls
            cBasicTestsequenceParameters.m_standard_te_high = DEFAULT_TE_HIGH;
            //Wert für Low-Impuls
            cBasicTestsequenceParameters.m_standard_te_low = DEFAULT_TE_LOW;
            //Wert für Einschaltzeit
            cBasicTestsequenceParameters.m_standard_power_on_time = DEFAULT_POWER_ON_TIME;
            //Wert für Vorheizzeit
            cBasicTestsequenceParameters.m_standard_preheat_time = DEFAULT_PREHEAT_TIME;
            //Wert für Ansprechzeit
            cBasicTestsequenceParameters.m_standard_response_time = DEFAULT_RESPONSE_TIME;
            //Wert für Reset-Zeit
            cBasicTestsequenceParameters.m_standard_reset_time = DEFAULT_RESET_TIME;
            //Wert für Ansprechzeit
            cBasicTestsequenceParameters.m_standard_switch_on_time = DEFAULT_SWITCH_ON_TIME;
            //Wert für Ansprechzeit auf einen Schaltvorgang 
            cBasicTestsequenceParameters.m_standard_switch_over_time = DEFAULT_SWITCH_OVER_TIME;
            //Wert für den Zeitraum, welcher für einen Adressenwechsel benoetigt wird 
            cBasicTestsequenceParameters.m_standard_change_over_time = DEFAULT_CHANGE_OVER_TIME;

            //standard config?
            if (
                (!cBasicTestsequenceParameters.m_overwrite_bps_voltage.HasValue) &&
                (!cBasicTestsequenceParameters.m_overwrite_bps_current_limit.HasValue) &&
                (!cBasicTestsequenceParameters.m_overwrite_low_voltage.HasValue) &&
                (!cBasicTestsequenceParameters.m_overwrite_rise_time.HasValue) &&
                (!cBasicTestsequenceParameters.m_overwrite_fall_time.HasValue) &&
                (!cBasicTestsequenceParameters.m_overwrite_te_high.HasValue) &&
                (!cBasicTestsequenceParameters.m_overwrite_te_low.HasValue)
                )
            {
                // Only seven overrides decide this flag: bps voltage, current limit, low voltage,
                // rise time, fall time, TE high and TE low. The overrides for the AC power cycle,
                // power on, preheat, response, reset, switch on, switch over and change over times
                // leave it true.
                cBasicTestsequenceParameters.m_current_default_config = true;

            }
            else
            {
                cBasicTestsequenceParameters.m_current_default_config = false;
            }

            //default config valid?
            if(used_edition_compatibility != null)
            {
                // An empty array leaves is_editon_correct false and so clears the flag. For
                // example, with {1.0, 2.0} and m_used_edition 2.0, the flag keeps the value set
                // above.
                bool is_editon_correct = false;
                foreach (double edition in used_edition_compatibility)
                {
                    // This is an exact double comparison, so an edition must match bit for bit.
                    // The loop does not stop at the first match, but later passes can only set the
                    // same true value again.
                    if (edition == cBasicTestsequenceParameters.m_used_edition)
                    {
                        is_editon_correct = true;
                    }
                }
                if(!is_editon_correct)
                {
                    // This step can only turn the flag off. A default config therefore needs both
                    // no voltage or pulse override and an edition found in the list.
                    cBasicTestsequenceParameters.m_current_default_config = false;
                }
            }

            //overwrite parameters
            if (cBasicTestsequenceParameters.m_overwrite_ac_power_cycle_time_in_ms.HasValue)
            {
                // The overrides are applied only after the flag is decided. The flag therefore
                // reflects which overrides are set, not whether the resulting values differ from
                // the defaults. For example, an override of 16 for bps voltage equals
                // DEFAULT_HIGH_VOLTAGE, yet it still makes m_current_default_config false.
                cBasicTestsequenceParameters.m_standard_ac_power_cycle_time_in_ms = cBasicTestsequenceParameters.m_overwrite_ac_power_cycle_time_in_ms.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_bps_voltage.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_bps_voltage = cBasicTestsequenceParameters.m_overwrite_bps_voltage.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_bps_current_limit.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_bps_current_limit = cBasicTestsequenceParameters.m_overwrite_bps_current_limit.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_low_voltage.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_low_voltage = cBasicTestsequenceParameters.m_overwrite_low_voltage.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_rise_time.HasValue)
            {
                // The default rise and fall times are byte constants, while the override value is
                // copied in as it is. Any range limit therefore comes from the field types, not
                // from a check here.
                cBasicTestsequenceParameters.m_standard_rise_time = cBasicTestsequenceParameters.m_overwrite_rise_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_fall_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_fall_time = cBasicTestsequenceParameters.m_overwrite_fall_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_te_high.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_te_high = cBasicTestsequenceParameters.m_overwrite_te_high.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_te_low.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_te_low = cBasicTestsequenceParameters.m_overwrite_te_low.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_power_on_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_power_on_time = cBasicTestsequenceParameters.m_overwrite_power_on_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_preheat_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_preheat_time = cBasicTestsequenceParameters.m_overwrite_preheat_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_response_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_response_time = cBasicTestsequenceParameters.m_overwrite_response_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_reset_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_reset_time = cBasicTestsequenceParameters.m_overwrite_reset_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_switch_on_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_switch_on_time = cBasicTestsequenceParameters.m_overwrite_switch_on_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_switch_over_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_switch_over_time = cBasicTestsequenceParameters.m_overwrite_switch_over_time.Value;
            }
            if (cBasicTestsequenceParameters.m_overwrite_change_over_time.HasValue)
            {
                cBasicTestsequenceParameters.m_standard_change_over_time = cBasicTestsequenceParameters.m_overwrite_change_over_time.Value;
            }
        }

        /// <summary>
        /// Each table is a list of int arrays, and every array filled in by the constructor has
        /// exactly two elements. Field initializers run before the constructor body, so these lists
        /// already exist when the constructor adds to them. Nothing in this class reads the tables,
        /// so the meaning of each pair is set by the code that reads them.
        /// </summary>
        public List<int[]> m_battery_charged = new List<int[]>();

        public List<int[]> m_function_test_pending = new List<int[]>();
        public List<int[]> m_function_test_start = new List<int[]>();
        public List<int[]> m_function_test_finished = new List<int[]>();

        public List<int[]> m_duration_test_pending = new List<int[]>();
        public List<int[]> m_duration_test_start = new List<int[]>();
        public List<int[]> m_duration_test_finished = new List<int[]>();

        public List<int[]> m_rated_duration = new List<int[]>();

        public List<int[]> m_identification_cleared = new List<int[]>();
        public List<int[]> m_identification_cleared_203 = new List<int[]>();
        public List<int[]> m_identification_cleared_203b = new List<int[]>();

        public List<int[]> m_waiting_for_ignition = new List<int[]>();
        public List<int[]> m_waiting_for_ignition_timeout = new List<int[]>();

        public List<int[]> m_waiting_for_lamp_run_up = new List<int[]>();
        public List<int[]> m_waiting_for_level_reached = new List<int[]>();



        public List<int[]> m_reference_measurement_finished = new List<int[]>();

        /// <summary>
        /// Each new instance gets its own lists and arrays. The lists are public and can be
        /// changed, so a change to one instance's tables does not affect another instance.
        /// </summary>
        public cTestparametersEd1()
        {

            // Within this list, both numbers of a pair grow from one entry to the next, from {12,
            // 5000} up to {60, 3600000}.
            m_battery_charged.Add(new int[] { 12, 5000 });
            m_battery_charged.Add(new int[] { 18, 30000 });
            m_battery_charged.Add(new int[] { 25, 120000 });
            m_battery_charged.Add(new int[] { 44, 900000 });
            m_battery_charged.Add(new int[] { 60, 3600000 });

            // The two pending lists and m_function_test_finished are filled with the same five
            // pairs. Each Add creates a new array, so editing a pair in one list leaves the others
            // unchanged.
            m_function_test_pending.Add(new int[] { 60, 1000 });
            m_function_test_pending.Add(new int[] { 54, 10000 });
            m_function_test_pending.Add(new int[] { 50, 60000 });
            m_function_test_pending.Add(new int[] { 132, 300000 });
            m_function_test_pending.Add(new int[] { 240, 900000 });

            m_duration_test_pending.Add(new int[] { 60, 1000 });
            m_duration_test_pending.Add(new int[] { 54, 10000 });
            m_duration_test_pending.Add(new int[] { 50, 60000 });
            m_duration_test_pending.Add(new int[] { 132, 300000 });
            m_duration_test_pending.Add(new int[] { 240, 900000 });

            m_function_test_finished.Add(new int[] { 60, 1000 });
            m_function_test_finished.Add(new int[] { 54, 10000 });
            m_function_test_finished.Add(new int[] { 50, 60000 });
            m_function_test_finished.Add(new int[] { 132, 300000 });
            m_function_test_finished.Add(new int[] { 240, 900000 });

            // These five pairs repeat m_battery_charged pair for pair, again as separate arrays.
            m_duration_test_finished.Add(new int[] { 12, 5000 });
            m_duration_test_finished.Add(new int[] { 18, 30000 });
            m_duration_test_finished.Add(new int[] { 25, 120000 });
            m_duration_test_finished.Add(new int[] { 44, 900000 });
            m_duration_test_finished.Add(new int[] { 60, 3600000 });

            // The two start lists each hold two pairs. Here the second number falls from the first
            // entry to the second (60000, then 10000), unlike the rising order of the lists above.
            m_duration_test_start.Add(new int[] { 35, 60000 });
            m_duration_test_start.Add(new int[] { 80, 10000 });

            m_function_test_start.Add(new int[] { 25, 60000 });
            m_function_test_start.Add(new int[] { 120, 5000 });

            // The four waiting lists each hold a single pair, and all four use the same pair, {30,
            // 60000}.
            m_waiting_for_ignition.Add(new int[] { 30, 60000 });
            m_waiting_for_ignition_timeout.Add(new int[] { 30, 60000 });

            m_waiting_for_lamp_run_up.Add(new int[] { 30, 60000 });
            m_waiting_for_level_reached.Add(new int[] { 30, 60000 });

            // m_rated_duration holds four pairs. Its first three match the pending lists, but its
            // fourth pair is {96, 300000} instead of {132, 300000}, and it has no fifth pair.
            m_rated_duration.Add(new int[] { 60, 1000 });
            m_rated_duration.Add(new int[] { 54, 10000 });
            m_rated_duration.Add(new int[] { 50, 60000 });
            m_rated_duration.Add(new int[] { 96, 300000 });

            // Each of the three identification lists holds one pair, and all three share 500 as
            // the second number.
            m_identification_cleared.Add(new int[] { 60, 500 });
            m_identification_cleared_203.Add(new int[] { 24, 500});
            m_identification_cleared_203b.Add(new int[] { 34, 500 });

            // m_reference_measurement_finished holds three pairs. Its second numbers rise from
            // 1000 to 30000 while its first numbers do not follow one order.
            m_reference_measurement_finished.Add(new int[] { 60, 1000 });
            m_reference_measurement_finished.Add(new int[] { 48, 5000 });
            m_reference_measurement_finished.Add(new int[] { 50, 30000 });

        }
    }
}
