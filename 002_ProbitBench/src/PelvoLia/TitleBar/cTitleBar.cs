/*
 * A title bar drawn as a skinned button built on aAbstractButton. For each of four states it
 * paints a background image into an inherited buffer list, m_control_images, indexed by
 * eImageState. On paint, GetCurrentImage picks a buffer from Enabled and m_button_state, renders
 * it, then overlays a hover glow and the text. A resize recomputes the clip region and repaints
 * every buffer, since they are drawn at the client size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using SkinDesign;
using SkinDesign.PelvoLia.AbstractButton;


namespace PelvoLia.TitleBar
{
    public class cTitleBar : aAbstractButton
    {
        /// <summary>
        /// Matches the number of eImageState values, whose integer values are the buffer indexes,
        /// so the enum order and this count must stay in step.
        /// </summary>
        protected const int NUM_BUFFERS = 4;
        private enum eImageState
        {
            DISABLED = 0,
            ENABLED_NORMAL,
            ENABLE_PRESSED,
            ENABLED_HOVER,
        }

        #region public properties
        [Category("TitleBar"), Description("The text that is displayed on the title bar."), Browsable(true)]
        public string TitelBarText
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        [Description("Shows the focus.")]
        [Category("TitleBar")]
        public new bool ShowFocus
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Public Constructor
        ////
        //Constructor
        //////
        public cTitleBar() :
            base()
        {
        }



        #endregion


        #region Designer Method
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // cTitleBar
            // 
            this.Name = "cTitleBar";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(100, 18);
            this.ResumeLayout(false);
        }
        #endregion

        protected override void Init(bool first_call)
        {
            // The base is always initialised with false, whatever first_call is.
            base.Init(false);
            InitializeComponent();

            //control setup
            this.MinimumSize = new Size(0, 18);
            this.TextAlignment = ContentAlignment.MiddleLeft;
            base.ShowFocus = false;
            this.Text = "TitleBar";
            if (first_call == true)
            {
                InitDrawing();
            }

        }




        protected virtual void InitDrawing()
        {
            // Requests only the buffers still lacking, e.g. 4 when the list is empty and 0 once
            // all exist. The four states are then redrawn, whether or not buffers were just added.
            int required_buffer = NUM_BUFFERS - m_control_images.Count;
            AllocateBuffer(required_buffer);

            DrawButtonBuffer(eImageState.DISABLED);
            DrawButtonBuffer(eImageState.ENABLED_NORMAL);
            DrawButtonBuffer(eImageState.ENABLE_PRESSED);
            DrawButtonBuffer(eImageState.ENABLED_HOVER);
        }



        private void DrawButtonBuffer(eImageState state)
        {
            Graphics buf_g = m_control_images[(int)state].Graphics;
            buf_g.SmoothingMode = SmoothingMode.AntiAlias;
            buf_g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // Each buffer is first filled with a solid base colour, so older content never shows
            // through the layers drawn on top.
            buf_g.FillRectangle(cSkinDesign.PanelBaseStartColor, this.ClientRectangle);

            byte bg_opacity = 127;
            byte hl_opacity = 90;
            byte hl_height = 10;
            // All states share the same background and highlight; they differ only in outline
            // colour, and pressed and hover also get an inner line in their own colours.
            switch (state)
            {
                case eImageState.DISABLED:
                    {
                        cSkinDesign.DrawBackground(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleBaseStartColor, cSkinDesign.TitleBaseStopColor,
                            0, null,
                            bg_opacity);
                        cSkinDesign.DrawHighlight(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleHighlightStartColor, cSkinDesign.TitleHighlightStopColor,
                            0, null,
                            hl_opacity, hl_height);
                        cSkinDesign.DrawOutline(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleDisabledOutlineColor,
                            0, null);
                        break;
                    }
                case eImageState.ENABLED_NORMAL:
                    {
                        cSkinDesign.DrawBackground(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleBaseStartColor, cSkinDesign.TitleBaseStopColor,
                            0, null,
                            bg_opacity);
                        cSkinDesign.DrawHighlight(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleHighlightStartColor, cSkinDesign.TitleHighlightStopColor,
                            0, null,
                            hl_opacity, hl_height);
                        cSkinDesign.DrawOutline(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleOutlineColor,
                            0, null);
                        break;
                    }
                case eImageState.ENABLE_PRESSED:
                    {
                        cSkinDesign.DrawBackground(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleBaseStartColor, cSkinDesign.TitleBaseStopColor,
                            0, null,
                            bg_opacity);
                        cSkinDesign.DrawHighlight(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleHighlightStartColor, cSkinDesign.TitleHighlightStopColor,
                            0, null,
                            hl_opacity, hl_height);
                        cSkinDesign.DrawOutline(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleOutlineHighlightColor,
                            0, null);
                        cSkinDesign.DrawInline(buf_g, this.ClientRectangle,
                           cSkinDesign.TitleInlineColor,
                            0, null);
                        break;
                    }
                case eImageState.ENABLED_HOVER:
                    {
                        cSkinDesign.DrawBackground(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleBaseStartColor, cSkinDesign.TitleBaseStopColor,
                            0, null,
                            bg_opacity);
                        cSkinDesign.DrawHighlight(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleHighlightStartColor, cSkinDesign.TitleHighlightStopColor,
                            0, null,
                            hl_opacity, hl_height);
                        cSkinDesign.DrawOutline(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleOutlineHighlightColor,
                            0, null);
                        cSkinDesign.DrawInline(buf_g, this.ClientRectangle,
                            cSkinDesign.TitleInlineHighlightColor,
                            0, null);
                        break;
                    }
            }

        }

        private void DrawButton(Graphics g)
        {
            // Nothing is drawn, not even text, when no buffer can be picked.
            BufferedGraphics current_image = GetCurrentImage();
            if (current_image == null)
            {
                return;
            }
            current_image.Render(g);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            //highligt glow overlay
            if (this.Enabled == true
                        && m_button_state != eButtonState.Pressed)
            {
                cSkinDesign.DrawGlow(g, this.ClientRectangle,
                    cSkinDesign.TitleGlowStartColor, cSkinDesign.TitleGlowStopColor,
                    0, null,
                    (byte)(m_hover_animation_state / 2), this.ClientRectangle.Width);
            }

            //text
            if (this.Enabled == true)
            {
                cSkinDesign.DrawText(g, this.ClientRectangle, cSkinDesign.TitleTextColor, this.Text, cSkinDesign.TitleFont, this.TextAlignment, 2, 0);
            }
            else
            {
                cSkinDesign.DrawText(g, this.ClientRectangle, cSkinDesign.TitleDisabledTextColor, this.Text, cSkinDesign.TitleFont, this.TextAlignment, 2, 0);
            }
        }
        #region design Overrides
        protected virtual BufferedGraphics GetCurrentImage()
        {
            try
            {
                if (this.Enabled == true)
                {
                    // Any enabled state other than Normal or Pressed uses the hover image.
                    if (m_button_state == eButtonState.Normal)
                    {
                        return m_control_images[(int)eImageState.ENABLED_NORMAL];
                    }
                    if (m_button_state == eButtonState.Pressed)
                    {
                        return m_control_images[(int)eImageState.ENABLE_PRESSED];
                    }
                    return m_control_images[(int)eImageState.ENABLED_HOVER];

                }
                return m_control_images[(int)eImageState.DISABLED];
            }
            catch
            {
                return null;
            }
        }

        protected override void PaintControl(Graphics g)
        {
            //draw button
            DrawButton(g);
        }

        protected override void ResizeControl()
        {
            // The clip region is rebuilt from the new client rectangle, and the buffers are
            // repainted at the new size.
            this.Region = cSkinDesign.GetRegion(this.ClientRectangle, 0, null);
            InitDrawing();
        }
        #endregion
    }
}
