using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using SkinDesign;
using SkinDesign.PelvoLia.AbstractButton;

namespace PelvoLia.TabBar
{
    /// <summary>
    /// The tab of a tab panel: a skinned bar with the tab title, drawn with the active or inactive
    /// tab design, font and text colour.
    /// </summary>
    public class cTabBar : aAbstractButton
    {
        private bool m_active = false;
        private int m_narrow_placement_drawing_neighbors = 0;
        private Font m_active_font = cSkinDesign.TabBarActiveFont;
        private Font m_inactive_font = cSkinDesign.TabBarFont;
        private Color m_active_color = cSkinDesign.TabBarTextColor.Color;
        private Color m_inactive_color = cSkinDesign.TabBarTextColor.Color;

        [Category("TabBar"), Description("Shows the tab as the selected one.")]
        public bool Active
        {
            get { return m_active; }
            set { m_active = value; Invalidate(); }
        }

        /// <summary>
        /// 0 for a tab on its own, else where it stands among tabs placed one pixel over each
        /// other: 1 first, 2 in between, 3 last. Tabs with a left neighbour leave their left edge
        /// to the neighbour's right edge.
        /// </summary>
        [Category("TabBar"), Description("Position among narrowly placed tabs.")]
        public int NarrowPlacementDrawingNeigbors
        {
            get { return m_narrow_placement_drawing_neighbors; }
            set { m_narrow_placement_drawing_neighbors = value; Invalidate(); }
        }

        [Category("TabBar"), Description("Font of the selected tab.")]
        public Font ActiveFont
        {
            get { return m_active_font; }
            set { m_active_font = value; Invalidate(); }
        }

        [Category("TabBar"), Description("Font of the other tabs.")]
        public Font InactiveFont
        {
            get { return m_inactive_font; }
            set { m_inactive_font = value; Invalidate(); }
        }

        [Category("TabBar"), Description("Text colour of the selected tab.")]
        public Color ActiveColor
        {
            get { return m_active_color; }
            set { m_active_color = value; Invalidate(); }
        }

        [Category("TabBar"), Description("Text colour of the other tabs.")]
        public Color InactiveColor
        {
            get { return m_inactive_color; }
            set { m_inactive_color = value; Invalidate(); }
        }

        protected override void Init(bool first_call)
        {
            base.Init(false);

            this.Name = "cTabBar";
            this.MinimumSize = new Size(0, 18);
            this.Size = new Size(100, 24);
            this.TextAlignment = ContentAlignment.MiddleCenter;
            base.ShowFocus = false;
        }

        protected override void PaintControl(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            Rectangle rect = this.ClientRectangle;
            if (m_narrow_placement_drawing_neighbors == 2 || m_narrow_placement_drawing_neighbors == 3)
            {
                rect.X -= 1;
                rect.Width += 1;
            }

            cSkinDesign.cControlColourDesign design;
            if (m_active)
            {
                design = this.Enabled ? cSkinDesign.CurrentSkin.TabBarActiveDesignNormal : cSkinDesign.CurrentSkin.TabBarActiveDesignDisabled;
            }
            else
            {
                design = this.Enabled ? cSkinDesign.CurrentSkin.TabBarDesignNormal : cSkinDesign.CurrentSkin.TabBarDesignDisabled;
            }

            cSkinDesign.DrawBackground(g, rect, design, true);
            cSkinDesign.DrawHighlight(g, rect, design, true);
            // Only tabs that are not selected glow under the mouse.
            if (this.Enabled && !m_active && m_button_state != eButtonState.Pressed)
            {
                cSkinDesign.DrawGlow(g, rect, design, (byte)m_hover_animation_state, true, false);
            }
            cSkinDesign.DrawOutline(g, rect, design);

            if (m_active)
            {
                cSkinDesign.DrawText(g, rect, new SolidBrush(m_active_color), this.Text, m_active_font, this.TextAlignment, 0, 0);
            }
            else
            {
                cSkinDesign.DrawText(g, rect, new SolidBrush(m_inactive_color), this.Text, m_inactive_font, this.TextAlignment, 0, 0);
            }
        }
    }
}
