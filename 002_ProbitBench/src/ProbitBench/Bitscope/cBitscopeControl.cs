#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ProbitBench.CommunicationHandler;
using ProbitConstants.TimeElement;
using static ProbitConstants.DALI.Constants;
using SupportLibrary.Numbers;
#endregion

namespace ProbitBench.Bitscope
{
    /// <summary>Control displaying stacked bitscope views.</summary>    	
    internal class cBitscopeControl : UserControl
    {        
        /// <summary>
        /// Pairs one view with its zoom factor and the hit-test flags from the last mouse position.
        /// scale is the full duration divided by the shown duration, so 1.0 shows everything and
        /// 4.0 shows a quarter.
        /// </summary>
        private class cBitscopeViewContainer                    
        {
            /// <summary>
            /// Kept at 1 or more by ScaleView; LoadTimer and ClickBoxView overwrite it directly
            /// when they redistribute the zooms.
            /// </summary>
            public double scale;
            /// <summary>
            /// The four flags are only as fresh as the last UpdateViewStates or SetViews call;
            /// handlers call one of these before reading them.
            /// </summary>
            public bool is_view_without_select;
            public bool is_view_select;
            public bool is_view;
            public bool is_add_remove_button;   
            public cBitscopeView view_control;
            public cBitscopeViewContainer(double scale_factor, cBitscopeView view)
            {
                this.is_view_without_select = false;
                this.is_view_select = false;
                this.is_view = false;
                this.is_add_remove_button = false;                                        
                this.scale = scale_factor;
                this.view_control = view;
            }                        
        }
        
        #region constants

        private const string version = "v1.00";
        private const int y_control_offset = 0;

        private const int x_offset = 3;
        private const int y_offset = 3;
        private const int y_view_space = 3;
        private const int default_height = 110;
        private const int LOAD_TIMEOUT = 250;

        private const bool USE_RIGHT_MOUSE_BUTTON = false;   
        
        /// <summary>
        /// Duration the deepest view targets on a normal load, in the same time units as
        /// cBitscopeData. LoadTimer clamps it to the full duration.
        /// </summary>
        private const long DEFAULT_MIN_DURATION = 40000;
        
        #endregion

        #region members
                        
        private System.Windows.Forms.Timer m_mouse_down_timer;        
        private System.Windows.Forms.Timer m_resize_timer;
        private System.Windows.Forms.Timer m_load_timer;
        
        private bool m_refresh_load;    
        private bool m_new_center_time_on_refresh;
        private long m_new_center_time;        
        
        private long m_mouse_down_time_pos;            
        
        private int m_mouse_down_x;
        private int m_mouse_down_y;
        private int m_current_mouse_x;
        private int m_current_mouse_y;

        private int m_current_mouse_x_start;
        private int m_current_mouse_y_start;

        private bool m_is_left_mouse_down;
        private bool m_is_right_mouse_down;
        private bool m_is_ctrl_key_pressed;

        /// <summary>
        /// Time offset between the view centre and the point grabbed at mouse down. MoveView and
        /// ScaleView add it so the grabbed point stays under the pointer instead of jumping to the
        /// centre.
        /// </summary>
        private long m_shiftduration;
        /// <summary>
        /// Number of zoom ticks over which the centre glides from the view centre to the clicked
        /// time. With 10 steps and the 50 ms tick, that takes about half a second of dragging.
        /// </summary>
        private int m_shiftsteps = 10;
        /// <summary>
        /// Counts down from m_shiftsteps to 0 in ScaleView; 0 means the view is centred on the
        /// clicked time.
        /// </summary>
        private int m_shiftmove = 0;

        private List<cBitscopeViewContainer> m_views = new List<cBitscopeViewContainer>();

        [Category("Bitscope")]
        [DefaultValue(true)]
        [Description("Enables the mouse wheel function.")]
        public bool UseMouseWheel
        {
            get
            {
                return m_use_mouse_wheel;
            }
            set
            {
                m_use_mouse_wheel = value;
            }
        }

        /// <summary>
        /// The wheel is used unless a host turns it off; OnMouseWheel checks this flag.
        /// </summary>
        private bool m_use_mouse_wheel = true;

        /// <summary>Number of displayed views.</summary>
        public int NumLines
        {
            get
            {
                if (m_views != null)
                {
                    return m_views.Count;
                }
                return 0;
            }
            set
            {
                // Values of 0 or less are ignored, so at least one view always remains. RemoveView
                // also refuses to drop the last view.
                if (value > 0 && m_views != null)
                {
                    // Every AddView or RemoveView raises ViewCountChanged, so jumping from 1 to 4
                    // raises the event three times.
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

        #endregion

        #region events

        /// <summary>Event for a change of the number of views.</summary>        				
        [Category("Bitscope")]
        [Description("Occurs if bitscope adds or removes a view.")]
        public event EventHandler ViewCountChanged;		    

        #endregion

        #region init

        /// <summary>The constructor.</summary>        
        public cBitscopeControl()
        {
            InitializeComponent();
            // Reworked for high speed window apdate without flicker
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The views paint their own layers in Paint; double buffering keeps the constant
            // redraws during drag and zoom from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            // Minimum size of each view
            MinimumSize = new Size(LOAD_TIMEOUT, 0);
            Margin = new Padding(2);

            // For mouse down
            m_mouse_down_timer = new Timer();
            // The drag poll runs every 50 ms while a button is held. Pan and zoom speed are
            // therefore set per tick, not per mouse event.
            m_mouse_down_timer.Interval = 50;
            m_mouse_down_timer.Tick += MouseDownTimer;
            m_mouse_down_timer.Stop();

            // After a resize of the control wait this time to re-configure each view (lines)
            m_resize_timer = new Timer();
            // Debounce: each resize restarts this timer, so the views are reconfigured only after
            // 250 ms pass with no further resize.
            m_resize_timer.Interval = LOAD_TIMEOUT;
            m_resize_timer.Tick += ResizeTimer;
            m_resize_timer.Stop();

            // After a load wait this time to re-configure each view (lines)
            m_load_timer = new Timer();
            // Debounce for loads. Repeated LoadTrigger calls restart it, so only the last load in
            // a burst redistributes the views.
            m_load_timer.Interval = LOAD_TIMEOUT;
            m_load_timer.Tick += LoadTimer;
            m_load_timer.Stop();

            // Create at least one view
            AddView();
        }

        /// <summary>Initializes the bitscope with the corresponding communication handler.</summary>
        /// <param name="com_handler">Communication handler.</param>
        public void Init(cCommunicationHandler com_handler)
        {
            // Uninit also resets view 0, so Init starts from a clean back-end even when it is
            // called twice. Both methods rely on m_views[0], which the constructor creates and
            // RemoveView never removes.
            Uninit();

            // Init back-end
            cBitscopeData.Init(com_handler);

            // Reconfigure one view
            cBitscopeViewContainer container = m_views[0];
            if (container.view_control != null)
            {
                container.view_control.Resize(cBitscopeData.GetAbsoluteStartTime(), cBitscopeData.GetAbsoluteDuration());
                // The top view always shows the whole recording, so its zoom is reset to 1.
                container.scale = 1.0;
            }
        }

        /// <summary>Uninitializes the control.</summary>
        public void Uninit()
        {
            // Init back-end
            cBitscopeData.Uninit();

            // Reconfigure one view
            cBitscopeViewContainer container = m_views[0];
            if (container.view_control != null)
            {
                container.view_control.Resize(cBitscopeData.GetAbsoluteStartTime(), cBitscopeData.GetAbsoluteDuration());
                container.scale = 1.0;
            }
        }
        #endregion

        #region public methods

        /// <summary>Foreward method for the update of the back-end.</summary>
        public void LoadData()
        {
            cBitscopeData.LoadData();
            LoadTrigger();
        }

        /// <summary>Foreward method for the update of the back-end.</summary>
        /// <param name="start_time">Start time.</param>
        /// <param name="duration">Duration.</param>
        public void LoadData(long start_time, long duration)
        {
            cBitscopeData.LoadData(start_time, duration);
            LoadTrigger();
        }

        /// <summary>Foreward method for the user control.</summary>        
        /// <param name="show_level">Show level.</param>
        /// <param name="show_session">Show session.</param>
        /// <param name="show_frame">Show frame.</param>
        /// <param name="show_time_event">Show time event.</param>
        public void SetViews(bool show_level, bool show_session, bool show_frame, bool show_time_event)
        {
            // Hit states are refreshed here as well, so the next drag after a layer change uses
            // the current pointer position.
            cBitscopeView parent = null;

            foreach (cBitscopeViewContainer container in m_views)
            {
                parent = container.view_control.GetParent();
                if (parent != null)
                {
                    container.is_view_select = parent.IsViewSelection(m_current_mouse_x, m_current_mouse_y);
                }
                else
                {
                    container.is_view_select = false;
                }
                container.is_view = container.view_control.IsView(m_current_mouse_x, m_current_mouse_y);
                container.is_add_remove_button = container.view_control.IsAddRemoveButton(m_current_mouse_x, m_current_mouse_y);
                container.is_view_without_select = container.view_control.IsViewWithoutSelection(m_current_mouse_x, m_current_mouse_y);

                container.view_control.m_time_event_layer.m_show = show_time_event;
                container.view_control.m_frame_layer.m_show = show_frame;
                container.view_control.m_session_layer.m_show = show_session;
                container.view_control.m_level_layer.m_show = show_level;
            }

            Invalidate();
        }

        /// <summary>Centers the views around the given time on the next refresh.</summary>        
        /// <param name="center_time">Center time.</param>
        public void CenterView(long center_time)
        {
            // This is consumed only by LoadTimer when m_refresh_load is set. RefreshData sets that
            // flag right after, and LoadTimer clears both flags.
            m_new_center_time = center_time;            
            m_new_center_time_on_refresh = true;
            RefreshData();
        }

        /// <summary>Refreshes the display.</summary>       
        public void RefreshData()
        {
            cBitscopeData.LoadData();

            // The flag tells LoadTimer to keep the current centres and the deepest view's duration
            // rather than realigning to the parents.
            m_refresh_load = true;
            LoadTrigger();
        }

        /// <summary>Refreshes the display using start time and duration.</summary>
        /// <param name="start_time">Start time.</param>
        /// <param name="duration">Duration.</param>
        public void RefreshData(long start_time, long duration)
        {
            cBitscopeData.LoadData(start_time, duration);

            m_refresh_load = true;
            LoadTrigger();
        }

        #endregion
        
        #region private methods

        /// <summary>Adds a view.</summary>
        private void AddView()
        {
            // Instances
            cBitscopeViewContainer container = null;
            cBitscopeView parent = null;

            // Initialize the parent (child of the former view) and the corresponding time line
            long parent_time;
            long parent_duration;

            // If the number of views is zero initialize with full screen view(initial view)
            if (m_views.Count == 0)
            {
                // The first view has no parent and scale 1, so it spans the full duration from
                // time 0.
                container = new cBitscopeViewContainer(1.0, parent);
                parent_time = 0;
                parent_duration = Convert.ToInt64(SupportLibrary.Numbers.cNumbers.Round((double)cBitscopeData.GetAbsoluteDuration() / container.scale));
            }
            else
            {
                // A new view always hangs below the current last view and starts four times
                // deeper. Under a view at scale 4 it gets scale 16, so a duration of 1,000,000
                // gives 62,500.
                parent = m_views[m_views.Count - 1].view_control;

                // Apply initial scale for each time scale
                container = new cBitscopeViewContainer(m_views[m_views.Count - 1].scale * 4.0, parent);
                // The new view starts at the parent's visible start time, so it first shows the
                // left edge of the parent's window.
                parent_time = parent.m_view_time;
                parent_duration = Convert.ToInt64(SupportLibrary.Numbers.cNumbers.Round((double)cBitscopeData.GetAbsoluteDuration() / container.scale));
            }

            // Initalize the view by the calculated initial state
            container.view_control = new cBitscopeView(parent, new Point(x_offset, y_offset + m_views.Count * (default_height + y_view_space)), new Size(ClientSize.Width - 6, default_height), parent_time, parent_duration);

            // Layer visibility is inherited, so a new view matches the layers chosen through
            // SetViews.
            if (parent != null)
            {
                container.view_control.m_time_event_layer.m_show = parent.m_time_event_layer.m_show;
                container.view_control.m_frame_layer.m_show = parent.m_frame_layer.m_show;
                container.view_control.m_session_layer.m_show = parent.m_session_layer.m_show;
                container.view_control.m_level_layer.m_show = parent.m_level_layer.m_show;
            }
            
            // Add container
            m_views.Add(container);

            // Set the size of the affiliate bitscope control that scrolling is necessary
            Height = (m_views.Count - 1) * (default_height + y_view_space) + (default_height + 3 + y_view_space);

            // Update views
            UpdateViewStates();

            // Resize first view
            m_views[0].view_control.Resize(m_views[0].view_control.m_view_time, m_views[0].view_control.m_view_duration);

            // Fire
            if (ViewCountChanged != null)
            {
                ViewCountChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Removes a view.</summary>
        private void RemoveView()
        {
            // Possible only if at least 2 views are avaiilable
            if (m_views.Count > 1)
            {
                // Remove last entry container               
                m_views.RemoveAt(m_views.Count - 1);

                // A view is forced to be the last one in the row
                m_views[m_views.Count - 1].view_control.SetChild(null);
                m_views[m_views.Count - 1].view_control.SetSelection(-1, -1);

                // Set the size of the affiliate bitscope control that scrolling is necessary
                Height = (m_views.Count - 1) * (default_height + y_view_space) + (default_height + 3 + y_view_space);

                // Update views
                cBitscopeViewContainer container = m_views[0];
                container.view_control.Resize(container.view_control.m_view_time, container.view_control.m_view_duration);

                // Fire
                if (ViewCountChanged != null)
                {
                    ViewCountChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Moves the corresponding view.</summary>
        /// <param name="mode">0,1 for view, 2 for select.</param> 
        /// <param name="change_cursor">True to change cursor automatically.</param>   
        /// <param name="offset_x">The distance of the mouse from the origin postion.</param>
        /// <param name="mouse_x">The x coordinate of the mouse.</param> 
        /// <returns>True on success.</returns>     
        private bool MoveView(int mode, bool change_cursor, double offset_x, int mouse_x)
        {
            // Search view to be changed
            cBitscopeViewContainer container = null;
            // If several views match, the last one in the list wins, so nested hits resolve to the
            // deepest view. The same pattern is used in the other lookups.
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                // mode 0 hits anywhere in a view (wheel), mode 1 hits a view outside its child's
                // selection box, and mode 2 hits a child's selection box drawn in its parent.
                if ((iteration_container.is_view && mode == 0) || (iteration_container.is_view_without_select && mode == 1) || (iteration_container.is_view_select && mode == 2))
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                // For view and view without select
                if (mode == 0 || mode == 1)
                {
                    // Only if something has changed (distance changed)
                    if (Math.Abs(offset_x) > 0)
                    {
                        // Reduce scroll speed to adapt it to the limited display width in high zoom factors
                        if (offset_x < 0)
                        {
                            // The pixel offset is clamped to the zoom factor, so the step below
                            // never exceeds m_max_view_duration / 200 per tick, however far the
                            // mouse moves.
                            if (offset_x < -container.scale)
                            {
                                offset_x = -container.scale;
                            }

                            // Change the cursor
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanWest;
                            }
                        }
                        else
                        {
                            if (offset_x > container.scale)
                            {
                                offset_x = container.scale;
                            }

                            // Change the cursor
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanEast;
                            }
                        }

                        // Move relativ to the distance from original mouse start x
                        container.view_control.Move(Convert.ToInt64(cNumbers.Round(container.view_control.m_max_view_duration / (200.0 * (container.scale / offset_x)))));

                        // Redraw all files
                        Invalidate();
                    }
                    else
                    {
                        // Change the cursor
                        if (change_cursor)
                        {
                            Cursor.Current = Cursors.NoMoveHoriz;
                        }
                    }

                    // Success
                    return true;
                }
                // Only scale the selected time time line
                else if (mode == 2)
                {
                    cBitscopeView parent = container.view_control.GetParent();
                    if (parent != null)
                    {
                        int mouse_x_rel = mouse_x;
                        int y = 0;
                        int width = 0;
                        int height = 0;

                        // GetInView turns the control x coordinate into a position inside the
                        // parent's plot area and returns that area's width.
                        parent.GetInView(ref mouse_x_rel, ref y, ref width, ref height);

                        // Bound the mouse relative to 
                        if (mouse_x_rel < 0)
                        {
                            mouse_x_rel = 0;
                        }
                        if (mouse_x_rel > width)
                        {
                            mouse_x_rel = width;
                        }

                        // Align corresponding time
                        long mid_time = parent.m_view_time + parent.m_view_duration * mouse_x_rel / width;

                        // Adding m_shiftduration keeps the box at the same offset from the pointer
                        // as when it was grabbed.
                        container.view_control.SetMidTime(mid_time + m_shiftduration, container.view_control.m_view_duration);

                        // Redraw all files
                        Invalidate();

                        // Success
                        return true;

                    }
                }
            }

            // No success
            return false;
        }

        /// <summary>Scales the corresponding view.</summary>     
        /// <param name="mode">0,1,2 for all.</param>    
        /// <param name="change_cursor">True to change cursor automatically.</param>  
        /// <param name="offset_y">The distance of the mouse from the origin position.</param>
        /// <returns>True on success.</returns>  
        private bool ScaleView(int mode, bool change_cursor, double offset_y)
        {
            // Search view to be changed
            cBitscopeViewContainer container = null;
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                if ((iteration_container.is_view  && mode == 0) || (iteration_container.is_view_without_select && mode == 1) || (iteration_container.is_view_select  && mode == 2))
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                // For all modes
                if (mode == 0 || mode == 1 || mode == 2)
                {
                    // Only if something has changed (mouse was changed by at least two pixels)
                    if (Math.Abs(offset_y) > 2 && container.scale > 0)
                    {
                        // Reduce zoom speed
                        if (offset_y < 0)
                        {
                            // Removing the dead zone and clamping to ±20 limits each tick to a 10%
                            // change. For scale 4 and a 12 px offset: 10 / 2 * 4 / 100 = 0.2, so
                            // the new scale is 4.2.
                            offset_y += 2;
                            if (offset_y < -20)
                            {
                                offset_y = -20;
                            }

                            // Change the cursor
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

                            // Change the cursor
                            if (change_cursor)
                            {
                                Cursor.Current = Cursors.PanSouth;
                            }
                        }

                        // Alter zoom dependent on stuped offset y and current zoom 
                        container.scale += (offset_y / 2.0) * (container.scale / 100.0);
                        // Minimum
                        if (container.scale < 1)
                        {
                            // Below 1 the view would be wider than the full recording.
                            container.scale = 1;
                        }
                        
                        // Shift mouse pos to be center of displayed area
                        if(m_shiftmove > 0) m_shiftmove--;
                       
                        // Move mouse align
                        long mid_time = m_mouse_down_time_pos + (m_shiftduration * m_shiftmove / m_shiftsteps);

                        // Set time
                        container.view_control.SetMidTime(mid_time, Convert.ToInt64(cNumbers.Round(container.view_control.m_max_view_duration / container.scale)));
                        
                        // Redraw all files
                        Invalidate();
                    }
                    else
                    {
                        // Change the cursor
                        if (change_cursor)
                        {
                            Cursor.Current = Cursors.NoMoveVert;
                        }
                    }

                    // Success
                    return true;
                }
            }

            // No success
            return false;
        }

        /// <summary>Adds a view given by added box.</summary>
        /// <param name="visible">True for visible.</param> 
        /// <param name="change_cursor">True to change cursor automatically.</param> 
        /// <param name="mouse_x">The x coordinate of the mouse.</param> 
        /// <param name="mouse_y">The y coordinate of the mouse.</param>           
        /// <returns>True on success.</returns>  
        private bool BoxView(bool visible, bool change_cursor, int mouse_x, int mouse_y)
        {
            // Search view to be changed
            cBitscopeViewContainer container = null;
            // The box is drawn in the view under the pointer; its corners are the stored
            // mouse-down point and the current pointer.
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                if (iteration_container.is_view)
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                // Set box dimension
                container.view_control.SetBoxView(visible, m_mouse_down_x, m_mouse_down_y, m_current_mouse_x, m_current_mouse_y);                

                // Redraw all files
                Invalidate();

                // Success
                return true;
            }

            // No success
            return false;
        }

        /// <summary>Called after a mouse down (left).</summary>        
        /// <param name="mouse_x">The x coordinate of the mouse.</param> 
        /// <param name="mouse_y">The y coordinate of the mouse.</param> 
        /// <returns>True on success.</returns>  
        private bool ClickScaleView(int mouse_x, int mouse_y)
        {
            // The down point is stored first, because ScaleView measures its y offset from it on
            // every tick.
            m_mouse_down_x = mouse_x;
            m_mouse_down_y = mouse_y;

            // Search view to be changed
            cBitscopeViewContainer container = null;
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                if (iteration_container.is_view_without_select || iteration_container.is_view_select)
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                if(container.is_view_without_select)
                {
                    // The touched window 
                    int mouse_x_rel = m_mouse_down_x;
                    int y = 0;
                    int width = 0;
                    int height = 0;

                    container.view_control.GetInView(ref mouse_x_rel, ref y, ref width, ref height);
                    
                    // Move mouse align when zooming
                    m_shiftmove = m_shiftsteps;
                    // This is the time under the pointer, the target that ScaleView glides
                    // towards.
                    m_mouse_down_time_pos = container.view_control.m_view_time + container.view_control.m_view_duration * mouse_x_rel / width;

                    // Offset time to be centered to be synchron with pixels when zooming
                    m_shiftduration = container.view_control.m_view_time + container.view_control.m_view_duration / 2 - m_mouse_down_time_pos;
                  
                    // Change the cursor
                    Cursor.Current = Cursors.NoMoveVert;
                }               
                else if(container.is_view_select)
                {
                    // Do not shift view as the view should disapear
                    m_shiftmove = 0;

                    // Store mouse down x position
                    m_mouse_down_time_pos = container.view_control.m_view_time + container.view_control.m_view_duration / 2;

                    // Disable shifting
                    m_shiftduration = 0;

                    // Change the cursor
                    Cursor.Current = Cursors.NoMoveVert;
                }
                else
                {                    
                    // Change the cursor
                    Cursor.Current = Cursors.Arrow;
                }
            }
            else
            {                
                // Change the cursor
                Cursor.Current = Cursors.Arrow;
            }

            // Clean highlights
            CleanHighlights();

            // Redraw all files
            Invalidate();

            // Success
            return true;
        }

        /// <summary>Called after a mouse down (left).</summary>        
        /// <param name="mouse_x">The x coordinate of the mouse.</param> 
        /// <param name="mouse_y">The y coordinate of the mouse.</param> 
        /// <returns>True on success.</returns>  
        private bool ClickMoveView(int mouse_x, int mouse_y)
        {
            // MoveView measures the pan offset from this point on every tick.
            m_mouse_down_x = mouse_x;
            m_mouse_down_y = mouse_y;

            // Search view to be changed
            cBitscopeViewContainer container = null;
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                if (iteration_container.is_view_without_select || iteration_container.is_view_select || iteration_container.is_add_remove_button)
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                if(container.is_view_without_select)
                {
                    // Do not shift view as the view should disapers
                    m_shiftduration = 0;

                    // Change the cursor
                    Cursor.Current = Cursors.NoMoveHoriz;
                }
                else if (container.is_view_select)
                {
                    cBitscopeView parent = container.view_control.GetParent();
                    if(parent != null)
                    {
                        int mouse_x_rel = m_mouse_down_x;
                        int y = 0;
                        int width = 0;
                        int height = 0;

                        parent.GetInView(ref mouse_x_rel, ref y, ref width, ref height);

                        // Align view to down position 
                        m_mouse_down_time_pos = parent.m_view_time + parent.m_view_duration * mouse_x_rel / width;

                        m_shiftduration = container.view_control.m_view_time + container.view_control.m_view_duration / 2 - m_mouse_down_time_pos;
                    }

                    // Change the cursor
                    Cursor.Current = Cursors.NoMoveHoriz;
                }
                else if (container.is_add_remove_button && m_is_left_mouse_down)
                {
                    // Remove all following views if available, otherwise add one
                    if (container.view_control.GetChild() != null)
                    {
                        // This removes every view below this one, because RemoveView always drops
                        // the last view and this view's child link is cleared only once it becomes
                        // last.
                        while (container.view_control.GetChild() != null)
                        {
                            RemoveView();
                        }
                    }
                    else
                    {
                        AddView();
                    }

                    // Change the cursor
                    Cursor.Current = Cursors.Arrow;
                }
                else
                {
                    // Change the cursor
                    Cursor.Current = Cursors.Arrow;
                }
            }
            else
            {                
                // Change the cursor
                Cursor.Current = Cursors.Arrow;
            }

            // Clean highlights
            CleanHighlights();

            // Redraw all files
            Invalidate();

            // Success
            return true;
        }

        /// <summary>Called after a mouse down (right).</summary>      
        /// <param name="mouse_x">The x coordinate of the mouse.</param> 
        /// <param name="mouse_y">The y coordinate of the mouse.</param> 
        /// <param name="begin">True if left mouse button is pressed.</param> 
        /// <param name="abort">True if abort adding a view by mouse interaction.</param> 
        /// <returns>True on success.</returns>  
        private bool ClickBoxView(int mouse_x, int mouse_y, bool begin, bool abort)
        {
            // The anchor is set only on press; on release the stored anchor and the release point
            // span the box.
            if (begin)
            {
                m_mouse_down_x = mouse_x;
                m_mouse_down_y = mouse_y;
            }

            // Search view to be changed
            cBitscopeViewContainer container = null;
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                if (iteration_container.is_view)
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                // Mouse down
                if (begin)
                {
                    // Make box visible
                    BoxView(!abort, true, mouse_x, mouse_y);
                }                
                else
                {                    
                    // Hide box dimension
                    BoxView(false, true, mouse_x, mouse_y);

                    // Only if view was desired (no abort)
                    if (!abort)          
                    {
                        // Releasing without an abort turns the dragged box into the child's
                        // window, creating a child if none exists yet.
                        cBitscopeView child = container.view_control.GetChild();
                        
                        if (child == null)
                        {
                            // Create view
                            AddView();
                            // The child is read again after AddView, because the new view is
                            // linked to its parent while it is built.
                            child = container.view_control.GetChild();
                        }

                        // Set child                        
                        bool rescale = container.view_control.SetChildView(m_mouse_down_x, m_mouse_down_y, mouse_x, mouse_y);                        
                        if (child != null)
                        {
                            if (rescale)
                            {
                                foreach (cBitscopeViewContainer tmp_container in m_views)
                                {
                                    // Rescale views
                                    if (tmp_container.view_control.m_view_duration > 0)
                                    {
                                        // After a box the zooms are no longer factors of 4, so
                                        // each scale is recomputed as max duration / shown
                                        // duration to keep later drags consistent.
                                        tmp_container.scale = (double)tmp_container.view_control.m_max_view_duration / tmp_container.view_control.m_view_duration;
                                    }
                                    else
                                    {
                                        // A zero duration falls back to scale 1 to avoid dividing
                                        // by zero.
                                        tmp_container.scale = 1;
                                    }
                                }

                            }
                        }
                    }
                }

                // Change the cursor
                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                // Change the cursor
                Cursor.Current = Cursors.Arrow;
            }

            // Clean highlights
            CleanHighlights();

            // Redraw all files
            Invalidate();

            // Success
            return true;
        }

        /// <summary>After a mouse up revert the alterations.</summary>         
        private void AnyMouseUp()
        {
            // Update states
            UpdateViewStates();

            // On mouse up - confirm
            m_is_left_mouse_down = false;
            // Both flags are cleared together; the mouse handlers treat either flag as an active
            // drag.
            m_is_right_mouse_down = false;

            // Get corresponding cursor to the current position
            cBitscopeViewContainer container = null;
            foreach (cBitscopeViewContainer iteration_container in m_views)
            {
                if (iteration_container.is_view_select)
                {
                    container = iteration_container;
                }
            }

            // If view was found ...
            if (container != null)
            {
                // Over a selection box the cursor hints that the box can be dragged.
                Cursor.Current = Cursors.NoMove2D;
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }

            // Last chance to highlight
            HighlightView();
        }

        /// <summary>Updates the view states i.e. the interactions.</summary> 
        private void UpdateViewStates()
        {
            // Update action states
            cBitscopeView parent = null;
            foreach (cBitscopeViewContainer container in m_views)
            {
                parent = container.view_control.GetParent();
                if (parent != null)
                {
                    container.is_view_select = parent.IsViewSelection(m_current_mouse_x, m_current_mouse_y);
                }
                else
                {
                    container.is_view_select = false;
                }
                container.is_view = container.view_control.IsView(m_current_mouse_x, m_current_mouse_y);
                container.is_add_remove_button = container.view_control.IsAddRemoveButton(m_current_mouse_x, m_current_mouse_y);
                container.is_view_without_select = container.view_control.IsViewWithoutSelection(m_current_mouse_x, m_current_mouse_y);
            }
        }

        /// <summary>Cleans the highlights.</summary>        
        private void CleanHighlights()
        {
            foreach (cBitscopeViewContainer container in m_views)
            {
                container.view_control.SetHighlight(-1, -1);
            }
        }


        /// <summary>Highlights the corresponding line round about the given mouse position.</summary>        
        private void HighlightView()
        {
            // Invalidate is called only when some view reports a changed highlight, so idle mouse
            // moves do not force repaints.
            bool redraw = false;
            foreach (cBitscopeViewContainer container in m_views)
            {
                // With ctrl held, the highlight covers the range from where ctrl was first pressed
                // to the pointer.
                if (m_is_ctrl_key_pressed)
                {
                    redraw |= container.view_control.SetHighlight(m_current_mouse_x_start, m_current_mouse_y_start, m_current_mouse_x, m_current_mouse_y);
                }
                else
                {
                    redraw |= container.view_control.SetHighlight(m_current_mouse_x, m_current_mouse_y);
                }
            }

            if (redraw)
            {
                Invalidate();
            }
        }

        /// <summary>Raises the TimeSelect notification if available for selected frame.</summary>        
        /// <param name="target_view">The view.</param>    
        /// <param name="x">The x position.</param>
        /// <param name="y">The y position.</param>
        private void RaiseSelectNotification(cBitscopeViewContainer target_view, int x, int y)
        {                        
            if(target_view != null)
            {
                cTimeElement element = new cTimeElement();
                eLayer layer = eLayer.NONE;

                if(target_view.view_control.GetElementAt(x, y, ref element, ref layer))
                {
                    if(layer == eLayer.FRAME)
                    {
                        // Event of which frame was selected only if available
                        ulong event_time = 0;
                        // The frame's own event time is preferred; the element's time is used when
                        // GetFrameEventTime cannot supply one.
                        if (!cDALIFrameInfo.GetFrameEventTime(element, ref event_time))
                        {
                            event_time = element.GetTime();
                        }
                        // A null handler means no listener, and the double-click then only
                        // recentres.
                        if (cGlobalApplication.m_bitscope_time_select_notification != null)
                        {
                            cGlobalApplication.m_bitscope_time_select_notification(event_time);
                        }
                    }
                }
            }            
        }

        /// <summary>Changes the loading state of the display.</summary>
        /// <param name="force_loading_state">If nullable can be forced to the boolean state, otherwise the default logic applies.</param>
        private void UpdateLoadingState(bool? force_loading_state)
        {
            // Load enabled
            foreach (cBitscopeViewContainer container in m_views)
            {
                if (container.view_control != null)
                {
                    // With no forced value, the loading marker stays on while either debounce
                    // timer is still pending.
                    if (!force_loading_state.HasValue)
                    {
                        container.view_control.m_loading_state = m_load_timer.Enabled || m_resize_timer.Enabled;
                    }
                    else
                    {
                        container.view_control.m_loading_state = force_loading_state.Value;
                    }
                }
            }
        }

        #endregion

        #region timer

        /// <summary>Starts the load timer and resizes all views.</summary>
        private void LoadTrigger()
        {
            int count = 0;
            foreach (cBitscopeViewContainer container in m_views)
            {
                if (container.view_control != null)
                {
                    container.view_control.m_loading_state = true;
                    // Only the window geometry is set here. The time ranges are assigned when the
                    // load timer fires.
                    container.view_control.ResizeWindow(new Point(x_offset, y_offset + count * (default_height + y_view_space)), new Size(ClientSize.Width - (x_offset * 2), default_height));
                }
                ++count;
            }
            // Stop then Start restarts the countdown, so a burst of loads redistributes the views
            // only once.
            m_load_timer.Stop();
            m_load_timer.Start();
            Invalidate();
        }

        /// <summary>Executes load timer to create child displays.</summary>
        private void LoadTimer(Object sender, EventArgs e)
        {
            // The timer is one-shot; it is stopped first so the loading state below no longer sees
            // it as pending.
            m_load_timer.Stop();
            UpdateLoadingState(null);

            cBitscopeViewContainer container = null;
            cBitscopeView parent = null;

            long time = 0;
            long duration = 0;
            long absolute_time = cBitscopeData.GetAbsoluteStartTime();
            long absolute_duration = cBitscopeData.GetAbsoluteDuration();

            // If at least one view is displayed
            if (NumLines > 0)
            {
                // The first view is mandatory
                container = m_views[0];
                // The top view always shows the full recording after a load.
                container.view_control.Resize(absolute_time, absolute_duration);              

                // If more than one view is displayed ...
                if (NumLines > 1)
                {
                    // Standard duration or refreshed duration
                    long min_duration = DEFAULT_MIN_DURATION;

                    // Align to last view if a refresh process is desired
                    if (m_refresh_load)
                    {
                        container = m_views[NumLines - 1];
                        if (container.view_control.m_view_duration > 0)
                        {
                            // On a refresh the deepest view keeps its current duration, so the
                            // user's zoom survives new data.
                            min_duration = Convert.ToInt64(container.view_control.m_view_duration);
                        }
                    }

                    // For too long minimum durations the whole should be shown
                    if (min_duration >= absolute_duration)
                    {
                        // Clamping keeps the ratio at 1 or more, so no view is wider than the
                        // recording.
                        min_duration = absolute_duration;
                    }

                    // Calculate ratio out of complete duration and minimum duration to be reached
                    double ratio = 1.0d;
                    // A zero duration (no data) leaves the ratio at 1 and every view shows
                    // everything.
                    if (min_duration > 0)
                    {
                        ratio = (Convert.ToDouble(absolute_duration) / Convert.ToDouble(min_duration));
                    }

                    // Number of intermediate views
                    int count = NumLines - 2;
                    // Views are spaced by equal zoom factors. With a full duration of 1,000,000
                    // and a minimum of 40,000 the ratio is 25; with 3 views the root is 25^(1/2) =
                    // 5, so view 1 gets scale 5 (200,000) and the last gets 25 (40,000).
                    double exponent = 1.0 / Convert.ToDouble(NumLines - 1);

                    // Calculate root of ratio for scale distribution through the views
                    double root = Math.Pow(ratio, exponent);
                    // Only the middle views are set here; the last view is set below from the
                    // ratio itself so rounding of root^n cannot miss the target duration.
                    for (int i = 0; i < count; ++i)
                    {
                        container = m_views[i + 1];
                        parent = container.view_control.GetParent();

                        // Calculate scale at depth lvl
                        container.scale = Math.Pow(root, (i + 1));

                        // Calculate requested duration
                        duration = Convert.ToInt64(cNumbers.Round(absolute_duration / container.scale));

                        // Time depending on refresh or not
                        if (m_refresh_load)
                        {
                            long center_time = 0;

                            if (m_new_center_time_on_refresh)
                            {
                                center_time = m_new_center_time;                                
                            }
                            else
                            {
                                center_time = container.view_control.m_view_time + container.view_control.m_view_duration / 2;
                            }

                            // View is aligned to the center time
                            time = center_time - duration / 2;
                        }
                        else if (parent != null)
                        {
                            // Align depending on load
                            time = parent.m_view_time;
                        }
                        else
                        {
                            // Default
                            time = absolute_time;
                        }
                        // Resize view
                        container.view_control.Resize(time, duration);
                    }

                    // Take the rest of the values due to rounding edge effects
                    container = m_views[NumLines - 1];
                    parent = container.view_control.GetParent();

                    // Take necessary scale
                    container.scale = ratio;

                    // Calculate requested duration
                    duration = Convert.ToInt64(cNumbers.Round(absolute_duration / container.scale));

                    // Time depending on refresh or not
                    if (m_refresh_load)
                    {                        
                        // Take the time 
                        if (m_new_center_time_on_refresh)
                        {
                            time = m_new_center_time - duration / 2;
                        }
                        else
                        {
                            // Last view keeps its own time
                            time = container.view_control.m_view_time;
                        }
                    }
                    else if (parent != null)
                    {
                        // Align depending on load
                        time = parent.m_view_time;
                    }
                    else
                    {
                        // Default
                        time = absolute_time;
                    }
                    // Resize view
                    container.view_control.Resize(time, duration);
                }
            }

            // Reset resize mode
            m_refresh_load = false;
            m_new_center_time_on_refresh = false;           

            // Refresh 
            Invalidate();
        }

        /// <summary>Executes Resize timer to re-configure the displays.</summary>       
        private void ResizeTimer(Object sender, EventArgs e)
        {
            m_resize_timer.Stop();
            // Run after Stop so the loading marker clears unless a load is still pending.
            UpdateLoadingState(null);

            // Resize all available displays
            int count = 0;
            foreach (cBitscopeViewContainer container in m_views)
            {
                if (container.view_control != null)
                {
                    // The geometry and the time range are applied together, so each view
                    // recomputes its pixel mapping for the new width.
                    container.view_control.Resize(new Point(x_offset, y_offset + count * (default_height + y_view_space)), new Size(ClientSize.Width - (x_offset * 2), default_height), container.view_control.m_view_time, container.view_control.m_view_duration);
                }
                ++count;
            }           
            
            // Set all corresponding time lines again
            cBitscopeViewContainer m_container = m_views[0];
            if (m_container.view_control != null)
            {
                // Second call required due to resize timer requirements
                m_container.view_control.Resize(m_container.view_control.m_view_time, m_container.view_control.m_view_duration);
            }

            // Refresh display
            Invalidate();
        }

        /// <summary>Executes mouse down timer.</summary>
        private void MouseDownTimer(Object sender, EventArgs e)
        {
            // Revert state
            m_mouse_down_timer.Enabled = false;
            if (m_is_left_mouse_down)
            {
                if (m_is_ctrl_key_pressed)
                {
                    // on regular set timer if sumtin changed
                    m_mouse_down_timer.Enabled = ScaleView(1, true, m_current_mouse_y - m_mouse_down_y) || ScaleView(2, true, m_current_mouse_y - m_mouse_down_y);
                }
                else if (!m_is_ctrl_key_pressed)
                {
                    // on regular set timer if sumtin changed
                    m_mouse_down_timer.Enabled = MoveView(1, true, m_current_mouse_x - m_mouse_down_x, m_current_mouse_x) || MoveView(2, true, m_current_mouse_x - m_mouse_down_x, m_current_mouse_x);
                }
            }
            else if (m_is_right_mouse_down)
            {
                // Box
                if (!m_is_ctrl_key_pressed && !m_is_ctrl_key_pressed)
                {
                    // Create box of new time line
                    m_mouse_down_timer.Enabled = BoxView(true, true, m_current_mouse_x, m_current_mouse_y);
                }
            }
            else
            {
                // This runs only when the timer fires with no button held, and then only refreshes
                // the highlight.
                HighlightView();
            }
        }

        #endregion
        
        #region smart device events

        /// <summary>Draws the window.</summary>
        private void cBitscope_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Draw each view
            foreach (cBitscopeViewContainer container in m_views)
            {
                if (container.view_control != null)
                {
                    container.view_control.Paint(g);
                }
            }
        }

        /// <summary>Resizes the control.</summary> 
        private void cBitscope_Resize(object sender, EventArgs e)
        {
            if (m_views != null && m_resize_timer != null)
            {
                // Update all windows
                int count = 0;
                foreach (cBitscopeViewContainer container in m_views)
                {
                    // Update size via normalized cut of main window size
                    if (container.view_control != null)
                    {
                        container.view_control.ResizeWindow(new Point(x_offset, y_offset + count * (default_height + y_view_space)), new Size(ClientSize.Width - (x_offset * 2), default_height));
                    }
                    ++count;
                }

                // Forced on, because the resize timer is restarted only below and would not yet
                // count as pending.
                UpdateLoadingState(true);
                
                // Each time the function is called the timer is started from scratch
                m_resize_timer.Stop();
                m_resize_timer.Start();
            }
        }

        /// <summary>Captures mouse down events.</summary>
        private void cBitscope_MouseDown(object sender, MouseEventArgs e)
        {           
            m_current_mouse_x = e.X;
            m_current_mouse_y = e.Y;

            // Disable display while loading
            if (m_load_timer.Enabled || m_resize_timer.Enabled)
            {
                return;
            }

            // Mouse
            if (e.Button == MouseButtons.Left && e.Button != MouseButtons.Middle && e.Button != MouseButtons.Right
              && e.Button != MouseButtons.None && !m_is_left_mouse_down && !m_is_right_mouse_down)
            {
                UpdateViewStates();

                // Add to left mouse down event if any view is selected                
                foreach (cBitscopeViewContainer container in m_views)
                {
                    // A drag starts only if the press lands on some view; otherwise the flag stays
                    // false and no timer is started.
                    m_is_left_mouse_down |= container.is_view;
                }

                if (m_is_ctrl_key_pressed && m_is_left_mouse_down)
                {
                    // While mouse is down watch out for movements
                    m_mouse_down_timer.Enabled = ClickScaleView(m_current_mouse_x, m_current_mouse_y);
                }
                else if (!m_is_ctrl_key_pressed && m_is_left_mouse_down)
                {
                    // While mouse is down watch out for movements
                    m_mouse_down_timer.Enabled = ClickMoveView(m_current_mouse_x, m_current_mouse_y);
                }
            }
            else if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Middle && e.Button == MouseButtons.Right
              && e.Button != MouseButtons.None && !m_is_left_mouse_down && !m_is_right_mouse_down)
            {
                UpdateViewStates();

                // Add to right mouse down event if any view is selected                
                foreach (cBitscopeViewContainer container in m_views)
                {
                    // The box drag likewise needs the press to land on a view.
                    m_is_right_mouse_down |= container.is_view;
                }

                // Ctrl with the right button does nothing, so a box is drawn only without ctrl.
                if (!m_is_ctrl_key_pressed && m_is_right_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickBoxView(m_current_mouse_x, m_current_mouse_y, true, false);
                }
            }
            else
            {
                // Abort adding a view
                if(m_is_left_mouse_down || m_is_right_mouse_down)
                {
                    if (m_is_right_mouse_down)
                    {
                        ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, true);
                    }
                    AnyMouseUp();
                }
            }           
        }

        /// <summary>Captures mouse up events.</summary>
        private void cBitscope_MouseUp(object sender, MouseEventArgs e)
        {            
            if(m_is_left_mouse_down || m_is_right_mouse_down)
            {                
                // Releasing the right button turns the box into a child view; a left release only
                // ends the pan or zoom.
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, false);
                }
                AnyMouseUp();
            }
        }

        /// <summary>Captures mouse enter event.</summary>
        private void cBitscope_MouseEnter(object sender, EventArgs e)
        {
            // Entering or leaving the control mid-drag cancels the drag, so the button state
            // cannot get stuck when the release happens outside.
            if (m_is_left_mouse_down || m_is_right_mouse_down)
            {
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, true);
                }
                AnyMouseUp();
            }
        }

        /// <summary>Captures mouse leave event.</summary>
        private void cBitscope_MouseLeave(object sender, EventArgs e)
        {                        
            if (m_is_left_mouse_down || m_is_right_mouse_down)
            {
                if (m_is_right_mouse_down)
                {
                    ClickBoxView(m_current_mouse_x, m_current_mouse_y, false, true);
                }
                AnyMouseUp();
            }
        }
        
        /// <summary>Captures mouse move events.</summary>
        private void cBitscope_MouseMove(object sender, MouseEventArgs e)
        {            
            m_current_mouse_x = e.X;
            m_current_mouse_y = e.Y;

            // Handle control key
            if (ModifierKeys.HasFlag(System.Windows.Forms.Keys.Control))
            {
                if (!m_is_ctrl_key_pressed)
                {
                    // Simulate key down
                    cBitscope_KeyDown(null, new KeyEventArgs(System.Windows.Forms.Keys.Control));
                }
            }
            else
            {
                if (m_is_ctrl_key_pressed)
                {
                    // Simulate key up
                    cBitscope_KeyUp(null, new KeyEventArgs(System.Windows.Forms.Keys.None));
                }
            }
            
            // Update states and highlights while no button is pressed
            if (!m_is_left_mouse_down && !m_is_right_mouse_down)
            {                
                // While no button is held, every move refreshes the hit states, the cursor and the
                // highlight.
                AnyMouseUp();
            }
        }

        /// <summary>Captures mouse double click events.</summary>
        private void cBitscope_MouseDoubleClick(object sender, MouseEventArgs e)
        {            
            // Disable display while loading
            if (m_load_timer.Enabled || m_resize_timer.Enabled)
            {
                return;
            }

            // Mouse
            if (e.Button != MouseButtons.Right && e.Button == MouseButtons.Left)
            {
                // Search view to be changed
                cBitscopeViewContainer container = null;
                foreach (cBitscopeViewContainer iteration_container in m_views)
                {
                    if (iteration_container.is_view)
                    {
                        container = iteration_container;
                    }
                }

                // If view was found ...
                if (container != null)
                {
                    // The double-click recentres the child on the clicked time, then reports the
                    // frame under the pointer.
                    cBitscopeView child = container.view_control.GetChild();

                    // Set new mid time if ...
                    if (child != null)
                    {
                        // Calculate new mid time
                        int x = e.X;
                        int y = 0;
                        int width = 0;
                        int height = 0;

                        container.view_control.GetInView(ref x, ref y, ref width, ref height);
                        // The x position is clamped to the plot area so the child cannot be
                        // centred outside this view's window.
                        if (x < 0)
                        {
                            x = 0;
                        }
                        if (x > width)
                        {
                            x = width;
                        }

                        // Example: time 0, duration 1,000,000, x 75 of width 300 gives 250,000.
                        // The child keeps its duration and only moves.
                        long mid_time = container.view_control.m_view_time + container.view_control.m_view_duration * x / width;

                        child.SetMidTime(mid_time, child.m_view_duration);
                        
                        // Redraw all files
                        Invalidate();                        
                                               
                        // Raise notification
                        RaiseSelectNotification(container, m_current_mouse_x, m_current_mouse_y);
                        
                        return;
                    }

                    // Raise notification
                    RaiseSelectNotification(container, m_current_mouse_x, m_current_mouse_y);
                }
            }
        }

        /// <summary>Raises when the mouse wheel recognizes a movement.</summary>       
        protected override void OnMouseWheel(MouseEventArgs e)
        {            
            // The base handler runs first so hosts still get the event, even while loading.
            base.OnMouseWheel(e);
            
            // Disable display while loading
            if (m_load_timer.Enabled || m_resize_timer.Enabled)
            {
                return;
            }

            // The wheel is ignored during a drag so it cannot fight the timer-driven pan or zoom.
            if (e.Button == MouseButtons.None && !m_is_left_mouse_down && !m_is_right_mouse_down && m_use_mouse_wheel)
            {
                UpdateViewStates();

                // Zoom versus scroll
                if (m_is_ctrl_key_pressed)
                {                        
                    foreach (cBitscopeViewContainer container in m_views)
                    {
                        if (container.is_view)
                        {
                            // Do not shift view as the view should disapear
                            m_shiftmove = 0;

                            // Store mouse down x position
                            m_mouse_down_time_pos = container.view_control.m_view_time + container.view_control.m_view_duration / 2;

                            // Do not offset
                            m_shiftduration = 0;
                        }
                    }                    

                    // One wheel notch (120) times 4 is 480, which ScaleView clamps to 20, giving a
                    // 9% change per notch after the dead zone.
                    ScaleView(0, false, e.Delta * 4);                    
                }
                else
                {
                    // Always center for horizontal movement
                    MoveView(0, false, e.Delta, 0);         
                }
            }
        }

        /// <summary>Captures key down events.</summary>
        private void cBitscope_KeyDown(object sender, KeyEventArgs e)
        {            
            bool ctrl = m_is_ctrl_key_pressed;

            if (e.Control && !m_is_ctrl_key_pressed)
            {
                // Ctrl key is pressed
                m_is_ctrl_key_pressed = true;

                // Disable display while loading
                if (m_load_timer.Enabled || m_resize_timer.Enabled)
                {
                    return;
                }

                // Pressing ctrl mid-drag switches from panning to zooming, with a new anchor at
                // the current point.
                if (m_is_left_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickScaleView(m_current_mouse_x, m_current_mouse_y);
                }

                // Raising edge of control key
                if (!ctrl)
                {
                    // The position where ctrl was first pressed anchors the range highlight in
                    // HighlightView.
                    m_current_mouse_x_start = m_current_mouse_x;
                    m_current_mouse_y_start = m_current_mouse_y;
                }
            }
        }

        /// <summary>Captures key up events.</summary>
        private void cBitscope_KeyUp(object sender, KeyEventArgs e)
        {            
            bool ctrl = m_is_ctrl_key_pressed;

            if (!e.Control && ctrl)
            {
                // Ctrl key is released
                m_is_ctrl_key_pressed = false;

                // Disable display while loading
                if (m_load_timer.Enabled || m_resize_timer.Enabled)
                {
                    return;
                }

                // Releasing ctrl mid-drag switches back to panning from the current point.
                if (m_is_left_mouse_down)
                {
                    m_mouse_down_timer.Enabled = ClickMoveView(m_current_mouse_x, m_current_mouse_y);
                }
            }
        }

        #endregion
        
        #region autogenerated code        

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // cBitscope
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "cBitscopeControl";
            this.Size = new System.Drawing.Size(480, 140);
            this.MouseLeave += new System.EventHandler(this.cBitscope_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.cBitscope_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseDoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cBitscope_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseDown);
            this.Resize += new System.EventHandler(this.cBitscope_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cBitscope_MouseUp);
            this.MouseEnter += new System.EventHandler(this.cBitscope_MouseEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBitscope_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion                

        #endregion
    }
}
