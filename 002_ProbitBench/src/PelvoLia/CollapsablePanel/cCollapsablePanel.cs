/*
 * A user control with a title bar on top and a frame panel below it that holds one content
 * control; clicking the title bar switches between the full height and the title-bar-only height.
 * The load handler measures the content, and RefreshHeight uses that height to place the frame
 * panel under the title bar and to compute m_full_height, the expanded height. A toggle either
 * steps Height by m_animation_rate on each 20 ms timer tick or, when AnimationTime is below 20,
 * runs a single tick with a step large enough to finish at once. m_collapsing marks a toggle in
 * progress and blocks SetCollapse, PanelOffset and CollapseEnable until the finishing tick clears
 * it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelvoLia.CollapsablePanel
{
	/// <summary>
	/// Summary description for CollapsablePanel.
	/// </summary>
	public class cCollapsablePanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Extra vertical gap between the bottom of the title bar and the top of the frame panel;
		/// PanelOffset clamps it to zero or more.
		/// </summary>
		private int								m_panel_offset;

		/// <summary>
		/// Set by a title bar click and cleared by the Collapse_Tick call that reaches the target
		/// height; while it is set, SetCollapse, PanelOffset and CollapseEnable change nothing.
		/// </summary>
		private bool							m_collapsing;

		private bool							m_collapsed;

		/// <summary>
		/// Content height measured in CollapsablePanel_Load; RefreshHeight copies it into
		/// m_panel_height and sizes the frame panel with it.
		/// </summary>
		private int								m_content_height;

		private int 							m_panel_height = 100;

		/// <summary>
		/// In milliseconds; below 20 a click toggles instantly instead of starting the timer.
		/// </summary>
		private int								m_animation_time = 1;

		/// <summary>
		/// Pixels added to or removed from Height on each Collapse_Tick call.
		/// </summary>
		private int								m_animation_rate = 100;

		private bool							m_collapse_enable = true;

		/// <summary>
		/// Expanded height of the whole control: title bar, offset and frame panel, as recomputed
		/// by RefreshHeight.
		/// </summary>
		private int								m_full_height = 100 + 18;

		private System.Windows.Forms.Timer		m_collapse_timer = new System.Windows.Forms.Timer();

		private bool mDrawContentBackgroundEnable = false;

		// Constructor.
		public cCollapsablePanel()
		{
			// Creates m_title_bar and m_frame_panel; this must come before the TitleText
			// assignment below, whose setter writes to the title bar.
			InitializeComponent();
			// 
			// Set styles for transparency.
			// 
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
			// 
			// Set minimum size.
			// 
			this.MinimumSize = new Size(0, 18);
			// 
			// Set the title text.
			// 
			this.TitleText = "Title";
			// 
			// Set the collapse timer interval.
			// 
			m_collapse_timer.Interval = 20;
			// The 20 ms interval is the tick length that the rate formula in CollapsablePanel_Load
			// and AnimationTime assumes.
			m_collapse_timer.Tick += new EventHandler(Collapse_Tick);
		}

		// Event handler for paint event of the title panel.
		private void DrawTitleBar(object sender, PaintEventArgs e)
		{
			// 
			// Get graphics object.
            // 
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			// 
			// Draw box.
			//
			Rectangle rectangle;
			Pen pen;
			if(this.Enabled) pen = new Pen(SkinDesign.cSkinDesign.TitleTextColor.Color);
			else pen = new Pen(SkinDesign.cSkinDesign.TitleTextColor.Color);
			// A 10 by 10 box 20 pixels left of the title bar's right edge; for an 18 pixel bar its
			// top is 18 / 2 - 6 = 3, so it spans rows 3 to 13.
			rectangle = new Rectangle(m_title_bar.Width - 20, 
				m_title_bar.Height / 2 - 6, 
				10, 10);
			// 
			// Draw empty box.
			//  
			graphics.DrawRectangle(pen, rectangle);
			// 
			// Define smaller rectangle.
			//  
			rectangle.Inflate(-3,-3);
			// 
			// Draw plus sign if collapsed.
			//	
			if(m_collapsed)
			{
				// Inflate(-3, -3) leaves a 4 by 4 square whose horizontal and vertical centre
				// lines cross to form the plus; the minus below uses only the horizontal line.
				graphics.DrawLine(pen, 
					rectangle.Left, 
					rectangle.Top + rectangle.Height / 2, 
					rectangle.Right, 
					rectangle.Top + rectangle.Height / 2);
				graphics.DrawLine(pen, 
					rectangle.Left + rectangle.Width / 2,
					rectangle.Top,
					rectangle.Left + rectangle.Width / 2, 
					rectangle.Bottom);
			}
			// 
			// Draw minus sign.
			//	
			else
			{
				graphics.DrawLine(pen, 
					rectangle.Left, 
					rectangle.Top + rectangle.Height / 2, 
					rectangle.Right, 
					rectangle.Top + rectangle.Height / 2);
			}
		}

		private void DrawContentBackground(object sender, PaintEventArgs e)
		{
		}

		/// <summary>
		/// Paint handler of m_frame_panel, hooked up in InitializeComponent; it draws the skin
		/// outline around the frame panel's client rectangle.
		/// </summary>
		private void DrawNoContentBackground(object sender, PaintEventArgs e)
		{
			// 
			// Get content.
			// 
			Control content = this.Content;
			if(content == null || !mDrawContentBackgroundEnable || mDrawContentBackgroundEnable)
			{
				// 
				// Get graphics object.
				// 
				Graphics graphics = e.Graphics;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				// 
				// Alphas.
				// 
				byte panel_base_alpha = 127;
				byte panel_glow_alpha = 120;
				// 
				// Draw background.
				// 
				if((mDrawContentBackgroundEnable && !mDrawContentBackgroundEnable))
				{
					SkinDesign.cSkinDesign.DrawBackground(graphics, m_frame_panel.ClientRectangle, 
						SkinDesign.cSkinDesign.PanelBaseStartColor, 
						SkinDesign.cSkinDesign.PanelBaseStopColor, 
						0, null, panel_base_alpha);
					SkinDesign.cSkinDesign.DrawGlow(graphics, m_frame_panel.ClientRectangle, 
						SkinDesign.cSkinDesign.PanelGlowStartColor, 
						SkinDesign.cSkinDesign.PanelGlowStopColor, 
						0, null, panel_glow_alpha, m_frame_panel.Width);
				}
				// 
				// Draw panel outline
				// 
				SkinDesign.cSkinDesign.DrawOutline(graphics, m_frame_panel.ClientRectangle, 
					SkinDesign.cSkinDesign.PanelOutlineColor, 
					0, null);
			}
		}

		private void TitleBar_MouseClick(object sender, MouseEventArgs e)
		{
			if(m_collapse_enable)
			{
				// Collapse_Tick only stops the timer unless this flag is set, so it must be raised
				// before either path below.
				m_collapsing = true;
				// 
				// Initiate animation.
				// 
				if(m_animation_time >= 20)
				{
					m_collapse_timer.Start();
				}
				// 
				// Toggle instantly.
				// 
				else
				{
					// The rate is temporarily set to the current height plus the full height, so
					// one tick overshoots in either direction and takes the finish branch; e.g.
					// Height 118 and full height 118 give 236, and 118 - 236 is not above the
					// title bar height. The old rate is restored afterwards.
					int rate = m_animation_rate;
					m_animation_rate = this.Height + m_full_height;
					Collapse_Tick(null, null);
					m_animation_rate = rate;
				}
			}
		}

		/// <summary>
		/// Places the frame panel under the title bar at the measured content height; when
		/// set_parent_height is true it also recomputes m_full_height and applies it if the panel
		/// is expanded and not animating.
		/// </summary>
		private void RefreshHeight(bool set_parent_height)
		{
			// 
			// Refresh panel height.
			// 
			m_panel_height = m_content_height;
			// 
			// Refresh panel location.
			// 
			int left = 0;
			// The -1 makes the frame panel overlap the title bar's last row; with an 18 pixel bar
			// and zero offset, top is 17.
			int top = m_title_bar.Height + m_panel_offset - 1;
			int height = m_panel_height;
			// 
			// Set inner panel heights.
			// 
			if(set_parent_height)
			{
				// The full height never falls below the title bar height, even when the measured
				// content height is negative.
				if(top + height < m_title_bar.Height)
				{
					m_full_height = m_title_bar.Height;
				}
				else
				{
					m_full_height = top + height;
				}
				// While collapsed or animating, Height is left to Collapse_Tick and SetCollapse;
				// the new m_full_height takes effect on the next expand.
				if(!m_collapsing && !m_collapsed)
				{
					this.Height = m_full_height;
				}
			}
			m_frame_panel.Location = new Point(left, top);
			m_frame_panel.Height = height;
			// 
			// Set inner panel anchor.
			// 
			m_frame_panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Invalidate();
		}

		/// <summary>
		/// Jumps straight to a state without animating. With collapsing enabled and no animation
		/// running, it applies the requested state and returns true. With collapsing disabled, it
		/// forces the expanded state and returns false. During an animation it does nothing.
		/// </summary>
		private bool SetCollapse(bool collapsed)
		{
			// 
			// See if collapsing and refresh size.
			// 
			if(m_collapse_enable && !m_collapsing)
			{
				m_collapse_timer.Stop();
				m_collapsed = collapsed;
				if(m_collapsed) this.Height = m_title_bar.Height;
				else this.Height = m_full_height;
				return true;
			}
			else if(!m_collapse_enable && !m_collapsing)
			{
				m_collapse_timer.Stop();
				m_collapsed = false;
				this.Height = m_full_height;
			}
			return false;
		}

		/// <summary>
		/// Also called by the Content setter with null arguments, so it reruns the measuring and
		/// layout for each new content control.
		/// </summary>
		private void CollapsablePanel_Load(object sender, System.EventArgs e)
		{
			// 
			// Refresh panel.
			// 
			Control content = this.Content;
			if(content != null)
			{
				// Undocking first lets the content report its own height rather than the filled
				// frame size; the content is then docked to fill the frame panel.
				content.Dock = DockStyle.None;
				m_content_height = content.Height;
				content.Dock = DockStyle.Fill;
			}
			else
			{
				// Without content, the frame takes the height left below the title bar and offset;
				// for the default 120 height, an 18 pixel bar and zero offset, that is 103.
				m_content_height = (this.Height - m_title_bar.Height - m_panel_offset + 1);
			}
			RefreshHeight(true);
			// 
			// Refresh animation.
			// 
			if(m_panel_height > 50)
			{
				// Pixels per 20 ms tick needed to cover the panel in about AnimationTime ms; e.g.
				// 200 pixels over 400 ms gives 200 * 20 / 400 = 10. Panels of 50 pixels or less
				// use a fixed step of 5.
				m_animation_rate = (m_panel_height * 20) / m_animation_time;
			}
			else
			{
				m_animation_rate = 5;
			}
			if(m_animation_rate < 1)
			{
				m_animation_rate = 1;
			}
			// 
			// Attach title bar handler.
			// 
			m_title_bar.Paint += new PaintEventHandler(DrawTitleBar);
			// 
			// Refresh collapsing.
			// 
			SetCollapse(m_collapsed);
		}

		private void CollapsablePanel_ClientSizeChanged(object sender, System.EventArgs e)
		{
			// Skips repainting during an animation; Collapse_Tick invalidates once per step
			// itself.
			if(!m_collapsing)
			{
				this.Invalidate();
			}
		}

		/// <summary>
		/// Serves both the timer and the instant path. Each call moves Height one step toward the
		/// full or title-bar height. Once the next step would reach or pass the target, it snaps to
		/// the target, clears m_collapsing and stops the timer.
		/// </summary>
		private void Collapse_Tick(object sender, EventArgs e)
		{
			// 
			// Toggle collapse state.
			// 
			if(m_collapse_enable && m_collapsing)
			{		
				// 
				// Expand.
				// 
				if(m_collapsed)
				{
					// 
					// Increment size.
					// 
					int height = this.Height + m_animation_rate;
					// E.g. Height 18, rate 25, full 118: steps go to 43, 68 and 93, then 93 + 25 =
					// 118 is not below 118, so the next call finishes.
					if(height < m_full_height)
					{
						Height += m_animation_rate; 
					}
					// 
					// Finish.
					// 
					else
					{
						m_collapsed = false;
						m_collapse_timer.Stop();
						this.Height = m_full_height;
						m_collapsing = false;
						// With both flags now cleared, RefreshHeight recomputes m_full_height and
						// applies it to Height.
						this.RefreshHeight(true);
					}
				}
				// 
				// Collapse.
				// 
				else
				{
					// 
					// Decrement size.
					// 
					int height = this.Height - m_animation_rate;
					if(height > m_title_bar.Height)
					{
						this.Height -= m_animation_rate;
					}
					// 
					// Finish.
					// 
					else
					{
						m_collapsed = true;
						m_collapse_timer.Stop();
						this.Height = m_title_bar.Height;
						m_collapsing = false;
					}
				}
				this.Invalidate();
			}
			else
			{
				// A tick with no pending toggle, or with collapsing disabled, just stops the
				// timer.
				m_collapse_timer.Stop();
			}
		}

		// Dispose any used resources.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) {components.Dispose();}
			}
			base.Dispose( disposing );
		}		
		
        #region Designer Properties
        // 
		// The text attribute of the title bar.
		// 
        [Browsable(true), Category("CollapsablePanel"), DefaultValue("Title"), Description("The text that is displayed on the title.")]
		public string TitleText
		{
			get {return m_title_bar.Text;}set
			{
				m_title_bar.Text = value;
				m_title_bar.Invalidate();
			}
		}

		[Browsable(true), DefaultValue(1), Description("The animation time for collapsing the panel in ms. (> 0ms)"), Category("CollapsablePanel")]
		public int AnimationTime
		{
			get
			{
				return m_animation_time;
			}
			set
			{
				// Non-positive values are ignored, which also keeps the division below from
				// dividing by zero.
				if(value > 0)
				{
					// 
					// Register animation attributes.
					// 
					m_animation_time = value;
					// 
					// refresh the animation refresh rate.
					// 
					if(m_panel_height > 50)
					{
						m_animation_rate = (m_panel_height * 20) / m_animation_time;
					}
					else
					{
						m_animation_rate = 5;
					}
					if(m_animation_rate < 1)
					{
						m_animation_rate = 1;
					}
				}
			}
		}


// *************************************************************
//  TCollapsablePanel.Collapsed:
//
// *************************************************************
		[Description("Indicating if control is collapsed."), Category("CollapsablePanel")]
		public bool Collapsed
		{
			get
			{
				return m_collapsed;
			}
			set
			{
				SetCollapse(value);
			}
		}

// *************************************************************
//  TCollapsablePanel.PanelOffset:
//
// *************************************************************
		[Description("Sets the panel offset."), Category("CollapsablePanel")]
		public int PanelOffset
		{
			get
			{
				return m_panel_offset;
			}
			// Ignored during an animation; negative values become 0, then the layout and full
			// height are recomputed.
			set
			{
				// 
				// See if collapsing.
				// 
				if(m_collapsing) return;
				// 
				// Validate value.
				// 
				if(value < 0){value = 0;}
				// 
				// Refresh panel.
				// 
				m_panel_offset = value;
				RefreshHeight(true);
			}
		}

// *************************************************************
//  TCollapsablePanel.Content:
//
// *************************************************************
		[Description("Content of the panel."), Category("CollapsablePanel")]
		public Control Content
		{
			get
			{			
				try
				{
					// Only the frame panel's first child counts as the content; with no children
					// the indexer throws, and null is returned.
					return m_frame_panel.Controls[0];
				}
				catch
				{
				}
				return null;
			}
			set
			{
				// Replaces any existing children and reruns the load handler so the new content is
				// measured and the heights are recomputed; any exception is swallowed.
				try
				{
					// 
					// Clear old controls.
					// 
					m_frame_panel.Controls.Clear();
					// 
					// Set new control.
					// 
					m_frame_panel.Controls.Add(value);
					// 
					// Reexecute control load for refreshing purposes.
					// 
					CollapsablePanel_Load(null, null);
				}
				catch
				{
				}
			}
		}

// *************************************************************
//  TCollapsablePanel.CollapseEnable:
//
//  Enable the collapse mechanism.
//
// *************************************************************
		[Description("Enable the collapse mechanism"), Category("CollapsablePanel")]
		public bool CollapseEnable
		{
			get {return m_collapse_enable;}set
			{
				// Only takes effect while no animation runs; SetCollapse(false) then leaves the
				// panel expanded to full height whether collapsing was enabled or disabled.
				if(!m_collapsing)
				{
					m_collapse_timer.Stop();
					m_collapse_enable = value; 
					SetCollapse(false);
				}
			}
		}
		
		[DefaultValue("false")]
		[Browsable(true)]
		[Description("Enables the drawing method for the content background.")]
		[Category("CollapsablePanel")]
		public bool DrawContentBackgroundEnable
		{
			get
			{
				return mDrawContentBackgroundEnable;
			}
			// Invalidates the content, the frame panel and the control so the frame panel's paint
			// handler runs again.
			set
			{
				mDrawContentBackgroundEnable = value;
				Control content = this.Content;
				if (content != null)
				{
					content.Invalidate();
				}
				m_frame_panel.Invalidate(); 
				this.Invalidate();
			}
		}
        #endregion
		
#region Designer generated code
        // 
        // Required designer variable.
        // 
		private SkinDesign.PelvoLia.Panel.cPanel		m_frame_panel;

		private PelvoLia.TitleBar.cTitleBar	m_title_bar;
        // 
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // 
        private void InitializeComponent()
		{
			this.m_title_bar = new PelvoLia.TitleBar.cTitleBar();
			this.m_frame_panel = new SkinDesign.PelvoLia.Panel.cPanel();
			this.SuspendLayout();
			// 
			// m_title_bar
			// 
			this.m_title_bar.BackColor = System.Drawing.Color.Transparent;
			this.m_title_bar.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_title_bar.Location = new System.Drawing.Point(0, 0);
			this.m_title_bar.MinimumSize = new System.Drawing.Size(0, 18);
			this.m_title_bar.Name = "m_title_bar";
			this.m_title_bar.Size = new System.Drawing.Size(150, 18);
			this.m_title_bar.TabIndex = 0;
			this.m_title_bar.Text = "Title";
			this.m_title_bar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseClick);
			// 
			// m_frame_panel
			// 
			this.m_frame_panel.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.m_frame_panel.BackColor = System.Drawing.Color.Transparent;
			this.m_frame_panel.Location = new System.Drawing.Point(0, 19);
			this.m_frame_panel.Name = "m_frame_panel";
			this.m_frame_panel.Size = new System.Drawing.Size(150, 101);
			this.m_frame_panel.TabIndex = 1;
			this.m_frame_panel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawNoContentBackground);
			// 
			// cCollapsablePanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_title_bar);
			this.Controls.Add(this.m_frame_panel);
			this.DoubleBuffered = true;
			this.Name = "cCollapsablePanel";
			this.Size = new System.Drawing.Size(150, 120);
			this.Load += new System.EventHandler(this.CollapsablePanel_Load);
			this.ClientSizeChanged += new System.EventHandler(this.CollapsablePanel_ClientSizeChanged);
			this.ResumeLayout(false);

		}
#endregion
	}
}
