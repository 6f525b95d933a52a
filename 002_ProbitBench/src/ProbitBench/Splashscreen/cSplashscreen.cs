using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using SkinDesign;
using SupportLibrary.MessageBox;
using SupportLibrary.Threading;
using ProbitAPI;
using ProbitAPI.Global;
using System.Drawing;
using SupportLibrary.File;
using ProbitBench.ProbitFramework;

namespace ProbitBench.Splashscreen {
    /// <summary>
    /// The probit splash screen shown at application start
    /// Basing on the underlying probit API different probit devices are shown whereby not all might be connectable
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    internal partial class cSplashscreen : Form {

        #region Constants
        private const string SCANNING_TEXT = "Scanning...";
        private const string RESCAN_TEXT = "Rescan";
        #endregion

        #region Variables
        
        private EventHandler m_control_skin_changed_handler;

        public cProbitConnectionInfo m_selected_probit = null;
        public bool m_supported_framework = false;
        public bool m_show_quit = true;
        public bool m_show_profile = true;
        private string m_supported_text;
        private string m_not_supported_text;
        private Thread m_scan_thread = null;
        public List<cProbitConnectionInfo> m_probit_device_list = new List<cProbitConnectionInfo>();
        private string m_auto_connect_comport = null;
        private string m_preselect_profile = null;
        private Point m_reference_mouse_down_pos;
        #endregion

        /// <summary>
        /// state initialization #1 for splashscreen
        /// </summary>
        /// <param name="supported_text">cached text for rendering when framework is supported</param>
        /// <param name="not_supported_text">cached text for rendering when framework is not supported</param>
        public cSplashscreen(string supported_text, string not_supported_text) {
            InitializeComponent();
            this.InitDrawing();

            // Reduces flicker when the custom drawn controls repaint over the background image.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.m_supported_text = supported_text;
            this.m_not_supported_text = not_supported_text;

            this.m_control_skin_changed_handler = new EventHandler(this.Control_SkinChanged);
            cSkinDesign.AddSkinChangeCallback(this.m_control_skin_changed_handler);
            this.Disposed += new EventHandler(OnDispose);
        }

        /// <summary>
        /// The callback is unregistered so that the skin registry stops calling into this form once
        /// it is disposed.
        /// </summary>
        private void OnDispose(object sender, EventArgs e) {
            if (this.m_control_skin_changed_handler != null) {
                cSkinDesign.RemoveSkinChangeCallback(this.m_control_skin_changed_handler);
            }
            this.m_control_skin_changed_handler = null;
        }

        /// <summary>
        /// Executed when the quit button is clicked, which means no device is selected (m_selected_probit=null) and the application will end
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000")]
        private void QuitBtn_Click(object sender, EventArgs e) {
            // The scan thread is stopped and joined before closing, so it does not call back into
            // a form that is going away.
            if (this.m_scan_thread != null) {
                try {
                    this.m_scan_thread.Abort();
                } catch { // Intentionally left empty.
                }
                try {
                    this.m_scan_thread.Join();
                } catch { // Intentionally left empty.
                }
                // Cleared so that a later rescan does not try to abort a finished thread.
                this.m_scan_thread = null;
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Executed when the connect button is clicked, which means the selected device from the list will be used for connection
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void ConnectBtn_Click(object sender, EventArgs e) {
            // Connect is enabled only for a connectable entry, so the selected item here is one
            // that IsConnectable approved.
            this.m_selected_probit = (cProbitConnectionInfo)this.ProbitListBox.SelectedItem;
            this.StoreAndSelectProfileList();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Executed when the rescan button is clicked, executes scanning for devices
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000")]
        private void RescanBtn_Click(object sender, EventArgs e) {
            // The list and selection are cleared first because the scan thread refills
            // m_probit_device_list from empty. Connect stays disabled until a connectable device
            // is selected again.
            this.ProbitListBox.Items.Clear();
            this.ProbitListBox.SelectedIndex = -1;
            this.ProbitListBox.Text = "";
            this.m_probit_device_list.Clear();
            this.ConnectBtn.Enabled = false;

            // Without a supported framework, the list is only cleared and no scan starts.
            if (this.m_supported_framework) {
                this.RescanBtn.ShowProgressAnimation = true;
                this.RescanBtn.Text = SCANNING_TEXT;
                this.ProbitListBox.Enabled = false;
                this.RescanBtn.Enabled = false;
                this.ContinueBtn.Enabled = false;
                this.ScanForColourBox.Enabled = false;

                // Any previous scan is stopped before a new one starts, so two threads never fill
                // the same device list.
                if (this.m_scan_thread != null) {
                    try {
                        this.m_scan_thread.Abort();
                        this.m_scan_thread.Join();
                    } catch { // Intentionally left empty.
                    }
                    this.m_scan_thread = null;
                }

                this.m_scan_thread = cThread.Create(new ThreadStart(this.ScanningThread), true, null, "Scanning thread", true);
                this.m_scan_thread.Start();
            }
        }

        /// <summary>
        /// Internally used thread function which calls the probit devcie scanning, which blocks until execution was finished
        /// </summary>
        private void ScanningThread() {
            // Blocks until the scan is done and fills the shared device list from this worker
            // thread. The UI reads the list only after the Invoke below.
            cProbitFramework.Probit_GetList(this.m_probit_device_list, null, true);

            MeasurementFramework.cMeasurementFramework.Measurement_UpdateDeviceList(true, cGlobalProperties.SCAN_FOR_COLOUR);
            if (cGlobalProperties.SCAN_FOR_COLOUR) {
                // A colour meter found by the scan is connected; one already connected stays.
                MeasurementFramework.cMeasurementFramework.ColourMeasurement_ConnectToDevice();
            }

            try {
                // Invoke moves the result handling onto the UI thread. It throws if the form's
                // handle is already gone, for example after quitting during a scan, and that case
                // is ignored.
                this.Invoke(new EventHandler(this.ScanInvoke));
            } catch { // Intentionally left empty.
            }
        }

        /// <summary>
        /// Event handler for finishing the scanning, which will be executed from the UI threading context
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void ScanInvoke(object sender, EventArgs e) {
            // The dialog may already be closed by the time the scan finishes. In that case the
            // list and buttons are left alone.
            if (this.Visible) {
                // Preselects the first connectable device. If none is connectable, -1 clears the
                // selection, which keeps Connect disabled.
                int selected_index = -1;
                foreach (cProbitConnectionInfo probit_device in this.m_probit_device_list) {
                    this.ProbitListBox.Items.Add(probit_device);
                    if ((selected_index < 0) && (probit_device.IsConnectable)) {
                        selected_index = this.ProbitListBox.Items.Count - 1;
                    }
                }

                // The auto-connect value is either a device type keyword or a literal port name.
                // In both cases the first connectable match wins. Without a match, the first
                // connectable device chosen above stays selected and nothing connects.
                bool do_auto_connect = false;
                if (this.m_auto_connect_comport != null) {
                    if ((this.m_auto_connect_comport == "PBL") ||
                        (this.m_auto_connect_comport == "PBL2") ||
                        (this.m_auto_connect_comport == "PBG") ||
                        (this.m_auto_connect_comport == "PBD") ||
                        (this.m_auto_connect_comport == "PBS") ||
                        (this.m_auto_connect_comport == "PBSite") ||
                        (this.m_auto_connect_comport == "PBDongle")) {
                        Defines.eHardwareDeviceType selected_probit_type = Defines.eHardwareDeviceType.Undefined;
                        if (this.m_auto_connect_comport == "PBL") {
                            selected_probit_type = Defines.eHardwareDeviceType.Lamp;
                        }
                        if (this.m_auto_connect_comport == "PBG") {
                            selected_probit_type = Defines.eHardwareDeviceType.Generator;
                        }
                        if (this.m_auto_connect_comport == "PBD") {
                            selected_probit_type = Defines.eHardwareDeviceType.DC;
                        }
                        if (this.m_auto_connect_comport == "PBS") {
                            selected_probit_type = Defines.eHardwareDeviceType.Socket;
                        }
                        if (this.m_auto_connect_comport == "PBL2") {
                            selected_probit_type = Defines.eHardwareDeviceType.Lamp2;
                        }
                        if (this.m_auto_connect_comport == "PBSite") {
                            selected_probit_type = Defines.eHardwareDeviceType.Site;
                        }
                        if (this.m_auto_connect_comport == "PBDongle") {
                            selected_probit_type = Defines.eHardwareDeviceType.Dongle;
                        }
                        for (int i = 0; i < this.ProbitListBox.Items.Count; ++i) {
                            cProbitConnectionInfo pci = (cProbitConnectionInfo)this.ProbitListBox.Items[i];
                            if ((selected_probit_type == pci.m_device_type) && (pci.IsConnectable)) {
                                selected_index = i;
                                do_auto_connect = true;
                                break;
                            }
                        }
                    } else { // we expect explicit com port names in the section from now on
                        for (int i = 0; i < this.ProbitListBox.Items.Count; ++i) {
                            cProbitConnectionInfo pci = (cProbitConnectionInfo)this.ProbitListBox.Items[i];
                            if ((this.m_auto_connect_comport == pci.m_device_comport_name) && (pci.IsConnectable)) {
                                selected_index = i;
                                do_auto_connect = true;
                                break;
                            }
                        }
                    }
                }

                // Setting the index raises SelectedIndexChanged, and that handler is what enables
                // Connect for a connectable entry.
                this.ProbitListBox.SelectedIndex = selected_index;
                this.ProbitListBox.Enabled = true;
                this.RescanBtn.Enabled = true;
                this.RescanBtn.Text = RESCAN_TEXT;
                this.ContinueBtn.Enabled = true;
                this.ScanForColourBox.Enabled = true;
                this.RescanBtn.ShowProgressAnimation = false;

                // Runs only after the controls are restored, so closing the dialog through the
                // connect path sees the final list state.
                if (do_auto_connect) {
                    this.ConnectBtn_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Executed when the continue button is clicked, which means no device is selected (m_selected_probit=null) and the application will continue
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void ContinueBtn_Click(object sender, EventArgs e) {
            // A null device together with OK tells the caller to continue offline, as opposed to
            // Cancel from Quit.
            this.m_selected_probit = null;
            this.StoreAndSelectProfileList();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Standard form event for the form load operation, initialization
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void cSplashscreen_Load(object sender, EventArgs e) {
            // On the runtime this tool targets, the major version reported here is at least 2, so
            // the scanning controls are enabled.
            this.m_supported_framework = (Environment.Version.Major >= 2);
            this.ProbitListBox.Enabled = this.m_supported_framework;
            this.RescanBtn.Enabled = this.m_supported_framework;
            this.RescanBtn.ShowProgressAnimation = false;
            this.ConnectBtn.Enabled = false;
            this.ContinueBtn.Enabled = this.m_supported_framework;
            this.InfoBox.Visible = true;

            if (this.m_supported_framework) {
                this.InfoBox.Text = this.m_supported_text;
            } else {
                this.InfoBox.Text = this.m_not_supported_text;
            }

            this.QuitBtn.Visible = m_show_quit;

            this.CreateProfileBtn.Visible = this.m_show_profile;
            this.DuplicateProfileBtn.Visible = this.m_show_profile;
            this.RemoveProfileBtn.Visible = this.m_show_profile;
            this.ProfileBox.Visible = this.m_show_profile;

            // The profiles are loaded before scanning may auto-connect or continue offline,
            // because both of those paths store the profile selection.
            this.LoadAndUpdateProfileList();

            bool colorMeterApi = MeasurementFramework.cMeasurementFramework.ColoureMeasurement_IsAPIAvailable();
            // Copies the stored setting into the check box. This can raise ValueChanged, which the
            // handler below ignores when nothing changed.
            this.ScanForColourBox.Checked = cGlobalProperties.SCAN_FOR_COLOUR;
            this.ScanForColourLbl.Visible = colorMeterApi;
            this.ScanForColourBox.Visible = colorMeterApi;

            if (this.m_supported_framework) {
                // "offline" skips scanning entirely and closes at once with no device selected.
                if (this.m_auto_connect_comport == "offline") {
                    this.ContinueBtn_Click(null, null); // Execute an automatic click.
                } else {
                    // A normal start scans right away, and the scan result decides whether to
                    // auto-connect.
                    this.RescanBtn_Click(null, null); // Execute an automatic click.
                }
            }
        }

        /// <summary>
        /// Event triggered if the probit connection information combo box selected index has changed and takes care about enabling the connect button
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void ProbitListBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.ProbitListBox.SelectedIndex >= 0) {
                this.ConnectBtn.Enabled = ((cProbitConnectionInfo)this.ProbitListBox.Items[this.ProbitListBox.SelectedIndex]).IsConnectable;
            } else {
                this.ConnectBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Overloaded dialog box open function, which additionally allows to request automatic connection to a probit device and pre-select a profile set
        /// </summary>
        /// <param name="auto_connect_comport">For explicit lookups use here the com port name for initiating an automatic connection to it. As alternative one can also simply the probit device type in it, by passing PBL, PBD, PBG, PBS, PBL2, PBSite or PBDongle. To avoid automatic connection, use null as parameter. Furthermore one can also initiate a passing of information without connection by setting offline as value</param>
        /// <param name="preselect_profile">In this parameter an explicit profile set name can be passed which will be preselected</param>
        /// <returns>OK if a device was selected or the application continues offline, Cancel if quit was requested</returns>
        public DialogResult ShowDialogAutoConnect(string auto_connect_comport, string preselect_profile) {
            this.m_auto_connect_comport = auto_connect_comport;
            this.m_preselect_profile = preselect_profile;
            return this.ShowDialog();
        }

        /// <summary>
        /// Internal function for preselecting a given profile set
        /// </summary>
        private void PreselectProfile() {
            if (this.m_preselect_profile != null) {
                int index = -1;
                for (int i = 0; i < cGlobalProperties.AVAILABLE_USER_PROFILES.Count; ++i) {
                    if (this.m_preselect_profile == cGlobalProperties.AVAILABLE_USER_PROFILES[i]) {
                        index = i;
                        break;
                    }
                }
                // A name that is not found leaves index at -1, and -1 + 1 = 0 selects "Default". A
                // found profile i lands at combo index i + 1.
                this.ProfileBox.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// Event handler for update profile set function which refreshes the profile set combo box list, by default it keeps track about the selection
        /// </summary>
        /// <param name="prefered_last_selected_index">Pass here non-null-value to use a specific index of the combo box for the updated list and not the original one</param>
        private void UpdateProfileList(int? prefered_last_selected_index) {
            int selected_index = this.ProfileBox.SelectedIndex;
            if (prefered_last_selected_index != null) {
                selected_index = (int)prefered_last_selected_index;
            }
            this.ProfileBox.Items.Clear();
            this.ProfileBox.Items.Add("Default"); // index 0
            this.ProfileBox.Items.AddRange(cGlobalProperties.AVAILABLE_USER_PROFILES.ToArray()); // index 1..
            // A negative index, such as -1 from an empty combo, falls back to "Default".
            if (selected_index < 0) {
                selected_index = 0;
            }

            // Clamps to the last entry when the requested index is past the end. With 3 user
            // profiles there are 4 items, so a request for 7 selects index 3.
            if (selected_index < this.ProfileBox.Items.Count) {
                this.ProfileBox.SelectedIndex = selected_index;
            } else {
                this.ProfileBox.SelectedIndex = this.ProfileBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Internal function which triggers the loading of the profile set list from the persistent memory and updates the UI list
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000")]
        private void LoadAndUpdateProfileList() {

            // by default take over the default profile set
            cProfileSetting.LoadDefaultSetting();
            cProfileSetting.LoadSetting(cGlobalApplication.PROFILE_CONFIG_FILE);
            // Combo index 0 is always "Default", so the stored profile index is shifted by one. A
            // stored -1 (no user profile) becomes 0, and a stored 2 becomes combo index 3.
            this.UpdateProfileList(cGlobalProperties.LAST_SELECTED_PROFILE + 1); // index Default = 0 -> no profile list entry is not longer existing

            this.PreselectProfile();

            // A profile path is configured but cannot be reached, so the user is warned before
            // local storage is used.
            if (cGlobalProperties.IsProfileConfigurationPathValid() && !cGlobalProperties.IsProfileConfigurationPathValidAndExist(true)) {
                cMessageBox.Show("Profile configuration path seems not to be accessible. Local path will be used.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Internal function which stores the profile set list onto the persistent memory and sets the UI list to correct values via reloading of it
        /// </summary>
        private void StoreAndSelectProfileList() {
            this.StoreProfileList();
            // Any index outside the user profile list, including the -1 for "Default", means no
            // user profile, so an empty name is stored.
            if ((cGlobalProperties.LAST_SELECTED_PROFILE < 0) || (cGlobalProperties.LAST_SELECTED_PROFILE >= cGlobalProperties.AVAILABLE_USER_PROFILES.Count)) {
                cGlobalProperties.SELECTED_PROFILE = "";
            } else {
                cGlobalProperties.SELECTED_PROFILE = cGlobalProperties.AVAILABLE_USER_PROFILES[cGlobalProperties.LAST_SELECTED_PROFILE];
            }
        }

        /// <summary>
        /// Internal function which stores the profile set list onto the persistent memory
        /// </summary>
        private void StoreProfileList() {
            // Maps the combo index back to a user profile index. "Default" at 0 becomes -1, and an
            // empty combo (-1) becomes -2.
            int selected_index = this.ProfileBox.SelectedIndex - 1;
            if ((selected_index < 0) && (selected_index >= cGlobalProperties.AVAILABLE_USER_PROFILES.Count)) {
                selected_index = -1;
            }
            cGlobalProperties.LAST_SELECTED_PROFILE = selected_index;
            cProfileSetting.StoreSetting(cGlobalApplication.PROFILE_CONFIG_FILE);
        }

        /// <summary>
        /// Executed when the create profile button is clicked, executes dialog for entering a name of new profile and allow to create a this kind of new profile
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void CreateProfileBtn_Click(object sender, EventArgs e) {
            string profile_name = "";
            // Cancelling the input dialog leaves the profiles unchanged.
            if (cMessageBox.ShowInput("Enter new profile name", "Create profile", ref profile_name) == DialogResult.OK) {
                profile_name = profile_name.Trim();
                // Normalising can remove every character, so the empty check comes after this
                // step.
                profile_name = cFile.NormalizeFilename(profile_name);
                if (profile_name == "") {
                    cMessageBox.Show("Invalid profile name entered.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // "Default" is reserved because it always occupies combo index 0 and is not part
                // of the user profile list.
                if (profile_name == "Default") {
                    cMessageBox.Show("Profile already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                for (int i = 0; i < cGlobalProperties.AVAILABLE_USER_PROFILES.Count; ++i) {
                    if (profile_name == cGlobalProperties.AVAILABLE_USER_PROFILES[i]) {
                        cMessageBox.Show("Profile already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                cGlobalProperties.AVAILABLE_USER_PROFILES.Add(profile_name);
                // After Add, Count equals the combo index of the new entry, because "Default"
                // shifts every user profile by one. Going from 2 profiles to 3 gives Count 3,
                // which is the new, last item.
                this.UpdateProfileList(cGlobalProperties.AVAILABLE_USER_PROFILES.Count); // index Default = 0 -> so index 1 will be the new entry
                this.StoreProfileList();
            }
        }

        /// <summary>
        /// Executed when the duplicate profile button is clicked, executes dialog for entering a name of new profile and allow to duplicate an existing profile assocciated with a new profile name
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void DuplicateProfileBtn_Click(object sender, EventArgs e) {

            // recevie the original profile from UI list
            int selected_index = this.ProfileBox.SelectedIndex - 1;
            // "Default" or no selection gives -1, which picks the "Default" name and the file list
            // for an empty profile name.
            if ((selected_index < 0) || (selected_index >= cGlobalProperties.AVAILABLE_USER_PROFILES.Count)) {
                selected_index = -1;
            }
            string original_profile_name = "Default";
            if ((selected_index >= 0) && (selected_index < cGlobalProperties.AVAILABLE_USER_PROFILES.Count)) {
                original_profile_name = cGlobalProperties.AVAILABLE_USER_PROFILES[selected_index];
            }

            // receive the new profile as user input
            string profile_name = "";
            if (cMessageBox.ShowInput("Enter new profile name for duplicate of existing profile \"" + original_profile_name + "\"", "Duplicate profile", ref profile_name) == DialogResult.OK) {
                profile_name = profile_name.Trim();
                profile_name = cFile.NormalizeFilename(profile_name);
                if (profile_name == "") {
                    cMessageBox.Show("Invalid profile name entered.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (profile_name == "Default") {
                    cMessageBox.Show("Profile already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                for (int i = 0; i < cGlobalProperties.AVAILABLE_USER_PROFILES.Count; ++i) {
                    if (profile_name == cGlobalProperties.AVAILABLE_USER_PROFILES[i]) {
                        cMessageBox.Show("Profile already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // now collecting file lists of new profile and previous one
                List<string> new_files = cGlobalApplication.GetProfileConfigFileList(profile_name);
                List<string> original_files = null;
                if ((selected_index >= 0) && (selected_index < cGlobalProperties.AVAILABLE_USER_PROFILES.Count)) {
                    original_files = cGlobalApplication.GetProfileConfigFileList(cGlobalProperties.AVAILABLE_USER_PROFILES[selected_index]);
                } else {
                    original_files = cGlobalApplication.GetProfileConfigFileList("");
                }

                bool success = true;
                // carry out the copy operation
                for (int i = 0; ((i < new_files.Count) && (i < original_files.Count)); ++i) {
                    if (System.IO.File.Exists(original_files[i])) {
                        try {
                            System.IO.File.Copy(original_files[i], new_files[i], true);
                        } catch {
                            success = false;
                        }
                    }
                }
                // The profile is registered only when every copy succeeded. After a failure, any
                // files already copied stay on disk.
                if (success) {
                    cGlobalProperties.AVAILABLE_USER_PROFILES.Add(profile_name);
                    this.UpdateProfileList(cGlobalProperties.AVAILABLE_USER_PROFILES.Count);
                    this.StoreProfileList();
                } else {
                    cMessageBox.Show("Duplication of profile failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Executed when the remove profile button is clicked, removes an already existing profile if selected
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void RemoveProfileBtn_Click(object sender, EventArgs e) {
            int selected_index = this.ProfileBox.SelectedIndex - 1;
            // Only user profiles can be removed. Index -1 means "Default" or no selection.
            if ((selected_index >= 0) && (selected_index < cGlobalProperties.AVAILABLE_USER_PROFILES.Count)) {
                cGlobalProperties.AVAILABLE_USER_PROFILES.RemoveAt(selected_index);
            } else {
                cMessageBox.Show("Default profile cannot be deleted.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Passing null keeps the previous combo index. After removing the last entry, this is
            // clamped to the new last item.
            this.UpdateProfileList(null);
            this.StoreProfileList();
        }

        /// <summary>
        /// Event moves splashscreen when the left mouse button pressed and moves the mouse
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void cSplashscreen_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                Point pos = e.Location;
                // This is the cursor's offset since the button press. The form moves with the
                // cursor, so the client position at press time stays the reference for the whole
                // drag.
                pos.X -= this.m_reference_mouse_down_pos.X;
                pos.Y -= this.m_reference_mouse_down_pos.Y;
                this.Left += pos.X;
                this.Top += pos.Y;
            }
        }

        /// <summary>
        /// Event catches the last mouse down position for move operations
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void cSplashscreen_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // Only the left button starts a drag, which matches the check in MouseMove.
                this.m_reference_mouse_down_pos = e.Location;
            }
        }

        /// <summary>
        /// Initialize drawing style
        /// </summary>
        protected void InitDrawing() {
            this.InfoBox.BackColor = cSkinDesign.CurrentSkin.PanelDesignNormal.BackgroundStartColor;
            this.InfoBox.ForeColor = cSkinDesign.CurrentSkin.PanelDesignNormal.TextColor.Color;
        }

        /// <summary>
        /// Event triggered when skin is changed
        /// </summary>
        /// <param name="sender">Object requested this operation</param>
        /// <param name="e">Standard event arguments</param>
        private void Control_SkinChanged(object sender, EventArgs e) {
            // A skin change can arrive after disposal, and the controls must not be touched then.
            if (this.IsDisposed) {
                return;
            }
            this.InitDrawing();
            this.Invalidate();
        }

        private void ScanForColourBox_ValueChanged(object sender, EventArgs e) {
            // The configuration file is written only on a real change, not when load copies in the
            // value that is already stored.
            if (cGlobalProperties.SCAN_FOR_COLOUR != this.ScanForColourBox.Checked) {
                cGlobalProperties.SCAN_FOR_COLOUR = this.ScanForColourBox.Checked;
                cGlobalSetting.StoreSetting(cGlobalApplication.SYSTEM_CONFIG_FILE);
            }
        }
    }
}
