/*
 * Draws a skinned push button from four off-screen images painted in advance, one for each visual
 * state, and draws changing effects on top of them. Init sets defaults and hooks a 30 ms timer to
 * InProgress_Tick. InitDrawing tops up the inherited image list and paints each state image, and
 * ResizeControl repeats this after a size change. On each paint, GetCurrentImage picks the image
 * that matches Enabled and the inherited button state, and DrawButton renders it, then adds the
 * hover glow, the moving progress bar, the text and the focus mark. The timer handler moves a
 * shared bar position back and forth and invalidates the control after every step.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PelvoLia.Button
{
    /// <summary>
    /// Push button built on the shared button base; DefaultEvent makes Click the event the Windows
    /// Forms designer offers by default.
    /// </summary>
    [DefaultEvent("Click")]
    public class cButton : PelvoLia.AbstractButton.aAbstractButton
    {
        /// <summary>
        /// One off-screen image per eImageState value; InitDrawing declares a local constant with
        /// the same value.
        /// </summary>
        protected const int NUM_BUFFERS = 4;

        /// <summary>
        /// The integer values double as indices into m_control_images, so DrawButtonBuffer and
        /// GetCurrentImage need them to stay 0 to 3, matching the buffer count.
        /// </summary>
        private enum eImageState : int
        {
            DISABLED = 0,
            ENABLED_NORMAL = 1,
            ENABLE_PRESSED = 2,
            ENABLED_HOVER = 3,
        }

        #region Members

        // progress animation
        private Timer m_in_progress_timer = new Timer();
        /// <summary>
        /// Leading coordinate of the progress bar in pixels, along the width or, when vertical, the
        /// height; InProgress_Tick keeps it between 2 and the far edge minus 2.
        /// </summary>
        protected int m_in_progress_pos = 2;
        /// <summary>
        /// True while the bar moves toward smaller coordinates; InProgress_Tick flips it at each
        /// end of the sweep.
        /// </summary>
        private bool m_left_direction = false;
        /// <summary>
        /// Pixels moved per timer tick; at the 30 ms interval the default of 4 gives about 133
        /// pixels per second.
        /// </summary>
        private int m_progress_animation_rate = 4;

        [Category("Button")]
        [Browsable(true)]
        [Description("The text that is displayed on the button.")]
        public string ButtonText
        {
            get { return Text; }
            // The text is drawn live in DrawButton and is not part of the cached images, so a
            // repaint is enough to show the new caption.
            set { Text = value; Invalidate(); }
        }

        private bool m_show_progress_animation = false;
        [Description("Shows the progress animation.")]
        [Category("Button")]
        public bool ShowProgressAnimation
        {
            get { return m_show_progress_animation; }
            // Turning the animation on starts the timer if it is idle. Turning it off leaves the
            // timer running, and InProgress_Tick stops it once the bar reaches an end.
            set 
            { 
                m_show_progress_animation = value;
                if (m_show_progress_animation && !m_in_progress_timer.Enabled)
                    m_in_progress_timer.Start();

                Invalidate();
            }
        }

        private bool m_show_progress_animation_vertical = false;
        [Description("Shows the progress animation in vertical direction.")]
        [Category("Button")]
        public bool ShowProgressAnimationVertical
        {
            get { return m_show_progress_animation_vertical; }
            set
            {
                // Only the axis changes; the position is not rescaled, so a bar switched during a
                // sweep carries on from the same number on the new axis.
                m_show_progress_animation_vertical = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Set by InProgress_Tick, not by ShowProgressAnimation, so the bar first appears on the
        /// next tick and stays visible after disabling until the sweep reaches an end.
        /// </summary>
        private bool m_is_progress_animation_running = false;
        [Description("Indicating if an animation is running.")]
        [Category("Button")]
        public bool IsProgressAnimationRunning
        {
            get { return m_is_progress_animation_running; }
        }

        [Category("Button")]
        [Description("Sets the animation rate.")]
        public int ProgressAnimationRate
        {
            get { return m_progress_animation_rate; }
            // InProgress_Tick reads this on every tick, so a new value takes effect at the next
            // step.
            set { m_progress_animation_rate = value; }
        }
        #endregion

        #region Consructor/Destructor
        public cButton()
            : base()
        {
            
        }

        #endregion

        #region Private Methods
        // Window Form Designer does not work with PelvoLia
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "cButton";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(100, 24);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs the base setup and the designer-style defaults, then replaces them with a 24-pixel
        /// minimum height and the default caption. The state images are painted here only when
        /// first_call is set.
        /// </summary>
        protected override void Init(bool first_call)
        {
            base.Init(false);

            InitializeComponent();

            MinimumSize = new Size(0, 24);            
            Text = "Button";

            // 30 ms per tick; together with ProgressAnimationRate this sets how fast the bar
            // moves.
            m_in_progress_timer.Interval = 30;
            m_in_progress_timer.Tick += new EventHandler(InProgress_Tick);

            if (first_call)
            {
                InitDrawing();
            }
        }

        /// <summary>
        /// Tops up the inherited image list to four entries, asking AllocateBuffer only for the
        /// missing count, then paints every state image over its existing entry at the current
        /// ClientRectangle.
        /// </summary>
        protected virtual void InitDrawing()
        {
            const int NUM_BUFFERS = 4;
            int missing_buffers = NUM_BUFFERS - m_control_images.Count;
            AllocateBuffer(missing_buffers);

            DrawButtonBuffer(eImageState.DISABLED);
            DrawButtonBuffer(eImageState.ENABLED_NORMAL);
            DrawButtonBuffer(eImageState.ENABLE_PRESSED);
            DrawButtonBuffer(eImageState.ENABLED_HOVER);
        }

        private void DrawButtonBuffer(eImageState state)
        {
            // Each state paints into its own buffer, chosen by using the enum value as an index.
            Graphics graphics = m_control_images[(int)state].Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The whole rectangle is filled with the panel colour first, so any pixels the skin
            // calls leave uncovered show the background instead of earlier content.
            graphics.FillRectangle(SkinDesign.cSkinDesign.PanelBaseStartColor, ClientRectangle);

            // Defaults for the normal, hover and disabled looks: base alpha 127, highlight alpha
            // 150 and highlight height 12. The pressed case overrides them.
            byte alpha_base = 127;
            byte alpha_high = 150;
            byte height_high = 12;

            switch (state)
            {
                // Disabled uses the same fill and highlight as normal; only the outline and inner
                // line colours differ.
                case eImageState.DISABLED:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonBaseStartColor, SkinDesign.cSkinDesign.ButtonBaseStopColor, 2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonHighlightStartColor, SkinDesign.cSkinDesign.ButtonHighlightStopColor, 2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonDisabledOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonDisabledInlineColor, 2, null);                    
                    break;
                case eImageState.ENABLED_NORMAL:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonBaseStartColor, SkinDesign.cSkinDesign.ButtonBaseStopColor, 2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonHighlightStartColor, SkinDesign.cSkinDesign.ButtonHighlightStopColor, 2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonInlineColor, 2, null);
                    break;
                // Pressed differs from normal in four ways: a more opaque base (204 instead of
                // 127), a fainter highlight (60 instead of 150), the highlight outline and the
                // pressed inner line colour.
                case eImageState.ENABLE_PRESSED:
                    alpha_base = 204;
                    alpha_high = 60;
                    height_high = 12;
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonBaseStartColor, SkinDesign.cSkinDesign.ButtonBaseStopColor, 2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonHighlightStartColor, SkinDesign.cSkinDesign.ButtonHighlightStopColor, 2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonInlinePressedColor, 2, null);
                    break;
                // Hover keeps the normal fill and highlight and changes only the outline and the
                // inner line, both to highlight colours.
                case eImageState.ENABLED_HOVER:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonBaseStartColor, SkinDesign.cSkinDesign.ButtonBaseStopColor, 2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonHighlightStartColor, SkinDesign.cSkinDesign.ButtonHighlightStopColor, 2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.ButtonInlineHighlightColor, 2, null);                    
                    break;
            }
        }

        /// <summary>
        /// Builds one frame in layers: the cached state image, the hover glow, the progress bar,
        /// the text and then the focus mark. Later layers cover earlier ones, so the text is drawn
        /// over the bar.
        /// </summary>
        private void DrawButton(Graphics g)
        {
            BufferedGraphics image = GetCurrentImage();

            // GetCurrentImage returns null when the buffer lookup throws; the frame is then left
            // unpainted, text included.
            if (image == null)
                return;

            image.Render(g);

            // Render copies the cached pixels; these settings apply only to the live drawing that
            // follows.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            if (Enabled)
            {
                // draw glow
                if (m_button_state != eButtonState.Pressed)
                {
                    // The inherited hover animation value, cast to a byte, is passed as the glow's
                    // alpha; no glow is drawn while the button is pressed.
                    SkinDesign.cSkinDesign.DrawGlow(g, this.ClientRectangle,
                                                    SkinDesign.cSkinDesign.ButtonGlowStartColor, SkinDesign.cSkinDesign.ButtonGlowStopColor,
                                                    2, null, (byte)m_hover_animation_state);
                }
            }

            // draw progress animation
            if (IsProgressAnimationRunning)
            {
                // Two 6-pixel bars meet at the current position. One starts 5 pixels before it and
                // one starts at it, and the two calls differ only in the first bool argument. With
                // pos 50, the vertical pair covers y 45 up to 56 and is inset 1 pixel from each
                // side.
                if (ShowProgressAnimationVertical)
                {
                    Rectangle animate_glow = new Rectangle(1, m_in_progress_pos - 5, ClientRectangle.Width - 2, 6);
                    SkinDesign.cSkinDesign.DrawGlowBar(g, animate_glow, 
                        SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, false, true);

                    animate_glow = new Rectangle(1, m_in_progress_pos, ClientRectangle.Width - 2, 6);
                    SkinDesign.cSkinDesign.DrawGlowBar(g, animate_glow,
                        SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, true, true);
                }
                else
                {
                    // The same pair laid out along x, inset 1 pixel at the top and bottom.
                    Rectangle animate_glow = new Rectangle(m_in_progress_pos - 5, 1, 6, ClientRectangle.Height - 2);
                    SkinDesign.cSkinDesign.DrawGlowBar(g, animate_glow,
                        SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, false, false);

                    animate_glow = new Rectangle(m_in_progress_pos, 1, 6, ClientRectangle.Height - 2);
                    SkinDesign.cSkinDesign.DrawGlowBar(g, animate_glow,
                        SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, true, false);
                }
            }            

            // Only the text colour changes when disabled; the disabled outline is already in the
            // cached image.
            if (Enabled)
            {
                SkinDesign.cSkinDesign.DrawText(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonTextColor, Text, SkinDesign.cSkinDesign.ButtonFont,
                    TextAlignment, 6);
            }
            else
            {
                SkinDesign.cSkinDesign.DrawText(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonDisabledTextColor, Text, SkinDesign.cSkinDesign.ButtonFont,
                    TextAlignment, 6);
            }
            
            // The focus mark is drawn only when the button is enabled and ShowFocus is set;
            // Focused is passed through to the skin call.
            if (Enabled && ShowFocus)
            {
                // draw focus
                SkinDesign.cSkinDesign.DrawFocus(g, ClientRectangle, SkinDesign.cSkinDesign.ButtonFocusColor, 2, null, Focused);
            }
        }

        /// <summary>
        /// Maps Enabled and the inherited button state to a buffer. When disabled, the button state
        /// is ignored; Normal and Pressed map directly, and every other state uses the hover image.
        /// Any exception during the lookup yields null. It is virtual, so derived classes can
        /// override the choice.
        /// </summary>
        protected virtual BufferedGraphics GetCurrentImage()
        {
            try
            {
                if (Enabled == true)
                {
                    if (m_button_state == eButtonState.Normal)
                        return m_control_images[(int)eImageState.ENABLED_NORMAL];
                    else if (m_button_state == eButtonState.Pressed)
                        return m_control_images[(int)eImageState.ENABLE_PRESSED];
                    else
                        return m_control_images[(int)eImageState.ENABLED_HOVER];
                }
                else
                {
                    return m_control_images[(int)eImageState.DISABLED];
                }
            }
            catch
            {
                return null;
            }            
        }
        
        #endregion

        #region Event Overrides
        protected override void PaintControl(Graphics g)
        {
            DrawButton(g);
        }

        protected override void ResizeControl()
        {
            // Clips the window to the region the skin builds for the new ClientRectangle, then
            // repaints the state images at the new size.
            Region = SkinDesign.cSkinDesign.GetRegion(ClientRectangle, 2, null);
            InitDrawing();
        }

        #endregion

        #region Progress Animation
        /// <summary>
        /// Moves the bar one step per tick and bounces it between min and max. With a width of 100
        /// and a rate of 4, it goes 2, 6, 10 up to 94. The next test gives 98, which is not below
        /// max 98, so pos is set to 98 and the direction flips. It then steps back down to 6; since
        /// 2 is not above min, pos snaps to 2 and turns again.
        /// </summary>
        private void InProgress_Tick(object sender, EventArgs e)
        {
            // The running flag is only ever set here; it is cleared when the bar reaches an end
            // while the animation is switched off.
            if (ShowProgressAnimation)
                m_is_progress_animation_running = true;

            int min = 0;
            int max = 0;
            // Both axes start at 2; the far limit is 2 pixels inside the bottom or right edge.
            if (ShowProgressAnimationVertical)
            {
                min = 2;
                max = ClientRectangle.Bottom - 2;
            }
            else
            {
                min = 2;
                max = ClientRectangle.Right - 2;
            }

            if (m_left_direction)
            {
                int test = m_in_progress_pos - m_progress_animation_rate;

                if (test > min)
                    m_in_progress_pos -= m_progress_animation_rate;
                else
                {
                    m_in_progress_pos = min;
                    m_left_direction = false;

                    // Stopping at the low end leaves the position at min, ready for the next
                    // start.
                    if (!ShowProgressAnimation)
                    {
                        m_is_progress_animation_running = false;
                        m_in_progress_timer.Stop();
                    }
                }
            }
            else
            {
                int test = m_in_progress_pos + m_progress_animation_rate;                

                if (test < max)
                    m_in_progress_pos += m_progress_animation_rate;
                else
                {
                    m_in_progress_pos = max;
                    m_left_direction = true;

                    // Stopping at the far end resets the position to min and the direction to
                    // forward, so the next run also starts from the left or top.
                    if (!ShowProgressAnimation)
                    {
                        m_in_progress_pos = min;
                        m_left_direction = false;
                        m_is_progress_animation_running = false;
                        m_in_progress_timer.Stop();
                    }
                }
            }

            // Repaints after every tick, including the one that stops the timer, so the bar
            // disappears at once.
            Invalidate();
        } 
        #endregion
    }
}
