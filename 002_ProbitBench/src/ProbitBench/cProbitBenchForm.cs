/*
 * Runs the bench's main window: it boots the system, selects and connects to a device, starts the
 * tool applications, hosts them as tabs or floating windows, and saves everything again on close.
 * ProbitBenchForm_Load sets the order: InitSystem (EULA, folders, settings, communication
 * handler), then SelectProbit, InitApplications, ConnectToProbit, UpdateUsability and finally
 * ReorderTabs. The shared system state in cGlobalApplication decides the menu texts, the status
 * labels, which tools are usable and whether the session log stays open. m_settings holds one
 * cApplicationWindow entry per tool, indexed 0 to 11, and the Create*Window methods shape the
 * floating forms those entries build. FormClosing runs UninitApplications before UninitSystem, so
 * each tool's settings are stored before the communication handler is released.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using SupportLibrary.File;
using ProbitAPI;
using ProbitBench.ProbitFramework;
using ProbitBench.FalconFramework;

namespace ProbitBench
{
	// ###########################################################################
	// cProbitBenchForm (Application main form)
	public partial class cProbitBenchForm : SkinDesign.PelvoLia.Form.cForm
	{ 
	// ##########################################
	// ==== Constant definitions
		private const int HOOK_OFFSET = 3;
	
	// ##########################################
	// ==== Instances and variable definitions
	
		private ManualControl.cManualControl m_manual_control = new ManualControl.cManualControl();
		/// <summary>
		/// Each tool control is built by a field initializer, so all of them exist before the
		/// constructor body and InitializeComponent run. InitApplications later initializes them
		/// and hands them to the settings entries, which move these same instances between tabs and
		/// floating windows.
		/// </summary>
		private Navigator.cNavigator m_navigator = new Navigator.cNavigator();
		private Sniffer.cSniffer m_sniffer = new Sniffer.cSniffer();
		private Bitscope.cBitscope m_bitscope = new Bitscope.cBitscope();
		private Mediator.cMediator m_mediator = new Mediator.cMediator();
		/// <summary>
		/// The six mediator command panels load and store their own settings files under Config,
		/// not a file of the current profile as the tools above do.
		/// </summary>
		private Mediator.IEC_62386_102___Control_Gear.Address_Selection.Address_Selection
			m_mediator_gear_address_selection = new Mediator.IEC_62386_102___Control_Gear.Address_Selection.Address_Selection();
		private Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Arc_Power_Commands
			m_mediator_gear_arc_power = new Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Arc_Power_Commands();
		private Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Configuration_Commands_2
			m_mediator_gear_configuration = new Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Configuration_Commands_2();
		private Mediator.IEC_62386_102___Control_Gear.Query_Commands.Query_Commands
			m_mediator_gear_query = new Mediator.IEC_62386_102___Control_Gear.Query_Commands.Query_Commands();
		private Mediator.IEC_62386_102___Control_Gear.Special_Commands.Special_Commands
			m_mediator_gear_special = new Mediator.IEC_62386_102___Control_Gear.Special_Commands.Special_Commands();
        private Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Memory_Access_Commands
			m_mediator_gear_memory_access = new Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Memory_Access_Commands();

		private Sequences.cSequences m_sequences = new Sequences.cSequences();
		private Simulator.cSimulator m_simulator = new Simulator.cSimulator();

		/// <summary>
		/// The four mouse handlers pass form and tab panel mouse events to this control only while
		/// it is set.
		/// </summary>
		private PelvoLia.DiscControl.cDiscControl probit_disc = null;

		/// <summary>
		/// Created in InitSystem; SelectProbit reads the chosen device from it and falls through to
		/// the failed state without it.
		/// </summary>
		private Splashscreen.cSplashscreen m_splashscreen_form = null;
		/// <summary>
		/// The session log is opened under this id in ConnectToProbit and closed under it in
		/// UpdateConnectionState and UninitApplications, so all three calls must use the same
		/// value.
		/// </summary>
		private byte m_app_id = 0;

		/// <summary>
		/// Created in InitSystem. LoadDefaultSetting, LoadSetting, StoreSetting, UpdateUsability
		/// and the window handlers dereference it, so they depend on InitSystem having run first.
		/// </summary>
		private cBenchSetting m_settings = null;

		/// <summary>
		/// Created on the first InitApplications and kept afterwards; UninitApplications swaps in a
		/// new, stopped instance.
		/// </summary>
		private Timer m_update_status_timer = null;
        public static System.Threading.Thread m_load_thread = null;

		/// <summary>
		/// UpdateUsability uses this to show the KNX interface menu item when offline and for gears
		/// devices.
		/// </summary>
		private bool falcon_found = false;
		
		// ##########################################
		// ==== Functions

		public cProbitBenchForm()
		{
			// Must run first, because the renderer and the drop-down removal below work on the
			// designer-created MenuBar and its items.
			InitializeComponent();
			
		// ==== PelvoLia
			MenuBar.Renderer = new ToolStripProfessionalRenderer(new MyColors()); 

			// == Remove colour item
			MediatorMenuItem.DropDownItems.Remove(colourToolStripMenuItem);
		}

	// ========================================================
	// = Init / Uninit
	// ========================================================

		// Init system.
		public bool InitSystem()
		{
			// Uninit system.
			UninitSystem();

			// Set currect culture
			 System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			// Set PelvoLia rendering settings
			SkinDesign.PelvoLia.Form.cForm.m_force_old_style = cSystemProperties.OLD_STYLE_FORM;
			SkinDesign.PelvoLia.Form.cForm.m_force_fast_glow_fade = cSystemProperties.FAST_GLOW_FADE;
            // Both hover flags come from the one FAST_HOVER_ANIMATION setting, so exactly one of
            // them is true.
            SkinDesign.PelvoLia.AbstractButton.aAbstractButton.m_force_enable_hover_animation = !cSystemProperties.FAST_HOVER_ANIMATION;
            SkinDesign.PelvoLia.AbstractButton.aAbstractButton.m_force_disable_hover_animation = cSystemProperties.FAST_HOVER_ANIMATION;


			// Init system properties
			cSystemProperties.m_current_file_imported = "";

			// Init splash screen
			m_splashscreen_form = new Splashscreen.cSplashscreen(cSystemProperties.SUPPORTED_TEXT, cSystemProperties.NOT_SUPPORTED_TEXT);

			// Init settings handler
			m_settings = new cBenchSetting(this, TabPanel);

			// Init EULA
			bool eula_accepted = false;
			// Returns false only when a folder could not be created. A declined EULA still returns
			// true with eula_accepted false, so the two checks below handle separate exits.
			bool system_init = InitEULAAndFilesystem(ref eula_accepted);
			if(!system_init)
            {
                // Each return path from here on stops the loading window first.
                cLoadingWindow.StopThread();
				return false;
            }

			// If EULA not accepted
			if(!eula_accepted)
			{
				// ProbitBenchForm_Load closes the form without a message for this state.
				cGlobalApplication.ChangeSystemState(eSystemState.EULA_NOT_ACCEPTED);
                cLoadingWindow.StopThread();
                return false;
			}

			// Init probit com handler
			bool res;
			// The frameworks read the host references while the handler initialises them. The falcon
			// init runs inside and is ANDed into res, so a failing KNX init also fails the whole
			// system init, but only when the assembly is present.
			cGlobalApplication.m_main_gui = this;
			cGlobalApplication.m_probit_bench_form = this;
			cGlobalApplication.m_com_handler = new CommunicationHandler.cCommunicationHandler();
			res = cGlobalApplication.m_com_handler.Init();
			// Copied after Init so that it reflects the KNX init that runs inside it.
			falcon_found = cGlobalApplication.m_falcon_found;

            cLoadingWindow.StopThread();

			// On false, ProbitBenchForm_Load skips device selection and acts on whatever system
			// state is current.
			return res;
		}

		// Uninit system.
		public bool UninitSystem()
		{
			// Stop running test sequence, uninit the frameworks and the falcon KNX interface.
			if (cGlobalApplication.m_com_handler != null)
				cGlobalApplication.m_com_handler.Uninit();
			// Nulled so that the later null checks in this form, such as the log close in
			// UpdateConnectionState, skip the released handler.
			cGlobalApplication.m_com_handler = null;

            // Clean up garbage collector
            try
            {
                GC.Collect();
            }
            catch
            { }

			// Reports success on its only path; InitSystem does not read the result.
			return true;
		}
        
		// Init applications.
		public bool InitApplications()
		{
			// Update status timer.
			if(m_update_status_timer == null)
				m_update_status_timer = new Timer();
			// Stopped before the interval is set, so a timer that is already running restarts with
			// the new interval.
			m_update_status_timer.Stop();
			m_update_status_timer.Interval = 1000; // 1s.
			// The handler is added on each call. UninitApplications replaces the timer, so a later
			// call subscribes on a new instance.
			m_update_status_timer.Tick += new EventHandler(UpdateStatusTick);
			m_update_status_timer.Start();

			// Window
			this.Text = "ProbitBench";
			// Same minimum size that cBenchSetting.LoadWindow applies to this form.
			this.MinimumSize = new Size(1024, 768);


			// ===============================================
			// =-= Window customization
			// ===============================================
			
			// MenuBar customization.
			foreach(ToolStripItem tsi in MenuBar.Items)
			{
				// The type match is exact, so separators at the top level are skipped. Fonts reach
				// three levels, for example Mediator, then Address Selection, then its Show item.
				if(tsi.GetType() == typeof(ToolStripMenuItem))
				{
					tsi.Font = SkinDesign.cSkinDesign.ButtonFont;
					
					foreach(ToolStripItem tsi_2 in ((ToolStripMenuItem) tsi).DropDownItems)
					{
						// The drop-down font is set before the type test, so separators here get
						// it too, but only menu items are walked one level deeper.
						tsi_2.Font = SkinDesign.cSkinDesign.ButtonFont;
						
						if(tsi_2.GetType() == typeof(ToolStripMenuItem))
						{
							foreach(ToolStripItem tsi_3 in ((ToolStripMenuItem) tsi_2).DropDownItems)
							{
								tsi_3.Font = SkinDesign.cSkinDesign.ButtonFont;
							}
						}
					}
				}
			}

			foreach(ToolStripItem tsi in StatusBar.Items)
			{
				// Only status labels get the skin font.
				if(tsi.GetType() == typeof(ToolStripStatusLabel))
				{
					tsi.Font = SkinDesign.cSkinDesign.ButtonFont;
				}
			}

			// ===============================================

			// ===============================================
			// =-= Settings
			// ===============================================

			// Init hook for showing messages.
			// The hook strip sits under the menu bar, HOOK_OFFSET pixels in from the left edge; it
			// starts with its online panel disabled.
			m_manual_control.InitGUIHook(this, new Point(HOOK_OFFSET, MenuBar.Bottom), AnchorStyles.Top | AnchorStyles.Left);

			// Load default settings.
			LoadDefaultSetting();
			// Load settings.
			LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\probitbench.cfg");

			// ===============================================

			// ===============================================
			// = Manual control.
			// ===============================================


			// Init apps.
			// Every application reads its own settings file of the current profile in Init.
			cGlobalApplication.m_online_state_changed_notification = delegate { GoOfflineMenuItem_Click(this, EventArgs.Empty); };
			// Each tool gets the shared communication handler and a config file from the current
			// profile. The notification delegate above is assigned first, so it is in place when
			// Init runs.
			m_manual_control.Init(cGlobalApplication.m_com_handler, 64, cGlobalApplication.GetCurrentProfileConfigFile("manualcontrol.cfg"));

			// ===============================================

			// ===============================================
			// = Navigator.
			// ===============================================

			// Init apps.
			cGlobalApplication.m_import_file_notification = ImportNotification;
			// ImportNotification, set just above, receives both real log files to import and the
			// navigator's clear-sniffer marker.
			m_navigator.Init(cGlobalApplication.m_com_handler, 0, cGlobalApplication.GetCurrentProfileConfigFile("navigator.cfg"));

			// ===============================================

			// ===============================================
			// = Sequences.
			// ===============================================

			// Init apps.
			cGlobalApplication.m_test_running_notification = TestRunningNotification;
			// Times picked in the sequences list go to the sniffer as SelectLine(time, true,
			// true).
			cGlobalApplication.m_sequence_time_select_notification = SnifferSelectNotification;
			m_sequences.Init(cGlobalApplication.m_com_handler, 48, cGlobalApplication.GetCurrentProfileConfigFile("sequences.cfg"));
			// LoadData follows Init for sequences, sniffer and bitscope. The same calls run again
			// after every import, and for the bitscope also at each connect.
			m_sequences.LoadData();

			// ===============================================

			// ===============================================
			// = Simulator.
			// ===============================================

			// Init apps.
			m_simulator.Init(cGlobalApplication.m_com_handler, cGlobalApplication.GetCurrentProfileConfigFile("simulator.cfg"));
			
			// ===============================================

			// ===============================================
			// = Sniffer.
			// ===============================================

			// Init apps.
			cGlobalApplication.m_sniffer_time_select_notification = BitscopeSelectNotification;
			// Sniffer selections center the bitscope view, and bitscope selections go back to the
			// sniffer as SelectLine(time, false, false).
			m_sniffer.Init(cGlobalApplication.m_com_handler, 16, cGlobalApplication.GetCurrentProfileConfigFile("sniffer.cfg"));
			m_sniffer.LoadData();

			// ===============================================

			// ===============================================
			// = Bitscope.
			// ===============================================

			// Init apps.
			cGlobalApplication.m_bitscope_time_select_notification = SnifferBitscopeSelectNotification;
			m_bitscope.Init(cGlobalApplication.m_com_handler, cGlobalApplication.GetCurrentProfileConfigFile("bitscope.cfg"));
			m_bitscope.LoadData();

			// ===============================================

			// ===============================================
			// = Mediator.
			// ===============================================

			// Init instances.
			m_mediator.Init(cGlobalApplication.m_com_handler, 32);

			// The mediator loads its defaults before its file. Each command panel below repeats
			// Init, then defaults, then file, and UninitApplications stores them to the same paths
			// in reverse order.
			m_mediator.LoadDefaultSetting();
			m_mediator.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator.cfg");


			// Address selection.
			m_mediator_gear_address_selection.Init();

			m_mediator_gear_address_selection.LoadDefaultSetting();
			m_mediator_gear_address_selection.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_address_selection.cfg");


			// Arc power.
			m_mediator_gear_arc_power.Init();

			m_mediator_gear_arc_power.LoadDefaultSetting();
			m_mediator_gear_arc_power.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_arc_power.cfg");


			// Configuration.
			m_mediator_gear_configuration.Init();

			m_mediator_gear_configuration.LoadDefaultSetting();
			m_mediator_gear_configuration.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_configuration.cfg");


			// Query.
			m_mediator_gear_query.Init();

			m_mediator_gear_query.LoadDefaultSetting();
			m_mediator_gear_query.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_query.cfg");


			// Special.
			m_mediator_gear_special.Init();

			m_mediator_gear_special.LoadDefaultSetting();
			m_mediator_gear_special.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_special.cfg");


			// Memory Access.
			m_mediator_gear_memory_access.Init();

			m_mediator_gear_memory_access.LoadDefaultSetting();
			m_mediator_gear_memory_access.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_memory_access.cfg");

			// ===============================================

			// ===============================================
			// = cBenchSetting initialization.
			// ===============================================
			
			m_settings.m_app_window_list[1].SetApplication(m_navigator, "Navigator", ShowNavigatorMenuItem, CreateWindow);
			// The list index is the tab id and part of every saved key; for example, entry 4
			// stores 4_app_win_visible, so moving a tool to another index makes it read another
			// tool's saved state. Manual control gets no menu item and no create delegate, so
			// cApplicationWindow.CreateWindow returns at once for it and never builds a tab or
			// window.
			m_settings.m_app_window_list[0].SetApplication(m_manual_control, "Manual control", null, null); // No window
			// SetApplication marks each entry unusable. The first SetUsability(true) in
			// UpdateUsability therefore counts as a change and performs the initial creation,
			// which is skipped when the saved state marks the tool not visible.
			// SetUsability(false) on a fresh entry changes nothing.
			m_settings.m_app_window_list[4].SetApplication(m_sequences, "Sequences", ShowSequencesMenuItem, CreateWindow);
			m_settings.m_app_window_list[5].SetApplication(m_simulator, "Simulator", ShowSimulatorMenuItem, CreateWindow);
			m_settings.m_app_window_list[2].SetApplication(m_sniffer, "Sniffer", ShowSnifferMenuItem, CreateWindow);
			// Bitscope windows get a height floor from the bitscope control and cannot be
			// maximized; the other floating tools use CreateWindow.
			m_settings.m_app_window_list[3].SetApplication(m_bitscope, "Bitscope", ShowBitscopeMenuItem, CreateBitscopeWindow);
			
			// Mediator panels get windows with a fixed border, sized by their own create methods,
			// so the saved width and height are not applied to them.
			m_settings.m_app_window_list[6].SetApplication(m_mediator_gear_address_selection, "Address Selection", ShowMediatorAddressSelectionMenuItem, CreateMediatorGearAddressSelectionWindow);
			m_settings.m_app_window_list[7].SetApplication(m_mediator_gear_arc_power, "Arc Power Commands", ShowMediatorGearArcPowerMenuItem, CreateMediatorGearArcPowerWindow);
			m_settings.m_app_window_list[8].SetApplication(m_mediator_gear_configuration, "Configuration Commands", ShowMediatorGearConfigurationMenuItem, CreateMediatorGearConfigurationWindow);
			m_settings.m_app_window_list[9].SetApplication(m_mediator_gear_query, "Query Commands", ShowMediatorGearQueryMenuItem, CreateMediatorGearQueryWindow);
			m_settings.m_app_window_list[10].SetApplication(m_mediator_gear_special, "Special Commands", ShowMediatorGearSpecialMenuItem, CreateMediatorGearSpecialWindow);
			m_settings.m_app_window_list[11].SetApplication(m_mediator_gear_memory_access, "Memory Access Commands", ShowMediatorGearMemoryAccessMenuItem, CreateMediatorGearMemoryAccessWindow);

			// Returns false on its only path; ProbitBenchForm_Load does not read the result.
			return false;
		}

		// Uninit applications.
		public bool UninitApplications()
		{
			// Update status timer.
			if(m_update_status_timer != null)
			{
				m_update_status_timer.Stop();
				// The stopped timer keeps its Tick subscription. The next InitApplications reuses
				// this new instance, since it is non-null, and subscribes on it once.
				m_update_status_timer = new Timer(); // Prepare for new timer later on.
			}

			// ===============================================

			// Applications were never initialized, nothing to store.
			if (cGlobalApplication.m_current_system_state == eSystemState.UNKNOWN
				|| cGlobalApplication.m_current_system_state == eSystemState.EULA_NOT_ACCEPTED
				|| cGlobalApplication.m_current_system_state == eSystemState.ONLY_SYSTEM_INITIALIZED)
				return true;

			// = Mediator.
			m_mediator_gear_memory_access.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_memory_access.cfg");
			// Each panel's settings are stored before its Uninit, in the reverse of the order
			// InitApplications set them up.
			m_mediator_gear_memory_access.Uninit();

			m_mediator_gear_special.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_special.cfg");
			m_mediator_gear_special.Uninit();

			m_mediator_gear_query.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_query.cfg");
			m_mediator_gear_query.Uninit();

			m_mediator_gear_configuration.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_configuration.cfg");
			m_mediator_gear_configuration.Uninit();

			m_mediator_gear_arc_power.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_arc_power.cfg");
			m_mediator_gear_arc_power.Uninit();

			m_mediator_gear_address_selection.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator_102_address_selection.cfg");
			m_mediator_gear_address_selection.Uninit();

			m_mediator.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\mediator.cfg");
			m_mediator.Uninit();
			// SetOnline with the offline state is called after Uninit for each application, leaving
			// the UI offline if the form goes on to close.
			m_mediator.SetOnline(false);

			// = Bitscope
			m_bitscope.StoreSettingFile();
			// Each tool saves its settings file, shuts down, and is then set offline with
			// force_update false.
			m_bitscope.Uninit();
			m_bitscope.SetOnline(eSystemState.OFFLINE, false);

			// = Sniffer
			m_sniffer.StoreSettingFile();
			m_sniffer.Uninit(true);
			m_sniffer.SetOnline(eSystemState.OFFLINE, false);

			// = Simulator.
			m_simulator.StoreSettingFile();
			m_simulator.Uninit();
			m_simulator.SetOnline(eSystemState.OFFLINE, false);

			// = Sequences.
			m_sequences.StoreSettingFile();
			m_sequences.Uninit(true);
			m_sequences.SetOnline(eSystemState.OFFLINE, false);
			
			// = Navigator.
			m_navigator.StoreSettingFile();
			m_navigator.Uninit();
			m_navigator.SetOnline(eSystemState.OFFLINE, false);

			// = Manual control.
			m_manual_control.StoreSettingFile();
			m_manual_control.Uninit();
			m_manual_control.SetOnline(eSystemState.OFFLINE, false);



			// = MainForm (ProbitBench) properties
			StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\probitbench.cfg");



		// = Set probit state function
			cGlobalApplication.ChangeSystemState(eSystemState.UNKNOWN);

			// Probit clean up
			if (cGlobalApplication.m_com_handler != null)
				cGlobalApplication.m_com_handler.m_timestream_handler.CloseFilestream((int)m_app_id, cGlobalApplication.m_com_handler.GetCurrentTimestamp());

		// System settings
			cSystemSetting.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\system.cfg");
			// ===============================================

			return true;
		}


		// Show / fill / whatever EULA.
		public bool InitEULAAndFilesystem(ref bool eula_accepted)
		{
			// Load EULA if filesystem setup does not exist yet
			if (!System.IO.File.Exists(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\probitbench.cfg"))
			{
                // Hide splashscreen
                cLoadingWindow.StopThread();

				// Reset before the dialog, so a thrown exception or any non-OK result counts as
				// declined.
				eula_accepted = false;

				// Display EULA
				try
				{
					var eula = new cEULA();
					// The decline button is shown here; any dialog result other than OK leaves the
					// EULA unaccepted.
					eula.ShowDeclineBtn(true);
					if (eula.ShowDialog() == DialogResult.OK)
                        eula_accepted = true;
					eula.Close();
				}
				catch
				{
					eula_accepted = false;
				}

                // Resume splashscreen
                cLoadingWindow.StartThread(null);
            }
			else
				eula_accepted = true;

			// EULA not accepted, no need to do anything.
			if(!eula_accepted)
				return true;


		// Filesystem setup if file does not exist yet
			bool error = false;

			// Create folder "ProbitBench" if it does not exist
			if (!error && ! System.IO.Directory.Exists(cSystemProperties.m_application_path + "\\ProbitBench"))
			{
				// Folders are created parent first, and each step is skipped once an earlier one
				// has failed, so error marks the first failure and stops the rest.
				try
				{
					System.IO.Directory.CreateDirectory(cSystemProperties.m_application_path + "\\ProbitBench");
				}
				catch
				{
					error = true;
				}
			}

			// Create folder "ProbitBench\\Config" if it does not exist
			if (!error && ! System.IO.Directory.Exists(cSystemProperties.m_application_path + "\\ProbitBench\\Config"))
			{
				try
				{
					System.IO.Directory.CreateDirectory(cSystemProperties.m_application_path + "\\ProbitBench\\Config");
				}
				catch
				{
					error = true;
				}
			}

			// Create folder "ProbitBench\\Logs" if it does not exist
			if (!error && !System.IO.Directory.Exists(cSystemProperties.m_application_path + "\\ProbitBench\\Logs"))
			{
				try
				{
					System.IO.Directory.CreateDirectory(cSystemProperties.m_application_path + "\\ProbitBench\\Logs");
				}
				catch
				{
					error = true;
				}
			}

			// Create folder "ProbitBench\\Logs\\Sniffer" if it does not exist
			if (!error && !System.IO.Directory.Exists(cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Sniffer"))
			{
				try
				{
					System.IO.Directory.CreateDirectory(cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Sniffer");
				}
				catch
				{
					error = true;
				}
			}

			// Create folder "ProbitBench\\Logs\\Sequences" if it does not exist
			if (!error && !System.IO.Directory.Exists(cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Sequences"))
			{
				try
				{
					System.IO.Directory.CreateDirectory(cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Sequences");
				}
				catch
				{
					error = true;
				}
			}

			// Create folder "ProbitBench\\Logs\\Main" if it does not exist
			if (!error && !System.IO.Directory.Exists(cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Main"))
			{
				try
				{
					System.IO.Directory.CreateDirectory(cSystemProperties.m_application_path + "\\ProbitBench\\Logs\\Main");
				}
				catch
				{
					error = true;
				}
			}


		// ProbitBench application config reading and writing
			if (!error)
			{
				// Attempt reading
				if (!m_settings.LoadSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\probitbench.cfg"))
				{
					// If no file or unable to read it, use default data and write it to create a new file
					m_settings.LoadDefaultSetting();
					
					// When reading fails, defaults replace the file. system.cfg is written only if
					// that new file was written, while a successful read always rewrites
					// system.cfg.
					if (m_settings.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\probitbench.cfg"))
					{
						cSystemSetting.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\system.cfg");
					}
				}
				else
				{
					cSystemSetting.StoreSetting(cSystemProperties.m_application_path + "\\ProbitBench\\Config\\system.cfg");
				}
			}


			// Only folder failures make this false; failures to read or write the config files do
			// not.
			return !error;
		}

		// Load / store settings.
		public void LoadDefaultSetting()
		{
			// The defaults are applied to the live window and tab panel at once, not only to the
			// stored values.
			m_settings.LoadDefaultSetting();
			LoadSetting();
		}
		public void LoadSetting(string file)
		{
			// The file's values are applied to the window right after loading; the result of the
			// read is not checked here.
			m_settings.LoadSetting(file);
			LoadSetting();
		}
		public void StoreSetting(string file)
		{
			// Captures the current window and tab state before writing, so the file gets the live
			// geometry rather than the values last loaded.
			StoreSetting();
			m_settings.StoreSetting(file);
		}

		// Connect to probit if select is online
		public bool ConnectToProbit()
		{

			// Attempt connection  --  no probit, do not try to connect
			bool connected = false;

			// With no device chosen, nothing is cleared or opened, and the failure branch below
			// sets the state OFFLINE.
			if (cProbitFramework.cProbitDeviceInformation.m_current_probit_connection != null)
			{
				// Do startup stuff

				// Clear sniffer window.
				m_sniffer.Clear();

				// Clear sequences.
				m_sequences.Clear(true);

				// Setup bitscope #1
				m_bitscope.LoadData(); // Just to finalize it...

				// Connect to probit
					connected = cProbitFramework.Probit_ConnectToDevice(cProbitFramework.cProbitDeviceInformation.m_current_probit_connection);

				// Each online session is recorded to Logs\Main. The handler is cleared before the
				// log opens, so the log only holds this session; a connection without a log is not
				// kept.
				string log_file = "";
				// GetValidFilename builds a log name under the main log folder. If the connection
				// or that name fails, connected becomes false and the device is disconnected
				// below.
				if (connected && cFile.GetValidFilename(ref log_file, cSystemProperties.m_application_path + cSystemProperties.m_probit_bench_main_log_path, cSystemProperties.DEFAULT_RECORD_FILE_NAME, cSystemProperties.DEFAULT_RECORD_RAW_EXTENSION, true))
				{
					cGlobalApplication.m_com_handler.Clear();
					connected = cGlobalApplication.m_com_handler.m_timestream_handler.OpenFilestream(m_app_id, log_file, true, null);
				}
				else
					connected = false;
				if (!connected)
					cProbitFramework.Probit_DisconnectFromDevice();

				// Wait until system has refreshed.
				System.Threading.Thread.Sleep(1000);
			}
		
			// Failed
			if (!connected)
			{
				// The error box appears only while the state still reads online, that is, when a
				// device had been selected. Example: a device is chosen, the link or the log
				// fails, the message shows, the connection is cleared and the state becomes
				// OFFLINE.
				if (cGlobalApplication.IsSystemOnline())
				{
					// Connection failed, go offline
					SupportLibrary.MessageBox.cMessageBox.Show("The connection to your Probit device failed.\r\nThe application is starting in offline mode.", "ProbitBench error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				cProbitFramework.cProbitDeviceInformation.m_current_probit_connection = null;
				cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
			}

			// Passes the current state back in, re-applying it after either branch.
			cGlobalApplication.ChangeSystemState(cGlobalApplication.m_current_system_state);

			// Refresh usability
			UpdateConnectionState(true);

			// After the failure branch the state is OFFLINE, so the method returns true only for a
			// live connection with an open log.
			if (!cGlobalApplication.IsSystemOnline())
				return false;	// Failed to connect to Probit. Exit this function and run ProbitBench in offline mode instead

			return connected;
		}
		
		// Select probit device
		public bool SelectProbit(eSystemState failed_state, bool show_quit)
		{
			if (m_splashscreen_form != null)
			{
				// Cleared first, so any path that does not pick a connectable device leaves no
				// stale connection.
				cProbitFramework.cProbitDeviceInformation.m_current_probit_connection = null;
				m_splashscreen_form.m_show_quit = show_quit;

				// If okay pressed on dialog
				// The command line picks the device or the offline start only at start, where
				// quitting is offered.
				if (m_splashscreen_form.ShowDialogAutoConnect(show_quit ? cCommandLine.m_probitbench_auto_connect_comport : null, show_quit ? cCommandLine.m_probitbench_preselect_profile : null) == DialogResult.OK)
				{
					// If supported .NET framework
					if (m_splashscreen_form.m_supported_framework)
					{
						if (m_splashscreen_form.m_selected_probit != null)
						{
							// A probit is selected, check if it is connectable
							cProbitConnectionInfo selected_info = m_splashscreen_form.m_selected_probit;
							// A device that is not connectable leaves the connection null and the
							// state unchanged, and the method still returns true below.
							if (selected_info.IsConnectable)
							{
								// Store probit device information
								cProbitFramework.cProbitDeviceInformation.m_current_probit_connection = m_splashscreen_form.m_selected_probit;

								// Store substate
								if (!cProbitFramework.cProbitDeviceInformation.m_current_probit_connection.IsActive)
								{
									// The inactive substate is taken from the device's active flag,
									// the same flag the splash screen list shows.
									cGlobalApplication.ChangeSystemState(eSystemState.ONLINE_INACTIVE);
								}
								else
								{
									cGlobalApplication.ChangeSystemState(eSystemState.ONLINE_ACTIVE);
								}
							}
						}
						else
						{
							// No device selected, stay offline
							cProbitFramework.cProbitDeviceInformation.m_current_probit_connection = null;
							// Confirming without a device switches to OFFLINE and still returns
							// true.
							cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
						}

						// True means the dialog was confirmed on a supported framework, whichever
						// device outcome above applied.
						return true;
					}
				}
			}

			// A cancel, an unsupported framework or a missing splash form all set failed_state. At
			// startup this is ONLY_SYSTEM_INITIALIZED, which makes the Load handler close the
			// form; from Go online it is OFFLINE.
			cGlobalApplication.ChangeSystemState(failed_state);

			return false;
		}

		/// <summary>
		/// Picks menu visibility and per-tool usability from the state and the device kind. Online
		/// with a gears device hides the bitscope, the mediator panels and manual control; online
		/// with another device hides only the simulator and the KNX item; offline makes every tool
		/// usable. Each SetUsability call acts only when its value changes, showing or hiding the
		/// tool's window, tab and show item.
		/// </summary>
		public void UpdateUsability()
		{
			// Set application usability.
			if(cGlobalApplication.IsSystemOnline())
			{
				if(cProbitFramework.cProbitDeviceInformation.IsProbitGears())
				{
					// Gears.

					NavigatorMenuItem.Visible = true;
					SequencesMenuItem.Visible = true;
					SnifferMenuItem.Visible = true;
					SimulatorMenuItem.Visible = true;
					BitscopeMenuItem.Visible = false;
					MediatorMenuItem.Visible = false;
					KNXOptionsMenuItem.Visible = falcon_found;

					// The indexes match the table in InitApplications: 0 manual control, 1
					// navigator, 2 sniffer, 3 bitscope, 4 sequences, 5 simulator, 6 to 11 mediator
					// panels.
					m_settings.m_app_window_list[1].SetUsability(true);
					m_settings.m_app_window_list[0].SetUsability(false);
					m_settings.m_app_window_list[4].SetUsability(true);
					m_settings.m_app_window_list[5].SetUsability(true);
					m_settings.m_app_window_list[2].SetUsability(true);
					m_settings.m_app_window_list[3].SetUsability(false);

					m_settings.m_app_window_list[6].SetUsability(false);
					m_settings.m_app_window_list[7].SetUsability(false);
					m_settings.m_app_window_list[8].SetUsability(false);
					m_settings.m_app_window_list[9].SetUsability(false);
					m_settings.m_app_window_list[10].SetUsability(false);
					m_settings.m_app_window_list[11].SetUsability(false);
				}
				else
				{
					// Stormy.

					NavigatorMenuItem.Visible = true;
					SequencesMenuItem.Visible = true;
					SnifferMenuItem.Visible = true;
					SimulatorMenuItem.Visible = false;
					BitscopeMenuItem.Visible = true;
					MediatorMenuItem.Visible = true;
					KNXOptionsMenuItem.Visible = false;

					m_settings.m_app_window_list[1].SetUsability(true);
					m_settings.m_app_window_list[0].SetUsability(true);
					m_settings.m_app_window_list[4].SetUsability(true);
					m_settings.m_app_window_list[5].SetUsability(false);
					m_settings.m_app_window_list[2].SetUsability(true);
					m_settings.m_app_window_list[3].SetUsability(true);

					m_settings.m_app_window_list[6].SetUsability(true);
					m_settings.m_app_window_list[7].SetUsability(true);
					m_settings.m_app_window_list[8].SetUsability(true);
					m_settings.m_app_window_list[9].SetUsability(true);
					m_settings.m_app_window_list[10].SetUsability(true);
					m_settings.m_app_window_list[11].SetUsability(true);
				}
			}
			else
			{
				NavigatorMenuItem.Visible = true;
				SequencesMenuItem.Visible = true;
				SnifferMenuItem.Visible = true;
				SimulatorMenuItem.Visible = true;
				BitscopeMenuItem.Visible = true;
				MediatorMenuItem.Visible = true;
				KNXOptionsMenuItem.Visible = falcon_found;

				m_settings.m_app_window_list[1].SetUsability(true);
				m_settings.m_app_window_list[0].SetUsability(true);
				m_settings.m_app_window_list[4].SetUsability(true);
				m_settings.m_app_window_list[5].SetUsability(true);
				m_settings.m_app_window_list[2].SetUsability(true);
				m_settings.m_app_window_list[3].SetUsability(true);

				m_settings.m_app_window_list[6].SetUsability(true);
				m_settings.m_app_window_list[7].SetUsability(true);
				m_settings.m_app_window_list[8].SetUsability(true);
				m_settings.m_app_window_list[9].SetUsability(true);
				m_settings.m_app_window_list[10].SetUsability(true);
				m_settings.m_app_window_list[11].SetUsability(true);
			}

			// The tools keep their own usability too (the command-line auto-start and load ask it).
			m_sniffer.SetUsability(SnifferMenuItem.Available);
			// Available is read rather than Visible, because a ToolStripItem's Visible getter also
			// returns false while its parent is not shown, whereas Available returns the value
			// just set.
			m_bitscope.SetUsability(BitscopeMenuItem.Available);
			m_sequences.SetUsability(SequencesMenuItem.Available);
			m_simulator.SetUsability(SimulatorMenuItem.Available);
		}
#region Private Methods
        // Settings related.

		private void LoadSetting()
		{
			// Applies the stored geometry and tab state to the windows only; no file is touched.
			m_settings.LoadWindow();
		}
		private void StoreSetting()
		{
			m_settings.StoreWindow();
		}

		// Window related.
		private void ApplicationWindowClosing(object sender, FormClosingEventArgs e)
		{
			SkinDesign.PelvoLia.Form.cForm closing_window = null;

			if (sender == null)
				return;

			try
			{
				// A sender that is not a skin form throws on the cast, and the handler then leaves
				// without acting.
				closing_window = (SkinDesign.PelvoLia.Form.cForm) sender;
			}
			catch
			{
				closing_window = null;
				return;
			}

			// Find in application list.
			foreach(cBenchSetting.cApplicationWindow app_win in m_settings.m_app_window_list)
			{
				// A reference match finds the entry that owns the closing form; the close itself
				// is not cancelled.
				if(closing_window == app_win.m_window)
				{
					// CloseWindow stores the window geometry, marks the tool hidden and untabbed,
					// takes the hosted control out of the form so it can later be added to a new
					// tab or window, and sets the menu text to Show.
					app_win.CloseWindow();

					break;
				}
			}
		}
		private void ApplicationWindowSizeChanged(object sender, EventArgs e)
		{
			SkinDesign.PelvoLia.Form.cForm size_changing_window = null;

			if (sender == null)
				return;

			try
			{
				size_changing_window = (SkinDesign.PelvoLia.Form.cForm) sender;
			}
			catch
			{
				size_changing_window = null;
				return;
			}

			// Find in application list.
			foreach(cBenchSetting.cApplicationWindow app_win in m_settings.m_app_window_list)
			{
				if(size_changing_window == app_win.m_window)
				{
					// Records whether the floating window is now maximized, so StoreSetting saves
					// that state.
					app_win.UpdateMaximizeState();

					break;
				}
			}
		}

		// Update connection state; force_update makes the applications apply an unchanged state again.
		public void UpdateConnectionState(bool force_update)
		{
			// The three known states leave Go offline, Import and Quit enabled, and only OFFLINE
			// labels the item Go online. UNKNOWN and the other non-running states disable both Go
			// online and Import and leave only Quit.
			switch (cGlobalApplication.m_current_system_state)
			{
				case eSystemState.OFFLINE:
				{
					GoOfflineMenuItem.Enabled = true;
					GoOfflineMenuItem.Text = "Go online";
					ImportMenuItem.Enabled = true;
					QuitMenuItem.Enabled = true;
					
					UpdateStatus(false);
				}
				break;
				case eSystemState.ONLINE_INACTIVE:
				{
					GoOfflineMenuItem.Enabled = true;
					GoOfflineMenuItem.Text = "Go offline";
					ImportMenuItem.Enabled = true;
					QuitMenuItem.Enabled = true;
					
					UpdateStatus(false);
				}
				break;
				case eSystemState.ONLINE_ACTIVE:
				{
					GoOfflineMenuItem.Enabled = true;
					GoOfflineMenuItem.Text = "Go offline";
					ImportMenuItem.Enabled = true;
					QuitMenuItem.Enabled = true;
					
					UpdateStatus(false);
				}
				break;
				default:
				{
					GoOfflineMenuItem.Enabled = false;
					GoOfflineMenuItem.Text = "Go online";
					ImportMenuItem.Enabled = false;
					QuitMenuItem.Enabled = true;

					UpdateStatus(false);
				}
				break;
			}

			// The session log is closed whenever the bench is not online.
			if (!cGlobalApplication.IsSystemOnline() && cGlobalApplication.m_com_handler != null)
				cGlobalApplication.m_com_handler.m_timestream_handler.CloseFilestream((int)m_app_id, cGlobalApplication.m_com_handler.GetCurrentTimestamp());

			// Update app online states.
			m_manual_control.SetOnline(cGlobalApplication.m_current_system_state, force_update);
			m_navigator.SetOnline(cGlobalApplication.m_current_system_state, force_update);
			m_sniffer.SetOnline(cGlobalApplication.m_current_system_state, force_update);
			m_bitscope.SetOnline(cGlobalApplication.m_current_system_state, force_update);
			// The mediator takes a plain online flag instead of the state and the force flag.
			m_mediator.SetOnline(cGlobalApplication.IsSystemOnline());
			m_sequences.SetOnline(cGlobalApplication.m_current_system_state, force_update);
			m_simulator.SetOnline(cGlobalApplication.m_current_system_state, force_update);
		}

		// Update debug counters.
		public void UpdateDebugStatus()
		{
			// Puts the framework's debug text, prefixed with D:, in the last status label.
			ProbitClosedCallsStatus.Text = "D: " + cProbitFramework.GetDebugInformation();
		}
		
		// Update status bar.
		private void UpdateStatus(bool try_loading)
		{
			// try_loading changes only the OFFLINE text, and in the online branches the window
			// title mirrors the status label. UpdateStatusTick is called right after the switch so
			// the counters refresh at once instead of waiting up to one second for the timer.
			switch (cGlobalApplication.m_current_system_state)
			{
				case eSystemState.OFFLINE:
				{
					if(try_loading)
					{
						StatusLabel.Text = "Offline  -  loading...";
						this.Text = "ProbitBench  -  loading...";
					}
					else
					{
						StatusLabel.Text = "Offline  -  " + GetImportedFilename();
						this.Text = "ProbitBench  -  " + GetImportedFilename();
					}
				}
				break;
				case eSystemState.ONLINE_INACTIVE:
				{
					StatusLabel.Text = cProbitFramework.cProbitDeviceInformation.GetProbitName() + cSystemProperties.LAB_INACTIVE;
					this.Text = "ProbitBench  -  " + StatusLabel.Text;
				}
				break;
				case eSystemState.ONLINE_ACTIVE:
				{
					StatusLabel.Text = cProbitFramework.cProbitDeviceInformation.GetProbitName() + cSystemProperties.LAB_ACTIVE;
					this.Text = "ProbitBench  -  " + StatusLabel.Text;
				}
				break;
				default:
				{
					StatusLabel.Text = "Offline";
					this.Text = "ProbitBench";
				}
				break;
			}
			
			// Update status counters.
			UpdateStatusTick(null, null);
		}
		private string GetImportedFilename()
		{
			// An empty name means nothing was imported; otherwise only the file name is shown, for
			// example Logs\Main\run.raw gives run.raw.
			if(cSystemProperties.m_current_file_imported == "")
				return "No file imported";
				
			System.IO.FileInfo file_info = new System.IO.FileInfo(cSystemProperties.m_current_file_imported);
			return file_info.Name;
		}
		
		// Notifications.
		private void TestRunningNotification(bool test_running)
		{
			// While a test sequence runs, the mediator is forced offline and manual control is
			// told. Afterwards the mediator follows the system state again.
			if(test_running)
			{
				m_mediator.SetOnline(false);
				m_manual_control.SetTestsequenceRunning(true);
			}
			else
			{
				m_mediator.SetOnline(cGlobalApplication.IsSystemOnline());
				m_manual_control.SetTestsequenceRunning(false);
			}
		}
		private void SnifferSelectNotification(ulong time)
		{
			m_sniffer.SelectLine(time, true, true);
		}
		/// <summary>
		/// The navigator sends either a log to import or the CLEAR_SNIFFER marker in place of a
		/// file name; a real file goes through the same offline path as the Import menu.
		/// </summary>
		private void ImportNotification(string filename, object data)
		{
			// The navigator clears the sniffer before it loads events read from a device.
			if(filename == Navigator.cNavigator.CLEAR_SNIFFER)
			{
				m_sniffer.Clear();
				return;
			}
			// Go offline...
			if(cGlobalApplication.IsSystemOnline())
				GoOfflineMenuItem_Click(null,null);
			// Make sure we are in offline mode since we are zooming in imported file.
			if(!cGlobalApplication.IsSystemOnline() && cGlobalApplication.m_com_handler != null)
			{
				// If the user declines to disconnect, the state stays online and this block is
				// skipped, so nothing is imported.
				cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
				UpdateConnectionState(false); // Update UI only
				ImportFile(filename);
			}
		}
		/// <summary>
		/// Clears the time stream, sequences and sniffer, reads the file through a progress window,
		/// then reloads bitscope, sniffer and sequences from whatever the handler holds. A true
		/// result from Read records the file as imported. False or an exception clears the data
		/// again, resets the imported name and reports an error unless the user aborted.
		/// </summary>
		private void ImportFile(string filename)
		{
			// Make sure we are in offline mode since we are cleaning up & reading logs & filling sniffer.
			if(!cGlobalApplication.IsSystemOnline() && cGlobalApplication.m_com_handler != null)
			{
				// Clean up TimeStream.
				cGlobalApplication.m_com_handler.Clear();
		
				// Clean up.
				m_sequences.Clear(true);
				m_sniffer.Clear();
				
				// Shows the loading text in the status bar and title while the read runs.
				UpdateStatus(true);
				 
				// Read log.
				bool suppress_error_msg = false;
				ProbitBench.cProgressWindow window = new cProgressWindow();
				try
				{
					suppress_error_msg = window.Read(cGlobalApplication.m_com_handler, filename, 0);
				}
				catch
				{
					suppress_error_msg = false;
				}
				if(suppress_error_msg)
				{
					// Set imported file name.
					cSystemProperties.m_current_file_imported = filename;

					// Finalize stuff.
					m_bitscope.LoadData();
					m_sniffer.LoadData();
					m_sequences.LoadData();
					
					UpdateStatus(false);
				}
				else
				{
					// Clear data.
					cGlobalApplication.m_com_handler.Clear();
					cSystemProperties.m_current_file_imported = "";
					
					// Finalize stuff.
					m_bitscope.LoadData();
					m_sniffer.LoadData();
					m_sequences.LoadData();

					UpdateStatus(false);

					if(!window.IsAborted())
						SupportLibrary.MessageBox.cMessageBox.Show("Unable to import file or invalid file name / path.", "Import error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		private void BitscopeSelectNotification(ulong time)
		{
			try
			{
				// Convert.ToInt64 throws for values above Int64.MaxValue, for example 2^63, and
				// the catch then leaves the view where it is.
				Int64 time_comp = Convert.ToInt64(time);
				m_bitscope.CenterView(time_comp);
			}
			catch
			{}
		}
		private void SnifferBitscopeSelectNotification(ulong time)
		{
			m_sniffer.SelectLine(time, false, false);
		}

		// Create / destroy windows for applications.
		private void CreateWindow(cBenchSetting.cApplicationWindow app)
		{
			// Runs through the create delegate only when cApplicationWindow has just made a new
			// form, before it sets location and window state and adds the control, so the handlers
			// below are attached once per form.
			if(app == null)
				return;

			if(app.m_window != null)
			{
				app.m_window.MinimumSize = new Size(640, 480);
				// Restores the saved floating size; the 640 by 480 minimum raises any smaller
				// saved value.
				app.m_window.Size = new Size(app.m_width, app.m_height);
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can be manipulated.
				app.m_window.MaximizeBox = true;
			}
		}
		/// <summary>
		/// Same as CreateWindow, except that the height floor follows the bitscope control and
		/// maximizing is turned off.
		/// </summary>
		private void CreateBitscopeWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// The minimum height is the bitscope's minimum plus the form padding plus the
				// non-client height. Example: bitscope minimum 400, padding 0, and Size.Height 480
				// with ClientSize.Height 450 give 400 + 0 + 30 = 430.
				app.m_window.MinimumSize = new Size(640, m_bitscope.MinimumSize.Height + app.m_window.Padding.Vertical + (app.m_window.Size.Height - app.m_window.ClientSize.Height) );
				// The saved size is applied after the floor, so a smaller saved height is raised
				// to it.
				app.m_window.Size = new Size(app.m_width, app.m_height);
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}
		/// <summary>
		/// Mediator windows ignore the saved width and height, and FixedSingle keeps the user from
		/// resizing them.
		/// </summary>
		private void CreateMediatorGearAddressSelectionWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// Static window.
				app.m_window.Size = new Size(344, 342);
				app.m_window.FormBorderStyle = FormBorderStyle.FixedSingle;

				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}
		/// <summary>
		/// The remaining mediator windows use AutoSize with GrowAndShrink and a starting
		/// ClientSize, so each form fits its content; only the client size differs between them.
		/// </summary>
		private void CreateMediatorGearArcPowerWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// Static window.
				app.m_window.AutoSize = true;
                app.m_window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				app.m_window.ClientSize = new Size(322, 362);
				app.m_window.FormBorderStyle = FormBorderStyle.FixedSingle;
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}
		private void CreateMediatorGearConfigurationWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// Static window.
				app.m_window.AutoSize = true;
                app.m_window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				app.m_window.ClientSize = new Size(374, 647);
				app.m_window.FormBorderStyle = FormBorderStyle.FixedSingle;
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}
		private void CreateMediatorGearQueryWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// Static window.
				app.m_window.AutoSize = true;
                app.m_window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				app.m_window.ClientSize = new Size(358, 680);
				app.m_window.FormBorderStyle = FormBorderStyle.FixedSingle;
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}
		private void CreateMediatorGearSpecialWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// Static window.
				app.m_window.AutoSize = true;
                app.m_window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				app.m_window.ClientSize = new Size(255, 521);
				app.m_window.FormBorderStyle = FormBorderStyle.FixedSingle;
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}
		private void CreateMediatorGearMemoryAccessWindow(cBenchSetting.cApplicationWindow app)
		{
			if(app == null)
				return;

			if(app.m_window != null)
			{
				// Static window.
				app.m_window.AutoSize = true;
                app.m_window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                app.m_window.ClientSize = new Size(786, 326);
				app.m_window.FormBorderStyle = FormBorderStyle.FixedSingle;
				
				// Add listeners.
				app.m_window.SizeChanged += new EventHandler(ApplicationWindowSizeChanged);
				app.m_window.FormClosing += new FormClosingEventHandler(ApplicationWindowClosing);
				
				// Make sure window can not be maximized.
				app.m_window.MaximizeBox = false;
			}
		}

		// Form Load/Close.
		private void ProbitBenchForm_Load(object sender, EventArgs e)
		{
			// Init system.
			bool init_system = InitSystem();

			// If system initialized
			if (init_system)
			{
				// Select probit device
				SelectProbit(eSystemState.ONLY_SYSTEM_INITIALIZED, true);
			}

			// Mutually exclusive.
			switch (cGlobalApplication.m_current_system_state)
			{
				// Only UNKNOWN gets an error box; a declined EULA and a cancelled device selection
				// close without one.
				case eSystemState.UNKNOWN:
					SupportLibrary.MessageBox.cMessageBox.Show("The application initialization failed.", "ProbitBench error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					Close();
					break;
				case eSystemState.EULA_NOT_ACCEPTED:
					Close();
					break;
				case eSystemState.ONLY_SYSTEM_INITIALIZED:
					Close();
					break;
				// Every other state, online or OFFLINE, continues into the full startup.
				default:
					// Init applications.
					InitApplications();

					// Try to connect to Probit.
					ConnectToProbit();

					// Set app usability.
					UpdateUsability();

					// Tabs are sorted only once UpdateUsability has created them, because the saved
					// order refers to tab ids.
					m_settings.ReorderTabs();
					// Selects the first tab after reordering, which replaces the active tab that
					// ReorderTabs restored from the saved settings.
					TabPanel.ActiveTab = 0;

					// The applications act on their command line options once the bench is ready.
					if (cGlobalApplication.m_probit_bench_is_ready_event != null)
						cGlobalApplication.m_probit_bench_is_ready_event();
					break;
			}
		}
		/// <summary>
		/// Applications are stopped before the system because their shutdown still uses the
		/// communication handler, for instance to close the session log, and UninitSystem then
		/// releases that handler.
		/// </summary>
		private void ProbitBenchForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Uninit applications.
			UninitApplications();

			// Uninit system.
			UninitSystem();
		}

	// = Menu commands.
		private void QuitMenuItem_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, so quitting goes through the same shutdown as the window's
			// close box.
			Close();
		}

		/// <summary>
		/// Same offline step as ImportNotification; declining the disconnect leaves the bench
		/// online and skips the file dialog.
		/// </summary>
		private void ImportMenuItem_Click(object sender, EventArgs e)
		{
			// Go offline...
			if(cGlobalApplication.IsSystemOnline())
				GoOfflineMenuItem_Click(null,null);
			// Make sure we are in offline mode since we are cleaning up & reading logs & filling sniffer.
			if(!cGlobalApplication.IsSystemOnline() && cGlobalApplication.m_com_handler != null)
			{
				// Make sure we know its offline...
				cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
				UpdateConnectionState(false);
				
				// Ignore timestram stuff
				cProbitFramework.Probit_MuteStreamLostTimeout(true);
				// The stream-lost timeout is muted only while the modal file dialog is open.
				DialogResult res = OpenFileDlg.ShowDialog();
				cProbitFramework.Probit_MuteStreamLostTimeout(false);

				if(res == DialogResult.OK)
					ImportFile(OpenFileDlg.FileName);
			}
		}
		/// <summary>
		/// Toggles the connection. When online, it asks before going OFFLINE. When offline, it
		/// prepares the handler, shows device selection without quit or command-line options, then
		/// connects, or returns the handler to offline mode when nothing online was chosen.
		/// </summary>
		private void GoOfflineMenuItem_Click(object sender, EventArgs e)
		{
			if(cGlobalApplication.IsSystemOnline())
			{
				// Make offline.

			// Warning message, ask whether to disconnect
				DialogResult ans = SupportLibrary.MessageBox.cMessageBox.Show("You are currently connected to a Probit device.\r\nDo you want to disconnect?", "ProbitBench",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				
				// If yes
				if (ans == DialogResult.Yes)
				{
					// UpdateConnectionState also closes the session log here, and UpdateUsability
					// then makes every tool usable again.
					cGlobalApplication.ChangeSystemState(eSystemState.OFFLINE);
					UpdateConnectionState(false);
					UpdateUsability();
				}
			}
			else
			{
				// Things that have to be "uninitialized" when offline
				if (cGlobalApplication.m_com_handler != null)
                    cGlobalApplication.m_com_handler.GoOnline();

				// Display probit device selection window
				SelectProbit(eSystemState.OFFLINE, false);

				// If selected a probit and connected to it
				if (cGlobalApplication.IsSystemOnline())
				{
					ConnectToProbit();
					// Usability is recomputed after connecting because the device kind decides
					// which tools stay usable.
					UpdateUsability();
				}
				else
				{
					// Things that have to be "uninitialized" when offline
					if (cGlobalApplication.m_com_handler != null)
                        cGlobalApplication.m_com_handler.GoOffline();
				}
			}
		}
		
		/// <summary>
		/// Builds the info text from the software version and, when online, the device name,
		/// firmware, initialization date and id, then shows it in a modal window; display errors
		/// are ignored.
		/// </summary>
		private void InfoMenuItem_Click(object sender, EventArgs e)
		{
			// Setup text.
			string str = "";
			str += "Software:\r\n";
			str += "   " + cSystemProperties.SOFTWARE_VERSION_TEXT + "\r\n";
			str += "\r\n";

			// Get info.
			if (cGlobalApplication.IsSystemOnline())
			{
				// Show probit device information
				str += "Hardware:\r\n";
				
				str += "   " + cProbitFramework.cProbitDeviceInformation.GetProbitName() + "\r\n";
				str += "   " + cProbitFramework.cProbitDeviceInformation.Name + "\r\n";
				
				str += "   Firmware version " + cProbitFramework.cProbitDeviceInformation.FWVersion + "\r\n";
				str += "   Initialization date = " + cProbitFramework.cProbitDeviceInformation.Date + "\r\n";
				str += "   Device ID = " + cProbitFramework.cProbitDeviceInformation.m_hw_id;
			}
			else
			{
				// Offline.
				str += "Hardware:\r\n";
				str += "   Offline";
			}
			
			// Disp.
			try
			{
				cInfoWindow info_window = new cInfoWindow();
				info_window.ShowCancelBtn(false);
				info_window.SetText(str, "Information");
				info_window.ShowDialog();
				info_window.Close();
			}
			catch
			{}
		}

		private void EULAMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				var eula = new cEULA();
				// Shown without a decline button here; any failure is ignored.
				eula.ShowDeclineBtn(false);
				eula.ShowDialog();
				eula.Close();
			}
			catch
			{}
		}

		private void MenuBar_Paint(object sender, PaintEventArgs e)
		{
			Graphics g_graph = e.Graphics;
			Rectangle paint_area = MenuBar.ClientRectangle;
			// Growing by one pixel on each side covers the strip's border; for example, a 634 by
			// 24 area at (0,0) becomes 636 by 26 at (-1,-1).
			paint_area.Inflate(1,1);

			// ==== Look
			// Base
			SkinDesign.cSkinDesign.DrawBackground(g_graph, paint_area,
				SkinDesign.cSkinDesign.ButtonBaseStartColor, SkinDesign.cSkinDesign.ButtonBaseStopColor,
				0, null, 127);
			// Highlight
			SkinDesign.cSkinDesign.DrawHighlight(g_graph, paint_area,
				SkinDesign.cSkinDesign.ButtonHighlightStartColor, SkinDesign.cSkinDesign.ButtonHighlightStopColor,
				0, null, 150, 12);
			// Glow
			SkinDesign.cSkinDesign.DrawGlow(g_graph, paint_area,
				SkinDesign.cSkinDesign.ButtonGlowStartColor, SkinDesign.cSkinDesign.ButtonGlowStopColor, 
				0, null, 255, 0);
		}

		/// <summary>
		/// Empty handler; the constructor removes this item from the Mediator menu.
		/// </summary>
		private void colourToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		// Mouse events for disc control dragging
		private void cProbitBenchForm_MouseDown(object sender, MouseEventArgs e)
		{
			// The designer wires these four handlers to both the form and TabPanel, so mouse
			// events on either reach the disc control when it is set.
			if (probit_disc != null)
				probit_disc.ParentMouseDown(e);
		}
		private void cProbitBenchForm_MouseUp(object sender, MouseEventArgs e)
		{
			if (probit_disc != null)
				probit_disc.ParentMouseUp(e);
		}
		private void cProbitBenchForm_MouseMove(object sender, MouseEventArgs e)
		{
			if (probit_disc != null)
				probit_disc.ParentMouseMove(e);
		}
		private void cProbitBenchForm_MouseClick(object sender, MouseEventArgs e)
		{
			if (probit_disc != null)
				probit_disc.ParentMouseClick(e);
		}

		// Update status counters.
		private void UpdateStatusTick(object sender, EventArgs e)
		{
			// Checksum errors, sync counter.
			switch(cGlobalApplication.m_current_system_state)
			{
				// Checksum and sync counters appear only in the two online states, and only with a
				// handler present, as E: errors (sync), for example E: 3 (120); every other case
				// clears the label.
				case eSystemState.ONLINE_INACTIVE:
				{
					if(cGlobalApplication.m_com_handler != null)
						ChecksumErrorStatus.Text = "E: " + cProbitFramework.Probit_GetChecksumErrors() + " (" + cProbitFramework.Probit_GetSyncCounter() + ")";
					else
						ChecksumErrorStatus.Text = "";
				}
				break;
				case eSystemState.ONLINE_ACTIVE:
				{
					if(cGlobalApplication.m_com_handler != null)
						ChecksumErrorStatus.Text = "E: " + cProbitFramework.Probit_GetChecksumErrors() + " (" + cProbitFramework.Probit_GetSyncCounter() + ")";
					else
						ChecksumErrorStatus.Text = "";
				}
				break;
				default:
				{
					ChecksumErrorStatus.Text = "";
				}
				break;
			}

			// Commands, closed calls.
			switch(cGlobalApplication.m_current_system_state)
			{
				// The command counters follow the same rule, shown as C: commands (closed calls).
				case eSystemState.OFFLINE:
				{
					ProbitCommandsStatus.Text = "";
				}
				break;
				case eSystemState.ONLINE_INACTIVE:
				{
					if(cGlobalApplication.m_com_handler != null)
						ProbitCommandsStatus.Text = "C: " + cGlobalApplication.m_com_handler.GetNumberOfCommands() + " (" + cGlobalApplication.m_com_handler.GetNumberOfClosedCalls() + ")";
					else
						ProbitCommandsStatus.Text = "";
				}
				break;
				case eSystemState.ONLINE_ACTIVE:
				{
					if(cGlobalApplication.m_com_handler != null)
						ProbitCommandsStatus.Text = "C: " + cGlobalApplication.m_com_handler.GetNumberOfCommands() + " (" + cGlobalApplication.m_com_handler.GetNumberOfClosedCalls() + ")";
					else
						ProbitCommandsStatus.Text = "";
				}
				break;
				default:
				{
					ProbitCommandsStatus.Text = "";
				}
				break;
			}
		}
        #endregion

        /// <summary>
        /// If either KNX connection is open, the user must confirm. Yes closes both connections; no
        /// skips the settings dialog entirely.
        /// </summary>
        private void KNXOptionsMenuItem_Click(object sender, EventArgs e)
        {
            bool ok = true;
            if(cFalconFramework.Falcon_IsConnectedGroup() || cFalconFramework.Falcon_IsConnectedMemoryAndProperty())
            {
				
				DialogResult res = SupportLibrary.MessageBox.cMessageBox.Show("This will close active KNX connections. Do you want to proceed?", "KNX", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if(res == DialogResult.Yes)
                {
                    // Disconnect
                    cFalconFramework.Falcon_DisconnectFromDeviceGroup();
                    cFalconFramework.Falcon_DisconnectFromDeviceMemoryAndProperty();
                }
                else
                {
                    // Do nothing
                    ok = false;
                }
            }

            if (ok)
            {
                // Can change KNX settings
                Dialogs.cCommunicationDialog dialog = new Dialogs.cCommunicationDialog();
                // The communication dialog opens modally only after any open KNX connections were
                // closed or when none existed.
                dialog.ShowDialog();
            }
        }
	}
	// ###########################################################################
}
