namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.General {
    partial class General2 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.b_ActLevl_in_DTR = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Reset = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Short_Address = new System.Windows.Forms.TextBox();
            this.b_Short_Address = new SkinDesign.PelvoLia.Button.cButton();
            this.dd_DTR_Fade_Rate = new System.Windows.Forms.ComboBox();
            this.dd_DTR_Fade_Time = new System.Windows.Forms.ComboBox();
            this.tf_DTR_Power_On_Level = new System.Windows.Forms.TextBox();
            this.tf_DTR_System_Failure_Level = new System.Windows.Forms.TextBox();
            this.tf_DTR_Min_Level = new System.Windows.Forms.TextBox();
            this.b_Fade_Rate = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Fade_Time = new SkinDesign.PelvoLia.Button.cButton();
            this.b_System_Failure_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Power_On_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Min_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Max_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Max_Level = new System.Windows.Forms.TextBox();
            this.cb_DTR_Short_Address = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_DTR_Power_On_Level = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_DTR_System_Failure_Level = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_DTR_Min_Level = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_DTR_Max_Level = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_DTR_Fade_Rate = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.cb_DTR_Fade_Time = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.SuspendLayout();
            // 
            // b_ActLevl_in_DTR
            // 
            this.b_ActLevl_in_DTR.ProgressAnimationRate = 4;
            this.b_ActLevl_in_DTR.BackColor = System.Drawing.Color.Transparent;
            this.b_ActLevl_in_DTR.Text = "Actual Level -> DTR";
            this.b_ActLevl_in_DTR.Location = new System.Drawing.Point(245, 88);
            this.b_ActLevl_in_DTR.Margin = new System.Windows.Forms.Padding(2);
            this.b_ActLevl_in_DTR.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_ActLevl_in_DTR.Name = "b_ActLevl_in_DTR";
            this.b_ActLevl_in_DTR.Size = new System.Drawing.Size(119, 24);
            this.b_ActLevl_in_DTR.TabIndex = 123;
            this.b_ActLevl_in_DTR.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_ActLevl_in_DTR.DoubleClick += new System.EventHandler(this.b_ActLevl_in_DTR_Click);
            this.b_ActLevl_in_DTR.Click += new System.EventHandler(this.b_ActLevl_in_DTR_Click);
            // 
            // b_Reset
            // 
            this.b_Reset.ProgressAnimationRate = 4;
            this.b_Reset.BackColor = System.Drawing.Color.Transparent;
            this.b_Reset.Text = "Reset";
            this.b_Reset.Location = new System.Drawing.Point(245, 116);
            this.b_Reset.Margin = new System.Windows.Forms.Padding(2);
            this.b_Reset.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Reset.Name = "b_Reset";
            this.b_Reset.Size = new System.Drawing.Size(119, 24);
            this.b_Reset.TabIndex = 122;
            this.b_Reset.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Reset.DoubleClick += new System.EventHandler(this.b_Reset_Click);
            this.b_Reset.Click += new System.EventHandler(this.b_Reset_Click);
            // 
            // tf_DTR_Short_Address
            // 
            this.tf_DTR_Short_Address.Enabled = false;
            this.tf_DTR_Short_Address.Location = new System.Drawing.Point(25, 118);
            this.tf_DTR_Short_Address.MaxLength = 3;
            this.tf_DTR_Short_Address.Name = "tf_DTR_Short_Address";
            this.tf_DTR_Short_Address.Size = new System.Drawing.Size(37, 20);
            this.tf_DTR_Short_Address.TabIndex = 120;
            this.tf_DTR_Short_Address.Text = "255";
            this.tf_DTR_Short_Address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Short_Address.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_Short_Address_PreviewKeyDown);
            this.tf_DTR_Short_Address.Leave += new System.EventHandler(this.tf_DTR_Short_Address_Leave);
            // 
            // b_Short_Address
            // 
            this.b_Short_Address.ProgressAnimationRate = 4;
            this.b_Short_Address.BackColor = System.Drawing.Color.Transparent;
            this.b_Short_Address.Text = "Short Address";
            this.b_Short_Address.Location = new System.Drawing.Point(67, 116);
            this.b_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.b_Short_Address.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Short_Address.Name = "b_Short_Address";
            this.b_Short_Address.Size = new System.Drawing.Size(119, 24);
            this.b_Short_Address.TabIndex = 119;
            this.b_Short_Address.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Short_Address.DoubleClick += new System.EventHandler(this.b_Short_Address_Click);
            this.b_Short_Address.Click += new System.EventHandler(this.b_Short_Address_Click);
            // 
            // dd_DTR_Fade_Rate
            // 
            this.dd_DTR_Fade_Rate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_DTR_Fade_Rate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_DTR_Fade_Rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_DTR_Fade_Rate.Enabled = false;
            this.dd_DTR_Fade_Rate.FormattingEnabled = true;
            this.dd_DTR_Fade_Rate.Items.AddRange(new object[] {
            "1 (358 /s)",
            "2 (253 /s)",
            "3 (179 /s)",
            "4 (127 /s)",
            "5 (89.4 /s)",
            "6 (63.3 /s)",
            "7 (44.7 /s)",
            "8 (31.6 /s)",
            "9 (22.4 /s)",
            "10 (15.8 /s)",
            "11 (11.2 /s)",
            "12 (7.9 /s)",
            "13 (5.6 /s)",
            "14 (4.0 /s)",
            "15 (2.8 /s)"});
            this.dd_DTR_Fade_Rate.Location = new System.Drawing.Point(212, 34);
            this.dd_DTR_Fade_Rate.MaxDropDownItems = 15;
            this.dd_DTR_Fade_Rate.Name = "dd_DTR_Fade_Rate";
            this.dd_DTR_Fade_Rate.Size = new System.Drawing.Size(79, 21);
            this.dd_DTR_Fade_Rate.TabIndex = 117;
            this.dd_DTR_Fade_Rate.SelectedIndexChanged += new System.EventHandler(this.dd_DTR_Fade_Rate_SelectedIndexChanged);
            // 
            // dd_DTR_Fade_Time
            // 
            this.dd_DTR_Fade_Time.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_DTR_Fade_Time.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_DTR_Fade_Time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_DTR_Fade_Time.Enabled = false;
            this.dd_DTR_Fade_Time.FormattingEnabled = true;
            this.dd_DTR_Fade_Time.Items.AddRange(new object[] {
            "0 (no fade)",
            "1 (0.7s)",
            "2 (1.0s)",
            "3 (1.4s)",
            "4 (2.0s)",
            "5 (2.8s)",
            "6 (4.0s)",
            "7 (5.7s)",
            "8 (8.0s)",
            "9 (11.3s)",
            "10 (16s)",
            "11 (22.6s)",
            "12 (32s)",
            "13 (45.3s)",
            "14 (64s)",
            "15 (90.5s)"});
            this.dd_DTR_Fade_Time.Location = new System.Drawing.Point(212, 6);
            this.dd_DTR_Fade_Time.MaxDropDownItems = 15;
            this.dd_DTR_Fade_Time.Name = "dd_DTR_Fade_Time";
            this.dd_DTR_Fade_Time.Size = new System.Drawing.Size(79, 21);
            this.dd_DTR_Fade_Time.TabIndex = 111;
            this.dd_DTR_Fade_Time.SelectedIndexChanged += new System.EventHandler(this.dd_DTR_Fade_Time_SelectedIndexChanged);
            // 
            // tf_DTR_Power_On_Level
            // 
            this.tf_DTR_Power_On_Level.Enabled = false;
            this.tf_DTR_Power_On_Level.Location = new System.Drawing.Point(25, 90);
            this.tf_DTR_Power_On_Level.MaxLength = 3;
            this.tf_DTR_Power_On_Level.Name = "tf_DTR_Power_On_Level";
            this.tf_DTR_Power_On_Level.Size = new System.Drawing.Size(37, 20);
            this.tf_DTR_Power_On_Level.TabIndex = 110;
            this.tf_DTR_Power_On_Level.Text = "255";
            this.tf_DTR_Power_On_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Power_On_Level.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_Power_On_Level_PreviewKeyDown);
            this.tf_DTR_Power_On_Level.Leave += new System.EventHandler(this.tf_DTR_Power_On_Level_Leave);
            // 
            // tf_DTR_System_Failure_Level
            // 
            this.tf_DTR_System_Failure_Level.Enabled = false;
            this.tf_DTR_System_Failure_Level.Location = new System.Drawing.Point(25, 62);
            this.tf_DTR_System_Failure_Level.MaxLength = 3;
            this.tf_DTR_System_Failure_Level.Name = "tf_DTR_System_Failure_Level";
            this.tf_DTR_System_Failure_Level.Size = new System.Drawing.Size(37, 20);
            this.tf_DTR_System_Failure_Level.TabIndex = 109;
            this.tf_DTR_System_Failure_Level.Text = "255";
            this.tf_DTR_System_Failure_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_System_Failure_Level.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_System_Failure_Level_PreviewKeyDown);
            this.tf_DTR_System_Failure_Level.Leave += new System.EventHandler(this.tf_DTR_System_Failure_Level_Leave);
            // 
            // tf_DTR_Min_Level
            // 
            this.tf_DTR_Min_Level.Enabled = false;
            this.tf_DTR_Min_Level.Location = new System.Drawing.Point(25, 34);
            this.tf_DTR_Min_Level.MaxLength = 3;
            this.tf_DTR_Min_Level.Name = "tf_DTR_Min_Level";
            this.tf_DTR_Min_Level.Size = new System.Drawing.Size(37, 20);
            this.tf_DTR_Min_Level.TabIndex = 108;
            this.tf_DTR_Min_Level.Text = "255";
            this.tf_DTR_Min_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Min_Level.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_Min_Level_PreviewKeyDown);
            this.tf_DTR_Min_Level.Leave += new System.EventHandler(this.tf_DTR_Min_Level_Leave);
            // 
            // b_Fade_Rate
            // 
            this.b_Fade_Rate.ProgressAnimationRate = 4;
            this.b_Fade_Rate.BackColor = System.Drawing.Color.Transparent;
            this.b_Fade_Rate.Text = "Fade Rate";
            this.b_Fade_Rate.Location = new System.Drawing.Point(296, 32);
            this.b_Fade_Rate.Margin = new System.Windows.Forms.Padding(2);
            this.b_Fade_Rate.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Fade_Rate.Name = "b_Fade_Rate";
            this.b_Fade_Rate.Size = new System.Drawing.Size(68, 24);
            this.b_Fade_Rate.TabIndex = 107;
            this.b_Fade_Rate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Fade_Rate.DoubleClick += new System.EventHandler(this.b_Fade_Rate_Click);
            this.b_Fade_Rate.Click += new System.EventHandler(this.b_Fade_Rate_Click);
            // 
            // b_Fade_Time
            // 
            this.b_Fade_Time.ProgressAnimationRate = 4;
            this.b_Fade_Time.BackColor = System.Drawing.Color.Transparent;
            this.b_Fade_Time.Text = "Fade Time";
            this.b_Fade_Time.Location = new System.Drawing.Point(296, 4);
            this.b_Fade_Time.Margin = new System.Windows.Forms.Padding(2);
            this.b_Fade_Time.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Fade_Time.Name = "b_Fade_Time";
            this.b_Fade_Time.Size = new System.Drawing.Size(68, 24);
            this.b_Fade_Time.TabIndex = 106;
            this.b_Fade_Time.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Fade_Time.DoubleClick += new System.EventHandler(this.b_Fade_Time_Click);
            this.b_Fade_Time.Click += new System.EventHandler(this.b_Fade_Time_Click);
            // 
            // b_System_Failure_Level
            // 
            this.b_System_Failure_Level.ProgressAnimationRate = 4;
            this.b_System_Failure_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_System_Failure_Level.Text = "System Failure Level";
            this.b_System_Failure_Level.Location = new System.Drawing.Point(67, 60);
            this.b_System_Failure_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_System_Failure_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_System_Failure_Level.Name = "b_System_Failure_Level";
            this.b_System_Failure_Level.Size = new System.Drawing.Size(119, 24);
            this.b_System_Failure_Level.TabIndex = 105;
            this.b_System_Failure_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_System_Failure_Level.DoubleClick += new System.EventHandler(this.b_System_Failure_Level_Click);
            this.b_System_Failure_Level.Click += new System.EventHandler(this.b_System_Failure_Level_Click);
            // 
            // b_Power_On_Level
            // 
            this.b_Power_On_Level.ProgressAnimationRate = 4;
            this.b_Power_On_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Power_On_Level.Text = "Power On Level";
            this.b_Power_On_Level.Location = new System.Drawing.Point(67, 88);
            this.b_Power_On_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Power_On_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Power_On_Level.Name = "b_Power_On_Level";
            this.b_Power_On_Level.Size = new System.Drawing.Size(119, 24);
            this.b_Power_On_Level.TabIndex = 104;
            this.b_Power_On_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Power_On_Level.DoubleClick += new System.EventHandler(this.b_Power_On_Level_Click);
            this.b_Power_On_Level.Click += new System.EventHandler(this.b_Power_On_Level_Click);
            // 
            // b_Min_Level
            // 
            this.b_Min_Level.ProgressAnimationRate = 4;
            this.b_Min_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Min_Level.Text = "Min Level";
            this.b_Min_Level.Location = new System.Drawing.Point(67, 32);
            this.b_Min_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Min_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Min_Level.Name = "b_Min_Level";
            this.b_Min_Level.Size = new System.Drawing.Size(119, 24);
            this.b_Min_Level.TabIndex = 103;
            this.b_Min_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Min_Level.DoubleClick += new System.EventHandler(this.b_Min_Level_Click);
            this.b_Min_Level.Click += new System.EventHandler(this.b_Min_Level_Click);
            // 
            // b_Max_Level
            // 
            this.b_Max_Level.ProgressAnimationRate = 4;
            this.b_Max_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Max_Level.Text = "Max Level";
            this.b_Max_Level.Location = new System.Drawing.Point(67, 4);
            this.b_Max_Level.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.b_Max_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Max_Level.Name = "b_Max_Level";
            this.b_Max_Level.Size = new System.Drawing.Size(119, 24);
            this.b_Max_Level.TabIndex = 102;
            this.b_Max_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Max_Level.DoubleClick += new System.EventHandler(this.b_Max_Level_Click);
            this.b_Max_Level.Click += new System.EventHandler(this.b_Max_Level_Click);
            // 
            // tf_DTR_Max_Level
            // 
            this.tf_DTR_Max_Level.AcceptsReturn = true;
            this.tf_DTR_Max_Level.AcceptsTab = true;
            this.tf_DTR_Max_Level.Enabled = false;
            this.tf_DTR_Max_Level.Location = new System.Drawing.Point(25, 6);
            this.tf_DTR_Max_Level.MaxLength = 3;
            this.tf_DTR_Max_Level.Name = "tf_DTR_Max_Level";
            this.tf_DTR_Max_Level.Size = new System.Drawing.Size(37, 20);
            this.tf_DTR_Max_Level.TabIndex = 101;
            this.tf_DTR_Max_Level.Text = "255";
            this.tf_DTR_Max_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Max_Level.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tf_DTR_Max_Level_PreviewKeyDown);
            this.tf_DTR_Max_Level.Leave += new System.EventHandler(this.tf_DTR_Max_Level_Leave);
            // 
            // cb_DTR_Short_Address
            // 
            this.cb_DTR_Short_Address.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Short_Address.Location = new System.Drawing.Point(4, 120);
            this.cb_DTR_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_Short_Address.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Short_Address.Name = "cb_DTR_Short_Address";
            this.cb_DTR_Short_Address.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Short_Address.TabIndex = 128;
            this.cb_DTR_Short_Address.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Short_Address.ValueChanged += new System.EventHandler(this.cb_DTR_Short_Address_ValueChanged);
            // 
            // cb_DTR_Power_On_Level
            // 
            this.cb_DTR_Power_On_Level.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Power_On_Level.Location = new System.Drawing.Point(4, 92);
            this.cb_DTR_Power_On_Level.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_Power_On_Level.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Power_On_Level.Name = "cb_DTR_Power_On_Level";
            this.cb_DTR_Power_On_Level.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Power_On_Level.TabIndex = 127;
            this.cb_DTR_Power_On_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Power_On_Level.ValueChanged += new System.EventHandler(this.cb_DTR_Power_On_Level_ValueChanged);
            // 
            // cb_DTR_System_Failure_Level
            // 
            this.cb_DTR_System_Failure_Level.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_System_Failure_Level.Location = new System.Drawing.Point(4, 64);
            this.cb_DTR_System_Failure_Level.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_System_Failure_Level.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_System_Failure_Level.Name = "cb_DTR_System_Failure_Level";
            this.cb_DTR_System_Failure_Level.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_System_Failure_Level.TabIndex = 126;
            this.cb_DTR_System_Failure_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_System_Failure_Level.ValueChanged += new System.EventHandler(this.cb_DTR_System_Failure_Level_ValueChanged);
            // 
            // cb_DTR_Min_Level
            // 
            this.cb_DTR_Min_Level.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Min_Level.Location = new System.Drawing.Point(4, 36);
            this.cb_DTR_Min_Level.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_Min_Level.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Min_Level.Name = "cb_DTR_Min_Level";
            this.cb_DTR_Min_Level.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Min_Level.TabIndex = 125;
            this.cb_DTR_Min_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Min_Level.ValueChanged += new System.EventHandler(this.cb_DTR_Min_level_ValueChanged);
            // 
            // cb_DTR_Max_Level
            // 
            this.cb_DTR_Max_Level.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Max_Level.Location = new System.Drawing.Point(4, 8);
            this.cb_DTR_Max_Level.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.cb_DTR_Max_Level.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Max_Level.Name = "cb_DTR_Max_Level";
            this.cb_DTR_Max_Level.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Max_Level.TabIndex = 124;
            this.cb_DTR_Max_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Max_Level.ValueChanged += new System.EventHandler(this.cb_DTR_Max_Level_ValueChanged);
            // 
            // cb_DTR_Fade_Rate
            // 
            this.cb_DTR_Fade_Rate.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Fade_Rate.Location = new System.Drawing.Point(191, 36);
            this.cb_DTR_Fade_Rate.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_Fade_Rate.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Fade_Rate.Name = "cb_DTR_Fade_Rate";
            this.cb_DTR_Fade_Rate.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Fade_Rate.TabIndex = 130;
            this.cb_DTR_Fade_Rate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Fade_Rate.ValueChanged += new System.EventHandler(this.cb_DTR_Fade_Rate_ValueChanged);
            // 
            // cb_DTR_Fade_Time
            // 
            this.cb_DTR_Fade_Time.BackColor = System.Drawing.Color.Transparent;
            this.cb_DTR_Fade_Time.Location = new System.Drawing.Point(191, 8);
            this.cb_DTR_Fade_Time.Margin = new System.Windows.Forms.Padding(2);
            this.cb_DTR_Fade_Time.MinimumSize = new System.Drawing.Size(16, 16);
            this.cb_DTR_Fade_Time.Name = "cb_DTR_Fade_Time";
            this.cb_DTR_Fade_Time.Size = new System.Drawing.Size(16, 16);
            this.cb_DTR_Fade_Time.TabIndex = 129;
            this.cb_DTR_Fade_Time.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_DTR_Fade_Time.ValueChanged += new System.EventHandler(this.cb_DTR_Fade_Time_ValueChanged);
            // 
            // General2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_DTR_Fade_Rate);
            this.Controls.Add(this.cb_DTR_Fade_Time);
            this.Controls.Add(this.cb_DTR_Short_Address);
            this.Controls.Add(this.cb_DTR_Power_On_Level);
            this.Controls.Add(this.cb_DTR_System_Failure_Level);
            this.Controls.Add(this.cb_DTR_Min_Level);
            this.Controls.Add(this.cb_DTR_Max_Level);
            this.Controls.Add(this.b_ActLevl_in_DTR);
            this.Controls.Add(this.b_Reset);
            this.Controls.Add(this.tf_DTR_Short_Address);
            this.Controls.Add(this.b_Short_Address);
            this.Controls.Add(this.dd_DTR_Fade_Rate);
            this.Controls.Add(this.dd_DTR_Fade_Time);
            this.Controls.Add(this.tf_DTR_Power_On_Level);
            this.Controls.Add(this.tf_DTR_System_Failure_Level);
            this.Controls.Add(this.tf_DTR_Min_Level);
            this.Controls.Add(this.b_Fade_Rate);
            this.Controls.Add(this.b_Fade_Time);
            this.Controls.Add(this.b_System_Failure_Level);
            this.Controls.Add(this.b_Power_On_Level);
            this.Controls.Add(this.b_Min_Level);
            this.Controls.Add(this.b_Max_Level);
            this.Controls.Add(this.tf_DTR_Max_Level);
            this.DoubleBuffered = true;
            this.Name = "General2";
            this.Size = new System.Drawing.Size(368, 144);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private SkinDesign.PelvoLia.Button.cButton b_ActLevl_in_DTR;
        private SkinDesign.PelvoLia.Button.cButton b_Reset;
        private System.Windows.Forms.TextBox tf_DTR_Short_Address;
        private SkinDesign.PelvoLia.Button.cButton b_Short_Address;
        private System.Windows.Forms.ComboBox dd_DTR_Fade_Rate;
        private System.Windows.Forms.ComboBox dd_DTR_Fade_Time;
        private System.Windows.Forms.TextBox tf_DTR_Power_On_Level;
        private System.Windows.Forms.TextBox tf_DTR_System_Failure_Level;
        private System.Windows.Forms.TextBox tf_DTR_Min_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Fade_Rate;
        private SkinDesign.PelvoLia.Button.cButton b_Fade_Time;
        private SkinDesign.PelvoLia.Button.cButton b_System_Failure_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Power_On_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Min_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Max_Level;
        private System.Windows.Forms.TextBox tf_DTR_Max_Level;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Short_Address;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Power_On_Level;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_System_Failure_Level;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Min_Level;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Max_Level;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Fade_Rate;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_DTR_Fade_Time;
    }
}
