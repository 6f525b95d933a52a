using System;
using System.Windows.Forms;

namespace ProbitConstants.TimeElement
{
    /// <summary>
    /// Asks where to save the log of a sequence run: OK saves under the path and name, Ignore runs
    /// without a log, Cancel does not run.
    /// </summary>
    public class cSequenceSave : Form
    {
        public string m_log_file_path = "";
        public string m_log_file_name = "";
        public bool m_use_timestamp;
        public bool m_create_subfolder;

        private TextBox m_path_box = new TextBox();
        private TextBox m_name_box = new TextBox();
        private CheckBox m_timestamp_box = new CheckBox();
        private CheckBox m_subfolder_box = new CheckBox();

        public cSequenceSave()
        {
            Text = "Save log";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 150);

            Button browse = new Button() { Text = "...", Left = 380, Top = 10, Width = 30 };
            Button ok = new Button() { Text = "Save", Left = 170, Top = 115, DialogResult = DialogResult.OK };
            Button ignore = new Button() { Text = "No log", Left = 250, Top = 115, DialogResult = DialogResult.Ignore };
            Button cancel = new Button() { Text = "Cancel", Left = 330, Top = 115, DialogResult = DialogResult.Cancel };
            m_path_box.SetBounds(90, 12, 285, 20);
            m_name_box.SetBounds(90, 40, 320, 20);
            m_timestamp_box.SetBounds(90, 66, 320, 20);
            m_subfolder_box.SetBounds(90, 88, 320, 20);
            m_timestamp_box.Text = "Add time stamp to the name";
            m_subfolder_box.Text = "Create a sub folder";
            m_timestamp_box.Enabled = m_subfolder_box.Enabled = false;
            Controls.AddRange(new Control[] { new Label() { Text = "Folder", Left = 10, Top = 15, Width = 75 }, new Label() { Text = "Name", Left = 10, Top = 43, Width = 75 },
                m_path_box, m_name_box, m_timestamp_box, m_subfolder_box, browse, ok, ignore, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            browse.Click += (sender, e) =>
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog() { SelectedPath = m_path_box.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK) { m_path_box.Text = dialog.SelectedPath; }
                }
            };
        }

        protected override void OnShown(EventArgs e)
        {
            m_path_box.Text = m_log_file_path;
            m_name_box.Text = m_log_file_name;
            m_timestamp_box.Checked = m_use_timestamp;
            m_subfolder_box.Checked = m_create_subfolder;
            base.OnShown(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            m_log_file_path = m_path_box.Text;
            m_log_file_name = m_name_box.Text;
            base.OnFormClosing(e);
        }
    }
}
