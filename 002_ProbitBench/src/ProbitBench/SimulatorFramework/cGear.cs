/*
 * Holds the simulated state of DALI control gear and lets a property grid show and edit that state
 * for one or many gears at once. cMultipleGearsPropertyAccessClass wraps a list of per-gear
 * accessors: each getter reads one value from every accessor and reduces the values to a single
 * text, and each setter parses the text once and writes the result to every gear. cGear owns a
 * cBallast102 block and one block for each device type 201 to 211. It fills them through Init,
 * clears part of them through Reset, and builds an independent copy of itself and its blocks
 * through GetCopy. Support flags come from the cDALIWorld the gear belongs to, and visibility
 * changes are pushed out through a registered callback.
 */
using System;
using System.Collections.Generic;

namespace ProbitBench.SimulatorFramework
{
    public partial class cMultipleGearsPropertyAccessClass
    {
        /// <summary>
        /// The accessors whose gears are edited together. Every property below reads from and
        /// writes to all of them. If the list is replaced by null, getters show "-" and setters do
        /// nothing.
        /// </summary>
        public List<cGearPropertyAccessClass> m_gear_access_list = new List<cGearPropertyAccessClass>();

        #region 202 properties

        /// <summary>
        /// Category groups the entry in the property grid and DisplayName is its label. The cYesNo
        /// converter supplies the yes/no choices, so the text passed to the setter is one of that
        /// converter's items.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Inhibit mode active")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus1
        {
            // Reduces the first emergency status flag of all gears to one text. An empty list
            // gives "-". Any gear whose flag differs from the first gear's gives "...". If all
            // gears are null the result is "n.a.", and otherwise it is the yes/no text for the
            // common value.
            get
            {
                if (m_gear_access_list != null)
                {
                    // Starts as null so that a list whose first gear has no value can still be
                    // compared against the others.
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear sets the reference value that every gear, including this
                        // one, is compared against in the loop below.
                        value = m_gear_access_list[0].EmergencyStatus1;
                    }
                    else
                    {
                        return "-";
                    }

                    // The comparison is between nullable bools, so null differs from both true and
                    // false. For example, the flags {true, true, null} give "...", while {null,
                    // null} give "n.a." and {true, true} give the yes text.
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus1 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        // The cast is safe here because the null case has already returned "n.a.".
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Converts the chosen text back to a nullable bool once, then writes that same value
            // to every gear in the list. An empty list changes nothing.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus1 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same display and editing scheme as EmergencyStatus1, applied to the second emergency
        /// status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Function test done and result valid")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus2
        {
            // Returns "-" for an empty list, "..." when the gears disagree, "n.a." when all of
            // them are null, and the yes/no text otherwise.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus2;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus2 != value)
                        {
                            return "...";
                        }
                    }
                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Applies the parsed yes/no value to every gear, so a multi-selection is always left
            // with matching values.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus2 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as EmergencyStatus1, applied to the third emergency status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Duration test done and result valid")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus3
        {
            // The agreement check covers every gear, so one differing gear in a large selection is
            // enough to show "...".
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus3;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus3 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Converts the text once and writes the same nullable bool to every gear.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus3 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as EmergencyStatus1, applied to the fourth emergency status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Battery fully charged")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus4
        {
            // Returns "-" for an empty list, "..." on disagreement, "n.a." for a common null, and
            // the yes/no text otherwise.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus4;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus4 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Writes the parsed value to every gear in the list.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus4 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as EmergencyStatus1, applied to the fifth emergency status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Function test request pending")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus5
        {
            // The first gear's value is the reference; any mismatch returns "..." right away
            // without checking the remaining gears.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus5;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus5 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Writes the parsed value to every gear in the list.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus5 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as EmergencyStatus1, applied to the sixth emergency status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Duration test request pending")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus6
        {
            // Returns "-" for an empty list, "..." on disagreement, "n.a." for a common null, and
            // the yes/no text otherwise.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus6;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus6 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Writes the parsed value to every gear in the list.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus6 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as EmergencyStatus1, applied to the seventh emergency status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Identification active")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus7
        {
            // Returns "-" for an empty list, "..." on disagreement, "n.a." for a common null, and
            // the yes/no text otherwise.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus7;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus7 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Writes the parsed value to every gear in the list.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus7 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as EmergencyStatus1, applied to the eighth emergency status flag.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Emergency status - Physical selected")]
        [System.ComponentModel.TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyStatus8
        {
            // Returns "-" for an empty list, "..." on disagreement, "n.a." for a common null, and
            // the yes/no text otherwise.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? value = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].EmergencyStatus8;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        if (gear_property.EmergencyStatus8 != value)
                        {
                            return "...";
                        }
                    }

                    if (value == null)
                    {
                        return "n.a.";
                    }
                    else
                    {
                        return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem((bool)value);
                    }
                }
                else
                {
                    return "-";
                }
            }
            // Writes the parsed value to every gear in the list.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? emergency_status = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass gear_property in m_gear_access_list)
                    {
                        gear_property.EmergencyStatus8 = emergency_status;
                    }
                }
            }
        }

        /// <summary>
        /// A byte-valued entry with no TypeConverter, so the grid edits it as free text.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Duration test result")]
        public string DurationTestResult
        {
            // Uses the same empty-list and disagreement rules as the status flags. When all gears
            // agree, the common byte, which may be null, is passed to the shared cell converter
            // with the two-minute conversion, and the result is shown as text.
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? value = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].DurationTestResult;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (var gear_property in m_gear_access_list)
                    {
                        if (gear_property.DurationTestResult != value)
                        {
                            return "...";
                        }
                    }

                    // There is no separate "n.a." branch here, so the converter receives the null
                    // case as it is.
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(value, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_TWO_MINUTES).ToString();
                }
                else
                {
                    return "-";
                }
            }
            // Parses the text as a byte in the range 0 to 255. Text such as "256" throws an
            // overflow error, and "..." or "-" throws a format error. Either way the catch returns
            // before the loop, so no gear is changed.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? new_duration_test_result = null;
                    try
                    {
                        new_duration_test_result = (byte)(Convert.ToByte(value));
                    }
                    catch { return; }

                    // The value is written only after parsing succeeds, so every gear receives the
                    // same value.
                    foreach (var gear_property in m_gear_access_list)
                    {
                        gear_property.DurationTestResult = new_duration_test_result;
                    }
                }
            }
        }

        /// <summary>
        /// Same display and editing scheme as DurationTestResult, applied to the rated duration
        /// byte.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Rated duration")]
        public string RatedDuration
        {
            // Returns "-" for an empty list and "..." on disagreement; otherwise the common value
            // goes through the two-minute cell conversion.
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? value = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].RatedDuration;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (var gear_property in m_gear_access_list)
                    {
                        if (gear_property.RatedDuration != value)
                        {
                            return "...";
                        }
                    }

                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(value, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_TWO_MINUTES).ToString();
                }
                else
                {
                    return "-";
                }
            }
            // A failed byte parse returns before any gear is touched. Otherwise every gear gets
            // the parsed value.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? new_rated_duration = null;
                    try
                    {
                        new_rated_duration = (byte)(Convert.ToByte(value));
                    }
                    catch { return; }

                    foreach (var gear_property in m_gear_access_list)
                    {
                        gear_property.RatedDuration = new_rated_duration;
                    }
                }
            }
        }

        /// <summary>
        /// A byte entry shown as a plain number, without the duration conversion.
        /// </summary>
        [System.ComponentModel.Category("5. 202 - emergency lighting")]
        [System.ComponentModel.DisplayName("Extended version number")]
        public string ExtendedVersionNumber202
        {
            // Returns "-" for an empty list, "..." on disagreement, "n.a." when all gears are
            // null, and otherwise the decimal text of the byte, for example 2 gives "2".
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? value = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        value = m_gear_access_list[0].ExtendedVersionNumber202;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (var gear_property in m_gear_access_list)
                    {
                        if (gear_property.ExtendedVersionNumber202 != value)
                        {
                            return "...";
                        }
                    }

                    return ((int?)value == null ? "n.a." : value.ToString());
                }
                else
                {
                    return "-";
                }
            }
            // Text that is not a whole number from 0 to 255 makes the parse throw, and the setter
            // then returns with every gear unchanged.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? new_extended_version_number = null;
                    try
                    {
                        new_extended_version_number = (byte)(Convert.ToByte(value));
                    }
                    catch { return; }

                    foreach (var gear_property in m_gear_access_list)
                    {
                        gear_property.ExtendedVersionNumber202 = new_extended_version_number;
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// One simulated gear: bus, mains and stack flags, bit timings, answer delays, modes, memory
    /// banks, and one state block per device type. The gear number and name identify it to the
    /// visibility callback and the UI.
    /// </summary>
    public class cGear
    {
        #region Constants

        /// <summary>
        /// Range bounds paired as minimum and maximum. The defaults set in Init lie inside them:
        /// 417 is within 1 to 1000, and 2916 and 9166 are within 1 to 65535.
        /// </summary>
        public const ushort GEAR_BIT_TIMING_MIN_VALUE = 1;
        public const ushort GEAR_BIT_TIMING_MAX_VALUE = 1000;
        public const ushort GEAR_ANSWER_DELAY_MIN_VALUE = 1;
        public const ushort GEAR_ANSWER_DELAY_MAX_VALUE = 65535;

        #endregion

        #region Public attributes

        /// <summary>
        /// The world this gear belongs to. When it is null, every Supported property returns false.
        /// </summary>
        public cDALIWorld m_world;

        /// <summary>
        /// Created after Init in the public constructor, and again in GetCopy, so each gear has its
        /// own accessor bound to itself.
        /// </summary>
        public cGearPropertyAccessClass m_property_access;

        /// <summary>
        /// These nullable flags stay null when the gear is built with reset_values false, because
        /// Init then returns before assigning them.
        /// </summary>
        public bool? m_gear_stack_enabled;
        public bool? m_dali_bus_connected;
        public bool? m_gear_application_enabled;
        public bool? m_gear_mains_connected;
        public bool? m_gear_powered;
        /// <summary>
        /// One entry per bit timing, 22 in all. Init, GetCopy and this size must agree, because the
        /// loops use the literal 22.
        /// </summary>
        public ushort?[] m_gear_bit_timings = new ushort?[22];
        public ushort? m_min_gear_answer_delay;
        public ushort? m_max_gear_answer_delay;
        public byte? m_gear_modus;
        /// <summary>
        /// Eleven mode entries. Init clears them with a loop of 11, and GetCopy copies them with
        /// Array.CopyTo into the copy's own array.
        /// </summary>
        public byte?[] m_device_type_modus = new byte?[11];
        internal cMemoryBanks m_memory_banks = new cMemoryBanks();
        public bool m_visible;

        public delegate void dSetVisible(int gear_number, bool visible);
        /// <summary>
        /// Null until SetVisibleCallback is called. While it is null, visibility changes are stored
        /// but not reported.
        /// </summary>
        private dSetVisible m_set_visible_callback;

        /// <summary>
        /// Setting it tells the callback given by SetVisibleCallback.
        /// </summary>
        public bool Visible
        {
            get { return m_visible; }
            // The callback runs on every assignment, even when the value does not change, and it
            // receives the gear number together with the new value.
            set
            {
                m_visible = value;
                if (m_set_visible_callback != null) m_set_visible_callback(m_number, m_visible);
            }
        }

        /// <summary>
        /// True only when the world reports support for type 202 and the 202 block's enabled flag
        /// is exactly true; a null flag counts as disabled.
        /// </summary>
        public bool DT202Enabled
        {
            get { return DT202Supported && (m_202.m_device_type_enabled == true); }
        }

        public int Number { get { return m_number; } }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// One state block per device type. Type 202 is held as cBallast202 and the others through
        /// the cBallast2xx base type. Init, Reset and GetCopy each handle all twelve blocks in the
        /// same order.
        /// </summary>
        public cBallast102 m_102 = new cBallast102();
        public cBallast2xx m_201 = new cBallast201();
        public cBallast202 m_202 = new cBallast202();
        public cBallast2xx m_203 = new cBallast203();
        public cBallast2xx m_204 = new cBallast204();
        public cBallast2xx m_205 = new cBallast205();
        public cBallast2xx m_206 = new cBallast206();
        public cBallast2xx m_207 = new cBallast207();
        public cBallast2xx m_208 = new cBallast208();
        public cBallast2xx m_209 = new cBallast209();
        public cBallast2xx m_210 = new cBallast210();
        public cBallast2xx m_211 = new cBallast211();

        /// <summary>
        /// Support flags are read live from the world on each call rather than cached in the gear,
        /// so a change in the world is seen at once.
        /// </summary>
        public bool DummyResponseFeatureSupported
        {
            get { if (m_world == null) { return false; }; return m_world.DummyResponseFeatureSupported; }
        }

        public bool DT201Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT201Supported; }
        }
        public bool DT202Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT202Supported; }
        }
        public bool DT203Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT203Supported; }
        }
        public bool DT204Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT204Supported; }
        }
        public bool DT205Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT205Supported; }
        }
        public bool DT206Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT206Supported; }
        }
        public bool DT207Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT207Supported; }
        }
        public bool DT208Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT208Supported; }
        }
        public bool DT209Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT209Supported; }
        }
        public bool DT210Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT210Supported; }
        }
        public bool DT211Supported
        {
            get { if (m_world == null) { return false; } return m_world.DT211Supported; }
        }

        #endregion

        #region Internals

        /// <summary>
        /// -1 until a constructor or GetCopy assigns the real number.
        /// </summary>
        internal int m_number = -1;
        internal string m_name = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Init runs before the accessor is created, so the accessor is bound to a gear whose
        /// values are already set. With reset_values false, the nullable fields and arrays stay
        /// null and the blocks keep their own defaults.
        /// </summary>
        public cGear(int number, string name, cDALIWorld world, bool reset_values)
        {
            m_number = number;
            m_name = name;
            m_world = world;
            Init(reset_values);

            m_property_access = new cGearPropertyAccessClass(this);
        }

        /// <summary>
        /// Used only by GetCopy, which sets every field itself. This skips Init and the creation of
        /// an accessor bound to the wrong gear.
        /// </summary>
        private cGear() { }

        #endregion

        /// <summary>
        /// With call_now the callback is told the current visibility at once.
        /// </summary>
        public void SetVisibleCallback(dSetVisible set_visible_callback, bool call_now)
        {
            // Replaces any earlier callback, since a gear holds only one. Passing null stops
            // notifications.
            m_set_visible_callback = set_visible_callback;
            if (call_now && m_set_visible_callback != null) m_set_visible_callback(m_number, m_visible);
        }

        #region Init functions

        /// <summary>
        /// With reset_values false nothing is touched, including the memory banks and device
        /// blocks. With true, every gear field is given its default and each sub-block's Init is
        /// passed the same flag.
        /// </summary>
        public void Init(bool reset_values)
        {
            if (!reset_values)
            {
                return;
            }
            m_gear_stack_enabled = true;
            m_dali_bus_connected = false;
            m_gear_application_enabled = true;
            m_gear_mains_connected = false;
            m_gear_powered = false;
            // Every timing slot gets the same default. The loop bound must match the 22-entry
            // array.
            for (int idx = 0; idx < 22; idx++)
            {
                m_gear_bit_timings[idx] = 417;
            }
            m_min_gear_answer_delay = 2916;
            m_max_gear_answer_delay = 9166;
            // Gear modus 1 is a running gear; no device-type modus is set.
            m_gear_modus = 1;
            // Clears all eleven per-device-type modes to 0.
            for (int idx = 0; idx < 11; idx++)
            {
                m_device_type_modus[idx] = 0;
            }
            // Memory banks and all twelve device blocks are initialised after the gear's own
            // fields, in the same order as Reset and GetCopy.
            m_memory_banks.Init(reset_values);
            m_102.Init(reset_values);
            m_201.Init(reset_values);
            m_202.Init(reset_values);
            m_203.Init(reset_values);
            m_204.Init(reset_values);
            m_205.Init(reset_values);
            m_206.Init(reset_values);
            m_207.Init(reset_values);
            m_208.Init(reset_values);
            m_209.Init(reset_values);
            m_210.Init(reset_values);
            m_211.Init(reset_values);
        }

        /// <summary>
        /// Resets only the memory banks and the device blocks. The gear-level flags, timings,
        /// answer delays, modes, name, number and visibility are left as they are; use Init(true)
        /// to restore those as well.
        /// </summary>
        public void Reset()
        {
            m_memory_banks.Reset();
            m_102.Reset();
            m_201.Reset();
            m_202.Reset();
            m_203.Reset();
            m_204.Reset();
            m_205.Reset();
            m_206.Reset();
            m_207.Reset();
            m_208.Reset();
            m_209.Reset();
            m_210.Reset();
            m_211.Reset();
        }
        #endregion

        /// <summary>
        /// The new gear is attached to the given world, not to this gear's world. The device blocks
        /// are copied through their own GetCopy, and the timing array is copied element by element.
        /// This gives the copy its own array and its own blocks, so editing the copy does not touch
        /// this gear. The copy gets its own property accessor, because a loaded copy becomes the
        /// world the Simulator window shows.
        /// </summary>
        internal cGear GetCopy(cDALIWorld parent_world)
        {
            // Built with the private constructor, so no Init runs and no accessor bound to this
            // gear is created. Every field is assigned below.
            cGear result = new cGear();
            result.m_world = parent_world;
            result.m_name = m_name;
            result.m_number = m_number;
            result.m_gear_stack_enabled = m_gear_stack_enabled;
            result.m_dali_bus_connected = m_dali_bus_connected;
            result.m_gear_application_enabled = m_gear_application_enabled;
            result.m_gear_mains_connected = m_gear_mains_connected;
            result.m_gear_powered = m_gear_powered;
            for (int idx = 0; idx < 22; idx++)
            {
                result.m_gear_bit_timings[idx] = m_gear_bit_timings[idx];
            }
            result.m_min_gear_answer_delay = m_min_gear_answer_delay;
            result.m_max_gear_answer_delay = m_max_gear_answer_delay;
            result.m_gear_modus = m_gear_modus;
            // Copies element by element into the array the new gear already allocated, so the two
            // gears never share this array.
            m_device_type_modus.CopyTo(result.m_device_type_modus, 0);
            result.m_memory_banks = m_memory_banks.GetCopy();
            result.m_visible = m_visible;
            result.m_102 = m_102.GetCopy();
            result.m_201 = m_201.GetCopy();
            result.m_202 = m_202.GetCopy();
            result.m_203 = m_203.GetCopy();
            result.m_204 = m_204.GetCopy();
            result.m_205 = m_205.GetCopy();
            result.m_206 = m_206.GetCopy();
            result.m_207 = m_207.GetCopy();
            result.m_208 = m_208.GetCopy();
            result.m_209 = m_209.GetCopy();
            result.m_210 = m_210.GetCopy();
            result.m_211 = m_211.GetCopy();
            // Created last, after every block is in place, so the accessor sees the copied state.
            result.m_property_access = new cGearPropertyAccessClass(result);

            return result;
        }
    }

    /// <summary>
    /// State of one gear for device type 102: status flags, levels, fade settings, addresses,
    /// groups, 16 scene levels, search address and the three DTR registers. Every field is
    /// nullable, so null can stand for a value that has not been set.
    /// </summary>
    public class cBallast102
    {
        #region Public attributes

        public bool? m_gear_error;
        public bool? m_lamp_failure;
        public bool? m_limit_error;
        public bool? m_fade_in_progress;
        public bool? m_power_failure;
        public bool? m_dapc_sequence_active;
        public bool? m_initialization_active;
        public bool? m_physical_selected;
        public byte? m_version_number;
        public byte? m_device_type;
        public byte? m_physical_minimum_level;
        public byte? m_most_recent_arc_power_level;
        public byte? m_power_on_level;
        public byte? m_system_failure_level;
        public byte? m_minimum_level;
        public byte? m_maximum_level;
        public byte? m_fade_rate;
        public byte? m_fade_time;
        public byte? m_short_address;
        public byte? m_random_address_h;
        public byte? m_random_address_m;
        public byte? m_random_address_l;
        public byte? m_group_0_7;
        public byte? m_group_8_15;
        public byte?[] m_scene_level = new byte?[16];
        public byte? m_arc_power_level;
        public byte? m_search_address_h;
        public byte? m_search_address_m;
        public byte? m_search_address_l;
        public byte? m_dtr;
        public byte? m_dtr1;
        public byte? m_dtr2;

        #endregion

        #region init

        /// <summary>
        /// With reset_values false nothing is changed, and the fields stay at their language
        /// defaults of null.
        /// </summary>
        public void Init(bool reset_values)
        {
            if (!reset_values)
            {
                return;
            }
        // Every status flag starts false.
        m_gear_error = false;
        m_lamp_failure = false;
        m_limit_error = false;
        m_fade_in_progress = false;
        m_power_failure = false;
        m_dapc_sequence_active = false;
        m_initialization_active = false;
        m_physical_selected = false;
        m_version_number = 1;
        m_device_type = 255;
        m_physical_minimum_level = 1;
        m_most_recent_arc_power_level = 254;
        m_power_on_level = 254;
        m_system_failure_level = 254;
        // Must come after the physical minimum is set, because the minimum level is taken from it.
        // Here both end up as 1.
        m_minimum_level = m_physical_minimum_level;
        m_maximum_level = 254;
        m_fade_rate = 7;
        m_fade_time = 0;
        // 255 is written into the short address, each random-address byte and each scene level;
        // the search-address bytes below get the same value written as 0xFF.
        m_short_address = 255;
        m_group_0_7 = 0;
        m_group_8_15 = 0;
        m_random_address_h = 255;
        m_random_address_m = 255;
        m_random_address_l = 255;
        // Each of the 16 scene slots gets the same value. The bound must match the array size.
        for (int scene_idx = 0; scene_idx < 16; scene_idx++)
        {
            m_scene_level[scene_idx] = 255;
        }
        m_arc_power_level = 254;
        m_search_address_h = 0xFF;
        m_search_address_m = 0xFF;
        m_search_address_l = 0xFF;
        // The three DTR registers start at 0.
        m_dtr = 0;
        m_dtr1 = 0;
        m_dtr2 = 0;
        }
        #endregion

        #region Reset

        /// <summary>
        /// Resets levels, fade settings, groups, scenes, random and search addresses, and the
        /// transient flags. It leaves the gear error and lamp failure flags, version number, device
        /// type, physical minimum level, short address and DTR registers unchanged.
        /// </summary>
        public void Reset()
        {
            m_limit_error = false;
            m_fade_in_progress = false;
            m_power_failure = false;
            m_dapc_sequence_active = false;
            m_initialization_active = false;
            m_physical_selected = false;
            m_most_recent_arc_power_level = 254;
            m_power_on_level = 254;
            m_system_failure_level = 254;
            // The minimum level follows the current physical minimum. For example, if the physical
            // minimum was changed to 10, Reset sets the minimum level to 10 rather than to 1.
            m_minimum_level = m_physical_minimum_level;
            m_maximum_level = 254;
            m_fade_rate = 7;
            m_fade_time = 0;
            m_group_0_7 = 0;
            m_group_8_15 = 0;
            m_random_address_h = 255;
            m_random_address_m = 255;
            m_random_address_l = 255;
            for (int scene_idx = 0; scene_idx < 16; scene_idx++)
            {
                m_scene_level[scene_idx] = 255;
            }
            m_arc_power_level = 254;
            m_search_address_h = 0xFF;
            m_search_address_m = 0xFF;
            m_search_address_l = 0xFF;
        }

        #endregion

        /// <summary>
        /// Copies every field into a new block. The scene levels are copied one by one into the new
        /// block's own array, so editing the copy's scenes leaves this block unchanged.
        /// </summary>
        internal cBallast102 GetCopy()
        {
            cBallast102 result = new cBallast102();
            result.m_gear_error = m_gear_error;
            result.m_lamp_failure = m_lamp_failure;
            result.m_limit_error = m_limit_error;
            result.m_fade_in_progress = m_fade_in_progress;
            result.m_power_failure = m_power_failure;
            result.m_dapc_sequence_active = m_dapc_sequence_active;
            result.m_initialization_active = m_initialization_active;
            result.m_physical_selected = m_physical_selected;
            result.m_version_number = m_version_number;
            result.m_device_type = m_device_type;
            result.m_physical_minimum_level = m_physical_minimum_level;
            result.m_most_recent_arc_power_level = m_most_recent_arc_power_level;
            result.m_power_on_level = m_power_on_level;
            result.m_system_failure_level = m_system_failure_level;
            result.m_minimum_level = m_minimum_level;
            result.m_maximum_level = m_maximum_level;
            result.m_fade_rate = m_fade_rate;
            result.m_fade_time = m_fade_time;
            result.m_short_address = m_short_address;
            result.m_group_0_7 = m_group_0_7;
            result.m_group_8_15 = m_group_8_15;
            result.m_random_address_h = m_random_address_h;
            result.m_random_address_m = m_random_address_m;
            result.m_random_address_l = m_random_address_l;
            // The copy's 16-entry scene array was allocated by its field initializer, so only the
            // elements are copied here.
            for (int scene_idx = 0; scene_idx < 16; scene_idx++)
            {
                result.m_scene_level[scene_idx] = m_scene_level[scene_idx];
            }
            result.m_arc_power_level = m_arc_power_level;
            result.m_search_address_h = m_search_address_h;
            result.m_search_address_m = m_search_address_m;
            result.m_search_address_l = m_search_address_l;
            result.m_dtr = m_dtr;
            result.m_dtr1 = m_dtr1;
            result.m_dtr2 = m_dtr2;
            return result;
        }
    }
}
