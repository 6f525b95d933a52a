/*
 * Keeps a selection of gear property-access objects and presents them to a property grid as one
 * combined, editable object. The select and unselect methods add or remove entries in the shared
 * m_gear_access_list; the cGear overloads go through each gear's m_property_access. The property
 * getters reduce the selection to one display string: "-" when there is no list or nothing is
 * selected, "..." when members disagree, "n.a." when all agree on null, and otherwise the shared
 * value. Yes/no flags are converted through cPropertyGrid.cYesNo.GetItem in both directions.
 * Setters write to every member, so the selection must be built before an edit is made.
 */
using System.ComponentModel;

using SupportLibrary.PropertyGrid;

namespace ProbitBench.SimulatorFramework
{
  public partial class cMultipleGearsPropertyAccessClass
    {
        /// <summary>
        /// Membership test used by both select and unselect paths. It relies on the list's
        /// Contains, so an object counts as selected only if an equal object, by its Equals, is
        /// already stored.
        /// </summary>
        public bool IsSelected(cGearPropertyAccessClass gear)
        {
            return m_gear_access_list.Contains(gear);
        }

        /// <summary>
        /// Adds the object only when it is absent, so each access object appears at most once. A
        /// repeated call with the same object does nothing, and the getters below never compare one
        /// gear against itself twice.
        /// </summary>
        public void SelectGear(cGearPropertyAccessClass gear)
        {
            if (!IsSelected(gear))
                m_gear_access_list.Add(gear);
        }

        /// <summary>
        /// SelectGear never stores duplicates, so a single Remove takes the object fully out.
        /// Unselecting an object that is not selected leaves the list unchanged.
        /// </summary>
        public void UnselectGear(cGearPropertyAccessClass gear)
        {
            if (IsSelected(gear))
                m_gear_access_list.Remove(gear);
        }

        /// <summary>
        /// The selection stores a gear's m_property_access, not the gear itself, so this checks
        /// that member. A null gear reports false instead of being dereferenced.
        /// </summary>
        public bool IsSelected(cGear gear)
        {
            if (gear != null)
                return m_gear_access_list.Contains(gear.m_property_access);
            return false;
        }

        /// <summary>
        /// Stores gear.m_property_access. A gear selected here and its access object selected
        /// through the other overload therefore count as the same entry and are not added twice.
        /// </summary>
        public void SelectGear(cGear gear)
        {
            if (gear != null)
                if (!IsSelected(gear))
                    m_gear_access_list.Add(gear.m_property_access);
        }

        /// <summary>
        /// A null gear is ignored. Otherwise this removes the gear's m_property_access entry, which
        /// is the same entry SelectGear(cGear) adds.
        /// </summary>
        public void UnselectGear(cGear gear)
        {
            if (gear != null)
                if (IsSelected(gear))
                    m_gear_access_list.Remove(gear.m_property_access);
        }

        /// <summary>
        /// Empties the selection in place. Afterwards each getter below returns "-", and each
        /// setter's loop runs zero times.
        /// </summary>
        public void UnselectAllGears()
        {
            m_gear_access_list.Clear();
        }

        /// <summary>
        /// Listed under "1. General" as "Name". The getter summarizes the names across the
        /// selection, and the setter renames every selected gear at once.
        /// </summary>
        [Category("1. General")]
        [DisplayName("Name")]
        public string Name
        {
            // Reduces the selected names to one display string. A null list or an empty selection
            // gives "-". Any name that differs from the first gives "...". If all names are null
            // the result is "n.a."; otherwise it is the shared name. Example: names "Lamp" and
            // "Lamp" give "Lamp", but "Lamp" and "lamp" give "...", because string != compares
            // exactly, including case.
            get
            {
                if (m_gear_access_list != null)
                {
                    string nm = null;

                    // The first entry becomes the reference value. The loop below also compares
                    // that entry with itself, which has no effect on the result.
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].Name;
                    else return "-";

                    // Returns on the first mismatch, so entries after it are not read.
                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.Name != nm)
                            return "...";
                    }

                    // This is reached only when every entry matched the first one, so a null here
                    // means every name is null.
                    if (nm == null)
                        return "n.a.";
                    else return nm;
                }
                else return "-";
            }
            // Assigns the same string to every selected gear without checking it first. With an
            // empty selection, nothing is written.
            set
            {
                if (m_gear_access_list != null)
                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.Name = value;
            }
        }

        /// <summary>
        /// From here on, each flag is a string in the grid, paired with the cYesNo converter.
        /// Underneath, each one reads and writes a nullable bool on the gears.
        /// </summary>
        [Category("1. General")]
        [DisplayName("Gear stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string GearStackEnabled
        {
            // Uses the same reduction as Name, but on bool? values. The lifted != treats null as
            // unequal to both true and false, so null with true gives "...", while null with null
            // gives "n.a.". A common non-null value is turned into display text by
            // cYesNo.GetItem(bool).
            get
            {
                if (m_gear_access_list != null)
                {
                    // Starts as null, but is always overwritten by the first entry before it is
                    // used. When it stays null after the loop, every entry is null.
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].GearStackEnabled;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.GearStackEnabled != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // The grid's string is converted once, through cYesNo.GetItem(string), to a bool?.
            // That single value is then assigned to every selected gear. The conversion still runs
            // when the selection is empty, since it sits before the loop.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.GearStackEnabled = val;
                }
            }
        }

        /// <summary>
        /// DALI bus connection flag. It is read and written exactly like GearStackEnabled.
        /// </summary>
        [Category("1. General")]
        [DisplayName("DALI bus connected")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DALIBusConnected
        {
            // Example: gears reading true, true and false stop at the third entry and return
            // "...". Three gears reading true return the yes/no text for true.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DALIBusConnected;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DALIBusConnected != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Sets DALIBusConnected on every selected gear to one value, so a mixed selection
            // becomes uniform after a single edit.
            set
            {
                if (m_gear_access_list != null)
                {
                    // Converted before the loop so that each gear receives the identical bool?,
                    // rather than converting the string once per gear.
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DALIBusConnected = val;
                }
            }
        }

        /// <summary>
        /// Gear application enabled flag, with the same "-", "...", "n.a." and shared-value
        /// outcomes as the flags above.
        /// </summary>
        [Category("1. General")]
        [DisplayName("Gear application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string GearApplicationEnabled
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    // The value read from index 0 is the reference for the loop. A selection of
                    // one gear therefore always returns that gear's own value or "n.a.".
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].GearApplicationEnabled;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.GearApplicationEnabled != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Fans the converted value out to GearApplicationEnabled on each selected gear. The
            // order of writes follows the list's insertion order.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.GearApplicationEnabled = val;
                }
            }
        }

        /// <summary>
        /// Mains connection flag for the gear. It follows the nullable-bool pattern used by the
        /// flags above.
        /// </summary>
        [Category("1. General")]
        [DisplayName("Gear mains connected")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string GearMainsConnected
        {
            // Example: readings null and false differ under the lifted comparison and give "...";
            // readings false and false give the yes/no text for false.
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].GearMainsConnected;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.GearMainsConnected != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Every selected gear receives the same converted value. Gears outside the selection
            // are not touched.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.GearMainsConnected = val;
                }
            }
        }

        /// <summary>
        /// Gear powered flag. It is summarized and written the same way as GearMainsConnected.
        /// </summary>
        [Category("1. General")]
        [DisplayName("Gear powered")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string GearPowered
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    // An empty but non-null list returns "-" here, before the loop runs.
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].GearPowered;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.GearPowered != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // A write from the grid replaces GearPowered on the whole selection, whatever each
            // gear held before.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.GearPowered = val;
                }
            }
        }

        /// <summary>
        /// First of the device-type 201 flags. Each of the 201 to 205 groups exposes a stack, an
        /// application and a dummy-response flag, except that only the stack and application flags
        /// are present for 205.
        /// </summary>
        [Category("1. General")]
        [DisplayName("201 device type (flourescent) stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeStackEnabled201
        {
            // The getter compares DeviceTypeStackEnabled201 across the selection. A null on some
            // gears and a value on others counts as disagreement and gives "...".
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeStackEnabled201;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeStackEnabled201 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // One converted value goes to DeviceTypeStackEnabled201 on each selected gear.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeStackEnabled201 = val;
                }
            }
        }

        /// <summary>
        /// Application flag for device type 201, shown next to its stack flag in the same category.
        /// </summary>
        [Category("1. General")]
        [DisplayName("201 device type (flourescent) application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeApplicationEnabled201
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    // Index 0 sets the reference value, and the loop below returns "..." at the
                    // first gear whose value differs.
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeApplicationEnabled201;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeApplicationEnabled201 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Writes DeviceTypeApplicationEnabled201 on every selected gear. The stack flag is
            // left as it was.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeApplicationEnabled201 = val;
                }
            }
        }

        /// <summary>
        /// Dummy-response flag for device type 201. It is read and written like the other 201
        /// flags.
        /// </summary>
        [Category("1. General")]
        [DisplayName("201 device type (flourescent) dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeDummyResponseEnabled201
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeDummyResponseEnabled201;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeDummyResponseEnabled201 != nm)
                            return "...";
                    }

                    // Reached with a null only when every selected gear holds null for this flag.
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Applies the single converted value to DeviceTypeDummyResponseEnabled201 on the whole
            // selection.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeDummyResponseEnabled201 = val;
                }
            }
        }

        /// <summary>
        /// Stack flag for device type 202. It is shaped like the 201 group.
        /// </summary>
        [Category("1. General")]
        [DisplayName("202 device type (emergency) stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeStackEnabled202
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    // The first gear's DeviceTypeStackEnabled202 becomes the value every other
                    // entry must match.
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeStackEnabled202;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeStackEnabled202 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Sets DeviceTypeStackEnabled202 on each selected gear to the same converted value.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeStackEnabled202 = val;
                }
            }
        }

        /// <summary>
        /// Application flag for device type 202.
        /// </summary>
        [Category("1. General")]
        [DisplayName("202 device type (emergency) application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeApplicationEnabled202
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeApplicationEnabled202;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeApplicationEnabled202 != nm)
                            return "...";
                    }

                    // Example: two gears both holding null give "n.a."; both holding true give the
                    // yes/no text for true.
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // One conversion, many assignments: every selected gear ends up with the same
            // DeviceTypeApplicationEnabled202.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeApplicationEnabled202 = val;
                }
            }
        }

        /// <summary>
        /// Dummy-response flag for device type 202.
        /// </summary>
        [Category("1. General")]
        [DisplayName("202 device type (emergency) dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeDummyResponseEnabled202
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeDummyResponseEnabled202;
                    else return "-";

                    // Stops at the first gear whose value differs from index 0 and returns "...".
                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeDummyResponseEnabled202 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Writes DeviceTypeDummyResponseEnabled202 across the selection. An empty selection
            // leaves all gears unchanged.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeDummyResponseEnabled202 = val;
                }
            }
        }

        /// <summary>
        /// Stack flag for device type 203. This group has no parenthesized label in its display
        /// names.
        /// </summary>
        [Category("1. General")]
        [DisplayName("203 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeStackEnabled203
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    // A single-gear selection yields that gear's DeviceTypeStackEnabled203 text,
                    // or "n.a." if it is null.
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeStackEnabled203;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeStackEnabled203 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Assigns the converted value to DeviceTypeStackEnabled203 on each selected gear.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeStackEnabled203 = val;
                }
            }
        }

        /// <summary>
        /// Application flag for device type 203.
        /// </summary>
        [Category("1. General")]
        [DisplayName("203 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeApplicationEnabled203
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeApplicationEnabled203;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeApplicationEnabled203 != nm)
                            return "...";
                    }

                    // Null after the loop means all entries were null, since any mix would already
                    // have returned "...".
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Every selected gear receives the same DeviceTypeApplicationEnabled203 value.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeApplicationEnabled203 = val;
                }
            }
        }

        /// <summary>
        /// Dummy-response flag for device type 203.
        /// </summary>
        [Category("1. General")]
        [DisplayName("203 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeDummyResponseEnabled203
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    // The reference value comes from index 0. The null-list check above has
                    // already ruled out a missing list.
                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeDummyResponseEnabled203;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeDummyResponseEnabled203 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Fans the converted value out to DeviceTypeDummyResponseEnabled203 on each selected
            // gear.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeDummyResponseEnabled203 = val;
                }
            }
        }

        /// <summary>
        /// Stack flag for device type 204.
        /// </summary>
        [Category("1. General")]
        [DisplayName("204 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeStackEnabled204
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeStackEnabled204;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeStackEnabled204 != nm)
                            return "...";
                    }

                    // When all selected gears agree on a non-null value, it is shown through
                    // cYesNo.GetItem(bool).
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Writes DeviceTypeStackEnabled204 on the whole selection with one converted value.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeStackEnabled204 = val;
                }
            }
        }

        /// <summary>
        /// Application flag for device type 204.
        /// </summary>
        [Category("1. General")]
        [DisplayName("204 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeApplicationEnabled204
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeApplicationEnabled204;
                    else return "-";

                    // Example: true, null returns "..." at the second gear, because the lifted !=
                    // treats null as different from true.
                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeApplicationEnabled204 != nm)
                            return "...";
                    }

                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Sets DeviceTypeApplicationEnabled204 uniformly across the selected gears.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeApplicationEnabled204 = val;
                }
            }
        }

        /// <summary>
        /// Dummy-response flag for device type 204.
        /// </summary>
        [Category("1. General")]
        [DisplayName("204 device type dummy response enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeDummyResponseEnabled204
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeDummyResponseEnabled204;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeDummyResponseEnabled204 != nm)
                            return "...";
                    }

                    // Gives "n.a." only when every entry is null; otherwise it gives the shared
                    // yes/no text.
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Each selected gear's DeviceTypeDummyResponseEnabled204 becomes the one converted
            // value.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeDummyResponseEnabled204 = val;
                }
            }
        }

        /// <summary>
        /// Stack flag for device type 205.
        /// </summary>
        [Category("1. General")]
        [DisplayName("205 device type stack enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeStackEnabled205
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeStackEnabled205;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeStackEnabled205 != nm)
                            return "...";
                    }

                    // Same outcomes as the other flags: "-", "...", "n.a.", or the shared yes/no
                    // text.
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Assigns the converted value to DeviceTypeStackEnabled205 on every selected gear.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeStackEnabled205 = val;
                }
            }
        }

        /// <summary>
        /// Application flag for device type 205, the last flag in the category.
        /// </summary>
        [Category("1. General")]
        [DisplayName("205 device type application enabled")]
        [TypeConverter(typeof(SupportLibrary.PropertyGrid.cPropertyGrid.cYesNo))]
        public string DeviceTypeApplicationEnabled205
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? nm = null;

                    if (m_gear_access_list.Count > 0)
                        nm = m_gear_access_list[0].DeviceTypeApplicationEnabled205;
                    else return "-";

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                    {
                        if (item.DeviceTypeApplicationEnabled205 != nm)
                            return "...";
                    }

                    // All entries matched the first, so this returns either "n.a." or the common
                    // value's display text.
                    if (nm == null)
                        return "n.a.";
                    else return cPropertyGrid.cYesNo.GetItem(nm.Value);
                }
                else return "-";
            }
            // Writes one converted value to DeviceTypeApplicationEnabled205 on each selected gear.
            // An empty selection writes nothing.
            set
            {
                if (m_gear_access_list != null)
                {
                    bool? val = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass item in m_gear_access_list)
                        item.DeviceTypeApplicationEnabled205 = val;
                }
            }
        }
    }
}
