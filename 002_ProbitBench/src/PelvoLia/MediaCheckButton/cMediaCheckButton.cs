/*
 * A toggle button that extends the skinned base button with a checked state and a drawn media
 * symbol: play, stop, pause, record, delete, power, save or load. InitDrawing tops the inherited
 * image list up to eight buffers and pre-renders four checked-state backgrounds into indexes 4 to
 * 7. While Checked is true, GetCurrentImage picks one of those from Enabled and the button state;
 * otherwise it defers to the base. PaintControl then draws the symbol on top, fresh on each paint,
 * through one of three drawing methods that share and recolor the same brushes, pens and point
 * arrays. A left mouse release flips Checked, which only takes effect while EnableChecked is set
 * and then raises ValueChanged.
 */
using System;
using System.Windows.Forms;

namespace PelvoLia.MediaCheckButton
{
    /// <summary>
    /// The toggle state lives in m_checked, while the buffer list m_control_images, the state
    /// m_button_state (compared against Normal, Pressed and Hover) and the paint hooks come from
    /// the base class.
    /// </summary>
    [System.ComponentModel.DefaultEvent("MouseUp")]
    public class cMediaCheckButton : PelvoLia.Button.cButton
    {
        /// <summary>
        /// Total number of image buffers this control needs; InitDrawing allocates only the
        /// difference from what the list already holds, and the checked images use indexes 4 to 7.
        /// </summary>
        protected const int NUM_BUFFERS = 8;
        #region member
        /// <summary>
        /// Indexes of the checked-state backgrounds in m_control_images; the numeric values are
        /// used directly as list indexes, so each must stay below NUM_BUFFERS.
        /// </summary>
        enum eImageState : int
        {
            DISABLED_X = 4,
            ENABLED_NORMAL_X = 5,
            ENABLE_PRESSED_X = 6,
            ENABLED_HOVER_X = 7,
        }
        /// <summary>
        /// Selects the symbol PaintControl draws: Power goes to DrawMediaPower, Save and Load to
        /// DrawMediaSaveLoad, the rest to DrawMedia; None matches no drawing case there, so no
        /// symbol appears.
        /// </summary>
        public enum eMediaState : int
        {
            None,
            Play,
            Stop,
            Pause,
            Record,
            Delete,
            Power,
            Save,
            Load,
        }
        eMediaState m_media_state;
        /// <summary>
        /// Toggle state; changed only through the Checked setter, which requires m_enable_check, or
        /// cleared directly by EnableChecked.
        /// </summary>
        bool m_checked;
        /// <summary>
        /// While false, the Checked setter ignores every new value, so clicks no longer toggle the
        /// control.
        /// </summary>
        bool m_enable_check;
        /// <summary>
        /// Gradient colors for the checked backgrounds, both red at first; they are painted into
        /// the buffers, so a change needs InitDrawing to redraw them.
        /// </summary>
        System.Drawing.SolidBrush m_checked_color_start = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
        System.Drawing.SolidBrush m_checked_color_stop = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
        /// <summary>
        /// Reused brush and pens, recolored and resized at the start of every symbol draw from the
        /// skin colors and the Enabled state, so their values between paints carry no meaning.
        /// </summary>
        System.Drawing.SolidBrush fill_color = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        System.Drawing.Pen line_color = new System.Drawing.Pen(System.Drawing.Color.White);
        System.Drawing.Pen highlight_line_color = new System.Drawing.Pen(System.Drawing.Color.White);
        System.Drawing.Pen pressed_line_color = new System.Drawing.Pen(System.Drawing.Color.White);
        /// <summary>
        /// Reusable vertex arrays for the polygon symbols; the sizes fix the vertex counts (3 for
        /// play, 12 for delete, 9 for save, 7 and 4 for the two load shapes) and every entry is
        /// overwritten before each draw.
        /// </summary>
        System.Drawing.Point[] triangle = new System.Drawing.Point[3];
        System.Drawing.Point[] cross = new System.Drawing.Point[12];
        System.Drawing.Point[] disk = new System.Drawing.Point[9];
        System.Drawing.Point[] folder = new System.Drawing.Point[7];
        System.Drawing.Point[] folder2 = new System.Drawing.Point[4];
        #endregion
        #region properties

        /// <summary>
        /// Wraps the inherited Text and repaints at once; Init sets TextAlignment to BottomCenter,
        /// below the symbol.
        /// </summary>
        [System.ComponentModel.Description("The text that is displayed on the mediacheckbutton.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        [System.ComponentModel.Browsable(true)]
        public string MediaCheckButtonText
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Invalidate();
            }

        }

        /// <summary>
        /// Setting this only stores the value and repaints; the symbol geometry is computed anew in
        /// PaintControl on each paint.
        /// </summary>
        [System.ComponentModel.Description("Shows the media symbol.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        public eMediaState MediaState
        {
            get { return m_media_state; }
            set
            {
                m_media_state = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The set is ignored unless EnableChecked is true and the value differs, and only then
        /// does ValueChanged fire; Invalidate runs in every case, even when nothing changed.
        /// </summary>
        [System.ComponentModel.Description("Set check on control.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        public bool Checked
        {
            get { return m_checked; }
            set
            {
                if (m_checked != value && m_enable_check)
                {
                    m_checked = value;
                    // The sender is this control and the event args are null, so handlers must not
                    // read them.
                    if (OnValueChanged != null) OnValueChanged(this, null);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Turning this off also clears m_checked directly, bypassing the Checked setter, so
        /// ValueChanged is not raised for that implicit uncheck.
        /// </summary>
        [System.ComponentModel.Description("Enables the check on control.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        public bool EnableChecked
        {
            get { return m_enable_check; }
            set
            {
                if (m_enable_check != value)
                {
                    m_enable_check = value;
                    if (m_enable_check == false) m_checked = false;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// Backing delegate for ValueChanged; raised only from the Checked setter after a null
        /// check.
        /// </summary>
        EventHandler OnValueChanged;
        [System.ComponentModel.Description("Occurs if checkbox state changes.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        public event EventHandler ValueChanged
        {
            add { this.OnValueChanged += value; }
            remove { this.OnValueChanged -= value; }
        }
        /// <summary>
        /// Changing either checked color rebuilds all four checked buffers through InitDrawing
        /// before repainting, because the gradient is painted into them once rather than on each
        /// paint.
        /// </summary>
        [System.ComponentModel.Description("Set checked color.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        public System.Drawing.Color CheckedColorStart
        {
            get { return m_checked_color_start.Color; }
            set
            {
                m_checked_color_start.Color = value;
                this.InitDrawing();
                this.Invalidate();
            }
        }
        [System.ComponentModel.Description("Set checked color.")]
        [System.ComponentModel.Category("MediaCheckButton")]
        public System.Drawing.Color CheckedColorStop
        {
            get { return m_checked_color_stop.Color; }
            set
            {
                m_checked_color_stop.Color = value;
                this.InitDrawing();
                this.Invalidate();
            }
        }
        #endregion
        #region methods

        /// <summary>
        /// Designer-style setup run from every Init call; it sets the default size of 56 by 48 that
        /// the worked examples below use.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // cMediaCheckButton
            // 
            this.Name = "cMediaCheckButton";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(56, 48);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Calls base.Init with false, then applies this control's size and bottom-centered text;
        /// the buffers are drawn only when first_call is true, so later Init calls keep the
        /// existing images.
        /// </summary>
        protected override void Init(bool first_call)
        {
            base.Init(false);
            this.InitializeComponent();
            TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            if (first_call) this.InitDrawing();
        }

        /// <summary>
        /// Runs the base drawing first, then tops the buffer list up to NUM_BUFFERS: if the list
        /// holds 4 buffers, 4 more are allocated, and if all 8 exist the count is 0. The four
        /// checked images are then drawn into indexes 4 to 7, which must exist by that point.
        /// </summary>
        protected override void InitDrawing()
        {
            base.InitDrawing();
            int num_buffers_to_allocate = NUM_BUFFERS - m_control_images.Count;
            this.AllocateBuffer(num_buffers_to_allocate);
            this.DrawCheckButtonBuffer(eImageState.DISABLED_X);
            this.DrawCheckButtonBuffer(eImageState.ENABLED_NORMAL_X);
            this.DrawCheckButtonBuffer(eImageState.ENABLE_PRESSED_X);
            this.DrawCheckButtonBuffer(eImageState.ENABLED_HOVER_X);
        }

        /// <summary>
        /// Renders one checked-state background into its buffer: the panel color, then the checked
        /// gradient, a highlight, and outline and inline colors chosen per state. Normal and hover
        /// differ only in those outline and inline colors, disabled uses the disabled colors, and
        /// pressed uses a denser background and weaker highlight.
        /// </summary>
        private void DrawCheckButtonBuffer(eImageState state)
        {
            System.Drawing.Graphics g = m_control_images[(int)state].Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // base panel
            g.FillRectangle(SkinDesign.cSkinDesign.PanelBaseStartColor, ClientRectangle);
            // Opacity values are out of 255: 127 is about half, and the pressed case raises the
            // background to 204 (80 percent) while lowering the highlight from 150 to 60.
            const byte opacity_backgr = 127;
            const byte opacity_hl = 150;
            const byte opacity_bottom = 12;
            switch (state)
            {
                case eImageState.DISABLED_X:
                    SkinDesign.cSkinDesign.DrawBackground(g, ClientRectangle, m_checked_color_start, m_checked_color_stop, 2, null, opacity_backgr);
                    SkinDesign.cSkinDesign.DrawHighlight(g, ClientRectangle,
                        SkinDesign.cSkinDesign.ButtonHighlightStartColor,
                        SkinDesign.cSkinDesign.ButtonHighlightStopColor,
                        2, null, opacity_hl, opacity_bottom);
                    SkinDesign.cSkinDesign.DrawOutline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonDisabledOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonDisabledInlineColor, 2, null);
                    break;
                case eImageState.ENABLED_NORMAL_X:
                    SkinDesign.cSkinDesign.DrawBackground(g, ClientRectangle, m_checked_color_start, m_checked_color_stop, 2, null, opacity_backgr);
                    SkinDesign.cSkinDesign.DrawHighlight(g, ClientRectangle,
                        SkinDesign.cSkinDesign.ButtonHighlightStartColor, SkinDesign.cSkinDesign.ButtonHighlightStopColor,
                        2, null, opacity_hl, opacity_bottom);
                    SkinDesign.cSkinDesign.DrawOutline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonInlineColor, 2, null);
                    break;
                case eImageState.ENABLE_PRESSED_X:
                    const byte opacity_backgr1 = 204;
                    const byte opacity_hl1 = 60;
                    const byte opacity_bottom1 = 12;
                    SkinDesign.cSkinDesign.DrawBackground(g, ClientRectangle, m_checked_color_start, m_checked_color_stop, 2, null, opacity_backgr1);
                    SkinDesign.cSkinDesign.DrawHighlight(g, ClientRectangle,
                        SkinDesign.cSkinDesign.ButtonHighlightStartColor,
                        SkinDesign.cSkinDesign.ButtonHighlightStopColor,
                        2, null, opacity_hl1, opacity_bottom1);
                    SkinDesign.cSkinDesign.DrawOutline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonInlinePressedColor, 2, null);
                    break;
                case eImageState.ENABLED_HOVER_X:
                    SkinDesign.cSkinDesign.DrawBackground(g, ClientRectangle, m_checked_color_start, m_checked_color_stop, 2, null, opacity_backgr);
                    SkinDesign.cSkinDesign.DrawHighlight(g, ClientRectangle,
                        SkinDesign.cSkinDesign.ButtonHighlightStartColor,
                        SkinDesign.cSkinDesign.ButtonHighlightStopColor,
                        2, null, opacity_hl, opacity_bottom);
                    SkinDesign.cSkinDesign.DrawOutline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonInlineHighlightColor, 2, null);
                    break;
            }
        }

        /// <summary>
        /// While Checked, Enabled and m_button_state pick one of the four checked buffers, and any
        /// state other than Normal or Pressed gets the hover image. Unchecked controls use the base
        /// choice, and any exception during the lookup yields null instead.
        /// </summary>
        protected override System.Drawing.BufferedGraphics GetCurrentImage()
        {
            if (this.Checked)
            {
                try
                {
                    if (this.Enabled)
                    {
                        if (m_button_state == eButtonState.Normal) return m_control_images[(int)eImageState.ENABLED_NORMAL_X];
                        else if (m_button_state == eButtonState.Pressed) return m_control_images[(int)eImageState.ENABLE_PRESSED_X];
                        else return m_control_images[(int)eImageState.ENABLED_HOVER_X];
                    }
                    else return m_control_images[(int)eImageState.DISABLED_X];
                }
                catch { return null; }
            }
            else return base.GetCurrentImage();
        }

        /// <summary>
        /// Draws the Save or Load symbol; other states fall through the switch and draw nothing,
        /// and rectangles of 6 pixels or less in either dimension are skipped.
        /// </summary>
        private void DrawMediaSaveLoad(System.Drawing.Graphics g, System.Drawing.Rectangle client)
        {
            if (client.Width > 6 && client.Height > 6)
            {
                //set color
                if (this.Enabled)
                {
                    // Enabled controls use the normal skin text and inline colors; disabled ones
                    // use the disabled text color and a single disabled inline color for all three
                    // pens.
                    fill_color.Color = SkinDesign.cSkinDesign.ButtonTextColor.Color;
                    line_color.Color = SkinDesign.cSkinDesign.ButtonInlineColor.Color;
                    highlight_line_color.Color = SkinDesign.cSkinDesign.ButtonInlineHighlightColor.Color;
                    pressed_line_color.Color = SkinDesign.cSkinDesign.ButtonInlinePressedColor.Color;
                }
                else
                {
                    fill_color.Color = SkinDesign.cSkinDesign.ButtonDisabledTextColor.Color;
                    line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                    highlight_line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                    pressed_line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                }
                // Widths are reset on every call because the power and record drawings widen
                // line_color to 1.6, and the shared pen would otherwise keep that width.
                highlight_line_color.Width = 1.75f;
                pressed_line_color.Width = 1.50f;
                line_color.Width = 1.50f;


                int border_size = 0;
                int heigth = 0;
                switch (MediaState)
                {
                    case eMediaState.Save:
                        border_size = 0;
                        heigth = 0;
                        // The save icon box is a square one third of the shorter side; for the
                        // default 56 by 48 control, 48/3 gives 16 by 16.
                        if (client.Height < client.Width)
                        {
                            border_size = client.Height / 3;
                            heigth = client.Height / 3;
                        }
                        else
                        {
                            border_size = client.Width / 3;
                            heigth = client.Width / 3;
                        }
                        // Centers the box horizontally and places it one eighth of the height from
                        // the top, independent of client.Y; with 56 by 48, X = 0 + 28 - 8 = 20 and
                        // Y = 48/8 = 6.
                        client.X = client.X + client.Width / 2 - border_size / 2;
                        client.Y = client.Height / 8;
                        client.Width = border_size;
                        client.Height = heigth;
                        //Point A
                        disk[0].X = client.X;
                        // The disk outline runs clockwise from the top-left: along the top to B,
                        // down to half height at C, across to D, back up to E, on to the top-right
                        // F, down to G one fifth above the bottom, bevelled in to H on the bottom
                        // edge, and back to I. With the 16-pixel box, B and C are at x 24 and D
                        // and E at x 32, making the notch 8 wide and 8 deep.
                        disk[0].Y = client.Y;
                        //Point B
                        disk[1].X = client.X + client.Width / 4;
                        disk[1].Y = client.Y;
                        //Point C
                        disk[2].X = client.X + client.Width / 4;
                        disk[2].Y = client.Y + client.Height / 2;
                        //Point D
                        disk[3].X = client.X + client.Width - client.Width / 4;
                        disk[3].Y = client.Y + client.Height / 2;
                        //Point E
                        disk[4].X = client.X + client.Width - client.Width / 4;
                        disk[4].Y = client.Y;
                        //Point F
                        disk[5].X = client.X + client.Width;
                        disk[5].Y = client.Y;
                        //Point G
                        disk[6].X = client.X + client.Width;
                        disk[6].Y = client.Y + client.Height - client.Height / 5;
                        //Point H
                        disk[7].X = client.X + client.Width - client.Width / 5;
                        disk[7].Y = client.Y + client.Height;
                        //Point I
                        disk[8].X = client.X;
                        disk[8].Y = client.Y + client.Height;

                        //Draw Rectangle
                        System.Drawing.Rectangle rec = new System.Drawing.Rectangle();
                        // The label rectangle spans the notch from B to E down to half height, so
                        // the notch gets its own filled and outlined rectangle on top of the disk
                        // polygon.
                        rec.X = disk[1].X;
                        rec.Y = disk[1].Y;
                        rec.Height = client.Height / 2;
                        rec.Width = disk[4].X - disk[1].X;


                        //FILL
                        g.FillPolygon(fill_color, disk);
                        g.FillRectangle(fill_color, rec);

                        // Pen choice follows the button state: hover uses the 1.75 highlight pen,
                        // pressed the pressed pen, and anything else the normal line pen; the same
                        // pattern repeats for every symbol.
                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawPolygon(highlight_line_color, disk);
                            g.DrawRectangle(highlight_line_color, rec);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawPolygon(pressed_line_color, disk);
                            g.DrawRectangle(pressed_line_color, rec);
                        }
                        else
                        {
                            g.DrawPolygon(line_color, disk);
                            g.DrawRectangle(line_color, rec);
                        }
                        break;


                    case eMediaState.Load:
                        border_size = 0;
                        heigth = 0;
                        // Landscape controls get a wider, slightly shorter box: for height 48, the
                        // width is 16 + 4 = 20 and the height 16 - 1 = 15; portrait controls use
                        // the same square as Save.
                        if (client.Height < client.Width)
                        {
                            border_size = (client.Height / 3) + (client.Height / 12);
                            heigth = (client.Height / 3) - (client.Height / 32);
                        }
                        else
                        {
                            border_size = client.Width / 3;
                            heigth = client.Width / 3;
                        }
                        // With 56 by 48 this gives X = 28 - 10 = 18 and Y = 6, for a 20 by 15 box.
                        client.X = client.X + client.Width / 2 - border_size / 2;
                        client.Y = client.Height / 8;
                        client.Width = border_size;
                        client.Height = heigth;

                        //Point A
                        folder[0].X = client.X;
                        // The back of the folder runs along the top edge to B, slants down along
                        // the tab to C at one seventh of the height, runs across to D, drops to E
                        // at one third height, runs back left to F, and then goes straight down to
                        // the bottom-left corner G.
                        folder[0].Y = client.Y;
                        //Point B
                        folder[1].X = client.X + client.Width / 2 - client.Width / 10;
                        folder[1].Y = client.Y;
                        //Point C
                        folder[2].X = client.X + client.Width / 2 - client.Width / 10 + client.Width / 7;
                        folder[2].Y = client.Y + client.Height / 7;
                        //Point D
                        folder[3].X = client.X + client.Width - (client.Width / 2 - client.Width / 4);
                        folder[3].Y = client.Y + client.Height / 7;
                        //Point E
                        folder[4].X = client.X + client.Width - (client.Width / 2 - client.Width / 3);
                        folder[4].Y = client.Y + client.Height / 3;
                        //Point F
                        folder[5].X = client.X + client.Width / 2 - client.Width / 5;
                        folder[5].Y = client.Y + client.Height / 3;
                        //Point G
                        folder[6].X = client.X;
                        folder[6].Y = client.Y + client.Height;

                        //Point A
                        folder2[0].X = client.X;
                        // The front flap is a parallelogram: from the bottom-left up to the point
                        // shared with F, right to the box edge at one third height, and down to
                        // the bottom at W - (W/2 - W/5). For the 20-wide box that is x 18, 24, 38
                        // and 32, so the flap leans right and is filled over the back shape.
                        folder2[0].Y = client.Y + client.Height;
                        //Point B
                        folder2[1].X = client.X + client.Width / 2 - client.Width / 5;
                        folder2[1].Y = client.Y + client.Height / 3;
                        //Point C
                        folder2[2].X = client.X + client.Width;
                        folder2[2].Y = client.Y + client.Height / 3;
                        //Point D
                        folder2[3].X = client.X + client.Width - (client.Width / 2 - client.Width / 5);
                        folder2[3].Y = client.Y + client.Height;

                        g.FillPolygon(fill_color, folder);
                        g.FillPolygon(fill_color, folder2);

                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawPolygon(highlight_line_color, folder);
                            g.DrawPolygon(highlight_line_color, folder2);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawPolygon(pressed_line_color, folder);
                            g.DrawPolygon(pressed_line_color, folder2);
                        }
                        else
                        {
                            g.DrawPolygon(line_color, folder);
                            g.DrawPolygon(line_color, folder2);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Draws the Power symbol as an open ring with a bar in its gap. The outline pens are
        /// nearly transparent (alpha 32 of 255), and while Checked the normal and pressed outlines
        /// take the checked start color instead; the hover pen keeps its full skin color.
        /// </summary>
        private void DrawMediaPower(System.Drawing.Graphics g, System.Drawing.Rectangle client)
        {
            if (client.Width > 6 && client.Height > 6)
            {
                //set color
                if (this.Enabled)
                {
                    fill_color.Color = SkinDesign.cSkinDesign.ButtonTextColor.Color;
                    line_color.Color = System.Drawing.Color.FromArgb(32, SkinDesign.cSkinDesign.ButtonInlineColor.Color);
                    highlight_line_color.Color = SkinDesign.cSkinDesign.ButtonInlineHighlightColor.Color;
                    pressed_line_color.Color = System.Drawing.Color.FromArgb(32, SkinDesign.cSkinDesign.ButtonInlinePressedColor.Color);
                }
                else
                {
                    fill_color.Color = SkinDesign.cSkinDesign.ButtonDisabledTextColor.Color;
                    line_color.Color = System.Drawing.Color.FromArgb(32, SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color);
                    highlight_line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                    pressed_line_color.Color = System.Drawing.Color.FromArgb(32, SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color);
                }

                if (this.Checked)
                {
                    line_color.Color = System.Drawing.Color.FromArgb(32, m_checked_color_start.Color);
                    pressed_line_color.Color = System.Drawing.Color.FromArgb(32, m_checked_color_start.Color);
                }

                // Widths are reset on each call; the normal branches below widen line_color to 1.6
                // only for enabled controls.
                highlight_line_color.Width = 1.75f;
                pressed_line_color.Width = 1.50f;
                line_color.Width = 1.50f;

                int border_size = 0;
                int height = 0;
                // Uses the same square box as DrawMedia: with 56 by 48 it is 16 by 16 at (20, 6).
                if (client.Height < client.Width)
                {
                    border_size = client.Height / 3;
                    height = client.Height / 3;
                }
                else
                {
                    border_size = client.Width / 3;
                    height = client.Width / 3;
                }
                client.X = client.X + client.Width / 2 - border_size / 2;
                client.Y = client.Height / 8;
                client.Width = border_size;
                client.Height = height;

                // PaintControl sends only Power here, so the switch has a single case.
                switch (MediaState)
                {
                    case eMediaState.Power:
                        {
                            // circle is the ring's box, and rec is the bar: one sixth of the box
                            // wide, half as tall, centered, and raised by one eighth of the box
                            // height. With 16 that gives a bar 2 wide and 8 tall at x 28 - 1 = 27
                            // and y 6 - 2 = 4.
                            System.Drawing.Rectangle circle = client;

                            System.Drawing.Rectangle rec = client;
                            rec.Width = client.Width / 6;
                            rec.Height = client.Height / 2;
                            rec.X = client.X + client.Width / 2 - rec.Width / 2;
                            rec.Y = client.Y - client.Height / 8;
                            // The arc starts at -90 + 35 = -55 degrees and sweeps 360 - 70 = 290;
                            // GDI+ measures angles clockwise from the x-axis with -90 at the top,
                            // so a 70 degree gap stays open, centered at the top for the bar.
                            float angle =35f;
                            //FILL

                            g.DrawArc(new System.Drawing.Pen(fill_color,Convert.ToSingle(rec.Width)+0.75f), circle, -90+angle, 360-2*angle);
                            // The ring body is a thick arc drawn with a pen the bar width plus
                            // 0.75 wide; inflating the box by half the bar width (1 pixel for a
                            // 2-wide bar) moves the thin outline arc out toward the outer edge of
                            // that ring.
                            circle.Inflate(rec.Width / 2,rec.Width / 2);

                            if (m_button_state == eButtonState.Hover)
                            {
                                g.DrawArc(highlight_line_color, circle, -90 + angle, 360 - 2 * angle);
                                
                            }
                            else if (m_button_state == eButtonState.Pressed)
                            {
                                g.DrawArc(pressed_line_color, circle, -90 + angle, 360 - 2 * angle);
                            }
                            else
                            {
                                // Enabled normal outlines are drawn slightly wider at 1.6, and
                                // this width stays on the shared pen until the next draw resets
                                // it.
                                if (this.Enabled) line_color.Width = 1.6f;
                                g.DrawArc(line_color, circle, -90 + angle, 360 - 2 * angle);
                            }
                            // The bar is filled after the ring and its outline, so it lies over
                            // them where they overlap.
                            g.FillRectangle(fill_color, rec);

                            if (m_button_state == eButtonState.Hover)
                            {
                                // Only hover inflates the bar by one pixel on each side before
                                // outlining it, so that outline sits outside the fill.
                                rec.Inflate(1, 1);
                                g.DrawRectangle(highlight_line_color, rec);
                            }
                            else if (m_button_state == eButtonState.Pressed)
                            {
                                g.DrawRectangle(pressed_line_color, rec);
                            }
                            else
                            {
                                if (this.Enabled) line_color.Width = 1.6f;
                                g.DrawRectangle(line_color, rec);
                            }
                        }
                        break;
                        
                }
            }
        }

        /// <summary>
        /// Draws Play, Record, Stop, Pause and Delete inside a square box one third of the shorter
        /// side; any other state, such as None, draws nothing, and rectangles of 6 pixels or less
        /// are skipped.
        /// </summary>
        private void DrawMedia(System.Drawing.Graphics g, System.Drawing.Rectangle client)
        {
            if (client.Width > 6 && client.Height > 6)
            {
                //set color
                if (this.Enabled)
                {
                    fill_color.Color = SkinDesign.cSkinDesign.ButtonTextColor.Color;
                    line_color.Color = SkinDesign.cSkinDesign.ButtonInlineColor.Color;
                    highlight_line_color.Color = SkinDesign.cSkinDesign.ButtonInlineHighlightColor.Color;
                    pressed_line_color.Color = SkinDesign.cSkinDesign.ButtonInlinePressedColor.Color;
                }
                else
                {
                    fill_color.Color = SkinDesign.cSkinDesign.ButtonDisabledTextColor.Color;
                    line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                    highlight_line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                    pressed_line_color.Color = SkinDesign.cSkinDesign.ButtonDisabledInlineColor.Color;
                }
                // Reset on each call because the Record case widens line_color to 1.6 for enabled
                // controls.
                highlight_line_color.Width = 1.75f; ;
                pressed_line_color.Width = 1.50f;
                line_color.Width = 1.50f;

                int border_size = 0;
                int height = 0;
                if (client.Height < client.Width)
                {
                    border_size = client.Height / 3;
                    height = client.Height / 3;
                }
                else
                {
                    border_size = client.Width / 3;
                    height = client.Width / 3;
                }
                // With the default 56 by 48 size: 48/3 = 16, X = 28 - 8 = 20 and Y = 6, so the
                // symbol box is (20, 6, 16, 16).
                client.X = client.X + client.Width / 2 - border_size / 2;
                client.Y = client.Height / 8;
                client.Width = border_size;
                client.Height = height;

                switch (MediaState)
                {
                    //FILL
                    case eMediaState.Play:
                        //Point A
                        triangle[0].X = client.X;
                        // Play is a right-pointing triangle with its left edge from top to bottom
                        // and its tip at mid-height on the right; for the 16 box that is (20, 6),
                        // (36, 14) and (20, 22).
                        triangle[0].Y = client.Y;
                        //Point B
                        triangle[1].X = client.X + client.Width;
                        triangle[1].Y = client.Y + client.Height / 2;
                        //Point C
                        triangle[2].X = client.X;
                        triangle[2].Y = client.Y + client.Height;
                        g.FillPolygon(fill_color, triangle);

                        if (m_button_state == eButtonState.Hover) g.DrawPolygon(highlight_line_color, triangle);
                        else if (m_button_state == eButtonState.Pressed) g.DrawPolygon(pressed_line_color, triangle);
                        else g.DrawPolygon(line_color, triangle);

                        break;

                    case eMediaState.Record:
                        // Record fills the circle inscribed in the box.
                        g.FillEllipse(fill_color, client);

                        if (m_button_state == eButtonState.Hover) g.DrawEllipse(highlight_line_color, client);
                        else if (m_button_state == eButtonState.Pressed) g.DrawEllipse(pressed_line_color, client);
                        else
                        {
                            if (this.Enabled) line_color.Width = 1.6f;
                            g.DrawEllipse(line_color, client);
                        }

                        break;
                    case eMediaState.Stop:

                        // Stop fills the whole box as a square.
                        g.FillRectangle(fill_color, client);

                        if (m_button_state == eButtonState.Hover) g.DrawRectangle(highlight_line_color, client);
                        else if (m_button_state == eButtonState.Pressed) g.DrawRectangle(pressed_line_color, client);
                        else g.DrawRectangle(line_color, client);
                        break;

                    case eMediaState.Pause:

                        // Pause is two bars, each one third of the box wide plus one, flush with
                        // its left and right edges; for 16 each bar is 16/3 + 1 = 6 wide, at x 20
                        // and 36 - 6 = 30, leaving a 4 pixel gap.
                        System.Drawing.Rectangle rec1 = client;
                        rec1.Width = rec1.Width / 3 + 1;
                        System.Drawing.Rectangle rec2 = client;
                        rec2.Width = rec1.Width;
                        rec2.X = client.Right - rec2.Width;

                        g.FillRectangle(fill_color, rec1);
                        g.FillRectangle(fill_color, rec2);

                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawRectangle(highlight_line_color, rec1);
                            g.DrawRectangle(highlight_line_color, rec2);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawRectangle(pressed_line_color, rec1);
                            g.DrawRectangle(pressed_line_color, rec2);
                        }
                        else
                        {
                            g.DrawRectangle(line_color, rec1);
                            g.DrawRectangle(line_color, rec2);
                        }
                        break;

                    case eMediaState.Delete:

                        //Point A
                        cross[0].X = client.X;
                        cross[0].Y = client.Y;
                        //Point B
                        cross[1].X = client.X + client.Width / 4;
                        cross[1].Y = client.Y;
                        //Point C
                        cross[2].X = client.X + client.Width / 2;
                        cross[2].Y = client.Y + client.Height / 2 - client.Height / 5;
                        //Point D
                        cross[3].X = client.Right - client.Width / 4;
                        cross[3].Y = client.Y;
                        //Point E
                        cross[4].X = client.Right;
                        cross[4].Y = client.Y;
                        //Point F
                        cross[5].X = client.Right - client.Width / 2 + client.Width / 5;
                        cross[5].Y = client.Y + client.Height / 2;
                        //Point G
                        cross[6].X = client.Right;
                        cross[6].Y = client.Bottom;
                        //Point H
                        cross[7].X = client.Right - client.Width / 4;
                        cross[7].Y = client.Bottom;
                        //Point I
                        cross[8].X = client.X + client.Width / 2;
                        cross[8].Y = client.Bottom - client.Height / 2 + client.Height / 5;
                        //Point J
                        cross[9].X = client.X + client.Width / 4;
                        cross[9].Y = client.Bottom;
                        //Point K
                        cross[10].X = client.X;
                        cross[10].Y = client.Bottom;
                        //Point L
                        cross[11].X = client.X + client.Width / 2 - client.Width / 5;
                        cross[11].Y = client.Y + client.Height / 2;
                        //FILL
                        g.FillPolygon(fill_color, cross);
                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawPolygon(highlight_line_color, cross);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawPolygon(pressed_line_color, cross);
                        }
                        else
                        {
                            g.DrawPolygon(line_color, cross);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Base painting runs first, then the symbol is drawn over it, routed by MediaState to one
        /// of the three symbol methods with the full client rectangle.
        /// </summary>
        protected override void PaintControl(System.Drawing.Graphics g)
        {
            base.PaintControl(g);
            if (this.MediaState == eMediaState.Power)
            {
                this.DrawMediaPower(g, this.ClientRectangle);
            }
            else if (this.MediaState == eMediaState.Save || this.MediaState == eMediaState.Load)
            {
                DrawMediaSaveLoad(g, this.ClientRectangle);
            }
            else
            {
                this.DrawMedia(g, this.ClientRectangle);
            }
        }

        /// <summary>
        /// Only forwards to the base; this override does not redraw the checked buffers.
        /// </summary>
        protected override void ResizeControl()
        {
            base.ResizeControl();
        }

        /// <summary>
        /// After the base handling, flips Checked through its setter, so a click toggles only while
        /// EnableChecked is true and raises ValueChanged when it does.
        /// </summary>
        protected override void ButtonMouseLeftUp(object sender, MouseEventArgs e)
        {
            base.ButtonMouseLeftUp(sender, e);
            if (this.Checked)
                this.Checked = false;
            else
                this.Checked = true;
        }

 

        #endregion
    }
}
