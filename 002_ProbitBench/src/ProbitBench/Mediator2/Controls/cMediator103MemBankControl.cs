/*
 * A WinForms panel that reads, writes and resets device memory banks through the inherited
 * send_memory_*_103 calls, and lists a whole bank in a table. A bank readout button disables the
 * other buttons, starts a 5 second watchdog timer and requests address 0. AnswerCallback then
 * takes that first answer as the bank's last address and requests each following address in turn,
 * appending every result to m_current_readout. When the last address is passed, a reply fails, or
 * the timer fires, ExitFromAnyMode re-enables the buttons and rebuilds the table, with row labels
 * from GetDescriptionEd2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using PelvoLia.MediatorTextBox;
using PelvoLia.StringTable2;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.GroupBox;
using SupportLibrary.LimitedText;

namespace ProbitBench.Mediator2.Controls
{
	class cMediator103MemBankControl : aMediatorControl
	{
		#region GUI stuff (initialization)

		private IContainer components = null;
		private cGroupBox BankGroup;
		private cGroupBox AddressGroup;
		private cMediatorTextBox TextBoxMemoryValue;
		private cMediatorTextBox TextBoxAddress;
		private cMediatorTextBox TextBoxBank;
		private cButton WriteMemoryButton;
		private cButton ReadMemoryButton;
		private cMediatorTextBox ReadMemoryBankValueTextBox;
		private cButton ClearBankReadoutButton;
		private cStringTable2 MemoryBankReadOutTable;
		private cButton BankXResetButton;
		private cButton Bank1ResetButton;
		private cButton Bank0ResetButton;
		private cButton BankXReadoutButton;
		private cButton Bank1ReadoutButton;
		private cButton Bank0ReadoutButton;

		///// <summary> 
		///// Clean up any resources being used.
		///// </summary>
		///// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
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
			this.AddressGroup = new cGroupBox();
			this.TextBoxAddress = new cMediatorTextBox();
			this.BankGroup = new cGroupBox();
			this.TextBoxBank = new cMediatorTextBox();
			this.Bank0ResetButton = new cButton();
			this.Bank1ResetButton = new cButton();
			this.BankXResetButton = new cButton();
			this.MemoryBankReadOutTable = new cStringTable2();
			this.ReadMemoryBankValueTextBox = new cMediatorTextBox();
			this.TextBoxMemoryValue = new cMediatorTextBox();
			this.ReadMemoryButton = new cButton();
			this.WriteMemoryButton = new cButton();
			this.ClearBankReadoutButton = new cButton();
			this.BankXReadoutButton = new cButton();
			this.Bank1ReadoutButton = new cButton();
			this.Bank0ReadoutButton = new cButton();
			this.AddressGroup.SuspendLayout();
			this.BankGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// AddressGroup
			// 
			this.AddressGroup.ClipBoxLength = 7;
			this.AddressGroup.Controls.Add(this.TextBoxAddress);
			this.AddressGroup.FullBoxDrawing = false;
			this.AddressGroup.Location = new System.Drawing.Point(337, 4);
			this.AddressGroup.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.AddressGroup.MinimumSize = new System.Drawing.Size(16, 8);
			this.AddressGroup.Name = "AddressGroup";
			this.AddressGroup.Size = new System.Drawing.Size(63, 42);
			this.AddressGroup.TabIndex = 8;
			this.AddressGroup.TabStop = false;
			this.AddressGroup.Text = "Address";
			this.AddressGroup.TitleMiddlePosition = true;
			// 
			// TextBoxAddress
			// 
			this.TextBoxAddress.Location = new System.Drawing.Point(0, 18);
			this.TextBoxAddress.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.TextBoxAddress.MaxLength = 3;
			this.TextBoxAddress.Name = "TextBoxAddress";
			this.TextBoxAddress.Size = new System.Drawing.Size(63, 20);
			this.TextBoxAddress.TabIndex = 0;
			this.TextBoxAddress.Text = "0";
			this.TextBoxAddress.TextAlign = HorizontalAlignment.Center;
			this.TextBoxAddress.UseAnimation = false;
			// 
			// BankGroup
			// 
			this.BankGroup.ClipBoxLength = 7;
			this.BankGroup.Controls.Add(this.TextBoxBank);
			this.BankGroup.FullBoxDrawing = false;
			this.BankGroup.Location = new System.Drawing.Point(270, 4);
			this.BankGroup.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.BankGroup.MinimumSize = new System.Drawing.Size(16, 8);
			this.BankGroup.Name = "BankGroup";
			this.BankGroup.Size = new System.Drawing.Size(63, 42);
			this.BankGroup.TabIndex = 7;
			this.BankGroup.TabStop = false;
			this.BankGroup.Text = "Bank";
			this.BankGroup.TitleMiddlePosition = true;
			// 
			// TextBoxBank
			// 
			this.TextBoxBank.Location = new System.Drawing.Point(0, 18);
			this.TextBoxBank.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.TextBoxBank.MaxLength = 3;
			this.TextBoxBank.Name = "TextBoxBank";
			this.TextBoxBank.Size = new System.Drawing.Size(63, 20);
			this.TextBoxBank.TabIndex = 0;
			this.TextBoxBank.Text = "0";
			this.TextBoxBank.TextAlign = HorizontalAlignment.Center;
			this.TextBoxBank.UseAnimation = false;
			// 
			// Bank0ResetButton
			// 
			this.Bank0ResetButton.BackColor = System.Drawing.Color.Transparent;
			this.Bank0ResetButton.ButtonText = "Reset All";
			this.Bank0ResetButton.Clickable = true;
			this.Bank0ResetButton.EnableHoverAnimation = false;
			this.Bank0ResetButton.EnableMouseButtonActionByKey = true;
			this.Bank0ResetButton.FontSizeScale = 1F;
			this.Bank0ResetButton.HoverAnimationRate = 30;
			this.Bank0ResetButton.IsVirtualDisabled = false;
			this.Bank0ResetButton.Location = new System.Drawing.Point(104, 4);
			this.Bank0ResetButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Bank0ResetButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.Bank0ResetButton.Name = "Bank0ResetButton";
			this.Bank0ResetButton.ProgressAnimationRate = 4;
			this.Bank0ResetButton.ShowFocus = true;
			this.Bank0ResetButton.ShowProgressAnimation = false;
			this.Bank0ResetButton.ShowProgressAnimationVertical = false;
			this.Bank0ResetButton.Size = new System.Drawing.Size(96, 24);
			this.Bank0ResetButton.TabIndex = 4;
			this.Bank0ResetButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Bank0ResetButton.Click += new System.EventHandler(this.Bank0ResetButton_Click);
			// 
			// Bank1ResetButton
			// 
			this.Bank1ResetButton.BackColor = System.Drawing.Color.Transparent;
			this.Bank1ResetButton.ButtonText = "Reset Bank 1";
			this.Bank1ResetButton.Clickable = true;
			this.Bank1ResetButton.EnableHoverAnimation = false;
			this.Bank1ResetButton.EnableMouseButtonActionByKey = true;
			this.Bank1ResetButton.FontSizeScale = 1F;
			this.Bank1ResetButton.HoverAnimationRate = 30;
			this.Bank1ResetButton.IsVirtualDisabled = false;
			this.Bank1ResetButton.Location = new System.Drawing.Point(104, 32);
			this.Bank1ResetButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Bank1ResetButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.Bank1ResetButton.Name = "Bank1ResetButton";
			this.Bank1ResetButton.ProgressAnimationRate = 4;
			this.Bank1ResetButton.ShowFocus = true;
			this.Bank1ResetButton.ShowProgressAnimation = false;
			this.Bank1ResetButton.ShowProgressAnimationVertical = false;
			this.Bank1ResetButton.Size = new System.Drawing.Size(96, 24);
			this.Bank1ResetButton.TabIndex = 5;
			this.Bank1ResetButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Bank1ResetButton.Click += new System.EventHandler(this.Bank1ResetButton_Click);
			// 
			// BankXResetButton
			// 
			this.BankXResetButton.BackColor = System.Drawing.Color.Transparent;
			this.BankXResetButton.ButtonText = "Reset Bank X";
			this.BankXResetButton.Clickable = true;
			this.BankXResetButton.EnableHoverAnimation = false;
			this.BankXResetButton.EnableMouseButtonActionByKey = true;
			this.BankXResetButton.FontSizeScale = 1F;
			this.BankXResetButton.HoverAnimationRate = 30;
			this.BankXResetButton.IsVirtualDisabled = false;
			this.BankXResetButton.Location = new System.Drawing.Point(104, 60);
			this.BankXResetButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.BankXResetButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.BankXResetButton.Name = "BankXResetButton";
			this.BankXResetButton.ProgressAnimationRate = 4;
			this.BankXResetButton.ShowFocus = true;
			this.BankXResetButton.ShowProgressAnimation = false;
			this.BankXResetButton.ShowProgressAnimationVertical = false;
			this.BankXResetButton.Size = new System.Drawing.Size(96, 24);
			this.BankXResetButton.TabIndex = 6;
			this.BankXResetButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.BankXResetButton.Click += new System.EventHandler(this.BankXResetButton_Click);
			// 
			// MemoryBankReadOutTable
			// 
			this.MemoryBankReadOutTable.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
			this.MemoryBankReadOutTable.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.MemoryBankReadOutTable.CausesValidation = false;
			this.MemoryBankReadOutTable.Location = new System.Drawing.Point(4, 116);
			this.MemoryBankReadOutTable.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.MemoryBankReadOutTable.MinimumSize = new System.Drawing.Size(45, 38);
			this.MemoryBankReadOutTable.Name = "MemoryBankReadOutTable";
			this.MemoryBankReadOutTable.FontScale = 1F;
			this.MemoryBankReadOutTable.SelectedRowColor = System.Drawing.SystemColors.ActiveCaption;
			this.MemoryBankReadOutTable.SelectedRowTextColor = Color.White;
			this.MemoryBankReadOutTable.Size = new System.Drawing.Size(396, 334);
			this.MemoryBankReadOutTable.TabIndex = 13;
			this.MemoryBankReadOutTable.UpdateLimiterDuration = 100;
			// 
			// ReadMemoryBankValueTextBox
			// 
			this.ReadMemoryBankValueTextBox.Location = new System.Drawing.Point(337, 88);
			this.ReadMemoryBankValueTextBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.ReadMemoryBankValueTextBox.Name = "ReadMemoryBankValueTextBox";
			this.ReadMemoryBankValueTextBox.ReadOnly = true;
			this.ReadMemoryBankValueTextBox.Size = new System.Drawing.Size(63, 20);
			this.ReadMemoryBankValueTextBox.TabIndex = 12;
			this.ReadMemoryBankValueTextBox.TextAlign = HorizontalAlignment.Center;
			this.ReadMemoryBankValueTextBox.UseAnimation = true;
			// 
			// TextBoxMemoryValue
			// 
			this.TextBoxMemoryValue.Location = new System.Drawing.Point(337, 60);
			this.TextBoxMemoryValue.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.TextBoxMemoryValue.MaxLength = 3;
			this.TextBoxMemoryValue.Name = "TextBoxMemoryValue";
			this.TextBoxMemoryValue.Size = new System.Drawing.Size(63, 20);
			this.TextBoxMemoryValue.TabIndex = 10;
			this.TextBoxMemoryValue.Text = "255";
			this.TextBoxMemoryValue.TextAlign = HorizontalAlignment.Center;
			this.TextBoxMemoryValue.UseAnimation = false;
			// 
			// ReadMemoryButton
			// 
			this.ReadMemoryButton.BackColor = System.Drawing.Color.Transparent;
			this.ReadMemoryButton.ButtonText = "Read";
			this.ReadMemoryButton.Clickable = true;
			this.ReadMemoryButton.EnableHoverAnimation = false;
			this.ReadMemoryButton.EnableMouseButtonActionByKey = true;
			this.ReadMemoryButton.FontSizeScale = 1F;
			this.ReadMemoryButton.HoverAnimationRate = 30;
			this.ReadMemoryButton.IsVirtualDisabled = false;
			this.ReadMemoryButton.Location = new System.Drawing.Point(270, 88);
			this.ReadMemoryButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.ReadMemoryButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.ReadMemoryButton.Name = "ReadMemoryButton";
			this.ReadMemoryButton.ProgressAnimationRate = 4;
			this.ReadMemoryButton.ShowFocus = true;
			this.ReadMemoryButton.ShowProgressAnimation = false;
			this.ReadMemoryButton.ShowProgressAnimationVertical = false;
			this.ReadMemoryButton.Size = new System.Drawing.Size(63, 24);
			this.ReadMemoryButton.TabIndex = 11;
			this.ReadMemoryButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ReadMemoryButton.Click += new System.EventHandler(this.ReadMemoryButton_Click);
			// 
			// WriteMemoryButton
			// 
			this.WriteMemoryButton.BackColor = System.Drawing.Color.Transparent;
			this.WriteMemoryButton.ButtonText = "Write";
			this.WriteMemoryButton.Clickable = true;
			this.WriteMemoryButton.EnableHoverAnimation = false;
			this.WriteMemoryButton.EnableMouseButtonActionByKey = true;
			this.WriteMemoryButton.FontSizeScale = 1F;
			this.WriteMemoryButton.HoverAnimationRate = 30;
			this.WriteMemoryButton.IsVirtualDisabled = false;
			this.WriteMemoryButton.Location = new System.Drawing.Point(270, 60);
			this.WriteMemoryButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.WriteMemoryButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.WriteMemoryButton.Name = "WriteMemoryButton";
			this.WriteMemoryButton.ProgressAnimationRate = 4;
			this.WriteMemoryButton.ShowFocus = true;
			this.WriteMemoryButton.ShowProgressAnimation = false;
			this.WriteMemoryButton.ShowProgressAnimationVertical = false;
			this.WriteMemoryButton.Size = new System.Drawing.Size(63, 24);
			this.WriteMemoryButton.TabIndex = 9;
			this.WriteMemoryButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.WriteMemoryButton.Click += new System.EventHandler(this.WriteMemoryButton_Click);
			this.WriteMemoryButton.DoubleClick += new System.EventHandler(this.WriteMemoryButton_Click);
			// 
			// ClearBankReadoutButton
			// 
			this.ClearBankReadoutButton.BackColor = System.Drawing.Color.Transparent;
			this.ClearBankReadoutButton.ButtonText = "Clear Bank Readout";
			this.ClearBankReadoutButton.Clickable = true;
			this.ClearBankReadoutButton.EnableHoverAnimation = false;
			this.ClearBankReadoutButton.EnableMouseButtonActionByKey = true;
			this.ClearBankReadoutButton.FontSizeScale = 1F;
			this.ClearBankReadoutButton.HoverAnimationRate = 30;
			this.ClearBankReadoutButton.IsVirtualDisabled = false;
			this.ClearBankReadoutButton.Location = new System.Drawing.Point(4, 88);
			this.ClearBankReadoutButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.ClearBankReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.ClearBankReadoutButton.Name = "ClearBankReadoutButton";
			this.ClearBankReadoutButton.ProgressAnimationRate = 4;
			this.ClearBankReadoutButton.ShowFocus = true;
			this.ClearBankReadoutButton.ShowProgressAnimation = false;
			this.ClearBankReadoutButton.ShowProgressAnimationVertical = false;
			this.ClearBankReadoutButton.Size = new System.Drawing.Size(196, 24);
			this.ClearBankReadoutButton.TabIndex = 3;
			this.ClearBankReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ClearBankReadoutButton.Click += new System.EventHandler(this.ClearBankReadoutButton_Click);
			this.ClearBankReadoutButton.DoubleClick += new System.EventHandler(this.ClearBankReadoutButton_Click);
			// 
			// BankXReadoutButton
			// 
			this.BankXReadoutButton.BackColor = System.Drawing.Color.Transparent;
			this.BankXReadoutButton.ButtonText = "Read Bank X";
			this.BankXReadoutButton.Clickable = true;
			this.BankXReadoutButton.EnableHoverAnimation = false;
			this.BankXReadoutButton.EnableMouseButtonActionByKey = true;
			this.BankXReadoutButton.FontSizeScale = 1F;
			this.BankXReadoutButton.HoverAnimationRate = 30;
			this.BankXReadoutButton.IsVirtualDisabled = false;
			this.BankXReadoutButton.Location = new System.Drawing.Point(4, 60);
			this.BankXReadoutButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.BankXReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.BankXReadoutButton.Name = "BankXReadoutButton";
			this.BankXReadoutButton.ProgressAnimationRate = 4;
			this.BankXReadoutButton.ShowFocus = true;
			this.BankXReadoutButton.ShowProgressAnimation = false;
			this.BankXReadoutButton.ShowProgressAnimationVertical = false;
			this.BankXReadoutButton.Size = new System.Drawing.Size(96, 24);
			this.BankXReadoutButton.TabIndex = 2;
			this.BankXReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.BankXReadoutButton.Click += new System.EventHandler(this.BankXReadoutButton_Click);
			// 
			// Bank1ReadoutButton
			// 
			this.Bank1ReadoutButton.BackColor = System.Drawing.Color.Transparent;
			this.Bank1ReadoutButton.ButtonText = "Read Bank 1";
			this.Bank1ReadoutButton.Clickable = true;
			this.Bank1ReadoutButton.EnableHoverAnimation = false;
			this.Bank1ReadoutButton.EnableMouseButtonActionByKey = true;
			this.Bank1ReadoutButton.FontSizeScale = 1F;
			this.Bank1ReadoutButton.HoverAnimationRate = 30;
			this.Bank1ReadoutButton.IsVirtualDisabled = false;
			this.Bank1ReadoutButton.Location = new System.Drawing.Point(4, 32);
			this.Bank1ReadoutButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Bank1ReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.Bank1ReadoutButton.Name = "Bank1ReadoutButton";
			this.Bank1ReadoutButton.ProgressAnimationRate = 4;
			this.Bank1ReadoutButton.ShowFocus = true;
			this.Bank1ReadoutButton.ShowProgressAnimation = false;
			this.Bank1ReadoutButton.ShowProgressAnimationVertical = false;
			this.Bank1ReadoutButton.Size = new System.Drawing.Size(96, 24);
			this.Bank1ReadoutButton.TabIndex = 1;
			this.Bank1ReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Bank1ReadoutButton.Click += new System.EventHandler(this.Bank1ReadoutButton_Click);
			// 
			// Bank0ReadoutButton
			// 
			this.Bank0ReadoutButton.BackColor = System.Drawing.Color.Transparent;
			this.Bank0ReadoutButton.ButtonText = "Read Bank 0";
			this.Bank0ReadoutButton.Clickable = true;
			this.Bank0ReadoutButton.EnableHoverAnimation = false;
			this.Bank0ReadoutButton.EnableMouseButtonActionByKey = true;
			this.Bank0ReadoutButton.FontSizeScale = 1F;
			this.Bank0ReadoutButton.HoverAnimationRate = 30;
			this.Bank0ReadoutButton.IsVirtualDisabled = false;
			this.Bank0ReadoutButton.Location = new System.Drawing.Point(4, 4);
			this.Bank0ReadoutButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Bank0ReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
			this.Bank0ReadoutButton.Name = "Bank0ReadoutButton";
			this.Bank0ReadoutButton.ProgressAnimationRate = 4;
			this.Bank0ReadoutButton.ShowFocus = true;
			this.Bank0ReadoutButton.ShowProgressAnimation = false;
			this.Bank0ReadoutButton.ShowProgressAnimationVertical = false;
			this.Bank0ReadoutButton.Size = new System.Drawing.Size(96, 24);
			this.Bank0ReadoutButton.TabIndex = 0;
			this.Bank0ReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.Bank0ReadoutButton.Click += new System.EventHandler(this.Bank0ReadoutButton_Click);
			// 
			// cMediatorMemBankControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.AddressGroup);
			this.Controls.Add(this.BankGroup);
			this.Controls.Add(this.Bank0ResetButton);
			this.Controls.Add(this.Bank1ResetButton);
			this.Controls.Add(this.BankXResetButton);
			this.Controls.Add(this.MemoryBankReadOutTable);
			this.Controls.Add(this.ReadMemoryBankValueTextBox);
			this.Controls.Add(this.TextBoxMemoryValue);
			this.Controls.Add(this.ReadMemoryButton);
			this.Controls.Add(this.WriteMemoryButton);
			this.Controls.Add(this.ClearBankReadoutButton);
			this.Controls.Add(this.BankXReadoutButton);
			this.Controls.Add(this.Bank1ReadoutButton);
			this.Controls.Add(this.Bank0ReadoutButton);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "cMediatorMemBankControl";
			this.Size = new System.Drawing.Size(404, 452);
			this.AddressGroup.ResumeLayout(false);
			this.AddressGroup.PerformLayout();
			this.BankGroup.ResumeLayout(false);
			this.BankGroup.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region variables

		/// <summary>
		/// One entry per address, indexed by address: the answered value, -1 for a framing error,
		/// or null for a timeout.
		/// </summary>
		private readonly List<int?> m_current_readout = new List<int?>();

		#endregion

		#region Init

		public cMediator103MemBankControl()
		{
			// Must run first, because the limited-text wrappers and the grid setup below use the
			// controls it creates.
			InitializeComponent();

			m_dtr_mem_addr = new cInt32LimitedText(TextBoxAddress, 0, 0, 255);
			m_dtr_mem_bank = new cInt32LimitedText(TextBoxBank, 0, 0, 255);
			m_dtr_mem_value = new cInt32LimitedText(TextBoxMemoryValue, 255, 0, 255);

			MemoryBankReadOutTable.InitGrid(1000);
			MemoryBankReadOutTable.AddColumn("Address", 110);
			MemoryBankReadOutTable.AddColumn("Value", 70);
			MemoryBankReadOutTable.AddColumn("Description", 186);

			// The timer must exist before ExitFromAnyMode runs, since that method stops it and
			// would otherwise dereference null.
			InitBlockUITimer();
			ExitFromAnyMode();
		}

		/// <summary>
		/// to be called for entering a new mode
		/// </summary>
		/// <param name="mode">the mode to enter</param>
		private void EnterMode(eMode mode)
		{
			// Entering NONE is treated as leaving the current mode, so no buttons are disabled and
			// no timer is started.
			if (mode == eMode.NONE)
			{
				ExitFromAnyMode();
				return;
			}

			m_current_reading_state = eReadingStates.CHECK_LAST_ADDRESS;
			m_current_mode = mode;

			// Every button is disabled during a readout, because AnswerCallback treats every
			// ReadMemoryLocation answer as the next step of the running sequence, and a manual
			// read would be mixed into it.
			ClearBankReadoutButton.Enabled = false;

			Bank0ReadoutButton.Enabled = false;
			Bank1ReadoutButton.Enabled = false;
			BankXReadoutButton.Enabled = false;

			Bank0ResetButton.Enabled = false;
			Bank1ResetButton.Enabled = false;
			BankXResetButton.Enabled = false;

			WriteMemoryButton.Enabled = false;
			ReadMemoryButton.Enabled = false;

			StartBlockUITimer();
		}

		/// <summary>
		/// to be called for exiting any mode
		/// </summary>
		private void ExitFromAnyMode()
		{
			// Leaves m_current_readout untouched, so a partial readout cut short by a timeout or
			// error is still shown.
			StopBlockUITimer();
			m_current_mode = eMode.NONE;
			m_current_reading_state = eReadingStates.CHECK_LAST_ADDRESS;

			ClearBankReadoutButton.Enabled = true;

			Bank0ReadoutButton.Enabled = true;
			Bank1ReadoutButton.Enabled = true;
			BankXReadoutButton.Enabled = true;

			Bank0ResetButton.Enabled = true;
			Bank1ResetButton.Enabled = true;
			BankXResetButton.Enabled = true;

			WriteMemoryButton.Enabled = true;
			ReadMemoryButton.Enabled = true;

			UpdateMemoryBankReadoutTable();
		}

		public void EditionModeHasChanged()
		{
			UpdateMemoryBankReadoutTable();
		}

		#endregion

		#region memory bank readout

		/// <summary>
		/// Rebuilds the table from scratch. For example, entry 26 holding null gives the row
		/// "0x1A", "timeout" plus its description; an entry of -1 shows "error".
		/// </summary>
		private void UpdateMemoryBankReadoutTable()
		{
			MemoryBankReadOutTable.ClearRows();

			// The header names the bank only while there is data; after Clear it falls back to
			// "Address".
			if (m_current_readout.Count > 0)
				MemoryBankReadOutTable.SetColumn(0, "Address of bank " + m_current_readout_bank);
			else
				MemoryBankReadOutTable.SetColumn(0, "Address");

			for (var i = 0; i < m_current_readout.Count; i++)
			{
				var value = "timeout";
				if ((m_current_readout[i].HasValue) && (m_current_readout[i] > -1))
				{
					value = cDALIHelper.GetValue((byte) m_current_readout[i]);
				}

				if ((m_current_readout[i].HasValue) && (m_current_readout[i] == -1))
				{
					value = "error";
				}

				var description = GetDescriptionEd2(m_current_readout_layout, m_current_readout_bank, i);

				MemoryBankReadOutTable.AddRow(
					new cStringTable2.cRow(
						new List<string> { "0x" + i.ToString("X2"), value, description },
						null,
						null,
						null,
						i
					)
				);
			}
		}

		/// <summary>
		/// Maps a readout layout to a bank description. A Bank X readout of bank 0 or 1 gets the
		/// same labels as the dedicated buttons; a NONE layout yields empty descriptions.
		/// </summary>
		private static string GetDescriptionEd2(eMode layout, int bank, int address)
		{
			if ((layout == eMode.MEMBANKX_READ) && (bank == 0))
			{
				layout = eMode.MEMBANK0_READ;
			}
			else if ((layout == eMode.MEMBANKX_READ) && (bank == 1))
			{
				layout = eMode.MEMBANK1_READ;
			}

			switch (layout)
			{
				case eMode.MEMBANK0_READ:
					return GetDescriptionEd2(0, address, true);
				case eMode.MEMBANK1_READ:
					return GetDescriptionEd2(1, address, true);
				case eMode.MEMBANKX_READ:
					return GetDescriptionEd2(bank, address, true);
				default:
					return "";
			}
		}


		#endregion

		#region Backward communication

		/// <summary>
		/// Only ReadMemoryLocation answers are handled. With no readout active, for example after
		/// the single Read button, only the value text box is updated.
		/// </summary>
		public void AnswerCallback(sDRSResult result, cCommandElement3 related_command)
		{
			if (related_command.m_command == eDALICommand3.ReadMemoryLocation)
			{
				switch (m_current_mode)
				{
					case eMode.MEMBANK0_READ:
					case eMode.MEMBANK1_READ:
					case eMode.MEMBANKX_READ:

						// Each answer restarts the 5 second countdown, so only a device that stops
						// answering trips the watchdog.
						RetriggerBlockUITimer();

						switch (m_current_reading_state)
						{
							case eReadingStates.CHECK_LAST_ADDRESS:
								// The answer for address 0 is stored as a value and also taken as
								// the last address. For example, an answer of 26 makes the
								// sequence read addresses 1 through 26, giving 27 entries in all.
								if (result.IsAnswer())
								{
									int val = result.GetAnswer();
									m_current_readout.Add(val);
									m_current_last_address = val;
									m_current_reading_address++;

									// An answer of 0 means only address 0 exists, so the readout
									// ends right after it.
									if (m_current_reading_address > m_current_last_address)
									{
										ExitFromAnyMode();
									}
									else
									{
										m_current_reading_state = eReadingStates.MEMBANK_READ;
										send_memory_read_command_103(m_current_reading_bank, m_current_reading_address);
									}
								}
								else if (result.IsAnswerFramingError())
								{
									// Without a valid address 0 the end of the bank is unknown, so
									// the error is recorded and the sequence stops.
									m_current_readout.Add(-1);
									ExitFromAnyMode();
								}
								else if (result.IsAnswerTimeout())
								{
									m_current_readout.Add(null);
									ExitFromAnyMode();
								}
								else
								{
									ExitFromAnyMode();
								}
								break;

							case eReadingStates.MEMBANK_READ:
								// Unlike the first read, a timeout or framing error here is
								// recorded (null or -1) and reading continues with the next
								// address. Any other result ends the mode.
								if ((result.IsAnswer()) || (result.IsAnswerTimeout()) || (result.IsAnswerFramingError()))
								{
									int? val = null;
									if (result.IsAnswer())
										val = (int) result.GetAnswer();
									else if (result.IsAnswerFramingError())
										val = -1;

									m_current_readout.Add(val);
									m_current_reading_address++;

									if (m_current_reading_address > m_current_last_address)
									{
										ExitFromAnyMode();
									}
									else
									{
										send_memory_read_command_103(m_current_reading_bank, m_current_reading_address);
									}
								}
								else
								{
									ExitFromAnyMode();
								}
								break;

							default:
								ExitFromAnyMode();
								break;
						}
						break;
				}

				// Runs for every ReadMemoryLocation answer, whether or not a sequence is active.
				// result_std is filled by reference but not used afterwards.
				var result_std = "";
				ReadMemoryBankValueTextBox.Text = ProbitBench.MediatorWrapper.cMediatorWrapper.PrintBackwardFrame(
					result,
					related_command.m_command,
					ref result_std,
					false
				);
			}
		}

		#endregion

		#region memory descriptions

		/// <summary>
		/// Returns a fixed label for a bank and address. Bank 0 and bank 1 have their own maps, and
		/// banks 2 to 255 share only addresses 0 to 2 and 255. Any other pair returns "". For
		/// example, bank 0 address 5 gives "GTIN byte 2", and bank 1 address 12 gives "OEM
		/// identification number byte 3".
		/// </summary>
		public static string GetDescriptionEd2(int bank, int address, bool name_free_locations)
		{
			switch (bank)
			{
				case 0:
					switch (address)
					{
						case 0:
							return "last accessible memory location";
						case 1:
							return "reserved";
						case 2:
							return "last accessible memory bank";
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
							return "GTIN byte " + (address - 3);
						case 9:
							return "firmware version (major)";
						case 10:
							return "firmware version (minor)";
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
							return "identification number byte " + (address - 11);
						case 19:
							return "hardware version (major)";
						case 20:
							return "hardware version (minor)";
						case 21:
							return "101 version number";
						case 22:
							return "102 version number";
						case 23:
							return "103 version number";
						case 24:
							return "number of logical control devices";
						case 25:
							return "number of logical control gears";
						case 26:
							return "index of logical control device";
						default:
							if ((address >= 27) && (address <= 127))
								return "reserved";
							// When name_free_locations is false, addresses 128 to 254 fall through
							// to the empty result.
							if ((address >= 128) && (address <= 254) && (name_free_locations))
								return "additional control device information";
							if (address == 255)
								return "reserved";
							break;
					}
					break;
				case 1:
					switch (address)
					{
						case 0:
							return "last accessible memory location";
						case 1:
							return "indicator byte";
						case 2:
							return "lock byte";
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
							return "OEM GTIN byte " + (address - 3);
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
							return "OEM identification number byte " + (address - 9);
						default:
							if ((address >= 17) && (address <= 254) && (name_free_locations))
								return "additional control device information";
							if (address == 255)
								return "reserved";
							break;
					}
					break;
				default:
					// A bank below 0 or above 255 gets no description at all.
					if ((bank >= 2) && (bank <= 255))
					{
						switch (address)
						{
							case 0:
								return "last accessible memory location";
							case 1:
								return "indicator byte";
							case 2:
								return "lock byte";
							default:
								if (address == 255)
									return "reserved";
								break;
						}
					}
					break;
			}

			return "";
		}

		#endregion

		#region GUI Elements

		/// <summary>
		/// These getters return the wrapper's nullable value. The Bank X handlers return early on
		/// null, while the write and read handlers pass it on unchanged.
		/// </summary>
		private int? GetCurrentAddress()
		{
			return m_dtr_mem_addr.Value;
		}

		private int? GetCurrentBank()
		{
			return m_dtr_mem_bank.Value;
		}

		private int? GetCurrentMemoryValue()
		{
			return m_dtr_mem_value.Value;
		}

		#endregion

		#region block UI timers (used in some cases when timeout is too long)

		private Timer m_block_ui_timer;

		/// <summary>
		/// A 5000 ms watchdog. It is started by EnterMode and restarted on every answer while a
		/// readout runs.
		/// </summary>
		private void InitBlockUITimer()
		{
			m_block_ui_timer = new Timer();
			m_block_ui_timer.Interval = 5000;
			m_block_ui_timer.Tick += BlockUITick;
		}

		private void BlockUITick(object sender, EventArgs e)
		{
			// Stopping first makes each expiry fire only once; the mode check skips the exit if
			// the sequence has already finished.
			StopBlockUITimer();

			if (m_current_mode != eMode.NONE)
			{
				ExitFromAnyMode();
			}
		}

		private void RetriggerBlockUITimer()
		{
			StopBlockUITimer();
			StartBlockUITimer();
		}

		private void StartBlockUITimer()
		{
			m_block_ui_timer.Start();
		}

		private void StopBlockUITimer()
		{
			m_block_ui_timer.Stop();
		}

		#endregion

		#region Events

		/// <summary>
		/// Also wired to DoubleClick, so a double click runs this handler too.
		/// </summary>
		private void WriteMemoryButton_Click(object sender, EventArgs e)
		{
			var address = GetCurrentAddress();
			var bank = GetCurrentBank();
			var value = GetCurrentMemoryValue();

			send_memory_write_command_103(bank, address, value);
		}

		private void ReadMemoryButton_Click(object sender, EventArgs e)
		{
			var address = GetCurrentAddress();
			var bank = GetCurrentBank();

			send_memory_read_command_103(bank, address);
		}

		/// <summary>
		/// Resetting the layout to NONE with an empty readout leaves an empty table with the plain
		/// "Address" header.
		/// </summary>
		private void ClearBankReadoutButton_Click(object sender, EventArgs e)
		{
			m_current_readout.Clear();
			m_current_readout_layout = eMode.NONE;
			UpdateMemoryBankReadoutTable();
		}

		private void Bank0ReadoutButton_Click(object sender, EventArgs e)
		{
			// EnterMode must come first, because the readout layout is copied from m_current_mode
			// on the next lines.
			EnterMode(eMode.MEMBANK0_READ);

			m_current_readout.Clear();
			m_current_readout_layout = m_current_mode;
			m_current_readout_bank = 0;

			m_current_reading_bank = m_current_readout_bank;
			m_current_reading_address = 0;
			// A placeholder until the first answer supplies the real last address.
			m_current_last_address = -1;

			send_memory_read_command_103(
				m_current_reading_bank,
				m_current_reading_address
				);
		}

		private void Bank1ReadoutButton_Click(object sender, EventArgs e)
		{
			EnterMode(eMode.MEMBANK1_READ);

			m_current_readout.Clear();
			m_current_readout_layout = m_current_mode;
			m_current_readout_bank = 1;

			m_current_reading_bank = m_current_readout_bank;
			m_current_reading_address = 0;
			m_current_last_address = -1;

			send_memory_read_command_103(
				m_current_reading_bank,
				m_current_reading_address
				);
		}

		private void BankXReadoutButton_Click(object sender, EventArgs e)
		{
			var bank = GetCurrentBank();

			// Returns before EnterMode, so an invalid bank entry does not disable the buttons.
			if (bank == null)
				return;

			EnterMode(eMode.MEMBANKX_READ);

			m_current_readout.Clear();
			m_current_readout_layout = m_current_mode;
			m_current_readout_bank = bank.Value;

			m_current_reading_bank = m_current_readout_bank;
			m_current_reading_address = 0;
			m_current_last_address = -1;

			send_memory_read_command_103(
				m_current_reading_bank,
				m_current_reading_address
				);
		}

		private void Bank0ResetButton_Click(object sender, EventArgs e)
		{
			send_memory_reset_command_103(0);
		}

		private void Bank1ResetButton_Click(object sender, EventArgs e)
		{
			send_memory_reset_command_103(1);
		}

		private void BankXResetButton_Click(object sender, EventArgs e)
		{
			var bank = GetCurrentBank();

			if (bank == null)
				return;

			send_memory_reset_command_103(bank);
		}

		#endregion

		#region Additional

		private readonly cInt32LimitedText m_dtr_mem_addr;
		private readonly cInt32LimitedText m_dtr_mem_bank;
		private readonly cInt32LimitedText m_dtr_mem_value;

		private eMode m_current_mode = eMode.NONE;
		/// <summary>
		/// Besides the current mode, the values are kept in m_current_readout_layout to choose row
		/// descriptions after the mode has ended.
		/// </summary>
		private enum eMode
		{
			NONE,
			MEMBANK0_READ,
			MEMBANK1_READ,
			MEMBANKX_READ
		}

		/// <summary>
		/// Tells AnswerCallback whether the next answer is address 0 (which holds the last address)
		/// or an ordinary location.
		/// </summary>
		private eReadingStates m_current_reading_state = eReadingStates.CHECK_LAST_ADDRESS;
		private enum eReadingStates
		{
			CHECK_LAST_ADDRESS,
			MEMBANK_READ,
		}

		/// <summary>
		/// Drive the running sequence. The next address is compared against m_current_last_address
		/// after each answer.
		/// </summary>
		private int m_current_reading_bank;
		private int m_current_reading_address;
		private int m_current_last_address;

		/// <summary>
		/// Describe what the table currently shows, and stay set after the mode exits, until Clear
		/// resets the layout.
		/// </summary>
		private eMode m_current_readout_layout;
		private int m_current_readout_bank;

		#endregion
	}
}
