/*
 * Part of the wrapper class that turns DALI commands, gear data accesses, KNX group, memory and
 * property accesses and DSS variable accesses into readable log lines, and that applies test
 * parameters and starts or stops a test run. Every Create…Message method builds its text and hands
 * it to MessageEventStep, but only while m_suppress_auto_messages is false; GetMessage returns its
 * text to the caller instead. StartTests resets message suppression, stores the parameters through
 * SetUserTestparameters, sets the default state and then marks the test as running on the
 * communication handler. StopTests runs roughly in reverse and also closes both KNX connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using SequencesDLLInterface.DLLDataExchange;
using SequencesDLLInterface.SequenceControl;

using ProbitConstants.KNX.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Probit.DSSDefines;

using ProbitBench;


namespace Wrapper
{
    /// <summary>
    /// Implements a wrapper for the SequencesDLLInterface.SequenceControl.iSequencesControl interface to be used by the wrapper script.
    /// </summary>
    public partial class cWrapper : iSequencesControl
    {

        #region "Private functions 1:1 wrapper functions"

        /// <summary>
        /// Builds "&lt;Send|Send Twice&gt; &lt;address&gt; &lt;command text&gt;". For example, a
        /// valid command sent twice to the broadcast address gives "Send Twice Broadcast " followed
        /// by the command text. A command that GetCommandNumber rejects gives "Send RESERVED
        /// COMMAND", with no address and no data. If no address branch matches, the address part
        /// stays empty, for example a short address whose address_info is null.
        /// </summary>
        private string GetMessage(ProbitConstants.DALI.Constants.eDaliCommand command, byte? data, ProbitConstants.DALI.Constants.eAddressType address_type, byte? address_info, byte? device_type, bool send_twice)
        {
            string com_descr = "";
            string add_descr = "";
            string com_string = "";

            // check code
            bool val = false;
            // val reports whether command and data make a known code; com_code is only used when
            // val is true.
            ushort com_code = ProbitConstants.DALI.Constants.cDALIConstants.GetCommandNumber(command, data, out val);

            if (val == true)
            {

                com_string = ProbitConstants.DALI.Constants.cDALIConstants.PrintCommand(com_code, device_type);
                // Commands that carry a data byte get its value in parentheses; when the caller
                // passes no data the text shows "(unknown)" instead.
                if (ProbitConstants.DALI.Constants.cDALIConstants.HasAdditionalData(com_code) == true)
                {
                    if (data != null)
                    {
                        com_string += " (" + ProbitConstants.DALI.Constants.cDALIConstants.GetValue(data.Value) + ")";
                    }
                    else
                    {
                        com_string += " (unknown)";
                    }
                }

                // Commands with a fixed address are always labelled "Broadcast ", whatever
                // address_type says; only the other commands use address_type and address_info.
                if (ProbitConstants.DALI.Constants.cDALIConstants.HasFixedAddress(com_code) == false)
                {
                    if (address_type == ProbitConstants.DALI.Constants.eAddressType.BROADCAST)
                        add_descr = "Broadcast ";
                    if (address_type == ProbitConstants.DALI.Constants.eAddressType.GROUP_0_15 && address_info == null)
                        add_descr = "Group Address (unknown) ";
                    if (address_type == ProbitConstants.DALI.Constants.eAddressType.GROUP_0_15 && address_info != null)
                        add_descr = "Group Address (" + address_info.ToString() + ") ";
                    if (address_type == ProbitConstants.DALI.Constants.eAddressType.SHORT_0_63 && address_info != null)
                        add_descr = "Short Address (" + address_info.ToString() + ") ";
                }
                else
                {
                    add_descr = "Broadcast ";
                }

                if (send_twice == true)
                {
                    com_descr = "Send Twice ";
                }
                else
                {
                    com_descr = "Send ";
                }
            }
            else
            {
                // A reserved code skips the address and data formatting, but the send-twice prefix
                // is still applied.
                com_string = "RESERVED COMMAND";
                add_descr = "";

                if (send_twice == true)
                {
                    com_descr = "Send Twice ";
                }
                else
                {
                    com_descr = "Send ";
                }
            }

            // Each prefix already ends in a space, so plain concatenation keeps the words apart.
            string message = com_descr + add_descr + com_string;
            return message;
        }




        /// <summary>
        /// Returns true only when m_drs accepts the abort request and the resulting session ends
        /// with FINISHED_OK. The call blocks on WaitOne until that session completes. When
        /// AbortLoop returns false, session_result is never read.
        /// </summary>
        private bool AbortAnySessions()
        {
            CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;

            if (m_drs.AbortLoop(out session_result) == true)
            {
                session_result.WaitOne();
                return (session_result.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK);
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Logs a gear read or write as "&lt;Read from|Write to&gt;" plus the gear list, then one
        /// line per data item; a write also lists the item's values. Gear numbers are shown
        /// one-based, so the address indices 0 and 2 appear as " gear 1, 3: ". A list that is
        /// empty, or that holds at least as many entries as NumGearsSupported, is shown as " all
        /// gears: ". Nothing is logged when gears or gear_data is null.
        /// </summary>
        private void CreateGearsMessage(bool read, cGearsAddressMask gears, List<aGearDataValue> gear_data)
        {
            if (m_suppress_auto_messages == false && gears != null && gear_data != null)
            {
                string task;
                if (read == true)
                    task = "Read from";
                else
                    task = "Write to";


                string che = "";
                string data = "";
                string msg = "";
                List<int> gear_list = gears.GetAddressList(cProbitBenchCF.m_simulator.NumGearsSupported);
                if (gear_list.Count > 0 && gear_list.Count < cProbitBenchCF.m_simulator.NumGearsSupported)
                {
                    che += " gear " + (gear_list[0] + 1).ToString();
                    if (gear_list.Count > 1)
                    {
                        for (int loop = 1; loop < gear_list.Count; loop++)
                        {
                            che += ", ";
                            // After every 20 listed gears the text breaks the line, so the 21st,
                            // 41st and later entries start a new line.
                            if (loop % 20 == 0)
                            {
                                che += "\r\n";
                            }
                            che += (gear_list[loop] + 1).ToString();
                        }
                    }
                    che += ": ";
                }
                else
                {
                    che = " all gears: ";
                }

                if (gear_data.Count > 0)
                {
                    aGearDataValue value = gear_data[0];
                    // The item name comes from the runtime type name, taken after its first '+'.
                    // If the rest splits into exactly three '+' parts, the name becomes the first
                    // part without its first character, a dot, and the third part; for example
                    // "A+cFoo+Mid+Bar" becomes "Foo.Bar". If there is no '+', IndexOf returns -1
                    // and the full name is kept.
                    string name = value.GetType().ToString();
                    name = name.Substring(name.IndexOf("+") + 1);
                    string[] array = name.Split(new char[] { '+' });
                    if (array != null && array.Length == 3)
                    {
                        name = array[0].Substring(1) + "." + array[2];
                    }
                    // A read shows only the item name, because the values are not known until the
                    // read completes.
                    if (read == true )
                    {
                        data = name;
                    }
                    else
                    {
                        string valstr = "";
                        // Each value goes in its own brackets. The unsigned integer types also
                        // show hex padded to their width, so byte 200 gives "[200 / 0xC8]" and
                        // ushort 4096 gives "[4096 / 0x1000]". bool and every other type show only
                        // ToString.
                        for (int loop = 0; loop < value.m_values.Count; loop++)
                        {
                            if (value.m_values[loop].GetType() == typeof(bool))
                            {
                                valstr = valstr + "[" + value.m_values[loop].ToString() + "]";
                            }
                            else if (value.m_values[loop].GetType() == typeof(byte))
                            {
                                valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((byte)value.m_values[loop]).ToString("X2") + "]";
                            }
                            else if (value.m_values[loop].GetType() == typeof(ushort))
                            {
                                valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((ushort)value.m_values[loop]).ToString("X4") + "]";
                            }
                            else if (value.m_values[loop].GetType() == typeof(uint))
                            {
                                valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((uint)value.m_values[loop]).ToString("X8") + "]";
                            }
                            else if (value.m_values[loop].GetType() == typeof(ulong))
                            {
                                valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((ulong)value.m_values[loop]).ToString("X16") + "]";
                            }
                            else
                            {
                                valstr = valstr + "[" + value.m_values[loop].ToString() + "]";
                            }
                        }
                        data = name + " = " + valstr;
                    }

                    // The remaining items use the same name and value formatting as the first one,
                    // each on its own line after the first.
                    if (gear_data.Count > 1)
                    {
                        for (int loop2 = 1; loop2 < gear_data.Count; loop2++)
                        {
                            value = gear_data[loop2];
                            name = value.GetType().ToString();
                            name = name.Substring(name.IndexOf("+") + 1);
                            array = name.Split(new char[] { '+' });
                            if (array != null && array.Length == 3)
                            {
                                name = array[0].Substring(1) + "." + array[2];
                            }
                            if (read == true)
                            {
                                data = data + "\r\n" + name;
                            }
                            else
                            {
                                string valstr = "";
                                for (int loop = 0; loop < value.m_values.Count; loop++)
                                {
                                    if (value.m_values[loop].GetType() == typeof(bool))
                                    {
                                        valstr = valstr + "[" + value.m_values[loop].ToString() + "]";
                                    }
                                    else if (value.m_values[loop].GetType() == typeof(byte))
                                    {
                                        valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((byte)value.m_values[loop]).ToString("X2") + "]";
                                    }
                                    else if (value.m_values[loop].GetType() == typeof(ushort))
                                    {
                                        valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((ushort)value.m_values[loop]).ToString("X4") + "]";
                                    }
                                    else if (value.m_values[loop].GetType() == typeof(uint))
                                    {
                                        valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((uint)value.m_values[loop]).ToString("X8") + "]";
                                    }
                                    else if (value.m_values[loop].GetType() == typeof(ulong))
                                    {
                                        valstr = valstr + "[" + value.m_values[loop].ToString() + " / 0x" + ((ulong)value.m_values[loop]).ToString("X16") + "]";
                                    }
                                    else
                                    {
                                        valstr = valstr + "[" + value.m_values[loop].ToString() + "]";
                                    }
                                }
                                data = data + "\r\n" + name + " = " + valstr;
                            }
                        }
                    }
                }


                // One gear with one data item fits on a single line. Any other case puts a blank
                // line between the gear header and the data, and ends with a line break.
                if (gear_data.Count == 1 && gear_list.Count == 1)
                {
                    MessageEventStep(task + che + data, true);
                }
                else
                {
                    MessageEventStep(task + che + "\r\n\r\n" + data + msg + "\r\n", true);
                }
            }
        }


        /// <summary>
        /// Logs a caller-supplied action text followed by the affected gears, with no data. It uses
        /// the same one-based numbering, the same line break after every 20 gears and the same "all
        /// gears" rule as the data variant, but no trailing colon.
        /// </summary>
        private void CreateGearsMessage(string str, cGearsAddressMask gears)
        {
            if (m_suppress_auto_messages == false && gears != null)
            {
                string che = "";
                string msg = "";
                List<int> gear_list = gears.GetAddressList(cProbitBenchCF.m_simulator.NumGearsSupported);
                if (gear_list.Count > 0 && gear_list.Count < cProbitBenchCF.m_simulator.NumGearsSupported)
                {
                    che += " gear " + (gear_list[0] + 1).ToString();
                    if (gear_list.Count > 1)
                    {
                        for (int loop = 1; loop < gear_list.Count; loop++)
                        {
                            che += ", ";
                            if (loop % 20 == 0)
                            {
                                che += "\r\n";
                            }
                            che += (gear_list[loop] + 1).ToString();
                        }
                    }
                }
                else
                {
                    che = " all gears";
                }

                MessageEventStep(str + che + msg, true);
            }
        }

        /// <summary>
        /// Passes plain text straight through, with the caller choosing add_time; the other
        /// builders always pass true.
        /// </summary>
        private void CreateGearsMessage(string str, bool add_time)
        {
            if (m_suppress_auto_messages == false)
            {
                MessageEventStep(str, add_time);
            }
        }




        /// <summary>
        /// Logs a KNX group access as "main/middle/group". For writes with data, the low bytes of
        /// knx_data are appended, least significant first: one byte for NONE and TYPE_1 to TYPE_7,
        /// two for TYPE_8, three for TYPE_9 and four for TYPE_10. For example, TYPE_8 with 0x1234
        /// gives "[0x34][0x12]". Reads, null data and any other type log only the address.
        /// </summary>
        private void CreateKNXMessage(bool read, byte main_group, byte middle_group, byte group_address, cKNXDefines.eKnxDataType knx_data_type, long? knx_data)
        {
            if (m_suppress_auto_messages == false)
            {
                string str;
                string val;

                str = "Read from KNX Group ";
                val = main_group + "/" + middle_group + "/" + group_address + " ";

                if (read == false)
                {
                    str = "Write to KNX Group ";
                    if (knx_data != null)
                    {
                        switch (knx_data_type)
                        {
                            case cKNXDefines.eKnxDataType.TYPE_1:
                            case cKNXDefines.eKnxDataType.TYPE_2:
                            case cKNXDefines.eKnxDataType.TYPE_3:
                            case cKNXDefines.eKnxDataType.TYPE_4:
                            case cKNXDefines.eKnxDataType.TYPE_5:
                            case cKNXDefines.eKnxDataType.TYPE_6:
                            case cKNXDefines.eKnxDataType.TYPE_7:
                            case cKNXDefines.eKnxDataType.NONE:
                                // Shift then mask with 0xff isolates one byte; shifts of 0x08,
                                // 0x10 and 0x18 pick the second, third and fourth bytes.
                                val += "[0x" + ((knx_data.Value >> 0x00) & 0xff).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.TYPE_8:
                                val += "[0x" + ((knx_data.Value >> 0x00) & 0xff).ToString("X2") + "][0x" + ((knx_data.Value >> 0x08) & 0xff).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.TYPE_9:
                                val += "[0x" + ((knx_data.Value >> 0x00) & 0xff).ToString("X2") + "][0x" + ((knx_data.Value >> 0x08) & 0xff).ToString("X2") + "][0x" + ((knx_data.Value >> 0x10) & 0xff).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.TYPE_10:
                                val += "[0x" + ((knx_data.Value >> 0x00) & 0xff).ToString("X2") + "][0x" + ((knx_data.Value >> 0x08) & 0xff).ToString("X2") + "][0x" + ((knx_data.Value >> 0x10) & 0xff).ToString("X2") + "][0x" + ((knx_data.Value >> 0x18) & 0xff).ToString("X2") + "]";
                                break;
                            default:
                                break;
                        }
                    }
                }

                MessageEventStep(str + val, true);
            }
        }

        /// <summary>
        /// Logs a KNX memory access as the direction, the address in four hex digits and the byte
        /// count; a write also appends its bytes in list order. For example, a write at address 260
        /// with size 2 and data {1, 2} gives "Write to KNX memory address 0x0104 2 bytes
        /// [0x01][0x02]". The count shown is size, not the length of data.
        /// </summary>
        private void CreateKNXMessage(bool read, int address, int size, List<byte> data)
        {
            if (m_suppress_auto_messages == false)
            {
                string str;
                string val;

                str = "Read from KNX memory address ";
                val = "";

                if (read == false)
                {
                    str = "Write to KNX memory address ";

                    if (data != null)
                    {
                        foreach (byte d in data)
                        {
                            val += "[0x" + d.ToString("X2") + "]";
                        }
                    }

                }

                // size 1 takes the singular "byte"; every other value, including 0, takes "bytes".
                if (size == 1)
                    str += "0x" + address.ToString("X4") + " " + size + " byte ";
                else
                    str += "0x" + address.ToString("X4") + " " + size + " bytes ";

                MessageEventStep(str + val, true);
            }
        }


        /// <summary>
        /// Logs a KNX property access as "idx=&lt;object&gt;/id=&lt;property&gt;" with the element
        /// count; a write appends the bytes of every element array back to back with no separator
        /// between elements. Null element arrays are skipped, so the bytes shown can be fewer than
        /// num_elements implies.
        /// </summary>
        private void CreateKNXMessage(bool read, int object_index, int property_id, int num_elements, List<byte[]> data)
        {
            if (m_suppress_auto_messages == false)
            {
                string str;
                string val;

                str = "Read from KNX property ";
                val = "";

                if (read == false)
                {
                    str = "Write to KNX property ";

                    if (data != null)
                    {
                        foreach (byte[] ed in data)
                        {
                            if (ed != null)
                            {
                                foreach (byte d in ed)
                                {
                                    val += "[0x" + d.ToString("X2") + "]";
                                }
                            }
                        }
                    }

                }

                if (num_elements == 1)
                    str += "idx=" + object_index + "/id=" + property_id + " " + num_elements + " element ";
                else
                    str += "idx=" + object_index + "/id=" + property_id + " " + num_elements + " elements ";

                MessageEventStep(str + val, true);
            }
        }

        /// <summary>
        /// Passes plain text straight through with the caller's add_time choice, as the gear
        /// variant does.
        /// </summary>
        private void CreateKNXMessage(string str, bool add_time)
        {
            if (m_suppress_auto_messages == false)
            {
                MessageEventStep(str, add_time);
            }
        }



        /// <summary>
        /// Logs a DSS access as the direction, the ballast number, and the device-type and variable
        /// names that cDSSDefines looks up from dali_device_type and variable_id. A write also
        /// appends the bytes of variable_value in hex; reads show no value.
        /// </summary>
        private void CreateDSSMessage(bool read, byte ballast_number, byte dali_device_type, ushort variable_id, List<byte> variable_value, List<byte> variable_parameters)
        {
            if (m_suppress_auto_messages == false)
            {
                string mess1;
                string mess2;
                string mess3;

                mess1 = "Read from DSS ";
                mess2 = "Ballast " + ballast_number + ": ";

                mess3 = cDSSDefines.GetDALIDeviceTypeString(dali_device_type) + " " +
                        cDSSDefines.cStackVariables.GetVariableString(dali_device_type, (int)variable_id) + " ";

                string vars = "";
                if (read == false)
                {
                    mess1 = "Write to DSS ";

                    if (variable_value != null)
                    {
                        foreach (byte d in variable_value)
                        {
                            vars += "[0x" + d.ToString("X2") + "]";
                        }
                    }
                }

                MessageEventStep(mess1 + mess2 + mess3 + vars, true);
            }
        }

        #endregion


        #region "Public test control functions"

        /// <summary>
        /// Copies the DUT description into cTestparameters as given; null or empty strings are
        /// stored unchanged.
        /// </summary>
        public void SetDUTInformation(string dut_name, string dut__manufacturer, string dut_version, string dut_comment)
        {
            cTestparameters.m_current_dut_name = dut_name;
            cTestparameters.m_current_dut_manufacturer = dut__manufacturer;
            cTestparameters.m_current_dut_version = dut_version;
            cTestparameters.m_current_dut_comment = dut_comment;
        }


        /// <summary>
        /// Copies the caller's test parameters into cTestparameters. Every null field first gets
        /// its default, and that default is written back into the caller's object, so the caller
        /// afterwards sees the values that were applied.
        /// </summary>
        public void SetUserTestparameters(cWrapperTestparameters parameters)
        {
            if (parameters.m_high_voltage == null)
                parameters.m_high_voltage = 16.0;
            cTestparameters.m_standard_high_voltage = parameters.m_high_voltage.Value;

            if (parameters.m_low_voltage == null)
                parameters.m_low_voltage = 0.0;
            cTestparameters.m_standard_low_voltage = parameters.m_low_voltage.Value;

            if (parameters.m_current_limit == null)
                parameters.m_current_limit = 230.0;
            cTestparameters.m_standard_current_limit = parameters.m_current_limit.Value;

            if (parameters.m_rise_time == null)
                parameters.m_rise_time = 50;
            cTestparameters.m_standard_rise_time = parameters.m_rise_time.Value;

            if (parameters.m_fall_time == null)
                parameters.m_fall_time = 50;
            cTestparameters.m_standard_fall_time = parameters.m_fall_time.Value;

            if (parameters.m_te_high == null)
                parameters.m_te_high = 417;
            cTestparameters.m_standard_te_high = parameters.m_te_high.Value;

            if (parameters.m_te_low == null)
                parameters.m_te_low = 417;
            cTestparameters.m_standard_te_low = parameters.m_te_low.Value;

            // The default-config flag is true only when all seven electrical values exactly equal
            // their defaults. This holds whether they were left null or passed explicitly, so an
            // explicit high voltage of 16.0 still counts as default.
            if (cTestparameters.m_standard_high_voltage == 16.0 &&
                cTestparameters.m_standard_low_voltage == 0.0 &&
                cTestparameters.m_standard_rise_time == 50 &&
                cTestparameters.m_standard_fall_time == 50 &&
                cTestparameters.m_standard_current_limit == 230.0 &&
                cTestparameters.m_standard_te_high == 417 &&
                cTestparameters.m_standard_te_low == 417)
            {
                cTestparameters.m_current_default_config = true;
            }
            else
            {
                cTestparameters.m_current_default_config = false;
            }

            // These fields are not nullable here and are copied without defaulting or range
            // checks.
            cTestparameters.m_number_of_dss_ballasts = parameters.m_number_of_dss_ballasts;
            cTestparameters.m_break_on_error = parameters.m_break_on_error;

            // Time values default when null and are clamped to 0 when negative; for example, a
            // preheat time of -5 is stored as 0. The same rule applies to the switch-on,
            // switch-over and change-over times below.
            if (parameters.m_power_on_time == null)
                parameters.m_power_on_time = 600;
            if (parameters.m_power_on_time >= 0)
                cTestparameters.m_standard_power_on_time = parameters.m_power_on_time.Value;
            else
                cTestparameters.m_standard_power_on_time = 0;

            if (parameters.m_preheat_time == null)
                parameters.m_preheat_time = 3000;
            if (parameters.m_preheat_time >= 0)
                cTestparameters.m_standard_preheat_time = parameters.m_preheat_time.Value;
            else
                cTestparameters.m_standard_preheat_time = 0;

            cTestparameters.m_automatic_lamp_disconnect = parameters.m_automatic_lamp_disconnect;
            cTestparameters.m_disconnect_lamp_relay_number = parameters.m_disconnect_lamp_relay_number;
            cTestparameters.m_automatic_analog_measurement = parameters.m_automatic_analog_measurement;
            cTestparameters.m_analog_measurement_port_number = parameters.m_analog_measurement_port_number;
            cTestparameters.m_automatic_current_measurement = parameters.m_automatic_current_measurement;
            cTestparameters.m_automatic_light_measurement = parameters.m_automatic_light_measurement;

            if (parameters.m_switch_on_time == null)
                parameters.m_switch_on_time = 2000;
            if (parameters.m_switch_on_time >= 0)
                cTestparameters.m_standard_switch_on_time = parameters.m_switch_on_time.Value;
            else
                cTestparameters.m_standard_switch_on_time = 0;

            if (parameters.m_switch_over_time == null)
                parameters.m_switch_over_time = 2000;
            if (parameters.m_switch_over_time >= 0)
                cTestparameters.m_standard_switch_over_time = parameters.m_switch_over_time.Value;
            else
                cTestparameters.m_standard_switch_over_time = 0;

            if (parameters.m_change_over_time == null)
                parameters.m_change_over_time = 2000;
            if (parameters.m_change_over_time >= 0)
                cTestparameters.m_standard_change_over_time = parameters.m_change_over_time.Value;
            else
                cTestparameters.m_standard_change_over_time = 0;

            cTestparameters.m_automatic_battery_disconnect = parameters.m_automatic_battery_disconnect;
            cTestparameters.m_disconnect_battery_relay_number = parameters.m_disconnect_battery_relay_number;
        }


        /// <summary>
        /// Prepares a run in a fixed order: clear the suppression counter, re-enable automatic
        /// messages, apply the parameters, set the default state, then notify the handler. Messages
        /// from the calls after the reset are therefore not suppressed by an earlier run.
        /// </summary>
        public void StartTests(cWrapperTestparameters parameters)
        {
            m_suppress_messages = 0;
            SuppressAutoMessages(false);
            SetUserTestparameters(parameters);
            SetDefaultStateStop(true, false, false);

            if (m_com_handler != null)
            {
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;
                // Waits for the handler to confirm only when the request was accepted and returned
                // a session; the session's result is not checked. With no handler, the run starts
                // locally without notification.
                if (m_com_handler.m_probit_interface.SetTestRunning(m_app_id, true, out session_result) == true && session_result != null)
                {
                    session_result.WaitOne();
                }
            }
        }


        /// <summary>
        /// Notifies the handler first, and waits for its session as StartTests does. It then clears
        /// break-on-error on the caller's object, reapplies the parameters with that change, sets
        /// the stop state and closes both KNX connections.
        /// </summary>
        public void StopTests(cWrapperTestparameters parameters)
        {
            if (m_com_handler != null)
            {
                CommunicationHandler.ApplicationSession.Classes.cSessionResult session_result = null;
                if (m_com_handler.m_probit_interface.SetTestRunning(m_app_id, false, out session_result) == true && session_result != null)
                {
                    session_result.WaitOne();
                }
            }

            // This change to the caller's parameters object stays after the call returns.
            parameters.m_break_on_error = false;
            SetUserTestparameters(parameters);
            SetDefaultStateStop(false, true, true);
            KnxCloseConnection();
            KnxCloseConnectionLessConnection();
        }

        #endregion

    }
}
