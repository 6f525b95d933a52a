namespace ProbitBench
{
    partial class cEULA
    {
        private System.ComponentModel.IContainer components = null;
        private SkinDesign.PelvoLia.Button.cButton AcceptBtn;
        private SkinDesign.PelvoLia.Button.cButton DeclineBtn;
        private System.Windows.Forms.RichTextBox InfoBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cEULA));
            this.AcceptBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.DeclineBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.InfoBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // AcceptBtn
            // 
            this.AcceptBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AcceptBtn.BackColor = System.Drawing.Color.Transparent;
            this.AcceptBtn.ButtonText = "Accept";
            this.AcceptBtn.Clickable = true;
            this.AcceptBtn.EnableHoverAnimation = false;
            this.AcceptBtn.HoverAnimationRate = 30;
            this.AcceptBtn.Location = new System.Drawing.Point(11, 418);
            this.AcceptBtn.Margin = new System.Windows.Forms.Padding(2);
            this.AcceptBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.AcceptBtn.Name = "AcceptBtn";
            this.AcceptBtn.ProgressAnimationRate = 4;
            this.AcceptBtn.ShowFocus = true;
            this.AcceptBtn.ShowProgressAnimation = false;
            this.AcceptBtn.ShowProgressAnimationVertical = false;
            this.AcceptBtn.Size = new System.Drawing.Size(100, 24);
            this.AcceptBtn.TabIndex = 1;
            this.AcceptBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.AcceptBtn.Click += new System.EventHandler(this.AcceptBtn_Click);
            // 
            // DeclineBtn
            // 
            this.DeclineBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeclineBtn.BackColor = System.Drawing.Color.Transparent;
            this.DeclineBtn.ButtonText = "Decline";
            this.DeclineBtn.Clickable = true;
            this.DeclineBtn.EnableHoverAnimation = false;
            this.DeclineBtn.HoverAnimationRate = 30;
            this.DeclineBtn.Location = new System.Drawing.Point(363, 418);
            this.DeclineBtn.Margin = new System.Windows.Forms.Padding(2);
            this.DeclineBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.DeclineBtn.Name = "DeclineBtn";
            this.DeclineBtn.ProgressAnimationRate = 4;
            this.DeclineBtn.ShowFocus = true;
            this.DeclineBtn.ShowProgressAnimation = false;
            this.DeclineBtn.ShowProgressAnimationVertical = false;
            this.DeclineBtn.Size = new System.Drawing.Size(100, 24);
            this.DeclineBtn.TabIndex = 2;
            this.DeclineBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.DeclineBtn.Click += new System.EventHandler(this.DeclineBtn_Click);
            // 
            // InfoBox
            // 
            this.InfoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoBox.BackColor = System.Drawing.SystemColors.Control;
            this.InfoBox.Location = new System.Drawing.Point(12, 12);
            this.InfoBox.Name = "InfoBox";
            this.InfoBox.ReadOnly = true;
            this.InfoBox.Size = new System.Drawing.Size(450, 401);
            this.InfoBox.TabIndex = 0;
            this.InfoBox.TabStop = false;
            this.InfoBox.Text = resources.GetString("InfoBox.Text");
            // 
            // cEULA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 453);
            this.Controls.Add(this.InfoBox);
            this.Controls.Add(this.DeclineBtn);
            this.Controls.Add(this.AcceptBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 480);
            this.Name = "cEULA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "End User Licence Agreement";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
