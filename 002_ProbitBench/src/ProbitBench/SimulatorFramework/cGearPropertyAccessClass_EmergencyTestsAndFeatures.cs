/*
 * Maps the 202 device-type fields held in m_gear.m_202 onto nullable properties, labelled through
 * System.ComponentModel DisplayName for display and editing. Each getter returns its field, or
 * null when m_gear is null. Each setter passes the new value to SetPropertyValue. Only when that
 * returns true does the setter read the stored field back, wrap it in a value object from cNVM,
 * cRAM, cROM or cInternal, send it with cSimulatorFramework.Simulator_SetValue to the gear
 * addressed by m_gear.Number, and call Invalidate. The send reads the stored field rather than the
 * incoming value, so the simulator receives what this class kept.
 */
using PelvoLia.DataGridView;
using ProbitBench.CommunicationHandler.ApplicationSession;
using static ProbitConstants.Probit.GearsDefines.cGearDataEnums.cDeviceTypes__202;
using System.ComponentModel;

namespace ProbitBench.SimulatorFramework
{
    public partial class cGearPropertyAccessClass
    {
        #region DeviceType 202

        /// <summary>
        /// Prolong time is held as the raw byte. The cID attribute names cNVM.PROLONG_TIME with a
        /// half-minutes conversion, but this setter sends the byte unchanged, so a stored 10 goes
        /// out as PROLONG_TIME(10).
        /// </summary>
        [DisplayName("202 - Prolong time")]
        [cID(typeof(cNVM.PROLONG_TIME), eConvertToValue.CONVERT_BYTE_TO_HALF_MINUTES)]
        public byte? ProlongTime
        {
            // A null m_gear yields null here rather than a NullReferenceException, so reading the
            // property never depends on a gear being present.
            get { return m_gear != null ? m_gear.m_202.m_prolong_time : null; }
            set
            {
                // The 0 and 0xFF arguments together span every byte value. Because &&
                // short-circuits, a null m_gear means SetPropertyValue is never called and nothing
                // is stored or sent.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_prolong_time, value, 0, 0xFF))
                {
                    // session_result starts null and is passed by ref so Simulator_SetValue can
                    // assign it. This setter goes on to Invalidate without examining it.
                    cSessionResult session_result = null;
                    // Reading the stored field instead of value ties the sent byte to what
                    // SetPropertyValue kept. If the field is null, .Value throws
                    // InvalidOperationException.
                    byte val = m_gear.m_202.m_prolong_time.Value;
                    // m_gear.Number selects the target gear. The cNVM wrapper type built here is
                    // the same one named in the cID attribute above, so metadata and sent
                    // identifier agree.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cNVM.PROLONG_TIME(val), ref session_result);
                    // Invalidate follows the send, so it runs only after Simulator_SetValue has
                    // returned.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Duration test result follows the same store, read-back and send sequence. The
        /// two-minutes conversion is named only in the attribute, so a stored 15 is sent as
        /// DURATION_TEST_RESULT(15).
        /// </summary>
        [DisplayName("202 - Duration test result")]
        [cID(typeof(cRAM.DURATION_TEST_RESULT), eConvertToValue.CONVERT_BYTE_TO_TWO_MINUTES)]
        public byte? DurationTestResult
        {
            get { return m_gear != null ? m_gear.m_202.m_duration_test_result : null; }
            set
            {
                // The null check and the SetPropertyValue check sit in one condition here. The
                // interval and version setters below split them and return early.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_duration_test_result, value, 0, 0xFF))
                {
                    cSessionResult session_result = null;
                    byte val = m_gear.m_202.m_duration_test_result.Value;
                    // The cRAM.DURATION_TEST_RESULT wrapper matches the attribute, so the value
                    // read back and the value sent use the same identifier.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.DURATION_TEST_RESULT(val), ref session_result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The extended version number has no conversion argument in its cID attribute and is sent
        /// as the raw byte from the cROM wrapper.
        /// </summary>
        [DisplayName("202 - Extended version number")]
        [cID(typeof(cROM.EXTENDED_VERSION_NUMBER))]
        public byte? ExtendedVersionNumber202
        {
            get { return m_gear != null ? m_gear.m_202.m_extended_version_number : null; }
            set
            {
                // The null guard and the change check are split here. A null m_gear skips
                // everything, and a false result from SetPropertyValue returns before either
                // Invalidate call.
                if (m_gear != null)
                {
                    if (!SetPropertyValue(ref m_gear.m_202.m_extended_version_number, value, 0, 0xFF))
                    {
                        return;
                    }
                    // Invalidate is called before the send as well as after it, so it has already
                    // run if building the wrapper or Simulator_SetValue throws.
                    Invalidate();

                    // Like the setters that check SetPropertyValue first, this send runs only
                    // when the stored value changed. If the stored value is null, .Value throws
                    // InvalidOperationException before anything is sent.
                    cSessionResult session_result = null;
                    byte val = m_gear.m_202.m_extended_version_number.Value;
                    // The cROM wrapper is built from the read-back byte, so a value that
                    // SetPropertyValue rejected never reaches the simulator.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.EXTENDED_VERSION_NUMBER(val), ref session_result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Function test interval names a days conversion in its attribute, yet the stored byte is
        /// sent raw. For example, a stored 7 becomes FUNCTION_TEST_INTERVAL(7).
        /// </summary>
        [DisplayName("202 - Function test interval")]
        [cID(typeof(cNVM.FUNCTION_TEST_INTERVAL), eConvertToValue.CONVERT_TO_DAYS)]
        public byte? FunctionTestInterval
        {
            get { return m_gear != null ? m_gear.m_202.m_function_test_interval : null; }
            set
            {
                if (m_gear != null)
                {
                    if (!SetPropertyValue(ref m_gear.m_202.m_function_test_interval, value, 0, 0xFF))
                    {
                        return;
                    }
                    // As in ExtendedVersionNumber202, this Invalidate precedes the send and the
                    // second one follows it.
                    Invalidate();

                    // Like the setters that check SetPropertyValue first, this send runs only
                    // when the stored value changed. If the stored value is null, .Value throws
                    // InvalidOperationException before anything is sent.
                    cSessionResult session_result = null;
                    byte val = m_gear.m_202.m_function_test_interval.Value;
                    // The cNVM.FUNCTION_TEST_INTERVAL wrapper matches the attribute type, so the
                    // interval is sent under the identifier the metadata declares.
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cNVM.FUNCTION_TEST_INTERVAL(val), ref session_result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Duration test interval mirrors the function test interval setter. Its attribute names a
        /// weeks conversion, and the raw byte is sent: a stored 0xFF goes out as
        /// DURATION_TEST_INTERVAL(255).
        /// </summary>
        [DisplayName("202 - Duration test interval")]
        [cID(typeof(cNVM.DURATION_TEST_INTERVAL), eConvertToValue.CONVERT_TO_WEEKS)]
        public byte? DurationTestInterval
        {
            get { return m_gear != null ? m_gear.m_202.m_duration_test_interval : null; }
            set
            {
                if (m_gear != null)
                {
                    // A false return stops the setter before either Invalidate or the send,
                    // leaving the simulator untouched.
                    if (!SetPropertyValue(ref m_gear.m_202.m_duration_test_interval, value, 0, 0xFF))
                    {
                        return;
                    }
                    Invalidate();

                    // Like the setters that check SetPropertyValue first, this send runs only
                    // when the stored value changed. If the stored value is null, .Value throws
                    // InvalidOperationException before anything is sent.
                    cSessionResult session_result = null;
                    byte val = m_gear.m_202.m_duration_test_interval.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cNVM.DURATION_TEST_INTERVAL(val), ref session_result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// StartFunctionTest is a nullable flag mapped to a cInternal type. Its setter uses the
        /// two-argument SetPropertyValue overload with no range bounds, unlike the byte properties
        /// above.
        /// </summary>
        [DisplayName("202 - Start function test")]
        [cID(typeof(cInternal.START_FUNCTION_TEST))]
        public bool? StartFunctionTest
        {
            get { return m_gear != null ? m_gear.m_202.m_start_function_test : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_start_function_test, value))
                {
                    cSessionResult session_result = null;
                    // .Value is used here instead of == true. Unlike the feature and failure flags
                    // below, a null stored field therefore throws InvalidOperationException rather
                    // than sending false.
                    bool val = m_gear.m_202.m_start_function_test.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cInternal.START_FUNCTION_TEST(val), ref session_result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// StartDurationTest repeats the StartFunctionTest sequence: store through
        /// SetPropertyValue, read back with .Value, send cInternal.START_DURATION_TEST, then
        /// Invalidate.
        /// </summary>
        [DisplayName("202 - Start duration test")]
        [cID(typeof(cInternal.START_DURATION_TEST))]
        public bool? StartDurationTest
        {
            get { return m_gear != null ? m_gear.m_202.m_start_duration_test : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_start_duration_test, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_start_duration_test.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cInternal.START_DURATION_TEST(val), ref session_result);
                    Invalidate();
                }
            }
        }

        // Features
        [DisplayName("202 - Feature - Integral ECG")]
        [cID(typeof(cROM.INTEGRAL_EMERGENCY_CG))]
        public bool? Features1
        {
            // The feature flags from Features1 through Features8 are cROM values. Each getter
            // returns its stored flag, or null when m_gear is null.
            get { return m_gear != null ? m_gear.m_202.m_integral_emergency_control_gear_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_integral_emergency_control_gear_supported, value))
                {
                    cSessionResult session_result = null;
                    // Comparing with == true turns the nullable flag into a plain bool without
                    // throwing: true stays true, while false and null both become false before the
                    // cROM wrapper is built.
                    bool val = m_gear.m_202.m_integral_emergency_control_gear_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.INTEGRAL_EMERGENCY_CG(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Maintained CG")]
        [cID(typeof(cROM.MAINTAINED_CG))]
        public bool? Features2
        {
            // Maintained control gear support follows the Features1 sequence, sending
            // cROM.MAINTAINED_CG with the == true conversion.
            get { return m_gear != null ? m_gear.m_202.m_maintained_control_gear_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_maintained_control_gear_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_maintained_control_gear_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.MAINTAINED_CG(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Switched maintained CG")]
        [cID(typeof(cROM.SWITCHED_MAINTAINED_CG))]
        public bool? Features3
        {
            // Switched maintained support is stored and sent like the other feature flags. A null
            // stored field is sent as false.
            get { return m_gear != null ? m_gear.m_202.m_switched_maintained_control_gear_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_switched_maintained_control_gear_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_switched_maintained_control_gear_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.SWITCHED_MAINTAINED_CG(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Auto test capable")]
        [cID(typeof(cROM.AUTO_TEST_CAPABILITY))]
        public bool? Features4
        {
            // Auto test capability uses the same cROM type in its attribute and its setter.
            // Changing one without the other would leave the metadata naming a different
            // identifier than the one sent.
            get { return m_gear != null ? m_gear.m_202.m_auto_test_capability_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_auto_test_capability_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_auto_test_capability_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.AUTO_TEST_CAPABILITY(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Adjustable emergency level supported")]
        [cID(typeof(cROM.ADJUSTABLED_EMERGENCY_LEVEL))]
        public bool? Features5
        {
            // Adjustable emergency level support is read back with == true, so the value object
            // always receives true or false.
            get { return m_gear != null ? m_gear.m_202.m_adjustable_emergency_level_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_adjustable_emergency_level_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_adjustable_emergency_level_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.ADJUSTABLED_EMERGENCY_LEVEL(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Hardwired inhibit supported")]
        [cID(typeof(cROM.HARDWIRED_INHIBIT_SUPPORTED))]
        public bool? Features6
        {
            // Hardwired inhibit support is only sent after SetPropertyValue returns true. A null
            // m_gear leaves both the field and the simulator unchanged.
            get { return m_gear != null ? m_gear.m_202.m_hardwired_inhibit_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_hardwired_inhibit_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_hardwired_inhibit_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.HARDWIRED_INHIBIT_SUPPORTED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Physical selection supported")]
        [cID(typeof(cROM.PHYSICAL_SELECTION_SUPPORTED))]
        public bool? Features7
        {
            // Physical selection support follows the same feature-flag sequence, addressed to the
            // gear by m_gear.Number.
            get { return m_gear != null ? m_gear.m_202.m_physical_selection_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_physical_selection_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_physical_selection_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.PHYSICAL_SELECTION_SUPPORTED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Feature - Relight in rest mode supported")]
        [cID(typeof(cROM.RELIGHT_IN_REST_MODE_SUPPORTED))]
        public bool? Features8
        {
            // Relight in rest mode support is the last of the cROM feature flags and is sent the
            // same way.
            get { return m_gear != null ? m_gear.m_202.m_relight_in_rest_mode_supported : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_relight_in_rest_mode_supported, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_relight_in_rest_mode_supported == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cROM.RELIGHT_IN_REST_MODE_SUPPORTED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        // Failure status
        [DisplayName("202 - Failure status - Circuit failure")]
        [cID(typeof(cRAM.CIRCUIT_FAILURE))]
        public bool? FailureStatus1
        {
            // The failure status flags from FailureStatus1 through FailureStatus8 are cRAM values.
            // Each uses the == true conversion, so a stored null is sent as false.
            get { return m_gear != null ? m_gear.m_202.m_circuit_failure : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_circuit_failure, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_circuit_failure == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.CIRCUIT_FAILURE(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Battery duration failure")]
        [cID(typeof(cRAM.BATTERY_DURATION_FAILURE))]
        public bool? FailureStatus2
        {
            // Battery duration failure stores the flag first, then sends the read-back value to
            // the simulator.
            get { return m_gear != null ? m_gear.m_202.m_battery_duration_failure : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_duration_failure, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_battery_duration_failure == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.BATTERY_DURATION_FAILURE(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Battery failure")]
        [cID(typeof(cRAM.BATTERY_FAILURE))]
        public bool? FailureStatus3
        {
            // Battery failure is sent as cRAM.BATTERY_FAILURE, the same type its cID attribute
            // names.
            get { return m_gear != null ? m_gear.m_202.m_battery_failure : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_failure, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_battery_failure == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.BATTERY_FAILURE(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Emergency lamp failure")]
        [cID(typeof(cRAM.EMERGENCY_LAMP_FAILURE))]
        public bool? FailureStatus4
        {
            // Emergency lamp failure follows the shared sequence: a null guard, SetPropertyValue,
            // read-back, send, Invalidate.
            get { return m_gear != null ? m_gear.m_202.m_emergency_lamp_failure : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_emergency_lamp_failure, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_emergency_lamp_failure == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.EMERGENCY_LAMP_FAILURE(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Function test delay exceeded")]
        [cID(typeof(cRAM.FUNCTION_TEST_DELAY_EXCEEDED))]
        public bool? FailureStatus5
        {
            // Function test delay exceeded is read back with == true before the cRAM wrapper is
            // built.
            get { return m_gear != null ? m_gear.m_202.m_function_test_delay_exceeded : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_function_test_delay_exceeded, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_function_test_delay_exceeded == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.FUNCTION_TEST_DELAY_EXCEEDED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Duration test delay exceeded")]
        [cID(typeof(cRAM.DURATION_TEST_DELAY_EXCEEDED))]
        public bool? FailureStatus6
        {
            // Duration test delay exceeded pairs with FailureStatus5 and uses the same conversion
            // and send order.
            get { return m_gear != null ? m_gear.m_202.m_duration_test_delay_exceeded : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_duration_test_delay_exceeded, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_duration_test_delay_exceeded == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.DURATION_TEST_DELAY_EXCEEDED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Function test failed")]
        [cID(typeof(cRAM.FUNCTION_TEST_FAILED))]
        public bool? FailureStatus7
        {
            // Function test failed is sent only after SetPropertyValue returns true, so nothing
            // goes out while m_gear is null.
            get { return m_gear != null ? m_gear.m_202.m_function_test_failed : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_function_test_failed, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_function_test_failed == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.FUNCTION_TEST_FAILED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Failure status - Duration test failed")]
        [cID(typeof(cRAM.DURATION_TEST_FAILED))]
        public bool? FailureStatus8
        {
            // Duration test failed ends the failure status flags. Invalidate runs after the send,
            // as in the other flag setters.
            get { return m_gear != null ? m_gear.m_202.m_duration_test_failed : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_duration_test_failed, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_duration_test_failed == true;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.DURATION_TEST_FAILED(val), ref session_result);
                    Invalidate();
                }
            }
        }

        [DisplayName("202 - Emergency mode - Rest mode active")]
        [cID(typeof(cRAM.REST_MODE_ACTIVE))]
        public bool? EmergencyMode1
        {
            // Rest mode active is a cRAM flag sent the same way as the failure status flags. A
            // null stored field goes out as false.
            get { return m_gear != null ? m_gear.m_202.m_rest_mode_active : null; }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_rest_mode_active, value))
                {
                    cSessionResult session_result = null;
                    bool val = m_gear.m_202.m_rest_mode_active == true;
                    // The value object is built from the read-back flag, so a null, false or true
                    // field becomes REST_MODE_ACTIVE(false), REST_MODE_ACTIVE(false) or
                    // REST_MODE_ACTIVE(true).
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cRAM.REST_MODE_ACTIVE(val), ref session_result);
                    Invalidate();
                }
            }
        }


        #endregion
    }
}
