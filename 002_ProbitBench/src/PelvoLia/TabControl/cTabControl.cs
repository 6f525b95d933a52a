/*
 * Declares a TabControl subclass that adds no behavior, and a TabPage subclass whose constructor
 * turns on user painting and double buffering.
 */
using System.Windows.Forms;

namespace PelvoLia.TabControl
{
    public class cTabControl : System.Windows.Forms.TabControl
    {
        public cTabControl() : base()
        {
        }
    }
    public class cTabPage : System.Windows.Forms.TabPage
    {
        public cTabPage() : base()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
    }
}
