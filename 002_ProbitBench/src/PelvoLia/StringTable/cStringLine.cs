using System.Collections.Generic;

namespace PelvoLia.StringTable
{
    /// <summary>
    /// One line of the string table. Its text comes from the owner through the content delegate
    /// by line id, and it can carry sub lines, which are shown in the next column to the right.
    /// </summary>
    public class cStringLine
    {
        public delegate string dGetContent(int column, int row, int line_id, ref cCell cell);
        public delegate long dGetOffset();

        public int m_line_id;
        public int m_height;
        /// <summary>
        /// Absolute position in the table, counted from the first line ever added.
        /// </summary>
        public long m_start_pos_x;
        public int? m_min_line_height;

        private dGetContent m_get_content;
        private dGetOffset m_get_offset;
        private List<cStringLine> m_sub_values = new List<cStringLine>();

        public cStringLine(dGetContent get_content, int line_id)
        {
            m_get_content = get_content;
            m_line_id = line_id;
        }

        /// <summary>
        /// Position within the lines the table still holds: the absolute position less the height
        /// of the lines the table has dropped.
        /// </summary>
        public int m_start_pos
        {
            get
            {
                if (m_get_offset == null) return (int)m_start_pos_x;
                return (int)(m_start_pos_x - m_get_offset());
            }
        }

        /// <summary>
        /// A line over the given number of columns: each column below the first is a single sub
        /// line of the one before, all reading their text with the same line id.
        /// </summary>
        public static cStringLine CreateMultipleStringLine(int columns, dGetContent get_content, int line_id)
        {
            cStringLine line = new cStringLine(get_content, line_id);
            if (columns > 1)
            {
                line.AddSubValue(CreateMultipleStringLine(columns - 1, get_content, line_id));
            }
            return line;
        }

        /// <summary>
        /// A line over as many columns as texts are given, showing the texts.
        /// </summary>
        public static cStringLine CreateMultipleStringLine(int columns, params string[] texts)
        {
            return CreateMultipleStringLine(columns, delegate (int column, int row, int line_id, ref cCell cell)
            {
                return column < texts.Length ? texts[column] : "";
            }, -1);
        }

        public string GetContent(int column, int row, out cCell cell)
        {
            cell = null;
            if (m_get_content == null) return "";
            return m_get_content(column, row, m_line_id, ref cell);
        }

        /// <summary>
        /// The table lays lines out with it: the line and its sub lines read the height of the
        /// dropped lines through it.
        /// </summary>
        public void SetOffsetDelegate(dGetOffset get_offset)
        {
            m_get_offset = get_offset;
            foreach (cStringLine sub_value in m_sub_values)
            {
                sub_value.SetOffsetDelegate(get_offset);
            }
        }

        public void SetMinHeight(int min_height)
        {
            m_min_line_height = min_height;
        }

        public List<cStringLine> GetSubValue()
        {
            return m_sub_values;
        }

        public void GetSubValue(int index, ref cStringLine sub_value)
        {
            sub_value = m_sub_values[index];
        }

        public void SetSubValue(int index, cStringLine sub_value)
        {
            sub_value.SetOffsetDelegate(m_get_offset);
            m_sub_values[index] = sub_value;
        }

        public int GetSubValueCount()
        {
            return m_sub_values.Count;
        }

        public void AddSubValue(cStringLine sub_value)
        {
            sub_value.SetOffsetDelegate(m_get_offset);
            m_sub_values.Add(sub_value);
        }

        /// <summary>
        /// Adds a sub line without text, which keeps its place in the next column.
        /// </summary>
        public void AddEmptySubValue()
        {
            AddSubValue(new cStringLine(null, m_line_id));
        }
    }

    public class cColumnInformation
    {
        public int m_width;
        public int m_start_pos;
        public string m_header;
        public bool m_highlightable;

        public cColumnInformation(int width, int start_pos, string header)
        {
            m_width = width;
            m_start_pos = start_pos;
            m_header = header;
        }
    }
}
