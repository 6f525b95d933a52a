/*
 * Tracks a none, hover or pressed state for a button-like control from mouse and keyboard events,
 * and moves a hover intensity between 0 and 255 with two timers so that derived classes can paint
 * a fade. The base constructor calls the virtual Init, which wires every handler and timer; field
 * initializers run before that call, so the timers already exist. Space press and release are
 * turned into a left mouse down and up. Return does both at once. Both key paths raise Click
 * through OnClick, guarded by a flag that the mouse-up handler consumes and resets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelvoLia.AbstractControl;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace PelvoLia.AbstractButton
{
    public abstract class aAbstractButton : aAbstractControl
    {
        /// <summary>
        /// Pressed is set only by a left-button down while the control is clickable. Hover comes
        /// from the pointer entering or a release over the control, and None from leaving.
        /// </summary>
        protected enum eButtonState { None, Pressed, Hover};
                
        private Timer m_hover_fade_in_timer = new Timer();
        private Timer m_hover_fade_out_timer = new Timer();

        /// <summary>
        /// Static, so it applies to every button in the process. In EnableHoverAnimation it
        /// overrides both the per-instance setting and the force-enable flag.
        /// </summary>
        public static bool m_force_disable_hover_animation = false;
        public static bool m_force_enable_hover_animation = false;
        protected eButtonState m_button_state = eButtonState.None;

        protected bool m_show_focus = true;
        protected bool m_clickable = true;
        protected ContentAlignment m_text_alignment = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Current hover intensity, kept in the range 0 to 255 by the fade ticks, and read by
        /// derived classes when they paint.
        /// </summary>
        protected int m_hover_animation_state = 0;

        private int m_hover_animation_rate = 30;
        /// <summary>
        /// Set only on keyboard paths just before Button_MouseUp, so that this one release raises
        /// Click and then clears the flag.
        /// </summary>
        private bool m_called_by_key = false;
        private bool m_enable_hover_animation = false;

        [Category("AbstractButton")]
        [Description("The text that is displayed on the button.")]
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        [Category("AbstractButton")]
        [Description("Shows the focus.")]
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

        [Category("AbstractButton")]
        [Description("Makes the button clickable.")]
        public bool Clickable
        {
            get { return m_clickable; }
            set 
            { 
                m_clickable = value;
                // A pressed button that becomes non-clickable drops back to Hover, since the
                // release that would end the press is now ignored. A button in None stays in None.
                if(m_button_state != eButtonState.None)
                {
                    m_button_state = eButtonState.Hover;
                }
                // Turning the Selectable style off keeps a non-clickable button out of focus and
                // keyboard handling.
                SetStyle(ControlStyles.Selectable, m_clickable);
                this.Invalidate();
            }
        }

        [Category("AbstractButton")]
        [Description("Set alignement of text.")]
        public ContentAlignment TextAlignment
        {
            get { return m_text_alignment; }
            set
            {
                m_text_alignment = value;
                this.Invalidate();
            }
        }
        
        [Category("AbstractButton")]
        [Description("Sets the hover animation rate.")]
        public int HoverAnimationRate
        {
            // Step added or removed per timer tick. At the 18 ms interval with rate 30, a fade-in
            // goes 0, 30, … 240, and the ninth tick clamps to 255 and stops, about 162 ms in all.
            get { return m_hover_animation_rate; }
            set
            {
                m_hover_animation_rate = value;
            }
        }

        [Category("AbstractButton")]
        [Description("Enables the hover animation.")]
        public bool EnableHoverAnimation
        {
            // `|` binds tighter than `&&`, so this reads as (instance or force-enable) and not
            // force-disable. For example, instance true with force-disable true gives false.
            get { return m_enable_hover_animation | m_force_enable_hover_animation && !m_force_disable_hover_animation; }
            set { m_enable_hover_animation = value; }
        }

        protected override void Init(bool first_call)
        {
            // The override receives the constructor's call and passes it on to the base setup
            // first. That gives the Paint and Resize wiring and styles before the button adds its
            // own handlers.
            base.Init(false);
            MouseEnter += Button_MouseEnter;
            MouseLeave += Button_MouseLeave;
            MouseDown += Button_MouseDown;
            MouseUp += Button_MouseUp;
            KeyDown += Button_KeyDown;
            KeyUp += Button_KeyUp;

            // Sets the default caption through base so that the Invalidate in the Text override is
            // not run during setup.
            base.Text = "Text";

            m_hover_fade_in_timer.Interval = 18;
            m_hover_fade_out_timer.Interval = 18;
            m_hover_fade_in_timer.Tick += HoverFadeIn_Tick;
            m_hover_fade_out_timer.Tick += HoverFadeOut_Tick;
        }

        protected virtual void ButtonMouseEnter()
        {
            // When animated, the fade-out is stopped and the fade-in continues from the current
            // intensity, so leaving and re-entering mid-fade reverses smoothly. Without animation
            // the intensity jumps straight to full.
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

        protected virtual void ButtonMouseLeftDown(object sender, MouseEventArgs e)
        {
            // Both branches stop both timers, which freezes the intensity at its current value
            // while pressed. Overrides can add press behaviour.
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

        protected virtual void ButtonMouseLeftUp(object sender, MouseEventArgs e)
        {
            if(EnableHoverAnimation)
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

        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            // A non-clickable button ignores presses, so its state stays Hover or None.
            if (!Clickable)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                m_button_state = eButtonState.Pressed;
                ButtonMouseLeftDown(sender, e);
                this.Invalidate();
            }
        }

        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            if(!Clickable)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // A release after the pointer has left (state None) stays None. Otherwise the
                // button returns to Hover.
                if(m_button_state != eButtonState.None)
                {
                    m_button_state = eButtonState.Hover;
                }
                ButtonMouseLeftUp(sender, e);
                this.Invalidate();
                // Keyboard release only: clear the visual state and raise Click, then reset the
                // flag so a later mouse release does not raise Click again.
                if (m_called_by_key)
                {
                    m_button_state = eButtonState.None;
                    this.OnClick(EventArgs.Empty);
                    m_called_by_key = false;
                }
            }
        }

        private void Button_KeyDown(object sender, KeyEventArgs e)
        {
            // Space only presses here. The release and the Click come from Button_KeyUp.
            if (e.KeyCode == Keys.Space)
            {
                MouseEventArgs argv = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
                Button_MouseDown(sender, argv);
            }
            else if(e.KeyCode == Keys.Return)
            {
                MouseEventArgs argv = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
                Button_MouseDown(sender, argv);
                // The flag must be set before the simulated release, because Button_MouseUp checks
                // it to raise Click.
                m_called_by_key = true;
                Button_MouseUp(sender, argv);
            }
        }

        private void Button_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                m_called_by_key = true;
                MouseEventArgs argv = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
                Button_MouseUp(sender, argv);
            }
        }

        private void HoverFadeIn_Tick(object sender, EventArgs e)
        {
            // Clamp to 255 and stop rather than overshoot. For example, 240 + 30 gives 255 and the
            // timer ends.
            if (m_hover_animation_state + m_hover_animation_rate >= 255)
            {
                m_hover_animation_state = 255;
                m_hover_fade_in_timer.Stop();
            }
            else
            {
                m_hover_animation_state += m_hover_animation_rate;
            }
            this.Invalidate();
        }

        private void HoverFadeOut_Tick(object sender, EventArgs e)
        {
            // Mirror of the fade-in: clamp at 0 and stop. For example, 20 − 30 gives 0.
            if (m_hover_animation_state - m_hover_animation_rate <= 0)
            {
                m_hover_animation_state = 0;                
                m_hover_fade_out_timer.Stop();
            }
            else
            {
                m_hover_animation_state -= m_hover_animation_rate;
            }
            this.Invalidate();
        }        
    }
}
