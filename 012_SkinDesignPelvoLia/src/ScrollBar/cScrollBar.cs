/*
 * Draws and drives a skinned horizontal scroll bar made of two arrow buttons, a track between them
 * and a fixed-width grip. InitDrawing paints six backgrounds into the base class's image buffers,
 * one per scroll-bar state. Each paint renders the buffer that matches the current state and then
 * draws the track glow and the grip live on top. Mouse handlers feed UpdateStates, which sorts the
 * pointer into arrow, grip or track hits, and a 20 ms timer moves the grip for as long as an arrow
 * or the track stays pressed. UpdatePosition turns the value into a grip pixel position, and
 * UpdateValue turns a grip pixel position back into the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkinDesign.PelvoLia.AbstractControl;

namespace SkinDesign.PelvoLia.ScrollBar
{
   public class cScrollBar : aAbstractControl
   {
      /// <summary>
      /// One buffer per eScrollBarState member, indexed by the enum's integer value, so the enum
      /// order and this count must stay in step.
      /// </summary>
      protected const int NUM_BUFFERS = 6;
      /// <summary>
      /// Fixed grip length in pixels; the grip does not grow or shrink with the range.
      /// </summary>
      private const int gripWidth = 15;
      /// <summary>
      /// Width of each arrow button; the track starts and ends this many pixels inside the client
      /// edges.
      /// </summary>
      private const int arrowWidth = 17;
      private int m_maximum = 1;
      private int m_large_change = 1;
      private int m_small_change = 1;
      private bool m_horizontal_mode = true;
      /// <summary>
      /// Selects which cached background is rendered, and which arrow action the timer performs.
      /// </summary>
      private eScrollBarState m_scroll_bar_state = eScrollBarState.IDLE;

      /// <summary>
      /// Tracked apart from the bar state because the grip is drawn live rather than taken from a
      /// cached buffer.
      /// </summary>
      private eGripState m_grip_state = eGripState.IDLE;
      private Rectangle gripRectangle = new Rectangle();
      /// <summary>
      /// The track between the two arrows. It is both the hit area for paging and the range that
      /// clamps the grip.
      /// </summary>
      private Rectangle clickedBarRectangle = new Rectangle();
      private Rectangle leftArrowRectangle = new Rectangle();
      private Rectangle rightArrowRectangle = new Rectangle();

      private SolidBrush fill_color = new SolidBrush(Color.White);
      private Pen line_color = new Pen(Color.White);
      private Pen highlight_line_color = new Pen(Color.White);
      private Pen pressed_line_color = new Pen(Color.White);

      /// <summary>
      /// Point arrays reused for the arrow triangles; they are refilled every time a buffer is
      /// redrawn.
      /// </summary>
      private readonly Point[] triangle_decrease = new Point[3];
      private readonly Point[] triangle_increase = new Point[3];

      /// <summary>
      /// Repeats arrow and track steps while the mouse button is held; the interval is set in Init.
      /// </summary>
      private Timer progressTimer = new Timer();

      /// <summary>
      /// Set when a press lands on the track to the left or right of the grip; while one is set,
      /// each timer tick pages the grip toward trackPosition.
      /// </summary>
      private bool leftBarClicked = false;
      private bool rightBarClicked = false;

      /// <summary>
      /// Distance from the grip's left edge to the pointer at the moment of the press, so dragging
      /// keeps the same point of the grip under the cursor.
      /// </summary>
      private int gripMouseOffset = 0;
      /// <summary>
      /// Clamped x coordinate of the last press or drag on the track; paging stops once the grip
      /// reaches it.
      /// </summary>
      private int trackPosition = 0;

      private enum eGripState
      {
         DISABLED, IDLE, HOVER, PRESSED
      }

      private enum eScrollBarState
      {
         DISABLED, IDLE, HOVER_DECREASE_ARROW, HOVER_INCREASE_ARROW, PRESSED_DECREASE_ARROW, PRESSED_INCREASE_ARROW
      }

      /// <summary>
      /// When the orientation changes, width and height are swapped (200x16 becomes 16x200), then
      /// the layout and every cached state image are rebuilt.
      /// </summary>
      public bool HorizontalMode
      {
         get { return m_horizontal_mode; }
         set
         {
            if (m_horizontal_mode != value)
            {
               m_horizontal_mode = value;
               // Swap the size around
               Size = new Size(Size.Height, Size.Width);
               SetUpScrollBar();
               InitDrawing();
               Invalidate();
            }
         }
      }

      private int m_minimum = 0;
      private int m_value = 0;

      /// <summary>
      /// Clamps the value into Minimum..Maximum before comparing it, so with a range of 0..100
      /// setting 150 stores 100. The grip moves, and ValueChanged fires with null event args, only
      /// when the stored value actually changes.
      /// </summary>
      [Category("ScrollBar")]
      [Browsable(true)]
      [Description("Value")]
      public int Value
      {
         get { return m_value; }
         set
         {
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
               m_value = value;
               UpdatePosition();
               Invalidate();
               // Send Event
               if (OnValueChanged != null)
               {
                  OnValueChanged(this, null);
               }
            }
         }
      }

      /// <summary>
      /// Cannot drop below Minimum. Assigning Value again re-clamps the current value into the new
      /// range, which can raise ValueChanged before the grip is placed again.
      /// </summary>
      [Category("ScrollBar")]
      [Browsable(true)]
      [Description("Maximum Value")]
      public int Maximum
      {
         get { return m_maximum; }
         set
         {
            if (value < m_minimum)
            {
               value = m_minimum;
            }

            if (m_maximum != value)
            {
               m_maximum = value;
               Value = m_value;
               UpdatePosition();
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Cannot rise above Maximum. Like Maximum, it re-clamps the current value through the Value
      /// setter, so shrinking the range can move the value and raise the event.
      /// </summary>
      [Category("ScrollBar")]
      [Browsable(true)]
      [Description("Minimum Value")]
      public int Minimum
      {
         get { return m_minimum; }
         set
         {
            if (value > m_maximum)
            {
               value = m_maximum;
            }

            if (m_minimum != value)
            {
               m_minimum = value;
               Value = m_value;
               UpdatePosition();
               Invalidate();
            }
         }
      }
      /// <summary>
      /// Number of pixels the grip moves per timer tick while the track is held. It is stored as
      /// given, with no clamping.
      /// </summary>
      [Category("ScrollBar")]
      [Browsable(true)]
      [Description("Large Change Value")]
      public int LargeChange
      {
         get { return m_large_change; }
         set
         {
            m_large_change = value;
            Invalidate();
         }
      }

      /// <summary>
      /// Number of pixels the grip moves per timer tick while an arrow is held, so the step is in
      /// pixels rather than in value units.
      /// </summary>
      [Category("ScrollBar")]
      [Browsable(true)]
      [Description("Large Change Value")]
      public int SmallChange
      {
         get { return m_small_change; }
         set
         {
            m_small_change = value;
            Invalidate();
         }
      }

      /// <summary>
      /// To keep track to assigned eventhandlers
      /// </summary>
      private EventHandler OnValueChanged;

      /// <summary>
      /// The explicit accessors store handlers in the OnValueChanged delegate, which the Value
      /// setter and UpdateValue invoke directly.
      /// </summary>
      [Category("ScrollBar")]
      [Browsable(true)]
      [Description("Value Changed Event")]
      public event EventHandler ValueChanged
      {
         add
         {
            OnValueChanged += value;
         }

         remove
         {
            OnValueChanged -= value;
         }
      }


      /// <summary>
      /// Runs on every Init, so each call resets Size to the default for the current orientation:
      /// 200x16 when horizontal, 16x200 when vertical.
      /// </summary>
      private void InitializeComponent()
      {
         SuspendLayout();
         Name = "cScrollBar";
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         MinimumSize = new System.Drawing.Size(16, 16);
         if (m_horizontal_mode)
         {
            Size = new System.Drawing.Size(200, 16);
         }
         else
         {
            Size = new System.Drawing.Size(16, 200);
         }
         Text = "ScrollBar";
         ResumeLayout(false);
      }

      /// <summary>
      /// first_call guards the one-time work. Running it again would attach the mouse and Tick
      /// handlers a second time, so each of them would fire twice.
      /// </summary>
      protected override void Init(bool first_call)
      {
         base.Init(false);
         InitializeComponent();
         if (first_call)
         {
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

      /// <summary>
      /// Places the arrows at both ends and the track between them, with the track width floored at
      /// 0. For a client 200 px wide, the track starts at X 17 and is 166 px wide. The grip is then
      /// placed from the current value. Only horizontal mode sets these rectangles here.
      /// </summary>
      private void SetUpScrollBar()
      {
         if (m_horizontal_mode)
         {
            leftArrowRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y, arrowWidth, ClientRectangle.Height);
            rightArrowRectangle = new Rectangle(ClientRectangle.Right - arrowWidth, ClientRectangle.Y, arrowWidth, ClientRectangle.Height);
            clickedBarRectangle = new Rectangle(ClientRectangle.Left + arrowWidth, ClientRectangle.Top, Math.Max(0, ClientRectangle.Width - (2 * arrowWidth)), ClientRectangle.Height);

            UpdatePosition();
         }
      }

      /// <summary>
      /// Paints the cached background for one state: the panel fill, the bar frame, then both arrow
      /// buttons. Each triangle is outlined with a pen chosen by whether its arrow is hovered,
      /// pressed or neither. Returns quietly if the buffer for that state has not been allocated
      /// yet.
      /// </summary>
      private void DrawScrollBarBuffer(eScrollBarState state)
      {
         if ((int)state >= m_control_images.Count)
         {
            return;
         }
         if (m_control_images[(int)state] == null)
         {
            return;
         }
         Graphics g = m_control_images[(int)state].Graphics;
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

         g.FillRectangle((new SolidBrush(cSkinDesign.CurrentSkin.PanelDesignNormal.BackgroundStartColor)), ClientRectangle);

         cSkinDesign.cControlColourDesign colour_design_scroll_bar;
         if (state == eScrollBarState.DISABLED)
         {
            colour_design_scroll_bar = cSkinDesign.CurrentSkin.ScrollBarDesignDisabled;
         }
         else
         {
            colour_design_scroll_bar = cSkinDesign.CurrentSkin.ScrollBarDesignNormal;
         }

         cSkinDesign.cControlColourDesign colour_design_button;
         if (state == eScrollBarState.DISABLED)
         {
            colour_design_button = cSkinDesign.CurrentSkin.ButtonDesignDisabled;
         }
         else
         {
            colour_design_button = cSkinDesign.CurrentSkin.ButtonDesignNormal;
         }

         if (state == eScrollBarState.DISABLED)
         {
            cSkinDesign.DrawBackground(g, ClientRectangle, colour_design_scroll_bar, false);
            cSkinDesign.DrawHighlight(g, ClientRectangle, colour_design_scroll_bar, true);
            cSkinDesign.DrawOutline(g, ClientRectangle, colour_design_scroll_bar);
         }
         else
         {
            cSkinDesign.DrawBackground(g, ClientRectangle, colour_design_scroll_bar, false);
            cSkinDesign.DrawHighlight(g, ClientRectangle, colour_design_scroll_bar, true);
            cSkinDesign.DrawOutline(g, ClientRectangle, colour_design_scroll_bar);
         }

         // The pens and brush are shared fields, so their colours and widths are taken again from
         // the current skin on every call.
         fill_color.Color = colour_design_button.TextColor.Color;
         line_color.Color = colour_design_button.InlineColor.Color;
         highlight_line_color.Color = colour_design_button.HighlightStartColor;
         pressed_line_color.Color = colour_design_button.InlineColor.Color;
         highlight_line_color.Width = 1.75f;
         pressed_line_color.Width = 1.5f;
         line_color.Width = 1.50f;

         if (m_horizontal_mode)
         {
            Rectangle arrow_rect = leftArrowRectangle;
            Rectangle inflated_arrow_rect = arrow_rect;
            // The triangle fits inside the arrow shrunk by 4 px on each side and nudged 1 px
            // outward. For a 17x16 arrow at 0,0 it covers a 9x8 box at X 3, with its tip pointing
            // left at 3,8.
            inflated_arrow_rect.Inflate(-4, -4);
            inflated_arrow_rect.Offset(-1, 0);
            triangle_decrease[0].X = inflated_arrow_rect.X + inflated_arrow_rect.Width;
            triangle_decrease[0].Y = inflated_arrow_rect.Y;
            triangle_decrease[1].X = inflated_arrow_rect.X;
            triangle_decrease[1].Y = inflated_arrow_rect.Y + (inflated_arrow_rect.Height / 2);
            triangle_decrease[2].X = inflated_arrow_rect.X + inflated_arrow_rect.Width;
            triangle_decrease[2].Y = inflated_arrow_rect.Y + inflated_arrow_rect.Height;

            switch (state)
            {
               case eScrollBarState.DISABLED:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_decrease);
                  g.DrawPolygon(line_color, triangle_decrease);
                  break;
               // The decrease arrow keeps the plain line pen whenever it is not itself hovered or
               // pressed, including while the other arrow is active.
               case eScrollBarState.IDLE:
               case eScrollBarState.HOVER_INCREASE_ARROW:
               case eScrollBarState.PRESSED_INCREASE_ARROW:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_decrease);
                  g.DrawPolygon(line_color, triangle_decrease);
                  break;
               case eScrollBarState.HOVER_DECREASE_ARROW:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_decrease);
                  g.DrawPolygon(highlight_line_color, triangle_decrease);
                  break;
               case eScrollBarState.PRESSED_DECREASE_ARROW:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_decrease);
                  g.DrawPolygon(pressed_line_color, triangle_decrease);
                  break;
            }
            // The increase arrow is the mirror image of the decrease arrow: it is nudged 1 px
            // right and its tip is on the right edge.
            arrow_rect = rightArrowRectangle;
            inflated_arrow_rect = arrow_rect;
            inflated_arrow_rect.Inflate(-4, -4);
            inflated_arrow_rect.Offset(1, 0);
            triangle_increase[0].X = inflated_arrow_rect.X;
            triangle_increase[0].Y = inflated_arrow_rect.Y;
            triangle_increase[1].X = inflated_arrow_rect.X + inflated_arrow_rect.Width;
            triangle_increase[1].Y = inflated_arrow_rect.Y + (inflated_arrow_rect.Height / 2);
            triangle_increase[2].X = inflated_arrow_rect.X;
            triangle_increase[2].Y = inflated_arrow_rect.Y + inflated_arrow_rect.Height;

            switch (state)
            {
               case eScrollBarState.DISABLED:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_increase);
                  g.DrawPolygon(line_color, triangle_increase);
                  break;
               case eScrollBarState.IDLE:
               case eScrollBarState.HOVER_DECREASE_ARROW:
               case eScrollBarState.PRESSED_DECREASE_ARROW:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_increase);
                  g.DrawPolygon(line_color, triangle_increase);
                  break;
               case eScrollBarState.HOVER_INCREASE_ARROW:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_increase);
                  g.DrawPolygon(highlight_line_color, triangle_increase);
                  break;
               case eScrollBarState.PRESSED_INCREASE_ARROW:
                  cSkinDesign.DrawBackground(g, arrow_rect, colour_design_button, false);
                  cSkinDesign.DrawHighlight(g, arrow_rect, colour_design_button, true);
                  cSkinDesign.DrawOutline(g, arrow_rect, colour_design_button);
                  g.FillPolygon(fill_color, triangle_increase);
                  g.DrawPolygon(pressed_line_color, triangle_increase);
                  break;
            }
         }
      }

      /// <summary>
      /// Overlays the moving parts on the cached state image; the glow and grip are drawn on every
      /// paint because their positions follow the value.
      /// </summary>
      private void DrawScrollBar(Graphics g)
      {
         BufferedGraphics buffered_image = GetCurrentImage();
         if (buffered_image == null)
         {
            // Called before Control is initialized
            return;
         }
         buffered_image.Render(g);
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

         DrawBarHighlight(g, ClientRectangle);
         DrawGripBar(g, gripRectangle);
      }

      /// <summary>
      /// Glows the part of the track between the grip and the track end on the side being paged.
      /// With the track at X 17 and the grip's left edge at 100, the left glow is 100 - 17 + 2 = 85
      /// px wide.
      /// </summary>
      private void DrawBarHighlight(Graphics g, Rectangle client)
      {
         if (leftBarClicked || rightBarClicked)
         {
            Rectangle rect = clickedBarRectangle;
            if (m_horizontal_mode)
            {
               if (leftBarClicked)
               {
                  rect.Width = gripRectangle.Left - rect.Left + 2;
                  rect.Height += 1;
                  cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ScrollBarDesignNormal, 255, false, false);
               }
               else if (rightBarClicked)
               {
                  // The right glow starts one pixel inside the grip's right edge and runs to the
                  // track end, overlapping by 2 px like the left glow.
                  rect.Width = rect.Right - gripRectangle.Right + 2;
                  rect.Height += 1;
                  rect.X = gripRectangle.Right - 1;
                  cSkinDesign.DrawGlow(g, rect, cSkinDesign.CurrentSkin.ScrollBarDesignNormal, 255, false, true);
               }
            }
         }
      }

      /// <summary>
      /// Clears the grip area with the panel colour, then draws it with button colours, using the
      /// disabled colours only when the grip state is DISABLED.
      /// </summary>
      private void DrawGripBar(Graphics g, Rectangle client)
      {
         Rectangle rect = client;
         rect.Width -= 1;
         rect.Height -= 1;

         g.FillRectangle((new SolidBrush(cSkinDesign.CurrentSkin.PanelDesignNormal.BackgroundStartColor)), rect);

         cSkinDesign.cControlColourDesign colour_design_button;
         if (m_grip_state == eGripState.DISABLED)
         {
            colour_design_button = cSkinDesign.CurrentSkin.ButtonDesignDisabled;
         }
         else
         {
            colour_design_button = cSkinDesign.CurrentSkin.ButtonDesignNormal;
         }

         switch (m_grip_state)
         {
            case eGripState.DISABLED:
            case eGripState.IDLE:
               cSkinDesign.DrawBackground(g, client, colour_design_button, false);
               cSkinDesign.DrawHighlight(g, client, colour_design_button, true);
               cSkinDesign.DrawOutline(g, client, colour_design_button);
               break;
            case eGripState.HOVER:
               cSkinDesign.DrawBackground(g, client, colour_design_button, false);
               cSkinDesign.DrawHighlight(g, client, colour_design_button, true);
               cSkinDesign.DrawOutline(g, client, colour_design_button);
               break;
            case eGripState.PRESSED:
               cSkinDesign.DrawBackground(g, client, colour_design_button, false);
               cSkinDesign.DrawHighlight(g, client, colour_design_button, true);
               cSkinDesign.DrawOutline(g, client, colour_design_button);
               break;
         }
      }

      /// <summary>
      /// Tops up the base class's buffer list to NUM_BUFFERS before painting each state, so
      /// repeated calls on resize only ask for buffers that are still missing.
      /// </summary>
      protected override void InitDrawing()
      {
         int num_new_buffers = NUM_BUFFERS - m_control_images.Count;
         AllocateBuffer(num_new_buffers);

         DrawScrollBarBuffer(eScrollBarState.DISABLED);
         DrawScrollBarBuffer(eScrollBarState.IDLE);
         DrawScrollBarBuffer(eScrollBarState.HOVER_DECREASE_ARROW);
         DrawScrollBarBuffer(eScrollBarState.HOVER_INCREASE_ARROW);
         DrawScrollBarBuffer(eScrollBarState.PRESSED_DECREASE_ARROW);
         DrawScrollBarBuffer(eScrollBarState.PRESSED_INCREASE_ARROW);
      }

      /// <summary>
      /// A disabled control always shows the DISABLED buffer. Any failure, such as a buffer that
      /// does not exist yet, returns null, and DrawScrollBar then skips the paint.
      /// </summary>
      protected override BufferedGraphics GetCurrentImage()
      {
         try
         {
            if (Enabled)
            {
               return m_control_images[(int)m_scroll_bar_state];
            }
            else
            {
               return m_control_images[(int)eScrollBarState.DISABLED];
            }
         }
         catch
         {
            return null;
         }
      }

      protected override void PaintControl(Graphics g)
      {
         DrawScrollBar(g);
      }

      /// <summary>
      /// The layout depends on the client size, so the rectangles and every cached state image are
      /// rebuilt.
      /// </summary>
      protected override void ResizeControl()
      {
         SetUpScrollBar();
         InitDrawing();
      }

      /// <summary>
      /// Clears all flags, then tests the arrows first, then the grip, then the track; an arrow hit
      /// returns early. A track press records trackPosition and marks which side of the grip it
      /// fell on. A press exactly on the grip's right edge is outside the grip but not beyond it,
      /// so it sets neither side.
      /// </summary>
      private void UpdateStates(Point location, bool pressed)
      {
         if (Enabled)
         {
            m_grip_state = eGripState.IDLE;
            m_scroll_bar_state = eScrollBarState.IDLE;
            leftBarClicked = false;
            rightBarClicked = false;
            if (pressed)
            {
               if (leftArrowRectangle.Contains(location))
               {
                  m_scroll_bar_state = eScrollBarState.PRESSED_DECREASE_ARROW;
                  return;
               }
               if (rightArrowRectangle.Contains(location))
               {
                  m_scroll_bar_state = eScrollBarState.PRESSED_INCREASE_ARROW;
                  return;
               }
               if (gripRectangle.Contains(location))
               {
                  m_grip_state = eGripState.PRESSED;
               }
               else // Maybe a clicking on the Bar area
               {
                  if (clickedBarRectangle.Contains(location))
                  {
                     trackPosition = location.X;
                     if (trackPosition < clickedBarRectangle.Left)
                     {
                        trackPosition = clickedBarRectangle.Left;
                     }
                     else if (trackPosition > clickedBarRectangle.Right)
                     {
                        trackPosition = clickedBarRectangle.Right;
                     }
                     if (trackPosition < gripRectangle.Left)
                     {
                        leftBarClicked = true;
                     }
                     if (trackPosition > gripRectangle.Right)
                     {
                        rightBarClicked = true;
                     }
                  }
                  m_grip_state = eGripState.IDLE;
               }
               // Grip and track presses leave the bar in IDLE, so the cached background shows
               // neither arrow as active.
               m_scroll_bar_state = eScrollBarState.IDLE;
            }
            else
            {
               if (leftArrowRectangle.Contains(location))
               {
                  m_scroll_bar_state = eScrollBarState.HOVER_DECREASE_ARROW;
                  return;
               }
               if (rightArrowRectangle.Contains(location))
               {
                  m_scroll_bar_state = eScrollBarState.HOVER_INCREASE_ARROW;
                  return;
               }
               if (gripRectangle.Contains(location))
               {
                  m_grip_state = eGripState.HOVER;
               }
               else
               {
                  m_grip_state = eGripState.IDLE;
               }
               m_scroll_bar_state = eScrollBarState.IDLE;
            }
         }
         else
         {
            m_grip_state = eGripState.DISABLED;
            m_scroll_bar_state = eScrollBarState.DISABLED;
            leftBarClicked = false;
            rightBarClicked = false;
         }
      }

      private void UpdateValue()
      {
         // Converts the grip's pixel offset into a value in proportion to the range. For scroll
         // width 166, range 0..100 and offset 83, the value is 83*100/166 = 50.
         int offset = gripRectangle.Left - clickedBarRectangle.Left;
         int new_value = 0;
         try
         {
            // A scroll width of 0 throws DivideByZeroException. It is caught, so new_value stays 0
            // and is then clamped into range, which yields Minimum whenever Minimum is 0 or more.
            new_value = m_minimum + offset * (m_maximum - m_minimum) / GetGripScrollWidth();
         }
         catch { }
         if (new_value < m_minimum)
         {
            new_value = m_minimum;
         }
         else if (new_value > m_maximum)
         {
            new_value = m_maximum;
         }

         // Unlike the Value setter, this writes m_value directly and does not call UpdatePosition,
         // so the grip keeps its pixel position instead of snapping to the position of the rounded
         // value.
         if (m_value != new_value)
         {
            m_value = new_value;
            // Send Event
            if (OnValueChanged != null)
            {
               OnValueChanged(this, null);
            }
         }
      }

      /// <summary>
      /// Rebuilds the grip rectangle from the value, so clickedBarRectangle must already be laid
      /// out when this runs.
      /// </summary>
      private void UpdatePosition()
      {

         gripRectangle = new Rectangle(clickedBarRectangle.Left + GetGripPosition(), clickedBarRectangle.Top,
            gripWidth, clickedBarRectangle.Height);
      }

      private int GetGripPosition()
      {
         int grip_position = 0;
         if ((m_maximum - m_minimum) == 0)
         {
            grip_position = 0;
         }
         else
         {
            // Inverse of UpdateValue: value 50 in 0..100 on a 166 px scroll width gives 50*166/100 = 83
            // px. The guard avoids division by zero when Maximum equals Minimum.
            grip_position = (m_value - m_minimum) * GetGripScrollWidth() / (m_maximum - m_minimum);
         }
         return grip_position;
      }

      /// <summary>
      /// Width available to the grip's left edge, floored at 0 for bars narrower than both arrows
      /// and the grip together.
      /// </summary>
      private int GetGripScrollWidth()
      {
         // For a client 200 px wide: 200 - 34 - 15 = 151, so the grip's left edge can travel from
         // track X 17 to 168.
         int scroll_width = ClientRectangle.Width - (2 * arrowWidth) - gripWidth;
         if (scroll_width < 0)
         {
            return 0;
         }
         return scroll_width;
      }

      /// <summary>
      /// A grip press records the drag offset. An arrow or track press starts the repeat timer, so
      /// the first step comes one interval (20 ms) after the press rather than at the press itself.
      /// </summary>
      private void ScrollBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         UpdateStates(e.Location, true);
         if (m_grip_state == eGripState.PRESSED)
         {
            gripMouseOffset = e.Location.X - gripRectangle.Left;
         }
         else if (m_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW ||
                 m_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW)
         {
            progressTimer.Start();
         }
         else if (leftBarClicked || rightBarClicked)
         {
            progressTimer.Start();
         }
         Invalidate();
      }

      /// <summary>
      /// Saves the pressed state before UpdateStates clears it; without the snapshot, the reset
      /// would lose which action has to finish. Releasing the grip applies its final clamped
      /// position once more, and releasing an arrow or the track stops the timer.
      /// </summary>
      private void ScrollBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         eGripState old_grip_state = m_grip_state;
         eScrollBarState old_scroll_bar_state = m_scroll_bar_state;
         bool was_left_clicked = leftBarClicked;
         bool was_right_clicked = rightBarClicked;
         UpdateStates(e.Location, false);
         if (old_grip_state == eGripState.PRESSED)
         {
            int new_position = e.Location.X - gripMouseOffset;
            // Keeps the grip wholly inside the track. With the track's right edge at 183 and a
            // grip 15 px wide, X is capped at 168.
            if ((new_position + gripWidth) > clickedBarRectangle.Right)
            {
               gripRectangle.X = clickedBarRectangle.Right - gripWidth;
            }
            else if (new_position < clickedBarRectangle.Left)
            {
               gripRectangle.X = clickedBarRectangle.Left;
            }
            else
            {
               gripRectangle.X = new_position;
            }
            UpdateValue();
         }
         else if (old_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW ||
                  old_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW)
         {
            progressTimer.Stop();
         }
         else if (was_left_clicked || was_right_clicked)
         {
            progressTimer.Stop();
         }
         Invalidate();
      }

      /// <summary>
      /// While the grip is dragged, it follows the pointer with the same clamping as on release,
      /// and the value updates live. While the track is paged, only trackPosition moves, so the
      /// timer follows the pointer. Otherwise the hover states are refreshed.
      /// </summary>
      private void ScrollBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (m_grip_state == eGripState.PRESSED)
         {
            int new_position = e.Location.X - gripMouseOffset;
            if ((new_position + gripWidth) > clickedBarRectangle.Right)
            {
               gripRectangle.X = clickedBarRectangle.Right - gripWidth;
            }
            else if (new_position < clickedBarRectangle.Left)
            {
               gripRectangle.X = clickedBarRectangle.Left;
            }
            else
            {
               gripRectangle.X = new_position;
            }
            UpdateValue();
            Invalidate();
         }
         else if (m_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW ||
                 m_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW)
         {
         }
         else if (leftBarClicked || rightBarClicked)
         {
            trackPosition = e.Location.X;
            if (trackPosition < clickedBarRectangle.Left)
            {
               trackPosition = clickedBarRectangle.Left;
            }
            else if (trackPosition > clickedBarRectangle.Right)
            {
               trackPosition = clickedBarRectangle.Right;
            }
         }
         else
         {
            UpdateStates(e.Location, false);
            Invalidate();
         }
      }

      /// <summary>
      /// Clears every press and hover state. If the timer is still running, its tick then finds no
      /// branch that moves the grip and only repaints.
      /// </summary>
      private void ScrollBar_MouseLeave(object sender, EventArgs e)
      {
         m_grip_state = eGripState.IDLE;
         m_scroll_bar_state = eScrollBarState.IDLE;
         leftBarClicked = false;
         rightBarClicked = false;
         Invalidate();
      }

      /// <summary>
      /// Starts from a clean IDLE state, so no press begun outside the control carries over.
      /// </summary>
      private void ScrollBar_MouseEnter(object sender, EventArgs e)
      {
         m_grip_state = eGripState.IDLE;
         m_scroll_bar_state = eScrollBarState.IDLE;
         leftBarClicked = false;
         rightBarClicked = false;
         Invalidate();
      }

      /// <summary>
      /// Each tick moves the grip by SmallChange pixels while an arrow is held, or by LargeChange
      /// pixels toward trackPosition while the track is held. The grip is clamped to the track end
      /// or to the target, then UpdateValue turns the pixels back into Value. With SmallChange 1,
      /// the grip moves 50 px per second.
      /// </summary>
      private void progressTimer_Tick(object sender, EventArgs myEventArgs)
      {
         if (m_scroll_bar_state == eScrollBarState.PRESSED_INCREASE_ARROW && gripRectangle.Right < clickedBarRectangle.Right)
         {
            gripRectangle.X += m_small_change;
            if (gripRectangle.Right > clickedBarRectangle.Right)
            {
               gripRectangle.X = clickedBarRectangle.Right - gripWidth;
            }
            UpdateValue();
         }
         else if (m_scroll_bar_state == eScrollBarState.PRESSED_DECREASE_ARROW && gripRectangle.Left > clickedBarRectangle.Left)
         {
            gripRectangle.X -= m_small_change;
            if (gripRectangle.Left < clickedBarRectangle.Left)
            {
               gripRectangle.X = clickedBarRectangle.Left;
            }
            UpdateValue();
         }
         else if (rightBarClicked && gripRectangle.Right < trackPosition)
         {
            // Paging right stops with the grip's right edge on trackPosition; a target at 120
            // leaves the grip at X 105.
            gripRectangle.X += m_large_change;
            if (gripRectangle.Right > trackPosition)
            {
               gripRectangle.X = trackPosition - gripWidth;
            }
            UpdateValue();
         }
         else if (leftBarClicked && gripRectangle.Left > trackPosition)
         {
            // Paging left stops with the grip's left edge on trackPosition, so the grip ends just
            // to the right of the press point.
            gripRectangle.X -= m_large_change;
            if (gripRectangle.Left < trackPosition)
            {
               gripRectangle.X = trackPosition;
            }
            UpdateValue();
         }
         Invalidate();
      }
   }
}
