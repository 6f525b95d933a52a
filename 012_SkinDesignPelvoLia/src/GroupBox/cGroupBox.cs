/*
 * A GroupBox that paints itself from the current skin's panel design: a background fill, a border
 * line broken around the title, and the title text. Each drawing property's setter stores its
 * value and invalidates the control, so the next OnPaint uses it. FullBoxDrawing chooses between a
 * closed border and a top line with short corner ticks ClipBoxLength pixels long. The title can
 * sit at the left or in the middle, at a vertical offset set separately from the border.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SkinDesign.PelvoLia.GroupBox
{
    public class cGroupBox : System.Windows.Forms.GroupBox
    {
        #region variables

        private bool m_title_middle_position;
        private int m_title_vertical_offset;
        /// <summary>
        /// The default draws the closed border; false switches to the top line with corner ticks.
        /// </summary>
        private bool m_full_box_drawing = true;
        /// <summary>
        /// Length in pixels of the downward corner ticks used when FullBoxDrawing is false.
        /// </summary>
        private int m_clip_box_length = 7;

        #endregion

        public cGroupBox()
            : base()
        {
            // With UserPaint, OnPaint draws everything itself, and double buffering avoids flicker
            // while it does.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Keeps the control at least 16 by 8 pixels.
            this.MinimumSize = new Size(16, 8);
        }

        #region custom properties

        [Category("Drawing"),
        Browsable(true),
        Description("Draws the title in the middle.")]
        public bool TitleMiddlePosition
        {
            get { return m_title_middle_position; }
            set
            {
                m_title_middle_position = value;
                // Invalidate queues a repaint so the change shows at once; the other drawing
                // setters below do the same.
                this.Invalidate();
            }
        }

        [Category("Drawing"),
        Browsable(true),
        Description("Sets the title vertical offset position.")]
        public int TitleVerticalOffset
        {
            get { return m_title_vertical_offset; }
            set
            {
                // Used directly as the title's top y, independent of the border's top at y 7.
                m_title_vertical_offset = value;
                this.Invalidate();
            }
        }

        [Category("Drawing"),
        Browsable(true),
        Description("Draws a full box around the control.")]
        public bool FullBoxDrawing
        {
            get { return m_full_box_drawing; }
            set
            {
                m_full_box_drawing = value; 
                this.Invalidate();
            }
        }

        [Category("Drawing"),
        Browsable(true),
        Description("Set the length of the clip box.")]
        public int ClipBoxLength
        {
            get { return m_clip_box_length; }
            set 
            {
                m_clip_box_length = value; 
                this.Invalidate();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            cSkinDesign.cControlColourDesign designNormal;
            if (this.Enabled)
            {
                // The panel designs are used as they are, since nothing in OnPaint changes them.
                designNormal = cSkinDesign.CurrentSkin.PanelDesignNormal;
            }
            else
            {
                designNormal = cSkinDesign.CurrentSkin.PanelDesignDisabled;
            }

            cSkinDesign.DrawBackground(g, this.ClientRectangle, designNormal, false);

            // The title is measured wrapped to Width minus 12 and rounded up to whole pixels; this
            // size sets textArea and the gap in the top border.
            Size size = Size.Ceiling(g.MeasureString(this.Text, designNormal.TextFont, this.Width - 12, new StringFormat()));
            Rectangle textArea;

            if (m_title_middle_position)
            {
                // Centred title: for Width 200 and a 50-pixel title, x is 100 minus 25, that is
                // 75.
                textArea = new Rectangle(this.Width / 2 - size.Width / 2, m_title_vertical_offset, size.Width, size.Height);
            }
            else
            {
                // A left-aligned title starts 6 pixels in.
                textArea = new Rectangle(6, m_title_vertical_offset, size.Width, size.Height);
            }

            // The border top sits at y 7, and Width-1 and Height-1 keep the right and bottom lines
            // inside the client area; for Height 100, the bottom line is at y 99.
            Rectangle borderClientPosition = new Rectangle(0, 7, this.Width - 1, this.Height - 1 - 7);  //make client rect fit with clip

            // Leaves a 2-pixel gap on each side of the title. With a zero measured width the gap
            // is dropped, so the two top segments meet at textArea.Left.
            int offset = 2;
            if (textArea.Width == 0)
            {
                offset = 0;
            }

            if (m_full_box_drawing)
            {
                // The top edge is split into two segments around the title.
                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Left, borderClientPosition.Top, textArea.Left - offset, borderClientPosition.Top);
                g.DrawLine(designNormal.OutlineColor, textArea.Right + offset, borderClientPosition.Top, borderClientPosition.Right, borderClientPosition.Top);

                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Left, borderClientPosition.Top, borderClientPosition.Left, borderClientPosition.Bottom);
                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Right, borderClientPosition.Top, borderClientPosition.Right, borderClientPosition.Bottom);
                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Left, borderClientPosition.Bottom, borderClientPosition.Right, borderClientPosition.Bottom);
            }
            else
            {
                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Left, borderClientPosition.Top, textArea.Left - offset, borderClientPosition.Top);
                g.DrawLine(designNormal.OutlineColor, textArea.Right + offset, borderClientPosition.Top, borderClientPosition.Right, borderClientPosition.Top);

                // Short downward ticks at both top corners; with the default length of 7 they run
                // from y 7 to y 14.
                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Left, borderClientPosition.Top, borderClientPosition.Left, borderClientPosition.Top + m_clip_box_length);
                g.DrawLine(designNormal.OutlineColor, borderClientPosition.Right, borderClientPosition.Top, borderClientPosition.Right, borderClientPosition.Top + m_clip_box_length);

            }

            // Drawn last, so the title sits over the background in the gap left in the top border.
            cSkinDesign.DrawText(g, textArea, designNormal, this.Text, ContentAlignment.TopLeft, 0, 1f, 0, 0, 0);
        }
    }
}
