/*
 * Copies a list of device data entries into the static fields of cProbitDeviceData.
 * UpdateDeviceValues walks the list and skips entries that IsValid rejects. It then branches first
 * on the entry's category (ReadWrite, ReadOnly or Calibration) and then on its id, converted to
 * that category's enum. Each id case casts elements of m_values to the wrapper type it expects and
 * writes the unwrapped value into a field. Indexed ids take their slot from
 * m_data_type.m_parameters and drop entries whose slot falls outside the target array.
 */
using System.Collections.Generic;
using Probit = ProbitConstants.Probit;

namespace ProbitBench.ProbitFramework
{
  internal static partial class cProbitFramework
  {
    internal static partial class cProbitDeviceData
    {
      internal static object m_device_data_change_lock = new object();

      // device data

      public static bool[] digital_out_on = new bool[4];
      /// <summary>
      /// Four output slots and six switch slots. The DIGITAL_OUT and DIGITAL_SWITCH cases check
      /// m_parameters against the literals 4 and 6, so resizing either array means changing the
      /// matching literal too.
      /// </summary>
      public static bool[] digital_switch_on = new bool[6];

      /// <summary>
      /// Each digital input keeps a value plus a flag taken from m_values[0] of the same entry.
      /// Both are written in the same step, so the flag at index n always belongs to the value at
      /// index n.
      /// </summary>
      public static bool[] digital_in_value_is_new = new bool[8];
      public static bool[] digital_in_value = new bool[8];

      /// <summary>
      /// Same value-plus-flag pairing for the four analog inputs. The DALI bus channel is kept in
      /// separate scalar fields instead of a fifth slot.
      /// </summary>
      public static bool[] analog_in_value_is_new = new bool[4];
      public static ushort[] analog_in_value = new ushort[4];

      /// <summary>
      /// Sized by NUM_SCOPE_DATA. The SCOPE case checks the raw m_parameters against the same
      /// constant before writing.
      /// </summary>
      public static byte[] scope_value = new byte[NUM_SCOPE_DATA];

      /// <summary>
      /// Calibration references indexed [stage, value]. The stage comes from the high byte of
      /// m_parameters and must be below 4. The value comes from the low byte and must be below 2,
      /// giving 8 slots in all.
      /// </summary>
      public static ushort[,] analog_in_reference = new ushort[4, 2];
      /// <summary>
      /// Separate DALI bus calibration set with 7 slots. It is filled only when the stage byte of a
      /// Calibration ANALOG_IN entry equals ANA_IN_DALI_BUS_INDEX.
      /// </summary>
      public static ushort[] analog_in_reference_dali_bus = new ushort[7];

      /// <summary>
      /// Two scope calibration slots, indexed by the masked low bits of m_parameters.
      /// </summary>
      public static byte[] scope_reference = new byte[2];

      /// <summary>
      /// Returns true once at least one valid entry of the ReadWrite, ReadOnly or Calibration
      /// category has been handled. This holds even if its id matched no case or its index was out
      /// of range, so nothing was stored. A null list, an empty list, or a list holding only
      /// invalid or other-category entries returns false. Example: a single valid DIGITAL_OUT entry
      /// with m_parameters 5 stores nothing but still returns true.
      /// </summary>
      internal static bool UpdateDeviceValues(List<Probit.Defines.cDeviceData> device_data_values)
      {
        bool updated = false;

        // A null list is not an error; the method just reports that nothing was updated.
        if (device_data_values != null)
        {
          foreach (Probit.Defines.cDeviceData data in device_data_values)
          {
            // Invalid entries are skipped one by one and do not stop the loop.
            if (Probit.Defines.cDeviceDataEnums.IsValid(data) == true)
            {
              switch (data.m_data_type.m_category)
              {
                case Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.ReadWrite:
                  {
                    // The raw id is converted with CURRENT_VALUE_INDEX as the second argument. No
                    // case below handles that member, so an id that converts to it changes no
                    // field but still sets updated.
                    Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite id = SupportLibrary.Enum.cEnum.GetEnum<Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite>
                    (
                      (int)data.m_data_type.m_id,
                      Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.CURRENT_VALUE_INDEX
                    );

                    switch (id)
                    {
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.TEST_RUNNING_LED:
                        // Every case casts m_values elements to an exact wrapper type. A
                        // mismatched type or too few values throws here, which leaves the loop and
                        // skips all remaining entries. Fields set by earlier entries stay changed.
                        test_running_led_active = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.EXTERNAL_TRIGGER_PORT:
                        // This id needs three values in a fixed order: a cBool for the port state,
                        // a cUChar for the coupling mode and a cUShort for its parameter.
                        external_trigger_port_on = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        external_trigger_coupling_mode = ((Probit.GearsDefines.cUChar)data.m_values[1]).m_value;
                        external_trigger_coupling_mode_parameter = ((Probit.GearsDefines.cUShort)data.m_values[2]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT:
                        {
                          // The output number is the raw, unmasked m_parameters. Only 0 to 3 are
                          // stored and anything else is dropped without notice.
                          ushort digital_out_nr = data.m_data_type.m_parameters;

                          if (digital_out_nr < 4)
                          {
                            digital_out_on[digital_out_nr] = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                          }
                          break;
                        }

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH:
                        {
                          // Same rule as DIGITAL_OUT: the raw m_parameters must be 0 to 5 to be
                          // stored.
                          ushort digital_switch_nr = data.m_data_type.m_parameters;

                          if (digital_switch_nr < 6)
                          {
                            digital_switch_on[digital_switch_nr] = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                          }
                          break;
                        }

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.MAINS_STAGE:
                        mains_stage_selected = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DUT:
                        supply_on_dut_on = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DALI:
                        supply_on_dali_on = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_DUT_CONNECTED:
                        dali_terminal_dut_connected = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_POLARITY_INVERTED:
                        dali_terminal_polarity_inverted = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.SNUBBER:
                        snubber_selected = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_STAGE:
                        bps_stage_selected = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS:
                        // Voltage and current wrappers are read through their Voltage and Current
                        // properties, not through m_value like the plain gear types.
                        bps_voltage_level = ((Probit.Defines.cVoltage)data.m_values[0]).Voltage;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_LIMIT:
                        bps_current_limit = ((Probit.Defines.cCurrent)data.m_values[0]).Current;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_STAGE:
                        transmitter_stage_selected = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_HIGH_LEVEL:
                        transmitter_high_level = ((Probit.Defines.cVoltage)data.m_values[0]).Voltage;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_LOW_LEVEL:
                        transmitter_low_level = ((Probit.Defines.cVoltage)data.m_values[0]).Voltage;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.FALL_TIME:
                        basic_fall_time = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.RISE_TIME:
                        basic_rise_time = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.RECEIVER_THRESHOLD:
                        // This id casts to cTVoltage, not to cVoltage as the other voltage ids do.
                        receiver_threshold_level = ((Probit.Defines.cTVoltage)data.m_values[0]).Voltage;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.REFERENCE_SINK:
                        reference_sink_stage_selected = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.CURRENT_MEASURE_TERMINAL_FORCE_BRIDGE:
                        current_measure_terminal_force_bridge = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.ACTUAL_TRANSMITTER_VOLTAGE:
                        actual_transmitter_voltage_level = ((Probit.Defines.cVoltage)data.m_values[0]).Voltage;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.CLAMPING_MODE_ENABLE:
                        clamping_mode_enable = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadWrite.CLAMPING_TRANSMITTER_VOLTAGE:
                        clamping_transmitter_voltage_level = ((Probit.Defines.cVoltage)data.m_values[0]).Voltage;
                        break;
                    }

                    // Set after the inner switch whether or not a case matched, so it records that
                    // a valid categorised entry was seen, not that a field changed.
                    updated = true;
                    break;
                  }

                case Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.ReadOnly:
                  {
                    Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly id = SupportLibrary.Enum.cEnum.GetEnum<Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly>
                    (
                      (int)data.m_data_type.m_id,
                      Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_VALUE_INDEX
                    );

                    switch (id)
                    {
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.DIGITAL_IN:
                        {
                          // Unlike the ReadWrite indices, this number is masked with
                          // ANA_IN_DALI_BUS_INDEX before the range check, so bits outside that
                          // mask never affect which input is chosen.
                          byte digital_in_nr = (byte)(data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);

                          // The flag is read before the range check, so an entry whose input
                          // number is out of range still needs a cBool in m_values[0], or the cast
                          // throws.
                          bool is_new = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;

                          if (digital_in_nr < 8)
                          {
                            digital_in_value_is_new[digital_in_nr] = is_new;
                            digital_in_value[digital_in_nr] = ((Probit.GearsDefines.cBool)data.m_values[1]).m_value;
                          }
                          break;
                        }

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.ANALOG_IN:
                        {
                          // Masked the same way as the digital input number. The masked result is
                          // then compared against the array range and against the DALI bus index.
                          byte analog_in_nr = (byte)(data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);

                          bool is_new = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;

                          if (analog_in_nr < 4)
                          {
                            analog_in_value_is_new[analog_in_nr] = is_new;
                            analog_in_value[analog_in_nr] = ((Probit.GearsDefines.cUShort)data.m_values[1]).m_value;
                          }
                          else if (analog_in_nr == ANA_IN_DALI_BUS_INDEX)
                          {
                            // A masked number equal to ANA_IN_DALI_BUS_INDEX goes to the DALI bus
                            // scalar fields instead of an array slot. Other numbers of 4 or more
                            // are dropped.
                            analog_in_value_dali_bus_is_new = is_new;
                            analog_in_value_dali_bus = ((Probit.GearsDefines.cUShort)data.m_values[1]).m_value;
                          }
                          break;
                        }

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.SCOPE:
                        {
                          // The scope index is the raw m_parameters, unmasked, compared against
                          // NUM_SCOPE_DATA.
                          ushort scope_nr = data.m_data_type.m_parameters;

                          if (scope_nr < NUM_SCOPE_DATA)
                          {
                            scope_value[scope_nr] = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                          }

                          // This is a separate if, not an else. An index that is below
                          // NUM_SCOPE_DATA and also equals SCOPE_CURRENT_VALUE_INDEX updates both
                          // the array slot and scope_current_value.
                          if (scope_nr == SCOPE_CURRENT_VALUE_INDEX)
                          {
                            scope_current_value = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                          }

                          break;
                        }

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_RECEIVER_LEVEL:
                        current_receiver_level = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_MEASURE_TERMINAL_USED:
                        current_measure_terminal_used = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_MAINS_IN:
                        current_mains_in = ((Probit.GearsDefines.cBool)data.m_values[0]).m_value;
                        // Two cBool values in order: the first feeds current_mains_in, the second
                        // current_dut_mains_in.
                        current_dut_mains_in = ((Probit.GearsDefines.cBool)data.m_values[1]).m_value;
                        break;

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_ReadOnly.CURRENT_TEMPERATURE:
                        current_temperature = ((Probit.Defines.cTemperature)data.m_values[0]).Temperature;
                        break;
                    }

                    updated = true;
                    break;
                  }

                case Probit.Defines.cDeviceDataEnums.eDeviceDataCategory.Calibration:
                  {
                    Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration id = SupportLibrary.Enum.cEnum.GetEnum<Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration>
                    (
                      (int)data.m_data_type.m_id,
                      Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.CURRENT_VALUE_INDEX
                    );

                    switch (id)
                    {
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.ANALOG_IN:
                        {
                          // The high byte of m_parameters, shifted down, selects the stage and the
                          // low byte selects the value within it. Both are masked with
                          // ANA_IN_DALI_BUS_INDEX.
                          byte analog_reference_stage_nr = (byte)((data.m_data_type.m_parameters >> 8) & ANA_IN_DALI_BUS_INDEX);
                          byte analog_reference_single_value_nr = (byte)(data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);

                          // Stages 0 to 3 take values 0 to 1. Failing that, the stage equal to
                          // ANA_IN_DALI_BUS_INDEX takes values 0 to 6 into the DALI bus array.
                          // Every other combination is dropped.
                          if ((analog_reference_single_value_nr < 2) &&
                              (analog_reference_stage_nr < 4))
                          {
                            analog_in_reference[analog_reference_stage_nr, analog_reference_single_value_nr] = ((Probit.GearsDefines.cUShort)data.m_values[0]).m_value;
                          }
                          else if ((analog_reference_single_value_nr < 7) &&
                                   (analog_reference_stage_nr == ANA_IN_DALI_BUS_INDEX))
                          {
                            analog_in_reference_dali_bus[analog_reference_single_value_nr] = ((Probit.GearsDefines.cUShort)data.m_values[0]).m_value;
                          }
                          break;
                        }

                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.SCOPE:
                        {
                          byte scope_reference_nr = (byte)(data.m_data_type.m_parameters & ANA_IN_DALI_BUS_INDEX);

                          // Only the two slots of scope_reference are written; larger masked
                          // indices are ignored.
                          if (scope_reference_nr < 2)
                          {
                            scope_reference[scope_reference_nr] = ((Probit.GearsDefines.cUChar)data.m_values[0]).m_value;
                          }
                          break;
                        }

                      // These calibration ids are accepted without storing anything, yet they
                      // still make the method return true.
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.DIGITAL_VALUE:
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.TEMPERATURE:
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.SUPPLY:
                      case Probit.Defines.cDeviceDataEnums.eDeviceDataID_Calibration.DALI_INPUT:
                        break;
                    }
                    updated = true;
                    break;
                  }
              }
            }
          }
        }

        // False only when no valid entry of the three handled categories was seen.
        return updated;
      }
    }
  }
}
