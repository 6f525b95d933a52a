/*
 * Presents the control-gear settings of several simulated gears at once as string properties for a
 * property grid, each reading and writing the same-named member of every entry in
 * m_gear_access_list. Every getter takes the first gear's value as a reference and compares all
 * gears against it. It shows "-" when there is no list or it is empty, "..." when any gear
 * differs, and otherwise the shared value as text. Every setter turns the edited text into the
 * member's nullable type once and writes that one value to all gears, so a single edit makes a
 * mixed selection uniform. Text that cannot be parsed leaves every gear unchanged.
 */
using System;
using System.ComponentModel;
using SupportLibrary.PropertyGrid;
using PelvoLia.DataGridView;

namespace ProbitBench.SimulatorFramework
{
    public partial class cMultipleGearsPropertyAccessClass
    {
        #region Physical timings

        /// <summary>
        /// The "2." and "3." prefixes on the Category names put the timing group before the
        /// control-gear group, because the property grid sorts categories by their text. The value
        /// shown is a UInt16? read from each gear.
        /// </summary>
        [Category("2. Physical timings"),
        DisplayName("Minimum answer delay")]
        public string MinAnswerDelay
        {
            // The getter returns "-" for no list or an empty list, "..." for a mixed selection,
            // and the formatted common value otherwise. For example, three gears at 10, 10 and 12
            // give "...".
            get
            {
                // A missing list and an empty list both show "-". The grid can then display
                // something before any gears have been attached.
                if (m_gear_access_list != null)
                {
                    UInt16? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        // The first gear is the reference value. A null here is a real value to
                        // compare with, not a marker for "unset".
                        _result = m_gear_access_list[0].MinAnswerDelay;
                    }
                    else
                    {
                        // Reading element 0 needs at least one entry, so the empty case is handled
                        // here instead of indexing into the list.
                        return ("-");
                    }

                    // The loop also visits the first gear, which always matches itself. Comparing
                    // nullable values with != treats null and null as equal but null and any
                    // number as different. Gears at null, null give a common value, while gears at
                    // null and 5 give "...".
                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.MinAnswerDelay != _result)
                        {
                            return ("...");
                        }
                    }

                    // The conversion helper receives the nullable value as it is, including null.
                    // Its text depends on the CONVERT_TO_MICRO_SECONDS mode.
                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString());
                }

                return ("-");
            }
            // The setter parses the text once. It then writes the same value to every gear, even
            // if the grid was showing "..." for a mixed selection.
            set
            {
                if (m_gear_access_list != null)
                {
                    UInt16? _result = null;

                    try
                    {
                        // Spaces and the "µs" suffix are removed before parsing, so "120 µs"
                        // becomes "120" and then 120. Convert.ToUInt16 accepts only 0 to 65535.
                        // Text such as "70000" throws an overflow error and "abc" throws a format
                        // error. A null value throws as soon as Replace is called on it.
                        _result = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        // Any parse failure ends the setter without touching any gear. Committing
                        // the placeholder text "-" or "..." therefore changes nothing.
                        return;
                    }

                    // The same nullable value is assigned to each entry. An empty list writes
                    // nothing, and a missing list is already skipped above.
                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.MinAnswerDelay = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property mirrors MinAnswerDelay but reads and writes MaxAnswerDelay. The value has
        /// the same UInt16? type and uses the same microsecond display mode.
        /// </summary>
        [Category("2. Physical timings"),
        DisplayName("Maximum answer delay")]
        public string MaxAnswerDelay
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    UInt16? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].MaxAnswerDelay;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.MaxAnswerDelay != _result)
                        {
                            return ("...");
                        }
                    }

                    // The display uses the same microsecond conversion as the minimum delay, so
                    // both rows format their values the same way.
                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_TO_MICRO_SECONDS).ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    UInt16? _result = null;

                    try
                    {
                        // Parsing follows the minimum delay. The "µs" suffix and spaces are
                        // stripped, and values above 65535 or non-numeric text go to the catch,
                        // leaving the gears unchanged.
                        _result = Convert.ToUInt16(value.Replace(" ", "").Replace("µs", ""));
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.MaxAnswerDelay = _result;
                    }
                }
            }
        }

        #endregion Physical timings

        #region Control gear 

        /// <summary>
        /// This is the first of the byte-valued control-gear settings. It uses the same
        /// compare-then-format getter and the same parse-then-broadcast setter as the timing
        /// properties, but the value type is Byte?.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Short address")]
        public string ShortAddress
        {
            // In this getter a common null value appears as "n.a.", not through a conversion
            // helper. Differing values still give "..." and a missing or empty list still gives
            // "-".
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].ShortAddress;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.ShortAddress != _result)
                        {
                            return ("...");
                        }
                    }

                    // "n.a." appears only when every gear holds null. If some gears are null and
                    // others hold a number, the loop has already returned "...".
                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // Convert.ToByte parses decimal text in the range 0 to 255. "256" throws
                        // an overflow error and "n.a." throws a format error, and both lead to the
                        // catch. A null string converts to 0 rather than failing.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        // Because "-", "..." and "n.a." do not parse, re-committing any text the
                        // getter produced as a placeholder leaves the gears as they are.
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        // Each gear receives the parsed byte. Once the setter has run, the getter
                        // reports this single value instead of "...".
                        _in_res.ShortAddress = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the ShortAddress pattern for ArcPowerLevel. A common value is
        /// shown as a plain decimal number, and a common null is shown as "n.a.".
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Arc power level")]
        public string ArcPowerLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].ArcPowerLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.ArcPowerLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // The byte is parsed exactly as for ShortAddress. If it fails, no gear's
                        // arc power level changes.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.ArcPowerLevel = _result ;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same byte pattern for MostRecentArcPowerLevel. The getter
        /// compares that member across all gears, and the setter overwrites it on each one.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Most recent arc power level")]
        public string MostRecentArcPowerLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].MostRecentArcPowerLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.MostRecentArcPowerLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // Decimal text from 0 to 255 is accepted. Anything else returns early and
                        // leaves every gear's value in place.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.MostRecentArcPowerLevel = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same byte pattern for PowerOnLevel, showing the shared value
        /// in decimal or "n.a." when all gears hold null.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Power on level")]
        public string PowerOnLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].PowerOnLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.PowerOnLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // The text is parsed once for all gears. "42" writes 42 to each one, and
                        // "300" writes nothing.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.PowerOnLevel = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same byte pattern for SystemFailureLevel, using the same
        /// placeholders for a missing list, a mixed selection and a common null.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("System failure level")]
        public string SystemFailureLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].SystemFailureLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.SystemFailureLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.SystemFailureLevel = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same byte pattern for MinimumLevel. The getter reads the
        /// member from every gear and the setter writes it to every gear.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Minimum level")]
        public string MinimumLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].MinimumLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.MinimumLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // The setter does not compare the parsed value with MaximumLevel or any
                        // other member. Any byte is written as it stands.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.MinimumLevel = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same byte pattern for MaximumLevel, with the same decimal
        /// display and "n.a." for a common null.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Maximum level")]
        public string MaximumLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].MaximumLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.MaximumLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.MaximumLevel = _result;
                    }
                }
            }
        }

        /// <summary>
        /// The grid property is named PhysicalMinLevel, but both accessors go to the gears'
        /// PhysicalMinimumLevel member.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Physical minimum level")]
        public string PhysicalMinLevel
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].PhysicalMinimumLevel;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.PhysicalMinimumLevel != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // The value is parsed as a byte and then written to PhysicalMinimumLevel
                        // on each gear below.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.PhysicalMinimumLevel = _result;
                    }
                }
            }
        }

        /// <summary>
        /// For FadeTime, the TypeConverter attribute makes the property grid use the dimming-speed
        /// converter for this property's text. The setter also asks that converter to turn the text
        /// back into a byte.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Fade time"),
        TypeConverter(typeof(cPropertyGrid.cDimmingSpeedConverter))]
        public string FadeTime
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].FadeTime;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.FadeTime != _result)
                        {
                            return ("...");
                        }
                    }

                    // A common value is formatted by the CONVERT_BYTE_TO_FADE_TIME mode rather
                    // than shown as a plain number. The null case is passed to that helper too,
                    // not mapped to "n.a." here.
                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_BYTE_TO_FADE_TIME).ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // Unlike the numeric setters there is no try/catch here. Whatever GetItem
                    // returns for the text, null included, is written to every gear.
                    Byte? _result = cPropertyGrid.cDimmingSpeedConverter.GetItem(value);

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.FadeTime = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the FadeTime pattern for FadeRate, using the dimming-rate
        /// converter both for the grid's handling of the text and for parsing it back.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Fade rate"),
        TypeConverter(typeof(cPropertyGrid.cDimmingRateConverter))]
        public string FadeRate
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].FadeRate;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.FadeRate != _result)
                        {
                            return ("...");
                        }
                    }

                    // The common value is formatted through the CONVERT_BYTE_TO_FADE_RATE mode. A
                    // mixed selection still gives "..." before this line is reached.
                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_BYTE_TO_FADE_RATE).ToString());
                }
                
                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // The converter's result is assigned directly to each gear. No parse failure
                    // path skips the write here.
                    Byte? _result = cPropertyGrid.cDimmingRateConverter.GetItem(value);

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.FadeRate = _result;
                    }
                }
            }
        }

        /// <summary>
        /// Group0_7 holds a byte that is displayed through the binary conversion mode. The setter,
        /// however, parses ordinary decimal text.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Group 0-7")]
        public string Group0_7
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].Group0_7;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.Group0_7 != _result)
                        {
                            return ("...");
                        }
                    }

                    // The helper receives the common nullable byte and formats it with
                    // CONVERT_BYTE_TO_BINARY. A null is passed on rather than shown as "n.a.".
                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_BYTE_TO_BINARY).ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // The setter expects decimal text. For example, "5" stores the byte 5,
                        // which is 00000101 in binary, and "255" stores 11111111. Binary text such
                        // as "00000101" is also read as the decimal number 101, so it is accepted.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.Group0_7 = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property works like Group0_7 for the Group8_15 member. It has the same binary
        /// display and the same decimal parsing in the setter.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Group 8-15")]
        public string Group8_15
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].Group8_15;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.Group8_15 != _result)
                        {
                            return ("...");
                        }
                    }

                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_BYTE_TO_BINARY).ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // Values outside 0 to 255 or non-numeric text leave Group8_15 unchanged on
                        // every gear.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.Group8_15 = _result;
                    }
                }
            }
        }

        /// <summary>
        /// DTR follows the plain byte pattern. The shared value is shown in decimal, "n.a." when
        /// all gears hold null, and "..." when they differ.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("DTR")]
        public string DTR
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].DTR;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.DTR != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        // A decimal byte is written to DTR on each gear. Failed parsing writes
                        // nothing.
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.DTR = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same plain byte pattern as DTR for the gears' DTR1 member.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("DTR1")]
        public string DTR1
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].DTR1;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.DTR1 != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.DTR1 = _result;
                    }
                }
            }
        }

        /// <summary>
        /// This property follows the same plain byte pattern as DTR for the gears' DTR2 member.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("DTR2")]
        public string DTR2
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].DTR2;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.DTR2 != _result)
                        {
                            return ("...");
                        }
                    }

                    return (_result == null ? "n.a." : _result.ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Byte? _result = null;

                    try
                    {
                        _result = Convert.ToByte(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.DTR2 = _result;
                    }
                }
            }
        }

        /// <summary>
        /// RandomAddress is the only Int32? value in this group, so it is compared and stored as a
        /// 32-bit integer rather than a byte.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Random Address")]
        public string RandomAddress
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    Int32? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].RandomAddress;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        if (_in_res.RandomAddress != _result)
                        {
                            return ("...");
                        }
                    }

                    // A common value is formatted through the CONVERT_TO_HEX6 mode. The null case
                    // is also passed to the helper rather than mapped here.
                    return (cDataGridCell.ConvertToValue(_result, eConvertToValue.CONVERT_TO_HEX6).ToString());
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    Int32? _result = null;

                    try
                    {
                        // Convert.ToInt32 reads decimal text with an optional sign. "4096" stores
                        // 4096, while "0x1000" and values beyond the Int32 range go to the catch.
                        // No check limits the value to six hex digits.
                        _result = Convert.ToInt32(value);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.RandomAddress = _result;
                    }
                }
            }
        }

        /// <summary>
        /// LampFailure holds a bool? and uses the yes/no converter. The getter turns the shared
        /// flag into its text and the setter turns the edited text back into a flag.
        /// </summary>
        [Category("3. 102 - basic control gear"),
        DisplayName("Lamp failure"),
        TypeConverter(typeof(cPropertyGrid.cYesNo))]
        public String LampFailure
        {
            get
            {
                if (m_gear_access_list != null)
                {
                    bool? _result = null;

                    if (m_gear_access_list.Count > 0)
                    {
                        _result = m_gear_access_list[0].LampFailure;
                    }
                    else
                    {
                        return ("-");
                    }

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        // Comparing nullable bools with != follows the same rules as the numeric
                        // properties: null equals null, but null differs from both true and false.
                        if (_in_res.LampFailure != _result)
                        {
                            return ("...");
                        }
                    }

                    // Only a non-null common flag is passed to the yes/no converter. A common null
                    // is shown as "n.a.".
                    return (_result == null ? "n.a." : cPropertyGrid.cYesNo.GetItem(_result.Value));
                }

                return ("-");
            }
            set
            {
                if (m_gear_access_list != null)
                {
                    // There is no try/catch here. The converter's bool? result is written to every
                    // gear as returned, and if it is null the getter afterwards shows "n.a.".
                    bool? _result = cPropertyGrid.cYesNo.GetItem(value);

                    foreach (cGearPropertyAccessClass _in_res in m_gear_access_list)
                    {
                        _in_res.LampFailure = _result;
                    }
                }
            }
        }

        #endregion

    }
}
