/*
 * Sends the DALI DAPC arc power command from a slider, a text box and two fixed-level buttons,
 * each storing the level in m_arc_power_level before calling send_arc_power_level. Only one DAPC
 * is kept outstanding: changes made meanwhile set a resend flag, and the matching backward frame
 * or a timeout clears the busy flag and sends the newest level once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Direct_Arc_Power_Control
{
    public partial class Direct_Arc_Power_Control : UserControl
    {
        /// <summary>
        /// Timer ticks to wait for a DAPC backward frame before a new send is allowed.
        /// </summary>
        private const int TIMEOUT_TIME = 2;

        /// <summary>
        /// Pending-resend flag, set when the level changes while a send is in flight.
        /// </summary>
        private bool m_dapc_send;
        private bool m_dapc_sending;

        private byte m_arc_power_level = 254;

        private Timer m_seconds_timer = new Timer();
        /// <summary>
        /// Ticks left before timeout_execute runs; null when no timeout is armed.
        /// </summary>
        private uint? m_timeout_counter = null;

        public Direct_Arc_Power_Control()
        {
            m_seconds_timer.Stop();
            m_seconds_timer.Interval = 1000;
            m_seconds_timer.Tick += new EventHandler(seconds_timer);
            m_seconds_timer.Start();

            InitializeComponent();

            // These are shared cMR events, so each instance reacts to every global enable change
            // and to every backward frame.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
            cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);

            SliderArcPowerLevel.Position = m_arc_power_level;

            TextBoxArcPowerLevel.Text = m_arc_power_level.ToString();
        }

        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }

        private void return_backward_frame(Constants.eDaliResult result,
                                            byte answer,
                                            List<cDaliCommand> command_list)
        {
            // Only the first command in the list is checked, and replies to anything other than
            // DAPC are ignored.
            var command = command_list[0];   
            switch (command.GetDaliCommandNumber())
            {
                case Constants.eDaliCommand.DAPC_Arc_Power:
                    m_dapc_sending = false;
                    stop_timeout();
                    if (m_dapc_send)
                    {
                        m_dapc_send = false;
                        send_arc_power_level(true, true);
                    }
                    break;
            }
        }

        private void seconds_timer(
            object s,
            EventArgs e
            )
        {
            if (m_timeout_counter != null)
            {
                // After reset_timeout(2) the ticks take the counter from 2 to 1 to 0 and the third
                // tick fires, so the timeout elapses two to three seconds after the send.
                if (m_timeout_counter > 0)
                {
                    m_timeout_counter--;
                }
                else
                {
                    m_timeout_counter = null;
                    timeout_execute();
                }
            }
        }

        private void stop_timeout()
        {
            m_timeout_counter = null;
        }

        private void reset_timeout(uint timeout_time)
        {
            m_timeout_counter = (uint)timeout_time;
        }

        private void timeout_execute()
        {
            m_dapc_sending = false;
            if (m_dapc_send)
            {
                m_dapc_send = false;
                send_arc_power_level(true, true);
            }
        }

        private void b_Level0_Click(
            object sender,
            EventArgs e
            )
        {
            m_arc_power_level = 0;
            send_arc_power_level(true, true);
        }

        private void b_MASK_Click(
            object sender,
            EventArgs e
            )
        {
            m_arc_power_level = 255;
            send_arc_power_level(true, true);
        }

        private void SliderArcPowerLevel_ValueChanged(
            object sender,
            EventArgs e
            )
        {
            // Only moves made while the slider has focus send, so positions set from code while it
            // lacks focus start no second send.
            if (SliderArcPowerLevel.ContainsFocus)
            {
                m_arc_power_level = (byte)SliderArcPowerLevel.Position;
                send_arc_power_level(false, true);
            }
        }

        private void SliderArcPowerLevel_Enter(
            object sender,
            EventArgs e
            )
        {
            // Levels 0 and 255 come from the buttons and lie outside the slider's 1 to 254 range,
            // so entering the slider moves them to the nearest end and sends that.
            if (m_arc_power_level == 0)
            {
                m_arc_power_level = 1;
                send_arc_power_level(false, true);
            }
            else if (m_arc_power_level == 255)
            {
                m_arc_power_level = 254;
                send_arc_power_level(false, true);
            }
        }

        private void TextBoxArcPowerLevel_PreviewKeyDown(
            object sender,
            PreviewKeyDownEventArgs e
            )
        {
            if (e.KeyCode == Keys.Return)
            {
                // The level is passed by ref, so validation may rewrite it before sending;
                // afterwards only the slider is synced.
                cMR.validate_dali_command_textbox(
                    Constants.eDaliCommand.DAPC_Arc_Power,
                    ref m_arc_power_level,
                    sender);
                send_arc_power_level(true, false);
            }
        }

        private void send_arc_power_level(
            bool update_slider,
            bool update_text_box
            )
        {
            if (update_text_box)
            {
                TextBoxArcPowerLevel.Text = m_arc_power_level.ToString(); 
            }
            if (update_slider)
            {
                SliderArcPowerLevel.Position = m_arc_power_level;
            }

            // Example: slider moves to 100, 120 and 140 in quick succession send 100 at once and
            // only flag the other two; the reply to 100 then sends 140.
            if (!m_dapc_sending)
            {
                m_dapc_sending = true;
                cMR.send_dali_command(
                    Constants.eDaliCommand.DAPC_Arc_Power,
                    m_arc_power_level);
                reset_timeout(TIMEOUT_TIME);
            }
            else
            {
                m_dapc_send = true;
            }
        }
    }
}
