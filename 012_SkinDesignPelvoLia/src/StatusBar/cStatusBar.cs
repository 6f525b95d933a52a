/*
 * A status strip that paints its own skinned background, then lets the base strip draw its items
 * on top. The constructor registers a skin-change callback with cSkinDesign, and Dispose removes
 * it again. When the skin changes, the callback updates the text colour and invalidates, which
 * leads to OnPaint redrawing the layers from the current skin's normal title design.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SkinDesign.PelvoLia.StatusBar
{
    public class cStatusBar : StatusStrip
    {
        private EventHandler m_control_skin_changed_handler;

        public cStatusBar()
        {
            // Set flags to reduce flicker
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            // Register notification that we need to redraw the skin
            m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);
            cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);
        }

        protected override void Dispose(bool disposing)
        {
            if (m_control_skin_changed_handler != null)
            {
                // Balances the registration made in the constructor; nulling the field afterwards
                // keeps a second Dispose call from removing it again.
                cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);
            }
            m_control_skin_changed_handler = null;

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Create a graphics object for drawing
            Graphics g = e.Graphics;
            int glow_width = 16;

            Rectangle rect = this.ClientRectangle;
            // For a 200x22 client area, rect becomes 201x23, the left glow section covers X 0 to
            // 16, and the right section starts at X 16 with width 185.
            rect.Width++;
            rect.Height++;
            Rectangle rect_left_section = rect;
            rect_left_section.Width = glow_width;
            Rectangle rect_right_section = rect;
            rect_right_section.X += glow_width;
            rect_right_section.Width -= glow_width;

            // Load up the taskbar design
            cSkinDesign.cControlColourDesign cTaskbarTitleDesign = cSkinDesign.CurrentSkin.TitleDesignNormal.GetCopy(
                null, (byte)0,
                null, (byte)0,
                null, (byte)0,
                null, (byte)0,
                null, null,
                null, (byte)0,
                null, null, null, null,
                (Font)null);

            // Draw each of the layers
            cSkinDesign.DrawBackground(g, rect, cTaskbarTitleDesign, false);
            // The layers are drawn in a fixed order, so each later call paints over the earlier
            // ones.
            cSkinDesign.DrawHighlight(g, rect, cTaskbarTitleDesign, true);
            cSkinDesign.DrawGlow(g, rect_left_section, cTaskbarTitleDesign, 255, false, true);
            cSkinDesign.DrawGlow(g, rect_right_section, cTaskbarTitleDesign, 255, false, false);

            // Cut off the edges so the drawing doesnt overlap the border
            rect.Inflate(0, -1);
            g.SetClip(rect);

            base.OnPaint(e);

            // Restores the full clip on the shared Graphics once the base paint is done.
            g.ResetClip();
        }

        private void Control_SkinChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed) return; // If we've been disposed, skip the skin change

            this.ForeColor = cSkinDesign.CurrentSkin.TitleDesignNormal.TextColor.Color;
            this.Invalidate();
        }
    }
}
