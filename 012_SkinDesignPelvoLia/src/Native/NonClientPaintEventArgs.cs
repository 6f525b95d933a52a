/*
 * Carries the Graphics, bounds and clip region for a non-client paint through read-only
 * properties.
 */
using System;
using System.Drawing;

namespace SkinDesign.PelvoLia.Native
{
	public class NonClientPaintEventArgs :
		EventArgs
	{
		private Rectangle _bounds;
		private Graphics _graphics;
		private Region _clipRegion;

		/// <summary>
		/// The values are stored exactly as given, with no null checks.
		/// </summary>
		public NonClientPaintEventArgs(Graphics g, Rectangle bounds, Region clipRegion)
		{
			_graphics = g;
			_bounds = bounds;
			_clipRegion = clipRegion;
		}

		public Rectangle Bounds
		{
			
			get
			{
				return _bounds;
			}

		}

		public Region ClipRegion
		{

			get
			{
				return _clipRegion;
			}

		}

		public Graphics Graphics
		{
			
			get
			{
				return _graphics;
			}

		}
	}
}
