/*
 * Draws a skinned check box that flips Checked on each left mouse release and raises ValueChanged
 * whenever the value actually changes. Eight off-screen images are painted in advance: the
 * unchecked looks in slots 0 to 3 and the checked looks, which add a glow rectangle, in slots 4 to
 * 7. Init applies defaults and paints the images on the first call, and ResizeControl repaints
 * them after a size change. Each paint picks one image from Checked, Enabled and the inherited
 * button state, then draws a halved hover glow, the text and the focus mark over it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace PelvoLia.CheckBox
{
    /// <summary>
    /// Check box built on the shared button base; ValueChanged is the event the designer offers by
    /// default.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class cCheckBox : PelvoLia.AbstractButton.aAbstractButton
    {
        /// <summary>
        /// One image per eImageState value, twice the plain button's count because each look has a
        /// checked twin.
        /// </summary>
        protected const int NUM_BUFFERS = 8;

        /// <summary>
        /// The values are buffer indices, and each checked state is its unchecked counterpart plus
        /// 4; for example, ENABLED_HOVER is 3 and ENABLED_HOVER_X is 7.
        /// </summary>
        private enum eImageState : int
        {
            DISABLED = 0,
            ENABLED_NORMAL = 1,
            ENABLE_PRESSED = 2,
            ENABLED_HOVER = 3,
            DISABLED_X = 4,
            ENABLED_NORMAL_X = 5,
            ENABLE_PRESSED_X = 6,
            ENABLED_HOVER_X = 7,
        }
        
        #region Members

        /// <summary>
        /// Backing value that GetCurrentImage reads on every paint to choose between the two halves
        /// of the image list.
        /// </summary>
        private bool m_checked = false;
        [Category("CheckBox")]
        [Description("Set check on control.")]
        public bool Checked
        {
            get { return m_checked; }
            // The event fires only on a real change, so setting true twice raises it once, but
            // every assignment invalidates the control. Assignments from code raise it just as
            // clicks do.
            set 
            {                
                if (m_checked != value)
                {
                    m_checked = value;

                    // The delegate is null when no handler is attached. Handlers run synchronously
                    // inside the setter, before the repaint request.
                    if (OnValueChanged != null)
                        OnValueChanged(this, new EventArgs());
                }

                Invalidate(); 
            }
        }

        [Category("CheckBox")]
        [Browsable(true)]
        [Description("The text that is displayed on the checkbox.")]
        public string CheckBoxText
        {
            get { return Text; }
            // The text is drawn live by DrawCheckBox and is not part of the cached images, so a
            // repaint is enough.
            set { Text = value; Invalidate(); }
        }

        /// <summary>
        /// Delegate list behind the public ValueChanged event; despite the name, it is a field, not
        /// a method.
        /// </summary>
        private EventHandler OnValueChanged;
        [Category("CheckBox")]
        [Description("Occurs if checkbox state changes.")]
        public event EventHandler ValueChanged
        {
            // The custom accessors forward to the private field so the Checked setter can invoke
            // it directly.
            add { OnValueChanged += value; }
            remove { OnValueChanged -= value; }
        }

        #endregion

        #region Consructor/Destructor
        public cCheckBox()
            : base()
        {
            
        }
        #endregion

        #region Private Virtual Methods

        // Window Form Designer does not work with PelvoLia
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "cCheckBox";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(16, 16);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs the base setup and the designer-style defaults, then sets a 16 by 16 minimum size
        /// and clears Text, so a new box shows no caption. The state images are painted here only
        /// when first_call is set.
        /// </summary>
        protected override void Init(bool first_call)
        {
            base.Init(false);

            InitializeComponent();

            MinimumSize = new Size(16, 16);            
            Text = "";

            if (first_call)
            {
                InitDrawing();
            }
        }

        /// <summary>
        /// Tops up the inherited image list to eight entries, asking AllocateBuffer only for the
        /// shortfall, then repaints all eight at the current ClientRectangle.
        /// </summary>
        private void InitDrawing()
        {
            const int NUM_BUFFERS = 8;
            int missing_images = NUM_BUFFERS - m_control_images.Count;
            AllocateBuffer(missing_images);

            // Each call writes only its own buffer, so the order of these calls does not change
            // the result.
            DrawCheckBoxBuffer(eImageState.DISABLED);
            DrawCheckBoxBuffer(eImageState.ENABLED_NORMAL);
            DrawCheckBoxBuffer(eImageState.ENABLE_PRESSED);
            DrawCheckBoxBuffer(eImageState.ENABLED_HOVER);
            DrawCheckBoxBuffer(eImageState.DISABLED_X);
            DrawCheckBoxBuffer(eImageState.ENABLED_NORMAL_X);
            DrawCheckBoxBuffer(eImageState.ENABLE_PRESSED_X);
            DrawCheckBoxBuffer(eImageState.ENABLED_HOVER_X);
        }

        private void DrawCheckBoxBuffer(eImageState state)
        {
            // The enum value, used as an index, picks this state's buffer.
            Graphics graphics = m_control_images[(int)state].Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The panel-coloured fill goes down first, so anything the skin calls leave uncovered
            // shows the background.
            graphics.FillRectangle(SkinDesign.cSkinDesign.PanelBaseStartColor, ClientRectangle);

            // Defaults for every look except pressed: base alpha 127, highlight alpha 110 and
            // highlight height 12. The highlight is fainter than the push button's 150.
            byte alpha_base = 127;
            byte alpha_high = 110;
            byte height_high = 12;

            switch (state)
            {
                // Disabled unchecked has no highlight: only the fill, the disabled outline and the
                // unchecked disabled inner line.
                case eImageState.DISABLED:                    
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle, 
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxDisabledOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxDisabledInlineUncheckedColor, 2, null);
                    break;

                // Normal unchecked is the only look with no inner line: just the fill, the
                // highlight and the plain outline.
                case eImageState.ENABLED_NORMAL:                    
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxHighlightStartColor, SkinDesign.cSkinDesign.CheckBoxHighlightStopColor,
                                2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxOutlineColor, 2, null);
                    break;

                // Pressed raises the base alpha to 204 and lowers the highlight alpha to 60; the
                // checked pressed case below uses the same numbers.
                case eImageState.ENABLE_PRESSED:
                    alpha_base = 204;
                    alpha_high = 60;
                    height_high = 12;
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxHighlightStartColor, SkinDesign.cSkinDesign.CheckBoxHighlightStopColor,
                                2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxInlinePressedColor, 2, null);
                    break;

                case eImageState.ENABLED_HOVER:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle, 
                                SkinDesign.cSkinDesign.CheckBoxHighlightStartColor, SkinDesign.cSkinDesign.CheckBoxHighlightStopColor,
                                2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxInlineHighlightColor, 2, null);
                    break;

                // Checked looks add a fully opaque (255) glow rectangle after the fill and
                // highlight and before the outline, so the outline and inner line stay on top.
                // Like disabled unchecked, disabled checked skips the highlight.
                case eImageState.DISABLED_X:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawGlowRect(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxGlowStartColor, SkinDesign.cSkinDesign.CheckBoxGlowStopColor,
                                2, null, 255);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxDisabledOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxDisabledInlineCheckedColor, 2, null);
                    break;

                // Unlike normal unchecked, normal checked also draws an inner line, in the checked
                // colour.
                case eImageState.ENABLED_NORMAL_X:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxHighlightStartColor, SkinDesign.cSkinDesign.CheckBoxHighlightStopColor,
                                2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawGlowRect(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxGlowStartColor, SkinDesign.cSkinDesign.CheckBoxGlowStopColor,
                                2, null, 255);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxOutlineColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxInlineCheckedColor, 2, null);
                    break;

                case eImageState.ENABLE_PRESSED_X:
                    alpha_base = 204;
                    alpha_high = 60;
                    height_high = 12;
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxHighlightStartColor, SkinDesign.cSkinDesign.CheckBoxHighlightStopColor,
                                2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawGlowRect(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxGlowStartColor, SkinDesign.cSkinDesign.CheckBoxGlowStopColor,
                                2, null, 255);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxInlinePressedColor, 2, null);
                    break;

                // Hover checked matches hover unchecked with the glow rectangle added.
                case eImageState.ENABLED_HOVER_X:
                    SkinDesign.cSkinDesign.DrawBackground(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxBaseStartColor, SkinDesign.cSkinDesign.CheckBoxBaseStopColor,
                                2, null, alpha_base);
                    SkinDesign.cSkinDesign.DrawHighlight(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxHighlightStartColor, SkinDesign.cSkinDesign.CheckBoxHighlightStopColor,
                                2, null, alpha_high, height_high);
                    SkinDesign.cSkinDesign.DrawGlowRect(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxGlowStartColor, SkinDesign.cSkinDesign.CheckBoxGlowStopColor,
                                2, null, 255);
                    SkinDesign.cSkinDesign.DrawOutline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxOutlineHighlightColor, 2, null);
                    SkinDesign.cSkinDesign.DrawInline(graphics, ClientRectangle,
                                SkinDesign.cSkinDesign.CheckBoxInlineHighlightColor, 2, null);
                    break;
            }
        }

        /// <summary>
        /// Builds one frame in layers: the cached image, the hover glow, the text and then the
        /// focus mark. The progress bar drawn by the push button has no counterpart here.
        /// </summary>
        private void DrawCheckBox(Graphics g)
        {
            BufferedGraphics image = GetCurrentImage();

            // A null image means the buffer lookup threw; nothing is drawn for this frame.
            if (image == null)
                return;

            image.Render(g);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            if (Enabled)
            {
                // draw glow
                if (m_button_state != eButtonState.Pressed)
                {
                    // The hover glow is drawn at half strength: the animation value is halved
                    // before the byte cast, so 200 gives alpha 100.
                    SkinDesign.cSkinDesign.DrawGlow(g, ClientRectangle, SkinDesign.cSkinDesign.CheckBoxGlowStartColor, SkinDesign.cSkinDesign.CheckBoxGlowStopColor,
                        2, null, (byte)(m_hover_animation_state / 2));
                }
            }

            if (Enabled)
            {
                // Enabled and disabled text differ in both colour and font.
                SkinDesign.cSkinDesign.DrawText(g, ClientRectangle, SkinDesign.cSkinDesign.CheckBoxTextColor, Text, SkinDesign.cSkinDesign.CheckBoxFont,
                    TextAlignment, 2);
            }
            else
            {
                SkinDesign.cSkinDesign.DrawText(g, ClientRectangle, SkinDesign.cSkinDesign.CheckBoxDisabledTextColor, Text, SkinDesign.cSkinDesign.CheckBoxDisabledFont,
                    TextAlignment, 2);
            }

            // The focus mark is drawn only when the box is enabled and ShowFocus is set; Focused
            // is passed through to the skin call.
            if (Enabled && ShowFocus)
            {
                // draw focus
                SkinDesign.cSkinDesign.DrawFocus(g, ClientRectangle, SkinDesign.cSkinDesign.CheckBoxFocusColor, 2, null, Focused);
            }
        }

        /// <summary>
        /// Checked selects the X half of the image list. Within each half, a disabled box ignores
        /// the button state, Normal and Pressed map directly, and any other state uses hover. Any
        /// exception during the lookup yields null.
        /// </summary>
        private BufferedGraphics GetCurrentImage()
        {
            try
            {
                if (Checked == true)
                {
                    if (Enabled == true)
                    {
                        if (m_button_state == eButtonState.Normal)
                            return m_control_images[(int)eImageState.ENABLED_NORMAL_X];
                        else if (m_button_state == eButtonState.Pressed)
                            return m_control_images[(int)eImageState.ENABLE_PRESSED_X];
                        else
                            return m_control_images[(int)eImageState.ENABLED_HOVER_X];
                    }
                    else
                    {
                        return m_control_images[(int)eImageState.DISABLED_X];
                    }
                }
                else
                {
                    if (Enabled == true)
                    {
                        if (m_button_state == eButtonState.Normal)
                            return m_control_images[(int)eImageState.ENABLED_NORMAL];
                        else if (m_button_state == eButtonState.Pressed)
                            return m_control_images[(int)eImageState.ENABLE_PRESSED];
                        else
                            return m_control_images[(int)eImageState.ENABLED_HOVER];
                    }
                    else
                    {
                        return m_control_images[(int)eImageState.DISABLED];
                    }
                }
            }
            catch
            {
                return null;
            }

        }
        

        #endregion

        #region Event Overrides
        protected override void PaintControl(Graphics g)
        {
            DrawCheckBox(g);
        }

        /// <summary>
        /// Re-clips the window to the skin region for the new ClientRectangle and repaints all
        /// eight images at the new size.
        /// </summary>
        protected override void ResizeControl()
        {
            Region = SkinDesign.cSkinDesign.GetRegion(ClientRectangle, 2, null);
            InitDrawing();
        }

        /// <summary>
        /// The base handling runs first, then the value is toggled. Because the toggle always
        /// changes Checked, each release raises ValueChanged once and invalidates the control.
        /// </summary>
        protected override void ButtonMouseLeftUp(object sender, MouseEventArgs e)
        {            
            base.ButtonMouseLeftUp(sender, e);

            if (Checked == true)
                Checked = false;
            else
                Checked = true;            
        }
        #endregion
    }
}
