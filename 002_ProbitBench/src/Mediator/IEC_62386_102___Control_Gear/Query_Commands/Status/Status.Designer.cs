using System;
using System.Drawing;

using ProbitConstants;
using SkinDesign.PelvoLia.Button;

namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Status
{
	partial class Status
	{
		#region Variables

		private System.ComponentModel.IContainer components;
		private cButton ButtonResetState;
		private cButton ButtonLimitError;
		private cButton ButtonLampPowerOn;
		private cButton ButtonLampFailure;
		private cButton ButtonControlGear;
		private cButton ButtonStatus;
		private cButton ButtonContentDtr;
		private cButton ButtonPowerFailure;
		private cButton ButtonContentDtr1;
		private cButton ButtonContentDtr2;
		private cButton ButtonActualLevel;
		private System.Windows.Forms.TextBox TextBoxAnswerLimitError;
		private System.Windows.Forms.TextBox TextBoxAnswerLampPowerOn;
		private System.Windows.Forms.TextBox TextBoxAnswerLampFailure;
		private System.Windows.Forms.TextBox TextBoxAnswerControlGear;
		private System.Windows.Forms.TextBox TextBoxAnswerStatus;
		private System.Windows.Forms.TextBox TextBoxAnswerResetState;
		private System.Windows.Forms.TextBox TextBoxAnswerActualLevel;
		private System.Windows.Forms.TextBox TextBoxAnswerPowerFailure;
		private System.Windows.Forms.TextBox TextBoxAnswerContentDtr2;
		private System.Windows.Forms.TextBox TextBoxAnswerContentDtr1;
		private System.Windows.Forms.TextBox TextBoxAnswerContentDtr;
		#endregion

		#region Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ButtonResetState = new cButton();
			ButtonLimitError = new cButton();
			ButtonLampPowerOn = new cButton();
			ButtonLampFailure = new cButton();
			ButtonControlGear = new cButton();
			ButtonStatus = new cButton();
			ButtonContentDtr = new cButton();
			ButtonPowerFailure = new cButton();
			ButtonContentDtr1 = new cButton();
			ButtonContentDtr2 = new cButton();
			ButtonActualLevel = new cButton();
			TextBoxAnswerLimitError = new System.Windows.Forms.TextBox();
			TextBoxAnswerLampPowerOn = new System.Windows.Forms.TextBox();
			TextBoxAnswerLampFailure = new System.Windows.Forms.TextBox();
			TextBoxAnswerControlGear = new System.Windows.Forms.TextBox();
			TextBoxAnswerStatus = new System.Windows.Forms.TextBox();
			TextBoxAnswerResetState = new System.Windows.Forms.TextBox();
			TextBoxAnswerActualLevel = new System.Windows.Forms.TextBox();
			TextBoxAnswerPowerFailure = new System.Windows.Forms.TextBox();
			TextBoxAnswerContentDtr2 = new System.Windows.Forms.TextBox();
			TextBoxAnswerContentDtr1 = new System.Windows.Forms.TextBox();
			TextBoxAnswerContentDtr = new System.Windows.Forms.TextBox();
			SuspendLayout();
			//
			//  ButtonResetState
			//
			ButtonResetState.ProgressAnimationRate = 4;
			ButtonResetState.BackColor = Color.Transparent;
			ButtonResetState.Text = "Reset State";
			ButtonResetState.Location = new Point(4, 144);
			ButtonResetState.Margin = new System.Windows.Forms.Padding(2);
			ButtonResetState.MinimumSize = new Size(0, 24);
			ButtonResetState.Name = "ButtonResetState";
			ButtonResetState.Size = new Size(112, 24);
			ButtonResetState.TabIndex = 11;
			ButtonResetState.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonResetState.DoubleClick += ButtonResetState_Click;
			ButtonResetState.Click += ButtonResetState_Click;
			//
			//  ButtonLimitError
			//
			ButtonLimitError.ProgressAnimationRate = 4;
			ButtonLimitError.BackColor = Color.Transparent;
			ButtonLimitError.Text = "Limit Error";
			ButtonLimitError.Location = new Point(4, 116);
			ButtonLimitError.Margin = new System.Windows.Forms.Padding(2);
			ButtonLimitError.MinimumSize = new Size(0, 24);
			ButtonLimitError.Name = "ButtonLimitError";
			ButtonLimitError.Size = new Size(112, 24);
			ButtonLimitError.TabIndex = 10;
			ButtonLimitError.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonLimitError.DoubleClick += ButtonLimitError_Click;
			ButtonLimitError.Click += ButtonLimitError_Click;
			//
			//  ButtonLampPowerOn
			//
			ButtonLampPowerOn.ProgressAnimationRate = 4;
			ButtonLampPowerOn.BackColor = Color.Transparent;
			ButtonLampPowerOn.Text = "Lamp Power On";
			ButtonLampPowerOn.Location = new Point(4, 88);
			ButtonLampPowerOn.Margin = new System.Windows.Forms.Padding(2);
			ButtonLampPowerOn.MinimumSize = new Size(0, 24);
			ButtonLampPowerOn.Name = "ButtonLampPowerOn";
			ButtonLampPowerOn.Size = new Size(112, 24);
			ButtonLampPowerOn.TabIndex = 9;
			ButtonLampPowerOn.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonLampPowerOn.DoubleClick += ButtonLampPowerOn_Click;
			ButtonLampPowerOn.Click += ButtonLampPowerOn_Click;
			//
			//  ButtonLampFailure
			//
			ButtonLampFailure.ProgressAnimationRate = 4;
			ButtonLampFailure.BackColor = Color.Transparent;
			ButtonLampFailure.Text = "Lamp Failure";
			ButtonLampFailure.Location = new Point(4, 60);
			ButtonLampFailure.Margin = new System.Windows.Forms.Padding(2);
			ButtonLampFailure.MinimumSize = new Size(0, 24);
			ButtonLampFailure.Name = "ButtonLampFailure";
			ButtonLampFailure.Size = new Size(112, 24);
			ButtonLampFailure.TabIndex = 8;
			ButtonLampFailure.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonLampFailure.DoubleClick += ButtonLampFailure_Click;
			ButtonLampFailure.Click += ButtonLampFailure_Click;
			//
			//  ButtonControlGear
			//
			ButtonControlGear.ProgressAnimationRate = 4;
			ButtonControlGear.BackColor = Color.Transparent;
			ButtonControlGear.Text = "Control Gear";
			ButtonControlGear.Location = new Point(4, 32);
			ButtonControlGear.Margin = new System.Windows.Forms.Padding(2);
			ButtonControlGear.MinimumSize = new Size(0, 24);
			ButtonControlGear.Name = "ButtonControlGear";
			ButtonControlGear.Size = new Size(112, 24);
			ButtonControlGear.TabIndex = 7;
			ButtonControlGear.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonControlGear.DoubleClick += ButtonControlGear_Click;
			ButtonControlGear.Click += ButtonControlGear_Click;
			//
			//  ButtonStatus
			//
			ButtonStatus.ProgressAnimationRate = 4;
			ButtonStatus.BackColor = Color.Transparent;
			ButtonStatus.Text = "Status";
			ButtonStatus.Location = new Point(4, 4);
			ButtonStatus.Margin = new System.Windows.Forms.Padding(4, 4, 2, 2);
			ButtonStatus.MinimumSize = new Size(0, 24);
			ButtonStatus.Name = "ButtonStatus";
			ButtonStatus.Size = new Size(112, 24);
			ButtonStatus.TabIndex = 6;
			ButtonStatus.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonStatus.DoubleClick += ButtonStatus_Click;
			ButtonStatus.Click += ButtonStatus_Click;
			//
			//  ButtonContentDtr
			//
			ButtonContentDtr.ProgressAnimationRate = 4;
			ButtonContentDtr.BackColor = Color.Transparent;
			ButtonContentDtr.Text = "Content DTR";
			ButtonContentDtr.Location = new Point(189, 4);
			ButtonContentDtr.Margin = new System.Windows.Forms.Padding(2);
			ButtonContentDtr.MinimumSize = new Size(0, 24);
			ButtonContentDtr.Name = "ButtonContentDtr";
			ButtonContentDtr.Size = new Size(112, 24);
			ButtonContentDtr.TabIndex = 12;
			ButtonContentDtr.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonContentDtr.DoubleClick += ButtonContentDtr_Click;
			ButtonContentDtr.Click += ButtonContentDtr_Click;
			//
			//  ButtonPowerFailure
			//
			ButtonPowerFailure.ProgressAnimationRate = 4;
			ButtonPowerFailure.BackColor = Color.Transparent;
			ButtonPowerFailure.Text = "Power Failure";
			ButtonPowerFailure.Location = new Point(189, 144);
			ButtonPowerFailure.Margin = new System.Windows.Forms.Padding(2);
			ButtonPowerFailure.MinimumSize = new Size(0, 24);
			ButtonPowerFailure.Name = "ButtonPowerFailure";
			ButtonPowerFailure.Size = new Size(112, 24);
			ButtonPowerFailure.TabIndex = 13;
			ButtonPowerFailure.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonPowerFailure.DoubleClick += ButtonPowerFailure_Click;
			ButtonPowerFailure.Click += ButtonPowerFailure_Click;
			//
			//  ButtonContentDtr1
			//
			ButtonContentDtr1.ProgressAnimationRate = 4;
			ButtonContentDtr1.BackColor = Color.Transparent;
			ButtonContentDtr1.Text = "Content DTR1";
			ButtonContentDtr1.Location = new Point(189, 32);
			ButtonContentDtr1.Margin = new System.Windows.Forms.Padding(2);
			ButtonContentDtr1.MinimumSize = new Size(0, 24);
			ButtonContentDtr1.Name = "ButtonContentDtr1";
			ButtonContentDtr1.Size = new Size(112, 24);
			ButtonContentDtr1.TabIndex = 14;
			ButtonContentDtr1.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonContentDtr1.DoubleClick += ButtonContentDtr1_Click;
			ButtonContentDtr1.Click += ButtonContentDtr1_Click;
			//
			//  ButtonContentDtr2
			//
			ButtonContentDtr2.ProgressAnimationRate = 4;
			ButtonContentDtr2.BackColor = Color.Transparent;
			ButtonContentDtr2.Text = "Content DTR2";
			ButtonContentDtr2.Location = new Point(189, 60);
			ButtonContentDtr2.Margin = new System.Windows.Forms.Padding(2);
			ButtonContentDtr2.MinimumSize = new Size(0, 24);
			ButtonContentDtr2.Name = "ButtonContentDtr2";
			ButtonContentDtr2.Size = new Size(112, 24);
			ButtonContentDtr2.TabIndex = 15;
			ButtonContentDtr2.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonContentDtr2.DoubleClick += ButtonContentDtr2_Click;
			ButtonContentDtr2.Click += ButtonContentDtr2_Click;
			//
			//  ButtonActualLevel
			//
			ButtonActualLevel.ProgressAnimationRate = 4;
			ButtonActualLevel.BackColor = Color.Transparent;
			ButtonActualLevel.Text = "Actual Level";
			ButtonActualLevel.Location = new Point(189, 116);
			ButtonActualLevel.Margin = new System.Windows.Forms.Padding(2);
			ButtonActualLevel.MinimumSize = new Size(0, 24);
			ButtonActualLevel.Name = "ButtonActualLevel";
			ButtonActualLevel.Size = new Size(112, 24);
			ButtonActualLevel.TabIndex = 16;
			ButtonActualLevel.TextAlignment = ContentAlignment.MiddleCenter;
			ButtonActualLevel.DoubleClick += ButtonActualLevel_Click;
			ButtonActualLevel.Click += ButtonActualLevel_Click;
			//
			//  TextBoxAnswerLimitError
			//
			TextBoxAnswerLimitError.Location = new Point(121 ,118);
			TextBoxAnswerLimitError.Name = "TextBoxAnswerLimitError";
			TextBoxAnswerLimitError.ReadOnly = true;
			TextBoxAnswerLimitError.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerLimitError.TabIndex = 149;
			TextBoxAnswerLimitError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerLampPowerOn
			//
			TextBoxAnswerLampPowerOn.Location = new Point(121 ,90);
			TextBoxAnswerLampPowerOn.Name = "TextBoxAnswerLampPowerOn";
			TextBoxAnswerLampPowerOn.ReadOnly = true;
			TextBoxAnswerLampPowerOn.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerLampPowerOn.TabIndex = 148;
			TextBoxAnswerLampPowerOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerLampFailure
			//
			TextBoxAnswerLampFailure.Location = new Point(121 ,62);
			TextBoxAnswerLampFailure.Name = "TextBoxAnswerLampFailure";
			TextBoxAnswerLampFailure.ReadOnly = true;
			TextBoxAnswerLampFailure.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerLampFailure.TabIndex = 147;
			TextBoxAnswerLampFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerControlGear
			//
			TextBoxAnswerControlGear.Location = new Point(121 ,34);
			TextBoxAnswerControlGear.Name = "TextBoxAnswerControlGear";
			TextBoxAnswerControlGear.ReadOnly = true;
			TextBoxAnswerControlGear.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerControlGear.TabIndex = 146;
			TextBoxAnswerControlGear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerStatus
			//
			TextBoxAnswerStatus.Location = new Point(121 ,6);
			TextBoxAnswerStatus.Name = "TextBoxAnswerStatus";
			TextBoxAnswerStatus.ReadOnly = true;
			TextBoxAnswerStatus.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerStatus.TabIndex = 145;
			TextBoxAnswerStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerResetState
			//
			TextBoxAnswerResetState.Location = new Point(121 ,146);
			TextBoxAnswerResetState.Name = "TextBoxAnswerResetState";
			TextBoxAnswerResetState.ReadOnly = true;
			TextBoxAnswerResetState.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerResetState.TabIndex = 150;
			TextBoxAnswerResetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerActualLevel
			//
			TextBoxAnswerActualLevel.Location = new Point(306 ,118);
			TextBoxAnswerActualLevel.Name = "TextBoxAnswerActualLevel";
			TextBoxAnswerActualLevel.ReadOnly = true;
			TextBoxAnswerActualLevel.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerActualLevel.TabIndex = 155;
			TextBoxAnswerActualLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerPowerFailure
			//
			TextBoxAnswerPowerFailure.Location = new Point(306, 146);
			TextBoxAnswerPowerFailure.Name = "TextBoxAnswerPowerFailure";
			TextBoxAnswerPowerFailure.ReadOnly = true;
			TextBoxAnswerPowerFailure.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerPowerFailure.TabIndex = 154;
			TextBoxAnswerPowerFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerContentDtr2
			//
			TextBoxAnswerContentDtr2.Location = new Point(306, 62);
			TextBoxAnswerContentDtr2.Name = "TextBoxAnswerContentDtr2";
			TextBoxAnswerContentDtr2.ReadOnly = true;
			TextBoxAnswerContentDtr2.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerContentDtr2.TabIndex = 153;
			TextBoxAnswerContentDtr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerContentDtr1
			//
			TextBoxAnswerContentDtr1.Location = new Point(306, 34);
			TextBoxAnswerContentDtr1.Name = "TextBoxAnswerContentDtr1";
			TextBoxAnswerContentDtr1.ReadOnly = true;
			TextBoxAnswerContentDtr1.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerContentDtr1.TabIndex = 152;
			TextBoxAnswerContentDtr1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  TextBoxAnswerContentDtr
			//
			TextBoxAnswerContentDtr.Location = new Point(306, 6);
			TextBoxAnswerContentDtr.Margin = new System.Windows.Forms.Padding(3, 3, 4, 3);
			TextBoxAnswerContentDtr.Name = "TextBoxAnswerContentDtr";
			TextBoxAnswerContentDtr.ReadOnly = true;
			TextBoxAnswerContentDtr.Size = new System.Drawing.Size(42 ,20);
			TextBoxAnswerContentDtr.TabIndex = 151;
			TextBoxAnswerContentDtr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//  Status
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6F ,13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(TextBoxAnswerActualLevel);
			Controls.Add(TextBoxAnswerPowerFailure);
			Controls.Add(TextBoxAnswerContentDtr2);
			Controls.Add(TextBoxAnswerContentDtr1);
			Controls.Add(TextBoxAnswerContentDtr);
			Controls.Add(TextBoxAnswerResetState);
			Controls.Add(TextBoxAnswerLimitError);
			Controls.Add(TextBoxAnswerLampPowerOn);
			Controls.Add(TextBoxAnswerLampFailure);
			Controls.Add(TextBoxAnswerControlGear);
			Controls.Add(TextBoxAnswerStatus);
			Controls.Add(ButtonActualLevel);
			Controls.Add(ButtonContentDtr2);
			Controls.Add(ButtonContentDtr1);
			Controls.Add(ButtonPowerFailure);
			Controls.Add(ButtonContentDtr);
			Controls.Add(ButtonResetState);
			Controls.Add(ButtonLimitError);
			Controls.Add(ButtonLampPowerOn);
			Controls.Add(ButtonLampFailure);
			Controls.Add(ButtonControlGear);
			Controls.Add(ButtonStatus);
			DoubleBuffered = true;
			Name = "Status";
			Size = new Size(352 ,172);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
