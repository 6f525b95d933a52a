namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Generic
{
  partial class Generic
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
      this.TextBoxDTR1 = new System.Windows.Forms.TextBox();
      this.ButtonByteAddress = new SkinDesign.PelvoLia.Button.cButton();
      this.ButtonBankNumber = new SkinDesign.PelvoLia.Button.cButton();
      this.TextBoxDTR = new System.Windows.Forms.TextBox();
      this.TextBoxAnswerReadMemoryLocation = new System.Windows.Forms.TextBox();
      this.ButtonReadMemoryLocation = new SkinDesign.PelvoLia.Button.cButton();
      this.TextBoxAnswerChecksum = new System.Windows.Forms.TextBox();
      this.TextBoxAnswerLastByteAddress = new System.Windows.Forms.TextBox();
      this.ButtonChecksum = new SkinDesign.PelvoLia.Button.cButton();
      this.ButtonLastByteAddress = new SkinDesign.PelvoLia.Button.cButton();
      this.TextBoxAnswerLastBankNumber = new System.Windows.Forms.TextBox();
      this.ButtonLastBankNumber = new SkinDesign.PelvoLia.Button.cButton();
      this.ButtonLockByte = new SkinDesign.PelvoLia.Button.cButton();
      this.TextBoxAnswerLockByte = new System.Windows.Forms.TextBox();
      this.CheckBoxDTR1 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.CheckBoxDTR = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.TextBoxUnlock = new System.Windows.Forms.TextBox();
      this.TextBoxWriteMemoryLocation = new System.Windows.Forms.TextBox();
      this.ButtonEnableWriteMemory = new SkinDesign.PelvoLia.Button.cButton();
      this.TextBoxAnswerWriteMemoryLocation = new System.Windows.Forms.TextBox();
      this.ButtonWriteMemoryLocation = new SkinDesign.PelvoLia.Button.cButton();
      this.TextBoxAnswerUnlock = new System.Windows.Forms.TextBox();
      this.ButtonUnlock = new SkinDesign.PelvoLia.Button.cButton();
      this.ConnectLine1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.ConnectLine2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.CheckBoxEnableWriteMemory = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
      this.ConnectLine3 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
      this.SuspendLayout();
      // 
      // TextBoxDTR1
      // 
      this.TextBoxDTR1.Location = new System.Drawing.Point(24, 34);
      this.TextBoxDTR1.MaxLength = 3;
      this.TextBoxDTR1.Name = "TextBoxDTR1";
      this.TextBoxDTR1.Size = new System.Drawing.Size(37, 20);
      this.TextBoxDTR1.TabIndex = 130;
      this.TextBoxDTR1.Text = "255";
      this.TextBoxDTR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.TextBoxDTR1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDTR1_PreviewKeyDown);
      this.TextBoxDTR1.Leave += new System.EventHandler(this.TextBoxDTR1_Leave);
      // 
      // ButtonByteAddress
      // 
      this.ButtonByteAddress.ProgressAnimationRate = 4;
      this.ButtonByteAddress.BackColor = System.Drawing.Color.Transparent;
      this.ButtonByteAddress.Text = "DTR (Byte Address)";
      this.ButtonByteAddress.Location = new System.Drawing.Point(65, 4);
      this.ButtonByteAddress.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonByteAddress.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonByteAddress.Name = "ButtonByteAddress";
      this.ButtonByteAddress.Size = new System.Drawing.Size(140, 24);
      this.ButtonByteAddress.TabIndex = 129;
      this.ButtonByteAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonByteAddress.DoubleClick += new System.EventHandler(this.ButtonByteAddress_Click);
      this.ButtonByteAddress.Click += new System.EventHandler(this.ButtonByteAddress_Click);
      // 
      // ButtonBankNumber
      // 
      this.ButtonBankNumber.ProgressAnimationRate = 4;
      this.ButtonBankNumber.BackColor = System.Drawing.Color.Transparent;
      this.ButtonBankNumber.Text = "DTR1 (Bank Number)";
      this.ButtonBankNumber.Location = new System.Drawing.Point(65, 32);
      this.ButtonBankNumber.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonBankNumber.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonBankNumber.Name = "ButtonBankNumber";
      this.ButtonBankNumber.Size = new System.Drawing.Size(140, 24);
      this.ButtonBankNumber.TabIndex = 128;
      this.ButtonBankNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonBankNumber.DoubleClick += new System.EventHandler(this.ButtonBankNumber_Click);
      this.ButtonBankNumber.Click += new System.EventHandler(this.ButtonBankNumber_Click);
      // 
      // TextBoxDTR
      // 
      this.TextBoxDTR.Location = new System.Drawing.Point(24, 6);
      this.TextBoxDTR.MaxLength = 3;
      this.TextBoxDTR.Name = "TextBoxDTR";
      this.TextBoxDTR.Size = new System.Drawing.Size(37, 20);
      this.TextBoxDTR.TabIndex = 127;
      this.TextBoxDTR.Text = "255";
      this.TextBoxDTR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.TextBoxDTR.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDTR_PreviewKeyDown);
      this.TextBoxDTR.Leave += new System.EventHandler(this.TextBoxDTR_Leave);
      // 
      // TextBoxAnswerReadMemoryLocation
      // 
      this.TextBoxAnswerReadMemoryLocation.Location = new System.Drawing.Point(210, 183);
      this.TextBoxAnswerReadMemoryLocation.Name = "TextBoxAnswerReadMemoryLocation";
      this.TextBoxAnswerReadMemoryLocation.ReadOnly = true;
      this.TextBoxAnswerReadMemoryLocation.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerReadMemoryLocation.TabIndex = 126;
      this.TextBoxAnswerReadMemoryLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // ButtonReadMemoryLocation
      // 
      this.ButtonReadMemoryLocation.ProgressAnimationRate = 4;
      this.ButtonReadMemoryLocation.BackColor = System.Drawing.Color.Transparent;
      this.ButtonReadMemoryLocation.Text = "Read Memory Location";
      this.ButtonReadMemoryLocation.Location = new System.Drawing.Point(65, 181);
      this.ButtonReadMemoryLocation.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonReadMemoryLocation.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonReadMemoryLocation.Name = "ButtonReadMemoryLocation";
      this.ButtonReadMemoryLocation.Size = new System.Drawing.Size(140, 24);
      this.ButtonReadMemoryLocation.TabIndex = 125;
      this.ButtonReadMemoryLocation.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonReadMemoryLocation.DoubleClick += new System.EventHandler(this.ButtonReadMemoryLocation_Click);
      this.ButtonReadMemoryLocation.Click += new System.EventHandler(this.ButtonReadMemoryLocation_Click);
      // 
      // TextBoxAnswerChecksum
      // 
      this.TextBoxAnswerChecksum.Location = new System.Drawing.Point(210, 127);
      this.TextBoxAnswerChecksum.Name = "TextBoxAnswerChecksum";
      this.TextBoxAnswerChecksum.ReadOnly = true;
      this.TextBoxAnswerChecksum.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerChecksum.TabIndex = 124;
      this.TextBoxAnswerChecksum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // TextBoxAnswerLastByteAddress
      // 
      this.TextBoxAnswerLastByteAddress.Location = new System.Drawing.Point(210, 99);
      this.TextBoxAnswerLastByteAddress.Name = "TextBoxAnswerLastByteAddress";
      this.TextBoxAnswerLastByteAddress.ReadOnly = true;
      this.TextBoxAnswerLastByteAddress.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerLastByteAddress.TabIndex = 123;
      this.TextBoxAnswerLastByteAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // ButtonChecksum
      // 
      this.ButtonChecksum.ProgressAnimationRate = 4;
      this.ButtonChecksum.BackColor = System.Drawing.Color.Transparent;
      this.ButtonChecksum.Text = "Checksum";
      this.ButtonChecksum.Location = new System.Drawing.Point(65, 125);
      this.ButtonChecksum.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonChecksum.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonChecksum.Name = "ButtonChecksum";
      this.ButtonChecksum.Size = new System.Drawing.Size(140, 24);
      this.ButtonChecksum.TabIndex = 122;
      this.ButtonChecksum.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonChecksum.DoubleClick += new System.EventHandler(this.ButtonChecksum_Click);
      this.ButtonChecksum.Click += new System.EventHandler(this.ButtonChecksum_Click);
      // 
      // ButtonLastByteAddress
      // 
      this.ButtonLastByteAddress.ProgressAnimationRate = 4;
      this.ButtonLastByteAddress.BackColor = System.Drawing.Color.Transparent;
      this.ButtonLastByteAddress.Text = "Last Byte Address";
      this.ButtonLastByteAddress.Location = new System.Drawing.Point(65, 97);
      this.ButtonLastByteAddress.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonLastByteAddress.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonLastByteAddress.Name = "ButtonLastByteAddress";
      this.ButtonLastByteAddress.Size = new System.Drawing.Size(140, 24);
      this.ButtonLastByteAddress.TabIndex = 121;
      this.ButtonLastByteAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonLastByteAddress.DoubleClick += new System.EventHandler(this.ButtonLastByteAddress_Click);
      this.ButtonLastByteAddress.Click += new System.EventHandler(this.ButtonLastByteAddress_Click);
      // 
      // TextBoxAnswerLastBankNumber
      // 
      this.TextBoxAnswerLastBankNumber.Location = new System.Drawing.Point(210, 71);
      this.TextBoxAnswerLastBankNumber.Name = "TextBoxAnswerLastBankNumber";
      this.TextBoxAnswerLastBankNumber.ReadOnly = true;
      this.TextBoxAnswerLastBankNumber.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerLastBankNumber.TabIndex = 134;
      this.TextBoxAnswerLastBankNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // ButtonLastBankNumber
      // 
      this.ButtonLastBankNumber.ProgressAnimationRate = 4;
      this.ButtonLastBankNumber.BackColor = System.Drawing.Color.Transparent;
      this.ButtonLastBankNumber.Text = "Last Bank Number";
      this.ButtonLastBankNumber.Location = new System.Drawing.Point(65, 69);
      this.ButtonLastBankNumber.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonLastBankNumber.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonLastBankNumber.Name = "ButtonLastBankNumber";
      this.ButtonLastBankNumber.Size = new System.Drawing.Size(140, 24);
      this.ButtonLastBankNumber.TabIndex = 133;
      this.ButtonLastBankNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonLastBankNumber.DoubleClick += new System.EventHandler(this.ButtonLastBankNumber_Click);
      this.ButtonLastBankNumber.Click += new System.EventHandler(this.ButtonLastBankNumber_Click);
      // 
      // ButtonLockByte
      // 
      this.ButtonLockByte.ProgressAnimationRate = 4;
      this.ButtonLockByte.BackColor = System.Drawing.Color.Transparent;
      this.ButtonLockByte.Text = "Lock Byte";
      this.ButtonLockByte.Location = new System.Drawing.Point(65, 153);
      this.ButtonLockByte.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonLockByte.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonLockByte.Name = "ButtonLockByte";
      this.ButtonLockByte.Size = new System.Drawing.Size(140, 24);
      this.ButtonLockByte.TabIndex = 178;
      this.ButtonLockByte.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonLockByte.DoubleClick += new System.EventHandler(this.ButtonLockByte_Click);
      this.ButtonLockByte.Click += new System.EventHandler(this.ButtonLockByte_Click);
      // 
      // TextBoxAnswerLockByte
      // 
      this.TextBoxAnswerLockByte.Location = new System.Drawing.Point(210, 155);
      this.TextBoxAnswerLockByte.Name = "TextBoxAnswerLockByte";
      this.TextBoxAnswerLockByte.ReadOnly = true;
      this.TextBoxAnswerLockByte.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerLockByte.TabIndex = 177;
      this.TextBoxAnswerLockByte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // CheckBoxDTR1
      // 
      this.CheckBoxDTR1.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxDTR1.Location = new System.Drawing.Point(4, 36);
      this.CheckBoxDTR1.Margin = new System.Windows.Forms.Padding(2);
      this.CheckBoxDTR1.MinimumSize = new System.Drawing.Size(16, 16);
      this.CheckBoxDTR1.Name = "CheckBoxDTR1";
      this.CheckBoxDTR1.Size = new System.Drawing.Size(16, 16);
      this.CheckBoxDTR1.TabIndex = 180;
      this.CheckBoxDTR1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.CheckBoxDTR1.ValueChanged += new System.EventHandler(this.CheckBoxDTR1_ValueChanged);
      // 
      // CheckBoxDTR
      // 
      this.CheckBoxDTR.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxDTR.Location = new System.Drawing.Point(4, 8);
      this.CheckBoxDTR.Margin = new System.Windows.Forms.Padding(2);
      this.CheckBoxDTR.MinimumSize = new System.Drawing.Size(16, 16);
      this.CheckBoxDTR.Name = "CheckBoxDTR";
      this.CheckBoxDTR.Size = new System.Drawing.Size(16, 16);
      this.CheckBoxDTR.TabIndex = 179;
      this.CheckBoxDTR.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.CheckBoxDTR.ValueChanged += new System.EventHandler(this.CheckBoxDTR_ValueChanged);
      // 
      // TextBoxUnlock
      // 
      this.TextBoxUnlock.Enabled = false;
      this.TextBoxUnlock.Location = new System.Drawing.Point(19, 219);
      this.TextBoxUnlock.Name = "TextBoxUnlock";
      this.TextBoxUnlock.Size = new System.Drawing.Size(42, 20);
      this.TextBoxUnlock.TabIndex = 187;
      this.TextBoxUnlock.Text = "0x55";
      this.TextBoxUnlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // TextBoxWriteMemoryLocation
      // 
      this.TextBoxWriteMemoryLocation.Location = new System.Drawing.Point(19, 275);
      this.TextBoxWriteMemoryLocation.MaxLength = 3;
      this.TextBoxWriteMemoryLocation.Name = "TextBoxWriteMemoryLocation";
      this.TextBoxWriteMemoryLocation.Size = new System.Drawing.Size(42, 20);
      this.TextBoxWriteMemoryLocation.TabIndex = 186;
      this.TextBoxWriteMemoryLocation.Text = "255";
      this.TextBoxWriteMemoryLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.TextBoxWriteMemoryLocation.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxAnswerWriteMemory_PreviewKeyDown);
      this.TextBoxWriteMemoryLocation.Leave += new System.EventHandler(this.TextBoxAnswerWriteMemory_Leave);
      // 
      // ButtonEnableWriteMemory
      // 
      this.ButtonEnableWriteMemory.ProgressAnimationRate = 4;
      this.ButtonEnableWriteMemory.BackColor = System.Drawing.Color.Transparent;
      this.ButtonEnableWriteMemory.Text = "Enable Write Memory";
      this.ButtonEnableWriteMemory.Location = new System.Drawing.Point(65, 245);
      this.ButtonEnableWriteMemory.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonEnableWriteMemory.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonEnableWriteMemory.Name = "ButtonEnableWriteMemory";
      this.ButtonEnableWriteMemory.Size = new System.Drawing.Size(140, 24);
      this.ButtonEnableWriteMemory.TabIndex = 185;
      this.ButtonEnableWriteMemory.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonEnableWriteMemory.DoubleClick += new System.EventHandler(this.ButtonEnableWriteMemory_Click);
      this.ButtonEnableWriteMemory.Click += new System.EventHandler(this.ButtonEnableWriteMemory_Click);
      // 
      // TextBoxAnswerWriteMemoryLocation
      // 
      this.TextBoxAnswerWriteMemoryLocation.Location = new System.Drawing.Point(210, 275);
      this.TextBoxAnswerWriteMemoryLocation.Name = "TextBoxAnswerWriteMemoryLocation";
      this.TextBoxAnswerWriteMemoryLocation.ReadOnly = true;
      this.TextBoxAnswerWriteMemoryLocation.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerWriteMemoryLocation.TabIndex = 184;
      this.TextBoxAnswerWriteMemoryLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // ButtonWriteMemoryLocation
      // 
      this.ButtonWriteMemoryLocation.ProgressAnimationRate = 4;
      this.ButtonWriteMemoryLocation.BackColor = System.Drawing.Color.Transparent;
      this.ButtonWriteMemoryLocation.Text = "Write Memory Location";
      this.ButtonWriteMemoryLocation.Location = new System.Drawing.Point(65, 273);
      this.ButtonWriteMemoryLocation.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonWriteMemoryLocation.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonWriteMemoryLocation.Name = "ButtonWriteMemoryLocation";
      this.ButtonWriteMemoryLocation.Size = new System.Drawing.Size(140, 24);
      this.ButtonWriteMemoryLocation.TabIndex = 183;
      this.ButtonWriteMemoryLocation.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonWriteMemoryLocation.DoubleClick += new System.EventHandler(this.ButtonWriteMemoryLocation_Click);
      this.ButtonWriteMemoryLocation.Click += new System.EventHandler(this.ButtonWriteMemoryLocation_Click);
      // 
      // TextBoxAnswerUnlock
      // 
      this.TextBoxAnswerUnlock.Location = new System.Drawing.Point(210, 219);
      this.TextBoxAnswerUnlock.Name = "TextBoxAnswerUnlock";
      this.TextBoxAnswerUnlock.ReadOnly = true;
      this.TextBoxAnswerUnlock.Size = new System.Drawing.Size(42, 20);
      this.TextBoxAnswerUnlock.TabIndex = 182;
      this.TextBoxAnswerUnlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // ButtonUnlock
      // 
      this.ButtonUnlock.ProgressAnimationRate = 4;
      this.ButtonUnlock.BackColor = System.Drawing.Color.Transparent;
      this.ButtonUnlock.Text = "Unlock";
      this.ButtonUnlock.Location = new System.Drawing.Point(65, 217);
      this.ButtonUnlock.Margin = new System.Windows.Forms.Padding(2);
      this.ButtonUnlock.MinimumSize = new System.Drawing.Size(0, 24);
      this.ButtonUnlock.Name = "ButtonUnlock";
      this.ButtonUnlock.Size = new System.Drawing.Size(140, 24);
      this.ButtonUnlock.TabIndex = 181;
      this.ButtonUnlock.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.ButtonUnlock.DoubleClick += new System.EventHandler(this.ButtonUnlock_Click);
      this.ButtonUnlock.Click += new System.EventHandler(this.ButtonUnlock_Click);
      // 
      // ConnectLine1
      // 
      this.ConnectLine1.Location = new System.Drawing.Point(10, 54);
      this.ConnectLine1.Name = "ConnectLine1";
      this.ConnectLine1.Size = new System.Drawing.Size(5, 194);
      this.ConnectLine1.TabIndex = 188;
      this.ConnectLine1.TabStop = false;
      this.ConnectLine1.Visible = false;
      // 
      // ConnectLine2
      // 
      this.ConnectLine2.Location = new System.Drawing.Point(13, 186);
      this.ConnectLine2.Name = "ConnectLine2";
      this.ConnectLine2.Size = new System.Drawing.Size(40, 10);
      this.ConnectLine2.TabIndex = 189;
      this.ConnectLine2.TabStop = false;
      this.ConnectLine2.Visible = false;
      // 
      // CheckBoxEnableWriteMemory
      // 
      this.CheckBoxEnableWriteMemory.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxEnableWriteMemory.Location = new System.Drawing.Point(4, 249);
      this.CheckBoxEnableWriteMemory.Margin = new System.Windows.Forms.Padding(2);
      this.CheckBoxEnableWriteMemory.MinimumSize = new System.Drawing.Size(16, 16);
      this.CheckBoxEnableWriteMemory.Name = "CheckBoxEnableWriteMemory";
      this.CheckBoxEnableWriteMemory.Size = new System.Drawing.Size(16, 16);
      this.CheckBoxEnableWriteMemory.TabIndex = 190;
      this.CheckBoxEnableWriteMemory.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.CheckBoxEnableWriteMemory.ValueChanged += new System.EventHandler(this.CheckBoxEnableWriteMemory_ValueChanged);
      // 
      // ConnectLine3
      // 
      this.ConnectLine3.Location = new System.Drawing.Point(10, 263);
      this.ConnectLine3.Name = "ConnectLine3";
      this.ConnectLine3.Size = new System.Drawing.Size(5, 25);
      this.ConnectLine3.TabIndex = 191;
      this.ConnectLine3.TabStop = false;
      this.ConnectLine3.Visible = false;
      // 
      // Generic
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.CheckBoxEnableWriteMemory);
      this.Controls.Add(this.ConnectLine1);
      this.Controls.Add(this.TextBoxUnlock);
      this.Controls.Add(this.TextBoxWriteMemoryLocation);
      this.Controls.Add(this.ButtonEnableWriteMemory);
      this.Controls.Add(this.TextBoxAnswerWriteMemoryLocation);
      this.Controls.Add(this.ButtonWriteMemoryLocation);
      this.Controls.Add(this.TextBoxAnswerUnlock);
      this.Controls.Add(this.ButtonUnlock);
      this.Controls.Add(this.CheckBoxDTR1);
      this.Controls.Add(this.CheckBoxDTR);
      this.Controls.Add(this.ButtonLockByte);
      this.Controls.Add(this.TextBoxAnswerLockByte);
      this.Controls.Add(this.TextBoxAnswerLastBankNumber);
      this.Controls.Add(this.ButtonLastBankNumber);
      this.Controls.Add(this.TextBoxDTR1);
      this.Controls.Add(this.ButtonByteAddress);
      this.Controls.Add(this.ButtonBankNumber);
      this.Controls.Add(this.TextBoxDTR);
      this.Controls.Add(this.TextBoxAnswerReadMemoryLocation);
      this.Controls.Add(this.ButtonReadMemoryLocation);
      this.Controls.Add(this.TextBoxAnswerChecksum);
      this.Controls.Add(this.TextBoxAnswerLastByteAddress);
      this.Controls.Add(this.ButtonChecksum);
      this.Controls.Add(this.ButtonLastByteAddress);
      this.Controls.Add(this.ConnectLine2);
      this.Controls.Add(this.ConnectLine3);
      this.DoubleBuffered = true;
      this.Name = "Generic";
      this.Size = new System.Drawing.Size(256, 301);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox TextBoxDTR1;
    private SkinDesign.PelvoLia.Button.cButton ButtonByteAddress;
    private SkinDesign.PelvoLia.Button.cButton ButtonBankNumber;
    private System.Windows.Forms.TextBox TextBoxDTR;
    private System.Windows.Forms.TextBox TextBoxAnswerReadMemoryLocation;
    private SkinDesign.PelvoLia.Button.cButton ButtonReadMemoryLocation;
    private System.Windows.Forms.TextBox TextBoxAnswerChecksum;
    private System.Windows.Forms.TextBox TextBoxAnswerLastByteAddress;
    private SkinDesign.PelvoLia.Button.cButton ButtonChecksum;
    private SkinDesign.PelvoLia.Button.cButton ButtonLastByteAddress;
    private System.Windows.Forms.TextBox TextBoxAnswerLastBankNumber;
    private SkinDesign.PelvoLia.Button.cButton ButtonLastBankNumber;
    private SkinDesign.PelvoLia.Button.cButton ButtonLockByte;
    private System.Windows.Forms.TextBox TextBoxAnswerLockByte;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox CheckBoxDTR1;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox CheckBoxDTR;
    private System.Windows.Forms.TextBox TextBoxUnlock;
    private System.Windows.Forms.TextBox TextBoxWriteMemoryLocation;
    private SkinDesign.PelvoLia.Button.cButton ButtonEnableWriteMemory;
    private System.Windows.Forms.TextBox TextBoxAnswerWriteMemoryLocation;
    private SkinDesign.PelvoLia.Button.cButton ButtonWriteMemoryLocation;
    private System.Windows.Forms.TextBox TextBoxAnswerUnlock;
    private SkinDesign.PelvoLia.Button.cButton ButtonUnlock;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox ConnectLine1;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox ConnectLine2;
    private SkinDesign.PelvoLia.CheckBox.cCheckBox CheckBoxEnableWriteMemory;
    private SkinDesign.PelvoLia.GroupBox.cGroupBox ConnectLine3;

  }
}
