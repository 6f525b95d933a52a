/*
 * Exposes simulated lighting-gear fields as nullable, labelled properties, so an editor such as a
 * property grid can show and change them. Each getter returns null when no gear is attached and
 * otherwise reads the field from one of the gear's sub-objects (m_102, m_201 or m_202). Each
 * setter runs the same three steps: SetPropertyValue writes the new value into that field, then a
 * command object of the type named in the property's cID attribute carries the stored value to
 * cSimulatorFramework.Simulator_SetValue for this gear's Number, and finally Invalidate is called.
 */
using System.ComponentModel;
using static ProbitConstants.Probit.GearsDefines.cGearDataEnums;
using PelvoLia.DataGridView;
using ProbitBench.CommunicationHandler.ApplicationSession;

namespace ProbitBench.SimulatorFramework
{
    public partial class cGearPropertyAccessClass
    {
        /// <summary>
        /// The type in cID and the type built in the setter are the same SCENE_LEVEL_7 class, and
        /// both must match index 7 of m_scene_level. If a copied property changes one of these
        /// three and not the others, the editor shows one slot while the simulator is told about
        /// another. DisplayName is the System.ComponentModel label a property grid shows instead of
        /// the member name.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_7))]
        [DisplayName("Scene 7")]
        public byte? Scene_7
        {
            // With no gear attached the getter returns null and reads nothing. Otherwise it
            // returns element 7 of the scene array: the index is the scene number itself, so
            // Scene_7 reads m_scene_level[7] and not [6].
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[7];
                return null;
            }
            set
            {
                // The && stops at a null m_gear, so SetPropertyValue is never reached and nothing
                // is stored, sent or invalidated. The 0 and 255 bounds span the full byte range.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[7], value, 0, 255))
                {
                    // The result starts as null because it is passed by ref. Nothing reads it
                    // after the call, so this setter ignores whatever Simulator_SetValue reports.
                    cSessionResult result = null;
                    // The value sent is read back from the field, not taken from the incoming
                    // value. So whatever SetPropertyValue left stored is what the simulator gets.
                    // For example, setting 128 stores 128 in m_scene_level[7], and
                    // SCENE_LEVEL_7(128) goes out for m_gear.Number.
                    byte temp = m_gear.m_102.m_scene_level[7].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_7(temp), ref result);
                    // Invalidate runs only after a push has been attempted, so a rejected or
                    // gear-less set does not trigger it.
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 8 uses index 8 both to read and to write, and the SCENE_LEVEL_8 command carries
        /// the stored byte to the simulator.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_8))]
        [DisplayName("Scene 8")]
        public byte? Scene_8
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[8];
                return null;
            }
            set
            {
                // If SetPropertyValue returns false, the block is skipped: no command is built,
                // and the earlier simulator value stays as it was.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[8], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[8].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_8(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 9 maps to m_scene_level[9] and to the SCENE_LEVEL_9 command type.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_9))]
        [DisplayName("Scene 9")]
        public byte? Scene_9
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[9];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[9], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[9].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_9(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 10 maps to index 10, so the array must hold at least 16 elements for the Scene_15
        /// property further down.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_10))]
        [DisplayName("Scene 10")]
        public byte? Scene_10
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[10];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[10], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[10].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_10(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 11 reads and writes m_scene_level[11]. A stored null comes back as null through
        /// the byte? getter.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_11))]
        [DisplayName("Scene 11")]
        public byte? Scene_11
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[11];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[11], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[11].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_11(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 12 sends its stored byte through the SCENE_LEVEL_12 command once SetPropertyValue
        /// accepts the new value.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_12))]
        [DisplayName("Scene 12")]
        public byte? Scene_12
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[12];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[12], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[12].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_12(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 13 is bound to index 13 and to the matching SCENE_LEVEL_13 type.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_13))]
        [DisplayName("Scene 13")]
        public byte? Scene_13
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[13];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[13], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[13].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_13(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 14 follows the same read-store-send-invalidate order, using index 14.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_14))]
        [DisplayName("Scene 14")]
        public byte? Scene_14
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[14];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[14], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[14].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_14(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Scene 15 is the highest scene slot these properties expose, at index 15.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_15))]
        [DisplayName("Scene 15")]
        public byte? Scene_15
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_scene_level[15];
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_scene_level[15], value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_scene_level[15].Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_15(temp), ref result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The version number lives in m_102 next to the scene levels. Although its command type
        /// sits in the cROM group, this setter still pushes edits to the simulator, so it can be
        /// changed from the editor.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cROM.VERSION_NUMBER))]
        [DisplayName("Version number")]
        public byte? VersionNumber
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_version_number;
                return null;
            }
            set
            {
                // Like the scene setters, this one bounds the value to 0..255 before the
                // VERSION_NUMBER command is built from the stored byte.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_version_number, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_version_number.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cROM.VERSION_NUMBER(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The device type is also stored in m_102 and is sent through a cROM command type, so
        /// edits here reach the simulator just as other writes do.
        /// </summary>
        [cID(typeof(c101_102__CONTROL_GEAR.cROM.DEVICE_TYPE))]
        [DisplayName("Device type")]
        public byte? DeviceType
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_device_type;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_device_type, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_102.m_device_type.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cROM.DEVICE_TYPE(temp), ref result);
                    Invalidate();
                }
            }
        }

        //Internal
        [cID(typeof(c101_102__CONTROL_GEAR.cInternal.LAMP_FAILURE))]
        [DisplayName("Lamp failure")]
        public bool? LampFailure
        {
            // The flag getters return bool? and pass a stored null straight through, so an editor
            // can show a flag as unset rather than false.
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_lamp_failure;
                return null;
            }
            set
            {
                // The bool overload of SetPropertyValue takes no bounds; the block runs only when
                // that call returns true.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_lamp_failure, value))
                {
                    cSessionResult result = null;
                    // The command needs a plain bool, so HasValue && Value turns a stored null
                    // into false. For example, clearing the flag to null stores null and sends
                    // LAMP_FAILURE(false).
                    bool temp = m_gear.m_102.m_lamp_failure.HasValue && m_gear.m_102.m_lamp_failure.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cInternal.LAMP_FAILURE(temp), ref result);
                    Invalidate();
                }
            }
        }
        [cID(typeof(c101_102__CONTROL_GEAR.cInternal.POWER_FAILURE))]
        [DisplayName("Power failure")]
        public bool? PowerFailure
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_power_failure;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_power_failure, value))
                {
                    cSessionResult result = null;
                    // The same null-to-false step applies here: the POWER_FAILURE command gets
                    // true only when the field holds a true value.
                    bool temp = m_gear.m_102.m_power_failure.HasValue && m_gear.m_102.m_power_failure.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cInternal.POWER_FAILURE(temp), ref result);
                    Invalidate();
                }
            }
        }
        [cID(typeof(c101_102__CONTROL_GEAR.cInternal.LIMIT_ERROR))]
        [DisplayName("Limit error")]
        public bool? LimitError
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_limit_error;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_limit_error, value))
                {
                    cSessionResult result = null;
                    // LimitError sends false for a null field, so the simulator never receives an
                    // unset state for this flag.
                    bool temp = m_gear.m_102.m_limit_error.HasValue && m_gear.m_102.m_limit_error.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cInternal.LIMIT_ERROR(temp), ref result);
                    Invalidate();
                }
            }
        }
        [cID(typeof(c101_102__CONTROL_GEAR.cInternal.PHYSICAL_SELECTED))]
        [DisplayName("Physical selected")]
        public bool? PhysicalSelected
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_102.m_physical_selected;
                return null;
            }
            set
            {
                // PhysicalSelected writes m_102.m_physical_selected and then sends the
                // PHYSICAL_SELECTED command, folding null into false as the lines above do.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_102.m_physical_selected, value))
                {
                    cSessionResult result = null;
                    bool temp = m_gear.m_102.m_physical_selected.HasValue && m_gear.m_102.m_physical_selected.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new c101_102__CONTROL_GEAR.cInternal.PHYSICAL_SELECTED(temp), ref result);
                    Invalidate();
                }
            }
        }

        //Device Types

        [cID(typeof(cDeviceTypes__201.cROM.EXTENDED_VERSION_NUMBER))]
        [DisplayName("201 - Extended version number")]
        public byte? ExtendedVersionNumber201
        {
            // The extended version number comes from the m_201 sub-object, not m_102. Its command
            // type lives under cDeviceTypes__201.
            get
            {
                if (m_gear != null)
                    return m_gear.m_201.m_extended_version_number;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_201.m_extended_version_number, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_201.m_extended_version_number.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__201.cROM.EXTENDED_VERSION_NUMBER(temp), ref result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The emergency values come from the m_202 sub-object, and each one uses a command class
        /// nested under cDeviceTypes__202.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cNVM.EMERGENCY_LEVEL))]
        [DisplayName("202 - Emergency level")]
        public byte? EmergencyLevel
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_emergency_level;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_emergency_level, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_202.m_emergency_level.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cNVM.EMERGENCY_LEVEL(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The minimum and maximum emergency levels are checked on their own against 0..255. These
        /// setters do not compare them with each other or with the emergency level.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cROM.EMERGENCY_MINIMUM_LEVEL))]
        [DisplayName("202 - Minimum emergency level")]
        public byte? EmergencyMinLevel
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_emergency_min_level;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_emergency_min_level, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_202.m_emergency_min_level.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cROM.EMERGENCY_MINIMUM_LEVEL(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The maximum emergency level is stored in m_202 and sent through the
        /// EMERGENCY_MAXIMUM_LEVEL command with the raw stored byte.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cROM.EMERGENCY_MAXIMUM_LEVEL))]
        [DisplayName("202 - Maximum emergency level")]
        public byte? EmergencyMaxLevel
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_emergency_max_level;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_emergency_max_level, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_202.m_emergency_max_level.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cROM.EMERGENCY_MAXIMUM_LEVEL(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The second cID argument attaches a conversion flag to the property. This property does
        /// no conversion itself: the getter returns the raw stored byte, and the setter sends that
        /// raw byte after the 0..255 bound.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cRAM.BATTERY_CHARGE), eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE)]
        [DisplayName("202 - Battery charge")]
        public byte? BatteryCharge
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_battery_charge;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_charge, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_202.m_battery_charge.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cRAM.BATTERY_CHARGE(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The charge-enabled flag is a bool? in m_202 that shows up in the editor like the other
        /// flags.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cInternal.BATTERY_CHARGE_ENABLED))]
        [DisplayName("202 - Battery charge enabled")]
        public bool? BatteryChargeEnabled
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_battery_charge_enabled;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_charge_enabled, value))
                {
                    cSessionResult result = null;
                    // Here .Value is read directly, so this step depends on the field holding a
                    // value once SetPropertyValue has returned true.
                    bool temp = m_gear.m_202.m_battery_charge_enabled.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cInternal.BATTERY_CHARGE_ENABLED(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// This is a ushort? rather than a byte?, carried with the CONVERT_TO_SECONDS flag. The
        /// getter and setter move the raw 16-bit stored number with no scaling.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cInternal.BATTERY_FULL_CHARGE_TIME), eConvertToValue.CONVERT_TO_SECONDS)]
        [DisplayName("202 - Battery full charge time")]
        public ushort? BatteryFullChargeTime
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_battery_full_charge_time;
                return null;
            }
            set
            {
                // The bounds 0 and ushort.MaxValue (65535) cover the whole ushort range, just as
                // 0..255 covers a byte in the properties above.
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_full_charge_time, value, 0, ushort.MaxValue))
                {
                    cSessionResult result = null;
                    ushort temp = m_gear.m_202.m_battery_full_charge_time.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cInternal.BATTERY_FULL_CHARGE_TIME(temp), ref result);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The discharge-enabled flag mirrors the charge-enabled one: it is stored in m_202 and
        /// sent through its own cInternal command type.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cInternal.BATTERY_DISCHARGE_ENABLED))]
        [DisplayName("202 - Battery discharge enabled")]
        public bool? BatteryDischargeEnabled
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_battery_discharge_enabled;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_discharge_enabled, value))
                {
                    cSessionResult result = null;
                    bool temp = m_gear.m_202.m_battery_discharge_enabled.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cInternal.BATTERY_DISCHARGE_ENABLED(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The full discharge time is a raw ushort that takes the same seconds conversion flag as
        /// the full charge time.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cInternal.BATTERY_FULL_DISCHARGE_TIME), eConvertToValue.CONVERT_TO_SECONDS)]
        [DisplayName("202 - Battery full discharge time")]
        public ushort? BatteryFullDischargeTime
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_battery_full_discharge_time;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_battery_full_discharge_time, value, 0, ushort.MaxValue))
                {
                    cSessionResult result = null;
                    ushort temp = m_gear.m_202.m_battery_full_discharge_time.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cInternal.BATTERY_FULL_DISCHARGE_TIME(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The function test duration shares the ushort range and the CONVERT_TO_SECONDS flag, and
        /// the BATTERY-unrelated FUNCTION_TEST_DURATION command carries the stored number.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cInternal.FUNCTION_TEST_DURATION), eConvertToValue.CONVERT_TO_SECONDS)]
        [DisplayName("202 - Function test duration")]
        public ushort? FunctionTestDuration
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_function_test_duration;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_function_test_duration, value, 0, ushort.MaxValue))
                {
                    cSessionResult result = null;
                    ushort temp = m_gear.m_202.m_function_test_duration.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cInternal.FUNCTION_TEST_DURATION(temp), ref result);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// The rated duration carries a different conversion flag from the time values above. It is
        /// still stored and sent as a raw byte bounded to 0..255.
        /// </summary>
        [cID(typeof(cDeviceTypes__202.cROM.RATED_DURATION), eConvertToValue.CONVERT_BYTE_TO_TWO_MINUTES)]
        [DisplayName("202 - Rated duration")]
        public byte? RatedDuration
        {
            get
            {
                if (m_gear != null)
                    return m_gear.m_202.m_rated_duration;
                return null;
            }
            set
            {
                if (m_gear != null && SetPropertyValue(ref m_gear.m_202.m_rated_duration, value, 0, 255))
                {
                    cSessionResult result = null;
                    byte temp = m_gear.m_202.m_rated_duration.Value;
                    cSimulatorFramework.Simulator_SetValue(m_gear.Number, new cDeviceTypes__202.cROM.RATED_DURATION(temp), ref result);
                    // As in every setter here, Invalidate comes last, after Simulator_SetValue has
                    // been called for this gear.
                    Invalidate();
                }
            }
        }
    }
}
