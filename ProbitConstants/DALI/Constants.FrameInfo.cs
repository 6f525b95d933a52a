using System;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;

namespace ProbitConstants.DALI
{
    public static partial class Constants
    {
        /// <summary>Reads the frame values a frame element of the time stream carries.</summary>
        public static class cDALIFrameInfo
        {
            private static bool Get<T>(cTimeElement element, ref T value, params string[] names)
            {
                foreach (string name in names)
                {
                    if (element.GetData(name, ref value)) { return true; }
                }
                return false;
            }

            private static bool Get<T>(cTimeElement element, out T value, string name, string name2 = null)
            {
                value = default(T);
                return (name2 == null) ? Get(element, ref value, name) : Get(element, ref value, name, name2);
            }

            public static bool GetFrameValue(cTimeElement element, ref uint value) { return Get(element, ref value, "Frame value", "Frame"); }
            public static bool GetFrameValue(cTimeElement element, out uint value, bool unused = false) { return Get(element, out value, "Frame value", "Frame"); }
            public static bool GetFrameFirstEdge(cTimeElement element, ref ulong value) { return Get(element, ref value, "First edge", "Reference edge time"); }
            public static bool GetFrameFirstEdge(cTimeElement element, out ulong value, bool unused = false) { return Get(element, out value, "First edge", "Reference edge time"); }
            public static bool GetFrameLastEdge(cTimeElement element, ref ulong value) { return Get(element, ref value, "Last edge", "Event time"); }
            public static bool GetFrameLastEdge(cTimeElement element, out ulong value, bool unused = false) { return Get(element, out value, "Last edge", "Event time"); }
            public static bool GetFrameEventTime(cTimeElement element, ref ulong value) { return Get(element, ref value, "Event time"); }
            public static bool GetFrameEventTime(cTimeElement element, out ulong value, bool unused = false) { return Get(element, out value, "Event time"); }
            public static bool GetFrameIdleTimeBeforeBegin(cTimeElement element, ref ulong value) { return Get(element, ref value, "Idle time before begin"); }
            public static bool GetFrameIdleTimeBeforeBegin(cTimeElement element, out ulong value, bool unused = false) { return Get(element, out value, "Idle time before begin"); }
            public static bool GetFrameName(cTimeElement element, out string value) { return Get(element, out value, "Frame name", "Name"); }
            public static bool GetIsOwnFrame(cTimeElement element, out bool value) { return Get(element, out value, "Frame Meta own frame"); }
            public static bool GetFrameReceiverEd2OK(cTimeElement element, ref bool value) { return Get(element, ref value, "Receiver Ed2 bit timings ok"); }
            public static bool GetFrameReceiverEd2OK(cTimeElement element, out bool value, bool unused = false) { return Get(element, out value, "Receiver Ed2 bit timings ok"); }
            public static bool GetFrameTransmitterEd2OK(cTimeElement element, ref bool value) { return Get(element, ref value, "Transmitter Ed2 bit timings ok"); }
            public static bool GetFrameTransmitterEd2OK(cTimeElement element, out bool value, bool unused = false) { return Get(element, out value, "Transmitter Ed2 bit timings ok"); }
            public static bool GetFrameMultiTransmitterEd2OK(cTimeElement element, ref bool value) { return Get(element, ref value, "Multi Master Transmitter Ed2 bit timings ok"); }
            public static bool GetFrameMultiTransmitterEd2OK(cTimeElement element, out bool value, bool unused = false) { return Get(element, out value, "Multi Master Transmitter Ed2 bit timings ok"); }

            /// <summary>gears: the receiver limits of control gear instead of those of the bench (the bench's where the frame tells none, as the frame detection's).</summary>
            public static bool GetFrameReceiverEd1OK(cTimeElement element, ref bool value, bool gears = false)
            {
                return gears ? Get(element, ref value, "Gears Receiver Ed1 bit timings ok", "Receiver Ed1 bit timings ok") : Get(element, ref value, "Receiver Ed1 bit timings ok");
            }

            public static bool GetFrameReceiverEd1OK(cTimeElement element, out bool value, bool gears = false, bool unused = false)
            {
                value = false;
                return GetFrameReceiverEd1OK(element, ref value, gears);
            }

            public static bool GetFrameTransmitterEd1OK(cTimeElement element, ref bool value, bool logical_bits_only = false)
            {
                return logical_bits_only ? Get(element, ref value, "Receiver Ed1 logical bits ok") : Get(element, ref value, "Transmitter Ed1 bit timings ok");
            }

            public static bool GetFrameTransmitterEd1OK(cTimeElement element, out bool value, bool logical_bits_only = false, bool unused = false)
            {
                value = false;
                return GetFrameTransmitterEd1OK(element, ref value, logical_bits_only);
            }

            /// <summary>Number of bits; -1 for a frame error, from the tag where it tells the size.</summary>
            public static bool GetFrameNumberOfBits(cTimeElement element, ref sbyte bits)
            {
                Enum tag = element.GetTag();
                if (tag is eDALIFrameTag)
                {
                    switch ((eDALIFrameTag)tag)
                    {
                        case eDALIFrameTag.ED1_UNKNOWN_8BIT_FRAME: case eDALIFrameTag.T_DALI_FRAME_8_BIT: case eDALIFrameTag.BACKWARD_8_FRAME: bits = 8; return true;
                        case eDALIFrameTag.ED1_UNKNOWN_16BIT_FRAME: case eDALIFrameTag.T_DALI_FRAME_16_BIT: bits = 16; return true;
                        case eDALIFrameTag.ED1_UNKNOWN_24BIT_FRAME: case eDALIFrameTag.T_DALI_FRAME_24_BIT: case eDALIFrameTag.FORWARD_24_FRAME: bits = 24; return true;
                        case eDALIFrameTag.ED1_UNKNOWN_32BIT_FRAME: case eDALIFrameTag.T_DALI_FRAME_32_BIT: bits = 32; return true;
                        case eDALIFrameTag.ED1_FRAME_ERROR: case eDALIFrameTag.T_DALI_FRAME_FRAMING_ERROR: bits = -1; return true;
                    }
                }
                object value = null;
                if (!Get(element, ref value, "Frame number of bits", "Number of bits")) { return false; }
                bits = Convert.ToSByte(value);
                return true;
            }

            public static bool GetFrameNumberOfBits(cTimeElement element, out sbyte bits, bool unused = false)
            {
                bits = 0;
                return GetFrameNumberOfBits(element, ref bits);
            }

            /// <summary>Counts the half-bit (Te) and double half-bit (2 Te) pulses of a pulse width in ns.</summary>
            public static void GetFrameNumberOfPulses(ulong pulse_width, int te_in_us, ref int single_pulses, ref int double_pulses)
            {
                double te = te_in_us * 1000.0;
                double count = Math.Round(pulse_width / te);
                double_pulses = (int)(count / 2);
                single_pulses = (int)(count % 2);
            }

            public static void GetFrameNumberOfPulses(ulong pulse_width, byte te_in_us, out int single_pulses, out int double_pulses)
            {
                single_pulses = double_pulses = 0;
                GetFrameNumberOfPulses(pulse_width, (int)te_in_us, ref single_pulses, ref double_pulses);
            }

            private static int Bits(cTimeElement element)
            {
                sbyte bits = 0;
                return GetFrameNumberOfBits(element, ref bits) ? bits : 0;
            }

            public static bool IsBF(cTimeElement element) { return Bits(element) == 8; }
            public static bool IsFF(cTimeElement element) { return Bits(element) == 16; }
            public static bool IsFF24(cTimeElement element) { return Bits(element) == 24; }
            public static bool IsFF32(cTimeElement element) { return Bits(element) == 32; }
            public static bool IsFForFF24orFF32(cTimeElement element) { int bits = Bits(element); return bits == 16 || bits == 24 || bits == 32; }
            public static bool IsFE(cTimeElement element) { sbyte bits = 0; return GetFrameNumberOfBits(element, ref bits) && bits == -1; }
            public static bool IsAnyFrame(cTimeElement element) { int bits = Bits(element); return bits == 8 || IsFForFF24orFF32(element); }
            public static bool IsAnyFrameOrFE(cTimeElement element) { return IsAnyFrame(element) || IsFE(element); }
        }
    }
}
