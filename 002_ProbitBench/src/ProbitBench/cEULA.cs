/*
 * Shows the licence text read-only, returning OK for Accept and Cancel for Decline. Setting
 * DialogResult closes the modal dialog. ShowDeclineBtn switches between the two-button layout and
 * a single wide "OK" button.
 */
using System;
using System.Windows.Forms;
using SkinDesign.PelvoLia.Form;

namespace ProbitBench
{
    /// <summary>
    /// A Dialog for the EULA
    /// </summary>
    public partial class cEULA : cForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public cEULA()
        {
            InitializeComponent();
        }
        
        private void AcceptBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void DeclineBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        public void ShowDeclineBtn(bool show)
        {
            if(show)
            {
                AcceptBtn.Text = "Accept";
                DeclineBtn.Visible = true;
                AcceptBtn.Width = DeclineBtn.Width;
            }
            else
            {// hide, change 'Accept' button to 'OK'
                AcceptBtn.Text = "OK";
                DeclineBtn.Visible = false;
                // Stretches Accept to the Decline button's right edge. With the designer layout,
                // Decline spans 363 to 463 and Accept starts at 11, so Accept becomes 452 wide.
                AcceptBtn.Width = DeclineBtn.Right - AcceptBtn.Left;
            }
        }
    }
}
