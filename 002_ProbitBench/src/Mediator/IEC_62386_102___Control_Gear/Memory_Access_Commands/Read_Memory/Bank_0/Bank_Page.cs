/*
 * Reads memory through the mediator cMR and lists the replies as 16-bit values. A click builds one
 * command list and hands it to cMR. cMR reports backward frames to return_backward_frame, which
 * joins each pair of answers into one list entry. The two fields carry the pairing state from the
 * click to these callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_0
{
    public partial class Bank_Page : UserControl
    {
        /// <summary>
        /// Counts QueryContentDtr1 answers since the last click: even counts are high bytes, odd
        /// counts are low bytes.
        /// </summary>
        private int m_answer_number;
        /// <summary>
        /// Holds the 16-bit value being assembled from the current pair of answers.
        /// </summary>
        private int m_answer_short;

        #region Ctor-Dtor
        public Bank_Page()
        {
            InitializeComponent();

            // The handlers act on any reported frame whose first command matches, without checking
            // which page sent the request.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
            cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);
        }
        #endregion

        #region Mediator communication
        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }

        private void return_backward_frame(ProbitConstants.DALI.Constants.eDaliResult result, byte answer, List<cDaliCommand> command_list)
        {
            // Only the first command in the reported list selects the case, and every other
            // command type is ignored.
            switch (command_list[0].GetDaliCommandNumber())
            {
                case ProbitConstants.DALI.Constants.eDaliCommand.QueryContentDtr1:
                    // Answers 0x12 then 0x34 arrive at counts 0 and 1: the first sets 0x1200, and
                    // the second ORs in the low byte to give 0x1234 and adds the entry "0 - 4660
                    // (0x1234)".
                    if (m_answer_number % 2 == 0)
                        m_answer_short = answer << 8;
                    else
                    {
                        m_answer_short |= answer;

                        String items = (int)(m_answer_number / 2) + " - ";
                        items += m_answer_short.ToString();
                        items += " (0x" + m_answer_short.ToString("X4") + ")";

                        listBox1.Items.Add(items);
                    }

                    m_answer_number++;
                    break;
            }
        }
        #endregion

        private void ButtonGTIN_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            command_list.Add(new cDaliCommand(ProbitConstants.DALI.Constants.eDaliCommand.SetDataTransferRegister0, 
                (byte)15));
            command_list.Add(new cDaliCommand(ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation, 
                (byte)0));
            // 64 single-byte queries give 32 two-byte entries, indexed 0 to 31.
            for (int i = 0; i < 64; i++)
            {
                command_list.Add(new cDaliCommand(ProbitConstants.DALI.Constants.eDaliCommand.QueryContentDtr1));
            }

            cMR.send_dali_command_list(command_list);

            // Clearing the list and resetting the counter makes the next answer count as a high
            // byte.
            listBox1.Items.Clear();
            m_answer_number = 0;
        }
    }
}
