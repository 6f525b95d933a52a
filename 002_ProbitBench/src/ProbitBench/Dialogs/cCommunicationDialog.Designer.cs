namespace ProbitBench.Dialogs
{
    partial class cCommunicationDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox InterfaceSelectBox;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox CommunicationSelectGroup;
        private System.Windows.Forms.Button TestResultButton;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox PhysicalAddressGroup;
        private System.Windows.Forms.TextBox PhysicalAddressText;
        private SkinDesign.PelvoLia.Button.cButton CancelBtn;
        private SkinDesign.PelvoLia.Button.cButton OKBtn;
        private SkinDesign.PelvoLia.Button.cButton InterfaceConfigButton;
        private SkinDesign.PelvoLia.Button.cButton PhysicalAddressScan;
        private SkinDesign.PelvoLia.Button.cButton InterfaceTestButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.InterfaceSelectBox = new System.Windows.Forms.ComboBox();
            this.CommunicationSelectGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.InterfaceTestButton = new SkinDesign.PelvoLia.Button.cButton();
            this.InterfaceConfigButton = new SkinDesign.PelvoLia.Button.cButton();
            this.TestResultButton = new System.Windows.Forms.Button();
            this.PhysicalAddressGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.PhysicalAddressScan = new SkinDesign.PelvoLia.Button.cButton();
            this.PhysicalAddressText = new System.Windows.Forms.TextBox();
            this.CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.CommunicationSelectGroup.SuspendLayout();
            this.PhysicalAddressGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // InterfaceSelectBox
            // 
            this.InterfaceSelectBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.InterfaceSelectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InterfaceSelectBox.FormattingEnabled = true;
            this.InterfaceSelectBox.Location = new System.Drawing.Point(6, 19);
            this.InterfaceSelectBox.Name = "InterfaceSelectBox";
            this.InterfaceSelectBox.Size = new System.Drawing.Size(270, 21);
            this.InterfaceSelectBox.TabIndex = 0;
            this.InterfaceSelectBox.SelectedIndexChanged += new System.EventHandler(this.InterfaceSelectBox_SelectedIndexChanged);
            // 
            // CommunicationSelectGroup
            // 
            this.CommunicationSelectGroup.Controls.Add(this.InterfaceTestButton);
            this.CommunicationSelectGroup.Controls.Add(this.InterfaceConfigButton);
            this.CommunicationSelectGroup.Controls.Add(this.TestResultButton);
            this.CommunicationSelectGroup.Controls.Add(this.InterfaceSelectBox);
            this.CommunicationSelectGroup.Location = new System.Drawing.Point(12, 9);
            this.CommunicationSelectGroup.MinimumSize = new System.Drawing.Size(16, 8);
            this.CommunicationSelectGroup.Name = "CommunicationSelectGroup";
            this.CommunicationSelectGroup.Size = new System.Drawing.Size(330, 76);
            this.CommunicationSelectGroup.TabIndex = 0;
            this.CommunicationSelectGroup.TabStop = false;
            this.CommunicationSelectGroup.Tag = "COM_TXT_1";
            this.CommunicationSelectGroup.Text = "Select interface:";
            // 
            // InterfaceTestButton
            // 
            this.InterfaceTestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InterfaceTestButton.BackColor = System.Drawing.Color.Transparent;
            this.InterfaceTestButton.ButtonText = "Test interface";
            this.InterfaceTestButton.Clickable = true;
            this.InterfaceTestButton.EnableHoverAnimation = false;
            this.InterfaceTestButton.HoverAnimationRate = 30;
            this.InterfaceTestButton.Location = new System.Drawing.Point(6, 46);
            this.InterfaceTestButton.Margin = new System.Windows.Forms.Padding(2);
            this.InterfaceTestButton.MinimumSize = new System.Drawing.Size(0, 20);
            this.InterfaceTestButton.Name = "InterfaceTestButton";
            this.InterfaceTestButton.ProgressAnimationRate = 4;
            this.InterfaceTestButton.ShowFocus = true;
            this.InterfaceTestButton.ShowProgressAnimation = false;
            this.InterfaceTestButton.ShowProgressAnimationVertical = false;
            this.InterfaceTestButton.Size = new System.Drawing.Size(270, 21);
            this.InterfaceTestButton.TabIndex = 2;
            this.InterfaceTestButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.InterfaceTestButton.Click += new System.EventHandler(this.InterfaceTestButton_Click);
            // 
            // InterfaceConfigButton
            // 
            this.InterfaceConfigButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InterfaceConfigButton.BackColor = System.Drawing.Color.Transparent;
            this.InterfaceConfigButton.ButtonText = "...";
            this.InterfaceConfigButton.Clickable = true;
            this.InterfaceConfigButton.EnableHoverAnimation = false;
            this.InterfaceConfigButton.HoverAnimationRate = 30;
            this.InterfaceConfigButton.Location = new System.Drawing.Point(282, 19);
            this.InterfaceConfigButton.Margin = new System.Windows.Forms.Padding(2);
            this.InterfaceConfigButton.MinimumSize = new System.Drawing.Size(0, 20);
            this.InterfaceConfigButton.Name = "InterfaceConfigButton";
            this.InterfaceConfigButton.ProgressAnimationRate = 4;
            this.InterfaceConfigButton.ShowFocus = true;
            this.InterfaceConfigButton.ShowProgressAnimation = false;
            this.InterfaceConfigButton.ShowProgressAnimationVertical = false;
            this.InterfaceConfigButton.Size = new System.Drawing.Size(42, 21);
            this.InterfaceConfigButton.TabIndex = 1;
            this.InterfaceConfigButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.InterfaceConfigButton.Click += new System.EventHandler(this.InterfaceConfigButton_Click);
            // 
            // TestResultButton
            // 
            this.TestResultButton.AccessibleDescription = "NONE";
            this.TestResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TestResultButton.Enabled = false;
            this.TestResultButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestResultButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.TestResultButton.ForeColor = System.Drawing.Color.Black;
            this.TestResultButton.Location = new System.Drawing.Point(282, 46);
            this.TestResultButton.Name = "TestResultButton";
            this.TestResultButton.Size = new System.Drawing.Size(42, 21);
            this.TestResultButton.TabIndex = 3;
            this.TestResultButton.Tag = "";
            this.TestResultButton.Text = "OK";
            this.TestResultButton.UseVisualStyleBackColor = true;
            // 
            // PhysicalAddressGroup
            // 
            this.PhysicalAddressGroup.Controls.Add(this.PhysicalAddressScan);
            this.PhysicalAddressGroup.Controls.Add(this.PhysicalAddressText);
            this.PhysicalAddressGroup.Location = new System.Drawing.Point(12, 91);
            this.PhysicalAddressGroup.MinimumSize = new System.Drawing.Size(16, 8);
            this.PhysicalAddressGroup.Name = "PhysicalAddressGroup";
            this.PhysicalAddressGroup.Size = new System.Drawing.Size(330, 49);
            this.PhysicalAddressGroup.TabIndex = 1;
            this.PhysicalAddressGroup.TabStop = false;
            this.PhysicalAddressGroup.Tag = "COM_TXT_1";
            this.PhysicalAddressGroup.Text = "Select physical address:";
            // 
            // PhysicalAddressScan
            // 
            this.PhysicalAddressScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PhysicalAddressScan.BackColor = System.Drawing.Color.Transparent;
            this.PhysicalAddressScan.ButtonText = "Scan";
            this.PhysicalAddressScan.Clickable = true;
            this.PhysicalAddressScan.EnableHoverAnimation = false;
            this.PhysicalAddressScan.HoverAnimationRate = 30;
            this.PhysicalAddressScan.Location = new System.Drawing.Point(282, 20);
            this.PhysicalAddressScan.Margin = new System.Windows.Forms.Padding(2);
            this.PhysicalAddressScan.MinimumSize = new System.Drawing.Size(0, 20);
            this.PhysicalAddressScan.Name = "PhysicalAddressScan";
            this.PhysicalAddressScan.ProgressAnimationRate = 4;
            this.PhysicalAddressScan.ShowFocus = true;
            this.PhysicalAddressScan.ShowProgressAnimation = false;
            this.PhysicalAddressScan.ShowProgressAnimationVertical = false;
            this.PhysicalAddressScan.Size = new System.Drawing.Size(42, 21);
            this.PhysicalAddressScan.TabIndex = 1;
            this.PhysicalAddressScan.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.PhysicalAddressScan.Click += new System.EventHandler(this.PhysicalAddressScan_Click);
            // 
            // PhysicalAddressText
            // 
            this.PhysicalAddressText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PhysicalAddressText.Location = new System.Drawing.Point(6, 20);
            this.PhysicalAddressText.Name = "PhysicalAddressText";
            this.PhysicalAddressText.Size = new System.Drawing.Size(270, 20);
            this.PhysicalAddressText.TabIndex = 0;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonText = "Cancel";
            this.CancelBtn.Clickable = true;
            this.CancelBtn.EnableHoverAnimation = false;
            this.CancelBtn.HoverAnimationRate = 30;
            this.CancelBtn.Location = new System.Drawing.Point(179, 146);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ProgressAnimationRate = 4;
            this.CancelBtn.ShowFocus = true;
            this.CancelBtn.ShowProgressAnimation = false;
            this.CancelBtn.ShowProgressAnimationVertical = false;
            this.CancelBtn.Size = new System.Drawing.Size(163, 24);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.ButtonText = "OK";
            this.OKBtn.Clickable = true;
            this.OKBtn.EnableHoverAnimation = false;
            this.OKBtn.HoverAnimationRate = 30;
            this.OKBtn.Location = new System.Drawing.Point(12, 146);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new System.Drawing.Size(163, 24);
            this.OKBtn.TabIndex = 2;
            this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // cCommunicationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.ClientSize = new System.Drawing.Size(354, 181);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.PhysicalAddressGroup);
            this.Controls.Add(this.CommunicationSelectGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cCommunicationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "KNX interface";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.cCommunicationDialog_Shown);
            this.CommunicationSelectGroup.ResumeLayout(false);
            this.PhysicalAddressGroup.ResumeLayout(false);
            this.PhysicalAddressGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
