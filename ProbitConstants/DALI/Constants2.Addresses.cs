using System;
using System.ComponentModel;
using System.Linq;
using System.Globalization;

namespace ProbitConstants.DALI.Constants2
{
    /// <summary>Idle times (us) around the loops of a session and how often a frame is sent; null: the default.</summary>
    public class cTransmitInformation
    {
        public uint? m_min_idle_time_before_first_session_loop;
        public uint? m_min_idle_time_before_other_session_loops;
        public uint? m_min_idle_time_after_last_session_loop;
        public uint? m_min_idle_time_after_other_session_loops;
        public ushort? m_number_of_transmits;

        public cTransmitInformation(uint? min_idle_time_before_first_session_loop, uint? min_idle_time_before_other_session_loops, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, int? number_of_transmits = null)
        {
            m_min_idle_time_before_first_session_loop = min_idle_time_before_first_session_loop;
            m_min_idle_time_before_other_session_loops = min_idle_time_before_other_session_loops;
            m_min_idle_time_after_last_session_loop = min_idle_time_after_last_session_loop;
            m_min_idle_time_after_other_session_loops = min_idle_time_after_other_session_loops;
            m_number_of_transmits = (ushort?)number_of_transmits;
        }

        public cTransmitInformation(ushort? number_of_transmits)
        {
            m_number_of_transmits = number_of_transmits;
        }

        public cTransmitInformation GetCopy() { return (cTransmitInformation)MemberwiseClone(); }
    }

    /// <summary>Address of a control gear command (IEC 62386-102).</summary>
    public class cAddressInformation2
    {
        public eDeviceAddressType? m_device_address_type;
        public int? m_device_address_value;

        public cAddressInformation2(eDeviceAddressType? device_address_type, int? device_address_value = null)
        {
            m_device_address_type = device_address_type;
            m_device_address_value = device_address_value;
        }

        public cAddressInformation2(cAddressInformation2 other)
        {
            if (other != null)
            {
                m_device_address_type = other.m_device_address_type;
                m_device_address_value = other.m_device_address_value;
            }
        }

        public string ToStringShort() { return cAddressText.Device(m_device_address_type, m_device_address_value); }
    }

    /// <summary>Address of a control device command (IEC 62386-103).</summary>
    public class cAddressInformation3
    {
        public eDeviceAddressType? m_device_address_type;
        public int? m_device_address_value;

        public cAddressInformation3(eDeviceAddressType? device_address_type, int? device_address_value = null)
        {
            m_device_address_type = device_address_type;
            m_device_address_value = device_address_value;
        }

        public cAddressInformation3(cAddressInformation3 other)
        {
            if (other != null)
            {
                m_device_address_type = other.m_device_address_type;
                m_device_address_value = other.m_device_address_value;
            }
        }

        public string ToStringShort() { return cAddressText.Device(m_device_address_type, m_device_address_value); }
    }

    /// <summary>Address of an instance command: device address and instance byte.</summary>
    public class cAddressInformation4
    {
        public eDeviceAddressType? m_device_address_type;
        public int? m_device_address_value;
        public eInstanceAddressType? m_instance_address_type;
        public int? m_instance_address_value;

        public cAddressInformation4(eDeviceAddressType? device_address_type, int? device_address_value, eInstanceAddressType? instance_address_type, int? instance_address_value)
        {
            m_device_address_type = device_address_type;
            m_device_address_value = device_address_value;
            m_instance_address_type = instance_address_type;
            m_instance_address_value = instance_address_value;
        }

        public cAddressInformation4(cAddressInformation4 other)
        {
            if (other != null)
            {
                m_device_address_type = other.m_device_address_type;
                m_device_address_value = other.m_device_address_value;
                m_instance_address_type = other.m_instance_address_type;
                m_instance_address_value = other.m_instance_address_value;
            }
        }

        public string ToStringShort() { return cAddressText.Device(m_device_address_type, m_device_address_value) + " " + cAddressText.Value(m_instance_address_type, m_instance_address_value); }
    }

    /// <summary>Address of a feature command: device address and feature instance byte.</summary>
    public class cAddressInformation5
    {
        public eDeviceAddressType? m_device_address_type;
        public int? m_device_address_value;
        public eFeatureAddressType? m_feature_address_type;
        public int? m_feature_address_value;

        public cAddressInformation5(eDeviceAddressType? device_address_type, int? device_address_value, eFeatureAddressType? feature_address_type, int? feature_address_value)
        {
            m_device_address_type = device_address_type;
            m_device_address_value = device_address_value;
            m_feature_address_type = feature_address_type;
            m_feature_address_value = feature_address_value;
        }

        public cAddressInformation5(cAddressInformation5 other)
        {
            if (other != null)
            {
                m_device_address_type = other.m_device_address_type;
                m_device_address_value = other.m_device_address_value;
                m_feature_address_type = other.m_feature_address_type;
                m_feature_address_value = other.m_feature_address_value;
            }
        }

        public string ToStringShort() { return cAddressText.Device(m_device_address_type, m_device_address_value) + " " + cAddressText.Value(m_feature_address_type, m_feature_address_value); }
    }

    /// <summary>Event source of an event frame: scheme and its two values.</summary>
    public class cAddressInformation6
    {
        public eEventAddressType m_event_address_type;
        public int? m_event_address_value_1;
        public int? m_event_address_value_2;

        public cAddressInformation6(eEventAddressType event_address_type, int? event_address_value_1, int? event_address_value_2)
        {
            m_event_address_type = event_address_type;
            m_event_address_value_1 = event_address_value_1;
            m_event_address_value_2 = event_address_value_2;
        }

        public cAddressInformation6(cAddressInformation6 other)
        {
            if (other != null)
            {
                m_event_address_type = other.m_event_address_type;
                m_event_address_value_1 = other.m_event_address_value_1;
                m_event_address_value_2 = other.m_event_address_value_2;
            }
        }

        public string ToStringShort() { return m_event_address_type + " " + m_event_address_value_1 + "/" + m_event_address_value_2; }
    }

    /// <summary>Address of an IEC 62386-105 command (control gear or control device).</summary>
    public class cAddressInformation7
    {
        public eDevice105AddressType? m_device_address_type;
        public int? m_device_address_value;

        public cAddressInformation7(eDevice105AddressType? device_address_type, int? device_address_value = null)
        {
            m_device_address_type = device_address_type;
            m_device_address_value = device_address_value;
        }

        public cAddressInformation7(cAddressInformation7 other)
        {
            if (other != null)
            {
                m_device_address_type = other.m_device_address_type;
                m_device_address_value = other.m_device_address_value;
            }
        }

        public string ToStringShort() { return cAddressText.Value(m_device_address_type, m_device_address_value); }
    }

    internal static class cAddressText
    {
        internal static string Device(eDeviceAddressType? type, int? value)
        {
            if (!type.HasValue) { return "-"; }
            switch (type.Value)
            {
                case eDeviceAddressType.SHORT_ADDRESS: return "A" + value;
                case eDeviceAddressType.GROUP_ADDRESS: return "G" + value;
                case eDeviceAddressType.BROADCAST: return "BC";
                case eDeviceAddressType.BROADCAST_UNADDRESSED: return "BC unaddr.";
            }
            return Value(type, value);
        }

        internal static string Value<T>(T? type, int? value) where T : struct
        {
            return type.HasValue ? type.Value.ToString() + (value.HasValue ? " " + value.Value : "") : "-";
        }
    }

    /// <summary>Answer values of a test step: a backward frame 0-255 or one of the negative outcomes.</summary>
    public class cDALIAnswer
    {
        public const int DALI_YES = 0xFF;
        public const int DALI_NO = -1;
        public const int DALI_TIMEOUT = DALI_NO;
        public const int DALI_FRAMING_ERROR = -2;
        public const int UNEXPECTED_DUT_COMMUNICATION = -3;
        public const int TEST_SYSTEM_INTERFACE_ERROR = -4;
        public const int TEST_SYSTEM_NOTHING_EXECUTED = -5;

        public static bool IsAnswerValue(int? answer) { return answer.HasValue && answer.Value >= 0 && answer.Value <= 0xFF; }
        public static bool IsAnswerYes(int? answer) { return answer == DALI_YES; }
        public static bool IsAnswerNo(int? answer) { return answer == DALI_NO; }
        public static bool IsAnswerTimeout(int? answer) { return answer == DALI_TIMEOUT; }
        public static bool IsAnswerFramingError(int? answer) { return answer == DALI_FRAMING_ERROR; }
    }

    /// <summary>Frames a test expects to be sent: values, sizes in bits, and for how many frames an accepted bit-timing violation counts.</summary>
    public class cExpectedTransmitFrames
    {
        public uint[] m_frames;
        public sbyte[] m_frame_sizes;
        public int m_num_expected;
        public bool m_frame_violation;
        public int m_frame_violation_counts_as;

        public cExpectedTransmitFrames(uint[] frames, sbyte[] frame_sizes, int num_expected)
        {
            m_frames = frames;
            m_frame_sizes = frame_sizes;
            m_num_expected = num_expected;
        }

        public cExpectedTransmitFrames GetCopy()
        {
            cExpectedTransmitFrames copy = (cExpectedTransmitFrames)MemberwiseClone();
            copy.m_frames = (uint[])m_frames.Clone();
            copy.m_frame_sizes = (sbyte[])m_frame_sizes.Clone();
            return copy;
        }
    }

    /// <summary>
    /// Matches received frames by size, bit timing mode and content patterns such as
    /// "1XXXXXXX XXXXXXXX" (1, 0 or X for any, most significant bit first; blanks ignored).
    /// </summary>
    public class cFrameFilter
    {
        public int m_number_frame_bits;
        public ProbitConstants.Probit.Defines.eBitTimingMode? m_bit_timing_mode;
        public bool m_match_on_empty_content_filter;
        public cContentFilter[] m_content_filter_list;

        public class cContentFilter
        {
            public ulong m_mask;
            public ulong m_value;

            public cContentFilter(string pattern)
            {
                foreach (char c in pattern)
                {
                    if (c == ' ') { continue; }
                    m_mask <<= 1;
                    m_value <<= 1;
                    if (c == '0' || c == '1') { m_mask |= 1; }
                    if (c == '1') { m_value |= 1; }
                }
            }

            public cContentFilter(ulong value)
            {
                m_mask = ulong.MaxValue;
                m_value = value;
            }

            public bool IsMatch(ulong frame) { return (frame & m_mask) == m_value; }
        }

        public cFrameFilter(int number_frame_bits, ProbitConstants.Probit.Defines.eBitTimingMode? bit_timing_mode, bool match_on_empty_content_filter, params cContentFilter[] content_filter_list)
        {
            m_number_frame_bits = number_frame_bits;
            m_bit_timing_mode = bit_timing_mode;
            m_match_on_empty_content_filter = match_on_empty_content_filter;
            m_content_filter_list = content_filter_list;
        }

        public cFrameFilter(int number_frame_bits, ProbitConstants.Probit.Defines.eBitTimingMode? bit_timing_mode, bool match_on_empty_content_filter, params ulong[] content_filter_values)
            : this(number_frame_bits, bit_timing_mode, match_on_empty_content_filter, Array.ConvertAll(content_filter_values ?? new ulong[0], v => new cContentFilter(v)))
        {
        }

        /// <summary>number_frame_bits -1 matches any size.</summary>
        public bool IsMatch(ulong frame, int frame_bits)
        {
            if (m_number_frame_bits >= 0 && m_number_frame_bits != frame_bits) { return false; }
            if (m_content_filter_list == null || m_content_filter_list.Length == 0) { return m_match_on_empty_content_filter; }
            return Array.Exists(m_content_filter_list, f => f.IsMatch(frame));
        }
    }

    /// <summary>Shows eDALIInterfaceType in a property grid as a drop-down list.</summary>
    public class cDALIInterfaceTypeConverter : StringConverter
    {
        public static string GetItem(eDALIInterfaceType type) { return type.ToString().Replace('_', ' '); }

        public static eDALIInterfaceType? GetItem(string text)
        {
            foreach (eDALIInterfaceType type in Enum.GetValues(typeof(eDALIInterfaceType)))
            {
                if (GetItem(type) == text) { return type; }
            }
            return null;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Array.ConvertAll((eDALIInterfaceType[])Enum.GetValues(typeof(eDALIInterfaceType)), t => GetItem(t)).Distinct().ToArray());
        }
    }

    /// <summary>Raised by the exception handlers when an answer is not one the test step accepts.</summary>
    public class cTestsequenceException : Exception
    {
        public cTestsequenceException(string message) : base(message)
        {
        }
    }
}
