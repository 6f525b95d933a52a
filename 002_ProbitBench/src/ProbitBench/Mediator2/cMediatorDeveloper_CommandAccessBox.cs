/*
 * Reconfigures the command access area of the developer control for the current frame modus. The
 * modus selects one of six parallel branches. Each branch is tied by its number to one address
 * handler and one saved-selection record, m_last_selected_command_2 through
 * m_last_selected_command_7. A branch switches the other handlers off and its own on, rebuilds the
 * command dropdown, then writes that record's index and texts back into controls that every mode
 * shares. Because m_enable_device_type, m_additional_data and m_dtr0 to m_dtr2 are shared, each
 * branch also resets the data range limit and which rows are visible. Enable states are then
 * recomputed once, after the branch.
 */
namespace ProbitBench.Mediator2
{
    /// <summary>
    /// Main developer control for Mediator frame construction and command execution.
    /// </summary>
    internal partial class cMediatorDeveloper : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Updates the command access box to show commands for the current frame modus.
        /// </summary>
        /// <remarks>
        /// Switches between different command types (L2, Device 103, Instance 103, Feature 103,
        /// Event 103, Command 105) by:
        /// <list type="bullet">
        /// <item><description>Activating the appropriate address handler</description></item>
        /// <item><description>Populating the command dropdown with available commands</description></item>
        /// <item><description>Restoring the last selected command for that mode</description></item>
        /// <item><description>Configuring parameter text boxes (ranges, formatting, visibility)</description></item>
        /// <item><description>Updating group box title to reflect the command type</description></item>
        /// </list>
        /// </remarks>
        private void UpdateCommandAccessBox()
        {
            // Only five modus values are tested by name. Every other value, including any added
            // later to the enumeration, falls through to the final branch, which uses handler 2
            // and record 2.
            if (m_frame_command_modus == MediatorWrapper.cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                // The other five handlers are passed false before the chosen one is passed true.
                // After any branch, the chosen handler is the only one of handlers 2 to 7 that was
                // last set active.
                m_address_handler_2.SetActive(false);
                m_address_handler_4.SetActive(false);
                m_address_handler_5.SetActive(false);
                m_address_handler_6.SetActive(false);
                m_address_handler_7.SetActive(false);
                m_address_handler_3.SetActive(true);
                // The list is rebuilt after the active handler is chosen and before the saved
                // index is written back. That saved index refers to entries of the rebuilt list,
                // so it must lie within it.
                BuildCommandList();
                SelectBoxCommand.SelectedIndex = m_last_selected_command_3.m_selected_command_index;
                // A negative index means nothing is selected. Assigning an index equal to the
                // current one raises no SelectedIndexChanged event. For example, writing -1 to a
                // box already at -1 stays silent, so the handler is called directly here. It
                // receives null sender and event arguments and must not depend on them.
                if (SelectBoxCommand.SelectedIndex < 0)
                {
                    SelectBoxCommand_SelectedIndexChanged(null, null);
                }
                this.AddressSelectionBox.Text = "Address selection";
                // The device-type text is restored even though its row is hidden in this mode. The
                // shared field then holds this mode's saved value rather than the value left by
                // the previous mode.
                m_enable_device_type.Text = m_last_selected_command_3.m_enable_device_type;
                this.TextBoxEnableDeviceType.Visible = false;
                this.CheckBoxEnableDeviceType.Visible = false;
                this.LabelEnableDeviceType.Visible = false;
                // The limit is set before the saved text is assigned, so the text goes in under
                // this mode's range. Here 65535 is the largest 16-bit value, while the instance,
                // feature and fallback branches use 255, the largest 8-bit value.
                m_additional_data.Max = 65535;
                m_additional_data.Text = m_last_selected_command_3.m_additional_data;
                this.TextBoxAdditionalCommandData.Visible = true;
                this.LabelAdditionalCommandData.Text = "Command data";
                // All three DTR rows are shown in this mode, each restored from record 3 together
                // with its text box, check box and label.
                m_dtr0.Text = m_last_selected_command_3.m_dtr0;
                this.TextBoxDTR0.Visible = true;
                this.CheckBoxDTR0.Visible = true;
                this.LabelDTR0.Visible = true;
                m_dtr1.Text = m_last_selected_command_3.m_dtr1;
                this.TextBoxDTR1.Visible = true;
                this.CheckBoxDTR1.Visible = true;
                this.LabelDTR1.Visible = true;
                m_dtr2.Text = m_last_selected_command_3.m_dtr2;
                this.TextBoxDTR2.Visible = true;
                this.CheckBoxDTR2.Visible = true;
                this.LabelDTR2.Visible = true;
            }
            else if (m_frame_command_modus == MediatorWrapper.cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                // Instance branch: handler 4 and record 4. It repeats the device branch except
                // that command data is limited to 255.
                m_address_handler_2.SetActive(false);
                m_address_handler_3.SetActive(false);
                m_address_handler_5.SetActive(false);
                m_address_handler_6.SetActive(false);
                m_address_handler_7.SetActive(false);
                m_address_handler_4.SetActive(true);
                BuildCommandList();
                SelectBoxCommand.SelectedIndex = m_last_selected_command_4.m_selected_command_index;
                if (SelectBoxCommand.SelectedIndex < 0)
                {
                    SelectBoxCommand_SelectedIndexChanged(null, null);
                }
                this.AddressSelectionBox.Text = "Address selection";
                m_enable_device_type.Text = m_last_selected_command_4.m_enable_device_type;
                this.TextBoxEnableDeviceType.Visible = false;
                this.CheckBoxEnableDeviceType.Visible = false;
                this.LabelEnableDeviceType.Visible = false;
                // An 8-bit limit. A saved value above 255 from another mode cannot carry over,
                // since the text is restored from record 4.
                m_additional_data.Max = 255;
                m_additional_data.Text = m_last_selected_command_4.m_additional_data;
                this.TextBoxAdditionalCommandData.Visible = true;
                this.LabelAdditionalCommandData.Text = "Command data";
                m_dtr0.Text = m_last_selected_command_4.m_dtr0;
                this.TextBoxDTR0.Visible = true;
                this.CheckBoxDTR0.Visible = true;
                this.LabelDTR0.Visible = true;
                m_dtr1.Text = m_last_selected_command_4.m_dtr1;
                this.TextBoxDTR1.Visible = true;
                this.CheckBoxDTR1.Visible = true;
                this.LabelDTR1.Visible = true;
                m_dtr2.Text = m_last_selected_command_4.m_dtr2;
                this.TextBoxDTR2.Visible = true;
                this.CheckBoxDTR2.Visible = true;
                this.LabelDTR2.Visible = true;
            }
            else if (m_frame_command_modus == MediatorWrapper.cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                // Feature branch: handler 5 and record 5. Its layout and 255 limit are identical
                // to the instance branch; only the handler and record differ.
                m_address_handler_2.SetActive(false);
                m_address_handler_3.SetActive(false);
                m_address_handler_4.SetActive(false);
                m_address_handler_6.SetActive(false);
                m_address_handler_7.SetActive(false);
                m_address_handler_5.SetActive(true);
                BuildCommandList();
                SelectBoxCommand.SelectedIndex = m_last_selected_command_5.m_selected_command_index;
                if (SelectBoxCommand.SelectedIndex < 0)
                {
                    SelectBoxCommand_SelectedIndexChanged(null, null);
                }
                this.AddressSelectionBox.Text = "Address selection";
                m_enable_device_type.Text = m_last_selected_command_5.m_enable_device_type;
                this.TextBoxEnableDeviceType.Visible = false;
                this.CheckBoxEnableDeviceType.Visible = false;
                this.LabelEnableDeviceType.Visible = false;
                m_additional_data.Max = 255;
                m_additional_data.Text = m_last_selected_command_5.m_additional_data;
                this.TextBoxAdditionalCommandData.Visible = true;
                this.LabelAdditionalCommandData.Text = "Command data";
                m_dtr0.Text = m_last_selected_command_5.m_dtr0;
                this.TextBoxDTR0.Visible = true;
                this.CheckBoxDTR0.Visible = true;
                this.LabelDTR0.Visible = true;
                m_dtr1.Text = m_last_selected_command_5.m_dtr1;
                this.TextBoxDTR1.Visible = true;
                this.CheckBoxDTR1.Visible = true;
                this.LabelDTR1.Visible = true;
                m_dtr2.Text = m_last_selected_command_5.m_dtr2;
                this.TextBoxDTR2.Visible = true;
                this.CheckBoxDTR2.Visible = true;
                this.LabelDTR2.Visible = true;
            }
            else if (m_frame_command_modus == MediatorWrapper.cAddressHandler.eFrameModus.EVENT_103)
            {
                // Event branch: handler 6 and record 6. It hides the DTR rows and relabels the
                // address group and the data field.
                m_address_handler_2.SetActive(false);
                m_address_handler_3.SetActive(false);
                m_address_handler_4.SetActive(false);
                m_address_handler_5.SetActive(false);
                m_address_handler_7.SetActive(false);
                m_address_handler_6.SetActive(true);
                BuildCommandList();
                SelectBoxCommand.SelectedIndex = m_last_selected_command_6.m_selected_command_index;
                if (SelectBoxCommand.SelectedIndex < 0)
                {
                    SelectBoxCommand_SelectedIndexChanged(null, null);
                }
                // This is the only branch that gives the group box a different title. Every other
                // branch sets it back to "Address selection", so switching away from events
                // restores the usual title.
                this.AddressSelectionBox.Text = "Event source selection";
                m_enable_device_type.Text = m_last_selected_command_6.m_enable_device_type;
                this.TextBoxEnableDeviceType.Visible = false;
                this.CheckBoxEnableDeviceType.Visible = false;
                this.LabelEnableDeviceType.Visible = false;
                // 0x2000 is 8192 in decimal. This limit is not a power-of-two-minus-one mask like
                // the limits in the other branches.
                m_additional_data.Max = 0x2000;
                m_additional_data.Text = m_last_selected_command_6.m_additional_data;
                this.TextBoxAdditionalCommandData.Visible = true;
                // The label is switched back to "Command data" by every other branch, so it never
                // keeps this wording after a mode change.
                this.LabelAdditionalCommandData.Text = "Event data";
                // DTR texts are still restored while their rows are hidden. The shared fields keep
                // this mode's saved values instead of showing stale input when the rows reappear.
                m_dtr0.Text = m_last_selected_command_6.m_dtr0;
                this.TextBoxDTR0.Visible = false;
                this.CheckBoxDTR0.Visible = false;
                this.LabelDTR0.Visible = false;
                m_dtr1.Text = m_last_selected_command_6.m_dtr1;
                this.TextBoxDTR1.Visible = false;
                this.CheckBoxDTR1.Visible = false;
                this.LabelDTR1.Visible = false;
                m_dtr2.Text = m_last_selected_command_6.m_dtr2;
                this.TextBoxDTR2.Visible = false;
                this.CheckBoxDTR2.Visible = false;
                this.LabelDTR2.Visible = false;
            }
            else if (m_frame_command_modus == MediatorWrapper.cAddressHandler.eFrameModus.COMMAND_105)
            {
                // Command 105 branch: handler 7 and record 7. Like the event branch, it hides all
                // DTR rows.
                m_address_handler_2.SetActive(false);
                m_address_handler_3.SetActive(false);
                m_address_handler_4.SetActive(false);
                m_address_handler_5.SetActive(false);
                m_address_handler_6.SetActive(false);
                m_address_handler_7.SetActive(true);
                BuildCommandList();
                SelectBoxCommand.SelectedIndex = m_last_selected_command_7.m_selected_command_index;
                if (SelectBoxCommand.SelectedIndex < 0)
                {
                    SelectBoxCommand_SelectedIndexChanged(null, null);
                }
                this.AddressSelectionBox.Text = "Address selection";
                m_enable_device_type.Text = m_last_selected_command_7.m_enable_device_type;
                this.TextBoxEnableDeviceType.Visible = false;
                this.CheckBoxEnableDeviceType.Visible = false;
                this.LabelEnableDeviceType.Visible = false;
                // 0xffffff is 16777215, the largest 24-bit value and the widest data range of any
                // branch.
                m_additional_data.Max = 0xffffff;
                m_additional_data.Text = m_last_selected_command_7.m_additional_data;
                this.TextBoxAdditionalCommandData.Visible = true;
                this.LabelAdditionalCommandData.Text = "Command data";
                m_dtr0.Text = m_last_selected_command_7.m_dtr0;
                this.TextBoxDTR0.Visible = false;
                this.CheckBoxDTR0.Visible = false;
                this.LabelDTR0.Visible = false;
                m_dtr1.Text = m_last_selected_command_7.m_dtr1;
                this.TextBoxDTR1.Visible = false;
                this.CheckBoxDTR1.Visible = false;
                this.LabelDTR1.Visible = false;
                m_dtr2.Text = m_last_selected_command_7.m_dtr2;
                this.TextBoxDTR2.Visible = false;
                this.CheckBoxDTR2.Visible = false;
                this.LabelDTR2.Visible = false;
            }
            else
            {
                // Fallback branch: handler 2 and record 2. It runs for every modus not matched
                // above.
                m_address_handler_3.SetActive(false);
                m_address_handler_4.SetActive(false);
                m_address_handler_5.SetActive(false);
                m_address_handler_6.SetActive(false);
                m_address_handler_7.SetActive(false);
                m_address_handler_2.SetActive(true);
                BuildCommandList();
                // The same rebuild-then-restore order and negative-index handling as in the other
                // branches applies to record 2.
                SelectBoxCommand.SelectedIndex = m_last_selected_command_2.m_selected_command_index;
                if (SelectBoxCommand.SelectedIndex < 0)
                {
                    SelectBoxCommand_SelectedIndexChanged(null, null);
                }
                this.AddressSelectionBox.Text = "Address selection";
                m_enable_device_type.Text = m_last_selected_command_2.m_enable_device_type;
                // This is the only branch that shows the enable-device-type row. All other modes
                // hide it but still restore its text.
                this.TextBoxEnableDeviceType.Visible = true;
                this.CheckBoxEnableDeviceType.Visible = true;
                this.LabelEnableDeviceType.Visible = true;
                // The fallback mode shares the 8-bit limit of the instance and feature branches.
                m_additional_data.Max = 255;
                m_additional_data.Text = m_last_selected_command_2.m_additional_data;
                this.TextBoxAdditionalCommandData.Visible = true;
                this.LabelAdditionalCommandData.Text = "Command data";
                m_dtr0.Text = m_last_selected_command_2.m_dtr0;
                this.TextBoxDTR0.Visible = true;
                this.CheckBoxDTR0.Visible = true;
                this.LabelDTR0.Visible = true;
                m_dtr1.Text = m_last_selected_command_2.m_dtr1;
                this.TextBoxDTR1.Visible = true;
                this.CheckBoxDTR1.Visible = true;
                this.LabelDTR1.Visible = true;
                m_dtr2.Text = m_last_selected_command_2.m_dtr2;
                this.TextBoxDTR2.Visible = true;
                this.CheckBoxDTR2.Visible = true;
                this.LabelDTR2.Visible = true;
            }
            // Runs after every branch, once visibility, ranges and restored texts are in place, so
            // enable states are derived from the final layout of the chosen mode.
            UpdateTextBoxEnableStates_CommandAccessBox();
        }
    }
}
