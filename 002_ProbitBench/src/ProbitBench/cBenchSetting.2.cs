/*
 * Saves and restores the layout of the main bench form and of ten application panes. Each pane
 * sits either as a tab in a shared tab panel or in its own floating form. cBenchSetting keeps the
 * main window's geometry, tab order and active tab, and owns panes with ids 0 to 9. After each of
 * its own load, store and window steps it forwards the same call to every pane, and all keys of
 * one file pass through a single cConfigurationHandler2. A pane does nothing until SetApplication
 * gives it a control and a creation callback. After that, SetUsability, menu clicks and tab
 * double-clicks all go through CreateWindow, which moves the control between a tab and a form.
 */
using SkinDesign.PelvoLia.Form;
using PelvoLia.TabPanel;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
    class cBenchSetting
    {
        private const string DOCK_TEXT = "Dock to panel";
        private const string UNDOCK_TEXT = "Undock from panel";
        private const string SHOW_TEXT = "Show";

        /// <summary>
        /// Builds ten panes that share the tab panel and the bench form's icon, then applies
        /// defaults. bench_window is dereferenced here for its Icon, so it must not be null at
        /// construction, although LoadWindow and StoreWindow accept a null form.
        /// </summary>
        public cBenchSetting(cForm bench_window, cTabPanel panel)
        {
            m_bench_window = bench_window;
            m_panel = panel;

            m_tab_order_list = new List<int>();
            m_app_window_list = new List<cApplicationWindow>();
            // The count of 10 must match LoadSetting and StoreSetting, which index panes 0 to 9,
            // and the ten tab-order slots kept elsewhere.
            for (int i = 0; i < 10; i++)
                m_app_window_list.Add(new cApplicationWindow(i, m_panel, m_bench_window.Icon));

            // Entry 8 is only a prefix, completed with the tab index, so slot 3 is stored under
            // "win_tab3".
            m_parameter_name = new string[9] { "win_centered", "win_maximized", "win_x", "win_y", "win_width", "win_height", "win_top_most",
                                               "win_active_tab", "win_tab" };
            LoadDefaultSetting();
        }

        /// <summary>
        /// Resets to a centered, maximized, non-topmost 960x560 form with no active tab (-1). It
        /// fills all ten tab-order slots with -1 and resets every pane.
        /// </summary>
        public void LoadDefaultSetting()
        {
            m_centered = true;
            m_maximized = true;
            m_x = 0;
            m_y = 0;
            m_width = 960;
            m_height = 560;

            m_topmost = false;

            m_active_tab = -1;
            m_tab_order_list.Clear();
            for (int tab = 0; tab < 10; tab++)
                m_tab_order_list.Add(-1);

            foreach (cApplicationWindow app in m_app_window_list)
                app.LoadDefaultSetting();
        }

        /// <summary>
        /// Every key is read even after one fails, because each `ok &amp;= ...` evaluates its right
        /// side. The result is true only if all reads, including those of all ten panes, succeed.
        /// </summary>
        public bool LoadSetting(string file)
        {
			cConfigurationHandler2 config_handler = new cConfigurationHandler2(file, true);
			bool ok = true;

            ok &= config_handler.ReadVariable<bool>(m_parameter_name[0], ref m_centered);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[1], ref m_maximized);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[2], ref m_x);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[3], ref m_y);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[4], ref m_width);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[5], ref m_height);
            ok &= config_handler.ReadVariable<bool>(m_parameter_name[6], ref m_topmost);
            ok &= config_handler.ReadVariable<int>(m_parameter_name[7], ref m_active_tab);
            
            m_tab_order_list.Clear();
            for (int tab = 0; tab < 10; tab++)
            {
                // Each slot is preset to -1 before its read, and whatever value the read leaves in
                // it is added.
                int tab_order = -1;
                
                ok &= config_handler.ReadVariable<int>(m_parameter_name[8] + tab.ToString(), ref tab_order);
                m_tab_order_list.Add(tab_order);
            }

            for (int app = 0; app < 10; app++)
                ok &= m_app_window_list[app].LoadSetting(config_handler);

			return ok;
        }

        /// <summary>
        /// Writes the main keys, one key per tab-order entry and every pane's keys into one
        /// handler, then flushes with WriteCache. Each pane's StoreSetting also calls WriteCache
        /// after its own keys.
        /// </summary>
        public bool StoreSetting(string file)
        {
			cConfigurationHandler2 config_handler = new cConfigurationHandler2(file, true);
			bool ok = true;

            ok &= config_handler.WriteVariable(m_parameter_name[0], m_centered);
            ok &= config_handler.WriteVariable(m_parameter_name[1], m_maximized);
            ok &= config_handler.WriteVariable(m_parameter_name[2], m_x);
            ok &= config_handler.WriteVariable(m_parameter_name[3], m_y);
            ok &= config_handler.WriteVariable(m_parameter_name[4], m_width);
            ok &= config_handler.WriteVariable(m_parameter_name[5], m_height);
            ok &= config_handler.WriteVariable(m_parameter_name[6], m_topmost);
            ok &= config_handler.WriteVariable(m_parameter_name[7], m_active_tab);

            // Writes as many entries as the list holds; LoadDefaultSetting, LoadSetting and
            // StoreWindow each leave it at ten.
            for (int tab = 0; tab < m_tab_order_list.Count; tab++)
                ok &= config_handler.WriteVariable(m_parameter_name[8] + tab.ToString(), m_tab_order_list[tab]);

            for (int app = 0; app < 10; app++)
                ok &= m_app_window_list[app].StoreSetting(config_handler);

            ok &= config_handler.WriteCache();

            return ok;
        }

        /// <summary>
        /// The pane loop at the end runs even when the main form is missing or disposed.
        /// </summary>
        public void LoadWindow()
        {
            if ((m_bench_window != null) && (!m_bench_window.IsDisposed))
            {
                bool maximized = m_maximized;
                m_bench_window.Size = new Size(m_width, m_height);
                m_bench_window.TopMost = m_topmost;
                if (m_centered)
                    m_bench_window.StartPosition = FormStartPosition.CenterScreen;

                else
                {
                    m_bench_window.StartPosition = FormStartPosition.Manual;

                    // The saved corner is used only if some connected screen contains it. For
                    // example, (-1500, 200) saved on a monitor left of the primary falls back to
                    // (0, 0) once that monitor is gone.
                    bool ok = false;
                    foreach (Screen screen in Screen.AllScreens)
                        ok |= screen.Bounds.Contains(new Point(m_x, m_y));

                    
                    if (ok)
                        m_bench_window.Location = new Point(m_x, m_y);

                    else
                        m_bench_window.Location = new Point(0, 0);
                }

                if (maximized)
                    m_bench_window.WindowState = FormWindowState.Maximized;

                else
                    m_bench_window.WindowState = FormWindowState.Normal;
            }

            foreach (cApplicationWindow app_window in m_app_window_list)
                app_window.LoadWindow();
        }

        /// <summary>
        /// Captures the live form's geometry and the panel's tab state, then has every pane capture
        /// its own. A form that is not minimized is forced to Normal first, so Location, Width and
        /// Height give the restored bounds, and a maximized form is left restored by this call. A
        /// minimized form keeps its state and is recorded as not maximized.
        /// </summary>
        public void StoreWindow()
        {
            if ((this.m_bench_window != null) && (!this.m_bench_window.IsDisposed))
            {
                bool maximized = false;
                if (m_bench_window.WindowState != FormWindowState.Minimized)
                {
                    maximized = m_bench_window.WindowState == FormWindowState.Maximized;
                    m_bench_window.WindowState = FormWindowState.Normal;
                }

                this.m_maximized = maximized;
                this.m_x = m_bench_window.Location.X;
                this.m_y = m_bench_window.Location.Y;
                this.m_width = m_bench_window.Width;
                this.m_height = m_bench_window.Height;
                this.m_topmost = m_bench_window.TopMost;
                // Real coordinates are now stored, so the next LoadWindow places the form at m_x,
                // m_y instead of centering it.
                this.m_centered = false;
            }

            // Tab order
            List<int> tab_order_list = null;
            m_active_tab = -1;
            if (m_panel != null)
            {
                m_active_tab = m_panel.ActiveTab;
                tab_order_list = m_panel.GetTabOrderList();
            }
            
            m_tab_order_list.Clear();
            // Keeps exactly ten slots. A panel order of [3, 0, 1] becomes 3, 0, 1 followed by
            // seven -1 values, and entries past the tenth are dropped. Without a panel, all ten
            // slots are -1.
            for (int tab = 0; tab < 10; tab++)
            {
                if (tab_order_list == null)
                    m_tab_order_list.Add(-1);

                else if (tab < tab_order_list.Count)
                    m_tab_order_list.Add(tab_order_list[tab]);

                else
                    m_tab_order_list.Add(-1);
            }
            
            
            foreach (cApplicationWindow app_window in m_app_window_list)
                app_window.StoreWindow();
        }

        /// <summary>
        /// Applies the stored tab order to the panel, then reselects the stored active tab. It does
        /// nothing without a panel and uses whatever LoadSetting or StoreWindow last put in the
        /// fields.
        /// </summary>
        public void ReorderTabs()
        {
            if (m_panel != null)
            {
                m_panel.SortByTabOrderList(m_tab_order_list);
                m_panel.ActiveTab = m_active_tab;
            }
        }

        #region BenchSetting

        public cForm m_bench_window;
        public cTabPanel m_panel;

        public bool m_centered;
        public bool m_maximized;
        public int m_width;
        public int m_height;
        public int m_x;
        public int m_y;
        public bool m_topmost;

        private int m_active_tab;
        public List<int> m_tab_order_list;

        private string[] m_parameter_name;

        public List<cApplicationWindow> m_app_window_list;

        #endregion

        #region ApplicationWindow
 
        /// <summary>
        /// Holds one pane's control, saved floating geometry and visible/tabbed state. It moves the
        /// control between the panel tab keyed by m_id and its own floating cForm.
        /// </summary>
        internal class cApplicationWindow
        {
            /// <summary>
            /// Config keys carry the id as prefix, so pane 3 stores visibility under
            /// "3_app_win_visible". A new pane counts as usable until SetApplication clears that.
            /// </summary>
            public cApplicationWindow(int id, cTabPanel panel, Icon icon)
            {
                m_id = id;
                m_panel = panel;
                m_icon = icon;

                m_usable = true;

                m_parameter_name = new string[] { m_id.ToString() + "_app_win_visible", 
                                                  m_id.ToString() + "_app_win_tabbed", 
                                                  m_id.ToString() + "_app_win_maximized", 
                                                  m_id.ToString() + "_app_win_x", 
                                                  m_id.ToString() + "_app_win_y", 
                                                  m_id.ToString() + "_app_win_width", 
                                                  m_id.ToString() + "_app_win_height", 
                                                  m_id.ToString() + "_app_win_top_most" };

            }

            /// <summary>
            /// Drops the references to form, control and show item and resets to a visible, tabbed,
            /// non-maximized 960x560 layout. Title, menu item, callback and usability are left
            /// unchanged.
            /// </summary>
            public void LoadDefaultSetting()
            {
                m_window = null;
                m_app = null;
                m_show_item = null;

                m_visible = true;
                m_tabbed = true;
                m_maximized = false;
                m_x = 0;
                m_y = 0;
                m_width = 960;
                m_height = 560;
                m_top_most = false;
            }

            /// <summary>
            /// A null handler yields false with nothing read. Otherwise the non-short-circuit &amp;
            /// reads all eight keys even after one fails.
            /// </summary>
            public bool LoadSetting(cConfigurationHandler2 config_handler)
            {
                bool ok = true;

                return (config_handler != null) && (ok &
                       config_handler.ReadVariable<bool>(m_parameter_name[0], ref m_visible) &
                       config_handler.ReadVariable<bool>(m_parameter_name[1], ref m_tabbed) &
                       config_handler.ReadVariable<bool>(m_parameter_name[2], ref m_maximized) &
                       config_handler.ReadVariable<int>(m_parameter_name[3], ref m_x) &
                       config_handler.ReadVariable<int>(m_parameter_name[4], ref m_y) &
                       config_handler.ReadVariable<int>(m_parameter_name[5], ref m_width) &
                       config_handler.ReadVariable<int>(m_parameter_name[6], ref m_height) &
                       config_handler.ReadVariable<bool>(m_parameter_name[7], ref m_top_most));
            }

            /// <summary>
            /// A null handler yields false with nothing written. Otherwise all eight writes and
            /// this pane's WriteCache run, and all must succeed.
            /// </summary>
            public bool StoreSetting(cConfigurationHandler2 config_handler)
            {
                bool ok = true;

                return (config_handler != null) && (ok & 
                       config_handler.WriteVariable(m_parameter_name[0], m_visible) &
                       config_handler.WriteVariable(m_parameter_name[1], m_tabbed) &
                       config_handler.WriteVariable(m_parameter_name[2], m_maximized) &
                       config_handler.WriteVariable(m_parameter_name[3], m_x) &
                       config_handler.WriteVariable(m_parameter_name[4], m_y) &
                       config_handler.WriteVariable(m_parameter_name[5], m_width) &
                       config_handler.WriteVariable(m_parameter_name[6], m_height) &
                       config_handler.WriteVariable(m_parameter_name[7], m_top_most) &
                       config_handler.WriteCache());
            }

            public void LoadWindow()
            {
            }

            /// <summary>
            /// Only a form that exists and is not disposed is read; otherwise the previous values
            /// stay. As in the bench StoreWindow, a non-minimized form is forced to Normal first,
            /// and a minimized one is recorded as not maximized.
            /// </summary>
            public void StoreWindow()
            {
                if (( m_window != null) && (!m_window.IsDisposed))
                {
                    bool maximized = false;
                    if (m_window.WindowState != FormWindowState.Minimized)
                    {
                        maximized = m_window.WindowState == FormWindowState.Maximized;
                        m_window.WindowState = FormWindowState.Normal;
                    }

                    m_maximized = maximized;
                    m_x = m_window.Location.X;
                    m_y = m_window.Location.Y;
                    m_width = m_window.Size.Width;
                    m_height = m_window.Size.Height;
                    m_top_most = m_window.TopMost;
                }
            }

            /// <summary>
            /// Marks the pane unusable and not yet created, so nothing appears until
            /// SetUsability(true). CreateWindow returns early until the callback set here is
            /// non-null.
            /// </summary>
            public void SetApplication(Control app, string title, ToolStripMenuItem menu_item, ToolStripMenuItem show_item, dCreateWindow create_delegate)
            {
                m_app = app;
                m_title = title;
                m_show_item = show_item;
                m_menu_item = menu_item;

                m_usable = false;
                m_initial_created = false;

                if (m_show_item != null)
                    m_show_item.Click += ShowMenuItemClick;

                m_create_delegate = create_delegate;
            }

            /// <summary>
            /// Both size accessors return 0 before a control is attached.
            /// </summary>
            public int GetAppMinHeight()
            {
                if (m_app != null)
                    return m_app.MinimumSize.Height;

                return 0;
            }

            public int GetAppMinWidth()
            {
                if (m_app != null)
                    return m_app.MinimumSize.Width;

                return 0;
            }

            /// <summary>
            /// Acts only when usability changes; the menu item is refreshed either way. Becoming
            /// usable triggers the first creation if the pane is visible. Becoming unusable skips
            /// creation, because CreateWindow returns while m_usable is false, so creation is tried
            /// again on a later change.
            /// </summary>
            public void SetUsability(bool usable)
            {
                if(m_usable != usable)
                {
                    m_usable = usable;

                    if(!m_initial_created)
                        CreateWindow(true);

                    if ((this.m_window != null) && (!this.m_window.IsDisposed))
                    {
                        try
                        {
                            // Any exception from toggling visibility is swallowed, so the tab
                            // visibility and menu update below still run.
                            m_window.Visible = m_usable;
                        }
                        catch{ }
                    }
                    
                    if(m_panel != null)
                        m_panel.SetTabVisibility(m_id, m_usable);
                }

                UpdateMenuItem();
            }

            /// <summary>
            /// Saves the geometry, marks the pane hidden and untabbed, and detaches the control.
            /// The form itself is not closed. The show item then reads SHOW_TEXT, and a later click
            /// reopens the pane floating.
            /// </summary>
            public void CloseWindow()
            {
                if(m_window != null)
                {
                    StoreWindow();

                    m_visible = false;
                    m_tabbed = false;
                    
                    m_window.Controls.Remove(m_app);

                    UpdateMenuItem();
                }
            }

            /// <summary>
            /// Places the control according to m_tabbed. It returns with no change when there is no
            /// panel or callback, when the pane is unusable, or when an initial creation meets a
            /// pane saved as hidden.
            /// </summary>
            private void CreateWindow(bool initial_create)
            {
                if ((m_panel == null) || (m_create_delegate == null))
                    return;

                if (!m_usable)
                    return;

                if (initial_create && !m_visible)
                    return;

                // Set before branching, so SetUsability does not try the initial creation again.
                m_initial_created = true;

                if (m_tabbed == false)
                {
                    m_panel.RemoveTab(m_id);

                    bool new_window = false;
                    // A missing or disposed form is replaced. Only a replacement gets the
                    // callback, icon, saved geometry and system-menu entry; an existing form is
                    // reused as it is.
                    if (m_window == null)
                    {
                        m_window = new cForm();
                        new_window = true;
                    }

                    if (m_window.IsDisposed == true)
                    {
                        m_window = new cForm();
                        new_window = true;
                    }

                    if (new_window)
                    {
                        // Read before the callback runs, so the stored state is applied even if
                        // the callback, which receives this pane, changes m_maximized.
                        bool max = m_maximized;
                        
                        m_create_delegate(this);

                        m_window.Icon = m_icon;
                        m_window.StartPosition = FormStartPosition.Manual;

                        bool ok = false;
                        foreach (Screen screen in Screen.AllScreens)
                            ok |= screen.Bounds.Contains(new Point(m_x, m_y));

                        if (ok)
                            m_window.Location = new Point(m_x, m_y);

                        else
                            m_window.Location = new Point(0, 0);
    
                         if (max)
                            m_window.WindowState = FormWindowState.Maximized;

                        else
                            m_window.WindowState = FormWindowState.Normal;

                        m_window.TopMost = m_top_most;
                        m_window.DockBox = true;

                        // This entry runs the same toggle as the show item, which docks the
                        // floating pane back into the panel.
                        m_window.AddNewSystemMenuItem(129, DOCK_TEXT, new EventHandler(ShowMenuItemClick));
                    }

                    // Runs for every floating creation, new or reused form: the title gets the
                    // current profile name, and the control is filled in and shown.
                    m_window.HelpButton = false;
                    m_window.MinimizeBox = true;
                    m_window.NCAreaPaintEnable = true;
                    m_window.Text = m_title + " - " + cGlobalApplication.GetCurrentProfileName();

                    m_window.Controls.Add(m_app);
                    m_app.Dock = DockStyle.Fill;

                    m_window.Show();

                    m_visible = true;
                    m_tabbed = false;
                }

                else
                {
                    // The control is detached before the form closes, so it is not disposed
                    // together with the form.
                    if ((this.m_window != null) && (!this.m_window.IsDisposed))
                    {
                        m_window.Controls.Remove(m_app);
                        m_window.Close();
                    }

                    m_app.Dock = DockStyle.None;
                    m_panel.AddTab(m_id, m_title, m_app, true, TabDoubleClick);

                    m_visible = true;
                    m_tabbed = true;
                }

                UpdateMenuItem();
            }

            public void UpdateMaximizeState()
            {
                if (m_window != null)
                    m_maximized = m_window.WindowState == FormWindowState.Maximized;
            }

            /// <summary>
            /// The caption names the next action: UNDOCK_TEXT when tabbed, DOCK_TEXT when floating,
            /// SHOW_TEXT when hidden. Both items are hidden while the pane is unusable.
            /// </summary>
            private void UpdateMenuItem()
            {
                if (m_show_item != null)
                {
                    m_show_item.Visible = m_usable;
                    if (m_visible)
                    {
                        if (m_tabbed) m_show_item.Text = UNDOCK_TEXT;

                        else m_show_item.Text = DOCK_TEXT;
                    }

                    else
                        m_show_item.Text = SHOW_TEXT;
                }

                if (m_menu_item != null)
                    m_menu_item.Visible = m_usable;
            }

            /// <summary>
            /// Visible panes toggle between tab and form, while a hidden pane always reopens
            /// floating. For example, a visible tabbed pane gets m_tabbed false, and CreateWindow
            /// removes the tab and shows the form.
            /// </summary>
            private void ShowMenuItemClick(object s, EventArgs e)
            {
                if (m_visible)
                {
                    m_tabbed = !m_tabbed;
                    CreateWindow(false);
                }

                else
                {
                    m_tabbed = false;
                    CreateWindow(false);
                }
            }

            /// <summary>
            /// Only left double-clicks toggle. ShowMenuItemClick does not use the null EventArgs
            /// passed on.
            /// </summary>
            private void TabDoubleClick(object s, MouseEventArgs e)
            {
                if(e.Button == MouseButtons.Left)
                    ShowMenuItemClick(s, null);
            }

            /// <summary>
            /// Runs when a new floating form is created; m_window already refers to that new form
            /// at that point.
            /// </summary>
            internal delegate void dCreateWindow(cApplicationWindow app);


            public cForm m_window;
            public Icon m_icon;

            private Control m_app;
            private string m_title;

            private cTabPanel m_panel;

            private ToolStripMenuItem m_show_item;
            private ToolStripMenuItem m_menu_item;
            private dCreateWindow m_create_delegate;

            private int m_id;
            /// <summary>
            /// False from SetApplication until SetUsability(true). While it is false, CreateWindow
            /// does nothing and the menu items are hidden.
            /// </summary>
            private bool m_usable;
            private bool m_initial_created;

            private string[] m_parameter_name;

            /// <summary>
            /// m_visible false means the pane was closed; otherwise m_tabbed tells whether it is in
            /// a tab or floating.
            /// </summary>
            public bool m_visible;
            public bool m_tabbed;
            public bool m_maximized;
            public int m_width;
            public int m_height;
            public int m_x;
            public int m_y;
            public bool m_top_most;
        }
        #endregion
    }
}
