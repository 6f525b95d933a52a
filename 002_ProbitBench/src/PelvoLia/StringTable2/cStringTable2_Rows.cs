using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelvoLia.StringTable2
{
    /// <summary>
    /// The row interface of the string table 2: rows with a row id and their own cell styles,
    /// selection of several rows, clickable column headers, copying and printing.
    /// </summary>
    public partial class cStringTable2
    {
        public delegate void dClickEventHandler(object sender, int grid_table_row, int grid_table_column);
        public delegate void dSelectionChangedEventHandler(object sender, bool is_any_selected);

        public enum eScrollAlignment
        {
            TOP = eScrollAlignment2.TOP,
            CENTER = eScrollAlignment2.CENTER,
            BOTTOM = eScrollAlignment2.BOTTOM
        }

        /// <summary>
        /// Grid, fill and text colour and the font of a cell; a null font keeps the table's font.
        /// </summary>
        public class cGridCellStyle
        {
            public Color m_grid_color;
            public Color m_fill_color;
            public Color m_text_color;
            public Font m_font;

            public cGridCellStyle(Color grid_color, Color fill_color, Color text_color, Font font)
            {
                m_grid_color = grid_color;
                m_fill_color = fill_color;
                m_text_color = text_color;
                m_font = font;
            }
        }

        /// <summary>
        /// A row of the table. Its texts are fixed or come from the owner by row id, and its styles
        /// are fixed or given by the owner with the texts; rows without a style use the table's.
        /// </summary>
        public class cRow : cStringLine2
        {
            public new delegate List<string> dGetContent(int row_index, int row_id, ref cGridCellStyle cell_style, ref cGridCellStyle selected_cell_style);

            private List<string> m_content;
            private cGridCellStyle m_cell_style;
            private cGridCellStyle m_selected_cell_style;
            private dGetContent m_get_row_content;

            public cRow(List<string> content, cGridCellStyle cell_style, cGridCellStyle selected_cell_style, dGetContent get_content, int row_id)
                : base(null, row_id)
            {
                m_content = content;
                m_cell_style = cell_style;
                m_selected_cell_style = selected_cell_style;
                m_get_row_content = get_content;
            }

            public int m_row_id
            {
                get { return m_line_id; }
            }

            public override List<string> GetContent(int row, ref cCell2 cell)
            {
                cGridCellStyle cell_style = m_cell_style;
                cGridCellStyle selected_cell_style = m_selected_cell_style;
                List<string> content = m_content;
                if (m_get_row_content != null)
                {
                    content = m_get_row_content(row, m_line_id, ref cell_style, ref selected_cell_style);
                }
                if (cell_style != null || selected_cell_style != null)
                {
                    cell = new cCell2(cell_style, selected_cell_style);
                }
                return content != null ? content : new List<string>();
            }
        }

        HashSet<cStringLine2> m_selected_rows = new HashSet<cStringLine2>();
        int m_last_clicked_row = -1;
        bool m_multi_select;
        int m_max_rows;
        float m_font_scale = 1.0f;
        Color m_header_highlight_color = Color.FromKnownColor(KnownColor.Highlight);

        dClickEventHandler OnRowClick;
        dClickEventHandler OnRowDoubleClick;
        dSelectionChangedEventHandler OnSelectionChanged;

        [Category("StringTable")]
        [Description("Occurs if user click on a row; the row is -1 for a click on a highlighted column header.")]
        public event dClickEventHandler RowClick
        {
            add { OnRowClick += value; }
            remove { OnRowClick -= value; }
        }

        [Category("StringTable")]
        [Description("Occurs if user double click on a row.")]
        public event dClickEventHandler RowDoubleClick
        {
            add { OnRowDoubleClick += value; }
            remove { OnRowDoubleClick -= value; }
        }

        [Category("StringTable")]
        [Description("Occurs if the selection changes.")]
        public event dSelectionChangedEventHandler SelectionChanged
        {
            add { OnSelectionChanged += value; }
            remove { OnSelectionChanged -= value; }
        }

        [Category("StringTable")]
        [DefaultValue(false)]
        [Description("Lets Ctrl and Shift select several rows.")]
        public bool MultiSelect
        {
            get { return m_multi_select; }
            set
            {
                m_multi_select = value;
                if (!value && m_selected_rows.Count > 0) SelectRow(-1);
            }
        }

        [Category("StringTable")]
        [Description("Scales the fonts and the row height.")]
        public float FontScale
        {
            get { return m_font_scale; }
            set
            {
                m_font_scale = value;
                header_font = new Font("Arial", 8 * value);
                default_cell.cell_font = new Font("Arial", 8 * value);
                DEFAULT_LINE_HEIGHT = (int)Math.Round(18 * value);
                DEFAULT_HEADER_HEIGHT = DEFAULT_LINE_HEIGHT;
                Invalidate();
            }
        }

        [Category("StringTable")]
        [Description("Set the color of the headers of clickable columns.")]
        public Color HeaderHighlightColor
        {
            get { return m_header_highlight_color; }
            set { m_header_highlight_color = value; Invalidate(); }
        }

        [Category("StringTable")]
        [Description("Set the color of rows.")]
        public Color RowColor
        {
            get { return default_cell.cell_fill.Color; }
            set { default_cell.cell_fill.Color = value; Invalidate(); }
        }

        [Category("StringTable")]
        [Description("Set the text color of rows.")]
        public Color RowTextColor
        {
            get { return default_cell.cell_text.Color; }
            set { default_cell.cell_text.Color = value; Invalidate(); }
        }

        [Category("StringTable")]
        [Description("Set the color of selected rows.")]
        public Color SelectedRowColor
        {
            get { return SelectedColor; }
            set { SelectedColor = value; }
        }

        [Category("StringTable")]
        [Description("Set the text color of selected rows.")]
        public Color SelectedRowTextColor
        {
            get { return SelectedTextColor; }
            set { SelectedTextColor = value; }
        }

        [Browsable(false)]
        public bool IsAnySelected
        {
            get { return m_selected_index >= 0 || m_selected_rows.Count > 0; }
        }

        /// <summary>
        /// A column whose header is clickable (sortable) is drawn with the highlight colour and
        /// reports clicks on its header as a row click on row -1.
        /// </summary>
        public bool AddColumn(string header_text, int width, bool sortable)
        {
            bool added = AddColumn(header_text, width);
            m_columns[m_columns.Count - 1].m_sortable = sortable;
            return added;
        }

        /// <summary>
        /// Values given as null stay as they are.
        /// </summary>
        public bool SetColumn(int column, string new_header_text, int? new_width, bool? sortable)
        {
            if (column < 0 || column >= m_columns.Count) return false;
            if (sortable != null) m_columns[column].m_sortable = sortable.Value;
            if (new_width != null) return SetColumn(column, new_header_text != null ? new_header_text : m_columns[column].m_header, new_width.Value);
            if (new_header_text != null) return SetColumn(column, new_header_text);
            Invalidate();
            return true;
        }

        public int GetNumberOfColumns()
        {
            return m_columns.Count;
        }

        public bool AddRow(cRow row)
        {
            cStringLine2 line = row;
            return AddLine(ref line, true);
        }

        public void ClearRows()
        {
            ClearLines();
            m_selected_rows.Clear();
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Drops the oldest rows up to, not including, the first row with an id of row_id or
        /// above. first_row_id gets the id of the oldest row left.
        /// </summary>
        public void ClearRowsUpToRowID(int row_id, out int first_row_id)
        {
            first_row_id = row_id;
            if (m_string_table == null) return;
            int count = 0;
            cStringLine2 line = null;
            while (count < m_string_table.GetLength() && m_string_table.GetElementByZeroIndex(count, ref line) && line != null && line.m_line_id < row_id)
            {
                count++;
            }
            if (count > 0) ClearLines(count);
            if (m_string_table.GetFirstElement(ref line) && line != null) first_row_id = line.m_line_id;
        }

        public int GetNumberOfRows()
        {
            return m_string_table != null ? m_string_table.GetLength() : 0;
        }

        public int GetCapacityOfRows()
        {
            return m_max_rows;
        }

        public bool GetRow(int row_index, out cRow row)
        {
            cStringLine2 line = null;
            row = null;
            if (m_string_table != null && row_index >= 0 && m_string_table.GetElementByZeroIndex(row_index, ref line))
            {
                row = line as cRow;
            }
            return row != null;
        }

        /// <summary>
        /// Selects the row at row_index alone; -1 clears the selection.
        /// </summary>
        public void SelectRow(int row_index)
        {
            m_selected_rows.Clear();
            m_selected_index = -1;
            m_selected_column = -1;
            cStringLine2 line = null;
            if (m_string_table != null && row_index >= 0 && m_string_table.GetElementByZeroIndex(row_index, ref line) && line != null)
            {
                m_selected_index = line.m_start_pos;
                m_selected_column = 0;
            }
            m_last_clicked_row = row_index;
            RaiseSelectionChanged();
            Invalidate();
        }

        public void SelectAllRows()
        {
            if (m_string_table == null) return;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine2 line = null;
                if (m_string_table.GetElementByZeroIndex(i, ref line) && line != null) m_selected_rows.Add(line);
            }
            RaiseSelectionChanged();
            Invalidate();
        }

        /// <summary>
        /// Scrolls to the row with the id, or with exact false to the first row after it if there
        /// is none with the id. grid_table_row_id gets the id of the row scrolled to.
        /// </summary>
        public bool ScrollToRowByRowID(int row_id, eScrollAlignment sa, bool select_row, bool exact, out int grid_table_row_id)
        {
            grid_table_row_id = -1;
            if (m_string_table == null) return false;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine2 line = null;
                if (m_string_table.GetElementByZeroIndex(i, ref line) && line != null && (line.m_line_id == row_id || (!exact && line.m_line_id > row_id)))
                {
                    if (select_row) m_selected_rows.Clear();
                    ScrollToPosition(line.m_start_pos, (eScrollAlignment2)sa, select_row, 0);
                    if (select_row) RaiseSelectionChanged();
                    grid_table_row_id = line.m_line_id;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The texts of the selected rows, top to bottom; with with_header the column headers
        /// come first. Returns false if no row is selected.
        /// </summary>
        public bool GetSelectedRowContent(bool with_header, out List<List<string>> content)
        {
            content = new List<List<string>>();
            if (m_string_table == null || !IsAnySelected) return false;
            if (with_header)
            {
                List<string> header = new List<string>();
                foreach (cColumnInformation2 column in m_columns) header.Add(column.m_header);
                content.Add(header);
            }
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine2 line = null;
                if (m_string_table.GetElementByZeroIndex(i, ref line) && line != null && IsRowSelected(line))
                {
                    cCell2 cell = null;
                    content.Add(line.GetContent(line.m_start_pos / DEFAULT_LINE_HEIGHT, ref cell));
                }
            }
            return true;
        }

        /// <summary>
        /// Draws page page_nr of the table into area: the headers, then as many whole rows as fit.
        /// Returns true if more rows follow on a next page.
        /// </summary>
        public bool GetPrintedPage(int page_nr, ref Graphics g, RectangleF area)
        {
            if (m_string_table == null || m_columns.Count == 0) return false;

            int page_height = (int)area.Height - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y;
            int numlines = m_string_table.GetLength();
            int first = 0;
            // The pages before page_nr are laid out to find where this page starts.
            for (int page = 0; page <= page_nr; page++)
            {
                int start = first;
                int used = 0;
                cStringLine2 line = null;
                while (first < numlines && m_string_table.GetElementByZeroIndex(first, ref line) && (used + line.m_height <= page_height || used == 0))
                {
                    used += line.m_height;
                    first++;
                }
                if (page < page_nr) continue;

                g.SetClip(area);
                for (int c = m_columns.Count - 1; c >= 0; c--)
                {
                    GetCellWindow(ref m_current_cell, c, DEFAULT_HEADER_HEIGHT, 0, (int)area.X, (int)area.Y);
                    g.FillRectangle(header_fill, m_current_cell);
                    g.DrawRectangle(header_grid, m_current_cell);
                    DrawText(g, m_current_cell, header_text, m_columns[c].m_header, header_font, 2, 2, false, ContentAlignment.TopLeft);
                }
                cStringLine2 start_line = null;
                m_string_table.GetElementByZeroIndex(start, ref start_line);
                for (int i = start; i < first; i++)
                {
                    m_string_table.GetElementByZeroIndex(i, ref line);
                    DrawLine(ref line, g, (int)area.X - 1, (int)area.Y - start_line.m_start_pos - WINDOW_OFFSET_Y);
                }
                g.ResetClip();
            }
            return first < numlines;
        }

        private bool IsRowSelected(cStringLine2 line)
        {
            if (m_selected_rows.Contains(line)) return true;
            return m_selected_index >= line.m_start_pos && m_selected_index < line.m_start_pos + line.m_height;
        }

        private void RaiseSelectionChanged()
        {
            if (OnSelectionChanged != null) OnSelectionChanged(this, IsAnySelected);
        }

        /// <summary>
        /// A click on a row while MultiSelect is on: Ctrl adds or removes the row, Shift adds every
        /// row from the last clicked one. Returns false for a plain click, which selects the row
        /// alone.
        /// </summary>
        private bool SelectRows(int row)
        {
            if (!m_multi_select || (ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
            {
                m_selected_rows.Clear();
                m_last_clicked_row = row;
                return false;
            }
            cStringLine2 line = null;
            if ((ModifierKeys & Keys.Shift) != 0 && m_last_clicked_row >= 0)
            {
                for (int i = Math.Min(row, m_last_clicked_row); i <= Math.Max(row, m_last_clicked_row); i++)
                {
                    if (m_string_table.GetElementByZeroIndex(i, ref line) && line != null) m_selected_rows.Add(line);
                }
            }
            else if (m_string_table.GetElementByZeroIndex(row, ref line) && line != null)
            {
                if (!m_selected_rows.Remove(line)) m_selected_rows.Add(line);
                m_last_clicked_row = row;
            }
            return true;
        }
    }
}
