using System.Windows.Forms;

namespace SkinDesign.PelvoLia.Native
{
	/// <summary>
	/// A mouse event in the window frame: the hit test code of the spot and whether the frame
	/// handled it.
	/// </summary>
	public class NonClientMouseEventArgs :
		MouseEventArgs
	{
		private int _hitTest;
		private bool _handled;

		public NonClientMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, int hitTest)
			: base(button, clicks, x, y, delta)
		{
			_hitTest = hitTest;
		}

		public int HitTest
		{
			get
			{
				return _hitTest;
			}
		}

		public bool Handled
		{
			get
			{
				return _handled;
			}
			set
			{
				_handled = value;
			}
		}
	}
}
