using System;
using ProbitConstants.DALI.Constants2;

namespace ProbitConstants.DALI.Helper2
{
    /// <summary>IEC 62386-102 control gear: 16 bit frames.</summary>
    internal class cCodec2 : cDALICodec<cCommandElement2, eDALICommand2, int, cAddressInformation2, cDALICommand2MetaInfo>
    {
        internal static int GetDeviceType(int command) { return (command >= 0x1000 && command < 0xF000) ? (command >> 12) - 1 : -1; }

        internal override bool Encode(eDALICommand2 command, long? data, cAddressInformation2 address, out ulong frame, out byte frame_size)
        {
            int value = (int)command;
            frame = 0;
            frame_size = 16;
            if ((value & 0xFF00) == 0x100)
            {
                frame = (ulong)(((value & 0xFF) << 8) | (int)((data ?? 0) & 0xFF));
                return true;
            }
            byte address_byte;
            if (value >= 0xF000 || address == null || !cAddressBytes.Gear(address.m_device_address_type, address.m_device_address_value, out address_byte)) { return false; }
            if (value == 0x200)
            {
                if (!data.HasValue) { return false; }
                frame = (ulong)((address_byte << 8) | (int)(data.Value & 0xFF));
            }
            else
            {
                frame = (ulong)(((address_byte | 0x01) << 8) | (value & 0xFF));
            }
            return true;
        }

        internal override bool Decode(ulong frame, int? device_type, out eDALICommand2 command, out long? data, out cAddressInformation2 address)
        {
            byte address_byte = (byte)((frame >> 8) & 0xFF);
            byte second = (byte)(frame & 0xFF);
            int value;
            data = null;
            address = null;
            if (cAddressBytes.IsSpecial16(address_byte))
            {
                value = 0x100 | address_byte;
                data = second;
            }
            else
            {
                eDeviceAddressType type;
                int? address_value;
                cAddressBytes.Decode(address_byte, false, out type, out address_value);
                address = new cAddressInformation2(type, address_value);
                if ((address_byte & 0x01) == 0)
                {
                    value = 0x200;
                    data = second;
                }
                else
                {
                    value = second;
                    if (second >= 224 && second <= 254 && device_type.HasValue && Enum.IsDefined(typeof(eDALICommand2), 0x1000 * (device_type.Value + 1) + second))
                    {
                        value = 0x1000 * (device_type.Value + 1) + second;
                    }
                }
            }
            command = (eDALICommand2)value;
            return Enum.IsDefined(typeof(eDALICommand2), command);
        }

        internal override void FillMetaInfo(eDALICommand2 command, cDALICommand2MetaInfo meta)
        {
            int value = (int)command;
            int opcode = value & 0xFF;
            if ((value & 0xFF00) == 0x100)
            {
                switch (opcode)
                {
                    case 0xA3: case 0xA5: case 0xB1: case 0xB3: case 0xB5: case 0xB7: case 0xB9: case 0xC1: case 0xC3: case 0xC5: case 0xC7: case 0xC9:
                        meta.use_additional_data = true;
                        meta.additional_data_min = 0;
                        meta.additional_data_max = 255;
                        break;
                }
                meta.is_query = opcode == 0xA9 || opcode == 0xB9 || opcode == 0xBB || opcode == 0xC7;
                meta.use_yes_no_query_answer = opcode == 0xA9 || opcode == 0xB9;
                meta.use_dtr0 = meta.use_dtr1 = opcode == 0xC7 || opcode == 0xC9;
                return;
            }
            if (value >= 0xF000) { return; }
            meta.use_address = true;
            if (value == 0x200)
            {
                meta.use_additional_data = true;
                meta.additional_data_min = 0;
                meta.additional_data_max = 255;
                return;
            }
            int device_type = GetDeviceType(value);
            if (device_type >= 0)
            {
                meta.use_enable_device_type = true;
                meta.device_type = device_type;
                meta.is_query = GetCommandName(command, null).Contains("QUERY");
                meta.use_yes_no_query_answer = device_type == 6 && opcode >= 242 && opcode <= 251;
                return;
            }
            meta.use_dtr0 = opcode == 35 || opcode == 36 || (opcode >= 42 && opcode <= 48) || (opcode >= 64 && opcode <= 79) || opcode == 128 || opcode == 197;
            meta.use_dtr1 = opcode == 197;
            meta.is_query = opcode >= 144;
            meta.use_yes_no_query_answer = (opcode >= 145 && opcode <= 150) || opcode == 155 || opcode == 170;
        }

        internal override bool IsSentTwice(eDALICommand2 command)
        {
            int value = (int)command;
            return (value >= 32 && value <= 129) || value == 0x1A5 || value == 0x1A7;
        }

        internal override string GetAddressText(cAddressInformation2 address) { return (address == null) ? "" : address.ToStringShort(); }

        internal override cCommandElement2 CreateElement(eDALICommand2 command, long? data, cAddressInformation2 address) { return new cCommandElement2(command, (int?)data, address); }

        internal override bool UsesGlobal(cAddressInformation2 address) { return address.m_device_address_type == eDeviceAddressType.USE_GLOBAL; }

        internal override cAddressInformation2 CreateAnyAddress() { return new cAddressInformation2(eDeviceAddressType.BROADCAST); }
    }

    /// <summary>IEC 62386-103 device commands: 24 bit frames, instance byte 0xFE; specials 0xC1 + code + data.</summary>
    internal class cCodec3 : cDALICodec<cCommandElement3, eDALICommand3, int, cAddressInformation3, cDALICommand3MetaInfo>
    {
        internal override bool Encode(eDALICommand3 command, long? data, cAddressInformation3 address, out ulong frame, out byte frame_size)
        {
            int value = (int)command;
            frame = 0;
            frame_size = 24;
            if ((value & 0xFF00) == 0x100)
            {
                frame = (ulong)((0xC1 << 16) | ((value & 0xFF) << 8) | (int)((data ?? 0) & 0xFF));
                return true;
            }
            byte address_byte;
            if (value >= 0x100 || address == null || !cAddressBytes.Device(address.m_device_address_type, address.m_device_address_value, out address_byte)) { return false; }
            frame = (ulong)((address_byte << 16) | (0xFE << 8) | value);
            return true;
        }

        internal override bool Decode(ulong frame, int? device_type, out eDALICommand3 command, out long? data, out cAddressInformation3 address)
        {
            byte address_byte = (byte)((frame >> 16) & 0xFF);
            byte instance = (byte)((frame >> 8) & 0xFF);
            data = null;
            address = null;
            if (address_byte == 0xC1)
            {
                command = (eDALICommand3)(0x100 | instance);
                data = (long)(frame & 0xFF);
            }
            else
            {
                command = (eDALICommand3)(frame & 0xFF);
                if ((address_byte & 0x01) == 0 || instance != 0xFE) { return false; }
                eDeviceAddressType type;
                int? value;
                cAddressBytes.Decode(address_byte, true, out type, out value);
                address = new cAddressInformation3(type, value);
            }
            return Enum.IsDefined(typeof(eDALICommand3), command);
        }

        internal override void FillMetaInfo(eDALICommand3 command, cDALICommand3MetaInfo meta)
        {
            int value = (int)command;
            if ((value & 0xFF00) == 0x100)
            {
                int code = value & 0xFF;
                meta.use_additional_data = code == 0x01 || (code >= 0x05 && code <= 0x09) || code == 0x20 || code == 0x21 || (code >= 0x30 && code <= 0x32);
                if (meta.use_additional_data) { meta.additional_data_min = 0; meta.additional_data_max = 255; }
                meta.is_query = code == 0x03 || code == 0x09 || code == 0x0A || code == 0x20;
                meta.use_yes_no_query_answer = code == 0x03 || code == 0x09;
                return;
            }
            if (value >= 0x100) { return; }
            meta.use_address = true;
            meta.use_dtr0 = value == 0x11 || value == 0x14 || value == 0x18 || value == 0x3C;
            meta.use_dtr1 = (value >= 0x19 && value <= 0x1C) || value == 0x3C;
            meta.use_dtr2 = value >= 0x19 && value <= 0x1C;
            meta.is_query = value >= 0x30;
            meta.use_yes_no_query_answer = value == 0x33 || value == 0x3D || value == 0x40 || value == 0x45 || value == 0x48 || value == 0x49;
        }

        internal override bool IsSentTwice(eDALICommand3 command)
        {
            int value = (int)command;
            return (value >= 0x10 && value <= 0x21) || value == 0x101 || value == 0x102;
        }

        internal override string GetAddressText(cAddressInformation3 address) { return (address == null) ? "" : address.ToStringShort(); }

        internal override cCommandElement3 CreateElement(eDALICommand3 command, long? data, cAddressInformation3 address) { return new cCommandElement3(command, (int?)data, address); }

        internal override bool UsesGlobal(cAddressInformation3 address) { return address.m_device_address_type == eDeviceAddressType.USE_GLOBAL; }

        internal override cAddressInformation3 CreateAnyAddress() { return new cAddressInformation3(eDeviceAddressType.BROADCAST); }
    }

    /// <summary>IEC 62386-103 instance commands: address byte, instance byte, opcode.</summary>
    internal class cCodec4 : cDALICodec<cCommandElement4, eDALICommand4, int, cAddressInformation4, cDALICommand4MetaInfo>
    {
        internal override bool Encode(eDALICommand4 command, long? data, cAddressInformation4 address, out ulong frame, out byte frame_size)
        {
            byte address_byte, instance;
            frame = 0;
            frame_size = 24;
            if (address == null || !cAddressBytes.Device(address.m_device_address_type, address.m_device_address_value, out address_byte)) { return false; }
            if (!cAddressBytes.Instance(address.m_instance_address_type, address.m_instance_address_value, out instance)) { return false; }
            frame = (ulong)((address_byte << 16) | (instance << 8) | ((int)command & 0xFF));
            return true;
        }

        internal override bool Decode(ulong frame, int? device_type, out eDALICommand4 command, out long? data, out cAddressInformation4 address)
        {
            byte address_byte = (byte)((frame >> 16) & 0xFF);
            byte instance = (byte)((frame >> 8) & 0xFF);
            command = (eDALICommand4)(frame & 0xFF);
            data = null;
            address = null;
            if ((address_byte & 0x01) == 0 || address_byte == 0xC1 || !cAddressBytes.IsInstanceByte(instance)) { return false; }
            eDeviceAddressType type;
            int? value;
            cAddressBytes.Decode(address_byte, true, out type, out value);
            eInstanceAddressType instance_type = (instance == 0xFF) ? eInstanceAddressType.INSTANCE_BROADCAST : (instance < 0x20) ? eInstanceAddressType.INSTANCE_NUMBER : ((instance & 0xE0) == 0x80) ? eInstanceAddressType.INSTANCE_GROUP : eInstanceAddressType.INSTANCE_TYPE;
            address = new cAddressInformation4(type, value, instance_type, (instance == 0xFF) ? (int?)null : instance & 0x1F);
            return Enum.IsDefined(typeof(eDALICommand4), command);
        }

        internal override void FillMetaInfo(eDALICommand4 command, cDALICommand4MetaInfo meta)
        {
            int value = (int)command;
            meta.use_address = true;
            meta.is_query = value >= 0x80;
            meta.use_yes_no_query_answer = value == 0x86;
            meta.use_dtr0 = value >= 0x61 && value <= 0x68;
        }

        internal override string GetAddressText(cAddressInformation4 address) { return (address == null) ? "" : address.ToStringShort(); }

        internal override cCommandElement4 CreateElement(eDALICommand4 command, long? data, cAddressInformation4 address) { return new cCommandElement4(command, (int?)data, address); }

        internal override bool UsesGlobal(cAddressInformation4 address) { return address.m_device_address_type == eDeviceAddressType.USE_GLOBAL; }

        internal override cAddressInformation4 CreateAnyAddress() { return new cAddressInformation4(eDeviceAddressType.BROADCAST, null, eInstanceAddressType.INSTANCE_BROADCAST, null); }
    }

    /// <summary>IEC 62386-103 feature commands: address byte, feature instance byte, opcode.</summary>
    internal class cCodec5 : cDALICodec<cCommandElement5, eDALICommand5, int, cAddressInformation5, cDALICommand5MetaInfo>
    {
        internal override bool Encode(eDALICommand5 command, long? data, cAddressInformation5 address, out ulong frame, out byte frame_size)
        {
            byte address_byte, instance;
            frame = 0;
            frame_size = 24;
            if (address == null || !cAddressBytes.Device(address.m_device_address_type, address.m_device_address_value, out address_byte)) { return false; }
            if (!cAddressBytes.Feature(address.m_feature_address_type, address.m_feature_address_value, out instance)) { return false; }
            frame = (ulong)((address_byte << 16) | (instance << 8) | ((int)command & 0xFF));
            return true;
        }

        internal override bool Decode(ulong frame, int? device_type, out eDALICommand5 command, out long? data, out cAddressInformation5 address)
        {
            byte address_byte = (byte)((frame >> 16) & 0xFF);
            byte instance = (byte)((frame >> 8) & 0xFF);
            command = (eDALICommand5)(frame & 0xFF);
            data = null;
            address = null;
            if ((address_byte & 0x01) == 0 || address_byte == 0xC1 || !cAddressBytes.IsFeatureByte(instance)) { return false; }
            eDeviceAddressType type;
            int? value;
            cAddressBytes.Decode(address_byte, true, out type, out value);
            eFeatureAddressType feature_type = (instance == 0xFC) ? eFeatureAddressType.FEATURE_ON_INSTANCE_BROADCAST_LEVEL : (instance == 0xFD) ? eFeatureAddressType.FEATURE_ON_DEVICE_LEVEL :
                ((instance & 0xE0) == 0x20) ? eFeatureAddressType.FEATURE_ON_INSTANCE_NUMBER : ((instance & 0xE0) == 0xA0) ? eFeatureAddressType.FEATURE_ON_INSTANCE_GROUP : eFeatureAddressType.FEATURE_ON_INSTANCE_TYPE;
            address = new cAddressInformation5(type, value, feature_type, (instance >= 0xFC) ? (int?)null : instance & 0x1F);
            return true;
        }

        internal override void FillMetaInfo(eDALICommand5 command, cDALICommand5MetaInfo meta)
        {
            meta.use_address = true;
            meta.is_query = ((int)command & 0xFF) >= 0x80;
        }

        internal override string GetAddressText(cAddressInformation5 address) { return (address == null) ? "" : address.ToStringShort(); }

        internal override cCommandElement5 CreateElement(eDALICommand5 command, long? data, cAddressInformation5 address) { return new cCommandElement5(command, (int?)data, address); }

        internal override bool UsesGlobal(cAddressInformation5 address) { return address.m_device_address_type == eDeviceAddressType.USE_GLOBAL; }

        internal override cAddressInformation5 CreateAnyAddress() { return new cAddressInformation5(eDeviceAddressType.BROADCAST, null, eFeatureAddressType.FEATURE_BROADCAST, null); }
    }

    /// <summary>
    /// IEC 62386-103 event frames (bit 16 = 0): bits 23-17 the source (0AAAAAA short address,
    /// 10GGGGG device group, 11GGGGG instance group), bit 15 = 1 when bits 14-10 are an instance
    /// number, else an instance group/type, bits 9-0 the event information (additional data).
    /// </summary>
    internal class cCodec6 : cDALICodec<cCommandElement6, eDALICommand6, int, cAddressInformation6, cDALICommand6MetaInfo>
    {
        internal override bool Encode(eDALICommand6 command, long? data, cAddressInformation6 address, out ulong frame, out byte frame_size)
        {
            frame = 0;
            frame_size = 24;
            if (address == null) { return false; }
            int value_1 = (address.m_event_address_value_1 ?? 0) & 0x3F;
            int value_2 = (address.m_event_address_value_2 ?? 0) & 0x1F;
            int source;
            switch (address.m_event_address_type)
            {
                case eEventAddressType.SHORT_ADDRESS_INSTANCE_NUMBER: source = (value_1 << 1) << 16 | 0x8000 | value_2 << 10; break;
                case eEventAddressType.SHORT_ADDRESS_INSTANCE_GROUP: source = (value_1 << 1) << 16 | value_2 << 10; break;
                case eEventAddressType.GROUP_INSTANCE_GROUP: source = (0x80 | (value_1 & 0x1F) << 1) << 16 | value_2 << 10; break;
                case eEventAddressType.INSTANCE_GROUP_INSTANCE_NUMBER: source = (0xC0 | (value_1 & 0x1F) << 1) << 16 | 0x8000 | value_2 << 10; break;
                case eEventAddressType.INSTANCE_GROUP_INSTANCE_GROUP: source = (0xC0 | (value_1 & 0x1F) << 1) << 16 | value_2 << 10; break;
                case eEventAddressType.VALUE: frame = (ulong)(address.m_event_address_value_1 ?? 0) & 0xFFFFFF; return true;
                default: return false;
            }
            frame = (ulong)(source | (int)((data ?? 0) & 0x3FF));
            return true;
        }

        internal override bool Decode(ulong frame, int? device_type, out eDALICommand6 command, out long? data, out cAddressInformation6 address)
        {
            int source = (int)((frame >> 17) & 0x7F);
            bool instance_number = (frame & 0x8000) != 0;
            int value_2 = (int)((frame >> 10) & 0x1F);
            command = default(eDALICommand6);
            data = (long)(frame & 0x3FF);
            address = null;
            if ((frame & 0x10000) != 0) { return false; }
            if ((source & 0x40) == 0) { address = new cAddressInformation6(instance_number ? eEventAddressType.SHORT_ADDRESS_INSTANCE_NUMBER : eEventAddressType.SHORT_ADDRESS_INSTANCE_GROUP, source & 0x3F, value_2); }
            else if ((source & 0x20) == 0) { address = new cAddressInformation6(eEventAddressType.GROUP_INSTANCE_GROUP, source & 0x1F, value_2); }
            else { address = new cAddressInformation6(instance_number ? eEventAddressType.INSTANCE_GROUP_INSTANCE_NUMBER : eEventAddressType.INSTANCE_GROUP_INSTANCE_GROUP, source & 0x1F, value_2); }
            return true;
        }

        internal override void FillMetaInfo(eDALICommand6 command, cDALICommand6MetaInfo meta)
        {
            meta.use_address = true;
            meta.use_additional_data = true;
            meta.additional_data_min = 0;
            meta.additional_data_max = 0x3FF;
        }

        internal override string GetAddressText(cAddressInformation6 address) { return (address == null) ? "" : address.ToStringShort(); }

        internal override cCommandElement6 CreateElement(eDALICommand6 command, long? data, cAddressInformation6 address) { return new cCommandElement6(command, (int?)data, address); }

        internal override bool UsesGlobal(cAddressInformation6 address) { return address.m_event_address_type == eEventAddressType.NoEventAddress; }

        internal override cAddressInformation6 CreateAnyAddress() { return new cAddressInformation6(eEventAddressType.SHORT_ADDRESS_INSTANCE_NUMBER, 0, 0); }
    }

    /// <summary>IEC 62386-105 commands: 16 bit to control gear, 24 bit (instance byte 0xFE) to control devices.</summary>
    internal class cCodec7 : cDALICodec<cCommandElement7, eDALICommand7, long, cAddressInformation7, cDALICommand7MetaInfo>
    {
        internal override bool Encode(eDALICommand7 command, long? data, cAddressInformation7 address, out ulong frame, out byte frame_size)
        {
            frame = 0;
            frame_size = 16;
            if (address == null || !address.m_device_address_type.HasValue) { return false; }
            int opcode = (int)command & 0xFF;
            byte address_byte;
            switch (address.m_device_address_type.Value)
            {
                case eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR:
                case eDevice105AddressType.BROADCAST_CONTROL_GEAR:
                case eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_GEAR:
                    if (!cAddressBytes.Gear(ToDevice(address.m_device_address_type.Value), address.m_device_address_value, out address_byte)) { return false; }
                    frame = (ulong)(((address_byte | 0x01) << 8) | opcode);
                    return true;
                case eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE:
                case eDevice105AddressType.BROADCAST_CONTROL_DEVICE:
                case eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_DEVICE:
                    if (!cAddressBytes.Device(ToDevice(address.m_device_address_type.Value), address.m_device_address_value, out address_byte)) { return false; }
                    frame = (ulong)((address_byte << 16) | (0xFE << 8) | opcode);
                    frame_size = 24;
                    return true;
            }
            return false;
        }

        private static eDeviceAddressType ToDevice(eDevice105AddressType type)
        {
            switch (type)
            {
                case eDevice105AddressType.BROADCAST_CONTROL_GEAR: case eDevice105AddressType.BROADCAST_CONTROL_DEVICE: return eDeviceAddressType.BROADCAST;
                case eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_GEAR: case eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_DEVICE: return eDeviceAddressType.BROADCAST_UNADDRESSED;
            }
            return eDeviceAddressType.SHORT_ADDRESS;
        }

        internal override bool Decode(ulong frame, int? device_type, out eDALICommand7 command, out long? data, out cAddressInformation7 address)
        {
            bool device = frame > 0xFFFF;
            byte address_byte = (byte)((frame >> (device ? 16 : 8)) & 0xFF);
            command = (eDALICommand7)(frame & 0xFF);
            data = null;
            eDeviceAddressType type;
            int? value;
            cAddressBytes.Decode(address_byte, device, out type, out value);
            eDevice105AddressType type_105 = (type == eDeviceAddressType.BROADCAST) ? (device ? eDevice105AddressType.BROADCAST_CONTROL_DEVICE : eDevice105AddressType.BROADCAST_CONTROL_GEAR) :
                (type == eDeviceAddressType.BROADCAST_UNADDRESSED) ? (device ? eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_DEVICE : eDevice105AddressType.BROADCAST_UNADDRESSED_CONTROL_GEAR) :
                (device ? eDevice105AddressType.SHORT_ADDRESS_CONTROL_DEVICE : eDevice105AddressType.SHORT_ADDRESS_CONTROL_GEAR);
            address = new cAddressInformation7(type_105, value);
            return (address_byte & 0x01) == 1 && type != eDeviceAddressType.GROUP_ADDRESS && (!device || ((frame >> 8) & 0xFF) == 0xFE);
        }

        internal override void FillMetaInfo(eDALICommand7 command, cDALICommand7MetaInfo meta)
        {
            meta.use_address = true;
        }

        internal override string GetAddressText(cAddressInformation7 address) { return (address == null) ? "" : address.ToStringShort(); }

        internal override cCommandElement7 CreateElement(eDALICommand7 command, long? data, cAddressInformation7 address) { return new cCommandElement7(command, data, address); }

        internal override bool UsesGlobal(cAddressInformation7 address) { return address.m_device_address_type == eDevice105AddressType.USE_GLOBAL; }

        internal override cAddressInformation7 CreateAnyAddress() { return new cAddressInformation7(eDevice105AddressType.BROADCAST_CONTROL_GEAR); }
    }
}
