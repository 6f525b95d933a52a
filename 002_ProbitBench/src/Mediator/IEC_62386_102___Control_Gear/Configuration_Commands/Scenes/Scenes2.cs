using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Scenes
{
    public partial class Scenes2 : UserControl
    {
        // *************************************************************************
        public Scenes2()
        {
            InitializeComponent();
            // Hook onto the copvered availablity events.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
            // Copies the field into the box so the display shows the value that will actually be
            // sent.
            tf_DTR_Store_Scene.Text = m_dtr_save_scene.ToString();
        }

        // *************************************************************************
        /// <summary>
        /// event handler for enable_all
        /// </summary>
        /// <param name="enable"></param>
        private void enable_all_controls(bool enable)
        {
            Enabled = enable;
        }

        // ************************************************************************
        /// <summary>
        /// Chnage the control to check the box usere source
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_DTR_Save_Scene_ValueChanged(object sender, EventArgs e)
        {
            // The value box is editable only while the checkbox is ticked; unticked, the store
            // command is sent without setting the register first.
            tf_DTR_Store_Scene.Enabled = cb_DTR_Save_Scene.Checked;
        }

        // ************************************************************************
        /// <summary>
        /// this function update the dtr like ss others
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tf_DTR_Store_Scene_Leave(object sender, EventArgs e)
        {
            cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.STORE_DTR_AS_SCENE_0,
                                              ref m_dtr_save_scene, sender);
        }

        /// <summary>
        /// Starts at 255 to match the text box's initial "255"; the constructor writes it back so
        /// the two agree.
        /// </summary>
        byte m_dtr_save_scene = 255;

        /// <summary>
        /// Wired to both Click and DoubleClick, so a double click may send the command more than
        /// once.
        /// </summary>
        private void b_Store_Scene_Click(object sender, EventArgs e)
        {
            try
            {
                SkinDesign.PelvoLia.Button.cButton o_button = (SkinDesign.PelvoLia.Button.cButton)sender;

                /// select the sgement and send the command 
                ushort command_number = (ushort)ProbitConstants.DALI.Constants.eDaliCommand.STORE_DTR_AS_SCENE_0;
                // Scene number comes from the button caption, so each button's Text must be
                // exactly its digit "0".."15"; the enum is assumed to hold the sixteen scene
                // commands in order. Scene 12 gives STORE_DTR_AS_SCENE_0 + 12. A non-numeric
                // caption throws here and the catch drops the click silently.
                command_number += (ushort)Convert.ToUInt16(o_button.Text);
                // The current m_dtr_save_scene is used, which only changes when the text box is
                // left or Return is pressed, so an edit still being typed is not sent.
                command_with_dtr(cb_DTR_Save_Scene.Checked, m_dtr_save_scene,
                                (ProbitConstants.DALI.Constants.eDaliCommand)command_number);


            }
            catch
            {
                /// error
            }
        }

        private void b_remove_scene_Click(object sender, EventArgs e)
        {
            try
            {
                SkinDesign.PelvoLia.Button.cButton o_button = (SkinDesign.PelvoLia.Button.cButton)sender;

                /// select the sgement and send the command 
                ushort command_number = (ushort)ProbitConstants.DALI.Constants.eDaliCommand.REMOVE_FROM_SCENE_0;
                // Same caption-to-offset rule as storing: removing scene 7 sends
                // REMOVE_FROM_SCENE_0 + 7.
                command_number += (ushort)Convert.ToUInt16(o_button.Text);
                cMR.send_dali_command(command_number);
            }
            catch
            {
                // erro
            }
        }

        // ************************************************************************
        /// <summary>
        /// a fuction to send the command and its dtr.
        /// </summary>
        /// <param name="send_dtr"></param>
        /// <param name="dtr_value"></param>
        /// <param name="command_number"></param>
        private void command_with_dtr(bool send_dtr, byte dtr_value ,ProbitConstants.DALI.Constants.eDaliCommand command_number)
        {
            // When the box is checked, SET_DTR_0 is queued before the scene command so the
            // register holds the value when the store runs; both go out in one list to keep that
            // order.
            System.Collections.Generic.List<cDaliCommand> cmd_list = new System.Collections.Generic.List<cDaliCommand>();

            // check the dtr button is checked?
            if (send_dtr == true)
            {
                // First set the DTR to the given value.
                // address type and number are null
                cmd_list.Add(new cDaliCommand((ProbitConstants.DALI.Constants.eDaliCommand)ProbitConstants.DALI.Constants.eDaliCommand.SET_DTR_0,
                                          dtr_value, null, null));
            }

            // send the command
            cmd_list.Add(new cDaliCommand(command_number));

            // send all the commads in list.
            cMR.send_dali_command_list(cmd_list);
        }

        /// <summary>
        /// Return validates immediately so the value can be committed without moving focus away.
        /// </summary>
        private void tf_DTR_Store_Scene_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cMR.validate_dali_command_textbox(ProbitConstants.DALI.Constants.eDaliCommand.STORE_DTR_AS_SCENE_0_EXT,
                                                   ref m_dtr_save_scene, sender);
            }
        }
    }
}
