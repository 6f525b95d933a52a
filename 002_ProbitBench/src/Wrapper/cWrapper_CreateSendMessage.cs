/*
 * Builds readable text for DALI send operations and passes it to MessageEventStep, once per call,
 * unless m_suppress_auto_messages is set. Most overloads put together a repetition word ("Send "
 * or "Send Twice "), an address description and a command description. They rely on cDALIConstants
 * to turn the command into a number, print it, and decide whether data and an address belong in
 * the text. A device-type value, when present, adds a preceding line for the enable-device-type
 * broadcast. The list-based methods render each cCommandElement through GetMessage and join the
 * results with CR/LF line breaks.
 */
using System;
using System.Collections.Generic;
using static ProbitConstants.DALI.Constants;

namespace Wrapper
{
    //********************************************
    public partial class cWrapper : SequencesDLLInterface.SequenceControl.iSequencesControl
    {

        //********************************************
        /// <summary>
        /// erstellt Send-Message teilweise Automatisch
        /// </summary>
        private void CreateSendMessage(eDaliCommand command, Nullable<byte> data, eAddressType address_type, Nullable<byte> address_info, Nullable<byte> enable_device_type, bool send_twice, String msg, eDaliCommand command2, Nullable<byte> data2, eAddressType address_type2, Nullable<byte> address_info2, Nullable<byte> enable_device_type2, bool send_twice2, String msg2)
        {
            // While the suppression flag is set, the method builds nothing and raises no message
            // event.
            if (!m_suppress_auto_messages)
            {
                String times = "";
                String addr = "";
                String command_string = "";
                bool valid;
                // The command and its data are resolved to one command number, and valid reports
                // whether that number is a known command. An invalid result goes to the reserved
                // branch further down.
                ushort command_number = cDALIConstants.GetCommandNumber(command, data, out valid);
                if (valid)  //bekanntes Kommando
                {
                    // In this overload the command is printed with enable_device_type, the same
                    // value that also decides the enable-device prefix line below.
                    command_string = cDALIConstants.PrintCommand(command_number, enable_device_type);
                    // A data value is printed only for commands that carry extra data. If such a
                    // command has a null data value, the text shows " (unknown)" instead of a
                    // number, so a missing value stays visible in the output.
                    if (cDALIConstants.HasAdditionalData(command_number))
                    {
                        if(data.HasValue)  //Daten sind gültig
                            command_string += " (" + cDALIConstants.GetValue(data.Value) + ")";
                        else    //Daten sind ungültig
                            command_string += " (unknown)";
                    }

                    // Commands with a fixed address range are always shown as "Broadcast ",
                    // whatever address_type says. Only the other commands look at the address type
                    // and info.
                    if (!cDALIConstants.HasFixedAddress(command_number))    //kein fester Addressbereich
                    {
                        // The five checks are mutually exclusive. For example, SHORT_ADDRESS with
                        // address_info 5 gives "Short Address (5) ", while a group address with no
                        // info gives "Group Address (unknown) ". Any other address type leaves
                        // addr empty.
                        if (address_type == eAddressType.BROADCAST)
                            addr = "Broadcast ";
                        if (address_type == eAddressType.GROUP_ADDRESS && !address_info.HasValue)
                            addr = "Group Address (unknown) ";
                        if (address_type == eAddressType.SHORT_ADDRESS && !address_info.HasValue)
                            addr = "Short Address (unknown) ";
                        if (address_type == eAddressType.GROUP_ADDRESS && address_info.HasValue)
                            addr = "Group Address (" + address_info.ToString() + ") ";
                        if (address_type == eAddressType.SHORT_ADDRESS && address_info.HasValue)
                            addr = "Short Address (" + address_info.ToString() + ") ";
                    }
                    else    //Addresse Broadcast
                        addr = "Broadcast ";
                    // The repetition word goes first in the line, so it is set here for known
                    // commands and again in the reserved branch.
                    if (send_twice)
                        times = "Send Twice ";
                    else
                        times = "Send ";

                }
                else //reserviertes Kommando
                {
                    // For an unknown command number, the line shows only the repetition word and
                    // "RESERVED COMMAND", with no address and no data. The enable-device prefix
                    // below is still added.
                    command_string = "RESERVED COMMAND";
                    addr = "";
                    if (send_twice)
                        times = "Send Twice ";
                    else
                        times = "Send ";
                }

                //enable_device
                if (enable_device_type.HasValue)
                    times = "Send Broadcast " + cDALIConstants.PrintCommand(eDaliCommand.ENABLE_DEVICE_TYPE, null, null) + " " +
                        enable_device_type.ToString() + "\r\n" + times;

                // The second command runs through the same steps as the first, using its own
                // parameters and results, so both lines follow the same formatting rules.
                String times2 = "";
                String addr2 = "";
                String command_string2 = "";
                bool valid2;
                ushort command_number2 = cDALIConstants.GetCommandNumber(command2, data2, out valid2);
                if (valid2)  //bekanntes Kommando
                {
                    command_string2 = cDALIConstants.PrintCommand(command_number2, enable_device_type2);
                    if (cDALIConstants.HasAdditionalData(command_number2))
                    {
                        if (data2.HasValue)  //Daten sind gültig
                            command_string2 += " (" + cDALIConstants.GetValue(data2.Value) + ")";
                        else    //Daten sind ungültig
                            command_string2 += " (unknown)";
                    }

                    if (!cDALIConstants.HasFixedAddress(command_number2))    //kein fester Addressbereich
                    {
                        if (address_type2 == eAddressType.BROADCAST)
                            addr2 = "Broadcast ";
                        if (address_type2 == eAddressType.GROUP_ADDRESS && !address_info2.HasValue)
                            addr2 = "Group Address (unknown) ";
                        if (address_type2 == eAddressType.SHORT_ADDRESS && !address_info2.HasValue)
                            addr2 = "Short Address (unknown) ";
                        if (address_type2 == eAddressType.GROUP_ADDRESS && address_info2.HasValue)
                            addr2 = "Group Address (" + address_info2.ToString() + ") ";
                        if (address_type2 == eAddressType.SHORT_ADDRESS && address_info2.HasValue)
                            addr2 = "Short Address (" + address_info2.ToString() + ") ";
                    }
                    else    //Addresse Broadcast
                        addr2 = "Broadcast ";
                    if (send_twice2)
                        times2 = "Send Twice ";
                    else
                        times2 = "Send ";

                }
                else //reserviertes Kommando
                {
                    command_string2 = "RESERVED COMMAND";
                    addr2 = "";
                    if (send_twice2)
                        times2 = "Send Twice ";
                    else
                        times2 = "Send ";
                }

                //enable_device
                if (enable_device_type2.HasValue)
                    times2 = "Send Broadcast " + cDALIConstants.PrintCommand(eDaliCommand.ENABLE_DEVICE_TYPE, null, null) + " " +
                        enable_device_type2.ToString() + "\r\n" + times2;



                // Two lines are produced, separated by CR/LF. Each caller message is appended
                // directly after its command text with no separator, so any spacing must come from
                // msg and msg2. If an enable-device prefix is present, it adds a further line
                // inside either part.
                MessageEventStep(times + addr + command_string + msg + "\r\n" + 
                                    times2 + addr2 + command_string2 + msg2, true);
            }
        }

        /// <summary>
        /// erstellt Send-Message teilweise Automatisch
        /// </summary>
        private void CreateSendMessage(eDaliCommand command, Nullable<byte> data, eAddressType address_type, Nullable<byte> address_info, Nullable<byte> enable_device_type, Nullable<byte> device_type, bool send_twice)
        {
            // Produces one line for one command. The structure matches the first half of the
            // two-command overload, but there is no caller message to append.
            if (!m_suppress_auto_messages)
            {
                String times = "";
                String addr = "";
                String command_string = "";
                bool valid;
                ushort command_number = cDALIConstants.GetCommandNumber(command, data, out valid);
                if (valid)  //bekanntes Kommando
                {
                    // Unlike the other overloads, the command text is printed with device_type
                    // here. In this overload, enable_device_type only controls the prefix line.
                    command_string = cDALIConstants.PrintCommand(command_number, device_type);
                    if (cDALIConstants.HasAdditionalData(command_number))
                    {
                        if (data.HasValue)  //Daten sind gültig
                            command_string += " (" + cDALIConstants.GetValue(data.Value) + ")";
                        else    //Daten sind ungültig
                            command_string += " (unknown)";
                    }

                    if (!cDALIConstants.HasFixedAddress(command_number))    //kein fester Addressbereich
                    {
                        if (address_type == eAddressType.BROADCAST)
                            addr = "Broadcast ";
                        if (address_type == eAddressType.GROUP_ADDRESS && !address_info.HasValue)
                            addr = "Group Address (unknown) ";
                        if (address_type == eAddressType.SHORT_ADDRESS && !address_info.HasValue)
                            addr = "Short Address (unknown) ";
                        if (address_type == eAddressType.GROUP_ADDRESS && address_info.HasValue)
                            addr = "Group Address (" + address_info.ToString() + ") ";
                        if (address_type == eAddressType.SHORT_ADDRESS && address_info.HasValue)
                            addr = "Short Address (" + address_info.ToString() + ") ";
                    }
                    else    //Addresse Broadcast
                        addr = "Broadcast ";
                    if (send_twice)
                        times = "Send Twice ";
                    else
                        times = "Send ";
                }
                else //reserviertes Kommando
                {
                    command_string = "RESERVED COMMAND";
                    addr = "";
                    if (send_twice)
                        times = "Send Twice ";
                    else
                        times = "Send ";
                }

                //enable_device
                if (enable_device_type.HasValue)
                    times = "Send Broadcast " + cDALIConstants.PrintCommand(eDaliCommand.ENABLE_DEVICE_TYPE, null, null) + " " +
                        enable_device_type.ToString() + "\r\n" + times;


                // The line ends with the command text and has no trailing line break. For example,
                // a known command without data sent twice to group 3 gives "Send Twice Group
                // Address (3) " followed by the printed command.
                MessageEventStep(times + addr + command_string, true);
            }
        }

        /// <summary>
        /// erstellt Send-Message teilweise Automatisch
        /// </summary>
        private void CreateSendMessage(UInt16 command, Nullable<byte> data, eAddressType address_type, Nullable<byte> address_info, Nullable<byte> enable_device_type, bool send_twice)
        {
            // Takes a raw command number instead of an enum value and skips the validity lookup,
            // so there is no reserved-command branch.
            if (!m_suppress_auto_messages)
            {
                String times = "";
                String addr = "";
                String command_string = "";
                // The command is shown only by its decimal number. For example, 258 becomes
                // "COMMAND 258". The data and address rules are still applied to this same raw
                // number.
                command_string = "COMMAND " + command.ToString();
                // The raw number is checked for extra data directly, just as the resolved number
                // is in the other overloads.
                if (cDALIConstants.HasAdditionalData(command))
                {
                    if (data.HasValue)  //Daten sind gültig
                        command_string += " (" + cDALIConstants.GetValue(data.Value) + ")";
                    else    //Daten sind ungültig
                        command_string += " (unknown)";
                }

                // The address follows the same rules as in the enum-based overloads, with a fixed
                // range forcing "Broadcast ".
                if (!cDALIConstants.HasFixedAddress(command))    //kein fester Addressbereich
                {
                    if (address_type == eAddressType.BROADCAST)
                        addr = "Broadcast ";
                    if (address_type == eAddressType.GROUP_ADDRESS && !address_info.HasValue)
                        addr = "Group Address (unknown) ";
                    if (address_type == eAddressType.SHORT_ADDRESS && !address_info.HasValue)
                        addr = "Short Address (unknown) ";
                    if (address_type == eAddressType.GROUP_ADDRESS && address_info.HasValue)
                        addr = "Group Address (" + address_info.ToString() + ") ";
                    if (address_type == eAddressType.SHORT_ADDRESS && address_info.HasValue)
                        addr = "Short Address (" + address_info.ToString() + ") ";
                }
                else    //Addresse Broadcast
                    addr = "Broadcast ";
                if (send_twice)
                    times = "Send Twice ";
                else
                    times = "Send ";

                //enable_device
                if (enable_device_type.HasValue)
                    times = "Send Broadcast " + cDALIConstants.PrintCommand(eDaliCommand.ENABLE_DEVICE_TYPE, null, null) + " " +
                        enable_device_type.ToString() + "\r\n" + times;


                // The final line is made the same way as in the single-command enum overload:
                // repetition word, then address, then command text.
                MessageEventStep(times + addr + command_string, true);
            }
        }


        /// <summary>
        /// erstellt Send-Message teilweise Automatisch
        /// </summary>
        private void CreateSendMessage(byte address_byte, byte data_byte, Nullable<byte> enable_device_type, bool send_twice)
        {
            // Describes a frame given as two raw bytes, with no command lookup and no address
            // interpretation.
            if (!m_suppress_auto_messages)
            {
                String times = "";

                String command_string = "";
                // Each byte is printed as two uppercase hex digits with a "0x" prefix. For
                // example, address byte 0xA3 and data byte 0x05 give "<0xA3> <0x05>".
                command_string = "<0x" + address_byte.ToString("X2") + "> <0x" + data_byte.ToString("X2") + ">";

                if (send_twice)
                    times = "Send Twice ";
                else
                    times = "Send ";

                //enable_device
                if (enable_device_type.HasValue)
                    times = "Send Broadcast " + cDALIConstants.PrintCommand(eDaliCommand.ENABLE_DEVICE_TYPE, null, null) + " " +
                        enable_device_type.ToString() + "\r\n" + times;


                // Only the repetition word and the raw bytes are printed, plus the optional
                // enable-device line before them.
                MessageEventStep(times + command_string, true);
            }
        }

        /// <summary>
        /// Prints a list of commands as a block first, then one main command line built in the same
        /// way as the single-command enum overload. The text passed as list_msg sits between the
        /// two parts.
        /// </summary>
        private void CreateSendMessage(List<cCommandElement> commands, String list_msg, eDaliCommand command, Nullable<byte> data, eAddressType address_type, Nullable<byte> address_info, Nullable<byte> enable_device_type, bool send_twice, String msg)
        {
            if (!m_suppress_auto_messages)
            {
                String commandlist = "";
                // A null or empty list leaves commandlist empty, and the message then starts
                // directly with list_msg.
                if (commands != null && commands.Count > 0)
                {
                    foreach (cCommandElement ele in commands)
                    {
                        // Elements that are null or have no address type are skipped without
                        // notice. This is because GetMessage needs a definite address type.
                        if (ele != null && ele.address_type.HasValue)
                        {
                            Nullable<byte> device_type = null;
                            if(ele.device_type.HasValue)
                            {
                                // The element's device type is narrowed to a byte so it fits the
                                // nullable-byte parameter of GetMessage. Without a value, null is
                                // passed.
                                device_type = (byte)(ele.device_type.Value);
                            }
                            // Each rendered element takes its own line. The block therefore ends
                            // with CR/LF before list_msg.
                            commandlist += GetMessage(ele.command, ele.additional_data, ele.address_type.Value, ele.address_info, device_type, false) + "\r\n";
                        }
                    }
                }

                String times = "";
                String addr = "";
                String command_string = "";
                bool valid;
                // From here on, the main command is formatted exactly as in the first two-command
                // overload. This includes printing the command with enable_device_type.
                ushort command_number = cDALIConstants.GetCommandNumber(command, data, out valid);
                if (valid)  //bekanntes Kommando
                {
                    command_string = cDALIConstants.PrintCommand(command_number, enable_device_type);
                    if (cDALIConstants.HasAdditionalData(command_number))
                    {
                        if (data.HasValue)  //Daten sind gültig
                            command_string += " (" + cDALIConstants.GetValue(data.Value) + ")";
                        else    //Daten sind ungültig
                            command_string += " (unknown)";
                    }

                    if (!cDALIConstants.HasFixedAddress(command_number))    //kein fester Addressbereich
                    {
                        if (address_type == eAddressType.BROADCAST)
                            addr = "Broadcast ";
                        if (address_type == eAddressType.GROUP_ADDRESS && !address_info.HasValue)
                            addr = "Group Address (unknown) ";
                        if (address_type == eAddressType.SHORT_ADDRESS && !address_info.HasValue)
                            addr = "Short Address (unknown) ";
                        if (address_type == eAddressType.GROUP_ADDRESS && address_info.HasValue)
                            addr = "Group Address (" + address_info.ToString() + ") ";
                        if (address_type == eAddressType.SHORT_ADDRESS && address_info.HasValue)
                            addr = "Short Address (" + address_info.ToString() + ") ";
                    }
                    else    //Addresse Broadcast
                        addr = "Broadcast ";
                    if (send_twice)
                        times = "Send Twice ";
                    else
                        times = "Send ";

                }
                else //reserviertes Kommando
                {
                    command_string = "RESERVED COMMAND";
                    addr = "";
                    if (send_twice)
                        times = "Send Twice ";
                    else
                        times = "Send ";
                }

                //enable_device
                if (enable_device_type.HasValue)
                    times = "Send Broadcast " + cDALIConstants.PrintCommand(eDaliCommand.ENABLE_DEVICE_TYPE, null, null) + " " +
                        enable_device_type.ToString() + "\r\n" + times;

                // Final layout: every list line, then list_msg, then CR/LF, then the main command
                // line with msg appended directly.
                MessageEventStep(commandlist + list_msg + "\r\n" + times + addr + command_string + msg, true);
            }
        }


        /// <summary>
        /// Sends just the rendered list of commands, one per line, with no header.
        /// </summary>
        private void CreateSendMessageList(List<cCommandElement> commands)
        {
            // A null or empty list raises no event. A list in which every element is skipped still
            // raises an event, with an empty string.
            if (!m_suppress_auto_messages && commands != null && commands.Count > 0)
            {
                String commandlist = "";
                foreach (cCommandElement ele in commands)
                {
                    if (ele != null && ele.address_type.HasValue)
                    {
                        Nullable<byte> device_type = null;
                        if (ele.device_type.HasValue)
                        {
                            device_type = (byte)(ele.device_type.Value);
                        }
                        commandlist += GetMessage(ele.command, ele.additional_data, ele.address_type.Value, ele.address_info, device_type, false) + "\r\n";
                    }
                }
                // Each line, including the last one, ends with CR/LF.
                MessageEventStep(commandlist, true);
            }
        }


        /// <summary>
        /// Same as the plain list rendering, but the list comes under a header.
        /// </summary>
        private void CreateSendMessageBlock(List<cCommandElement> commands)
        {
            if (!m_suppress_auto_messages && commands != null && commands.Count > 0)
            {
                // The header is followed by a blank line. If every element is skipped, only the
                // header and blank line are sent.
                String commandlist = "Send Command in-between:\r\n\r\n";
                foreach (cCommandElement ele in commands)
                {
                    if (ele != null && ele.address_type.HasValue)
                    {
                        Nullable<byte> device_type = null;
                        if (ele.device_type.HasValue)
                        {
                            device_type = (byte)(ele.device_type.Value);
                        }
                        commandlist += GetMessage(ele.command, ele.additional_data, ele.address_type.Value, ele.address_info, device_type, false) + "\r\n";
                    }
                }
                // The message event receives the header and the commands as one block of text.
                MessageEventStep(commandlist, true);
            }
        }
    }
}
