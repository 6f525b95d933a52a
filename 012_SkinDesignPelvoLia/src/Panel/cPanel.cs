using System.Windows.Forms;

namespace SkinDesign.PelvoLia.Panel
{
    /// <summary>
    /// Panel with double buffering, so the skinned controls on it and the painting of its owner
    /// don't flicker.
    /// </summary>
    public class cPanel : System.Windows.Forms.Panel
    {
        public cPanel()
            : base()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint,
                true);
            SetStyle(ControlStyles.ResizeRedraw,
                true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer,
                true);
        }
    }
}
