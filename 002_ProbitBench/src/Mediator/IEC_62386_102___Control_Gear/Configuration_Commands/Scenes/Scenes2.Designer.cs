namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Scenes
{
    public partial class Scenes2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox1;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_0;
        private System.Windows.Forms.TextBox tf_DTR_Store_Scene;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_1;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_2;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_15;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_3;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_14;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_4;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_13;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_5;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_12;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_6;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_11;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_7;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_10;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_8;
        private SkinDesign.PelvoLia.Button.cButton b_Store_Scene_9;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox2;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_0;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_1;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_2;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_15;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_3;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_14;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_4;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_13;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_5;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_12;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_6;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_11;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_7;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_10;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_8;
        private SkinDesign.PelvoLia.Button.cButton b_remove_scene_9;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Save_Scene;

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
            this.groupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cb_DTR_Save_Scene = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.b_Store_Scene_0 = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Store_Scene = new System.Windows.Forms.TextBox();
            this.b_Store_Scene_1 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_2 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_15 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_3 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_14 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_4 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_13 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_5 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_12 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_6 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_11 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_7 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_10 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_8 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Store_Scene_9 = new SkinDesign.PelvoLia.Button.cButton();
            this.groupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.b_remove_scene_0 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_1 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_2 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_15 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_3 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_14 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_4 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_13 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_5 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_12 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_6 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_11 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_7 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_10 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_8 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_remove_scene_9 = new SkinDesign.PelvoLia.Button.cButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_DTR_Save_Scene);
            this.groupBox1.Controls.Add(this.b_Store_Scene_0);
            this.groupBox1.Controls.Add(this.tf_DTR_Store_Scene);
            this.groupBox1.Controls.Add(this.b_Store_Scene_1);
            this.groupBox1.Controls.Add(this.b_Store_Scene_2);
            this.groupBox1.Controls.Add(this.b_Store_Scene_15);
            this.groupBox1.Controls.Add(this.b_Store_Scene_3);
            this.groupBox1.Controls.Add(this.b_Store_Scene_14);
            this.groupBox1.Controls.Add(this.b_Store_Scene_4);
            this.groupBox1.Controls.Add(this.b_Store_Scene_13);
            this.groupBox1.Controls.Add(this.b_Store_Scene_5);
            this.groupBox1.Controls.Add(this.b_Store_Scene_12);
            this.groupBox1.Controls.Add(this.b_Store_Scene_6);
            this.groupBox1.Controls.Add(this.b_Store_Scene_11);
            this.groupBox1.Controls.Add(this.b_Store_Scene_7);
            this.groupBox1.Controls.Add(this.b_Store_Scene_10);
            this.groupBox1.Controls.Add(this.b_Store_Scene_8);
            this.groupBox1.Controls.Add(this.b_Store_Scene_9);
            this.groupBox1.Location = new System.Drawing.Point(23, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 116);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Store DTR as Scene";
            // 
            // cb_DTR_Save_Scene
            // 
            this.cb_DTR_Save_Scene.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Save_Scene.Location = new System.Drawing.Point(236, 13);
            this.cb_DTR_Save_Scene.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_Save_Scene.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Save_Scene.Name = "cb_DTR_Save_Scene";
            this.cb_DTR_Save_Scene.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Save_Scene.TabIndex = 81;
            this.cb_DTR_Save_Scene.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Save_Scene.ValueChanged += new System.EventHandler(this.cb_DTR_Save_Scene_ValueChanged);
            // 
            // b_Store_Scene_0
            // 
            this.b_Store_Scene_0.ProgressAnimationRate = 4;
            this.b_Store_Scene_0.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_0.Text = "0";
            this.b_Store_Scene_0.Location = new System.Drawing.Point(7, 35);
            this.b_Store_Scene_0.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_0.Name = "b_Store_Scene_0";
            this.b_Store_Scene_0.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_0.TabIndex = 16;
            this.b_Store_Scene_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_0.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_0.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // tf_DTR_Store_Scene
            // 
            this.tf_DTR_Store_Scene.Enabled = false;
            this.tf_DTR_Store_Scene.Location = new System.Drawing.Point(257, 11);
            this.tf_DTR_Store_Scene.MaxLength = 3;
            this.tf_DTR_Store_Scene.Name = "tf_DTR_Store_Scene";
            this.tf_DTR_Store_Scene.Size = new System.Drawing.Size(58, 20);
            this.tf_DTR_Store_Scene.TabIndex = 80;
            this.tf_DTR_Store_Scene.Text = "255";
            this.tf_DTR_Store_Scene.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Store_Scene.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_Store_Scene_PreviewKeyDown);
            this.tf_DTR_Store_Scene.Leave += new System.EventHandler(this.tf_DTR_Store_Scene_Leave);
            // 
            // b_Store_Scene_1
            // 
            this.b_Store_Scene_1.ProgressAnimationRate = 4;
            this.b_Store_Scene_1.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_1.Text = "1";
            this.b_Store_Scene_1.Location = new System.Drawing.Point(46, 35);
            this.b_Store_Scene_1.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_1.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_1.Name = "b_Store_Scene_1";
            this.b_Store_Scene_1.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_1.TabIndex = 17;
            this.b_Store_Scene_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_1.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_1.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_2
            // 
            this.b_Store_Scene_2.ProgressAnimationRate = 4;
            this.b_Store_Scene_2.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_2.Text = "2";
            this.b_Store_Scene_2.Location = new System.Drawing.Point(85, 35);
            this.b_Store_Scene_2.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_2.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_2.Name = "b_Store_Scene_2";
            this.b_Store_Scene_2.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_2.TabIndex = 18;
            this.b_Store_Scene_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_2.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_2.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_15
            // 
            this.b_Store_Scene_15.ProgressAnimationRate = 4;
            this.b_Store_Scene_15.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_15.Text = "15";
            this.b_Store_Scene_15.Location = new System.Drawing.Point(280, 74);
            this.b_Store_Scene_15.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_15.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_15.Name = "b_Store_Scene_15";
            this.b_Store_Scene_15.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_15.TabIndex = 31;
            this.b_Store_Scene_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_15.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_15.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_3
            // 
            this.b_Store_Scene_3.ProgressAnimationRate = 4;
            this.b_Store_Scene_3.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_3.Text = "3";
            this.b_Store_Scene_3.Location = new System.Drawing.Point(124, 35);
            this.b_Store_Scene_3.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_3.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_3.Name = "b_Store_Scene_3";
            this.b_Store_Scene_3.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_3.TabIndex = 19;
            this.b_Store_Scene_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_3.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_3.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_14
            // 
            this.b_Store_Scene_14.ProgressAnimationRate = 4;
            this.b_Store_Scene_14.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_14.Text = "14";
            this.b_Store_Scene_14.Location = new System.Drawing.Point(241, 74);
            this.b_Store_Scene_14.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_14.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_14.Name = "b_Store_Scene_14";
            this.b_Store_Scene_14.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_14.TabIndex = 30;
            this.b_Store_Scene_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_14.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_14.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_4
            // 
            this.b_Store_Scene_4.ProgressAnimationRate = 4;
            this.b_Store_Scene_4.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_4.Text = "4";
            this.b_Store_Scene_4.Location = new System.Drawing.Point(163, 35);
            this.b_Store_Scene_4.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_4.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_4.Name = "b_Store_Scene_4";
            this.b_Store_Scene_4.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_4.TabIndex = 20;
            this.b_Store_Scene_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_4.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_4.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_13
            // 
            this.b_Store_Scene_13.ProgressAnimationRate = 4;
            this.b_Store_Scene_13.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_13.Text = "13";
            this.b_Store_Scene_13.Location = new System.Drawing.Point(202, 74);
            this.b_Store_Scene_13.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_13.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_13.Name = "b_Store_Scene_13";
            this.b_Store_Scene_13.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_13.TabIndex = 29;
            this.b_Store_Scene_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_13.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_13.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_5
            // 
            this.b_Store_Scene_5.ProgressAnimationRate = 4;
            this.b_Store_Scene_5.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_5.Text = "5";
            this.b_Store_Scene_5.Location = new System.Drawing.Point(202, 35);
            this.b_Store_Scene_5.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_5.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_5.Name = "b_Store_Scene_5";
            this.b_Store_Scene_5.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_5.TabIndex = 21;
            this.b_Store_Scene_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_5.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_5.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_12
            // 
            this.b_Store_Scene_12.ProgressAnimationRate = 4;
            this.b_Store_Scene_12.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_12.Text = "12";
            this.b_Store_Scene_12.Location = new System.Drawing.Point(163, 74);
            this.b_Store_Scene_12.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_12.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_12.Name = "b_Store_Scene_12";
            this.b_Store_Scene_12.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_12.TabIndex = 28;
            this.b_Store_Scene_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_12.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_12.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_6
            // 
            this.b_Store_Scene_6.ProgressAnimationRate = 4;
            this.b_Store_Scene_6.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_6.Text = "6";
            this.b_Store_Scene_6.Location = new System.Drawing.Point(241, 35);
            this.b_Store_Scene_6.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_6.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_6.Name = "b_Store_Scene_6";
            this.b_Store_Scene_6.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_6.TabIndex = 22;
            this.b_Store_Scene_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_6.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_6.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_11
            // 
            this.b_Store_Scene_11.ProgressAnimationRate = 4;
            this.b_Store_Scene_11.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_11.Text = "11";
            this.b_Store_Scene_11.Location = new System.Drawing.Point(124, 74);
            this.b_Store_Scene_11.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_11.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_11.Name = "b_Store_Scene_11";
            this.b_Store_Scene_11.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_11.TabIndex = 27;
            this.b_Store_Scene_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_11.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_11.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_7
            // 
            this.b_Store_Scene_7.ProgressAnimationRate = 4;
            this.b_Store_Scene_7.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_7.Text = "7";
            this.b_Store_Scene_7.Location = new System.Drawing.Point(280, 35);
            this.b_Store_Scene_7.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_7.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_7.Name = "b_Store_Scene_7";
            this.b_Store_Scene_7.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_7.TabIndex = 23;
            this.b_Store_Scene_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_7.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_7.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_10
            // 
            this.b_Store_Scene_10.ProgressAnimationRate = 4;
            this.b_Store_Scene_10.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_10.Text = "10";
            this.b_Store_Scene_10.Location = new System.Drawing.Point(85, 74);
            this.b_Store_Scene_10.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_10.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_10.Name = "b_Store_Scene_10";
            this.b_Store_Scene_10.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_10.TabIndex = 26;
            this.b_Store_Scene_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_10.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_10.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_8
            // 
            this.b_Store_Scene_8.ProgressAnimationRate = 4;
            this.b_Store_Scene_8.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_8.Text = "8";
            this.b_Store_Scene_8.Location = new System.Drawing.Point(7, 74);
            this.b_Store_Scene_8.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_8.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_8.Name = "b_Store_Scene_8";
            this.b_Store_Scene_8.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_8.TabIndex = 24;
            this.b_Store_Scene_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_8.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_8.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // b_Store_Scene_9
            // 
            this.b_Store_Scene_9.ProgressAnimationRate = 4;
            this.b_Store_Scene_9.BackColor = System.Drawing.Color.Transparent;
            this.b_Store_Scene_9.Text = "9";
            this.b_Store_Scene_9.Location = new System.Drawing.Point(46, 74);
            this.b_Store_Scene_9.Margin = new System.Windows.Forms.Padding(2);
            this.b_Store_Scene_9.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Store_Scene_9.Name = "b_Store_Scene_9";
            this.b_Store_Scene_9.Size = new System.Drawing.Size(35, 35);
            this.b_Store_Scene_9.TabIndex = 25;
            this.b_Store_Scene_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Store_Scene_9.DoubleClick += new System.EventHandler(this.b_Store_Scene_Click);
            this.b_Store_Scene_9.Click += new System.EventHandler(this.b_Store_Scene_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.b_remove_scene_0);
            this.groupBox2.Controls.Add(this.b_remove_scene_1);
            this.groupBox2.Controls.Add(this.b_remove_scene_2);
            this.groupBox2.Controls.Add(this.b_remove_scene_15);
            this.groupBox2.Controls.Add(this.b_remove_scene_3);
            this.groupBox2.Controls.Add(this.b_remove_scene_14);
            this.groupBox2.Controls.Add(this.b_remove_scene_4);
            this.groupBox2.Controls.Add(this.b_remove_scene_13);
            this.groupBox2.Controls.Add(this.b_remove_scene_5);
            this.groupBox2.Controls.Add(this.b_remove_scene_12);
            this.groupBox2.Controls.Add(this.b_remove_scene_6);
            this.groupBox2.Controls.Add(this.b_remove_scene_11);
            this.groupBox2.Controls.Add(this.b_remove_scene_7);
            this.groupBox2.Controls.Add(this.b_remove_scene_10);
            this.groupBox2.Controls.Add(this.b_remove_scene_8);
            this.groupBox2.Controls.Add(this.b_remove_scene_9);
            this.groupBox2.Location = new System.Drawing.Point(23, 121);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(322, 97);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Remove from Scene";
            // 
            // b_remove_scene_0
            // 
            this.b_remove_scene_0.ProgressAnimationRate = 4;
            this.b_remove_scene_0.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_0.Text = "0";
            this.b_remove_scene_0.Location = new System.Drawing.Point(7, 16);
            this.b_remove_scene_0.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_0.Name = "b_remove_scene_0";
            this.b_remove_scene_0.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_0.TabIndex = 16;
            this.b_remove_scene_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_0.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_0.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_1
            // 
            this.b_remove_scene_1.ProgressAnimationRate = 4;
            this.b_remove_scene_1.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_1.Text = "1";
            this.b_remove_scene_1.Location = new System.Drawing.Point(46, 16);
            this.b_remove_scene_1.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_1.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_1.Name = "b_remove_scene_1";
            this.b_remove_scene_1.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_1.TabIndex = 17;
            this.b_remove_scene_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_1.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_1.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_2
            // 
            this.b_remove_scene_2.ProgressAnimationRate = 4;
            this.b_remove_scene_2.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_2.Text = "2";
            this.b_remove_scene_2.Location = new System.Drawing.Point(85, 16);
            this.b_remove_scene_2.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_2.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_2.Name = "b_remove_scene_2";
            this.b_remove_scene_2.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_2.TabIndex = 18;
            this.b_remove_scene_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_2.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_2.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_15
            // 
            this.b_remove_scene_15.ProgressAnimationRate = 4;
            this.b_remove_scene_15.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_15.Text = "15";
            this.b_remove_scene_15.Location = new System.Drawing.Point(280, 55);
            this.b_remove_scene_15.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_15.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_15.Name = "b_remove_scene_15";
            this.b_remove_scene_15.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_15.TabIndex = 31;
            this.b_remove_scene_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_15.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_15.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_3
            // 
            this.b_remove_scene_3.ProgressAnimationRate = 4;
            this.b_remove_scene_3.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_3.Text = "3";
            this.b_remove_scene_3.Location = new System.Drawing.Point(124, 16);
            this.b_remove_scene_3.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_3.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_3.Name = "b_remove_scene_3";
            this.b_remove_scene_3.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_3.TabIndex = 19;
            this.b_remove_scene_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_3.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_3.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_14
            // 
            this.b_remove_scene_14.ProgressAnimationRate = 4;
            this.b_remove_scene_14.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_14.Text = "14";
            this.b_remove_scene_14.Location = new System.Drawing.Point(241, 55);
            this.b_remove_scene_14.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_14.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_14.Name = "b_remove_scene_14";
            this.b_remove_scene_14.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_14.TabIndex = 30;
            this.b_remove_scene_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_14.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_14.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_4
            // 
            this.b_remove_scene_4.ProgressAnimationRate = 4;
            this.b_remove_scene_4.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_4.Text = "4";
            this.b_remove_scene_4.Location = new System.Drawing.Point(163, 16);
            this.b_remove_scene_4.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_4.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_4.Name = "b_remove_scene_4";
            this.b_remove_scene_4.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_4.TabIndex = 20;
            this.b_remove_scene_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_4.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_4.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_13
            // 
            this.b_remove_scene_13.ProgressAnimationRate = 4;
            this.b_remove_scene_13.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_13.Text = "13";
            this.b_remove_scene_13.Location = new System.Drawing.Point(202, 55);
            this.b_remove_scene_13.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_13.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_13.Name = "b_remove_scene_13";
            this.b_remove_scene_13.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_13.TabIndex = 29;
            this.b_remove_scene_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_13.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_13.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_5
            // 
            this.b_remove_scene_5.ProgressAnimationRate = 4;
            this.b_remove_scene_5.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_5.Text = "5";
            this.b_remove_scene_5.Location = new System.Drawing.Point(202, 16);
            this.b_remove_scene_5.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_5.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_5.Name = "b_remove_scene_5";
            this.b_remove_scene_5.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_5.TabIndex = 21;
            this.b_remove_scene_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_5.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_5.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_12
            // 
            this.b_remove_scene_12.ProgressAnimationRate = 4;
            this.b_remove_scene_12.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_12.Text = "12";
            this.b_remove_scene_12.Location = new System.Drawing.Point(163, 55);
            this.b_remove_scene_12.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_12.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_12.Name = "b_remove_scene_12";
            this.b_remove_scene_12.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_12.TabIndex = 28;
            this.b_remove_scene_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_12.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_12.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_6
            // 
            this.b_remove_scene_6.ProgressAnimationRate = 4;
            this.b_remove_scene_6.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_6.Text = "6";
            this.b_remove_scene_6.Location = new System.Drawing.Point(241, 16);
            this.b_remove_scene_6.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_6.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_6.Name = "b_remove_scene_6";
            this.b_remove_scene_6.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_6.TabIndex = 22;
            this.b_remove_scene_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_6.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_6.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_11
            // 
            this.b_remove_scene_11.ProgressAnimationRate = 4;
            this.b_remove_scene_11.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_11.Text = "11";
            this.b_remove_scene_11.Location = new System.Drawing.Point(124, 55);
            this.b_remove_scene_11.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_11.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_11.Name = "b_remove_scene_11";
            this.b_remove_scene_11.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_11.TabIndex = 27;
            this.b_remove_scene_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_11.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_11.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_7
            // 
            this.b_remove_scene_7.ProgressAnimationRate = 4;
            this.b_remove_scene_7.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_7.Text = "7";
            this.b_remove_scene_7.Location = new System.Drawing.Point(280, 16);
            this.b_remove_scene_7.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_7.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_7.Name = "b_remove_scene_7";
            this.b_remove_scene_7.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_7.TabIndex = 23;
            this.b_remove_scene_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_7.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_7.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_10
            // 
            this.b_remove_scene_10.ProgressAnimationRate = 4;
            this.b_remove_scene_10.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_10.Text = "10";
            this.b_remove_scene_10.Location = new System.Drawing.Point(85, 55);
            this.b_remove_scene_10.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_10.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_10.Name = "b_remove_scene_10";
            this.b_remove_scene_10.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_10.TabIndex = 26;
            this.b_remove_scene_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_10.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_10.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_8
            // 
            this.b_remove_scene_8.ProgressAnimationRate = 4;
            this.b_remove_scene_8.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_8.Text = "8";
            this.b_remove_scene_8.Location = new System.Drawing.Point(7, 55);
            this.b_remove_scene_8.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_8.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_8.Name = "b_remove_scene_8";
            this.b_remove_scene_8.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_8.TabIndex = 24;
            this.b_remove_scene_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_8.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_8.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // b_remove_scene_9
            // 
            this.b_remove_scene_9.ProgressAnimationRate = 4;
            this.b_remove_scene_9.BackColor = System.Drawing.Color.Transparent;
            this.b_remove_scene_9.Text = "9";
            this.b_remove_scene_9.Location = new System.Drawing.Point(46, 55);
            this.b_remove_scene_9.Margin = new System.Windows.Forms.Padding(2);
            this.b_remove_scene_9.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_remove_scene_9.Name = "b_remove_scene_9";
            this.b_remove_scene_9.Size = new System.Drawing.Size(35, 35);
            this.b_remove_scene_9.TabIndex = 25;
            this.b_remove_scene_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_remove_scene_9.DoubleClick += new System.EventHandler(this.b_remove_scene_Click);
            this.b_remove_scene_9.Click += new System.EventHandler(this.b_remove_scene_Click);
            // 
            // Scenes2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "Scenes2";
            this.Size = new System.Drawing.Size(368, 222);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
