/*
 * Holds the per-run test parameter state for the edition 2 sequences and derives the bus and
 * timing settings they use. SetDefaultParameters writes the static fields of
 * cBasicTestsequenceParameters in a fixed order: built-in defaults, the default-config flag, an
 * edition compatibility check, values from any preamble whose m_preamble_has_run_once flag is set,
 * global overwrite values, and finally values queried from the interface control. Later steps can
 * replace what earlier steps wrote. GetAdditionalInfo reports which preamble descriptions were
 * used, guarded by the same flags. cBreakCondition decides whether an answer value meets a break
 * rule, and cDaliResultTestsequences2 groups the result lists of one sequence command.
 */
using GeneralInterfaces;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.TimeElement;
using SupportLibrary.Safe;
using System.Collections.Generic;

namespace InterfacesEd2
{
    /// <summary>
    /// Describes a break rule in one of two modes: a bit mask, set by the string constructor, or a
    /// list of allowed answer values, set by the int? and int?[] constructors. Each constructor
    /// leaves the other mode's field null, and IsBreak checks the mask first.
    /// </summary>
    public class cBreakCondition
    {
        /// <summary>
        /// Allowed answers, null in bit mask mode; a null entry stands for no answer, because int?
        /// equality treats two nulls as equal.
        /// </summary>
        public int?[] break_answers;
        public cByteBitmask break_answer_bit_mask;
        /// <summary>
        /// When true, both IsBreak and ToString report the negated rule.
        /// </summary>
        public bool invert_break_condition;
        /// <summary>
        /// Kept apart from the matching logic: only SetBreakCondition and ClearBreakCondition
        /// change it, and IsBreak neither reads nor writes it.
        /// </summary>
        public bool break_condition_match;

        public cBreakCondition(string bit_mask, bool invert_condition)
        {
            break_answers = null;
            break_answer_bit_mask = new cByteBitmask(bit_mask);
            invert_break_condition = invert_condition;
            break_condition_match = false;
        }

        /// <summary>
        /// Wraps one value in a one-element array; passing null gives {null}, which matches only a
        /// missing answer.
        /// </summary>
        public cBreakCondition(int? value, bool invert_condition)
        {
            break_answers = new int?[] { value };
            break_answer_bit_mask = null;
            invert_break_condition = invert_condition;
            break_condition_match = false;
        }

        /// <summary>
        /// Stores the caller's array reference rather than a copy, so later changes to that array
        /// change the rule. A null array leaves nothing to match, so IsBreak returns false, or true
        /// when inverted.
        /// </summary>
        public cBreakCondition(int?[] values, bool invert_condition)
        {
            break_answers = values;
            break_answer_bit_mask = null;
            invert_break_condition = invert_condition;
            break_condition_match = false;
        }

        public void SetBreakCondition()
        {
            break_condition_match = true;
        }

        public void ClearBreakCondition()
        {
            break_condition_match = false;
        }

        /// <summary>
        /// With a mask the result comes from the mask's IsEqual; otherwise it is true when value
        /// equals any listed answer. Example: answers {5, null}, value null gives true and value 7
        /// gives false; with inversion these become false and true. With neither mask nor answers,
        /// or with an empty array, the match stays false, so the result is false, or true when
        /// inverted.
        /// </summary>
        public bool IsBreak(int? value)
        {
            bool break_match = false;

            // verify matching
            if (break_answer_bit_mask != null)
            {
                break_match = break_answer_bit_mask.IsEqual(value);
            }
            else if (break_answers != null)
            {
                foreach (var ba in break_answers)
                {
                    // Keeps scanning after a hit; the OR holds the result at true once it is set.
                    break_match = break_match || (value == ba);
                }
            }

            // respect invert property
            if (invert_break_condition)
            {
                break_match = !break_match;
            }

            // done
            return break_match;
        }

        /// <summary>
        /// Builds a readable form such as "[3] or [no answer]", wrapped as "!([3] or [no answer])"
        /// when inverted. A rule with nothing to match prints &lt;always false&gt;, or &lt;always
        /// true&gt; when inverted, which mirrors what IsBreak returns in that case.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            if (break_answer_bit_mask != null)
            {
                str = "[" + break_answer_bit_mask.ToString() + "]";
            }
            else if (break_answers != null)
            {
                for (int i = 0; i < break_answers.Length; i++)
                {
                    if (break_answers[i] == null)
                    {
                        str = str + "[no answer]";
                    }
                    else
                    {
                        str = str + "[" + break_answers[i].ToString() + "]";
                    }
                    if (i < break_answers.Length - 1)
                    {
                        str = str + " or ";
                    }
                }
            }
            if (str == "")
            {
                if (invert_break_condition)
                {
                    str = "<always true>";
                }
                else
                {
                    str = "<always false>";
                }
            }
            else if (invert_break_condition)
            {
                str = "!(" + str + ")";
            }

            return str;
        }

    }


    /// <summary>
    /// Collects the outcome of one sequence command: the raw command results, two filtered result
    /// lists and one selected result.
    /// </summary>
    public class cDaliResultTestsequences2
    {
        /// <summary>
        /// contains result of last sequence command
        /// </summary>
        public List<sDRSResult> command_results;
        /// <summary>
        /// contains all results needed for the selected test option AND not stopping after todo command exception
        /// </summary>
        public List<sDRSResult> relevant_results1;
        /// <summary>
        /// contains all results needed for the selected test option
        /// </summary>
        public List<sDRSResult> relevant_results2;
        /// <summary>
        /// contains first result of "the command to be executed" in the selected test option OR not stopping after todo command exception
        /// </summary>
        public sDRSResult relevant_result;

        public cDaliResultTestsequences2()
        {
            Init();
        }

        /// <summary>
        /// Replaces each list with a new empty one and resets relevant_result to the INIT_ERROR
        /// status with zero values, so a result that is never assigned keeps that status. The
        /// constructor calls this, so the fields are non-null right after construction; lists
        /// handed out before a later call keep their old contents.
        /// </summary>
        public void Init()
        {
            command_results = new List<sDRSResult>();
            relevant_results1 = new List<sDRSResult>();
            relevant_results2 = new List<sDRSResult>();
            relevant_result = new sDRSResult(eDRSResult.INIT_ERROR, 0, 0);
        }
    }

    /// <summary>
    /// Test parameter state shared by the edition 2 sequences: which preambles have run, exception
    /// handlers, DALI voltage compensation values and the hardware types the tests accept.
    /// </summary>
    public class cTestparametersEd2
    {
        //*** speed settings ***
        #region speed settings
        public bool m_preamble_has_run_once_101;
        /// <summary>
        /// Once true, SetDefaultParameters takes bus voltages, current limit, rise and fall times
        /// and half-bit time from the 102 description.
        /// </summary>
        public bool m_preamble_has_run_once_102;
        /// <summary>
        /// Checked after the 102 flag, so when both are set the values from the 103 description are
        /// the ones that remain.
        /// </summary>
        public bool m_preamble_has_run_once_103;
        /// <summary>
        /// The 104 and 105 flags are read only by GetAdditionalInfo in this class.
        /// </summary>
        public bool m_preamble_has_run_once_104;
        public bool m_preamble_has_run_once_105;
        public bool m_preamble_has_run_once_153;
        public bool m_preamble_has_run_once_34x;
        #endregion

        public bool m_all_units_tested = true;

        public bool halt_occured;

        /// <summary>
        /// Each handler is created together with the instance, so these fields start non-null.
        /// </summary>
        public cExceptionHandler2 m_exception_handler2 = new cExceptionHandler2();
        public cExceptionHandler3 m_exception_handler3 = new cExceptionHandler3();
        public cExceptionHandler4 m_exception_handler4 = new cExceptionHandler4();
        public cExceptionHandler5 m_exception_handler5 = new cExceptionHandler5();
        public cExceptionHandler6 m_exception_handler6 = new cExceptionHandler6();
        public cExceptionHandler7 m_exception_handler7 = new cExceptionHandler7();

        public double m_dali_voltage_zero_reference;

        /// <summary>
        /// Has the same four-entry length as m_dali_voltage_compensation_needed, whose entries
        /// start at 0.
        /// </summary>
        public double[] m_dali_voltage_compensation_target = new double[] { 10.0, 12.0, 16.0, 20.5 };
        public double[] m_dali_voltage_compensation_needed = new double[] { 0, 0, 0, 0 };

        /// <summary>
        /// Static, so setting it affects every instance in the process at once.
        /// </summary>
        public static bool DISABLE_HALT_MECHANISM;

        #region constructors
        /// <summary>
        /// Copies the given types into m_compatible_hardware_types; null leaves that list empty.
        /// The field initializer has already created the list before this body runs, so AddRange
        /// never meets a null list.
        /// </summary>
        public cTestparametersEd2(eHardwareType[] compatible_hardware_types)
        {
            if (compatible_hardware_types != null)
            {
                m_compatible_hardware_types.AddRange(compatible_hardware_types);
            }
        }

        /// <summary>
        /// The typed null makes the eHardwareType[] overload the one chosen, since a bare null
        /// would fit both array overloads; the result is an empty compatible list.
        /// </summary>
        public cTestparametersEd2() : this((eHardwareType[])null)
        {
        }

        public cTestparametersEd2(int[] not_compatible_hardware_ids) : this((eHardwareType[])null)
        {
        }
        #endregion

        #region defaults
        /// <summary>
        /// Built-in values that SetDefaultParameters writes before any preamble or overwrite value
        /// is applied. The voltages and current limit are doubles, rise and fall times fit a byte
        /// and the half-bit times fit a ushort, matching the target fields.
        /// </summary>
        public const double DEFAULT_AC_POWER_CYCLE_TIME = 20.0;
        public const double DEFAULT_HIGH_VOLTAGE = 16.0;
        public const double DEFAULT_LOW_VOLTAGE = 0.0;
        public const byte DEFAULT_RISE_TIME = 3;
        public const byte DEFAULT_FALL_TIME = 3;
        public const double DEFAULT_CURRENT_LIMIT = 250.0;
        public const ushort DEFAULT_TE_HIGH = 417;
        public const ushort DEFAULT_TE_LOW = 417;
        public const ushort DEFAULT_DOUBLE_TE_HIGH = 833;
        public const ushort DEFAULT_DOUBLE_TE_LOW = 833;

        /// <summary>
        /// Integer timing defaults; the power on, preheat and switch on times can be replaced at
        /// the end of SetDefaultParameters by legacy test parameters from the interface control.
        /// </summary>
        public const int DEFAULT_MAX_RESPONSE_TIME = 710;
        public const int DEFAULT_POWER_ON_TIME = 600;
        public const int DEFAULT_PREHEAT_TIME = 3000;
        public const int DEFAULT_RESPONSE_TIME = 710;
        public const int DEFAULT_RESET_TIME = 300;
        public const int DEFAULT_SWITCH_ON_TIME = 2000;
        public const int DEFAULT_SWITCH_OVER_TIME = 2000;
        public const int DEFAULT_CHANGE_OVER_TIME = 2000;

        /// <summary>
        /// Rebuilds the shared parameters in cBasicTestsequenceParameters, and each later step can
        /// override an earlier one. Example: if preamble 102 ran with VbusHigh 18.0 and
        /// m_overwrite_bps_voltage is also set, the overwrite step runs after the preamble step and
        /// can replace 18.0. The flag fields are reset to false first, so flags from a previous
        /// call do not survive unless a preamble sets them again.
        /// </summary>
        public void SetDefaultParameters(double[] used_edition_compatibility, cGlobalEd2_101 global_101, cGlobalEd2_102 global_102, cGlobalEd2_103 global_103, cGlobalEd2_104 global_104, cGlobalEd2_105 global_105)
        {
            cBasicTestsequenceParameters.m_standard_ac_power_cycle_time_in_ms = DEFAULT_AC_POWER_CYCLE_TIME;
            cBasicTestsequenceParameters.m_standard_bps_voltage = DEFAULT_HIGH_VOLTAGE;
            cBasicTestsequenceParameters.m_standard_bps_current_limit = DEFAULT_CURRENT_LIMIT;
            cBasicTestsequenceParameters.m_standard_low_voltage = DEFAULT_LOW_VOLTAGE;
            cBasicTestsequenceParameters.m_standard_rise_time = DEFAULT_RISE_TIME;
            cBasicTestsequenceParameters.m_standard_fall_time = DEFAULT_FALL_TIME;
            cBasicTestsequenceParameters.m_standard_te_high = DEFAULT_TE_HIGH;
            cBasicTestsequenceParameters.m_standard_te_low = DEFAULT_TE_LOW;
            cBasicTestsequenceParameters.m_standard_power_on_time = DEFAULT_POWER_ON_TIME;
            cBasicTestsequenceParameters.m_standard_preheat_time = DEFAULT_PREHEAT_TIME;
            cBasicTestsequenceParameters.m_standard_response_time = DEFAULT_RESPONSE_TIME;
            cBasicTestsequenceParameters.m_standard_reset_time = DEFAULT_RESET_TIME;
            cBasicTestsequenceParameters.m_standard_switch_on_time = DEFAULT_SWITCH_ON_TIME;
            cBasicTestsequenceParameters.m_standard_switch_over_time = DEFAULT_SWITCH_OVER_TIME;
            cBasicTestsequenceParameters.m_standard_change_over_time = DEFAULT_CHANGE_OVER_TIME;
            cBasicTestsequenceParameters.m_bus_powered_device = false;
            cBasicTestsequenceParameters.m_integrated_bps_device = false;
            cBasicTestsequenceParameters.m_multi_master_transmitter = false;
            cBasicTestsequenceParameters.m_extended_receiver_startup_time_after_power_on_in_ms = 450.0;
            // True only while none of the seven listed overwrite fields is set; the edition check
            // below can only turn it false, never back to true.
            cBasicTestsequenceParameters.m_current_default_config = !((cBasicTestsequenceParameters.m_overwrite_bps_voltage != null) || (cBasicTestsequenceParameters.m_overwrite_bps_current_limit != null) || (cBasicTestsequenceParameters.m_overwrite_low_voltage != null) || (cBasicTestsequenceParameters.m_overwrite_rise_time != null) || (cBasicTestsequenceParameters.m_overwrite_fall_time != null) || (cBasicTestsequenceParameters.m_overwrite_te_high != null) || (cBasicTestsequenceParameters.m_overwrite_te_low != null));

            #region verify target device compatibility
            // A null list skips the check. An empty list never matches, so it forces
            // m_current_default_config to false. Example: the list {1.0, 2.0} with m_used_edition
            // 2.0 keeps the flag, and with 2.1 clears it; the comparison is exact double equality.
            if (used_edition_compatibility != null)
            {
                bool computed_enable = false;
                foreach (var live in used_edition_compatibility)
                {
                    if (live == cBasicTestsequenceParameters.m_used_edition)
                    {
                        computed_enable = true;
                        break;
                    }
                }
                if (!computed_enable)
                {
                    cBasicTestsequenceParameters.m_current_default_config = false;
                }
            }
            #endregion

            #region verify composite parameters - from preamble
            // Preamble 101 contributes only the bus-powered and integrated supply flags; voltages
            // and timing keep their defaults at this point.
            if (m_preamble_has_run_once_101)
            {
                // look for globals worth mentioning
                if (global_101 != null)
                {
                    cBasicTestsequenceParameters.m_bus_powered_device = global_101.busPowered;
                    cBasicTestsequenceParameters.m_integrated_bps_device = global_101.internalBPS;
                }
            }

            // Replaces the flags set from 101 and also sets voltages, current limit, and edge and
            // half-bit timing.
            if (m_preamble_has_run_once_102)
            {
                // look for globals worth mentioning
                if (global_102 != null)
                {
                    cBasicTestsequenceParameters.m_bus_powered_device = global_102.busPowered;
                    cBasicTestsequenceParameters.m_integrated_bps_device = global_102.internalBPS;

                    cBasicTestsequenceParameters.m_standard_bps_voltage = global_102.VbusHigh;
                    cBasicTestsequenceParameters.m_standard_bps_current_limit = global_102.Ibus;
                    cBasicTestsequenceParameters.m_standard_low_voltage = global_102.VbusLow;
                    // Explicit narrowing casts: the defaults 3 and 417 fit byte and ushort, but
                    // values above 255 or 65535 overflow the cast.
                    cBasicTestsequenceParameters.m_standard_rise_time = (byte)global_102.riseTime;
                    cBasicTestsequenceParameters.m_standard_fall_time = (byte)global_102.fallTime;
                    // The single halfBitTime value sets both the high and the low half-bit fields.
                    cBasicTestsequenceParameters.m_standard_te_high = (ushort)global_102.halfBitTime;
                    cBasicTestsequenceParameters.m_standard_te_low = (ushort)global_102.halfBitTime;
                }
            }

            // Runs after the 102 block, so when both preambles ran, the 103 values win.
            if (m_preamble_has_run_once_103)
            {
                // look for globals worth mentioning
                if (global_103 != null)
                {
                    cBasicTestsequenceParameters.m_bus_powered_device = global_103.busPowered;
                    cBasicTestsequenceParameters.m_integrated_bps_device = global_103.internalBPS;
                    cBasicTestsequenceParameters.m_standard_bps_voltage = global_103.VbusHigh;
                    cBasicTestsequenceParameters.m_standard_bps_current_limit = global_103.Ibus;
                    cBasicTestsequenceParameters.m_standard_low_voltage = global_103.VbusLow;
                    cBasicTestsequenceParameters.m_standard_rise_time = (byte)global_103.riseTime;
                    cBasicTestsequenceParameters.m_standard_fall_time = (byte)global_103.fallTime;
                    cBasicTestsequenceParameters.m_standard_te_high = (ushort)global_103.halfBitTime;
                    cBasicTestsequenceParameters.m_standard_te_low = (ushort)global_103.halfBitTime;
                }
            }
            #endregion

            #region global overwrites
            // Each overwrite field is passed with its target by ref, so cSafe.ConvertTo can
            // replace the value left by the steps above; running after them gives the overwrites
            // precedence over defaults and preamble values.
            cSafe.ConvertTo<double>(cBasicTestsequenceParameters.m_overwrite_ac_power_cycle_time_in_ms, ref cBasicTestsequenceParameters.m_standard_ac_power_cycle_time_in_ms);
            cSafe.ConvertTo<double>(cBasicTestsequenceParameters.m_overwrite_bps_voltage, ref cBasicTestsequenceParameters.m_standard_bps_voltage);
            cSafe.ConvertTo<double>(cBasicTestsequenceParameters.m_overwrite_bps_current_limit, ref cBasicTestsequenceParameters.m_standard_bps_current_limit);
            cSafe.ConvertTo<double>(cBasicTestsequenceParameters.m_overwrite_low_voltage, ref cBasicTestsequenceParameters.m_standard_low_voltage);
            cSafe.ConvertTo<byte>(cBasicTestsequenceParameters.m_overwrite_rise_time, ref cBasicTestsequenceParameters.m_standard_rise_time);
            cSafe.ConvertTo<byte>(cBasicTestsequenceParameters.m_overwrite_fall_time, ref cBasicTestsequenceParameters.m_standard_fall_time);
            cSafe.ConvertTo<ushort>(cBasicTestsequenceParameters.m_overwrite_te_high, ref cBasicTestsequenceParameters.m_standard_te_high);
            cSafe.ConvertTo<ushort>(cBasicTestsequenceParameters.m_overwrite_te_low, ref cBasicTestsequenceParameters.m_standard_te_low);
            #endregion

            #region preamble overwrites
            // The explicit cast throws InvalidCastException if myInterfaceControl does not
            // implement iSequencesControlEd2; a null reference casts to null, and the next call
            // then throws NullReferenceException.
            var iseq2 = (iSequencesControlEd2)(cBasicTestsequenceParameters.myInterfaceControl);
            // The standard version and three legacy timing values come last, so they can override
            // defaults and preamble values; each test parameter is looked up by the enum member
            // name turned into a string.
            cSafe.ConvertTo<double>(iseq2.GetIEC62386Version(), ref cBasicTestsequenceParameters.m_current_configured_803_version);
            cSafe.ConvertTo<int>(iseq2.GetTestparameter(eValueTestparameterID.LEGACY_POWER_ON_TIME.ToString()), ref cBasicTestsequenceParameters.m_standard_power_on_time);
            cSafe.ConvertTo<int>(iseq2.GetTestparameter(eValueTestparameterID.LEGACY_PREHEAT_TIME.ToString()), ref cBasicTestsequenceParameters.m_standard_preheat_time);
            cSafe.ConvertTo<int>(iseq2.GetTestparameter(eValueTestparameterID.LEGACY_SWITCH_ON_TIME.ToString()), ref cBasicTestsequenceParameters.m_standard_switch_on_time);
            #endregion
        }
        #endregion

        /// <summary>
        /// Returns a new array built from the list, so callers cannot add or remove types through
        /// it.
        /// </summary>
        internal eHardwareType[] GenerallyCompatibleHardwareTypes
        {
            get
            {
                return m_compatible_hardware_types.ToArray();
            }
        }
        private List<eHardwareType> m_compatible_hardware_types = new List<eHardwareType>();

        /// <summary>
        /// Returns one labelled entry for each preamble from 101 to 105 that both ran and has a
        /// non-null description, in that order, holding the description's ToString text. When none
        /// qualify, the list is empty.
        /// </summary>
        public List<sData> GetAdditionalInfo(cGlobalEd2_101 global_101, cGlobalEd2_102 global_102, cGlobalEd2_103 global_103, cGlobalEd2_104 global_104, cGlobalEd2_105 global_105)
        {
            List<sData> al = new List<sData>();

            if (m_preamble_has_run_once_101)
            {
                if (global_101 != null)
                {
                    al.Add(new sData("Used preamble parameters 101", global_101.ToString()));
                }
            }
            if (m_preamble_has_run_once_102)
            {
                if (global_102 != null)
                {
                    al.Add(new sData("Used preamble parameters 102", global_102.ToString()));
                }
            }
            if (m_preamble_has_run_once_103)
            {
                if (global_103 != null)
                {
                    al.Add(new sData("Used preamble parameters 103", global_103.ToString()));
                }
            }
            if (m_preamble_has_run_once_104)
            {
                if (global_104 != null)
                {
                    al.Add(new sData("Used preamble parameters 104", global_104.ToString()));
                }
            }
            if (m_preamble_has_run_once_105)
            {
                if (global_105 != null)
                {
                    al.Add(new sData("Used preamble parameters 105", global_105.ToString()));
                }
            }

            return al;
        }

    }
}
