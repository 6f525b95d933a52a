using ProbitConstants;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.SimulatorFramework
{
    /// <summary>
    /// Holds the settings shared by every device-type gear class. All fields are nullable, so a
    /// field stays null until Init(true) runs or a copy fills it in.
    /// </summary>
    public class cBallast2xx
    {
        public bool? m_device_type_enabled;
        public bool? m_device_type_application_enabled;
        public bool? m_device_type_dummy_response_enabled;
        public byte? m_extended_version_number;

        /// <summary>
        /// Passing false leaves every field as it is, so a new object keeps nulls. Passing true
        /// writes the default values below.
        /// </summary>
        public void Init(bool reset_values)
        {
            if (!reset_values)
            {
                return;
            }
            m_device_type_enabled = true;
            m_device_type_application_enabled = true;
            m_device_type_dummy_response_enabled = false;
            m_extended_version_number = 1;
        }
        /// <summary>
        /// Reset function.
        /// </summary>
        public void Reset()
        {

        }

        /// <summary>
        /// Copies only the fields declared on this base class into an existing object. A null
        /// target is ignored. Subclasses call it first and then copy their own fields.
        /// </summary>
        internal void SetCopy(cBallast2xx result)
        {
            if (result != null)
            {
                result.m_device_type_enabled = this.m_device_type_enabled;
                result.m_device_type_application_enabled = this.m_device_type_application_enabled;
                result.m_device_type_dummy_response_enabled = this.m_device_type_dummy_response_enabled;
                result.m_extended_version_number = this.m_extended_version_number;
            }
        }

        /// <summary>
        /// Returns a new base-class object holding only the base fields. cBallast202 hides this
        /// method with its own GetCopy, so a call through a cBallast2xx reference gets this version
        /// and loses the 202 fields.
        /// </summary>
        internal cBallast2xx GetCopy()
        {
            cBallast2xx result = new cBallast2xx();
            result.m_device_type_enabled = this.m_device_type_enabled;
            result.m_device_type_application_enabled = this.m_device_type_application_enabled;
            result.m_device_type_dummy_response_enabled = this.m_device_type_dummy_response_enabled;
            result.m_extended_version_number = this.m_extended_version_number;
            return result;
        }
    }

    public class cBallast201 : cBallast2xx
    {
    }

    /// <summary>
    /// Emergency-lighting gear. It adds battery, test timing, capability, failure and mode state on
    /// top of the base settings.
    /// </summary>
    public class cBallast202 : cBallast2xx
    {
        public bool? m_battery_charge_enabled;
        public ushort? m_battery_full_charge_time;
        public bool? m_battery_discharge_enabled;
        public ushort? m_battery_full_discharge_time;
        public ushort? m_function_test_duration;
        public bool? m_start_function_test;
        public bool? m_start_duration_test;
        
        /// <summary>
        /// This field hides the base field of the same name. Base code, including base.Init and
        /// SetCopy, only ever touches the base copy. Code here must keep the two in step by hand,
        /// as Init and GetCopy do.
        /// </summary>
        public new byte? m_extended_version_number;
        public byte? m_emergency_min_level;
        public byte? m_emergency_max_level;
        public byte? m_rated_duration;
        public bool? m_integral_emergency_control_gear_supported;
        public bool? m_maintained_control_gear_supported;
        public bool? m_switched_maintained_control_gear_supported;
        public bool? m_auto_test_capability_supported;
        public bool? m_adjustable_emergency_level_supported;
        public bool? m_hardwired_inhibit_supported;
        public bool? m_physical_selection_supported;
        public bool? m_relight_in_rest_mode_supported;

        public byte? m_emergency_level;
        public byte? m_prolong_time;
        public ushort? m_function_test_delay_time;
        public ushort? m_duration_test_delay_time;
        public byte? m_function_test_interval;
        public byte? m_duration_test_interval;
        public byte? m_test_execution_timeout;
        public byte? m_lamp_emergency_time;
        public byte? m_lamp_total_operation_time;

        public ushort? m_test_delay_time;

        public byte? m_battery_charge;
        public byte? m_duration_test_result;

        public bool? m_circuit_failure;
        public bool? m_battery_duration_failure;
        public bool? m_battery_failure;
        public bool? m_emergency_lamp_failure;
        public bool? m_function_test_delay_exceeded;
        public bool? m_duration_test_delay_exceeded;
        public bool? m_function_test_failed;
        public bool? m_duration_test_failed;

        public bool? m_rest_mode_active;
        public bool? m_normal_mode_active;
        public bool? m_emergency_mode_active;
        public bool? m_extended_emergency_mode_active;
        public bool? m_function_test_in_progress;
        public bool? m_duration_test_in_progress;
        public bool? m_hardwired_inhibit_active;
        public bool? m_hardwired_switch_is_on;
        public bool? m_inhibit_mode_active;
        public bool? m_function_test_done_and_result_valid;
        public bool? m_duration_test_done_and_result_valid;
        public bool? m_battery_fully_charged;

        public bool? m_function_test_request_pending;
        public bool? m_duration_test_request_pending;
        
        public bool? m_identification_active;
        public bool? m_physical_selected;

        /// <summary>
        /// This method hides the base Init rather than overriding it. A call through a cBallast2xx
        /// reference runs only the base defaults. The base values are written first, then this
        /// class's own values.
        /// </summary>
        public new void Init(bool reset_values)
        {
            base.Init(reset_values);
            if (!reset_values)
            {
                return;
            }
            m_battery_charge_enabled = true;
            // The full charge and full discharge times both start at 360, so the simulated battery
            // fills and empties at the same rate.
            m_battery_full_charge_time = 360;
            m_battery_discharge_enabled = true;
            m_battery_full_discharge_time = 360;
            m_function_test_duration = 10;
            m_start_function_test = false;
            m_start_duration_test = false;
            m_extended_version_number = 1;
            // The minimum and maximum emergency level both start at 254, so the range holds a
            // single value.
            m_emergency_min_level = 254;
            m_emergency_max_level = 254;
            m_rated_duration = 255;
            m_integral_emergency_control_gear_supported = false;
            m_maintained_control_gear_supported = false;
            m_switched_maintained_control_gear_supported = false;
            m_auto_test_capability_supported = false;
            m_adjustable_emergency_level_supported = false;
            m_hardwired_inhibit_supported = false;
            // Of all the capability flags, only physical selection and relight in rest mode start
            // as supported.
            m_physical_selection_supported = true;
            m_relight_in_rest_mode_supported = true;

            // This must come after m_emergency_max_level is assigned, or it would copy the earlier
            // value, which is null on a new object. With the defaults it gives 254.
            m_emergency_level = m_emergency_max_level;
            m_prolong_time = 0;
            m_function_test_delay_time = 0;
            m_duration_test_delay_time = 0;
            // The function-test interval defaults to 7, the duration-test interval to 52, and the
            // test execution timeout to 7.
            m_function_test_interval = 7;
            m_duration_test_interval = 52;
            m_test_execution_timeout = 7;
            m_lamp_emergency_time = 0;
            m_lamp_total_operation_time = 0;

            // Every failure, mode, progress and pending flag starts false, so a reset unit reports
            // no faults and no active mode.
            m_battery_charge = 0;
            m_test_delay_time = 0;
            m_duration_test_result = 0;
            m_circuit_failure = false;
            m_battery_duration_failure = false;
            m_battery_failure = false;
            m_emergency_lamp_failure = false;
            m_function_test_delay_exceeded = false;
            m_duration_test_delay_exceeded = false;
            m_function_test_failed = false;
            m_duration_test_failed = false;
            m_rest_mode_active = false;
            m_normal_mode_active = false;
            m_emergency_mode_active = false;
            m_extended_emergency_mode_active = false;
            m_function_test_in_progress = false;
            m_duration_test_in_progress = false;
            m_hardwired_inhibit_active = false;
            m_hardwired_switch_is_on = false;
            m_inhibit_mode_active = false;
            m_function_test_done_and_result_valid = false;
            m_duration_test_done_and_result_valid = false;
            m_battery_fully_charged = false;
            m_function_test_request_pending = false;
            m_duration_test_request_pending = false;
            
            m_identification_active = false;
            m_physical_selected = false;

        }
        /// <summary>
        /// Reset function.
        /// </summary>
        public new void Reset()
        {
            base.Reset();

            m_test_delay_time = 0;
        }

        /// <summary>
        /// This builds a full copy. SetCopy fills the base fields, and the hidden
        /// m_extended_version_number is copied again below into this class's own field. Any new
        /// field must also be added here, or copies will lose it.
        /// </summary>
        internal new cBallast202 GetCopy()
        {
            cBallast202 result = new cBallast202();

            this.SetCopy(result);

            result.m_battery_charge_enabled = this.m_battery_charge_enabled;
            result.m_battery_full_charge_time = this.m_battery_full_charge_time;
            result.m_battery_discharge_enabled = this.m_battery_discharge_enabled;
            result.m_battery_full_discharge_time = this.m_battery_full_discharge_time;
            result.m_function_test_duration = this.m_function_test_duration;
            result.m_start_function_test = this.m_start_function_test;
            result.m_start_duration_test = this.m_start_duration_test;
            
            result.m_extended_version_number = this.m_extended_version_number;
            result.m_emergency_min_level = this.m_emergency_min_level;
            result.m_emergency_max_level = this.m_emergency_max_level;
            result.m_rated_duration = this.m_rated_duration;
            result.m_integral_emergency_control_gear_supported = this.m_integral_emergency_control_gear_supported;
            result.m_maintained_control_gear_supported = this.m_maintained_control_gear_supported;
            result.m_switched_maintained_control_gear_supported = this.m_switched_maintained_control_gear_supported;
            result.m_auto_test_capability_supported = this.m_auto_test_capability_supported;
            result.m_adjustable_emergency_level_supported = this.m_adjustable_emergency_level_supported;
            result.m_hardwired_inhibit_supported = this.m_hardwired_inhibit_supported;
            result.m_physical_selection_supported = this.m_physical_selection_supported;
            result.m_relight_in_rest_mode_supported = this.m_relight_in_rest_mode_supported;

            result.m_emergency_level = this.m_emergency_level;
            result.m_prolong_time = this.m_prolong_time;
            result.m_function_test_delay_time = this.m_function_test_delay_time;
            result.m_duration_test_delay_time = this.m_duration_test_delay_time;
            result.m_function_test_interval = this.m_function_test_interval;
            result.m_duration_test_interval = this.m_duration_test_interval;
            result.m_test_execution_timeout = this.m_test_execution_timeout;
            result.m_lamp_emergency_time = this.m_lamp_emergency_time;
            result.m_lamp_total_operation_time = this.m_lamp_total_operation_time;

            result.m_test_delay_time = this.m_test_delay_time;

            result.m_battery_charge = this.m_battery_charge;
            result.m_duration_test_result = this.m_duration_test_result;

            result.m_circuit_failure = this.m_circuit_failure;
            result.m_battery_duration_failure = this.m_battery_duration_failure;
            result.m_battery_failure = this.m_battery_failure;
            result.m_emergency_lamp_failure = this.m_emergency_lamp_failure;
            result.m_function_test_delay_exceeded = this.m_function_test_delay_exceeded;
            result.m_duration_test_delay_exceeded = this.m_duration_test_delay_exceeded;
            result.m_function_test_failed = this.m_function_test_failed;
            result.m_duration_test_failed = this.m_duration_test_failed;

            result.m_rest_mode_active = this.m_rest_mode_active;
            result.m_normal_mode_active = this.m_normal_mode_active;
            result.m_emergency_mode_active = this.m_emergency_mode_active;
            result.m_extended_emergency_mode_active = this.m_extended_emergency_mode_active;
            result.m_function_test_in_progress = this.m_function_test_in_progress;
            result.m_duration_test_in_progress = this.m_duration_test_in_progress;
            result.m_hardwired_inhibit_active = this.m_hardwired_inhibit_active;
            result.m_hardwired_switch_is_on = this.m_hardwired_switch_is_on;
            result.m_inhibit_mode_active = this.m_inhibit_mode_active;
            result.m_function_test_done_and_result_valid = this.m_function_test_done_and_result_valid;
            result.m_duration_test_done_and_result_valid = this.m_duration_test_done_and_result_valid;
            result.m_battery_fully_charged = this.m_battery_fully_charged;

            result.m_function_test_request_pending = this.m_function_test_request_pending;
            result.m_duration_test_request_pending = this.m_duration_test_request_pending;
			
            result.m_identification_active = this.m_identification_active;
            result.m_physical_selected = this.m_physical_selected;

            return result;
        }
    }

    public class cBallast203 : cBallast2xx
    {
    }

    public class cBallast204 : cBallast2xx
    {
    }

    public class cBallast205 : cBallast2xx
    {
    }

    public class cBallast206 : cBallast2xx
    {
    }

    public class cBallast207 : cBallast2xx
    {
    }

    public class cBallast208 : cBallast2xx
    {
    }

    public class cBallast209 : cBallast2xx
    {
    }

    public class cBallast210 : cBallast2xx
    {
    }

    public class cBallast211 : cBallast2xx
    {
    }
}
