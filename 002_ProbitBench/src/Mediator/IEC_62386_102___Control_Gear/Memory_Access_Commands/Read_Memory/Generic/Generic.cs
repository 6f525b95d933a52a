/*
 * Builds a panel for reading and writing DALI memory locations, addressed by a byte address in DTR
 * and a bank number in DTR1. Each button assembles a command list through command_with_dtr, which
 * can put DTR, DTR1 and EnableWriteMemory ahead of the main command, and passes the list to
 * cMR.send_dali_command_list. Answers return through the cMR.m_return_backward_frame event into
 * return_backward_frame. That handler uses m_answer_expected, set by the button that sent the
 * request, to pick which answer box also receives the result, then clears it. The check boxes
 * decide whether DTR, DTR1 and EnableWriteMemory travel inline with the command or are sent by
 * their own buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Generic
{
  //**********************************************************************************
  public partial class Generic : UserControl
  {
    /// <summary>
    /// Byte address used when DTR is sent; changed by the DTR text box validation and by DTR frames
    /// seen in return_backward_frame.
    /// </summary>
    private byte m_value_dtr = 255;
    /// <summary>
    /// Bank number used when DTR1 is sent; ButtonLockByte_Click and ButtonUnlock_Click raise it
    /// from 0 to 1 when DTR1 goes inline.
    /// </summary>
    private byte m_value_dtr1 = 255;
    /// <summary>
    /// Despite its name, this holds the data byte written by ButtonWriteMemoryLocation_Click, not
    /// an address; the address comes from m_value_dtr.
    /// </summary>
    private byte m_write_memory_location = 255;
    /// <summary>
    /// Data byte that ButtonUnlock_Click writes to location 2; the text box showing it is disabled
    /// in the designer, so it cannot be edited from the panel.
    /// </summary>
    private byte m_unlock_byte = 0x55;

    private enum eAnswerExpected { LastBankNumber, LastByteAddress, Checksum, LockByte, Unlock };
    /// <summary>
    /// Null means no named answer box is waiting, so a read answer lands only in the generic read
    /// box.
    /// </summary>
    private eAnswerExpected? m_answer_expected = null;

    //**********************************************************************************
    public Generic()
    {
      InitializeComponent();

      // Subscribes to cMR events; the frame handler has no check on who sent a command, so it
      // reacts to every frame passed through the event.
      cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
      cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);

      // Copies the field defaults into the text boxes so the shown values match what will be sent.
      TextBoxDTR.Text = m_value_dtr.ToString();
      TextBoxDTR1.Text = m_value_dtr1.ToString();
      TextBoxWriteMemoryLocation.Text = m_write_memory_location.ToString();
    }

    //**********************************************************************************
    private void enable_all_controls(bool enable)
    {
      this.Enabled = enable;
    }

    //**********************************************************************************
    private void return_backward_frame(ProbitConstants.DALI.Constants.eDaliResult result, byte answer, List<cDaliCommand> command_list)
    {
      // Dispatches on the first command in the returned list; the DTR and DTR1 cases keep the
      // stored values in step with what was sent.
      switch (command_list[0].GetDaliCommandNumber())
      {
        case ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation:
          {
            // The generic read box receives every ReadMemoryLocation answer, including those
            // requested by the named buttons.
            TextBoxAnswerReadMemoryLocation.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
            switch (m_answer_expected)
            {
              case eAnswerExpected.LastBankNumber: TextBoxAnswerLastBankNumber.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber()); break;
              case eAnswerExpected.LastByteAddress: TextBoxAnswerLastByteAddress.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber()); break;
              case eAnswerExpected.Checksum: TextBoxAnswerChecksum.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber()); break;
              case eAnswerExpected.LockByte: TextBoxAnswerLockByte.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber()); break;
            }
            // Cleared after each read answer so that a later plain read does not also write into a
            // named box.
            m_answer_expected = null;
          }
          break;

        case ProbitConstants.DALI.Constants.eDaliCommand.WriteMemoryLocation:
          {
            TextBoxAnswerWriteMemoryLocation.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
            // Only the unlock request sets Unlock, so an ordinary write answer leaves the unlock
            // box untouched.
            if (m_answer_expected == eAnswerExpected.Unlock)
            {
              TextBoxAnswerUnlock.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
            }
            m_answer_expected = null;
          }
          break;

        case ProbitConstants.DALI.Constants.eDaliCommand.DTR:
          {
            // A null value leaves the stored byte and text box unchanged.
            byte? value = command_list[0].GetDaliCommandValue();
            if (value != null)
            {
              m_value_dtr = value.Value;
              TextBoxDTR.Text = Convert.ToString(value);
            }
          }
          break;

        case ProbitConstants.DALI.Constants.eDaliCommand.DTR1:
          {
            byte? value = command_list[0].GetDaliCommandValue();
            if (value != null)
            {
              m_value_dtr1 = value.Value;
              TextBoxDTR1.Text = Convert.ToString(value);
            }
          }
          break;
      }
    }

    //**********************************************************************************
    //**********************************************************************************
    private void ButtonByteAddress_Click(object sender, EventArgs e)
    {
      cMR.send_dali_command(ProbitConstants.DALI.Constants.eDaliCommand.DTR, m_value_dtr);
    }

    //**********************************************************************************
    private void ButtonBankNumber_Click(object sender, EventArgs e)
    {
      cMR.send_dali_command(ProbitConstants.DALI.Constants.eDaliCommand.DTR1, m_value_dtr1);
    }

    //**********************************************************************************
    // Command 0
    private void ButtonLastBankNumber_Click(object sender, EventArgs e)
    {
      // Always reads bank 0 location 2 and ignores the DTR1 check box, because the bank is fixed
      // at 0.
      command_with_dtr(2, 0, ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation, null);
      m_answer_expected = eAnswerExpected.LastBankNumber;
    }

    //**********************************************************************************
    // Command 0
    private void ButtonLastByteAddress_Click(object sender, EventArgs e)
    {
      byte? value_dtr1 = null;
      if (CheckBoxDTR1.Checked)
      {
        value_dtr1 = m_value_dtr1;
      }

      // The byte address is fixed at 0. The bank comes from DTR1 only when its box is checked;
      // otherwise the bank already set on the gear applies.
      command_with_dtr(0, value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation, null);
      m_answer_expected = eAnswerExpected.LastByteAddress;
    }

    //**********************************************************************************
    // Command 1
    private void ButtonChecksum_Click(object sender, EventArgs e)
    {
      byte? value_dtr1 = null;
      if (CheckBoxDTR1.Checked)
      {
        value_dtr1 = m_value_dtr1;
      }

      command_with_dtr(1, value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation, null);
      m_answer_expected = eAnswerExpected.Checksum;
    }

    //**********************************************************************************
    // Command 2
    private void ButtonLockByte_Click(object sender, EventArgs e)
    {
      byte? value_dtr1 = null;
      if (CheckBoxDTR1.Checked)
      {
        // Bank 0 location 2 is what ButtonLastBankNumber_Click reads, so the bank is raised to 1
        // to reach a lock byte. The text box is updated so the field and display stay equal.
        if (m_value_dtr1 == 0)
        {
          m_value_dtr1 = 1;
          TextBoxDTR1.Text = m_value_dtr1.ToString();
        }
        value_dtr1 = m_value_dtr1;
      }

      command_with_dtr(2, value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation, null);
      m_answer_expected = eAnswerExpected.LockByte;
    }

    //**********************************************************************************
    // Command x
    private void ButtonReadMemoryLocation_Click(object sender, EventArgs e)
    {
      byte? value_dtr1 = null;
      byte? value_dtr = null;
      if (CheckBoxDTR1.Checked)
      {
        value_dtr1 = m_value_dtr1;
      }
      if (CheckBoxDTR.Checked)
      {
        value_dtr = m_value_dtr;
      }

      // With both boxes unchecked, the list holds only ReadMemoryLocation, which uses whatever DTR
      // and DTR1 were last sent.
      command_with_dtr(value_dtr, value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand.ReadMemoryLocation, null);
    }

    //**********************************************************************************
    // Command x
    private void ButtonUnlock_Click(object sender, EventArgs e)
    {
      byte? value_dtr1 = null;
      if (CheckBoxDTR1.Checked)
      {
        if (m_value_dtr1 == 0)
        {
          m_value_dtr1 = 1;
          TextBoxDTR1.Text = m_value_dtr1.ToString();
        }
        value_dtr1 = m_value_dtr1;
      }

      // The true argument puts EnableWriteMemory just before the write. For example, with DTR1
      // checked and set to 0, the list becomes DTR 2, DTR1 1, EnableWriteMemory,
      // WriteMemoryLocation 0x55.
      command_with_dtr(2, value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand.WriteMemoryLocation, m_unlock_byte, true);
      m_answer_expected = eAnswerExpected.Unlock;
    }

    //**********************************************************************************
    private void ButtonEnableWriteMemory_Click(object sender, EventArgs e)
    {
      cMR.send_dali_command(ProbitConstants.DALI.Constants.eDaliCommand.EnableWriteMemory, null);
    }

    //**********************************************************************************
    // Command x
    private void ButtonWriteMemoryLocation_Click(object sender, EventArgs e)
    {
      byte? value_dtr1 = null;
      byte? value_dtr = null;
      if (CheckBoxDTR1.Checked)
      {
        value_dtr1 = m_value_dtr1;
      }
      if (CheckBoxDTR.Checked)
      {
        value_dtr = m_value_dtr;
      }

      // EnableWriteMemory goes inline only when its box is checked; otherwise the separate Enable
      // Write Memory button must have been used first.
      command_with_dtr(value_dtr, value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand.WriteMemoryLocation, m_write_memory_location, CheckBoxEnableWriteMemory.Checked);
    }

    //**********************************************************************************
    private void TextBoxDTR_Leave(object sender, EventArgs e)
    {
      // Passes the field by ref so the validation call can store the new value into m_value_dtr.
      cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.DTR, ref m_value_dtr, sender);
    }

    //**********************************************************************************
    private void TextBoxDTR_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Return key runs the same validation as leaving the box, so the value is taken without
      // moving focus.
      if (e.KeyCode == Keys.Return)
      {
        cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.DTR, ref m_value_dtr, sender);
      }
    }

    //**********************************************************************************
    private void TextBoxDTR1_Leave(object sender, EventArgs e)
    {
      cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.DTR1, ref m_value_dtr1, sender);
    }

    //**********************************************************************************
    private void TextBoxDTR1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.DTR1, ref m_value_dtr1, sender);
      }
    }

    //**********************************************************************************
    private void TextBoxAnswerWriteMemory_Leave(object sender, EventArgs e)
    {
      // Updates the write data byte, not a memory address.
      cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.WriteMemoryLocation, ref m_write_memory_location, sender);
    }

    //**********************************************************************************
    private void TextBoxAnswerWriteMemory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.WriteMemoryLocation, ref m_write_memory_location, sender);
      }
    }

    //**********************************************************************************
    private void CheckBoxDTR_ValueChanged(object sender, EventArgs e)
    {
      // The connector lines are shown while either DTR box is checked, tying those inputs visually
      // to the commands that will carry them.
      connect_lines_visible(CheckBoxDTR.Checked || CheckBoxDTR1.Checked);

      // While DTR is sent inline, its standalone button is disabled.
      ButtonByteAddress.Enabled = !CheckBoxDTR.Checked;
    }

    //**********************************************************************************
    private void CheckBoxDTR1_ValueChanged(object sender, EventArgs e)
    {
      connect_lines_visible(CheckBoxDTR.Checked || CheckBoxDTR1.Checked);

      ButtonBankNumber.Enabled = !CheckBoxDTR1.Checked;
    }

    //**********************************************************************************
    private void CheckBoxEnableWriteMemory_ValueChanged(object sender, EventArgs e)
    {
      // While EnableWriteMemory is sent inline with the write, its standalone button is disabled.
      ButtonEnableWriteMemory.Enabled = !CheckBoxEnableWriteMemory.Checked;
    }

    //**********************************************************************************
    private void command_with_dtr(byte? value_dtr, byte? value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand command_number, byte? command_value)
    {
      // Overload without EnableWriteMemory, used by the read buttons.
      command_with_dtr(value_dtr, value_dtr1, command_number, command_value, false);
    }

    //**********************************************************************************
    private void command_with_dtr(byte? value_dtr, byte? value_dtr1, ProbitConstants.DALI.Constants.eDaliCommand command_number, byte? command_value, bool enable_write)
    {
      // Builds a fresh list for each call in a fixed order: DTR, DTR1, optional EnableWriteMemory,
      // then the main command last. Null values for DTR or DTR1 drop those entries.
      List<cDaliCommand> command_list = new List<cDaliCommand>();

      if (value_dtr != null)
      {
        command_list.Add(new cDaliCommand(ProbitConstants.DALI.Constants.eDaliCommand.DTR, value_dtr));
      }
      if (value_dtr1 != null)
      {
        command_list.Add(new cDaliCommand(ProbitConstants.DALI.Constants.eDaliCommand.DTR1, value_dtr1));
      }

      if (enable_write)
        command_list.Add(new cDaliCommand(ProbitConstants.DALI.Constants.eDaliCommand.EnableWriteMemory, null));

      command_list.Add(new cDaliCommand(command_number, command_value));

      cMR.send_dali_command_list(command_list);
    }

    //**********************************************************************************
    private void connect_lines_visible(bool visible)
    {
      // All three connector lines share one visibility state.
      ConnectLine1.Visible = visible;
      ConnectLine2.Visible = visible;
      ConnectLine3.Visible = visible;
    }
  }
  //**********************************************************************************
}
