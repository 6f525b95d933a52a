/*
 * Builds a panel of buttons, number boxes and drop-down lists, and turns each button press into
 * one command for the connected gear. InitializeComponent creates and places the controls and
 * routes each button's events to its handler. The constructor then wraps the number boxes in
 * cInt32LimitedText objects and sets a starting index on every list. A handler reads its value
 * from a wrapper or a list index and calls send_single_command or send_single_command_with_dtr,
 * which come from the base class. The two extended-fade lists also keep a read-only preview box up
 * to date.
 */
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using PelvoLia.MediatorTextBox;
using SkinDesign.PelvoLia.AbstractButton;
using SkinDesign.PelvoLia.Button;
using SupportLibrary.LimitedText;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// Configuration panel for one piece of control gear. Each button sends a single command, and
    /// the level, address, mode and scene buttons pass a DTR value taken from the matching text box
    /// or list.
    /// </summary>
    internal class cMediatorConfigurationControl : aMediatorControl
    {
        /// <summary>
        /// Lays out every control at a fixed pixel position inside SuspendLayout/ResumeLayout, so
        /// layout runs once at the end. Most buttons route both Click and DoubleClick to the same
        /// handler. The order of each list's Items sets the index-to-value mapping that the
        /// handlers rely on, so inserting or reordering entries changes what gets sent. The
        /// extended-fade lists get their SelectedIndexChanged handler here, before the constructor
        /// sets their indexes, and that is why those assignments already refresh the preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.dd_DTR_Fade_Rate = new System.Windows.Forms.ComboBox();
            this.dd_DTR_Fade_Time = new System.Windows.Forms.ComboBox();
            this.dd_DTR_Extended_Fade_Time_1 = new System.Windows.Forms.ComboBox();
            this.dd_DTR_Extended_Fade_Time_2 = new System.Windows.Forms.ComboBox();
            this.dd_AddGroup_X = new System.Windows.Forms.ComboBox();
            this.dd_Scene_X = new System.Windows.Forms.ComboBox();
            this.tf_DTR_Extended_Fade_Time_Info = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.b_Identify = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Actual_Level_To_DTR0 = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Reset = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Scene_X = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.tf_DTR_Operating_Mode = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.tf_DTR_Short_Address = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.b_Extended_Fade_Time = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Remove_Group_X = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Add_Group_X = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Scene_X = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Operating_Mode = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Short_Address = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Power_On_Level = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.tf_DTR_System_Failure_Level = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.tf_DTR_Min_Level = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.b_Fade_Rate = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Fade_Time = new SkinDesign.PelvoLia.Button.cButton();
            this.b_System_Failure_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Power_On_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Min_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Max_Level = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Max_Level = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.b_Save_Persistent_Variables = new SkinDesign.PelvoLia.Button.cButton();
            this.dd_RemoveGroup_X = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // dd_DTR_Fade_Rate
            // 
            this.dd_DTR_Fade_Rate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_DTR_Fade_Rate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_DTR_Fade_Rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_DTR_Fade_Rate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_DTR_Fade_Rate.FormattingEnabled = true;
            this.dd_DTR_Fade_Rate.Items.AddRange(new object[] {
            "1 (358/s)",
            "2 (253/s)",
            "3 (179/s)",
            "4 (127/s)",
            "5 (89.4/s)",
            "6 (63.3/s)",
            "7 (44.7/s)",
            "8 (31.6/s)",
            "9 (22.4/s)",
            "10 (15.8/s)",
            "11 (11.2/s)",
            "12 (7.9/s)",
            "13 (5.6/s)",
            "14 (4.0/s)",
            "15 (2.8/s)"});
            this.dd_DTR_Fade_Rate.Location = new System.Drawing.Point(304, 256);
            this.dd_DTR_Fade_Rate.Margin = new System.Windows.Forms.Padding(2);
            this.dd_DTR_Fade_Rate.MaxDropDownItems = 16;
            this.dd_DTR_Fade_Rate.Name = "dd_DTR_Fade_Rate";
            this.dd_DTR_Fade_Rate.Size = new System.Drawing.Size(96, 21);
            this.dd_DTR_Fade_Rate.TabIndex = 23;
            // 
            // dd_DTR_Fade_Time
            // 
            this.dd_DTR_Fade_Time.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_DTR_Fade_Time.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_DTR_Fade_Time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_DTR_Fade_Time.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_DTR_Fade_Time.FormattingEnabled = true;
            this.dd_DTR_Fade_Time.Items.AddRange(new object[] {
            "0 (no fade)",
            "1 (0.7 s)",
            "2 (1.0 s)",
            "3 (1.4 s)",
            "4 (2.0 s)",
            "5 (2.8 s)",
            "6 (4.0 s)",
            "7 (5.7 s)",
            "8 (8.0 s)",
            "9 (11.3 s)",
            "10 (16 s)",
            "11 (22.6 s)",
            "12 (32 s)",
            "13 (45.3 s)",
            "14 (64 s)",
            "15 (90.5 s)"});
            this.dd_DTR_Fade_Time.Location = new System.Drawing.Point(104, 256);
            this.dd_DTR_Fade_Time.Margin = new System.Windows.Forms.Padding(2);
            this.dd_DTR_Fade_Time.MaxDropDownItems = 16;
            this.dd_DTR_Fade_Time.Name = "dd_DTR_Fade_Time";
            this.dd_DTR_Fade_Time.Size = new System.Drawing.Size(96, 21);
            this.dd_DTR_Fade_Time.TabIndex = 21;
            // 
            // dd_DTR_Extended_Fade_Time_1
            // 
            this.dd_DTR_Extended_Fade_Time_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_DTR_Extended_Fade_Time_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_DTR_Extended_Fade_Time_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_DTR_Extended_Fade_Time_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_DTR_Extended_Fade_Time_1.FormattingEnabled = true;
            this.dd_DTR_Extended_Fade_Time_1.Items.AddRange(new object[] {
            "0 (0 ms)",
            "1 (100 ms)",
            "2 (1 s)",
            "3 (10 s)",
            "4 (1 min)"});
            this.dd_DTR_Extended_Fade_Time_1.Location = new System.Drawing.Point(204, 284);
            this.dd_DTR_Extended_Fade_Time_1.Margin = new System.Windows.Forms.Padding(2);
            this.dd_DTR_Extended_Fade_Time_1.MaxDropDownItems = 5;
            this.dd_DTR_Extended_Fade_Time_1.Name = "dd_DTR_Extended_Fade_Time_1";
            this.dd_DTR_Extended_Fade_Time_1.Size = new System.Drawing.Size(96, 21);
            this.dd_DTR_Extended_Fade_Time_1.TabIndex = 26;
            this.dd_DTR_Extended_Fade_Time_1.SelectedIndexChanged += new System.EventHandler(this.dd_DTR_Extended_Fade_Time_SelectedIndexChanged);
            // 
            // dd_DTR_Extended_Fade_Time_2
            // 
            this.dd_DTR_Extended_Fade_Time_2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_DTR_Extended_Fade_Time_2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_DTR_Extended_Fade_Time_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_DTR_Extended_Fade_Time_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_DTR_Extended_Fade_Time_2.FormattingEnabled = true;
            this.dd_DTR_Extended_Fade_Time_2.Items.AddRange(new object[] {
            "1x",
            "2x",
            "3x",
            "4x",
            "5x",
            "6x",
            "7x",
            "8x",
            "9x",
            "10x",
            "11x",
            "12x",
            "13x",
            "14x",
            "15x",
            "16x"});
            this.dd_DTR_Extended_Fade_Time_2.Location = new System.Drawing.Point(104, 284);
            this.dd_DTR_Extended_Fade_Time_2.Margin = new System.Windows.Forms.Padding(2);
            this.dd_DTR_Extended_Fade_Time_2.MaxDropDownItems = 16;
            this.dd_DTR_Extended_Fade_Time_2.Name = "dd_DTR_Extended_Fade_Time_2";
            this.dd_DTR_Extended_Fade_Time_2.Size = new System.Drawing.Size(96, 21);
            this.dd_DTR_Extended_Fade_Time_2.TabIndex = 25;
            this.dd_DTR_Extended_Fade_Time_2.SelectedIndexChanged += new System.EventHandler(this.dd_DTR_Extended_Fade_Time_SelectedIndexChanged);
            // 
            // dd_AddGroup_X
            // 
            this.dd_AddGroup_X.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_AddGroup_X.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_AddGroup_X.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_AddGroup_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_AddGroup_X.FormattingEnabled = true;
            this.dd_AddGroup_X.Items.AddRange(new object[] {
            "group 0",
            "group 1",
            "group 2",
            "group 3",
            "group 4",
            "group 5",
            "group 6",
            "group 7",
            "group 8",
            "group 9",
            "group 10",
            "group 11",
            "group 12",
            "group 13",
            "group 14",
            "group 15"});
            this.dd_AddGroup_X.Location = new System.Drawing.Point(104, 88);
            this.dd_AddGroup_X.Margin = new System.Windows.Forms.Padding(2);
            this.dd_AddGroup_X.MaxDropDownItems = 16;
            this.dd_AddGroup_X.Name = "dd_AddGroup_X";
            this.dd_AddGroup_X.Size = new System.Drawing.Size(96, 21);
            this.dd_AddGroup_X.TabIndex = 6;
            // 
            // dd_Scene_X
            // 
            this.dd_Scene_X.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_Scene_X.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_Scene_X.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_Scene_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_Scene_X.FormattingEnabled = true;
            this.dd_Scene_X.Items.AddRange(new object[] {
            "scene 0",
            "scene 1",
            "scene 2",
            "scene 3",
            "scene 4",
            "scene 5",
            "scene 6",
            "scene 7",
            "scene 8",
            "scene 9",
            "scene 10",
            "scene 11",
            "scene 12",
            "scene 13",
            "scene 14",
            "scene 15"});
            this.dd_Scene_X.Location = new System.Drawing.Point(104, 312);
            this.dd_Scene_X.Margin = new System.Windows.Forms.Padding(2);
            this.dd_Scene_X.MaxDropDownItems = 16;
            this.dd_Scene_X.Name = "dd_Scene_X";
            this.dd_Scene_X.Size = new System.Drawing.Size(96, 21);
            this.dd_Scene_X.TabIndex = 29;
            // 
            // tf_DTR_Extended_Fade_Time_Info
            // 
            this.tf_DTR_Extended_Fade_Time_Info.Location = new System.Drawing.Point(304, 284);
            this.tf_DTR_Extended_Fade_Time_Info.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Extended_Fade_Time_Info.MaxLength = 3;
            this.tf_DTR_Extended_Fade_Time_Info.Name = "tf_DTR_Extended_Fade_Time_Info";
            this.tf_DTR_Extended_Fade_Time_Info.ReadOnly = true;
            this.tf_DTR_Extended_Fade_Time_Info.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Extended_Fade_Time_Info.TabIndex = 27;
            this.tf_DTR_Extended_Fade_Time_Info.Text = "255";
            this.tf_DTR_Extended_Fade_Time_Info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Extended_Fade_Time_Info.UseAnimation = false;
            // 
            // b_Identify
            // 
            this.b_Identify.BackColor = System.Drawing.Color.Transparent;
            this.b_Identify.ButtonText = "Identify Device";
            this.b_Identify.Clickable = true;
            this.b_Identify.EnableHoverAnimation = false;
            this.b_Identify.EnableMouseButtonActionByKey = true;
            this.b_Identify.FontSizeScale = 1F;
            this.b_Identify.HoverAnimationRate = 30;
            this.b_Identify.IsVirtualDisabled = false;
            this.b_Identify.Location = new System.Drawing.Point(4, 32);
            this.b_Identify.Margin = new System.Windows.Forms.Padding(2);
            this.b_Identify.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Identify.Name = "b_Identify";
            this.b_Identify.ProgressAnimationRate = 4;
            this.b_Identify.ShowFocus = true;
            this.b_Identify.ShowProgressAnimation = false;
            this.b_Identify.ShowProgressAnimationVertical = false;
            this.b_Identify.Size = new System.Drawing.Size(196, 24);
            this.b_Identify.TabIndex = 1;
            this.b_Identify.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Identify.TextMargin = 4;
            this.b_Identify.TextXOffset = 0;
            this.b_Identify.TextYOffset = 0;
            this.b_Identify.Click += new System.EventHandler(this.b_Identify_Click);
            this.b_Identify.DoubleClick += new System.EventHandler(this.b_Identify_Click);
            // 
            // b_Actual_Level_To_DTR0
            // 
            this.b_Actual_Level_To_DTR0.BackColor = System.Drawing.Color.Transparent;
            this.b_Actual_Level_To_DTR0.ButtonText = "Actual Level to DTR0";
            this.b_Actual_Level_To_DTR0.Clickable = true;
            this.b_Actual_Level_To_DTR0.EnableHoverAnimation = false;
            this.b_Actual_Level_To_DTR0.EnableMouseButtonActionByKey = true;
            this.b_Actual_Level_To_DTR0.FontSizeScale = 1F;
            this.b_Actual_Level_To_DTR0.HoverAnimationRate = 30;
            this.b_Actual_Level_To_DTR0.IsVirtualDisabled = false;
            this.b_Actual_Level_To_DTR0.Location = new System.Drawing.Point(4, 172);
            this.b_Actual_Level_To_DTR0.Margin = new System.Windows.Forms.Padding(2);
            this.b_Actual_Level_To_DTR0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Actual_Level_To_DTR0.Name = "b_Actual_Level_To_DTR0";
            this.b_Actual_Level_To_DTR0.ProgressAnimationRate = 4;
            this.b_Actual_Level_To_DTR0.ShowFocus = true;
            this.b_Actual_Level_To_DTR0.ShowProgressAnimation = false;
            this.b_Actual_Level_To_DTR0.ShowProgressAnimationVertical = false;
            this.b_Actual_Level_To_DTR0.Size = new System.Drawing.Size(196, 24);
            this.b_Actual_Level_To_DTR0.TabIndex = 11;
            this.b_Actual_Level_To_DTR0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Actual_Level_To_DTR0.TextMargin = 4;
            this.b_Actual_Level_To_DTR0.TextXOffset = 0;
            this.b_Actual_Level_To_DTR0.TextYOffset = 0;
            this.b_Actual_Level_To_DTR0.Click += new System.EventHandler(this.b_Actual_Level_To_DTR0_Click);
            this.b_Actual_Level_To_DTR0.DoubleClick += new System.EventHandler(this.b_Actual_Level_To_DTR0_Click);
            // 
            // b_Reset
            // 
            this.b_Reset.BackColor = System.Drawing.Color.Transparent;
            this.b_Reset.ButtonText = "Reset";
            this.b_Reset.Clickable = true;
            this.b_Reset.EnableHoverAnimation = false;
            this.b_Reset.EnableMouseButtonActionByKey = true;
            this.b_Reset.FontSizeScale = 1F;
            this.b_Reset.HoverAnimationRate = 30;
            this.b_Reset.IsVirtualDisabled = false;
            this.b_Reset.Location = new System.Drawing.Point(4, 4);
            this.b_Reset.Margin = new System.Windows.Forms.Padding(2);
            this.b_Reset.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Reset.Name = "b_Reset";
            this.b_Reset.ProgressAnimationRate = 4;
            this.b_Reset.ShowFocus = true;
            this.b_Reset.ShowProgressAnimation = false;
            this.b_Reset.ShowProgressAnimationVertical = false;
            this.b_Reset.Size = new System.Drawing.Size(396, 24);
            this.b_Reset.TabIndex = 0;
            this.b_Reset.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Reset.TextMargin = 4;
            this.b_Reset.TextXOffset = 0;
            this.b_Reset.TextYOffset = 0;
            this.b_Reset.Click += new System.EventHandler(this.b_Reset_Click);
            this.b_Reset.DoubleClick += new System.EventHandler(this.b_Reset_Click);
            // 
            // tf_DTR_Scene_X
            // 
            this.tf_DTR_Scene_X.Location = new System.Drawing.Point(104, 337);
            this.tf_DTR_Scene_X.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Scene_X.MaxLength = 3;
            this.tf_DTR_Scene_X.Name = "tf_DTR_Scene_X";
            this.tf_DTR_Scene_X.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Scene_X.TabIndex = 30;
            this.tf_DTR_Scene_X.Text = "255";
            this.tf_DTR_Scene_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Scene_X.UseAnimation = false;
            // 
            // tf_DTR_Operating_Mode
            // 
            this.tf_DTR_Operating_Mode.Location = new System.Drawing.Point(104, 116);
            this.tf_DTR_Operating_Mode.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Operating_Mode.MaxLength = 3;
            this.tf_DTR_Operating_Mode.Name = "tf_DTR_Operating_Mode";
            this.tf_DTR_Operating_Mode.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Operating_Mode.TabIndex = 10;
            this.tf_DTR_Operating_Mode.Text = "255";
            this.tf_DTR_Operating_Mode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Operating_Mode.UseAnimation = false;
            // 
            // tf_DTR_Short_Address
            // 
            this.tf_DTR_Short_Address.Location = new System.Drawing.Point(104, 60);
            this.tf_DTR_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Short_Address.MaxLength = 3;
            this.tf_DTR_Short_Address.Name = "tf_DTR_Short_Address";
            this.tf_DTR_Short_Address.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Short_Address.TabIndex = 4;
            this.tf_DTR_Short_Address.Text = "255";
            this.tf_DTR_Short_Address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Short_Address.UseAnimation = false;
            // 
            // b_Extended_Fade_Time
            // 
            this.b_Extended_Fade_Time.BackColor = System.Drawing.Color.Transparent;
            this.b_Extended_Fade_Time.ButtonText = "Ext. Fade Time";
            this.b_Extended_Fade_Time.Clickable = true;
            this.b_Extended_Fade_Time.EnableHoverAnimation = false;
            this.b_Extended_Fade_Time.EnableMouseButtonActionByKey = true;
            this.b_Extended_Fade_Time.FontSizeScale = 1F;
            this.b_Extended_Fade_Time.HoverAnimationRate = 30;
            this.b_Extended_Fade_Time.IsVirtualDisabled = false;
            this.b_Extended_Fade_Time.Location = new System.Drawing.Point(4, 284);
            this.b_Extended_Fade_Time.Margin = new System.Windows.Forms.Padding(2);
            this.b_Extended_Fade_Time.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Extended_Fade_Time.Name = "b_Extended_Fade_Time";
            this.b_Extended_Fade_Time.ProgressAnimationRate = 4;
            this.b_Extended_Fade_Time.ShowFocus = true;
            this.b_Extended_Fade_Time.ShowProgressAnimation = false;
            this.b_Extended_Fade_Time.ShowProgressAnimationVertical = false;
            this.b_Extended_Fade_Time.Size = new System.Drawing.Size(96, 24);
            this.b_Extended_Fade_Time.TabIndex = 24;
            this.b_Extended_Fade_Time.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Extended_Fade_Time.TextMargin = 4;
            this.b_Extended_Fade_Time.TextXOffset = 0;
            this.b_Extended_Fade_Time.TextYOffset = 0;
            this.b_Extended_Fade_Time.Click += new System.EventHandler(this.b_Extended_Fade_Time_Click);
            this.b_Extended_Fade_Time.DoubleClick += new System.EventHandler(this.b_Extended_Fade_Time_Click);
            // 
            // b_Remove_Group_X
            // 
            this.b_Remove_Group_X.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_X.ButtonText = "Remove from Group";
            this.b_Remove_Group_X.Clickable = true;
            this.b_Remove_Group_X.EnableHoverAnimation = false;
            this.b_Remove_Group_X.EnableMouseButtonActionByKey = true;
            this.b_Remove_Group_X.FontSizeScale = 0.85F;
            this.b_Remove_Group_X.HoverAnimationRate = 30;
            this.b_Remove_Group_X.IsVirtualDisabled = false;
            this.b_Remove_Group_X.Location = new System.Drawing.Point(204, 88);
            this.b_Remove_Group_X.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_X.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_X.Name = "b_Remove_Group_X";
            this.b_Remove_Group_X.ProgressAnimationRate = 4;
            this.b_Remove_Group_X.ShowFocus = true;
            this.b_Remove_Group_X.ShowProgressAnimation = false;
            this.b_Remove_Group_X.ShowProgressAnimationVertical = false;
            this.b_Remove_Group_X.Size = new System.Drawing.Size(96, 24);
            this.b_Remove_Group_X.TabIndex = 7;
            this.b_Remove_Group_X.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_X.TextMargin = 4;
            this.b_Remove_Group_X.TextXOffset = 0;
            this.b_Remove_Group_X.TextYOffset = 0;
            this.b_Remove_Group_X.Click += new System.EventHandler(this.b_Remove_Group_X_Click);
            this.b_Remove_Group_X.DoubleClick += new System.EventHandler(this.b_Remove_Group_X_Click);
            // 
            // b_Add_Group_X
            // 
            this.b_Add_Group_X.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_X.ButtonText = "Add to Group";
            this.b_Add_Group_X.Clickable = true;
            this.b_Add_Group_X.EnableHoverAnimation = false;
            this.b_Add_Group_X.EnableMouseButtonActionByKey = true;
            this.b_Add_Group_X.FontSizeScale = 1F;
            this.b_Add_Group_X.HoverAnimationRate = 30;
            this.b_Add_Group_X.IsVirtualDisabled = false;
            this.b_Add_Group_X.Location = new System.Drawing.Point(4, 88);
            this.b_Add_Group_X.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_X.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_X.Name = "b_Add_Group_X";
            this.b_Add_Group_X.ProgressAnimationRate = 4;
            this.b_Add_Group_X.ShowFocus = true;
            this.b_Add_Group_X.ShowProgressAnimation = false;
            this.b_Add_Group_X.ShowProgressAnimationVertical = false;
            this.b_Add_Group_X.Size = new System.Drawing.Size(96, 24);
            this.b_Add_Group_X.TabIndex = 5;
            this.b_Add_Group_X.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_X.TextMargin = 4;
            this.b_Add_Group_X.TextXOffset = 0;
            this.b_Add_Group_X.TextYOffset = 0;
            this.b_Add_Group_X.Click += new System.EventHandler(this.b_Add_Group_X_Click);
            this.b_Add_Group_X.DoubleClick += new System.EventHandler(this.b_Add_Group_X_Click);
            // 
            // b_Scene_X
            // 
            this.b_Scene_X.BackColor = System.Drawing.Color.Transparent;
            this.b_Scene_X.ButtonText = "Scene Level";
            this.b_Scene_X.Clickable = true;
            this.b_Scene_X.EnableHoverAnimation = false;
            this.b_Scene_X.EnableMouseButtonActionByKey = true;
            this.b_Scene_X.FontSizeScale = 1F;
            this.b_Scene_X.HoverAnimationRate = 30;
            this.b_Scene_X.IsVirtualDisabled = false;
            this.b_Scene_X.Location = new System.Drawing.Point(4, 312);
            this.b_Scene_X.Margin = new System.Windows.Forms.Padding(2);
            this.b_Scene_X.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Scene_X.Name = "b_Scene_X";
            this.b_Scene_X.ProgressAnimationRate = 4;
            this.b_Scene_X.ShowFocus = true;
            this.b_Scene_X.ShowProgressAnimation = false;
            this.b_Scene_X.ShowProgressAnimationVertical = false;
            this.b_Scene_X.Size = new System.Drawing.Size(96, 52);
            this.b_Scene_X.TabIndex = 28;
            this.b_Scene_X.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Scene_X.TextMargin = 4;
            this.b_Scene_X.TextXOffset = 0;
            this.b_Scene_X.TextYOffset = 0;
            this.b_Scene_X.Click += new System.EventHandler(this.b_Scene_X_Click);
            this.b_Scene_X.DoubleClick += new System.EventHandler(this.b_Scene_X_Click);
            // 
            // b_Operating_Mode
            // 
            this.b_Operating_Mode.BackColor = System.Drawing.Color.Transparent;
            this.b_Operating_Mode.ButtonText = "Operating Mode";
            this.b_Operating_Mode.Clickable = true;
            this.b_Operating_Mode.EnableHoverAnimation = false;
            this.b_Operating_Mode.EnableMouseButtonActionByKey = true;
            this.b_Operating_Mode.FontSizeScale = 1F;
            this.b_Operating_Mode.HoverAnimationRate = 30;
            this.b_Operating_Mode.IsVirtualDisabled = false;
            this.b_Operating_Mode.Location = new System.Drawing.Point(4, 116);
            this.b_Operating_Mode.Margin = new System.Windows.Forms.Padding(2);
            this.b_Operating_Mode.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Operating_Mode.Name = "b_Operating_Mode";
            this.b_Operating_Mode.ProgressAnimationRate = 4;
            this.b_Operating_Mode.ShowFocus = true;
            this.b_Operating_Mode.ShowProgressAnimation = false;
            this.b_Operating_Mode.ShowProgressAnimationVertical = false;
            this.b_Operating_Mode.Size = new System.Drawing.Size(96, 24);
            this.b_Operating_Mode.TabIndex = 9;
            this.b_Operating_Mode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Operating_Mode.TextMargin = 4;
            this.b_Operating_Mode.TextXOffset = 0;
            this.b_Operating_Mode.TextYOffset = 0;
            this.b_Operating_Mode.Click += new System.EventHandler(this.b_Operating_Mode_Click);
            // 
            // b_Short_Address
            // 
            this.b_Short_Address.BackColor = System.Drawing.Color.Transparent;
            this.b_Short_Address.ButtonText = "Short Address";
            this.b_Short_Address.Clickable = true;
            this.b_Short_Address.EnableHoverAnimation = false;
            this.b_Short_Address.EnableMouseButtonActionByKey = true;
            this.b_Short_Address.FontSizeScale = 1F;
            this.b_Short_Address.HoverAnimationRate = 30;
            this.b_Short_Address.IsVirtualDisabled = false;
            this.b_Short_Address.Location = new System.Drawing.Point(4, 60);
            this.b_Short_Address.Margin = new System.Windows.Forms.Padding(2);
            this.b_Short_Address.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Short_Address.Name = "b_Short_Address";
            this.b_Short_Address.ProgressAnimationRate = 4;
            this.b_Short_Address.ShowFocus = true;
            this.b_Short_Address.ShowProgressAnimation = false;
            this.b_Short_Address.ShowProgressAnimationVertical = false;
            this.b_Short_Address.Size = new System.Drawing.Size(96, 24);
            this.b_Short_Address.TabIndex = 3;
            this.b_Short_Address.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Short_Address.TextMargin = 4;
            this.b_Short_Address.TextXOffset = 0;
            this.b_Short_Address.TextYOffset = 0;
            this.b_Short_Address.Click += new System.EventHandler(this.b_Short_Address_Click);
            this.b_Short_Address.DoubleClick += new System.EventHandler(this.b_Short_Address_Click);
            // 
            // tf_DTR_Power_On_Level
            // 
            this.tf_DTR_Power_On_Level.Location = new System.Drawing.Point(104, 228);
            this.tf_DTR_Power_On_Level.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Power_On_Level.MaxLength = 3;
            this.tf_DTR_Power_On_Level.Name = "tf_DTR_Power_On_Level";
            this.tf_DTR_Power_On_Level.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Power_On_Level.TabIndex = 17;
            this.tf_DTR_Power_On_Level.Text = "255";
            this.tf_DTR_Power_On_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Power_On_Level.UseAnimation = false;
            // 
            // tf_DTR_System_Failure_Level
            // 
            this.tf_DTR_System_Failure_Level.Location = new System.Drawing.Point(304, 228);
            this.tf_DTR_System_Failure_Level.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_System_Failure_Level.MaxLength = 3;
            this.tf_DTR_System_Failure_Level.Name = "tf_DTR_System_Failure_Level";
            this.tf_DTR_System_Failure_Level.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_System_Failure_Level.TabIndex = 19;
            this.tf_DTR_System_Failure_Level.Text = "255";
            this.tf_DTR_System_Failure_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_System_Failure_Level.UseAnimation = false;
            // 
            // tf_DTR_Min_Level
            // 
            this.tf_DTR_Min_Level.Location = new System.Drawing.Point(304, 200);
            this.tf_DTR_Min_Level.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Min_Level.MaxLength = 3;
            this.tf_DTR_Min_Level.Name = "tf_DTR_Min_Level";
            this.tf_DTR_Min_Level.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Min_Level.TabIndex = 15;
            this.tf_DTR_Min_Level.Text = "255";
            this.tf_DTR_Min_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Min_Level.UseAnimation = false;
            // 
            // b_Fade_Rate
            // 
            this.b_Fade_Rate.BackColor = System.Drawing.Color.Transparent;
            this.b_Fade_Rate.ButtonText = "Fade Rate";
            this.b_Fade_Rate.Clickable = true;
            this.b_Fade_Rate.EnableHoverAnimation = false;
            this.b_Fade_Rate.EnableMouseButtonActionByKey = true;
            this.b_Fade_Rate.FontSizeScale = 1F;
            this.b_Fade_Rate.HoverAnimationRate = 30;
            this.b_Fade_Rate.IsVirtualDisabled = false;
            this.b_Fade_Rate.Location = new System.Drawing.Point(204, 256);
            this.b_Fade_Rate.Margin = new System.Windows.Forms.Padding(2);
            this.b_Fade_Rate.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Fade_Rate.Name = "b_Fade_Rate";
            this.b_Fade_Rate.ProgressAnimationRate = 4;
            this.b_Fade_Rate.ShowFocus = true;
            this.b_Fade_Rate.ShowProgressAnimation = false;
            this.b_Fade_Rate.ShowProgressAnimationVertical = false;
            this.b_Fade_Rate.Size = new System.Drawing.Size(96, 24);
            this.b_Fade_Rate.TabIndex = 22;
            this.b_Fade_Rate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Fade_Rate.TextMargin = 4;
            this.b_Fade_Rate.TextXOffset = 0;
            this.b_Fade_Rate.TextYOffset = 0;
            this.b_Fade_Rate.Click += new System.EventHandler(this.b_Fade_Rate_Click);
            this.b_Fade_Rate.DoubleClick += new System.EventHandler(this.b_Fade_Rate_Click);
            // 
            // b_Fade_Time
            // 
            this.b_Fade_Time.BackColor = System.Drawing.Color.Transparent;
            this.b_Fade_Time.ButtonText = "Fade Time";
            this.b_Fade_Time.Clickable = true;
            this.b_Fade_Time.EnableHoverAnimation = false;
            this.b_Fade_Time.EnableMouseButtonActionByKey = true;
            this.b_Fade_Time.FontSizeScale = 1F;
            this.b_Fade_Time.HoverAnimationRate = 30;
            this.b_Fade_Time.IsVirtualDisabled = false;
            this.b_Fade_Time.Location = new System.Drawing.Point(4, 256);
            this.b_Fade_Time.Margin = new System.Windows.Forms.Padding(2);
            this.b_Fade_Time.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Fade_Time.Name = "b_Fade_Time";
            this.b_Fade_Time.ProgressAnimationRate = 4;
            this.b_Fade_Time.ShowFocus = true;
            this.b_Fade_Time.ShowProgressAnimation = false;
            this.b_Fade_Time.ShowProgressAnimationVertical = false;
            this.b_Fade_Time.Size = new System.Drawing.Size(96, 24);
            this.b_Fade_Time.TabIndex = 20;
            this.b_Fade_Time.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Fade_Time.TextMargin = 4;
            this.b_Fade_Time.TextXOffset = 0;
            this.b_Fade_Time.TextYOffset = 0;
            this.b_Fade_Time.Click += new System.EventHandler(this.b_Fade_Time_Click);
            this.b_Fade_Time.DoubleClick += new System.EventHandler(this.b_Fade_Time_Click);
            // 
            // b_System_Failure_Level
            // 
            this.b_System_Failure_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_System_Failure_Level.ButtonText = "Sys. Fail. Level";
            this.b_System_Failure_Level.Clickable = true;
            this.b_System_Failure_Level.EnableHoverAnimation = false;
            this.b_System_Failure_Level.EnableMouseButtonActionByKey = true;
            this.b_System_Failure_Level.FontSizeScale = 1F;
            this.b_System_Failure_Level.HoverAnimationRate = 30;
            this.b_System_Failure_Level.IsVirtualDisabled = false;
            this.b_System_Failure_Level.Location = new System.Drawing.Point(204, 228);
            this.b_System_Failure_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_System_Failure_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_System_Failure_Level.Name = "b_System_Failure_Level";
            this.b_System_Failure_Level.ProgressAnimationRate = 4;
            this.b_System_Failure_Level.ShowFocus = true;
            this.b_System_Failure_Level.ShowProgressAnimation = false;
            this.b_System_Failure_Level.ShowProgressAnimationVertical = false;
            this.b_System_Failure_Level.Size = new System.Drawing.Size(96, 24);
            this.b_System_Failure_Level.TabIndex = 18;
            this.b_System_Failure_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_System_Failure_Level.TextMargin = 4;
            this.b_System_Failure_Level.TextXOffset = 0;
            this.b_System_Failure_Level.TextYOffset = 0;
            this.b_System_Failure_Level.Click += new System.EventHandler(this.b_System_Failure_Level_Click);
            this.b_System_Failure_Level.DoubleClick += new System.EventHandler(this.b_System_Failure_Level_Click);
            // 
            // b_Power_On_Level
            // 
            this.b_Power_On_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Power_On_Level.ButtonText = "Power On Level";
            this.b_Power_On_Level.Clickable = true;
            this.b_Power_On_Level.EnableHoverAnimation = false;
            this.b_Power_On_Level.EnableMouseButtonActionByKey = true;
            this.b_Power_On_Level.FontSizeScale = 1F;
            this.b_Power_On_Level.HoverAnimationRate = 30;
            this.b_Power_On_Level.IsVirtualDisabled = false;
            this.b_Power_On_Level.Location = new System.Drawing.Point(4, 228);
            this.b_Power_On_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Power_On_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Power_On_Level.Name = "b_Power_On_Level";
            this.b_Power_On_Level.ProgressAnimationRate = 4;
            this.b_Power_On_Level.ShowFocus = true;
            this.b_Power_On_Level.ShowProgressAnimation = false;
            this.b_Power_On_Level.ShowProgressAnimationVertical = false;
            this.b_Power_On_Level.Size = new System.Drawing.Size(96, 24);
            this.b_Power_On_Level.TabIndex = 16;
            this.b_Power_On_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Power_On_Level.TextMargin = 4;
            this.b_Power_On_Level.TextXOffset = 0;
            this.b_Power_On_Level.TextYOffset = 0;
            this.b_Power_On_Level.Click += new System.EventHandler(this.b_Power_On_Level_Click);
            this.b_Power_On_Level.DoubleClick += new System.EventHandler(this.b_Power_On_Level_Click);
            // 
            // b_Min_Level
            // 
            this.b_Min_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Min_Level.ButtonText = "Min Level";
            this.b_Min_Level.Clickable = true;
            this.b_Min_Level.EnableHoverAnimation = false;
            this.b_Min_Level.EnableMouseButtonActionByKey = true;
            this.b_Min_Level.FontSizeScale = 1F;
            this.b_Min_Level.HoverAnimationRate = 30;
            this.b_Min_Level.IsVirtualDisabled = false;
            this.b_Min_Level.Location = new System.Drawing.Point(204, 200);
            this.b_Min_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Min_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Min_Level.Name = "b_Min_Level";
            this.b_Min_Level.ProgressAnimationRate = 4;
            this.b_Min_Level.ShowFocus = true;
            this.b_Min_Level.ShowProgressAnimation = false;
            this.b_Min_Level.ShowProgressAnimationVertical = false;
            this.b_Min_Level.Size = new System.Drawing.Size(96, 24);
            this.b_Min_Level.TabIndex = 14;
            this.b_Min_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Min_Level.TextMargin = 4;
            this.b_Min_Level.TextXOffset = 0;
            this.b_Min_Level.TextYOffset = 0;
            this.b_Min_Level.Click += new System.EventHandler(this.b_Min_Level_Click);
            this.b_Min_Level.DoubleClick += new System.EventHandler(this.b_Min_Level_Click);
            // 
            // b_Max_Level
            // 
            this.b_Max_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Max_Level.ButtonText = "Max Level";
            this.b_Max_Level.Clickable = true;
            this.b_Max_Level.EnableHoverAnimation = false;
            this.b_Max_Level.EnableMouseButtonActionByKey = true;
            this.b_Max_Level.FontSizeScale = 1F;
            this.b_Max_Level.HoverAnimationRate = 30;
            this.b_Max_Level.IsVirtualDisabled = false;
            this.b_Max_Level.Location = new System.Drawing.Point(4, 200);
            this.b_Max_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Max_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Max_Level.Name = "b_Max_Level";
            this.b_Max_Level.ProgressAnimationRate = 4;
            this.b_Max_Level.ShowFocus = true;
            this.b_Max_Level.ShowProgressAnimation = false;
            this.b_Max_Level.ShowProgressAnimationVertical = false;
            this.b_Max_Level.Size = new System.Drawing.Size(96, 24);
            this.b_Max_Level.TabIndex = 12;
            this.b_Max_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Max_Level.TextMargin = 4;
            this.b_Max_Level.TextXOffset = 0;
            this.b_Max_Level.TextYOffset = 0;
            this.b_Max_Level.Click += new System.EventHandler(this.b_Max_Level_Click);
            this.b_Max_Level.DoubleClick += new System.EventHandler(this.b_Max_Level_Click);
            // 
            // tf_DTR_Max_Level
            // 
            this.tf_DTR_Max_Level.AcceptsReturn = true;
            this.tf_DTR_Max_Level.AcceptsTab = true;
            this.tf_DTR_Max_Level.Location = new System.Drawing.Point(104, 200);
            this.tf_DTR_Max_Level.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Max_Level.MaxLength = 3;
            this.tf_DTR_Max_Level.Name = "tf_DTR_Max_Level";
            this.tf_DTR_Max_Level.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Max_Level.TabIndex = 13;
            this.tf_DTR_Max_Level.Text = "255";
            this.tf_DTR_Max_Level.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Max_Level.UseAnimation = false;
            // 
            // b_Save_Persistent_Variables
            // 
            this.b_Save_Persistent_Variables.BackColor = System.Drawing.Color.Transparent;
            this.b_Save_Persistent_Variables.ButtonText = "Save Persistent Variables";
            this.b_Save_Persistent_Variables.Clickable = true;
            this.b_Save_Persistent_Variables.EnableHoverAnimation = false;
            this.b_Save_Persistent_Variables.EnableMouseButtonActionByKey = true;
            this.b_Save_Persistent_Variables.FontSizeScale = 1F;
            this.b_Save_Persistent_Variables.HoverAnimationRate = 30;
            this.b_Save_Persistent_Variables.IsVirtualDisabled = false;
            this.b_Save_Persistent_Variables.Location = new System.Drawing.Point(204, 32);
            this.b_Save_Persistent_Variables.Margin = new System.Windows.Forms.Padding(2);
            this.b_Save_Persistent_Variables.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Save_Persistent_Variables.Name = "b_Save_Persistent_Variables";
            this.b_Save_Persistent_Variables.ProgressAnimationRate = 4;
            this.b_Save_Persistent_Variables.ShowFocus = true;
            this.b_Save_Persistent_Variables.ShowProgressAnimation = false;
            this.b_Save_Persistent_Variables.ShowProgressAnimationVertical = false;
            this.b_Save_Persistent_Variables.Size = new System.Drawing.Size(196, 24);
            this.b_Save_Persistent_Variables.TabIndex = 2;
            this.b_Save_Persistent_Variables.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Save_Persistent_Variables.TextMargin = 4;
            this.b_Save_Persistent_Variables.TextXOffset = 0;
            this.b_Save_Persistent_Variables.TextYOffset = 0;
            this.b_Save_Persistent_Variables.Click += new System.EventHandler(this.b_Save_Persistent_Variables_Click);
            this.b_Save_Persistent_Variables.DoubleClick += new System.EventHandler(this.b_Save_Persistent_Variables_Click);
            // 
            // dd_RemoveGroup_X
            // 
            this.dd_RemoveGroup_X.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_RemoveGroup_X.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_RemoveGroup_X.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_RemoveGroup_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dd_RemoveGroup_X.FormattingEnabled = true;
            this.dd_RemoveGroup_X.Items.AddRange(new object[] {
            "group 0",
            "group 1",
            "group 2",
            "group 3",
            "group 4",
            "group 5",
            "group 6",
            "group 7",
            "group 8",
            "group 9",
            "group 10",
            "group 11",
            "group 12",
            "group 13",
            "group 14",
            "group 15"});
            this.dd_RemoveGroup_X.Location = new System.Drawing.Point(304, 88);
            this.dd_RemoveGroup_X.Margin = new System.Windows.Forms.Padding(2);
            this.dd_RemoveGroup_X.MaxDropDownItems = 16;
            this.dd_RemoveGroup_X.Name = "dd_RemoveGroup_X";
            this.dd_RemoveGroup_X.Size = new System.Drawing.Size(96, 21);
            this.dd_RemoveGroup_X.TabIndex = 8;
            // 
            // cMediatorConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tf_DTR_Extended_Fade_Time_Info);
            this.Controls.Add(this.b_Save_Persistent_Variables);
            this.Controls.Add(this.b_Identify);
            this.Controls.Add(this.b_Actual_Level_To_DTR0);
            this.Controls.Add(this.b_Reset);
            this.Controls.Add(this.tf_DTR_Scene_X);
            this.Controls.Add(this.tf_DTR_Operating_Mode);
            this.Controls.Add(this.tf_DTR_Short_Address);
            this.Controls.Add(this.b_Extended_Fade_Time);
            this.Controls.Add(this.b_Remove_Group_X);
            this.Controls.Add(this.b_Add_Group_X);
            this.Controls.Add(this.b_Scene_X);
            this.Controls.Add(this.b_Operating_Mode);
            this.Controls.Add(this.b_Short_Address);
            this.Controls.Add(this.dd_DTR_Extended_Fade_Time_2);
            this.Controls.Add(this.dd_DTR_Fade_Rate);
            this.Controls.Add(this.dd_DTR_Extended_Fade_Time_1);
            this.Controls.Add(this.dd_Scene_X);
            this.Controls.Add(this.dd_RemoveGroup_X);
            this.Controls.Add(this.dd_AddGroup_X);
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
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediatorConfigurationControl";
            this.Size = new System.Drawing.Size(404, 368);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// These wrap the DTR text boxes. The Get* methods read a nullable int from them and pass
        /// it unchanged as the DTR value.
        /// </summary>
        private cInt32LimitedText m_dtr_max_level;
        private cInt32LimitedText m_dtr_min_level;
        private cInt32LimitedText m_dtr_sys_failure_level;
        private cInt32LimitedText m_dtr_power_on_level;
        private cInt32LimitedText m_dtr_short_address;
        private cInt32LimitedText m_dtr_operating_mode;
        /// <summary>
        /// One wrapper serves all sixteen scenes, so the same value goes with whichever SET_SCENE
        /// constant the scene list selects.
        /// </summary>
        private cInt32LimitedText m_dtr_scene;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless something else sets it.
        /// Dispose checks for null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SkinDesign.PelvoLia.Button.cButton b_Reset;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Short_Address;
        private SkinDesign.PelvoLia.Button.cButton b_Short_Address;
        /// <summary>
        /// All combo boxes here use the DropDownList style, so the user cannot type free text.
        /// SelectedIndex is either a listed entry or -1 when nothing is selected.
        /// </summary>
        private System.Windows.Forms.ComboBox dd_DTR_Fade_Rate;
        private System.Windows.Forms.ComboBox dd_DTR_Fade_Time;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Power_On_Level;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_System_Failure_Level;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Min_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Fade_Rate;
        private SkinDesign.PelvoLia.Button.cButton b_Fade_Time;
        private SkinDesign.PelvoLia.Button.cButton b_System_Failure_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Power_On_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Min_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Max_Level;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Max_Level;
        private SkinDesign.PelvoLia.Button.cButton b_Operating_Mode;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Operating_Mode;
        private SkinDesign.PelvoLia.Button.cButton b_Extended_Fade_Time;
        /// <summary>
        /// The five entries of this list are the time base, packed into the high nibble. The
        /// sixteen entries of dd_DTR_Extended_Fade_Time_2 are the multiplier index, packed into the
        /// low nibble.
        /// </summary>
        private System.Windows.Forms.ComboBox dd_DTR_Extended_Fade_Time_1;
        private System.Windows.Forms.ComboBox dd_DTR_Extended_Fade_Time_2;
        private SkinDesign.PelvoLia.Button.cButton b_Scene_X;
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Scene_X;
        private SkinDesign.PelvoLia.Button.cButton b_Add_Group_X;
        private System.Windows.Forms.ComboBox dd_AddGroup_X;
        private System.Windows.Forms.ComboBox dd_Scene_X;
        private SkinDesign.PelvoLia.Button.cButton b_Remove_Group_X;
        /// <summary>
        /// This box is read-only and only the shared SelectedIndexChanged handler writes to it. It
        /// shows the packed byte and its time but is never read back when sending.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox tf_DTR_Extended_Fade_Time_Info;
        private SkinDesign.PelvoLia.Button.cButton b_Identify;
        private SkinDesign.PelvoLia.Button.cButton b_Actual_Level_To_DTR0;
        private SkinDesign.PelvoLia.Button.cButton b_Save_Persistent_Variables;
        private System.Windows.Forms.ComboBox dd_RemoveGroup_X;

        /// <summary>
        /// InitializeComponent must run first because the wrappers and the index defaults below use
        /// the controls it creates.
        /// </summary>
        public cMediatorConfigurationControl()
        {
            this.InitializeComponent();

            // Each text box is wrapped after InitializeComponent has created it. Max and min level
            // get 1 and 254 as their last two arguments, while the other fields get 0 and 255.
            this.m_dtr_max_level = new cInt32LimitedText(this.tf_DTR_Max_Level, 254, 1, 254);
            // The min-level wrapper gets 1 as its second argument, where the max-level wrapper
            // gets 254. The last two arguments, 1 and 254, are the same for both.
            this.m_dtr_min_level = new cInt32LimitedText(this.tf_DTR_Min_Level, 1, 1, 254);
            this.m_dtr_sys_failure_level = new cInt32LimitedText(this.tf_DTR_System_Failure_Level, 254, 0, 255);
            this.m_dtr_power_on_level = new cInt32LimitedText(this.tf_DTR_Power_On_Level, 254, 0, 255);
            this.m_dtr_short_address = new cInt32LimitedText(this.tf_DTR_Short_Address, 1, 0, 255);
            this.m_dtr_operating_mode = new cInt32LimitedText(this.tf_DTR_Operating_Mode, 0, 0, 255);
            this.m_dtr_scene = new cInt32LimitedText(this.tf_DTR_Scene_X, 255, 0, 255);

            // These defaults are what gets sent if a button is pressed before the user picks
            // anything. Fade time defaults to 0 and fade rate to the entry "7 (44.7/s)".
            this.dd_DTR_Fade_Time.SelectedIndex = 0;
            this.dd_DTR_Fade_Rate.SelectedIndex = 6;

            // Both halves start at index 0, so the first packed value is 0.
            var fade_time_extended_1 = 0;
            // Caps the time-base index at 4, the last of the five entries in the first list.
            if (fade_time_extended_1 > 4) fade_time_extended_1 = 4;
            var fade_time_extended_2 = 0;
            // Selecting indexes fires dd_DTR_Extended_Fade_Time_SelectedIndexChanged, which
            // replaces the designer text "255" in the info box with the packed value, here "0 (0
            // ms)".
            this.dd_DTR_Extended_Fade_Time_1.SelectedIndex = fade_time_extended_1;
            // The first assignment runs the handler while this list is still at -1. The byte cast
            // turns that into B = 255, so C = 255 and the box briefly reads "255 (0 ms)". This
            // second assignment runs the handler again with B = 0 and settles the text.
            this.dd_DTR_Extended_Fade_Time_2.SelectedIndex = fade_time_extended_2;

            // The scene and group handlers switch on these indexes, so each list starts on entry
            // 0.
            this.dd_Scene_X.SelectedIndex = 0;
            this.dd_AddGroup_X.SelectedIndex = 0;
            this.dd_RemoveGroup_X.SelectedIndex = 0;
        }

        public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElement2 related_command)
        {

        }
        #region general settings

        /// <summary>
        /// Returns the parsed Max Level field as a nullable int; the result is passed on without
        /// further checks.
        /// </summary>
        private int? GetCurrentMaxLevel()
        {
            return m_dtr_max_level.Value;
        }

        private void b_Max_Level_Click(object sender, EventArgs e)
        {
            // The wrapper's value goes through as the DTR argument, and the second argument is
            // null, as in every DTR handler here.
            this.send_single_command_with_dtr(eDALICommand2.SET_MAX_LEVL_N, null, GetCurrentMaxLevel());
        }

        /// <summary>
        /// Same pattern as GetCurrentMaxLevel, reading the min-level wrapper.
        /// </summary>
        private int? GetCurrentMinLevel()
        {
            return m_dtr_min_level.Value;
        }

        private void b_Min_Level_Click(object sender, EventArgs e)
        {
            this.send_single_command_with_dtr(eDALICommand2.SET_MIN_LEVL_N, null, GetCurrentMinLevel());
        }

        /// <summary>
        /// Reads the system-failure wrapper. Its constructor arguments are 254, 0, 255, the same as
        /// the power-on wrapper's.
        /// </summary>
        private int? GetCurrentSystemFailure()
        {
            return m_dtr_sys_failure_level.Value;
        }

        private void b_System_Failure_Level_Click(object sender, EventArgs e)
        {
            this.send_single_command_with_dtr(eDALICommand2.SET_SYS_FAIL_LEVL_N, null, GetCurrentSystemFailure());
        }

        private int? GetCurrentPowerOnLevel()
        {
            return m_dtr_power_on_level.Value;
        }

        private void b_Power_On_Level_Click(object sender, EventArgs e)
        {
            // Power-on level follows the same read-then-send pattern as the other level buttons,
            // with its own command constant.
            this.send_single_command_with_dtr(eDALICommand2.SET_PWR_ON_LEVL_N, null, GetCurrentPowerOnLevel());
        }

        private int? GetCurrentShortAddress()
        {
            return m_dtr_short_address.Value;
        }

        /// <summary>
        /// The text box value is sent as the DTR value together with SET_SHORT_ADRS_7.
        /// </summary>
        private void b_Short_Address_Click(object sender, EventArgs e)
        {
            this.send_single_command_with_dtr(eDALICommand2.SET_SHORT_ADRS_7, null, GetCurrentShortAddress());
        }

        private int? GetCurrentOperatingMode()
        {
            // The operating-mode wrapper gets 0 as its second argument, unlike the level fields.
            return m_dtr_operating_mode.Value;
        }

        private void b_Operating_Mode_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one has only its Click event wired to the handler.
            this.send_single_command_with_dtr(eDALICommand2.SET_OPERAT_MODE_N, null, GetCurrentOperatingMode());
        }

        private void b_Fade_Time_Click(object sender, EventArgs e)
        {
            // The list starts at "0 (no fade)", so the selected index is sent unchanged as the
            // value 0..15.
            this.send_single_command_with_dtr(eDALICommand2.SET_FADE_TIME_GO_NOM_N, null, (byte)this.dd_DTR_Fade_Time.SelectedIndex);
        }

        private void b_Fade_Rate_Click(object sender, EventArgs e)
        {
            // The list starts at rate 1, so the index is shifted by one. Index 0 sends 1 and the
            // default index 6 sends 7.
            this.send_single_command_with_dtr(eDALICommand2.SET_FADE_RATE_GO_16_N, null, (byte)(this.dd_DTR_Fade_Rate.SelectedIndex + 1));
        }

        /// <summary>
        /// Sends the same packed byte that the preview shows: time base index &lt;&lt; 4 |
        /// multiplier index.
        /// </summary>
        private void b_Extended_Fade_Time_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the byte cast would turn that into
            // 255. The constructor's starting indexes keep both lists on a real entry.
            byte A = (byte)dd_DTR_Extended_Fade_Time_1.SelectedIndex;
            byte B = (byte)dd_DTR_Extended_Fade_Time_2.SelectedIndex;
            // The first list's index goes in the high nibble and the multiplier index in the low
            // nibble. For example, A = 2 (1 s) and B = 4 (5x) give C = 0x24 = 36.
            byte C = (byte)((byte)(A << 4) | B);
            // The packed byte goes in the DTR slot, so the gear gets base and multiplier in one
            // value.
            send_single_command_with_dtr(eDALICommand2.SET_EXT_FADE_TIME_GO_100_MS_N, null, C);
        }

        /// <summary>
        /// Both extended-fade lists share this handler, so the preview updates whichever half
        /// changes. It uses the same packing as the send button, so the shown byte matches what is
        /// sent.
        /// </summary>
        private void dd_DTR_Extended_Fade_Time_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These three lines repeat the packing in b_Extended_Fade_Time_Click. If one packing
            // changes without the other, the preview will no longer match what is sent.
            byte A = (byte)dd_DTR_Extended_Fade_Time_1.SelectedIndex;
            byte B = (byte)dd_DTR_Extended_Fade_Time_2.SelectedIndex;
            byte C = (byte)((byte)(A << 4) | B);

            // The list index is the time base and B + 1 is the multiplier. For example, A = 3 and
            // B = 1 show "19 (20 s)", and A = 1 and B = 15 show "31 (1600 ms)".
            switch (A)
            {
                // With a base of 0 the time is 0 ms whatever the multiplier, but C still carries
                // B.
                case 0x00:
                    // For example, A = 0 and B = 5 give C = 5 and show "5 (0 ms)".
                    tf_DTR_Extended_Fade_Time_Info.Text = C.ToString() + " (" + 0 + " ms)"; break;
                case 0x01:
                    // Base 1 counts in 100 ms steps. For example, A = 1 and B = 4 give C = 16 + 4
                    // = 20 and show "20 (500 ms)".
                    tf_DTR_Extended_Fade_Time_Info.Text = C.ToString() + " (" + ((B + 1) * 100) + " ms)"; break;
                case 0x02:
                    // Base 2 counts whole seconds. For example, A = 2 and B = 0 give C = 32 and
                    // show "32 (1 s)".
                    tf_DTR_Extended_Fade_Time_Info.Text = C.ToString() + " (" + ((B + 1)) + " s)"; break;
                case 0x03:
                    // Base 3 counts in 10 s steps. For example, A = 3 and B = 15 give C = 48 + 15
                    // = 63 and show "63 (160 s)".
                    tf_DTR_Extended_Fade_Time_Info.Text = C.ToString() + " (" + ((B + 1) * 10) + " s)"; break;
                case 0x04:
                    // Base 4 counts minutes. For example, A = 4 and B = 15 give C = 64 + 15 = 79
                    // and show "79 (16 min)", the largest value the lists can produce.
                    tf_DTR_Extended_Fade_Time_Info.Text = C.ToString() + " (" + ((B + 1)) + " min)"; break;
                // The first list has only five entries (0..4), so this branch covers only values
                // that do not come from the list.
                default:
                    tf_DTR_Extended_Fade_Time_Info.Text = C.ToString() + " (reserved)"; break;
            }
        }        

        private int? GetCurrentScene()
        {
            return m_dtr_scene.Value;
        }

        /// <summary>
        /// The value in tf_DTR_Scene_X is sent with the SET_SCENE command for the selected scene.
        /// Each index 0..15 maps to its own command constant.
        /// </summary>
        private void b_Scene_X_Click(object sender, EventArgs e)
        {
            // The value is read once before the switch, so the selected scene only picks the
            // command constant and never changes the value.
            int? scene = this.GetCurrentScene();
            // An index outside 0..15 matches no case and sends nothing.
            switch (this.dd_Scene_X.SelectedIndex)
            {
                // Case n sends SET_SCENE_N_n. The list text "scene n" sits at index n, so the
                // visible choice and the constant agree only while the list keeps its order.
                case 0: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_00, null, scene); break;
                case 1: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_01, null, scene); break;
                case 2: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_02, null, scene); break;
                case 3: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_03, null, scene); break;
                case 4: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_04, null, scene); break;
                case 5: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_05, null, scene); break;
                case 6: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_06, null, scene); break;
                case 7: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_07, null, scene); break;
                case 8: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_08, null, scene); break;
                case 9: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_09, null, scene); break;
                case 10: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_10, null, scene); break;
                case 11: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_11, null, scene); break;
                case 12: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_12, null, scene); break;
                case 13: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_13, null, scene); break;
                case 14: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_14, null, scene); break;
                case 15: this.send_single_command_with_dtr(eDALICommand2.SET_SCENE_N_15, null, scene); break;
            }
        }

        /// <summary>
        /// Group numbers are encoded in the command constant itself, not in a DTR value. This is
        /// why the group handlers call send_single_command and not send_single_command_with_dtr.
        /// </summary>
        private void b_Add_Group_X_Click(object sender, EventArgs e)
        {
            // Only indexes 0..15 send a command; any other index does nothing.
            switch (this.dd_AddGroup_X.SelectedIndex)
            {
                // Case n sends ADD_TO_GROUP_N_n, matching the list entry "group n" at index n.
                // Reordering the list would send a different group than the one shown.
                case 0: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_00); break;
                case 1: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_01); break;
                case 2: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_02); break;
                case 3: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_03); break;
                case 4: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_04); break;
                case 5: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_05); break;
                case 6: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_06); break;
                case 7: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_07); break;
                case 8: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_08); break;
                case 9: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_09); break;
                case 10: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_10); break;
                case 11: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_11); break;
                case 12: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_12); break;
                case 13: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_13); break;
                case 14: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_14); break;
                case 15: this.send_single_command(eDALICommand2.ADD_TO_GROUP_N_15); break;
            }
        }

        /// <summary>
        /// This mirrors b_Add_Group_X_Click, using its own list, so the add and remove choices are
        /// independent.
        /// </summary>
        private void b_Remove_Group_X_Click(object sender, EventArgs e)
        {
            // Only indexes 0..15 send a command; any other index does nothing.
            switch (this.dd_RemoveGroup_X.SelectedIndex)
            {
                // The same index-to-constant pairing as the add handler, using the
                // REMOVE_FROM_GROUP_N constants.
                case 0: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_00); break;
                case 1: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_01); break;
                case 2: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_02); break;
                case 3: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_03); break;
                case 4: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_04); break;
                case 5: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_05); break;
                case 6: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_06); break;
                case 7: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_07); break;
                case 8: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_08); break;
                case 9: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_09); break;
                case 10: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_10); break;
                case 11: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_11); break;
                case 12: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_12); break;
                case 13: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_13); break;
                case 14: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_14); break;
                case 15: this.send_single_command(eDALICommand2.REMOVE_FROM_GROUP_N_15); break;
            }
        }

        private void b_Reset_Click(object sender, EventArgs e)
        {
            // Sends RESET with no DTR value and no input from the panel's fields.
            this.send_single_command(eDALICommand2.RESET);
        }

        /// <summary>
        /// Sends STORE_ACTUAL_LEVEL_IN_DTR0 on its own, without any DTR value from this panel.
        /// </summary>
        private void b_Actual_Level_To_DTR0_Click(object sender, EventArgs e)
        {
            this.send_single_command(eDALICommand2.STORE_ACTUAL_LEVEL_IN_DTR0);
        }

        private void b_Save_Persistent_Variables_Click(object sender, EventArgs e)
        {
            // Sends the constant under its exact enum name and takes no value from the panel.
            this.send_single_command(eDALICommand2.SAVE_PERSISTENT_VARAIBLES);
        }

        private void b_Identify_Click(object sender, EventArgs e)
        {
            // Like the other single-command buttons, this reads no panel state, so it can be
            // pressed at any time after construction.
            this.send_single_command(eDALICommand2.IDENTIFY_DEVICE);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path touches managed children. When disposing is false, the
            // method goes straight to the base call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs on both paths, so the base class can release its own resources
            // whatever the flag.
            base.Dispose(disposing);
        }
    }
}
