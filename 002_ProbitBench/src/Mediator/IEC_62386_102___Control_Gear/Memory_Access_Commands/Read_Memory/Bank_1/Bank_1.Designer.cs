namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_1
{
    partial class Bank_1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.TextBoxAnswerLastAddress = new System.Windows.Forms.TextBox();
            this.ButtonLockByte = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxAnswerLockByte = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerChecksum = new System.Windows.Forms.TextBox();
            this.ButtonChecksum = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonLastAddress = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxAnswerOEMSerial = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN6 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN5 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN4 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN3 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMSerial4 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMSerial3 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMSerial2 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN2 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerDevice = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMSerial1 = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerSubsystem = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerOEMGTIN1 = new System.Windows.Forms.TextBox();
            this.ButtonOEMSerial = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonSubsystem = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonOEMGTIN = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxAnswerLampType1 = new System.Windows.Forms.TextBox();
            this.ButtonLampType = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxAnswerLampType2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // TextBoxAnswerLastAddress
            // 
            this.TextBoxAnswerLastAddress.Location = new System.Drawing.Point(91, 7);
            this.TextBoxAnswerLastAddress.Name = "TextBoxAnswerLastAddress";
            this.TextBoxAnswerLastAddress.ReadOnly = true;
            this.TextBoxAnswerLastAddress.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerLastAddress.TabIndex = 177;
            this.TextBoxAnswerLastAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ButtonLockByte
            // 
            this.ButtonLockByte.ProgressAnimationRate = 4;
            this.ButtonLockByte.BackColor = System.Drawing.Color.Transparent;
            this.ButtonLockByte.Text = "Lock Byte";
            this.ButtonLockByte.Location = new System.Drawing.Point(4, 60);
            this.ButtonLockByte.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonLockByte.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonLockByte.Name = "ButtonLockByte";
            this.ButtonLockByte.Size = new System.Drawing.Size(82, 24);
            this.ButtonLockByte.TabIndex = 176;
            this.ButtonLockByte.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonLockByte.DoubleClick += new System.EventHandler(this.ButtonLockByte_Click);
            this.ButtonLockByte.Click += new System.EventHandler(this.ButtonLockByte_Click);
            // 
            // TextBoxAnswerLockByte
            // 
            this.TextBoxAnswerLockByte.Location = new System.Drawing.Point(91, 62);
            this.TextBoxAnswerLockByte.Name = "TextBoxAnswerLockByte";
            this.TextBoxAnswerLockByte.ReadOnly = true;
            this.TextBoxAnswerLockByte.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerLockByte.TabIndex = 175;
            this.TextBoxAnswerLockByte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerChecksum
            // 
            this.TextBoxAnswerChecksum.Location = new System.Drawing.Point(91, 34);
            this.TextBoxAnswerChecksum.Name = "TextBoxAnswerChecksum";
            this.TextBoxAnswerChecksum.ReadOnly = true;
            this.TextBoxAnswerChecksum.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerChecksum.TabIndex = 174;
            this.TextBoxAnswerChecksum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ButtonChecksum
            // 
            this.ButtonChecksum.ProgressAnimationRate = 4;
            this.ButtonChecksum.BackColor = System.Drawing.Color.Transparent;
            this.ButtonChecksum.Text = "Checksum";
            this.ButtonChecksum.Location = new System.Drawing.Point(4, 32);
            this.ButtonChecksum.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonChecksum.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonChecksum.Name = "ButtonChecksum";
            this.ButtonChecksum.Size = new System.Drawing.Size(82, 24);
            this.ButtonChecksum.TabIndex = 173;
            this.ButtonChecksum.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonChecksum.DoubleClick += new System.EventHandler(this.ButtonChecksum_Click);
            this.ButtonChecksum.Click += new System.EventHandler(this.ButtonChecksum_Click);
            // 
            // ButtonLastAddress
            // 
            this.ButtonLastAddress.ProgressAnimationRate = 4;
            this.ButtonLastAddress.BackColor = System.Drawing.Color.Transparent;
            this.ButtonLastAddress.Text = "Last Address";
            this.ButtonLastAddress.Location = new System.Drawing.Point(4, 4);
            this.ButtonLastAddress.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonLastAddress.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonLastAddress.Name = "ButtonLastAddress";
            this.ButtonLastAddress.Size = new System.Drawing.Size(82, 24);
            this.ButtonLastAddress.TabIndex = 172;
            this.ButtonLastAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonLastAddress.DoubleClick += new System.EventHandler(this.ButtonLastAddress_Click);
            this.ButtonLastAddress.Click += new System.EventHandler(this.ButtonLastAddress_Click);
            // 
            // TextBoxAnswerOEMSerial
            // 
            this.TextBoxAnswerOEMSerial.Location = new System.Drawing.Point(91, 220);
            this.TextBoxAnswerOEMSerial.Name = "TextBoxAnswerOEMSerial";
            this.TextBoxAnswerOEMSerial.ReadOnly = true;
            this.TextBoxAnswerOEMSerial.Size = new System.Drawing.Size(90, 20);
            this.TextBoxAnswerOEMSerial.TabIndex = 171;
            this.TextBoxAnswerOEMSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN
            // 
            this.TextBoxAnswerOEMGTIN.Location = new System.Drawing.Point(91, 142);
            this.TextBoxAnswerOEMGTIN.Name = "TextBoxAnswerOEMGTIN";
            this.TextBoxAnswerOEMGTIN.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN.Size = new System.Drawing.Size(138, 20);
            this.TextBoxAnswerOEMGTIN.TabIndex = 170;
            this.TextBoxAnswerOEMGTIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN6
            // 
            this.TextBoxAnswerOEMGTIN6.Location = new System.Drawing.Point(187, 116);
            this.TextBoxAnswerOEMGTIN6.Name = "TextBoxAnswerOEMGTIN6";
            this.TextBoxAnswerOEMGTIN6.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN6.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMGTIN6.TabIndex = 169;
            this.TextBoxAnswerOEMGTIN6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN5
            // 
            this.TextBoxAnswerOEMGTIN5.Location = new System.Drawing.Point(139, 116);
            this.TextBoxAnswerOEMGTIN5.Name = "TextBoxAnswerOEMGTIN5";
            this.TextBoxAnswerOEMGTIN5.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN5.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMGTIN5.TabIndex = 168;
            this.TextBoxAnswerOEMGTIN5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN4
            // 
            this.TextBoxAnswerOEMGTIN4.Location = new System.Drawing.Point(91, 116);
            this.TextBoxAnswerOEMGTIN4.Name = "TextBoxAnswerOEMGTIN4";
            this.TextBoxAnswerOEMGTIN4.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN4.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMGTIN4.TabIndex = 167;
            this.TextBoxAnswerOEMGTIN4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN3
            // 
            this.TextBoxAnswerOEMGTIN3.Location = new System.Drawing.Point(187, 90);
            this.TextBoxAnswerOEMGTIN3.Name = "TextBoxAnswerOEMGTIN3";
            this.TextBoxAnswerOEMGTIN3.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN3.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMGTIN3.TabIndex = 166;
            this.TextBoxAnswerOEMGTIN3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMSerial4
            // 
            this.TextBoxAnswerOEMSerial4.Location = new System.Drawing.Point(139, 194);
            this.TextBoxAnswerOEMSerial4.Name = "TextBoxAnswerOEMSerial4";
            this.TextBoxAnswerOEMSerial4.ReadOnly = true;
            this.TextBoxAnswerOEMSerial4.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMSerial4.TabIndex = 165;
            this.TextBoxAnswerOEMSerial4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMSerial3
            // 
            this.TextBoxAnswerOEMSerial3.Location = new System.Drawing.Point(91, 194);
            this.TextBoxAnswerOEMSerial3.Name = "TextBoxAnswerOEMSerial3";
            this.TextBoxAnswerOEMSerial3.ReadOnly = true;
            this.TextBoxAnswerOEMSerial3.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMSerial3.TabIndex = 164;
            this.TextBoxAnswerOEMSerial3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMSerial2
            // 
            this.TextBoxAnswerOEMSerial2.Location = new System.Drawing.Point(139, 168);
            this.TextBoxAnswerOEMSerial2.Name = "TextBoxAnswerOEMSerial2";
            this.TextBoxAnswerOEMSerial2.ReadOnly = true;
            this.TextBoxAnswerOEMSerial2.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMSerial2.TabIndex = 163;
            this.TextBoxAnswerOEMSerial2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN2
            // 
            this.TextBoxAnswerOEMGTIN2.Location = new System.Drawing.Point(139, 90);
            this.TextBoxAnswerOEMGTIN2.Name = "TextBoxAnswerOEMGTIN2";
            this.TextBoxAnswerOEMGTIN2.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN2.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMGTIN2.TabIndex = 162;
            this.TextBoxAnswerOEMGTIN2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerDevice
            // 
            this.TextBoxAnswerDevice.Location = new System.Drawing.Point(139, 247);
            this.TextBoxAnswerDevice.Name = "TextBoxAnswerDevice";
            this.TextBoxAnswerDevice.ReadOnly = true;
            this.TextBoxAnswerDevice.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerDevice.TabIndex = 161;
            this.TextBoxAnswerDevice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMSerial1
            // 
            this.TextBoxAnswerOEMSerial1.Location = new System.Drawing.Point(91, 168);
            this.TextBoxAnswerOEMSerial1.Name = "TextBoxAnswerOEMSerial1";
            this.TextBoxAnswerOEMSerial1.ReadOnly = true;
            this.TextBoxAnswerOEMSerial1.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMSerial1.TabIndex = 160;
            this.TextBoxAnswerOEMSerial1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerSubsystem
            // 
            this.TextBoxAnswerSubsystem.Location = new System.Drawing.Point(91, 247);
            this.TextBoxAnswerSubsystem.Name = "TextBoxAnswerSubsystem";
            this.TextBoxAnswerSubsystem.ReadOnly = true;
            this.TextBoxAnswerSubsystem.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerSubsystem.TabIndex = 159;
            this.TextBoxAnswerSubsystem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerOEMGTIN1
            // 
            this.TextBoxAnswerOEMGTIN1.Location = new System.Drawing.Point(91, 90);
            this.TextBoxAnswerOEMGTIN1.Name = "TextBoxAnswerOEMGTIN1";
            this.TextBoxAnswerOEMGTIN1.ReadOnly = true;
            this.TextBoxAnswerOEMGTIN1.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerOEMGTIN1.TabIndex = 158;
            this.TextBoxAnswerOEMGTIN1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ButtonOEMSerial
            // 
            this.ButtonOEMSerial.ProgressAnimationRate = 4;
            this.ButtonOEMSerial.BackColor = System.Drawing.Color.Transparent;
            this.ButtonOEMSerial.Text = "OEM Serial";
            this.ButtonOEMSerial.Location = new System.Drawing.Point(4, 166);
            this.ButtonOEMSerial.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonOEMSerial.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonOEMSerial.Name = "ButtonOEMSerial";
            this.ButtonOEMSerial.Size = new System.Drawing.Size(82, 24);
            this.ButtonOEMSerial.TabIndex = 157;
            this.ButtonOEMSerial.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonOEMSerial.DoubleClick += new System.EventHandler(this.ButtonOEMSerial_Click);
            this.ButtonOEMSerial.Click += new System.EventHandler(this.ButtonOEMSerial_Click);
            // 
            // ButtonSubsystem
            // 
            this.ButtonSubsystem.ProgressAnimationRate = 4;
            this.ButtonSubsystem.BackColor = System.Drawing.Color.Transparent;
            this.ButtonSubsystem.Text = "Dev./Subsys.";
            this.ButtonSubsystem.Location = new System.Drawing.Point(4, 245);
            this.ButtonSubsystem.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonSubsystem.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonSubsystem.Name = "ButtonSubsystem";
            this.ButtonSubsystem.Size = new System.Drawing.Size(82, 24);
            this.ButtonSubsystem.TabIndex = 156;
            this.ButtonSubsystem.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonSubsystem.DoubleClick += new System.EventHandler(this.ButtonSubsystem_Click);
            this.ButtonSubsystem.Click += new System.EventHandler(this.ButtonSubsystem_Click);
            // 
            // ButtonOEMGTIN
            // 
            this.ButtonOEMGTIN.ProgressAnimationRate = 4;
            this.ButtonOEMGTIN.BackColor = System.Drawing.Color.Transparent;
            this.ButtonOEMGTIN.Text = "OEM GTIN";
            this.ButtonOEMGTIN.Location = new System.Drawing.Point(4, 88);
            this.ButtonOEMGTIN.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonOEMGTIN.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonOEMGTIN.Name = "ButtonOEMGTIN";
            this.ButtonOEMGTIN.Size = new System.Drawing.Size(82, 24);
            this.ButtonOEMGTIN.TabIndex = 155;
            this.ButtonOEMGTIN.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonOEMGTIN.DoubleClick += new System.EventHandler(this.ButtonOEMGTIN_Click);
            this.ButtonOEMGTIN.Click += new System.EventHandler(this.ButtonOEMGTIN_Click);
            // 
            // TextBoxAnswerLampType1
            // 
            this.TextBoxAnswerLampType1.Location = new System.Drawing.Point(91, 275);
            this.TextBoxAnswerLampType1.Name = "TextBoxAnswerLampType1";
            this.TextBoxAnswerLampType1.ReadOnly = true;
            this.TextBoxAnswerLampType1.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerLampType1.TabIndex = 179;
            this.TextBoxAnswerLampType1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ButtonLampType
            // 
            this.ButtonLampType.ProgressAnimationRate = 4;
            this.ButtonLampType.BackColor = System.Drawing.Color.Transparent;
            this.ButtonLampType.Text = "Lamp Type";
            this.ButtonLampType.Location = new System.Drawing.Point(4, 273);
            this.ButtonLampType.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonLampType.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonLampType.Name = "ButtonLampType";
            this.ButtonLampType.Size = new System.Drawing.Size(82, 24);
            this.ButtonLampType.TabIndex = 178;
            this.ButtonLampType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonLampType.DoubleClick += new System.EventHandler(this.ButtonLampType_Click);
            this.ButtonLampType.Click += new System.EventHandler(this.ButtonLampType_Click);
            // 
            // TextBoxAnswerLampType2
            // 
            this.TextBoxAnswerLampType2.Location = new System.Drawing.Point(139, 275);
            this.TextBoxAnswerLampType2.Name = "TextBoxAnswerLampType2";
            this.TextBoxAnswerLampType2.ReadOnly = true;
            this.TextBoxAnswerLampType2.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerLampType2.TabIndex = 180;
            this.TextBoxAnswerLampType2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Bank_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxAnswerLampType2);
            this.Controls.Add(this.TextBoxAnswerLampType1);
            this.Controls.Add(this.ButtonLampType);
            this.Controls.Add(this.TextBoxAnswerLastAddress);
            this.Controls.Add(this.ButtonLockByte);
            this.Controls.Add(this.TextBoxAnswerLockByte);
            this.Controls.Add(this.TextBoxAnswerChecksum);
            this.Controls.Add(this.ButtonChecksum);
            this.Controls.Add(this.ButtonLastAddress);
            this.Controls.Add(this.TextBoxAnswerOEMSerial);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN6);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN5);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN4);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN3);
            this.Controls.Add(this.TextBoxAnswerOEMSerial4);
            this.Controls.Add(this.TextBoxAnswerOEMSerial3);
            this.Controls.Add(this.TextBoxAnswerOEMSerial2);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN2);
            this.Controls.Add(this.TextBoxAnswerDevice);
            this.Controls.Add(this.TextBoxAnswerOEMSerial1);
            this.Controls.Add(this.TextBoxAnswerSubsystem);
            this.Controls.Add(this.TextBoxAnswerOEMGTIN1);
            this.Controls.Add(this.ButtonOEMSerial);
            this.Controls.Add(this.ButtonSubsystem);
            this.Controls.Add(this.ButtonOEMGTIN);
            this.DoubleBuffered = true;
            this.Name = "Bank_1";
            this.Size = new System.Drawing.Size(256, 301);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TextBoxAnswerLastAddress;
        private SkinDesign.PelvoLia.Button.cButton ButtonLockByte;
        private System.Windows.Forms.TextBox TextBoxAnswerLockByte;
        private System.Windows.Forms.TextBox TextBoxAnswerChecksum;
        private SkinDesign.PelvoLia.Button.cButton ButtonChecksum;
        private SkinDesign.PelvoLia.Button.cButton ButtonLastAddress;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMSerial;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN6;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN5;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN4;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN3;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMSerial4;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMSerial3;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMSerial2;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN2;
        private System.Windows.Forms.TextBox TextBoxAnswerDevice;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMSerial1;
        private System.Windows.Forms.TextBox TextBoxAnswerSubsystem;
        private System.Windows.Forms.TextBox TextBoxAnswerOEMGTIN1;
        private SkinDesign.PelvoLia.Button.cButton ButtonOEMSerial;
        private SkinDesign.PelvoLia.Button.cButton ButtonSubsystem;
        private SkinDesign.PelvoLia.Button.cButton ButtonOEMGTIN;
        private System.Windows.Forms.TextBox TextBoxAnswerLampType1;
        private SkinDesign.PelvoLia.Button.cButton ButtonLampType;
        private System.Windows.Forms.TextBox TextBoxAnswerLampType2;
    }
}
