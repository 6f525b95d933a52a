using System.Drawing;
using System.Windows.Forms;

using PelvoLia.MediatorTextBox;
using SkinDesign.PelvoLia.Button;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>The mediator2 configuration control for device type 202.</summary>
    internal partial class cMediator202ConfigurationControl
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            TextBox202TestDelayTime = new cMediatorTextBox();
            Button202TestDelayTime = new cButton();
            TextBox202FunctionTestInterval = new cMediatorTextBox();
            TextBox202TestExecutionTime = new cMediatorTextBox();
            TextBox202DurationTestInterval = new cMediatorTextBox();
            TextBox202EmergencyLevel = new cMediatorTextBox();
            TextBox202ProlongTime = new cMediatorTextBox();
            Button202StopTest = new cButton();
            Button202StartDurationTest = new cButton();
            Button202RelightResetInhibit = new cButton();
            Button202Inhibit = new cButton();
            Button202Rest = new cButton();
            Button202StartFunctionTest = new cButton();
            Button202FunctionTestInterval = new cButton();
            Button202TestExecutionTimeout = new cButton();
            Button202DurationTestInterval = new cButton();
            Button202EmergencyLevel = new cButton();
            Button202ProlongTime = new cButton();
            Button202ResetDurationTestDoneFlag = new cButton();
            Button202PerformDTRFunction0 = new cButton();
            Button202StartIdentification = new cButton();
            Button202ResetLampTimer = new cButton();
            Button202ResetFunctionTestDoneFlag = new cButton();
            SuspendLayout();
            //
            // TextBox202TestDelayTime
            //
            TextBox202TestDelayTime.AcceptsReturn = true;
            TextBox202TestDelayTime.AcceptsTab = true;
            TextBox202TestDelayTime.Location = new Point(104, 200);
            TextBox202TestDelayTime.Margin = new Padding(2);
            TextBox202TestDelayTime.MaxLength = 5;
            TextBox202TestDelayTime.Name = "TextBox202TestDelayTime";
            TextBox202TestDelayTime.Size = new Size(96, 20);
            TextBox202TestDelayTime.TabIndex = 11;
            TextBox202TestDelayTime.Text = "255";
            TextBox202TestDelayTime.TextAlign = HorizontalAlignment.Center;
            TextBox202TestDelayTime.UseAnimation = false;
            //
            // Button202TestDelayTime
            //
            Button202TestDelayTime.BackColor = Color.Transparent;
            Button202TestDelayTime.ButtonText = "Test Delay Time";
            Button202TestDelayTime.Clickable = true;
            Button202TestDelayTime.EnableHoverAnimation = false;
            Button202TestDelayTime.EnableMouseButtonActionByKey = true;
            Button202TestDelayTime.FontSizeScale = 1F;
            Button202TestDelayTime.HoverAnimationRate = 30;
            Button202TestDelayTime.IsVirtualDisabled = false;
            Button202TestDelayTime.Location = new Point(4, 200);
            Button202TestDelayTime.Margin = new Padding(2);
            Button202TestDelayTime.MinimumSize = new Size(0, 24);
            Button202TestDelayTime.Name = "Button202TestDelayTime";
            Button202TestDelayTime.ProgressAnimationRate = 4;
            Button202TestDelayTime.ShowFocus = true;
            Button202TestDelayTime.ShowProgressAnimation = false;
            Button202TestDelayTime.ShowProgressAnimationVertical = false;
            Button202TestDelayTime.Size = new Size(96, 24);
            Button202TestDelayTime.TabIndex = 10;
            Button202TestDelayTime.TextAlignment = ContentAlignment.MiddleCenter;
            Button202TestDelayTime.TextMargin = 4;
            Button202TestDelayTime.TextXOffset = 0;
            Button202TestDelayTime.TextYOffset = 0;
            Button202TestDelayTime.Click += Button202TestDelayTime_Click;
            Button202TestDelayTime.DoubleClick += Button202TestDelayTime_Click;
            //
            // TextBox202FunctionTestInterval
            //
            TextBox202FunctionTestInterval.AcceptsReturn = true;
            TextBox202FunctionTestInterval.AcceptsTab = true;
            TextBox202FunctionTestInterval.Location = new Point(104, 228);
            TextBox202FunctionTestInterval.Margin = new Padding(2);
            TextBox202FunctionTestInterval.MaxLength = 3;
            TextBox202FunctionTestInterval.Name = "TextBox202FunctionTestInterval";
            TextBox202FunctionTestInterval.Size = new Size(96, 20);
            TextBox202FunctionTestInterval.TabIndex = 15;
            TextBox202FunctionTestInterval.Text = "255";
            TextBox202FunctionTestInterval.TextAlign = HorizontalAlignment.Center;
            TextBox202FunctionTestInterval.UseAnimation = false;
            //
            // TextBox202TestExecutionTime
            //
            TextBox202TestExecutionTime.AcceptsReturn = true;
            TextBox202TestExecutionTime.AcceptsTab = true;
            TextBox202TestExecutionTime.Location = new Point(304, 200);
            TextBox202TestExecutionTime.Margin = new Padding(2);
            TextBox202TestExecutionTime.MaxLength = 3;
            TextBox202TestExecutionTime.Name = "TextBox202TestExecutionTime";
            TextBox202TestExecutionTime.Size = new Size(96, 20);
            TextBox202TestExecutionTime.TabIndex = 13;
            TextBox202TestExecutionTime.Text = "255";
            TextBox202TestExecutionTime.TextAlign = HorizontalAlignment.Center;
            TextBox202TestExecutionTime.UseAnimation = false;
            //
            // TextBox202DurationTestInterval
            //
            TextBox202DurationTestInterval.AcceptsReturn = true;
            TextBox202DurationTestInterval.AcceptsTab = true;
            TextBox202DurationTestInterval.Location = new Point(304, 228);
            TextBox202DurationTestInterval.Margin = new Padding(2);
            TextBox202DurationTestInterval.MaxLength = 3;
            TextBox202DurationTestInterval.Name = "TextBox202DurationTestInterval";
            TextBox202DurationTestInterval.Size = new Size(96, 20);
            TextBox202DurationTestInterval.TabIndex = 17;
            TextBox202DurationTestInterval.Text = "255";
            TextBox202DurationTestInterval.TextAlign = HorizontalAlignment.Center;
            TextBox202DurationTestInterval.UseAnimation = false;
            //
            // TextBox202EmergencyLevel
            //
            TextBox202EmergencyLevel.AcceptsReturn = true;
            TextBox202EmergencyLevel.AcceptsTab = true;
            TextBox202EmergencyLevel.Location = new Point(104, 172);
            TextBox202EmergencyLevel.Margin = new Padding(2);
            TextBox202EmergencyLevel.MaxLength = 3;
            TextBox202EmergencyLevel.Name = "TextBox202EmergencyLevel";
            TextBox202EmergencyLevel.Size = new Size(96, 20);
            TextBox202EmergencyLevel.TabIndex = 7;
            TextBox202EmergencyLevel.Text = "255";
            TextBox202EmergencyLevel.TextAlign = HorizontalAlignment.Center;
            TextBox202EmergencyLevel.UseAnimation = false;
            //
            // TextBox202ProlongTime
            //
            TextBox202ProlongTime.AcceptsReturn = true;
            TextBox202ProlongTime.AcceptsTab = true;
            TextBox202ProlongTime.Location = new Point(304, 172);
            TextBox202ProlongTime.Margin = new Padding(2);
            TextBox202ProlongTime.MaxLength = 3;
            TextBox202ProlongTime.Name = "TextBox202ProlongTime";
            TextBox202ProlongTime.Size = new Size(96, 20);
            TextBox202ProlongTime.TabIndex = 9;
            TextBox202ProlongTime.Text = "255";
            TextBox202ProlongTime.TextAlign = HorizontalAlignment.Center;
            TextBox202ProlongTime.UseAnimation = false;
            //
            // Button202StopTest
            //
            Button202StopTest.BackColor = Color.Transparent;
            Button202StopTest.ButtonText = "Stop Test";
            Button202StopTest.Clickable = true;
            Button202StopTest.EnableHoverAnimation = false;
            Button202StopTest.EnableMouseButtonActionByKey = true;
            Button202StopTest.FontSizeScale = 1F;
            Button202StopTest.HoverAnimationRate = 30;
            Button202StopTest.IsVirtualDisabled = false;
            Button202StopTest.Location = new Point(4, 256);
            Button202StopTest.Margin = new Padding(2);
            Button202StopTest.MinimumSize = new Size(0, 24);
            Button202StopTest.Name = "Button202StopTest";
            Button202StopTest.ProgressAnimationRate = 4;
            Button202StopTest.ShowFocus = true;
            Button202StopTest.ShowProgressAnimation = false;
            Button202StopTest.ShowProgressAnimationVertical = false;
            Button202StopTest.Size = new Size(96, 52);
            Button202StopTest.TabIndex = 18;
            Button202StopTest.TextAlignment = ContentAlignment.MiddleCenter;
            Button202StopTest.TextMargin = 4;
            Button202StopTest.TextXOffset = 0;
            Button202StopTest.TextYOffset = 0;
            Button202StopTest.Click += Button202StopTest_Click;
            Button202StopTest.DoubleClick += Button202StopTest_Click;
            //
            // Button202StartDurationTest
            //
            Button202StartDurationTest.BackColor = Color.Transparent;
            Button202StartDurationTest.ButtonText = "Start Dur. Test";
            Button202StartDurationTest.Clickable = true;
            Button202StartDurationTest.EnableHoverAnimation = false;
            Button202StartDurationTest.EnableMouseButtonActionByKey = true;
            Button202StartDurationTest.FontSizeScale = 1F;
            Button202StartDurationTest.HoverAnimationRate = 30;
            Button202StartDurationTest.IsVirtualDisabled = false;
            Button202StartDurationTest.Location = new Point(104, 284);
            Button202StartDurationTest.Margin = new Padding(2);
            Button202StartDurationTest.MinimumSize = new Size(0, 24);
            Button202StartDurationTest.Name = "Button202StartDurationTest";
            Button202StartDurationTest.ProgressAnimationRate = 4;
            Button202StartDurationTest.ShowFocus = true;
            Button202StartDurationTest.ShowProgressAnimation = false;
            Button202StartDurationTest.ShowProgressAnimationVertical = false;
            Button202StartDurationTest.Size = new Size(96, 24);
            Button202StartDurationTest.TabIndex = 20;
            Button202StartDurationTest.TextAlignment = ContentAlignment.MiddleCenter;
            Button202StartDurationTest.TextMargin = 4;
            Button202StartDurationTest.TextXOffset = 0;
            Button202StartDurationTest.TextYOffset = 0;
            Button202StartDurationTest.Click += Button202StartDurationTest_Click;
            Button202StartDurationTest.DoubleClick += Button202StartDurationTest_Click;
            //
            // Button202RelightResetInhibit
            //
            Button202RelightResetInhibit.BackColor = Color.Transparent;
            Button202RelightResetInhibit.ButtonText = "Re-light / Reset Inhibit";
            Button202RelightResetInhibit.Clickable = true;
            Button202RelightResetInhibit.EnableHoverAnimation = false;
            Button202RelightResetInhibit.EnableMouseButtonActionByKey = true;
            Button202RelightResetInhibit.FontSizeScale = 1F;
            Button202RelightResetInhibit.HoverAnimationRate = 30;
            Button202RelightResetInhibit.IsVirtualDisabled = false;
            Button202RelightResetInhibit.Location = new Point(4, 116);
            Button202RelightResetInhibit.Margin = new Padding(2);
            Button202RelightResetInhibit.MinimumSize = new Size(0, 24);
            Button202RelightResetInhibit.Name = "Button202RelightResetInhibit";
            Button202RelightResetInhibit.ProgressAnimationRate = 4;
            Button202RelightResetInhibit.ShowFocus = true;
            Button202RelightResetInhibit.ShowProgressAnimation = false;
            Button202RelightResetInhibit.ShowProgressAnimationVertical = false;
            Button202RelightResetInhibit.Size = new Size(396, 24);
            Button202RelightResetInhibit.TabIndex = 5;
            Button202RelightResetInhibit.TextAlignment = ContentAlignment.MiddleCenter;
            Button202RelightResetInhibit.TextMargin = 4;
            Button202RelightResetInhibit.TextXOffset = 0;
            Button202RelightResetInhibit.TextYOffset = 0;
            Button202RelightResetInhibit.Click += Button202RelightResetInhibit_Click;
            Button202RelightResetInhibit.DoubleClick += Button202RelightResetInhibit_Click;
            //
            // Button202Inhibit
            //
            Button202Inhibit.BackColor = Color.Transparent;
            Button202Inhibit.ButtonText = "Inhibit";
            Button202Inhibit.Clickable = true;
            Button202Inhibit.EnableHoverAnimation = false;
            Button202Inhibit.EnableMouseButtonActionByKey = true;
            Button202Inhibit.FontSizeScale = 1F;
            Button202Inhibit.HoverAnimationRate = 30;
            Button202Inhibit.IsVirtualDisabled = false;
            Button202Inhibit.Location = new Point(204, 88);
            Button202Inhibit.Margin = new Padding(2);
            Button202Inhibit.MinimumSize = new Size(0, 24);
            Button202Inhibit.Name = "Button202Inhibit";
            Button202Inhibit.ProgressAnimationRate = 4;
            Button202Inhibit.ShowFocus = true;
            Button202Inhibit.ShowProgressAnimation = false;
            Button202Inhibit.ShowProgressAnimationVertical = false;
            Button202Inhibit.Size = new Size(196, 24);
            Button202Inhibit.TabIndex = 4;
            Button202Inhibit.TextAlignment = ContentAlignment.MiddleCenter;
            Button202Inhibit.TextMargin = 4;
            Button202Inhibit.TextXOffset = 0;
            Button202Inhibit.TextYOffset = 0;
            Button202Inhibit.Click += Button202Inhibit_Click;
            Button202Inhibit.DoubleClick += Button202Inhibit_Click;
            //
            // Button202Rest
            //
            Button202Rest.BackColor = Color.Transparent;
            Button202Rest.ButtonText = "Rest";
            Button202Rest.Clickable = true;
            Button202Rest.EnableHoverAnimation = false;
            Button202Rest.EnableMouseButtonActionByKey = true;
            Button202Rest.FontSizeScale = 1F;
            Button202Rest.HoverAnimationRate = 30;
            Button202Rest.IsVirtualDisabled = false;
            Button202Rest.Location = new Point(4, 88);
            Button202Rest.Margin = new Padding(2);
            Button202Rest.MinimumSize = new Size(0, 24);
            Button202Rest.Name = "Button202Rest";
            Button202Rest.ProgressAnimationRate = 4;
            Button202Rest.ShowFocus = true;
            Button202Rest.ShowProgressAnimation = false;
            Button202Rest.ShowProgressAnimationVertical = false;
            Button202Rest.Size = new Size(196, 24);
            Button202Rest.TabIndex = 3;
            Button202Rest.TextAlignment = ContentAlignment.MiddleCenter;
            Button202Rest.TextMargin = 4;
            Button202Rest.TextXOffset = 0;
            Button202Rest.TextYOffset = 0;
            Button202Rest.Click += Button202Rest_Click;
            Button202Rest.DoubleClick += Button202Rest_Click;
            //
            // Button202StartFunctionTest
            //
            Button202StartFunctionTest.BackColor = Color.Transparent;
            Button202StartFunctionTest.ButtonText = "Start Fun. Test";
            Button202StartFunctionTest.Clickable = true;
            Button202StartFunctionTest.EnableHoverAnimation = false;
            Button202StartFunctionTest.EnableMouseButtonActionByKey = true;
            Button202StartFunctionTest.FontSizeScale = 1F;
            Button202StartFunctionTest.HoverAnimationRate = 30;
            Button202StartFunctionTest.IsVirtualDisabled = false;
            Button202StartFunctionTest.Location = new Point(104, 256);
            Button202StartFunctionTest.Margin = new Padding(2);
            Button202StartFunctionTest.MinimumSize = new Size(0, 24);
            Button202StartFunctionTest.Name = "Button202StartFunctionTest";
            Button202StartFunctionTest.ProgressAnimationRate = 4;
            Button202StartFunctionTest.ShowFocus = true;
            Button202StartFunctionTest.ShowProgressAnimation = false;
            Button202StartFunctionTest.ShowProgressAnimationVertical = false;
            Button202StartFunctionTest.Size = new Size(96, 24);
            Button202StartFunctionTest.TabIndex = 19;
            Button202StartFunctionTest.TextAlignment = ContentAlignment.MiddleCenter;
            Button202StartFunctionTest.TextMargin = 4;
            Button202StartFunctionTest.TextXOffset = 0;
            Button202StartFunctionTest.TextYOffset = 0;
            Button202StartFunctionTest.Click += Button202StartFunctionTest_Click;
            Button202StartFunctionTest.DoubleClick += Button202StartFunctionTest_Click;
            //
            // Button202FunctionTestInterval
            //
            Button202FunctionTestInterval.BackColor = Color.Transparent;
            Button202FunctionTestInterval.ButtonText = "Fun. Test Interval";
            Button202FunctionTestInterval.Clickable = true;
            Button202FunctionTestInterval.EnableHoverAnimation = false;
            Button202FunctionTestInterval.EnableMouseButtonActionByKey = true;
            Button202FunctionTestInterval.FontSizeScale = 0.95F;
            Button202FunctionTestInterval.HoverAnimationRate = 30;
            Button202FunctionTestInterval.IsVirtualDisabled = false;
            Button202FunctionTestInterval.Location = new Point(4, 228);
            Button202FunctionTestInterval.Margin = new Padding(2);
            Button202FunctionTestInterval.MinimumSize = new Size(0, 24);
            Button202FunctionTestInterval.Name = "Button202FunctionTestInterval";
            Button202FunctionTestInterval.ProgressAnimationRate = 4;
            Button202FunctionTestInterval.ShowFocus = true;
            Button202FunctionTestInterval.ShowProgressAnimation = false;
            Button202FunctionTestInterval.ShowProgressAnimationVertical = false;
            Button202FunctionTestInterval.Size = new Size(96, 24);
            Button202FunctionTestInterval.TabIndex = 14;
            Button202FunctionTestInterval.TextAlignment = ContentAlignment.MiddleCenter;
            Button202FunctionTestInterval.TextMargin = 4;
            Button202FunctionTestInterval.TextXOffset = 0;
            Button202FunctionTestInterval.TextYOffset = 0;
            Button202FunctionTestInterval.Click += Button202FunctionTestInterval_Click;
            Button202FunctionTestInterval.DoubleClick += Button202FunctionTestInterval_Click;
            //
            // Button202TestExecutionTimeout
            //
            Button202TestExecutionTimeout.BackColor = Color.Transparent;
            Button202TestExecutionTimeout.ButtonText = "Test Exe.Timeout";
            Button202TestExecutionTimeout.Clickable = true;
            Button202TestExecutionTimeout.EnableHoverAnimation = false;
            Button202TestExecutionTimeout.EnableMouseButtonActionByKey = true;
            Button202TestExecutionTimeout.FontSizeScale = 0.95F;
            Button202TestExecutionTimeout.HoverAnimationRate = 30;
            Button202TestExecutionTimeout.IsVirtualDisabled = false;
            Button202TestExecutionTimeout.Location = new Point(204, 200);
            Button202TestExecutionTimeout.Margin = new Padding(2);
            Button202TestExecutionTimeout.MinimumSize = new Size(0, 24);
            Button202TestExecutionTimeout.Name = "Button202TestExecutionTimeout";
            Button202TestExecutionTimeout.ProgressAnimationRate = 4;
            Button202TestExecutionTimeout.ShowFocus = true;
            Button202TestExecutionTimeout.ShowProgressAnimation = false;
            Button202TestExecutionTimeout.ShowProgressAnimationVertical = false;
            Button202TestExecutionTimeout.Size = new Size(96, 24);
            Button202TestExecutionTimeout.TabIndex = 12;
            Button202TestExecutionTimeout.TextAlignment = ContentAlignment.MiddleCenter;
            Button202TestExecutionTimeout.TextMargin = 4;
            Button202TestExecutionTimeout.TextXOffset = 0;
            Button202TestExecutionTimeout.TextYOffset = 0;
            Button202TestExecutionTimeout.Click += Button202TestExecutionTimeout_Click;
            Button202TestExecutionTimeout.DoubleClick += Button202TestExecutionTimeout_Click;
            //
            // Button202DurationTestInterval
            //
            Button202DurationTestInterval.BackColor = Color.Transparent;
            Button202DurationTestInterval.ButtonText = "Dur. Test Interval";
            Button202DurationTestInterval.Clickable = true;
            Button202DurationTestInterval.EnableHoverAnimation = false;
            Button202DurationTestInterval.EnableMouseButtonActionByKey = true;
            Button202DurationTestInterval.FontSizeScale = 0.95F;
            Button202DurationTestInterval.HoverAnimationRate = 30;
            Button202DurationTestInterval.IsVirtualDisabled = false;
            Button202DurationTestInterval.Location = new Point(204, 228);
            Button202DurationTestInterval.Margin = new Padding(2);
            Button202DurationTestInterval.MinimumSize = new Size(0, 24);
            Button202DurationTestInterval.Name = "Button202DurationTestInterval";
            Button202DurationTestInterval.ProgressAnimationRate = 4;
            Button202DurationTestInterval.ShowFocus = true;
            Button202DurationTestInterval.ShowProgressAnimation = false;
            Button202DurationTestInterval.ShowProgressAnimationVertical = false;
            Button202DurationTestInterval.Size = new Size(96, 24);
            Button202DurationTestInterval.TabIndex = 16;
            Button202DurationTestInterval.TextAlignment = ContentAlignment.MiddleCenter;
            Button202DurationTestInterval.TextMargin = 4;
            Button202DurationTestInterval.TextXOffset = 0;
            Button202DurationTestInterval.TextYOffset = 0;
            Button202DurationTestInterval.Click += Button202DurationTestInterval_Click;
            Button202DurationTestInterval.DoubleClick += Button202DurationTestInterval_Click;
            //
            // Button202EmergencyLevel
            //
            Button202EmergencyLevel.BackColor = Color.Transparent;
            Button202EmergencyLevel.ButtonText = "Emergency Level";
            Button202EmergencyLevel.Clickable = true;
            Button202EmergencyLevel.EnableHoverAnimation = false;
            Button202EmergencyLevel.EnableMouseButtonActionByKey = true;
            Button202EmergencyLevel.FontSizeScale = 0.95F;
            Button202EmergencyLevel.HoverAnimationRate = 30;
            Button202EmergencyLevel.IsVirtualDisabled = false;
            Button202EmergencyLevel.Location = new Point(4, 172);
            Button202EmergencyLevel.Margin = new Padding(2);
            Button202EmergencyLevel.MinimumSize = new Size(0, 24);
            Button202EmergencyLevel.Name = "Button202EmergencyLevel";
            Button202EmergencyLevel.ProgressAnimationRate = 4;
            Button202EmergencyLevel.ShowFocus = true;
            Button202EmergencyLevel.ShowProgressAnimation = false;
            Button202EmergencyLevel.ShowProgressAnimationVertical = false;
            Button202EmergencyLevel.Size = new Size(96, 24);
            Button202EmergencyLevel.TabIndex = 6;
            Button202EmergencyLevel.TextAlignment = ContentAlignment.MiddleCenter;
            Button202EmergencyLevel.TextMargin = 4;
            Button202EmergencyLevel.TextXOffset = 0;
            Button202EmergencyLevel.TextYOffset = 0;
            Button202EmergencyLevel.Click += Button202EmergencyLevel_Click;
            Button202EmergencyLevel.DoubleClick += Button202EmergencyLevel_Click;
            //
            // Button202ProlongTime
            //
            Button202ProlongTime.BackColor = Color.Transparent;
            Button202ProlongTime.ButtonText = "Prolong Time";
            Button202ProlongTime.Clickable = true;
            Button202ProlongTime.EnableHoverAnimation = false;
            Button202ProlongTime.EnableMouseButtonActionByKey = true;
            Button202ProlongTime.FontSizeScale = 1F;
            Button202ProlongTime.HoverAnimationRate = 30;
            Button202ProlongTime.IsVirtualDisabled = false;
            Button202ProlongTime.Location = new Point(204, 172);
            Button202ProlongTime.Margin = new Padding(2);
            Button202ProlongTime.MinimumSize = new Size(0, 24);
            Button202ProlongTime.Name = "Button202ProlongTime";
            Button202ProlongTime.ProgressAnimationRate = 4;
            Button202ProlongTime.ShowFocus = true;
            Button202ProlongTime.ShowProgressAnimation = false;
            Button202ProlongTime.ShowProgressAnimationVertical = false;
            Button202ProlongTime.Size = new Size(96, 24);
            Button202ProlongTime.TabIndex = 8;
            Button202ProlongTime.TextAlignment = ContentAlignment.MiddleCenter;
            Button202ProlongTime.TextMargin = 4;
            Button202ProlongTime.TextXOffset = 0;
            Button202ProlongTime.TextYOffset = 0;
            Button202ProlongTime.Click += Button202ProlongTime_Click;
            Button202ProlongTime.DoubleClick += Button202ProlongTime_Click;
            //
            // Button202ResetDurationTestDoneFlag
            //
            Button202ResetDurationTestDoneFlag.BackColor = Color.Transparent;
            Button202ResetDurationTestDoneFlag.ButtonText = "Reset Duration Test Done Flag";
            Button202ResetDurationTestDoneFlag.Clickable = true;
            Button202ResetDurationTestDoneFlag.EnableHoverAnimation = false;
            Button202ResetDurationTestDoneFlag.EnableMouseButtonActionByKey = true;
            Button202ResetDurationTestDoneFlag.FontSizeScale = 1F;
            Button202ResetDurationTestDoneFlag.HoverAnimationRate = 30;
            Button202ResetDurationTestDoneFlag.IsVirtualDisabled = false;
            Button202ResetDurationTestDoneFlag.Location = new Point(204, 284);
            Button202ResetDurationTestDoneFlag.Margin = new Padding(2);
            Button202ResetDurationTestDoneFlag.MinimumSize = new Size(0, 24);
            Button202ResetDurationTestDoneFlag.Name = "Button202ResetDurationTestDoneFlag";
            Button202ResetDurationTestDoneFlag.ProgressAnimationRate = 4;
            Button202ResetDurationTestDoneFlag.ShowFocus = true;
            Button202ResetDurationTestDoneFlag.ShowProgressAnimation = false;
            Button202ResetDurationTestDoneFlag.ShowProgressAnimationVertical = false;
            Button202ResetDurationTestDoneFlag.Size = new Size(196, 24);
            Button202ResetDurationTestDoneFlag.TabIndex = 22;
            Button202ResetDurationTestDoneFlag.TextAlignment = ContentAlignment.MiddleCenter;
            Button202ResetDurationTestDoneFlag.TextMargin = 4;
            Button202ResetDurationTestDoneFlag.TextXOffset = 0;
            Button202ResetDurationTestDoneFlag.TextYOffset = 0;
            Button202ResetDurationTestDoneFlag.Click += Button202ResetDurationTestDoneFlag_Click;
            Button202ResetDurationTestDoneFlag.DoubleClick += Button202ResetDurationTestDoneFlag_Click;
            //
            // Button202PerformDTRFunction0
            //
            Button202PerformDTRFunction0.BackColor = Color.Transparent;
            Button202PerformDTRFunction0.ButtonText = "Perform DTR Selected Function (Reset Factory Default Settings)";
            Button202PerformDTRFunction0.Clickable = true;
            Button202PerformDTRFunction0.EnableHoverAnimation = false;
            Button202PerformDTRFunction0.EnableMouseButtonActionByKey = true;
            Button202PerformDTRFunction0.FontSizeScale = 1F;
            Button202PerformDTRFunction0.HoverAnimationRate = 30;
            Button202PerformDTRFunction0.IsVirtualDisabled = false;
            Button202PerformDTRFunction0.Location = new Point(4, 4);
            Button202PerformDTRFunction0.Margin = new Padding(2);
            Button202PerformDTRFunction0.MinimumSize = new Size(0, 24);
            Button202PerformDTRFunction0.Name = "Button202PerformDTRFunction0";
            Button202PerformDTRFunction0.ProgressAnimationRate = 4;
            Button202PerformDTRFunction0.ShowFocus = true;
            Button202PerformDTRFunction0.ShowProgressAnimation = false;
            Button202PerformDTRFunction0.ShowProgressAnimationVertical = false;
            Button202PerformDTRFunction0.Size = new Size(396, 24);
            Button202PerformDTRFunction0.TabIndex = 0;
            Button202PerformDTRFunction0.TextAlignment = ContentAlignment.MiddleCenter;
            Button202PerformDTRFunction0.TextMargin = 4;
            Button202PerformDTRFunction0.TextXOffset = 0;
            Button202PerformDTRFunction0.TextYOffset = 0;
            Button202PerformDTRFunction0.Click += Button202PerformDTRFunction0_Click;
            Button202PerformDTRFunction0.DoubleClick += Button202PerformDTRFunction0_Click;
            //
            // Button202StartIdentification
            //
            Button202StartIdentification.BackColor = Color.Transparent;
            Button202StartIdentification.ButtonText = "Start Identification";
            Button202StartIdentification.Clickable = true;
            Button202StartIdentification.EnableHoverAnimation = false;
            Button202StartIdentification.EnableMouseButtonActionByKey = true;
            Button202StartIdentification.FontSizeScale = 1F;
            Button202StartIdentification.HoverAnimationRate = 30;
            Button202StartIdentification.IsVirtualDisabled = false;
            Button202StartIdentification.Location = new Point(204, 32);
            Button202StartIdentification.Margin = new Padding(2);
            Button202StartIdentification.MinimumSize = new Size(0, 24);
            Button202StartIdentification.Name = "Button202StartIdentification";
            Button202StartIdentification.ProgressAnimationRate = 4;
            Button202StartIdentification.ShowFocus = true;
            Button202StartIdentification.ShowProgressAnimation = false;
            Button202StartIdentification.ShowProgressAnimationVertical = false;
            Button202StartIdentification.Size = new Size(196, 24);
            Button202StartIdentification.TabIndex = 2;
            Button202StartIdentification.TextAlignment = ContentAlignment.MiddleCenter;
            Button202StartIdentification.TextMargin = 4;
            Button202StartIdentification.TextXOffset = 0;
            Button202StartIdentification.TextYOffset = 0;
            Button202StartIdentification.Click += Button202StartIdentification_Click;
            Button202StartIdentification.DoubleClick += Button202StartIdentification_Click;
            //
            // Button202ResetLampTimer
            //
            Button202ResetLampTimer.BackColor = Color.Transparent;
            Button202ResetLampTimer.ButtonText = "Reset Lamp Time";
            Button202ResetLampTimer.Clickable = true;
            Button202ResetLampTimer.EnableHoverAnimation = false;
            Button202ResetLampTimer.EnableMouseButtonActionByKey = true;
            Button202ResetLampTimer.FontSizeScale = 1F;
            Button202ResetLampTimer.HoverAnimationRate = 30;
            Button202ResetLampTimer.IsVirtualDisabled = false;
            Button202ResetLampTimer.Location = new Point(4, 32);
            Button202ResetLampTimer.Margin = new Padding(2);
            Button202ResetLampTimer.MinimumSize = new Size(0, 24);
            Button202ResetLampTimer.Name = "Button202ResetLampTimer";
            Button202ResetLampTimer.ProgressAnimationRate = 4;
            Button202ResetLampTimer.ShowFocus = true;
            Button202ResetLampTimer.ShowProgressAnimation = false;
            Button202ResetLampTimer.ShowProgressAnimationVertical = false;
            Button202ResetLampTimer.Size = new Size(196, 24);
            Button202ResetLampTimer.TabIndex = 1;
            Button202ResetLampTimer.TextAlignment = ContentAlignment.MiddleCenter;
            Button202ResetLampTimer.TextMargin = 4;
            Button202ResetLampTimer.TextXOffset = 0;
            Button202ResetLampTimer.TextYOffset = 0;
            Button202ResetLampTimer.Click += Button202ResetLampTimer_Click;
            Button202ResetLampTimer.DoubleClick += Button202ResetLampTimer_Click;
            //
            // Button202ResetFunctionTestDoneFlag
            //
            Button202ResetFunctionTestDoneFlag.BackColor = Color.Transparent;
            Button202ResetFunctionTestDoneFlag.ButtonText = "Reset Function Test Done Flag";
            Button202ResetFunctionTestDoneFlag.Clickable = true;
            Button202ResetFunctionTestDoneFlag.EnableHoverAnimation = false;
            Button202ResetFunctionTestDoneFlag.EnableMouseButtonActionByKey = true;
            Button202ResetFunctionTestDoneFlag.FontSizeScale = 1F;
            Button202ResetFunctionTestDoneFlag.HoverAnimationRate = 30;
            Button202ResetFunctionTestDoneFlag.IsVirtualDisabled = false;
            Button202ResetFunctionTestDoneFlag.Location = new Point(204, 256);
            Button202ResetFunctionTestDoneFlag.Margin = new Padding(2);
            Button202ResetFunctionTestDoneFlag.MinimumSize = new Size(0, 24);
            Button202ResetFunctionTestDoneFlag.Name = "Button202ResetFunctionTestDoneFlag";
            Button202ResetFunctionTestDoneFlag.ProgressAnimationRate = 4;
            Button202ResetFunctionTestDoneFlag.ShowFocus = true;
            Button202ResetFunctionTestDoneFlag.ShowProgressAnimation = false;
            Button202ResetFunctionTestDoneFlag.ShowProgressAnimationVertical = false;
            Button202ResetFunctionTestDoneFlag.Size = new Size(196, 24);
            Button202ResetFunctionTestDoneFlag.TabIndex = 21;
            Button202ResetFunctionTestDoneFlag.TextAlignment = ContentAlignment.MiddleCenter;
            Button202ResetFunctionTestDoneFlag.TextMargin = 4;
            Button202ResetFunctionTestDoneFlag.TextXOffset = 0;
            Button202ResetFunctionTestDoneFlag.TextYOffset = 0;
            Button202ResetFunctionTestDoneFlag.Click += Button202ResetFunctionTestDoneFlag_Click;
            Button202ResetFunctionTestDoneFlag.DoubleClick += Button202ResetFunctionTestDoneFlag_Click;
            //
            // cMediator202ConfigurationControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(TextBox202TestDelayTime);
            Controls.Add(Button202TestDelayTime);
            Controls.Add(TextBox202FunctionTestInterval);
            Controls.Add(TextBox202TestExecutionTime);
            Controls.Add(TextBox202DurationTestInterval);
            Controls.Add(TextBox202EmergencyLevel);
            Controls.Add(TextBox202ProlongTime);
            Controls.Add(Button202StopTest);
            Controls.Add(Button202StartDurationTest);
            Controls.Add(Button202RelightResetInhibit);
            Controls.Add(Button202Inhibit);
            Controls.Add(Button202Rest);
            Controls.Add(Button202StartFunctionTest);
            Controls.Add(Button202FunctionTestInterval);
            Controls.Add(Button202TestExecutionTimeout);
            Controls.Add(Button202DurationTestInterval);
            Controls.Add(Button202EmergencyLevel);
            Controls.Add(Button202ProlongTime);
            Controls.Add(Button202ResetDurationTestDoneFlag);
            Controls.Add(Button202PerformDTRFunction0);
            Controls.Add(Button202StartIdentification);
            Controls.Add(Button202ResetLampTimer);
            Controls.Add(Button202ResetFunctionTestDoneFlag);
            DoubleBuffered = true;
            Margin = new Padding(2);
            Name = "cMediator202ConfigurationControl";
            Size = new Size(404, 312);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code

        private cButton Button202StartDurationTest;
        private cButton Button202Rest;
        private cButton Button202StartFunctionTest;
        private cButton Button202ProlongTime;
        private cButton Button202ResetFunctionTestDoneFlag;
        private cButton Button202ResetDurationTestDoneFlag;
        private cButton Button202Inhibit;
        private cButton Button202RelightResetInhibit;
        private cButton Button202StopTest;
        private cButton Button202ResetLampTimer;
        private cButton Button202StartIdentification;
        private cMediatorTextBox TextBox202ProlongTime;
        private cButton Button202TestExecutionTimeout;
        private cMediatorTextBox TextBox202TestExecutionTime;
        private cButton Button202DurationTestInterval;
        private cButton Button202FunctionTestInterval;
        private cMediatorTextBox TextBox202DurationTestInterval;
        private cMediatorTextBox TextBox202FunctionTestInterval;
        private cMediatorTextBox TextBox202TestDelayTime;
        private cButton Button202TestDelayTime;
        private cButton Button202EmergencyLevel;
        private cMediatorTextBox TextBox202EmergencyLevel;
        private cButton Button202PerformDTRFunction0;
    }
}
