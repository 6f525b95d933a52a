/*
 * Concrete skinned push button built from four cached background images, one for each look:
 * disabled, normal, pressed and hover. InitDrawing draws them from the current skin, and they are
 * redrawn on every resize and skin change. Painting renders the image chosen by GetCurrentImage,
 * then overlays the hover glow at the intensity the base class animates, an optional progress scan
 * bar, the text and the focus mark. A third timer moves the scan back and forth; switching the
 * animation off lets the bar finish its pass and return to the start before the timer stops.
 * IsVirtualDisabled gives the disabled look while Enabled stays true.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SkinDesign.PelvoLia.AbstractButton;

namespace SkinDesign.PelvoLia.Button
{
    [System.ComponentModel.DefaultEvent("Click")]
    public class cButton : aAbstractButton
    {
        #region Members

        /// <summary>
        /// Must equal the number of eImageState values, since each value is an index into
        /// m_control_images.
        /// </summary>
        protected const int NUM_BUFFERS = 4;

        enum eImageState
        {
            DISABLED = 0,
            ENABLED_NORMAL = 1,
            ENABLE_PRESSED = 2,
            ENABLED_HOVER = 3
        }

        /// <summary>
        /// True while the scan moves toward lower coordinates: left, or up when vertical.
        /// </summary>
        bool m_left_direction;
        Timer m_in_progress_timer = new Timer();
        bool m_show_progress_animation;
        bool m_show_progress_animation_vertical;
        bool m_is_progress_animation_running;
        /// <summary>
        /// Scan position in pixels along the width, or along the height when vertical. It is kept
        /// between 2 and the client edge minus 2.
        /// </summary>
        protected int m_in_progress_pos = 2;
        /// <summary>
        /// Pixels moved per progress tick; there is no range check.
        /// </summary>
        int m_progress_animation_rate = 4;
        /// <summary>
        /// Affects drawing only: the button is painted as disabled, but Enabled, input and
        /// Clickable are untouched.
        /// </summary>
        bool m_virtual_disabled;

        #endregion

        #region Properties

        [System.ComponentModel.Category("Button"), System.ComponentModel.Description("Shows the progress animation.")]
        public bool ShowProgressAnimation
        {
            get { return m_show_progress_animation; }
            // Turning this off does not stop the timer here; InProgress_Tick stops it when the bar
            // reaches an end.
            set
            {
                if (m_show_progress_animation != value)
                {
                    m_show_progress_animation = value;
                    if (m_show_progress_animation && !m_in_progress_timer.Enabled)
                    {
                        m_in_progress_timer.Start();
                    }
                    this.Invalidate(); // need to update hover animation image                    
                }
            }
        }

        [System.ComponentModel.Category("Button"), System.ComponentModel.Description("Shows the progress animation in vertical direction.")]
        public bool ShowProgressAnimationVertical
        {
            get { return m_show_progress_animation_vertical; }
            set
            {
                if (m_show_progress_animation_vertical != value)
                {
                    m_show_progress_animation_vertical = value;
                    this.Invalidate(); // need to update hover animation image                    
                }
            }
        }

        [System.ComponentModel.Category("Button"), System.ComponentModel.Description("Indicating if an animation is running.")]
        public bool IsProgressAnimationRunning
        {
            get { return m_is_progress_animation_running; }
        }

        [System.ComponentModel.Category("Button"), System.ComponentModel.Description("Sets the animation rate.")]
        public int ProgressAnimationRate
        {
            get { return m_progress_animation_rate; }
            set { m_progress_animation_rate = value; }
        }

        [System.ComponentModel.Category("Button"), System.ComponentModel.Description("Indicating if virtual disable is active.")]
        public bool IsVirtualDisabled
        {
            get { return m_virtual_disabled; }
            set
            {
                if (m_virtual_disabled != value)
                {
                    m_virtual_disabled = value;
                    this.Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Button"), System.ComponentModel.Description("Indicating if button is enabled with respecting the virtual disabled state")]
        public bool EnabledStatus
        {
            // Chooses between the enabled and disabled drawing paths and images.
            get { return this.Enabled && !m_virtual_disabled; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs after the base Init, so its AutoScaleMode of Font replaces the None set there. The
        /// size and minimum size set here apply to every new button.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // cButton
            this.Name = "cButton";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new Size(8, 24);
            this.Size = new System.Drawing.Size(100, 24);  

            this.TextAlignment = ContentAlignment.MiddleCenter;
            this.TextMargin = 4;


            this.ResumeLayout(false);
        }

        protected override void Init(bool first_call)
        {
            // Passes false so the base chain does not treat this as a first call; the flag is used
            // only below.
            base.Init(false);

            InitializeComponent();

            // The interval is read from the skin once and, like the hover timers, does not follow
            // later skin changes.
            m_in_progress_timer.Interval = cSkinDesign.CurrentSkin.InProgressIntervall;
            m_in_progress_timer.Tick += new EventHandler(InProgress_Tick);

            // Only the constructor call draws the images; later calls rely on the resize and
            // skin-change redraws.
            if (first_call)
            {
                InitDrawing();
            }
        }

        /// <summary>
        /// Draws only the shared background, highlight and outline. All three enabled images get
        /// the same normal design; the state differences are added later in DrawButton. Returns
        /// quietly when the buffer for this index was never allocated.
        /// </summary>
        void DrawButtonBuffer(eImageState state)
        {
            if((int)state >= m_control_images.Count) return;        // control image not initialized yet
            if(m_control_images[(int)state] == null) return;

            Graphics imageGraphics = m_control_images[(int)state].Graphics;
            imageGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            imageGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            cSkinDesign.cControlColourDesign control_design;
            if (state == eImageState.DISABLED)
            {
                control_design = cSkinDesign.CurrentSkin.ButtonDesignDisabled;
            }   // must use normal design, because it can change when button gets focus
            else
            {
                control_design = cSkinDesign.CurrentSkin.ButtonDesignNormal;
            }

            cSkinDesign.DrawBackground(imageGraphics, this.ClientRectangle, control_design, false);
            cSkinDesign.DrawHighlight(imageGraphics, this.ClientRectangle, control_design, true);
            cSkinDesign.DrawOutline(imageGraphics, this.ClientRectangle, control_design);
        }

        /// <summary>
        /// Paints in layers, each over the last: cached image, hover glow, progress bar, text,
        /// focus. Draws nothing when no image is available.
        /// </summary>
        void DrawButton(Graphics g)
        {
            BufferedGraphics bufferedImage = GetCurrentImage();
            if (bufferedImage == null)
                return;

            bufferedImage.Render(g);

            //===

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            //===

            if (EnabledStatus)
            {
                cSkinDesign.cControlColourDesign control_design = cSkinDesign.CurrentSkin.ButtonDesignNormal;
             
                // draw hovering effect            
                if (m_button_state != eButtonState.Pressed)
                {
                    // The glow is skipped while pressed, so a press shows the plain image even
                    // though the hover intensity is kept.
                    cSkinDesign.DrawGlow(g, this.ClientRectangle, control_design, (byte)m_hover_animation_state, false, false);
                }

                if (IsProgressAnimationRunning)
                {
                    if (ShowProgressAnimationVertical)
                    {
                        // Two 6-pixel glows meet at the scan position, one starting 5 pixels
                        // before it and one at it. For example, position 50 gives bands at 45–51
                        // and 50–56, inset by 2 from the other edges.
                        Rectangle rect = new Rectangle(2, m_in_progress_pos - 5, this.ClientRectangle.Width - 4, 6);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, true, false);

                        rect = new Rectangle(2, m_in_progress_pos, this.ClientRectangle.Width - 4, 6);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, true, true);
                    }
                    else
                    {
                        Rectangle rect = new Rectangle(m_in_progress_pos - 5, 2, 6, this.ClientRectangle.Height - 4);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, false, false);

                        rect = new Rectangle(m_in_progress_pos, 2, 6, this.ClientRectangle.Height - 4);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, false, true);
                    }
                }

                cSkinDesign.DrawText(g, this.ClientRectangle, control_design, this.Text, TextAlignment, TextFormatFlags, FontSizeScale, TextXOffset, TextYOffset, TextMargin);

                if (this.ShowFocus)
                {
                    cSkinDesign.DrawFocus(g, this.ClientRectangle, control_design, this.Focused);
                }
            }
            else
            {
                // The disabled branch draws the progress bar and the text, but no glow and no
                // focus mark.
                cSkinDesign.cControlColourDesign control_design = cSkinDesign.CurrentSkin.ButtonDesignDisabled;

                if (IsProgressAnimationRunning)
                {
                    if (ShowProgressAnimationVertical)
                    {
                        Rectangle rect = new Rectangle(2, m_in_progress_pos - 5, this.ClientRectangle.Width - 4, 6);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, true, false);

                        rect = new Rectangle(2, m_in_progress_pos, this.ClientRectangle.Width - 4, 6);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, true, true);
                    }
                    else
                    {
                        Rectangle rect = new Rectangle(m_in_progress_pos - 5, 2, 6, this.ClientRectangle.Height - 4);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, false, false);

                        rect = new Rectangle(m_in_progress_pos, 2, 6, this.ClientRectangle.Height - 4);
                        cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, false, true);
                    }
                }

                cSkinDesign.DrawText(g, this.ClientRectangle, control_design, Text, TextAlignment, TextFormatFlags, FontSizeScale, TextXOffset, TextYOffset, TextMargin);
            }
        }

        protected override void InitDrawing()
        {
            // Allocates only the missing buffers: 4 on the first call, and 0 after ResizeBuffers
            // has already restored the count. If allocation failed, fewer images exist and
            // DrawButtonBuffer skips the missing ones.
            int num_new_buffers = NUM_BUFFERS - m_control_images.Count;
            AllocateBuffer(num_new_buffers);

            DrawButtonBuffer(eImageState.DISABLED);
            DrawButtonBuffer(eImageState.ENABLED_NORMAL);
            DrawButtonBuffer(eImageState.ENABLE_PRESSED);
            DrawButtonBuffer(eImageState.ENABLED_HOVER);
        }

        /// <summary>
        /// Maps None to the normal image, Pressed to the pressed image and Hover to the hover
        /// image. A disabled or virtually disabled button always gets the disabled image.
        /// </summary>
        protected override BufferedGraphics GetCurrentImage()
        {
            try
            {
                if (EnabledStatus)
                {
                    if (m_button_state == eButtonState.None)
                    {
                        return m_control_images[(int)eImageState.ENABLED_NORMAL];
                    }
                    else if (m_button_state == eButtonState.Pressed)
                    {
                        return m_control_images[(int)eImageState.ENABLE_PRESSED];
                    }
                    else
                    {
                        return m_control_images[(int)eImageState.ENABLED_HOVER];
                    }
                }
                else
                {
                    return m_control_images[(int)eImageState.DISABLED];
                }
            }
            catch
            {
                // An index past the allocated images ends up here, and DrawButton then skips
                // painting.
                return null;
            }
        }

        protected override void PaintControl(Graphics g)
        {
            DrawButton(g);
        }

        protected override void ResizeControl()
        {
            // The region clips the control to the skin's shape for the current client size. The
            // images are redrawn because the base resize left them blank.
            this.Region = cSkinDesign.GetRegion(this.ClientRectangle);
            InitDrawing();
        }

        /// <summary>
        /// Moves the scan by m_progress_animation_rate per tick and reverses at the limits. For a
        /// button 100 pixels wide the limits are 2 and 98: from 2 the position goes 6, 10 … 94, and
        /// then 98 is not below 98, so it is clamped to 98 and reverses.
        /// </summary>
        void InProgress_Tick(object sender, EventArgs e)
        {
            // Marks the animation as running on any tick while it is switched on; only the stops
            // below clear the mark.
            if (ShowProgressAnimation)
            {
                m_is_progress_animation_running = true;
            }

            int width_min, width_max;
            if (ShowProgressAnimationVertical)
            {
                width_min = 2;
                width_max = this.ClientRectangle.Bottom - 2;
            }
            else
            {
                width_min = 2;
                width_max = this.ClientRectangle.Right - 2;
            }

            if (m_left_direction)
            {
                // The comparison is strict, so a step that would land exactly on the limit clamps
                // and reverses instead.
                if (m_in_progress_pos - m_progress_animation_rate > width_min)
                {
                    m_in_progress_pos -= m_progress_animation_rate;
                }
                else
                {
                    // At the low end with the animation off, the bar stops at the start position,
                    // already facing forward.
                    m_in_progress_pos = width_min;
                    m_left_direction = false;

                    if (!ShowProgressAnimation)
                    {
                        m_is_progress_animation_running = false;
                        m_in_progress_timer.Stop();
                    }
                }
            }
            else
            {
                if (m_in_progress_pos + m_progress_animation_rate < width_max)
                {
                    m_in_progress_pos += m_progress_animation_rate;
                }
                else
                {
                    m_in_progress_pos = width_max;
                    m_left_direction = true;

                    // At the high end with the animation off, the bar jumps back to the start
                    // position instead of travelling back, so the next run always starts from 2
                    // moving forward.
                    if (!ShowProgressAnimation)
                    {
                        m_in_progress_pos = width_min;   // start position
                        m_left_direction = false;

                        m_is_progress_animation_running = false;
                        m_in_progress_timer.Stop();
                    }
                }
            }

            // Repaints on every tick, so the last tick, which may have cleared the running flag,
            // repaints without the bar.
            this.Invalidate();  // to see the animation for each tick
        }

        #endregion
    }
}
