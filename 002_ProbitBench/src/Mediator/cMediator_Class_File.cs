using System;
using System.Windows.Forms;
using System.Collections.Generic;

using static ProbitConstants.DALI.Constants;

namespace Mediator
{
    /// <summary>
    /// Classification: Mediator class.
    /// 
    /// (1) Provides the user with a data structure to store a DALI 
    /// command including its value, if providing one (e.g. 
    /// eDaliCommand.SetFadeTime) and address (short, group or 
    /// broadcast), as desired by the user.
    /// 
    /// (2) This is a comprehensive data type for DALI commmands,
    /// enabling the user to uniformly manage DALI commands across
    /// all DALI commands available, including all standard DALI
    /// commands, those defined for all device types and the 
    /// proprietary commands, such as
    /// 
    /// cDaliCommand(eDaliCommand.SetFadeTime, 2, eAddressType.ShortAddress, 61)
    /// 
    /// cDaliCommand(eDaliCommand.Off, null, eAddressType.Broadcast, null)
    /// 
    /// etc...
    /// 
    /// (3) A constructor with a forward frame is also available,
    /// so the user can generate/validate frames using the frame
    /// that is to be sent.
    /// 
    /// (4) A List<> of cDaliCommand allows the user to send multiple commands
    /// in one single association.
    /// 
    /// 12/04/2012
    /// </summary>
    public class cDaliCommand
    {
        private const ushort DALI_DATA_TRANSFER_REGISTER = 0x0101;
        private const ushort DALI_INITIALISE = 0x0102;
        private const ushort DALI_SEARCHADDRH = 0x0108;
        private const ushort DALI_SEARCHADDRM = 0x0109;
        private const ushort DALI_SEARCHADDRL = 0x010a;
        private const ushort DALI_PROGRAM_SHORT_ADDRESS = 0x010b;
        private const ushort DALI_VERIFY_SHORT_ADDRESS = 0x010c;
        private const ushort DALI_ENABLE_DEVICE_TYPE = 0x0110;
        private const ushort DALI_DATA_TRANSFER_REGISTER_1 = 0x0111;
        private const ushort DALI_DATA_TRANSFER_REGISTER_2 = 0x0112;
        private const ushort DALI_WRITE_MEMORY_LOCATION = 0x0113;
        private const ushort DALI_GO_TO_SCENE = 0x8010;
        private const ushort DALI_STORE_DTR_AS_SCENE = 0x8040;
        private const ushort DALI_REMOVE_FROM_SCENE = 0x8050;
        private const ushort DALI_ADD_TO_GROUP = 0x8060;
        private const ushort DALI_REMOVE_FROM_GROUP = 0x8070;
        private const ushort DALI_QUERY_SCENE_LEVEL = 0x80b0;
        private const ushort DALI_EXTENDED_COMMAND = 0x80e0;
        private const ushort DALI_DIRECT_ARC_POWER_CONTROL = 0xffff;

        /// <summary>
        /// Class member: DALI Command Number. Using ushort to cater for proprietary commands.
        /// </summary>
        public ushort m_dali_command_number;

        /// <summary>
        /// Class member: DALI Command Value.
        /// </summary>
        public byte? m_dali_command_value = null;

        /// <summary>
        /// Class member: DALI Address Type: Short, Group or Broadcast.
        /// </summary>
        public eAddressType? m_address_type = null;

        /// <summary>
        /// Class member: DALI Address Number. Make sure it's always between 0 and 63 for Short Address and 0 and 15 for Group Number.
        /// </summary>
        public byte? m_address = null;

        /// <summary>
        /// Class member: Constructor with default null parameters, if sent.
        /// 
        /// Example: cDaliCommand(eDaliCommand.SetFadeTime, 2, eAddressType.Group, 0x0a)
        /// </summary>
        public cDaliCommand(eDaliCommand dali_command_number, byte? dali_command_value = null, eAddressType? address_type = null, byte? address = null)
        {
            // The enum value is cast to its raw number so both constructors share one path.
            DaliCommandConstructor((UInt16)dali_command_number, dali_command_value, address_type, address);
        }

        /// <summary>
        /// Class member: Constructor with default null parameters, if sent.
        /// 
        /// Example: cDaliCommand(eDaliCommand.SetFadeTime, 2, eAddressType.Group, 0x0a)
        /// </summary>
        public cDaliCommand(UInt16 dali_command_number, byte? dali_command_value, eAddressType? address_type, byte? address)
        {
            DaliCommandConstructor(dali_command_number, dali_command_value, address_type, address);
        }

        /// <summary>
        /// Class member: Constructor using a forward frame. This returns default null values for all not fully specified elements. Where proprietary, you will get a ushort number that is not defined.
        /// 
        /// Example: cDaliCommand(0xffa1) will return
        /// 
        /// address_type = eAddressType.Broadcast
        /// address = null
        /// dali_command_number = 0xa1
        /// 
        /// </summary>
        public cDaliCommand(UInt32 dali_forward_frame)
        {
            // Defaults to the Direct Arc Power Control marker and no value or address; the two
            // extract calls overwrite only what the frame defines.
            m_dali_command_number = 0xffff;
            m_dali_command_value = null;

            m_address_type = null;
            m_address = null;

            // Both helpers read the frame's high byte independently, so their order does not
            // affect the result.
            ExtrudeAddress(dali_forward_frame, ref m_address_type, ref m_address);
            ExtrudeCommand(dali_forward_frame, ref m_dali_command_number, ref m_dali_command_value);
        }

        /// <summary>
        /// Class member: Special iniital Constructor for the cDaliCommand class.
        /// </summary>
        private void DaliCommandConstructor(UInt16 dali_command_number, byte? dali_command_value, eAddressType? address_type, byte? address)
        {
            // The extended command family carries its offset in the value, so the value is folded into the command number
            if (dali_command_number == 32992)  // 32992 = 0x80E0
            {
                if (dali_command_value != null)
                {
                    // The subtraction comes first so the ushort never exceeds 0x80E0; the largest
                    // result is 0xE0 + 255 = 479.
                    dali_command_number -= (UInt16)0x8000;
                    dali_command_number += (UInt16)dali_command_value;
                }
            }

            m_dali_command_number = dali_command_number;
            m_dali_command_value = dali_command_value;

            m_address_type = address_type;
            m_address = address;
        }        

        /// <summary>
        /// Class member: extrudes the Address from the forward_frame.
        /// </summary>
        private void ExtrudeAddress(UInt32 dali_forward_frame, ref eAddressType? address_type, ref byte? address)
        {
            // The address byte is the high byte of the 16-bit forward frame; higher bits of the
            // UInt32 are ignored.
            byte __temp = (byte)((dali_forward_frame >> 8) & 0xff);
            // Bit 7 clear marks a short address in bits 6..1. Example: 0x05 gives (0x05 >> 1) &
            // 0x3f = 2, so the result is always 0..63.
            if ((__temp & 0x80) == 0x00)
            {
                address_type = eAddressType.ShortAddress;
                address = (byte)((__temp >> 1) & 0x3f);
                return;
            }
            // 100xxxxx marks a group in bits 4..1. Example: 0x83 gives 1, so the result is always
            // 0..15.
            if ((__temp & 0xe0) == 0x80)
            {
                address_type = eAddressType.Group;
                address = (byte)((__temp >> 1) & 0x0f);
                return;
            }
            // 0xFE and 0xFF are broadcast; the address stays null.
            if ((__temp & 0xfe) == 0xfe)
            {
                address_type = eAddressType.Broadcast;
                return;
            }
            // Bytes 0xA0..0xFD fall through here. They carry special commands rather than an
            // address, so they are reported as broadcast with a null address.
            address_type = eAddressType.Broadcast;
        }

        /// <summary>
        /// Class member: extrude the Command from the forward_frame.
        /// </summary>
        private void ExtrudeCommand(UInt32 dali_forward_frame, ref UInt16 dali_command_number, ref byte? dali_command_value)
        {
            byte __most_significant_byte = (byte)((dali_forward_frame >> 8) & 0xff);
            byte __least_significant_byte = (byte)(dali_forward_frame & 0xff);

            // High bytes 160..253 are special commands coded by the high byte. Odd bytes map to
            // 0x0100 upward. Example: 0xA5 gives 82 - 80 + 256 = 0x0102, INITIALISE. Even bytes
            // map from 303 upward. Example: 0xC0 gives 96 - 80 + 303 = 319.
            if ((__most_significant_byte >= 160) && (__most_significant_byte <= 253))
            {
                dali_command_number = ((UInt16)((__most_significant_byte >> 1) - 80 + (((__most_significant_byte & 0x01) == 0x01) ? 256 : 303)));
            }            
            else if ((__most_significant_byte & 0x01) == 0x01)
            {                
                dali_command_number = __least_significant_byte;
            }
            else // Direct Arc Power Control
            {
                // An even high byte, including 0xFE, means the low byte is an arc level rather
                // than a command.
                dali_command_number = 0xffff;
            }

            // The low byte is kept as the value only when the command number is one that carries
            // data; otherwise the value is null.
            if (cDALIConstants.HasAdditionalData(dali_command_number))
            {
                dali_command_value = __least_significant_byte;
            }
            else
            {
                dali_command_value = null;
            }
        }      

        /// <summary>
        /// Class member: gets the Address Type.
        /// </summary>
        public eAddressType? GetAddressType()
        {
            return m_address_type;
        }

        /// <summary>
        /// Class member: gets the Address, limited to 15 for a group and 63 for a short address; null for broadcast.
        /// </summary>
        public byte? GetAddress()
        {
            // The stored address is clamped rather than rejected. Example: short address 70 is
            // reported as 63, group 20 as 15. A null address stays null.
            byte? __return = null;

            switch (m_address_type)
            {
                case eAddressType.Broadcast:
                    {
                        __return = null;
                        break;
                    }

                case eAddressType.Group:
                    {
                        if ((m_address == null) || (m_address <= 15))
                        {
                            __return = m_address;
                        }
                        else
                        {
                            __return = 15;
                        }
                        break;
                    }

                case eAddressType.ShortAddress:
                    {
                        if ((m_address == null) || (m_address <= 63))
                        {
                            __return = m_address;
                        }
                        else
                        {
                            __return = 63;
                        }
                        break;
                    }

                // A null or unknown address type yields null, the same as broadcast.
                default:
                    {
                        __return = null;
                        break;
                    }
            }

            return __return;
        }

        /// <summary>
        /// Class member: gets the DALI Command Number.
        /// </summary>
        public eDaliCommand? GetDaliCommandNumber()
        {
            eDaliCommand? __return = null;

            try // is it a proprietary command... or not?
            {
                // Enum.ToObject does not fail on undefined numbers; it returns an enum whose
                // ToString is the plain number. The comparison below relies on that to spot
                // proprietary commands.
                __return = (eDaliCommand)Enum.ToObject(typeof(eDaliCommand), m_dali_command_number);

                if (__return.ToString() == m_dali_command_number.ToString()) // not a defined command, so we return null
                {
                    __return = null;
                }
            }
            catch
            {
                __return = null;
            }

            return __return;
        }

        /// <summary>
        /// Class member: gets the DALI Command Value.
        /// </summary>
        public byte? GetDaliCommandValue()
        {
            byte? __return = null;

            // A value is returned only for defined commands; proprietary numbers always give null,
            // even when a value is stored.
            eDaliCommand? __dali_command_number = GetDaliCommandNumber();

            if (__dali_command_number != null)
            {
                // The switch uses the raw number, so it must match the private constants, not the
                // enum names.
                switch (m_dali_command_number)
                {
                    case DALI_DATA_TRANSFER_REGISTER:
                    case DALI_SEARCHADDRH:
                    case DALI_SEARCHADDRM:
                    case DALI_SEARCHADDRL:
                    case DALI_DATA_TRANSFER_REGISTER_1:
                    case DALI_DATA_TRANSFER_REGISTER_2:
                    case DALI_WRITE_MEMORY_LOCATION:
                    case DALI_DIRECT_ARC_POWER_CONTROL:
                        {
                            __return = m_dali_command_value;
                            break;
                        }

                    // Accepts 0x00, 0xFF, or any byte with bit 0 set and bit 7 clear. Example:
                    // 0x05 passes and 0x81 fails. A null value fails every test and returns null.
                    case DALI_INITIALISE:
                        {
                            if (((m_dali_command_value & 0x81) == 0x01) || (m_dali_command_value == 0x00) || (m_dali_command_value == 0xff))
                            {
                                __return = m_dali_command_value;
                            }
                            break;
                        }

                    case DALI_PROGRAM_SHORT_ADDRESS:
                    case DALI_VERIFY_SHORT_ADDRESS:
                        {
                            // Only bytes of the form 0AAAAAA1 pass. Example: 0x7F passes and 0x80
                            // fails.
                            if ((m_dali_command_value & 0x81) == 0x01)
                            {
                                __return = m_dali_command_value;
                            }
                            break;
                        }

                    case DALI_GO_TO_SCENE:
                    case DALI_STORE_DTR_AS_SCENE:
                    case DALI_REMOVE_FROM_SCENE:
                    case DALI_ADD_TO_GROUP:
                    case DALI_REMOVE_FROM_GROUP:
                    case DALI_QUERY_SCENE_LEVEL:
                        {
                            // Scene and group numbers must be 0..15. Comparing a null value gives
                            // false, so null is returned.
                            if (m_dali_command_value <= 15)
                            {
                                __return = m_dali_command_value;
                            }
                            break;
                        }

                    case DALI_ENABLE_DEVICE_TYPE:
                        {
                            // 255 is rejected; 0..254 passes.
                            if (m_dali_command_value <= 254)
                            {
                                __return = m_dali_command_value;
                            }
                            break;
                        }

                    case DALI_EXTENDED_COMMAND:
                        {
                            if (m_dali_command_value <= 32)
                            {
                                __return = m_dali_command_value;
                            }
                            break;
                        }

                    // Defined commands without a data byte return null even when a value was
                    // stored.
                    default:
                        {
                            __return = null;
                            break;
                        }
                }
            }

            return __return;
        }
    }

    /// <summary>
    /// Classification: Static Mediator class.
    /// 
    /// (1) This class passes calls on to the active mediator, if there is one.
    ///
    /// 12-April-2012 Modified to m_mediator, similar to the other DLL's
    /// </summary>
    public static class cMR
    {
        /// <summary>
        /// Class member: m_mediator is a cMediator, which is always available
        /// regardless of which module is attempting to use it.
        /// </summary>
        public static cMediator m_mediator = null;

        /// <summary>
        /// Class member: all modules can call cMR.send_dali_command_list, as if it
        /// belonged to the static class, however, the method is called from 
        /// in the active module, so they it can use its own fields, as if the
        /// method belonged to the module as well
        /// </summary>
        public static bool send_dali_command_list(List<cDaliCommand> dali_commands)
        {
            // With no active module, nothing is sent and false is returned.
            if (m_mediator == null)
                return false;
            
            // The list is handed over as is; the active module decides how it is sent.
            return m_mediator.send_dali_command_list(dali_commands);
        }

        /// <summary>
        /// Class member: method is called in the same way as the other send_dali_command as
        /// if it belonged to the static class, but it is called in the active module
        /// so that it can use its' own fields as well as its own namespace.
        /// </summary>
        public static bool send_dali_command(eDaliCommand dali_command_number, byte? dali_command_value = null)
        {
            // With no active module, the send reports false rather than throwing.
            if (m_mediator == null)
                return false;

            return m_mediator.send_dali_command(dali_command_number, dali_command_value);
        }

        /// <summary>
        /// Class member: method is called in the same way as the other send_dali_command as
        /// if it belonged to the static class, but it is called in the active module
        /// so that it can use its' own fields as well as its own namespace.
        /// </summary>
        public static bool send_dali_command(UInt16 dali_command_number, byte? dali_command_value = null)
        {
            if (m_mediator == null)
                return false;

            return m_mediator.send_dali_command(dali_command_number, dali_command_value);
        }

        /// <summary>
        /// Class member: pointer to allow the controls in the current device to be enabled or disabled
        /// </summary>
        public static dEnableAllControls m_enable_all_controls;

        /// <summary>
        /// Class member: pointer to decode_backward_frame to allow decoding of received backward frame
        /// </summary>
        public static dReturnBackwardFrame m_return_backward_frame;

        /// <summary>
        /// Class member: calls this method in the selected module
        /// </summary>
        public static void validate_dali_command_textbox(eDaliCommand dali_command_number, ref byte actual_value, object sender)
        {
            // Without an active module actual_value is left unchanged.
            if (m_mediator != null)
            {
                m_mediator.validate_dali_command_textbox(dali_command_number, ref actual_value, sender);
            }
        }

        /// <summary>
        /// Class member: calls this method in the selected module
        /// </summary>
        public static string display_backward_frame(eDaliResult result, byte answer, eDaliCommand? dali_command_number)
        {
            if (m_mediator != null)
            {
                return m_mediator.display_backward_frame(result, answer, dali_command_number);
            }
            else
            {
                // With no active module the display text is an empty string, never null.
                return "";
            }
        }
        
        /// <summary>
        /// Class member: gets the selected address from the function button and returns the eAddressType
        /// </summary>
        public static eAddressType GetSelectedAddressType()
        {
            // Without an active module the address type falls back to broadcast, consistent with
            // the null address number below.
            if (m_mediator == null)
            {
                return eAddressType.Broadcast;
            }

            return m_mediator.GetSelectedAddressType();
        }

        /// <summary>
        /// Class member: gets the Address number from the function button and returns the short address or group address or null for broadcast
        /// </summary>
        public static byte? GetSelectedAddressNumber()
        {
            if (m_mediator == null)
            {
                // A null result matches the broadcast fallback of GetSelectedAddressType.
                return null;
            }

            return m_mediator.GetSelectedAddressNumber();
        }

        /// <summary>
        /// Class member: sets the function button address to that specified in the parameters
        /// </summary>
        public static void SetSelectedAddress(eAddressType address_type, byte? address_number)
        {
            // The request is silently ignored when no module is active.
            if (m_mediator != null)
            {
                m_mediator.SetSelectedAddress(address_type, address_number);
            }
        }
    }
}
