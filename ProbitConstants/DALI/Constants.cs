using System;
using System.Collections.Generic;
using ProbitConstants.TimeElement;

namespace ProbitConstants.DALI
{
    public static partial class Constants
    {
        /// <summary>Forward frames (IEC 62386-102): address byte YAAAAAAS + opcode or data byte.</summary>
        public static class cDALIConstants
        {
            public enum eDaliSpecialCommand { COMMAND_NOT_FOUND = -1 }

            public const byte MASK = 0xFF;
            public const byte YES = 0xFF;

            private static bool IsSpecial(ushort number) { return number >= 0x100 && number <= 349; }

            /// <summary>Special command number from its address byte 160-253, and back.</summary>
            private static ushort GetSpecialNumber(byte address_byte) { return (ushort)((address_byte >> 1) - 80 + (((address_byte & 0x01) == 0x01) ? 256 : 303)); }

            private static byte GetSpecialAddressByte(ushort number) { return (byte)((number < 303) ? (((number - 256 + 80) << 1) | 0x01) : ((number - 303 + 80) << 1)); }

            private static bool IsDAPC(ushort number) { return number == (ushort)eDaliCommand.DAPC_Arc_Power; }

            /// <summary>Address byte with selector bit 0: short 0AAAAAA0, group 100GGGG0, broadcast 11111110.</summary>
            public static byte GetDaliAddress(eAddressType address_type, byte address)
            {
                switch (address_type)
                {
                    case eAddressType.SHORT_ADDRESS: return (byte)((address & 0x3F) << 1);
                    case eAddressType.GROUP: return (byte)(0x80 | ((address & 0x0F) << 1));
                    case eAddressType.BROADCAST: return 0xFE;
                }
                return 0;
            }

            public static byte GetDaliAddress(eAddressType address_type, int address)
            {
                return GetDaliAddress(address_type, (byte)address);
            }

            public static ushort GetCommandNumber(eDaliCommand command, byte? additional_data, ref bool valid)
            {
                ValidateCommand(command, additional_data, ref valid);
                return (ushort)command;
            }

            public static ushort GetCommandNumber(eDaliCommand command, byte? additional_data, out bool valid, bool unused = false)
            {
                valid = false;
                return GetCommandNumber(command, additional_data, ref valid);
            }

            public static eDaliCommand GetCommand(ushort command_number, ref bool valid)
            {
                valid = Enum.IsDefined(typeof(eDaliCommand), (int)command_number) && (command_number < 0x300 || IsDAPC(command_number));
                return (eDaliCommand)command_number;
            }

            public static eDaliCommand GetCommand(ushort command_number, out bool valid, bool unused = false)
            {
                valid = false;
                return GetCommand(command_number, ref valid);
            }

            /// <summary>
            /// valid: the command has a frame of its own, and the data byte it needs is given.
            /// </summary>
            public static eDaliCommand ValidateCommand(eDaliCommand command, byte? additional_data, ref bool valid)
            {
                ushort number = (ushort)command;
                valid = Enum.IsDefined(typeof(eDaliCommand), command) && (number < 0x300 || IsDAPC(number)) && (!HasAdditionalData(number) || additional_data.HasValue);
                return command;
            }

            public static eDaliCommand ValidateCommand(eDaliCommand command, byte? additional_data, out bool valid, bool unused = false)
            {
                valid = false;
                return ValidateCommand(command, additional_data, ref valid);
            }

            public static bool HasAdditionalData(eDaliCommand command) { return HasAdditionalData((ushort)command); }

            /// <summary>DAPC and the special commands whose second byte is a value.</summary>
            public static bool HasAdditionalData(ushort command_number)
            {
                if (IsDAPC(command_number)) { return true; }
                switch (command_number)
                {
                    case 0x101: case 0x102: case 0x108: case 0x109: case 0x10A: case 0x10B: case 0x10C:
                    case 0x110: case 0x111: case 0x112: case 0x113: case 0x114:
                        return true;
                }
                return false;
            }

            public static bool HasFixedAddress(eDaliCommand command) { return HasFixedAddress((ushort)command); }

            /// <summary>Special commands carry their own address byte.</summary>
            public static bool HasFixedAddress(ushort command_number) { return IsSpecial(command_number); }

            public static bool HasToSendTwice(eDaliCommand command, byte? device_type) { return HasToSendTwice((ushort)command); }

            /// <summary>Configuration commands 32-129, INITIALISE and RANDOMISE count only when sent twice within 100 ms.</summary>
            public static bool HasToSendTwice(ushort command_number)
            {
                return (command_number >= 32 && command_number <= 129) || command_number == 0x102 || command_number == 0x103;
            }

            public static bool GetForwardFrame(eDaliCommand command, byte? additional_data, eAddressType? address_type, byte? address_info, ref ushort frame)
            {
                return GetForwardFrameFromCommandNumber((ushort)command, additional_data, address_type, address_info, ref frame);
            }

            public static bool GetForwardFrame(eDaliCommand command, byte? additional_data, eAddressType? address_type, byte? address_info, out ushort frame, bool unused = false)
            {
                frame = 0;
                return GetForwardFrame(command, additional_data, address_type, address_info, ref frame);
            }

            /// <summary>Frame from command number, data byte and address.</summary>
            public static ushort GetForwardFrame(ushort command_number, byte additional_data, byte address_info)
            {
                ushort frame = 0;
                eAddressType address_type = (address_info == 0xFF) ? eAddressType.BROADCAST : (address_info >= 64) ? eAddressType.GROUP : eAddressType.SHORT_ADDRESS;
                GetForwardFrameFromCommandNumber(command_number, additional_data, address_type, (byte)(address_info & 0x3F), ref frame);
                return frame;
            }

            public static bool GetForwardFrameFromCommandNumber(ushort command_number, byte? additional_data, eAddressType? address_type, byte? address_info, ref ushort frame)
            {
                if (IsSpecial(command_number))
                {
                    frame = (ushort)((GetSpecialAddressByte(command_number) << 8) | (additional_data ?? 0));
                    return true;
                }
                if (command_number > 0xFF && !IsDAPC(command_number)) { return false; }
                if (address_type != eAddressType.BROADCAST && address_type != eAddressType.GROUP && address_type != eAddressType.SHORT_ADDRESS) { return false; }
                if (address_type != eAddressType.BROADCAST && !address_info.HasValue) { return false; }
                byte address = GetDaliAddress(address_type.Value, address_info ?? 0);
                if (IsDAPC(command_number))
                {
                    if (!additional_data.HasValue) { return false; }
                    frame = (ushort)((address << 8) | additional_data.Value);
                }
                else
                {
                    frame = (ushort)(((address | 0x01) << 8) | command_number);
                }
                return true;
            }

            public static bool GetForwardFrameFromCommandNumber(ushort command_number, byte? additional_data, eAddressType? address_type, byte? address_info, out ushort frame, bool unused = false)
            {
                frame = 0;
                return GetForwardFrameFromCommandNumber(command_number, additional_data, address_type, address_info, ref frame);
            }

            /// <summary>Decodes a 16 bit forward frame into command, data byte, address type and address.</summary>
            public static void GetForwardFrameInfo(uint frame, ref eDaliCommand command, ref byte? additional_data, ref eAddressType address_type, ref byte? address)
            {
                byte address_byte = (byte)((frame >> 8) & 0xFF);
                byte data = (byte)(frame & 0xFF);
                additional_data = null;
                address = null;
                if ((address_byte & 0xE1) == 0xA1 || (address_byte & 0xE1) == 0xC1)
                {
                    command = (eDaliCommand)GetSpecialNumber(address_byte);
                    address_type = eAddressType.NONE;
                    if (HasAdditionalData((ushort)command)) { additional_data = data; }
                    return;
                }
                if ((address_byte & 0xFE) == 0xFE) { address_type = eAddressType.BROADCAST; }
                else if ((address_byte & 0xE0) == 0x80) { address_type = eAddressType.GROUP; address = (byte)((address_byte >> 1) & 0x0F); }
                else if ((address_byte & 0x80) == 0) { address_type = eAddressType.SHORT_ADDRESS; address = (byte)((address_byte >> 1) & 0x3F); }
                else
                {
                    address_type = eAddressType.INVALID_NOT_FOUND;
                    command = (eDaliCommand)GetSpecialNumber(address_byte);
                    return;
                }
                if ((address_byte & 0x01) == 0)
                {
                    command = eDaliCommand.DAPC_Arc_Power;
                    additional_data = data;
                }
                else
                {
                    command = (eDaliCommand)data;
                }
            }

            public static string GetCommandName(eDaliCommand command, byte? additional_data, byte? device_type = null)
            {
                ushort number = (ushort)command;
                if (number >= 224 && number <= 254)
                {
                    return (device_type.HasValue ? "DT" + device_type.Value + " " : "") + "APPLICATION EXTENDED COMMAND " + number;
                }
                string name = Enum.GetName(typeof(eDaliCommand), command);
                if (name == null) { return IsSpecial(number) ? "SPECIAL COMMAND 0x" + GetSpecialAddressByte(number).ToString("X2") : "RESERVED COMMAND " + number; }
                return name.Replace("DALI_", "").Replace("_CMD", "").Replace('_', ' ').ToUpperInvariant();
            }

            public static string PrintCommand(eDaliCommand command, byte? additional_data = null, byte? device_type = null)
            {
                return GetCommandName(command, additional_data, device_type);
            }

            public static string PrintCommand(ushort command_number, byte? device_type = null)
            {
                return GetCommandName((eDaliCommand)command_number, null, device_type);
            }

            public static string GetValue(byte value)
            {
                return value.ToString() + " (0x" + value.ToString("X2") + ")";
            }

            public static string GetValueBinary(byte value, int mask)
            {
                char[] bits = new char[8];
                for (int i = 0; i < 8; i++)
                {
                    int bit = 0x80 >> i;
                    bits[i] = ((mask & bit) == 0) ? 'x' : (((value & bit) != 0) ? '1' : '0');
                }
                return new string(bits);
            }

            public static string GetValueAndValueBinary(byte value)
            {
                return GetValue(value) + " [" + GetValueBinary(value, 0xFF) + "]";
            }

            public static bool IsApplicationExtendedCommand(uint frame)
            {
                byte address_byte = (byte)((frame >> 8) & 0xFF);
                return ((address_byte & 0x01) == 1) && ((address_byte & 0xE0) != 0xA0) && ((address_byte & 0xE0) != 0xC0) && ((frame & 0xFF) >= 224) && ((frame & 0xFF) <= 254);
            }

            public static bool IsEnableDeviceType(uint frame, ref int? device_type)
            {
                if (((frame >> 8) & 0xFF) != 0xC1) { return false; }
                device_type = (int)(frame & 0xFF);
                return true;
            }

            public static bool IsEnableDeviceType(ushort frame, out int? device_type, bool unused = false)
            {
                device_type = null;
                return IsEnableDeviceType((uint)frame, ref device_type);
            }

            /// <summary>A query whose answer is a value (not yes/no): 152-197 without 155, application extended queries, 255.</summary>
            public static bool IsDataQueryCommand(uint frame, int? device_type)
            {
                eDaliCommand command = eDaliCommand.Off;
                byte? data = null, address = null;
                eAddressType address_type = eAddressType.NONE;
                GetForwardFrameInfo(frame, ref command, ref data, ref address_type, ref address);
                ushort number = (ushort)command;
                if (number == 0x10D) { return true; }
                if (number > 255 || (number < 144)) { return false; }
                if (number >= 224) { return device_type.HasValue; }
                return number == 144 || (number >= 152 && number <= 197 && number != 155);
            }

            public static void PrintForwardFrame(uint frame, int? device_type, ref string address, ref string data)
            {
                eDaliCommand command = eDaliCommand.Off;
                byte? additional_data = null, address_value = null;
                eAddressType address_type = eAddressType.NONE;
                GetForwardFrameInfo(frame, ref command, ref additional_data, ref address_type, ref address_value);
                switch (address_type)
                {
                    case eAddressType.SHORT_ADDRESS: address = "A" + address_value.Value; break;
                    case eAddressType.GROUP: address = "G" + address_value.Value; break;
                    case eAddressType.BROADCAST: address = "BC"; break;
                    default: address = ""; break;
                }
                data = GetCommandName(command, additional_data, device_type.HasValue ? (byte?)device_type.Value : null);
                if (additional_data.HasValue) { data += " " + GetValue(additional_data.Value); }
            }

            public static void PrintForwardFrame(uint frame, int? device_type, out string address, out string data, bool unused = false)
            {
                address = data = "";
                PrintForwardFrame(frame, device_type, ref address, ref data);
            }

            public static void PrintForwardFrame(uint frame, out string address, out string data, int? device_type)
            {
                address = data = "";
                PrintForwardFrame(frame, device_type, ref address, ref data);
            }

            public static void PrintBackwardFrame(uint frame, ref string hex, ref string text)
            {
                byte value = (byte)(frame & 0xFF);
                hex = "0x" + value.ToString("X2");
                text = (value == YES) ? "YES / MASK" : value.ToString();
            }

            public static void PrintBackwardFrame(uint frame, out string hex, out string text, bool unused = false)
            {
                hex = text = "";
                PrintBackwardFrame(frame, ref hex, ref text);
            }

            /// <summary>Reads an answer in the light of the query that caused it.</summary>
            public static void PrintBackwardFrameEvaluation(uint frame, uint previous_forward_frame, int? device_type, out string evaluation)
            {
                byte value = (byte)(frame & 0xFF);
                eDaliCommand command = eDaliCommand.Off;
                byte? data = null, address = null;
                eAddressType address_type = eAddressType.NONE;
                GetForwardFrameInfo(previous_forward_frame, ref command, ref data, ref address_type, ref address);
                ushort number = (ushort)command;
                if (IsDataQueryCommand(previous_forward_frame, device_type))
                {
                    evaluation = GetCommandName(command, data, device_type.HasValue ? (byte?)device_type.Value : null) + " = " + GetValue(value);
                    if (value == MASK && (number == 153 || number == 167 || (number >= 160 && number <= 164) || (number >= 176 && number <= 191)))
                    {
                        evaluation += " MASK";
                    }
                }
                else
                {
                    evaluation = GetCommandName(command, data, null) + " = " + ((value == YES) ? "YES" : "INVALID ANSWER " + GetValue(value));
                }
            }

            public static void PrintBackwardFrameEvaluation(uint frame, uint previous_forward_frame, out string evaluation)
            {
                PrintBackwardFrameEvaluation(frame, previous_forward_frame, null, out evaluation);
            }
        }
    }
}
