/*
 * Exposes timing values of a set of gears as string properties for a property grid. Each property
 * summarises or updates the same-named ushort? property across every entry of m_gear_access_list.
 * A getter takes the first gear's value as the reference and walks the whole list. It returns
 * "..." at the first gear that differs, "-" when the list is null or empty, and otherwise the
 * shared value passed through cDataGridCell.ConvertToValue in micro-second mode. A setter strips
 * spaces and the "µs" text, parses what remains with Convert.ToUInt16, and only on success assigns
 * that number to every gear. The list is the only state used, so each read reflects what the gears
 * hold at that moment.
 */
using System;
using PelvoLia.DataGridView;

namespace ProbitBench.SimulatorFramework
{
    public partial class cMultipleGearsPropertyAccessClass
    {
        #region Startbit B
        /// <summary>
        /// DisplayName sets the label the property grid shows. Category groups the row with the
        /// others that carry the identical category string, so every timing property here must use
        /// exactly "2. Physical timings" to land in the same group.
        /// </summary>
        [System.ComponentModel.DisplayName("Startbit B")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String StartbitB
        {
            // Reduces StartbitB of all gears in the list to one display string, so a
            // multi-selection appears as a single editable row.
            get
            {
                // A null list means no gears are attached. The getter then shows "-" instead of
                // dereferencing the list.
                if (m_gear_access_list != null)
                {
                    ushort? valb = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear supplies the reference value, which may itself be null.
                        // In that case only gears whose StartbitB is also null count as equal.
                        valb = m_gear_access_list[0].StartbitB;
                    }
                    else
                    {
                        return "-";
                    }
                    // The loop starts again at index 0, so the first gear is compared with itself.
                    // That comparison always matches, which means a one-gear list always reaches
                    // the conversion below.
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Nullable Equals compares by value. For gears holding 50, 50 and 60, the
                        // third check fails and "..." is returned without looking further. A null
                        // compared with 50 also fails.
                        if (!gpac.StartbitB.Equals(valb))
                        {
                            return ("...");
                        }
                    }
                    // Reached only when every gear agrees. The agreed value, which is null if all
                    // gears hold null, goes to ConvertToValue in micro-second mode, and that
                    // result's text is what the grid shows.
                    return cDataGridCell.ConvertToValue(valb, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            // Applies one typed value to all gears at once. If the text cannot be parsed, nothing
            // is written.
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    // The Replace calls sit inside the try together with the parse, so all of
                    // these end in the silent return below: a null value (NullReferenceException),
                    // empty or non-numeric text (FormatException), and numbers outside 0 to 65535
                    // (OverflowException).
                    try
                    {
                        // For example, "125 µs" loses its space to become "125µs", then loses the
                        // suffix to become "125", and parses to 125. The number is stored as
                        // typed; the getter's ConvertToValue step is not applied in reverse here.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    // A failed parse has already returned, so convert_value always holds a value
                    // at this point and the setter never clears a gear's timing to null. With an
                    // empty list this loop does nothing.
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        gpac.StartbitB = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 7A
        /// <summary>
        /// Uses the same category string as the start bit, so the grid lists this row in the same
        /// timing group.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 7A")]
        public String Databit7A
        {
            // Shows the Databit7A shared by all gears, or a marker when they hold no single common
            // value.
            get
            {
                // A null list and an empty list both yield "-", so the display cannot tell these
                // two cases apart.
                if (m_gear_access_list != null)
                {
                    ushort? val7a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val7a = m_gear_access_list[0].Databit7A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // The scan stops at the first mismatch. For gears holding 30, 40 and 30,
                        // "..." is returned after the second comparison, and the third gear is
                        // never read.
                        if (!gpac.Databit7A.Equals(val7a))
                        {
                            return ("...");
                        }
                    }
                    // Conversion happens only after agreement is proven, so ConvertToValue runs at
                    // most once per read.
                    return cDataGridCell.ConvertToValue(val7a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                // With no list attached, the typed text is discarded without being parsed.
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Only literal spaces and the exact "µs" text are removed. Text with
                        // another unit, such as "12 ms", still contains letters, fails to parse,
                        // and leaves every gear unchanged.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    // Every gear is assigned the same parsed number, in list order.
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        gpac.Databit7A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 7B
        /// <summary>
        /// Grouped under the same physical-timings category as the other bit timings.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 7B")]
        public String Databit7B
        {
            // Same reduction as the other rows, applied to Databit7B: "-" for no gears, "..." for
            // differing gears, and otherwise the converted common value.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val7b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // Indexing element 0 is only reached after Count > 0 has been checked, so
                        // it cannot run past the end of the list.
                        val7b = m_gear_access_list[0].Databit7B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // A gear holding null compared with a reference of 25 counts as different,
                        // so a partly configured selection shows "...".
                        if (!gpac.Databit7B.Equals(val7b))
                        {
                            return ("...");
                        }
                    }
                    // The result of ConvertToValue is turned into text with ToString. The grid
                    // never sees the raw ushort directly.
                    return cDataGridCell.ConvertToValue(val7b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Spaces are removed anywhere in the text, not only at the ends, so "1 2
                        // µs" becomes "12" and is stored as 12.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        // The catch has no exception filter, so any exception from the parse
                        // abandons the whole assignment and no gear is partly updated.
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Because parsing finishes before this loop starts, either every gear gets
                        // the value or none does.
                        gpac.Databit7B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 6A
        /// <summary>
        /// Display label and grouping used by the property grid for this bit timing.
        /// </summary>
        [System.ComponentModel.DisplayName("Databit 6A")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String Databit6A
        {
            // Summarises Databit6A across the list by the same rules as the other rows.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val6a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // If this first value is null and all other gears are null too, the loop
                        // finds no difference and null is passed on to the conversion.
                        val6a = m_gear_access_list[0].Databit6A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Equals is called on the gear's nullable value with the reference as its
                        // argument, so a null gear value is handled without a null-reference
                        // error.
                        if (!gpac.Databit6A.Equals(val6a))
                        {
                            return ("...");
                        }
                    }
                    // Only a value shared by every gear gets here, for example 80 when all gears
                    // hold 80.
                    return cDataGridCell.ConvertToValue(val6a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Convert.ToUInt16 rejects a decimal point, so "12.5 µs" becomes "12.5",
                        // throws a FormatException, and is ignored.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Overwrites Databit6A on each gear with the one parsed value, replacing
                        // whatever differing values they held.
                        gpac.Databit6A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 6B
        /// <summary>
        /// Label and category for the Databit6B row in the grid.
        /// </summary>
        [System.ComponentModel.DisplayName("Databit 6B")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String Databit6B
        {
            get
            {
                // The null check guards the Count access and the indexer that follow.
                if (m_gear_access_list != null)
                {
                    ushort? val6b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val6b = m_gear_access_list[0].Databit6B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Any single differing gear is enough to hide the value behind "...",
                        // however many gears agree.
                        if (!gpac.Databit6B.Equals(val6b))
                        {
                            return ("...");
                        }
                    }
                    // The micro-second conversion mode is the same for every timing row in this
                    // file.
                    return cDataGridCell.ConvertToValue(val6b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Negative input such as "-1" is outside the ushort range. It raises an
                        // OverflowException and is swallowed like any other parse failure.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Writes the parsed Databit6B to each gear in turn.
                        gpac.Databit6B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 5A
        /// <summary>
        /// Label and category for the Databit5A row.
        /// </summary>
        [System.ComponentModel.DisplayName("Databit 5A")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String Databit5A
        {
            // Reports Databit5A as one value when all gears agree on it.
            get
            {
                if (m_gear_access_list != null)
                {
                    // The local starts as null and is replaced by the first gear's value. Only the
                    // "-" branches leave it unread.
                    ushort? val5a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val5a = m_gear_access_list[0].Databit5A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Mismatch check against the first gear. For values 10 and 10 the loop
                        // completes and the shared 10 is converted.
                        if (!gpac.Databit5A.Equals(val5a))
                        {
                            return ("...");
                        }
                    }
                    // The value handed to ConvertToValue is still the raw ushort? taken from the
                    // first gear.
                    return cDataGridCell.ConvertToValue(val5a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // The upper limit of a ushort is 65535: "65535" is accepted, while "65536"
                        // overflows and leaves every gear unchanged.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Assigns the parsed Databit5A to every gear.
                        gpac.Databit5A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 5B
        /// <summary>
        /// Label and category for the Databit5B row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 5B")]
        public String Databit5B
        {
            get
            {
                // "-" is returned both here and for an empty list, so the grid shows the same
                // marker whenever there is nothing to summarise.
                if (m_gear_access_list != null)
                {
                    ushort? val5b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val5b = m_gear_access_list[0].Databit5B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // The comparison uses Databit5B on both sides. Each row checks only its
                        // own field.
                        if (!gpac.Databit5B.Equals(val5b))
                        {
                            return ("...");
                        }
                    }
                    // Text for the agreed Databit5B after the micro-second conversion.
                    return cDataGridCell.ConvertToValue(val5b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Zero is accepted: "0 µs" parses to 0 and is written to every gear,
                        // because this code sets no lower bound beyond the ushort range.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Sets Databit5B on each gear to the parsed number.
                        gpac.Databit5B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 4A
        /// <summary>
        /// Label and category for the Databit4A row.
        /// </summary>
        [System.ComponentModel.DisplayName("Databit 4A")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String Databit4A
        {
            // Reads Databit4A from every gear each time the grid asks, because the summary is not
            // cached.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val4a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // The reference is read from the first gear once here, and again inside
                        // the loop's first pass.
                        val4a = m_gear_access_list[0].Databit4A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Returns "..." as soon as a differing gear is found, for example 15
                        // against a reference of 12.
                        if (!gpac.Databit4A.Equals(val4a))
                        {
                            return ("...");
                        }
                    }
                    // The common Databit4A, converted in micro-second mode and rendered as a
                    // string.
                    return cDataGridCell.ConvertToValue(val4a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // The text "us" written with a plain u is not stripped, so "12us" still
                        // contains letters and fails to parse.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Applies the parsed Databit4A to all gears.
                        gpac.Databit4A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 4B
        /// <summary>
        /// Label and category for the Databit4B row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 4B")]
        public String Databit4B
        {
            get
            {
                // Without a list there is nothing to compare, and the row shows "-".
                if (m_gear_access_list != null)
                {
                    ushort? val4b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val4b = m_gear_access_list[0].Databit4B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Two gears at 40 and one at null give "...", because null only equals
                        // null.
                        if (!gpac.Databit4B.Equals(val4b))
                        {
                            return ("...");
                        }
                    }
                    // Only a unanimous value reaches the conversion.
                    return cDataGridCell.ConvertToValue(val4b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // A leading plus sign is allowed by the integer parse, so "+20 µs" stores
                        // 20.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Writes the same parsed Databit4B into each gear.
                        gpac.Databit4B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 3A
        /// <summary>
        /// Label and category for the Databit3A row.
        /// </summary>
        [System.ComponentModel.DisplayName("Databit 3A")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String Databit3A
        {
            // Shows Databit3A for the whole selection, or "..." when the gears disagree.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val3a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // Taking the first element defines what "the same value" means for the
                        // rest of the list.
                        val3a = m_gear_access_list[0].Databit3A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Stops at the first gear whose Databit3A differs from the reference.
                        if (!gpac.Databit3A.Equals(val3a))
                        {
                            return ("...");
                        }
                    }
                    // Converts the agreed Databit3A to its shown micro-second form.
                    return cDataGridCell.ConvertToValue(val3a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // An empty or all-space string becomes "" after stripping, which throws a
                        // FormatException and is ignored.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Assigns the parsed Databit3A to each gear.
                        gpac.Databit3A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 3B
        /// <summary>
        /// Label and category for the Databit3B row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 3B")]
        public String Databit3B
        {
            get
            {
                // Guard against a missing list before Count is read.
                if (m_gear_access_list != null)
                {
                    ushort? val3b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val3b = m_gear_access_list[0].Databit3B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Each gear is compared with the reference, not with its neighbour, so
                        // gears at 5, 7 and 5 fail at the second gear.
                        if (!gpac.Databit3B.Equals(val3b))
                        {
                            return ("...");
                        }
                    }
                    // The string form of the converted common Databit3B.
                    return cDataGridCell.ConvertToValue(val3b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // The parse uses the integer style of Convert.ToUInt16, so a group
                        // separator such as "1,000" is not accepted and the value is dropped.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Writes Databit3B to every gear once parsing has succeeded.
                        gpac.Databit3B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 2A
        /// <summary>
        /// Label and category for the Databit2A row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 2A")]
        public String Databit2A
        {
            // Collapses Databit2A across all gears into one cell value.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val2a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // The reference is the first gear's Databit2A, null included.
                        val2a = m_gear_access_list[0].Databit2A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // A difference anywhere in the list turns the whole row into "...".
                        if (!gpac.Databit2A.Equals(val2a))
                        {
                            return ("...");
                        }
                    }
                    // Converts the shared Databit2A for display.
                    return cDataGridCell.ConvertToValue(val2a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // For example, " 64 µs " loses every space and the suffix, leaving "64",
                        // which parses to 64.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Each gear receives the parsed Databit2A.
                        gpac.Databit2A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 2B
        /// <summary>
        /// Label and category for the Databit2B row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 2B")]
        public String Databit2B
        {
            get
            {
                // As in every getter here, a null list short-circuits to "-".
                if (m_gear_access_list != null)
                {
                    ushort? val2b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val2b = m_gear_access_list[0].Databit2B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // The first mismatch against the reference ends the scan with "...".
                        if (!gpac.Databit2B.Equals(val2b))
                        {
                            return ("...");
                        }
                    }
                    // Reached when all gears hold the same Databit2B.
                    return cDataGridCell.ConvertToValue(val2b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Nothing is changed if the text does not reduce to a whole number from 0
                        // to 65535.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Sets Databit2B on all gears to the parsed number.
                        gpac.Databit2B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 1A
        /// <summary>
        /// Label and category for the Databit1A row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 1A")]
        public String Databit1A
        {
            // Gives the common Databit1A of the selection, or a placeholder.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val1a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        // Safe to index here because the empty case has not been reached.
                        val1a = m_gear_access_list[0].Databit1A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Compares every gear's Databit1A with the first gear's.
                        if (!gpac.Databit1A.Equals(val1a))
                        {
                            return ("...");
                        }
                    }
                    // The converted common Databit1A.
                    return cDataGridCell.ConvertToValue(val1a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // The "µs" text is removed wherever it occurs, so "µs 8" also reduces to
                        // "8".
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Writes the parsed Databit1A to each gear.
                        gpac.Databit1A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 1B
        /// <summary>
        /// Label and category for the Databit1B row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 1B")]
        public String Databit1B
        {
            get
            {
                // The "-" markers below distinguish no selection from disagreement ("...").
                if (m_gear_access_list != null)
                {
                    ushort? val1b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val1b = m_gear_access_list[0].Databit1B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Returns early on the first gear that differs.
                        if (!gpac.Databit1B.Equals(val1b))
                        {
                            return ("...");
                        }
                    }
                    // Display text for the unanimous Databit1B.
                    return cDataGridCell.ConvertToValue(val1b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // The bare catch below treats every parse failure the same way and reports
                        // nothing to the grid.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Updates Databit1B on all gears.
                        gpac.Databit1B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 0A
        /// <summary>
        /// Label and category for the Databit0A row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Databit 0A")]
        public String Databit0A
        {
            // Same summarising rule as the other data bits, applied to Databit0A.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val0a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val0a = m_gear_access_list[0].Databit0A;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Equality is exact, so 99 and 100 differ and give "...".
                        if (!gpac.Databit0A.Equals(val0a))
                        {
                            return ("...");
                        }
                    }
                    // The agreed Databit0A after micro-second conversion.
                    return cDataGridCell.ConvertToValue(val0a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Each successful parse yields a non-null value, so the loop always
                        // assigns a concrete number.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Sets Databit0A on every gear.
                        gpac.Databit0A = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Databit 0B
        /// <summary>
        /// Label and category for the Databit0B row.
        /// </summary>
        [System.ComponentModel.DisplayName("Databit 0B")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String Databit0B
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? val0b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        val0b = m_gear_access_list[0].Databit0B;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Uses the first gear's Databit0B as the reference for the whole list.
                        if (!gpac.Databit0B.Equals(val0b))
                        {
                            return ("...");
                        }
                    }
                    // Conversion of the common Databit0B.
                    return cDataGridCell.ConvertToValue(val0b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Strip, then parse; if either step throws, the setter returns before any
                        // gear is touched.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Writes Databit0B to each gear.
                        gpac.Databit0B = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Stopbit A
        /// <summary>
        /// Label and category for the first stop-bit timing row, grouped with the data bits.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Stopbit A")]
        public String StopbitA
        {
            // The stop-bit getters follow the same pattern, reading StopbitA from each gear.
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? vals_a = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        vals_a = m_gear_access_list[0].StopbitA;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Returns "..." when any gear's StopbitA differs from the first gear's.
                        if (!gpac.StopbitA.Equals(vals_a))
                        {
                            return ("...");
                        }
                    }
                    // The common StopbitA, converted for display.
                    return cDataGridCell.ConvertToValue(vals_a, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Same text cleanup and ushort parse as the data-bit setters.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Assigns StopbitA on all gears.
                        gpac.StopbitA = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Stopbit B
        /// <summary>
        /// Label and category for the StopbitB row.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Stopbit B")]
        public String StopbitB
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? vals_b = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        vals_b = m_gear_access_list[0].StopbitB;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Compares StopbitB of each gear with the reference taken from the first
                        // gear.
                        if (!gpac.StopbitB.Equals(vals_b))
                        {
                            return ("...");
                        }
                    }
                    // Shown only when all gears agree on StopbitB.
                    return cDataGridCell.ConvertToValue(vals_b, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // For example, "300µs" needs no space removal and parses to 300.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Writes StopbitB to every gear.
                        gpac.StopbitB = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Stopbit C
        /// <summary>
        /// Label and category for the StopbitC row.
        /// </summary>
        [System.ComponentModel.DisplayName("Stopbit C")]
        [System.ComponentModel.Category("2. Physical timings")]
        public String StopbitC
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? vals_c = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        vals_c = m_gear_access_list[0].StopbitC;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // A single gear with a different StopbitC makes the row show "...".
                        if (!gpac.StopbitC.Equals(vals_c))
                        {
                            return ("...");
                        }
                    }
                    // Converted common StopbitC.
                    return cDataGridCell.ConvertToValue(vals_c, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Unparseable text leaves StopbitC unchanged on all gears.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Assigns StopbitC to each gear.
                        gpac.StopbitC = convert_value;
                    }
                }
            }
        }
        #endregion

        #region Stopbit D
        /// <summary>
        /// Label and category for the StopbitD row, the last timing in this group.
        /// </summary>
        [System.ComponentModel.Category("2. Physical timings")]
        [System.ComponentModel.DisplayName("Stopbit D")]
        public String StopbitD
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    ushort? vals_d = null;
                    if (m_gear_access_list.Count > 0)
                    {
                        vals_d = m_gear_access_list[0].StopbitD;
                    }
                    else
                    {
                        return "-";
                    }
                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Same early-exit comparison, applied to StopbitD.
                        if (!gpac.StopbitD.Equals(vals_d))
                        {
                            return ("...");
                        }
                    }
                    // Text of the agreed StopbitD after micro-second conversion.
                    return cDataGridCell.ConvertToValue(vals_d, PelvoLia.DataGridView.eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString();
                }
                else
                {
                    return "-";
                }
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    ushort? convert_value = null;
                    try
                    {
                        // Parse limits are the same as for every other row: whole numbers from 0
                        // to 65535 after the spaces and "µs" are removed.
                        convert_value = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass gpac in m_gear_access_list)
                    {
                        // Sets StopbitD on every gear in the list.
                        gpac.StopbitD = convert_value;
                    }
                }
            }
        }
        #endregion
    }
}
