/*
 * A GroupBox that paints itself with the skin's panel colors: it fills the client area with the
 * panel gradient and draws an outline starting 7 pixels down. It then covers a strip behind the
 * title with the base start color, so the outline line is hidden there, and writes the title on
 * top.
 */
using System.Drawing;
using System.Windows.Forms;
using SkinDesign;

namespace PelvoLia.GroupBox
{
    /// <summary>
    /// Implements an extended GroupBox control.
    /// </summary>
    public class cGroupBox : System.Windows.Forms.GroupBox
    {
        public cGroupBox()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            // With UserPaint set, OnPaint below draws the whole control.
            SetStyle(ControlStyles.UserPaint, true);

            MinimumSize = new Size(16, 8);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Draw background
            cSkinDesign.DrawBackground(g, ClientRectangle, cSkinDesign.PanelBaseStartColor, cSkinDesign.PanelBaseStopColor, 0, null, 255);

            // Rectangle around it
            Rectangle r = new Rectangle(0, 7, Width-1, Height-1-7);
            if (Enabled)
            {
                g.DrawRectangle(cSkinDesign.PanelOutlineColor, r);
            }
            else
            {
                g.DrawRectangle(cSkinDesign.PanelDisabledOutlineColor, r);
            }

            // Draw title above rectangle
            Size s = Size.Ceiling(g.MeasureString(Text, cSkinDesign.PanelFont, Width - 12, new StringFormat()));
            Rectangle r2 = new Rectangle(6, 0, s.Width, s.Height);
            g.FillRectangle(cSkinDesign.PanelBaseStartColor, r2);
            if (Enabled)
            {
                g.DrawString(Text, cSkinDesign.PanelFont, cSkinDesign.PanelTextColor, r2);
            }
            else
            {
                g.DrawString(Text, cSkinDesign.PanelFont, cSkinDesign.PanelDisabledTextColor, r2);
            }
        }
    }
}
