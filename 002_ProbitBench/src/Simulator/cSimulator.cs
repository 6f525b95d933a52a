/*
 * Hosts the simulator panel: a property grid for the currently selected gears, a virtual-mode data
 * grid with one row per simulated gear, and a floating cGearBlob window per gear. Change
 * notifications from cTorveTraCF arrive in UpdateTabCallback, are marshalled onto the UI thread
 * with Invoke, and are throttled by cUpdateLimiter instances before UpdateTab and RefreshSafe
 * refresh the blobs and both grids; refreshes that would disturb an edit in progress are deferred.
 * Grid columns are a fixed 'Visible?' column plus the gear property types chosen in the options
 * dialog, and the grid's row selection is mirrored into m_selected_gears. Control size, blob
 * positions, blob visibility and chosen column types round-trip through the nested settings class
 * and a config file. SetOnline(true) initialises the simulator, registers the notification and
 * builds the tab.
 */
#region Namespaces

#region System

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

#endregion

#region Controls Framework

using PelvoLia.DataGridView;
using SkinDesign.PelvoLia.Button;

#endregion

#region Control Table

using Simulator.GearBlob;
using CommunicationHandler;
using TorveTra.SimulatorFramework;
using SupportLibrary.UpdateLimiter;
using ConfigHandler;

using SupportLibrary.Control;
using SupportLibrary.Numbers;
using SupportLibrary.Delegates;
using CommunicationHandler.ApplicationSession.Classes;
using TorveTra;
using ProbitConstants.Probit.GearsDefines;
using SkinDesign.PelvoLia.MediaCheckButton;

#endregion

#endregion

namespace Simulator
{
	public class cSimulator : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the persisted values and maps them to config keys: width, height, indexed
		/// blob_location[i] and blob_visibility[i] for every one of the MAX_NUM_GEAR_BLOBS slots,
		/// and selected_types[t] for each chosen column type.
		/// </summary>
		private class cSimulatorSettings
		{
			/// <summary>
			/// Key stems, indexed by position: 0 width, 1 height, 2 blob location, 3 blob
			/// visibility, 4 selected types; the read and write methods use these indices directly.
			/// </summary>
			private String[] m_parameter_name;

			public int m_width;
			public int m_height;
			public Point[] m_blob_location = new Point[cSimulator.MAX_NUM_GEAR_BLOBS];
			public bool[] m_blob_visibility = new bool[cSimulator.MAX_NUM_GEAR_BLOBS];

			public List<Type> m_selected_types = new List<Type>();

			public cSimulatorSettings()
			{
				m_parameter_name = new string[]
				{
					"width",
					"height",
					"blob_location",
					"blob_visibility",
					"selected_types"
				};

				LoadDefaultSetting();
			}

			/// <summary>
			/// Default size is the minimum size, every blob sits at (0,0) hidden, and no extra data
			/// grid columns are chosen.
			/// </summary>
			public void LoadDefaultSetting()
			{
				m_width = cSimulator.MINIMUM_WIDTH;
				m_height = cSimulator.MINIMUM_HEIGHT;
				for (int i = 0; i < m_blob_location.Length; i++)
				{
					m_blob_location[i].X = 0;
					m_blob_location[i].Y = 0;
					m_blob_visibility[i] = false;
				}

				m_selected_types.Clear();
			}

			/// <summary>
			/// Every read is attempted even after one fails, because the results are combined with
			/// &amp;=; the return value is true only if all fixed-size reads succeeded, and the
			/// selected-type reads do not affect it.
			/// </summary>
			public bool LoadSetting(string file)
			{
				cConfigHandler config = new cConfigHandler(file, true);
				bool ret = true;

				ret &= config.ReadVariable(m_parameter_name[0], ref m_width);
				ret &= config.ReadVariable(m_parameter_name[1], ref m_height);

				for (int i = 0; i < m_blob_location.Length; i++)
				{
					ret &= config.ReadVariable(m_parameter_name[2] + "[" + i.ToString() + "]", ref m_blob_location[i]);
					ret &= config.ReadVariable(m_parameter_name[3] + "[" + i.ToString() + "]", ref m_blob_visibility[i]);
				}

				// Types are read as selected_types[0], [1], … until the first read that fails, so
				// a gap in the indices ends the list; a successful read that yields null is
				// skipped without stopping the loop.
				m_selected_types.Clear();
				int t = 0;
				bool get_value = true;
				while (get_value)
				{
					Type type = null;
					get_value = config.ReadVariable(m_parameter_name[4] + "[" + t.ToString() + "]", ref type, "ProbitConstants");
					t++;
					if (get_value && type != null)
					{
						m_selected_types.Add(type);
					}
				}

				return ret;
			}

			/// <summary>
			/// The config is cleared before writing, so keys from a longer earlier type list do not
			/// survive; nothing is persisted until WriteCache runs at the end.
			/// </summary>
			public bool StoreSetting(string file)
			{
				cConfigHandler config = new cConfigHandler(file, true);
				config.Clear();
				bool ret = true;

				ret &= config.WriteVariable(m_parameter_name[0], m_width);
				ret &= config.WriteVariable(m_parameter_name[1], m_height);

				for (int i = 0; i < m_blob_location.Length; i++)
				{
					ret &= config.WriteVariable(m_parameter_name[2] + "[" + i.ToString() + "]", m_blob_location[i]);
					ret &= config.WriteVariable(m_parameter_name[3] + "[" + i.ToString() + "]", m_blob_visibility[i]);
				}

				for (int t = 0; t < m_selected_types.Count; t++)
				{
					ret &= config.WriteVariable(m_parameter_name[4] + "[" + t.ToString() + "]", m_selected_types[t]);
				}

				ret &= config.WriteCache();

				return ret;
			}
		}

		/// <summary>
		/// Bridges the control and the config file; the outer LoadSetting and StoreSetting copy
		/// between it and the live fields.
		/// </summary>
		private cSimulatorSettings m_settings;
		private cCommunicationHandler m_com_handler;
		/// <summary>
		/// Object shown in the property grid; it collects the gears selected in the data grid so
		/// their properties can be edited together.
		/// </summary>
		private cMultipleGearsPropertyAccessClass m_selected_gears = new cMultipleGearsPropertyAccessClass();
		/// <summary>
		/// World the tab was last built for; UpdateTab compares it by reference with the
		/// simulator's current world to detect a change.
		/// </summary>
		private cDALIWorld m_world;
		private cOptions m_option_form = new cOptions();

		private const int MINIMUM_WIDTH = 480;
		private const int MINIMUM_HEIGHT = 320;
		private const int MAX_NUM_GEAR_BLOBS = 80;

		private const string OPTION_DIALOG_CAPTION = "Simulator options";

		private const int GROUP_BOX_WIDTH = 22;
		private const int GROUP_BOX_HEIGHT = 15;
		private const int CHECK_BOX_WIDTH = 15;
		private const int CHECK_BOX_HEIGHT = 15;
		private const int CHECK_BOX_OFFSET = 1;

		private bool m_online;

		/// <summary>
		/// Each limiter calls its UpdateCallback, wired in the constructor; the tab limiter absorbs
		/// bursts of notifications, and the after-edit limiter retries refreshes that RefreshSafe
		/// had to defer.
		/// </summary>
		private cUpdateLimiter m_update_tab_limiter = new cUpdateLimiter(250, false);
		private cUpdateLimiter m_update_data_grid_limiter = new cUpdateLimiter(500, false);
		private cUpdateLimiter m_update_gear_blobs_limiter = new cUpdateLimiter(500, false);
		private cUpdateLimiter m_update_after_edit_limiter = new cUpdateLimiter(250, true);

		/// <summary>
		/// Slot i belongs to m_world.m_gear_list[i]; a null slot has no blob, and worlds with more
		/// than MAX_NUM_GEAR_BLOBS gears get no blob beyond that count.
		/// </summary>
		private cGearBlob[] m_gear_blob_list = new cGearBlob[MAX_NUM_GEAR_BLOBS];
		/// <summary>
		/// Last known position and visibility per slot, kept while blobs are closed and rebuilt and
		/// used as the source for stored settings.
		/// </summary>
		private Point[] m_gear_blob_location_list = new Point[MAX_NUM_GEAR_BLOBS];
		private bool[] m_gear_blob_visibility_list = new bool[MAX_NUM_GEAR_BLOBS];

		private dVoidMethod m_update_invoke;

		/// <summary>
		/// Types of the extra data grid columns, in column order; each must match the ID of a
		/// cIDAttribute property on cGearPropertyAccessClass to produce a column.
		/// </summary>
		private List<Type> m_gear_value_selected_types = new List<Type>();

		/// <summary>
		/// Selection seen by the previous SelectionChanged event, used to find which rows changed.
		/// </summary>
		private DataGridViewSelectedRowCollection old_selected;

		/// <summary>
		/// Pending-refresh flags set by RefreshSafe; a flag stays set until its refresh has run.
		/// </summary>
		private bool m_gear_blobs_refresh;
		private bool m_property_grid_refresh;
		private bool m_data_grid_refresh;

		public cSimulator()
		{
			InitializeComponent();
			// Changes the culture of the constructing thread for all later culture-sensitive
			// formatting and parsing on it, not only for this control.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			DoubleBuffered = true;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

			// Binds each limiter to the work it throttles before any notification can arrive.
			m_update_tab_limiter.UpdateCallback += new dVoidMethod(UpdateTab);
			m_update_data_grid_limiter.UpdateCallback += new dVoidMethod(UpdateDataGrid);
			m_update_gear_blobs_limiter.UpdateCallback += new dVoidMethod(UpdateGearBlobList);
			m_update_after_edit_limiter.UpdateCallback += new dVoidMethod(UpdateAfterEdit);

			// Settings must exist before LoadDefaultSetting, which copies them into the live
			// fields and sets the control size.
			m_settings = new cSimulatorSettings();
			LoadDefaultSetting();

			try
			{
				// A window handle is needed for Invoke in UpdateTabCallback to marshal to this
				// thread before the control is shown; a failure here is ignored.
				CreateHandle();
			}
			catch { }

			m_update_invoke = new dVoidMethod(UpdateTabInvoke);

			// Starts offline, which uninitialises the simulator and disables the control until
			// SetOnline(true).
			SetOnline(false);
		}

		/// <summary>
		/// Points the property grid at the multi-gear selection and collapses its top-level
		/// categories; the walk climbs from the selected item to the root so every top-level entry
		/// is reached.
		/// </summary>
		public void Init(cCommunicationHandler com_handler)
		{
			if (com_handler != null)
			{
				m_com_handler = com_handler;
			}
			else
			{
				m_com_handler = null;
			}

			SelectedBallastsProperties.SelectedObject = m_selected_gears;

			SupportLibrary.Control.cControl.SetDoubleBuffered(SelectedBallastsProperties);
			{
				GridItem gi = SelectedBallastsProperties.SelectedGridItem;

				while (gi.Parent != null)
					gi = gi.Parent;

				foreach (GridItem g in gi.GridItems)
					g.Expanded = false;
			}
		}

		public void Uninit()
		{
		}

		/// <summary>
		/// Resets the stored settings and then applies them to size, blob slots and column types.
		/// </summary>
		public void LoadDefaultSetting()
		{
			m_settings.LoadDefaultSetting();
			LoadSetting();
		}

		public void LoadSetting(string file)
		{
			m_settings.LoadSetting(file);
			LoadSetting();
		}

		/// <summary>
		/// Live state is copied into the settings first so the file gets the current size, blob
		/// layout and columns.
		/// </summary>
		public void StoreSetting(string file)
		{
			StoreSetting();
			m_settings.StoreSetting(file);
		}

		/// <summary>
		/// Seeds the dialog with the columns now shown in the grid, then, on OK, merges the
		/// dialog's list into m_gear_value_selected_types and rebuilds the grid; Cancel leaves
		/// columns unchanged.
		/// </summary>
		public void ShowOptions()
		{
			CollectCurrentDatagridTypes();

			m_option_form.Text = OPTION_DIALOG_CAPTION;

			m_option_form.m_selected_items.Clear();
			for (int i = 0; i < m_gear_value_selected_types.Count; i++)
			{
				m_option_form.m_selected_items.Add(m_gear_value_selected_types[i]);
			}

			if (m_option_form.ShowDialog() == DialogResult.OK)
			{
				// Removes types the user deselected; after a removal i is set to -1 so the loop
				// restarts at 0. Example: [A,B,C] with B deselected removes B at i=1, then rescans
				// [A,C] from the start.
				for (int i = 0; i < m_gear_value_selected_types.Count; i++)
				{
					if (!m_option_form.m_selected_items.Contains(m_gear_value_selected_types[i]))
					{
						m_gear_value_selected_types.RemoveAt(i);
						i = -1;
					}
				}

				// Appends newly chosen types at the end, so existing columns keep their order.
				for (int i = 0; i < m_option_form.m_selected_items.Count; i++)
				{
					if (!m_gear_value_selected_types.Contains(m_option_form.m_selected_items[i]))
					{
						m_gear_value_selected_types.Add(m_option_form.m_selected_items[i]);
					}
				}


				BuildDataGrid();
			}
		}

		/// <summary>
		/// Going online initialises the simulator only if the device information reports gears, and
		/// otherwise leaves the control disabled; a repeated SetOnline(true) does nothing, while
		/// every SetOnline(false) uninitialises again.
		/// </summary>
		public void SetOnline(bool online)
		{
			if (m_online != online || online == false)
			{
				m_online = online;

				if (m_online)
				{
					// Closing blobs first also records their positions and visibility, so the
					// rebuilt blobs reappear where they were.
					CloseAllBlobs();

					if (cTorveTraCF.cBravilixDeviceInformation.IsBravilixGears())
					{
						cTorveTraCF.Simulator_Init();
						// Registers the callback that feeds later world changes into the throttled
						// UpdateTab path.
						cTorveTraCF.SetGearDataUpdateNotification(new dVoidMethodObjectArray(UpdateTabCallback));

						BuildTab();

						Enabled = true;
					}
					else
						Enabled = false;
				}
				else
				{
					cTorveTraCF.Simulator_Uninit();

					Enabled = false;
				}

			}
		}

		/// <summary>
		/// Rebuilds the type list from the grid's columns in display order. The 'Visible?' column
		/// carries the int 0 as its tag and is skipped, so only gear property types remain; a tag
		/// that is not a Type is dropped by the caught cast.
		/// </summary>
		private void CollectCurrentDatagridTypes()
		{
			if (cTorveTraCF.cBravilixDeviceInformation.IsBravilixGears())
			{
				m_gear_value_selected_types.Clear();

				DataGridViewColumn col = GearDataGridView.Columns.GetFirstColumn(DataGridViewElementStates.None);
				for (int c = 0; c < GearDataGridView.Columns.Count; c++)
				{
					if (col != null)
					{
						if (col.Tag.GetType() != typeof(int))
						{
							try
							{
								Type type = (Type)col.Tag;
								m_gear_value_selected_types.Add(type);
							}
							catch { }
						}

						col = GearDataGridView.Columns.GetNextColumn(col, DataGridViewElementStates.None, DataGridViewElementStates.None);
					}
				}
			}
		}

		/// <summary>
		/// Applies settings to the live fields; the blob arrays are copied slot by slot, and the
		/// types are copied so later edits do not alias the settings list.
		/// </summary>
		private void LoadSetting()
		{
			Width = m_settings.m_width;
			Height = m_settings.m_height;

			for (int i = 0; i < m_gear_blob_location_list.Length && i < m_settings.m_blob_location.Length; i++)
			{
				m_gear_blob_location_list[i] = m_settings.m_blob_location[i];
				m_gear_blob_visibility_list[i] = m_settings.m_blob_visibility[i];
			}

			m_gear_value_selected_types.Clear();
			for (int i = 0; i < m_settings.m_selected_types.Count; i++)
			{
				m_gear_value_selected_types.Add(m_settings.m_selected_types[i]);
			}
		}

		/// <summary>
		/// Blob states are collected from the open blobs and the column list from the grid before
		/// copying, so the settings reflect what is on screen.
		/// </summary>
		private void StoreSetting()
		{
			m_settings.m_width = Width;
			m_settings.m_height = Height;

			CollectBlobStates();

			for (int i = 0; i < m_gear_blob_location_list.Length && i < m_settings.m_blob_location.Length; i++)
			{
				m_settings.m_blob_location[i] = m_gear_blob_location_list[i];
				m_settings.m_blob_visibility[i] = m_gear_blob_visibility_list[i];
			}

			CollectCurrentDatagridTypes();

			m_settings.m_selected_types.Clear();
			for (int i = 0; i < m_gear_value_selected_types.Count; i++)
			{
				m_settings.m_selected_types.Add(m_gear_value_selected_types[i]);
			}
		}

		#region Refresh

		private static bool IsInEditMode(cGearBlob blob)
		{
			return false;
		}

		/// <summary>
		/// Reads the private fields gridView, edit and dropDownHolder of the WinForms PropertyGrid
		/// by reflection; editing counts as active when the inline text box is visible and focused,
		/// or when a drop-down is open.
		/// </summary>
		private static bool IsInEditMode(PropertyGrid grid)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");

			Control gridView = (Control)grid.GetType().GetField("gridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
			Control edit = (Control)gridView.GetType().GetField("edit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gridView);
			Control dropDownHolder = (Control)gridView.GetType().GetField("dropDownHolder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gridView);

			return (edit != null && edit.Visible && edit.Focused) || (dropDownHolder != null && dropDownHolder.Visible);
		}

		private static bool IsInEditMode(cDataGridView grid)
		{
			return grid != null && grid.IsInEditMode;
		}

		/// <summary>
		/// Runs on whatever thread raises the simulator notification; Invoke moves the work to the
		/// UI thread, and exceptions, such as those after the handle is gone, are swallowed.
		/// </summary>
		private void UpdateTabCallback(object[] o)
		{
			if (m_update_invoke != null)
			{
				try
				{
					Invoke(m_update_invoke);
				}
				catch { }
			}
		}

		private void UpdateTabInvoke()
		{
			m_update_tab_limiter.Update();
		}

		/// <summary>
		/// When the simulator's world object has changed, the selection is cleared and the first
		/// gear, if any, is selected so the property grid is not empty; all three views are then
		/// marked for refresh.
		/// </summary>
		private void UpdateTab()
		{
			bool build = false;
			if (m_world == null || m_world != cTorveTraCF.m_simulator.World)
			{
				m_world = cTorveTraCF.m_simulator.World;
				build = true;
			}

			if (build)
			{
				m_selected_gears.m_gear_access_list.Clear();

				if (m_world != null && m_world.m_gear_list.Count > 0)
				{
					m_selected_gears.SelectGear(m_world.m_gear_list[0]);
				}
			}


			RefreshSafe(true, true, true);
			Invalidate();
		}

		/// <summary>
		/// The blob and grid builders return early while m_world is null, so they depend on
		/// UpdateTab having picked up the world first.
		/// </summary>
		private void BuildTab()
		{
			m_update_tab_limiter.ForceUpdate();

			BuildGearBlobList();
			BuildDataGrid();
		}

		/// <summary>
		/// Syncs m_selected_gears with the grid's selected rows. Rows in the new selection but not
		/// the old one, and rows in the old but not the new one, are collected; each row's header
		/// tag holds its gear's access object. Example: old {A,B}, new {B,C} gives changed {C,A},
		/// so C is selected and A unselected.
		/// </summary>
		private void cDataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				DataGridViewSelectedRowCollection row_collection = ((cDataGridView)sender).SelectedRows;

				List<DataGridViewRow> changed_rows = new List<DataGridViewRow>();

				if (row_collection != null)
				{
					foreach (DataGridViewRow row in row_collection)
					{
						if (row != null)
						{
							if (old_selected != null)
							{
								if (!old_selected.Contains(row))
								{
									changed_rows.Add(row);
								}
							}
							else
							{
								changed_rows.Add(row);
							}
						}
					}
				}

				if (old_selected != null)
				{
					foreach (DataGridViewRow row in old_selected)
					{
						if (row != null)
						{
							if (row_collection != null)
							{
								if (!row_collection.Contains(row))
								{
									changed_rows.Add(row);
								}
							}
							else
							{
								changed_rows.Add(row);
							}
						}
					}
				}

				old_selected = row_collection;

				if (changed_rows.Count > 0)
				{
					cGearPropertyAccessClass acc;

					foreach (DataGridViewRow row in changed_rows)
					{
						if (row != null)
						{
							try
							{
								acc = (cGearPropertyAccessClass)row.HeaderCell.Tag;

								// The comparison skips gears already in the right state; a missing
								// or wrong header tag throws inside the try and leaves that row
								// out.
								if (row.Selected != m_selected_gears.IsSelected(acc))
								{
									if (row.Selected)
									{
										m_selected_gears.SelectGear(acc);
									}
									else
									{
										m_selected_gears.UnselectGear(acc);
									}
								}
							}
							catch { }
						}
					}

				}

				// Refreshes the property grid immediately, bypassing the edit-mode check, since a
				// selection change replaces the objects being shown.
				RefreshUnsafe(false, true, false);

			}
		}

		private void SelectedBallastsProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			RefreshSafe(true, true, true);
		}

		/// <summary>
		/// Cell IDs are the column types; a change in one of the listed types, which affect how a
		/// blob looks, also refreshes the blobs. In the 'Visible?' column the ID is the int 0, so
		/// the Type cast throws and the catch leaves update_gear_blobs false.
		/// </summary>
		private void cDataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				cDataGridCell cell;
				try
				{
					DataGridViewCell datagrid_cell = ((cDataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
					cell = (cDataGridCell)datagrid_cell.Tag;
				}
				catch
				{
					cell = null;
				}

				bool update_gear_blobs = false;
				if (cell != null)
				{
					try
					{
						if ((Type)cell.ID == typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cRAM.ARC_POWER_LEVEL) ||
							(Type)cell.ID == typeof(cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_POWERED) ||
							(Type)cell.ID == typeof(cGearDataEnums.c101_102__GENERAL.cInternal.DALI_BUS_CONNECTED) ||
							(Type)cell.ID == typeof(cGearDataEnums.c101_102__GENERAL.cInternal.GEAR_MAINS_CONNECTED) ||
							(Type)cell.ID == typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cInternal.LAMP_FAILURE) ||
							(Type)cell.ID == typeof(cGearDataEnums.cDeviceTypes__202.cRAM.BATTERY_CHARGE) ||
							(Type)cell.ID == typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_APPLICATION_ENABLED) ||
							(Type)cell.ID == typeof(cGearDataEnums.cDeviceTypes__GENERAL.cInternal.DEVICE_TYPE_202_ENABLED))
						{
							update_gear_blobs = true;
						}
					}
					catch
					{
						update_gear_blobs = false;
					}

				}

				RefreshSafe(update_gear_blobs, true, false);
			}
		}

		/// <summary>
		/// Callback of the after-edit limiter: passes no new flags, so only refreshes still pending
		/// from an earlier RefreshSafe are retried.
		/// </summary>
		private void UpdateAfterEdit()
		{
			RefreshSafe(false, false, false);
		}

		/// <summary>
		/// Refreshes without checking for an edit in progress and without touching the pending
		/// flags.
		/// </summary>
		private void RefreshUnsafe(bool set_gear_blobs_refresh, bool set_new_property_grid_refresh, bool set_data_grid_refresh)
		{
			if (set_gear_blobs_refresh) m_update_gear_blobs_limiter.Update();
			if (set_new_property_grid_refresh) SelectedBallastsProperties.Refresh();
			if (set_data_grid_refresh) m_update_data_grid_limiter.Update();
		}

		/// <summary>
		/// Adds the requested refreshes to the pending flags and runs those that are safe now. The
		/// blob refresh always runs; the property grid and data grid wait while the user is editing
		/// in them, and their flags stay set.
		/// </summary>
		private void RefreshSafe(bool set_gear_blobs_refresh, bool set_new_property_grid_refresh, bool set_data_grid_refresh)
		{
			if (set_gear_blobs_refresh)
				m_gear_blobs_refresh = true;
			if (set_new_property_grid_refresh)
				m_property_grid_refresh = true;
			if (set_data_grid_refresh)
				m_data_grid_refresh = true;

			if (m_gear_blobs_refresh)
			{
				m_update_gear_blobs_limiter.Update();

				m_gear_blobs_refresh = false;
			}

			if (m_property_grid_refresh && !IsInEditMode(SelectedBallastsProperties))
			{
				SelectedBallastsProperties.Refresh();

				m_property_grid_refresh = false;
			}

			if (m_data_grid_refresh && !IsInEditMode(GearDataGridView))
			{
				m_update_data_grid_limiter.Update();

				m_data_grid_refresh = false;
			}

			// Only the grid flags can still be set here; the after-edit limiter is engaged so
			// UpdateAfterEdit retries them.
			if (m_gear_blobs_refresh || m_property_grid_refresh || m_data_grid_refresh)
			{
				m_update_after_edit_limiter.ForceBlock();
			}
		}

		#endregion

		#region DataGrid

		/// <summary>
		/// In virtual mode, Refresh repaints the grid, which asks CellValueNeeded for current
		/// values rather than rebuilding rows.
		/// </summary>
		private void UpdateDataGrid()
		{
			if (m_world == null)
				return;

			GearDataGridView.Refresh();

		}

		/// <summary>
		/// Builds a table with one row per gear (headers_dim_0) and one column per entry in body
		/// (headers_dim_1): first the 'Visible?' column, then one column per selected type that
		/// matches a property description. Unmatched types are skipped without a column.
		/// </summary>
		private void BuildDataGrid()
		{
			if (m_world == null)
				return;

			List<cDataGridHeader> headers_dim_0 = new List<cDataGridHeader>();
			List<cDataGridHeader> headers_dim_1 = new List<cDataGridHeader>();

			for (int i = 0; i < m_world.m_gear_list.Count; i++)
			{
				headers_dim_0.Add(new cDataGridHeader(m_world.m_gear_list[i].m_property_access, m_world.m_gear_list[i].Name));
			}

			List<List<cDataGridCell>> body = new List<List<cDataGridCell>>();

			List<cDataGridCell> value_list = null;
			object current_type = null;

			value_list = new List<cDataGridCell>();
			// The int 0 is the ID of the visibility column; CollectCurrentDatagridTypes and the
			// cell-change handler tell it apart from property columns by this non-Type ID.
			current_type = 0;

			string current_display_name = "Visible?";
			for (int i = 0; i < m_world.m_gear_list.Count; i++)
			{
				cDataGridValueDescription val;
				// The visibility cell reads and writes through GetVisibilityBlob and
				// SetVisibilityBlob instead of a gear property, passing the gear as the access
				// object.
				val = new cDataGridValueDescription(current_display_name, typeof(cDataGridCheckBox), current_type, eConvertToValue.NONE, m_world.m_gear_list[i]);
				val.m_get_value = new cDataGridValueDescription.dGetValue(GetVisibilityBlob);
				val.m_set_value = new cDataGridValueDescription.dSetValue(SetVisibilityBlob);

				object visible = null;

				// The initial value comes from the blob in the same slot; a missing blob throws
				// and the cell starts unchecked.
				try
				{
					visible = !m_gear_blob_list[i].IsHided();
				}
				catch
				{
					visible = false;
				}

				cDataGridCell cell = null;
				if (val.m_cell_type == typeof(cDataGridTextBox))
				{
					cell = new cDataGridTextBox(current_type, visible, null, val);
				}
				else if (val.m_cell_type == typeof(cDataGridCheckBox))
				{
					cell = new cDataGridCheckBox(current_type, visible, null, val);
				}

				if (cell != null)
					value_list.Add(cell);

			}
			headers_dim_1.Add(new cDataGridHeader(current_type, current_display_name));
			body.Add(value_list);

			// All properties of cGearPropertyAccessClass marked with cIDAttribute; each selected
			// type is matched against their IDs.
			List<cDataGridPropertyDescription> gear_access_properties = cDataGridPropertyDescription.GetPropertyDescriptionList<cIDAttribute>(typeof(cGearPropertyAccessClass));

			foreach (Type type in m_gear_value_selected_types)
			{
				cDataGridPropertyDescription description = null;
				foreach (cDataGridPropertyDescription i in gear_access_properties)
				{
					try
					{
						if (type.Equals((Type)i.m_id))
						{
							description = i;
							break;
						}
					}
					catch { }
				}

				if (description != null)
				{
					value_list = new List<cDataGridCell>();
					current_type = description.m_id;
					current_display_name = description.m_display_name;

					for (int i = 0; i < m_world.m_gear_list.Count; i++)
					{
						// Binds the description to this gear's access object; if that gives null,
						// the cell is still added with a null value.
						cDataGridPropertyDescription val = cDataGridPropertyDescription.GetInstance(description, m_world.m_gear_list[i].m_property_access);
						object value = null;
						if (val != null)
						{
							value = val.GetValue();
						}

						cDataGridCell cell = null;
						if (description.m_cell_type == typeof(cDataGridTextBox))
						{
							cell = new cDataGridTextBox(current_type, value, null, val);
						}
						else if (description.m_cell_type == typeof(cDataGridCheckBox))
						{
							cell = new cDataGridCheckBox(current_type, value, null, val);
						}

						if (cell != null)
							value_list.Add(cell);

					}
					headers_dim_1.Add(new cDataGridHeader(current_type, current_display_name));
					body.Add(value_list);
				}
			}

			{
				cDataGridTable t = new cDataGridTable(cTorveTraCF.m_simulator.World.m_gear_list.Count, body.Count);
				t.SetHeadersDim0(headers_dim_0);
				t.SetHeadersDim1(headers_dim_1);
				{
					for (int i = 0; i < body.Count; i++)
					{
						t.SetDim1(i, body[i]);
					}

					GearDataGridView.BuildFromDataGridTable(t, false);
				}
			}

		}

		/// <summary>
		/// Marking Enter as handled keeps the grid from running its own Enter key handling.
		/// </summary>
		private void cDataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Virtual-mode read: the cell object stored in the grid cell's Tag supplies the value;
		/// cells without such a tag are left empty.
		/// </summary>
		private void cDataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				cDataGridCell cell;
				try
				{
					DataGridViewCell datagrid_cell = ((cDataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
					cell = (cDataGridCell)datagrid_cell.Tag;
				}
				catch
				{
					cell = null;
				}

				if (cell != null)
				{
					e.Value = cell.GetCellValue();
				}

			}
		}

		/// <summary>
		/// Virtual-mode write: the edited value goes through the cell object to the gear property
		/// or, for 'Visible?', to SetVisibilityBlob.
		/// </summary>
		private void cDataGridView1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				cDataGridCell cell;
				try
				{
					DataGridViewCell datagrid_cell = ((cDataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
					cell = (cDataGridCell)datagrid_cell.Tag;
				}
				catch
				{
					cell = null;
				}

				if (cell != null)
				{
					cell.SetCellValue(e.Value);
				}
			}
		}

		#endregion

		#region GearBlob

		/// <summary>
		/// Refreshes only blobs that are shown.
		/// </summary>
		private void UpdateGearBlobList()
		{
			if (m_world == null)
				return;

			foreach (cGearBlob blob in m_gear_blob_list)
			{
				if (blob != null && blob.IsHided() == false)
				{
					blob.UpdateForm();
				}
			}

		}

		/// <summary>
		/// Recreates a blob for each gear up to MAX_NUM_GEAR_BLOBS, placing it at the last recorded
		/// position and applying its last recorded visibility.
		/// </summary>
		private void BuildGearBlobList()
		{
			if (m_world == null)
				return;

			CloseAllBlobs();

			for (int i = 0; i < m_gear_blob_list.Length && i < m_world.m_gear_list.Count; i++)
			{
				m_gear_blob_list[i] = new cGearBlob(m_world.m_gear_list[i], null, "TorveTra.Controls");
				m_gear_blob_list[i].Left = m_gear_blob_location_list[i].X;
				m_gear_blob_list[i].Top = m_gear_blob_location_list[i].Y;
				SetVisibilityBlob(m_gear_blob_visibility_list[i], m_gear_blob_list[i].m_gear);
			}
		}

		/// <summary>
		/// Setter for the 'Visible?' column. Values that are not bool are ignored, as are access
		/// objects that are not exactly cGear. Blobs are matched by gear Number: hiding hides every
		/// matching blob, showing uses the first match.
		/// </summary>
		private void SetVisibilityBlob(object new_cell_value, object access_object)
		{
			if (access_object != null)
			{
				bool? visible;
				visible = null;
				try
				{
					visible = (bool)new_cell_value;
				}
				catch
				{
					visible = null;
				}
				if (visible != null && access_object.GetType() == typeof(cGear))
				{
					cGear gear = (cGear)access_object;
					cGearBlob overwrite = null;

					foreach (cGearBlob blob in m_gear_blob_list)
					{
						if (blob != null)
						{
							try
							{
								if (blob.m_gear.Number == gear.Number)
								{
									if(visible == true)
									{
										overwrite = blob;
										break;
									}
									else
									{
										blob.HideForm();
									}
								}
							}
							catch { }
						}
					}

					{
						// Before showing, the position is moved by (10,10) for each other visible
						// blob found at the current position. Example: two visible blobs at (0,0)
						// and the target at (0,0) give (10,10); the list is scanned once, so a
						// blob checked before the move is not checked against the new position.
						if (overwrite != null)
						{
							Point new_pos = overwrite.Location;
							foreach (cGearBlob blob in m_gear_blob_list)
							{
								if (blob != overwrite && blob != null && blob.IsHided() == false)
								{
									if (blob.Location.Equals(new_pos))
									{
										new_pos.Offset(10, 10);
									}
								}
							}

							overwrite.ShowForm(new_pos.X, new_pos.Y);
						}
					}
				}

			}

		}

		/// <summary>
		/// Getter for the 'Visible?' column: true when a blob for the gear's Number is shown, false
		/// when it is hidden or none exists.
		/// </summary>
		private object GetVisibilityBlob(object access_object)
		{
			if (access_object != null && access_object.GetType() == typeof(cGear))
			{
				cGear gear = (cGear)access_object;
				foreach (cGearBlob blob in m_gear_blob_list)
				{
					if (blob != null)
					{
						try
						{
							if (blob.m_gear.Number == gear.Number)
							{
								return !blob.IsHided();
							}
						}
						catch { }
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Copies position and visibility from each existing blob; null slots keep their previous
		/// values, so settings for gears without a blob are preserved.
		/// </summary>
		private void CollectBlobStates()
		{
			for (int i = 0; i < m_gear_blob_list.Length; i++)
			{
				try
				{
					if (m_gear_blob_list[i] != null)
					{
						m_gear_blob_location_list[i] = m_gear_blob_list[i].Location;
						m_gear_blob_visibility_list[i] = !m_gear_blob_list[i].IsHided();
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// State is collected before closing so rebuilt blobs can restore it; every slot is set to
		/// null even if Close throws.
		/// </summary>
		private void CloseAllBlobs()
		{
			CollectBlobStates();

			for (int i = 0; i < m_gear_blob_list.Length; i++)
			{
				try
				{
					if (m_gear_blob_list[i] != null)
					{
						m_gear_blob_list[i].Close();
					}
				}
				catch { }
				m_gear_blob_list[i] = null;
			}

		}

		#endregion

		#region ioHandling

		private void SaveBtn_MouseUp(object sender, MouseEventArgs e)
		{
			byte[] test = new byte[4] { 10, 11, 12, 13 };
			bool comp = cNumbers.CompareObject(test, 218893066u, true);
			comp = cNumbers.CompareObject(test, 218893066u, true);
			comp = cNumbers.CompareObject(test, 218893066u, true);

			// Writes the whole simulator state to the chosen file through cSimulatorLoader.
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = "Export simulator state";
			dialog.DefaultExt = "xml";
			dialog.Filter = "XML-Datei (*.xml)|*.*";

			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				cSimulatorLoader.ExportSimulator(cTorveTraCF.m_simulator, dialog.FileName);
			}
		}

		/// <summary>
		/// Loads a simulator state file while a loading indicator is shown; the indicator is
		/// stopped whatever UpdateSimulator returns.
		/// </summary>
		private void LoadBtn_MouseUp(object sender, MouseEventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = "Load simulator state";
			dialog.DefaultExt = "xml";
			dialog.Filter = "XML-Datei (*.xml)|*.*";
			dialog.Multiselect = false;

			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				cLoadingHandler.StartLoading(cTorveTraCF.m_com_handler, "Loading", "Loading complete", " loaded", true, null);

				cSessionResult session_result = null;
				// On success, the UI thread blocks on the session result and then sleeps before
				// the indicator stops.
				if (cSimulatorLoader.UpdateSimulator(cTorveTraCF.m_simulator, dialog.FileName, ref session_result) )
				{
                    cLoadingHandler.SetTrigger(true);
                    session_result.WaitOne();

					Thread.Sleep(3000);
				}

				cLoadingHandler.StopLoading();
			}
		}

		#endregion

		private void OptionsBtn_Click(object sender, EventArgs e)
		{
			ShowOptions();
		}

		#region IDisposable

		/// <summary>
		/// Disposes the designer's component container, which owns the tooltip and image list.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer Created Code
		// NOTE: The following procedure is required by the Component Designer
		// It can be modified using the Component Designer.  
		// Do not modify it using the code editor.
		private ToolTip ToolTip;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.PropertyGrid SelectedBallastsProperties;
		private System.Windows.Forms.ImageList BallastImageList;
		private cMediaCheckButton SaveBtn;
		private cMediaCheckButton LoadBtn;
		private cDataGridView GearDataGridView;
		private cButton OptionsBtn;

		/// <summary>
		/// The grid runs in VirtualMode, so its values come from CellValueNeeded and go back
		/// through CellValuePushed instead of being stored in the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSimulator));
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.SelectedBallastsProperties = new System.Windows.Forms.PropertyGrid();
			this.GearDataGridView = new cDataGridView();
			this.BallastImageList = new System.Windows.Forms.ImageList(this.components);
			this.LoadBtn = new cMediaCheckButton();
			this.SaveBtn = new cMediaCheckButton();
			this.OptionsBtn = new cButton();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GearDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// ToolTip
			// 
			this.ToolTip.Active = false;
			this.ToolTip.AutomaticDelay = 1000;
			this.ToolTip.AutoPopDelay = 4000;
			this.ToolTip.InitialDelay = 500;
			this.ToolTip.ReshowDelay = 500;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.SelectedBallastsProperties);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.GearDataGridView);
			this.splitContainer1.Size = new System.Drawing.Size(634, 422);
			this.splitContainer1.SplitterDistance = 300;
			this.splitContainer1.SplitterWidth = 2;
			this.splitContainer1.TabIndex = 1;
			// 
			// SelectedBallastsProperties
			// 
			this.SelectedBallastsProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SelectedBallastsProperties.HelpVisible = false;
			this.SelectedBallastsProperties.Location = new System.Drawing.Point(0, 0);
			this.SelectedBallastsProperties.Name = "SelectedBallastsProperties";
			this.SelectedBallastsProperties.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.SelectedBallastsProperties.Size = new System.Drawing.Size(300, 422);
			this.SelectedBallastsProperties.TabIndex = 0;
			this.SelectedBallastsProperties.ToolbarVisible = false;
			this.SelectedBallastsProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.SelectedBallastsProperties_PropertyValueChanged);
			// 
			// GearDataGridView
			// 
			this.GearDataGridView.AllowUserToAddRows = false;
			this.GearDataGridView.AllowUserToDeleteRows = false;
			this.GearDataGridView.AllowUserToOrderColumns = true;
			this.GearDataGridView.AllowUserToResizeRows = false;
			this.GearDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			this.GearDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlDark;
			this.GearDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GearDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.GearDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GearDataGridView.Location = new System.Drawing.Point(0, 0);
			this.GearDataGridView.Name = "GearDataGridView";
			this.GearDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.GearDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.GearDataGridView.ShowCellToolTips = false;
			this.GearDataGridView.ShowEditingIcon = false;
			this.GearDataGridView.Size = new System.Drawing.Size(332, 422);
			this.GearDataGridView.TabIndex = 4;
			this.GearDataGridView.VirtualMode = true;
			this.GearDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cDataGridView1_CellValueChanged);
			this.GearDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.cDataGridView1_CellValueNeeded);
			this.GearDataGridView.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.cDataGridView1_CellValuePushed);
			this.GearDataGridView.SelectionChanged += new System.EventHandler(this.cDataGridView1_SelectionChanged);
			this.GearDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cDataGridView1_KeyDown);
			// 
			// BallastImageList
			// 
			this.BallastImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BallastImageList.ImageStream")));
			this.BallastImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.BallastImageList.Images.SetKeyName(0, "ballast_on.png");
			// 
			// LoadBtn
			// 
			this.LoadBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LoadBtn.BackColor = System.Drawing.Color.Transparent;
			this.LoadBtn.ButtonText = "Import";
			this.LoadBtn.Checked = false;
			this.LoadBtn.CheckedColorStart = System.Drawing.Color.Red;
			this.LoadBtn.CheckedColorStop = System.Drawing.Color.Red;
			this.LoadBtn.Clickable = true;
			this.LoadBtn.EnableChecked = false;
			this.LoadBtn.EnableHoverAnimation = false;
			this.LoadBtn.HoverAnimationRate = 30;
			this.LoadBtn.Location = new System.Drawing.Point(67, 430);
			this.LoadBtn.Margin = new System.Windows.Forms.Padding(2);
			this.LoadBtn.MediaCheckButtonText = "Import";
			this.LoadBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Load;
			this.LoadBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.LoadBtn.Name = "LoadBtn";
			this.LoadBtn.ProgressAnimationRate = 2;
			this.LoadBtn.ShowFocus = true;
			this.LoadBtn.ShowProgressAnimation = false;
			this.LoadBtn.ShowProgressAnimationVertical = true;
			this.LoadBtn.Size = new System.Drawing.Size(60, 48);
			this.LoadBtn.TabIndex = 3;
			this.LoadBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.LoadBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LoadBtn_MouseUp);
			// 
			// SaveBtn
			// 
			this.SaveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SaveBtn.BackColor = System.Drawing.Color.Transparent;
			this.SaveBtn.ButtonText = "Export";
			this.SaveBtn.Checked = false;
			this.SaveBtn.CheckedColorStart = System.Drawing.Color.Red;
			this.SaveBtn.CheckedColorStop = System.Drawing.Color.Red;
			this.SaveBtn.Clickable = true;
			this.SaveBtn.EnableChecked = false;
			this.SaveBtn.EnableHoverAnimation = false;
			this.SaveBtn.HoverAnimationRate = 30;
			this.SaveBtn.Location = new System.Drawing.Point(3, 430);
			this.SaveBtn.Margin = new System.Windows.Forms.Padding(2);
			this.SaveBtn.MediaCheckButtonText = "Export";
			this.SaveBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Save;
			this.SaveBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.SaveBtn.Name = "SaveBtn";
			this.SaveBtn.ProgressAnimationRate = 2;
			this.SaveBtn.ShowFocus = true;
			this.SaveBtn.ShowProgressAnimation = false;
			this.SaveBtn.ShowProgressAnimationVertical = true;
			this.SaveBtn.Size = new System.Drawing.Size(60, 48);
			this.SaveBtn.TabIndex = 3;
			this.SaveBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.SaveBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SaveBtn_MouseUp);
			// 
			// OptionsBtn
			// 
			this.OptionsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OptionsBtn.BackColor = System.Drawing.Color.Transparent;
			this.OptionsBtn.ButtonText = "Options";
			this.OptionsBtn.Clickable = true;
			this.OptionsBtn.EnableHoverAnimation = false;
			this.OptionsBtn.HoverAnimationRate = 30;
			this.OptionsBtn.Location = new System.Drawing.Point(577, 430);
			this.OptionsBtn.Margin = new System.Windows.Forms.Padding(2);
			this.OptionsBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.OptionsBtn.Name = "OptionsBtn";
			this.OptionsBtn.ProgressAnimationRate = 4;
			this.OptionsBtn.ShowFocus = true;
			this.OptionsBtn.ShowProgressAnimation = false;
			this.OptionsBtn.ShowProgressAnimationVertical = false;
			this.OptionsBtn.Size = new System.Drawing.Size(60, 48);
			this.OptionsBtn.TabIndex = 7;
			this.OptionsBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
			// 
			// cSimulator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.OptionsBtn);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.LoadBtn);
			this.Controls.Add(this.SaveBtn);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(MINIMUM_HEIGHT, 240);
			this.Name = "cSimulator";
			this.Size = new System.Drawing.Size(640, MINIMUM_WIDTH);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GearDataGridView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
