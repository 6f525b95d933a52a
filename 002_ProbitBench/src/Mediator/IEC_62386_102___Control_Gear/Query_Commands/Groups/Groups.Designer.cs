namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Groups
{
    partial class Groups
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ButtonGroupsL = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonGroupsH = new SkinDesign.PelvoLia.Button.cButton();
            this.cb_Group_0 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_1 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_3 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_2 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_7 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_6 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_5 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_4 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_15 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_14 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_13 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_12 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_11 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_10 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_9 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_Group_8 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.SuspendLayout();
            // 
            // ButtonGroupsL
            // 
            this.ButtonGroupsL.BackColor = System.Drawing.Color.Transparent;
            this.ButtonGroupsL.Location = new System.Drawing.Point(4, 4);
            this.ButtonGroupsL.Margin = new System.Windows.Forms.Padding(4, 4, 2, 2);
            this.ButtonGroupsL.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonGroupsL.Name = "ButtonGroupsL";
            this.ButtonGroupsL.ProgressAnimationRate = 4;
            this.ButtonGroupsL.Size = new System.Drawing.Size(112, 24);
            this.ButtonGroupsL.TabIndex = 0;
            this.ButtonGroupsL.Text = "Groups 0-7";
            this.ButtonGroupsL.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonGroupsL.DoubleClick += new System.EventHandler(this.ButtonGroupsL_Click);
            this.ButtonGroupsL.Click += new System.EventHandler(this.ButtonGroupsL_Click);
            // 
            // ButtonGroupsH
            // 
            this.ButtonGroupsH.BackColor = System.Drawing.Color.Transparent;
            this.ButtonGroupsH.Location = new System.Drawing.Point(4, 32);
            this.ButtonGroupsH.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ButtonGroupsH.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonGroupsH.Name = "ButtonGroupsH";
            this.ButtonGroupsH.ProgressAnimationRate = 4;
            this.ButtonGroupsH.Size = new System.Drawing.Size(112, 24);
            this.ButtonGroupsH.TabIndex = 1;
            this.ButtonGroupsH.Text = "Groups 8-15";
            this.ButtonGroupsH.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonGroupsH.DoubleClick += new System.EventHandler(this.ButtonGroupsH_Click);
            this.ButtonGroupsH.Click += new System.EventHandler(this.ButtonGroupsH_Click);
            // 
            // cb_Group_0
            // 
            this.cb_Group_0.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_0.Enabled = false;
            this.cb_Group_0.Location = new System.Drawing.Point(128, 4);
            this.cb_Group_0.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_0.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_0.Name = "cb_Group_0";
            this.cb_Group_0.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_0.TabIndex = 79;
            this.cb_Group_0.Text = "0";
            this.cb_Group_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_1
            // 
            this.cb_Group_1.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_1.Enabled = false;
            this.cb_Group_1.Location = new System.Drawing.Point(156, 4);
            this.cb_Group_1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_1.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_1.Name = "cb_Group_1";
            this.cb_Group_1.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_1.TabIndex = 80;
            this.cb_Group_1.Text = "1";
            this.cb_Group_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_3
            // 
            this.cb_Group_3.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_3.Enabled = false;
            this.cb_Group_3.Location = new System.Drawing.Point(212, 4);
            this.cb_Group_3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_3.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_3.Name = "cb_Group_3";
            this.cb_Group_3.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_3.TabIndex = 82;
            this.cb_Group_3.Text = "3";
            this.cb_Group_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_2
            // 
            this.cb_Group_2.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_2.Enabled = false;
            this.cb_Group_2.Location = new System.Drawing.Point(184, 4);
            this.cb_Group_2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_2.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_2.Name = "cb_Group_2";
            this.cb_Group_2.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_2.TabIndex = 81;
            this.cb_Group_2.Text = "2";
            this.cb_Group_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_7
            // 
            this.cb_Group_7.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_7.Enabled = false;
            this.cb_Group_7.Location = new System.Drawing.Point(324, 4);
            this.cb_Group_7.Margin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.cb_Group_7.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_7.Name = "cb_Group_7";
            this.cb_Group_7.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_7.TabIndex = 86;
            this.cb_Group_7.Text = "7";
            this.cb_Group_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_6
            // 
            this.cb_Group_6.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_6.Enabled = false;
            this.cb_Group_6.Location = new System.Drawing.Point(296, 4);
            this.cb_Group_6.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_6.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_6.Name = "cb_Group_6";
            this.cb_Group_6.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_6.TabIndex = 85;
            this.cb_Group_6.Text = "6";
            this.cb_Group_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_5
            // 
            this.cb_Group_5.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_5.Enabled = false;
            this.cb_Group_5.Location = new System.Drawing.Point(268, 4);
            this.cb_Group_5.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_5.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_5.Name = "cb_Group_5";
            this.cb_Group_5.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_5.TabIndex = 84;
            this.cb_Group_5.Text = "5";
            this.cb_Group_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_4
            // 
            this.cb_Group_4.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_4.Enabled = false;
            this.cb_Group_4.Location = new System.Drawing.Point(240, 4);
            this.cb_Group_4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_4.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_4.Name = "cb_Group_4";
            this.cb_Group_4.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_4.TabIndex = 83;
            this.cb_Group_4.Text = "4";
            this.cb_Group_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_15
            // 
            this.cb_Group_15.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_15.Enabled = false;
            this.cb_Group_15.Location = new System.Drawing.Point(324, 32);
            this.cb_Group_15.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_15.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_15.Name = "cb_Group_15";
            this.cb_Group_15.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_15.TabIndex = 94;
            this.cb_Group_15.Text = "15";
            this.cb_Group_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_14
            // 
            this.cb_Group_14.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_14.Enabled = false;
            this.cb_Group_14.Location = new System.Drawing.Point(296, 32);
            this.cb_Group_14.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_14.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_14.Name = "cb_Group_14";
            this.cb_Group_14.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_14.TabIndex = 93;
            this.cb_Group_14.Text = "14";
            this.cb_Group_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_13
            // 
            this.cb_Group_13.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_13.Enabled = false;
            this.cb_Group_13.Location = new System.Drawing.Point(268, 32);
            this.cb_Group_13.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_13.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_13.Name = "cb_Group_13";
            this.cb_Group_13.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_13.TabIndex = 92;
            this.cb_Group_13.Text = "13";
            this.cb_Group_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_12
            // 
            this.cb_Group_12.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_12.Enabled = false;
            this.cb_Group_12.Location = new System.Drawing.Point(240, 32);
            this.cb_Group_12.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_12.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_12.Name = "cb_Group_12";
            this.cb_Group_12.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_12.TabIndex = 91;
            this.cb_Group_12.Text = "12";
            this.cb_Group_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_11
            // 
            this.cb_Group_11.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_11.Enabled = false;
            this.cb_Group_11.Location = new System.Drawing.Point(212, 32);
            this.cb_Group_11.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_11.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_11.Name = "cb_Group_11";
            this.cb_Group_11.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_11.TabIndex = 90;
            this.cb_Group_11.Text = "11";
            this.cb_Group_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_10
            // 
            this.cb_Group_10.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_10.Enabled = false;
            this.cb_Group_10.Location = new System.Drawing.Point(184, 32);
            this.cb_Group_10.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_10.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_10.Name = "cb_Group_10";
            this.cb_Group_10.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_10.TabIndex = 89;
            this.cb_Group_10.Text = "10";
            this.cb_Group_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_9
            // 
            this.cb_Group_9.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_9.Enabled = false;
            this.cb_Group_9.Location = new System.Drawing.Point(156, 32);
            this.cb_Group_9.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_9.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_9.Name = "cb_Group_9";
            this.cb_Group_9.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_9.TabIndex = 88;
            this.cb_Group_9.Text = "9";
            this.cb_Group_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_Group_8
            // 
            this.cb_Group_8.BackColor = System.Drawing.Color.Transparent;
            this.cb_Group_8.Enabled = false;
            this.cb_Group_8.Location = new System.Drawing.Point(128, 32);
            this.cb_Group_8.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cb_Group_8.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_Group_8.Name = "cb_Group_8";
            this.cb_Group_8.Size = new System.Drawing.Size(24, 24);
            this.cb_Group_8.TabIndex = 87;
            this.cb_Group_8.Text = "8";
            this.cb_Group_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Groups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_Group_15);
            this.Controls.Add(this.cb_Group_14);
            this.Controls.Add(this.cb_Group_13);
            this.Controls.Add(this.cb_Group_12);
            this.Controls.Add(this.cb_Group_11);
            this.Controls.Add(this.cb_Group_10);
            this.Controls.Add(this.cb_Group_9);
            this.Controls.Add(this.cb_Group_8);
            this.Controls.Add(this.cb_Group_7);
            this.Controls.Add(this.cb_Group_6);
            this.Controls.Add(this.cb_Group_5);
            this.Controls.Add(this.cb_Group_4);
            this.Controls.Add(this.cb_Group_3);
            this.Controls.Add(this.cb_Group_2);
            this.Controls.Add(this.cb_Group_1);
            this.Controls.Add(this.cb_Group_0);
            this.Controls.Add(this.ButtonGroupsH);
            this.Controls.Add(this.ButtonGroupsL);
            this.DoubleBuffered = true;
            this.Name = "Groups";
            this.Size = new System.Drawing.Size(352, 60);
            this.ResumeLayout(false);
        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton ButtonGroupsL;
        private SkinDesign.PelvoLia.Button.cButton ButtonGroupsH;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_0;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_1;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_3;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_2;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_7;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_6;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_5;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_4;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_15;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_14;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_13;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_12;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_11;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_10;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_9;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_8;
    }
}
