/*
 * A dialog that edits three public fields: whether to ask the user for a record file each time, a
 * fixed folder, and a file name. The caller sets the fields before the form loads, Load copies
 * them into the controls, and OK copies them back and returns DialogResult.OK. Cancel leaves the
 * fields untouched. The file name is checked only when asking is off, because only then are the
 * folder and name used.
 */
using System;
using System.Windows.Forms;

namespace ProbitBench.Sniffer
{
    internal partial class cOptions : SkinDesign.PelvoLia.Form.cForm
    {
        private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
        private const string INVALID_FILENAME_CAPTION = "Sniffer error";

        public bool m_ask_user_for_save_log;
        public string m_log_path;
        public string m_log_filename;

        #region Constractor
        public cOptions()
        {
            InitializeComponent();

            InitDrawing();
        }
        #endregion

        #region Form
        private void Options_Load(object sender, EventArgs e)
        {
            AskCheck.Checked = this.m_ask_user_for_save_log;
            PathText.Text = this.m_log_path;
            NameText.Text = this.m_log_filename;
            // The path and name controls are disabled while asking is on, because those values are
            // not used then.
            RecordPanel.Enabled = !AskCheck.Checked;
        }
        #endregion

        #region Buttons process
        private void OKBtn_Click(object sender, EventArgs e)
        {
            this.m_ask_user_for_save_log = AskCheck.Checked;
            this.m_log_path = PathText.Text;
            // The trimmed name is written back into the text box, so the user sees the stored
            // value if the check below fails.
            NameText.Text = NameText.Text.Trim();
            this.m_log_filename = NameText.Text;

            if (!this.m_ask_user_for_save_log)
            {
                // A dot is rejected too, so the name has no extension. A name of only spaces, such
                // as "  ", trims to "", has length 0 and is rejected.
                if (this.m_log_filename.Contains(@"\") ||
                    this.m_log_filename.Contains("/") ||
                    this.m_log_filename.Contains(":") ||
                    this.m_log_filename.Contains("*") ||
                    this.m_log_filename.Contains("?") ||
                    this.m_log_filename.Contains("<") ||
                    this.m_log_filename.Contains(">") ||
                    this.m_log_filename.Contains("|") ||
                    this.m_log_filename.Contains(".") ||
                    (this.m_log_filename.Replace(" ", "").Length == 0))
                {
                    SupportLibrary.MessageBox.cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                bool file_name_checker = false;
                try
                {
                    string temp_file_name = this.m_log_filename;

                    #pragma warning disable
                    // Building a FileInfo creates no file, but its constructor throws on a
                    // malformed path. For example, folder "C:\logs" and name "run1" give
                    // "C:\logs\run1.tmp". Any exception marks the name as invalid.
                    System.IO.FileInfo fi = new System.IO.FileInfo(this.m_log_path + @"\" + temp_file_name + ".tmp");
                    #pragma warning restore
                    file_name_checker = true;
                }
                catch
                {
                    file_name_checker = false;
                }
                
                if (!file_name_checker)
                {
                    SupportLibrary.MessageBox.cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();      
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            // The folder browser opens at the current path and keeps it if the user cancels.
            FolderBrowseDlg.SelectedPath = PathText.Text;
            if (FolderBrowseDlg.ShowDialog() == DialogResult.OK)
            {
                PathText.Text = FolderBrowseDlg.SelectedPath;
            }
        }
        #endregion

        #region Controls
        private void AskCheck_ValueChanged(object sender, EventArgs e)
        {
            RecordPanel.Enabled = !AskCheck.Checked;
        }
        #endregion

        private void cOptions_Shown(object sender, EventArgs e)
        {
            OKBtn.Focus();
        }
   }
}
