using System;
using System.Collections.Generic;
using ProbitConstants.DALI.Constants2;

namespace ProbitConstants.DALI.Helper2
{
    /// <summary>Helpers for command elements of any type version (2 ... 7).</summary>
    public static class cDALIHelper
    {
        /// <summary>
        /// Builds the frame of a command. addresses holds the global address of each type version at
        /// its index (cAddressInformation2 at 2 ... cAddressInformation7 at 7).
        /// </summary>
        public static bool PreProcessCommand(ref cCommandElementBase command, object[] addresses)
        {
            if (command == null) { return false; }
            switch (command.GetCommandTypeVersion())
            {
                case 2: return cDALIHelper2.m_codec.PreProcessCommand((cCommandElement2)command, GetAddress<cAddressInformation2>(addresses, 2));
                case 3: return cDALIHelper3.m_codec.PreProcessCommand((cCommandElement3)command, GetAddress<cAddressInformation3>(addresses, 3));
                case 4: return cDALIHelper4.m_codec.PreProcessCommand((cCommandElement4)command, GetAddress<cAddressInformation4>(addresses, 4));
                case 5: return cDALIHelper5.m_codec.PreProcessCommand((cCommandElement5)command, GetAddress<cAddressInformation5>(addresses, 5));
                case 6: return cDALIHelper6.m_codec.PreProcessCommand((cCommandElement6)command, GetAddress<cAddressInformation6>(addresses, 6));
                case 7: return cDALIHelper7.m_codec.PreProcessCommand((cCommandElement7)command, GetAddress<cAddressInformation7>(addresses, 7));
            }
            return false;
        }

        private static T GetAddress<T>(object[] addresses, int index) where T : class
        {
            return (addresses != null && addresses.Length > index) ? addresses[index] as T : null;
        }

        public static ushort GetNumberOfTransmits(cCommandElementBase command)
        {
            switch (command.GetCommandTypeVersion())
            {
                case 2: return cDALIHelper2.GetNumberOfTransmits((cCommandElement2)command);
                case 3: return cDALIHelper3.GetNumberOfTransmits((cCommandElement3)command);
                case 4: return cDALIHelper4.GetNumberOfTransmits((cCommandElement4)command);
                case 5: return cDALIHelper5.GetNumberOfTransmits((cCommandElement5)command);
                case 6: return cDALIHelper6.GetNumberOfTransmits((cCommandElement6)command);
                case 7: return cDALIHelper7.GetNumberOfTransmits((cCommandElement7)command);
            }
            return 1;
        }

        /// <summary>Name, data and address of a command, e.g. "GOTO SCENE 1 to A5"; with_frame adds the frame.</summary>
        public static string GetSendCommandString(cCommandElementBase command, bool with_frame = false, object[] addresses = null)
        {
            if (command == null) { return ""; }
            string text;
            if (command.IsRawFrame()) { text = "FRAME"; }
            else
            {
                switch (command.GetCommandTypeVersion())
                {
                    case 2: { cCommandElement2 c = (cCommandElement2)command; text = cDALIHelper2.GetCommandName(c.m_command, c.m_additional_data) + To(c.m_address_info?.ToStringShort()); break; }
                    case 3: { cCommandElement3 c = (cCommandElement3)command; text = cDALIHelper3.GetCommandName(c.m_command, c.m_additional_data) + To(c.m_address_info?.ToStringShort()); break; }
                    case 4: { cCommandElement4 c = (cCommandElement4)command; text = cDALIHelper4.GetCommandName(c.m_command, c.m_additional_data) + To(c.m_address_info?.ToStringShort()); break; }
                    case 5: { cCommandElement5 c = (cCommandElement5)command; text = cDALIHelper5.GetCommandName(c.m_command, c.m_additional_data) + To(c.m_address_info?.ToStringShort()); break; }
                    case 6: { cCommandElement6 c = (cCommandElement6)command; text = cDALIHelper6.GetCommandName(c.m_command, c.m_additional_data) + To(c.m_address_info?.ToStringShort()); break; }
                    case 7: { cCommandElement7 c = (cCommandElement7)command; text = cDALIHelper7.GetCommandName(c.m_command, c.m_additional_data) + To(c.m_address_info?.ToStringShort()); break; }
                    default: text = "?"; break;
                }
            }
            if (with_frame && (command.m_preprocessed_data != null || (addresses != null && PreProcessCommand(ref command, addresses))))
            {
                text += " [" + GetHexPatternString(command.m_preprocessed_data, false) + "]";
            }
            return text;
        }

        private static string To(string address) { return string.IsNullOrEmpty(address) ? "" : " to " + address; }

        /// <summary>The frames the preprocessed commands send, one entry per command.</summary>
        public static List<cExpectedTransmitFrames> GetExpectedTransmitFrames(List<cCommandElementBase> commands)
        {
            List<cExpectedTransmitFrames> result = new List<cExpectedTransmitFrames>();
            foreach (cCommandElementBase command in commands)
            {
                if (command == null || command.m_preprocessed_data == null) { continue; }
                int count = command.m_preprocessed_data.m_number_of_transmits;
                uint[] frames = new uint[count];
                sbyte[] sizes = new sbyte[count];
                for (int i = 0; i < count; i++)
                {
                    frames[i] = (uint)command.m_preprocessed_data.m_frame;
                    sizes[i] = (sbyte)command.m_preprocessed_data.m_frame_size;
                }
                cExpectedTransmitFrames expected = new cExpectedTransmitFrames(frames, sizes, count);
                if (command.m_accept_exceptions != null)
                {
                    foreach (eExceptionType type in command.m_accept_exceptions)
                    {
                        if (type == eExceptionType.FRAME_ERROR || type == eExceptionType.STOP_BIT_ERROR || type == eExceptionType.violation3)
                        {
                            expected.m_frame_violation = true;
                            expected.m_frame_violation_counts_as = count;
                        }
                    }
                }
                result.Add(expected);
            }
            return result;
        }

        /// <summary>The frame as hex digits, or as bits (start bit first if included) when bits is set.</summary>
        public static string GetHexPatternString(cCommandElementBase.cPreprocessedData data, bool bits)
        {
            if (data == null) { return ""; }
            if (!bits) { return data.m_frame.ToString("X" + ((data.m_frame_size + 3) / 4)); }
            string text = "";
            int size = data.m_frame_size + (data.m_includes_start_bit ? 0 : 1);
            ulong frame = data.m_includes_start_bit ? data.m_frame : (data.m_frame | (1UL << data.m_frame_size));
            for (int i = size - 1; i >= 0; i--)
            {
                text += ((frame >> i) & 1) != 0 ? "1" : "0";
                if (i > 0 && i % 8 == 0) { text += " "; }
            }
            return text;
        }

        public static string GetValue(byte value)
        {
            return value.ToString() + " (0x" + value.ToString("X2") + ")";
        }

        /// <summary>A negative answer code (cDALIAnswer: DALI_NO, DALI_FRAMING_ERROR, ...) as its name (ON_OFF: OFF).</summary>
        public static string GetStringByValue(int? value, eStrFormat format)
        {
            if (value < 0)
            {
                System.Reflection.FieldInfo code = Array.Find(typeof(cDALIAnswer).GetFields(), f => f.IsLiteral && (int)f.GetRawConstantValue() == value);
                return (format == eStrFormat.ON_OFF) ? "OFF" : (code != null ? code.Name : value.ToString());
            }
            return GetStringByValueUInt(value.HasValue ? (uint?)(uint)value.Value : null, format);
        }

        /// <summary>null as "-", Hex as 0x.., ON_OFF as ON (non-zero) or OFF, AUTOMATIC as decimal.</summary>
        public static string GetStringByValueUInt(uint? value, eStrFormat format)
        {
            if (!value.HasValue) { return "-"; }
            switch (format)
            {
                case eStrFormat.Hex: return "0x" + value.Value.ToString("X2");
                case eStrFormat.ON_OFF: return (value.Value != 0) ? "ON" : "OFF";
            }
            return value.Value.ToString();
        }

        /// <summary>Version number byte (bits 7-2 major, bits 1-0 minor), e.g. 8 gives 2.0.</summary>
        public static double GetVersionNumber(int value)
        {
            return (value >> 2) + (value & 0x03) / 10.0;
        }
    }
}
