/*
 * Drives the command picker, the per-mode command state and the macro list of this developer
 * control. A shared field, m_frame_command_modus, picks one of six parallel sets of fields with
 * suffixes 2 to 7, and each set holds a command list, its metadata, a validity flag and a
 * last-selected record. DEVICE_COMMAND_103, INSTANCE_COMMAND_103, FEATURE_COMMAND_103, EVENT_103
 * and COMMAND_105 have their own branches, and every other mode value uses the suffix-2 set. The
 * radio buttons save the state of the outgoing mode before switching, and changes to the picker or
 * the address rebuild the raw command. Macro entries sit as objects in MacroListBox and are saved,
 * loaded and sent through cWrapperFramework.m_mediator_wrapper.
 */
using ProbitBench.MediatorWrapper;
using ProbitBench.ProbitFramework;
using ProbitBench.WrapperFramework;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProbitBench.Mediator2
{
    internal partial class cMediatorDeveloper : UserControl
    {
        #region Command list management

        /// <summary>
        /// Refreshes the metadata for the command chosen in SelectBoxCommand, using the command
        /// list and helper class of the active mode. The metadata is reset with Init before the
        /// lookup, so when nothing is selected it stays in its reset state. In that case the
        /// matching valid flag is not assigned and keeps its earlier value.
        /// </summary>
        private void UpdateCurrentSelected()
        {
            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                m_current_selected_command_meta_info_3.Init();

                // SelectedIndex is -1 when nothing is selected, and it can exceed this mode's list
                // length. Both cases skip the lookup so the list indexer is never called out of
                // range.
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_3.Count))
                {
                    // The helper's return value becomes the valid flag, which
                    // GetCurrentSelectedAdditionalData checks before it reads any bound from this
                    // metadata.
                    m_current_selected_command_meta_info_valid_3 = cDALIHelper3.GetCommandMetaInfo(m_dali_command_list_3[SelectBoxCommand.SelectedIndex], out m_current_selected_command_meta_info_3);
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                m_current_selected_command_meta_info_4.Init();

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_4.Count))
                {
                    m_current_selected_command_meta_info_valid_4 = cDALIHelper4.GetCommandMetaInfo(m_dali_command_list_4[SelectBoxCommand.SelectedIndex], out m_current_selected_command_meta_info_4);
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                m_current_selected_command_meta_info_5.Init();

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_5.Count))
                {
                    m_current_selected_command_meta_info_valid_5 = cDALIHelper5.GetCommandMetaInfo(m_dali_command_list_5[SelectBoxCommand.SelectedIndex], out m_current_selected_command_meta_info_5);
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                m_current_selected_command_meta_info_6.Init();

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_6.Count))
                {
                    m_current_selected_command_meta_info_valid_6 = cDALIHelper6.GetCommandMetaInfo(m_dali_command_list_6[SelectBoxCommand.SelectedIndex], out m_current_selected_command_meta_info_6);
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                m_current_selected_command_meta_info_7.Init();

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_7.Count))
                {
                    m_current_selected_command_meta_info_valid_7 = cDALIHelper7.GetCommandMetaInfo(m_dali_command_list_7[SelectBoxCommand.SelectedIndex], out m_current_selected_command_meta_info_7);
                }
            }
            else
            {
                // This branch takes COMMAND_102 and any mode not tested above, so it uses the
                // suffix-2 list, metadata and helper.
                m_current_selected_command_meta_info_2.Init();

                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_2.Count))
                {
                    m_current_selected_command_meta_info_valid_2 = cDALIHelper2.GetCommandMetaInfo(m_dali_command_list_2[SelectBoxCommand.SelectedIndex], out m_current_selected_command_meta_info_2);
                }
            }
        }

        /// <summary>
        /// Copies the picker index and the raw text of the five input boxes into the last-selected
        /// record of whichever mode is active right now. The radio handlers call it before they
        /// change m_frame_command_modus, so the values are stored under the mode being left. For
        /// example, switching from DEVICE_COMMAND_103 to COMMAND_105 fills
        /// m_last_selected_command_3.
        /// </summary>
        private void UpdateLastSelected()
        {
            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                // An index is only stored when it points inside this mode's list. Otherwise -1 is
                // stored as the "nothing selected" marker.
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_3.Count))
                {
                    m_last_selected_command_3.m_selected_command_index = SelectBoxCommand.SelectedIndex;
                }
                else
                {
                    m_last_selected_command_3.m_selected_command_index = -1;
                }

                // The Text strings are stored rather than the parsed Value, so empty or partly
                // typed entries are kept exactly as the user left them.
                m_last_selected_command_3.m_enable_device_type = m_enable_device_type.Text;
                m_last_selected_command_3.m_additional_data = m_additional_data.Text;
                m_last_selected_command_3.m_dtr0 = m_dtr0.Text;
                m_last_selected_command_3.m_dtr1 = m_dtr1.Text;
                m_last_selected_command_3.m_dtr2 = m_dtr2.Text;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                // Same bookkeeping as the DEVICE_COMMAND_103 branch, applied to the suffix-4
                // record.
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_4.Count))
                {
                    m_last_selected_command_4.m_selected_command_index = SelectBoxCommand.SelectedIndex;
                }
                else
                {
                    m_last_selected_command_4.m_selected_command_index = -1;
                }

                m_last_selected_command_4.m_enable_device_type = m_enable_device_type.Text;
                m_last_selected_command_4.m_additional_data = m_additional_data.Text;
                m_last_selected_command_4.m_dtr0 = m_dtr0.Text;
                m_last_selected_command_4.m_dtr1 = m_dtr1.Text;
                m_last_selected_command_4.m_dtr2 = m_dtr2.Text;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_5.Count))
                {
                    m_last_selected_command_5.m_selected_command_index = SelectBoxCommand.SelectedIndex;
                }
                else
                {
                    m_last_selected_command_5.m_selected_command_index = -1;
                }

                m_last_selected_command_5.m_enable_device_type = m_enable_device_type.Text;
                m_last_selected_command_5.m_additional_data = m_additional_data.Text;
                m_last_selected_command_5.m_dtr0 = m_dtr0.Text;
                m_last_selected_command_5.m_dtr1 = m_dtr1.Text;
                m_last_selected_command_5.m_dtr2 = m_dtr2.Text;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_6.Count))
                {
                    m_last_selected_command_6.m_selected_command_index = SelectBoxCommand.SelectedIndex;
                }
                else
                {
                    m_last_selected_command_6.m_selected_command_index = -1;
                }

                m_last_selected_command_6.m_enable_device_type = m_enable_device_type.Text;
                m_last_selected_command_6.m_additional_data = m_additional_data.Text;
                m_last_selected_command_6.m_dtr0 = m_dtr0.Text;
                m_last_selected_command_6.m_dtr1 = m_dtr1.Text;
                m_last_selected_command_6.m_dtr2 = m_dtr2.Text;
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_7.Count))
                {
                    m_last_selected_command_7.m_selected_command_index = SelectBoxCommand.SelectedIndex;
                }
                else
                {
                    m_last_selected_command_7.m_selected_command_index = -1;
                }

                m_last_selected_command_7.m_enable_device_type = m_enable_device_type.Text;
                m_last_selected_command_7.m_additional_data = m_additional_data.Text;
                m_last_selected_command_7.m_dtr0 = m_dtr0.Text;
                m_last_selected_command_7.m_dtr1 = m_dtr1.Text;
                m_last_selected_command_7.m_dtr2 = m_dtr2.Text;
            }
            else
            {
                // Default branch: COMMAND_102 and any other unlisted mode save into the suffix-2
                // record.
                if ((SelectBoxCommand.SelectedIndex >= 0) && (SelectBoxCommand.SelectedIndex < m_dali_command_list_2.Count))
                {
                    m_last_selected_command_2.m_selected_command_index = SelectBoxCommand.SelectedIndex;
                }
                else
                {
                    m_last_selected_command_2.m_selected_command_index = -1;
                }

                m_last_selected_command_2.m_enable_device_type = m_enable_device_type.Text;
                m_last_selected_command_2.m_additional_data = m_additional_data.Text;
                m_last_selected_command_2.m_dtr0 = m_dtr0.Text;
                m_last_selected_command_2.m_dtr1 = m_dtr1.Text;
                m_last_selected_command_2.m_dtr2 = m_dtr2.Text;
            }
        }

        /// <summary>
        /// Refills the picker from a freshly fetched command list for the active mode and replaces
        /// that mode's list field. Picker item i is the name of list entry i, and
        /// UpdateCurrentSelected and UpdateLastSelected rely on that one-to-one index match.
        /// </summary>
        private void BuildCommandList()
        {
            // Clearing first keeps names from two modes from mixing in the picker, and it leaves
            // the picker with no selection until one is set again.
            SelectBoxCommand.Items.Clear();

            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                // The boolean passed to GetDALICommandList is false here and for the instance and
                // default lists, and true for the feature, event and COMMAND_105 lists.
                m_dali_command_list_3 = cDALIHelper3.GetDALICommandList(false);

                foreach (var item in m_dali_command_list_3)
                {
                    SelectBoxCommand.Items.Add(cDALIHelper3.GetCommandName(item, null));
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                m_dali_command_list_4 = cDALIHelper4.GetDALICommandList(false);

                foreach (var item in m_dali_command_list_4)
                {
                    // The name helpers take different argument lists per class; the instance,
                    // feature and default helpers receive an extra 5, while the others get only
                    // the item and null.
                    SelectBoxCommand.Items.Add(cDALIHelper4.GetCommandName(item, null, 5));
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                m_dali_command_list_5 = cDALIHelper5.GetDALICommandList(true);

                foreach (var item in m_dali_command_list_5)
                {
                    SelectBoxCommand.Items.Add(cDALIHelper5.GetCommandName(item, null, 5));
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                m_dali_command_list_6 = cDALIHelper6.GetDALICommandList(true);

                foreach (var item in m_dali_command_list_6)
                {
                    SelectBoxCommand.Items.Add(cDALIHelper6.GetCommandName(item, null));
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                m_dali_command_list_7 = cDALIHelper7.GetDALICommandList(true);

                foreach (var item in m_dali_command_list_7)
                {
                    SelectBoxCommand.Items.Add(cDALIHelper7.GetCommandName(item, null));
                }
            }
            else
            {
                m_dali_command_list_2 = cDALIHelper2.GetDALICommandList(false);

                foreach (var item in m_dali_command_list_2)
                {
                    SelectBoxCommand.Items.Add(cDALIHelper2.GetCommandName(item, null, null, 5));
                }
            }
        }

        /// <summary>
        /// UpdateCurrentSelected runs first so the metadata and valid flag already describe the new
        /// command when the enable states and the raw command are rebuilt.
        /// </summary>
        private void SelectBoxCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCurrentSelected();
            UpdateTextBoxEnableStates_CommandAccessBox();
            UpdateCommandRaw();
        }

        /// <summary>
        /// Reads the additional-data box and clamps it to the bounds in the selected command's
        /// metadata for the active mode. Clamping only happens when the metadata is valid and
        /// use_additional_data is set, and each bound applies only when it is not null. Example:
        /// min 10, max 20, box 25 returns 20; box 4 returns 10; with no valid metadata 25 is
        /// returned unchanged. A null box value passes through, because lifted comparisons with
        /// null are false.
        /// </summary>
        private int? GetCurrentSelectedAdditionalData()
        {
            int? value = m_additional_data.Value;

            if (m_frame_command_modus == cAddressHandler.eFrameModus.DEVICE_COMMAND_103)
            {
                if (m_current_selected_command_meta_info_valid_3)
                {
                    if (m_current_selected_command_meta_info_3.use_additional_data)
                    {
                        // A null bound means no limit on that side; min and max are checked
                        // independently.
                        if (m_current_selected_command_meta_info_3.additional_data_min is not null)
                        {
                            if (value < m_current_selected_command_meta_info_3.additional_data_min)
                            {
                                value = m_current_selected_command_meta_info_3.additional_data_min;
                            }
                        }

                        if (m_current_selected_command_meta_info_3.additional_data_max is not null)
                        {
                            if (value > m_current_selected_command_meta_info_3.additional_data_max)
                            {
                                value = m_current_selected_command_meta_info_3.additional_data_max;
                            }
                        }
                    }
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.INSTANCE_COMMAND_103)
            {
                // Same clamping as the DEVICE_COMMAND_103 branch, using the suffix-4 metadata and
                // its valid flag.
                if (m_current_selected_command_meta_info_valid_4)
                {
                    if (m_current_selected_command_meta_info_4.use_additional_data)
                    {
                        if (m_current_selected_command_meta_info_4.additional_data_min is not null)
                        {
                            if (value < m_current_selected_command_meta_info_4.additional_data_min)
                            {
                                value = m_current_selected_command_meta_info_4.additional_data_min;
                            }
                        }

                        if (m_current_selected_command_meta_info_4.additional_data_max is not null)
                        {
                            if (value > m_current_selected_command_meta_info_4.additional_data_max)
                            {
                                value = m_current_selected_command_meta_info_4.additional_data_max;
                            }
                        }
                    }
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.FEATURE_COMMAND_103)
            {
                if (m_current_selected_command_meta_info_valid_5)
                {
                    if (m_current_selected_command_meta_info_5.use_additional_data)
                    {
                        if (m_current_selected_command_meta_info_5.additional_data_min is not null)
                        {
                            if (value < m_current_selected_command_meta_info_5.additional_data_min)
                            {
                                value = m_current_selected_command_meta_info_5.additional_data_min;
                            }
                        }

                        if (m_current_selected_command_meta_info_5.additional_data_max is not null)
                        {
                            if (value > m_current_selected_command_meta_info_5.additional_data_max)
                            {
                                value = m_current_selected_command_meta_info_5.additional_data_max;
                            }
                        }
                    }
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.EVENT_103)
            {
                if (m_current_selected_command_meta_info_valid_6)
                {
                    if (m_current_selected_command_meta_info_6.use_additional_data)
                    {
                        if (m_current_selected_command_meta_info_6.additional_data_min is not null)
                        {
                            if (value < m_current_selected_command_meta_info_6.additional_data_min)
                            {
                                value = m_current_selected_command_meta_info_6.additional_data_min;
                            }
                        }

                        if (m_current_selected_command_meta_info_6.additional_data_max is not null)
                        {
                            if (value > m_current_selected_command_meta_info_6.additional_data_max)
                            {
                                value = m_current_selected_command_meta_info_6.additional_data_max;
                            }
                        }
                    }
                }
            }
            else
            if (m_frame_command_modus == cAddressHandler.eFrameModus.COMMAND_105)
            {
                // The COMMAND_105 metadata holds its bounds as long?, so the value is widened to
                // long? for the comparison and the bound is cast back to int when it replaces the
                // value.
                if (m_current_selected_command_meta_info_valid_7)
                {
                    if (m_current_selected_command_meta_info_7.use_additional_data)
                    {
                        if (m_current_selected_command_meta_info_7.additional_data_min is not null)
                        {
                            if ((long?)value < m_current_selected_command_meta_info_7.additional_data_min)
                            {
                                value = (int)m_current_selected_command_meta_info_7.additional_data_min.Value;
                            }
                        }

                        if (m_current_selected_command_meta_info_7.additional_data_max is not null)
                        {
                            if ((long?)value > m_current_selected_command_meta_info_7.additional_data_max)
                            {
                                value = (int)m_current_selected_command_meta_info_7.additional_data_max.Value;
                            }
                        }
                    }
                }
            }
            else
            {
                // Default branch: clamps against the suffix-2 metadata used by COMMAND_102 and
                // every other unlisted mode.
                if (m_current_selected_command_meta_info_valid_2)
                {
                    if (m_current_selected_command_meta_info_2.use_additional_data)
                    {
                        if (m_current_selected_command_meta_info_2.additional_data_min is not null)
                        {
                            if (value < m_current_selected_command_meta_info_2.additional_data_min)
                            {
                                value = m_current_selected_command_meta_info_2.additional_data_min;
                            }
                        }

                        if (m_current_selected_command_meta_info_2.additional_data_max is not null)
                        {
                            if (value > m_current_selected_command_meta_info_2.additional_data_max)
                            {
                                value = m_current_selected_command_meta_info_2.additional_data_max;
                            }
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the box value as entered, with no clamping against command metadata, unlike the
        /// additional data.
        /// </summary>
        private int? GetCurrentDTR0()
        {
            return m_dtr0.Value;
        }

        /// <summary>
        /// Same unclamped read as GetCurrentDTR0, for the DTR1 box.
        /// </summary>
        private int? GetCurrentDTR1()
        {
            return m_dtr1.Value;
        }

        /// <summary>
        /// Same unclamped read as GetCurrentDTR0, for the DTR2 box.
        /// </summary>
        private int? GetCurrentDTR2()
        {
            return m_dtr2.Value;
        }

        /// <summary>
        /// Unclamped read of the enable-device-type box.
        /// </summary>
        private int? GetCurrentEnableDeviceType()
        {
            return m_enable_device_type.Value;
        }

        #endregion Command list management

        #region Address handling

        /// <summary>
        /// An address change only rebuilds the raw command; the picker, metadata and last-selected
        /// records are left as they are.
        /// </summary>
        private void AddressChanged()
        {
            UpdateCommandRaw();
        }

        #endregion Address handling

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well as the one being checked.
        /// The Checked test lets only the newly checked button act, so each switch runs once.
        /// UpdateLastSelected must come before the mode assignment so the outgoing mode's record
        /// gets the values.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                UpdateLastSelected();
                // COMMAND_102 is never tested by name in this code; every branch reaches it
                // through the default suffix-2 path.
                m_frame_command_modus = cAddressHandler.eFrameModus.COMMAND_102;
                UpdateCommandAccessBox();
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                UpdateLastSelected();
                // Same switch sequence, entering DEVICE_COMMAND_103.
                m_frame_command_modus = cAddressHandler.eFrameModus.DEVICE_COMMAND_103;
                UpdateCommandAccessBox();
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                UpdateLastSelected();
                m_frame_command_modus = cAddressHandler.eFrameModus.INSTANCE_COMMAND_103;
                UpdateCommandAccessBox();
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
            {
                UpdateLastSelected();
                m_frame_command_modus = cAddressHandler.eFrameModus.FEATURE_COMMAND_103;
                UpdateCommandAccessBox();
            }
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton5.Checked)
            {
                UpdateLastSelected();
                m_frame_command_modus = cAddressHandler.eFrameModus.EVENT_103;
                UpdateCommandAccessBox();
            }
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton6.Checked)
            {
                UpdateLastSelected();
                // Same switch sequence, entering COMMAND_105, whose metadata uses long? bounds.
                m_frame_command_modus = cAddressHandler.eFrameModus.COMMAND_105;
                UpdateCommandAccessBox();
            }
        }

        #region Macro handling

        /// <summary>
        /// Copies the list box items into a typed list, keeping their order. The test compares
        /// exact runtime types, so only objects whose type is exactly one of the six element
        /// classes are taken; anything else is dropped without notice. Example: items
        /// [cCommandElement3, a string, cCommandElement7] give a two-entry list.
        /// </summary>
        private List<cCommandElementBase> GetMacroListFromObjectList(ListBox.ObjectCollection source)
        {
            List<cCommandElementBase> result = new List<cCommandElementBase>();

            for (int cnt = 0; cnt < source.Count; cnt++)
            {
                if (source[cnt].GetType() == typeof(cCommandElement2))
                {
                    result.Add(((cCommandElement2)source[cnt]));
                }
                else if(source[cnt].GetType() == typeof(cCommandElement3))
                {
                    result.Add(((cCommandElement3)source[cnt]));
                }
                else if (source[cnt].GetType() == typeof(cCommandElement4))
                {
                    result.Add(((cCommandElement4)source[cnt]));
                }
                else if (source[cnt].GetType() == typeof(cCommandElement5))
                {
                    result.Add(((cCommandElement5)source[cnt]));
                }
                else if (source[cnt].GetType() == typeof(cCommandElement6))
                {
                    result.Add(((cCommandElement6)source[cnt]));
                }
                else if (source[cnt].GetType() == typeof(cCommandElement7))
                {
                    result.Add(((cCommandElement7)source[cnt]));
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the list box's DataType to the element base class and then sets the initial macro
        /// button states.
        /// </summary>
        private void InitMacroAccessBox()
        {
            MacroListBox.DataType = typeof(cCommandElementBase);
            UpdateButtonStates_Macro();
        }

        private void UpdateButtonStates_Macro()
        {
            // Sending requires both a device check from one of the three IsProbit calls and a
            // system state of ONLINE_ACTIVE or ONLINE_INACTIVE; any other state keeps sending
            // disabled.
            bool online = (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2() || cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic()) && ((m_online == eSystemState.ONLINE_ACTIVE) || (m_online == eSystemState.ONLINE_INACTIVE));

            // Send needs online and at least one entry. Clear and save need entries only. Remove
            // needs a selected entry, which is independent of the online state.
            ButtonSendMacro.Enabled = online && (MacroListBox.Items.Count > 0);
            ButtonClearMacro.Enabled = MacroListBox.Items.Count > 0;
            ButtonSaveMacro.Enabled = MacroListBox.Items.Count > 0;
            ButtonRemoveMacro.Enabled = MacroListBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// Saves the current macro entries through the mediator wrapper to the chosen file;
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void ButtonSaveMacro_MouseUp(object sender, MouseEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Title = "Save macro";
            dialog.DefaultExt = "xml";
            dialog.Filter = "XML-Datei (*.xml)|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The list box items are converted first, so only entries of the six element types
                // reach SaveMacro.
                cWrapperFramework.m_mediator_wrapper.SaveMacro(dialog.FileName, GetMacroListFromObjectList(MacroListBox.Items));
            }
        }

        /// <summary>
        /// Replaces the macro list with the contents of the chosen file; cancelling the dialog
        /// leaves the list untouched.
        /// </summary>
        private void ButtonLoadMacro_MouseUp(object sender, MouseEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Title = "Load macro";
            dialog.DefaultExt = "xml";
            dialog.Filter = "XML-Datei (*.xml)|*.*";
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared before loading, so a load replaces entries instead of
                // appending. The null arguments do not matter because the clear handler does not
                // read them. If LoadMacro then fails, the list stays empty.
                ButtonClearMacro_MouseUp(null, null);

                List<cCommandElementBase> command_sequence = null;

                // LoadMacro fills command_sequence through the ref parameter; entries are added
                // only when it returns true.
                if(cWrapperFramework.m_mediator_wrapper.LoadMacro(dialog.FileName, ref command_sequence))
                {
                    AddCommandSequence(command_sequence);
                }

                // Buttons are refreshed here too, because AddCommandSequence skips its refresh
                // when the loaded sequence is null or empty.
                UpdateButtonStates_Macro();
            }
        }

        private void ButtonClearMacro_MouseUp(object sender, MouseEventArgs e)
        {
            MacroListBox.Items.Clear();
            UpdateButtonStates_Macro();
        }

        private void ButtonRemoveMacro_MouseUp(object sender, MouseEventArgs e)
        {
            RemoveSelectedCommand();
        }

        /// <summary>
        /// Sends every macro entry in list order. Sequences longer than 32 entries first show a
        /// Yes/No warning, and answering No cancels the send. For example, 33 entries prompt, while
        /// exactly 32 are sent without asking.
        /// </summary>
        private void ButtonSendMacro_MouseUp(object sender, MouseEventArgs e)
        {
            List<cCommandElementBase> command_sequence = GetMacroListFromObjectList(MacroListBox.Items);

            if(command_sequence.Count > 32)
            {
                if (SupportLibrary.MessageBox.cMessageBox.Show(@"The command sequence contains more than 32 commands. The command sequence will be splitted in blocks of 32 and transmitted sequentially. The timing between such blocks can be longer than expected." + "\r\n\r\n" + "Do you want to proceed?", @"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            SendCommandSequence(command_sequence);
        }

        private void MacroListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtonStates_Macro();
        }

        /// <summary>
        /// Appends each non-null command to the list box after switching it to the MACRO_LIST
        /// string mode. A null or empty sequence changes nothing and also skips the button refresh.
        /// </summary>
        private void AddCommandSequence(List<cCommandElementBase> command_sequence)
        {
            if (command_sequence is not null)
            {
                if (command_sequence.Count > 0)
                {
                    foreach (var command in command_sequence)
                    {
                        if (command is not null)
                        {
                            command.SetStringMode(cCommandElementBase.eCommandStringMode.MACRO_LIST); // Force setting for correct mode to show in macro list
                            MacroListBox.Items.Add(command);
                        }
                    }

                    UpdateButtonStates_Macro();
                }
            }
        }

        /// <summary>
        /// Removes the selected entry and keeps a selection at the same position, or at the
        /// previous one when the last entry was removed. Example: three entries, removing index 2
        /// leaves two and selects index 1. Removing the only entry gives index -1, which clears the
        /// selection. With nothing selected, nothing is removed and the index stays -1.
        /// </summary>
        private void RemoveSelectedCommand()
        {
            int index = MacroListBox.SelectedIndex;

            if ((index >= 0) && (index < MacroListBox.Items.Count))
            {
                MacroListBox.Items.RemoveAt(index);
            }

            // After a removal at the end, the old index equals the new count, so it steps back one
            // to stay within range.
            if (index >= MacroListBox.Items.Count)
            {
                index--;
            }

            MacroListBox.SelectedIndex = index;
            // The remove button's state depends on the selection, so it is refreshed after the
            // selection moves.
            UpdateButtonStates_Macro();
        }

        /// <summary>
        /// Passes the whole sequence to the mediator wrapper in one call; a null or empty sequence
        /// makes no call at all.
        /// </summary>
        private void SendCommandSequence(List<cCommandElementBase> command_sequence)
        {
            if (command_sequence is not null)
            {
                if (command_sequence.Count > 0)
                {
                    cWrapperFramework.m_mediator_wrapper.SendCommandSequence(command_sequence);
                }
            }
        }

        #endregion Macro handling

        /// <summary>
        /// Disposes the components container only during an explicit dispose, then lets the base
        /// control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
