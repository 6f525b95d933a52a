/*
 * Makes a TextBox that, when UseAnimation is on, flashes its background in UpdateAnimationColor on
 * each assignment to Text. A WinForms Timer restores the earlier color 250 ms later. The Text
 * setter and the tick handler share m_last_back_color. The setter captures that color only while
 * the timer is idle, so quick successive updates restart the flash without storing the highlight
 * as the color to restore.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PelvoLia.MediatorTextBox
{
    public class cMediatorTextBox : System.Windows.Forms.TextBox
    {
        bool m_use_animation = false;
        Timer m_animation_timer;
        Color m_last_back_color;
        /// <summary>
        /// Its initial value is the same color named by the DefaultValue attribute on
        /// UpdateAnimationColor.
        /// </summary>
        Color m_update_back_color = Color.FromArgb(62, 190, 00);

        //  PROPERTIES
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (m_use_animation == true)
                {
                    if(m_animation_timer.Enabled == false)
                    {
                        m_last_back_color = BackColor;
                    }
                    // Stopping and starting the timer resets its countdown, so the highlight lasts
                    // 250 ms after the most recent update.
                    m_animation_timer.Stop();
                    base.Text = value;
                    BackColor = m_update_back_color;
                    m_animation_timer.Start();
                }
                else
                {
                    base.Text = value;
                }
            }
        }
        [Category("Animation")]
        [Browsable(true)]
        [Description("The color that is used for update animation.")]
        [DefaultValue(typeof(Color),"0x3EBE00")]
        public Color UpdateAnimationColor
        {
            get
            {
                return m_update_back_color;
            }
            set
            {
                m_update_back_color = value;
            }
        }
        [Category("Animation")]
        [Browsable(true)]
        [Description("Enables the update animation.")]
        public bool UseAnimation
        {
            get
            {
                return m_use_animation;
            }
            set
            {
                m_use_animation = value;
            }
        }
        // Contructor
        public cMediatorTextBox()
        {
            m_animation_timer = new Timer();
            m_animation_timer.Interval = 250;
            m_animation_timer.Tick += AnimationTimerTick;
        }
        private void AnimationTimerTick(object sender, EventArgs e)
        {
            m_animation_timer.Stop();
            BackColor = m_last_back_color;
            // Forces an immediate repaint so the restored color shows at once.
            Update();
        }
    }
}
