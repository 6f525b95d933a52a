/*
 * A tabbed container: each tab pairs a cTabBar header with a content control, and only the active
 * tab's control is shown, hosted inside m_frame_panel below the row of headers. Adding, removing,
 * hiding, sorting and clicking tabs all end in SwitchTab or ReorderTabs, which rebuild header
 * positions, sizes, fonts and colours from m_tab_list and m_active_tab. Those two fields are the
 * shared state, and m_active_tab is an index into m_tab_list, or -1 when nothing is active.
 * Holding the mouse on a header for one timer interval turns on drag mode, and later mouse moves
 * then swap the dragged tab with the tab under the pointer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using PelvoLia.TabBar;
using SkinDesign;


namespace PelvoLia.TabPanel
{
    public class cTabPanel : UserControl
    {
        //
        //private members
        //
        private List<cTab> m_tab_list = new List<cTab>();
        /// <summary>
        /// Index into m_tab_list of the tab whose control is shown, or -1 when there is none; it
        /// must be kept in step whenever the list is reordered or shrunk.
        /// </summary>
        private int m_active_tab = -1;
        private int m_tabwidth = 100;
        /// <summary>
        /// Unselected header height; setters keep it at 18 or more and no greater than
        /// active_tabbar_height.
        /// </summary>
        private int tabbar_height = 24;
        private int active_tabbar_height = 36;
        /// <summary>
        /// Fires once after a header is pressed, switching on drag mode (tab_move) if the button is
        /// still down.
        /// </summary>
        private Timer m_tabmove_timer = new Timer();
        private bool tab_move = false;
        /// <summary>
        /// Current list index of the tab being dragged; it follows the tab as it is swapped.
        /// </summary>
        private int tab_move_index = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the active tab's control; it is placed below the headers by RefreshHeight.
        /// </summary>
        private SkinDesign.PelvoLia.Panel.cPanel m_frame_panel;
        private int m_panel_height = 100;
        private int m_panel_offset = 0;
        /// <summary>
        /// Pixels taken off the active header's height while in drag mode, as visible feedback.
        /// </summary>
        private int m_tab_move_offset = 5;
        /// <summary>
        /// Stored negated: TabOffset 10 is kept as -10, so ReorderTabs steps headers by m_tabwidth
        /// - m_tab_offset = width + 10.
        /// </summary>
        private int m_tab_offset = 0;
        private bool mDrawContentBackgroundEnable = false;
        private bool mOverlappingActiveTab = false;
        private int m_overlap_width = 5;
        private Font m_active_font = cSkinDesign.TabBarActiveFont;
        private Font m_inactive_font = cSkinDesign.TabBarFont;
        private SolidBrush m_active_color = new SolidBrush(cSkinDesign.TabBarTextColor.Color);
        private SolidBrush m_inactive_color = new SolidBrush(cSkinDesign.TabBarTextColor.Color);

        //
        //Public Properties
        //
        #region Public Properties


        #region Start Layout
        [Description("Sets the panel offset.")]
        [Category("TabPanel")]
        public int PanelOffset
        {
            get
            {
                return m_panel_offset;
            }
            set
            {
                // Negative offsets are clamped to 0; the offset moves the frame panel down and
                // shortens it by the same amount.
                if (value < 0)
                {
                    value = 0;
                }
                m_panel_offset = value;
                this.RefreshHeight();

            }
        }

        [Category("TabPanel")]
        [Description("Sets width of the tabs.")]
        public int TabWidth
        {
            get
            {
                return m_tabwidth;
            }
            set
            {
                // No range check here; every header is resized on the next ReorderTabs.
                m_tabwidth = value;
                this.ReorderTabs();
                this.Invalidate();
            }

        }

        [Category("TabPanel")]
        [Description("Sets height of the unselected tabs.")]
        public int UnselectedTabHeight
        {
            get
            {
                return tabbar_height;
            }
            set
            {
                // Values below 18 or above the active height are silently ignored, so the active
                // tab is never shorter than unselected ones.
                if (value < 18 || value > active_tabbar_height)
                {
                    return;
                }
                tabbar_height = value;
                ReorderTabs();
                this.Invalidate();
            }

        }

        [Category("TabPanel")]
        [Description("Sets height of the active tab.")]
        public int ActiveTabHeight
        {
            get
            {
                return active_tabbar_height;
            }
            set
            {
                // Rejected unless at least 18 and at least the unselected height. RefreshHeight is
                // needed too, because the frame panel's top follows this height.
                if (value < 18 || value < tabbar_height)
                {
                    return;
                }
                active_tabbar_height = value;
                this.RefreshHeight();
                ReorderTabs();
                this.Invalidate();
            }

        }

        [Category("TabPanel")]
        [Description("Sets horizontal offset between tabs.")]
        public int TabOffset
        {
            get
            {
                // Negated back so callers see the value they set; positive spreads headers apart
                // and negative makes them overlap.
                return -m_tab_offset;
            }
            set
            {
                m_tab_offset = -value;
                ReorderTabs();
                this.Invalidate();
            }

        }
        #endregion

        #region Start Behavior
        [Description("Sets active tab.")]
        [Category("TabPanel")]
        public int ActiveTab
        {
            get
            {
                return m_active_tab;
            }
            set
            {
                // Goes through SwitchTab, so indexes outside 0..Count-1 are ignored and the active
                // tab is left as it was.
                this.SwitchTab(value);
            }

        }

        [Category("TabPanel")]
        [Description("Content of the panel.")]
        public Control Content
        {
            get
            {
                // The content is the frame panel's first child; with no child, the exception from
                // the indexer is caught and null is returned.
                try
                {
                    return m_frame_panel.Controls[0];
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    // Only one content control is hosted at a time, and TabPanel_Load then refits
                    // it with a 1-pixel inset inside the frame.
                    m_frame_panel.Controls.Clear();
                    m_frame_panel.Controls.Add(value);
                    TabPanel_Load(null, null);
                }
                catch { }
            }
        }

        [Description("Enables the drawing method for the content background.")]
        [Category("TabPanel"), Browsable(true)]
        [DefaultValue("false")]
        public bool DrawContentBackgroundEnable
        {
            get
            {
                return this.mDrawContentBackgroundEnable;
            }
            set
            {
                this.mDrawContentBackgroundEnable = value;
                // The content control is invalidated as well as the frame panel, so both repaint
                // with the new setting.
                Control c = this.Content;
                if (c != null)
                {
                    c.Invalidate();
                }
                this.m_frame_panel.Invalidate();
                this.Invalidate();
            }
        }

        [Description("Enables the overlapping of the active tab.")]
        [DefaultValue("false")]
        [Browsable(true)]
        [Category("TabPanel")]
        public bool ActiveTabOverlap
        {
            get
            {
                return this.mOverlappingActiveTab;
            }
            set
            {
                mOverlappingActiveTab = value;
                // Turning overlap on widens only the active header, which ReorderTabs computes.
                this.ReorderTabs();
                this.Invalidate();
            }
        }

        [Description("Sets horizontal overlap of active tab.")]
        [Category("TabPanel")]
        public int ActiveTabOverlapWidth
        {
            get
            {
                return m_overlap_width;
            }
            set
            {
                m_overlap_width = value;
                ReorderTabs();
                Invalidate();
            }
        }

        #endregion

        #region Start Appearance
        [Description("Set active font.")]
        [Category("TabPanel")]
        public Font ActiveFont
        {
            get
            {
                return m_active_font;
            }
            set
            {
                m_active_font = value;
                ReorderTabs();
                this.Invalidate();
            }
        }

        [Description("Set unselected font.")]
        [Category("TabPanel")]
        public Font UnselectedFont
        {
            get
            {
                return m_inactive_font;
            }
            set
            {
                m_inactive_font = value;
                ReorderTabs();
                this.Invalidate();
            }
        }

        [Description("Set active color.")]
        [Category("TabPanel")]
        public Color ActiveColor
        {
            get
            {
                return m_active_color.Color;
            }
            set
            {
                // The brush is reused and only its colour is changed; ReorderTabs copies the
                // colour into each header.
                m_active_color.Color = value;
                ReorderTabs();
                this.Invalidate();
            }
        }

        [Description("Set unselected color.")]
        [Category("TabPanel")]
        public Color UnselectedColor
        {
            get
            {
                return m_inactive_color.Color;
            }
            set
            {
                m_inactive_color.Color = value;
                ReorderTabs();
                this.Invalidate();
            }
        }
        #endregion

        #endregion

        //
        //Constructor
        //
        #region Constructor
        public cTabPanel()
        {
            // Creates m_frame_panel and wires Load, MouseMove and ClientSizeChanged before the
            // styles below are set.
            InitializeComponent();

            //drawing
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            // Must be set before BackColor is made Transparent, because WinForms rejects a
            // transparent back colour unless this style is on.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.BackColor = Color.Transparent;
            this.MinimumSize = new Size(0, 18);

            //tab initialization
            m_tabmove_timer.Interval = 250;
            m_tabmove_timer.Tick += new EventHandler(TabMoveActivate);



        }


        #endregion

        //
        //public methods
        //

        #region Add / remove Tabs
        public int AddTab(int id, string tab_title, Control c, bool visible, MouseEventHandler double_click_delegate)
        {
            // A null control adds nothing and returns -1. Ids are not checked for uniqueness, and
            // lookups by id match the first tab with that id.
            if (c != null)
            {
                cTab tab_item = new cTab(id, tab_title, c, visible);

                //init tab bar
                tab_item.m_tab_bar.BackColor = Color.Transparent;
                tab_item.m_tab_bar.MinimumSize = new Size(0, tabbar_height);
                tab_item.m_tab_bar.TabIndex = 0;
                tab_item.m_tab_bar.Text = tab_item.m_title;
                tab_item.m_tab_bar.MouseDown += new MouseEventHandler(this.TabBar_MouseDown);
                tab_item.m_tab_bar.MouseUp += new MouseEventHandler(this.TabBar_MouseUp);
                tab_item.m_tab_bar.MouseMove += new MouseEventHandler(this.TabBar_MouseMove);
                if (double_click_delegate != null)
                {
                    tab_item.m_tab_bar.MouseDoubleClick += double_click_delegate;
                }

                // Until ReorderTabs places it, the header sits at the default position in the
                // panel's child collection.
                this.Controls.Add(tab_item.m_tab_bar);

                //store tab
                m_tab_list.Add(tab_item);
                // The newest tab always becomes the active one, and its list index is returned,
                // e.g. 2 when two tabs already existed.
                this.SwitchTab(m_tab_list.Count - 1);
                return m_tab_list.Count - 1;
            }
            return -1;
        }

        public int AddTab(int id, string tab_title, Control c, bool visible)
        {
            return this.AddTab(id, tab_title, c, visible, null);

        }

        public Control RemoveTabByIndex(int tab_index)
        {
            if (tab_index >= 0 && tab_index < m_tab_list.Count)
            {
                //remove tab
                cTab tab_item = m_tab_list[tab_index];
                this.Controls.Remove(tab_item.m_tab_bar);
                // Removing the last remaining tab empties the frame panel and leaves no active
                // tab.
                if (m_tab_list.Count == 1)
                {
                    //remvoed task was only one in the storage container
                    this.Content = null;
                    m_tab_list.Clear();
                    m_active_tab = -1;
                    Invalidate();
                }
                else
                {
                    // A tab removed before the active one shifts it left, so the index is
                    // decremented to keep pointing at the same tab. Example: active 2, remove 0,
                    // and active becomes 1.
                    if (tab_index < m_active_tab)
                    {
                        m_active_tab--;
                    }

                    m_tab_list.Remove(tab_item);

                    if (m_active_tab < 0)
                    {
                        m_active_tab = 0;
                    }
                    // When the active tab itself was the last in the list, the index is clamped to
                    // the new last tab. Example: three tabs, active 2, remove 2, and active
                    // becomes 1.
                    if (m_active_tab >= m_tab_list.Count)
                    {
                        m_active_tab = m_tab_list.Count - 1;
                    }
                    SwitchTab(m_active_tab);
                }
                // The removed content control is handed back to the caller, with its header
                // already detached from the panel.
                return tab_item.m_tab_frame;

            }
            return null;
        }

        public Control RemoveTab(string tab_name)
        {
            // Matches titles by exact, case-sensitive string equality, and takes the first match.
            // Not found gives -1, which RemoveTabByIndex turns into null.
            int task_index = -1;

            for (int c = 0; c < m_tab_list.Count; c++)
            {
                if (m_tab_list[c].m_title.Equals(tab_name))
                {
                    task_index = c;
                    break;
                }
            }
            return RemoveTabByIndex(task_index);
        }

        public Control RemoveTab(int tab_id)
        {
            int tab_index = -1;

            for (int c = 0; c < m_tab_list.Count; c++)
            {
                if (m_tab_list[c].m_id == tab_id)
                {
                    tab_index = c;
                    break;
                }
            }
            return RemoveTabByIndex(tab_index);
        }

        #endregion

        /// <summary>
        /// Returns the tab ids in display order, which is the form SortByTabOrderList accepts back.
        /// </summary>
        public List<int> GetTabOrderList()
        {
            List<int> order_list = new List<int>();
            for (int c = 0; c < m_tab_list.Count; c++)
            {
                order_list.Add(m_tab_list[c].m_id);
            }
            return order_list;
        }

        /// <summary>
        /// Rebuilds the list with the ids from order_list first, in that order, followed by tabs
        /// not mentioned, in their old order. Unknown ids are skipped, and a repeated id matches
        /// nothing the second time because the tab has already been moved. Example: ids [1,2,3]
        /// sorted by [3,9,1] give [3,1,2].
        /// </summary>
        public void SortByTabOrderList(List<int> order_list)
        {
            if (order_list != null)
            {
                cTab active_item = null;
                // The active tab is remembered by reference, so its new index can be found after
                // the reorder.
                if (m_active_tab >= 0 && m_active_tab < m_tab_list.Count)
                {
                    active_item = m_tab_list[m_active_tab];
                }

                List<cTab> new_tab_order = new List<cTab>();
                for (int c = 0; c < order_list.Count; c++)
                {
                    int tab_index = -1;
                    for (int d = 0; d < m_tab_list.Count; d++)
                    {
                        if (m_tab_list[d].m_id == order_list[c])
                        {
                            tab_index = d;
                            break;
                        }
                    }
                    if (tab_index > -1)
                    {
                        //existing tab found
                        cTab tab = m_tab_list[tab_index];
                        m_tab_list.Remove(tab);
                        new_tab_order.Add(tab);
                    }
                }

                //add remianing left tabs
                for (int c = 0; c < m_tab_list.Count; c++)
                {
                    new_tab_order.Add(m_tab_list[c]);
                }

                //swith order
                m_tab_list.Clear();
                m_tab_list = new_tab_order;
                if (active_item != null)
                {
                    m_active_tab = m_tab_list.IndexOf(active_item);
                }
                ReorderTabs();
                Invalidate();
            }
        }

        /// <summary>
        /// Looks up the first tab with the id, then delegates; it returns false when no tab has
        /// that id.
        /// </summary>
        public bool SetTabVisibility(int tab_id, bool visible)
        {
            int tab_index = -1;

            for (int c = 0; c < m_tab_list.Count; c++)
            {
                if (m_tab_list[c].m_id == tab_id)
                {
                    tab_index = c;
                    break;
                }
            }
            return SetTabVisibilityByIndex(tab_index, visible);
        }

        public bool SetTabVisibilityByIndex(int tab_index, bool visible)
        {
            if (tab_index >= 0 && tab_index < m_tab_list.Count)
            {
                //remove tab
                cTab tab_item = m_tab_list[tab_index];
                tab_item.m_visible = visible;
                // With at most one tab, no active tab is kept, whether the tab is being shown or
                // hidden.
                if (m_tab_list.Count <= 1)
                {
                    //remvoed task was only one in the storage container
                    m_active_tab = -1;
                    ReorderTabs();
                    Invalidate();
                }
                else
                {

                    // When the active tab is hidden, the nearest visible previous tab is chosen,
                    // otherwise the nearest visible next one; with none, the active index is -1
                    // and the content is cleared until a tab is shown again.
                    if (tab_index == m_active_tab && !visible)
                    {
                        //previous tab was active, needs to select new
                        int new_tab = -1;
                        for (int c = m_active_tab - 1; c >= 0 && new_tab < 0; c--)
                        {
                            if (m_tab_list[c].m_visible) new_tab = c;
                        }
                        for (int c = m_active_tab + 1; c < m_tab_list.Count && new_tab < 0; c++)
                        {
                            if (m_tab_list[c].m_visible) new_tab = c;
                        }
                        m_active_tab = new_tab;

                    }
                    else if (m_active_tab < 0 && visible)
                    {
                        m_active_tab = tab_index;
                    }
                    // SwitchTab does nothing for -1, so the old content would remain; the block
                    // below clears it instead.
                    SwitchTab(m_active_tab);
                    if (m_active_tab < 0)
                    {
                        this.Content = null;
                        ReorderTabs();
                        Invalidate();
                    }
                }
                return true;
            }
            return false;
        }



        //
        //private methods
        //
        #region Reorder ans switch elements

        private void ReorderTabs()
        {
            // Counts hidden tabs passed so far; subtracting it from c gives the slot among visible
            // headers, so hidden tabs leave no gaps.
            int offset = 0;
            for (int c = 0; c < m_tab_list.Count; c++)
            {
                cTabBar tab_bar = m_tab_list[c].m_tab_bar;
                if (m_tab_list[c].m_visible == true)
                {
                    int visible_number = c - offset;
                    // Only when TabOffset is -1 (headers overlapping by one pixel) are headers
                    // tagged by position: 1 for the first, 3 for the last, 2 between; otherwise 0.
                    if (this.m_tab_offset == 1 && m_tab_list.Count > 1)
                    {
                        if (visible_number == 0)
                        {
                            tab_bar.NarrowPlacementDrawingNeigbors = 1;
                        }
                        else if (visible_number == m_tab_list.Count - 1 - offset)
                        {
                            tab_bar.NarrowPlacementDrawingNeigbors = 3;
                        }
                        else
                        {
                            tab_bar.NarrowPlacementDrawingNeigbors = 2;
                        }
                    }
                    else
                    {
                        tab_bar.NarrowPlacementDrawingNeigbors = 0;
                    }
                    tab_bar.Visible = true;
                    tab_bar.Width = m_tabwidth;
                    // Example: width 100, TabOffset 0, third visible header, so Left = 2 * 100 =
                    // 200.
                    tab_bar.Left = visible_number * (m_tabwidth - m_tab_offset);
                    tab_bar.ActiveFont = m_active_font;
                    tab_bar.ActiveColor = m_active_color.Color;
                    tab_bar.InactiveFont = m_inactive_font;
                    tab_bar.InactiveColor = m_inactive_color.Color;

                    if (c == m_active_tab)
                    {
                        if (this.ActiveTabOverlap)
                        {
                            // Example: width 100, overlap 5, slot 2: Left = 195 and Width = 110.
                            // In slot 0, Left would be -5, so the header is pinned to 0 with Width
                            // 105.
                            tab_bar.Width = m_tabwidth + 2 * m_overlap_width;
                            tab_bar.Left = visible_number * (m_tabwidth - m_tab_offset) - m_overlap_width;

                            if (m_tab_list[c].m_tab_bar.Left < 0)
                            {
                                //left most tab
                                tab_bar.Width = m_tabwidth + m_overlap_width;
                                tab_bar.Left = 0;
                            }
                        }

                        if (tab_move == true)
                        {
                            tab_bar.Height = active_tabbar_height - m_tab_move_offset;
                        }
                        else
                        {
                            tab_bar.Height = active_tabbar_height;
                        }
                        // The active header starts at the top, and inactive ones sit lower by the
                        // height difference so all bottoms align. Example: 36 and 24 give Top 12
                        // for inactive headers.
                        tab_bar.Top = 0;
                        tab_bar.Active = true;

                    }
                    else
                    {
                        tab_bar.Height = this.tabbar_height;
                        tab_bar.Top = active_tabbar_height - tabbar_height;
                        tab_bar.Active = false;
                        // Re-adding moves the header to the end of the child collection, which is
                        // the back of the z-order, so inactive headers are drawn behind the active
                        // one.
                        this.Controls.Remove(tab_bar);
                        this.Controls.Add(tab_bar);
                    }
                }
                else
                {
                    offset++;
                    tab_bar.Visible = false;
                }

            }
        }

        /// <summary>
        /// Indexes outside the list are ignored without any change. Otherwise the tab's control
        /// becomes the content, and the headers are re-laid out.
        /// </summary>
        private void SwitchTab(int tab_index)
        {
            //select new active tab
            if (tab_index >= 0 && tab_index < m_tab_list.Count)
            {
                this.Content = m_tab_list[tab_index].m_tab_frame;
                m_active_tab = tab_index;
                ReorderTabs();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Swaps the two list entries only, and returns false when nothing moved; callers must then
        /// re-lay out.
        /// </summary>
        private bool SwapTabs(int index1, int index2)
        {
            if (index1 == index2)
            {
                return false;
            }
            if (index1 >= m_tab_list.Count || index2 >= m_tab_list.Count)
            {
                return false;
            }

            cTab temp_ref = m_tab_list[index1];

            m_tab_list[index1] = m_tab_list[index2];
            m_tab_list[index2] = temp_ref;
            return true;
        }

        private void RefreshHeight()
        {
            // The frame starts one pixel above the active header's bottom edge and runs to the
            // bottom of the panel. Example: Height 400, active 36, offset 0 give y 35 and height
            // 365.
            m_panel_height = this.Height - active_tabbar_height;
            int x = 0;
            int y = active_tabbar_height + m_panel_offset - 1;
            int width = this.m_frame_panel.Width;
            int height = m_panel_height - m_panel_offset + 1;
            m_frame_panel.Location = new Point(x, y);
            m_frame_panel.Height = height;
            m_frame_panel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.Invalidate();
        }

        private void DrawContentBackground(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Attached to m_frame_panel's Paint, so the graphics and ClientRectangle used here are the
        /// frame panel's coordinates.
        /// </summary>
        private void DrawNoContentBackground(object sender, PaintEventArgs e)
        {
            Control c = this.Content;
            if (c == null || mDrawContentBackgroundEnable == false || mDrawContentBackgroundEnable == true)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                //draw background
                byte bg_opacity = 127;
                byte glow_opacity = 120;

                if (mDrawContentBackgroundEnable == true && mDrawContentBackgroundEnable != true)
                {
                    cSkinDesign.DrawBackground(g, this.m_frame_panel.ClientRectangle,
                            cSkinDesign.PanelBaseStartColor, cSkinDesign.PanelBaseStopColor,
                            0, null,
                            bg_opacity);

                    cSkinDesign.DrawGlow(g, this.m_frame_panel.ClientRectangle,
                            cSkinDesign.PanelGlowStartColor, cSkinDesign.PanelGlowStopColor,
                            0, null,
                            glow_opacity, this.m_frame_panel.Width);
                }

                // The frame outline is drawn around the frame panel's client area.
                cSkinDesign.DrawOutline(g, this.m_frame_panel.ClientRectangle,
                    cSkinDesign.PanelOutlineColor,
                        0, null);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Called with null arguments from the Content setter as well as on Load; it recomputes the
        /// frame, then fits the content with a 1-pixel border, e.g. 398x363 inside a 400x365 frame.
        /// </summary>
        private void TabPanel_Load(object sender, EventArgs e)
        {
            RefreshHeight();
            Control c = this.Content;
            if (c != null)
            {
                c.Dock = DockStyle.None;
                c.Location = new Point(1, 1);
                c.Size = new Size(m_frame_panel.Width - 2, m_frame_panel.Height - 2);
                c.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
        }



        private void TabBar_MouseDown(object sender, MouseEventArgs e)
        {
            // The index stays -1 when the sender is not one of the tab headers, and SwitchTab then
            // ignores it.
            this.tab_move_index = -1;
            for (int c = 0; c < m_tab_list.Count; c++)
            {
                if (sender == m_tab_list[c].m_tab_bar)
                {
                    this.tab_move_index = c;
                    break;
                }
            }
            this.SwitchTab(this.tab_move_index);
            m_tabmove_timer.Start();
            // Drag mode is cleared on every press; only the timer's tick turns it back on.
            this.tab_move = false;
        }

        private void TabBar_MouseUp(object sender, MouseEventArgs e)
        {
            m_tabmove_timer.Stop();
            // Headers are re-laid out to restore the full active height once drag mode ends.
            if (this.tab_move == true)
            {
                this.tab_move = false;
                ReorderTabs();
            }
        }

        private void TabBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.tab_move == true)
            {
                cTabBar tab_move_item;
                try
                {
                    tab_move_item = (cTabBar)sender;
                }
                catch
                {
                    return;
                }
                // The pointer position is converted from header coordinates to panel coordinates,
                // then divided by the tab width. Example: Left 200, e.X 150, width 100 give slot
                // 3, which is then clamped to the list.
                int target_index = (e.X + tab_move_item.Left) / m_tabwidth;
                if (target_index >= m_tab_list.Count)
                {
                    target_index = m_tab_list.Count - 1;
                }
                if (target_index < 0)
                {
                    target_index = 0;
                }
                // The dragged tab stays active and its index follows the swap, so the next move
                // compares against its new place.
                if (this.SwapTabs(this.tab_move_index, target_index))
                {
                    this.tab_move_index = target_index;
                    this.m_active_tab = target_index;
                    ReorderTabs();
                }
            }
        }

        private void cTabPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.tab_move == true)
            {
                // Here e.X is already in panel coordinates, so no header offset is added.
                int target_index = (e.X) / m_tabwidth;
                if (target_index >= m_tab_list.Count)
                {
                    target_index = m_tab_list.Count - 1;
                }
                if (target_index < 0)
                {
                    target_index = 0;
                }
                if (this.SwapTabs(this.tab_move_index, target_index))
                {
                    this.tab_move_index = target_index;
                    this.m_active_tab = target_index;
                    ReorderTabs();
                }
            }
        }

        private void TabMoveActivate(object sender, EventArgs e)
        {
            // Stopped so it fires only once per press. Drag mode then shortens the active header
            // by m_tab_move_offset.
            this.m_tabmove_timer.Stop();
            this.tab_move = true;
            ReorderTabs();


        }

        /// <summary>
        /// The frame panel is anchored on all sides and resizes with the panel; only the content's
        /// 1-pixel inset is reapplied here.
        /// </summary>
        private void cTabPanel_ClientSizeChanged(object sender, EventArgs e)
        {
            Control c = this.Content;
            if (c != null)
            {
                c.Dock = DockStyle.None;
                c.Location = new Point(1, 1);
                c.Size = new Size(m_frame_panel.Width - 2, m_frame_panel.Height - 2);
                c.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
            Invalidate();
        }
        #endregion

        #region Designer Method
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_frame_panel = new SkinDesign.PelvoLia.Panel.cPanel();
            this.SuspendLayout();
            // 
            // m_frame_panel
            // 
            this.m_frame_panel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.m_frame_panel.BackColor = Color.Transparent;
            this.m_frame_panel.Location = new Point(0, 24);
            this.m_frame_panel.Name = "m_frame_panel";
            this.m_frame_panel.Size = new Size(400, 376);
            this.m_frame_panel.TabIndex = 1;
            this.m_frame_panel.Paint += new PaintEventHandler(this.DrawNoContentBackground);
            // 
            // cTabPanel
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.m_frame_panel);
            this.DoubleBuffered = true;
            this.Name = "cTabPanel";
            this.Size = new Size(400, 400);
            this.Load += new EventHandler(this.TabPanel_Load);
            this.MouseMove += new MouseEventHandler(this.cTabPanel_MouseMove);
            this.ClientSizeChanged += new EventHandler(this.cTabPanel_ClientSizeChanged);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Per-tab record in m_tab_list: each instance creates and owns its own header bar, and keeps
    /// the content control, id, title and visibility flag for the panel.
    /// </summary>
    internal class cTab
    {
        public string m_title;
        public Control m_tab_frame;
        public cTabBar m_tab_bar;
        public int m_id;
        public bool m_visible;

        public cTab(int id, string title, Control c, bool visible)
        {
            m_title = title;
            m_tab_frame = c;
            m_tab_bar = new cTabBar();
            m_id = id;
            m_visible = visible;
        }
    }
}
