using System.Collections.Generic;
using System.Drawing;

namespace PelvoLia.StringTable2
{
    /// <summary>
    /// One line of the string table 2. All its columns come from the owner at once through the
    /// content delegate by line id.
    /// </summary>
    public class cStringLine2
    {
        public delegate List<string> dGetContent(int row, int line_id, out cCell2 cell);
        public delegate long dGetOffset();

        public int m_line_id;
        public int m_height;
        /// <summary>
        /// Absolute position in the table, counted from the first line ever added.
        /// </summary>
        public long m_start_pos_y;
        public int? m_min_line_height;

        private dGetContent m_get_content;
        private dGetOffset m_get_offset;

        public cStringLine2(dGetContent get_content, int line_id)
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
                if (m_get_offset == null) return (int)m_start_pos_y;
                return (int)(m_start_pos_y - m_get_offset());
            }
        }

        public virtual List<string> GetContent(int row, ref cCell2 cell)
        {
            if (m_get_content == null) return new List<string>();
            return m_get_content(row, m_line_id, out cell);
        }

        public void SetOffsetDelegate(dGetOffset get_offset)
        {
            m_get_offset = get_offset;
        }
    }

    /// <summary>
    /// The cell painting of the string table, used by the string table 2.
    /// </summary>
    public class cCell2 : PelvoLia.StringTable.cCell
    {
        public cCell2()
            : base()
        {
        }

        public cCell2(Color grid, Color fill, Color text, Color selected_grid, Color selected_fill, Color selected_text, Color child_selected_grid, Color child_selected_fill, Color child_selected_text, ContentAlignment alignment)
            : base(grid, fill, text, selected_grid, selected_fill, selected_text, child_selected_grid, child_selected_fill, child_selected_text, alignment)
        {
        }

        /// <summary>
        /// A cell painted with the styles of a row; a style left null keeps the default colours.
        /// </summary>
        public cCell2(cStringTable2.cGridCellStyle cell_style, cStringTable2.cGridCellStyle selected_cell_style)
            : base()
        {
            if (cell_style != null)
            {
                cell_grid = new Pen(cell_style.m_grid_color);
                cell_fill = new SolidBrush(cell_style.m_fill_color);
                cell_text = new SolidBrush(cell_style.m_text_color);
                if (cell_style.m_font != null) cell_font = cell_style.m_font;
            }
            if (selected_cell_style != null)
            {
                cell_selected_grid = new Pen(selected_cell_style.m_grid_color);
                cell_selected_fill = new SolidBrush(selected_cell_style.m_fill_color);
                cell_selected_text = new SolidBrush(selected_cell_style.m_text_color);
            }
        }
    }

    public class cColumnInformation2 : PelvoLia.StringTable.cColumnInformation
    {
        /// <summary>
        /// The header is clickable and drawn highlighted.
        /// </summary>
        public bool m_sortable;

        public cColumnInformation2(int width, int start_pos, string header)
            : base(width, start_pos, header)
        {
        }
    }
}
