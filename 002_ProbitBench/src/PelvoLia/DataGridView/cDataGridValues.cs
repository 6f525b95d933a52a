/*
 * Models the cells of the grids and formats their values for display. Each cDataGridCell subclass
 * keeps an id, a cached raw value and an optional value description, and builds a DataGridViewCell
 * of its own kind whose Tag points back to the model. GetCellValue pulls the current value from
 * the description, caches it and returns the display form from ConvertToValue. SetCellValue writes
 * through the description and then reads the value back. ConvertToValue dispatches to static
 * formatters that turn raw numbers into text such as percentages, hex, binary or time units; each
 * returns "n.a." when the value cannot be read as the type it expects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SupportLibrary.Numbers;
using SupportLibrary.PropertyGrid;

namespace PelvoLia.DataGridView
{
    /// <summary>
    /// Base of all grid cell models. The id decides equality, and the value description, when
    /// present, is the real source of the value while m_value only caches it.
    /// </summary>
    public abstract class cDataGridCell
    {
        /// <summary>
        /// Compared by Equals, so two cells with the same id count as equal even when they hold
        /// different values.
        /// </summary>
        protected object m_id;
        /// <summary>
        /// Cached raw value. The Value setter passes it through Normalize, and the subclass
        /// constructors call Normalize themselves because they write the field directly.
        /// </summary>
        protected object m_value;
        protected object m_data;
        /// <summary>
        /// When set, GetCellValue and SetCellValue go through this description and the cached value
        /// only mirrors it.
        /// </summary>
        protected cDataGridValueDescription m_value_desc;

        /// <summary>
        /// Alignment of the grid cell; null keeps the alignment of the cell type.
        /// </summary>
        public DataGridViewContentAlignment? m_content_alignment;
        public bool m_use_content_as_tooltip;

        /// <summary>
        /// Builds a new WinForms cell of the subclass's kind whose Tag is this model, so grid
        /// events can find the model from the cell.
        /// </summary>
        public abstract DataGridViewCell GetCellElement();

        /// <summary>
        /// The shown text as tool tip if the cell is set to show it, else none.
        /// </summary>
        public string GetCellToolTip()
        {
            if (!m_use_content_as_tooltip) return null;
            // GetCellValue refreshes the cache and converts it, so the tip matches the shown text.
            // For example, a byte 128 with CONVERT_BYTE_254_TO_PERCENTAGE gives "128 (50.4 %)".
            object value = GetCellValue();
            return value != null ? value.ToString() : null;
        }

        /// <summary>
        /// Re-links an existing grid cell to this model and copies the cached raw value into it. It
        /// does not convert the value and does not read the description again.
        /// </summary>
        public abstract void UpdateCellElement(DataGridViewCell cell);


        /// <summary>
        /// Every assignment runs Normalize, so a check box cell turns any value into a bool here.
        /// </summary>
        public object Value
        {
            get { return m_value; }
            set { m_value = Normalize(value); }
        }

        public object ID { get { return m_id; } }


        /// <summary>
        /// Reads the raw value from the description, caches it through Value (which normalizes it),
        /// and converts the cached value with the description's conversion. Without a description
        /// the cached value is returned unchanged.
        /// </summary>
        public virtual object GetCellValue()
        {
            if (m_value_desc != null)
            {
                Value = m_value_desc.GetValue();
                return ConvertToValue(Value, m_value_desc.m_convert_type);
            }
            else return ConvertToValue(Value, eConvertToValue.NONE);
        }

        /// <summary>
        /// Reading back after the write makes the cache hold what the target actually kept. For
        /// example, "abc" written to an int property is rejected, so Value keeps the property's old
        /// number.
        /// </summary>
        public virtual void SetCellValue(object new_value)
        {
            if (m_value_desc != null)
            {
                m_value_desc.SetValue(new_value);
                Value = m_value_desc.GetValue();
            }
            else Value = new_value;
        }

        /// <summary>
        /// Hook for subclasses. The default keeps the value as it is.
        /// </summary>
        protected virtual object Normalize(object value)
        {
            return value;
        }



        /// <summary>
        /// Compares ids. The other object counts as a cell only if its runtime type is
        /// cDataGridCell or a direct subclass of it. Anything else is compared with the id itself,
        /// so cell.Equals(5) is true for a cell whose id is 5.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj.GetType() == typeof(cDataGridCell) || obj.GetType().BaseType == typeof(cDataGridCell))
                    return m_id.Equals(((cDataGridCell)obj).m_id);
                else
                    return m_id.Equals(obj);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }



        /// <summary>
        /// Any enum value without its own case falls to default and is returned unchanged, just
        /// like NONE.
        /// </summary>
        public static object ConvertToValue(object value, eConvertToValue convert_type)
        {
            switch (convert_type)
            {
                default:
                case eConvertToValue.NONE: return value;

                case eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE: return ConvertByte254ToPercentage(value);

                case eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE_2_ROWS: return ConvertByte254ToPercentage2Rows(value);

                case eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE_ONLY: return ConvertByte254ToPercentageOnly(value);

                case eConvertToValue.CONVERT_BYTE_TO_PERCENTAGE: return ConvertByteToPercentage(value);

                case eConvertToValue.CONVERT_BYTE_TO_BINARY: return ConvertByteToBinary(value);

                case eConvertToValue.CONVERT_TO_HEX2: return ConvertToHex2(value);
                case eConvertToValue.CONVERT_TO_HEX4: return ConvertToHex4(value);
                case eConvertToValue.CONVERT_TO_HEX6: return ConvertToHex6(value);
                case eConvertToValue.CONVERT_TO_HEX8: return ConvertToHex8(value);

                case eConvertToValue.CONVERT_TO_MICRO_SECONDS: return ConvertToMicroSeconds(value);
                case eConvertToValue.CONVERT_TO_SECONDS: return ConvertToSeconds(value);
                case eConvertToValue.CONVERT_TO_MINUTES: return ConvertToMinutes(value);
                case eConvertToValue.CONVERT_TO_DAYS: return ConvertToDays(value);
                case eConvertToValue.CONVERT_TO_WEEKS: return ConvertToWeeks(value);

                case eConvertToValue.CONVERT_BYTE_TO_HALF_MINUTES: return ConvertByteToHalfMinutes(value);
                case eConvertToValue.CONVERT_BYTE_TO_TWO_MINUTES: return ConvertByteToTwoMinutes(value);

                case eConvertToValue.CONVERT_BYTE_TO_FADE_TIME: return ConvertByteToFadeTime(value);
                case eConvertToValue.CONVERT_BYTE_TO_FADE_RATE: return ConvertByteToFadeRate(value);

                case eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE_2_ROWS_LOGARITHMIC: return ConvertByte254ToPercentage2RowsLogarithmic(value);
                case eConvertToValue.CONVERT_BYTE_TO_ONE_HOURS: return ConvertByteToOneHours(value);
                case eConvertToValue.CONVERT_BYTE_TO_FOUR_HOURS: return ConvertByteToFourHours(value);
                case eConvertToValue.CONVERT_USHORT_TO_QUARTER_HOURS: return ConvertUShortToQuarterHours(value);
                case eConvertToValue.CONVERT_TO_COLOUR_TEMPERATURE: return ConvertToColourTemperature(value);
            }
        }

        /// <summary>
        /// 255 shows as unknown and 0 as 0 %. Other levels give the curve value rounded to three
        /// decimals, followed on a second row by the raw level. For example, 85 gives (84 / 84.333)
        /// - 1 ≈ -0.00395, so 10^-0.00395 ≈ 0.991, shown as "0.991 %" then "85".
        /// </summary>
        private static object ConvertByte254ToPercentage2RowsLogarithmic(object value)
        {
            byte? val;

            // Unboxing needs a boxed byte exactly; a boxed int or a string throws, so every byte
            // formatter here returns "n.a." for them.
            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                // The standard dimming curve of IEC 62386-102: level n gives
                // 10^((n - 1) / (253 / 3) - 1) %, so 1 is 0.1 % and 254 is 100 %; 0 is off.
                if (val == 255) return "unknown\r\n" + val.Value;
                if (val == 0) return "0 %\r\n" + val.Value;

                return cNumbers.Round(Math.Pow(10, (val.Value - 1) / (253.0 / 3.0) - 1), 3).ToString() + " %\r\n" + val.Value;
            }
            else
            {
                return "n.a.";
            }
        }

        /// <summary>
        /// Appends the hour unit to the raw count, with no scaling.
        /// </summary>
        private static object ConvertByteToOneHours(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                return val.Value + " h";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertByteToFourHours(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                // Each step is four hours; for example 3 gives "3 (12 h)".
                return val.Value + " (" + (val.Value * 4).ToString() + " h)";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertUShortToQuarterHours(object value)
        {
            ushort? val;

            // Convert.ChangeType accepts any convertible numeric value or numeric string. Values
            // outside 0 to 65535, such as -1 or 70000, and null all fail and give "n.a.".
            try { val = (ushort)Convert.ChangeType(value, typeof(ushort)); }
            catch { val = null; }

            if (val != null)
            {
                // Each step is a quarter of an hour; for example 6 gives "6 (1.5 h)".
                return val.Value + " (" + (val.Value * 0.25).ToString() + " h)";
            }
            else
            {
                return "n.a.";
            }
        }

        /// <summary>
        /// Converts mirek to kelvin as 10^6 divided by the value, rounded to whole kelvin.
        /// </summary>
        private static object ConvertToColourTemperature(object value)
        {
            ushort? val;

            try { val = (ushort)Convert.ChangeType(value, typeof(ushort)); }
            catch { val = null; }

            if (val != null)
            {
                // The colour temperature is kept in mirek (10^6 / K); 0 and the mask 65535 carry
                // no temperature.
                if (val == 0 || val == 65535) return "unknown (" + val.Value + ")";

                // For example, 370 mirek gives 1000000 / 370 ≈ 2702.7, shown as "2703 K (370
                // mirek)".
                return cNumbers.Round(1000000.0 / val.Value, 0).ToString() + " K (" + val.Value + " mirek)";
            }
            else
            {
                return "n.a.";
            }
        }



        /// <summary>
        /// Treats 254 as full scale, so 254 gives 100 % and 100 gives 100 / 2.54 ≈ 39.4 %. 255
        /// shows as unknown.
        /// </summary>
        private static object ConvertByte254ToPercentage(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                if (val == 255) return val.Value + " (unknown)";

                return val.Value + " (" + cNumbers.Round(val.Value / 2.54, 1).ToString() + " %)";
            }
            else
            {
                return "n.a.";
            }
        }
        /// <summary>
        /// Same scale as ConvertByte254ToPercentage, but shows the percentage without the raw
        /// value.
        /// </summary>
        private static object ConvertByte254ToPercentageOnly(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                if (val == 255) return "unknown";

                return cNumbers.Round(val.Value / 2.54, 1).ToString() + " %";
            }
            else
            {
                return "n.a.";
            }
        }
        /// <summary>
        /// Same scale, with the percentage on the first row and the raw value on the second, for
        /// example "39.4 %" then "100".
        /// </summary>
        private static object ConvertByte254ToPercentage2Rows(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                if (val == 255) return "unknown\r\n" + val.Value;

                return cNumbers.Round(val.Value / 2.54, 1).ToString() + " %\r\n" + val.Value;
            }
            else
            {
                return "n.a.";
            }
        }
        /// <summary>
        /// Uses 255 as full scale and has no unknown value, so 255 gives 100 % and 51 gives 20 %.
        /// </summary>
        private static object ConvertByteToPercentage(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                return val.Value + " (" + cNumbers.Round(val.Value / 2.55, 1).ToString() + " %)";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertByteToBinary(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            string s;

            if (val != null)
            {
                // Convert.ToString in base 2 drops leading zeros. Padding to eight digits and
                // splitting after four gives, for example, 5 as "5 (0000 0101b)".
                s = Convert.ToString(val.Value, 2);
                while (s.Length < 8) { s = "0" + s; }
                s = s.Insert(4, " ");
                return val.Value + " (" + s + "b)";
            }
            else
            {
                return "n.a.";
            }
        }



        /// <summary>
        /// The digit count in X2, X4, X6 and X8 is a minimum, so wider values show more digits; for
        /// example, 300 with X2 gives "300 (0x12C)". Input is anything that converts to int.
        /// </summary>
        private static object ConvertToHex2(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " (0x" + val.Value.ToString("X2") +")";
            }
            else
            {
                return "n.a.";
            }
        }
        private static object ConvertToHex4(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " (0x" + val.Value.ToString("X4") + ")";
            }
            else
            {
                return "n.a.";
            }
        }
        private static object ConvertToHex6(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " (0x" + val.Value.ToString("X6") + ")";
            }
            else
            {
                return "n.a.";
            }
        }
        private static object ConvertToHex8(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " (0x" + val.Value.ToString("X8") + ")";
            }
            else
            {
                return "n.a.";
            }
        }


        /// <summary>
        /// The time formatters from here to ConvertToWeeks only append a unit to the int value;
        /// none of them scales it.
        /// </summary>
        private static object ConvertToMicroSeconds(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " µs";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertToSeconds(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " s";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertToMinutes(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " min";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertToDays(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " days";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertToWeeks(object value)
        {
            int? val;

            try { val = (int)Convert.ChangeType(value, typeof(int)); }
            catch { val = null; }


            if (val != null)
            {
                return val.Value + " weeks";
            }
            else
            {
                return "n.a.";
            }
        }



        /// <summary>
        /// Each step is half a minute; for example, 3 gives "3 (1.5 min)".
        /// </summary>
        private static object ConvertByteToHalfMinutes(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                return val.Value + " (" + (val.Value * 0.5).ToString() + " min)";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertByteToTwoMinutes(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            if (val != null)
            {
                // The top value 255 is open-ended and shows as "255 (510 min or longer)".
                if (val == 255) return val.Value + " (" + (val.Value * 2).ToString() + " min or longer)";

                return val.Value + " (" + (val.Value * 2).ToString() + " min)";
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertByteToFadeTime(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            // Only indices 0 to 15 are looked up in cDimmingSpeedConverter; larger bytes and
            // non-byte values give "n.a.".
            if ((val != null) && (val <= 15))
            {
                return cPropertyGrid.cDimmingSpeedConverter.GetItem(val.Value);
            }
            else
            {
                return "n.a.";
            }
        }

        private static object ConvertByteToFadeRate(object value)
        {
            byte? val;

            try { val = (byte)value; }
            catch { val = null; }

            // Same 0 to 15 range as the fade time, looked up in cDimmingRateConverter instead.
            if ((val != null) && (val <= 15))
            {
                return cPropertyGrid.cDimmingRateConverter.GetItem(val.Value);
            }
            else
            {
                return "n.a.";
            }
        }
    }



    /// <summary>
    /// Editable text cell. Typed text reaches SetCellValue as a string, where a property
    /// description parses it.
    /// </summary>
    public class cDataGridTextBox : cDataGridCell
    {
        public cDataGridTextBox(object id, object value, object data, cDataGridValueDescription value_desc)
        {
            m_id = id;
            m_value = Normalize(value);
            m_data = data;
            m_value_desc = value_desc;
        }

        public override DataGridViewCell GetCellElement()
        {
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            // The Tag links the grid cell back to this model object. The value is not stored in
            // the cell: the grids run in virtual mode, and Mono's cell shows a stored value
            // instead of asking CellValueNeeded, so the grid would keep the value of the build.
            cell.Tag = this;
            cell.Style.Alignment = m_content_alignment ?? DataGridViewContentAlignment.TopCenter;

            return cell;
        }

        public override void UpdateCellElement(DataGridViewCell cell)
        {
            cell.Tag = this;
            cell.Value = Value;
        }
    }


    /// <summary>
    /// Same as the text box, except that the built cell is read-only, so the grid does not let the
    /// user edit it.
    /// </summary>
    public class cDataGridLabelBox : cDataGridCell
    {
        public cDataGridLabelBox(object id, object value, object data, cDataGridValueDescription value_desc)
        {
            m_id = id;
            m_value = Normalize(value);
            m_data = data;
            m_value_desc = value_desc;
        }

        public override DataGridViewCell GetCellElement()
        {
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            cell.Tag = this;
            cell.Style.Alignment = m_content_alignment ?? DataGridViewContentAlignment.TopCenter;
            cell.ReadOnly = true;

            return cell;
        }

        public override void UpdateCellElement(DataGridViewCell cell)
        {
            cell.Tag = this;
            cell.Value = Value;
        }
    }


    public class cDataGridComboBox : cDataGridCell
    {
        /// <summary>
        /// Choices shown in the drop-down. They are copied into the cell when it is built, so later
        /// changes to the list do not reach cells that already exist.
        /// </summary>
        List<object> m_value_list;

        public cDataGridComboBox(object id, object value, object data, List<object> value_list, cDataGridValueDescription value_desc)
        {
            m_id = id;
            m_value = Normalize(value);
            m_data = data;
            m_value_list = value_list;
            m_value_desc = value_desc;
        }

        public override DataGridViewCell GetCellElement()
        {
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            cell.Tag = this;
            cell.Items.AddRange(m_value_list.ToArray());
            // Defaults to top left, where the other cell kinds default to top center.
            cell.Style.Alignment = m_content_alignment ?? DataGridViewContentAlignment.TopLeft;

            return cell;
        }

        public override void UpdateCellElement(DataGridViewCell cell)
        {
            cell.Tag = this;
            // Sets the value without checking it against the item list.
            cell.Value = Value;
        }
    }


    /// <summary>
    /// Unlike the text and check box cells, the button stores the cached raw value when it is
    /// built, so that value becomes its caption.
    /// </summary>
    public class cDataGridButton : cDataGridCell
    {
        public cDataGridButton(object id, object value, object data, cDataGridValueDescription value_desc)
        {
            m_id = id;
            m_value = Normalize(value);
            m_data = data;
            m_value_desc = value_desc;
        }

        public override DataGridViewCell GetCellElement()
        {
            DataGridViewButtonCell cell = new DataGridViewButtonCell();
            cell.Tag = this;
            cell.Value = Value;
            cell.Style.Alignment = m_content_alignment ?? DataGridViewContentAlignment.TopCenter;

            return cell;
        }

        public override void UpdateCellElement(DataGridViewCell cell)
        {
            cell.Tag = this;
            cell.Value = Value;
        }
    }


    public class cDataGridCheckBox : cDataGridCell
    {
        public cDataGridCheckBox(object id, object value, object data, cDataGridValueDescription value_desc)
        {
            m_id = id;
            m_value = Normalize(value);
            m_data = data;
            m_value_desc = value_desc;
        }

        /// <summary>
        /// Anything that is not a boxed bool becomes false: null, the int 1 and the string "true"
        /// all give false, because the failed unboxing is caught.
        /// </summary>
        protected override object Normalize(object value)
        {
            bool? val;

            try { if ((bool)value) val = true; else val = false; }
            catch { val = false; }

            return val;
        }

        public override DataGridViewCell GetCellElement()
        {
            // No value is stored in the new cell; as with the text box, the grid asks for it when
            // the cell is drawn.
            DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
            cell.Tag = this;
            cell.Style.Alignment = m_content_alignment ?? DataGridViewContentAlignment.TopCenter;

            return cell;
        }

        public override void UpdateCellElement(DataGridViewCell cell)
        {
            cell.Tag = this;
            cell.Value = Value;
        }
    }
}
