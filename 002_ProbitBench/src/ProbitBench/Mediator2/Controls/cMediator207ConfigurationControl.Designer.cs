namespace ProbitBench.Mediator2.Controls
{
    partial class cMediator207ConfigurationControl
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
            this.DropDownList207DTRFastFadeTime = new System.Windows.Forms.ComboBox();
            this.Button207DisableCurrentProtector = new global::SkinDesign.PelvoLia.Button.cButton();
            this.Button207RefSystemPower = new global::SkinDesign.PelvoLia.Button.cButton();
            this.Button207EnableCurrentProtector = new global::SkinDesign.PelvoLia.Button.cButton();
            this.Button207StoreDTRAsFastFadeTime = new global::SkinDesign.PelvoLia.Button.cButton();
            this.Button207SelectLinDimmingCurve = new global::SkinDesign.PelvoLia.Button.cButton();
            this.Button207SelectLogDimmingCurve = new global::SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // DropDownList207DTRFastFadeTime
            // 
            this.DropDownList207DTRFastFadeTime.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.DropDownList207DTRFastFadeTime.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.DropDownList207DTRFastFadeTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropDownList207DTRFastFadeTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DropDownList207DTRFastFadeTime.FormattingEnabled = true;
            this.DropDownList207DTRFastFadeTime.Items.AddRange(new object[] {
            "0 (< 25 ms)",
            "1 (25 ms)",
            "2 (50 ms)",
            "3 (75 ms)",
            "4 (100 ms)",
            "5 (125 ms)",
            "6 (150 ms)",
            "7 (175 ms)",
            "8 (200 ms)",
            "9 (225 ms)",
            "10 (250 ms)",
            "11 (275 ms)",
            "12 (300 ms)",
            "13 (325 ms)",
            "14 (350 ms)",
            "15 (375 ms)",
            "16 (400 ms)",
            "17 (425 ms)",
            "18 (450 ms)",
            "19 (475 ms)",
            "20 (500 ms)",
            "21 (525 ms)",
            "22 (550 ms)",
            "23 (575 ms)",
            "24 (600 ms)",
            "25 (625 ms)",
            "26 (650 ms)",
            "27 (675 ms)"});
            this.DropDownList207DTRFastFadeTime.Location = new System.Drawing.Point(104, 88);
            this.DropDownList207DTRFastFadeTime.Margin = new System.Windows.Forms.Padding(2);
            this.DropDownList207DTRFastFadeTime.MaxDropDownItems = 28;
            this.DropDownList207DTRFastFadeTime.Name = "DropDownList207DTRFastFadeTime";
            this.DropDownList207DTRFastFadeTime.Size = new System.Drawing.Size(96, 21);
            this.DropDownList207DTRFastFadeTime.TabIndex = 4;
            // 
            // Button207DisableCurrentProtector
            // 
            this.Button207DisableCurrentProtector.BackColor = System.Drawing.Color.Transparent;
            this.Button207DisableCurrentProtector.ButtonText = "Disable Current Protector";
            this.Button207DisableCurrentProtector.Clickable = true;
            this.Button207DisableCurrentProtector.EnableHoverAnimation = false;
            this.Button207DisableCurrentProtector.EnableMouseButtonActionByKey = true;
            this.Button207DisableCurrentProtector.FontSizeScale = 1F;
            this.Button207DisableCurrentProtector.HoverAnimationRate = 30;
            this.Button207DisableCurrentProtector.IsVirtualDisabled = false;
            this.Button207DisableCurrentProtector.Location = new System.Drawing.Point(204, 32);
            this.Button207DisableCurrentProtector.Margin = new System.Windows.Forms.Padding(2);
            this.Button207DisableCurrentProtector.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207DisableCurrentProtector.Name = "Button207DisableCurrentProtector";
            this.Button207DisableCurrentProtector.ProgressAnimationRate = 4;
            this.Button207DisableCurrentProtector.ShowFocus = true;
            this.Button207DisableCurrentProtector.ShowProgressAnimation = false;
            this.Button207DisableCurrentProtector.ShowProgressAnimationVertical = false;
            this.Button207DisableCurrentProtector.Size = new System.Drawing.Size(196, 24);
            this.Button207DisableCurrentProtector.TabIndex = 2;
            this.Button207DisableCurrentProtector.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207DisableCurrentProtector.Click += new System.EventHandler(this.Button207DisableCurrentProtector_Click);
            this.Button207DisableCurrentProtector.DoubleClick += new System.EventHandler(this.Button207DisableCurrentProtector_Click);
            // 
            // Button207RefSystemPower
            // 
            this.Button207RefSystemPower.BackColor = System.Drawing.Color.Transparent;
            this.Button207RefSystemPower.ButtonText = "Reference System Power";
            this.Button207RefSystemPower.Clickable = true;
            this.Button207RefSystemPower.EnableHoverAnimation = false;
            this.Button207RefSystemPower.EnableMouseButtonActionByKey = true;
            this.Button207RefSystemPower.FontSizeScale = 1F;
            this.Button207RefSystemPower.HoverAnimationRate = 30;
            this.Button207RefSystemPower.IsVirtualDisabled = false;
            this.Button207RefSystemPower.Location = new System.Drawing.Point(4, 4);
            this.Button207RefSystemPower.Margin = new System.Windows.Forms.Padding(2);
            this.Button207RefSystemPower.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207RefSystemPower.Name = "Button207RefSystemPower";
            this.Button207RefSystemPower.ProgressAnimationRate = 4;
            this.Button207RefSystemPower.ShowFocus = true;
            this.Button207RefSystemPower.ShowProgressAnimation = false;
            this.Button207RefSystemPower.ShowProgressAnimationVertical = false;
            this.Button207RefSystemPower.Size = new System.Drawing.Size(396, 24);
            this.Button207RefSystemPower.TabIndex = 0;
            this.Button207RefSystemPower.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207RefSystemPower.Click += new System.EventHandler(this.Button207RefSystemPower_Click);
            this.Button207RefSystemPower.DoubleClick += new System.EventHandler(this.Button207RefSystemPower_Click);
            // 
            // Button207EnableCurrentProtector
            // 
            this.Button207EnableCurrentProtector.BackColor = System.Drawing.Color.Transparent;
            this.Button207EnableCurrentProtector.ButtonText = "Enable Current Protector";
            this.Button207EnableCurrentProtector.Clickable = true;
            this.Button207EnableCurrentProtector.EnableHoverAnimation = false;
            this.Button207EnableCurrentProtector.EnableMouseButtonActionByKey = true;
            this.Button207EnableCurrentProtector.FontSizeScale = 1F;
            this.Button207EnableCurrentProtector.HoverAnimationRate = 30;
            this.Button207EnableCurrentProtector.IsVirtualDisabled = false;
            this.Button207EnableCurrentProtector.Location = new System.Drawing.Point(4, 32);
            this.Button207EnableCurrentProtector.Margin = new System.Windows.Forms.Padding(2);
            this.Button207EnableCurrentProtector.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207EnableCurrentProtector.Name = "Button207EnableCurrentProtector";
            this.Button207EnableCurrentProtector.ProgressAnimationRate = 4;
            this.Button207EnableCurrentProtector.ShowFocus = true;
            this.Button207EnableCurrentProtector.ShowProgressAnimation = false;
            this.Button207EnableCurrentProtector.ShowProgressAnimationVertical = false;
            this.Button207EnableCurrentProtector.Size = new System.Drawing.Size(196, 24);
            this.Button207EnableCurrentProtector.TabIndex = 1;
            this.Button207EnableCurrentProtector.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207EnableCurrentProtector.Click += new System.EventHandler(this.Button207EnableCurrentProtector_Click);
            this.Button207EnableCurrentProtector.DoubleClick += new System.EventHandler(this.Button207EnableCurrentProtector_Click);
            // 
            // Button207StoreDTRAsFastFadeTime
            // 
            this.Button207StoreDTRAsFastFadeTime.BackColor = System.Drawing.Color.Transparent;
            this.Button207StoreDTRAsFastFadeTime.ButtonText = "Fast Fade Time";
            this.Button207StoreDTRAsFastFadeTime.Clickable = true;
            this.Button207StoreDTRAsFastFadeTime.EnableHoverAnimation = false;
            this.Button207StoreDTRAsFastFadeTime.EnableMouseButtonActionByKey = true;
            this.Button207StoreDTRAsFastFadeTime.FontSizeScale = 1F;
            this.Button207StoreDTRAsFastFadeTime.HoverAnimationRate = 30;
            this.Button207StoreDTRAsFastFadeTime.IsVirtualDisabled = false;
            this.Button207StoreDTRAsFastFadeTime.Location = new System.Drawing.Point(4, 88);
            this.Button207StoreDTRAsFastFadeTime.Margin = new System.Windows.Forms.Padding(2);
            this.Button207StoreDTRAsFastFadeTime.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207StoreDTRAsFastFadeTime.Name = "Button207StoreDTRAsFastFadeTime";
            this.Button207StoreDTRAsFastFadeTime.ProgressAnimationRate = 4;
            this.Button207StoreDTRAsFastFadeTime.ShowFocus = true;
            this.Button207StoreDTRAsFastFadeTime.ShowProgressAnimation = false;
            this.Button207StoreDTRAsFastFadeTime.ShowProgressAnimationVertical = false;
            this.Button207StoreDTRAsFastFadeTime.Size = new System.Drawing.Size(96, 24);
            this.Button207StoreDTRAsFastFadeTime.TabIndex = 3;
            this.Button207StoreDTRAsFastFadeTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207StoreDTRAsFastFadeTime.Click += new System.EventHandler(this.Button207StoreDTRAsFastFadeTime_Click);
            this.Button207StoreDTRAsFastFadeTime.DoubleClick += new System.EventHandler(this.Button207StoreDTRAsFastFadeTime_Click);
            // 
            // Button207SelectLinDimmingCurve
            // 
            this.Button207SelectLinDimmingCurve.BackColor = System.Drawing.Color.Transparent;
            this.Button207SelectLinDimmingCurve.ButtonText = "Linear Dimming Curve";
            this.Button207SelectLinDimmingCurve.Clickable = true;
            this.Button207SelectLinDimmingCurve.EnableHoverAnimation = false;
            this.Button207SelectLinDimmingCurve.EnableMouseButtonActionByKey = true;
            this.Button207SelectLinDimmingCurve.FontSizeScale = 1F;
            this.Button207SelectLinDimmingCurve.HoverAnimationRate = 30;
            this.Button207SelectLinDimmingCurve.IsVirtualDisabled = false;
            this.Button207SelectLinDimmingCurve.Location = new System.Drawing.Point(204, 116);
            this.Button207SelectLinDimmingCurve.Margin = new System.Windows.Forms.Padding(2);
            this.Button207SelectLinDimmingCurve.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207SelectLinDimmingCurve.Name = "Button207SelectLinDimmingCurve";
            this.Button207SelectLinDimmingCurve.ProgressAnimationRate = 4;
            this.Button207SelectLinDimmingCurve.ShowFocus = true;
            this.Button207SelectLinDimmingCurve.ShowProgressAnimation = false;
            this.Button207SelectLinDimmingCurve.ShowProgressAnimationVertical = false;
            this.Button207SelectLinDimmingCurve.Size = new System.Drawing.Size(196, 24);
            this.Button207SelectLinDimmingCurve.TabIndex = 6;
            this.Button207SelectLinDimmingCurve.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207SelectLinDimmingCurve.Click += new System.EventHandler(this.Button207SelectLinDimmingCurve_Click);
            this.Button207SelectLinDimmingCurve.DoubleClick += new System.EventHandler(this.Button207SelectLinDimmingCurve_Click);
            // 
            // Button207SelectLogDimmingCurve
            // 
            this.Button207SelectLogDimmingCurve.BackColor = System.Drawing.Color.Transparent;
            this.Button207SelectLogDimmingCurve.ButtonText = "Logarithmic Dimming Curve";
            this.Button207SelectLogDimmingCurve.Clickable = true;
            this.Button207SelectLogDimmingCurve.EnableHoverAnimation = false;
            this.Button207SelectLogDimmingCurve.EnableMouseButtonActionByKey = true;
            this.Button207SelectLogDimmingCurve.FontSizeScale = 1F;
            this.Button207SelectLogDimmingCurve.HoverAnimationRate = 30;
            this.Button207SelectLogDimmingCurve.IsVirtualDisabled = false;
            this.Button207SelectLogDimmingCurve.Location = new System.Drawing.Point(4, 116);
            this.Button207SelectLogDimmingCurve.Margin = new System.Windows.Forms.Padding(2);
            this.Button207SelectLogDimmingCurve.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207SelectLogDimmingCurve.Name = "Button207SelectLogDimmingCurve";
            this.Button207SelectLogDimmingCurve.ProgressAnimationRate = 4;
            this.Button207SelectLogDimmingCurve.ShowFocus = true;
            this.Button207SelectLogDimmingCurve.ShowProgressAnimation = false;
            this.Button207SelectLogDimmingCurve.ShowProgressAnimationVertical = false;
            this.Button207SelectLogDimmingCurve.Size = new System.Drawing.Size(196, 24);
            this.Button207SelectLogDimmingCurve.TabIndex = 5;
            this.Button207SelectLogDimmingCurve.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207SelectLogDimmingCurve.Click += new System.EventHandler(this.Button207SelectLogDimmingCurve_Click);
            this.Button207SelectLogDimmingCurve.DoubleClick += new System.EventHandler(this.Button207SelectLogDimmingCurve_Click);
            // 
            // cMediator207ConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Button207DisableCurrentProtector);
            this.Controls.Add(this.Button207RefSystemPower);
            this.Controls.Add(this.Button207EnableCurrentProtector);
            this.Controls.Add(this.DropDownList207DTRFastFadeTime);
            this.Controls.Add(this.Button207StoreDTRAsFastFadeTime);
            this.Controls.Add(this.Button207SelectLinDimmingCurve);
            this.Controls.Add(this.Button207SelectLogDimmingCurve);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator207ConfigurationControl";
            this.Size = new System.Drawing.Size(404, 144);
            this.ResumeLayout(false);
        }

        #endregion

        private global::SkinDesign.PelvoLia.Button.cButton Button207DisableCurrentProtector;
        private global::SkinDesign.PelvoLia.Button.cButton Button207RefSystemPower;
        private global::SkinDesign.PelvoLia.Button.cButton Button207EnableCurrentProtector;
        private System.Windows.Forms.ComboBox DropDownList207DTRFastFadeTime;
        private global::SkinDesign.PelvoLia.Button.cButton Button207StoreDTRAsFastFadeTime;
        private global::SkinDesign.PelvoLia.Button.cButton Button207SelectLogDimmingCurve;
        private global::SkinDesign.PelvoLia.Button.cButton Button207SelectLinDimmingCurve;

    }
}
