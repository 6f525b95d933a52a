namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Configuration
{
    partial class Configuration
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBoxAnswerVersionNumber = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerDeviceType = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerMinLevel = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerMaxLevel = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerPhysicalMinimum = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerFadeTime = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerSystemFailureLevel = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerPowerOnLevel = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerMissingShortAddress = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerRandomAddressL = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerRandomAddressM = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerRandomAddressH = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerRandomAddress = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerExtendedVersionNumber = new System.Windows.Forms.TextBox();
            this.TextBoxEnableDeviceTypeExtendedVersionNumber = new System.Windows.Forms.TextBox();
            this.TextBoxAnswerFadeRate = new System.Windows.Forms.TextBox();
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.ButtonExtendedVersionNumber = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonRandomAddress = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonRandomAddressL = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonRandomAddressM = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonRandomAddressH = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonFadeTimeFadeRate = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonSystemFailureLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonPowerOnLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.ButonMinLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonMaxLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonPhysicalMinimumLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonDeviceType = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonVersionNumber = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonMissingShortAddress = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // TextBoxAnswerVersionNumber
            // 
            this.TextBoxAnswerVersionNumber.Location = new System.Drawing.Point(306, 146);
            this.TextBoxAnswerVersionNumber.Name = "TextBoxAnswerVersionNumber";
            this.TextBoxAnswerVersionNumber.ReadOnly = true;
            this.TextBoxAnswerVersionNumber.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerVersionNumber.TabIndex = 138;
            this.TextBoxAnswerVersionNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerDeviceType
            // 
            this.TextBoxAnswerDeviceType.Location = new System.Drawing.Point(306, 174);
            this.TextBoxAnswerDeviceType.Name = "TextBoxAnswerDeviceType";
            this.TextBoxAnswerDeviceType.ReadOnly = true;
            this.TextBoxAnswerDeviceType.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerDeviceType.TabIndex = 139;
            this.TextBoxAnswerDeviceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerMinLevel
            // 
            this.TextBoxAnswerMinLevel.Location = new System.Drawing.Point(121, 62);
            this.TextBoxAnswerMinLevel.Name = "TextBoxAnswerMinLevel";
            this.TextBoxAnswerMinLevel.ReadOnly = true;
            this.TextBoxAnswerMinLevel.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerMinLevel.TabIndex = 141;
            this.TextBoxAnswerMinLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerMaxLevel
            // 
            this.TextBoxAnswerMaxLevel.Location = new System.Drawing.Point(121, 34);
            this.TextBoxAnswerMaxLevel.Name = "TextBoxAnswerMaxLevel";
            this.TextBoxAnswerMaxLevel.ReadOnly = true;
            this.TextBoxAnswerMaxLevel.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerMaxLevel.TabIndex = 140;
            this.TextBoxAnswerMaxLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerPhysicalMinimum
            // 
            this.TextBoxAnswerPhysicalMinimum.Location = new System.Drawing.Point(121, 6);
            this.TextBoxAnswerPhysicalMinimum.Name = "TextBoxAnswerPhysicalMinimum";
            this.TextBoxAnswerPhysicalMinimum.ReadOnly = true;
            this.TextBoxAnswerPhysicalMinimum.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerPhysicalMinimum.TabIndex = 145;
            this.TextBoxAnswerPhysicalMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerFadeTime
            // 
            this.TextBoxAnswerFadeTime.Location = new System.Drawing.Point(121, 146);
            this.TextBoxAnswerFadeTime.Name = "TextBoxAnswerFadeTime";
            this.TextBoxAnswerFadeTime.ReadOnly = true;
            this.TextBoxAnswerFadeTime.Size = new System.Drawing.Size(62, 20);
            this.TextBoxAnswerFadeTime.TabIndex = 144;
            this.TextBoxAnswerFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerSystemFailureLevel
            // 
            this.TextBoxAnswerSystemFailureLevel.Location = new System.Drawing.Point(121, 118);
            this.TextBoxAnswerSystemFailureLevel.Name = "TextBoxAnswerSystemFailureLevel";
            this.TextBoxAnswerSystemFailureLevel.ReadOnly = true;
            this.TextBoxAnswerSystemFailureLevel.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerSystemFailureLevel.TabIndex = 143;
            this.TextBoxAnswerSystemFailureLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerPowerOnLevel
            // 
            this.TextBoxAnswerPowerOnLevel.Location = new System.Drawing.Point(121, 90);
            this.TextBoxAnswerPowerOnLevel.Name = "TextBoxAnswerPowerOnLevel";
            this.TextBoxAnswerPowerOnLevel.ReadOnly = true;
            this.TextBoxAnswerPowerOnLevel.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerPowerOnLevel.TabIndex = 142;
            this.TextBoxAnswerPowerOnLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerMissingShortAddress
            // 
            this.TextBoxAnswerMissingShortAddress.Location = new System.Drawing.Point(306, 118);
            this.TextBoxAnswerMissingShortAddress.Name = "TextBoxAnswerMissingShortAddress";
            this.TextBoxAnswerMissingShortAddress.ReadOnly = true;
            this.TextBoxAnswerMissingShortAddress.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerMissingShortAddress.TabIndex = 150;
            this.TextBoxAnswerMissingShortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerRandomAddressL
            // 
            this.TextBoxAnswerRandomAddressL.Location = new System.Drawing.Point(306, 90);
            this.TextBoxAnswerRandomAddressL.Name = "TextBoxAnswerRandomAddressL";
            this.TextBoxAnswerRandomAddressL.ReadOnly = true;
            this.TextBoxAnswerRandomAddressL.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerRandomAddressL.TabIndex = 149;
            this.TextBoxAnswerRandomAddressL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerRandomAddressM
            // 
            this.TextBoxAnswerRandomAddressM.Location = new System.Drawing.Point(306, 62);
            this.TextBoxAnswerRandomAddressM.Name = "TextBoxAnswerRandomAddressM";
            this.TextBoxAnswerRandomAddressM.ReadOnly = true;
            this.TextBoxAnswerRandomAddressM.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerRandomAddressM.TabIndex = 148;
            this.TextBoxAnswerRandomAddressM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerRandomAddressH
            // 
            this.TextBoxAnswerRandomAddressH.Location = new System.Drawing.Point(306, 34);
            this.TextBoxAnswerRandomAddressH.Name = "TextBoxAnswerRandomAddressH";
            this.TextBoxAnswerRandomAddressH.ReadOnly = true;
            this.TextBoxAnswerRandomAddressH.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerRandomAddressH.TabIndex = 147;
            this.TextBoxAnswerRandomAddressH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerRandomAddress
            // 
            this.TextBoxAnswerRandomAddress.Location = new System.Drawing.Point(288, 6);
            this.TextBoxAnswerRandomAddress.Name = "TextBoxAnswerRandomAddress";
            this.TextBoxAnswerRandomAddress.ReadOnly = true;
            this.TextBoxAnswerRandomAddress.Size = new System.Drawing.Size(60, 20);
            this.TextBoxAnswerRandomAddress.TabIndex = 146;
            this.TextBoxAnswerRandomAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxAnswerExtendedVersionNumber
            // 
            this.TextBoxAnswerExtendedVersionNumber.Location = new System.Drawing.Point(306, 202);
            this.TextBoxAnswerExtendedVersionNumber.Name = "TextBoxAnswerExtendedVersionNumber";
            this.TextBoxAnswerExtendedVersionNumber.ReadOnly = true;
            this.TextBoxAnswerExtendedVersionNumber.Size = new System.Drawing.Size(42, 20);
            this.TextBoxAnswerExtendedVersionNumber.TabIndex = 152;
            this.TextBoxAnswerExtendedVersionNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBoxEnableDeviceTypeExtendedVersionNumber
            // 
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.Enabled = false;
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.Location = new System.Drawing.Point(104, 202);
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.MaxLength = 3;
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.Name = "TextBoxEnableDeviceTypeExtendedVersionNumber";
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.Size = new System.Drawing.Size(42, 20);
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.TabIndex = 153;
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.Text = "0";
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxEnableDeviceTypeExtendedVersionNumber_PreviewKeyDown);
            this.TextBoxEnableDeviceTypeExtendedVersionNumber.Leave += new System.EventHandler(this.TextBoxEnableDeviceTypeExtendedVersionNumber_Leave);
            // 
            // TextBoxAnswerFadeRate
            // 
            this.TextBoxAnswerFadeRate.Location = new System.Drawing.Point(121, 174);
            this.TextBoxAnswerFadeRate.Name = "TextBoxAnswerFadeRate";
            this.TextBoxAnswerFadeRate.ReadOnly = true;
            this.TextBoxAnswerFadeRate.Size = new System.Drawing.Size(62, 20);
            this.TextBoxAnswerFadeRate.TabIndex = 155;
            this.TextBoxAnswerFadeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CheckBoxEnableDeviceTypeExtendedVersionNUmber
            // 
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.Location = new System.Drawing.Point(83, 204);
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.Margin = new System.Windows.Forms.Padding(2);
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.MinimumSize = new System.Drawing.Size(16, 16);
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.Name = "CheckBoxEnableDeviceTypeExtendedVersionNUmber";
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.Size = new System.Drawing.Size(16, 16);
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.TabIndex = 156;
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CheckBoxEnableDeviceTypeExtendedVersionNUmber.ValueChanged += new System.EventHandler(this.CheckBoxEnableDeviceTypeExtendedVersionNUmber_ValueChanged);
            // 
            // ButtonExtendedVersionNumber
            // 
            this.ButtonExtendedVersionNumber.BackColor = System.Drawing.Color.Transparent;
            this.ButtonExtendedVersionNumber.Location = new System.Drawing.Point(151, 200);
            this.ButtonExtendedVersionNumber.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonExtendedVersionNumber.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonExtendedVersionNumber.Name = "ButtonExtendedVersionNumber";
            this.ButtonExtendedVersionNumber.ProgressAnimationRate = 4;
            this.ButtonExtendedVersionNumber.Size = new System.Drawing.Size(150, 24);
            this.ButtonExtendedVersionNumber.TabIndex = 151;
            this.ButtonExtendedVersionNumber.Text = "Extended Version Number";
            this.ButtonExtendedVersionNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonExtendedVersionNumber.Click += new System.EventHandler(this.ButtonExtendedVersionNumber_Click);
            this.ButtonExtendedVersionNumber.DoubleClick += new System.EventHandler(this.ButtonExtendedVersionNumber_Click);
            // 
            // ButtonRandomAddress
            // 
            this.ButtonRandomAddress.BackColor = System.Drawing.Color.Transparent;
            this.ButtonRandomAddress.Location = new System.Drawing.Point(189, 4);
            this.ButtonRandomAddress.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonRandomAddress.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonRandomAddress.Name = "ButtonRandomAddress";
            this.ButtonRandomAddress.ProgressAnimationRate = 4;
            this.ButtonRandomAddress.Size = new System.Drawing.Size(94, 24);
            this.ButtonRandomAddress.TabIndex = 19;
            this.ButtonRandomAddress.Text = "Random Addr.";
            this.ButtonRandomAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonRandomAddress.Click += new System.EventHandler(this.ButtonRandomAddress_Click);
            this.ButtonRandomAddress.DoubleClick += new System.EventHandler(this.ButtonRandomAddress_Click);
            // 
            // ButtonRandomAddressL
            // 
            this.ButtonRandomAddressL.BackColor = System.Drawing.Color.Transparent;
            this.ButtonRandomAddressL.Location = new System.Drawing.Point(189, 88);
            this.ButtonRandomAddressL.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonRandomAddressL.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonRandomAddressL.Name = "ButtonRandomAddressL";
            this.ButtonRandomAddressL.ProgressAnimationRate = 4;
            this.ButtonRandomAddressL.Size = new System.Drawing.Size(112, 24);
            this.ButtonRandomAddressL.TabIndex = 18;
            this.ButtonRandomAddressL.Text = "Random Addr. (L)";
            this.ButtonRandomAddressL.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonRandomAddressL.Click += new System.EventHandler(this.ButtonRandomAddressL_Click);
            this.ButtonRandomAddressL.DoubleClick += new System.EventHandler(this.ButtonRandomAddressL_Click);
            // 
            // ButtonRandomAddressM
            // 
            this.ButtonRandomAddressM.BackColor = System.Drawing.Color.Transparent;
            this.ButtonRandomAddressM.Location = new System.Drawing.Point(189, 60);
            this.ButtonRandomAddressM.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonRandomAddressM.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonRandomAddressM.Name = "ButtonRandomAddressM";
            this.ButtonRandomAddressM.ProgressAnimationRate = 4;
            this.ButtonRandomAddressM.Size = new System.Drawing.Size(112, 24);
            this.ButtonRandomAddressM.TabIndex = 17;
            this.ButtonRandomAddressM.Text = "Random Addr. (M)";
            this.ButtonRandomAddressM.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonRandomAddressM.Click += new System.EventHandler(this.ButtonRandomAddressM_Click);
            this.ButtonRandomAddressM.DoubleClick += new System.EventHandler(this.ButtonRandomAddressM_Click);
            // 
            // ButtonRandomAddressH
            // 
            this.ButtonRandomAddressH.BackColor = System.Drawing.Color.Transparent;
            this.ButtonRandomAddressH.Location = new System.Drawing.Point(189, 32);
            this.ButtonRandomAddressH.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonRandomAddressH.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonRandomAddressH.Name = "ButtonRandomAddressH";
            this.ButtonRandomAddressH.ProgressAnimationRate = 4;
            this.ButtonRandomAddressH.Size = new System.Drawing.Size(112, 24);
            this.ButtonRandomAddressH.TabIndex = 16;
            this.ButtonRandomAddressH.Text = "Random Addr. (H)";
            this.ButtonRandomAddressH.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonRandomAddressH.Click += new System.EventHandler(this.ButtonRandomAddressH_Click);
            this.ButtonRandomAddressH.DoubleClick += new System.EventHandler(this.ButtonRandomAddressH_Click);
            // 
            // ButtonFadeTimeFadeRate
            // 
            this.ButtonFadeTimeFadeRate.BackColor = System.Drawing.Color.Transparent;
            this.ButtonFadeTimeFadeRate.Location = new System.Drawing.Point(4, 144);
            this.ButtonFadeTimeFadeRate.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonFadeTimeFadeRate.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonFadeTimeFadeRate.Name = "ButtonFadeTimeFadeRate";
            this.ButtonFadeTimeFadeRate.ProgressAnimationRate = 4;
            this.ButtonFadeTimeFadeRate.Size = new System.Drawing.Size(112, 52);
            this.ButtonFadeTimeFadeRate.TabIndex = 15;
            this.ButtonFadeTimeFadeRate.Text = "Fade Time Rate";
            this.ButtonFadeTimeFadeRate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonFadeTimeFadeRate.Click += new System.EventHandler(this.ButtonFadeTimeFadeRate_Click);
            this.ButtonFadeTimeFadeRate.DoubleClick += new System.EventHandler(this.ButtonFadeTimeFadeRate_Click);
            // 
            // ButtonSystemFailureLevel
            // 
            this.ButtonSystemFailureLevel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonSystemFailureLevel.Location = new System.Drawing.Point(4, 116);
            this.ButtonSystemFailureLevel.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonSystemFailureLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonSystemFailureLevel.Name = "ButtonSystemFailureLevel";
            this.ButtonSystemFailureLevel.ProgressAnimationRate = 4;
            this.ButtonSystemFailureLevel.Size = new System.Drawing.Size(112, 24);
            this.ButtonSystemFailureLevel.TabIndex = 14;
            this.ButtonSystemFailureLevel.Text = "System Failure";
            this.ButtonSystemFailureLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonSystemFailureLevel.Click += new System.EventHandler(this.ButtonSystemFailureLevel_Click);
            this.ButtonSystemFailureLevel.DoubleClick += new System.EventHandler(this.ButtonSystemFailureLevel_Click);
            // 
            // ButtonPowerOnLevel
            // 
            this.ButtonPowerOnLevel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonPowerOnLevel.Location = new System.Drawing.Point(4, 88);
            this.ButtonPowerOnLevel.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonPowerOnLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonPowerOnLevel.Name = "ButtonPowerOnLevel";
            this.ButtonPowerOnLevel.ProgressAnimationRate = 4;
            this.ButtonPowerOnLevel.Size = new System.Drawing.Size(112, 24);
            this.ButtonPowerOnLevel.TabIndex = 13;
            this.ButtonPowerOnLevel.Text = "Power On";
            this.ButtonPowerOnLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonPowerOnLevel.Click += new System.EventHandler(this.ButtonPowerOnLevel_Click);
            this.ButtonPowerOnLevel.DoubleClick += new System.EventHandler(this.ButtonPowerOnLevel_Click);
            // 
            // ButonMinLevel
            // 
            this.ButonMinLevel.BackColor = System.Drawing.Color.Transparent;
            this.ButonMinLevel.Location = new System.Drawing.Point(4, 60);
            this.ButonMinLevel.Margin = new System.Windows.Forms.Padding(2);
            this.ButonMinLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButonMinLevel.Name = "ButonMinLevel";
            this.ButonMinLevel.ProgressAnimationRate = 4;
            this.ButonMinLevel.Size = new System.Drawing.Size(112, 24);
            this.ButonMinLevel.TabIndex = 12;
            this.ButonMinLevel.Text = "Min Level";
            this.ButonMinLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButonMinLevel.Click += new System.EventHandler(this.ButonMinLevel_Click);
            this.ButonMinLevel.DoubleClick += new System.EventHandler(this.ButonMinLevel_Click);
            // 
            // ButtonMaxLevel
            // 
            this.ButtonMaxLevel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonMaxLevel.Location = new System.Drawing.Point(4, 32);
            this.ButtonMaxLevel.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonMaxLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonMaxLevel.Name = "ButtonMaxLevel";
            this.ButtonMaxLevel.ProgressAnimationRate = 4;
            this.ButtonMaxLevel.Size = new System.Drawing.Size(112, 24);
            this.ButtonMaxLevel.TabIndex = 11;
            this.ButtonMaxLevel.Text = "Max Level";
            this.ButtonMaxLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonMaxLevel.Click += new System.EventHandler(this.ButtonMaxLevel_Click);
            this.ButtonMaxLevel.DoubleClick += new System.EventHandler(this.ButtonMaxLevel_Click);
            // 
            // ButtonPhysicalMinimumLevel
            // 
            this.ButtonPhysicalMinimumLevel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonPhysicalMinimumLevel.Location = new System.Drawing.Point(4, 4);
            this.ButtonPhysicalMinimumLevel.Margin = new System.Windows.Forms.Padding(4, 4, 2, 2);
            this.ButtonPhysicalMinimumLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonPhysicalMinimumLevel.Name = "ButtonPhysicalMinimumLevel";
            this.ButtonPhysicalMinimumLevel.ProgressAnimationRate = 4;
            this.ButtonPhysicalMinimumLevel.Size = new System.Drawing.Size(112, 24);
            this.ButtonPhysicalMinimumLevel.TabIndex = 10;
            this.ButtonPhysicalMinimumLevel.Text = "Physical Min";
            this.ButtonPhysicalMinimumLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonPhysicalMinimumLevel.Click += new System.EventHandler(this.ButtonPhysicalMinimumLevel_Click);
            this.ButtonPhysicalMinimumLevel.DoubleClick += new System.EventHandler(this.ButtonPhysicalMinimumLevel_Click);
            // 
            // ButtonDeviceType
            // 
            this.ButtonDeviceType.BackColor = System.Drawing.Color.Transparent;
            this.ButtonDeviceType.Location = new System.Drawing.Point(189, 172);
            this.ButtonDeviceType.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonDeviceType.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonDeviceType.Name = "ButtonDeviceType";
            this.ButtonDeviceType.ProgressAnimationRate = 4;
            this.ButtonDeviceType.Size = new System.Drawing.Size(112, 24);
            this.ButtonDeviceType.TabIndex = 9;
            this.ButtonDeviceType.Text = "Device type";
            this.ButtonDeviceType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonDeviceType.Click += new System.EventHandler(this.ButtonDeviceType_Click);
            this.ButtonDeviceType.DoubleClick += new System.EventHandler(this.ButtonDeviceType_Click);
            // 
            // ButtonVersionNumber
            // 
            this.ButtonVersionNumber.BackColor = System.Drawing.Color.Transparent;
            this.ButtonVersionNumber.Location = new System.Drawing.Point(189, 144);
            this.ButtonVersionNumber.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonVersionNumber.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonVersionNumber.Name = "ButtonVersionNumber";
            this.ButtonVersionNumber.ProgressAnimationRate = 4;
            this.ButtonVersionNumber.Size = new System.Drawing.Size(112, 24);
            this.ButtonVersionNumber.TabIndex = 7;
            this.ButtonVersionNumber.Text = "Version Number";
            this.ButtonVersionNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonVersionNumber.Click += new System.EventHandler(this.ButtonVersionNumber_Click);
            this.ButtonVersionNumber.DoubleClick += new System.EventHandler(this.ButtonVersionNumber_Click);
            // 
            // ButtonMissingShortAddress
            // 
            this.ButtonMissingShortAddress.BackColor = System.Drawing.Color.Transparent;
            this.ButtonMissingShortAddress.Location = new System.Drawing.Point(189, 116);
            this.ButtonMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonMissingShortAddress.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonMissingShortAddress.Name = "ButtonMissingShortAddress";
            this.ButtonMissingShortAddress.ProgressAnimationRate = 4;
            this.ButtonMissingShortAddress.Size = new System.Drawing.Size(112, 24);
            this.ButtonMissingShortAddress.TabIndex = 6;
            this.ButtonMissingShortAddress.Text = "Missing Short Addr.";
            this.ButtonMissingShortAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonMissingShortAddress.Click += new System.EventHandler(this.ButtonMissingShortAddress_Click);
            this.ButtonMissingShortAddress.DoubleClick += new System.EventHandler(this.ButtonMissingShortAddress_Click);
            // 
            // Configuration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CheckBoxEnableDeviceTypeExtendedVersionNUmber);
            this.Controls.Add(this.TextBoxAnswerFadeRate);
            this.Controls.Add(this.TextBoxEnableDeviceTypeExtendedVersionNumber);
            this.Controls.Add(this.TextBoxAnswerExtendedVersionNumber);
            this.Controls.Add(this.ButtonExtendedVersionNumber);
            this.Controls.Add(this.TextBoxAnswerMissingShortAddress);
            this.Controls.Add(this.TextBoxAnswerRandomAddressL);
            this.Controls.Add(this.TextBoxAnswerRandomAddressM);
            this.Controls.Add(this.TextBoxAnswerRandomAddressH);
            this.Controls.Add(this.TextBoxAnswerRandomAddress);
            this.Controls.Add(this.TextBoxAnswerPhysicalMinimum);
            this.Controls.Add(this.TextBoxAnswerFadeTime);
            this.Controls.Add(this.TextBoxAnswerSystemFailureLevel);
            this.Controls.Add(this.TextBoxAnswerPowerOnLevel);
            this.Controls.Add(this.TextBoxAnswerMinLevel);
            this.Controls.Add(this.TextBoxAnswerMaxLevel);
            this.Controls.Add(this.TextBoxAnswerDeviceType);
            this.Controls.Add(this.TextBoxAnswerVersionNumber);
            this.Controls.Add(this.ButtonRandomAddress);
            this.Controls.Add(this.ButtonRandomAddressL);
            this.Controls.Add(this.ButtonRandomAddressM);
            this.Controls.Add(this.ButtonRandomAddressH);
            this.Controls.Add(this.ButtonFadeTimeFadeRate);
            this.Controls.Add(this.ButtonSystemFailureLevel);
            this.Controls.Add(this.ButtonPowerOnLevel);
            this.Controls.Add(this.ButonMinLevel);
            this.Controls.Add(this.ButtonMaxLevel);
            this.Controls.Add(this.ButtonPhysicalMinimumLevel);
            this.Controls.Add(this.ButtonDeviceType);
            this.Controls.Add(this.ButtonVersionNumber);
            this.Controls.Add(this.ButtonMissingShortAddress);
            this.DoubleBuffered = true;
            this.Name = "Configuration";
            this.Size = new System.Drawing.Size(352, 228);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SkinDesign.PelvoLia.Button.cButton ButtonMissingShortAddress;
        private SkinDesign.PelvoLia.Button.cButton ButtonVersionNumber;
        private SkinDesign.PelvoLia.Button.cButton ButtonDeviceType;
        private SkinDesign.PelvoLia.Button.cButton ButtonPhysicalMinimumLevel;
        private SkinDesign.PelvoLia.Button.cButton ButtonMaxLevel;
        private SkinDesign.PelvoLia.Button.cButton ButonMinLevel;
        private SkinDesign.PelvoLia.Button.cButton ButtonPowerOnLevel;
        private SkinDesign.PelvoLia.Button.cButton ButtonSystemFailureLevel;
        private SkinDesign.PelvoLia.Button.cButton ButtonFadeTimeFadeRate;
        private SkinDesign.PelvoLia.Button.cButton ButtonRandomAddressH;
        private SkinDesign.PelvoLia.Button.cButton ButtonRandomAddressM;
        private SkinDesign.PelvoLia.Button.cButton ButtonRandomAddressL;
        private SkinDesign.PelvoLia.Button.cButton ButtonRandomAddress;
        private System.Windows.Forms.TextBox TextBoxAnswerVersionNumber;
        private System.Windows.Forms.TextBox TextBoxAnswerDeviceType;
        private System.Windows.Forms.TextBox TextBoxAnswerMinLevel;
        private System.Windows.Forms.TextBox TextBoxAnswerMaxLevel;
        private System.Windows.Forms.TextBox TextBoxAnswerPhysicalMinimum;
        private System.Windows.Forms.TextBox TextBoxAnswerFadeTime;
        private System.Windows.Forms.TextBox TextBoxAnswerSystemFailureLevel;
        private System.Windows.Forms.TextBox TextBoxAnswerPowerOnLevel;
        private System.Windows.Forms.TextBox TextBoxAnswerMissingShortAddress;
        private System.Windows.Forms.TextBox TextBoxAnswerRandomAddressL;
        private System.Windows.Forms.TextBox TextBoxAnswerRandomAddressM;
        private System.Windows.Forms.TextBox TextBoxAnswerRandomAddressH;
        private System.Windows.Forms.TextBox TextBoxAnswerRandomAddress;
        private System.Windows.Forms.TextBox TextBoxAnswerExtendedVersionNumber;
        private SkinDesign.PelvoLia.Button.cButton ButtonExtendedVersionNumber;
        private System.Windows.Forms.TextBox TextBoxEnableDeviceTypeExtendedVersionNumber;
        private System.Windows.Forms.TextBox TextBoxAnswerFadeRate;
        private SkinDesign.PelvoLia.CheckBox.cCheckBox CheckBoxEnableDeviceTypeExtendedVersionNUmber;
    }
}
