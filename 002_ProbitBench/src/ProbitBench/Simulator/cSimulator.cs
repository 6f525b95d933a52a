/*
 * Hosts the simulator page: a property grid for the selected gears, a virtual-mode table with one
 * row per gear and one column per chosen property, and a floating blob window per gear, all fed
 * from the simulator world held by cSimulatorFramework. Gear data notifications are marshalled
 * onto the UI thread and throttled by update limiters, while edits in the grid or table go back
 * through RefreshSafe, which holds refreshes back while a control is being edited. Size, blob
 * places and the column layout are loaded at construction and again in Init, and written back by
 * StoreSettingFile. A readout mode walks DALI short addresses from 0 upward, driven by bus answers
 * through a small state machine, until AbortCapture ends it. Loading, saving and resetting the
 * simulator rebuild the blobs and the table through BuildTab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.Probit.Defines;
using ProbitBench.ProbitFramework;
using ProbitBench.Simulator.GearBlob;
using ProbitBench.SimulatorFramework;
using ProbitBench.WrapperFramework;
using PelvoLia.DataGridView;
using SkinDesign;
using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.MediaCheckButton;
using SupportLibrary;
using SupportLibrary.Control;
using SupportLibrary.Delegates;
using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using SupportLibrary.Safe;
using SupportLibrary.Threading;
using SupportLibrary.UpdateLimiter;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.Simulator
{
	internal class cSimulator : UserControl
	{
		#region Enumerations

		/// <summary>
		/// States of the readout. Each non-idle state names the answer that moves it on, and
		/// answers that do not match the current state and address change nothing.
		/// </summary>
		private enum eReadoutState
		{
			/// <summary>
			/// Answers arrive but are not acted on; a forced AbortCapture returns the readout to
			/// this state.
			/// </summary>
			IDLE,
			/// <summary>
			/// Waiting for the answer to the short address query sent to
			/// m_current_read_short_address; a timeout means no gear sits at that address.
			/// </summary>
			WAIT_FOR_CHECK_ADDRESS,
			/// <summary>
			/// Waiting for the extended version query that closes the second macro of general
			/// queries sent to a found gear.
			/// </summary>
			WAIT_FOR_QUERY_102,
			/// <summary>
			/// Waiting for the extended version query sent after the command with value 1; whether
			/// it times out decides if device type 1 data is read.
			/// </summary>
			WAIT_FOR_QUERY_201,
			/// <summary>
			/// Waiting for the extended version query that closes the last macro for the current
			/// gear, after which the next address is checked.
			/// </summary>
			WAIT_FOR_QUERY_202,
		}

		#endregion

		private const string OPTION_DIALOG_CAPTION = "Simulator options";
		public const int MINIMUM_WIDTH = 480;
		public const int MINIMUM_HEIGHT = 320;
		/// <summary>
		/// Size of the blob, location and visibility arrays; gears beyond index 79 get no blob
		/// window but still get a table row.
		/// </summary>
		public const int MAX_NUM_GEAR_BLOBS = 80;

		private const int GROUP_BOX_WIDTH = 22;
		private const int GROUP_BOX_HEIGHT = 15;
		private const int CHECK_BOX_WIDTH = 15;
		private const int CHECK_BOX_HEIGHT = 15;
		private const int CHECK_BOX_OFFSET = 1;

		// General queries sent to a gear found during readout
		private static readonly eDALICommand2[] c_gear_status_queries = new eDALICommand2[]
		{
			eDALICommand2.DALI2_QUERY_STATUS,
			eDALICommand2.DALI2_QUERY_LAMP_FAILURE,
			eDALICommand2.DALI2_QUERY_LAMP_POWER_ON,
			eDALICommand2.DALI2_QUERY_LIMIT_ERROR,
			eDALICommand2.DALI2_QUERY_POWER_FAILURE,
			eDALICommand2.DALI2_QUERY_RESET_STATE,
			eDALICommand2.DALI2_QUERY_MISSING_SHORT_ADDRESS,
			eDALICommand2.DALI2_QUERY_PHYSICAL_MINIMUM,
			eDALICommand2.DALI2_QUERY_POWER_ON_LEVEL,
			eDALICommand2.DALI2_QUERY_SYSTEM_FAILURE_LEVEL,
			eDALICommand2.DALI2_QUERY_MIN_LEVEL,
			eDALICommand2.DALI2_QUERY_MAX_LEVEL,
			eDALICommand2.DALI2_QUERY_RANDOM_ADDRESS_H,
			eDALICommand2.DALI2_QUERY_RANDOM_ADDRESS_M,
			eDALICommand2.DALI2_QUERY_RANDOM_ADDRESS_L,
			eDALICommand2.DALI2_QUERY_GROUPS_0_7,
			eDALICommand2.DALI2_QUERY_GROUPS_8_15,
			eDALICommand2.DALI2_QUERY_FADE_TIME,
			eDALICommand2.DALI2_QUERY_CONTENT_DTR0,
			eDALICommand2.DALI2_QUERY_CONTENT_DTR1,
			eDALICommand2.DALI2_QUERY_CONTENT_DTR2,
			eDALICommand2.DALI2_QUERY_ACTUAL_LEVEL,
		};

		// Scene levels, device type and version of a gear found during readout
		private static readonly eDALICommand2[] c_gear_scene_queries = new eDALICommand2[]
		{
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_0,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_1,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_2,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_3,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_4,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_5,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_6,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_7,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_8,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_9,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_10,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_11,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_12,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_13,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_14,
			eDALICommand2.DALI2_QUERY_SCENE_LEVEL_15,
			eDALICommand2.DALI2_QUERY_DEVICE_TYPE,
			eDALICommand2.DALI2_QUERY_VERSION_NUMBER,
		};

		// Device type 1 queries, each one preceded by enabling the device type
		private static readonly eDALICommand2[] c_device_type_1_queries = new eDALICommand2[]
		{
			eDALICommand2.DALI2_202_QUERY_BATTERY_CHARGE,
			eDALICommand2.DALI2_202_QUERY_DURATION_TEST_RESULT,
			eDALICommand2.DALI2_202_QUERY_LAMP_EMERGENCY_TIME,
			eDALICommand2.DALI2_202_QUERY_LAMP_TOTAL_OPERATION_TIME,
			eDALICommand2.DALI2_202_QUERY_EMERGENCY_LEVEL,
			eDALICommand2.DALI2_202_QUERY_EMERGENCY_MIN_LEVEL,
			eDALICommand2.DALI2_202_QUERY_EMERGENCY_MAX_LEVEL,
			eDALICommand2.DALI2_202_QUERY_RATED_DURATION,
			eDALICommand2.DALI2_202_QUERY_EMERGENCY_MODE,
			eDALICommand2.DALI2_202_QUERY_FEATURES,
			eDALICommand2.DALI2_202_QUERY_FAILURE_STATUS,
			eDALICommand2.DALI2_202_QUERY_EMERGENCY_STATUS,
		};

		private ProbitBench.CommunicationHandler.cCommunicationHandler m_com_handler = null;
		private bool m_usability = false;
		private EventHandler m_control_skin_changed_handler = null;
		/// <summary>
		/// Last state passed to SetOnline; it is overwritten only at the end of SetOnline, so the
		/// checks there compare against the previous state.
		/// </summary>
		private eSystemState m_online = eSystemState.OFFLINE;
		/// <summary>
		/// One dialog is reused for every ShowOptions call; its m_selected_items list is cleared
		/// and refilled each time.
		/// </summary>
		private cOptions m_option_form = new cOptions();
		private cSimulatorSettings m_settings = null;
		/// <summary>
		/// Null until Init supplies a path; while null, LoadSettingFile applies defaults only and
		/// StoreSettingFile writes no file.
		/// </summary>
		private string m_settings_file_name_path = null;
		/// <summary>
		/// World last seen by UpdateTab; a different reference in the simulator marks a new world
		/// and resets the selection.
		/// </summary>
		private cDALIWorld m_world = null;
		/// <summary>
		/// Selection shared by the table and the property grid: SelectionChanged writes to it and
		/// the grid shows it as its SelectedObject.
		/// </summary>
		private SimulatorFramework.cMultipleGearsPropertyAccessClass m_selected_gears = new SimulatorFramework.cMultipleGearsPropertyAccessClass();
		/// <summary>
		/// Throttles the UpdateTab calls that come from gear data notifications; BuildTab calls
		/// ForceUpdate on it.
		/// </summary>
		private cUpdateLimiter m_update_tab_limiter = new cUpdateLimiter(250, false);
		private cUpdateLimiter m_update_data_grid_limiter = new cUpdateLimiter(500, false);
		private cUpdateLimiter m_update_gear_blobs_limiter = new cUpdateLimiter(500, false);
		/// <summary>
		/// Its callback re-runs RefreshSafe with no new requests, so refreshes held back during an
		/// edit get another try.
		/// </summary>
		private cUpdateLimiter m_update_after_edit_limiter = new cUpdateLimiter(250, true);
		/// <summary>
		/// Delegate handed to Invoke by UpdateTabCallback; it stays null until the end of the
		/// constructor, and notifications seen while it is null are dropped.
		/// </summary>
		private dVoidMethod m_update_invoke = null;
		/// <summary>
		/// False until the first BuildDataGrid that had a world; until then BuildTab does not read
		/// the column layout back, so an empty table cannot overwrite the loaded layout.
		/// </summary>
		private bool m_datagrid_builded_once = false;
		/// <summary>
		/// Kept in a field so the same delegate is registered in Init and reused by
		/// ReturnBackwardFrameCallback to invoke itself again on the UI thread.
		/// </summary>
		private MediatorWrapper.cMediatorWrapper.dAnswerCallback m_answer_callback = null;

		/// <summary>
		/// Slot i holds the blob of gear list index i, or null after CloseAllBlobs.
		/// </summary>
		private cGearBlob[] m_gear_blob_list = new cGearBlob[MAX_NUM_GEAR_BLOBS];
		/// <summary>
		/// Locations by slot, taken from settings and refreshed from live blobs by
		/// CollectBlobStates; they outlive the blobs, so a rebuild reopens each blob where it was.
		/// </summary>
		private Point[] m_gear_blob_location_list = new Point[MAX_NUM_GEAR_BLOBS];
		private bool [] m_gear_blob_visibility_list = new bool[MAX_NUM_GEAR_BLOBS];
		/// <summary>
		/// Ordered column layout of the table; each entry holds an Int32 or a Type as its ID plus a
		/// width, where -1 means no stored width.
		/// </summary>
		private List<cSelectedColumnMetaData> m_gear_value_selected_column_meta_data = new List<cSelectedColumnMetaData>();
		/// <summary>
		/// Rows selected at the previous SelectionChanged, used to find which rows changed since
		/// then.
		/// </summary>
		private DataGridViewSelectedRowCollection old_selected = null;
		/// <summary>
		/// Pending refresh requests kept by RefreshSafe while a control is being edited; each is
		/// cleared once its refresh is issued.
		/// </summary>
		private bool m_gear_blobs_refresh = false;
		private bool m_property_grid_refresh = false;
		private bool m_data_grid_refresh = false;

		/// <summary>
		/// Only read while m_read_full_dali_system_mode is true, so this start value matters only
		/// once a readout begins, which sets it again anyway.
		/// </summary>
		private eReadoutState m_current_read_out_state = eReadoutState.WAIT_FOR_CHECK_ADDRESS;
		/// <summary>
		/// True from the start of a readout until a forced AbortCapture; answers are ignored while
		/// it is false.
		/// </summary>
		private bool m_read_full_dali_system_mode = false;
		/// <summary>
		/// Address being read; BuildShortAddressCommand and IsAnswerForCurrentAddress both read it,
		/// so queries and the answers acted on refer to the same gear.
		/// </summary>
		private byte m_current_read_short_address = 0;
		/// <summary>
		/// Set by the first unforced AbortCapture during a readout; the state machine sees it on
		/// the next matching answer and finishes the readout.
		/// </summary>
		private bool m_read_abort_requested = false;




		/// <summary>
		/// Wires the update limiters, the answer callback and the skin callback and applies default
		/// settings; Init must follow to connect the bus answers and load the settings file.
		/// </summary>
		public cSimulator()
		{
			// Setup some things
			InitializeComponent();
			// Runs after InitializeComponent because it sets fonts on the property grid and the
			// table that the designer code creates.
			InitDrawing();
			cThread.SetCurrentThreadToInvarianteCulture();

			// Setup form-information
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

			// Add update limiters
			m_update_tab_limiter.UpdateCallback += new dVoidMethod(UpdateTab);
			m_update_data_grid_limiter.UpdateCallback += new dVoidMethod(UpdateDataGrid);
			m_update_gear_blobs_limiter.UpdateCallback += new dVoidMethod(UpdateGearBlobList);
			m_update_after_edit_limiter.UpdateCallback += new dVoidMethod(UpdateAfterEdit);

			// Bus answers drive the readout
			m_answer_callback = new MediatorWrapper.cMediatorWrapper.dAnswerCallback(ReturnBackwardFrameCallback);

			// Build defaults
			m_datagrid_builded_once = false;
			// The settings path is still null here, so this applies defaults only to size, blob
			// places and columns.
			m_settings = new cSimulatorSettings();
			LoadSettingFile();

			// Some potential errors
			if (!this.IsHandleCreated)
			{
				try
				{
					// Invoke, used by UpdateTabCallback and ReturnBackwardFrameCallback, needs a
					// window handle, so one is created even before the control is shown; a failure
					// is swallowed.
					this.CreateHandle();
				}
				catch { }
			}
			
			// Update invoke
			m_update_invoke = new dVoidMethod(UpdateTabInvoke);

			// ProbitBench should invoke us ready after initialization
			cGlobalApplication.m_probit_bench_is_ready_event += new dNotification(ProbitBenchReadyCallback);

			// The skin callback is global, so its handler is kept in a field and removed again in
			// OnDispose.
			m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);
			cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);
			this.Disposed += new EventHandler(OnDispose);
		}

		/// <summary>
		/// Unregisters the global skin callback so later skin changes no longer reach this control;
		/// clearing the field makes a second call do nothing.
		/// </summary>
		private void OnDispose(object sender, EventArgs e)
		{
			if (m_control_skin_changed_handler != null)
			{
				cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);
			}
			m_control_skin_changed_handler = null;
		}

		/// <summary>
		/// Without a communication handler the answer callback is not registered, so a readout
		/// started later receives no answers through this control.
		/// </summary>
		public void Init(cCommunicationHandler com_handler, string setting_file_name_path)
		{
			if (com_handler != null)
			{
				m_com_handler = com_handler;
				cWrapperFramework.m_mediator_wrapper.AddAnswerCallback(m_answer_callback);
			}
			else
			{
				m_com_handler = null;
			}

			/***********
			 * Change behavior
			 ***********/
			SelectedBallastsProperties.SelectedObject = m_selected_gears;
			cControl.SetDoubleBuffered(SelectedBallastsProperties);

			// Walk up to the root item
			GridItem root = SelectedBallastsProperties.SelectedGridItem;
			// SelectedGridItem can sit at any depth, so Parent links are followed up to the root
			// before its direct children are collapsed.
			while (root.Parent != null)
			{
				root = root.Parent;
			}

			// Collapse all items below the root
			foreach (GridItem item in root.GridItems)
			{
				item.Expanded = false;
			}
			
			// Load settings
			m_settings_file_name_path = setting_file_name_path;
			// Second load, now with the file path, replaces the defaults the constructor applied.
			LoadSettingFile();
		}

		public void Uninit()
		{
		}

		/// <summary>
		/// Defaults load first and the file, when a path is known, is read over them; LoadSetting
		/// then applies the result to the control.
		/// </summary>
		public void LoadSettingFile()
		{
			m_settings.LoadDefaultSetting();
			if (m_settings_file_name_path != null)
			{
				m_settings.LoadSetting(m_settings_file_name_path);
			}
			LoadSetting();
		}

		/// <summary>
		/// Copies the live state into m_settings first, so the file gets the current size, blob
		/// places and column layout.
		/// </summary>
		public void StoreSettingFile()
		{
			StoreSetting();
			if (m_settings_file_name_path != null)
			{
				m_settings.StoreSetting(m_settings_file_name_path);
			}
		}

		public void SetUsability(bool usable)
		{
			m_usability = usable;
		}

		public bool IsUsable()
		{
			return m_usability;
		}

		/// <summary>
		/// Runs when forced, when the state changes, and on every OFFLINE call even if already
		/// offline. Blobs close first because the world may be replaced below, and the readout is
		/// stopped at the end.
		/// </summary>
		public void SetOnline(eSystemState state, bool force_update)
		{
			if (force_update || m_online != state || state == eSystemState.OFFLINE)
			{
				CloseAllBlobs();

				// Going online from offline powers up the simulator and registers the gear data
				// notification; the tab is built only once the device is known. A change between
				// the two online states only enables the control.
				if (state == eSystemState.ONLINE_ACTIVE || state == eSystemState.ONLINE_INACTIVE)
				{
					if (m_online == eSystemState.OFFLINE)
					{
						cSimulatorFramework.Simulator_PowerUp(false);
						cSimulatorFramework.SetGearDataUpdateNotification(new dVoidMethodObjectArray(UpdateTabCallback));
						
						if (!cProbitFramework.cProbitDeviceInformation.IsProbitUnknown())
						{
							BuildTab();
						}
					}
					this.Enabled = true;
				}
				else
				{
					// Offline or any other state: the hardware gear count is set to 0 and an
					// existing world switches to local simulation; without a world the simulator
					// is reset, which replaces the world. Both branches on the previous state run
					// these same steps and rebuild the tab.
					if (m_online == eSystemState.OFFLINE)
					{
						// Set new number of gears
						cSimulatorFramework.m_simulator.m_hw_num_gears = 0;

						if (m_world != null)
						{
							m_world.m_local_simulation = true;
						}
						else
						{
							// Reset the Simulator
							// This will change the World Object / Model!
							cSimulatorFramework.Simulator_Reset(false, true);
						}

						// Update Gui
						BuildTab();
					}
					else
					{
						// Set new number of gears
						cSimulatorFramework.m_simulator.m_hw_num_gears = 0;

						if (m_world != null)
						{
							m_world.m_local_simulation = true;
						}
						else
						{
							// Reset the Simulator
							// This will change the World Object / Model!
							cSimulatorFramework.Simulator_Reset(false, true);
						}
						
						// Update Gui
						BuildTab();
					}
					this.Enabled = true;
				}
				m_online = state;

				// Stop ReadOut if there is one
				AbortCapture(true);
			}
		}

		#region Options Functions
		/// <summary>
		/// Reads the current layout back first so the dialog starts with the columns the table
		/// shows. Only Type IDs are offered; Int32 columns never appear in the dialog and are never
		/// removed by it.
		/// </summary>
		private void ShowOptions()
		{
			CollectCurrentVisibleDatagridTypes();

			m_option_form.Text = OPTION_DIALOG_CAPTION;
			m_option_form.m_selected_items.Clear();
			for (int i = 0; i < m_gear_value_selected_column_meta_data.Count; i++)
			{
				Type id_as_type = m_gear_value_selected_column_meta_data[i].IDAsType;
				if (id_as_type != null)
				{
					m_option_form.m_selected_items.Add(id_as_type);
				}
			}
			
			// On OK the layout follows the dialog: deselected Type columns are dropped, new ones
			// appended, kept ones keep their place and width; then the table is rebuilt and the
			// settings file written.
			if (m_option_form.ShowDialog() == DialogResult.OK)
			{
				// Remove all that the user has deselected
				for (int i = 0; i < m_gear_value_selected_column_meta_data.Count; i++)
				{
					Type id_as_type = m_gear_value_selected_column_meta_data[i].IDAsType;
					if (id_as_type != null && !m_option_form.m_selected_items.Contains(id_as_type))
					{
						m_gear_value_selected_column_meta_data.RemoveAt(i);
						// Restarts the scan after each removal, since the loop's i++ turns -1 into
						// 0. For [A, B, C] with B deselected, B is removed and the scan runs again
						// over [A, C].
						i = -1;
					}
				}

				// Specify all that the user wants to add
				for (int i = 0; i < m_option_form.m_selected_items.Count; i++)
				{
					Type current_type = m_option_form.m_selected_items[i];

					bool found = false;
					for (int j = 0; j < m_gear_value_selected_column_meta_data.Count; j++)
					{
						Type id_as_type = m_gear_value_selected_column_meta_data[j].IDAsType;
						if (id_as_type != null && id_as_type == current_type)
						{
							found = true;
							break;
						}
					}

					if (!found)
					{
						// A new column gets width -1, which BuildDataGrid passes on to its header.
						m_gear_value_selected_column_meta_data.Add(new cSelectedColumnMetaData(current_type, -1));
					}
				}

				BuildDataGrid();
				StoreSettingFile();
			}
		}
		#endregion

		#region Setting Functions
		/// <summary>
		/// Applies m_settings to the control. Blob entries are copied up to the shorter of the
		/// array and the stored list, and each stored type is paired with the width at the same
		/// index, or -1 when the width list is shorter.
		/// </summary>
		private void LoadSetting()
		{
			this.Width = m_settings.m_width;
			this.Height = m_settings.m_height;

			for (int i = 0; i < m_gear_blob_location_list.Length && i < m_settings.m_blob_location.Length; i++)
			{
				m_gear_blob_location_list[i] = m_settings.m_blob_location[i];
				m_gear_blob_visibility_list[i] = m_settings.m_blob_visibility[i];
			}
			
			m_gear_value_selected_column_meta_data.Clear();
			for (int i = 0; i < m_settings.m_selected_types.Count; i++)
			{
				int column_width = -1;
				if(i < m_settings.m_selected_types_column_width.Count)
				{
					column_width = m_settings.m_selected_types_column_width[i];
				}
				m_gear_value_selected_column_meta_data.Add(new cSelectedColumnMetaData(m_settings.m_selected_types[i], column_width));
			}

			// Safety
			for (int i = 1; i >= 0; i--)
			{
				bool found = false;
				for (int j = 0; j < m_gear_value_selected_column_meta_data.Count; j++)
				{
					int? id_as_integer = m_gear_value_selected_column_meta_data[j].IDAsInteger;
					if (id_as_integer != null && id_as_integer == i)
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					m_gear_value_selected_column_meta_data.Insert(0, new cSelectedColumnMetaData(i, -1));
				}
			}
		}

		/// <summary>
		/// Reverse of LoadSetting: takes blob places and visibility from the open blobs and the
		/// column order and widths from the table, then writes them into m_settings.
		/// </summary>
		private void StoreSetting()
		{
			m_settings.m_width = this.Width;
			m_settings.m_height = this.Height;

			CollectBlobStates();
			for (int i = 0; i < m_gear_blob_location_list.Length && i < m_settings.m_blob_location.Length; i++)
			{
				m_settings.m_blob_location[i] = m_gear_blob_location_list[i];
				m_settings.m_blob_visibility[i] = m_gear_blob_visibility_list[i];
			}

			// Get all the types of the currently displayed datagrid
			CollectCurrentVisibleDatagridTypes();

			// Store it
			m_settings.m_selected_types.Clear();
			m_settings.m_selected_types_column_width.Clear();
			for (int i = 0; i < m_gear_value_selected_column_meta_data.Count; i++)
			{
				m_settings.m_selected_types.Add(m_gear_value_selected_column_meta_data[i].m_id);
				m_settings.m_selected_types_column_width.Add(m_gear_value_selected_column_meta_data[i].m_column_width);
			}
		}

		/// <summary>
		/// Rebuilds the layout from the table as the user sees it, including reordered and resized
		/// columns. Columns whose Tag is neither an Int32 nor a Type are left out.
		/// </summary>
		private void CollectCurrentVisibleDatagridTypes()
		{
			// Get all the types of the currently displayed datagrid
			m_gear_value_selected_column_meta_data.Clear();
			// Display order is taken from DisplayIndex; Mono's column collection has no working
			// GetFirstColumn/GetNextColumn.
			List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn column in GearDataGridView.Columns)
			{
				columns.Add(column);
			}
			// DisplayIndex values are non-negative, so subtracting them as the comparer cannot
			// overflow.
			columns.Sort((a, b) => a.DisplayIndex - b.DisplayIndex);
			for (int i = 0; i < columns.Count; i++)
			{
				DataGridViewColumn current_column = columns[i];
				if (current_column != null)
				{
					if ( current_column.Tag != null)
					{
						if (current_column.Tag.GetType() == typeof(Int32))
						{
							m_gear_value_selected_column_meta_data.Add(new cSelectedColumnMetaData((Int32)current_column.Tag, current_column.Width));
						}
						else
						{
							Type t = null;
							if(cSafe.CastTo<Type>(current_column.Tag, ref t, false))
							{
								m_gear_value_selected_column_meta_data.Add(new cSelectedColumnMetaData(t, current_column.Width));
							}
						}
					}
				}
			}
		}
		#endregion

		#region Store/Load functions
		/// <summary>
		/// Imports a saved simulator file and applies it either to the local world or to the
		/// hardware gears, then rebuilds blobs and table. When the import returns null only the
		/// loading window is started and completed.
		/// </summary>
		private void LoadSimulatorFromFile(string file_name, bool reset_simulation_before_loading)
		{
			if (reset_simulation_before_loading)
			{
				cSimulatorFramework.Simulator_Reset(false, false);
			}
			
			cSimulatorObject simulator_preset_data = cSimulatorLoader.ImportSimulator(cSimulatorFramework.m_simulator.m_simulator_preset, file_name);

			int load_uid = cLoadingHandler.StartLoading(
						"Loading",
						" loaded",
						"Loading complete",
						cSimulatorFramework.m_com_handler.GetPercentageStatusForLoading);

			if (simulator_preset_data != null)
			{
				// Local mode: the file is merged into a copy of the current simulator, then names
				// and visibility are copied gear by gear up to the shorter gear list, so extra
				// gears on either side keep their own values.
				if (cSimulatorFramework.m_simulator.UseLocalSimulation)
				{
					// Load a suitable Preset and merge it
					cSimulatorObject preset_clone = cSimulatorFramework.m_simulator.GetCopy();
					preset_clone.Merge(simulator_preset_data);
					for (int i = 0; i < simulator_preset_data.World.m_gear_list.Count && i < preset_clone.World.m_gear_list.Count; i++)
					{
						preset_clone.World.m_gear_list[i].Name = simulator_preset_data.World.m_gear_list[i].Name;
						preset_clone.World.m_gear_list[i].m_visible = simulator_preset_data.World.m_gear_list[i].m_visible;
					}

					/*
					 * Make sure that nothing else has access to the data
					 */
					// The loading window closes first: under Mono its thread's message loop takes
					// this window's expose events while the blobs and the table are rebuilt (crash).
					cLoadingHandler.SetLoadingComplete(load_uid);
					// Blob states are captured and the blobs closed before the world is swapped,
					// so no blob still shows a gear of the old world.
					CloseAllBlobs();
					Thread.Sleep(1000);

					// Replace the World!!!
					cSimulatorFramework.m_simulator.World = preset_clone.World;
					
					// Rebuild GearBlob-List
					BuildTab();

					Thread.Sleep(1000);
				}
				else
				{
					// Configurate the Gears
					cSessionResult session_result = null;
					// Hardware mode: the file's data is sent to the gears; only when that returns
					// true does the page show the preload step and wait for the session result.
					if (cSimulatorLoader.UpdateHardwareSimulator(simulator_preset_data, ref session_result))
					{
						cSimulatorFramework.m_com_handler.InitPercentageForLoading(true);
						cLoadingHandler.SetPreloadComplete(load_uid);
						// For loads started by the Load button this blocks the UI thread until the
						// session completes.
						session_result.WaitOne();
						Thread.Sleep(3000);
					}

					// Closes before the gears' visibility moves their blobs (see above).
					cLoadingHandler.SetLoadingComplete(load_uid);
					// Sets the Visible property, where the local branch writes the m_visible field
					// of a copy that is not shown yet.
					for (int i = 0; i < simulator_preset_data.World.m_gear_list.Count && i < m_world.m_gear_list.Count; i++)
					{
						m_world.m_gear_list[i].Name = simulator_preset_data.World.m_gear_list[i].Name;
						m_world.m_gear_list[i].Visible = simulator_preset_data.World.m_gear_list[i].m_visible;
					}

					/*
					 * Make sure that nothing else has access to the data
					 */
					CloseAllBlobs();
					Thread.Sleep(200);

					// Rebuild GearBlob-List
					BuildTab();

					Thread.Sleep(200);
				}
			}
			
			cLoadingHandler.SetLoadingComplete(load_uid);
		}
        #endregion

        #region Gear management functions
		/// <summary>
		/// True only when hardware gears are used and the system is not offline; a readout cannot
		/// start then, and a forced AbortCapture shows "Gears online".
		/// </summary>
		private bool IsGearsOnline()
		{
			return !cSimulatorFramework.m_simulator.UseLocalSimulation && (m_online != eSystemState.OFFLINE);
		}

		private static bool IsInEditMode(cGearBlob blob)
		{
			return false;
		}

		/// <summary>
		/// Reads the private fields "gridView", "edit" and "dropDownHolder" of the WinForms
		/// PropertyGrid by reflection. The grid counts as editing while its text box is visible and
		/// focused, or while a drop-down is open; a framework without the "gridView" field (Mono)
		/// counts it as editing while it holds the focus.
		/// </summary>
		private static bool IsInEditMode(PropertyGrid grid)
		{
			if (grid == null)
			{
				throw new ArgumentNullException("grid");
			}

			FieldInfo grid_view_field = grid.GetType().GetField("gridView", System.Reflection.BindingFlags.NonPublic | BindingFlags.Instance);
			if (grid_view_field == null)
			{
				return grid.ContainsFocus;
			}
			Control gridView = (Control)grid_view_field.GetValue(grid);
			Control edit = (Control)gridView.GetType().GetField("edit", System.Reflection.BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gridView);
			Control dropDownHolder = (Control)gridView.GetType().GetField("dropDownHolder", System.Reflection.BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gridView);
			return ((edit != null && edit.Visible && edit.Focused) || (dropDownHolder != null && dropDownHolder.Visible));
		}

		private static bool IsInEditMode(cDataGridView grid)
		{
			if (grid == null)
			{
				return false;
			}

			return grid.IsInEditMode;
		}



		/// <summary>
		/// Called by the simulator framework, possibly from another thread; Invoke runs
		/// UpdateTabInvoke on the UI thread and waits for it. Exceptions from Invoke are swallowed,
		/// so a notification can be lost.
		/// </summary>
		private void UpdateTabCallback(object[] o)
		{
			if (m_update_invoke != null)
			{
				try
				{
					this.Invoke(m_update_invoke);
				}
				catch { }
			}
		}

		private void UpdateTabInvoke()
		{
			m_update_tab_limiter.Update();
		}

		/// <summary>
		/// Limiter callback. Detects a replaced world by reference, selects the first gear of a new
		/// world and requests all three refreshes through RefreshSafe, which holds back those a
		/// current edit would disturb.
		/// </summary>
		private void UpdateTab()
		{
			bool new_world = false;

			// Check if new world data is here
			if(m_world == null || !ReferenceEquals(m_world, cSimulatorFramework.m_simulator.World))
			{
				m_world = cSimulatorFramework.m_simulator.World;
				new_world = true;
			}

			// Remove selected gears if needed
			if (new_world)
			{
				m_selected_gears.UnselectAllGears();
				if (m_world != null && m_world.m_gear_list.Count > 0)
				{
					m_selected_gears.SelectGear(m_world.m_gear_list[0]);
				}
			}

			// Refresh Gui
			RefreshSafe(true, true, true);
			this.Invalidate();
		}

		/// <summary>
		/// Reads the column layout back first, once a table exists, so a rebuild keeps the user's
		/// order and widths. Both builds return early while m_world is null.
		/// </summary>
		private void BuildTab()
		{
			if (m_datagrid_builded_once)
			{
				CollectCurrentVisibleDatagridTypes();
			}
			m_update_tab_limiter.ForceUpdate();
			BuildGearBlobList();
			BuildDataGrid();
		}

		/// <summary>
		/// Works out which rows changed: rows newly selected plus rows no longer selected since the
		/// last event, or every selected row when there was no previous selection. Only those are
		/// mirrored into m_selected_gears, through the gear object in each row header's Tag.
		/// </summary>
		private void cDataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				DataGridViewSelectedRowCollection rows = ((cDataGridView)sender).SelectedRows;
				List<DataGridViewRow> changed_rows = new List<DataGridViewRow>();
				if (rows != null)
				{
					foreach (DataGridViewRow row in rows)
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
							if (rows != null)
							{
								if (!rows.Contains(row))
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
				old_selected = rows;

				// Change selection in intern structure
				if (changed_rows.Count > 0)
				{
					foreach (DataGridViewRow row in changed_rows)
					{
						if (row != null)
						{
							cGearPropertyAccessClass gear = null;
							if (cSafe.CastTo<cGearPropertyAccessClass>(row.HeaderCell.Tag, ref gear, false))
							{
								if (row.Selected != m_selected_gears.IsSelected(gear))
								{
									if (row.Selected)
									{
										m_selected_gears.SelectGear(gear);
									}
									else
									{
										m_selected_gears.UnselectGear(gear);
									}
								}
							}
						}
					}
				}

				// Refreshes the property grid at once, without the edit check RefreshSafe applies.
				RefreshUnsafe(false, true, false);
			}
		}

		/// <summary>
		/// A property grid edit can change anything the blobs and table show, so all three
		/// refreshes are requested.
		/// </summary>
		private void SelectedBallastsProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			RefreshSafe(true, true, true);
		}

		/// <summary>
		/// A table edit always requests a property grid refresh; blobs are refreshed only for the
		/// listed properties, never for Int32 columns, and the table itself is not reloaded.
		/// </summary>
		private void cDataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				cDataGridCell tag_cell = GetTagCell(sender, e);
				bool set_gear_blobs_refresh = false;
				if (tag_cell != null && tag_cell.ID.GetType() != typeof(Int32))
				{
					// Types that need an extra GearBlob refresh
					Type t = null;
					if (cSafe.CastTo<Type>(tag_cell.ID, ref t, false))
					{
						if (t == typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cLevel.ARC_POWER_LEVEL) ||
							t == typeof(cGearDataEnums.c101_102__GENERAL.cStatus101.GEAR_POWERED) ||
							t == typeof(cGearDataEnums.c101_102__GENERAL.cInternal101.DALI_BUS_CONNECTED) ||
							t == typeof(cGearDataEnums.c101_102__GENERAL.cInternal101.GEAR_MAINS_CONNECTED) ||
							t == typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.GEAR_ERROR) ||
							t == typeof(cGearDataEnums.c101_102__CONTROL_GEAR.cStatus.LAMP_FAILURE) ||
							t == typeof(cGearDataEnums.cDeviceTypes__202.cRAM.BATTERY_CHARGE) ||
							t == typeof(cGearDataEnums.c101_102__GENERAL.cInternal101.GEAR_MODUS) || 
							t == typeof(cGearDataEnums.c101_102__GENERAL.cInternal101.DEVICE_TYPE_MODUS_201) ||
							t == typeof(cGearDataEnums.c101_102__GENERAL.cInternal101.DEVICE_TYPE_MODUS_202) || 
							t == typeof(cGearDataEnums.c101_102__GENERAL.cInternal101.DEVICE_TYPE_MODUS_209))
						{
							set_gear_blobs_refresh = true;
						}
					}
				}
				RefreshSafe(set_gear_blobs_refresh, true, false);
			}
		}

		/// <summary>
		/// Limiter callback: passes no new requests, so RefreshSafe only retries the flags still
		/// pending from a held-back refresh.
		/// </summary>
		private void UpdateAfterEdit()
		{
			RefreshSafe(false, false, false);
		}

		/// <summary>
		/// Issues the requested refreshes at once: no pending flags, no edit check, and the
		/// property grid is refreshed directly rather than through a limiter.
		/// </summary>
		private void RefreshUnsafe(bool set_gear_blobs_refresh, bool set_new_property_grid_refresh, bool set_data_grid_refresh)
		{
			if (set_gear_blobs_refresh)
			{
				m_update_gear_blobs_limiter.Update();
			}
			if (set_new_property_grid_refresh)
			{
				SelectedBallastsProperties.Refresh();
			}
			if (set_data_grid_refresh)
			{
				m_update_data_grid_limiter.Update();
			}
		}

		/// <summary>
		/// Records requests as pending flags and issues each one whose target is not being edited.
		/// The blob refresh always goes out; a held-back grid or table refresh keeps its flag and
		/// blocks the after-edit limiter, whose callback retries. Example: while a table cell is
		/// edited, a table request stays pending and runs on a later call after editing ends.
		/// </summary>
		private void RefreshSafe(bool set_gear_blobs_refresh, bool set_new_property_grid_refresh, bool set_data_grid_refresh)
		{
			if (set_gear_blobs_refresh)
			{
				m_gear_blobs_refresh = true;
			}
			if (set_new_property_grid_refresh)
			{
				m_property_grid_refresh = true;
			}
			if (set_data_grid_refresh)
			{
				m_data_grid_refresh = true;
			}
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
			// Only a held-back property grid or table refresh can reach this point, since the blob
			// flag was cleared above.
			if (m_gear_blobs_refresh || m_property_grid_refresh || m_data_grid_refresh)
			{
				m_update_after_edit_limiter.ForceBlock();
			}
		}

		/// <summary>
		/// Returns the cDataGridCell kept in the Tag of the cell the event names, or null when the
		/// sender is not a cDataGridView or the cell or Tag does not match.
		/// </summary>
		private cDataGridCell GetTagCell(object sender, DataGridViewCellValueEventArgs e)
		{
			cDataGridCell tag_cell = null;
			if (sender != null)
			{
				cDataGridView data_grid_view = null;
				if (cSafe.CastTo<cDataGridView>(sender, ref data_grid_view, false))
				{
					if (data_grid_view.Rows[e.RowIndex].Cells[e.ColumnIndex] != null)
					{
						cSafe.CastTo<cDataGridCell>(data_grid_view.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag, ref tag_cell, false);
					}
				}
			}
			return tag_cell;
		}

		/// <summary>
		/// Same lookup as the overload above, for the cell event argument type used by
		/// CellValueChanged.
		/// </summary>
		private cDataGridCell GetTagCell(object sender, DataGridViewCellEventArgs e)
		{
			cDataGridCell tag_cell = null;
			if (sender != null)
			{
				cDataGridView data_grid_view = null;
				if (cSafe.CastTo<cDataGridView>(sender, ref data_grid_view, false))
				{
					if (data_grid_view.Rows[e.RowIndex].Cells[e.ColumnIndex] != null)
					{
						cSafe.CastTo<cDataGridCell>(data_grid_view.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag, ref tag_cell, false);
					}
				}
			}
			return tag_cell;
		}



		/// <summary>
		/// Repaints the virtual-mode table; the values come again through CellValueNeeded, so
		/// changed gear data needs no rebuild.
		/// </summary>
		private void UpdateDataGrid()
		{
			if (m_world == null)
			{
				return;
			}

			GearDataGridView.Refresh();
		}

		/// <summary>
		/// Builds one row per gear and one column per layout entry, in layout order. Each entry is
		/// matched to a property description of cGearPropertyAccessClass by Int32 or Type ID;
		/// entries without a match are left out of the table and so out of the next layout read
		/// back.
		/// </summary>
		private void BuildDataGrid()
		{
			if (m_world == null)
			{
				return;
			}

			// Set headers Dim 0
			List<cDataGridHeader> dim0 = new List<cDataGridHeader>();
			for (int i = 0; i < m_world.m_gear_list.Count;i++)
			{
				// Row headers show the gear number counted from 1, so gear 0 is labelled "1"; the
				// property access object given here is what SelectionChanged reads back from a row
				// header's Tag.
				dim0.Add(new cDataGridHeader(m_world.m_gear_list[i].m_property_access, (m_world.m_gear_list[i].Number + 1).ToString()));
			}

			// Set headers Dim 1
			List<cDataGridHeader> dim1 = new List<cDataGridHeader>();
			
			// Add values Dim 1
			List<List<cDataGridCell>> check_dim1 = new List<List<cDataGridCell>>();

			// Generate necessary header description
			List<cDataGridPropertyDescription> property_descriptions = cDataGridPropertyDescription.GetPropertyDescriptionList<cIDAttribute>(typeof(cGearPropertyAccessClass));
			foreach (cSelectedColumnMetaData column_meta_data in m_gear_value_selected_column_meta_data)
			{
				cDataGridPropertyDescription current_header_description = null;
				int width = -1;

				// Get header
				foreach (cDataGridPropertyDescription description in property_descriptions)
				{
					if (description != null && description.m_id != null)
					{
						// int
						if (description.m_id.GetType() == typeof(Int32))
						{
							int description_id_int = (Int32)description.m_id;
							if (column_meta_data.IDAsInteger != null && column_meta_data.IDAsInteger == description_id_int)
							{
								current_header_description = description;
								width = column_meta_data.m_column_width;
								break;
							}
						}
						// Type
						else
						{
							Type description_id_type = null;

							// ... try to cast
							if (cSafe.CastTo<Type>(description.m_id, ref description_id_type, false))
							{
								Type id_as_type = column_meta_data.IDAsType;
								if (id_as_type != null && id_as_type.Equals(description_id_type))
								{
									current_header_description = description;
									width = column_meta_data.m_column_width;
									break;
								}
							}
						}
					}
				}

				// Generate cells
				if (current_header_description != null)
				{
					List<cDataGridCell> current_dim1 = new List<cDataGridCell>();

					// Get cells
					object current_header_description_id = current_header_description.m_id;
					string current_header_description_string = current_header_description.m_display_name;
					for (int k = 0; k < m_world.m_gear_list.Count; k++)
					{
						// Get properties
						cDataGridPropertyDescription description_instance = cDataGridPropertyDescription.GetInstance(current_header_description, m_world.m_gear_list[k].m_property_access);
						object current_dim1_object_data = null;
						if (description_instance != null)
						{
							current_dim1_object_data = description_instance.GetValue();
						}

						// Get item
						cDataGridCell current_dim1_object = null;
						// The cell kind follows the description's cell type; any other type
						// produces no cell, leaving that column's list shorter than the gear list.
						if (current_header_description.m_cell_type == typeof(cDataGridTextBox))
						{
							current_dim1_object = new cDataGridTextBox(current_header_description_id, current_dim1_object_data, null, description_instance);
						}
						else if (current_header_description.m_cell_type == typeof(cDataGridCheckBox))
						{
							current_dim1_object = new cDataGridCheckBox(current_header_description_id, current_dim1_object_data, null, description_instance);
						}
						else if (current_header_description.m_cell_type == typeof(cDataGridLabelBox))
						{
							current_dim1_object = new cDataGridLabelBox(current_header_description_id, current_dim1_object_data, null, description_instance);
						}

						// Add to list
						if (current_dim1_object != null)
						{
							current_dim1.Add(current_dim1_object);
						}
					}

					// Add inside check
					dim1.Add(new cDataGridHeader(current_header_description_id, current_header_description_string, -1, width));
					check_dim1.Add(current_dim1);
				}
			}
			
			// Build 2D Array and display it
			int dim0_length = cSimulatorFramework.m_simulator.World.m_gear_list.Count;
			int dim1_length = check_dim1.Count;
			cDataGridTable table = new cDataGridTable(dim0_length, dim1_length);
			table.SetHeadersDim0(dim0);
			table.SetHeadersDim1(dim1);
			for (int i = 0; i < dim1_length; i++)
			{
				table.SetDim1(i, check_dim1[i]);
			}
			GearDataGridView.BuildFromDataGridTable(table, false);

			m_datagrid_builded_once = true;
		}

		private void cDataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			// Necessary to avoid nasty sound
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Virtual-mode read: each shown cell asks the cDataGridCell in its Tag for the current
		/// value, so the table shows live gear data.
		/// </summary>
		private void cDataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				cDataGridCell tag_cell = GetTagCell(sender, e);
				if (tag_cell != null)
				{
					e.Value = tag_cell.GetCellValue();
				}
			}
		}

		/// <summary>
		/// Virtual-mode write: the edited value goes straight into the gear through the
		/// cDataGridCell in the cell's Tag.
		/// </summary>
		private void cDataGridView1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (sender != null && sender.GetType() == typeof(cDataGridView))
			{
				cDataGridCell tag_cell = GetTagCell(sender, e);
				if (tag_cell != null)
				{
					tag_cell.SetCellValue(e.Value);
				}
			}
		}
        #endregion

        #region Simulator Blob
		/// <summary>
		/// Refreshes the blob windows that are shown; hidden blobs and empty slots are skipped.
		/// </summary>
		private void UpdateGearBlobList()
		{
			if (m_world == null)
			{
				return;
			}
			foreach (cGearBlob item in m_gear_blob_list)
			{
				if (item != null && !item.IsHided())
				{
					item.UpdateForm();
				}
			}
		}

		/// <summary>
		/// Replaces all blobs with new ones for the first gears, up to 80, each placed at its
		/// remembered slot location. Each gear gets a visibility callback to SetVisibilityBlob2 and
		/// a property-changed callback that requests every refresh.
		/// </summary>
		private void BuildGearBlobList()
		{
			if (m_world == null)
			{
				return;
			}
			CloseAllBlobs();
			for (int i = 0; i < m_gear_blob_list.Length && i < m_world.m_gear_list.Count; i++)
			{
				m_gear_blob_list[i] = new cGearBlob(m_world.m_gear_list[i], null, "ProbitBench.Controls");
				m_gear_blob_list[i].Left = this.m_gear_blob_location_list[i].X;
				m_gear_blob_list[i].Top = this.m_gear_blob_location_list[i].Y;
				m_gear_blob_list[i].m_gear.SetVisibleCallback(new cGear.dSetVisible(SetVisibilityBlob2), true);
				// A property set refreshes as the property list's change does: Mono's list raises no
				// PropertyValueChanged when the property shows its value otherwise than typed (Group 0-7).
				m_gear_blob_list[i].m_gear.m_property_access.m_property_changed_callback = delegate { RefreshSafe(true, true, true); };
			}
		}

		/// <summary>
		/// Visibility callback of a gear. Hiding hides every blob with that gear number; showing
		/// picks the first one and moves it 10 pixels right and down for each other shown blob it
		/// meets at its current spot. Example: at (40, 40) with one shown blob there, it opens at
		/// (50, 50). Numbers outside the gear list are ignored.
		/// </summary>
		private void SetVisibilityBlob2(int gear_number, bool visible)
		{
			if (gear_number >= 0 && gear_number < m_world.m_gear_list.Count)
			{
				cGearBlob visible_blob = null;
				foreach (cGearBlob item in m_gear_blob_list)
				{
					if (item != null && item.m_gear != null && item.m_gear.Number == gear_number)
					{
						if (visible)
						{
							visible_blob = item;
							break;
						}
						else
						{
							item.HideForm();
						}
					}
				}

				// Try to place visibles blob in a proper way
				if (visible_blob != null)
				{
					Point location = visible_blob.Location;
					foreach (cGearBlob item in m_gear_blob_list)
					{
						if (item != null && !ReferenceEquals(item, visible_blob))
						{
							if (!item.IsHided())
							{
								if (item.Location.Equals(location))
								{
									location.Offset(10, 10);
								}
							}
						}
					}
					visible_blob.ShowForm(location.X, location.Y);
				}
			}
		}

		/// <summary>
		/// Copies location and visibility of every open blob into the slot arrays; empty slots keep
		/// their last values, so places survive CloseAllBlobs and reach the settings.
		/// </summary>
		private void CollectBlobStates()
		{
			if (m_gear_blob_list != null && m_gear_blob_location_list != null && m_gear_blob_visibility_list != null)
			{
				for (int i = 0; i < m_gear_blob_list.Length && i < m_gear_blob_location_list.Length && i < m_gear_blob_visibility_list.Length; i++)
				{
					if (m_gear_blob_list[i] != null)
					{
						m_gear_blob_location_list[i] = m_gear_blob_list[i].Location;
						m_gear_blob_visibility_list[i] = !m_gear_blob_list[i].IsHided();
					}
				}
			}
		}

		/// <summary>
		/// Captures blob states before closing them, which is what keeps positions across rebuilds;
		/// every slot is set to null, open or not.
		/// </summary>
		private void CloseAllBlobs()
		{
			CollectBlobStates();
			
			if (m_gear_blob_list != null)
			{
				for (int i = 0; i < m_gear_blob_list.Length; i++)
				{
					if (m_gear_blob_list[i] != null)
					{
						m_gear_blob_list[i].Close();
					}
					m_gear_blob_list[i] = null;
				}
			}
		}
		#endregion

		#region Readout
		/// <summary>
		/// Drives the readout from bus answers. A call from another thread is invoked again on the
		/// UI thread with the same delegate; then only version 2 answers during a readout are
		/// handled. In each state only the answer that ends the macro just sent, for the current
		/// short address, moves the state on.
		/// </summary>
		private void ReturnBackwardFrameCallback(sDRSResult result, int? related_device_type, cCommandElementBase related_command)
		{
			// Ensure single thread
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(m_answer_callback, result, related_device_type, related_command);
				}
				catch { }
				return;
			}

			// Only version 2 answers are of interest, and only while reading out the full DALI system
			if (!related_command.IsCommandTypeVersion(2) || !m_read_full_dali_system_mode)
			{
				return;
			}

			cCommandElement2 related_command2 = (cCommandElement2)related_command;
			switch (m_current_read_out_state)
			{
				case eReadoutState.IDLE:
				{
					// Nothing to do here please drive on
					break;
				}
				case eReadoutState.WAIT_FOR_CHECK_ADDRESS:
				{
					if (IsAnswerForCurrentAddress(related_command2, eDALICommand2.DALI2_QUERY_SHORT_ADDRESS))
					{
						// Reading goes on only below address 63 and without an abort request;
						// otherwise this answer ends the readout through AbortCapture.
						if (!m_read_abort_requested && m_current_read_short_address < 63)
						{
							if (!result.IsAnswerTimeout())
							{
								// A gear answered: read its general data
								List<cCommandElementBase> querys = new List<cCommandElementBase>();
								// A found gear gets two macros: the status queries, then the
								// scene, device type and version queries followed by a command
								// with value 0 and the extended version query, whose answer marks
								// the end.
								foreach (eDALICommand2 command in c_gear_status_queries)
								{
									querys.Add(BuildShortAddressCommand(command, null));
								}
								cWrapperFramework.m_mediator_wrapper.SendMacro(querys);

								querys = new List<cCommandElementBase>();
								foreach (eDALICommand2 command in c_gear_scene_queries)
								{
									querys.Add(BuildShortAddressCommand(command, null));
								}
								querys.Add(BuildShortAddressCommand(eDALICommand2.ACO_EMS_GEAR_DATA, 0));
								querys.Add(BuildShortAddressCommand(eDALICommand2.DALI2_QUERY_EXTENDED_VERSION_NUMBER, null));
								cWrapperFramework.m_mediator_wrapper.SendMacro(querys);

								m_current_read_out_state = eReadoutState.WAIT_FOR_QUERY_102;
							}
							else
							{
								// No answer: go on with the next address
								CheckNextShortAddress();
							}
						}
						else
						{
							AbortCapture(true);
						}
					}
					break;
				}
				case eReadoutState.WAIT_FOR_QUERY_102:
				{
					if (IsAnswerForCurrentAddress(related_command2, eDALICommand2.DALI2_QUERY_EXTENDED_VERSION_NUMBER))
					{
						if (!m_read_abort_requested)
						{
							List<cCommandElementBase> query_device_informations = new List<cCommandElementBase>();
							// Sends the command with value 1 without an address and closes with
							// the extended version query, whose answer is awaited in
							// WAIT_FOR_QUERY_201.
							query_device_informations.Add(new cCommandElement2(eDALICommand2.ACO_EMS_GEAR_DATA, 1, null, null));
							query_device_informations.Add(BuildShortAddressCommand(eDALICommand2.DALI2_QUERY_EXTENDED_VERSION_NUMBER, null));
							cWrapperFramework.m_mediator_wrapper.SendMacro(query_device_informations);
							m_current_read_out_state = eReadoutState.WAIT_FOR_QUERY_201;
						}
						else
						{
							AbortCapture(true);
						}
					}
					break;
				}
				case eReadoutState.WAIT_FOR_QUERY_201:
				{
					if (IsAnswerForCurrentAddress(related_command2, eDALICommand2.DALI2_QUERY_EXTENDED_VERSION_NUMBER))
					{
						if (!m_read_abort_requested)
						{
							List<cCommandElementBase> query_device_informations = new List<cCommandElementBase>();
							if (!result.IsAnswerTimeout())
							{
								// The gear supports device type 1: read its data
								foreach (eDALICommand2 command in c_device_type_1_queries)
								{
									query_device_informations.Add(new cCommandElement2(eDALICommand2.ACO_EMS_GEAR_DATA, 1, null, null));
									query_device_informations.Add(BuildShortAddressCommand(command, null));
								}
							}
							// Whether or not device type 1 data was read, a command with value 2
							// and the closing extended version query follow, so WAIT_FOR_QUERY_202
							// always gets its answer or timeout.
							query_device_informations.Add(new cCommandElement2(eDALICommand2.ACO_EMS_GEAR_DATA, 2, null, null));
							query_device_informations.Add(BuildShortAddressCommand(eDALICommand2.DALI2_QUERY_EXTENDED_VERSION_NUMBER, null));
							cWrapperFramework.m_mediator_wrapper.SendMacro(query_device_informations);

							m_current_read_out_state = eReadoutState.WAIT_FOR_QUERY_202;
						}
						else
						{
							AbortCapture(true);
						}
					}
					break;
				}
				case eReadoutState.WAIT_FOR_QUERY_202:
				{
					if (IsAnswerForCurrentAddress(related_command2, eDALICommand2.DALI2_QUERY_EXTENDED_VERSION_NUMBER))
					{
						// Only after the last macro for a gear is the next address checked; at
						// address 63 or on an abort request the readout ends here instead.
						if (!m_read_abort_requested && m_current_read_short_address < 63)
						{
							CheckNextShortAddress();
						}
						else
						{
							AbortCapture(true);
						}
					}
					break;
				}
				// A state outside the enum ends the readout.
				default:
				{
					AbortCapture(true);
					break;
				}
			}
		}

		/// <summary>
		/// Matches an answer to the current gear by command and by short address; answers to
		/// commands with any other address type never match.
		/// </summary>
		private bool IsAnswerForCurrentAddress(cCommandElement2 command, eDALICommand2 expected_command)
		{
			return command.m_command == expected_command &&
				command.m_address_info.m_device_address_type == eDeviceAddressType.SHORT &&
				command.m_address_info.m_device_address_value == m_current_read_short_address;
		}

		/// <summary>
		/// Reads m_current_read_short_address at call time, so the command targets whatever address
		/// is current when it is built.
		/// </summary>
		private cCommandElement2 BuildShortAddressCommand(eDALICommand2 command, int? value)
		{
			return new cCommandElement2(command, value, new cAddressInformation2(eDeviceAddressType.SHORT, m_current_read_short_address), null);
		}

		/// <summary>
		/// Advances the progress bar and the address before building the query, so the query goes
		/// to the new address; the state returns to WAIT_FOR_CHECK_ADDRESS so that query's answer
		/// is the next one acted on.
		/// </summary>
		private void CheckNextShortAddress()
		{
			cProgressBar1.Position++;
			m_current_read_short_address++;
			List<cCommandElementBase> check_gear = new List<cCommandElementBase>();
			check_gear.Add(BuildShortAddressCommand(eDALICommand2.DALI2_QUERY_SHORT_ADDRESS, null));
			cWrapperFramework.m_mediator_wrapper.SendMacro(check_gear);
			m_current_read_out_state = eReadoutState.WAIT_FOR_CHECK_ADDRESS;
		}
		#endregion

		/// <summary>
		/// Ready-event handler: with the control usable and an existing configuration file given on
		/// the command line, loads it with a reset first, then closes the main form when the
		/// command line asks for it.
		/// </summary>
		private void ProbitBenchReadyCallback()
		{
			// Try to load simulator-file
			if (m_usability && cCommandLine.m_simulator_load_configuration != null && File.Exists(cCommandLine.m_simulator_load_configuration))
			{
				LoadSimulatorFromFile(cCommandLine.m_simulator_load_configuration, true);
				// Close if necessary
				if (cCommandLine.m_simulator_close_after_load_configuration)
				{
					cGlobalApplication.m_probit_bench_form.Close();
				}
			}
		}
		
		private void SaveBtn_MouseUp(object sender, MouseEventArgs e)
		{
			byte[] test = new byte[4] { 0x0A, 0x0B, 0x0C, 0x0D };
			cNumbers.CompareObject(test, 0xD0C0B0Au, true);
			cNumbers.CompareObject(test, 0xD0C0B0Au, true);
			cNumbers.CompareObject(test, 0xD0C0B0Au, true);

			// Exports the whole simulator state to the chosen file; the filter lists all files
			// under the XML label.
			SaveFileDialog save_dialog = new SaveFileDialog();
			save_dialog.Title = "Export simulator state";
			save_dialog.DefaultExt = "xml";
			save_dialog.Filter = "XML-Datei (*.xml)|*.*";
			if (save_dialog.ShowDialog() == DialogResult.OK)
			{
				cSimulatorLoader.ExportSimulator(cSimulatorFramework.m_simulator, save_dialog.FileName);
			}
		}

		/// <summary>
		/// Loads the chosen file with a reset first, as the startup load does.
		/// </summary>
		private void LoadBtn_MouseUp(object sender, MouseEventArgs e)
		{
			OpenFileDialog load_dialog = new OpenFileDialog();
			load_dialog.Title = "Load simulator state";
			load_dialog.DefaultExt = "xml";
			load_dialog.Filter = "XML-Datei (*.xml)|*.*";
			load_dialog.Multiselect = false;
			if (load_dialog.ShowDialog() == DialogResult.OK) 
			{
				LoadSimulatorFromFile(load_dialog.FileName, true);
			}
		}

		/// <summary>
		/// Yes keeps gear names and visibility through the reset, No resets them as well; either
		/// way blobs and table are rebuilt for the resulting world.
		/// </summary>
		private void ClearBtn_MouseUp(object sender, MouseEventArgs e)
		{
			if (cMessageBox.Show("Keep names and visibility?", "Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				cSimulatorFramework.Simulator_Reset(false, true);
			}
			else
			{
				cSimulatorFramework.Simulator_Reset(false, false);
			}
			BuildTab();
		}

		private void OptionsBtn_Click(object sender, EventArgs e)
		{
			ShowOptions();
		}

		/// <summary>
		/// Starts a readout only when hardware gears are not online; a second click during the
		/// readout requests an abort. The readout starts at address 0 with the progress bar running
		/// from 0 to 64, one step per address, and the other buttons stay disabled until a forced
		/// AbortCapture enables them again.
		/// </summary>
		private void CaptureBtn_MouseUp(object sender, MouseEventArgs e)
		{
			if (!this.IsGearsOnline())
			{
				if (cSimulatorFramework.m_sniffer_capture_mode == false)
				{
					// Start reading out all gears
					cSimulatorFramework.m_sniffer_capture_mode = true;
					CaptureBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.OK;
					CaptureBtn.Checked = true;
					CaptureBtn.Enabled = true;
					CaptureBtn.Visible = true;
					CaptureBtn.ShowProgressAnimation = true;
					CaptureBtn.Clickable = true;
					CaptureBtn.Text = "Reading";
					ReadoutStatusBox.Visible = CaptureBtn.Visible;
					SaveBtn.Enabled = false;
					LoadBtn.Enabled = false;
					ClearBtn.Enabled = false;
					OptionsBtn.Enabled = false;
					cProgressBar1.Min = 0;
					cProgressBar1.Max = 64;
					cProgressBar1.Position = 0;
					cProgressBar1.ShowProgressAnimation = CaptureBtn.ShowProgressAnimation;
					cProgressBar1.ShowProgressStatus = true;
					m_read_full_dali_system_mode = true;
					m_current_read_short_address = 0;
					m_read_abort_requested = false;
					List<cCommandElementBase> check_gear = new List<cCommandElementBase>();
					check_gear.Add(new cCommandElement2(eDALICommand2.DALI2_QUERY_SHORT_ADDRESS, null, new cAddressInformation2(eDeviceAddressType.SHORT, m_current_read_short_address), null));
					cWrapperFramework.m_mediator_wrapper.SendMacro(check_gear);
					m_current_read_out_state = eReadoutState.WAIT_FOR_CHECK_ADDRESS;
				}
				else
				{
					AbortCapture(false);
				}
			}
		}

		/// <summary>
		/// Ends a readout in two steps. During a readout the first unforced call only sets the
		/// abort request and shows "Aborting", and the state machine finishes on the next matching
		/// answer. A second call while the request is pending, or any forced call, resets all
		/// readout state and restores the buttons for online or offline gears; an unforced call
		/// outside a readout does nothing.
		/// </summary>
		private void AbortCapture(bool force_abort)
		{
			if (m_read_full_dali_system_mode)
			{
				if (!m_read_abort_requested)
				{
					// Request the readout to stop
					m_read_abort_requested = true;
					CaptureBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.EXTRA_OK;
					CaptureBtn.Checked = true;
					CaptureBtn.Enabled = true;
					CaptureBtn.Visible = true;
					CaptureBtn.ShowProgressAnimation = true;
					CaptureBtn.Clickable = true;
					CaptureBtn.Text = "Aborting";
					ReadoutStatusBox.Visible = CaptureBtn.Visible;
				}
				else
				{
					force_abort = true;
				}
			}
			
			if (force_abort)
			{
				m_read_abort_requested = false;
				m_read_full_dali_system_mode = false;
				cSimulatorFramework.m_sniffer_capture_mode = false;
				m_current_read_out_state = eReadoutState.IDLE;
				
				// Check for gear-connection
				if (this.IsGearsOnline())
				{
					CaptureBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.OK;
					CaptureBtn.Checked = true;
					CaptureBtn.Enabled = true;
					CaptureBtn.Visible = true;
					CaptureBtn.ShowProgressAnimation = false;
					CaptureBtn.Clickable = false;
					CaptureBtn.Text = "Gears online";
					ReadoutStatusBox.Visible = false;
					cProgressBar1.Min = 0;
					cProgressBar1.Max = 64;
					cProgressBar1.Position = 64;
					cProgressBar1.ShowProgressAnimation = CaptureBtn.ShowProgressAnimation;
					cProgressBar1.ShowProgressStatus = false;
				}
				else
				{
					CaptureBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.EXTRA_OK;
					CaptureBtn.Checked = false;
					// With the system offline, the readout button is hidden and disabled.
					CaptureBtn.Enabled = (m_online != eSystemState.OFFLINE);
					CaptureBtn.Visible = (m_online != eSystemState.OFFLINE);
					CaptureBtn.ShowProgressAnimation = false;
					CaptureBtn.Clickable = true;
					CaptureBtn.Text = "Readout";
					ReadoutStatusBox.Visible = CaptureBtn.Visible;
					cProgressBar1.Min = 0;
					cProgressBar1.Max = 64;
					cProgressBar1.Position = 64;
					cProgressBar1.ShowProgressAnimation = CaptureBtn.ShowProgressAnimation;
					cProgressBar1.ShowProgressStatus = false;
				}
				SaveBtn.Enabled = true;
				LoadBtn.Enabled = true;
				ClearBtn.Enabled = true;
				OptionsBtn.Enabled = true;
				m_current_read_short_address = 0;
			}
		}

		#region Drawing
		/// <summary>
		/// Scales the skin's text font by the command-line factor, 1 when none is given, for both
		/// the property grid and the table.
		/// </summary>
		protected void InitDrawing()
		{
			// Get Scaling

			// Get it if the user wants to incease scaling
			float scaling = 1f;
			if (cCommandLine.m_simulator_scaling != null)
			{
				scaling = (float)cCommandLine.m_simulator_scaling.Value;
			}


			// Update font Size
			SelectedBallastsProperties.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scaling);
			GearDataGridView.Font = cSkinDesign.GetFontWithScaleSize(cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, scaling);
		}
		
		#region Control Skin Change Callback
		/// <summary>
		/// Skin changes arrive through a global callback, so a disposed control ignores them.
		/// </summary>
		private void Control_SkinChanged(object sender, EventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}
			InitDrawing();
			this.Invalidate();
		}
		#endregion
		#endregion
		#region cSelectedColumnMetaData
		/// <summary>
		/// Entry of the column layout: m_id is an Int32 for fixed columns or a Type for property
		/// columns, and the two properties give it back typed, or null when it is the other kind.
		/// </summary>
		private class cSelectedColumnMetaData
		{
			public object m_id = null;
			public int m_column_width = -1;
			private cSelectedColumnMetaData() { }

			public cSelectedColumnMetaData(object id, int column_width)
			{
				m_id = id;
				m_column_width = column_width;
			}

			public Type IDAsType
			{
				get
				{
					Type id_as_type = null;
					if (cSafe.CastTo<Type>(m_id, ref id_as_type, false))
					{
						return id_as_type;
					}
					return null;
				}
			}

			/// <summary>
			/// Compares the exact runtime type, so a boxed value of another integer type gives
			/// null.
			/// </summary>
			public int? IDAsInteger
			{
				get
				{
					if (m_id != null && m_id.GetType() == typeof(Int32))
					{
						return (int)m_id;
					}
					return null;
				}
			}
		}
		#endregion

		#region Form
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSimulator));
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SelectedBallastsProperties = new System.Windows.Forms.PropertyGrid();
            this.GearDataGridView = new PelvoLia.DataGridView.cDataGridView();
            this.BallastImageList = new System.Windows.Forms.ImageList(this.components);
            this.OptionsBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.CaptureBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ClearBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.LoadBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.SaveBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.ReadoutStatusBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cProgressBar1 = new SkinDesign.PelvoLia.ProgressBar.cProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GearDataGridView)).BeginInit();
            this.ReadoutStatusBox.SuspendLayout();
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
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.splitContainer1.TabIndex = 0;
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
            this.GearDataGridView.LastColumnVScrollAdjust = false;
            this.GearDataGridView.Location = new System.Drawing.Point(0, 0);
            this.GearDataGridView.Name = "GearDataGridView";
            this.GearDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.GearDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GearDataGridView.ShowCellToolTips = false;
            this.GearDataGridView.ShowEditingIcon = false;
            this.GearDataGridView.Size = new System.Drawing.Size(332, 422);
            this.GearDataGridView.TabIndex = 0;
            this.GearDataGridView.VirtualMode = true;
            this.GearDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cDataGridView1_CellValueChanged);
            this.GearDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.cDataGridView1_CellValueNeeded);
            this.GearDataGridView.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.cDataGridView1_CellValuePushed);
            this.GearDataGridView.SelectionChanged += new System.EventHandler(this.cDataGridView1_SelectionChanged);
            this.GearDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cDataGridView1_KeyDown);
            // 
            // BallastImageList
            // 
            this.BallastImageList.Images.Add(new System.Drawing.Bitmap(16, 16)); // blank placeholder for the missing image stream
            this.BallastImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.BallastImageList.Images.SetKeyName(0, "ballast_on.png");
            // 
            // OptionsBtn
            // 
            this.OptionsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OptionsBtn.BackColor = System.Drawing.Color.Transparent;
            this.OptionsBtn.ButtonText = "Options";
            this.OptionsBtn.Clickable = true;
            this.OptionsBtn.EnableHoverAnimation = false;
            this.OptionsBtn.EnableMouseButtonActionByKey = true;
            this.OptionsBtn.FontSizeScale = 1F;
            this.OptionsBtn.HoverAnimationRate = 30;
            this.OptionsBtn.IsVirtualDisabled = false;
            this.OptionsBtn.Location = new System.Drawing.Point(3, 430);
            this.OptionsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OptionsBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OptionsBtn.Name = "OptionsBtn";
            this.OptionsBtn.ProgressAnimationRate = 4;
            this.OptionsBtn.ShowFocus = true;
            this.OptionsBtn.ShowProgressAnimation = false;
            this.OptionsBtn.ShowProgressAnimationVertical = false;
            this.OptionsBtn.Size = new System.Drawing.Size(60, 48);
            this.OptionsBtn.TabIndex = 1;
            this.OptionsBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OptionsBtn.TextMargin = 4;
            this.OptionsBtn.TextXOffset = 0;
            this.OptionsBtn.TextYOffset = 0;
            this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
            // 
            // CaptureBtn
            // 
            this.CaptureBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.CaptureBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.CaptureBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CaptureBtn.BackColor = System.Drawing.Color.Transparent;
            this.CaptureBtn.ButtonText = "Readout";
            this.CaptureBtn.ChangeCheckStateOnClick = true;
            this.CaptureBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.OK;
            this.CaptureBtn.Checked = false;
            this.CaptureBtn.CheckSizeOffset = 0;
            this.CaptureBtn.Clickable = true;
            this.CaptureBtn.EnableCheckability = true;
            this.CaptureBtn.EnableHoverAnimation = false;
            this.CaptureBtn.EnableMouseButtonActionByKey = true;
            this.CaptureBtn.FontSizeScale = 1F;
            this.CaptureBtn.HoverAnimationRate = 30;
            this.CaptureBtn.IsVirtualDisabled = false;
            this.CaptureBtn.Location = new System.Drawing.Point(259, 430);
            this.CaptureBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CaptureBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.BACKWARD;
            this.CaptureBtn.MediaSymbolYOffset = 0;
            this.CaptureBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CaptureBtn.Name = "CaptureBtn";
            this.CaptureBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.CaptureBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.CaptureBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.CaptureBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.CaptureBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.CaptureBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.CaptureBtn.ProgressAnimationRate = 2;
            this.CaptureBtn.ShowFocus = true;
            this.CaptureBtn.ShowProgressAnimation = false;
            this.CaptureBtn.ShowProgressAnimationVertical = true;
            this.CaptureBtn.Size = new System.Drawing.Size(60, 48);
            this.CaptureBtn.TabIndex = 5;
            this.CaptureBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CaptureBtn.TextMargin = 4;
            this.CaptureBtn.TextXOffset = 0;
            this.CaptureBtn.TextYOffset = 0;
            this.CaptureBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CaptureBtn_MouseUp);
            // 
            // ClearBtn
            // 
            this.ClearBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.ClearBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ClearBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearBtn.ButtonText = "Reset";
            this.ClearBtn.ChangeCheckStateOnClick = true;
            this.ClearBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NEUTRAL;
            this.ClearBtn.Checked = false;
            this.ClearBtn.CheckSizeOffset = 0;
            this.ClearBtn.Clickable = true;
            this.ClearBtn.EnableCheckability = false;
            this.ClearBtn.EnableHoverAnimation = false;
            this.ClearBtn.EnableMouseButtonActionByKey = true;
            this.ClearBtn.FontSizeScale = 1F;
            this.ClearBtn.HoverAnimationRate = 30;
            this.ClearBtn.IsVirtualDisabled = false;
            this.ClearBtn.Location = new System.Drawing.Point(195, 430);
            this.ClearBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ClearBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.FASTBACK;
            this.ClearBtn.MediaSymbolYOffset = 0;
            this.ClearBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.ClearBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.ClearBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.ClearBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.ClearBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.ClearBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.ClearBtn.ProgressAnimationRate = 2;
            this.ClearBtn.ShowFocus = true;
            this.ClearBtn.ShowProgressAnimation = false;
            this.ClearBtn.ShowProgressAnimationVertical = true;
            this.ClearBtn.Size = new System.Drawing.Size(60, 48);
            this.ClearBtn.TabIndex = 4;
            this.ClearBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ClearBtn.TextMargin = 4;
            this.ClearBtn.TextXOffset = 0;
            this.ClearBtn.TextYOffset = 0;
            this.ClearBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ClearBtn_MouseUp);
            // 
            // LoadBtn
            // 
            this.LoadBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.LoadBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.LoadBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LoadBtn.BackColor = System.Drawing.Color.Transparent;
            this.LoadBtn.ButtonText = "Load";
            this.LoadBtn.ChangeCheckStateOnClick = true;
            this.LoadBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NEUTRAL;
            this.LoadBtn.Checked = false;
            this.LoadBtn.CheckSizeOffset = 0;
            this.LoadBtn.Clickable = true;
            this.LoadBtn.EnableCheckability = false;
            this.LoadBtn.EnableHoverAnimation = false;
            this.LoadBtn.EnableMouseButtonActionByKey = true;
            this.LoadBtn.FontSizeScale = 1F;
            this.LoadBtn.HoverAnimationRate = 30;
            this.LoadBtn.IsVirtualDisabled = false;
            this.LoadBtn.Location = new System.Drawing.Point(131, 430);
            this.LoadBtn.Margin = new System.Windows.Forms.Padding(2);
            this.LoadBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.OPEN_FILE;
            this.LoadBtn.MediaSymbolYOffset = 0;
            this.LoadBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.LoadBtn.Name = "LoadBtn";
            this.LoadBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.LoadBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.LoadBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.LoadBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.LoadBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.LoadBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.LoadBtn.ProgressAnimationRate = 2;
            this.LoadBtn.ShowFocus = true;
            this.LoadBtn.ShowProgressAnimation = false;
            this.LoadBtn.ShowProgressAnimationVertical = true;
            this.LoadBtn.Size = new System.Drawing.Size(60, 48);
            this.LoadBtn.TabIndex = 3;
            this.LoadBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.LoadBtn.TextMargin = 4;
            this.LoadBtn.TextXOffset = 0;
            this.LoadBtn.TextYOffset = 0;
            this.LoadBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LoadBtn_MouseUp);
            // 
            // SaveBtn
            // 
            this.SaveBtn.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.SaveBtn.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.SaveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveBtn.BackColor = System.Drawing.Color.Transparent;
            this.SaveBtn.ButtonText = "Save";
            this.SaveBtn.ChangeCheckStateOnClick = true;
            this.SaveBtn.CheckColorMode = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode.NEUTRAL;
            this.SaveBtn.Checked = false;
            this.SaveBtn.CheckSizeOffset = 0;
            this.SaveBtn.Clickable = true;
            this.SaveBtn.EnableCheckability = false;
            this.SaveBtn.EnableHoverAnimation = false;
            this.SaveBtn.EnableMouseButtonActionByKey = true;
            this.SaveBtn.FontSizeScale = 1F;
            this.SaveBtn.HoverAnimationRate = 30;
            this.SaveBtn.IsVirtualDisabled = false;
            this.SaveBtn.Location = new System.Drawing.Point(67, 430);
            this.SaveBtn.Margin = new System.Windows.Forms.Padding(2);
            this.SaveBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SAVE;
            this.SaveBtn.MediaSymbolYOffset = 0;
            this.SaveBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.SaveBtn.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.SaveBtn.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.SaveBtn.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.SaveBtn.OKCheckedColorStart = System.Drawing.Color.Green;
            this.SaveBtn.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.SaveBtn.ProgressAnimationRate = 2;
            this.SaveBtn.ShowFocus = true;
            this.SaveBtn.ShowProgressAnimation = false;
            this.SaveBtn.ShowProgressAnimationVertical = true;
            this.SaveBtn.Size = new System.Drawing.Size(60, 48);
            this.SaveBtn.TabIndex = 2;
            this.SaveBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.SaveBtn.TextMargin = 4;
            this.SaveBtn.TextXOffset = 0;
            this.SaveBtn.TextYOffset = 0;
            this.SaveBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SaveBtn_MouseUp);
            // 
            // ReadoutStatusBox
            // 
            this.ReadoutStatusBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReadoutStatusBox.ClipBoxLength = ((byte)(7));
            this.ReadoutStatusBox.Controls.Add(this.cProgressBar1);
            this.ReadoutStatusBox.FullBoxDrawing = true;
            this.ReadoutStatusBox.Location = new System.Drawing.Point(323, 432);
            this.ReadoutStatusBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ReadoutStatusBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.ReadoutStatusBox.Name = "ReadoutStatusBox";
            this.ReadoutStatusBox.Size = new System.Drawing.Size(314, 46);
            this.ReadoutStatusBox.TabIndex = 6;
            this.ReadoutStatusBox.TabStop = false;
            this.ReadoutStatusBox.Text = "Status";
            this.ReadoutStatusBox.TitleMiddlePosition = false;
            this.ReadoutStatusBox.TitleVerticalOffset = 0;
            // 
            // cProgressBar1
            // 
            this.cProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cProgressBar1.BackColor = System.Drawing.Color.Transparent;
            this.cProgressBar1.BarText = "";
            this.cProgressBar1.Location = new System.Drawing.Point(9, 18);
            this.cProgressBar1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cProgressBar1.Max = ((long)(1));
            this.cProgressBar1.Min = ((long)(0));
            this.cProgressBar1.MinimumSize = new System.Drawing.Size(0, 14);
            this.cProgressBar1.Name = "cProgressBar1";
            this.cProgressBar1.Position = ((long)(1));
            this.cProgressBar1.ProgressStatusPercent = false;
            this.cProgressBar1.ShowProgressStatus = false;
            this.cProgressBar1.Size = new System.Drawing.Size(296, 18);
            this.cProgressBar1.TabIndex = 0;
            // 
            // cSimulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.OptionsBtn);
            this.Controls.Add(this.SaveBtn);
            this.Controls.Add(this.LoadBtn);
            this.Controls.Add(this.ClearBtn);
            this.Controls.Add(this.CaptureBtn);
            this.Controls.Add(this.ReadoutStatusBox);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(MINIMUM_HEIGHT, 240);
            this.Name = "cSimulator";
            this.Size = new System.Drawing.Size(640, MINIMUM_WIDTH);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GearDataGridView)).EndInit();
            this.ReadoutStatusBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.PropertyGrid SelectedBallastsProperties;
		private System.Windows.Forms.ImageList BallastImageList;
		private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton SaveBtn;
		private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton LoadBtn;
		/// <summary>
		/// Runs in virtual mode: its cells hold no values of their own and are read through
		/// CellValueNeeded and written through CellValuePushed.
		/// </summary>
		private PelvoLia.DataGridView.cDataGridView GearDataGridView;
		private SkinDesign.PelvoLia.Button.cButton OptionsBtn;
		private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton ClearBtn;
		private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton CaptureBtn;
		private SkinDesign.PelvoLia.GroupBox.cGroupBox ReadoutStatusBox;
		private SkinDesign.PelvoLia.ProgressBar.cProgressBar cProgressBar1;
		#endregion
	}
}
