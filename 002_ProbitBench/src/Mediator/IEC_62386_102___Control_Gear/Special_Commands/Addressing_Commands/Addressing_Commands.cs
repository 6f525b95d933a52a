/*
 * Builds a panel of buttons and text boxes that send addressing commands, each with a one-byte
 * parameter, through the shared cMR helper, and shows the replies to three of them. Each parameter
 * lives in a byte field, not in its text box: Leave or Return in a box hands that field by ref to
 * cMR.validate_dali_command_textbox, and a button click later sends whatever the field holds.
 * Replies come back through the cMR.m_return_backward_frame subscription and are routed to the
 * matching read-only box. The cMR.m_enable_all_controls subscription lets cMR switch the whole
 * panel on or off.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Special_Commands.Addressing_Commands
{
    public partial class Addressing_Commands : UserControl
    {
        /// <summary>
        /// Parameter bytes sent by the Initialise and the three Search Address buttons; they stay
        /// 255 until a validated entry replaces them.
        /// </summary>
        private byte m_initialise = 255;
        private byte m_search_addr_h = 255;
        private byte m_search_addr_m = 255;
        private byte m_search_addr_l = 255;
        /// <summary>
        /// Program and Verify Short Address start at 1, unlike the designer's "255" text, which the
        /// constructor overwrites.
        /// </summary>
        private byte m_program_short = 1;
        private byte m_verify_short = 1;

        public Addressing_Commands()
        {
            InitializeComponent();

            // Both handlers are attached before any button can be clicked, so replies and enable
            // changes reach this panel from its first command on.
            cMR.m_enable_all_controls += enable_all_controls;
            cMR.m_return_backward_frame += return_backward_frame;

            // Copying the fields into the boxes keeps display and sent value in step from the
            // start; without it the short-address boxes would show 255 while 1 is sent.
            tf_Initialise.Text = m_initialise.ToString();
            tf_Search_Addr_H.Text = m_search_addr_h.ToString();
            tf_Search_Addr_M.Text = m_search_addr_m.ToString();
            tf_Search_Addr_L.Text = m_search_addr_l.ToString();
            tf_Program_Short.Text = m_program_short.ToString();
            tf_Verify_Short.Text = m_verify_short.ToString();
        }

        /// <summary>
        /// Setting Enabled on the UserControl itself disables or enables every child button and
        /// text box at once.
        /// </summary>
        private void enable_all_controls(bool enable)
        {
            Enabled = enable;
        }

        /// <summary>
        /// Called for each reply; only the first command in command_list picks the target box, and
        /// replies to commands other than the three listed cases are ignored.
        /// </summary>
        private void return_backward_frame(Constants.eDaliResult result, byte answer,
            List<cDaliCommand> command_list)
        {
            switch (command_list[0].GetDaliCommandNumber())
            {
                case Constants.eDaliCommand.DALI_COMPARE_CMD:
                    // cMR.display_backward_frame turns the result code and answer byte into the
                    // text shown.
                    TextBoxAnswerCompare.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.DALI_QUERY_SHORT_ADDRESS_CMD:
                    TextBoxAnswerQueryShortAddress.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.DALI_VERIFY_SHORT_ADDRESS_CMD:
                    TextBoxAnswerVerifyShortAddress.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
            }
        }

        #region Control Clicks

        /// <summary>
        /// Commands without a user parameter are sent with 0.
        /// </summary>
        private void b_Terminate_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_TERMINATE_CMD, 0);
        }

        private void b_Initialise_Click(object sender, EventArgs e)
        {
            // Sends the stored field, not the box text, so a value typed but not yet confirmed by
            // Leave or Return is not used.
            cMR.send_dali_command(Constants.eDaliCommand.DALI_INITIALISE_CMD, m_initialise);
        }

        private void b_Randomise_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_RANDOMISE_CMD, 0);
        }

        private void b_Search_Address_H_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_SEARCHADDRH_CMD, m_search_addr_h);
        }

        private void b_Search_Address_M_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_SEARCHADDRM_CMD, m_search_addr_m);
        }

        private void b_Search_Address_L_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_SEARCHADDRL_CMD, m_search_addr_l);
        }

        private void b_Compare_Click(object sender, EventArgs e)
        {
            // The reply to Compare is shown by return_backward_frame in TextBoxAnswerCompare, not
            // here.
            cMR.send_dali_command(Constants.eDaliCommand.DALI_COMPARE_CMD, 0);
        }

        private void b_Query_Short_Address_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_QUERY_SHORT_ADDRESS_CMD, 0);
        }

        private void b_Program_Short_Address_Click(object sender, EventArgs e)
        {
            // Sends the last validated value, 1 until the user confirms another entry.
            cMR.send_dali_command(Constants.eDaliCommand.DALI_PROGRAM_SHORT_ADDRESS_CMD, m_program_short);
        }

        private void b_Verify_Short_Address_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_VERIFY_SHORT_ADDRESS_CMD, m_verify_short);
        }

        private void b_Withdraw_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_WITHDRAW_CMD, 0);
        }

        private void b_Physical_Selection_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.DALI_PHYSICAL_SELECTION_CMD, 0);
        }
        #endregion


        #region TextBox Leave Events

        /// <summary>
        /// Passing the field by ref lets the validator write the parsed value straight into the
        /// byte the Initialise button sends; sender identifies which box to read.
        /// </summary>
        private void tf_Initialise_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_INITIALISE_CMD, ref m_initialise, sender);
        }

        private void tf_Search_Addr_H_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_SEARCHADDRH_CMD, ref m_search_addr_h, sender);
        }

        private void tf_Search_Addr_M_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_SEARCHADDRM_CMD, ref m_search_addr_m, sender);
        }

        private void tf_Search_Addr_L_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_SEARCHADDRL_CMD, ref m_search_addr_l, sender);
        }

        private void tf_Program_Short_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_PROGRAM_SHORT_ADDRESS_CMD, ref m_program_short, sender);
        }

        private void tf_Verify_Short_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_VERIFY_SHORT_ADDRESS_CMD, ref m_verify_short, sender);
        }

        #endregion

        #region PreviewKeyDown

        /// <summary>
        /// Return validates without the box losing focus, so a user can confirm a value and click
        /// the button straight away; other keys are passed through untouched.
        /// </summary>
        private void tf_Initialise_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_INITIALISE_CMD, ref m_initialise, sender);
            }
        }

        private void tf_Search_Addr_H_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_SEARCHADDRH_CMD, ref m_search_addr_h, sender);
            }
        }

        private void tf_Search_Addr_M_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_SEARCHADDRM_CMD, ref m_search_addr_m, sender);
            }
        }

        private void tf_Search_Addr_L_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_SEARCHADDRL_CMD, ref m_search_addr_l, sender);
            }
        }

        private void tf_Program_Short_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_PROGRAM_SHORT_ADDRESS_CMD, ref m_program_short, sender);
            }
        }

        /// <summary>
        /// Same path as tf_Verify_Short_Leave, which keeps the Enter and Leave routes to
        /// m_verify_short identical.
        /// </summary>
        private void tf_Verify_Short_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.DALI_VERIFY_SHORT_ADDRESS_CMD, ref m_verify_short, sender);
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
