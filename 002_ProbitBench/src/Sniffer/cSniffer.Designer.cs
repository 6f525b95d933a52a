namespace Sniffer
{
    partial class cSniffer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.HighlightLayerBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.TimeFormatDeltaCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.TimeFormatAbsCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.PauseBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.OptionsBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ClearBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.StopBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.RecordBtn = new SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton();
            this.GridView = new PelvoLia.StringTable2.cStringTable2();
            this.HighlightLayerBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveFileDlg
            // 
            this.SaveFileDlg.DefaultExt = "txt";
            // 
            // HighlightLayerBox
            // 
            this.HighlightLayerBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HighlightLayerBox.Controls.Add(this.TimeFormatDeltaCheck);
            this.HighlightLayerBox.Controls.Add(this.TimeFormatAbsCheck);
            this.HighlightLayerBox.Location = new System.Drawing.Point(373, 430);
            this.HighlightLayerBox.MinimumSize = new System.Drawing.Size(16, 8);
            this.HighlightLayerBox.Name = "HighlightLayerBox";
            this.HighlightLayerBox.Size = new System.Drawing.Size(135, 48);
            this.HighlightLayerBox.TabIndex = 4;
            this.HighlightLayerBox.TabStop = false;
            this.HighlightLayerBox.Text = "Time format";
            // 
            // TimeFormatDeltaCheck
            // 
            this.TimeFormatDeltaCheck.BackColor = System.Drawing.Color.Transparent;
            this.TimeFormatDeltaCheck.CheckBoxText = "Relative";
            this.TimeFormatDeltaCheck.Checked = false;
            this.TimeFormatDeltaCheck.Clickable = true;
            this.TimeFormatDeltaCheck.EnableHoverAnimation = false;
            this.TimeFormatDeltaCheck.HoverAnimationRate = 30;
            this.TimeFormatDeltaCheck.Location = new System.Drawing.Point(69, 22);
            this.TimeFormatDeltaCheck.Margin = new System.Windows.Forms.Padding(2);
            this.TimeFormatDeltaCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.TimeFormatDeltaCheck.Name = "TimeFormatDeltaCheck";
            this.TimeFormatDeltaCheck.ShowFocus = true;
            this.TimeFormatDeltaCheck.Size = new System.Drawing.Size(60, 16);
            this.TimeFormatDeltaCheck.TabIndex = 1;
            this.TimeFormatDeltaCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeFormatDeltaCheck.ValueChanged += new System.EventHandler(this.TimeFormatDeltaCheck_ValueChanged);
            // 
            // TimeFormatAbsCheck
            // 
            this.TimeFormatAbsCheck.BackColor = System.Drawing.Color.Transparent;
            this.TimeFormatAbsCheck.CheckBoxText = "Absolute";
            this.TimeFormatAbsCheck.Checked = false;
            this.TimeFormatAbsCheck.Clickable = true;
            this.TimeFormatAbsCheck.EnableHoverAnimation = false;
            this.TimeFormatAbsCheck.HoverAnimationRate = 30;
            this.TimeFormatAbsCheck.Location = new System.Drawing.Point(6, 22);
            this.TimeFormatAbsCheck.Margin = new System.Windows.Forms.Padding(2);
            this.TimeFormatAbsCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.TimeFormatAbsCheck.Name = "TimeFormatAbsCheck";
            this.TimeFormatAbsCheck.ShowFocus = true;
            this.TimeFormatAbsCheck.Size = new System.Drawing.Size(60, 16);
            this.TimeFormatAbsCheck.TabIndex = 0;
            this.TimeFormatAbsCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeFormatAbsCheck.ValueChanged += new System.EventHandler(this.TimeFormatAbsCheck_ValueChanged);
            // 
            // PauseBtn
            // 
            this.PauseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PauseBtn.BackColor = System.Drawing.Color.Transparent;
            this.PauseBtn.ButtonText = "Pause";
            this.PauseBtn.Checked = false;
            this.PauseBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.PauseBtn.CheckedColorStop = System.Drawing.Color.Red;
            this.PauseBtn.Clickable = true;
            this.PauseBtn.EnableChecked = false;
            this.PauseBtn.Enabled = false;
            this.PauseBtn.EnableHoverAnimation = false;
            this.PauseBtn.HoverAnimationRate = 30;
            this.PauseBtn.Location = new System.Drawing.Point(67, 430);
            this.PauseBtn.Margin = new System.Windows.Forms.Padding(2);
            this.PauseBtn.MediaCheckButtonText = "Pause";
            this.PauseBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Pause;
            this.PauseBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.PauseBtn.Name = "PauseBtn";
            this.PauseBtn.ProgressAnimationRate = 4;
            this.PauseBtn.ShowFocus = true;
            this.PauseBtn.ShowProgressAnimation = false;
            this.PauseBtn.ShowProgressAnimationVertical = false;
            this.PauseBtn.Size = new System.Drawing.Size(60, 48);
            this.PauseBtn.TabIndex = 2;
            this.PauseBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.PauseBtn.Click += new System.EventHandler(this.PauseBtn_Click);
            // 
            // OptionsBtn
            // 
            this.OptionsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OptionsBtn.BackColor = System.Drawing.Color.Transparent;
            this.OptionsBtn.ButtonText = "Options";
            this.OptionsBtn.Clickable = true;
            this.OptionsBtn.EnableHoverAnimation = false;
            this.OptionsBtn.HoverAnimationRate = 30;
            this.OptionsBtn.Location = new System.Drawing.Point(577, 430);
            this.OptionsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OptionsBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OptionsBtn.Name = "OptionsBtn";
            this.OptionsBtn.ProgressAnimationRate = 4;
            this.OptionsBtn.ShowFocus = true;
            this.OptionsBtn.ShowProgressAnimation = false;
            this.OptionsBtn.ShowProgressAnimationVertical = false;
            this.OptionsBtn.Size = new System.Drawing.Size(60, 48);
            this.OptionsBtn.TabIndex = 6;
            this.OptionsBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
            // 
            // ClearBtn
            // 
            this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearBtn.ButtonText = "Clear";
            this.ClearBtn.Checked = false;
            this.ClearBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.ClearBtn.CheckedColorStop = System.Drawing.Color.Red;
            this.ClearBtn.Clickable = true;
            this.ClearBtn.EnableChecked = false;
            this.ClearBtn.EnableHoverAnimation = false;
            this.ClearBtn.HoverAnimationRate = 30;
            this.ClearBtn.Location = new System.Drawing.Point(513, 430);
            this.ClearBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ClearBtn.MediaCheckButtonText = "Clear";
            this.ClearBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Delete;
            this.ClearBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.ProgressAnimationRate = 4;
            this.ClearBtn.ShowFocus = true;
            this.ClearBtn.ShowProgressAnimation = false;
            this.ClearBtn.ShowProgressAnimationVertical = false;
            this.ClearBtn.Size = new System.Drawing.Size(60, 48);
            this.ClearBtn.TabIndex = 5;
            this.ClearBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // StopBtn
            // 
            this.StopBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StopBtn.BackColor = System.Drawing.Color.Transparent;
            this.StopBtn.ButtonText = "Stop";
            this.StopBtn.Checked = false;
            this.StopBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.StopBtn.CheckedColorStop = System.Drawing.Color.Red;
            this.StopBtn.Clickable = true;
            this.StopBtn.EnableChecked = false;
            this.StopBtn.Enabled = false;
            this.StopBtn.EnableHoverAnimation = false;
            this.StopBtn.HoverAnimationRate = 30;
            this.StopBtn.Location = new System.Drawing.Point(131, 430);
            this.StopBtn.Margin = new System.Windows.Forms.Padding(2);
            this.StopBtn.MediaCheckButtonText = "Stop";
            this.StopBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Stop;
            this.StopBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.ProgressAnimationRate = 2;
            this.StopBtn.ShowFocus = true;
            this.StopBtn.ShowProgressAnimation = false;
            this.StopBtn.ShowProgressAnimationVertical = false;
            this.StopBtn.Size = new System.Drawing.Size(60, 48);
            this.StopBtn.TabIndex = 3;
            this.StopBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            // 
            // RecordBtn
            // 
            this.RecordBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RecordBtn.BackColor = System.Drawing.Color.Transparent;
            this.RecordBtn.ButtonText = "Record";
            this.RecordBtn.Checked = false;
            this.RecordBtn.CheckedColorStart = System.Drawing.Color.Red;
            this.RecordBtn.CheckedColorStop = System.Drawing.Color.Red;
            this.RecordBtn.Clickable = true;
            this.RecordBtn.EnableChecked = false;
            this.RecordBtn.EnableHoverAnimation = false;
            this.RecordBtn.HoverAnimationRate = 30;
            this.RecordBtn.Location = new System.Drawing.Point(3, 430);
            this.RecordBtn.Margin = new System.Windows.Forms.Padding(2);
            this.RecordBtn.MediaCheckButtonText = "Record";
            this.RecordBtn.MediaState = SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState.Record;
            this.RecordBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.RecordBtn.Name = "RecordBtn";
            this.RecordBtn.ProgressAnimationRate = 2;
            this.RecordBtn.ShowFocus = true;
            this.RecordBtn.ShowProgressAnimation = false;
            this.RecordBtn.ShowProgressAnimationVertical = true;
            this.RecordBtn.Size = new System.Drawing.Size(60, 48);
            this.RecordBtn.TabIndex = 1;
            this.RecordBtn.TextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.RecordBtn.Click += new System.EventHandler(this.RecordBtn_Click);
            // 
            // GridView
            // 
            this.GridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridView.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.GridView.BackColor = System.Drawing.Color.Transparent;
            this.GridView.CausesValidation = false;
            this.GridView.Location = new System.Drawing.Point(3, 3);
            this.GridView.Margin = new System.Windows.Forms.Padding(2);
            this.GridView.MinimumSize = new System.Drawing.Size(45, 38);
            this.GridView.Name = "GridView";
            this.GridView.SelectedColor = System.Drawing.SystemColors.ActiveCaption;
            this.GridView.SelectedTextColor = System.Drawing.Color.White;
            this.GridView.Size = new System.Drawing.Size(634, 423);
            this.GridView.TabIndex = 0;
            this.GridView.UpdateLimiterDuration = 100;
            this.GridView.LineDoubleClick += new PelvoLia.StringTable2.dLineEventHandler2(this.GridView_LineDoubleClick);
            // 
            // cSniffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HighlightLayerBox);
            this.Controls.Add(this.PauseBtn);
            this.Controls.Add(this.OptionsBtn);
            this.Controls.Add(this.ClearBtn);
            this.Controls.Add(this.StopBtn);
            this.Controls.Add(this.RecordBtn);
            this.Controls.Add(this.GridView);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "cSniffer";
            this.Size = new System.Drawing.Size(640, 480);
            this.HighlightLayerBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton RecordBtn;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton ClearBtn;
        private PelvoLia.StringTable2.cStringTable2 GridView;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton StopBtn;
        private SkinDesign.PelvoLia.Button.cButton OptionsBtn;
        private System.Windows.Forms.SaveFileDialog SaveFileDlg;
        private SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton PauseBtn;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox HighlightLayerBox;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox TimeFormatDeltaCheck;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox TimeFormatAbsCheck;

        //
        // External variables
        //
        public static string DEFAULT_RECORD_FILE_PATH = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal).ToString();
        public static string DEFAULT_RECORD_FILE_NAME = "Sniffer";
        public static string DEFAULT_RECORD_EXTENSION = ".txt";
        public static string DEFAULT_RECORD_RAW_EXTENSION = ".xml";
    }
}
