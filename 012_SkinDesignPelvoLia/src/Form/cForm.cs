/*
 * Replaces the standard Windows frame of a WinForms window with a skin-painted title bar, border,
 * icon and caption buttons. WndProc is the hub. Unless NCAreaPaintEnable is off or
 * m_force_old_style is set, it routes non-client messages to handlers that size the client area
 * from ClientAreaMargin, answer hit tests from button bounds and border widths, paint the frame
 * through an off-screen bitmap, and run a modal mouse loop while a caption button is pressed.
 * Activation changes drive two timers that fade m_glow_alpha, which the title painting reads.
 * Custom system-menu items live in m_sys_context_list and are dispatched by id from WM_SYSCOMMAND
 * or WM_APP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SkinDesign.PelvoLia.Native;

namespace SkinDesign.PelvoLia.Form
{
    public class cForm : System.Windows.Forms.Form
    {
	    /// <summary>
	    /// Static, so it applies to every cForm at once and is read on each message. When true,
	    /// WndProc, SetClientSizeCore, SizeFromClientSize and InvalidateWindow use default frame
	    /// handling, even if NCAreaPaintEnable is true.
	    /// </summary>
	    public static bool m_force_old_style = false;
	    /// <summary>
	    /// When true, an activation change sets m_glow_alpha straight to 255 or 0 instead of
	    /// starting a fade timer (see WmNCActivate).
	    /// </summary>
	    public static bool m_force_fast_glow_fade = false;
	    /// <summary>
	    /// Only CreateParams reads this, so it affects only windows whose handles are created after
	    /// it is set.
	    /// </summary>
	    public static bool m_ex_style = false;

		/// <summary>
		/// Start of the private application message range. The dock button sends it with the DOCK
		/// id in wParam, and both WndProc modes dispatch it to the system-menu item list.
		/// </summary>
		const int WM_APP = 0x8000;
		const int WM_GETMINMAXINFO = 0x0024;
		const int WM_NCUAHDRAWCAPTION = 0x00AE;
		/// <summary>
		/// Upper bound of the mouse-message range that PeekMessage filters in DepressButton.
		/// </summary>
		const int WM_MOUSELAST = 0x020D;
		/// <summary>
		/// Hit-test code for the dock button. It is set as that button's HitTestCode, returned from
		/// WM_NCHITTEST and matched in OnNonClientMouseDown, so it must differ from the other HT
		/// codes used here.
		/// </summary>
		const int HTDOCK = 22;

        /// <summary>
        /// InitializeComponent runs first, while m_caption_buttons is still empty, so its
        /// ClientSize goes through SetClientSizeCore with no buttons to lay out. InitDrawing must
        /// come before SetupControlBox because it sets m_glow_intervall, which SetupControlBox
        /// copies into both timers.
        /// </summary>
        public cForm()
		{
			InitializeComponent();
		
			InitDrawing();
		
			// These styles cover the client area only; the frame is buffered separately in
			// PaintNonClientArea.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);

			SetupControlBox();
			// Reading Handle in SetupSystemMenu creates the window during construction (on Windows).
			// CreateParams and OnHandleCreated therefore run here, with the static flags as they
			// are at this moment.
			SetupSystemMenu();
		
			InvalidateWindow();
		
			// The delegate is kept so that Dispose can pass the same instance to
			// RemoveSkinChangeCallback.
			m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);
			cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);			
		}

        protected override void Dispose(bool disposing)
        {
            // Removes the handler registered in the constructor, disposes the small-icon copy
            // owned by the Icon setter, and destroys any dock tooltip, whose native window is
            // owned by this form.
            if (disposing)
            {
                if(m_control_skin_changed_handler != null) cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);
                m_control_skin_changed_handler = null;
			
                if(smallIcon != null) smallIcon.Dispose();

                if (dock_button_tooltip != null)
                {
                    dock_button_tooltip.Destroy();
                    dock_button_tooltip = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
                // The window style always includes a system menu, whatever ControlBox is, so the
                // items from AddNewSystemMenuItem have a menu to live in.
                cp.Style |= NativeMethods.WS_SYSMENU;
                // Vista through Windows 10 get only WS_EX_COMPOSITED, and XP also gets
                // WS_EX_LAYERED. When m_ex_style is false, no extended style is added on any
                // system.
                if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
				{
					if (m_ex_style)
					{
                        cp.ExStyle |= NativeMethods.WS_EX_COMPOSITED;
                    }
				}
                else if(NativeMethods.IsWinXP)
				{
					if (m_ex_style)
					{
                        cp.ExStyle |= NativeMethods.WS_EX_COMPOSITED | NativeMethods.WS_EX_LAYERED;
                    }
				}
				return cp;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// Default-frame mode lets the base handle every message first, then also dispatches
			// WM_SYSCOMMAND and WM_APP to the menu items. Skinned mode hands each listed message
			// to its own handler, which either sets m.Result or forwards to base.WndProc or
			// DefWndProc.
			if (!NCAreaPaintEnable || m_force_old_style)
			{
				base.WndProc(ref m);

				switch (m.Msg)
				{
					// This runs after base.WndProc, so the item's handler follows the default
					// system-command processing.
					case NativeMethods.WM_SYSCOMMAND:
						OnSystemCommand(m.WParam.ToInt32());
						break;
					case WM_APP:
						OnAppCommand(m.WParam.ToInt32());
						break;
				}
			}
			else
			{
				switch (m.Msg)
				{
					case NativeMethods.WM_NCCALCSIZE:
						WmNCCalcSize(ref m);
						break;
					case NativeMethods.WM_NCHITTEST:
						WmNCHitTest(ref m);
						break;
					case NativeMethods.WM_NCPAINT:
						WmNCPaint(ref m);
						break;
					case NativeMethods.WM_NCACTIVATE:
						WmNCActivate(ref m);
						break;
					case NativeMethods.WM_SETTEXT:
						WmSetText(ref m);
						break;
					case NativeMethods.WM_NCMOUSEMOVE:
						WmNCMouseMove(ref m);
						break;
					case NativeMethods.WM_NCMOUSELEAVE:
						WmNCMouseLeave(ref m);
						break;
					case NativeMethods.WM_NCLBUTTONDOWN:
						WmNCLButtonDown(ref m);
						break;
					// Passed straight to the base, as is WM_GETMINMAXINFO below; this has the same
					// effect as the default case.
					case WM_NCUAHDRAWCAPTION:
						base.WndProc(ref m);
						break;
					case NativeMethods.WM_SYSCOMMAND:
						WmSysCommand(ref m);
						break;
					case NativeMethods.WM_WINDOWPOSCHANGED:
						WmWindowPosChanged(ref m);
						break;
					case NativeMethods.WM_ERASEBKGND:
						WmEraseBkgnd(ref m);
						break;
					case WM_GETMINMAXINFO:
						base.WndProc(ref m);
						break;
					case WM_APP:
						WmAppCommand(ref m);
						break;
					default:
						base.WndProc(ref m);
						break;
				}
			}
		}

		/// <summary>
		/// The Win32 libraries the frame calls exist only on these systems.
		/// </summary>
		static bool IsWindows
		{
			// Also gates NCAreaPaintEnable, the system menu, SetWindowRgn and
			// cSysContextItem.AddToMenu.
			get { return NativeMethods.IsWinXP || NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10; }
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// SetWindowTheme with two empty strings removes the visual-style theme from this
			// window. On Windows 10 this happens only for windows that are not shown in the
			// taskbar.
			if (NativeMethods.IsWinXP || NativeMethods.IsWinVista_Win7_Win8)
			{
				NativeMethods.SetWindowTheme(Handle, "", "");
			}
			else if(NativeMethods.IsWin10)
			{
				if (!ShowInTaskbar)
				{
					NativeMethods.SetWindowTheme(Handle, "", "");
				}
			}

			if (IsWindows)
			{
				// This call affects the whole process. Once any cForm handle exists, no window of
				// the process is swapped for a ghost window when it stops responding.
				NativeMethods.DisableProcessWindowsGhosting();
			}

			base.OnHandleCreated(e);
		}

		//
		// Border and title
		//
		readonly Padding m_icon_margin = new Padding(5, 5, 5, 5);
		/// <summary>
		/// Each caption button is 16 x 16 with a 5 px margin. Maximize uses 1 on its left and
		/// minimize uses 1 on its right, so that pair sits 2 px apart.
		/// </summary>
		readonly Padding m_caption_button_margin = new Padding(5, 5, 5, 5);

		const int m_icon_width = 16;
		const int m_icon_height = 16;

		const int m_caption_button_width = 16;
		const int m_caption_button_height = 16;

		/// <summary>
		/// The title bar sits 6 px in from the left, top and right edges. ClientAreaMargin reserves
		/// 6 px borders and a 32 px top band, which is 6 px of margin plus the 26 px title height.
		/// </summary>
		readonly Padding TitleMargin = new Padding(6, 6, 6, 0);
		readonly Padding ClientAreaMargin = new Padding(6, 32, 6, 6);

		/// <summary>
		/// A pointer within 6 px of an edge resizes. Within 12 px of a corner along that edge, the
		/// corner code takes over.
		/// </summary>
		int BorderSizeHit = 6;
		int CornerSizeHit = 12;

		const int m_border_width = 6;
		const int m_title_height = 26;
		/// <summary>
		/// The title text starts 6 px into the title rectangle; the icon width is added on top of
		/// this when an icon is shown.
		/// </summary>
		const int m_title_text_offset = 6;

		//
		// Control box
		//
		void SetupControlBox()
		{
			// Buttons are added in right-to-left order. UpdateCaptionButtonBounds places each one
			// to the left of the one before it, so close ends up rightmost, then maximize,
			// minimize, help and dock.
			closeButton = new CaptionButton(CaptionType.Close, m_caption_button_width, m_caption_button_height, m_caption_button_margin);
			closeButton.Enabled = ControlBox;
			closeButton.HitTestCode = NativeMethods.HTCLOSE; // NOTE: We need to specify the associate hit test codes
			m_caption_buttons.Add(closeButton);

			maximizeButton = new CaptionButton(CaptionType.Maximize, m_caption_button_width, m_caption_button_height, new Padding(1, m_caption_button_margin.Top, m_caption_button_margin.Right, m_caption_button_margin.Bottom));
			maximizeButton.Enabled = MaximizeBox;
			maximizeButton.HitTestCode = NativeMethods.HTMAXBUTTON;
			m_caption_buttons.Add(maximizeButton);

			minimizeButton = new CaptionButton(CaptionType.Minimize, m_caption_button_width, m_caption_button_height, new Padding(m_caption_button_margin.Left, m_caption_button_margin.Top, 1, m_caption_button_margin.Bottom));
			minimizeButton.Enabled = MinimizeBox;
			minimizeButton.HitTestCode = NativeMethods.HTMINBUTTON;
			m_caption_buttons.Add(minimizeButton);

			helpButton = new CaptionButton(CaptionType.Help, m_caption_button_width, m_caption_button_height, m_caption_button_margin);
			helpButton.Enabled = HelpButton;
			helpButton.HitTestCode = NativeMethods.HTHELP;
			m_caption_buttons.Add(helpButton);

			dockButton = new CaptionButton(CaptionType.Dock, m_caption_button_width, m_caption_button_height, m_caption_button_margin);
			dockButton.Enabled = DockBox;
			dockButton.HitTestCode = HTDOCK;
			m_caption_buttons.Add(dockButton);


			// Minimize and maximize are shown as a pair if either is enabled, so a disabled one
			// still appears next to its partner. Close is shown when any button is enabled. The
			// property setters below repeat these rules.
			minimizeButton.Visible = maximizeButton.Enabled || minimizeButton.Enabled;
			maximizeButton.Visible = maximizeButton.Enabled || minimizeButton.Enabled;
			helpButton.Visible = helpButton.Enabled;
			dockButton.Visible = dockButton.Enabled;

			closeButton.Visible = closeButton.Enabled ||
				maximizeButton.Enabled ||
				minimizeButton.Enabled ||
				helpButton.Enabled ||
				dockButton.Enabled;

			// The interval is copied only here. A later skin change updates m_glow_intervall
			// through InitDrawing, but these Interval values stay as set now.
			m_glow_fade_in_timer.Interval = m_glow_intervall;
			m_glow_fade_out_timer.Interval = m_glow_intervall;
			m_glow_fade_in_timer.Tick += GlowFadeIn_Tick;
			m_glow_fade_out_timer.Tick += GlowFadeOut_Tick;
		}

		void SetupSystemMenu()
		{
			if (IsWindows)
			{
				// A bRevert of 0 returns the window's own copy of the system menu for AppendMenu
				// to change. The separator goes in front of the custom items.
				IntPtr sysMenu = NativeMethods.GetSystemMenu(Handle, 0);
				if (sysMenu != IntPtr.Zero)
				{
					NativeMethods.AppendMenu(sysMenu, NativeMethods.MF_SEPARATOR, 0, null);
				}
			}
			// base.TopMost is used so that the TopMost override, which toggles, is skipped. The
			// window starts not topmost, which matches the "Always on top" label added next.
			base.TopMost = false;
			AddNewSystemMenuItem((int)eSystemMenuItemsID.ALWAYS_ON_TOP, "Always on top", AlwaysOnTopItemClick);
		}

		cSysContextItem FindSystemContextItem(int id)
		{
			// Linear search by command id; it returns null when no item has that id. Ids stay
			// unique because AddNewSystemMenuItem refuses duplicates.
			foreach (cSysContextItem item in m_sys_context_list)
			{
				if (item.m_id == id)
				{
					return item;
				}
			}
			return null;
		}

		public enum eSystemMenuItemsID
		{
			/// <summary>
			/// Command ids arrive as wParam of WM_SYSCOMMAND from the menu, or of WM_APP from the
			/// dock button. DOCK has no item until a caller adds one with this id.
			/// </summary>
			ALWAYS_ON_TOP = 128,
			DOCK = 129
		}

		/// <summary>
		/// Adds an item as the overload below does, with an id chosen here: the one given, or the
		/// next one above it that no item uses. The chosen id is written back.
		/// </summary>
		public bool AddNewSystemMenuItem(ref int id, string text, EventHandler del)
		{
			// Example: if ids 128 and 129 are taken and id is 128, the loop leaves id at 130.
			while (FindSystemContextItem(id) != null)
			{
				id++;
			}
			return AddNewSystemMenuItem(id, text, del);
		}

		public bool AddNewSystemMenuItem(int id, string text, EventHandler del)
		{
			// Returns false for a duplicate id, or when the item cannot be appended (off Windows,
			// or no system menu). The item is then not stored, so OnSystemCommand can never find
			// it.
			if(FindSystemContextItem(id) != null)
			{
				return false;
			}
			cSysContextItem item = new cSysContextItem(id, text, del, this);
			// Off Windows there is no system menu: the handle is not read, so the window is not
			// created (and mapped by later property changes) before it is shown.
			if (item.AddToMenu(IsWindows ? Handle : IntPtr.Zero))
			{
				m_sys_context_list.Add(item);
				return true;
			}
			return false;
		}

        public bool ModifySystemMenuItem(int id, string new_text)
        {
			// Returns false for an unknown id. Otherwise the item relabels itself at the menu
			// position it recorded when it was appended.
			cSysContextItem item = FindSystemContextItem(id);
			if (item == null) return false;
			return item.Modify(new_text, Handle);
        }

        private void AlwaysOnTopItemClick(object sender, System.EventArgs e)
        {
            // Toggles topmost, then relabels the item to describe the new state. The TopMost
            // setter also calls this after inverting base.TopMost first.
            base.TopMost = !base.TopMost;
			if (base.TopMost)
			{                
				ModifySystemMenuItem((int)eSystemMenuItemsID.ALWAYS_ON_TOP, "Not always on top");
            }
			else
			{
                ModifySystemMenuItem((int)eSystemMenuItemsID.ALWAYS_ON_TOP, "Always on top");
			}
        }

        private void UpdateCaptionButtonBounds(Rectangle windowRect)
		{
			// Lays out visible buttons leftwards from the right edge. Example: in a 300 px window
			// with only close visible, right is 294 and top is 6. Close gets left 294 - (16 + 5) =
			// 273 and top 6 + 5 = 11, and the next button would end at 268. Hidden buttons take no
			// space, but their BackgroundImage is still cleared.
			int right = windowRect.Width - TitleMargin.Right;
			
			int top = TitleMargin.Top;

			int left = right;
			foreach (CaptionButton currentButton in m_caption_buttons)
			{
				if (currentButton.Visible)
				{
					int buttonTop = top + currentButton.Margin.Top;
					int buttonLeft = left - (currentButton.Size.Width + currentButton.Margin.Right);
					currentButton.Bounds = new Rectangle(buttonLeft, buttonTop, currentButton.Size.Width, currentButton.Size.Height);
					left = buttonLeft - currentButton.Margin.Left;
				}
				currentButton.BackgroundImage = null;
			}
		}
		
		protected void UpdateWindowState()
		{
			// Switches the maximize glyph between Restore and Maximize only when the maximized
			// state changes. WM_ERASEBKGND and WM_WINDOWPOSCHANGED call this after their base
			// handling.
			bool oldRestore = this.restoreButton;

			if (this.WindowState == FormWindowState.Maximized)
			{
				this.restoreButton = true;
			}
			else
			{
				this.restoreButton = false;
			}
			if (this.restoreButton != oldRestore)
			{
				if (this.restoreButton)
				{
					this.maximizeButton.CaptionType = CaptionType.Restore;
				}
				else
				{
					this.maximizeButton.CaptionType = CaptionType.Maximize;
				}
				// Vista and later repaint the whole frame; XP redraws only this button on the
				// window DC.
				if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
				{
					InvalidateWindow();
				}
				else
				{
					DrawButton(this.maximizeButton);
				}
			}
		}

		private void DrawButton(CaptionButton button)
		{
			// Draws a single button straight onto the window DC, outside WM_NCPAINT. Nothing is
			// drawn before the handle exists.
			if (this.IsHandleCreated)
			{
                IntPtr hdc = NativeMethods.GetDCEx(this.Handle, (IntPtr)1, NativeMethods.DCX_WINDOW | NativeMethods.DCX_CACHE | NativeMethods.DCX_CLIPSIBLINGS | NativeMethods.DCX_INTERSECTRGN);
				if (hdc != IntPtr.Zero)
				{
					using (Graphics g = Graphics.FromHdc(hdc))
					{
						button.DrawButton(g, true);
					}
				}
				NativeMethods.ReleaseDC(this.Handle, hdc);
			}
		}

		private bool DepressButton(CaptionButton currentButton)
		{
			// Runs a local loop after a left press on a caption button. It captures the mouse,
			// shows the pressed state, and removes only mouse messages from the queue, so WndProc
			// does not see them. Moving off the button sets it back to Normal; moving back presses
			// it again. A disabled button returns false at once.
			if (!currentButton.Enabled)
			{
				return false;
			}

			bool clicked = false;

			try
			{
				this.Capture = true;
				currentButton.State = CaptionButtonState.Pressed;
				DrawButton(currentButton);
				if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
				{
					InvalidateWindow();
				}

				bool finished = false;
				while (!finished)
				{
					Message msg = new Message();
					// PeekMessage does not block, so the loop keeps polling until a button-up
					// arrives. Messages that are not mouse messages stay queued until the loop
					// ends.
					bool hasMessage = NativeMethods.PeekMessage(ref msg, IntPtr.Zero, NativeMethods.WM_MOUSEFIRST, WM_MOUSELAST, NativeMethods.PM_REMOVE);
					if (hasMessage)
					{
						finished = false;

						switch (msg.Msg)
						{
							case NativeMethods.WM_MOUSEMOVE:
								{
									// With capture set, lParam carries client coordinates. They go
									// to screen and then to window coordinates so they can be
									// compared with the window-relative button bounds.
									Point p = PointToWindow( this.PointToScreen( new Point(msg.LParam.ToInt32()) ) );
									if (currentButton.Bounds.Contains(p))
									{
										if (currentButton.State == CaptionButtonState.Normal)
										{
											currentButton.State = CaptionButtonState.Pressed;
											DrawButton(currentButton);
											if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
											{
												InvalidateWindow();
											}
										}
									}
									else
									{
										if (currentButton.State == CaptionButtonState.Pressed)
										{
											currentButton.State = CaptionButtonState.Normal;
											DrawButton(currentButton);
											if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
											{
												InvalidateWindow();
											}
										}
									}
								}
								break;
							case NativeMethods.WM_LBUTTONUP:
								{
									if (currentButton.State == CaptionButtonState.Pressed)
									{
										currentButton.State = CaptionButtonState.Normal;
									}
									DrawButton(currentButton);
									if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
									{
										InvalidateWindow();
									}
									Point p = PointToWindow(this.PointToScreen(new Point(msg.LParam.ToInt32())));
									// The click counts only if the button is released inside the
									// button's bounds.
									clicked = currentButton.Bounds.Contains(p);
									finished = true;
								}
								break;
						}//switch

					}//if
				}//while
			}//try
			finally
			{
				// Capture is released even if drawing throws.
				this.Capture = false;
			}

			return clicked;
		}

		public Point PointToWindow(Point screenPoint)
		{
			// Converts screen coordinates to window-relative ones using Location. Example: a form
			// at (100, 50) turns screen point (130, 60) into (30, 10).
			return new Point(screenPoint.X - Location.X, screenPoint.Y - Location.Y);
		}

		protected virtual void OnSystemCommand(int system_command_id)
		{
			// Ids with no item, including the standard SC_ commands, are ignored here.
			// CallFromMenu invokes the item's handler with this form as sender.
			cSysContextItem item = FindSystemContextItem(system_command_id);
			if (item != null)
			{
				item.CallFromMenu();
			}
		}

		private void WmSysCommand(ref Message m)
		{
			// The item's handler runs before DefWndProc, so standard commands such as the SC_CLOSE
			// sent by the caption buttons still get default processing.
			OnSystemCommand(m.WParam.ToInt32());
			this.DefWndProc(ref m);
		}

		protected virtual void OnAppCommand(int app_command_id)
		{
			cSysContextItem item = FindSystemContextItem(app_command_id);
			if (item != null)
			{
				item.CallFromMenu();
			}
		}

		private void WmAppCommand(ref Message m)
		{
			// This is the same dispatch as for system commands, for the WM_APP message sent by the
			// dock button.
			OnAppCommand(m.WParam.ToInt32());
			this.DefWndProc(ref m);
		}

		private void WmEraseBkgnd(ref Message m)
		{
			base.WndProc(ref m);
			// The state check is hooked onto erasing as well, so the maximize glyph also updates
			// on repaints that are not position changes.
			UpdateWindowState();
		}

		private void WmWindowPosChanged(ref Message m)
		{
			base.WndProc(ref m);
			UpdateWindowState();
		}

		protected void OnNonClientAreaCalcSize(ref Rectangle bounds, bool update)
		{
			// Shrinks a window rectangle to the client rectangle. Example: (0, 0, 300, 200)
			// becomes (6, 32, 288, 162), because Horizontal is 12 and Vertical is 38. With update
			// true, the buttons are first laid out against the full width. Each call also
			// invalidates the client area.
			if (update)
			{
				UpdateCaptionButtonBounds(bounds);
			}
			bounds = new Rectangle(bounds.Left +   ClientAreaMargin.Left,
								   bounds.Top +    ClientAreaMargin.Top,
								   bounds.Width -  ClientAreaMargin.Horizontal,
								   bounds.Height - ClientAreaMargin.Vertical
								  );
			Invalidate();
		}

		private void WmNCCalcSize(ref Message m)
		{
			// With wParam FALSE, lParam points to a single RECT. With TRUE, it points to
			// NCCALCSIZE_PARAMS, whose first rectangle is the proposed window rectangle and is
			// replaced by the new client rectangle. Either way the struct is written back into the
			// caller's memory. UpdateCaptionButtonBounds uses only the width, so screen-based
			// coordinates here do not shift the buttons.
			if (m.WParam == NativeMethods.FALSE)
			{
				NativeMethods.RECT r = (NativeMethods.RECT)m.GetLParam(typeof(NativeMethods.RECT));
				Rectangle rect = r.Rect;
				OnNonClientAreaCalcSize(ref rect, true);
				r = NativeMethods.RECT.FromRectangle(rect);
				Marshal.StructureToPtr(r, m.LParam, false);
			}
			else if (m.WParam == NativeMethods.TRUE)
			{
				NativeMethods.NCCALCSIZE_PARAMS nc = (NativeMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeMethods.NCCALCSIZE_PARAMS));
				Rectangle rect = nc.rectProposed.Rect;
				OnNonClientAreaCalcSize(ref rect, true);
				nc.rectProposed = NativeMethods.RECT.FromRectangle(rect);
				Marshal.StructureToPtr(nc, m.LParam, false);
			}
			m.Result = IntPtr.Zero;
		}

		protected override void SetClientSizeCore(int x, int y)
		{
			// Skinned mode derives the outer size from ClientAreaMargin rather than from system
			// metrics. It then records both sizes with UpdateBounds, so ClientSize reads back as
			// (x, y). Example: a client of 292 x 273 gives a 304 x 311 window.
			if (!NCAreaPaintEnable || m_force_old_style)
			{
				base.SetClientSizeCore(x, y);
				return;
			}
			Size = SizeFromClientSize(x, y, true);
			this.UpdateBounds(Location.X, Location.Y, Size.Width, Size.Height, x, y);
		}

		private Size SizeFromClientSize(int x, int y, bool updatebuttons)
		{
			// Measures the frame by passing a 1000 x 1000 rectangle through the calc-size step and
			// taking the difference: 1000 - 988 = 12 extra width and 1000 - 962 = 38 extra height.
			// With updatebuttons true, the buttons are laid out for a 1000 px wide window until
			// the next WM_NCCALCSIZE.
			Rectangle rect = new Rectangle(0, 0, 1000, 1000);
			OnNonClientAreaCalcSize(ref rect, updatebuttons);
			return new Size(x + (1000 - rect.Width), y + (1000 - rect.Height));
		}

		protected override Size SizeFromClientSize(Size clientSize)
		{
			if (!NCAreaPaintEnable || m_force_old_style)
			{
				return base.SizeFromClientSize(clientSize);
			}
			// WinForms uses this for its own client-to-window conversions, and it does not lay the
			// buttons out again.
			return SizeFromClientSize(clientSize.Width, clientSize.Height, false);
		}

		protected int OnNonClientAreaHitTest(Point p)
		{
			// Resolves a window-relative point in this order: visible caption buttons, then the
			// icon (not for tool windows), then resize edges and corners (sizable styles only),
			// then the top band as caption, then the side and bottom margins as border, else
			// client. Example in a sizable 300 x 200 window: (3, 100) is HTLEFT, (3, 5) is
			// HTTOPLEFT, (150, 20) is HTCAPTION and (150, 100) is HTCLIENT.
			foreach (CaptionButton button in m_caption_buttons)
			{
				if (button.Visible && button.Bounds.Contains(p) && button.HitTestCode > 0)
				{
					// The dock tooltip is driven by hit testing. The first hit on the dock button
					// creates it with a 1000 ms delay, later hits only move its anchor, and a hit
					// on any other button destroys it. Its text is the DOCK item's text when that
					// item exists.
					if (DockBox && button.HitTestCode == HTDOCK)
					{
						if (dock_button_tooltip == null)
						{
							Point screen_pt = this.PointToScreen(p);
							cSysContextItem dock_item = FindSystemContextItem((int)eSystemMenuItemsID.DOCK);
							string tooltip_text = "Dock";
							if (dock_item != null)
							{
								tooltip_text = dock_item.m_text;
							}
							dock_button_tooltip = new cToolTip(this, string.Empty, tooltip_text, 1000);
							dock_button_tooltip.Show(screen_pt);
						}
						else
						{
							Point screen_pt = this.PointToScreen(p);
							dock_button_tooltip.UpdatePosition(screen_pt);
						}
					}
					else if (dock_button_tooltip != null)
					{
						dock_button_tooltip.Destroy();
						dock_button_tooltip = null;
					}
					return button.HitTestCode;
				}
			}

			// No button was hit, so any tooltip left over from an earlier dock hover is removed.
			if (dock_button_tooltip != null)
			{
				dock_button_tooltip.Destroy();
				dock_button_tooltip = null;
			}

			if (FormBorderStyle != FormBorderStyle.FixedToolWindow && FormBorderStyle != FormBorderStyle.SizableToolWindow)
			{
				if (GetIconRectangle().Contains(p))
				{
					return NativeMethods.HTSYSMENU;
				}
			}

			if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow)
			{
				if (p.X <= BorderSizeHit)
				{
					if (p.Y <= CornerSizeHit) return NativeMethods.HTTOPLEFT;
					if (p.Y >= this.Height - CornerSizeHit) return NativeMethods.HTBOTTOMLEFT;
					return NativeMethods.HTLEFT;
				}
				if (p.X >= this.Width - BorderSizeHit)
				{
					if (p.Y <= CornerSizeHit) return NativeMethods.HTTOPRIGHT;
					if (p.Y >= this.Height - CornerSizeHit) return NativeMethods.HTBOTTOMRIGHT;
					return NativeMethods.HTRIGHT;
				}
				if (p.Y <= BorderSizeHit)
				{
					if (p.X <= CornerSizeHit) return NativeMethods.HTTOPLEFT;
					if (p.X >= this.Width - CornerSizeHit) return NativeMethods.HTTOPRIGHT;
					return NativeMethods.HTTOP;
				}
				if (p.Y >= this.Height - BorderSizeHit)
				{
					if (p.X <= CornerSizeHit) return NativeMethods.HTBOTTOMLEFT;
					if (p.X >= this.Width - CornerSizeHit) return NativeMethods.HTBOTTOMRIGHT;
					return NativeMethods.HTBOTTOM;
				}
			}

			// The test uses ClientAreaMargin.Top (32), not the title height, so the whole band
			// above the client area drags the window.
			if (p.Y <= ClientAreaMargin.Top)
			{
				return NativeMethods.HTCAPTION;
			}
			if (p.X <= ClientAreaMargin.Left || p.X >= this.Width - ClientAreaMargin.Right || p.Y >= this.Height - ClientAreaMargin.Bottom)
			{
				return NativeMethods.HTBORDER;
			}
			return NativeMethods.HTCLIENT;
		}

		private void WmNCHitTest(ref Message m)
		{
			// The Point(int) constructor splits lParam into x from the low word and y from the
			// high word, both as signed 16-bit values.
			Point screen_pt = new Point(m.LParam.ToInt32());
			Point window_pt = PointToWindow(screen_pt);
			m.Result = new IntPtr(OnNonClientAreaHitTest(window_pt));
		}

		protected void OnNonClientMouseMove(MouseEventArgs mouseEventArgs)
		{
			// The button under the pointer switches to Over, and any other button not in Normal
			// goes back to Normal, which also clears a leftover Pressed. Each change is drawn at
			// once. HookMouseEvent and UnhookMouseEvent set the trakingMouse flag that
			// OnNonClientMouseLeave checks.
			foreach (CaptionButton button in m_caption_buttons)
			{
				if (button.Visible && button.Bounds.Contains(mouseEventArgs.X, mouseEventArgs.Y) && button.HitTestCode > 0)
				{
					if (button.State != CaptionButtonState.Over)
					{
						button.State = CaptionButtonState.Over;
						DrawButton(button);
						HookMouseEvent();
						if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
						{
							InvalidateWindow();
						}
					}
				}
				else if (button.State != CaptionButtonState.Normal)
				{
					button.State = CaptionButtonState.Normal;
					DrawButton(button);
					UnhookMouseEvent();
					if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
					{
						InvalidateWindow();
					}
				}
			}
		}

		private void WmNCMouseMove(ref Message msg)
		{
			Point p = PointToWindow(new Point(msg.LParam.ToInt32()));
			OnNonClientMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
			// Result 0 and no forwarding: the base never sees non-client mouse moves in skinned
			// mode.
			msg.Result = IntPtr.Zero;
		}

		protected void OnNonClientMouseLeave(EventArgs args)
		{
			// Resets every hovered or pressed button when the pointer leaves the frame, but only
			// while a hover has set trakingMouse.
			if (!trakingMouse)
			{
				return;
			}
			foreach (CaptionButton button in m_caption_buttons)
			{
				if (button.State != CaptionButtonState.Normal)
				{
					button.State = CaptionButtonState.Normal;
					DrawButton(button);
					UnhookMouseEvent();
					if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
					{
						InvalidateWindow();
					}
				}
			}
		}

		private void WmNCMouseLeave(ref Message m)
		{
			OnNonClientMouseLeave(EventArgs.Empty);
		}

		protected void OnNonClientMouseDown(NonClientMouseEventArgs args)
		{
			// Handles only left presses on caption buttons. Each runs DepressButton's loop and, if
			// the release lands on the button, sends the matching command to this window
			// synchronously. Handled is set even when the press is abandoned, so DefWndProc never
			// runs for these codes. All other hit codes leave Handled false.
			if (args.Button != MouseButtons.Left)
			{
				return;
			}
			switch (args.HitTest)
			{
				case HTDOCK:
					if (DepressButton(dockButton))
					{
						// The dock button goes through WM_APP with the DOCK id, so it acts only if
						// an item with that id has been added.
						NativeMethods.SendMessage(this.Handle, WM_APP, (IntPtr)(int)eSystemMenuItemsID.DOCK, IntPtr.Zero);
					}
					args.Handled = true;
					break;
				case NativeMethods.HTCLOSE:
					if (DepressButton(closeButton))
					{
						NativeMethods.SendMessage(this.Handle, NativeMethods.WM_SYSCOMMAND, (IntPtr)NativeMethods.SC_CLOSE, IntPtr.Zero);
					}
					args.Handled = true;
					break;
				case NativeMethods.HTMINBUTTON:
					if (DepressButton(minimizeButton))
					{
						NativeMethods.SendMessage(this.Handle, NativeMethods.WM_SYSCOMMAND, (IntPtr)NativeMethods.SC_MINIMIZE, IntPtr.Zero);
					}
					args.Handled = true;
					break;
				case NativeMethods.HTMAXBUTTON:
					if (DepressButton(maximizeButton))
					{
						// The same button restores or maximizes, depending on the current state.
						int command = WindowState == FormWindowState.Maximized ? NativeMethods.SC_RESTORE : NativeMethods.SC_MAXIMIZE;
						NativeMethods.SendMessage(this.Handle, NativeMethods.WM_SYSCOMMAND, (IntPtr)command, IntPtr.Zero);
					}
					args.Handled = true;
					break;
				case NativeMethods.HTHELP:
					if (DepressButton(helpButton))
					{
						// Builds the HELPINFO for a WM_HELP, with the window-relative press point.
						// The unmanaged copy is freed once the synchronous SendMessage returns.
						NativeMethods.HELPINFO helpInfo = new NativeMethods.HELPINFO();
						helpInfo.cbSize = Marshal.SizeOf(typeof(NativeMethods.HELPINFO));
						helpInfo.MousePosX = args.Location.X;
						helpInfo.MousePosY = args.Location.Y;
						helpInfo.hItemHandle = this.Handle;
						helpInfo.dwContextId = 0;
						helpInfo.iCtrlId = 0;
						helpInfo.iContextType = 1; // HELPINFO_WINDOW
						IntPtr lpHelpInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.HELPINFO)));
						try
						{
							Marshal.StructureToPtr(helpInfo, lpHelpInfo, false);
							NativeMethods.SendMessage(this.Handle, NativeMethods.WM_HELP, IntPtr.Zero, lpHelpInfo);
						}
						finally
						{
							Marshal.FreeHGlobal(lpHelpInfo);
						}
					}
					args.Handled = true;
					break;
			}
		}

		private void WmNCLButtonDown(ref Message msg)
		{
			Point p = PointToWindow(new Point(msg.LParam.ToInt32()));
			NonClientMouseEventArgs args = new NonClientMouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0, msg.WParam.ToInt32());
			OnNonClientMouseDown(args);
			// Presses that are not handled (caption drag, borders, the icon) go to DefWndProc,
			// which starts the usual move, size or menu behaviour. Result is TRUE in every case.
			if (!args.Handled)
			{
				this.DefWndProc(ref msg);
			}
			msg.Result = NativeMethods.TRUE;
		}

		private void HookMouseEvent()
		{
			if (!trakingMouse)
			{
				trakingMouse = true;
				if (trackMouseEvent == null)
				{
					trackMouseEvent = new NativeMethods.TRACKMOUSEEVENT();
					trackMouseEvent.dwFlags = 0x13; // TME_HOVER | TME_LEAVE | TME_NONCLIENT
					trackMouseEvent.hwndTrack = this.Handle;
				}
			}
		}

		private void UnhookMouseEvent()
		{
			trakingMouse = false;
		}

		private Rectangle GetIconRectangle()
		{
			// Icon box at (6 + 5, 6 + 5) = (11, 11), 16 x 16. Hit testing and painting share it,
			// so the HTSYSMENU area matches the drawn icon.
			return new Rectangle(TitleMargin.Left + m_icon_margin.Left, TitleMargin.Top + m_icon_margin.Top, m_icon_width, m_icon_height);
		}

		[Category("Form"), Description("Shows the dock box.")]
        public bool DockBox
        {
            get
            {
                return this.m_show_dock_box;
            }
            set
            {
                // Enables and shows the dock button, which then takes part in layout and hit
                // testing. The setter itself does not repaint.
                this.m_show_dock_box = value;
                this.dockButton.Enabled = m_show_dock_box;
                this.dockButton.Visible = dockButton.Enabled;

                closeButton.Visible = closeButton.Enabled ||
                    maximizeButton.Enabled ||
                    minimizeButton.Enabled ||
                    helpButton.Enabled ||
                    dockButton.Enabled;
            }
        }

        [Category("Form"), Description("Shows the maximize box.")]
        public bool MaximizeBox
        {
            get
            {
                return base.MaximizeBox;
            }
            set
            {
                // This property hides Form.MaximizeBox rather than overriding it, so code holding
                // a plain Form reference skips these button updates. The button state is set
                // before base.MaximizeBox applies the window style.
                maximizeButton.Enabled = value;

                minimizeButton.Visible = maximizeButton.Enabled || minimizeButton.Enabled;
                maximizeButton.Visible = maximizeButton.Enabled || minimizeButton.Enabled;
                closeButton.Visible = closeButton.Enabled ||
                    maximizeButton.Enabled ||
                    minimizeButton.Enabled ||
                    helpButton.Enabled ||
                    dockButton.Enabled;

                base.MaximizeBox = value;
            }
        }

        [Category("Form"), Description("Shows the minimize box.")]
        public bool MinimizeBox
        {
            get
            {
                return base.MinimizeBox;
            }
            set
            {
                // Same pairing rule as MaximizeBox; it hides the base property in the same way.
                minimizeButton.Enabled = value;

                minimizeButton.Visible = maximizeButton.Enabled || minimizeButton.Enabled;
                maximizeButton.Visible = maximizeButton.Enabled || minimizeButton.Enabled;
                closeButton.Visible = closeButton.Enabled ||
                    maximizeButton.Enabled ||
                    minimizeButton.Enabled ||
                    helpButton.Enabled ||
                    dockButton.Enabled;

                base.MinimizeBox = value;
            }
        }

        [Category("Form"), Description("Shows the help button.")]
        public bool HelpButton
        {
            get
            {
                return base.HelpButton;
            }
            set
            {
                // Help is shown exactly when it is enabled; close follows the usual any-enabled
                // rule.
                helpButton.Enabled = value;
                helpButton.Visible = helpButton.Enabled;
                closeButton.Visible = closeButton.Enabled ||
                    maximizeButton.Enabled ||
                    minimizeButton.Enabled ||
                    helpButton.Enabled ||
                    dockButton.Enabled;

                base.HelpButton = value;
            }
        }

        [Category("Form"), Description("Shows the control box.")]
        public bool ControlBox
        {
            get
            {
                return base.ControlBox;
            }
            set
            {
                // Disabling this disables only the close button. Close stays visible while any
                // other caption button is enabled.
                closeButton.Enabled = value;
                closeButton.Visible = closeButton.Enabled ||
                    maximizeButton.Enabled ||
                    minimizeButton.Enabled ||
                    helpButton.Enabled ||
                    dockButton.Enabled;

                base.ControlBox = value;
            }
        }

        [Category("Form"), Description("Enables the skin design.")]
        [DefaultValue(true)]
        public bool NCAreaPaintEnable
        {
            get
            {
                // The frame is painted through Win32, so the skin is on only on Windows.
                return this.m_NCAreaPaintEnable && IsWindows;
            }
            set
            {
                // False switches WndProc and sizing to default handling. PaintNonClientArea also
                // sets this to false when it cannot get a window DC. InvalidateWindow then
                // repaints in whichever mode is now in effect.
                this.m_NCAreaPaintEnable = value;
                InvalidateWindow();
            }
        }

        [Category("Form"), Description("Sets the glow step.")]
        [DefaultValue(30)]
        public int GlowStep
        {
            get
            {
                return this.m_glow_step;
            }
            set
            {
				// The amount added to or taken from m_glow_alpha per tick. Example: a step of 30
				// fades in through 30, 60, … 240 and clamps at 255 on the ninth tick. A step of 0
				// never reaches either end, so the running timer keeps ticking.
				this.m_glow_step = value;
                InvalidateWindow();
            }
        }

        [Category("Form"), Description("Enables the double buffering of the form.")]
		public bool DoubleBufferedEnable
		{
			get
			{
				return this.DoubleBuffered;
			}
			set
			{
				this.DoubleBuffered = value;
                InvalidateWindow();
            }			
		}

        [Category("Form"), Description("Set the form to top most")]
        public bool TopMost
        {
			get 
			{
				return base.TopMost;
			}
			set
			{
				// The value is stored inverted so that the toggle in AlwaysOnTopItemClick lands on
				// value and relabels the menu item. Example: setting true stores false, the toggle
				// makes it true, and the item then reads "Not always on top".
				base.TopMost = !value;
                AlwaysOnTopItemClick(this, null);
				InvalidateWindow();
			}			
        }

		/// <summary>
		/// Custom system-menu items in the order they were added; lookups go by id.
		/// </summary>
		private System.Collections.Generic.List< cSysContextItem > m_sys_context_list = new List<cSysContextItem>();

		//this class is used to remember context menu items
		private class cSysContextItem
		{
			/// <summary>
			/// Each item records its command id, label, handler, the sender to pass to the handler,
			/// and whether and at which menu position it was appended.
			/// </summary>
			public readonly int m_id;
			public string m_text = "";
			public readonly System.EventHandler m_event_delegate = null;
			private bool m_added = false;
			private int m_pos = 0;
			private object m_sender;

			public cSysContextItem(int id, string text, EventHandler event_delegate, object sender)
			{
				m_id = id;
				m_text = text;
				m_event_delegate = event_delegate;
				m_added = false;
				m_sender = sender;
			}

			public bool AddToMenu(IntPtr form_handle)
			{
				// Appends only once. The position is read right after the append, as count minus
				// one, and Modify later uses it with MF_BYPOSITION. Example: a menu that has 8
				// entries after the append records position 7. Returns false if the item is
				// already added, off Windows, or when no system menu handle is returned.
				if (!m_added && IsWindows)
				{
					IntPtr sysMenu_handle = NativeMethods.GetSystemMenu(form_handle, 0);
					if (sysMenu_handle != IntPtr.Zero)
					{
						NativeMethods.AppendMenu(sysMenu_handle, NativeMethods.MF_STRING, m_id, m_text);
						m_added = true;
						m_pos = NativeMethods.GetMenuItemCount(sysMenu_handle) - 1;// 0 based
						return true;
					}
				}
				return false;
			}

			public bool CallFromMenu()
			{
				// Invokes the handler with the stored sender and null EventArgs. Items that were
				// never appended are ignored and return false.
				if (m_added)
				{
					if (m_event_delegate != null)
					{
						m_event_delegate(m_sender, null);
					}
					return true;
				}
				return false;
			}

			public bool Modify(string new_text, IntPtr form_handle)
			{
				// Relabels by the stored position, checked only against the current item count. It
				// therefore relies on no entry having been inserted before this one since it was
				// appended. The stored text changes only when ModifyMenu is actually called.
				if (m_added)
				{
					IntPtr sysMenu_handle = NativeMethods.GetSystemMenu(form_handle, 0);
					if (sysMenu_handle != IntPtr.Zero)
					{
						int count = NativeMethods.GetMenuItemCount(sysMenu_handle);// may return -1 if something went wrong!
						if (count > 0 && m_pos < count)
						{
							m_text = new_text;
							NativeMethods.ModifyMenu(sysMenu_handle, (uint)m_pos, (uint)NativeMethods.MF_BYPOSITION | NativeMethods.MF_STRING , m_id, m_text);
							return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Insertion order decides both the right-to-left layout and the hit-test priority.
		/// </summary>
		private readonly CaptionButtonCollection m_caption_buttons = new CaptionButtonCollection();
		
		protected void InvalidateWindow()
		{
			// Skinned mode uses SWP_FRAMECHANGED, which makes Windows send WM_NCCALCSIZE again. It
			// then paints the frame synchronously with RDW_FRAME | RDW_UPDATENOW. Default mode
			// invalidates only the client area. Nothing happens before the handle exists or after
			// disposal, so setters may call this during construction.
			if (!IsDisposed && IsHandleCreated)
			{
				if (NCAreaPaintEnable && !m_force_old_style)
				{
					// This forces a WM_NCPAINT to be fired since it seems the base Control behaviour overrides us and
					// disables the NC painting.
					NativeMethods.SetWindowPos(this.Handle, IntPtr.Zero, 0, 0, 0, 0, NativeMethods.SWP_FRAMECHANGED | NativeMethods.SWP_NOACTIVATE | NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOOWNERZORDER | NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOZORDER);
					NativeMethods.RedrawWindow(this.Handle,IntPtr.Zero,IntPtr.Zero, NativeMethods.RDW_FRAME | NativeMethods.RDW_UPDATENOW | NativeMethods.RDW_INVALIDATE);
				}
				else
				{
					this.Invalidate();
				}
			}
		}

		private void WmNCPaint(ref Message msg)
		{
			// wParam is the update region, or 1 for the whole frame, and is passed on unchanged.
			// Result TRUE means the default frame is not drawn.
			PaintNonClientArea(msg.HWnd, msg.WParam);
			msg.Result = NativeMethods.TRUE;
		}

		private void WmSetText(ref Message msg)
		{
			// DefWndProc stores the new text, then the whole frame is repainted so the skinned
			// title shows it.
			DefWndProc(ref msg);
			PaintNonClientArea(msg.HWnd, (IntPtr)1);
		}


		private void WmNCActivate(ref Message msg)
		{
			// wParam TRUE means the window has become active. Only a change of activation affects
			// the glow: becoming active fades m_glow_alpha toward 255 and becoming inactive fades
			// it toward 0, either through the timers or at once with m_force_fast_glow_fade.
			bool active = msg.WParam == NativeMethods.TRUE;
			if (this.titleActive != active)
			{
				this.titleActive = active;
				if (this.titleActive)
				{
					if (m_force_fast_glow_fade)
					{
						// Both timers are stopped first so that a fade in progress cannot
						// overwrite the jump.
						this.m_glow_fade_out_timer.Stop();
						this.m_glow_fade_in_timer.Stop();
						if (m_glow_alpha != 255)
						{
							m_glow_alpha = 255;
							InvalidateWindow();
						}
					}
					else
					{
						this.m_glow_fade_out_timer.Stop();
						this.m_glow_fade_in_timer.Start();
					}
				}
				else
				{
					if (m_force_fast_glow_fade)
					{
						this.m_glow_fade_out_timer.Stop();
						this.m_glow_fade_in_timer.Stop();
						if (m_glow_alpha != 0)
						{
							m_glow_alpha = 0;
							InvalidateWindow();
						}
					}
					else
					{
						this.m_glow_fade_in_timer.Stop();
						this.m_glow_fade_out_timer.Start();
					}
				}
			}
			// Minimized windows get default handling. Otherwise the frame is repainted, and Result
			// TRUE lets the activation change go ahead.
			if (WindowState == FormWindowState.Minimized)
			{
				DefWndProc(ref msg);
			}
			else
			{
				PaintNonClientArea(msg.HWnd, (IntPtr)1);
				msg.Result = NativeMethods.TRUE;
			}
		}

		private void PaintNonClientArea(IntPtr hWnd, IntPtr hRgn)
		{
			// Double-buffers the frame. The current window pixels are copied into a memory bitmap
			// the size of the window, the skin is drawn over that copy with the client area
			// clipped out, and the result is copied back in one BitBlt. An hRgn of 1 means the
			// whole window and gives no clip region.
			NativeMethods.RECT r = new NativeMethods.RECT();
			if( NativeMethods.GetWindowRect(hWnd, ref r) == 0)
			{
				return;
			}
			// Rebased to (0, 0), because a window DC's origin is the window's top-left corner.
			Rectangle wndRect = new Rectangle(0, 0, r.right - r.left, r.bottom - r.top);
			if(wndRect.Width == 0 || wndRect.Height == 0)
			{
				return;
			}
			Region region = null;
			if (hRgn != (IntPtr)1)
			{
				region = Region.FromHrgn(hRgn);
			}
			IntPtr hdc = IntPtr.Zero;
			// XP limits the DC to hRgn; later systems use the whole window DC. On those systems a
			// missing DC turns NCAreaPaintEnable off, and on any other system painting is turned
			// off at once.
			if (NativeMethods.IsWinXP)
			{ 
				hdc = NativeMethods.GetDCEx(hWnd, hRgn, NativeMethods.DCX_WINDOW | NativeMethods.DCX_CACHE | NativeMethods.DCX_CLIPSIBLINGS | NativeMethods.DCX_INTERSECTRGN);
				if (hdc == IntPtr.Zero)
				{
					return;
				}
			}
            else if (NativeMethods.IsWinVista_Win7_Win8 || NativeMethods.IsWin10)
			{ 
				hdc = NativeMethods.GetDCEx(hWnd, IntPtr.Zero, NativeMethods.DCX_WINDOW | NativeMethods.DCX_CACHE | NativeMethods.DCX_CLIPSIBLINGS);
				if (hdc == IntPtr.Zero)
				{
					NCAreaPaintEnable = false;
					return;
				}
			}
			else
			{
				NCAreaPaintEnable = false;
				return;
			}
			try
			{
				IntPtr destdc = NativeMethods.CreateCompatibleDC(hdc);
				IntPtr membmp = NativeMethods.CreateCompatibleBitmap(hdc, wndRect.Width, wndRect.Height);
				IntPtr oldbmp = IntPtr.Zero;
				try
				{
					oldbmp = NativeMethods.SelectObject(destdc, membmp);
					// The existing pixels are copied in first, so areas the skin leaves untouched,
					// such as the clipped-out client area, keep their contents when the bitmap is
					// copied back.
					NativeMethods.BitBlt(destdc, 0, 0, wndRect.Width, wndRect.Height, hdc, 0, 0, NativeMethods.TernaryRasterOperations.SRCCOPY);
					using (Graphics g = Graphics.FromHdc(destdc))
					{
						OnNonClientAreaPaint( new NonClientPaintEventArgs(g, wndRect, region) );
					}
					NativeMethods.BitBlt(hdc, 0, 0, wndRect.Width, wndRect.Height, destdc, 0, 0, NativeMethods.TernaryRasterOperations.SRCCOPY);
				}
				finally
				{
					// The earlier bitmap is selected back before the memory bitmap and DC are
					// deleted, because GDI objects still selected into a DC must not be deleted.
					if (oldbmp != IntPtr.Zero) NativeMethods.SelectObject(destdc, oldbmp);
					NativeMethods.DeleteObject(membmp);
					NativeMethods.DeleteDC(destdc);
				}
			}
			finally
			{
				NativeMethods.ReleaseDC(this.Handle, hdc);
			}
		}

		protected void OnNonClientAreaPaint(NonClientPaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Draws, in this order: the window background and outline, the title bar (background,
			// highlight, glow at m_glow_alpha, outline), the icon, the text and every caption
			// button. The clip is the event's region, or the whole bounds, minus a client
			// rectangle computed as in OnNonClientAreaCalcSize.
			Region clipRegion		= new Region(e.Bounds);//base clip region
			if (e.ClipRegion != null)
			{
				clipRegion = e.ClipRegion;
			}

			Rectangle clientArea	= new Rectangle(e.Bounds.X + ClientAreaMargin.Left,
													e.Bounds.Y + ClientAreaMargin.Top,
													e.Bounds.Width - ClientAreaMargin.Horizontal,
													e.Bounds.Height - ClientAreaMargin.Vertical);
			// Exclude window client area
			clipRegion.Exclude(clientArea);
			// "put in" this clip region in the graphics
			g.Clip = clipRegion;

            cSkinDesign.cControlColourDesign paneldesign_contentrect = cSkinDesign.CurrentSkin.TitleDesignNormal.GetCopy();
			
			Rectangle rc = e.Bounds;
            Rectangle rc_inner = e.Bounds;
            rc_inner.Inflate(-4, -4);
            cSkinDesign.DrawBackground(g, rc, paneldesign_contentrect, false);
            cSkinDesign.DrawOutline(g, rc, paneldesign_contentrect);

			cSkinDesign.cControlColourDesign paneldesign_title = cSkinDesign.CurrentSkin.TitleDesignNormal.GetCopy();

			// Example: for a 300 px wide window the title rectangle is (6, 6, 288, 26).
			Rectangle rectangle_title = new Rectangle(
									e.Bounds.X + TitleMargin.Left,
									e.Bounds.Y + TitleMargin.Top,
									e.Bounds.Width - TitleMargin.Horizontal, m_title_height);
			
			cSkinDesign.DrawBackground(g, rectangle_title, paneldesign_title, false);
            cSkinDesign.DrawHighlight(g, rectangle_title, paneldesign_title, true);
            cSkinDesign.DrawGlow(g, rectangle_title, paneldesign_title, (byte)m_glow_alpha, false, false);
            cSkinDesign.DrawOutline(g, rectangle_title, paneldesign_title);

			//
			// Icon
			//
			int left = m_title_text_offset;
			
			// Tool windows draw no icon, which matches their lack of an HTSYSMENU area. With an
			// icon the text starts 6 + 5 + 16 = 27 px in; without one it starts 6 px in.
			if (this.ShowIcon && FormBorderStyle != FormBorderStyle.FixedToolWindow && FormBorderStyle != FormBorderStyle.SizableToolWindow)
			{
				Rectangle iconRectangle = GetIconRectangle();
                // Win32 Icons have HBITMAPs, so they don't do alpha blending when they are rendered 
                // to a Device Independent Bitmap in OnPaint... so this icon will not look 'right' on glass 
                // If you are drawing the app icon anywhere in your application, you should initialize the icon 
                // seperately with a GDI+ Icon object, as it supports alpha blending.
                if (smallIcon != null)
                {
                    e.Graphics.DrawIconUnstretched(smallIcon, iconRectangle);
                }
                else
                {
                    e.Graphics.DrawIcon(this.Icon, iconRectangle);
                }

                left += m_icon_margin.Left + iconRectangle.Width;
			}
			cSkinDesign.DrawText(g, rectangle_title, paneldesign_title, this.Text, ContentAlignment.MiddleLeft, 0, 1.0f, left, 1, 0);

            //draw buttons
			foreach (CaptionButton button in m_caption_buttons)
			{
				button.DrawButton(g, false);
			}
		}

		private void GlowFadeIn_Tick(object sender, EventArgs e)
		{
			// Adds the step per tick and stops at 255. When cSkinDesign.m_complex_level is above 0
			// the step is 255, so a single tick completes the fade.
			int step = m_glow_step;
			if (cSkinDesign.m_complex_level > 0)
			{
				step = 255;
			}
			if (m_glow_alpha + step >= 255)
			{
				m_glow_alpha = 255;
				m_glow_fade_in_timer.Stop();
			}
			else
			{
				m_glow_alpha += step;
			}
			InvalidateWindow();
		}

		private void GlowFadeOut_Tick(object sender, EventArgs e)
		{
			// Mirror of the fade-in, clamping at 0. Example with step 30 from 255: 225, 195, … 15,
			// then 0 on the ninth tick.
			int step = m_glow_step;
			if (cSkinDesign.m_complex_level > 0)
			{
				step = 255;
			}
			if (m_glow_alpha - step <= 0)
			{
				m_glow_alpha = 0;
				m_glow_fade_out_timer.Stop();
			}
			else
			{
				m_glow_alpha -= step;
			}
			InvalidateWindow();
		}

		protected virtual void InitDrawing()
		{
			// Uses half the skin's fade interval, by integer division (25 gives 12). recursive is
			// false, so only the form itself is recoloured, not its child controls. Because this
			// method is virtual and called from the constructor, an override runs before the
			// derived constructor's body.
			m_glow_intervall = cSkinDesign.CurrentSkin.GlowFadeIntervall / 2;
			RecursiveInitBackAndForeColor(this, false);
		}

		private void RecursiveInitBackAndForeColor(Control c, bool recursive)
		{
			if (c != null)
			{
				// Transparent back colours are kept; every other back colour becomes the panel's
				// start colour. The fore colour is always replaced.
				if (c.BackColor != Color.Transparent)
				{
					c.BackColor = cSkinDesign.CurrentSkin.PanelDesignNormal.BackgroundStartColor;
				}
				c.ForeColor = cSkinDesign.CurrentSkin.PanelDesignNormal.TextColor.Color;
				if (recursive)
				{
					foreach (Control child in c.Controls)
					{
						RecursiveInitBackAndForeColor(child, recursive);
					}
				}
			}
		}

		private void Control_SkinChanged(object sender, EventArgs e)
		{
			// Re-applies the colours and the interval value, then repaints. Does nothing once the
			// form is disposed.
			if (this.IsDisposed)
			{
				return;
			}
			InitDrawing();
			InvalidateWindow();
		}

		/// <summary>
		/// On Windows, setting ClientSize here already goes through SetClientSizeCore, so in
		/// skinned mode the 292 x 273 client becomes a 304 x 311 window.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// cForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.DoubleBuffered = true;
			this.Name = "cForm";
			this.Text = "Form";
			this.ResumeLayout(false);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The region and normal-state size are adjusted after the base resize handling, then
			// the frame is repainted.
			HideMaximizedBorderWorkaround();
			RestoreSizeWorkaround();
			InvalidateWindow();
		}


		private Size m_last_size_before_not_normal = new Size(0, 0);
        bool m_last_state_was_not_normal = true;
        /// <summary>
        /// In Normal state, the first resize after a maximized or minimized one puts back the size
        /// recorded by the last Normal resize; every other Normal resize records the current size.
        /// The flag starts true, so the first resize records. Example: resized to 400 x 300 while
        /// normal, then maximized and restored, the restore sets Size back to 400 x 300.
        /// </summary>
        private void RestoreSizeWorkaround()
		{
			if (this.WindowState == FormWindowState.Normal)
			{
				if (m_last_state_was_not_normal == false)
				{
					this.Size = this.m_last_size_before_not_normal;
				}
				else
				{
					this.m_last_size_before_not_normal = this.Size;
				}
				this.m_last_state_was_not_normal = true;
			}
			else if (this.WindowState == FormWindowState.Maximized)
			{
				this.m_last_state_was_not_normal = false;
			}
			else
			{
				this.m_last_state_was_not_normal = false;
			}
		}

		private void HideMaximizedBorderWorkaround()
		{
			// After each resize, the window region is the full window when normal or minimized.
			// When maximized, the region cuts 8 px off the left, top and right edges but not the
			// bottom. SetWindowRgn takes ownership of the region handle, so it is not deleted
			// here. Off Windows, nothing is done.
			if (!IsWindows)
			{
				return;
			}
			if (this.WindowState == FormWindowState.Normal)
			{
				IntPtr rgn = NativeMethods.CreateRectRgn(0, 0, Width, Height);
				NativeMethods.SetWindowRgn(this.Handle, rgn, false);
			}
			else if (this.WindowState == FormWindowState.Maximized)
			{
				IntPtr rgn = NativeMethods.CreateRectRgn(8, 8, Width - 8, Height);
				NativeMethods.SetWindowRgn(this.Handle, rgn, false);
			}
			else
			{
				IntPtr rgn = NativeMethods.CreateRectRgn(0, 0, Width, Height);
				NativeMethods.SetWindowRgn(this.Handle, rgn, false);
			}
		}

		/// <summary>
		/// Kept apart from m_caption_buttons so that the property setters and mouse-down handling
		/// can reach a specific button.
		/// </summary>
		CaptionButton dockButton;
		CaptionButton closeButton;
		CaptionButton maximizeButton;
		CaptionButton minimizeButton;
        CaptionButton helpButton;

		/// <summary>
		/// restoreButton records whether the maximize button shows the Restore glyph. titleActive
		/// is the last activation state seen and starts inactive.
		/// </summary>
		bool restoreButton;
		bool titleActive;
		bool m_show_dock_box = false;

		private cToolTip dock_button_tooltip = null;
		private NativeMethods.TRACKMOUSEEVENT trackMouseEvent = null;
		private bool trakingMouse = false;

		private bool m_NCAreaPaintEnable = true;
		private int m_glow_step = 30;

		/// <summary>
		/// Ranges from 0 to 255 and is passed as a byte to DrawGlow. It starts at 0, so the glow is
		/// off until the first activation.
		/// </summary>
		int m_glow_alpha = 0;
		System.Windows.Forms.Timer m_glow_fade_in_timer = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer m_glow_fade_out_timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// 10 is only the value until InitDrawing replaces it in the constructor.
		/// </summary>
		int m_glow_intervall = 10;

		private EventHandler m_control_skin_changed_handler = null;

		private System.ComponentModel.IContainer components = null;

		//
		// Tooltip stuff
		//
        class cToolTip : IDisposable
        {
            private const Int32 TTS_BALLOON = 0x40;
            // The ToolTip will strip all '&' unless TTF_NOPREFIX is specified
            private const Int32 TTS_NOPREFIX = 0x02;
            // Indicates that the ToolTip control appears without waiting for the mouse pointer to hover
            private const Int32 TTS_ALWAYSTIP = 0x01;

            /// <summary>
            /// CW_USEDEFAULT lets the system choose the tooltip window's initial position and size.
            /// </summary>
            private const Int32 CW_USEDEFAULT = unchecked((Int32)0x80000000);

            private const Int32 TTF_TRANSPARENT = 0x0100; //any click that occurrs on the tool is passed to the parent window (do not use with TTM_TRACK)
            private const Int32 TTF_TRACK = 0x0020; //the tooltip is shown/tracked with TTM_TRACKPOSITION (need to use with TTF_ABSOLUTE since TTM_TRACKPOSITION only accepts screen coords)
            private const Int32 TTF_ABSOLUTE = 0x0080; //position the tooltip relative to the screen (do not use with TTM_TRACK)

            private const Int32 TTM_SETTITLEW = 0x0421;
            private const Int32 TTM_ADDTOOLW = 0x0432;
            private const Int32 TTM_DELTOOLW = 0x0433;
            private const Int32 TTM_UPDATETIPTEXTW = 0x0439;

            #region Message callbacks and constants!

            private readonly System.Windows.Forms.Control m_ownerControl = null;

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            public struct TOOLINFO
            {
                public Int32 cbSize;
                public Int32 uFlags;
                public IntPtr hwnd;
                public IntPtr id;
                NativeMethods.RECT m_rect;
                public IntPtr nullvalue;

                [MarshalAs(UnmanagedType.LPTStr)]
                public string text;
                public uint param;

                public System.Drawing.Rectangle rect
                {
                    // Converts between Rectangle width/height and RECT right/bottom. Example: (10,
                    // 20, 30, 40) is stored as left 10, top 20, right 40 and bottom 60.
                    get
                    {
                        return new System.Drawing.Rectangle(m_rect.left,
                            m_rect.top, m_rect.right - m_rect.left,
                            m_rect.bottom - m_rect.top);
                    }
                    set
                    {
                        m_rect.left = value.Left;
                        m_rect.top = value.Top;
                        m_rect.right = value.Right;
                        m_rect.bottom = value.Bottom;
                    }
                }
            }

            internal static int SetTitle(IntPtr _wndTooltip, System.Windows.Forms.ToolTipIcon _icon, string _title)
            {
                // The title is copied to unmanaged Unicode memory only for the synchronous
                // SendMessage and freed afterwards. The icon enum value travels as wParam.
                IntPtr lpTitle = IntPtr.Zero;
                try
                {
                    lpTitle = Marshal.StringToHGlobalUni(_title);
                    return NativeMethods.SendMessage(_wndTooltip, TTM_SETTITLEW, (IntPtr)(int)_icon, lpTitle);
                }
                finally
                {
                    if (IntPtr.Zero != lpTitle)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(lpTitle);
                        lpTitle = IntPtr.Zero;
                    }
                }
            }

            internal static int SendToolInfoMessage(IntPtr _wndTooltip, int _msg, IntPtr _wParam, TOOLINFO _ti)
            {
                // Marshals the TOOLINFO into a temporary unmanaged block sized by cbSize and frees
                // the block after the synchronous send.
                IntPtr lpInfo = IntPtr.Zero;
                try
                {
                    lpInfo = Marshal.AllocHGlobal(_ti.cbSize);//try to make sure we have enough memory for it!
                    Marshal.StructureToPtr(_ti, lpInfo, false);
                    return NativeMethods.SendMessage(_wndTooltip, _msg, _wParam, lpInfo);
                }
                finally
                {
                    if (IntPtr.Zero != lpInfo)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(lpInfo);
                        lpInfo = IntPtr.Zero;
                    }
                }
            }
            internal static bool AddTool(IntPtr _wndTooltip, TOOLINFO _ti)
            {
                // TTM_ADDTOOL returns nonzero on success.
                return Convert.ToBoolean(SendToolInfoMessage(_wndTooltip, TTM_ADDTOOLW, IntPtr.Zero, _ti));
            }

            internal static void DelTool(IntPtr _wndTooltip, TOOLINFO _ti)
            {
                SendToolInfoMessage(_wndTooltip, TTM_DELTOOLW, IntPtr.Zero, _ti);
            }

            internal static void UpdateTipText(IntPtr _wndTooltip, TOOLINFO _ti)
            {
                SendToolInfoMessage(_wndTooltip, TTM_UPDATETIPTEXTW, IntPtr.Zero, _ti);
            }

            internal static void TrackActivate(IntPtr _wndTooltip, bool bActivate, TOOLINFO _ti)
            {
                SendToolInfoMessage(_wndTooltip, NativeMethods.TTM_TRACKACTIVATE, new IntPtr(Convert.ToInt32(bActivate)), _ti);
            }
            internal static IntPtr makeLParam(System.Drawing.Point pt)
            {
                // Packs x into the low word and y into the high word. Example: (300, 200) becomes
                // 0x00C8012C. Negative coordinates keep their 16-bit two's-complement form.
                return new IntPtr(((pt.X & 0xFFFF)) | ((pt.Y & 0xFFFF) << 16));
            }

            internal static void TrackPosition(IntPtr _wndTooltip, System.Drawing.Point pt)
            {
                NativeMethods.SendMessage(_wndTooltip, NativeMethods.TTM_TRACKPOSITION, IntPtr.Zero, makeLParam(pt));
            }
            internal static int SetMaxTipWidth(IntPtr _wndTooltip, int pxWidth)
            {
                return NativeMethods.SendMessage(_wndTooltip, NativeMethods.TTM_SETMAXTIPWIDTH, IntPtr.Zero, new IntPtr(pxWidth));
            }
            #endregion

            #region Public Interface!
            /// <summary>
            /// Non-null while a delayed show is pending; Show relies on this to ignore repeated
            /// calls.
            /// </summary>
            private Timer m_delay_timer = null;

            private bool IsVisible
            {
                get
                {
                    if (IntPtr.Zero == m_wndToolTip) return false;
                    return m_visible;
                }
            }

            private IntPtr m_wndToolTip = IntPtr.Zero;

            private TOOLINFO m_toolinfo;

            private string strTitle;

            private string strText
            {
                get { return m_toolinfo.text; }
                // The text lives in the TOOLINFO, so later add and update messages carry it. The
                // live tip is updated only while it is visible.
                set
                {
                    m_toolinfo.text = value;
                    if (IsVisible) UpdateTipText(m_wndToolTip, m_toolinfo);
                }
            }

            private int m_pxMaxWidth = 200;


            public cToolTip(System.Windows.Forms.Control owner, string title, string tooltip_text, int delay)
            {
                // Creates the tooltip window at once, owned by the form's handle, but nothing is
                // shown until Show's timer fires. A negative delay falls back to 1000 ms. The tool
                // rectangle is the owner's Bounds.
                m_ownerControl = owner;

                m_toolinfo.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                m_toolinfo.uFlags = TTF_TRANSPARENT | TTF_ABSOLUTE;
                m_toolinfo.hwnd = m_ownerControl.Handle;
                m_toolinfo.rect = m_ownerControl.Bounds;

                strTitle = title;
                strText = tooltip_text;

                if (delay >= 0)
                {
                    m_delay = delay;
                }
                else
                {
                    m_delay = 1000;
                }
                Create();
            }

            private void Create()
            {
                // Any existing tooltip window is destroyed first. Failure to create the popup, or
                // to place it in the topmost band, throws Win32Exception with the last error.
                if (m_wndToolTip != IntPtr.Zero) Destroy();

                m_wndToolTip = NativeMethods.CreateWindowEx(0x8, NativeMethods.TOOLTIPS_CLASS, string.Empty, NativeMethods.WS_POPUP | TTS_NOPREFIX | TTS_ALWAYSTIP, CW_USEDEFAULT, CW_USEDEFAULT, CW_USEDEFAULT, CW_USEDEFAULT, m_ownerControl.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                if (m_wndToolTip == IntPtr.Zero)
                {
                    throw new System.ComponentModel.Win32Exception();
                }

                if (!NativeMethods.SetWindowPos(m_wndToolTip, NativeMethods.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.SWP_NOACTIVATE | NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOMOVE))
                {
                    throw new System.ComponentModel.Win32Exception();
                }

                cToolTip.SetMaxTipWidth(m_wndToolTip, m_pxMaxWidth);//if the text is longer than 200 px the window with wrap the text
            }

            Point m_mouse_screen_position;
            int m_delay;

            void ShowTick(object sender, EventArgs e)
            {
                // Runs once. The timer is stopped and dropped first so that a later Show can
                // schedule again. A visible tip is hidden and added again so it appears at the
                // latest stored position. If adding the tool fails, the tooltip window is
                // destroyed and later shows do nothing.
                if (m_delay_timer != null)
                {
                    m_delay_timer.Stop();
                    m_delay_timer = null;
                }

                if (m_wndToolTip == IntPtr.Zero) return;

                if (m_visible)
                {
                    Hide();
                }

                if (AddTool(m_wndToolTip, m_toolinfo))
                {
                    SetTitle(m_wndToolTip, ToolTipIcon.None, strTitle);

                    TrackPosition(m_wndToolTip, m_mouse_screen_position);
                    TrackActivate(m_wndToolTip, true, m_toolinfo);//for tool tips that are tracking -> even trough the form is not active!
                    m_visible = true;
                }
                else
                {
                    Destroy();
                }
            }

            public void Show(Point mouse_screen_pt)
            {
                // The anchor is updated on every call, but only the first call before the timer
                // fires starts the delay. The tip appears m_delay ms after that first call, at the
                // most recent anchor.
                UpdatePosition(mouse_screen_pt);

                if (m_delay_timer == null) // ignore multiple calls to Show
                {
                    m_delay_timer = new System.Windows.Forms.Timer();
                    m_delay_timer.Interval = m_delay;
                    m_delay_timer.Tick += new EventHandler(ShowTick);
                    m_delay_timer.Start();
                }
            }
            public void UpdatePosition(Point mouse_screen_pt)
            {
                m_mouse_screen_position = mouse_screen_pt;
            }


            private bool m_visible = false;


            public void Hide()
            {
                // Also cancels a pending show. Stops tracking and removes the tool, but keeps the
                // window for later shows.
                if (m_delay_timer != null)
                {
                    m_delay_timer.Stop();
                    m_delay_timer = null;
                }

                if (m_wndToolTip == IntPtr.Zero) return;

                if (!m_visible) return;


                TrackActivate(m_wndToolTip, false, m_toolinfo);
                DelTool(m_wndToolTip, m_toolinfo);
                m_visible = false;
            }

            public void Destroy()
            {
                // Cancels and disposes any pending timer, hides the tip, then destroys the native
                // window. A second call does nothing because the handle has been cleared.
                if (m_delay_timer != null)
                {
                    m_delay_timer.Stop();
                    m_delay_timer.Dispose();
                    m_delay_timer = null;
                }

                if (m_wndToolTip == IntPtr.Zero) return;

                if (m_visible)
                {
                    Hide();
                }
                NativeMethods.DestroyWindow(m_wndToolTip);
                m_wndToolTip = IntPtr.Zero;
            }

            void IDisposable.Dispose()
            {
                Destroy();
            }
            #endregion
        }

		/// <summary>
		/// Small-icon copy owned by this form; it is disposed when replaced and in Dispose.
		/// </summary>
		Icon smallIcon = null;
			
		public new Icon Icon
        {
			get
			{
				return base.Icon;
			}
			set
			{
				// On a change, smallIcon is replaced by a copy at the system small-icon size,
				// which the frame draws unstretched. If building that copy throws, smallIcon stays
				// null and the frame falls back to DrawIcon with the base Icon. Setting the same
				// instance again keeps the existing copy.
				if (value != base.Icon)
				{
					if (this.smallIcon != null)
					{
						this.smallIcon.Dispose();
						this.smallIcon = null;
					}
					try
					{
                        this.smallIcon = new Icon(value, SystemInformation.SmallIconSize);
					}
					catch
					{
					}
				}
				base.Icon = value;
			}
		}
	}
}
