/*
 * Lets the user set and send four one-byte DALI parameters: three data transfer registers and an
 * enabled device type. Each text box feeds a private byte field through
 * cMR.validate_dali_command_textbox, which runs when the box loses focus or Enter is pressed. Each
 * button then sends its command with that field's current value. The send handlers read only the
 * fields and never the text, so an edited value goes out only after that check has run. The whole
 * control enables or disables itself through the cMR.m_enable_all_controls callback.
 */
using System;
using System.Windows.Forms;
using ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Special_Commands.DTR
{
    public partial class DTR : UserControl
    {

        #region Properties

        /// <summary>
        /// These start at 0xFF (255), which matches the designer text; the constructor writes them
        /// into the boxes.
        /// </summary>
        private byte m_dtr_value = 0xFF;
        private byte m_dtr1_value = 0xFF;
        private byte m_dtr2_value = 0xFF;
        /// <summary>
        /// Not initialised, so it starts at 0, and the constructor replaces the designer's "255" in
        /// its box with "0".
        /// </summary>
        private Byte m_device_type;

        #endregion

        #region Konstruktor

        public DTR()
        {
            InitializeComponent();

            // Subscribes so that calls through cMR.m_enable_all_controls reach enable_all_controls
            // below and switch this whole control on or off.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);

            // Overwrites the designer text so that each box shows the value its button would
            // actually send.
            this.tf_DTR_Value.Text = m_dtr_value.ToString();
            this.tf_DTR1_Value.Text = m_dtr1_value.ToString();
            this.tf_DTR2_Value.Text = m_dtr2_value.ToString();

            this.tf_Enable_Device_Type.Text = m_device_type.ToString();
        }

        #endregion

        #region Methoden

        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }

        /// <summary>
        /// The designer also wires this to DoubleClick. It sends the stored field, not whatever is
        /// typed in the box.
        /// </summary>
        private void b_DTR_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.SETDTR, m_dtr_value);
        }

        private void b_DTR1_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.SETDTR1, m_dtr1_value);
        }

        private void b_DTR2_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.SETDTR2, m_dtr2_value);
        }

        private void b_Enable_Device_Type_Click(object sender, EventArgs e)
        {
            cMR.send_dali_command(Constants.eDaliCommand.ENABLEDEVICETYPE, m_device_type);
        }

        #endregion

        #region Events für TextBoxen

        private void tf_DTR_Value_Leave(object sender, EventArgs e)
        {
            // Passes the field by ref so the helper can update it from the box given as sender;
            // the command tells the helper which parameter is being checked.
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.SETDTR, ref m_dtr_value, sender);
        }

        private void tf_DTR1_Value_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.SETDTR1, ref m_dtr1_value, sender);
        }

        private void tf_DTR2_Value_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.SETDTR2, ref m_dtr2_value, sender);
        }

        private void tf_Enable_Device_Type_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(Constants.eDaliCommand.ENABLEDEVICETYPE, ref m_device_type, sender);
        }

        #endregion

        #region Leavebox Enter Taste Events

        private void tf_DTR_Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter runs the same check as leaving the box, so a value can be applied without
            // moving focus.
            if (e.KeyCode == Keys.Return)
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.SETDTR, ref m_dtr_value, sender);
        }

        private void tf_DTR1_Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.SETDTR1, ref m_dtr1_value, sender);
        }

        private void tf_DTR2_Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.SETDTR2, ref m_dtr2_value, sender);
        }

        private void tf_Enable_Device_Type_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cMR.validate_dali_command_textbox(Constants.eDaliCommand.ENABLEDEVICETYPE, ref m_device_type, sender);
        }

        #endregion
    }
}
