using System.Drawing;
using System.Windows.Forms;
using SkinDesign;

namespace ProbitBench
{
    /// <summary>
    /// The colours of the main window's menu, taken from the button design of the current skin:
    /// its background behind the menus, its glow on the item under the mouse and its outline as
    /// the borders.
    /// </summary>
    class MyColors : ProfessionalColorTable
    {
        private static cSkinDesign.cControlColourDesign Design
        {
            get { return cSkinDesign.CurrentSkin.ButtonDesignNormal; }
        }

        public override Color MenuStripGradientBegin { get { return Design.BackgroundStartColor; } }
        public override Color MenuStripGradientEnd { get { return Design.BackgroundStopColor; } }
        public override Color ToolStripDropDownBackground { get { return Design.BackgroundStartColor; } }
        public override Color ImageMarginGradientBegin { get { return Design.BackgroundStartColor; } }
        public override Color ImageMarginGradientMiddle { get { return Design.BackgroundStartColor; } }
        public override Color ImageMarginGradientEnd { get { return Design.BackgroundStopColor; } }
        public override Color MenuItemSelected { get { return Design.GlowStartColor; } }
        public override Color MenuItemSelectedGradientBegin { get { return Design.GlowStartColor; } }
        public override Color MenuItemSelectedGradientEnd { get { return Design.GlowStopColor; } }
        public override Color MenuItemPressedGradientBegin { get { return Design.HighlightStartColor; } }
        public override Color MenuItemPressedGradientEnd { get { return Design.BackgroundStartColor; } }
        public override Color MenuItemBorder { get { return Design.OutlineColor.Color; } }
        public override Color MenuBorder { get { return Design.OutlineColor.Color; } }
        public override Color SeparatorDark { get { return Design.OutlineColor.Color; } }
    }
}
