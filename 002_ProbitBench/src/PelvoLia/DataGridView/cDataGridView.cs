/*
 * Wraps a WinForms DataGridView that builds its columns and rows from a cDataGridTable and can use
 * either dimension as columns. It later updates cells in place. A grid cell is updated only when
 * its Tag equals the cDataGridCell, or the column id, being applied. Redraws are batched so the
 * grid invalidates once when something changed. Checkbox cells are never edited: a click flips
 * their bool value directly. An edit flag tracks text editing, and the last column can optionally
 * give up the vertical scroll bar's width.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PelvoLia.DataGridView
{
    public class cDataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Static and always true, so every grid re-runs its row auto-size mode handling after each
        /// added row.
        /// </summary>
        private static bool m_update_bug_workaround = true;
        /// <summary>
        /// Set by OnCellBeginEdit for non-checkbox cells and cleared by OnCellEndEdit. Exposed as
        /// IsInEditMode.
        /// </summary>
        private bool m_edit_active = false;
        
        public cDataGridView() : base()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Columns are not auto-sized grid-wide. Widths come from the per-column setup in
            // SetColumnHeaders.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = true;
            AllowUserToResizeRows = false;
            this.ReadOnly = false;
            this.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.ShowCellToolTips = false;
            ClearRows();
            ClearColumns();
        }

        /// <summary>
        /// Rebuilds from scratch: clears rows and columns, creates one column per header of one
        /// dimension, then adds one row per entry of the other. A null table leaves the grid empty
        /// and returns false.
        /// </summary>
        public bool BuildFromDataGridTable(cDataGridTable table, bool dim0_as_column)
        {
            ClearRows();
            ClearColumns();
            if (table != null)
            {
                // With dim0_as_column, a 3×5 table gives 3 columns and 5 rows, and row i holds
                // element i of every Dim0 array. Otherwise it gives 5 columns and 3 rows, and row
                // i is Dim0 array i.
                if (dim0_as_column)
                {
                    int num_entries = table.Dim1,
                        num_headers = table.Dim0;
                    List<cDataGridHeader> row_headers = table.GetDim1Header();
                    List<cDataGridHeader> column_headers = table.GetDim0Header();
                    SetColumnHeaders(column_headers);
                    
                    for (int i = 0; i < num_entries; i++)
                    {
                        List<cDataGridCell> act_cell_list = table.GetDim1(i);
                        AddRow(row_headers[i], act_cell_list);
                    }
                }
                else
                {
                    int num_entries = table.Dim0,
                        num_headers = table.Dim1;
                    List<cDataGridHeader> row_headers = table.GetDim0Header();
                    List<cDataGridHeader> column_headers = table.GetDim1Header();
                    SetColumnHeaders(column_headers);

                    for (int i = 0; i < num_entries; i++)
                    {
                        List<cDataGridCell> act_cell_list = table.GetDim0(i);
                        AddRow(row_headers[i], act_cell_list);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same dimension mapping as BuildFromDataGridTable and assumes grid row i matches
        /// table entry i. It returns true for any non-null table, even when no cell matched.
        /// </summary>
        public bool UpdateFromDataGridTable(cDataGridTable table, bool dim0_as_column, bool value_only, bool update_changed_only)
        {
            if (table != null)
            {
                bool updated = false;
                if(dim0_as_column)
                {
                    int num_entries = table.Dim1,
                        num_headers = table.Dim0;
                    for (int i = 0; i < num_entries; i++)
                    {
                        updated |= UpdateRowNoInvalidate(i, table.GetDim1(i), value_only, update_changed_only);
                    }
                }
                else
                {
                    int num_entries = table.Dim0,
                        num_headers = table.Dim1;
                    for (int i = 0; i < num_entries; i++)
                    {
                        updated |= UpdateRowNoInvalidate(i, table.GetDim0(i), value_only, update_changed_only);
                    }
                }
                // One Invalidate for the whole table instead of one per row.
                if(updated)
                {
                    this.Invalidate();
                }
                return true;
            }
            return false;
        }

        private bool UpdateCell(int row, int col, cDataGridCell update_cell, bool value_only, bool update_changed_only)
        {
            // Passes the cell itself as the id, so a grid cell matches only if its Tag equals this
            // cDataGridCell.
            return UpdateCell(row, col, update_cell, update_cell, value_only, update_changed_only);
        }

        private bool UpdateCell(int row, int col, object col_id, cDataGridCell update_cell, bool value_only, bool update_changed_only)
        {
            bool updated = false;
            if (row < Rows.Count && row >= 0 && update_cell != null)
            {
                DataGridViewRow r = Rows[row];
                // The match is on the cell's own Tag, not the column's Tag. A cell without a Tag
                // is never updated.
                if (r != null && col >= 0 && col < r.Cells.Count && r.Cells[col] != null && 
                        r.Cells[col].Tag != null && r.Cells[col].Tag.Equals(col_id))
                {
                    if (value_only)
                    {
                        // With update_changed_only, a cell is left alone when its current value
                        // equals the new one. For example, 5 to 5 returns false. A current value
                        // of null always counts as changed.
                        if (update_changed_only && r.Cells[col].Value != null)
                        {
                            if (!r.Cells[col].Value.Equals(update_cell.Value))
                            {
                                update_cell.UpdateCellElement(r.Cells[col]);
                                updated = true;
                            }
                        }
                        else
                        {
                            update_cell.UpdateCellElement(r.Cells[col]);
                            updated = true;
                        }
                    }
                    else
                    {
                        // Without value_only, the whole grid cell is replaced by a fresh element
                        // from the cDataGridCell.
                        r.Cells[col] = update_cell.GetCellElement();
                        updated = true;
                    }
                }
            }
            return updated;
        }

        public void UpdateCell(int row, object col_id, cDataGridCell cell, bool value_only, bool update_changed_only)
        {
            bool updated = false;
            // Tries every column of the row. Any exception, such as a row index out of range, is
            // swallowed, and then nothing is redrawn.
            try
            {                
                DataGridViewRow r = Rows[row];
                for (int col = 0; col < r.Cells.Count; col++)
                {
                    updated |= UpdateCell(row, col, col_id, cell, value_only, update_changed_only);
                }
            }
            catch{}
            if(updated)
            {
                this.Invalidate();
            }
        }

        public void UpdateColumn(object col_id, List<cDataGridCell> cells, bool value_only, bool update_changed_only)
        {
            bool updated = false;
            try
            {
                // Item k of the list goes to row k, stopping at whichever of rows or list ends
                // first. A null list throws inside the try, and nothing is updated.
                for (int row = 0; row < Rows.Count && row < cells.Count; row++)
                {
                    DataGridViewRow r = Rows[row];
                    cDataGridCell cell = cells[row];
                    for (int col = 0; col < r.Cells.Count; col++)
                    {
                        updated |= UpdateCell(row, col, col_id, cell, value_only, update_changed_only);
                    }
                }
            }
            catch { }
            if (updated)
            {
                this.Invalidate();
            }
        }

        public void UpdateRow(int row, List<cDataGridCell> cells, bool value_only, bool update_changed_only)
        {
            bool updated = UpdateRowNoInvalidate(row, cells, value_only, update_changed_only);
            if (updated)
            {
                this.Invalidate();
            }
        }

        private bool UpdateRowNoInvalidate(int row, List<cDataGridCell> cells, bool value_only, bool update_changed_only)
        {
            bool updated = false;
            if (row < Rows.Count && row >= 0 && cells != null)
            {
                DataGridViewRow r = Rows[row];
                if (r != null)
                {
                    // Each cell in the list is tried against every column of the row and matched
                    // by its own identity. For example, 3 cells and 4 columns give 12 checks.
                    for (int i = 0; i < cells.Count; i++)
                    {
                        cDataGridCell cell = cells[i];
                        for (int col = 0; col < r.Cells.Count; col++)
                        {
                            updated |= UpdateCell(row, col, cell, value_only, update_changed_only);
                        }
                    }
                }
            }
            return updated;
        }

        public bool IsInEditMode
        {
            get { return m_edit_active; }
        }

        private bool m_last_column_vscroll_adjust = false;

        /// <summary>
        /// When set, the last column gives up the width of the vertical scroll bar while that bar
        /// shows and takes it back when it hides, so no horizontal scroll bar appears.
        /// </summary>
        public bool LastColumnVScrollAdjust
        {
            get { return m_last_column_vscroll_adjust; }
            set
            {
                // Subscribes only on a false-to-true change and unsubscribes only on
                // true-to-false, so setting the same value again does not add or remove a handler
                // twice.
                if (value && !m_last_column_vscroll_adjust) VerticalScrollBar.VisibleChanged += VerticalScrollBar_VisibleChanged;
                if (!value && m_last_column_vscroll_adjust) VerticalScrollBar.VisibleChanged -= VerticalScrollBar_VisibleChanged;
                m_last_column_vscroll_adjust = value;
            }
        }

        private void VerticalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            if (Columns.Count == 0) return;
            // Takes the last column by collection index, which can differ from the display order
            // once the user reorders columns.
            DataGridViewColumn last_column = Columns[Columns.Count - 1];
            // For example, with a 17-pixel bar, the last column shrinks by 17 when the bar appears
            // and regains 17 when it hides.
            if (VerticalScrollBar.Visible) last_column.Width -= VerticalScrollBar.Width;
            else last_column.Width += VerticalScrollBar.Width;
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            try
            {
                DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Checkbox cells have their edit cancelled, because OnCellMouseClick toggles their
                // value directly. Every other cell marks the grid as editing.
                if (cell.GetType() != typeof(DataGridViewCheckBoxCell))
                {
                    m_edit_active = true;
                }
                else
                {
                    e.Cancel = true;
                    m_edit_active = false;
                }
            }
            catch
            {
                // If the cell lookup throws, for example on a header index of −1, the grid is
                // treated as editing.
                m_edit_active = true;
            }
            // Base runs last, so subscribers to CellBeginEdit see the Cancel chosen here.
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            m_edit_active = false;
            base.OnCellEndEdit(e);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Only checkbox cells whose value is a bool are flipped. Header clicks (index −1)
                // or a null value throw and are swallowed.
                if (cell.GetType() == typeof(DataGridViewCheckBoxCell) && cell.Value.GetType() == typeof(bool))
                {
                    bool val = (bool)cell.Value;
                    cell.Value = !val;
                }
            }
            catch
            {
            }
            base.OnCellMouseClick(e);
        }

        private void ClearColumns()
        {
            Columns.Clear();
        }

        private void SetColumnHeaders(List<cDataGridHeader> header)
        {
            if (header != null)
            {
                // Drops surplus trailing columns so the count never exceeds the header count. The
                // remaining columns are reused below.
                while (Columns.Count > header.Count && Columns.Count > 0)
                {
                    Columns.RemoveAt(Columns.Count - 1);
                }

                // Columns from this index on are new, and only they get the start-width setup
                // below. After BuildFromDataGridTable clears the columns, every column is new.
                int num_bestehende = Columns.Count;

                for (int i = 0; i < header.Count; i++)
                {
                    if (i < Columns.Count)
                    {
                        try
                        {
                            // If an existing column is not a button column, the cast gives null
                            // and the exception is caught, leaving that column unchanged.
                            DataGridViewButtonColumn col = Columns[i] as DataGridViewButtonColumn;
                            col.Name = header[i].m_name;
                            col.HeaderCell.Style.Alignment = header[i].m_header_alignment;
                            col.Tag = header[i].m_id;
                            if (header[i].m_min_width > 0)
                            {
                                col.MinimumWidth = header[i].m_min_width;
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Every new column is a button column, and its Tag holds the header id.
                        DataGridViewButtonColumn col = new DataGridViewButtonColumn();
                        col.Name = header[i].m_name;
                        col.HeaderCell.Style.Alignment = header[i].m_header_alignment;
                        col.Tag = header[i].m_id;
                        if (header[i].m_min_width > 0)
                        {
                            col.MinimumWidth = header[i].m_min_width;
                        }
                        try
                        {
                            Columns.Add(col);
                        }
                        catch { }
                    }
                }

                // Start width greater than 0 means Fill, then that width. Start width 0 means
                // Fill. A negative start width means AllCells.
                for (int i = num_bestehende; i < header.Count && i < Columns.Count; i++)
                {
                    if (header[i].m_start_width > 0)
                    {
                        Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        Columns[i].Width = header[i].m_start_width;
                    }
                    else if (header[i].m_start_width == 0)
                    {
                        Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    else
                    {
                        Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                    // Every new column ends with AutoSizeMode None, so later content changes do
                    // not resize it.
                    Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
            }
        }

        private void ClearRows()
        {
            Rows.Clear();
        }

        private void AddRow(cDataGridHeader row_header, List<cDataGridCell> row_cells)
        {
            // A null header or cell list adds no row, so later rows move up one index.
            if (row_header != null && row_cells != null)
            {
                DataGridViewRow r = new DataGridViewRow();
                r.HeaderCell.Value = row_header.m_name;
                r.HeaderCell.Tag = row_header.m_id;
                r.HeaderCell.Style.Alignment = row_header.m_header_alignment;
                for (int i = 0; i < row_cells.Count; i++)
                {
                    // A missing cell becomes an empty, read-only text cell so that the row keeps
                    // its full column count.
                    if (row_cells[i] == null)
                    {
                        DataGridViewCell cell = new DataGridViewTextBoxCell();
                        cell.Value = "";
                        r.Cells.Add(cell);
                        cell.ReadOnly = true;                        
                    }
                    else
                    {
                        r.Cells.Add(row_cells[i].GetCellElement());
                    }
                }
                r.MinimumHeight = 20;
                try
                {
                    // A failure to add the row is swallowed, and the grid keeps its earlier rows.
                    Rows.Add(r);
                }
                catch { }
                if(m_update_bug_workaround)
                {
                    // Re-runs the grid's handling of an AutoSizeRowsMode change after each added
                    // row, reporting that the earlier mode was not auto-sized.
                    OnAutoSizeRowsModeChanged(new DataGridViewAutoSizeModeEventArgs(false));
                }
            }
        }
    }
}
