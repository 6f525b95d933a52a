/*
 * Presents one flag set per device type and one timing value from several gear objects as single
 * string properties, so that one property grid can show and edit many gears at once. Each getter
 * reads the same member from every entry of the shared field m_gear_access_list and folds the
 * results into one display string. That string is "-" when the list is null or empty and "..."
 * when the entries disagree; flags show "n.a." when all are unset, and otherwise the common value
 * is converted to text. Each setter converts the edited string once and then assigns that one
 * result to every gear in the list. The list is read fresh on each access, so the grid always
 * reflects the gears the list holds at that moment.
 */
using System;
using System.ComponentModel;
using SupportLibrary.PropertyGrid;

namespace ProbitBench.SimulatorFramework
{
    public partial class cMultipleGearsPropertyAccessClass
    {
#region 205 / 206 / 207 / 208 / 209 / 210 / 211

        /// <summary>
        /// Mirrors DeviceTypeDummyResponseEnabled205 of every gear as one string row. DisplayName
        /// gives the row text, CategoryAttribute places it under the "1. General" group, and the
        /// cYesNo type converter is what the grid uses to handle the string value.
        /// </summary>
        [DisplayName("205 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled205
        {
            get
            {
                // A null list means no gears are bound; the getter answers "-" instead of
                // throwing, so the grid can still draw the row.
                if (m_gear_access_list != null)
                {
                    // Starts as null so that, after the first gear is read, an unset flag on that
                    // gear becomes the reference the others must also match.
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear supplies the reference value; every gear, the first
                        // included, is then checked against it.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled205;
                    }
                    else
                    {
                        // An empty list shows the same "-" as a null list, so the grid cannot tell
                        // the two cases apart.
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Lifted equality on bool?: null equals only null. Gears true, true pass.
                        // Gears true, false, or null, true, fail on the second gear and give
                        // "...".
                        if (!(Gear.DeviceTypeDummyResponseEnabled205 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Reached only when every gear holds the same value. If that shared value is
                    // null there is no bool to convert, so "n.a." is returned before the cast
                    // below.
                    if (ret_val == null) return "n.a.";

                    // The cast cannot fail here because the null case returned just above;
                    // cYesNo.GetItem(bool) turns the common flag into its display text.
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                // With no list, the edited value is dropped; nothing is kept for a later list.
                if (m_gear_access_list != null)
                {
                    // The string is converted once, before the loop, so every gear receives the
                    // identical bool? result rather than a per-gear conversion.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Assignments run in list order with no rollback, so if one gear's setter
                        // throws, the gears before it keep the new value and the rest keep the old
                        // one.
                        Gear.DeviceTypeDummyResponseEnabled205 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Same aggregation as the 205 dummy-response row, applied to DeviceTypeStackEnabled206 of
        /// each gear and shown in the same "1. General" group.
        /// </summary>
        [DisplayName("206 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeStackEnabled206
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    // Example with three gears holding false, false, false: the reference becomes
                    // false, no gear differs, and the getter returns cYesNo's text for false.
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        ret_val = m_gear_access_list[0].DeviceTypeStackEnabled206;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Example with gears false, null: the second check compares null with
                        // false, which is not equal, so "..." is returned and any later gears are
                        // not read.
                        if (!(Gear.DeviceTypeStackEnabled206 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Only an all-null list gets here with a null reference; one non-null gear
                    // among nulls already returned "..." in the loop.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The converted value depends only on the edited string, not on what the gears
                    // held before, so a mixed "..." row is overwritten for all gears alike.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Every gear in the list is written, including any whose flag already
                        // matched the new value.
                        Gear.DeviceTypeStackEnabled206 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeApplicationEnabled206. Like the other flag rows, it holds no value of
        /// its own; every read and write goes through the gears in m_gear_access_list.
        /// </summary>
        [DisplayName("206 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeApplicationEnabled206
        {
            get
            {
                // The null check must come before Count, which would throw on a null list.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // With a single gear, this value is also the result, because the loop
                        // below can only compare that gear with itself.
                        ret_val = m_gear_access_list[0].DeviceTypeApplicationEnabled206;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // The loop stops at the first mismatch, so for gears true, false, true
                        // only the first two are read before "..." is returned.
                        if (!(Gear.DeviceTypeApplicationEnabled206 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Three gears all unset give "n.a."; three gears all false give cYesNo's text
                    // for false, so "n.a." and "no" stay distinct in the grid.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Whatever cYesNo.GetItem(string) returns for the edited text is stored as is,
                    // null included, since the setter does no further check.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        Gear.DeviceTypeApplicationEnabled206 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeDummyResponseEnabled206, one of three flags kept per device type. All
        /// three share the getter and setter pattern and the "1. General" category.
        /// </summary>
        [DisplayName("206 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled206
        {
            get
            {
                // The result is rebuilt from the gears on every read, so a change made directly on
                // one gear shows up the next time the grid asks.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Reads through the list's indexer; Count was checked just above, so index
                        // 0 exists.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled206;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Gears null, null, null pass every check here and end at the "n.a."
                        // branch; gears true, null stop at the second gear.
                        if (!(Gear.DeviceTypeDummyResponseEnabled206 == ret_val))
                        {
                            return "...";
                        }
                    }

                    if (ret_val == null) return "n.a.";

                    // The returned string comes from the same cYesNo helper the setter uses to
                    // read text back, so displayed and edited values go through one conversion
                    // class.
                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Conversion happens once even for a long list; with an empty list it still
                    // runs, but the loop then writes nothing.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // After this loop, each gear has been given the same value, which is the
                        // state in which the getter stops returning "...".
                        Gear.DeviceTypeDummyResponseEnabled206 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeStackEnabled207, following the same pattern as the 206 stack row but
        /// reading and writing the 207 member of each gear.
        /// </summary>
        [DisplayName("207 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeStackEnabled207
        {
            get
            {
                // A null list yields "-" from the outer else branch; an empty list yields "-" from
                // the inner else branch below.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Reference taken from the first gear. Gears true, true, true give the yes
                        // text; true, true, null give "..." at the third gear.
                        ret_val = m_gear_access_list[0].DeviceTypeStackEnabled207;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // The result does not depend on list order: if any two gears differ, at
                        // least one differs from the first, so "..." is returned.
                        if (!(Gear.DeviceTypeStackEnabled207 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Checked after the loop, not before it, so that a null reference followed by
                    // a non-null gear still returns "...".
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The edited text reaches this setter as given by the grid's cYesNo converter;
                    // the setter itself does not trim or change case.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // A gear whose value is being replaced is not read first; old values are
                        // simply overwritten.
                        Gear.DeviceTypeStackEnabled207 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeApplicationEnabled207; it reads the same list as every other row, so
        /// all rows describe the same set of gears.
        /// </summary>
        [DisplayName("207 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeApplicationEnabled207
        {
            get
            {
                // No lock is taken on the list; each read walks it with foreach, which throws if
                // the list is changed during the walk.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // For gears false, false this sets the reference to false; the loop then
                        // finds no mismatch and the getter returns the no text.
                        ret_val = m_gear_access_list[0].DeviceTypeApplicationEnabled207;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Written as !(a == b) on bool?, so a null-versus-value pair counts as a
                        // mismatch just like true versus false.
                        if (!(Gear.DeviceTypeApplicationEnabled207 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // "n.a." is reached only when every gear holds null for this flag.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // One converted value for all gears; changing it to a per-gear conversion
                    // would let gears end up different after a single edit.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Assignment goes through each gear's own property, so any logic that
                        // property runs happens once per gear.
                        Gear.DeviceTypeApplicationEnabled207 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeDummyResponseEnabled207 in the "1. General" group; same four possible
        /// outcomes as every other flag row: "-", "...", "n.a." or the yes/no text.
        /// </summary>
        [DisplayName("207 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled207
        {
            get
            {
                // Both a missing list and an empty list end in "-", so callers cannot use this
                // text to tell them apart.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first element sets the expected value; gears added at the front of
                        // the list change which value becomes the reference, but not the final
                        // result.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled207;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Example, two gears with null and null: null equals null, no mismatch,
                        // and the getter moves on to the "n.a." check.
                        if (!(Gear.DeviceTypeDummyResponseEnabled207 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Keeps the bool cast below from seeing null.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Runs only when a list exists, so with a null list cYesNo.GetItem is never
                    // called for the edited text.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Each gear receives the same value; gears added to the list after this
                        // edit do not receive it.
                        Gear.DeviceTypeDummyResponseEnabled207 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeStackEnabled208; like the rows above, it has both getter and setter,
        /// so the grid treats it as editable.
        /// </summary>
        [DisplayName("208 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeStackEnabled208
        {
            get
            {
                // Guard against a null list; every access to Count or the indexer below depends on
                // it.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Gears true, false: the reference becomes true, and the second gear then
                        // triggers "...".
                        ret_val = m_gear_access_list[0].DeviceTypeStackEnabled208;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // A match with the reference is required for every gear; one differing
                        // gear out of many is enough for "...".
                        if (!(Gear.DeviceTypeStackEnabled208 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // All gears unset for this flag give "n.a." instead of a yes/no answer.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The edited string is converted to bool? here; the getter above turns the
                    // stored bool back into text with the same helper.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Writes the 208 stack flag on every gear, whatever its earlier value.
                        Gear.DeviceTypeStackEnabled208 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeApplicationEnabled208 in the same group and with the same converter as
        /// the other 208 rows.
        /// </summary>
        [DisplayName("208 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeApplicationEnabled208
        {
            get
            {
                // The getter never writes to the gears, so reading the row has no side effects on
                // them.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear's flag, which may be null, true or false, becomes the
                        // value every other gear must equal.
                        ret_val = m_gear_access_list[0].DeviceTypeApplicationEnabled208;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Example with four gears true, true, true, true: all four compare equal,
                        // the loop ends, and the yes text is returned.
                        if (!(Gear.DeviceTypeApplicationEnabled208 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // With all gears null, the result is "n.a." rather than "-", which is kept for
                    // a missing or empty list.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Converted before the loop so the loop body holds only the assignment.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Every gear receives the same converted flag in list order.
                        Gear.DeviceTypeApplicationEnabled208 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeDummyResponseEnabled208, the third flag kept for this device type.
        /// </summary>
        [DisplayName("208 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled208
        {
            get
            {
                // "-" here marks a list that is not there at all, as opposed to "..." for gears
                // that disagree.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Index 0 is read only after Count was checked just above, so an empty
                        // list never reaches the indexer.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled208;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // For gears null, false, false, the check fails at the second gear,
                        // because null and false are not equal.
                        if (!(Gear.DeviceTypeDummyResponseEnabled208 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // The null test must stay before the cast below; removing it would make an
                    // all-null list throw on read.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Any text the grid passes goes through cYesNo.GetItem; the stored result is
                    // whatever that helper yields.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // The same value is assigned to the 208 dummy-response flag of each gear.
                        Gear.DeviceTypeDummyResponseEnabled208 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeStackEnabled209; reading it walks the whole list once when all gears
        /// agree, and stops early when one differs.
        /// </summary>
        [DisplayName("209 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeStackEnabled209
        {
            get
            {
                // As in every row, a null list is answered before any element is touched.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Reference value from the first gear; with one gear, this is the only
                        // value read.
                        ret_val = m_gear_access_list[0].DeviceTypeStackEnabled209;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Gears false, false, true: the third gear fails the check, so "..." is
                        // returned after three reads.
                        if (!(Gear.DeviceTypeStackEnabled209 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // The remaining cases are all-null, shown as "n.a.", and all-equal non-null,
                    // shown as yes or no.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The edited string is turned into one bool? here; the gears do not see the
                    // string.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // All gears take the new 209 stack flag in turn.
                        Gear.DeviceTypeStackEnabled209 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeApplicationEnabled209, using the same yes/no converter as the other
        /// flags in this group.
        /// </summary>
        [DisplayName("209 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeApplicationEnabled209
        {
            get
            {
                // Accessing the row with no list returns "-", so the grid can show the row before
                // any gears are assigned.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear sets the value that all gears, including itself, are
                        // compared with.
                        ret_val = m_gear_access_list[0].DeviceTypeApplicationEnabled209;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Equality uses bool? semantics: true with true matches, null with null
                        // matches, and any other pair is a mismatch.
                        if (!(Gear.DeviceTypeApplicationEnabled209 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // When all gears hold null, there is no common bool to show, so "n.a." stands
                    // in.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // One conversion serves the whole loop.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // No gear is skipped; each gets the converted value for the 209
                        // application flag.
                        Gear.DeviceTypeApplicationEnabled209 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeDummyResponseEnabled209 in the "1. General" group.
        /// </summary>
        [DisplayName("209 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled209
        {
            get
            {
                // A null list ends in "-", the same as an empty list handled below.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // For gears true, true this is true, and the getter ends with the yes
                        // text.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled209;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // One mismatch anywhere in the list is enough to return "...".
                        if (!(Gear.DeviceTypeDummyResponseEnabled209 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Guards the bool cast below against an all-null list.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Converted once, so gears cannot end up with different values from the same
                    // edit.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // The 209 dummy-response flag of every gear receives the same value.
                        Gear.DeviceTypeDummyResponseEnabled209 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeStackEnabled210; the flags for device type 210 follow the same stack,
        /// application and dummy-response order as the other types.
        /// </summary>
        [DisplayName("210 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeStackEnabled210
        {
            get
            {
                // Without a list there are no gears to read, so "-" is returned.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear's value is the reference; an unset first gear makes null
                        // the reference.
                        ret_val = m_gear_access_list[0].DeviceTypeStackEnabled210;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Gears null, true: null is not equal to true, so the row shows "..."
                        // rather than "n.a." or yes.
                        if (!(Gear.DeviceTypeStackEnabled210 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // "n.a." only when all gears are null, because a single non-null value among
                    // nulls already returned "..." above.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The edited text becomes one bool? that is shared by all gears below.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Every gear in the list receives the new 210 stack flag.
                        Gear.DeviceTypeStackEnabled210 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeApplicationEnabled210; each read returns a freshly built string, so
        /// repeated reads track changes made on the gears.
        /// </summary>
        [DisplayName("210 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeApplicationEnabled210
        {
            get
            {
                // Checked first so that Count and the indexer are never used on a null list.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Reads the first gear's 210 application flag as the value all others must
                        // match.
                        ret_val = m_gear_access_list[0].DeviceTypeApplicationEnabled210;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Gears false, false, false, null: the fourth gear fails the check, so the
                        // result is "...".
                        if (!(Gear.DeviceTypeApplicationEnabled210 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // An all-null list ends here with "n.a.".
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The same conversion helper that formats the getter's yes/no text parses the
                    // edit here.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Each gear's 210 application flag is overwritten with the converted
                        // value.
                        Gear.DeviceTypeApplicationEnabled210 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeDummyResponseEnabled210, in the same category and with the same
        /// converter as the other flag rows.
        /// </summary>
        [DisplayName("210 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled210
        {
            get
            {
                // A missing list gives "-" on read and makes writes do nothing.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // With one gear, its value alone decides the result: null gives "n.a.",
                        // and true or false gives the yes/no text.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled210;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Gears that all hold false compare equal here, so the getter returns the
                        // no text.
                        if (!(Gear.DeviceTypeDummyResponseEnabled210 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Reached only after every gear matched the reference.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // One conversion for the whole list, done before any gear is written.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Every gear takes the same 210 dummy-response value.
                        Gear.DeviceTypeDummyResponseEnabled210 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeStackEnabled211; the device types 205 to 211 in this region are read
        /// and written the same way.
        /// </summary>
        [DisplayName("211 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeStackEnabled211
        {
            get
            {
                // "-" for a missing list; it is not an error state, just nothing to show.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Reference from the first gear; Count was checked above, so index 0
                        // exists.
                        ret_val = m_gear_access_list[0].DeviceTypeStackEnabled211;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Gears true, null, true: the second gear fails the check and "..." is
                        // returned without reading the third.
                        if (!(Gear.DeviceTypeStackEnabled211 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // All-null gears get "n.a." instead of reaching the cast.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The edited text is converted once here; an empty list still converts it, but
                    // nothing is stored.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Assigns the 211 stack flag on each gear.
                        Gear.DeviceTypeStackEnabled211 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeApplicationEnabled211 in the "1. General" group.
        /// </summary>
        [DisplayName("211 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeApplicationEnabled211
        {
            get
            {
                // Null list guard, needed before Count is read below.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear's 211 application flag becomes the value all others must
                        // match.
                        ret_val = m_gear_access_list[0].DeviceTypeApplicationEnabled211;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // A mismatch between any gear and the first ends the read with "...".
                        if (!(Gear.DeviceTypeApplicationEnabled211 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // An all-null list maps to "n.a.".
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The converted value is shared by all gears in the loop below.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Every gear receives the new 211 application flag.
                        Gear.DeviceTypeApplicationEnabled211 = new_value;
                    }
                }
            }
        }

        /// <summary>
        /// Row for DeviceTypeDummyResponseEnabled211, the last flag in this region.
        /// </summary>
        [DisplayName("211 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        [CategoryAttribute("1. General")]
        public string DeviceTypeDummyResponseEnabled211
        {
            get
            {
                // A missing list shows "-" like every other row here.
                if (m_gear_access_list != null)
                {
                    bool? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // Gears false, false: the reference becomes false, both match, and the no
                        // text is returned.
                        ret_val = m_gear_access_list[0].DeviceTypeDummyResponseEnabled211;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // The same lifted bool? comparison as the other flags: only identical
                        // values, or two nulls, count as equal.
                        if (!(Gear.DeviceTypeDummyResponseEnabled211 == ret_val))
                        {
                            return "...";
                        }
                    }

                    // Prevents the null cast below when all gears are unset.
                    if (ret_val == null) return "n.a.";

                    return SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem( (bool)ret_val );                    
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // One conversion for all gears.
                    bool? new_value = SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo.GetItem(value);
                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Each gear gets the same 211 dummy-response flag.
                        Gear.DeviceTypeDummyResponseEnabled211 = new_value;
                    }
                }
            }
        }

#endregion

        #region 400 Startbit A

        /// <summary>
        /// Shows and edits the StartbitA timing of every gear as one string in the "2. Physical
        /// timings" group. Unlike the flag rows, it has no type converter, and each gear holds a
        /// ushort? instead of a bool?.
        /// </summary>
        [DisplayName("Startbit A")]
        [CategoryAttribute("2. Physical timings")]
        public string StartbitA
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    // ushort? so that gears without a value compare as null; a mix of null and a
                    // number gives "..." just as for the flags.
                    ushort? ret_val = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear's StartbitA becomes the reference value.
                        ret_val = m_gear_access_list[0].StartbitA;
                    }
                    else
                    {
                        return "-";
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // Example with gears 12 and 12: equal, so the loop ends; gears 12 and 15
                        // give "..." at the second gear.
                        if (!(Gear.StartbitA == ret_val))
                        {
                            return "...";
                        }
                    }

                    // There is no "n.a." branch: when all gears agree, the common value, null
                    // included, goes to ConvertToValue with the micro-seconds mode, and its result
                    // is turned into text.
                    return PelvoLia.DataGridView.cDataGridCell.ConvertToValue( ret_val, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS ).ToString();
                }
                else return "-";
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Stays null unless parsing succeeds; a failed parse returns before the loop,
                    // so no gear is touched.
                    ushort? new_value = null;
                    try
                    {
                        // Spaces and a lowercase "µs" are removed first, so "12 µs" and "12µs"
                        // both become 12. Convert.ToUInt16 accepts only 0 to 65535, so "70000" or
                        // "-1" throw OverflowException, while "abc", "", "1,000" or "12 µS" throw
                        // FormatException.
                        new_value = Convert.ToUInt16( value.Replace(" ", "").Replace("µs", "") );
                    }
                    catch
                    {
                        // Every parse failure ends here, as does a null value whose Replace call
                        // throws inside the try. All gears stay unchanged, and no message is
                        // given.
                        return;
                    }

                    foreach (cGearPropertyAccessClass Gear in m_gear_access_list)
                    {
                        // The same parsed number goes to each gear; "012" parses to 12, so leading
                        // zeros are not kept.
                        Gear.StartbitA = new_value;
                    }
                }
            }
        }

        #endregion

    }
}
