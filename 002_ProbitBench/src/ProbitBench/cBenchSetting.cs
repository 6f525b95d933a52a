using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProbitBench
{
	public partial class cProbitBenchForm
	{
		/// <summary>
		/// Keeps the main window geometry, the tab order and the 12 application window slots, and
		/// reads and writes them in probitbench.cfg.
		/// </summary>
		private class cBenchSetting
		{
		// ##########################################
		// ==== Variable definitions
		
			// Window instances.
			public SkinDesign.PelvoLia.Form.cForm m_bench_window;
			
		// Internal.
			public PelvoLia.TabPanel.cTabPanel m_panel;
			
			// Command parameter names / indexes - MAX 48 chars.
			private string[] m_parameter_name = {
				"win_centered",
				"win_maximized",
				"win_x",
				"win_y",
				"win_width",
				"win_height",
				"win_top_most",
				"win_active_tab",
				"win_tab"};
			
			// Window state.
			public bool m_centered;
			public bool m_maximized;
			public int m_width;
			public int m_height;
			public int m_x;
			public int m_y;
			public bool m_topmost;
			
			// Tabs.
			private int m_active_tab;
			public List<int> m_tab_order_list;
			
			// Applications.
			public List<cApplicationWindow> m_app_window_list;
		
		// ##########################################
		// ==== Function definitions
		
			public cBenchSetting(SkinDesign.PelvoLia.Form.cForm bench_window, PelvoLia.TabPanel.cTabPanel panel)
			{
				m_bench_window = bench_window;
				
				m_panel = panel;
				
				m_tab_order_list = new List<int>();

				// Create list.
				m_app_window_list = new List<cApplicationWindow>();
				// The slot count of 12 is also used for the tab order lists below and in
				// UpdateUsability; all of them must change together.
				for(int i = 0; i < 12; i++)
				{
					m_app_window_list.Add(new cApplicationWindow(i, m_panel, m_bench_window.Icon));
				}
				
				// The constructor loads defaults, so every field has a value even when the config
				// file cannot be read.
				LoadDefaultSetting();
			}
			
		// ==== Bench properties.
			// Load default settings.
			public void LoadDefaultSetting()
			{
				// Window
				m_centered = true;
				// A first run starts centred and maximised at 640x480; LoadWindow raises the size
				// to at least 1024x768.
				m_maximized = true;
				m_x = 0;
				m_y = 0;
				m_width = 640;
				m_height = 480;
				m_topmost = false;
				
				// Tabs.
				m_active_tab = -1;
				m_tab_order_list.Clear();
				for(int i = 0; i < 12; i++)
				{
					// -1 fills each tab order entry when no order is known.
					m_tab_order_list.Add(-1);
				}
				
				// Reset application windows.
				foreach(cApplicationWindow app_win in m_app_window_list)
				{
					app_win.LoadDefaultSetting();
				}
			}

			// Load settings.
			public bool LoadSetting(string file)
			{
				// Open config handler.
				ConfigHandler.cConfigHandler c = new ConfigHandler.cConfigHandler(file, true);
				
				// Read parameters.
				bool success = true;

			// = Bench properties.
				// Window
				success &= c.ReadVariable(m_parameter_name[0], ref m_centered);
				success &= c.ReadVariable(m_parameter_name[1], ref m_maximized);
				success &= c.ReadVariable(m_parameter_name[2], ref m_x);
				success &= c.ReadVariable(m_parameter_name[3], ref m_y);
				success &= c.ReadVariable(m_parameter_name[4], ref m_width);
				success &= c.ReadVariable(m_parameter_name[5], ref m_height);
				success &= c.ReadVariable(m_parameter_name[6], ref m_topmost);
				success &= c.ReadVariable(m_parameter_name[7], ref m_active_tab);
				
				// Tabs.
				m_tab_order_list.Clear();
				for(int i = 0; i < 12; i++)
				{
					// A missing tab key stays -1 and is still added, so the list always holds 12
					// entries.
					int t = -1;
					success &= c.ReadVariable(m_parameter_name[8] + i, ref t);
					m_tab_order_list.Add(t);
				}

			// = Applications.
				// Load application window settings.
				foreach(cApplicationWindow app_win in m_app_window_list)
				{
					success &= app_win.LoadSetting(c);
				}

				return success;
			}
			
			// Store settings.
			public bool StoreSetting(string file)
			{
				// Open config handler.
				ConfigHandler.cConfigHandler c = new ConfigHandler.cConfigHandler(file, true);
				
				// Write parameters.
				bool success = true;

			// = Bench properties.
				// Window
				success &= c.WriteVariable(m_parameter_name[0], m_centered);
				success &= c.WriteVariable(m_parameter_name[1], m_maximized);
				success &= c.WriteVariable(m_parameter_name[2], m_x);
				success &= c.WriteVariable(m_parameter_name[3], m_y);
				success &= c.WriteVariable(m_parameter_name[4], m_width);
				success &= c.WriteVariable(m_parameter_name[5], m_height);
				success &= c.WriteVariable(m_parameter_name[6], m_topmost);
				success &= c.WriteVariable(m_parameter_name[7], m_active_tab);
				
				// Tabs.
				for(int i = 0; i < m_tab_order_list.Count; i++)
				{
					success &= c.WriteVariable(m_parameter_name[8] + i, m_tab_order_list[i]);
				}

			// = Applications.
				// Store application window settings.
				foreach(cApplicationWindow app_win in m_app_window_list)
				{
					success &= app_win.StoreSetting(c);
				}

				// Write cache.
				success &= c.WriteCache();
				
				return success;
			}

		// Window setting load/store.
			public void LoadWindow()
			{
			// Main window.
				if(m_bench_window != null && !m_bench_window.IsDisposed)
				{
					bool maxim = m_maximized;

					// Set size first.
					m_bench_window.MinimumSize = new System.Drawing.Size(1024, 768);
					// Size is set before position and WindowState, so that the normal bounds are
					// right when the window is later restored from maximised.
					m_bench_window.Size = new System.Drawing.Size(m_width, m_height);
					m_bench_window.TopMost = m_topmost;
		
					// Set location ...last so maybe we could host on both displays.
					if(m_centered)
					{
						m_bench_window.StartPosition = FormStartPosition.CenterScreen;
					}
					else
					{
						// Make sure to switch to maximized the last one.
						m_bench_window.StartPosition = FormStartPosition.Manual;
						m_bench_window.Location = new System.Drawing.Point(m_x, m_y);
					}
					// Maximize.
					if(maxim)
					{
						m_bench_window.WindowState = FormWindowState.Maximized;
					}
					else
					{
						m_bench_window.WindowState = FormWindowState.Normal;
					}
				}
			
			// Applications.
				foreach(cApplicationWindow app_win in m_app_window_list)
				{
					app_win.LoadWindow();
				}
			}
			public void StoreWindow()
			{
			// Main window.
				if(m_bench_window != null && !m_bench_window.IsDisposed)
				{
					bool maxim = false;
		
					// Set size first.
					if(m_bench_window.WindowState != FormWindowState.Normal)
					{
						// A window is switched back to normal before its bounds are read, so the
						// stored size and location are the normal ones; a minimised window is
						// stored as not maximised.
						maxim = (m_bench_window.WindowState == FormWindowState.Maximized);
						// Make sure to switch to normal.
						m_bench_window.WindowState = FormWindowState.Normal;
					}
					m_maximized = maxim;
		
					// Set location...
					m_x = m_bench_window.Location.X;
					m_y = m_bench_window.Location.Y;
					
					// Set size...
					m_width = m_bench_window.Width;
					m_height = m_bench_window.Height;
					
					// Set top most...
					m_topmost = m_bench_window.TopMost;
					
					// Override.
					m_centered = false;
				}
			
			// Tabs.
				List<int> th = null;
				m_active_tab = -1;
				if(m_panel != null)
				{
					m_active_tab = m_panel.ActiveTab;
					th = m_panel.GetTabOrderList();
				}
				
				m_tab_order_list.Clear();
				// The panel's list is cut off or padded with -1 to exactly 12 entries.
				for(int i = 0; i < 12; i++)
				{
					if(th == null)
					{
						m_tab_order_list.Add(-1);
					}
					else if(i < th.Count)
					{
						m_tab_order_list.Add(th[i]);
					}
					else
					{
						m_tab_order_list.Add(-1);
					}
				}
			
			// Applications.
				foreach(cApplicationWindow app_win in m_app_window_list)
				{
					app_win.StoreWindow();
				}
			}
			
			public void ReorderTabs()
			{
				if(m_panel != null)
				{
					// The active tab is set after sorting, because sorting can change which index
					// belongs to which tab.
					m_panel.SortByTabOrderList(m_tab_order_list);
					m_panel.ActiveTab = m_active_tab;
				}
			}
			
			/// <summary>
			/// One slot per application: its hosted control, whether it is tabbed or floating, its
			/// floating window, and its menu item.
			/// </summary>
			public class cApplicationWindow
			{
				public SkinDesign.PelvoLia.Form.cForm m_window;
				public System.Drawing.Icon m_icon;
				
				// Application focus - both depend on the ApplicationID enumeration.
				private System.Windows.Forms.Control m_app;
				private string m_title;
				
				// TabPanel reference if not floating.
				private PelvoLia.TabPanel.cTabPanel m_panel;

				// Show window MenuItem instance.
				private ToolStripMenuItem m_show_item;

				// Create delegate.
				public delegate void dCreateWindow(cApplicationWindow app);
				private dCreateWindow m_create_delegate;
				
				// Remember context menu item last placement.
				private int m_dock_menu_item_id;

				// Id.
				private int m_id;
				
				// Usable.
				private bool m_usable;
				
				// Initially created?
				private bool m_initial_created;
				
				// Command parameter names / indexes - MAX 48 chars.
				private string[] m_parameter_name;
				
				// Window state.
				public bool m_visible;
				public bool m_tabbed;
				public bool m_maximized;
				public int m_width;
				public int m_height;
				public int m_x;
				public int m_y;

				public bool m_top_most;

				public cApplicationWindow(int id, PelvoLia.TabPanel.cTabPanel panel, System.Drawing.Icon icon)
				{
					m_id = id;
					m_panel = panel;
					m_icon = icon;
					m_usable = true;

				// Command parameter names.
					m_parameter_name = new string[]{
						m_id + "_app_win_visible",
						m_id + "_app_win_tabbed",
						m_id + "_app_win_maximized",
						m_id + "_app_win_x",
						m_id + "_app_win_y",
						m_id + "_app_win_width",
						m_id + "_app_win_height",
						m_id + "_app_win_top_most"
					};
				}

				public void LoadDefaultSetting()
				{
					// ==== Reset defaults.
					
					// Window instances	
					m_window = null; // Hosting windows
					// Defaults clear the window and app references, so after defaults are loaded
					// SetApplication must be called again before anything is shown.
					m_app = null; // Actual hosted applications

					m_show_item = null;

					// Window state
					m_visible = true;
					// By default every application starts visible and docked as a tab.
					m_tabbed = true;
					m_maximized = false;
					m_x = 0;
					m_y = 0;
					m_width = 640;
					m_height = 480;
					m_top_most = false;
				}

				public bool LoadSetting(ConfigHandler.cConfigHandler config_handler)
				{
					// ==== Load settings.
					if(config_handler != null)
					{
						bool success = true;

					// Window state
						success &= config_handler.ReadVariable(m_parameter_name[0], ref m_visible);
						success &= config_handler.ReadVariable(m_parameter_name[1], ref m_tabbed);
						success &= config_handler.ReadVariable(m_parameter_name[2], ref m_maximized);
						success &= config_handler.ReadVariable(m_parameter_name[3], ref m_x);
						success &= config_handler.ReadVariable(m_parameter_name[4], ref m_y);
						success &= config_handler.ReadVariable(m_parameter_name[5], ref m_width);
						success &= config_handler.ReadVariable(m_parameter_name[6], ref m_height);
						success &= config_handler.ReadVariable(m_parameter_name[7], ref m_top_most);

						return success;
					}
					return false;
				}
				
				public bool StoreSetting(ConfigHandler.cConfigHandler config_handler)
				{
					// ==== Store settings.
					if(config_handler != null)
					{
						bool success = true;

					// Window state
						success &= config_handler.WriteVariable(m_parameter_name[0], m_visible);
						success &= config_handler.WriteVariable(m_parameter_name[1], m_tabbed);
						success &= config_handler.WriteVariable(m_parameter_name[2], m_maximized);
						success &= config_handler.WriteVariable(m_parameter_name[3], m_x);
						success &= config_handler.WriteVariable(m_parameter_name[4], m_y);
						success &= config_handler.WriteVariable(m_parameter_name[5], m_width);
						success &= config_handler.WriteVariable(m_parameter_name[6], m_height);
						success &= config_handler.WriteVariable(m_parameter_name[7], m_top_most);
						
						// Write cache.
						success &= config_handler.WriteCache();
						
						return success;
					}
					return false;
				}
				
				public void LoadWindow()
				{
				}
				public void StoreWindow()
				{
				// Main window.
					if(m_window != null && !m_window.IsDisposed)
					{
						bool maxim = false;
						
						// Set size first.
						if(m_window.WindowState != FormWindowState.Normal)
						{
							maxim = (m_window.WindowState == FormWindowState.Maximized);
							// Make sure to switch to normal.
							m_window.WindowState = FormWindowState.Normal;
						}
						m_maximized = maxim;
						
						// Set location...
						m_x = m_window.Location.X;
						m_y = m_window.Location.Y;
						
						// Set size...
						m_width = m_window.Size.Width;
						m_height = m_window.Size.Height;
						
						// Set top most...
						m_top_most = m_window.TopMost;
					}
				}
					

			// ===== Application handling.
			// Set the hosted application instance.
				public void SetApplication(System.Windows.Forms.Control app, string title, ToolStripMenuItem show_item, dCreateWindow create_delegate)
				{
					m_app = app;
					m_title = title;
					m_show_item = show_item;
					// m_usable starts false so that the first SetUsability(true) counts as a
					// change and creates the window or tab.
					m_usable = false;
					m_initial_created = false;

					// Add listeners.
					if(m_show_item != null)
						m_show_item.Click += new System.EventHandler(ShowMenuItemClick);

					m_create_delegate = create_delegate;
				}
				
				public void SetUsability(bool usable)
				{
					if(m_usable != usable)
					{
						m_usable = usable;
						
						// Minor special case - create initially to remove timing related issues.
						if(!m_initial_created)
							CreateWindow(true);
						
						// Hide window.
						if(m_window != null && !m_window.IsDisposed)
						{
							try
							{
								// Exceptions while hiding a window that is being closed are
								// swallowed.
								m_window.Visible = m_usable;
							}
							catch
							{}
						}
						
						// Usability.
						if(m_panel != null)
						{
							// Hide tab.
							m_panel.SetTabVisibility(m_id, m_usable);
						}

						UpdateMenuItem();
					}
				}
				
				public void CloseWindow()
				{
					if(m_window != null)
					{
						// Update state.
						StoreWindow();
						m_visible = false;
						m_tabbed = false;
						
						// One or the other...
						m_window.Controls.Remove(m_app);
						
						UpdateMenuItem();
					}
				}
				
				private void CreateWindow(bool initial_create)
				{
					if(m_panel != null && m_create_delegate != null)
					{
						// If usable.
						if(m_usable)
						{
							// Should be created initially but not should visible...
							if(initial_create && !m_visible)
								return;
								
							// Flag for us to know that create happened at least once...
							m_initial_created = true;
							
							if(!m_tabbed)
							{
								// The app is removed from the tab panel before it is added to a
								// window, since a control can have only one parent.
								m_panel.RemoveTab(m_id);
		
								bool new_window = false;
								if(m_window == null)
								{
									m_window = new SkinDesign.PelvoLia.Form.cForm();
									new_window = true;
								}
								else
								{
									// A window that was closed is disposed, so a new one is built
									// and set up again through the create delegate.
									if(m_window.IsDisposed)
									{
										m_window = new SkinDesign.PelvoLia.Form.cForm();
										new_window = true;
									}
								}
								
								if(new_window)
								{
									bool maxim = m_maximized;
									
									// Setup window.
									m_create_delegate(this);
									m_window.Icon = m_icon;
									
									// Set location.
									m_window.StartPosition = FormStartPosition.Manual;
									m_window.Location = new System.Drawing.Point(m_x, m_y);
									
									// Maximize.
									if(maxim)
									{
										m_window.WindowState = FormWindowState.Maximized;
									}
									else
									{
										m_window.WindowState = FormWindowState.Normal;
									}
									
									// Set top most...
									m_window.TopMost = m_top_most;
		
									// Dock menu item...
									m_window.AddNewSystemMenuItem(
										ref m_dock_menu_item_id,
										"Dock to panel",
										new EventHandler(ShowMenuItemClick));
								}
								
								// Make sure window is resizable ...may not have been created.
								m_window.HelpButton = false;
								m_window.MinimizeBox = true;
								m_window.NCAreaPaintEnable = true;
								m_window.Text = m_title;
								
								// Make sure the lose their references.
								m_window.Controls.Add(m_app);

								// Make sure visible etc.
								m_app.Dock = DockStyle.Fill;
								m_window.Show();
								m_visible = true;
								m_tabbed = false;
							}
							else
							{
								if(m_window != null && !m_window.IsDisposed)
								{
									// Make sure the lose their references.
									m_window.Controls.Remove(m_app);
									m_window.Close();
								}
		
								// MinimumSize of hosting control as tab -- dock fill does not work with tbs
								m_app.Dock = DockStyle.None;
								
								// Make sure we are visible.
								m_panel.AddTab(m_id, m_title, m_app, true, new MouseEventHandler(TabDoubleClick));
								m_visible = true;
								m_tabbed = true;
							}
							
							// Update menuitem.
							UpdateMenuItem();
						}
					}
				}
				
				public void UpdateMaximizeState()
				{
					if(m_window != null)
					{
						// Kept up to date on resize, so the maximised state is still known after
						// the window has been closed.
						m_maximized = (m_window.WindowState == FormWindowState.Maximized);
					}
				}

				private void UpdateMenuItem()
				{
					if (m_show_item != null)
					{
						// Menu item.
						m_show_item.Visible = m_usable;
						if(m_visible)
						{
							if(m_tabbed)
							{
								m_show_item.Text = "Undock from panel";
							}
							else
							{
								m_show_item.Text = "Dock to panel";
							}
						}
						else
						{
							m_show_item.Text = "Show";
						}
					}
				}

				private void ShowMenuItemClick(object s, EventArgs e) // Sender, EventArgs
				{
					// Visible slots switch between tab and window; a hidden slot is always
					// reopened as a floating window.
					if(m_visible)
					{
						// Toggle tabbed.
						m_tabbed = !m_tabbed;
						
						// Re-create window.
						CreateWindow(false);
					}
					else
					{
						// Set as floating.
						m_tabbed = false;

						// Create window.
						CreateWindow(false);
					}
				}

				private void TabDoubleClick(object s, MouseEventArgs e)
				{
					// Only on left mouse button.
					if(e.Button == MouseButtons.Left)
					{
						// Double-clicking a tab with the left button does the same as the menu
						// item, which undocks the tab into a floating window.
						ShowMenuItemClick(s, null);
					}
				}
			}
		}
	}
}
