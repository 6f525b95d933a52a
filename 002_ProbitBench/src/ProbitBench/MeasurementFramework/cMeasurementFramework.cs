/*
 * Manages one light meter and one colour meter through two separate measurement API instances, and
 * turns the light meter's asynchronous results into a cached lux value for the GUI. Init builds
 * the APIs and a measurement interface over the global communication handler. It also registers
 * two application IDs, whose callbacks feed MeasurementSpecialCallback and
 * MeasurementEventCallback; Uninit undoes this and is also run at the start of Init. A scan fills
 * shared device lists, a connect picks from them, and a Measure call only queues a session whose
 * result later arrives through MeasurementEventCallback. Periodic light updates use a one-shot
 * timer that is rearmed either when a request could not be started or when a result carrying
 * m_app_id comes back.
 */
using System.Collections.Generic;
using System.Linq;

using SupportLibrary.AsyncCall;
using SupportLibrary.Delegates;
using SupportLibrary.List;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.MeasureInterface;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using MeasurementAPI;
using MeasurementAPI.Global.Defines;

namespace ProbitBench.MeasurementFramework
{
	static class cMeasurementFramework
    {
        /// <summary>
        /// Lower bound in milliseconds for the periodic update interval; smaller requests are
        /// raised to it in Measurement_StartPeriodicUpdateRequests.
        /// </summary>
        private const int MIN_UPDATE_DELAY_INTERVAL = 500;

        /*** interface to ProbitBench ***/
        public static cCommunicationHandler m_com_handler = null;
        /// <summary>
        /// Application ID under which the special callback is registered and under which Measure
        /// sessions are opened; MeasurementEventCallback compares a result's AppID with it to
        /// decide whether to rearm the periodic timer.
        /// </summary>
        public static byte m_app_id = 4;
        private static cTimeStream m_triggeredstream = null;

        /// <summary>
        /// One API instance per meter type, created by the first Init and kept across Uninit, which
        /// only uninitialises them.
        /// </summary>
        private static cMeasurementAPI m_light_measurement_api = null;
        private static cMeasurementAPI m_colour_measurement_api = null;
        public static cMeasurementInterface MeasurementInterface
        {
            get
            {
				return m_measurement_interface;
            }
        }
        /// <summary>
        /// Built during a full Init only when the communication handler is present, and never reset
        /// here, so later Inits reuse the instance bound to the first handler and APIs.
        /// </summary>
        private static cMeasurementInterface m_measurement_interface = null;

		// device management
		public static List<cMeasurementItem> m_measurement_device_list = new List<cMeasurementItem>();
		/// <summary>
		/// List entry pairing a found connection with a state text; the same instance is put both
		/// in the combined list and in the matching per-type list.
		/// </summary>
		internal class cMeasurementItem
		{
			/// <summary>
			/// Set from the scan: false when the device's port was reported in use, and the
			/// automatic connect loops skip such entries.
			/// </summary>
			public bool connectable = false;
			public string state_text = null;
			private cMeasurementConnectionInfo connection_object = null;

			public cMeasurementItem(cMeasurementConnectionInfo connection) { connection_object = connection; }
			public cMeasurementConnectionInfo GetConnection()
			{
				return connection_object;
			}
			/// <summary>
			/// Display text is the connection text followed directly by the state text; nothing is
			/// appended while state_text is null.
			/// </summary>
			public override string ToString()
			{
				return connection_object.ToString() + state_text;
			}
		}

		/*** LIGHT MEASUREMENT FRAMEWORK ***/
		private static List<cMeasurementItem> m_light_measurement_device_list = new List<cMeasurementItem>();
		/// <summary>
		/// True only between a successful connect and the next disconnect, stream loss or Uninit;
		/// Measure, GetInfo and rescanning all check it.
		/// </summary>
		private static bool m_light_measurement_connected = false;

		// measurement result
		private static object m_light_measurement_lock = new object();
		/// <summary>
		/// Latest lux reading, null when no valid reading exists or after stream loss or overflow;
		/// written by UpdateMeasurementValues and read through CurrentLightValue, both under
		/// m_light_measurement_lock.
		/// </summary>
		private static double? m_current_light_value = null;
		/// <summary>
		/// Read under the same lock as the writer, so readers on other threads always get a
		/// complete nullable value.
		/// </summary>
		public static double? CurrentLightValue
		{
			get
			{
				lock (m_light_measurement_lock)
				{
					return m_current_light_value;
				}
			}
		}


		/*** COLOUR MEASUREMENT FRAMEWORK ***/
		private static List<cMeasurementItem> m_colour_measurement_device_list = new List<cMeasurementItem>();
		private static bool m_colour_measurement_connected = false;


		/*** MEASUREMENT FRAMEWORK ***/
		private static dVoidMethod m_measurement_update_notify_callback = null;

		/*** interface for main gui ***/
		private static cProbitBenchForm m_main_gui = null;
		/// <summary>
		/// Wraps MeasurementSpecialCallback together with the main GUI, matching that callback's
		/// note that it must run on the main thread; recreated and started on every full Init,
		/// stopped on full Uninit.
		/// </summary>
		private static cDecoupledCallback m_special_callback = null;


        /*** MEASUREMENT UPDATE FRAMEWORK ***/
        public static byte m_app_periodic_update_id = 5;
        /// <summary>
        /// Guards m_update_delay_timer and m_used_update_delay_intervall across the caller's
        /// thread, the timer's thread-pool callback and the measurement event callback.
        /// </summary>
        public static object m_periodic_update_lock = new object();
        /// <summary>
        /// One-shot timer (period Infinite): each tick disarms it, and something must call Change
        /// again before another tick happens.
        /// </summary>
        private static System.Threading.Timer m_update_delay_timer = null;
        private static int m_used_update_delay_intervall = MIN_UPDATE_DELAY_INTERVAL;


        /// <summary>
        /// Returns the AND of every step, so one failing API Init or event registration yields
        /// false while the remaining steps still run. full=false only refreshes the two APIs;
        /// full=true also wires the communication handler, the interface and both application
        /// callbacks.
        /// </summary>
        public static bool Init(bool full,
            dMeasurementReceive light_answer_receive_callback,
            dMeasurementReceive light_special_receive_callback,
            dMeasurementReceive colour_answer_receive_callback,
            dMeasurementReceive colour_special_receive_callback)
		{
			bool status = true;
			// Starting with Uninit lets Init be called again without stacking registrations or
			// leaving meters connected.
			Uninit(full);

            if (m_light_measurement_api == null)
            {
                m_light_measurement_api = new cMeasurementAPI();
            }
            if (m_light_measurement_api != null)
            {
                status &= m_light_measurement_api.Init();
                status &= m_light_measurement_api.AddAnswerReceiveEvent(light_answer_receive_callback);
                status &= m_light_measurement_api.AddSpecialReceiveEvent(light_special_receive_callback);
                m_light_measurement_api.SetRetries(0);
            }
            
            if (m_colour_measurement_api == null)
            {
                m_colour_measurement_api = new cMeasurementAPI();
            }
            if (m_colour_measurement_api != null)
            {
                status &= m_colour_measurement_api.Init();
                status &= m_colour_measurement_api.AddAnswerReceiveEvent(colour_answer_receive_callback);
                status &= m_colour_measurement_api.AddSpecialReceiveEvent(colour_special_receive_callback);
                m_colour_measurement_api.SetRetries(0);
            }

			if (full)
			{
                m_com_handler = cGlobalApplication.m_com_handler;
                if (m_com_handler != null)
                {
					if (m_measurement_interface == null)
					{
						m_measurement_interface = new cMeasurementInterface(m_com_handler,
							m_light_measurement_api, m_colour_measurement_api);
					}
                }

                m_main_gui = cGlobalApplication.m_main_gui;
                m_special_callback = new cDecoupledCallback(new dVoidMethodObjectArray(MeasurementSpecialCallback), m_main_gui);
                m_special_callback.Start();

                // If the handler is null, the first AddApplication call throws and the empty catch
                // swallows it, so status then reflects only the API steps and neither application
                // ID is registered.
                try
                {
                    status &= m_com_handler.AddApplication(
						m_app_id, 
						new cApplicationInfo.sAppCallback[] {
							new cApplicationInfo.sAppCallback(
								cApplicationInfo.eCallbackType.MEASURE_SPECIAL,
								eCallbackMode.ALL,
                                m_special_callback.Callback)
                            });

                    // we need to receive the "light measurement updated" event even when the application is not running, wherefore a special app is needed for that
                    status &= m_com_handler.AddApplication(
						m_app_periodic_update_id,
						new cApplicationInfo.sAppCallback[] {
							new cApplicationInfo.sAppCallback(
								cApplicationInfo.eCallbackType.MEASURE_LIGHT,
								eCallbackMode.ALL,
								MeasurementEventCallback),
                            new cApplicationInfo.sAppCallback(
								cApplicationInfo.eCallbackType.MEASURE_COLOR,
								eCallbackMode.ALL,
								MeasurementEventCallback)
                            });
                    // only needed to assure that this stream exists (usually created by triggerframework)
                    m_triggeredstream = m_com_handler.m_timestream_handler.GetStream(4);

                }
                catch
                {
                }
			}
			return status;
		}

		/// <summary>
		/// Full mode also stops the decoupled callback, disconnects both meters, unregisters both
		/// application IDs and drops the handler; both modes uninitialise the APIs, whose objects
		/// stay for the next Init.
		/// </summary>
		public static bool Uninit(bool full)
        {
            if (full)
            {
                if (m_special_callback != null)
                {
                    m_special_callback.StopAndClearDecoupling();
                }

				LightMeasurement_DisconnectFromDevice();
                ColourMeasurement_DisconnectFromDevice();

                if (m_com_handler != null)
                {
                    m_com_handler.RemoveApplication(m_app_id);
                    m_com_handler.RemoveApplication(m_app_periodic_update_id);
                    m_com_handler = null;
                }
            }

            bool status = true;
            if (m_light_measurement_api != null)
            {
                status &= m_light_measurement_api.Uninit();
            }
            if (m_colour_measurement_api != null)
            {
                status &= m_colour_measurement_api.Uninit();
            }
            // The APIs' Uninit closed both meters (e.g. going offline): they count as disconnected,
            // so the next scan connects them again.
            m_light_measurement_connected = false;
            m_colour_measurement_connected = false;
            return status;
		}

		/**
		 * helper routines
		 */
		private static bool Measurement_GetMeasurementDeviceList(List<cMeasurementConnectionInfo> measurement_list, params eHardwareDeviceType[] filter_for_device_types)
		{
			// Results go into a private list first, so the caller's list is cleared and refilled
			// only on success; on failure it keeps its old contents and false is returned.
			List<cMeasurementConnectionInfo> all_devices = new List<cMeasurementConnectionInfo>();

			bool status = cMeasurementAPI.GetConnectionList(all_devices,
				cList<eHardwareDeviceType>.CreateList(filter_for_device_types),
				false,
				false,
				false);

			if (status && measurement_list != null)
			{
				measurement_list.Clear();
				foreach (cMeasurementConnectionInfo item in all_devices)
				{
					measurement_list.Add(item);
				}
			}

			return status;
		}

		/// <summary>
		/// Rebuilds the device lists from one scan. The combined list is always cleared and gets
		/// only this scan's results, while each per-type list is cleared only when its type is
		/// scanned, so a light-only scan drops colour entries from the combined list but keeps them
		/// in the colour list.
		/// </summary>
		public static void Measurement_UpdateDeviceList(bool scan_for_light = true, bool scan_for_colour = true)
		{
			List<eHardwareDeviceType> filter = new List<eHardwareDeviceType>();

			m_measurement_device_list.Clear();
            if (scan_for_light)
			{
                m_light_measurement_device_list.Clear();
                filter.Add(eHardwareDeviceType.LE21);
            }
			if (scan_for_colour)
            {
                m_colour_measurement_device_list.Clear();
                filter.Add(eHardwareDeviceType.TOPAZ);
                filter.Add(eHardwareDeviceType.OPT_COLOR_PORTABLE);
			}
			List<cMeasurementConnectionInfo> available_devices = new List<cMeasurementConnectionInfo>();
			if (Measurement_GetMeasurementDeviceList(available_devices, filter.ToArray()))
			{
				// Each found device becomes one shared cMeasurementItem; a device whose port is in
				// use is listed as busy and not connectable rather than dropped.
				foreach (cMeasurementConnectionInfo measurement_info in available_devices)
				{
					cMeasurementItem measurement_device = new cMeasurementItem(measurement_info);
					if (measurement_info.m_device_comport_in_use)
					{
						measurement_device.state_text = cGlobalStrings.MEASUREMENT_BUSY;
					}
					else
					{
						measurement_device.state_text = cGlobalStrings.MEASUREMENT_AVAILABLE;
					}
					measurement_device.connectable = !measurement_info.m_device_comport_in_use;
					m_measurement_device_list.Add(measurement_device);

                    // The light device type goes to the light list and either of the two colour
                    // device types to the colour list.
                    if (measurement_info.m_device_type == eHardwareDeviceType.LE21)
					{
						m_light_measurement_device_list.Add(measurement_device);
                    }
                    else if ((measurement_info.m_device_type == eHardwareDeviceType.TOPAZ) ||
						(measurement_info.m_device_type == eHardwareDeviceType.OPT_COLOR_PORTABLE))
					{
						m_colour_measurement_device_list.Add(measurement_device);
                    }
                }
			}
		}

		/*** LIGHT MEASUREMENT FRAMEWORK CONTROL ***/
		public static void LightMeasurement_UpdateDeviceList()
		{
			// No rescan while connected, so the list the current device came from stays intact.
			if (m_light_measurement_connected == false)
			{
				Measurement_UpdateDeviceList(true, false);
			}
		}
		public static bool LightMeasurement_IsConnected()
		{
			return m_light_measurement_connected;
		}

		/// <summary>
		/// Tries each connectable light entry in list order and stops at the first success; an
		/// empty list or no success returns false, and each failed try disconnects the API before
		/// the next one.
		/// </summary>
		public static bool LightMeasurement_ConnectToDevice()
		{
            bool status = false;
            if (m_light_measurement_device_list != null)
            {
                foreach (cMeasurementItem light_item in m_light_measurement_device_list)
                {
					if (light_item.connectable)
					{
						status = LightMeasurement_ConnectToDevice(light_item);
						if (status)
						{
							break;
						}
                    }
                }
            }
            return status;
		}

        /// <summary>
        /// Returns false without trying if a light meter is already connected, the API is missing,
        /// or the item or its connection is null. An item of another device type leaves status
        /// false and still goes through the disconnect path.
        /// </summary>
        public static bool LightMeasurement_ConnectToDevice(cMeasurementItem selected_measurement)
        {
            if (m_light_measurement_connected == false)
            {
                if (m_light_measurement_api != null)
                {
                    if (selected_measurement != null)
                    {
                        if (selected_measurement.GetConnection() != null)
                        {
                            bool status = false;

                            if (selected_measurement.GetConnection().m_device_type == eHardwareDeviceType.LE21)
                            {
                                LightMeasurement_MuteStreamLostTimeout(true);
                                status = m_light_measurement_api.ConnectToMeasurement(selected_measurement.GetConnection(), "");
                            }

                            if (status)
                            {
                                // yeah, connected!
                                m_light_measurement_connected = true;
                                LightMeasurement_PowerUp();
                                return true;
                            }
                            else
                            {
                                // On failure the API is disconnected and the flag cleared, leaving
                                // a clean state for the next candidate item.
                                LightMeasurement_DisconnectFromDevice();
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static bool LightMeasurement_DisconnectFromDevice()
		{
            if (m_light_measurement_api != null)
            {
                m_light_measurement_api.Disconnect();
            }
            m_light_measurement_connected = false;
            return true;
		}

        private static void LightMeasurement_MuteStreamLostTimeout(bool mute)
        {
            if (m_light_measurement_api != null)
            {
                m_light_measurement_api.MuteStreamLostTimeout(mute);
            }
        }

        /// <summary>
        /// Power-up consists only of a first measurement request.
        /// </summary>
        public static bool LightMeasurement_PowerUp()
        {
            return LightMeasurement_Measure();
        }

        /// <summary>
        /// Opens a no-retry session for m_app_id, queues a light measure call with 0 as its second
        /// argument, and starts the session on the light queue. True means only that the session
        /// started; the value arrives later through MeasurementEventCallback. Returns false when
        /// not connected or when the handler or interface is missing.
        /// </summary>
        public static bool LightMeasurement_Measure()
        {
            if (m_light_measurement_connected)
            {
                if (m_com_handler == null)
                {
                    return false;
                }
                if (m_measurement_interface == null)
                {
                    return false;
                }

                cSessionResult result = null;

                if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref result))
                {
                    if (m_measurement_interface.LightMeasureValue(m_app_id, 0, ref result))
                    {
                        return m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.LIGHT_MEASUREMENT);
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// Fills name and serial only when connected and the API reports the light device type; in
		/// every other case the ref arguments keep their values and false is returned.
		/// </summary>
		public static bool LightMeasurement_GetInfo(ref string name, ref int? serial)
		{
			if (m_light_measurement_connected)
			{
				if (m_light_measurement_api == null)
				{
					return false;
				}
				else
				{
					switch (m_light_measurement_api.IsConnectedWith())
					{
						case eHardwareDeviceType.LE21:
							name = eHardwareDeviceType.LE21.ToString();
							serial = m_light_measurement_api.GetSerialNumber();
							return true;
						default:
							break;
					}
				}
			}

			return false;
		}

        /*** COLOUR MEASUREMENT FRAMEWORK CONTROL ***/
        public static void ColourMeasurement_UpdateDeviceList()
        {
            // Same rule as the light rescan: skipped while a colour meter is connected.
            if (m_colour_measurement_connected == false)
            {
                Measurement_UpdateDeviceList(false, true);
            }
        }
        public static bool ColourMeasurement_IsConnected()
        {
            return m_colour_measurement_connected;
        }

        /// <summary>
        /// Same first-success search as LightMeasurement_ConnectToDevice, over the colour list.
        /// </summary>
        public static bool ColourMeasurement_ConnectToDevice()
        {
            bool status = false;
            if (m_colour_measurement_device_list != null)
            {
                foreach (cMeasurementItem light_item in m_colour_measurement_device_list)
                {
                    if (light_item.connectable)
                    {
                        status = ColourMeasurement_ConnectToDevice(light_item);
                        if (status)
                        {
                            break;
                        }
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Mirrors the light connect, accepting either of the two colour device types instead of
        /// the light one.
        /// </summary>
        public static bool ColourMeasurement_ConnectToDevice(cMeasurementItem selected_measurement)
        {
            if (m_colour_measurement_connected == false)
            {
                if (m_colour_measurement_api != null)
                {
                    if (selected_measurement != null)
                    {
                        if (selected_measurement.GetConnection() != null)
                        {
                            bool status = false;

							if ((selected_measurement.GetConnection().m_device_type == eHardwareDeviceType.TOPAZ) ||
                                (selected_measurement.GetConnection().m_device_type == eHardwareDeviceType.OPT_COLOR_PORTABLE))
							{
								ColourMeasurement_MuteStreamLostTimeout(true);
                                status = m_colour_measurement_api.ConnectToMeasurement(selected_measurement.GetConnection(), "");
                            }

                            if (status)
                            {
                                // yeah, connected!
                                m_colour_measurement_connected = true;
                                ColourMeasurement_PowerUp();
                                return true;
                            }
                            else
                            {
                                ColourMeasurement_DisconnectFromDevice();
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static bool ColourMeasurement_DisconnectFromDevice()
        {
            if (m_colour_measurement_api != null)
            {
                m_colour_measurement_api.Disconnect();
            }
            m_colour_measurement_connected = false;
            return true;
        }

        private static void ColourMeasurement_MuteStreamLostTimeout(bool mute)
        {
            if (m_colour_measurement_api != null)
            {
                m_colour_measurement_api.MuteStreamLostTimeout(mute);
            }
        }

        public static bool ColourMeasurement_PowerUp()
        {
            return ColourMeasurement_Measure();
        }

        /// <summary>
        /// Like LightMeasurement_Measure but queues the colour measurement call on the colour
        /// queue; this class stores no colour value.
        /// </summary>
        public static bool ColourMeasurement_Measure()
        {
            if (m_colour_measurement_connected)
            {
                if (m_com_handler == null)
                {
                    return false;
                }
                if (m_measurement_interface == null)
                {
                    return false;
                }

                cSessionResult result = null;

                if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref result))
                {
                    if (m_measurement_interface.ColourMeasureValue_DoMeasurement(m_app_id, ref result))
					{
                        return m_com_handler.StartApplicationSession(m_app_id, cCommunicationHandler.eSessionQueueType.COLOUR_MEASUREMENT);
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// The name is the enum text of the device type the API reports; the ref rules are the same
		/// as in the light version.
		/// </summary>
		public static bool ColoureMeasurement_GetInfo(ref string name, ref int? serial)
		{
			if (m_colour_measurement_connected)
			{
				if (m_colour_measurement_api == null)
                {
                    return false;
                }
                else
                {
                    switch (m_colour_measurement_api.IsConnectedWith())
                    {
                        case eHardwareDeviceType.TOPAZ:
						case eHardwareDeviceType.OPT_COLOR_PORTABLE:
							name = m_colour_measurement_api.IsConnectedWith().ToString();
                            serial = m_colour_measurement_api.GetSerialNumber();
                            return true;
                        default:
                            break;
                    }
                }
            }

            return false;
		}

		/// <summary>
		/// False when Init has not created the colour API; otherwise the API's own availability
		/// check decides.
		/// </summary>
		public static bool ColoureMeasurement_IsAPIAvailable()
		{
			if (m_colour_measurement_api == null)
			{
				return false;
			}
			return m_colour_measurement_api.IsGigahertzOptikAssembliesAvailable();
		}

		/*** MEASUREMENT FRAMEWORK CONTROL ***/
		public static void Measurement_SetUpdateNotification(dVoidMethod callback)
		{
			// Only one listener is kept: a new call replaces the previous one, and null turns
			// notifications off.
			m_measurement_update_notify_callback = callback;
		}

		/// <summary>
		/// Stores a value only when the unit is exactly "lx" (case-sensitive) and the channel is
		/// -1; anything else is ignored and sends no notification. Example: (-1, 250.0, "lx")
		/// stores 250.0 and notifies, while (0, 250.0, "lx") or (-1, 250.0, "cd") does nothing. A
		/// null value clears the cached reading and still notifies.
		/// </summary>
		private static void UpdateMeasurementValues(int channel, double? value, string unit)
		{
            bool update = false;
            if (unit == "lx")
			{
				// lux measurement has been received
				if (channel == -1)
				{
					lock (m_light_measurement_lock)
					{
						m_current_light_value = value;
					}
                    update = true;
                }
			}

			// notify GUI
			if (update && m_measurement_update_notify_callback != null)
			{
				// Runs outside the lock, on whichever thread delivered the event or the special
				// callback.
				m_measurement_update_notify_callback();
			}
        }

        /// <summary>
        /// Any running timer is stopped first, so a repeated call replaces it. While the system is
        /// offline nothing starts and false is returned; otherwise a too-small interval is raised,
        /// e.g. 200 ms becomes 500 ms, and the first tick fires once after that delay.
        /// </summary>
        public static bool Measurement_StartPeriodicUpdateRequests(int update_delay_intervall_ms)
        {
			Measurement_StopPeriodicUpdateRequests();

            lock (m_periodic_update_lock)
			{
                if (cGlobalApplication.IsSystemOnline())
                {
					if (update_delay_intervall_ms < MIN_UPDATE_DELAY_INTERVAL)
					{
						update_delay_intervall_ms = MIN_UPDATE_DELAY_INTERVAL;
                    }

                    m_used_update_delay_intervall = update_delay_intervall_ms;
                    m_update_delay_timer = new System.Threading.Timer(Measurement_PeriodicUpdateTick, null, m_used_update_delay_intervall, System.Threading.Timeout.Infinite);
					return true;
                }
			}

			return false;
        }

        /// <summary>
        /// Disarms the timer before disposing it so no further tick is scheduled; with no timer it
        /// does nothing, and it always returns true.
        /// </summary>
        public static bool Measurement_StopPeriodicUpdateRequests()
        {
            lock (m_periodic_update_lock)
            {
                if (m_update_delay_timer != null)
                {
					m_update_delay_timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
					m_update_delay_timer.Dispose();
					m_update_delay_timer = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer is disarmed before measuring; if the request
        /// cannot be started it is rearmed for another interval, otherwise it stays idle until
        /// MeasurementEventCallback sees a result for m_app_id and rearms it. If the timer was
        /// cleared or the system went offline, the periodic update is stopped.
        /// </summary>
        private static void Measurement_PeriodicUpdateTick(object o)
        {
            lock (m_periodic_update_lock)
            {
                if (Measurement_IsPeriodicUpdateActive())
                {
					m_update_delay_timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    if (!LightMeasurement_Measure())
					{
						// retry after..
						m_update_delay_timer.Change(m_used_update_delay_intervall, System.Threading.Timeout.Infinite);
                    }
                    return;
                }
            }

            // Reached only when the update is no longer active; Stop takes the same lock itself.
            Measurement_StopPeriodicUpdateRequests();
        }

        /// <summary>
        /// Active means a timer exists and the system is online; both the tick and the result
        /// callback check this under m_periodic_update_lock.
        /// </summary>
        private static bool Measurement_IsPeriodicUpdateActive()
        {
            return ((m_update_delay_timer != null) && cGlobalApplication.IsSystemOnline());
        }

        private static void MeasurementSpecialCallback(object[] o)
        {
			// we need to be called from main thread!
			// the event system provides a pointer to the triggered event. this pointer is not guaranteed to stay valid, so we need to copy the information here!

			if (o == null) return;

            // Argument layout: o[0] is the parameter type, o[1] the time element, o[2] an int that
            // must be non-negative. Only stream-lost events with source "LightMeasurement" or
            // "ColourMeasurement" lead to any action.
            cCommunicationHandler.eCallbackParameterType type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                type = (cCommunicationHandler.eCallbackParameterType)o[0];
            }
            if (type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement element = (cTimeElement)o[1];
                if ((int)o[2] >= 0)
                {
                    eSpecialEventTag tag = (eSpecialEventTag)element.GetTag();
                    string source = "";
                    element.GetData<string>("Source", out source);

					if (source == "LightMeasurement")
					{
                        if (tag == eSpecialEventTag.MEASURE_STREAM_LOST)
                        {
							// After stream loss the meter is marked disconnected and the cached
							// lux value is cleared through the normal path (-1, null, "lx"), which
							// also notifies the GUI, before the handler re-initialises the API.
							LightMeasurement_DisconnectFromDevice();
							UpdateMeasurementValues(-1, null, "lx");

							// restart API
							if (m_com_handler != null)
							{
                                m_com_handler.ReinitAPIOnly(false, false, true, false);
                            }
                        }
                    }
					else if (source == "ColourMeasurement")
					{
                        if (tag == eSpecialEventTag.MEASURE_STREAM_LOST)
                        {
							// The colour branch has no cached value to clear; it only disconnects
							// and has the API re-initialised.
							ColourMeasurement_DisconnectFromDevice();

                            // restart API
                            if (m_com_handler != null)
                            {
                                m_com_handler.ReinitAPIOnly(false, false, false, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unpacks the same o[0..2] layout as MeasurementSpecialCallback but is registered
        /// directly, without decoupling. Only elements whose "APIName" is "LightMeasureValue" get
        /// past the outer checks, so colour events routed here never change a value or rearm the
        /// timer.
        /// </summary>
        private static void MeasurementEventCallback(object[] o)
        {
            if (o == null) return;

            cCommunicationHandler.eCallbackParameterType type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
            {
                type = (cCommunicationHandler.eCallbackParameterType)o[0];
            }
            if (type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement element = (cTimeElement)o[1];
                if ((int)o[2] >= 0)
                {
                    string apiname = "";
                    if (element.GetData<string>("APIName", out apiname))
                    {
                        if (apiname.Equals("LightMeasureValue"))
                        {
                            eTriggeredEventTag tag = (eTriggeredEventTag)element.GetTag();
							if (tag == eTriggeredEventTag.API_CALL_RETURN_OK)
							{
                                if (apiname.Equals("LightMeasureValue"))
                                {
                                    // A failed channel read leaves 0, which
                                    // UpdateMeasurementValues ignores; only the "Measured value"
                                    // read decides validity. Example: channel -1, value 312.5,
                                    // unit "lx" stores 312.5, while a failed value read on channel
                                    // -1 stores null.
                                    int channel = 0;
                                    element.GetData<int>("Measure channel", out channel);
                                    double measured_value = 0;
                                    bool valid = element.GetData<double>("Measured value", out measured_value);
                                    string unit = "";
                                    element.GetData<string>("Measure unit", out unit);

                                    if (valid)
                                    {
                                        UpdateMeasurementValues(channel, measured_value, unit);
                                    }
                                    else
                                    {
                                        UpdateMeasurementValues(channel, null, unit);
                                    }
                                }

                            }
							else if ((tag == eTriggeredEventTag.MEASURE_VALUE_MANUAL_OVERFLOW) ||
								(tag == eTriggeredEventTag.MEASURE_VALUE_OVERFLOW))
							{
								if (apiname.Equals("LightMeasureValue"))
								{
                                    UpdateMeasurementValues(-1, null, "lx");
								}

							}

							// check for periodic update notification (the tick measures under m_app_id)
							byte appid = 0;
							element.GetData<byte>("AppID", out appid);
							if (appid == m_app_id)
							{
								lock (m_periodic_update_lock)
								{
									if (Measurement_IsPeriodicUpdateActive())
									{
										m_update_delay_timer.Change(m_used_update_delay_intervall, System.Threading.Timeout.Infinite);
                                    }
                                }
                            }
						}
                    }
                }
            }
        }

        /// <summary>
        /// True only when the API exists and reports an active block.
        /// </summary>
        public static bool LightMeasurement_IsBlockActive()
        {
            if (m_light_measurement_api != null)
            {
                if (m_light_measurement_api.IsBlockActive())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when the API has not been created.
        /// </summary>
        public static int LightMeasurement_GetNumberOfCommands()
        {
            if (m_light_measurement_api != null)
            {
                return m_light_measurement_api.GetNumberOfCommands();
            }
            return 0;
        }

        /// <summary>
        /// Each counter accessor reads both counters from the API but returns only one, so reading
        /// checksum errors and sync separately makes two API calls whose values may come from
        /// different moments.
        /// </summary>
        public static int LightMeasurement_ChecksumErrors()
        {
            int checksum_errors = 0;
            int sync = 0;
            if (m_light_measurement_api != null)
            {
                m_light_measurement_api.GetCommunicationCounter(ref checksum_errors, ref sync);
            }
            return checksum_errors;
        }        
        public static int LightMeasurement_SyncCounter()
        {
            int checksum_errors = 0;
            int sync = 0;
            if (m_light_measurement_api != null)
            {
                m_light_measurement_api.GetCommunicationCounter(ref checksum_errors, ref sync);
            }
            return sync;
        }

        /// <summary>
        /// Resets the API's checksum and sync counters; does nothing when no API exists.
        /// </summary>
        public static void LightMeasurement_CommunicationCounter()
        {
            if (m_light_measurement_api != null)
            {
                m_light_measurement_api.ClearCommunicationCounter();
            }
        }

        /// <summary>
        /// Colour counterparts of the light diagnostics above, with the same defaults of false and
        /// 0 when the API is missing.
        /// </summary>
        public static bool ColourMeasurement_IsBlockActive()
        {
            if (m_colour_measurement_api != null)
            {
                if (m_colour_measurement_api.IsBlockActive())
                {
                    return true;
                }
            }
            return false;
        }

        public static int ColourMeasurement_GetNumberOfCommands()
        {
            if (m_colour_measurement_api != null)
            {
                return m_colour_measurement_api.GetNumberOfCommands();
            }
            return 0;
        }

        public static int ColourMeasurement_ChecksumErrors()
        {
            int checksum_errors = 0;
            int sync = 0;
            if (m_colour_measurement_api != null)
            {
                m_colour_measurement_api.GetCommunicationCounter(ref checksum_errors, ref sync);
            }
            return checksum_errors;
        }

        public static int ColourMeasurement_SyncCounter()
        {
            int checksum_errors = 0;
            int sync = 0;
            if (m_colour_measurement_api != null)
            {
                m_colour_measurement_api.GetCommunicationCounter(ref checksum_errors, ref sync);
            }
            return sync;
        }

        public static void ColourMeasurement_CommunicationCounter()
        {
            if (m_colour_measurement_api != null)
            {
                m_colour_measurement_api.ClearCommunicationCounter();
            }
        }
    }
}
