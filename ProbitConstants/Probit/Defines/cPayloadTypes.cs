using ProbitConstants.Probit.GearsDefines;
using System.Collections.Generic;

namespace ProbitConstants.Probit.Defines
{
    /// <summary>
    /// Six bytes (time stamps of the device).
    /// </summary>
    public class cULong48 : aProbitDataType
    {
        public ulong m_value;

        private cULong48() { }

        public cULong48(ulong value) { m_value = value & 0xFFFFFFFFFFFF; }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_value, 6); }

        protected override int MinLength { get { return 6; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            return GetNumber(list, ref index, 6, out m_value);
        }

        public override string ToString() { return m_value.ToString(); }
    }

    /// <summary>
    /// A physical value, sent as a signed 32-bit number of thousandths (mV for volts).
    /// </summary>
    public abstract class aPhysicalValue : aProbitDataType
    {
        protected double m_physical_value;

        public override void ToBytes(List<byte> list)
        {
            AddNumber(list, (uint)(int)System.Math.Round(m_physical_value * 1000.0), 4);
        }

        protected override int MinLength { get { return 4; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong value;
            bool ret_val = GetNumber(list, ref index, 4, out value);
            m_physical_value = (int)(uint)value / 1000.0;
            return ret_val;
        }

        public override string ToString() { return m_physical_value.ToString(); }
    }

    public class cVoltage : aPhysicalValue
    {
        private cVoltage() { }

        public cVoltage(double voltage) { m_physical_value = voltage; }

        public double Voltage { get { return m_physical_value; } }
    }

    /// <summary>
    /// Threshold voltage of the receiver.
    /// </summary>
    public class cTVoltage : aPhysicalValue
    {
        private cTVoltage() { }

        public cTVoltage(double voltage) { m_physical_value = voltage; }

        public double Voltage { get { return m_physical_value; } }
    }

    public class cCurrent : aPhysicalValue
    {
        private cCurrent() { }

        public cCurrent(double current) { m_physical_value = current; }

        public double Current { get { return m_physical_value; } }
    }

    public class cTemperature : aPhysicalValue
    {
        private cTemperature() { }

        public cTemperature(double temperature) { m_physical_value = temperature; }

        public double Temperature { get { return m_physical_value; } }
    }

    /// <summary>
    /// Loops and idle times of a session. An idle time left null is sent as 0xFFFFFFFF (not set).
    /// </summary>
    public class cSessionControl : aProbitDataType
    {
        private const uint NOT_SET = 0xFFFFFFFF;

        public ushort m_session_id;
        public int m_session_loops;
        public uint? m_minimum_idle_time_before_first_session_loop;
        public uint? m_minimum_idle_time_before_other_session_loops;
        public uint? m_minimum_idle_time_after_other_session_loops;
        public uint? m_minimum_idle_time_after_last_session_loop;

        private cSessionControl() { }

        public cSessionControl(int session_id, int session_loops, uint? idle_before_first, uint? idle_before_other, uint? idle_after_other, uint? idle_after_last)
        {
            m_session_id = (ushort)session_id;
            m_session_loops = session_loops;
            m_minimum_idle_time_before_first_session_loop = idle_before_first;
            m_minimum_idle_time_before_other_session_loops = idle_before_other;
            m_minimum_idle_time_after_other_session_loops = idle_after_other;
            m_minimum_idle_time_after_last_session_loop = idle_after_last;
        }

        public override void ToBytes(List<byte> list)
        {
            AddNumber(list, m_session_id, 2);
            AddNumber(list, (ushort)m_session_loops, 2);
            AddNumber(list, m_minimum_idle_time_before_first_session_loop ?? NOT_SET, 4);
            AddNumber(list, m_minimum_idle_time_before_other_session_loops ?? NOT_SET, 4);
            AddNumber(list, m_minimum_idle_time_after_other_session_loops ?? NOT_SET, 4);
            AddNumber(list, m_minimum_idle_time_after_last_session_loop ?? NOT_SET, 4);
        }

        protected override int MinLength { get { return 20; } }

        private static uint? GetIdleTime(ulong value)
        {
            return value == NOT_SET ? (uint?)null : (uint)value;
        }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong id, loops, before_first, before_other, after_other, after_last;
            bool ret_val = GetNumber(list, ref index, 2, out id) & GetNumber(list, ref index, 2, out loops)
                & GetNumber(list, ref index, 4, out before_first) & GetNumber(list, ref index, 4, out before_other)
                & GetNumber(list, ref index, 4, out after_other) & GetNumber(list, ref index, 4, out after_last);
            if (ret_val)
            {
                m_session_id = (ushort)id;
                m_session_loops = (int)loops;
                m_minimum_idle_time_before_first_session_loop = GetIdleTime(before_first);
                m_minimum_idle_time_before_other_session_loops = GetIdleTime(before_other);
                m_minimum_idle_time_after_other_session_loops = GetIdleTime(after_other);
                m_minimum_idle_time_after_last_session_loop = GetIdleTime(after_last);
            }
            return ret_val;
        }
    }

    /// <summary>
    /// One bit frame to transmit: half-bit times, edge times, number of bits and the bits
    /// (start bit included, most significant bit first on the bus).
    /// </summary>
    public class cBitFrameData : aProbitDataType
    {
        public ushort m_te_high;
        public ushort m_te_low;
        public byte m_rise_time;
        public byte m_fall_time;
        public bool m_idle_high;
        public byte m_number_of_bits;
        public ulong m_frame;
        public byte m_stop_bits;
        public bool m_check_collision;
        public uint m_answer_timeout;

        private cBitFrameData() { }

        public cBitFrameData(int te_high, int te_low, int rise_time, int fall_time, bool idle_high, int number_of_bits, ulong frame, int stop_bits, bool check_collision, uint answer_timeout = 0)
        {
            m_te_high = (ushort)te_high;
            m_te_low = (ushort)te_low;
            m_rise_time = (byte)rise_time;
            m_fall_time = (byte)fall_time;
            m_idle_high = idle_high;
            m_number_of_bits = (byte)number_of_bits;
            m_frame = frame;
            m_stop_bits = (byte)stop_bits;
            m_check_collision = check_collision;
            m_answer_timeout = answer_timeout;
        }

        public override void ToBytes(List<byte> list)
        {
            AddNumber(list, m_te_high, 2);
            AddNumber(list, m_te_low, 2);
            AddNumber(list, m_rise_time, 1);
            AddNumber(list, m_fall_time, 1);
            AddNumber(list, m_idle_high ? 1UL : 0UL, 1);
            AddNumber(list, m_number_of_bits, 1);
            AddNumber(list, m_frame, 8);
            AddNumber(list, m_stop_bits, 1);
            AddNumber(list, m_check_collision ? 1UL : 0UL, 1);
            AddNumber(list, m_answer_timeout, 4);
        }

        protected override int MinLength { get { return 22; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong te_high, te_low, rise, fall, idle, bits, stop, collision, timeout;
            bool ret_val = GetNumber(list, ref index, 2, out te_high) & GetNumber(list, ref index, 2, out te_low)
                & GetNumber(list, ref index, 1, out rise) & GetNumber(list, ref index, 1, out fall)
                & GetNumber(list, ref index, 1, out idle) & GetNumber(list, ref index, 1, out bits)
                & GetNumber(list, ref index, 8, out m_frame) & GetNumber(list, ref index, 1, out stop)
                & GetNumber(list, ref index, 1, out collision) & GetNumber(list, ref index, 4, out timeout);
            if (ret_val)
            {
                m_te_high = (ushort)te_high;
                m_te_low = (ushort)te_low;
                m_rise_time = (byte)rise;
                m_fall_time = (byte)fall;
                m_idle_high = idle != 0;
                m_number_of_bits = (byte)bits;
                m_stop_bits = (byte)stop;
                m_check_collision = collision != 0;
                m_answer_timeout = (uint)timeout;
            }
            return ret_val;
        }
    }

    /// <summary>
    /// One bus level and how long it lasted in µs: 15 bits duration, top bit set for high.
    /// </summary>
    public class cTimingData : aProbitDataType
    {
        public ushort m_duration;
        public bool m_high;

        private cTimingData() { }

        public cTimingData(int duration, bool high)
        {
            m_duration = (ushort)(duration & 0x7FFF);
            m_high = high;
        }

        public override void ToBytes(List<byte> list) { AddNumber(list, (ulong)(m_duration | (m_high ? 0x8000 : 0)), 2); }

        protected override int MinLength { get { return 2; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong value;
            bool ret_val = GetNumber(list, ref index, 2, out value);
            m_duration = (ushort)(value & 0x7FFF);
            m_high = (value & 0x8000) != 0;
            return ret_val;
        }
    }

    public class cTimeEventEnums
    {
        public enum eEventSource
        {
            UNKNOWN = 0,
        }
    }

    /// <summary>
    /// An event the device measured: time since the last time stamp, detection window, source
    /// and data.
    /// </summary>
    public class cTimeEvent : aProbitDataType
    {
        public uint m_time_delta;
        public uint m_detection_time_window;
        public cTimeEventEnums.eEventSource m_event_source;
        public uint m_event_data;

        public override void ToBytes(List<byte> list)
        {
            AddNumber(list, m_time_delta, 4);
            AddNumber(list, m_detection_time_window, 4);
            AddNumber(list, (byte)m_event_source, 1);
            AddNumber(list, m_event_data, 4);
        }

        protected override int MinLength { get { return 13; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong delta, window, source, data;
            bool ret_val = GetNumber(list, ref index, 4, out delta) & GetNumber(list, ref index, 4, out window)
                & GetNumber(list, ref index, 1, out source) & GetNumber(list, ref index, 4, out data);
            m_time_delta = (uint)delta;
            m_detection_time_window = (uint)window;
            m_event_source = (cTimeEventEnums.eEventSource)source;
            m_event_data = (uint)data;
            return ret_val;
        }
    }

    /// <summary>
    /// Size of the device storage: block size in bytes and number of blocks.
    /// </summary>
    public class cStorageInformationData : aProbitDataType
    {
        public uint m_block_size;
        public uint m_number_of_blocks;

        public override void ToBytes(List<byte> list)
        {
            AddNumber(list, m_block_size, 4);
            AddNumber(list, m_number_of_blocks, 4);
        }

        protected override int MinLength { get { return 8; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong block_size, number_of_blocks;
            bool ret_val = GetNumber(list, ref index, 4, out block_size) & GetNumber(list, ref index, 4, out number_of_blocks);
            m_block_size = (uint)block_size;
            m_number_of_blocks = (uint)number_of_blocks;
            return ret_val;
        }
    }
}
