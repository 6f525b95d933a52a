/*
 * Panel for sending configuration commands to DALI control gear, each of which stores a value the
 * user enters. Each value lives in a byte field that starts at a default, is shown in a text box
 * or dropdown, and is updated when the user edits it. A checkbox next to each input enables that
 * input and decides whether its value is sent. Pressing a store button builds a short command list
 * and hands it to cMR, which also handles validation and can enable or disable the whole panel.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;


using ProbitConstants.DALI;
using SkinDesign.PelvoLia.CheckBox;

using eDaliCommand = ProbitConstants.DALI.Constants.eDaliCommand;

namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.General {
    public partial class General2 : UserControl {
        /// <summary>
        /// Working values, one per input. Each is sent as the DTR value before its store command
        /// when that row's checkbox is ticked.
        /// </summary>
        byte m_dtr_max_level = 254;
        byte m_dtr_min_level = 1;
        byte m_dtr_fade_time = 0;
        byte m_dtr_system_failure_level = 254;
        byte m_dtr_power_on_level = 254;
        /// <summary>
        /// Fade rate is kept as the rate code itself (1 to 15), not as the dropdown index, because
        /// the list starts at "1 (358 /s)".
        /// </summary>
        byte m_dtr_fade_rate = 7;
        byte m_dtr_short_address = 1;

        #region // Generic Stuff
        public General2() {
            InitializeComponent();

            // Lets cMR enable or disable this whole panel through the shared delegate, without
            // reaching into its controls.
            cMR.m_enable_all_controls += new dEnableAllControls( this.enable_all_controls );

            // Replaces the "255" text set in the designer with the field defaults, so the text
            // boxes and the fields match before any edit.
            tf_DTR_Max_Level.Text = m_dtr_max_level.ToString();
            tf_DTR_Min_Level.Text = m_dtr_min_level.ToString();
            tf_DTR_System_Failure_Level.Text = m_dtr_system_failure_level.ToString();
            tf_DTR_Power_On_Level.Text = m_dtr_power_on_level.ToString();
            tf_DTR_Short_Address.Text = m_dtr_short_address.ToString();

            // Fade time codes start at 0, so the index equals the code. Fade rate is shifted down
            // by one: the default 7 becomes index 6, the "7 (44.7 /s)" item. Setting SelectedIndex
            // raises SelectedIndexChanged, which writes the same value back.
            dd_DTR_Fade_Time.SelectedIndex = m_dtr_fade_time;
            dd_DTR_Fade_Rate.SelectedIndex = m_dtr_fade_rate - 1;
        }

        /// <summary>
        /// Subscribed to cMR in the constructor. It changes only this panel's Enabled state.
        /// </summary>
        private void enable_all_controls(bool enable) {
            this.Enabled = enable;
        }
        #endregion

        #region // "UI Controls Enabled" CHeckboxes
        /// <summary>
        /// Each checkbox handler enables or disables only its own input. The matching field keeps
        /// its last value either way, and the store button reads the same Checked flag to decide
        /// whether to send it.
        /// </summary>
        private void cb_DTR_Max_Level_ValueChanged(object sender, EventArgs e) {
            tf_DTR_Max_Level.Enabled = cb_DTR_Max_Level.Checked;
        }

        private void cb_DTR_Min_level_ValueChanged(object sender, EventArgs e) {
            tf_DTR_Min_Level.Enabled = cb_DTR_Min_Level.Checked;
        }

        private void cb_DTR_System_Failure_Level_ValueChanged(object sender, EventArgs e) {
            tf_DTR_System_Failure_Level.Enabled = cb_DTR_System_Failure_Level.Checked;
        }

        private void cb_DTR_Power_On_Level_ValueChanged(object sender, EventArgs e) {
            tf_DTR_Power_On_Level.Enabled = cb_DTR_Power_On_Level.Checked;
        }

        private void cb_DTR_Short_Address_ValueChanged(object sender, EventArgs e) {
            tf_DTR_Short_Address.Enabled = cb_DTR_Short_Address.Checked;
        }

        private void cb_DTR_Fade_Time_ValueChanged(object sender, EventArgs e) {
            dd_DTR_Fade_Time.Enabled = cb_DTR_Fade_Time.Checked;
        }

        private void cb_DTR_Fade_Rate_ValueChanged(object sender, EventArgs e) {
            dd_DTR_Fade_Rate.Enabled = cb_DTR_Fade_Rate.Checked;
        }
        #endregion

        #region // Text Fields "Leave" Event
        /// <summary>
        /// Each field is checked when focus leaves its box. The enum member passed differs per
        /// field and is simply forwarded to cMR.
        /// </summary>
        private void tf_DTR_Max_Level_Leave(object sender, EventArgs e) {
            validate_dali_command_textbox( eDaliCommand.DTR, ref m_dtr_max_level, sender );
        }

        private void tf_DTR_Min_Level_Leave(object sender, EventArgs e) {
            validate_dali_command_textbox( eDaliCommand.DTR1, ref m_dtr_min_level, sender );
        }

        private void tf_DTR_System_Failure_Level_Leave(object sender, EventArgs e) {
            validate_dali_command_textbox( eDaliCommand.DTR2, ref m_dtr_system_failure_level, sender );
        }

        private void tf_DTR_Power_On_Level_Leave(object sender, EventArgs e) {
            validate_dali_command_textbox( eDaliCommand.DTR3, ref m_dtr_power_on_level, sender );
        }

        private void tf_DTR_Short_Address_Leave(object sender, EventArgs e) {
            validate_dali_command_textbox( eDaliCommand.NA_DTR, ref m_dtr_short_address, sender );
        }
        #endregion

        #region // Text Fields "PreviewKeyDown" Event
        /// <summary>
        /// Return also triggers the check, so a value can be confirmed without moving focus. Other
        /// keys are ignored.
        /// </summary>
        private void tf_DTR_Max_Level_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                validate_dali_command_textbox( eDaliCommand.DTR, ref m_dtr_max_level, sender );
            }
        }

        private void tf_DTR_Min_Level_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                validate_dali_command_textbox( eDaliCommand.DTR1, ref m_dtr_min_level, sender );
            }
        }

        private void tf_DTR_System_Failure_Level_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                validate_dali_command_textbox( eDaliCommand.DTR2, ref m_dtr_system_failure_level, sender );
            }
        }

        private void tf_DTR_Power_On_Level_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                validate_dali_command_textbox( eDaliCommand.DTR3, ref m_dtr_power_on_level, sender );
            }
        }

        private void tf_DTR_Short_Address_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                validate_dali_command_textbox( eDaliCommand.NA_DTR, ref m_dtr_short_address, sender );
            }
        }
        #endregion

        #region // Other Functions
        /// <summary>
        /// Passes the field by reference, so cMR can write the validated value straight into the
        /// field named by the caller.
        /// </summary>
        void validate_dali_command_textbox(eDaliCommand dali_command_number, ref byte actual_value, object sender) {
            cMR.validate_dali_command_textbox(dali_command_number, ref actual_value, sender);            
        }
        #endregion

        #region // Dropdown "SelectedIndexChanged" Events
        private void dd_DTR_Fade_Time_SelectedIndexChanged(object sender, EventArgs e) {
            // Both dropdowns are DropDownList style, so the index is always one of the listed
            // items once set.
            m_dtr_fade_time = (byte)dd_DTR_Fade_Time.SelectedIndex;
        }

        private void dd_DTR_Fade_Rate_SelectedIndexChanged(object sender, EventArgs e) {
            // Undoes the one-step shift from the constructor: index 0 gives rate code 1, and index
            // 14 gives 15.
            m_dtr_fade_rate = (byte)(dd_DTR_Fade_Rate.SelectedIndex + 1);
        }
        #endregion

        #region // "Click" Event
        private void b_Max_Level_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_Max_Level.Checked, m_dtr_max_level, eDaliCommand.STORE_DTR_AS_MAX_LEVEL);
        }

        private void b_Min_Level_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_Min_Level.Checked, m_dtr_min_level, eDaliCommand.STORE_DTR_AS_MIN_LEVEL);
        }

        private void b_System_Failure_Level_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_System_Failure_Level.Checked, m_dtr_system_failure_level, eDaliCommand.STORE_DTR_AS_SYSTEM_FAILURE_LEVEL);
        }

        private void b_Power_On_Level_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_Power_On_Level.Checked, m_dtr_power_on_level, eDaliCommand.STORE_DTR_AS_POWER_ON_LEVEL);
        }

        private void b_Short_Address_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_Short_Address.Checked, m_dtr_short_address, eDaliCommand.STORE_DTR_AS_SHORT_ADDRESS);
        }

        /// <summary>
        /// These two buttons send a single command with no value attached, whatever the checkboxes
        /// show.
        /// </summary>
        private void b_ActLevl_in_DTR_Click(object sender, EventArgs e) {
            cMR.send_dali_command(eDaliCommand.ACTUAL_LEVEL_IN_DTR);
        }

        private void b_Reset_Click(object sender, EventArgs e) {
            cMR.send_dali_command(eDaliCommand.RESET);
        }

        private void b_Fade_Time_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_Fade_Time.Checked, m_dtr_fade_time, eDaliCommand.STORE_DTR_AS_FADE_TIME);
        }

        private void b_Fade_Rate_Click(object sender, EventArgs e) {
            command_with_dtr(cb_DTR_Fade_Rate.Checked, m_dtr_fade_rate, eDaliCommand.STORE_DTR_AS_FADE_RATE);
        }

        /// <summary>
        /// With send_dtr true, the list is [DTR_as_number carrying dtr_value, command_number]. For
        /// example, Min Level with the default value gives DTR 1 and then STORE_DTR_AS_MIN_LEVEL.
        /// With send_dtr false, only command_number is sent. The order matters because the value is
        /// added before the store command that uses it.
        /// </summary>
        void command_with_dtr(bool send_dtr, byte dtr_value, eDaliCommand command_number) {
            List<cDaliCommand> commands_to_send = new List<cDaliCommand>();

            if (send_dtr) {
                commands_to_send.Add( new cDaliCommand( eDaliCommand.DTR_as_number, dtr_value ) );
            }
            commands_to_send.Add( new cDaliCommand( command_number ) );

            // Both commands go to cMR as one list, not as two separate calls.
            cMR.send_dali_command_list( commands_to_send );
        }
        #endregion

    }
}
