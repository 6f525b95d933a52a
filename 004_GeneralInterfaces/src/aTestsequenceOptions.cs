/*
 * Models the configurable options of a test sequence: a derived option set returns cOption
 * entries, and each entry holds its current and initial value as text that is read according to
 * its eOptionType. The typed constructors fix the kind of option and its limits, such as length
 * range, allowed texts, true and false words, numeric bounds and rounding. SetOptionValue and
 * SetOptionValueString turn incoming objects or text into the stored string, clamping, rounding,
 * truncating or clearing as the type requires. GetOptionValue and GetOptionValueString parse that
 * string back on every call and apply the bounds again. A per-option null text stands for 'no
 * value' in both directions, and cOptionMeta marks properties with relevance flags and answers
 * whether an option belongs to a preamble or registration selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeneralInterfaces
{
    /// <summary>
    /// Base type of an option set: a derived class builds its cOption entries and hands them out
    /// through GetOptionList. The nested types below carry everything an entry needs, so the base
    /// itself holds no state.
    /// </summary>
    public abstract class aTestsequenceOptions
    {
        /// <summary>
        /// Implemented by each derived option set; whether a new list is built per call is up to
        /// the implementation. GetCopy on each cOption gives an entry that shares no enumeration
        /// array or metadata object with the original.
        /// </summary>
        public abstract List<cOption> GetOptionList();

        /// <summary>
        /// Attribute that AttributeUsage limits to properties. It records one eRelevanceFlag value,
        /// which is read back through GetRelevance or tested with IsRelevantToOneOfThoseFlags, and
        /// cOption also keeps an instance in its m_meta field.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class cOptionMeta : Attribute
        {
            /// <summary>
            /// Bit flags, so values combine with |; for example, PREAMBLE | IN_LOGS_AND_REPORT is 1
            /// + 8 = 9, and HasFlag checks single bits of such a sum.
            /// </summary>
            [Flags]
            public enum eRelevanceFlag
            {
                NONE = 0,
                PREAMBLE = 1,
                REGISTRATION = 2,

                /// <summary>
                /// ALL is exactly 3, the union of the two selection bits only; the higher bits
                /// below are not part of it. IsRelevantToOneOfThoseFlags treats a query equal to 3
                /// as matching every option.
                /// </summary>
                ALL = PREAMBLE | REGISTRATION,

                /// <summary>
                /// Bits 4, 8, 16 and 32 are carried in the value, but IsRelevantToOneOfThoseFlags
                /// never examines them; it looks only at NONE, PREAMBLE and REGISTRATION.
                /// </summary>
                COMMON_GROUP_NAME = 4,
                IN_LOGS_AND_REPORT = 8,
                relevant_for_save_set = 16,
                relevant_for_timing_value = 32,

                // Other spellings the bench uses
                none = NONE, NOT_RELEVANT = NONE,
                /// <summary>
                /// Each alias has the numeric value of the member it names, so Enum.Parse by any
                /// spelling yields the same flag. When such a value is turned back into text, the
                /// enum does not fix which of the equal names is chosen, so compare values, not
                /// names.
                /// </summary>
                preamble_relevant = PREAMBLE, COMMON_ED2_PREAMBLE = PREAMBLE,
                registration_relevant = REGISTRATION,
            }

            /// <summary>
            /// Set once by the constructor; there is no setter, so an instance's relevance never
            /// changes after creation.
            /// </summary>
            private eRelevanceFlag m_relevance;

            /// <summary>
            /// The NONE default lets the attribute be written without arguments. Such an option
            /// matches only a NONE or ALL query in IsRelevantToOneOfThoseFlags.
            /// </summary>
            public cOptionMeta(eRelevanceFlag relevance = eRelevanceFlag.NONE)
            {
                m_relevance = relevance;
            }

            /// <summary>
            /// Returns the flags exactly as given, including bits the relevance test ignores, such
            /// as IN_LOGS_AND_REPORT.
            /// </summary>
            public eRelevanceFlag GetRelevance()
            {
                return m_relevance;
            }

            /// <summary>
            /// Returns true when both sides are NONE, when they share the PREAMBLE bit, when they
            /// share the REGISTRATION bit, or when the query is exactly ALL. Examples: meta 9
            /// (PREAMBLE plus IN_LOGS_AND_REPORT) against PREAMBLE is true through the shared bit.
            /// Meta REGISTRATION against PREAMBLE is false. Meta COMMON_GROUP_NAME (4) against NONE
            /// is false, because the meta side is not NONE. Any meta against ALL (3) is true.
            /// </summary>
            public bool IsRelevantToOneOfThoseFlags(eRelevanceFlag compare_with_flags)
            {
                // An unflagged option answers an unflagged query here. A NONE query against any
                // other meta falls through every test below and returns false, since NONE never
                // equals ALL.
                if (m_relevance.Equals(eRelevanceFlag.NONE) &&
                    compare_with_flags.Equals(eRelevanceFlag.NONE)) {
                    return true;
                }
                // HasFlag tests the single bit, so extra bits on either side, such as 8 or 16, do
                // not stop a match.
                if (m_relevance.HasFlag(eRelevanceFlag.PREAMBLE) &&
                    compare_with_flags.HasFlag(eRelevanceFlag.PREAMBLE)) {
                    return true;
                }
                if (m_relevance.HasFlag(eRelevanceFlag.REGISTRATION) &&
                    compare_with_flags.HasFlag(eRelevanceFlag.REGISTRATION)) {
                    return true;
                }

                // Exact equality: a query of ALL plus another bit, such as 3 | 4 = 7, is not
                // treated as ALL. It still matches any meta carrying PREAMBLE or REGISTRATION
                // through the checks above, but it fails for a NONE meta.
                return compare_with_flags == eRelevanceFlag.ALL;
            }

            /// <summary>
            /// Builds a new attribute with the same flags. The only state is the enum value, so the
            /// copy is fully independent; cOption.GetCopy relies on this for its m_meta.
            /// </summary>
            public cOptionMeta GetCopy()
            {
                return new cOptionMeta(this.GetRelevance());
            }
        }

        /// <summary>
        /// One configurable option whose current and initial values are held as strings and are
        /// read or written according to its eOptionType. The constructor that is chosen fixes the
        /// type and every limit, and nothing changes the type afterwards.
        /// </summary>
        public class cOption
        {
            #region internal values

            /// <summary>
            /// Text that stands for 'no value': a stored value equal to it reads as null, and
            /// writing it clears the value. The initializer 'NULL' stays in effect only for the
            /// switching constructor, which takes no null_string; every other public constructor
            /// overwrites it, even with null.
            /// </summary>
            string m_null_string = "NULL";

            #endregion

            #region constructors  

            /// <summary>
            /// Kept private so that only GetCopy creates a blank instance, which it then fills
            /// field by field.
            /// </summary>
            private cOption()
            {

            }

            /// <summary>
            /// STRING option. The length bounds are enforced when SetOptionValue writes a value: a
            /// text that is too short or too long clears the value, and a negative bound disables
            /// that side.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                string init_value,
                int string_min_length = 0,
                int string_max_length = 256,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.STRING;
                m_null_string = null_string;
                m_init_value = init_value;
                // The initial value is stored as given, without the length checks SetOptionValue
                // applies, and GetOptionValue returns STRING values without checking length
                // either.
                m_value = m_init_value; 
                m_string_min_length = string_min_length;
                m_string_max_length = string_max_length;
            }

            /// <summary>
            /// ENUMERATION option: enumeration_values lists the only accepted texts, and the given
            /// array reference is stored as is. init_value is not checked against the list, but
            /// GetOptionValue returns null for a stored text that is not in it.
            /// </summary>
            public cOption(
                string id_name, 
                string category,
                string view_name, 
                string description,
                string null_string,
                string init_value,
                string[] enumeration_values,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.ENUMERATION;
                m_null_string = null_string;
                m_init_value = init_value; 
                m_value = m_init_value; 
                m_enumeration_values = enumeration_values;
            }

            /// <summary>
            /// BOOL option: the value is stored as false_string or true_string, so the words shown
            /// to a user can differ from True and False. allow_null_string adds the null text as a
            /// third choice in the generated enumeration list.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                bool? init_value,
                string false_string,
                string true_string, 
                bool allow_null_string,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.BOOL;
                m_false_string = false_string;
                m_true_string = true_string;
                m_bool_type_allow_null = allow_null_string; 
                m_null_string = null_string;
                // A null init_value leaves m_init_value null, so the option starts with no value
                // and GetOptionValue returns null.
                if (init_value != null) {
                    if (init_value == false) {
                        m_init_value = m_false_string;
                    } else if (init_value == true) {
                        m_init_value = m_true_string;
                    }
                }
                m_value = m_init_value;
                
                // The list order is always the false word, then the true word, then the null text
                // when it is allowed; for example, 'Off', 'On', 'NULL'. Enumerations hands out
                // this array for BOOL options just as for ENUMERATION options.
                List<string> e_values = new List<string>();
                e_values.Add(m_false_string);
                e_values.Add(m_true_string);
                if (m_bool_type_allow_null) {
                    e_values.Add(m_null_string); 
                }
                m_enumeration_values = e_values.ToArray();
            }

            /// <summary>
            /// INTEGER32 option: min and max are kept as text and parsed again whenever the value
            /// is read or written, and a null bound means that side is unlimited. init_value is not
            /// clamped here; for example, init 150 with max 100 is stored as '150' but read as 100.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                int? init_value,
                int? min,
                int? max,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.INTEGER32;
                // Only bounds that are given get recorded; a missing one stays null, which the
                // parsing code treats as no limit.
                if (min != null) {
                    m_number_min_value = min.ToString();
                }
                if (max != null) {
                    m_number_max_value = max.ToString();
                }
                m_null_string = null_string;
                if (init_value != null) {
                    m_init_value = init_value.ToString();
                }
                m_value = m_init_value;
            }

            /// <summary>
            /// UINTEGER32 option: the same scheme as the signed constructor, with bounds and
            /// initial value parsed back through Convert.ToUInt32 on every read.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                uint? init_value,
                uint? min,
                uint? max,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.UINTEGER32;
                if (min != null) {
                    m_number_min_value = min.ToString();
                }
                if (max != null) {
                    m_number_max_value = max.ToString();
                }
                m_null_string = null_string;
                if (init_value != null) {
                    m_init_value = init_value.ToString();
                }
                m_value = m_init_value;
            }

            /// <summary>
            /// INTEGER64 option: the same text-stored bounds and unclamped initial value, parsed
            /// back with Convert.ToInt64.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name,
                string description,
                string null_string,
                long? init_value,
                long? min,
                long? max,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.INTEGER64;
                if (min != null) {
                    m_number_min_value = min.ToString();
                }
                if (max != null) {
                    m_number_max_value = max.ToString();
                }
                m_null_string = null_string;
                if (init_value != null) {
                    m_init_value = init_value.ToString();
                }
                m_value = m_init_value;
            }

            /// <summary>
            /// UINTEGER64 option: the same scheme, parsed back with Convert.ToUInt64.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                ulong? init_value,
                ulong? min,
                ulong? max,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.UINTEGER64;
                if (min != null) {
                    m_number_min_value = min.ToString();
                }
                if (max != null) {
                    m_number_max_value = max.ToString();
                }
                m_null_string = null_string;
                if (init_value != null) {
                    m_init_value = init_value.ToString();
                }
                m_value = m_init_value;
            }

            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                double? init_value,
                double? min,
                double? max,
                int digits, 
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta; 
                m_type = eOptionType.DOUBLE;
                if (min != null) {
                    m_number_min_value = min.ToString();
                }
                if (max != null) {
                    m_number_max_value = max.ToString();
                }
                // Decimal places that Math.Round uses on every read and write. Math.Round accepts
                // only 0 to 15 digits and throws ArgumentOutOfRangeException otherwise, and
                // GetOptionValue does not catch that exception.
                m_number_round_digits_value = digits;
                m_null_string = null_string;
                if (init_value != null) {
                    m_init_value = init_value.ToString();
                }
                m_value = m_init_value;
            }

            /// <summary>
            /// SWITCHING option: it takes no null_string, so the null text stays 'NULL'. The flags
            /// are stored as the decimal text of their long value; for example, SWITCH1 |
            /// LAB_2_MAINS is 65536 + 1 and is stored as '65537'.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                eSwitchMappingValue init_value,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta; 
                m_type = eOptionType.SWITCHING;
                m_init_value = ((long)init_value).ToString();
                m_value = m_init_value; 
            }

            /// <summary>
            /// FILE option: paths longer than 65535 characters are cut when they are written.
            /// </summary>
            public cOption(
                string id_name,
                string category,
                string view_name, 
                string description,
                string null_string,
                cOptionMeta meta = null)
            {
                m_id_name = id_name;
                m_category = category;
                m_view_name = view_name;
                m_description = description;
                m_meta = meta;
                m_type = eOptionType.FILE;               
                m_null_string = null_string;
                // m_init_value is never assigned in this constructor and is still null, so a file
                // option starts with no value and InitValue returns null.
                m_value = m_init_value;
                m_string_min_length = 0;
                m_string_max_length = 65535;
            }


            #endregion

            /// <summary>
            /// Field-by-field copy through the private constructor. Strings are shared, which is
            /// enough because they cannot change. The enumeration array and the meta object are
            /// duplicated, so changing the copy's array or meta leaves the original untouched.
            /// </summary>
            public cOption GetCopy()
            {
                // The blank instance starts with the field initializers, including null text
                // 'NULL' and maximum length 256, and each of them is overwritten below.
                cOption copy = new cOption();
                copy.m_id_name = this.m_id_name;
                copy.m_category = this.m_category;
                copy.m_view_name = this.m_view_name;
                copy.m_description = this.m_description;
                if (this.m_meta == null) {
                    copy.m_meta = null;
                } else {
                    copy.m_meta = this.m_meta.GetCopy();
                }
                copy.m_type = this.m_type;
                copy.m_value = this.m_value;
                copy.m_null_string = m_null_string;
                copy.m_init_value = this.m_init_value;
                if (this.m_enumeration_values != null) {
                    // Copying through a List yields a new array with the same entries, so the two
                    // options no longer share the array that Enumerations exposes.
                    List<string> e_copy = new List<string>(this.m_enumeration_values);
                    copy.m_enumeration_values = e_copy.ToArray();
                } else {
                    copy.m_enumeration_values = null;
                }
                copy.m_false_string = this.m_false_string;
                copy.m_true_string = this.m_true_string;
                copy.m_bool_type_allow_null = this.m_bool_type_allow_null;
                copy.m_number_min_value = this.m_number_min_value;
                copy.m_number_max_value = this.m_number_max_value;
                copy.m_number_round_digits_value = this.m_number_round_digits_value;
                copy.m_string_min_length = this.m_string_min_length;
                copy.m_string_max_length = this.m_string_max_length;

                return copy;
            }

            #region internal values

            /// <summary>
            /// Only IDName exposes the identifier. Category, view name, description and meta are
            /// public fields that callers can change directly, and ToString reads them at the time
            /// of the call.
            /// </summary>
            private string m_id_name;
            public string m_category;
            public string m_view_name;
            public string m_description;
            public cOptionMeta m_meta;

            /// <summary>
            /// Set once by a constructor; every read and write switches on it.
            /// </summary>
            private eOptionType m_type; 
            /// <summary>
            /// The only mutable value state, held as text and null when no value is set. Every
            /// typed read parses it again.
            /// </summary>
            private string m_value;
            /// <summary>
            /// The starting text from the constructor. SetOptionValue never changes it, and GetCopy
            /// carries it over.
            /// </summary>
            private string m_init_value;

            // string type specific
            private int m_string_min_length = 0;
            /// <summary>
            /// Defaults used unless a constructor overrides them: the STRING constructor takes its
            /// own limits, and FILE sets 0 and 65535.
            /// </summary>
            private int m_string_max_length = 256;

            // enumeration type specific
            private string[] m_enumeration_values;

            // bool type specific
            private string m_false_string = "False";
            private string m_true_string = "True";
            /// <summary>
            /// The BOOL constructor always overwrites this from allow_null_string. It only controls
            /// whether the null text joins the enumeration list.
            /// </summary>
            private bool m_bool_type_allow_null = true;

            // number type specific
            private string m_number_min_value;
            private string m_number_max_value;
            /// <summary>
            /// One decimal place unless the DOUBLE constructor sets another count; only the DOUBLE
            /// branches use it.
            /// </summary>
            private int m_number_round_digits_value = 1;

            #endregion

            #region general option type

            /// <summary>
            /// Selects how m_value is parsed and checked. GetOptionValue and SetOptionValue have a
            /// case for each member except STRING, which their default branches handle.
            /// </summary>
            public enum eOptionType
            {
                STRING,
                ENUMERATION,
                BOOL,
                INTEGER32,
                UINTEGER32,
                INTEGER64,
                UINTEGER64,
                DOUBLE,
                SWITCHING,
                FILE
            }

            public string IDName {
                get
                {
                    return m_id_name;
                }
            }

            public eOptionType OptionType {
                get {
                    return m_type;
                }
            }

            #endregion

            #region enumeration type

            /// <summary>
            /// Flag set of switch and output states held in a long. Bit layout: bit 0 is mains, bit
            /// 8 mains DC mode, bits 16 to 21 the digital switches, bits 24 to 29 their inverted
            /// forms, bits 32 to 35 the digital outputs, and bits 40 to 43 their inverted forms.
            /// ALL_DIGITAL_SWITCHES is therefore 0x3F0000 = 4128768, and ALL_DIGITAL_OUTS is
            /// 0xF00000000 = 64424509440.
            /// </summary>
            [System.Flags]
            public enum eSwitchMappingValue : long
            {
                NONE = 0,

                /// <summary>
                /// Shifts below 32 can use an int literal, because the result fits in an int before
                /// it widens to long.
                /// </summary>
                MAINS_SWITCH = 1 << (0 + 0),
                MAINS_SWITCH_DC_MODE = 1 << (0 + 8),

                // digital input switching
                DIGITAL_SWITCH_0 = 1 << (16 + 0),
                DIGITAL_SWITCH_1 = 1 << (16 + 1),
                DIGITAL_SWITCH_2 = 1 << (16 + 2),
                DIGITAL_SWITCH_3 = 1 << (16 + 3),
                DIGITAL_SWITCH_4 = 1 << (16 + 4),
                DIGITAL_SWITCH_5 = 1 << (16 + 5),
                /// <summary>
                /// Each inverted form sits eight bits above its plain switch; for example,
                /// DIGITAL_SWITCH_2 is at bit 18 and DIGITAL_SWITCH_2_INVERT at bit 26.
                /// </summary>
                DIGITAL_SWITCH_0_INVERT = 1 << (24 + 0),
                DIGITAL_SWITCH_1_INVERT = 1 << (24 + 1),
                DIGITAL_SWITCH_2_INVERT = 1 << (24 + 2),
                DIGITAL_SWITCH_3_INVERT = 1 << (24 + 3),
                DIGITAL_SWITCH_4_INVERT = 1 << (24 + 4),
                DIGITAL_SWITCH_5_INVERT = 1 << (24 + 5),

                // digital output switching
                DIGITAL_OUT_0 = 1L << (32 + 0),
                /// <summary>
                /// Outputs at bit 32 and above need the 1L literal. Shifting an int uses only the
                /// low five bits of the count, so 1 &lt;&lt; 32 would give 1 and collide with
                /// MAINS_SWITCH.
                /// </summary>
                DIGITAL_OUT_1 = 1L << (32 + 1),
                DIGITAL_OUT_2 = 1L << (32 + 2),
                DIGITAL_OUT_3 = 1L << (32 + 3),
                DIGITAL_OUT_0_INVERT = 1L << (40 + 0),
                DIGITAL_OUT_1_INVERT = 1L << (40 + 1),
                DIGITAL_OUT_2_INVERT = 1L << (40 + 2),
                DIGITAL_OUT_3_INVERT = 1L << (40 + 3),

                // Other spellings the bench uses (numbering from 1, or by test system)
                NO_CHANGE = NONE,
                /// <summary>
                /// Each alias has the same value as its target, so combining an alias with its
                /// target adds nothing: SWITCH1 | DIGITAL_SWITCH_0 is still 65536. Enum.Parse in
                /// SetOptionValue accepts any of these spellings.
                /// </summary>
                LAB_2_MAINS = MAINS_SWITCH,
                MAINS_SWITCH_DC_SOURCE = MAINS_SWITCH_DC_MODE, LAB_2_MAINS_DC_MODE = MAINS_SWITCH_DC_MODE,
                SWITCH1 = DIGITAL_SWITCH_0, SWITCH_1 = DIGITAL_SWITCH_0, LAB_1_SWITCH_1 = DIGITAL_SWITCH_0,
                SWITCH2 = DIGITAL_SWITCH_1, LAB_1_SWITCH_2 = DIGITAL_SWITCH_1,
                SWITCH3 = DIGITAL_SWITCH_2, LAB_1_SWITCH_3 = DIGITAL_SWITCH_2,
                SWITCH4 = DIGITAL_SWITCH_3, LAB_1_SWITCH_4 = DIGITAL_SWITCH_3,
                SWITCH5 = DIGITAL_SWITCH_4, LAB_1_SWITCH_5 = DIGITAL_SWITCH_4,
                SWITCH6 = DIGITAL_SWITCH_5, LAB_1_SWITCH_6 = DIGITAL_SWITCH_5,
                SWITCH1_INVERT = DIGITAL_SWITCH_0_INVERT, LAB_1_SWITCH_1_INVERT = DIGITAL_SWITCH_0_INVERT,
                SWITCH2_INVERT = DIGITAL_SWITCH_1_INVERT, LAB_1_SWITCH_2_INVERT = DIGITAL_SWITCH_1_INVERT,
                SWITCH3_INVERT = DIGITAL_SWITCH_2_INVERT, LAB_1_SWITCH_3_INVERT = DIGITAL_SWITCH_2_INVERT,
                SWITCH4_INVERT = DIGITAL_SWITCH_3_INVERT, LAB_1_SWITCH_4_INVERT = DIGITAL_SWITCH_3_INVERT,
                SWITCH5_INVERT = DIGITAL_SWITCH_4_INVERT, LAB_1_SWITCH_5_INVERT = DIGITAL_SWITCH_4_INVERT,
                SWITCH6_INVERT = DIGITAL_SWITCH_5_INVERT, LAB_1_SWITCH_6_INVERT = DIGITAL_SWITCH_5_INVERT,
                DIGITAL_OUT1 = DIGITAL_OUT_0, LAB_2_DIGITAL_OUT_1 = DIGITAL_OUT_0,
                DIGITAL_OUT2 = DIGITAL_OUT_1, LAB_2_DIGITAL_OUT_2 = DIGITAL_OUT_1,
                DIGITAL_OUT3 = DIGITAL_OUT_2, LAB_2_DIGITAL_OUT_3 = DIGITAL_OUT_2,
                DIGITAL_OUT4 = DIGITAL_OUT_3, LAB_2_DIGITAL_OUT_4 = DIGITAL_OUT_3,
                DIGITAL_OUT1_INVERT = DIGITAL_OUT_0_INVERT, LAB_2_DIGITAL_OUT_1_INVERT = DIGITAL_OUT_0_INVERT,
                DIGITAL_OUT2_INVERT = DIGITAL_OUT_1_INVERT, LAB_2_DIGITAL_OUT_2_INVERT = DIGITAL_OUT_1_INVERT,
                DIGITAL_OUT3_INVERT = DIGITAL_OUT_2_INVERT, LAB_2_DIGITAL_OUT_3_INVERT = DIGITAL_OUT_2_INVERT,
                DIGITAL_OUT4_INVERT = DIGITAL_OUT_3_INVERT, LAB_2_DIGITAL_OUT_4_INVERT = DIGITAL_OUT_3_INVERT,
            }

            // all digital switches as sum
            public const eSwitchMappingValue ALL_DIGITAL_SWITCHES = (eSwitchMappingValue.DIGITAL_SWITCH_0 | eSwitchMappingValue.DIGITAL_SWITCH_1 | eSwitchMappingValue.DIGITAL_SWITCH_2 | eSwitchMappingValue.DIGITAL_SWITCH_3 | eSwitchMappingValue.DIGITAL_SWITCH_4 | eSwitchMappingValue.DIGITAL_SWITCH_5);

            // all digital outputs as sum
            public const eSwitchMappingValue ALL_DIGITAL_OUTS = (eSwitchMappingValue.DIGITAL_OUT_0 | eSwitchMappingValue.DIGITAL_OUT_1 | eSwitchMappingValue.DIGITAL_OUT_2 | eSwitchMappingValue.DIGITAL_OUT_3);

            #endregion

            #region general access methods

            /// <summary>
            /// BOOL counts as an enumeration because its constructor builds a list of the false,
            /// true and, optionally, null texts.
            /// </summary>
            public bool IsEnumerationType {
                get {
                    return m_type == eOptionType.ENUMERATION || m_type == eOptionType.BOOL;
                }
            }

            /// <summary>
            /// Returns the stored array itself rather than a copy, so changes a caller makes to it
            /// change the accepted values of this option. Every other type gets null.
            /// </summary>
            public string[] Enumerations {
                get {
                    if (IsEnumerationType) {
                        return m_enumeration_values;
                    } else {
                        return null;
                    }
                }
            }

            public bool IsSwitchingType {
                get
                {
                    return m_type == eOptionType.SWITCHING;
                }
            }

            public bool IsFileType {
                get
                {
                    return m_type == eOptionType.FILE;
                }
            }

            /// <summary>
            /// The text that clears the value when written, and that GetOptionValueString returns
            /// for an unset value.
            /// </summary>
            public string NullString {
                get {
                    return m_null_string;
                }
            }

            /// <summary>
            /// The constructor's starting text, unchanged by later writes. It is null for FILE
            /// options and for numeric or BOOL options built with a null init_value.
            /// </summary>
            public string InitValue {
                get {
                    return m_init_value;
                }
            }

            /// <summary>
            /// Uses the longest form, with both category and description.
            /// </summary>
            public override string ToString()
            {
                return this.ToString(true, true);
            }

            /// <summary>
            /// Puts ' - ' after the category and one space before the description. For example,
            /// category 'Power', view name 'Voltage' and description '(V)' give 'Power - Voltage
            /// (V)', 'Power - Voltage', 'Voltage (V)' or 'Voltage' for the four flag combinations.
            /// </summary>
            public string ToString(bool include_category, bool include_description)
            {
                if (include_category) {
                    if (include_description) {
                        return m_category + " - " + m_view_name + " " + m_description;
                    } else { 
                        return m_category + " - " + m_view_name;
                    }
                } else {
                    if (include_description) {
                        return m_view_name + " " + m_description;
                    } else {
                        return m_view_name;
                    }
                }
            }

            /// <summary>
            /// Text form of the typed value. It goes through GetOptionValue, so numbers come back
            /// clamped and rounded and may differ from the stored text, and any unset or unreadable
            /// value becomes the null text.
            /// </summary>
            public string GetOptionValueString()
            {
                object value_obj = GetOptionValue();
                if (value_obj == null) {
                    return m_null_string;
                }

                // A bool from the BOOL branch is turned back into the option's own words instead
                // of True or False, so writing the result with SetOptionValueString restores the
                // same value.
                if (m_type == eOptionType.BOOL) {
                    if ((bool)value_obj == false) {
                        value_obj = m_false_string;
                    } else if ((bool)value_obj == true) {
                        value_obj = m_true_string;
                    }
                }

                // Other types use the value's ToString: numbers in the current culture, and
                // switching flags as enum names or a number. SetOptionValue accepts both forms for
                // a switching option.
                string value = value_obj.ToString();
                return value;
            }

            /// <summary>
            /// Passes the null text on as null, which SetOptionValue clears just like the null text
            /// itself. Any other text goes to SetOptionValue for type-specific parsing, and its
            /// success flag is returned.
            /// </summary>
            public bool SetOptionValueString(string new_value)
            {
                if (new_value == m_null_string) {
                    return SetOptionValue(null);
                }

                return SetOptionValue(new_value); 
            }

            /// <summary>
            /// Parses m_value into the option's type on each call and returns it boxed.
            /// ENUMERATION, FILE and STRING return a string, BOOL a bool, the number types an int,
            /// uint, long, ulong or double, and SWITCHING an eSwitchMappingValue. Returns null when
            /// no value is set and, for enumeration, bool and number types, for text that does not
            /// parse or is not allowed.
            /// </summary>
            public object GetOptionValue()
            {
                if (m_value == null) {
                    return null;
                }
                // The null text counts as unset even if it was stored, for example as a
                // constructor's init_value.
                if (m_value == m_null_string) {
                    return null;
                }

                switch (m_type) {
                    // Exact, case-sensitive comparison against each entry; a stored text that is
                    // not in the list reads as null.
                    case eOptionType.ENUMERATION: {
                            string my_value = null;
                            if (m_enumeration_values != null) {
                                foreach (string e_val in m_enumeration_values) {
                                    if (e_val == m_value) {
                                        my_value = m_value;
                                        break;
                                    }
                                }
                            }                         
                            if (my_value == null) {
                                return null;
                            } else {
                                return my_value;
                            }
                        }
                    // Only the two words map to bool. Any other text, such as 'True' when the
                    // words are 'On' and 'Off', reads as null.
                    case eOptionType.BOOL: {
                            bool? return_val = null;
                            if (m_value == m_false_string) {
                                return_val = false;
                            } else if (m_value == m_true_string) {
                                return_val = true;
                            }
                            if (return_val == null) {
                                return null;
                            } else {
                                return return_val;
                            }
                        }
                    // Bounds are parsed again on each read, and an unreadable bound is ignored; an
                    // unreadable value gives null. The value is then clamped: with min 0 and max
                    // 100, '-5' reads as 0, '150' as 100 and 'abc' as null.
                    case eOptionType.INTEGER32: {
                            int? min_val = null;
                            int? max_val = null;
                            int? my_value = null;

                            if (m_number_min_value != null) {
                                try {
                                    min_val = Convert.ToInt32(m_number_min_value);
                                } catch {
                                    min_val = null;
                                }
                            }
                            if (m_number_max_value != null) {
                                try {
                                    max_val = Convert.ToInt32(m_number_max_value);
                                } catch {
                                    max_val = null;
                                }
                            }
                            // Convert.ToInt32 throws for non-numeric text and for numbers outside
                            // the int range, and both cases read as null.
                            try {
                                my_value = Convert.ToInt32(m_value); 
                            } catch {
                                my_value = null;
                            }

                            if (my_value == null) {
                                return null;
                            } else {
                                // Clamping on read means a stored value outside the range, such as
                                // one set by the constructor, is never handed out as it is.
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }

                                return my_value;
                            }
                        }
                    // The same parse-and-clamp steps with uint. A negative text such as '-1' fails
                    // Convert.ToUInt32 and reads as null rather than being clamped to min.
                    case eOptionType.UINTEGER32: {
                            uint? min_val = null;
                            uint? max_val = null;
                            uint? my_value = null;

                            if (m_number_min_value != null) {
                                try {
                                    min_val = Convert.ToUInt32(m_number_min_value);
                                } catch {
                                    min_val = null;
                                }
                            }
                            if (m_number_max_value != null) {
                                try {
                                    max_val = Convert.ToUInt32(m_number_max_value);
                                } catch {
                                    max_val = null;
                                }
                            }
                            try {
                                my_value = Convert.ToUInt32(m_value);
                            } catch {
                                my_value = null;
                            }

                            if (my_value == null) {
                                return null;
                            } else {
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }

                                return my_value;
                            }
                        }
                    // The same parse-and-clamp steps with long.
                    case eOptionType.INTEGER64: {
                            long? min_val = null;
                            long? max_val = null;
                            long? my_value = null;

                            if (m_number_min_value != null) {
                                try {
                                    min_val = Convert.ToInt64(m_number_min_value);
                                } catch {
                                    min_val = null;
                                }
                            }
                            if (m_number_max_value != null) {
                                try {
                                    max_val = Convert.ToInt64(m_number_max_value);
                                } catch {
                                    max_val = null;
                                }
                            }
                            try {
                                my_value = Convert.ToInt64(m_value);
                            } catch {
                                my_value = null;
                            }

                            if (my_value == null) {
                                return null;
                            } else {
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }

                                return my_value;
                            }
                        }
                    // The same steps with ulong; negative text reads as null.
                    case eOptionType.UINTEGER64: {
                            ulong? min_val = null;
                            ulong? max_val = null;
                            ulong? my_value = null;

                            if (m_number_min_value != null) {
                                try {
                                    min_val = Convert.ToUInt64(m_number_min_value);
                                } catch {
                                    min_val = null;
                                }
                            }
                            if (m_number_max_value != null) {
                                try {
                                    max_val = Convert.ToUInt64(m_number_max_value);
                                } catch {
                                    max_val = null;
                                }
                            }
                            try {
                                my_value = Convert.ToUInt64(m_value);
                            } catch {
                                my_value = null;
                            }

                            if (my_value == null) {
                                return null;
                            } else {
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }

                                return my_value;
                            }
                        }
                    // The same parse-and-clamp steps, followed by rounding. For example, with max
                    // 10 and 1 digit, '12.34' reads as 10 and '3.46' as 3.5.
                    case eOptionType.DOUBLE: {
                            double? min_val = null;
                            double? max_val = null;
                            double? my_value = null;

                            if (m_number_min_value != null) {
                                try {
                                    min_val = Convert.ToDouble(m_number_min_value);
                                } catch {
                                    min_val = null;
                                }
                            }
                            if (m_number_max_value != null) {
                                try {
                                    max_val = Convert.ToDouble(m_number_max_value);
                                } catch {
                                    max_val = null;
                                }
                            }
                            try {
                                my_value = Convert.ToDouble(m_value);
                            } catch {
                                my_value = null;
                            }

                            if (my_value == null) {
                                return null;
                            } else {
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }

                                // Math.Round with a digit count rounds midpoints to even by
                                // default, so 0.25 with one digit gives 0.2.
                                my_value = Math.Round((double)my_value, m_number_round_digits_value);
                                return my_value;
                            }
                        }
                    // Unparseable text reads as NONE (0) instead of null. A valid number is cast
                    // to the enum even if it combines bits that no member names.
                    case eOptionType.SWITCHING: {
                            long my_value = 0;
                            try {
                                my_value = Convert.ToInt64(m_value);
                            } catch {
                                my_value = 0;
                            }

                            return (eSwitchMappingValue)my_value;
                        }
                    // Returns the stored path text as it is; the length limit was applied when it
                    // was written.
                    case eOptionType.FILE:
                        {
                            string my_value = m_value;
                            if (my_value == null) {
                                return null;                                
                            }
                            return my_value;
                        }
                    // Only STRING reaches this branch. The text is returned without checking the
                    // length limits again.
                    default: { 
                        string my_value = m_value;
                        if (my_value == null) {
                            return null;                            
                        } 
                        return my_value; 
                        }
                }
            }

            /// <summary>
            /// Converts new_value to the option's stored text and returns true when the option
            /// accepted it. Runtime types the branch does not accept, and texts not in the list,
            /// leave m_value unchanged and return false; unparseable strings also return false.
            /// Numbers are clamped into range rather than rejected, so a true result does not mean
            /// the value was kept exactly.
            /// </summary>
            public bool SetOptionValue(object new_value)
            {
                // Null and the null text both clear the value and succeed whatever the type.
                if (new_value == null) {
                    m_value = null;
                    return true;
                }

                // Exact type check, so only a real string is compared to the null text; an object
                // whose ToString happens to give that text is not.
                if (new_value.GetType() == typeof(string)) {
                    if ((string)new_value == m_null_string) {
                        m_value = null;
                        return true;
                    }
                }
                
                switch (m_type) {
                    // Compares the ToString of the incoming object with each entry, so a
                    // non-string object is accepted when its text matches an entry exactly.
                    case eOptionType.ENUMERATION: {
                            string new_value_string = new_value.ToString();
                            if (m_enumeration_values != null) {
                                foreach (string e_val in m_enumeration_values) {
                                    if (e_val == new_value_string) {
                                        m_value = new_value_string;
                                        return true;
                                    }
                                }
                            }
                            break;
                        }
                    // Strings are first matched against the option's own words, then tried with
                    // Convert.ToBoolean, which accepts 'True' and 'False' in any case. For
                    // example, with the words 'On' and 'Off', both 'On' and 'true' store 'On',
                    // while 'yes' returns false.
                    case eOptionType.BOOL: {
                            if (new_value.GetType() == typeof(string)) {
                                if ((string)new_value == m_false_string) {
                                    new_value = false;
                                } else if ((string)new_value == m_true_string) {
                                    new_value = true;
                                }
                                if (new_value.GetType() == typeof(string)) {
                                    try {
                                        new_value = Convert.ToBoolean((string)new_value);
                                    } catch { 
                                        new_value = "";
                                        return false;
                                    }
                                }
                            }

                            // Only a bool reaches storage; other runtime types, such as an int 1,
                            // fall through to the final return false.
                            if (new_value.GetType() == typeof(bool) ||
                                new_value.GetType() == typeof(bool?)) {
                                bool? my_value = (bool)new_value;
                                if (my_value == false) {
                                    m_value = m_false_string;
                                    return true;
                                } else if (my_value == true) {
                                    m_value = m_true_string;
                                    return true;
                                }              
                            } 
                            break;
                        }
                    // Strings go through Convert.ToInt32. Text that is not a number, or is outside
                    // the int range, returns false without changing the value.
                    case eOptionType.INTEGER32: {
                            if (new_value.GetType() == typeof(string)) {
                                try {
                                    new_value = Convert.ToInt32((string)new_value);
                                } catch { 
                                    new_value = "";
                                    return false;
                                }
                            }
                            
                            // Only an int is accepted here; a long or a double passed directly
                            // reaches return false, even when its number would fit.
                            if (new_value.GetType() == typeof(Int32) ||
                                new_value.GetType() == typeof(Int32?)) {
                                Int32? my_value = (Int32)new_value;
                                Int32? min_val = null;
                                Int32? max_val = null;
                                if (m_number_min_value != null) {
                                    try {
                                        min_val = Convert.ToInt32(m_number_min_value);
                                    } catch {
                                        min_val = null;
                                    }
                                }
                                if (m_number_max_value != null) {
                                    try {
                                        max_val = Convert.ToInt32(m_number_max_value);
                                    } catch {
                                        max_val = null;
                                    }
                                }
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }
                                // Stores the clamped number. For example, with min 0 and max 100,
                                // the value 250 is stored as '100' and the call reports true.
                                m_value = my_value.ToString();
                                return true;
                            }
                            break;
                        }
                    // The same steps as INTEGER32 with uint. A negative string fails
                    // Convert.ToUInt32 and returns false, and only a uint object is accepted.
                    case eOptionType.UINTEGER32: {
                            if (new_value.GetType() == typeof(string)) {
                                try {
                                    new_value = Convert.ToUInt32((string)new_value);
                                } catch {
                                    new_value = "";
                                    return false;
                                }
                            }

                            if (new_value.GetType() == typeof(UInt32) ||
                                new_value.GetType() == typeof(UInt32?)) {
                                UInt32? my_value = (UInt32)new_value;
                                UInt32? min_val = null;
                                UInt32? max_val = null;
                                if (m_number_min_value != null) {
                                    try {
                                        min_val = Convert.ToUInt32(m_number_min_value);
                                    } catch {
                                        min_val = null;
                                    }
                                }
                                if (m_number_max_value != null) {
                                    try {
                                        max_val = Convert.ToUInt32(m_number_max_value);
                                    } catch {
                                        max_val = null;
                                    }
                                }
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }
                                m_value = my_value.ToString();
                                return true;
                            }
                            break;
                        }
                    // The same scheme with long.
                    case eOptionType.INTEGER64: {
                            if (new_value.GetType() == typeof(string)) {
                                try {
                                    new_value = Convert.ToInt64((string)new_value);
                                } catch {
                                    new_value = "";
                                    return false;
                                }
                            }

                            // An int is also accepted here and widened by Convert.ToInt64, so a
                            // plain boxed 5 works without a long suffix.
                            if (new_value.GetType() == typeof(Int32) ||
                                new_value.GetType() == typeof(Int32?) ||
                                new_value.GetType() == typeof(Int64) ||
                                new_value.GetType() == typeof(Int64?)) {
                                Int64? my_value = Convert.ToInt64(new_value);
                                Int64? min_val = null;
                                Int64? max_val = null;
                                if (m_number_min_value != null) {
                                    try {
                                        min_val = Convert.ToInt64(m_number_min_value);
                                    } catch {
                                        min_val = null;
                                    }
                                }
                                if (m_number_max_value != null) {
                                    try {
                                        max_val = Convert.ToInt64(m_number_max_value);
                                    } catch {
                                        max_val = null;
                                    }
                                }
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }
                                m_value = my_value.ToString();
                                return true;
                            }
                            break;
                        }
                    // The same scheme with ulong.
                    case eOptionType.UINTEGER64: {
                            if (new_value.GetType() == typeof(string)) {
                                try {
                                    new_value = Convert.ToUInt64((string)new_value);
                                } catch {
                                    new_value = "";
                                    return false;
                                }
                            }

                            // Accepts uint or ulong objects; a signed int such as 5 is not among
                            // them and returns false.
                            if (new_value.GetType() == typeof(UInt32) ||
                                new_value.GetType() == typeof(UInt32?) ||
                                new_value.GetType() == typeof(UInt64) ||
                                new_value.GetType() == typeof(UInt64?)) {
                                UInt64? my_value = Convert.ToUInt64(new_value);
                                UInt64? min_val = null;
                                UInt64? max_val = null;
                                if (m_number_min_value != null) {
                                    try {
                                        min_val = Convert.ToUInt64(m_number_min_value);
                                    } catch {
                                        min_val = null;
                                    }
                                }
                                if (m_number_max_value != null) {
                                    try {
                                        max_val = Convert.ToUInt64(m_number_max_value);
                                    } catch {
                                        max_val = null;
                                    }
                                }
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }
                                m_value = my_value.ToString();
                                return true;
                            }
                            break;
                        }
                    case eOptionType.DOUBLE: {
                            if (new_value.GetType() == typeof(string)) {
                                try {
                                    new_value = Convert.ToDouble((string)new_value);
                                } catch {
                                    new_value = "";
                                    return false;
                                }
                            }

                            // Accepts double or int objects; float, long and decimal fall through
                            // to return false.
                            if (new_value.GetType() == typeof(double) ||
                                new_value.GetType() == typeof(double?) ||
                                new_value.GetType() == typeof(int) ||
                                new_value.GetType() == typeof(int?)) {
                                double? my_value = Convert.ToDouble(new_value);
                                double? min_val = null;
                                double? max_val = null;
                                if (m_number_min_value != null) {
                                    try {
                                        min_val = Convert.ToDouble(m_number_min_value);
                                    } catch {
                                        min_val = null;
                                    }
                                }
                                if (m_number_max_value != null) {
                                    try {
                                        max_val = Convert.ToDouble(m_number_max_value);
                                    } catch {
                                        max_val = null;
                                    }
                                }
                                if (min_val != null) {
                                    if (my_value < min_val) {
                                        my_value = min_val;
                                    }
                                }
                                if (max_val != null) {
                                    if (my_value > max_val) {
                                        my_value = max_val;
                                    }
                                }

                                // Because rounding follows clamping, the stored text already has
                                // at most the configured decimal places. For example, with min 0,
                                // max 10 and 1 digit, 12.34 is stored as '10' and 3.456 as '3.5'.
                                my_value = Math.Round((double)my_value, m_number_round_digits_value);
                                m_value = my_value.ToString();
                                return true;
                            }
                            break;
                        }
                    // Strings are tried first as a decimal long, then as enum names; anything else
                    // returns false without changing the value.
                    case eOptionType.SWITCHING: {
                            if (new_value.GetType() == typeof(string)) {
                                bool parse_successful = false;
                                string text_string = (string)new_value;
                                // parse_successful is still false at this point, so the number
                                // parse always runs first; '65537' is taken as a number and never
                                // reaches Enum.Parse.
                                if (parse_successful == false) {
                                    try {
                                        new_value = Convert.ToInt64(text_string);
                                        parse_successful = true;
                                    } catch {
                                        parse_successful = false;
                                    }
                                }
                                if (parse_successful == false) {
                                    try {
                                        // Enum.Parse accepts a single name, or a comma-separated
                                        // list of names combined with OR, and matches
                                        // case-sensitively. For example, 'SWITCH1, LAB_2_MAINS'
                                        // gives 65537.
                                        new_value = Enum.Parse(typeof(eSwitchMappingValue), text_string);
                                        if (new_value != null) {
                                            parse_successful = new_value.GetType() == typeof(eSwitchMappingValue);
                                        }
                                    } catch {
                                        parse_successful = false;
                                    }
                                }
                                if (parse_successful == false) {
                                    new_value = "";
                                    return false;
                                }
                            }

                            // Only long and eSwitchMappingValue objects are stored; an int such as
                            // 1 falls through to return false.
                            if (new_value.GetType() == typeof(long) || 
                                new_value.GetType() == typeof(eSwitchMappingValue)) {
                                // Unboxing a boxed eSwitchMappingValue as long works because long
                                // is the enum's underlying type. The decimal text stored here is
                                // what GetOptionValue parses back.
                                long long_val = (long)new_value;
                                m_value = long_val.ToString();
                                return true;
                            }
                            break;
                        }
                    // FILE values are never rejected: text longer than m_string_max_length is cut
                    // to that length, so a 70000-character path keeps its first 65535 characters.
                    // m_string_min_length is not checked.
                    case eOptionType.FILE:
                        {
                            // A negative limit turns truncation off.
                            if (m_string_max_length >= 0) {
                                if (new_value.ToString().Length > m_string_max_length) {
                                    m_value = new_value.ToString().Substring(0, m_string_max_length);
                                } else {
                                    m_value = new_value.ToString();
                                }
                            } else {
                                m_value = new_value.ToString();
                            }
                            return true;
                        }
                    // STRING values outside the length range are not cut but cleared: with limits
                    // 3 and 10, 'ab' and a 12-character text both leave the value null. The method
                    // still reports true, so a caller sees the clearing only by reading the value
                    // back. A negative limit disables that check.
                    default: {
                            if (m_string_min_length >= 0) {
                                if (new_value.ToString().Length < m_string_min_length) {
                                    m_value = null;
                                    return true;
                                }
                            }
                            if (m_string_max_length >= 0) {
                                if (new_value.ToString().Length > m_string_max_length) {
                                    m_value = null;
                                    return true;
                                }
                            }
                            m_value = new_value.ToString(); 
                            return true;
                        }
                }
                // Reached through break when the runtime type or the text was not accepted;
                // m_value keeps its previous content.
                return false;
            }

            #endregion
        }
    }
}
