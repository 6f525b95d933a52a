/*
 * Maps an integer Value in the Minimum..Maximum range onto the pixel position of a draggable grip
 * that sits on a track between two arrow buttons, drawn with the cSkinDesign helpers. The
 * background and arrows are pre-rendered into six buffers, one per eScrollBarState, and each paint
 * copies the buffer for the current state and then draws the track highlight and the grip on top.
 * Mouse handlers call UpdateStates to hit-test arrows, grip and track. A 20 ms timer moves the
 * grip in pixel steps while an arrow or the track is held, and dragging moves it directly. Grip
 * moves go through UpdateValue to derive Value, setting Value goes through UpdatePosition to place
 * the grip, and both conversions use GetGripScrollWidth as the pixel span.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SkinDesign;
using PelvoLia.AbstractControl;

namespace PelvoLia.ScrollBar
{
    public partial class cScrollBar : aAbstractControl
    {
        /// <summary>
        /// Each value doubles as an index into m_control_images, so the six members 0 to 5 must
        /// match the six buffers that InitDrawing draws and GetCurrentImage reads.
        /// </summary>
        private enum eScrollBarState
        {
            DISABLED = 0,
            IDLE = 1,
            HOVER_DECREASE_ARROW = 2,
            HOVER_INCREASE_ARROW = 3,
            PRESSED_DECREASE_ARROW = 4,
            PRESSED_INCREASE_ARROW = 5,
        }

        /// <summary>
        /// Unlike eScrollBarState, these values are only assigned, compared and switched on, never
        /// used as buffer indices, because the grip is redrawn live on every paint.
        /// </summary>
        private enum eGripState
        {
            DISABLED = 8,
            IDLE = 9,
            HOVER = 10,
            PRESSED = 11,
        }

        /// <summary>
        /// The maximum possible value for the control.
        /// </summary>
        [Category("ScrollBar"),
         Browsable(true),
         Description("Maximum Value")]
        public int Maximum
        {
            get { return m_maximum; }
            set
            {
                // A maximum below the minimum is raised to the minimum, so the range can shrink to
                // a single value but never invert.
                if (value < m_minimum)
                {
                    value = m_minimum;
                }

                if (m_maximum != value)
                {
                    m_maximum = value;
                    // Re-assigning the current value pushes it back through the Value setter's
                    // clamp. For example, with value 80 and Maximum set to 50, Value becomes 50
                    // and ValueChanged fires. When the value still fits, the setter does nothing,
                    // which is why UpdatePosition is called explicitly on the next line: the grip
                    // position depends on the range as well as the value.
                    Value = m_value;
                    UpdatePosition();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The minimum value possible for the control.
        /// </summary>
        [Category("ScrollBar"),
         Browsable(true),
         Description("Minimum Value")]
        public int Minimum
        {
            get { return m_minimum; }
            // Mirrors Maximum: a minimum above the maximum is lowered to it, and the current value
            // is re-clamped. For example, raising Minimum from 0 to 30 while the value is 10 moves
            // the value to 30 and fires ValueChanged. UpdatePosition runs in every case, because
            // the grip offset depends on the range even when the value stays put.
            set { if (value > m_maximum) { value = m_maximum; } if (m_minimum != value) { m_minimum = value; Value = m_value; UpdatePosition(); Invalidate(); } }
        }

        /// <summary>
        /// The Value represented by the control.
        /// </summary>
        [Category("ScrollBar"),
         Browsable(true),
         Description("Value")]
        public int Value
        {
            get { return m_value; }
            set
            {
                // Out-of-range input is clamped rather than rejected, so the value always stays
                // within Minimum..Maximum.
                if (value < m_minimum)
                {
                    value = m_minimum;
                }
                else if (value > m_maximum)
                {
                    value = m_maximum;
                }

                if (m_value != value)
                {
                    // The grip is moved and ValueChanged is raised only on a real change, with
                    // this as sender and null event arguments. Assigning the current value again
                    // raises nothing.
                    m_value = value; UpdatePosition(); Invalidate(); if (OnValueChanged != null) OnValueChanged(this, null);
                }
            }
        }
        
        /// <summary>
        /// The timer adds this number to the grip's X coordinate on each tick while the track is
        /// held. It is therefore a step in pixels, not in value units.
        /// </summary>
        [Category("ScrollBar"),
         Browsable(true),
         Description("Large Change Value")]
        public int LargeChange
        {
            get { return m_large_change; }
            set { m_large_change = value; Invalidate(); }
        }

        /// <summary>
        /// While an arrow is held, the timer moves the grip by this many pixels per tick.
        /// UpdateValue then derives the value from the new pixel position.
        /// </summary>
        [Category("ScrollBar"),
         Browsable(true),
         Description("Large Change Value")]
        public int SmallChange
        {
            get { return m_small_change; }
            set { m_small_change = value; Invalidate(); }
        }
        
        /// <summary>
        /// Forwards subscriptions to the private OnValueChanged delegate, which both the Value
        /// setter and UpdateValue invoke.
        /// </summary>
        [Category("ScrollBar"),
         Description("Value Changed Event"), Browsable(true)]
        public event EventHandler ValueChanged { add { OnValueChanged += value; } remove { OnValueChanged -= value; } }
        #region Declarations

        /// <summary>
        /// Read by InitializeComponent to choose the designer size, so its value at the time of
        /// Init decides whether the control starts at 200x16 or 16x200.
        /// </summary>
        private bool m_horizontal_mode = true;
        public bool HorizontalMode 
        {
            get
            {
                return m_horizontal_mode;
            }
            set
            {
                if (m_horizontal_mode != value)
                {
                    m_horizontal_mode = value;
                    // Swapping width and height turns a 200x16 bar into a 16x200 one. This happens
                    // before SetUpScrollBar because the rectangles and buffers are computed from
                    // the new ClientRectangle.
                    Size = new Size(Size.Height, Size.Width);
                    SetUpScrollBar();
                    InitDrawing();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The grip's current pixel bounds. Drag and timer code move its X directly, and
        /// UpdatePosition rebuilds it from the value.
        /// </summary>
        private Rectangle gripRectangle;
        /// <summary>
        /// The track between the two arrows. It is the region that hit-testing treats as the bar
        /// and the span within which the grip is clamped.
        /// </summary>
        private Rectangle clickedBarRectangle;
        private Rectangle leftArrowRectangle;
        private Rectangle rightArrowRectangle;

        /// <summary>
        /// Set by UpdateStates when a press lands on the track left or right of the grip. They
        /// drive both the timer's large steps and the glow in DrawBarHighlight.
        /// </summary>
        private bool leftBarClicked = false;
        private bool rightBarClicked = false;

        /// <summary>
        /// One buffer for each eScrollBarState member.
        /// </summary>
        protected const int NUM_BUFFERS = 6;
        /// <summary>
        /// Distance from the grip's left edge to the point where it was grabbed, so dragging keeps
        /// that same point under the cursor instead of snapping the grip's edge to it.
        /// </summary>
        private int gripMouseOffset;
        /// <summary>
        /// Clamped X coordinate of the pressed track point. Large-step timer moves stop once the
        /// grip edge reaches it.
        /// </summary>
        private int trackPosition;
        private eScrollBarState m_scroll_bar_state = eScrollBarState.IDLE;
        private eGripState m_grip_state = eGripState.IDLE;

        private int m_minimum;
        /// <summary>
        /// Starting at 1 keeps the initial range 0..1 non-empty, so GetGripPosition does not divide
        /// by zero before a range is set.
        /// </summary>
        private int m_maximum = 1;
        private int m_value;
        private int m_large_change = 1;
        private int m_small_change = 1;
        /// <summary>
        /// Together with arrowWidth this fixes the pixel layout. For example, a 200 px wide control
        /// leaves 200 - 2*17 - 15 = 151 px of grip travel.
        /// </summary>
        private int gripWidth = 15;
        private int arrowWidth = 17;
        /// <summary>
        /// Drives auto-repeat while an arrow or the track is held. Init sets its interval to 20 ms
        /// and subscribes progressTimer_Tick.
        /// </summary>
        private Timer progressTimer = new Timer();

        /// <summary>
        /// These brushes and pens are shared by every buffer draw. DrawScrollBarBuffer resets their
        /// colors and widths on each call, so one state's colors never leak into another state's
        /// buffer.
        /// </summary>
        private SolidBrush fill_color = new SolidBrush(Color.White);
        private Pen line_color = new Pen(Color.White);
        private Pen highlight_line_color = new Pen(Color.White);
        private Pen pressed_line_color = new Pen(Color.White);
        /// <summary>
        /// Reused point arrays that DrawScrollBarBuffer overwrites for each buffer.
        /// </summary>
        private Point[] triangle_decrease = new Point[3];
        private Point[] triangle_increase = new Point[3];

        private EventHandler OnValueChanged;
        
        #endregion

        protected override void Init(bool first_call)
        {
            // The base is always called with false, whatever this call received.
            base.Init(false);
            // Runs on every Init, so each call resets Size to the designer size for the current
            // orientation.
            InitializeComponent();

            MinimumSize = new Size(16, 16);
            this.Text = "ScrollBar";

            // Only Init once.
            if (first_call)
            {
                // SetUpScrollBar must precede InitDrawing, because the buffers draw the arrows at
                // the rectangles it computes.
                SetUpScrollBar();
                InitDrawing();

                progressTimer.Interval = 20;
                progressTimer.Tick += new EventHandler(progressTimer_Tick);

                MouseLeave += new EventHandler(ScrollBar_MouseLeave);
                MouseEnter += new EventHandler(ScrollBar_MouseEnter);
                MouseMove += new MouseEventHandler(ScrollBar_MouseMove);
                MouseDown += new MouseEventHandler(ScrollBar_MouseDown);
                MouseUp += new MouseEventHandler(ScrollBar_MouseUp);
            }
        }

        private void SetUpScrollBar()
        {
            // Rectangles are built only in horizontal mode. Otherwise they keep their previous
            // values.
            if (m_horizontal_mode)
            {
                // For a 200x16 client area this gives left arrow (0,0,17,16), right arrow
                // (183,0,17,16) and track (17,0,166,16). Math.Max keeps the track width at 0 for
                // controls narrower than 34 px.
                leftArrowRectangle =
                    new Rectangle(ClientRectangle.X, ClientRectangle.Y, arrowWidth, ClientRectangle.Height);
                rightArrowRectangle =
                    new Rectangle(ClientRectangle.Right - arrowWidth, ClientRectangle.Y, arrowWidth, ClientRectangle.Height);
                // The track spans exactly the space between the arrows.
                clickedBarRectangle =
                    new Rectangle(ClientRectangle.Left + arrowWidth, ClientRectangle.Top, Math.Max(0, ClientRectangle.Width - 2*arrowWidth), ClientRectangle.Height);
                // The grip is placed after the track because UpdatePosition offsets it from the
                // track's left edge and takes the track's height.
                UpdatePosition();
            }
        }

        protected void InitDrawing()
        {
            // Check the number of buffers and allocate.
            int count = NUM_BUFFERS - m_control_images.Count;
            AllocateBuffer(count);

            // All six state images are redrawn at the current size, so any state can be shown
            // later without drawing at paint time.
            DrawScrollBarBuffer(eScrollBarState.DISABLED);
            DrawScrollBarBuffer(eScrollBarState.IDLE);
            DrawScrollBarBuffer(eScrollBarState.HOVER_DECREASE_ARROW);
            DrawScrollBarBuffer(eScrollBarState.HOVER_INCREASE_ARROW);
            DrawScrollBarBuffer(eScrollBarState.PRESSED_DECREASE_ARROW);
            DrawScrollBarBuffer(eScrollBarState.PRESSED_INCREASE_ARROW);
        }

        private void DrawBarHighlight(Graphics g, Rectangle client)
        {
            // Draws nothing unless a track press is in progress, so plain hovering never shows a
            // glow.
            if (leftBarClicked || rightBarClicked)
            {
                Rectangle highlight = clickedBarRectangle;
                if (m_horizontal_mode)
                {
                    if (leftBarClicked)
                    {
                        // The glow runs from the track's left edge to 2 px past the grip's left
                        // edge. The overlap sits under the grip, which is painted afterwards.
                        highlight.Width = gripRectangle.Left - highlight.Left + 2;
                        highlight.Height += 1;
                        cSkinDesign.DrawSimpleGlow(g, highlight, cSkinDesign.PanelGlowStartColor, cSkinDesign.PanelGlowStopColor, 0, null, 255);
                    }
                    else if (rightBarClicked)
                    {
                        // Width is taken from the track's right edge before X is moved to the
                        // grip's right edge, so the glow covers the track right of the grip plus 2
                        // px.
                        highlight.Width = highlight.Right - gripRectangle.Right + 2;
                        highlight.Height += 1;
                        highlight.X = gripRectangle.Right;
                        cSkinDesign.DrawSimpleGlow(g, highlight, cSkinDesign.PanelGlowStartColor, cSkinDesign.PanelGlowStopColor, 0, null, 255);
                    }
                }
            }
        }

        private void DrawGripBar(Graphics g, Rectangle client)
        {
            // Shrinks the base fill by 1 px in each dimension before the layered skin drawing is
            // applied over the full rectangle.
            Rectangle client_1 = client;
            client_1.Width -= 1;
            client_1.Height -= 1;
            g.FillRectangle(cSkinDesign.PanelBaseStartColor, client_1);

            byte base_alpha = 127;
            byte hi_alpha = 150;
            byte hi_gradient = 12;

            switch (m_grip_state)
            {
                case eGripState.DISABLED:
                    cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                    cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                              hi_alpha, hi_gradient);
                    cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonDisabledOutlineColor, 2, null);
                    cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonDisabledInlineColor, 2, null);
                    break;
                case eGripState.IDLE:
                    cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                    cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                              hi_alpha, hi_gradient);
                    cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineColor, 2, null);
                    break;
                case eGripState.HOVER:
                    cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                    cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                              hi_alpha, hi_gradient);
                    cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                    cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlineHighlightColor, 2, null);
                    break;
                // The pressed look uses a stronger base (204 instead of 127) and a weaker
                // highlight (60 instead of 150) than the other states.
                case eGripState.PRESSED:
                    base_alpha = 204;
                    hi_alpha = 60;
                    hi_gradient = 12;
                    cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                    cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                              hi_alpha, hi_gradient);
                    cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                    cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlinePressedColor, 2, null);
                    break;
            }
        }

        private void DrawScrollBarBuffer(eScrollBarState state)
        {
            // Uses the state value as the buffer index, which is why eScrollBarState runs from 0
            // to 5.
            Graphics g = m_control_images[(int) state].Graphics;
            
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // The whole client area is cleared first, so a buffer redrawn after a resize keeps
            // nothing from its old contents.
            g.FillRectangle(cSkinDesign.PanelBaseStartColor, ClientRectangle);

            byte base_alpha = 127;
            byte hi_alpha = 45;
            byte hi_gradient = 5;

            if (state == eScrollBarState.DISABLED)
            {
                cSkinDesign.DrawBackground(g, ClientRectangle, cSkinDesign.TitleBaseStartColor, cSkinDesign.TitleBaseStopColor, 0, null, base_alpha);
                cSkinDesign.DrawHighlight(g, ClientRectangle, cSkinDesign.TitleHighlightStartColor, cSkinDesign.TitleHighlightStopColor, 0, null,
                                          hi_alpha, hi_gradient);
                cSkinDesign.DrawOutline(g, ClientRectangle, cSkinDesign.TitleDisabledOutlineColor, 0, null);
            }
            else
            {
                cSkinDesign.DrawBackground(g, ClientRectangle, cSkinDesign.TitleBaseStartColor, cSkinDesign.TitleBaseStopColor, 0, null, base_alpha);
                cSkinDesign.DrawHighlight(g, ClientRectangle, cSkinDesign.TitleHighlightStartColor, cSkinDesign.TitleHighlightStopColor, 0, null,
                                          hi_alpha, hi_gradient);
                cSkinDesign.DrawOutline(g, ClientRectangle, cSkinDesign.TitleOutlineColor, 0, null);
            }

            // The background pass used lighter alpha values (45 and 5). These reset them for the
            // arrow buttons.
            base_alpha = 127;
            hi_alpha = 150;
            hi_gradient = 12;

            // Only the disabled state changes the arrow colors. All enabled states share the text
            // and inline colors and differ only in outlines and pen choice.
            if (state == eScrollBarState.DISABLED)
            {
                fill_color.Color = cSkinDesign.ButtonDisabledTextColor.Color;
                line_color.Color = cSkinDesign.ButtonDisabledInlineColor.Color;
                highlight_line_color.Color = cSkinDesign.ButtonDisabledInlineColor.Color;
                pressed_line_color.Color = cSkinDesign.ButtonDisabledInlineColor.Color;
            }
            else
            {
                fill_color.Color = cSkinDesign.ButtonTextColor.Color;
                line_color.Color = cSkinDesign.ButtonInlineColor.Color;
                highlight_line_color.Color = cSkinDesign.ButtonInlineHighlightColor.Color;
                pressed_line_color.Color = cSkinDesign.ButtonInlinePressedColor.Color;
            }

            highlight_line_color.Width = 1.75f;
            pressed_line_color.Width = 1.5f;
            line_color.Width = 1.5f;

            if (m_horizontal_mode)
            {
                #region Decrease Arrow (left)

                // For the left arrow (0,0,17,16), shrinking by 4 px per side gives (4,4,9,8), and
                // the 1 px shift makes it (3,4,9,8). The triangle is (12,4), (3,8), (12,12),
                // pointing left.
                Rectangle client = leftArrowRectangle;
                Rectangle client_1 = client;
                client_1.Inflate(-4, -4);
                client_1.Offset(-1, 0);

                triangle_decrease[0].X = client_1.X + client_1.Width;
                triangle_decrease[0].Y = client_1.Y;
                triangle_decrease[1].X = client_1.X;
                triangle_decrease[1].Y = client_1.Y + client_1.Height / 2;
                triangle_decrease[2].X = client_1.X + client_1.Width;
                triangle_decrease[2].Y = client_1.Y + client_1.Height;

                switch (state)
                {
                    case eScrollBarState.DISABLED:
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonDisabledOutlineColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonDisabledInlineColor, 2, null);
                        g.FillPolygon(fill_color, triangle_decrease);
                        g.DrawPolygon(line_color, triangle_decrease);
                        break;

                    // Hovering or pressing the opposite arrow leaves this arrow in its idle look,
                    // so each arrow shows only its own hover or press.
                    case eScrollBarState.IDLE:
                    case eScrollBarState.HOVER_INCREASE_ARROW:
                    case eScrollBarState.PRESSED_INCREASE_ARROW:
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlineColor, 2, null);
                        g.FillPolygon(fill_color, triangle_decrease);
                        g.DrawPolygon(line_color, triangle_decrease);
                        break;

                    case eScrollBarState.HOVER_DECREASE_ARROW:
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlineHighlightColor, 2, null);
                        g.FillPolygon(fill_color, triangle_decrease);
                        g.DrawPolygon(highlight_line_color, triangle_decrease);
                        break;

                    case eScrollBarState.PRESSED_DECREASE_ARROW:
                        // Changing these locals here also affects the right-arrow block that
                        // follows. In this state, however, that block takes the idle branch, which
                        // uses the same values.
                        base_alpha = 204;
                        hi_alpha = 60;
                        hi_gradient = 12;
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlinePressedColor, 2, null);
                        g.FillPolygon(fill_color, triangle_decrease);
                        g.DrawPolygon(pressed_line_color, triangle_decrease);
                        break;
                }
                #endregion

                #region Increase Arrow (right)

                // For the right arrow (183,0,17,16), shrinking gives (187,4,9,8), and the 1 px
                // shift makes it (188,4,9,8). The triangle is (188,4), (197,8), (188,12), pointing
                // right.
                client = rightArrowRectangle;
                client_1 = client;
                client_1.Inflate(-4, -4);
                client_1.Offset(1, 0);

                triangle_increase[0].X = client_1.X;
                triangle_increase[0].Y = client_1.Y;
                triangle_increase[1].X = client_1.X + client_1.Width;
                triangle_increase[1].Y = client_1.Y + client_1.Height / 2;
                triangle_increase[2].X = client_1.X;
                triangle_increase[2].Y = client_1.Y + client_1.Height;


                switch (state)
                {
                    case eScrollBarState.DISABLED:
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonDisabledOutlineColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonDisabledInlineColor, 2, null);
                        g.FillPolygon(fill_color, triangle_increase);
                        g.DrawPolygon(line_color, triangle_increase);
                        break;

                    case eScrollBarState.IDLE:
                    case eScrollBarState.HOVER_DECREASE_ARROW:
                    case eScrollBarState.PRESSED_DECREASE_ARROW:
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlineColor, 2, null);
                        g.FillPolygon(fill_color, triangle_increase);
                        g.DrawPolygon(line_color, triangle_increase);
                        break;

                    case eScrollBarState.HOVER_INCREASE_ARROW:
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlineHighlightColor, 2, null);
                        g.FillPolygon(fill_color, triangle_increase);
                        g.DrawPolygon(highlight_line_color, triangle_increase);
                        break;

                    case eScrollBarState.PRESSED_INCREASE_ARROW:
                        base_alpha = 204;
                        hi_alpha = 60;
                        hi_gradient = 12;
                        cSkinDesign.DrawBackground(g, client, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 2, null, base_alpha);
                        cSkinDesign.DrawHighlight(g, client, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 2, null,
                                                  hi_alpha, hi_gradient);
                        cSkinDesign.DrawOutline(g, client, cSkinDesign.ButtonOutlineHighlightColor, 2, null);
                        cSkinDesign.DrawInline(g, client, cSkinDesign.ButtonInlinePressedColor, 2, null);
                        g.FillPolygon(fill_color, triangle_increase);
                        g.DrawPolygon(pressed_line_color, triangle_increase);
                        break;
                }
                #endregion
            }
            
            
        }

        protected BufferedGraphics GetCurrentImage()
        {
            try
            {
                if (Enabled)
                {
                    // A disabled control always shows the disabled buffer, whatever state was last
                    // recorded.
                    return m_control_images[(int)m_scroll_bar_state];
                }
                else
                {
                    return m_control_images[(int)eScrollBarState.DISABLED];
                }
            }
            catch { return null; }
        }

        protected override void PaintControl(Graphics g)
        {
            BufferedGraphics buffer = GetCurrentImage();

            if (buffer == null)
            {
                return;
            }

            // The cached background and arrows go down first. The highlight and grip are drawn
            // live on top because they move without the buffers being redrawn.
            buffer.Render(g);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            DrawBarHighlight(g, ClientRectangle);
            // The grip is drawn last so it covers the 2 px overlap of the track glow.
            DrawGripBar(g, gripRectangle);
        }

        protected override void ResizeControl()
        {
            // The buffers hold images at the old size, so a resize rebuilds the rectangles and
            // then redraws all six.
            SetUpScrollBar();
            InitDrawing();
        }

        private void UpdateStates(Point location, bool pressed)
        {
            if (Enabled)
            {
                // Every call starts from idle with no track press, so only the branch that matches
                // the location sets any state.
                m_grip_state = eGripState.IDLE;
                m_scroll_bar_state = eScrollBarState.IDLE;
                leftBarClicked = false;
                rightBarClicked = false;

                if (pressed == true)
                {
                    // Hit-tests in priority order: arrows, then grip, then track. An arrow press
                    // returns at once, leaving the grip idle.
                    if (leftArrowRectangle.Contains(location))
                    {
                        m_scroll_bar_state = eScrollBarState.PRESSED_DECREASE_ARROW;
                        return;
                    }
                    else if (rightArrowRectangle.Contains(location))
                    {
                        m_scroll_bar_state = eScrollBarState.PRESSED_INCREASE_ARROW;
                        return;
                    }
                    else if (gripRectangle.Contains(location))
                    {
                        m_grip_state = eGripState.PRESSED;
                    }
                    else if (clickedBarRectangle.Contains(location))
                    {
                        // The clamp keeps trackPosition inside the track. The location is then
                        // compared with both grip edges, so a press directly on the grip's column
                        // sets neither flag.
                        this.trackPosition = location.X;
                        if (this.trackPosition < clickedBarRectangle.Left)
                        {
                            this.trackPosition = clickedBarRectangle.Left;
                        }
                        else if (this.trackPosition > clickedBarRectangle.Right)
                        {
                            this.trackPosition = clickedBarRectangle.Right;
                        }

                        if (this.trackPosition < this.gripRectangle.Left)
                        {
                            this.leftBarClicked = true;
                        }

                        if (this.trackPosition > this.gripRectangle.Right)
                        {
                            this.rightBarClicked = true;
                        }
                        m_grip_state = eGripState.IDLE;
                    }
                    // Grip and track presses both leave the bar buffer idle, because those presses
                    // are shown by the grip and the glow rather than by a separate buffer.
                    m_scroll_bar_state = eScrollBarState.IDLE;
                    return;
                }
                else
                {
                    // Hover testing does not check the track, so hovering there only returns the
                    // grip to idle.
                    if (leftArrowRectangle.Contains(location))
                    {
                        m_scroll_bar_state = eScrollBarState.HOVER_DECREASE_ARROW;
                        return;
                    }
                    else if (rightArrowRectangle.Contains(location))
                    {
                        m_scroll_bar_state = eScrollBarState.HOVER_INCREASE_ARROW;
                        return;
                    }
                    else if (gripRectangle.Contains(location))
                    {
                        m_grip_state = eGripState.HOVER;
                    }
                    else
                    {
                        m_grip_state = eGripState.IDLE;
                    }
                    m_scroll_bar_state = eScrollBarState.IDLE;
                    return;
                }
            }
            else
            {
                // When disabled, every state goes to disabled and any track press is cleared.
                m_grip_state = eGripState.DISABLED;
                m_scroll_bar_state = eScrollBarState.DISABLED;
                leftBarClicked = false;
                rightBarClicked = false;
            }
        }

        /// <summary>
        /// Converts the grip's pixel offset into a value. With a 200 px control the grip moves over
        /// 151 px, so with range 0 to 100 an offset of 151 gives 0 + 151 * 100 / 151 = 100.
        /// </summary>
        private void UpdateValue()
        {
            // The grip's left edge relative to the track's left edge is the pixel offset that gets
            // scaled into the value range.
            int scroll_pos = this.gripRectangle.Left - this.clickedBarRectangle.Left;
            int value = 0;
            try
            {
                // When GetGripScrollWidth is 0 the division throws, the exception is swallowed,
                // and value stays 0. The clamp below then turns that 0 into Minimum or Maximum
                // when 0 lies outside the range.
                value = Minimum + scroll_pos * (Maximum - Minimum) / this.GetGripScrollWidth();
            }
            catch { }

            if (value < Minimum)
            {
                value = Minimum;
            }
            else if (value > Maximum)
            {
                value = Maximum;
            }

            // Writes the field directly instead of using Value, because the grip is already at the
            // dragged pixel and UpdatePosition would snap it to the rounded value's position.
            if (m_value != value)
            {
                m_value = value;
                if (OnValueChanged != null)
                {
                    OnValueChanged(this, null);
                }
            }
        }

        private void UpdatePosition()
        {
            // Rebuilt from the value and the track, so any pixel position left by dragging or the
            // timer is replaced by the position derived from the value.
            gripRectangle =
                new Rectangle(clickedBarRectangle.Left + GetGripPosition(), clickedBarRectangle.Top, gripWidth, clickedBarRectangle.Height);
        }

        /// <summary>
        /// This is the inverse of UpdateValue. Value 50 in 0 to 100 on 151 px gives 50 * 151 / 100
        /// = 75 px. Integer division rounds toward zero.
        /// </summary>
        private int GetGripPosition()
        {
            int grip_pos = 0;
            try
            {
                // A range where Maximum equals Minimum makes the division throw. The exception is
                // swallowed and the grip sits at the track's left edge.
                grip_pos = (m_value - m_minimum) * GetGripScrollWidth() / (Maximum - m_minimum);
            }
            catch { }
            return grip_pos;
        }

        /// <summary>
        /// Shared by UpdateValue and GetGripPosition, so the two conversions use the same pixel
        /// span.
        /// </summary>
        private int GetGripScrollWidth()
        {
            // The grip's left edge moves over the track minus the grip, for example 200 - 34 - 15
            // = 151. A control narrower than 49 px gives 0, not a negative width.
            int width = ClientRectangle.Width - 2*arrowWidth - gripWidth;
            if (width < 0)
            {
                return 0;
            }
            return width;
        }

        private void ScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit-testing runs first, and the resulting states decide whether this press starts a
            // drag, an arrow repeat or a track repeat.
            UpdateStates(e.Location, true);
            if (m_grip_state == eGripState.PRESSED)
            {
                // For example, a grip at X 60 pressed at X 65 stores 5. Later moves then place the
                // grip at the mouse X minus 5.
                this.gripMouseOffset = e.Location.X - this.gripRectangle.Left;
            }
            else if (m_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW ||
                     m_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW)
            {
                // Only the timer moves the grip for arrow presses. A press produces no immediate
                // step, and the first move comes after 20 ms.
                progressTimer.Start();
            }
            else if (leftBarClicked || rightBarClicked)
            {
                this.progressTimer.Start();
            }
            Invalidate();
        }

        private void ScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            // The states are saved before UpdateStates resets them, otherwise the release could
            // not tell which press it ends.
            eGripState tmp_grip_state = m_grip_state;
            eScrollBarState tmp_scroll_bar_state = m_scroll_bar_state;
            bool tmp_left_bar_clicked = leftBarClicked;
            bool tmp_right_bar_clicked = rightBarClicked;
            
            UpdateStates(e.Location, false);

            if (tmp_grip_state == eGripState.PRESSED)
            {
                // Applies the release point with the same clamp as MouseMove, so a release outside
                // the track leaves the grip at the track edge.
                int left = e.Location.X - gripMouseOffset;
                int right = left + gripWidth;
                if (right > clickedBarRectangle.Right)
                {
                    gripRectangle.X = clickedBarRectangle.Right - gripWidth;
                }
                else if (left < clickedBarRectangle.Left)
                {
                    gripRectangle.X = clickedBarRectangle.Left;
                }
                else
                {
                    gripRectangle.X = left;
                }
                UpdateValue();
            }
            else if (tmp_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW ||
                     tmp_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW)
            {
                // Stopping the timer here is what ends arrow or track auto-repeat on release.
                progressTimer.Stop();
            }
            else if (tmp_left_bar_clicked || tmp_right_bar_clicked)
            {
                this.progressTimer.Stop();
            }
            Invalidate();
        }

        private void ScrollBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_grip_state == eGripState.PRESSED)
            {
                // For a track (17,0,166,16) and a 15 px grip, left values past 168 are pinned to
                // 168 and those below 17 to 17.
                int left = e.Location.X - gripMouseOffset;
                int right = left + gripWidth;
                if (right > clickedBarRectangle.Right)
                {
                    gripRectangle.X = clickedBarRectangle.Right - gripWidth;
                }
                else if (left < clickedBarRectangle.Left)
                {
                    gripRectangle.X = clickedBarRectangle.Left;
                }
                else
                {
                    gripRectangle.X = left;
                }
                // The value is derived from the dragged pixel position, and the grip is not
                // snapped back, so it follows the mouse smoothly.
                UpdateValue();
                Invalidate();
            }
            else if (m_scroll_bar_state != eScrollBarState.PRESSED_DECREASE_ARROW &&
                     m_scroll_bar_state != eScrollBarState.PRESSED_INCREASE_ARROW)
            {
                if (leftBarClicked || rightBarClicked)
                {
                    // Updates the repeat target as the cursor moves, clamped to the track, so
                    // track repeats head toward the current mouse X rather than the original press
                    // point.
                    trackPosition = e.Location.X;
                    if (trackPosition < clickedBarRectangle.Left)
                    {
                        trackPosition = clickedBarRectangle.Left;
                        return;
                    }
                    else if (trackPosition > clickedBarRectangle.Right)
                    {
                        trackPosition = clickedBarRectangle.Right;
                        return;
                    }
                }
                else
                {
                    // Without a press, moves refresh the hover states for the arrows and grip.
                    UpdateStates(e.Location, false);
                    Invalidate();
                }
            }
        }

        private void ScrollBar_MouseLeave(object sender, EventArgs e)
        {
            // Clears every press and hover state. Timer ticks that still arrive find no pressed
            // state and only repaint.
            m_grip_state = eGripState.IDLE;
            m_scroll_bar_state = eScrollBarState.IDLE;
            leftBarClicked = false;
            rightBarClicked = false;
            Invalidate();
        }

        private void ScrollBar_MouseEnter(object sender, EventArgs e)
        {
            m_grip_state = eGripState.IDLE;
            m_scroll_bar_state = eScrollBarState.IDLE;
            leftBarClicked = false;
            rightBarClicked = false;
            Invalidate();
        }

        private void progressTimer_Tick(object sender, EventArgs myEventArgs)
        {

            // The grip moves right by SmallChange pixels per tick, is clamped to the track's right
            // edge, and stops once it touches that edge.
            if (m_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW &&
                this.gripRectangle.Right < this.clickedBarRectangle.Right)
            {
                this.gripRectangle.X += m_small_change;
                if (this.gripRectangle.Right > this.clickedBarRectangle.Right)
                {
                    this.gripRectangle.X = this.clickedBarRectangle.Right - this.gripWidth;
                }
                this.UpdateValue();
            }
            else if (m_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW &&
                this.gripRectangle.Left > this.clickedBarRectangle.Left)
            {
                this.gripRectangle.X -= m_small_change;
                if (this.gripRectangle.Left < this.clickedBarRectangle.Left)
                {
                    this.gripRectangle.X = this.clickedBarRectangle.Left;
                }
                this.UpdateValue();
            }
            else if (this.rightBarClicked &&
                     this.gripRectangle.Right < this.trackPosition)
            {
                // Large steps move the grip toward the pressed point. For example, with the grip's
                // right edge at 65, trackPosition 70 and LargeChange 10, X grows by 10 and the
                // right edge would reach 75, so it is pulled back to 70. The next tick fails the
                // test and the grip stops.
                this.gripRectangle.X += m_large_change;
                if (this.gripRectangle.Right > this.trackPosition)
                {
                    this.gripRectangle.X = this.trackPosition - this.gripWidth;
                }
                this.UpdateValue();
            }
            else if (this.leftBarClicked &&
                     this.gripRectangle.Left > this.trackPosition)
            {
                // Mirrors the right-side case: the grip's left edge stops exactly at the pressed
                // point.
                this.gripRectangle.X -= m_large_change;
                if (this.gripRectangle.Left < this.trackPosition)
                {
                    this.gripRectangle.X = this.trackPosition;
                }
                this.UpdateValue();
            }
            // Repaints on every tick, even when no branch moved the grip.
            this.Invalidate();
        }
    }
}
