/*
 * Edits the sniffer's record-file settings: either ask for a record file each time, or use a fixed
 * folder and file name. The caller sets the three public fields before showing the form, Load
 * copies them into the controls, and OK copies them back, checks them and closes with
 * DialogResult.OK. The fields are written before the checks, so a rejected OK still leaves them
 * changed while the dialog stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SupportLibrary.File;
using PelvoLia.Subclass;
using SkinDesign.PelvoLia.CheckBox;
using PelvoLia.ComboBox;
using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.Form;
using PelvoLia.NumericUpDown;
using PelvoLia.PictureBox;

namespace Sniffer
{
    internal partial class cOptions : cForm
    {
        /// <summary>
        /// The same message is shown for both the character check and the path-and-name check.
        /// </summary>
        private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
        private const string INVALID_FILENAME_CAPTION = "Sniffer error";

        /// <summary>
        /// 数据记录选项
        /// </summary>
        public bool m_ask_user_for_save_log;                                                                                        //数据记录方式
        public string m_log_path;                                                                                                   //数据记录路径
        public string m_log_filename;                                                                                               //数据记录文件名

        /// <summary>
        /// 窗口初始化
        /// </summary>
        public cOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            // The fields must be set before the form loads; the path and name panel is editable
            // only when the user is not asked each time.
            AskCheck.Checked = m_ask_user_for_save_log;
            PathText.Text = m_log_path;
            NameText.Text = m_log_filename;
            RecordPanel.Enabled = (!AskCheck.Checked);
        }

        /// <summary>
        /// 单击“确定”按钮
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            //保存数据记录选项
            m_ask_user_for_save_log = AskCheck.Checked;
            m_log_path = PathText.Text;
            // The trimmed name is written back to the box, so the user sees exactly what is
            // stored.
            NameText.Text = NameText.Text.Trim();
            m_log_filename = NameText.Text;

            // Checks run only for a fixed file; with asking on, any path and name are accepted.
            if (!m_ask_user_for_save_log)
            {
                //检查文件名是否合法
                if (m_log_filename.Contains("\\") ||
                    m_log_filename.Contains("/") ||
                    m_log_filename.Contains(":") ||
                    m_log_filename.Contains("*") ||
                    m_log_filename.Contains("?") ||
                    m_log_filename.Contains("<") ||
                    m_log_filename.Contains(">") ||
                    m_log_filename.Contains("|") ||
                    m_log_filename.Contains(".") ||
                    (m_log_filename.Replace(" ", "").Length == 0))
                {
                    // A name of only spaces is already empty after the trim, so the Replace test
                    // catches it too.
                    SupportLibrary.MessageBox.cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //检查文件“路径+文件名”的组合是否合法
                bool bPathOK = false;
                try
                {
                    // The FileInfo constructor throws on a malformed or over-long path but creates
                    // nothing on disk; for example, path C:\logs and name run1 give
                    // C:\logs\run1.tmp.
                    string fileName = m_log_filename + ".tmp";
                    System.IO.FileInfo fi = new FileInfo(m_log_path + "\\" + fileName);
                    bPathOK = true;
                }
                catch
                {
                    bPathOK = false;
                }
                if (!bPathOK)
                {
                    SupportLibrary.MessageBox.cMessageBox.Show(INVALID_FILENAME, INVALID_FILENAME_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            //返回
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 单击“取消”按钮
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// 单击“路径浏览”按钮
        /// </summary>
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            //显示目录选择对话框
            FolderBrowseDlg.SelectedPath = PathText.Text;
            // The browser opens at the current path; if it is cancelled, the path stays unchanged.
            if (FolderBrowseDlg.ShowDialog() == DialogResult.OK)
            {
                PathText.Text = FolderBrowseDlg.SelectedPath;
            }
        }

        /// <summary>
        /// 改变“每次Sniffer启动时手动设置记录文件”选项
        /// </summary>
        private void AskCheck_ValueChanged(object sender, EventArgs e)
        {
            // Same rule as on load: the panel is disabled while asking is checked.
            RecordPanel.Enabled = (!AskCheck.Checked);
        }

        private void cOptions_Shown(object sender, EventArgs e)
        {
            OKBtn.Focus();
        }
    }
}
