/*
 * Turns the command chosen in the developer panel into command elements, and keeps the panel's
 * inputs and buttons in step with that choice. GetCurrentSelectedCommand picks one of six command
 * families from m_frame_command_modus, reads SelectBoxCommand against that family's command list,
 * meta info and address handler, and can fill a caller's list with setup elements followed by the
 * command. The add and send handlers build such a list and pass it on.
 * UpdateTextBoxEnableStates_CommandAccessBox sets which inputs are enabled from the same meta info
 * and then refreshes the buttons. Because of that, the enable pass should run before a command is
 * built.
 */
using ProbitConstants.DALI.Constants2;
using ProbitBench.MediatorWrapper;
using SkinDesign.PelvoLia.MediaCheckButton;
using SupportLibrary.Safe;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProbitBench.Mediator2
{
    internal partial class cMediatorDeveloper : UserControl
    {
        /// <summary>
        /// Returns the element for the selected command, or the element type's default when the
        /// selection is invalid. When command_sequence is not null and the selection is valid, the
        /// list is cleared and refilled: checked setup elements come first, in fixed order, and the
        /// command comes last. When the selection is invalid, the list is left as it was. The
        /// branch is chosen only by m_frame_command_modus, and any mode not tested explicitly falls
        /// through to the family-2 branch at the end.
        /// </summary>
        private cCommandElementBase GetCurrentSelectedCommand(ref List<cCommandElementBase> command_sequence)
        {
            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                // ret keeps its default if the guard below fails, so callers get a default element
                // rather than an exception for a bad selection.
                var ret = default(cCommandElement3);
                var selected_address = default(cAddressInformation3);
                int? data = null;

                // SelectedIndex is -1 when nothing is selected, so the lower bound catches an
                // empty selection. The upper bound keeps the index inside m_dali_command_list_3,
                // because the box may hold entries from another family after a mode change. The
                // meta-valid flag must also be set, because the flags read below come from that
                // meta info.
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_3.Count) && (m_current_selected_command_meta_info_valid_3))
                {
                    eDALICommand3 selected_dali_command = m_dali_command_list_3[SelectBoxCommand.SelectedIndex];

                    // Additional data and the address are read only when the meta info asks for
                    // them. Otherwise data stays null and the address stays at its default when
                    // the element is built.
                    if (m_current_selected_command_meta_info_3.use_additional_data)
                    { data = GetCurrentSelectedAdditionalData(); }

                    if (m_current_selected_command_meta_info_3.use_address)
                    { selected_address = m_address_handler_3.GetCurrentSelectedAddress3(); }

                    ret = new cCommandElement3(selected_dali_command, data, selected_address);

                    { // build the command sequence
                        // A null list means the caller wants only the returned element and no
                        // sequence.
                        if (command_sequence != null)
                        {
                            command_sequence.Clear();

                            // A setup element is added only if three things hold: the meta info
                            // uses it, its check box is enabled and its check box is checked. The
                            // enabled state comes from UpdateTextBoxEnableStates_CommandAccessBox.
                            // For example, with DTR0 and DTR2 checked and allowed, the list
                            // becomes SetDTR0, SetDTR2, then the command, which is three entries.
                            if (m_current_selected_command_meta_info_3.use_dtr0 && CheckBoxDTR0.Enabled && CheckBoxDTR0.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR0, GetCurrentDTR0())); }

                            if (m_current_selected_command_meta_info_3.use_dtr1 && CheckBoxDTR1.Enabled && CheckBoxDTR1.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR1, GetCurrentDTR1())); }

                            if (m_current_selected_command_meta_info_3.use_dtr2 && CheckBoxDTR2.Enabled && CheckBoxDTR2.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR2, GetCurrentDTR2())); }

                            // The command itself is always appended after any setup elements, so
                            // the values it needs are set first when the sequence is processed in
                            // list order.
                            command_sequence.Add(ret);
                        }
                    }
                }

                return ret;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                // This branch follows the same guard, data and address rules as the family-3
                // branch, but uses the family-4 list, meta info and address handler.
                var ret = default(cCommandElement4);
                var selected_address = default(cAddressInformation4);
                int? data = null;

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_4.Count) && (m_current_selected_command_meta_info_valid_4))
                {
                    eDALICommand4 selected_dali_command = m_dali_command_list_4[SelectBoxCommand.SelectedIndex];

                    if (m_current_selected_command_meta_info_4.use_additional_data)
                    { data = GetCurrentSelectedAdditionalData(); }

                    if (m_current_selected_command_meta_info_4.use_address)
                    { selected_address = m_address_handler_4.GetCurrentSelectedAddress4(); }

                    ret = new cCommandElement4(selected_dali_command, data, selected_address);

                    { // build the command sequence
                        if (command_sequence != null)
                        {
                            command_sequence.Clear();

                            if (m_current_selected_command_meta_info_4.use_dtr0 && CheckBoxDTR0.Enabled && CheckBoxDTR0.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR0, GetCurrentDTR0())); }

                            if (m_current_selected_command_meta_info_4.use_dtr1 && CheckBoxDTR1.Enabled && CheckBoxDTR1.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR1, GetCurrentDTR1())); }

                            if (m_current_selected_command_meta_info_4.use_dtr2 && CheckBoxDTR2.Enabled && CheckBoxDTR2.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR2, GetCurrentDTR2())); }

                            command_sequence.Add(ret);
                        }
                    }
                }

                return ret;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                var ret = default(cCommandElement5);
                var selected_address = default(cAddressInformation5);
                int? data = null;

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_5.Count) && (m_current_selected_command_meta_info_valid_5))
                {
                    eDALICommand5 selected_dali_command = m_dali_command_list_5[SelectBoxCommand.SelectedIndex];

                    if (m_current_selected_command_meta_info_5.use_additional_data)
                    { data = GetCurrentSelectedAdditionalData(); }

                    if (m_current_selected_command_meta_info_5.use_address)
                    { selected_address = m_address_handler_5.GetCurrentSelectedAddress5(); }

                    ret = new cCommandElement5(selected_dali_command, data, selected_address);

                    { // build the command sequence
                        if (command_sequence != null)
                        {
                            command_sequence.Clear();

                            if (m_current_selected_command_meta_info_5.use_dtr0 && CheckBoxDTR0.Enabled && CheckBoxDTR0.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR0, GetCurrentDTR0())); }

                            if (m_current_selected_command_meta_info_5.use_dtr1 && CheckBoxDTR1.Enabled && CheckBoxDTR1.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR1, GetCurrentDTR1())); }

                            if (m_current_selected_command_meta_info_5.use_dtr2 && CheckBoxDTR2.Enabled && CheckBoxDTR2.Checked)
                            { command_sequence.Add(new cCommandElement3(eDALICommand3.SetDTR2, GetCurrentDTR2())); }

                            command_sequence.Add(ret);
                        }
                    }
                }

                return ret;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                // Event-mode commands get no setup elements, so a valid selection yields a list
                // holding just the command. UpdateTextBoxEnableStates_CommandAccessBox also
                // disables every DTR input in this mode.
                var ret = default(cCommandElement6);
                var selected_address = default(cAddressInformation6);
                int? data = null;

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_6.Count) && (m_current_selected_command_meta_info_valid_6))
                {
                    eDALICommand6 selected_dali_command = m_dali_command_list_6[SelectBoxCommand.SelectedIndex];

                    if (m_current_selected_command_meta_info_6.use_additional_data)
                    { data = GetCurrentSelectedAdditionalData(); }

                    if (m_current_selected_command_meta_info_6.use_address)
                    { selected_address = m_address_handler_6.GetCurrentSelectedAddress6(); }

                    ret = new cCommandElement6(selected_dali_command, data, selected_address);

                    { // build the command sequence
                        if (command_sequence != null)
                        {
                            command_sequence.Clear();

                            command_sequence.Add(ret);
                        }
                    }
                }

                return ret;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                var ret = default(cCommandElement7);
                var selected_address = default(cAddressInformation7);
                // This mode holds its additional data as a long? rather than an int?, and like the
                // event branch it adds no setup elements before the command.
                long? data = null;

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_7.Count) && (m_current_selected_command_meta_info_valid_7))
                {
                    eDALICommand7 selected_dali_command = m_dali_command_list_7[SelectBoxCommand.SelectedIndex];

                    if (m_current_selected_command_meta_info_7.use_additional_data)
                    { data = GetCurrentSelectedAdditionalData(); }

                    if (m_current_selected_command_meta_info_7.use_address)
                    { selected_address = m_address_handler_7.GetCurrentSelectedAddress7(); }

                    ret = new cCommandElement7(selected_dali_command, data, selected_address);

                    { // build the command sequence
                        if (command_sequence != null)
                        {
                            command_sequence.Clear();

                            command_sequence.Add(ret);
                        }
                    }
                }

                return ret;
            }
            else
            {
                // This fallback handles every mode not matched above. It is the only branch that
                // can add an EnableDeviceType element.
                var ret = default(cCommandElement2);
                var selected_address = default(cAddressInformation2);
                int? data = null;

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_2.Count) && (m_current_selected_command_meta_info_valid_2))
                {
                    eDALICommand2 selected_dali_command = m_dali_command_list_2[SelectBoxCommand.SelectedIndex];

                    if (m_current_selected_command_meta_info_2.use_additional_data)
                    { data = GetCurrentSelectedAdditionalData(); }

                    if (m_current_selected_command_meta_info_2.use_address)
                    { selected_address = m_address_handler_2.GetCurrentSelectedAddress2(); }

                    ret = new cCommandElement2(selected_dali_command, data, selected_address);

                    { // build the command sequence
                        if (command_sequence != null)
                        {
                            command_sequence.Clear();

                            if (m_current_selected_command_meta_info_2.use_dtr0 && CheckBoxDTR0.Enabled && CheckBoxDTR0.Checked)
                            { command_sequence.Add(new cCommandElement2(eDALICommand2.SetDTR0, GetCurrentDTR0())); }

                            if (m_current_selected_command_meta_info_2.use_dtr1 && CheckBoxDTR1.Enabled && CheckBoxDTR1.Checked)
                            { command_sequence.Add(new cCommandElement2(eDALICommand2.SetDTR1, GetCurrentDTR1())); }

                            if (m_current_selected_command_meta_info_2.use_dtr2 && CheckBoxDTR2.Enabled && CheckBoxDTR2.Checked)
                            { command_sequence.Add(new cCommandElement2(eDALICommand2.SetDTR2, GetCurrentDTR2())); }

                            // The EnableDeviceType element goes after the DTR setters and just
                            // before the command. For example, with DTR1 and enable device type
                            // both checked, the list is SetDTR1, EnableDeviceType, then the
                            // command.
                            if (m_current_selected_command_meta_info_2.use_enable_device_type && CheckBoxEnableDeviceType.Enabled && CheckBoxEnableDeviceType.Checked)
                            { command_sequence.Add(new cCommandElement2(eDALICommand2.EnableDeviceType, GetCurrentEnableDeviceType())); }

                            command_sequence.Add(ret);
                        }
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// The handler starts from a fresh empty list each time. If the selection is invalid, that
        /// list stays empty and AddCommandSequence receives zero elements. The returned element is
        /// not used, because the list already ends with it.
        /// </summary>
        private void ButtonAddCommand_MouseUp(object sender, MouseEventArgs e)
        {
            var command_sequence = new List<cCommandElementBase>();

            GetCurrentSelectedCommand(ref command_sequence);

            AddCommandSequence(command_sequence);
        }

        /// <summary>
        /// The handler builds the same sequence as the add button, but passes it to
        /// SendCommandSequence. The send button is enabled only under the online conditions checked
        /// in UpdateButtonEnableStates_CommandAccessBox.
        /// </summary>
        private void ButtonSendCommand_MouseUp(object sender, MouseEventArgs e)
        {
            var command_sequence = new List<cCommandElementBase>();

            GetCurrentSelectedCommand(ref command_sequence);

            SendCommandSequence(command_sequence);
        }

        /// <summary>
        /// The handler mirrors the check button's state into m_link_command_to_raw_access and
        /// refreshes the raw command view only when that state changes.
        /// </summary>
        private void ButtonLinkCommandToRawAccess_MouseUp(object sender, MouseEventArgs e)
        {
            var control = default(cMediaCheckButton);

            // If sender is not a cMediaCheckButton, the cast reports failure and the click is
            // ignored.
            if (cSafe.CastTo(sender, ref control))
            {
                bool @checked = control.Checked;

                // Comparing with the stored flag means UpdateCommandRaw runs once per real change.
                // Repeated mouse-ups with the same checked state do nothing.
                if (m_link_command_to_raw_access != @checked)
                {
                    m_link_command_to_raw_access = @checked;

                    UpdateCommandRaw();
                }
            }
        }

        /// <summary>
        /// The add button depends only on whether the active family's meta info is valid. The send
        /// button also needs value_for_onlyline.
        /// </summary>
        private void UpdateButtonEnableStates_CommandAccessBox()
        {
            // This is true only when the device information reports one of the three checked
            // device kinds and m_online is ONLINE_ACTIVE or ONLINE_INACTIVE. Any other system
            // state makes it false.
            bool value_for_onlyline =
                ((ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab() ||
                  ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitLab2() ||
                  ProbitBench.ProbitFramework.cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic()) &&
                 (m_online == eSystemState.ONLINE_ACTIVE || m_online == eSystemState.ONLINE_INACTIVE));

            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                // For example, if the selection is valid while offline, Add is enabled and Send is
                // disabled. If the selection is invalid, both are disabled whatever the online
                // state.
                ButtonSendCommand.Enabled = (value_for_onlyline && m_current_selected_command_meta_info_valid_3);
                ButtonAddCommand.Enabled = (m_current_selected_command_meta_info_valid_3);
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                ButtonSendCommand.Enabled = (value_for_onlyline && m_current_selected_command_meta_info_valid_4);
                ButtonAddCommand.Enabled = (m_current_selected_command_meta_info_valid_4);
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                ButtonSendCommand.Enabled = (value_for_onlyline && m_current_selected_command_meta_info_valid_5);
                ButtonAddCommand.Enabled = (m_current_selected_command_meta_info_valid_5);
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                ButtonSendCommand.Enabled = (value_for_onlyline && m_current_selected_command_meta_info_valid_6);
                ButtonAddCommand.Enabled = (m_current_selected_command_meta_info_valid_6);
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                ButtonSendCommand.Enabled = (value_for_onlyline && m_current_selected_command_meta_info_valid_7);
                ButtonAddCommand.Enabled = (m_current_selected_command_meta_info_valid_7);
            }
            else
            {
                ButtonSendCommand.Enabled = (value_for_onlyline && m_current_selected_command_meta_info_valid_2);
                ButtonAddCommand.Enabled = (m_current_selected_command_meta_info_valid_2);
            }
        }

        /// <summary>
        /// Each input is enabled from the active family's meta flags. The check boxes are enabled
        /// together with their text boxes, which GetCurrentSelectedCommand depends on through its
        /// Enabled checks. The family's address handler then receives either the meta info or null,
        /// and the method ends by refreshing the buttons.
        /// </summary>
        private void UpdateTextBoxEnableStates_CommandAccessBox()
        {
            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                // Enable device type exists only for the fallback family, so both of its controls
                // are turned off here.
                TextBoxEnableDeviceType.Enabled = false;
                CheckBoxEnableDeviceType.Enabled = false;

                TextBoxAdditionalCommandData.Enabled = m_current_selected_command_meta_info_3.use_additional_data;

                TextBoxDTR0.Enabled = m_current_selected_command_meta_info_3.use_dtr0;
                CheckBoxDTR0.Enabled = m_current_selected_command_meta_info_3.use_dtr0;
                TextBoxDTR1.Enabled = m_current_selected_command_meta_info_3.use_dtr1;
                CheckBoxDTR1.Enabled = m_current_selected_command_meta_info_3.use_dtr1;
                TextBoxDTR2.Enabled = m_current_selected_command_meta_info_3.use_dtr2;
                CheckBoxDTR2.Enabled = m_current_selected_command_meta_info_3.use_dtr2;

                // When the meta info is invalid, null is passed so the address handler drops any
                // meta info from an earlier selection.
                if (m_current_selected_command_meta_info_valid_3)
                { m_address_handler_3.SetCurrentCommandMeta3(m_current_selected_command_meta_info_3); }
                else
                { m_address_handler_3.SetCurrentCommandMeta3(null); }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                TextBoxEnableDeviceType.Enabled = false;
                CheckBoxEnableDeviceType.Enabled = false;

                TextBoxAdditionalCommandData.Enabled = m_current_selected_command_meta_info_4.use_additional_data;

                TextBoxDTR0.Enabled = m_current_selected_command_meta_info_4.use_dtr0;
                CheckBoxDTR0.Enabled = m_current_selected_command_meta_info_4.use_dtr0;
                TextBoxDTR1.Enabled = m_current_selected_command_meta_info_4.use_dtr1;
                CheckBoxDTR1.Enabled = m_current_selected_command_meta_info_4.use_dtr1;
                TextBoxDTR2.Enabled = m_current_selected_command_meta_info_4.use_dtr2;
                CheckBoxDTR2.Enabled = m_current_selected_command_meta_info_4.use_dtr2;

                if (m_current_selected_command_meta_info_valid_4)
                { m_address_handler_4.SetCurrentCommandMeta4(m_current_selected_command_meta_info_4); }
                else
                { m_address_handler_4.SetCurrentCommandMeta4(null); }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                TextBoxEnableDeviceType.Enabled = false;
                CheckBoxEnableDeviceType.Enabled = false;

                TextBoxAdditionalCommandData.Enabled = m_current_selected_command_meta_info_5.use_additional_data;

                TextBoxDTR0.Enabled = m_current_selected_command_meta_info_5.use_dtr0;
                CheckBoxDTR0.Enabled = m_current_selected_command_meta_info_5.use_dtr0;
                TextBoxDTR1.Enabled = m_current_selected_command_meta_info_5.use_dtr1;
                CheckBoxDTR1.Enabled = m_current_selected_command_meta_info_5.use_dtr1;
                TextBoxDTR2.Enabled = m_current_selected_command_meta_info_5.use_dtr2;
                CheckBoxDTR2.Enabled = m_current_selected_command_meta_info_5.use_dtr2;

                if (m_current_selected_command_meta_info_valid_5)
                { m_address_handler_5.SetCurrentCommandMeta5(m_current_selected_command_meta_info_5); }
                else
                { m_address_handler_5.SetCurrentCommandMeta5(null); }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                TextBoxEnableDeviceType.Enabled = false;
                CheckBoxEnableDeviceType.Enabled = false;

                TextBoxAdditionalCommandData.Enabled = m_current_selected_command_meta_info_6.use_additional_data;

                // All DTR inputs are forced off in this mode, which matches
                // GetCurrentSelectedCommand adding no setup elements for events.
                TextBoxDTR0.Enabled = false;
                CheckBoxDTR0.Enabled = false;
                TextBoxDTR1.Enabled = false;
                CheckBoxDTR1.Enabled = false;
                TextBoxDTR2.Enabled = false;
                CheckBoxDTR2.Enabled = false;

                if (m_current_selected_command_meta_info_valid_6)
                { m_address_handler_6.SetCurrentCommandMeta6(m_current_selected_command_meta_info_6); }
                else
                { m_address_handler_6.SetCurrentCommandMeta6(null); }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                TextBoxEnableDeviceType.Enabled = false;
                CheckBoxEnableDeviceType.Enabled = false;

                TextBoxAdditionalCommandData.Enabled = m_current_selected_command_meta_info_7.use_additional_data;

                // All DTR inputs are forced off in this mode too, so the check box states can
                // never add setup elements, and the builder adds none for this mode anyway.
                TextBoxDTR0.Enabled = false;
                CheckBoxDTR0.Enabled = false;
                TextBoxDTR1.Enabled = false;
                CheckBoxDTR1.Enabled = false;
                TextBoxDTR2.Enabled = false;
                CheckBoxDTR2.Enabled = false;

                if (m_current_selected_command_meta_info_valid_7)
                { m_address_handler_7.SetCurrentCommandMeta7(m_current_selected_command_meta_info_7); }
                else
                { m_address_handler_7.SetCurrentCommandMeta7(null); }
            }
            else
            {
                // The device type value is loaded from the selected command's meta info before its
                // controls are enabled. The EnableDeviceType element built later then carries this
                // value unless the user edits it.
                m_enable_device_type.Value = m_current_selected_command_meta_info_2.device_type;
                TextBoxEnableDeviceType.Enabled = m_current_selected_command_meta_info_2.use_enable_device_type;
                CheckBoxEnableDeviceType.Enabled = m_current_selected_command_meta_info_2.use_enable_device_type;

                TextBoxAdditionalCommandData.Enabled = m_current_selected_command_meta_info_2.use_additional_data;

                TextBoxDTR0.Enabled = m_current_selected_command_meta_info_2.use_dtr0;
                CheckBoxDTR0.Enabled = m_current_selected_command_meta_info_2.use_dtr0;
                TextBoxDTR1.Enabled = m_current_selected_command_meta_info_2.use_dtr1;
                CheckBoxDTR1.Enabled = m_current_selected_command_meta_info_2.use_dtr1;
                TextBoxDTR2.Enabled = m_current_selected_command_meta_info_2.use_dtr2;
                CheckBoxDTR2.Enabled = m_current_selected_command_meta_info_2.use_dtr2;

                if (m_current_selected_command_meta_info_valid_2)
                { m_address_handler_2.SetCurrentCommandMeta2(m_current_selected_command_meta_info_2); }
                else
                { m_address_handler_2.SetCurrentCommandMeta2(null); }
            }

            // This runs last, so the button states match the mode and meta validity just applied
            // to the inputs.
            UpdateButtonEnableStates_CommandAccessBox();
        }
    }
}
