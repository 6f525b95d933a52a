using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ProbitConstants.eTagTypes;

namespace Bitscope
{
    /// <summary>
    /// Bitscope control (show the probit data).
    /// </summary>
    public partial class cBitscopeControl : UserControl
    {
        /// <summary>
        /// view container for internal usage.
        /// </summary>
        private class cBitscopeViewContainer
        {
            public double scale;
            public bool is_view_without_select;
            public bool is_view_select;
            public bool is_view;
            public bool is_add_remove_button;
            public cBitscopeView view_control;

            public cBitscopeViewContainer(double scale_factor, cBitscopeView view)
            {
                is_view_without_select = false;
                is_view_select = false;
                is_view = false;
                is_add_remove_button = false;
                scale = scale_factor;
                view_control = view;
            }
        }

        /// <summary>
        /// version of the bitscope.
        /// </summary>
        private const string version = "v1.00";

        /// <summary>
        /// delegate for cursor selction changed (but only for cursor type = frame).
        /// </summary>
        /// <param name="time">selected time</param>
        public delegate void dSelectNotification(ulong time);

        /// <summary>
        /// bitscope y offset. start space (integer).
        /// </summary>
        private const int y_control_offset = 0;
        /// <summary>
        /// bitscope x offset (integer).
        /// </summary>
        private const int x_offset = 3;
        /// <summary>
        /// bitscope y offset (integer).
        /// </summary>
        private const int y_offset = 3;
        /// <summary>
        /// view space between views (integer).
        /// </summary>
        private const int y_view_space = 3;
        /// <summary>
        /// default view height (integer).
        /// </summary>
        private const int default_height = 110;

        /// <summary>
        /// timeout value for load wait time (integer).
        /// </summary>
        private const int LOAD_TIMEOUT = 250;

        /// <summary>
        /// select right mouse button for box view (boolean).
        /// </summary>
        private const bool USE_RIGHT_MOUSE_BUTTON = false;

        /// <summary>
        /// minimum duration for load views (long).
        /// </summary>
        private const long DEFAULT_MIN_DURATION = 40000;

        /// <summary>
        /// list of all views.
        /// </summary>
        private List<cBitscopeViewContainer> m_views = new List<cBitscopeViewContainer>();

        /// <summary>
        /// mouse down timer for not releasing mouse down events.
        /// </summary>
        private Timer m_mouse_down_timer;
        /// <summary>
        /// resize event timer for load wait time.
        /// </summary>
        private Timer m_resize_timer;
        /// <summary>
        /// data load event timer for load wait time.
        /// </summary>
        private Timer m_load_timer;
        /// <summary>
        /// is the data loaded in refresh mode.
        /// </summary>
        private bool m_refresh_load;
        /// <summary>
        /// use given center time.
        /// </summary>
        private bool m_new_center_time_on_refresh;
        /// <summary>
        /// the new center time. after load event has been finished.
        /// </summary>
        private long m_new_center_time;

        /// <summary>
        /// mouse down time position.
        /// </summary>
        private long m_mouse_down_time_pos;
        /// <summary>
        /// mouse down x position.
        /// </summary>
        private int m_mouse_down_x;
        /// <summary>
        /// mouse down y position.
        /// </summary>
        private int m_mouse_down_y;
        /// <summary>
        /// current mouse x position.
        /// </summary>
        private int m_current_mouse_x;
        /// <summary>
        /// current mouse y position.
        /// </summary>
        private int m_current_mouse_y;

        /// <summary>
        /// left mouse button state.
        /// </summary>
        private bool m_is_left_mouse_down;
        /// <summary>
        /// right mouse button state.
        /// </summary>
        private bool m_is_right_mouse_down;
        /// <summary>
        /// ctrl key state.
        /// </summary>
        private bool m_is_ctrl_key_pressed;

        /// <summary>
        /// shiftduration position value.
        /// </summary>
        private long m_shiftduration;
        /// <summary>
        /// shiftsteps position value.
        /// </summary>
        private int m_shiftmove, m_shiftsteps = 10;

        /// <summary>
        /// select notification handler.
        /// </summary>
        private dSelectNotification m_select_notification;

        /// <summary>
        /// enable or disable the mouse wheel function.
        /// </summary>
        [DefaultValue(true), Description("Enables the mouse wheel function."), Category("Bitscope")]
        public bool UseMouseWheel
        {
            set { m_use_mouse_wheel = value; }
            get { return m_use_mouse_wheel; }
        }
        /// <summary>
        /// private mouse wheel flag.
        /// </summary>
        private bool m_use_mouse_wheel = true;

        /// <summary>
        /// the bitscope view count has changed event.
        /// </summary>
        [Description("Occurs if bitscope adds or removes a view."), Category("Bitscope")]
        public event EventHandler ViewCountChanged
        {
            add
            {
                OnViewCountChanged += value;
            }
            remove
            {
                OnViewCountChanged -= value;
            }
        }
        private EventHandler OnViewCountChanged;
        /// <summary>
        /// bitscope view count property.
        /// </summary>
        public int NumLines
        {
            get
            {
                if (m_views != null)
                {
                    return m_views.Count;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (value > 0 && m_views != null)
                {
                    // Views are added or removed one at a time until the count matches. Zero or
                    // negative values are ignored, so at least one view always remains.
                    while (value != m_views.Count)
                    {
                        if (value < m_views.Count)
                        {
                            RemoveView();
                        }
                        else
                        {
                            AddView();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// bitscope constructor.
        /// </summary>
        public cBitscopeControl()
        {
            InitializeComponent();

            // set double buffering flags - we handle all painting ourselves!
            //
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // set transparent background color.
            //
            this.BackColor = Color.Transparent;

            // set minimum size.
            //
            MinimumSize = new Size(LOAD_TIMEOUT, 0);

            // set control margin.
            //
            Margin = new Padding(2);

            // mouse down timer (for not releasing mouse down events).
            //
            m_mouse_down_timer = new Timer();
            m_mouse_down_timer.Interval = 50;
            m_mouse_down_timer.Tick += new EventHandler(MouseDownTimer);
            m_mouse_down_timer.Stop();

            // resize event timer for load wait time.
            //
            m_resize_timer = new Timer();
            m_resize_timer.Interval = LOAD_TIMEOUT;
            m_resize_timer.Tick += new EventHandler(ResizeTimer);
            m_resize_timer.Stop();

            // data load event timer for load wait time.
            //
            m_load_timer = new Timer();
            m_load_timer.Interval = LOAD_TIMEOUT;
            m_load_timer.Tick += new EventHandler(LoadTimer);
            m_load_timer.Stop();

            // add start view.
            //
            AddView();
        }

        /// <summary>
        /// initialize the bitscope control. sets the data source (com handler).
        /// </summary>
        /// <param name="com_handler">data source for the bitscope (com handler object)</param>
        public void Init(CommunicationHandler.cCommunicationHandler com_handler, dSelectNotification select_notification)
        {
            // Uninit first, so a repeated Init never keeps the previous data source or
            // notification handler.
            Uninit();

            // set data source.
            cBitscopeData.Init(com_handler);

            // add scale data.
            cBitscopeViewContainer view = m_views[0];
            if (view.view_control != null)
            {
                view.view_control.Resize(cBitscopeData.GetAbsoluteStartTime(), cBitscopeData.GetAbsoluteDuration());
                view.scale = 1.0;
            }

            // select notification handler.
            m_select_notification = select_notification;
        }

        /// <summary>
        /// uninitialize the bitscope control. this clears all data.
        /// </summary>
        public void Uninit()
        {
            // unset data source.
            cBitscopeData.Uninit();

            // clear scale data.
            cBitscopeViewContainer view = m_views[0];
            if (view.view_control != null)
            {
                view.view_control.Resize(cBitscopeData.GetAbsoluteStartTime(), cBitscopeData.GetAbsoluteDuration());
                view.scale = 1.0;
            }

            // unset select notification handler.
            m_select_notification = null;
        }

        /// <summary>
        /// load the data from data source (whole time range).
        /// </summary>
        public void LoadData()
        {
            cBitscopeData.LoadData();
            LoadTrigger();
        }

        /// <summary>
        /// load the data from data source (given time range).
        /// </summary>
        /// <param name="start_time">start of the time range</param>
        /// <param name="duration">duration of the time range</param>
        public void LoadData(long start_time, long duration)
        {
            cBitscopeData.LoadData(start_time, duration);
            LoadTrigger();
        }

        /// <summary>
        /// set views for bitscope.
        /// </summary>
        /// <param name="highlight_layer">highlight view flag (bool)</param>
        /// <param name="show_level">show level at cursor position or mouse position (bool)</param>
        /// <param name="show_session">show session at cursor position or mouse position (bool)</param>
        /// <param name="show_frame">show frame at cursor position or mouse position (bool)</param>
        public void SetViews(eHighlight highlight_layer, bool show_level, bool show_session, bool show_frame)
        {
            cBitscopeView parent = null;
            foreach (var view in m_views)
            {
                parent = view.view_control.GetParent();
                if (parent != null)
                {
                    view.is_view_select = parent.IsViewSelection(m_current_mouse_x, m_current_mouse_y);
                }
                else
                {
                    view.is_view_select = false;
                }
                view.is_view = view.view_control.IsView(m_current_mouse_x, m_current_mouse_y);
                view.is_add_remove_button = view.view_control.IsAddRemoveButton(m_current_mouse_x, m_current_mouse_y);
                view.is_view_without_select = view.view_control.IsViewWithoutSelection(m_current_mouse_x, m_current_mouse_y);
                view.view_control.m_show_frame = show_frame;
                view.view_control.m_show_session = show_session;
                view.view_control.m_show_level = show_level;
                view.view_control.m_selected_hightlight_layer = highlight_layer;
            }
            Invalidate();
        }

        /// <summary>
        /// center a single view on given time.
        /// </summary>
        /// <param name="center_time">new center time of a view</param>
        public void CenterView(long center_time)
        {
            m_new_center_time = center_time;
            m_new_center_time_on_refresh = true;
            RefreshData();
        }

        /// <summary>
        /// refresh the data from data source (whole time range). last view duration is used.
        /// </summary>
        public void RefreshData()
        {
            cBitscopeData.LoadData();
            m_refresh_load = true;
            LoadTrigger();
        }

        /// <summary>
        /// refresh the data from data source (given time range). last view duration is used.
        /// </summary>
        public void RefreshData(long start_time, long duration)
        {
            cBitscopeData.LoadData(start_time, duration);
            m_refresh_load = true;
            LoadTrigger();
        }

        /// <summary>
        /// add a view to the bitscope.
        /// </summary>
        private void AddView()
        {
            // last scale.
            cBitscopeViewContainer view = null;
            cBitscopeView parent = null;
            long view_time, view_duration;
            if (m_views.Count == 0)
            {
                view = new cBitscopeViewContainer(1.0, parent);
                view_time = 0;
                // The top view covers the whole recording at scale 1.0. Each further view starts
                // at four times its parent's scale, so it shows a quarter of its parent's
                // duration.
                view_duration = (long)SupportLibrary.Numbers.cNumbers.Round(cBitscopeData.GetAbsoluteDuration() / view.scale);
            }
            else
            {
                parent = m_views[m_views.Count - 1].view_control;
                view = new cBitscopeViewContainer(m_views[m_views.Count - 1].scale * 4.0, parent);
                view_time = parent.m_view_time;
                view_duration = (long)SupportLibrary.Numbers.cNumbers.Round(cBitscopeData.GetAbsoluteDuration() / view.scale);
            }

            // create view.
            view.view_control = new cBitscopeView(parent,
                                                  new Point(x_offset, y_offset + m_views.Count * (default_height + y_view_space)),
                                                  new Size(ClientSize.Width - 2 * x_offset, default_height),
                                                  view_time, view_duration);

            // copy parent settings to new view ( e.g. displayed content ).
            if (parent != null)
            {
                view.view_control.m_selected_hightlight_layer = parent.m_selected_hightlight_layer;
                view.view_control.m_show_frame = parent.m_show_frame;
                view.view_control.m_show_session = parent.m_show_session;
                view.view_control.m_show_level = parent.m_show_level;
            }

            // add view to list and update control settings.
            m_views.Add(view);
            // The height grows with the view count. Example: 3 views give 2 * 113 + 110 + 6 = 342
            // pixels.
            Height = (m_views.Count - 1) * (default_height + y_view_space) + default_height + 2 * y_offset + y_control_offset;

            // update states.
            UpdateViewStates();

            // update data for all views.
            cBitscopeViewContainer start_view = m_views[0];
            // Resizing the top view with its own range passes the update down through its
            // children.
            start_view.view_control.Resize(start_view.view_control.m_view_time, start_view.view_control.m_view_duration);

            // notify about new view count.
            if (OnViewCountChanged != null)
            {
                OnViewCountChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// remove a view to the bitscope.
        /// </summary>
        private void RemoveView()
        {
            // The top view is never removed.
            if (m_views.Count > 1)
            {
                m_views.RemoveAt(m_views.Count - 1);
                // The new last view loses its child link and selection box, so it no longer draws
                // a selection for the removed view.
                m_views[m_views.Count - 1].view_control.SetChild(null);
                m_views[m_views.Count - 1].view_control.SetSelection(-1, -1);

                // update control settings.
                Height = (m_views.Count - 1) * (default_height + y_view_space) + default_height + 2 * y_offset + y_control_offset;
                cBitscopeViewContainer start_view = m_views[0];
                start_view.view_control.Resize(start_view.view_control.m_view_time, start_view.view_control.m_view_duration);

                // notify about new view count.
                if (OnViewCountChanged != null)
                {
                    OnViewCountChanged(this, EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// move view position.
        /// </summary>
        /// <param name="mode">current view type (enum)</param>
        /// <param name="change_cursor">enables or disables curser changing</param>
        /// <param name="offset_x">offset_x parameter to move the view</param>
        /// <param name="mouse_x">mouse_x position inside the view</param>
        /// <returns>returns true if the given type matches to an existing view</returns>
        private bool MoveView(int mode, bool change_cursor, double offset_x, int mouse_x)
        {
            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if ((v.is_view && mode == 0) ||
                    (v.is_view_without_select && mode == 1) ||
                    (v.is_view_select && mode == 2))
                {
                    view = v;
                }
            }
            if (view != null)
            {
                if (mode == 0 || mode == 1)
                {
                    if (Math.Abs(offset_x) > 0)
                    {
                        if (offset_x < 0)
                        {
                            // The clamp to the view's scale makes deeper zoomed views accept
                            // larger mouse offsets before reaching the maximum pan speed.
                            if (offset_x < -view.scale)
                            {
                                offset_x = -view.scale;
                            }
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanWest;
                            }
                        }
                        else
                        {
                            if (offset_x > view.scale)
                            {
                                offset_x = view.scale;
                            }
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanEast;
                            }
                        }
                        // The pan step is a fraction of the view's full range. offset_x is clamped
                        // to ±scale, so the step is at most m_max_view_duration / 200. Example:
                        // scale 4 and offset 2 move by max/400. A zero offset never gets here, so
                        // the division is safe.
                        view.view_control.Move((long)SupportLibrary.Numbers.cNumbers.Round(view.view_control.m_max_view_duration / (200.0 * (view.scale / offset_x))));
                        Invalidate();
                    }
                    else
                    {
                        if (change_cursor)
                        {
                            Cursor.Current = Cursors.NoMoveHoriz;
                        }
                    }
                    return true;
                }
                else if (mode == 2)
                {
                    // get absolute center time of target view.
                    cBitscopeView parent = view.view_control.GetParent();
                    if (parent != null)
                    {
                        int parent_in_x = mouse_x;
                        int parent_in_y = 0;
                        int parent_width = 0;
                        int parent_height = 0;
                        parent.GetInView(ref parent_in_x, ref parent_in_y, ref parent_width, ref parent_height);
                        if (parent_in_x < 0)
                        {
                            parent_in_x = 0;
                        }
                        if (parent_in_x > parent_width)
                        {
                            parent_in_x = parent_width;
                        }
                        // This maps the mouse x inside the parent view to an absolute time. x is
                        // clamped to [0, width] first, so the time stays within the parent's
                        // visible range. A zero parent_width would divide by zero.
                        long target_time_pos = parent.m_view_time + ((parent.m_view_duration * parent_in_x) / parent_width);

                        // set target view to adjusted cursor time.
                        view.view_control.SetMidTime(target_time_pos + m_shiftduration, view.view_control.m_view_duration);

                        // update display.
                        Invalidate();

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// scale view (zoom).
        /// </summary>
        /// <param name="mode">current view type (enum)</param>
        /// <param name="change_cursor">enables or disables curser changing</param>
        /// <param name="offset_y">offset_y parameter to move the view up or down</param>
        /// <returns>returns true if the given type matches to an existing view</returns>
        private bool ScaleView(int mode, bool change_cursor, double offset_y)
        {
            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if ((v.is_view && mode == 0) ||
                    (v.is_view_without_select && mode == 1) ||
                    (v.is_view_select && mode == 2))
                {
                    view = v;
                }
            }

            if (view != null)
            {
                if (mode == 0 || mode == 1 || mode == 2)
                {
                    // Offsets within ±2 pixels are a dead zone. Beyond that the dead zone is
                    // subtracted and the result is clamped to ±20, so the zoom speed is bounded.
                    if (Math.Abs(offset_y) > 2 && view.scale > 0.0)
                    {
                        if (offset_y < 0)
                        {
                            offset_y += 2;
                            if (offset_y < -20)
                            {
                                offset_y = -20;
                            }
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanNorth;
                            }
                        }
                        else
                        {
                            offset_y -= 2;
                            if (offset_y > 20)
                            {
                                offset_y = 20;
                            }
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanSouth;
                            }
                        }

                        // scale down + align to the middle of the view.
                        view.scale += offset_y / 2 * (view.scale / 100.0);
                        if (view.scale < 1.0)
                        {
                            view.scale = 1.0;
                        }

                        // shift s steps to the middle.
                        if (m_shiftmove > 0)
                        {
                            --m_shiftmove;
                        }
                        // Example: m_shiftduration 1000, m_shiftsteps 10 and m_shiftmove 7 place
                        // the display centre 700 time units from the clicked position.
                        long display_time_pos = m_mouse_down_time_pos + (m_shiftduration * m_shiftmove) / m_shiftsteps;

                        // apply new zoom factor.
                        view.view_control.SetMidTime(display_time_pos, (long)SupportLibrary.Numbers.cNumbers.Round(view.view_control.m_max_view_duration / view.scale));

                        // refresh display.
                        Invalidate();
                    }
                    else
                    {
                        if (change_cursor)
                        {
                            Cursor.Current = Cursors.NoMoveVert;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// box view (zoom on a region).
        /// </summary>
        /// <param name="visible">make box visible or invisible</param>
        /// <param name="change_cursor">enables or disables curser changing</param>
        /// <param name="mouse_x">mouse_x position</param>
        /// <param name="mouse_y">mouse_y position</param>
        /// <returns>returns true if a view exists</returns>
        private bool BoxView(bool visible, bool change_cursor, int mouse_x, int mouse_y)
        {
            // set highlight box view.
            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if (v.is_view)
                {
                    view = v;
                }
            }
            if (view != null)
            {
                view.view_control.SetBoxView(visible, m_mouse_down_x, m_mouse_down_y, m_current_mouse_x, m_current_mouse_y);
                Invalidate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// mouse down event for view zoom events.
        /// </summary>
        /// <param name="mouse_x">mouse_x position</param>
        /// <param name="mouse_y">mouse_y position</param>
        /// <returns></returns>
        private bool ClickScaleView(int mouse_x, int mouse_y)
        {
            m_mouse_down_x = mouse_x;
            m_mouse_down_y = mouse_y;

            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if (v.is_view_without_select || v.is_view_select)
                {
                    view = v;
                }
            }
            if (view != null)
            {
                if (view.is_view_without_select)
                {
                    int in_x = m_mouse_down_x, in_y = 0, width = 0, height = 0;
                    view.view_control.GetInView(ref in_x, ref in_y, ref width, ref height);

                    m_shiftmove = m_shiftsteps;
                    // The time under the cursor is recorded as the zoom anchor, and
                    // m_shiftduration is the distance from it to the current centre. ScaleView
                    // uses both to slide the centre gradually.
                    m_mouse_down_time_pos = view.view_control.m_view_time + (view.view_control.m_view_duration * in_x) / width;
                    m_shiftduration = view.view_control.m_view_time + (view.view_control.m_view_duration / 2) - m_mouse_down_time_pos;

                    Cursor.Current = Cursors.NoMoveVert;
                }
                else if (view.is_view_select)
                {
                    // A drag on a selection box zooms about the centre of the child view with no
                    // shift.
                    m_shiftmove = 0;
                    m_mouse_down_time_pos = view.view_control.m_view_time + (view.view_control.m_view_duration / 2);
                    m_shiftduration = 0;

                    Cursor.Current = Cursors.NoMoveVert;
                }
                else
                {
                    Cursor.Current = Cursors.Arrow;
                }
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }

            CleanHighlights();
            Invalidate();

            return true;
        }

        /// <summary>
        /// mouse down event for view move events.
        /// </summary>
        /// <param name="mouse_x">mouse_x position</param>
        /// <param name="mouse_y">mouse_y position</param>
        /// <returns></returns>
        private bool ClickMoveView(int mouse_x, int mouse_y)
        {
            m_mouse_down_x = mouse_x;
            m_mouse_down_y = mouse_y;

            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if (v.is_view_without_select || v.is_view_select || v.is_add_remove_button)
                {
                    view = v;
                }
            }
            if (view != null)
            {
                if (view.is_view_without_select)
                {
                    m_shiftduration = 0;
                    Cursor.Current = Cursors.NoMoveHoriz;
                }
                else if (view.is_view_select)
                {
                    // get absolute center time of target view.
                    cBitscopeView parent = view.view_control.GetParent();
                    if (parent != null)
                    {
                        int in_x = m_mouse_down_x, in_y = 0, width = 0, height = 0;
                        parent.GetInView(ref in_x, ref in_y, ref width, ref height);
                        // The grab offset between the cursor time in the parent and the child's
                        // centre is recorded, so MoveView mode 2 keeps the child moving rigidly
                        // with the mouse.
                        m_mouse_down_time_pos = parent.m_view_time + (parent.m_view_duration * in_x) / width;
                        m_shiftduration = view.view_control.m_view_time + (view.view_control.m_view_duration / 2) - m_mouse_down_time_pos;
                    }
                    Cursor.Current = Cursors.NoMoveHoriz;
                }
                else if (view.is_add_remove_button && m_is_left_mouse_down)
                {
                    if (view.view_control.GetChild() == null)
                    {
                        AddView();
                    }
                    else
                    {
                        // Collapsing removes every view below the clicked one. RemoveView always
                        // drops the last view and clears its parent's child link.
                        while (view.view_control.GetChild() != null)
                        {
                            RemoveView();
                        }
                    }
                    Cursor.Current = Cursors.Arrow;
                }
                else
                {
                    Cursor.Current = Cursors.Arrow;
                }
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }

            CleanHighlights();
            Invalidate();

            return true;
        }

        /// <summary>
        /// mouse down event for view box (zoom) events.
        /// </summary>
        /// <param name="mouse_x">mouse_x position</param>
        /// <param name="mouse_y">mouse_y position</param>
        /// <param name="begin">begin flag (if true) or end flag (if false)</param>
        /// <param name="abort">abort flag (if true) or don't abort flag (if false)</param>
        /// <returns>returns true if a view exists</returns>
        private bool ClickBoxView(int mouse_x, int mouse_y, bool begin, bool abort)
        {
            if (begin)
            {
                m_mouse_down_x = mouse_x;
                m_mouse_down_y = mouse_y;
            }

            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if (v.is_view)
                {
                    view = v;
                }
            }
            if (view != null)
            {
                if (begin)
                {
                    BoxView(!abort, true, mouse_x, mouse_y);
                }
                else
                {
                    BoxView(false, true, mouse_x, mouse_y);
                    if (!abort)
                    {
                        cBitscopeView child = view.view_control.GetChild();
                        if (child == null)
                        {
                            AddView();
                            // AddView appends the new view below the current last one. The child
                            // is read again from the view because it may still be null if the
                            // target view was not the last one.
                            child = view.view_control.GetChild();   // get last child.
                        }
                        bool was_changed = view.view_control.SetChildView(m_mouse_down_x, m_mouse_down_y, mouse_x, mouse_y);
                        if (child != null)
                        {
                            if (was_changed)
                            {
                                foreach (var v in m_views)
                                {
                                    if (v.view_control.m_view_duration > 0)
                                    {
                                        // After a box zoom every scale is recomputed from the
                                        // actual durations, so later scroll and drag steps start
                                        // from the real zoom. This uses floating-point division,
                                        // so fractional zoom factors are kept.
                                        v.scale = (double)v.view_control.m_max_view_duration / v.view_control.m_view_duration;
                                    }
                                    else
                                    {
                                        v.scale = 1.0;
                                    }
                                }
                            }
                        }
                    }
                }

                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }

            CleanHighlights();
            Invalidate();

            return true;
        }

        /// <summary>
        /// mouse up event handling.
        /// </summary>
        private void AnyMouseUp()
        {
            UpdateViewStates();
            m_is_left_mouse_down = false;
            m_is_right_mouse_down = false;
            cBitscopeViewContainer view = null;
            foreach (var v in m_views)
            {
                if (v.is_view_select)
                {
                    view = v;
                }
            }
            if (view != null)
            {
                Cursor.Current = Cursors.NoMove2D;
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }
            HighlightView();
        }

        /// <summary>
        /// updated the current view states.
        /// </summary>
        private void UpdateViewStates()
        {
            // update current view state.
            cBitscopeView parent = null;
            foreach (var view in m_views)
            {
                parent = view.view_control.GetParent();
                if (parent != null)
                {
                    view.is_view_select = parent.IsViewSelection(m_current_mouse_x, m_current_mouse_y);
                }
                else
                {
                    view.is_view_select = false;
                }
                view.is_view = view.view_control.IsView(m_current_mouse_x, m_current_mouse_y);
                view.is_add_remove_button = view.view_control.IsAddRemoveButton(m_current_mouse_x, m_current_mouse_y);
                view.is_view_without_select = view.view_control.IsViewWithoutSelection(m_current_mouse_x, m_current_mouse_y);
            }
        }

        /// <summary>
        /// clear all highlights.
        /// </summary>
        private void CleanHighlights()
        {
            foreach (var v in m_views)
            {
                v.view_control.SetHighlight(-1, -1);
            }
        }

        /// <summary>
        /// update hightlights.
        /// </summary>
        private void HighlightView()
        {
            bool state = false;
            foreach (var v in m_views)
            {
                state |= v.view_control.SetHighlight(m_current_mouse_x, m_current_mouse_y);
            }
            if (state)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// raise a select notification.
        /// </summary>
        /// <param name="target_view">target view container</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        private void RaiseSelectNotification(cBitscopeViewContainer target_view, int x, int y)
        {
            if (target_view != null)
            {
                // get current highlight.
                ProbitConstants.TimeElement.cTimeElement tm_frame = default(ProbitConstants.TimeElement.cTimeElement);
                // Only a FRAME highlight under the cursor raises the notification. Double-clicks
                // on other highlight types are ignored.
                eHighlight highlight = target_view.view_control.GetCurrentHighlightInfo(x, y, ref tm_frame);

                // raise a notification.
                if (highlight == eHighlight.FRAME && m_select_notification != null)
                {
                    m_select_notification(tm_frame.GetTime());
                }
            }
        }

        /// <summary>
        /// update transparent layer state.
        /// </summary>
        /// <param name="force_loading_state">force_loading_state flag; no value means auto detect</param>
        private void UpdateLoadingState(bool? force_loading_state)
        {
            foreach (var view in m_views)
            {
                if (view.view_control != null)
                {
                    if (!force_loading_state.HasValue)
                    {
                        // When no value is forced, the loading overlay stays visible while either
                        // debounce timer is still pending.
                        view.view_control.m_loading_state = (m_load_timer.Enabled || m_resize_timer.Enabled);
                    }
                    else
                    {
                        view.view_control.m_loading_state = (bool)force_loading_state;
                    }
                }
            }
        }

        /// <summary>
        /// call the load timeout function after some time (timeout).
        /// </summary>
        private void LoadTrigger()
        {
            int count = 0;
            foreach (var view in m_views)
            {
                if (view.view_control != null)
                {
                    view.view_control.m_loading_state = true;
                    view.view_control.ResizeWindow(new Point(x_offset, y_offset + count * (default_height + y_view_space)),
                                                   new Size(ClientSize.Width - 2 * x_offset, default_height));
                }
                count++;
            }
            // Stop then Start restarts the interval, so a burst of load calls runs LoadTimer only
            // once, LOAD_TIMEOUT ms after the last call.
            m_load_timer.Stop();
            m_load_timer.Start();
            Invalidate();
        }

        /// <summary>
        /// heavy loading event handler; is called after LOAD_TIMEOUT.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void LoadTimer(object sender, EventArgs e)
        {
            // Stopping first makes this a one-shot handler. UpdateLoadingState then sees the timer
            // as disabled and clears the loading overlay unless a resize is still pending.
            m_load_timer.Stop();

            UpdateLoadingState(null);

            cBitscopeViewContainer view = null;
            cBitscopeView parent = null;
            long start = 0, duration = 0;
            long dstarttime = cBitscopeData.GetAbsoluteStartTime();
            long dduration = cBitscopeData.GetAbsoluteDuration();

            if (NumLines > 0)
            {
                view = m_views[0];
                view.view_control.Resize(dstarttime, dduration);

                if (NumLines > 1)
                {
                    long min_duration = DEFAULT_MIN_DURATION;
                    // On a refresh the bottom view keeps its current duration as the finest zoom,
                    // so the user's zoom depth survives a reload. Otherwise DEFAULT_MIN_DURATION
                    // sets the finest span.
                    if (m_refresh_load)
                    {
                        view = m_views[NumLines - 1];
                        if (view.view_control.m_view_duration > 0)
                        {
                            min_duration = view.view_control.m_view_duration;
                        }
                    }

                    // The bottom view may not show more than the whole recording; this caps
                    // max_scale at no less than 1.0.
                    if (min_duration >= dduration)
                    {
                        min_duration = dduration;
                    }

                    double max_scale = 1.0;
                    if (min_duration > 0)
                    {
                        // max_scale is the zoom of the bottom view relative to the whole
                        // recording. Example: dduration 1,000,000 and min_duration 40,000 give 25.
                        max_scale = (double)dduration / (double)min_duration;
                    }

                    // Only the views strictly between the top and the bottom are handled in the
                    // loop, so n is NumLines - 2; the bottom view is set separately below with
                    // exactly max_scale.
                    int n = NumLines - 2;
                    // With NumLines - 1 steps between top and bottom, the per-step factor is the
                    // (NumLines - 1)-th root of max_scale. NumLines is at least 2 here, so the
                    // divisor is never zero.
                    double exp = 1.0 / (double)(NumLines - 1);
                    double mul_scale = Math.Pow(max_scale, exp);

                    for (int i = 0; i < n; ++i)
                    {
                        view = m_views[i + 1];
                        parent = view.view_control.GetParent();
                        view.scale = Math.Pow(mul_scale, i + 1);

                        // Each middle view i+1 gets scale mul_scale^(i+1), so scales grow
                        // geometrically from 1.0 at the top view to max_scale at the bottom view.
                        // Example: four views with max_scale 64 give mul_scale 4 and scales 1, 4,
                        // 16, 64.
                        duration = (long)SupportLibrary.Numbers.cNumbers.Round(dduration / view.scale);
                        if (m_refresh_load)
                        {
                            long center_time = 0;
                            if (m_new_center_time_on_refresh)
                            {
                                center_time = m_new_center_time;
                            }
                            else
                            {
                                center_time = view.view_control.m_view_time + (view.view_control.m_view_duration / 2);
                            }
                            // In refresh mode each middle view stays centred on its old centre, or
                            // on the requested centre time, while taking the newly computed
                            // duration.
                            start = center_time - (duration / 2);
                        }
                        else
                        {
                            // On a first load each view starts at its parent's start time, so all
                            // views are aligned to the left edge of the view above.
                            if (parent != null)
                            {
                                start = parent.m_view_time;
                            }
                            else
                            {
                                start = dstarttime;
                            }
                        }
                        view.view_control.Resize(start, duration);
                    }
                    view = m_views[NumLines - 1];
                    parent = view.view_control.GetParent();
                    view.scale = max_scale;

                    duration = (long)SupportLibrary.Numbers.cNumbers.Round(dduration / view.scale);
                    if (m_refresh_load)
                    {
                        if (m_new_center_time_on_refresh)
                        {
                            start = m_new_center_time - (duration / 2);
                        }
                        else
                        {
                            start = view.view_control.m_view_time;
                        }
                    }
                    else
                    {
                        if (parent != null)
                        {
                            start = parent.m_view_time;
                        }
                        else
                        {
                            start = dstarttime;
                        }
                    }

                    view.view_control.Resize(start, duration);
                }
            }

            // Both refresh flags are one-shot. They are cleared here so that a later plain
            // LoadData lays out the views from the parent starts again.
            m_refresh_load = false;
            m_new_center_time_on_refresh = false;
            Invalidate();
        }

        /// <summary>
        /// resize event; after the resize work is done (timeout).
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void ResizeTimer(object sender, EventArgs e)
        {
            m_resize_timer.Stop();

            UpdateLoadingState(null);

            int count = 0;
            foreach (var view in m_views)
            {
                if (view.view_control != null)
                {
                    view.view_control.Resize(new Point(x_offset, y_offset + count * (default_height + y_view_space)),
                                             new Size(ClientSize.Width - 2 * x_offset, default_height),
                                             view.view_control.m_view_time, view.view_control.m_view_duration);
                }
                count++;
            }

            // update data for start view.
            cBitscopeViewContainer start_view = m_views[0];
            if (start_view.view_control != null)
            {
                start_view.view_control.Resize(start_view.view_control.m_view_time, start_view.view_control.m_view_duration);
            }
            Invalidate();
        }

        /// <summary>
        /// mouse down event (after 50ms).
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void MouseDownTimer(object sender, EventArgs e)
        {
            // abort mouse down timer (if mouse move operation has done).
            m_mouse_down_timer.Enabled = false;

            if (m_is_left_mouse_down)
            {
                if (m_is_ctrl_key_pressed)
                {
                    // The timer stays on only while an action matched a target view. Mode 1 is
                    // tried first (plain view area), then mode 2 (selection box of a child).
                    m_mouse_down_timer.Enabled = ScaleView(1, true, m_current_mouse_y - m_mouse_down_y) ||
                                                 ScaleView(2, true, m_current_mouse_y - m_mouse_down_y);
                }
                else if (!m_is_ctrl_key_pressed)
                {
                    m_mouse_down_timer.Enabled = MoveView(1, true, m_current_mouse_x - m_mouse_down_x, m_current_mouse_x) ||
                                                 MoveView(2, true, m_current_mouse_x - m_mouse_down_x, m_current_mouse_x);
                }
            }
            else if (m_is_right_mouse_down)
            {
                if (!m_is_ctrl_key_pressed)
                {
                    m_mouse_down_timer.Enabled = BoxView(true, true, m_current_mouse_x, m_current_mouse_y);
                }
            }
            else
            {
                HighlightView();
            }
        }

        /// <summary>
        /// paint event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void cBitscope_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // paint all views.
            foreach (var v in m_views)
            {
                if (v.view_control != null)
                {
                    v.view_control.Paint(g);
                }
            }

            // paint version info.
            g.DrawString(version, new Font("Arial", 7f, FontStyle.Regular), new SolidBrush(Color.White), ClientSize.Width - 36, 10);
        }

        /// <summary>
        /// resize event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void cBitscope_Resize(object sender, EventArgs e)
        {
            if (m_views != null && m_resize_timer != null)
            {
                int count = 0;
                foreach (var view in m_views)
                {
                    if (view.view_control != null)
                    {
                        view.view_control.ResizeWindow(new Point(x_offset, y_offset + count * (default_height + y_view_space)),
                                                       new Size(ClientSize.Width - 2 * x_offset, default_height));
                    }
                    count++;
                }
                // The loading state is forced on because the resize timer is not yet enabled at
                // this point, so auto-detection would report false.
                UpdateLoadingState(true);
                // Restarting the timer on every resize event debounces the data resize. Only the
                // cheap window relayout happens per event, and the data update waits until
                // resizing has been quiet for LOAD_TIMEOUT ms.
                m_resize_timer.Stop();
                m_resize_timer.Start();
            }
        }

        /// <summary>
        /// mouse down event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void cBitscope_MouseDown(object sender, MouseEventArgs e)
        {
            // backup mouse position.
            m_current_mouse_x = e.X;
            m_current_mouse_y = e.Y;

            // ignore events if the view is in resize or in load phase.
            if (m_load_timer.Enabled || m_resize_timer.Enabled)
            {
                return;
            }

            // bitscope control action.
            // left mouse button - detect mouse position and start an action if there are view targets.
            if (e.Button == MouseButtons.Left &&
                !m_is_left_mouse_down &&
                !m_is_right_mouse_down)
            {
                // update current view state.
                UpdateViewStates();

                // detect views.
                foreach (var v in m_views)
                {
                    // check for view box target.
                    m_is_left_mouse_down |= v.is_view;
                }

                // always left part (QWERTZ keyboard) move operations.
                if (m_is_ctrl_key_pressed && m_is_left_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickScaleView(m_current_mouse_x, m_current_mouse_y);
                }
                else if (!m_is_ctrl_key_pressed && m_is_left_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickMoveView(m_current_mouse_x, m_current_mouse_y);
                }
            }
            // right mouse button - detect mouse position and start an action if there are view targets.
            else if (e.Button == MouseButtons.Right &&
                     !m_is_left_mouse_down &&
                     !m_is_right_mouse_down)
            {
                // update current view state.
                UpdateViewStates();

                // detect views.
                foreach (var v in m_views)
                {
                    // check for view box target.
                    m_is_right_mouse_down |= v.is_view;
                }

                // right mouse button box operations.
                if (!m_is_ctrl_key_pressed && m_is_right_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickBoxView(m_current_mouse_x, m_current_mouse_y, true, false);
                }
            }
            // abort all mouse events.
            else if (m_is_left_mouse_down ||
                     m_is_right_mouse_down)
            {
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, true);
                }
                AnyMouseUp();
            }
        }

        /// <summary>
        /// mouse up event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void cBitscope_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_is_left_mouse_down ||
                m_is_right_mouse_down)
            {
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, false);
                }
                AnyMouseUp();
            }
        }

        /// <summary>
        /// mouse enter event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void cBitscope_MouseEnter(object sender, EventArgs e)
        {
            // Entering or leaving the control with a button held cancels the gesture, because a
            // release outside the control would otherwise never reach MouseUp.
            if (m_is_left_mouse_down ||
                m_is_right_mouse_down)
            {
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, true);
                }
                AnyMouseUp();
            }
        }

        /// <summary>
        /// mouse leave event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void cBitscope_MouseLeave(object sender, EventArgs e)
        {
            if (m_is_left_mouse_down ||
                m_is_right_mouse_down)
            {
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, true);
                }
                AnyMouseUp();
            }
        }

        private void cBitscope_MouseMove(object sender, MouseEventArgs e)
        {
            // backup mouse position.
            m_current_mouse_x = e.X;
            m_current_mouse_y = e.Y;

            // update states and highlights while no mouse button is pressed.
            if (!m_is_left_mouse_down &&
                !m_is_right_mouse_down)
            {
                AnyMouseUp();
            }
        }

        private void cBitscope_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // ignore events if the view is in resize or in load phase.
            if (m_load_timer.Enabled || m_resize_timer.Enabled)
            {
                return;
            }

            // ignore right double click events.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                cBitscopeViewContainer view = null;
                foreach (var v in m_views)
                {
                    if (v.is_view_without_select)
                    {
                        view = v;
                    }
                }
                if (view != null)
                {
                    cBitscopeView child = view.view_control.GetChild();
                    if (child != null)
                    {
                        int in_x = e.X;
                        int in_y = 0;
                        int width = 0;
                        int height = 0;
                        view.view_control.GetInView(ref in_x, ref in_y, ref width, ref height);
                        if (in_x < 0)
                        {
                            in_x = 0;
                        }
                        if (in_x > width)
                        {
                            in_x = width;
                        }
                        // A double-click on a view that has a child recentres the child on the
                        // clicked time. Only the bottom view, which has no child, raises the frame
                        // selection notification.
                        long center_time = view.view_control.m_view_time + (view.view_control.m_view_duration * in_x) / width;
                        child.SetMidTime(center_time, child.m_view_duration);
                        Invalidate();
                    }
                    else
                    {
                        // raise a select notification.
                        RaiseSelectNotification(view, m_current_mouse_x, m_current_mouse_y);
                    }
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // ignore events if the view is in resize or in load phase.
            if (m_load_timer.Enabled || m_resize_timer.Enabled)
            {
                return;
            }

            // abort if there is a mouse button is pressed.
            if (e.Button == MouseButtons.None &&
                !m_is_left_mouse_down &&
                !m_is_right_mouse_down &&
                m_use_mouse_wheel)
            {
                // update current view state.
                UpdateViewStates();

                if (m_is_ctrl_key_pressed)
                {
                    // offset parameters.
                    foreach (var view in m_views)
                    {
                        // The wheel zoom always centres on the hovered view's middle, unlike a
                        // ctrl-drag, which anchors at the clicked time.
                        if (view.is_view)
                        {
                            m_shiftmove = 0;
                            m_mouse_down_time_pos = view.view_control.m_view_time + (view.view_control.m_view_duration / 2);
                            m_shiftduration = 0;
                        }
                    }

                    // Wheel delta is usually ±120 per notch, so after the dead zone the offset is
                    // clamped to the ±20 maximum zoom step.
                    ScaleView(0, false, e.Delta * 4);
                }
                else
                {
                    MoveView(0, false, e.Delta, 0);
                }
            }
        }

        private void cBitscope_KeyDown(object sender, KeyEventArgs e)
        {
            // get key pressed state for modifier keys.
            if (e.Control && !m_is_ctrl_key_pressed)
            {
                m_is_ctrl_key_pressed = true;
                // The ctrl state is recorded even during loading, so that a later mouse down picks
                // the right action.
                if (m_load_timer.Enabled || m_resize_timer.Enabled)
                {
                    return;
                }

                // abort if there is a mouse button is pressed.
                if (m_is_left_mouse_down)
                {
                    // Pressing ctrl mid-drag switches the running gesture from panning to zooming
                    // without releasing the button. KeyUp switches back.
                    m_mouse_down_timer.Enabled = ClickScaleView(m_current_mouse_x, m_current_mouse_y);
                }
            }
        }

        private void cBitscope_KeyUp(object sender, KeyEventArgs e)
        {
            // get key pressed state for modifier keys.
            bool state = m_is_ctrl_key_pressed;
            if (!e.Control && state)
            {
                m_is_ctrl_key_pressed = false;
                if (m_load_timer.Enabled || m_resize_timer.Enabled)
                {
                    return;
                }

                // abort if there is a mouse button is pressed.
                if (m_is_left_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickMoveView(m_current_mouse_x, m_current_mouse_y);
                }
            }
        }
    }
}
