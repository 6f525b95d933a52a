/*
 * Builds a WinForms panel of buttons, three numeric text fields and two group drop-downs that
 * turns each button press into one eDALICommand3 command. Every button's Click event, and all but
 * b_Operating_Mode's DoubleClick event, go to ButtonClick_Handler. The handler identifies the
 * button by its Name and calls send_single_command for plain commands, or
 * send_single_command_with_dtr for commands that carry a value. The three cInt32LimitedText
 * wrappers built in the constructor own the text fields, and their Value is read only at click
 * time. The group drop-downs supply an index that the handler turns into a one-bit mask.
 */
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.LimitedText;
using System;
using System.Windows.Forms;
using SkinDesign.PelvoLia.Button;
using PelvoLia.MediatorTextBox;

namespace ProbitBench.Mediator2.Controls
{
    internal class cMediator103ConfigurationControl : aMediatorControl
    {
        /// <summary>
        /// Container handed to the designer; Dispose releases it together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private cButton b_Reset;
        private cMediatorTextBox tf_DTR_Short_Address;
        private cButton b_Short_Address;
        private cButton b_Disable_Power_Cycle_Notification;
        private cButton b_Enable_Power_Cycle_Notification;
        private cButton b_Stop_Quiescent_Mode;
        private cButton b_Disable_Application_Controller;
        private cButton b_Start_Quiescent_Mode;
        private cButton b_Enable_Application_Controller;
        private cButton b_Operating_Mode;
        private cMediatorTextBox tf_DTR_Operating_Mode;
        private cButton b_Add_Group_X;
        private ComboBox dd_AddGroup_X;
        private cButton b_Remove_Group_X;
        private cButton b_Identify;
        private cButton b_Reset_Power_Cycle_Seen;
        private ComboBox dd_RemoveGroup_X;
        private cButton b_Save_Persistent_Variables;

        /// <summary>
        /// Wraps tf_DTR_Short_Address; the handler reads this wrapper's Value, never the raw text,
        /// when b_Short_Address is pressed.
        /// </summary>
        private cInt32LimitedText m_dtr_short_address;
        private cInt32LimitedText m_dtr_operating_mode;
        /// <summary>
        /// Uses different constructor numbers (4, 2, 5) from the other two wrappers (0, 0, 255).
        /// </summary>
        private cInt32LimitedText m_dtr_event_priority;

        private cButton b_Event_Priority;
        private cMediatorTextBox tf_DTR_Event_Priority;

        public cMediator103ConfigurationControl()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because the text boxes it wraps are created
            // there and would still be null before it.
            this.m_dtr_short_address = new cInt32LimitedText(this.tf_DTR_Short_Address, 0, 0, 255);
            this.m_dtr_operating_mode = new cInt32LimitedText(this.tf_DTR_Operating_Mode, 0, 0, 255);
            this.m_dtr_event_priority = new cInt32LimitedText(this.tf_DTR_Event_Priority, 4, 2, 5);

            // Starts both drop-downs on "group 0" so the handler reads index 0 rather than -1.
            // With DropDownList style the user cannot type free text, so the index stays within
            // 0..31 after this.
            this.dd_AddGroup_X.SelectedIndex = 0;
            this.dd_RemoveGroup_X.SelectedIndex = 0;
        }


        /// <summary>
        /// Public and empty: the result and the related command are both discarded.
        /// </summary>
        public void AnswerCallback(sDRSResult result, cCommandElement3 related_command)
        {
            // No answer expected for configuration commands.
        }


        ////////////////////////////////////////////////////////////////////////
        //
        //  Button Callback
        //
        private void ButtonClick_Handler(object sender, EventArgs e)
        {
            // Compares the exact runtime type, so a null sender or a subclass of cButton falls
            // through and nothing is sent.
            if (sender != null && sender.GetType() == typeof(cButton))
            {
                cButton btn = (cButton)sender;

                // Dispatch compares the designer-assigned Name strings. Renaming a button's Name
                // without keeping it distinct from the others would send the wrong command or
                // none.
                if (btn.Name == this.b_Reset.Name)
                {
                    send_single_command(eDALICommand3.RESET);
                }
                else if (btn.Name == this.b_Identify.Name)
                {
                    send_single_command(eDALICommand3.IDENTIFY_DEVICE);
                }
                else if (btn.Name == this.b_Save_Persistent_Variables.Name)
                {
                    send_single_command(eDALICommand3.SAVE_PERSISTENT_VARIABLES);
                }
                else if (btn.Name == this.b_Short_Address.Name)
                {
                    // Passes the wrapper's nullable Value unchanged as the third argument, with
                    // null as the second. Whatever the wrapper returns for unparsable text reaches
                    // the send helper as is.
                    send_single_command_with_dtr(eDALICommand3.SET_SHORT_ADDRESS, null, GetCurrentShortAddress());
                }
                else if (btn.Name == this.b_Add_Group_X.Name)
                {
                    // The list items are "group 0" to "group 31" in order, so the selected index
                    // equals the group number. If the index were ever -1, the unchecked byte cast
                    // would give 255, no case would match, and nothing would be sent.
                    byte group = (byte)(this.dd_AddGroup_X.SelectedIndex);

                    switch (group)
                    {
                        case 0:     // Group x for x = 0...7
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                            // The group is encoded as one bit in one of two mask arguments. For
                            // example, group 5 gives 1 << 5 = 32 in the first argument and 0 in
                            // the second.
                            send_single_command_with_dtr(eDALICommand3.ADD_TO_GROUP, null, null, 1 << group, 0); 
                            break;

                        case 8:     // Group x for x = 8...15
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                            // Groups 8..15 set their bit in the second argument instead. For
                            // example, group 10 gives 1 << (10 - 8) = 4, with the first argument
                            // 0.
                            send_single_command_with_dtr(eDALICommand3.ADD_TO_GROUP, null, null, 0, (1 << (group - 8))); 
                            break;

                        case 16:    // Group x for x = 16...23
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                            // Groups 16..31 switch to the EXTENDED command but reuse the same
                            // two-argument layout relative to 16. For example, group 19 gives 1 <<
                            // 3 = 8 in the first argument.
                            send_single_command_with_dtr(eDALICommand3.ADD_TO_GROUP_EXTENDED, null, null,  1 << (group - 16), 0);
                            break;

                        case 24:    // Group x for x = 24...31
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                            // Example: group 27 gives 0 in the first argument and 1 << (27 - 24) =
                            // 8 in the second.
                            send_single_command_with_dtr(eDALICommand3.ADD_TO_GROUP_EXTENDED, null, null, 0, (1 << (group - 24)));
                            break;
                    }
                }
                else if (btn.Name == this.b_Remove_Group_X.Name)
                {
                    // Mirrors the add branch exactly, using dd_RemoveGroup_X and the
                    // REMOVE_FROM_GROUP commands. A change to the bit layout in one branch has to
                    // be made in both.
                    byte group = (byte)(this.dd_RemoveGroup_X.SelectedIndex);

                    switch (group)
                    {
                        case 0:     // Remove from group x for x = 0...7
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                            send_single_command_with_dtr(eDALICommand3.REMOVE_FROM_GROUP, null, null, 1 << group, 0);
                            break;

                        case 8:     // Remove from group x for x = 8...15
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                            send_single_command_with_dtr(eDALICommand3.REMOVE_FROM_GROUP, null, null, 0, (1 << (group - 8)));
                            break;

                        case 16:    // Remove from group x for x = 16...23
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                            send_single_command_with_dtr(eDALICommand3.REMOVE_FROM_GROUP_EXTENDED, null, null, 1 << (group - 16), 0);
                            break;

                        case 24:    // Remove from group x for x = 24...31
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                            send_single_command_with_dtr(eDALICommand3.REMOVE_FROM_GROUP_EXTENDED, null, null, 0, (1 << (group - 24)));
                            break;
                    }
                }
                else if (btn.Name == this.b_Operating_Mode.Name)
                {
                    // Same pattern as the short address branch, with the operating mode wrapper
                    // supplying the third argument.
                    send_single_command_with_dtr(eDALICommand3.SET_OPERATING_MODE, null, GetCurrentOperatingMode());
                }
                else if (btn.Name == this.b_Enable_Application_Controller.Name)
                {
                    send_single_command(eDALICommand3.ENABLE_APPLICATION_CONTROLLER);
                }
                else if (btn.Name == this.b_Disable_Application_Controller.Name)
                {
                    send_single_command(eDALICommand3.DISABLE_APPLICATION_CONTROLLER);
                }
                else if (btn.Name == this.b_Start_Quiescent_Mode.Name)
                {
                    send_single_command(eDALICommand3.START_QUIESCENT_MODE);
                }
                else if (btn.Name == this.b_Stop_Quiescent_Mode.Name)
                {
                    send_single_command(eDALICommand3.STOP_QUIESCENT_MODE);
                }
                else if (btn.Name == this.b_Enable_Power_Cycle_Notification.Name)
                {
                    send_single_command(eDALICommand3.ENABLE_POWER_CYCLE_NOTIFICATION);
                }
                else if (btn.Name == this.b_Disable_Power_Cycle_Notification.Name)
                {
                    send_single_command(eDALICommand3.DISABLE_POWER_CYCLE_NOTIFICATION);
                }
                else if (btn.Name == this.b_Reset_Power_Cycle_Seen.Name)
                {
                    send_single_command(eDALICommand3.RESET_POWER_CYCLE_SEEN);
                }
                else if (btn.Name == this.b_Event_Priority.Name)
                {
                    // Sends the event priority wrapper's Value as the third argument, in the same
                    // way as the other two value commands.
                    send_single_command_with_dtr(eDALICommand3.SET_EVENT_PRIORITY, null, GetCurrentEventPriority());
                }
            }
        }
        // End of Button Click Callback
        ////////////////////////////////////////////////////////////////////////


        private int? GetCurrentShortAddress()
        {
            // Reads the wrapper at click time, so the command uses whatever text is in the field
            // at that moment.
            return(this.m_dtr_short_address.Value);
        }


        private int? GetCurrentOperatingMode()
        {
            return(this.m_dtr_operating_mode.Value);
        }


        private int? GetCurrentEventPriority()
        {
            return (this.m_dtr_event_priority.Value);
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not during
            // finalization. The base call still runs in both cases.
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
            this.dd_AddGroup_X = new System.Windows.Forms.ComboBox();
            this.dd_RemoveGroup_X = new System.Windows.Forms.ComboBox();
            this.b_Save_Persistent_Variables = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Identify = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Reset_Power_Cycle_Seen = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Reset = new SkinDesign.PelvoLia.Button.cButton();
            this.tf_DTR_Event_Priority = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.tf_DTR_Operating_Mode = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.tf_DTR_Short_Address = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.b_Remove_Group_X = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Add_Group_X = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Event_Priority = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Operating_Mode = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Short_Address = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Disable_Power_Cycle_Notification = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Enable_Power_Cycle_Notification = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Stop_Quiescent_Mode = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Disable_Application_Controller = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Start_Quiescent_Mode = new SkinDesign.PelvoLia.Button.cButton();
            this.b_Enable_Application_Controller = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // dd_AddGroup_X
            // 
            this.dd_AddGroup_X.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_AddGroup_X.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_AddGroup_X.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_AddGroup_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            "group 15",
            "group 16",
            "group 17",
            "group 18",
            "group 19",
            "group 20",
            "group 21",
            "group 22",
            "group 23",
            "group 24",
            "group 25",
            "group 26",
            "group 27",
            "group 28",
            "group 29",
            "group 30",
            "group 31"});
            this.dd_AddGroup_X.Location = new System.Drawing.Point(104, 88);
            this.dd_AddGroup_X.Margin = new System.Windows.Forms.Padding(2);
            this.dd_AddGroup_X.MaxDropDownItems = 16;
            this.dd_AddGroup_X.Name = "dd_AddGroup_X";
            this.dd_AddGroup_X.Size = new System.Drawing.Size(96, 21);
            this.dd_AddGroup_X.TabIndex = 6;
            // 
            // dd_RemoveGroup_X
            // 
            this.dd_RemoveGroup_X.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_RemoveGroup_X.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_RemoveGroup_X.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_RemoveGroup_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            "group 15",
            "group 16",
            "group 17",
            "group 18",
            "group 19",
            "group 20",
            "group 21",
            "group 22",
            "group 23",
            "group 24",
            "group 25",
            "group 26",
            "group 27",
            "group 28",
            "group 29",
            "group 30",
            "group 31"});
            this.dd_RemoveGroup_X.Location = new System.Drawing.Point(304, 88);
            this.dd_RemoveGroup_X.Margin = new System.Windows.Forms.Padding(2);
            this.dd_RemoveGroup_X.MaxDropDownItems = 16;
            this.dd_RemoveGroup_X.Name = "dd_RemoveGroup_X";
            this.dd_RemoveGroup_X.Size = new System.Drawing.Size(96, 21);
            this.dd_RemoveGroup_X.TabIndex = 8;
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
            this.b_Save_Persistent_Variables.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Save_Persistent_Variables.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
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
            this.b_Identify.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Identify.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Reset_Power_Cycle_Seen
            // 
            this.b_Reset_Power_Cycle_Seen.BackColor = System.Drawing.Color.Transparent;
            this.b_Reset_Power_Cycle_Seen.ButtonText = "Reset PC Seen";
            this.b_Reset_Power_Cycle_Seen.Clickable = true;
            this.b_Reset_Power_Cycle_Seen.EnableHoverAnimation = false;
            this.b_Reset_Power_Cycle_Seen.EnableMouseButtonActionByKey = true;
            this.b_Reset_Power_Cycle_Seen.FontSizeScale = 1F;
            this.b_Reset_Power_Cycle_Seen.HoverAnimationRate = 30;
            this.b_Reset_Power_Cycle_Seen.IsVirtualDisabled = false;
            this.b_Reset_Power_Cycle_Seen.Location = new System.Drawing.Point(204, 200);
            this.b_Reset_Power_Cycle_Seen.Margin = new System.Windows.Forms.Padding(2);
            this.b_Reset_Power_Cycle_Seen.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Reset_Power_Cycle_Seen.Name = "b_Reset_Power_Cycle_Seen";
            this.b_Reset_Power_Cycle_Seen.ProgressAnimationRate = 4;
            this.b_Reset_Power_Cycle_Seen.ShowFocus = true;
            this.b_Reset_Power_Cycle_Seen.ShowProgressAnimation = false;
            this.b_Reset_Power_Cycle_Seen.ShowProgressAnimationVertical = false;
            this.b_Reset_Power_Cycle_Seen.Size = new System.Drawing.Size(196, 24);
            this.b_Reset_Power_Cycle_Seen.TabIndex = 17;
            this.b_Reset_Power_Cycle_Seen.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Reset_Power_Cycle_Seen.TextMargin = 4;
            this.b_Reset_Power_Cycle_Seen.TextXOffset = 0;
            this.b_Reset_Power_Cycle_Seen.TextYOffset = 0;
            this.b_Reset_Power_Cycle_Seen.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Reset_Power_Cycle_Seen.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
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
            this.b_Reset.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Reset.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // tf_DTR_Event_Priority
            // 
            this.tf_DTR_Event_Priority.Location = new System.Drawing.Point(104, 228);
            this.tf_DTR_Event_Priority.Margin = new System.Windows.Forms.Padding(2);
            this.tf_DTR_Event_Priority.MaxLength = 3;
            this.tf_DTR_Event_Priority.Name = "tf_DTR_Event_Priority";
            this.tf_DTR_Event_Priority.Size = new System.Drawing.Size(96, 20);
            this.tf_DTR_Event_Priority.TabIndex = 19;
            this.tf_DTR_Event_Priority.Text = "255";
            this.tf_DTR_Event_Priority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tf_DTR_Event_Priority.UseAnimation = false;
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
            this.b_Remove_Group_X.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Remove_Group_X.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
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
            this.b_Add_Group_X.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Add_Group_X.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Event_Priority
            // 
            this.b_Event_Priority.BackColor = System.Drawing.Color.Transparent;
            this.b_Event_Priority.ButtonText = "Event Priority";
            this.b_Event_Priority.Clickable = true;
            this.b_Event_Priority.EnableHoverAnimation = false;
            this.b_Event_Priority.EnableMouseButtonActionByKey = true;
            this.b_Event_Priority.FontSizeScale = 1F;
            this.b_Event_Priority.HoverAnimationRate = 30;
            this.b_Event_Priority.IsVirtualDisabled = false;
            this.b_Event_Priority.Location = new System.Drawing.Point(4, 228);
            this.b_Event_Priority.Margin = new System.Windows.Forms.Padding(2);
            this.b_Event_Priority.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Event_Priority.Name = "b_Event_Priority";
            this.b_Event_Priority.ProgressAnimationRate = 4;
            this.b_Event_Priority.ShowFocus = true;
            this.b_Event_Priority.ShowProgressAnimation = false;
            this.b_Event_Priority.ShowProgressAnimationVertical = false;
            this.b_Event_Priority.Size = new System.Drawing.Size(96, 24);
            this.b_Event_Priority.TabIndex = 18;
            this.b_Event_Priority.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Event_Priority.TextMargin = 4;
            this.b_Event_Priority.TextXOffset = 0;
            this.b_Event_Priority.TextYOffset = 0;
            this.b_Event_Priority.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Event_Priority.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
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
            this.b_Operating_Mode.Click += new System.EventHandler(this.ButtonClick_Handler);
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
            this.b_Short_Address.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Short_Address.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Disable_Power_Cycle_Notification
            // 
            this.b_Disable_Power_Cycle_Notification.BackColor = System.Drawing.Color.Transparent;
            this.b_Disable_Power_Cycle_Notification.ButtonText = "Disable PC Notif.";
            this.b_Disable_Power_Cycle_Notification.Clickable = true;
            this.b_Disable_Power_Cycle_Notification.EnableHoverAnimation = false;
            this.b_Disable_Power_Cycle_Notification.EnableMouseButtonActionByKey = true;
            this.b_Disable_Power_Cycle_Notification.FontSizeScale = 1F;
            this.b_Disable_Power_Cycle_Notification.HoverAnimationRate = 30;
            this.b_Disable_Power_Cycle_Notification.IsVirtualDisabled = false;
            this.b_Disable_Power_Cycle_Notification.Location = new System.Drawing.Point(104, 200);
            this.b_Disable_Power_Cycle_Notification.Margin = new System.Windows.Forms.Padding(2);
            this.b_Disable_Power_Cycle_Notification.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Disable_Power_Cycle_Notification.Name = "b_Disable_Power_Cycle_Notification";
            this.b_Disable_Power_Cycle_Notification.ProgressAnimationRate = 4;
            this.b_Disable_Power_Cycle_Notification.ShowFocus = true;
            this.b_Disable_Power_Cycle_Notification.ShowProgressAnimation = false;
            this.b_Disable_Power_Cycle_Notification.ShowProgressAnimationVertical = false;
            this.b_Disable_Power_Cycle_Notification.Size = new System.Drawing.Size(96, 24);
            this.b_Disable_Power_Cycle_Notification.TabIndex = 16;
            this.b_Disable_Power_Cycle_Notification.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Disable_Power_Cycle_Notification.TextMargin = 4;
            this.b_Disable_Power_Cycle_Notification.TextXOffset = 0;
            this.b_Disable_Power_Cycle_Notification.TextYOffset = 0;
            this.b_Disable_Power_Cycle_Notification.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Disable_Power_Cycle_Notification.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Enable_Power_Cycle_Notification
            // 
            this.b_Enable_Power_Cycle_Notification.BackColor = System.Drawing.Color.Transparent;
            this.b_Enable_Power_Cycle_Notification.ButtonText = "Enable PC Notif.";
            this.b_Enable_Power_Cycle_Notification.Clickable = true;
            this.b_Enable_Power_Cycle_Notification.EnableHoverAnimation = false;
            this.b_Enable_Power_Cycle_Notification.EnableMouseButtonActionByKey = true;
            this.b_Enable_Power_Cycle_Notification.FontSizeScale = 1F;
            this.b_Enable_Power_Cycle_Notification.HoverAnimationRate = 30;
            this.b_Enable_Power_Cycle_Notification.IsVirtualDisabled = false;
            this.b_Enable_Power_Cycle_Notification.Location = new System.Drawing.Point(4, 200);
            this.b_Enable_Power_Cycle_Notification.Margin = new System.Windows.Forms.Padding(2);
            this.b_Enable_Power_Cycle_Notification.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Enable_Power_Cycle_Notification.Name = "b_Enable_Power_Cycle_Notification";
            this.b_Enable_Power_Cycle_Notification.ProgressAnimationRate = 4;
            this.b_Enable_Power_Cycle_Notification.ShowFocus = true;
            this.b_Enable_Power_Cycle_Notification.ShowProgressAnimation = false;
            this.b_Enable_Power_Cycle_Notification.ShowProgressAnimationVertical = false;
            this.b_Enable_Power_Cycle_Notification.Size = new System.Drawing.Size(96, 24);
            this.b_Enable_Power_Cycle_Notification.TabIndex = 15;
            this.b_Enable_Power_Cycle_Notification.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Enable_Power_Cycle_Notification.TextMargin = 4;
            this.b_Enable_Power_Cycle_Notification.TextXOffset = 0;
            this.b_Enable_Power_Cycle_Notification.TextYOffset = 0;
            this.b_Enable_Power_Cycle_Notification.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Enable_Power_Cycle_Notification.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Stop_Quiescent_Mode
            // 
            this.b_Stop_Quiescent_Mode.BackColor = System.Drawing.Color.Transparent;
            this.b_Stop_Quiescent_Mode.ButtonText = "Stop Quiescent Mode";
            this.b_Stop_Quiescent_Mode.Clickable = true;
            this.b_Stop_Quiescent_Mode.EnableHoverAnimation = false;
            this.b_Stop_Quiescent_Mode.EnableMouseButtonActionByKey = true;
            this.b_Stop_Quiescent_Mode.FontSizeScale = 0.8F;
            this.b_Stop_Quiescent_Mode.HoverAnimationRate = 30;
            this.b_Stop_Quiescent_Mode.IsVirtualDisabled = false;
            this.b_Stop_Quiescent_Mode.Location = new System.Drawing.Point(304, 172);
            this.b_Stop_Quiescent_Mode.Margin = new System.Windows.Forms.Padding(2);
            this.b_Stop_Quiescent_Mode.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Stop_Quiescent_Mode.Name = "b_Stop_Quiescent_Mode";
            this.b_Stop_Quiescent_Mode.ProgressAnimationRate = 4;
            this.b_Stop_Quiescent_Mode.ShowFocus = true;
            this.b_Stop_Quiescent_Mode.ShowProgressAnimation = false;
            this.b_Stop_Quiescent_Mode.ShowProgressAnimationVertical = false;
            this.b_Stop_Quiescent_Mode.Size = new System.Drawing.Size(96, 24);
            this.b_Stop_Quiescent_Mode.TabIndex = 14;
            this.b_Stop_Quiescent_Mode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Stop_Quiescent_Mode.TextMargin = 4;
            this.b_Stop_Quiescent_Mode.TextXOffset = 0;
            this.b_Stop_Quiescent_Mode.TextYOffset = 0;
            this.b_Stop_Quiescent_Mode.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Stop_Quiescent_Mode.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Disable_Application_Controller
            // 
            this.b_Disable_Application_Controller.BackColor = System.Drawing.Color.Transparent;
            this.b_Disable_Application_Controller.ButtonText = "Disable AC";
            this.b_Disable_Application_Controller.Clickable = true;
            this.b_Disable_Application_Controller.EnableHoverAnimation = false;
            this.b_Disable_Application_Controller.EnableMouseButtonActionByKey = true;
            this.b_Disable_Application_Controller.FontSizeScale = 1F;
            this.b_Disable_Application_Controller.HoverAnimationRate = 30;
            this.b_Disable_Application_Controller.IsVirtualDisabled = false;
            this.b_Disable_Application_Controller.Location = new System.Drawing.Point(104, 172);
            this.b_Disable_Application_Controller.Margin = new System.Windows.Forms.Padding(2);
            this.b_Disable_Application_Controller.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Disable_Application_Controller.Name = "b_Disable_Application_Controller";
            this.b_Disable_Application_Controller.ProgressAnimationRate = 4;
            this.b_Disable_Application_Controller.ShowFocus = true;
            this.b_Disable_Application_Controller.ShowProgressAnimation = false;
            this.b_Disable_Application_Controller.ShowProgressAnimationVertical = false;
            this.b_Disable_Application_Controller.Size = new System.Drawing.Size(96, 24);
            this.b_Disable_Application_Controller.TabIndex = 12;
            this.b_Disable_Application_Controller.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Disable_Application_Controller.TextMargin = 4;
            this.b_Disable_Application_Controller.TextXOffset = 0;
            this.b_Disable_Application_Controller.TextYOffset = 0;
            this.b_Disable_Application_Controller.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Disable_Application_Controller.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Start_Quiescent_Mode
            // 
            this.b_Start_Quiescent_Mode.BackColor = System.Drawing.Color.Transparent;
            this.b_Start_Quiescent_Mode.ButtonText = "Start Quiescent Mode";
            this.b_Start_Quiescent_Mode.Clickable = true;
            this.b_Start_Quiescent_Mode.EnableHoverAnimation = false;
            this.b_Start_Quiescent_Mode.EnableMouseButtonActionByKey = true;
            this.b_Start_Quiescent_Mode.FontSizeScale = 0.8F;
            this.b_Start_Quiescent_Mode.HoverAnimationRate = 30;
            this.b_Start_Quiescent_Mode.IsVirtualDisabled = false;
            this.b_Start_Quiescent_Mode.Location = new System.Drawing.Point(204, 172);
            this.b_Start_Quiescent_Mode.Margin = new System.Windows.Forms.Padding(2);
            this.b_Start_Quiescent_Mode.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Start_Quiescent_Mode.Name = "b_Start_Quiescent_Mode";
            this.b_Start_Quiescent_Mode.ProgressAnimationRate = 4;
            this.b_Start_Quiescent_Mode.ShowFocus = true;
            this.b_Start_Quiescent_Mode.ShowProgressAnimation = false;
            this.b_Start_Quiescent_Mode.ShowProgressAnimationVertical = false;
            this.b_Start_Quiescent_Mode.Size = new System.Drawing.Size(96, 24);
            this.b_Start_Quiescent_Mode.TabIndex = 13;
            this.b_Start_Quiescent_Mode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Start_Quiescent_Mode.TextMargin = 4;
            this.b_Start_Quiescent_Mode.TextXOffset = 0;
            this.b_Start_Quiescent_Mode.TextYOffset = 0;
            this.b_Start_Quiescent_Mode.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Start_Quiescent_Mode.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // b_Enable_Application_Controller
            // 
            this.b_Enable_Application_Controller.BackColor = System.Drawing.Color.Transparent;
            this.b_Enable_Application_Controller.ButtonText = "Enable AC";
            this.b_Enable_Application_Controller.Clickable = true;
            this.b_Enable_Application_Controller.EnableHoverAnimation = false;
            this.b_Enable_Application_Controller.EnableMouseButtonActionByKey = true;
            this.b_Enable_Application_Controller.FontSizeScale = 1F;
            this.b_Enable_Application_Controller.HoverAnimationRate = 30;
            this.b_Enable_Application_Controller.IsVirtualDisabled = false;
            this.b_Enable_Application_Controller.Location = new System.Drawing.Point(4, 172);
            this.b_Enable_Application_Controller.Margin = new System.Windows.Forms.Padding(2);
            this.b_Enable_Application_Controller.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Enable_Application_Controller.Name = "b_Enable_Application_Controller";
            this.b_Enable_Application_Controller.ProgressAnimationRate = 4;
            this.b_Enable_Application_Controller.ShowFocus = true;
            this.b_Enable_Application_Controller.ShowProgressAnimation = false;
            this.b_Enable_Application_Controller.ShowProgressAnimationVertical = false;
            this.b_Enable_Application_Controller.Size = new System.Drawing.Size(96, 24);
            this.b_Enable_Application_Controller.TabIndex = 11;
            this.b_Enable_Application_Controller.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Enable_Application_Controller.TextMargin = 4;
            this.b_Enable_Application_Controller.TextXOffset = 0;
            this.b_Enable_Application_Controller.TextYOffset = 0;
            this.b_Enable_Application_Controller.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.b_Enable_Application_Controller.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // cMediator103ConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_Save_Persistent_Variables);
            this.Controls.Add(this.b_Identify);
            this.Controls.Add(this.b_Reset_Power_Cycle_Seen);
            this.Controls.Add(this.b_Reset);
            this.Controls.Add(this.tf_DTR_Event_Priority);
            this.Controls.Add(this.tf_DTR_Operating_Mode);
            this.Controls.Add(this.tf_DTR_Short_Address);
            this.Controls.Add(this.b_Remove_Group_X);
            this.Controls.Add(this.b_Add_Group_X);
            this.Controls.Add(this.b_Event_Priority);
            this.Controls.Add(this.b_Operating_Mode);
            this.Controls.Add(this.b_Short_Address);
            this.Controls.Add(this.dd_RemoveGroup_X);
            this.Controls.Add(this.dd_AddGroup_X);
            this.Controls.Add(this.b_Disable_Power_Cycle_Notification);
            this.Controls.Add(this.b_Enable_Power_Cycle_Notification);
            this.Controls.Add(this.b_Stop_Quiescent_Mode);
            this.Controls.Add(this.b_Disable_Application_Controller);
            this.Controls.Add(this.b_Start_Quiescent_Mode);
            this.Controls.Add(this.b_Enable_Application_Controller);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator103ConfigurationControl";
            this.Size = new System.Drawing.Size(404, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
