/*
 * Lets the user pick a KNX interface and physical address for the Falcon framework, then saves
 * them. ShowDialog fills the combo box from the framework's interface list, preselecting the
 * current setting. On OK, it writes the chosen item and the typed address back and stores the
 * settings. The test, scan and "..." buttons each read the combo box's current item, call the
 * framework and update the controls. The result indicator is blanked whenever the list or the
 * selection changes, so it only ever reflects the last test on the current item.
 */
using SkinDesign.PelvoLia.Form;
using System;
using System.Drawing;
using System.Windows.Forms;
using ProbitBench.FalconFramework;

namespace ProbitBench.Dialogs
{
    /// <summary>
    /// A Dialog for selecting a communication interface for Falcon
    /// </summary>
    public partial class cCommunicationDialog : cForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public cCommunicationDialog()
        {
            InitializeComponent();

            // Overrides the designer's black text colour with the skin's outline colour.
            TestResultButton.ForeColor = SkinDesign.cSkinDesign.PanelOutlineColor.Color;
        }

        /// <summary>
        /// Shows the dialog and stores the selected connection setting
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // Fill combo-box
            cFalconFramework.cFalconConnectionSetting connection_setting = cFalconFramework.Falcon_GetCurrentConnectionSetting();
            // ShowDialog is declared with 'new', so this setup only runs when the dialog is called
            // through a cCommunicationDialog reference, not through a Form or cForm reference.
            UpdateConnectionList(connection_setting, connection_setting.m_physical_address);

            // Shows the dlg
            DialogResult result = base.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Reset so that, with no item selected, null is passed on instead of the setting
                // loaded above.
                connection_setting = null;
                if (InterfaceSelectBox.SelectedIndex > -1)
                {
                    connection_setting = (cFalconFramework.cFalconConnectionSetting)InterfaceSelectBox.Items[InterfaceSelectBox.SelectedIndex];
                }
                if (connection_setting != null)
                {
                    // The address is written into the list item object itself before it is handed
                    // to the framework.
                    connection_setting.m_physical_address = PhysicalAddressText.Text;
                }
                // The settings are stored on the next line whether or not this call succeeds.
                if (!cFalconFramework.Falcon_SetCurrentConnectionSetting(connection_setting))
                {
                    MessageBox.Show("Storing connection setting failed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // store settings
                cFalconFramework.Falcon_StoreSettings();
            }
            return result;
        }

        /// <summary>
        /// The current selection is read before the list is rebuilt, because UpdateConnectionList
        /// clears all items.
        /// </summary>
        private void InterfaceConfigButton_Click(object sender, EventArgs e)
        {
            // Get selection in combobox
            cFalconFramework.cFalconConnectionSetting connection_setting = null;
            if (InterfaceSelectBox.SelectedIndex > -1)
            {
                connection_setting = (cFalconFramework.cFalconConnectionSetting)InterfaceSelectBox.Items[InterfaceSelectBox.SelectedIndex];
            }
            cFalconFramework.cFalconConnectionSetting return_value = cFalconFramework.Falcon_SelectKNXInterface();
            if (return_value != null)
            {
                // A non-null return selects that interface in the fresh list. A null return
                // reselects the earlier item by matching its interface setting. Either way the
                // typed physical address is kept.
                UpdateConnectionList(return_value, PhysicalAddressText.Text);
            }
            else
            {
                UpdateConnectionList(connection_setting, PhysicalAddressText.Text);
            }
        }

        /// <summary>
        /// Tests the selcted KNX interface
        /// </summary>
        private void InterfaceTestButton_Click(object sender, EventArgs e)
        {
            // Clear display
            TestResultButton.BackColor = this.BackColor;
            // The form is disabled and repainted before the test call, so the blank indicator and
            // wait cursor show while it runs and no other button can be clicked.
            TestResultButton.Text = "";
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
            this.Refresh();

            // Get selection in combobox
            cFalconFramework.cFalconConnectionSetting connection_setting = null;
            if (InterfaceSelectBox.SelectedIndex > -1)
            {
                connection_setting = (cFalconFramework.cFalconConnectionSetting)InterfaceSelectBox.Items[InterfaceSelectBox.SelectedIndex];
            }
            // Test the selcted interface
            if (cFalconFramework.Falcon_TestKNXInterface(connection_setting))
            {
                TestResultButton.BackColor = Color.LimeGreen;
                TestResultButton.Text = "OK";
            }
            else
            {
                TestResultButton.BackColor = Color.Red;
                TestResultButton.Text = "failed";
            }

            // Restores the cursor and input whichever result the test gave.
            Cursor.Current = Cursors.Arrow;
            this.Enabled = true;
            this.Refresh();
        }

        /// <summary>
        /// Updates the connection list box.
        /// </summary>
        private void UpdateConnectionList(cFalconFramework.cFalconConnectionSetting selected_setting, string physical_address)
        {
            // Clear combobox
            InterfaceSelectBox.Items.Clear();
            // With a non-empty list, the first item is the default. A later matching item
            // overrides it, and the last match wins. For example, with three interfaces and a
            // match at index 2, index_selected ends as 2. With no match it stays 0. A null or
            // empty array leaves it at -1.
            InterfaceSelectBox.Text = "";
            int index_selected = -1;
            cFalconFramework.cFalconConnectionSetting[] settings = cFalconFramework.Falcon_GetKNXInterfaces();
            if (settings != null)
            {
                // set to first interface per default
                if (settings.Length > 0) { index_selected = 0; }

                for (int i = 0; i < settings.Length; i++)
                {
                    if (selected_setting != null && settings[i].m_knx_interface_setting.Equals(selected_setting.m_knx_interface_setting)) { index_selected = i; }

                    InterfaceSelectBox.Items.Add(settings[i]);
                }
            }

            try 
            {
                // make sure index selected is inside items.count
                if (index_selected >= 0 && index_selected < InterfaceSelectBox.Items.Count)
                    InterfaceSelectBox.SelectedIndex = index_selected;
                else InterfaceSelectBox.SelectedIndex = -1;
            } catch { }

            // Blanked here as well, so a rebuild never leaves an old test result showing.
            TestResultButton.BackColor = this.BackColor;
            TestResultButton.Text = "";

            PhysicalAddressText.Text = physical_address;
            // Re-enables the scan button each time the list is rebuilt.
            PhysicalAddressScan.Enabled = true;
        }

        /// <summary>
        /// A different interface makes the previous test result meaningless, so it is cleared.
        /// </summary>
        private void InterfaceSelectBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            TestResultButton.BackColor = this.BackColor;
            TestResultButton.Text = "";
        }

        private void cCommunicationDialog_Shown(object sender, EventArgs e)
        {
            this.InterfaceSelectBox.Focus();
        }

        private void PhysicalAddressScan_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
            this.Refresh();

            // The text box is cleared first, so an empty or null scan result leaves it blank.
            // Otherwise only the first address found is used.
            PhysicalAddressText.Clear();

            // Get selection in combobox
            cFalconFramework.cFalconConnectionSetting connection_setting = null;
            if (InterfaceSelectBox.SelectedIndex > -1)
            {
                connection_setting = (cFalconFramework.cFalconConnectionSetting)InterfaceSelectBox.Items[InterfaceSelectBox.SelectedIndex];
            }
            // Scan the bus using the selected interface
            string[] addresses = cFalconFramework.Falcon_ScanKNXBus(connection_setting);

            if (addresses != null && addresses.Length > 0)
            {
                PhysicalAddressText.Text = addresses[0];
            }

            Cursor.Current = Cursors.Arrow;
            this.Enabled = true;
            this.Refresh();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Sets the result that ShowDialog checks before saving the selection.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
