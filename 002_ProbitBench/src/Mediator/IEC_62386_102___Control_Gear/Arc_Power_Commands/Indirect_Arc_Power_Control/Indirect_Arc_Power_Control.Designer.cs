namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands.Indirect_Arc_Power_Control
{
    partial class Indirect_Arc_Power_Control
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
            this.b_Up = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Down = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Step_Down = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Step_Up = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Recall_Min_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Recall_Max_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_On_and_Step_Up = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Step_Down_and_Off = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Enable_DAPC_Sequence = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Off = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // b_Up
            // 
            this.b_Up.ProgressAnimationRate = 4;
            this.b_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_Up.Text = "Up";
            this.b_Up.Location = new System.Drawing.Point(160, 32);
            this.b_Up.Margin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.b_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Up.Name = "b_Up";
            this.b_Up.Size = new System.Drawing.Size(152, 24);
            this.b_Up.TabIndex = 0;
            this.b_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Up.DoubleClick += new System.EventHandler(this.b_Up_Click);
            this.b_Up.Click += new System.EventHandler(this.b_Up_Click);
            // 
            // b_Down
            // 
            this.b_Down.ProgressAnimationRate = 4;
            this.b_Down.BackColor = System.Drawing.Color.Transparent;
            this.b_Down.Text = "Down";
            this.b_Down.Location = new System.Drawing.Point(4, 32);
            this.b_Down.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.b_Down.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Down.Name = "b_Down";
            this.b_Down.Size = new System.Drawing.Size(152, 24);
            this.b_Down.TabIndex = 1;
            this.b_Down.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Down.DoubleClick += new System.EventHandler(this.b_Down_Click);
            this.b_Down.Click += new System.EventHandler(this.b_Down_Click);
            // 
            // b_Step_Down
            // 
            this.b_Step_Down.ProgressAnimationRate = 4;
            this.b_Step_Down.BackColor = System.Drawing.Color.Transparent;
            this.b_Step_Down.Text = "Step Down";
            this.b_Step_Down.Location = new System.Drawing.Point(4, 60);
            this.b_Step_Down.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.b_Step_Down.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Step_Down.Name = "b_Step_Down";
            this.b_Step_Down.Size = new System.Drawing.Size(152, 24);
            this.b_Step_Down.TabIndex = 3;
            this.b_Step_Down.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Step_Down.DoubleClick += new System.EventHandler(this.b_Step_Down_Click);
            this.b_Step_Down.Click += new System.EventHandler(this.b_Step_Down_Click);
            // 
            // b_Step_Up
            // 
            this.b_Step_Up.ProgressAnimationRate = 4;
            this.b_Step_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_Step_Up.Text = "Step Up";
            this.b_Step_Up.Location = new System.Drawing.Point(160, 60);
            this.b_Step_Up.Margin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.b_Step_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Step_Up.Name = "b_Step_Up";
            this.b_Step_Up.Size = new System.Drawing.Size(152, 24);
            this.b_Step_Up.TabIndex = 2;
            this.b_Step_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Step_Up.DoubleClick += new System.EventHandler(this.b_Step_Up_Click);
            this.b_Step_Up.Click += new System.EventHandler(this.b_Step_Up_Click);
            // 
            // b_Recall_Min_Level
            // 
            this.b_Recall_Min_Level.ProgressAnimationRate = 4;
            this.b_Recall_Min_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Recall_Min_Level.Text = "Recall Min Level";
            this.b_Recall_Min_Level.Location = new System.Drawing.Point(4, 116);
            this.b_Recall_Min_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Recall_Min_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Recall_Min_Level.Name = "b_Recall_Min_Level";
            this.b_Recall_Min_Level.Size = new System.Drawing.Size(152, 24);
            this.b_Recall_Min_Level.TabIndex = 5;
            this.b_Recall_Min_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Recall_Min_Level.DoubleClick += new System.EventHandler(this.b_Recall_Min_Level_Click);
            this.b_Recall_Min_Level.Click += new System.EventHandler(this.b_Recall_Min_Level_Click);
            // 
            // b_Recall_Max_Level
            // 
            this.b_Recall_Max_Level.ProgressAnimationRate = 4;
            this.b_Recall_Max_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Recall_Max_Level.Text = "Recall Max Level";
            this.b_Recall_Max_Level.Location = new System.Drawing.Point(160, 116);
            this.b_Recall_Max_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Recall_Max_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Recall_Max_Level.Name = "b_Recall_Max_Level";
            this.b_Recall_Max_Level.Size = new System.Drawing.Size(152, 24);
            this.b_Recall_Max_Level.TabIndex = 4;
            this.b_Recall_Max_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Recall_Max_Level.DoubleClick += new System.EventHandler(this.b_Recall_Max_Level_Click);
            this.b_Recall_Max_Level.Click += new System.EventHandler(this.b_Recall_Max_Level_Click);
            // 
            // b_On_and_Step_Up
            // 
            this.b_On_and_Step_Up.ProgressAnimationRate = 4;
            this.b_On_and_Step_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_On_and_Step_Up.Text = "On and Step Up";
            this.b_On_and_Step_Up.Location = new System.Drawing.Point(160, 88);
            this.b_On_and_Step_Up.Margin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.b_On_and_Step_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_On_and_Step_Up.Name = "b_On_and_Step_Up";
            this.b_On_and_Step_Up.Size = new System.Drawing.Size(152, 24);
            this.b_On_and_Step_Up.TabIndex = 7;
            this.b_On_and_Step_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_On_and_Step_Up.DoubleClick += new System.EventHandler(this.b_On_and_Step_Up_Click);
            this.b_On_and_Step_Up.Click += new System.EventHandler(this.b_On_and_Step_Up_Click);
            // 
            // b_Step_Down_and_Off
            // 
            this.b_Step_Down_and_Off.ProgressAnimationRate = 4;
            this.b_Step_Down_and_Off.BackColor = System.Drawing.Color.Transparent;
            this.b_Step_Down_and_Off.Text = "Step Down and Off";
            this.b_Step_Down_and_Off.Location = new System.Drawing.Point(4, 88);
            this.b_Step_Down_and_Off.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.b_Step_Down_and_Off.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Step_Down_and_Off.Name = "b_Step_Down_and_Off";
            this.b_Step_Down_and_Off.Size = new System.Drawing.Size(152, 24);
            this.b_Step_Down_and_Off.TabIndex = 6;
            this.b_Step_Down_and_Off.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Step_Down_and_Off.DoubleClick += new System.EventHandler(this.b_Step_Down_and_Off_Click);
            this.b_Step_Down_and_Off.Click += new System.EventHandler(this.b_Step_Down_and_Off_Click);
            // 
            // b_Enable_DAPC_Sequence
            // 
            this.b_Enable_DAPC_Sequence.ProgressAnimationRate = 4;
            this.b_Enable_DAPC_Sequence.BackColor = System.Drawing.Color.Transparent;
            this.b_Enable_DAPC_Sequence.Text = "Enable DAPC Sequence";
            this.b_Enable_DAPC_Sequence.Location = new System.Drawing.Point(160, 4);
            this.b_Enable_DAPC_Sequence.Margin = new System.Windows.Forms.Padding(2, 4, 4, 2);
            this.b_Enable_DAPC_Sequence.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Enable_DAPC_Sequence.Name = "b_Enable_DAPC_Sequence";
            this.b_Enable_DAPC_Sequence.Size = new System.Drawing.Size(152, 24);
            this.b_Enable_DAPC_Sequence.TabIndex = 9;
            this.b_Enable_DAPC_Sequence.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Enable_DAPC_Sequence.DoubleClick += new System.EventHandler(this.b_Enable_DAPC_Sequence_Click);
            this.b_Enable_DAPC_Sequence.Click += new System.EventHandler(this.b_Enable_DAPC_Sequence_Click);
            // 
            // b_Off
            // 
            this.b_Off.ProgressAnimationRate = 4;
            this.b_Off.BackColor = System.Drawing.Color.Transparent;
            this.b_Off.Text = "Off";
            this.b_Off.Location = new System.Drawing.Point(4, 4);
            this.b_Off.Margin = new System.Windows.Forms.Padding(4, 4, 2, 2);
            this.b_Off.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Off.Name = "b_Off";
            this.b_Off.Size = new System.Drawing.Size(152, 24);
            this.b_Off.TabIndex = 8;
            this.b_Off.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Off.DoubleClick += new System.EventHandler(this.b_Off_Click);
            this.b_Off.Click += new System.EventHandler(this.b_Off_Click);
            // 
            // Indirect_Arc_Power_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_Enable_DAPC_Sequence);
            this.Controls.Add(this.b_Off);
            this.Controls.Add(this.b_On_and_Step_Up);
            this.Controls.Add(this.b_Step_Down_and_Off);
            this.Controls.Add(this.b_Recall_Min_Level);
            this.Controls.Add(this.b_Recall_Max_Level);
            this.Controls.Add(this.b_Step_Down);
            this.Controls.Add(this.b_Step_Up);
            this.Controls.Add(this.b_Down);
            this.Controls.Add(this.b_Up);
            this.DoubleBuffered = true;
            this.Name = "Indirect_Arc_Power_Control";
            this.Size = new System.Drawing.Size(316, 144);
            this.ResumeLayout(false);

        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton b_Up;
        private SkinDesign.PelvoLia.Button.cButton b_Down;
        private SkinDesign.PelvoLia.Button.cButton b_Step_Down;
        private SkinDesign.PelvoLia.Button.cButton b_Step_Up;
        private SkinDesign.PelvoLia.Button.cButton b_Recall_Min_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Recall_Max_Level;
        private SkinDesign.PelvoLia.Button.cButton b_On_and_Step_Up;
        private SkinDesign.PelvoLia.Button.cButton b_Step_Down_and_Off;
        private SkinDesign.PelvoLia.Button.cButton b_Enable_DAPC_Sequence;
        private SkinDesign.PelvoLia.Button.cButton b_Off;
    }
}
