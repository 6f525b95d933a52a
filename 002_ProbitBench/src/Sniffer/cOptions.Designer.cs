using System.Windows.Forms;
namespace Sniffer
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
            this.RecordOptionBox = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.AskCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RecordPanel = new System.Windows.Forms.Panel();
            this.SearchBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.PathText = new System.Windows.Forms.TextBox();
            this.NameText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.RecordOptionBox.SuspendLayout();
            this.RecordPanel.SuspendLayout();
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
            this.OKBtn.Location = new System.Drawing.Point(10, 122);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new System.Drawing.Size(156, 24);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonText = "Cancel";
            this.CancelBtn.Clickable = true;
            this.CancelBtn.EnableHoverAnimation = false;
            this.CancelBtn.HoverAnimationRate = 30;
            this.CancelBtn.Location = new System.Drawing.Point(176, 122);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ProgressAnimationRate = 4;
            this.CancelBtn.ShowFocus = true;
            this.CancelBtn.ShowProgressAnimation = false;
            this.CancelBtn.ShowProgressAnimationVertical = false;
            this.CancelBtn.Size = new System.Drawing.Size(156, 24);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // RecordOptionBox
            // 
            this.RecordOptionBox.Controls.Add(this.AskCheck);
            this.RecordOptionBox.Controls.Add(this.label1);
            this.RecordOptionBox.Controls.Add(this.RecordPanel);
            this.RecordOptionBox.Location = new System.Drawing.Point(12, 12);
            this.RecordOptionBox.Name = "RecordOptionBox";
            this.RecordOptionBox.Size = new System.Drawing.Size(320, 105);
            this.RecordOptionBox.TabIndex = 2;
            this.RecordOptionBox.TabStop = false;
            this.RecordOptionBox.Text = "Record file";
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ask for record file";
            // 
            // RecordPanel
            // 
            this.RecordPanel.Controls.Add(this.SearchBtn);
            this.RecordPanel.Controls.Add(this.PathText);
            this.RecordPanel.Controls.Add(this.NameText);
            this.RecordPanel.Controls.Add(this.label2);
            this.RecordPanel.Controls.Add(this.label3);
            this.RecordPanel.Location = new System.Drawing.Point(6, 39);
            this.RecordPanel.Name = "RecordPanel";
            this.RecordPanel.Size = new System.Drawing.Size(308, 60);
            this.RecordPanel.TabIndex = 1;
            // 
            // SearchBtn
            // 
            this.SearchBtn.BackColor = System.Drawing.Color.Transparent;
            this.SearchBtn.ButtonText = "...";
            this.SearchBtn.Clickable = true;
            this.SearchBtn.EnableHoverAnimation = false;
            this.SearchBtn.HoverAnimationRate = 30;
            this.SearchBtn.Location = new System.Drawing.Point(274, 4);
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
            // PathText
            // 
            this.PathText.Location = new System.Drawing.Point(69, 6);
            this.PathText.Name = "PathText";
            this.PathText.ReadOnly = true;
            this.PathText.Size = new System.Drawing.Size(200, 20);
            this.PathText.TabIndex = 0;
            this.PathText.TabStop = false;
            // 
            // NameText
            // 
            this.NameText.Location = new System.Drawing.Point(69, 32);
            this.NameText.Name = "NameText";
            this.NameText.Size = new System.Drawing.Size(231, 20);
            this.NameText.TabIndex = 2;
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
            // cOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 157);
            this.Controls.Add(this.RecordOptionBox);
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
            this.Text = "Sniffer options";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Options_Load);
            this.Shown += new System.EventHandler(this.cOptions_Shown);
            this.RecordOptionBox.ResumeLayout(false);
            this.RecordOptionBox.PerformLayout();
            this.RecordPanel.ResumeLayout(false);
            this.RecordPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton OKBtn;
        private SkinDesign.PelvoLia.Button.cButton CancelBtn;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowseDlg;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox RecordOptionBox;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox AskCheck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel RecordPanel;
        private SkinDesign.PelvoLia.Button.cButton SearchBtn;
        private System.Windows.Forms.TextBox PathText;
        private System.Windows.Forms.TextBox NameText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

    }
}
