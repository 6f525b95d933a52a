using System.Drawing;

namespace PelvoLia.StringTable
{
    /// <summary>
    /// How a cell of the string table is painted: grid, fill and text colour for the plain,
    /// selected and child-selected cell, font, alignment and wrapping. A message format, if set,
    /// overrides the plain fill, the plain text colour and the font style.
    /// </summary>
    public class cCell
    {
        private SolidBrush m_cell_fill;
        private SolidBrush m_cell_text;
        private Font m_cell_font;

        public Pen cell_grid;
        public Pen cell_selected_grid;
        public SolidBrush cell_selected_fill;
        public SolidBrush cell_selected_text;
        public Pen cell_child_selected_grid;
        public SolidBrush cell_child_selected_fill;
        public SolidBrush cell_child_selected_text;
        public ContentAlignment cell_alignment;
        public bool cell_no_wrap;
        public GeneralInterfaces.cMessageFormat cell_override_format;

        public cCell()
            : this(ContentAlignment.TopLeft)
        {
        }

        public cCell(ContentAlignment alignment)
            : this(Color.FromKnownColor(KnownColor.Control), Color.White, Color.Black,
                   Color.FromKnownColor(KnownColor.Control), Color.FromKnownColor(KnownColor.Highlight), Color.FromKnownColor(KnownColor.HighlightText),
                   Color.FromKnownColor(KnownColor.Control), Color.FromKnownColor(KnownColor.InactiveCaption), Color.FromKnownColor(KnownColor.InactiveCaptionText),
                   alignment)
        {
        }

        public cCell(ContentAlignment alignment, Color grid, Color fill, Color text, Color selected_grid, Color selected_fill, Color selected_text, Color child_selected_grid, Color child_selected_fill, Color child_selected_text, FontStyle font_style)
            : this(grid, fill, text, selected_grid, selected_fill, selected_text, child_selected_grid, child_selected_fill, child_selected_text, new Font("Arial", 8, font_style), alignment)
        {
        }

        public cCell(Color grid, Color fill, Color text, Color selected_grid, Color selected_fill, Color selected_text, Color child_selected_grid, Color child_selected_fill, Color child_selected_text, ContentAlignment alignment)
            : this(grid, fill, text, selected_grid, selected_fill, selected_text, child_selected_grid, child_selected_fill, child_selected_text, new Font("Arial", 8), alignment)
        {
        }

        public cCell(Color grid, Color fill, Color text, Color selected_grid, Color selected_fill, Color selected_text, Color child_selected_grid, Color child_selected_fill, Color child_selected_text, Font font, ContentAlignment alignment)
        {
            cell_grid = new Pen(grid);
            m_cell_fill = new SolidBrush(fill);
            m_cell_text = new SolidBrush(text);
            cell_selected_grid = new Pen(selected_grid);
            cell_selected_fill = new SolidBrush(selected_fill);
            cell_selected_text = new SolidBrush(selected_text);
            cell_child_selected_grid = new Pen(child_selected_grid);
            cell_child_selected_fill = new SolidBrush(child_selected_fill);
            cell_child_selected_text = new SolidBrush(child_selected_text);
            m_cell_font = font;
            cell_alignment = alignment;
        }

        public SolidBrush cell_fill
        {
            get
            {
                if (cell_override_format != null && cell_override_format.m_background_color.HasValue) return new SolidBrush(cell_override_format.m_background_color.Value);
                return m_cell_fill;
            }
            set { m_cell_fill = value; }
        }

        public SolidBrush cell_text
        {
            get
            {
                if (cell_override_format != null && cell_override_format.m_text_color.HasValue) return new SolidBrush(cell_override_format.m_text_color.Value);
                return m_cell_text;
            }
            set { m_cell_text = value; }
        }

        public Font cell_font
        {
            get
            {
                if (cell_override_format != null && cell_override_format.m_text_font_style.HasValue) return new Font(m_cell_font, cell_override_format.m_text_font_style.Value);
                return m_cell_font;
            }
            set { m_cell_font = value; }
        }
    }
}
