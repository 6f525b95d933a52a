/*
 * Exposes the emergency-lighting feature flags, failure-status flags and emergency-mode flags of a
 * selection of gears as string properties, so a property grid can show and edit them as one. Each
 * property follows the same pattern over m_gear_access_list. The getter takes the first gear's
 * nullable bool as a reference and walks all gears. It returns one yes/no text when they agree,
 * "..." when any gear differs, "n.a." when all are null, and "-" when the list is null or empty.
 * The setter converts the chosen text back to a nullable bool through cYesNo and writes it to
 * every gear. The System.ComponentModel attributes control how the grid groups, labels and
 * converts each property.
 */
using System.ComponentModel;

namespace ProbitBench.SimulatorFramework
{
    public partial class cMultipleGearsPropertyAccessClass
    {
        #region 202 - emergency lighting
        /// <summary>
        /// Category places the property under the emergency-lighting heading of the grid, and
        /// DisplayName supplies its label there. TypeConverter lets the grid edit the string
        /// through the cYesNo converter. The leading number in the category text affects where the
        /// grid places this group when categories are sorted by name.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Auto test capable")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features4
        {
            // Folds one flag from all selected gears into a single display string, so one grid row
            // can stand for a multi-gear selection. Each read walks the list once, so its cost
            // grows with the number of selected gears.
            get
            {
                // The null check must come before Count is read. A null list falls through to the
                // final "-" return instead of throwing.
                if (m_gear_access_list != null)
                {
                    // g is the reference value that the other gears are compared against. It is
                    // nullable because a gear may hold no value for this flag.
                    bool? g = null;
                    // An empty list has no reference gear, so it is shown as "-", the same text as
                    // a null list.
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].Features4;
                    else
                        return "-";
                    // The loop also visits gear 0, which always matches itself, so the result
                    // depends only on whether the remaining gears equal it. The walk stops at the
                    // first mismatch.
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // This uses lifted nullable inequality: null against null counts as equal,
                        // while null against true or false counts as different. Example: gears
                        // true, true, null return "..." when the third gear is reached, while
                        // gears false, false pass the whole loop.
                        if (c.Features4 != g)
                            return "...";
                    }
                    // Reached only when every gear holds the same value. If that shared value is
                    // null there is nothing to convert, so "n.a." is shown. Example: two gears
                    // that both hold null give "n.a.".
                    if (g == null)
                        return "n.a.";
                    // g.Value cannot throw here because the null case returned just above. The
                    // bool overload of cYesNo.GetItem turns the value into the text the converter
                    // presents.
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                // Reached only when m_gear_access_list is null.
                return "-";
            }
            // Applies one edited text to the whole selection at once, rather than to a single
            // gear.
            set
            {
                // With a null list the edit is dropped without any error. With an empty list the
                // loop below has nothing to write.
                if (m_gear_access_list != null)
                {
                    // The string overload of GetItem maps the grid text back to a nullable bool.
                    // Whatever it yields, null included, is written unchanged to each gear.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    // Every gear is written, including those that already held the value, because
                    // no comparison is made first.
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.Features4 = g;
                    }
                }
            }
        }


        /// <summary>
        /// Same category and converter as Features4, so the two rows sit together in the grid.
        /// Editing this row changes Features5 on every selected gear.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Adjustable emergency level supported")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features5
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].Features5;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Example: a selection of one gear always passes this loop, so that gear's
                        // own value is shown directly, or "n.a." if it holds null.
                        if (c.Features5 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The conversion runs once, before the loop, so every gear receives the
                    // identical result.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.Features5 = g;
                    }
                }
            }
        }

        
        /// <summary>
        /// Shares the emergency-lighting category and the yes/no converter. Reads and writes
        /// Features6 on each gear in m_gear_access_list.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Hardwired inhibit supported")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features6
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    // Only the first gear is read here. The list order therefore decides which
                    // gear is the reference, but not the outcome, because any mismatch yields
                    // "..." whichever gear comes first.
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].Features6;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Example: gears false, true give "..." at the second gear, and no later
                        // gears are read.
                        if (c.Features6 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // A value set here overwrites any mixed state: after the loop, each gear has
                    // been assigned the same converted Features6.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.Features6 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Same aggregation and broadcast pattern, applied to Features7 of each gear.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Physical selection supported")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features7
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].Features7;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.Features7 != g)
                            return "...";
                    }
                    // Example: three gears that all hold true pass the loop, skip this null test
                    // and reach GetItem(true).
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                // A null list makes this setter do nothing, matching the "-" that the getter shows
                // for the same case.
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.Features7 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Last of the Features rows in this region. It follows the same null, empty, mixed and
        /// uniform cases as Features4.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Features - Relight in rest mode supported")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string Features8
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    // Reading the reference from index 0 relies on the Count check just above.
                    // Without it, an empty list would fail on the indexer.
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].Features8;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.Features8 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // GetItem is given the raw grid text, so any text the grid sends, including
                    // "...", "n.a." or "-", goes through the same conversion before being written.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.Features8 = g;
                    }
                }
            }
        }


        /// <summary>
        /// The failure-status group starts here. Its eight properties reuse the same get and set
        /// pattern but target FailureStatus1 through FailureStatus8 of each gear, all under the
        /// same category.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Circuit failure")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus1
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus1;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Example: gears null, false give "..." here, because null and false are
                        // unequal under nullable comparison, even though neither gear holds true.
                        if (c.FailureStatus1 != g)
                            return "...";
                    }
                    // A null shared value means every gear holds null for this status. The grid
                    // shows this as "n.a." rather than as yes or no.
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Each gear receives the value in list order. The loop has no early exit,
                        // so a long selection is always written in full.
                        c.FailureStatus1 = g;
                    }
                }
            }
        }


        /// <summary>
        /// Reads and writes FailureStatus2 across the selection, with the same four possible
        /// outcomes for the getter: "-", "...", "n.a." or a cYesNo item.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Battery duration failure")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus2
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus2;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Example: five gears where only the last differs still cost five
                        // comparisons before "..." is returned.
                        if (c.FailureStatus2 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // A null result from the string conversion is still broadcast, leaving every
                    // gear with no value for FailureStatus2.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.FailureStatus2 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, applied to FailureStatus3. The display label contains two spaces after the
        /// dash, exactly as written.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status -  Battery failure")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus3
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus3;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // A mismatch anywhere in the selection hides the individual values. The
                        // grid then shows only "..." for the row.
                        if (c.FailureStatus3 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The value is written to every gear even if it equals what the getter last
                    // showed.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.FailureStatus3 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Aggregates FailureStatus4 across the selection and broadcasts edits to it, as the rows
        /// above do for their flags.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Emergency lamp failure")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus4
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    // Example: a single gear holding false gives g = false, passes the loop, and
                    // the row shows the cYesNo text for false.
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus4;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.FailureStatus4 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The nullable result lets the converter clear the flag as well as set it to
                    // true or false.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.FailureStatus4 = g;
                    }
                }
            }
        }

        
        /// <summary>
        /// Same get and set pattern, targeting FailureStatus5 of each gear.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Function test delay exceeded")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus5
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus5;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // The inequality is evaluated against the fixed reference g, not against
                        // the previous gear. Example: true, false, true returns "..." at the
                        // second gear.
                        if (c.FailureStatus5 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Conversion happens once per edit, not once per gear.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.FailureStatus5 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes FailureStatus6 across the selection.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Duration test delay exceeded")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus6
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus6;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.FailureStatus6 != g)
                            return "...";
                    }
                    // Only reachable when no mismatch was found, so here every gear holds null.
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // A null list skips the whole block, so no conversion is attempted.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.FailureStatus6 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, applied to FailureStatus7 of each gear.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Function test failed")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus7
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus7;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Example: gears true, null return "..." at the second gear. They do not
                        // return "n.a.", because the values are not all null.
                        if (c.FailureStatus7 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.FailureStatus7 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Last failure-status row. It aggregates and broadcasts FailureStatus8 as the preceding
        /// rows do.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Failure status - Duration test failed")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string FailureStatus8
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].FailureStatus8;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.FailureStatus8 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    // Mapping back through the same cYesNo type as the setter keeps the displayed
                    // text in the converter's own vocabulary.
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // The final assignment in the loop; no per-gear condition limits which
                        // gears are written.
                        c.FailureStatus8 = g;
                    }
                }
            }
        }
        #endregion


        #region emergency mode
        /// <summary>
        /// The emergency-mode region reuses the emergency-lighting category, so these eight flags
        /// appear in the same grid section as the features and failure statuses. Each targets
        /// EmergencyMode1 through EmergencyMode8 of every gear.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Rest mode active")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode1
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode1;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Example: gears false, false, false pass the loop, so the row shows the
                        // cYesNo text for false.
                        if (c.EmergencyMode1 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Every selected gear receives the same EmergencyMode1 value.
                        c.EmergencyMode1 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Same aggregation and broadcast for EmergencyMode2.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Normal mode active")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode2
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode2;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Any single gear that differs from the first turns the whole row into
                        // "...".
                        if (c.EmergencyMode2 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode2 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes EmergencyMode3 across the selection.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Emergency mode active")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode3
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode3;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.EmergencyMode3 != g)
                            return "...";
                    }
                    // Example: a selection where all gears hold null shows "n.a.". If one of them
                    // held a value, the loop would already have returned "...".
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode3 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, targeting EmergencyMode4 of each gear.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Extended emergency mode active")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode4
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode4;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.EmergencyMode4 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The converted nullable value may be null, and it is assigned as is.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode4 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Aggregates EmergencyMode5 across the selection and broadcasts edits to it.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Function test in progress")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode5
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode5;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        // Comparison stops at the first differing gear, so later gears are not
                        // read.
                        if (c.EmergencyMode5 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode5 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, applied to EmergencyMode6.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Duration test in progress")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode6
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode6;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.EmergencyMode6 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Editing this row writes EmergencyMode6 on every gear, replacing any
                    // differing values.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode6 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes EmergencyMode7 across the selection.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Hardwired inhibit active")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode7
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode7;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.EmergencyMode7 != g)
                            return "...";
                    }
                    // Uniform null across all gears is shown as "n.a.".
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode7 = g;
                    }
                }
            }
        }

        /// <summary>
        /// Last emergency-mode row. It aggregates and broadcasts EmergencyMode8 with the same "-",
        /// "...", "n.a." or yes/no outcomes.
        /// </summary>
        [Category("5. 202 - emergency lighting"), DisplayName("Emergency mode - Hardwired switch on")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string EmergencyMode8
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? g = null;
                    if (m_gear_access_list.Count > 0)
                        g = m_gear_access_list[0].EmergencyMode8;
                    else
                        return "-";
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        if (c.EmergencyMode8 != g)
                            return "...";
                    }
                    if (g == null)
                        return "n.a.";
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(g.Value);
                }
                // Null list case. An empty list returns "-" earlier, inside the block.
                return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Converted once from the grid text and then written to each gear in list
                    // order.
                    bool? g = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass c in m_gear_access_list)
                    {
                        c.EmergencyMode8 = g;
                    }
                }
            }
        }
        #endregion
    }
}
