/*
 * Moves the grid view between marked lines and handles the page's copy, select-all, printing, skin
 * and disposal events. Three marker lists are kept: all marks, error marks and search hits, each
 * with its own current index. The GoTo methods adjust an index, scroll GridView so the chosen line
 * is centred, and, for errors and search hits, write an "n / count" position. The Update*Box
 * methods then refresh the enabled state and text of the matching controls. Keyboard shortcuts
 * from the control and from DLLSetSelectBox go through ProcessKeys, which the Copy button also
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelvoLia.StringTable;
using SkinDesign;
using SupportLibrary.MessageBox;

namespace ProbitBench.Sequences
{
    /// \addtogroup G_UI
    /// @{
    /// \defgroup G_UI_SEQUENCES Sequences page
    /// @{

    /// <summary>Implements <see cref="cSequences"/></summary>
    partial class cSequences : UserControl
    {
        #region Operations

        #region GoToMark method

        /// <summary>
        /// Go to marked line
        /// </summary>
        /// <returns>true, if success</returns>
        private bool GoToMark(int current_mark, bool next_direction, params int[] filter_marks)
        {
            // GoToMark returns false only when the all-marks list is null or empty; otherwise it
            // returns true. A negative current_mark means no mark is selected yet, so the first
            // step picks the first mark (forward) or the last mark (backward) instead of stepping.
            if (m_current_marks_all_list != null && m_current_marks_all_list.Count > 0)
            {
                // An explicit null passed for the params array becomes an empty array, which
                // selects the unfiltered branch below.
                if (filter_marks == null) filter_marks = new int[0];

                // Pre-scan: check whether any mark anywhere in the list carries one of the filter
                // IDs. If none does, the search loop is skipped and the view and index stay as
                // they are.
                if (filter_marks.Length > 0)
                {
                    bool found_filter_mark = false;
                    foreach (cLineMarker line_marker_item in m_current_marks_all_list)
                    {
                        foreach (int filter_mark in filter_marks)
                        {
                            if (line_marker_item.IsLineMarkerID(filter_mark))
                            {
                                found_filter_mark = true;
                                break;
                            }
                        }
                        if (found_filter_mark) break;
                    }

                    if (found_filter_mark)
                    {
                        bool found = false;
                        bool reached_end = false;
                        // The loop moves one position per pass and tests that mark against the
                        // filter IDs. It stops at the list ends instead of wrapping around. The
                        // clamped end position is tested once more before the loop exits. Example:
                        // Count 5, current 3, forward: index 4 is tested; if it fails, 5 clamps
                        // back to 4, reached_end is set, 4 is tested again and the loop ends.
                        do
                        {
                            if (current_mark < 0)
                            {
                                if (next_direction)
                                {
                                    current_mark = 0;
                                }
                                else
                                {
                                    current_mark = m_current_marks_all_list.Count - 1;
                                }
                            }
                            else
                            {
                                if (next_direction)
                                {
                                    current_mark++;
                                }
                                else
                                {
                                    current_mark--;
                                }
                            }
                            if (current_mark < 0)
                            {
                                current_mark = 0;
                                reached_end = true;
                            }
                            else if (current_mark >= m_current_marks_all_list.Count)
                            {
                                current_mark = m_current_marks_all_list.Count - 1;
                                reached_end = true;
                            }

                            foreach (int filter_mark in filter_marks)
                            {
                                if (m_current_marks_all_list[current_mark].IsLineMarkerID(filter_mark))
                                {
                                    found = true;
                                    break;
                                }
                            }
                        } while (!found && !reached_end);

                        // Only a match updates the shared index and scrolls the grid. If the loop
                        // hits an end without a match, execution falls through to the outer return
                        // true with nothing moved.
                        if (found)
                        {
                            m_current_test_marks_all_index = current_mark;
                            GridView.GoToLine(m_current_marks_all_list[m_current_test_marks_all_index].m_line, eScrollAlignment.CENTER, true, 0);

                            return true;
                        }
                    }
                }
                else
                {
                    // Unfiltered: a single step, clamped at both ends. Example: Count 3, current
                    // 2, forward gives 3, which clamps back to 2, so the view stays on the last
                    // mark.
                    if (current_mark < 0)
                    {
                        if (next_direction)
                        {
                            current_mark = 0;
                        }
                        else
                        {
                            current_mark = m_current_marks_all_list.Count - 1;
                        }
                    }
                    else
                    {
                        if (next_direction)
                        {
                            current_mark++;
                        }
                        else
                        {
                            current_mark--;
                        }
                    }
                    if (current_mark < 0)
                    {
                        current_mark = 0;
                    }
                    else if (current_mark >= m_current_marks_all_list.Count)
                    {
                        current_mark = m_current_marks_all_list.Count - 1;
                    }

                    m_current_test_marks_all_index = current_mark;
                    GridView.GoToLine(m_current_marks_all_list[m_current_test_marks_all_index].m_line, eScrollAlignment.CENTER, true, 0);

                    return true;
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Both NextMark and PrevMark step from the shared index with no filter; they are bound to
        /// Alt+Down and Alt+Up in ProcessKeys.
        /// </summary>
        private void NextMark()
        {
            GoToMark(m_current_test_marks_all_index, true);
        }
        private void PrevMark()
        {
            GoToMark(m_current_test_marks_all_index, false);
        }

        /// <summary>
        /// The filtered steps share m_current_test_marks_all_index with NextMark/PrevMark, so
        /// switching between filtered and unfiltered navigation continues from the same position.
        /// </summary>
        private bool GoToTestMark(int current_test_mark, bool next_direction)
        {
            return GoToMark(current_test_mark, next_direction, 1, 2, 3);   //FAILED, ERROR, WARNING
        }
        private void NextTestMark()
        {
            GoToTestMark(m_current_test_marks_all_index, true);
        }
        private void PrevTestMark()
        {
            GoToTestMark(m_current_test_marks_all_index, false);
        }

        #endregion

        #region GoToErrorMethods
        /// <summary>
        /// Shows the 1-based position as "n / count" when an error is selected, or "count found"
        /// when the index is negative. The group is disabled and the text cleared when there are no
        /// errors. Example: index 2 of 5 errors gives "3 / 5".
        /// </summary>
        private void UpdateErrorBox()
        {
            if (m_current_marks_errors_only_list != null)
            {
                if (m_current_marks_errors_only_list.Count > 0)
                {
                    ErrorGroupBox.Enabled = true;

                    if (m_current_marks_errors_only_index >= 0)
                    {
                        int error_number = m_current_marks_errors_only_index + 1;
                        int error_count = m_current_marks_errors_only_list.Count;
                        ErrorTextBox.Text = error_number.ToString() + " / " + error_count.ToString();
                    }
                    else
                    {
                        int error_count = m_current_marks_errors_only_list.Count;
                        ErrorTextBox.Text = error_count.ToString() + " found";
                    }
                }
                else
                {
                    ErrorGroupBox.Enabled = false;
                    ErrorTextBox.Text = "";
                }
            }
            else
            {
                ErrorGroupBox.Enabled = false;
                ErrorTextBox.Text = "";
            }
        }
        /// <summary>
        /// In-range indexes are used as given. Out of range, next_direction true wraps to the first
        /// error and false wraps to the last. A null direction, used for a typed number, clamps to
        /// the nearest end instead. Example with 4 errors: Next from 3 asks for 4 and wraps to 0;
        /// Prev from 0 asks for -1 and wraps to 3; typing 9 asks for 8 and clamps to 3, showing "4
        /// / 4".
        /// </summary>
        private bool GoToError(int current_error_mark, bool? next_direction)
        {
            if (m_current_marks_errors_only_list != null && m_current_marks_errors_only_list.Count > 0)
            {
                // The index is stored before validation and corrected in place, so after this call
                // it always lies within the list.
                m_current_marks_errors_only_index = current_error_mark;
                if (m_current_marks_errors_only_index < 0)
                {
                    if (next_direction == true)
                    {
                        m_current_marks_errors_only_index = 0;
                    }
                    else if (next_direction == false)
                    {
                        m_current_marks_errors_only_index = m_current_marks_errors_only_list.Count - 1;
                    }
                    else
                    {
                        m_current_marks_errors_only_index = 0;
                    }
                }
                else if (m_current_marks_errors_only_index >= m_current_marks_errors_only_list.Count)
                {
                    if (next_direction == true)
                    {
                        m_current_marks_errors_only_index = 0;
                    }
                    else if (next_direction == false)
                    {
                        m_current_marks_errors_only_index = m_current_marks_errors_only_list.Count - 1;
                    }
                    else
                    {
                        m_current_marks_errors_only_index = m_current_marks_errors_only_list.Count - 1;
                    }
                }

                GridView.GoToLine(m_current_marks_errors_only_list[m_current_marks_errors_only_index].m_line, eScrollAlignment.CENTER, true, 0);

                int error_number = m_current_marks_errors_only_index + 1;
                int error_count = m_current_marks_errors_only_list.Count;
                ErrorTextBox.Text = error_number.ToString() + " / " + error_count.ToString();

                return true;
            }
            return false;
        }
        private void NextErrorBtn_Click(object sender, EventArgs e)
        {
            // With the index at -1, the +1 selects the first error; Prev from -1 asks for -2,
            // which wraps to the last error.
            GoToError(m_current_marks_errors_only_index + 1, next_direction: true);
            UpdateErrorBox();
        }
        private void PrevErrorBtn_Click(object sender, EventArgs e)
        {
            GoToError(m_current_marks_errors_only_index - 1, next_direction: false);
            UpdateErrorBox();
        }
        private void ErrorTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Return treats the box text as a 1-based error number. Non-numeric text such as the
            // displayed "3 / 5" makes Convert.ToInt32 throw; the exception is caught and nothing
            // moves.
            if (e.KeyCode == Keys.Return)
            {
                int? error_number = null;
                try
                {
                    error_number = Convert.ToInt32(ErrorTextBox.Text);
                }
                catch { error_number = null; }
                if (error_number != null)
                {
                    GoToError(error_number.Value - 1, next_direction: null);
                }
                // Runs whether or not the text parsed, so the box goes back to showing the current
                // position or count.
                UpdateErrorBox();
            }
        }
        private void ErrorTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box without pressing Return discards whatever the user typed and
            // restores the position text.
            UpdateErrorBox();
        }
        #endregion

        #region GoToSearchMethods
        /// <summary>
        /// Drops the previous hits and resets the index to -1, then asks GridView for the markers
        /// matching the text. The view then jumps to the first hit, and the search box is refreshed
        /// from the result.
        /// </summary>
        private void SearchForMarksString(string search_for)
        {
            if (m_current_marks_search_for_list != null) m_current_marks_search_for_list.Clear();
            m_current_marks_search_for_list = null;
            m_current_marks_search_for_index = -1;
            m_current_marks_search_for_list = GridView.GetLineMarkers(search_for);
            // With a null direction, index 0 is used as is; if there are no hits GoToSearch
            // returns false and the index stays -1.
            GoToSearch(0, null);
            UpdateSearchBox();
        }
        /// <summary>
        /// Return runs the search at once; leaving the box also runs it, so Return followed by
        /// leaving searches twice and returns to the first hit.
        /// </summary>
        private void SearchForTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchForMarksString(SearchForTextBox.Text);
            }
        }
        private void SearchForTextBox_Leave(object sender, EventArgs e)
        {
            SearchForMarksString(SearchForTextBox.Text);
        }
        /// <summary>
        /// Same display rules as UpdateErrorBox, plus the Prev/Next buttons. When the search text
        /// is non-empty but there are no hits, the text reads "not found" and the search input
        /// turns light coral. An empty search text clears both and keeps the normal window colour.
        /// </summary>
        private void UpdateSearchBox()
        {
            if (m_current_marks_search_for_list != null)
            {
                if (m_current_marks_search_for_list.Count > 0)
                {
                    SearchTextBox.Enabled = true;
                    PrevSearchBtn.Enabled = true;
                    NextSearchBtn.Enabled = true;

                    if (m_current_marks_search_for_index >= 0)
                    {
                        int error_number = m_current_marks_search_for_index + 1;
                        int error_count = m_current_marks_search_for_list.Count;
                        SearchTextBox.Text = error_number.ToString() + " / " + error_count.ToString();
                    }
                    else
                    {
                        int error_count = m_current_marks_search_for_list.Count;
                        SearchTextBox.Text = error_count.ToString() + " found";
                    }
                    SearchForTextBox.BackColor = SystemColors.Window;
                }
                else
                {
                    SearchTextBox.Enabled = false;
                    PrevSearchBtn.Enabled = false;
                    NextSearchBtn.Enabled = false;
                    if (SearchForTextBox.Text.Length > 0)
                    {
                        SearchTextBox.Text = "not found";
                        SearchForTextBox.BackColor = Color.LightCoral;
                    }
                    else
                    {
                        SearchTextBox.Text = "";
                        SearchForTextBox.BackColor = SystemColors.Window;
                    }
                }
            }
            else
            {
                SearchTextBox.Enabled = false;
                PrevSearchBtn.Enabled = false;
                NextSearchBtn.Enabled = false;
                if (SearchForTextBox.Text.Length > 0)
                {
                    SearchTextBox.Text = "not found";
                    SearchForTextBox.BackColor = Color.LightCoral;
                }
                else
                {
                    SearchTextBox.Text = "";
                    SearchForTextBox.BackColor = SystemColors.Window;
                }
            }
        }
        /// <summary>
        /// Same wrap and clamp rules as GoToError, applied to the search-hit list. Example with 3
        /// hits: Next from 2 wraps to 0; a typed 0 asks for -1 and clamps to 0.
        /// </summary>
        private bool GoToSearch(int current_search_mark, bool? next_direction)
        {
            if (m_current_marks_search_for_list != null && m_current_marks_search_for_list.Count > 0)
            {
                m_current_marks_search_for_index = current_search_mark;
                if (m_current_marks_search_for_index < 0)
                {
                    if (next_direction == true)
                    {
                        m_current_marks_search_for_index = 0;
                    }
                    else if (next_direction == false)
                    {
                        m_current_marks_search_for_index = m_current_marks_search_for_list.Count - 1;
                    }
                    else
                    {
                        m_current_marks_search_for_index = 0;
                    }
                }
                else if (m_current_marks_search_for_index >= m_current_marks_search_for_list.Count)
                {
                    if (next_direction == true)
                    {
                        m_current_marks_search_for_index = 0;
                    }
                    else if (next_direction == false)
                    {
                        m_current_marks_search_for_index = m_current_marks_search_for_list.Count - 1;
                    }
                    else
                    {
                        m_current_marks_search_for_index = m_current_marks_search_for_list.Count - 1;
                    }
                }

                GridView.GoToLine(m_current_marks_search_for_list[m_current_marks_search_for_index].m_line, eScrollAlignment.CENTER, true, 0);

                int error_number = m_current_marks_search_for_index + 1;
                int error_count = m_current_marks_search_for_list.Count;
                SearchTextBox.Text = error_number.ToString() + " / " + error_count.ToString();

                return true;
            }
            return false;
        }
        private void NextSearchBtn_Click(object sender, EventArgs e)
        {
            // Next and Prev pass a direction, so stepping past either end wraps around instead of
            // stopping.
            GoToSearch(m_current_marks_search_for_index + 1, next_direction: true);
            UpdateSearchBox();
        }
        private void PrevSearchBtn_Click(object sender, EventArgs e)
        {
            GoToSearch(m_current_marks_search_for_index - 1, next_direction: false);
            UpdateSearchBox();
        }
        private void SearchTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Parses a 1-based hit number exactly as the error box does; text that does not parse
            // leaves the selection unchanged.
            if (e.KeyCode == Keys.Return)
            {
                int? error_number = null;
                try
                {
                    error_number = Convert.ToInt32(SearchTextBox.Text);
                }
                catch { error_number = null; }
                if (error_number != null)
                {
                    GoToSearch(error_number.Value - 1, next_direction: null);
                }
                UpdateSearchBox();
            }
        }
        private void SearchTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the hit position text after the user edits the box and leaves without
            // pressing Return.
            UpdateSearchBox();
        }
        #endregion

        private void PrintBtn_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Print-page handler: the visible area is shrunk by 50 units on each side, and GridView
        /// draws page m_print_page_nr into it and reports whether another page follows. The page
        /// number is then drawn 1-based, centred in a 100 by 20 box placed 5 units below the
        /// content area. Example: clip bounds 850 by 1100 at the origin give content 50,50 by 750
        /// by 1000, and a number box at X 375, Y 1055.
        /// </summary>
        private void PrintEvent(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.RectangleF graph_rect = g.VisibleClipBounds;
            graph_rect.Inflate(-50, -50);
            bool next_page_avail = GridView.GetPrintedPage(m_print_page_nr, ref g, graph_rect);

            System.Drawing.RectangleF page_no_rect = new System.Drawing.RectangleF(graph_rect.X + graph_rect.Width / 2 - 50, graph_rect.Bottom + 5, 100, 20);
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.LineAlignment = System.Drawing.StringAlignment.Center;
            sf.Alignment = System.Drawing.StringAlignment.Center;
            g.DrawString((m_print_page_nr + 1).ToString(), new System.Drawing.Font("Arial", 7), new System.Drawing.SolidBrush(System.Drawing.Color.Black), page_no_rect, sf);

            // Only advances the counter and never resets it, so it must hold the first page number
            // before printing starts. HasMorePages makes the print document call this handler
            // again for the next page.
            if (next_page_avail) m_print_page_nr++;
            e.HasMorePages = next_page_avail;
        }

        #region OtherFunctions
        private void CopyBtn_Click(object sender, EventArgs e)
        {
            // Copying reuses the Ctrl+C branch of ProcessKeys by building the same key event with
            // a null sender.
            if (GridView.IsAnySelected)
            {
                cSequences_KeyUp(null, new KeyEventArgs(Keys.C | Keys.Control));
            }
            else
            {
                cMessageBox.Show(NOTHING_TO_COPY, nameof(Sequences), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void GridView_SelectionChanged(object sender, bool is_any_selected)
        {
            // Assigns only when the value differs, so repeated selection events leave an unchanged
            // button alone.
            if (is_any_selected != CopyBtn.Enabled) CopyBtn.Enabled = is_any_selected;
        }

        private bool ProcessKeys(KeyEventArgs e)
        {
            // The modifiers must match exactly, so combinations such as Ctrl+Shift+C fall through
            // to return false.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        GridView.SelectAllLines();
                        return true;
                    case Keys.C:
                        // Each cell is quoted with carriage returns and line feeds trimmed from
                        // its ends only. Cells are joined by tabs and every line ends with CRLF.
                        // Example: cells "a" and "b\r\n" become "a" and "b" in quotes with a tab
                        // between, then CRLF. Null lines are skipped.
                        List<List<string>> selected_content = GridView.GetSelectedContent(true);
                        if (selected_content != null)
                        {
                            string copy_content = "";
                            foreach (List<string> selected_line in selected_content)
                            {
                                if (selected_line != null)
                                {
                                    for (int a = 0; a < selected_line.Count; a++)
                                    {
                                        copy_content += "\"" + selected_line[a].Trim('\r', '\n') + "\"";
                                        if (a < selected_line.Count - 1)
                                        {
                                            copy_content += "\t";
                                        }
                                        else
                                        {
                                            copy_content += "\r\n";
                                        }
                                    }
                                }
                            }
                            // If the selection yields no text the clipboard is emptied. A null
                            // selection leaves the clipboard untouched but still counts as
                            // handled.
                            if (!String.IsNullOrEmpty(copy_content))
                            {
                                Clipboard.SetText(copy_content);
                            }
                            else
                            {
                                Clipboard.Clear();
                            }
                        }
                        return true;
                }
            }
            else if (e.Modifiers == Keys.Alt)
            {
                switch (e.KeyCode)
                {
                    // Alt+PageUp and Alt+PageDown step through marks with the test-result IDs;
                    // Alt+Up and Alt+Down step through every mark.
                    case Keys.Prior:
                        PrevTestMark();
                        return true;
                    case Keys.Up:
                        PrevMark();
                        return true;
                    case Keys.Next:
                        NextTestMark();
                        return true;
                    case Keys.Down:
                        NextMark();
                        return true;
                }
            }
            // False tells the caller the key was not a shortcut handled here.
            return false;
        }

        private void cSequences_KeyUp(object sender, KeyEventArgs e)
        {
            // The handled result is ignored here; only the DLLSetSelectBox handler passes it on
            // through e.Handled.
            ProcessKeys(e);
        }

        private void DLLSetSelectBox_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = ProcessKeys(e);
        }

        private void DLLSetSelectBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every character key press as handled, so typing never inserts text into this
            // box.
            e.Handled = true;
        }
        #endregion
        #region Draw functions
        /// <summary>
        ///     Applies the skin's text font, scaled by the sequence scaling from the command line,
        ///     to the sequence tree and the property grid.
        /// </summary>
        protected void InitDrawing()
        {
            float scale_size = 1;
            // The scale stays 1 when no sequence scaling was given on the command line.
            if (cCommandLine.m_sequence_scaling != null) scale_size = (float)cCommandLine.m_sequence_scaling.Value;

            // Both controls get a font scaled from the same skin text font, so they stay the same
            // size.
            TestsequencesTree.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale_size);
			PropertyGrid.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scale_size);
        }

        /// <summary>
        ///     Event handler for the SkinChanged event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        private void Control_SkinChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return; //protection if dll process is closing

            // Fonts are rebuilt from the new skin before the repaint request, so the repaint uses
            // them.
            InitDrawing();

            Invalidate();
        }
        #endregion

        #region IDisposable
        /// <summary>
        ///     Disposes of member components.
        /// </summary>
        /// <param name="disposing">
        ///     If true, disposes of any contained components.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit dispose; a finalizer call
            // passes false and leaves them alone.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #endregion End of Operations
    }//class cSequences : UserControl
    /// @} defgroup G_UI
}
