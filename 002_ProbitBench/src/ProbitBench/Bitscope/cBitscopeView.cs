/*
 * Turns the signal data held by cBitscopeData into one drawn trace pane and answers mouse queries
 * against that pane. Each view keeps a time window in µs, clamps it to the absolute data range and
 * splits it into one sPixel per column of its inner rectangle. Each sPixel holds the level,
 * session, frame and time-event summary of its column. The Resize overloads rebuild the geometry
 * and the pixel list; Paint, SetHighlight and GetElementAt only read that state, so they reflect
 * the last resize. Views form a parent/child chain: a child's window shows up as the selection in
 * its parent, and a range dragged in the parent can set the child's window.
 */
using ProbitConstants.TimeElement;
using SupportLibrary.Numbers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProbitBench.Bitscope
{
    /// <summary>
    /// Class for drawing the bitscope view
    /// </summary>
    internal class cBitscopeView
    {
        /// <summary>
        /// Shared by every view because it is static and writable. PrintTimeDuration passes it to
        /// cTime.GetClockTimeString and then replaces any "uuu" in the result with the three-digit
        /// microsecond part of the same time.
        /// </summary>
        internal static string SHOW_TIME_FORMAT = "HH:mm:ss.fff";

        #region Private Member
        /// <summary>
        /// Holds one entry per column of m_main_inner_view, where index 0 is the column at
        /// m_main_inner_view.X. CalculateWindowSegments refills the list. Paint walks it up to the
        /// smaller of its count and the inner width, while SetHighlight and GetElementAt index it
        /// directly with the column under the pointer.
        /// </summary>
        private List<sPixel> m_pixel;
        /// <summary>
        /// Holds an inclusive range of data indices [m_reference, m_reference_end] picked by the
        /// pointer and the text shown for it. A value of -1 means no highlight. The temp_ fields
        /// are scratch values that Paint rebuilds on every pass.
        /// </summary>
        internal class cHighlightInfo
        {
            /// <summary>
            /// Both ends refer to data indices as reported in the sPixel ref_start_index and
            /// ref_end_index fields, not to screen columns.
            /// </summary>
            public int m_reference;
            public int m_reference_end;
            public string m_text;

            // temporary variables
            public int temp_current_x_pos;
            /// <summary>
            /// Both values are reset by ClearTemp at the start of every Paint.
            /// temp_current_highlight_required is then rewritten for each column.
            /// temp_current_x_pos keeps the first column whose range matched, or -1 if no column
            /// did.
            /// </summary>
            public bool temp_current_highlight_required;
            /// <summary>
            /// A new object starts with no highlight and with cleared paint scratch values.
            /// </summary>
            public cHighlightInfo()
            {
                Clear();
                ClearTemp();
            }
            /// <summary>
            /// Resets only the lasting part. Setting both ends to -1 makes IsHighlightAvailable
            /// return false. The temp_ fields keep their values until the next ClearTemp.
            /// </summary>
            public void Clear()
            {
                m_reference = -1;
                m_reference_end = -1;
                m_text = "";
            }
            public bool IsHighlightAvailable()
            {
                // Both ends must be zero or greater. The second test is just m_reference_end >= 0
                // written in negated form. For example, (5, -1) gives false and (5, 5) gives true.
                return (m_reference >= 0) && (!(m_reference_end < 0));
            }

            /// <summary>
            /// The value -1 marks that no matching column has been found yet in the current paint
            /// pass. DetermineIfHighlightIsRequired relies on this to record only the first match.
            /// </summary>
            public void ClearTemp()
            {
                temp_current_x_pos = -1;
                temp_current_highlight_required = false;
            }

            /// <summary>
            /// A column counts as highlighted only when both its start and end index lie inside the
            /// stored range. For a stored range 10..20, a column covering 12..15 matches, but a
            /// column covering 18..22 does not, because 22 is past 20. When no highlight is set,
            /// the flag is left unchanged, which is false after ClearTemp.
            /// </summary>
            public void DetermineIfHighlightIsRequired(int current_x_pos, int current_ref_start_index, int current_ref_end_index)
            {
                if (IsHighlightAvailable())
                {
                    temp_current_highlight_required = (current_ref_start_index >= m_reference) && (current_ref_start_index <= m_reference_end)
                        && (current_ref_end_index >= m_reference) && (!(current_ref_end_index > m_reference_end));
                    // Keeping the first matching column anchors the highlight text to the left
                    // edge of the highlighted stretch, even when many columns match.
                    if (temp_current_highlight_required && temp_current_x_pos < 0)
                        temp_current_x_pos = current_x_pos; // set x pos only once per key point
                }
            }

            /// <summary>
            /// Copies only the reference range and the text; the copy's temp_ fields come from the
            /// constructor. SetHighlight takes these snapshots before clearing a layer, so it can
            /// tell afterwards whether the layer's highlight moved.
            /// </summary>
            public cHighlightInfo GetCopy()
            {
                return new cHighlightInfo()
                {
                    m_reference = m_reference,
                    m_reference_end = m_reference_end,
                    m_text = m_text
                };
            }
            /// <summary>
            /// Compares only the two reference indices and requires exactly this type. A change of
            /// m_text alone therefore counts as equal, so SetHighlight reports a change only when
            /// the highlighted range itself changes.
            /// </summary>
            public override bool Equals(object obj)
            {
                return (obj != null) && (obj.GetType() == typeof(cHighlightInfo)) 
                    && (((cHighlightInfo)obj).m_reference == m_reference) && (((cHighlightInfo)obj).m_reference_end == m_reference_end);
            }
        }
        /// <summary>
        /// Pairs a layer's visibility switch with that layer's highlight state. m_show starts
        /// false, so a layer is neither drawn nor highlighted until a caller sets it.
        /// </summary>
        internal class cViewLayer
        {
            public bool m_show;
            public cHighlightInfo m_highlight_info;
            public cViewLayer()
            {
                m_show = false;
                m_highlight_info = new cHighlightInfo();
            }
        }

        /// <summary>
        /// These public layers are switched on and off by callers. GetElementAt checks them in the
        /// order time event, frame, session, level and uses the first one shown. Paint draws
        /// session first, then frame, then time event, so a later layer overwrites an earlier one
        /// in the same column.
        /// </summary>
        public cViewLayer m_time_event_layer = new cViewLayer();
        public cViewLayer m_frame_layer = new cViewLayer();
        public cViewLayer m_session_layer = new cViewLayer();
        public cViewLayer m_level_layer = new cViewLayer();

        /// <summary>
        /// A view has at most one child. The constructor makes a new view the child of its parent,
        /// replacing any earlier child. Resize(long, long) passes changes down to the child and
        /// reports its own window up to the parent.
        /// </summary>
        private cBitscopeView m_child;
        private cBitscopeView m_parent;

        private Rectangle m_main_view; // entire window with borders
        private Rectangle m_main_inner_view; // inner part without borders, height/width, same size as m_pixel list. The width of m_main_inner_view specifies how many segments are drawn
        private Rectangle m_main_outter_view; // outter part including the borders
        /// <summary>
        /// Recomputed by CalculateSelectWindowSize. Its value is meaningful only while
        /// m_selection_view_visible is true.
        /// </summary>
        private Rectangle m_selection_view; // selection in the window
        /// <summary>
        /// CalculateWindowSize places this 11 by 11 square 12 px in from the inner view's right and
        /// bottom edges.
        /// </summary>
        private Rectangle m_button_view; // add/remove button for creating a new window
        public long m_view_time;     // time in µs
        public long m_view_duration; // duration in µs
        /// <summary>
        /// This and m_max_view_duration are reread from cBitscopeData on every Resize(long, long).
        /// SetSelection also uses them to clamp the selection.
        /// </summary>
        public long m_max_view_start_time; // max time in µs
        public long m_max_view_duration; // max duration in µs

        /// <summary>
        /// This pair holds the child's window in absolute µs, as last set by SetSelection. Both are
        /// set to 0 when the selection is cleared.
        /// </summary>
        private long m_selection_view_start_time;    // time in µs
        private long m_selection_view_stop_time;     // time in µs
        /// <summary>
        /// "Active" means a selection exists at all. "Visible" means part of it falls inside the
        /// current window, and only then is m_selection_view usable.
        /// </summary>
        private bool m_selection_view_active;
        private bool m_selection_view_visible;
        /// <summary>
        /// SetHighlight stores here the inner-view column under the pointer, after GetInView has
        /// converted it.
        /// </summary>
        private int m_fallback_highlight_x;
        
        /// <summary>
        /// Holds the colour most recently drawn as a column background during Paint. The highlight
        /// step brightens this colour, and Paint resets it to black at the start and after each
        /// highlighted column.
        /// </summary>
        private Color last_background_color = Color.Black;
        private Color lineoutColor = Color.Black;
        /// <summary>
        /// These brushes, pens and fonts live as long as the view and are reused on every paint.
        /// </summary>
        private SolidBrush backgroundColor = new SolidBrush(Color.FromArgb(0, 0, 0));
        private SolidBrush textColor = new SolidBrush(Color.White);
        private Pen levelColor = new Pen(Color.White);
        private Pen edgeColor = new Pen(Color.LightBlue);
        private Pen overflowColor = new Pen(Color.Red);
        private Pen sessionColor = new Pen(Color.FromArgb(50, 170, 50));
        private Pen nosessionColor = new Pen(Color.FromArgb(60, 60, 60));
        /// <summary>
        /// frameColorOther and frameColorWarning have the same RGB value, and frameColorOK matches
        /// sessionColor. Paint can therefore produce the same colour from different states.
        /// </summary>
        private Pen frameColorOther = new Pen(Color.FromArgb(200, 170, 0));
        private Pen frameColorError = new Pen(Color.FromArgb(190, 30, 30));
        private Pen frameColorBTVError = new Pen(Color.FromArgb(255, 30, 30));
        private Pen frameColorWarning = new Pen(Color.FromArgb(200, 170, 0));
        private Pen frameColorOK = new Pen(Color.FromArgb(50, 170, 50));
        private Pen frameColorCOM = new Pen(Color.FromArgb(80, 80, 80));
        private Pen singleEventColor = new Pen(Color.FromArgb(15, 120, 230));
        private Pen multipleEventColor = new Pen(Color.FromArgb(15, 180, 180));
        private SolidBrush highlighttext_bg_color = new SolidBrush(Color.FromArgb(160, Color.Black));
        /// <summary>
        /// Both fonts have identical settings. textFont draws the duration label and the loading
        /// text, and textFontHL draws the highlight block.
        /// </summary>
        private Font textFont = new Font("Arial", 7, FontStyle.Bold);
        private Font textFontHL = new Font("Arial", 7, FontStyle.Bold);

        //Printing
        RectangleF rect_f;
        /// <summary>
        /// rect_f and size_f are scratch values that Paint reuses to measure and place its text
        /// boxes.
        /// </summary>
        SizeF size_f;

        /// <summary>
        /// SetBoxView sets this rectangle and its visibility flag. Paint fills it half-transparent
        /// only while it is visible and the view is not loading.
        /// </summary>
        Rectangle box_view;
        bool box_view_visible;
        /// <summary>
        /// While true, Paint shows only a loading message, SetHighlight returns false without
        /// touching any layer, and GetElementAt returns false.
        /// </summary>
        public bool m_loading_state;
        #endregion
        #region Public Functions

        /// <summary>
        /// Constructor
        /// </summary>
        public cBitscopeView(cBitscopeView parent, Point location, Size size, long start_time, long duration)
        {
            // The list starts empty and is filled by the Resize call at the end of the
            // constructor.
            m_pixel = new List<sPixel>();
            m_child = null;
            m_parent = parent;
            if (m_parent != null)
                m_parent.m_child = this;

            //Selection
            m_selection_view_active = false;
            m_selection_view_visible = false;
            m_selection_view_start_time = 0;
            m_selection_view_stop_time = 0;
            // loading
            m_loading_state = false;

            // Runs after m_parent is assigned, so the parent receives this view's clamped window
            // as its selection right away. Because m_child is still null, nothing is passed
            // downward.
            Resize(location, size, start_time, duration);
        }

        /// <summary>
        /// The location and size are stored first, because the time overload calls
        /// CalculateWindowSize, which derives every rectangle from m_main_view.
        /// </summary>
        public void Resize(Point location, Size size, long start_time, long duration)
        {
            Resize(location, size);
            Resize(start_time, duration);
        }

        /// <summary>
        /// Moves or resizes the window without touching the time range. m_pixel is rebuilt
        /// here, so its length matches the new inner width.
        /// Paint stops at whichever is smaller.
        /// </summary>
        public void ResizeWindow(Point location, Size size)
        {
            // Keeps m_view_time and m_view_duration as they are. It recomputes the inner
            // rectangles and then one sPixel per new inner column, which produces more or fewer
            // data queries as the width changes.
            Resize(location, size);
            // resize window
            CalculateWindowSize();
            // resize segments
            CalculateWindowSegments();
        }

        /// <summary>
        /// Stores only the outer rectangle. The derived rectangles and m_pixel change only when
        /// CalculateWindowSize and CalculateWindowSegments run later, for example through
        /// ResizeWindow or Resize(long, long).
        /// </summary>
        public void Resize(Point location, Size size)
        {
            m_main_view.X = location.X;
            m_main_view.Y = location.Y;
            m_main_view.Width = size.Width;
            m_main_view.Height = size.Height;
        }

        public void Resize(long start_time, long duration)
        {
            // The absolute range is fetched on every call, so all clamping below uses the data
            // range current at that moment.
            m_max_view_start_time = cBitscopeData.GetAbsoluteStartTime();
            m_max_view_duration = cBitscopeData.GetAbsoluteDuration();

            // check values for max limit
            if (duration < 0 || duration > m_max_view_duration)
                duration = m_max_view_duration;
            // A negative or oversized duration becomes the full absolute duration. The window is
            // then shifted left so it does not end past the absolute end, and finally raised to
            // the absolute start. For example, with absolute start 1000 and duration 5000 (end
            // 6000), a request of start 5500 and duration 1000 becomes start 5000; a request of
            // start 200 becomes start 1000.
            if (start_time + duration > m_max_view_start_time + m_max_view_duration)
                start_time = m_max_view_start_time + m_max_view_duration - duration;
            if (start_time < m_max_view_start_time)
                start_time = m_max_view_start_time;

            // After these are stored, the child re-clamps its own window against the new absolute
            // range, and the parent receives this window as its selection. The child's Resize
            // calls SetSelection on this view rather than Resize, so the calls do not recurse
            // endlessly.
            m_view_time = start_time;
            m_view_duration = duration;

            // update childs
            if (m_child != null)
                m_child.Resize(m_child.m_view_time, m_child.m_view_duration);

            // update parent
            if (m_parent != null)
                m_parent.SetSelection(m_view_time, m_view_duration);

            // resize window
            CalculateWindowSize();
            // The child's Resize has already called SetSelection on this view, but before
            // CalculateWindowSize refreshed the inner rectangle. This second pass maps the
            // selection with the current geometry and window.
            CalculateSelectWindowSize();

            // resize segments
            CalculateWindowSegments();
        }

        /// <summary>
        /// Calculates all internal rectangles according to the main rectangle size
        /// </summary>
        private void CalculateWindowSize()
        {
            // Shrinks the main rectangle by 4 px on each side to get the outer border, then by 1
            // px more to get the inner area. For example, main (0,0,200×100) gives outer
            // (4,4,192×92) and inner (5,5,190×90). The button then sits at (183,83), which is
            // inside the inner area.
            m_main_outter_view = m_main_view;
            m_main_outter_view.Inflate(-4, -4);
            m_main_inner_view = m_main_outter_view;
            m_main_inner_view.Inflate(-1, -1);

            // Inner Right and Bottom are exclusive edges, so an offset of 12 with a size of 11
            // leaves a 1 px gap to the inner edge.
            m_button_view.X = m_main_inner_view.Right - 12;
            m_button_view.Y = m_main_inner_view.Bottom - 12;
            m_button_view.Width = 11;
            m_button_view.Height = 11;
        }
        
        
        /// <summary>
        /// Calculates the selection rectabgle
        /// </summary>
        private void CalculateSelectWindowSize()
        {
            // The selection is hidden when it lies wholly before the window, or when it starts at
            // or after the window end and stops after it. Otherwise it is mapped to columns and
            // clipped to the inner width.
            if (m_selection_view_active == true)
            {
                if (m_selection_view_start_time < m_view_time && m_selection_view_stop_time < m_view_time)
                {
                    m_selection_view_visible = false;
                    return;
                }
                // The start is compared with >=, so a selection beginning exactly at the window
                // end is also treated as outside.
                if (m_selection_view_start_time >= m_view_time + m_view_duration && m_selection_view_stop_time > m_view_time + m_view_duration)
                {
                    m_selection_view_visible = false;
                    return;
                }

                int width = m_main_inner_view.Width;
                // Converts times to columns with x = round((t − m_view_time) × width /
                // m_view_duration). w is the end column, not a width. For example, with view 1000,
                // duration 10000 and width 200, a selection of 3500..6000 gives x = 50 and w =
                // 100. Both are then clamped to 0..width.
                Int64 x = Convert.ToInt64(cNumbers.Round(Convert.ToDouble((m_selection_view_start_time - m_view_time) * width) / Convert.ToDouble(m_view_duration)));
                Int64 w = Convert.ToInt64(cNumbers.Round(Convert.ToDouble((m_selection_view_stop_time - m_view_time) * width) / Convert.ToDouble(m_view_duration)));
                if (x < 0)
                    x = 0;
                if (x > width)
                    x = width;
                if (w < 0)
                    w = 0;
                if (w > width)
                    w = width;

                // The selection box spans the inner width range [x, w) and leaves 12 px free at
                // the top and bottom. In the example above, its width is 100 − 50 = 50 columns.
                m_selection_view = m_main_inner_view;
                m_selection_view.Inflate(0, -12);
                m_selection_view.X += (int)x;
                // Because both ends were clamped to 0..width, a selection that runs past either
                // edge is cut off at that edge.
                m_selection_view.Width = (int)(w - x);

                m_selection_view_visible = true;
            }
            else
            {
                m_selection_view_visible = false;
            }
        }
        
        /// <summary>
        /// Calculates the different segments
        /// </summary>
        private void CalculateWindowSegments()
        {
            // Rebuilds the whole list, so its length equals the current inner width. With a zero
            // or negative width it stays empty.
            m_pixel.Clear();

            int width = m_main_inner_view.Width;
            double pixelsize = Convert.ToDouble(m_view_duration) / Convert.ToDouble(width);

            long now_start = m_view_time;
            for (int i = 0; i < width; i++)
            {
                long segment_start_time = now_start;
                // Each boundary is computed from m_view_time + round((i + 1) × pixelsize) rather
                // than by adding pixelsize step by step. This keeps columns contiguous and stops
                // rounding errors from adding up. For example, a duration of 1000 over width 3
                // gives boundaries 333, 667 and 1000, so the segment lengths are 333, 334 and 333.
                now_start = (Int64)cNumbers.Round((i + 1) * pixelsize) + m_view_time;
                long segment_duration = now_start - segment_start_time;

                // Each column asks cBitscopeData for its level, session, frame and time-event
                // summary over [segment_start_time, segment_start_time + segment_duration). The
                // results are written into the sPixel fields through ref.
                sPixel seg = new sPixel();
                cBitscopeData.GetLevelSegment(segment_start_time, segment_duration, ref seg.level);
                cBitscopeData.GetSessionSegment(segment_start_time, segment_duration, ref seg.session);
                cBitscopeData.GetFrameSegment(segment_start_time, segment_duration, ref seg.frame);
                cBitscopeData.GetTimeEventSegment(segment_start_time, segment_duration, ref seg.timeevent);
                m_pixel.Add(seg);
            }
        }

        public void SetSelection(long start_time, long duration)
        {
            // stop_time is exclusive; a start of 3500 with a duration of 2500 gives 6000.
            long stop_time = start_time + duration;
            // A selection is accepted only when it has a positive length and starts before the
            // absolute end, using the range from this view's last Resize. The stop is then cut to
            // the absolute end and the start raised to the absolute start. Any other input clears
            // the selection.
            if (duration > 0 && start_time < m_max_view_start_time + m_max_view_duration)
            {
                // check values for max limit
                if (stop_time > m_max_view_start_time + m_max_view_duration)
                    stop_time = m_max_view_start_time + m_max_view_duration;
                if (start_time < m_max_view_start_time)
                    start_time = m_max_view_start_time;

                m_selection_view_active = true;
                m_selection_view_start_time = start_time;
                m_selection_view_stop_time = stop_time;
            }
            else
            {
                // Setting the selection inactive makes CalculateSelectWindowSize hide it and
                // DrawSelectionView draw nothing.
                m_selection_view_active = false;
                m_selection_view_start_time = 0;
                m_selection_view_stop_time = 0;
            }
            CalculateSelectWindowSize();
        }
        
        /// <summary>
        /// Returns an empty string when both flags are true. A transmitter-only failure gets a
        /// single "*" and any receiver failure gets "**". The "multi master " wording appears only
        /// in transmitter messages, and only when both global mode flags are set.
        /// </summary>
        static string GetFrameHighlightAdditionalInfoInterframeTimings(bool transmitter_ok, bool receiver_ok)
        {
            string multi_master_info = "";
            if ((cGlobalProbit.EDITION2_MODE) && (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE))
                multi_master_info = "multi master ";

            if (!transmitter_ok)
            {
                if (!receiver_ok)
                    return "** (" + multi_master_info + "transmitter and receiver interframe time violation)";
                else
                    return "* (" + multi_master_info + "transmitter interframe time violation only)";
            }
            else if (!receiver_ok)
                return "** (receiver interframe time violation only)";

            return "";
        }

        /// <summary>
        /// logical_bits_ok defaults to true, and among the shown callers only the
        /// cGlobalProbit.EDITION2_MODE false paths pass it. When it is false the result is never
        /// empty: even with both timing flags true it reports the logical violations.
        /// </summary>
        static string GetFrameHighlightAdditionalInfoBitTimings(bool transmitter_ok, bool receiver_ok, bool logical_bits_ok = true)
        {
            string multi_master_info = "";
            if ((cGlobalProbit.EDITION2_MODE) && (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE))
                multi_master_info = "multi master ";

            // The prefix follows the same rule as the interframe text: "*" when only the
            // transmitter fails, "**" when the receiver fails or only logical bits fail.
            if (!logical_bits_ok)
            {
                if (!transmitter_ok)
                {
                    if (!receiver_ok)
                        return "** (contains " + multi_master_info + "transmitter and receiver bit time violations + logical bit time violations)";
                    else
                        return "* (contains " + multi_master_info + "transmitter bit time violations only + logical bit time violations)";
                }
                else if (!receiver_ok)
                    return "** (contains receiver bit time violations only + logical bit time violations)";

                return "** (contains logical bit time violations only)";
            }
            else
            {
                if (!transmitter_ok)
                {
                    if (!receiver_ok)
                        return "** (contains " + multi_master_info + "transmitter and receiver bit time violations)";
                    else
                        return "* (contains " + multi_master_info + "transmitter bit time violations only)";
                }
                else if (!receiver_ok)
                    return "** (contains receiver bit time violations only)";
            }

            return "";
        }

        /// <summary>
        /// Builds the note shown after a level's duration. For LOW levels it reports a
        /// bit-violation section first; otherwise it reports a transmitter violation when the
        /// duration passes none of the three CheckDurationEqualBetween range checks.
        /// </summary>
        static string GetLevelHighlightAdditionalInfoBitTimings(
            bool is_bit_violation_section, long level_duration, eLevel level, 
            double min_first_half, double max_first_half,
            double min_last_half, double max_last_half,
            double min_double_half, double max_double_half,
            double min_stopcondition
            )
        {
            string multi_master_info = "";
            if ((cGlobalProbit.EDITION2_MODE) && (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE))
                multi_master_info = "multi master ";

            if (level == eLevel.LOW)
            {
                if (is_bit_violation_section)
                    return " (bit time violation)";
                else if ((!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualBetween((ulong)level_duration, min_first_half, max_first_half))
                    && (!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualBetween((ulong)level_duration, min_last_half, max_last_half))
                    && (!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualBetween((ulong)level_duration, min_double_half, max_double_half)))
                    return " (at least " + multi_master_info + "transmitter bit time violation)";
            }
            else
            {
                // Every level other than LOW is checked in this order: OVERFLOW, then the
                // violation section, then the three ranges. In this branch a duration that passes
                // CheckDurationEqualOrMore against min_stopcondition is not reported, even if it
                // fits none of the three ranges.
                if (level == eLevel.OVERFLOW)
                    return " (overflow error)";
                else if (is_bit_violation_section)
                    return " (bit time violation)";
                else if ((!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualBetween((ulong)level_duration, min_first_half, max_first_half))
                    && (!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualBetween((ulong)level_duration, min_last_half, max_last_half))
                    && (!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualBetween((ulong)level_duration, min_double_half, max_double_half))
                    && (!ProbitConstants.DALI.Timings2.cDALITimings2.CheckDurationEqualOrMore((ulong)level_duration, min_stopcondition)))
                    return " (at least " + multi_master_info + "transmitter bit time violation)";
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the highlight of every shown layer from the single column under the pointer,
        /// and returns true when any layer's reference range differs from before. A point outside
        /// the inner view clears all layers. That counts as a change only if something was
        /// highlighted before.
        /// </summary>
        public bool SetHighlight(int x, int y)
        {
            if (m_loading_state)
                return false;

            // Each layer's state is copied before it is cleared, so the Equals comparisons at the
            // end can detect a change. Any layer that is hidden or has no valid indices in this
            // column stays cleared.
            cHighlightInfo orig_time_event_hlinfo = m_time_event_layer.m_highlight_info.GetCopy();
            m_time_event_layer.m_highlight_info.Clear();
            cHighlightInfo orig_frame_hlinfo = m_frame_layer.m_highlight_info.GetCopy();
            m_frame_layer.m_highlight_info.Clear();
            cHighlightInfo orig_session_hlinfo = m_session_layer.m_highlight_info.GetCopy();
            m_session_layer.m_highlight_info.Clear();
            cHighlightInfo orig_state_hlinfo = m_level_layer.m_highlight_info.GetCopy();
            m_level_layer.m_highlight_info.Clear();
            // IsInView uses the window coordinates; GetInView then turns x into the m_pixel index
            // by subtracting the inner view's X.
            if (IsInView(x, y))
            {
                int width = 0, height = 0;
                // Only the converted x and y are used here; width and height receive the inner
                // size but are not read.
                GetInView(ref x, ref y, ref width, ref height);

                //Highlight
                m_fallback_highlight_x = x;
                if (m_time_event_layer.m_show == true)
                {
                    int ref_start_index = m_pixel[x].timeevent.ref_start_index;
                    int ref_end_index = m_pixel[x].timeevent.ref_end_index;
                    if (ref_start_index >= 0 && ref_end_index >= 0)
                    {
                        m_time_event_layer.m_highlight_info.m_reference = ref_start_index;
                        m_time_event_layer.m_highlight_info.m_reference_end = ref_end_index;

                        // EVENT shows start time and detection duration, then the event source and
                        // "true" or "false" depending on whether event_data is nonzero.
                        // MULTIPLE_EVENTS and any other value get fixed texts.
                        switch (m_pixel[x].timeevent.time_event)
                        {
                            case eTimeEvent.EVENT:
                                string text = " is set false";
                                if (m_pixel[x].timeevent.event_data != 0)
                                    text = " is set true";

                                // Passing null for the clock time makes PrintTimeDuration show the
                                // bracketed timestamp followed by the bracketed duration, for
                                // example "[00:00:01.000::000] [00:00:00.002::500µs]".
                                m_time_event_layer.m_highlight_info.m_text = PrintTimeDuration(null, m_pixel[x].timeevent.start_time, m_pixel[x].timeevent.detection_duration, null)
                                    + "\r\n" + m_pixel[x].timeevent.event_source.ToString() + text;
                                break;
                            case eTimeEvent.MULTIPLE_EVENTS:
                                m_time_event_layer.m_highlight_info.m_text = "multiple events";
                                break;
                            default:
                                m_time_event_layer.m_highlight_info.m_text = "n.a.";
                                break;
                        }
                    }
                }
                if (m_frame_layer.m_show == true)
                {
                    int ref_start_index = m_pixel[x].frame.ref_start_index;
                    int ref_end_index = m_pixel[x].frame.ref_end_index;
                    if (ref_start_index >= 0 && ref_end_index >= 0)
                    {
                        m_frame_layer.m_highlight_info.m_reference = ref_start_index;
                        m_frame_layer.m_highlight_info.m_reference_end = ref_end_index;

                        // The forward and backward frame cases all build the same text layout: a
                        // time line with the interframe note, a line with the frame hex and the
                        // bit-timing note, then a decoded or evaluation line.
                        // cGlobalProbit.EDITION2_MODE picks the helper classes and validity flags.
                        // In that mode, MULTI_MASTER_TRANSMITTER_MODE swaps the transmitter flags
                        // for the multi-transmitter ones.
                        switch (m_pixel[x].frame.frame)
                        {
                            case eFrame.FF:
                                {
                                    string print_hex = "";
                                    string print_ascii = "";
                                    string addinfo_timings = "";
                                    string addinfo_bittimings = "";
                                    // Only the path with cGlobalProbit.EDITION2_MODE false passes
                                    // the logical-bits flag, so only that path can add the logical
                                    // bit time violation note.
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        ProbitConstants.DALI.Helper2.cDALIHelper2.PrintForwardFrame(m_pixel[x].frame.frame_data, m_pixel[x].frame.ff_device_type, ref print_hex, ref print_ascii);
                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                        else
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                    }
                                    else
                                    {
                                        ProbitConstants.DALI.Constants.cDALIConstants.PrintForwardFrame(m_pixel[x].frame.frame_data, m_pixel[x].frame.ff_device_type, ref print_hex, ref print_ascii);
                                        addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed1_interframe_timing, m_pixel[x].frame.valid_receiver_ed1_interframe_timing);
                                        addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_logical_bits);
                                    }

                                    // The frame_data hex is padded to the frame width, so a 16-bit
                                    // frame always shows four digits, for example 0x00A5.
                                    m_frame_layer.m_highlight_info.m_text = PrintTimeDuration(m_pixel[x].frame.time, m_pixel[x].frame.start_timestamp, null, m_pixel[x].frame.delta)
                                        + addinfo_timings
                                        + "\r\n16 bit frame: 0x" + m_pixel[x].frame.frame_data.ToString("X4")
                                        + addinfo_bittimings
                                        + "\r\n" + print_hex + " / " + print_ascii;
                                        break;
                                }

                            case eFrame.FF24:
                                {
                                    string print_hex = "";
                                    string print_ascii = "";
                                    string addinfo_timings = "";
                                    string addinfo_bittimings = "";
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        // The first helper whose predicate matches the frame
                                        // decodes it. If none matches, print_hex and print_ascii
                                        // stay empty and the last line reads " / ".
                                        if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(m_pixel[x].frame.frame_data))
                                            ProbitConstants.DALI.Helper2.cDALIHelper3.PrintForwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                        else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(m_pixel[x].frame.frame_data))
                                            ProbitConstants.DALI.Helper2.cDALIHelper4.PrintForwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                        else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(m_pixel[x].frame.frame_data))
                                            ProbitConstants.DALI.Helper2.cDALIHelper5.PrintForwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                        else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(m_pixel[x].frame.frame_data))
                                            ProbitConstants.DALI.Helper2.cDALIHelper6.PrintForwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);

                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                        else
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                    }
                                    else
                                    {
                                        // With cGlobalProbit.EDITION2_MODE off, no decoder runs
                                        // for a 24-bit frame, so the decoded line is only " / ".
                                        addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed1_interframe_timing, m_pixel[x].frame.valid_receiver_ed1_interframe_timing);
                                        addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_logical_bits);
                                    }

                                    m_frame_layer.m_highlight_info.m_text = PrintTimeDuration(m_pixel[x].frame.time, m_pixel[x].frame.start_timestamp, null, m_pixel[x].frame.delta)
                                        + addinfo_timings
                                        + "\r\n24 bit frame: 0x" + m_pixel[x].frame.frame_data.ToString("X6")
                                        + addinfo_bittimings
                                        + "\r\n" + print_hex + " / " + print_ascii;
                                    break;
                                }
                            case eFrame.FF32:
                                {
                                    string print_hex = "";
                                    string print_ascii = "";
                                    string addinfo_timings = "";
                                    string addinfo_bittimings = "";
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        // 32-bit frames have a single decoder; with
                                        // cGlobalProbit.EDITION2_MODE off the decoded line again
                                        // stays " / ".
                                        ProbitConstants.DALI.Helper2.cDALIHelper7.PrintForwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                        else
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                    }
                                    else
                                    {
                                        addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed1_interframe_timing, m_pixel[x].frame.valid_receiver_ed1_interframe_timing);
                                        addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_logical_bits);
                                    }

                                    m_frame_layer.m_highlight_info.m_text = PrintTimeDuration(m_pixel[x].frame.time, m_pixel[x].frame.start_timestamp, null, m_pixel[x].frame.delta)
                                        + addinfo_timings
                                        + "\r\n32 bit frame: 0x" + m_pixel[x].frame.frame_data.ToString("X8")
                                        + addinfo_bittimings
                                        + "\r\n" + print_hex + " / " + print_ascii;
                                    break;
                                }

                            case eFrame.UF:
                                {
                                    string addinfo_timings = "";
                                    string addinfo_bittimings = "";
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                        else
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                    }
                                    else
                                    {
                                        addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed1_interframe_timing, m_pixel[x].frame.valid_receiver_ed1_interframe_timing);
                                        addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_logical_bits);
                                    }

                                    // The hex width follows frame_data_size: up to 8 bits gives
                                    // two digits, up to 16 gives four, up to 24 gives six, and
                                    // anything larger gives eight. For example, a 12-bit frame is
                                    // shown with X4. This case adds no decoded line.
                                    string formatted = "";
                                    if (m_pixel[x].frame.frame_data_size <= 8)
                                        formatted = m_pixel[x].frame.frame_data.ToString("X2");
                                    else if (m_pixel[x].frame.frame_data_size <= 16)
                                        formatted = m_pixel[x].frame.frame_data.ToString("X4");
                                    else if (m_pixel[x].frame.frame_data_size <= 24)
                                        formatted = m_pixel[x].frame.frame_data.ToString("X6");
                                    else if (m_pixel[x].frame.frame_data_size <= 32)
                                        formatted = m_pixel[x].frame.frame_data.ToString("X8");
                                    else
                                        formatted = m_pixel[x].frame.frame_data.ToString("X8");

                                    m_frame_layer.m_highlight_info.m_text = PrintTimeDuration(m_pixel[x].frame.time, m_pixel[x].frame.start_timestamp, null, m_pixel[x].frame.delta)
                                        + addinfo_timings
                                        + "\r\n" + m_pixel[x].frame.frame_data_size
                                        + " bit unknown frame: 0x" + formatted
                                        + addinfo_bittimings;
                                    break;
                                }

                            case eFrame.BF:
                                {
                                    string print_hex = "";
                                    string print_ascii = "";
                                    string addinfo_evaluation = "";
                                    string addinfo_timings = "";
                                    string addinfo_bittimings = "";
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        if (m_pixel[x].frame.bf_prev_frame_data_size == 24)
                                        {
                                            if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper3.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                            else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper4.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                            else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper5.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                            else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper6.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);

                                        }
                                        else if (m_pixel[x].frame.bf_prev_frame_data_size == 32)
                                            ProbitConstants.DALI.Helper2.cDALIHelper7.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);
                                        else
                                            ProbitConstants.DALI.Helper2.cDALIHelper2.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);

                                        // The evaluation text depends on the size of the frame
                                        // before this backward frame. A 24-bit previous frame is
                                        // routed by the same predicates as forward frames, 32 bits
                                        // goes to cDALIHelper7, and 16 bits also passes the device
                                        // type. Any other size leaves the evaluation empty.
                                        if (m_pixel[x].frame.bf_prev_frame_data_size == 24)
                                        {
                                            if (ProbitConstants.DALI.Helper2.cDALIHelper3.IsDeviceCommandFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper3.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, out addinfo_evaluation);
                                            else if (ProbitConstants.DALI.Helper2.cDALIHelper4.IsInstanceCommandFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper4.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, out addinfo_evaluation);
                                            else if (ProbitConstants.DALI.Helper2.cDALIHelper5.IsFeatureCommandFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper5.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, out addinfo_evaluation);
                                            else if (ProbitConstants.DALI.Helper2.cDALIHelper6.IsEventFrame(m_pixel[x].frame.bf_prev_frame_data))
                                                ProbitConstants.DALI.Helper2.cDALIHelper6.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, out addinfo_evaluation);

                                        }
                                        else if (m_pixel[x].frame.bf_prev_frame_data_size == 32)
                                            ProbitConstants.DALI.Helper2.cDALIHelper7.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, out addinfo_evaluation);
                                        else if (m_pixel[x].frame.bf_prev_frame_data_size == 16)
                                            ProbitConstants.DALI.Helper2.cDALIHelper2.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, m_pixel[x].frame.bf_prev_frame_device_type, out addinfo_evaluation);

                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                        else
                                        {
                                            addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed2_interframe_timing, m_pixel[x].frame.valid_receiver_ed2_interframe_timing);
                                            addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed2_bit_timings, m_pixel[x].frame.valid_receiver_ed2_bit_timings);
                                        }
                                    }
                                    else
                                    {
                                        ProbitConstants.DALI.Constants.cDALIConstants.PrintBackwardFrame(m_pixel[x].frame.frame_data, out print_hex, out print_ascii);

                                        // With cGlobalProbit.EDITION2_MODE off, an evaluation is
                                        // made only after a 16-bit previous frame. A non-empty
                                        // result gets a trailing line break, so the text ends in a
                                        // blank line.
                                        if (m_pixel[x].frame.bf_prev_frame_data_size == 16)
                                        {
                                            ProbitConstants.DALI.Constants.cDALIConstants.PrintBackwardFrameEvaluation(m_pixel[x].frame.frame_data, m_pixel[x].frame.bf_prev_frame_data, m_pixel[x].frame.bf_prev_frame_device_type, out addinfo_evaluation);
                                            if (!String.IsNullOrEmpty(addinfo_evaluation))
                                                addinfo_evaluation += "\r\n";
                                        }

                                        addinfo_timings = GetFrameHighlightAdditionalInfoInterframeTimings(m_pixel[x].frame.valid_transmitter_ed1_interframe_timing, m_pixel[x].frame.valid_receiver_ed1_interframe_timing);
                                        addinfo_bittimings = GetFrameHighlightAdditionalInfoBitTimings(m_pixel[x].frame.valid_transmitter_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_bit_timings, m_pixel[x].frame.valid_receiver_ed1_logical_bits);
                                    }

                                    // The text ends with the evaluation rather than a decoded
                                    // line, so an empty evaluation leaves a trailing line break.
                                    m_frame_layer.m_highlight_info.m_text = PrintTimeDuration(m_pixel[x].frame.time, m_pixel[x].frame.start_timestamp, null, m_pixel[x].frame.delta)
                                        + addinfo_timings
                                        + "\r\n8 bit frame: 0x" + m_pixel[x].frame.frame_data.ToString("X2")
                                        + addinfo_bittimings
                                        + "\r\n" + addinfo_evaluation;
                                    break;
                                }

                            // A framing error has no timing notes, only its time line and a fixed
                            // label. COM and unknown values get fixed texts without any time.
                            case eFrame.FE:
                                m_frame_layer.m_highlight_info.m_text = PrintTimeDuration(m_pixel[x].frame.time, m_pixel[x].frame.start_timestamp, null, m_pixel[x].frame.delta)
                                    + "\r\nFraming error";
                                break;
                            case eFrame.COM:
                                m_frame_layer.m_highlight_info.m_text = "multiple frames";
                                break;
                            default:
                                m_frame_layer.m_highlight_info.m_text = "n.a.";
                                break;
                        }
                    }
                }
                if (m_session_layer.m_show == true)
                {
                    int ref_start_index = m_pixel[x].session.ref_start_index;
                    int ref_end_index = m_pixel[x].session.ref_end_index;
                    if (ref_start_index >= 0 && ref_end_index >= 0)
                    {
                        m_session_layer.m_highlight_info.m_reference = ref_start_index;
                        m_session_layer.m_highlight_info.m_reference_end = ref_end_index;

                        // Each session value maps to a fixed label; any other value gets "n.a.".
                        switch (m_pixel[x].session.session)
                        {
                            case eSession.SYSTEM:
                                m_session_layer.m_highlight_info.m_text = "system session";
                                break;
                            case eSession.APPLICATION:
                                m_session_layer.m_highlight_info.m_text = "application session";
                                break;
                            case eSession.SYSTEM_AND_APPLICATION:
                                m_session_layer.m_highlight_info.m_text = "system and application session";
                                break;
                            default:
                                m_session_layer.m_highlight_info.m_text = "n.a.";
                                break;
                        }
                    }
                }

                if (m_level_layer.m_show == true)
                {
                    int ref_start_index = m_pixel[x].level.ref_start_index;
                    int ref_end_index = m_pixel[x].level.ref_end_index;
                    if (ref_start_index >= 0 && ref_end_index >= 0)
                    {
                        m_level_layer.m_highlight_info.m_reference = ref_start_index;
                        m_level_layer.m_highlight_info.m_reference_end = ref_end_index;

                        // The end index plus 1 is passed, so the inclusive range [m_reference,
                        // m_reference_end] is handed to GetDuration as a range with an exclusive
                        // end. A null result is shown as a dashed placeholder below.
                        long? duration = cBitscopeData.GetDuration(m_level_layer.m_highlight_info.m_reference, m_level_layer.m_highlight_info.m_reference_end + 1);

                        string addinfo_bittimings = "";

                        if (duration != null)
                        {
                            // The level note depends on the frame type of the same column, even
                            // when the frame layer is hidden. Columns whose frame type is none of
                            // the listed ones get no note.
                            switch(m_pixel[x].frame.frame)
                            {
                                case eFrame.FF:
                                case eFrame.FF24:
                                case eFrame.FF32:
                                case eFrame.BF:
                                case eFrame.UF:
                                case eFrame.FE:
                                {
                                        // This is true only for framing-error frames whose
                                        // bit-time-violation window [start, start + duration)
                                        // contains the level's start time. It matches the column
                                        // test that Paint uses to choose the BTV colour.
                                        bool is_bit_violation_section =
                                            ((m_pixel[x].frame.frame == eFrame.FE)
                                            && (m_pixel[x].level.start_time >= m_pixel[x].frame.bit_time_violation_start_time)
                                            && (m_pixel[x].level.start_time < (m_pixel[x].frame.bit_time_violation_start_time + m_pixel[x].frame.bit_time_violation_duration)));

                                        // Each mode passes its own constant limits in the
                                        // parameter order of
                                        // GetLevelHighlightAdditionalInfoBitTimings: three min/max
                                        // pairs, then the stop-condition minimum.
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                                addinfo_bittimings = GetLevelHighlightAdditionalInfoBitTimings(
                                                    is_bit_violation_section, duration.Value, m_pixel[x].level.level, 
                                                    400, 433.3, 400, 433.3, 800, 866.7, 2450);
                                            else
                                                addinfo_bittimings = GetLevelHighlightAdditionalInfoBitTimings(
                                                    is_bit_violation_section, duration.Value, m_pixel[x].level.level, 
                                                    366.7, 466.7, 366.7, 466.7, 733.3, 933.3, 2450);
                                        }
                                        else
                                            addinfo_bittimings = GetLevelHighlightAdditionalInfoBitTimings(
                                                is_bit_violation_section, duration.Value, m_pixel[x].level.level, 
                                                333.3, 500, 333.3, 500, 666.7, 1000, 1500);
                                        break;
                                }
                            }
                        }

                        // PrintTime(0) gives "00:00:00.000::000", and replacing every '0' with '-'
                        // turns it into "--:--:--.---::---". This keeps the same width as a real
                        // time.
                        if (duration == null)
                            m_level_layer.m_highlight_info.m_text = PrintTime(0).Replace("0", "-") + "µs" + addinfo_bittimings;
                        else
                            m_level_layer.m_highlight_info.m_text = PrintTime(duration.Value) + "µs" + addinfo_bittimings;
                    }
                }
            }
            // returns true if the highlight message has changed
            bool changed = !(m_level_layer.m_highlight_info.Equals(orig_state_hlinfo)
                && (m_session_layer.m_highlight_info.Equals(orig_session_hlinfo))
                && (m_frame_layer.m_highlight_info.Equals(orig_frame_hlinfo))
                && (m_time_event_layer.m_highlight_info.Equals(orig_time_event_hlinfo)));
            // Only the reference ranges are compared, so a new text over the same range does not
            // count as a change.
            return changed;
        }

        /// <summary>
        /// Highlights a span of the level layer between two points. Only that layer is cleared and
        /// rebuilt, and only its change is reported. No bit-timing note is added, because
        /// addinfo_bittimings stays empty.
        /// </summary>
        public bool SetHighlight(int start_x, int start_y, int end_x, int end_y)
        {
            if (m_loading_state)
                return false;

            //set start and end correct
            if (start_x >= end_x)
            {
                int help = start_x;
                start_x = end_x;
                end_x = help;

                help = start_y;
                start_y = end_y;
                end_y = help;
            }

            cHighlightInfo orig_state_hlinfo = m_level_layer.m_highlight_info.GetCopy();
            m_level_layer.m_highlight_info.Clear();
            // Both endpoints must lie inside the inner view; otherwise the level highlight stays
            // cleared.
            if (IsInView(start_x, start_y) && IsInView(end_x, end_y))
            {
                int width_start = 0, height_start = 0, width_end = 0, height_end = 0;
                GetInView(ref start_x, ref start_y, ref width_start, ref height_start);
                GetInView(ref end_x, ref end_y, ref width_end, ref height_end);

                //Highlight
                m_fallback_highlight_x = start_x;
                if (m_level_layer.m_show == true)
                {
                    int ref_start_index = m_pixel[start_x].level.ref_start_index;
                    // A column without a complete start index falls back to ref_first_found_index,
                    // and the end column does the same below. If both are still negative, no
                    // highlight is set.
                    if (ref_start_index < 0)
                        ref_start_index = m_pixel[start_x].level.ref_first_found_index; // use first found index if start index is not valid

                    int ref_end_index = m_pixel[end_x].level.ref_end_index;
                    if (ref_end_index < 0)
                        ref_end_index = m_pixel[end_x].level.ref_first_found_index; // use fist found index if end index is not valid

                    if (ref_start_index >= 0 && ref_end_index >= 0)
                    {
                        m_level_layer.m_highlight_info.m_reference = ref_start_index;
                        m_level_layer.m_highlight_info.m_reference_end = ref_end_index;

                        long? duration = cBitscopeData.GetDuration(m_level_layer.m_highlight_info.m_reference, m_level_layer.m_highlight_info.m_reference_end + 1);

                        // This stays empty in the range version, so the text is only the formatted
                        // duration followed by "µs".
                        string addinfo_bittimings = "";

                        if (duration == null)
                            m_level_layer.m_highlight_info.m_text = PrintTime(0).Replace("0", "-") + "µs" + addinfo_bittimings;
                        else
                            m_level_layer.m_highlight_info.m_text = PrintTime(duration.Value) + "µs" + addinfo_bittimings;
                    }
                }
            }
            // returns true if the highlight message has changed
            bool changed = !(m_level_layer.m_highlight_info.Equals(orig_state_hlinfo));
            // Only the level layer is compared; any highlights on the other layers remain from the
            // last single-point SetHighlight.
            return changed;
        }

        /// <summary>
        /// Looks up the data element under a point on the first shown layer, using the column's
        /// ref_start_index. reference_layer is reset to NONE first and is written even when the
        /// method returns false.
        /// </summary>
        internal bool GetElementAt(int x, int y, ref cTimeElement reference_element, ref eLayer reference_layer)
        {
            int index = -1;
            reference_layer = eLayer.NONE;
            if (IsInView(x, y))
            {
                int width = 0, height = 0;
                GetInView(ref x, ref y, ref width, ref height);

                // The else-if chain gives time events priority over frames, frames over sessions,
                // and sessions over levels. A column that has nothing on the chosen layer yields a
                // negative index, even if a lower layer has data there.
                if (m_time_event_layer.m_show == true)
                {
                    index = m_pixel[x].timeevent.ref_start_index;
                    reference_layer = eLayer.TIME_EVENT;
                }
                else if (m_frame_layer.m_show == true)
                {
                    index = m_pixel[x].frame.ref_start_index;
                    reference_layer = eLayer.FRAME;
                }
                else if (m_session_layer.m_show == true)
                {
                    index = m_pixel[x].session.ref_start_index;
                    reference_layer = eLayer.SESSION;
                }
                else if (m_level_layer.m_show == true)
                {
                    index = m_pixel[x].level.ref_start_index;
                    reference_layer = eLayer.LEVEL;
                }
            }

            // Succeeds only when not loading, a layer was chosen, the index is zero or greater,
            // and cBitscopeData.GetElement fills the element.
            if ((!m_loading_state) && (reference_layer != eLayer.NONE) && (index >= 0) && (cBitscopeData.GetElement(reference_layer, index, ref reference_element)))
                return true;
            return false;
        }

        /// <summary>
        /// Draws in this order: sunken frame and black fill, then per column the highlight test,
        /// session, frame and time-event backgrounds, highlight brightening and the level trace.
        /// After that come the outer border, the selection, the duration label, the highlight block
        /// and the box, or the loading text instead. The add/remove button is drawn last. A null
        /// Graphics draws nothing.
        /// </summary>
        public void Paint(Graphics graph)
        {
            // Both colours are reset at the start of every paint, so state from an earlier pass
            // does not carry into the first column.
            last_background_color = Color.Black;
            lineoutColor = Color.Black;
            if (graph != null)
            {

                ControlPaint.DrawBorder3D(graph, m_main_view, Border3DStyle.Sunken);

                graph.FillRectangle(backgroundColor, m_main_inner_view);

                int width = m_main_inner_view.Width;
                int height = m_main_inner_view.Height;
                int x_start = m_main_inner_view.X;
                int y_start = m_main_inner_view.Y;

                int line1 = (int)cNumbers.Round(height * 0.2) + y_start;
                int line2 = (int)cNumbers.Round(height * 0.5) + y_start;
                int line3 = (int)cNumbers.Round(height * 0.8) + y_start;
                int y_first_limit = (int)cNumbers.Round(height * 0.0) + y_start;
                int y_last_limit = (int)cNumbers.Round(height * 1.0) + y_start;

                // Clears the per-paint matching state, so the anchor columns found below belong to
                // this pass only.
                m_time_event_layer.m_highlight_info.ClearTemp();
                m_frame_layer.m_highlight_info.ClearTemp();
                m_session_layer.m_highlight_info.ClearTemp();
                m_level_layer.m_highlight_info.ClearTemp();

                if (!m_loading_state)
                {
                    //Calculation and draw
                    eLevel old_level = eLevel.UNKNOWN;
                    // Bounded by both m_pixel.Count and width.
                    for (int x = 0; x < m_pixel.Count && x < width; x++)
                    {
                        if (m_time_event_layer.m_show == true)
                            m_time_event_layer.m_highlight_info.DetermineIfHighlightIsRequired(x, m_pixel[x].timeevent.ref_start_index, m_pixel[x].timeevent.ref_end_index);
                        if (m_frame_layer.m_show == true)
                            m_frame_layer.m_highlight_info.DetermineIfHighlightIsRequired(x, m_pixel[x].frame.ref_start_index, m_pixel[x].frame.ref_end_index);
                        if (m_session_layer.m_show == true)
                            m_session_layer.m_highlight_info.DetermineIfHighlightIsRequired(x, m_pixel[x].session.ref_start_index, m_pixel[x].session.ref_end_index);
                        if (m_level_layer.m_show == true)
                        {
                            // A column without a complete range is tested using
                            // ref_first_found_index as both start and end, so it matches when that
                            // single index lies inside the highlighted range.
                            if (m_pixel[x].level.ref_start_index >= 0 && m_pixel[x].level.ref_end_index >= 0)
                                m_level_layer.m_highlight_info.DetermineIfHighlightIsRequired(x, m_pixel[x].level.ref_start_index, m_pixel[x].level.ref_end_index);
                            else
                                m_level_layer.m_highlight_info.DetermineIfHighlightIsRequired(x, m_pixel[x].level.ref_first_found_index, m_pixel[x].level.ref_first_found_index);
                        }

                        if (m_session_layer.m_show == true)
                        {
                            // Draws a full-height line in the column's session colour. SYSTEM uses
                            // the grey nosessionColor, and both APPLICATION values use
                            // sessionColor. Any other value draws nothing and records black.
                            switch (m_pixel[x].session.session)
                            {
                                case eSession.SYSTEM:
                                    graph.DrawLine(nosessionColor, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                    last_background_color = nosessionColor.Color;
                                    break;
                                case eSession.APPLICATION:
                                    graph.DrawLine(sessionColor, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                    last_background_color = sessionColor.Color;
                                    break;
                                case eSession.SYSTEM_AND_APPLICATION:
                                    graph.DrawLine(sessionColor, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                    last_background_color = sessionColor.Color;
                                    break;
                                default:
                                    last_background_color = Color.Black;
                                    break;
                            }
                        }
                        if (m_frame_layer.m_show == true)
                        {
                            // Frame colours depend on the validity flags. Fully valid frames get
                            // frameColorOK, a receiver failure gets frameColorError, and a
                            // transmitter-only failure gets frameColorWarning. Frame types not
                            // listed in this switch leave the session colour as it is.
                            switch (m_pixel[x].frame.frame)
                            {
                                case eFrame.BF:
                                case eFrame.FF:
                                case eFrame.FF24:
                                case eFrame.FF32:
                                    // In cGlobalProbit.EDITION2_MODE the warning branch is reached
                                    // only when both receiver flags pass, so one of the
                                    // transmitter flags must have failed.
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            if ((m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing && m_pixel[x].frame.valid_receiver_ed2_interframe_timing
                                             && m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings
                                             && m_pixel[x].frame.valid_receiver_ed2_bit_timings))
                                            {
                                                graph.DrawLine(frameColorOK, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorOK.Color;
                                            }
                                            else if (!(m_pixel[x].frame.valid_receiver_ed2_bit_timings && m_pixel[x].frame.valid_receiver_ed2_interframe_timing))
                                            {
                                                graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorError.Color;
                                            }
                                            else
                                            {
                                                graph.DrawLine(frameColorWarning, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorWarning.Color;
                                            }
                                        }
                                        else
                                        {
                                            if ((m_pixel[x].frame.valid_transmitter_ed2_interframe_timing && m_pixel[x].frame.valid_receiver_ed2_interframe_timing
                                             && m_pixel[x].frame.valid_transmitter_ed2_bit_timings
                                             && m_pixel[x].frame.valid_receiver_ed2_bit_timings))
                                            {
                                                graph.DrawLine(frameColorOK, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorOK.Color;
                                            }
                                            else if (!(m_pixel[x].frame.valid_receiver_ed2_bit_timings && m_pixel[x].frame.valid_receiver_ed2_interframe_timing))
                                            {
                                                graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorError.Color;
                                            }
                                            else
                                            {
                                                graph.DrawLine(frameColorWarning, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorWarning.Color;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With cGlobalProbit.EDITION2_MODE off there is no warning
                                        // state: all five flags, including logical bits, must pass
                                        // for OK; anything else is drawn as an error.
                                        if ((m_pixel[x].frame.valid_transmitter_ed1_interframe_timing && m_pixel[x].frame.valid_receiver_ed1_interframe_timing
                                         && m_pixel[x].frame.valid_transmitter_ed1_bit_timings
                                         && m_pixel[x].frame.valid_receiver_ed1_bit_timings && m_pixel[x].frame.valid_receiver_ed1_logical_bits))
                                        {
                                            graph.DrawLine(frameColorOK, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                            last_background_color = frameColorOK.Color;
                                        }
                                        else
                                        {
                                            graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                            last_background_color = frameColorError.Color;
                                        }
                                    }
                                    break;
                                // Unknown frames use the same tests as other frames, but fully
                                // valid ones are drawn in frameColorOther instead of frameColorOK.
                                case eFrame.UF:
                                    if (cGlobalProbit.EDITION2_MODE)
                                    {
                                        if (cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE)
                                        {
                                            if ((m_pixel[x].frame.valid_multi_transmitter_ed2_interframe_timing && m_pixel[x].frame.valid_receiver_ed2_interframe_timing
                                             && m_pixel[x].frame.valid_multi_transmitter_ed2_bit_timings
                                             && m_pixel[x].frame.valid_receiver_ed2_bit_timings))
                                            {
                                                graph.DrawLine(frameColorOther, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorOther.Color;
                                            }
                                            else if (!(m_pixel[x].frame.valid_receiver_ed2_bit_timings && m_pixel[x].frame.valid_receiver_ed2_interframe_timing))
                                            {
                                                graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorError.Color;
                                            }
                                            else
                                            {
                                                graph.DrawLine(frameColorWarning, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorWarning.Color;
                                            }
                                        }
                                        else
                                        {
                                            if ((m_pixel[x].frame.valid_transmitter_ed2_interframe_timing && m_pixel[x].frame.valid_receiver_ed2_interframe_timing
                                             && m_pixel[x].frame.valid_transmitter_ed2_bit_timings
                                             && m_pixel[x].frame.valid_receiver_ed2_bit_timings))
                                            {
                                                graph.DrawLine(frameColorOther, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorOther.Color;
                                            }
                                            else if (!(m_pixel[x].frame.valid_receiver_ed2_bit_timings && m_pixel[x].frame.valid_receiver_ed2_interframe_timing))
                                            {
                                                graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorError.Color;
                                            }
                                            else
                                            {
                                                graph.DrawLine(frameColorWarning, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                                last_background_color = frameColorWarning.Color;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if ((m_pixel[x].frame.valid_transmitter_ed1_interframe_timing && m_pixel[x].frame.valid_receiver_ed1_interframe_timing
                                         && m_pixel[x].frame.valid_transmitter_ed1_bit_timings
                                         && m_pixel[x].frame.valid_receiver_ed1_bit_timings && m_pixel[x].frame.valid_receiver_ed1_logical_bits))
                                        {
                                            graph.DrawLine(frameColorOther, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                            last_background_color = frameColorOther.Color;
                                        }
                                        else
                                        {
                                            graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                            last_background_color = frameColorError.Color;
                                        }

                                    }
                                    break;
                                // A framing error whose column's level start lies inside the
                                // frame's bit-time-violation window gets the brighter
                                // frameColorBTVError. Other framing errors get frameColorError.
                                case eFrame.FE:
                                    // check if framing error occured during bit time violations, if yes set to BTV_Error color
                                    if ((m_pixel[x].level.start_time >= m_pixel[x].frame.bit_time_violation_start_time) 
                                        && (m_pixel[x].level.start_time < (m_pixel[x].frame.bit_time_violation_start_time + m_pixel[x].frame.bit_time_violation_duration)))
                                    {
                                        graph.DrawLine(frameColorBTVError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                        last_background_color = frameColorBTVError.Color;
                                    }
                                    else
                                    {
                                        graph.DrawLine(frameColorError, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                        last_background_color = frameColorError.Color;
                                    }
                                    break;
                                case eFrame.COM:
                                    graph.DrawLine(frameColorCOM, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                    last_background_color = frameColorCOM.Color;
                                    break;
                            }
                        }
                        // Time events are drawn after sessions and frames, so a column with an
                        // event shows the event colour.
                        if (m_time_event_layer.m_show == true)
                        {
                            switch (m_pixel[x].timeevent.time_event)
                            {
                                case eTimeEvent.EVENT:
                                    graph.DrawLine(singleEventColor, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                    last_background_color = singleEventColor.Color;
                                    break;
                                case eTimeEvent.MULTIPLE_EVENTS:
                                    graph.DrawLine(multipleEventColor, x + x_start, y_first_limit, x + x_start, y_last_limit);
                                    last_background_color = multipleEventColor.Color;
                                    break;
                            }
                        }

                        // change color of sections with highlight references
                        if (m_level_layer.m_highlight_info.temp_current_highlight_required
                            || m_session_layer.m_highlight_info.temp_current_highlight_required
                            || m_frame_layer.m_highlight_info.temp_current_highlight_required
                            || m_time_event_layer.m_highlight_info.temp_current_highlight_required)
                        {
                            // Adds 40 to each channel of the last background colour, plus bonuses:
                            // 50 when the background is black, 20 for a level highlight, 20 for a
                            // session highlight, 10 for a frame highlight and 30 for a time-event
                            // highlight. For example, a black column with a frame highlight
                            // becomes (100,100,100). A sessionColor column (50,170,50) with a
                            // level highlight becomes (110,230,110).
                            int bright = 0;
                            if (last_background_color == Color.Black)
                                bright = 50;
                            // first highlight all sections, no matter from which layer
                            if (m_level_layer.m_highlight_info.temp_current_highlight_required)
                                bright += 20;
                            if (m_session_layer.m_highlight_info.temp_current_highlight_required)
                                bright += 20;
                            if (m_frame_layer.m_highlight_info.temp_current_highlight_required)
                                bright += 10;
                            if (m_time_event_layer.m_highlight_info.temp_current_highlight_required)
                                bright += 30;

                            // Each channel is capped at 255, so bright backgrounds such as the
                            // session green saturate rather than wrap around.
                            int new_r = last_background_color.R + 40 + bright;
                            int new_g = last_background_color.G + 40 + bright;
                            int new_b = last_background_color.B + 40 + bright;
                            if (new_r > 255) new_r = 255;
                            if (new_g > 255) new_g = 255;
                            if (new_b > 255) new_b = 255;

                            last_background_color = Color.FromArgb(new_r, new_g, new_b);

                            graph.DrawLine(new Pen(last_background_color), x + x_start, y_first_limit, x + x_start, y_last_limit);
                            // Resetting to black here makes the next column start its brightness
                            // from black unless a layer draws a new colour.
                            last_background_color = Color.Black;
                        }

                        // The level trace is drawn last, on top of the backgrounds. old_level
                        // starts at UNKNOWN, so the first column draws only a flat segment and
                        // never an edge.
                        if (m_level_layer.m_show == true)
                        {
                            switch (m_pixel[x].level.level)
                            {
                                case eLevel.HIGH:
                                    // An edge is drawn when the level changes: from line3 up to
                                    // line1 after LOW, or from the middle line after OVERFLOW.
                                    // Otherwise a one-pixel horizontal step from x − 1 to x
                                    // continues the trace.
                                    if (old_level == eLevel.LOW)
                                        graph.DrawLine(edgeColor, x + x_start, line3, x + x_start, line1);
                                    else if (old_level == eLevel.OVERFLOW)
                                        graph.DrawLine(edgeColor, x + x_start, line2, x + x_start, line1);
                                    else
                                        graph.DrawLine(levelColor, x + x_start - 1, line1, x + x_start, line1);
                                    break;
                                case eLevel.LOW:
                                    if (old_level == eLevel.HIGH)
                                        graph.DrawLine(edgeColor, x + x_start, line1, x + x_start, line3);
                                    else if (old_level == eLevel.OVERFLOW)
                                        graph.DrawLine(edgeColor, x + x_start, line2, x + x_start, line3);
                                    else
                                        graph.DrawLine(levelColor, x + x_start - 1, line3, x + x_start, line3);
                                    break;
                                // HIGH_AND_LOW draws a full vertical edge between the two lines.
                                // OVERFLOW draws the same span in red, and UNKNOWN draws a red
                                // segment on the middle line.
                                case eLevel.HIGH_AND_LOW:
                                    graph.DrawLine(edgeColor, x + x_start, line1, x + x_start, line3);
                                    break;
                                case eLevel.OVERFLOW:
                                    graph.DrawLine(overflowColor, x + x_start, line1, x + x_start, line3);
                                    break;
                                case eLevel.UNKNOWN:
                                    graph.DrawLine(overflowColor, x + x_start - 1, line2, x + x_start, line2);
                                    break;
                            }
                            // This is recorded only while the level layer is shown, so the next
                            // column's edge test compares against this column.
                            old_level = m_pixel[x].level.level;
                        }
                    }
                }

                // Drawn after the columns so the outer border stays visible around the trace.
                ControlPaint.DrawBorder(graph, m_main_outter_view, lineoutColor, ButtonBorderStyle.Solid);

                if (!m_loading_state)
                { 
                    //only if not loading
                    DrawSelectionView(graph);

                    // only print window duration on the left upper side
                    string text = PrintTimeDuration(null, null, m_view_duration, null);
                    // The label shows only the window duration. PrintTimeDuration with only a
                    // duration gives a bracketed value such as "[00:00:10.000::000µs]". It sits at
                    // the top-left corner of the inner view on a translucent dark box.
                    size_f = graph.MeasureString(text, textFont);
                    rect_f.Size = size_f;
                    rect_f.X = x_start;
                    rect_f.Y = y_start;
                    graph.FillRectangle(highlighttext_bg_color, rect_f);
                    graph.DrawString(text, textFont, textColor, rect_f.Location);
                    
                    // The block joins the texts in the order time event, frame, session, level,
                    // with a blank line between them. It is shown only when at least one layer has
                    // a highlight.
                    if (m_level_layer.m_highlight_info.IsHighlightAvailable()
                        || m_session_layer.m_highlight_info.IsHighlightAvailable()
                        || m_frame_layer.m_highlight_info.IsHighlightAvailable()
                        || m_time_event_layer.m_highlight_info.IsHighlightAvailable())
                    {

                        //Highlight
                        //export highlight info in a block
                        string highligh_text = "";
                        // A blank line is added only when some text is already present, so the
                        // first entry never starts with an empty line.
                        if (m_time_event_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (highligh_text.Length > 0)
                                highligh_text += "\r\n\r\n";
                            highligh_text += m_time_event_layer.m_highlight_info.m_text;
                        }
                        if (m_frame_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (highligh_text.Length > 0)
                                highligh_text += "\r\n\r\n";
                            highligh_text += m_frame_layer.m_highlight_info.m_text;
                        }
                        if (m_session_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (highligh_text.Length > 0)
                                highligh_text += "\r\n\r\n";
                            highligh_text += m_session_layer.m_highlight_info.m_text;
                        }
                        if (m_level_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (highligh_text.Length > 0)
                                highligh_text += "\r\n\r\n";
                            highligh_text += m_level_layer.m_highlight_info.m_text;
                        }
                        else
                        {
                            // When the level layer has no highlight, the dashed zero duration is
                            // appended instead, so the block always ends with a duration line.
                            if (highligh_text.Length > 0)
                                highligh_text += "\r\n\r\n";
                            highligh_text += PrintTime(0).Replace("0", "-") + "µs";
                        }

                        //Print highlight
                        size_f = graph.MeasureString(highligh_text, textFontHL);
                        rect_f.Size = size_f;
                        // The box is placed 3 px above the bottom of the inner view.
                        rect_f.Y = y_last_limit - size_f.Height - 3;

                        int dx_cur = 5; // x offset from cursor to highlighted area
                        int dx_text_border = 6; // offset from border to end of text
                        float fulltextwidth = size_f.Width + dx_text_border;

                        // The block is anchored at the first highlighted column of the first layer
                        // in the order time event, frame, session, level. If that column is less
                        // than text width + 6 from the left edge, the text goes 5 px to its right;
                        // otherwise it ends 6 px left of it. For example, with width 120: at
                        // column 100 the text starts at x_start + 105, and at column 300 it starts
                        // at x_start + 174. If no column matched, the column is −1, so the text
                        // starts at x_start + 4.
                        if (m_time_event_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (m_time_event_layer.m_highlight_info.temp_current_x_pos < fulltextwidth)
                                rect_f.X = x_start + m_time_event_layer.m_highlight_info.temp_current_x_pos + dx_cur;
                            else
                                rect_f.X = x_start + m_time_event_layer.m_highlight_info.temp_current_x_pos - size_f.Width - dx_text_border;
                        }
                        else if (m_frame_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (m_frame_layer.m_highlight_info.temp_current_x_pos < fulltextwidth)
                                rect_f.X = x_start + m_frame_layer.m_highlight_info.temp_current_x_pos + dx_cur;
                            else
                                rect_f.X = x_start + m_frame_layer.m_highlight_info.temp_current_x_pos - size_f.Width - dx_text_border;
                        }
                        else if (m_session_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (m_session_layer.m_highlight_info.temp_current_x_pos < fulltextwidth)
                                rect_f.X = x_start + m_session_layer.m_highlight_info.temp_current_x_pos + dx_cur;
                            else
                                rect_f.X = x_start + m_session_layer.m_highlight_info.temp_current_x_pos - size_f.Width - dx_text_border;
                        }
                        else if (m_level_layer.m_highlight_info.IsHighlightAvailable())
                        {
                            if (m_level_layer.m_highlight_info.temp_current_x_pos < fulltextwidth)
                                rect_f.X = x_start + m_level_layer.m_highlight_info.temp_current_x_pos + dx_cur;
                            else
                                rect_f.X = x_start + m_level_layer.m_highlight_info.temp_current_x_pos - size_f.Width - dx_text_border;
                        }
                        else
                        {
                            int curpos_x = m_fallback_highlight_x;
                            if (m_fallback_highlight_x < fulltextwidth)
                                rect_f.X = x_start + curpos_x + dx_cur + 1;
                            else
                                rect_f.X = x_start + curpos_x - size_f.Width - dx_text_border + 1;
                        }

                        graph.FillRectangle(highlighttext_bg_color, rect_f);
                        graph.DrawString(highligh_text, textFontHL, textColor, rect_f.Location);
                    }

                    // The box is drawn after the highlight text, so it lies on top of it.
                    if (box_view_visible)
                    {
                        graph.FillRectangle(new SolidBrush(Color.FromArgb(128, 255, 255, 255)), box_view);
                        ControlPaint.DrawBorder3D(graph, box_view, Border3DStyle.Bump);
                    }
                }
                else
                    graph.DrawString("loading...", textFont, textColor, x_start, y_start);

                // A view without a child shows "+" and a view with a child shows "−".
                if (m_child != null)
                    DrawAddRemoveButton(graph, false);
                else
                    DrawAddRemoveButton(graph, true);
            }
        }

        /// <summary>
        /// Draws the 11 px button at m_button_view as a light grey square with a black border and a
        /// horizontal stroke. plus adds a vertical stroke to make "+". New brushes and pens are
        /// created on each call.
        /// </summary>
        private void DrawAddRemoveButton(Graphics graph, bool plus)
        {
            if (graph != null)
            {
                // This local hides the field of the same name, so the button border is black
                // whatever the view border colour is.
                Color lineoutColor = Color.Black;
                SolidBrush backgroundColor = new SolidBrush(Color.LightGray);
                Pen lineColor1 = new Pen(Color.Black);

                if (plus)
                {
                    graph.FillRectangle(backgroundColor, m_button_view);
                    ControlPaint.DrawBorder(graph, m_button_view, lineoutColor, ButtonBorderStyle.Solid);
                    // The strokes are inset 2 px from the top and left edges and 3 px from the
                    // exclusive right and bottom edges. For a button at (183,83), the horizontal
                    // stroke runs from 185 to 191 at y 88, and the vertical stroke from 85 to 91
                    // at x 188.
                    Point leftP = new Point(m_button_view.Left + 2, (m_button_view.Top + m_button_view.Bottom) / 2);
                    Point rightP = new Point(m_button_view.Right - 3, (m_button_view.Top + m_button_view.Bottom) / 2);
                    Point topP = new Point((m_button_view.Right + m_button_view.Left) / 2, m_button_view.Top + 2);
                    Point bottomP = new Point((m_button_view.Right + m_button_view.Left) / 2, m_button_view.Bottom - 3);

                    graph.DrawLine(lineColor1, leftP, rightP);
                    graph.DrawLine(lineColor1, topP, bottomP);
                }
                else //remove
                {
                    graph.FillRectangle(backgroundColor, m_button_view);
                    ControlPaint.DrawBorder(graph, m_button_view, lineoutColor, ButtonBorderStyle.Solid);
                    Point leftP = new Point(m_button_view.Left + 2, (m_button_view.Top + m_button_view.Bottom) / 2);
                    Point rightP = new Point(m_button_view.Right - 3, (m_button_view.Top + m_button_view.Bottom) / 2);

                    graph.DrawLine(lineColor1, leftP, rightP);
                }
            }
        }

        /// <summary>
        /// A visible selection gets a raised border and markers. A start or end marker (rotate 0)
        /// is drawn where an edge lies inside the window; where the selection runs past the view,
        /// an arrow (rotate 1 left, 2 right) is drawn at that view edge. A hidden selection gets
        /// only an arrow pointing to its side.
        /// </summary>
        private void DrawSelectionView(Graphics graph)
        {
            if (m_selection_view_active == false)
                return;
            if (m_selection_view_visible == true)
            {
                ControlPaint.DrawBorder3D(graph, m_selection_view, Border3DStyle.Bump);

                // A selection that starts inside the window gets a start marker at its left edge.
                // Its end gets either an end marker or a right arrow, depending on whether the
                // stop lies inside.
                if (m_selection_view_start_time >= m_view_time)
                {
                    if (m_selection_view_stop_time <= m_view_time + m_view_duration)
                        //draw end
                        DrawMarker(graph, m_selection_view.Right, m_main_inner_view.Bottom - 3, 0);
                    else
                        //draw right
                        DrawMarker(graph, m_main_inner_view.Right, m_main_inner_view.Bottom + 1, 2);

                    //draw start
                    DrawMarker(graph, m_selection_view.Left, m_main_inner_view.Bottom - 3, 0);
                }
                else
                {
                    //draw left
                    DrawMarker(graph, m_main_inner_view.Left, m_main_inner_view.Bottom + 1, 1);

                    if (m_selection_view_stop_time <= m_view_time + m_view_duration)
                        //draw end
                        DrawMarker(graph, m_selection_view.Right, m_main_inner_view.Bottom - 3, 0);
                    else
                        //draw right
                        DrawMarker(graph, m_main_inner_view.Right, m_main_inner_view.Bottom + 1, 2);
                }
            }
            else
            {
                // These tests use strict comparisons, so a hidden selection that starts exactly at
                // the window end gets no arrow.
                if (m_selection_view_start_time < m_view_time && m_selection_view_stop_time < m_view_time)
                {
                    //draw left
                    DrawMarker(graph, m_main_inner_view.Left, m_main_inner_view.Bottom + 1, 1);
                }
                else if (m_selection_view_start_time > m_view_time + m_view_duration && m_selection_view_stop_time > m_view_time + m_view_duration)
                {
                    //draw right
                    DrawMarker(graph, m_main_inner_view.Right, m_main_inner_view.Bottom + 1, 2);
                }
            }
        }

        /// <summary>
        /// Draws three stacked pentagons in black, grey and white, each 1 px smaller than the one
        /// before, which gives an outlined pointer. rotate 0 points up with its tip at y − 2 and
        /// its body 12 px below, rotate 1 points left and rotate 2 points right. Any other value
        /// draws nothing.
        /// </summary>
        private void DrawMarker(Graphics graph, int x, int y, int rotate)
        {
            if (graph != null)
            {
                SolidBrush bL = new SolidBrush(Color.Black);
                SolidBrush bF = new SolidBrush(Color.LightGray);
                SolidBrush bW = new SolidBrush(Color.White);

                Point[] point = new Point[5];
                // The same five-point array is refilled for each layer. FillPolygon is called
                // before the next refill, so each layer is drawn with its own points.
                if (rotate == 0)
                {
                    //first Layer (black)
                    point[0] = new Point(x, y - 2);
                    point[1] = new Point(point[0].X - 4, point[0].Y + 4);
                    point[2] = new Point(point[0].X - 4, point[0].Y + 12);
                    point[3] = new Point(point[0].X + 4, point[0].Y + 12);
                    point[4] = new Point(point[0].X + 4, point[0].Y + 4);
                    graph.FillPolygon(bL, point);
                    //second Layer (grey)
                    point[0] = new Point(x, y - 1);
                    point[1] = new Point(point[0].X - 3, point[0].Y + 3);
                    point[2] = new Point(point[0].X - 3, point[0].Y + 10);
                    point[3] = new Point(point[0].X + 3, point[0].Y + 10);
                    point[4] = new Point(point[0].X + 3, point[0].Y + 3);
                    graph.FillPolygon(bF, point);
                    //third Layer (white)
                    point[0] = new Point(x, y);
                    point[1] = new Point(point[0].X - 2, point[0].Y + 2);
                    point[2] = new Point(point[0].X - 2, point[0].Y + 8);
                    point[3] = new Point(point[0].X + 2, point[0].Y + 8);
                    point[4] = new Point(point[0].X + 2, point[0].Y + 2);
                    graph.FillPolygon(bW, point);
                }
                else if (rotate == 1)
                {
                    //first Layer (black)
                    point[0] = new Point(x - 2, y);
                    point[1] = new Point(point[0].X + 4, point[0].Y - 4);
                    point[2] = new Point(point[0].X + 12, point[0].Y - 4);
                    point[3] = new Point(point[0].X + 12, point[0].Y + 4);
                    point[4] = new Point(point[0].X + 4, point[0].Y + 4);
                    graph.FillPolygon(bL, point);
                    //second Layer (grey)
                    point[0] = new Point(x - 1, y);
                    point[1] = new Point(point[0].X + 3, point[0].Y - 3);
                    point[2] = new Point(point[0].X + 10, point[0].Y - 3);
                    point[3] = new Point(point[0].X + 10, point[0].Y + 3);
                    point[4] = new Point(point[0].X + 3, point[0].Y + 3);
                    graph.FillPolygon(bF, point);
                    //third Layer (white)
                    point[0] = new Point(x, y);
                    point[1] = new Point(point[0].X + 2, point[0].Y - 2);
                    point[2] = new Point(point[0].X + 8, point[0].Y - 2);
                    point[3] = new Point(point[0].X + 8, point[0].Y + 2);
                    point[4] = new Point(point[0].X + 2, point[0].Y + 2);
                    graph.FillPolygon(bW, point);
                }
                else if (rotate == 2)
                {
                    //first Layer (black)
                    point[0] = new Point(x, y);
                    point[1] = new Point(point[0].X - 4, point[0].Y - 4);
                    point[2] = new Point(point[0].X - 12, point[0].Y - 4);
                    point[3] = new Point(point[0].X - 12, point[0].Y + 4);
                    point[4] = new Point(point[0].X - 4, point[0].Y + 4);
                    graph.FillPolygon(bL, point);
                    //second Layer (grey)
                    point[0] = new Point(x - 1, y);
                    point[1] = new Point(point[0].X - 3, point[0].Y - 3);
                    point[2] = new Point(point[0].X - 10, point[0].Y - 3);
                    point[3] = new Point(point[0].X - 10, point[0].Y + 3);
                    point[4] = new Point(point[0].X - 3, point[0].Y + 3);
                    graph.FillPolygon(bF, point);
                    //third Layer (white)
                    point[0] = new Point(x - 2, y);
                    point[1] = new Point(point[0].X - 2, point[0].Y - 2);
                    point[2] = new Point(point[0].X - 8, point[0].Y - 2);
                    point[3] = new Point(point[0].X - 8, point[0].Y + 2);
                    point[4] = new Point(point[0].X - 2, point[0].Y + 2);
                    graph.FillPolygon(bW, point);
                }
            }
        }
        
        /// <summary>
        /// Splits a µs count by integer division into hours, minutes, seconds, milliseconds and
        /// microseconds. For example, 3723004005 gives "01:02:03.004::005". Hours are not wrapped
        /// at 24, so large values simply print more hour digits. Negative input gives negative
        /// parts that are padded as if they were small.
        /// </summary>
        private string PrintTime(long t)
        {
            // 3600000000 µs is one hour; the later divisors step down to minutes, seconds and
            // milliseconds in the same way.
            long h = t / 3600000000;
            t = t % 3600000000;
            long m = t / 60000000;
            t = t % 60000000;
            long s = t / 1000000;
            t = t % 1000000;
            long ms = t / 1000;
            t = t % 1000;
            long us = t;

            string h_string;
            if (h < 10)
                h_string = "0" + h.ToString() + ":";
            else
                h_string = h.ToString() + ":";
            string m_string;
            if (m < 10)
                m_string = "0" + m.ToString() + ":";
            else
                m_string = m.ToString() + ":";
            string s_string;
            if (s < 10)
                s_string = "0" + s.ToString() + ".";
            else
                s_string = s.ToString() + ".";
            string ms_string;
            // Milliseconds and microseconds are padded to three digits. Milliseconds are followed
            // by "::" as the separator before the microsecond part.
            if (ms < 10)
                ms_string = "00" + ms.ToString() + "::";
            else if (ms < 100)
                ms_string = "0" + ms.ToString() + "::";
            else
                ms_string = ms.ToString() + "::";
            string us_string;
            if (us < 10)
                us_string = "00" + us.ToString();
            else if (us < 100)
                us_string = "0" + us.ToString();
            else
                us_string = us.ToString();

            return h_string + m_string + s_string + ms_string + us_string;
        }

        /// <summary>
        /// This is the unsigned twin of PrintTime(long), with the same layout; PrintTimeDuration
        /// uses it for the frame delta.
        /// </summary>
        private string PrintTime(ulong t)
        {
            ulong h = t / 3600000000;
            t = t % 3600000000;
            ulong m = t / 60000000;
            t = t % 60000000;
            ulong s = t / 1000000;
            t = t % 1000000;
            ulong ms = t / 1000;
            t = t % 1000;
            ulong us = t;

            string h_string;
            if (h < 10)
                h_string = "0" + h.ToString() + ":";
            else
                h_string = h.ToString() + ":";
            string m_string;
            if (m < 10)
                m_string = "0" + m.ToString() + ":";
            else
                m_string = m.ToString() + ":";
            string s_string;
            if (s < 10)
                s_string = "0" + s.ToString() + ".";
            else
                s_string = s.ToString() + ".";
            string ms_string;
            if (ms < 10)
                ms_string = "00" + ms.ToString() + "::";
            else if (ms < 100)
                ms_string = "0" + ms.ToString() + "::";
            else
                ms_string = ms.ToString() + "::";
            string us_string;
            if (us < 10)
                us_string = "00" + us.ToString();
            else if (us < 100)
                us_string = "0" + us.ToString();
            else
                us_string = us.ToString();

            return h_string + m_string + s_string + ms_string + us_string;
        }

        /// <summary>
        /// Builds a one- or two-line time text. A wall-clock time is used if given, otherwise a
        /// bracketed timestamp; then a bracketed duration after a space, then a "∆" delta on a new
        /// line. With every argument null the result is an empty string.
        /// </summary>
        string PrintTimeDuration(DateTime? time, long? timestamp, long? duration, ulong? delta)
        {
            string text = "";
            // When a wall-clock time is given, any timestamp is ignored.
            if(time != null)
            {
                string timestring = SupportLibrary.Time.cTime.GetClockTimeString(time.Value, SHOW_TIME_FORMAT);
                if (timestring.Contains("uuu"))
                    timestring = timestring.Replace("uuu", SupportLibrary.Time.cTime.GetMicrosecondsOnly(time.Value).ToString("000"));
                text += timestring;
            }
            else if (timestamp != null)
                text += "[" + PrintTime(timestamp.Value) + "]";
            // The separators are added only after existing text, so a duration-only call such as
            // the view label starts directly with "[".
            if (duration != null)
            {
                if (!String.IsNullOrEmpty(text)) text += " ";
                text += "[" + PrintTime(duration.Value) + "µs]";
            }
            if (delta != null)
            {
                if (!String.IsNullOrEmpty(text)) text += "\r\n";
                text += "∆ " + PrintTime(delta.Value) + "µs";
            }
            return text;
        }

        /// <summary>
        /// Allows to move this view in any step
        /// </summary>
        /// <param name="offset">Distance to move in µs</param>
        public void Move(long offset)
        {
            // Resize clamps the shifted window, so moving past either end of the data stops at
            // that end while the duration stays the same.
            Resize(m_view_time + offset, m_view_duration);
        }

        public void SetMidTime(long mid_time, long duration)
        {
            // Integer division rounds the half duration down; for example, mid 5000 with duration
            // 1001 gives start 4500. Resize then clamps the result.
            long start_time = mid_time - (duration / 2);
            Resize(start_time, duration);
        }

        /// <summary>
        /// Turns two screen points into a box over the inner view's columns. It converts x to inner
        /// coordinates, clamps it to 0..width and orders the ends. The box spans the inner height
        /// less 12 px at the top and bottom, like the selection.
        /// </summary>
        public void SetBoxView(bool visible, int x1, int y1, int x2, int y2)
        {
            int width = m_main_inner_view.Width;

            // After this subtraction, 0 is the first inner column and width is the exclusive right
            // edge.
            x1 = x1 - m_main_inner_view.X;
            x2 = x2 - m_main_inner_view.X;
            if (x1 < 0)
                x1 = 0;
            if (x1 > width)
                x1 = width;
            if (x2 < 0)
                x2 = 0;
            if (x2 > width)
                x2 = width;
            if (x1 > x2)
            {
                int help = x1;
                x1 = x2;
                x2 = help;
            }
            if (y1 > y2)
            {
                int help = y1;
                y1 = y2;
                y2 = help;
            }

            box_view_visible = visible;

            // A zero-width drag hides the box even when visible is true.
            if (x1 == x2)
                box_view_visible = false;

            if (!box_view_visible)
                return;
            // Only the x values shape the box; its vertical extent always comes from the inner
            // view.
            box_view = m_main_inner_view;
            box_view.Inflate(0, -12);
            box_view.X += x1;
            box_view.Width = x2 - x1;
        }

        /// <summary>
        /// Maps the same clamped column range to times and centres the child's window on it.
        /// Returns false, changing nothing, when there is no child.
        /// </summary>
        public bool SetChildView(int x1, int y1, int x2, int y2)
        {
            int width = m_main_inner_view.Width;

            x1 = x1 - m_main_inner_view.X;
            x2 = x2 - m_main_inner_view.X;
            if (x1 < 0)
                x1 = 0;
            if (x1 > width)
                x1 = width;
            if (x2 < 0)
                x2 = 0;
            if (x2 > width)
                x2 = width;
            if (x1 > x2)
            {
                int help = x1;
                x1 = x2;
                x2 = help;
            }
            if (y1 > y2)
            {
                int help = y1;
                y1 = y2;
                y2 = help;
            }

            // Column c maps to m_view_time + m_view_duration × c / width in integer µs. For
            // example, with view 1000, duration 10000 and width 200, columns 50 and 100 map to
            // 3500 and 6000, so the child gets midpoint 4750 and duration 2500.
            if (m_child != null)
            {
                //convert in time
                long start_child = m_view_time + (m_view_duration * x1) / width;
                // The child's Resize calls SetSelection on this view, so the selection box follows
                // the new child window.
                long stop_child = m_view_time + (m_view_duration * x2) / width;

                long len = stop_child - start_child;
                if (len > 0)
                {
                    m_child.SetMidTime(start_child + (len / 2), len);
                }
                else
                {
                    // A click with no drag length keeps the child's current duration and centres
                    // it on the clicked time.
                    len = m_child.m_view_duration;
                    m_child.SetMidTime(start_child, len);
                }
                return true;
            }
            return false;
        }
        #endregion
        
        /// <summary>
        /// Only the downward link is set; the child's m_parent is left as it was.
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
            return IsInView(x, y);
        }

        /// <summary>
        /// True only for points inside the inner view that are neither on the visible selection nor
        /// on the add/remove button.
        /// </summary>
        public bool IsViewWithoutSelection(int x, int y)
        {
            bool inView = IsInView(x, y);
            bool inSelection = IsInSelection(x, y);
            bool inButton = IsInAddRemoveButton(x, y);

            if (inView && (inSelection == false) && (inButton == false))
                return true;
            return false;
        }

        /// <summary>
        /// True for points on the visible selection, unless the point is also on the button.
        /// </summary>
        public bool IsViewSelection(int x, int y)
        {
            bool inSelection = IsInSelection(x, y);
            bool inButton = IsInAddRemoveButton(x, y);
            if (inSelection && (inButton == false))
                return true;
            return false;
        }

        public bool IsAddRemoveButton(int x, int y)
        {
            return IsInAddRemoveButton(x, y);
        }
        
        /// <summary>
        /// Always converts x and y to coordinates relative to the inner view, even for points
        /// outside it. The return value says whether the original point was inside.
        /// </summary>
        public bool GetInView(ref int x, ref int y, ref int width, ref int height)
        {
            bool inView = IsInView(x, y);

            x = x - m_main_inner_view.X;
            y = y - m_main_inner_view.Y;
            width = m_main_inner_view.Width;
            height = m_main_inner_view.Height;

            return inView;
        }
        
        private bool IsInView(int x, int y)
        {
            // The bounds are half-open. For example, an inner view at (5,5) of size 190×90 accepts
            // x from 5 to 194 and y from 5 to 94.
            if (x >= m_main_inner_view.X && x < m_main_inner_view.X + m_main_inner_view.Width &&
                y >= m_main_inner_view.Y && y < m_main_inner_view.Y + m_main_inner_view.Height)
                return true;
            return false;
        }
        private bool IsInSelection(int x, int y)
        {
            if (m_selection_view_visible)
            {
                if (x >= m_selection_view.X && y >= m_selection_view.Y)
                {
                    bool widthOK = false;
                    // A zero-width selection is still hit on its exact X column. A positive width
                    // uses the usual half-open bound, and the height follows the same rule.
                    if (m_selection_view.Width == 0 && x == m_selection_view.X)
                        widthOK = true;
                    else if (m_selection_view.Width > 0 && x < m_selection_view.X + m_selection_view.Width)
                        widthOK = true;

                    bool heightOK = false;
                    if (m_selection_view.Height == 0 && y == m_selection_view.Y)
                        heightOK = true;
                    else if (m_selection_view.Height > 0 && y < m_selection_view.Y + m_selection_view.Height)
                        heightOK = true;

                    if (widthOK && heightOK)
                        return true;
                }
                return false;
            }
            return false;
        }

        private bool IsInAddRemoveButton(int x, int y)
        {
            // Uses the same half-open test as IsInView, here over the 11 by 11 button square.
            if (x >= m_button_view.X && x < m_button_view.X + m_button_view.Width &&
                y >= m_button_view.Y && y < m_button_view.Y + m_button_view.Height)
                return true;
            return false;
        }
    }
}
