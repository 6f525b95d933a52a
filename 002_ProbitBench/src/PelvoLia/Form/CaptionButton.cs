/*
 * Draws one custom caption-bar button (close, minimize, maximize, restore or help) with GDI+ and
 * the static cSkinDesign painting helpers, and holds the per-button state a caller sets between
 * paints. A caller assigns Bounds, State, Enabled and Visible, then calls DrawButton with the
 * target Graphics. Drawing reads only those and CaptionType, while Size, Margin and HitTestCode
 * are stored for callers and not read here. Layers are painted back to front: the optional
 * background image, the skin base, the state effects, the glyph and then the outline.
 */
namespace PelvoLia.Form{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using SkinDesign;

	public class CaptionButton {
		public CaptionButton( CaptionType type ) {
			this.CaptionType = type;
		}

		/// <summary>
		/// Returns only the caption type name, such as "Close", so a list or debugger shows which
		/// button this is.
		/// </summary>
		public override string ToString() {
			return _type.ToString();
		}


		private Rectangle _bounds;
		private CaptionButtonState _state;
		public CaptionButtonState State {
			get {
				return _state;
			}
			set {
				_state = value;
			}
		}
		public Rectangle Bounds {
			get {
				return _bounds;
			}
			set {
				_bounds = value;
			}
		}

		/// <summary>
		/// Holds -1 until a caller assigns a code.
		/// </summary>
		private int _hitTestCode = -1;
		public int HitTestCode {
			get {
				return _hitTestCode;
			}
			set {
				_hitTestCode = value;
			}
		}

		private bool _visible = true;
		public bool Visible {
			get {
				return _visible;
			}
			set {
				_visible = value;
			}
		}

		private bool _enabled = true;
		public bool Enabled {
			get {
				return _enabled;
			}
			set {
				_enabled = value;
			}
		}

		private Padding _margin = new Padding(4, 4, 4, 4);
		public Padding Margin {
			get {
				return _margin;
			}
			// Padding is a struct, so copying each side into the field leaves it equal to the
			// assigned value.
			set {
				_margin.Left = value.Left;
				_margin.Right = value.Right;
				_margin.Top = value.Top;
				_margin.Bottom = value.Bottom;
			}
		}

		/// <summary>
		/// Defaults to 16 by 16, but DrawButton takes all its geometry from Bounds, not from this
		/// size.
		/// </summary>
		private Size _size = new Size(16, 16);
		public Size Size {
			get {
				return _size;
			}
			set {
				_size.Width = value.Width;
				_size.Height = value.Height;
			}
		}

		private CaptionType _type;
		public CaptionType CaptionType {
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}

		private Image _backgroundImage;
		public Image BackgroundImage {
			get {
				return _backgroundImage;
			}
			set {
				_backgroundImage = value;
			}
		}

		/// <summary>
		/// With paintBackground true and an image set, the stored image is repainted under the
		/// button first. Otherwise the skin layers go straight onto whatever g already holds.
		/// Nothing at all is drawn while Visible is false.
		/// </summary>
		public void DrawButton( Graphics g, bool paintBackground ) {
			if( ! Visible) return;
			if( paintBackground && BackgroundImage != null ) {
				g.DrawImage( BackgroundImage, Bounds );
			}

			// basic elements
			if( Enabled )  {
				// Every enabled state starts from the same base. Normal and Over share one
				// highlight call, while Pressed passes 60 instead of 150. Pressed gets a glow
				// extent of the full width and Over half the width. A State not listed here gets
				// only the base.
				cSkinDesign.DrawBackground(g, Bounds, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 0, null, 127);
				switch( State ) {
					case CaptionButtonState.Normal:
						cSkinDesign.DrawHighlight(g, Bounds, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 0, null, 150, 12);
						cSkinDesign.DrawInline(g, Bounds, cSkinDesign.ButtonInlineColor, 0, null);
						break;
					case CaptionButtonState.Pressed:
						cSkinDesign.DrawHighlight(g, Bounds, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 0, null, 60, 12);
						cSkinDesign.DrawGlow(g, Bounds, cSkinDesign.ButtonGlowStartColor, cSkinDesign.ButtonGlowStopColor, 0, null, 255, Bounds.Width);
						cSkinDesign.DrawInline(g, Bounds, cSkinDesign.ButtonInlinePressedColor, 0, null);
						break;
					case CaptionButtonState.Over:
						cSkinDesign.DrawHighlight(g, Bounds, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 0, null, 150, 12);
						cSkinDesign.DrawGlow(g, Bounds, cSkinDesign.ButtonGlowStartColor, cSkinDesign.ButtonGlowStopColor, 0, null, 255, Bounds.Width/2);
						cSkinDesign.DrawInline(g, Bounds, cSkinDesign.ButtonInlineHighlightColor, 0, null);
						break;
				}
			}
			else{
				// A disabled button ignores State and looks like Normal except for its inline
				// color.
				cSkinDesign.DrawBackground(g, Bounds, cSkinDesign.ButtonBaseStartColor, cSkinDesign.ButtonBaseStopColor, 0, null, 127);
				cSkinDesign.DrawHighlight(g, Bounds, cSkinDesign.ButtonHighlightStartColor, cSkinDesign.ButtonHighlightStopColor, 0, null, 150, 12);
				cSkinDesign.DrawInline(g, Bounds, cSkinDesign.ButtonDisabledInlineColor, 0, null);
            }

			// button-specific element (glyph)
			Font font;
			if( Enabled ) {
				font = new Font(cSkinDesign.TitleFont, FontStyle.Bold);
				switch( CaptionType ) {
					case CaptionType.Close:
						cSkinDesign.DrawText(g, Bounds, cSkinDesign.ButtonTextColor, "X", font, ContentAlignment.MiddleCenter, 0, 0);
						break;
					case CaptionType.Minimize:
						// DrawRectangle outlines width+1 by height+1 pixels, so a height of 1
						// gives a two-row bar. With 16 by 16 bounds at the origin, it spans x 4 to
						// 9 at y 11 and 12.
						Rectangle line = new Rectangle( Bounds.X+4, Bounds.Bottom-5, Bounds.Width-11, 1 );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonTextColor ), line );
						break;
					case CaptionType.Maximize:
						// Both rectangles share one origin. At 16 by 16 bounds at the origin,
						// inner is the thick title bar at y 5 to 6, and outer is the frame from x
						// 4 to 11 and y 5 to 12.
						Rectangle inner = new Rectangle( Bounds.X+4, Bounds.Top+5, Bounds.Width-9, 1 );
						Rectangle outer = new Rectangle( Bounds.X+4, Bounds.Top+5, Bounds.Width-9, 7 );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonTextColor ), inner );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonTextColor ), outer );
						break;
					case CaptionType.Restore:
						// Draws two overlapping windows. The back one at offset (6,3) gets only
						// its title bar and the edges the front one at (3,6) leaves uncovered. At
						// 16 by 16 with width 6, its left edge runs y 3 to 6, its right edge at x
						// 12 runs y 3 to 9, and its bottom runs back to x 9, the front window's
						// right edge.
						Rectangle top1a = new Rectangle( Bounds.X+6, Bounds.Top+3, Bounds.Width-10, 1 );
						Rectangle top2a = new Rectangle( Bounds.X+6, Bounds.Top+3, Bounds.Width-10, 6 );
						Rectangle top1b = new Rectangle( Bounds.X+3, Bounds.Top+6, Bounds.Width-10, 1 );
						Rectangle top2b = new Rectangle( Bounds.X+3, Bounds.Top+6, Bounds.Width-10, 6 );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonTextColor ), top1a );
						g.DrawLine( new Pen( cSkinDesign.ButtonTextColor ), new Point(top2a.Left, top2a.Top), new Point(top2a.Left, top1b.Top) );
						g.DrawLine( new Pen( cSkinDesign.ButtonTextColor ), new Point(top2a.Right, top2a.Top), new Point(top2a.Right, top2a.Bottom) );
						g.DrawLine( new Pen( cSkinDesign.ButtonTextColor ), new Point(top2a.Right, top2a.Bottom), new Point(top1b.Right, top2a.Bottom) );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonTextColor ), top1b );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonTextColor ), top2b );
						break;
					case CaptionType.Help:
						cSkinDesign.DrawText(g, Bounds, cSkinDesign.ButtonTextColor, "?", font, ContentAlignment.MiddleCenter, 0, 0);
						break;
				}
				// The outline is drawn last so it sits on top of the glyph and effects.
				cSkinDesign.DrawOutline(g, Bounds, cSkinDesign.ButtonOutlineColor, 0, null);
			}
			else {
				// Uses the same glyph geometry as the enabled path, only in the disabled text
				// color.
				font = new Font(cSkinDesign.TitleFont, FontStyle.Bold);
				switch( CaptionType ) {
					case CaptionType.Close:
						cSkinDesign.DrawText(g, Bounds, cSkinDesign.ButtonDisabledTextColor, "X", font, ContentAlignment.MiddleCenter, 0, 0);
						break;
					case CaptionType.Minimize:
						Rectangle line = new Rectangle( Bounds.X+4, Bounds.Bottom-5, Bounds.Width-11, 1 );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonDisabledTextColor ), line );
						break;
					case CaptionType.Maximize:
						Rectangle inner = new Rectangle( Bounds.X+4, Bounds.Top+5, Bounds.Width-9, 1 );
						Rectangle outer = new Rectangle( Bounds.X+4, Bounds.Top+5, Bounds.Width-9, 7 );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonDisabledTextColor ), inner );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonDisabledTextColor ), outer );
						break;
					case CaptionType.Restore:
						Rectangle top1a = new Rectangle( Bounds.X+6, Bounds.Top+3, Bounds.Width-10, 1 );
						Rectangle top2a = new Rectangle( Bounds.X+6, Bounds.Top+3, Bounds.Width-10, 6 );
						Rectangle top1b = new Rectangle( Bounds.X+3, Bounds.Top+6, Bounds.Width-10, 1 );
						Rectangle top2b = new Rectangle( Bounds.X+3, Bounds.Top+6, Bounds.Width-10, 6 );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonDisabledTextColor ), top1a );
						g.DrawLine( new Pen( cSkinDesign.ButtonDisabledTextColor ), new Point(top2a.Left, top2a.Top), new Point(top2a.Left, top1b.Top) );
						g.DrawLine( new Pen( cSkinDesign.ButtonDisabledTextColor ), new Point(top2a.Right, top2a.Top), new Point(top2a.Right, top2a.Bottom) );
						g.DrawLine( new Pen( cSkinDesign.ButtonDisabledTextColor ), new Point(top2a.Right, top2a.Bottom), new Point(top1b.Right, top2a.Bottom) );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonDisabledTextColor ), top1b );
						g.DrawRectangle( new Pen( cSkinDesign.ButtonDisabledTextColor ), top2b );
						break;
					case CaptionType.Help:
						cSkinDesign.DrawText(g, Bounds, cSkinDesign.ButtonDisabledTextColor, "?", font, ContentAlignment.MiddleCenter, 0, 0);
						break;
				}
				cSkinDesign.DrawOutline(g, Bounds, cSkinDesign.ButtonDisabledOutlineColor, 0, null);
			}
		}
	}
}
