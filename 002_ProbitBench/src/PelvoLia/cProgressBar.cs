/*
 * Draws a custom progress bar and drives a bouncing highlight that sweeps across it. Property
 * setters store values and call Invalidate, and ProgressBar_Paint renders everything from the
 * stored fields. SetProgressPosition is the single place that clamps the logical position into
 * Min..Max and turns it into the pixel field m_pos_x; the Min, Max, Position and Resize paths all
 * go through it. A 30 ms timer moves the sweep marker in InProgress_Tick. The timer stops itself
 * at an edge once ShowProgressAnimation is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelvoLia {
    public partial class cProgressBar : UserControl {
        #region Private members

        /// <summary>
        /// Pixel x where the filled part ends. It is derived from m_pos, so it must be recomputed
        /// whenever the range, the position or the width changes.
        /// </summary>
        private int m_pos_x = 2;

        private Timer m_in_progress_timer = new Timer();
        private bool m_left_direction;
        /// <summary>
        /// X of the sweep marker. It stays between 2 and ClientRectangle.Right - 2 and moves
        /// m_animation_rate pixels per timer tick.
        /// </summary>
        private int m_in_progress_pos = 2;
        private int m_animation_rate = 4;
        private long m_min = 0;
        private long m_max = 100;
        private long m_pos;
        /// <summary>
        /// True while the sweep is actually being drawn. It can stay true after
        /// mShowProgressAnimation is cleared, until the sweep reaches an edge.
        /// </summary>
        private bool m_show_animation;
        private bool mShowProgressAnimation;
        private bool mShowProgressStatus = true;
        private bool mProgressStatusPercent = true;
        #endregion Private members

        #region Constructor

        public cProgressBar() {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // UserPaint and AllPaintingInWmPaint route all drawing through the Paint handler.
            // SupportsTransparentBackColor must be set before the transparent BackColor below,
            // because WinForms rejects a transparent back color without that style.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            this.MinimumSize = new Size(0, 14);
            this.Margin = new Padding(2);

            m_in_progress_timer.Interval = 30;
            // Tick events arrive on the UI thread, so InProgress_Tick can change fields and call
            // Invalidate directly.
            m_in_progress_timer.Tick += new EventHandler(InProgress_Tick);
        }

        #endregion Constructor

        #region Properties

        #region Public properties

        [DefaultValue(0)]
        [Category("ProgressBar")]
        [Description("Set minimum value.")]
        public long Min {
            get { return m_min; }
            // The value is accepted only if it stays below Max, so Max - Min is always positive
            // and the divisions in GetXFromPosition and the percent text never divide by zero.
            // After the change the current position is clamped again into the new range.
            set {
                if (value < m_max) {
                    m_min = value;
                    SetProgressPosition(m_pos);
                    this.Invalidate();
                }
            }
        }

        [Category("ProgressBar")]
        [Description("Set maximum value.")]
        [DefaultValue(100)]
        public long Max {
            get { return m_max; }
            set {
                // A value is ignored unless it is greater than Min. This keeps the range
                // non-empty, mirroring the Min setter.
                if (value > m_min) {
                    m_max = value;
                    SetProgressPosition(m_pos);
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(0)]
        [Category("ProgressBar")]
        [Description("Set current position.")]
        public long Position {
            get { return m_pos; }
            // Values outside Min..Max are stored clamped. For example, 150 with Max 100 reads back
            // as 100.
            set {
                SetProgressPosition(value);
                this.Invalidate();
            }
        }

        [DefaultValue(true)]
        [Description("Shows the progress status.")]
        [Category("ProgressBar")]
        public bool ShowProgressStatus {
            get { return mShowProgressStatus; }
            set {
                this.mShowProgressStatus = value;
                this.Invalidate();
            }
        }

        [DefaultValue(false)]
        [Description("Shows the progress animation.")]
        [Category("ProgressBar")]
        public bool ShowProgressAnimation {
            get { return mShowProgressAnimation; }
            // Turning this on starts the timer if it is idle. Turning it off does not stop the
            // timer; InProgress_Tick lets the sweep finish and stops the timer at the next edge.
            set {
                mShowProgressAnimation = value;
                if (mShowProgressAnimation) {
                    if (!m_in_progress_timer.Enabled) {
                        m_in_progress_timer.Start();
                    }
                }
                this.Invalidate();
            }
        }

        [Description("Shows the progress status as percent.")]
        [Category("ProgressBar")]
        [DefaultValue(true)]
        public bool ProgressStatusPercent {
            get { return mProgressStatusPercent; }
            set {
                this.mProgressStatusPercent = value;
                this.Invalidate();
            }
        }

        [Category("ProgressBar")]
        [Description("Indicating if an animation is running.")]
        public bool IsAnimationRunning {
            // Set on the first timer tick, not when ShowProgressAnimation is set, so it can read
            // false for up to one interval after enabling.
            get { return m_show_animation; }
        }

        [Category("ProgressBar")]
        [Description("The text that is displayed on the bar.")]
        [Browsable(true)]
        public string BarText {
            // Wraps Text and repaints, so a change shows up at once.
            get { return this.Text; }
            set { this.Text = value; this.Invalidate(); }
        }
        #endregion Public properties

        #endregion Properties

        #region Methods

        #region Private methods

        /// <summary>
        /// Clamps pos in place into Min..Max and maps it linearly onto the client width minus a
        /// 2-pixel margin on each side. For example, with width 104, Min 0, Max 100 and pos 40: 100
        /// * 40 / 100 = 40, plus 2 gives x = 42. Min maps to 2 and Max maps to width - 2.
        /// </summary>
        private int GetXFromPosition(ref long pos) {
            if (pos < m_min) {
                pos = m_min;
            }
            if (pos > m_max) {
                pos = m_max;
            }
            double diff_pos = pos - m_min;
            double diff_lim = m_max - m_min;
            double diff_mous = (this.ClientRectangle.Width - 4);

            int x = Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(diff_mous * diff_pos / diff_lim)) + 2;
            return x;
        }

        /// <summary>
        /// Same mapping as the ref overload, but the clamped value stays local and the caller's
        /// argument is unchanged.
        /// </summary>
        private int GetXFromPosition(long pos) {
            if (pos < m_min) {
                pos = m_min;
            }
            if (pos > m_max) {
                pos = m_max;
            }
            double diff_pos = pos - m_min;
            double diff_lim = m_max - m_min;
            double diff_mous = (this.ClientRectangle.Width - 4);

            int x = Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(diff_mous * diff_pos / diff_lim)) + 2;
            return x;
        }

        /// <summary>
        /// Uses the ref overload so that m_pos receives the clamped value rather than the raw
        /// argument.
        /// </summary>
        private void SetProgressPosition(long pos) {
            int x = GetXFromPosition(ref pos);
            m_pos_x = x;
            if (m_pos != pos) {
                m_pos = pos;
            }
        }

        private void ProgressBar_Paint(object sender, PaintEventArgs e) {
            Graphics G = e.Graphics;
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // Pen for the inner frame line drawn at the end of this handler.
            Pen p = new Pen(SkinDesign.cSkinDesign.ProgressBaseStartColor);

            //Background
            byte alpha = 127;
            byte rate = 60;
            byte limit = 12;
            SkinDesign.cSkinDesign.DrawBackground(G, this.ClientRectangle, SkinDesign.cSkinDesign.ProgressBaseStartColor, SkinDesign.cSkinDesign.ProgressBaseStopColor, 0, null, alpha);
            //Background highlight
            SkinDesign.cSkinDesign.DrawHighlight(G, this.ClientRectangle, SkinDesign.cSkinDesign.ProgressHighlightStartColor, SkinDesign.cSkinDesign.ProgressHighlightStopColor, 0, null, rate, limit);


            //Progress
            Rectangle rect = new Rectangle(2, 0, m_pos_x - 2, this.ClientRectangle.Height);
            alpha = 127;
            rate = 200;
            limit = 20;
            // Above complexity level 3 the fill uses the LowLevel colour pair. Otherwise it uses
            // the standard fill colours. The highlight colours are the same in both branches.
            if (SkinDesign.cSkinDesign.complex_level > 3) {
                //Progress rect
                SkinDesign.cSkinDesign.DrawBackground(G, rect, SkinDesign.cSkinDesign.ProgressFillLowLevelBaseStartColor, SkinDesign.cSkinDesign.ProgressFillLowLevelBaseStopColor, 0, null, alpha);
                //Progress rect highlight
                SkinDesign.cSkinDesign.DrawHighlight(G, rect, SkinDesign.cSkinDesign.ProgressFillHighlightStartColor, SkinDesign.cSkinDesign.ProgressFillHighlightStopColor, 0, null, rate, limit);
            } else {
                //Progress rect
                SkinDesign.cSkinDesign.DrawBackground(G, rect, SkinDesign.cSkinDesign.ProgressFillBaseStartColor, SkinDesign.cSkinDesign.ProgressFillBaseStopColor, 0, null, alpha);
                //Progress rect highlight
                SkinDesign.cSkinDesign.DrawHighlight(G, rect, SkinDesign.cSkinDesign.ProgressFillHighlightStartColor, SkinDesign.cSkinDesign.ProgressFillHighlightStopColor, 0, null, rate, limit);
            }


            //Progress glow
            if (m_pos > 0) {
                // The glow is drawn only when the stored position is above zero. Two full-width
                // passes, differing only in the true/false flag, are followed by a 4-pixel glow
                // centred on the fill edge.
                rect = new Rectangle(2, 0, m_pos_x - 2, this.ClientRectangle.Height);
                SkinDesign.cSkinDesign.DrawGlowBar(G, rect, SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, false, false);

                rect = new Rectangle(2, 0, m_pos_x - 2, this.ClientRectangle.Height);
                SkinDesign.cSkinDesign.DrawGlowBar(G, rect, SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, true, false);

                rect = new Rectangle(m_pos_x - 1, 0, 4, this.ClientRectangle.Height);
                SkinDesign.cSkinDesign.DrawGlowBar(G, rect, SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, true, false);
            }

            //Animation
            if (m_show_animation) {
                // Two 6-pixel glow strips meet at m_in_progress_pos: one ends there without the
                // flag and one starts there with it.
                rect = new Rectangle(m_in_progress_pos - 5, 0, 6, this.ClientRectangle.Height);
                SkinDesign.cSkinDesign.DrawGlowBar(G, rect, SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, false, false);

                rect = new Rectangle(m_in_progress_pos, 0, 6, this.ClientRectangle.Height);
                SkinDesign.cSkinDesign.DrawGlowBar(G, rect, SkinDesign.cSkinDesign.ProgressGlowStartColor, SkinDesign.cSkinDesign.ProgressGlowStopColor, 255, true, false);
            }


            //Text percent
            if (mShowProgressStatus) {
                String percent_str;
                if (mProgressStatusPercent) {
                    // The 45-pixel text box ends at the fill edge. If it would start left of 0 it
                    // is shifted right, so near the start the text sits at the left edge.
                    rect = new Rectangle(m_pos_x - 45, 0, 45, this.ClientRectangle.Height);
                    if (rect.Left < 0) {
                        rect.Offset(-rect.Left, 0);
                    }
                    // Uses long integer division, so the result truncates. With Min 0, Max 200 and
                    // position 50: 5000 / 200 gives "25%", and 199 of 200 shows "99%".
                    percent_str = (((m_pos - m_min) * 100) / (m_max - m_min)) + "%";
                } else {
                    rect = new Rectangle(m_pos_x - 45, 0, 45, this.ClientRectangle.Height);
                    if (rect.Left < 0) {
                        rect.Offset(-rect.Left, 0);
                    }
                    // Shows progress relative to Min, so with Min 10, Max 110 and position 60 the
                    // text is "50/100".
                    percent_str = (m_pos - m_min) + "/" + (m_max - m_min) + "";
                }


                SkinDesign.cSkinDesign.DrawText(G, rect, SkinDesign.cSkinDesign.ProgressTextColor, percent_str, SkinDesign.cSkinDesign.ProgressFont, ContentAlignment.MiddleLeft, 2);
            } else {
                // With the status hidden, the caption text is centred over the whole bar instead.
                SkinDesign.cSkinDesign.DrawText(G, this.ClientRectangle, SkinDesign.cSkinDesign.ProgressTextColor, this.BarText, SkinDesign.cSkinDesign.ProgressFont, ContentAlignment.MiddleCenter, 2);
            }



            //frame
            SkinDesign.cSkinDesign.DrawOutline(G, this.ClientRectangle, SkinDesign.cSkinDesign.ProgressOutlineColor, 0);
            SkinDesign.cSkinDesign.DrawInline(G, this.ClientRectangle, p, 0);
        }

        private void InProgress_Tick(object sender, EventArgs e) {
            // Re-enabling the animation mid-sweep keeps the sweep alive rather than letting it
            // stop at the next edge.
            if (mShowProgressAnimation) {
                m_show_animation = true;
            }
            if (m_left_direction) {
                //Moves left
                int new_x = m_in_progress_pos - m_animation_rate;
                // If the next step would reach x = 2 or below, the marker snaps to 2 and turns
                // right. When the animation has been switched off, the timer stops at this point.
                if (new_x > 2) {
                    m_in_progress_pos -= m_animation_rate;
                } else {
                    m_in_progress_pos = 2;
                    m_left_direction = false;
                    if (!this.mShowProgressAnimation) {
                        m_show_animation = false;
                        m_in_progress_timer.Stop();
                    }
                }
            } else {
                //Moves right
                int new_x = m_in_progress_pos + m_animation_rate;
                // If the next step would reach Right - 2, the marker snaps there and turns left.
                // For example, with width 205 the limit is 203, so a marker at 199 goes to 203.
                // When the animation has been switched off, it resets to the left start state
                // instead and the timer stops.
                if (new_x < this.ClientRectangle.Right - 2) {
                    m_in_progress_pos += m_animation_rate;
                } else {
                    m_in_progress_pos = this.ClientRectangle.Right - 2;
                    m_left_direction = true;
                    if (!this.mShowProgressAnimation) {
                        m_in_progress_pos = 2;
                        m_left_direction = false;
                        m_show_animation = false;
                        m_in_progress_timer.Stop();
                    }

                }
            }
            // Repaints on every tick so the marker position is drawn.
            this.Invalidate();
        }
        #endregion Private methods

        #region Event handler

        private void cProgressBar_Resize(object sender, EventArgs e) {
            // m_pos_x depends on the width, so the unchanged logical position is mapped again onto
            // the new width.
            SetProgressPosition(this.Position);
            this.Invalidate();
        }
        #endregion Event handler

        #endregion Methods
    }
}
