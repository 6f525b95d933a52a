/*
 * Decodes the answer byte of a query command into a cGear's stored fields and reports whether
 * anything changed. Each method covers one command set: base control gear writes gear.m_102,
 * device type 201 writes gear.m_201, and device type 202 writes gear.m_202. Every field write goes
 * through SetGearValue, and the bool it returns is ORed into value_changed, so a method returns
 * true as soon as any single write reported true. The two device-type methods first re-map the
 * query code into their own command enum and mark a slot of gear.m_device_type_modus before
 * decoding.
 */
namespace ProbitBench.SimulatorFramework;

using ProbitBench.Dialogs;
using SupportLibrary;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.Probit.GearsDefines;

internal partial class cSimulatorObject
{
  #region 1.02 Control gear

  /// <summary>
  /// Maps a base control gear query to the m_102 field(s) it answers, using bf as the reply. A
  /// query with no case here writes nothing and returns false, so an unhandled command leaves the
  /// gear model as it was.
  /// </summary>
  private bool UpdateGearValuesFromDataQuery_101_102__CONTROL_GEAR(eDaliCommand query, byte? data, byte bf, cGear gear)
  {
    // Starts false and only ever gets ORed with SetGearValue results, so one true result survives
    // the later writes in the same case.
    bool
      value_changed = false;

    switch (query)
    {
      // The status byte is split bit by bit, each bit giving one flag. Bits 0x04, 0x20 and 0x40
      // are not read here. Example: bf = 0x82 sets lamp failure and power failure true and gear
      // error, limit error and fade in progress false.
      case eDaliCommand.QUERY_STATUS:
        value_changed |= SetGearValue(ref gear.m_102.m_gear_error, new cBool(0 != (bf & 0x01)));
        value_changed |= SetGearValue(ref gear.m_102.m_lamp_failure, new cBool(0 != (bf & 0x02)));
        // Bit 0x08 gives the limit error flag.
        value_changed |= value_changed |= SetGearValue(ref gear.m_102.m_limit_error, new cBool(0 != (bf & 0x08)));
        value_changed |= SetGearValue(ref gear.m_102.m_fade_in_progress, new cBool(0 != (bf & 0x10)));
        // Bit 0x80 gives the power failure flag, and its SetGearValue result is ORed into
        // value_changed like the others.
        value_changed |= value_changed = value_changed | SetGearValue(ref gear.m_102.m_power_failure, new cBool(0 != (bf & 0x80)));
        break;
      // Single yes/no queries count as true only for the exact byte 0xFF. Any other value, such as
      // 0x00 or 0x01, stores false.
      case eDaliCommand.QUERY_LAMP_FAILURE:
        value_changed |= SetGearValue(ref gear.m_102.m_lamp_failure, new cBool(0xFF == bf));
        break;
      case eDaliCommand.QUERY_LIMIT_ERROR:
        value_changed |= SetGearValue(ref gear.m_102.m_limit_error, new cBool(0xFF == bf));
        break;
      case eDaliCommand.QUERY_VERSION_NUMBER:
        value_changed |= SetGearValue(ref gear.m_102.m_version_number, new cUChar(bf));
        break;
      // Register and byte-valued queries store bf unchanged as a cUChar.
      case eDaliCommand.QUERY_CONTENT_DTR:
        value_changed |= SetGearValue(ref gear.m_102.m_dtr, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_DEVICE_TYPE:
        value_changed |= SetGearValue(ref gear.m_102.m_device_type, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_PHYSICAL_MINIMUM_LEVEL:
        value_changed |= SetGearValue(ref gear.m_102.m_physical_minimum_level, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_POWER_FAILURE:
        value_changed |= SetGearValue(ref gear.m_102.m_power_failure, new cBool(0xFF == bf));
        break;
      case eDaliCommand.QUERY_CONTENT_DTR1:
        value_changed |= SetGearValue(ref gear.m_102.m_dtr1, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_CONTENT_DTR2:
        value_changed |= SetGearValue(ref gear.m_102.m_dtr2, new cUChar(bf));
        break;
      // The actual level is written to both the current and the most recent arc power level, so
      // both stay equal after this query.
      case eDaliCommand.QUERY_ACTUAL_LEVEL:
        value_changed |= SetGearValue(ref gear.m_102.m_arc_power_level, new cUChar(bf));
        value_changed |= SetGearValue(ref gear.m_102.m_most_recent_arc_power_level, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_MAX_LEVEL:
        value_changed |= SetGearValue(ref gear.m_102.m_maximum_level, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_MIN_LEVEL:
        value_changed |= SetGearValue(ref gear.m_102.m_minimum_level, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_POWER_ON_LEVEL:
        value_changed |= SetGearValue(ref gear.m_102.m_power_on_level, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SYSTEM_FAILURE_LEVEL:
        value_changed |= SetGearValue(ref gear.m_102.m_system_failure_level, new cUChar(bf));
        break;
      // One byte holds two 4-bit values. The low nibble becomes the fade rate and the high nibble,
      // shifted down by 4, becomes the fade time. Example: bf = 0x37 gives fade rate 7 and fade
      // time 3, each within 0 to 15.
      case eDaliCommand.QUERY_FADE_RATE:
        value_changed |= SetGearValue(ref gear.m_102.m_fade_rate, new cUChar((byte)(bf & 0x0F)));
        value_changed |= SetGearValue(ref gear.m_102.m_fade_time, new cUChar((byte)((bf & 0xF0) >> 4)));
        break;
      // Each of the sixteen scene queries writes the matching slot 0 to 15 of m_scene_level, so
      // that array needs at least 16 entries.
      case eDaliCommand.QUERY_SCENE_LEVEL0:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[0], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL1:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[1], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL2:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[2], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL3:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[3], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL4:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[4], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL5:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[5], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL6:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[6], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL7:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[7], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL8:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[8], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL9:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[9], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL10:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[10], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL11:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[11], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL12:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[12], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL13:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[13], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL14:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[14], new cUChar(bf));
        break;
      case eDaliCommand.QUERY_SCENE_LEVEL15:
        value_changed |= SetGearValue(ref gear.m_102.m_scene_level[15], new cUChar(bf));
        break;
      // Group membership arrives as two bytes, one for groups 0 to 7 and one for 8 to 15, and each
      // byte is stored whole rather than split into bits.
      case eDaliCommand.QUERY_GROUPS_0_7:
        value_changed |= SetGearValue(ref gear.m_102.m_group_0_7, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_GROUPS_8_15:
        value_changed |= SetGearValue(ref gear.m_102.m_group_8_15, new cUChar(bf));
        break;
      // The random address is held as three separate bytes, high, middle and low, each filled only
      // by its own query.
      case eDaliCommand.QUERY_RANDOM_ADDRESS_H:
        value_changed |= SetGearValue(ref gear.m_102.m_random_address_h, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_RANDOM_ADDRESS_M:
        value_changed |= SetGearValue(ref gear.m_102.m_random_address_m, new cUChar(bf));
        break;
      case eDaliCommand.QUERY_RANDOM_ADDRESS_L:
        value_changed |= SetGearValue(ref gear.m_102.m_random_address_l, new cUChar(bf));
        break;
    }

    return value_changed;
  }

  #endregion
  #region 1.02 Device Types - 201

  /// <summary>
  /// Decodes device type 201 replies. The query code is shifted down by 224 to index the 201
  /// command enum. The only decoded command is the extended version number.
  /// </summary>
  private bool UpdateGearValuesFromDataQuery_102_Device_Types__201(eDaliCommand query, byte? data, byte bf, cGear gear)
  {
    // A query whose value is 224 + n looks up entry n of eDaliCommand_201. For example, a query
    // value of 255 looks up 31. eDaliCommand_201.UNKNOWN is passed as the fallback and has no case
    // below.
    eDaliCommand_201 ex_query = SupportLibrary.Enum.cEnum.GetEnum(((int)query - 224), eDaliCommand_201.UNKNOWN);
    bool
      value_changed = false;

    // Slot 0 of m_device_type_modus is set to 1 on every call, before the switch, so the gear is
    // marked even when the command is not decoded. That write can make the method return true by
    // itself.
    value_changed |= SetGearValue(ref gear.m_device_type_modus[0], new cUChar(1));

    switch (ex_query)
    {
      case eDaliCommand_201.QUERY_EXTENDED_VERSION_NUMBER:
        value_changed |= SetGearValue(ref gear.m_201.m_extended_version_number, new cUChar(bf));
        break;
    }

    return value_changed;
  }

  #endregion
  #region 1.02 Device Types - 202 Self contained emergency lighting

  /// <summary>
  /// Decodes device type 202 replies into gear.m_202, using the same minus-224 mapping into
  /// eDaliCommand_202. Slot 1 of m_device_type_modus is the marker for this device type.
  /// </summary>
  private bool UpdateGearValuesFromDataQuery_102_Device_Types__202(eDaliCommand query, byte? data, byte bf, cGear gear)
  {
    // The same offset as the 201 method applies: a query value of 224 + n selects entry n of
    // eDaliCommand_202, with UNKNOWN passed as the fallback.
    eDaliCommand_202 ex_query = SupportLibrary.Enum.cEnum.GetEnum(((int)query - 224), eDaliCommand_202.UNKNOWN);
    bool
      value_changed = false;

    // Set to 1 on every call regardless of the command, so even an unhandled command can yield
    // true here.
    value_changed |= SetGearValue(ref gear.m_device_type_modus[1], new cUChar(1));

    switch (ex_query)
    {
      // Byte-valued emergency queries store bf as is. Any scaling or unit conversion is left to
      // whatever reads these fields.
      case eDaliCommand_202.QUERY_BATTERY_CHARGE:
        value_changed |= SetGearValue(ref gear.m_202.m_battery_charge, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_DURATION_TEST_RESULT:
        value_changed |= SetGearValue(ref gear.m_202.m_duration_test_result, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_LAMP_EMERGENCY_TIME:
        value_changed |= SetGearValue(ref gear.m_202.m_lamp_emergency_time, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_LAMP_TOTAL_OPERATION_TIME:
        value_changed |= SetGearValue(ref gear.m_202.m_lamp_total_operation_time, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_EMERGENCY_LEVEL:
        value_changed |= SetGearValue(ref gear.m_202.m_emergency_level, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_EMERGENCY_MIN_LEVEL:
        value_changed |= SetGearValue(ref gear.m_202.m_emergency_min_level, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_EMERGENCY_MAX_LEVEL:
        value_changed |= SetGearValue(ref gear.m_202.m_emergency_max_level, new cUChar(bf));
        break;
      case eDaliCommand_202.QUERY_RATED_DURATION:
        value_changed |= SetGearValue(ref gear.m_202.m_rated_duration, new cUChar(bf));
        break;
      // Each bit of the emergency status byte is a separate mode flag, from bit 0x01 (rest mode)
      // to bit 0x80 (hardwired switch on). Example: bf = 0x05 sets rest mode and emergency mode
      // true and the other six false.
      case eDaliCommand_202.QUERY_EMERGENCY_STATUS:
        value_changed |= SetGearValue(ref gear.m_202.m_rest_mode_active, new cBool(0 != (bf & 0x01)));
        value_changed |= SetGearValue(ref gear.m_202.m_normal_mode_active, new cBool(0 != (bf & 0x02)));
        value_changed |= SetGearValue(ref gear.m_202.m_emergency_mode_active, new cBool(0 != (bf & 0x04)));
        value_changed |= SetGearValue(ref gear.m_202.m_extended_emergency_mode_active, new cBool(0 != (bf & 0x08)));
        value_changed |= SetGearValue(ref gear.m_202.m_function_test_in_progress, new cBool(0 != (bf & 0x10)));
        value_changed |= SetGearValue(ref gear.m_202.m_duration_test_in_progress, new cBool(0 != (bf & 0x20)));
        value_changed |= SetGearValue(ref gear.m_202.m_hardwired_inhibit_active, new cBool(0 != (bf & 0x40)));
        value_changed |= SetGearValue(ref gear.m_202.m_hardwired_switch_is_on, new cBool(0 != (bf & 0x80)));
        break;
      // The feature byte lists supported capabilities, one per bit. All eight bits are used, so
      // every flag is rewritten on each reply.
      case eDaliCommand_202.QUERY_EMERGENCY_FEATURES:
        value_changed |= SetGearValue(ref gear.m_202.m_integral_emergency_control_gear_supported, new cBool(0 != (bf & 0x01)));
        value_changed |= SetGearValue(ref gear.m_202.m_maintained_control_gear_supported, new cBool(0 != (bf & 0x02)));
        value_changed |= SetGearValue(ref gear.m_202.m_switched_maintained_control_gear_supported, new cBool(0 != (bf & 0x04)));
        value_changed |= SetGearValue(ref gear.m_202.m_auto_test_capability_supported, new cBool(0 != (bf & 0x08)));
        value_changed |= SetGearValue(ref gear.m_202.m_adjustable_emergency_level_supported, new cBool(0 != (bf & 0x10)));
        value_changed |= SetGearValue(ref gear.m_202.m_hardwired_inhibit_supported, new cBool(0 != (bf & 0x20)));
        value_changed |= SetGearValue(ref gear.m_202.m_physical_selection_supported, new cBool(0 != (bf & 0x40)));
        value_changed |= SetGearValue(ref gear.m_202.m_relight_in_rest_mode_supported, new cBool(0 != (bf & 0x80)));
        break;
      // The failure status byte is decoded the same way. Each failure flag is cleared whenever its
      // bit is 0, so a reply of 0x00 clears all eight.
      case eDaliCommand_202.QUERY_EMERGENCY_FAILURE_STATUS:
        value_changed |= SetGearValue(ref gear.m_202.m_circuit_failure, new cBool(0 != (bf & 0x01)));
        value_changed |= SetGearValue(ref gear.m_202.m_battery_duration_failure, new cBool(0 != (bf & 0x02)));
        value_changed |= SetGearValue(ref gear.m_202.m_battery_failure, new cBool(0 != (bf & 0x04)));
        value_changed |= SetGearValue(ref gear.m_202.m_emergency_lamp_failure, new cBool(0 != (bf & 0x08)));
        value_changed |= SetGearValue(ref gear.m_202.m_function_test_delay_exceeded, new cBool(0 != (bf & 0x10)));
        value_changed |= SetGearValue(ref gear.m_202.m_duration_test_delay_exceeded, new cBool(0 != (bf & 0x20)));
        value_changed |= SetGearValue(ref gear.m_202.m_function_test_failed, new cBool(0 != (bf & 0x40)));
        value_changed |= SetGearValue(ref gear.m_202.m_duration_test_failed, new cBool(0 != (bf & 0x80)));
        break;
      // The second status byte covers inhibit mode, test-done and pending-request flags, the fully
      // charged battery flag, identification and physical selection, one per bit from 0x01 to
      // 0x80.
      case eDaliCommand_202.QUERY_EMERGENCY_STATUS_2:
        value_changed |= SetGearValue(ref gear.m_202.m_inhibit_mode_active, new cBool(0 != (bf & 0x01)));
        value_changed |= SetGearValue(ref gear.m_202.m_function_test_done_and_result_valid, new cBool(0 != (bf & 0x02)));
        value_changed |= SetGearValue(ref gear.m_202.m_duration_test_done_and_result_valid, new cBool(0 != (bf & 0x04)));
        value_changed |= SetGearValue(ref gear.m_202.m_battery_fully_charged, new cBool(0 != (bf & 0x08)));
        value_changed |= SetGearValue(ref gear.m_202.m_function_test_request_pending, new cBool(0 != (bf & 0x10)));
        value_changed |= SetGearValue(ref gear.m_202.m_duration_test_request_pending, new cBool(0 != (bf & 0x20)));
        value_changed |= SetGearValue(ref gear.m_202.m_identification_active, new cBool(0 != (bf & 0x40)));
        value_changed |= SetGearValue(ref gear.m_202.m_physical_selected, new cBool(0 != (bf & 0x80)));
        break;
      // This is stored separately from the device type 201 extended version, in m_202, so the two
      // device types keep their own values.
      case eDaliCommand_202.QUERY_EXTENDED_VERSION_NUMBER:
        value_changed |= SetGearValue(ref gear.m_202.m_extended_version_number, new cUChar(bf));
        break;
    }

    return value_changed;
  }

  #endregion
}
