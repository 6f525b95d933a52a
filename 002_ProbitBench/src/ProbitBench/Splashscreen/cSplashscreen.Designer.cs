namespace ProbitBench.Splashscreen {
    internal partial class cSplashscreen {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSplashscreen));
            this.ProbitListBox = new System.Windows.Forms.ComboBox();
            this.InfoBox = new System.Windows.Forms.RichTextBox();
            this.ProfileBox = new System.Windows.Forms.ComboBox();
            this.RemoveProfileBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.DuplicateProfileBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.CreateProfileBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.QuitBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.RescanBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ContinueBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ConnectBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ScanForColourBox = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.ScanForColourLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ProbitListBox
            // 
            this.ProbitListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.ProbitListBox.FormattingEnabled = true;
            this.ProbitListBox.Location = new System.Drawing.Point(495, 35);
            this.ProbitListBox.Name = "ProbitListBox";
            this.ProbitListBox.Size = new System.Drawing.Size(140, 20);
            this.ProbitListBox.TabIndex = 0;
            this.ProbitListBox.SelectedIndexChanged += new System.EventHandler(this.ProbitListBox_SelectedIndexChanged);
            // 
            // InfoBox
            // 
            this.InfoBox.Location = new System.Drawing.Point(40, 302);
            this.InfoBox.Name = "InfoBox";
            this.InfoBox.ReadOnly = true;
            this.InfoBox.Size = new System.Drawing.Size(740, 46);
            this.InfoBox.TabIndex = 8;
            this.InfoBox.TabStop = false;
            this.InfoBox.Text = resources.GetString("InfoBox.Text");
            // 
            // ProfileBox
            // 
            this.ProfileBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.ProfileBox.FormattingEnabled = true;
            this.ProfileBox.Items.AddRange(new object[] {
            "Default",
            "Laoyut A",
            "Layout B"});
            this.ProfileBox.Location = new System.Drawing.Point(494, 159);
            this.ProfileBox.Name = "ProfileBox";
            this.ProfileBox.Size = new System.Drawing.Size(140, 20);
            this.ProfileBox.TabIndex = 4;
            // 
            // RemoveProfileBtn
            // 
            this.RemoveProfileBtn.BackColor = System.Drawing.Color.Transparent;
            this.RemoveProfileBtn.ButtonText = "Delete profile";
            this.RemoveProfileBtn.Clickable = true;
            this.RemoveProfileBtn.EnableHoverAnimation = false;
            this.RemoveProfileBtn.EnableMouseButtonActionByKey = true;
            this.RemoveProfileBtn.FontSizeScale = 1F;
            this.RemoveProfileBtn.HoverAnimationRate = 30;
            this.RemoveProfileBtn.IsVirtualDisabled = false;
            this.RemoveProfileBtn.Location = new System.Drawing.Point(640, 215);
            this.RemoveProfileBtn.Margin = new System.Windows.Forms.Padding(2);
            this.RemoveProfileBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.RemoveProfileBtn.Name = "RemoveProfileBtn";
            this.RemoveProfileBtn.ProgressAnimationRate = 4;
            this.RemoveProfileBtn.ShowFocus = true;
            this.RemoveProfileBtn.ShowProgressAnimation = false;
            this.RemoveProfileBtn.ShowProgressAnimationVertical = false;
            this.RemoveProfileBtn.Size = new System.Drawing.Size(140, 24);
            this.RemoveProfileBtn.TabIndex = 6;
            this.RemoveProfileBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.RemoveProfileBtn.TextMargin = 4;
            this.RemoveProfileBtn.TextXOffset = 0;
            this.RemoveProfileBtn.TextYOffset = 0;
            this.RemoveProfileBtn.Click += new System.EventHandler(this.RemoveProfileBtn_Click);
            // 
            // DuplicateProfileBtn
            // 
            this.DuplicateProfileBtn.BackColor = System.Drawing.Color.Transparent;
            this.DuplicateProfileBtn.ButtonText = "Duplicate profile";
            this.DuplicateProfileBtn.Clickable = true;
            this.DuplicateProfileBtn.EnableHoverAnimation = false;
            this.DuplicateProfileBtn.EnableMouseButtonActionByKey = true;
            this.DuplicateProfileBtn.FontSizeScale = 1F;
            this.DuplicateProfileBtn.HoverAnimationRate = 30;
            this.DuplicateProfileBtn.IsVirtualDisabled = false;
            this.DuplicateProfileBtn.Location = new System.Drawing.Point(640, 187);
            this.DuplicateProfileBtn.Margin = new System.Windows.Forms.Padding(2);
            this.DuplicateProfileBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.DuplicateProfileBtn.Name = "DuplicateProfileBtn";
            this.DuplicateProfileBtn.ProgressAnimationRate = 4;
            this.DuplicateProfileBtn.ShowFocus = true;
            this.DuplicateProfileBtn.ShowProgressAnimation = false;
            this.DuplicateProfileBtn.ShowProgressAnimationVertical = false;
            this.DuplicateProfileBtn.Size = new System.Drawing.Size(140, 24);
            this.DuplicateProfileBtn.TabIndex = 5;
            this.DuplicateProfileBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.DuplicateProfileBtn.TextMargin = 4;
            this.DuplicateProfileBtn.TextXOffset = 0;
            this.DuplicateProfileBtn.TextYOffset = 0;
            this.DuplicateProfileBtn.Click += new System.EventHandler(this.DuplicateProfileBtn_Click);
            // 
            // CreateProfileBtn
            // 
            this.CreateProfileBtn.BackColor = System.Drawing.Color.Transparent;
            this.CreateProfileBtn.ButtonText = "Create profile";
            this.CreateProfileBtn.Clickable = true;
            this.CreateProfileBtn.EnableHoverAnimation = false;
            this.CreateProfileBtn.EnableMouseButtonActionByKey = true;
            this.CreateProfileBtn.FontSizeScale = 1F;
            this.CreateProfileBtn.HoverAnimationRate = 30;
            this.CreateProfileBtn.IsVirtualDisabled = false;
            this.CreateProfileBtn.Location = new System.Drawing.Point(640, 159);
            this.CreateProfileBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CreateProfileBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CreateProfileBtn.Name = "CreateProfileBtn";
            this.CreateProfileBtn.ProgressAnimationRate = 4;
            this.CreateProfileBtn.ShowFocus = true;
            this.CreateProfileBtn.ShowProgressAnimation = false;
            this.CreateProfileBtn.ShowProgressAnimationVertical = false;
            this.CreateProfileBtn.Size = new System.Drawing.Size(140, 24);
            this.CreateProfileBtn.TabIndex = 5;
            this.CreateProfileBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CreateProfileBtn.TextMargin = 4;
            this.CreateProfileBtn.TextXOffset = 0;
            this.CreateProfileBtn.TextYOffset = 0;
            this.CreateProfileBtn.Click += new System.EventHandler(this.CreateProfileBtn_Click);
            // 
            // QuitBtn
            // 
            this.QuitBtn.BackColor = System.Drawing.Color.Transparent;
            this.QuitBtn.ButtonText = "Quit";
            this.QuitBtn.Clickable = true;
            this.QuitBtn.EnableHoverAnimation = false;
            this.QuitBtn.EnableMouseButtonActionByKey = true;
            this.QuitBtn.FontSizeScale = 1F;
            this.QuitBtn.HoverAnimationRate = 30;
            this.QuitBtn.IsVirtualDisabled = false;
            this.QuitBtn.Location = new System.Drawing.Point(640, 111);
            this.QuitBtn.Margin = new System.Windows.Forms.Padding(2);
            this.QuitBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.QuitBtn.Name = "QuitBtn";
            this.QuitBtn.ProgressAnimationRate = 4;
            this.QuitBtn.ShowFocus = true;
            this.QuitBtn.ShowProgressAnimation = false;
            this.QuitBtn.ShowProgressAnimationVertical = false;
            this.QuitBtn.Size = new System.Drawing.Size(140, 24);
            this.QuitBtn.TabIndex = 7;
            this.QuitBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.QuitBtn.TextMargin = 4;
            this.QuitBtn.TextXOffset = 0;
            this.QuitBtn.TextYOffset = 0;
            this.QuitBtn.Click += new System.EventHandler(this.QuitBtn_Click);
            // 
            // RescanBtn
            // 
            this.RescanBtn.BackColor = System.Drawing.Color.Transparent;
            this.RescanBtn.ButtonText = "Rescan";
            this.RescanBtn.Clickable = true;
            this.RescanBtn.EnableHoverAnimation = false;
            this.RescanBtn.EnableMouseButtonActionByKey = true;
            this.RescanBtn.FontSizeScale = 1F;
            this.RescanBtn.HoverAnimationRate = 30;
            this.RescanBtn.IsVirtualDisabled = false;
            this.RescanBtn.Location = new System.Drawing.Point(495, 63);
            this.RescanBtn.Margin = new System.Windows.Forms.Padding(2);
            this.RescanBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.RescanBtn.Name = "RescanBtn";
            this.RescanBtn.ProgressAnimationRate = 1;
            this.RescanBtn.ShowFocus = true;
            this.RescanBtn.ShowProgressAnimation = false;
            this.RescanBtn.ShowProgressAnimationVertical = true;
            this.RescanBtn.Size = new System.Drawing.Size(140, 24);
            this.RescanBtn.TabIndex = 1;
            this.RescanBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.RescanBtn.TextMargin = 4;
            this.RescanBtn.TextXOffset = 0;
            this.RescanBtn.TextYOffset = 0;
            this.RescanBtn.Click += new System.EventHandler(this.RescanBtn_Click);
            // 
            // ContinueBtn
            // 
            this.ContinueBtn.BackColor = System.Drawing.Color.Transparent;
            this.ContinueBtn.ButtonText = "Continue offline";
            this.ContinueBtn.Clickable = true;
            this.ContinueBtn.EnableHoverAnimation = false;
            this.ContinueBtn.EnableMouseButtonActionByKey = true;
            this.ContinueBtn.FontSizeScale = 1F;
            this.ContinueBtn.HoverAnimationRate = 30;
            this.ContinueBtn.IsVirtualDisabled = false;
            this.ContinueBtn.Location = new System.Drawing.Point(640, 63);
            this.ContinueBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ContinueBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ContinueBtn.Name = "ContinueBtn";
            this.ContinueBtn.ProgressAnimationRate = 4;
            this.ContinueBtn.ShowFocus = true;
            this.ContinueBtn.ShowProgressAnimation = false;
            this.ContinueBtn.ShowProgressAnimationVertical = false;
            this.ContinueBtn.Size = new System.Drawing.Size(140, 24);
            this.ContinueBtn.TabIndex = 3;
            this.ContinueBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ContinueBtn.TextMargin = 4;
            this.ContinueBtn.TextXOffset = 0;
            this.ContinueBtn.TextYOffset = 0;
            this.ContinueBtn.Click += new System.EventHandler(this.ContinueBtn_Click);
            // 
            // ConnectBtn
            // 
            this.ConnectBtn.BackColor = System.Drawing.Color.Transparent;
            this.ConnectBtn.ButtonText = "Connect";
            this.ConnectBtn.Clickable = true;
            this.ConnectBtn.EnableHoverAnimation = false;
            this.ConnectBtn.EnableMouseButtonActionByKey = true;
            this.ConnectBtn.FontSizeScale = 1F;
            this.ConnectBtn.HoverAnimationRate = 30;
            this.ConnectBtn.IsVirtualDisabled = false;
            this.ConnectBtn.Location = new System.Drawing.Point(640, 35);
            this.ConnectBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ConnectBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ConnectBtn.Name = "ConnectBtn";
            this.ConnectBtn.ProgressAnimationRate = 4;
            this.ConnectBtn.ShowFocus = true;
            this.ConnectBtn.ShowProgressAnimation = false;
            this.ConnectBtn.ShowProgressAnimationVertical = false;
            this.ConnectBtn.Size = new System.Drawing.Size(140, 24);
            this.ConnectBtn.TabIndex = 2;
            this.ConnectBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ConnectBtn.TextMargin = 4;
            this.ConnectBtn.TextXOffset = 0;
            this.ConnectBtn.TextYOffset = 0;
            this.ConnectBtn.Click += new System.EventHandler(this.ConnectBtn_Click);
            // 
            // ScanForColourBox
            // 
            this.ScanForColourBox.ActivityCheckedColorStart = System.Drawing.Color.Yellow;
            this.ScanForColourBox.ActivityCheckedColorStop = System.Drawing.Color.Khaki;
            this.ScanForColourBox.BackColor = System.Drawing.Color.Transparent;
            this.ScanForColourBox.ButtonText = "";
            this.ScanForColourBox.ChangeCheckStateOnClick = true;
            this.ScanForColourBox.CheckColorMode = default(SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eCheckColorMode);
            this.ScanForColourBox.Checked = true;
            this.ScanForColourBox.CheckSizeOffset = 3;
            this.ScanForColourBox.Clickable = true;
            this.ScanForColourBox.EnableCheckability = true;
            this.ScanForColourBox.EnableHoverAnimation = false;
            this.ScanForColourBox.EnableMouseButtonActionByKey = true;
            this.ScanForColourBox.FontSizeScale = 1F;
            this.ScanForColourBox.HoverAnimationRate = 30;
            this.ScanForColourBox.IsVirtualDisabled = false;
            this.ScanForColourBox.Location = new System.Drawing.Point(495, 91);
            this.ScanForColourBox.Margin = new System.Windows.Forms.Padding(2);
            this.ScanForColourBox.MediaState = default(SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton.eMediaState);
            this.ScanForColourBox.MediaSymbolYOffset = 0;
            this.ScanForColourBox.MinimumSize = new System.Drawing.Size(8, 8);
            this.ScanForColourBox.Name = "ScanForColourBox";
            this.ScanForColourBox.NeutralCheckedColorStart = System.Drawing.Color.DodgerBlue;
            this.ScanForColourBox.NeutralCheckedColorStop = System.Drawing.Color.LightSkyBlue;
            this.ScanForColourBox.NotOKCheckedColorStart = System.Drawing.Color.Red;
            this.ScanForColourBox.NotOKCheckedColorStop = System.Drawing.Color.Salmon;
            this.ScanForColourBox.OKCheckedColorStart = System.Drawing.Color.Green;
            this.ScanForColourBox.OKCheckedColorStop = System.Drawing.Color.LawnGreen;
            this.ScanForColourBox.ProgressAnimationRate = 4;
            this.ScanForColourBox.ShowFocus = true;
            this.ScanForColourBox.ShowProgressAnimation = false;
            this.ScanForColourBox.ShowProgressAnimationVertical = false;
            this.ScanForColourBox.Size = new System.Drawing.Size(16, 16);
            this.ScanForColourBox.TabIndex = 9;
            this.ScanForColourBox.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ScanForColourBox.TextMargin = 2;
            this.ScanForColourBox.TextXOffset = 0;
            this.ScanForColourBox.TextYOffset = 0;
            this.ScanForColourBox.Visible = false;
            this.ScanForColourBox.ValueChanged += new System.EventHandler(this.ScanForColourBox_ValueChanged);
            // 
            // ScanForColourLbl
            // 
            this.ScanForColourLbl.AutoSize = true;
            this.ScanForColourLbl.BackColor = System.Drawing.Color.Transparent;
            this.ScanForColourLbl.Location = new System.Drawing.Point(516, 92);
            this.ScanForColourLbl.Name = "ScanForColourLbl";
            this.ScanForColourLbl.Size = new System.Drawing.Size(106, 13);
            this.ScanForColourLbl.TabIndex = 10;
            this.ScanForColourLbl.Text = "scan for colour meter";
            this.ScanForColourLbl.Visible = false;
            // 
            // cSplashscreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(820, 360);
            this.ControlBox = false;
            this.Controls.Add(this.ScanForColourLbl);
            this.Controls.Add(this.ScanForColourBox);
            this.Controls.Add(this.RemoveProfileBtn);
            this.Controls.Add(this.DuplicateProfileBtn);
            this.Controls.Add(this.CreateProfileBtn);
            this.Controls.Add(this.ProfileBox);
            this.Controls.Add(this.InfoBox);
            this.Controls.Add(this.QuitBtn);
            this.Controls.Add(this.RescanBtn);
            this.Controls.Add(this.ProbitListBox);
            this.Controls.Add(this.ContinueBtn);
            this.Controls.Add(this.ConnectBtn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(820, 360);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(820, 360);
            this.Name = "cSplashscreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splashscreen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.cSplashscreen_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cSplashscreen_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cSplashscreen_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton ConnectBtn;
        private System.Windows.Forms.ComboBox ProbitListBox;
        private SkinDesign.PelvoLia.Button.cButton RescanBtn;
        private SkinDesign.PelvoLia.Button.cButton QuitBtn;
        private System.Windows.Forms.RichTextBox InfoBox;
        private SkinDesign.PelvoLia.Button.cButton ContinueBtn;
        private System.Windows.Forms.ComboBox ProfileBox;
        private SkinDesign.PelvoLia.Button.cButton CreateProfileBtn;
        private SkinDesign.PelvoLia.Button.cButton RemoveProfileBtn;
        private SkinDesign.PelvoLia.Button.cButton DuplicateProfileBtn;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox ScanForColourBox;
        private System.Windows.Forms.Label ScanForColourLbl;
    }
}
