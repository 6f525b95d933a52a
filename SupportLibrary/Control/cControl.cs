using System.Reflection;

namespace SupportLibrary.Control
{
    public static class cControl
    {
        /// <summary>Switches on the protected DoubleBuffered property of any control.</summary>
        public static void SetDoubleBuffered(System.Windows.Forms.Control control)
        {
            typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, true, null);
        }
    }
}
