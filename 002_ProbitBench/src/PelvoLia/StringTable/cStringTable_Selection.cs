using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelvoLia.StringTable
{
    /// <summary>
    /// Selection of whole lines, line markers, copying and printing of the string table.
    /// </summary>
    partial class cStringTable
    {
        /// <summary>
        /// Whole lines selected with Ctrl or Shift while MultiSelect is on, besides the single
        /// selected cell of m_selected_index and m_selected_column.
        /// </summary>
        HashSet<cStringLine> m_selected_lines = new HashSet<cStringLine>();
        int m_last_clicked_row = -1;
        bool m_multi_select;
        int m_max_lines;

        /// <summary>
        /// Marked lines in the order they were marked, each with its marker id (null is a plain
        /// mark). A mark set on a sub line belongs to its top-level line.
        /// </summary>
        List<KeyValuePair<cStringLine, int?>> m_line_markers = new List<KeyValuePair<cStringLine, int?>>();

        float m_scale = 1.0f;
        Color m_column_highlight_color = Color.FromKnownColor(KnownColor.Highlight);

        dColumnEventHandler OnColumnLineClick;
        dSelectionChangedEventHandler OnSelectionChanged;

        [Category("StringTable")]
        [DefaultValue(false)]
        [Description("Lets Ctrl and Shift select several lines.")]
        public bool MultiSelect
        {
            get { return m_multi_select; }
            set
            {
                m_multi_select = value;
                if (!value && m_selected_lines.Count > 0) DeselectAllLines();
            }
        }

        [Category("StringTable")]
        [Description("Scales the fonts and the line height.")]
        public new float Scale
        {
            get { return m_scale; }
            set
            {
                m_scale = value;
                header_font = new Font("Arial", 8 * value);
                default_cell.cell_font = new Font("Arial", 8 * value);
                DEFAULT_LINE_HEIGHT = (int)Math.Round(18 * value);
                DEFAULT_HEADER_HEIGHT = DEFAULT_LINE_HEIGHT;
                Invalidate();
            }
        }

        [Category("StringTable")]
        [Description("Set the color of the headers of highlightable columns.")]
        public Color ColumnHighlightColor
        {
            get { return m_column_highlight_color; }
            set
            {
                m_column_highlight_color = value;
                Invalidate();
            }
        }

        [Category("StringTable")]
        [Description("Occurs if user click on the header of a highlightable column.")]
        public event dColumnEventHandler ColumnLineClick
        {
            add { this.OnColumnLineClick += value; }
            remove { this.OnColumnLineClick -= value; }
        }

        [Category("StringTable")]
        [Description("Occurs if the selection changes.")]
        public event dSelectionChangedEventHandler SelectionChanged
        {
            add { this.OnSelectionChanged += value; }
            remove { this.OnSelectionChanged -= value; }
        }

        [Browsable(false)]
        public bool IsAnySelected
        {
            get { return m_selected_index >= 0 || m_selected_lines.Count > 0; }
        }

        [Browsable(false)]
        public int GetCurrentLineHeight
        {
            get { return DEFAULT_LINE_HEIGHT; }
        }

        /// <summary>
        /// Returns the number of lines held; max_lines gets the number the table can hold.
        /// </summary>
        public int GetNumberOfLines(ref int max_lines)
        {
            max_lines = m_max_lines;
            if (m_string_table == null) return 0;
            return m_string_table.GetLength();
        }

        public void SelectAllLines()
        {
            if (m_string_table == null) return;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine line = null;
                m_string_table.GetElementByZeroIndex(i, ref line);
                if (line != null) m_selected_lines.Add(line);
            }
            RaiseSelectionChanged();
            Invalidate();
        }

        public void DeselectAllLines()
        {
            m_selected_lines.Clear();
            m_selected_index = -1;
            m_selected_column = -1;
            m_last_clicked_row = -1;
            RaiseSelectionChanged();
            Invalidate();
        }

        /// <summary>
        /// One list of cell texts for each row of the selected lines, top to bottom: a line with
        /// sub lines gives one row for each path down to its last sub line. The selected cell
        /// alone counts as its whole line. With with_header the column headers come first.
        /// </summary>
        public List<List<string>> GetSelectedContent(bool with_header)
        {
            List<List<string>> content = new List<List<string>>();
            if (m_string_table == null || !IsAnySelected) return content;

            if (with_header)
            {
                List<string> header = new List<string>();
                foreach (cColumnInformation column in m_columns) header.Add(column.m_header);
                content.Add(header);
            }

            int selected_row = m_selected_index >= 0 && m_selected_index <= m_fullheight ? FindIndexOfHeight(m_selected_index) : -1;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine line = null;
                m_string_table.GetElementByZeroIndex(i, ref line);
                if (line != null && (i == selected_row || m_selected_lines.Contains(line)))
                {
                    AddContentRecursive(line, 0, new List<string>(), content);
                }
            }
            return content;
        }

        private void AddContentRecursive(cStringLine line, int column, List<string> cells, List<List<string>> content)
        {
            cCell cell = null;
            cells.Add(line.GetContent(column, line.m_start_pos / DEFAULT_LINE_HEIGHT, out cell));
            if (line.GetSubValueCount() == 0)
            {
                content.Add(cells);
                return;
            }
            for (int i = 0; i < line.GetSubValueCount(); i++)
            {
                cStringLine sub_line = null;
                line.GetSubValue(i, ref sub_line);
                AddContentRecursive(sub_line, column + 1, new List<string>(cells), content);
            }
        }

        /// <summary>
        /// Marks the newest line, or the top-level line the newest sub line belongs to.
        /// </summary>
        public void SetLineMarker(int? line_marker_id)
        {
            cStringLine line = null;
            if (m_string_table != null && m_string_table.GetLastElement(ref line) && line != null)
            {
                m_line_markers.Add(new KeyValuePair<cStringLine, int?>(line, line_marker_id));
            }
        }

        /// <summary>
        /// All marks of the lines still held, oldest first.
        /// </summary>
        public List<cLineMarker> GetLineMarkers()
        {
            return GetLineMarkers(false, null);
        }

        /// <summary>
        /// The marks with the given marker id; null gives the plain marks.
        /// </summary>
        public List<cLineMarker> GetLineMarkers(int? line_marker_id)
        {
            return GetLineMarkers(true, line_marker_id);
        }

        private List<cLineMarker> GetLineMarkers(bool filter, int? line_marker_id)
        {
            List<cLineMarker> markers = new List<cLineMarker>();
            if (m_string_table == null) return markers;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine line = null;
                m_string_table.GetElementByZeroIndex(i, ref line);
                foreach (KeyValuePair<cStringLine, int?> marker in m_line_markers)
                {
                    if (marker.Key == line && (!filter || marker.Value == line_marker_id))
                    {
                        markers.Add(new cLineMarker(i, line.m_line_id, marker.Value));
                    }
                }
            }
            return markers;
        }

        /// <summary>
        /// A mark for each line whose text in any column contains search_for, ignoring case.
        /// </summary>
        public List<cLineMarker> GetLineMarkers(string search_for)
        {
            List<cLineMarker> markers = new List<cLineMarker>();
            if (m_string_table == null || String.IsNullOrEmpty(search_for)) return markers;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                cStringLine line = null;
                m_string_table.GetElementByZeroIndex(i, ref line);
                if (line == null) continue;
                List<List<string>> rows = new List<List<string>>();
                AddContentRecursive(line, 0, new List<string>(), rows);
                bool found = false;
                foreach (List<string> row in rows)
                {
                    foreach (string text in row)
                    {
                        if (text != null && text.IndexOf(search_for, StringComparison.OrdinalIgnoreCase) >= 0) found = true;
                    }
                }
                if (found) markers.Add(new cLineMarker(i, line.m_line_id, null));
            }
            return markers;
        }

        /// <summary>
        /// Drops the oldest lines up to, not including, the first line with an id of line_id or
        /// above. first_line_id gets the id of the oldest line left.
        /// </summary>
        public void ClearLinesUpToLineID(int line_id, ref int first_line_id)
        {
            if (m_string_table == null) return;
            int count = 0;
            cStringLine line = null;
            while (count < m_string_table.GetLength() && m_string_table.GetElementByZeroIndex(count, ref line) && line != null && line.m_line_id < line_id)
            {
                count++;
            }
            if (count > 0) ClearLines(count);
            first_line_id = m_string_table.GetFirstElement(ref line) && line != null ? line.m_line_id : line_id;
        }

        /// <summary>
        /// Draws page page_nr of the table into area: the headers, then as many whole lines as fit.
        /// Returns true if more lines follow on a next page.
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
                cStringLine line = null;
                while (first < numlines && m_string_table.GetElementByZeroIndex(first, ref line) && (used + line.m_height <= page_height || used == 0))
                {
                    used += line.m_height;
                    first++;
                }
                if (page < page_nr) continue;

                g.SetClip(area);
                for (int i = m_columns.Count - 1; i >= 0; i--)
                {
                    GetCellWindow(ref m_current_cell, i, DEFAULT_HEADER_HEIGHT, 0, (int)area.X, (int)area.Y);
                    g.FillRectangle(header_fill, m_current_cell);
                    g.DrawRectangle(header_grid, m_current_cell);
                    DrawText(g, m_current_cell, header_text, m_columns[i].m_header, header_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, false, ContentAlignment.TopLeft);
                }
                for (int i = start; i < first; i++)
                {
                    m_string_table.GetElementByZeroIndex(i, ref line);
                    cStringLine start_line = null;
                    m_string_table.GetElementByZeroIndex(start, ref start_line);
                    bool child_selected = false;
                    DrawLineRecursive(0, ref line, g, (int)area.X - 1, (int)area.Y - start_line.m_start_pos - WINDOW_OFFSET_Y, false, ref child_selected);
                }
                g.ResetClip();
            }
            return first < numlines;
        }

        private void RaiseSelectionChanged()
        {
            if (OnSelectionChanged != null) OnSelectionChanged(this, IsAnySelected);
        }

        /// <summary>
        /// A click on a line while MultiSelect is on: Ctrl adds or removes the line, Shift adds
        /// every line from the last clicked one. Returns false for a plain click, which selects
        /// the cell alone.
        /// </summary>
        private bool SelectLines(int row)
        {
            if (!m_multi_select || (ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
            {
                m_selected_lines.Clear();
                m_last_clicked_row = row;
                return false;
            }
            cStringLine line = null;
            if ((ModifierKeys & Keys.Shift) != 0 && m_last_clicked_row >= 0)
            {
                for (int i = Math.Min(row, m_last_clicked_row); i <= Math.Max(row, m_last_clicked_row); i++)
                {
                    if (m_string_table.GetElementByZeroIndex(i, ref line) && line != null) m_selected_lines.Add(line);
                }
            }
            else if (m_string_table.GetElementByZeroIndex(row, ref line) && line != null)
            {
                if (!m_selected_lines.Remove(line)) m_selected_lines.Add(line);
                m_last_clicked_row = row;
            }
            return true;
        }
    }
}
