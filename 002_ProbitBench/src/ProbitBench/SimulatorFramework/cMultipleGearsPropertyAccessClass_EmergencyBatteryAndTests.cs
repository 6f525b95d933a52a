/*
 * Presents a whole selection of gear objects as one set of string properties, so one edit in a
 * property grid reaches every gear in m_gear_access_list. Each getter takes the first gear's value
 * as the reference and walks the list. It yields "-" when the list is null or empty and "..." as
 * soon as any gear differs; otherwise it shows the shared value. The plain numeric and yes/no
 * getters show "n.a." when every gear lacks a value, while the timing and charge getters pass the
 * shared value to cDataGridCell.ConvertToValue with a conversion mode. Each setter parses the text
 * once, before touching any gear, and then assigns the result to every gear in list order.
 */
using System;
using System.ComponentModel;

namespace ProbitBench.SimulatorFramework
{    
    public partial class cMultipleGearsPropertyAccessClass
    {
        /// <summary>
        /// Category groups the property in the grid and DisplayName is its label. The leading
        /// digits in the category text keep the groups in order when categories are sorted by name.
        /// </summary>
        [Category("3. 102 - basic control gear"), DisplayName("Version number")]
        public string VersionNumber
        {
            // Example: versions {8, 8} show "8", {8, 9} show "...", and {null, null} show "n.a.".
            get
            {
                // A null list and an empty list both show "-", so the grid cannot tell having no
                // selection apart from selecting nothing.
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear is the reference value. The loop below also compares that
                        // gear with itself, which always matches, so the outcome depends only on
                        // the other gears.
                        v = m_gear_access_list[0].VersionNumber;
                    }
                    else
                    {
                        return "-";
                    }
                    // Two values match only when both HasValue and the underlying value agree,
                    // because GetValueOrDefault alone would treat null as 0. Example: for {null,
                    // 0} both defaults are 0 but HasValue is false against true, so "..." is
                    // returned. The loop returns at the first mismatch.
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.VersionNumber.GetValueOrDefault() != v.GetValueOrDefault() || g.VersionNumber.HasValue != v.HasValue)
                            return "...";
                    // Reaching this line means every gear equals v, so v stands for the whole
                    // selection. A byte prints as plain decimal, so 200 shows as "200".
                    return v == null ? "n.a." : v.Value.ToString(); 
                }
                return "-";
            }
            // Convert.ToByte accepts only whole numbers from 0 to 255. "12" sets 12, "256"
            // overflows and "abc" fails to parse, and either exception returns before any gear is
            // written. The placeholder texts "-", "..." and "n.a." fail the same way, so
            // committing a mixed field unchanged leaves the gears alone.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    // A null string makes Convert.ToByte return 0 instead of throwing, so null
                    // sets every gear to 0.
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    // Parsing is finished before this loop starts, so a parse failure changes none
                    // of the gears.
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.VersionNumber = v;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same aggregation and parsing rules as VersionNumber, applied to each gear's
        /// DeviceType byte.
        /// </summary>
        [Category("3. 102 - basic control gear"), DisplayName("Device type")]
        public string DeviceType
        {
            // Example: device types {6, 6, 6} show "6". Adding a gear whose DeviceType is null
            // makes the result "...", because HasValue differs even though the default values
            // match.
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].DeviceType;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.DeviceType.GetValueOrDefault() != v.GetValueOrDefault() || g.DeviceType.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : v.Value.ToString(); 
                }
                return "-";
            }
            // An empty string raises FormatException, so clearing the field leaves every
            // DeviceType as it was. This setter can only assign a number, since v is never still
            // null once the loop is reached.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.DeviceType = v;
                    }
                }
            }
        }

        /// <summary>
        /// This property sits in its own category group. The getter and setter follow the byte
        /// pattern, so 0 to 255 parse and anything else is dropped.
        /// </summary>
        [Category("4. 201 - flourescent lamp"), DisplayName("Extended version number")]
        public string ExtendedVersionNumber201
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].ExtendedVersionNumber201;
                    }
                    else
                    {
                        return "-";
                    }
                    // With gears {3, 3, 4}, the third gear ends the loop with "..."; any gears
                    // after it are not compared.
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.ExtendedVersionNumber201.GetValueOrDefault() != v.GetValueOrDefault() || g.ExtendedVersionNumber201.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : v.Value.ToString(); 
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    // Convert.ToByte allows leading and trailing white space and a sign, so " 7 "
                    // sets 7 and "+7" sets 7, while "-1" overflows and is ignored.
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.ExtendedVersionNumber201 = v;
                    }
                }
            }
        }

        [Category("5. 202 - emergency lighting"), DisplayName("Emergency level")]
        public string EmergencyLevel
        {
            // Each of the three level properties reports one shared byte. A gear with an unset
            // level counts as a mismatch against gears that have one, and the field shows "n.a."
            // only when no gear has a level.
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].EmergencyLevel;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.EmergencyLevel.GetValueOrDefault() != v.GetValueOrDefault() || g.EmergencyLevel.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : v.Value.ToString(); 
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    // Negative text such as "-5" parses but does not fit a byte, so the
                    // OverflowException is caught and nothing changes.
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.EmergencyLevel = v;
                    }
                }
            }
        }

        [Category("5. 202 - emergency lighting"), DisplayName("Emergency minimum level")]
        public string EmergencyMinLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].EmergencyMinLevel;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.EmergencyMinLevel.GetValueOrDefault() != v.GetValueOrDefault() || g.EmergencyMinLevel.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : v.Value.ToString(); 
                }
                return "-";
            }
            // The minimum, maximum and emergency levels are written independently. Nothing here
            // relates one of them to the others.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.EmergencyMinLevel = v;
                    }
                }
            }
        }

        [Category("5. 202 - emergency lighting"), DisplayName("Emergency maximum level")]
        public string EmergencyMaxLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].EmergencyMaxLevel;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.EmergencyMaxLevel.GetValueOrDefault() != v.GetValueOrDefault() || g.EmergencyMaxLevel.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : v.Value.ToString(); 
                }
                return "-";
            }
            // Like the other byte setters, a valid value goes to every gear, e.g. "254" sets 254
            // on all of them. A failed parse returns silently, with no message to the grid.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.EmergencyMaxLevel = v;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the level properties, the display goes through cDataGridCell.ConvertToValue with
        /// the CONVERT_BYTE_TO_HALF_MINUTES mode, and that result's ToString is what the grid
        /// shows.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Prolong time")]
        public string ProlongTime
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].ProlongTime;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.ProlongTime.GetValueOrDefault() != v.GetValueOrDefault() || g.ProlongTime.HasValue != v.HasValue)
                            return "...";
                    // There is no "n.a." branch here. When every gear agrees, v is handed to
                    // ConvertToValue even if it is null, so what an all-unset selection shows
                    // depends on that call. The empty-list and mismatch checks run first, so "-"
                    // and "..." never reach ConvertToValue.
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_TO_HALF_MINUTES).ToString();
                }
                return "-";
            }
            // The text must be a plain whole number from 0 to 255, and it is stored in the gear's
            // ProlongTime byte as entered. Text carrying a unit or a decimal point fails to parse
            // and is ignored.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.ProlongTime = v;
                    }
                }
            }
        }

        /// <summary>
        /// The display uses the CONVERT_BYTE_254_TO_PERCENTAGE mode of ConvertToValue. The checks
        /// for a null list, an empty list and a mismatch work as in the plain byte getters.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Battery charge")]
        public string BatteryCharge
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].BatteryCharge;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.BatteryCharge.GetValueOrDefault() != v.GetValueOrDefault() || g.BatteryCharge.HasValue != v.HasValue)
                            return "...";
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE).ToString();
                }
                return "-";
            }
            // The stored byte is entered directly as 0 to 255. Text such as "50%" fails
            // Convert.ToByte and leaves every gear unchanged.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.BatteryCharge = v;
                    }
                }
            }
        }

        /// <summary>
        /// The cYesNo type converter is attached for the grid. cYesNo.GetItem translates both ways:
        /// from a bool to display text in the getter, and from text back to bool? in the setter.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Battery charge enabled"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string BatteryChargeEnabled
        {
            // Flags compare like the bytes: {true, true} shows cYesNo's text for true, {true,
            // false} or {true, null} shows "...", and all null shows "n.a.".
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].BatteryChargeEnabled;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.BatteryChargeEnabled.GetValueOrDefault() != v.GetValueOrDefault() || g.BatteryChargeEnabled.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            // There is no try/catch here, so whatever GetItem returns, null included, is written
            // to every gear. GetItem runs before the loop, so if it throws, the exception reaches
            // the caller with no gear written.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.BatteryChargeEnabled = v;
                    }
                }
            }
        }

        /// <summary>
        /// The value is held as UInt16, so stored times up to 65535 fit, and the getter formats it
        /// with the CONVERT_TO_SECONDS mode.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Battery full charge time")]
        public string BatteryFullChargeTime
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    UInt16? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].BatteryFullChargeTime;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.BatteryFullChargeTime.GetValueOrDefault() != v.GetValueOrDefault() || g.BatteryFullChargeTime.HasValue != v.HasValue)
                            return "...";
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_SECONDS).ToString(); 
                }
                return "-";
            }
            // Every space and every lowercase 's' are removed before parsing, so "120 s" becomes
            // "120" and sets 120, while "2 S" keeps the capital and fails. A null string throws on
            // Replace inside the try and is ignored, unlike the byte setters, where null becomes
            // 0.
            set
            {
                if (m_gear_access_list != null)
                {
                    UInt16? v = null;
                    // Values above 65535, such as "70000", overflow UInt16 and are dropped,
                    // leaving every gear unchanged.
                    try { v = Convert.ToUInt16(value.Replace(" ", "").Replace("s", "")); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.BatteryFullChargeTime = v;
                    }
                }
            }
        }

        [Category("5. 202 - emergency lighting"), DisplayName("Battery discharge enabled"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string BatteryDischargeEnabled
        {
            // This getter reads each gear's BatteryDischargeEnabled flag separately from
            // BatteryChargeEnabled, and the two flags can be set to any combination.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].BatteryDischargeEnabled;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.BatteryDischargeEnabled.GetValueOrDefault() != v.GetValueOrDefault() || g.BatteryDischargeEnabled.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            // As with the charge flag, the text is converted once by cYesNo.GetItem and the same
            // bool? goes to every gear, so a null result clears the flag on all of them.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.BatteryDischargeEnabled = v;
                    }
                }
            }
        }

        [Category("5. 202 - emergency lighting"), DisplayName("Battery full discharge time")]
        public string BatteryFullDischargeTime
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    UInt16? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].BatteryFullDischargeTime;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.BatteryFullDischargeTime.GetValueOrDefault() != v.GetValueOrDefault() || g.BatteryFullDischargeTime.HasValue != v.HasValue)
                            return "...";
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_SECONDS).ToString();
                }
                return "-";
            }
            // The same text clean-up as BatteryFullChargeTime applies: " 3 600 s " loses every
            // space and the 's', becoming "3600", which sets 3600.
            set
            {
                if (m_gear_access_list != null)
                {
                    UInt16? v = null;
                    try { v = Convert.ToUInt16(value.Replace(" ", "").Replace("s", "")); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.BatteryFullDischargeTime = v;
                    }
                }
            }
        }

        /// <summary>
        /// This is a UInt16 property shown through the CONVERT_TO_SECONDS mode, like the two
        /// battery times. Only the property read from and written to each gear differs.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Function test duration")]
        public string FunctionTestDuration
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    UInt16? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].FunctionTestDuration;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.FunctionTestDuration.GetValueOrDefault() != v.GetValueOrDefault() || g.FunctionTestDuration.HasValue != v.HasValue)
                            return "...";
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_SECONDS).ToString();
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    UInt16? v = null;
                    // Every lowercase 's' is removed, not only a trailing unit, so text like "5s5"
                    // becomes "55" and is accepted.
                    try { v = Convert.ToUInt16(value.Replace(" ", "").Replace("s", "")); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.FunctionTestDuration = v;
                    }
                }
            }
        }

        /// <summary>
        /// This is a byte property shown through the CONVERT_TO_DAYS mode, and the mismatch and
        /// empty-list rules match the other getters.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Function test interval")]
        public string FunctionTestInterval
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].FunctionTestInterval;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.FunctionTestInterval.GetValueOrDefault() != v.GetValueOrDefault() || g.FunctionTestInterval.HasValue != v.HasValue)
                            return "...";
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_DAYS).ToString();
                }
                return "-";
            }
            // Unlike the UInt16 timing setters, no unit stripping happens here, so "7 d" fails to
            // parse and only a bare number such as "7" is stored.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.FunctionTestInterval = v;
                    }
                }
            }
        }

        /// <summary>
        /// This is a byte property shown through the CONVERT_TO_WEEKS mode of ConvertToValue.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Duration test interval")]
        public string DurationTestInterval
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].DurationTestInterval;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.DurationTestInterval.GetValueOrDefault() != v.GetValueOrDefault() || g.DurationTestInterval.HasValue != v.HasValue)
                            return "...";
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue(v, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_WEEKS).ToString();
                }
                return "-";
            }
            // The byte allows stored intervals from 0 to 255. Entering "52" sets 52 on every gear
            // in the list.
            set
            {
                if (m_gear_access_list != null)
                {
                    byte? v = null;
                    try { v = Convert.ToByte(value); }
                    catch { return; }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.DurationTestInterval = v;
                    }
                }
            }
        }

        /// <summary>
        /// Exposed as a yes/no field whose setter writes the converted flag to every gear, so one
        /// choice sets StartFunctionTest on the whole selection together.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Start function test"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string StartFunctionTest
        {
            // The getter reports what each gear currently holds. As soon as one gear's flag
            // differs from the first gear's, the field shows "...".
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].StartFunctionTest;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.StartFunctionTest.GetValueOrDefault() != v.GetValueOrDefault() || g.StartFunctionTest.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.StartFunctionTest = v;
                    }
                }
            }
        }

        /// <summary>
        /// This flag is aggregated and written exactly like StartFunctionTest, but through each
        /// gear's StartDurationTest property, so the two flags can differ across a selection.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Start duration test"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string StartDurationTest
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].StartDurationTest;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.StartDurationTest.GetValueOrDefault() != v.GetValueOrDefault() || g.StartDurationTest.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.StartDurationTest = v;
                    }
                }
            }
        }

        /// <summary>
        /// Features1, Features2 and Features3 are three separate bool flags, each aggregated on its
        /// own. The grid can therefore show "..." for one feature and a clear value for another.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Integral ECG"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features1
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].Features1;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.Features1.GetValueOrDefault() != v.GetValueOrDefault() || g.Features1.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.Features1 = v;
                    }
                }
            }
        }
        
        /// <summary>
        /// This flag is read and written through each gear's Features2 property, following the same
        /// yes/no rules as Features1.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Maintained CG"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features2
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].Features2;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.Features2.GetValueOrDefault() != v.GetValueOrDefault() || g.Features2.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.Features2 = v;
                    }
                }
            }
        }

        /// <summary>
        /// This flag uses each gear's Features3 property. A setter call here changes only Features3
        /// on every gear and leaves the other two feature flags alone.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Switched maintained CG"), TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features3
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? v = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        v = m_gear_access_list[0].Features3;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                        if (g.Features3.GetValueOrDefault() != v.GetValueOrDefault() || g.Features3.HasValue != v.HasValue)
                            return "...";
                    return v == null ? "n.a." : SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(v.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? v = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass g in m_gear_access_list)
                    {
                        g.Features3 = v;
                    }
                }
            }
        }
    }
}
