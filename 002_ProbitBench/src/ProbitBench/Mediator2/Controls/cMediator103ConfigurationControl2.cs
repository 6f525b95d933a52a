/*
 * A WinForms control for sending a fixed set of configuration commands through send_single_command
 * and send_single_command_with_dtr. The constructor builds the child controls and wraps the four
 * text boxes in cInt32LimitedText limiters, each with its own range. All six buttons go to one
 * click handler, which tells them apart by Name. For the four value commands, the handler reads
 * the current limited value through a small getter and passes it as a DTR argument. AnswerCallback
 * takes replies but does nothing with them.
 */
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using PelvoLia.MediatorTextBox;
using SkinDesign.PelvoLia.Button;
using SupportLibrary.LimitedText;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProbitBench.Mediator2.Controls
{
    class cMediator103ConfigurationControl2 : aMediatorControl
    {
        /// <summary>
        /// Each limiter wraps one text box and holds that field's start value and allowed range.
        /// The click handler reads the field only through these limiters.
        /// </summary>
        private cInt32LimitedText m_dtr_instance_group;
        private cInt32LimitedText m_dtr_event_priority;
        private cInt32LimitedText m_dtr_event_scheme;
        private cInt32LimitedText m_dtr_event_filter;

        private System.ComponentModel.IContainer components = null;
        private cMediatorTextBox tf_DTR_Instance_Group;
        private cButton b_Instance_Group;
        private cButton b_Disable_Instance;
        private cButton b_Enable_Instance;
        private cButton b_Event_Filter;
        private cMediatorTextBox tf_DTR_Event_Filter;
        private cButton b_Event_Priority;
        private cMediatorTextBox tf_DTR_Event_Priority;
        private cButton b_Event_Scheme;
        private cMediatorTextBox tf_DTR_Event_Scheme;
        /// <summary>
        /// The row picked here decides which of three commands the Instance Group button sends.
        /// </summary>
        private ComboBox dd_InstanceGroup_X;

        public cMediator103ConfigurationControl2()
            : base()
        {
            // This must run before the limiters are built, because it creates the text boxes they
            // wrap; before this call those fields are null.
            this.InitializeComponent();

            // The instance group is limited to 0..31.
            m_dtr_instance_group = new cInt32LimitedText(this.tf_DTR_Instance_Group, 0, 0, 31);
            // Event priority is limited to 2..5, with 4 as the start value. The other fields start
            // at 0.
            m_dtr_event_priority = new cInt32LimitedText(this.tf_DTR_Event_Priority, 4, 2, 5);
            // The event scheme is limited to 0..4.
            m_dtr_event_scheme = new cInt32LimitedText(this.tf_DTR_Event_Scheme, 0, 0, 4);
            // The filter is limited to 24 bits, so it fits in the three bytes it is sent as.
            m_dtr_event_filter = new cInt32LimitedText(this.tf_DTR_Event_Filter, 0, 0, 0x00FFFFFF);
            // The selection is set here so that the Instance Group button sends a command even if
            // the user never opens the drop-down.
            dd_InstanceGroup_X.SelectedIndex = 0;
            return;
        }

        /****************************************************************************
         * AnswerCallback
         ***************************************************************************/
        public void AnswerCallback(sDRSResult result, cCommandElement4 related_command)
        {

            // Both arguments are ignored, so a reply to a sent command has no effect on this
            // control.
            return;
        }

        /****************************************************************************
         * ButtonClick_Handler
         ***************************************************************************/
        private void ButtonClick_Handler(object sender, EventArgs e)
        {
            // Only an exact cButton passes this check; a subclass of cButton fails it and is
            // ignored. Buttons are then told apart by Name, so each button must keep a unique
            // Name.
            if (sender != null &&
                sender.GetType() == typeof(cButton))
            {
                cButton button = (cButton)sender;

                // Every button is wired to both Click and DoubleClick, so a double-click can send
                // the command more than once.
                if (button.Name == b_Enable_Instance.Name)
                {
                    // Enable and Disable send the command alone, with no DTR value.
                    send_single_command((eDALICommand4)0x62, null);
                }
                else if (button.Name == b_Disable_Instance.Name)
                {
                    send_single_command((eDALICommand4)0x63, null);
                }
                else if (button.Name == b_Event_Priority.Name)
                {
                    // The Value getters return Int32?, so a field that is empty or out of range
                    // may hand null to the send call.
                    send_single_command_with_dtr((eDALICommand4)0x61, null, GetCurrentEventPriority(), null, null);
                }
                else if (button.Name == b_Event_Scheme.Name)
                {
                    send_single_command_with_dtr((eDALICommand4)0x67, null, GetCurrentEventScheme(), null, null);
                }
                else if (button.Name == b_Event_Filter.Name)
                {
                    // The next call works because >> binds tighter than &. So event_filter >> 8 &
                    // 0xFF means (event_filter >> 8) & 0xFF, which is the middle byte.
                    Int32? event_filter = GetCurrentEventFilter();
                    // Splits the 24-bit filter into three bytes, low byte first: 0x123456 goes out
                    // as 0x56, 0x34, 0x12. If the filter is empty, all three are null, because
                    // lifted operators on a null Int32? give null.
                    send_single_command_with_dtr((eDALICommand4)0x68, null, event_filter & 0x0000FF, event_filter >> 8 & 0xFF, event_filter >> 16 & 0xFF);
                }
                else if (button.Name == b_Instance_Group.Name)
                {
                    // The command depends on which row of the drop-down is picked: Primary, Group
                    // 1 or Group 2. Any other index sends nothing.
                    switch (this.dd_InstanceGroup_X.SelectedIndex)
                    {
                        // All three rows send the same instance group value; only the command code
                        // differs (0x64, 0x65, 0x66).
                        case 0: send_single_command_with_dtr((eDALICommand4)0x64, null, GetCurrentInstanceGroup(), null, null); break;
                        case 1: send_single_command_with_dtr((eDALICommand4)0x65, null, GetCurrentInstanceGroup(), null, null); break;
                        case 2: send_single_command_with_dtr((eDALICommand4)0x66, null, GetCurrentInstanceGroup(), null, null); break;
                        default: break;
                    }
                }
            }
            return;
        }
 
        /// <summary>
        /// Each getter returns the limiter's Value unchanged, including null.
        /// </summary>
        private Int32? GetCurrentEventPriority()
        {
           return this.m_dtr_event_priority.Value;
        }

        private Int32? GetCurrentEventScheme()
        {
            return this.m_dtr_event_scheme.Value;
        }

        private Int32? GetCurrentEventFilter()
        {
            return this.m_dtr_event_filter.Value;
        }

        private Int32? GetCurrentInstanceGroup()
        {
            return this.m_dtr_instance_group.Value;
        }

        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the component container. The base class is disposed
            // in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer gives every text box the start text "255". MaxLength is 3 for the small
        /// fields and 8 for the filter: 0x00FFFFFF is 16777215, which has eight decimal digits.
        /// DropDownList style keeps the user from typing a value that is not in the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.tf_DTR_Event_Scheme = new cMediatorTextBox();
            this.tf_DTR_Event_Priority = new cMediatorTextBox();
            this.tf_DTR_Event_Filter = new cMediatorTextBox();
            this.tf_DTR_Instance_Group = new cMediatorTextBox();
            this.b_Event_Scheme = new cButton();
            this.b_Event_Priority = new cButton();
            this.b_Event_Filter = new cButton();
            this.b_Instance_Group = new cButton();
            this.b_Disable_Instance = new cButton();
            this.b_Enable_Instance = new cButton();
            this.dd_InstanceGroup_X = new ComboBox();
            this.SuspendLayout();
            // 
            // tf_DTR_Event_Scheme
            // 
            this.tf_DTR_Event_Scheme.Location = new Point(304, 60);
            this.tf_DTR_Event_Scheme.Margin = new Padding(2);
            this.tf_DTR_Event_Scheme.MaxLength = 3;
            this.tf_DTR_Event_Scheme.Name = "tf_DTR_Event_Scheme";
            this.tf_DTR_Event_Scheme.Size = new Size(96, 20);
            this.tf_DTR_Event_Scheme.TabIndex = 8;
            this.tf_DTR_Event_Scheme.Text = "255";
            this.tf_DTR_Event_Scheme.TextAlign = HorizontalAlignment.Center;
            this.tf_DTR_Event_Scheme.UseAnimation = false;
            // 
            // tf_DTR_Event_Priority
            // 
            this.tf_DTR_Event_Priority.Location = new Point(104, 60);
            this.tf_DTR_Event_Priority.Margin = new Padding(2);
            this.tf_DTR_Event_Priority.MaxLength = 3;
            this.tf_DTR_Event_Priority.Name = "tf_DTR_Event_Priority";
            this.tf_DTR_Event_Priority.Size = new Size(96, 20);
            this.tf_DTR_Event_Priority.TabIndex = 6;
            this.tf_DTR_Event_Priority.Text = "255";
            this.tf_DTR_Event_Priority.TextAlign = HorizontalAlignment.Center;
            this.tf_DTR_Event_Priority.UseAnimation = false;
            // 
            // tf_DTR_Event_Filter
            // 
            this.tf_DTR_Event_Filter.Location = new Point(204, 88);
            this.tf_DTR_Event_Filter.Margin = new Padding(2);
            this.tf_DTR_Event_Filter.MaxLength = 8;
            this.tf_DTR_Event_Filter.Name = "tf_DTR_Event_Filter";
            this.tf_DTR_Event_Filter.Size = new Size(196, 20);
            this.tf_DTR_Event_Filter.TabIndex = 10;
            this.tf_DTR_Event_Filter.Text = "255";
            this.tf_DTR_Event_Filter.TextAlign = HorizontalAlignment.Center;
            this.tf_DTR_Event_Filter.UseAnimation = false;
            // 
            // tf_DTR_Instance_Group
            // 
            this.tf_DTR_Instance_Group.Location = new Point(304, 32);
            this.tf_DTR_Instance_Group.Margin = new Padding(2);
            this.tf_DTR_Instance_Group.MaxLength = 3;
            this.tf_DTR_Instance_Group.Name = "tf_DTR_Instance_Group";
            this.tf_DTR_Instance_Group.Size = new Size(96, 20);
            this.tf_DTR_Instance_Group.TabIndex = 4;
            this.tf_DTR_Instance_Group.Text = "255";
            this.tf_DTR_Instance_Group.TextAlign = HorizontalAlignment.Center;
            this.tf_DTR_Instance_Group.UseAnimation = false;
            // 
            // b_Event_Scheme
            // 
            this.b_Event_Scheme.BackColor = Color.Transparent;
            this.b_Event_Scheme.ButtonText = "Event Scheme";
            this.b_Event_Scheme.Clickable = true;
            this.b_Event_Scheme.EnableHoverAnimation = false;
            this.b_Event_Scheme.EnableMouseButtonActionByKey = true;
            this.b_Event_Scheme.FontSizeScale = 1F;
            this.b_Event_Scheme.HoverAnimationRate = 30;
            this.b_Event_Scheme.IsVirtualDisabled = false;
            this.b_Event_Scheme.Location = new Point(204, 60);
            this.b_Event_Scheme.Margin = new Padding(2);
            this.b_Event_Scheme.MinimumSize = new Size(0, 24);
            this.b_Event_Scheme.Name = "b_Event_Scheme";
            this.b_Event_Scheme.ProgressAnimationRate = 4;
            this.b_Event_Scheme.ShowFocus = true;
            this.b_Event_Scheme.ShowProgressAnimation = false;
            this.b_Event_Scheme.ShowProgressAnimationVertical = false;
            this.b_Event_Scheme.Size = new Size(96, 24);
            this.b_Event_Scheme.TabIndex = 7;
            this.b_Event_Scheme.TextAlignment = ContentAlignment.MiddleCenter;
            this.b_Event_Scheme.TextMargin = 4;
            this.b_Event_Scheme.TextXOffset = 0;
            this.b_Event_Scheme.TextYOffset = 0;
            this.b_Event_Scheme.Click += new EventHandler(this.ButtonClick_Handler);
            this.b_Event_Scheme.DoubleClick += new EventHandler(this.ButtonClick_Handler);
            // 
            // b_Event_Priority
            // 
            this.b_Event_Priority.BackColor = Color.Transparent;
            this.b_Event_Priority.ButtonText = "Event Priority";
            this.b_Event_Priority.Clickable = true;
            this.b_Event_Priority.EnableHoverAnimation = false;
            this.b_Event_Priority.EnableMouseButtonActionByKey = true;
            this.b_Event_Priority.FontSizeScale = 1F;
            this.b_Event_Priority.HoverAnimationRate = 30;
            this.b_Event_Priority.IsVirtualDisabled = false;
            this.b_Event_Priority.Location = new Point(4, 60);
            this.b_Event_Priority.Margin = new Padding(2);
            this.b_Event_Priority.MinimumSize = new Size(0, 24);
            this.b_Event_Priority.Name = "b_Event_Priority";
            this.b_Event_Priority.ProgressAnimationRate = 4;
            this.b_Event_Priority.ShowFocus = true;
            this.b_Event_Priority.ShowProgressAnimation = false;
            this.b_Event_Priority.ShowProgressAnimationVertical = false;
            this.b_Event_Priority.Size = new Size(96, 24);
            this.b_Event_Priority.TabIndex = 5;
            this.b_Event_Priority.TextAlignment = ContentAlignment.MiddleCenter;
            this.b_Event_Priority.TextMargin = 4;
            this.b_Event_Priority.TextXOffset = 0;
            this.b_Event_Priority.TextYOffset = 0;
            this.b_Event_Priority.Click += new EventHandler(this.ButtonClick_Handler);
            this.b_Event_Priority.DoubleClick += new EventHandler(this.ButtonClick_Handler);
            // 
            // b_Event_Filter
            // 
            this.b_Event_Filter.BackColor = Color.Transparent;
            this.b_Event_Filter.ButtonText = "Event Filter";
            this.b_Event_Filter.Clickable = true;
            this.b_Event_Filter.EnableHoverAnimation = false;
            this.b_Event_Filter.EnableMouseButtonActionByKey = true;
            this.b_Event_Filter.FontSizeScale = 1F;
            this.b_Event_Filter.HoverAnimationRate = 30;
            this.b_Event_Filter.IsVirtualDisabled = false;
            this.b_Event_Filter.Location = new Point(4, 88);
            this.b_Event_Filter.Margin = new Padding(2);
            this.b_Event_Filter.MinimumSize = new Size(0, 24);
            this.b_Event_Filter.Name = "b_Event_Filter";
            this.b_Event_Filter.ProgressAnimationRate = 4;
            this.b_Event_Filter.ShowFocus = true;
            this.b_Event_Filter.ShowProgressAnimation = false;
            this.b_Event_Filter.ShowProgressAnimationVertical = false;
            this.b_Event_Filter.Size = new Size(196, 24);
            this.b_Event_Filter.TabIndex = 9;
            this.b_Event_Filter.TextAlignment = ContentAlignment.MiddleCenter;
            this.b_Event_Filter.TextMargin = 4;
            this.b_Event_Filter.TextXOffset = 0;
            this.b_Event_Filter.TextYOffset = 0;
            this.b_Event_Filter.Click += new EventHandler(this.ButtonClick_Handler);
            this.b_Event_Filter.DoubleClick += new EventHandler(this.ButtonClick_Handler);
            // 
            // b_Instance_Group
            // 
            this.b_Instance_Group.BackColor = Color.Transparent;
            this.b_Instance_Group.ButtonText = "Instance Group";
            this.b_Instance_Group.Clickable = true;
            this.b_Instance_Group.EnableHoverAnimation = false;
            this.b_Instance_Group.EnableMouseButtonActionByKey = true;
            this.b_Instance_Group.FontSizeScale = 1F;
            this.b_Instance_Group.HoverAnimationRate = 30;
            this.b_Instance_Group.IsVirtualDisabled = false;
            this.b_Instance_Group.Location = new Point(4, 32);
            this.b_Instance_Group.Margin = new Padding(2);
            this.b_Instance_Group.MinimumSize = new Size(0, 24);
            this.b_Instance_Group.Name = "b_Instance_Group";
            this.b_Instance_Group.ProgressAnimationRate = 4;
            this.b_Instance_Group.ShowFocus = true;
            this.b_Instance_Group.ShowProgressAnimation = false;
            this.b_Instance_Group.ShowProgressAnimationVertical = false;
            this.b_Instance_Group.Size = new Size(196, 24);
            this.b_Instance_Group.TabIndex = 2;
            this.b_Instance_Group.TextAlignment = ContentAlignment.MiddleCenter;
            this.b_Instance_Group.TextMargin = 4;
            this.b_Instance_Group.TextXOffset = 0;
            this.b_Instance_Group.TextYOffset = 0;
            this.b_Instance_Group.Click += new EventHandler(this.ButtonClick_Handler);
            this.b_Instance_Group.DoubleClick += new EventHandler(this.ButtonClick_Handler);
            // 
            // b_Disable_Instance
            // 
            this.b_Disable_Instance.BackColor = Color.Transparent;
            this.b_Disable_Instance.ButtonText = "Disable Instance";
            this.b_Disable_Instance.Clickable = true;
            this.b_Disable_Instance.EnableHoverAnimation = false;
            this.b_Disable_Instance.EnableMouseButtonActionByKey = true;
            this.b_Disable_Instance.FontSizeScale = 1F;
            this.b_Disable_Instance.HoverAnimationRate = 30;
            this.b_Disable_Instance.IsVirtualDisabled = false;
            this.b_Disable_Instance.Location = new Point(204, 4);
            this.b_Disable_Instance.Margin = new Padding(2);
            this.b_Disable_Instance.MinimumSize = new Size(0, 24);
            this.b_Disable_Instance.Name = "b_Disable_Instance";
            this.b_Disable_Instance.ProgressAnimationRate = 4;
            this.b_Disable_Instance.ShowFocus = true;
            this.b_Disable_Instance.ShowProgressAnimation = false;
            this.b_Disable_Instance.ShowProgressAnimationVertical = false;
            this.b_Disable_Instance.Size = new Size(196, 24);
            this.b_Disable_Instance.TabIndex = 1;
            this.b_Disable_Instance.TextAlignment = ContentAlignment.MiddleCenter;
            this.b_Disable_Instance.TextMargin = 4;
            this.b_Disable_Instance.TextXOffset = 0;
            this.b_Disable_Instance.TextYOffset = 0;
            this.b_Disable_Instance.Click += new EventHandler(this.ButtonClick_Handler);
            this.b_Disable_Instance.DoubleClick += new EventHandler(this.ButtonClick_Handler);
            // 
            // b_Enable_Instance
            // 
            this.b_Enable_Instance.BackColor = Color.Transparent;
            this.b_Enable_Instance.ButtonText = "Enable Instance";
            this.b_Enable_Instance.Clickable = true;
            this.b_Enable_Instance.EnableHoverAnimation = false;
            this.b_Enable_Instance.EnableMouseButtonActionByKey = true;
            this.b_Enable_Instance.FontSizeScale = 1F;
            this.b_Enable_Instance.HoverAnimationRate = 30;
            this.b_Enable_Instance.IsVirtualDisabled = false;
            this.b_Enable_Instance.Location = new Point(4, 4);
            this.b_Enable_Instance.Margin = new Padding(2);
            this.b_Enable_Instance.MinimumSize = new Size(0, 24);
            this.b_Enable_Instance.Name = "b_Enable_Instance";
            this.b_Enable_Instance.ProgressAnimationRate = 4;
            this.b_Enable_Instance.ShowFocus = true;
            this.b_Enable_Instance.ShowProgressAnimation = false;
            this.b_Enable_Instance.ShowProgressAnimationVertical = false;
            this.b_Enable_Instance.Size = new Size(196, 24);
            this.b_Enable_Instance.TabIndex = 0;
            this.b_Enable_Instance.TextAlignment = ContentAlignment.MiddleCenter;
            this.b_Enable_Instance.TextMargin = 4;
            this.b_Enable_Instance.TextXOffset = 0;
            this.b_Enable_Instance.TextYOffset = 0;
            this.b_Enable_Instance.Click += new EventHandler(this.ButtonClick_Handler);
            this.b_Enable_Instance.DoubleClick += new EventHandler(this.ButtonClick_Handler);
            // 
            // dd_InstanceGroup_X
            // 
            this.dd_InstanceGroup_X.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.dd_InstanceGroup_X.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.dd_InstanceGroup_X.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dd_InstanceGroup_X.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dd_InstanceGroup_X.FormattingEnabled = true;
            this.dd_InstanceGroup_X.Items.AddRange(new object[] {
            "Primary",
            "Group 1",
            "Group 2"});
            this.dd_InstanceGroup_X.Location = new Point(204, 32);
            this.dd_InstanceGroup_X.Margin = new Padding(2);
            this.dd_InstanceGroup_X.MaxDropDownItems = 16;
            this.dd_InstanceGroup_X.Name = "dd_InstanceGroup_X";
            this.dd_InstanceGroup_X.Size = new Size(96, 21);
            this.dd_InstanceGroup_X.TabIndex = 3;
            // 
            // cMediator103ConfigurationControl2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dd_InstanceGroup_X);
            this.Controls.Add(this.tf_DTR_Event_Scheme);
            this.Controls.Add(this.tf_DTR_Event_Priority);
            this.Controls.Add(this.tf_DTR_Event_Filter);
            this.Controls.Add(this.tf_DTR_Instance_Group);
            this.Controls.Add(this.b_Event_Scheme);
            this.Controls.Add(this.b_Event_Priority);
            this.Controls.Add(this.b_Event_Filter);
            this.Controls.Add(this.b_Instance_Group);
            this.Controls.Add(this.b_Disable_Instance);
            this.Controls.Add(this.b_Enable_Instance);
            this.DoubleBuffered = true;
            this.Margin = new Padding(2);
            this.Name = "cMediator103ConfigurationControl2";
            this.Size = new Size(404, 116);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
