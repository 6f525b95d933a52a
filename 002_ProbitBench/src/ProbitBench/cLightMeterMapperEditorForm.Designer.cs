namespace ProbitBench
{
    using System.Windows.Forms;

    partial class cLightMeterMapperEditorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cLightMeterMapperEditorForm));
            this.OKBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AutomaticCheck = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.MeasurementParameters = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.OnOffThresholdTextBox = new System.Windows.Forms.TextBox();
            this.StabilizationTimeTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MeasurementParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.Clickable = true;
            this.OKBtn.EnableHoverAnimation = false;
            this.OKBtn.EnableMouseButtonActionByKey = true;
            this.OKBtn.FontSizeScale = 1F;
            this.OKBtn.HoverAnimationRate = 30;
            this.OKBtn.IsVirtualDisabled = false;
            this.OKBtn.Location = new System.Drawing.Point(12, 115);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(2);
            this.OKBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new System.Drawing.Size(100, 24);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.Clickable = true;
            this.CancelBtn.EnableHoverAnimation = false;
            this.CancelBtn.EnableMouseButtonActionByKey = true;
            this.CancelBtn.FontSizeScale = 1F;
            this.CancelBtn.HoverAnimationRate = 30;
            this.CancelBtn.IsVirtualDisabled = false;
            this.CancelBtn.Location = new System.Drawing.Point(122, 115);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(2);
            this.CancelBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ProgressAnimationRate = 4;
            this.CancelBtn.ShowFocus = true;
            this.CancelBtn.ShowProgressAnimation = false;
            this.CancelBtn.ShowProgressAnimationVertical = false;
            this.CancelBtn.Size = new System.Drawing.Size(100, 24);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Stabilization time (in s)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Use automatic measurement";
            // 
            // AutomaticCheck
            // 
            this.AutomaticCheck.BackColor = System.Drawing.Color.Transparent;
            this.AutomaticCheck.Checked = false;
            this.AutomaticCheck.Clickable = true;
            this.AutomaticCheck.EnableHoverAnimation = false;
            this.AutomaticCheck.EnableMouseButtonActionByKey = true;
            this.AutomaticCheck.FontSizeScale = 1F;
            this.AutomaticCheck.HoverAnimationRate = 30;
            this.AutomaticCheck.Location = new System.Drawing.Point(17, 11);
            this.AutomaticCheck.Margin = new System.Windows.Forms.Padding(2);
            this.AutomaticCheck.MinimumSize = new System.Drawing.Size(16, 16);
            this.AutomaticCheck.Name = "AutomaticCheck";
            this.AutomaticCheck.ShowFocus = true;
            this.AutomaticCheck.Size = new System.Drawing.Size(16, 16);
            this.AutomaticCheck.TabIndex = 0;
            this.AutomaticCheck.Text = "";
            this.AutomaticCheck.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutomaticCheck.ValueChanged += new System.EventHandler(this.AutomaticCheck_ValueChanged);
            // 
            // MeasurementParameters
            // 
            this.MeasurementParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MeasurementParameters.ClipBoxLength = 7;
            this.MeasurementParameters.Controls.Add(this.OnOffThresholdTextBox);
            this.MeasurementParameters.Controls.Add(this.StabilizationTimeTextBox);
            this.MeasurementParameters.Controls.Add(this.label4);
            this.MeasurementParameters.Controls.Add(this.label1);
            this.MeasurementParameters.FullBoxDrawing = true;
            this.MeasurementParameters.Location = new System.Drawing.Point(12, 36);
            this.MeasurementParameters.MinimumSize = new System.Drawing.Size(16, 8);
            this.MeasurementParameters.Name = "MeasurementParameters";
            this.MeasurementParameters.Size = new System.Drawing.Size(210, 73);
            this.MeasurementParameters.TabIndex = 2;
            this.MeasurementParameters.TabStop = false;
            this.MeasurementParameters.Text = "Measurement parameters";
            this.MeasurementParameters.TitleMiddlePosition = false;
            // 
            // OnOffThresholdTextBox
            // 
            this.OnOffThresholdTextBox.Location = new System.Drawing.Point(128, 47);
            this.OnOffThresholdTextBox.Name = "OnOffThresholdTextBox";
            this.OnOffThresholdTextBox.Size = new System.Drawing.Size(76, 20);
            this.OnOffThresholdTextBox.TabIndex = 3;
            // 
            // StabilizationTimeTextBox
            // 
            this.StabilizationTimeTextBox.Location = new System.Drawing.Point(128, 21);
            this.StabilizationTimeTextBox.Name = "StabilizationTimeTextBox";
            this.StabilizationTimeTextBox.Size = new System.Drawing.Size(76, 20);
            this.StabilizationTimeTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "On/Off threshold (in lx)";
            // 
            // cLightMeterMapperEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 150);
            this.ControlBox = false;
            this.Controls.Add(this.MeasurementParameters);
            this.Controls.Add(this.AutomaticCheck);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(250, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 190);
            this.Name = "cLightMeterMapperEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Light Meter Mapper Editor";
            this.TopMost = true;
            this.MeasurementParameters.ResumeLayout(false);
            this.MeasurementParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton OKBtn;
        private SkinDesign.PelvoLia.Button.cButton CancelBtn;
        private Label label1;
        private Label label2;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox AutomaticCheck;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox MeasurementParameters;
        private Label label4;
        private TextBox OnOffThresholdTextBox;
        private TextBox StabilizationTimeTextBox;
    }
}
