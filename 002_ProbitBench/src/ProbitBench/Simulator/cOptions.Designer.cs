namespace ProbitBench.Simulator
{
    partial class cOptions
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cOptions));
            this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.FolderBrowseDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.DataTypeSelectionBox = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.ButtonText = "OK";
            this.OKBtn.Clickable = true;
            this.OKBtn.EnableHoverAnimation = false;
            this.OKBtn.EnableMouseButtonActionByKey = true;
            this.OKBtn.FontSizeScale = 1F;
            this.OKBtn.HoverAnimationRate = 30;
            this.OKBtn.IsVirtualDisabled = false;
            this.OKBtn.Location = new System.Drawing.Point(12, 441);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new System.Drawing.Size(156, 24);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKBtn.TextMargin = 4;
            this.OKBtn.TextXOffset = 0;
            this.OKBtn.TextYOffset = 0;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonText = "Cancel";
            this.CancelBtn.Clickable = true;
            this.CancelBtn.EnableHoverAnimation = false;
            this.CancelBtn.EnableMouseButtonActionByKey = true;
            this.CancelBtn.FontSizeScale = 1F;
            this.CancelBtn.HoverAnimationRate = 30;
            this.CancelBtn.IsVirtualDisabled = false;
            this.CancelBtn.Location = new System.Drawing.Point(380, 441);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ProgressAnimationRate = 4;
            this.CancelBtn.ShowFocus = true;
            this.CancelBtn.ShowProgressAnimation = false;
            this.CancelBtn.ShowProgressAnimationVertical = false;
            this.CancelBtn.Size = new System.Drawing.Size(156, 24);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelBtn.TextMargin = 4;
            this.CancelBtn.TextXOffset = 0;
            this.CancelBtn.TextYOffset = 0;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // DataTypeSelectionBox
            // 
            this.DataTypeSelectionBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataTypeSelectionBox.CheckOnClick = true;
            this.DataTypeSelectionBox.FormattingEnabled = true;
            this.DataTypeSelectionBox.HorizontalScrollbar = true;
            this.DataTypeSelectionBox.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M"});
            this.DataTypeSelectionBox.Location = new System.Drawing.Point(12, 12);
            this.DataTypeSelectionBox.Name = "DataTypeSelectionBox";
            this.DataTypeSelectionBox.Size = new System.Drawing.Size(524, 424);
            this.DataTypeSelectionBox.TabIndex = 0;
            // 
            // cOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 476);
            this.ControlBox = false;
            this.Controls.Add(this.DataTypeSelectionBox);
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
            this.Text = "Simulator options";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Options_Load);
            this.Shown += new System.EventHandler(this.cOptions_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton OKBtn;
        private SkinDesign.PelvoLia.Button.cButton CancelBtn;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowseDlg;
        private System.Windows.Forms.CheckedListBox DataTypeSelectionBox;
    }
}
