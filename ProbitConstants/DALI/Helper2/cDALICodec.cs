using System;
using System.Collections.Generic;
using System.Reflection;
using ProbitConstants.DALI.Constants2;

namespace ProbitConstants.DALI.Helper2
{
    public enum eStrFormat
    {
        AUTOMATIC,
        Hex,
        ON_OFF,
    }

    /// <summary>What a command needs and answers.</summary>
    public class cDALICommandMetaInfo
    {
        public bool use_address;
        public bool use_additional_data;
        public int? additional_data_min;
        public int? additional_data_max;
        public bool use_dtr0;
        public bool use_dtr1;
        public bool use_dtr2;
        public bool use_enable_device_type;
        public int? device_type;
        public bool is_query;
        public bool use_yes_no_query_answer;

        public void Init()
        {
            use_address = use_additional_data = use_dtr0 = use_dtr1 = use_dtr2 = use_enable_device_type = is_query = use_yes_no_query_answer = false;
            additional_data_min = additional_data_max = null;
            device_type = null;
        }
    }

    public class cDALICommand2MetaInfo : cDALICommandMetaInfo { }
    public class cDALICommand3MetaInfo : cDALICommandMetaInfo { }
    public class cDALICommand4MetaInfo : cDALICommandMetaInfo { }
    public class cDALICommand5MetaInfo : cDALICommandMetaInfo { }
    public class cDALICommand6MetaInfo : cDALICommandMetaInfo { }
    public class cDALICommand7MetaInfo : cDALICommandMetaInfo
    {
        public new long? additional_data_min { get { return base.additional_data_min; } }
        public new long? additional_data_max { get { return base.additional_data_max; } }
    }

    /// <summary>
    /// Builds and decodes the frames of one command type version; the numbered helpers
    /// (cDALIHelper2 ... cDALIHelper7) each use one of these.
    /// </summary>
    internal abstract class cDALICodec<TElement, TCommand, TData, TAddress, TMeta>
        where TElement : cCommandElement<TElement, TCommand, TData, TAddress>
        where TCommand : struct
        where TData : struct
        where TAddress : class
        where TMeta : cDALICommandMetaInfo
    {
        /// <summary>Frame of command, data and address; false if the command has no frame or the address is missing.</summary>
        internal abstract bool Encode(TCommand command, long? data, TAddress address, out ulong frame, out byte frame_size);

        /// <summary>Command, data and address of a frame; false if the frame is no command of this version.</summary>
        internal abstract bool Decode(ulong frame, int? device_type, out TCommand command, out long? data, out TAddress address);

        internal abstract void FillMetaInfo(TCommand command, TMeta meta);

        internal abstract string GetAddressText(TAddress address);

        internal abstract TElement CreateElement(TCommand command, long? data, TAddress address);

        /// <summary>True if the address is to be taken from the global address.</summary>
        internal abstract bool UsesGlobal(TAddress address);

        internal virtual bool IsSentTwice(TCommand command) { return false; }

        internal bool GetCommandMetaInfo(TCommand command, ref TMeta meta)
        {
            if (!Enum.IsDefined(typeof(TCommand), command)) { return false; }
            if (meta == null) { meta = Activator.CreateInstance<TMeta>(); }
            meta.Init();
            FillMetaInfo(command, meta);
            return true;
        }

        internal bool PreProcessCommand(TElement element, TAddress global_address)
        {
            if (element == null) { return false; }
            if (element.IsRawFrame()) { return true; }
            TAddress address = (element.m_address_info == null || UsesGlobal(element.m_address_info)) ? global_address : element.m_address_info;
            ulong frame;
            byte frame_size;
            long? data = element.m_additional_data.HasValue ? (long?)Convert.ToInt64(element.m_additional_data.Value) : null;
            if (!Encode(element.m_command, data, address, out frame, out frame_size))
            {
                element.m_preprocessed_data = null;
                return false;
            }
            element.m_preprocessed_data = new cCommandElementBase.cPreprocessedData();
            element.m_preprocessed_data.m_frame = frame;
            element.m_preprocessed_data.m_frame_size = frame_size;
            element.m_preprocessed_data.m_includes_start_bit = false;
            element.m_preprocessed_data.m_number_of_transmits = GetNumberOfTransmits(element);
            return true;
        }

        internal ushort GetNumberOfTransmits(TElement element)
        {
            if (element.m_transmit_info != null && element.m_transmit_info.m_number_of_transmits.HasValue) { return element.m_transmit_info.m_number_of_transmits.Value; }
            if (element.IsRawFrame()) { return element.m_preprocessed_data.m_number_of_transmits; }
            return (ushort)(IsSentTwice(element.m_command) ? 2 : 1);
        }

        internal bool GetCommandFromFrame(ulong frame, int? device_type, out TElement element)
        {
            TCommand command;
            long? data;
            TAddress address;
            element = null;
            if (!Decode(frame, device_type, out command, out data, out address)) { return false; }
            element = CreateElement(command, data, address);
            return true;
        }

        private Dictionary<TCommand, string> m_command_names;

        /// <summary>Name of the command: of the names a value carries, the one declared first.</summary>
        internal string GetCommandName(TCommand command, long? data)
        {
            if (m_command_names == null)
            {
                Dictionary<TCommand, string> names = new Dictionary<TCommand, string>();
                foreach (FieldInfo field in typeof(TCommand).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (!names.ContainsKey((TCommand)field.GetValue(null))) { names.Add((TCommand)field.GetValue(null), field.Name); }
                }
                m_command_names = names;
            }
            string name;
            if (!m_command_names.TryGetValue(command, out name)) { return "COMMAND " + Convert.ToInt64(command); }
            name = name.Replace('_', ' ');
            if (data.HasValue) { name += " (" + data.Value + ")"; }
            return name;
        }

        internal void PrintForwardFrame(ulong frame, int? device_type, out string address, out string data)
        {
            TCommand command;
            long? value;
            TAddress address_info;
            if (Decode(frame, device_type, out command, out value, out address_info))
            {
                address = GetAddressText(address_info);
                data = GetCommandName(command, value);
            }
            else
            {
                address = "";
                data = "0x" + frame.ToString("X");
            }
        }

        internal void PrintBackwardFrame(ulong frame, out string hex, out string text)
        {
            byte value = (byte)(frame & 0xFF);
            hex = "0x" + value.ToString("X2");
            text = value.ToString();
        }

        /// <summary>"COMMAND = value" for the answer to the forward frame: YES/NO for yes/no queries.</summary>
        internal string PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, int? device_type)
        {
            TCommand command;
            long? data;
            TAddress address;
            byte value = (byte)(backward_frame & 0xFF);
            if (!Decode(forward_frame, device_type, out command, out data, out address)) { return "0x" + value.ToString("X2"); }
            TMeta meta = null;
            GetCommandMetaInfo(command, ref meta);
            if (meta.use_yes_no_query_answer) { return GetCommandName(command, data) + " = " + ((value == 0xFF) ? "YES" : "INVALID (" + value + ")"); }
            return GetCommandName(command, data) + " = " + cDALIHelper.GetValue(value);
        }

        internal List<TCommand> GetDALICommandList(bool with_bench_entries)
        {
            List<TCommand> list = new List<TCommand>();
            foreach (TCommand command in Enum.GetValues(typeof(TCommand)))
            {
                if (list.Contains(command)) { continue; }
                ulong frame;
                byte size;
                if (with_bench_entries || Encode(command, 0, CreateAnyAddress(), out frame, out size)) { list.Add(command); }
            }
            return list;
        }

        internal abstract TAddress CreateAnyAddress();

        internal string GetExpectedRange(TCommand command)
        {
            TMeta meta = null;
            if (!GetCommandMetaInfo(command, ref meta)) { return "?"; }
            if (meta.use_yes_no_query_answer) { return "YES / NO"; }
            if (meta.is_query) { return "0..255"; }
            return "no answer";
        }

        /// <summary>Throws cTestsequenceException if the result is not what the command lets answer, unless accepted.</summary>
        internal void CheckAnswerException(TCommand command, ProbitConstants.DALI.Constants.sDRSResult result, eExceptionType[] accept)
        {
            TMeta meta = null;
            GetCommandMetaInfo(command, ref meta);
            Func<eExceptionType, bool> accepted = e => accept != null && Array.IndexOf(accept, e) >= 0;
            string name = GetCommandName(command, null);
            if (result.IsError())
            {
                if (!accepted(eExceptionType.Error)) { throw new cTestsequenceException(name + ": interface error (" + result.GetResult() + ")"); }
                return;
            }
            if (result.IsAnswerFramingError())
            {
                // several answers at once: the answer YES of a yes/no query
                if (meta != null && meta.use_yes_no_query_answer) { return; }
                if (!accepted(eExceptionType.FRAMING_ERROR) && !accepted(eExceptionType.FRAME_ERROR) && !accepted(eExceptionType.violation3)) { throw new cTestsequenceException(name + ": framing error"); }
                return;
            }
            if (result.IsAnswerTimeout())
            {
                if (meta != null && meta.is_query && !meta.use_yes_no_query_answer && !accepted(eExceptionType.noAnswer) && !accepted(eExceptionType.MISSING))
                {
                    throw new cTestsequenceException(name + ": no answer");
                }
                return;
            }
            if (meta == null || !meta.is_query)
            {
                if (!accepted(eExceptionType.INDEPENDENT)) { throw new cTestsequenceException(name + ": unexpected answer " + result.GetAnswer()); }
                return;
            }
            if (meta.use_yes_no_query_answer && result.GetAnswer() != 0xFF && !accepted(eExceptionType.INDEPENDENT))
            {
                throw new cTestsequenceException(name + ": answer " + result.GetAnswer() + " is neither YES nor NO");
            }
        }
    }

    /// <summary>Address and instance bytes (IEC 62386-102/103).</summary>
    internal static class cAddressBytes
    {
        /// <summary>Control gear address byte with selector bit 0: 0AAAAAA0, 100GGGG0, 11111110, 11111100.</summary>
        internal static bool Gear(eDeviceAddressType? type, int? value, out byte address)
        {
            address = 0;
            if (!type.HasValue) { return false; }
            switch (type.Value)
            {
                case eDeviceAddressType.SHORT_ADDRESS:
                case eDeviceAddressType.LOGICAL_UNIT:
                    if (!value.HasValue || value.Value < 0 || value.Value > 63) { return false; }
                    address = (byte)(value.Value << 1);
                    return true;
                case eDeviceAddressType.GROUP_ADDRESS:
                    if (!value.HasValue || value.Value < 0 || value.Value > 15) { return false; }
                    address = (byte)(0x80 | (value.Value << 1));
                    return true;
                case eDeviceAddressType.None:   // no address set (a preamble's default): all gear on the bus
                case eDeviceAddressType.BROADCAST:
                case eDeviceAddressType.BROADCAST_DIRECT:
                    address = 0xFE;
                    return true;
                case eDeviceAddressType.BROADCAST_UNADDRESSED:
                    address = 0xFC;
                    return true;
            }
            return false;
        }

        /// <summary>Control device address byte: 0AAAAAA1, 10GGGGG1 (groups 0-31), 11111111, 11111101.</summary>
        internal static bool Device(eDeviceAddressType? type, int? value, out byte address)
        {
            address = 0;
            if (type == eDeviceAddressType.GROUP_ADDRESS)
            {
                if (!value.HasValue || value.Value < 0 || value.Value > 31) { return false; }
                address = (byte)(0x81 | (value.Value << 1));
                return true;
            }
            if (!Gear(type, value, out address)) { return false; }
            address |= 0x01;
            return true;
        }

        /// <summary>Decodes an address byte; S (selector bit) is bit 0.</summary>
        internal static void Decode(byte address, bool device, out eDeviceAddressType type, out int? value)
        {
            value = null;
            if ((address & 0xFE) == 0xFE) { type = eDeviceAddressType.BROADCAST; }
            else if ((address & 0xFE) == 0xFC) { type = eDeviceAddressType.BROADCAST_UNADDRESSED; }
            else if ((address & 0x80) == 0) { type = eDeviceAddressType.SHORT_ADDRESS; value = (address >> 1) & 0x3F; }
            else { type = eDeviceAddressType.GROUP_ADDRESS; value = (address >> 1) & (device ? 0x1F : 0x0F); }
        }

        internal static bool IsSpecial16(byte address) { return (address & 0xE1) == 0xA1 || (address & 0xE1) == 0xC1; }

        internal static bool Instance(eInstanceAddressType? type, int? value, out byte instance)
        {
            instance = 0;
            switch (type)
            {
                case eInstanceAddressType.INSTANCE_NUMBER: instance = (byte)((value ?? 0) & 0x1F); return value.HasValue;
                case eInstanceAddressType.INSTANCE_GROUP: instance = (byte)(0x80 | ((value ?? 0) & 0x1F)); return value.HasValue;
                case eInstanceAddressType.INSTANCE_TYPE: instance = (byte)(0xC0 | ((value ?? 0) & 0x1F)); return value.HasValue;
                case eInstanceAddressType.INSTANCE_BROADCAST: instance = 0xFF; return true;
            }
            return false;
        }

        internal static bool Feature(eFeatureAddressType? type, int? value, out byte instance)
        {
            instance = 0;
            switch (type)
            {
                case eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER: instance = (byte)(0x20 | ((value ?? 0) & 0x1F)); return value.HasValue;
                case eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP: instance = (byte)(0xA0 | ((value ?? 0) & 0x1F)); return value.HasValue;
                case eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE: instance = (byte)(0x60 | ((value ?? 0) & 0x1F)); return value.HasValue;
                case eFeatureAddressType.FEATURE_ON_INSTANCE_BROADCAST_LEVEL:
                case eFeatureAddressType.FEATURE_BROADCAST: instance = 0xFC; return true;
                case eFeatureAddressType.FEATURE_ON_DEVICE_LEVEL: instance = 0xFD; return true;
            }
            return false;
        }

        internal static bool IsInstanceByte(byte instance) { return instance < 0x20 || (instance & 0xE0) == 0x80 || (instance & 0xE0) == 0xC0 || instance == 0xFF; }

        internal static bool IsFeatureByte(byte instance) { return (instance & 0xE0) == 0x20 || (instance & 0xE0) == 0xA0 || (instance & 0xE0) == 0x60 || instance == 0xFC || instance == 0xFD; }
    }
}
