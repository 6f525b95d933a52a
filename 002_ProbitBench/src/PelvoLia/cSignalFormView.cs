/*
 * Draws a small signal-shape indicator with GDI+: a sunken 3D border, a black inner area, and a
 * seven-segment line that rises and falls as a pulse, drawn white when enabled and grey otherwise.
 * Resize only stores the outer rectangle, while ResizeWindow also derives the outer and inner
 * rectangles and the x/y breakpoints that Paint uses. The constructor calls only Resize, so
 * ResizeWindow must run before Paint, or the inner rectangle and breakpoints stay zero.
 */
using System.Drawing;
using System.Windows.Forms;
using SupportLibrary.Numbers;

namespace PelvoLia
{
    class cSignalFormView
    {
        public Rectangle m_main_view, m_main_inner_view, m_main_outter_view;
        /// <summary>
        /// Horizontal breakpoints of the pulse, as offsets from the inner view's left edge, in
        /// fourteenths of its width (x8 is the full width).
        /// </summary>
        public int x0, x1, x2, x3, x4, x5, x6, x7, x8;
        /// <summary>
        /// Vertical offsets at about 30%, 70% and 50% of the inner height.
        /// </summary>
        public int y0, y1, y2;

        private bool box_view_visible;
        private Color last_background_color = Color.Black, lineoutColor = Color.Black;
        private SolidBrush backgroundColor = new SolidBrush(Color.FromArgb(0, 0, 0));
        private SolidBrush textColor = new SolidBrush(Color.White);
        private Pen levelColor1 = new Pen(Color.White), levelColor2 = new Pen(Color.FromKnownColor(KnownColor.InactiveCaptionText));
        private Pen edgeColor = new Pen(Color.LightBlue), overflowColor = new Pen(Color.Red);
        private Pen sessionColor = new Pen(Color.FromArgb(50, 170, 50));
        private Pen nosessionColor = new Pen(Color.FromArgb(60, 60, 60)), frameColor = new Pen(Color.FromArgb(170, 50, 50));
        private SolidBrush highlighttext_bg_color = new SolidBrush(Color.FromArgb(160, Color.Black));
        private Font textFont = new Font("Arial", 7, FontStyle.Bold);
        private RectangleF rect_f = new RectangleF();
        private SizeF size_f = new SizeF();
        private Rectangle box_view = new Rectangle();

        public cSignalFormView(Point location, Size size)
        {
            Resize(location, size);
        }

        public void ResizeWindow(Point location, Size size)
        {
            Resize(location, size);
            CalculateWindowSize();
        }

        public void Resize(Point location, Size size)
        {
            m_main_view.X = location.X;
            m_main_view.Y = location.Y;
            m_main_view.Width = size.Width;
            m_main_view.Height = size.Height;
        }

        /// <summary>
        /// Example: a 160x60 main view at (0,0) gives an outer view of 152x52 at (4,4) and an inner
        /// view of 150x50 at (5,5). The step is then 150/14 = 10, so x1..x7 are 10, 20, 50, 60, 90,
        /// 100 and 110, x8 is 150, y0 is 15, y1 is 34 and y2 is 24.
        /// </summary>
        private void CalculateWindowSize()
        {
            m_main_outter_view = m_main_view;
            m_main_outter_view.Inflate(-4, -4);
            m_main_inner_view = m_main_outter_view;
            m_main_inner_view.Inflate(-1, -1);

            // Integer division, so the leftover pixels all fall into the final stretch up to x8.
            int delt_x = m_main_inner_view.Width / 14;
            x0 = 0;
            x1 = delt_x;
            x2 = 2 * delt_x;
            x3 = 5 * delt_x;
            x4 = 6 * delt_x;
            x5 = 9 * delt_x;
            x6 = 10 * delt_x;
            x7 = 11 * delt_x;
            x8 = m_main_inner_view.Width;
            y0 = (int)cNumbers.Round(m_main_inner_view.Height * 0.3);
            y1 = (int)cNumbers.Round(m_main_inner_view.Height * 0.7) - 1;
            y2 = (int)cNumbers.Round(m_main_inner_view.Height * 0.5) - 1;
        }

        /// <summary>
        /// The pulse polyline runs low, up a ramp, high, down a ramp, low, up again and high,
        /// ending at x7. The border color is reset to black at the start of each call.
        /// </summary>
        public void Paint(Graphics graph, bool enabled)
        {
            last_background_color = Color.Black;
            lineoutColor = Color.Black;

            if(graph != null)
            {
                ControlPaint.DrawBorder3D(graph, m_main_view, Border3DStyle.Sunken);
                graph.FillRectangle(backgroundColor, m_main_inner_view);

                int height = m_main_inner_view.Height;
                int x = m_main_inner_view.X;
                int y = m_main_inner_view.Y;

                // Absolute screen y values. y_1 is nearer the top, so it is the high level and y_0
                // the low level. Together with the x breakpoints, these reproduce y0 and y1 offset
                // by the inner view's top.
                int y_1 = (int)cNumbers.Round(height * 0.3) + y;
                int y_0 = (int)cNumbers.Round(height * 0.7) + y - 1;

                // Both branches draw the same path and differ only in pen.
                if (enabled)
                {
                    graph.DrawLine(levelColor1, (x0 + x), y_0, (x1 + x), y_0);
                    graph.DrawLine(levelColor1, (x1 + x), y_0, (x2 + x), y_1);
                    graph.DrawLine(levelColor1, (x2 + x), y_1, (x3 + x), y_1);
                    graph.DrawLine(levelColor1, (x3 + x), y_1, (x4 + x), y_0);
                    graph.DrawLine(levelColor1, (x4 + x), y_0, (x5 + x), y_0);
                    graph.DrawLine(levelColor1, (x5 + x), y_0, (x6 + x), y_1);
                    graph.DrawLine(levelColor1, (x6 + x), y_1, (x7 + x), y_1);
                }
                else
                {
                    graph.DrawLine(levelColor2, (x0 + x), y_0, (x1 + x), y_0);
                    graph.DrawLine(levelColor2, (x1 + x), y_0, (x2 + x), y_1);
                    graph.DrawLine(levelColor2, (x2 + x), y_1, (x3 + x), y_1);
                    graph.DrawLine(levelColor2, (x3 + x), y_1, (x4 + x), y_0);
                    graph.DrawLine(levelColor2, (x4 + x), y_0, (x5 + x), y_0);
                    graph.DrawLine(levelColor2, (x5 + x), y_0, (x6 + x), y_1);
                    graph.DrawLine(levelColor2, (x6 + x), y_1, (x7 + x), y_1);
                }

                // Drawn last, so the 1-pixel ring between the outer and inner views is painted
                // over any line ends that reach it.
                ControlPaint.DrawBorder(graph, m_main_outter_view, lineoutColor, ButtonBorderStyle.Solid);
            }
        }
    }
}
