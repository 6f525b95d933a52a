/*
 * A modal options dialog for a test sequence: the caller fills the public m_ fields, shows the
 * form, and reads them back only after the OK result. Options_Load copies every field into its
 * control, and OKBtn_Click copies the controls back, first checking the protocol file name when it
 * is generated automatically. Cancel closes without writing any field. Each of the five timing
 * text boxes uses an Enter, Leave and KeyDown handler around its own old_*_text field, so a bad
 * entry falls back to the last accepted text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using SupportLibrary.Numbers;

namespace Sequences
{
	/// <summary>
	/// The public m_ fields are the dialog's input and output: set them before the form is shown,
	/// because Load reads them, and trust them only after DialogResult.OK.
	/// </summary>
	internal class cOptions : SkinDesign.PelvoLia.Form.cForm
	{

        /// <summary>
        /// Shown both when the name contains a rejected character and when a path built from it
        /// cannot be turned into a FileInfo.
        /// </summary>
        private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
        private const string INVALID_FILENAME_CAPTION = "Sequences error";

		#region Data members & declaration

        /// <summary>
        /// Last accepted text of each timing box. It is captured on Enter, replaced by the
        /// normalized text on a good Leave, and written back when parsing fails.
        /// </summary>
        string old_power_on_text;
        string old_preheat_text;
        string old_switch_on_text;
        string old_switch_over_text;
        string old_change_over_text;

		/// <summary>
		/// True if the user should select a protocol file before
		/// the test starts or false if the file is selected automatically.
		/// </summary>
		public bool m_ask_user_for_save_log;

		/// <summary>
		/// Path for protocol files
		/// </summary>
		public string m_log_path;

		/// <summary>
		/// Base name of the protocol file
		/// </summary>
		public string m_log_filename;

        /// <summary>
        /// Append timestamp to designated name to get the full name
        /// </summary>
        public bool m_use_timestamp;

        /// <summary>
        /// Create subfolder
        /// </summary>
        public bool m_create_subfolder;

		/// <summary>
		/// Low level communication supression
		/// </summary>
		public bool m_filter_timing_tags;

        /// <summary>
        /// Break on error
        /// </summary>
        public bool m_break_on_error;

		/// <summary>
		/// Disconnect lamp at the end of test
		/// </summary>
		public bool m_disconnect_lamp;

		/// <summary>
		/// Digital switch channel used for lamp cut
		/// </summary>
		public int m_lamp_relay_select;

        /// <summary>
        /// Disconnect battery at the end of test
        /// </summary>
        public bool m_disconnect_battery;

        /// <summary>
        /// Digital switch channel used for battery cut
        /// </summary>
        public int m_battery_relay_select;

        /// <summary>
        /// Plug on time
        /// </summary>
        public int m_power_on;

        /// <summary>
        /// Preheat time
        /// </summary>
        public int m_preheat;

        /// <summary>
        /// Switch on time
        /// </summary>
        public int m_switch_on;

        /// <summary>
        /// Switch over time
        /// </summary>
        public int m_switch_over;

        /// <summary>
        /// Change over time
        /// </summary>
        public int m_change_over;

        /// <summary>
        /// DUT name
        /// </summary>
        public string m_dut_name;

        /// <summary>
        /// DUT manufacturer
        /// </summary>
        public string m_dut_manufacturer;

        /// <summary>
        /// DUT version
        /// </summary>
        public string m_dut_version;

        /// <summary>
        /// DUT comment
        /// </summary>
        public string m_dut_comment;

        private System.ComponentModel.IContainer components;
        private SkinDesign.PelvoLia.Button.cButton OKBtn;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox AskCheck;
        private System.Windows.Forms.TextBox PathText;
        private System.Windows.Forms.TextBox NameText;
        private System.Windows.Forms.Label label1;
        private SkinDesign.PelvoLia.Button.cButton SearchBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox ProtocolOptionBox;
        private SkinDesign.PelvoLia.Button.cButton CancelBtn;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowseDlg;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox ParametersOptionBox;
        private System.Windows.Forms.Label label4;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox DisconnectCheck;
        private System.Windows.Forms.ComboBox RelayComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox PowerOnText;
        private System.Windows.Forms.Panel ProtocolPanel;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox DUTCommentText;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox DUTVersionText;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox DUTManText;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox DUTNameText;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox PreheatText;
        private System.Windows.Forms.ComboBox BatteryRelayComboBox;
        private System.Windows.Forms.Label label17;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox DisconnectBatteryCheck;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox ChangeOverText;
        private System.Windows.Forms.TextBox SwitchOverText;
        private System.Windows.Forms.TextBox SwitchOnText;
        private System.Windows.Forms.Label label21;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox UseTimestampCheck;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox CreateSubfolderCheck;
        private System.Windows.Forms.Label label22;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox FilterTimingTagsCheck;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox ErrorBreakCheck;

		#endregion 
				
		/// <summary>
		/// Only builds the controls. The m_ fields keep their defaults (false, 0, null) until the
		/// caller sets them.
		/// </summary>
		public cOptions()
		{
			InitializeComponent();
		}				

		/// <summary>
		/// Runs before the form first appears, so it sees whatever the caller put into the m_
		/// fields.
		/// </summary>
		private void Options_Load(object sender, EventArgs e)
		{
			// Update window controls
            AskCheck.Checked = m_ask_user_for_save_log;
            PathText.Text = m_log_path;
            NameText.Text = m_log_filename;
            UseTimestampCheck.Checked = m_use_timestamp;
            CreateSubfolderCheck.Checked = m_create_subfolder;
            FilterTimingTagsCheck.Checked = m_filter_timing_tags;
            ErrorBreakCheck.Checked = m_break_on_error;
            DisconnectCheck.Checked = m_disconnect_lamp;
            // SelectedIndex accepts only -1 to 5 because the list has six items. Any other stored
            // value makes the ComboBox throw. The default 0 selects the first switch.
            RelayComboBox.SelectedIndex = m_lamp_relay_select;
            DisconnectBatteryCheck.Checked = m_disconnect_battery;
            BatteryRelayComboBox.SelectedIndex = m_battery_relay_select;
            // Integers are shown in decimal form. The Leave handlers then keep this text
            // parseable, which OKBtn_Click depends on.
            PowerOnText.Text = m_power_on.ToString();
            PreheatText.Text = m_preheat.ToString();
            SwitchOnText.Text = m_switch_on.ToString();
            SwitchOverText.Text = m_switch_over.ToString();
            ChangeOverText.Text = m_change_over.ToString();
            DUTNameText.Text = m_dut_name;
            DUTManText.Text = m_dut_manufacturer;
            DUTVersionText.Text = m_dut_version;
            DUTCommentText.Text = m_dut_comment;

            // Update other controls
			ProtocolPanel.Enabled = !AskCheck.Checked;
            // Enabled states are set here directly from the loaded check states, giving the same
            // result the ValueChanged handlers would give.
            RelayComboBox.Enabled = DisconnectCheck.Checked;
            BatteryRelayComboBox.Enabled = DisconnectBatteryCheck.Checked;
		}
		

		#region OK button

		/// <summary>
		/// Protocol fields are written before the name check, so after a rejected name those fields
		/// already hold the new values while the dialog stays open. The remaining fields are
		/// written only after the check passes.
		/// </summary>
		private void OKBtn_Click(object sender, EventArgs e)
		{
			// Load options
            m_ask_user_for_save_log = AskCheck.Checked;
			m_log_path = PathText.Text;
            // The trimmed name is written back to the box so the user sees exactly what is stored.
            NameText.Text = NameText.Text.Trim();
            m_log_filename = NameText.Text;
            m_use_timestamp = UseTimestampCheck.Checked;
            m_create_subfolder = CreateSubfolderCheck.Checked;
			m_filter_timing_tags = FilterTimingTagsCheck.Checked;
            // The name is checked only when it is generated automatically. When the user is asked
            // for a file at test start, any name is accepted.
            if (!m_ask_user_for_save_log)
            {
                // Rejects any name containing one of the listed characters, including the dot. It
                // also rejects a name made only of spaces: "   " becomes "" after Replace and
                // fails the length test. Tabs are not removed by this check.
                if (m_log_filename.Contains("\\") || m_log_filename.Contains("/") || m_log_filename.Contains(":") ||
                    m_log_filename.Contains("*") || m_log_filename.Contains("?") || m_log_filename.Contains("<") ||
                    m_log_filename.Contains(">") || m_log_filename.Contains("|") || m_log_filename.Contains(".") ||
                    m_log_filename.Replace(" ", "").Length == 0)
                {
                    SupportLibrary.MessageBox.cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Builds a sample path the way the settings describe and lets the FileInfo
                    // constructor judge it. Constructing a FileInfo does not touch the disk, so
                    // only path syntax and length are tested.
                    bool ok = false;
                    try
                    {
                        string f = "";
                        if (m_use_timestamp)
                        {
                            // With the timestamp option, the name "run" becomes "0000-00-00
                            // 00-00-00 run".
                            f = "0000-00-00 00-00-00 ";
                        }
                        f += m_log_filename;
                        if (m_create_subfolder)
                        {
                            // With a subfolder, f is repeated as a folder and then as the file.
                            // "run" becomes "run\run", giving m_log_path + "\run\run.tmp".
                            f += "\\" + f;
                        }
                        FileInfo fi = new FileInfo(m_log_path + "\\" + f + ".tmp");
                        ok = true;
                    }
                    catch
                    {
                        // Any exception from the constructor counts as an invalid name.
                        ok = false;
                    }
                    if (!ok)
                    {
                        SupportLibrary.MessageBox.cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

            }
            // The remaining fields are written only after the file name has passed.
            m_break_on_error = ErrorBreakCheck.Checked;
			m_disconnect_lamp = DisconnectCheck.Checked;
            m_lamp_relay_select = RelayComboBox.SelectedIndex;
            m_disconnect_battery = DisconnectBatteryCheck.Checked;
            m_battery_relay_select = BatteryRelayComboBox.SelectedIndex;
            // Convert.ToInt32 throws on text that is not an integer. These boxes hold v.ToString()
            // from their Leave handlers, or the loaded integer text.
            m_power_on = Convert.ToInt32(PowerOnText.Text);
            m_preheat = Convert.ToInt32(PreheatText.Text);
            m_switch_on = Convert.ToInt32(SwitchOnText.Text);
            m_switch_over = Convert.ToInt32(SwitchOverText.Text);
            m_change_over = Convert.ToInt32(ChangeOverText.Text);
            m_dut_name = DUTNameText.Text;
            m_dut_manufacturer = DUTManText.Text;
            m_dut_version = DUTVersionText.Text;
            m_dut_comment = DUTCommentText.Text;

			// Close
            DialogResult = DialogResult.OK;
            // DialogResult is set before Close, so a ShowDialog caller receives OK.
            Close();
        }

        #endregion


        /// <summary>
        /// No m_ field is written, so the caller keeps its previous values.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
		

		/// <summary>
		/// PathText is read-only, so this folder browser is the only way to change the path in the
		/// UI. The browser opens at the current path, and cancelling leaves the text unchanged.
		/// </summary>
		private void SearchBtn_Click(object sender, EventArgs e)
		{
            // Select protocol file location
            FolderBrowseDlg.SelectedPath = PathText.Text;
			if( FolderBrowseDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
                PathText.Text = FolderBrowseDlg.SelectedPath;
			}
		}

        /// <summary>
        /// The path and name panel is usable only when the file is not chosen at test start.
        /// </summary>
        private void AskCheck_ValueChanged(object sender, EventArgs e)
        {
            ProtocolPanel.Enabled = !AskCheck.Checked;
        }

        /// <summary>
        /// Also wired to ErrorBreakCheck. In both cases it reads only DisconnectCheck, so toggling
        /// ErrorBreakCheck just re-applies the lamp relay state.
        /// </summary>
        private void DisconnectCheck_ValueChanged(object sender, EventArgs e)
        {
            RelayComboBox.Enabled = DisconnectCheck.Checked;
        }

        /// <summary>
        /// The battery relay choice is usable only while battery disconnect is checked.
        /// </summary>
        private void DisconnectBatteryCheck_ValueChanged(object sender, EventArgs e)
        {
            BatteryRelayComboBox.Enabled = DisconnectBatteryCheck.Checked;
        }

        private void PowerOnText_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Remembers the text on entry so that Leave can restore it if the edit cannot be parsed.
        /// </summary>
        private void PowerOnText_Enter(object sender, EventArgs e)
        {
            old_power_on_text = PowerOnText.Text;
        }

        private void PowerOnText_Leave(object sender, EventArgs e)
        {
            try
            {
                double v;

                if (PowerOnText.Text == "") v = 0; else v = Convert.ToDouble(PowerOnText.Text);
                cNumbers.Clip(ref v, int.MaxValue, 0, 0);
                old_power_on_text = v.ToString();
                PowerOnText.Text = old_power_on_text;
            }
            catch
            {
                PowerOnText.Text = old_power_on_text;
            }
        }

        /// <summary>
        /// Enter runs the same normalization without moving focus. The sender and args are not
        /// used, so null is passed.
        /// </summary>
        private void PowerOnText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) PowerOnText_Leave(null, null);
        }

        /// <summary>
        /// Same role as PowerOnText_Enter, for the preheat box.
        /// </summary>
        private void PreheatText_Enter(object sender, EventArgs e)
        {
            old_preheat_text = PreheatText.Text;
        }

        /// <summary>
        /// Same steps as PowerOnText_Leave: empty becomes 0, the value is parsed and clipped, and
        /// the text is restored on failure.
        /// </summary>
        private void PreheatText_Leave(object sender, EventArgs e)
        {
            try
            {
                double v;

                if (PreheatText.Text == "") v = 0; else v = Convert.ToDouble(PreheatText.Text);
                cNumbers.Clip(ref v, int.MaxValue, 0, 0);
                old_preheat_text = v.ToString();
                PreheatText.Text = old_preheat_text;
            }
            catch
            {
                PreheatText.Text = old_preheat_text;
            }
        }

        /// <summary>
        /// Enter normalizes in place, as in the power-on box.
        /// </summary>
        private void PreheatText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) PreheatText_Leave(null, null);
        }

        /// <summary>
        /// Captures the switch-on text for restore.
        /// </summary>
        private void SwitchOnText_Enter(object sender, EventArgs e)
        {
            old_switch_on_text = SwitchOnText.Text;
        }

        /// <summary>
        /// Same normalization as the other timing boxes, using old_switch_on_text.
        /// </summary>
        private void SwitchOnText_Leave(object sender, EventArgs e)
        {
            try
            {
                double v;

                if (SwitchOnText.Text == "") v = 0; else v = Convert.ToDouble(SwitchOnText.Text);
                cNumbers.Clip(ref v, int.MaxValue, 0, 0);
                old_switch_on_text = v.ToString();
                SwitchOnText.Text = old_switch_on_text;
            }
            catch
            {
                SwitchOnText.Text = old_switch_on_text;
            }
        }

        /// <summary>
        /// Enter normalizes without leaving the box.
        /// </summary>
        private void SwitchOnText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) SwitchOnText_Leave(null, null);
        }

        /// <summary>
        /// Captures the switch-over text for restore.
        /// </summary>
        private void SwitchOverText_Enter(object sender, EventArgs e)
        {
            old_switch_over_text = SwitchOverText.Text;
        }

        /// <summary>
        /// Same normalization as the other timing boxes, using old_switch_over_text.
        /// </summary>
        private void SwitchOverText_Leave(object sender, EventArgs e)
        {
            try
            {
                double v;

                if (SwitchOverText.Text == "") v = 0; else v = Convert.ToDouble(SwitchOverText.Text);
                cNumbers.Clip(ref v, int.MaxValue, 0, 0);
                old_switch_over_text = v.ToString();
                SwitchOverText.Text = old_switch_over_text;
            }
            catch
            {
                SwitchOverText.Text = old_switch_over_text;
            }
        }

        /// <summary>
        /// Enter normalizes without leaving the box.
        /// </summary>
        private void SwitchOverText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) SwitchOverText_Leave(null, null);
        }

        /// <summary>
        /// Captures the change-over text for restore.
        /// </summary>
        private void ChangeOverText_Enter(object sender, EventArgs e)
        {
            old_change_over_text = ChangeOverText.Text;
        }

        /// <summary>
        /// Same normalization as the other timing boxes, using old_change_over_text.
        /// </summary>
        private void ChangeOverText_Leave(object sender, EventArgs e)
        {
            try
            {
                double v;

                if (ChangeOverText.Text == "") v = 0; else v = Convert.ToDouble(ChangeOverText.Text);
                cNumbers.Clip(ref v, int.MaxValue, 0, 0);
                old_change_over_text = v.ToString();
                ChangeOverText.Text = old_change_over_text;
            }
            catch
            {
                ChangeOverText.Text = old_change_over_text;
            }
        }

        /// <summary>
        /// Enter normalizes without leaving the box.
        /// </summary>
        private void ChangeOverText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) ChangeOverText_Leave(null, null);
        }

        /// <summary>
        /// After the first display, focus goes to OK instead of the first tab stop.
        /// </summary>
        private void cOptions_Shown(object sender, EventArgs e)
        {
            OKBtn.Focus();
        }

        /// <summary>
        /// components is disposed only when disposing and non-null. The base form then releases its
        /// own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the handlers. Load and Shown are attached
        /// here, and ErrorBreakCheck shares the DisconnectCheck handler. Both relay lists get the
        /// same six entries, which bounds the stored relay indexes. The form is a fixed, centered,
        /// topmost dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cOptions));
            this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.AskCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.PathText = new System.Windows.Forms.TextBox();
            this.NameText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SearchBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ProtocolOptionBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.ProtocolPanel = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.UseTimestampCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.FilterTimingTagsCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.CreateSubfolderCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.FolderBrowseDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.ParametersOptionBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.ChangeOverText = new System.Windows.Forms.TextBox();
            this.SwitchOverText = new System.Windows.Forms.TextBox();
            this.SwitchOnText = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.PreheatText = new System.Windows.Forms.TextBox();
            this.PowerOnText = new System.Windows.Forms.TextBox();
            this.BatteryRelayComboBox = new System.Windows.Forms.ComboBox();
            this.RelayComboBox = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.DisconnectBatteryCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.ErrorBreakCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DisconnectCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.groupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DUTCommentText = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.DUTVersionText = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.DUTManText = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.DUTNameText = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ProtocolOptionBox.SuspendLayout();
            this.ProtocolPanel.SuspendLayout();
            this.ParametersOptionBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.ButtonText = "OK";
            this.OKBtn.Clickable = true;
            this.OKBtn.EnableHoverAnimation = false;
            this.OKBtn.HoverAnimationRate = 30;
            this.OKBtn.Location = new System.Drawing.Point(12, 562);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new System.Drawing.Size(163, 24);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // AskCheck
            // 
            this.AskCheck.BackColor = System.Drawing.Color.Transparent;
            this.AskCheck.CheckBoxText = "";
            this.AskCheck.Checked = false;
            this.AskCheck.Clickable = true;
            this.AskCheck.EnableHoverAnimation = false;
            this.AskCheck.HoverAnimationRate = 30;
            this.AskCheck.Location = new System.Drawing.Point(14, 18);
            this.AskCheck.Margin = new System.Windows.Forms.Padding(2);
            this.AskCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.AskCheck.Name = "AskCheck";
            this.AskCheck.ShowFocus = true;
            this.AskCheck.Size = new System.Drawing.Size(16, 16);
            this.AskCheck.TabIndex = 0;
            this.AskCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.AskCheck.ValueChanged += new System.EventHandler(this.AskCheck_ValueChanged);
            // 
            // PathText
            // 
            this.PathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PathText.Location = new System.Drawing.Point(69, 6);
            this.PathText.Name = "PathText";
            this.PathText.ReadOnly = true;
            this.PathText.Size = new System.Drawing.Size(210, 20);
            this.PathText.TabIndex = 0;
            this.PathText.TabStop = false;
            // 
            // NameText
            // 
            this.NameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NameText.Location = new System.Drawing.Point(69, 32);
            this.NameText.Name = "NameText";
            this.NameText.Size = new System.Drawing.Size(241, 20);
            this.NameText.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ask for protocol file";
            // 
            // SearchBtn
            // 
            this.SearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchBtn.BackColor = System.Drawing.Color.Transparent;
            this.SearchBtn.ButtonText = "...";
            this.SearchBtn.Clickable = true;
            this.SearchBtn.EnableHoverAnimation = false;
            this.SearchBtn.HoverAnimationRate = 30;
            this.SearchBtn.Location = new System.Drawing.Point(284, 4);
            this.SearchBtn.Margin = new System.Windows.Forms.Padding(2);
            this.SearchBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.ProgressAnimationRate = 4;
            this.SearchBtn.ShowFocus = true;
            this.SearchBtn.ShowProgressAnimation = false;
            this.SearchBtn.ShowProgressAnimationVertical = false;
            this.SearchBtn.Size = new System.Drawing.Size(26, 24);
            this.SearchBtn.TabIndex = 1;
            this.SearchBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "File name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "File path";
            // 
            // ProtocolOptionBox
            // 
            this.ProtocolOptionBox.Controls.Add(this.AskCheck);
            this.ProtocolOptionBox.Controls.Add(this.label1);
            this.ProtocolOptionBox.Controls.Add(this.ProtocolPanel);
            this.ProtocolOptionBox.Controls.Add(this.label21);
            this.ProtocolOptionBox.Controls.Add(this.UseTimestampCheck);
            this.ProtocolOptionBox.Controls.Add(this.FilterTimingTagsCheck);
            this.ProtocolOptionBox.Controls.Add(this.CreateSubfolderCheck);
            this.ProtocolOptionBox.Controls.Add(this.label23);
            this.ProtocolOptionBox.Controls.Add(this.label22);
            this.ProtocolOptionBox.Location = new System.Drawing.Point(12, 12);
            this.ProtocolOptionBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.ProtocolOptionBox.Name = "ProtocolOptionBox";
            this.ProtocolOptionBox.Size = new System.Drawing.Size(330, 156);
            this.ProtocolOptionBox.TabIndex = 2;
            this.ProtocolOptionBox.TabStop = false;
            this.ProtocolOptionBox.Text = "Protocol file";
            // 
            // ProtocolPanel
            // 
            this.ProtocolPanel.Controls.Add(this.SearchBtn);
            this.ProtocolPanel.Controls.Add(this.PathText);
            this.ProtocolPanel.Controls.Add(this.NameText);
            this.ProtocolPanel.Controls.Add(this.label2);
            this.ProtocolPanel.Controls.Add(this.label3);
            this.ProtocolPanel.Location = new System.Drawing.Point(6, 39);
            this.ProtocolPanel.Name = "ProtocolPanel";
            this.ProtocolPanel.Size = new System.Drawing.Size(318, 60);
            this.ProtocolPanel.TabIndex = 9;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(38, 102);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(94, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Append timestamp";
            // 
            // UseTimestampCheck
            // 
            this.UseTimestampCheck.BackColor = System.Drawing.Color.Transparent;
            this.UseTimestampCheck.CheckBoxText = "";
            this.UseTimestampCheck.Checked = false;
            this.UseTimestampCheck.Clickable = true;
            this.UseTimestampCheck.EnableHoverAnimation = false;
            this.UseTimestampCheck.HoverAnimationRate = 30;
            this.UseTimestampCheck.Location = new System.Drawing.Point(14, 100);
            this.UseTimestampCheck.Margin = new System.Windows.Forms.Padding(2);
            this.UseTimestampCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.UseTimestampCheck.Name = "UseTimestampCheck";
            this.UseTimestampCheck.ShowFocus = true;
            this.UseTimestampCheck.Size = new System.Drawing.Size(16, 16);
            this.UseTimestampCheck.TabIndex = 0;
            this.UseTimestampCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FilterTimingTagsCheck
            // 
            this.FilterTimingTagsCheck.BackColor = System.Drawing.Color.Transparent;
            this.FilterTimingTagsCheck.CheckBoxText = "";
            this.FilterTimingTagsCheck.Checked = false;
            this.FilterTimingTagsCheck.Clickable = true;
            this.FilterTimingTagsCheck.EnableHoverAnimation = false;
            this.FilterTimingTagsCheck.HoverAnimationRate = 30;
            this.FilterTimingTagsCheck.Location = new System.Drawing.Point(14, 127);
            this.FilterTimingTagsCheck.Margin = new System.Windows.Forms.Padding(2);
            this.FilterTimingTagsCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.FilterTimingTagsCheck.Name = "FilterTimingTagsCheck";
            this.FilterTimingTagsCheck.ShowFocus = true;
            this.FilterTimingTagsCheck.Size = new System.Drawing.Size(16, 16);
            this.FilterTimingTagsCheck.TabIndex = 2;
            this.FilterTimingTagsCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CreateSubfolderCheck
            // 
            this.CreateSubfolderCheck.BackColor = System.Drawing.Color.Transparent;
            this.CreateSubfolderCheck.CheckBoxText = "";
            this.CreateSubfolderCheck.Checked = false;
            this.CreateSubfolderCheck.Clickable = true;
            this.CreateSubfolderCheck.EnableHoverAnimation = false;
            this.CreateSubfolderCheck.HoverAnimationRate = 30;
            this.CreateSubfolderCheck.Location = new System.Drawing.Point(177, 100);
            this.CreateSubfolderCheck.Margin = new System.Windows.Forms.Padding(2);
            this.CreateSubfolderCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.CreateSubfolderCheck.Name = "CreateSubfolderCheck";
            this.CreateSubfolderCheck.ShowFocus = true;
            this.CreateSubfolderCheck.Size = new System.Drawing.Size(16, 16);
            this.CreateSubfolderCheck.TabIndex = 2;
            this.CreateSubfolderCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(38, 129);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(168, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Do not save low level informations";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(201, 102);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(84, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Create subfolder";
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonText = "Cancel";
            this.CancelBtn.Clickable = true;
            this.CancelBtn.EnableHoverAnimation = false;
            this.CancelBtn.HoverAnimationRate = 30;
            this.CancelBtn.Location = new System.Drawing.Point(179, 562);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ProgressAnimationRate = 4;
            this.CancelBtn.ShowFocus = true;
            this.CancelBtn.ShowProgressAnimation = false;
            this.CancelBtn.ShowProgressAnimationVertical = false;
            this.CancelBtn.Size = new System.Drawing.Size(163, 24);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ParametersOptionBox
            // 
            this.ParametersOptionBox.Controls.Add(this.label20);
            this.ParametersOptionBox.Controls.Add(this.label19);
            this.ParametersOptionBox.Controls.Add(this.label18);
            this.ParametersOptionBox.Controls.Add(this.ChangeOverText);
            this.ParametersOptionBox.Controls.Add(this.SwitchOverText);
            this.ParametersOptionBox.Controls.Add(this.SwitchOnText);
            this.ParametersOptionBox.Controls.Add(this.label12);
            this.ParametersOptionBox.Controls.Add(this.label6);
            this.ParametersOptionBox.Controls.Add(this.PreheatText);
            this.ParametersOptionBox.Controls.Add(this.PowerOnText);
            this.ParametersOptionBox.Controls.Add(this.BatteryRelayComboBox);
            this.ParametersOptionBox.Controls.Add(this.RelayComboBox);
            this.ParametersOptionBox.Controls.Add(this.label17);
            this.ParametersOptionBox.Controls.Add(this.DisconnectBatteryCheck);
            this.ParametersOptionBox.Controls.Add(this.label24);
            this.ParametersOptionBox.Controls.Add(this.ErrorBreakCheck);
            this.ParametersOptionBox.Controls.Add(this.label4);
            this.ParametersOptionBox.Controls.Add(this.DisconnectCheck);
            this.ParametersOptionBox.Location = new System.Drawing.Point(12, 174);
            this.ParametersOptionBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.ParametersOptionBox.Name = "ParametersOptionBox";
            this.ParametersOptionBox.Size = new System.Drawing.Size(330, 238);
            this.ParametersOptionBox.TabIndex = 3;
            this.ParametersOptionBox.TabStop = false;
            this.ParametersOptionBox.Text = "Test parameters";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(11, 205);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(112, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "Change-over time (ms)";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 179);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(107, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "Switch-over time (ms)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 153);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "Switch-on time (ms)";
            // 
            // ChangeOverText
            // 
            this.ChangeOverText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChangeOverText.Location = new System.Drawing.Point(216, 202);
            this.ChangeOverText.Name = "ChangeOverText";
            this.ChangeOverText.Size = new System.Drawing.Size(98, 20);
            this.ChangeOverText.TabIndex = 8;
            this.ChangeOverText.Enter += new System.EventHandler(this.ChangeOverText_Enter);
            this.ChangeOverText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeOverText_KeyDown);
            this.ChangeOverText.Leave += new System.EventHandler(this.ChangeOverText_Leave);
            // 
            // SwitchOverText
            // 
            this.SwitchOverText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SwitchOverText.Location = new System.Drawing.Point(216, 176);
            this.SwitchOverText.Name = "SwitchOverText";
            this.SwitchOverText.Size = new System.Drawing.Size(98, 20);
            this.SwitchOverText.TabIndex = 7;
            this.SwitchOverText.Enter += new System.EventHandler(this.SwitchOverText_Enter);
            this.SwitchOverText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SwitchOverText_KeyDown);
            this.SwitchOverText.Leave += new System.EventHandler(this.SwitchOverText_Leave);
            // 
            // SwitchOnText
            // 
            this.SwitchOnText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SwitchOnText.Location = new System.Drawing.Point(216, 150);
            this.SwitchOnText.Name = "SwitchOnText";
            this.SwitchOnText.Size = new System.Drawing.Size(98, 20);
            this.SwitchOnText.TabIndex = 6;
            this.SwitchOnText.Enter += new System.EventHandler(this.SwitchOnText_Enter);
            this.SwitchOnText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SwitchOnText_KeyDown);
            this.SwitchOnText.Leave += new System.EventHandler(this.SwitchOnText_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 127);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "Preheat time (ms)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Power on time (ms)";
            // 
            // PreheatText
            // 
            this.PreheatText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PreheatText.Location = new System.Drawing.Point(216, 124);
            this.PreheatText.Name = "PreheatText";
            this.PreheatText.Size = new System.Drawing.Size(98, 20);
            this.PreheatText.TabIndex = 5;
            this.PreheatText.Enter += new System.EventHandler(this.PreheatText_Enter);
            this.PreheatText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PreheatText_KeyDown);
            this.PreheatText.Leave += new System.EventHandler(this.PreheatText_Leave);
            // 
            // PowerOnText
            // 
            this.PowerOnText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PowerOnText.Location = new System.Drawing.Point(216, 98);
            this.PowerOnText.Name = "PowerOnText";
            this.PowerOnText.Size = new System.Drawing.Size(98, 20);
            this.PowerOnText.TabIndex = 4;
            this.PowerOnText.TextChanged += new System.EventHandler(this.PowerOnText_TextChanged);
            this.PowerOnText.Enter += new System.EventHandler(this.PowerOnText_Enter);
            this.PowerOnText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PowerOnText_KeyDown);
            this.PowerOnText.Leave += new System.EventHandler(this.PowerOnText_Leave);
            // 
            // BatteryRelayComboBox
            // 
            this.BatteryRelayComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BatteryRelayComboBox.FormattingEnabled = true;
            this.BatteryRelayComboBox.Items.AddRange(new object[] {
            "Digital switch 1",
            "Digital switch 2",
            "Digital switch 3",
            "Digital switch 4",
            "Digital switch 5",
            "Digital switch 6"});
            this.BatteryRelayComboBox.Location = new System.Drawing.Point(216, 71);
            this.BatteryRelayComboBox.Name = "BatteryRelayComboBox";
            this.BatteryRelayComboBox.Size = new System.Drawing.Size(100, 21);
            this.BatteryRelayComboBox.TabIndex = 3;
            // 
            // RelayComboBox
            // 
            this.RelayComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RelayComboBox.FormattingEnabled = true;
            this.RelayComboBox.Items.AddRange(new object[] {
            "Digital switch 1",
            "Digital switch 2",
            "Digital switch 3",
            "Digital switch 4",
            "Digital switch 5",
            "Digital switch 6"});
            this.RelayComboBox.Location = new System.Drawing.Point(216, 44);
            this.RelayComboBox.Name = "RelayComboBox";
            this.RelayComboBox.Size = new System.Drawing.Size(100, 21);
            this.RelayComboBox.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(38, 74);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(172, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Automatic battery disconnect using";
            // 
            // DisconnectBatteryCheck
            // 
            this.DisconnectBatteryCheck.BackColor = System.Drawing.Color.Transparent;
            this.DisconnectBatteryCheck.CheckBoxText = "";
            this.DisconnectBatteryCheck.Checked = false;
            this.DisconnectBatteryCheck.Clickable = true;
            this.DisconnectBatteryCheck.EnableHoverAnimation = false;
            this.DisconnectBatteryCheck.HoverAnimationRate = 30;
            this.DisconnectBatteryCheck.Location = new System.Drawing.Point(14, 72);
            this.DisconnectBatteryCheck.Margin = new System.Windows.Forms.Padding(2);
            this.DisconnectBatteryCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.DisconnectBatteryCheck.Name = "DisconnectBatteryCheck";
            this.DisconnectBatteryCheck.ShowFocus = true;
            this.DisconnectBatteryCheck.Size = new System.Drawing.Size(16, 16);
            this.DisconnectBatteryCheck.TabIndex = 2;
            this.DisconnectBatteryCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.DisconnectBatteryCheck.ValueChanged += new System.EventHandler(this.DisconnectBatteryCheck_ValueChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(38, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(124, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Break sequence on error";
            // 
            // ErrorBreakCheck
            // 
            this.ErrorBreakCheck.BackColor = System.Drawing.Color.Transparent;
            this.ErrorBreakCheck.CheckBoxText = "";
            this.ErrorBreakCheck.Checked = false;
            this.ErrorBreakCheck.Clickable = true;
            this.ErrorBreakCheck.EnableHoverAnimation = false;
            this.ErrorBreakCheck.HoverAnimationRate = 30;
            this.ErrorBreakCheck.Location = new System.Drawing.Point(14, 18);
            this.ErrorBreakCheck.Margin = new System.Windows.Forms.Padding(2);
            this.ErrorBreakCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.ErrorBreakCheck.Name = "ErrorBreakCheck";
            this.ErrorBreakCheck.ShowFocus = true;
            this.ErrorBreakCheck.Size = new System.Drawing.Size(16, 16);
            this.ErrorBreakCheck.TabIndex = 0;
            this.ErrorBreakCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ErrorBreakCheck.ValueChanged += new System.EventHandler(this.DisconnectCheck_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(162, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Automatic lamp disconnect using";
            // 
            // DisconnectCheck
            // 
            this.DisconnectCheck.BackColor = System.Drawing.Color.Transparent;
            this.DisconnectCheck.CheckBoxText = "";
            this.DisconnectCheck.Checked = false;
            this.DisconnectCheck.Clickable = true;
            this.DisconnectCheck.EnableHoverAnimation = false;
            this.DisconnectCheck.HoverAnimationRate = 30;
            this.DisconnectCheck.Location = new System.Drawing.Point(14, 45);
            this.DisconnectCheck.Margin = new System.Windows.Forms.Padding(2);
            this.DisconnectCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.DisconnectCheck.Name = "DisconnectCheck";
            this.DisconnectCheck.ShowFocus = true;
            this.DisconnectCheck.Size = new System.Drawing.Size(16, 16);
            this.DisconnectCheck.TabIndex = 0;
            this.DisconnectCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.DisconnectCheck.ValueChanged += new System.EventHandler(this.DisconnectCheck_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(12, 418);
            this.groupBox1.MinimumSize = new System.Drawing.Size(16, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 138);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DUT information";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DUTCommentText);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.DUTVersionText);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.DUTManText);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.DUTNameText);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(318, 113);
            this.panel1.TabIndex = 0;
            // 
            // DUTCommentText
            // 
            this.DUTCommentText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DUTCommentText.Location = new System.Drawing.Point(69, 84);
            this.DUTCommentText.Name = "DUTCommentText";
            this.DUTCommentText.Size = new System.Drawing.Size(241, 20);
            this.DUTCommentText.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 13);
            this.label13.TabIndex = 9;
            this.label13.Text = "Comment";
            // 
            // DUTVersionText
            // 
            this.DUTVersionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DUTVersionText.Location = new System.Drawing.Point(69, 58);
            this.DUTVersionText.Name = "DUTVersionText";
            this.DUTVersionText.Size = new System.Drawing.Size(241, 20);
            this.DUTVersionText.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 61);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Version";
            // 
            // DUTManText
            // 
            this.DUTManText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DUTManText.Location = new System.Drawing.Point(69, 32);
            this.DUTManText.Name = "DUTManText";
            this.DUTManText.Size = new System.Drawing.Size(241, 20);
            this.DUTManText.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 13);
            this.label15.TabIndex = 9;
            this.label15.Text = "Manufact.";
            // 
            // DUTNameText
            // 
            this.DUTNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DUTNameText.Location = new System.Drawing.Point(69, 6);
            this.DUTNameText.Name = "DUTNameText";
            this.DUTNameText.Size = new System.Drawing.Size(241, 20);
            this.DUTNameText.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 9);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 13);
            this.label16.TabIndex = 7;
            this.label16.Text = "Name";
            // 
            // cOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 597);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ParametersOptionBox);
            this.Controls.Add(this.ProtocolOptionBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sequences options";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Options_Load);
            this.Shown += new System.EventHandler(this.cOptions_Shown);
            this.ProtocolOptionBox.ResumeLayout(false);
            this.ProtocolOptionBox.PerformLayout();
            this.ProtocolPanel.ResumeLayout(false);
            this.ProtocolPanel.PerformLayout();
            this.ParametersOptionBox.ResumeLayout(false);
            this.ParametersOptionBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
