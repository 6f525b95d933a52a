/*
 * Eleven query buttons each send one DALI query command, and eleven matching read-only text boxes
 * show the replies. Sending and showing are decoupled: a click handler only calls
 * cMR.send_dali_command, and the reply text is written later, when cMR raises the event handled by
 * return_backward_frame. That handler picks the target box from the command number of the first
 * list entry. A second subscribed event switches the whole control on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DALI = ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Status
{
	public partial class Status : UserControl
	{
		#region Methods

		public Status()
		{
			//  Initializes all components related to this class.
			InitializeComponent();

			// Both subscriptions are made once per instance in the constructor, so every Status
			// control receives every raise of these events, including replies to commands sent
			// from other panels.
			cMR.m_enable_all_controls += enable_all_controls;
			cMR.m_return_backward_frame += return_backward_frame;
		}

		/// <summary>
		/// Setting Enabled on the UserControl also makes every child button and text box unusable,
		/// since a disabled parent disables its children.
		/// </summary>
		private void enable_all_controls(bool enable)
		{
			Enabled = enable;
		}

		private void return_backward_frame(DALI.Constants.eDaliResult result, byte answer, List<cDaliCommand> command_list)
		{
			// Only command_list[0] selects the box; an empty list makes the indexer throw. Command
			// numbers with no case here leave every box unchanged.
			switch (command_list[0].GetDaliCommandNumber())
			{
				case DALI.Constants.eDaliCommand.QUERY_STATUS:
					{
						// The shown text is whatever string display_backward_frame builds from the
						// result code, the answer byte and the command number. The same call
						// pattern is repeated in each case below.
						TextBoxAnswerStatus.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_CONTROL_GEAR :
					{
						TextBoxAnswerControlGear.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_LAMP_FAILURE :
					{
						TextBoxAnswerLampFailure.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
		  	  			break;
					}

				case DALI.Constants.eDaliCommand.QUERY_LAMP_POWER_ON :
					{
						TextBoxAnswerLampPowerOn.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_LIMIT_ERROR :
					{
						TextBoxAnswerLimitError.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_RESET_STATE :
					{
						TextBoxAnswerResetState.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_CONTENT_DTR :
					{
						TextBoxAnswerContentDtr.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_CONTENT_DTR1 :
					{
						TextBoxAnswerContentDtr1.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_CONTENT_DTR2 :
					{
						TextBoxAnswerContentDtr2.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_ACTUAL_LEVEL :
					{
						TextBoxAnswerActualLevel.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
						break;
					}

				case DALI.Constants.eDaliCommand.QUERY_POWER_FAILURE :
					{
						TextBoxAnswerPowerFailure.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
		  	  			break;
					}
			}
		}

		/// <summary>
		/// The designer wires both Click and DoubleClick to this handler, so a double-click can
		/// send the query more than once.
		/// </summary>
		private void ButtonStatus_Click(object sender, EventArgs e)
		{
			// Every query here passes 0x00 as the second argument. The answer is not returned from
			// this call; it reaches TextBoxAnswerStatus only through return_backward_frame.
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_STATUS, 0x00);
		}

		private void ButtonControlGear_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_CONTROL_GEAR, 0x00);
		}

		private void ButtonLampFailure_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_LAMP_FAILURE, 0x00);
		}

		private void ButtonLampPowerOn_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_LAMP_POWER_ON, 0x00);
		}

		private void ButtonLimitError_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_LIMIT_ERROR, 0x00);
		}

		private void ButtonResetState_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_RESET_STATE, 0x00);
		}

		private void ButtonContentDtr_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_CONTENT_DTR, 0x00);
		}

		private void ButtonContentDtr1_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_CONTENT_DTR1, 0x00);
		}

		private void ButtonContentDtr2_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_CONTENT_DTR2, 0x00);
		}

		private void ButtonActualLevel_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_ACTUAL_LEVEL, 0x00);
		}

		private void ButtonPowerFailure_Click(object sender, EventArgs e)
		{
			cMR.send_dali_command(DALI.Constants.eDaliCommand.QUERY_POWER_FAILURE, 0x00);
		}

		#endregion
	}
}
