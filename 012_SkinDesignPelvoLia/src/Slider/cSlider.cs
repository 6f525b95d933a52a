/*
 * A horizontal skinned slider control that maps an integer Position in the range Min to Max onto
 * the x position of a child thumb button and paints the rail, tick marks and glow effects.
 * Position changes enter through the Position property, thumb dragging, clicks held on the track,
 * arrow keys and the mouse wheel, and all of them end in SetSliderPosition or
 * SetSliderPositionMouse. Those two methods move the thumb and raise ValueChanged when the stored
 * value changes. Four WinForms timers drive the animations: a step timer for held track clicks, a
 * glow trail that chases the thumb, and an alpha fade in and out on hover. All handlers share the
 * state field, which blocks keys and the wheel while a drag or track press is in progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SkinDesign.PelvoLia.Button;

namespace SkinDesign.PelvoLia.Slider
{
	[DefaultEvent("ValueChanged")]
	public class cSlider : UserControl
	{
		/// <summary>
		/// Runs the glow trail at 20 ms per tick; it stops itself once the trail has caught up with
		/// the thumb and no button is held.
		/// </summary>
		private Timer m_glow_timer=new System.Windows.Forms.Timer();
		private Timer m_glow_fade_in_timer=new System.Windows.Forms.Timer();
		private Timer m_glow_fade_out_timer=new System.Windows.Forms.Timer();

		/// <summary>
		/// Repeats one Step per 200 ms toward the clicked value while the left button stays down on
		/// the track.
		/// </summary>
		private Timer m_slider_position_timer=new System.Windows.Forms.Timer();

		//states
		private SliderState mButtonState;

		//glow
		private int m_glow_alpha;
		//slider position
		private bool leftright=true;
		/// <summary>
		/// Centre x of the thumb in control coordinates; during a free drag it can sit between two
		/// tick x values.
		/// </summary>
		private int m_pos_x;
		/// <summary>
		/// Trailing end of the glow; Glow_Tick moves it toward m_pos_x. Setting it equal to m_pos_x
		/// suppresses the trail animation.
		/// </summary>
		private int m_strafe_pos_x;
		//glow rectangle
		private Rectangle glowbar;

		//mousedown
		private int slider_mouse_down_pos;

		//
		//events
		//
		[Category("Slider"),Description("Occurs if slider position changes.")]
		public event EventHandler ValueChanged
		{
			// Handlers are stored in the private delegate below, which the position setters invoke
			// directly.
			add{OnValueChanged+=value;}
			remove{OnValueChanged-=value;}
		}
		private EventHandler OnValueChanged;

		//minimum value
		private int m_min=0;
		[Category("Slider"),DefaultValue(0),Description("Set minimum value.")]
		public int Min
		{
			get{return m_min;}
			set
			{
				// Only values that keep Min below Max are accepted, so Max-Min stays positive and
				// the divisions in the mapping methods never divide by zero.
				if(value<m_max)
				{
					m_min=value;
					// Re-clamps the current value into the new range; this can move the thumb and
					// raise ValueChanged.
					SetSliderPosition(m_pos);
					Invalidate();
				}
			}
		}

		//maximum value
		private int m_max=100;
		[Category("Slider"),DefaultValue(100),Description("Set maximum value.")]
		public int Max
		{
			get{return m_max;}
			set
			{
				if(value>m_min)
				{
					m_max=value;
					SetSliderPosition(m_pos);
					Invalidate();
				}
			}
		}

		//position
		private int m_pos=0;
		[Category("Slider"),DefaultValue(0),Description("Set current position.")]
		public int Position
		{
			get{return m_pos;}
			set
			{
				// SetSliderPosition clamps out-of-range values, so Position = 150 with Max 100
				// stores 100.
				SetSliderPosition(value);
				// Programmatic changes jump without a glow trail because the trail start is moved
				// along with the thumb.
				m_strafe_pos_x=m_pos_x;
				Invalidate();
			}
		}

		//step width
		private int m_step=1;
		[Category("Slider"),DefaultValue(1),Description("Set step width.")]
		public int Step
		{
			get{return m_step;}
			set
			{
				// Step is forced into 1..Max-Min. For example, with Min 0 and Max 10, a Step of 20
				// becomes 10.
				if(value<=0)
				{
					value=1;
				}
				if(value>m_max-m_min)
				{
					value=m_max-m_min;
				}
				m_step=value;
			}
		}

		//draw rail with offset from middle
		private int m_rail_offset=0;
		[Category("Slider"),DefaultValue(0),Description("Set rail offset from the mid.")]
		public int RailOffset
		{
			get{return m_rail_offset;}
			set
			{
				if(value<0)
				{
					value=0;
				}
				// The limit keeps both mirrored rails inside the control. At height 24 the offset
				// can be at most 10.
				if(value>Height/2-2)
				{
					value=Height/2-2;
				}
				m_rail_offset=value;
				Invalidate();
			}
		}

		//tick step
		private int m_tick_step=1;
		[Category("Slider"),DefaultValue(1),Description("Set the tick step.")]
		public int TickStep
		{
			get{return m_tick_step;}
			set
			{
				// A TickStep of 0 is kept and turns tick painting off, because Slider_Paint only
				// draws ticks when the step is above 0.
				if(value<0)
				{
					value=0;
				}
				if(value>m_max-m_min)
				{
					value=m_max-m_min;
				}
				m_tick_step=value;
				Invalidate();
			}
		}

		//slider thumb shrink enable/disable
		private bool m_slide_shrink_enable=false;
		[Category("Slider"),DefaultValue(false),Description("Set if shrinking during sliding is enabled")]
		public bool SlideShrinkEnable
		{
			get{return m_slide_shrink_enable;}
			set{m_slide_shrink_enable=value;}
		}

		//slider thumb shrink offset
		private int m_shrink_offset=0;
		[Category("Slider"),DefaultValue(0),Description("Set the shrink offset.")]
		public int ShrinkOffset
		{
			get{return m_shrink_offset;}
			set
			{
				if(value<0)
				{
					value=0;
				}
				// Uses the same bound as RailOffset, so the shrunk thumb keeps at least a few
				// pixels of height.
				if(value>Height/2-2)
				{
					value=Height/2-2;
				}
				m_shrink_offset=value;
				Invalidate();
			}
		}

		//mouse snap to tick area = 0.0 = just drop down
		private double m_snap_area=0.5;
		[Category("Slider"),DefaultValue(0.5),Description("Set the snap area.")]
		public double SnapArea
		{
			get{return m_snap_area;}
			set
			{
				if(value<0)
				{
					value=0;
				}
				// Rounding to the nearest integer leaves a fractional distance of at most 0.5. At
				// 0.5, therefore, a drag always snaps, while smaller values let the thumb float
				// freely away from ticks.
				if(value>0.5)
				{
					value=0.5;
				}
				m_snap_area=value;
			}
		}

		//glow strafing during position change
		private bool m_glow_strafe_enable=true;
		[Category("Slider"),DefaultValue(true),Description("Set if glow strafing is enabled")]
		public bool GlowStrafeEnable
		{
			get{return m_glow_strafe_enable;}
			set{m_glow_strafe_enable=value;}
		}
		//
		//Constructor
		//
		public cSlider()
		{
			// Creates SliderButton, so it must run before the thumb is sized and wired below.
			InitializeComponent();
			//control styles
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
			SetStyle(ControlStyles.ResizeRedraw,true);
			SetStyle(ControlStyles.Selectable,true);
			// This style must be set before BackColor is made Transparent, because WinForms
			// rejects a transparent back colour otherwise.
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			SetStyle(ControlStyles.UserPaint,true);
			//transparent background
			BackColor=Color.Transparent;
			MinimumSize=new Size(0,24);
			//margin
			Margin=new Padding(2);
			//slider thumb
			SliderButton.Height=ClientRectangle.Height;
			// The thumb width is the margin that every x/value mapping subtracts, with half a
			// thumb on each end of the track.
			SliderButton.Width=8;
			// The wheel handler is attached here rather than in InitializeComponent with the
			// thumb's other handlers.
			SliderButton.MouseWheel+=new MouseEventHandler(SliderButton_MouseWheel);
			//timer
			m_glow_timer.Interval=20;
			m_glow_timer.Tick+=new EventHandler(Glow_Tick);
			//timer
			m_slider_position_timer.Interval=200;
			m_slider_position_timer.Tick+=new EventHandler(SliderPosition_Tick);
			//glow fade timer
			m_glow_fade_in_timer.Interval=cSkinDesign.CurrentSkin.GlowFadeIntervall;
			m_glow_fade_out_timer.Interval=cSkinDesign.CurrentSkin.GlowFadeIntervall;
			m_glow_fade_in_timer.Tick+=new EventHandler(GlowFadeIn_Tick);
			m_glow_fade_out_timer.Tick+=new EventHandler(GlowFadeOut_Tick);
		}

		//get nearest position from arbitrary x
		private int GetPositionFromX(ref int x, ref double virtual_slider_pos)
		{
			// Converts the pointer x to the thumb's left edge and clamps it to the travel range
			// 0..Width-thumb. With width 108, thumb 8, Min 0 and Max 100, x=54 gives 50, the value
			// 50.0 and the result 50. Through ref, the clamped centre x comes back (x=2 returns as
			// 4), along with the unrounded value that the snap test needs.
			x=x-SliderButton.Width/2;
			if(x<ClientRectangle.Left)
			{
				x=ClientRectangle.Left;
			}
			else if(x>(ClientRectangle.Right-SliderButton.Width))
			{
				x=ClientRectangle.Right-SliderButton.Width;
			}
			double control_width=ClientRectangle.Width - SliderButton.Width;
			double d_max=Max-Min;
			virtual_slider_pos=(d_max*x)/control_width + Min;
			x=x+SliderButton.Width/2;
			return Convert.ToInt32(Math.Round(virtual_slider_pos,MidpointRounding.AwayFromZero));
		}
		/// <summary>
		/// Same mapping as above, used where only the rounded value is needed, for the target of a
		/// held track click.
		/// </summary>
		private int GetPositionFromX(int x)
		{
			x-=SliderButton.Width/2;
			if(x<ClientRectangle.Left)
			{
				x=ClientRectangle.Left;
			}
			else if(x>(ClientRectangle.Right-SliderButton.Width))
			{
				x=ClientRectangle.Right-SliderButton.Width;
			}
			double control_width=ClientRectangle.Width - SliderButton.Width;
			double d_max=Max-Min;
			return Convert.ToInt32(Math.Round(((d_max*x)/control_width + Min),MidpointRounding.AwayFromZero));
		}

		//get nearest x from arbitrary position
		private int GetXFromPosition(ref int pos)
		{
			// The clamped value is written back through ref, so SetSliderPosition stores the
			// range-limited value.
			if(pos<Min)
			{
				pos=Min;
			}
			if(pos>Max)
			{
				pos=Max;
			}
			double d_pos=(pos-Min);
			double d_max=Max-Min;
			// Inverse mapping: with width 108, thumb 8, Min 0 and Max 100, the value 50 maps to
			// 100*50/100+4 = 54 and the value 150 maps to 104.
			return Convert.ToInt32(Math.Round(((ClientRectangle.Width-SliderButton.Width)*d_pos/d_max),MidpointRounding.AwayFromZero))+SliderButton.Width/2;
		}
		private int GetXFromPosition(int pos)
		{
			if(pos<Min)
			{
				pos=Min;
			}
			if(pos>Max)
			{
				pos=Max;
			}
			double d_pos=(pos-Min);
			double d_max=Max-Min;
			return Convert.ToInt32(Math.Round(((ClientRectangle.Width-SliderButton.Width)*d_pos/d_max),MidpointRounding.AwayFromZero))+SliderButton.Width/2;
		}

		//set slider position
		private void SetSliderPosition(int pos)
		{
			int x=GetXFromPosition(ref pos);
			m_pos_x=x;
			// Also restores full height and top, which undoes the shrink applied during a drag.
			SliderButton.Left=x-SliderButton.Width/2;
			SliderButton.Height=ClientRectangle.Height;
			SliderButton.Top=0;
			// ValueChanged fires only when the clamped value actually differs, so re-applying the
			// same value is silent.
			if(m_pos!=pos)
			{
				m_pos=pos;
				if(OnValueChanged!=null)
				{
					OnValueChanged(this,EventArgs.Empty);
				}
			}
		}
		//set slider position mouse
		private void SetSliderPositionMouse(int slider_control_pos)
		{
			double d_virtual=0; //virtual slider position
			int i_pos=GetPositionFromX(ref slider_control_pos,ref d_virtual);
			// A far-from-tick drag leaves the thumb where the pointer is, possibly shrunk, and
			// records the nearest value. For example, with SnapArea 0.2, a virtual value of 50.3
			// places the thumb freely with Position 50; 50.1 snaps it to x of 50.
			if(Math.Abs(d_virtual-i_pos)>m_snap_area)
			{
				m_pos_x=slider_control_pos;
				SliderButton.Left=slider_control_pos-SliderButton.Width/2;
				if(m_slide_shrink_enable)
				{
					SliderButton.Height=ClientRectangle.Height-2*m_shrink_offset;
					SliderButton.Top=m_shrink_offset;
				}
				else
				{
					SliderButton.Height=ClientRectangle.Height;
					SliderButton.Top=0;
				}
				if(m_pos!=i_pos)
				{
					m_pos=i_pos;
					if(OnValueChanged!=null)
					{
						OnValueChanged(this,null);
					}
				}
			}
			else
			{
				SetSliderPosition(i_pos);
			}
		}
		//
		//Drawing
		//
		private void Slider_Paint(object sender, PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			// Half the thumb width is the inset at each end of the rail, so the rail spans exactly
			// the range of thumb centres.
			int x_width=SliderButton.Width/2;
			Rectangle rs=new Rectangle(0,0,SliderButton.Width,ClientRectangle.Height);
			rs.Inflate(0,-2);
			cSkinDesign.cControlColourDesign des;
			if(Enabled==true)
			{
				des=cSkinDesign.CurrentSkin.ButtonDesignNormal;
			}
			else
			{
				des=cSkinDesign.CurrentSkin.ButtonDesignDisabled;
			}
			if(Enabled==true)
			{
				// The rail outline is two horizontal lines at mid-1 and mid+1 with short end caps.
				// When RailOffset is non-zero, a second copy is mirrored above the middle.
				g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1+m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1+m_rail_offset);
				g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1+m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1+m_rail_offset);
				g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1+m_rail_offset,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1+m_rail_offset);
				g.DrawLine(des.OutlineColor,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1+m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1+m_rail_offset);
				if(m_rail_offset!=0)
				{
					g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1-m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1-m_rail_offset);
					g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1-m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1-m_rail_offset);
					g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1-m_rail_offset,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1-m_rail_offset);
					g.DrawLine(des.OutlineColor,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1-m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1-m_rail_offset);
				}
				//paint ticks
				if(m_tick_step>0)
				{
					// Each tick is a 3 px bar from one third to two thirds of the height, placed
					// with the same mapping as the thumb. The loop ends at the last multiple of
					// TickStep past Min that does not exceed Max.
					for(int i=Min;i<=Max;i=i+m_tick_step)
					{
						int x=GetXFromPosition(i);
						g.DrawLine(des.InlineColor,x,ClientRectangle.Height/3,x,ClientRectangle.Height*2/3);
						// Overlays the tick core with the hover glow colour at the current fade
						// alpha, which is 0 when not hovered.
						g.DrawLine(new Pen(Color.FromArgb(m_glow_alpha,des.GlowStartColor)),x,ClientRectangle.Height/3,x,ClientRectangle.Height*2/3);						
						g.DrawLine(des.OutlineColor,x-1,ClientRectangle.Height/3,x-1,ClientRectangle.Height*2/3);
						g.DrawLine(des.OutlineColor,x+1,ClientRectangle.Height/3,x+1,ClientRectangle.Height*2/3);
						g.DrawLine(des.OutlineColor,x-1,ClientRectangle.Height/3,x+1,ClientRectangle.Height/3);
						g.DrawLine(des.OutlineColor,x-1,ClientRectangle.Height*2/3,x+1,ClientRectangle.Height*2/3);
					}
				}
				//paint filling
				g.DrawLine(des.InlineColor,ClientRectangle.Left+x_width+1,ClientRectangle.Height/2+m_rail_offset,ClientRectangle.Right-x_width-1,ClientRectangle.Height/2+m_rail_offset);
				g.DrawLine(new Pen(Color.FromArgb(m_glow_alpha,des.GlowStartColor)),ClientRectangle.Left+x_width+1,ClientRectangle.Height/2+m_rail_offset,ClientRectangle.Right-x_width-1,ClientRectangle.Height/2+m_rail_offset);
				if(m_rail_offset!=0)
				{
					g.DrawLine(des.InlineColor,ClientRectangle.Left+x_width+1,ClientRectangle.Height/2-m_rail_offset,ClientRectangle.Right-x_width-1,ClientRectangle.Height/2-m_rail_offset);
					g.DrawLine(new Pen(Color.FromArgb(m_glow_alpha,des.GlowStartColor)),ClientRectangle.Left+x_width+1,ClientRectangle.Height/2-m_rail_offset,ClientRectangle.Right-x_width-1,ClientRectangle.Height/2-m_rail_offset);
				}
				//paint glow if requested
				if(m_glow_strafe_enable==true && glowbar.Width>2)
				{
					if(leftright==true)
					{
						cSkinDesign.SetClip(g,glowbar);
						GraphicsPath path=new GraphicsPath();
						// The ellipse is twice the glowbar width and clipped to it, which puts its
						// opaque centre on the glowbar's right edge, where the thumb is. The
						// gradient fades to transparent toward the trailing end.
						path.AddEllipse(glowbar.Left,glowbar.Top,glowbar.Width*2,glowbar.Height);
						PathGradientBrush brush=new PathGradientBrush(path);
						brush.CenterColor=Color.FromArgb(255,des.GlowStartColor);
						brush.SurroundColors=new Color[] {Color.FromArgb(0,des.GlowStopColor)};
						g.FillPath(brush,path);
						g.ResetClip();
					}
					else
					{
						cSkinDesign.SetClip(g,glowbar);
						GraphicsPath path=new GraphicsPath();
						// For leftward movement the ellipse is shifted one width to the left, so
						// its centre lies on glowbar.Left, which is the thumb.
						path.AddEllipse(glowbar.Left-glowbar.Width,glowbar.Top,glowbar.Width*2,glowbar.Height);
						PathGradientBrush brush=new PathGradientBrush(path);
						brush.CenterColor=Color.FromArgb(255,des.GlowStopColor);
						brush.SurroundColors=new Color[] {Color.FromArgb(0,des.GlowStartColor)};
						g.FillPath(brush,path);
						g.ResetClip();
					}
				}
			}
			else
			{
				// The disabled drawing repeats the rail outline and ticks in disabled colours,
				// without the core line or any glow.
				g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1+m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1+m_rail_offset);
				g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1+m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1+m_rail_offset);
				g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1+m_rail_offset,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1+m_rail_offset);
				g.DrawLine(des.OutlineColor,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1+m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1+m_rail_offset);
				if(m_rail_offset!=0)
				{
					g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1-m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1-m_rail_offset);
					g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1-m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1-m_rail_offset);
					g.DrawLine(des.OutlineColor,ClientRectangle.Left+x_width,ClientRectangle.Height/2-1-m_rail_offset,ClientRectangle.Left+x_width,ClientRectangle.Height/2+1-m_rail_offset);
					g.DrawLine(des.OutlineColor,ClientRectangle.Right-x_width,ClientRectangle.Height/2-1-m_rail_offset,ClientRectangle.Right-x_width,ClientRectangle.Height/2+1-m_rail_offset);
				}
				//paint ticks
				if(m_tick_step>0)
				{
					for(int i=Min;i<=Max;i=i+m_tick_step)
					{
						int x=GetXFromPosition(i);
						g.DrawLine(des.InlineColor,x,ClientRectangle.Height/3,x,ClientRectangle.Height*2/3);
						g.DrawLine(des.OutlineColor,x-1,ClientRectangle.Height/3,x-1,ClientRectangle.Height*2/3);
						g.DrawLine(des.OutlineColor,x+1,ClientRectangle.Height/3,x+1,ClientRectangle.Height*2/3);
						g.DrawLine(des.OutlineColor,x-1,ClientRectangle.Height/3,x+1,ClientRectangle.Height/3);
						g.DrawLine(des.OutlineColor,x-1,ClientRectangle.Height*2/3,x+1,ClientRectangle.Height*2/3);
					}
				}
			}
		}

		//
		//Mouse handling -> slider thumb
		//
		private void SliderButton_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				mButtonState=SliderState.Pressed;
				m_glow_timer.Start();
				// e.X is relative to the thumb, so adding the thumb's Left converts it to control
				// coordinates.
				SetSliderPositionMouse(SliderButton.Left+e.X);
				Invalidate();
			}
		}
		private void SliderButton_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				if(mButtonState!=SliderState.None)
				{
					mButtonState=SliderState.Hover;
				}
				// Snaps a freely placed thumb back onto its value's exact x and restores its full
				// height when the drag ends.
				SetSliderPosition(m_pos);
				Invalidate();
			}
		}
		private void SliderButton_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left && mButtonState==SliderState.Pressed)
			{
				SetSliderPositionMouse(SliderButton.Left+e.X);
				Invalidate();
			}
		}
		private void Slider_MouseEnter(object sender, EventArgs e)
		{
			mButtonState=SliderState.Hover;
			// Stopping the opposite fade first keeps the two fade timers from fighting over
			// m_glow_alpha.
			m_glow_fade_out_timer.Stop();
			m_glow_fade_in_timer.Start();
			Invalidate();
		}
		private void Slider_MouseLeave(object sender, EventArgs e)
		{
			mButtonState=SliderState.None;
			m_glow_fade_in_timer.Stop();
			m_glow_fade_out_timer.Start();
			Invalidate();
		}
		//glow tick handler
		private void Glow_Tick(object sender, EventArgs e)
		{
			// Each tick moves the glow start a quarter of the remaining gap toward the thumb.
			// Example: a gap of 40 px closes by 10, 8, 6 ... px. The quarter is rounded up, so a
			// small gap still closes and the timer stops once the button is released and the
			// positions meet.
			if(mButtonState==SliderState.Pressed || m_strafe_pos_x!=m_pos_x)
			{
				//glow tick
				if(m_strafe_pos_x<m_pos_x)
				{
					glowbar=new Rectangle(m_strafe_pos_x,0,m_pos_x-m_strafe_pos_x,ClientRectangle.Height);
					m_strafe_pos_x=m_strafe_pos_x+(glowbar.Width+3)/4;
					leftright=true;
				}
				else
				{
					glowbar=new Rectangle(m_pos_x,0,m_strafe_pos_x-m_pos_x,ClientRectangle.Height);
					m_strafe_pos_x=m_strafe_pos_x-(glowbar.Width+3)/4;
					leftright=false;
				}
			}
			else
			{
				glowbar=new Rectangle(0,0,0,0);
				m_glow_timer.Stop();
			}
			Invalidate();
		}
		//glow fade in
		private void GlowFadeIn_Tick(object sender, EventArgs e)
		{
			// In steps of 30, alpha goes from 0 to 240 in 8 ticks, and the ninth tick clamps it to
			// 255 and stops the timer.
			if(m_glow_alpha+30>=255)
			{
				m_glow_alpha=255;
				m_glow_fade_in_timer.Stop();
			}
			else
			{
				m_glow_alpha=m_glow_alpha+30;
			}
			Invalidate();
		}
		//glow fade out
		private void GlowFadeOut_Tick(object sender, EventArgs e)
		{
			// From 255, alpha goes down to 15 in 8 ticks, and the ninth clamps it to 0 and stops
			// the timer.
			if(m_glow_alpha-30<=0)
			{
				m_glow_alpha=0;
				m_glow_fade_out_timer.Stop();
			}
			else
			{
				m_glow_alpha=m_glow_alpha-30;
			}
			Invalidate();
		}
		//
		//Mouse handling -> imaginary buttons
		//
		private void Slider_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				mButtonState=SliderState.Pressed;
				// Records which value lies under the pointer; the position timer then walks m_pos
				// toward it one Step per tick.
				slider_mouse_down_pos=GetPositionFromX(e.X);
				m_glow_timer.Start();
				m_slider_position_timer.Start();
				// Runs one step immediately, so a click moves the thumb without waiting the first
				// 200 ms.
				SliderPosition_Tick(null,e);
				Invalidate();
			}
		}
		private void Slider_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				if(mButtonState!=SliderState.None)
				{
					mButtonState=SliderState.Hover;
				}
				m_slider_position_timer.Stop();
				Invalidate();
			}
		}
		private void Slider_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left && mButtonState==SliderState.Pressed)
			{
				// Dragging on the track only retargets the stepping; the thumb still advances at
				// the timer's pace.
				slider_mouse_down_pos=GetPositionFromX(e.X);
				Invalidate();
			}
		}
		//position tick handler
		private void SliderPosition_Tick(object sender, EventArgs e)
		{
			if(mButtonState==SliderState.Pressed)
			{
				// Moves by a whole Step in the direction of the target. With Step 5, m_pos 48 and
				// target 50, the next value is 53.
				if(slider_mouse_down_pos-m_pos>0)
				{
					//right
					SetSliderPosition(m_pos+m_step);
				}
				else if(slider_mouse_down_pos-m_pos<0)
				{
					//left
					SetSliderPosition(m_pos-m_step);
				}
				//else nothing
			}
			else
			{
				// The timer also stops itself when the press has ended, in case it ticks after the
				// button is released.
				m_slider_position_timer.Stop();
			}
			Invalidate();
		}
		//
		//Key handling -> slider thumb
		//
		private void SliderButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Keys are ignored during a drag or a track press, so they cannot conflict with the
			// pointer-driven position.
			if(mButtonState!=SliderState.Pressed)
			{
				if(e.KeyCode==Keys.Left)
				{
					// Starting the glow timer animates the trail from the old x to the new one,
					// because m_strafe_pos_x is left behind.
					m_glow_timer.Start();
					SetSliderPosition(m_pos-m_step);
					Invalidate();
					return;
				}
				if(e.KeyCode==Keys.Right)
				{
					m_glow_timer.Start();
					SetSliderPosition(m_pos+m_step);
					Invalidate();
				}					
			}
		}
		//
		//Mouse handling
		//
		private void SliderButton_MouseWheel(object sender, MouseEventArgs e)
		{
			if(mButtonState!=SliderState.Pressed)
			{
				// A negative Delta (wheel rolled toward the user) decreases the value; a positive
				// Delta increases it.
				if(e.Delta<0)
				{
					m_glow_timer.Start();
					SetSliderPosition(m_pos-m_step);
					Invalidate();
					return;
				}
				if(e.Delta>0)
				{
					m_glow_timer.Start();
					SetSliderPosition(m_pos+m_step);
					Invalidate();
					return;
				}
			}
		}
		//
		//handle Resize
		//
		private void Slider_Resize(object sender, EventArgs e)
		{
			// Re-maps the value onto the new width and moves the glow tail along, so a resize
			// shows no trail.
			SetSliderPosition(m_pos);
			m_strafe_pos_x=m_pos_x;
			Invalidate();
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Only the designer container is disposed here; SliderButton belongs to Controls
				// and is disposed through the base class.
				if(components != null)components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SliderButton = new SkinDesign.PelvoLia.Button.cButton();
			this.SuspendLayout();
			// 
			// SliderButton
			// 
			this.SliderButton.BackColor = System.Drawing.Color.Transparent;
			this.SliderButton.Text = "";
			this.SliderButton.Clickable = true;
			this.SliderButton.EnableHoverAnimation = false;
			this.SliderButton.EnableMouseButtonActionByKey = false;
			this.SliderButton.FontSizeScale = 1F;
			this.SliderButton.HoverAnimationRate = 30;
			this.SliderButton.IsVirtualDisabled = false;
			this.SliderButton.Location = new System.Drawing.Point(0, 0);
			this.SliderButton.Margin = new System.Windows.Forms.Padding(2);
			this.SliderButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.SliderButton.Name = "SliderButton";
			this.SliderButton.ProgressAnimationRate = 4;
			this.SliderButton.ShowFocus = true;
			this.SliderButton.ShowProgressAnimation = false;
			this.SliderButton.ShowProgressAnimationVertical = false;
			this.SliderButton.Size = new System.Drawing.Size(8, 24);
			this.SliderButton.TabIndex = 0;
			this.SliderButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.SliderButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SliderButton_MouseDown);
			this.SliderButton.MouseEnter += new System.EventHandler(this.Slider_MouseEnter);
			this.SliderButton.MouseLeave += new System.EventHandler(this.Slider_MouseLeave);
			this.SliderButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SliderButton_MouseMove);
			this.SliderButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SliderButton_MouseUp);
			this.SliderButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SliderButton_PreviewKeyDown);
			// 
			// cSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SliderButton);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(8, 24);
			this.Name = "cSlider";
			this.Size = new System.Drawing.Size(108, 24);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Slider_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseDown);
			this.MouseEnter += new System.EventHandler(this.Slider_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.Slider_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseUp);
			this.Resize += new System.EventHandler(this.Slider_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The thumb button; its Left, Top and Height are owned by the positioning methods and are
		/// overwritten on each position update.
		/// </summary>
		private cButton SliderButton;
		/// <summary>
		/// Pressed drives both timers and blocks keys and the wheel. Hover and None only
		/// distinguish pointer presence after release.
		/// </summary>
		private enum SliderState:int
		{
			None=0,
			Hover=1,
			Pressed=2
		}
	}
}
