/*
 * Shows which of the 16 groups a piece of control gear belongs to, as two rows of eight check
 * boxes that the user cannot change. Each row button sends a query through cMR. Replies come back
 * through cMR's shared return-frame event, which the constructor subscribes to, and the handler
 * fills the row that matches the query. cMR's enable event switches the whole control on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using static ProbitConstants.DALI.Constants;

namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Groups
{
    public partial class Groups : UserControl
    {
        public Groups()
        {
            InitializeComponent();

            // Each new Groups instance adds its own handlers to these shared events, so every
            // instance receives every broadcast.
            cMR.m_enable_all_controls += new dEnableAllControls(this.enable_all_controls);
            cMR.m_return_backward_frame += new dReturnBackwardFrame(this.return_backward_frame);
        }

        private void enable_all_controls(bool enable)
        {
            // This disables or enables the two buttons with the control. The check boxes stay
            // disabled either way, because the designer sets their own Enabled to false.
            this.Enabled = enable;
        }

        private void return_backward_frame(eDaliResult result, byte answer, List<cDaliCommand> command_list)
        {
            // Only the first command in the list picks which row is updated; replies to any other
            // command are ignored, so every Groups instance sees every reply and acts only on
            // these two queries.
            // Without an answer (no reply or a collision) the byte holds no group bits, so the
            // queried row is cleared.
            if (result != eDaliResult.ANSWER)
            {
                answer = 0;
            }
            // The list must hold at least one command, or this indexing throws.
            switch( command_list[0].GetDaliCommandNumber() )
            {
                case eDaliCommand.QUERY_GROUPS_0_7:
                    // Bit n maps to group n. For example, an answer of 0x05 (binary 00000101)
                    // checks groups 0 and 2 and clears the other six.
                    cb_Group_0.Checked = Convert.ToBoolean(answer & (1 << 0));
                    cb_Group_1.Checked = Convert.ToBoolean(answer & (1 << 1));
                    cb_Group_2.Checked = Convert.ToBoolean(answer & (1 << 2));
                    cb_Group_3.Checked = Convert.ToBoolean(answer & (1 << 3));
                    cb_Group_4.Checked = Convert.ToBoolean(answer & (1 << 4));
                    cb_Group_5.Checked = Convert.ToBoolean(answer & (1 << 5));
                    cb_Group_6.Checked = Convert.ToBoolean(answer & (1 << 6));
                    cb_Group_7.Checked = Convert.ToBoolean(answer & (1 << 7));
                    break;

                case eDaliCommand.QUERY_GROUPS_8_15:
                    // This uses the same bit order shifted by eight: bit 0 is group 8, so an
                    // answer of 0x80 checks only group 15.
                    cb_Group_8.Checked = Convert.ToBoolean(answer & (1 << 0));
                    cb_Group_9.Checked = Convert.ToBoolean(answer & (1 << 1));
                    cb_Group_10.Checked = Convert.ToBoolean(answer & (1 << 2));
                    cb_Group_11.Checked = Convert.ToBoolean(answer & (1 << 3));
                    cb_Group_12.Checked = Convert.ToBoolean(answer & (1 << 4));
                    cb_Group_13.Checked = Convert.ToBoolean(answer & (1 << 5));
                    cb_Group_14.Checked = Convert.ToBoolean(answer & (1 << 6));
                    cb_Group_15.Checked = Convert.ToBoolean(answer & (1 << 7));
                    break;
            }
        }

        private void ButtonGroupsL_Click(object sender, EventArgs e)
        {
            // The button's Click and DoubleClick both call this handler. The check boxes change
            // only in return_backward_frame, when a reply to this query arrives.
            cMR.send_dali_command(eDaliCommand.QUERY_GROUPS_0_7, 0);
        }

        private void ButtonGroupsH_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(eDaliCommand.QUERY_GROUPS_8_15, 0);
        }
    }
}
