namespace ProbitBench.Mediator2.Controls {
	partial class cMediatorMemBankControl {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            this.Bank0ReadoutButton = new SkinDesign.PelvoLia.Button.cButton();
            this.Bank1ReadoutButton = new SkinDesign.PelvoLia.Button.cButton();
            this.BankXReadoutButton = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxMemoryValue = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxAddress = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxBank = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.WriteMemoryButton = new SkinDesign.PelvoLia.Button.cButton();
            this.ReadMemoryButton = new SkinDesign.PelvoLia.Button.cButton();
            this.ReadMemoryBankValueTextBox = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.ClearBankReadoutButton = new SkinDesign.PelvoLia.Button.cButton();
            this.MemoryBankReadOutTable = new PelvoLia.StringTable2.cStringTable2();
            this.BankXResetButton = new SkinDesign.PelvoLia.Button.cButton();
            this.Bank1ResetButton = new SkinDesign.PelvoLia.Button.cButton();
            this.Bank0ResetButton = new SkinDesign.PelvoLia.Button.cButton();
            this.BankGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.AddressGroup = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.BankGroup.SuspendLayout();
            this.AddressGroup.SuspendLayout();
            this.SuspendLayout();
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
            this.Bank0ReadoutButton.Margin = new System.Windows.Forms.Padding(2);
            this.Bank0ReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.Bank0ReadoutButton.Name = "Bank0ReadoutButton";
            this.Bank0ReadoutButton.ProgressAnimationRate = 4;
            this.Bank0ReadoutButton.ShowFocus = true;
            this.Bank0ReadoutButton.ShowProgressAnimation = false;
            this.Bank0ReadoutButton.ShowProgressAnimationVertical = false;
            this.Bank0ReadoutButton.Size = new System.Drawing.Size(96, 24);
            this.Bank0ReadoutButton.TabIndex = 0;
            this.Bank0ReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bank0ReadoutButton.TextMargin = 4;
            this.Bank0ReadoutButton.TextXOffset = 0;
            this.Bank0ReadoutButton.TextYOffset = 0;
            this.Bank0ReadoutButton.Click += new System.EventHandler(this.Bank0ReadoutButton_Click);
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
            this.Bank1ReadoutButton.Margin = new System.Windows.Forms.Padding(2);
            this.Bank1ReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.Bank1ReadoutButton.Name = "Bank1ReadoutButton";
            this.Bank1ReadoutButton.ProgressAnimationRate = 4;
            this.Bank1ReadoutButton.ShowFocus = true;
            this.Bank1ReadoutButton.ShowProgressAnimation = false;
            this.Bank1ReadoutButton.ShowProgressAnimationVertical = false;
            this.Bank1ReadoutButton.Size = new System.Drawing.Size(96, 24);
            this.Bank1ReadoutButton.TabIndex = 1;
            this.Bank1ReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bank1ReadoutButton.TextMargin = 4;
            this.Bank1ReadoutButton.TextXOffset = 0;
            this.Bank1ReadoutButton.TextYOffset = 0;
            this.Bank1ReadoutButton.Click += new System.EventHandler(this.Bank1ReadoutButton_Click);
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
            this.BankXReadoutButton.Margin = new System.Windows.Forms.Padding(2);
            this.BankXReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.BankXReadoutButton.Name = "BankXReadoutButton";
            this.BankXReadoutButton.ProgressAnimationRate = 4;
            this.BankXReadoutButton.ShowFocus = true;
            this.BankXReadoutButton.ShowProgressAnimation = false;
            this.BankXReadoutButton.ShowProgressAnimationVertical = false;
            this.BankXReadoutButton.Size = new System.Drawing.Size(96, 24);
            this.BankXReadoutButton.TabIndex = 2;
            this.BankXReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.BankXReadoutButton.TextMargin = 4;
            this.BankXReadoutButton.TextXOffset = 0;
            this.BankXReadoutButton.TextYOffset = 0;
            this.BankXReadoutButton.Click += new System.EventHandler(this.BankXReadoutButton_Click);
            // 
            // TextBoxMemoryValue
            // 
            this.TextBoxMemoryValue.Location = new System.Drawing.Point(337, 60);
            this.TextBoxMemoryValue.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxMemoryValue.MaxLength = 3;
            this.TextBoxMemoryValue.Name = "TextBoxMemoryValue";
            this.TextBoxMemoryValue.Size = new System.Drawing.Size(63, 20);
            this.TextBoxMemoryValue.TabIndex = 10;
            this.TextBoxMemoryValue.Text = "255";
            this.TextBoxMemoryValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxMemoryValue.UseAnimation = false;
            // 
            // TextBoxAddress
            // 
            this.TextBoxAddress.Location = new System.Drawing.Point(0, 18);
            this.TextBoxAddress.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxAddress.MaxLength = 3;
            this.TextBoxAddress.Name = "TextBoxAddress";
            this.TextBoxAddress.Size = new System.Drawing.Size(63, 20);
            this.TextBoxAddress.TabIndex = 0;
            this.TextBoxAddress.Text = "0";
            this.TextBoxAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxAddress.UseAnimation = false;
            // 
            // TextBoxBank
            // 
            this.TextBoxBank.Location = new System.Drawing.Point(0, 18);
            this.TextBoxBank.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxBank.MaxLength = 3;
            this.TextBoxBank.Name = "TextBoxBank";
            this.TextBoxBank.Size = new System.Drawing.Size(63, 20);
            this.TextBoxBank.TabIndex = 0;
            this.TextBoxBank.Text = "0";
            this.TextBoxBank.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxBank.UseAnimation = false;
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
            this.WriteMemoryButton.Margin = new System.Windows.Forms.Padding(2);
            this.WriteMemoryButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.WriteMemoryButton.Name = "WriteMemoryButton";
            this.WriteMemoryButton.ProgressAnimationRate = 4;
            this.WriteMemoryButton.ShowFocus = true;
            this.WriteMemoryButton.ShowProgressAnimation = false;
            this.WriteMemoryButton.ShowProgressAnimationVertical = false;
            this.WriteMemoryButton.Size = new System.Drawing.Size(63, 24);
            this.WriteMemoryButton.TabIndex = 9;
            this.WriteMemoryButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.WriteMemoryButton.TextMargin = 4;
            this.WriteMemoryButton.TextXOffset = 0;
            this.WriteMemoryButton.TextYOffset = 0;
            this.WriteMemoryButton.Click += new System.EventHandler(this.WriteMemoryButton_Click);
            this.WriteMemoryButton.DoubleClick += new System.EventHandler(this.WriteMemoryButton_Click);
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
            this.ReadMemoryButton.Margin = new System.Windows.Forms.Padding(2);
            this.ReadMemoryButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.ReadMemoryButton.Name = "ReadMemoryButton";
            this.ReadMemoryButton.ProgressAnimationRate = 4;
            this.ReadMemoryButton.ShowFocus = true;
            this.ReadMemoryButton.ShowProgressAnimation = false;
            this.ReadMemoryButton.ShowProgressAnimationVertical = false;
            this.ReadMemoryButton.Size = new System.Drawing.Size(63, 24);
            this.ReadMemoryButton.TabIndex = 11;
            this.ReadMemoryButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ReadMemoryButton.TextMargin = 4;
            this.ReadMemoryButton.TextXOffset = 0;
            this.ReadMemoryButton.TextYOffset = 0;
            this.ReadMemoryButton.Click += new System.EventHandler(this.ReadMemoryButton_Click);
            // 
            // ReadMemoryBankValueTextBox
            // 
            this.ReadMemoryBankValueTextBox.Location = new System.Drawing.Point(337, 88);
            this.ReadMemoryBankValueTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.ReadMemoryBankValueTextBox.Name = "ReadMemoryBankValueTextBox";
            this.ReadMemoryBankValueTextBox.ReadOnly = true;
            this.ReadMemoryBankValueTextBox.Size = new System.Drawing.Size(63, 20);
            this.ReadMemoryBankValueTextBox.TabIndex = 12;
            this.ReadMemoryBankValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ReadMemoryBankValueTextBox.UseAnimation = true;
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
            this.ClearBankReadoutButton.Margin = new System.Windows.Forms.Padding(2);
            this.ClearBankReadoutButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearBankReadoutButton.Name = "ClearBankReadoutButton";
            this.ClearBankReadoutButton.ProgressAnimationRate = 4;
            this.ClearBankReadoutButton.ShowFocus = true;
            this.ClearBankReadoutButton.ShowProgressAnimation = false;
            this.ClearBankReadoutButton.ShowProgressAnimationVertical = false;
            this.ClearBankReadoutButton.Size = new System.Drawing.Size(196, 24);
            this.ClearBankReadoutButton.TabIndex = 3;
            this.ClearBankReadoutButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClearBankReadoutButton.TextMargin = 4;
            this.ClearBankReadoutButton.TextXOffset = 0;
            this.ClearBankReadoutButton.TextYOffset = 0;
            this.ClearBankReadoutButton.Click += new System.EventHandler(this.ClearBankReadoutButton_Click);
            this.ClearBankReadoutButton.DoubleClick += new System.EventHandler(this.ClearBankReadoutButton_Click);
            // 
            // MemoryBankReadOutTable
            // 
            this.MemoryBankReadOutTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.MemoryBankReadOutTable.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.MemoryBankReadOutTable.CausesValidation = false;
            this.MemoryBankReadOutTable.Location = new System.Drawing.Point(4, 116);
            this.MemoryBankReadOutTable.Margin = new System.Windows.Forms.Padding(2);
            this.MemoryBankReadOutTable.MinimumSize = new System.Drawing.Size(45, 38);
            this.MemoryBankReadOutTable.Name = "MemoryBankReadOutTable";
            this.MemoryBankReadOutTable.FontScale = 1F;
            this.MemoryBankReadOutTable.SelectedRowColor = System.Drawing.SystemColors.ActiveCaption;
            this.MemoryBankReadOutTable.SelectedRowTextColor = System.Drawing.Color.White;
            this.MemoryBankReadOutTable.Size = new System.Drawing.Size(396, 390);
            this.MemoryBankReadOutTable.TabIndex = 13;
            this.MemoryBankReadOutTable.UpdateLimiterDuration = 100;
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
            this.BankXResetButton.Margin = new System.Windows.Forms.Padding(2);
            this.BankXResetButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.BankXResetButton.Name = "BankXResetButton";
            this.BankXResetButton.ProgressAnimationRate = 4;
            this.BankXResetButton.ShowFocus = true;
            this.BankXResetButton.ShowProgressAnimation = false;
            this.BankXResetButton.ShowProgressAnimationVertical = false;
            this.BankXResetButton.Size = new System.Drawing.Size(96, 24);
            this.BankXResetButton.TabIndex = 6;
            this.BankXResetButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.BankXResetButton.TextMargin = 4;
            this.BankXResetButton.TextXOffset = 0;
            this.BankXResetButton.TextYOffset = 0;
            this.BankXResetButton.Click += new System.EventHandler(this.BankXResetButton_Click);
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
            this.Bank1ResetButton.Margin = new System.Windows.Forms.Padding(2);
            this.Bank1ResetButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.Bank1ResetButton.Name = "Bank1ResetButton";
            this.Bank1ResetButton.ProgressAnimationRate = 4;
            this.Bank1ResetButton.ShowFocus = true;
            this.Bank1ResetButton.ShowProgressAnimation = false;
            this.Bank1ResetButton.ShowProgressAnimationVertical = false;
            this.Bank1ResetButton.Size = new System.Drawing.Size(96, 24);
            this.Bank1ResetButton.TabIndex = 5;
            this.Bank1ResetButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bank1ResetButton.TextMargin = 4;
            this.Bank1ResetButton.TextXOffset = 0;
            this.Bank1ResetButton.TextYOffset = 0;
            this.Bank1ResetButton.Click += new System.EventHandler(this.Bank1ResetButton_Click);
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
            this.Bank0ResetButton.Margin = new System.Windows.Forms.Padding(2);
            this.Bank0ResetButton.MinimumSize = new System.Drawing.Size(0, 24);
            this.Bank0ResetButton.Name = "Bank0ResetButton";
            this.Bank0ResetButton.ProgressAnimationRate = 4;
            this.Bank0ResetButton.ShowFocus = true;
            this.Bank0ResetButton.ShowProgressAnimation = false;
            this.Bank0ResetButton.ShowProgressAnimationVertical = false;
            this.Bank0ResetButton.Size = new System.Drawing.Size(96, 24);
            this.Bank0ResetButton.TabIndex = 4;
            this.Bank0ResetButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bank0ResetButton.TextMargin = 4;
            this.Bank0ResetButton.TextXOffset = 0;
            this.Bank0ResetButton.TextYOffset = 0;
            this.Bank0ResetButton.Click += new System.EventHandler(this.Bank0ResetButton_Click);
            // 
            // BankGroup
            // 
            this.BankGroup.ClipBoxLength = 7;
            this.BankGroup.Controls.Add(this.TextBoxBank);
            this.BankGroup.FullBoxDrawing = false;
            this.BankGroup.Location = new System.Drawing.Point(270, 4);
            this.BankGroup.Margin = new System.Windows.Forms.Padding(2);
            this.BankGroup.MinimumSize = new System.Drawing.Size(16, 8);
            this.BankGroup.Name = "BankGroup";
            this.BankGroup.Size = new System.Drawing.Size(63, 42);
            this.BankGroup.TabIndex = 7;
            this.BankGroup.TabStop = false;
            this.BankGroup.Text = "Bank";
            this.BankGroup.TitleMiddlePosition = true;
            this.BankGroup.TitleVerticalOffset = 0;
            // 
            // AddressGroup
            // 
            this.AddressGroup.ClipBoxLength = 7;
            this.AddressGroup.Controls.Add(this.TextBoxAddress);
            this.AddressGroup.FullBoxDrawing = false;
            this.AddressGroup.Location = new System.Drawing.Point(337, 4);
            this.AddressGroup.Margin = new System.Windows.Forms.Padding(2);
            this.AddressGroup.MinimumSize = new System.Drawing.Size(16, 8);
            this.AddressGroup.Name = "AddressGroup";
            this.AddressGroup.Size = new System.Drawing.Size(63, 42);
            this.AddressGroup.TabIndex = 8;
            this.AddressGroup.TabStop = false;
            this.AddressGroup.Text = "Address";
            this.AddressGroup.TitleMiddlePosition = true;
            this.AddressGroup.TitleVerticalOffset = 0;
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
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediatorMemBankControl";
            this.Size = new System.Drawing.Size(404, 508);
            this.BankGroup.ResumeLayout(false);
            this.BankGroup.PerformLayout();
            this.AddressGroup.ResumeLayout(false);
            this.AddressGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private SkinDesign.PelvoLia.Button.cButton Bank0ReadoutButton;
        private SkinDesign.PelvoLia.Button.cButton Bank1ReadoutButton;
        private SkinDesign.PelvoLia.Button.cButton BankXReadoutButton;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxMemoryValue;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxAddress;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxBank;
        private SkinDesign.PelvoLia.Button.cButton WriteMemoryButton;
        private SkinDesign.PelvoLia.Button.cButton ReadMemoryButton;
        private PelvoLia.MediatorTextBox.cMediatorTextBox ReadMemoryBankValueTextBox;
        private SkinDesign.PelvoLia.Button.cButton ClearBankReadoutButton;
        private PelvoLia.StringTable2.cStringTable2 MemoryBankReadOutTable;
        private SkinDesign.PelvoLia.Button.cButton BankXResetButton;
        private SkinDesign.PelvoLia.Button.cButton Bank1ResetButton;
        private SkinDesign.PelvoLia.Button.cButton Bank0ResetButton;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox BankGroup;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox AddressGroup;

	}
}
