using ProbitConstants.Probit.GearsDefines;
using System.Collections.Generic;

namespace ProbitConstants.Probit.Defines
{
    /// <summary>
    /// A colour of a DT8 gear (IEC 62386-209): its type and six values whose meaning depends on
    /// the type (x/y, Tc, primary levels or RGBWAF), plus the RGBWAF control byte.
    /// </summary>
    public class cColourInfo : aProbitDataType
    {
        public cColourEnums.eColourType m_type;
        public byte m_control;
        public ushort[] m_v = new ushort[6];

        private cColourInfo() { }

        public cColourInfo(cColourEnums.eColourType type, byte control, ushort v0, ushort v1, ushort v2, ushort v3, ushort v4, ushort v5)
        {
            m_type = type;
            m_control = control;
            m_v = new ushort[] { v0, v1, v2, v3, v4, v5 };
        }

        public static void SetColour(ref cColourInfo colour, cColourInfo source)
        {
            if (colour == null)
            {
                colour = new cColourInfo();
            }
            colour.m_type = source.m_type;
            colour.m_control = source.m_control;
            colour.m_v = (ushort[])source.m_v.Clone();
        }

        public static bool IsEqual(cColourInfo colour_a, cColourInfo colour_b)
        {
            if (colour_a == null || colour_b == null)
            {
                return colour_a == colour_b;
            }
            List<byte> bytes_a = new List<byte>();
            List<byte> bytes_b = new List<byte>();
            colour_a.ToBytes(bytes_a);
            colour_b.ToBytes(bytes_b);
            return System.Linq.Enumerable.SequenceEqual(bytes_a, bytes_b);
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case cColourEnums.eColourType.COLOUR_TYPE_XY:
                    return "x=" + m_v[0] + " y=" + m_v[1];
                case cColourEnums.eColourType.COLOUR_TYPE_TC:
                    return "Tc=" + m_v[0];
                case cColourEnums.eColourType.COLOUR_TYPE_PRIMARY:
                    return "P=" + string.Join("/", m_v);
                case cColourEnums.eColourType.COLOUR_TYPE_RGBWAF:
                    return "RGBWAF=" + string.Join("/", m_v) + " control=" + m_control;
            }
            return "MASK";
        }

        public override void ToBytes(List<byte> list)
        {
            list.Add((byte)m_type);
            list.Add(m_control);
            foreach (ushort v in m_v)
            {
                AddNumber(list, v, 2);
            }
        }

        protected override int MinLength { get { return 14; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            if (list.Count - index < 14)
            {
                return false;
            }
            m_type = (cColourEnums.eColourType)list[index++];
            m_control = list[index++];
            for (int i = 0; i < 6; i++)
            {
                ulong v;
                GetNumber(list, ref index, 2, out v);
                m_v[i] = (ushort)v;
            }
            return true;
        }
    }

    /// <summary>
    /// A DT8 colour with all its values at once: x, y, Tc, six primary levels, six RGBWAF levels
    /// and the RGBWAF control byte.
    /// </summary>
    public class cExtendedColourInfo : aProbitDataType
    {
        public cColourEnums.eColourType m_type;
        public ushort m_x;
        public ushort m_y;
        public ushort m_tc;
        public ushort[] m_p = new ushort[6];
        public byte[] m_rgbwaf = new byte[6];
        public byte m_control_rgbwaf;

        private cExtendedColourInfo() { }

        public cExtendedColourInfo(cColourEnums.eColourType type, ushort x, ushort y, ushort tc, ushort p0, ushort p1, ushort p2, ushort p3, ushort p4, ushort p5,
            byte r, byte g, byte b, byte w, byte a, byte f, byte control_rgbwaf)
        {
            m_type = type;
            m_x = x;
            m_y = y;
            m_tc = tc;
            m_p = new ushort[] { p0, p1, p2, p3, p4, p5 };
            m_rgbwaf = new byte[] { r, g, b, w, a, f };
            m_control_rgbwaf = control_rgbwaf;
        }

        public static void SetColour(ref cExtendedColourInfo colour, cExtendedColourInfo source)
        {
            if (colour == null)
            {
                colour = new cExtendedColourInfo();
            }
            colour.m_type = source.m_type;
            colour.m_x = source.m_x;
            colour.m_y = source.m_y;
            colour.m_tc = source.m_tc;
            colour.m_p = (ushort[])source.m_p.Clone();
            colour.m_rgbwaf = (byte[])source.m_rgbwaf.Clone();
            colour.m_control_rgbwaf = source.m_control_rgbwaf;
        }

        public static bool IsEqual(cExtendedColourInfo colour_a, cExtendedColourInfo colour_b)
        {
            if (colour_a == null || colour_b == null)
            {
                return colour_a == colour_b;
            }
            List<byte> bytes_a = new List<byte>();
            List<byte> bytes_b = new List<byte>();
            colour_a.ToBytes(bytes_a);
            colour_b.ToBytes(bytes_b);
            return System.Linq.Enumerable.SequenceEqual(bytes_a, bytes_b);
        }

        public override string ToString()
        {
            return m_type + ": x=" + m_x + " y=" + m_y + " Tc=" + m_tc + " P=" + string.Join("/", m_p)
                + " RGBWAF=" + string.Join("/", m_rgbwaf) + " control=" + m_control_rgbwaf;
        }

        public override void ToBytes(List<byte> list)
        {
            list.Add((byte)m_type);
            AddNumber(list, m_x, 2);
            AddNumber(list, m_y, 2);
            AddNumber(list, m_tc, 2);
            foreach (ushort p in m_p)
            {
                AddNumber(list, p, 2);
            }
            list.AddRange(m_rgbwaf);
            list.Add(m_control_rgbwaf);
        }

        protected override int MinLength { get { return 26; } }

        protected override bool Parse(List<byte> list, ref int index)
        {
            if (list.Count - index < 26)
            {
                return false;
            }
            ulong value;
            m_type = (cColourEnums.eColourType)list[index++];
            GetNumber(list, ref index, 2, out value);
            m_x = (ushort)value;
            GetNumber(list, ref index, 2, out value);
            m_y = (ushort)value;
            GetNumber(list, ref index, 2, out value);
            m_tc = (ushort)value;
            for (int i = 0; i < 6; i++)
            {
                GetNumber(list, ref index, 2, out value);
                m_p[i] = (ushort)value;
            }
            for (int i = 0; i < 6; i++)
            {
                m_rgbwaf[i] = list[index++];
            }
            m_control_rgbwaf = list[index++];
            return true;
        }
    }

    public class cConditionalFrameGeneratorEnums
    {
        public enum eConditionMode { }
    }

    public class cIOExtensionDataEnums
    {
        public enum eMode { }

        public enum eBaudrate { }
    }

    public enum eBitTimingMode { }
}
