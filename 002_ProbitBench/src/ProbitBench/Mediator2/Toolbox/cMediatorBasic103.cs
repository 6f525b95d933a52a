/*
 * Hosts six mediator sub-controls in titled group boxes on one fixed 1260x648 panel, and routes
 * command answers to them. The constructor builds the layout, makes sure a window handle exists,
 * then gives each sub-control a back-reference to this panel. AnswerCallback picks the receiving
 * controls by the command's type version. Version 3 goes to the four controls that take
 * cCommandElement3, and version 4 goes to the two "Instance Level" controls.
 */
using ProbitBench.Mediator2.Controls;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.MacroControl;
using SkinDesign.PelvoLia.GroupBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ProbitBench.Mediator2.Toolbox
{
	internal class cMediatorBasic103 : aMacroControl
	{
		private IContainer components;

		private cGroupBox cGroupBox2;

		private cGroupBox cGroupBox3;

		private cMediator103InstallationControl InstallationControl;

		private cMediator103ConfigurationControl ConfigurationControl;

		private cGroupBox cGroupBox4;

		private cGroupBox cGroupBox5;

		private cMediator103QueryControl QueryControl;

		private cMediator103MemBankControl MemBankControl;

		private cGroupBox cGroupBox1;

		private cMediator103ConfigurationControl2 ConfigurationControl2;

		private cGroupBox cGroupBox6;

		private cMediator103QueryControl2 QueryControl2;

		public cMediatorBasic103()
		{
			InitializeComponent();
			// If no window handle exists yet, one is created here, and any exception from
			// CreateHandle is swallowed so construction still finishes.
			if (!base.IsHandleCreated)
			{
				try
				{
					CreateHandle();
				}
				catch
				{
				}
			}
			// This must run after InitializeComponent, which sets every MacroControl to null;
			// assigning earlier would be overwritten.
			ConfigurationControl.MacroControl = this;
			QueryControl.MacroControl = this;
			MemBankControl.MacroControl = this;
			InstallationControl.MacroControl = this;
			ConfigurationControl2.MacroControl = this;
			QueryControl2.MacroControl = this;
		}

		public override void Init()
		{
		}

		public override void Uninit()
		{
		}

		public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElementBase related_command)
		{
			// A null command or a version 2 command reaches no sub-control. Versions other than 3
			// and 4 reach none either.
			if (related_command == null)
			{
				return;
			}
			if (related_command.IsCommandTypeVersion(2))
			{
				return;
			}
			if (related_command.IsCommandTypeVersion(3))
			{
				// These casts assume a version 3 command is a cCommandElement3; any other runtime
				// type throws InvalidCastException.
				ConfigurationControl.AnswerCallback(result, (cCommandElement3)related_command);
				QueryControl.AnswerCallback(result, (cCommandElement3)related_command);
				MemBankControl.AnswerCallback(result, (cCommandElement3)related_command);
				InstallationControl.AnswerCallback(result, (cCommandElement3)related_command);
			}
			else if (related_command.IsCommandTypeVersion(4))
			{
				ConfigurationControl2.AnswerCallback(result, (cCommandElement4)related_command);
				QueryControl2.AnswerCallback(result, (cCommandElement4)related_command);
			}
			else if (!related_command.IsCommandTypeVersion(5) && !related_command.IsCommandTypeVersion(6))
			{
				related_command.IsCommandTypeVersion(7);
			}
		}

		/// <summary>
		/// Only the memory bank control is told about edition mode changes.
		/// </summary>
		public void EditionModeHasChanged()
		{
			MemBankControl.EditionModeHasChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			cGroupBox6 = new cGroupBox();
			QueryControl2 = new cMediator103QueryControl2();
			cGroupBox1 = new cGroupBox();
			ConfigurationControl2 = new cMediator103ConfigurationControl2();
			cGroupBox5 = new cGroupBox();
			MemBankControl = new cMediator103MemBankControl();
			cGroupBox4 = new cGroupBox();
			QueryControl = new cMediator103QueryControl();
			cGroupBox3 = new cGroupBox();
			ConfigurationControl = new cMediator103ConfigurationControl();
			cGroupBox2 = new cGroupBox();
			InstallationControl = new cMediator103InstallationControl();
			((Control)cGroupBox6).SuspendLayout();
			((Control)cGroupBox1).SuspendLayout();
			((Control)cGroupBox5).SuspendLayout();
			((Control)cGroupBox4).SuspendLayout();
			((Control)cGroupBox3).SuspendLayout();
			((Control)cGroupBox2).SuspendLayout();
			SuspendLayout();
			cGroupBox6.ClipBoxLength = 7;
			((Control)cGroupBox6).Controls.Add((Control)QueryControl2);
			cGroupBox6.FullBoxDrawing = true;
			((Control)cGroupBox6).Location = new Point(2, 282);
			((Control)cGroupBox6).Margin = new Padding(1);
			((Control)cGroupBox6).MinimumSize = new Size(16, 8);
			((Control)cGroupBox6).Name = "cGroupBox6";
			((Control)cGroupBox6).Padding = new Padding(4);
			((Control)cGroupBox6).Size = new Size(416, 364);
			((Control)cGroupBox6).TabIndex = 2;
			((GroupBox)cGroupBox6).TabStop = false;
			((Control)cGroupBox6).Text = "Query (Instance Level)";
			cGroupBox6.TitleMiddlePosition = false;
			cGroupBox6.TitleVerticalOffset = 2;
			QueryControl2.Location = new Point(6, 18);
			QueryControl2.MacroControl = null;
			QueryControl2.Margin = new Padding(2);
			QueryControl2.Name = "QueryControl2";
			QueryControl2.Size = new Size(404, 340);
			QueryControl2.TabIndex = 0;
			cGroupBox1.ClipBoxLength = 7;
			((Control)cGroupBox1).Controls.Add((Control)ConfigurationControl2);
			cGroupBox1.FullBoxDrawing = true;
			((Control)cGroupBox1).Location = new Point(420, 506);
			((Control)cGroupBox1).Margin = new Padding(1);
			((Control)cGroupBox1).MinimumSize = new Size(16, 8);
			((Control)cGroupBox1).Name = "cGroupBox1";
			((Control)cGroupBox1).Padding = new Padding(4);
			((Control)cGroupBox1).Size = new Size(416, 140);
			((Control)cGroupBox1).TabIndex = 3;
			((GroupBox)cGroupBox1).TabStop = false;
			((Control)cGroupBox1).Text = "Configuration (Instance Level)";
			cGroupBox1.TitleMiddlePosition = false;
			cGroupBox1.TitleVerticalOffset = 2;
			ConfigurationControl2.Location = new Point(6, 18);
			ConfigurationControl2.MacroControl = null;
			ConfigurationControl2.Margin = new Padding(2);
			ConfigurationControl2.Name = "ConfigurationControl2";
			ConfigurationControl2.Size = new Size(404, 116);
			ConfigurationControl2.TabIndex = 0;
			cGroupBox5.ClipBoxLength = 7;
			((Control)cGroupBox5).Controls.Add((Control)MemBankControl);
			cGroupBox5.FullBoxDrawing = true;
			((Control)cGroupBox5).Location = new Point(842, 2);
			((Control)cGroupBox5).Margin = new Padding(1);
			((Control)cGroupBox5).MinimumSize = new Size(16, 8);
			((Control)cGroupBox5).Name = "cGroupBox5";
			((Control)cGroupBox5).Padding = new Padding(4);
			((Control)cGroupBox5).Size = new Size(416, 532);
			((Control)cGroupBox5).TabIndex = 4;
			((GroupBox)cGroupBox5).TabStop = false;
			((Control)cGroupBox5).Text = "Memorybanks";
			cGroupBox5.TitleMiddlePosition = false;
			cGroupBox5.TitleVerticalOffset = 2;
			MemBankControl.Location = new Point(6, 18);
			MemBankControl.MacroControl = null;
			MemBankControl.Margin = new Padding(2);
			MemBankControl.Name = "MemBankControl";
			MemBankControl.Size = new Size(404, 508);
			MemBankControl.TabIndex = 0;
			cGroupBox4.ClipBoxLength = 7;
			((Control)cGroupBox4).Controls.Add((Control)QueryControl);
			cGroupBox4.FullBoxDrawing = true;
			((Control)cGroupBox4).Location = new Point(422, 2);
			((Control)cGroupBox4).Margin = new Padding(1);
			((Control)cGroupBox4).MinimumSize = new Size(16, 8);
			((Control)cGroupBox4).Name = "cGroupBox4";
			((Control)cGroupBox4).Padding = new Padding(4);
			((Control)cGroupBox4).Size = new Size(416, 504);
			((Control)cGroupBox4).TabIndex = 1;
			((GroupBox)cGroupBox4).TabStop = false;
			((Control)cGroupBox4).Text = "Query";
			cGroupBox4.TitleMiddlePosition = false;
			cGroupBox4.TitleVerticalOffset = 2;
			QueryControl.Location = new Point(6, 18);
			QueryControl.MacroControl = null;
			QueryControl.Margin = new Padding(2);
			QueryControl.Name = "QueryControl";
			QueryControl.Size = new Size(404, 480);
			QueryControl.TabIndex = 0;
			cGroupBox3.ClipBoxLength = 7;
			((Control)cGroupBox3).Controls.Add((Control)ConfigurationControl);
			cGroupBox3.FullBoxDrawing = true;
			((Control)cGroupBox3).Location = new Point(2, 2);
			((Control)cGroupBox3).Margin = new Padding(1);
			((Control)cGroupBox3).MinimumSize = new Size(16, 8);
			((Control)cGroupBox3).Name = "cGroupBox3";
			((Control)cGroupBox3).Padding = new Padding(4);
			((Control)cGroupBox3).Size = new Size(416, 280);
			((Control)cGroupBox3).TabIndex = 0;
			((GroupBox)cGroupBox3).TabStop = false;
			((Control)cGroupBox3).Text = "Configuration";
			cGroupBox3.TitleMiddlePosition = false;
			cGroupBox3.TitleVerticalOffset = 2;
			ConfigurationControl.Location = new Point(6, 18);
			ConfigurationControl.MacroControl = null;
			ConfigurationControl.Margin = new Padding(2);
			ConfigurationControl.Name = "ConfigurationControl";
			ConfigurationControl.Size = new Size(404, 256);
			ConfigurationControl.TabIndex = 0;
			cGroupBox2.ClipBoxLength = 7;
			((Control)cGroupBox2).Controls.Add((Control)InstallationControl);
			cGroupBox2.FullBoxDrawing = true;
			((Control)cGroupBox2).Location = new Point(842, 534);
			((Control)cGroupBox2).Margin = new Padding(1);
			((Control)cGroupBox2).MinimumSize = new Size(16, 8);
			((Control)cGroupBox2).Name = "cGroupBox2";
			((Control)cGroupBox2).Padding = new Padding(4);
			((Control)cGroupBox2).Size = new Size(416, 112);
			((Control)cGroupBox2).TabIndex = 5;
			((GroupBox)cGroupBox2).TabStop = false;
			((Control)cGroupBox2).Text = "Addressing";
			cGroupBox2.TitleMiddlePosition = false;
			cGroupBox2.TitleVerticalOffset = 2;
			InstallationControl.Location = new Point(6, 18);
			InstallationControl.MacroControl = null;
			InstallationControl.Margin = new Padding(2);
			InstallationControl.Name = "InstallationControl";
			InstallationControl.Size = new Size(404, 88);
			InstallationControl.TabIndex = 0;
			((ContainerControl)this).AutoScaleDimensions = new SizeF(6f, 13f);
			((ContainerControl)this).AutoScaleMode = AutoScaleMode.Font;
			((Control)this).Controls.Add((Control)cGroupBox6);
			((Control)this).Controls.Add((Control)cGroupBox1);
			((Control)this).Controls.Add((Control)cGroupBox5);
			((Control)this).Controls.Add((Control)cGroupBox4);
			((Control)this).Controls.Add((Control)cGroupBox3);
			((Control)this).Controls.Add((Control)cGroupBox2);
			base.MinimumSize = new Size(1260, 648);
			base.Name = "cMediatorBasic103";
			((Control)this).Size = new Size(1260, 648);
			base.Title = "Basic 103";
			((Control)cGroupBox6).ResumeLayout(false);
			((Control)cGroupBox1).ResumeLayout(false);
			((Control)cGroupBox5).ResumeLayout(false);
			((Control)cGroupBox4).ResumeLayout(false);
			((Control)cGroupBox3).ResumeLayout(false);
			((Control)cGroupBox2).ResumeLayout(false);
			((Control)this).ResumeLayout(false);
		}
	}
}
