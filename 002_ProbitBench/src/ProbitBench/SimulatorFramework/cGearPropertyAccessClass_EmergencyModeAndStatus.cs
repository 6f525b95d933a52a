/*
 * Exposes the emergency-mode and emergency-status flags of the gear's 202 device data as fifteen
 * nullable boolean properties. Each one carries a DisplayName for the UI and a cID attribute
 * naming the RAM value type its setter builds. Getters read the flag from m_gear.m_202 and return
 * null when no gear is attached. Setters act only when a gear is attached and SetPropertyValue
 * returns true. They then send the flag to the simulator with Simulator_SetValue, keyed by the
 * gear's Number, and call Invalidate; a null flag is sent as false.
 */
using ProbitConstants.Probit.GearsDefines;
using System.ComponentModel;
using PelvoLia.DataGridView;

namespace ProbitBench.SimulatorFramework
{
    public partial class cGearPropertyAccessClass
    {
        #region 202 - Emergency mode
        /// <summary>
        /// The type named in cID is the same RAM value type the setter below constructs. If one of
        /// them is changed, change the other so the attribute and the value sent to the simulator
        /// stay in step.
        /// </summary>
        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.NORMAL_MODE_ACTIVE))]
        [DisplayName("202 - Emergency mode - Normal mode active")]
        public bool? EmergencyMode2
        {
            get
            {
                // Returns null in two cases: when no gear is attached, and when the stored
                // nullable flag itself has no value. A caller therefore cannot tell those two
                // cases apart from the result alone.
                return (m_gear == null) ? null : m_gear.m_202.m_normal_mode_active;
            }
            set
            {
                // The && short-circuits, so SetPropertyValue only runs once m_gear is known to be
                // non-null; otherwise m_gear.m_202 would throw. When SetPropertyValue returns
                // false, nothing is sent to the simulator and Invalidate is not called.
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_normal_mode_active, value)))
                {
                    // A variable passed by ref must be definitely assigned before the call, hence
                    // the explicit null initial value.
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // The value sent is read back from the field after SetPropertyValue has run,
                    // not taken from the incoming value directly. HasValue && Value maps null to
                    // false: setting null sends false, setting true sends true.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, 
                        new cGearDataEnums.cDeviceTypes__202.cRAM.NORMAL_MODE_ACTIVE(m_gear.m_202.m_normal_mode_active.HasValue && m_gear.m_202.m_normal_mode_active.Value), 
                        ref sess_res);
                    // Runs only after the simulator call has returned, so it always follows the
                    // simulator update for this flag.
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.EMERGENCY_MODE_ACTIVE))]
        [DisplayName("202 - Emergency mode - Emergency mode active")]
        public bool? EmergencyMode3
        {
            get
            {
                // Same null rule as the other getters: no gear or an unset flag both give null.
                return (m_gear == null) ? null : m_gear.m_202.m_emergency_mode_active;
            }
            set
            {
                // Receives the field by ref so SetPropertyValue can write it in place inside
                // m_gear.m_202. The bool it returns decides whether the simulator is told at all.
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_emergency_mode_active, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // For example, a value of false reaches the constructor as false, and so does
                    // null, because HasValue is false and the && stops there.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.EMERGENCY_MODE_ACTIVE(m_gear.m_202.m_emergency_mode_active.HasValue && m_gear.m_202.m_emergency_mode_active.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.EXTENDED_EMERGENCY_MODE_ACTIVE))]
        [DisplayName("202 - Emergency mode - Extended emergency mode active")]
        public bool? EmergencyMode4
        {
            get
            {
                // Reads the extended-emergency flag straight from the shared m_202 data, so every
                // view on the same gear sees the same value.
                return (m_gear == null) ? null : m_gear.m_202.m_extended_emergency_mode_active;
            }
            set
            {
                // Guarded like the other setters. Assigning while m_gear is null is silently
                // ignored rather than throwing.
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_extended_emergency_mode_active, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // The gear is addressed by m_gear.Number. The RAM value type both selects
                    // which flag the simulator updates and carries the flattened bool.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.EXTENDED_EMERGENCY_MODE_ACTIVE(m_gear.m_202.m_extended_emergency_mode_active.HasValue && m_gear.m_202.m_extended_emergency_mode_active.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.FUNCTION_TEST_IN_PROGRESS))]
        [DisplayName("202 - Emergency mode - Function test in progress")]
        public bool? EmergencyMode5
        {
            get
            {
                // Yields the stored function-test flag as is; no default is substituted for null
                // here.
                return (m_gear == null) ? null : m_gear.m_202.m_function_test_in_progress;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_function_test_in_progress, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Only the final non-null bool crosses to the simulator, so the simulator
                    // never receives the unset state that the property itself can hold.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.FUNCTION_TEST_IN_PROGRESS(m_gear.m_202.m_function_test_in_progress.HasValue && m_gear.m_202.m_function_test_in_progress.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.DURATION_TEST_IN_PROGRESS))]
        [DisplayName("202 - Emergency mode - Duration test in progress")]
        public bool? EmergencyMode6
        {
            get
            {
                // Null when no gear is attached, otherwise the stored duration-test flag.
                return (m_gear == null) ? null : m_gear.m_202.m_duration_test_in_progress;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_duration_test_in_progress, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Steps as in the other setters: store through SetPropertyValue, send the
                    // flattened value, then Invalidate.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.DURATION_TEST_IN_PROGRESS(m_gear.m_202.m_duration_test_in_progress.HasValue && m_gear.m_202.m_duration_test_in_progress.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.HARDWIRED_INHIBIT_ACTIVE))]
        [DisplayName("202 - Emergency mode - Hardwired inhibit active")]
        public bool? EmergencyMode7
        {
            get
            {
                // Reads the hardwired-inhibit flag of the attached gear.
                return (m_gear == null) ? null : m_gear.m_202.m_hardwired_inhibit_active;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_hardwired_inhibit_active, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // The sess_res variable is handed by ref to Simulator_SetValue and is not read
                    // afterwards in this setter.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.HARDWIRED_INHIBIT_ACTIVE(m_gear.m_202.m_hardwired_inhibit_active.HasValue && m_gear.m_202.m_hardwired_inhibit_active.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.HARDWIRED_SWITCH_IS_ON))]
        [DisplayName("202 - Emergency mode - Hardwired switch on")]
        public bool? EmergencyMode8
        {
            get
            {
                // Reads the hardwired-switch flag; null when there is no gear.
                return (m_gear == null) ? null : m_gear.m_202.m_hardwired_switch_is_on;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_hardwired_switch_is_on, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Last property of the emergency-mode group. Its RAM type,
                    // HARDWIRED_SWITCH_IS_ON, must match the cID above.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.HARDWIRED_SWITCH_IS_ON(m_gear.m_202.m_hardwired_switch_is_on.HasValue && m_gear.m_202.m_hardwired_switch_is_on.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region 202 - Emergency status
        /// <summary>
        /// The emergency-status group follows the same pattern as the mode group, with its own
        /// numbering from 1 to 8 in the property names.
        /// </summary>
        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.INHIBIT_MODE_ACTIVE))]
        [DisplayName("202 - Emergency status - Inhibit mode active")]
        public bool? EmergencyStatus1
        {
            get
            {
                // Returns the inhibit-mode flag from m_202, or null when m_gear is null.
                return (m_gear == null) ? null : m_gear.m_202.m_inhibit_mode_active;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_inhibit_mode_active, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // If this setter is changed to send the incoming value instead of the field,
                    // the simulator could disagree with what the getter returns. That matters
                    // whenever SetPropertyValue stores something other than the value passed.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.INHIBIT_MODE_ACTIVE(m_gear.m_202.m_inhibit_mode_active.HasValue && m_gear.m_202.m_inhibit_mode_active.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.FUNCTION_TEST_DONE_AND_RESULT_VALID))]
        [DisplayName("202 - Emergency status - Function test done and result valid")]
        public bool? EmergencyStatus2
        {
            get
            {
                // Reads whether the function test is done with a valid result, as stored for this
                // gear.
                return (m_gear == null) ? null : m_gear.m_202.m_function_test_done_and_result_valid;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_function_test_done_and_result_valid, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // The result-valid flag is pushed like every other flag in this file. Setting
                    // it does not touch the related function-test flags, which are independent
                    // fields.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.FUNCTION_TEST_DONE_AND_RESULT_VALID(m_gear.m_202.m_function_test_done_and_result_valid.HasValue && m_gear.m_202.m_function_test_done_and_result_valid.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.DURATION_TEST_DONE_AND_RESULT_VALID))]
        [DisplayName("202 - Emergency status - Duration test done and result valid")]
        public bool? EmergencyStatus3
        {
            get
            {
                // Duration-test result flag, or null with no gear attached.
                return (m_gear == null) ? null : m_gear.m_202.m_duration_test_done_and_result_valid;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_duration_test_done_and_result_valid, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Sends the duration-test result flag, using the same null-to-false mapping as
                    // the other setters.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.DURATION_TEST_DONE_AND_RESULT_VALID(m_gear.m_202.m_duration_test_done_and_result_valid.HasValue && m_gear.m_202.m_duration_test_done_and_result_valid.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.BATTERY_FULLY_CHARGED))]
        [DisplayName("202 - Emergency status - Battery fully charged")]
        public bool? EmergencyStatus4
        {
            get
            {
                // Battery-charged flag of the attached gear.
                return (m_gear == null) ? null : m_gear.m_202.m_battery_fully_charged;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_battery_fully_charged, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Setting null here reports the battery to the simulator as not fully charged,
                    // since null becomes false.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.BATTERY_FULLY_CHARGED(m_gear.m_202.m_battery_fully_charged.HasValue && m_gear.m_202.m_battery_fully_charged.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.FUNCTION_TEST_REQUEST_PENDING))]
        [DisplayName("202 - Emergency status - Function test request pending")]
        public bool? EmergencyStatus5
        {
            get
            {
                // Pending function-test request flag, or null.
                return (m_gear == null) ? null : m_gear.m_202.m_function_test_request_pending;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_function_test_request_pending, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Changing the pending-request flag only writes this one field and sends it.
                    // No other status flag is derived or cleared here.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.FUNCTION_TEST_REQUEST_PENDING(m_gear.m_202.m_function_test_request_pending.HasValue && m_gear.m_202.m_function_test_request_pending.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.DURATION_TEST_REQUEST_PENDING))]
        [DisplayName("202 - Emergency status - Duration test request pending")]
        public bool? EmergencyStatus6
        {
            get
            {
                // Pending duration-test request flag, or null.
                return (m_gear == null) ? null : m_gear.m_202.m_duration_test_request_pending;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_duration_test_request_pending, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Same send step as the other setters; the gear Number routes the update to
                    // this gear.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.DURATION_TEST_REQUEST_PENDING(m_gear.m_202.m_duration_test_request_pending.HasValue && m_gear.m_202.m_duration_test_request_pending.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.IDENTIFICATION_ACTIVE))]
        [DisplayName("202 - Emergency status - Identification active")]
        public bool? EmergencyStatus7
        {
            get
            {
                // Identification-active flag of the attached gear.
                return (m_gear == null) ? null : m_gear.m_202.m_identification_active;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_identification_active, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Flattens the identification flag to a plain bool before it is sent.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.IDENTIFICATION_ACTIVE(m_gear.m_202.m_identification_active.HasValue && m_gear.m_202.m_identification_active.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }

        [cID(typeof(cGearDataEnums.cDeviceTypes__202.cRAM.PHYSICAL_SELECTED))]
        [DisplayName("202 - Emergency status - Physical selected")]
        public bool? EmergencyStatus8
        {
            get
            {
                // Physical-selected flag, or null with no gear.
                return (m_gear == null) ? null : m_gear.m_202.m_physical_selected;
            }
            set
            {
                if ((m_gear != null) && (SetPropertyValue(ref m_gear.m_202.m_physical_selected, value)))
                {
                    CommunicationHandler.ApplicationSession.cSessionResult sess_res = null;
                    // Final status property. As with all the others, Invalidate below only runs
                    // after a successful SetPropertyValue.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number,
                        new cGearDataEnums.cDeviceTypes__202.cRAM.PHYSICAL_SELECTED(m_gear.m_202.m_physical_selected.HasValue && m_gear.m_202.m_physical_selected.Value),
                        ref sess_res);
                    this.Invalidate();
                }
            }
        }
        #endregion
    }
}
