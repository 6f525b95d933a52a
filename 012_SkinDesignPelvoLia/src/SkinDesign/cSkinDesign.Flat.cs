using System.Drawing;
using System.Drawing.Drawing2D;

namespace SkinDesign
{
    /// <summary>
    /// The flat form of the skin: single brushes, pens and fonts of the current skin, and drawing
    /// helpers that take them with a corner radius and alpha. They read the current skin on every
    /// call, so a skin change shows at the next paint.
    /// </summary>
    public static partial class cSkinDesign
    {
        #region Flat colours and fonts

        public static SolidBrush ButtonBaseStartColor { get { return new SolidBrush(CurrentSkin.ButtonDesignNormal.BackgroundStartColor); } }
        public static SolidBrush ButtonBaseStopColor { get { return new SolidBrush(CurrentSkin.ButtonDesignNormal.BackgroundStopColor); } }
        public static SolidBrush ButtonHighlightStartColor { get { return new SolidBrush(CurrentSkin.ButtonDesignNormal.HighlightStartColor); } }
        public static SolidBrush ButtonHighlightStopColor { get { return new SolidBrush(CurrentSkin.ButtonDesignNormal.HighlightStopColor); } }
        public static SolidBrush ButtonGlowStartColor { get { return new SolidBrush(CurrentSkin.ButtonDesignNormal.GlowStartColor); } }
        public static SolidBrush ButtonGlowStopColor { get { return new SolidBrush(CurrentSkin.ButtonDesignNormal.GlowStopColor); } }
        public static Font ButtonFont { get { return CurrentSkin.ButtonDesignNormal.TextFont; } }

        // Check boxes are skinned buttons, so they share the button design.
        public static SolidBrush CheckBoxBaseStartColor { get { return ButtonBaseStartColor; } }
        public static SolidBrush CheckBoxBaseStopColor { get { return ButtonBaseStopColor; } }
        public static SolidBrush CheckBoxHighlightStartColor { get { return ButtonHighlightStartColor; } }
        public static SolidBrush CheckBoxHighlightStopColor { get { return ButtonHighlightStopColor; } }
        public static SolidBrush CheckBoxGlowStartColor { get { return ButtonGlowStartColor; } }
        public static SolidBrush CheckBoxGlowStopColor { get { return ButtonGlowStopColor; } }
        public static Pen CheckBoxOutlineColor { get { return CurrentSkin.ButtonDesignNormal.OutlineColor; } }
        public static Pen CheckBoxInlineCheckedColor { get { return new Pen(CurrentSkin.ButtonDesignNormal.TextColor.Color); } }
        // The six rings of a grey check run from the text colour to the outline colour, as the
        // checked colours of the media check button do.
        public static Pen CheckBoxInlineChecked1Color { get { return CheckedRing(0); } }
        public static Pen CheckBoxInlineChecked2Color { get { return CheckedRing(1); } }
        public static Pen CheckBoxInlineChecked3Color { get { return CheckedRing(2); } }
        public static Pen CheckBoxInlineChecked4Color { get { return CheckedRing(3); } }
        public static Pen CheckBoxInlineChecked5Color { get { return CheckedRing(4); } }
        public static Pen CheckBoxInlineChecked6Color { get { return CheckedRing(5); } }

        public static SolidBrush PanelBaseStartColor { get { return new SolidBrush(CurrentSkin.PanelDesignNormal.BackgroundStartColor); } }
        public static SolidBrush PanelBaseStopColor { get { return new SolidBrush(CurrentSkin.PanelDesignNormal.BackgroundStopColor); } }
        public static SolidBrush PanelGlowStartColor { get { return new SolidBrush(CurrentSkin.PanelDesignNormal.GlowStartColor); } }
        public static SolidBrush PanelGlowStopColor { get { return new SolidBrush(CurrentSkin.PanelDesignNormal.GlowStopColor); } }
        public static Pen PanelOutlineColor { get { return CurrentSkin.PanelDesignNormal.OutlineColor; } }

        public static SolidBrush TitleBaseStartColor { get { return new SolidBrush(CurrentSkin.TitleDesignNormal.BackgroundStartColor); } }
        public static SolidBrush TitleBaseStopColor { get { return new SolidBrush(CurrentSkin.TitleDesignNormal.BackgroundStopColor); } }
        public static SolidBrush TitleHighlightStartColor { get { return new SolidBrush(CurrentSkin.TitleDesignNormal.HighlightStartColor); } }
        public static SolidBrush TitleHighlightStopColor { get { return new SolidBrush(CurrentSkin.TitleDesignNormal.HighlightStopColor); } }
        public static SolidBrush TitleGlowStartColor { get { return new SolidBrush(CurrentSkin.TitleDesignNormal.GlowStartColor); } }
        public static SolidBrush TitleGlowStopColor { get { return new SolidBrush(CurrentSkin.TitleDesignNormal.GlowStopColor); } }
        public static Pen TitleOutlineColor { get { return CurrentSkin.TitleDesignNormal.OutlineColor; } }
        public static Pen TitleInlineColor { get { return CurrentSkin.TitleDesignNormal.InlineColor; } }
        // Hovered and pressed title bars are edged with the focus pen.
        public static Pen TitleOutlineHighlightColor { get { return CurrentSkin.TitleDesignNormal.FocusColor; } }
        public static Pen TitleInlineHighlightColor { get { return CurrentSkin.TitleDesignNormal.FocusColor; } }
        public static Pen TitleDisabledOutlineColor { get { return CurrentSkin.TitleDesignDisabled.OutlineColor; } }
        public static SolidBrush TitleTextColor { get { return CurrentSkin.TitleDesignNormal.TextColor; } }
        public static SolidBrush TitleDisabledTextColor { get { return CurrentSkin.TitleDesignDisabled.TextColor; } }
        public static Font TitleFont { get { return CurrentSkin.TitleDesignNormal.TextFont; } }

        public static SolidBrush TabBarTextColor { get { return CurrentSkin.TabBarDesignNormal.TextColor; } }
        public static Font TabBarFont { get { return CurrentSkin.TabBarDesignNormal.TextFont; } }
        public static Font TabBarActiveFont { get { return CurrentSkin.TabBarActiveDesignNormal.TextFont; } }

        private static Pen CheckedRing(int ring)
        {
            Color start = CurrentSkin.ButtonDesignNormal.TextColor.Color;
            Color stop = CurrentSkin.ButtonDesignNormal.OutlineColor.Color;
            return new Pen(Color.FromArgb(start.R + (stop.R - start.R) * ring / 5, start.G + (stop.G - start.G) * ring / 5, start.B + (stop.B - start.B) * ring / 5));
        }

        #endregion

        #region Flat drawing

        /// <summary>
        /// The outline of the rectangle less one pixel with corners of the given radius, or the
        /// given shape if there is one.
        /// </summary>
        private static GraphicsPath Shape(Rectangle r, int radius, GraphicsPath shape)
        {
            if (shape != null) { return (GraphicsPath)shape.Clone(); }
            r.Width--;
            r.Height--;
            if (radius <= 0) { return Rect(r); }
            int d = radius * 2;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        public static void DrawBackground(Graphics g, Rectangle ClientRectangle, SolidBrush start, SolidBrush stop, int radius, GraphicsPath shape, byte alpha)
        {
            DrawBackground(g, ClientRectangle, CurrentSkin.OtherDesignNormal.GetCopy(start.Color, alpha, stop.Color, alpha, null, null, null, null, null, null, null, null, null, null, null, null, null), radius, shape);
        }

        private static void DrawBackground(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, int radius, GraphicsPath shape)
        {
            if (ClientRectangle.Width > 1 && ClientRectangle.Height > 1 && colour_design.BackgroundStartAlpha != 0)
            {
                GraphicsPath path = Shape(ClientRectangle, radius, shape);
                Brush brush;
                // As in DrawBackground with a design, levels above 1 fill flat with the start colour.
                if (m_complex_level <= 1)
                {
                    brush = new LinearGradientBrush(path.GetBounds(), Color.FromArgb(colour_design.BackgroundStartAlpha, colour_design.BackgroundStartColor), Color.FromArgb(colour_design.BackgroundStopAlpha, colour_design.BackgroundStopColor), LinearGradientMode.Vertical);
                }
                else
                {
                    brush = new SolidBrush(Color.FromArgb(colour_design.BackgroundStartAlpha, colour_design.BackgroundStartColor));
                }
                g.FillPath(brush, path);
                brush.Dispose();
                path.Dispose();
            }
        }

        /// <summary>
        /// The highlight covers the top height pixels, fading from start to stop.
        /// </summary>
        public static void DrawHighlight(Graphics g, Rectangle ClientRectangle, SolidBrush start, SolidBrush stop, int radius, GraphicsPath shape, byte alpha, byte height)
        {
            if (ClientRectangle.Width > 1 && ClientRectangle.Height > 1 && height > 0 && alpha != 0 && m_complex_level <= 1)
            {
                GraphicsPath path = Shape(ClientRectangle, radius, shape);
                Rectangle top = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, System.Math.Min((int)height, ClientRectangle.Height));
                g.SetClip(top);
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, top.Top - 1), new Point(0, top.Bottom + 1), Color.FromArgb(alpha, start.Color), Color.FromArgb(0, stop.Color));
                g.FillPath(brush, path);
                brush.Dispose();
                path.Dispose();
                g.ResetClip();
            }
        }

        public static void DrawOutline(Graphics g, Rectangle ClientRectangle, Pen outline, int radius, GraphicsPath shape)
        {
            if (ClientRectangle.Width > 1 && ClientRectangle.Height > 1)
            {
                GraphicsPath path = Shape(ClientRectangle, radius, shape);
                g.DrawPath(outline, path);
                path.Dispose();
            }
        }

        /// <summary>
        /// The inline runs one pixel inside the outline.
        /// </summary>
        public static void DrawInline(Graphics g, Rectangle ClientRectangle, Pen inline, int radius, GraphicsPath shape)
        {
            ClientRectangle.Inflate(-1, -1);
            DrawOutline(g, ClientRectangle, inline, radius > 0 ? radius - 1 : 0, shape);
        }

        /// <summary>
        /// The round glow of the skin, centred at glow_offset from the left edge.
        /// </summary>
        public static void DrawGlow(Graphics g, Rectangle ClientRectangle, SolidBrush start, SolidBrush stop, int radius, GraphicsPath shape, byte alpha, int glow_offset)
        {
            DrawGlowEllipse(g, ClientRectangle, CurrentSkin.OtherDesignNormal.GetCopy(null, null, null, null, null, null, null, null, start.Color, 255, stop.Color, 255, null, null, null, null, null), alpha, glow_offset);
        }

        /// <summary>
        /// The glow of the skin over the whole rectangle.
        /// </summary>
        public static void DrawGlowRect(Graphics g, Rectangle ClientRectangle, SolidBrush start, SolidBrush stop, int radius, GraphicsPath shape, byte alpha)
        {
            DrawGlow(g, ClientRectangle, CurrentSkin.OtherDesignNormal.GetCopy(null, null, null, null, null, null, null, null, start.Color, 255, stop.Color, 255, null, null, null, null, null), alpha, true, false);
        }

        public static void DrawText(Graphics g, Rectangle ClientRectangle, SolidBrush text_color, string text, Font font, ContentAlignment text_alignment, int x_offset, int y_offset)
        {
            DrawText(g, ClientRectangle, CurrentSkin.OtherDesignNormal.GetCopy(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, text_color.Color, null), font, text, text_alignment, 0, 1.0f, x_offset, y_offset, 0);
        }

        /// <summary>
        /// Returns a new Region of the shape that the caller must dispose.
        /// </summary>
        public static Region GetRegion(Rectangle ClientRectangle, int radius, GraphicsPath shape)
        {
            if (radius <= 0 && shape == null) { return GetRegion(ClientRectangle); }
            // The region takes in the pixel the outline path leaves out at the right and bottom.
            ClientRectangle.Width++;
            ClientRectangle.Height++;
            GraphicsPath path = Shape(ClientRectangle, radius, shape);
            Region region = new Region(path);
            path.Dispose();
            return region;
        }

        #endregion
    }
}
