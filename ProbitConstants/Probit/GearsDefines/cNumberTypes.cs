using System.Collections.Generic;

namespace ProbitConstants.Probit.GearsDefines
{
    /// <summary>
    /// One byte.
    /// </summary>
    public class cUChar : aProbitDataType
    {
        public byte m_value;

        public byte m_byte { get { return m_value; } }

        private cUChar() { }

        public cUChar(byte value) { m_value = value; }

        public cUChar(int value) { m_value = (byte)value; }

        public cUChar(byte? value) { m_value = value ?? 0; }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_value, 1); }

        protected override int MinLength { get { return 1; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong value;
            bool ret_val = GetNumber(list, ref index, 1, out value);
            m_value = (byte)value;
            return ret_val;
        }

        public override string ToString() { return m_value.ToString(); }
    }

    /// <summary>
    /// One byte, 0 or 1.
    /// </summary>
    public class cBool : aProbitDataType
    {
        public bool m_value;

        public bool m_bool { get { return m_value; } }

        private cBool() { }

        public cBool(bool value) { m_value = value; }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_value ? 1UL : 0UL, 1); }

        protected override int MinLength { get { return 1; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong value;
            bool ret_val = GetNumber(list, ref index, 1, out value);
            m_value = value != 0;
            return ret_val;
        }

        public override string ToString() { return m_value.ToString(); }
    }

    /// <summary>
    /// Two bytes.
    /// </summary>
    public class cUShort : aProbitDataType
    {
        public ushort m_value;

        public ushort m_ushort { get { return m_value; } }

        private cUShort() { }

        public cUShort(ushort value) { m_value = value; }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_value, 2); }

        protected override int MinLength { get { return 2; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong value;
            bool ret_val = GetNumber(list, ref index, 2, out value);
            m_value = (ushort)value;
            return ret_val;
        }

        public override string ToString() { return m_value.ToString(); }
    }

    /// <summary>
    /// Four bytes.
    /// </summary>
    public class cULong : aProbitDataType
    {
        public uint m_value;

        public uint m_uint { get { return m_value; } }

        private cULong() { }

        public cULong(uint value) { m_value = value; }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_value, 4); }

        protected override int MinLength { get { return 4; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            ulong value;
            bool ret_val = GetNumber(list, ref index, 4, out value);
            m_value = (uint)value;
            return ret_val;
        }

        public override string ToString() { return m_value.ToString(); }
    }

    /// <summary>
    /// Eight bytes.
    /// </summary>
    public class cULongLong : aProbitDataType
    {
        public ulong m_value;

        public ulong m_ulong { get { return m_value; } }

        private cULongLong() { }

        public cULongLong(ulong value) { m_value = value; }

        public override void ToBytes(List<byte> list) { AddNumber(list, m_value, 8); }

        protected override int MinLength { get { return 8; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            return GetNumber(list, ref index, 8, out m_value);
        }

        public override string ToString() { return m_value.ToString(); }
    }
}
