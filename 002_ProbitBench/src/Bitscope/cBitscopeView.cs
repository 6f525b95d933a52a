/*
 * Draws one zoomable time window of recorded bus data into a rectangle on a WinForms surface. It
 * shows a level trace, session and frame background stripes, a selection box, a hover tooltip, a
 * drag box and a plus/minus button. Views form a chain through m_parent and m_child. Changing a
 * view's time range clamps it to the absolute data range, re-clamps the child, and makes the new
 * range the parent's selection. Each range change rebuilds a per-column cache from cBitscopeData,
 * and Paint and the hover methods only read that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using static ProbitConstants.DALI.Constants;
using ProbitConstants.TimeElement;

using SupportLibrary.Numbers;

namespace Bitscope
{
    /// <summary>
    /// One view in a parent/child chain, where each child shows a narrower time span of its parent.
    /// The list m_pixel above holds one entry per pixel column of m_main_inner_view, so index i
    /// maps to screen x = m_main_inner_view.X + i.
    /// </summary>
    class cBitscopeView
    {
        // Window - Range
        private List<sPixel> m_pixel = new List<sPixel>();
        /// <summary>
        /// The more zoomed view below this one. Every change to this view's range re-clamps the
        /// child's range through Resize.
        /// </summary>
        private cBitscopeView m_child = null;
        /// <summary>
        /// The coarser view above this one. This view's range is pushed to it as its selection box.
        /// </summary>
        private cBitscopeView m_parent = null;

        /// <summary>
        /// Colour of the last session or frame stripe drawn during Paint. The highlight stripe
        /// brightens it and then resets it to black.
        /// </summary>
        private Color last_background_color = Color.Black;
        /// <summary>
        /// Colour of the one-pixel frame drawn around m_main_outter_view at the end of Paint.
        /// </summary>
        private Color lineoutColor = Color.Black;
        private SolidBrush backgroundColor = new SolidBrush(Color.FromArgb(0, 0, 0));
        private SolidBrush textColor = new SolidBrush(Color.White);
        private Pen levelColor = new Pen(Color.White);
        private Pen edgeColor = new Pen(Color.LightBlue);
        private Pen overflowColor = new Pen(Color.Red);
        private Pen sessionColor = new Pen(Color.FromArgb(50, 170, 50));
        private Pen nosessionColor = new Pen(Color.FromArgb(60, 60, 60));
        private Pen frameColor = new Pen(Color.FromArgb(170, 50, 50));
        /// <summary>
        /// Alpha 160 gives a half-transparent dark backing, so tooltip text stays readable over the
        /// stripes.
        /// </summary>
        private SolidBrush highlighttext_bg_color = new SolidBrush(Color.FromArgb(160, Color.Black));
        private Font textFont = new Font("Arial", 7, FontStyle.Bold);
        /// <summary>
        /// Three nested rectangles. m_main_view is the full area including the sunken 3D border.
        /// The outer view is inset 4 px on each side, and the inner view 1 px more. For a 200x100
        /// area at (0,0), outer is (4,4) 192x92 and inner is (5,5) 190x90.
        /// </summary>
        private Rectangle m_main_view = new Rectangle();
        /// <summary>
        /// The inner view is the drawing area. Its width sets the number of pixel columns and the
        /// time-to-pixel scale.
        /// </summary>
        private Rectangle m_main_inner_view = new Rectangle();
        private Rectangle m_main_outter_view = new Rectangle();

        /// <summary>
        /// Pixel rectangle of the selected time span, computed in CalculateSelectWindowSize. It is
        /// only meaningful while m_selection_view_visible is true.
        /// </summary>
        private Rectangle m_selection_view = new Rectangle();
        /// <summary>
        /// 11x11 plus/minus button in the bottom-right corner of the inner view. It is laid out by
        /// CalculateWindowSize.
        /// </summary>
        private Rectangle m_button_view = new Rectangle();

        /// <summary>
        /// Start and length of the shown span, in the same time units as cBitscopeData. PrintTime
        /// labels these units as µs.
        /// </summary>
        public long m_view_time = 0;
        public long m_view_duration = 0;
        /// <summary>
        /// Absolute data range, refreshed from cBitscopeData on every Resize(long, long). All
        /// clamping uses it.
        /// </summary>
        public long m_max_view_start_time = 0;
        public long m_max_view_duration = 0;

        /// <summary>
        /// Selected span as absolute start and stop times, already clamped to the data range by
        /// SetSelection.
        /// </summary>
        private long m_selection_view_start_time = 0;
        private long m_selection_view_stop_time = 0;
        /// <summary>
        /// Active means a selection exists. Visible means it overlaps this window, so a rectangle
        /// can be drawn and hit-tested.
        /// </summary>
        private bool m_selection_view_active = false;
        private bool m_selection_view_visible = false;
        /// <summary>
        /// ref_index of the hovered element on the selected layer, or -1 for none. Paint highlights
        /// every column that carries this index.
        /// </summary>
        private int m_highlight_reference = -1;
        private string m_highlight_text = "";
        /// <summary>
        /// Reused on each Paint to measure and place the tooltip.
        /// </summary>
        private RectangleF rect_f = new RectangleF();
        private SizeF size_f = new SizeF();

        /// <summary>
        /// Drag rectangle shown while the mouse sweeps a range. It is set by SetBoxView.
        /// </summary>
        private bool box_view_visible = false;
        private Rectangle box_view = new Rectangle();

        /// <summary>
        /// Layer that hovering and highlighting follow. Each layer only responds while its own
        /// m_show_ flag is set.
        /// </summary>
        public eHighlight m_selected_hightlight_layer = eHighlight.NONE;
        public bool m_show_level = false;
        public bool m_show_session = false;
        public bool m_show_frame = false;
        /// <summary>
        /// While true, hovering is ignored and Paint shows only "loading...", the border and the
        /// button.
        /// </summary>
        public bool m_loading_state = false;

        /// <summary>
        /// Links itself under the parent, resets selection and highlight state, then clamps the
        /// requested range. The parent must exist before the child, because the clamp also pushes
        /// the range into the parent's selection.
        /// </summary>
        public cBitscopeView(cBitscopeView parent, Point location, Size size, long start_time, long duration)
        {
            m_child = null;
            m_parent = parent;
            if (m_parent != null)
            {
                // Registering here replaces any child the parent had before.
                m_parent.m_child = this;
            }

            m_selection_view_active = false;
            m_selection_view_visible = false;
            m_selection_view_start_time = 0;
            m_selection_view_stop_time = 0;

            m_highlight_reference = -1;
            m_highlight_text = "";

            m_selected_hightlight_layer = eHighlight.NONE;
            m_show_level = false;
            m_show_session = false;
            m_show_frame = false;
            m_loading_state = false;

            // The rectangle must be stored first, because the time overload rebuilds geometry and
            // the pixel cache from m_main_view.
            Resize(location, size, start_time, duration);
        }
        /// <summary>
        /// Sets the rectangle, then the time range. The second call does all the recalculation.
        /// </summary>
        public void Resize(Point location, Size size, long start_time, long duration)
        {
            Resize(location, size);
            Resize(start_time, duration);
        }
        /// <summary>
        /// For a size change with the same time range. It rebuilds the rectangles and the pixel
        /// cache, because the number of columns follows the inner width.
        /// </summary>
        public void ResizeWindow(Point location, Size size)
        {
            Resize(location, size);

            CalculateWindowSize();
            CalculateWindowSegments();
        }
        /// <summary>
        /// Only stores the rectangle. The derived rectangles and m_pixel stay stale until
        /// ResizeWindow or Resize(long, long) runs.
        /// </summary>
        public void Resize(Point location, Size size)
        {            
            m_main_view.X = location.X;
            m_main_view.Y = location.Y;
            m_main_view.Width = size.Width;
            m_main_view.Height = size.Height;
        }
        /// <summary>
        /// Clamps the span into the data range, keeping its length where possible. With data range
        /// 0..1000, a request of start 900 and duration 300 becomes start 700. A negative or too
        /// long duration becomes 1000, starting at 0.
        /// </summary>
        public void Resize(long start_time, long duration)
        {
            m_max_view_start_time = cBitscopeData.GetAbsoluteStartTime();
            m_max_view_duration = cBitscopeData.GetAbsoluteDuration();
            // Duration is limited first, so the start shift below can always fit the span inside
            // the range.
            if ((duration < 0) || (duration > m_max_view_duration))
            {
                duration = m_max_view_duration;
            }
            if (start_time + duration > m_max_view_start_time + m_max_view_duration)
            {
                start_time = m_max_view_start_time + m_max_view_duration - duration;
            }
            // Applied after the end check, so a span at most as long as the data range always ends
            // up inside it.
            if (start_time < m_max_view_start_time)
            {
                start_time = m_max_view_start_time;
            }
            m_view_time = start_time;
            m_view_duration = duration;

            // Re-clamping the child with its own current range lets a new absolute range cascade
            // down the chain. The child then calls this view's SetSelection with its clamped
            // range.
            if (m_child != null)
            {
                m_child.Resize(m_child.m_view_time, m_child.m_view_duration);
            }
            // Only the parent's selection rectangle changes here. The parent's own range and pixel
            // cache are left as they are.
            if (m_parent != null)
            {
                m_parent.SetSelection(m_view_time, m_view_duration);
            }

            // Geometry must come before the selection rectangle, which is derived from
            // m_main_inner_view. The selection is recomputed here because the child's SetSelection
            // call above ran before this view's geometry was refreshed.
            CalculateWindowSize();
            CalculateSelectWindowSize();
            CalculateWindowSegments();
        }
        /// <summary>
        /// Derives the outer, inner and button rectangles from m_main_view.
        /// </summary>
        private void CalculateWindowSize()
        {
            m_main_outter_view = m_main_view;
            m_main_outter_view.Inflate(-4, -4);

            m_main_inner_view = m_main_outter_view;
            m_main_inner_view.Inflate(-1, -1);

            // The button is 11 px square. Its right and bottom edges sit 1 px inside the inner
            // view, since X = Right - 12 and X + 11 = Right - 1.
            m_button_view.X = (m_main_inner_view.Right) - (2 + 9 + 1);
            m_button_view.Y = (m_main_inner_view.Bottom) - (2 + 9 + 1);
            m_button_view.Width = 9 + 2;
            m_button_view.Height = 9 + 2;
        }
        /// <summary>
        /// Maps the selected time span onto pixel columns of the inner view and sets
        /// m_selection_view_visible.
        /// </summary>
        private void CalculateSelectWindowSize()
        {
            if (m_selection_view_active)
            {
                // start and stop outside
                if ((m_selection_view_start_time < m_view_time) &&
                    (m_selection_view_stop_time < m_view_time))
                {
                    // Both ends lie before the window, so there is no rectangle. DrawSelectionView
                    // shows a left arrow instead.
                    m_selection_view_visible = false;
                    return;
                }
                // start and stop outside
                if ((m_selection_view_start_time >= (m_view_time + m_view_duration)) &&
                    (m_selection_view_stop_time > (m_view_time + m_view_duration)))
                {
                    // Both ends lie at or past the window end, so there is no rectangle.
                    // DrawSelectionView may show a right arrow.
                    m_selection_view_visible = false;
                    return;
                }
                // pixel = round((t - view start) * width / duration). With view 1000..3000, width
                // 200 and selection 1500..2000, start_pixel = 50 and stop_pixel = 100.
                int main_width = m_main_inner_view.Width;
                long start_pixel = Convert.ToInt64(cNumbers.Round((Convert.ToDouble((m_selection_view_start_time - m_view_time) * main_width)) / Convert.ToDouble(m_view_duration)));
                long stop_pixel = Convert.ToInt64(cNumbers.Round((Convert.ToDouble((m_selection_view_stop_time - m_view_time) * main_width)) / Convert.ToDouble(m_view_duration)));
                // A partly overlapping selection is cut at the window edges, so the rectangle
                // stays within the inner view.
                if (start_pixel < 0)
                {
                    start_pixel = 0;
                }
                if (start_pixel > main_width)
                {
                    start_pixel = main_width;
                }
                if (stop_pixel < 0)
                {
                    stop_pixel = 0;
                }
                if (stop_pixel > main_width)
                {
                    stop_pixel = main_width;
                }
                m_selection_view = m_main_inner_view;
                // The box is inset 12 px from the top and bottom, so the trace remains visible
                // above and below it.
                m_selection_view.Inflate(0, -12);
                m_selection_view.X += (int)start_pixel;
                // The width can be 0 when both ends round to the same column. IsInSelection treats
                // a zero width as the single column at X.
                m_selection_view.Width = (int)(stop_pixel - start_pixel);
                m_selection_view_visible = true;
                return;
            }
            m_selection_view_visible = false;
        }
        /// <summary>
        /// Builds one sPixel per inner-view column, each covering a slice of time. Column i spans
        /// from view start + round(i * tick) to view start + round((i + 1) * tick). With duration
        /// 10 and width 3, the tick is 3.33, so the slices last 3, 4 and 3. When the duration is
        /// shorter than the width, some slices have zero length.
        /// </summary>
        private void CalculateWindowSegments()
        {
            m_pixel.Clear();

            int main_width = m_main_inner_view.Width;
            double pixel_tick = Convert.ToDouble(m_view_duration) / Convert.ToDouble(main_width);
            long start_time_tick = m_view_time;
            long stop_time_tick;
            for (int pixel = 0; pixel < main_width; ++pixel)
            {
                long start = start_time_tick;
                // Each boundary is rounded from the column number rather than accumulated, so
                // rounding errors do not add up across the row.
                start_time_tick = (long)cNumbers.Round((pixel + 1) * pixel_tick) + m_view_time;
                stop_time_tick = start_time_tick;
                long duration = stop_time_tick - start;

                sPixel seg = new sPixel();
                // One lookup per layer fills the level, session and frame parts of the column from
                // cBitscopeData for the slice [start, start + duration).
                cBitscopeData.GetLevelSegment(start, duration, ref seg.level);
                cBitscopeData.GetSessionSegment(start, duration, ref seg.session);
                cBitscopeData.GetFrameSegment(start, duration, ref seg.frame);
                m_pixel.Add(seg);
            }
        }
        /// <summary>
        /// Called by the child with its clamped range. The span is cut to the data range. A
        /// non-positive duration or a start at or beyond the data end clears the selection.
        /// </summary>
        public void SetSelection(long start_time, long duration)
        {
            long stop_time = start_time + duration;
            if ((duration > 0) && (start_time < m_max_view_start_time + m_max_view_duration))
            {
                // With data range 0..1000, a start of 900 and duration 300 is stored as 900..1000.
                if (stop_time > m_max_view_start_time + m_max_view_duration)
                {
                    stop_time = m_max_view_start_time + m_max_view_duration;
                }
                if (start_time < m_max_view_start_time)
                {
                    start_time = m_max_view_start_time;
                }

                m_selection_view_active = true;
                m_selection_view_start_time = start_time;
                m_selection_view_stop_time = stop_time;
            }
            else
            {
                m_selection_view_active = false;
                m_selection_view_start_time = 0;
                m_selection_view_stop_time = 0;
            }
            // Only the rectangle and visibility are refreshed. The caller has to repaint.
            CalculateSelectWindowSize();
        }
        /// <summary>
        /// Updates the hovered element from a mouse position. It returns true only when the hovered
        /// ref_index changed, so the caller can limit repaints to real changes.
        /// </summary>
        public bool SetHighlight(int x, int y)
        {
            // While loading, the highlight is left untouched and false is returned.
            if (m_loading_state == true) return false;

            int old_highlight_reference = m_highlight_reference;

            // Reset first, so moving off the view or onto an empty column clears the highlight.
            m_highlight_reference = -1;
            if (IsInView(x, y) == true)
            {
                int width = 0;
                int height = 0;
                // x becomes a column index. The IsInView check keeps it in 0..width-1, which
                // indexes m_pixel while the cache matches the current width.
                GetInView(ref x, ref y, ref width, ref height);

                switch (m_selected_hightlight_layer)
                {
                    case eHighlight.LEVEL:
                        {
                            if (m_show_level == true)
                            {
                                // A negative ref_index marks a column with no element on this
                                // layer, and leaves the highlight at -1.
                                int new_highlight_reference = m_pixel[x].level.ref_index;
                                if (new_highlight_reference >= 0)
                                {
                                    m_highlight_reference = new_highlight_reference;
                                    // The tooltip shows the element's duration, which
                                    // cBitscopeData.GetDuration returns for the index span from
                                    // ref to ref + 1.
                                    m_highlight_text = PrintTime(cBitscopeData.GetDuration(m_highlight_reference, m_highlight_reference+1)) + "µs";
                                }
                            }
                            else
                            {
                                m_highlight_reference = -1;
                            }
                            break;
                        }
                    case eHighlight.SESSION:
                        {
                            if (m_show_session == true)
                            {
                                int new_highlight_reference = m_pixel[x].session.ref_index;
                                if (new_highlight_reference >= 0)
                                {
                                    m_highlight_reference = new_highlight_reference;
                                    // Concatenating the enum value prints its name as the tooltip.
                                    m_highlight_text = "" + m_pixel[x].session.session;
                                }
                            }
                            else
                            {
                                m_highlight_reference = -1;
                            }
                            break;
                        }
                    case eHighlight.FRAME:
                        {
                            if (m_show_frame == true)
                            {
                                int new_highlight_reference = m_pixel[x].frame.ref_index;
                                if (new_highlight_reference >= 0)
                                {
                                    m_highlight_reference = new_highlight_reference;
                                    // The tooltip content depends on the frame kind in this
                                    // column.
                                    switch (m_pixel[x].frame.frame)
                                    {
                                        case eFrame.FF:
                                            {
                                                string detected_dt1 = "";
                                                string detected_dt2 = "";
                                                // Forward frames show the 16-bit data as four hex
                                                // digits, the two strings filled by
                                                // cDALIConstants.PrintForwardFrame, then the frame's
                                                // start time and duration.
                                                cDALIConstants.PrintForwardFrame(m_pixel[x].frame.frame_data, ref detected_dt1, ref detected_dt2);

                                                m_highlight_text = "0x" + m_pixel[x].frame.frame_data.ToString("X4") + Environment.NewLine +
                                                                    detected_dt1 + " / " + detected_dt2 + Environment.NewLine +
                                                                    PrintTime(m_pixel[x].frame.start_time) + "µs" + Environment.NewLine +
                                                                    PrintTime(m_pixel[x].frame.duration) + "µs";
                                                break;
                                            }
                                        case eFrame.BF:
                                            {
                                                string detected_raddr = "";
                                                string detected_dt = "";
                                                cDALIConstants.PrintBackwardFrame(m_pixel[x].frame.frame_data, ref detected_raddr, ref detected_dt);
                                                // Backward frames show the 8-bit data as two hex
                                                // digits, then the frame's start time and duration.
                                                m_highlight_text = "0x" + m_pixel[x].frame.frame_data.ToString("X2") + Environment.NewLine +
                                                                    PrintTime(m_pixel[x].frame.start_time) + "µs" + Environment.NewLine +
                                                                    PrintTime(m_pixel[x].frame.duration) + "µs";
                                                break;
                                            }
                                        case eFrame.FE:
                                            {
                                                m_highlight_text = "Framing Error" + Environment.NewLine +
                                                                    PrintTime(m_pixel[x].frame.start_time) + "µs" + Environment.NewLine +
                                                                    PrintTime(m_pixel[x].frame.duration) + "µs";
                                                break;
                                            }
                                        default:
                                            {
                                                // Other frame kinds keep the highlight reference,
                                                // but the tooltip only says "n.a.".
                                                m_highlight_text = "n.a.";
                                                break;
                                            }
                                    }
                                }
                            }
                            else
                            {
                                m_highlight_reference = -1;
                            }
                            break;
                        }
                    default:
                        {
                            m_highlight_reference = -1;
                            break;
                        }
                }
            }
            // Compares with the reference held before this call. Leaving and re-entering the same
            // element in one move therefore reports no change.
            return ((old_highlight_reference == m_highlight_reference) ? false : true);
        }
        /// <summary>
        /// Looks up the element under the mouse without changing the highlight state. It copies the
        /// element into the ref argument through cBitscopeData.GetElement. It returns the selected
        /// layer on success, or NONE when loading, outside the view, no layer is selected, the
        /// column is empty, or the lookup fails.
        /// </summary>
        internal eHighlight GetCurrentHighlightInfo(int x, int y, ref cTimeElement element)
        {
            int current_highlight_reference = -1;
            if (IsInView(x, y) == true)
            {
                int width = 0;
                int height = 0;
                GetInView(ref x, ref y, ref width, ref height);
                // Each layer only counts while its m_show_ flag is set, matching what SetHighlight
                // and Paint use.
                switch (m_selected_hightlight_layer)
                {
                    case eHighlight.LEVEL:
                        {
                            if (m_show_level == true)
                            {
                                current_highlight_reference = m_pixel[x].level.ref_index;
                            }
                            break;
                        }
                    case eHighlight.SESSION:
                        {
                            if (m_show_session == true)
                            {
                                current_highlight_reference = m_pixel[x].session.ref_index;
                            }
                            break;
                        }
                    case eHighlight.FRAME:
                        {
                            if (m_show_frame == true)
                            {
                                current_highlight_reference = m_pixel[x].frame.ref_index;
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            // The loading check comes last, so a position is still mapped while loading. Yet NONE
            // is returned whenever m_loading_state is set.
            if ((m_loading_state == false) &&
                 (m_selected_hightlight_layer != eHighlight.NONE) &&
                 (current_highlight_reference >= 0) &&
                 (cBitscopeData.GetElement(m_selected_hightlight_layer, current_highlight_reference, ref element) == true))
            {
                return m_selected_hightlight_layer;
            }
            return eHighlight.NONE;
        }

        /// <summary>
        /// Draws the border and background, then one column at a time: the session stripe, the
        /// frame stripe over it, the highlight stripe, and the level trace on top. After that come
        /// the outer frame, the selection, the time label, the tooltip, the drag box and the
        /// plus/minus button. All drawing uses the rectangles and cache from the last
        /// recalculation.
        /// </summary>
        public void Paint(Graphics graph)
        {
            // painting
            last_background_color = Color.Black;
            lineoutColor = Color.Black;
            if (graph != null)
            {
                ControlPaint.DrawBorder3D(graph, m_main_view, Border3DStyle.Sunken);
                graph.FillRectangle(backgroundColor, m_main_inner_view);
                int main_width = m_main_inner_view.Width;
                int main_height = m_main_inner_view.Height;
                int main_x = m_main_inner_view.X;
                int main_y = m_main_inner_view.Y;

                // Trace heights sit at 20%, 50% and 80% of the inner height, measured from the
                // top. With height 90 at y = 5, high is 23, mid is 50 and low is 77.
                int levelHigh = (int)cNumbers.Round(main_height * 0.2) + main_y;
                int levelMid = (int)cNumbers.Round(main_height * 0.5) + main_y;
                int levelLow = (int)cNumbers.Round(main_height * 0.8) + main_y;
                int backgroundMin = (int)cNumbers.Round(main_height * 0.0) + main_y;
                int backgroundMax = (int)cNumbers.Round(main_height * 1.0) + main_y;

                // First column of the highlighted element. It anchors the tooltip and stays -1 if
                // no column carries the reference.
                int highlight_position = -1;

                if (m_loading_state == false)
                {
                    int current_highlight_reference = -1;
                    // UNKNOWN as the start value makes the first column draw a flat segment
                    // instead of an edge.
                    eLevel last_level = eLevel.UNKNOWN;
                    bool highlight_item = false;
                    // The loop is limited by both the list length and the current width.
                    for (int i = 0; (i < m_pixel.Count) && (i < main_width); ++i)
                    {
                        switch (m_selected_hightlight_layer)
                        {
                            case eHighlight.LEVEL:
                                {
                                    if (m_show_level == true)
                                    {
                                        current_highlight_reference = m_pixel[i].level.ref_index;
                                    }
                                    else
                                    {
                                        current_highlight_reference = -1;
                                    }
                                    break;
                                }
                            case eHighlight.SESSION:
                                {
                                    if (m_show_session == true)
                                    {
                                        current_highlight_reference = m_pixel[i].session.ref_index;
                                    }
                                    else
                                    {
                                        current_highlight_reference = -1;
                                    }
                                    break;
                                }
                            case eHighlight.FRAME:
                                {
                                    if (m_show_frame == true)
                                    {
                                        current_highlight_reference = m_pixel[i].frame.ref_index;
                                    }
                                    else
                                    {
                                        current_highlight_reference = -1;
                                    }
                                    break;
                                }
                            default:
                                {
                                    current_highlight_reference = -1;
                                    break;
                                }
                        }

                        // Every column that carries the highlighted ref_index gets a brighter
                        // stripe, so a multi-column element is lit over its whole width.
                        highlight_item = ((current_highlight_reference == m_highlight_reference) && (m_highlight_reference >= 0));
                        if ((highlight_item == true) && (highlight_position < 0))
                        {
                            highlight_position = i;
                        }

                        // Draw Session
                        if (m_show_session == true)
                        {
                            switch (m_pixel[i].session.session)
                            {
                                case eSession.SYSTEM:
                                    {
                                        // The system-only session has a dark grey stripe. The
                                        // application and combined sessions share the green one.
                                        graph.DrawLine(nosessionColor, i + main_x, backgroundMin, i + main_x, backgroundMax);
                                        last_background_color = nosessionColor.Color;
                                        break;
                                    }
                                case eSession.APPLICATION:
                                    {
                                        graph.DrawLine(sessionColor, i + main_x, backgroundMin, i + main_x, backgroundMax);
                                        last_background_color = sessionColor.Color;
                                        break;
                                    }
                                case eSession.SYSTEM_AND_APPLICATION:
                                    {
                                        graph.DrawLine(sessionColor, i + main_x, backgroundMin, i + main_x, backgroundMax);
                                        last_background_color = sessionColor.Color;
                                        break;
                                    }
                                default:
                                    {
                                        last_background_color = Color.Black;
                                        break;
                                    }
                            }
                        }

                        // Draw Frame
                        if (m_show_frame == true)
                        {
                            switch (m_pixel[i].frame.frame)
                            {
                                case eFrame.BF:
                                case eFrame.FF:
                                case eFrame.FE:
                                case eFrame.COM:
                                    {
                                        // Any frame kind in the column paints a red stripe over
                                        // the session stripe, so frames win where both exist.
                                        graph.DrawLine(frameColor, i + main_x, backgroundMin, i + main_x, backgroundMax);
                                        last_background_color = frameColor.Color;
                                        break;
                                    }
                            }
                        }

                        if (highlight_item == true)
                        {
                            // The highlight brightens the stripe under it by 40 per channel, or by
                            // 90 on bare black. Black becomes (90,90,90), the session green
                            // (50,170,50) becomes (90,210,90), and the frame red becomes
                            // (210,90,90).
                            int add_light = 0;
                            if (last_background_color == Color.Black)
                            {
                                add_light = 50;
                            }

                            int r = last_background_color.R + 40 + add_light;
                            int b = last_background_color.B + 40 + add_light;
                            int g = last_background_color.G + 40 + add_light;
                            // Each channel is capped at 255, as Color.FromArgb requires.
                            if (r > 255)
                            {
                                r = 255;
                            }
                            if (b > 255)
                            {
                                b = 255;
                            }
                            if (g > 255)
                            {
                                g = 255;
                            }

                            
                            last_background_color = Color.FromArgb(r, g, b);

                            graph.DrawLine(new Pen(last_background_color), i + main_x, backgroundMin, i + main_x, backgroundMax);
                            // Reset, so the next column's brightening does not build on this one.
                            last_background_color = Color.Black;
                        }

                        // Draw Graph
                        if (m_show_level == true)
                        {
                            // A change of level draws a vertical edge from the previous height. A
                            // steady level draws a 1 px horizontal piece reaching back to the
                            // previous column. HIGH_AND_LOW draws a full vertical line, and the
                            // next column's edge starts from mid height. OVERFLOW draws a red
                            // vertical line, and UNKNOWN a red dash at mid height.
                            switch (m_pixel[i].level.level)
                            {
                                case eLevel.HIGH:
                                    {
                                        if (last_level == eLevel.LOW)
                                        {
                                            graph.DrawLine(edgeColor, i + main_x, levelLow, i + main_x, levelHigh);
                                        }
                                        else if (last_level == eLevel.HIGH_AND_LOW)
                                        {
                                            graph.DrawLine(edgeColor, i + main_x, levelMid, i + main_x, levelHigh);
                                        }
                                        else
                                        {
                                            graph.DrawLine(levelColor, i + main_x - 1, levelHigh, i + main_x, levelHigh);
                                        }
                                        break;
                                    }
                                case eLevel.LOW:
                                    {
                                        if (last_level == eLevel.HIGH)
                                        {
                                            graph.DrawLine(edgeColor, i + main_x, levelHigh, i + main_x, levelLow);
                                        }
                                        else if (last_level == eLevel.HIGH_AND_LOW)
                                        {
                                            graph.DrawLine(edgeColor, i + main_x, levelMid, i + main_x, levelLow);
                                        }
                                        else
                                        {
                                            graph.DrawLine(levelColor, i + main_x - 1, levelLow, i + main_x, levelLow);
                                        }
                                        break;
                                    }
                                case eLevel.HIGH_AND_LOW:
                                    {
                                        {
                                            graph.DrawLine(edgeColor, i + main_x, levelHigh, i + main_x, levelLow);
                                        }
                                        break;
                                    }
                                case eLevel.OVERFLOW:
                                    {
                                        graph.DrawLine(overflowColor, i + main_x, levelHigh, i + main_x, levelLow);
                                        break;
                                    }
                                case eLevel.UNKNOWN:
                                    {
                                        graph.DrawLine(overflowColor, i + main_x - 1, levelMid, i + main_x, levelMid);
                                        break;
                                    }
                            }
                            // The previous level is only tracked while the trace is shown, which
                            // is the only place it is read.
                            last_level = m_pixel[i].level.level;
                        }
                    }
                }
                // Drawn after the columns, so the frame is never covered by stripes.
                ControlPaint.DrawBorder(graph, m_main_outter_view, lineoutColor, ButtonBorderStyle.Solid);

                // The selection is drawn over the trace, followed by the visible span as start
                // [length] in the view's top-left corner.
                if (m_loading_state == false)
                {
                    // Draw Selection
                    DrawSelectionView(graph);

                    // Draw timestamp
                    graph.DrawString(PrintTime(m_view_time) + "µs [" + PrintTime(m_view_duration) + "µs]", textFont, textColor, main_x, main_y);

                    // draw highlight info
                    if (m_highlight_reference >= 0)
                    {
                        // The tooltip is placed 3 px above the bottom of the inner view.
                        size_f = graph.MeasureString(m_highlight_text, textFont);
                        rect_f.Size = size_f;
                        rect_f.Y = backgroundMax - size_f.Height - 3;
                        // In the left half the tooltip starts at the highlighted column. In the
                        // right half it ends there, which keeps it toward the middle of the view.
                        if (highlight_position < (main_width / 2))
                        {
                            rect_f.X = main_x + highlight_position;
                        }
                        else
                        {
                            rect_f.X = main_x + highlight_position - size_f.Width;
                        }
                        graph.FillRectangle(highlighttext_bg_color, rect_f);
                        graph.DrawString(m_highlight_text, textFont, textColor, rect_f.Location);
                    }

                    // draw box view
                    if (box_view_visible == true)
                    {
                        // The drag box is a half-transparent white fill with a raised border,
                        // drawn over everything else in the view.
                        graph.FillRectangle(new SolidBrush(Color.FromArgb(128, 255, 255, 255)), box_view);
                        ControlPaint.DrawBorder3D(graph, box_view, Border3DStyle.Bump);
                    }
                }
                else
                {
                    graph.DrawString("loading...", textFont, textColor, main_x, main_y);
                }
                // A minus sign appears while a child view exists, and a plus sign otherwise.
                if (m_child != null)
                {
                    DrawAddRemoveButton(graph, false);
                }
                else
                {
                    DrawAddRemoveButton(graph, true);
                }
            }
        }
        private void DrawAddRemoveButton(Graphics graph, bool plus)
        {
            if (graph != null)
            {
                Color lineColor = Color.Black;

                SolidBrush backColor = new SolidBrush(Color.LightGray);
                SolidBrush textColor = new SolidBrush(Color.Black);
                Pen linePen = new Pen(Color.Black);
                if (plus == true)
                {
                    // Draw Plus Button
                    graph.FillRectangle(backColor, m_button_view);
                    ControlPaint.DrawBorder(graph, m_button_view, lineColor, ButtonBorderStyle.Solid);

                    Point p0ver = new Point(m_button_view.Left + 2, (m_button_view.Top + m_button_view.Bottom) / 2);
                    Point p1ver = new Point(m_button_view.Right - 2 - 1, (m_button_view.Top + m_button_view.Bottom) / 2);
                    Point p0hor = new Point((m_button_view.Right + m_button_view.Left) / 2, m_button_view.Top + 2);
                    Point p1hor = new Point((m_button_view.Right + m_button_view.Left) / 2, m_button_view.Bottom - 2 - 1);
                    graph.DrawLine(linePen, p0ver, p1ver);
                    graph.DrawLine(linePen, p0hor, p1hor);
                }
                else
                {
                    // Draw Minus Button
                    graph.FillRectangle(backColor, m_button_view);
                    ControlPaint.DrawBorder(graph, m_button_view, lineColor, ButtonBorderStyle.Solid);

                    Point p0ver = new Point(m_button_view.Left + 2, (m_button_view.Top + m_button_view.Bottom) / 2);
                    Point p1ver = new Point(m_button_view.Right - 2 - 1, (m_button_view.Top + m_button_view.Bottom) / 2);
                    graph.DrawLine(linePen, p0ver, p1ver);
                }
            }
        }
        /// <summary>
        /// Draws the selection box with markers. Style 0 is an upright pointer under each end
        /// inside the window. Style 1 is a left arrow at the window's left edge for an end before
        /// it. Style 2 is a right arrow at the right edge for an end after it.
        /// </summary>
        private void DrawSelectionView(Graphics graph)
        {
            if (m_selection_view_active == true)
            {
                if (m_selection_view_visible == true)
                {
                    ControlPaint.DrawBorder3D(graph, m_selection_view, Border3DStyle.Bump);
                    // With the start inside the window, the left end gets an upright pointer. The
                    // right end gets a pointer or, if it lies past the window, a right arrow.
                    if (m_selection_view_start_time >= m_view_time)
                    {
                        if (m_selection_view_stop_time <= (m_view_time + m_view_duration))
                        {
                            DrawMarker(graph, m_selection_view.Right, m_main_inner_view.Bottom - 3, 0);
                        }
                        else
                        {
                            DrawMarker(graph, m_main_inner_view.Right, m_main_inner_view.Bottom - 1 + 2, 2);
                        }
                        DrawMarker(graph, m_selection_view.Left, m_main_inner_view.Bottom - 3, 0);
                    }
                    else
                    {
                        // With the start before the window, the left side gets an arrow at the
                        // edge instead of a pointer.
                        DrawMarker(graph, m_main_inner_view.Left, m_main_inner_view.Bottom - 1 + 2, 1);
                        if (m_selection_view_stop_time <= (m_view_time + m_view_duration))
                        {
                            DrawMarker(graph, m_selection_view.Right, m_main_inner_view.Bottom - 3, 0);
                        }
                        else
                        {
                            DrawMarker(graph, m_main_inner_view.Right, m_main_inner_view.Bottom - 1 + 2, 2);
                        }
                    }
                }
                else
                {
                    // With no rectangle, an arrow shows on which side of the window the whole
                    // selection lies.
                    if ((m_selection_view_start_time < m_view_time) &&
                        (m_selection_view_stop_time < m_view_time))
                    {
                        DrawMarker(graph, m_main_inner_view.Left, m_main_inner_view.Bottom - 1 + 2, 1);
                    }
                    else if ((m_selection_view_start_time > (m_view_time + m_view_duration)) &&
                               (m_selection_view_stop_time > (m_view_time + m_view_duration)))
                    {
                        DrawMarker(graph, m_main_inner_view.Right, m_main_inner_view.Bottom - 1 + 2, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Draws three nested five-point shapes, black, then light grey, then white, giving an
        /// outlined pointer whose tip is near (x, y). Rotation 0 points up with a 12 px body below.
        /// Rotation 1 points left with its body to the right. Rotation 2 points right with its body
        /// to the left. Any other value draws nothing.
        /// </summary>
        private void DrawMarker(Graphics graph, int x, int y, int rotate)
        {
            if (graph != null)
            {
                SolidBrush black = new SolidBrush(Color.Black);
                SolidBrush lightgray = new SolidBrush(Color.LightGray);
                SolidBrush white = new SolidBrush(Color.White);
                Point[] p = new Point[5];
                if (rotate == 0)
                {
                    p[0] = new Point(x, y - 2);
                    p[1] = new Point(p[0].X - 4, p[0].Y + 4);
                    p[2] = new Point(p[0].X - 4, p[0].Y + 12);
                    p[3] = new Point(p[0].X + 4, p[0].Y + 12);
                    p[4] = new Point(p[0].X + 4, p[0].Y + 4);
                    graph.FillPolygon(black, p);

                    p[0] = new Point(x, y - 1);
                    p[1] = new Point(p[0].X - 3, p[0].Y + 3);
                    p[2] = new Point(p[0].X - 3, p[0].Y + 10);
                    p[3] = new Point(p[0].X + 3, p[0].Y + 10);
                    p[4] = new Point(p[0].X + 3, p[0].Y + 3);
                    graph.FillPolygon(lightgray, p);

                    p[0] = new Point(x, y);
                    p[1] = new Point(p[0].X - 2, p[0].Y + 2);
                    p[2] = new Point(p[0].X - 2, p[0].Y + 8);
                    p[3] = new Point(p[0].X + 2, p[0].Y + 8);
                    p[4] = new Point(p[0].X + 2, p[0].Y + 2);
                    graph.FillPolygon(white, p);
                }
                else if (rotate == 1)
                {
                    p[0] = new Point(x - 2, y);
                    p[1] = new Point(p[0].X + 4, p[0].Y - 4);
                    p[2] = new Point(p[0].X + 12, p[0].Y - 4);
                    p[3] = new Point(p[0].X + 12, p[0].Y + 4);
                    p[4] = new Point(p[0].X + 4, p[0].Y + 4);
                    graph.FillPolygon(black, p);

                    p[0] = new Point(x - 1, y);
                    p[1] = new Point(p[0].X + 3, p[0].Y - 3);
                    p[2] = new Point(p[0].X + 10, p[0].Y - 3);
                    p[3] = new Point(p[0].X + 10, p[0].Y + 3);
                    p[4] = new Point(p[0].X + 3, p[0].Y + 3);
                    graph.FillPolygon(lightgray, p);

                    p[0] = new Point(x, y);
                    p[1] = new Point(p[0].X + 2, p[0].Y - 2);
                    p[2] = new Point(p[0].X + 8, p[0].Y - 2);
                    p[3] = new Point(p[0].X + 8, p[0].Y + 2);
                    p[4] = new Point(p[0].X + 2, p[0].Y + 2);
                    graph.FillPolygon(white, p);
                }
                else if (rotate == 2)
                {
                    p[0] = new Point(x, y);
                    p[1] = new Point(p[0].X - 4, p[0].Y - 4);
                    p[2] = new Point(p[0].X - 12, p[0].Y - 4);
                    p[3] = new Point(p[0].X - 12, p[0].Y + 4);
                    p[4] = new Point(p[0].X - 4, p[0].Y + 4);
                    graph.FillPolygon(black, p);

                    p[0] = new Point(x - 1, y);
                    p[1] = new Point(p[0].X - 3, p[0].Y - 3);
                    p[2] = new Point(p[0].X - 10, p[0].Y - 3);
                    p[3] = new Point(p[0].X - 10, p[0].Y + 3);
                    p[4] = new Point(p[0].X - 3, p[0].Y + 3);
                    graph.FillPolygon(lightgray, p);

                    p[0] = new Point(x - 2, y);
                    p[1] = new Point(p[0].X - 2, p[0].Y - 2);
                    p[2] = new Point(p[0].X - 8, p[0].Y - 2);
                    p[3] = new Point(p[0].X - 8, p[0].Y + 2);
                    p[4] = new Point(p[0].X - 2, p[0].Y + 2);
                    graph.FillPolygon(white, p);
                }
            }
        }
        /// <summary>
        /// Formats a time in µs as hh:mm:ss.mmm::uuu by repeated division and remainder. For
        /// example, 3723004005 gives "01:02:03.004::005". Hours take as many digits as needed.
        /// </summary>
        private string PrintTime(long t)
        {
            // 3600000000 µs make one hour, 60000000 one minute, and 1000000 one second.
            long time_h = t / 3600000000;
            t = t % 3600000000;
            long time_m = t / 60000000;
            t = t % 60000000;
            long time_s = t / 1000000;
            t = t % 1000000;
            long time_ms = t / 1000;
            t = t % 1000;
            long time_us = t;

            string time_out_h;
            if (time_h < 10)
            {
                time_out_h = "0" + time_h.ToString() + ":";
            }
            else
            {
                time_out_h = time_h.ToString() + ":";
            }
            string time_out_m;
            if (time_m < 10)
            {
                time_out_m = "0" + time_m.ToString() + ":";
            }
            else
            {
                time_out_m = time_m.ToString() + ":";
            }
            string time_out_s;
            if (time_s < 10)
            {
                time_out_s = "0" + time_s.ToString() + ".";
            }
            else
            {
                time_out_s = time_s.ToString() + ".";
            }
            string time_out_ms;
            if (time_ms < 10)
            {
                time_out_ms = "00" + time_ms.ToString() + "::";
            }
            else if (time_ms < 100)
            {
                time_out_ms = "0" + time_ms.ToString() + "::";
            }
            else
            {
                time_out_ms = time_ms.ToString() + "::";
            }
            string time_out_us;
            if (time_us < 10)
            {
                time_out_us = "00" + time_us.ToString();
            }
            else if (time_us < 100)
            {
                time_out_us = "0" + time_us.ToString();
            }
            else
            {
                time_out_us = time_us.ToString();
            }
            return (time_out_h + time_out_m + time_out_s + time_out_ms + time_out_us);
        }

        /// <summary>
        /// Shifts the window by offset time units. Resize clamps the result, so a scroll past
        /// either end stops at the data boundary.
        /// </summary>
        public void Move(long offset)
        {
            Resize(m_view_time + offset, m_view_duration);
        }
        /// <summary>
        /// Centres a span of the given length on mid_time. For mid 5000 and duration 1000 it starts
        /// at 4500, and Resize then clamps it.
        /// </summary>
        public void SetMidTime(long mid_time, long duration)
        {
            long start_time = mid_time - (duration / 2);
            Resize(start_time, duration);
        }
        /// <summary>
        /// Sets the drag rectangle from two screen points in any order. Only the x range is used,
        /// clamped to the inner width. The box takes the same 12 px vertical inset as the
        /// selection, and a zero-width drag hides it.
        /// </summary>
        public void SetBoxView(bool visible, int x1, int y1, int x2, int y2)
        {

            int width = m_main_inner_view.Width;

            x1 = x1 - m_main_inner_view.X;
            x2 = x2 - m_main_inner_view.X;

            if (x1 < 0)
            {
                x1 = 0;
            }
            if (x1 > width)
            {
                x1 = width;
            }
            if (x2 < 0)
            {
                x2 = 0;
            }
            if (x2 > width)
            {
                x2 = width;
            }
            if (x1 > x2)
            {
                int tmp = x1;
                x1 = x2;
                x2 = tmp;
            }
            if (y1 > y2)
            {
                int tmp = y1;
                y1 = y2;
                y2 = tmp;
            }

            // The hidden state is stored before returning, so a later Paint stops drawing the box.
            box_view_visible = visible;
            if (x1 == x2)
            {
                box_view_visible = false;
            }

            if (box_view_visible == false)
            {
                return;
            }

            box_view = m_main_inner_view;
            box_view.Inflate(0, -12);

            box_view.X = box_view.X + x1;
            box_view.Width = x2 - x1;
        }
        /// <summary>
        /// Turns a dragged pixel span into a time span and makes it the child's range. It returns
        /// true only when a child exists and the span covers at least one time unit.
        /// </summary>
        public bool SetChildView(int x1, int y1, int x2, int y2)
        {
            int width = m_main_inner_view.Width;

            x1 = x1 - m_main_inner_view.X;
            x2 = x2 - m_main_inner_view.X;

            if (x1 < 0)
            {
                x1 = 0;
            }
            if (x1 > width)
            {
                x1 = width;
            }
            if (x2 < 0)
            {
                x2 = 0;
            }
            if (x2 > width)
            {
                x2 = width;
            }
            if (x1 > x2)
            {
                int tmp = x1;
                x1 = x2;
                x2 = tmp;
            }
            if (y1 > y2)
            {
                int tmp = y1;
                y1 = y2;
                y2 = tmp;
            }

            if (x1 != x2)
            {
                if (m_child != null)
                {
                    // time = view start + duration * x / width, using integer division. With view
                    // 1000..3000 and width 200, the columns 50..100 give 1500..2000.
                    long bitscopedata_start = m_view_time + ((m_view_duration * x1) / width);
                    long bitscopedata_stop = m_view_time + ((m_view_duration * x2) / width);
                    long bitscopedata_range = bitscopedata_stop - bitscopedata_start;
                    if (bitscopedata_range > 0)   // waehle minimal 1 us
                    {
                        // Passes the centre and length, so SetMidTime reproduces the same start
                        // before Resize clamps it. That Resize also updates this view's selection
                        // box.
                        m_child.SetMidTime(bitscopedata_start + (bitscopedata_range / 2), bitscopedata_range);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the child link only. The child's m_parent is not changed.
        /// </summary>
        public void SetChild(cBitscopeView child)
        {
            m_child = child;
        }
        public cBitscopeView GetChild()
        {
            return m_child;
        }
        public cBitscopeView GetParent()
        {
            return m_parent;
        }
        public bool IsView(int x, int y)
        {
            bool is_in_view = IsInView(x, y);

            return is_in_view;
        }
        /// <summary>
        /// True inside the trace area but not on the selection box or the button. This separates a
        /// plain click or drag from the other two targets.
        /// </summary>
        public bool IsViewWithoutSelection(int x, int y)
        {
            bool is_in_view = IsInView(x, y);
            bool is_in_selection = IsInSelection(x, y);
            bool is_in_add_remove = IsInAddRemoveButton(x, y);

            return (is_in_view && !is_in_selection && !is_in_add_remove);
        }
        /// <summary>
        /// The button takes priority where it overlaps the selection box.
        /// </summary>
        public bool IsViewSelection(int x, int y)
        {
            bool is_in_selection = IsInSelection(x, y);
            bool is_in_add_remove = IsInAddRemoveButton(x, y);

            return (is_in_selection && !is_in_add_remove);
        }
        public bool IsAddRemoveButton(int x, int y)
        {
            bool is_in_add_remove = IsInAddRemoveButton(x, y);

            return is_in_add_remove;

        }
        /// <summary>
        /// Converts screen coordinates to offsets within the inner view and reports its size. The
        /// offsets are produced even when the point lies outside, so check the returned flag before
        /// indexing by x.
        /// </summary>
        public bool GetInView(ref int x, ref int y, ref int width, ref int height)
        {
            bool ret = IsInView(x, y);
            x = x - m_main_inner_view.X;
            y = y - m_main_inner_view.Y;
            width = m_main_inner_view.Width;
            height = m_main_inner_view.Height;
            return ret;
        }

        /// <summary>
        /// A half-open test: the left and top edges are inside, the right and bottom edges are not.
        /// </summary>
        private bool IsInView(int x, int y)
        {
            if ((x >= m_main_inner_view.X) &&
                (x < m_main_inner_view.X + m_main_inner_view.Width) &&
                (y >= m_main_inner_view.Y) &&
                (y < m_main_inner_view.Y + m_main_inner_view.Height))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Hit test for the selection box. A zero-width or zero-height box still matches the single
        /// column or row at its position, so a one-pixel selection can be grabbed.
        /// </summary>
        private bool IsInSelection(int x, int y)
        {
            if (m_selection_view_visible == true)
            {
                if ((x >= m_selection_view.X) &&
                    (y >= m_selection_view.Y))
                {
                    // check x-axis
                    bool xok = false;
                    if ((m_selection_view.Width == 0) && (x == m_selection_view.X))
                    {
                        xok = true;
                    }
                    else if ((m_selection_view.Width > 0) && (x < m_selection_view.X + m_selection_view.Width))
                    {
                        xok = true;
                    }
                    // check y-axis
                    bool yok = false;
                    if ((m_selection_view.Height == 0) && (y == m_selection_view.Y))
                    {
                        yok = true;
                    }
                    else if ((m_selection_view.Height > 0) && (y < m_selection_view.Y + m_selection_view.Height))
                    {
                        yok = true;
                    }
                    if (xok == true)
                    {
                        return yok;
                    }
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// A half-open test on the 11x11 button rectangle.
        /// </summary>
        private bool IsInAddRemoveButton(int x, int y)
        {
            if ((x >= m_button_view.X) &&
                (x < m_button_view.X + m_button_view.Width) &&
                (y >= m_button_view.Y) &&
                (y < m_button_view.Y + m_button_view.Height))
            {
                return true;
            }
            return false;
        }

    }
}
