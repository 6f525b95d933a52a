namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Scenes
{
    partial class Scenes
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
            b_Goto_Scene_0 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_1 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_2 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_3 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_4 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_5 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_6 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_7 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_15 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_14 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_13 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_12 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_11 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_10 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_9 = new SkinDesign.PelvoLia.Button.cButton();
            b_Goto_Scene_8 = new SkinDesign.PelvoLia.Button.cButton();
            SuspendLayout();
            // 
            // b_Goto_Scene_0
            // 
            b_Goto_Scene_0.ProgressAnimationRate = 4;
            b_Goto_Scene_0.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_0.Text = "0";
            b_Goto_Scene_0.Location = new System.Drawing.Point(4, 4);
            b_Goto_Scene_0.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_0.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_0.Name = "b_Goto_Scene_0";
            b_Goto_Scene_0.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_0.TabIndex = 0;
            b_Goto_Scene_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_0.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_0.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_1
            // 
            b_Goto_Scene_1.ProgressAnimationRate = 4;
            b_Goto_Scene_1.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_1.Text = "1";
            b_Goto_Scene_1.Location = new System.Drawing.Point(43, 4);
            b_Goto_Scene_1.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_1.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_1.Name = "b_Goto_Scene_1";
            b_Goto_Scene_1.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_1.TabIndex = 1;
            b_Goto_Scene_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_1.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_1.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_2
            // 
            b_Goto_Scene_2.ProgressAnimationRate = 4;
            b_Goto_Scene_2.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_2.Text = "2";
            b_Goto_Scene_2.Location = new System.Drawing.Point(82, 4);
            b_Goto_Scene_2.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_2.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_2.Name = "b_Goto_Scene_2";
            b_Goto_Scene_2.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_2.TabIndex = 2;
            b_Goto_Scene_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_2.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_2.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_3
            // 
            b_Goto_Scene_3.ProgressAnimationRate = 4;
            b_Goto_Scene_3.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_3.Text = "3";
            b_Goto_Scene_3.Location = new System.Drawing.Point(121, 4);
            b_Goto_Scene_3.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_3.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_3.Name = "b_Goto_Scene_3";
            b_Goto_Scene_3.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_3.TabIndex = 3;
            b_Goto_Scene_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_3.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_3.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_4
            // 
            b_Goto_Scene_4.ProgressAnimationRate = 4;
            b_Goto_Scene_4.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_4.Text = "4";
            b_Goto_Scene_4.Location = new System.Drawing.Point(160, 4);
            b_Goto_Scene_4.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_4.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_4.Name = "b_Goto_Scene_4";
            b_Goto_Scene_4.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_4.TabIndex = 4;
            b_Goto_Scene_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_4.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_4.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_5
            // 
            b_Goto_Scene_5.ProgressAnimationRate = 4;
            b_Goto_Scene_5.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_5.Text = "5";
            b_Goto_Scene_5.Location = new System.Drawing.Point(199, 4);
            b_Goto_Scene_5.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_5.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_5.Name = "b_Goto_Scene_5";
            b_Goto_Scene_5.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_5.TabIndex = 5;
            b_Goto_Scene_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_5.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_5.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_6
            // 
            b_Goto_Scene_6.ProgressAnimationRate = 4;
            b_Goto_Scene_6.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_6.Text = "6";
            b_Goto_Scene_6.Location = new System.Drawing.Point(238, 4);
            b_Goto_Scene_6.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_6.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_6.Name = "b_Goto_Scene_6";
            b_Goto_Scene_6.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_6.TabIndex = 6;
            b_Goto_Scene_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_6.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_6.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_7
            // 
            b_Goto_Scene_7.ProgressAnimationRate = 4;
            b_Goto_Scene_7.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_7.Text = "7";
            b_Goto_Scene_7.Location = new System.Drawing.Point(277, 4);
            b_Goto_Scene_7.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_7.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_7.Name = "b_Goto_Scene_7";
            b_Goto_Scene_7.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_7.TabIndex = 7;
            b_Goto_Scene_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_7.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_7.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_15
            // 
            b_Goto_Scene_15.ProgressAnimationRate = 4;
            b_Goto_Scene_15.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_15.Text = "15";
            b_Goto_Scene_15.Location = new System.Drawing.Point(277, 43);
            b_Goto_Scene_15.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_15.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_15.Name = "b_Goto_Scene_15";
            b_Goto_Scene_15.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_15.TabIndex = 15;
            b_Goto_Scene_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_15.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_15.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_14
            // 
            b_Goto_Scene_14.ProgressAnimationRate = 4;
            b_Goto_Scene_14.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_14.Text = "14";
            b_Goto_Scene_14.Location = new System.Drawing.Point(238, 43);
            b_Goto_Scene_14.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_14.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_14.Name = "b_Goto_Scene_14";
            b_Goto_Scene_14.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_14.TabIndex = 14;
            b_Goto_Scene_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_14.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_14.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_13
            // 
            b_Goto_Scene_13.ProgressAnimationRate = 4;
            b_Goto_Scene_13.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_13.Text = "13";
            b_Goto_Scene_13.Location = new System.Drawing.Point(199, 43);
            b_Goto_Scene_13.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_13.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_13.Name = "b_Goto_Scene_13";
            b_Goto_Scene_13.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_13.TabIndex = 13;
            b_Goto_Scene_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_13.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_13.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_12
            // 
            b_Goto_Scene_12.ProgressAnimationRate = 4;
            b_Goto_Scene_12.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_12.Text = "12";
            b_Goto_Scene_12.Location = new System.Drawing.Point(160, 43);
            b_Goto_Scene_12.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_12.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_12.Name = "b_Goto_Scene_12";
            b_Goto_Scene_12.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_12.TabIndex = 12;
            b_Goto_Scene_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_12.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_12.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_11
            // 
            b_Goto_Scene_11.ProgressAnimationRate = 4;
            b_Goto_Scene_11.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_11.Text = "11";
            b_Goto_Scene_11.Location = new System.Drawing.Point(121, 43);
            b_Goto_Scene_11.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_11.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_11.Name = "b_Goto_Scene_11";
            b_Goto_Scene_11.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_11.TabIndex = 11;
            b_Goto_Scene_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_11.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_11.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_10
            // 
            b_Goto_Scene_10.ProgressAnimationRate = 4;
            b_Goto_Scene_10.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_10.Text = "10";
            b_Goto_Scene_10.Location = new System.Drawing.Point(82, 43);
            b_Goto_Scene_10.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_10.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_10.Name = "b_Goto_Scene_10";
            b_Goto_Scene_10.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_10.TabIndex = 10;
            b_Goto_Scene_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_10.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_10.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_9
            // 
            b_Goto_Scene_9.ProgressAnimationRate = 4;
            b_Goto_Scene_9.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_9.Text = "9";
            b_Goto_Scene_9.Location = new System.Drawing.Point(43, 43);
            b_Goto_Scene_9.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_9.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_9.Name = "b_Goto_Scene_9";
            b_Goto_Scene_9.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_9.TabIndex = 9;
            b_Goto_Scene_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_9.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_9.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // b_Goto_Scene_8
            // 
            b_Goto_Scene_8.ProgressAnimationRate = 4;
            b_Goto_Scene_8.BackColor = System.Drawing.Color.Transparent;
            b_Goto_Scene_8.Text = "8";
            b_Goto_Scene_8.Location = new System.Drawing.Point(4, 43);
            b_Goto_Scene_8.Margin = new System.Windows.Forms.Padding(2);
            b_Goto_Scene_8.MinimumSize = new System.Drawing.Size(0, 24);
            b_Goto_Scene_8.Name = "b_Goto_Scene_8";
            b_Goto_Scene_8.Size = new System.Drawing.Size(35, 35);
            b_Goto_Scene_8.TabIndex = 8;
            b_Goto_Scene_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            b_Goto_Scene_8.DoubleClick += new System.EventHandler(b_Goto_Scene_Click);
            b_Goto_Scene_8.Click += new System.EventHandler(b_Goto_Scene_Click);
            // 
            // Scenes
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(b_Goto_Scene_0);
            Controls.Add(b_Goto_Scene_1);
            Controls.Add(b_Goto_Scene_2);
            Controls.Add(b_Goto_Scene_15);
            Controls.Add(b_Goto_Scene_3);
            Controls.Add(b_Goto_Scene_14);
            Controls.Add(b_Goto_Scene_4);
            Controls.Add(b_Goto_Scene_13);
            Controls.Add(b_Goto_Scene_5);
            Controls.Add(b_Goto_Scene_12);
            Controls.Add(b_Goto_Scene_6);
            Controls.Add(b_Goto_Scene_11);
            Controls.Add(b_Goto_Scene_7);
            Controls.Add(b_Goto_Scene_10);
            Controls.Add(b_Goto_Scene_8);
            Controls.Add(b_Goto_Scene_9);
            DoubleBuffered = true;
            Name = "Scenes";
            Size = new System.Drawing.Size(316, 81);
            ResumeLayout(false);
        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_0;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_1;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_2;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_3;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_4;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_5;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_6;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_7;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_15;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_14;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_13;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_12;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_11;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_10;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_9;
        private SkinDesign.PelvoLia.Button.cButton b_Goto_Scene_8;
    }
}
