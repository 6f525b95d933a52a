/*
 * Holds the state shared between the painting, input and layout code: the column list, the scroll
 * step sizes, the pixel-based selection, the redraw limiter created with a duration of 100, the
 * ring width, and the brushes, pens and fonts for the background, default cells and headers.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SupportLibrary.UpdateLimiter;

namespace PelvoLia.StringTable
{
    partial class cStringTable : UserControl
    {
        List<cColumnInformation> m_columns = new List<cColumnInformation>();

        int m_scroll_h_step = 48;
        int m_scroll_w_step = 16;

        int m_selected_index = -1;
        int m_selected_column = -1;

        cUpdateLimiter m_update_limiter = new cUpdateLimiter(100, false);

        int m_ring_width = 1;

        SolidBrush background_fill = new SolidBrush(Color.White);

        cCell default_cell = new cCell();

        SolidBrush header_fill = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
        Pen header_grid = new Pen(Color.Black);
        Font header_font = new Font("Arial", 8);
        SolidBrush header_text = new SolidBrush(Color.Black);
        StringFormat cell_text_format = new StringFormat();
    }    
}
