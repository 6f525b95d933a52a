using System;
using System.Windows.Forms;

namespace ProbitBench.Sequences
{
    /// <summary>
    /// Dialog asking where the log of a test run is saved. OK keeps the entered folder and name,
    /// Cancel does not start the run. It offers no Ignore: the start takes Ignore as an invalid
    /// folder (error box, run not started), a run always writes its log.
    /// </summary>
    internal class cSequenceSave : Form
    {
        public string m_log_file_path = "";
        public string m_log_file_name = "";
        public bool m_use_timestamp = false;
        public bool m_create_subfolder = false;

        private Label PathLabel;
        private TextBox PathText;
        private Button BrowseBtn;
        private Label NameLabel;
        private TextBox NameText;
        private Label InfoLabel;
        private Button OKBtn;
        private Button CancelBtn;

        public cSequenceSave()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            PathText.Text = m_log_file_path;
            NameText.Text = m_log_file_name;
            InfoLabel.Text = (m_use_timestamp ? "A timestamp is added to the name. " : "") + (m_create_subfolder ? "A subfolder is created." : "");
            base.OnShown(e);
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = PathText.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    PathText.Text = dialog.SelectedPath;
                }
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            // OK keeps what was typed; Cancel drops it.
            if (sender != CancelBtn)
            {
                m_log_file_path = PathText.Text;
                m_log_file_name = NameText.Text;
            }
        }

        private void InitializeComponent()
        {
            PathLabel = new Label();
            PathText = new TextBox();
            BrowseBtn = new Button();
            NameLabel = new Label();
            NameText = new TextBox();
            InfoLabel = new Label();
            OKBtn = new Button();
            CancelBtn = new Button();
            SuspendLayout();

            PathLabel.Location = new System.Drawing.Point(12, 15);
            PathLabel.Size = new System.Drawing.Size(60, 20);
            PathLabel.Text = "Folder";
            PathText.Location = new System.Drawing.Point(80, 12);
            PathText.Size = new System.Drawing.Size(300, 20);
            BrowseBtn.Location = new System.Drawing.Point(386, 10);
            BrowseBtn.Size = new System.Drawing.Size(30, 23);
            BrowseBtn.Text = "...";
            BrowseBtn.Click += new EventHandler(BrowseBtn_Click);
            NameLabel.Location = new System.Drawing.Point(12, 45);
            NameLabel.Size = new System.Drawing.Size(60, 20);
            NameLabel.Text = "Name";
            NameText.Location = new System.Drawing.Point(80, 42);
            NameText.Size = new System.Drawing.Size(336, 20);
            InfoLabel.Location = new System.Drawing.Point(12, 72);
            InfoLabel.Size = new System.Drawing.Size(404, 20);
            OKBtn.DialogResult = DialogResult.OK;
            OKBtn.Location = new System.Drawing.Point(258, 100);
            OKBtn.Size = new System.Drawing.Size(75, 23);
            OKBtn.Text = "OK";
            OKBtn.Click += new EventHandler(CloseBtn_Click);
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new System.Drawing.Point(341, 100);
            CancelBtn.Size = new System.Drawing.Size(75, 23);
            CancelBtn.Text = "Cancel";
            CancelBtn.Click += new EventHandler(CloseBtn_Click);

            AcceptButton = OKBtn;
            CancelButton = CancelBtn;
            ClientSize = new System.Drawing.Size(428, 135);
            Controls.Add(PathLabel);
            Controls.Add(PathText);
            Controls.Add(BrowseBtn);
            Controls.Add(NameLabel);
            Controls.Add(NameText);
            Controls.Add(InfoLabel);
            Controls.Add(OKBtn);
            Controls.Add(CancelBtn);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save test log";
            ResumeLayout(false);
        }
    }
}
