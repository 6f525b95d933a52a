/*
 * Turns each action a test sequence performs into a readable log line and hands it to
 * MessageEventStep. The actions covered are DALI frames, gear data reads and writes, KNX group,
 * memory and property accesses, and DSS variable writes. Every builder that emits a message first
 * checks m_suppress_messages_low_priority and does nothing while it is set. DALI text is assembled
 * from three parts: a send prefix, an address part and a command part, with names and values
 * looked up through cDALIConstants. GetMessage builds the same DALI line as a return value so that
 * lists of cCommandElement can be rendered entry by entry. The file also holds small helpers that
 * abort running sessions through the communication handler and fetch light or colour readings from
 * the measurement framework.
 */
using System.Collections.Generic;
using System.Linq;
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.MeasurementFramework;
using ProbitBench.SimulatorFramework;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.KNX.Defines;
using ProbitConstants.Probit;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Probit.DSSDefines;
using static ProbitBench.CommunicationHandler.MeasureInterface.cMeasurementInterface;

namespace ProbitBench.SequenceWrapper
{
    #region client call
    internal partial class cSequenceWrapper : iMessageControl
                                    , iSequencesControl_General
                                    , iSequencesControl_General2
                                    , iSequencesControlEd1
                                    , iSequencesControlEd2
                                    , iSequencesControlGears
                                    , iSequencesControlKNX
                                    , iSequencesControlDSS
    {
        #region create special Messages
        /// <summary>
        /// Builds a line such as "Send Twice Short Address (5) &lt;command name&gt;" for a DALI
        /// command and emits it. If enable_device_type is given, a separate line announcing the
        /// broadcast ENABLE_DEVICE_TYPE is put in front of it.
        /// </summary>
        private void CreateSendMessage(eDaliCommand command, byte? data, eAddressType address_type, byte? address_info, byte? enable_device_type, byte? device_type, bool send_twice)
        {
            // While low-priority messages are suppressed, no text is built and nothing is emitted.
            if (!m_suppress_messages_low_priority)
            {
                string send_text = "";
                string address_text = "";
                string command_text = "";

                bool valid = false;
                // ValidateCommand may hand back a different command than the one passed in, and it
                // reports through valid whether the command/data pair is known. An unknown pair
                // takes the "RESERVED COMMAND" branch below.
                eDaliCommand valid_command = cDALIConstants.ValidateCommand(command, data, ref valid);
                if (valid)
                {
                    // The display name depends on data and device_type as well as the command, so
                    // the same command can be labelled differently for different device types.
                    command_text = cDALIConstants.GetCommandName(valid_command, data, device_type);
                    // The value is appended only for commands that carry extra data. It is shown
                    // through GetValue in parentheses, or as "(unknown)" when data is null.
                    if (cDALIConstants.HasAdditionalData(valid_command))
                    {
                        if (data != null)
                        {
                            command_text += " (" + cDALIConstants.GetValue(data.Value).ToString() + ")";
                        }
                        else
                        {
                            command_text += " (unknown)";
                        }
                    }
                    // The address checks run in sequence and each match overwrites address_text.
                    // For example, Group with address_info 3 gives "Group Address (3) ". An
                    // address_type that matches none of the checks leaves the address part empty.
                    if (!cDALIConstants.HasFixedAddress(valid_command))
                    {
                        if (address_type == eAddressType.Broadcast)
                        {
                            address_text = "Broadcast ";
                        }
                        if ((address_type == eAddressType.Group) && (address_info == null))
                        {
                            address_text = "Group Address (unknown) ";
                        }
                        if ((address_type == eAddressType.ShortAddress) && (address_info == null))
                        {
                            address_text = "Short Address (unknown) ";
                        }

                        if ((address_type == eAddressType.Group) && (address_info != null))
                        {
                            address_text = "Group Address (" + address_info.ToString() + ") ";
                        }
                        if ((address_type == eAddressType.ShortAddress) && (address_info != null))
                        {
                            address_text = "Short Address (" + address_info.ToString() + ") ";
                        }
                    }
                    else
                    {
                        // Commands with a fixed address are always labelled Broadcast, whatever
                        // address_type was passed.
                        address_text = "Broadcast ";
                    }
                    if (send_twice)
                    {
                        send_text = "Send Twice ";
                    }
                    else
                    {
                        send_text = "Send ";
                    }
                }
                else
                {
                    // An unrecognised command has no address part, but it still keeps the Send or
                    // Send Twice prefix.
                    command_text = "RESERVED COMMAND";
                    address_text = "";
                    if (send_twice)
                    {
                        send_text = "Send Twice ";
                    }
                    else
                    {
                        send_text = "Send ";
                    }
                }
                // The enabling frame goes on its own line before the actual send line, so the log
                // shows it first. For example, enable_device_type 6 gives "Send Broadcast
                // <ENABLE_DEVICE_TYPE name> 6" followed by CRLF and the send text.
                if (enable_device_type != null)
                {
                    send_text = "Send Broadcast " + cDALIConstants.GetCommandName(eDaliCommand.ENABLE_DEVICE_TYPE, null) + " " + enable_device_type.ToString() + "\r\n" + send_text;
                }

                // Parts are joined as send prefix, then address, then command. Each prefix and
                // address part already ends with a space.
                MessageEventStep(send_text + address_text + command_text);
            }
        }

        /// <summary>
        /// Logs a DALI command given as a raw command number. It falls back to a generic "COMMAND
        /// n" label when the number does not map to a known command.
        /// </summary>
        private void CreateSendMessage(ushort command_number, byte? data, eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice)
        {
            if (!m_suppress_messages_low_priority)
            {
                bool valid = false;
                // GetCommand sets valid only when the number corresponds to a command it knows.
                eDaliCommand command = cDALIConstants.GetCommand(command_number, ref valid);
                if (valid)
                {
                    // Known numbers are handed to the eDaliCommand form, and the method returns,
                    // so the text below is built only for unrecognised numbers.
                    CreateSendMessage(command, data, address_type, address_info, enable_device_type, send_twice);
                    return;
                }
                string send_text = "";
                string command_text = "";

                // For an unknown number such as 300 the label is "COMMAND 300". There is no
                // HasAdditionalData check here, so data is appended whenever it is not null.
                command_text = "COMMAND " + command_number.ToString();
                if (data != null)
                {
                    command_text += " (" + cDALIConstants.GetValue(data.Value).ToString() + ")";
                }

                string address_text = "";
                // There is no fixed-address rule in this path, so the address part always comes
                // from address_type and address_info.
                if (address_type == eAddressType.Broadcast)
                {
                    address_text = "Broadcast ";
                }
                if ((address_type == eAddressType.Group) && (address_info == null))
                {
                    address_text = "Group Address (unknown) ";
                }
                if ((address_type == eAddressType.ShortAddress) && (address_info == null))
                {
                    address_text = "Short Address (unknown) ";
                }

                if ((address_type == eAddressType.Group) && (address_info != null))
                {
                    address_text = "Group Address (" + address_info.ToString() + ") ";
                }
                if ((address_type == eAddressType.ShortAddress) && (address_info != null))
                {
                    address_text = "Short Address (" + address_info.ToString() + ") ";
                }
                if (send_twice)
                {
                    send_text = "Send Twice ";
                }
                else
                {
                    send_text = "Send ";
                }

                // The enable-device-type line is prepended exactly as in the other DALI overloads.
                if (enable_device_type != null)
                {
                    send_text = "Send Broadcast " + cDALIConstants.GetCommandName(eDaliCommand.ENABLE_DEVICE_TYPE, null) + " " + enable_device_type.ToString() + "\r\n" + send_text;
                }

                MessageEventStep(send_text + address_text + command_text);
            }
        }
        /// <summary>
        /// Logs a frame given only as raw address and data bytes, with no lookup of names or
        /// addresses.
        /// </summary>
        private void CreateSendMessage(byte address_byte, byte data_byte, byte? enable_device_type, bool send_twice)
        {
            if (!m_suppress_messages_low_priority)
            {
                string send_text = "";
                string command_text = "";

                // Both bytes are shown as two-digit upper-case hex. For example, 0xFE and 0x05
                // produce "<0xFE> <0x05>".
                command_text = "<0x" + address_byte.ToString("X2") + "> <0x" + data_byte.ToString("X2") + ">";

                if (send_twice)
                {
                    send_text = "Send Twice ";
                }
                else
                {
                    send_text = "Send ";
                }

                if (enable_device_type != null)
                {
                    send_text = "Send Broadcast " + cDALIConstants.GetCommandName(eDaliCommand.ENABLE_DEVICE_TYPE, null) + " " + enable_device_type.ToString() + "\r\n" + send_text;
                }

                MessageEventStep(send_text + command_text);
            }
        }

        /// <summary>
        /// Emits one message that lists the entries of commands, then list_msg, then the send line
        /// for command, then msg. The whole block appears in the log as a single step.
        /// </summary>
        private void CreateSendMessage(List<cCommandElement> commands, string list_msg, eDaliCommand command, byte? data, eAddressType address_type, byte? address_info, byte? enable_device_type, bool send_twice, string msg)
        {
            if (!m_suppress_messages_low_priority)
            {
                string error = "";
                // A null or empty list adds no entry lines, but list_msg and the line break after
                // it are still written.
                if ((commands != null) && (commands.Count > 0))
                {
                    foreach (cCommandElement ce in commands)
                    {
                        if ((ce != null) && (ce.address_type != null))
                        {
                            // Each entry is rendered by GetMessage with send_twice false, so
                            // listed entries always read "Send ...". Entries that are null or have
                            // no address_type are skipped.
                            error += GetMessage(ce.command, ce.additional_data, (eAddressType)ce.address_type, ce.address_info, (byte?)ce.device_type, false) + "\r\n"; ;
                        }
                    }

                }
                string send_text = "";
                string address_text = "";
                string command_text = "";

                bool valid = false;
                eDaliCommand valid_command = cDALIConstants.ValidateCommand(command, data, ref valid);
                if (valid)
                {
                    // Unlike the first overload, this call passes enable_device_type as the device
                    // type used for naming the command.
                    command_text = cDALIConstants.GetCommandName(valid_command, data, enable_device_type);
                    if (cDALIConstants.HasAdditionalData(valid_command))
                    {
                        if (data != null)
                        {
                            command_text += " (" + cDALIConstants.GetValue(data.Value).ToString() + ")";
                        }
                        else
                        {
                            command_text += " (unknown)";
                        }
                    }
                    if (!cDALIConstants.HasFixedAddress(valid_command))
                    {
                        if (address_type == eAddressType.Broadcast)
                        {
                            address_text = "Broadcast ";
                        }
                        if ((address_type == eAddressType.Group) && (address_info == null))
                        {
                            address_text = "Group Address (unknown) ";
                        }
                        if ((address_type == eAddressType.ShortAddress) && (address_info == null))
                        {
                            address_text = "Short Address (unknown) ";
                        }

                        if ((address_type == eAddressType.Group) && (address_info != null))
                        {
                            address_text = "Group Address (" + address_info.ToString() + ") ";
                        }
                        if ((address_type == eAddressType.ShortAddress) && (address_info != null))
                        {
                            address_text = "Short Address (" + address_info.ToString() + ") ";
                        }
                    }
                    else
                    {
                        address_text = "Broadcast ";
                    }
                    if (send_twice)
                    {
                        send_text = "Send Twice ";
                    }
                    else
                    {
                        send_text = "Send ";
                    }
                }
                else
                {
                    command_text = "RESERVED COMMAND";
                    address_text = "";
                    if (send_twice)
                    {
                        send_text = "Send Twice ";
                    }
                    else
                    {
                        send_text = "Send ";
                    }
                }
                // When enable_device_type is set, it both influences the command name above and
                // adds the enable line here.
                if (enable_device_type != null)
                {
                    send_text = "Send Broadcast " + cDALIConstants.GetCommandName(eDaliCommand.ENABLE_DEVICE_TYPE, null) + " " + enable_device_type.ToString() + "\r\n" + send_text;
                }

                // Final layout is the entry lines, list_msg, CRLF, the send line, and then msg
                // appended with no separator.
                MessageEventStep(error + list_msg + "\r\n" + send_text + address_text + command_text + msg);
            }
        }

        /// <summary>
        /// Emits the rendered entries of commands as one step, one line each. Nothing is emitted
        /// for a null or empty list.
        /// </summary>
        private void CreateSendMessageList(List<cCommandElement> commands)
        {
            if (!m_suppress_messages_low_priority)
            {
                if ((commands != null) && (commands.Count > 0))
                {
                    string error = "";
                    foreach (cCommandElement ce in commands)
                    {
                        // As in the other list renderers, entries that are null or lack an
                        // address_type are left out, and each is shown without "Send Twice".
                        if ((ce != null) && (ce.address_type != null))
                        {
                            error += GetMessage(ce.command, ce.additional_data, (eAddressType)ce.address_type, ce.address_info, (byte?)ce.device_type, false) + "\r\n"; ;
                        }
                    }
                    MessageEventStep(error);
                }
            }
        }
        /// <summary>
        /// Same as CreateSendMessageList, but the entries are preceded by a "Send Command
        /// in-between:" heading and a blank line.
        /// </summary>
        private void CreateSendMessageBlock(List<cCommandElement> commands)
        {
            if (!m_suppress_messages_low_priority)
            {
                if ((commands != null) && (commands.Count > 0))
                {
                    string error = "Send Command in-between:\r\n\r\n";
                    foreach (cCommandElement ce in commands)
                    {
                        if ((ce != null) && (ce.address_type != null))
                        {
                            error += GetMessage(ce.command, ce.additional_data, (eAddressType)ce.address_type, ce.address_info, (byte?)ce.device_type, false) + "\r\n"; ;
                        }
                    }
                    MessageEventStep(error);
                }
            }
        }
        /// <summary>
        /// Returns the DALI send line instead of emitting it, so it ignores the suppression flag.
        /// It never adds the ENABLE_DEVICE_TYPE line; callers pass the device type only for naming
        /// the command.
        /// </summary>
        private string GetMessage(eDaliCommand command, byte? data, eAddressType address_type, byte? address_info, byte? device_type, bool send_twice)
        {
            string send_text = "";
            string address_text = "";
            string command_text = "";

            bool valid = false;
            // Validation and naming follow the same steps as the eDaliCommand form of
            // CreateSendMessage.
            eDaliCommand valid_command = cDALIConstants.ValidateCommand(command, data, ref valid);
            if (valid)
            {
                command_text = cDALIConstants.GetCommandName(valid_command, data, device_type);
                if (cDALIConstants.HasAdditionalData(valid_command))
                {
                    if (data != null)
                    {
                        command_text += " (" + cDALIConstants.GetValue(data.Value).ToString() + ")";
                    }
                    else
                    {
                        command_text += " (unknown)";
                    }
                }
                if (!cDALIConstants.HasFixedAddress(valid_command))
                {
                    if (address_type == eAddressType.Broadcast)
                    {
                        address_text = "Broadcast ";
                    }
                    if ((address_type == eAddressType.Group) && (address_info == null))
                    {
                        address_text = "Group Address (unknown) ";
                    }
                    if ((address_type == eAddressType.Group) && (address_info != null))
                    {
                        address_text = "Group Address (" + address_info.ToString() + ") ";
                    }
                    // Only a short address with known address_info is rendered. With a null
                    // address_info the short-address case has no branch here, so the address part
                    // stays empty.
                    if ((address_type == eAddressType.ShortAddress) && (address_info != null))
                    {
                        address_text = "Short Address (" + address_info.ToString() + ") ";
                    }
                }
                else
                {
                    address_text = "Broadcast ";
                }
                if (send_twice)
                {
                    send_text = "Send Twice ";
                }
                else
                {
                    send_text = "Send ";
                }
            }
            else
            {
                command_text = "RESERVED COMMAND";
                address_text = "";
                if (send_twice)
                {
                    send_text = "Send Twice ";
                }
                else
                {
                    send_text = "Send ";
                }
            }

            // With send_twice false and a broadcast address, a result reads like "Send Broadcast
            // <command name>".
            return (send_text + address_text + command_text);
        }

        /// <summary>
        /// Asks the communication handler to abort the loop for m_app_id and blocks until that
        /// abort session finishes. Returns true only if the session ends with FINISHED_OK.
        /// </summary>
        private bool AbortAnySessions()
        {
            // Without a communication handler there is nothing to abort, and false is returned.
            if (m_com_handler == null)
            {
                return false;
            }
            cSessionResult sr = null;
            // AbortLoop fills sr only when it returns true. WaitOne then blocks the caller until
            // the session result is available, after which GetResult is read.
            if (m_com_handler.m_drs.AbortLoop(m_app_id, ref sr))
            {
                sr.WaitOne();
                return (sr.GetResult() == eSessionResult.FINISHED_OK);
            }
            return false;
        }

        /// <summary>
        /// Reads one light value for the given channel through the shared measurement interface.
        /// Returns false without touching value when no interface is set.
        /// </summary>
        private bool GetLightMeasurementValue(int channel, ref double value)
        {
            if (cMeasurementFramework.MeasurementInterface == null)
            {
                return false;
            }
            if (cMeasurementFramework.MeasurementInterface == null)
            {
                return false;
            }

            // The interface call's success flag and the value it writes through ref are both
            // passed straight back to the caller.
            return cMeasurementFramework.MeasurementInterface.LightMeasureValueAndWaitForAnswer(m_app_id, channel, ref value);
        }

        /// <summary>
        /// Reads a colour value of the given type, optionally triggering a new measurement first.
        /// Returns false when no measurement interface is set.
        /// </summary>
        private bool GetColourMeasurementValue(eColourMeasurementType type, bool triger_measurement, ref cColourMeasurementValue value)
        {
            if (cMeasurementFramework.MeasurementInterface == null)
            {
                return false;
            }

            return cMeasurementFramework.MeasurementInterface.ColourMeasureValueAndWaitForAnswer(m_app_id, type, triger_measurement, ref value);
        }
        #endregion

        #region gear function
        /// <summary>
        /// Logs a read from or write to gear data. It lists the target gear numbers and, for each
        /// item in gear_data, its type name, plus its values when writing. Nothing is emitted if
        /// gears or gear_data is null.
        /// </summary>
        private void CreateGearsMessage(bool read, cGearsAddressMask gears, List<aGearDataValue> gear_data)
        {
            if (!m_suppress_messages_low_priority)
            {
                if ((gears != null) && (gear_data != null))
                {
                    string read_write_prefix = "Write to";
                    if (read)
                    {
                        read_write_prefix = "Read from";
                    }

                    // GetAddressList returns zero-based gear indexes, limited by the number of
                    // gears the simulator supports. They are printed one-based, so index 0 shows
                    // as "gear 1".
                    List<int> gears_addr = gears.GetAddressList(cSimulatorFramework.m_simulator.NumGearsSupported);

                    string gears_addr_str = "";
                    string separator = "";

                    // An empty list or one covering at least NumGearsSupported gears is shown as
                    // "all gears". Only a proper subset is listed number by number.
                    if ((gears_addr.Count > 0) && (gears_addr.Count < cSimulatorFramework.m_simulator.NumGearsSupported))
                    {
                        gears_addr_str += " gear " + (gears_addr[0] + 1).ToString();
                        if (gears_addr.Count > 1)
                        {
                            for (int i = 1; i < gears_addr.Count; i++)
                            {
                                gears_addr_str += ", ";
                                // A line break is inserted after the comma before every twentieth
                                // following entry. With 25 gears, the 21st number starts a new
                                // line.
                                if (i % 20 == 0)
                                {
                                    gears_addr_str += "\r\n";
                                }
                                gears_addr_str += (gears_addr[i] + 1).ToString();
                            }
                        }
                        gears_addr_str += ": ";
                    }
                    else
                    {
                        gears_addr_str = " all gears: ";
                    }
                    string data_value_str = ""; 
                    if (gear_data.Count > 0)
                    {
                        aGearDataValue data = gear_data[0];

                        // The runtime type name is shortened for display: everything up to the
                        // first '+' is dropped. If three nested parts remain, the first part loses
                        // its first character and is joined to the third with a dot. For example,
                        // "Ns.X+cAbc+Def+Ghi" becomes "Abc.Ghi". Otherwise the remaining text is
                        // kept as is.
                        string type_name = data.GetType().ToString();
                        type_name = type_name.Substring(type_name.IndexOf("+") + 1);
                        string[] type_name_array = type_name.Split(new char[] { '+' });
                        if ((type_name_array != null) && (type_name_array.Length == 3))
                        {
                            type_name = type_name_array[0].Substring(1) + "." + type_name_array[2];
                        }
                        // Reads only name the data items. Writes also show each value in brackets.
                        if (read)
                        {
                            data_value_str = type_name;
                        }
                        else
                        {
                            string value = "";
                            // Unsigned integer values are shown in decimal and in zero-padded hex
                            // sized to their type. For example, a byte 10 becomes "[10 / 0x0A]"
                            // and a ushort 300 becomes "[300 / 0x012C]". Bools and any other types
                            // use plain ToString.
                            for (int i = 0; i < data.m_values.Count; i++)
                            {
                                if (data.m_values[i].GetType() == typeof(bool))
                                {
                                    value += "[" + data.m_values[i].ToString() + "]";
                                }
                                else if (data.m_values[i].GetType() == typeof(byte))
                                {
                                    value += "[" + data.m_values[i].ToString() + " / 0x" + ((byte)data.m_values[i]).ToString("X2") + "]";
                                }
                                else if (data.m_values[i].GetType() == typeof(ushort))
                                {
                                    value += "[" + data.m_values[i].ToString() + " / 0x" + ((ushort)data.m_values[i]).ToString("X4") + "]";
                                }
                                else if (data.m_values[i].GetType() == typeof(uint))
                                {
                                    value += "[" + data.m_values[i].ToString() + " / 0x" + ((uint)data.m_values[i]).ToString("X8") + "]";
                                }
                                else if (data.m_values[i].GetType() == typeof(ulong))
                                {
                                    value += "[" + data.m_values[i].ToString() + " / 0x" + ((ulong)data.m_values[i]).ToString("X16") + "]";
                                }
                                else
                                {
                                    value += "[" + data.m_values[i].ToString() + "]";
                                }
                            }
                            data_value_str = type_name + " = " + value;
                        }

                        // Every further item is added on its own line, formatted with the same
                        // rules as the first.
                        if (gear_data.Count > 1)
                        {
                            for (int d = 1; d < gear_data.Count; d++)
                            {
                                data = gear_data[d];

                                type_name = data.GetType().ToString();
                                type_name = type_name.Substring(type_name.IndexOf("+") + 1);
                                type_name_array = type_name.Split(new char[] { '+' });
                                if ((type_name_array != null) && (type_name_array.Length == 3))
                                {
                                    type_name = type_name_array[0].Substring(1) + "." + type_name_array[2];
                                }
                                if (read)
                                {
                                    data_value_str += "\r\n" + type_name;
                                }
                                else
                                {
                                    string value = "";
                                    for (int i = 0; i < data.m_values.Count; i++)
                                    {
                                        if (data.m_values[i].GetType() == typeof(bool))
                                        {
                                            value += "[" + data.m_values[i].ToString() + "]";
                                        }
                                        else if (data.m_values[i].GetType() == typeof(byte))
                                        {
                                            value += "[" + data.m_values[i].ToString() + " / 0x" + ((byte)data.m_values[i]).ToString("X2") + "]";
                                        }
                                        else if (data.m_values[i].GetType() == typeof(ushort))
                                        {
                                            value += "[" + data.m_values[i].ToString() + " / 0x" + ((ushort)data.m_values[i]).ToString("X4") + "]";
                                        }
                                        else if (data.m_values[i].GetType() == typeof(uint))
                                        {
                                            value += "[" + data.m_values[i].ToString() + " / 0x" + ((uint)data.m_values[i]).ToString("X8") + "]";
                                        }
                                        else if (data.m_values[i].GetType() == typeof(ulong))
                                        {
                                            value += "[" + data.m_values[i].ToString() + " / 0x" + ((ulong)data.m_values[i]).ToString("X16") + "]";
                                        }
                                        else
                                        {
                                            value += "[" + data.m_values[i].ToString() + "]";
                                        }
                                    }
                                    data_value_str += "\r\n" + type_name + " = " + value;
                                }
                            }
                        }
                    }
                    // One item for one gear fits on a single line. Any other combination puts the
                    // data block after a blank line and ends with a line break.
                    if ((gear_data.Count == 1) && (gears_addr.Count == 1))
                    {
                        MessageEventStep(read_write_prefix + gears_addr_str + data_value_str);
                    }
                    else
                    {
                        MessageEventStep(read_write_prefix + gears_addr_str + "\r\n\r\n" + data_value_str + separator + "\r\n");
                    }
                }
            }
        }
        /// <summary>
        /// Logs free text followed by the addressed gears, using the same one-based listing and
        /// "all gears" rule as above but with no trailing colon.
        /// </summary>
        private void CreateGearsMessage(string str, cGearsAddressMask gears)
        {
            if (!m_suppress_messages_low_priority)
            {
                if (gears != null)
                {
                    List<int> gears_addr = gears.GetAddressList(cSimulatorFramework.m_simulator.NumGearsSupported);
                    string gears_addr_str = "";
                    string separator = "";
                    if ((gears_addr.Count > 0) && (gears_addr.Count < cSimulatorFramework.m_simulator.NumGearsSupported))
                    {
                        gears_addr_str += " gear " + (gears_addr[0] + 1).ToString();
                        if (gears_addr.Count > 1)
                        {
                            for (int i = 1; i < gears_addr.Count; i++)
                            {
                                gears_addr_str += ", ";
                                if (i % 20 == 0)
                                {
                                    gears_addr_str += "\r\n";
                                }
                                gears_addr_str += (gears_addr[i] + 1).ToString();
                            }
                        }
                    }
                    else
                    {
                        gears_addr_str = " all gears";
                    }
                    MessageEventStep(str + gears_addr_str + separator);
                }
            }
        }
        /// <summary>
        /// Emits str as is, subject only to the suppression flag.
        /// </summary>
        private void CreateGearsMessage(string str)
        {
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(str);
            }
        }
        #endregion

        #region KNX function
        /// <summary>
        /// Logs a KNX group access as "main/middle/group". Writes with non-null data also show that
        /// value split into bytes according to knx_data_type.
        /// </summary>
        private void CreateKNXMessage(bool read, byte main_group, byte middle_group, byte group_address, cKNXDefines.eKnxDataType knx_data_type, long? knx_data)
        {
            if (!m_suppress_messages_low_priority)
            {
                string read_write_prefix = "Read from KNX Group ";
                // For example, groups 1, 2 and 3 give "1/2/3 ".
                string knx_group_addr = main_group.ToString() + "/" + middle_group.ToString() + "/" + group_address.ToString() + " ";
                string knx_data_str = "";
                if (read)
                {
                }
                else
                {
                    read_write_prefix = "Write to KNX Group ";
                    if (knx_data != null)
                    {
                        // Bytes are printed lowest first. A 16-bit value 0x1234 shows as
                        // "[0x34][0x12]", and every type up to 8 bits shows only the low byte. A
                        // data type not listed here adds no data text.
                        switch (knx_data_type)
                        {
                            case cKNXDefines.eKnxDataType.DATA_TYPE_1BIT:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_3BIT:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_4BIT:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_4BITc:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_6BIT:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_8BIT:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_8BITs:
                            case cKNXDefines.eKnxDataType.DATA_TYPE_ENUM:
                                knx_data_str += "[0x" + (knx_data.Value & 0xFF).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.DATA_TYPE_16BIT:
                                knx_data_str += "[0x" + (knx_data.Value & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 8) & 0xFF).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.DATA_TYPE_24BIT:
                                knx_data_str += "[0x" + (knx_data.Value & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 8) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 16) & 0xFF).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.DATA_TYPE_32BIT:
                                knx_data_str += "[0x" + (knx_data.Value & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 8) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 16) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 24) & 0xFF).ToString("X2") + "]";
                                break;
                            case cKNXDefines.eKnxDataType.DATA_TYPE_64BIT:
                                knx_data_str += "[0x" + (knx_data.Value & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 8) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 16) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 24) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 32) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 40) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 48) & 0xFF).ToString("X2") + "][0x" + ((knx_data.Value >> 56) & 0xFF).ToString("X2") + "]";
                                break;
                        }
                    }
                }
                MessageEventStep(read_write_prefix + knx_group_addr + knx_data_str);
            }
        }
        /// <summary>
        /// Logs a KNX memory access with a four-digit hex address and the size in bytes. The data
        /// bytes are listed only for writes.
        /// </summary>
        private void CreateKNXMessage(bool read, int address, int size, List<byte> data)
        {
            if (!m_suppress_messages_low_priority)
            {
                string read_write_prefix = "Read from KNX memory address ";
                string knx_data_str = "";
                if (read)
                {
                }
                else
                {
                    read_write_prefix = "Write to KNX memory address ";
                    if (data != null)
                    {
                        foreach (byte b in data)
                        {
                            knx_data_str += "[0x" + b.ToString("X2") + "]";
                        }
                    }
                }
                // The size wording is singular only for exactly one byte. Address 256 with size 2
                // gives "0x0100 2 bytes ".
                if (size == 1)
                {
                    read_write_prefix += "0x" + address.ToString("X4") + " " + size.ToString() + " byte ";
                }
                else
                {
                    read_write_prefix += "0x" + address.ToString("X4") + " " + size.ToString() + " bytes ";
                }
                MessageEventStep(read_write_prefix + knx_data_str);
            }
        }
        /// <summary>
        /// Logs a KNX property access by object index and property id, plus the element count. For
        /// writes, all data bytes are listed.
        /// </summary>
        private void CreateKNXMessage(bool read, int object_index, int property_id, int num_elements, List<byte[]> data)
        {
            if (!m_suppress_messages_low_priority)
            {
                string read_write_prefix = "Read from KNX property ";
                string knx_data_str = "";
                if (read)
                {
                }
                else
                {
                    read_write_prefix = "Write to KNX property ";
                    if (data != null)
                    {
                        // The bytes of every array are concatenated into one bracketed hex
                        // sequence, with no marker between elements. Null arrays are skipped.
                        foreach (byte[] arr in data)
                        {
                            if (arr != null)
                            {
                                foreach (byte b in arr)
                                {
                                    knx_data_str += "[0x" + b.ToString("X2") + "]";
                                }
                            }
                        }
                    }
                }
                // For example, index 0, id 5 and 3 elements give "idx=0/id=5 3 elements ".
                if (num_elements == 1)
                {
                    read_write_prefix += "idx=" + object_index.ToString() + "/id=" + property_id.ToString() + " " + num_elements.ToString() + " element ";
                }
                else
                {
                    read_write_prefix += "idx=" + object_index.ToString() + "/id=" + property_id.ToString() + " " + num_elements.ToString() + " elements ";
                }
                MessageEventStep(read_write_prefix + knx_data_str);
            }
        }
        /// <summary>
        /// Emits str unchanged, subject to the suppression flag.
        /// </summary>
        private void CreateKNXMessage(string str)
        {
            if (!m_suppress_messages_low_priority)
            {
                MessageEventStep(str);
            }
        }

        #endregion

        #region DSS function
        /// <summary>
        /// Logs a DSS variable access for one ballast. The device type and variable are shown by
        /// name, and the value bytes are shown for writes.
        /// </summary>
        private void CreateDSSMessage(bool read, byte ballast_number, byte dali_device_type, ushort variable_id, List<byte> variable_value, List<byte> variable_parameters)
        {
            if (!m_suppress_messages_low_priority)
            {
                string read_write_prefix = "Read from DSS ";
                string dss_data_str = "Ballast " + ballast_number.ToString() + ": ";
                // Both names come from cDSSDefines lookups keyed by dali_device_type, with
                // variable_id also used for the variable name.
                string gear_data_str = cDSSDefines.GetDALIDeviceTypeString(dali_device_type) + " " + cDSSDefines.cStackVariables.GetVariableString(dali_device_type, variable_id) + " ";
                string check_data_str = "";
                if (read)
                {
                }
                else
                {
                    read_write_prefix = "Write to DSS ";
                    if (variable_value != null)
                    {
                        // Only variable_value is printed, as bracketed two-digit hex bytes. A null
                        // list prints no data.
                        foreach (byte b in variable_value)
                        {
                            check_data_str += "[0x" + b.ToString("X2") + "]";
                        }
                    }
                }
                MessageEventStep(read_write_prefix + dss_data_str + gear_data_str + check_data_str);
            }
        }

        #endregion
    }
    #endregion
}
