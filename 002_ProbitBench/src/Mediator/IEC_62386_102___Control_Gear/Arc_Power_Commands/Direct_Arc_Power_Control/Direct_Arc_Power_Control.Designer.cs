namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Direct_Arc_Power_Control
{
    partial class Direct_Arc_Power_Control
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
            this.SliderArcPowerLevel = new SkinDesign.PelvoLia.Slider.cSlider();
            this.b_Level0 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_MASK = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxArcPowerLevel = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // SliderArcPowerLevel
            // 
            this.SliderArcPowerLevel.BackColor = System.Drawing.Color.Transparent;
            this.SliderArcPowerLevel.Location = new System.Drawing.Point(4, 4);
            this.SliderArcPowerLevel.Margin = new System.Windows.Forms.Padding(2);
            this.SliderArcPowerLevel.Max = 254;
            this.SliderArcPowerLevel.Min = 1;
            this.SliderArcPowerLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.SliderArcPowerLevel.Name = "SliderArcPowerLevel";
            this.SliderArcPowerLevel.Position = 254;
            this.SliderArcPowerLevel.Size = new System.Drawing.Size(308, 24);
            this.SliderArcPowerLevel.TabIndex = 0;
            this.SliderArcPowerLevel.TickStep = 10;
            this.SliderArcPowerLevel.ValueChanged += new System.EventHandler(this.SliderArcPowerLevel_ValueChanged);
            this.SliderArcPowerLevel.Enter += new System.EventHandler(this.SliderArcPowerLevel_Enter);
            // 
            // b_Level0
            // 
            this.b_Level0.ProgressAnimationRate = 4;
            this.b_Level0.BackColor = System.Drawing.Color.Transparent;
            this.b_Level0.Text = "Level 0";
            this.b_Level0.Location = new System.Drawing.Point(4, 34);
            this.b_Level0.Margin = new System.Windows.Forms.Padding(2);
            this.b_Level0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Level0.Name = "b_Level0";
            this.b_Level0.Size = new System.Drawing.Size(100, 24);
            this.b_Level0.TabIndex = 1;
            this.b_Level0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Level0.DoubleClick += new System.EventHandler(this.b_Level0_Click);
            this.b_Level0.Click += new System.EventHandler(this.b_Level0_Click);
            // 
            // b_MASK
            // 
            this.b_MASK.ProgressAnimationRate = 4;
            this.b_MASK.BackColor = System.Drawing.Color.Transparent;
            this.b_MASK.Text = "Mask (255)";
            this.b_MASK.Location = new System.Drawing.Point(108, 34);
            this.b_MASK.Margin = new System.Windows.Forms.Padding(2);
            this.b_MASK.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_MASK.Name = "b_MASK";
            this.b_MASK.Size = new System.Drawing.Size(100, 24);
            this.b_MASK.TabIndex = 2;
            this.b_MASK.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_MASK.DoubleClick += new System.EventHandler(this.b_MASK_Click);
            this.b_MASK.Click += new System.EventHandler(this.b_MASK_Click);
            // 
            // TextBoxArcPowerLevel
            // 
            this.TextBoxArcPowerLevel.Location = new System.Drawing.Point(240, 35);
            this.TextBoxArcPowerLevel.MaxLength = 3;
            this.TextBoxArcPowerLevel.Name = "TextBoxArcPowerLevel";
            this.TextBoxArcPowerLevel.Size = new System.Drawing.Size(69, 20);
            this.TextBoxArcPowerLevel.TabIndex = 3;
            this.TextBoxArcPowerLevel.Text = "254";
            this.TextBoxArcPowerLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxArcPowerLevel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxArcPowerLevel_PreviewKeyDown);
            // 
            // Direct_Arc_Power_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxArcPowerLevel);
            this.Controls.Add(this.b_MASK);
            this.Controls.Add(this.b_Level0);
            this.Controls.Add(this.SliderArcPowerLevel);
            this.DoubleBuffered = true;
            this.Name = "Direct_Arc_Power_Control";
            this.Size = new System.Drawing.Size(316, 62);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SkinDesign.PelvoLia.Slider.cSlider SliderArcPowerLevel;
        public SkinDesign.PelvoLia.Button.cButton b_Level0;
        public SkinDesign.PelvoLia.Button.cButton b_MASK;
        private System.Windows.Forms.TextBox TextBoxArcPowerLevel;
    }
}
