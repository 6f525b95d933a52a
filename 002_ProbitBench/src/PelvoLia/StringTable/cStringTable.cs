/*
 * Shows a scrollable grid of text lines kept in a ring buffer whose capacity InitGrid sets, and
 * each line can hold nested sub-lines that appear in the following columns. AddLine appends a line
 * and lays out pixel heights and start positions through SetHeightRecursive, then updates the
 * scroll bars. When an append pushes an element out of the buffer, that element's height moves
 * into m_clearedheight, which every line can read through GetOffset. Painting takes the scroll
 * position from m_current_window, finds the first visible line with the binary search in
 * FindIndexOfHeight, and draws each line column by column before drawing the headers and the
 * border. Selection is held as a pixel position (m_selected_index) plus a column, not as a row
 * number, and the mouse handlers convert clicks into the same content coordinates. InitGrid must
 * be called before lines can be added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SupportLibrary.Numbers;


using SupportLibrary.Ringbuffer;

namespace PelvoLia.StringTable
{
    public partial class cStringTable : UserControl
    {
        /// <summary>
        /// Width used by the one-argument AddColumn, and by GetCellWindow for any column index past
        /// the defined columns.
        /// </summary>
        private const int DEFAULT_COLUMN_WIDTH = 100;
        /// <summary>
        /// ResizeColumn and SetColumn clamp widths to this value, so dragging a border far to the
        /// left still leaves a 25-pixel column.
        /// </summary>
        private const int DEFAULT_MINIMUM_COLUMN_WIDTH = 25;
        
        /// <summary>
        /// Pixel inset of the grid from the control edges. It also serves as the text margin and
        /// offset in DrawText, and the mouse handlers subtract WINDOW_OFFSET_Y when converting a
        /// click's y.
        /// </summary>
        private const int WINDOW_OFFSET_X = 2;
        private const int WINDOW_OFFSET_Y = 2;

        /// <summary>
        /// Top-level lines for column 0; the lines for later columns sit inside each line's
        /// sub-value lists. The field stays null until InitGrid runs, and AddLine and
        /// FindIndexOfHeight check for that.
        /// </summary>
        private cRingbuffer<cStringLine> m_string_table;

        /// <summary>
        /// Total pixel height of the lines now in the buffer, which CalculateScrollBars uses as
        /// VScroll.Maximum.
        /// </summary>
        private int m_fullheight;
        /// <summary>
        /// Right edge of the last column, which is the sum of all column widths, and
        /// CalculateScrollBars uses it as HScroll.Maximum.
        /// </summary>
        private int m_fullwidth;

        /// <summary>
        /// Running sum of the heights of lines evicted by the ring buffer. It is added to every
        /// start position passed to SetHeightRecursive and is reported to lines through GetOffset,
        /// so the layout stays continuous as old lines drop out.
        /// </summary>
        private long m_clearedheight;

        /// <summary>
        /// Visible part of the content: X and Y are the current scroll values, and Width and Height
        /// are the grid area. GetGridWindow refreshes it whenever a scroll bar or the size changes.
        /// </summary>
        private Rectangle m_current_window;
        /// <summary>
        /// Scratch rectangles reused for every cell during painting. m_current_innercell is the
        /// cell shrunk by RingWidth, used by RingMode.
        /// </summary>
        private Rectangle m_current_cell;
        private Rectangle m_current_innercell;

        /// <summary>
        /// Column-border drag state, set in MouseDown. The flag is true only between pressing on a
        /// border and MouseUp. The x, width and column are captured at the press so that MouseMove
        /// can compute the new width as the original width plus the horizontal distance moved.
        /// </summary>
        private bool m_mouse_down;
        private int m_mouse_down_x;
        private int m_mouse_down_y;
        private int m_mouse_down_width;
        private int m_mouse_down_column;

        /// <summary>
        /// Mirrors SnapCheck.Checked; when true, AddLine calls SnapToEnd instead of only requesting
        /// a redraw.
        /// </summary>
        private bool m_auto_snap;
        private bool m_ring_mode;

        /// <summary>
        /// Invoked from the click and double-click handlers with row, column, top-level line and
        /// sub-line path; the public events below only add to and remove from these delegates.
        /// </summary>
        private dLineEventHandler OnLineClick;
        private dLineEventHandler OnLineDoubleClick;

        /// <summary>
        /// Forwards to m_update_limiter, which every redraw request from this control passes
        /// through.
        /// </summary>
        [Category("StringTable")]
        [Description("Set the update limiter duration (in ms).")]
        public int UpdateLimiterDuration
        {
            get
            {
                return m_update_limiter.UpdateLimiterDuration;
            }
            set
            {
                m_update_limiter.UpdateLimiterDuration = value;
            }
        }
        /// <summary>
        /// The setter updates the checkbox as well as the field, so the visible toggle and
        /// m_auto_snap stay in step when the value is set from code.
        /// </summary>
        [Category("StringTable")]
        [DefaultValue(false)]
        [Description("Set auto snapping enable.")]
        public bool AutoSnap
        {
            get
            {
                return m_auto_snap;
            }
            set
            {
                SnapCheck.Checked = value;
                m_auto_snap = value;
                Invalidate();
            }
        }

        /// <summary>
        /// This and the three colour properties below change only default_cell's brushes. Cells
        /// whose line supplies its own cCell style from GetContent are not affected.
        /// </summary>
        [Category("StringTable")]
        [Description("Set the color for selection.")]
        public Color SelectedColor
        {
            get
            {
                return default_cell.cell_selected_fill.Color;
            }
            set
            {
                default_cell.cell_selected_fill.Color = value;
                Invalidate();
            }
        }
        [Category("StringTable")]
        [Description("Set the color for selection text.")]
        public Color SelectedTextColor
        {
            get
            {
                return default_cell.cell_selected_text.Color;
            }
            set
            {
                default_cell.cell_selected_text.Color = value;
                Invalidate();
            }
        }
        [Category("StringTable")]
        [Description("Set the color for child selection.")]
        public Color ChildSelectedColor
        {
            get
            {
                return default_cell.cell_child_selected_fill.Color;
            }
            set
            {
                default_cell.cell_child_selected_fill.Color = value;
                Invalidate();
            }
        }
        [Category("StringTable")]
        [Description("Set the color for child selection text.")]
        public Color ChildSelectedTextColor
        {
            get
            {
                return default_cell.cell_child_selected_text.Color;
            }
            set
            {
                default_cell.cell_child_selected_text.Color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true, a selected or child-selected cell keeps its normal fill and text colour
        /// inside m_current_innercell. Only a frame of the selection colour, RingWidth pixels wide,
        /// remains visible.
        /// </summary>
        [Category("StringTable")]
        [DefaultValue(false)]
        [Description("Set ring selection mode.")]
        public bool RingMode
        {
            get
            {
                return m_ring_mode;
            }
            set
            {
                m_ring_mode = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Negative values are clamped to 0. Even at 0 the inner rectangle in DrawLineRecursive is
        /// moved one pixel right and down, so a one-pixel selection edge still shows at the top and
        /// left.
        /// </summary>
        [Category("StringTable")]
        [DefaultValue(1)]
        [Description("Set ring selection width.")]
        public int RingWidth
        {
            get
            {
                return m_ring_width;
            }
            set
            {
                if (value < 0) value = 0;
                m_ring_width = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets default_cell's wrap mode, which DrawText turns into the StringFormatFlags.NoWrap
        /// flag.
        /// </summary>
        [Category("StringTable")]
        [Description("Set the no wrap mode.")]
        [DefaultValue(false)]
        public bool NoWrap
        {
            get
            {
                return default_cell.cell_no_wrap;
            }
            set
            {
                default_cell.cell_no_wrap = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Raised on a single left click inside a cell below the header, with the row, the column
        /// and the sub-line path.
        /// </summary>
        [Category("StringTable")]
        [Description("Occurs if user click on a line.")]
        public event dLineEventHandler LineClick
        {
            add
            {
                this.OnLineClick += value;
            }
            remove
            {
                this.OnLineClick -= value;
            }
        }

        [Category("StringTable")]
        [Description("Occurs if user double click on a line.")]
        public event dLineEventHandler LineDoubleClick
        {
            add
            {
                this.OnLineDoubleClick += value;
            }
            remove
            {
                this.OnLineDoubleClick -= value;
            }
        }

        /// <summary>
        /// Public and mutable. The header height is used in painting, hit-testing and
        /// GetWindowHeight, and the line height is the base height of any line without its own
        /// minimum.
        /// </summary>
        public int DEFAULT_HEADER_HEIGHT = 18;
        public int DEFAULT_LINE_HEIGHT = 18;

        /// <summary>
        /// The control styles make the control paint all of itself, double-buffered, into the
        /// client area. It also redraws on resize and can take focus.
        /// </summary>
        public cStringTable()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // Keeps room for the header strip and the horizontal bar vertically, and for the
            // vertical bar horizontally.
            this.MinimumSize = new Size(29 + VScroll.Width, this.DEFAULT_HEADER_HEIGHT + 4 + HScroll.Height);
            this.Margin = new Padding(2, 2, 2, 2);

            // The click and scroll-bar handlers move focus to SnapCheck, so wheel events reach it
            // instead of the control. Hooking both keeps the wheel scrolling either way.
            MouseWheel += new MouseEventHandler(StringTable_MouseWheel);
            SnapCheck.MouseWheel += new MouseEventHandler(StringTable_MouseWheel);

            SnapToolTip.SetToolTip(this.SnapCheck, "Enable/disable auto scroll.");

            // The limiter calls base.Invalidate directly; pointing it at the Invalidate below
            // would only re-enter the limiter.
            m_update_limiter.UpdateCallback += base.Invalidate;
        }

        /// <summary>
        /// Hides the parameterless Control.Invalidate, so each redraw request made through this
        /// class goes to the limiter. The limiter then calls base.Invalidate through
        /// UpdateCallback.
        /// </summary>
        public void Invalidate()
        {
            m_update_limiter.Update();
        }

        /// <summary>
        /// Clears all lines and selection first, then replaces the buffer with an empty one of the
        /// given capacity; any lines added before are discarded. GC.Collect forces collection of
        /// the dropped buffer.
        /// </summary>
        public void InitGrid(int num_target_elements)
        {
            ClearLines();
            m_string_table = null;
            GC.Collect();
            m_string_table = new cRingbuffer<cStringLine>(num_target_elements);
            m_max_lines = num_target_elements;
        }

        public bool AddColumn(String header_text)
        {
            return AddColumn(header_text, DEFAULT_COLUMN_WIDTH);
        }

        /// <summary>
        /// Columns are laid out side by side with no gaps: the new column starts at the previous
        /// column's start plus its width. For example, widths 100 and 60 give starts 0 and 100 and
        /// m_fullwidth 160. The width is not clamped here, and the method always returns true.
        /// </summary>
        public bool AddColumn(String header_text, int width)
        {
            int m_start_pos = 0;
            if (m_columns.Count > 0)
            {
                m_start_pos = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
            }
            m_columns.Add(new cColumnInformation(width, m_start_pos, header_text));
            m_columns.TrimExcess();
            m_fullwidth = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
            CalculateScrollBars();
            Invalidate();
            return true;
        }

        /// <summary>
        /// Clamps the width, then recomputes the start of every following column from its left
        /// neighbour. With widths 100, 60 and 80 (starts 0, 100, 160), resizing column 0 to 20
        /// clamps it to 25 and gives starts 0, 25, 85 and m_fullwidth 165. A negative or
        /// out-of-range column returns false and changes nothing.
        /// </summary>
        public bool ResizeColumn(int column, int new_width)
        {
            if (column >= 0)
            {
                if (new_width < DEFAULT_MINIMUM_COLUMN_WIDTH) new_width = DEFAULT_MINIMUM_COLUMN_WIDTH;
                if (column < m_columns.Count)
                {
                    m_columns[column].m_width = new_width;
                }
                else
                {
                    return false;
                }

                for (int i = column + 1; i < m_columns.Count; i++)
                {
                    m_columns[i].m_start_pos = m_columns[i - 1].m_start_pos + m_columns[i - 1].m_width;
                }

                m_fullwidth = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
                CalculateScrollBars();
                Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same layout update as ResizeColumn, and it also replaces the header text.
        /// </summary>
        public bool SetColumn(int column, string new_header_text, int new_width)
        {
            if (column >= 0)
            {
                if (new_width < DEFAULT_MINIMUM_COLUMN_WIDTH) new_width = DEFAULT_MINIMUM_COLUMN_WIDTH;
                if (column < m_columns.Count)
                {
                    m_columns[column].m_width = new_width;
                    m_columns[column].m_header = new_header_text;
                }
                else
                {
                    return false;
                }

                for (int i = column + 1; i < m_columns.Count; i++)
                {
                    m_columns[i].m_start_pos = m_columns[i - 1].m_start_pos + m_columns[i - 1].m_width;
                }

                m_fullwidth = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
                CalculateScrollBars();
                Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the header changes, so column starts and m_fullwidth stay as they are. The scroll
        /// bars are still recalculated.
        /// </summary>
        public bool SetColumn(int column, string new_header_text)
        {
            if (column >= 0)
            {
                if (column < m_columns.Count)
                {
                    m_columns[column].m_header = new_header_text;
                }
                else
                {
                    return false;
                }

                CalculateScrollBars();
                Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A highlightable column has its header drawn in ColumnHighlightColor and reports clicks
        /// on its header through ColumnLineClick.
        /// </summary>
        public bool AddColumn(string header_text, int width, bool highlightable)
        {
            // Relies on the two-argument AddColumn always appending, so the last entry is the
            // column just added.
            bool added = AddColumn(header_text, width);
            m_columns[m_columns.Count - 1].m_highlightable = highlightable;
            return added;
        }

        /// <summary>
        /// Values given as null stay as they are.
        /// </summary>
        public bool SetColumn(int column, string new_header_text, int? new_width, bool? highlightable)
        {
            // The highlight flag is applied first, then the call is passed to the matching
            // overload. If a width is given without a header, the current header is reused, and
            // the width is clamped to the minimum by that overload.
            if (column < 0 || column >= m_columns.Count) return false;
            if (highlightable != null) m_columns[column].m_highlightable = highlightable.Value;
            if (new_width != null) return SetColumn(column, new_header_text != null ? new_header_text : m_columns[column].m_header, new_width.Value);
            if (new_header_text != null) return SetColumn(column, new_header_text);
            Invalidate();
            return true;
        }

        public bool TrimList()
        {
            return true;
        }

        /// <summary>
        /// In column 0, new_line becomes a new top-level line. In a higher column, new_line is
        /// appended under the most recent entries: it goes to the sub-list of the last top-level
        /// line, then down column − 1 more levels through the last entry at each level. Returns
        /// false before InitGrid, for a null line in column 0, or when there is no parent to attach
        /// to.
        /// </summary>
        public bool AddLine(int column, ref cStringLine new_line, bool trim_list)
        {
            if (m_string_table == null) return false;

            if (column == 0)
            {
                if (new_line != null)
                {
                    // Gives the line access to m_clearedheight through GetOffset.
                    new_line.SetOffsetDelegate(new cStringLine.dGetOffset(GetOffset));

                    bool done = false;
                    cStringLine removed_element = null;
                    // AddElement reports through done whether an element was pushed out of the
                    // buffer, and hands that element back in removed_element.
                    bool retval = m_string_table.AddElement(new_line, ref done, ref removed_element);
                    if (retval)
                    {
                        if (done)
                        {
                            int clearedheight = SetHeightRecursive(ref removed_element, 0, null);
                            m_clearedheight += clearedheight;
                            m_fullheight -= clearedheight;
                            m_selected_index -= clearedheight;
                            if (m_selected_index < -1) m_selected_index = -1;
                        }
                        
                        // The new line is placed at the current bottom (m_fullheight plus
                        // m_clearedheight), and its full height extends m_fullheight.
                        m_fullheight += SetHeightRecursive(ref new_line, m_fullheight + m_clearedheight, null);

                        CalculateScrollBars();
                        
                        if (m_auto_snap == true) 
                        {
                            SnapToEnd(0);
                        }
                        else
                        {
                            Invalidate();
                        }
                    }
                    return retval;
                }
            }
            else
            {
                cStringLine line_zero_column = null;
                // GetLastElement fails on an empty buffer, in which case nothing is added and
                // false is returned.
                bool retval = m_string_table.GetLastElement(ref line_zero_column);
                if (retval == true && line_zero_column != null)
                {
                    retval = AddLineRecursive(column - 1, line_zero_column.GetSubValue(), ref new_line);
                    if (retval == true)
                    {
                        // Only the last top-level line can change, so the total is cut back to
                        // that line's start and its recomputed height is added again. For example,
                        // a last line at 90 that gains a second 18-pixel sub-line in column 1
                        // grows from 18 to 36, and m_fullheight becomes 126.
                        m_fullheight = line_zero_column.m_start_pos;
                        m_fullheight += SetHeightRecursive(ref line_zero_column, m_fullheight + m_clearedheight, null);

                        CalculateScrollBars();

                        if (m_auto_snap == true) 
                        {
                            SnapToEnd(column);
                        }
                        else
                        {
                            Invalidate();
                        }
                    }
                }

                return retval;
            }

            return false;
        }

        /// <summary>
        /// Resets the buffer, the heights, the cleared offset, the selection and the line markers,
        /// so the next line is laid out from 0 again.
        /// </summary>
        public void ClearLines()
        {
            if (m_string_table != null)
            {
                m_string_table.Clear();
            }

            m_fullheight = 0;
            m_clearedheight = 0;

            CalculateScrollBars();

            m_selected_index = -1;
            m_selected_column = -1;
            m_selected_lines.Clear();
            m_line_markers.Clear();
            Invalidate();
        }

        /// <summary>
        /// Removes the first num_elements lines. Values below 1 do nothing while a buffer exists.
        /// When there is no buffer, when the count reaches or exceeds the line count, or when any
        /// step fails, it falls back to clearing everything.
        /// </summary>
        public void ClearLines(int num_elements)
        {
            if (m_string_table != null)
            {
                if (num_elements < 1) return;

                if (num_elements < m_string_table.GetLength())
                {
                    cStringLine removed_element = null;
                    // The last line being removed is read before the removal: its start plus its
                    // height is the bottom edge of the removed block, which is how far the
                    // selection moves up. With two 18-pixel lines that distance is 18 + 18 = 36.
                    m_string_table.GetElementByZeroIndex(num_elements - 1, ref removed_element);
                    if (removed_element != null)
                    {
                        if (m_string_table.ClearFirstElements(num_elements))
                        {
                            m_selected_index -= (removed_element.m_height + removed_element.m_start_pos);
                            if (m_selected_index < -1) m_selected_index = -1;

                            int fullheight = 0;
                            int numlines = m_string_table.GetLength();
                            // Lays out all remaining lines again back to back, each starting at
                            // the running sum plus m_clearedheight. m_clearedheight itself is not
                            // changed in this path.
                            for (int i = 0; i < numlines; i++)
                            {
                                cStringLine line = null;
                                m_string_table.GetElementByZeroIndex(i, ref line);

                                if (line != null)
                                {
                                    fullheight += SetHeightRecursive(ref line, fullheight + m_clearedheight, null);
                                }
                            }
                            m_fullheight = fullheight;

                            CalculateScrollBars();
                            Invalidate();
                            return;
                        }
                    }
                }
            }

            ClearLines();
        }

        public int GetColumnsNumber()
        {
            return m_columns.Count;
        }

        /// <summary>
        /// Copies the header and width into the ref arguments. For an index at or past the column
        /// count it returns false and leaves them untouched.
        /// </summary>
        public bool GetColumn(int column, ref string header_text, ref int width)
        {
            if (column < m_columns.Count)
            {
                header_text = m_columns[column].m_header;
                width = m_columns[column].m_width;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clips the target pixel into the scroll range. It then picks a scroll value that puts the
        /// target at the bottom edge (BOTTOM), the top edge (TOP) or the middle of the window, and
        /// clamps that value to [minval, Maximum − window height]. For example, with Maximum 500
        /// and a 200-pixel window, TOP at 450 gives 450, which is clamped to 300.
        /// </summary>
        public void ScrollToPosition(int position_in_pixel, eScrollAlignment sa, bool select_row, int selected_column)
        {
            position_in_pixel = cNumbers.Clip(position_in_pixel, VScroll.Maximum, VScroll.Minimum);
            int minval = cNumbers.Clip(0, VScroll.Maximum, VScroll.Minimum);
            int maxval = cNumbers.Clip(VScroll.Maximum - GetWindowHeight(), VScroll.Maximum, VScroll.Minimum);
            int val = VScroll.Minimum;

            if (sa == eScrollAlignment.BOTTOM)
            {
                val = position_in_pixel - GetWindowHeight();
            }
            else if (sa == eScrollAlignment.TOP)
            {
                val = position_in_pixel;
            }
            else
            {
                val = position_in_pixel - GetWindowHeight() / 2;
            }

            if (val >= minval && val <= maxval)
            {
                VScroll.Value = val;
            }
            else if (val < minval)
            {
                VScroll.Value = minval;
            }
            else
            {
                VScroll.Value = maxval;
            }

            // The selection stores the pixel position, so whichever line's vertical span contains
            // it in the given column is drawn as selected.
            if (select_row == true)
            {
                m_selected_index = position_in_pixel;
                m_selected_column = selected_column;
            }

            Invalidate();
        }

        /// <summary>
        /// Clamps the row index into the buffer and scrolls to that line's start. The buffer is
        /// used without a null check, so this must not be called before InitGrid.
        /// </summary>
        public void GoToLine(int row_index, eScrollAlignment sa, bool select_row, int selected_column)
        {
            if (row_index < 0) row_index = 0;
            if (row_index >= m_string_table.GetLength()) row_index = m_string_table.GetLength() - 1;

            cStringLine line = null;
            m_string_table.GetElementByZeroIndex(row_index, ref line);

            if (line != null)
            {
                ScrollToPosition(line.m_start_pos, sa, select_row, selected_column);
            }
        }

        /// <summary>
        /// Linear search by line ID; the first match wins, and nothing happens when no line
        /// matches.
        /// </summary>
        public void GoToLineByLineID(int line_id, eScrollAlignment sa, bool select_row, int selected_column)
        {
            cStringLine line = null;
            bool found = false;
            for (int i = 0; i < m_string_table.GetLength(); i++)
            {
                line = null;
                m_string_table.GetElementByZeroIndex(i, ref line);
                if (line != null && line.m_line_id == line_id)
                {
                    found = true;
                    break;
                }
            }

            if (found && line != null)
            {
                ScrollToPosition(line.m_start_pos, sa, select_row, selected_column);
            }
        }

        /// <summary>
        /// select_row is false so that ScrollToPosition does not overwrite the selection with
        /// VScroll.Maximum itself, which lies just past the last line's span.
        /// </summary>
        public void SnapToEnd(int column)
        {
            // Scrolling to VScroll.Maximum with BOTTOM alignment shows the newest content.
            // Selecting the pixel above it highlights the newest line in the given column.
            m_selected_index = VScroll.Maximum - 1;
            m_selected_column = column;
            ScrollToPosition(VScroll.Maximum, eScrollAlignment.BOTTOM, false, column);
        }

        /// <summary>
        /// Handed to each added line as its offset source; it reports the total height evicted so
        /// far.
        /// </summary>
        private long GetOffset()
        {
            return m_clearedheight;
        }

        /// <summary>
        /// Paints in this order: background, then the visible lines, then the column headers. The
        /// headers are drawn last so they cover any line content under the header strip, and the
        /// sunken border comes at the end.
        /// </summary>
        private void StringTable_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.FillRectangle(background_fill, ClientRectangle);

            if (m_string_table != null)
            {
                int numlines = m_string_table.GetLength();
                if (numlines > 0)
                {
                    // The search returns the line containing the window's top pixel. Drawing
                    // starts one line earlier, clamped at 0, and the loop stops at the first line
                    // that starts below the window's bottom edge.
                    int top_index = FindIndexOfHeight(m_current_window.Y) - 1;
                    if (top_index < 0) top_index = 0;
                    cStringLine line = null;
                    for (int i = top_index; i < numlines; i++)
                    {
                        m_string_table.GetElementByZeroIndex(i, ref line);
                        if (line != null)
                        {
                            if (line.m_start_pos >= m_current_window.Y + m_current_window.Height) break;
                            bool bb = false;
                            // Negative scroll values shift content coordinates into control
                            // coordinates.
                            DrawLineRecursive(0, ref line, g, -m_current_window.X, -m_current_window.Y, false, ref bb);
                        }
                    }
                }
            }

            // Header cells scroll horizontally with the content but not vertically. A
            // highlightable column is filled with the highlight colour instead of header_fill.
            for (int i = m_columns.Count - 1; i >= 0; i--)
            {
                GetCellWindow(ref m_current_cell, i, DEFAULT_HEADER_HEIGHT, 0, -m_current_window.X, 0);
                m_current_cell.Offset(WINDOW_OFFSET_X, WINDOW_OFFSET_Y);
                if (m_columns[i].m_highlightable)
                {
                    g.FillRectangle(new SolidBrush(m_column_highlight_color), m_current_cell);
                }
                else
                {
                    g.FillRectangle(header_fill, m_current_cell);
                }
                ControlPaint.DrawBorder3D(g, m_current_cell, Border3DStyle.Raised);
                DrawText(g, m_current_cell, header_text, m_columns[i].m_header, header_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, false, ContentAlignment.TopLeft);
            }

            // The border is sized to exclude the scroll bar strips on the right and bottom.
            Rectangle border = this.ClientRectangle;
            border.Height = this.Height - HScroll.Height;
            border.Width = this.Width - VScroll.Width;
            ControlPaint.DrawBorder3D(g, border, Border3DStyle.Sunken);
        }

        /// <summary>
        /// Draws one cell and, before it, all its sub-lines in the next column. A fully selected
        /// parent passes its selection to every descendant. A child that ends up selected reports
        /// back through child_selected, so the parent is painted in the child-selection colours.
        /// For example, selecting the second sub-line in column 1 draws that sub-line as selected
        /// and its column-0 parent as child-selected.
        /// </summary>
        bool DrawLineRecursive(int column, ref cStringLine line, Graphics g, int offset_x, int offset_y, bool parent_full_selected, ref bool child_selected)
        {
            if (line != null && column >= 0)
            {
                bool full_selected = parent_full_selected;
                // A cell is selected when the selected pixel falls inside this line's vertical
                // span [start, start + height) and the column matches.
                if (m_selected_index >= line.m_start_pos && m_selected_index < line.m_start_pos + line.m_height && m_selected_column == column)
                {
                    full_selected = true;
                }
                // Lines selected as a whole are selected from the first column on.
                if (column == 0 && m_selected_lines.Contains(line))
                {
                    full_selected = true;
                }

                // Children are drawn first because the parent's colours depend on whether any of
                // them is selected. Sub-lines past the defined columns are still visited but draw
                // nothing.
                if (line.GetSubValueCount() > 0)
                {
                    for (int i = 0; i < line.GetSubValueCount(); i++)
                    {
                        cStringLine sub_line = null;
                        line.GetSubValue(i, ref sub_line);
                        bool bb = false;
                        DrawLineRecursive(column + 1, ref sub_line, g, offset_x, offset_y, full_selected, ref bb);
                        child_selected = child_selected | bb;
                    }
                }

                if (column >= m_columns.Count)
                {
                    return false;
                }

                GetCellWindow(ref m_current_cell, column, line.m_height, line.m_start_pos, offset_x, offset_y);
                // Moves the cell below the header strip and one pixel right, matching the offsets
                // the mouse handlers subtract.
                m_current_cell.Offset(1, DEFAULT_HEADER_HEIGHT + WINDOW_OFFSET_Y);

                m_current_innercell = m_current_cell;
                // In RingMode the inner rectangle is filled with the normal fill, leaving only a
                // frame of the selection colour.
                m_current_innercell.Inflate(-RingWidth, -RingWidth);
                ++m_current_innercell.Y;
                --m_current_innercell.Height;
                ++m_current_innercell.X;
                --m_current_innercell.Width;

                cCell cell_style = null;
                // The row number passed to GetContent is start / DEFAULT_LINE_HEIGHT; a line
                // starting at 54 gets 3. This matches the real row count only while every line
                // above has the default height.
                String str_content = line.GetContent(column, line.m_start_pos / DEFAULT_LINE_HEIGHT, out cell_style);
                // Lines that supply no cCell style fall back to default_cell, which is the style
                // the public colour properties change.
                if (cell_style == null)
                {
                    cell_style = default_cell;
                }

                if (full_selected == true)
                {
                    g.FillRectangle(cell_style.cell_selected_fill, m_current_cell);
                    g.DrawRectangle(cell_style.cell_selected_grid, m_current_cell);
                    if (RingMode == true)
                    {
                        g.FillRectangle(cell_style.cell_fill, m_current_innercell);
                        DrawText(g, m_current_cell, cell_style.cell_text, str_content, cell_style.cell_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, cell_style.cell_no_wrap, cell_style.cell_alignment);
                    }
                    else
                    {
                        DrawText(g, m_current_cell, cell_style.cell_selected_text, str_content, cell_style.cell_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, cell_style.cell_no_wrap, cell_style.cell_alignment);
                    }
                }
                else if (child_selected == true)
                {
                    g.FillRectangle(cell_style.cell_child_selected_fill, m_current_cell);
                    g.DrawRectangle(cell_style.cell_child_selected_grid, m_current_cell);
                    if (RingMode == true)
                    {
                        g.FillRectangle(cell_style.cell_fill, m_current_innercell);
                        DrawText(g, m_current_cell, cell_style.cell_text, str_content, cell_style.cell_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, cell_style.cell_no_wrap, cell_style.cell_alignment);
                    }
                    else
                    {
                        DrawText(g, m_current_cell, cell_style.cell_child_selected_text, str_content, cell_style.cell_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, cell_style.cell_no_wrap, cell_style.cell_alignment);
                    }
                }
                else
                {
                    g.FillRectangle(cell_style.cell_fill, m_current_cell);
                    g.DrawRectangle(cell_style.cell_grid, m_current_cell);
                    DrawText(g, m_current_cell, cell_style.cell_text, str_content, cell_style.cell_font, WINDOW_OFFSET_X, WINDOW_OFFSET_Y, cell_style.cell_no_wrap, cell_style.cell_alignment);
                }

                // A selected cell also counts as a selected child for the level above.
                child_selected = (full_selected == true) ? true : child_selected;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a new StringFormat for every call and stores it in cell_text_format. LineLimit
        /// keeps partial text lines from being drawn. The rectangle is a value copy: it is moved
        /// right by TextOffset, narrowed by the same amount, then shrunk by TextMargin on every
        /// side. With offset and margin 2, a 100×18 cell at x 0 gives a text box at x 4, 2 pixels
        /// down, 94×14.
        /// </summary>
        void DrawText(Graphics g, Rectangle ClientRectangle, SolidBrush TextColor, string Text, Font TextFont, int TextMargin, int TextOffset, bool no_wrap, ContentAlignment alignment)
        {
            cell_text_format = StringFormatAlignment(alignment);
            cell_text_format.Trimming = StringTrimming.EllipsisPath;
            cell_text_format.FormatFlags = StringFormatFlags.LineLimit;
            if (no_wrap == true)
            {
                cell_text_format.FormatFlags = cell_text_format.FormatFlags | StringFormatFlags.NoWrap;
            }
            else
            {
                cell_text_format.FormatFlags = cell_text_format.FormatFlags & ~StringFormatFlags.NoWrap;
            }
            ClientRectangle.X = ClientRectangle.X + TextOffset;
            ClientRectangle.Width = ClientRectangle.Width - TextOffset;
            ClientRectangle.Inflate(-TextMargin, -TextMargin);
            g.DrawString(Text, TextFont, TextColor, ClientRectangle, cell_text_format);
        }

        /// <summary>
        /// The row of ContentAlignment (Top, Middle, Bottom) sets LineAlignment, the vertical
        /// placement, and its column (Left, Center, Right) sets Alignment, the horizontal
        /// placement. A value outside these nine leaves StringFormat's defaults.
        /// </summary>
        private static StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat m_CellTextFormat = new StringFormat();

            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    m_CellTextFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    m_CellTextFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    m_CellTextFormat.LineAlignment = StringAlignment.Far;
                    break;
            }

            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    m_CellTextFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    m_CellTextFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    m_CellTextFormat.Alignment = StringAlignment.Far;
                    break;
            }
            return m_CellTextFormat;
        }

        private void StringTable_ClientSizeChanged(object sender, EventArgs e)
        {
            CalculateScrollBars();
            Invalidate();
        }

        /// <summary>
        /// Focus goes to SnapCheck, whose PreviewKeyDown handles the keyboard. The click is
        /// converted to content coordinates; at y 50 with the window at 100, the row pixel is 50 −
        /// 18 + 100 − 2 = 130. Within one pixel of a column's right edge starts a border drag.
        /// Strictly inside (start + 1, end − 1) is a cell hit. For a column at 100 of width 60, the
        /// border is x 159–161 and the cell is 102–158.
        /// </summary>
        private void StringTable_MouseDown(object sender, MouseEventArgs e)
        {
            SnapCheck.Focus();

            if (e.Button == MouseButtons.Left)
            {
                m_mouse_down_x = e.X + m_current_window.X;
                m_mouse_down_y = e.Y - DEFAULT_HEADER_HEIGHT + m_current_window.Y - WINDOW_OFFSET_Y;

                int column_line = -1;
                int column_grid = -1;
                // The loop stops at the first column that matches. A column's right edge equals
                // the next column's start, so x at that start counts as the left column's border.
                for (int i = 0; i < m_columns.Count; i++)
                {
                    if (m_columns[i].m_start_pos + m_columns[i].m_width == m_mouse_down_x ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == m_mouse_down_x + 1 ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == m_mouse_down_x - 1)
                    {
                        column_line = i;
                        break;
                    }
                    else
                    {
                        if (m_columns[i].m_start_pos + 1 < m_mouse_down_x && m_columns[i].m_start_pos + m_columns[i].m_width - 1 > m_mouse_down_x)
                        {
                            column_grid = i;
                            break;
                        }
                    }
                }

                if (column_line >= 0)
                {
                    m_mouse_down = true;
                    m_mouse_down_column = column_line;
                    m_mouse_down_width = m_columns[column_line].m_width;
                }
                else
                {
                    if (column_grid >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y >= 0)
                    {
                        // The first choice is to let SelectLines handle the row. If it reports
                        // that it did not, the click becomes a cell selection at that pixel and
                        // column. Clicking below the last line clears every selection.
                        if (m_mouse_down_y <= m_fullheight)
                        {
                            if (!SelectLines(FindIndexOfHeight(m_mouse_down_y)))
                            {
                                m_selected_index = m_mouse_down_y;
                                m_selected_column = column_grid;
                            }
                            RaiseSelectionChanged();
                            Invalidate();
                        }
                        else
                        {
                            m_selected_index = -1;
                            m_selected_column = -1;
                            m_selected_lines.Clear();
                            RaiseSelectionChanged();
                            Invalidate();
                        }
                    }
                    else if (column_grid >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y < 0)
                    {
                        m_selected_index = -1;
                        m_selected_column = -1;
                        m_selected_lines.Clear();
                        RaiseSelectionChanged();
                        Invalidate();
                    }
                }
            }
        }

        private void StringTable_MouseUp(object sender, MouseEventArgs e)
        {
            m_mouse_down = false;
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// While dragging, the new width is the original width plus the horizontal distance moved;
        /// pressing at 160 on a 60-pixel column and moving to 180 requests 80. ResizeColumn clamps
        /// that to the minimum. Otherwise the cursor only changes to a splitter within one pixel of
        /// a border.
        /// </summary>
        private void StringTable_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.X + m_current_window.X;
            
            if (m_mouse_down == true)
            {
                Cursor = Cursors.VSplit;
                int width_diff = x - m_mouse_down_x + m_mouse_down_width;
                ResizeColumn(m_mouse_down_column, width_diff);
            }
            else
            {
                for (int i = 0; i < m_columns.Count; i++)
                {
                    if (m_columns[i].m_start_pos + m_columns[i].m_width == x ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == x + 1 ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == x - 1)
                    {
                        Cursor = Cursors.VSplit;
                        return;
                    }
                }

                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Scrolls by half the wheel delta in the opposite direction. One standard notch of −120
        /// (wheel down) scrolls 60 pixels further down. A zero delta does nothing.
        /// </summary>
        private void StringTable_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                ScollUpDown(-(e.Delta / 2));
            }
            else if (e.Delta > 0)
            {
                ScollUpDown(-(e.Delta / 2));
            }
        }

        /// <summary>
        /// Home and End scroll by the full content height, which ScollUpDown clamps to the top or
        /// bottom. Page keys move one window height, arrow keys move one step.
        /// </summary>
        private void StringTable_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            int WINDOW_HEIGHT = GetWindowHeight();
            int heightstep = m_scroll_h_step;
            int widthstep = m_scroll_w_step;
            switch (e.KeyCode)
            {
                case Keys.Home:
                    ScollUpDown(-m_fullheight);
                    break;
                case Keys.End:
                    ScollUpDown(+m_fullheight);
                    break;
                case Keys.PageUp:
                    ScollUpDown(-WINDOW_HEIGHT);
                    break;
                case Keys.PageDown:
                    ScollUpDown(+WINDOW_HEIGHT);
                    break;
                case Keys.Up:
                    ScollUpDown(-heightstep);
                    break;
                case Keys.Down:
                    ScollUpDown(+heightstep);
                    break;
                case Keys.Left:
                    ScollLeftRight(-widthstep);
                    break;
                case Keys.Right:
                    ScollLeftRight(+widthstep);
                    break;
            }
        }

        /// <summary>
        /// Refreshes m_current_window from the new scroll value before redrawing, because painting
        /// and hit-testing read it.
        /// </summary>
        private void VScroll_ValueChanged(object sender, EventArgs e)
        {
            GetGridWindow(ref m_current_window);

            Invalidate();
        }

        /// <summary>
        /// Focus is moved on to SnapCheck, whose PreviewKeyDown carries the keyboard scrolling.
        /// </summary>
        private void VScroll_Enter(object sender, EventArgs e)
        {
            SnapCheck.Focus();
        }

        private void HScroll_ValueChanged(object sender, EventArgs e)
        {
            GetGridWindow(ref m_current_window);

            Invalidate();
        }

        private void HScroll_Enter(object sender, EventArgs e)
        {
            SnapCheck.Focus();
        }

        /// <summary>
        /// Copies the checkbox state into the field; the setter of AutoSnap goes the other way.
        /// </summary>
        private void SnapCheck_ValueChanged(object sender, EventArgs e)
        {
            m_auto_snap = SnapCheck.Checked;

            SnapToolTip.RemoveAll();
            SnapToolTip.SetToolTip(this.SnapCheck, "Enable/disable auto scroll.");
        }

        /// <summary>
        /// Uses the same hit test as MouseDown. A click on a highlightable column's header reports
        /// that column. A click inside a cell above the bottom of the content reports the row found
        /// by FindIndexOfHeight, along with the sub-line path below it.
        /// </summary>
        private void cStringTable_MouseClick(object sender, MouseEventArgs e)
        {
            SnapCheck.Focus();

            if (e.Button == MouseButtons.Left)
            {
                int x = e.X + m_current_window.X;
                int y = e.Y - DEFAULT_HEADER_HEIGHT + m_current_window.Y - WINDOW_OFFSET_Y;

                int column_line = -1;
                int column_grid = -1;
                for (int i = 0; i < m_columns.Count; i++)
                {
                    if (m_columns[i].m_start_pos + m_columns[i].m_width == x ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == x + 1 ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == x - 1)
                    {
                        column_line = i;
                        break;
                    }
                    else
                    {
                        if (m_columns[i].m_start_pos + 1 < x && m_columns[i].m_start_pos + m_columns[i].m_width - 1 > x)
                        {
                            column_grid = i;
                            break;
                        }
                    }
                }

                if (column_line >= 0)
                {

                }
                else if (column_grid >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y < 0 && m_columns[column_grid].m_highlightable)
                {
                    // A click on the header of a highlightable column reports that column.
                    if (OnColumnLineClick != null)
                    {
                        OnColumnLineClick(this, column_grid);
                    }
                }
                else
                {
                    // Clicks in the header strip or below the last line do
                    // not report anything.
                    if (column_grid >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y >= 0 && y <= m_fullheight)
                    {
                        int row = FindIndexOfHeight(y);
                        int column = column_grid;

                        cStringLine stringline = null;
                        m_string_table.GetElementByZeroIndex(row, ref stringline);

                        if (OnLineClick != null)
                        {
                            List<int> path = new List<int>();
                            bool retval = GetTreePathRecursive(stringline, y, row, column, ref path);
                            if (retval == true)
                            {
                                path.Reverse();
                                path.RemoveAt(0);

                                OnLineClick(this, row, column, stringline, path);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same hit test and path building as the single click, but there is no header branch, so
        /// double clicks on headers report nothing.
        /// </summary>
        private void cStringTable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SnapCheck.Focus();

            if (e.Button == MouseButtons.Left)
            {
                int x = e.X + m_current_window.X;
                int y = e.Y - DEFAULT_HEADER_HEIGHT + m_current_window.Y - WINDOW_OFFSET_Y;

                int column_line = -1;
                int column_grid = -1;
                for (int i = 0; i < m_columns.Count; i++)
                {
                    if (m_columns[i].m_start_pos + m_columns[i].m_width == x ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == x + 1 ||
                        m_columns[i].m_start_pos + m_columns[i].m_width == x - 1)
                    {
                        column_line = i;
                        break;
                    }
                    else
                    {
                        if (m_columns[i].m_start_pos + 1 < x && m_columns[i].m_start_pos + m_columns[i].m_width - 1 > x)
                        {
                            column_grid = i;
                            break;
                        }
                    }
                }

                if (column_line >= 0)
                {

                }
                else
                {
                    if (column_grid >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y >= 0 && y <= m_fullheight)
                    {
                        int row = FindIndexOfHeight(y);
                        int column = column_grid;
                        
                        cStringLine stringline = null;
                        m_string_table.GetElementByZeroIndex(row, ref stringline);

                        if (OnLineDoubleClick != null)
                        {
                            List<int> path = new List<int>();
                            bool retval = GetTreePathRecursive(stringline, y, row, column, ref path);
                            if (retval == true)
                            {
                                path.Reverse();
                                path.RemoveAt(0);

                                OnLineDoubleClick(this, row, column, stringline, path);
                            }
                        }                            
                    }
                }
            }
        }

        /// <summary>
        /// Goes column levels down, each time into the last entry's sub-list, and appends there.
        /// Fails if any list on the way is empty or null, or if column is negative.
        /// </summary>
        private bool AddLineRecursive(int column, List<cStringLine> table, ref cStringLine new_line)
        {
            if (new_line != null && table != null && column >= 0)
            {
                if (column == 0)
                {
                    table.Add(new_line);
                    return true;
                }
                else
                {
                    if (table.Count > 0)
                    {
                        return AddLineRecursive(column - 1, table[table.Count - 1].GetSubValue(), ref new_line);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the start position and returns the line's height. The base height is the line's
        /// own minimum or DEFAULT_LINE_HEIGHT, raised to the caller's wish. With sub-lines, that
        /// base is split evenly as a minimum wish for each child, with remainder pixels going to
        /// the first children. The children are placed back to back, and the line's height becomes
        /// their sum.
        /// </summary>
        private int SetHeightRecursive(ref cStringLine new_line, long start_pos, int? wished_min_line_height)
        {
            if (new_line != null)
            {
                new_line.m_start_pos_x = start_pos;
                int line_height = DEFAULT_LINE_HEIGHT;
                if (new_line.m_min_line_height != null) line_height = new_line.m_min_line_height.Value;
                if (wished_min_line_height != null && line_height < wished_min_line_height) line_height = wished_min_line_height.Value;

                int len = line_height;

                // For example, a base of 40 with 3 children gives wishes 14, 13 and 13. Each child
                // defaults to 18, which is more than its wish, so the parent becomes 54. A base of
                // 60 gives 20 each, and the parent stays 60.
                if (new_line.GetSubValueCount() > 0)
                {
                    int len_step = line_height / new_line.GetSubValueCount();
                    int len_remainder = line_height % new_line.GetSubValueCount();
                    len = 0;
                    for (int i = 0; i < new_line.GetSubValueCount(); i++)
                    {
                        cStringLine sub_value = null;
                        new_line.GetSubValue(i, ref sub_value);

                        if (len_remainder > 0)
                        {
                            len_remainder--;
                            len += SetHeightRecursive(ref sub_value, start_pos + len, len_step + 1);
                        }
                        else
                        {
                            len += SetHeightRecursive(ref sub_value, start_pos + len, len_step);
                        }
                        // Each laid-out child is written back into its parent's list.
                        new_line.SetSubValue(i, sub_value);
                    }
                }

                new_line.m_height = len;
                return new_line.m_height;
            }
            return 0;
        }

        /// <summary>
        /// Control height minus the header, top and bottom insets and the horizontal bar. At the
        /// designer's 374 pixels that is 374 − 4 − 18 − 16 = 336.
        /// </summary>
        private int GetWindowHeight()
        {
            return this.Height - 2 * WINDOW_OFFSET_Y - DEFAULT_HEADER_HEIGHT - HScroll.Height;
        }

        private int GetWindowWidth()
        {
            return this.Width - 2 * WINDOW_OFFSET_X - VScroll.Width;
        }

        /// <summary>
        /// A scroll bar's value is used only while its Maximum is positive; otherwise that axis
        /// stays at 0.
        /// </summary>
        private void GetGridWindow(ref Rectangle r)
        {
            int x = 0;
            int y = 0;

            if (HScroll.Maximum > 0)
            {
                x = HScroll.Value;
            }
            if (VScroll.Maximum > 0)
            {
                y = VScroll.Value;
            }
            
            r.X = x;
            r.Y = y;
            r.Width = GetWindowWidth();
            r.Height = GetWindowHeight();
        }

        /// <summary>
        /// Column indices past the defined columns get the default width and are placed after the
        /// last column. With columns ending at 160 and three defined, index 4 starts at 160 + 1 ×
        /// 100 = 260; this case needs at least one column. A negative index yields an empty
        /// rectangle and false.
        /// </summary>
        private bool GetCellWindow(ref Rectangle r, int column, int cell_height, int start_height, int offset_x, int offset_y)
        {
            if (column >= 0)
            {
                int cell_width = DEFAULT_COLUMN_WIDTH;
                int start_width = 0;

                if (column < m_columns.Count)
                {
                    cell_width = m_columns[column].m_width;
                    start_width = m_columns[column].m_start_pos;
                }
                else
                {
                    start_width = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width + (column - m_columns.Count) * DEFAULT_COLUMN_WIDTH;
                }

                r.X = start_width + offset_x;
                r.Y = start_height + offset_y;
                r.Width = cell_width;
                r.Height = cell_height;

                return true;
            }
            r.X = 0;
            r.Y = 0;
            r.Width = 0;
            r.Height = 0;

            return false;
        }

        /// <summary>
        /// Binary search over the line start positions, which must ascend. It returns the last line
        /// whose start is at or above height, −1 before the first line or for an empty buffer, and
        /// the last index for anything at or past the last line's start. With starts 0, 18, 36, 54
        /// and 72, a height of 40 gives 2.
        /// </summary>
        private int FindIndexOfHeight(int height)
        {
            if (m_string_table == null) return -1;
            
            int num_lines = m_string_table.GetLength();

            if (num_lines > 1)
            {
                cStringLine line_first = null;
                m_string_table.GetFirstElement(ref line_first);
                cStringLine line_last = null;
                m_string_table.GetLastElement(ref line_last);

                if (line_first == null || line_last == null) return -1;

                // Heights past the bottom of the last line still return its index, which is why
                // the click handlers check y against m_fullheight first.
                if (height < line_first.m_start_pos)
                {
                    return -1;
                }
                if (height >= line_last.m_start_pos)
                {
                    return num_lines - 1;
                }

                int left_index = 0;
                int right_index = num_lines - 1;
                int middle_index = (right_index - left_index) / 2 + left_index;

                cStringLine line_middle = null;
                while (true)
                {
                    m_string_table.GetElementByZeroIndex(middle_index, ref line_middle);
                    if (line_middle == null) return -1;
                    int pos_middle = line_middle.m_start_pos;
                    if (height < pos_middle)
                    {
                        if (middle_index - left_index > 1)
                        {
                            right_index = middle_index;
                            middle_index = (right_index - left_index) / 2 + left_index;
                            continue;
                        }
                        else return left_index;
                    }

                    if (right_index - middle_index > 1)
                    {
                        left_index = middle_index;
                        middle_index = (right_index - left_index) / 2 + left_index;
                        continue;
                    }

                    break;
                }

                return middle_index;
            }
            else
            {
                if (num_lines == 1)
                {
                    cStringLine line_first = null;
                    m_string_table.GetFirstElement(ref line_first);
                    if (line_first != null)
                    {
                        if (height < line_first.m_start_pos)
                        {
                            return -1;
                        }

                        return 0;
                    }
                    
                }
            }
            
            return -1;
        }

        /// <summary>
        /// Depth-first search for the leaf at the target column whose vertical span contains y.
        /// Each level adds its own index after its child succeeds, so the path comes out deepest
        /// first. It returns false when no line at that depth covers y.
        /// </summary>
        private bool GetTreePathRecursive(cStringLine line, int y, int row, int column, ref List<int> path)
        {
            if (path == null) return false;

            if (line != null && column > 0)
            {
                for (int i = 0; i < line.GetSubValueCount(); i++)
                {
                    cStringLine sub_line = null;
                    line.GetSubValue(i, ref sub_line);

                    if (GetTreePathRecursive(sub_line, y, i, column - 1, ref path) == true)
                    {
                        path.Add(row);
                        return true;
                    }
                }
            }
            else if (line != null && column == 0)
            {
                if (y >= line.m_start_pos && y < line.m_start_pos + line.m_height)
                {
                    path.Add(row);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets each Maximum to the content size and pulls the value back so the window cannot run
        /// past the end. For example, with a height of 500, a 336-pixel window and value 300, the
        /// value becomes 164. A bar is disabled while the content fits, and a page step is one
        /// window. m_current_window is refreshed last.
        /// </summary>
        void CalculateScrollBars()
        {
            HScroll.Maximum = Convert.ToInt32(m_fullwidth);
            if (HScroll.Value + GetWindowWidth() > HScroll.Maximum)
            {
                if (HScroll.Maximum - GetWindowWidth() >= 0)
                {
                    HScroll.Value = HScroll.Maximum - GetWindowWidth();
                }
                else
                {
                    HScroll.Value = 0;
                }

            }
            if (HScroll.Maximum <= GetWindowWidth())
            {
                HScroll.Enabled = false;
            }
            else
            {
                HScroll.Enabled = true;
            }

            HScroll.LargeChange = GetWindowWidth();
            HScroll.SmallChange = m_scroll_w_step;


            VScroll.Maximum = Convert.ToInt32(m_fullheight);
            if (VScroll.Value + GetWindowHeight() > VScroll.Maximum)
            {
                if (VScroll.Maximum - GetWindowHeight() >= 0)
                {
                    VScroll.Value = VScroll.Maximum - GetWindowHeight();
                }
                else
                {
                    VScroll.Value = 0;
                }
            }
            if (VScroll.Maximum <= GetWindowHeight())
            {
                VScroll.Enabled = false;
            }
            else
            {
                VScroll.Enabled = true;
            }

            VScroll.LargeChange = GetWindowHeight();
            VScroll.SmallChange = m_scroll_h_step;

            GetGridWindow(ref m_current_window);
        }

        /// <summary>
        /// Clamps the new value to [Minimum, Maximum − window height]. With Maximum 500, a
        /// 336-pixel window and value 100, a step of +120 gives 220, which is clamped to 164. If
        /// the content is shorter than the window, the value is reset to 0.
        /// </summary>
        private void ScollUpDown(int scroll_step)
        {
            int WINDOW_HEIGHT = GetWindowHeight();
            if (VScroll.Maximum - WINDOW_HEIGHT >= 0)
            {
                int val = VScroll.Value + scroll_step;
                if (val > VScroll.Maximum - WINDOW_HEIGHT) val = VScroll.Maximum - WINDOW_HEIGHT;
                if (val < VScroll.Minimum) val = VScroll.Minimum;
                VScroll.Value = val;
            }
            else
            {
                VScroll.Value = 0;
            }
        }

        /// <summary>
        /// Horizontal counterpart of ScollUpDown, limited to [Minimum, Maximum − window width].
        /// </summary>
        private void ScollLeftRight(int scroll_step)
        {
            int WINDOW_WIDTH = GetWindowWidth();
            if (HScroll.Maximum - WINDOW_WIDTH >= 0)
            {
                int val = HScroll.Value + scroll_step;
                if (val > HScroll.Maximum - WINDOW_WIDTH) val = HScroll.Maximum - WINDOW_WIDTH;
                if (val < HScroll.Minimum) val = VScroll.Minimum;
                HScroll.Value = val;
            }
            else
            {
                HScroll.Value = 0;
            }
        }
    }
}
