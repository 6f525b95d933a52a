/*
 * Shows a scrollable grid of text lines with resizable columns, drawing only the lines that fall
 * inside the visible window. Lines live in a fixed-capacity ring buffer, and each line gets a
 * pixel start position and height. Columns are kept as start/width pairs laid end to end. The
 * total content width and height set the two scroll bars in CalculateScrollBars, which also
 * refreshes m_current_window, the visible rectangle in content pixels that painting and hit
 * testing both use. Mouse handlers turn client coordinates into content coordinates for column
 * resizing, selection and click events, and every redraw request passes through an update limiter.
 * InitGrid must run before AddLine accepts lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//-----------------------------------------------------------------------------------
// namespace PelvoLia.StringTable2
//		class cStringTable2
//-----------------------------------------------------------------------------------
namespace PelvoLia.StringTable2
{
	public partial class cStringTable2 : UserControl
	{
		/// <summary>
		/// Height of the header band in pixels; paint and mouse code add or subtract it, together
		/// with the 2-pixel border, to move between client Y and content Y.
		/// </summary>
		public int DEFAULT_HEADER_HEIGHT = 18;
		/// <summary>
		/// Line height that SetHeight uses when a line has no minimum height of its own; DrawLine
		/// also divides a line's start by it to get the line number it passes to GetContent.
		/// </summary>
		public int DEFAULT_LINE_HEIGHT = 18;
		private const int DEFAULT_COLUMN_WIDTH = 100;
		/// <summary>
		/// Lower bound that ResizeColumn and SetColumn clamp widths to, so a dragged column cannot
		/// collapse below 25 pixels.
		/// </summary>
		private const int DEFAULT_MINIMUM_COLUMN_WIDTH = 25;
		private const int WINDOW_OFFSET_X = 2;
		/// <summary>
		/// Inset of the grid inside the 3D border; the mouse handlers subtract it when turning
		/// client Y into content Y.
		/// </summary>
		private const int WINDOW_OFFSET_Y = 2;
		/// <summary>
		/// Holds the lines; it stays null until InitGrid, and AddLine returns false while it is
		/// null. AddElement can report an element it dropped to make room, which AddLine then takes
		/// out of the height totals.
		/// </summary>
		private SupportLibrary.Ringbuffer.cRingbuffer<cStringLine2> m_string_table;
		/// <summary>
		/// Summed pixel height of the lines currently held; CalculateScrollBars uses it as
		/// VScroll.Maximum.
		/// </summary>
		private int m_fullheight;
		/// <summary>
		/// Right edge of the last column (its start plus its width); it becomes HScroll.Maximum.
		/// </summary>
		private int m_fullwidth;
		/// <summary>
		/// Summed height of lines the ring buffer has dropped since the last full clear. AddLine
		/// adds it to new lines' start positions, and GetOffset hands it to each line.
		/// </summary>
		private long m_clearedheight;
		/// <summary>
		/// Visible part of the content in content pixels: X and Y come from the scroll bars, and
		/// the size comes from GetWindowWidth and GetWindowHeight.
		/// </summary>
		private Rectangle m_current_window;
		/// <summary>
		/// Scratch rectangles that are overwritten for every header and cell during painting.
		/// </summary>
		private Rectangle m_current_cell;
		private Rectangle m_current_innercell;
		/// <summary>
		/// Column-resize drag state: MouseDown sets it when the press lands on a column border,
		/// MouseMove reads it, and MouseUp ends the drag.
		/// </summary>
		private bool m_mouse_down;
		private int m_mouse_down_x;
		private int m_mouse_down_y;
		private int m_mouse_down_width;
		private int m_mouse_down_column;
		private bool m_auto_snap;
		private bool m_ring_mode;
		private List<cColumnInformation2> m_columns = new List<cColumnInformation2>();
		/// <summary>
		/// Pixel steps for the Up/Down and Left/Right keys, also used as the scroll bars'
		/// SmallChange.
		/// </summary>
		private int m_scroll_h_step = 48;
		private int m_scroll_w_step = 16;
		/// <summary>
		/// Selection is a content Y pixel rather than a row index, and -1 means nothing is
		/// selected; DrawLine highlights whichever line's span contains this pixel.
		/// </summary>
		private int m_selected_index = -1;
		private int m_selected_column = -1;

		[Description("Set the update limiter duration (in ms).")]
		[Category("StringTable")]
		public int UpdateLimiterDuration
		{
			get { return m_update_limiter.UpdateLimiterDuration; }
			set { m_update_limiter.UpdateLimiterDuration = value; }
		}

		/// <summary>
		/// The limiter starts at a 100 ms duration; the constructor sets base.Invalidate as its
		/// callback, so throttled requests end in a real repaint.
		/// </summary>
		private SupportLibrary.UpdateLimiter.cUpdateLimiter m_update_limiter = new SupportLibrary.UpdateLimiter.cUpdateLimiter(100, false);


		[Category("StringTable")]
		[Description("Set auto snapping enable.")]
		[DefaultValue(false)]
		public bool AutoSnap
		{
			get { return m_auto_snap; }
			set
			{
				// Setting Checked keeps the check box in step with the flag, and the check box's
				// ValueChanged handler writes the flag back from the other direction.
				SnapCheck.Checked = value;
				this.m_auto_snap = value;
				Invalidate();
			}
		}

		[Category("StringTable")]
		[Description("Set the color for selection.")]
		public Color SelectedColor
		{
			// Selection colours are stored on default_cell, which DrawLine uses for any line whose
			// GetContent supplies no cell style of its own.
			get { return this.default_cell.cell_selected_fill.Color; }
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
			get { return this.default_cell.cell_selected_text.Color; }
			set
			{
				default_cell.cell_selected_text.Color = value;
				Invalidate();
			}
		}
		[Category("StringTable")]
		[Description("Set ring selection mode.")]
		[DefaultValue(false)]
		public bool RingMode
		{
			get { return this.m_ring_mode; }
			set
			{
				this.m_ring_mode = value;
				Invalidate();
			}
		}

		private int m_ring_width = 1;
		[Category("StringTable")]
		[Description("Set ring selection width.")]
		[DefaultValue(1)]
		public int RingWidth
		{
			get { return this.m_ring_width; }
			set
			{
				// Negative widths are clamped to 0, because DrawLine shrinks the inner cell by
				// RingWidth on every side.
				if (value < 0) {
					value = 0;
				}
				this.m_ring_width = value;
				Invalidate();
			}
		}

		private SolidBrush background_fill = new SolidBrush(Color.White);
		/// <summary>
		/// Fallback style for lines that return no cell_base from GetContent; NoWrap and the
		/// selection colour properties edit it directly.
		/// </summary>
		private cCell2 default_cell = new cCell2();
		private SolidBrush header_fill = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
		private Pen header_grid = new Pen(Color.Black);
		private Font header_font = new Font("Arial", 8);
		private SolidBrush header_text = new SolidBrush(Color.Black);
		/// <summary>
		/// Replaced with a new StringFormat on every DrawText call.
		/// </summary>
		private StringFormat cell_text_format = new StringFormat();

		[Category("StringTable")]
		[Description("Set the no wrap mode.")]
		[DefaultValue(false)]
		public bool NoWrap
		{
			get { return this.default_cell.cell_no_wrap; }
			set
			{
				this.default_cell.cell_no_wrap = value;
                Invalidate();
			}
		}

		[Category("StringTable")]
		[Description("Occurs if user click on a line.")]
		public event dLineEventHandler2 LineClick
		{
			// Explicit accessors keep the handlers in a private delegate field, so the click
			// handlers can test it for null and invoke it directly.
			add { OnLineClick += value; }
			remove { OnLineClick -= value; }
		}
		private dLineEventHandler2 OnLineClick;

		[Category("StringTable")]
        [Description("Occurs if user double click on a line.")]
		public event dLineEventHandler2 LineDoubleClick
		{
			add { OnLineDoubleClick += value; }
			remove { OnLineDoubleClick -= value; }
		}
		private dLineEventHandler2 OnLineDoubleClick;

		public cStringTable2()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			// Smallest size that still fits the vertical bar, one 25-pixel column and a 2-pixel
			// border on each side, plus the header and the horizontal bar; with the designer's
			// 16-pixel bars this is 45 by 38.
			this.MinimumSize = new Size(VScroll.Width + 25 + 2+2, DEFAULT_HEADER_HEIGHT + 2 + 2 + HScroll.Height);
			this.Margin = new Padding(2);
			// The wheel handler is also attached to SnapCheck, because every mouse press and
			// scroll-bar Enter moves focus to SnapCheck.
			this.MouseWheel += StringTable_MouseWheel;
			SnapCheck.MouseWheel += StringTable_MouseWheel;
			this.SnapToolTip.SetToolTip(SnapCheck, "Enable/disable auto scroll.");
			// Actual repaints happen only when the limiter fires this callback; the Invalidate
			// below hides the base method and only asks the limiter.
			m_update_limiter.UpdateCallback += base.Invalidate;
		}

		/// <summary>
		/// Calls made through a cStringTable2 reference get throttled here, while calls made
		/// through a Control reference still reach Control.Invalidate, because the base method is
		/// hidden with new rather than overridden.
		/// </summary>
		public new void Invalidate()
		{
			m_update_limiter.Update();
		}

		/// <summary>
		/// Clears all lines and the selection first, then replaces the ring buffer with one that
		/// holds num_target_elements lines.
		/// </summary>
		public void InitGrid(int num_target_elements)
		{
			ClearLines();
			m_string_table = null;
			GC.Collect();
			m_string_table = new SupportLibrary.Ringbuffer.cRingbuffer<cStringLine2>(num_target_elements);
			m_max_rows = num_target_elements;
		}

		public bool AddColumn(string header_text)
		{
			return this.AddColumn(header_text, DEFAULT_COLUMN_WIDTH);
		}

		/// <summary>
		/// The new column starts where the last one ends: with widths 100 and 80 it starts at 180,
		/// and the full width becomes 180 plus its width. It returns true in every case.
		/// </summary>
		public bool AddColumn(string header_text, int width)
		{
			int start_pos = 0;
			if (m_columns.Count > 0) {
				start_pos = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
			}
			m_columns.Add(new cColumnInformation2(width, start_pos, header_text));
			m_columns.TrimExcess();
			m_fullwidth = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
			CalculateScrollBars();
			Invalidate();
			return true;
		}

		/// <summary>
		/// Clamps the width to the minimum, then shifts each later column so they stay packed. For
		/// example, widths 100, 80 and 60 with column 0 set to 120 give starts 0, 120 and 200 and a
		/// full width of 260. It returns false for a negative or out-of-range index.
		/// </summary>
		public bool ResizeColumn(int column, int new_width)
		{
			if (column >= 0) {
				if (new_width < DEFAULT_MINIMUM_COLUMN_WIDTH) {
					new_width = DEFAULT_MINIMUM_COLUMN_WIDTH;
				}
				if (column < m_columns.Count) {
					m_columns[column].m_width = new_width;
				}
				else {
					return false;
				}
				for (int c = column + 1; c < m_columns.Count; c++) {
					m_columns[c].m_start_pos = m_columns[c - 1].m_start_pos + m_columns[c - 1].m_width;
				}
				m_fullwidth = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
				CalculateScrollBars();
				Invalidate();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same packing as ResizeColumn, but it also replaces the header text.
		/// </summary>
		public bool SetColumn(int column, string new_header_text, int new_width)
		{
			if (column >= 0) {
				if (new_width < DEFAULT_MINIMUM_COLUMN_WIDTH) {
					new_width = DEFAULT_MINIMUM_COLUMN_WIDTH;
				}
				if (column < m_columns.Count) {
					m_columns[column].m_width = new_width;
					m_columns[column].m_header = new_header_text;
				}
				else {
					return false;
				}
				for (int c = column + 1; c < m_columns.Count; c++) {
					m_columns[c].m_start_pos = m_columns[c - 1].m_start_pos + m_columns[c - 1].m_width;
				}
				m_fullwidth = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width;
				CalculateScrollBars();
				Invalidate();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Changes only the header text, so no column moves, although the scroll bars are still
		/// recalculated.
		/// </summary>
		public bool SetColumn(int column, string new_header_text)
		{
			if (column >= 0) {
				if (column < m_columns.Count) {
					m_columns[column].m_header = new_header_text;
				}
				else {
					return false;
				}
				CalculateScrollBars();
				Invalidate();
				return true;
			}
			return false;
		}

		public bool TrimList()
		{
			return true;
		}

		public bool AddLine(ref cStringLine2 new_line, bool trim_list)
		{
			if (m_string_table == null) {
				return false;
			}
			if (new_line != null) {
				// Gives the line access to m_clearedheight through GetOffset.
				new_line.SetOffsetDelegate(GetOffset);
				bool cleared = false;
				cStringLine2 removed_element = null;
				bool added = m_string_table.AddElement(new_line, ref cleared, ref removed_element);
				if (added) {
					// When the buffer dropped its oldest line to make room, that line's height
					// moves from m_fullheight into m_clearedheight.
					if (cleared) {
						int height = SetHeight(ref removed_element, 0);
						m_clearedheight += height;
						m_fullheight -= height;
						m_selected_index -= height;
						if (m_selected_index < -1) {
							m_selected_index = -1;
						}
					}
					// The new line starts after every line added since the last clear, dropped
					// lines included. For example, three held lines of 18 plus two dropped lines
					// of 18 give a start of 54 + 36 = 90.
					m_fullheight += SetHeight(ref new_line, m_fullheight + m_clearedheight);
					CalculateScrollBars();
					// With auto snap the view jumps to the end and selects the last line;
					// SnapToEnd ends in ScrollToPosition, which already requests a repaint.
					if (m_auto_snap) {
						SnapToEnd(0);
					}
					else {
						Invalidate();
					}
				}
				return added;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Resets the heights, the cleared offset and the whole selection; the buffer itself may
		/// still be null here.
		/// </summary>
		public void ClearLines()
		{
			if (m_string_table != null) {
				m_string_table.Clear();
			}
			m_fullheight = 0;
			m_clearedheight = 0;
			CalculateScrollBars();
			m_selected_index = -1;
			m_selected_column = -1;
			m_selected_rows.Clear();
			Invalidate();
		}

		/// <summary>
		/// Removes the first num_elements lines and lays the rest out again from zero. When
		/// num_elements is at least the line count, or the buffer is null, it falls back to a full
		/// clear; when the buffer exists and num_elements is below 1, nothing changes.
		/// </summary>
		public void ClearLines(int num_elements)
		{
			if (m_string_table != null) {
				if (num_elements < 1) {
					return;
				}
				if (num_elements < m_string_table.GetLength()) {
					cStringLine2 last_element = null;
					m_string_table.GetElementByZeroIndex(num_elements - 1, ref last_element);
					if (last_element != null && m_string_table.ClearFirstElements(num_elements)) {
						// Moves the selection pixel up by the bottom edge of the last removed
						// line, so it stays on the same line after the relayout; it drops to -1 if
						// that line was removed.
						this.m_selected_index -= last_element.m_height + last_element.m_start_pos;
						if (m_selected_index < -1) {
							m_selected_index = -1;
						}
						int new_real_height = 0;
						// After the relayout positions start from zero again, so no cleared offset
						// is left over.
						m_clearedheight = 0;
						int num_lines = m_string_table.GetLength();
						for (int c = 0; c < num_lines; c++) {
							cStringLine2 line = null;
							m_string_table.GetElementByZeroIndex(c, ref line);
							if (line != null) {
								new_real_height += SetHeight(ref line, new_real_height);
							}
						}
						m_fullheight = new_real_height;
						CalculateScrollBars();
						Invalidate();
						return;
					}
				}
			}
			ClearLines();
		}

		public int GetColumnsNumber()
		{
			return m_columns.Count;
		}

		public bool GetColumn(int column, ref string header_text, ref int width)
		{
			// Only the upper bound is checked here; the header text and width are returned through
			// the ref parameters.
			if (column < m_columns.Count) {
				header_text = m_columns[column].m_header;
				width = m_columns[column].m_width;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Scrolls so that the given content pixel lands at the window's top or bottom, or in its
		/// middle for any other alignment, and the result is kept between 0 and VScroll.Maximum
		/// minus the window height. For example, with a 336-pixel window, BOTTOM at pixel 1000 aims
		/// for 664 and the centred case aims for 832.
		/// </summary>
		public void ScrollToPosition(int position_in_pixel, eScrollAlignment2 sa, bool select_row, int selected_column)
		{
			position_in_pixel = SupportLibrary.Numbers.cNumbers.Clip(position_in_pixel, VScroll.Maximum, VScroll.Minimum);
			int lowest = SupportLibrary.Numbers.cNumbers.Clip(0, VScroll.Maximum, VScroll.Minimum);
			int highest = SupportLibrary.Numbers.cNumbers.Clip(VScroll.Maximum - GetWindowHeight(), VScroll.Maximum, VScroll.Minimum);
			int new_position = VScroll.Minimum;
			if (sa == eScrollAlignment2.BOTTOM) {
				new_position = position_in_pixel - GetWindowHeight();
			}
			else if (sa == eScrollAlignment2.TOP) {
				new_position = position_in_pixel;
			}
			else {
				new_position = position_in_pixel - (GetWindowHeight() / 2);
			}

			//check for new position
			if (new_position >= lowest && new_position <= highest) {
				VScroll.Value = new_position;
			}
			else if (new_position < lowest) {
				VScroll.Value = lowest;
			}
			else {
				VScroll.Value = highest;
			}

			//set new selected row
			if (select_row) {
				m_selected_index = position_in_pixel;
				m_selected_column = selected_column;
			}
			Invalidate();
		}

		/// <summary>
		/// Out-of-range indices are clamped to the first or last held line before the line's start
		/// pixel is scrolled to.
		/// </summary>
		public void GoToLine(int row_index, eScrollAlignment2 sa, bool select_row, int selected_column)
		{
			if (row_index < 0) {
				row_index = 0;
			}
			if (row_index >= m_string_table.GetLength()) {
				row_index = m_string_table.GetLength() - 1;
			}
			cStringLine2 line = null;
			m_string_table.GetElementByZeroIndex(row_index, ref line);
			if (line != null) {
				ScrollToPosition(line.m_start_pos, sa, select_row, selected_column);
			}
		}

		/// <summary>
		/// Linear scan for the line ID: each miss resets line to null, and a match breaks out
		/// before the reset, so line stays null unless a match was found.
		/// </summary>
		public void GoToLineByLineID(int line_id, eScrollAlignment2 sa, bool select_row, int selected_column)
		{
			cStringLine2 line = null;
			for (int c = 0; c < m_string_table.GetLength(); c++) {
				line = null;
				m_string_table.GetElementByZeroIndex(c, ref line);
				if (line != null) {
					if (line.m_line_id == line_id) {
						break;
					}
				}
				line = null;
			}
			if (line != null) {
				ScrollToPosition(line.m_start_pos, sa, select_row, selected_column);
			}
		}

		/// <summary>
		/// Selects the last content pixel, which marks the last line as selected, then
		/// bottom-aligns the view on the end of the content without changing the selection again.
		/// </summary>
		public void SnapToEnd(int column)
		{
			m_selected_index = VScroll.Maximum - 1;
			m_selected_column = column;
			ScrollToPosition(VScroll.Maximum, eScrollAlignment2.BOTTOM, false, column);
		}

		/// <summary>
		/// Delegate handed to every line in AddLine.
		/// </summary>
		private long GetOffset()
		{
			return m_clearedheight;
		}

		private void StringTable_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.FillRectangle(background_fill, this.ClientRectangle);

			//draw grid
			if (m_string_table != null) {
				if (m_string_table.GetLength() > 0) {
					// Starts one line above the one that contains the window's top edge, clamped
					// at 0.
					int first_line = FindIndexOfHeight(m_current_window.Y) - 1;
					if (first_line < 0) {
						first_line = 0;
					}
					cStringLine2 line = null;
					for (int c = first_line; c < m_string_table.GetLength(); c++) {
						m_string_table.GetElementByZeroIndex(c, ref line);
						if (line != null) {
							// Lines are ordered by start position, so the first line that starts
							// below the window ends the loop.
							if (line.m_start_pos >= m_current_window.Y + m_current_window.Height) {
								break;
							}
							else {
								// The negative window origin turns content coordinates into client
								// coordinates.
								DrawLine(ref line, g, -m_current_window.X, -m_current_window.Y);
							}
						}
					}
				}
			}

			//draw header
			for (int columns = m_columns.Count - 1; columns >= 0; columns--) {
				GetCellWindow(ref m_current_cell, columns, DEFAULT_HEADER_HEIGHT, 0, -m_current_window.X, 0);
				// The 2-pixel shift places headers inside the sunken border drawn at the end.
				m_current_cell.Offset(2, 2);
				// Columns flagged m_sortable get the highlight brush instead of the normal header
				// fill.
				if (m_columns[columns].m_sortable) {
					g.FillRectangle(new SolidBrush(m_header_highlight_color), m_current_cell);
				}
				else {
					g.FillRectangle(header_fill, m_current_cell);
				}
				ControlPaint.DrawBorder3D(g,m_current_cell,Border3DStyle.Raised);
				DrawText(g, m_current_cell, header_text, m_columns[columns].m_header, header_font, 2, 2, false, ContentAlignment.TopLeft);
			}

			// The sunken border covers the client area minus the scroll-bar strips on the right
			// and at the bottom.
			Rectangle ClientRectangle = this.ClientRectangle;
			ClientRectangle.Height = this.Height - this.HScroll.Height;
			ClientRectangle.Width = this.Width - this.VScroll.Width;
			ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
		}

		private bool DrawLine(ref cStringLine2 line, Graphics g, int offset_x, int offset_y)
		{
			if (line != null) {
				//selected ?
				bool selected = false;
				// A line counts as selected when the selection pixel lies in [start, start +
				// height) or when the line is in m_selected_rows.
				if (m_selected_index >= line.m_start_pos) {
					if (m_selected_index < (line.m_start_pos + line.m_height)) {
						selected = true;
					}
				}
				if (m_selected_rows.Contains(line)) {
					selected = true;
				}

				//draw row
				cCell2 cell_base = null;
				int line_number = line.m_start_pos / DEFAULT_LINE_HEIGHT;
				List<string> line_content = line.GetContent(line_number, ref cell_base);
				// Stops at whichever runs out first, the line's strings or the defined columns.
				for (int columns = 0; columns < line_content.Count && columns < m_columns.Count; columns++) {
					GetCellWindow(ref m_current_cell, columns, line.m_height, line.m_start_pos, offset_x, offset_y);
					// Moves the cell below the header band and the border.
					m_current_cell.Offset(1, DEFAULT_HEADER_HEIGHT+2);

					//calculate inner cell window
					this.m_current_innercell = m_current_cell;
					// The inner cell is the cell shrunk by RingWidth on all sides and by one more
					// pixel at the top and left, so the grid line stays visible.
					this.m_current_innercell.Inflate(-RingWidth, -RingWidth);
					this.m_current_innercell.Y += 1;
					this.m_current_innercell.Height -= 1;
					this.m_current_innercell.X += 1;
					this.m_current_innercell.Width -= 1;

					if (cell_base == null) {
						cell_base = this.default_cell;
					}

					if (selected) {
						g.FillRectangle(cell_base.cell_selected_fill, m_current_cell);
						g.DrawRectangle(cell_base.cell_selected_grid, m_current_cell); ;
						// In ring mode the selected fill shows only as a RingWidth frame around
						// the normal fill, and the text keeps its normal colour.
						if (this.RingMode) {
							g.FillRectangle(cell_base.cell_fill, m_current_innercell);
							DrawText(g, m_current_cell, cell_base.cell_text, line_content[columns], cell_base.cell_font, 2, 2, cell_base.cell_no_wrap, cell_base.cell_alignment);
						}
						else {
							DrawText(g, m_current_cell, cell_base.cell_selected_text, line_content[columns], cell_base.cell_font, 2, 2, cell_base.cell_no_wrap, cell_base.cell_alignment);
						}
					}
					else {
						g.FillRectangle(cell_base.cell_fill, m_current_cell);
						g.DrawRectangle(cell_base.cell_grid, m_current_cell);
						DrawText(g, m_current_cell, cell_base.cell_text, line_content[columns], cell_base.cell_font, 2, 2, cell_base.cell_no_wrap, cell_base.cell_alignment);
					}
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// The text box moves right by TextOffset and then shrinks by TextMargin on every side. For
		/// example, a cell at X 10 with width 100 and both values at 2 becomes X 14 with width 94,
		/// and its height shrinks by 4.
		/// </summary>
		private void DrawText(Graphics g, Rectangle ClientRectangle, SolidBrush TextColor, string Text, Font TextFont, int TextMargin, int TextOffset, bool no_wrap, ContentAlignment alignment)
		{// Make text area inset by 2px+offset on each side
			cell_text_format = StringFormatAlignment(alignment);
			cell_text_format.Trimming = StringTrimming.EllipsisPath;
			cell_text_format.FormatFlags = StringFormatFlags.LineLimit;
			if (no_wrap) {
				cell_text_format.FormatFlags |= StringFormatFlags.NoWrap;
			}
			else {
				cell_text_format.FormatFlags &= (~StringFormatFlags.NoWrap);
			}
			ClientRectangle.X = ClientRectangle.X + TextOffset;
			ClientRectangle.Width = ClientRectangle.Width - TextOffset;
			ClientRectangle.Inflate(-TextMargin, -TextMargin);
			g.DrawString(Text, TextFont, TextColor, ClientRectangle, cell_text_format);
		}

		/// <summary>
		/// Splits a ContentAlignment into a vertical and a horizontal StringFormat alignment; for
		/// example, MiddleRight gives LineAlignment Center and Alignment Far.
		/// </summary>
		private static StringFormat StringFormatAlignment(ContentAlignment textalign)
		{
			StringFormat format = new StringFormat();
			switch (textalign) {
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					format.LineAlignment = StringAlignment.Far;
					break; ;
			}
			switch (textalign) {
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					format.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					format.Alignment = StringAlignment.Far;
					break;
			}
			return format;
		}

		private void StringTable_ClientSizeChanged(object sender, System.EventArgs e)
		{
			CalculateScrollBars();
			Invalidate();
		}

		/// <summary>
		/// Focus goes to SnapCheck so that key presses reach the PreviewKeyDown handler wired on
		/// it.
		/// </summary>
		private void StringTable_MouseDown(object sender, MouseEventArgs e)
		{
			SnapCheck.Focus();
			//resize event?
			if (e.Button == MouseButtons.Left) {
				m_mouse_down_x = e.X + m_current_window.X;
				// Content Y of the press, measured from the top of the first line.
				m_mouse_down_y = e.Y - DEFAULT_HEADER_HEIGHT + m_current_window.Y - WINDOW_OFFSET_Y;
				int sizing_column = -1;
				int selected_column = -1;
				for (int c = 0; c < m_columns.Count; c++) {
					// A press within one pixel of a column's right edge starts a resize drag of
					// that column.
					if (m_columns[c].m_start_pos + m_columns[c].m_width == m_mouse_down_x
						|| m_columns[c].m_start_pos + m_columns[c].m_width == m_mouse_down_x + 1
						|| m_columns[c].m_start_pos + m_columns[c].m_width == m_mouse_down_x - 1) {
						sizing_column = c;
						break;
					}
					else if (m_columns[c].m_start_pos + 1 < m_mouse_down_x && m_columns[c].m_start_pos + m_columns[c].m_width - 1 > m_mouse_down_x) {
						selected_column = c;
						break;
					}
				}
				if (sizing_column >= 0) {
					m_mouse_down = true;
					m_mouse_down_column = sizing_column;
					m_mouse_down_width = m_columns[sizing_column].m_width;
					return;
				}
				else if (selected_column >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y >= 0) {
					//setup selected indicies
					if (m_mouse_down_y <= m_fullheight) {
						if (!SelectRows(FindIndexOfHeight(m_mouse_down_y))) {
							m_selected_index = m_mouse_down_y;
							m_selected_column = selected_column;
						}
						RaiseSelectionChanged();
						Invalidate();
						return;
					}
					else {
						m_selected_index = -1;
						m_selected_column = -1;
						m_selected_rows.Clear();
						RaiseSelectionChanged();
						Invalidate();
						return;
					}
				}
				else if (selected_column >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y < 0) {
					m_selected_index = -1;
					m_selected_column = -1;
					m_selected_rows.Clear();
					RaiseSelectionChanged();
					Invalidate();
					return;
				}
			}
		}

		private void StringTable_MouseUp(object sender, MouseEventArgs e)
		{
			this.m_mouse_down = false;
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// While dragging, the new width is the width at press time plus the horizontal travel: a
		/// 100-pixel column pressed at content X 300 and moved to 340 becomes 140 wide.
		/// </summary>
		private void StringTable_MouseMove(object sender, MouseEventArgs e)
		{
			int abs_X = e.X + m_current_window.X;
			int abs_Y = e.Y + m_current_window.Y;
			if (m_mouse_down) {
				Cursor = Cursors.VSplit;
				int new_width = abs_X - m_mouse_down_x + m_mouse_down_width;
				ResizeColumn(m_mouse_down_column, new_width);
			}
			else {
				//resize possible?
				for (int c = 0; c < m_columns.Count; c++) {
					if (m_columns[c].m_start_pos + m_columns[c].m_width == abs_X
						|| m_columns[c].m_start_pos + m_columns[c].m_width == abs_X + 1
						|| m_columns[c].m_start_pos + m_columns[c].m_width == abs_X - 1) {
						Cursor = Cursors.VSplit;
						return;
					}
				}
				Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Both branches scroll by minus half the delta, so one 120-unit notch moves 60 pixels, up
		/// for a positive delta and down for a negative one.
		/// </summary>
		private void StringTable_MouseWheel(object sender, MouseEventArgs e)
		{
			if (e.Delta < 0) {
				ScollUpDown(-e.Delta / 2);
			}
			else if (e.Delta > 0) {
				ScollUpDown(-e.Delta / 2);
			}
		}

		private void StringTable_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			//get scrolling values
			int window_height = GetWindowHeight();
			int vscroll_step = m_scroll_h_step;
			int hscroll_step = m_scroll_w_step;

			switch (e.KeyCode) {
				// Home and End scroll by the whole content height, which ScollUpDown clamps to the
				// top or the bottom of the range.
				case Keys.Home:
					ScollUpDown(-m_fullheight);
					break;
				case Keys.End:
					ScollUpDown(m_fullheight);
					break;
				// PageUp and PageDown move by one window height, and the arrow keys move by the
				// step fields.
				case Keys.Prior:
					ScollUpDown(-window_height);
					break;
				case Keys.Next:
					ScollUpDown(window_height);
					break;
				case Keys.Up:
					ScollUpDown(-vscroll_step);
					break;
				case Keys.Down:
					ScollUpDown(vscroll_step);
					break;
				case Keys.Left:
					ScollLeftRight(-hscroll_step);
					break;
				case Keys.Right:
					ScollLeftRight(hscroll_step);
					break;
			}
		}

		private void VScroll_ValueChanged(object sender, System.EventArgs e)
		{
			// Every scroll-bar change refreshes m_current_window before the repaint, since
			// painting and hit testing read it.
			GetGridWindow(ref m_current_window);
			Invalidate();
		}

		/// <summary>
		/// Hands focus on to SnapCheck instead of the scroll bar, as the mouse handlers do.
		/// </summary>
		private void VScroll_Enter(object sender, System.EventArgs e)
		{
			SnapCheck.Focus();
		}

		private void HScroll_ValueChanged(object sender, System.EventArgs e)
		{
			GetGridWindow(ref m_current_window);
			Invalidate();
		}

		private void HScroll_Enter(object sender, System.EventArgs e)
		{
			SnapCheck.Focus();
		}

		private void SnapCheck_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the flag in step with user clicks on the check box and sets its tooltip again.
			this.m_auto_snap = SnapCheck.Checked;
			SnapToolTip.RemoveAll();
			SnapToolTip.SetToolTip(SnapCheck, "Enable/disable auto scroll.");
		}

		/// <summary>
		/// Runs the same border and column hit test as MouseDown; clicks on a border do nothing.
		/// </summary>
		private void cStringTable_MouseClick(object sender, MouseEventArgs e)
		{
			SnapCheck.Focus();
			if (e.Button == MouseButtons.Left) {
				int abs_X = e.X + m_current_window.X;
				int abs_Y = e.Y - DEFAULT_HEADER_HEIGHT + m_current_window.Y - WINDOW_OFFSET_Y;
				int sizing_column = -1;
				int selected_column = -1;
				for (int c = 0; c < m_columns.Count; c++) {
					if (m_columns[c].m_start_pos + m_columns[c].m_width == abs_X
						|| m_columns[c].m_start_pos + m_columns[c].m_width == abs_X + 1
						|| m_columns[c].m_start_pos + m_columns[c].m_width == abs_X - 1) {
						sizing_column = c;
						break;
					}
					else if (m_columns[c].m_start_pos + 1 < abs_X && m_columns[c].m_start_pos + m_columns[c].m_width - 1 > abs_X) {
						selected_column = c;
					}
				}
				if (sizing_column >= 0) {
					return;
				}
				else if (selected_column >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y >= 0 && abs_Y <= m_fullheight) {
					// The row is the index of the line whose span contains the click, and
					// LineClick receives that line as well.
					int selected_row = FindIndexOfHeight(abs_Y);
					int column = selected_column;
					cStringLine2 line = null;
					m_string_table.GetElementByZeroIndex(selected_row, ref line);
					if (OnLineClick != null) {
						OnLineClick(this, selected_row, column, line);
					}
					if (OnRowClick != null) {
						OnRowClick(this, selected_row, column);
					}
				}
				else if (selected_column >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y < 0 && m_columns[selected_column].m_sortable) {
					// A click on a clickable header is reported as a click on row -1.
					if (OnRowClick != null) {
						OnRowClick(this, -1, selected_column);
					}
				}
			}
		}

		/// <summary>
		/// Double-click version of the same hit test, raising LineDoubleClick and OnRowDoubleClick.
		/// </summary>
		private void cStringTable_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			SnapCheck.Focus();
			if (e.Button == MouseButtons.Left) {
				int abs_X = e.X + m_current_window.X;
				int abs_Y = e.Y - DEFAULT_HEADER_HEIGHT + m_current_window.Y - WINDOW_OFFSET_Y;
				int sizing_column = -1;
				int selected_column = -1;
				for (int c = 0; c < m_columns.Count; c++) {
					if (m_columns[c].m_start_pos + m_columns[c].m_width == abs_X
						|| m_columns[c].m_start_pos + m_columns[c].m_width == abs_X + 1
						|| m_columns[c].m_start_pos + m_columns[c].m_width == abs_X - 1) {
						sizing_column = c;
						break;
					}
					else if (m_columns[c].m_start_pos + 1 < abs_X && m_columns[c].m_start_pos + m_columns[c].m_width - 1 > abs_X) {
						selected_column = c;
					}
				}
				if (sizing_column >= 0) {
					return;
				}
				else if (selected_column >= 0 && e.Y - DEFAULT_HEADER_HEIGHT - WINDOW_OFFSET_Y >= 0 && abs_Y <= m_fullheight) {
					int selected_row = FindIndexOfHeight(abs_Y);
					int column = selected_column;
					cStringLine2 line = null;
					m_string_table.GetElementByZeroIndex(selected_row, ref line);
					if (OnLineDoubleClick != null) {
						OnLineDoubleClick(this, selected_row, column, line);
					}
					if (OnRowDoubleClick != null) {
						OnRowDoubleClick(this, selected_row, column);
					}
				}
			}
		}

		/// <summary>
		/// The height is the line's own minimum or else 18, raised to wished_min_line_height when
		/// that is larger; a minimum of 12 with a wish of 30 gives 30. A null line adds 0.
		/// </summary>
		private int SetHeight(ref cStringLine2 new_line, long start_pos, int? wished_min_line_height = null)
		{
			if (new_line != null) {
				new_line.m_start_pos_y = start_pos;
				int height = DEFAULT_LINE_HEIGHT;
				if (new_line.m_min_line_height.HasValue) {
					height = new_line.m_min_line_height.Value;
				}
				if (wished_min_line_height != null && (wished_min_line_height > height)) {
					height = (int)wished_min_line_height;
				}
				new_line.m_height = height;
				return new_line.m_height;
			}
			else {
				return 0;
			}
		}

		/// <summary>
		/// Content height visible between the header and the horizontal bar; the designer's
		/// 374-pixel height gives 374 - 4 - 18 - 16 = 336.
		/// </summary>
		private int GetWindowHeight()
		{
			return this.Height - 2 - 2 - DEFAULT_HEADER_HEIGHT - HScroll.Height;
		}

		/// <summary>
		/// Content width left of the vertical bar; the designer's 670-pixel width gives 650.
		/// </summary>
		private int GetWindowWidth()
		{
			return this.Width - 2 - 2 - VScroll.Width;
		}

		private void GetGridWindow(ref Rectangle r)
		{
			int x = 0;
			int y = 0;
			// Scroll values are only used while a scroll bar has a positive maximum; otherwise the
			// window origin stays at 0.
			if (HScroll.Maximum > 0) {
				x = HScroll.Value;
			}
			if (VScroll.Maximum > 0) {
				y = VScroll.Value;
			}
			r.X = x;
			r.Y = y;
			r.Width = GetWindowWidth();
			r.Height = GetWindowHeight();
		}

		/// <summary>
		/// Columns past the defined ones are extrapolated at the default width: if the last column
		/// ends at 260 and there are 3 columns, column 5 starts at 260 + 2 * 100 = 460. A negative
		/// column yields an empty rectangle and false.
		/// </summary>
		private bool GetCellWindow(ref Rectangle r, int column, int cell_height, int start_height, int offset_x, int offset_y)
		{
			if (column >= 0) {
				int width = DEFAULT_COLUMN_WIDTH;
				int x = 0;
				if (column < m_columns.Count) {
					width = m_columns[column].m_width;
					x = m_columns[column].m_start_pos;
				}
				else {
					//calculate additional columns
					x = m_columns[m_columns.Count - 1].m_start_pos + m_columns[m_columns.Count - 1].m_width + ((column - m_columns.Count) * DEFAULT_COLUMN_WIDTH);
				}
				r.X = x + offset_x;
				r.Y = start_height + offset_y;
				r.Width = width;
				r.Height = cell_height;
				return true;
			}
			else {
				r.X = 0;
				r.Y = 0;
				r.Width = 0;
				r.Height = 0;
				return false;
			}
		}

		/// <summary>
		/// Returns the index of the line whose span contains the height, -1 above the first line,
		/// and the last index at or below the last line's start. For example, with starts 0, 18,
		/// 36, 54 and 72 and a height of 40, the search probes index 2 (36), then index 3 (54), and
		/// returns 2.
		/// </summary>
		private int FindIndexOfHeight(int height)
		{
			if (m_string_table != null) {
				int len = m_string_table.GetLength();
				if (len > 1) {
					//is height out of range?
					cStringLine2 first_element = null;
					m_string_table.GetFirstElement(ref first_element);
					cStringLine2 last_element = null;
					m_string_table.GetLastElement(ref last_element);
					if (first_element == null || last_element == null) {
						return -1;
					}
					if (height < first_element.m_start_pos) {
						return -1;
					}
					if (height >= last_element.m_start_pos) {
						return len - 1;
					}

					//binary search
					int lower_index = 0;
					int upper_index = len - 1;
					int middle_index = ((upper_index - lower_index) / 2) + lower_index;
					cStringLine2 line = null;
					// The loop keeps start[lower] <= height < start[upper] and halves the gap
					// until the two indices are adjacent.
					while (true) {
						m_string_table.GetElementByZeroIndex(middle_index, ref line);
						if (line == null) {
							return -1;
						}
						int start = line.m_start_pos;
						if (height < start) {
							//left portion
							if ((middle_index - lower_index) > 1) {
								upper_index = middle_index;
								middle_index = ((upper_index - lower_index) / 2) + lower_index;
							}
							else {
								return lower_index;
							}
						}
						else {
							//right portion
							if ((upper_index - middle_index) > 1) {
								lower_index = middle_index;
								middle_index = ((upper_index - lower_index) / 2) + lower_index;
							}
							else {
								break;
							}
						}
					}
					return middle_index;
				}
				else if (len == 1) {
					cStringLine2 first_element = null;
					m_string_table.GetFirstElement(ref first_element);
					if (first_element != null) {
						if (height < first_element.m_start_pos) {
							return -1;
						}
						else {
							return 0;
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Sets each bar's maximum to the content size, pulls its value back so the window does not
		/// run past the end, and disables the bar when the content fits. For example, a height of
		/// 500 with a 336 window and a value of 300 gives a value of 164.
		/// </summary>
		private void CalculateScrollBars()
		{
			//horizontal
			this.HScroll.Maximum = Convert.ToInt32(m_fullwidth);
			if ((this.HScroll.Value + GetWindowWidth()) > this.HScroll.Maximum) {
				if ((this.HScroll.Maximum - GetWindowWidth()) >= 0) {
					this.HScroll.Value = this.HScroll.Maximum - GetWindowWidth();
				}
				else {
					this.HScroll.Value = 0;
				}
			}
			if (this.HScroll.Maximum <= GetWindowWidth()) {
				this.HScroll.Enabled = false;
			}
			else {
				this.HScroll.Enabled = true;
			}
			this.HScroll.LargeChange = GetWindowWidth();
			this.HScroll.SmallChange = m_scroll_w_step;

			//vertical
			this.VScroll.Maximum = Convert.ToInt32(m_fullheight);
			if ((this.VScroll.Value + GetWindowHeight()) > this.VScroll.Maximum) {
				if ((this.VScroll.Maximum - GetWindowHeight()) >= 0) {
					this.VScroll.Value = this.VScroll.Maximum - GetWindowHeight();
				}
				else {
					this.VScroll.Value = 0;
				}
			}
			if (this.VScroll.Maximum <= GetWindowHeight()) {
				this.VScroll.Enabled = false;
			}
			else {
				this.VScroll.Enabled = true;
			}
			this.VScroll.LargeChange = GetWindowHeight();
			this.VScroll.SmallChange = m_scroll_h_step;

			//update current_window
			GetGridWindow(ref m_current_window);
		}

		/// <summary>
		/// Clamps the new offset to [Minimum, Maximum - window height]: with a maximum of 500 and a
		/// 336 window, 100 + 120 is clamped to 164. Content shorter than the window resets the
		/// offset to 0.
		/// </summary>
		private void ScollUpDown(int scroll_step)
		{
			int window_height = GetWindowHeight();
			if ((VScroll.Maximum - window_height) >= 0) {
				int new_position = VScroll.Value + scroll_step;
				if (new_position > (VScroll.Maximum - window_height)) {
					new_position = VScroll.Maximum - window_height;
				}
				if (new_position < VScroll.Minimum) {
					new_position = VScroll.Minimum;
				}
				VScroll.Value = new_position;
			}
			else {
				VScroll.Value = 0;
			}
		}

		/// <summary>
		/// Horizontal counterpart of ScollUpDown, bounded by Maximum minus the window width.
		/// </summary>
		private void ScollLeftRight(int scroll_step)
		{
			int window_width = GetWindowWidth();
			if ((HScroll.Maximum - window_width) >= 0) {
				int new_position = HScroll.Value + scroll_step;
				if (new_position > (HScroll.Maximum - window_width)) {
					new_position = HScroll.Maximum - window_width;
				}
				if (new_position < HScroll.Minimum) {
					new_position = VScroll.Minimum;
				}
				HScroll.Value = new_position;
			}
			else {
				HScroll.Value = 0;
			}
		}
	}
}
