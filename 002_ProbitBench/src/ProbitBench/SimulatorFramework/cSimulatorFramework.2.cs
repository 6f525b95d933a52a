using System;
using System.Collections.Generic;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.ProbitFramework;
using ProbitConstants.Probit.GearsDefines;
using PelvoLia.DataGridView;
using SupportLibrary.AsyncCall;
using SupportLibrary.Delegates;

namespace ProbitBench.SimulatorFramework
{
    /// <summary>
    /// Holds the simulator model of the program and passes gear values between the model, the
    /// device (through the Probit framework's application) and the Simulator window.
    /// </summary>
    internal static class cSimulatorFramework
    {
        /// <summary>
        /// Upper limit for the simulated gears from the system settings; -1 means no limit.
        /// </summary>
        public static int MAX_NUM_GEARS = -1;
        public static cSimulatorObject m_simulator = new cSimulatorObject();
        public static cCommunicationHandler m_com_handler = null;
        public static bool m_sniffer_capture_mode = false;
        private static dVoidMethodObjectArray m_gear_data_update_notify_callback = null;

        public static bool Init(bool full)
        {
            Uninit(full);

            if (full)
            {
                m_com_handler = cGlobalApplication.m_com_handler;
            }

            return true;
        }

        public static bool Uninit(bool full)
        {
            if (full)
            {
                m_gear_data_update_notify_callback = null;
                m_com_handler = null;
            }

            return true;
        }

        public static void SetGearDataUpdateNotification(dVoidMethodObjectArray gear_data_update_callback)
        {
            m_gear_data_update_notify_callback = gear_data_update_callback;
        }

        /// <summary>
        /// Builds the model for the gears the device reports and asks the device for their values.
        /// </summary>
        public static void Simulator_PowerUp(bool reset_values)
        {
            lock (m_simulator.m_gateway_state_change_lock)
            {
                m_simulator.Init(reset_values, false);
            }
            cProbitFramework.Probit_RequestGearDataUpdates(true);
        }

        /// <summary>
        /// Builds a new model (this replaces the World object); keep_non_gears_data keeps names and
        /// visibility. With the device's gears the device's gears are reset too.
        /// </summary>
        public static bool Simulator_Reset(bool reset_values, bool keep_non_gears_data)
        {
            bool result;
            lock (m_simulator.m_gateway_state_change_lock)
            {
                m_simulator.Init(reset_values, keep_non_gears_data);
                result = m_simulator.Valid;
            }

            if (!m_simulator.UseLocalSimulation)
            {
                result &= cProbitFramework.Probit_ResetGear(new cGearsAddressMask(true));
            }
            return result;
        }

        public static bool Simulator_SetValue(cGearsAddressMask gears, aGearDataValue value)
        {
            cSessionResult session_result = null;
            return Simulator_SetValue(gears, cGearData.CreateFromVariables(value), ref session_result);
        }

        public static bool Simulator_SetValue(int gear_number, aGearDataValue value, ref cSessionResult session_result)
        {
            return Simulator_SetValue(new cGearsAddressMask(gear_number), cGearData.CreateFromVariables(value), ref session_result);
        }

        public static bool Simulator_SetValue(int gear_number, List<cGearData> values, ref cSessionResult session_result)
        {
            return Simulator_SetValue(new cGearsAddressMask(gear_number), values, ref session_result);
        }

        /// <summary>
        /// Sends one gear value to the device's simulated gears in a session of the Probit
        /// framework's application. Without the device's gears (local simulation) nothing is sent.
        /// </summary>
        private static bool Simulator_SetValue(cGearsAddressMask gears, List<cGearData> values, ref cSessionResult session_result)
        {
            if (m_simulator.UseLocalSimulation || (m_com_handler == null) || (cProbitFramework.PBInterface == null))
            {
                return false;
            }

            return
                m_com_handler.OpenNewApplicationSession(cApplicationID.CONTROL, eSessionRetries.NO_RETRY, ref session_result) &&
                cProbitFramework.PBInterface.SetGearDataValue(cApplicationID.CONTROL, gears, values, ref session_result) &&
                m_com_handler.StartApplicationSession(cApplicationID.CONTROL, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
        }

        /// <summary>
        /// Reads the value of one gear variable (the type named in the property-access class's
        /// cID attribute) from every simulated gear; a gear without a value gives null.
        /// </summary>
        public static bool Simulator_GetValue(Type gear_type, out aGearDataValue[] converted_values)
        {
            converted_values = null;
            cDataGridPropertyDescription desc = cDataGridPropertyDescription.GetPropertyDescriptionList<cIDAttribute>(typeof(cGearPropertyAccessClass)).Find(d => gear_type.Equals(d.m_id));
            cDALIWorld world = m_simulator.World;
            if ((desc == null) || (world == null))
            {
                return false;
            }

            converted_values = new aGearDataValue[world.m_gear_list.Count];
            for (int i = 0; i < world.m_gear_list.Count; i++)
            {
                object value = desc.m_property.GetValue(new cGearPropertyAccessClass(world.m_gear_list[i]), null);
                if (value != null)
                {
                    converted_values[i] = (aGearDataValue)Activator.CreateInstance(gear_type, value);
                }
            }
            return true;
        }

        /// <summary>
        /// A device-information record that changes the gear count or the supported device types
        /// rebuilds the model, keeping names and visibility.
        /// </summary>
        public static void UpdateInformationData(cInformationData information_data)
        {
            bool update_success = false;
            lock (m_simulator.m_gateway_state_change_lock)
            {
                update_success = m_simulator.UpdateInformationValues(information_data);
                if (update_success)
                {
                    m_simulator.Init(false, true);
                }
            }

            if (update_success && m_gear_data_update_notify_callback != null)
            {
                cAsyncCall.BeginInvoke(m_gear_data_update_notify_callback, null);
            }
        }

        /// <summary>
        /// Values echoed from set commands are ignored; the model follows read answers and value
        /// changes only.
        /// </summary>
        public static void UpdateGearDataValues(int gear, List<cGearData> gear_data_values, bool set_from_api_command)
        {
            if (set_from_api_command == true)
            {
                return;
            }

            if (gear >= 0 && gear_data_values != null)
            {
                bool update_success = false;
                lock (m_simulator.m_gateway_state_change_lock)
                {
                    update_success = m_simulator.UpdateGearValues(gear, gear_data_values, null, null);
                }

                if (update_success && m_gear_data_update_notify_callback != null)
                {
                    cAsyncCall.BeginInvoke(m_gear_data_update_notify_callback, null);
                }
            }
        }
    }
}
