/*
 * Implements a horizontal slider whose thumb is a child button moved across a painted rail,
 * mapping an integer value between Min and Max to the thumb's centre x and back. Dragging the
 * thumb, holding the mouse on the rail, arrow keys and the mouse wheel all end in
 * SetSliderPosition or SetSliderPositionMouse, which move the thumb and raise ValueChanged when
 * the value changes. Four WinForms timers animate the look: one repeats value steps while the rail
 * is held, one trails a glow behind the moving thumb, and two fade the rail's hover glow in and
 * out. InitializeComponent must run before anything touches the thumb, since it creates it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace PelvoLia.Slider
{
    /// <summary>
    /// DefaultEvent makes the designer attach a ValueChanged handler when the control is
    /// double-clicked.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class cSlider : System.Windows.Forms.UserControl
    {

        #region Private Variables

        /// <summary>
        /// Direction of the last glow step: true while the trailing point lies left of the thumb
        /// centre, so the glow is painted brightest at its right edge; false mirrors that.
        /// </summary>
        private bool leftright = true;

        /// <summary>
        /// Interaction state shared by the thumb and rail handlers; Pressed enables dragging and
        /// rail stepping, and blocks arrow keys and the wheel.
        /// </summary>
        private SliderState mButtonState;
        /// <summary>
        /// Span between the glow's trailing point and the thumb centre, rebuilt on each glow tick
        /// and emptied when the animation stops, which makes painting skip the glow.
        /// </summary>
        private Rectangle glowbar;

        /// <summary>
        /// Drives the glow strafe; started by a press, a key step or a wheel step, and stopped by
        /// Glow_Tick once the trailing point has reached the thumb.
        /// </summary>
        private Timer m_glow_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// The two fade timers raise or lower m_glow_alpha by 30 per tick; mouse enter and leave
        /// stop one before starting the other, so only one changes the alpha at a time.
        /// </summary>
        private Timer m_glow_fade_in_timer = new System.Windows.Forms.Timer();
        private Timer m_glow_fade_out_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Repeats a one-step move toward the held rail position while the left button stays down
        /// on the rail.
        /// </summary>
        private Timer m_slider_position_timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Target value under the cursor while the rail is held, in value units, not pixels; set on
        /// rail press and updated by rail mouse moves.
        /// </summary>
        private int slider_mouse_down_pos = 0;
        /// <summary>
        /// Alpha 0..255 of the glow colour laid over the rail and tick centres; 0 hides the hover
        /// glow.
        /// </summary>
        private int m_glow_alpha = 0;
        /// <summary>
        /// Thumb centre x in client pixels; SetSliderPosition puts it at the exact x of m_pos,
        /// while a free drag leaves it under the cursor.
        /// </summary>
        private int m_pos_x = 0;
        /// <summary>
        /// Trailing point of the glow animation in the same pixel space as m_pos_x; Glow_Tick moves
        /// it toward m_pos_x, while Position and Resize snap it there so no glow runs.
        /// </summary>
        private int m_strafe_pos_x = 0;
        /// <summary>
        /// Current value, held inside Min..Max by the clamp in GetXFromPosition.
        /// </summary>
        private int m_pos = 0;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The thumb: a child button 8 px wide whose Left is always set to its centre x minus half
        /// its width.
        /// </summary>
        private PelvoLia.Button.cButton SliderButton;
        
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent runs first because it creates SliderButton, which the later lines
        /// size and hook; the BackColor and MinimumSize set there are then replaced here, leaving
        /// the control transparent with no minimum width.
        /// </summary>
        public cSlider()
        {
            this.InitializeComponent();

            // These styles make the control paint itself double-buffered, repaint fully on resize,
            // take focus and accept a transparent back colour.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);

            this.BackColor = Color.Transparent;
            this.MinimumSize = new Size(0, 24);
            this.Margin = new Padding(2);

            // The thumb spans the full client height; SetSliderPosition restores the same height
            // and top after a shrinking drag.
            SliderButton.Height = this.ClientRectangle.Height;
            SliderButton.Width = 8;

            // The wheel over the thumb is hooked here rather than in InitializeComponent.
            SliderButton.MouseWheel += SliderButton_MouseWheel;

            // Each 20 ms glow tick closes a quarter of the gap between trailing point and thumb.
            m_glow_timer.Interval = 20;
            m_glow_timer.Tick += Glow_Tick;

            m_slider_position_timer.Interval = 200;
            m_slider_position_timer.Tick += SliderPosition_Tick;

            // At 30 alpha per 18 ms tick, a fade-in from 0 goes 30, 60, ..., 240 and clamps to 255
            // on the ninth tick, about 160 ms; a fade-out from 255 also takes nine ticks (225,
            // 195, ..., 15, 0).
            m_glow_fade_in_timer.Interval = 18;
            m_glow_fade_out_timer.Interval = 18;
            m_glow_fade_in_timer.Tick += GlowFadeIn_Tick;
            m_glow_fade_out_timer.Tick += GlowFadeOut_Tick;

        }
        #endregion

        #region Public Properties

        #region General
        /// <summary>
        /// Values not below Max are silently ignored, which keeps Max - Min at least 1. Example: to
        /// move the range 0..100 to 200..300, set Max first; setting Min to 200 first is dropped
        /// because 200 is not below 100. An accepted change re-clamps the current value through
        /// SetSliderPosition, which can raise ValueChanged.
        /// </summary>
        [Category("Slider"), Description("Set minimum value."), DefaultValue(0)]
        public int Min
        {
            get { return m_min; }
            set
            {
                if (value < m_max)
                {
                    m_min = value;
                    SetSliderPosition(m_pos);
                    this.Invalidate();
                }
            }
        }
        private int m_min = 0;

        /// <summary>
        /// Accepted only above Min. Lowering Max below the current value pulls the value down: with
        /// Position 80, setting Max to 50 moves Position to 50 and raises ValueChanged.
        /// </summary>
        [Category("Slider"), Description("Set maximum value."), DefaultValue(100)]
        public int Max
        {
            get { return m_max; }
            set
            {
                if (value > m_min)
                {
                    m_max = value;
                    SetSliderPosition(m_pos);
                    this.Invalidate();
                }
            }
        }
        private int m_max = 100;

        /// <summary>
        /// The value is clamped to Min..Max, so Position = 150 with Max 100 stores 100. Copying
        /// m_pos_x into the trailing point makes a programmatic change jump without a glow strafe.
        /// </summary>
        [Category("Slider"), Description("Set current position."), DefaultValue(0)]
        public int Position
        {
            get { return m_pos; }
            set
            {
                SetSliderPosition(value);
                m_strafe_pos_x = m_pos_x;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Clamped to 1..(Max - Min) at the moment it is set: with range 0..10, Step 25 stores 10
        /// and Step 0 stores 1. Later range changes do not re-clamp it. Rail holding, arrow keys
        /// and the wheel all move by this amount.
        /// </summary>
        [Category("Slider"), Description("Set step width."), DefaultValue(1)]
        public int Step
        {
            get { return m_step; }
            set
            {
                if (value <= 0)
                {
                    value = 1;
                }
                if (value > m_max - m_min)
                {
                    value = m_max - m_min;
                }
                m_step = value;
            }
        }
        private int m_step = 1;

        #endregion

        #region Rail
        /// <summary>
        /// Clamped to 0..Height/2 - 2 using the height at the time it is set, so a 24 px control
        /// allows up to 10. A non-zero offset paints two rails, at mid + offset and mid - offset,
        /// instead of one at mid.
        /// </summary>
        [Category("Slider"), Description("Set rail offset from the mid."), DefaultValue(0)]
        public int RailOffset
        {
            get { return m_rail_offset; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > this.Height / 2 - 2)
                {
                    value = this.Height / 2 - 2;
                }
                m_rail_offset = value;
                this.Invalidate();
            }
        }
        private int m_rail_offset = 0;

        /// <summary>
        /// Clamped to 0..(Max - Min); 0 turns ticks off. Ticks sit at Min, Min + TickStep, ... up
        /// to Max, so range 0..100 with TickStep 30 gives 0, 30, 60 and 90, with no tick at 100
        /// unless the step divides the range.
        /// </summary>
        [Category("Slider"), Description("Set the tick step."), DefaultValue(1)]
        public int TickStep
        {
            get { return m_tick_step; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > m_max - m_min)
                {
                    value = m_max - m_min;
                }
                m_tick_step = value;
                this.Invalidate();
            }
        }
        private int m_tick_step = 1; //to display tick each step
        #endregion

        #region Slide Shrink
        /// <summary>
        /// Read only by SetSliderPositionMouse during a free drag; SetSliderPosition restores the
        /// full height on release or when the thumb snaps.
        /// </summary>
        [Category("Slider"), Description("Set if shrinking during sliding is enabled"), DefaultValue(false)]
        public bool SlideShrinkEnable
        {
            get { return m_slide_shrink_enable; }
            set { m_slide_shrink_enable = value; }
        }
        private bool m_slide_shrink_enable = false;

        /// <summary>
        /// Same clamp as RailOffset; a shrunk thumb loses this many pixels at top and bottom, so
        /// height 24 with offset 4 gives a thumb 16 px high at top 4.
        /// </summary>
        [Category("Slider"), Description("Set the shrink offset."), DefaultValue(0)]
        public int ShrinkOffset
        {
            get { return m_shrink_offset; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > this.Height / 2 - 2)
                {
                    value = this.Height / 2 - 2;
                }
                m_shrink_offset = value;
                this.Invalidate();
            }
        }
        private int m_shrink_offset = 0;
        #endregion

        #region Snap
        /// <summary>
        /// Tolerance in value units, clamped to 0..0.5. During a drag the thumb jumps to the exact
        /// x of the rounded value when the unrounded value lies within this distance of it;
        /// otherwise it stays under the cursor.
        /// </summary>
        [Category("Slider"), Description("Set the snap area."), DefaultValue(0.50)]
        public double SnapArea
        {
            get { return m_snap_area; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0.50)
                {
                    value = 0.50;
                }
                m_snap_area = value;
            }
        }
        private double m_snap_area = 0.50;
        #endregion

        #region Animation
        /// <summary>
        /// Gates only the painting of the strafe; the glow timer and trailing point keep updating
        /// either way.
        /// </summary>
        [Category("Slider"), Description("Set if glow strafing is enabled"), DefaultValue(true)]
        public bool GlowStrafeEnable
        {
            get { return m_glow_strafe_enable; }
            set { m_glow_strafe_enable = value; }
        }
        private bool m_glow_strafe_enable = true;
        #endregion

        #endregion

        #region Public Events

        /// <summary>
        /// Add and remove forward to the private OnValueChanged delegate, which the position
        /// setters invoke directly.
        /// </summary>
        [Category("Slider"), Description("Occurs if slider position changes.")]
        public event EventHandler ValueChanged
        {
            add { this.OnValueChanged += value; }
            remove { this.OnValueChanged -= value; }
        }
        /// <summary>
        /// Backing delegate for ValueChanged; null while nothing is subscribed, which is why the
        /// callers test it first.
        /// </summary>
        EventHandler OnValueChanged;
        #endregion

        #region Private Functions
        /// <summary>
        /// Converts a thumb-centre x in client pixels into a value, clamping x so the whole thumb
        /// stays inside the control. x comes back as the clamped centre and virtual_slider_pos as
        /// the unrounded value. Example: width 108, thumb 8, range 0..100: x 58 gives left edge 54
        /// and 100 * 54 / 100 = 54; x 2 clamps the left edge to 0 and hands back centre 4.
        /// </summary>
        private int GetPositionFromX(ref int x, ref double virtual_slider_pos)
        {
            x = x - SliderButton.Width / 2;

            if (x < this.ClientRectangle.Left)
            {
                x = this.ClientRectangle.Left;
            }
            else if (x > this.ClientRectangle.Right - SliderButton.Width)
            {
                x = this.ClientRectangle.Right - SliderButton.Width;
            }

            // The track is the client width minus the thumb width, because the thumb's left edge
            // can only run from 0 to Width - thumb width.
            double slider_button_width = this.ClientRectangle.Width - SliderButton.Width;
            double value_range = m_max - m_min;

            virtual_slider_pos = ((value_range * x) / slider_button_width) + m_min;

            // Adds the half width back so the caller receives a centre x it can place the thumb
            // from.
            x = x + SliderButton.Width / 2;

            return Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(virtual_slider_pos));
        }

        /// <summary>
        /// Same mapping without the extra outputs, used by the rail handlers that need only the
        /// value under the cursor.
        /// </summary>
        private int GetPositionFromX(int x)
        {
            x = x - SliderButton.Width / 2;

            if (x < this.ClientRectangle.Left)
            {
                x = this.ClientRectangle.Left;
            }
            else if (x > this.ClientRectangle.Right - SliderButton.Width)
            {
                x = this.ClientRectangle.Right - SliderButton.Width;
            }

            double slider_button_width = this.ClientRectangle.Width - SliderButton.Width;
            double value_range = m_max - m_min;

            double df = ((value_range * x) / slider_button_width) + m_min;

            return Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(df));
        }

        /// <summary>
        /// Inverse mapping from value to thumb-centre x. The clamped pos is written back through
        /// ref, and SetSliderPosition relies on that so an out-of-range request stores the clamped
        /// value. Example: width 108, thumb 8, range 0..100, pos 54 gives 100 * 54 / 100 = 54 plus
        /// 4, so x 58. num2 is at least 1 because the Min and Max setters keep Min below Max.
        /// </summary>
        private int GetXFromPosition(ref int pos)
        {
            if (pos < m_min)
            {
                pos = m_min;
            }
            if (pos > m_max)
            {
                pos = m_max;
            }
            double num1 = pos - m_min;
            double num2 = m_max - m_min;
            double num3 = this.ClientRectangle.Width - this.SliderButton.Width;
            int num4 = Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(num3 * num1 / num2)) + this.SliderButton.Width / 2;
            return num4;
        }

        /// <summary>
        /// Copy of the mapping by value, used when painting ticks so the paint loop's counter is
        /// passed in without being changed.
        /// </summary>
        private int GetXFromPosition(int pos)
        {
            if (pos < m_min)
            {
                pos = m_min;
            }
            if (pos > m_max)
            {
                pos = m_max;
            }
            double num1 = pos - m_min;
            double num2 = m_max - m_min;
            double num3 = this.ClientRectangle.Width - this.SliderButton.Width;
            int num4 = Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(num3 * num1 / num2)) + this.SliderButton.Width / 2;
            return num4;
        }

        /// <summary>
        /// Non-control position set. Sets positions based on the internal m_pos variable. Shrink-less slider.
        /// </summary>
        /// <param name="pos"></param>
        private void SetSliderPosition(int pos)
        {
            // Clamps pos and takes its exact centre x; resetting height and top also undoes any
            // shrink left from a drag.
            int slider_control_pos = GetXFromPosition(ref pos);
            m_pos_x = slider_control_pos;
            this.SliderButton.Left = slider_control_pos - SliderButton.Width / 2;
            SliderButton.Height = this.ClientRectangle.Height;
            SliderButton.Top = 0;

            // ValueChanged fires only when the clamped value differs, so re-applying the current
            // value (Resize, Min or Max changes, mouse up) raises nothing. Example: at Max 100, a
            // right arrow requests 101, which clamps to 100 and raises no event.
            if (m_pos != pos)
            {
                m_pos = pos;
                if (OnValueChanged != null)
                {
                    OnValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Mouse-driven set. Shrinks the slider button while sliding if enabled and snaps to the nearest position inside the snap area.
        /// </summary>
        /// <param name="slider_control_pos"></param>
        private void SetSliderPositionMouse(int slider_control_pos)
        {
            // slider_control_pos is clamped in place and comes back with both the rounded and the
            // unrounded value.
            double virtual_pos = 0;
            int actual_pos = GetPositionFromX(ref slider_control_pos, ref virtual_pos);

            // Example with SnapArea 0.2: unrounded 54.3 with rounded 54 gives a gap of 0.3, so the
            // thumb stays at the cursor; 54.1 gives 0.1, so the thumb jumps to the x of 54. With
            // SnapArea 0 only an exactly whole value snaps.
            if (Math.Abs(virtual_pos - actual_pos) > m_snap_area)
            {
                m_pos_x = slider_control_pos;
                this.SliderButton.Left = slider_control_pos - SliderButton.Width / 2;

                if (m_slide_shrink_enable)
                {
                    SliderButton.Height = this.ClientRectangle.Height - 2 * m_shrink_offset;
                    SliderButton.Top = m_shrink_offset;
                }
                else
                {
                    SliderButton.Height = this.ClientRectangle.Height;
                    SliderButton.Top = 0;
                }

                // In free mode the value still moves in whole steps, so listeners see the rounded
                // value while the thumb follows the cursor smoothly.
                if (m_pos != actual_pos)
                {
                    m_pos = actual_pos;
                    if (OnValueChanged != null) OnValueChanged(this, null);
                }
            }
            else
            {
                // Snapping goes through SetSliderPosition, which also restores the full thumb
                // height.
                SetSliderPosition(actual_pos);
            }
        }
        #endregion

        #region Painting Sliders
        /// <summary>
        /// Main painting function
        /// </summary>
        private void Slider_Paint(object sender, PaintEventArgs e)
        {
            // Drawing order matters because later lines overdraw earlier ones: rail outlines
            // first, then ticks, then the inner rail line with its glow overlay, then the strafe
            // glow. The disabled branch repeats the geometry with disabled pens and leaves out
            // both glows.
            Graphics g = e.Graphics;
            // The rail runs from half_width to Right - half_width, exactly the range of thumb
            // centres; width 108 with an 8 px thumb gives 4..104.
            int half_width = (SliderButton.Width / 2);
            Rectangle SliderButtonRectangle = new Rectangle(0, 0, SliderButton.Width, ClientRectangle.Height);
            SliderButtonRectangle.Inflate(0, -2);

            if (this.Enabled == true)
            {
                g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset);

                g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset);

                g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset);

                g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset);

                // A non-zero offset adds a mirrored rail outline at mid - offset.
                if (m_rail_offset != 0)
                {
                    g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset);

                    g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset);

                    g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset);

                    g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset);
                }

                // Ticks run from Height/3 to 2*Height/3 (8 to 16 at height 24): centre line, glow
                // overlay at m_glow_alpha, then outline lines one pixel either side and caps.
                // Their x comes from GetXFromPosition, so each tick lines up with the thumb centre
                // for that value.
                if (m_tick_step > 0)
                {
                    for (int i = m_min; i <= m_max; i = i + m_tick_step)
                    {
                        int tickpmn = GetXFromPosition(i);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderInlineColor, tickpmn, this.ClientRectangle.Height / 3, tickpmn, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(new Pen(Color.FromArgb(m_glow_alpha, SkinDesign.cSkinDesign.SliderGlowStartColor)), tickpmn, this.ClientRectangle.Height / 3, tickpmn, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor, tickpmn - 1, this.ClientRectangle.Height / 3, tickpmn - 1, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor, tickpmn + 1, this.ClientRectangle.Height / 3, tickpmn + 1, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor, tickpmn - 1, this.ClientRectangle.Height / 3, tickpmn + 1, this.ClientRectangle.Height / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderOutlineColor, tickpmn - 1, this.ClientRectangle.Height * 2 / 3, tickpmn + 1, this.ClientRectangle.Height * 2 / 3);
                    }
                }

                // The inner line is drawn after the ticks so it crosses them, and starts one pixel
                // inside each end cap.
                g.DrawLine(
                    SkinDesign.cSkinDesign.SliderInlineColor,
                    this.ClientRectangle.Left + half_width + 1,
                    this.ClientRectangle.Height / 2 + m_rail_offset,
                    this.ClientRectangle.Right - half_width - 1,
                    this.ClientRectangle.Height / 2 + m_rail_offset);

                // Glow overlay over the inner line; at alpha 0 it draws nothing visible.
                g.DrawLine(
                    new Pen(Color.FromArgb(m_glow_alpha, SkinDesign.cSkinDesign.SliderGlowStartColor)),
                    this.ClientRectangle.Left + half_width + 1,
                    this.ClientRectangle.Height / 2 + m_rail_offset,
                    this.ClientRectangle.Right - half_width - 1,
                    this.ClientRectangle.Height / 2 + m_rail_offset);

                if (m_rail_offset != 0)
                {
                    g.DrawLine(
                    SkinDesign.cSkinDesign.SliderInlineColor,
                    this.ClientRectangle.Left + half_width + 1,
                    this.ClientRectangle.Height / 2 - m_rail_offset,
                    this.ClientRectangle.Right - half_width - 1,
                    this.ClientRectangle.Height / 2 - m_rail_offset);

                    g.DrawLine(
                    new Pen(Color.FromArgb(m_glow_alpha, SkinDesign.cSkinDesign.SliderGlowStartColor)),
                    this.ClientRectangle.Left + half_width + 1,
                    this.ClientRectangle.Height / 2 - m_rail_offset,
                    this.ClientRectangle.Right - half_width - 1,
                    this.ClientRectangle.Height / 2 - m_rail_offset);
                }

                // The strafe is skipped when disabled or when the span is 2 px wide or less.
                if (m_glow_strafe_enable == true && glowbar.Width > 2)
                {
                    if (leftright == true)
                    {
                        // The ellipse starts at glowbar.Left and is twice its width, so its centre
                        // sits on glowbar's right edge, the thumb centre. The gradient runs from
                        // opaque there to transparent at the rim, and the clip keeps only the half
                        // inside glowbar: brightest at the thumb, fading toward the trailing
                        // point.
                        SkinDesign.cSkinDesign.SetClip(g, glowbar);

                        GraphicsPath pth = new GraphicsPath();
                        pth.AddEllipse(glowbar.Left, glowbar.Top, 2 * glowbar.Width, glowbar.Height);
                        PathGradientBrush pgb = new PathGradientBrush(pth);
                        pgb.CenterColor = Color.FromArgb(255, SkinDesign.cSkinDesign.SliderGlowStartColor);
                        pgb.SurroundColors = new Color[] { Color.FromArgb(0, SkinDesign.cSkinDesign.SliderGlowStopColor) };
                        g.FillPath(pgb, pth);

                        g.ResetClip();
                    }
                    else
                    {
                        // Mirrored case: the ellipse starts one width to the left, so its centre
                        // sits on glowbar.Left, which is the thumb centre when it moves left.
                        SkinDesign.cSkinDesign.SetClip(g, glowbar);

                        GraphicsPath pth = new GraphicsPath();
                        pth.AddEllipse(glowbar.Left - glowbar.Width, glowbar.Top, 2 * glowbar.Width, glowbar.Height);
                        PathGradientBrush pgb = new PathGradientBrush(pth);
                        pgb.CenterColor = Color.FromArgb(255, SkinDesign.cSkinDesign.SliderGlowStartColor);
                        pgb.SurroundColors = new Color[] { Color.FromArgb(0, SkinDesign.cSkinDesign.SliderGlowStartColor) };
                        g.FillPath(pgb, pth);

                        g.ResetClip();
                    }
                }
            }
            else
            {
                // Disabled look: same rail geometry with the disabled pens.
                g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset);

                g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset);

                g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset);

                g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 + m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 + m_rail_offset);

                if (m_rail_offset != 0)
                {
                    g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset);

                    g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset);

                    g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset,
                    this.ClientRectangle.Left + half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset);

                    g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 - 1 - m_rail_offset,
                    this.ClientRectangle.Right - half_width,
                    this.ClientRectangle.Height / 2 + 1 - m_rail_offset);
                }

                // Disabled ticks use the same layout without the glow overlay.
                if (m_tick_step > 0)
                {
                    for (int i = m_min; i <= m_max; i = i + m_tick_step)
                    {
                        int tickpmn = GetXFromPosition(i);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledInlineColor, tickpmn, this.ClientRectangle.Height / 3, tickpmn, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor, tickpmn - 1, this.ClientRectangle.Height / 3, tickpmn - 1, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor, tickpmn + 1, this.ClientRectangle.Height / 3, tickpmn + 1, this.ClientRectangle.Height * 2 / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor, tickpmn - 1, this.ClientRectangle.Height / 3, tickpmn + 1, this.ClientRectangle.Height / 3);
                        g.DrawLine(SkinDesign.cSkinDesign.SliderDisabledOutlineColor, tickpmn - 1, this.ClientRectangle.Height * 2 / 3, tickpmn + 1, this.ClientRectangle.Height * 2 / 3);
                    }
                }
            }
        }

        /// <summary>
        /// e.X is relative to the thumb, so adding SliderButton.Left turns it into control client
        /// x. The glow timer started here keeps ticking while the state stays Pressed.
        /// </summary>
        private void SliderButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mButtonState = SliderState.Pressed;
                m_glow_timer.Start();
                SetSliderPositionMouse(SliderButton.Left + e.X);
                this.Invalidate();
            }
        }

        /// <summary>
        /// The state stays None if the pointer left during the press, otherwise becomes Hover.
        /// SetSliderPosition(m_pos) moves the thumb from its free-drag spot to the value's exact x
        /// and undoes any shrink.
        /// </summary>
        private void SliderButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (mButtonState != SliderState.None)
                {
                    mButtonState = SliderState.Hover;
                }
                SetSliderPosition(m_pos);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Drags only while the left button is held after a press on the thumb.
        /// </summary>
        private void SliderButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (mButtonState == SliderState.Pressed)
                {
                    SetSliderPositionMouse(SliderButton.Left + e.X);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Shared by the control and the thumb. Stopping the fade-out first keeps the two fade
        /// timers from alternately changing the same alpha.
        /// </summary>
        private void Slider_MouseEnter(object sender, EventArgs e)
        {
            mButtonState = SliderState.Hover;
            m_glow_fade_out_timer.Stop();
            m_glow_fade_in_timer.Start();
            this.Invalidate();
        }

        /// <summary>
        /// Also shared by both; the fade-in is stopped first for the same reason.
        /// </summary>
        private void Slider_MouseLeave(object sender, EventArgs e)
        {
            mButtonState = SliderState.None;
            m_glow_fade_in_timer.Stop();
            m_glow_fade_out_timer.Start();
            this.Invalidate();
        }

        /// <summary>
        /// Moves the glow trailing point a quarter of the remaining gap toward the button on each
        /// 20 ms tick. Example: a gap of 40 px steps by 10, then 8, then 6, and so on. The quarter
        /// is rounded up, so a small gap still closes and the timer stops once the button is
        /// released and the two points meet.
        /// </summary>
        private void Glow_Tick(object sender, EventArgs e)
        {
            // glowbar is built from the gap before the step, so painting shows the span as it
            // stood at this tick. While Pressed the timer keeps running even with no gap, so the
            // glow resumes as soon as the thumb moves.
            if (mButtonState == SliderState.Pressed || m_strafe_pos_x != m_pos_x)
            {
                if (m_strafe_pos_x < m_pos_x)
                {
                    glowbar = new Rectangle(m_strafe_pos_x, 0, m_pos_x - m_strafe_pos_x, this.ClientRectangle.Height);
                    m_strafe_pos_x += (glowbar.Width + 3) / 4;
                    leftright = true;
                }
                else
                {
                    glowbar = new Rectangle(m_pos_x, 0, m_strafe_pos_x - m_pos_x, this.ClientRectangle.Height);
                    m_strafe_pos_x -= (glowbar.Width + 3) / 4;
                    leftright = false;
                }
            }
            else
            {
                // An empty rectangle makes the width > 2 check in Slider_Paint skip the strafe.
                glowbar = new Rectangle(0,0,0,0);
                m_glow_timer.Stop();
            }

            this.Invalidate();
        }

        private void GlowFadeIn_Tick(object sender, EventArgs e)
        {
            // Clamping to 255 also stops the timer, so the last tick lands exactly on full alpha.
            if ((m_glow_alpha + 30) >= 255)
            {
                m_glow_alpha = 255;
                m_glow_fade_in_timer.Stop();
            }
            else
            { 
                m_glow_alpha = m_glow_alpha + 30;
            }

            this.Invalidate();
        }

        private void GlowFadeOut_Tick(object sender, EventArgs e)
        {
            // Clamping to 0 also stops the timer, so alpha never goes negative.
            if ((m_glow_alpha - 30) <= 0)
            {
                m_glow_alpha = 0;
                m_glow_fade_out_timer.Stop();
            }
            else
            {
                m_glow_alpha = m_glow_alpha - 30;
            }

            this.Invalidate();
        }

        /// <summary>
        /// e.X here is already control client x. Calling the tick handler directly makes the first
        /// step happen at once instead of after 200 ms.
        /// </summary>
        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mButtonState = SliderState.Pressed;
                slider_mouse_down_pos = GetPositionFromX(e.X);
                m_glow_timer.Start();
                m_slider_position_timer.Start();
                SliderPosition_Tick(null, e);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Stops the repeat; the tick handler would also stop it on its next run once the state is
        /// no longer Pressed.
        /// </summary>
        private void Slider_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (mButtonState != SliderState.None)
                {
                    mButtonState = SliderState.Hover;
                }
                m_slider_position_timer.Stop();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Moving while holding updates the target, so the stepping follows the cursor along the
        /// rail.
        /// </summary>
        private void Slider_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (mButtonState == SliderState.Pressed)
                {
                    slider_mouse_down_pos = GetPositionFromX(e.X);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Each tick moves one Step toward the target and does nothing once they are equal.
        /// Example: value 20, Step 10, target 50 gives 30, 40, 50 at 200 ms intervals, then stops
        /// moving.
        /// </summary>
        private void SliderPosition_Tick(object sender, EventArgs e)
        {
            if (mButtonState == SliderState.Pressed)
            {
                if (slider_mouse_down_pos - m_pos > 0)
                {
                    SetSliderPosition(m_pos + m_step);
                }
                else if (slider_mouse_down_pos - m_pos < 0)
                {
                    SetSliderPosition(m_pos - m_step);
                }
            }
            else
            {
                m_slider_position_timer.Stop();
            }

            this.Invalidate();
        }

        /// <summary>
        /// Arrow keys step the value only when not dragging; the clamp in SetSliderPosition stops
        /// at the ends, so value 98 with Step 5 and a right arrow gives 100. The glow timer
        /// animates the trailing point from the old x.
        /// </summary>
        private void SliderButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (mButtonState != SliderState.Pressed)
            {
                if (e.KeyCode == Keys.Left)
                {
                    m_glow_timer.Start();
                    SetSliderPosition(m_pos - m_step);
                    this.Invalidate();
                }
                else if (e.KeyCode == Keys.Right)
                {
                    m_glow_timer.Start();
                    SetSliderPosition(m_pos + m_step);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Only the sign of Delta is read, so each wheel event moves exactly one Step whatever its
        /// size; a negative delta moves toward Min.
        /// </summary>
        private void SliderButton_MouseWheel(object sender, MouseEventArgs e)
        {
            if (mButtonState != SliderState.Pressed)
            {
                if (e.Delta < 0)
                {
                    m_glow_timer.Start();
                    SetSliderPosition(m_pos - m_step);
                    this.Invalidate();
                }
                else if (e.Delta > 0)
                {
                    m_glow_timer.Start();
                    SetSliderPosition(m_pos + m_step);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A new width changes the x of every value, so the thumb is re-placed from m_pos and the
        /// trailing point snapped to it.
        /// </summary>
        private void Slider_Resize(object sender, EventArgs e)
        {
            SetSliderPosition(m_pos);
            m_strafe_pos_x = m_pos_x;
            this.Invalidate();
        }

        /// <summary>
        /// Display state of the slider.
        /// </summary>
        private enum SliderState
        {
            None,
            Hover,
            /// <summary>
            /// Set by a left press on the thumb or rail; a release turns it into Hover and a mouse
            /// leave into None.
            /// </summary>
            Pressed
        };
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the thumb, adds it to Controls and hooks both its handlers and the control's;
        /// MouseEnter and MouseLeave go to the same handlers for both, so the hover glow follows
        /// the pointer over either. The constructor replaces BackColor and MinimumSize afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.SliderButton = new PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // SliderButton
            // 
            this.SliderButton.ProgressAnimationRate = 4;
            this.SliderButton.BackColor = System.Drawing.Color.Transparent;
            this.SliderButton.Text = "";
            this.SliderButton.Location = new System.Drawing.Point(0, 0);
            this.SliderButton.Margin = new System.Windows.Forms.Padding(2);
            this.SliderButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.SliderButton.Name = "SliderButton";
            this.SliderButton.Size = new System.Drawing.Size(8, 24);
            this.SliderButton.TabIndex = 0;
            this.SliderButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SliderButton.MouseLeave += new System.EventHandler(this.Slider_MouseLeave);
            this.SliderButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SliderButton_PreviewKeyDown);
            this.SliderButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SliderButton_MouseMove);
            this.SliderButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SliderButton_MouseDown);
            this.SliderButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SliderButton_MouseUp);
            this.SliderButton.MouseEnter += new System.EventHandler(this.Slider_MouseEnter);
            // 
            // cSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.SliderButton);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(8, 24);
            this.Name = "cSlider";
            this.Size = new System.Drawing.Size(108, 24);
            this.MouseLeave += new System.EventHandler(this.Slider_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Slider_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseDown);
            this.Resize += new System.EventHandler(this.Slider_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseUp);
            this.MouseEnter += new System.EventHandler(this.Slider_MouseEnter);
            this.ResumeLayout(false);
        }

        #endregion

    }

}
