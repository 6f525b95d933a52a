using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SkinDesign.PelvoLia.ProgressBar
{
    public class cProgressBar : UserControl
    {
        #region - - -   Private members   - - -

        /// <summary>
        /// Cached x of the fill edge, starting at the 2-pixel left inset. It is kept in step by
        /// SetProgressPosition.
        /// </summary>
        private int m_pos_x = 2;
        private bool m_left_direction = false;
        private System.Windows.Forms.Timer m_in_progress_timer = new Timer();
        private int m_in_progress_pos = 2;
        private int m_animation_rate = 4;
        private bool m_show_animation = false;

        //Properties
        private long m_min = 0;
        private long m_max = 100;
        private long m_pos = 0;
        private bool mShowProgressAnimation = false;
        private bool mShowProgressStatus = true;
        private bool mProgressStatusPercent = true;
        /// <summary>
        /// Created from the skin that is current when the control is constructed, and released in
        /// Dispose.
        /// </summary>
        Pen inlinecolor = new Pen(SkinDesign.cSkinDesign.CurrentSkin.ProgressDesign.BackgroundStartColor);

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region - - -   Properties   - - -
        /// <summary>
        /// Gets or sets the minimum value of the progress bar.
        /// </summary>
        [Category("ProgressBar")]
        [DefaultValue(0)]
        [Description("Set minimum value.")]
        public long Min
        {
            get { return m_min; }
            set
            {
                // Values at or above Max are ignored without any error, which keeps Min < Max.
                // Position is then re-clamped to the new range.
                if (value < m_max)
                {
                    m_min = value;
                    SetProgressPosition(m_pos);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the progress bar.
        /// </summary>
        [Category("ProgressBar")]
        [DefaultValue(100)]
        [Description("Set maximum value.")]
        public long Max
        {
            get { return m_max; }
            set
            {
                // Values at or below Min are ignored without any error. The current position is
                // re-clamped and its x recomputed.
                if (value > m_min)
                {
                    m_max = value;
                    SetProgressPosition(m_pos);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets the current position of the progress bar.
        /// </summary>
        [Category("ProgressBar")]
        [DefaultValue(0)]
        [Description("Set current position.")]
        public long Position
        {
            set
            {
                // Out-of-range values are clamped, not rejected, so the getter may return
                // something other than what was set.
                SetProgressPosition(value);
                this.Invalidate();
            }
            get
            {
                return m_pos;
            }
        }

        /// <summary>
        /// Controls the visibility of the progress bar's status.
        /// </summary>
        [Category("ProgressBar")]
        [DefaultValue(true)]
        [Description("Shows the progress status.")]
        public bool ShowProgressStatus
        {
            get
            {
                return mShowProgressStatus;
            }
            set
            {
                mShowProgressStatus = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Enables or disables the animation of the progress bar.
        /// </summary>
        [Category("ProgressBar")]
        [DefaultValue(false)]
        [Description("Shows the progress animation.")]
        public bool ShowProgressAnimation
        {
            get
            {
                return mShowProgressAnimation;
            }
            set
            {
                mShowProgressAnimation = value;
                // Turning the animation off does not stop the timer here. The tick handler stops
                // it at the end of the current sweep.
                if (mShowProgressAnimation && m_in_progress_timer.Enabled == false)
                {
                    m_in_progress_timer.Start();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Display the status in percent or in absolute numbers
        /// </summary>
        [Category("ProgressBar")]
        [DefaultValue(true)]
        [Description("Shows the progress status as percent.")]
        public bool ProgressStatusPercent
        {
            get
            {
                return mProgressStatusPercent;
            }
            set
            {
                mProgressStatusPercent = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// As long as the animation is displayed the property returns True.
        /// The animation stops at the end of a sweep, only if ShowProgressAnimation is set to False.
        /// </summary>
        [Category("ProgressBar")]
        [Description("Indicating if an animation is running.")]
        public bool IsAnimationRunning
        {
            get { return m_show_animation; }
        }

        #endregion - - -   Properties   - - -

        #region - - -   Constructor   - - -

        /// <summary>
        /// ProgressBar constructor.
        /// Initilizes the userdefined GUI settings.
        /// </summary>
        public cProgressBar()
        {
            InitializeComponent();

            // Activates double buffering
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);

            // Needs SupportsTransparentBackColor, which is set above, or Windows Forms rejects a
            // transparent BackColor.
            this.BackColor = Color.Transparent;

            this.MinimumSize = new Size(0, 14);
            this.Margin = new Padding(2);

            // The timer interval is read from the skin only once, here. A later change of skin
            // does not affect a control that already exists.
            m_in_progress_timer.Interval = cSkinDesign.CurrentSkin.InProgressIntervall;
            m_in_progress_timer.Tick += new System.EventHandler(InProgress_Tick);
        }

        #endregion - - -   Constructor   - - -

        #region - - -   Private Functions   - - -

        /// <summary>
        /// Calculate the GUI x-coordinate.
        /// </summary>
        /// <param name="pos">
        /// A 64-bit signed integer value of the position to calculate the GUI x-coordinate for.
        /// </param> 
        /// <returns>
        /// An 32-bit signed integer value for the GUI x-coordinate.
        /// </returns>
        private int GetXFromPosition(ref Int64 pos)
        {
            // Clamps the caller's value to [m_min, m_max]. Because pos is passed by ref, the
            // caller also sees the clamped value.
            if (pos < m_min)
                pos = m_min;

            if (pos > m_max)
                pos = m_max;

            double diff1 = (double)(pos - m_min);
            double diff2 = (double)(m_max - m_min);

            // Maps pos linearly onto the inner width with a 2-pixel inset on each side. Example:
            // Width 205, Min 0, Max 100, pos 50 gives round(201 * 50 / 100) + 2 = 103. Min < Max
            // is kept by the setters, so the divisor is never zero.
            return Convert.ToInt32(Math.Round((double)(this.ClientRectangle.Width - 4) * diff1 / (double)(diff2), MidpointRounding.AwayFromZero)) + 2;
        }

        /// <summary>
        /// Calculate the GUI x-coordinate.
        /// </summary>
        /// <param name="pos">
        /// A 64-bit signed integer value of the position to calculate the GUI x-coordinate for.
        /// </param> 
        /// <returns>
        /// An 32-bit signed integer value for the GUI x-coordinate.
        /// </returns>
        private int GetXFromPosition(Int64 pos)
        {
            if (pos < m_min)
                pos = m_min;

            if (pos > m_max)
                pos = m_max;

            double diff1 = (double)(pos - m_min);
            double diff2 = (double)(m_max - m_min);

            return Convert.ToInt32(Math.Round((double)(this.ClientRectangle.Width - 4) * diff1 / (double)(diff2), MidpointRounding.AwayFromZero)) + 2;
        }

        /// <summary>
        /// Set the current position of the progress bar.
        /// </summary>
        /// <param name="pos">
        /// A 64-bit signed integer value of the position to set the progress bar to.
        /// </param>              
        private void SetProgressPosition(Int64 pos)
        {
            // The ref overload writes the clamped value back into pos, so m_pos always stays
            // inside [m_min, m_max].
            int x = GetXFromPosition(ref pos);
            m_pos_x = x;

            if (m_pos != pos)
                m_pos = pos;
        }

        #endregion

        #region - - -   Event's   - - -

        /// <summary>
        /// Paint the progress bar.
        /// </summary>
        /// <param name="sender">
        /// An object.
        /// </param> 
        /// <param name="e">
        /// The paint event arguments.
        /// </param> 
        private void ProgressBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            cSkinDesign.cControlColourDesign d = cSkinDesign.CurrentSkin.ProgressDesign;
            cSkinDesign.cControlColourDesign bd = cSkinDesign.CurrentSkin.ProgressFillDesign;

            cSkinDesign.DrawBackground(g, this.ClientRectangle, d, false);
            cSkinDesign.DrawHighlight(g, this.ClientRectangle, d, true);

            Rectangle r = this.ClientRectangle;
            // Filled area runs from the left edge up to the cached x of the current position.
            r = new Rectangle(0, 0, m_pos_x, this.ClientRectangle.Height);

            // The fill glow is drawn only when the raw position is above zero, not above Min. With
            // a negative Min, a filled part may therefore get no glow.
            if (m_pos > 0)
            {
                cSkinDesign.DrawGlow(g, r, bd, 255, false, false);
            }

            // While the animation runs, two 6-pixel glow strips meet at the sweep position.
            if (m_show_animation)
            {
                r = new Rectangle(m_in_progress_pos - 5, 0, 6, this.ClientRectangle.Height);
                cSkinDesign.DrawGlow(g, r, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, false, false);

                r = new Rectangle(m_in_progress_pos, 0, 6, this.ClientRectangle.Height);
                cSkinDesign.DrawGlow(g, r, cSkinDesign.CurrentSkin.ProgressScanDesign, 255, false, true);
            }

            if (mShowProgressStatus)
            {
                string percent;
                if (mProgressStatusPercent)
                {
                    // The label is a 45-pixel box that ends at the fill edge, so it sits just
                    // inside the filled part.
                    r = new Rectangle(m_pos_x - 45, 0, 45, this.ClientRectangle.Height);
                    if (r.Left < 0)
                    {
                        // Near the start, the box is shifted right so it begins at 0 and the label
                        // never starts off the left edge.
                        r.Offset(-r.Left, 0);
                    }
                    // This is integer division, so the result truncates toward zero. For example,
                    // 2/3 of the range shows 66%, not 67%. It cannot divide by zero because Max is
                    // always greater than Min.
                    percent = ((m_pos - m_min) * 100 / (m_max - m_min)).ToString() + "%";
                }
                else
                {
                    r = new Rectangle(m_pos_x - 45, 0, 45, this.ClientRectangle.Height);
                    if (r.Left < 0)
                    {
                        r.Offset(-r.Left, 0);
                    }
                    percent = (m_pos - m_min).ToString() + "/" + (m_max - m_min).ToString();
                }
                cSkinDesign.DrawText(g, r, d, percent, ContentAlignment.MiddleLeft, 0, 1f, 0, 0, 0);
            }
            else
            {
                // When status display is off, BarText (the control's Text) is shown centred
                // instead of the numbers.
                cSkinDesign.DrawText(g, this.ClientRectangle, d, BarText, ContentAlignment.MiddleCenter, 0, 1f, 0, 0, 0);
            }

            cSkinDesign.DrawOutline(g, this.ClientRectangle, d);
        }

        /// <summary>
        /// Tick event of the "in progress" Timer.
        /// </summary>
        /// <param name="sender">
        /// An object.
        /// </param> 
        /// <param name="e">
        /// The parameter is not used.
        /// </param> 
        private void InProgress_Tick(object sender, EventArgs e)
        {
            // IsAnimationRunning becomes true on the first tick after animation is enabled, not
            // when the property is set.
            if (mShowProgressAnimation)
            {
                m_show_animation = true;
            }

            if (m_left_direction)
            {
                // Moves left by m_animation_rate pixels per tick until the next step would reach x
                // = 2. It then snaps to 2 and reverses.
                if ((m_in_progress_pos - m_animation_rate) > 2)
                {
                    m_in_progress_pos -= m_animation_rate;
                }
                else
                {
                    m_in_progress_pos = 2;
                    m_left_direction = false;
                    // The timer stops only at the left end of a sweep when animation has been
                    // switched off.
                    if (mShowProgressAnimation == false)
                    {
                        m_show_animation = false;
                        m_in_progress_timer.Stop();
                    }
                }
            }
            else
            {
                // The right limit is 2 pixels inside ClientRectangle.Right, matching the inset in
                // GetXFromPosition.
                if ((m_in_progress_pos + m_animation_rate) < (this.ClientRectangle.Right - 2))
                {
                    m_in_progress_pos += m_animation_rate;
                }
                else
                {
                    m_in_progress_pos = this.ClientRectangle.Right - 2;
                    m_left_direction = true;
                    // When animation is off and the right end is reached, the state resets to the
                    // left edge moving right. This lets the next start begin a fresh sweep.
                    if (mShowProgressAnimation == false)
                    {
                        m_in_progress_pos = 2;
                        m_left_direction = false;
                        m_show_animation = false;
                        m_in_progress_timer.Stop();
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Setting the position on the progress bar's resize event.
        /// </summary>
        /// <param name="sender">
        /// An object.
        /// </param>
        /// <param name="e">
        /// The parameter is not used.
        /// </param>
        private void cProgressBar_Resize(object sender, EventArgs e)
        {
            // The cached x depends on the client width, so it must be recomputed on every resize
            // before repainting.
            SetProgressPosition(Position);
            this.Invalidate();
        }
        #endregion  - - -   Event's   - - -

        /// <summary>
        /// Getter and Setter for the text that is displayed on the bar
        /// </summary>
        [Category("ProgressBar")]
        [Browsable(true)]
        [Description("The text that is displayed on the bar.")]
        public string BarText
        {
            get { return this.Text; }
            set
            {
                this.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Diposes the Color resource pen.
        /// </summary>
        /// <param name="disposing">
        /// a <see cref="T:System.Boolean"/> value.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the pen created from the skin colour at construction.
                this.inlinecolor.Dispose();

            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes user-defined GUI settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // cProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(0, 14);
            this.Name = "cProgressBar";
            this.Size = new System.Drawing.Size(205, 24);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProgressBar_Paint);
            this.Resize += new System.EventHandler(cProgressBar_Resize);
            this.ResumeLayout(false);

        }
    }
}
