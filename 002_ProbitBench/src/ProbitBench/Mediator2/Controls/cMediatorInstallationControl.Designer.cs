namespace ProbitBench.Mediator2.Controls
{
	partial class cMediatorInstallationControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.TextBoxAnswerNumberDevices = new PelvoLia.MediatorTextBox.cMediatorTextBox();
			this.AddressNewDevicesBtn = new SkinDesign.PelvoLia.Button.cButton();
			this.ClearAllShortAddressesBtn = new SkinDesign.PelvoLia.Button.cButton();
			this.DetectNumDevicesBtn = new SkinDesign.PelvoLia.Button.cButton();
			this.SuspendLayout();
			this.TextBoxAnswerNumberDevices.Location = new System.Drawing.Point(304, 4);
			this.TextBoxAnswerNumberDevices.Margin = new System.Windows.Forms.Padding(2);
			this.TextBoxAnswerNumberDevices.Name = "TextBoxAnswerNumberDevices";
			this.TextBoxAnswerNumberDevices.ReadOnly = true;
			this.TextBoxAnswerNumberDevices.Size = new System.Drawing.Size(96, 20);
			this.TextBoxAnswerNumberDevices.TabIndex = 1;
			this.TextBoxAnswerNumberDevices.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TextBoxAnswerNumberDevices.UseAnimation = true;
			this.AddressNewDevicesBtn.BackColor = System.Drawing.Color.Transparent;
			this.AddressNewDevicesBtn.ButtonText = "Assign addresses (unaddressed only)";
			this.AddressNewDevicesBtn.Clickable = true;
			this.AddressNewDevicesBtn.EnableHoverAnimation = false;
			this.AddressNewDevicesBtn.EnableMouseButtonActionByKey = true;
			this.AddressNewDevicesBtn.FontSizeScale = 1F;
			this.AddressNewDevicesBtn.HoverAnimationRate = 30;
			this.AddressNewDevicesBtn.IsVirtualDisabled = false;
			this.AddressNewDevicesBtn.Location = new System.Drawing.Point(4, 60);
			this.AddressNewDevicesBtn.Margin = new System.Windows.Forms.Padding(2);
			this.AddressNewDevicesBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.AddressNewDevicesBtn.Name = "AddressNewDevicesBtn";
			this.AddressNewDevicesBtn.ProgressAnimationRate = 4;
			this.AddressNewDevicesBtn.ShowFocus = true;
			this.AddressNewDevicesBtn.ShowProgressAnimation = false;
			this.AddressNewDevicesBtn.ShowProgressAnimationVertical = false;
			this.AddressNewDevicesBtn.Size = new System.Drawing.Size(296, 24);
			this.AddressNewDevicesBtn.TabIndex = 3;
			this.AddressNewDevicesBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.AddressNewDevicesBtn.Click += new System.EventHandler(this.AssignShortAddressesBtn_Click);
			this.AddressNewDevicesBtn.DoubleClick += new System.EventHandler(this.AssignShortAddressesBtn_Click);
			this.ClearAllShortAddressesBtn.BackColor = System.Drawing.Color.Transparent;
			this.ClearAllShortAddressesBtn.ButtonText = "Unassign all addresses";
			this.ClearAllShortAddressesBtn.Clickable = true;
			this.ClearAllShortAddressesBtn.EnableHoverAnimation = false;
			this.ClearAllShortAddressesBtn.EnableMouseButtonActionByKey = true;
			this.ClearAllShortAddressesBtn.FontSizeScale = 1F;
			this.ClearAllShortAddressesBtn.HoverAnimationRate = 30;
			this.ClearAllShortAddressesBtn.IsVirtualDisabled = false;
			this.ClearAllShortAddressesBtn.Location = new System.Drawing.Point(4, 32);
			this.ClearAllShortAddressesBtn.Margin = new System.Windows.Forms.Padding(2);
			this.ClearAllShortAddressesBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.ClearAllShortAddressesBtn.Name = "ClearAllShortAddressesBtn";
			this.ClearAllShortAddressesBtn.ProgressAnimationRate = 4;
			this.ClearAllShortAddressesBtn.ShowFocus = true;
			this.ClearAllShortAddressesBtn.ShowProgressAnimation = false;
			this.ClearAllShortAddressesBtn.ShowProgressAnimationVertical = false;
			this.ClearAllShortAddressesBtn.Size = new System.Drawing.Size(296, 24);
			this.ClearAllShortAddressesBtn.TabIndex = 2;
			this.ClearAllShortAddressesBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ClearAllShortAddressesBtn.Click += new System.EventHandler(this.ClearAllShortAddressesBtn_Click);
			this.ClearAllShortAddressesBtn.DoubleClick += new System.EventHandler(this.ClearAllShortAddressesBtn_Click);
			this.DetectNumDevicesBtn.BackColor = System.Drawing.Color.Transparent;
			this.DetectNumDevicesBtn.ButtonText = "Detect number of assigned addresses";
			this.DetectNumDevicesBtn.Clickable = true;
			this.DetectNumDevicesBtn.EnableHoverAnimation = false;
			this.DetectNumDevicesBtn.EnableMouseButtonActionByKey = true;
			this.DetectNumDevicesBtn.FontSizeScale = 1F;
			this.DetectNumDevicesBtn.HoverAnimationRate = 30;
			this.DetectNumDevicesBtn.IsVirtualDisabled = false;
			this.DetectNumDevicesBtn.Location = new System.Drawing.Point(4, 4);
			this.DetectNumDevicesBtn.Margin = new System.Windows.Forms.Padding(2);
			this.DetectNumDevicesBtn.MinimumSize = new System.Drawing.Size(0, 24);
			this.DetectNumDevicesBtn.Name = "DetectNumDevicesBtn";
			this.DetectNumDevicesBtn.ProgressAnimationRate = 4;
			this.DetectNumDevicesBtn.ShowFocus = true;
			this.DetectNumDevicesBtn.ShowProgressAnimation = false;
			this.DetectNumDevicesBtn.ShowProgressAnimationVertical = false;
			this.DetectNumDevicesBtn.Size = new System.Drawing.Size(296, 24);
			this.DetectNumDevicesBtn.TabIndex = 0;
			this.DetectNumDevicesBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.DetectNumDevicesBtn.Click += new System.EventHandler(this.DetectNumDevicesBtn_Click);
			this.DetectNumDevicesBtn.DoubleClick += new System.EventHandler(this.DetectNumDevicesBtn_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.TextBoxAnswerNumberDevices);
			this.Controls.Add(this.AddressNewDevicesBtn);
			this.Controls.Add(this.ClearAllShortAddressesBtn);
			this.Controls.Add(this.DetectNumDevicesBtn);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "cMediatorInstallationControl";
			this.Size = new System.Drawing.Size(404, 88);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxAnswerNumberDevices;
        private SkinDesign.PelvoLia.Button.cButton DetectNumDevicesBtn;
        private SkinDesign.PelvoLia.Button.cButton ClearAllShortAddressesBtn;
        private SkinDesign.PelvoLia.Button.cButton AddressNewDevicesBtn;
	}
}
