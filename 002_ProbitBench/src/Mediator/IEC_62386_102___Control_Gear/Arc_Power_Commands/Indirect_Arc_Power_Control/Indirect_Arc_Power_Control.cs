/*
 * Sends single parameterless DALI arc power commands such as Off, Dim Up or Recall Max Level, one
 * per button, through cMR.send_dali_command. Unlike the direct control it keeps no in-flight
 * state, so every click sends at once.
 */
using System;
using System.Windows.Forms;
using ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Indirect_Arc_Power_Control
{
    public partial class Indirect_Arc_Power_Control : UserControl
    {
        public Indirect_Arc_Power_Control()
        {
            InitializeComponent();

            // Subscribing to the shared cMR event lets the application enable or disable this
            // whole panel along with the other controls.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
        }

        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }

        /// <summary>
        /// Each button's Click and DoubleClick are both wired to its handler, so each of the two
        /// events leads to a send_dali_command call.
        /// </summary>
        private void b_Off_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Off);
        }

        private void b_Enable_DAPC_Sequence_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Enable_DAPC_Sequence);
        }

        private void b_Down_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Dim_Down);
        }

        private void b_Up_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Dim_Up);
        }

        private void b_Step_Down_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Step_Down);
        }

        private void b_Step_Up_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Step_Up);
        }

        private void b_Step_Down_and_Off_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Step_Down_and_Off);
        }

        private void b_On_and_Step_Up_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.On_and_Step_Up);
        }

        private void b_Recall_Min_Level_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Recall_Min_Level);
        }

        private void b_Recall_Max_Level_Click(object sender, EventArgs e)
        {
            send_dali_command(Constants.eDaliCommand.Recall_Max_Level);
        }

        /// <summary>
        /// Single funnel for all ten buttons; the command number alone selects the action, with no
        /// argument byte.
        /// </summary>
        private void send_dali_command(
            Constants.eDaliCommand dali_command_number
            )
        {
            cMR.send_dali_command(dali_command_number);
        }
    }
}
