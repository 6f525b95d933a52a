/*
 * Presents a whole selection of gears as one property-grid object. Each getter reads one member
 * from every entry in m_gear_access_list and reduces the values to a single display string. It
 * returns "-" for a null or empty list, "..." when the gears disagree, "n.a." when all gears hold
 * null, and otherwise the shared value. Each setter converts the edited text once and writes that
 * result to every gear, so after an edit all gears agree. Three properties are yes/no flags
 * handled through cPropertyGrid.cYesNo, and sixteen, Scene0 to Scene15, are byte values.
 */
using System;
using System.ComponentModel;

using SupportLibrary.PropertyGrid;

namespace ProbitBench.SimulatorFramework
{
    public partial class cMultipleGearsPropertyAccessClass
    {
        /// <summary>
        /// PowerFailure maps each gear's bool? PowerFailure to one grid row. The cYesNo
        /// TypeConverter makes the grid offer its fixed choices, and the accessors translate
        /// between that text and the nullable flag.
        /// </summary>
        [DisplayName("Power failure")]
        [TypeConverter(typeof(cPropertyGrid.cYesNo))]
        [Category("3. 102 - basic control gear")]
        public string PowerFailure
        {
            // The checks run in a fixed order: no list, empty list, disagreement, all-null, shared
            // value. The cast at the end is reached only after null has been ruled out.
            get
            {
                // With no list bound the row shows "-" instead of throwing when Count is read.
                if (m_gear_access_list == null) return "-";
                bool? val = null;
                // The first gear's value is the reference the others are compared against. With
                // zero gears there is nothing to show, so "-" is returned here too.
                if (m_gear_access_list.Count>0) val = m_gear_access_list[0].PowerFailure; else return "-";
                // The loop also visits index 0, which always matches itself, so a single gear
                // never yields "...". The comparison uses the lifted bool? operator: null equals
                // null but differs from true or false. Example: [true, true, false] returns "..."
                // at the third gear, and [null, true] returns it at the second.
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.PowerFailure != val) return "...";
                // This is reached only when every gear holds the same value. If that value is
                // null, as with [null, null], the cast below would throw, so "n.a." is returned
                // first.
                if (val==null) return "n.a.";
                // val is known to be non-null here, so the cast succeeds and the shared flag
                // becomes the matching cYesNo text.
                return cPropertyGrid.cYesNo.GetItem((bool)val);
            }
            // The edited text is converted once, before the loop, so every gear receives the
            // identical value. The getter then no longer reports "...".
            set
            {
                // An edit with no list bound is dropped. An empty list passes this check, but the
                // loop then changes nothing.
                if (m_gear_access_list == null) return;
                bool? val = cPropertyGrid.cYesNo.GetItem(value);
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.PowerFailure = val;
            }
        }

        /// <summary>
        /// LimitError applies the same read-all, write-all scheme as PowerFailure to each gear's
        /// LimitError flag.
        /// </summary>
        [TypeConverter(typeof(cPropertyGrid.cYesNo))]
        [Category("3. 102 - basic control gear")]
        [DisplayName("Limit error")]
        public string LimitError
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                bool? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].LimitError; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.LimitError != val) return "...";
                // As in PowerFailure, an all-null selection shows "n.a." before the non-null cast.
                if (val == null) return "n.a.";
                return cPropertyGrid.cYesNo.GetItem((bool)val);
            }
            set
            {
                if (m_gear_access_list == null) return;
                // Whatever cYesNo returns for the chosen text is written as is, with no separate
                // validation step.
                bool? val = cPropertyGrid.cYesNo.GetItem(value);
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.LimitError = val;
            }
        }

        /// <summary>
        /// PhysicalSelected repeats the yes/no pattern for each gear's PhysicalSelected flag.
        /// </summary>
        [DisplayName("Physical selected")]
        [Category("3. 102 - basic control gear")]
        [TypeConverter(typeof(cPropertyGrid.cYesNo))]
        public string PhysicalSelected
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                bool? val = null;
                // The first gear's flag is the reference, and an empty list shows "-".
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].PhysicalSelected; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.PhysicalSelected != val) return "...";
                if (val == null) return "n.a.";
                return cPropertyGrid.cYesNo.GetItem((bool)val);
            }
            set
            {
                if (m_gear_access_list == null) return;
                bool? val = cPropertyGrid.cYesNo.GetItem(value);
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.PhysicalSelected = val;
            }
        }

        /// <summary>
        /// Scene0 aggregates each gear's byte? Scene_0. It has no TypeConverter, so the grid edits
        /// it as free text, and the accessors convert between that text and a byte.
        /// </summary>
        [DisplayName("Scene 0")]
        [Category("3. 102 - basic control gear")]
        public string Scene0
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                // As with the flags, the first gear's value is the reference and an empty list
                // yields "-".
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_0; else return "-";
                // Lifted byte? comparison: 5 and 5 match, while 5 and null or 5 and 7 differ and
                // end the scan with "...".
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_0 != val) return "...";
                if (val == null) return "n.a.";
                // The shared byte is shown in decimal, so 200 becomes "200".
                return ((byte)val).ToString();
            }
            // Unlike the yes/no setters, this setter requires the text to parse as a byte before
            // any gear is touched.
            set
            {
                if (m_gear_access_list == null) return;
                // val always receives a value from the conversion before the loop runs, because a
                // failed conversion returns first.
                byte? val = null;
                // Convert.ToByte accepts 0 through 255, so "42" gives 42. "256" or "-1" throw
                // OverflowException, "abc" or "..." throw FormatException, and a null string
                // converts to 0. Any exception returns with every gear unchanged, so confirming
                // the "..." marker keeps mixed values as they were.
                try { val = Convert.ToByte(value); }
                catch { return; }
                // Every gear gets the same byte, so the getter afterwards shows that number
                // instead of "...".
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_0 = val;
            }
        }

        /// <summary>
        /// Scene1 through Scene15 follow Scene0 exactly. Each differs only in its display name and
        /// in the gear member it uses, whose number matches the property's.
        /// </summary>
        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 1")]
        public string Scene1
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                // Gears with Scene_1 values [5, 5] show "5", [5, 7] show "...", and [null, null]
                // show "n.a.".
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_1; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_1 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                // Input of "300" overflows a byte and is rejected without changing any gear's
                // Scene_1.
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_1 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 2")]
        public string Scene2
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_2; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_2 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_2 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 3")]
        public string Scene3
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                // An empty list stops here with "-", and the loop below only runs when at least
                // one gear exists.
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_3; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_3 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_3 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 4")]
        public string Scene4
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_4; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_4 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                // The conversion is all-or-nothing: gears are written only after the text has
                // parsed, so no gear is left half-updated.
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_4 = val;
            }
        }

        [DisplayName("Scene 5")]
        [Category("3. 102 - basic control gear")]
        public string Scene5
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_5; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_5 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_5 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 6")]
        public string Scene6
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_6; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_6 != val) return "...";
                // Returned only when all gears agree on null; a mixed null and numeric set has
                // already returned "...".
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_6 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 7")]
        public string Scene7
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_7; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_7 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                // Text such as "12.5" fails with FormatException and leaves Scene_7 unchanged
                // everywhere.
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_7 = val;
            }
        }

        [DisplayName("Scene 8")]
        [Category("3. 102 - basic control gear")]
        public string Scene8
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_8; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_8 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_8 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 9")]
        public string Scene9
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_9; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_9 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_9 = val;
            }
        }

        [DisplayName("Scene 10")]
        [Category("3. 102 - basic control gear")]
        public string Scene10
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_10; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_10 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                // A value of "0" is valid and is written to every gear; it differs from null,
                // which the getter shows as "n.a.".
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_10 = val;
            }
        }

        [Category("3. 102 - basic control gear")]
        [DisplayName("Scene 11")]
        public string Scene11
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_11; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_11 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_11 = val;
            }
        }

        [DisplayName("Scene 12")]
        [Category("3. 102 - basic control gear")]
        public string Scene12
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_12; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_12 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_12 = val;
            }
        }

        [DisplayName("Scene 13")]
        [Category("3. 102 - basic control gear")]
        public string Scene13
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_13; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_13 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_13 = val;
            }
        }

        [DisplayName("Scene 14")]
        [Category("3. 102 - basic control gear")]
        public string Scene14
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                // Even when only the last gear differs, the scan still returns "..." as soon as it
                // reaches that gear.
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_14; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_14 != val) return "...";
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                try { val = Convert.ToByte(value); }
                catch { return; }
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_14 = val;
            }
        }

        /// <summary>
        /// Scene15 is the last scene property and follows the same pattern, bound to each gear's
        /// Scene_15.
        /// </summary>
        [DisplayName("Scene 15")]
        [Category("3. 102 - basic control gear")]
        public string Scene15
        {
            get
            {
                if (m_gear_access_list == null) return "-";
                byte? val = null;
                if (m_gear_access_list.Count > 0) val = m_gear_access_list[0].Scene_15; else return "-";
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    if (gear_access.Scene_15 != val) return "...";
                // The null check must come before the cast on the next line, which would throw for
                // a null byte?.
                if (val == null) return "n.a.";
                return ((byte)val).ToString();
            }
            set
            {
                if (m_gear_access_list == null) return;
                byte? val = null;
                // "255" is the largest accepted input and "256" is rejected, so Scene_15 always
                // receives a value from 0 to 255.
                try { val = Convert.ToByte(value); }
                catch { return; }
                // Every gear receives the parsed value, so a selection that showed "..." reports
                // the single number after this write.
                foreach (cGearPropertyAccessClass gear_access in m_gear_access_list)
                    gear_access.Scene_15 = val;
            }
        }

    }
}
