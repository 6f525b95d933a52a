/*
 * Draws one caption-bar button from the current skin. CaptionButton holds the button's type,
 * state, bounds and flags, and DrawButton paints the skin's button design over Bounds, then a
 * glyph chosen by CaptionType. The owner must set Bounds before drawing, because Size and Margin
 * are only stored and DrawButton reads Bounds alone. Visible decides whether anything is drawn,
 * Enabled picks the design, and State only matters when it is Over.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SkinDesign.PelvoLia.Form
{
    public class CaptionButton
    {
        # region Local Variables

        Rectangle _bounds;
        CaptionButtonState _state;
        CaptionType _type;
        Image _backgroundImage;
        bool _visible = true;
        /// <summary>
        /// Stays -1 until the owner assigns a code; nothing in this class reads it.
        /// </summary>
        int _hitTestCode = -1;
        bool _enabled = true;
        /// <summary>
        /// Default margin of 4 pixels on each edge, kept when the one-argument constructor is used.
        /// </summary>
        Padding _margin = new Padding(4, 4, 4, 4);
        /// <summary>
        /// Default 16 by 16 size; it is stored only and never changes Bounds.
        /// </summary>
        Size _size = new Size(16, 16);

        #endregion

        /// <summary>
        /// Initialize CaptionButton Instance
        /// </summary>
        public CaptionButton(CaptionType type)
        {
            this.CaptionType = type;
        }

        /// <summary>
        /// Initialize CaptionButton Instance
        /// </summary>
        public CaptionButton(CaptionType type, int width, int height, Padding margin)
        {
            this.CaptionType = type;
            // Size and Margin are only recorded here; the painted area still comes from Bounds.
            this.Size = new Size(width, height);
            this.Margin = margin;
        }

        /// <summary>
        /// Override to string method
        /// </summary>
        public override string ToString()
        {
            // Returns the name of the CaptionType member, for example Close.
            return _type.ToString();
        }

        /// <summary>
        /// Button State
        /// </summary>
        public CaptionButtonState State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Button Bounds
        /// </summary>
        public Rectangle Bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        /// <summary>
        /// HitTestCode 
        /// </summary>
        public int HitTestCode
        {
            get { return _hitTestCode; }
            set { _hitTestCode = value; }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Margin
        /// </summary>
        public Padding Margin
        {
            get { return _margin; }
            set
            {
                // Copies each edge into the stored field, so the result matches the assigned
                // Padding.
                _margin.Left = value.Left;
                _margin.Right = value.Right;
                _margin.Top = value.Top;
                _margin.Bottom = value.Bottom;
            }
        }

        /// <summary>
        /// Button Size
        /// </summary>
        public Size Size
        {
            get { return _size; }
            set
            {
                // Copies width and height into the stored field; Bounds is left as it is.
                _size.Width = value.Width;
                _size.Height = value.Height;
            }
        }

        /// <summary>
        /// Button Type
        /// </summary>
        public CaptionType CaptionType
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Background Image
        /// </summary>
        public Image BackgroundImage
        {
            get { return _backgroundImage; }
            set { _backgroundImage = value; }
        }

        /// <summary>
        /// Draw Button
        /// </summary>
        public void DrawButton(Graphics g, bool paintBackground)
        {
            // An invisible button paints nothing, not even its background image.
            if (!this.Visible)
                return;

            // get image
            cSkinDesign.cControlColourDesign designNormal;
            // Disabled buttons use the skin's disabled design, and the check below never gives
            // them the hover glow.
            if (this.Enabled)
            {
                // Works on the object returned by GetCopy; the Dock, Close and Help branches below
                // replace its TextFont before drawing text.
                designNormal = cSkinDesign.CurrentSkin.ButtonDesignNormal.GetCopy();
            }
            else
            {
                designNormal = cSkinDesign.CurrentSkin.ButtonDesignDisabled.GetCopy();
            }

            // paint background if any
            if (paintBackground && this.BackgroundImage != null)
            {
                // The image is stretched into Bounds and drawn first, so the skin layers that
                // follow paint over it.
                g.DrawImage(this.BackgroundImage, this.Bounds);
            }

            // Layer order is background, highlight, optional glow, outline, then the glyph on top.
            cSkinDesign.DrawBackground(g, this.Bounds, designNormal, false);
            cSkinDesign.DrawHighlight(g, this.Bounds, designNormal, true);

            // Full-alpha glow (255), only for an enabled button whose State is Over.
            if (this.Enabled && this.State == CaptionButtonState.Over)
            {
                cSkinDesign.DrawGlow(g, this.Bounds, designNormal, 255, false, false);
            }

            cSkinDesign.DrawOutline(g, this.Bounds, designNormal);

            // Any CaptionType not handled below gets the frame without a glyph.
            switch (this.CaptionType)
            {
                case CaptionType.Dock:
                    {
                        // a medium anchor symbol
                        designNormal.TextFont = new Font(designNormal.TextFont.FontFamily, designNormal.TextFont.Size + 1, FontStyle.Regular);

                        // A copy of Bounds, so the anchor is centred in the whole button area.
                        Rectangle activeRect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
                        cSkinDesign.DrawText(g, activeRect, designNormal, "⚓", ContentAlignment.MiddleCenter, 0, 1F, 0, 0, 0);
                        break;
                    }
                case CaptionType.Close:
                    {
                        designNormal.TextFont = new Font(designNormal.TextFont, FontStyle.Bold);
                        cSkinDesign.DrawText(g, this.Bounds, designNormal, "X", ContentAlignment.MiddleCenter, 0, 1F, 0, 0, 0);
                        break;
                    }
                case CaptionType.Minimize:
                    {
                        // A flat bar near the bottom. For Bounds 16 by 16 at the origin, it starts
                        // at x 4, y 11 (Bottom 16 minus 5) and is 5 wide (16 minus 11).
                        Rectangle drawRect = new Rectangle(Bounds.X + 4, Bounds.Bottom - 5, Bounds.Width - 11, 1);
                        g.DrawRectangle(new Pen(designNormal.TextColor), drawRect);
                        break;
                    }
                case CaptionType.Maximize:
                    {
                        // Line and box share the top-left corner, so the one-pixel-high rectangle
                        // thickens the box's top edge into a title bar. For 16 by 16 at the
                        // origin, both start at (4, 5) and are 7 wide, and the box is 7 high.
                        Rectangle line = new Rectangle(Bounds.X + 4, Bounds.Top + 5, Bounds.Width - 9, 1);
                        Rectangle box = new Rectangle(Bounds.X + 4, Bounds.Top + 5, Bounds.Width - 9, 7);
                        g.DrawRectangle(new Pen(designNormal.TextColor), line);
                        g.DrawRectangle(new Pen(designNormal.TextColor), box);
                        break;
                    }
                case CaptionType.Restore:
                    {
                        // The back window sits 3 pixels right of and above the front one. For 16
                        // by 16 at the origin, the back spans x 6 to 12 and y 3 to 9, and the
                        // front spans x 3 to 9 and y 6 to 12.
                        Rectangle boxbLine1 = new Rectangle(Bounds.X + 6, Bounds.Top + 3, Bounds.Width - 10, 1);
                        Rectangle boxcLine1 = new Rectangle(Bounds.X + 6, Bounds.Top + 3, Bounds.Width - 10, 6);

                        Rectangle boxaLine1 = new Rectangle(Bounds.X + 3, Bounds.Top + 6, Bounds.Width - 10, 1);
                        Rectangle boxaLine2 = new Rectangle(Bounds.X + 3, Bounds.Top + 6, Bounds.Width - 10, 6);

                        // Only the visible parts of the back window are drawn: its thick top edge,
                        // its left edge down to the front window's top, its right edge, and its
                        // bottom edge back to the front window's right edge.
                        g.DrawRectangle(new Pen(designNormal.TextColor), boxbLine1);
                        g.DrawLine(new Pen(designNormal.TextColor), new Point(boxcLine1.Left, boxcLine1.Top), new Point(boxcLine1.Left, boxaLine1.Top));
                        g.DrawLine(new Pen(designNormal.TextColor), new Point(boxcLine1.Right, boxcLine1.Top), new Point(boxcLine1.Right, boxcLine1.Bottom));
                        g.DrawLine(new Pen(designNormal.TextColor), new Point(boxcLine1.Right, boxcLine1.Bottom), new Point(boxaLine1.Right, boxcLine1.Bottom));

                        // The front window is drawn whole, with the same thickened top edge as the
                        // maximize glyph.
                        g.DrawRectangle(new Pen(designNormal.TextColor), boxaLine1);
                        g.DrawRectangle(new Pen(designNormal.TextColor), boxaLine2);

                        break;
                    }
                case CaptionType.Help:
                    {
                        designNormal.TextFont = new Font(designNormal.TextFont, FontStyle.Bold);
                        cSkinDesign.DrawText(g, this.Bounds, designNormal, "?", ContentAlignment.MiddleCenter, 0, 1F, 0, 0, 0);
                        break;
                    }
            }

        }
    }
}
