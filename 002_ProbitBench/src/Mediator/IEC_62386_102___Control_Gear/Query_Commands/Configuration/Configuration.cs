/*
 * Sends DALI configuration queries through cMR and shows each reply in the matching read-only text
 * box. Each button handler sends one query, or a short command list, through cMR. Replies come
 * back through return_backward_frame, which the constructor registers with cMR. That handler picks
 * a box from the first command in the list. Two fields keep state between calls: m_random_address
 * builds the 24-bit random address from separate H, M and L replies, and m_enable_device_type
 * holds the validated byte that can be sent as an EnableDeviceType command ahead of the Extended
 * Version Number query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Configuration
{
    public partial class Configuration : UserControl
    {
        /// <summary>
        /// Byte sent with EnableDeviceType; it changes only when validate_dali_command_textbox
        /// writes it through ref. It starts at 0, which the constructor copies into the text box so
        /// the field and the box agree.
        /// </summary>
        Byte m_enable_device_type = 0;
        /// <summary>
        /// Holds the H reply in bits 16-23, M in bits 8-15 and L in bits 0-7; bits 24-31 stay 0. It
        /// lives as long as the control, so each byte keeps its last received value until a new
        /// reply for that byte arrives.
        /// </summary>
        UInt32 m_random_address = 0;

        public Configuration()
        {
            InitializeComponent();
            // Both handlers are attached through cMR, so replies to commands sent by other parts
            // of the program also reach this control; return_backward_frame filters them out.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
            cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);
            // Keeps the text box in step with the field's start value of 0.
            TextBoxEnableDeviceTypeExtendedVersionNumber.Text = m_enable_device_type.ToString();
        }

        /// <summary>
        /// Setting Enabled on the user control disables or enables every button, check box and text
        /// box it contains in one step.
        /// </summary>
        private void enable_all_controls(Boolean enable)
        {
            Enabled = enable;
        }

        /// <summary>
        /// Dispatch uses only command_list[0], so the list must hold at least one command. The
        /// answer byte and result are treated as belonging to that first command.
        /// </summary>
        private void return_backward_frame(Constants.eDaliResult result, Byte answer, List<cDaliCommand> command_list)
        {
            // First pass: any command not handled here returns at once, leaving every box
            // unchanged.
            switch (command_list[0].GetDaliCommandNumber())
            {
                case Constants.eDaliCommand.QueryPhysicalMinimumLevel:
                case Constants.eDaliCommand.QueryMaxLevel:
                case Constants.eDaliCommand.QueryMinLevel:
                case Constants.eDaliCommand.QueryPowerOnLevel:
                case Constants.eDaliCommand.QuerySystemFailureLevel:
                case Constants.eDaliCommand.QueryFadeTimeFadeRate:
                case Constants.eDaliCommand.QueryRandomAddressH:
                case Constants.eDaliCommand.QueryRandomAddressM:
                case Constants.eDaliCommand.QueryRandomAddressL:
                case Constants.eDaliCommand.QueryMissingShortAddress:
                case Constants.eDaliCommand.QueryVersionNumber:
                case Constants.eDaliCommand.QueryDeviceType:
                case Constants.eDaliCommand.QueryExtendedVersionNumber:
                    break;
                default:
                    return;
            }
            switch (command_list[0].GetDaliCommandNumber())
            {
                case Constants.eDaliCommand.QueryPhysicalMinimumLevel:
                    TextBoxAnswerPhysicalMinimum.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryMaxLevel:
                    TextBoxAnswerMaxLevel.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryMinLevel:
                    TextBoxAnswerMinLevel.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryPowerOnLevel:
                    TextBoxAnswerPowerOnLevel.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QuerySystemFailureLevel:
                    TextBoxAnswerSystemFailureLevel.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryFadeTimeFadeRate:
                    // The reply packs two 4-bit values: fade time in the high nibble and fade rate
                    // in the low one. For example, 0xA7 gives fade_time 10 and fade_rate 7. Both
                    // values are shown with the same result, so on a missing reply both boxes show
                    // the same status.
                    Byte fade_time = (byte)((answer >> 4) & 0x0f);
                    Byte fade_rate = (byte)((answer >> 0) & 0x0f);
                    TextBoxAnswerFadeTime.Text = cMR.display_backward_frame(result, fade_time, command_list[0].GetDaliCommandNumber());
                    TextBoxAnswerFadeRate.Text = cMR.display_backward_frame(result, fade_rate, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryRandomAddressH:
                    TextBoxAnswerRandomAddressH.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    // The random address is built up one byte at a time as the H, M and L replies
                    // arrive. Each answer replaces only its own byte, so the other two keep their
                    // last received values; without an answer (no reply or a collision) the byte
                    // keeps its last value too. With H=0x12, M=0x34 and L=0x56 the total is
                    // 0x123456, shown in decimal as 1193046.
                    if (result == Constants.eDaliResult.ANSWER)
                    {
                        // Clearing bits 16-23 before the OR is needed. Without it a new H byte
                        // would mix with the old one: old 0x12 OR new 0x21 would give 0x33.
                        m_random_address &= 0xFF00FFFF;
                        m_random_address |= ((UInt32)answer) << 16;
                    }
                    // The total is rewritten even when the reply failed, so the box shows the kept
                    // value rather than going stale or blank.
                    TextBoxAnswerRandomAddress.Text = m_random_address.ToString();
                    break;
                case Constants.eDaliCommand.QueryRandomAddressM:
                    TextBoxAnswerRandomAddressM.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    if (result == Constants.eDaliResult.ANSWER)
                    {
                        // Same pattern as the H case, applied to bits 8-15.
                        m_random_address &= 0xFFFF00FF;
                        m_random_address |= ((UInt32)answer) << 8;
                    }
                    TextBoxAnswerRandomAddress.Text = m_random_address.ToString();
                    break;
                case Constants.eDaliCommand.QueryRandomAddressL:
                    TextBoxAnswerRandomAddressL.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    if (result == Constants.eDaliResult.ANSWER)
                    {
                        // Same pattern for bits 0-7; the shift by 0 leaves the byte in place.
                        m_random_address &= 0xFFFFFF00;
                        m_random_address |= ((UInt32)answer) << 0;
                    }
                    TextBoxAnswerRandomAddress.Text = m_random_address.ToString();
                    break;
                case Constants.eDaliCommand.QueryMissingShortAddress:
                    TextBoxAnswerMissingShortAddress.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryVersionNumber:
                    TextBoxAnswerVersionNumber.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryDeviceType:
                    TextBoxAnswerDeviceType.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                case Constants.eDaliCommand.QueryExtendedVersionNumber:
                    TextBoxAnswerExtendedVersionNumber.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each single-query button sends its query with argument 0. The designer wires both Click
        /// and DoubleClick of each button to the same handler.
        /// </summary>
        private void ButtonPhysicalMinimumLevel_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryPhysicalMinimumLevel, 0);
        }

        private void ButtonMaxLevel_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryMaxLevel, 0);
        }

        private void ButonMinLevel_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryMinLevel, 0);
        }

        private void ButtonPowerOnLevel_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryPowerOnLevel, 0);
        }

        private void ButtonSystemFailureLevel_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QuerySystemFailureLevel, 0);
        }

        private void ButtonFadeTimeFadeRate_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryFadeTimeFadeRate, 0);
        }

        private void ButtonRandomAddressH_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryRandomAddressH, 0);
        }

        private void ButtonRandomAddressM_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryRandomAddressM, 0);
        }

        private void ButtonRandomAddressL_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryRandomAddressL, 0);
        }

        private void ButtonMissingShortAddress_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryMissingShortAddress, 0);
        }

        private void ButtonVersionNumber_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryVersionNumber, 0);
        }

        private void ButtonDeviceType_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.QueryDeviceType, 0);
        }

        /// <summary>
        /// Sends the three byte queries as one list in H, M, L order. m_random_address changes only
        /// when the H, M or L cases of return_backward_frame see an ANSWER result.
        /// </summary>
        private void ButtonRandomAddress_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            
            command_list.Add(new cDaliCommand(Constants.eDaliCommand.QueryRandomAddressH, null, null, null));
            command_list.Add(new cDaliCommand(Constants.eDaliCommand.QueryRandomAddressM, null, null, null));
            command_list.Add(new cDaliCommand(Constants.eDaliCommand.QueryRandomAddressL, null, null, null));
            
            cMR.send_dali_command_list(command_list);
        }

        private void ButtonExtendedVersionNumber_Click(object sender, EventArgs e)
        {
            // Sends m_enable_device_type, the last validated value, not the box's live text. A
            // number typed but not yet confirmed by Leave or Enter is not used.
            command_with_enable_device_type(CheckBoxEnableDeviceTypeExtendedVersionNUmber.Checked, m_enable_device_type, Constants.eDaliCommand.QueryExtendedVersionNumber);
        }

        /// <summary>
        /// Leave and Enter both run the same validation, so a value is committed whichever way the
        /// user finishes typing.
        /// </summary>
        private void TextBoxEnableDeviceTypeExtendedVersionNumber_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.EnableDeviceType, ref m_enable_device_type, sender);
        }

        private void CheckBoxEnableDeviceTypeExtendedVersionNUmber_ValueChanged(object sender, EventArgs e)
        {
            // The device-type box can be edited only while the check box is checked, which is also
            // the only case where its value is sent.
            TextBoxEnableDeviceTypeExtendedVersionNumber.Enabled = CheckBoxEnableDeviceTypeExtendedVersionNUmber.Checked;
        }

        /// <summary>
        /// Builds the command list for a query that may need a device type first. With the box
        /// checked and device_type 6 the list is [EnableDeviceType(6), command_number]. Unchecked,
        /// it holds only command_number. EnableDeviceType is added first so it comes before the
        /// query in the list.
        /// </summary>
        private void command_with_enable_device_type(Boolean send_enable_device_type, Byte device_type, Constants.eDaliCommand command_number)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            if (send_enable_device_type)
            {
                command_list.Add(new cDaliCommand(Constants.eDaliCommand.EnableDeviceType, device_type, null, null));
            }
            command_list.Add(new cDaliCommand(command_number, null, null, null));
            cMR.send_dali_command_list(command_list);
        }

        /// <summary>
        /// Only Enter triggers validation here; other keys are left to the text box.
        /// </summary>
        private void TextBoxEnableDeviceTypeExtendedVersionNumber_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.EnableDeviceType, ref m_enable_device_type, sender);
            }
        }
    }
}
