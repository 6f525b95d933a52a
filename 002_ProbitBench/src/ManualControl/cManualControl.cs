/*
 * Provides a Windows Forms panel for manual control of a Probit bench device. It mirrors device
 * state (DUT supply, six digital switches, bus supply, test running, DALI line activity) onto
 * buttons held by a GUI hook, and sends button changes back as requests through the communication
 * handler. Init registers DALI and special event callbacks that arrive off the UI thread: each
 * callback queues its payload, then hands over to the UI thread through BeginInvoke followed by a
 * locked Invoke, and each hand-over takes one queued entry. SetOnline(true) subscribes to device
 * data updates that refresh the buttons from cached device data, and SetOnline(false) unsubscribes
 * and re-enables every control. Width and height are saved and restored through the nested
 * settings class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using SupportLibrary.Delegates;
using ProbitConstants.Tag.Defines;
using CommunicationHandler;
using CommunicationHandler.TimeStream;
using CommunicationHandler.ApplicationSession.Defines;
using CommunicationHandler.ApplicationHandler.Defines;
using CommunicationHandler.ApplicationSession.Classes;
using PelvoLia;
using SkinDesign.PelvoLia.MediaCheckButton;
using ConfigHandler;
using DRS;

using ProbitConstants.TimeElement;
using ProbitBench;

namespace ManualControl
{
	public class cManualControl : System.Windows.Forms.UserControl
	{

		#region Constants
		private const int MINIMUM_WIDTH = 320;
		private const int MINIMUM_HEIGHT = 240;

		// Time in ms. After this amount of time the shortage indicator is removed.
		private const int SHORTAGE_CHECK_INTERVAL = 500;

		// Session defines
		private const int DEFAULT_SESSION_RETRIES = 0;
		/// <summary>
		/// The retry count above goes to OpenNewApplicationSession and this priority goes to
		/// StartApplicationSession, both in SetHighLowLevelAndCurrentLimit.
		/// </summary>
		private const int DEFAULT_SESSION_PRIORITY = 1;
		#endregion

		#region Private Members

		private cManualControlSetting m_settings;

		private cCommunicationHandler m_com_handler;
		private cTimeStream m_triggeredstream;
		/// <summary>
		/// Identifies this control's registration with the application handler and is passed with
		/// every device request it sends.
		/// </summary>
		private byte m_app_id;

		/// <summary>
		/// Held across the UI-thread Invoke so that the thread-pool callbacks for DALI events
		/// marshal one at a time, in turn.
		/// </summary>
		private object m_manual_control_dali_invoke_lock = new object();
		private dVoidMethod m_manual_control_dali_callback;
		/// <summary>
		/// The callback delegate runs on a thread-pool thread through BeginInvoke, and the invoke
		/// delegate is the part that runs on the UI thread.
		/// </summary>
		private dVoidMethod m_manual_control_dali_invoke;

		private object m_manual_control_special_invoke_lock = new object();
		private dVoidMethod m_manual_control_special_callback;
		private dVoidMethod m_manual_control_special_invoke;

		private dVoidMethod m_manual_control_update_invoke;

		/// <summary>
		/// FIFO of raw DALI event payloads, locked on itself because producers and consumer run on
		/// different threads; Uninit clears it.
		/// </summary>
		private Queue<object[]> m_dali_callback_queue = new Queue<object[]>();
		private Queue<object[]> m_special_callback_queue = new Queue<object[]>();

		public cManualControlGUIHook m_gui_hook;

		/// <summary>
		/// Fires once after each non-shortage DALI frame so the line indicator falls back from
		/// active to idle; m_dali_shortage stops the tick from overwriting a shortage display.
		/// </summary>
		private Timer m_dali_shortage_timer;
		private bool m_dali_shortage;

		private bool m_online;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog SaveFileDlg;
		#endregion

		#region Constructor
		public cManualControl()
		{
			this.InitializeComponent();

			// Double buffering plus full repaint on resize keeps the control from flickering while
			// the hook's buttons change state.
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			// Minimum size
			this.MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

			// Init callbak methods
			this.m_manual_control_dali_callback = new dVoidMethod(this.ManualControlDaliCallback);
			this.m_manual_control_dali_invoke = new dVoidMethod(this.ManualControlDaliInvoke);

			this.m_manual_control_update_invoke = new dVoidMethod(this.UpdateGUI);

			this.m_manual_control_special_callback = new dVoidMethod(this.ManualControlSpecialCallback);
			this.m_manual_control_special_invoke = new dVoidMethod(this.ManualControlSpecialInvoke);

			// Settings
			this.m_settings = new cManualControlSetting();

			// Create GUI hook
			this.m_gui_hook = new cManualControlGUIHook();

			// Add event handlers
			this.m_gui_hook.PowerOnDUTButton.MouseUp += new MouseEventHandler(this.PowerOnDUTBtn_MouseUp);

			// The signal form control calls back into SetHighLowLevelAndCurrentLimit when the user
			// edits levels or the current limit.
			this.m_gui_hook.SignalFormControl.SetDelegates(new cSignalFormControl.dSetValue(this.SetHighLowLevelAndCurrentLimit));

			this.m_gui_hook.BusSupplyButton.MouseUp += new MouseEventHandler(this.BusSupplyBtn_MouseUp);

			// All six switches share one handler, which tells them apart by the button's text.
			this.m_gui_hook.Switch1Button.MouseUp += new MouseEventHandler(this.SwitchBtn_MouseUp);
			this.m_gui_hook.Switch2Button.MouseUp += new MouseEventHandler(this.SwitchBtn_MouseUp);
			this.m_gui_hook.Switch3Button.MouseUp += new MouseEventHandler(this.SwitchBtn_MouseUp);
			this.m_gui_hook.Switch4Button.MouseUp += new MouseEventHandler(this.SwitchBtn_MouseUp);
			this.m_gui_hook.Switch5Button.MouseUp += new MouseEventHandler(this.SwitchBtn_MouseUp);
			this.m_gui_hook.Switch6Button.MouseUp += new MouseEventHandler(this.SwitchBtn_MouseUp);

			// Timer
			this.m_dali_shortage_timer = new System.Windows.Forms.Timer();
			this.m_dali_shortage_timer.Tick += new EventHandler(this.DaliShortageTick);
			this.m_dali_shortage_timer.Interval = SHORTAGE_CHECK_INTERVAL;
			this.m_dali_shortage = false;

			// Load settings
			this.LoadDefaultSetting();
			// Forces a window handle so that Invoke from the worker-thread callbacks can succeed
			// before the control is first shown; a failure here is ignored.
			try
			{
				this.CreateHandle();
			}
			catch { };

			// Runs the offline branch even though m_online already starts as false, because
			// SetOnline always acts when passed false.
			this.SetOnline(false);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Always calls Uninit first, so calling Init again drops the previous registration before
		/// adding a new one. With a null handler the control stays detached and the button handlers
		/// send nothing, but the transmitting-parameters callback is still installed.
		/// </summary>
		public void Init(cCommunicationHandler com_handler, byte app_id)
		{
			this.Uninit();

			// Set callback methods
			cDRS.SetTransmittingParametersChangeCallback(this.TransmittingParametersChangeCallback);

			// Init values (from cache)
			this.m_gui_hook.SignalFormControl.UpdateValues();

			if (com_handler != null)
			{
				this.m_com_handler = com_handler;
				this.m_app_id = app_id;

				// Add callbacks
				this.m_com_handler.m_application_handler.AddApplication(this.m_app_id,
					eCallbackMode.NONE, null,
					eCallbackMode.ALL, new dVoidMethodObjectArray(DaliEventCallback),
					eCallbackMode.NONE, null,
					eCallbackMode.ALL, new dVoidMethodObjectArray(SpecialEventCallback),
					eCallbackMode.NONE, null);

				// Get stream
				this.m_triggeredstream = this.m_com_handler.m_timestream_handler.GetStream(4);
			}
			else
			{
				this.m_com_handler = null;
				this.m_triggeredstream = null;
			}
		}
		/// <summary>
		/// Safe to call when not initialised: it then only clears the DALI queue and removes the
		/// transmitting-parameters callback.
		/// </summary>
		public void Uninit()
		{
			if (this.m_com_handler != null)
			{
				this.m_com_handler.m_application_handler.RemoveApplication(this.m_app_id);

				this.m_com_handler = null;
				this.m_triggeredstream = null;
			}

			lock (this.m_dali_callback_queue)
			{
				this.m_dali_callback_queue.Clear();
			}

			// Delete callback methods
			cDRS.SetTransmittingParametersChangeCallback(null);
		}

		#region Settings
		public void LoadDefaultSetting()
		{
			this.m_settings.LoadDefaultSetting();
			this.LoadSetting();
		}

		public void LoadSetting(string file)
		{
			this.m_settings.LoadSetting(file);
			this.LoadSetting();
		}

		/// <summary>
		/// Copies the current size into the settings object first, so the file receives the live
		/// width and height.
		/// </summary>
		public void StoreSetting(string file)
		{
			this.StoreSetting();
			this.m_settings.StoreSetting(file);
		}
		#endregion

		public void ShowOptions()
		{
		}

		public void SetOnline(bool online)
		{
			// Acts on any change of state and on every call with false, so going offline always
			// reapplies the offline layout.
			if (this.m_online != online || !online)
			{
				this.m_online = online;

				if (this.m_online)
				{
					this.m_gui_hook.SetOnline(true);
					// Online, the DALI button needs a known Probit type, and the supply, switch,
					// bus supply, signal form and test running controls are enabled only on a lab
					// device.
					this.m_gui_hook.DALILineButton.Enabled = !cProbitBenchCF.cProbitDeviceInformation.IsProbitUnknown();
					this.m_gui_hook.PowerOnDUTButton.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.Switch1Button.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.Switch2Button.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.Switch3Button.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.Switch4Button.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.Switch5Button.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.Switch6Button.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.BusSupplyButton.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.SignalFormControl.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
					this.m_gui_hook.TestRunningButton.Enabled = cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();

					// The update notification is installed before the first UpdateGUI and before
					// the update request, so no data update sent in reply is missed.
					cProbitBenchCF.SetDeviceDataUpdateNotification(new dVoidMethodObjectArray(this.UpdateGUICallback));
					this.UpdateGUI();
					cProbitBenchCF.Probit_RequestDeviceDataUpdates();
				}
				else
				{
					cProbitBenchCF.SetDeviceDataUpdateNotification(null);
					this.m_dali_shortage_timer.Stop();

					this.m_gui_hook.SetOnline(false);
					this.m_gui_hook.DALILineButton.Enabled = true;
					this.m_gui_hook.PowerOnDUTButton.Enabled = true;
					this.m_gui_hook.Switch1Button.Enabled = true;
					this.m_gui_hook.Switch2Button.Enabled = true;
					this.m_gui_hook.Switch3Button.Enabled = true;
					this.m_gui_hook.Switch4Button.Enabled = true;
					this.m_gui_hook.Switch5Button.Enabled = true;
					this.m_gui_hook.Switch6Button.Enabled = true;
					this.m_gui_hook.BusSupplyButton.Enabled = true;
					this.m_gui_hook.SignalFormControl.Enabled = true;
					this.m_gui_hook.TestRunningButton.Enabled = true;
				}
			}
		}

		public void SetTestsequenceRunning(bool running)
		{
			// While a test sequence runs, the signal form and bus supply stay disabled whatever
			// the device type; afterwards they follow the lab-device check again.
			this.m_gui_hook.SignalFormControl.Enabled = !running && cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
			this.m_gui_hook.BusSupplyButton.Enabled = !running && cProbitBenchCF.cProbitDeviceInformation.IsProbitLab();
		}
		#endregion

		#region Private Methods

		private void LoadSetting()
		{
			this.Width = this.m_settings.m_width;
			this.Height = this.m_settings.m_height;
		}

		private void StoreSetting()
		{
			this.m_settings.m_width = this.Width;
			this.m_settings.m_height = this.Height;
		}

		/// <summary>
		/// Runs on a communication thread. Each enqueued payload gets exactly one BeginInvoke, so
		/// the number of UI hand-overs matches the number of queued entries.
		/// </summary>
		private void DaliEventCallback(object[] o)
		{
			lock (this.m_dali_callback_queue)
			{
				this.m_dali_callback_queue.Enqueue(o);
			}

			// Queue callback method
			if (this.m_manual_control_dali_callback != null)
			{
				this.m_manual_control_dali_callback.BeginInvoke(null, null);
			}
		}
		/// <summary>
		/// If Invoke throws, for example because the handle is gone, the exception is swallowed and
		/// that entry stays queued until a later hand-over dequeues it.
		/// </summary>
		private void ManualControlDaliCallback()
		{
			if (this.m_manual_control_dali_invoke != null)
			{
				bool lockTaken = false;
				object lockObj = null;
				try
				{
					System.Threading.Monitor.Enter(lockObj = this.m_manual_control_dali_invoke_lock, ref lockTaken);

					try
					{
						this.Invoke(this.m_manual_control_dali_invoke);
					}
					catch { }
				}
				finally { if (lockTaken) System.Threading.Monitor.Exit(lockObj); }
			}
		}
		/// <summary>
		/// Payload layout: [0] an int index, where negative values are ignored; [1] the
		/// cTimeElement whose tag selects the display; [2] an int value that is read but not used.
		/// </summary>
		private void ManualControlDaliInvoke()
		{
			object[] o = null;
			lock (this.m_dali_callback_queue)
			{
				if (this.m_dali_callback_queue.Count > 0)
				{
					o = this.m_dali_callback_queue.Dequeue();
				}
			}

			if (o == null)
			{
				return;
			}

			int m_err_idx = (int)o[0];
			cTimeElement dt_ptr = (cTimeElement)o[1];
			int m_err_val = (int)o[2];
			
			if (m_err_idx >= 0)
			{
				eDALIFrameTag tag = (eDALIFrameTag)dt_ptr.GetTag();
				// SHORTAGE_DALI and SHORTAGE_RESPONSE leave the display untouched.
				// SHORTAGE_REMOVAL shows the red shortage state, SHORTAGE_END shows idle, and any
				// other tag shows active and starts the idle timer.
				if (tag == eDALIFrameTag.SHORTAGE_DALI || tag == eDALIFrameTag.SHORTAGE_RESPONSE)
				{
					// Ignore
					return;
				}
				else if (tag == eDALIFrameTag.SHORTAGE_REMOVAL)
				{
					this.m_gui_hook.DALILineButton.CheckedColorStart = System.Drawing.Color.Red;
					this.m_gui_hook.DALILineButton.CheckedColorStop = System.Drawing.Color.OrangeRed;
					this.m_gui_hook.DALILineButton.Text = "DALI shortaged";
					this.m_gui_hook.DALILineButton.Checked = true;
					this.m_dali_shortage = true;
					this.m_dali_shortage_timer.Stop();
					// Called after setting the shortage flag, so an active bus supply turns the
					// text into "DALI unknown" right away.
					this.SetDALIShortageText();
				}
				else if (tag == eDALIFrameTag.SHORTAGE_END)
				{
					this.m_gui_hook.DALILineButton.CheckedColorStart = System.Drawing.Color.Green;
					this.m_gui_hook.DALILineButton.CheckedColorStop = System.Drawing.Color.LimeGreen;
					this.m_gui_hook.DALILineButton.Text = "DALI idle";
					this.m_gui_hook.DALILineButton.Checked = false;
					this.m_dali_shortage = false;
					this.m_dali_shortage_timer.Stop();
				}
				else
				{
					this.m_gui_hook.DALILineButton.CheckedColorStart = System.Drawing.Color.Green;
					this.m_gui_hook.DALILineButton.CheckedColorStop = System.Drawing.Color.LimeGreen;
					this.m_gui_hook.DALILineButton.Checked = true;
					this.m_gui_hook.DALILineButton.Text = "DALI active";
					this.m_dali_shortage = false;
					this.m_dali_shortage_timer.Start();
				}
			}
		}

		/// <summary>
		/// Same queue-and-marshal pattern as DaliEventCallback, with its own queue and lock.
		/// </summary>
		private void SpecialEventCallback(object[] o)
		{
			lock (this.m_special_callback_queue)
			{
				this.m_special_callback_queue.Enqueue(o);
			}

			// Queue callback method
			if (this.m_manual_control_special_callback != null)
			{
				this.m_manual_control_special_callback.BeginInvoke(null, null);
			}
		}
		private void ManualControlSpecialCallback()
		{
			if (this.m_manual_control_special_invoke != null)
			{
				bool lockTaken = false;
				object lockObj = null;
				try
				{
					System.Threading.Monitor.Enter(lockObj = this.m_manual_control_special_invoke_lock, ref lockTaken);

					try
					{
						this.Invoke(this.m_manual_control_special_invoke);
					}
					catch { }
				}
				finally { if (lockTaken) System.Threading.Monitor.Exit(lockObj); }
			}
		}
		/// <summary>
		/// Dequeues one entry and reads its index and time element; the display is not changed.
		/// </summary>
		private void ManualControlSpecialInvoke()
		{
			object[] o = null;
			lock (this.m_special_callback_queue)
			{
				if (this.m_special_callback_queue.Count > 0)
				{
					o = this.m_special_callback_queue.Dequeue();
				}
			}

			if (o == null)
			{
				return;
			}

			int m_err_idx = (int)o[0];
			cTimeElement dt_ptr = (cTimeElement)o[1];
		}

		/// <summary>
		/// The payload is ignored, and UpdateGUI runs synchronously on the UI thread. Exceptions
		/// from Invoke, such as those raised while the control is being torn down, are swallowed.
		/// </summary>
		private void UpdateGUICallback(object[] o)
		{
			if (this.m_manual_control_update_invoke != null)
			{
				try
				{
					this.Invoke(this.m_manual_control_update_invoke);
				}
				catch { }
			}
		}

		private void UpdateGUI()
		{
			// Supply and DUT control buttons
			this.m_gui_hook.PowerOnDUTButton.Checked = cProbitBenchCF.cProbitDeviceData.supply_on_dut_on;
			this.m_gui_hook.TestRunningButton.Checked = cProbitBenchCF.cProbitDeviceData.test_running_active;

			this.m_gui_hook.Switch1Button.Checked = cProbitBenchCF.cProbitDeviceData.digital_switch_on[0];
			this.m_gui_hook.Switch2Button.Checked = cProbitBenchCF.cProbitDeviceData.digital_switch_on[1];
			this.m_gui_hook.Switch3Button.Checked = cProbitBenchCF.cProbitDeviceData.digital_switch_on[2];
			this.m_gui_hook.Switch4Button.Checked = cProbitBenchCF.cProbitDeviceData.digital_switch_on[3];
			this.m_gui_hook.Switch5Button.Checked = cProbitBenchCF.cProbitDeviceData.digital_switch_on[4];
			this.m_gui_hook.Switch6Button.Checked = cProbitBenchCF.cProbitDeviceData.digital_switch_on[5];
			// Stage 1 or 2 counts as bus supply on. BusSupplyBtn_MouseUp sends 2 to switch it on
			// and 3 to switch it off.
			this.m_gui_hook.BusSupplyButton.Checked = (cProbitBenchCF.cProbitDeviceData.stage_selected == 1 || cProbitBenchCF.cProbitDeviceData.stage_selected == 2);

			// Runs after the bus supply button has been updated, because the shortage text depends
			// on that button's state.
			this.SetDALIShortageText();

			// DALI and signal form
			this.m_gui_hook.SignalFormControl.UpdateValues(null, null, null, null, cProbitBenchCF.cProbitDeviceData.high_level, cProbitBenchCF.cProbitDeviceData.low_level, cProbitBenchCF.cProbitDeviceData.current_limit);
		}

		/// <summary>
		/// Sends the Checked state read at mouse up. The request result is not awaited, so the
		/// button is not reverted if the request fails.
		/// </summary>
		private void PowerOnDUTBtn_MouseUp(object sender, MouseEventArgs e)
		{
			bool selected = false;
			try
			{
				cMediaCheckButton b = (cMediaCheckButton)sender;
				selected = b.Checked;
			}
			catch
			{
				return;
			}

			if (this.m_com_handler != null)
			{
				cSessionResult result = null;
				this.m_com_handler.m_probit_interface.SetSupplyOnDUTSelect(this.m_app_id, selected, ref result);
			}
		}


		/// <summary>
		/// Waits up to 2000 ms on the UI thread for the stage change. The button is set back to its
		/// previous state if the request is rejected, times out, or ends with anything other than
		/// FINISHED_OK. Cancelling the warning also unchecks it.
		/// </summary>
		private void BusSupplyBtn_MouseUp(object sender, MouseEventArgs e)
		{
			bool selected = false;
			cMediaCheckButton b = null;
			try
			{
				b = (cMediaCheckButton)sender;
				selected = b.Checked;
			}
			catch
			{
				return;
			}

			if (this.m_com_handler != null)
			{
				cSessionResult result = null;

				if (!selected)
				{
					if (this.m_com_handler.m_probit_interface.SetStageSelect(this.m_app_id, 3, ref result))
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
					DialogResult d = SupportLibrary.MessageBox.cMessageBox.Show("Please remove any devices with integrated DALI power supply connected to the DALI terminals. Otherwise this can cause damage to your Probit device. Press then OK.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					if (d == System.Windows.Forms.DialogResult.OK)
					{
						if (this.m_com_handler.m_probit_interface.SetStageSelect(this.m_app_id, 2, ref result))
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
			}

			// Update shortage indicator
			this.SetDALIShortageText();
		}

		private void SwitchBtn_MouseUp(object sender, MouseEventArgs e)
		{
			bool selected = false;
			int m_index = -1;
			try
			{
				cMediaCheckButton b = (cMediaCheckButton)sender;
				selected = b.Checked;
				// The text maps to a zero-based switch index, for example "Switch 3" gives 2. Any
				// other text gives -1, and no request is sent.
				if (b.MediaCheckButtonText == "Switch 1")
				{
					m_index = 0;
				}
				else if (b.MediaCheckButtonText == "Switch 2")
				{
					m_index = 1;
				}
				else if (b.MediaCheckButtonText == "Switch 3")
				{
					m_index = 2;
				}
				else if (b.MediaCheckButtonText == "Switch 4")
				{
					m_index = 3;
				}
				else if (b.MediaCheckButtonText == "Switch 5")
				{
					m_index = 4;
				}
				else if (b.MediaCheckButtonText == "Switch 6")
				{
					m_index = 5;
				}
				else
				{
					m_index = -1;
				}
			}
			catch
			{
				return;
			}

			// The range check keeps the index within the six switches before Convert.ToByte.
			if (this.m_com_handler != null && m_index >= 0 && m_index < 6)
			{
				cSessionResult result = null;

				this.m_com_handler.m_probit_interface.SetDigitalSwitch(this.m_app_id, Convert.ToByte(m_index), selected, ref result);
			}
		}

		private void DaliShortageTick(object sender, EventArgs e)
		{
			// Stopped first so each start produces a single tick. If a shortage is flagged, the
			// display is left alone.
			this.m_dali_shortage_timer.Stop();
			if (!this.m_dali_shortage)
			{
				this.m_gui_hook.DALILineButton.CheckedColorStart = System.Drawing.Color.Green;
				this.m_gui_hook.DALILineButton.CheckedColorStop = System.Drawing.Color.LimeGreen;
				this.m_gui_hook.DALILineButton.Checked = false;
				this.m_gui_hook.DALILineButton.Text = "DALI idle";
			}
		}

		/// <summary>
		/// Changes nothing unless a shortage is flagged. With bus supply on it shows "DALI unknown"
		/// unchecked, otherwise "DALI shortaged" checked.
		/// </summary>
		private void SetDALIShortageText()
		{
			if (this.m_dali_shortage)
			{
				if (this.m_gui_hook.BusSupplyButton.Checked)
				{
					this.m_gui_hook.DALILineButton.Text = "DALI unknown";
					this.m_gui_hook.DALILineButton.Checked = false;
				}
				else
				{
					this.m_gui_hook.DALILineButton.Text = "DALI shortaged";
					this.m_gui_hook.DALILineButton.Checked = true;
				}
			}
		}

		/// <summary>
		/// Opens a session, queues the requests, starts the session and waits up to 2000 ms. A
		/// missing level is filled from the cache: for example, high 10 with low null sends 10 and
		/// the cached low. The actual level is set to the high level. Cached values are updated
		/// only on FINISHED_OK; when neither level is given, only the current limit can be written
		/// back.
		/// </summary>
		private void SetHighLowLevelAndCurrentLimit(double? high_level, double? low_level, double? current_limit)
		{
			if (this.m_com_handler == null)
			{
				return;
			}

			cSessionResult result = null;
			this.m_com_handler.OpenNewApplicationSession(this.m_app_id, DEFAULT_SESSION_RETRIES, ref result);
			
			// HighLowLevel has to be changed
			if (high_level.HasValue || low_level.HasValue)
			{
				// Not both are set, so get actual values (from cache)
				if (!high_level.HasValue)
				{
					high_level = cProbitBenchCF.cProbitDeviceData.high_level;
				}
				if (!low_level.HasValue)
				{
					low_level = cProbitBenchCF.cProbitDeviceData.low_level;
				}
				// Set requests
				this.m_com_handler.m_probit_interface.SetHighAndLowLevel(this.m_app_id, high_level.Value, low_level.Value, ref result);
				this.m_com_handler.m_probit_interface.SetActualLevel(this.m_app_id, high_level.Value, ref result);
			}

			if (current_limit != null)
			{
				this.m_com_handler.m_probit_interface.SetCurrentLimit(this.m_app_id, current_limit.Value, ref result);
			}
			if (this.m_com_handler.StartApplicationSession(this.m_app_id, DEFAULT_SESSION_PRIORITY))
			{
				// Wait for answer
				if (result.WaitOne(2000))
				{
					// Got answer
					if (result.GetResult() == eSessionResult.FINISHED_OK)
					{
						if (high_level.HasValue)
						{
							cProbitBenchCF.cProbitDeviceData.high_level = high_level.Value;
						}
						if (low_level.HasValue)
						{
							cProbitBenchCF.cProbitDeviceData.low_level = low_level.Value;
						}
						if (current_limit.HasValue)
						{
							cProbitBenchCF.cProbitDeviceData.current_limit = current_limit.Value;
						}
					}
				}
			}
		}

		private void TransmittingParametersChangeCallback()
		{
			if (this.InvokeRequired)
			{
				// Calls itself again on the UI thread, where InvokeRequired is false and the else
				// branch runs.
				this.Invoke(new dVoidMethod(this.TransmittingParametersChangeCallback));
			}
			else
			{
				this.m_gui_hook.SignalFormControl.UpdateValues();
			}
		}

		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung -
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // SaveFileDlg
            // 
            this.SaveFileDlg.DefaultExt = "txt";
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
		#endregion

		#region Settings

		/// <summary>
		/// The parameter names are indexed in the same order as the fields: width, height, power
		/// animation.
		/// </summary>
		private class cManualControlSetting
		{
			private string[] m_parameter_name;

			// Parameters
			public int m_width;
			public int m_height;
			public bool m_show_power_animation;

			public cManualControlSetting()
			{
				this.m_parameter_name = new string[] { 
                    "width",
                    "height",
					"power_animation"
				};

				this.LoadDefaultSetting();
			}

			public void LoadDefaultSetting()
			{
				// The default size equals the control's minimum size, 320 by 240.
				this.m_width = cManualControl.MINIMUM_WIDTH;
				this.m_height = cManualControl.MINIMUM_HEIGHT;
				this.m_show_power_animation = true;
			}

			/// <summary>
			/// Returns false if any read reports failure. cManualControl.LoadSetting(string)
			/// ignores this result and applies the fields as they stand.
			/// </summary>
			public bool LoadSetting(string file)
			{
				bool ok = true;

				cConfigHandler conf = new cConfigHandler(file, true);

				ok &= conf.ReadVariable(this.m_parameter_name[0], ref this.m_width);
				ok &= conf.ReadVariable(this.m_parameter_name[1], ref this.m_height);
				ok &= conf.ReadVariable(this.m_parameter_name[2], ref this.m_show_power_animation);

				return ok;
			}

			public bool StoreSetting(string file)
			{
				bool ok = true;

				cConfigHandler conf = new cConfigHandler(file, true);

				ok &= conf.WriteVariable(this.m_parameter_name[0], this.m_width);
				ok &= conf.WriteVariable(this.m_parameter_name[1], this.m_height);
				ok &= conf.WriteVariable(this.m_parameter_name[2], this.m_show_power_animation);
				// WriteCache is called after the three writes, and its result is combined into ok
				// as well.
				ok &= conf.WriteCache();

				return ok;
			}
		}
		#endregion
	}
}
