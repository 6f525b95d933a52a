/*
 * Adds button behaviour on top of the skinned base control. It tracks a hover or pressed state
 * from mouse events, animates a 0–255 hover intensity with two UI timers, and turns Space and
 * Enter into synthetic left-button presses. Mouse and key handlers update m_button_state, call
 * virtual hooks that subclasses override, and then Invalidate so the subclass repaints from the
 * current state. The timers are wired in Init, which the base constructor calls; this works
 * because field initializers run before the base constructor, so the timers already exist. The two
 * static flags override the per-instance animation switch for every button at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkinDesign.PelvoLia.AbstractControl;

namespace SkinDesign.PelvoLia.AbstractButton
{
    public abstract class aAbstractButton : aAbstractControl
    {
        #region Members

        /// <summary>
        /// Shared by all buttons and read through EnableHoverAnimation, where this flag beats
        /// m_force_enable_hover_animation when both are set.
        /// </summary>
        public static bool m_force_disable_hover_animation;
        public static bool m_force_enable_hover_animation;
        
        /// <summary>
        /// Normal is an alias of None, so both mean the mouse is neither over the control nor
        /// holding it down.
        /// </summary>
        protected enum eButtonState
        {
            None = 0,
            Normal = None,
            Pressed = 1,
            Hover = 2
        }
        protected eButtonState m_button_state = eButtonState.None;

        /// <summary>
        /// These are Windows Forms timers and tick on the UI thread, so the tick handlers can
        /// change state and call Invalidate directly. Every hook stops the other timer before
        /// starting one, so only one fade runs at a time.
        /// </summary>
        Timer m_hover_fade_in_timer = new Timer();
        Timer m_hover_fade_out_timer = new Timer();
        /// <summary>
        /// Hover intensity from 0 (none) to 255 (full), stepped by m_hover_animation_rate per tick;
        /// subclasses pass it on as a glow alpha byte.
        /// </summary>
        protected int m_hover_animation_state = 0;

        protected string m_button_text = "Text";
        protected bool m_show_focus = true;       
        protected bool m_clickable = true;
        protected float m_font_size_scale = 1.0f;
        protected ContentAlignment m_text_alignment = ContentAlignment.MiddleCenter;

        /// <summary>
        /// Set only while a synthetic mouse event raised from Button_KeyDown or Button_KeyUp is
        /// being handled, so Button_MouseUp can tell a key-driven release from a real one.
        /// </summary>
        bool m_mouse_button_called_by_key = false;
        /// <summary>
        /// Step per timer tick. With 30, a fade from 0 reaches 255 after nine ticks: 30, 60 … 240,
        /// then it is clamped to 255.
        /// </summary>
        int m_hover_animation_rate = 30;
        bool m_enable_hover_animation = false;
        bool m_enable_mouse_button_action_by_key = true;
        protected StringFormatFlags m_text_format_flags;
        protected int m_text_margin;
        protected int m_text_xoffset, m_text_yoffset;

        #endregion

        #region Properties

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Browsable(true), System.ComponentModel.Description("The text that is displayed on the button.")]
        public override string Text
        {
            get { return ButtonText; }
            set { ButtonText = value; }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Browsable(true), System.ComponentModel.Description("The text that is displayed on the button.")]
        public string ButtonText
        {
            get { return m_button_text; }
            // Also writes base.Text so code reading the Control's own Text sees the same value.
            set
            {
                m_button_text = value;
                base.Text = m_button_text;
                this.Invalidate();
            }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Shows the focus.")]
        public bool ShowFocus
        {
            // A non-clickable button never reports focus, whatever m_show_focus holds.
            get { return m_show_focus && m_clickable; }
            set
            {
                m_show_focus = value;
                this.Invalidate();
            }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Makes the button clickable.")]
        public bool Clickable
        {
            get { return m_clickable; }
            // Any non-idle state, including Pressed, becomes Hover, so a button that stops being
            // clickable mid-press no longer looks pressed. Selectable follows the flag, so a
            // non-clickable button is skipped by keyboard focus.
            set
            {
                m_clickable = value;
                if (m_button_state != eButtonState.None)
                {
                    m_button_state = eButtonState.Hover;    // should look like mouse over
                }
                SetStyle(ControlStyles.Selectable, m_clickable);
                this.Invalidate();
            }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Font size offset")]
        public float FontSizeScale
        {
            get { return m_font_size_scale; }
            set { m_font_size_scale = value; this.Invalidate(); }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Set alignement of text.")]
        public ContentAlignment TextAlignment
        {
            get { return m_text_alignment; }
            set { m_text_alignment = value; this.Invalidate(); }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Set format flags of text.")]
        public StringFormatFlags TextFormatFlags
        {
            get { return m_text_format_flags; }
            set { m_text_format_flags = value; this.Invalidate(); }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Set margin of text.")]
        public int TextMargin
        {
            get { return m_text_margin; }
            set { m_text_margin = value; this.Invalidate(); }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Set x offset of text.")]
        public int TextXOffset
        {
            get { return m_text_xoffset; }
            set { m_text_xoffset = value; this.Invalidate(); }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Set y offset of text.")]
        public int TextYOffset
        {
            get { return m_text_yoffset; }
            set { m_text_yoffset = value; this.Invalidate(); }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Sets the hover animation rate.")]
        public int HoverAnimationRate
        {
            get { return m_hover_animation_rate; }
            // There is no range check. Zero leaves the fade timers ticking without the intensity
            // ever changing, and a negative value moves it the other way.
            set { m_hover_animation_rate = value; }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Enables the hover animation.")]
        public bool EnableHoverAnimation
        {
            // The forced-disable flag wins: with both static flags set, the animation is off.
            get { return (m_enable_hover_animation || m_force_enable_hover_animation) && !m_force_disable_hover_animation; }
            set { m_enable_hover_animation = value; }
        }

        [System.ComponentModel.Category("AbstractButton"), System.ComponentModel.Description("Enables wether SPACE or ENTER will cause a mouse button action.")]
        public bool EnableMouseButtonActionByKey
        {
            get { return m_enable_mouse_button_action_by_key; }
            set { m_enable_mouse_button_action_by_key = value; }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// first_call is ignored here and false is always passed down, so only subclasses act on
        /// it. Each call subscribes every handler again.
        /// </summary>
        protected override void Init(bool first_call)
        {
            // OwnerDraw is true and Paint event handling must done by ourselves in control
            base.Init(false);

            // register my callbacks
            MouseEnter += new EventHandler(Button_MouseEnter);
            MouseLeave += new EventHandler(Button_MouseLeave);
            MouseDown += new MouseEventHandler(Button_MouseDown);
            MouseUp += new MouseEventHandler(Button_MouseUp);

            this.KeyDown += new KeyEventHandler(Button_KeyDown);
            this.KeyUp += new KeyEventHandler(Button_KeyUp);

            // register timers
            m_hover_fade_in_timer.Interval = cSkinDesign.CurrentSkin.GlowFadeIntervall;
            // The interval is read from the current skin only here, so a later skin change does
            // not alter the fade speed of existing buttons.
            m_hover_fade_out_timer.Interval = cSkinDesign.CurrentSkin.GlowFadeIntervall;
            m_hover_fade_in_timer.Tick += new System.EventHandler(HoverFadeIn_Tick);
            m_hover_fade_out_timer.Tick += new System.EventHandler(HoverFadeOut_Tick);
        }

        /// <summary>
        /// With animation on, fade-in resumes from whatever intensity the fade-out had reached, so
        /// a quick leave and re-enter does not jump. With animation off, the intensity snaps to
        /// full.
        /// </summary>
        protected virtual void ButtonMouseEnter()
        {
            if (EnableHoverAnimation)
            {
                m_hover_fade_out_timer.Stop();
                m_hover_fade_in_timer.Start();
            }
            else
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Stop();
                m_hover_animation_state = 255;
            }
        }

        /// <summary>
        /// Mirrors ButtonMouseEnter: fades down from the current intensity, or snaps to 0 when
        /// animation is off.
        /// </summary>
        protected virtual void ButtonMouseLeave()
        {
            if (EnableHoverAnimation)
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Start();
            }
            else
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Stop();
                m_hover_animation_state = 0;
            }
        }

        /// <summary>
        /// Both branches stop both timers, freezing any fade in progress at its current intensity
        /// while the button is held.
        /// </summary>
        protected virtual void ButtonMouseLeftDown(object sender, MouseEventArgs e)
        {
            if (EnableHoverAnimation)
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Stop();
            }
            else
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Stop();
            }
        }

        /// <summary>
        /// Leaves the intensity where it was frozen; the next enter or leave starts a fade from
        /// that value.
        /// </summary>
        protected virtual void ButtonMouseLeftUp(object sender, MouseEventArgs e)
        {
            if (EnableHoverAnimation)
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Stop();
            }
            else
            {
                m_hover_fade_in_timer.Stop();
                m_hover_fade_out_timer.Stop();
            }
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// The state is set before the hook runs, so an override already sees Hover.
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            m_button_state = eButtonState.Hover;

            ButtonMouseEnter();

            this.Invalidate();
        }

        private void Button_MouseLeave(object sender, EventArgs e)
        {
            m_button_state = eButtonState.None;

            ButtonMouseLeave();

            this.Invalidate();
        }

        /// <summary>
        /// Non-left buttons are ignored entirely, leaving state and timers untouched.
        /// </summary>
        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Clickable)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                m_button_state = eButtonState.Pressed;

                ButtonMouseLeftDown(sender, e);

                this.Invalidate();  // update button state
            }
        }

        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            if (!Clickable)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // None here means the mouse left the control while the button was held, so the
                // state stays None instead of returning to Hover.
                if (m_button_state != eButtonState.None)
                {
                    m_button_state = eButtonState.Hover;    // must because, we could be left the button and release the mouse
                }

                ButtonMouseLeftUp(sender, e);

                this.Invalidate();

                // Only key-driven releases raise Click from here. Invalidate only queues a
                // repaint, so the reset to None is what gets painted, and a keyboard activation
                // does not keep the hover look.
                if (m_mouse_button_called_by_key)
                {
                    m_button_state = eButtonState.None;
                    // Emulate user typing
                    this.OnClick(EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Space presses on key down and releases on key up, so holding Space shows the pressed
        /// look; Enter does both at once for an immediate click. OnMouseDown and OnMouseUp raise
        /// the MouseDown and MouseUp events, so the synthetic presses pass through the handlers
        /// above, including the Clickable check. The event arguments carry point (0,0) and zero
        /// clicks.
        /// </summary>
        void Button_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                m_mouse_button_called_by_key = true;
                if (EnableMouseButtonActionByKey)
                {
                    OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                }
                m_mouse_button_called_by_key = false;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                m_mouse_button_called_by_key = true;
                if (EnableMouseButtonActionByKey)
                {
                    OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                }
                if (EnableMouseButtonActionByKey)
                {
                    OnMouseUp(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                }
                m_mouse_button_called_by_key = false;
            }
        }


        /// <summary>
        /// Completes a Space press: with the flag set, Button_MouseUp raises Click.
        /// </summary>
        void Button_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                m_mouse_button_called_by_key = true;
                if (EnableMouseButtonActionByKey)
                {
                    OnMouseUp(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                }
                m_mouse_button_called_by_key = false;
            }
        }


        /// <summary>
        /// Clamps to 255 and stops the timer once the next step would reach or pass the top. For
        /// example, at 240 with rate 30, 270 ≥ 255, so the intensity becomes 255.
        /// </summary>
        void HoverFadeIn_Tick(object sender, EventArgs e)
        {
            if (m_hover_animation_state + m_hover_animation_rate >= 255)
            {
                m_hover_animation_state = 255;
                m_hover_fade_in_timer.Stop();
            }
            else
            {
                m_hover_animation_state = m_hover_animation_state + m_hover_animation_rate;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Clamps to 0 and stops. From 255 with rate 30 the steps are 225 … 15; then 15 − 30 ≤ 0
        /// gives 0, after nine ticks.
        /// </summary>
        void HoverFadeOut_Tick(object sender, EventArgs e)
        {
            if (m_hover_animation_state - m_hover_animation_rate <= 0)
            {
                m_hover_animation_state = 0;
                m_hover_fade_out_timer.Stop();
            }
            else
            {
                m_hover_animation_state = m_hover_animation_state - m_hover_animation_rate;
            }

            this.Invalidate();
        }


        #endregion
    }
}
