/*
 * A MenuStrip that paints its own background in the current skin's title colours and repaints
 * whenever the skin changes. The constructor turns on double-buffered user painting with a
 * transparent back colour and registers a skin-change callback. Dispose unregisters that callback.
 * OnPaint draws the skin background, highlight and two glows, then lets the base MenuStrip draw
 * its items inside a clip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SkinDesign.PelvoLia.MenuBar
{
    public class cMenuBar :
        MenuStrip
    {

        /// <summary>
        /// The delegate is kept so the same instance registered in the constructor can be passed to
        /// RemoveSkinChangeCallback in Dispose.
        /// </summary>
        private EventHandler m_control_skin_changed_handler = null;

        public cMenuBar() :
            base()
        {

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);
            cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);

        }

        protected override void Dispose(bool disposing)
        {

            if (m_control_skin_changed_handler != null)
            {
                // Unregistering here means later skin changes no longer reach this control once it
                // is disposed.
                cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);
            }
            m_control_skin_changed_handler = null;

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;

            int GlowWidth = 16;

            Rectangle ClientRectangle = this.ClientRectangle;
            // Each dimension grows by one pixel, so a 200x24 client area is drawn as 201x25.
            ClientRectangle.Width += 1;
            ClientRectangle.Height += 1;

            Rectangle WestGlowRectangle = ClientRectangle;
            WestGlowRectangle.Width = GlowWidth;

            Rectangle EastGlowRectangle = ClientRectangle;
            // The east glow starts where the west one ends: with width 201, west covers x 0 to 16
            // and east covers x 16 to 201 (width 185).
            EastGlowRectangle.X += GlowWidth;
            EastGlowRectangle.Width -= GlowWidth;



            cSkinDesign.cControlColourDesign colours = cSkinDesign.CurrentSkin.TitleDesignNormal.GetCopy(
                null, 0, null, 0, null, 0, null, 0, null,
                null, null, 0, null, null, null, null, null);

            cSkinDesign.DrawBackground(g, ClientRectangle, colours, false);
            cSkinDesign.DrawHighlight(g, ClientRectangle, colours, true);

            cSkinDesign.DrawGlow(g, WestGlowRectangle, colours, 255, false, true);
            cSkinDesign.DrawGlow(g, EastGlowRectangle, colours, 255, false, false);

            // This shrinks the clip by one pixel at the top and bottom, so the items drawn by the
            // base class cannot paint over those edge rows.
            ClientRectangle.Inflate(0, -1);
            g.SetClip(ClientRectangle);
            base.OnPaint(e);

            // Clearing the clip leaves later drawing on this Graphics unrestricted.
            g.ResetClip();
        }

        private void Control_SkinChanged(object sender, EventArgs e)
		{

            // The callback is registered globally, so it can still fire on a control that has
            // already been disposed.
            if (this.IsDisposed)
            {
                return;
            }

			this.ForeColor = cSkinDesign.CurrentSkin.TitleDesignNormal.TextColor.Color;
            this.Invalidate();

		}

    }
}
