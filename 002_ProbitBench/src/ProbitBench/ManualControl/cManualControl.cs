/*
 * Runs a manual-control panel for a Probit tester. The buttons live in a separate
 * cManualControlGUIHook, and this control wires their MouseUp events to PBInterface commands,
 * copies device data back into button states, tracks the bus line state from received frame
 * events, and saves and loads panel settings. The constructor builds the hook, timers and
 * decoupled callback wrappers and loads default settings. Init then registers the wrappers with
 * the communication handler and the probit and measurement frameworks, and InitGUIHook places the
 * hook inside a parent control. SetOnline enables buttons by device type, and Uninit deregisters.
 * The tri-state m_dali_shortage, the cGlobalProbit mode flags and the shared cProbitDeviceData are
 * read and written across most methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SupportLibrary.Safe;
using SupportLibrary.AsyncCall;
using SupportLibrary.MessageBox;
using ProbitConstants.Tag.Defines;
using ProbitConstants.Probit.Defines;

using SkinDesign.PelvoLia.MediaCheckButton;

using ProbitBench.ProbitFramework;
using ProbitBench.WrapperFramework;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.DRS;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitBench.MeasurementFramework;

using ProbitConstants.TimeElement;

namespace ProbitBench.ManualControl
{
    /// <summary>
    /// Summary description for cManualControl.
    /// </summary>
    internal class cManualControl : System.Windows.Forms.UserControl
	{        
        /// <summary>
        /// Texts for the bus line button. SYS_FAILURE is always drawn red, IDLE green and ACTIVE
        /// yellow. UNKNOWN is drawn whenever the line state is not known, including when the bus
        /// terminal is disconnected on a lab device.
        /// </summary>
        private const string SYS_FAILURE = "Sys. failure";
        private const string IDLE = "Idle";
        private const string ACTIVE = "Active";
        public const string UNKNOWN = "Disconnected";
        /// <summary>
        /// Appended to the connection-state text only in ONLINE_ACTIVE while
        /// test_running_led_active is set. The leading CR/LF puts it on its own line under the
        /// device name.
        /// </summary>
        private const string TEST_RUNNING = "\r\nruns tests";

        /// <summary>
        /// Applied as MinimumSize in the constructor, the same values the designer code sets.
        /// </summary>
        public const int MINIMUM_WIDTH = 320;
        public const int MINIMUM_HEIGHT = 240;

        /// <summary>
        /// Milliseconds between an "Active" frame starting m_dali_idle_return_timer and
        /// DaliBusIdleTick redrawing the idle state. For example, a TE_FRAME_39_RX frame shows
        /// Active, and 500 ms later the button returns to Idle if m_dali_shortage is still false.
        /// </summary>
        private const int BUS_IDLE_CHECK_INTERVAL = 500;

        private const int MEASUREMENT_UPDATE_INTERVAL = 1000;
        /// <summary>
        /// Milliseconds the luxmeter timer waits after a measurement update before
        /// LuxmeterUpdateTick redraws the reading. This is the length of the yellow highlight set
        /// in ManualControlMeasurementUpdateCallback.
        /// </summary>
        private const int MEASUREMENT_CHECK_INTERVAL = 500;

        private const bool USE_PERIODIC_MEASURMENT = false;

        /// <summary>
        /// Set only by Init with a non-null handler and cleared by Uninit. Its non-null value is
        /// the test for "initialised" in Uninit and SetBPSVoltageAndBPSCurrentLimitAndLowLevel.
        /// </summary>
        private cCommunicationHandler m_com_handler;
        /// <summary>
        /// Application id passed to every PBInterface command and used as the key for
        /// AddApplication, RemoveApplication and application sessions.
        /// </summary>
        private byte m_app_id;        
        /// <summary>
        /// Written by SetUsability and returned by IsUsable. The rest of this class does not read
        /// it.
        /// </summary>
        private bool m_usability;

        /// <summary>
        /// Settings record. LoadSettingFile fills it from defaults and then the file, and
        /// StoreSetting copies the live state back into it.
        /// </summary>
        private cManualControlSetting m_settings;
        /// <summary>
        /// Null until Init supplies a path. While it is null, LoadSettingFile uses defaults only
        /// and StoreSettingFile keeps values in memory without writing.
        /// </summary>
        private string m_settings_file_name_path;

        /// <summary>
        /// Time stream fetched from the communication handler in Init. It is reset to null whenever
        /// the handler is dropped.
        /// </summary>
        private cTimeStream m_triggeredstream;

        /// <summary>
        /// Each wrapper binds one handler below to this control. Its Callback member is what is
        /// registered with the communication handler or the frameworks, and Start and
        /// StopAndClearDecoupling switch delivery on and off.
        /// </summary>
        private cDecoupledCallback m_dali_callback;
        private cDecoupledCallback m_special_callback;
        private cDecoupledCallback m_measurement_update_callback;
        private cDecoupledCallback m_device_data_update_callback;
        private cDecoupledCallback m_transmitter_parameters_change_callback;

        /// <summary>
        /// Panel holding every button, box and the signal form. It is created in the constructor
        /// but has no parent until InitGUIHook adds it to one.
        /// </summary>
        private cManualControlGUIHook m_gui_hook;

        /// <summary>
        /// One-shot timer. It is started only when a frame puts the bus line display into the
        /// Active state, and every handler stops it on its first tick.
        /// </summary>
        private Timer m_dali_idle_return_timer;
        /// <summary>
        /// Bus line state shared by the frame callback, the idle tick and SetDALILineButtonText.
        /// Null means unknown (at start and after going offline), true means a failure frame was
        /// seen, and false means the line is idle or active.
        /// </summary>
        private bool? m_dali_shortage;

        /// <summary>
        /// One-shot timer that refreshes the luxmeter text after a measurement update.
        /// </summary>
        private Timer m_luxmeter_update_timer;

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;

        /// <summary>
        /// Tooltips whose texts are replaced at run time by SetLuxmeterText and
        /// SetConnectionStateText. toolTip1 keeps the fixed texts set in the constructor.
        /// </summary>
        private ToolTip luxmeter_dynamic_tooltips;
        private ToolTip probit_dynamic_tooltips;

        /// <summary>
        /// Last state applied by SetOnline, which compares against it to skip repeated calls.
        /// </summary>
        private eSystemState m_online = eSystemState.OFFLINE;
        /// <summary>
        /// Read fresh from cProbitFramework on each access. Every button handler checks it for null
        /// before sending a command, so with no interface nothing is sent.
        /// </summary>
        private cProbitInterface PBInterface
        {
            get
            {                
                return cProbitFramework.PBInterface;
            }
        }

		/// <summary>
		/// Builds the hook, wires events and timers, loads default settings and draws the offline
		/// layout. No device communication happens until Init is called.
		/// </summary>
		public cManualControl()
		{
            // Creates components and the three tooltip objects used below, so it must run before
            // any SetToolTip call.
            InitializeComponent();

            // Double buffering together with AllPaintingInWmPaint and ResizeRedraw makes the
            // control repaint fully on resize, with painting routed through WM_PAINT.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            // The wrappers are created here but not started. Init starts them after registering
            // their Callback delegates.
            m_dali_callback = new cDecoupledCallback(ManualControlDaliCallback, this);
            m_special_callback = new cDecoupledCallback(ManualControlSpecialCallback, this);
            m_measurement_update_callback = new cDecoupledCallback(ManualControlMeasurementUpdateCallback, this);
            m_device_data_update_callback = new cDecoupledCallback(ManualControlDeviceDataUpdateCallback, this);
            m_transmitter_parameters_change_callback = new cDecoupledCallback(ManualControlTransmitterParametersChangeCallback, this);

            m_gui_hook = new cManualControlGUIHook();

            // Handlers use MouseUp and read Checked at that moment as the state the user asked
            // for. Setting Checked from code, as UpdateGUIProbit does, therefore never sends a
            // command.
            m_gui_hook.PowerOnDUTButton.MouseUp += new System.Windows.Forms.MouseEventHandler(PowerOnDUTBtn_MouseUp);

            // AC and DC share one handler, which tells them apart by the button Name "ACBtn".
            m_gui_hook.ACButton.MouseUp += new System.Windows.Forms.MouseEventHandler(ACDCBtn_MouseUp);
            m_gui_hook.DCButton.MouseUp += new System.Windows.Forms.MouseEventHandler(ACDCBtn_MouseUp);

            // The signal form calls this delegate with nullable low level, BPS voltage and BPS
            // current limit. A null argument means that value is not sent.
            m_gui_hook.SignalFormControl.SetDelegates(SetBPSVoltageAndBPSCurrentLimitAndLowLevel);

            // Both edition buttons go to one handler, which tells them apart by the Name
            // "Edition1Btn".
            m_gui_hook.Edition1Button.MouseUp += new System.Windows.Forms.MouseEventHandler(EditionXBtn_MouseUp);
            m_gui_hook.Edition2Button.MouseUp += new System.Windows.Forms.MouseEventHandler(EditionXBtn_MouseUp);

            // Single and multi master share one handler, which tells them apart by the Name
            // "SingleMasterBtn".
            m_gui_hook.SingleMasterButton.MouseUp += new System.Windows.Forms.MouseEventHandler(TransmitterAnalysisBtn_MouseUp);
            m_gui_hook.MultiMasterButton.MouseUp += new System.Windows.Forms.MouseEventHandler(TransmitterAnalysisBtn_MouseUp);

            m_gui_hook.BusConnectButton.MouseUp += new System.Windows.Forms.MouseEventHandler(BusConnectBtn_MouseUp);
            m_gui_hook.BusSupplyButton.MouseUp += new System.Windows.Forms.MouseEventHandler(BusSupplyBtn_MouseUp);

            // The four outputs share one handler, which maps ButtonText "1" to "4" onto indexes 0
            // to 3.
            m_gui_hook.DigitalOut1Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalOutBtn_MouseUp);
            m_gui_hook.DigitalOut2Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalOutBtn_MouseUp);
            m_gui_hook.DigitalOut3Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalOutBtn_MouseUp);
            m_gui_hook.DigitalOut4Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalOutBtn_MouseUp);

            // The six switches share one handler, which maps ButtonText "1" to "6" onto indexes 0
            // to 5.
            m_gui_hook.Switch1Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalSwitchBtn_MouseUp);
            m_gui_hook.Switch2Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalSwitchBtn_MouseUp);
            m_gui_hook.Switch3Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalSwitchBtn_MouseUp);
            m_gui_hook.Switch4Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalSwitchBtn_MouseUp);
            m_gui_hook.Switch5Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalSwitchBtn_MouseUp);
            m_gui_hook.Switch6Button.MouseUp += new System.Windows.Forms.MouseEventHandler(DigitalSwitchBtn_MouseUp);
            
            m_gui_hook.LuxmeterButton.MouseUp += new System.Windows.Forms.MouseEventHandler(LuxmeterBtn_MouseUp);

            // Clicking the connection button only raises the global online-state notification, see
            // OnlineOffline_MouseUp.
            m_gui_hook.ConnectionStateButton.MouseUp += new System.Windows.Forms.MouseEventHandler(OnlineOffline_MouseUp);

            // SelectedIndexChanged also fires when code sets SelectedIndex. The handler compares
            // against the index stored in Tag to drop repeats.
            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndexChanged += new System.EventHandler(ExternalTriggerPortLink_SelectedIndexChanged);

            // The idle timer is not started here. Only the Active branch of
            // ManualControlDaliCallback starts it.
            m_dali_idle_return_timer = new Timer();
            m_dali_idle_return_timer.Tick += new EventHandler(DaliBusIdleTick);
            m_dali_idle_return_timer.Interval = BUS_IDLE_CHECK_INTERVAL;            
            // Starts in the unknown state, so SetDALILineButtonText shows "Disconnected" until a
            // frame arrives.
            m_dali_shortage = null;

            m_luxmeter_update_timer = new Timer();
            m_luxmeter_update_timer.Tick += new EventHandler(LuxmeterUpdateTick);
            m_luxmeter_update_timer.Interval = MEASUREMENT_CHECK_INTERVAL;

            // Initial tooltip texts. SetConnectionStateText and SetLuxmeterText overwrite them as
            // state changes.
            probit_dynamic_tooltips.SetToolTip(m_gui_hook.ConnectionStateButton, "click to connect with a Probit device");
            luxmeter_dynamic_tooltips.SetToolTip(m_gui_hook.LuxmeterButton, "click to connect with light meter or to update light measurement");

            // editiontab
            toolTip1.SetToolTip(m_gui_hook.Edition1Button, "set frame analysis and default bus signal parameters to Ed1");
            toolTip1.SetToolTip(m_gui_hook.Edition2Button, "set frame analysis and default bus signal parameters to Ed2");
            toolTip1.SetToolTip(m_gui_hook.SingleMasterButton, "set frame presentation to normal transmitter timings for Ed2 (affects Sniffer and Bitscope)");
            toolTip1.SetToolTip(m_gui_hook.MultiMasterButton, "set frame presentation to multi master transmitter timings for Ed2 (affects Sniffer and Bitscope)");
            toolTip1.SetToolTip(m_gui_hook.SignalFormControl, "default bus signal parameters");
            toolTip1.SetToolTip(m_gui_hook.BusConnectButton, "connect/disconnect the bus terminal");
            toolTip1.SetToolTip(m_gui_hook.BusSupplyButton, "enable/disable the internal bus power supply of Probit device");
            toolTip1.SetToolTip(m_gui_hook.DALILineButton, "shows the bus line status");

            // powertab
            toolTip1.SetToolTip(m_gui_hook.ACButton, "set AC source for DUT power connection");
            toolTip1.SetToolTip(m_gui_hook.DCButton, "set DC source for DUT power connection");
            toolTip1.SetToolTip(m_gui_hook.PowerOnDUTButton, "connect/disconnect the DUT power");

            // switchtab
            toolTip1.SetToolTip(m_gui_hook.DigitalOut1Button, "set/clear digital out 1");
            toolTip1.SetToolTip(m_gui_hook.DigitalOut2Button, "set/clear digital out 2");
            toolTip1.SetToolTip(m_gui_hook.DigitalOut3Button, "set/clear digital out 3");
            toolTip1.SetToolTip(m_gui_hook.DigitalOut4Button, "set/clear digital out 4");
            toolTip1.SetToolTip(m_gui_hook.Switch1Button, "connect/disconnect digital switch 1");
            toolTip1.SetToolTip(m_gui_hook.Switch2Button, "connect/disconnect digital switch 2");
            toolTip1.SetToolTip(m_gui_hook.Switch3Button, "connect/disconnect digital switch 3");
            toolTip1.SetToolTip(m_gui_hook.Switch4Button, "connect/disconnect digital switch 4");
            toolTip1.SetToolTip(m_gui_hook.Switch5Button, "connect/disconnect digital switch 5");
            toolTip1.SetToolTip(m_gui_hook.Switch6Button, "connect/disconnect digital switch 6");

            // externsltriggertab
            toolTip1.SetToolTip(m_gui_hook.ExternalTriggerPortLinkSelectBox, "setup behaviour of external trigger port");

            // The settings object must exist before LoadSettingFile. At this point
            // m_settings_file_name_path is still null, so only defaults apply, including Width and
            // Height.
            m_settings = new cManualControlSetting();

            LoadSettingFile();

            // Forces a window handle if none exists yet. Any exception from CreateHandle is
            // swallowed and construction continues.
            if (!IsHandleCreated)
            {
                try
                {
                    CreateHandle();
                }
                catch
                {
                }
            }

            // force_update with OFFLINE runs the offline branch of SetOnline. That enables all
            // buttons, hides the online panel, clears the trigger list and sets m_dali_shortage to
            // null.
            SetOnline(eSystemState.OFFLINE, true);
        }

        /// <summary>
        /// Connects the control to a communication handler and a settings file. Calling it again
        /// first undoes the earlier registration through Uninit. With a null handler it only stores
        /// the path and reloads settings.
        /// </summary>
        public void Init(cCommunicationHandler com_handler, byte app_id, string setting_file_name_path)
        {
            // Runs first so a repeated Init removes the old application id and stops the wrappers
            // before new registrations are made.
            Uninit();

            // With a null handler no callbacks are registered, but the settings path below is
            // still applied.
            if (com_handler != null)
			{
				m_com_handler = com_handler;
			    m_app_id = app_id;

                // one time init
                cDRS.SetDefaultTransmittingParameters();
                // Later changes to the transmitting parameters reach
                // ManualControlTransmitterParametersChangeCallback through its decoupled wrapper,
                // which refreshes the signal form.
                cDRS.SetTransmittingParametersChangeCallback(m_transmitter_parameters_change_callback.Callback);

                // update everything
                m_gui_hook.SignalFormControl.UpdateValues();

                // Device data and measurement notifications go through their wrappers to UpdateGUI
                // and to the luxmeter update handler.
                cProbitFramework.Probit_SetUpdateNotification(m_device_data_update_callback.Callback);
                cMeasurementFramework.Measurement_SetUpdateNotification(m_measurement_update_callback.Callback);

                // Draws the current device and measurement data before the wrappers start
                // delivering notifications.
                UpdateGUI();
                
                // start update notification
                m_dali_callback.Start();
                m_special_callback.Start();
                m_measurement_update_callback.Start();
                m_device_data_update_callback.Start();
                m_transmitter_parameters_change_callback.Start();

                // Registers this application id with two callbacks, both in mode ALL: bus frame
                // receive events go to ManualControlDaliCallback and PROBIT_SPECIAL events go to
                // ManualControlSpecialCallback.
                m_com_handler.AddApplication(m_app_id,   
                    new cApplicationInfo.sAppCallback[]{ new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_DALI_FRAME_RECEIVE, eCallbackMode.ALL, m_dali_callback.Callback),
                                                         new cApplicationInfo.sAppCallback(cApplicationInfo.eCallbackType.PROBIT_SPECIAL, eCallbackMode.ALL, m_special_callback.Callback)});
                
                // Requests the time stream with index 4 from the handler's time stream handler.
                m_triggeredstream = m_com_handler.m_timestream_handler.GetStream(4);

                // update all external addresses
                cWrapperFramework.m_mediator_wrapper.AddGlobalAddress2ChangedCallback(m_gui_hook.UpdateGlobalAddress);
                cWrapperFramework.m_mediator_wrapper.AddGlobalAddress3ChangedCallback(m_gui_hook.UpdateGlobalAddress);
                cWrapperFramework.m_mediator_wrapper.AddGlobalAddress4ChangedCallback(m_gui_hook.UpdateGlobalAddress);
                cWrapperFramework.m_mediator_wrapper.AddGlobalAddress5ChangedCallback(m_gui_hook.UpdateGlobalAddress);
                cWrapperFramework.m_mediator_wrapper.AddGlobalAddress6ChangedCallback(m_gui_hook.UpdateGlobalAddress);
                cWrapperFramework.m_mediator_wrapper.AddGlobalAddress7ChangedCallback(m_gui_hook.UpdateGlobalAddress);
                m_gui_hook.UpdateGlobalAddress();
			}
			else
			{
				// A null handler leaves the control detached, with no stream.
				m_com_handler = null;
			    m_triggeredstream = null;
			}		                    
                      
            // update settings file name
            m_settings_file_name_path = setting_file_name_path;

            LoadSettingFile();
        }

        /// <summary>
        /// Places the hook in the given parent at the given location and anchor, with the online
        /// panel hidden until SetOnline shows it. A null parent leaves the hook unplaced.
        /// </summary>
        public void InitGUIHook(Control gui_control, Point hook_location, AnchorStyles hook_anchor)
        {
            if (gui_control != null)
            {
                gui_control.Controls.Add(m_gui_hook);
                m_gui_hook.Location = hook_location;
                m_gui_hook.Anchor = hook_anchor;
                m_gui_hook.SetOnlinePanel(false);
            }            
        }        

        /// <summary>
        /// Removes the application registration only if Init had a handler. The five wrappers are
        /// stopped and their queued decoupling cleared in every case.
        /// </summary>
        public void Uninit()
        {
            if (m_com_handler != null)
            {
                m_com_handler.RemoveApplication(m_app_id);
                m_com_handler = null;
                m_triggeredstream = null;
            }

            // stop and clear decoupling from gui thread
            m_dali_callback.StopAndClearDecoupling();
            m_special_callback.StopAndClearDecoupling();
            m_measurement_update_callback.StopAndClearDecoupling();
            m_device_data_update_callback.StopAndClearDecoupling();
            m_transmitter_parameters_change_callback.StopAndClearDecoupling();
        }

        /// <summary>
        /// Loads defaults first, then loads the file over them if a path is set. LoadSetting then
        /// pushes the result into the globals, the buttons and the control size.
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
        /// StoreSetting copies the live size and the global flags into m_settings first, so the
        /// file write below saves the current state. Without a path nothing is written.
        /// </summary>
        public void StoreSettingFile()
        {
            StoreSetting();

            if (m_settings_file_name_path != null)
            {
                m_settings.StoreSetting(m_settings_file_name_path);
            }
        }

        /// <summary>
        /// Stores the flag read back by IsUsable.
        /// </summary>
        public void SetUsability(bool usable)
        {
            m_usability = usable;
        }

        public bool IsUsable()
        {
            return m_usability;
        }

        /// <summary>
        /// Applies the layout for a system state. It runs when forced, when the state differs from
        /// m_online, or whenever the state is OFFLINE, so offline is reapplied on every call. For
        /// example, two ONLINE_ACTIVE calls without force_update run only the first.
        /// </summary>
        public void SetOnline(eSystemState state, bool force_update)
        {
            if (force_update || m_online != state || state == eSystemState.OFFLINE)
            {
                // Both online states use the same layout. They differ only in the connection text
                // drawn by SetConnectionStateText.
                if (state == eSystemState.ONLINE_ACTIVE || state == eSystemState.ONLINE_INACTIVE)
                {
                    m_gui_hook.SetOnlinePanel(true);
                    m_gui_hook.ConnectionStateButton.Enabled = true;

                    m_gui_hook.LuxmeterButton.Enabled = true;
                    
                    m_gui_hook.Edition1Button.Enabled = true;
                    m_gui_hook.Edition2Button.Enabled = true;
                    // Single and multi master are usable only while edition 2 is both checked and
                    // enabled. The same rule is repeated wherever either edition button changes.
                    m_gui_hook.SingleMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                    m_gui_hook.MultiMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                    
                    // Enablement depends on device type. DUT power, switches 1 to 4, bus connect,
                    // bus supply and the signal form need ProbitLab or ProbitLab2. AC/DC and the
                    // digital outputs need ProbitLab2, and switches 5 and 6 need ProbitLab.
                    m_gui_hook.PowerOnDUTButton.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.ACButton.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.DCButton.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();

                    m_gui_hook.DigitalOut1Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.DigitalOut2Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.DigitalOut3Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.DigitalOut4Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab2();

                    m_gui_hook.Switch1Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.Switch2Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.Switch3Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.Switch4Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.Switch5Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab();
                    m_gui_hook.Switch6Button.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab();

                    m_gui_hook.BusConnectButton.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.BusSupplyButton.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    // Only devices with a live sniffer enable the line button.
                    // ManualControlDaliCallback ignores all frames while this button is disabled.
                    m_gui_hook.DALILineButton.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitWithLiveSniffer();

                    m_gui_hook.SignalFormControl.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();
                    m_gui_hook.AddressBox.Visible = false;
                    
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.Enabled = cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2();

                    // The item order is a contract with UpdateGUIProbit and
                    // ExternalTriggerPortLink_SelectedIndexChanged. For ProbitLab, 0 is None, 1 to
                    // 6 are switches 1 to 6, and 7 is DUT power connect. Both lab lists have eight
                    // entries, which passes the Items.Count > 7 check.
                    if (cProbitFramework.cProbitDeviceInformation.IsProbitLab())
                    {
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Clear();                        
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("None");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 1");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 2");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 3");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 4");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 5");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 6");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("DUT power connect");
                        // Leaves no selection here. UpdateGUI below selects the entry that matches
                        // the device data. If the change handler fires with -1, no switch case
                        // matches, mode stays 255 and no command is sent.
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Text = "";
                    }
                    else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                    {
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Clear();
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("None");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 1");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 2");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 3");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("Digital switch 4");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("DUT power connect");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("DUT power monitor (in)");
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Add("DUT power monitor (out)");                        
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Text = "";                        
                    }
                    else
                    {
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Clear();
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                        m_gui_hook.ExternalTriggerPortLinkSelectBox.Text = "";
                    }                    

                    // Restarts device data delivery, which the offline branch stops.
                    m_device_data_update_callback.Start();
                    
                    // Redraws from cached data, then asks for fresh device data. Replies come back
                    // through the device data notification into UpdateGUI.
                    UpdateGUI();
                    cProbitFramework.Probit_RequestDeviceDataUpdates();
                }
                else
                {
                    // Offline: device data delivery, periodic measurement requests and both timers
                    // stop. Resetting m_dali_shortage to null makes the line display show
                    // "Disconnected".
                    m_device_data_update_callback.StopAndClearDecoupling();

                    cMeasurementFramework.Measurement_StopPeriodicUpdateRequests();
                    m_luxmeter_update_timer.Stop();

                    m_dali_idle_return_timer.Stop();
                    m_dali_shortage = null;

                    // Offline, every button is enabled regardless of device type. The hook's
                    // online panel is hidden by SetOnlinePanel(false) below.
                    m_gui_hook.ConnectionStateButton.Enabled = true;

                    m_gui_hook.DALILineButton.Enabled = true;

                    m_gui_hook.LuxmeterButton.Enabled = true;

                    m_gui_hook.Edition1Button.Enabled = true;
                    m_gui_hook.Edition2Button.Enabled = true;
                    m_gui_hook.SingleMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                    m_gui_hook.MultiMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;

                    m_gui_hook.PowerOnDUTButton.Enabled = true;
                    m_gui_hook.ACButton.Enabled = true;
                    m_gui_hook.DCButton.Enabled = true;

                    m_gui_hook.DigitalOut1Button.Enabled = true;
                    m_gui_hook.DigitalOut2Button.Enabled = true;
                    m_gui_hook.DigitalOut3Button.Enabled = true;
                    m_gui_hook.DigitalOut4Button.Enabled = true;
                                        
                    m_gui_hook.Switch1Button.Enabled = true;
                    m_gui_hook.Switch2Button.Enabled = true;
                    m_gui_hook.Switch3Button.Enabled = true;
                    m_gui_hook.Switch4Button.Enabled = true;
                    m_gui_hook.Switch5Button.Enabled = true;
                    m_gui_hook.Switch6Button.Enabled = true;

                    m_gui_hook.BusConnectButton.Enabled = true;
                    m_gui_hook.BusSupplyButton.Enabled = true;

                    m_gui_hook.SignalFormControl.Enabled = true;
                    m_gui_hook.AddressBox.Visible = false;
                                        
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.Enabled = true;
                    // The trigger list is emptied offline. It is rebuilt per device type the next
                    // time an online state is applied.
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Clear();
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.Text = "";                    
                                        
                    m_gui_hook.SetOnlinePanel(false);
                    // The text comes from cGlobalApplication.m_current_system_state, not from the
                    // state argument.
                    SetConnectionStateText();
                }

                // Recorded only when the body ran, so skipped calls leave m_online unchanged.
                m_online = state;
            }
        }

        /// <summary>
        /// Locks the bus signal, edition and bus connect/supply controls while a test sequence
        /// runs. Unlocking still honours the device type: with running false, ProbitLab2 re-enables
        /// the signal form, but a sniffer-type device keeps it disabled.
        /// </summary>
        public void SetTestsequenceRunning(bool running)
        {
            m_gui_hook.SignalFormControl.Enabled = !running && (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2());

            m_gui_hook.Edition1Button.Enabled = !running;
            m_gui_hook.Edition2Button.Enabled = !running;
            m_gui_hook.SingleMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
            m_gui_hook.MultiMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;

            m_gui_hook.BusConnectButton.Enabled = !running && (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2());
            m_gui_hook.BusSupplyButton.Enabled = !running && (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2());
        }

        /// <summary>
        /// Pushes m_settings into the globals first, then mirrors the globals into the buttons.
        /// This order lets later code read either the flags or the buttons and get the same answer.
        /// </summary>
        private void LoadSetting()
        {
            // Restores the saved control size. MinimumSize limits how small the restored size can
            // be.
            Width = m_settings.m_width;
            Height = m_settings.m_height;

            cGlobalProbit.EDITION2_MODE = m_settings.m_edition2_mode;
            m_gui_hook.Edition1Button.Checked = !cGlobalProbit.EDITION2_MODE;
            m_gui_hook.Edition2Button.Checked = cGlobalProbit.EDITION2_MODE;
            // Recomputed because Edition2Button.Checked was just set. Enabled also depends on the
            // button's current Enabled state.
            m_gui_hook.SingleMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
            m_gui_hook.MultiMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;

            cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE = m_settings.m_multi_master_transmitter_mode;
            m_gui_hook.SingleMasterButton.Checked = !cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE;
            m_gui_hook.MultiMasterButton.Checked = cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE;

            cGlobalProbit.DUT_POWER_DC_MODE = m_settings.m_dc_mode;
            m_gui_hook.ACButton.Checked = !cGlobalProbit.DUT_POWER_DC_MODE;
            m_gui_hook.DCButton.Checked = cGlobalProbit.DUT_POWER_DC_MODE;

            // update signal form with settings
            cDRS.SetDefaultTransmittingParameters();
            m_gui_hook.SignalFormControl.UpdateValues();
        }

        /// <summary>
        /// Reads the globals rather than the buttons. A failed AC/DC change, which does not touch
        /// DUT_POWER_DC_MODE, is therefore not saved.
        /// </summary>
        private void StoreSetting()
        {
            m_settings.m_width = Width;
            m_settings.m_height = Height;

            m_settings.m_edition2_mode = cGlobalProbit.EDITION2_MODE;
            m_settings.m_multi_master_transmitter_mode = cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE;
            m_settings.m_dc_mode = cGlobalProbit.DUT_POWER_DC_MODE;
        }

        /// <summary>
        /// Handles bus frame events. The array layout is o[0] the parameter type, o[1] a
        /// cTimeElement and o[2] an int that must be zero or more. Only the twelve listed tags
        /// change the line button and m_dali_shortage; any other tag leaves them unchanged.
        /// </summary>
        private void ManualControlDaliCallback(object[] o)
        {
            if (o == null)
            {
                return;
            }

            // A disabled line button means the online device has no live sniffer, so frames are
            // not shown.
            if (!m_gui_hook.DALILineButton.Enabled)
            {
                return;
            }
            
            // Starts as UNKOWN, so an array whose first element is not the parameter-type enum
            // falls through and is ignored.
            cCommunicationHandler.eCallbackParameterType cbt = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                cbt = (cCommunicationHandler.eCallbackParameterType)o[0];
            }            

            if (cbt == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement te = (cTimeElement)o[1];
                // A negative value in o[2] skips the event entirely.
                if ((int)o[2] >= 0)
                {
                    if ((eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_11_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_16_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_19_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_20_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_24_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_25_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_27_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_39_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_40_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_41_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_46_RX
                    ||  (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_47_RX
                    )
                    {
                        // TE_FRAME_27_RX always switches to failure and cancels a pending idle
                        // return. SetDALILineButtonText then redraws by device type. On a lab
                        // device with BusConnect unchecked this replaces SYS_FAILURE with
                        // "Disconnected".
                        if ((eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_27_RX)
                        {
                            m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                            m_gui_hook.DALILineButton.Checked = true;                        
                            m_gui_hook.DALILineButton.Text = SYS_FAILURE;
                            m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_ACTIVE;
                            m_dali_shortage = true;
                            m_dali_idle_return_timer.Stop();
                            SetDALILineButtonText();
                        }
                        else if((eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_24_RX
                             || (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_25_RX
                             || (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_20_RX
                             || (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_19_RX
                             || (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_47_RX
                             || (eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_16_RX
                        ) {
                            // This group sets idle only when the state is null or true. When it is
                            // already false, a running Active display stays until the idle timer
                            // fires.
                            if (m_dali_shortage != false)
                            {
                                m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                                m_gui_hook.DALILineButton.Checked = true;
                                m_gui_hook.DALILineButton.Text = IDLE;
                                m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL;
                                m_dali_shortage = false;
                                m_dali_idle_return_timer.Stop();
                            }
                        }
                        else if((eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_41_RX)
                        {
                            m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                            m_gui_hook.DALILineButton.Checked = true;
                            m_gui_hook.DALILineButton.Text = IDLE;
                            m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL;
                            m_dali_shortage = false;
                            m_dali_idle_return_timer.Stop();
                        }
                        else if ((eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_46_RX)
                        {
                            m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                            m_gui_hook.DALILineButton.Checked = true;
                            m_gui_hook.DALILineButton.Text = IDLE;
                            m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL;
                            m_dali_shortage = false;
                            m_dali_idle_return_timer.Stop();
                        }
                        else if((eDALIEventTag)te.GetTag() == eDALIEventTag.TE_FRAME_11_RX)
                        {
                            if (m_dali_shortage != true)
                            {
                                m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                                m_gui_hook.DALILineButton.Checked = true;
                                m_gui_hook.DALILineButton.Text = SYS_FAILURE;
                                m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_ACTIVE;
                                m_dali_shortage = true;
                                m_dali_idle_return_timer.Stop();
                                SetDALILineButtonText();
                            }
                        }
                        else
                        {
                            m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.YELLOW;
                            m_gui_hook.DALILineButton.Checked = true;
                            m_gui_hook.DALILineButton.Text = ACTIVE;
                            m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_GREEN_ACTIVE;
                            m_dali_shortage = false;
                            m_dali_idle_return_timer.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles PROBIT_SPECIAL events with the same argument layout as the bus frame callback,
        /// checking o[0] for the parameter-type enum.
        /// </summary>
        private void ManualControlSpecialCallback(object[] o)
        {
            if (o == null)
            {
                return;
            }
            
            cCommunicationHandler.eCallbackParameterType cbt = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                cbt = (cCommunicationHandler.eCallbackParameterType)o[0];
            }

            if (cbt == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                int tag = (int)o[2];
            }
        }

        /// <summary>
        /// The timer is stopped so it cannot tick during the redraw. SetLuxmeterText draws green
        /// when a value exists, then the value is recoloured yellow. 500 ms later
        /// LuxmeterUpdateTick redraws it green, so each new reading shows yellow briefly.
        /// </summary>
        private void ManualControlMeasurementUpdateCallback()
        {
            m_luxmeter_update_timer.Stop();
            UpdateGUIMeasurement();
            if (cMeasurementFramework.CurrentLightValue != null)
            {
                m_gui_hook.LuxmeterButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.YELLOW;
                m_gui_hook.LuxmeterButton.Checked = true;
            }            
            m_luxmeter_update_timer.Start();            
        }

        /// <summary>
        /// Any device data notification redraws both the device part and the measurement part.
        /// </summary>
        private void ManualControlDeviceDataUpdateCallback()
        {
            UpdateGUI();
        }


        /// <summary>
        /// Reloads the signal form when the DRS transmitting parameters change.
        /// </summary>
        private void ManualControlTransmitterParametersChangeCallback()
        {
            m_gui_hook.SignalFormControl.UpdateValues();
        }

        /// <summary>
        /// Refreshes the device state first, then the measurement state. It runs from Init,
        /// SetOnline and the device data notification.
        /// </summary>
        public void UpdateGUI()
        {
            UpdateGUIProbit();
            UpdateGUIMeasurement();
        }

        /// <summary>
        /// Copies cProbitDeviceData into the buttons. Setting Checked does not raise MouseUp, so no
        /// command is sent. Setting the trigger box SelectedIndex does raise SelectedIndexChanged,
        /// and a value different from the box's Tag sends the same mode back to the device.
        /// </summary>
        private void UpdateGUIProbit()
        {
            // power tab
            m_gui_hook.PowerOnDUTButton.Checked = cProbitFramework.cProbitDeviceData.supply_on_dut_on;

            // AC is checked for STAGE_1250V or STAGE_AC_400V, and DC for STAGE_1000V or
            // STAGE_AC_200V. Any other stage leaves both unchecked. ACDCBtn_MouseUp sends
            // STAGE_1250V for AC and STAGE_1000V for DC.
            m_gui_hook.ACButton.Checked = ((cProbitFramework.cProbitDeviceData.mains_stage_selected == (int)cDeviceDataEnums.eMainsStageSelect.STAGE_1250V
                                         || cProbitFramework.cProbitDeviceData.mains_stage_selected == (int)cDeviceDataEnums.eMainsStageSelect.STAGE_AC_400V));

            m_gui_hook.DCButton.Checked = ((cProbitFramework.cProbitDeviceData.mains_stage_selected == (int)cDeviceDataEnums.eMainsStageSelect.STAGE_1000V
                                         || cProbitFramework.cProbitDeviceData.mains_stage_selected == (int)cDeviceDataEnums.eMainsStageSelect.STAGE_AC_200V));
            
            // digital_out_on must hold at least four entries and digital_switch_on at least six,
            // indexed from 0.
            m_gui_hook.DigitalOut1Button.Checked = cProbitFramework.cProbitDeviceData.digital_out_on[0];
            m_gui_hook.DigitalOut2Button.Checked = cProbitFramework.cProbitDeviceData.digital_out_on[1];
            m_gui_hook.DigitalOut3Button.Checked = cProbitFramework.cProbitDeviceData.digital_out_on[2];
            m_gui_hook.DigitalOut4Button.Checked = cProbitFramework.cProbitDeviceData.digital_out_on[3];

            m_gui_hook.Switch1Button.Checked = cProbitFramework.cProbitDeviceData.digital_switch_on[0];
            m_gui_hook.Switch2Button.Checked = cProbitFramework.cProbitDeviceData.digital_switch_on[1];
            m_gui_hook.Switch3Button.Checked = cProbitFramework.cProbitDeviceData.digital_switch_on[2];
            m_gui_hook.Switch4Button.Checked = cProbitFramework.cProbitDeviceData.digital_switch_on[3];
            m_gui_hook.Switch5Button.Checked = cProbitFramework.cProbitDeviceData.digital_switch_on[4];
            m_gui_hook.Switch6Button.Checked = cProbitFramework.cProbitDeviceData.digital_switch_on[5];

            // bus tab
            m_gui_hook.BusConnectButton.Checked = cProbitFramework.cProbitDeviceData.dali_terminal_dut_connected;
            // Bus supply shows on only for STAGE_SEL_18V_50MA, the stage BusSupplyBtn_MouseUp
            // sends when switching on. STAGE_SEL_0V, sent when switching off, shows off.
            m_gui_hook.BusSupplyButton.Checked = cProbitFramework.cProbitDeviceData.bps_stage_selected == (int)cDeviceDataEnums.eBPSStageSelect.STAGE_SEL_18V_50MA;
            
            // The connection text and the line button text are redrawn because both depend on
            // device data: test_running_led_active, and bus connect via BusConnectButton.Checked.
            SetConnectionStateText();
            SetDALILineButtonText();

            // update bus signal parameters
            m_gui_hook.SignalFormControl.UpdateValues(null, null, null, null, cProbitFramework.cProbitDeviceData.transmitter_low_level, cProbitFramework.cProbitDeviceData.bps_voltage_level, cProbitFramework.cProbitDeviceData.bps_current_limit);           

            // external trigger port selection
            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab())
            {
                if (m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Count > 7)
                {
                    switch (cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode)
                    {
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.NONE):
                            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 0;
                            break;
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.DUT_POWER_CONNECT):
                            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 7;
                            break;
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.DIGITAL_SWITCH):
                            if (cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter >= 0 && cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter <= 5)                            
                            {
                                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 1 + cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter;
                            }
                            else
                            {
                                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                            }
                            break;
                        default:
                            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                            break;
                    }
                }
                else
                {
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                }
            }
            else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                if (m_gui_hook.ExternalTriggerPortLinkSelectBox.Items.Count > 7)
                {
                    switch (cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode)
                    {
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.NONE):
                            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 0;
                            break;
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.DUT_POWER_CONNECT):
                            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 5;
                            break;
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.DIGITAL_SWITCH):
                            if (cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter >= 0 && cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter <= 3)
                            {
                                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 1 + cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter;
                            }
                            else
                            {
                                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                            }                            
                            break;
                        case (byte)(cDeviceDataEnums.eExternalTriggerCouplingMode.SUPPLY_ADVANCED_MEASUREMENT):
                            if (cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter >= 0 && cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter <= 1)
                            {
                                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = 6 + cProbitFramework.cProbitDeviceData.external_trigger_coupling_mode_parameter;
                            }
                            else
                            {
                                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                            }
                            break;
                        default:
                            m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                            break;
                    }
                }
                else
                {
                    m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
                }
            }
            else
            {
                m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex = -1;
            }
            // Clears the text too, since a ComboBox can keep text without a selection.
            if (m_gui_hook.ExternalTriggerPortLinkSelectBox.SelectedIndex == -1)
            {
                m_gui_hook.ExternalTriggerPortLinkSelectBox.Text = "";
            }
        }

        /// <summary>
        /// Only the luxmeter text depends on measurement data.
        /// </summary>
        private void UpdateGUIMeasurement()
        {
            SetLuxmeterText();
        }

        #region EventCallbacks

        /// <summary>
        /// Sends the new DUT supply state without waiting for the result. If the command fails, the
        /// button is corrected only by the next device data update.
        /// </summary>
        private void PowerOnDUTBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                bool check = b.Checked;

                if (PBInterface != null)
                {
                    cSessionResult result = null;
                    PBInterface.SetSupplyOnDUT(m_app_id, check, ref result);
                }
            }
        }

        /// <summary>
        /// AC and DC act as a radio pair. Clicking the already-selected button unchecks it, so it
        /// is re-checked and nothing is sent. Selecting the other one asks for confirmation, sends
        /// STAGE_1250V for AC or STAGE_1000V for DC, and reverts both buttons unless the device
        /// confirms.
        /// </summary>
        private void ACDCBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                // check false stands for AC and true for DC. It picks the mains stage below.
                bool check = true;

                if (b.Name == "ACBtn")
                {
                    if (b.Checked)
                    {
                        check = false;
                        m_gui_hook.DCButton.Checked = false;
                    }
                    else
                    {
                        b.Checked = true;
                        return;
                    }
                }
                else
                {
                    if (b.Checked)
                    {
                        check = true;
                        m_gui_hook.ACButton.Checked = false;
                    }
                    else
                    {
                        b.Checked = true;
                        return;
                    }
                }

                // ret stays false unless the interface exists, the user confirms, the command is
                // queued, the result arrives within 2000 ms and is FINISHED_OK. Each of those
                // failures leads to the revert below.
                bool ret = false;

                if (PBInterface != null)
                {
                    cSessionResult result = null;
                    if (cMessageBox.Show("Caution! You will now change the power source of your DUT. Make sure your DUT is suitable to the selected power source. Otherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        if (check == false)
                        {
                            if (PBInterface.SetMainsStageSelect(m_app_id, cDeviceDataEnums.eMainsStageSelect.STAGE_1250V, ref result) && result.WaitOne(2000))
                            {
                                ret = (result.GetResult() == eSessionResult.FINISHED_OK);
                            }
                        }
                        else
                        {
                            if (PBInterface.SetMainsStageSelect(m_app_id, cDeviceDataEnums.eMainsStageSelect.STAGE_1000V, ref result) && result.WaitOne(2000))
                            {
                                ret = (result.GetResult() == eSessionResult.FINISHED_OK);
                            }
                        }
                    }
                }

                // Restores the previous selection. If AC was clicked, DC is checked again, and the
                // reverse for DC. DUT_POWER_DC_MODE is updated only after a confirmed change.
                if (!ret)
                {
                    // undo change
                    if (b.Name == "ACBtn")
                    {
                        m_gui_hook.ACButton.Checked = false;
                        m_gui_hook.DCButton.Checked = true;
                    }
                    else
                    {
                        m_gui_hook.ACButton.Checked = true;
                        m_gui_hook.DCButton.Checked = false;
                    }
                    return;
                }
                cGlobalProbit.DUT_POWER_DC_MODE = m_gui_hook.DCButton.Checked;
            }
        }

        /// <summary>
        /// Connecting the bus terminal while the internal supply is on (STAGE_SEL_18V_50MA) first
        /// asks for confirmation, with a message chosen by device type. Any refused dialog,
        /// rejected command, 2000 ms timeout or non-OK result puts the button back to its previous
        /// state.
        /// </summary>
        private void BusConnectBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                bool check = b.Checked;

                if (PBInterface != null)
                {
                    cSessionResult result = null;
                    // Disconnecting needs no confirmation. On failure the button is checked again.
                    if (check == false)
                    {
                        if (PBInterface.SetDALITerminalDUTConnect(m_app_id, false, ref result))
                        {
                            if (result.WaitOne(2000))
                            {
                                if (result.GetResult() != eSessionResult.FINISHED_OK)
                                {
                                    b.Checked = true;
                                }
                            }
                            else
                            {
                                b.Checked = true;
                            }
                        }
                        else
                        {
                            b.Checked = true;
                        }
                    }
                    else
                    {
                        // Warns only when the internal bus supply is already active. Without it
                        // the connect command is sent directly.
                        if (cProbitFramework.cProbitDeviceData.bps_stage_selected == (int)cDeviceDataEnums.eBPSStageSelect.STAGE_SEL_18V_50MA)
                        {
                            string message = "";

                            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab()
                            ||  cProbitFramework.cProbitDeviceInformation.IsProbitUnknown()
                            )
                            {
                                message = "Caution! Please remove any DUT device with integrated bus power supply connected to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                            }
                            else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                            {
                                message = "Caution! Please make sure any DUT device with integrated bus power supply is connected with correct polarity to the Probit testers bus terminals.\r\nAlso check the current and voltage settings of the signal parameters for the internal bus power supply of the Probit tester.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                            }
                            else
                            {
                                message = "Caution! Please make sure any DUT device is connected correctly to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                            }

                            if (cMessageBox.Show(message, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {                            
                                if (PBInterface.SetDALITerminalDUTConnect(m_app_id, true, ref result))
                                {
                                    if (result.WaitOne(2000))
                                    {
                                        if (result.GetResult() != eSessionResult.FINISHED_OK)
                                        {
                                            b.Checked = false;
                                        }
                                    }
                                    else
                                    {
                                        b.Checked = false;
                                    }
                                }
                                else
                                {
                                    b.Checked = false;
                                }
                            }
                            else
                            {
                                b.Checked = false;
                            }
                        }
                        else
                        {
                            if (PBInterface.SetDALITerminalDUTConnect(m_app_id, true, ref result))
                            {
                                if (result.WaitOne(2000))
                                {
                                    if (result.GetResult() != eSessionResult.FINISHED_OK)
                                    {
                                        b.Checked = false;
                                    }
                                }
                                else
                                {
                                    b.Checked = false;
                                }
                            }
                            else
                            {
                                b.Checked = false;
                            }
                        }
                    }                    
                }
                // The lab line display depends on BusConnectButton.Checked, so it is redrawn after
                // the button settles.
                SetDALILineButtonText();
            }
        }

        /// <summary>
        /// Mirrors BusConnectBtn_MouseUp. Switching off sends STAGE_SEL_0V with snubber STAGE_15MA
        /// and waits up to 3000 ms. Switching on sends STAGE_SEL_18V_50MA with STAGE_50MA and waits
        /// 2000 ms. It asks for confirmation only when the bus terminal is already connected, and
        /// reverts the button on any failure.
        /// </summary>
        private void BusSupplyBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                bool check = b.Checked;

                if (PBInterface != null)
                {
                    cSessionResult result = null;
                    if (check == false)
                    {
                        if (PBInterface.SetSnubberAndBPSStageSelect(m_app_id,
                                                                    cDeviceDataEnums.eBPSStageSelect.STAGE_SEL_0V,
                                                                    cDeviceDataEnums.eSnubberSelect.STAGE_15MA,
                                                                    true,
                                                                    ref result)
                        ) {
                            if (result.WaitOne(3000))
                            {
                                if (result.GetResult() != eSessionResult.FINISHED_OK)
                                {
                                    b.Checked = true;
                                }
                            }
                            else
                            {
                                b.Checked = true;
                            }
                        }
                        else
                        {
                            b.Checked = true;
                        }
                    }
                    else
                    {
                        if (cProbitFramework.cProbitDeviceData.dali_terminal_dut_connected)
                        {
                            string message = "";

                            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab()
                            || cProbitFramework.cProbitDeviceInformation.IsProbitUnknown()
                            )
                            {
                                message = "Caution! Please remove any DUT device with integrated bus power supply connected to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                            }
                            else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                            {
                                message = "Caution! Please make sure any DUT device with integrated bus power supply is connected with correct polarity to the Probit testers bus terminals.\r\nAlso check the current and voltage settings of the signal parameters for the internal bus power supply of the Probit tester.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                            }
                            else
                            {
                                message = "Caution! Please make sure any DUT device is connected correctly to the Probit testers bus terminals.\r\nOtherwise this can cause damage to your Probit tester and the DUT.\r\n\r\nDo you want to proceed?";
                            }

                            if (cMessageBox.Show(message, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                if (PBInterface.SetSnubberAndBPSStageSelect(m_app_id,
                                                                            cDeviceDataEnums.eBPSStageSelect.STAGE_SEL_18V_50MA,
                                                                            cDeviceDataEnums.eSnubberSelect.STAGE_50MA,
                                                                            true,
                                                                            ref result)
                                ) {
                                    if (result.WaitOne(2000))
                                    {
                                        if (result.GetResult() != eSessionResult.FINISHED_OK)
                                        {
                                            b.Checked = false;
                                        }
                                    }
                                    else
                                    {
                                        b.Checked = false;
                                    }
                                }
                                else
                                {
                                    b.Checked = false;
                                }
                            }
                            else
                            {
                                b.Checked = false;
                            }
                        }
                        else
                        {
                            if (PBInterface.SetSnubberAndBPSStageSelect(m_app_id,
                                                                        cDeviceDataEnums.eBPSStageSelect.STAGE_SEL_18V_50MA,
                                                                        cDeviceDataEnums.eSnubberSelect.STAGE_50MA,
                                                                        true,
                                                                        ref result)
                            ) {
                                if (result.WaitOne(2000))
                                {
                                    if (result.GetResult() != eSessionResult.FINISHED_OK)
                                    {
                                        b.Checked = false;
                                    }
                                }
                                else
                                {
                                    b.Checked = false;
                                }
                            }
                            else
                            {
                                b.Checked = false;
                            }
                        }
                    }                    
                }
                SetDALILineButtonText();
            }
        }

        /// <summary>
        /// Only ProbitLab2 allows outputs; other device types keep max_dio at 0 and nothing is
        /// sent. For example, ButtonText "3" on ProbitLab2 gives index 2 and sends SetDigitalOut(2,
        /// Checked) without waiting for the result.
        /// </summary>
        private void DigitalOutBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {                
                int max_dio = 0;
                if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                {
                    max_dio = 4;
                }

                bool check = b.Checked;

                int index = -1;
                if (b.ButtonText == "1")
                {
                    index = 0;
                }
                else if (b.ButtonText == "2")
                {
                    index = 1;
                }
                else if (b.ButtonText == "3")
                {
                    index = 2;
                }
                else if (b.ButtonText == "4")
                {
                    index = 3;
                }
                else
                {
                    index = -1;
                }

                if (PBInterface != null && index >= 0 && index < max_dio)
                {
                    cSessionResult result = null;
                    PBInterface.SetDigitalOut(m_app_id, Convert.ToByte(index), check, ref result);
                }
            }
        }

        /// <summary>
        /// ProbitLab allows six switches and ProbitLab2 four; the ProbitLab2 check runs second. For
        /// example, ButtonText "5" on ProbitLab2 gives index 4, which fails index &lt; 4, so
        /// nothing is sent.
        /// </summary>
        private void DigitalSwitchBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                int max_ds = 0;
                if (cProbitFramework.cProbitDeviceInformation.IsProbitLab())
                {
                    max_ds = 6;
                }
                if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                {
                    max_ds = 4;
                }

                bool check = b.Checked;

                int index = -1;
                if (b.ButtonText == "1")
                {
                    index = 0;
                }
                else if (b.ButtonText == "2")
                {
                    index = 1;
                }
                else if (b.ButtonText == "3")
                {
                    index = 2;
                }
                else if (b.ButtonText == "4")
                {
                    index = 3;
                }
                else if (b.ButtonText == "5")
                {
                    index = 4;
                }
                else if (b.ButtonText == "6")
                {
                    index = 5;
                }
                else
                {
                    index = -1;
                }

                if (PBInterface != null && index >= 0 && index < max_ds)
                {
                    cSessionResult result = null;
                    PBInterface.SetDigitalSwitch(m_app_id, Convert.ToByte(index), check, false, ref result);
                }
            }
        }

        /// <summary>
        /// Editions work as a radio pair, with re-clicking the selected one restoring it. A real
        /// switch sets EDITION2_MODE, resets the signal form to defaults and fires the global
        /// signal-analysis notification if anyone subscribed. Single and multi master enablement
        /// follows edition 2.
        /// </summary>
        private void EditionXBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                bool check = true;

                if (b.Name == "Edition1Btn")
                {
                    if (b.Checked)
                    {
                        check = false;
                        m_gui_hook.Edition2Button.Checked = false;
                        m_gui_hook.SingleMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                        m_gui_hook.MultiMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                    }
                    else
                    {
                        b.Checked = true;
                        return;
                    }
                }
                else
                {
                    if (b.Checked)
                    {
                        check = true;
                        m_gui_hook.Edition1Button.Checked = false;
                        m_gui_hook.SingleMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                        m_gui_hook.MultiMasterButton.Enabled = m_gui_hook.Edition2Button.Checked && m_gui_hook.Edition2Button.Enabled;
                    }
                    else
                    {
                        b.Checked = true;
                        return;
                    }
                }

                cGlobalProbit.EDITION2_MODE = check;

                // update signal configuration
                m_gui_hook.SignalFormControl.ResetToDefault();

                if (cGlobalApplication.m_signal_analysis_changed_notification != null)
                {
                    cGlobalApplication.m_signal_analysis_changed_notification.Invoke();
                }
            }
            
        }

        /// <summary>
        /// Single and multi master work as a radio pair. A real switch sets
        /// MULTI_MASTER_TRANSMITTER_MODE (true only for multi master) and fires the signal-analysis
        /// notification if subscribed.
        /// </summary>
        private void TransmitterAnalysisBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                bool check = false;

                if (b.Name == "SingleMasterBtn")
                {
                    if (b.Checked)
                    {
                        check = false;
                        m_gui_hook.MultiMasterButton.Checked = false;
                    }
                    else
                    {
                        b.Checked = true;
                        return;
                    }
                }
                else
                {
                    if (b.Checked)
                    {
                        check = true;
                        m_gui_hook.SingleMasterButton.Checked = false;
                    }
                    else
                    {
                        b.Checked = true;
                        return;
                    }
                }

                cGlobalProbit.MULTI_MASTER_TRANSMITTER_MODE = check;

                if (cGlobalApplication.m_signal_analysis_changed_notification != null)
                {
                    cGlobalApplication.m_signal_analysis_changed_notification.Invoke();
                }
            }
            
        }

        /// <summary>
        /// One-shot tick. It redraws idle only while the state is false, so a failure or unknown
        /// state set in the meantime is left unchanged.
        /// </summary>
        private void DaliBusIdleTick(Object sender, EventArgs e)
        {
            m_dali_idle_return_timer.Stop();
            if (m_dali_shortage == false)
            {
                SetDALILineButtonText();
            }
        }

        /// <summary>
        /// Draws the line button from m_dali_shortage. On lab devices, true means failure only
        /// while BusConnect is checked and "Disconnected" otherwise, null means "Disconnected" and
        /// false means Idle. Diagnostic, sniffer and gears devices ignore BusConnect. Any other
        /// device type leaves the button unchanged.
        /// </summary>
        private void SetDALILineButtonText()
        {
            if (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
            {
                if (m_dali_shortage == true)
                {
                    if (m_gui_hook.BusConnectButton.Checked)
                    {
                        m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                        m_gui_hook.DALILineButton.Checked = true;
                        m_gui_hook.DALILineButton.Text = SYS_FAILURE;
                        m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_ACTIVE;
                    }
                    else
                    {
                        m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                        m_gui_hook.DALILineButton.Checked = false;
                        m_gui_hook.DALILineButton.Text = UNKNOWN;
                        m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_INACTIVE;
                    }
                }
                else if (m_dali_shortage == null)
                {
                    m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.DALILineButton.Checked = false;
                    m_gui_hook.DALILineButton.Text = UNKNOWN;                    
                    m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_INACTIVE;
                }
                else
                {
                    m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                    m_gui_hook.DALILineButton.Checked = true;                    
                    m_gui_hook.DALILineButton.Text = IDLE;
                    m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL;
                }
            }
            else if (cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() || cProbitFramework.cProbitDeviceInformation.IsProbitSniffer() || cProbitFramework.cProbitDeviceInformation.IsProbitGears())
            {
                if (m_dali_shortage == true)
                {
                    m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.DALILineButton.Checked = true;
                    m_gui_hook.DALILineButton.Text = SYS_FAILURE;
                    m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_ACTIVE;
                }
                else if (m_dali_shortage == null)
                {
                    m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.DALILineButton.Checked = false;
                    m_gui_hook.DALILineButton.Text = UNKNOWN;
                    m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL_INACTIVE;
                }
                else
                {
                    m_gui_hook.DALILineButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                    m_gui_hook.DALILineButton.Checked = true;
                    m_gui_hook.DALILineButton.Text = IDLE;
                    m_gui_hook.DALILineButton.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.SMALL;
                }
            }            
        }

        /// <summary>
        /// Bundles up to three settings into one application session started in the PROBIT_MEDIUM
        /// queue. After a FINISHED_OK result within 2000 ms, only the non-null values are written
        /// into cProbitDeviceData. For example, (null, 16.0, null) sends only SetBPSVoltageLevel
        /// and updates bps_voltage_level to 16.0.
        /// </summary>
        private void SetBPSVoltageAndBPSCurrentLimitAndLowLevel(double? low_level, double? bps_voltage, double? bps_current_limit)
        {
            if (m_com_handler != null && PBInterface != null)
            {
                cSessionResult result = null;                

                // A new session is opened first so the commands below are queued together and
                // started by StartApplicationSession.
                m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref result);
                if (low_level != null)
                {
                    PBInterface.SetTransmitterLowLevel(m_app_id, (double)low_level, ref result);
                }
                if (bps_voltage != null)
                {
                    PBInterface.SetBPSVoltageLevel(m_app_id, (double)bps_voltage, null, ref result);
                }
                if (bps_current_limit != null)
                {
                    PBInterface.SetBPSCurrentLimit(m_app_id, (double)bps_current_limit, ref result);
                }
                if (m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM)
                && result.WaitOne(2000) && result.GetResult() == eSessionResult.FINISHED_OK)
                {
                    if (low_level != null)
                    {
                        cProbitFramework.cProbitDeviceData.transmitter_low_level = (double)low_level;
                    }
                    if (bps_voltage != null)
                    {
                        cProbitFramework.cProbitDeviceData.bps_voltage_level = (double)bps_voltage;
                    }
                    if (bps_current_limit != null)
                    {
                        cProbitFramework.cProbitDeviceData.bps_current_limit = (double)bps_current_limit;
                    }
                }
            }
        }

        /// <summary>
        /// With no light meter connected, a click stops periodic requests, rescans the device list,
        /// connects and redraws. With one connected, it triggers a single measurement whose value
        /// arrives later through the measurement notification. The button is disabled during each
        /// sequence.
        /// </summary>
        private void LuxmeterBtn_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                if (!cMeasurementFramework.LightMeasurement_IsConnected())
                {
                    b.Enabled = false;
                    cMeasurementFramework.Measurement_StopPeriodicUpdateRequests();
                    cMeasurementFramework.LightMeasurement_UpdateDeviceList();
                    cMeasurementFramework.LightMeasurement_ConnectToDevice();
                    cMeasurementFramework.LightMeasurement_IsConnected();
                    SetLuxmeterText();
                    b.Enabled = true;
                }
                else
                {
                    b.Enabled = false;
                    cMeasurementFramework.LightMeasurement_Measure();
                    b.Enabled = true;
                }                
            }
        }

        /// <summary>
        /// Three displays: no meter shows "light meter n.a." unchecked; a meter with a null value
        /// shows red with an "off" hint; a meter with a value shows the number in green. The
        /// dynamic tooltip is changed to match each case.
        /// </summary>
        private void SetLuxmeterText()
        {
            if (cMeasurementFramework.LightMeasurement_IsConnected())
            {
                if (cMeasurementFramework.CurrentLightValue == null)
                {
                    m_gui_hook.LuxmeterButton.Text = "unknown lx or\r\nlight meter off";
                    m_gui_hook.LuxmeterButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.LuxmeterButton.Checked = true;

                    luxmeter_dynamic_tooltips.SetToolTip(m_gui_hook.LuxmeterButton, "click to update light measurement");
                }
                else
                {
                    // The reading uses double.ToString with the current culture, followed by "
                    // lx".
                    m_gui_hook.LuxmeterButton.Text = ((double)cMeasurementFramework.CurrentLightValue).ToString() + " lx";
                    m_gui_hook.LuxmeterButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                    m_gui_hook.LuxmeterButton.Checked = true;

                    luxmeter_dynamic_tooltips.SetToolTip(m_gui_hook.LuxmeterButton, "click to update light measurement");
                }
            }
            else
            {
                m_gui_hook.LuxmeterButton.Text = "light meter n.a.";
                m_gui_hook.LuxmeterButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                m_gui_hook.LuxmeterButton.Checked = false;

                luxmeter_dynamic_tooltips.SetToolTip(m_gui_hook.LuxmeterButton, "click to connect with light meter");
            }
        }

        /// <summary>
        /// One-shot tick that ends the yellow highlight by redrawing the normal luxmeter state.
        /// </summary>
        private void LuxmeterUpdateTick(Object sender, EventArgs e)
        {
            m_luxmeter_update_timer.Stop();
            SetLuxmeterText();
        }

        /// <summary>
        /// This control changes no state itself. The connect or disconnect is left to whatever
        /// subscribed to m_online_state_changed_notification.
        /// </summary>
        private void OnlineOffline_MouseUp(Object sender, MouseEventArgs e)
        {
            cMediaCheckButton b = null;
            if (cSafe.CastTo<cMediaCheckButton>(sender, ref b, true))
            {
                if (cGlobalApplication.m_online_state_changed_notification != null)
                {
                    cGlobalApplication.m_online_state_changed_notification.Invoke();
                }
            }
        }

        /// <summary>
        /// Reads the global system state. The online texts are the device name plus a suffix from
        /// cGlobalStrings, and states other than the three listed fall back to the offline display.
        /// </summary>
        private void SetConnectionStateText()
        {
            switch (cGlobalApplication.m_current_system_state)
            {
                case eSystemState.OFFLINE:
                    m_gui_hook.ConnectionStateButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.ConnectionStateButton.Checked = false;
                    m_gui_hook.ConnectionStateButton.Text = "Offline";
                    probit_dynamic_tooltips.SetToolTip(m_gui_hook.ConnectionStateButton, "click to connect with a Probit device");
                    break;
                case eSystemState.ONLINE_INACTIVE:
                    m_gui_hook.ConnectionStateButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.ConnectionStateButton.Checked = true;
                    m_gui_hook.ConnectionStateButton.Text = cProbitFramework.cProbitDeviceInformation.Name + cGlobalStrings.LAB_INACTIVE_NL;
                    probit_dynamic_tooltips.SetToolTip(m_gui_hook.ConnectionStateButton, "click to go offline");
                    break;
                case eSystemState.ONLINE_ACTIVE:
                    m_gui_hook.ConnectionStateButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.GREEN;
                    m_gui_hook.ConnectionStateButton.Checked = true;
                    m_gui_hook.ConnectionStateButton.Text = cProbitFramework.cProbitDeviceInformation.Name + cGlobalStrings.LAB_ACTIVE_NL;

                    if (cProbitFramework.cProbitDeviceData.test_running_led_active)
                    {
                        m_gui_hook.ConnectionStateButton.Text += TEST_RUNNING;                        
                    }
                    probit_dynamic_tooltips.SetToolTip(m_gui_hook.ConnectionStateButton, "click to go offline");
                    break;
                default:
                    m_gui_hook.ConnectionStateButton.CheckColorMode = cMediaCheckButton.eCheckColorMode.RED;
                    m_gui_hook.ConnectionStateButton.Checked = false;
                    m_gui_hook.ConnectionStateButton.Text = "Offline";
                    probit_dynamic_tooltips.SetToolTip(m_gui_hook.ConnectionStateButton, "click to connect with a Probit device");
                    break;
            }
        }

        /// <summary>
        /// Sends the selected trigger coupling to the device. Tag holds the last handled index, so
        /// setting the same index again does nothing. On failure the box is cleared to -1. That
        /// fires the handler again, Tag becomes -1, mode stays 255, and nothing is sent.
        /// </summary>
        private void ExternalTriggerPortLink_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox c = null;
            if (cSafe.CastTo<ComboBox>(sender, ref c, true))
            {
                int oldIndex = -1;
                if (c.Tag != null)
                {
                    // A Tag that is not an int is treated as no previous index (-1).
                    try
                    {
                        oldIndex = (int)c.Tag;
                    }
                    catch
                    { }
                }

                if (oldIndex != c.SelectedIndex)
                {
                    c.Tag = c.SelectedIndex;
                }
                else
                {
                    return;
                }

                if (PBInterface != null)
                {
                    cSessionResult result = null;
                    bool supression_enable = false;
                    // 255 marks "no mode chosen". It survives when the index is -1 or out of
                    // range, or when the device is neither lab type, and then no command is sent.
                    cDeviceDataEnums.eExternalTriggerCouplingMode mode = (cDeviceDataEnums.eExternalTriggerCouplingMode)255;
                    ushort mode_parameter = 0;

                    if (cProbitFramework.cProbitDeviceInformation.IsProbitLab())
                    {
                        switch (c.SelectedIndex)
                        {
                            case 0:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.NONE;
                                mode_parameter = 0;
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.DIGITAL_SWITCH;
                                // For example, index 4 ("Digital switch 4") gives parameter 3.
                                mode_parameter = (ushort)(c.SelectedIndex - 1);
                                break;
                            case 7:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.DUT_POWER_CONNECT;
                                mode_parameter = 0;
                                break;                                
                            default:
                                break;
                        }
                    }
                    else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2())
                    {
                        switch (c.SelectedIndex)
                        {
                            case 0:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.NONE;
                                mode_parameter = 0;
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.DIGITAL_SWITCH;
                                mode_parameter = (ushort)(c.SelectedIndex - 1);
                                break;
                            case 5:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.DUT_POWER_CONNECT;
                                mode_parameter = 0;
                                break;
                            case 6:
                            case 7:
                                supression_enable = false;
                                mode = cDeviceDataEnums.eExternalTriggerCouplingMode.SUPPLY_ADVANCED_MEASUREMENT;
                                // Index 6 gives parameter 0 and index 7 gives parameter 1 for the
                                // two power monitor entries.
                                mode_parameter = (ushort)(c.SelectedIndex - 6);
                                break;
                            default:
                                break;
                        }
                    }

                    if ((int)mode != 255)
                    {
                        if (PBInterface.SetExternalTriggerPort(m_app_id, supression_enable, mode, mode_parameter, ref result))
                        {
                            // Waits up to 3000 ms. A timeout or non-OK result clears the selection
                            // so the box shows no coupling.
                            if (result.WaitOne(3000))
                            {
                                if (result.GetResult() != eSessionResult.FINISHED_OK)
                                {                                    
                                    c.SelectedIndex = -1;
                                    c.Text = "";
                                    return;
                                }
                            }
                            else
                            {
                                c.SelectedIndex = -1;
                                c.Text = "";
                                return;
                            }
                        }
                        else
                        {
                            // A rejected command also clears the selection. Nothing follows this
                            // branch, so no return is needed.
                            c.SelectedIndex = -1;
                            c.Text = "";
                        }
                    }
                }
                
            }
        }

        #endregion EventCallbacks

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the three tooltips, and only when called
            // from Dispose rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.luxmeter_dynamic_tooltips = new System.Windows.Forms.ToolTip(this.components);
            this.probit_dynamic_tooltips = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cManualControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "cManualControl";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
        
    }

}
