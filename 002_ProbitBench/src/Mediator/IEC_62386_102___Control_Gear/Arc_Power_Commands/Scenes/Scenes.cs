/*
 * Shows one button for each scene number from 0 to 15. Every click and double-click on them runs
 * b_Goto_Scene_Click, which turns the button's caption into an opcode and passes it to
 * cMR.send_dali_command. The cMR.m_enable_all_controls event turns the whole panel on or off.
 */
using System;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Scenes
{
    public partial class Scenes : UserControl
    {
        /// <summary> 
        /// Constructor.
        /// </summary>
        public Scenes()
        {
            InitializeComponent();
            cMR.m_enable_all_controls += enable_all_controls;
        }

        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }

        private void b_Goto_Scene_Click(object sender, EventArgs e)
        {
            const ushort m_opcode_base = 16;
            try
            {
                SkinDesign.PelvoLia.Button.cButton button = (SkinDesign.PelvoLia.Button.cButton)sender;
                UInt16 opcode = m_opcode_base;
                // The opcode is 16 plus the caption, so button "5" sends 21 and "15" sends 31. A
                // caption that isn't a number throws, and the empty catch drops it, so nothing is
                // sent.
                opcode += Convert.ToUInt16(button.Text);
                cMR.send_dali_command(opcode, null);
            }
            catch { ;}
        }
    }
}
